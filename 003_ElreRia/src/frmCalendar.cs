/*
 * Lets the operator pick one date and keeps it in a static field shared by every instance.
 * DateChosen() therefore reports the last OK or No Date choice, and Cancel leaves the previous
 * value untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Picks the start or end date of a sales report. The date of the last dialog closed with OK
	/// is kept for the static DateChosen() as a YYYYMMDD integer; "No Date" closes with OK and 0,
	/// which the reports read as an open end.
	/// </summary>
	public class frmCalendar : Form
	{
		private static int _DateChosen = 0;

		private MonthCalendar calDate;
		private CSButton btnOK;
		private CSButton btnNoDate;
		private CSButton btnCancel;

		public frmCalendar()
		{
			InitializeComponent();
		}

		public static int DateChosen()
		{
			return _DateChosen;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// MaxSelectionCount is 1, so SelectionStart is the single day picked.
			_DateChosen = CSUtilities.GetDate(calDate.SelectionStart);
		}

		private void btnNoDate_Click(object sender, EventArgs e)
		{
			_DateChosen = 0;
		}

		private void InitializeComponent()
		{
			this.calDate = new MonthCalendar();
			this.btnOK = new CSButton();
			this.btnNoDate = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// calDate
			// 
			this.calDate.Font = new Font("Arial", 8.25F);
			this.calDate.Location = new Point(40, 16);
			this.calDate.MaxSelectionCount = 1;
			this.calDate.Name = "calDate";
			this.calDate.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(16, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(80, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnNoDate
			// 
			this.btnNoDate.DialogResult = DialogResult.OK;
			this.btnNoDate.Location = new Point(104, 192);
			this.btnNoDate.Name = "btnNoDate";
			this.btnNoDate.Size = new Size(80, 32);
			this.btnNoDate.TabIndex = 2;
			this.btnNoDate.Text = "No Date";
			this.btnNoDate.Click += new EventHandler(this.btnNoDate_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(192, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmCalendar
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(288, 240);
			this.Controls.Add(this.calDate);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnNoDate);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalendar";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Calendar";
			this.ResumeLayout(false);
		}
	}
}
