/*
 * Dialog that asks for the gift card number an amount is loaded onto and reports whether that
 * number is already in GiftCards. The constructor shows the amount, and OK looks up the trimmed
 * number, closing only when the lookup returns data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Takes the number of the gift card that a refund or purchase loads. IsNew tells the caller
	/// whether the number is not yet in GiftCards, so it adds a card instead of funds.
	/// </summary>
	public class frmGiftCardCredit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.Label lblCardNumber;
		private System.Windows.Forms.TextBox txtCardNumber;
		private CSButton btnOK;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts true and is set from the lookup on OK; it means nothing if the dialog was
		/// cancelled.
		/// </summary>
		private bool _IsNew = true;

		public string GiftCardNumber { get { return txtCardNumber.Text.Trim(); } }
		public bool IsNew { get { return _IsNew; } }

		public frmGiftCardCredit(int amount)
		{
			InitializeComponent();
			// Math.Abs lets a negative refund amount display as a positive sum, so -1500 and 1500
			// show alike.
			lblAmount.Text = "Amount to put on the gift card: " + CSUtilities.FormatNumberToMoney(Math.Abs(amount), true);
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
			this.lblAmount = new System.Windows.Forms.Label();
			this.lblCardNumber = new System.Windows.Forms.Label();
			this.txtCardNumber = new System.Windows.Forms.TextBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblAmount
			// 
			this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
			this.lblAmount.Location = new System.Drawing.Point(16, 16);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(368, 24);
			this.lblAmount.TabIndex = 0;
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCardNumber
			// 
			this.lblCardNumber.Location = new System.Drawing.Point(16, 56);
			this.lblCardNumber.Name = "lblCardNumber";
			this.lblCardNumber.Size = new System.Drawing.Size(128, 20);
			this.lblCardNumber.TabIndex = 1;
			this.lblCardNumber.Text = "Gift Card Number";
			this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCardNumber
			// 
			this.txtCardNumber.Location = new System.Drawing.Point(152, 56);
			this.txtCardNumber.Name = "txtCardNumber";
			this.txtCardNumber.Size = new System.Drawing.Size(216, 20);
			this.txtCardNumber.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(56, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(125, 46);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(219, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGiftCardCredit
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 156);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtCardNumber);
			this.Controls.Add(this.lblCardNumber);
			this.Controls.Add(this.lblAmount);
			this.Name = "frmGiftCardCredit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gift Card";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A blank number keeps the dialog open. A null data set does the same and leaves IsNew
			// unchanged.
			if (GiftCardNumber.Length == 0)
				return;
			DataSet ds = CSUtilities.GetDataSet("gift card", "Select GiftCardID from GiftCards Where CardNumber = ?", GiftCardNumber);
			if (ds == null)
				return;
			_IsNew = ds.Tables[0].Rows.Count == 0;
			this.DialogResult = DialogResult.OK;
		}
	}
}
