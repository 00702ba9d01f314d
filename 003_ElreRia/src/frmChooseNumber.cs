using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for a whole number under a caption the caller sets (a lowest count of guest passes or
	/// visits for a letter selection). allowZero lets 0 be chosen, which the callers read as "no
	/// limit"; otherwise the lowest number is 1.
	/// </summary>
	public class frmChooseNumber : Form
	{
		private Label lblText;
		private NumericUpDown nudNumber;
		private CSButton btnOK;

		public frmChooseNumber(bool allowZero)
		{
			InitializeComponent();
			nudNumber.Minimum = allowZero ? 0 : 1;
			nudNumber.Value = nudNumber.Minimum;
		}

		public string SetText
		{
			set { lblText.Text = value; }
		}

		public int NumberPicked
		{
			get { return (int)nudNumber.Value; }
		}

		private void InitializeComponent()
		{
			this.lblText = new Label();
			this.nudNumber = new NumericUpDown();
			this.btnOK = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(320, 36);
			this.lblText.Text = "Choose a number";
			this.lblText.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// nudNumber
			// 
			this.nudNumber.Location = new Point(128, 60);
			this.nudNumber.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.nudNumber.Name = "nudNumber";
			this.nudNumber.Size = new Size(96, 20);
			this.nudNumber.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(128, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// frmChooseNumber
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(352, 144);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.nudNumber);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseNumber";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Choose Number";
			((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
