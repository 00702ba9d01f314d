/*
 * A modal month picker whose list puts "All Months" at index 0, ahead of the twelve month names of
 * the current culture. The selected index is therefore itself the month number.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for a month of the year for the birthday report. SelectedMonth is 1 to 12, or 0 for
	/// "All Months".
	/// </summary>
	public class GetMonthOfYear : Form
	{
		private Label lblMonth;
		private ComboBox cbxMonths;
		private CSButton btnOK;
		private CSButton btnCancel;

		public GetMonthOfYear()
		{
			InitializeComponent();
			cbxMonths.Items.Add("All Months");
			for (int m = 1; m <= 12; m++)
				cbxMonths.Items.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m));
			// The list index is the month number.
			cbxMonths.SelectedIndex = DateTime.Now.Month;
		}

		public int SelectedMonth
		{
			// Choosing the fourth month name gives 4, and choosing "All Months" gives 0.
			get { return cbxMonths.SelectedIndex; }
		}

		private void InitializeComponent()
		{
			this.lblMonth = new Label();
			this.cbxMonths = new ComboBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblMonth
			// 
			this.lblMonth.Location = new Point(16, 16);
			this.lblMonth.Name = "lblMonth";
			this.lblMonth.Size = new Size(240, 20);
			this.lblMonth.Text = "Choose a month";
			// 
			// cbxMonths
			// 
			this.cbxMonths.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxMonths.Location = new Point(16, 40);
			this.cbxMonths.Name = "cbxMonths";
			this.cbxMonths.Size = new Size(240, 21);
			this.cbxMonths.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(24, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(152, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// GetMonthOfYear
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(272, 128);
			this.Controls.Add(this.lblMonth);
			this.Controls.Add(this.cbxMonths);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetMonthOfYear";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Month Of Year";
			this.ResumeLayout(false);
		}
	}
}
