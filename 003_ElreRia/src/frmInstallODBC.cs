/*
 * The constructor builds the message text from the configured database name. One button launches
 * the ODBC administrator, and Continue closes with OK, leaving the retry to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shown at startup on the main workstation when the database cannot be opened: it says which
	/// data source the program looks for and opens the ODBC data source administrator so that it
	/// can be set up. The caller tries the database again when this closes.
	/// </summary>
	public class frmInstallODBC : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private CSButton btnAdministrator;
		private CSButton btnContinue;

		public frmInstallODBC()
		{
			InitializeComponent();
			lblText.Text = "The database could not be opened.\n\nSet up the ODBC data source \"ElreRia\" (or \"ElreRia_SQL\") " +
				"for the database " + CSGlobals.DatabaseName + ", then click Continue to try again.";
		}

		private void btnAdministrator_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The tool is started by executable name alone, so the system path must find it. A
				// failure to start is reported and the dialog stays open.
				System.Diagnostics.Process.Start("odbcad32.exe");
			}
			catch (Exception except)
			{
				MessageBox.Show(this, "The ODBC data source administrator could not be started\n" + except.Message);
			}
		}

		private void InitializeComponent()
		{
			this.lblText = new System.Windows.Forms.Label();
			this.btnAdministrator = new CSButton();
			this.btnContinue = new CSButton();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(396, 100);
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnAdministrator
			// 
			this.btnAdministrator.Location = new System.Drawing.Point(40, 126);
			this.btnAdministrator.Name = "btnAdministrator";
			this.btnAdministrator.Size = new System.Drawing.Size(200, 40);
			this.btnAdministrator.TabIndex = 0;
			this.btnAdministrator.Text = "ODBC Data Sources...";
			this.btnAdministrator.Click += new System.EventHandler(this.btnAdministrator_Click);
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Location = new System.Drawing.Point(260, 126);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(120, 40);
			this.btnContinue.TabIndex = 1;
			this.btnContinue.Text = "Continue";
			// 
			// frmInstallODBC
			// 
			this.AcceptButton = this.btnContinue;
			this.ClientSize = new System.Drawing.Size(420, 180);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.btnAdministrator);
			this.Controls.Add(this.btnContinue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInstallODBC";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Database Setup";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
