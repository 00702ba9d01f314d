/*
 * Digit and decimal buttons append to a read-only text box. The caller sets AllowDecimal and
 * Instructions before showing and reads AmountEntered afterwards, which parses the text only when
 * the dialog ended with OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// On-screen number pad. With AllowDecimal the entry is a money amount and AmountEntered gives
	/// it in cents (12.34 gives 1234), the way the program keeps amounts; without it the entry is a
	/// whole number given as typed. Closing without OK gives 0.
	/// </summary>
	public class frmKeyPad : Form
	{
		private Label lblInstructions;
		private TextBox txtAmount;
		private CSButton[] btnDigits;
		private CSButton btnDecimal;
		private CSButton btnClear;
		private CSButton btnOK;
		private CSButton btnCancel;
		private bool _AllowDecimal = false;

		public frmKeyPad()
		{
			InitializeComponent();
		}

		public bool AllowDecimal
		{
			set { _AllowDecimal = value; btnDecimal.Enabled = value; }
		}

		public string Instructions
		{
			set { lblInstructions.Text = value; }
		}

		public int AmountEntered
		{
			get
			{
				decimal amount;
				// Empty text fails to parse and gives 0, the same as Cancel. The invariant culture
				// keeps "." as the separator whatever the system locale.
				if (DialogResult != DialogResult.OK
					|| !decimal.TryParse(txtAmount.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out amount))
					return 0;
				if (_AllowDecimal)
					amount *= 100;
				// Math.Round on a decimal rounds half to even: 12.345 becomes 1234.5 and rounds to
				// 1234. Without AllowDecimal the text has no point, so nothing is rounded.
				return (int)Math.Round(amount);
			}
		}

		private void btnDigit_Click(object sender, EventArgs e)
		{
			txtAmount.Text += ((Button)sender).Text;
		}

		private void btnDecimal_Click(object sender, EventArgs e)
		{
			// Only one point is allowed; a second press is ignored.
			if (_AllowDecimal && txtAmount.Text.IndexOf('.') < 0)
				txtAmount.Text += ".";
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			txtAmount.Text = "";
		}

		private void InitializeComponent()
		{
			this.lblInstructions = new Label();
			this.txtAmount = new TextBox();
			this.btnDigits = new CSButton[10];
			this.btnDecimal = new CSButton();
			this.btnClear = new CSButton();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblInstructions
			// 
			this.lblInstructions.Location = new Point(16, 8);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new Size(232, 32);
			this.lblInstructions.Text = "Enter the amount";
			this.lblInstructions.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txtAmount
			// 
			this.txtAmount.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
			this.txtAmount.Location = new Point(16, 44);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.ReadOnly = true;
			this.txtAmount.Size = new Size(232, 29);
			this.txtAmount.TextAlign = HorizontalAlignment.Right;
			// 
			// btnDigits: 7 8 9 / 4 5 6 / 1 2 3 / . 0 Clear
			// 
			for (int i = 0; i < 10; i++)
			{
				this.btnDigits[i] = new CSButton();
				int row = (i == 0) ? 3 : 2 - (i - 1) / 3;
				int col = (i == 0) ? 1 : (i - 1) % 3;
				this.btnDigits[i].Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
				this.btnDigits[i].Location = new Point(16 + col * 80, 84 + row * 56);
				this.btnDigits[i].Name = "btnDigit" + i.ToString();
				this.btnDigits[i].Size = new Size(72, 48);
				this.btnDigits[i].TabIndex = i;
				this.btnDigits[i].Text = i.ToString();
				this.btnDigits[i].Click += new EventHandler(this.btnDigit_Click);
				this.Controls.Add(this.btnDigits[i]);
			}
			this.btnDecimal.Enabled = false;
			this.btnDecimal.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
			this.btnDecimal.Location = new Point(16, 252);
			this.btnDecimal.Name = "btnDecimal";
			this.btnDecimal.Size = new Size(72, 48);
			this.btnDecimal.TabIndex = 10;
			this.btnDecimal.Text = ".";
			this.btnDecimal.Click += new EventHandler(this.btnDecimal_Click);
			this.btnClear.Location = new Point(176, 252);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new Size(72, 48);
			this.btnClear.TabIndex = 11;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(24, 316);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 36);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(144, 316);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 36);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			// 
			// frmKeyPad
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(264, 368);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.btnDecimal);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmKeyPad";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Key Pad";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
