/*
 * Builds a sales summary window that totals general ledger rows for a date range, optionally
 * narrowed to one member, one station and, in multi-club setups, one club. The constructor fills
 * the station list and then opens the member-and-date dialog, which runs RefreshReport; the
 * refresh and change-filters buttons run it again later. RefreshReport clears every accumulator,
 * reads the ledger ordered by transaction, sorts each row's amount into category totals and
 * per-type or per-item lists, and adds each transaction's payments once, by payment method. The
 * fields it fills are shown in the list and text boxes, printed from the fields by the print
 * button, and written to CSV from the on-screen text by the export button, which also sets the
 * file that View Report opens.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;


namespace ObdaVel
{
    /// <summary>
    /// Summary description for frmTotalSales.
    /// </summary>
    public class frmTotalSales : System.Windows.Forms.Form
    {
        /// <summary>
        /// Path chosen in the save dialog; stays null until a file is first chosen for export,
        /// which is how View Report tells whether there is anything to open.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Running category totals, in the same integer units as the ledger's TotalAmount column;
        /// RefreshReport rebuilds them from zero through ClearTotals on every run.
        /// </summary>
        int _MembershipDues, _InitiationFees, _InventorySales, _GuestPasses, _Credits;
        int _InvoicePayments, _SalesTax;
        int _Fees;
        /// <summary>
        /// _TotalSales and _NetSales are derived after the ledger loop; the payment-method totals
        /// are summed from TransactionPayments rows, not from ledger rows.
        /// </summary>
        int _TotalSales, _TotalCashSales, _TotalCheckSales, _TotalCreditCardSales, _TotalAchSales;
        int _TotalGiftCertificates;
        /// <summary>
        /// Discount and coupon totals come only from payment rows with method IDs 11 and 6, and
        /// both are subtracted in the net sales formula.
        /// </summary>
        int _TotalSalesDiscounts, _TotalCoupons;
        int _TotalOnAccount;
        int _TotalUnknown;
        int _NetSales;
        /// <summary>
        /// Inclusive date bounds returned by the member-and-date dialog; both go through
        /// CSUtilities.GetDate before they enter the ledger query.
        /// </summary>
        DateTime _SelectedStartDate, _SelectedEndDate;
        /// <summary>
        /// Holds boxed _MembershipObject values, one per distinct membership type label, in
        /// first-seen order, which is also the order they appear in the list and the printout.
        /// </summary>
        ArrayList _MembershipItems = new System.Collections.ArrayList();
        /// <summary>
        /// Holds boxed _InventoryObject values, one per distinct item description, in first-seen
        /// order.
        /// </summary>
        ArrayList _InventoryItems = new System.Collections.ArrayList();
        /// <summary>
        /// Item type stored in the station combo box; ToString supplies the text the combo shows,
        /// and stationID is read back when the selection changes.
        /// </summary>
        struct _Workstation
        {
            public int stationID;
            public string station;
            public override string ToString()
            {
                return station;
            }
        }

        /// <summary>
        /// Running total for one inventory description; an entry is matched when CompareTo against
        /// the row's description returns zero.
        /// </summary>
        struct _InventoryObject
        {
            public string description;
            public int amount;
        }
        
        /// <summary>
        /// Running total for one membership type label; plans without a member type are grouped
        /// under the label Membership.
        /// </summary>
        struct _MembershipObject
        {
            public string membershipType;
            public int amount;
        }

        /// <summary>
        /// 0 stands for the ALL entry and adds no station condition to the ledger query.
        /// </summary>
        private int _SelectedStationID = 0;
        /// <summary>
        /// Kept as a string; "0" means all members, and any other value is converted to an int for
        /// the query and the name lookup.
        /// </summary>
        private string _SelectedMemberID = "0";
        private System.Windows.Forms.ListView lstSales;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.Button btnExportData;
        private System.Windows.Forms.Button btnViewReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.TextBox txtTotalMembershipSales;
        private System.Windows.Forms.Label lblTotalMembershipSales;
        private System.Windows.Forms.Label lblInitiationFees;
        private System.Windows.Forms.TextBox txtTotalInitiationFees;
        private System.Windows.Forms.Label lblTotalInventory;
        private System.Windows.Forms.TextBox txtTotalInventory;
        private System.Windows.Forms.Label lblTotalGuestPasses;
        private System.Windows.Forms.TextBox txtTotalGuestPassSales;
        private System.Windows.Forms.Label lblFees;
        private System.Windows.Forms.TextBox txtTotalFees;
        private System.Windows.Forms.Label lblTotalSales;
        private System.Windows.Forms.TextBox txtTotalSales;
        private System.Windows.Forms.Label lblSalesTax;
        private System.Windows.Forms.TextBox txtSalesTax;
        private System.Windows.Forms.Label lblCredits;
        private System.Windows.Forms.TextBox txtCredits;
        private System.Windows.Forms.Label lblDiscounts;
        private System.Windows.Forms.TextBox txtDiscounts;
        private System.Windows.Forms.Label lblInvoicePayments;
        private System.Windows.Forms.TextBox txtInvoicePayments;
        private System.Windows.Forms.TextBox txtOnAccount;
        private System.Windows.Forms.Label lblOnAccount;
        private System.Windows.Forms.TextBox txtUnknown;
        private System.Windows.Forms.Label lblUnknown;
        private System.Windows.Forms.Label lblNetSales;
        private System.Windows.Forms.TextBox txtNetSales;
        private System.Windows.Forms.TextBox txtGiftCertificates;
        private System.Windows.Forms.Label lblGiftCertificates;
        private System.Windows.Forms.TextBox txtAchPayments;
        private System.Windows.Forms.Label lblAchFunds;
        private System.Windows.Forms.TextBox txtCreditCardSales;
        private System.Windows.Forms.Label lblCreditCardSales;
        private System.Windows.Forms.TextBox txtCashPayments;
        private System.Windows.Forms.Label lblCashPayment;
        private System.Windows.Forms.TextBox txtTotalChecks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTotalTransactions;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStation;
        private System.Windows.Forms.ComboBox cbxStation;
        private System.Windows.Forms.Button btnRefreshReport;
        private System.Windows.Forms.Label lblMembersName;
        private System.Windows.Forms.TextBox txtMembersName;
        private System.Windows.Forms.GroupBox gbxFilters;
        private System.Windows.Forms.Button btnChangeFilters;
        private System.Windows.Forms.TextBox txtCoupons;
        private System.Windows.Forms.Label lblCoupons;
        private System.Windows.Forms.Label lblSalesAndTax;
        private System.Windows.Forms.TextBox txtSalePlusTax;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first because PopulateStations and GetMemberAndDate write
        /// to the controls it creates.
        /// </summary>
        public frmTotalSales()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _MembershipDues = 0;
            _InitiationFees = 0;
            _InventorySales = 0;
            _GuestPasses = 0;
            _Credits = 0;
            _InvoicePayments = 0;
            _SalesTax = 0;
            _TotalSales = 0;
            _NetSales = 0;
            _TotalCashSales = 0;
            _TotalCheckSales = 0;
            _TotalCreditCardSales = 0;
            _TotalAchSales = 0;
            _TotalGiftCertificates = 0;
            _TotalSalesDiscounts = 0;
            _TotalCoupons = 0;
            _TotalOnAccount = 0;
            _TotalUnknown = 0;
            _SelectedMemberID = "0";
            // Setting SelectedIndex inside PopulateStations raises SelectedIndexChanged, so
            // _SelectedStationID is 0 before the first report is built.
            PopulateStations();
            // Opens the member-and-date dialog modally and builds the first report, so both happen
            // before the form itself is shown.
            GetMemberAndDate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstSales = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.btnExportData = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.txtTotalMembershipSales = new System.Windows.Forms.TextBox();
            this.lblTotalMembershipSales = new System.Windows.Forms.Label();
            this.lblInitiationFees = new System.Windows.Forms.Label();
            this.txtTotalInitiationFees = new System.Windows.Forms.TextBox();
            this.lblTotalInventory = new System.Windows.Forms.Label();
            this.txtTotalInventory = new System.Windows.Forms.TextBox();
            this.lblTotalGuestPasses = new System.Windows.Forms.Label();
            this.txtTotalGuestPassSales = new System.Windows.Forms.TextBox();
            this.lblFees = new System.Windows.Forms.Label();
            this.txtTotalFees = new System.Windows.Forms.TextBox();
            this.lblTotalSales = new System.Windows.Forms.Label();
            this.txtTotalSales = new System.Windows.Forms.TextBox();
            this.lblSalesTax = new System.Windows.Forms.Label();
            this.txtSalesTax = new System.Windows.Forms.TextBox();
            this.lblCredits = new System.Windows.Forms.Label();
            this.txtCredits = new System.Windows.Forms.TextBox();
            this.lblDiscounts = new System.Windows.Forms.Label();
            this.txtDiscounts = new System.Windows.Forms.TextBox();
            this.lblInvoicePayments = new System.Windows.Forms.Label();
            this.txtInvoicePayments = new System.Windows.Forms.TextBox();
            this.txtOnAccount = new System.Windows.Forms.TextBox();
            this.lblOnAccount = new System.Windows.Forms.Label();
            this.txtUnknown = new System.Windows.Forms.TextBox();
            this.lblUnknown = new System.Windows.Forms.Label();
            this.lblNetSales = new System.Windows.Forms.Label();
            this.txtNetSales = new System.Windows.Forms.TextBox();
            this.txtGiftCertificates = new System.Windows.Forms.TextBox();
            this.lblGiftCertificates = new System.Windows.Forms.Label();
            this.txtAchPayments = new System.Windows.Forms.TextBox();
            this.lblAchFunds = new System.Windows.Forms.Label();
            this.txtCreditCardSales = new System.Windows.Forms.TextBox();
            this.lblCreditCardSales = new System.Windows.Forms.Label();
            this.txtCashPayments = new System.Windows.Forms.TextBox();
            this.lblCashPayment = new System.Windows.Forms.Label();
            this.txtTotalChecks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTotalTransactions = new System.Windows.Forms.TextBox();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblStation = new System.Windows.Forms.Label();
            this.cbxStation = new System.Windows.Forms.ComboBox();
            this.btnRefreshReport = new System.Windows.Forms.Button();
            this.lblMembersName = new System.Windows.Forms.Label();
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.gbxFilters = new System.Windows.Forms.GroupBox();
            this.btnChangeFilters = new System.Windows.Forms.Button();
            this.txtCoupons = new System.Windows.Forms.TextBox();
            this.lblCoupons = new System.Windows.Forms.Label();
            this.lblSalesAndTax = new System.Windows.Forms.Label();
            this.txtSalePlusTax = new System.Windows.Forms.TextBox();
            this.gbxFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstSales
            // 
            this.lstSales.BackColor = System.Drawing.Color.White;
            this.lstSales.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colAmount});
            this.lstSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstSales.FullRowSelect = true;
            this.lstSales.GridLines = true;
            this.lstSales.Location = new System.Drawing.Point(6, 14);
            this.lstSales.Name = "lstSales";
            this.lstSales.Size = new System.Drawing.Size(419, 386);
            this.lstSales.TabIndex = 0;
            this.lstSales.UseCompatibleStateImageBehavior = false;
            this.lstSales.View = System.Windows.Forms.View.Details;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 290;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colAmount.Width = 115;
            // 
            // btnExportData
            // 
            this.btnExportData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportData.Location = new System.Drawing.Point(299, 577);
            this.btnExportData.Name = "btnExportData";
            this.btnExportData.Size = new System.Drawing.Size(113, 65);
            this.btnExportData.TabIndex = 22;
            this.btnExportData.Text = "Export Data";
            this.btnExportData.UseVisualStyleBackColor = true;
            this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(437, 577);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(113, 65);
            this.btnViewReport.TabIndex = 23;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click_1);
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintReport.Location = new System.Drawing.Point(575, 577);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(113, 65);
            this.btnPrintReport.TabIndex = 24;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(713, 577);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(113, 65);
            this.btnDone.TabIndex = 25;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // txtTotalMembershipSales
            // 
            this.txtTotalMembershipSales.BackColor = System.Drawing.Color.White;
            this.txtTotalMembershipSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalMembershipSales.Location = new System.Drawing.Point(607, 11);
            this.txtTotalMembershipSales.Name = "txtTotalMembershipSales";
            this.txtTotalMembershipSales.ReadOnly = true;
            this.txtTotalMembershipSales.Size = new System.Drawing.Size(122, 23);
            this.txtTotalMembershipSales.TabIndex = 0;
            this.txtTotalMembershipSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalMembershipSales
            // 
            this.lblTotalMembershipSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalMembershipSales.Location = new System.Drawing.Point(459, 15);
            this.lblTotalMembershipSales.Name = "lblTotalMembershipSales";
            this.lblTotalMembershipSales.Size = new System.Drawing.Size(140, 18);
            this.lblTotalMembershipSales.TabIndex = 6;
            this.lblTotalMembershipSales.Text = "Membership Sales";
            this.lblTotalMembershipSales.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInitiationFees
            // 
            this.lblInitiationFees.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInitiationFees.Location = new System.Drawing.Point(459, 48);
            this.lblInitiationFees.Name = "lblInitiationFees";
            this.lblInitiationFees.Size = new System.Drawing.Size(140, 18);
            this.lblInitiationFees.TabIndex = 8;
            this.lblInitiationFees.Text = "Initiation Fees";
            this.lblInitiationFees.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalInitiationFees
            // 
            this.txtTotalInitiationFees.BackColor = System.Drawing.Color.White;
            this.txtTotalInitiationFees.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalInitiationFees.Location = new System.Drawing.Point(607, 44);
            this.txtTotalInitiationFees.Name = "txtTotalInitiationFees";
            this.txtTotalInitiationFees.ReadOnly = true;
            this.txtTotalInitiationFees.Size = new System.Drawing.Size(122, 23);
            this.txtTotalInitiationFees.TabIndex = 1;
            this.txtTotalInitiationFees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalInventory
            // 
            this.lblTotalInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalInventory.Location = new System.Drawing.Point(459, 81);
            this.lblTotalInventory.Name = "lblTotalInventory";
            this.lblTotalInventory.Size = new System.Drawing.Size(140, 18);
            this.lblTotalInventory.TabIndex = 10;
            this.lblTotalInventory.Text = "Inventory Sales";
            this.lblTotalInventory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalInventory
            // 
            this.txtTotalInventory.BackColor = System.Drawing.Color.White;
            this.txtTotalInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalInventory.Location = new System.Drawing.Point(607, 77);
            this.txtTotalInventory.Name = "txtTotalInventory";
            this.txtTotalInventory.ReadOnly = true;
            this.txtTotalInventory.Size = new System.Drawing.Size(122, 23);
            this.txtTotalInventory.TabIndex = 2;
            this.txtTotalInventory.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalGuestPasses
            // 
            this.lblTotalGuestPasses.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalGuestPasses.Location = new System.Drawing.Point(459, 114);
            this.lblTotalGuestPasses.Name = "lblTotalGuestPasses";
            this.lblTotalGuestPasses.Size = new System.Drawing.Size(140, 18);
            this.lblTotalGuestPasses.TabIndex = 12;
            this.lblTotalGuestPasses.Text = "Guest Passes";
            this.lblTotalGuestPasses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalGuestPassSales
            // 
            this.txtTotalGuestPassSales.BackColor = System.Drawing.Color.White;
            this.txtTotalGuestPassSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalGuestPassSales.Location = new System.Drawing.Point(607, 110);
            this.txtTotalGuestPassSales.Name = "txtTotalGuestPassSales";
            this.txtTotalGuestPassSales.ReadOnly = true;
            this.txtTotalGuestPassSales.Size = new System.Drawing.Size(122, 23);
            this.txtTotalGuestPassSales.TabIndex = 3;
            this.txtTotalGuestPassSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFees
            // 
            this.lblFees.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFees.Location = new System.Drawing.Point(459, 147);
            this.lblFees.Name = "lblFees";
            this.lblFees.Size = new System.Drawing.Size(140, 18);
            this.lblFees.TabIndex = 14;
            this.lblFees.Text = "Fees";
            this.lblFees.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalFees
            // 
            this.txtTotalFees.BackColor = System.Drawing.Color.White;
            this.txtTotalFees.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFees.Location = new System.Drawing.Point(607, 143);
            this.txtTotalFees.Name = "txtTotalFees";
            this.txtTotalFees.ReadOnly = true;
            this.txtTotalFees.Size = new System.Drawing.Size(122, 23);
            this.txtTotalFees.TabIndex = 4;
            this.txtTotalFees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalSales
            // 
            this.lblTotalSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalSales.Location = new System.Drawing.Point(459, 180);
            this.lblTotalSales.Name = "lblTotalSales";
            this.lblTotalSales.Size = new System.Drawing.Size(140, 18);
            this.lblTotalSales.TabIndex = 16;
            this.lblTotalSales.Text = "Total Sales";
            this.lblTotalSales.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalSales
            // 
            this.txtTotalSales.BackColor = System.Drawing.Color.White;
            this.txtTotalSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalSales.Location = new System.Drawing.Point(607, 176);
            this.txtTotalSales.Name = "txtTotalSales";
            this.txtTotalSales.ReadOnly = true;
            this.txtTotalSales.Size = new System.Drawing.Size(122, 23);
            this.txtTotalSales.TabIndex = 5;
            this.txtTotalSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSalesTax
            // 
            this.lblSalesTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesTax.Location = new System.Drawing.Point(459, 213);
            this.lblSalesTax.Name = "lblSalesTax";
            this.lblSalesTax.Size = new System.Drawing.Size(140, 18);
            this.lblSalesTax.TabIndex = 18;
            this.lblSalesTax.Text = "Sales Tax";
            this.lblSalesTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSalesTax
            // 
            this.txtSalesTax.BackColor = System.Drawing.Color.White;
            this.txtSalesTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalesTax.Location = new System.Drawing.Point(607, 209);
            this.txtSalesTax.Name = "txtSalesTax";
            this.txtSalesTax.ReadOnly = true;
            this.txtSalesTax.Size = new System.Drawing.Size(122, 23);
            this.txtSalesTax.TabIndex = 6;
            this.txtSalesTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCredits
            // 
            this.lblCredits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredits.Location = new System.Drawing.Point(459, 311);
            this.lblCredits.Name = "lblCredits";
            this.lblCredits.Size = new System.Drawing.Size(140, 18);
            this.lblCredits.TabIndex = 20;
            this.lblCredits.Text = "Credits";
            this.lblCredits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCredits
            // 
            this.txtCredits.BackColor = System.Drawing.Color.White;
            this.txtCredits.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCredits.Location = new System.Drawing.Point(607, 307);
            this.txtCredits.Name = "txtCredits";
            this.txtCredits.ReadOnly = true;
            this.txtCredits.Size = new System.Drawing.Size(122, 23);
            this.txtCredits.TabIndex = 8;
            this.txtCredits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDiscounts
            // 
            this.lblDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscounts.Location = new System.Drawing.Point(440, 274);
            this.lblDiscounts.Name = "lblDiscounts";
            this.lblDiscounts.Size = new System.Drawing.Size(163, 18);
            this.lblDiscounts.TabIndex = 22;
            this.lblDiscounts.Text = "Discounts && Coupons";
            this.lblDiscounts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiscounts
            // 
            this.txtDiscounts.BackColor = System.Drawing.Color.White;
            this.txtDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscounts.Location = new System.Drawing.Point(607, 271);
            this.txtDiscounts.Name = "txtDiscounts";
            this.txtDiscounts.ReadOnly = true;
            this.txtDiscounts.Size = new System.Drawing.Size(122, 23);
            this.txtDiscounts.TabIndex = 9;
            this.txtDiscounts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInvoicePayments
            // 
            this.lblInvoicePayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoicePayments.Location = new System.Drawing.Point(460, 372);
            this.lblInvoicePayments.Name = "lblInvoicePayments";
            this.lblInvoicePayments.Size = new System.Drawing.Size(140, 18);
            this.lblInvoicePayments.TabIndex = 24;
            this.lblInvoicePayments.Text = "Invoice Payments";
            this.lblInvoicePayments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInvoicePayments
            // 
            this.txtInvoicePayments.BackColor = System.Drawing.Color.White;
            this.txtInvoicePayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInvoicePayments.Location = new System.Drawing.Point(607, 368);
            this.txtInvoicePayments.Name = "txtInvoicePayments";
            this.txtInvoicePayments.ReadOnly = true;
            this.txtInvoicePayments.Size = new System.Drawing.Size(122, 23);
            this.txtInvoicePayments.TabIndex = 11;
            this.txtInvoicePayments.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOnAccount
            // 
            this.txtOnAccount.BackColor = System.Drawing.Color.White;
            this.txtOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOnAccount.Location = new System.Drawing.Point(807, 261);
            this.txtOnAccount.Name = "txtOnAccount";
            this.txtOnAccount.ReadOnly = true;
            this.txtOnAccount.Size = new System.Drawing.Size(85, 23);
            this.txtOnAccount.TabIndex = 17;
            // 
            // lblOnAccount
            // 
            this.lblOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnAccount.Location = new System.Drawing.Point(790, 240);
            this.lblOnAccount.Name = "lblOnAccount";
            this.lblOnAccount.Size = new System.Drawing.Size(114, 18);
            this.lblOnAccount.TabIndex = 68;
            this.lblOnAccount.Text = "On Account";
            this.lblOnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtUnknown
            // 
            this.txtUnknown.BackColor = System.Drawing.Color.White;
            this.txtUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUnknown.Location = new System.Drawing.Point(807, 406);
            this.txtUnknown.Name = "txtUnknown";
            this.txtUnknown.ReadOnly = true;
            this.txtUnknown.Size = new System.Drawing.Size(85, 23);
            this.txtUnknown.TabIndex = 20;
            // 
            // lblUnknown
            // 
            this.lblUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnknown.Location = new System.Drawing.Point(796, 385);
            this.lblUnknown.Name = "lblUnknown";
            this.lblUnknown.Size = new System.Drawing.Size(98, 18);
            this.lblUnknown.TabIndex = 67;
            this.lblUnknown.Text = "Unknown";
            this.lblUnknown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblNetSales
            // 
            this.lblNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetSales.Location = new System.Drawing.Point(498, 340);
            this.lblNetSales.Name = "lblNetSales";
            this.lblNetSales.Size = new System.Drawing.Size(102, 16);
            this.lblNetSales.TabIndex = 66;
            this.lblNetSales.Text = "Net Sales";
            this.lblNetSales.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNetSales
            // 
            this.txtNetSales.BackColor = System.Drawing.Color.White;
            this.txtNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetSales.Location = new System.Drawing.Point(606, 337);
            this.txtNetSales.Name = "txtNetSales";
            this.txtNetSales.ReadOnly = true;
            this.txtNetSales.Size = new System.Drawing.Size(124, 23);
            this.txtNetSales.TabIndex = 10;
            this.txtNetSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGiftCertificates
            // 
            this.txtGiftCertificates.BackColor = System.Drawing.Color.White;
            this.txtGiftCertificates.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGiftCertificates.Location = new System.Drawing.Point(807, 310);
            this.txtGiftCertificates.Name = "txtGiftCertificates";
            this.txtGiftCertificates.ReadOnly = true;
            this.txtGiftCertificates.Size = new System.Drawing.Size(85, 23);
            this.txtGiftCertificates.TabIndex = 18;
            // 
            // lblGiftCertificates
            // 
            this.lblGiftCertificates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGiftCertificates.Location = new System.Drawing.Point(790, 288);
            this.lblGiftCertificates.Name = "lblGiftCertificates";
            this.lblGiftCertificates.Size = new System.Drawing.Size(114, 18);
            this.lblGiftCertificates.TabIndex = 65;
            this.lblGiftCertificates.Text = "Gift Certificates";
            this.lblGiftCertificates.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAchPayments
            // 
            this.txtAchPayments.BackColor = System.Drawing.Color.White;
            this.txtAchPayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAchPayments.Location = new System.Drawing.Point(807, 144);
            this.txtAchPayments.Name = "txtAchPayments";
            this.txtAchPayments.ReadOnly = true;
            this.txtAchPayments.Size = new System.Drawing.Size(85, 23);
            this.txtAchPayments.TabIndex = 15;
            // 
            // lblAchFunds
            // 
            this.lblAchFunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAchFunds.Location = new System.Drawing.Point(795, 121);
            this.lblAchFunds.Name = "lblAchFunds";
            this.lblAchFunds.Size = new System.Drawing.Size(110, 18);
            this.lblAchFunds.TabIndex = 64;
            this.lblAchFunds.Text = "EFT Sales";
            this.lblAchFunds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCreditCardSales
            // 
            this.txtCreditCardSales.BackColor = System.Drawing.Color.White;
            this.txtCreditCardSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCreditCardSales.Location = new System.Drawing.Point(807, 210);
            this.txtCreditCardSales.Name = "txtCreditCardSales";
            this.txtCreditCardSales.ReadOnly = true;
            this.txtCreditCardSales.Size = new System.Drawing.Size(85, 23);
            this.txtCreditCardSales.TabIndex = 16;
            // 
            // lblCreditCardSales
            // 
            this.lblCreditCardSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditCardSales.Location = new System.Drawing.Point(796, 173);
            this.lblCreditCardSales.Name = "lblCreditCardSales";
            this.lblCreditCardSales.Size = new System.Drawing.Size(108, 34);
            this.lblCreditCardSales.TabIndex = 63;
            this.lblCreditCardSales.Text = "Credit / Debit Cards";
            this.lblCreditCardSales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCashPayments
            // 
            this.txtCashPayments.BackColor = System.Drawing.Color.White;
            this.txtCashPayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCashPayments.Location = new System.Drawing.Point(807, 40);
            this.txtCashPayments.Name = "txtCashPayments";
            this.txtCashPayments.ReadOnly = true;
            this.txtCashPayments.Size = new System.Drawing.Size(85, 23);
            this.txtCashPayments.TabIndex = 13;
            // 
            // lblCashPayment
            // 
            this.lblCashPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCashPayment.Location = new System.Drawing.Point(792, 19);
            this.lblCashPayment.Name = "lblCashPayment";
            this.lblCashPayment.Size = new System.Drawing.Size(115, 16);
            this.lblCashPayment.TabIndex = 61;
            this.lblCashPayment.Text = "Cash Payments";
            this.lblCashPayment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalChecks
            // 
            this.txtTotalChecks.BackColor = System.Drawing.Color.White;
            this.txtTotalChecks.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalChecks.Location = new System.Drawing.Point(807, 92);
            this.txtTotalChecks.Name = "txtTotalChecks";
            this.txtTotalChecks.ReadOnly = true;
            this.txtTotalChecks.Size = new System.Drawing.Size(85, 23);
            this.txtTotalChecks.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(796, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 18);
            this.label2.TabIndex = 70;
            this.label2.Text = "Checks";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(460, 409);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 18);
            this.label1.TabIndex = 72;
            this.label1.Text = "Net Transactions";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalTransactions
            // 
            this.txtTotalTransactions.BackColor = System.Drawing.Color.White;
            this.txtTotalTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalTransactions.Location = new System.Drawing.Point(607, 405);
            this.txtTotalTransactions.Name = "txtTotalTransactions";
            this.txtTotalTransactions.ReadOnly = true;
            this.txtTotalTransactions.Size = new System.Drawing.Size(122, 23);
            this.txtTotalTransactions.TabIndex = 12;
            this.txtTotalTransactions.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtStartDate
            // 
            this.txtStartDate.BackColor = System.Drawing.Color.White;
            this.txtStartDate.Location = new System.Drawing.Point(328, 42);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.ReadOnly = true;
            this.txtStartDate.Size = new System.Drawing.Size(95, 20);
            this.txtStartDate.TabIndex = 2;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartDate.Location = new System.Drawing.Point(325, 21);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(98, 18);
            this.lblStartDate.TabIndex = 74;
            this.lblStartDate.Text = "Start Date";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtEndDate
            // 
            this.txtEndDate.BackColor = System.Drawing.Color.White;
            this.txtEndDate.Location = new System.Drawing.Point(328, 88);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.ReadOnly = true;
            this.txtEndDate.Size = new System.Drawing.Size(95, 20);
            this.txtEndDate.TabIndex = 3;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndDate.Location = new System.Drawing.Point(325, 66);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(98, 18);
            this.lblEndDate.TabIndex = 76;
            this.lblEndDate.Text = "End Date";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblStation
            // 
            this.lblStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStation.Location = new System.Drawing.Point(71, 65);
            this.lblStation.Name = "lblStation";
            this.lblStation.Size = new System.Drawing.Size(154, 19);
            this.lblStation.TabIndex = 78;
            this.lblStation.Text = "Selected Station";
            this.lblStation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStation.Click += new System.EventHandler(this.lblStation_Click);
            // 
            // cbxStation
            // 
            this.cbxStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxStation.FormattingEnabled = true;
            this.cbxStation.Location = new System.Drawing.Point(16, 87);
            this.cbxStation.Name = "cbxStation";
            this.cbxStation.Size = new System.Drawing.Size(276, 21);
            this.cbxStation.TabIndex = 1;
            this.cbxStation.SelectedIndexChanged += new System.EventHandler(this.cbxStation_SelectedIndexChanged);
            // 
            // btnRefreshReport
            // 
            this.btnRefreshReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshReport.Location = new System.Drawing.Point(161, 575);
            this.btnRefreshReport.Name = "btnRefreshReport";
            this.btnRefreshReport.Size = new System.Drawing.Size(113, 65);
            this.btnRefreshReport.TabIndex = 21;
            this.btnRefreshReport.Text = "Refresh Report";
            this.btnRefreshReport.UseVisualStyleBackColor = true;
            this.btnRefreshReport.Click += new System.EventHandler(this.btnRefreshReport_Click);
            // 
            // lblMembersName
            // 
            this.lblMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMembersName.Location = new System.Drawing.Point(13, 16);
            this.lblMembersName.Name = "lblMembersName";
            this.lblMembersName.Size = new System.Drawing.Size(292, 19);
            this.lblMembersName.TabIndex = 80;
            this.lblMembersName.Text = "Selected Member";
            this.lblMembersName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMembersName
            // 
            this.txtMembersName.BackColor = System.Drawing.Color.White;
            this.txtMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMembersName.Location = new System.Drawing.Point(8, 42);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.ReadOnly = true;
            this.txtMembersName.Size = new System.Drawing.Size(297, 22);
            this.txtMembersName.TabIndex = 0;
            this.txtMembersName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbxFilters
            // 
            this.gbxFilters.Controls.Add(this.btnChangeFilters);
            this.gbxFilters.Controls.Add(this.lblMembersName);
            this.gbxFilters.Controls.Add(this.txtMembersName);
            this.gbxFilters.Controls.Add(this.txtEndDate);
            this.gbxFilters.Controls.Add(this.cbxStation);
            this.gbxFilters.Controls.Add(this.lblEndDate);
            this.gbxFilters.Controls.Add(this.lblStation);
            this.gbxFilters.Controls.Add(this.txtStartDate);
            this.gbxFilters.Controls.Add(this.lblStartDate);
            this.gbxFilters.Location = new System.Drawing.Point(200, 444);
            this.gbxFilters.Name = "gbxFilters";
            this.gbxFilters.Size = new System.Drawing.Size(576, 120);
            this.gbxFilters.TabIndex = 82;
            this.gbxFilters.TabStop = false;
            this.gbxFilters.Text = "Filters";
            // 
            // btnChangeFilters
            // 
            this.btnChangeFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeFilters.Location = new System.Drawing.Point(454, 37);
            this.btnChangeFilters.Name = "btnChangeFilters";
            this.btnChangeFilters.Size = new System.Drawing.Size(102, 71);
            this.btnChangeFilters.TabIndex = 4;
            this.btnChangeFilters.Text = "Change Filters";
            this.btnChangeFilters.UseVisualStyleBackColor = true;
            this.btnChangeFilters.Click += new System.EventHandler(this.btnChangeFilters_Click);
            // 
            // txtCoupons
            // 
            this.txtCoupons.BackColor = System.Drawing.Color.White;
            this.txtCoupons.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCoupons.Location = new System.Drawing.Point(807, 358);
            this.txtCoupons.Name = "txtCoupons";
            this.txtCoupons.ReadOnly = true;
            this.txtCoupons.Size = new System.Drawing.Size(85, 23);
            this.txtCoupons.TabIndex = 19;
            // 
            // lblCoupons
            // 
            this.lblCoupons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoupons.Location = new System.Drawing.Point(796, 336);
            this.lblCoupons.Name = "lblCoupons";
            this.lblCoupons.Size = new System.Drawing.Size(98, 19);
            this.lblCoupons.TabIndex = 84;
            this.lblCoupons.Text = "Coupons";
            this.lblCoupons.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblSalesAndTax
            // 
            this.lblSalesAndTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesAndTax.Location = new System.Drawing.Point(460, 243);
            this.lblSalesAndTax.Name = "lblSalesAndTax";
            this.lblSalesAndTax.Size = new System.Drawing.Size(140, 18);
            this.lblSalesAndTax.TabIndex = 86;
            this.lblSalesAndTax.Text = "Sales Plus Tax";
            this.lblSalesAndTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSalePlusTax
            // 
            this.txtSalePlusTax.BackColor = System.Drawing.Color.White;
            this.txtSalePlusTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalePlusTax.Location = new System.Drawing.Point(608, 239);
            this.txtSalePlusTax.Name = "txtSalePlusTax";
            this.txtSalePlusTax.ReadOnly = true;
            this.txtSalePlusTax.Size = new System.Drawing.Size(122, 23);
            this.txtSalePlusTax.TabIndex = 7;
            this.txtSalePlusTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmTotalSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(987, 662);
            this.ControlBox = false;
            this.Controls.Add(this.lblSalesAndTax);
            this.Controls.Add(this.txtSalePlusTax);
            this.Controls.Add(this.txtCoupons);
            this.Controls.Add(this.lblCoupons);
            this.Controls.Add(this.gbxFilters);
            this.Controls.Add(this.btnRefreshReport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTotalTransactions);
            this.Controls.Add(this.txtTotalChecks);
            this.Controls.Add(this.lblNetSales);
            this.Controls.Add(this.txtNetSales);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOnAccount);
            this.Controls.Add(this.lblOnAccount);
            this.Controls.Add(this.txtUnknown);
            this.Controls.Add(this.lblUnknown);
            this.Controls.Add(this.txtGiftCertificates);
            this.Controls.Add(this.lblGiftCertificates);
            this.Controls.Add(this.txtAchPayments);
            this.Controls.Add(this.lblAchFunds);
            this.Controls.Add(this.txtCreditCardSales);
            this.Controls.Add(this.lblCreditCardSales);
            this.Controls.Add(this.txtCashPayments);
            this.Controls.Add(this.lblCashPayment);
            this.Controls.Add(this.lblInvoicePayments);
            this.Controls.Add(this.txtInvoicePayments);
            this.Controls.Add(this.lblDiscounts);
            this.Controls.Add(this.txtDiscounts);
            this.Controls.Add(this.lblCredits);
            this.Controls.Add(this.txtCredits);
            this.Controls.Add(this.lblSalesTax);
            this.Controls.Add(this.txtSalesTax);
            this.Controls.Add(this.lblTotalSales);
            this.Controls.Add(this.txtTotalSales);
            this.Controls.Add(this.lblFees);
            this.Controls.Add(this.txtTotalFees);
            this.Controls.Add(this.lblTotalGuestPasses);
            this.Controls.Add(this.txtTotalGuestPassSales);
            this.Controls.Add(this.lblTotalInventory);
            this.Controls.Add(this.txtTotalInventory);
            this.Controls.Add(this.lblInitiationFees);
            this.Controls.Add(this.txtTotalInitiationFees);
            this.Controls.Add(this.lblTotalMembershipSales);
            this.Controls.Add(this.txtTotalMembershipSales);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnExportData);
            this.Controls.Add(this.lstSales);
            this.Name = "frmTotalSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Total Sales";
            this.gbxFilters.ResumeLayout(false);
            this.gbxFilters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Fills the station combo with an ALL entry followed by one entry per Settings row of the
        /// current club, leaving out rows whose RegistrationID equals the fixed literal in the
        /// query. Each station's description comes from a separate Stations query; a StationID with
        /// no Stations row is left out, and two Settings rows with the same StationID give two
        /// entries.
        /// </summary>
        private void PopulateStations()
        {
            _Workstation sta;
            sta.station = "ALL";
            sta.stationID = 0;
            // The ALL entry is added first, so it sits at index 0, the index selected at the end.
            cbxStation.Items.Add(sta);
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from Settings Where RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO' AND ClubID = ");
            sb.Append(CSGlobals.ClubID);
            DataSet ds = CSDatabase.GetDataSet("settings", sb.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                int stationID = 0;
                DataSet dsStation = null;
                for (int s = 0; s < ds.Tables[0].Rows.Count; s++)
                {
                    // The unboxing cast expects StationID to hold a non-null int.
                    stationID = (int)ds.Tables[0].Rows[s]["StationID"];
                    // The builder is reused, so it is emptied first to keep the Settings query
                    // text out of the Stations query.
                    sb.Remove(0, sb.Length);
                    sb.Append("Select * from Stations Where StationID = ");
                    sb.Append(stationID);
                    dsStation = CSDatabase.GetDataSet("station", sb.ToString());
                    if (dsStation != null && dsStation.Tables[0].Rows.Count > 0)
                    {
                        _Workstation station;
                        station.stationID = stationID;
                        station.station = dsStation.Tables[0].Rows[0]["Description"].ToString();
                        cbxStation.Items.Add(station);
                    }
                }
            }
            // Selecting index 0 fires SelectedIndexChanged, which stores the ALL entry's stationID
            // of 0.
            cbxStation.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the filter dialog, copies its start date, end date and member ID into fields,
        /// mirrors them in the read-only filter boxes, and rebuilds the report. Called from the
        /// constructor and from Change Filters, so every filter change ends in a fresh query.
        /// </summary>
        private void GetMemberAndDate()
        {
            frmChooseMemberAndDate cdMem = new frmChooseMemberAndDate();
            cdMem.ShowDialog();
            _SelectedStartDate = cdMem.SelectedStartDate;
            _SelectedEndDate = cdMem.SelectedEndDate;
            _SelectedMemberID = cdMem.SelectedMemberID;
            // Uses the same GetDate conversion that RefreshReport puts into the query, so the
            // boxes show the bounds the query uses.
            txtStartDate.Text = CSUtilities.FormatDate(CSUtilities.GetDate(_SelectedStartDate).ToString());
            txtEndDate.Text = CSUtilities.FormatDate(CSUtilities.GetDate(_SelectedEndDate).ToString());
            // A member ID of "0" selects every member; any other value must parse as an int or
            // Convert.ToInt32 throws.
            if (_SelectedMemberID.CompareTo("0") != 0)
            {
                txtMembersName.Text = CSUtilities.GetMembersName(Convert.ToInt32(_SelectedMemberID));
            }
            else
            {
                txtMembersName.Text = "ALL MEMBERS";
            }
            RefreshReport();
        }

        /// <summary>
        /// Rebuilds every total from scratch. It clears fields, lists and boxes, queries
        /// GeneralLedger for non-voided rows in the date range with the optional member, station
        /// and club filters, then classifies each row by the table it links to and its sales type.
        /// Afterwards it fills the list with one row per membership type, one per inventory
        /// description and three fixed rows, and writes all totals to the text boxes. With no rows
        /// it shows a message and leaves the zeros ClearTotals set.
        /// </summary>
        private void RefreshReport()
        {
            ClearTotals();
            // The list is emptied so a rerun replaces the previous rows instead of appending to
            // them.
            if (lstSales.Items.Count > 0)
                lstSales.Items.Clear();
            int ledAmount = 0;
            string transactionID = "0";
            // Compared with the first row's TransactionID so that transaction's payments are
            // looked up, unless the first ID happens to equal this value.
            string previousTransactionID = "9999999";
            string salesType = "0";
            int linkedID = 0;
            string linkID = "0";
            string memberType = "0";
            // Default labels; they are reassigned per row when a plan, member type or item lookup
            // succeeds.
            string membershipType = "Membership";
            string inventoryItem = "Inventory Item";
            StringBuilder sb = new StringBuilder();
            StringBuilder sq1 = new StringBuilder();
            // Both date bounds are inclusive (>= and <=), and voided sales are excluded in the
            // query rather than in the loop.
            sb.Append("Select * from GeneralLedger Where DateSold >= ");
            sb.Append(CSUtilities.GetDate(_SelectedStartDate));
            sb.Append(" AND DateSold <= ");
            sb.Append(CSUtilities.GetDate(_SelectedEndDate));
            sb.Append(" AND SalesTypeID <> ");
            sb.Append(CSUtilities.VOIDED_SALE);
            // The member ID is converted to int before it enters the query, so a non-numeric ID
            // throws here.
            if (_SelectedMemberID != "0")
            {
                sb.Append(" AND MemberID = ");
                sb.Append(Convert.ToInt32(_SelectedMemberID));
            }

            if (_SelectedStationID != 0)
            {
                sb.Append(" AND StationID = ");
                sb.Append(_SelectedStationID);
            }

            int selectedClubID = 0;
            // In a multi-club setup the club picker opens on every refresh, including the first
            // one run from the constructor; a returned ClubID of 0 adds no club condition.
            if(CSGlobals.IsMultiClub)
            {
                frmSelectClub f = new frmSelectClub();
                f.ShowDialog();       
                selectedClubID = f.ClubID;
            }

            if(selectedClubID != 0)
            {
                sb.Append(" AND ClubID = ");
                sb.Append(selectedClubID);
            }
            
            // Ordering by transactionID keeps all ledger rows of one transaction next to each
            // other, which the payment lookup below depends on.
            sb.Append(" ORDER BY transactionID");

            DataSet ds = CSDatabase.GetDataSet("GL", sb.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // The wait cursor is reset only at the end of this branch; the no-records branch
                // never sets it.
                this.Cursor = Cursors.WaitCursor;
                DataSet dsPlan = null;
                DataSet dsMemberType = null;
                DataSet dsItem = null;
                DataSet dsTrPay = null;
                StringBuilder sbPayments = new StringBuilder();
                int paymentMethodID = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // TableToLinkTo selects the branch below: membership plans, inventory items,
                    // or any other table; LinkedTableID is the plan or item ID used in the lookup.
                    linkedID = (int)ds.Tables[0].Rows[i]["TableToLinkTo"];
                    linkID = ds.Tables[0].Rows[i]["LinkedTableID"].ToString();
                    salesType = ds.Tables[0].Rows[i]["SalesTypeID"].ToString();
                    transactionID = ds.Tables[0].Rows[i]["TransactionID"].ToString();
                    // The unboxing cast expects TotalAmount to be a non-null int.
                    ledAmount = (int)ds.Tables[0].Rows[i]["TotalAmount"];
                    
                    // Stored signs are normalized: every amount is first made non-negative, then
                    // refund, tax refund and discount rows are made negative. For example
                    // TotalAmount -500 on a refund row becomes 500 and then -500, while -300 on an
                    // ordinary sale row ends as 300.
                    if (ledAmount < 0)
                        ledAmount *= -1;
                    if ((salesType == CSUtilities.REFUND) ||
                        (salesType == CSUtilities.TAX_REFUND) ||
                        (salesType == CSUtilities.DISCOUNT))
                    {
                        if (ledAmount > 0)
                            ledAmount *= -1;
                    }

                    // Rows linked to membership plans are split into two groups. Dues go by member
                    // type. Tax, tax refund, discount and initiation fee rows fall to the else
                    // branch, where only the listed sales types add to a total. Any other type in
                    // that branch, including DISCOUNT, is counted nowhere.
                    if (linkedID == CSConstants.MEMBERSHIPPLANS_TABLE_LINK_ID)
                    {
                        // Every amount added to _MembershipDues here is also added to exactly one
                        // per-type entry, so the per-type amounts always sum to _MembershipDues;
                        // the printed membership total relies on this.
                        if (salesType != CSUtilities.TAX_REFUND && salesType != CSUtilities.SALES_TAX &&
                            salesType != CSUtilities.DISCOUNT && salesType != CSUtilities.INITIATION_FEE)
                        {
                            //Get the membership plan and membership type to
                            //accumulate totals by type
                            _MembershipDues += ledAmount;

                            sq1.Remove(0, sq1.Length);
                            sq1.Append("Select * from MembershipPlan Where PlanID = ");
                            sq1.Append(linkID);
                            // The plan lookup chooses the label: a missing plan or a MemberTypeID
                            // of 0 gives Membership, otherwise the MemberType description is used.
                            dsPlan = CSDatabase.GetDataSet("plan", sq1.ToString());
                            if (dsPlan != null && dsPlan.Tables[0].Rows.Count > 0)
                            {
                                memberType = dsPlan.Tables[0].Rows[0]["MemberTypeID"].ToString();
                                if (memberType.CompareTo("0") == 0)
                                {
                                    membershipType = "Membership";
                                }
                                else
                                {
                                    sq1.Remove(0, sq1.Length);
                                    sq1.Append("Select * from MemberType Where MemberTypeID = ");
                                    sq1.Append(memberType);
                                    dsMemberType = CSDatabase.GetDataSet("member type", sq1.ToString());
                                    if (dsMemberType != null && dsMemberType.Tables[0].Rows.Count > 0)
                                    {
                                        membershipType = dsMemberType.Tables[0].Rows[0]["Description"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                membershipType = "Membership";
                            }
                            // Linear search by label. _MembershipObject is a struct, so the
                            // ArrayList hands out a copy; the updated copy must be written back at
                            // index t or the addition is lost.
                            bool found = false;
                            for (int t = 0; t < _MembershipItems.Count; t++)
                            {
                                _MembershipObject membershipItem = (_MembershipObject)_MembershipItems[t];
                                if (membershipItem.membershipType.CompareTo(membershipType) == 0)
                                {
                                    found = true;
                                    membershipItem.amount += ledAmount;
                                    _MembershipItems[t] = membershipItem;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                // The first row of a new type starts its entry with that row's
                                // amount, which is negative for a refund row.
                                _MembershipObject membershipItem;
                                membershipItem.membershipType = membershipType;
                                membershipItem.amount = ledAmount;
                                _MembershipItems.Add(membershipItem);
                            }
                        }
                        else
                        {
                            if (salesType == CSUtilities.INITIATION_FEE)
                            {
                                _InitiationFees += ledAmount;
                            }
                            else if (salesType == CSUtilities.GUEST_PASSES)
                            {
                                _GuestPasses += ledAmount;
                            }
                            else if (salesType == CSUtilities.CREDIT)
                            {
                                _Credits += ledAmount;
                            }
                            else if (salesType == CSUtilities.INVOICE_PAYMENT)
                            {
                                _InvoicePayments += ledAmount;
                            }
                            else if (salesType == CSUtilities.SALES_TAX ||
                                salesType == CSUtilities.TAX_REFUND)
                            {
                                // Tax refund amounts are already negative here, so adding them
                                // lowers the tax total: 700 in tax and a 100 refund leave 600.
                                _SalesTax += ledAmount;
                            }
                            else if (salesType == CSUtilities.FEE)
                            {
                                _Fees += ledAmount;
                            }
                        }
                    }
                    else if (linkedID == CSConstants.INVENTORYITEMS_TABLE_LINK_ID)
                    {
                        // Every non-tax inventory row counts toward _InventorySales and toward one
                        // per-description entry, mirroring the membership branch, so the item
                        // amounts sum to _InventorySales.
                        if (salesType != CSUtilities.TAX_REFUND && salesType != CSUtilities.SALES_TAX)
                        {
                            _InventorySales += ledAmount;
                            //Get the inventory item to accumulate totals by
                            //inventory item
                            sq1.Remove(0, sq1.Length);
                            sq1.Append("Select * from InventoryItems Where ItemID = ");
                            sq1.Append(linkID);
                            dsItem = CSDatabase.GetDataSet("item", sq1.ToString());
                            // Reset on each row, so a failed item lookup falls back to the generic
                            // label instead of the previous row's description.
                            inventoryItem = "Inventory Item";
                            if (dsItem != null && dsItem.Tables[0].Rows.Count > 0)
                            {
                                inventoryItem = dsItem.Tables[0].Rows[0]["Description"].ToString();
                            }
                            bool found = false;
                            for (int t = 0; t < _InventoryItems.Count; t++)
                            {
                                // Same copy-and-write-back pattern as the membership list, because
                                // _InventoryObject is also a struct.
                                _InventoryObject itm = (_InventoryObject)_InventoryItems[t];
                                if (itm.description.CompareTo(inventoryItem) == 0)
                                {
                                    found = true;
                                    itm.amount += ledAmount;
                                    _InventoryItems[t] = itm;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                _InventoryObject itm;
                                itm.description = inventoryItem;
                                itm.amount = ledAmount;
                                _InventoryItems.Add(itm);
                            }
                        }
                        else
                        {
                            if (salesType == CSUtilities.CREDIT)
                            {
                                _Credits += ledAmount;
                            }
                            else if (salesType == CSUtilities.INVOICE_PAYMENT)
                            {
                                _InvoicePayments += ledAmount;
                            }
                            else if (salesType == CSUtilities.SALES_TAX ||
                                salesType == CSUtilities.TAX_REFUND)
                            {
                                _SalesTax += ledAmount;
                            }
                            else if (salesType == CSUtilities.FEE)
                            {
                                _Fees += ledAmount;
                            }
                        }
                    }
                    else
                    {
                        // Rows linked to any other table contribute only to fees, invoice payments
                        // or credits; other sales types here add to no total.
                        if (salesType == CSUtilities.FEE)
                        {
                            _Fees += ledAmount;
                        }
                        else if (salesType == CSUtilities.INVOICE_PAYMENT)
                        {
                            _InvoicePayments += ledAmount;
                        }
                        else if (salesType == CSUtilities.CREDIT)
                        {
                            _Credits += ledAmount;
                        }
                    }

                    //Get the information from the transaction payments to accumulate
                    //totals by payment type
                    if (previousTransactionID == transactionID)
                        continue;
                    // Payments are read once per transaction: the check just above skips later
                    // rows of a transaction already handled, after their ledger amounts have been
                    // counted. This relies on the ORDER BY; if rows of one transaction were not
                    // adjacent, its payments would be counted again.
                    previousTransactionID = transactionID;
                    sbPayments.Remove(0, sbPayments.Length);
                    sbPayments.Append("Select * From TransactionPayments WHERE TransactionID = ");
                    sbPayments.Append(transactionID);
                    dsTrPay = CSDatabase.GetDataSet("transaction payments", sbPayments.ToString());
                    if (dsTrPay != null && dsTrPay.Tables[0].Rows.Count > 0)
                    {
                        paymentMethodID = 0;
                        // ledAmount is reused for payment amounts; this row's ledger value has
                        // already been added, and the next row reassigns it.
                        ledAmount = 0;
                        for (int p = 0; p < dsTrPay.Tables[0].Rows.Count; p++)
                        {
                            // The unboxing casts expect PaymentAmount and PaymentMethodID to hold
                            // non-null ints.
                            ledAmount = (int)dsTrPay.Tables[0].Rows[p]["PaymentAmount"];
                            paymentMethodID = (int)dsTrPay.Tables[0].Rows[p]["PaymentMethodID"];
                            // Each payment row adds its PaymentAmount, with its stored sign, to
                            // one bucket chosen by PaymentMethodID; IDs 3 and 7 share the
                            // credit/debit card total, and any ID without a case lands in
                            // _TotalUnknown.
                            switch (paymentMethodID)
                            {
                                case 1: _TotalCashSales += ledAmount;
                                    break;
                                case 2: _TotalCheckSales += ledAmount;
                                    break;
                                case 10: _TotalAchSales += ledAmount;
                                    break;
                                case 3: _TotalCreditCardSales += ledAmount;
                                    break;
                                case 7: _TotalCreditCardSales += ledAmount;
                                    break;
                                case 5: _TotalGiftCertificates += ledAmount;
                                    break;
                                case 11: _TotalSalesDiscounts += ledAmount;
                                    break;
                                case 4: _TotalOnAccount += ledAmount;
                                    break;
                                case 6: _TotalCoupons += ledAmount;
                                    break;
                                default: _TotalUnknown += ledAmount;
                                    break;
                            }
                        }
                    }
                }

                //Present the membership dues, fees
                string[] str = new string[2];
                // List rows are written in a fixed order: membership types, inventory
                // descriptions, then initiation fees, guest passes and invoice payments; export
                // later reads them back in this order.
                foreach (_MembershipObject mem in _MembershipItems)
                {
                    str[0] = mem.membershipType;
                    str[1] = CSUtilities.FormatNumberToMoney(mem.amount, true, true);
                    ListViewItem lvM = new ListViewItem(str);
                    lstSales.Items.Add(lvM);
                }
                foreach (_InventoryObject inv in _InventoryItems)
                {
                    str[0] = inv.description;
                    str[1] = CSUtilities.FormatNumberToMoney(inv.amount, true, true);
                    ListViewItem lvI = new ListViewItem(str);
                    lstSales.Items.Add(lvI);
                }

                str[0] = "Initiation fees";
                str[1] = CSUtilities.FormatNumberToMoney(_InitiationFees, true, true);
                ListViewItem lvIt = new ListViewItem(str);
                lstSales.Items.Add(lvIt);
                str[0] = "Guest Passes";
                str[1] = CSUtilities.FormatNumberToMoney(_GuestPasses, true, true);
                ListViewItem lv2 = new ListViewItem(str);
                lstSales.Items.Add(lv2);
                str[0] = "Invoice Payments";
                str[1] = CSUtilities.FormatNumberToMoney(_InvoicePayments, true, true);
                ListViewItem lv3 = new ListViewItem(str);
                lstSales.Items.Add(lv3);

                //Now present the totals
                txtTotalMembershipSales.Text = CSUtilities.FormatNumberToMoney(_MembershipDues, true, true);
                txtTotalInitiationFees.Text = CSUtilities.FormatNumberToMoney(_InitiationFees, true, true);
                txtTotalInventory.Text = CSUtilities.FormatNumberToMoney(_InventorySales, true, true);
                txtTotalGuestPassSales.Text = CSUtilities.FormatNumberToMoney(_GuestPasses, true, true);
                txtTotalFees.Text = CSUtilities.FormatNumberToMoney(_Fees,true, true);
                // Total sales leaves out sales tax, credits and invoice payments.
                _TotalSales = _MembershipDues + _InitiationFees + _InventorySales + _GuestPasses + _Fees;
                txtTotalSales.Text = CSUtilities.FormatNumberToMoney(_TotalSales, true, true);
                // Example: total sales of 10000 and tax of 700 show as 10700.
                txtSalePlusTax.Text = CSUtilities.FormatNumberToMoney((_TotalSales + _SalesTax), true, true);
                txtSalesTax.Text = CSUtilities.FormatNumberToMoney(_SalesTax,true , true);
                txtCredits.Text = CSUtilities.FormatNumberToMoney(_Credits, true, true);
                // The discount box shows discounts and coupons together, while the coupon box
                // further down shows coupons alone.
                txtDiscounts.Text = CSUtilities.FormatNumberToMoney((_TotalSalesDiscounts + _TotalCoupons), true, true);
                txtInvoicePayments.Text = CSUtilities.FormatNumberToMoney(_InvoicePayments, true , true);
                // Example: total sales 10000, discounts 500, coupons 200, tax 700 and credits 300
                // give 10000 - 500 - 200 + 700 - 300 = 9700.
                _NetSales = _TotalSales - _TotalSalesDiscounts - _TotalCoupons + _SalesTax -  _Credits;
                txtNetSales.Text = CSUtilities.FormatNumberToMoney(_NetSales, true , true);
                // Net transactions adds invoice payments to net sales; with 9700 net and 1000 in
                // invoice payments the box shows 10700.
                int total = _NetSales + _InvoicePayments;
                txtTotalTransactions.Text = CSUtilities.FormatNumberToMoney(total, true, true);
                //Now present the payment information
                txtCashPayments.Text = CSUtilities.FormatNumberToMoney(_TotalCashSales, true, true);
                txtTotalChecks.Text = CSUtilities.FormatNumberToMoney(_TotalCheckSales, true, true);
                txtCreditCardSales.Text = CSUtilities.FormatNumberToMoney(_TotalCreditCardSales, true, true);
                txtAchPayments.Text = CSUtilities.FormatNumberToMoney(_TotalAchSales, true, true);
                txtOnAccount.Text = CSUtilities.FormatNumberToMoney(_TotalOnAccount, true, true);
                txtCoupons.Text = CSUtilities.FormatNumberToMoney(_TotalCoupons, true, true);
                txtGiftCertificates.Text = CSUtilities.FormatNumberToMoney(_TotalGiftCertificates, true, true);
                txtUnknown.Text = CSUtilities.FormatNumberToMoney(_TotalUnknown, true, true);
                this.Cursor = Cursors.Default;
            }
            else
            {
                // ClearTotals has already zeroed every field and box, so print and export after
                // this show zeros.
                MessageBox.Show("No records found");
            }
        }

        /// <summary>
        /// Returns true only when the chosen path is longer than three characters. A cancelled
        /// dialog returns false. The chosen name is kept in _FileName,
        /// which View Report also reads.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
            
            // A cancelled dialog leaves _FileName as it was, so the path from an earlier export
            // stays available to View Report.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;
            _FileName = saveFileDialog.FileName;
            if (_FileName.Length > 3)
                return true;
            else
                return false;
        }


       

        /// <summary>
        /// Export runs only after a file is chosen; the wait cursor set inside ExportData is
        /// restored here, and CSUtilities.ExportComplete receives the chosen path.
        /// </summary>
        private void btnExportData_Click(object sender, System.EventArgs e)
        {
            if (GetFileName())
            {
                ExportData();
                Cursor = Cursors.Default;
                CSUtilities.ExportComplete(_FileName);
            }
        }

        /// <summary>
        /// Writes the report as two-column CSV: a header, one line per list row, then fixed labeled
        /// lines for each total. Amounts are read back from the displayed text, stripped with
        /// RemoveFormatting and re-formatted with FormatCurrency, so the file holds what was last
        /// shown on screen, not the fields. Returns false after showing the exception message if
        /// the file cannot be written.
        /// </summary>
        private bool ExportData()
        {
            StringBuilder sb = new StringBuilder();
            this.Cursor = Cursors.WaitCursor;
            sb.Append("Description,Amount");
            int i = 0;
            string str = "";
            try
            {
                // The using block disposes the writer even when a write throws; the catch below
                // then shows the message.
                using (StreamWriter fs = new StreamWriter(_FileName))
                {
                    fs.WriteLine(sb.ToString());
                    for (i = 0; i < lstSales.Items.Count; i++)
                    {
                        str = lstSales.Items[i].Text;
                        // Commas in a description become spaces so each line keeps exactly two
                        // columns.
                        str = str.Replace(',', ' ');
                        sb.Remove(0, sb.Length);
                        sb.Append(str);
                        sb.Append(",");
                        sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(lstSales.Items[i].SubItems[1].Text).ToString()));
                        fs.WriteLine(sb.ToString());
                    }
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Membership Sales,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalMembershipSales.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Initiation Fees,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalInitiationFees.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Inventory Sales,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalInventory.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Guest Passes,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalGuestPassSales.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0,sb.Length);
                    sb.Append("Total Fees,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalFees.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Sales,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalSales.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Sales Tax,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtSalesTax.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Credits,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtCredits.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    // This line carries the discount box, which holds discounts plus coupons.
                    sb.Append("Discounts,");

                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtDiscounts.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Invoice Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtInvoicePayments.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Net Sales,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtNetSales.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Transactions,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalTransactions.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Cash Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtCashPayments.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Check Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtTotalChecks.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Credit / Debit Card Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtCreditCardSales.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total ACH Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtAchPayments.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total On Account Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtOnAccount.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Gift Certificates,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtGiftCertificates.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    sb.Remove(0, sb.Length);
                    sb.Append("Total Unknown Payments,");
                    sb.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(txtUnknown.Text).ToString()));
                    fs.WriteLine(sb.ToString());
                    fs.Flush();
                    fs.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Prints a report built from the fields rather than the text boxes, so it reflects the
        /// last RefreshReport. Membership types come first, then a total summed here from the
        /// per-type amounts, which equals _MembershipDues; initiation fees, inventory items, guest
        /// passes and the remaining totals and payment buckets follow in a fixed order.
        /// </summary>
        private void btnPrintReport_Click(object sender, System.EventArgs e)
        {
            string hdr = "Total Sales for ";
            // The header repeats the dates as shown in the filter boxes.
            hdr = hdr + txtStartDate.Text + " - " + txtEndDate.Text;
            PrintEngine pe = new PrintEngine(hdr, null);
            int total = 0;
            foreach (_MembershipObject mem in _MembershipItems)
            {
                prtTotalSales p = new prtTotalSales();
                p._Description = mem.membershipType;
                total += mem.amount;
                p._Amount = CSUtilities.FormatNumberToMoney(mem.amount ,true, true);
                pe.AddPrintObject(p);
            }
            prtTotalSales tot = new prtTotalSales();
            tot._Description = "Total Membership Sales";
            tot._Amount = CSUtilities.FormatNumberToMoney(total, true, true);
            pe.AddPrintObject(tot);

            prtTotalSales pin = new prtTotalSales();
            pin._Amount = CSUtilities.FormatNumberToMoney(_InitiationFees, true, true);
            pin._Description = "Initiation Fees";
            pe.AddPrintObject(pin);

            foreach (_InventoryObject inv in _InventoryItems)
            {
                prtTotalSales p = new prtTotalSales();
                p._Description = inv.description;
                p._Amount = CSUtilities.FormatNumberToMoney(inv.amount, true, true);
                pe.AddPrintObject(p);
            }
            prtTotalSales ptg = new prtTotalSales();
            ptg._Description = "Guest Passes";
            ptg._Amount = CSUtilities.FormatNumberToMoney(_GuestPasses, true, true);
            pe.AddPrintObject(ptg);

            prtTotalSales fees = new prtTotalSales();
            fees._Amount = CSUtilities.FormatNumberToMoney(_Fees, true, true);
            fees._Description = "Fees";
            pe.AddPrintObject(fees);
            
            prtTotalSales pts = new prtTotalSales();
            pts._Amount = CSUtilities.FormatNumberToMoney(_TotalSales, true, true);
            pts._Description = "TOTAL SALES";
            pe.AddPrintObject(pts);
            
            prtTotalSales ptt = new prtTotalSales();
            ptt._Description = "Sales Tax";
            ptt._Amount = CSUtilities.FormatNumberToMoney(_SalesTax, true, true);
            pe.AddPrintObject(ptt);

            prtTotalSales ptc = new prtTotalSales();
            ptc._Amount = CSUtilities.FormatNumberToMoney(_Credits, true, true);
            ptc._Description = "Credits & Refunds";
            pe.AddPrintObject(ptc);

            prtTotalSales ptns = new prtTotalSales();
            ptns._Amount = CSUtilities.FormatNumberToMoney(_NetSales, true, true);
            ptns._Description = "Net Sales";
            pe.AddPrintObject(ptns);

            prtTotalSales ptd = new prtTotalSales();
            // Unlike the on-screen discount box, this line carries only _TotalSalesDiscounts;
            // coupons get their own line further down.
            ptd._Amount = CSUtilities.FormatNumberToMoney(_TotalSalesDiscounts, true, true);
            ptd._Description = "Discounts";
            pe.AddPrintObject(ptd);
            
            prtTotalSales ptip = new prtTotalSales();
            ptip._Amount = CSUtilities.FormatNumberToMoney(_InvoicePayments, true, true);
            ptip._Description = "Invoice Payments";
            pe.AddPrintObject(ptip);

            prtTotalSales cashPayment = new prtTotalSales();
            cashPayment._Amount = CSUtilities.FormatNumberToMoney(_TotalCashSales, true, true);
            cashPayment._Description = "Cash Payments";
            pe.AddPrintObject(cashPayment);

            prtTotalSales creditCardPayment = new prtTotalSales();
            creditCardPayment._Amount = CSUtilities.FormatNumberToMoney(_TotalCreditCardSales, true, true);
            creditCardPayment._Description = "Credit Card Payments";
            pe.AddPrintObject(creditCardPayment);

            prtTotalSales checkPayment = new prtTotalSales();
            checkPayment._Amount = CSUtilities.FormatNumberToMoney(_TotalCheckSales, true, true);
            checkPayment._Description = "Check Payments";
            pe.AddPrintObject(checkPayment);
            
            prtTotalSales achPayment = new prtTotalSales();
            achPayment._Amount = CSUtilities.FormatNumberToMoney(_TotalAchSales, true, true);
            achPayment._Description = "ACH Payments";
            pe.AddPrintObject(achPayment);

            prtTotalSales onAccountPayment = new prtTotalSales();
            onAccountPayment._Amount = CSUtilities.FormatNumberToMoney(_TotalOnAccount, true, true);
            onAccountPayment._Description = "On Account Payments";
            pe.AddPrintObject(onAccountPayment);
          
          

            prtTotalSales giftCertificatePayment = new prtTotalSales();
            giftCertificatePayment._Amount = CSUtilities.FormatNumberToMoney(_TotalGiftCertificates, true, true);
            giftCertificatePayment._Description = "Gift Certificates";
            pe.AddPrintObject(giftCertificatePayment);

            prtTotalSales coupons = new prtTotalSales();
            coupons._Amount = CSUtilities.FormatNumberToMoney(_TotalCoupons, true, true);
            coupons._Description = "COUPONS";
            pe.AddPrintObject(coupons);

            prtTotalSales unknownPayment = new prtTotalSales();
            unknownPayment._Amount = CSUtilities.FormatNumberToMoney(_TotalUnknown, true, true);
            unknownPayment._Description = "Unknown Payment";
            pe.AddPrintObject(unknownPayment);

            pe.Print();    
        }

        /// <summary>
        /// Disposing the form closes it and releases its controls; the designer also gives this
        /// button DialogResult.Cancel.
        /// </summary>
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Opens the last chosen export file; before any file is chosen _FileName is null and the
        /// user is told to export first.
        /// </summary>
        private void btnViewReport_Click_1(object sender, System.EventArgs e)
        {
            if (_FileName == null || _FileName.Length < 3)
            {
                MessageBox.Show("You must export the data prior to viewing");
                return;
            }
            try
            {
                // OpenWithDesktop throws if the file is gone (on Windows also if no program is
                // associated with the extension). The message is shown instead of crashing.
                CSUtilities.OpenWithDesktop(_FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Unboxes the selected _Workstation and keeps its stationID; the new station takes effect
        /// only on the next RefreshReport, run from the refresh or change-filters buttons.
        /// </summary>
        private void cbxStation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _Workstation ws = (_Workstation)cbxStation.SelectedItem;
            _SelectedStationID = ws.stationID;
        }

        private void lblStation_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reruns the query with the current filters, which picks up a changed station selection.
        /// </summary>
        private void btnRefreshReport_Click(object sender, System.EventArgs e)
        {
            RefreshReport();
        }

        /// <summary>
        /// Reopens the member-and-date dialog, which ends by rebuilding the report.
        /// </summary>
        private void btnChangeFilters_Click(object sender, System.EventArgs e)
        {
            GetMemberAndDate();
        }

        /// <summary>
        /// Resets every accumulator and both per-type lists and sets each total box to "0", so a
        /// rerun never adds to the previous run's values.
        /// </summary>
        private void ClearTotals()
        {
            _MembershipDues = 0;
            _InitiationFees = 0;
            _InventorySales = 0;
            _GuestPasses = 0;
            _Credits = 0;
            _InvoicePayments = 0;
            _SalesTax = 0;
            _TotalSales = 0;
            _NetSales = 0;
            _TotalCashSales = 0;
            _TotalCheckSales = 0;
            _TotalCreditCardSales = 0;
            _TotalAchSales = 0;
            _TotalGiftCertificates = 0;
            _TotalSalesDiscounts = 0;
            _TotalOnAccount = 0;
            _TotalCoupons = 0;
            _TotalUnknown = 0;
            _Fees = 0;
            // The lists must be emptied because RefreshReport appends to them; stale entries would
            // otherwise reappear in the list, the printout and the export.
            if (_MembershipItems.Count > 0)
            {
                _MembershipItems.Clear();
            }
            if (_InventoryItems.Count > 0)
            {
                _InventoryItems.Clear();
            }

            // Only the text boxes are reset here; the list view is cleared by RefreshReport
            // itself.
            txtCashPayments.Text = "0";
            txtTotalChecks.Text = "0";
            txtCreditCardSales.Text = "0";
            txtAchPayments.Text = "0";
            txtOnAccount.Text = "0";
            txtGiftCertificates.Text = "0";
            txtUnknown.Text = "0";
            txtTotalMembershipSales.Text = "0";
            txtTotalInitiationFees.Text = "0";
            txtTotalInventory.Text = "0";
            txtTotalGuestPassSales.Text = "0";
            txtTotalFees.Text = "0";
            txtTotalSales.Text = "0";
            txtSalesTax.Text = "0";
            txtCredits.Text = "0";
            txtDiscounts.Text = "0";
            txtInvoicePayments.Text = "0";
            txtNetSales.Text = "0";
            txtTotalTransactions.Text = "0";
            txtSalePlusTax.Text = "0";

        }

        

    }
}
