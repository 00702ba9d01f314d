/*
 * Edits the payment-processor settings kept in the MerchantInfo table for one club and station,
 * split by the kind of electronic funds transfer each row covers. The constructor fills the club
 * and station lists. Their selection handlers record _SelectedClubID and _SelectedStationID and
 * reload the fields through ClearControls and PopulateControls, and the two EFT checkboxes reload
 * the same way. _Initializing is the shared flag that quiets these handlers while values are set
 * in code. Save checks the numeric boxes. SaveToDataBase then removes conflicting rows, updates or
 * inserts the row for the chosen EFT type, and keeps the new processor globals in CSGlobals only
 * when the save worked for the current club and station.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace ElreRia
{
	/// <summary>
	/// Done carries DialogResult.Cancel, which closes the form when it is shown modally; Save never
	/// closes it.
	/// </summary>
	public class frmMerchantInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtMerchantID;
		private System.Windows.Forms.TextBox txtMerchantKey;
		private CSButton buttonSave;
		private CSButton buttonDone;
		/// <summary>
		/// Hidden field loaded from HttpURI; on save it decides between http and https, and it is
		/// stored verbatim for the Paragon processor.
		/// </summary>
		private System.Windows.Forms.TextBox txtURL;
		private System.Windows.Forms.Label lblPassword;
		/// <summary>
		/// Its meaning depends on the processor: for X-Charge it holds the transaction folder path
		/// picked with btnTransFolder, for CAYAN the trans key, and it is always stored in the PWD
		/// column.
		/// </summary>
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.ComboBox cbxProcessor;
		private System.Windows.Forms.Label lblProcessor;
		private System.Windows.Forms.Button btnTransFolder;
		private System.Windows.Forms.OpenFileDialog openFileDialogTransFolder;

        private System.Windows.Forms.Label lblLogin1;
		private System.Windows.Forms.Label lblLogin2;

		/// <summary>
		/// These two IDs key every MerchantInfo query and write. Only the club and station
		/// selection handlers set them, and they stay 0 until a selection is made.
		/// </summary>
		private int _SelectedClubID;
		private int _SelectedStationID;
		
		private CSButton btnEditNachaInfo;
        private GroupBox gbxUsedFor;
        private Label lblClub;
        private ComboBox cbxClub;
        private Label lblStation;
        private ComboBox cbxStation;
        private CheckBox chbxBankTransfers;
        private CheckBox chbxCreditCards;
        private GroupBox grpbxCashBack;
        private CheckBox chbxAllowCashBack;
        private Label lblCashBackAmount;
        private TextBox txtCashBack;
        private GroupBox groupBox1;
        private CheckBox chbxDisplaySignature;
        private TextBox txtMinimumRequiredSignature;
        private Label label1;
        private CheckBox chbxSignatureRequired;
        private Label label3;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// While true, the checkbox handlers, ClearControls and the warning branches of
        /// cbxProcessor_SelectedIndexChanged do nothing. PopulateControls sets it to false whenever
        /// it loads a row, even during construction.
        /// </summary>
        private bool	 _Initializing = true;

        #region "Structures"

        /// <summary>
        /// Combo box item pairing a club ID with its name; ToString supplies the text the ComboBox
        /// shows, and the selection handler unboxes the item to read the ID.
        /// </summary>
        private struct _ClubLocation
        {
            public int clubID;
            public string clubName;

            public override string ToString()
            {
                return clubName;
            }
        }

        /// <summary>
        /// Station counterpart of _ClubLocation, shown in cbxStation by its description.
        /// </summary>
        private struct _Station
        {
            public int stationID;
            public string stationName;

            public override string ToString()
            {
                return stationName;
            }
        }

        #endregion

        /// <summary>
        /// Setting SelectedIndex inside PopulateClubs and PopulateStations fires the selection
        /// handlers, which set the IDs and call PopulateControls, so the fields load more than once
        /// here. The first load, triggered from PopulateClubs, runs with _SelectedStationID still
        /// 0.
        /// </summary>
        public frmMerchantInfo()
		{
			InitializeComponent();

            // Shown again only when a NACHA processor is loaded or chosen.
            btnEditNachaInfo.Visible = false;

            _Initializing = true;

            PopulateClubs();
            PopulateStations();
            PopulateControls();

            _Initializing = false;

            btnEditNachaInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnTransFolder.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            buttonDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            buttonSave.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		/// <summary>   
		/// Clean up any resources being used.   
		/// </summary>   
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region "Windows Form Designer generated code"
		/// <summary>   
		/// Required method for Designer support - do not modify   
		/// the contents of this method with the code editor.   
		/// </summary>   
		private void InitializeComponent()
		{
            this.lblLogin1 = new System.Windows.Forms.Label();
            this.lblLogin2 = new System.Windows.Forms.Label();
            this.txtMerchantID = new System.Windows.Forms.TextBox();
            this.txtMerchantKey = new System.Windows.Forms.TextBox();
            this.buttonSave = new ElreRia.CSButton();
            this.buttonDone = new ElreRia.CSButton();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cbxProcessor = new System.Windows.Forms.ComboBox();
            this.lblProcessor = new System.Windows.Forms.Label();
            this.btnTransFolder = new System.Windows.Forms.Button();
            this.openFileDialogTransFolder = new System.Windows.Forms.OpenFileDialog();
            this.btnEditNachaInfo = new ElreRia.CSButton();
            this.gbxUsedFor = new System.Windows.Forms.GroupBox();
            this.chbxBankTransfers = new System.Windows.Forms.CheckBox();
            this.chbxCreditCards = new System.Windows.Forms.CheckBox();
            this.lblStation = new System.Windows.Forms.Label();
            this.cbxStation = new System.Windows.Forms.ComboBox();
            this.lblClub = new System.Windows.Forms.Label();
            this.cbxClub = new System.Windows.Forms.ComboBox();
            this.grpbxCashBack = new System.Windows.Forms.GroupBox();
            this.txtCashBack = new System.Windows.Forms.TextBox();
            this.chbxAllowCashBack = new System.Windows.Forms.CheckBox();
            this.lblCashBackAmount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbxDisplaySignature = new System.Windows.Forms.CheckBox();
            this.txtMinimumRequiredSignature = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbxSignatureRequired = new System.Windows.Forms.CheckBox();
            this.gbxUsedFor.SuspendLayout();
            this.grpbxCashBack.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLogin1
            // 
            this.lblLogin1.Location = new System.Drawing.Point(35, 42);
            this.lblLogin1.Name = "lblLogin1";
            this.lblLogin1.Size = new System.Drawing.Size(117, 22);
            this.lblLogin1.TabIndex = 0;
            this.lblLogin1.Text = "Merchant/Store ID";
            this.lblLogin1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLogin2
            // 
            this.lblLogin2.Location = new System.Drawing.Point(35, 77);
            this.lblLogin2.Name = "lblLogin2";
            this.lblLogin2.Size = new System.Drawing.Size(117, 22);
            this.lblLogin2.TabIndex = 1;
            this.lblLogin2.Text = "Merchant/Store key";
            this.lblLogin2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMerchantID
            // 
            this.txtMerchantID.Location = new System.Drawing.Point(158, 45);
            this.txtMerchantID.Name = "txtMerchantID";
            this.txtMerchantID.Size = new System.Drawing.Size(265, 20);
            this.txtMerchantID.TabIndex = 0;
            // 
            // txtMerchantKey
            // 
            this.txtMerchantKey.Location = new System.Drawing.Point(158, 83);
            this.txtMerchantKey.Name = "txtMerchantKey";
            this.txtMerchantKey.Size = new System.Drawing.Size(265, 20);
            this.txtMerchantKey.TabIndex = 1;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(197, 320);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(102, 43);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);

            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDone.Location = new System.Drawing.Point(317, 320);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(104, 43);
            this.buttonDone.TabIndex = 5;
            this.buttonDone.Text = "Done";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(484, 307);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(222, 20);
            this.txtURL.TabIndex = 3;
            this.txtURL.Visible = false;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(35, 116);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(117, 22);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Password";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(158, 118);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(265, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // cbxProcessor
            // 
            this.cbxProcessor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProcessor.Items.AddRange(new object[] {
            "None",
            "OPEN EDGE",
            "X-Charge",
            "TSYS",
            "CAYAN",
            "Authorize.Net",
            "LanveTia",
            "NACHA File"});
            this.cbxProcessor.Location = new System.Drawing.Point(158, 12);
            this.cbxProcessor.Name = "cbxProcessor";
            this.cbxProcessor.Size = new System.Drawing.Size(265, 21);
            this.cbxProcessor.TabIndex = 7;
            this.cbxProcessor.SelectedIndexChanged += new System.EventHandler(this.cbxProcessor_SelectedIndexChanged);
            // 
            // lblProcessor
            // 
            this.lblProcessor.Location = new System.Drawing.Point(35, 12);
            this.lblProcessor.Name = "lblProcessor";
            this.lblProcessor.Size = new System.Drawing.Size(117, 22);
            this.lblProcessor.TabIndex = 8;
            this.lblProcessor.Text = "Processor";
            this.lblProcessor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTransFolder
            // 
            this.btnTransFolder.Location = new System.Drawing.Point(428, 118);
            this.btnTransFolder.Name = "btnTransFolder";
            this.btnTransFolder.Size = new System.Drawing.Size(31, 21);
            this.btnTransFolder.TabIndex = 9;
            this.btnTransFolder.Text = "...";
            this.btnTransFolder.Click += new System.EventHandler(this.btnTransFolder_Click);
            // 
            // btnEditNachaInfo
            // 
            this.btnEditNachaInfo.Location = new System.Drawing.Point(46, 323);
            this.btnEditNachaInfo.Name = "btnEditNachaInfo";
            this.btnEditNachaInfo.Size = new System.Drawing.Size(132, 39);
            this.btnEditNachaInfo.TabIndex = 12;
            this.btnEditNachaInfo.Text = "Edit Nacha Info";
            this.btnEditNachaInfo.UseVisualStyleBackColor = true;
            this.btnEditNachaInfo.Click += new System.EventHandler(this.btnEditNachaInfo_Click);
            // 
            // gbxUsedFor
            // 
            this.gbxUsedFor.Controls.Add(this.chbxBankTransfers);
            this.gbxUsedFor.Controls.Add(this.chbxCreditCards);
            this.gbxUsedFor.Controls.Add(this.lblStation);
            this.gbxUsedFor.Controls.Add(this.cbxStation);
            this.gbxUsedFor.Controls.Add(this.lblClub);
            this.gbxUsedFor.Controls.Add(this.cbxClub);
            this.gbxUsedFor.Location = new System.Drawing.Point(480, 19);
            this.gbxUsedFor.Name = "gbxUsedFor";
            this.gbxUsedFor.Size = new System.Drawing.Size(232, 241);
            this.gbxUsedFor.TabIndex = 13;
            this.gbxUsedFor.TabStop = false;
            this.gbxUsedFor.Text = "Used For";
            // 
            // chbxBankTransfers
            // 
            this.chbxBankTransfers.AutoSize = true;
            this.chbxBankTransfers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxBankTransfers.Location = new System.Drawing.Point(53, 202);
            this.chbxBankTransfers.Name = "chbxBankTransfers";
            this.chbxBankTransfers.Size = new System.Drawing.Size(107, 20);
            this.chbxBankTransfers.TabIndex = 5;
            this.chbxBankTransfers.Text = "Bank Drafts";
            this.chbxBankTransfers.UseVisualStyleBackColor = true;
            this.chbxBankTransfers.CheckedChanged += new System.EventHandler(this.chbxBankTransfers_CheckedChanged);
            // 
            // chbxCreditCards
            // 
            this.chbxCreditCards.AutoSize = true;
            this.chbxCreditCards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxCreditCards.Location = new System.Drawing.Point(53, 146);
            this.chbxCreditCards.Name = "chbxCreditCards";
            this.chbxCreditCards.Size = new System.Drawing.Size(113, 20);
            this.chbxCreditCards.TabIndex = 4;
            this.chbxCreditCards.Text = "Credit Cards";
            this.chbxCreditCards.UseVisualStyleBackColor = true;
            this.chbxCreditCards.CheckedChanged += new System.EventHandler(this.chbxCreditCards_CheckedChanged);
            // 
            // lblStation
            // 
            this.lblStation.Location = new System.Drawing.Point(26, 77);
            this.lblStation.Name = "lblStation";
            this.lblStation.Size = new System.Drawing.Size(172, 23);
            this.lblStation.TabIndex = 3;
            this.lblStation.Text = "Station";
            this.lblStation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxStation
            // 
            this.cbxStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStation.FormattingEnabled = true;
            this.cbxStation.Location = new System.Drawing.Point(12, 101);
            this.cbxStation.Name = "cbxStation";
            this.cbxStation.Size = new System.Drawing.Size(205, 21);
            this.cbxStation.TabIndex = 2;
            this.cbxStation.SelectedIndexChanged += new System.EventHandler(this.cbxStation_SelectedIndexChanged);
            // 
            // lblClub
            // 
            this.lblClub.Location = new System.Drawing.Point(26, 16);
            this.lblClub.Name = "lblClub";
            this.lblClub.Size = new System.Drawing.Size(172, 23);
            this.lblClub.TabIndex = 1;
            this.lblClub.Text = "Club / Location";
            this.lblClub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxClub
            // 
            this.cbxClub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxClub.FormattingEnabled = true;
            this.cbxClub.Location = new System.Drawing.Point(12, 40);
            this.cbxClub.Name = "cbxClub";
            this.cbxClub.Size = new System.Drawing.Size(205, 21);
            this.cbxClub.TabIndex = 0;
            this.cbxClub.SelectedIndexChanged += new System.EventHandler(this.cbxClub_SelectedIndexChanged);
            // 
            // grpbxCashBack
            // 
            this.grpbxCashBack.Controls.Add(this.txtCashBack);
            this.grpbxCashBack.Controls.Add(this.chbxAllowCashBack);
            this.grpbxCashBack.Controls.Add(this.lblCashBackAmount);
            this.grpbxCashBack.Location = new System.Drawing.Point(38, 150);
            this.grpbxCashBack.Name = "grpbxCashBack";
            this.grpbxCashBack.Size = new System.Drawing.Size(383, 59);
            this.grpbxCashBack.TabIndex = 14;
            this.grpbxCashBack.TabStop = false;
            this.grpbxCashBack.Text = "Cash Back - Debit Cards";
            // 
            // txtCashBack
            // 
            this.txtCashBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCashBack.Location = new System.Drawing.Point(312, 24);
            this.txtCashBack.MaxLength = 6;
            this.txtCashBack.Name = "txtCashBack";
            this.txtCashBack.Size = new System.Drawing.Size(43, 22);
            this.txtCashBack.TabIndex = 2;
            // 
            // chbxAllowCashBack
            // 
            this.chbxAllowCashBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxAllowCashBack.Location = new System.Drawing.Point(10, 25);
            this.chbxAllowCashBack.Name = "chbxAllowCashBack";
            this.chbxAllowCashBack.Size = new System.Drawing.Size(140, 23);
            this.chbxAllowCashBack.TabIndex = 1;
            this.chbxAllowCashBack.Text = "Allow Cash Back";
            this.chbxAllowCashBack.UseVisualStyleBackColor = true;
            // 
            // lblCashBackAmount
            // 
            this.lblCashBackAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCashBackAmount.Location = new System.Drawing.Point(161, 26);
            this.lblCashBackAmount.Name = "lblCashBackAmount";
            this.lblCashBackAmount.Size = new System.Drawing.Size(134, 23);
            this.lblCashBackAmount.TabIndex = 0;
            this.lblCashBackAmount.Text = "Maximum Cash Back";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(505, 279);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 22);
            this.label3.TabIndex = 5;
            this.label3.Text = "Pin Pad Device IP";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbxDisplaySignature);
            this.groupBox1.Controls.Add(this.txtMinimumRequiredSignature);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chbxSignatureRequired);
            this.groupBox1.Location = new System.Drawing.Point(38, 216);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 98);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Signature Capture";
            // 
            // chbxDisplaySignature
            // 
            this.chbxDisplaySignature.AutoSize = true;
            this.chbxDisplaySignature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxDisplaySignature.Location = new System.Drawing.Point(120, 45);
            this.chbxDisplaySignature.Name = "chbxDisplaySignature";
            this.chbxDisplaySignature.Size = new System.Drawing.Size(136, 20);
            this.chbxDisplaySignature.TabIndex = 3;
            this.chbxDisplaySignature.Text = "Display Signature ";
            this.chbxDisplaySignature.UseVisualStyleBackColor = true;
            // 
            // txtMinimumRequiredSignature
            // 
            this.txtMinimumRequiredSignature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMinimumRequiredSignature.Location = new System.Drawing.Point(279, 70);
            this.txtMinimumRequiredSignature.Name = "txtMinimumRequiredSignature";
            this.txtMinimumRequiredSignature.Size = new System.Drawing.Size(46, 22);
            this.txtMinimumRequiredSignature.TabIndex = 2;
            this.txtMinimumRequiredSignature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(251, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Minimum Amount Required For Signature";
            // 
            // chbxSignatureRequired
            // 
            this.chbxSignatureRequired.AutoSize = true;
            this.chbxSignatureRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxSignatureRequired.Location = new System.Drawing.Point(120, 19);
            this.chbxSignatureRequired.Name = "chbxSignatureRequired";
            this.chbxSignatureRequired.Size = new System.Drawing.Size(143, 20);
            this.chbxSignatureRequired.TabIndex = 0;
            this.chbxSignatureRequired.Text = "Signature Required";
            this.chbxSignatureRequired.UseVisualStyleBackColor = true;
            // 
            // frmMerchantInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(724, 378);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpbxCashBack);
            this.Controls.Add(this.gbxUsedFor);
            this.Controls.Add(this.btnEditNachaInfo);
            this.Controls.Add(this.btnTransFolder);
            this.Controls.Add(this.lblProcessor);
            this.Controls.Add(this.cbxProcessor);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.txtMerchantKey);
            this.Controls.Add(this.txtMerchantID);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.lblLogin2);
            this.Controls.Add(this.lblLogin1);
            this.Name = "frmMerchantInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Merchant Information";
            this.gbxUsedFor.ResumeLayout(false);
            this.gbxUsedFor.PerformLayout();
            this.grpbxCashBack.ResumeLayout(false);
            this.grpbxCashBack.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Lists the clubs that have non-demo Settings rows. For ClubIDs 1, 4 and 7 the query
        /// becomes Select * from ClubInformation Where ClubID IN (1,4,7). With no such rows it
        /// falls back to ClubID 1, and if ClubInformation returns nothing an UNKNOWN entry with ID
        /// 1 is added, so the list is never empty.
        /// </summary>
        private void PopulateClubs()
        {
            StringBuilder SQL = new StringBuilder();

            DataSet dstClubs = CSUtilities.GetDataSet("settings","Select Distinct(ClubID) from Settings Where RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'");

            if (dstClubs != null && dstClubs.Tables[0].Rows.Count > 0)
            {
                SQL.Append("Select * from ClubInformation Where ClubID IN (");
                // The counter advances inside the body so that a comma is appended only between
                // IDs, never after the last one.
                for (int i = 0; i < dstClubs.Tables[0].Rows.Count; )
                {
                    SQL.Append(dstClubs.Tables[0].Rows[i]["ClubID"]);
                    i++;
                    if (i < dstClubs.Tables[0].Rows.Count)
                        SQL.Append(",");
                }
                SQL.Append(")");
            }
            else
            {
                SQL.Append("Select * from ClubInformation Where ClubID = 1");
            }

            DataSet dstClubInfo = CSUtilities.GetDataSet("club info", SQL.ToString());

            if (dstClubInfo != null && dstClubInfo.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dstClubInfo.Tables[0].Rows.Count; i++)
                {
                    _ClubLocation lctCl = new _ClubLocation();
                    // The unboxing cast needs ClubID to come back as a 32-bit integer; any other
                    // column type throws.
                    lctCl.clubID = (int)dstClubInfo.Tables[0].Rows[i]["ClubID"];
                    lctCl.clubName = dstClubInfo.Tables[0].Rows[i]["Name"].ToString();

                    cbxClub.Items.Add(lctCl);
                }
            }
            else
            {
                _ClubLocation lctCl = new _ClubLocation();
                lctCl.clubID = 1;
                lctCl.clubName = "UNKNOWN";

                cbxClub.Items.Add(lctCl);
            }
            // Selecting the first club fires cbxClub_SelectedIndexChanged, which sets
            // _SelectedClubID and loads the merchant fields.
            cbxClub.SelectedIndex = 0;
        }

        /// <summary>
        /// Follows the same pattern as PopulateClubs over the Stations table. Description is the
        /// display name, and a Front Desk entry with ID 1 is the fallback.
        /// </summary>
        private void PopulateStations()
        {

            StringBuilder SQL = new StringBuilder();

            DataSet dstStations = CSUtilities.GetDataSet("stations", 
                "Select Distinct(StationID) From Settings Where RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'");

            if (dstStations != null && dstStations.Tables[0].Rows.Count > 0)
            {
                SQL.Append("Select * from Stations Where StationID IN (");
                for (int i = 0; i < dstStations.Tables[0].Rows.Count; )
                {
                    SQL.Append(dstStations.Tables[0].Rows[i]["StationID"]);
                    i++;
                    if (i < dstStations.Tables[0].Rows.Count)
                        SQL.Append(",");
                }
                SQL.Append(")");
            }
            else
            {
                SQL.Append("Select * from Stations Where StationID = 1");
            }

            DataSet dstStationInfo = CSUtilities.GetDataSet("stations", SQL.ToString());

            if (dstStationInfo != null && dstStationInfo.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dstStationInfo.Tables[0].Rows.Count; i++)
                {
                    _Station stn = new _Station();
                    stn.stationID = (int)dstStationInfo.Tables[0].Rows[i]["StationID"];
                    stn.stationName= dstStationInfo.Tables[0].Rows[i]["Description"].ToString();

                    cbxStation.Items.Add(stn);

                    // Only the station matching CSGlobals.StationID is selected, which fires
                    // cbxStation_SelectedIndexChanged. If none matches, nothing is selected and
                    // _SelectedStationID stays 0.
                    if (stn.stationID == CSGlobals.StationID)
                        cbxStation.SelectedIndex = i;
                }
            }
            else
            {
                _Station stn = new _Station();
                stn.stationID = 1;
                stn.stationName = "Front Desk";

                cbxStation.Items.Add(stn);
                cbxStation.SelectedIndex = 0;
            }
        }

		/// <summary>
		/// Loads the first MerchantInfo row for the selected station and club, narrowed by the EFT
		/// checkboxes, into the form. If no row matches, every field is left as it was except
		/// txtURL, which is blanked here; emptying the other fields is left to ClearControls.
		/// </summary>
		private void PopulateControls()
		{
			StringBuilder mySQL = new StringBuilder("Select * FROM MerchantInfo WHERE Station = ",250);

            mySQL.Append(_SelectedStationID);
            mySQL.Append(" AND ClubID = ");
            mySQL.Append(_SelectedClubID);

            // Both boxes checked selects the combined row. Bank drafts alone match either the bank
            // transfer row or the NACHA file row, and credit cards alone match the credit card
            // row. With neither checked, no EftType filter is added.
            if (chbxBankTransfers.Checked || chbxCreditCards.Checked)
            {
                if (chbxCreditCards.Checked && chbxBankTransfers.Checked)
                {
                    mySQL.Append(" AND EftType = ");
                    mySQL.Append(CSConstants.EFT_TYPE_ALL);
                }
                else
                {
                    if(chbxBankTransfers.Checked)
                    {
                        mySQL.Append(" AND (EftType = ");
                        mySQL.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);
                        mySQL.Append(" OR EftType = ");
                        mySQL.Append(CSConstants.EFT_TYPE_NACHA_FILE);
                        mySQL.Append(")");
                    }
                    else
                    {
                        mySQL.Append(" AND EftType = ");
                        mySQL.Append(CSConstants.EFT_TYPE_CREDIT_CARD);
                    }
                }
            }

			DataSet dstMyMerchant = CSUtilities.GetDataSet("merchantInfo",mySQL.ToString());
            
            txtURL.Text = "";
			
			// Only row 0 is read. With no EftType filter several rows can match, and the first one
			// returned wins.
			if( dstMyMerchant != null && !(dstMyMerchant.Tables[0].Rows.Count < 1))
			{
				txtMerchantID.Text		= dstMyMerchant.Tables[0].Rows[0]["StoreID"].ToString();
				txtMerchantKey.Text		= dstMyMerchant.Tables[0].Rows[0]["StoreKey"].ToString();
				txtURL.Text				= dstMyMerchant.Tables[0].Rows[0]["HttpURI"].ToString();
				txtPassword.Text		= dstMyMerchant.Tables[0].Rows[0]["PWD"].ToString();

                int AllowCashBack = (int)dstMyMerchant.Tables[0].Rows[0]["AllowCashBack"];
                int MaxCashBack = (int)dstMyMerchant.Tables[0].Rows[0]["MaxCashBack"];
                int SignatureRequired = (int)dstMyMerchant.Tables[0].Rows[0]["SignatureRequired"];
                int DisplaySignature = (int)dstMyMerchant.Tables[0].Rows[0]["DisplaySignature"];
                int SignatureMinimum = (int)dstMyMerchant.Tables[0].Rows[0]["SignatureMinimum"];

                // ApplicationID packs the processor code into its first character and the merchant
                // code into the rest, so "22" gives processor "2" and merchant "2". A
                // one-character value leaves processor at "0", and only single-digit processor
                // constants can ever match below.
                string appID = dstMyMerchant.Tables[0].Rows[0]["ApplicationID"].ToString();
                string processor = "0";
                string merchant = "0";
                if (appID.Length > 1)
                {
                    processor = appID.Substring(0, 1);
                    merchant = appID.Substring(1, appID.Length - 1);
                }

                // Each processor constant doubles as the index of its entry in cbxProcessor.
                // Setting SelectedIndex fires cbxProcessor_SelectedIndexChanged before the labels
                // below are adjusted.
                if (appID == "0")
                {
                    cbxProcessor.SelectedIndex = 0;
                }
                else if (processor == CSConstants.PROCESSOR_OPEN_EDGE.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_OPEN_EDGE;
                    // The stored credentials of an Open Edge row are not shown on this screen.
                    txtMerchantID.Text = string.Empty;
                    txtMerchantKey.Text = string.Empty;
                    txtURL.Text = string.Empty;
                    txtPassword.Text = string.Empty;
                }
                else if (processor == CSConstants.PROCESSOR_XCHARGE.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_XCHARGE;
                    // An X-Charge row with no stored folder shows the current global transaction
                    // folder instead.
                    if (txtPassword.Text == null || txtPassword.Text.Length == 0)
                    {
                        txtPassword.Text = CSGlobals.TransFolder;
                    }
                }
                else if (processor == CSConstants.PROCESSOR_TSYS.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_TSYS;
                }
                else if (processor == CSConstants.PROCESSOR_PARAGON.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_PARAGON;
                    txtPassword.PasswordChar = '*';
                }
                else if (processor == CSConstants.PROCESSOR_CAYAN.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_CAYAN;
                    txtPassword.PasswordChar = '*';
                    lblPassword.Text = "Trans Key";
                    lblLogin1.Text = "Login ID";
                    lblLogin2.Text = "Not Used";
                }
                else if (processor == CSConstants.PROCESSOR_TALROLIX.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_TALROLIX;
                }
                else if (processor == CSConstants.PROCESSOR_NACHA_FILE.ToString())
                {
                    cbxProcessor.SelectedIndex = CSConstants.PROCESSOR_NACHA_FILE;
                    btnEditNachaInfo.Visible = true;
                }
                else
                {
                    cbxProcessor.SelectedIndex = 0;
                }

                // Raised again so that setting the boxes below does not re-enter PopulateControls
                // through their CheckedChanged handlers.
                _Initializing = true;
                #region Set Credit Card Checkbox
                try
                {
                    // If the column cannot be cast to int, the catch checks both boxes. An EftType
                    // that matches none of the constants leaves the boxes as they were.
                    int EftType = (int)dstMyMerchant.Tables[0].Rows[0]["EftType"];
                    if (EftType == CSConstants.EFT_TYPE_ALL)
                    {
                        chbxCreditCards.Checked = true;
                        chbxBankTransfers.Checked = true;
                    }
                    else if (EftType == CSConstants.EFT_TYPE_BANK_TRANSFER)
                    {
                        chbxBankTransfers.Checked = true;
                        chbxCreditCards.Checked = false;
                    }
                    else if (EftType == CSConstants.EFT_TYPE_CREDIT_CARD)
                    {
                        chbxBankTransfers.Checked = false;
                        chbxCreditCards.Checked = true;
                    }
                    else if (EftType == CSConstants.EFT_TYPE_NACHA_FILE)
                    {
                        chbxBankTransfers.Checked = true;
                        chbxCreditCards.Checked = false;
                    }
                }
                catch (Exception)
                {
                    chbxBankTransfers.Checked = true;
                    chbxCreditCards.Checked = true;
                    _Initializing = false;
                }
                #endregion
                // Cleared on every path, so later handler calls act as user input even when this
                // method was reached from the constructor.
                _Initializing = false;

                try
                {
                    // Nonzero flags mean true. If any assignment here throws, the catch turns off
                    // the global CSGlobals.AllowCashBack rather than the checkbox.
                    if (AllowCashBack == 0) chbxAllowCashBack.Checked = false;
                    else chbxAllowCashBack.Checked = true;

                    txtCashBack.Text = MaxCashBack.ToString();
                    chbxSignatureRequired.Checked = SignatureRequired == 0 ? false : true;
                    chbxDisplaySignature.Checked = DisplaySignature == 0 ? false : true;
                    txtMinimumRequiredSignature.Text = SignatureMinimum.ToString();
                }
                catch (Exception)
                {
                    CSGlobals.AllowCashBack = false;
                }
            }
		}

        /// <summary>
        /// Rejects non-digit input before anything is written, because both numbers are later
        /// spliced into SQL unquoted. The pattern matches any character outside 0-9, so "12.5" or
        /// "-3" fails, while an empty box passes.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            #region Error Checking
            if(Regex.IsMatch(txtCashBack.Text, "[^0-9]"))
            {
                MessageBox.Show("Please enter only whole numbers for cash back");
                // A bad cash back value is replaced with 0 and selected for re-entry, whereas a
                // bad signature minimum below is left as typed.
                txtCashBack.Text = txtCashBack.Text = "0";
                txtCashBack.Focus();
                txtCashBack.SelectAll();
                return;
            }

            // An empty minimum becomes 0 so the SQL never receives an empty value.
            if (txtMinimumRequiredSignature.Text == null || txtMinimumRequiredSignature.Text.Length == 0)
                txtMinimumRequiredSignature.Text = "0";

            if (Regex.IsMatch(txtMinimumRequiredSignature.Text, "[^0-9]"))
            {
                MessageBox.Show("Please enter only whole numbers for signature minimum amount");
                txtMinimumRequiredSignature.Focus();
                txtMinimumRequiredSignature.SelectAll();
                return;
            }

            #endregion

            // Open Edge and TSYS are refused: a notice is shown, the choice reverts to None and
            // nothing is saved. Resetting the index also runs cbxProcessor_SelectedIndexChanged.
            if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                frmCSMessageBox msg = new frmCSMessageBox("Open Edge is not configured from this screen\nGo back and select Open Edge as the merchant\nData has not been saved", 3);
                msg.ShowDialog();

                cbxProcessor.SelectedIndex = 0;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_TSYS)
            {
                frmCSMessageBox msg = new frmCSMessageBox("TSYS is not configured from this screen\nGo back and select TSYS as the merchant\nData has not been saved", 3);
                msg.ShowDialog();

                cbxProcessor.SelectedIndex = 0;
            }
            else
                SaveToDataBase();
        }

        /// <summary>
        /// Writes the settings for the selected club, station and EFT type, then updates the
        /// processor globals. Validation failures return before the wait cursor is set.
        /// </summary>
        private void SaveToDataBase()
        {
            // NACHA may only be combined with bank drafts, because choosing it forces the row type
            // to NACHA file below.
            if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_NACHA_FILE && chbxCreditCards.Checked)
            {
                MessageBox.Show("When selecting the NACHA file, no other forms of EFT are permitted");
                return;
            }

            // Allowing cash back needs a nonzero maximum, and turning it off forces the stored
            // maximum to 0.
            if (chbxAllowCashBack.Checked && CSUtilities.RemoveFormatting(txtCashBack.Text) == 0)
            {
                frmCSMessageBox msg1 = new frmCSMessageBox("You must enter the max cash back when allowing cash back", 3);
                msg1.ShowDialog();
                
                return;
            }

            if (!chbxAllowCashBack.Checked)
                txtCashBack.Text = "0";

            // The row type follows the checkboxes, and both or neither gives EFT_TYPE_ALL.
            // Choosing NACHA overrides this to EFT_TYPE_NACHA_FILE whatever is checked.
            int eftType = CSConstants.EFT_TYPE_ALL;
            if (chbxBankTransfers.Checked && chbxCreditCards.Checked)
                eftType = CSConstants.EFT_TYPE_ALL;
            else if (chbxCreditCards.Checked)
                eftType = CSConstants.EFT_TYPE_CREDIT_CARD;
            else if (chbxBankTransfers.Checked)
                eftType = CSConstants.EFT_TYPE_BANK_TRANSFER;

            if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_NACHA_FILE)
                eftType = CSConstants.EFT_TYPE_NACHA_FILE;

            // Conflicting rows are removed before the write. A combined row replaces every row for
            // this club and station, a single-type row removes the combined one, and a NACHA row
            // removes the plain bank transfer row.
            if (eftType == CSConstants.EFT_TYPE_ALL)
            {
                StringBuilder sqlDelAll = new StringBuilder();
                sqlDelAll.Append("Delete From MerchantInfo Where ClubID = ");
                sqlDelAll.Append(_SelectedClubID);
                sqlDelAll.Append(" AND Station = ");
                sqlDelAll.Append(_SelectedStationID);

                CSUtilities.IssueNonQuery(sqlDelAll.ToString());
            }
            if (eftType == CSConstants.EFT_TYPE_BANK_TRANSFER || eftType == CSConstants.EFT_TYPE_CREDIT_CARD)
            {
                StringBuilder sqlDelAll = new StringBuilder();
                sqlDelAll.Append("Delete From MerchantInfo Where ClubID = ");
                sqlDelAll.Append(_SelectedClubID);
                sqlDelAll.Append(" AND Station = ");
                sqlDelAll.Append(_SelectedStationID);
                sqlDelAll.Append(" AND EftType = ");
                sqlDelAll.Append(CSConstants.EFT_TYPE_ALL);

                CSUtilities.IssueNonQuery(sqlDelAll.ToString());
            }
            if (eftType == CSConstants.EFT_TYPE_NACHA_FILE)
            {
                StringBuilder sqlDelAll = new StringBuilder();
                sqlDelAll.Append("Delete From MerchantInfo Where ClubID = ");
                sqlDelAll.Append(_SelectedClubID);
                sqlDelAll.Append(" AND Station = ");
                sqlDelAll.Append(_SelectedStationID);
                sqlDelAll.Append(" AND EftType = ");
                sqlDelAll.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);

                CSUtilities.IssueNonQuery(sqlDelAll.ToString());
            }

            this.Cursor = Cursors.WaitCursor;
            string baseURL = "https";
            if (txtURL.Text.Length > 4)
            {
                if (txtURL.Text.Substring(0, 4) == "http")
                {
                    baseURL = "http";
                }
            }

            // Kept so the globals can be restored if the save fails or targets another club or
            // station.
            var prevProcessor = CSGlobals.Processor;
            var prevMerchant = CSGlobals.Merchant;
            var prevTransFolder = CSGlobals.TransFolder;

            string aID = "0";
            // Each branch sets the ApplicationID string plus the global processor and merchant.
            // The first character of aID is what PopulateControls compares on reload.
            if (cbxProcessor.SelectedIndex == 0)
            {
                aID = "0";
                CSGlobals.Processor = CSConstants.PROCESSOR_NONE;
                CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
                baseURL = "N/A";
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                aID = "11";
                CSGlobals.Processor = CSConstants.PROCESSOR_OPEN_EDGE;
                CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
                baseURL = "N/A";
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_XCHARGE)
            {
                // X-Charge keeps the folder path in the password field. An empty field is filled
                // from the global folder; otherwise the field becomes the new global folder.
                aID = "22";
                CSGlobals.Processor = CSConstants.PROCESSOR_XCHARGE;
                CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
                if (txtPassword.Text == null || txtPassword.Text.Length == 0)
                {
                    txtPassword.Text = CSGlobals.TransFolder;
                }
                else
                {
                    CSGlobals.TransFolder = txtPassword.Text;
                }
                baseURL = "N/A";
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_TSYS)
            {
                aID = "33";
                CSGlobals.Processor = CSConstants.PROCESSOR_TSYS;
                CSGlobals.Merchant = CSConstants.MERCHANT_TSYS;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_PARAGON)
            {

                // These IDs are the processor code followed by the merchant code, joined as text.
                aID = CSConstants.PROCESSOR_PARAGON.ToString();
                aID += CSConstants.MERCHANT_PARAGON.ToString();
                CSGlobals.Processor = CSConstants.PROCESSOR_PARAGON;
                CSGlobals.Merchant = CSConstants.MERCHANT_PARAGON;
                // Paragon stores the hidden URL field itself, with single quotes doubled for the
                // SQL literal.
                baseURL = txtURL.Text.Replace("'", "''");
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_CAYAN)
            {
                aID = CSConstants.PROCESSOR_CAYAN.ToString();
                aID += CSConstants.MERCHANT_NONE.ToString();

                CSGlobals.Processor = CSConstants.PROCESSOR_CAYAN;
                CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_TALROLIX)
            {
                aID = CSConstants.PROCESSOR_TALROLIX.ToString();
                aID += CSConstants.MERCHANT_NONE.ToString();

                CSGlobals.Processor = CSConstants.PROCESSOR_TALROLIX;
                CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_NACHA_FILE)
            {
                aID = CSConstants.PROCESSOR_NACHA_FILE.ToString();
                aID += CSConstants.MERCHANT_NACHA_STANDARD.ToString();

                CSGlobals.Processor = CSConstants.PROCESSOR_NACHA_FILE;
                CSGlobals.Merchant = CSConstants.MERCHANT_NACHA_STANDARD;
            }

            // Looks for an existing row with exactly this EftType to choose between UPDATE and
            // INSERT.
            StringBuilder mySQL = new StringBuilder(250);


            mySQL.Append("Select MerchantID from MerchantInfo WHERE Station = ");
            mySQL.Append(_SelectedStationID);
            mySQL.Append(" AND ClubID = ");
            mySQL.Append(_SelectedClubID);
            mySQL.Append(" AND EftType = ");
            mySQL.Append(eftType);

            DataSet dstTest = CSUtilities.GetDataSet("test", mySQL.ToString());

            // Text fields are embedded as SQL string literals, so single quotes are doubled. The
            // numeric fields rely on the digit checks in buttonSave_Click.
            string newVal = txtMerchantID.Text;
            newVal = newVal.Replace("'", "''");

            string newVal1 = txtMerchantKey.Text;
            newVal1 = newVal1.Replace("'", "''");

            if (dstTest != null && !(dstTest.Tables[0].Rows.Count < 1))
            {
                mySQL.Remove(0, mySQL.Length);
                mySQL.Append("UPDATE MerchantInfo SET StoreID = '");
                mySQL.Append(newVal);
                mySQL.Append("',StoreKey = '");
                mySQL.Append(newVal1);
                mySQL.Append("',HttpURI = '");
                mySQL.Append(baseURL);
                mySQL.Append("',ApplicationID = '");
                mySQL.Append(aID);
                mySQL.Append("',Login1 = '");
                // Login1 and Login2 get fixed placeholder text rather than anything typed on the
                // form.
                mySQL.Append("login1");
                mySQL.Append("',Login2 = '");
                mySQL.Append("login2");
                mySQL.Append("',PWD = '");
                mySQL.Append(txtPassword.Text.Replace("'", "''"));
                mySQL.Append("',AllowCashBack = ");
                if(chbxAllowCashBack.Checked) mySQL.Append("1");
                else mySQL.Append("0");
                mySQL.Append(",MaxCashBack = ");
                mySQL.Append(txtCashBack.Text);
                mySQL.Append(",SignatureRequired = ");
                // Each flag value is appended together with the next column name, which keeps the
                // commas in place.
                if(chbxSignatureRequired.Checked) mySQL.Append("1,DisplaySignature = ");
                else mySQL.Append("0,DisplaySignature = ");
                if(chbxDisplaySignature.Checked) mySQL.Append("1,SignatureMinimum = ");
                else mySQL.Append("0,SignatureMinimum = ");
                mySQL.Append(txtMinimumRequiredSignature.Text);

                mySQL.Append(" WHERE Station = ");
                mySQL.Append(_SelectedStationID);
                mySQL.Append(" AND ClubID = ");
                mySQL.Append(_SelectedClubID);
                mySQL.Append(" AND EftType = ");
                mySQL.Append(eftType);
            }
            else
            {
                mySQL.Remove(0, mySQL.Length);
                mySQL.Append("INSERT INTO MerchantInfo (ClubID,StoreID,StoreKey,ApplicationID,HttpURI,Login1,Login2,PWD,EftType,Station," +
                    "AllowCashBack,MaxCashBack,SignatureRequired,DisplaySignature,SignatureMinimum,Region) VALUES(");
                mySQL.Append(_SelectedClubID);
                mySQL.Append(",'");
                mySQL.Append(newVal);
                mySQL.Append("','");
                mySQL.Append(newVal1);
                mySQL.Append("','");
                mySQL.Append(aID);
                mySQL.Append("','");
                mySQL.Append(baseURL);
                mySQL.Append("','");
                mySQL.Append("login1");
                mySQL.Append("','");
                mySQL.Append("Login2");
                mySQL.Append("','");
                mySQL.Append(txtPassword.Text.Replace("'", "''"));
                mySQL.Append("',");
                mySQL.Append(eftType);
                mySQL.Append(",");
                mySQL.Append(_SelectedStationID);
                mySQL.Append(",");
                if (chbxAllowCashBack.Checked) mySQL.Append("1");
                else mySQL.Append("0");
                mySQL.Append(",");
                mySQL.Append(txtCashBack.Text);
                mySQL.Append(",");
                if (chbxSignatureRequired.Checked) mySQL.Append("1,");
                else mySQL.Append("0,");
                if (chbxDisplaySignature.Checked) mySQL.Append("1,");
                else mySQL.Append("0,");
                mySQL.Append(txtMinimumRequiredSignature.Text);
                // Region is always inserted as 0, while an update leaves the existing Region
                // untouched.
                mySQL.Append(",0)");


            }

            // Success means at least one row was affected.
            bool saved = CSUtilities.IssueNonQuery(mySQL.ToString()) >= 1;
            if (!saved)
            {
                MessageBox.Show("There was an error updating this information");
            }
            else
            {
                CSGlobals.ProcessorRegion = CSConstants.EFT_REGION_UNITED_STATES;
                MessageBox.Show("Data has been saved");
            }

            // The new processor settings stay in the globals only when the save worked and the
            // edited club and station match CSGlobals.ClubID and CSGlobals.StationID.
            if (!saved || _SelectedClubID != CSGlobals.ClubID || _SelectedStationID != CSGlobals.StationID)
            {
                CSGlobals.Processor = prevProcessor;
                CSGlobals.Merchant = prevMerchant;
                CSGlobals.TransFolder = prevTransFolder;
            }

            // The region global is set to United States on every path that reaches here, whether
            // or not the save worked.
            CSGlobals.ProcessorRegion = CSConstants.EFT_REGION_UNITED_STATES;
            this.Cursor = Cursors.Default;
        }

		/// <summary>
		/// Adjusts labels and helper buttons to the chosen processor, hiding both helper buttons
		/// first and showing one again only for X-Charge or NACHA. Open Edge, TSYS and Paragon stay
		/// selected while _Initializing is set, so stored rows can show them. Picked by hand, they
		/// show a notice and revert to None, which re-enters this handler. Branches change only
		/// some labels, and the masked password character is never removed, so text set for one
		/// processor can remain after switching.
		/// </summary>
		private void cbxProcessor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            btnEditNachaInfo.Visible = false;
            btnTransFolder.Visible = false;

            if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_NONE)
            {
                lblPassword.Text = "password";
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                if (_Initializing) return;

                frmCSMessageBox msg = new frmCSMessageBox("Open Edge is not configured from this screen\nGo back and select Open Edge as the merchant", 3);
                msg.ShowDialog();

                cbxProcessor.SelectedIndex = 0;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_TSYS)
            {
                if (_Initializing) return;

                frmCSMessageBox msg = new frmCSMessageBox("TSYS is not configured from this screen\nGo back and select TSYS as the merchant", 3);
                msg.ShowDialog();

                cbxProcessor.SelectedIndex = 0;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_XCHARGE)
            {
                // The second assignment to lblPassword wins, so the field is labelled Trans folder
                // and gets the browse button.
                lblPassword.Text = "Password";
                lblLogin1.Text = "Password";
                lblLogin2.Text = "User ID";
                lblPassword.Text = "Trans folder";
                btnTransFolder.Visible = true;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_PARAGON)
            {
                if (_Initializing) return;

                frmCSMessageBox msg = new frmCSMessageBox("Paragon is not configured from this screen\nGo back and select TSYS as the merchant", 3);
                msg.ShowDialog();

                cbxProcessor.SelectedIndex = 0;
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_CAYAN)
            {
                lblPassword.Text = "Trans Key";
                txtPassword.PasswordChar = '*';
                lblLogin1.Text = "Login ID";
                lblLogin2.Text = "Not Used";
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_TALROLIX)
            {
                lblPassword.Text = "Password";
                txtPassword.PasswordChar = '*';
                lblLogin1.Text = "User Name";
                lblLogin2.Text = "Not Used";
            }
            else if (cbxProcessor.SelectedIndex == CSConstants.PROCESSOR_NACHA_FILE)
            {
                btnEditNachaInfo.Visible = true;
            }
		}

		private void btnTransFolder_Click(object sender, System.EventArgs e)
		{
			ChangeDirectories(ref txtPassword, "Choose new trans folder directory");
		}

		/// <summary>
		/// Lets the user browse for a folder and writes the choice into the given text box;
		/// cancelling leaves the box unchanged. The current text seeds the dialog only when it
		/// names an existing directory, and a null caption gets a default chosen by
		/// CSGlobals.ClubRegion.
		/// </summary>
		private void ChangeDirectories(ref TextBox t, string Caption)
		{
			string InitPath = t.Text;
			bool InitPathExists = false;

            if (Caption == null)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    Caption = "Seleccione un directorio";
                }
                else
                {
                    Caption = "Choose a directory";
                }
            }
			if(InitPath.Length != 0)
			{
				if(System.IO.Directory.Exists(InitPath))
				{
					InitPathExists = true;
				}
			}
			FolderBrowserDialog FolderDialog = new System.Windows.Forms.FolderBrowserDialog();
			FolderDialog.RootFolder = Environment.SpecialFolder.Desktop;

			if(InitPathExists)
			{
				FolderDialog.SelectedPath = InitPath;
			}

			FolderDialog.ShowNewFolderButton = true;
			FolderDialog.Description = Caption;

			if(FolderDialog.ShowDialog(this) == DialogResult.OK)
			{
				t.Text = FolderDialog.SelectedPath;
			}
			FolderDialog.Dispose();
		}

        /// <summary>
        /// Opens the NACHA settings dialog modally; nothing on this form is refreshed afterwards.
        /// </summary>
        private void btnEditNachaInfo_Click(object sender, System.EventArgs e)
        {
            frmNachaInformation frmNacha = new frmNachaInformation();
            frmNacha.ShowDialog();
        }

        /// <summary>
        /// SelectedItem is unboxed to the struct, so every item in cbxClub must be a _ClubLocation.
        /// The fields are then cleared and reloaded for the new club.
        /// </summary>
        private void cbxClub_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ClubLocation lctCl = (_ClubLocation)cbxClub.SelectedItem;
            _SelectedClubID = lctCl.clubID;


            ClearControls();
            PopulateControls();
        }

        /// <summary>
        /// Same unboxing and reload as the club handler, keyed by station.
        /// </summary>
        private void cbxStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Station stn = (_Station)cbxStation.SelectedItem;
            _SelectedStationID = stn.stationID;

            ClearControls();
            PopulateControls();
        }

        /// <summary>
        /// Does nothing while _Initializing is set. Resetting the processor to index 0 fires
        /// cbxProcessor_SelectedIndexChanged. The checkboxes and the cash back and signature fields
        /// are not cleared, so a reload that finds no row leaves their values in place.
        /// </summary>
        private void ClearControls()
        {
            if (_Initializing)
                return;

			txtMerchantID.Text = "";
			txtMerchantKey.Text = "";
			txtPassword.Text = "";
			txtURL.Text = "";
			if(cbxProcessor.Items.Count > 0)
				cbxProcessor.SelectedIndex = 0;
        }

        /// <summary>
        /// Skipped during changes made in code, so PopulateControls setting the box does not reload
        /// itself. A change by the user reloads the row for the new EFT filter.
        /// </summary>
        private void chbxCreditCards_CheckedChanged(object sender, EventArgs e)
        {
            if(_Initializing) return;
            ClearControls();
            PopulateControls();
        }

        /// <summary>
        /// Same reload as for the credit card box.
        /// </summary>
        private void chbxBankTransfers_CheckedChanged(object sender, EventArgs e)
        {
            if(_Initializing) return;

            ClearControls();
            PopulateControls();
        }
    }
}
