/*
 * A fixed-size modal dialog: the caller sets the prompt through LabelOneText, then after OK reads
 * DaysSelected and PrimaryOnly. Enter and Escape press OK and Cancel, which set DialogResult
 * themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks how many days ahead (or back, with the caller's caption) the expiring or expired
	/// memberships report reaches; 0 means no limit. PrimaryOnly limits it to each member's primary
	/// membership.
	/// </summary>
	public class SelectExpirationDay : Form
	{
		private Label lblOne;
		private NumericUpDown nudDays;
		private CheckBox chkPrimaryOnly;
		private CSButton btnOK;
		private CSButton btnCancel;

		public SelectExpirationDay()
		{
			InitializeComponent();
		}

		public string LabelOneText
		{
			set { lblOne.Text = value; }
		}

		public int DaysSelected
		{
			// nudDays runs from 0 to 3650, starts at 30 and has no decimal places.
			get { return (int)nudDays.Value; }
		}

		public bool PrimaryOnly
		{
			get { return chkPrimaryOnly.Checked; }
		}

		private void InitializeComponent()
		{
			this.lblOne = new Label();
			this.nudDays = new NumericUpDown();
			this.chkPrimaryOnly = new CheckBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudDays)).BeginInit();
			this.SuspendLayout();
			// 
			// lblOne
			// 
			this.lblOne.Location = new Point(16, 16);
			this.lblOne.Name = "lblOne";
			this.lblOne.Size = new Size(320, 20);
			this.lblOne.Text = "How many days until the membership expires? (0 for all)";
			// 
			// nudDays
			// 
			this.nudDays.Location = new Point(16, 44);
			this.nudDays.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
			this.nudDays.Name = "nudDays";
			this.nudDays.Size = new Size(96, 20);
			this.nudDays.TabIndex = 0;
			this.nudDays.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// chkPrimaryOnly
			// 
			this.chkPrimaryOnly.Location = new Point(16, 76);
			this.chkPrimaryOnly.Name = "chkPrimaryOnly";
			this.chkPrimaryOnly.Size = new Size(320, 24);
			this.chkPrimaryOnly.TabIndex = 1;
			this.chkPrimaryOnly.Text = "Primary memberships only";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(192, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// SelectExpirationDay
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 160);
			this.Controls.Add(this.lblOne);
			this.Controls.Add(this.nudDays);
			this.Controls.Add(this.chkPrimaryOnly);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectExpirationDay";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Expiration Days";
			((System.ComponentModel.ISupportInitialize)(this.nudDays)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
