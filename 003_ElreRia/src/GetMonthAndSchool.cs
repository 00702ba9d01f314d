/*
 * A modal dialog for the report month and host school ID. After it closes with OK, the caller
 * reads Month and HostSchoolID, and each is worked out from the controls at the moment it is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for the month and the host school of the monthly youth program report. No table of
	/// host schools is kept by the program, so the school is entered by its ID, the value the
	/// report takes as its HostSchoolID parameter.
	/// </summary>
	public class GetMonthAndSchool : Form
	{
		private Label lblMonth;
		private DateTimePicker dtpMonth;
		private Label lblHostSchool;
		private NumericUpDown nudHostSchool;
		private CSButton btnOK;
		private CSButton btnCancel;

		public GetMonthAndSchool()
		{
			InitializeComponent();
		}

		/// <summary>The first day of the chosen month.</summary>
		public DateTime Month
		{
			// The day is forced to 1 whatever day the picker holds, so the 17th of a month gives
			// the 1st of that same month.
			get { return new DateTime(dtpMonth.Value.Year, dtpMonth.Value.Month, 1); }
		}

		public int HostSchoolID
		{
			// The value stays between 0 and the set Maximum of 99999, so the cast to int always
			// fits.
			get { return (int)nudHostSchool.Value; }
		}

		private void InitializeComponent()
		{
			this.lblMonth = new Label();
			this.dtpMonth = new DateTimePicker();
			this.lblHostSchool = new Label();
			this.nudHostSchool = new NumericUpDown();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudHostSchool)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMonth
			// 
			this.lblMonth.Location = new Point(16, 20);
			this.lblMonth.Name = "lblMonth";
			this.lblMonth.Size = new Size(96, 20);
			this.lblMonth.Text = "Month";
			this.lblMonth.TextAlign = ContentAlignment.MiddleRight;
			// 
			// dtpMonth
			// 
			this.dtpMonth.CustomFormat = "MMMM yyyy";
			this.dtpMonth.Format = DateTimePickerFormat.Custom;
			this.dtpMonth.Location = new Point(120, 20);
			this.dtpMonth.Name = "dtpMonth";
			this.dtpMonth.ShowUpDown = true;
			this.dtpMonth.Size = new Size(160, 20);
			this.dtpMonth.TabIndex = 0;
			// 
			// lblHostSchool
			// 
			this.lblHostSchool.Location = new Point(16, 56);
			this.lblHostSchool.Name = "lblHostSchool";
			this.lblHostSchool.Size = new Size(96, 20);
			this.lblHostSchool.Text = "Host School ID";
			this.lblHostSchool.TextAlign = ContentAlignment.MiddleRight;
			// 
			// nudHostSchool
			// 
			this.nudHostSchool.Location = new Point(120, 56);
			this.nudHostSchool.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
			this.nudHostSchool.Name = "nudHostSchool";
			this.nudHostSchool.Size = new Size(96, 20);
			this.nudHostSchool.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(48, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(168, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// GetMonthAndSchool
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(312, 144);
			this.Controls.Add(this.lblMonth);
			this.Controls.Add(this.dtpMonth);
			this.Controls.Add(this.lblHostSchool);
			this.Controls.Add(this.nudHostSchool);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetMonthAndSchool";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Month And Host School";
			((System.ComponentModel.ISupportInitialize)(this.nudHostSchool)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
