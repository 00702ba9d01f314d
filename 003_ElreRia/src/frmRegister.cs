/*
 * Passes the typed key to CSGlobals.SetRegistration and judges it by CSGlobals.isRegistered right
 * afterwards. A rejected key leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Takes a registration key and hands it to CSGlobals.SetRegistration, which checks it against
	/// the club information and stores it when it is valid. After a key that is not valid the
	/// stored registration is read again, so the program keeps its state.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private CSButton btnRegister;
		private CSButton btnCancel;

		public frmRegister()
		{
			InitializeComponent();
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			// Surrounding spaces are trimmed before the key is checked.
			CSGlobals.SetRegistration(txtKey.Text.Trim());
			if (CSGlobals.isRegistered)
			{
				MessageBox.Show(this, "Thank you for registering");
				DialogResult = DialogResult.OK;
				return;
			}
			CSGlobals.SetRegistration(null);
			MessageBox.Show(this, "This registration key is not valid for this club");
		}

		private void InitializeComponent()
		{
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnRegister = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(12, 16);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(376, 20);
			this.lblKey.Text = "Registration key (XXXX-XXXX-XXXX-XXXX-XXXX)";
			this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtKey
			// 
			this.txtKey.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Bold);
			this.txtKey.Location = new System.Drawing.Point(60, 44);
			this.txtKey.MaxLength = 40;
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(280, 24);
			this.txtKey.TabIndex = 0;
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(80, 88);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(110, 38);
			this.btnRegister.TabIndex = 1;
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(210, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 38);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmRegister
			// 
			this.AcceptButton = this.btnRegister;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 142);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegister";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
