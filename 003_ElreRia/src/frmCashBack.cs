/*
 * Collects a cash-back amount. The spinner runs from 0 to CSGlobals.MaxCashBack in steps of 5, OK
 * copies its value into CashBackAmount, and No Cash Back cancels with the amount left at 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks how much cash back a debit card customer wants, in whole dollars up to the club's
	/// maximum. CashBackAmount stays 0 on Cancel.
	/// </summary>
	public class frmCashBack : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCashBack;
		private System.Windows.Forms.NumericUpDown nudCashBack;
		private CSButton btnOK;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _CashBackAmount = 0;

		/// <summary>
		/// Whole dollars; the callers multiply by 100.
		/// </summary>
		public int CashBackAmount { get { return _CashBackAmount; } }

		public frmCashBack()
		{
			InitializeComponent();
			// Set after InitializeComponent, replacing the spinner's default maximum.
			nudCashBack.Maximum = CSGlobals.MaxCashBack;
			lblCashBack.Text = "Cash back amount (up to $" + CSGlobals.MaxCashBack.ToString() + ")";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblCashBack = new System.Windows.Forms.Label();
			this.nudCashBack = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudCashBack)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCashBack
			// 
			this.lblCashBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblCashBack.Location = new System.Drawing.Point(16, 16);
			this.lblCashBack.Name = "lblCashBack";
			this.lblCashBack.Size = new System.Drawing.Size(288, 24);
			this.lblCashBack.TabIndex = 0;
			this.lblCashBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nudCashBack
			// 
			this.nudCashBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
			this.nudCashBack.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.nudCashBack.Location = new System.Drawing.Point(96, 52);
			this.nudCashBack.Name = "nudCashBack";
			this.nudCashBack.Size = new System.Drawing.Size(128, 35);
			this.nudCashBack.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(24, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(125, 46);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(171, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "No Cash Back";
			// 
			// frmCashBack
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 164);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.nudCashBack);
			this.Controls.Add(this.lblCashBack);
			this.Name = "frmCashBack";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cash Back";
			((System.ComponentModel.ISupportInitialize)(this.nudCashBack)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			_CashBackAmount = (int)nudCashBack.Value;
			// btnOK has no DialogResult of its own, so the result is set here after the value is
			// copied.
			this.DialogResult = DialogResult.OK;
		}
	}
}
