/*
 * Shows two captioned date pickers and checks their order when OK is pressed. The caption, enable
 * and value properties write straight through to the controls, so the caller sets them after
 * construction and before ShowDialog, and reads CheckInTime and CheckOutTime back after it
 * returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for two dates, each under a caption the caller sets. The dates are read and preset
	/// through CheckInTime and CheckOutTime. Unless SecondDateAllowedLessThanFirst is set, OK is
	/// refused while the second date is before the first.
	/// </summary>
	public class frmDatePicker : Form
	{
		private Label lblFirstDate;
		private DateTimePicker dtpFirstDate;
		private Label lblSecondDate;
		private DateTimePicker dtpSecondDate;
		private CSButton btnOK;
		private CSButton btnCancel;
		private bool _SecondDateAllowedLessThanFirst = false;

		public frmDatePicker()
		{
			InitializeComponent();
		}

		public string FirstDateText
		{
			set { lblFirstDate.Text = value; }
		}

		public string SecondDateText
		{
			set { lblSecondDate.Text = value; }
		}

		public bool SecondDateAllowedLessThanFirst
		{
			set { _SecondDateAllowedLessThanFirst = value; }
		}

		public bool EnableFirstDate
		{
			set { dtpFirstDate.Enabled = value; }
		}

		public DateTime CheckInTime
		{
			get { return dtpFirstDate.Value; }
			set { dtpFirstDate.Value = value; }
		}

		public DateTime CheckOutTime
		{
			get { return dtpSecondDate.Value; }
			set { dtpSecondDate.Value = value; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Only the date parts are compared: a first date of the 5th at 18:00 and a second of
			// the 5th at 09:00 pass.
			if (!_SecondDateAllowedLessThanFirst && dtpSecondDate.Value.Date < dtpFirstDate.Value.Date)
			{
				MessageBox.Show("The second date can not be earlier than the first date");
				// OK's DialogResult would close the form after this handler; None cancels that so
				// the user can correct the dates.
				this.DialogResult = DialogResult.None;
			}
		}

		private void InitializeComponent()
		{
			this.lblFirstDate = new Label();
			this.dtpFirstDate = new DateTimePicker();
			this.lblSecondDate = new Label();
			this.dtpSecondDate = new DateTimePicker();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblFirstDate
			// 
			this.lblFirstDate.Location = new Point(16, 16);
			this.lblFirstDate.Name = "lblFirstDate";
			this.lblFirstDate.Size = new Size(360, 20);
			this.lblFirstDate.Text = "First Date";
			// 
			// dtpFirstDate
			// 
			this.dtpFirstDate.Location = new Point(16, 40);
			this.dtpFirstDate.Name = "dtpFirstDate";
			this.dtpFirstDate.Size = new Size(240, 20);
			this.dtpFirstDate.TabIndex = 0;
			// 
			// lblSecondDate
			// 
			this.lblSecondDate.Location = new Point(16, 76);
			this.lblSecondDate.Name = "lblSecondDate";
			this.lblSecondDate.Size = new Size(360, 20);
			this.lblSecondDate.Text = "Second Date";
			// 
			// dtpSecondDate
			// 
			this.dtpSecondDate.Location = new Point(16, 100);
			this.dtpSecondDate.Name = "dtpSecondDate";
			this.dtpSecondDate.Size = new Size(240, 20);
			this.dtpSecondDate.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(88, 144);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(200, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmDatePicker
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(392, 192);
			this.Controls.Add(this.lblFirstDate);
			this.Controls.Add(this.dtpFirstDate);
			this.Controls.Add(this.lblSecondDate);
			this.Controls.Add(this.dtpSecondDate);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDatePicker";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Choose Dates";
			this.ResumeLayout(false);
		}
	}
}
