/*
 * Implements a modal member-search dialog. The user fills any of eight criteria boxes, and
 * PopulateList turns the non-empty ones into a SQL query whose conditions are joined with AND. It
 * runs the query through CSUtilities.GetDataSet and adds each returned row to the list box as a
 * _Member item. Double-clicking an item or pressing Select copies its ID, names and card number
 * into fields exposed by read-only properties. CheckTextBoxes runs on every text change and keeps
 * Search enabled only while some box holds text. IsReferral and ProspectsOnly must be set before
 * the form is shown, because Load and the search read them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlClient;


namespace ElreRia 
{
         public class frmSearchDialog : System.Windows.Forms.Form   
    {
        private System.Windows.Forms.GroupBox grpSearchCritera;
        private System.Windows.Forms.Label lblSearchAdvice;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtCardNumber;
        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.Label lblCurrentlySelectedMember;

        /// <summary>
        /// One result row as it is kept in lstMembers. No DisplayMember is set, so the list box
        /// shows each item through ToString.
        /// </summary>
        private struct _Member
        {
            public int memberID;
            public string lastName;
            public string cardNumber;
            public string firstName;
            public bool deleted;
            public bool prospect;
            public string address;
            public string city;
            public string zip;

            /// <summary>
            /// Builds the list-box line from the row's fields. For example, first "A", last "B",
            /// card "C1", address "1 Main", city "Town" and zip "99" give "A B (C1) 1
            /// Main,Town,99".
            /// </summary>
            public override string ToString()
            {
                return this.firstName + " " + this.lastName + " (" + this.cardNumber + ") " + this.address + "," + this.city + "," + this.zip;
            }
        }
        private GradientLabel label1;
        private System.Windows.Forms.Button btnQuickAdd;
        /// <summary>
        /// Set by the caller through IsReferral and read only in frmSearchDialog_Load, so it has an
        /// effect only if it is set before the form loads.
        /// </summary>
        private bool _IsReferral;
        /// <summary>
        /// When true, PopulateList appends the condition Prospect &lt;&gt; 0 to every query.
        /// </summary>
        private bool _ProspectsOnly;
        /// <summary>
        /// Becomes true only when the quick-add form returns OK, so the caller can tell a new
        /// member from a searched one.
        /// </summary>
        private bool _AddedNew;
        /// <summary>
        /// Copied from the chosen row's Prospect flag in SelectMember. It stays false after a quick
        /// add.
        /// </summary>
        private bool _IsProspect;
        private Button btnClear;
        private ListBox lstMembers;
        /// <summary>
        /// -1 means no member is chosen. CheckTextBoxes tests this value to decide whether to
        /// disable Select, and Cancel, quick-add failure and an empty selection all reset it to -1.
        /// </summary>
        private int m_SelectedMemberID = -1;
        private string m_SelectedFirstName = "";
        private string m_SelectedCardNumber = "";
        private string m_SelectedLastName = "";
        private TextBox txtPhoneNumber;
        private Label lblPhoneNumber;
        private TextBox txtBankAccountNumber;
        private Label lblBankAccountNumber;
        private TextBox txtCreditCardNumber;
        private Label lblCreditCardNumber;
        private TextBox txtEmail;
        private Label lblEmail;
        private Label lblDoubleClick;

        public bool IsReferral
        {
            set
            {
                this._IsReferral = value;
            }
        }
        /// <summary>
        /// Only true changes the titles. Setting false keeps whatever titles are showing and just
        /// leaves the prospect filter off.
        /// </summary>
        public bool ProspectsOnly
        {
            set
            {
                this._ProspectsOnly = value;
                if (this._ProspectsOnly)
                {
                    this.label1.Text = "Prospect Search";
                    this.Text = "Search Prospects";
                }
            }
        }
        public string FirstName
        {
            get
            {
                return this.m_SelectedFirstName;
            }
        }
        public string CardNumber
        {
            get
            {
                return this.m_SelectedCardNumber;
            }
        }
        public string LastName
        {
            get
            {
                return this.m_SelectedLastName;
            }
        }
        public int MemberID
        {
            get
            {
                return this.m_SelectedMemberID;
            }
        }
        public bool AddedNew
        {
            get
            {
                return this._AddedNew;
            }
        }
        public bool IsProspect
        {
            get
            {
                return this._IsProspect;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private TextBox txtStreetAddress;
        private Label lblStreetAddress;

        /// <summary>
        /// The designer creates Search and Select disabled, and the inactive colours set here match
        /// that state. In the Spanish region only the controls listed below are relabelled; the
        /// email, phone, address, bank, credit-card, Clear and quick-add texts keep their English
        /// captions.
        /// </summary>
        public frmSearchDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

            this.btnCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnClear.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnQuickAdd.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE; 

            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                this.Text = "Búsqueda de miembro";
                this.label1.Text = "Búsqueda de miembro";
                this.grpSearchCritera.Text = "Criterio de búsqueda";
                this.lblSearchAdvice.Text = "Para acortar la lista de resultados retornados por la búsqueda, ingrese la mayor cantidad de información posible";
                this.lblFirstName.Text = "Nombre";
                this.lblLastName.Text = "Apellido";
                this.lblCardNumber.Text = "Número de tarjeta";
                this.btnSearch.Text = "Buscar";
                this.btnSelect.Text = "Seleccionar";
                this.btnCancel.Text = "Cancelar";
            }
            this._AddedNew = false;
            this._IsProspect = false;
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

        /// <summary>
        /// Each criteria box's TextChanged event calls CheckTextBoxes, directly or through its
        /// handler, and each box's KeyPress event runs a search on Enter. Street address, bank
        /// account and credit card share OnKeyPress, which skips the Enabled test. Cancel is the
        /// form's CancelButton, so Esc triggers it, and with ControlBox false the dialog has no
        /// close box of its own.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSearchCritera = new System.Windows.Forms.GroupBox();
            this.txtStreetAddress = new System.Windows.Forms.TextBox();
            this.lblStreetAddress = new System.Windows.Forms.Label();
            this.txtBankAccountNumber = new System.Windows.Forms.TextBox();
            this.lblBankAccountNumber = new System.Windows.Forms.Label();
            this.txtCreditCardNumber = new System.Windows.Forms.TextBox();
            this.lblCreditCardNumber = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtPhoneNumber = new System.Windows.Forms.TextBox();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblSearchAdvice = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCurrentlySelectedMember = new System.Windows.Forms.Label();
            this.label1 = new ElreRia.GradientLabel();
            this.btnQuickAdd = new System.Windows.Forms.Button();
            this.lstMembers = new System.Windows.Forms.ListBox();
            this.lblDoubleClick = new System.Windows.Forms.Label();
            this.grpSearchCritera.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSearchCritera
            // 
            this.grpSearchCritera.Controls.Add(this.txtStreetAddress);
            this.grpSearchCritera.Controls.Add(this.lblStreetAddress);
            this.grpSearchCritera.Controls.Add(this.txtBankAccountNumber);
            this.grpSearchCritera.Controls.Add(this.lblBankAccountNumber);
            this.grpSearchCritera.Controls.Add(this.txtCreditCardNumber);
            this.grpSearchCritera.Controls.Add(this.lblCreditCardNumber);
            this.grpSearchCritera.Controls.Add(this.txtEmail);
            this.grpSearchCritera.Controls.Add(this.lblEmail);
            this.grpSearchCritera.Controls.Add(this.txtPhoneNumber);
            this.grpSearchCritera.Controls.Add(this.lblPhoneNumber);
            this.grpSearchCritera.Controls.Add(this.btnClear);
            this.grpSearchCritera.Controls.Add(this.btnSearch);
            this.grpSearchCritera.Controls.Add(this.txtLastName);
            this.grpSearchCritera.Controls.Add(this.txtCardNumber);
            this.grpSearchCritera.Controls.Add(this.txtFirstName);
            this.grpSearchCritera.Controls.Add(this.lblLastName);
            this.grpSearchCritera.Controls.Add(this.lblCardNumber);
            this.grpSearchCritera.Controls.Add(this.lblFirstName);
            this.grpSearchCritera.Controls.Add(this.lblSearchAdvice);
            this.grpSearchCritera.Location = new System.Drawing.Point(92, 37);
            this.grpSearchCritera.Name = "grpSearchCritera";
            this.grpSearchCritera.Size = new System.Drawing.Size(388, 417);
            this.grpSearchCritera.TabIndex = 0;
            this.grpSearchCritera.TabStop = false;
            this.grpSearchCritera.Text = "Search Criteria";
            // 
            // txtStreetAddress
            // 
            this.txtStreetAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStreetAddress.Location = new System.Drawing.Point(130, 255);
            this.txtStreetAddress.Name = "txtStreetAddress";
            this.txtStreetAddress.Size = new System.Drawing.Size(239, 22);
            this.txtStreetAddress.TabIndex = 20;
            this.txtStreetAddress.TextChanged += new System.EventHandler(this.txtStreetAddress_TextChanged);
            this.txtStreetAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // lblStreetAddress
            // 
            this.lblStreetAddress.AutoSize = true;
            this.lblStreetAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStreetAddress.Location = new System.Drawing.Point(9, 258);
            this.lblStreetAddress.Name = "lblStreetAddress";
            this.lblStreetAddress.Size = new System.Drawing.Size(97, 16);
            this.lblStreetAddress.TabIndex = 21;
            this.lblStreetAddress.Text = "Street Address";
            // 
            // txtBankAccountNumber
            // 
            this.txtBankAccountNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBankAccountNumber.Location = new System.Drawing.Point(198, 223);
            this.txtBankAccountNumber.Name = "txtBankAccountNumber";
            this.txtBankAccountNumber.Size = new System.Drawing.Size(174, 22);
            this.txtBankAccountNumber.TabIndex = 5;
            this.txtBankAccountNumber.TextChanged += new System.EventHandler(this.txtBankAccountNumber_TextChanged);
            this.txtBankAccountNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // lblBankAccountNumber
            // 
            this.lblBankAccountNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBankAccountNumber.Location = new System.Drawing.Point(198, 200);
            this.lblBankAccountNumber.Name = "lblBankAccountNumber";
            this.lblBankAccountNumber.Size = new System.Drawing.Size(174, 20);
            this.lblBankAccountNumber.TabIndex = 19;
            this.lblBankAccountNumber.Text = "Bank Account #";
            this.lblBankAccountNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCreditCardNumber
            // 
            this.txtCreditCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCreditCardNumber.Location = new System.Drawing.Point(9, 223);
            this.txtCreditCardNumber.Name = "txtCreditCardNumber";
            this.txtCreditCardNumber.Size = new System.Drawing.Size(175, 22);
            this.txtCreditCardNumber.TabIndex = 4;
            this.txtCreditCardNumber.TextChanged += new System.EventHandler(this.txtCreditCardNumber_TextChanged);
            this.txtCreditCardNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // lblCreditCardNumber
            // 
            this.lblCreditCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditCardNumber.Location = new System.Drawing.Point(9, 200);
            this.lblCreditCardNumber.Name = "lblCreditCardNumber";
            this.lblCreditCardNumber.Size = new System.Drawing.Size(175, 20);
            this.lblCreditCardNumber.TabIndex = 17;
            this.lblCreditCardNumber.Text = "Credit Card Number";
            this.lblCreditCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmail.Location = new System.Drawing.Point(198, 159);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(174, 22);
            this.txtEmail.TabIndex = 3;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            this.txtEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail_KeyPress);
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(198, 136);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(174, 20);
            this.lblEmail.TabIndex = 15;
            this.lblEmail.Text = "E-Mail";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhoneNumber.Location = new System.Drawing.Point(131, 293);
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Size = new System.Drawing.Size(231, 22);
            this.txtPhoneNumber.TabIndex = 6;
            this.txtPhoneNumber.TextChanged += new System.EventHandler(this.txtPhoneNumber_TextChanged);
            this.txtPhoneNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNumber_KeyPress);
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhoneNumber.Location = new System.Drawing.Point(11, 297);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(112, 17);
            this.lblPhoneNumber.TabIndex = 13;
            this.lblPhoneNumber.Text = "Phone Number";
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(214, 330);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(127, 47);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Enabled = false;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(48, 330);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(127, 47);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // txtLastName
            // 
            this.txtLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastName.Location = new System.Drawing.Point(198, 98);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(174, 22);
            this.txtLastName.TabIndex = 1;
            this.txtLastName.TextChanged += new System.EventHandler(this.txtLastName_TextChanged);
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCardNumber.Location = new System.Drawing.Point(9, 159);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(175, 22);
            this.txtCardNumber.TabIndex = 2;
            this.txtCardNumber.TextChanged += new System.EventHandler(this.txtCardNumber_TextChanged);
            this.txtCardNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardNumber_KeyPress);
            // 
            // txtFirstName
            // 
            this.txtFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFirstName.Location = new System.Drawing.Point(9, 98);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(175, 22);
            this.txtFirstName.TabIndex = 0;
            this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
            // 
            // lblLastName
            // 
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastName.Location = new System.Drawing.Point(198, 74);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(174, 21);
            this.lblLastName.TabIndex = 4;
            this.lblLastName.Text = "Last Name";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNumber.Location = new System.Drawing.Point(9, 136);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(175, 20);
            this.lblCardNumber.TabIndex = 6;
            this.lblCardNumber.Text = "Card Number";
            this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstName.Location = new System.Drawing.Point(9, 78);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(175, 17);
            this.lblFirstName.TabIndex = 2;
            this.lblFirstName.Text = "First Name";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSearchAdvice
            // 
            this.lblSearchAdvice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSearchAdvice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchAdvice.Location = new System.Drawing.Point(8, 16);
            this.lblSearchAdvice.Name = "lblSearchAdvice";
            this.lblSearchAdvice.Size = new System.Drawing.Size(368, 51);
            this.lblSearchAdvice.TabIndex = 1;
            this.lblSearchAdvice.Text = "To shorten the list of search results, enter as much information as possible";
            this.lblSearchAdvice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelect.Enabled = false;
            this.btnSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelect.Location = new System.Drawing.Point(511, 362);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(139, 56);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(821, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(139, 56);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblCurrentlySelectedMember
            // 
            this.lblCurrentlySelectedMember.AutoSize = true;
            this.lblCurrentlySelectedMember.Location = new System.Drawing.Point(236, 37);
            this.lblCurrentlySelectedMember.Name = "lblCurrentlySelectedMember";
            this.lblCurrentlySelectedMember.Size = new System.Drawing.Size(0, 13);
            this.lblCurrentlySelectedMember.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.BeginColor = System.Drawing.Color.Yellow;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.DrawGradient = true;
            this.label1.EndColor = System.Drawing.Color.Black;
            this.label1.FlipLabel = true;
            this.label1.FlipText = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 466);
            this.label1.TabIndex = 15;
            this.label1.Text = "Member Search";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnQuickAdd
            // 
            this.btnQuickAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnQuickAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuickAdd.Location = new System.Drawing.Point(666, 362);
            this.btnQuickAdd.Name = "btnQuickAdd";
            this.btnQuickAdd.Size = new System.Drawing.Size(139, 56);
            this.btnQuickAdd.TabIndex = 1;
            this.btnQuickAdd.Text = "Add Referral";
            this.btnQuickAdd.Visible = false;
            this.btnQuickAdd.Click += new System.EventHandler(this.btnQuickAdd_Click);
            // 
            // lstMembers
            // 
            this.lstMembers.FormattingEnabled = true;
            this.lstMembers.Location = new System.Drawing.Point(518, 44);
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new System.Drawing.Size(436, 264);
            this.lstMembers.TabIndex = 17;
            this.lstMembers.DoubleClick += new System.EventHandler(this.lstMembers_DoubleClick);
            // 
            // lblDoubleClick
            // 
            this.lblDoubleClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoubleClick.Location = new System.Drawing.Point(521, 7);
            this.lblDoubleClick.Name = "lblDoubleClick";
            this.lblDoubleClick.Size = new System.Drawing.Size(433, 30);
            this.lblDoubleClick.TabIndex = 18;
            this.lblDoubleClick.Text = "DOUBLE CLICK TO SELECT";
            this.lblDoubleClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSearchDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(982, 466);
            this.ControlBox = false;
            this.Controls.Add(this.lblDoubleClick);
            this.Controls.Add(this.lstMembers);
            this.Controls.Add(this.btnQuickAdd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCurrentlySelectedMember);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.grpSearchCritera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search for a Member";
            this.Load += new System.EventHandler(this.frmSearchDialog_Load);
            this.grpSearchCritera.ResumeLayout(false);
            this.grpSearchCritera.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void txtStreetAddress_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
        }
        /// <summary>
        /// Credit card, bank account and email exclude one another: typing "4" here empties the
        /// other two boxes. Their own handlers then see an empty text and leave the rest alone, so
        /// the clearing does not cascade.
        /// </summary>
        private void txtCreditCardNumber_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
            if (txtCreditCardNumber.Text.Length > 0)
            {
                txtBankAccountNumber.Text = "";
                txtEmail.Text = "";
            }
        }
        private void txtBankAccountNumber_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
            if (txtBankAccountNumber.Text.Length > 0)
            {
                txtCreditCardNumber.Text = "";
                txtEmail.Text = "";
            }
        }
        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
            if (txtEmail.Text.Length > 0)
            {
                txtCreditCardNumber.Text = "";
                txtBankAccountNumber.Text = "";
            }
        }
        /// <summary>
        /// Character 13 is Enter. The search runs only if Search is enabled, and marking the key
        /// handled keeps the text box from processing it further.
        /// </summary>
        private void txtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (this.btnSearch.Enabled)
                {
                    this.PopulateList();
                    e.Handled = true;
                }

            }
        }
        /// <summary>
        /// Builds and runs the query, then refills lstMembers. Select is disabled at the start and
        /// re-enabled only when rows come back. Every SELECT branch must return MemID, FirstName,
        /// LastName, CardNumber, Deleted, Prospect, Address1, City and Zip, because the reading
        /// loop below indexes all of them.
        /// </summary>
        private void PopulateList()
        {
            this.btnSelect.Enabled = false;

            this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

            System.Text.StringBuilder sb = new StringBuilder();

            // A non-empty bank account wins over a credit card when choosing the join, and the
            // default query joins only Members and MemberDetails. The TextChanged handlers
            // normally keep at most one of the two filled.
            if (txtBankAccountNumber.Text != null && txtBankAccountNumber.Text.Length > 0)
            {
                sb.Append("SELECT Members.MemberID AS MemID,Members.FirstName, Members.LastName, Members.CardNumber, Members.Prospect, Members.Deleted, MemberDetails.Email,MemberDetails.Address1,MemberDetails.City,MemberDetails.Zip, BankInformation.AccountNumber FROM (BankInformation INNER JOIN Members ON BankInformation.MemberID = Members.MemberID) INNER JOIN MemberDetails ON BankInformation.MemberID = MemberDetails.MemberID");
            }
            else if (txtCreditCardNumber.Text != null && txtCreditCardNumber.Text.Length > 0)
            {
                sb.Append("SELECT Members.MemberID AS MemID,Members.FirstName,Members.LastName,Members.CardNumber,Members.Deleted,Members.Prospect,MemberDetails.Address1,MemberDetails.City,MemberDetails.Zip from (Members INNER JOIN CreditCardInfo ON Members.MemberID = CreditCardInfo.MemberID) INNER JOIN MemberDetails ON Members.MemberID = MemberDetails.MemberID  ");
            }
            else
            {
                sb.Append("Select Members.MemberID AS MemID,Members.FirstName,Members.LastName,Members.CardNumber,MemberDetails.LockerNumber,MemberDetails.Address1,MemberDetails.City,MemberDetails.Zip,MemberDetails.HomePhone,MemberDetails.CellPhone,Members.Deleted,Members.Prospect from Members Inner Join MemberDetails ON Members.MemberID = MemberDetails.MemberID ");
            }
            
            sb.Append(" WHERE ");
            // Tracks whether any condition has been written yet. When true, each later condition
            // is prefixed with " AND ", and when it is still false at the end there is nothing to
            // search on.
            bool first = false;

            string szFirstName = this.txtFirstName.Text;
            // Doubles each single quote so the name stays inside the quoted LIKE literal. For
            // example, D'Ar becomes D''Ar and produces FirstName LIKE 'D''Ar%'.
            szFirstName = szFirstName.Replace("'", "''");
            string szLastName = this.txtLastName.Text;
            szLastName = szLastName.Replace("'", "''");
            string szCardNumber = this.txtCardNumber.Text;
            string szPhoneNumber = this.txtPhoneNumber.Text;


            int iCount = 0; // How many search results were found.

            // Name, card number and email match by prefix (value%). Bank account, credit card and
            // street address below match anywhere in the column (%value%).
            if (szFirstName != null && szFirstName.Length > 0)
            {
                sb.Append("FirstName LIKE '");
                sb.Append(szFirstName);
                sb.Append("%'");
                first = true;
            }

            if (szLastName != null && szLastName.Length > 0)
            {
                if (first)
                {
                    sb.Append(" AND ");
                }

                sb.Append("LastName LIKE '");
                sb.Append(szLastName);
                sb.Append("%'");
                first = true;
            }

            if (szCardNumber != null && szCardNumber.Length > 0)
            {
                if (first)
                {
                    sb.Append(" AND ");
                }

                sb.Append("CardNumber LIKE '");
                sb.Append(szCardNumber.Replace("'", "''"));
                sb.Append("%'");
                first = true;
            }

            if (this.txtEmail.Text != null && this.txtEmail.Text.Length > 0)
            {
                if (first)
                {
                    sb.Append(" AND ");
                }

                sb.Append("MemberDetails.Email LIKE '");
                sb.Append(this.txtEmail.Text.Replace("'", "''"));
                sb.Append("%'");
                first = true;
            }

            if (this.txtBankAccountNumber.Text != null && this.txtBankAccountNumber.Text.Length > 0)
            {
                if (first)
                    sb.Append(" AND ");

                sb.Append(" BankInformation.AccountNumber LIKE '%");
                sb.Append(this.txtBankAccountNumber.Text.Replace("'", "''"));
                sb.Append("%' ");
                first = true;
            }

            if (this.txtCreditCardNumber.Text != null && this.txtCreditCardNumber.Text.Length > 0)
            {
                if (first)
                    sb.Append(" AND ");
                sb.Append(" (CreditCardInfo.CreditCardNumber LIKE '%");
                // Tests the column against two forms of the input: the value returned by
                // CSUtilities.EncryptCreditCardNumber and the plain typed text. Each is
                // quote-doubled and joined with OR inside parentheses, so the OR does not escape
                // the surrounding AND chain.
                sb.Append(CSUtilities.EncryptCreditCardNumber(this.txtCreditCardNumber.Text).Replace("'", "''"));
                sb.Append("%'");
                sb.Append(" OR CreditCardInfo.CreditCardNumber LIKE '%");
                sb.Append(this.txtCreditCardNumber.Text.Replace("'", "''"));
                sb.Append("%')");
                first = true;
            }

            if(this.txtStreetAddress.Text != null && this.txtStreetAddress.Text.Length > 0)
            {
                if (first)
                    sb.Append(" AND ");
                sb.Append(" MemberDetails.Address1 LIKE '%");
                sb.Append(this.txtStreetAddress.Text.Replace("'","''"));
                sb.Append("%'");
                first = true;
            }

            if (szPhoneNumber != null && szPhoneNumber.Length > 0)
            {
                if (first)
                {
                    sb.Append(" AND ");
                }

                // Phone matching is exact equality against either HomePhone or CellPhone, using
                // the result of CSUtilities.RemoveNonDigits rather than the typed text.
                string szCleanedNumber = CSUtilities.RemoveNonDigits(szPhoneNumber);

                sb.Append(" (MemberDetails.HomePhone = '");
                sb.Append(szCleanedNumber);
                sb.Append("' OR MemberDetails.CellPhone = '");
                sb.Append(szCleanedNumber);
                sb.Append("') ");

                first = true;
            }

            // Returns before touching lstMembers, so an empty search keeps the previous results on
            // screen.
            if (!first)
            {
                // nothing to search on
                return;
            }

            // Appended after at least one condition exists, so the leading AND always has a left
            // side. The WALKIN card and rows with Deleted set are excluded from every search.
            sb.Append(" AND CardNumber <> 'WALKIN' AND Deleted = 0");

            if (this._ProspectsOnly)
                sb.Append(" AND Prospect <> 0");

            // As an example, first "Jo" and last "Sm" give: WHERE FirstName LIKE 'Jo%' AND
            // LastName LIKE 'Sm%' AND CardNumber <> 'WALKIN' AND Deleted = 0 ORDER BY LastName.
            sb.Append(" ORDER BY LastName");
            first = false;

            DataSet dsMembers;

            dsMembers = CSUtilities.GetDataSet("Matched Members", sb.ToString());

            // A null DataSet is reported as an error, and the old list stays as it was.
            if (dsMembers == null)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show(this, "Error en ejecución de la búsqueda de miembros", "Error en la búsqueda", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Error searching for members", "Search error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {

                // The list is cleared only once the query has succeeded, so a query that returns
                // no rows leaves it empty behind the message.
                this.lstMembers.Items.Clear();

                int count = dsMembers.Tables[0].Rows.Count;

                if (count > 0)
                {                    
                    for (int i = 0; i < count; i++)
                    {
                        _Member m = new _Member();

                        // The direct cast requires MemID to come back as a 32-bit integer; any
                        // other column type throws here.
                        m.memberID = (int)dsMembers.Tables[0].Rows[i]["MemID"];
                        m.firstName = dsMembers.Tables[0].Rows[i]["FirstName"].ToString();
                        m.lastName = dsMembers.Tables[0].Rows[i]["LastName"].ToString();
                        m.cardNumber = dsMembers.Tables[0].Rows[i]["CardNumber"].ToString();

                        bool bDeleted = false;
                        int iDeleted= 0;

                        bool bProspect = false;
                        int iProspect = 0;

                        // For DBMS codes 1, 3, 4 and 5 the flags are cast to bool. For any other
                        // code they are cast to int, and any nonzero value counts as true.
                        if (CSGlobals.DBMS == 1 ||
                            CSGlobals.DBMS == 3 ||
                            CSGlobals.DBMS == 5 ||
                            CSGlobals.DBMS == 4)
                        {
                            bDeleted = (bool)dsMembers.Tables[0].Rows[i]["Deleted"];
                            bProspect = (bool)dsMembers.Tables[0].Rows[i]["Prospect"];
                            
                        }

                        else
                        {
                            // bool values are stored as ints
                            iDeleted = (int)dsMembers.Tables[0].Rows[i]["Deleted"];
                            if (iDeleted != 0)
                                bDeleted = true;

                            iProspect = (int)dsMembers.Tables[0].Rows[i]["Prospect"];
                            if (iProspect != 0)
                                bProspect = true;
                        }

                        m.deleted = bDeleted;
                        m.prospect = bProspect;

                        m.address = dsMembers.Tables[0].Rows[i]["Address1"].ToString();
                        m.city = dsMembers.Tables[0].Rows[i]["City"].ToString();
                        m.zip = dsMembers.Tables[0].Rows[i]["Zip"].ToString();

                        this.lstMembers.Items.Add(m);
                    }
                    iCount = count;
                    // Select becomes usable once results exist, but a later keystroke calls
                    // CheckTextBoxes, which disables it again while no member has been chosen.
                    this.btnSelect.Enabled = true;

                    this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
                }
                else
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show(this, "No hay miembros que satisfacen los criterios de la búsqueda", "No se encontraron mimebros", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, "No Members Found with that criteria", "No members found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    iCount = 0;
                }
                dsMembers.Dispose();
                dsMembers = null;
            }

        }

        private void cmdSearch_Click(object sender, System.EventArgs e)
        {
            this.PopulateList();
        }

        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
        }

        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (this.btnSearch.Enabled)
                {
                    this.PopulateList();
                    e.Handled = true;
                }

            }
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
        }

        private void txtCardNumber_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
        }

        private void txtPhoneNumber_TextChanged(object sender, EventArgs e)
        {
            this.CheckTextBoxes();
        }

        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (this.btnSearch.Enabled)
                {
                    this.PopulateList();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Unlike the other Enter handlers, this one does not check btnSearch.Enabled. PopulateList
        /// still returns early when every box is empty.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.PopulateList();
                e.Handled = true;
                
            }
        }

        private void txtCardNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (this.btnSearch.Enabled)
                {
                    this.PopulateList();
                    e.Handled = true;
                }

            }
        }

        private void txtPhoneNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (this.btnSearch.Enabled)
                {
                    this.PopulateList();
                    e.Handled = true;
                }
            }

        }
        
        /// <summary>
        /// Enables Search when at least one of the eight boxes has text and disables it otherwise.
        /// Select is turned off whenever m_SelectedMemberID is -1, even after a search has found
        /// rows.
        /// </summary>
        private void CheckTextBoxes()
        {
            if (this.txtFirstName.Text.Length > 0 ||
                this.txtLastName.Text.Length > 0 ||
                this.txtCardNumber.Text.Length > 0 ||
                this.txtPhoneNumber.Text.Length > 0 ||
                this.txtEmail.Text.Length > 0 ||
                this.txtBankAccountNumber.Text.Length > 0 ||
                this.txtCreditCardNumber.Text.Length > 0 || 
                this.txtStreetAddress.Text.Length > 0)
            {
                this.btnSearch.Enabled = true;

                this.btnSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            }
            else
            {
                this.btnSearch.Enabled = false;

                this.btnSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            }


            // if selected member was changed (because they did another search)
            // we need to set that we haven't selected
            if (this.m_SelectedMemberID == -1)
            {
                this.btnSelect.Enabled = false;

                this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            }

        }

        /// <summary>
        /// Clears every selected-member field before closing, so the properties read as -1 and
        /// empty strings after a cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.m_SelectedMemberID = -1;
            this.m_SelectedFirstName = "";
            this.m_SelectedCardNumber = "";
            this.m_SelectedLastName = "";
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        private void lstMembers_DoubleClick(object sender, System.EventArgs e)
        {
            SelectMember();
        }

        private void cmdSelect_Click(object sender, System.EventArgs e)
        {
            SelectMember();
        }
        /// <summary>
        /// Shared by double-click and the Select button. It takes only the first selected item.
        /// </summary>
        private void SelectMember()
        {
            ListBox.SelectedObjectCollection coll = this.lstMembers.SelectedItems;

            // With nothing selected, the ID is reset and the dialog stays open.
            if (coll.Count == 0)
            {
                this.m_SelectedMemberID = -1;
                MessageBox.Show("You must select a member or cancel");
                return;
            }

            // The item is unboxed into a copy of the struct, and the selected-member fields are
            // filled before the deleted check runs.
            _Member m = (_Member)coll[0];
            this.m_SelectedMemberID = m.memberID;
            this.m_SelectedCardNumber = m.cardNumber;
            this.m_SelectedFirstName = m.firstName;
            this.m_SelectedLastName = m.lastName;

            // For a row flagged deleted, Yes clears the flag with an UPDATE, hands the ID to
            // CSGlobals.MembersScreen.AddMemberToList and carries on to OK. No keeps the dialog
            // open.
            if (m.deleted)
            {
                if (MessageBox.Show("This member has been deleted, would you like to recover this member?", "DELETED MEMBER", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    string query = "Update Members Set Deleted = 0 WHERE MemberID = ";
                    query += m_SelectedMemberID.ToString();
                    CSUtilities.IssueNonQuery(query);
                    CSGlobals.MembersScreen.AddMemberToList(m_SelectedMemberID, false, false); // add to list....
                }
                else
                {
                    return;
                }
            }

            this._IsProspect = m.prospect;
            // Setting DialogResult on a modal form ends ShowDialog. Close follows it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Reveals the quick-add button only for referral searches, as the designer creates it
        /// hidden.
        /// </summary>
        private void frmSearchDialog_Load(object sender, EventArgs e)
        {
            if (this._IsReferral)
                this.btnQuickAdd.Visible = true;
        }

        /// <summary>
        /// Opens frmAddMember modally. On OK its member data replaces the selection and AddedNew
        /// becomes true; otherwise the selection is reset to none.
        /// </summary>
        private void btnQuickAdd_Click(object sender, EventArgs e)
        {
            frmAddMember fam = new frmAddMember();
            DialogResult dr = fam.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.m_SelectedMemberID = fam.MemberID;
                this.m_SelectedFirstName = fam.FirstName;
                this.m_SelectedCardNumber = fam.CardNumber;
                this.m_SelectedLastName = fam.LastName;
                this._AddedNew = true;
            }
            else
            {
                this.m_SelectedMemberID = -1;
                this.m_SelectedFirstName = "";
                this.m_SelectedCardNumber = "";
                this.m_SelectedLastName = "";
                this.DialogResult = DialogResult.Cancel;
                
            }
            // The search dialog returns the add form's own result to its caller, whichever branch
            // ran.
            this.DialogResult = dr;
            this.Hide();
            

        }

        /// <summary>
        /// Empties the name, card and phone boxes. Each change fires TextChanged, so CheckTextBoxes
        /// reruns and updates both buttons.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtFirstName.Text = "";
            this.txtLastName.Text = "";
            this.txtCardNumber.Text = "";
            this.txtPhoneNumber.Text = "";
        }
    }
}
