/*
 * Fills in the paid amount and plan name from the database when built. On Give Refund it posts a
 * negative sale through the shared SalesTransaction and writes a receipt line for it. It then
 * records how the money went back and opens the receipt for printing. A refund of zero or less
 * ends the dialog as Cancel without posting anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Offered when a membership is cancelled: shows what the sale (the GeneralLedger row handed
	/// in) took and lets staff hand back an amount in cash or by check. The refund posts through
	/// SalesTransaction, whose member, plan and table the caller has already set.
	/// </summary>
	public class frmRefund : System.Windows.Forms.Form
	{
		private GradientLabel lblRefund;
		private System.Windows.Forms.Label lblAmountPaid;
		private System.Windows.Forms.Label lblRefundAmount;
		private System.Windows.Forms.TextBox txtRefundAmount;
		private System.Windows.Forms.RadioButton rbtnCash;
		private System.Windows.Forms.RadioButton rbtnCheck;
		private CSButton btnRefund;
		private CSButton btnNoRefund;
		private System.ComponentModel.Container components = null;
		private string _PlanName = "";

		public frmRefund(int generalLedgerID, int membershipID, int planID)
		{
			InitializeComponent();
			// When the ledger row is missing, the paid label stays empty.
			DataSet ds = CSUtilities.GetDataSet("membership sale", "Select TotalAmount from GeneralLedger Where GeneralLedgerID = ?", generalLedgerID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				lblAmountPaid.Text = "Paid for this membership: " + CSUtilities.FormatNumberToMoney((int)ds.Tables[0].Rows[0]["TotalAmount"], true);
			ds = CSUtilities.GetDataSet("plan name", "Select Name from MembershipPlan Where PlanID = ?", planID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				_PlanName = ds.Tables[0].Rows[0]["Name"].ToString();
			lblRefund.Text = "Refund " + _PlanName;
			txtRefundAmount.Text = "0.00";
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
			this.lblRefund = new GradientLabel();
			this.lblAmountPaid = new System.Windows.Forms.Label();
			this.lblRefundAmount = new System.Windows.Forms.Label();
			this.txtRefundAmount = new System.Windows.Forms.TextBox();
			this.rbtnCash = new System.Windows.Forms.RadioButton();
			this.rbtnCheck = new System.Windows.Forms.RadioButton();
			this.btnRefund = new CSButton();
			this.btnNoRefund = new CSButton();
			this.SuspendLayout();
			// 
			// lblRefund
			// 
			this.lblRefund.Location = new System.Drawing.Point(0, 0);
			this.lblRefund.Name = "lblRefund";
			this.lblRefund.Size = new System.Drawing.Size(400, 32);
			this.lblRefund.TabIndex = 0;
			this.lblRefund.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAmountPaid
			// 
			this.lblAmountPaid.Location = new System.Drawing.Point(16, 44);
			this.lblAmountPaid.Name = "lblAmountPaid";
			this.lblAmountPaid.Size = new System.Drawing.Size(368, 20);
			this.lblAmountPaid.TabIndex = 1;
			this.lblAmountPaid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRefundAmount
			// 
			this.lblRefundAmount.Location = new System.Drawing.Point(16, 76);
			this.lblRefundAmount.Name = "lblRefundAmount";
			this.lblRefundAmount.Size = new System.Drawing.Size(160, 20);
			this.lblRefundAmount.TabIndex = 2;
			this.lblRefundAmount.Text = "Amount to refund";
			this.lblRefundAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRefundAmount
			// 
			this.txtRefundAmount.Location = new System.Drawing.Point(184, 76);
			this.txtRefundAmount.Name = "txtRefundAmount";
			this.txtRefundAmount.Size = new System.Drawing.Size(96, 20);
			this.txtRefundAmount.TabIndex = 3;
			this.txtRefundAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// rbtnCash
			// 
			this.rbtnCash.Checked = true;
			this.rbtnCash.Location = new System.Drawing.Point(112, 108);
			this.rbtnCash.Name = "rbtnCash";
			this.rbtnCash.Size = new System.Drawing.Size(80, 24);
			this.rbtnCash.TabIndex = 4;
			this.rbtnCash.TabStop = true;
			this.rbtnCash.Text = "Cash";
			// 
			// rbtnCheck
			// 
			this.rbtnCheck.Location = new System.Drawing.Point(208, 108);
			this.rbtnCheck.Name = "rbtnCheck";
			this.rbtnCheck.Size = new System.Drawing.Size(80, 24);
			this.rbtnCheck.TabIndex = 5;
			this.rbtnCheck.Text = "Check";
			// 
			// btnRefund
			// 
			this.btnRefund.Location = new System.Drawing.Point(56, 148);
			this.btnRefund.Name = "btnRefund";
			this.btnRefund.Size = new System.Drawing.Size(125, 46);
			this.btnRefund.TabIndex = 6;
			this.btnRefund.Text = "Give Refund";
			this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
			// 
			// btnNoRefund
			// 
			this.btnNoRefund.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNoRefund.Location = new System.Drawing.Point(219, 148);
			this.btnNoRefund.Name = "btnNoRefund";
			this.btnNoRefund.Size = new System.Drawing.Size(125, 46);
			this.btnNoRefund.TabIndex = 7;
			this.btnNoRefund.Text = "No Refund";
			// 
			// frmRefund
			// 
			this.CancelButton = this.btnNoRefund;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 208);
			this.ControlBox = false;
			this.Controls.Add(this.btnNoRefund);
			this.Controls.Add(this.btnRefund);
			this.Controls.Add(this.rbtnCheck);
			this.Controls.Add(this.rbtnCash);
			this.Controls.Add(this.txtRefundAmount);
			this.Controls.Add(this.lblRefundAmount);
			this.Controls.Add(this.lblAmountPaid);
			this.Controls.Add(this.lblRefund);
			this.Name = "frmRefund";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Membership Refund";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnRefund_Click(object sender, System.EventArgs e)
		{
			// The typed text passes through fixDecimalsText and RemoveFormatting into the same
			// kind of integer amount that TotalAmount and the posting fields hold.
			int refund = CSUtilities.RemoveFormatting(CSUtilities.fixDecimalsText(txtRefundAmount.Text));
			if (refund <= 0)
			{
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			SalesTransaction sale = SalesTransaction.GetInstance();
			sale.TypeOfSale = SalesTransaction.REFUND;
			sale.IsRefund = true;
			sale.AmountToPost = -refund;
			sale.Quantity = 1;
			sale.ItemDescription = _PlanName + " REFUND";
			// The ledger and sales table are posted before the per-item fields are set, and
			// PostTransaction follows them; the receipt and print steps read sale.TransactionID
			// only after these posts have run.
			sale.PostToLedger();
			sale.PostToSalesTable();
			sale.QuantityOfThisItem = 1;
			sale.AmountOfThisItem = -refund;
			sale.PostTransaction();

			CSReceipt receipt = new CSReceipt();
			receipt.MemberID = sale.MemberID;
			receipt.TransactionID = sale.TransactionID;
			receipt.LineType = 2;
			receipt.Description = sale.ItemDescription;
			receipt.Amount = -refund;
			receipt.Quantity = 1;
			receipt.TotalAmount = -refund;
			receipt.InsertIntoReceiptsTable();

			// PostPaymentMethods turns the tendered amount negative for a refund.
			if (rbtnCheck.Checked)
				sale.CheckAmount = refund;
			else
				sale.CashAmount = refund;
			sale.PostPaymentMethods();

			// The receipt form is shown without blocking and then asked to print, before this
			// dialog returns OK.
			frmPrintReceipt print = new frmPrintReceipt();
			print.TransactionID = sale.TransactionID;
			print.Show();
			print.AskToPrint();
			this.DialogResult = DialogResult.OK;
		}
	}
}
