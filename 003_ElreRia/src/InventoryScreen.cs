/*
 * Runs a point-of-sale screen. A tree of inventory items grouped by department, plus membership
 * plans when allowed, feeds a sales grid with totals below it. Items come in by double-click, the
 * Add button or a SKU scan; each is looked up, priced, optionally discounted, taxed, stored as an
 * itemsSold entry in itemsSoldList and drawn into gridSales, and GetTotalSale then sums the whole
 * list. itemsSoldList is the record that RefreshGrid and RedrawGrid rebuild the grid from, and
 * m_Rows tracks its last grid row. Checkout, void, return and saved-sale flows share the same list
 * and mode flags, write their records through the SalesTransaction singleton and SQL calls, and
 * most finish with ResetScreen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SourceGrid2;
namespace ElreRia
{
    /// <summary>
    /// The screen keeps its sale state in instance fields rather than passing it between methods,
    /// so the order in which handlers set and clear these fields matters.
    /// </summary>
    public class InventoryScreen : System.Windows.Forms.UserControl
    {
        #region soundFlags  References For Sound File
        /// <summary>
        /// Flag values passed to the Win32 PlaySound call below; this screen combines only
        /// SND_ASYNC and SND_FILENAME, in GetItemID, so a scan sound plays from a file without
        /// blocking the till.
        /// </summary>
        [Flags]
        public enum SoundFlags : int
        {
            SND_SYNC = 0x0000,  // play synchronously (default)
            SND_ASYNC = 0x0001,  // play asynchronously
            SND_NODEFAULT = 0x0002,  // silence (!default) if sound not found
            SND_MEMORY = 0x0004,  // pszSound points to a memory file
            SND_LOOP = 0x0008,  // loop the sound until next sndPlaySound
            SND_NOSTOP = 0x0010,  // don't stop any currently playing sound
            SND_NOWAIT = 0x00002000, // don't wait if the driver is busy
            SND_ALIAS = 0x00010000, // name is a registry alias
            SND_ALIAS_ID = 0x00110000, // alias is a predefined ID
            SND_FILENAME = 0x00020000, // name is file name
            SND_RESOURCE = 0x00040004  // name is resource name or atom
        }
        /// <summary>
        /// Imports PlaySound from winmm; GetItemID calls it with a wave file path and ignores the
        /// returned bool, so a missing sound file does not stop the scan.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);
        #endregion
        /// <summary>
        /// Right-hand panel that hosts every group box and the grid; it is docked to fill and
        /// scrolls when the stacked groups are taller than the window.
        /// </summary>
        private Panel inventoryInfoPanel;
        private Panel pnlInventorySearch;
        private TreeView treeViewInventory;
        private TextBox txtSubTotal;
        private TextBox txtSalesTax;
        private TextBox txtTotalSale;
        private Button btnCancelSale;
        private Button btnCheckOut;
        /// <summary>
        /// Row 0 is the fixed header row; data rows 1 to m_Rows mirror itemsSoldList in order, so
        /// grid row r matches list index r - 1 in every method that converts between them.
        /// </summary>
        private Grid gridSales;
        /// <summary>
        /// Result of the most recent item lookup in AddItemToGrid; it is only read inside that
        /// method while one line is being built.
        /// </summary>
        private DataSet ItemsDS;
        /// <summary>
        /// ItemID (or PlanID for a plan node) of the item about to be added; set from a tree node's
        /// Tag, from a SKU lookup, or from a list entry while the grid is rebuilt; department and
        /// header nodes give 0.
        /// </summary>
        private int m_SelectedItemID;
        /// <summary>
        /// ItemID of the line loaded into the edit boxes by PopulateEditControls; the Save Changes
        /// click copies it back into m_SelectedItemID after the line is removed.
        /// </summary>
        private int m_EditedID;
        /// <summary>
        /// Number of data rows in the grid, which is also the index of the last row; every insert
        /// increments it first and ClearGrid counts it back down to 0.
        /// </summary>
        private int m_Rows = 0;
        /// <summary>
        /// SavedTransactionID of the saved sale on screen, or 0; while nonzero, loading another
        /// saved sale is refused and a completed checkout deletes the saved rows.
        /// </summary>
        private int _SavedTransactionNumber = 0;
        /// <summary>
        /// True between the Edit Item click that loads a line and the Save Changes click that
        /// re-adds it.
        /// </summary>
        private bool m_IsEditing;
        /// <summary>
        /// Chooses what the Cancel Sale button does: true voids an earlier transaction after a
        /// login, false cancels the sale on screen; adding any item sets it false.
        /// </summary>
        private bool _IsVoiding;
        /// <summary>
        /// Toggle for the Returns button; when true, the next click leaves return mode and resets
        /// the screen instead of starting a new return.
        /// </summary>
        private bool _IsDoingRefund;
        /// <summary>
        /// Turns FindMember into a toggle: when a member is already shown, the next call clears the
        /// member instead of searching.
        /// </summary>
        private bool _MemberFound;
        /// <summary>
        /// Set from the member row's Prospect column; a plan sold to a prospect moves that person
        /// from the prospect list to the member lists.
        /// </summary>
        private bool _IsProspect;
        private Button buttonAdditem;
        private Button buttonRemoveThisItem;
        /// <summary>
        /// Transaction whose receipt PrintReceipt shows; PostThisSale sets it from the posted
        /// transaction and the void path sets it to the voided one.
        /// </summary>
        private int _TransactionID;
        /// <summary>
        /// Set by PopulateEditControls when the selected line carries a ledger ID, so the edit
        /// button can tell the user why editing was refused.
        /// </summary>
        private bool _MembershipSelected;
        /// <summary>
        /// True once a plan line is on screen; checkout cancel and Cancel Sale then run
        /// VoidMembership, and Returns and return checkout refuse to proceed.
        /// </summary>
        private bool _MembershipSold;
        /// <summary>
        /// Ledger ID taken from SalesTransaction when a plan is added; PostThisSale and ResetScreen
        /// set it back to 0.
        /// </summary>
        private int _MembershipGeneralLedgerID;
        /// <summary>
        /// One-shot price for items whose stored price is 0; RedrawGrid loads it from a line's
        /// displayed price and AddItemToGrid sets it back to 0 once used.
        /// </summary>
        private int _ManualPrice = 0;
        /// <summary>
        /// Written by CalculateTax as a side result and copied into the line's tax description
        /// right after that call.
        /// </summary>
        private string _TaxDescription;
        /// <summary>
        /// Member the sale is for; 0 means none, in which case posting and saving use
        /// CSGlobals.WalkinMemberID.
        /// </summary>
        private int m_MemberID;
        /// <summary>
        /// Image shown in the member picture box: the club logo at start and after a reset, or the
        /// member's photo after a search.
        /// </summary>
        private Image picture;
        /// <summary>
        /// One tax amount with its description and item type; lists of these are grouped by
        /// description into receipt tax lines.
        /// </summary>
        private struct _Taxes 
        {
            public string description;
            public int amount;
            public int itemType;
        }
        /// <summary>
        /// Running discount over all lines, added to by each AddItemToGrid call; RedrawGrid and
        /// Apply Discount set it to 0 before the lines are replayed so it is not counted twice.
        /// </summary>
        private int _DiscountAmount;
        private GroupBox grpTotals;
        private Label lblItemNumber;
        private Label lblSalesTax;
        private Label lblTotalAmount;
        private Label lblSubTotal;
        private GroupBox grpActions;
        private Label lblMembersCardNumber;
        private TextBox txtCardNumber;
        private GroupBox gbxMembersPicture;
        private PictureBox pbxMember;
        private Button btnFindMember;
        private TextBox txtMembersName;
        private GroupBox gbxMembersInformation;
        private GroupBox gbxEditItem;
        private Button buttonEditItem;
        private Button btnCancelEdit;
        private TextBox txtCurrentPrice;
        private Label lblQuantity;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblPrice;
        private Button btnPrintLastReceipt;
        private Button btnReturns;
        private TextBox txtQuantity;
        private TextBox txtItemNumber;
        private Splitter splitter1;
        /// <summary>
        /// Return mode: totals display negated and red, postings use refund sale types, and
        /// UpdateOnHand adds stock back instead of taking it away.
        /// </summary>
        private bool m_IsReturn;
        /// <summary>
        /// Set per line inside PostThisSale from the item type; a returned rental line prints on
        /// the receipt with zero amounts.
        /// </summary>
        private bool _IsRental;
        /// <summary>
        /// Set by FindMember when the member has a TaxExempt row; CalculateTax then returns 0 for
        /// lines added afterwards.
        /// </summary>
        private bool _TaxExempt;
        /// <summary>
        /// Tax entries for the current posting or save; PostThisSale and btnSaveSale clear and
        /// refill it from the lines, and AddMembershipPlanToGrid adds a plan's tax to it.
        /// </summary>
        private ArrayList _TaxList = new ArrayList();
        /// <summary>
        /// Subtotal plus tax as last computed, negated in return mode; PostThisSale posts it as the
        /// amount for the payment methods.
        /// </summary>
        private int m_SumTotal = 0;
        /// <summary>
        /// Full path of the wave file played when a scanned SKU is found; the next field holds the
        /// one played when it is not.
        /// </summary>
        private string _ScanSuccess;
        private string _ScanNotFound;
        private Button btnSearch;
        private Button btnOpenCashDrawer;
        private TextBox txtMembership;
        private Label lblMembership;
        private Label lblMemberName;
        /// <summary>
        /// Boxed itemsSold structs in grid order; methods read copies through ToArray and never
        /// change an entry in place, so an edit removes the line and adds a new one.
        /// </summary>
        private ArrayList itemsSoldList = new ArrayList();
        private CheckBox chbxApplyDiscount;
        private TextBox txtDiscountPercentage;
        private TextBox txtDiscountApplied;
        private Label lblDiscountPercentage;        
        private Button btnApplyDiscount;
        private Label lblDiscountedAmount;
        private GroupBox grbxDiscount;
        private Button btnSaveSale;
        private Button btnGetSavedSale;
        /// <summary>
        /// Folder of the scan sound files, read once in the constructor.
        /// </summary>
        private string _ImagesDirectory;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Width shared by every group box and the grid; the constructor sets it from the screen
        /// width before InitializeGrid splits it into column widths.
        /// </summary>
        int widthOfGroups = 360;
        /// <summary>
        /// Builds the controls and the tree, sizes and stacks the groups for the current screen
        /// resolution, localizes labels, loads the logo and sound paths, and sets the start-of-sale
        /// flags.
        /// </summary>
        public InventoryScreen()
        {
            //
            // Required for Windows Form Designer support
            //
            int spaceBetweenControls =20;
            // Every control touched below is created in InitializeComponent, so it must run first.
            InitializeComponent();                        
            FillInventoryTree();
            int screenWidth = CSGlobals.ResolutionWidth;
            int screenHeight = CSGlobals.ResolutionHeight;
            int groupHeight = 200;                        
            // Width bands: up to 800 gives a 160 search panel and 540 groups, up to 1024 gives 230
            // and 680, anything wider gives 250 and 730.
            widthOfGroups = 600;
            if (screenWidth <= 800)
            {
                pnlInventorySearch.Width = 160;
                widthOfGroups = 540;
            }
            else if (screenWidth <= 1024)
            {
                pnlInventorySearch.Width = 230;
                widthOfGroups = 680;                
            }
            else
            {
                pnlInventorySearch.Width = 250;
                widthOfGroups = 730;                
            }
            
            // Height bands set the grid height and the vertical gap: up to 600 gives 140 and 1, up
            // to 800 gives 150 and 4, up to 1024 gives 170 and 8, anything taller gives 180 and 8.
            if (screenHeight <= 600)
            {
                groupHeight = 140;
                spaceBetweenControls = 1;
            }
            else if (screenHeight <= 800)
            {
                groupHeight = 150;
                spaceBetweenControls = 4;
            }
            else if (screenHeight <= 1024)
            {
                groupHeight = 170;
                spaceBetweenControls = 8;
            }
            else
            {
                groupHeight = 180;
                spaceBetweenControls = 8;
            }
            gbxMembersInformation.Width = widthOfGroups;
            gridSales.Width = widthOfGroups;
            grpActions.Width = widthOfGroups;
            grpTotals.Width = widthOfGroups;
            grbxDiscount.Width = widthOfGroups;
            gbxEditItem.Width = widthOfGroups;

            // Each group's height is cut from groupHeight; at a height of 768 the band gives 150,
            // so members 120, grid 150, actions 110, totals 95, edit 75 and discount 65.
            gbxMembersInformation.Height = groupHeight - 30;
            gridSales.Height = groupHeight;
            grpActions.Height = groupHeight - 40;
            grpTotals.Height = groupHeight - 55;
            gbxEditItem.Height = groupHeight - 75;
            grbxDiscount.Height = groupHeight - 85;

            // Stacks the groups top to bottom as members, grid, edit, discount, totals, actions;
            // each Top uses the previous Bottom, so these lines must stay in this order.
            gridSales.Top = gbxMembersInformation.Bottom + spaceBetweenControls;
            gbxEditItem.Top = gridSales.Bottom + spaceBetweenControls;
            grbxDiscount.Top = gbxEditItem.Bottom + spaceBetweenControls;
            grpTotals.Top = grbxDiscount.Bottom + spaceBetweenControls;
            grpActions.Top = grpTotals.Bottom + spaceBetweenControls;
            // Gap between button columns is a tenth of the width left after five button widths;
            // with 680 and buttons 111 wide that is (680 - 555) / 10, which integer division makes
            // 12.
            int spaceAvailable = (grpActions.Width - (buttonAdditem.Width * 5)) / 10;
            
            // Five columns of buttons: Add over Returns, Remove over Cancel, Drawer over Print
            // Last, Save over Get Saved, then Check Out; the second row copies the first row's
            // Left values.
            buttonAdditem.Left = grpActions.Left + 5;
            buttonRemoveThisItem.Left = buttonAdditem.Right + spaceAvailable;
            btnOpenCashDrawer.Left = buttonRemoveThisItem.Right + spaceAvailable;
            btnReturns.Left = buttonAdditem.Left;
            btnCancelSale.Left = buttonRemoveThisItem.Left;
            btnPrintLastReceipt.Left = btnOpenCashDrawer.Left;
            btnSaveSale.Left = btnOpenCashDrawer.Right + spaceAvailable;
            btnGetSavedSale.Left = btnSaveSale.Left;
            btnCheckOut.Left = btnSaveSale.Right + spaceAvailable;

            // Keeps the photo frame a little below the top of the member group, using the same gap
            // as the stacked groups.
            gbxMembersPicture.Top = gbxMembersInformation.Top + spaceBetweenControls + 5;

            // Spanish labels for the totals, actions and grid-related controls when the club
            // region is Spanish.
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                grpTotals.Text = "Totales";
                lblItemNumber.Text = "Código del item";
                lblSalesTax.Text = "IVA";
                lblSubTotal.Text = "Subtotal";
                lblTotalAmount.Text = "Total";
                grpActions.Text = "Operaciones";
                buttonAdditem.Text = "Agregar item";
                buttonEditItem.Text = "Editar cantidad";
                buttonRemoveThisItem.Text = "Eliminar item";
                btnCancelSale.Text = "Cancelar venta";
                btnCheckOut.Text = "Registrar salida";
            }
            // InitializeGrid sizes its columns from widthOfGroups, so it has to run after the
            // width bands above.
            InitializeGrid(); 
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                // Prompt text placed in the scan box; txtItemNumber_KeyDown strips the English
                // prompt when a scan was typed after it.
                txtItemNumber.Text = "Seleccione o escanée un item";
            }
            else
            {
                txtItemNumber.Text = "Select an item or scan item";
            }
            txtItemNumber.Focus();
            txtItemNumber.SelectAll();
            // Builds the logo path with a single slash; "C:/pics" and "C:/pics/" both give
            // "C:/pics/ClubLogo.jpg".
            string PicturesDir = CSGlobals.PicturesDir;
            string fileName = PicturesDir;
            if (PicturesDir.EndsWith("/"))
            {
                fileName = PicturesDir + "ClubLogo.jpg";
            }
            else
            {
                fileName = PicturesDir + "/ClubLogo.jpg";
            }
            // A missing or unreadable logo leaves the picture box empty; the exception is
            // swallowed.
            try
            {
                picture = Image.FromFile(fileName);
                pbxMember.Image = picture;
            }
            catch
            {
            }
            // Same slash handling for the two scan sound files in the images folder.
            _ImagesDirectory = CSGlobals.ImagesDir;
            if (_ImagesDirectory.EndsWith("/"))
            {
                _ScanSuccess = _ImagesDirectory + "Scanned.wav";
                _ScanNotFound = _ImagesDirectory + "ScanNotFound.wav";
            }
            else
            {
                _ScanSuccess = _ImagesDirectory + "/" + "Scanned.wav";
                _ScanNotFound = _ImagesDirectory + "/" + "ScanNotFound.wav";
            }

            // Start-of-sale state: no member, not exempt, no return, and the Cancel button voids
            // earlier sales until an item is added.
            _MembershipSelected = false;
            _TaxExempt = false;
            _IsVoiding = true;
            _IsDoingRefund = false;
            _MemberFound = false;
            _IsProspect = false;
            btnFindMember.Text = "Find";
            btnCancelSale.Text = "Void a Sale";
            txtDiscountPercentage.Enabled = false;
            // Every button gets the same active back color from CSGlobals.
            btnApplyDiscount.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnCancelEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnCancelSale.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnCheckOut.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnFindMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnGetSavedSale.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnOpenCashDrawer.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnPrintLastReceipt.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnReturns.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSaveSale.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            buttonAdditem.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            buttonEditItem.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            buttonRemoveThisItem.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout; the constructor later overrides widths, heights and positions. It wires
        /// Enter keys in the scan and card boxes, tree select and double-click, grid clicks, and
        /// all button clicks to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInventorySearch = new System.Windows.Forms.Panel();
            this.treeViewInventory = new System.Windows.Forms.TreeView();
            this.inventoryInfoPanel = new System.Windows.Forms.Panel();
            this.grbxDiscount = new System.Windows.Forms.GroupBox();
            this.txtDiscountApplied = new System.Windows.Forms.TextBox();
            this.lblDiscountedAmount = new System.Windows.Forms.Label();
            this.chbxApplyDiscount = new System.Windows.Forms.CheckBox();
            this.btnApplyDiscount = new System.Windows.Forms.Button();
            this.lblDiscountPercentage = new System.Windows.Forms.Label();
            this.txtDiscountPercentage = new System.Windows.Forms.TextBox();
            this.gbxEditItem = new System.Windows.Forms.GroupBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.txtCurrentPrice = new System.Windows.Forms.TextBox();
            this.btnCancelEdit = new System.Windows.Forms.Button();
            this.buttonEditItem = new System.Windows.Forms.Button();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.gbxMembersInformation = new System.Windows.Forms.GroupBox();
            this.lblMembership = new System.Windows.Forms.Label();
            this.lblMemberName = new System.Windows.Forms.Label();
            this.txtMembership = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblMembersCardNumber = new System.Windows.Forms.Label();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.btnFindMember = new System.Windows.Forms.Button();
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.gbxMembersPicture = new System.Windows.Forms.GroupBox();
            this.pbxMember = new System.Windows.Forms.PictureBox();
            this.grpTotals = new System.Windows.Forms.GroupBox();
            this.lblItemNumber = new System.Windows.Forms.Label();
            this.txtItemNumber = new System.Windows.Forms.TextBox();
            this.lblSalesTax = new System.Windows.Forms.Label();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblSubTotal = new System.Windows.Forms.Label();
            this.txtSubTotal = new System.Windows.Forms.TextBox();
            this.txtSalesTax = new System.Windows.Forms.TextBox();
            this.txtTotalSale = new System.Windows.Forms.TextBox();
            this.gridSales = new SourceGrid2.Grid();
            this.grpActions = new System.Windows.Forms.GroupBox();
            this.btnSaveSale = new System.Windows.Forms.Button();
            this.btnGetSavedSale = new System.Windows.Forms.Button();
            this.btnOpenCashDrawer = new System.Windows.Forms.Button();
            this.btnReturns = new System.Windows.Forms.Button();
            this.btnPrintLastReceipt = new System.Windows.Forms.Button();
            this.buttonRemoveThisItem = new System.Windows.Forms.Button();
            this.buttonAdditem = new System.Windows.Forms.Button();
            this.btnCancelSale = new System.Windows.Forms.Button();
            this.btnCheckOut = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlInventorySearch.SuspendLayout();
            this.inventoryInfoPanel.SuspendLayout();
            this.grbxDiscount.SuspendLayout();
            this.gbxEditItem.SuspendLayout();
            this.gbxMembersInformation.SuspendLayout();
            this.gbxMembersPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMember)).BeginInit();
            this.grpTotals.SuspendLayout();
            this.grpActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInventorySearch
            // 
            this.pnlInventorySearch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlInventorySearch.Controls.Add(this.treeViewInventory);
            this.pnlInventorySearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlInventorySearch.Location = new System.Drawing.Point(0, 0);
            this.pnlInventorySearch.Name = "pnlInventorySearch";
            this.pnlInventorySearch.Size = new System.Drawing.Size(200, 688);
            this.pnlInventorySearch.TabIndex = 4;
            // 
            // treeViewInventory
            // 
            this.treeViewInventory.BackColor = System.Drawing.Color.White;
            this.treeViewInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewInventory.HideSelection = false;
            this.treeViewInventory.Location = new System.Drawing.Point(0, 0);
            this.treeViewInventory.Name = "treeViewInventory";
            this.treeViewInventory.Size = new System.Drawing.Size(196, 684);
            this.treeViewInventory.TabIndex = 0;
            this.treeViewInventory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewInventory_AfterSelect);
            this.treeViewInventory.DoubleClick += new System.EventHandler(this.treeViewInventory_DoubleClick);
            // 
            // inventoryInfoPanel
            // 
            this.inventoryInfoPanel.AutoScroll = true;
            this.inventoryInfoPanel.Controls.Add(this.grbxDiscount);
            this.inventoryInfoPanel.Controls.Add(this.gbxEditItem);
            this.inventoryInfoPanel.Controls.Add(this.gbxMembersInformation);
            this.inventoryInfoPanel.Controls.Add(this.grpTotals);
            this.inventoryInfoPanel.Controls.Add(this.gridSales);
            this.inventoryInfoPanel.Controls.Add(this.grpActions);
            this.inventoryInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inventoryInfoPanel.Location = new System.Drawing.Point(206, 0);
            this.inventoryInfoPanel.Name = "inventoryInfoPanel";
            this.inventoryInfoPanel.Size = new System.Drawing.Size(754, 688);
            this.inventoryInfoPanel.TabIndex = 3;
            // 
            // grbxDiscount
            // 
            this.grbxDiscount.Controls.Add(this.txtDiscountApplied);
            this.grbxDiscount.Controls.Add(this.lblDiscountedAmount);
            this.grbxDiscount.Controls.Add(this.chbxApplyDiscount);
            this.grbxDiscount.Controls.Add(this.btnApplyDiscount);
            this.grbxDiscount.Controls.Add(this.lblDiscountPercentage);
            this.grbxDiscount.Controls.Add(this.txtDiscountPercentage);
            this.grbxDiscount.Location = new System.Drawing.Point(27, 381);
            this.grbxDiscount.Name = "grbxDiscount";
            this.grbxDiscount.Size = new System.Drawing.Size(556, 68);
            this.grbxDiscount.TabIndex = 26;
            this.grbxDiscount.TabStop = false;
            this.grbxDiscount.Text = "Discounts";
            // 
            // txtDiscountApplied
            // 
            this.txtDiscountApplied.BackColor = System.Drawing.Color.White;
            this.txtDiscountApplied.Location = new System.Drawing.Point(428, 31);
            this.txtDiscountApplied.Name = "txtDiscountApplied";
            this.txtDiscountApplied.ReadOnly = true;
            this.txtDiscountApplied.Size = new System.Drawing.Size(85, 20);
            this.txtDiscountApplied.TabIndex = 3;
            this.txtDiscountApplied.TextChanged += new System.EventHandler(this.txtDiscountApplied_TextChanged);
            // 
            // lblDiscountedAmount
            // 
            this.lblDiscountedAmount.AutoSize = true;
            this.lblDiscountedAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscountedAmount.Location = new System.Drawing.Point(434, 12);
            this.lblDiscountedAmount.Name = "lblDiscountedAmount";
            this.lblDiscountedAmount.Size = new System.Drawing.Size(60, 16);
            this.lblDiscountedAmount.TabIndex = 20;
            this.lblDiscountedAmount.Text = "Discount";
            // 
            // chbxApplyDiscount
            // 
            this.chbxApplyDiscount.AutoSize = true;
            this.chbxApplyDiscount.Location = new System.Drawing.Point(12, 32);
            this.chbxApplyDiscount.Name = "chbxApplyDiscount";
            this.chbxApplyDiscount.Size = new System.Drawing.Size(155, 17);
            this.chbxApplyDiscount.TabIndex = 0;
            this.chbxApplyDiscount.Text = "Apply Percentage Discount";
            this.chbxApplyDiscount.UseVisualStyleBackColor = true;
            this.chbxApplyDiscount.CheckedChanged += new System.EventHandler(this.chbxApplyDiscount_CheckedChanged);
            // 
            // btnApplyDiscount
            // 
            this.btnApplyDiscount.Location = new System.Drawing.Point(273, 22);
            this.btnApplyDiscount.Name = "btnApplyDiscount";
            this.btnApplyDiscount.Size = new System.Drawing.Size(127, 31);
            this.btnApplyDiscount.TabIndex = 2;
            this.btnApplyDiscount.Text = "Apply Discount";
            this.btnApplyDiscount.UseVisualStyleBackColor = true;
            this.btnApplyDiscount.Click += new System.EventHandler(this.btnApplyDiscount_Click);
            // 
            // lblDiscountPercentage
            // 
            this.lblDiscountPercentage.AutoSize = true;
            this.lblDiscountPercentage.Location = new System.Drawing.Point(183, 15);
            this.lblDiscountPercentage.Name = "lblDiscountPercentage";
            this.lblDiscountPercentage.Size = new System.Drawing.Size(62, 13);
            this.lblDiscountPercentage.TabIndex = 19;
            this.lblDiscountPercentage.Text = "Percentage";
            // 
            // txtDiscountPercentage
            // 
            this.txtDiscountPercentage.Location = new System.Drawing.Point(176, 31);
            this.txtDiscountPercentage.Name = "txtDiscountPercentage";
            this.txtDiscountPercentage.Size = new System.Drawing.Size(69, 20);
            this.txtDiscountPercentage.TabIndex = 1;
            this.txtDiscountPercentage.LostFocus += new System.EventHandler(this.txtDiscountAmountOrPercentage_LostFocus);
            // 
            // gbxEditItem
            // 
            this.gbxEditItem.Controls.Add(this.lblPrice);
            this.gbxEditItem.Controls.Add(this.txtDescription);
            this.gbxEditItem.Controls.Add(this.lblDescription);
            this.gbxEditItem.Controls.Add(this.lblQuantity);
            this.gbxEditItem.Controls.Add(this.txtCurrentPrice);
            this.gbxEditItem.Controls.Add(this.btnCancelEdit);
            this.gbxEditItem.Controls.Add(this.buttonEditItem);
            this.gbxEditItem.Controls.Add(this.txtQuantity);
            this.gbxEditItem.Location = new System.Drawing.Point(24, 280);
            this.gbxEditItem.Name = "gbxEditItem";
            this.gbxEditItem.Size = new System.Drawing.Size(560, 99);
            this.gbxEditItem.TabIndex = 25;
            this.gbxEditItem.TabStop = false;
            this.gbxEditItem.Text = "Current Item";
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(384, 14);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(67, 16);
            this.lblPrice.TabIndex = 7;
            this.lblPrice.Text = "Price";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(125, 32);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(192, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(127, 14);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(192, 16);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Description";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Location = new System.Drawing.Point(327, 14);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(44, 16);
            this.lblQuantity.TabIndex = 4;
            this.lblQuantity.Text = "qty";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCurrentPrice
            // 
            this.txtCurrentPrice.Location = new System.Drawing.Point(375, 32);
            this.txtCurrentPrice.Name = "txtCurrentPrice";
            this.txtCurrentPrice.ReadOnly = true;
            this.txtCurrentPrice.Size = new System.Drawing.Size(67, 20);
            this.txtCurrentPrice.TabIndex = 3;
            // 
            // btnCancelEdit
            // 
            this.btnCancelEdit.Location = new System.Drawing.Point(448, 24);
            this.btnCancelEdit.Name = "btnCancelEdit";
            this.btnCancelEdit.Size = new System.Drawing.Size(100, 32);
            this.btnCancelEdit.TabIndex = 4;
            this.btnCancelEdit.Text = "Cancel";
            this.btnCancelEdit.Click += new System.EventHandler(this.btnCancelEdit_Click);
            // 
            // buttonEditItem
            // 
            this.buttonEditItem.Location = new System.Drawing.Point(15, 24);
            this.buttonEditItem.Name = "buttonEditItem";
            this.buttonEditItem.Size = new System.Drawing.Size(100, 32);
            this.buttonEditItem.TabIndex = 0;
            this.buttonEditItem.Text = "Edit Item";
            this.buttonEditItem.Click += new System.EventHandler(this.buttonEditQuantity_Click);
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(326, 32);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.ReadOnly = true;
            this.txtQuantity.Size = new System.Drawing.Size(41, 20);
            this.txtQuantity.TabIndex = 2;
            this.txtQuantity.Text = "1";
            this.txtQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtQuantity.LostFocus += new System.EventHandler(this.txtQuantity_LostFocus);
            // 
            // gbxMembersInformation
            // 
            this.gbxMembersInformation.Controls.Add(this.lblMembership);
            this.gbxMembersInformation.Controls.Add(this.lblMemberName);
            this.gbxMembersInformation.Controls.Add(this.txtMembership);
            this.gbxMembersInformation.Controls.Add(this.btnSearch);
            this.gbxMembersInformation.Controls.Add(this.lblMembersCardNumber);
            this.gbxMembersInformation.Controls.Add(this.txtCardNumber);
            this.gbxMembersInformation.Controls.Add(this.btnFindMember);
            this.gbxMembersInformation.Controls.Add(this.txtMembersName);
            this.gbxMembersInformation.Controls.Add(this.gbxMembersPicture);
            this.gbxMembersInformation.Location = new System.Drawing.Point(24, 0);
            this.gbxMembersInformation.Name = "gbxMembersInformation";
            this.gbxMembersInformation.Size = new System.Drawing.Size(560, 120);
            this.gbxMembersInformation.TabIndex = 24;
            this.gbxMembersInformation.TabStop = false;
            this.gbxMembersInformation.Text = "Members Information";
            // 
            // lblMembership
            // 
            this.lblMembership.AutoSize = true;
            this.lblMembership.Location = new System.Drawing.Point(23, 94);
            this.lblMembership.Name = "lblMembership";
            this.lblMembership.Size = new System.Drawing.Size(64, 13);
            this.lblMembership.TabIndex = 6;
            this.lblMembership.Text = "Membership";
            this.lblMembership.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMemberName
            // 
            this.lblMemberName.AutoSize = true;
            this.lblMemberName.Location = new System.Drawing.Point(38, 68);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(45, 13);
            this.lblMemberName.TabIndex = 4;
            this.lblMemberName.Text = "Member";
            this.lblMemberName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMembership
            // 
            this.txtMembership.BackColor = System.Drawing.Color.White;
            this.txtMembership.Location = new System.Drawing.Point(107, 91);
            this.txtMembership.Name = "txtMembership";
            this.txtMembership.ReadOnly = true;
            this.txtMembership.Size = new System.Drawing.Size(271, 20);
            this.txtMembership.TabIndex = 7;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(295, 29);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(85, 33);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblMembersCardNumber
            // 
            this.lblMembersCardNumber.Location = new System.Drawing.Point(7, 43);
            this.lblMembersCardNumber.Name = "lblMembersCardNumber";
            this.lblMembersCardNumber.Size = new System.Drawing.Size(77, 16);
            this.lblMembersCardNumber.TabIndex = 0;
            this.lblMembersCardNumber.Text = "Card Number";
            this.lblMembersCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Location = new System.Drawing.Point(107, 39);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(95, 20);
            this.txtCardNumber.TabIndex = 1;
            this.txtCardNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNumber_KeyDown);
            // 
            // btnFindMember
            // 
            this.btnFindMember.Location = new System.Drawing.Point(206, 30);
            this.btnFindMember.Name = "btnFindMember";
            this.btnFindMember.Size = new System.Drawing.Size(85, 32);
            this.btnFindMember.TabIndex = 2;
            this.btnFindMember.Text = "Find";
            this.btnFindMember.Click += new System.EventHandler(this.btnFindMember_Click);
            // 
            // txtMembersName
            // 
            this.txtMembersName.BackColor = System.Drawing.Color.White;
            this.txtMembersName.Location = new System.Drawing.Point(107, 65);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.ReadOnly = true;
            this.txtMembersName.Size = new System.Drawing.Size(271, 20);
            this.txtMembersName.TabIndex = 5;
            // 
            // gbxMembersPicture
            // 
            this.gbxMembersPicture.Controls.Add(this.pbxMember);
            this.gbxMembersPicture.Location = new System.Drawing.Point(408, 16);
            this.gbxMembersPicture.Name = "gbxMembersPicture";
            this.gbxMembersPicture.Size = new System.Drawing.Size(128, 96);
            this.gbxMembersPicture.TabIndex = 3;
            this.gbxMembersPicture.TabStop = false;
            // 
            // pbxMember
            // 
            this.pbxMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxMember.Location = new System.Drawing.Point(3, 16);
            this.pbxMember.Name = "pbxMember";
            this.pbxMember.Size = new System.Drawing.Size(122, 77);
            this.pbxMember.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxMember.TabIndex = 0;
            this.pbxMember.TabStop = false;
            // 
            // grpTotals
            // 
            this.grpTotals.Controls.Add(this.lblItemNumber);
            this.grpTotals.Controls.Add(this.txtItemNumber);
            this.grpTotals.Controls.Add(this.lblSalesTax);
            this.grpTotals.Controls.Add(this.lblTotalAmount);
            this.grpTotals.Controls.Add(this.lblSubTotal);
            this.grpTotals.Controls.Add(this.txtSubTotal);
            this.grpTotals.Controls.Add(this.txtSalesTax);
            this.grpTotals.Controls.Add(this.txtTotalSale);
            this.grpTotals.Location = new System.Drawing.Point(24, 454);
            this.grpTotals.Name = "grpTotals";
            this.grpTotals.Size = new System.Drawing.Size(558, 94);
            this.grpTotals.TabIndex = 18;
            this.grpTotals.TabStop = false;
            this.grpTotals.Text = "Totals";
            // 
            // lblItemNumber
            // 
            this.lblItemNumber.Location = new System.Drawing.Point(64, 16);
            this.lblItemNumber.Name = "lblItemNumber";
            this.lblItemNumber.Size = new System.Drawing.Size(200, 16);
            this.lblItemNumber.TabIndex = 0;
            this.lblItemNumber.Text = "Item Number";
            this.lblItemNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtItemNumber
            // 
            this.txtItemNumber.Location = new System.Drawing.Point(64, 48);
            this.txtItemNumber.Name = "txtItemNumber";
            this.txtItemNumber.Size = new System.Drawing.Size(200, 20);
            this.txtItemNumber.TabIndex = 1;
            this.txtItemNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemNumber_KeyDown);
            // 
            // lblSalesTax
            // 
            this.lblSalesTax.Location = new System.Drawing.Point(304, 40);
            this.lblSalesTax.Name = "lblSalesTax";
            this.lblSalesTax.Size = new System.Drawing.Size(96, 16);
            this.lblSalesTax.TabIndex = 2;
            this.lblSalesTax.Text = "Tax";
            this.lblSalesTax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.Location = new System.Drawing.Point(304, 64);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(96, 16);
            this.lblTotalAmount.TabIndex = 3;
            this.lblTotalAmount.Text = "Total Amount";
            this.lblTotalAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSubTotal
            // 
            this.lblSubTotal.Location = new System.Drawing.Point(304, 20);
            this.lblSubTotal.Name = "lblSubTotal";
            this.lblSubTotal.Size = new System.Drawing.Size(96, 16);
            this.lblSubTotal.TabIndex = 1;
            this.lblSubTotal.Text = "Sub Total";
            this.lblSubTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSubTotal
            // 
            this.txtSubTotal.Location = new System.Drawing.Point(456, 16);
            this.txtSubTotal.Name = "txtSubTotal";
            this.txtSubTotal.ReadOnly = true;
            this.txtSubTotal.Size = new System.Drawing.Size(80, 20);
            this.txtSubTotal.TabIndex = 2;
            this.txtSubTotal.Text = "0";
            this.txtSubTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSalesTax
            // 
            this.txtSalesTax.Location = new System.Drawing.Point(456, 40);
            this.txtSalesTax.Name = "txtSalesTax";
            this.txtSalesTax.ReadOnly = true;
            this.txtSalesTax.Size = new System.Drawing.Size(80, 20);
            this.txtSalesTax.TabIndex = 3;
            this.txtSalesTax.Text = "0";
            this.txtSalesTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalSale
            // 
            this.txtTotalSale.Location = new System.Drawing.Point(456, 64);
            this.txtTotalSale.Name = "txtTotalSale";
            this.txtTotalSale.ReadOnly = true;
            this.txtTotalSale.Size = new System.Drawing.Size(80, 20);
            this.txtTotalSale.TabIndex = 4;
            this.txtTotalSale.Text = "0";
            this.txtTotalSale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gridSales
            // 
            this.gridSales.AutoSizeMinHeight = 10;
            this.gridSales.AutoSizeMinWidth = 10;
            this.gridSales.AutoStretchColumnsToFitWidth = false;
            this.gridSales.AutoStretchRowsToFitHeight = false;
            this.gridSales.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
            this.gridSales.CustomSort = false;
            this.gridSales.FocusStyle = SourceGrid2.FocusStyle.RemoveFocusCellOnLeave;
            this.gridSales.GridToolTipActive = true;
            this.gridSales.Location = new System.Drawing.Point(24, 128);
            this.gridSales.Name = "gridSales";
            this.gridSales.Size = new System.Drawing.Size(560, 144);
            this.gridSales.SpecialKeys = SourceGrid2.GridSpecialKeys.Default;
            this.gridSales.TabIndex = 0;
            this.gridSales.Click += new System.EventHandler(this.gridSales_Click);
            // 
            // grpActions
            // 
            this.grpActions.Controls.Add(this.btnSaveSale);
            this.grpActions.Controls.Add(this.btnGetSavedSale);
            this.grpActions.Controls.Add(this.btnOpenCashDrawer);
            this.grpActions.Controls.Add(this.btnReturns);
            this.grpActions.Controls.Add(this.btnPrintLastReceipt);
            this.grpActions.Controls.Add(this.buttonRemoveThisItem);
            this.grpActions.Controls.Add(this.buttonAdditem);
            this.grpActions.Controls.Add(this.btnCancelSale);
            this.grpActions.Controls.Add(this.btnCheckOut);
            this.grpActions.Location = new System.Drawing.Point(24, 554);
            this.grpActions.Name = "grpActions";
            this.grpActions.Size = new System.Drawing.Size(613, 119);
            this.grpActions.TabIndex = 7;
            this.grpActions.TabStop = false;
            this.grpActions.Text = "Actions";
            // 
            // btnSaveSale
            // 
            this.btnSaveSale.Location = new System.Drawing.Point(359, 17);
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.Size = new System.Drawing.Size(111, 44);
            this.btnSaveSale.TabIndex = 7;
            this.btnSaveSale.Text = "Save This Sale";
            this.btnSaveSale.Click += new System.EventHandler(this.btnSaveSale_Click);
            // 
            // btnGetSavedSale
            // 
            this.btnGetSavedSale.Location = new System.Drawing.Point(359, 65);
            this.btnGetSavedSale.Name = "btnGetSavedSale";
            this.btnGetSavedSale.Size = new System.Drawing.Size(111, 44);
            this.btnGetSavedSale.TabIndex = 8;
            this.btnGetSavedSale.Text = "GetSavedSale";
            this.btnGetSavedSale.Click += new System.EventHandler(this.btnGetSavedSale_Click);
            // 
            // btnOpenCashDrawer
            // 
            this.btnOpenCashDrawer.Location = new System.Drawing.Point(242, 17);
            this.btnOpenCashDrawer.Name = "btnOpenCashDrawer";
            this.btnOpenCashDrawer.Size = new System.Drawing.Size(111, 44);
            this.btnOpenCashDrawer.TabIndex = 2;
            this.btnOpenCashDrawer.Text = "Open Cash Drawer";
            this.btnOpenCashDrawer.Click += new System.EventHandler(this.btnOpenCashDrawer_Click);
            // 
            // btnReturns
            // 
            this.btnReturns.Location = new System.Drawing.Point(11, 65);
            this.btnReturns.Name = "btnReturns";
            this.btnReturns.Size = new System.Drawing.Size(111, 44);
            this.btnReturns.TabIndex = 4;
            this.btnReturns.Text = "Returns";
            this.btnReturns.Click += new System.EventHandler(this.btnReturns_Click);
            // 
            // btnPrintLastReceipt
            // 
            this.btnPrintLastReceipt.Location = new System.Drawing.Point(242, 65);
            this.btnPrintLastReceipt.Name = "btnPrintLastReceipt";
            this.btnPrintLastReceipt.Size = new System.Drawing.Size(111, 44);
            this.btnPrintLastReceipt.TabIndex = 6;
            this.btnPrintLastReceipt.Text = "Print Last Receipt";
            this.btnPrintLastReceipt.Click += new System.EventHandler(this.btnPrintLastReceipt_Click);
            // 
            // buttonRemoveThisItem
            // 
            this.buttonRemoveThisItem.Location = new System.Drawing.Point(127, 17);
            this.buttonRemoveThisItem.Name = "buttonRemoveThisItem";
            this.buttonRemoveThisItem.Size = new System.Drawing.Size(111, 44);
            this.buttonRemoveThisItem.TabIndex = 1;
            this.buttonRemoveThisItem.Text = "Remove This Item";
            this.buttonRemoveThisItem.Click += new System.EventHandler(this.buttonRemoveThisItem_Click);
            // 
            // buttonAdditem
            // 
            this.buttonAdditem.Location = new System.Drawing.Point(11, 17);
            this.buttonAdditem.Name = "buttonAdditem";
            this.buttonAdditem.Size = new System.Drawing.Size(111, 44);
            this.buttonAdditem.TabIndex = 0;
            this.buttonAdditem.Text = "Add This Item";
            this.buttonAdditem.Click += new System.EventHandler(this.buttonAdditem_Click);
            // 
            // btnCancelSale
            // 
            this.btnCancelSale.Location = new System.Drawing.Point(127, 65);
            this.btnCancelSale.Name = "btnCancelSale";
            this.btnCancelSale.Size = new System.Drawing.Size(111, 44);
            this.btnCancelSale.TabIndex = 5;
            this.btnCancelSale.Text = "Cancel Sale";
            this.btnCancelSale.Click += new System.EventHandler(this.btnCancelSale_Click);
            // 
            // btnCheckOut
            // 
            this.btnCheckOut.Location = new System.Drawing.Point(489, 19);
            this.btnCheckOut.Name = "btnCheckOut";
            this.btnCheckOut.Size = new System.Drawing.Size(104, 85);
            this.btnCheckOut.TabIndex = 3;
            this.btnCheckOut.Text = "Check Out";
            this.btnCheckOut.Click += new System.EventHandler(this.btnCheckOut_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 688);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // InventoryScreen
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.inventoryInfoPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlInventorySearch);
            this.Name = "InventoryScreen";
            this.Size = new System.Drawing.Size(960, 688);
            this.pnlInventorySearch.ResumeLayout(false);
            this.inventoryInfoPanel.ResumeLayout(false);
            this.grbxDiscount.ResumeLayout(false);
            this.grbxDiscount.PerformLayout();
            this.gbxEditItem.ResumeLayout(false);
            this.gbxEditItem.PerformLayout();
            this.gbxMembersInformation.ResumeLayout(false);
            this.gbxMembersInformation.PerformLayout();
            this.gbxMembersPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMember)).EndInit();
            this.grpTotals.ResumeLayout(false);
            this.grpTotals.PerformLayout();
            this.grpActions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void txtDiscountAmountOrPercentage_LostFocus(object sender, EventArgs e)
        {
            txtDiscountPercentage.Text = CSUtilities.fixPercentageText(txtDiscountPercentage.Text);
        }

        /// <summary>
        /// Rebuilds the tree from the database: one root node per department with a child for each
        /// active, undeleted item of that department, then an optional Membership Plans root with
        /// one child per plan for sale.
        /// </summary>
        private void FillInventoryTree()
        {            
            // BeginUpdate and EndUpdate keep the tree from redrawing for every node added.
            treeViewInventory.BeginUpdate();
            treeViewInventory.Nodes.Clear();
            // Only undeleted, active items of this club are loaded, sorted by department and then
            // description.
            string sql = "Select * from inventoryItems Where deleted = 0 AND Active <> 0 AND ClubID = ";
            sql += CSGlobals.ClubID;
            sql += " ORDER BY DepartmentID,Description";
            DataSet allItemsDS = CSUtilities.GetDataSet("inventory", sql);
            // When the club has no items, nothing at all is added, so departments and plans are
            // not shown either.
            if (allItemsDS != null && allItemsDS.Tables[0].Rows.Count > 0)
            {
                int numItemsInTable = allItemsDS.Tables[0].Rows.Count;
                sql = "Select * from Departments Where Deleted = 0 AND ClubID = ";
                sql += CSGlobals.ClubID;
                sql += " ORDER BY Description,DepartmentID";
                DataSet defaultItemDS = CSUtilities.GetDataSet("departments", sql);
                int numInDefaults = defaultItemDS.Tables[0].Rows.Count;
                int currentItem = 0;
                int departmentKey;
                // Each department scans the whole item table, so 10 departments and 500 items make
                // 5000 comparisons; an item whose department is not in the list never appears.
                for (int i = 0; i < numInDefaults; i++)
                {
                    currentItem = 0;
                    departmentKey = (int)defaultItemDS.Tables[0].Rows[i]["DepartmentID"];
                    TreeNode treeNode = new TreeNode();
                    // Tag 0 marks a node that cannot be sold; the double-click handler adds only
                    // nodes whose Tag is above 0.
                    treeNode.Tag = 0;
                    treeNode.Text = defaultItemDS.Tables[0].Rows[i]["Description"].ToString();                    
                    treeViewInventory.Nodes.Add(treeNode);
                    while (currentItem < numItemsInTable)
                    {
                        int dID = (int)allItemsDS.Tables[0].Rows[currentItem]["DepartmentID"];
                        if (departmentKey == dID)
                        {
                            TreeNode tn = new TreeNode();
                            // Child Tag holds the ItemID that selection copies into
                            // m_SelectedItemID.
                            tn.Tag = (int)allItemsDS.Tables[0].Rows[currentItem]["ItemID"];
                            tn.Text = allItemsDS.Tables[0].Rows[currentItem]["Description"].ToString();
                            // Nodes[i] is the department just added, because roots are added in
                            // the same order as i and nothing else is added during this loop.
                            treeViewInventory.Nodes[i].Nodes.Add(tn);
                        }
                        currentItem++;
                    }
                }
                // Plans appear only when the user may sell memberships and the
                // sell-from-sales-screen setting is 1.
                if (CSSecurityMembers.GetInstance().SellMemberships && CSGlobals.SellMembershipsFromSalesScreen == 1)
                {
                    sql = "Select * from MembershipPlan WHERE Deleted = 0 AND IsForSale <> 0";
                    DataSet membershipPlanItemDS = CSUtilities.GetDataSet("mem plans", sql);
                    if (membershipPlanItemDS != null && membershipPlanItemDS.Tables[0].Rows.Count > 0)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Tag = 0;
                        // AddItemToGrid recognizes a plan by its parent node's text being exactly
                        // "Membership Plans", so this text and that comparison must stay equal.
                        tn.Text = "Membership Plans";
                        treeViewInventory.Nodes.Add(tn);
                        int numInMemPlans = membershipPlanItemDS.Tables[0].Rows.Count;
                        for (int i = 0; i < numInMemPlans; i++)
                        {
                            TreeNode tntop = new TreeNode();
                            // Plan node Tag holds the PlanID, which AddMembershipPlanToGrid reads
                            // from m_SelectedItemID.
                            tntop.Tag = (int)membershipPlanItemDS.Tables[0].Rows[i]["PlanID"];
                            tntop.Text = membershipPlanItemDS.Tables[0].Rows[i]["Name"].ToString();
                            // The last root is the header added just above, so each plan is placed
                            // under it.
                            treeViewInventory.Nodes[treeViewInventory.Nodes.Count - 1].Nodes.Add(tntop);
                        }
                    }
                }
            }
            treeViewInventory.EndUpdate();
        }
        /// <summary>
        /// Sets up seven columns with a fixed header row and splits widthOfGroups among them;
        /// description takes whatever the fixed-share columns leave.
        /// </summary>
        private void InitializeGrid()
        {
            gridSales.BorderStyle = BorderStyle.Fixed3D;
            gridSales.Width = widthOfGroups;            
            gridSales.ColumnsCount = 7;                        
            gridSales.FixedRows = 1;
            // With m_Rows still 0 this inserts row 0, the header row that FixedRows keeps in
            // place.
            gridSales.Rows.Insert(m_Rows); 
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                gridSales[0, 0] = new SourceGrid2.Cells.Real.ColumnHeader("Descripción");
                gridSales[0, 1] = new SourceGrid2.Cells.Real.ColumnHeader("Código del item");
                gridSales[0, 2] = new SourceGrid2.Cells.Real.ColumnHeader("Precio");
                gridSales[0, 3] = new SourceGrid2.Cells.Real.ColumnHeader("Cantidad");
                gridSales[0, 4] = new SourceGrid2.Cells.Real.ColumnHeader("Total");
                gridSales[0, 5] = new SourceGrid2.Cells.Real.ColumnHeader("Paga impuesto");
                gridSales[0, 6] = new SourceGrid2.Cells.Real.ColumnHeader("On Hand");
            }
            else
            {
                gridSales[0, 0] = new SourceGrid2.Cells.Real.ColumnHeader("Description");
                gridSales[0, 1] = new SourceGrid2.Cells.Real.ColumnHeader("Item Number");
                gridSales[0, 2] = new SourceGrid2.Cells.Real.ColumnHeader("Price");
                gridSales[0, 3] = new SourceGrid2.Cells.Real.ColumnHeader("Qty");
                gridSales[0, 4] = new SourceGrid2.Cells.Real.ColumnHeader("Total");
                gridSales[0, 5] = new SourceGrid2.Cells.Real.ColumnHeader("Taxable");
                gridSales[0, 6] = new SourceGrid2.Cells.Real.ColumnHeader("On Hand");
            }
            
            int total;
            // Widths come in units of width / 100 * 5; for 680 the unit is 30, giving item 120,
            // price 60, qty 90, total 60, tax 60, on hand 60, and description 680 - 455 = 225.
            int partsOfGrid = widthOfGroups / 100 * 5;
            int descriptionWidth, itemNumberWidth, priceWidth, qtyWidth, totalWidth, taxWidth, onHandWidth;
            itemNumberWidth = partsOfGrid * 4;
            priceWidth = partsOfGrid * 2;
            qtyWidth = partsOfGrid *3;
            totalWidth = partsOfGrid * 2;
            taxWidth = partsOfGrid *2;
            onHandWidth = partsOfGrid * 2;
            total = itemNumberWidth + priceWidth + qtyWidth + totalWidth + taxWidth + onHandWidth + 5;
            descriptionWidth = widthOfGroups - total;
            gridSales.Columns[5].Width = taxWidth;
            gridSales.Columns[1].Width = itemNumberWidth;            
            gridSales.Columns[2].Width = priceWidth;            
            gridSales.Columns[3].Width = qtyWidth;            
            gridSales.Columns[4].Width = totalWidth;            
            gridSales.Columns[0].Width = descriptionWidth;            
            gridSales.Columns[6].Width = onHandWidth;
            // A freshly built grid has no saved sale behind it.
            _SavedTransactionNumber = 0;
        }
        /// <summary>
        /// Appends one line for m_SelectedItemID with the quantity from txtQuantity. A plan node
        /// selected in the tree goes to AddMembershipPlanToGrid; otherwise the item is read, its
        /// on-hand count, price, discount and tax are worked out, the line is added to
        /// itemsSoldList and the grid, and totals are recomputed. With isEditing the price comes
        /// from txtCurrentPrice instead of the item row.
        /// </summary>
        private void AddItemToGrid(bool isEditing)
        {
            Cursor = Cursors.WaitCursor;
            // Once a line is being added the Cancel button cancels this sale instead of voiding an
            // earlier one.
            btnCancelSale.Text = "Cancel Sale";
            _IsVoiding = false;
            int qty = 0;
            long taxRate = 0;
            try
            {
                // A non-numeric quantity shows a message and returns before anything is added.
                qty = Convert.ToInt32(txtQuantity.Text);
            }
            catch (Exception)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Debe entrar un valor numérico para la cantidad");
                }
                else
                {
                    MessageBox.Show("Quantity Must Be A Numeric Number");
                }
                txtQuantity.Focus();
                Cursor = Cursors.Default;
                return;
            }
            int priceOfItem = 0;
            int onHand = 0;
            int parentID = 0;
            // Plan detection reads the tree selection, not m_SelectedItemID, so callers that pass
            // an item ID by other means clear SelectedNode first.
            if (treeViewInventory.SelectedNode != null && treeViewInventory.SelectedNode.Parent != null && treeViewInventory.SelectedNode.Parent.Text.CompareTo("Membership Plans") == 0)
            {
                // The plan path recomputes totals and moves focus itself, so GetTotalSale below is
                // not reached from here.
                AddMembershipPlanToGrid();
                Cursor = Cursors.Default;
            }
            else
            {
                string sql = "Select * from InventoryItems WHERE ItemID = ";
                sql += m_SelectedItemID.ToString();
                sql += " AND Deleted = 0";
                // When no undeleted row matches, no line is added, but totals are still recomputed
                // below.
                ItemsDS = CSUtilities.GetDataSet("Items", sql);
                if (ItemsDS != null && ItemsDS.Tables[0].Rows.Count > 0)
                {                   
                    
                    parentID = (int)ItemsDS.Tables[0].Rows[0]["ParentID"];
                    itemsSold singleItem;
                    singleItem = new itemsSold();
                    // A ledger ID of 0 marks an ordinary inventory line; only plan lines carry a
                    // nonzero one, and PopulateEditControls refuses to edit those.
                    singleItem.generalLedgerID = 0;
                    singleItem.departmentID = (int)ItemsDS.Tables[0].Rows[0]["DepartmentID"];
                    singleItem.description = ItemsDS.Tables[0].Rows[0]["Description"].ToString();
                    singleItem.sku = ItemsDS.Tables[0].Rows[0]["SKU"].ToString();
                    singleItem.itemType = 0;
                    singleItem.onHand = ItemsDS.Tables[0].Rows[0]["OnHand"].ToString();
                    // A type or OnHand value that cannot be converted leaves itemType at 0 or
                    // onHand at 0; the exception is ignored.
                    try
                    {
                        singleItem.itemType = Convert.ToInt32(ItemsDS.Tables[0].Rows[0]["Itemtype"].ToString());
                        onHand = (int)ItemsDS.Tables[0].Rows[0]["OnHand"];
                    }
                    catch (Exception)
                    {
                    }
                    // For a child item, the on-hand count shown is the parent's, found through the
                    // InventoryLinks row whose ItemID is this item.
                    if (singleItem.itemType == CSConstants.PACKAGED_CHILD || singleItem.itemType == CSConstants.CHILD_WITH_INVENTORY)
                    {
                        sql = "Select OnHand from InventoryItems INNER JOIN InventoryLinks ON InventoryItems.ItemID = InventoryLinks.ParentID Where InventoryLinks.ItemID = ";
                        sql += m_SelectedItemID.ToString();
                        DataSet onHandDS = CSUtilities.GetDataSet("on hand", sql);
                        if(onHandDS != null && onHandDS.Tables[0].Rows.Count >0)
                        {
                            singleItem.onHand = onHandDS.Tables[0].Rows[0]["OnHand"].ToString();
                            onHand = (int)onHandDS.Tables[0].Rows[0]["OnHand"];
                        }
                    }
                    else if (singleItem.itemType == 1 || singleItem.itemType == 4)
                    {
                        sql = "Select OnHand from InventoryItems INNER JOIN InventoryLinks ON InventoryItems.ItemID = InventoryLinks.ItemID where InventoryLinks.ParentID = ";
                        sql += m_SelectedItemID.ToString();
                        sql += " AND InventoryLinks.ItemID <> ";
                        sql += m_SelectedItemID.ToString();
                        sql += " ORDER by OnHand ";
                        DataSet packageDS = CSUtilities.GetDataSet("min on hand", sql);
                        if (packageDS != null && packageDS.Tables[0].Rows.Count > 0)
                        {
                            try
                            {
                                singleItem.onHand = packageDS.Tables[0].Rows[0]["OnHand"].ToString();
                                onHand = (int)packageDS.Tables[0].Rows[0]["OnHand"];
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // An edited line takes the typed price, tidied by fixDecimalsText and turned
                    // into an integer by RemoveFormatting.
                    if (isEditing)
                    {
                        String trimmed = CSUtilities.fixDecimalsText(txtCurrentPrice.Text);
                        priceOfItem = CSUtilities.RemoveFormatting(trimmed);
                    }
                    else
                    {
                        // A stored price of 0 takes _ManualPrice once when one is set, which is
                        // how RedrawGrid keeps a manually priced line's price.
                        priceOfItem = (int)ItemsDS.Tables[0].Rows[0]["Price"];
                        if (priceOfItem == 0 && _ManualPrice != 0)
                        {
                            priceOfItem = _ManualPrice;
                            _ManualPrice = 0;
                        }
                    }                    
                    double discntAmt = 0;
                    // With a discount, the price is read again from the item row, so an edited
                    // price is replaced; 10 percent of 2000 makes discntAmt 200 and the price
                    // 1800.
                    if (chbxApplyDiscount.Checked)
                    {
                        if (txtDiscountPercentage.Text != null && txtDiscountPercentage.Text.Length > 0)
                        {
                            priceOfItem = (int)ItemsDS.Tables[0].Rows[0]["Price"];
                            // A zero-priced item that uses _ManualPrice takes no discount, because
                            // the percentage is only applied in the else branch.
                            if (priceOfItem == 0 && _ManualPrice != 0)
                            {
                                priceOfItem = _ManualPrice;
                                _ManualPrice = 0;
                            }
                            else
                            {
                                discntAmt = Convert.ToDouble(txtDiscountPercentage.Text);
                                discntAmt = discntAmt / 100;
                                discntAmt = discntAmt * priceOfItem;
                                // Convert.ToInt32 rounds halves to even, so 25 percent of 1002
                                // gives 250.5 and takes off 250.
                                priceOfItem -= Convert.ToInt32(discntAmt);
                            }
                        }
                    }
                    
                    // The line keeps the unit price after discount, while total below is that
                    // price times the quantity.
                    singleItem.price = CSUtilities.FormatNumberToMoney(priceOfItem,false);
                    singleItem.qty = txtQuantity.Text;                    
                    priceOfItem *= qty;
                    // The per-unit discount is multiplied by the quantity and added to the running
                    // discount shown in txtDiscountApplied.
                    discntAmt = discntAmt * qty;
                    _DiscountAmount += Convert.ToInt32(discntAmt);
                    txtDiscountApplied.Text = CSUtilities.FormatNumberToMoney(_DiscountAmount,true);
                    singleItem.total = CSUtilities.FormatNumberToMoney(priceOfItem,true);
                    // A TaxRateID of 0 means the item is not taxed.
                    int taxID = (int)ItemsDS.Tables[0].Rows[0]["TaxRateID"];
                    if (taxID != 0)
                    {
                        singleItem.taxDesc = "tax";
                        try
                        {
                            // Tax is rate times line total, plus 50000, divided by 100000 and
                            // truncated; a TaxRate of 7250 on a line total of 1999 gives
                            // 14,542,750 / 100000, so 145.
                            taxRate = CalculateTax(taxID);
                            double thePrice = taxRate * priceOfItem;
                            thePrice += 50000;
                            thePrice /= 100000;                            
                            singleItem.taxAmt = (int)thePrice;
                            
                        }
                        catch (Exception)
                        {
                            // Any error while computing tax leaves this line with no tax amount.
                            singleItem.taxAmt = 0;
                        }
                        // The description set by CalculateTax replaces the placeholder: the
                        // TaxRates row's Description, "Tax" when no row is found, or "exempt".
                        singleItem.taxDesc = _TaxDescription;
                    }
                    else
                    {
                        singleItem.taxDesc = "No tax";
                        singleItem.taxAmt = 0;
                    }
                    // m_Rows is raised before the insert, so the new line goes at the bottom and
                    // its row number matches its list position plus one.
                    m_Rows++;
                    singleItem.rowNumber = m_Rows;
                    singleItem.itemID = m_SelectedItemID;
                    itemsSoldList.Add(singleItem);
                    gridSales.Rows.Insert(m_Rows);
                    gridSales[m_Rows, 0] = new SourceGrid2.Cells.Real.Cell(singleItem.description);
                    gridSales[m_Rows, 1] = new SourceGrid2.Cells.Real.Cell(singleItem.sku);
                    gridSales[m_Rows, 2] = new SourceGrid2.Cells.Real.Cell(singleItem.price);
                    gridSales[m_Rows, 3] = new SourceGrid2.Cells.Real.Cell(singleItem.qty); 
                    gridSales[m_Rows, 4] = new SourceGrid2.Cells.Real.Cell(singleItem.total);
                    gridSales[m_Rows, 5] = new SourceGrid2.Cells.Real.Cell(singleItem.taxDesc);
                    SourceGrid2.Cells.Real.Cell qtyCell = new SourceGrid2.Cells.Real.Cell(singleItem.onHand);
                    qtyCell.TextAlignment = ContentAlignment.MiddleCenter;
                    // The on-hand cell turns red when stock is zero or less, as a warning; the
                    // sale still goes ahead.
                    if (onHand <= 0)
                    {
                        qtyCell.BackColor = Color.Red;
                    }
                    gridSales[m_Rows, 6] = qtyCell;    
                }                
                // Totals are always recomputed over the whole list rather than adjusted by this
                // line.
                GetTotalSale();
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Removes the first selected grid line from itemsSoldList and rebuilds the grid from the
        /// list; with nothing selected it only shows a message and restores the prompt.
        /// </summary>
        private void RemoveItemFromGrid()
        {            
            // ClearEditControls runs first, so a line that was loaded for editing is dropped from
            // the edit boxes.
            ClearEditControls();
            SourceGrid2.Selection select = gridSales.Selection;
            if (select.Count > 0)
            {
                SourceGrid2.RowInfo[] rowInfo = select.SelectedRows;                
                int rowIndex = rowInfo[0].Index;                
                if(itemsSoldList.Count >= rowIndex)
                {
                    // Converts the grid row to the list index, since row 1 holds list entry 0.
                    rowIndex--;
                    object[] listOfItems = itemsSoldList.ToArray();                                        
                    // Lines of item type 6 are refused; the whole sale must be cancelled to get
                    // rid of them.
                    if (((itemsSold)(listOfItems[rowIndex])).itemType == 6)
                    {
                        MessageBox.Show("Once a membership is selected, you can not remove it. You must cancel the sale and start over");
                        return;
                    }
                    itemsSoldList.RemoveAt(rowIndex);                    
                    // With a discount on, RedrawGrid reprices every remaining line; otherwise
                    // RefreshGrid redraws the stored text as it is.
                    if (chbxApplyDiscount.Checked)
                        RedrawGrid();
                    else
                        RefreshGrid();
                }
                
            }
            else
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show(this,"Debe seleccionar un item a eliminar");
                    txtItemNumber.Text = "Seleccione o escanée un item";
                }
                else
                {
                    MessageBox.Show(this, "You Must Select An Item To Remove");
                    txtItemNumber.Text = "Select an item or scan item";
                }
            }
            txtItemNumber.Focus();
            txtItemNumber.SelectAll();
        }
        /// <summary>
        /// Replays every line through AddItemToGrid so prices, discounts and taxes are worked out
        /// again from the database and the current discount settings.
        /// </summary>
        private void RedrawGrid()
        {
            // Running discount starts again from 0, because each replayed line adds its own share.
            ClearGrid();
            _DiscountAmount = 0;
            object[] listOfItems = itemsSoldList.ToArray();
            // The list is emptied before the loop because AddItemToGrid appends each replayed line
            // to it.
            itemsSoldList.Clear();
            _TaxList.Clear();            
            for (int i = 0; i < listOfItems.Length; i++)
            {
                m_SelectedItemID = ((itemsSold)(listOfItems[i])).itemID;
                txtQuantity.Text = ((itemsSold)(listOfItems[i])).qty;
                try
                {
                    // The displayed unit price becomes _ManualPrice, so a line whose stored price
                    // is 0 keeps its price; AddItemToGrid ignores it for items that have a price.
                    _ManualPrice = Convert.ToInt32(CSUtilities.RemoveFormatting(((itemsSold)(listOfItems[i])).price));
                }
                catch (Exception)
                {
                    _ManualPrice = 0;
                }
                AddItemToGrid(false);            
            }
            // After the replay the quantity box goes back to 1, except while an edit is in
            // progress.
            if (!m_IsEditing)
                txtQuantity.Text = "1";
        }

        /// <summary>
        /// Empties the grid down to the header and zeroes the total boxes; itemsSoldList is left
        /// alone, so callers either clear it too or replay it.
        /// </summary>
        private void ClearGrid()
        {
            // Cells are removed from the bottom row up, with m_Rows counting down to 0.
            while (m_Rows > 0)
            {             
                for (int i = 0; i < 7; i++)
                {
                    gridSales.RemoveCell(m_Rows, i);
                }
                m_Rows--;
            }            
            // RowsCount of 1 keeps only the header row.
            gridSales.RowsCount = 1;
            gridSales.Refresh();
            txtSubTotal.Text = "0.00";
            txtSalesTax.Text = "0.00";
            txtTotalSale.Text = "0.00";
        }

        /// <summary>
        /// Checks the sale can be checked out, opens frmCheckout with the totals, and on OK posts
        /// the sale, deletes any saved copy and resets; a cancelled checkout undoes a membership
        /// line.
        /// </summary>
        private void btnCheckOut_Click(object sender, System.EventArgs e)
        {
            // Returns that include a membership line are refused here, with the button put back to
            // normal.
            if (m_IsReturn && _MembershipSold)
            {
                frmCSMessageBox msg = new frmCSMessageBox("You must cancel a membership from the members screen",CSConstants.POPUP_OK);
                msg.ShowDialog();
                btnCheckOut.Text = "CHECK OUT";
                btnCheckOut.ForeColor = Color.Black;                
            }
            else
            {

                // With no lines on screen nothing is sent to checkout.
                if (m_Rows == 0)
                {
                    MessageBox.Show("You have not selected anything to sell");                    
                }
                else
                {
                    // For the two customized installs named in this condition, a member must be
                    // selected before checkout.
                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SOLNELIN || CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ALTEVAN)
                    {
                        if (CSGlobals.CurrentMemberID == 0)
                        {
                            frmCSMessageBox msg = new frmCSMessageBox("YOU MUST SELECT A MEMBER TO CONTINUE",CSConstants.POPUP_OK);
                            msg.ShowDialog();                            
                            return;
                        }
                    }

                    // Totals are read back from the total boxes, so they reflect the last
                    // GetTotalSale or the values loaded by the returns flow.
                    int salesTotal = CSUtilities.RemoveFormatting(txtTotalSale.Text);
                    int subTotal = CSUtilities.RemoveFormatting(txtSubTotal.Text);
                    int salesTax = CSUtilities.RemoveFormatting(txtSalesTax.Text);

                    // RemoveFormatting drops the minus sign of a return's totals, so they reach the
                    // checkout dialog negated; frmCheckout.IsReturn shows them as the refund.
                    if (m_IsReturn)
                    {
                        salesTotal *= (-1);
                        subTotal *= (-1);
                        salesTax *= (-1);
                    }
                    // These values are set on frmCheckout itself before the dialog is created,
                    // with TaxRateID left at 0.
                    frmCheckout.TotalDue = salesTotal;
                    frmCheckout.SubTotal = subTotal;
                    frmCheckout.TaxDue = salesTax;
                    frmCheckout.TaxRateID = 0;
                    frmCheckout theCheckOut;
                    theCheckOut = new frmCheckout();
                    theCheckOut.MemberID = m_MemberID;
                    theCheckOut.IsReturn = m_IsReturn;
                    // Without a member the dialog is told this is a non-member sale; the account
                    // amount is set up in either case.
                    if (m_MemberID == 0)
                    {
                        theCheckOut.IsNonMemberSale();
                    }
                    theCheckOut.SetAmountOnAccount();
                    if (theCheckOut.ShowDialog() == DialogResult.OK)
                    {                        
                        PostThisSale();
                        // A saved sale that has now been checked out is removed from both saved
                        // tables so it cannot be loaded again.
                        if (_SavedTransactionNumber > 0)
                        {
                            System.Text.StringBuilder sql = new StringBuilder();
                            sql.Append("Delete From SavedGeneralLedger Where SavedTransactionID = ");
                            sql.Append(_SavedTransactionNumber);
                            CSUtilities.IssueNonQuery(sql.ToString());
                            sql.Remove(0, sql.Length);
                            sql.Append("Delete From SavedReceipt Where SavedTransactionID = ");
                            sql.Append(_SavedTransactionNumber);
                            CSUtilities.IssueNonQuery(sql.ToString());
                            _SavedTransactionNumber = 0;
                        }
                        // After a posted sale the screen, member and return mode all go back to
                        // their start-of-sale state.
                        ResetScreen();
                        btnCancelSale.Text = "Void a Sale";
                        _IsVoiding = true;
                        _MemberFound = false;
                        _IsProspect = false;
                        btnFindMember.Text = "Find";
                        btnReturns.Text = "Returns";
                        _IsDoingRefund = false;
                    }
                    else
                    {
                        // A cancelled checkout must undo the membership ledger rows written when
                        // the plan was added to the grid, and with them the sale, as Cancel Sale
                        // does, so no line is left to charge for a membership that is gone.
                        if (_MembershipSold)
                        {
                            VoidMembership();
                            ResetScreen();
                        }
                    }
                    // Cleared whatever the dialog result, so a cancelled checkout of a saved sale
                    // is no longer tied to its saved rows.
                    _SavedTransactionNumber = 0;
                    btnCheckOut.Text = "CHECK OUT";
                    btnCheckOut.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// With _IsVoiding it voids an earlier transaction: admin login, transaction ID, card
        /// refund or void, stock and membership reversal, void marks across the sales tables, a
        /// voided receipt line and a reprint. Otherwise it cancels the sale on screen, undoing any
        /// membership line. Both branches end in ResetScreen unless they return early.
        /// </summary>
        private void btnCancelSale_Click(object sender, System.EventArgs e)
        {
            
            if (_IsVoiding)
            {
                
                string originalTransactionID = "0";
                frmLogin loginDialog;
                loginDialog = new frmLogin();
                // Cancelling the login stops the void before anything is changed.
                if (loginDialog.ShowDialog() == DialogResult.Cancel)
                {
                    frmCSMessageBox msg = new frmCSMessageBox("Log in was cancelled, you need permissions to void a transaction",CSConstants.POPUP_OK);
                    msg.ShowDialog();
                    return;
                }
                else if ((CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP) && !CSGlobals.isDemo)
                {
                    MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
                    return;
                }
                frmEnterTransactionID idAsker;
                idAsker = new frmEnterTransactionID();
                if (idAsker.ShowDialog() == DialogResult.Cancel)
                {
                    MessageBox.Show("Action has been canceled");
                    return;
                }
                int amountToRefund = 0;
                originalTransactionID = idAsker.OriginalTransactionID;
                int parsedTransactionID;
                // Non-numeric input becomes "0", so only digits reach the SQL text below.
                if (!int.TryParse(originalTransactionID, out parsedTransactionID))
                    originalTransactionID = "0";
                System.Text.StringBuilder sqlText = new StringBuilder();
                sqlText.Append("Select * from GeneralLedger Where TransactionID = ");
                sqlText.Append(originalTransactionID);
                sqlText.Append(" AND SalesTypeID <> ");
                // Rows of SalesTypeID 14 are left out of this query; btnReturns_Click sums that
                // same type as a sale's tax.
                sqlText.Append(14);
                DataSet generalLedgerDS = CSUtilities.GetDataSet("void sale", sqlText.ToString());
                if (generalLedgerDS == null || !(generalLedgerDS.Tables[0].Rows.Count > 0))
                {
                    MessageBox.Show("Unable to find that transaction");
                    return;
                }
                // Only the first matching row is checked for an earlier void.
                if ((int)generalLedgerDS.Tables[0].Rows[0]["SalesTypeID"] == CSConstants.VOID)
                {
                    frmCSMessageBox voidMsg = new frmCSMessageBox("This transaction has already been voided",CSConstants.POPUP_OK);
                    voidMsg.ShowDialog();
                    return;
                }
                string message = "Voiding sales transaction # " + originalTransactionID + " are you sure? ";
                DialogResult isSure = DialogResult.Cancel;
                frmCSMessageBox msgBox = new frmCSMessageBox(message,CSConstants.POPUP_YES_NO);
                isSure = msgBox.ShowDialog();
                if (isSure == DialogResult.Yes || isSure == DialogResult.OK)
                {
                    SalesTransaction thisTransaction = SalesTransaction.GetInstance();
                    thisTransaction.Init();
                    int linkedTable = 0;
                    int linkTableID = 0;
                    string tempMemberID = "0";
                    // The first row's member is used later if a voided receipt line has to be
                    // inserted.
                    tempMemberID = generalLedgerDS.Tables[0].Rows[0]["MemberID"].ToString();
                    string currentGLID = "0";
                    // An exception anywhere in this block skips the rest of it, and the void
                    // updates after the catch still run.
                    try
                    {
                        // For these three processors the card payment is found in CardTransaction;
                        // only the first row with a nonzero card amount is used.
                        if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON || CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || 
                            CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
                        {
                            sqlText.Remove(0, sqlText.Length);
                            sqlText.Append("Select * from CardTransaction where CardAmount <> 0 AND TransactionID = ");
                            sqlText.Append(originalTransactionID);
                            DataSet DS = CSUtilities.GetDataSet("find credit card info for void",sqlText.ToString());
                            if (DS != null && DS.Tables[0].Rows.Count > 0)
                            {
                                int transType = (int)DS.Tables[0].Rows[0]["TransactionType"];
                                string token = DS.Tables[0].Rows[0]["Token"].ToString();

                                string AcquirerReference = DS.Tables[0].Rows[0]["AcquirerReference"].ToString();
                                amountToRefund = (int)DS.Tables[0].Rows[0]["CardAmount"];
                                string sCreditCardAmount = CSUtilities.FormatNumberToMoney(amountToRefund, false);
                                string typeOfCard = DS.Tables[0].Rows[0]["CardType"].ToString();
                                // The current member is switched to the card's member for the
                                // refund and restored on every path out of this block.
                                CSGlobals.CurrentMemberID = (int)DS.Tables[0].Rows[0]["MemberID"];
                                m_MemberID = CSGlobals.CurrentMemberID;
                                frmCSMessageBox dlog = new frmCSMessageBox("There are card payments for this transaction, would you like to void them?",CSConstants.POPUP_YES_NO);                                
                                DialogResult result = DialogResult.Cancel;
                                result = dlog.ShowDialog();
                                if (result == DialogResult.OK || result == DialogResult.Yes)
                                {
                                    string theMessage = string.Empty;                                    
                                    CSEft thisEft = new CSEft();
                                    // The transaction-ID dialog decides whether the card call is a
                                    // void or a refund.
                                    if (idAsker.IsVoid)
                                        thisEft.DoVoid = true;
                                    else
                                        thisEft.DoVoid = false;
                                    bool resultOfRefund = false;
                                    // Debit cards are refunded without an amount argument; credit
                                    // cards get the formatted amount.
                                    if (transType == CSConstants.EFTTYPE_DEBITCARD)
                                        resultOfRefund = thisEft.GetRefundDebitCard(AcquirerReference, token, originalTransactionID);
                                    else
                                        resultOfRefund = thisEft.GetRefundCreditCard(AcquirerReference, sCreditCardAmount, token, originalTransactionID);
                                    if (resultOfRefund)
                                    {
                                        // A blank result message is replaced by a generic success
                                        // text; otherwise the approval number is appended when
                                        // there is one.
                                        if (thisEft.ResultMessage == null || thisEft.ResultMessage.Length == 0)
                                            theMessage = "Card has been processed";
                                        else
                                        {
                                            theMessage = thisEft.ResultMessage;
                                            if (thisEft.ApprovalNumber != null && thisEft.ApprovalNumber.Length > 0)
                                            {
                                                theMessage += "\r\nAPPROVAL NUMBER\r\n";
                                                theMessage += thisEft.ApprovalNumber;
                                            }
                                        }                                        
                                        sqlText.Remove(0, sqlText.Length);
                                        // Ties the EFT record of this refund to the member and the
                                        // original transaction and marks it approved.
                                        sqlText.Append("Update EFTTransactions Set MemberID = ");
                                        sqlText.Append(m_MemberID);
                                        sqlText.Append(",TransactionID = ");
                                        sqlText.Append(originalTransactionID);
                                        sqlText.Append(",Approved = 1, ApprovalNumber = '");
                                        sqlText.Append(thisEft.ApprovalNumber);
                                        sqlText.Append("' Where EftID = ");
                                        sqlText.Append(thisEft.EftID);
                                        CSUtilities.IssueNonQuery(sqlText.ToString());

                                        sqlText.Remove(0, sqlText.Length);
                                        // Card rows written for this refund with TransactionID 0
                                        // are linked to the original transaction through the new
                                        // acquirer reference.
                                        sqlText.Append("Update CardTransaction Set TransactionID = ");
                                        sqlText.Append(originalTransactionID);
                                        sqlText.Append(" Where TransactionID = 0 AND AcquirerReference = '");
                                        sqlText.Append(thisEft.TransactionNumber);
                                        sqlText.Append("'");
                                        CSUtilities.IssueNonQuery(sqlText.ToString());
                                        
                                        frmCSMessageBox msg = new frmCSMessageBox(theMessage,CSConstants.POPUP_OK);
                                        msg.ShowDialog();
                                    }
                                    else
                                    {
                                        
                                        // A failed card call shows the error and returns, so
                                        // nothing below is marked void and the screen is not
                                        // reset.
                                        if (idAsker.IsVoid)
                                            theMessage = "There was a problem voiding this card\nYou must select items and do a refund\nError is: ";
                                        else
                                            theMessage = "There was a problem processing a refund on this card\r\nYou must select items and do a refund\r\nError is: ";
                                        theMessage += thisEft.ResultMessage;
                                        frmCSMessageBox msg = new frmCSMessageBox(theMessage,CSConstants.POPUP_OK);
                                        msg.ShowDialog();
                                        CSGlobals.CurrentMemberID = m_MemberID;
                                        return;
                                    }
                                }
                                CSGlobals.CurrentMemberID = m_MemberID;
                            }

                        }
                        else
                        {
                            // Other processors use the EFTTransactions record and ask for a manual
                            // credit through frmEnterCreditCardInfo.
                            sqlText.Remove(0, sqlText.Length);
                            sqlText.Append("Select * from EFTTransactions Where TransactionID = ");
                            sqlText.Append(originalTransactionID);
                            DataSet eftTrans = CSUtilities.GetDataSet("legacy credit card void", sqlText.ToString());
                            if (eftTrans != null && eftTrans.Tables[0].Rows.Count > 0)
                            {
                                frmEnterCreditCardInfo enterCreditCard;
                                enterCreditCard = new frmEnterCreditCardInfo();
                                amountToRefund = (int)eftTrans.Tables[0].Rows[0]["Amount"];
                                string theCardNumber = eftTrans.Tables[0].Rows[0]["TransactionNumber"].ToString();
                                int theMemberID = (int)eftTrans.Tables[0].Rows[0]["MemberID"];
                                sqlText.Remove(0, sqlText.Length);
                                sqlText.Append("Select * from EftRequest Where EftID = ");
                                sqlText.Append(eftTrans.Tables[0].Rows[0]["EftID"]);
                                eftTrans = CSUtilities.GetDataSet("eft transaction", sqlText.ToString());
                                if (eftTrans != null && eftTrans.Tables[0].Rows.Count > 0)
                                {
                                    // The dialog is put in void mode when the EFT request's
                                    // CurDate equals today's date as GetDate encodes it, and in
                                    // refund mode otherwise.
                                    if ((int)eftTrans.Tables[0].Rows[0]["CurDate"] == CSUtilities.GetDate(DateTime.Now))
                                        enterCreditCard.IsVoid = true;
                                    else
                                        enterCreditCard.IsVoid = false;
                                }
                                else
                                {
                                    enterCreditCard.IsVoid = false;
                                }

                                enterCreditCard.MemberID = theMemberID;
                                enterCreditCard.IsReturn = true;
                                enterCreditCard.CreditCardAmount = amountToRefund;
                                enterCreditCard.CardLabel = "Credit Card Number";
                                enterCreditCard.OrigianlTransactionID = theCardNumber;
                                // Cancelling the card dialog stops the void before any record is
                                // changed.
                                if (enterCreditCard.ShowDialog() == DialogResult.Cancel)
                                {
                                    MessageBox.Show("Credit Card Credit Cancelled");
                                    return;
                                }
                            }                            
                        }                        
                        // Each ledger row of the sale is reversed by the table it links to:
                        // membership rows cancel the sale's memberships, item rows put stock back.
                        for (int i = 0; i < generalLedgerDS.Tables[0].Rows.Count; i++)
                        {
                            linkedTable = (int)generalLedgerDS.Tables[0].Rows[i]["TableToLinkTo"];
                            linkTableID = (int)generalLedgerDS.Tables[0].Rows[i]["LinkedTableID"];
                            currentGLID = generalLedgerDS.Tables[0].Rows[i]["GeneralLedgerID"].ToString();
                            if (linkedTable == CSConstants.TABLESTOLINKTO_MEMBERSHIPS)
                            {
                                // Every membership of this transaction is marked cancelled with
                                // today's date; the same update runs once per membership ledger
                                // row.
                                sqlText.Remove(0, sqlText.Length);
                                sqlText.Append("Update Memberships Set DateCancelled = ");
                                sqlText.Append(CSUtilities.GetDate(DateTime.Now));
                                sqlText.Append(",Cancelled = 1 WHERE TransactionID = ");
                                sqlText.Append(originalTransactionID);
                                CSUtilities.IssueNonQuery(sqlText.ToString());
                            }
                            else if (linkedTable == CSConstants.TABLESTOLINKTO_ITEMS)
                            {
                                // Return mode makes UpdateOnHand add the quantity back;
                                // ResetScreen at the end turns it off again.
                                m_IsReturn = true;
                                sqlText.Remove(0, sqlText.Length);
                                sqlText.Append("Select * from InventoryLinks where ParentID = ");
                                sqlText.Append(linkTableID);
                                DataSet DS = CSUtilities.GetDataSet("package items", sqlText.ToString());
                                if (DS != null && DS.Tables[0].Rows.Count > 0)
                                {
                                    int itemID = 0;
                                    int i2 = 0;
                                    while (i2 < DS.Tables[0].Rows.Count)
                                    {
                                        itemID = (int)DS.Tables[0].Rows[i2]["ItemID"];
                                        // The link row that points back to the package itself is
                                        // skipped; every other linked item gets its stock back and
                                        // an 'R' inventory action.
                                        if (itemID == linkTableID)
                                        {
                                            
                                        }
                                        else
                                        {
                                            UpdateOnHand(itemID, generalLedgerDS.Tables[0].Rows[i]["Quantity"].ToString());
                                            sqlText.Remove(0, sqlText.Length);
                                            sqlText.Append("Insert Into InventoryActions (InventoryItemID,DateOfAction,PricePerUnit,TypeOfOccurance,Quantity,SalesPersonID) VALUES(");
                                            sqlText.Append(itemID);
                                            sqlText.Append(",");
                                            sqlText.Append(CSUtilities.GetDate(DateTime.Now));
                                            sqlText.Append(",");
                                            sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["Amount"]);
                                            sqlText.Append(",'R',");
                                            sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["Quantity"]);
                                            sqlText.Append(",");
                                            sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["SalesPersonID"]);
                                            sqlText.Append(")");
                                            CSUtilities.IssueNonQuery(sqlText.ToString());
                                        }
                                        i2++;
                                    }
                                }

                                else
                                {
                                    // An item with no InventoryLinks rows has its own stock
                                    // restored and its own 'R' action recorded.
                                    UpdateOnHand((int)generalLedgerDS.Tables[0].Rows[i]["LinkedTableID"], generalLedgerDS.Tables[0].Rows[i]["Quantity"].ToString());
                                    sqlText.Remove(0, sqlText.Length);
                                    sqlText.Append("Insert Into InventoryActions (InventoryItemID,DateOfAction,PricePerUnit,TypeOfOccurance,Quantity,SalesPersonID) VALUES(");
                                    sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["LinkedTableID"]);
                                    sqlText.Append(",");
                                    sqlText.Append(CSUtilities.GetDate(DateTime.Now));
                                    sqlText.Append(",");
                                    sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["Amount"]);
                                    sqlText.Append(",'R',");
                                    sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["Quantity"]);
                                    sqlText.Append(",");
                                    sqlText.Append(generalLedgerDS.Tables[0].Rows[i]["SalesPersonID"]);
                                    sqlText.Append(")");
                                    CSUtilities.IssueNonQuery(sqlText.ToString());
                                }
                                
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // All ledger rows of the transaction, including the tax rows skipped by the
                    // lookup, are marked void.
                    sqlText.Remove(0, sqlText.Length);
                    sqlText.Append("update GeneralLedger Set SalesTypeID = ");
                    sqlText.Append(CSConstants.VOID);
                    sqlText.Append(" Where TransactionID = ");
                    sqlText.Append(originalTransactionID);
                    CSUtilities.IssueNonQuery(sqlText.ToString());

                    sqlText.Remove(0, sqlText.Length);
                    // Receivable and tendered rows are switched to fixed payment method IDs, 8 and
                    // 13, for this transaction.
                    sqlText.Append("Update AccountsReceivable Set PaymentMethodID = 8 Where TransactionID = ");
                    sqlText.Append(originalTransactionID);
                    CSUtilities.IssueNonQuery(sqlText.ToString());

                    sqlText.Remove(0, sqlText.Length);
                    sqlText.Append("Update AmountTendered Set PaymentMethodID = ");
                    sqlText.Append(13);
                    sqlText.Append(" Where TransactionID = ");
                    sqlText.Append(originalTransactionID);
                    CSUtilities.IssueNonQuery(sqlText.ToString());

                    try
                    {
                        // Each ledger line charged on account has its own invoice detail, so
                        // every line of the sale is taken off its invoice.
                        for (int i = 0; i < generalLedgerDS.Tables[0].Rows.Count; i++)
                        {
                            currentGLID = generalLedgerDS.Tables[0].Rows[i]["GeneralLedgerID"].ToString();
                            int invoiceTotal = 0;
                            sqlText.Remove(0, sqlText.Length);
                            sqlText.Append("Select * from InvoiceDetails WHERE GeneralLedgerID = ");
                            sqlText.Append(currentGLID);
                            DataSet invoiceDS = CSUtilities.GetDataSet("invoice details void", sqlText.ToString());
                            if (invoiceDS != null && invoiceDS.Tables[0].Rows.Count > 0)
                            {
                                // Only the first detail row's invoice and total are read, while
                                // every detail of this ledger line is deleted.
                                int invoiceID = (int)invoiceDS.Tables[0].Rows[0]["InvoiceID"];
                                invoiceTotal = (int)invoiceDS.Tables[0].Rows[0]["Total"];
                                sqlText.Remove(0, sqlText.Length);
                                sqlText.Append("Delete from InvoiceDetails Where GeneralLedgerID = ");
                                sqlText.Append(currentGLID);
                                CSUtilities.IssueNonQuery(sqlText.ToString());
                                // The invoice is reduced by the removed detail; an invoice at 5000
                                // with a 1200 detail ends with Total, GrandTotal and
                                // RemainingBalance each 1200 lower.
                                if (invoiceID != 0 && invoiceTotal != 0)
                                {
                                    sqlText.Remove(0, sqlText.Length);
                                    sqlText.Append("Update Invoices Set Total = Total - ");
                                    sqlText.Append(invoiceTotal);
                                    sqlText.Append(",GrandTotal = GrandTotal - ");
                                    sqlText.Append(invoiceTotal);
                                    sqlText.Append(",RemainingBalance = RemainingBalance - ");
                                    sqlText.Append(invoiceTotal);
                                    sqlText.Append(" Where InvoiceID = ");
                                    sqlText.Append(invoiceID);
                                    CSUtilities.IssueNonQuery(sqlText.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Receipt rows of line type 16 for this transaction decide whether the void
                    // note updates an existing line or inserts a new one.
                    sqlText.Remove(0, sqlText.Length);
                    sqlText.Append("Select * from Receipt Where LineType = ");
                    sqlText.Append(16);
                    sqlText.Append(" AND TransactionID = ");
                    sqlText.Append(originalTransactionID);
                    DataSet payDS = CSUtilities.GetDataSet("payemnt line type", sqlText.ToString());
                    frmEnterDescription theDescription;
                    theDescription = new frmEnterDescription();
                    theDescription.ShowDialog();
                    // The dialog reopens until a non-empty description comes back, whichever
                    // button closes it.
                    while (theDescription.Description.Length == 0)
                    {
                        MessageBox.Show("You Must Enter a Description");
                        theDescription.ShowDialog();
                    }
                    string description = theDescription.Description;
                    // Single quotes are doubled so the text fits inside the quoted SQL literal.
                    description = description.Replace("'", "''");
                    if (payDS != null && payDS.Tables[0].Rows.Count > 0)
                    {
                        sqlText.Remove(0, sqlText.Length);
                        sqlText.Append("Update Receipt Set Description = '**VOIDED**\r\n");
                        sqlText.Append(description);
                        sqlText.Append("' Where LineType = ");
                        sqlText.Append(16);
                        sqlText.Append(" AND TransactionID = ");
                        sqlText.Append(originalTransactionID);
                    }
                    else
                    {
                        sqlText.Remove(0, sqlText.Length);
                        // With no existing line, a zero-amount line of type 16 holding the void
                        // note is inserted for the first row's member.
                        sqlText.Append("Insert Into Receipt (MemberID,TransactionID,LineType,Description,Amount,Qty,TotalAmount) Values(");
                        sqlText.Append(tempMemberID);
                        sqlText.Append(",");
                        sqlText.Append(originalTransactionID);
                        sqlText.Append(",");
                        sqlText.Append(16);
                        sqlText.Append(",'** VOIDED **\r\n");
                        sqlText.Append(description);
                        sqlText.Append("',0,1,0)");
                    }
                    CSUtilities.IssueNonQuery(sqlText.ToString());                    
                    sqlText.Remove(0, sqlText.Length);
                    sqlText.Append("Update Sales Set SalesTypeID = ");
                    sqlText.Append(CSConstants.VOID);
                    sqlText.Append(" Where TransactionID = ");
                    sqlText.Append(originalTransactionID);
                    CSUtilities.IssueNonQuery(sqlText.ToString());
                    
                    sqlText.Remove(0, sqlText.Length);
                    // Payment amounts of the voided transaction are set to 0.
                    sqlText.Append("Update TransactionPayments set PaymentAmount = 0 Where TransactionID = ");
                    sqlText.Append(originalTransactionID);
                    CSUtilities.IssueNonQuery(sqlText.ToString());
                    try
                    {
                        // The receipt of the voided transaction is shown for printing; a failure
                        // here is ignored.
                        _TransactionID = Convert.ToInt32(originalTransactionID);
                        PrintReceipt();
                    }
                    catch (Exception)
                    { }
                }
                else
                {
                    MessageBox.Show("Void was canceled");
                }
            }
            else
            {
                // Cancelling the sale on screen first removes the ledger, membership and receipt
                // rows written for any plan line.
                VoidMembership();
                btnCancelSale.Text = "Void a Sale";
                _IsVoiding = true;
            }
            // Reached by both branches unless one returned early, and it clears the list, grid,
            // member and modes.
            ResetScreen();
        }
        /// <summary>
        /// Selecting a node only records its Tag and clears the edit boxes; adding happens on
        /// double-click or the Add button.
        /// </summary>
        private void treeViewInventory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {            
            m_SelectedItemID = (int)e.Node.Tag;
            
            ClearEditControls();
            if (txtItemNumber.CanFocus)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    txtItemNumber.Text = "Seleccione o escanée un item";
                }
                else
                {
                    txtItemNumber.Text = "Select an item or scan item";
                }
                txtItemNumber.Focus();
                txtItemNumber.SelectAll();
            }
        }
        /// <summary>
        /// Double-clicking an item node adds one of it; department and header nodes have Tag 0 and
        /// are ignored.
        /// </summary>
        private void treeViewInventory_DoubleClick(object sender, System.EventArgs e)
        {
            // Any exception, such as no node being selected, is ignored and nothing is added.
            try
            {
                m_SelectedItemID = (int)treeViewInventory.SelectedNode.Tag;
                if (m_SelectedItemID > 0)
                {
                    AddItemToGrid(false);
                    txtQuantity.ReadOnly = true;
                    txtQuantity.Text = "1";
                    btnCancelSale.Text = "Cancel Sale";
                    _IsVoiding = false;
                    if (txtItemNumber.CanFocus)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            txtItemNumber.Text = "Seleccione o escanée un item";
                        }
                        else
                        {
                            txtItemNumber.Text = "Select an item or scan item";
                        }
                        txtItemNumber.Focus();
                        txtItemNumber.SelectAll();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Adds m_SelectedItemID with the typed quantity, then locks the quantity box back at 1 and
        /// restores the scan prompt.
        /// </summary>
        private void buttonAdditem_Click(object sender, System.EventArgs e)
        {
            AddItemToGrid(false);
            txtQuantity.ReadOnly = true;
            txtQuantity.Text = "1";
            btnCancelSale.Text = "Cancel Sale";
            _IsVoiding = false;
            if (txtItemNumber.CanFocus)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    txtItemNumber.Text = "Seleccione o escanée un item";
                }
                else
                {
                    txtItemNumber.Text = "Select an item or scan item";
                }
                txtItemNumber.Focus();
                txtItemNumber.SelectAll();
            }
        }

        /// <summary>
        /// The last line of a loaded saved sale cannot be removed here; the saved sale has to be
        /// deleted from the saved-sales dialog.
        /// </summary>
        private void buttonRemoveThisItem_Click(object sender, System.EventArgs e)
        {
            if (_SavedTransactionNumber > 0 && itemsSoldList.Count <= 1)
            {
                frmCSMessageBox msg = new frmCSMessageBox("You must click the get saved sales button and delete this saved transaction",CSConstants.POPUP_OK);
                msg.ShowDialog();
                return;
            }
            RemoveItemFromGrid();
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                txtItemNumber.Text = "Seleccione o escanée un item";
            }
            else
            {
                txtItemNumber.Text = "Select an item or scan item";
            }
            txtItemNumber.Focus();
            txtItemNumber.SelectAll();

        }
        /// <summary>
        /// Two-click edit: the first click loads the selected line into the edit boxes and unlocks
        /// them; the second removes that line and adds it again at the bottom with the typed
        /// quantity and price.
        /// </summary>
        private void buttonEditQuantity_Click(object sender, System.EventArgs e)
        {
            if (m_IsEditing)
            {
                // RemoveItemFromGrid clears the edit boxes, so the typed quantity and price are
                // kept and written back after the removal.
                string qty = txtQuantity.Text;
                string price = txtCurrentPrice.Text;
                RemoveItemFromGrid();
                // Rebuilding the grid rewrites m_SelectedItemID, so the edited line's ID is put
                // back before it is added again.
                m_SelectedItemID = m_EditedID;
                txtQuantity.Text = qty;
                txtCurrentPrice.Text = price;
                // The edited ID is the line's own, so a plan node left selected in the tree must
                // not make AddItemToGrid sell it as a membership plan.
                treeViewInventory.SelectedNode = null;
                AddItemToGrid(true);                
                m_IsEditing = false;
                buttonEditItem.Text = "Edit Item";
                txtQuantity.Text = "1";
                txtDescription.Text = "";
                txtCurrentPrice.Text = "0";
                txtQuantity.ReadOnly = true;
                txtCurrentPrice.ReadOnly = true;
                // Redraw the grid from the list, which reprices every line when a discount is on.
                RefreshGrid();
            }
            else
            {
                if (PopulateEditControls())
                {
                    m_IsEditing = true;
                    txtQuantity.ReadOnly = false;
                    // The price box unlocks only for users allowed to change prices or in the
                    // admin group or above, and only while no discount is applied.
                    if (CSSecurityInventory.GetInstance().ChangePrices || (CSCurrentUser.GetInstance().SecurityID >= CSCurrentUser.GetInstance().ADMIN_GROUP))
                    {
                        if (!chbxApplyDiscount.Checked)
                            txtCurrentPrice.ReadOnly = false;
                    }
                    else
                    {
                        txtCurrentPrice.ReadOnly = true;
                    }
                    txtQuantity.Focus();
                    buttonEditItem.Text = "Save Changes";
                }
                else
                {
                    if (_MembershipSelected)
                    {
                        MessageBox.Show("You can not edit a membership sale");
                    }
                    else
                    {
                        MessageBox.Show("You must select an item from the list with your mouse before editing");
                    }
                }
            }
        }

        private void txtQuantity_LostFocus(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Each paint rebuilds the tree if another screen flagged new inventory, then puts the
        /// prompt back in the scan box and selects it so the next scan replaces it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (CSGlobals.InventoryAdded)
            {
                FillInventoryTree();
                CSGlobals.InventoryAdded = false;
            }
            if (txtItemNumber.CanFocus)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    txtItemNumber.Text = "Seleccione o escanée un item";
                }
                else
                {
                    txtItemNumber.Text = "Select an item or scan item";
                }
                txtItemNumber.Focus();
                txtItemNumber.SelectAll();
            }
        }
        /// <summary>
        /// Sums the line totals, parsed back from their display text, and the per-line tax amounts
        /// into the three total boxes; lines at 1500 and 2500 with taxes 105 and 0 give 4000, 105
        /// and 4105.
        /// </summary>
        private void GetTotalSale()
        {
            string returnString;
            int total = 0, sumTotal = 0, taxTotal = 0, itemType=0;
            object[] listOfItems = itemsSoldList.ToArray();
            for (int i = 0; i < listOfItems.Length; i++)
            {
                itemType = ((itemsSold)(listOfItems[i])).itemType;                
                returnString = ((itemsSold)(listOfItems[i])).total;                
                total = CSUtilities.RemoveFormatting(returnString);
                sumTotal += total;
                total = ((itemsSold)(listOfItems[i])).taxAmt;
                taxTotal += total;
            }
            m_SumTotal = sumTotal + taxTotal;
            // Return mode shows all three totals negated and in red, so 4105 becomes -4105;
            // m_SumTotal keeps the negated value for posting.
            if (m_IsReturn)
            {
                sumTotal *= (-1);
                taxTotal *= (-1);
                m_SumTotal *= (-1);
                txtSubTotal.ForeColor = Color.Red;
                txtSalesTax.ForeColor = Color.Red;
                txtTotalSale.ForeColor = Color.Red;
            }            
            txtSubTotal.Text = CSUtilities.FormatNumberToMoney(sumTotal,true);
            txtSalesTax.Text = CSUtilities.FormatNumberToMoney(taxTotal,false);
            txtTotalSale.Text = CSUtilities.FormatNumberToMoney(m_SumTotal,true);
            txtItemNumber.Focus();
            txtItemNumber.SelectAll();
        }
        /// <summary>
        /// Puts the screen back to the start of a new sale: transaction cleared, grid and lists
        /// emptied, member and logo reset, discount cleared, and every mode flag and button text
        /// restored.
        /// </summary>
        private void ResetScreen()
        {
            // The shared SalesTransaction is reset before anything else, so no value from the last
            // sale carries into the next posting.
            SalesTransaction.GetInstance().Init();
            // ClearGrid empties the display; the list and tax list are cleared separately just
            // below.
            ClearGrid();
            itemsSoldList.Clear();
            _TaxList.Clear();
            m_MemberID = 0;            
            m_EditedID = 0;
            m_IsEditing = false;
            m_IsReturn = false;
            _TaxExempt = false;
            txtSubTotal.ForeColor = Color.Black;
            txtSalesTax.ForeColor = Color.Black;
            txtTotalSale.ForeColor = Color.Black;
            txtCardNumber.Text = "";
            txtMembersName.Text = "";
            txtMembership.Text = "";            
            string PicturesDir = CSGlobals.PicturesDir;
            string fileName = PicturesDir;
            if (PicturesDir.EndsWith("/"))
            {
                fileName = PicturesDir + "ClubLogo.jpg";
            }
            else
            {
                fileName = PicturesDir + "/ClubLogo.jpg";
            }
            try
            {
                picture = Image.FromFile(fileName);
                pbxMember.Image = picture;
            }
            catch
            {
            }
            txtSubTotal.Text = "0.00";
            txtSalesTax.Text = "0.00";
            txtTotalSale.Text = "0.00";
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                txtItemNumber.Text = "Seleccione o escanée un item";
            }
            else
            {
                txtItemNumber.Text = "Select an item or scan item";
            }
            ClearEditControls();
            ResetDiscountControls();
            btnCancelSale.Text = "Void a Sale";
            _MemberFound = false;
            _IsProspect = false;
            btnFindMember.Text = "Find";
            txtItemNumber.Focus();
            txtItemNumber.SelectAll();
            _SavedTransactionNumber = 0;
            _MembershipGeneralLedgerID = 0;
            _MembershipSold = false;
            _ManualPrice = 0;
            btnCheckOut.Text = "CHECK OUT";
            btnCheckOut.ForeColor = Color.Black;
            _IsVoiding = true;
            btnReturns.Text = "RETURNS";
        }
        /// <summary>
        /// Returns the integer rate of the TaxRates row and sets _TaxDescription as a side result:
        /// "exempt" and 0 for an exempt member, "Tax" and 0 when the row is missing.
        /// </summary>
        private long CalculateTax(int taxID)
        {
            if (_TaxExempt)
            {
                _TaxDescription = "exempt";
                return 0;
            }
            else
            {
                
                long lsTaxRate = 0;
                _TaxDescription = "Tax";
                string sql = "Select * From TaxRates WHERE TaxRateID = ";
                sql += taxID.ToString();
                DataSet taxDS = CSUtilities.GetDataSet("tax", sql);
                if (taxDS != null && taxDS.Tables[0].Rows.Count > 0)
                {
                    lsTaxRate = (int)taxDS.Tables[0].Rows[0]["TaxRate"];
                    _TaxDescription = taxDS.Tables[0].Rows[0]["Description"].ToString();
                }
                return lsTaxRate;
            }
        }
        /// <summary>
        /// Posts every non-membership line through SalesTransaction: ledger, sales table and
        /// transaction line, optional invoice details for the amount on account, stock changes by
        /// item type, rental records, receipt lines and an inventory action. Then it writes grouped
        /// tax lines, the tax ledger row, payments, any cash back, and prints the receipt.
        /// </summary>
        private void PostThisSale()
        {
            _TaxList.Clear();
            // The amount put on account at checkout; when positive, the responsible member is
            // added to the accounting screen's list.
            int onAccount = SalesTransaction.GetInstance().OnAccountAmount;
            if (onAccount > 0)            
                CSGlobals.AccountingScreen.AddToList(CSUtilities.GetResponsibleMemberID(m_MemberID)); 
            _TransactionID = 0;
            string priceToUse;
            int priceToUseQTY = 0, sumOfTaxes = 0,taxDrop = 0,qty=0;
            SalesTransaction thisTransaction = SalesTransaction.GetInstance();
            if (m_IsReturn)
                thisTransaction.TypeOfSale = CSConstants.REFUND;
            else
                thisTransaction.TypeOfSale = CSConstants.NORMAL;
            thisTransaction.TableToLinkTo = CSConstants.TABLESTOLINKTO_ITEMS;
            // A sale without a member is posted to the walk-in member.
            if (m_MemberID == 0)
            {
                thisTransaction.MemberID = CSGlobals.WalkinMemberID;
            }
            else
            {
                thisTransaction.MemberID = m_MemberID;
            }
            object[] listOfItems = itemsSoldList.ToArray();
            StringBuilder sqlQuery = new StringBuilder(150, 300);
            
            CSReceipt receiptRecord = new CSReceipt();
            receiptRecord.MemberID = thisTransaction.MemberID;
            for (int i = 0; i < listOfItems.Length; i++)
            {
                // Lines of type 6 are skipped, because their ledger rows were written when the
                // plan was added.
                if (((itemsSold)(listOfItems[i])).itemType == 6)
                {
                    continue;
                }
                priceToUse = ((itemsSold)(listOfItems[i])).price;
                priceToUseQTY = CSUtilities.RemoveFormatting(priceToUse);
                // Return mode posts the unit price as a negative amount, and the tax below the
                // same way.
                if (m_IsReturn && priceToUseQTY > 0)
                    priceToUseQTY *= (-1);
                thisTransaction.AmountToPost = priceToUseQTY;
                thisTransaction.TaxAmount = ((itemsSold)(listOfItems[i])).taxAmt;
                if (m_IsReturn && thisTransaction.TaxAmount > 0)
                    thisTransaction.TaxAmount *= (-1);            
                // From here priceToUse holds the quantity text, which UpdateOnHand and the
                // inventory action insert below use as the quantity.
                priceToUse = ((itemsSold)(listOfItems[i])).qty;
                qty = CSUtilities.RemoveFormatting(priceToUse);
                thisTransaction.Quantity = qty;
                thisTransaction.SaleID = ((itemsSold)(listOfItems[i])).itemID;
                string slash = ((itemsSold)(listOfItems[i])).description;
                thisTransaction.ItemDescription = slash.Replace("'","''");
                thisTransaction.DepartmentID = ((itemsSold)(listOfItems[i])).departmentID;
                // Each line goes to the ledger, then the sales table, then the transaction details
                // with its own quantity and unit amount.
                thisTransaction.PostToLedger();
                thisTransaction.PostToSalesTable();
                thisTransaction.QuantityOfThisItem = qty;
                thisTransaction.AmountOfThisItem = priceToUseQTY;
                thisTransaction.PostTransaction();
                taxDrop = ((itemsSold)(listOfItems[i])).taxAmt;
                if (m_IsReturn && taxDrop > 0)
                    taxDrop *= (-1);
                // Only nonzero taxes are collected for the grouped receipt tax lines written after
                // the loop.
                if (taxDrop != 0)
                {
                    _Taxes thisTax;
                    thisTax.description = ((itemsSold)(listOfItems[i])).taxDesc;
                    thisTax.amount = taxDrop;
                    thisTax.itemType = ((itemsSold)(listOfItems[i])).itemType;
                    _TaxList.Add(thisTax);
                }
                // The amount on account is spread over the lines in order; with 3000 on account, a
                // line of 2 at 1000 plus 140 tax goes in whole and leaves 860, then a 1605 line
                // posts 860 - 105 = 755 as one unit with its 105 tax.
                if (onAccount != 0)
                {
                    if ((priceToUseQTY*qty + taxDrop) > onAccount)
                    {
                        if (taxDrop < 0)
                            onAccount += taxDrop;
                        else
                            onAccount -= taxDrop;
                        thisTransaction.AmountOfThisItem = onAccount;
                        thisTransaction.Quantity = 1;
                        thisTransaction.TaxAmount = taxDrop;
                        thisTransaction.PostToInvoiceDetails();
                        onAccount = 0;
                        
                    }
                    else
                    {
                        thisTransaction.AmountOfThisItem = priceToUseQTY;
                        thisTransaction.Quantity = qty;
                        thisTransaction.TaxAmount = taxDrop;
                        if (priceToUseQTY < 0)
                            onAccount += (priceToUseQTY*qty);
                        else
                            onAccount -= (priceToUseQTY*qty);
                        // The sign checks make negative return amounts reduce the remainder by
                        // their size just as positive ones do.
                        if (taxDrop < 0)
                            onAccount += taxDrop;
                        else
                            onAccount -= taxDrop;

                        thisTransaction.PostToInvoiceDetails();
                        
                    }
                    // Tax is cleared so it does not carry into the next posting call.
                    thisTransaction.TaxAmount = 0;

                }
                // The stock update depends on the item type; this query only returns items whose
                // ItemType is not '0', so plain items and missing items drop to the else branch
                // below.
                int itemID = ((itemsSold)(listOfItems[i])).itemID;
                System.Text.StringBuilder sql = new StringBuilder();
                sql.Append("Select * from InventoryItems WHERE ItemID = ");
                sql.Append(itemID);
                sql.Append(" AND ItemType <> '");
                sql.Append(0);
                sql.Append("'");
                DataSet itemDS = CSUtilities.GetDataSet("is package",sql.ToString());
                try
                {
                    if (itemDS != null && itemDS.Tables[0].Rows.Count > 0)
                    {
                        int itemType = Convert.ToInt32(itemDS.Tables[0].Rows[0]["ItemType"].ToString());
                        // Usage packages take the quantity off every linked component except the
                        // link back to the package itself.
                        if (itemType == CSConstants.USAGE_PACKAGE || itemType == CSConstants.USAGE_PACKAGE_DEPLETING)
                        {
                            sql.Remove(0, sql.Length);
                            sql.Append("Select * from InventoryLinks where ParentID = ");
                            sql.Append(itemID);
                            itemDS = CSUtilities.GetDataSet("package items",sql.ToString());
                            if (itemDS != null && itemDS.Tables[0].Rows.Count > 0)
                            {
                                int itemIDIWant = 0;
                                int i2 = 0;
                                while (i2 < itemDS.Tables[0].Rows.Count)
                                {
                                    itemIDIWant = (int)itemDS.Tables[0].Rows[i2]["ItemID"];
                                    if (itemIDIWant == itemID)
                                    {
                                    }
                                    else
                                        UpdateOnHand(itemIDIWant, priceToUse);
                                    i2++;
                                }
                            }
                        }
                        // Child items take the quantity off their parent when a link is found, and
                        // off themselves otherwise.
                        if (itemType == CSConstants.PACKAGED_CHILD || itemType == CSConstants.CHILD_WITH_INVENTORY)
                        {
                            sql.Remove(0, sql.Length);
                            sql.Append("Select * from InventoryLinks WHERE ItemID = ");
                            sql.Append(itemID);
                            DataSet parentIDDS = CSUtilities.GetDataSet("parent id",sql.ToString());
                            if (parentIDDS != null && parentIDDS.Tables[0].Rows.Count > 0)
                            {
                                // From here itemID is the parent's, which the rental records below
                                // then use.
                                itemID = (int)parentIDDS.Tables[0].Rows[0]["ParentID"];
                            }
                            UpdateOnHand(itemID, priceToUse);
                        }
                        
                        // Types 3 and 5 and usage packages are rentals: a return stamps the
                        // member's open rental row for this item, a sale opens a new row with zero
                        // return date and time.
                        if (itemType == 3 || itemType == 5 || itemType == CSConstants.USAGE_PACKAGE)
                        {
                            _IsRental = true;
                            if (m_IsReturn)
                            {
                                sql.Remove(0, sql.Length);
                                sql.Append("Update Rental Set DateReturned = ");
                                sql.Append(CSUtilities.GetDate(DateTime.Now));
                                sql.Append(",TimeReturned = ");
                                sql.Append(CSUtilities.GetTime(DateTime.Now));
                                sql.Append(" WHERE MemberID = ");
                                sql.Append(m_MemberID);
                                sql.Append(" AND ItemID = ");
                                sql.Append(itemID);
                                sql.Append(" AND DateReturned = 0");
                                CSUtilities.IssueNonQuery(sql.ToString());
                            }
                            else
                            {
                                sql.Remove(0, sql.Length);
                                sql.Append("Insert into Rental (MemberID,ItemID,DateRented,TimeRented,DateReturned,TimeReturned) VALUES (");
                                sql.Append(m_MemberID);
                                sql.Append(",");
                                sql.Append(itemID);
                                sql.Append(",");
                                sql.Append(CSUtilities.GetDate(DateTime.Now));
                                sql.Append(",");
                                sql.Append(CSUtilities.GetTime(DateTime.Now));
                                sql.Append(",0,0)");
                                CSUtilities.IssueNonQuery(sql.ToString());
                            }
                        }
                        else
                        {
                            // Nonzero types that are not packages, children or rentals change no
                            // stock count in this method.
                            _IsRental = false;
                        }
                    }
                    else
                    {
                        UpdateOnHand(itemID, priceToUse);
                    }
                }
                catch (Exception)
                { }
                receiptRecord.TransactionID = thisTransaction.TransactionID;
                receiptRecord.LineType = 2;
                receiptRecord.Description = thisTransaction.ItemDescription;
                // A returned rental prints with zero amounts and "(returned)" after its
                // description.
                if (_IsRental && m_IsReturn)
                {
                    receiptRecord.Amount = 0;
                    receiptRecord.Quantity = qty;
                    receiptRecord.TotalAmount = 0;
                    receiptRecord.Description = thisTransaction.ItemDescription + " (returned)";
                }
                else
                {
                    receiptRecord.Amount = priceToUseQTY;
                    receiptRecord.Quantity = qty;
                    receiptRecord.TotalAmount = priceToUseQTY * qty;
                }
                receiptRecord.InsertIntoReceiptsTable();
                // A taxed line also gets its own transaction detail of quantity 1, carrying the
                // tax amount and tax description.
                if (taxDrop != 0)
                {
                    if (m_IsReturn && taxDrop > 0)
                        taxDrop *= (-1);
                    thisTransaction.QuantityOfThisItem = 1;
                    thisTransaction.AmountOfThisItem = taxDrop;
                    thisTransaction.ItemDescription = ((itemsSold)(listOfItems[i])).taxDesc;
                    thisTransaction.PostTransaction();
                }
                
                sqlQuery.Remove(0, sqlQuery.Length);
                sqlQuery.Append("INSERT INTO InventoryActions (InventoryItemID,DateOfAction,PricePerUnit,TypeOfOccurance,Quantity,SalesPersonID) VALUES(");
                sqlQuery.Append(thisTransaction.SaleID);
                sqlQuery.Append(",");
                sqlQuery.Append(CSUtilities.GetDate(DateTime.Now));
                sqlQuery.Append(",");
                sqlQuery.Append(priceToUseQTY);
                // Inventory actions are marked 'R' for returns and 'S' for sales, with the signed
                // unit price and the quantity text.
                if (m_IsReturn)
                    sqlQuery.Append(",'R',");
                else
                    sqlQuery.Append(",'S',");
                sqlQuery.Append(priceToUse);
                sqlQuery.Append(",");
                sqlQuery.Append(thisTransaction.SalesPersonID);
                sqlQuery.Append(")");
                CSUtilities.IssueNonQuery(sqlQuery.ToString());
            }
            // Whatever is still on account after all lines, for example when the amount exceeds
            // the sale, goes in as one invoice detail of quantity 1.
            if (onAccount != 0)            
            {
                thisTransaction.AmountOfThisItem = onAccount;
                thisTransaction.Quantity = 1;
                thisTransaction.TaxAmount = 0;
                thisTransaction.PostToInvoiceDetails();
                onAccount = 0;                
            }
            _TransactionID = thisTransaction.TransactionID;
            // Tax receipt lines are written for runs of equal descriptions in list order, skipping
            // membership taxes; taxes A 50, A 30, B 20 give A 80 inside the loop and B 20 after
            // it.
            if (_TaxList.Count > 0)
            {
                object[] listOfItems2 = _TaxList.ToArray();
                string taxDesc = ((_Taxes)(listOfItems2[0])).description;                
                int taxesForThisRate = 0;
                int i = 0;
                while (i < listOfItems2.Length)
                {
                    if (((_Taxes)(listOfItems2[i])).itemType == CSConstants.MEMBERSHIP_ITEM)
                    {
                        i++;
                        continue;
                    }
                    sumOfTaxes += ((_Taxes)(listOfItems2[i])).amount;
                    if (taxDesc.CompareTo(((_Taxes)(listOfItems2[i])).description) == 0)
                    {
                        taxesForThisRate += ((_Taxes)(listOfItems2[i])).amount;
                    }
                    else
                    {
                        receiptRecord.LineType = 3;
                        receiptRecord.Description = taxDesc;
                        receiptRecord.Amount = taxesForThisRate;
                        receiptRecord.Quantity = 1;
                        receiptRecord.TotalAmount = taxesForThisRate;
                        receiptRecord.InsertIntoReceiptsTable();
                        taxesForThisRate = ((_Taxes)(listOfItems2[i])).amount;
                        taxDesc = ((_Taxes)(listOfItems2[i])).description;
                    }
                    i++;
                }
                // All non-membership taxes together make one ledger and sales row, typed as taxes
                // or tax refunds.
                if (m_IsReturn && sumOfTaxes > 0)
                    sumOfTaxes *= (-1);
                thisTransaction.Quantity = 1;
                if (m_IsReturn)
                    thisTransaction.TypeOfSale = CSConstants.TAXES_REFUNDS;
                else
                    thisTransaction.TypeOfSale = CSConstants.TAXES;
                thisTransaction.AmountToPost = sumOfTaxes;
                thisTransaction.PostToLedger();
                thisTransaction.PostToSalesTable();
                receiptRecord.LineType = 3;
                receiptRecord.Description = taxDesc;
                receiptRecord.Amount = taxesForThisRate;
                receiptRecord.Quantity = 1;
                receiptRecord.TotalAmount = taxesForThisRate;
                receiptRecord.InsertIntoReceiptsTable();
            }
            // Payment methods are posted against the full total, tax included and negated for
            // returns.
            thisTransaction.AmountToPost = m_SumTotal;
            thisTransaction.PostPaymentMethods();            
            // Cash back given at checkout becomes its own ledger and sales row, not linked to any
            // table or department.
            if (thisTransaction.CashBackAmount > 0)            
            {
                thisTransaction.Quantity = 1;
                thisTransaction.ItemDescription = "CASH BACK";
                thisTransaction.TypeOfSale = CSConstants.CASH_BACK;
                thisTransaction.AmountToPost = thisTransaction.CashBackAmount;
                thisTransaction.TaxAmount = 0;
                thisTransaction.TableToLinkTo = 0;
                thisTransaction.SaleID= 0;
                thisTransaction.DepartmentID = 0;
                thisTransaction.PostToLedger();
                thisTransaction.PostToSalesTable();
            }
            // The receipt prints before the shared transaction is reset, then the membership state
            // is cleared.
            PrintReceipt();
            thisTransaction.Init();
            _MembershipSold = false;
            _MembershipGeneralLedgerID = 0;
                
        }

        /// <summary>
        /// Enter in the scan box looks the text up as a SKU, clears any tree selection and adds one
        /// of that item.
        /// </summary>
        private void txtItemNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                e.Handled = true;                
                ClearEditControls();
                m_SelectedItemID = 0;
                // A scan typed after the 27-character English prompt is cut out of it, so "Select
                // an item or scan item012345" becomes "012345".
                if (txtItemNumber.Text.Length > 27 && txtItemNumber.Text.Substring(0, 27).CompareTo("Select an item or scan item") == 0)
                    txtItemNumber.Text = txtItemNumber.Text.Substring(27);
                // GetItemID sets m_SelectedItemID, or 0 when no SKU matches.
                GetItemID(txtItemNumber.Text);
                // The scanned ID is an item's, so a plan node left selected in the tree must not
                // make AddItemToGrid sell it as a membership plan.
                treeViewInventory.SelectedNode = null;
                AddItemToGrid(false);
                txtQuantity.ReadOnly = true;
                txtQuantity.Text = "1";
                SetFocusToItemNumber();
            }
        }

        /// <summary>
        /// Puts the localized prompt back in the scan box, when it can take focus, and selects it
        /// so the next scan replaces it.
        /// </summary>
        private void SetFocusToItemNumber()
        {
            if (txtItemNumber.CanFocus)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    txtItemNumber.Text = "Seleccione o escanée un item";
                }
                else
                {
                    txtItemNumber.Text = "Select an item or scan item";
                }
                txtItemNumber.Focus();
                txtItemNumber.SelectAll();
            }
        }
        /// <summary>
        /// Finds the first undeleted item with this SKU, stores its ItemID in m_SelectedItemID and
        /// plays the found or not-found sound; no match sets the ID to 0.
        /// </summary>
        private void GetItemID(String itemNumber)
        {
            StringBuilder sqlText = new StringBuilder(150, 250);
            sqlText.Append("Select ItemID FROM InventoryItems WHERE SKU = '");
            // Single quotes are doubled so the SKU stays inside the quoted literal.
            sqlText.Append(itemNumber == null ? null : itemNumber.Replace("'", "''"));
            sqlText.Append("' AND Deleted = 0");

            DataSet dsSKU = CSUtilities.GetDataSet("item",sqlText.ToString());
            if (dsSKU != null && dsSKU.Tables[0].Rows.Count > 0)
            {
                m_SelectedItemID = (int)dsSKU.Tables[0].Rows[0][0];
                PlaySound(_ScanSuccess, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
            }
            else
            {
                m_SelectedItemID = 0;
                PlaySound(_ScanNotFound, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
            }
        }

        private void btnFindMember_Click(object sender, System.EventArgs e)
        {
            FindMember();
        }

        /// <summary>
        /// Shows CSGlobals.CurrentMemberID on this screen by loading that member's card number and
        /// running FindMember; IDs of 0 or less do nothing and errors are ignored.
        /// </summary>
        public void SetMember()
        {
            try
            {
                if (CSGlobals.CurrentMemberID > 0)
                {
                    string sql = "Select * from Members Where MemberID = " + CSGlobals.CurrentMemberID.ToString();
                    DataSet currentMemberDS = CSUtilities.GetDataSet("set member",sql);
                    if (currentMemberDS != null && currentMemberDS.Tables[0].Rows.Count > 0)
                    {
                        txtCardNumber.Text = currentMemberDS.Tables[0].Rows[0]["CardNumber"].ToString();
                        // FindMember would remove a member already found instead of searching.
                        _MemberFound = false;
                        FindMember();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Toggles the member: with one shown it clears it, otherwise it loads the photo and the
        /// member by card number, the primary membership's plan name and the tax-exempt flag.
        /// </summary>
        private void FindMember()
        {
            if (_MemberFound == true)
            {
                txtMembersName.Text = "";
                txtMembership.Text = "";
                txtCardNumber.Text = "";
                m_MemberID = 0;
                CSGlobals.CurrentMemberID = 0;
                _MemberFound = false;
                btnFindMember.Text = "Find";
                return;
            }
            Cursor = Cursors.WaitCursor;
            string PicturesDir = CSGlobals.PicturesDir;
            string fileName = PicturesDir;
            // The photo file is the card number plus ".jpg" in the pictures folder; when no such
            // file exists the current picture stays.
            if (PicturesDir.EndsWith("/"))
            {
                fileName = PicturesDir + txtCardNumber.Text + ".jpg";
            }
            else
            {
                fileName = PicturesDir + "/" + txtCardNumber.Text + ".jpg";
            }
            try
            {
                if (File.Exists(fileName))
                {
                    picture = Image.FromFile(fileName);
                    pbxMember.Image = picture;
                }
            }
            catch
            {
            }
            try
            {                
                string membershipID = "0";
                string sql = "Select * FROM Members WHERE CardNumber = '";
                sql += txtCardNumber.Text.Replace("'", "''");
                sql += "'";
                DataSet dsMember = CSUtilities.GetDataSet("membersName",sql);
                // The first member with this card number becomes the current member here and
                // globally, and the button turns into Remove.
                if (dsMember != null && dsMember.Tables[0].Rows.Count > 0)
                {
                    txtMembersName.Text = dsMember.Tables[0].Rows[0]["FirstName"].ToString();
                    txtMembersName.Text += " ";
                    txtMembersName.Text += dsMember.Tables[0].Rows[0]["LastName"].ToString();
                    txtMembersName.Text += " (";
                    txtMembersName.Text += dsMember.Tables[0].Rows[0]["CardNumber"].ToString();
                    txtMembersName.Text += ")";
                    m_MemberID = (int)dsMember.Tables[0].Rows[0]["MemberID"];
                    // PrimaryMembership is used as the MembershipID when the plan name is looked
                    // up below.
                    membershipID = dsMember.Tables[0].Rows[0]["PrimaryMembership"].ToString();
                    CSGlobals.CurrentMemberID = m_MemberID;
                    _MemberFound = true;
                    btnFindMember.Text = "Remove";
                    try 
                    {
                        // A Prospect value that cannot be read counts as not a prospect; the error
                        // text is shown only for the CUSTOMIZED_SYSTEM install.
                        if(CSUtilities.ConvertBoolFromDatabase(dsMember.Tables[0].Rows[0]["Prospect"]))
                        {
                            _IsProspect = true;
                        }
                        else
                        {
                            _IsProspect = false;
                        }
                    }
                    catch(Exception alwaysIgnoreThis)
                    {
                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                        {
                            frmCSMessageBox msg = new frmCSMessageBox(alwaysIgnoreThis.Message,CSConstants.POPUP_OK);
                            msg.ShowDialog();
                        }
                        _IsProspect = false;
                    }
                }
                else
                {
                    // An unknown card clears the member fields and returns with the Find button
                    // restored.
                    txtMembersName.Text = "";
                    txtCardNumber.Text = "";
                    txtMembership.Text = "";
                    m_MemberID = 0;
                    membershipID = "0";
                    CSGlobals.CurrentMemberID = m_MemberID;
                    txtItemNumber.Focus();
                    txtItemNumber.SelectAll();
                    Cursor = Cursors.Default;
                    _MemberFound = false;
                    _IsProspect = false;
                    btnFindMember.Text = "Find";
                    return;
                }
                sql = "SELECT MembershipPlan.Name FROM Memberships INNER JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID where MembershipID = ";
                sql += membershipID;
                DataSet DS = CSUtilities.GetDataSet("membership sales",sql);
                if (DS != null && DS.Tables[0].Rows.Count > 0)
                {
                    if (DS.Tables[0].Rows[0]["Name"] != null)
                        txtMembership.Text = DS.Tables[0].Rows[0]["Name"].ToString();
                }
                // Any TaxExempt row makes the member exempt; lines already on screen keep their
                // tax until RedrawGrid reprices them.
                string sql2 = "Select * from TaxExempt WHERE MemberID = ";
                sql2 += m_MemberID.ToString();
                DataSet DS2 = CSUtilities.GetDataSet("tax exempt",sql2);
                if (DS2 != null && DS2.Tables[0].Rows.Count > 0)
                {
                    _TaxExempt = true;
                }
                else
                {
                    _TaxExempt = false;
                }
            }
            catch (Exception ex)
            {
                if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                    {
                        frmCSMessageBox msg = new frmCSMessageBox(ex.Message,CSConstants.POPUP_OK);
                        msg.ShowDialog();
                    }
            }
            Cursor = Cursors.Default;
            txtItemNumber.Focus();
            txtItemNumber.SelectAll();
        }
        /// <summary>
        /// Opens the receipt form for _TransactionID without blocking, asks whether to print, then
        /// puts focus back on the scan box.
        /// </summary>
        private void PrintReceipt()
        {
            frmPrintReceipt theReceipt;
            theReceipt = new frmPrintReceipt();
            theReceipt.TransactionID = _TransactionID;
            theReceipt.Show();
            theReceipt.AskToPrint();            
            SetFocusToItemNumber();
        }

        private void btnCancelEdit_Click(object sender, System.EventArgs e)
        {
            ClearEditControls();
            m_IsEditing = false;
        }
        /// <summary>
        /// Clicking a grid line loads it into the edit boxes; the result of that load is ignored
        /// here.
        /// </summary>
        private void gridSales_Click(object sender, System.EventArgs e)
        {
            PopulateEditControls();
        }

        private void txtCardNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                FindMember();
            }
        }

        /// <summary>
        /// Puts the edit boxes back to their idle values and read-only state, with the edit button
        /// reading Edit Item again.
        /// </summary>
        private void ClearEditControls()
        {
            txtCurrentPrice.Text = "0";
            txtCurrentPrice.ReadOnly = true;
            txtQuantity.Text = "1";
            txtQuantity.ReadOnly = true;
            txtDescription.Text = "";
            txtDescription.ReadOnly = true;
            buttonEditItem.Text = "Edit Item";
            btnCancelEdit.Text = "Cancel";
        }

        /// <summary>
        /// Loads the selected grid line into the edit boxes and returns true; returns false when
        /// nothing is selected, or when the line carries a ledger ID, which also sets
        /// _MembershipSelected.
        /// </summary>
        private bool PopulateEditControls()
        {
            SourceGrid2.Selection select = gridSales.Selection;
            if (select.Count > 0)
            {
                SourceGrid2.RowInfo[] rowInfo = select.SelectedRows;
                int currentRow = rowInfo[0].Index;                
                object[] listOfItems = itemsSoldList.ToArray();
                // Grid row currentRow holds list entry currentRow - 1, because row 0 is the
                // header.
                if (((itemsSold)(listOfItems[currentRow - 1])).generalLedgerID != 0)
                {
                    _MembershipSelected = true;
                    return false;
                }
                else
                {
                    _MembershipSelected = false;
                    txtCurrentPrice.Text = ((itemsSold)(listOfItems[currentRow - 1])).price;
                    txtDescription.Text = ((itemsSold)(listOfItems[currentRow - 1])).description;
                    txtQuantity.Text = ((itemsSold)(listOfItems[currentRow - 1])).qty;
                    m_EditedID = ((itemsSold)(listOfItems[currentRow - 1])).itemID;
                    return true;
                }
                
            }
            else
                return false;
        }

        /// <summary>
        /// Shows the receipt of the highest TransactionID, limited to one workstation when there
        /// are several; a table with no rows gives a null that fails the int cast, leaving
        /// lastNumber 0 and the "No transactions found" message.
        /// </summary>
        private void btnPrintLastReceipt_Click(object sender, System.EventArgs e)
        {
            int lastNumber = 0;
            string sql = "SELECT MAX(TransactionID) FROM TransactionsDetails ";
            DataSet lastTransaction;
            if (CSGlobals.MoreThanOneWorkstation())
            {
                frmSelectWorkstation workstations = new frmSelectWorkstation();
                workstations.ShowDialog();
                sql += " Where WorkStationID = ";
                sql += workstations.WorkstationID.ToString();
            }
            lastTransaction = CSUtilities.GetDataSet("Last Transaction IS",sql);
            if(lastTransaction!=null && lastTransaction.Tables[0].Rows.Count > 0)
            {
                try
                {
                    lastNumber = (int)lastTransaction.Tables[0].Rows[0][0];
                    frmPrintReceipt lastReceipt;
                    lastReceipt = new frmPrintReceipt();
                    lastReceipt.TransactionID = lastNumber;
                    lastReceipt.ShowAskToPrint = false;
                    lastReceipt.Show();
                    lastReceipt.AskToPrint();
                }
                catch 
                {}
            }
            if (lastNumber == 0)
            {
                frmCSMessageBox msg = new frmCSMessageBox("No transactions found",CSConstants.POPUP_OK);
                msg.ShowDialog();
            }
        }

        /// <summary>
        /// Switches into return mode or back out of it. The user may load a previous sale by
        /// transaction ID, refund its card payment and post the return at once; otherwise the
        /// screen is left in return mode for items to be added and refunded at checkout.
        /// </summary>
        private void btnReturns_Click(object sender, System.EventArgs e)
        {
            if (_IsDoingRefund)
            {
                _IsDoingRefund = false;
                btnReturns.Text = "Returns";
                m_IsReturn = false;
                btnCheckOut.Text = "Check Out";
                btnCheckOut.ForeColor = Color.Black;
                ResetScreen();
                return;
            }
            // Returns need the DoReturns right or the admin group.
            if (!CSSecurityInventory.GetInstance().DoReturns && (CSCurrentUser.GetInstance().SecurityID < CSCurrentUser.GetInstance().ADMIN_GROUP))
            {
                MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
                return;
            }
            if (_MembershipSold)
            {
                frmCSMessageBox msg = new frmCSMessageBox("You must cancel a membership from the members screen",CSConstants.POPUP_OK);
                msg.ShowDialog();
                return;
            }            
            // The button now reads Cancel Returns, and the next click leaves return mode through
            // the first branch of this method.
            _IsDoingRefund = true;
            btnReturns.Text = "Cancel Returns";
            frmCSMessageBox msgToUser = new frmCSMessageBox("Do you want to return a previous sale?",CSConstants.POPUP_YES_NO);
            DialogResult theResult = DialogResult.Cancel;
            theResult = msgToUser.ShowDialog();
            if (theResult == DialogResult.OK || theResult == DialogResult.Yes)
            {
                string originalTransactionID;
                if (m_Rows > 0)
                {
                    // Loading a previous sale replaces the lines on screen unless the user picks
                    // Cancel in this dialog.
                    frmCSMessageBox msg = new frmCSMessageBox("There are items on the sales screen! \nThese items will be removed and only the items from the original sale will be refunded. If you want to do a partial refund of a sale, click CANCEL and add the items to the sales screen",2);
                    DialogResult verifyDR = msg.ShowDialog();
                    // Cancel keeps the items on the screen for a partial refund, as the message
                    // says, so return mode starts without an original sale.
                    if (verifyDR == DialogResult.Cancel)
                        goto ReturnMode;
                    ClearGrid();
                    itemsSoldList.Clear();
                }

                originalTransactionID = string.Empty;
                frmEnterTransactionID askForID;
                askForID = new frmEnterTransactionID();
                askForID.ShowDialog();
                        originalTransactionID = askForID.OriginalTransactionID;                        
                int parsedTransactionID;
                // Non-numeric input becomes "0", which the next check treats as no transaction
                // given.
                if (!int.TryParse(originalTransactionID, out parsedTransactionID))
                    originalTransactionID = "0";
                if ( originalTransactionID != null && originalTransactionID != "0")
                {
                    // Item lines of the original sale are the rows with SalesTypeID 4; its tax
                    // comes from the rows with SalesTypeID 14 summed just below.
                    string sql = "Select * from GeneralLedger Where SalesTypeID = 4 AND TransactionID = " + originalTransactionID;
                    DataSet generalLedgerDS = CSUtilities.GetDataSet("return sale",sql);
                    if (generalLedgerDS != null && generalLedgerDS.Tables[0].Rows.Count > 0)
                    {
                        StringBuilder sqlText = new StringBuilder();
                        int taxOnTransaction = 0;                        
                        DataSet taxDS = CSUtilities.GetDataSet("tax on this sale", "Select * from GeneralLedger Where SalesTypeID = 14 AND TransactionID = " + originalTransactionID);
                        if (taxDS != null && taxDS.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < taxDS.Tables[0].Rows.Count; i++)
                            {
                                taxOnTransaction += (int)taxDS.Tables[0].Rows[i]["TotalAmount"];
                            }
                        }
                        int linkedTableID, onHand, quantity, perItemPrice, totalPerItemPrice, sumTaxOnly, taxMulti;
                        linkedTableID = 0;
                        onHand = 0;
                        quantity = 0;
                        perItemPrice = 0;
                        totalPerItemPrice = 0;
                        sumTaxOnly = 0;
                        taxMulti = 0;

                        // The member of the original sale becomes the member of the return;
                        // walk-in sales keep no member on screen.
                        m_MemberID = (int)generalLedgerDS.Tables[0].Rows[0]["MemberID"];
                        if (m_MemberID != CSGlobals.WalkinMemberID)
                        {
                            CSGlobals.CurrentMemberID = m_MemberID;
                            SetMember();
                        }
                        for (int i = 0; i < generalLedgerDS.Tables[0].Rows.Count; i++)
                        {
                            itemsSold singleItem = new itemsSold();
                            m_Rows++;
                            singleItem.rowNumber = m_Rows;
                            linkedTableID = (int)generalLedgerDS.Tables[0].Rows[i]["LinkedTableID"];
                            sqlText.Remove(0, sqlText.Length);
                            sqlText.Append("Select * from InventoryItems Where ItemID = ");
                            sqlText.Append(linkedTableID);
                            DataSet itemDS = CSUtilities.GetDataSet("inventory item",sqlText.ToString());
                            if (itemDS != null && itemDS.Tables[0].Rows.Count > 0)
                            {
                                singleItem.description = itemDS.Tables[0].Rows[0]["Description"].ToString();
                                singleItem.generalLedgerID = 0;
                                singleItem.itemID = linkedTableID;
                                singleItem.itemType = 0;
                                onHand = (int)itemDS.Tables[0].Rows[0]["OnHand"];
                                singleItem.onHand = onHand.ToString();
                                perItemPrice = (int)generalLedgerDS.Tables[0].Rows[i]["Amount"];
                                singleItem.price = CSUtilities.FormatNumberToMoney(perItemPrice,false);                                
                                quantity = (int)generalLedgerDS.Tables[0].Rows[i]["Quantity"];
                                singleItem.qty = quantity.ToString();                                
                                singleItem.rowNumber = m_Rows;
                                singleItem.sku = itemDS.Tables[0].Rows[0]["SKU"].ToString();
                                if (taxOnTransaction > 0)
                                {
                                    singleItem.taxAmt = taxOnTransaction;
                                    taxMulti = taxOnTransaction;
                                    taxOnTransaction = 0;
                                    singleItem.taxDesc = "tax";
                                }
                                else
                                    singleItem.taxDesc = "non";
                                // Each line's total is quantity times the original unit amount,
                                // and sumTaxOnly collects the subtotal of all lines.
                                totalPerItemPrice = quantity * perItemPrice;
                                singleItem.total = CSUtilities.FormatNumberToMoney(totalPerItemPrice,false);
                                sumTaxOnly += totalPerItemPrice;

                                itemsSoldList.Add(singleItem);
                                gridSales.Rows.Insert(m_Rows);
                                gridSales[m_Rows, 0] = new SourceGrid2.Cells.Real.Cell(singleItem.description);
                                gridSales[m_Rows, 1] = new SourceGrid2.Cells.Real.Cell(singleItem.sku);
                                gridSales[m_Rows, 2] = new SourceGrid2.Cells.Real.Cell(singleItem.price);
                                gridSales[m_Rows, 3] = new SourceGrid2.Cells.Real.Cell(singleItem.qty);
                                gridSales[m_Rows, 4] = new SourceGrid2.Cells.Real.Cell(singleItem.total);
                                gridSales[m_Rows, 5] = new SourceGrid2.Cells.Real.Cell(singleItem.taxDesc);
                                SourceGrid2.Cells.Real.Cell qtyCell = new SourceGrid2.Cells.Real.Cell(singleItem.onHand);
                                qtyCell.TextAlignment = ContentAlignment.MiddleCenter;
                                if (onHand <= 0)
                                {
                                    qtyCell.BackColor = Color.Red;
                                }
                                gridSales[m_Rows, 6] = qtyCell;
                                
                            }
                        }
                        taxOnTransaction = taxMulti;
                        // Totals are shown positive here; paths that fall through to ReturnMode
                        // rerun GetTotalSale, which shows them negated.
                        m_SumTotal = sumTaxOnly + taxOnTransaction;
                        txtSubTotal.Text = CSUtilities.FormatNumberToMoney(sumTaxOnly,true);
                        txtSalesTax.Text = CSUtilities.FormatNumberToMoney(taxOnTransaction,false);
                        txtTotalSale.Text = CSUtilities.FormatNumberToMoney(m_SumTotal,true);
                        
                        // For these processors the card used on the original sale can be credited
                        // directly.
                        if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON || CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE ||
                            CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
                        {
                            DataSet cardTransactions = CSUtilities.GetDataSet("card for returns","Select * from CardTransaction Where TransactionID = " + originalTransactionID);
                            if (cardTransactions != null && cardTransactions.Tables[0].Rows.Count > 0)
                            {
                                bool isDebitCard = false;
                                string futurePayMethodToken = cardTransactions.Tables[0].Rows[0]["Token"].ToString();
                                string acquirerReference = cardTransactions.Tables[0].Rows[0]["AcquirerReference"].ToString();
                                    string expirationDate = cardTransactions.Tables[0].Rows[0]["ExpirationDate"].ToString();
                                    // When the acquirer reference is missing or shorter than two
                                    // characters, the reference number is used in its place.
                                    if (acquirerReference == null || acquirerReference.Length < 2)
                                        acquirerReference = cardTransactions.Tables[0].Rows[0]["ReferenceNumber"].ToString();
                                    
                                int amountOfTransaction = (int)cardTransactions.Tables[0].Rows[0]["CardAmount"];
                                // The card is only offered for a refund when its amount equals the
                                // loaded total exactly; otherwise the flow falls through to return
                                // mode.
                                if (amountOfTransaction == m_SumTotal)
                                {
                                    string valueToRePrint = cardTransactions.Tables[0].Rows[0]["CardNumber"].ToString();
                                    string message = "There was a credit card ending in " + valueToRePrint + " \nWould you like to credit that card?";
                                    if (valueToRePrint != null && valueToRePrint.Length > 4)
                                        valueToRePrint = valueToRePrint.Substring(valueToRePrint.Length - 4, 4);
                                    // Debit cards get their own message and are refunded through
                                    // GetRefundDebitCard below.
                                    if ((int)cardTransactions.Tables[0].Rows[0]["TransactionType"] == CSConstants.EFTTYPE_DEBITCARD)
                                    {
                                        message = "There was a debit card ending in ";
                                        if (valueToRePrint == null || valueToRePrint.Length < 4)
                                            valueToRePrint = cardTransactions.Tables[0].Rows[0]["CardType"].ToString();
                                        else
                                            message += valueToRePrint + " ";
                                        message += "used for this transaction\nWould you like to credit that card?";
                                        isDebitCard = true;
                                    }
                                    {
                                        frmCSMessageBox msg = new frmCSMessageBox(message,CSConstants.POPUP_YES_NO);
                                        DialogResult response = DialogResult.Cancel;
                                        response = msg.ShowDialog();
                                        CSEft thisEft = new CSEft();
                                        // Yes credits the original card, in void mode if the ID
                                        // dialog asked for it; No clears the token and turns void
                                        // mode off before the refund call.
                                        if (response == DialogResult.OK || response == DialogResult.Yes)
                                        {
                                            if (!isDebitCard)
                                                thisEft.DoVoid = askForID.IsVoid;
                                        }
                                        else
                                        {
                                            thisEft.DoVoid = false;
                                            futurePayMethodToken = string.Empty;
                                        }
                                        if (expirationDate != null && expirationDate.Length == 8)
                                        {
                                            // An 8-character expiration date is rearranged by
                                            // taking characters 4-5 and then 2-3. Example:
                                            // "20251231" becomes "1225".
                                            expirationDate = expirationDate.Substring(4, 2) + expirationDate.Substring(2, 2);
                                        }
                                        thisEft.ExpirationDate = expirationDate;
                                        bool getReturnedInfo = false;
                                        if (isDebitCard)
                                        {
                                            thisEft.DebitCardAmount = CSUtilities.FormatNumberToMoney(amountOfTransaction, false);
                                            getReturnedInfo = thisEft.GetRefundDebitCard(acquirerReference, futurePayMethodToken, originalTransactionID);
                                            thisEft.DebitCardAmount = CSUtilities.FormatNumberToMoney(amountOfTransaction, false);
                                        }
                                        else                                        
                                            getReturnedInfo = thisEft.GetRefundCreditCard(acquirerReference, CSUtilities.FormatNumberToMoney(amountOfTransaction,false), futurePayMethodToken, originalTransactionID);
                                        // A successful card refund posts the loaded lines as a
                                        // return at once and resets the screen.
                                        if (getReturnedInfo)
                                        {
                                            frmCSMessageBox message2 = new frmCSMessageBox(thisEft.ResultMessage,CSConstants.POPUP_OK);
                                            message2.ShowDialog();
                                            // m_IsReturn is set only around PostThisSale so
                                            // amounts post negative and stock is added back.
                                            m_IsReturn = true;
                                            PostThisSale();
                                            m_IsReturn = false;
                                            ResetScreen();
                                            return;
                                        }
                                        else
                                        {
                                            // A failed refund shows the processor's message and
                                            // returns, leaving the loaded lines on screen without
                                            // return mode.
                                            frmCSMessageBox message3 = new frmCSMessageBox(thisEft.ResultMessage,CSConstants.POPUP_OK);
                                            message3.ShowDialog();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Other processors credit the card through frmEnterCreditCardInfo,
                            // then post the return.
                            sqlText.Remove(0, sqlText.Length);
                            sqlText.Append("Select * from EFTTransactions Where TransactionID = ");
                            sqlText.Append(originalTransactionID);
                            DataSet eftTrans = CSUtilities.GetDataSet("legacy credit card void",sqlText.ToString());
                            if (eftTrans != null && eftTrans.Tables[0].Rows.Count > 0)
                            {                                
                                frmEnterCreditCardInfo enterCreditCard;
                                enterCreditCard = new frmEnterCreditCardInfo();
                                int amountToRefund =(int)eftTrans.Tables[0].Rows[0]["Amount"];
                                string cardNumber = eftTrans.Tables[0].Rows[0]["TransactionNumber"].ToString();
                                int memberID = (int)eftTrans.Tables[0].Rows[0]["MemberID"];
                                sqlText.Remove(0, sqlText.Length);
                                sqlText.Append("Select * from EftRequest Where EftID = ");
                                sqlText.Append(eftTrans.Tables[0].Rows[0]["EftID"]);
                                eftTrans = CSUtilities.GetDataSet("eft transaction",sqlText.ToString());
                                if (eftTrans != null && eftTrans.Tables[0].Rows.Count > 0)
                                {
                                    // The card dialog is in void mode when the EFT request's
                                    // CurDate equals today's encoded date, and in refund mode
                                    // otherwise.
                                    if ((int)eftTrans.Tables[0].Rows[0]["CurDate"] == CSUtilities.GetDate(DateTime.Now))
                                        enterCreditCard.IsVoid = true;
                                    else
                                        enterCreditCard.IsVoid = false;
                                }
                                else
                                {
                                    enterCreditCard.IsVoid = false;
                                }

                                enterCreditCard.MemberID = memberID;
                                enterCreditCard.IsReturn = true;
                                enterCreditCard.CreditCardAmount = amountToRefund;
                                enterCreditCard.CardLabel = "Credit Card Number";
                                enterCreditCard.OrigianlTransactionID = cardNumber;
                                if (enterCreditCard.ShowDialog() == DialogResult.Cancel)
                                {
                                    MessageBox.Show("Credit Card Credit Cancelled");
                                    return;
                                }
                                m_IsReturn = true;
                                PostThisSale();
                                m_IsReturn = false;
                                ResetScreen();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // When no item lines are found, rows with SalesTypeID 1 mark a membership
                        // sale, which must be cancelled elsewhere.
                        DataSet mem = CSUtilities.GetDataSet("return sale", "Select * from GeneralLedger Where SalesTypeID = 1 AND TransactionID = " + originalTransactionID);
                        if (mem != null && mem.Tables[0].Rows.Count > 0)
                        {
                            frmCSMessageBox msg = new frmCSMessageBox("This is a membership sale and must be cancelled from the members screen",CSConstants.POPUP_OK);
                            msg.ShowDialog();
                        }
                        else
                        {
                            frmCSMessageBox msg = new frmCSMessageBox("Unable to find this sale, you must select items to return",CSConstants.POPUP_OK);
                            msg.ShowDialog();
                        }
                    }
                }
                else
                {
                    frmCSMessageBox msg = new frmCSMessageBox("Without a transaction ID, you must select items to return",CSConstants.POPUP_OK);
                    msg.ShowDialog();
                }
            }
        // Return mode for manual or partially loaded returns: totals are recomputed negated and
        // Check Out becomes a red PROCESS REFUND, so checkout posts through PostThisSale as a
        // refund.
        ReturnMode:
            m_IsReturn = true;            
            GetTotalSale();
            txtQuantity.ReadOnly = true;
            txtQuantity.Text = "1";
            if (txtItemNumber.CanFocus)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    txtItemNumber.Text = "Seleccione o escanée un item";
                }
                else
                {
                    txtItemNumber.Text = "Select an item or scan item";
                }
                txtItemNumber.Focus();
                txtItemNumber.SelectAll();
            }
            btnCheckOut.Text = "PROCESS REFUND";
            btnCheckOut.ForeColor = Color.Red;
        }
        /// <summary>
        /// Redraws the grid from the stored text of each line without repricing, unless a discount
        /// is on, in which case RedrawGrid reprices everything.
        /// </summary>
        private void RefreshGrid()
        {
            ClearGrid();
            m_Rows = 0;
            if (chbxApplyDiscount.Checked)
            {
                RedrawGrid();
            }
            else
            {
                object[] listOfItems = itemsSoldList.ToArray();
                for (int i = 0; i < listOfItems.Length; i++)
                {
                    m_Rows++;
                    // As a side effect m_SelectedItemID and txtQuantity are left holding the last
                    // line's values.
                    m_SelectedItemID = ((itemsSold)(listOfItems[i])).itemID;
                    txtQuantity.Text = ((itemsSold)(listOfItems[i])).qty;
                    gridSales.Rows.Insert(m_Rows);
                    gridSales[m_Rows, 0] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).description);
                    gridSales[m_Rows, 1] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).sku);
                    gridSales[m_Rows, 2] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).price);
                    gridSales[m_Rows, 3] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).qty); 
                    gridSales[m_Rows, 4] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).total);
                    gridSales[m_Rows, 5] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).taxDesc);
                    // On-hand cells drawn here are not coloured or centred, unlike those added by
                    // AddItemToGrid.
                    gridSales[m_Rows, 6] = new SourceGrid2.Cells.Real.Cell(((itemsSold)(listOfItems[i])).onHand);
                }
            }
            GetTotalSale();
            SetFocusToItemNumber();
        }

        /// <summary>
        /// A member picked in the search dialog is loaded by card number through FindMember.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            frmSearchDialog searchMember;
            searchMember = new frmSearchDialog();
            if (searchMember.ShowDialog(this) == DialogResult.OK)
            {
                txtCardNumber.Text = searchMember.CardNumber;
                FindMember();                
            }
            SetFocusToItemNumber();
        }

        /// <summary>
        /// Opens the cash drawer outside a sale, after an optional clerk sign-in and a required
        /// reason, which is written to the NoSale table; it can also print a no-sale slip.
        /// </summary>
        private void btnOpenCashDrawer_Click(object sender, System.EventArgs e)
        {
            string descriptionToEnter = "";
            frmEnterDescription getDescription;
            getDescription = new frmEnterDescription();

            if (CSGlobals.EmployeeSignIn > 0)
            {
                frmSalesClerkLogin thisClerk = new frmSalesClerkLogin(CSConstants.RECORD_TYPE_EMPLOYEE);
                if (thisClerk.ShowDialog() != DialogResult.OK)
                    return;
            }            
            if (getDescription.ShowDialog() == DialogResult.Cancel)
                return;
            descriptionToEnter = getDescription.Description;
            descriptionToEnter = descriptionToEnter.Replace("'", "''");
            // The dialog reopens until a non-empty reason comes back; Cancel at any point leaves
            // without opening the drawer.
            while (descriptionToEnter == null || descriptionToEnter.Length <= 0)
            {
                MessageBox.Show("You must enter a description to continue");
                if (getDescription.ShowDialog() == DialogResult.Cancel)
                    return;
                descriptionToEnter = getDescription.Description;
                descriptionToEnter = descriptionToEnter.Replace("'", "''");
            }
            // A failed NoSale insert is ignored and the drawer still opens.
            try
            {
                System.Text.StringBuilder sql = new StringBuilder();
                sql.Append("Insert into NoSale (EmployeeID,Description,NoSaleDate,NoSaleTime,StationID) VALUES(");
                sql.Append(SalesTransaction.GetInstance().SalesPersonID);
                sql.Append(",'");
                sql.Append(descriptionToEnter);
                sql.Append("',");
                sql.Append(CSUtilities.GetDate(DateTime.Now));
                sql.Append(",");
                sql.Append(CSUtilities.GetTime(DateTime.Now));
                sql.Append(",");
                sql.Append(CSGlobals.StationID);
                sql.Append(")");
                CSUtilities.IssueNonQuery(sql.ToString());
            }
            catch (Exception)
            {
            }
            OpenCashDrawer();
            if (CSGlobals.PrintReceiptForNoSale != 0)
            {
                frmPrintReceipt receiptPrinter;
                receiptPrinter = new frmPrintReceipt();
                receiptPrinter.PrintNoSaleReceipt = true;
                receiptPrinter.ShowAskToPrint = false;
                receiptPrinter.Show();
                receiptPrinter.AskToPrint();
            }
            SetFocusToItemNumber();
        }

        /// <summary>
        /// Changes an item's OnHand by the quantity text, adding it in return mode and taking it
        /// away otherwise; "2" for item 15 on a sale updates OnHand to (OnHand - 2) where ItemID is
        /// 15.
        /// </summary>
        private void UpdateOnHand(int itemID, string quantity)
        {
            string sql = "Update InventoryItems SET OnHand = ";
            if (m_IsReturn)
            {
                sql += " (OnHand + " ;
            }
            else
            {
                sql += " (OnHand - ";
            }
            sql += quantity;
            sql += ") WHERE ItemID = ";
            sql += itemID;
            CSUtilities.IssueNonQuery(sql);
        }

        /// <summary>
        /// Adds a plan sale for the current member: payment-plan dialog when the plan has payments,
        /// visit restriction, prospect conversion and tax, then one line for first payment plus
        /// renewal fee and, when there is one, a second line for the initiation fee.
        /// </summary>
        private void AddMembershipPlanToGrid()
        {
            // A plan cannot be sold without a member on screen.
            if (m_MemberID == 0)
            {
                MessageBox.Show("You must select a member to sell a membership plan");
                return;
            }
            string sql = "Select * from MembershipPlan WHERE PlanID = ";
            sql += m_SelectedItemID.ToString();
            sql += " AND Deleted = 0";
            DataSet planDS = CSUtilities.GetDataSet("Plan",sql);
            if (planDS != null && planDS.Tables[0].Rows.Count > 0)
            {
                itemsSold thisItem;
                thisItem = new itemsSold();
                thisItem.description = planDS.Tables[0].Rows[0]["Name"].ToString();
                // The grid's item number for a plan line is "mem-" followed by the PlanID.
                thisItem.sku = "mem-" + m_SelectedItemID.ToString();
                thisItem.itemType = CSConstants.MEMBERSHIP_ITEM;
                
                thisItem.onHand = "1";
                frmChoosePaymentPlan buyPlan;
                buyPlan = new frmChoosePaymentPlan();
                buyPlan.CurrentPlanID = m_SelectedItemID;
                buyPlan.Description = thisItem.description;
                buyPlan.DisplayCheckout = false;
                string sqlRestrictions = "Select * FROM MembershipPlanRestrictions WHERE MembershipPlanID = " + m_SelectedItemID.ToString();
                DataSet restrictionDS = CSUtilities.GetDataSet("restrictions",sqlRestrictions);
                if (restrictionDS != null && restrictionDS.Tables[0].Rows.Count > 0)
                {
                    int restrictionType = (int)restrictionDS.Tables[0].Rows[0]["TypeOfRestriction"];
                    // Restriction types 6 to 11 copy the restriction's Quantity into
                    // SalesTransaction.NumberOfVisits.
                    switch (restrictionType)
                    {
                        case 7:
                        case 6:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        {
                            SalesTransaction.GetInstance().NumberOfVisits = (int)restrictionDS.Tables[0].Rows[0]["Quantity"];
                            break;
                        }
                    }
                }
                SalesTransaction.GetInstance().MemberID = m_MemberID;
                SalesTransaction.GetInstance().SaleID = m_SelectedItemID;
                SalesTransaction.GetInstance().ItemDescription = thisItem.description;
                CSSellMembership.MemberID = m_MemberID;
                SalesTransaction.GetInstance().InitiationFee = (int)(planDS.Tables[0].Rows[0]["InitiationFee"]);
                // Only plans with payments show the dialog; Cancel or a failed MakeSale adds no
                // line.
                if (buyPlan.HasPayments)
                {
                    buyPlan.Description = thisItem.description;
                    if (buyPlan.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }                    
                    if (!buyPlan.MakeSale())
                    {
                        SalesTransaction.GetInstance().Init();
                        return;
                    }
                    // A prospect who buys a plan is added to the member lists, updated for
                    // check-in and removed from the prospect list.
                    if (_IsProspect)
                    {
                        //Lets add them to the members list and remove them from the prospect list
                        CSGlobals.CheckInScreen.AddToMembersList(m_MemberID, false);
                        CSMaintenance theDbUpdater = new CSMaintenance();
                        theDbUpdater.DoCheckinStatusUpdate(m_MemberID);
                        CSGlobals.MembersScreen.AddMemberToList(m_MemberID, false,true);
                        CSGlobals.ProspectsScreen.RemoveProspectFromListView(txtCardNumber.Text);
                    }                    
                }                
                
                SalesTransaction.GetInstance().CalculateTaxOnMembershipSale(m_SelectedItemID);


                // The first line's price is FirstPayment plus RenewalFee at quantity 1; 2500 and
                // 1000 give 3500.
                int subTotal = SalesTransaction.GetInstance().FirstPayment + SalesTransaction.GetInstance().RenewalFee;

                thisItem.price = CSUtilities.FormatNumberToMoney(subTotal,false);
                thisItem.qty = "1";

                thisItem.total = thisItem.price;

                thisItem.taxAmt = SalesTransaction.GetInstance().TaxAmount;
                if (thisItem.taxAmt > 0)
                    thisItem.taxDesc = "tax";
                else
                    thisItem.taxDesc = "No tax";
                m_Rows++;
                thisItem.rowNumber = m_Rows;
                thisItem.itemID = m_SelectedItemID;
                // The line keeps SalesTransaction's GeneralLedgerID, which marks it as not
                // editable and which VoidMembership looks up to undo the sale.
                thisItem.generalLedgerID = SalesTransaction.GetInstance().GeneralLedgerID;
                itemsSoldList.Add(thisItem);
                gridSales.Rows.Insert(m_Rows);
                gridSales[m_Rows, 0] = new SourceGrid2.Cells.Real.Cell(thisItem.description);
                gridSales[m_Rows, 1] = new SourceGrid2.Cells.Real.Cell(thisItem.sku);
                gridSales[m_Rows, 2] = new SourceGrid2.Cells.Real.Cell(thisItem.price);
                gridSales[m_Rows, 3] = new SourceGrid2.Cells.Real.Cell(thisItem.qty);
                gridSales[m_Rows, 4] = new SourceGrid2.Cells.Real.Cell(thisItem.total);
                gridSales[m_Rows, 5] = new SourceGrid2.Cells.Real.Cell(thisItem.taxDesc);
                SourceGrid2.Cells.Real.Cell qtyCell = new SourceGrid2.Cells.Real.Cell(thisItem.onHand);
                qtyCell.TextAlignment = ContentAlignment.MiddleCenter;
                gridSales[m_Rows, 6] = qtyCell;
                // The initiation fee gets its own line with no tax amount; TaxInitiationFee only
                // chooses its label.
                if (SalesTransaction.GetInstance().InitiationFee > 0)
                {
                    itemsSold itemThis;
                    itemThis = new itemsSold();
                    itemThis.description = planDS.Tables[0].Rows[0]["Name"].ToString();
                    itemThis.sku = "mem-" + m_SelectedItemID.ToString();
                    itemThis.itemType = CSConstants.MEMBERSHIP_ITEM;
                    itemThis.onHand = "1";
                    int subtotal2 = SalesTransaction.GetInstance().InitiationFee;

                itemThis.price = CSUtilities.FormatNumberToMoney(subtotal2,false);
                itemThis.qty = "1";

                    itemThis.total = itemThis.price;
                    itemThis.taxAmt = 0;

                    int taxInitFee = Convert.ToInt32(planDS.Tables[0].Rows[0]["TaxInitiationFee"]);
                    if (taxInitFee != 0)
                        itemThis.taxDesc = "tax";
                    else
                        itemThis.taxDesc = "No tax";
                    m_Rows++;
                    itemThis.rowNumber = m_Rows;
                    itemThis.itemID = m_SelectedItemID;
                    itemThis.generalLedgerID = SalesTransaction.GetInstance().GeneralLedgerID;
                    itemsSoldList.Add(itemThis);
                    gridSales.Rows.Insert(m_Rows);
                    gridSales[m_Rows, 0] = new SourceGrid2.Cells.Real.Cell(itemThis.description);
                    gridSales[m_Rows, 1] = new SourceGrid2.Cells.Real.Cell(itemThis.sku);
                    gridSales[m_Rows, 2] = new SourceGrid2.Cells.Real.Cell(itemThis.price);
                    gridSales[m_Rows, 3] = new SourceGrid2.Cells.Real.Cell(itemThis.qty);
                    gridSales[m_Rows, 4] = new SourceGrid2.Cells.Real.Cell(itemThis.total);
                    gridSales[m_Rows, 5] = new SourceGrid2.Cells.Real.Cell(itemThis.taxDesc);
                    SourceGrid2.Cells.Real.Cell qtyCell2 = new SourceGrid2.Cells.Real.Cell(itemThis.onHand);
                    qtyCell2.TextAlignment = ContentAlignment.MiddleCenter;
                    gridSales[m_Rows, 6] = qtyCell2;
                }
                // The plan's tax is kept in _TaxList with the membership item type, which the
                // grouped receipt tax lines skip.
                if (SalesTransaction.GetInstance().TaxAmount > 0)
                {
                    _Taxes thisTax;
                    thisTax.description = SalesTransaction.GetInstance().TaxDescription;
                    thisTax.amount = SalesTransaction.GetInstance().TaxAmount;
                    thisTax.itemType = CSConstants.MEMBERSHIP_ITEM;
                    _TaxList.Add(thisTax);
                }
                _MembershipSold = true;
                _MembershipGeneralLedgerID = SalesTransaction.GetInstance().GeneralLedgerID;
            }
            GetTotalSale();
            SetFocusToItemNumber();
        }

        /// <summary>
        /// Turns the discount off and zeroes its boxes and running total; setting Checked to false
        /// raises CheckedChanged when the box was checked.
        /// </summary>
        private void ResetDiscountControls()
        {
            chbxApplyDiscount.Checked = false;
            txtDiscountPercentage.Enabled = false;
            txtDiscountPercentage.Text = "0";
            txtDiscountApplied.Text = "0";
            _DiscountAmount = 0;
            SetFocusToItemNumber();
        }
        /// <summary>
        /// Checking the box needs the discount right or the admin group and unlocks the percentage
        /// box; unchecking resets the discount and reprices every line at full price.
        /// </summary>
        private void chbxApplyDiscount_CheckedChanged(object sender, System.EventArgs e)
        {
            if (CSSecurityInventory.GetInstance().ApplyDiscounts || (CSCurrentUser.GetInstance().SecurityID >= CSCurrentUser.GetInstance().ADMIN_GROUP))
            {
                if (chbxApplyDiscount.Checked)
                {
                    txtDiscountPercentage.Enabled = true;
                    txtDiscountPercentage.Focus();
                    txtDiscountPercentage.SelectAll();
                    btnApplyDiscount.Enabled = true;
                }
                else
                    {
                        ResetDiscountControls();
                        RedrawGrid();                        
                    }
            }
            else
            {
                // Without the right, a newly checked box shows the refusal and is unchecked again.
                if (chbxApplyDiscount.Checked)
                {
                    frmCSMessageBox msg = new frmCSMessageBox(CSCurrentUser.GetInstance().NotPermittedToProceed,CSConstants.POPUP_OK);
                    msg.ShowDialog();                    
                    ResetDiscountControls();
                }
            }
            SetFocusToItemNumber();
        }

        /// <summary>
        /// Refuses a percentage at or above CSGlobals._HighestDiscountAllowed, so with a limit of
        /// 50 entering 50 is refused; text that is not a number skips this check.
        /// </summary>
        private void btnApplyDiscount_Click(object sender, System.EventArgs e)
        {
            try
            {
                double percentage = Convert.ToDouble(txtDiscountPercentage.Text);
                if (percentage >= CSGlobals._HighestDiscountAllowed)
                {
                    MessageBox.Show("YOU CANNOT APPLY A DISCOUNT OVER " + CSGlobals._HighestDiscountAllowed.ToString() + " %");
                    return;
                }
            }
            catch (Exception)
            {

            }
            // The running discount starts again from 0 before every line is replayed with the new
            // percentage.
            _DiscountAmount = 0;
            RedrawGrid();
            txtDiscountApplied.Text = CSUtilities.FormatNumberToMoney(_DiscountAmount,false);
            SetFocusToItemNumber();
        }

        private void txtDiscountApplied_TextChanged(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Saves the lines as a saved sale: a resave replaces the rows under the same ID and keeps
        /// the saved name, a first save asks for a name. Each line becomes a saved ledger row and
        /// receipt line, taxes become grouped receipt lines, and a receipt can be printed before
        /// the screen resets.
        /// </summary>
        private void btnSaveSale_Click(object sender, System.EventArgs e)
        {
            if (m_Rows <= 0)
            {
                MessageBox.Show("You have not selected anything to save");
                return;
            }
            // A sale without a member is saved under the walk-in member.
            if (m_MemberID == 0)
                m_MemberID = CSGlobals.WalkinMemberID;
            string itemPrice="0";
            int intItemPrice = 0;
            string itemQty = "1";
            int intItemQty = 0;
            int taxRate = 0;
            string theIdentification = CSConstants.NONE_STRING;
            System.Text.StringBuilder checkForRow = new StringBuilder();
            if (_SavedTransactionNumber > 0)
            {
                checkForRow.Append("Select * from SavedGeneralLedger Where SavedTransactionID = ");
                checkForRow.Append(_SavedTransactionNumber);
                DataSet rowDS = CSUtilities.GetDataSet("saved sale", checkForRow.ToString());
                if (rowDS != null && rowDS.Tables[0].Rows.Count > 0)
                {
                    theIdentification = rowDS.Tables[0].Rows[0]["SavedIdentification"].ToString();
                    checkForRow.Remove(0, checkForRow.Length);
                    checkForRow.Append("Delete from SavedGeneralLedger Where SavedTransactionID = ");
                    checkForRow.Append(_SavedTransactionNumber);
                    CSUtilities.IssueNonQuery(checkForRow.ToString());
                    checkForRow.Remove(0, checkForRow.Length);
                    checkForRow.Append("Delete from SavedReceipt Where SavedTransactionID = ");
                    checkForRow.Append(_SavedTransactionNumber);
                    CSUtilities.IssueNonQuery(checkForRow.ToString());
                }
                else
                {
                    frmSavedIdentifier askToSaveName;
                    askToSaveName = new frmSavedIdentifier();
                    askToSaveName.ShowDialog();
                    theIdentification = askToSaveName.Description;
                }

            }
            else
            {
                frmSavedIdentifier askToSaveName;
                askToSaveName = new frmSavedIdentifier();
                askToSaveName.ShowDialog();
                theIdentification = askToSaveName.Description;
            }
            object[] listOfItems = itemsSoldList.ToArray();
            _TaxList.Clear();
            CSSavedReceipt receiptRecord;
            receiptRecord = new CSSavedReceipt();
            receiptRecord.MemberID = m_MemberID;
            CSSavedRecord thisGeneralLedger;
            thisGeneralLedger = new CSSavedRecord();
            for (int i = 0; i < listOfItems.Length; i++)
            {
                itemPrice = ((itemsSold)(listOfItems[i])).price;
                intItemPrice = CSUtilities.RemoveFormatting(itemPrice);
                // Return mode saves unit prices as negative amounts.
                if (m_IsReturn)
                    intItemPrice *= -1;
                itemQty = ((itemsSold)(listOfItems[i])).qty;
                intItemQty = CSUtilities.RemoveFormatting(itemQty);
                string slash = ((itemsSold)(listOfItems[i])).description;
                taxRate = ((itemsSold)(listOfItems[i])).taxAmt;
                if (taxRate != 0)
                {
                    _Taxes thisTax;
                    thisTax.description = ((itemsSold)(listOfItems[i])).taxDesc;
                    thisTax.amount = taxRate;
                    thisTax.itemType = ((itemsSold)(listOfItems[i])).itemType;
                    _TaxList.Add(thisTax);
                }

                thisGeneralLedger.Amount = intItemPrice;
                thisGeneralLedger.LinkedTableID = ((itemsSold)(listOfItems[i])).itemID;
                if (m_MemberID == 0)
                    m_MemberID = CSGlobals.WalkinMemberID;
                thisGeneralLedger.MemberID = m_MemberID;
                thisGeneralLedger.Qty = CSUtilities.RemoveFormatting(((itemsSold)(listOfItems[i])).qty);
                thisGeneralLedger.SalesTypeID = CSConstants.NORMAL;
                thisGeneralLedger.SaveIdentifier = theIdentification;
                thisGeneralLedger.TableToLinkTo = 5;
                thisGeneralLedger.Tax = ((itemsSold)(listOfItems[i])).taxAmt;
                thisGeneralLedger.TotalAmount = (intItemQty * intItemPrice) + taxRate;
                thisGeneralLedger.SavedTransactionID = _SavedTransactionNumber;
                thisGeneralLedger.InsertIntoGeneralLedger();
                // The ID is read back after each insert and passed into the next, so every line of
                // this save shares one SavedTransactionID.
                _SavedTransactionNumber = thisGeneralLedger.SavedTransactionID;
                receiptRecord.SavedTransactionID = _SavedTransactionNumber;
                receiptRecord.LineType = 2;
                receiptRecord.Description = slash;
                receiptRecord.Amount = intItemPrice;
                receiptRecord.Quantity = intItemQty;
                receiptRecord.TotalAmount = intItemPrice * intItemQty;
                receiptRecord.InsertIntoReceiptsTable();

            }
            // Tax lines are written only when the displayed tax is nonzero; they group runs of
            // equal descriptions as PostThisSale does.
            taxRate = CSUtilities.RemoveFormatting(txtSalesTax.Text);
            if (taxRate != 0)
            {
                object[] listOfItems2 = _TaxList.ToArray();
                int taxesForThisRate = 0;
                string taxDesc = ((_Taxes)(listOfItems2[0])).description;
                int i = 0;
                while (i < listOfItems2.Length)
                {
                    if (((_Taxes)(listOfItems2[i])).itemType == CSConstants.MEMBERSHIP_ITEM)
                    {
                        i++;
                        continue;
                    }
                    if (taxDesc.CompareTo(((_Taxes)(listOfItems2[i])).description) == 0)
                    {
                        taxesForThisRate += ((_Taxes)(listOfItems2[i])).amount;
                    }
                    else
                    {
                        if (m_IsReturn && taxRate > 0)
                            taxRate *= (-1);
                        receiptRecord.LineType = 3;
                        receiptRecord.Description = taxDesc;
                        receiptRecord.Amount = taxesForThisRate;
                        receiptRecord.Quantity = 1;
                        receiptRecord.TotalAmount = taxesForThisRate;
                        receiptRecord.InsertIntoReceiptsTable();
                        taxesForThisRate = ((_Taxes)(listOfItems2[i])).amount;
                        taxDesc = ((_Taxes)(listOfItems2[i])).description;
                    }                                     
                    i++;
                }
                receiptRecord.LineType = 3;
                receiptRecord.Description = taxDesc;
                receiptRecord.Amount = taxesForThisRate;
                receiptRecord.Quantity = 1;
                receiptRecord.TotalAmount = taxesForThisRate;
                receiptRecord.InsertIntoReceiptsTable();
            }
            if (MessageBox.Show("Would you like to print a receipt for this sale?", "PRINT RECEIPT?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                frmPrintSavedReceipt prRec = new frmPrintSavedReceipt();
                prRec.SavedTransactionID = _SavedTransactionNumber;
                prRec.PrintSavedReceipt();
            }
            // After saving, the screen resets, so the saved sale must be loaded again to finish
            // it.
            ResetScreen();
        }

        /// <summary>
        /// Loads a saved sale chosen in frmGetSavedSale into the grid, taking description, SKU and
        /// on-hand from the item table and price, quantity and tax from the saved rows.
        /// </summary>
        private void btnGetSavedSale_Click(object sender, System.EventArgs e)
        {
            // A loaded saved sale must be resaved or checked out before another can be loaded.
            if (_SavedTransactionNumber > 0)
            {
                frmCSMessageBox msg = new frmCSMessageBox("You must save this saved transaction before proceeding",CSConstants.POPUP_OK);
                msg.ShowDialog();
                return;
            }
            // The current lines are dropped before the dialog opens, so cancelling it leaves an
            // empty sale.
            ClearGrid();
            itemsSoldList.Clear();
            btnCancelSale.Text = "Cancel Sale";
            _IsVoiding = false;
            frmGetSavedSale init;
            init = new frmGetSavedSale();
            if (init.ShowDialog() == DialogResult.OK)
            {                
                Cursor = Cursors.WaitCursor;
                System.Text.StringBuilder sql = new StringBuilder();
                // The ID stays set so a later checkout deletes these saved rows and a resave
                // replaces them.
                _SavedTransactionNumber = init.SavedTransactionID;
                sql.Append("Select * from SavedGeneralLedger Where SavedTransactionID = ");
                sql.Append(_SavedTransactionNumber);
                DataSet generalLedgerDS = CSUtilities.GetDataSet("saved GL",sql.ToString());
                if (generalLedgerDS != null && generalLedgerDS.Tables[0].Rows.Count > 0)
                {
                    int linkedTableID, perItemPrice, quantity, totalPerItemPrice = 0,onHand;
                    linkedTableID = 0;
                    perItemPrice = 0;
                    quantity = 0;
                    m_MemberID = (int)generalLedgerDS.Tables[0].Rows[0]["MemberID"];
                    if (m_MemberID != CSGlobals.WalkinMemberID)
                    {
                        CSGlobals.CurrentMemberID = m_MemberID;
                        SetMember();
                    }
                    for (int i = 0; i < generalLedgerDS.Tables[0].Rows.Count; i++)
                    {
                        itemsSold thisItem;
                        thisItem = new itemsSold();
                        m_Rows++;
                        thisItem.rowNumber = m_Rows;
                        linkedTableID = (int)generalLedgerDS.Tables[0].Rows[i]["LinkedTableID"];
                        sql.Remove(0, sql.Length);
                        sql.Append("Select * from InventoryItems Where ItemID = ");
                        sql.Append(linkedTableID);
                        DataSet itemDS = CSUtilities.GetDataSet("inventory item", sql.ToString());
                        if (itemDS != null && itemDS.Tables[0].Rows.Count > 0)
                        {
                            thisItem.description = itemDS.Tables[0].Rows[0]["Description"].ToString();
                            thisItem.generalLedgerID = 0;
                            thisItem.itemID = linkedTableID;
                            thisItem.itemType = 0;
                            onHand = (int)itemDS.Tables[0].Rows[0]["OnHand"];
                            thisItem.onHand = onHand.ToString();
                            perItemPrice = (int)generalLedgerDS.Tables[0].Rows[i]["Amount"];
                            thisItem.price = CSUtilities.FormatNumberToMoney(perItemPrice,false);
                            quantity = (int)generalLedgerDS.Tables[0].Rows[i]["Qty"];
                            thisItem.qty = quantity.ToString();
                            thisItem.rowNumber = m_Rows;
                            thisItem.sku = itemDS.Tables[0].Rows[0]["SKU"].ToString();
                            thisItem.taxAmt = (int)generalLedgerDS.Tables[0].Rows[i]["Tax"];
                            // Lines with a saved tax are labelled "tax"; the rest are labelled
                            // "non".
                            if(thisItem.taxAmt > 0)
                                thisItem.taxDesc = "tax";
                            else
                                thisItem.taxDesc = "non";
                            totalPerItemPrice = quantity * perItemPrice;
                            thisItem.total = CSUtilities.FormatNumberToMoney(totalPerItemPrice,false);
                            itemsSoldList.Add(thisItem);
                            gridSales.Rows.Insert(m_Rows);
                            gridSales[m_Rows, 0] = new SourceGrid2.Cells.Real.Cell(thisItem.description);
                            gridSales[m_Rows, 1] = new SourceGrid2.Cells.Real.Cell(thisItem.sku);
                            gridSales[m_Rows, 2] = new SourceGrid2.Cells.Real.Cell(thisItem.price);
                            gridSales[m_Rows, 3] = new SourceGrid2.Cells.Real.Cell(thisItem.qty);
                            gridSales[m_Rows, 4] = new SourceGrid2.Cells.Real.Cell(thisItem.total);
                            gridSales[m_Rows, 5] = new SourceGrid2.Cells.Real.Cell(thisItem.taxDesc);
                            SourceGrid2.Cells.Real.Cell qtyCell = new SourceGrid2.Cells.Real.Cell(thisItem.onHand);
                            qtyCell.TextAlignment = ContentAlignment.MiddleCenter;
                            if (onHand <= 0)
                            {
                                qtyCell.BackColor = Color.Red;
                            }
                            gridSales[m_Rows, 6] = qtyCell;
                        }
                    }
                    // Totals are recomputed from the loaded lines, applying return-mode signs if
                    // that mode is on.
                    GetTotalSale();
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens an electronic drawer directly, or a drawer driven through the receipt printer when
        /// the open-drawer code is not "0"; printer errors are ignored.
        /// </summary>
        private void OpenCashDrawer()
        {
            if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_ELECTRONIC)
            {
                CSOpenElectronicCashDrawer openDrawer = new CSOpenElectronicCashDrawer();
                openDrawer.OpenCashDrawer(false);
            }
            else if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_MECHANICAL_WITH_PRINTER)
            {
                
                try
                {
                    if (CSGlobals.OpenDrawerCode.CompareTo("0") != 0)
                    {
                        RawPrinterHelper.InitPrinter(CSGlobals.ReceiptPrinter);
                        RawPrinterHelper.OpenCashDrawer1(false);
                        RawPrinterHelper.ClosePrinter();
                    }
                }
                catch (Exception)
                { }
                
            }
        }

        /// <summary>
        /// Undoes each plan line by its ledger ID: deletes that ledger row, the member's
        /// memberships of that plan joined today in that transaction, and the transaction's
        /// receipt, receivable, sales, transaction and detail rows.
        /// </summary>
        private void VoidMembership()
        {
            object[] listOfItems = itemsSoldList.ToArray();
            for (int i = 0; i < listOfItems.Length; i++)
            {
                if (((itemsSold)(listOfItems[i])).itemType == CSConstants.MEMBERSHIP_ITEM)
                {
                    m_SelectedItemID = ((itemsSold)(listOfItems[i])).itemID;
                    int planID = m_SelectedItemID;

                    System.Text.StringBuilder sql = new StringBuilder();
                    int gLedgerID = ((itemsSold)(listOfItems[i])).generalLedgerID;
                    sql.Append("Select * from GeneralLedger Where GeneralLedgerID = ");
                    sql.Append(gLedgerID);
                    DataSet DS = CSUtilities.GetDataSet("gen ledger", sql.ToString());
                    // When the ledger row is gone the screen resets and the method stops; a plan
                    // and its initiation fee share one ledger ID, so the second line ends here
                    // after the first is undone.
                    if (DS == null || !(DS.Tables[0].Rows.Count > 0))
                    {
                        btnCancelSale.Text = "Void a Sale";
                        _IsVoiding = true;
                        ResetScreen();
                        return;
                    }
                    int transID = (int)DS.Tables[0].Rows[0]["TransactionID"];
                    sql.Remove(0, sql.Length);
                    sql.Append("Delete From GeneralLedger Where GeneralLedgerID = ");
                    sql.Append(gLedgerID);
                    CSUtilities.IssueNonQuery(sql.ToString());

                    sql.Remove(0, sql.Length);
                    // Only memberships with today's JoinDate match, so a plan line added on an
                    // earlier day leaves its membership row in place.
                    sql.Append("Delete from Memberships Where PlanID = ");
                    sql.Append(m_SelectedItemID);
                    sql.Append(" And MemberID = ");
                    sql.Append(m_MemberID);
                    sql.Append(" AND JoinDate = ");
                    sql.Append(CSUtilities.GetDate(DateTime.Now));
                    sql.Append(" And TransactionID = ");
                    sql.Append(transID);
                    CSUtilities.IssueNonQuery(sql.ToString());

                    sql.Remove(0, sql.Length);
                    sql.Append("Delete From Receipt where transactionID = ");
                    sql.Append(transID);
                    CSUtilities.IssueNonQuery(sql.ToString());

                    sql.Remove(0, sql.Length);
                    sql.Append("Delete from AccountsReceivable Where TransactionID = ");
                    sql.Append(transID);
                    CSUtilities.IssueNonQuery(sql.ToString());

                    sql.Remove(0, sql.Length);

                    sql.Remove(0, sql.Length);
                    sql.Append("Delete from sales where transactionid = ");
                    sql.Append(transID);
                        CSUtilities.IssueNonQuery(sql.ToString());

                    sql.Remove(0, sql.Length);
                    sql.Append("Delete from Transactions Where TransactionID = ");
                    sql.Append(transID);
                    CSUtilities.IssueNonQuery(sql.ToString());

                    sql.Remove(0, sql.Length);
                    sql.Append("Delete From TransactionsDetails where transactionID = ");
                    sql.Append(transID);
                    CSUtilities.IssueNonQuery(sql.ToString());
                }
            }            
        }

        /// <summary>
        /// One sale line as displayed: price is the formatted unit price, total the formatted unit
        /// price times quantity, taxAmt the integer tax, and generalLedgerID nonzero only for
        /// membership lines; rowNumber is the grid row it was added at.
        /// </summary>
        private struct itemsSold
        {
            public string description;
            public string sku;
            public string price;
            public string qty;
            public string total;
            public int taxAmt;
            public string taxDesc;
            public int departmentID;
            public int rowNumber;
            public int itemID;
            public int itemType;
            public string onHand;
            public int generalLedgerID;
        }
   }
}
