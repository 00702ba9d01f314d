/*
 * A prompt for a whole number. The caller sets LabelText and MaxNumber before showing it and reads
 * NumberChosen after OK. Enter maps to OK and Escape to Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for a number from 1 to MaxNumber (how many guest passes to remove).
	/// </summary>
	public class frmSelectNumber : Form
	{
		private Label lblText;
		private NumericUpDown nudNumber;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmSelectNumber()
		{
			InitializeComponent();
		}

		public string LabelText
		{
			set { lblText.Text = value; }
		}

		public int MaxNumber
		{
			// Math.Max keeps the maximum at or above the minimum of 1, so a MaxNumber of 0 gives
			// 1.
			set { nudNumber.Maximum = Math.Max(1, value); }
		}

		public int NumberChosen
		{
			get { return (int)nudNumber.Value; }
		}

		private void InitializeComponent()
		{
			this.lblText = new Label();
			this.nudNumber = new NumericUpDown();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(320, 36);
			this.lblText.Text = "Select a number";
			this.lblText.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// nudNumber
			// 
			this.nudNumber.Location = new Point(128, 60);
			this.nudNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudNumber.Name = "nudNumber";
			this.nudNumber.Size = new Size(96, 20);
			this.nudNumber.TabIndex = 0;
			this.nudNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(192, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSelectNumber
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 144);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.nudNumber);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectNumber";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Select Number";
			((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
