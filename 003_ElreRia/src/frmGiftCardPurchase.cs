/*
 * Dialog that looks up a gift card by number and works out how much of the amount due it can
 * cover. The constructor keeps the amount due. Use Card queries GiftCards; for a missing or empty
 * card it shows the reason in the balance label and stays open, and otherwise it sets GiftCardID
 * and AmountDeducted and closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Pays (part of) a sale with a gift card: looks the card up by number and hands back its
	/// GiftCardID and the amount to take off it, the smaller of the amount due and the balance.
	/// The caller logs the action and lowers the balance.
	/// </summary>
	public class frmGiftCardPurchase : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAmountDue;
		private System.Windows.Forms.Label lblCardNumber;
		private System.Windows.Forms.TextBox txtCardNumber;
		private System.Windows.Forms.Label lblBalance;
		private CSButton btnOK;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _Amount;
		private int _GiftCardID = 0;
		/// <summary>
		/// Both stay 0 unless a card with a positive balance was found.
		/// </summary>
		private int _AmountDeducted = 0;

		public int GiftCardID { get { return _GiftCardID; } }
		public int AmountDeducted { get { return _AmountDeducted; } }

		public frmGiftCardPurchase(int amount)
		{
			InitializeComponent();
			_Amount = amount;
			lblAmountDue.Text = "Amount due: " + CSUtilities.FormatNumberToMoney(amount, true);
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
			this.lblAmountDue = new System.Windows.Forms.Label();
			this.lblCardNumber = new System.Windows.Forms.Label();
			this.txtCardNumber = new System.Windows.Forms.TextBox();
			this.lblBalance = new System.Windows.Forms.Label();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblAmountDue
			// 
			this.lblAmountDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
			this.lblAmountDue.Location = new System.Drawing.Point(16, 16);
			this.lblAmountDue.Name = "lblAmountDue";
			this.lblAmountDue.Size = new System.Drawing.Size(368, 24);
			this.lblAmountDue.TabIndex = 0;
			this.lblAmountDue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// lblBalance
			// 
			this.lblBalance.Location = new System.Drawing.Point(16, 84);
			this.lblBalance.Name = "lblBalance";
			this.lblBalance.Size = new System.Drawing.Size(368, 20);
			this.lblBalance.TabIndex = 3;
			this.lblBalance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(56, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(125, 46);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "Use Card";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(219, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGiftCardPurchase
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 172);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblBalance);
			this.Controls.Add(this.txtCardNumber);
			this.Controls.Add(this.lblCardNumber);
			this.Controls.Add(this.lblAmountDue);
			this.Name = "frmGiftCardPurchase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pay With Gift Card";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DataSet ds = CSUtilities.GetDataSet("gift card", "Select GiftCardID,CurrentAmount from GiftCards Where CardNumber = ?", txtCardNumber.Text.Trim());
			if (ds == null)
				return;
			if (ds.Tables[0].Rows.Count == 0)
			{
				lblBalance.Text = "Gift card not found";
				return;
			}
			int balance = (int)ds.Tables[0].Rows[0]["CurrentAmount"];
			// A card with nothing left is refused here instead of closing with a zero or negative
			// deduction.
			if (balance <= 0)
			{
				lblBalance.Text = "There is no balance left on this gift card";
				return;
			}
			_GiftCardID = (int)ds.Tables[0].Rows[0]["GiftCardID"];
			// Takes the smaller of the two. With 2000 due and a balance of 1500, it takes 1500 and
			// 500 is still due; with 800 due and a balance of 1500, it takes 800.
			_AmountDeducted = Math.Min(_Amount, balance);
			this.DialogResult = DialogResult.OK;
		}
	}
}
