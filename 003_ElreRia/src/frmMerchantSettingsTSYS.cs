/*
 * A Windows Forms dialog that edits payment-terminal connection settings and the station's
 * merchant credentials, then saves them. The constructor fills the two combo boxes with fixed
 * choices. LoadValues then overwrites the defaults from key=value lines in commsetting.ini and
 * from the first matching MerchantInfo row. Saving writes the device settings through POSLink,
 * validates the cash-back limit, updates or inserts the station's MerchantInfo row, copies the
 * credentials into CSGlobals and may fetch a transaction key. The other buttons close the batch,
 * run a keypad-entered card charge or request a key, and share state only through the controls and
 * CSGlobals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace ElreRia
{
    public class frmMerchantSettingsTSYS : System.Windows.Forms.Form
    {

        private System.Windows.Forms.GroupBox grpbxDebitCards;
        private System.Windows.Forms.CheckBox cbxAllowCashBack;
        private System.Windows.Forms.Label lblMaxCashBack;
        private System.Windows.Forms.Button kbCashBack;
        /// <summary>
        /// Holds whole-dollar digits only. CheckMaxCashBackText enforces this before the text is
        /// appended unquoted into the MerchantInfo SQL.
        /// </summary>
        private System.Windows.Forms.TextBox txtMaxCashBack;
        private System.Windows.Forms.GroupBox grpbxProcessorInfo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveAndExit;
        /// <summary>
        /// Item order UART, TCP, HTTP matters because LoadValues selects by index 0, 1 or 2 rather
        /// than by text.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxCommunicationType;
        private System.Windows.Forms.Label lblCommunicationType;
        private System.Windows.Forms.Label lblTSYS;
        private System.Windows.Forms.TextBox txtSerialPort;
        private System.Windows.Forms.Label lblSerialPort;
        private System.Windows.Forms.ComboBox cmbxBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.TextBox txtPaxIP;
        private System.Windows.Forms.Label lblPaxIP;
        private System.Windows.Forms.TextBox txtPaxPort;
        private System.Windows.Forms.Label lblPaxPort;
        private System.Windows.Forms.TextBox txtPaxTimeout;
        private System.Windows.Forms.Label lblPaxTimeout;
        private System.Windows.Forms.Button btnProcessOffline;
        private System.Windows.Forms.Button btnCloseBatch;
        private System.Windows.Forms.GroupBox grpbxMerchantCredentials;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtMerchantID;
        private System.Windows.Forms.Label lblMID;
        private System.Windows.Forms.Button btnGenerateTransactionKey;
        private System.ComponentModel.IContainer components = null;

        public frmMerchantSettingsTSYS()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // Set before LoadValues so that a MaxCashBack value from the database replaces this
            // default, while a missing or null column leaves 50.
            this.txtMaxCashBack.Text = "50";
            // Both combo boxes must be filled before LoadValues runs, since it assigns
            // SelectedIndex values up to 2 and would throw on an empty list.
            PopulateCommunicationTypes();
            PopulateBaudRates();
            LoadValues();
            btnCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnCloseBatch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnGenerateTransactionKey.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnProcessOffline.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSaveAndExit.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
        }

        private void PopulateCommunicationTypes()
        {
            this.cmbxCommunicationType.Items.Add(("UART"));
            this.cmbxCommunicationType.Items.Add(("TCP"));
            this.cmbxCommunicationType.Items.Add(("HTTP"));
            this.cmbxCommunicationType.SelectedIndex = 0;
        }

        private void PopulateBaudRates()
        {
            this.cmbxBaudRate.Items.Add(("9600"));
            this.cmbxBaudRate.Items.Add(("115200"));
            this.cmbxBaudRate.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the device settings from commsetting.ini in the working directory, then the
        /// merchant fields from the database. A missing file returns early, so the database fields
        /// are then never loaded either.
        /// </summary>
        private void LoadValues()
        {

            if (!File.Exists("commsetting.ini"))
            {
                return;
            }

            string line;
            FileStream fStream = new FileStream("commsetting.ini", FileMode.OpenOrCreate);
            StreamReader sReader = new StreamReader(fStream);

            line = sReader.ReadLine();

            int nIndex;
            string sKey = "";
            string sValue = "";
            string sPort = "";
            string sIp = "";
            string sSerialPort = "";
            string sTimeout = "";
            string sCommType = "";
            string sBaudRate = "";

            while (line != null)
            {

                // The key is everything before the first '='. It is neither trimmed nor
                // case-folded, so "PORT" matches but "port" or "PORT " does not. Lines without '='
                // are skipped.
                nIndex = line.IndexOf("=");
                if (nIndex == (-1))
                {
                    line = sReader.ReadLine();
                    continue;
                }

                sKey = line.Substring(0, nIndex);

                //get value            
                int nCount = line.Length - nIndex;

                // A line ending in '=' has nCount 1 and an empty value, so it is skipped and any
                // earlier value for that key is kept.
                if (nCount == 1)
                {
                    line = sReader.ReadLine();
                    continue;
                }

                sValue = line.Substring(nIndex + 1, nCount - 1);

                // Unknown keys are ignored, and a key that repeats keeps its last value in the
                // file.
                if (sKey == "PORT")
                {
                    sPort = sValue.Trim();
                }
                else if (sKey == "IP")
                {
                    sIp = sValue.Trim();
                }
                else if (sKey == "SERIALPORT")
                {
                    sSerialPort = sValue.Trim();
                }
                else if (sKey == "TIMEOUT")
                {
                    sTimeout = sValue.Trim();
                }
                else if (sKey == "CommType")
                {
                    sCommType = sValue.Trim();
                }
                else if (sKey == "BAUDRATE")
                {
                    sBaudRate = sValue.Trim();
                }

                line = sReader.ReadLine();
            }

            // Matching is case-insensitive; "uart" selects 0, "tcp" selects 1, and any other
            // non-empty text selects HTTP at index 2.
            if (sCommType != "")
            {
                if (sCommType.ToLower().CompareTo("uart") == 0)
                    this.cmbxCommunicationType.SelectedIndex = 0;
                else if (sCommType.ToLower().CompareTo("tcp") == 0)
                    this.cmbxCommunicationType.SelectedIndex = 1;
                else
                    this.cmbxCommunicationType.SelectedIndex = 2;
            }

            if (sIp != "")
            {
                this.txtPaxIP.Text = sIp;
            }

            if (sPort != "")
            {
                this.txtPaxPort.Text = sPort;
            }

            if (sSerialPort != "")
            {
                this.txtSerialPort.Text = sSerialPort;
            }

            if (sTimeout != "")
            {
                this.txtPaxTimeout.Text = sTimeout;
            }

            if (sBaudRate != "")
            {
                // Only the exact text "9600" selects index 0; every other non-empty value selects
                // 115200.
                if (sBaudRate.CompareTo("9600") == 0)
                    this.cmbxBaudRate.SelectedIndex = 0;
                else
                    this.cmbxBaudRate.SelectedIndex = 1;
            }

            fStream.Close();
            sReader.Close();

            // Takes rows for this station whose EftType is either bank transfer or all, and reads
            // only the first row returned.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("Select * from MerchantInfo Where Station = ");
            strSQL.Append(CSGlobals.StationID);
            strSQL.Append(" AND (EftType = ");
            strSQL.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);
            strSQL.Append(" OR EftType = ");
            strSQL.Append(CSConstants.EFT_TYPE_ALL);
            strSQL.Append(")");
            DataSet objData = CSUtilities.GetDataSet("TSYS API Credentials", strSQL.ToString());
            if (objData != null)
            {
                if (objData.Tables[0].Rows.Count > 0)
                {
                    this.txtMerchantID.Text = objData.Tables[0].Rows[0]["StoreID"].ToString();
                    this.txtUserID.Text = objData.Tables[0].Rows[0]["Login1"].ToString();
                    this.txtPassword.Text = objData.Tables[0].Rows[0]["PWD"].ToString();
                    string strAllowCashBack = objData.Tables[0].Rows[0]["AllowCashBack"].ToString().Trim().ToLower();
                    // The column is read as text, so both a bit column ("True") and a numeric one
                    // ("1") check the box once trimmed and lower-cased.
                    this.cbxAllowCashBack.Checked = (strAllowCashBack == "1" || strAllowCashBack == "true");
                    if (objData.Tables[0].Rows[0]["MaxCashBack"] != DBNull.Value)
                        this.txtMaxCashBack.Text = Convert.ToInt32(objData.Tables[0].Rows[0]["MaxCashBack"]).ToString();
                }
            }
        }

        /// <summary>
        /// Order matters: the device file is saved before the cash-back check, so a rejected
        /// cash-back value still leaves the new device settings written.
        /// </summary>
        private void btnSaveAndExit_Click(object sender, System.EventArgs e)
        {

            POSLink.PosLink poslink = new POSLink.PosLink();
            POSLink.CommSetting commSetting = new POSLink.CommSetting();

            commSetting.CommType = this.cmbxCommunicationType.Text;
            commSetting.TimeOut = this.txtPaxTimeout.Text;
            commSetting.SerialPort = this.txtSerialPort.Text;
            commSetting.DestIP = this.txtPaxIP.Text;
            commSetting.DestPort = this.txtPaxPort.Text;
            commSetting.BaudRate = this.cmbxBaudRate.Text;

            commSetting.saveFile();
            poslink.CommSetting = commSetting;            

            if (!CheckMaxCashBackText()) return;

            string storeKey = string.Empty;
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("Select * from MerchantInfo Where Station = ");
            strSQL.Append(CSGlobals.StationID);

            // Unlike LoadValues, this lookup filters on Station alone, and the row count decides
            // between UPDATE and INSERT.
            DataSet objData = CSUtilities.GetDataSet("Merchant", strSQL.ToString());
            strSQL.Remove(0, strSQL.Length);

            if (objData != null && objData.Tables[0].Rows.Count > 0)
            {
                // Captured before the update so the key check below sees the value that was stored
                // before this save.
                storeKey = objData.Tables[0].Rows[0]["StoreKey"].ToString();
                strSQL.Append("Update MerchantInfo Set Login1 = '");
                // Single quotes are doubled so that text values containing an apostrophe stay
                // inside their SQL string literal.
                strSQL.Append(this.txtUserID.Text.Replace("'", "''"));
                strSQL.Append("',PWD = '");
                strSQL.Append(this.txtPassword.Text.Replace("'", "''"));
                strSQL.Append("',Login2 = '");
                strSQL.Append(CSConstants.NONE_STRING);
                strSQL.Append("',AllowCashBack = ");
                if (cbxAllowCashBack.Checked)
                    strSQL.Append("1");
                else
                    strSQL.Append("0");
                strSQL.Append(",MaxCashBack = ");
                strSQL.Append(this.txtMaxCashBack.Text);
                strSQL.Append(",StoreID = '");
                strSQL.Append(this.txtMerchantID.Text.Replace("'", "''"));
                // PROCESSOR_TSYS and MERCHANT_TSYS are appended back to back with no separator, so
                // the column gets their concatenated text.
                strSQL.Append("',ApplicationID = ");
                strSQL.Append(CSConstants.PROCESSOR_TSYS);
                strSQL.Append(CSConstants.MERCHANT_TSYS);
                // EftType is reset to 0 only for stations flagged as paid for EFT; otherwise the
                // existing EftType is left as it was.
                if (CSGlobals.paidForEFT) strSQL.Append(",EftType = 0");
                // The WHERE clause names only the station, so every MerchantInfo row for this
                // station receives the same values.
                strSQL.Append(" WHERE Station = ");
                strSQL.Append(CSGlobals.StationID);
            }
            else
            {
                // Values follow the column list in order. StoreKey is empty, HttpURI and Login2
                // are a single space, EftType is '0', and the last four literals fill
                // SignatureRequired, DisplaySignature, SignatureMinimum and Region.
                strSQL.Append("Insert into MerchantInfo (ClubID,StoreID,StoreKey,applicationID,HttpURI,Login1,Login2,PWD,Station,EftType,AllowCashBack,MaxCashBack,SignatureRequired,DisplaySignature,SignatureMinimum,Region) Values(");
                strSQL.Append(CSGlobals.ClubID);
                strSQL.Append(",'");
                strSQL.Append(this.txtMerchantID.Text.Replace("'", "''"));
                strSQL.Append("','");
                strSQL.Append(string.Empty);
                strSQL.Append("','");
                strSQL.Append(CSConstants.PROCESSOR_TSYS);
                strSQL.Append(CSConstants.MERCHANT_TSYS);
                strSQL.Append("',' ','");
                strSQL.Append(this.txtUserID.Text.Replace("'", "''"));
                strSQL.Append("',' ','");
                strSQL.Append(this.txtPassword.Text.Replace("'", "''"));
                strSQL.Append("',");
                strSQL.Append(CSGlobals.StationID);
                strSQL.Append(",'0',");

                if (cbxAllowCashBack.Checked)
                    strSQL.Append("1,");
                else
                    strSQL.Append("0,");

                strSQL.Append(this.txtMaxCashBack.Text);
                strSQL.Append(",0,0,2000,0)");

            }

            // A positive affected-row count is treated as success. Zero rows leaves the dialog
            // open with an error message.
            if (CSUtilities.IssueNonQuery(strSQL.ToString()) > 0)
            {
                // Set values that may have been changed since startup
                CSGlobals.ProcessorRegion = CSConstants.EFT_REGION_UNITED_STATES;
                CSGlobals.Processor = CSConstants.PROCESSOR_TSYS;
                CSGlobals.MerchantID = this.txtMerchantID.Text;
                CSGlobals.MerchantUserID = this.txtUserID.Text;
                CSGlobals.MerchantPassword = this.txtPassword.Text;

                //get and save the merchant account token to be used later for api submissions
                if ((storeKey == null) || (storeKey.Length <= 0) || (storeKey.CompareTo("0") == 0) || storeKey.CompareTo("system") == 0)
                {
                    if (!GetTransactionKey())
                    {
                        frmCSMessageBox frmMessage = new frmCSMessageBox("There was an error obtaining your transaction key\nMake sure your credentials are correct", 3);
                        frmMessage.ShowDialog();
                        // The MerchantInfo row is already written at this point; returning only
                        // keeps the dialog open so the user can correct the credentials.
                        return;
                    }
                }
                frmCSMessageBox frmMessageBox = new frmCSMessageBox("UPDATE SUCCESSFULL", 3);
                frmMessageBox.ShowDialog(this);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                frmCSMessageBox err = new frmCSMessageBox("THERE WAS AN ERROR UPDATING THIS INFORMATION", 3);
                err.ShowDialog(this);

            }
        }

        /// <summary>
        /// Shows a non-modal notice while ProcessTSYS_Credentials fetches the token. On success it
        /// stores the token in CSGlobals.MerchantAccountToken and in the station's StoreKey column.
        /// The return value tells the save handler whether to close the form.
        /// </summary>
        private bool GetTransactionKey()
        {
            frmCSMessageBox frmMessageBox = new frmCSMessageBox("Getting Transaction Key from server", 3);
            frmMessageBox.Show();
            // Refresh paints the notice immediately, since the following call blocks the UI thread
            // before any normal repaint.
            frmMessageBox.Refresh();
            ProcessTSYS_Credentials objCredentials = new ProcessTSYS_Credentials();
            if (objCredentials.GetCredentialsToken())
            {
                CSGlobals.MerchantAccountToken = objCredentials.TransactionKey;
                
                StringBuilder strBSQL = new StringBuilder();
                strBSQL.Append("Update MerchantInfo Set StoreKey = '");
                strBSQL.Append(CSGlobals.MerchantAccountToken);
                strBSQL.Append("' WHERE Station = ");
                strBSQL.Append(CSGlobals.StationID);
                // The affected-row count is not checked, so the method still reports success if
                // this update matches no row.
                CSUtilities.IssueNonQuery(strBSQL.ToString());

                frmMessageBox.Dispose();
                frmCSMessageBox frmMessage = new frmCSMessageBox("Transaction Key has been saved in your profile", 3);
                frmMessage.ShowDialog();
                return true;
            }
            else
            {
                frmMessageBox.Dispose();
                frmCSMessageBox frmMessage = new frmCSMessageBox(objCredentials.ErrorMessage, 3);
                frmMessage.ShowDialog();
                return false;
            }

        }

        /// <summary>
        /// Accepts only the ASCII digits '0' to '9'. "12.50", "$20" or "-5" fail and the text box
        /// is focused and selected. An empty string passes because the loop never runs.
        /// </summary>
        private bool CheckMaxCashBackText()

        {
            char chrCheck = '0';
            for (int iPtr = 0; iPtr < this.txtMaxCashBack.Text.Length; iPtr++)
            {
                chrCheck = this.txtMaxCashBack.Text[iPtr];
                if (chrCheck < '0' || chrCheck > '9')
                {
                    MessageBox.Show("Maximum cash back must be numeric only (no decimals or dollar signs)");
                    this.txtMaxCashBack.Focus();
                    this.txtMaxCashBack.SelectAll();
                    return false;
                }
            }
            return true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void kbCashBack_Click(System.Object sender, System.EventArgs e)
        {
            frmKeyPad frmKP = new frmKeyPad();
            frmKP.AllowDecimal = false;
            frmKP.ShowDialog();
            // The keypad result replaces the text whatever it returns. Because decimals are
            // disabled, the value normally passes CheckMaxCashBackText.
            this.txtMaxCashBack.Text = frmKP.AmountEntered.ToString();
        }

        private void btnProcessOffline_Click(object sender, System.EventArgs e)
        {
            frmKeyPad frmKP = new frmKeyPad();
            frmKP.AllowDecimal = true;
            frmKP.Instructions = "Enter amount of the transaction";
            frmKP.ShowDialog();
            
            // The keypad amount goes straight to ProcessPayment with no check here. The result is
            // reported only through the boolean from ProcessCreditCard.
            ProcessPayment paymentObj = new ProcessPayment(frmKP.AmountEntered, 11, 0);
            if(paymentObj.ProcessCreditCard(string.Empty))
            {
                frmCSMessageBox frmMessageBox = new frmCSMessageBox("This transaction has been authorized", 3);
                frmMessageBox.ShowDialog();
            }
            else
            {
                frmCSMessageBox frmMessageBox = new frmCSMessageBox("There was an error authorizing this card", 3);
                frmMessageBox.ShowDialog();
            
            }
        }

        private void btnCloseBatch_Click(object sender, System.EventArgs e)
        {
            bool bolSuccessful = false;
            bool bolSuccessful1 = false;
            bool bolSuccessful2 = false;
            // Both closes are always attempted, each through its own processor class, before the
            // results are combined.
            ProcessPax proPax = new ProcessPax();
            bolSuccessful1 = proPax.ProcessBatchClose();

            ProcessTSYS_MultiPass proMultipass = new ProcessTSYS_MultiPass(null);
            bolSuccessful2 = proMultipass.CloseBatch();

            // The batch counts as closed when either close succeeds. For example, a failed
            // ProcessPax close with a successful MultiPass close still shows the success message.
            bolSuccessful = (bolSuccessful1 | bolSuccessful2);
            if (bolSuccessful)
            {
                frmCSMessageBox frmMessageBox = new frmCSMessageBox("BATCH HAS BEEN CLOSED", 3);
                frmMessageBox.ShowDialog();
                // Closes the form without setting DialogResult, unlike the save path, which sets
                // OK.
                this.Close();
            }
            else
            {
                frmCSMessageBox frmMessageBox = new frmCSMessageBox("THERE WAS AN ERROR CLOSING THE BATCH", 3);
                frmMessageBox.ShowDialog();
            }
        }

        private void btnGenerateTransactionKey_Click(System.Object sender, System.EventArgs e)
        {
            CSEft objEft = new CSEft();
            // Neither this handler nor GetTransactionKey reads the form's text boxes, so
            // credentials typed but not yet saved play no part. The boolean result is ignored
            // because GetTransactionKey already shows its own message.
            objEft.GetEftSettings(CSConstants.EFT_TYPE_BANK_TRANSFER);
            GetTransactionKey();
            
        }


        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds, positions and groups the controls and wires the Click handlers for the six
        /// buttons. Layout stays suspended until every child is added. No DropDownStyle is set on
        /// either combo box, so users can type free text, and the save handler passes that Text on
        /// unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMerchantSettingsTSYS));
            this.grpbxDebitCards = new System.Windows.Forms.GroupBox();
            this.cbxAllowCashBack = new System.Windows.Forms.CheckBox();
            this.lblMaxCashBack = new System.Windows.Forms.Label();
            this.kbCashBack = new System.Windows.Forms.Button();
            this.txtMaxCashBack = new System.Windows.Forms.TextBox();
            this.grpbxProcessorInfo = new System.Windows.Forms.GroupBox();
            this.txtPaxTimeout = new System.Windows.Forms.TextBox();
            this.lblPaxTimeout = new System.Windows.Forms.Label();
            this.txtPaxPort = new System.Windows.Forms.TextBox();
            this.lblPaxPort = new System.Windows.Forms.Label();
            this.txtPaxIP = new System.Windows.Forms.TextBox();
            this.lblPaxIP = new System.Windows.Forms.Label();
            this.cmbxBaudRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.txtSerialPort = new System.Windows.Forms.TextBox();
            this.lblSerialPort = new System.Windows.Forms.Label();
            this.cmbxCommunicationType = new System.Windows.Forms.ComboBox();
            this.lblCommunicationType = new System.Windows.Forms.Label();
            this.lblTSYS = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveAndExit = new System.Windows.Forms.Button();
            this.btnProcessOffline = new System.Windows.Forms.Button();
            this.btnCloseBatch = new System.Windows.Forms.Button();
            this.grpbxMerchantCredentials = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtMerchantID = new System.Windows.Forms.TextBox();
            this.lblMID = new System.Windows.Forms.Label();
            this.btnGenerateTransactionKey = new System.Windows.Forms.Button();
            this.grpbxDebitCards.SuspendLayout();
            this.grpbxProcessorInfo.SuspendLayout();
            this.grpbxMerchantCredentials.SuspendLayout();
            this.SuspendLayout();
            // grpbxDebitCards
            this.grpbxDebitCards.Controls.Add(this.cbxAllowCashBack);
            this.grpbxDebitCards.Controls.Add(this.lblMaxCashBack);
            this.grpbxDebitCards.Controls.Add(this.kbCashBack);
            this.grpbxDebitCards.Controls.Add(this.txtMaxCashBack);
            this.grpbxDebitCards.Location = new System.Drawing.Point(85, 487);
            this.grpbxDebitCards.Name = "grpbxDebitCards";
            this.grpbxDebitCards.Size = new System.Drawing.Size(694, 66);
            this.grpbxDebitCards.TabIndex = 36;
            this.grpbxDebitCards.TabStop = false;
            this.grpbxDebitCards.Text = "DEBIT CARDS";
            // cbxAllowCashBack
            this.cbxAllowCashBack.AutoSize = true;
            this.cbxAllowCashBack.Location = new System.Drawing.Point(16, 25);
            this.cbxAllowCashBack.Name = "cbxAllowCashBack";
            this.cbxAllowCashBack.Size = new System.Drawing.Size(221, 17);
            this.cbxAllowCashBack.TabIndex = 0;
            this.cbxAllowCashBack.Text = "ALLOW CASH BACK ON DEBIT CARDS";
            this.cbxAllowCashBack.UseVisualStyleBackColor = true;
            // lblMaxCashBack
            this.lblMaxCashBack.AutoSize = true;
            this.lblMaxCashBack.Location = new System.Drawing.Point(272, 26);
            this.lblMaxCashBack.Name = "lblMaxCashBack";
            this.lblMaxCashBack.Size = new System.Drawing.Size(178, 13);
            this.lblMaxCashBack.TabIndex = 1;
            this.lblMaxCashBack.Text = "MAXIMUM CASH BACK ALLOWED";
            // kbCashBack
            this.kbCashBack.BackColor = System.Drawing.Color.Black;
            this.kbCashBack.ForeColor = System.Drawing.Color.White;
            this.kbCashBack.Location = new System.Drawing.Point(595, 19);
            this.kbCashBack.Name = "kbCashBack";
            this.kbCashBack.Size = new System.Drawing.Size(46, 35);
            this.kbCashBack.TabIndex = 3;
            this.kbCashBack.Text = "KB";
            this.kbCashBack.UseVisualStyleBackColor = false;
            this.kbCashBack.Click += new System.EventHandler(this.kbCashBack_Click);
            // txtMaxCashBack
            this.txtMaxCashBack.Location = new System.Drawing.Point(471, 22);
            this.txtMaxCashBack.Name = "txtMaxCashBack";
            this.txtMaxCashBack.Size = new System.Drawing.Size(112, 20);
            this.txtMaxCashBack.TabIndex = 2;
            // grpbxProcessorInfo
            this.grpbxProcessorInfo.Controls.Add(this.txtPaxTimeout);
            this.grpbxProcessorInfo.Controls.Add(this.lblPaxTimeout);
            this.grpbxProcessorInfo.Controls.Add(this.txtPaxPort);
            this.grpbxProcessorInfo.Controls.Add(this.lblPaxPort);
            this.grpbxProcessorInfo.Controls.Add(this.txtPaxIP);
            this.grpbxProcessorInfo.Controls.Add(this.lblPaxIP);
            this.grpbxProcessorInfo.Controls.Add(this.cmbxBaudRate);
            this.grpbxProcessorInfo.Controls.Add(this.lblBaudRate);
            this.grpbxProcessorInfo.Controls.Add(this.txtSerialPort);
            this.grpbxProcessorInfo.Controls.Add(this.lblSerialPort);
            this.grpbxProcessorInfo.Controls.Add(this.cmbxCommunicationType);
            this.grpbxProcessorInfo.Controls.Add(this.lblCommunicationType);
            this.grpbxProcessorInfo.Controls.Add(this.lblTSYS);
            this.grpbxProcessorInfo.Location = new System.Drawing.Point(84, 15);
            this.grpbxProcessorInfo.Name = "grpbxProcessorInfo";
            this.grpbxProcessorInfo.Size = new System.Drawing.Size(696, 350);
            this.grpbxProcessorInfo.TabIndex = 35;
            this.grpbxProcessorInfo.TabStop = false;
            this.grpbxProcessorInfo.Text = "PAX Device Configuration";
            // txtPaxTimeout
            this.txtPaxTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPaxTimeout.Location = new System.Drawing.Point(361, 269);
            this.txtPaxTimeout.Name = "txtPaxTimeout";
            this.txtPaxTimeout.Size = new System.Drawing.Size(242, 26);
            this.txtPaxTimeout.TabIndex = 29;
            // lblPaxTimeout
            this.lblPaxTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaxTimeout.Location = new System.Drawing.Point(98, 270);
            this.lblPaxTimeout.Name = "lblPaxTimeout";
            this.lblPaxTimeout.Size = new System.Drawing.Size(247, 20);
            this.lblPaxTimeout.TabIndex = 28;
            this.lblPaxTimeout.Text = "PAX TIMEOUT";
            this.lblPaxTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtPaxPort
            this.txtPaxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPaxPort.Location = new System.Drawing.Point(361, 229);
            this.txtPaxPort.Name = "txtPaxPort";
            this.txtPaxPort.Size = new System.Drawing.Size(242, 26);
            this.txtPaxPort.TabIndex = 27;
            // lblPaxPort
            this.lblPaxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaxPort.Location = new System.Drawing.Point(102, 230);
            this.lblPaxPort.Name = "lblPaxPort";
            this.lblPaxPort.Size = new System.Drawing.Size(247, 20);
            this.lblPaxPort.TabIndex = 26;
            this.lblPaxPort.Text = "PAX PORT";
            this.lblPaxPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtPaxIP
            this.txtPaxIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPaxIP.Location = new System.Drawing.Point(361, 189);
            this.txtPaxIP.Name = "txtPaxIP";
            this.txtPaxIP.Size = new System.Drawing.Size(242, 26);
            this.txtPaxIP.TabIndex = 25;
            // lblPaxIP
            this.lblPaxIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaxIP.Location = new System.Drawing.Point(101, 190);
            this.lblPaxIP.Name = "lblPaxIP";
            this.lblPaxIP.Size = new System.Drawing.Size(247, 20);
            this.lblPaxIP.TabIndex = 24;
            this.lblPaxIP.Text = "PAX IP";
            this.lblPaxIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // cmbxBaudRate
            this.cmbxBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxBaudRate.FormattingEnabled = true;
            this.cmbxBaudRate.Location = new System.Drawing.Point(361, 146);
            this.cmbxBaudRate.Name = "cmbxBaudRate";
            this.cmbxBaudRate.Size = new System.Drawing.Size(242, 28);
            this.cmbxBaudRate.TabIndex = 23;
            // lblBaudRate
            this.lblBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBaudRate.Location = new System.Drawing.Point(103, 148);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(247, 23);
            this.lblBaudRate.TabIndex = 22;
            this.lblBaudRate.Text = "BAUD RATE";
            this.lblBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtSerialPort
            this.txtSerialPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerialPort.Location = new System.Drawing.Point(361, 102);
            this.txtSerialPort.Name = "txtSerialPort";
            this.txtSerialPort.Size = new System.Drawing.Size(242, 26);
            this.txtSerialPort.TabIndex = 21;
            // lblSerialPort
            this.lblSerialPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerialPort.Location = new System.Drawing.Point(102, 103);
            this.lblSerialPort.Name = "lblSerialPort";
            this.lblSerialPort.Size = new System.Drawing.Size(247, 20);
            this.lblSerialPort.TabIndex = 20;
            this.lblSerialPort.Text = "SERIAL PORT";
            this.lblSerialPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // cmbxCommunicationType
            this.cmbxCommunicationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxCommunicationType.FormattingEnabled = true;
            this.cmbxCommunicationType.Location = new System.Drawing.Point(361, 60);
            this.cmbxCommunicationType.Name = "cmbxCommunicationType";
            this.cmbxCommunicationType.Size = new System.Drawing.Size(242, 28);
            this.cmbxCommunicationType.TabIndex = 19;
            // lblCommunicationType
            this.lblCommunicationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommunicationType.Location = new System.Drawing.Point(102, 62);
            this.lblCommunicationType.Name = "lblCommunicationType";
            this.lblCommunicationType.Size = new System.Drawing.Size(247, 23);
            this.lblCommunicationType.TabIndex = 18;
            this.lblCommunicationType.Text = "COMMUNICATION TYPE";
            this.lblCommunicationType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblTSYS
            this.lblTSYS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTSYS.Location = new System.Drawing.Point(224, 25);
            this.lblTSYS.Name = "lblTSYS";
            this.lblTSYS.Size = new System.Drawing.Size(249, 23);
            this.lblTSYS.TabIndex = 17;
            this.lblTSYS.Text = "TSYS Configuration";
            this.lblTSYS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // btnCancel
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(514, 566);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(138, 80);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "CANCEL / DONE";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnSaveAndExit
            this.btnSaveAndExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAndExit.Location = new System.Drawing.Point(679, 566);
            this.btnSaveAndExit.Name = "btnSaveAndExit";
            this.btnSaveAndExit.Size = new System.Drawing.Size(138, 80);
            this.btnSaveAndExit.TabIndex = 32;
            this.btnSaveAndExit.Text = "SAVE && EXIT";
            this.btnSaveAndExit.UseVisualStyleBackColor = true;
            this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
            // btnProcessOffline
            this.btnProcessOffline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProcessOffline.Location = new System.Drawing.Point(181, 566);
            this.btnProcessOffline.Name = "btnProcessOffline";
            this.btnProcessOffline.Size = new System.Drawing.Size(138, 80);
            this.btnProcessOffline.TabIndex = 37;
            this.btnProcessOffline.Text = "Process Offline Authorization";
            this.btnProcessOffline.UseVisualStyleBackColor = true;
            this.btnProcessOffline.Click += new System.EventHandler(this.btnProcessOffline_Click);
            // btnCloseBatch
            this.btnCloseBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseBatch.Location = new System.Drawing.Point(19, 566);
            this.btnCloseBatch.Name = "btnCloseBatch";
            this.btnCloseBatch.Size = new System.Drawing.Size(138, 80);
            this.btnCloseBatch.TabIndex = 38;
            this.btnCloseBatch.Text = "Close Batch";
            this.btnCloseBatch.UseVisualStyleBackColor = true;
            this.btnCloseBatch.Click += new System.EventHandler(this.btnCloseBatch_Click);
            // grpbxMerchantCredentials
            this.grpbxMerchantCredentials.Controls.Add(this.txtPassword);
            this.grpbxMerchantCredentials.Controls.Add(this.lblPassword);
            this.grpbxMerchantCredentials.Controls.Add(this.txtUserID);
            this.grpbxMerchantCredentials.Controls.Add(this.lblUserID);
            this.grpbxMerchantCredentials.Controls.Add(this.txtMerchantID);
            this.grpbxMerchantCredentials.Controls.Add(this.lblMID);
            this.grpbxMerchantCredentials.Location = new System.Drawing.Point(84, 380);
            this.grpbxMerchantCredentials.Name = "grpbxMerchantCredentials";
            this.grpbxMerchantCredentials.Size = new System.Drawing.Size(696, 100);
            this.grpbxMerchantCredentials.TabIndex = 39;
            this.grpbxMerchantCredentials.TabStop = false;
            this.grpbxMerchantCredentials.Text = "Merchant Credentials";
            // txtPassword
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(480, 63);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(164, 22);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // lblPassword
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(506, 27);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(107, 30);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // txtUserID
            this.txtUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserID.Location = new System.Drawing.Point(266, 63);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(164, 22);
            this.txtUserID.TabIndex = 3;
            this.txtUserID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // lblUserID
            this.lblUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserID.Location = new System.Drawing.Point(294, 29);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(106, 30);
            this.lblUserID.TabIndex = 2;
            this.lblUserID.Text = "User ID";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // txtMerchantID
            this.txtMerchantID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMerchantID.Location = new System.Drawing.Point(52, 63);
            this.txtMerchantID.Name = "txtMerchantID";
            this.txtMerchantID.Size = new System.Drawing.Size(164, 22);
            this.txtMerchantID.TabIndex = 1;
            this.txtMerchantID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // lblMID
            this.lblMID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMID.Location = new System.Drawing.Point(80, 35);
            this.lblMID.Name = "lblMID";
            this.lblMID.Size = new System.Drawing.Size(105, 22);
            this.lblMID.TabIndex = 0;
            this.lblMID.Text = "MID";
            this.lblMID.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // btnGenerateTransactionKey
            this.btnGenerateTransactionKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerateTransactionKey.Location = new System.Drawing.Point(346, 566);
            this.btnGenerateTransactionKey.Name = "btnGenerateTransactionKey";
            this.btnGenerateTransactionKey.Size = new System.Drawing.Size(138, 80);
            this.btnGenerateTransactionKey.TabIndex = 40;
            this.btnGenerateTransactionKey.Text = "Generate Transaction Key";
            this.btnGenerateTransactionKey.UseVisualStyleBackColor = true;
            this.btnGenerateTransactionKey.Click += new System.EventHandler(this.btnGenerateTransactionKey_Click);
            // frmMerchantSettingsTSYS
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(865, 656);
            this.Controls.Add(this.btnGenerateTransactionKey);
            this.Controls.Add(this.grpbxMerchantCredentials);
            this.Controls.Add(this.btnCloseBatch);
            this.Controls.Add(this.btnProcessOffline);
            this.Controls.Add(this.grpbxDebitCards);
            this.Controls.Add(this.grpbxProcessorInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAndExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMerchantSettingsTSYS";
            this.Text = "frmMerchantSettingsTSYS";
            this.grpbxDebitCards.ResumeLayout(false);
            this.grpbxDebitCards.PerformLayout();
            this.grpbxProcessorInfo.ResumeLayout(false);
            this.grpbxProcessorInfo.PerformLayout();
            this.grpbxMerchantCredentials.ResumeLayout(false);
            this.grpbxMerchantCredentials.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
