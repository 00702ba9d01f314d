/*
 * Preloads both pickers of each row from one DateTime and hands the four picker values back
 * unchanged once the dialog closes; OK and Cancel only set DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits the check-in and check-out date and time of a visit. The callers take the dates from
	/// Date1/Date2 and the times of day from Time1/Time2.
	/// </summary>
	public class frmDateTimePicker : Form
	{
		private Label lblIn;
		private DateTimePicker dtpDate1;
		private DateTimePicker dtpTime1;
		private Label lblOut;
		private DateTimePicker dtpDate2;
		private DateTimePicker dtpTime2;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmDateTimePicker(DateTime dateTimeIn, DateTime dateTimeOut)
		{
			InitializeComponent();
			// The date and time pickers of a row each get the whole value; each shows only its own
			// part, but its Value still carries the full DateTime.
			dtpDate1.Value = dateTimeIn;
			dtpTime1.Value = dateTimeIn;
			dtpDate2.Value = dateTimeOut;
			dtpTime2.Value = dateTimeOut;
		}

		public DateTime Date1 { get { return dtpDate1.Value; } }
		public DateTime Time1 { get { return dtpTime1.Value; } }
		public DateTime Date2 { get { return dtpDate2.Value; } }
		public DateTime Time2 { get { return dtpTime2.Value; } }

		private void InitializeComponent()
		{
			this.lblIn = new Label();
			this.dtpDate1 = new DateTimePicker();
			this.dtpTime1 = new DateTimePicker();
			this.lblOut = new Label();
			this.dtpDate2 = new DateTimePicker();
			this.dtpTime2 = new DateTimePicker();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblIn
			// 
			this.lblIn.Location = new Point(16, 24);
			this.lblIn.Name = "lblIn";
			this.lblIn.Size = new Size(80, 20);
			this.lblIn.Text = "Check In";
			this.lblIn.TextAlign = ContentAlignment.MiddleRight;
			// 
			// dtpDate1
			// 
			this.dtpDate1.Format = DateTimePickerFormat.Short;
			this.dtpDate1.Location = new Point(104, 24);
			this.dtpDate1.Name = "dtpDate1";
			this.dtpDate1.Size = new Size(120, 20);
			this.dtpDate1.TabIndex = 0;
			// 
			// dtpTime1
			// 
			this.dtpTime1.Format = DateTimePickerFormat.Time;
			this.dtpTime1.Location = new Point(240, 24);
			this.dtpTime1.Name = "dtpTime1";
			this.dtpTime1.ShowUpDown = true;
			this.dtpTime1.Size = new Size(112, 20);
			this.dtpTime1.TabIndex = 1;
			// 
			// lblOut
			// 
			this.lblOut.Location = new Point(16, 64);
			this.lblOut.Name = "lblOut";
			this.lblOut.Size = new Size(80, 20);
			this.lblOut.Text = "Check Out";
			this.lblOut.TextAlign = ContentAlignment.MiddleRight;
			// 
			// dtpDate2
			// 
			this.dtpDate2.Format = DateTimePickerFormat.Short;
			this.dtpDate2.Location = new Point(104, 64);
			this.dtpDate2.Name = "dtpDate2";
			this.dtpDate2.Size = new Size(120, 20);
			this.dtpDate2.TabIndex = 2;
			// 
			// dtpTime2
			// 
			this.dtpTime2.Format = DateTimePickerFormat.Time;
			this.dtpTime2.Location = new Point(240, 64);
			this.dtpTime2.Name = "dtpTime2";
			this.dtpTime2.ShowUpDown = true;
			this.dtpTime2.Size = new Size(112, 20);
			this.dtpTime2.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(80, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(192, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmDateTimePicker
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(376, 160);
			this.Controls.Add(this.lblIn);
			this.Controls.Add(this.dtpDate1);
			this.Controls.Add(this.dtpTime1);
			this.Controls.Add(this.lblOut);
			this.Controls.Add(this.dtpDate2);
			this.Controls.Add(this.dtpTime2);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDateTimePicker";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Check In / Check Out";
			this.ResumeLayout(false);
		}
	}
}
