/*
 * Edits the PAX device settings and the Paragon merchant credentials for the current station. When
 * the form opens it fills its drop-downs first, then reads key=value lines from commsetting.ini in
 * the working folder, then reads the first matching MerchantInfo row for the station into its
 * controls. Save & Exit writes the device settings back through the POSLink CommSetting class and
 * checks the cash back limit. It then updates or inserts the station's MerchantInfo row with SQL
 * built as text. After a successful write it copies the processor, region and credentials into
 * CSGlobals and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using POSLink;
using System.Collections.Generic;

namespace ElreRia
{
    /// <summary>
    /// A dialog whose results are the ini file, the MerchantInfo table and the CSGlobals values set
    /// on save; Cancel only closes with DialogResult.Cancel and writes nothing itself.
    /// </summary>
    public class frmMerchantSettingsParagon : System.Windows.Forms.Form
    {
        private GroupBox grpbxProcessorInfo;
        private TextBox txtPaxTimeout;
        private Label lblPaxTimeout;
        private TextBox txtPaxPort;
        private Label lblPaxPort;
        private TextBox txtPaxIP;
        private Label lblPaxIP;
        private ComboBox cmbxBaudRate;
        private Label lblBaudRate;
        private TextBox txtSerialPort;
        private Label lblSerialPort;
        private ComboBox cmbxCommunicationType;
        private Label lblCommunicationType;
        private Label lblTSYS;
        private Button btnGenerateTransactionKey;
        private GroupBox grpbxMerchantCredentials;
        private TextBox txtPassword;
        private Label lblPassword;
        private TextBox txtUserID;
        private Label lblUserID;
        private TextBox txtMerchantID;
        private Label lblMID;
        private Button btnCloseBatch;
        private Button btnProcessOffline;
        private GroupBox grpbxDebitCards;
        private CheckBox cbxAllowCashBack;
        private Label lblMaxCashBack;
        private Button kbCashBack;
        private TextBox txtMaxCashBack;
        private Button btnCancel;
        private Button btnSaveAndExit;

        private System.ComponentModel.IContainer components = null;

        public frmMerchantSettingsParagon()
        {
            InitializeComponent();
            // This is set before LoadValues, so the box opens at 50 unless a stored value is
            // loaded.
            txtMaxCashBack.Text = "50";
            // The combo boxes must be filled before LoadValues, because it picks entries by index,
            // and setting SelectedIndex on an empty list throws.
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
            // The order of these items matters: LoadValues maps uart to index 0, tcp to 1 and
            // anything else to 2.
            cmbxCommunicationType.Items.Add("UART");
            cmbxCommunicationType.Items.Add("TCP");
            cmbxCommunicationType.Items.Add("HTTP");
            cmbxCommunicationType.SelectedIndex = 0;
        }
        private void PopulateBaudRates()
        {
            // Index 0 must stay 9600 and index 1 must stay 115200, because LoadValues selects by
            // index.
            cmbxBaudRate.Items.Add("9600");
            cmbxBaudRate.Items.Add("115200");
            cmbxBaudRate.SelectedIndex = 0;
        }

        private void LoadValues()
        {
            // A missing file returns early, which also skips the database read below, so the
            // credential boxes stay blank.
            if (!File.Exists("commsetting.ini"))
            {
                return;
            }
            string Data;
            FileStream fileStream = new FileStream("commsetting.ini", FileMode.OpenOrCreate);
            StreamReader sr = new StreamReader(fileStream);
            int posValue;
            string TagValue = "";
            string strValue = "";
            string Port = "";
            string IP = "";
            string SerialPort = "";
            string TimeOut = "";
            string CommType = "";
            string BaudRate = "";
            Data = sr.ReadLine();
            while (Data != null)
            {
                // The tag is the text before the first '=' and the value is everything after it.
                // For example, "TIMEOUT=60000" has length 13 and posValue 7, so val is 6 and
                // Substring(8, 5) gives "60000". Lines with no '=' are skipped.
                posValue = Data.IndexOf("=");
                if (posValue == -1)
                    Data = sr.ReadLine();
                else
                {
                    TagValue = Data.Substring(0, posValue);
                    int val = Data.Length - posValue;
                    if (val == 1)
                        Data = sr.ReadLine();
                    else
                    {
                        strValue = Data.Substring(posValue + 1, val - 1);
                        // Tags are matched case-sensitively, unknown tags are ignored, and a
                        // repeated tag overwrites the value read earlier.
                        if (TagValue == "PORT")
                            Port = strValue.Trim();
                        else if (TagValue == "IP")
                            IP = strValue.Trim();
                        else if (TagValue == "SERIALPORT")
                            SerialPort = strValue.Trim();
                        else if (TagValue == "TIMEOUT")
                            TimeOut = strValue.Trim();
                        else if (TagValue == "CommType")
                            CommType = strValue.Trim();
                        else if (TagValue == "BAUDRATE")
                            BaudRate = strValue.Trim();
                    }
                    Data = sr.ReadLine();
                }
            }

            if (CommType != "")
            {
                // The stored type is compared without regard to case; any value other than uart or
                // tcp selects HTTP.
                if (CommType.ToLower().CompareTo("uart") == 0)
                    cmbxCommunicationType.SelectedIndex = 0;
                else if (CommType.ToLower().CompareTo("tcp") == 0)
                    cmbxCommunicationType.SelectedIndex = 1;
                else
                    cmbxCommunicationType.SelectedIndex = 2;
            }
            if (IP != "")
            {
                txtPaxIP.Text = IP;
            }
            if (Port != "")
            {
                txtPaxPort.Text = Port;
            }
            if (SerialPort != "")
            {
                txtSerialPort.Text = SerialPort;
            }
            if (TimeOut != "")
            {
                txtPaxTimeout.Text = TimeOut;
            }
            if (BaudRate != "")
            {
                // Only the exact text "9600" selects index 0; every other stored value shows
                // 115200.
                if (BaudRate.CompareTo("9600") == 0)
                    cmbxBaudRate.SelectedIndex = 0;
                else
                    cmbxBaudRate.SelectedIndex = 1;
            }

            fileStream.Close();
            sr.Close();

            StringBuilder s = new StringBuilder();
            s.Append("Select * from MerchantInfo Where Station = ");
            s.Append(CSGlobals.StationID);
            s.Append(" AND (EftType = ");
            s.Append(CSConstants.EFT_TYPE_BANK_TRANSFER);
            s.Append(" OR EftType = ");
            s.Append(CSConstants.EFT_TYPE_ALL);
            s.Append(")");
            // Only the first row for this station with either EFT type fills the credential and cash back boxes.
            // With no row, the boxes stay empty.
            DataSet dsPax = CSUtilities.GetDataSet("Paragon API Credentials", s.ToString());
            if (dsPax != null && dsPax.Tables[0].Rows.Count > 0)
            {
                txtMerchantID.Text = dsPax.Tables[0].Rows[0]["StoreID"].ToString();
                txtUserID.Text = dsPax.Tables[0].Rows[0]["Login1"].ToString();
                txtPassword.Text = dsPax.Tables[0].Rows[0]["PWD"].ToString();
                object allowCashBack = dsPax.Tables[0].Rows[0]["AllowCashBack"];
                // A null AllowCashBack leaves the box unchecked; any nonzero number checks it.
                if (allowCashBack != DBNull.Value)
                    cbxAllowCashBack.Checked = Convert.ToInt32(allowCashBack) != 0;
                object maxCashBack = dsPax.Tables[0].Rows[0]["MaxCashBack"];
                if (maxCashBack != DBNull.Value)
                    txtMaxCashBack.Text = Convert.ToInt32(maxCashBack).ToString();
            }
        }
        private void btnSaveAndExit_Click(object sender, System.EventArgs e)
        {
            PosLink pax = new PosLink();
            // The communication settings are saved before the cash back check, so a rejected
            // amount still leaves the new device settings in place.
            CommSetting cs = new CommSetting();
            cs.CommType = cmbxCommunicationType.Text;
            cs.TimeOut = txtPaxTimeout.Text;
            cs.SerialPort =txtSerialPort.Text;
            cs.DestIP = txtPaxIP.Text;
            cs.DestPort = txtPaxPort.Text;
            cs.BaudRate = cmbxBaudRate.Text;
            cs.saveFile();
            pax.CommSetting = cs;
            // On failure the method returns with the form still open, and the database is not
            // touched.
            if (!CheckMaxCashBackText())
                return;
            string StoreKey = string.Empty;
            StringBuilder s = new StringBuilder();
            s.Append("Select * from MerchantInfo Where Station = ");
            s.Append(CSGlobals.StationID);
            // This lookup matches on station alone, whatever the EftType, unlike the query in
            // LoadValues. The first row's StoreKey is carried over into the update.
            DataSet ds = CSUtilities.GetDataSet("Merchant", s.ToString());
            s.Remove(0, s.Length);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                StoreKey = ds.Tables[0].Rows[0]["StoreKey"].ToString();
                s.Append("Update MerchantInfo Set Login1 = '");
                // Single quotes are doubled so the text stays inside the SQL literal; for example,
                // ab'c becomes ab''c.
                s.Append(txtUserID.Text.Replace("'", "''"));
                s.Append("',PWD = '");
                s.Append(txtPassword.Text.Replace("'", "''"));
                s.Append("',Login2 = '");
                s.Append(CSConstants.NONE_STRING);
                s.Append("',AllowCashBack = ");
                if (cbxAllowCashBack.Checked)
                    s.Append("1");
                else
                    s.Append("0");
                s.Append(",MaxCashBack = ");
                // MaxCashBack goes into the SQL without quotes, so this step depends on
                // CheckMaxCashBackText having let only digits through.
                s.Append(txtMaxCashBack.Text);
                s.Append(",StoreID = '");
                s.Append(txtMerchantID.Text.Replace("'", "''"));
                s.Append("',StoreKey = '");
                s.Append(StoreKey.Replace("'", "''"));
                s.Append("',ApplicationID = ");
                s.Append(CSConstants.PROCESSOR_PARAGON.ToString());
                s.Append(CSConstants.PROCESSOR_PARAGON.ToString());
                // EftType is reset to 0 only when paidForEFT is set; otherwise the row keeps its
                // current value.
                if(CSGlobals.paidForEFT)
                    s.Append(",EftType = 0");
                s.Append(" WHERE Station = ");
                s.Append(CSGlobals.StationID);
            }
            else
            {
                // A new row gets an empty StoreKey, a single space for HttpURI and Login2, and
                // EftType '0'. SignatureRequired and DisplaySignature are 0, SignatureMinimum is
                // 2000 and Region is 0.
                s.Append("Insert into MerchantInfo (ClubID,StoreID,StoreKey,applicationID,HttpURI,Login1,Login2,PWD,Station,EftType,AllowCashBack,MaxCashBack,SignatureRequired,DisplaySignature,SignatureMinimum,Region) Values(");
                s.Append(CSGlobals.ClubID);
                s.Append(",'");
                s.Append(txtMerchantID.Text.Replace("'", "''"));
                s.Append("','");
                s.Append(string.Empty);
                s.Append("','");
                s.Append(CSConstants.PROCESSOR_PARAGON);
                s.Append(CSConstants.PROCESSOR_PARAGON);
                s.Append("',' ','");
                s.Append(txtUserID.Text.Replace("'", "''"));
                s.Append("',' ','");
                s.Append(txtPassword.Text.Replace("'", "''"));
                s.Append("',");
                s.Append(CSGlobals.StationID);
                s.Append(",'0',");
                if (cbxAllowCashBack.Checked)
                    s.Append("1,");
                else
                    s.Append("0,");
                s.Append(txtMaxCashBack.Text);
                s.Append(",0,0,2000,0)");
            }
            // Any count of affected rows above zero counts as success. On failure the form stays
            // open with the user's entries intact.
            if (CSUtilities.IssueNonQuery(s.ToString()) > 0)
            {
                // The region is set to United States here whatever the Region column holds.
                CSGlobals.ProcessorRegion = CSConstants.EFT_REGION_UNITED_STATES;
                CSGlobals.Processor = CSConstants.PROCESSOR_PARAGON;
                CSGlobals.MerchantID = txtMerchantID.Text;
                CSGlobals.MerchantUserID = txtUserID.Text;
                CSGlobals.MerchantPassword = txtPassword.Text;
                frmCSMessageBox m = new frmCSMessageBox("UPDATE SUCCESSFULL", 3);
                m.ShowDialog(this);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                frmCSMessageBox m = new frmCSMessageBox("THERE WAS AN ERROR UPDATING THIS INFORMATION", 3);
                m.ShowDialog(this);
            }
        }
        /// <summary>
        /// Each character must be an ASCII digit from '0' to '9'. "12.50" fails at the '.', and
        /// "$50" fails at the '$'. An empty box passes, because the loop never runs. On failure the
        /// message is shown and the text is selected for re-entry.
        /// </summary>
        private bool CheckMaxCashBackText()
        {
            char checkCharacter = ' ';
            for (int i = 0; i < txtMaxCashBack.Text.Length; i++)
            {
                checkCharacter = (char)txtMaxCashBack.Text[i];
                if (checkCharacter < '0' || checkCharacter > '9')
                {
                    MessageBox.Show("Maximum cash back must be numeric only (no decimals or dollar signs)");
                    txtMaxCashBack.Focus();
                    txtMaxCashBack.SelectAll();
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
        private void kbCashBack_Click(object sender, System.EventArgs e)
        {
            // The keypad is shown with decimals turned off. AmountEntered replaces the box's text
            // after the dialog closes, however the dialog was closed.
            frmKeyPad key = new frmKeyPad();
            key.AllowDecimal = false;
            key.ShowDialog();
            txtMaxCashBack.Text = key.AmountEntered.ToString();
        }
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the controls are disposed through
            // base.Dispose as children of the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with three group boxes and hooks Click handlers only for the KB,
        /// Cancel and Save &amp; Exit buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMerchantSettingsParagon));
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
            this.btnGenerateTransactionKey = new System.Windows.Forms.Button();
            this.grpbxMerchantCredentials = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtMerchantID = new System.Windows.Forms.TextBox();
            this.lblMID = new System.Windows.Forms.Label();
            this.btnCloseBatch = new System.Windows.Forms.Button();
            this.btnProcessOffline = new System.Windows.Forms.Button();
            this.grpbxDebitCards = new System.Windows.Forms.GroupBox();
            this.cbxAllowCashBack = new System.Windows.Forms.CheckBox();
            this.lblMaxCashBack = new System.Windows.Forms.Label();
            this.kbCashBack = new System.Windows.Forms.Button();
            this.txtMaxCashBack = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveAndExit = new System.Windows.Forms.Button();
            this.grpbxProcessorInfo.SuspendLayout();
            this.grpbxMerchantCredentials.SuspendLayout();
            this.grpbxDebitCards.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxProcessorInfo
            // 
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
            this.grpbxProcessorInfo.Location = new System.Drawing.Point(129, 6);
            this.grpbxProcessorInfo.Name = "grpbxProcessorInfo";
            this.grpbxProcessorInfo.Size = new System.Drawing.Size(696, 350);
            this.grpbxProcessorInfo.TabIndex = 36;
            this.grpbxProcessorInfo.TabStop = false;
            this.grpbxProcessorInfo.Text = "PAX Device Configuration";
            // 
            // txtPaxTimeout
            // 
            this.txtPaxTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPaxTimeout.Location = new System.Drawing.Point(361, 269);
            this.txtPaxTimeout.Name = "txtPaxTimeout";
            this.txtPaxTimeout.Size = new System.Drawing.Size(242, 26);
            this.txtPaxTimeout.TabIndex = 29;
            // 
            // lblPaxTimeout
            // 
            this.lblPaxTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaxTimeout.Location = new System.Drawing.Point(98, 270);
            this.lblPaxTimeout.Name = "lblPaxTimeout";
            this.lblPaxTimeout.Size = new System.Drawing.Size(247, 20);
            this.lblPaxTimeout.TabIndex = 28;
            this.lblPaxTimeout.Text = "PAX TIMEOUT";
            this.lblPaxTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPaxPort
            // 
            this.txtPaxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPaxPort.Location = new System.Drawing.Point(361, 229);
            this.txtPaxPort.Name = "txtPaxPort";
            this.txtPaxPort.Size = new System.Drawing.Size(242, 26);
            this.txtPaxPort.TabIndex = 27;
            // 
            // lblPaxPort
            // 
            this.lblPaxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaxPort.Location = new System.Drawing.Point(102, 230);
            this.lblPaxPort.Name = "lblPaxPort";
            this.lblPaxPort.Size = new System.Drawing.Size(247, 20);
            this.lblPaxPort.TabIndex = 26;
            this.lblPaxPort.Text = "PAX PORT";
            this.lblPaxPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPaxIP
            // 
            this.txtPaxIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPaxIP.Location = new System.Drawing.Point(361, 189);
            this.txtPaxIP.Name = "txtPaxIP";
            this.txtPaxIP.Size = new System.Drawing.Size(242, 26);
            this.txtPaxIP.TabIndex = 25;
            // 
            // lblPaxIP
            // 
            this.lblPaxIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaxIP.Location = new System.Drawing.Point(101, 190);
            this.lblPaxIP.Name = "lblPaxIP";
            this.lblPaxIP.Size = new System.Drawing.Size(247, 20);
            this.lblPaxIP.TabIndex = 24;
            this.lblPaxIP.Text = "PAX IP";
            this.lblPaxIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbxBaudRate
            // 
            this.cmbxBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxBaudRate.FormattingEnabled = true;
            this.cmbxBaudRate.Location = new System.Drawing.Point(361, 146);
            this.cmbxBaudRate.Name = "cmbxBaudRate";
            this.cmbxBaudRate.Size = new System.Drawing.Size(242, 28);
            this.cmbxBaudRate.TabIndex = 23;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBaudRate.Location = new System.Drawing.Point(103, 148);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(247, 23);
            this.lblBaudRate.TabIndex = 22;
            this.lblBaudRate.Text = "BAUD RATE";
            this.lblBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSerialPort
            // 
            this.txtSerialPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerialPort.Location = new System.Drawing.Point(361, 102);
            this.txtSerialPort.Name = "txtSerialPort";
            this.txtSerialPort.Size = new System.Drawing.Size(242, 26);
            this.txtSerialPort.TabIndex = 21;
            // 
            // lblSerialPort
            // 
            this.lblSerialPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerialPort.Location = new System.Drawing.Point(102, 103);
            this.lblSerialPort.Name = "lblSerialPort";
            this.lblSerialPort.Size = new System.Drawing.Size(247, 20);
            this.lblSerialPort.TabIndex = 20;
            this.lblSerialPort.Text = "SERIAL PORT";
            this.lblSerialPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbxCommunicationType
            // 
            this.cmbxCommunicationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxCommunicationType.FormattingEnabled = true;
            this.cmbxCommunicationType.Location = new System.Drawing.Point(361, 60);
            this.cmbxCommunicationType.Name = "cmbxCommunicationType";
            this.cmbxCommunicationType.Size = new System.Drawing.Size(242, 28);
            this.cmbxCommunicationType.TabIndex = 19;
            // 
            // lblCommunicationType
            // 
            this.lblCommunicationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommunicationType.Location = new System.Drawing.Point(102, 62);
            this.lblCommunicationType.Name = "lblCommunicationType";
            this.lblCommunicationType.Size = new System.Drawing.Size(247, 23);
            this.lblCommunicationType.TabIndex = 18;
            this.lblCommunicationType.Text = "COMMUNICATION TYPE";
            this.lblCommunicationType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTSYS
            // 
            this.lblTSYS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTSYS.Location = new System.Drawing.Point(224, 25);
            this.lblTSYS.Name = "lblTSYS";
            this.lblTSYS.Size = new System.Drawing.Size(249, 23);
            this.lblTSYS.TabIndex = 17;
            this.lblTSYS.Text = "Paragon PAX Configuration";
            this.lblTSYS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnGenerateTransactionKey
            // 
            this.btnGenerateTransactionKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerateTransactionKey.Location = new System.Drawing.Point(403, 563);
            this.btnGenerateTransactionKey.Name = "btnGenerateTransactionKey";
            this.btnGenerateTransactionKey.Size = new System.Drawing.Size(138, 80);
            this.btnGenerateTransactionKey.TabIndex = 47;
            this.btnGenerateTransactionKey.Text = "Generate Transaction Key";
            this.btnGenerateTransactionKey.UseVisualStyleBackColor = true;
            // 
            // grpbxMerchantCredentials
            // 
            this.grpbxMerchantCredentials.Controls.Add(this.txtPassword);
            this.grpbxMerchantCredentials.Controls.Add(this.lblPassword);
            this.grpbxMerchantCredentials.Controls.Add(this.txtUserID);
            this.grpbxMerchantCredentials.Controls.Add(this.lblUserID);
            this.grpbxMerchantCredentials.Controls.Add(this.txtMerchantID);
            this.grpbxMerchantCredentials.Controls.Add(this.lblMID);
            this.grpbxMerchantCredentials.Location = new System.Drawing.Point(127, 377);
            this.grpbxMerchantCredentials.Name = "grpbxMerchantCredentials";
            this.grpbxMerchantCredentials.Size = new System.Drawing.Size(696, 100);
            this.grpbxMerchantCredentials.TabIndex = 46;
            this.grpbxMerchantCredentials.TabStop = false;
            this.grpbxMerchantCredentials.Text = "Merchant Credentials";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(480, 63);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(164, 22);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPassword
            // 
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(506, 27);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(107, 30);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtUserID
            // 
            this.txtUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserID.Location = new System.Drawing.Point(266, 63);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(164, 22);
            this.txtUserID.TabIndex = 3;
            this.txtUserID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUserID
            // 
            this.lblUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserID.Location = new System.Drawing.Point(294, 29);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(106, 30);
            this.lblUserID.TabIndex = 2;
            this.lblUserID.Text = "User ID";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtMerchantID
            // 
            this.txtMerchantID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMerchantID.Location = new System.Drawing.Point(52, 63);
            this.txtMerchantID.Name = "txtMerchantID";
            this.txtMerchantID.Size = new System.Drawing.Size(164, 22);
            this.txtMerchantID.TabIndex = 1;
            this.txtMerchantID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMID
            // 
            this.lblMID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMID.Location = new System.Drawing.Point(80, 35);
            this.lblMID.Name = "lblMID";
            this.lblMID.Size = new System.Drawing.Size(105, 22);
            this.lblMID.TabIndex = 0;
            this.lblMID.Text = "MID";
            this.lblMID.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnCloseBatch
            // 
            this.btnCloseBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseBatch.Location = new System.Drawing.Point(76, 563);
            this.btnCloseBatch.Name = "btnCloseBatch";
            this.btnCloseBatch.Size = new System.Drawing.Size(138, 80);
            this.btnCloseBatch.TabIndex = 45;
            this.btnCloseBatch.Text = "Close Batch";
            this.btnCloseBatch.UseVisualStyleBackColor = true;
            // 
            // btnProcessOffline
            // 
            this.btnProcessOffline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProcessOffline.Location = new System.Drawing.Point(238, 563);
            this.btnProcessOffline.Name = "btnProcessOffline";
            this.btnProcessOffline.Size = new System.Drawing.Size(138, 80);
            this.btnProcessOffline.TabIndex = 44;
            this.btnProcessOffline.Text = "Process Offline Authorization";
            this.btnProcessOffline.UseVisualStyleBackColor = true;
            // 
            // grpbxDebitCards
            // 
            this.grpbxDebitCards.Controls.Add(this.cbxAllowCashBack);
            this.grpbxDebitCards.Controls.Add(this.lblMaxCashBack);
            this.grpbxDebitCards.Controls.Add(this.kbCashBack);
            this.grpbxDebitCards.Controls.Add(this.txtMaxCashBack);
            this.grpbxDebitCards.Location = new System.Drawing.Point(128, 484);
            this.grpbxDebitCards.Name = "grpbxDebitCards";
            this.grpbxDebitCards.Size = new System.Drawing.Size(694, 66);
            this.grpbxDebitCards.TabIndex = 43;
            this.grpbxDebitCards.TabStop = false;
            this.grpbxDebitCards.Text = "DEBIT CARDS";
            // 
            // cbxAllowCashBack
            // 
            this.cbxAllowCashBack.AutoSize = true;
            this.cbxAllowCashBack.Location = new System.Drawing.Point(16, 25);
            this.cbxAllowCashBack.Name = "cbxAllowCashBack";
            this.cbxAllowCashBack.Size = new System.Drawing.Size(221, 17);
            this.cbxAllowCashBack.TabIndex = 0;
            this.cbxAllowCashBack.Text = "ALLOW CASH BACK ON DEBIT CARDS";
            this.cbxAllowCashBack.UseVisualStyleBackColor = true;
            // 
            // lblMaxCashBack
            // 
            this.lblMaxCashBack.AutoSize = true;
            this.lblMaxCashBack.Location = new System.Drawing.Point(272, 26);
            this.lblMaxCashBack.Name = "lblMaxCashBack";
            this.lblMaxCashBack.Size = new System.Drawing.Size(178, 13);
            this.lblMaxCashBack.TabIndex = 1;
            this.lblMaxCashBack.Text = "MAXIMUM CASH BACK ALLOWED";
            // 
            // kbCashBack
            // 
            this.kbCashBack.BackColor = System.Drawing.Color.Black;
            this.kbCashBack.ForeColor = System.Drawing.Color.White;
            this.kbCashBack.Location = new System.Drawing.Point(595, 19);
            this.kbCashBack.Name = "kbCashBack";
            this.kbCashBack.Size = new System.Drawing.Size(46, 35);
            this.kbCashBack.TabIndex = 3;
            this.kbCashBack.Text = "KB";
            this.kbCashBack.UseVisualStyleBackColor = false;
            this.kbCashBack.Click += new System.EventHandler(this.kbCashBack_Click);
            // 
            // txtMaxCashBack
            // 
            this.txtMaxCashBack.Location = new System.Drawing.Point(471, 22);
            this.txtMaxCashBack.Name = "txtMaxCashBack";
            this.txtMaxCashBack.Size = new System.Drawing.Size(112, 20);
            this.txtMaxCashBack.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(571, 563);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(138, 80);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "CANCEL / DONE";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveAndExit
            // 
            this.btnSaveAndExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAndExit.Location = new System.Drawing.Point(736, 563);
            this.btnSaveAndExit.Name = "btnSaveAndExit";
            this.btnSaveAndExit.Size = new System.Drawing.Size(138, 80);
            this.btnSaveAndExit.TabIndex = 41;
            this.btnSaveAndExit.Text = "SAVE && EXIT";
            this.btnSaveAndExit.UseVisualStyleBackColor = true;
            this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
            // 
            // frmMerchantSettingsParagon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 659);
            this.Controls.Add(this.btnGenerateTransactionKey);
            this.Controls.Add(this.grpbxMerchantCredentials);
            this.Controls.Add(this.btnCloseBatch);
            this.Controls.Add(this.btnProcessOffline);
            this.Controls.Add(this.grpbxDebitCards);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAndExit);
            this.Controls.Add(this.grpbxProcessorInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMerchantSettingsParagon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Merchant Settings Paragon";
            this.grpbxProcessorInfo.ResumeLayout(false);
            this.grpbxProcessorInfo.PerformLayout();
            this.grpbxMerchantCredentials.ResumeLayout(false);
            this.grpbxMerchantCredentials.PerformLayout();
            this.grpbxDebitCards.ResumeLayout(false);
            this.grpbxDebitCards.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
