/*
 * Loads the club's EmailSettings row into the fields when the form is built, lets the user switch
 * between SMTP and Outlook sending, and on Save writes the fields back with one parameterized
 * UPDATE or INSERT. _RowExists, set while loading, picks between the two statements. Checking the
 * Outlook box disables every SMTP field and saves CSConstants.MSOutlook as the server name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits how this club sends email (EmailSettings row of the club): the SMTP server and port,
	/// the account name and password, and whether authentication and SSL are used; or, instead of
	/// SMTP, sending through Microsoft Outlook (SMTPserver holds CSConstants.MSOutlook). The sender,
	/// copies, subject and body are edited in the billing settings. The row is created when the
	/// club has none.
	/// </summary>
	public class frmSMTPsettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// True once the constructor finds a row for CSGlobals.ClubID, so Save updates that row
		/// instead of inserting one.
		/// </summary>
		private bool _RowExists = false;

		private System.Windows.Forms.CheckBox chkOutlook;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.Label lblAccount;
		private System.Windows.Forms.TextBox txtAccount;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.CheckBox chkAuthentication;
		private System.Windows.Forms.CheckBox chkSSL;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmSMTPsettings()
		{
			InitializeComponent();
			// This default holds only for a club with no row yet; a loaded row replaces it, even
			// with an empty port.
			txtPort.Text = "25";
			DataSet ds = CSUtilities.GetDataSet("email", "SELECT * FROM EmailSettings WHERE ClubID = ?", CSGlobals.ClubID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_RowExists = true;
				DataRow row = ds.Tables[0].Rows[0];
				string server = row["SMTPserver"].ToString().Trim();
				// Checking the box here raises chkOutlook_CheckedChanged, which disables the SMTP
				// fields; leaving it unchecked raises nothing, so they stay enabled.
				chkOutlook.Checked = server.CompareTo(CSConstants.MSOutlook) == 0;
				txtServer.Text = chkOutlook.Checked ? "" : server;
				txtPort.Text = row["Port"].ToString().Trim();
				txtAccount.Text = row["AccountName"].ToString().Trim();
				txtPassword.Text = row["PWD"].ToString().Trim();
				chkAuthentication.Checked = IsSet(row["UsingAuthentication"]);
				chkSSL.Checked = IsSet(row["UsingSSL"]);
			}
		}

		private static bool IsSet(object value)
		{
			string text = value.ToString().Trim();
			// True for "1" or any casing of "true" (a bit column reads as "True"); anything else,
			// including a null value read as empty text, is false.
			return text == "1" || text.ToLower() == "true";
		}

		private void chkOutlook_CheckedChanged(object sender, System.EventArgs e)
		{
			txtServer.Enabled = txtPort.Enabled = txtAccount.Enabled = txtPassword.Enabled = !chkOutlook.Checked;
			chkAuthentication.Enabled = chkSSL.Enabled = !chkOutlook.Checked;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The order matches the ? placeholders of both statements, with ClubID last: it is the
			// WHERE value for UPDATE and the seventh column for INSERT.
			object[] values = {
				chkOutlook.Checked ? CSConstants.MSOutlook : txtServer.Text.Trim(),
				txtPort.Text.Trim(),
				txtAccount.Text.Trim(),
				txtPassword.Text.Trim(),
				chkAuthentication.Checked ? 1 : 0,
				chkSSL.Checked ? 1 : 0,
				CSGlobals.ClubID };
			string sql;
			if (_RowExists)
				sql = "UPDATE EmailSettings SET SMTPserver = ?, Port = ?, AccountName = ?, PWD = ?, UsingAuthentication = ?, UsingSSL = ? WHERE ClubID = ?";
			else
				sql = "INSERT INTO EmailSettings (SMTPserver,Port,AccountName,PWD,UsingAuthentication,UsingSSL,ClubID,UsedFor,FromAddress,CopyAddress,BlindCopyAddress,SubjectLine,Body) " +
					"VALUES (?,?,?,?,?,?,?,1,'','','','','')";
			// A negative result leaves DialogResult unset, so the form stays open.
			if (CSUtilities.IssueNonQuery(sql, values) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.chkOutlook = new System.Windows.Forms.CheckBox();
			this.lblServer = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblAccount = new System.Windows.Forms.Label();
			this.txtAccount = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.chkAuthentication = new System.Windows.Forms.CheckBox();
			this.chkSSL = new System.Windows.Forms.CheckBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// chkOutlook
			// 
			this.chkOutlook.Location = new System.Drawing.Point(140, 12);
			this.chkOutlook.Name = "chkOutlook";
			this.chkOutlook.Size = new System.Drawing.Size(260, 24);
			this.chkOutlook.TabIndex = 0;
			this.chkOutlook.Text = "Send email through Microsoft Outlook";
			this.chkOutlook.CheckedChanged += new System.EventHandler(this.chkOutlook_CheckedChanged);
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(12, 44);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(120, 20);
			this.lblServer.Text = "SMTP server";
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(140, 44);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(240, 20);
			this.txtServer.TabIndex = 1;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 74);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(120, 20);
			this.lblPort.Text = "Port";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(140, 74);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(60, 20);
			this.txtPort.TabIndex = 2;
			// 
			// lblAccount
			// 
			this.lblAccount.Location = new System.Drawing.Point(12, 104);
			this.lblAccount.Name = "lblAccount";
			this.lblAccount.Size = new System.Drawing.Size(120, 20);
			this.lblAccount.Text = "Account name";
			this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAccount
			// 
			this.txtAccount.Location = new System.Drawing.Point(140, 104);
			this.txtAccount.Name = "txtAccount";
			this.txtAccount.Size = new System.Drawing.Size(240, 20);
			this.txtAccount.TabIndex = 3;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 134);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(120, 20);
			this.lblPassword.Text = "Password";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(140, 134);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(240, 20);
			this.txtPassword.TabIndex = 4;
			// 
			// chkAuthentication
			// 
			this.chkAuthentication.Location = new System.Drawing.Point(140, 164);
			this.chkAuthentication.Name = "chkAuthentication";
			this.chkAuthentication.Size = new System.Drawing.Size(240, 24);
			this.chkAuthentication.TabIndex = 5;
			this.chkAuthentication.Text = "Server requires authentication";
			// 
			// chkSSL
			// 
			this.chkSSL.Location = new System.Drawing.Point(140, 190);
			this.chkSSL.Name = "chkSSL";
			this.chkSSL.Size = new System.Drawing.Size(240, 24);
			this.chkSSL.TabIndex = 6;
			this.chkSSL.Text = "Use SSL";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(90, 228);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(210, 228);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSMTPsettings
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(404, 280);
			this.Controls.Add(this.chkOutlook);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.lblAccount);
			this.Controls.Add(this.txtAccount);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.chkAuthentication);
			this.Controls.Add(this.chkSSL);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSMTPsettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Email Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
