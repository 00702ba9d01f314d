/*
 * A fixed-size dialog whose spinner takes whole months from 1 to 120, starting at 1; after OK the
 * caller reads the choice through Months.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks how many months ahead the expiring credit cards report reaches.
	/// </summary>
	public class SelectExpirationMonths : Form
	{
		private Label lblMonths;
		private NumericUpDown nudMonths;
		private CSButton btnOK;
		private CSButton btnCancel;

		public SelectExpirationMonths()
		{
			InitializeComponent();
		}

		public int Months
		{
			get { return (int)nudMonths.Value; }
		}

		private void InitializeComponent()
		{
			this.lblMonths = new Label();
			this.nudMonths = new NumericUpDown();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudMonths)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMonths
			// 
			this.lblMonths.Location = new Point(16, 16);
			this.lblMonths.Name = "lblMonths";
			this.lblMonths.Size = new Size(320, 20);
			this.lblMonths.Text = "Show cards expiring within how many months?";
			// 
			// nudMonths
			// 
			this.nudMonths.Location = new Point(16, 44);
			this.nudMonths.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
			this.nudMonths.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudMonths.Name = "nudMonths";
			this.nudMonths.Size = new Size(96, 20);
			this.nudMonths.TabIndex = 0;
			this.nudMonths.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(192, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// SelectExpirationMonths
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 128);
			this.Controls.Add(this.lblMonths);
			this.Controls.Add(this.nudMonths);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectExpirationMonths";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Expiring Credit Cards";
			((System.ComponentModel.ISupportInitialize)(this.nudMonths)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
