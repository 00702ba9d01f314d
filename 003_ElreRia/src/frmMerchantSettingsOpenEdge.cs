/*
 * Edits the OpenEdge merchant settings for the current club and station, stored as MerchantInfo
 * rows keyed by ClubID, Station and EftType. On construction, PopulateControls fills the region
 * list and then loads the credit-card row and the bank-transfer row into the two credential
 * groups. Cash back, signature and region come from the credit-card row only. Save validates the
 * numeric and region inputs, and then SaveToDataBase writes the credit-card row; only after that
 * succeeds does it write the bank-transfer row, and only when an ACH terminal ID is given.
 * _WeHaveData records whether settings exist, and Cancel / Done turns it into the dialog result.
 */
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ElreRia
{
    public class frmMerchantSettingsOpenEdge : Form
    {
        private GroupBox grbxCreditAndUSDebit;
        private TextBox txtAuthKeycredit;
        private TextBox txtTerminalIDcredit;
        private TextBox txtXWebIDcredit;
        private Label lblAuthKeycredit;
        private Label lblTerminalIDcredit;
        private Label lblXWebIDcredit;
        private GroupBox grpBoxAchCreditCA;
        private TextBox txtAuthKeyach;
        private TextBox txtTerminalIDach;
        private TextBox txtXWebIDach;
        private Label lblAuthKeyach;
        private Label lblTerminalIDach;
        private Label lblXWebIDach;
        private GroupBox grpbxCashBack;
        private TextBox txtCashBack;
        private CheckBox chbxAllowCashBack;
        private Label lblCashBackAmount;
        private GroupBox groupBox1;
        private CheckBox chbxDisplaySignature;
        private TextBox txtMinimumRequiredSignature;
        private Label lblMinimumForSignature;
        private CheckBox chbxSignatureRequired;
        private Button btnSave;
        private Button btnCancel;
        private ComboBox cmbxRegion;
        private Label lblRegion;
        
        /// <summary>
        /// Set when PopulateControls finds at least one matching MerchantInfo row, or when a full
        /// save succeeds; btnCancel_Click maps true to DialogResult.OK and false to Cancel.
        /// </summary>
        private bool _WeHaveData = false;
        /// <summary>
        /// Designer container, released by Dispose(bool) only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmMerchantSettingsOpenEdge()
        {
            // The controls must exist before PopulateControls writes into them and sets the region
            // index.
            InitializeComponent();
            PopulateControls();
            // Replaces the fixed back colour that the designer gives both buttons.
            btnCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSave.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
        }

        /// <summary>
        /// Doubles each apostrophe so user text can sit between single quotes in the built SQL,
        /// e.g. O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private void PopulateControls()
        {
            // The region list is filled first because the SelectedIndex read from the stored
            // Region column must fall inside the items; an index at or beyond EFT_REGIONS.Length
            // would throw ArgumentOutOfRangeException.
            for (int i = 0; i < CSConstants.EFT_REGIONS.Length; i++)
            {
                cmbxRegion.Items.Add(CSConstants.EFT_REGIONS[i]);
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from MerchantInfo Where ClubID = ");
            sb.Append(CSGlobals.ClubID);
            sb.Append(" AND Station = ");
            sb.Append(CSGlobals.StationID);
            // Loading is limited to ApplicationID '11', the same value SaveToDataBase writes into
            // each row it saves.
            sb.Append(" AND ApplicationID = '11'");

            System.Data.DataSet ds = CSUtilities.GetDataSet("Open Edge Merchant Settins",sb.ToString());
            // With no dataset or no rows, every control keeps its designer default and _WeHaveData
            // stays false.
            if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
            {
                _WeHaveData = true;
                int eftType = CSConstants.EFT_TYPE_ALL;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Rows are dispatched on EftType; a row of any other type is ignored, and if
                    // two rows share a type the later one overwrites the controls.
                    eftType = (int)ds.Tables[0].Rows[i]["EftType"];
                    if (eftType == CSConstants.EFT_TYPE_CREDIT_CARD)
                    {
                        txtXWebIDcredit.Text = ds.Tables[0].Rows[i]["PWD"].ToString();
                        txtTerminalIDcredit.Text = ds.Tables[0].Rows[i]["StoreID"].ToString();
                        txtAuthKeycredit.Text = ds.Tables[0].Rows[i]["StoreKey"].ToString();
                        // The integer flags map 0 to unchecked and any other value to checked.
                        int ac = (int)ds.Tables[0].Rows[i]["AllowCashBack"];
                        chbxAllowCashBack.Checked = (ac == 0 ? false : true);
                        txtCashBack.Text = ds.Tables[0].Rows[i]["MaxCashBack"].ToString();
                        int sq = (int)ds.Tables[0].Rows[i]["SignatureRequired"];
                        chbxSignatureRequired.Checked = (sq == 0 ? false : true);
                        int ds1 = (int)ds.Tables[0].Rows[i]["DisplaySignature"];
                        chbxDisplaySignature.Checked = (ds1 == 0 ? false : true);
                        txtMinimumRequiredSignature.Text = ds.Tables[0].Rows[i]["SignatureMinimum"].ToString();
                        // Region is stored as the combo index, so the order of
                        // CSConstants.EFT_REGIONS must match the order in use when the row was
                        // saved.
                        cmbxRegion.SelectedIndex = (int)ds.Tables[0].Rows[i]["Region"];
                    }
                    else if (eftType == CSConstants.EFT_TYPE_BANK_TRANSFER)
                    {
                        // The bank-transfer row supplies only its three credentials; its copies of
                        // the shared cash back, signature and region settings are not read back.
                        txtXWebIDach.Text = ds.Tables[0].Rows[i]["PWD"].ToString();
                        txtTerminalIDach.Text = ds.Tables[0].Rows[i]["StoreID"].ToString();
                        txtAuthKeyach.Text = ds.Tables[0].Rows[i]["StoreKey"].ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so each click shows at most
        /// one message; SaveToDataBase runs only when every check passes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // [^0-9] matches any character that is not a digit, so '12.5', '-5' or '1 0' are
            // rejected while '25' passes; an empty box also passes this test.
            if (Regex.IsMatch(txtCashBack.Text, "[^0-9]"))
            {
                MessageBox.Show("Please enter only whole numbers for cash back");
                // Resets the box to 0 and selects it so the user can type over it.
                txtCashBack.Text = txtCashBack.Text = "0";
                txtCashBack.Focus();
                txtCashBack.SelectAll();
            }
            else
            {
                // An empty minimum is taken as 0 before the digit check, so a blank box saves as
                // SignatureMinimum 0.
                if (txtMinimumRequiredSignature.Text == null || txtMinimumRequiredSignature.Text.Length == 0)
                    txtMinimumRequiredSignature.Text = "0";
                if (Regex.IsMatch(txtMinimumRequiredSignature.Text, "[^0-9]"))
                {
                    MessageBox.Show("Please enter only whole numbers for signature minimum amount");
                    txtMinimumRequiredSignature.Focus();
                    txtMinimumRequiredSignature.SelectAll();
                }
                else
                {
                    // With Allow Cash Back checked, a cash back whose CSUtilities.RemoveFormatting
                    // value is 0, such as '0', blocks the save.
                    if (chbxAllowCashBack.Checked && CSUtilities.RemoveFormatting(txtCashBack.Text) == 0)
                    {
                        frmCSMessageBox formMessageBox = new frmCSMessageBox("You must enter the max cash back when allowing cash back", 3);
                        formMessageBox.ShowDialog();
                    }
                    else
                    {
                        // SelectedIndex -1 (nothing picked) and 0 (the first EFT_REGIONS entry)
                        // are both refused, so a saved Region is always 1 or more.
                        if (cmbxRegion.SelectedIndex <= 0)
                        {
                            frmCSMessageBox formMessageBox = new frmCSMessageBox("You must select a region", 3);
                            formMessageBox.ShowDialog();
                        }
                        else
                        {

                            SaveToDataBase();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each row with its own IssueNonQuery call; the ACH write is attempted only when
        /// the credit write reports more than zero affected rows, and the final message and globals
        /// depend on both counts.
        /// </summary>
        private void SaveToDataBase()
        {
            // Removes this station's rows of EftType EFT_TYPE_ALL, whatever their ClubID, before
            // the per-type rows are written; the returned count is not checked.
            CSUtilities.IssueNonQuery("Delete From MerchantInfo Where EftType = " + CSConstants.EFT_TYPE_ALL +
                " AND Station = " + CSGlobals.StationID);
           

            
            // An unchecked cash back always stores MaxCashBack 0, whatever the box held, and the
            // box shows 0 afterwards.
            if (chbxAllowCashBack.Checked == false)
                txtCashBack.Text = "0";
            this.Cursor = Cursors.WaitCursor;
            // Same application value that PopulateControls filters on, so saved rows are found on
            // the next load.
            string appID = "11";
            StringBuilder sb = new StringBuilder(250);
            // Looks for an existing credit-card row for this station and club; one or more matches
            // selects UPDATE, which then changes every matching row, and none selects INSERT.
            sb.Append("Select MerchantID from MerchantInfo WHERE Station = ");
            sb.Append(CSGlobals.StationID);
            sb.Append(" AND ClubID = ");
            sb.Append(CSGlobals.ClubID);
            sb.Append(" AND EftType = ");
            sb.Append(CSConstants.EFT_TYPE_CREDIT_CARD);
            System.Data.DataSet ds = CSUtilities.GetDataSet("test", sb.ToString());
            if ((ds != null) && (ds.Tables[0].Rows.Count >= 1))
            {
                sb.Remove(0, sb.Length);
                sb.Append("UPDATE MerchantInfo SET StoreID = '");
                sb.Append(SqlText(txtTerminalIDcredit.Text));
                sb.Append("',StoreKey = '");
                sb.Append(SqlText(txtAuthKeycredit.Text));
                sb.Append("',HttpURI = 'N/A',ApplicationID = '");
                sb.Append(appID);
                sb.Append("',Login1 = '");
                sb.Append("login1");
                sb.Append("',Login2 = '");
                sb.Append("login2");
                sb.Append("',PWD = '");
                sb.Append(SqlText(txtXWebIDcredit.Text));
                sb.Append("',AllowCashBack = ");
                if (chbxAllowCashBack.Checked)
                    sb.Append("1");
                else
                    sb.Append("0");
                sb.Append(",MaxCashBack = ");
                // Numeric values are appended unquoted; they passed the digit-only checks in
                // btnSave_Click or were forced to 0 above.
                sb.Append(txtCashBack.Text);
                sb.Append(",SignatureRequired = ");
                if (chbxSignatureRequired.Checked)
                    sb.Append("1,DisplaySignature = ");
                else
                    sb.Append("0,DisplaySignature = ");
                if (chbxDisplaySignature.Checked)
                    sb.Append("1,SignatureMinimum = ");
                else
                    sb.Append("0,SignatureMinimum = ");
                sb.Append(txtMinimumRequiredSignature.Text);
                sb.Append(",Region = ");
                // Region is written as the combo index, the same form that PopulateControls reads
                // back.
                sb.Append(cmbxRegion.SelectedIndex);
                sb.Append(" WHERE Station = ");
                sb.Append(CSGlobals.StationID);
                sb.Append(" AND ClubID = ");
                sb.Append(CSGlobals.ClubID);
                sb.Append(" AND EftType = ");
                sb.Append(CSConstants.EFT_TYPE_CREDIT_CARD);
            }
            else
            {
                sb.Remove(0, sb.Length);
                // The column list must stay in step with the VALUES order below: ClubID, the
                // quoted credential and constant strings, then EftType, Station and the numeric
                // settings.
                sb.Append("INSERT INTO MerchantInfo (ClubID,StoreID,StoreKey,ApplicationID,HttpURI,Login1,Login2,PWD,EftType,Station,AllowCashBack,MaxCashBack,SignatureRequired,DisplaySignature,SignatureMinimum,Region) VALUES(");
                sb.Append(CSGlobals.ClubID);
                sb.Append(",'");
                sb.Append(SqlText(txtTerminalIDcredit.Text));
                sb.Append("','");
                sb.Append(SqlText(txtAuthKeycredit.Text));
                sb.Append("','");
                sb.Append(appID);
                sb.Append("','");
                sb.Append("HTTP");
                sb.Append("','");
                sb.Append("login1");
                sb.Append("','");
                sb.Append("Login2");
                sb.Append("','");
                sb.Append(SqlText(txtXWebIDcredit.Text));
                sb.Append("',");
                sb.Append(CSConstants.EFT_TYPE_CREDIT_CARD);
                sb.Append(",");
                sb.Append(CSGlobals.StationID);
                sb.Append(",");
                if (chbxAllowCashBack.Checked)
                    sb.Append("1");
                else
                    sb.Append("0");
                sb.Append(",");
                sb.Append(txtCashBack.Text);
                sb.Append(",");
                if (chbxSignatureRequired.Checked)
                    sb.Append("1,");
                else
                    sb.Append("0,");
                if (chbxDisplaySignature.Checked)
                    sb.Append("1,");
                else
                    sb.Append("0,");

                sb.Append(txtMinimumRequiredSignature.Text);
                sb.Append(",");
                sb.Append(cmbxRegion.SelectedIndex);
                sb.Append(")");
                // The global region is set here on insert and again after a fully successful save.
                CSGlobals.ProcessorRegion = cmbxRegion.SelectedIndex;
            }
            // A result above zero counts as success; zero or less shows the credit error and skips
            // the ACH row entirely.
            if (CSUtilities.IssueNonQuery(sb.ToString()) > 0)
            {
                // Starts at 1 so that a blank ACH Terminal ID skips the ACH write but still
                // reaches the success branch.
                int achResult = 1;
                // Only the ACH Terminal ID decides whether the ACH row is written; when it is
                // blank, any existing ACH row is left untouched.
                if (txtTerminalIDach.Text != null && txtTerminalIDach.Text.Length > 0)
                {
                    
                    sb.Remove(0, sb.Length);
                    sb.Append("Select MerchantID from MerchantInfo WHERE Station = ");
                    sb.Append(CSGlobals.StationID);
                    sb.Append(" AND ClubID = ");
                    sb.Append(CSGlobals.ClubID);
                    sb.Append(" AND EftType = ");
                    sb.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);
                    // Same UPDATE-or-INSERT choice as for the credit row, keyed on
                    // EFT_TYPE_BANK_TRANSFER.
                    ds = CSUtilities.GetDataSet("test", sb.ToString());
                    if ((ds != null) && (ds.Tables[0].Rows.Count >= 1))
                    {
                        sb.Remove(0, sb.Length);
                        sb.Append("UPDATE MerchantInfo SET StoreID = '");
                        sb.Append(SqlText(txtTerminalIDach.Text));
                        sb.Append("',StoreKey = '");
                        sb.Append(SqlText(txtAuthKeyach.Text));
                        sb.Append("',HttpURI = 'N/A',ApplicationID = '");
                        sb.Append(appID);
                        sb.Append("',Login1 = '");
                        sb.Append("login1");
                        sb.Append("',Login2 = '");
                        sb.Append("login2");
                        sb.Append("',PWD = '");
                        sb.Append(SqlText(txtXWebIDach.Text));
                        sb.Append("',AllowCashBack = ");
                        // The ACH row carries the same cash back, signature and region values as
                        // the credit row.
                        if (chbxAllowCashBack.Checked)
                            sb.Append("1");
                        else
                            sb.Append("0");
                        sb.Append(",MaxCashBack = ");
                        sb.Append(txtCashBack.Text);
                        sb.Append(",SignatureRequired = ");
                        if (chbxSignatureRequired.Checked)
                            sb.Append("1,DisplaySignature = ");
                        else
                            sb.Append("0,DisplaySignature = ");
                        if (chbxDisplaySignature.Checked)
                            sb.Append("1,SignatureMinimum = ");
                        else
                            sb.Append("0,SignatureMinimum = ");
                        sb.Append(txtMinimumRequiredSignature.Text);
                        sb.Append(",Region = ");
                        sb.Append(cmbxRegion.SelectedIndex);
                        sb.Append(" WHERE Station = ");
                        sb.Append(CSGlobals.StationID);
                        sb.Append(" AND ClubID = ");
                        sb.Append(CSGlobals.ClubID);
                        sb.Append(" AND EftType = ");
                        sb.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);
                    }
                    else
                    {
                        sb.Remove(0, sb.Length);
                        sb.Append("INSERT INTO MerchantInfo (ClubID,StoreID,StoreKey,ApplicationID,HttpURI,Login1,Login2,PWD,EftType,Station,AllowCashBack,MaxCashBack,SignatureRequired,DisplaySignature,SignatureMinimum,Region) VALUES(");
                        sb.Append(CSGlobals.ClubID);
                        sb.Append(",'");
                        sb.Append(SqlText(txtTerminalIDach.Text));
                        sb.Append("','");
                        sb.Append(SqlText(txtAuthKeyach.Text));
                        sb.Append("','");
                        sb.Append(appID);
                        sb.Append("','");
                        sb.Append("HTTP");
                        sb.Append("','");
                        sb.Append("login1");
                        sb.Append("','");
                        sb.Append("Login2");
                        sb.Append("','");
                        sb.Append(SqlText(txtXWebIDach.Text));
                        sb.Append("',");
                        sb.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);
                        sb.Append(",");
                        sb.Append(CSGlobals.StationID);
                        sb.Append(",");
                        if (chbxAllowCashBack.Checked)
                            sb.Append("1");
                        else
                            sb.Append("0");
                        sb.Append(",");
                        sb.Append(txtCashBack.Text);
                        sb.Append(",");
                        if (chbxSignatureRequired.Checked)
                            sb.Append("1,");
                        else
                            sb.Append("0,");
                        if (chbxDisplaySignature.Checked)
                            sb.Append("1,");
                        else
                            sb.Append("0,");

                        sb.Append(txtMinimumRequiredSignature.Text);
                        sb.Append(",");
                        sb.Append(cmbxRegion.SelectedIndex);
                        sb.Append(")");
                    }
                    // Replaces the default 1 with the affected-row count of the ACH statement.
                    achResult = CSUtilities.IssueNonQuery(sb.ToString());
                }
                // On success, the region and OpenEdge are published through CSGlobals as the
                // processor settings, and _WeHaveData is set so Cancel / Done returns OK.
                if (achResult >= 1)
                {

                    CSGlobals.ProcessorRegion = cmbxRegion.SelectedIndex;
                    frmCSMessageBox _Message = new frmCSMessageBox("Information has been saved", 3);
                    _Message.ShowDialog();
                    this._WeHaveData = true;
                    CSGlobals.Processor = CSConstants.PROCESSOR_OPEN_EDGE;
                }
                else
                {
                    // Reached when the credit row was saved but the ACH statement affected no
                    // rows; the credit row stays as written.
                    frmCSMessageBox formMessageBox = new frmCSMessageBox("There was an error updating the ACH/Debit(Canada) information", 3);
                    formMessageBox.ShowDialog();
                }
                this.Cursor = Cursors.Default;
            }
            else {
                frmCSMessageBox formMessageBox = new frmCSMessageBox("There was an error updating the credit / Debit(US) information", 3);
                formMessageBox.ShowDialog();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns OK when settings were loaded or saved while the form was open and Cancel
        /// otherwise, then disposes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this._WeHaveData)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Cancel;
            Dispose();
        }

        /// <summary>
        /// Releases the designer container, if any, before the base form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the credit and ACH credential groups side by side, the cash back and
        /// signature groups below, the region combo between them, and Save and Cancel wired to
        /// their Click handlers. txtCashBack is capped at 6 characters, so the largest cash back
        /// that can be typed is 999999.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMerchantSettingsOpenEdge));
            this.grbxCreditAndUSDebit = new GroupBox();
            this.txtAuthKeycredit = new TextBox();
            this.txtTerminalIDcredit = new TextBox();
            this.txtXWebIDcredit = new TextBox();
            this.lblAuthKeycredit = new Label();
            this.lblTerminalIDcredit = new Label();
            this.lblXWebIDcredit = new Label();
            this.grpBoxAchCreditCA = new GroupBox();
            this.txtAuthKeyach = new TextBox();
            this.txtTerminalIDach = new TextBox();
            this.txtXWebIDach = new TextBox();
            this.lblAuthKeyach = new Label();
            this.lblTerminalIDach = new Label();
            this.lblXWebIDach = new Label();
            this.grpbxCashBack = new GroupBox();
            this.txtCashBack = new TextBox();
            this.chbxAllowCashBack = new CheckBox();
            this.lblCashBackAmount = new Label();
            this.groupBox1 = new GroupBox();
            this.chbxDisplaySignature = new CheckBox();
            this.txtMinimumRequiredSignature = new TextBox();
            this.lblMinimumForSignature = new Label();
            this.chbxSignatureRequired = new CheckBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.cmbxRegion = new ComboBox();
            this.lblRegion = new Label();
            this.grbxCreditAndUSDebit.SuspendLayout();
            this.grpBoxAchCreditCA.SuspendLayout();
            this.grpbxCashBack.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbxCreditAndUSDebit
            // 
            this.grbxCreditAndUSDebit.Controls.Add(this.txtAuthKeycredit);
            this.grbxCreditAndUSDebit.Controls.Add(this.txtTerminalIDcredit);
            this.grbxCreditAndUSDebit.Controls.Add(this.txtXWebIDcredit);
            this.grbxCreditAndUSDebit.Controls.Add(this.lblAuthKeycredit);
            this.grbxCreditAndUSDebit.Controls.Add(this.lblTerminalIDcredit);
            this.grbxCreditAndUSDebit.Controls.Add(this.lblXWebIDcredit);
            this.grbxCreditAndUSDebit.Location = new Point(18, 20);
            this.grbxCreditAndUSDebit.Name = "grbxCreditAndUSDebit";
            this.grbxCreditAndUSDebit.Size = new Size(451, 148);
            this.grbxCreditAndUSDebit.TabIndex = 0;
            this.grbxCreditAndUSDebit.TabStop = false;
            this.grbxCreditAndUSDebit.Text = "Credit and US Debit";
            // 
            // txtAuthKeycredit
            // 
            this.txtAuthKeycredit.Location = new Point(120, 102);
            this.txtAuthKeycredit.Name = "txtAuthKeycredit";
            this.txtAuthKeycredit.Size = new Size(302, 22);
            this.txtAuthKeycredit.TabIndex = 11;
            // 
            // txtTerminalIDcredit
            // 
            this.txtTerminalIDcredit.Location = new Point(120, 66);
            this.txtTerminalIDcredit.Name = "txtTerminalIDcredit";
            this.txtTerminalIDcredit.Size = new Size(302, 22);
            this.txtTerminalIDcredit.TabIndex = 9;
            // 
            // txtXWebIDcredit
            // 
            this.txtXWebIDcredit.Location = new Point(120, 31);
            this.txtXWebIDcredit.Name = "txtXWebIDcredit";
            this.txtXWebIDcredit.Size = new Size(302, 22);
            this.txtXWebIDcredit.TabIndex = 7;
            // 
            // lblAuthKeycredit
            // 
            this.lblAuthKeycredit.Location = new Point(12, 101);
            this.lblAuthKeycredit.Name = "lblAuthKeycredit";
            this.lblAuthKeycredit.Size = new Size(102, 22);
            this.lblAuthKeycredit.TabIndex = 12;
            this.lblAuthKeycredit.Text = "Auth Key";
            this.lblAuthKeycredit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTerminalIDcredit
            // 
            this.lblTerminalIDcredit.Location = new Point(12, 64);
            this.lblTerminalIDcredit.Name = "lblTerminalIDcredit";
            this.lblTerminalIDcredit.Size = new Size(102, 22);
            this.lblTerminalIDcredit.TabIndex = 10;
            this.lblTerminalIDcredit.Text = "Terminal ID";
            this.lblTerminalIDcredit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblXWebIDcredit
            // 
            this.lblXWebIDcredit.Location = new Point(12, 31);
            this.lblXWebIDcredit.Name = "lblXWebIDcredit";
            this.lblXWebIDcredit.Size = new Size(102, 22);
            this.lblXWebIDcredit.TabIndex = 8;
            this.lblXWebIDcredit.Text = "XWebID";
            this.lblXWebIDcredit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpBoxAchCreditCA
            // 
            this.grpBoxAchCreditCA.Controls.Add(this.txtAuthKeyach);
            this.grpBoxAchCreditCA.Controls.Add(this.txtTerminalIDach);
            this.grpBoxAchCreditCA.Controls.Add(this.txtXWebIDach);
            this.grpBoxAchCreditCA.Controls.Add(this.lblAuthKeyach);
            this.grpBoxAchCreditCA.Controls.Add(this.lblTerminalIDach);
            this.grpBoxAchCreditCA.Controls.Add(this.lblXWebIDach);
            this.grpBoxAchCreditCA.Location = new Point(487, 20);
            this.grpBoxAchCreditCA.Name = "grpBoxAchCreditCA";
            this.grpBoxAchCreditCA.Size = new Size(451, 148);
            this.grpBoxAchCreditCA.TabIndex = 1;
            this.grpBoxAchCreditCA.TabStop = false;
            this.grpBoxAchCreditCA.Text = "ACH (US) / Debit(Canada)";
            // 
            // txtAuthKeyach
            // 
            this.txtAuthKeyach.Location = new Point(120, 101);
            this.txtAuthKeyach.Name = "txtAuthKeyach";
            this.txtAuthKeyach.Size = new Size(302, 22);
            this.txtAuthKeyach.TabIndex = 11;
            // 
            // txtTerminalIDach
            // 
            this.txtTerminalIDach.Location = new Point(120, 64);
            this.txtTerminalIDach.Name = "txtTerminalIDach";
            this.txtTerminalIDach.Size = new Size(302, 22);
            this.txtTerminalIDach.TabIndex = 9;
            // 
            // txtXWebIDach
            // 
            this.txtXWebIDach.Location = new Point(120, 31);
            this.txtXWebIDach.Name = "txtXWebIDach";
            this.txtXWebIDach.Size = new Size(302, 22);
            this.txtXWebIDach.TabIndex = 7;
            // 
            // lblAuthKeyach
            // 
            this.lblAuthKeyach.Location = new Point(12, 101);
            this.lblAuthKeyach.Name = "lblAuthKeyach";
            this.lblAuthKeyach.Size = new Size(102, 22);
            this.lblAuthKeyach.TabIndex = 12;
            this.lblAuthKeyach.Text = "Auth Key";
            this.lblAuthKeyach.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTerminalIDach
            // 
            this.lblTerminalIDach.Location = new Point(12, 64);
            this.lblTerminalIDach.Name = "lblTerminalIDach";
            this.lblTerminalIDach.Size = new Size(102, 22);
            this.lblTerminalIDach.TabIndex = 10;
            this.lblTerminalIDach.Text = "Terminal ID";
            this.lblTerminalIDach.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblXWebIDach
            // 
            this.lblXWebIDach.Location = new Point(12, 31);
            this.lblXWebIDach.Name = "lblXWebIDach";
            this.lblXWebIDach.Size = new Size(102, 22);
            this.lblXWebIDach.TabIndex = 8;
            this.lblXWebIDach.Text = "XWebID";
            this.lblXWebIDach.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpbxCashBack
            // 
            this.grpbxCashBack.Controls.Add(this.txtCashBack);
            this.grpbxCashBack.Controls.Add(this.chbxAllowCashBack);
            this.grpbxCashBack.Controls.Add(this.lblCashBackAmount);
            this.grpbxCashBack.Location = new Point(20, 219);
            this.grpbxCashBack.Name = "grpbxCashBack";
            this.grpbxCashBack.Size = new Size(245, 110);
            this.grpbxCashBack.TabIndex = 15;
            this.grpbxCashBack.TabStop = false;
            this.grpbxCashBack.Text = "Cash Back - Debit Cards";
            // 
            // txtCashBack
            // 
            this.txtCashBack.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCashBack.Location = new Point(160, 57);
            this.txtCashBack.MaxLength = 6;
            this.txtCashBack.Name = "txtCashBack";
            this.txtCashBack.Size = new Size(43, 22);
            this.txtCashBack.TabIndex = 2;
            // 
            // chbxAllowCashBack
            // 
            this.chbxAllowCashBack.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chbxAllowCashBack.Location = new Point(30, 25);
            this.chbxAllowCashBack.Name = "chbxAllowCashBack";
            this.chbxAllowCashBack.Size = new Size(140, 23);
            this.chbxAllowCashBack.TabIndex = 1;
            this.chbxAllowCashBack.Text = "Allow Cash Back";
            this.chbxAllowCashBack.UseVisualStyleBackColor = true;
            // 
            // lblCashBackAmount
            // 
            this.lblCashBackAmount.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCashBackAmount.Location = new Point(9, 59);
            this.lblCashBackAmount.Name = "lblCashBackAmount";
            this.lblCashBackAmount.Size = new Size(134, 23);
            this.lblCashBackAmount.TabIndex = 0;
            this.lblCashBackAmount.Text = "Maximum Cash Back";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbxDisplaySignature);
            this.groupBox1.Controls.Add(this.txtMinimumRequiredSignature);
            this.groupBox1.Controls.Add(this.lblMinimumForSignature);
            this.groupBox1.Controls.Add(this.chbxSignatureRequired);
            this.groupBox1.Location = new Point(301, 219);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(383, 110);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Signature Capture";
            // 
            // chbxDisplaySignature
            // 
            this.chbxDisplaySignature.AutoSize = true;
            this.chbxDisplaySignature.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chbxDisplaySignature.Location = new Point(120, 45);
            this.chbxDisplaySignature.Name = "chbxDisplaySignature";
            this.chbxDisplaySignature.Size = new Size(136, 20);
            this.chbxDisplaySignature.TabIndex = 3;
            this.chbxDisplaySignature.Text = "Display Signature ";
            this.chbxDisplaySignature.UseVisualStyleBackColor = true;
            // 
            // txtMinimumRequiredSignature
            // 
            this.txtMinimumRequiredSignature.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMinimumRequiredSignature.Location = new Point(279, 70);
            this.txtMinimumRequiredSignature.Name = "txtMinimumRequiredSignature";
            this.txtMinimumRequiredSignature.Size = new Size(46, 22);
            this.txtMinimumRequiredSignature.TabIndex = 2;
            this.txtMinimumRequiredSignature.TextAlign = HorizontalAlignment.Center;
            // 
            // lblMinimumForSignature
            // 
            this.lblMinimumForSignature.AutoSize = true;
            this.lblMinimumForSignature.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimumForSignature.Location = new Point(17, 72);
            this.lblMinimumForSignature.Name = "lblMinimumForSignature";
            this.lblMinimumForSignature.Size = new Size(251, 16);
            this.lblMinimumForSignature.TabIndex = 1;
            this.lblMinimumForSignature.Text = "Minimum Amount Required For Signature";
            // 
            // chbxSignatureRequired
            // 
            this.chbxSignatureRequired.AutoSize = true;
            this.chbxSignatureRequired.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chbxSignatureRequired.Location = new Point(120, 19);
            this.chbxSignatureRequired.Name = "chbxSignatureRequired";
            this.chbxSignatureRequired.Size = new Size(143, 20);
            this.chbxSignatureRequired.TabIndex = 0;
            this.chbxSignatureRequired.Text = "Signature Required";
            this.chbxSignatureRequired.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(255, 255, 192);
            this.btnSave.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new Point(732, 213);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(144, 56);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "SAVE";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(255, 255, 192);
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new Point(732, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(144, 56);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel / Done";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // cmbxRegion
            // 
            this.cmbxRegion.FormattingEnabled = true;
            this.cmbxRegion.Location = new Point(487, 185);
            this.cmbxRegion.Name = "cmbxRegion";
            this.cmbxRegion.Size = new Size(191, 24);
            this.cmbxRegion.TabIndex = 19;
            // 
            // lblRegion
            // 
            this.lblRegion.AutoSize = true;
            this.lblRegion.Location = new Point(409, 189);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new Size(60, 16);
            this.lblRegion.TabIndex = 20;
            this.lblRegion.Text = "REGION";
            // 
            // frmMerchantSettingsOpenEdge
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(978, 347);
            this.Controls.Add(this.lblRegion);
            this.Controls.Add(this.cmbxRegion);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpbxCashBack);
            this.Controls.Add(this.grpBoxAchCreditCA);
            this.Controls.Add(this.grbxCreditAndUSDebit);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.Name = "frmMerchantSettingsOpenEdge";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Merchant Settings OpenEdge";
            this.grbxCreditAndUSDebit.ResumeLayout(false);
            this.grbxCreditAndUSDebit.PerformLayout();
            this.grpBoxAchCreditCA.ResumeLayout(false);
            this.grpBoxAchCreditCA.PerformLayout();
            this.grpbxCashBack.ResumeLayout(false);
            this.grpbxCashBack.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
