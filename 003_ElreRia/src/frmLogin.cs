/*
 * The constructor switches the labels to Spanish for a Spanish club region. Each time the dialog
 * becomes visible it resets the password and Cancel's visibility. OK tries the login, and the
 * Closing handler blocks closing until a login succeeds, unless failures are allowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for a user ID and password and logs the user in through CSCurrentUser.Login. A failed
	/// try keeps the dialog open. Cancel is offered only when AllowFailure is set; without it the
	/// dialog closes only on a successful login.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read when the dialog is shown, so callers may set it before or after creating it.
		/// </summary>
		public static bool AllowFailure = false;

		private bool _LoginSuccess = false;

		private System.Windows.Forms.Label lblLogInText;
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmLogin()
		{
			InitializeComponent();
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				lblLogInText.Text = "Ingrese su usuario y contraseña";
				lblUserID.Text = "Usuario";
				lblPassword.Text = "Contraseña";
				btnOK.Text = "Entrar";
				btnCancel.Text = "Cancelar";
			}
		}

		public string LogInText
		{
			set { lblLogInText.Text = value; }
		}

		/// <summary>
		/// A caller can clear this before showing the dialog again. While it is true, the Closing
		/// handler lets the dialog close.
		/// </summary>
		public bool LoginSuccess
		{
			get { return _LoginSuccess; }
			set { _LoginSuccess = value; }
		}

		/// <summary>
		/// This and ADMIN_GROUP read the shared current-user instance rather than anything kept by
		/// this dialog.
		/// </summary>
		public int SecurityID
		{
			get { return CSCurrentUser.GetInstance().SecurityID; }
		}

		public int ADMIN_GROUP
		{
			get { return CSCurrentUser.GetInstance().ADMIN_GROUP; }
		}

		private void frmLogin_VisibleChanged(object sender, System.EventArgs e)
		{
			// Runs on every showing, as some callers show the same dialog again after a login.
			if (!Visible)
				return;
			btnCancel.Visible = AllowFailure;
			txtPassword.Text = "";
			txtUserID.Focus();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The user ID is trimmed but the password is passed as typed, so spaces around a
			// password count.
			_LoginSuccess = CSCurrentUser.GetInstance().Login(txtUserID.Text.Trim(), txtPassword.Text);
			if (_LoginSuccess)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				MessageBox.Show(this, "Usuario o contraseña inválidos");
			else
				MessageBox.Show(this, "The user ID or password is not valid");
			// After a failure the password is cleared and focused, while the user ID is kept for
			// another try.
			txtPassword.Text = "";
			txtPassword.Focus();
		}

		private void frmLogin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Without AllowFailure only a successful login may close the dialog.
			if (!_LoginSuccess && !AllowFailure)
				e.Cancel = true;
		}

		private void InitializeComponent()
		{
			this.lblLogInText = new System.Windows.Forms.Label();
			this.lblUserID = new System.Windows.Forms.Label();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblLogInText
			// 
			this.lblLogInText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblLogInText.Location = new System.Drawing.Point(12, 12);
			this.lblLogInText.Name = "lblLogInText";
			this.lblLogInText.Size = new System.Drawing.Size(336, 40);
			this.lblLogInText.Text = "Please enter your user ID and password";
			this.lblLogInText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblUserID
			// 
			this.lblUserID.Location = new System.Drawing.Point(12, 66);
			this.lblUserID.Name = "lblUserID";
			this.lblUserID.Size = new System.Drawing.Size(100, 20);
			this.lblUserID.Text = "User ID";
			this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUserID
			// 
			this.txtUserID.Location = new System.Drawing.Point(120, 66);
			this.txtUserID.Name = "txtUserID";
			this.txtUserID.Size = new System.Drawing.Size(200, 20);
			this.txtUserID.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 98);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(100, 20);
			this.lblPassword.Text = "Password";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(120, 98);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(200, 20);
			this.txtPassword.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(66, 140);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 36);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Log In";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 192);
			this.Controls.Add(this.lblLogInText);
			this.Controls.Add(this.lblUserID);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Log In";
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.frmLogin_VisibleChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLogin_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
