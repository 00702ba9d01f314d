/*
 * Shows a month calendar limited to one selected day, with OK and Cancel buttons that close the
 * dialog through their DialogResult values alone, with no click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for one date. DateChosen gives it as a YYYYMMDD integer (CSUtilities.GetDate), or 0
	/// when the dialog was closed without OK.
	/// </summary>
	public class frmChooseDate : Form
	{
		private Label lblDescription;
		private MonthCalendar calDate;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmChooseDate()
		{
			InitializeComponent();
		}

		public string SetDescription
		{
			set { lblDescription.Text = value; }
		}

		public int DateChosen
		{
			get
			{
				if (DialogResult != DialogResult.OK)
					return 0;
				// MaxSelectionCount is 1, so SelectionStart is the single day picked.
				return CSUtilities.GetDate(calDate.SelectionStart);
			}
		}

		private void InitializeComponent()
		{
			this.lblDescription = new Label();
			this.calDate = new MonthCalendar();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new Point(16, 12);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(288, 40);
			this.lblDescription.Text = "Choose a date";
			this.lblDescription.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// calDate
			// 
			this.calDate.Font = new Font("Arial", 8.25F);
			this.calDate.Location = new Point(72, 60);
			this.calDate.MaxSelectionCount = 1;
			this.calDate.Name = "calDate";
			this.calDate.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(56, 236);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(168, 236);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmChooseDate
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(320, 284);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.calDate);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseDate";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Choose Date";
			this.ResumeLayout(false);
		}
	}
}
