/*
 * Sells guest passes to the member in the static MemberID, which the constructor reads for the
 * heading, so it must be set first. The constructor reads the unit price from the first
 * GuestPassSettings row, and ShowCost refreshes the total as the spinner changes. On a paid sale,
 * btnSell_Click runs the checkout dialog on the shared SalesTransaction instance. It then posts
 * the ledger, sales, transaction, receipt and payment records and offers a printed receipt. The
 * paid path and the free path both end by posting the passes and closing with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Sells guest pass units to a member at GuestPassSettings.UnitCost through the checkout, or,
	/// after SetFreePasses, adds them without charge. The units are posted by
	/// CSUtilities.PostGuestPasses, which sets their expiration from GuestPassSettings.
	/// </summary>
	public class frmSellGuestUnits : System.Windows.Forms.Form
	{
		private GradientLabel lblGuestUnits;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.NumericUpDown nudUnits;
		private System.Windows.Forms.Label lblCost;
		private CSButton btnSell;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private bool _FreePasses = false;
		/// <summary>
		/// The price of one unit; it stays 0 when there is no GuestPassSettings row.
		/// </summary>
		private int _UnitCost = 0;

		/// <summary>
		/// Set before the dialog is created.
		/// </summary>
		public static int MemberID;

		public frmSellGuestUnits()
		{
			InitializeComponent();
			lblGuestUnits.Text = "Guest Passes for " + CSUtilities.GetMembersName(MemberID);
			DataSet ds = CSUtilities.GetDataSet("GPS", "SELECT * FROM GuestPassSettings");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				_UnitCost = Convert.ToInt32(ds.Tables[0].Rows[0]["UnitCost"]);
			ShowCost();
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
			this.lblGuestUnits = new GradientLabel();
			this.lblUnits = new System.Windows.Forms.Label();
			this.nudUnits = new System.Windows.Forms.NumericUpDown();
			this.lblCost = new System.Windows.Forms.Label();
			this.btnSell = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudUnits)).BeginInit();
			this.SuspendLayout();
			// 
			// lblGuestUnits
			// 
			this.lblGuestUnits.Location = new System.Drawing.Point(0, 0);
			this.lblGuestUnits.Name = "lblGuestUnits";
			this.lblGuestUnits.Size = new System.Drawing.Size(360, 32);
			this.lblGuestUnits.TabIndex = 0;
			this.lblGuestUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblUnits
			// 
			this.lblUnits.Location = new System.Drawing.Point(16, 48);
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.Size = new System.Drawing.Size(160, 24);
			this.lblUnits.TabIndex = 1;
			this.lblUnits.Text = "Number of guest passes";
			this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudUnits
			// 
			this.nudUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.nudUnits.Location = new System.Drawing.Point(184, 48);
			this.nudUnits.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.nudUnits.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudUnits.Name = "nudUnits";
			this.nudUnits.Size = new System.Drawing.Size(72, 26);
			this.nudUnits.TabIndex = 2;
			this.nudUnits.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudUnits.ValueChanged += new System.EventHandler(this.nudUnits_ValueChanged);
			// 
			// lblCost
			// 
			this.lblCost.Location = new System.Drawing.Point(16, 84);
			this.lblCost.Name = "lblCost";
			this.lblCost.Size = new System.Drawing.Size(328, 24);
			this.lblCost.TabIndex = 3;
			this.lblCost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSell
			// 
			this.btnSell.Location = new System.Drawing.Point(40, 120);
			this.btnSell.Name = "btnSell";
			this.btnSell.Size = new System.Drawing.Size(125, 46);
			this.btnSell.TabIndex = 4;
			this.btnSell.Text = "Sell";
			this.btnSell.Click += new System.EventHandler(this.btnSell_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(195, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSellGuestUnits
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 180);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSell);
			this.Controls.Add(this.lblCost);
			this.Controls.Add(this.nudUnits);
			this.Controls.Add(this.lblUnits);
			this.Controls.Add(this.lblGuestUnits);
			this.Name = "frmSellGuestUnits";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sell Guest Passes";
			((System.ComponentModel.ISupportInitialize)(this.nudUnits)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The passes are added without a sale.
		/// </summary>
		public void SetFreePasses()
		{
			_FreePasses = true;
			this.Text = "Add Guest Passes";
			btnSell.Text = "Add Passes";
			ShowCost();
		}

		private void ShowCost()
		{
			// For example, a UnitCost of 500 and 3 units pass 1500 to FormatNumberToMoney.
			lblCost.Text = _FreePasses ? "No charge" :
				"Total " + CSUtilities.FormatNumberToMoney(_UnitCost * (int)nudUnits.Value, true);
		}

		private void nudUnits_ValueChanged(object sender, System.EventArgs e)
		{
			ShowCost();
		}

		private void btnSell_Click(object sender, System.EventArgs e)
		{
			int units = (int)nudUnits.Value;
			int total = _UnitCost * units;
			// Free passes, or a zero total when the unit cost is 0, skip the checkout entirely,
			// but the passes are still posted below.
			if (!_FreePasses && total > 0)
			{
				SalesTransaction sale = SalesTransaction.GetInstance();
				// The sale object is one shared instance, so it is reset before use, after a
				// cancelled checkout and after posting; the next sale then starts empty.
				sale.Init();
				// frmCheckout takes its amounts from static fields, so they are set before it is
				// created; this sale carries no tax.
				frmCheckout.TotalDue = total;
				frmCheckout.SubTotal = total;
				frmCheckout.TaxDue = 0;
				frmCheckout.TaxRateID = 0;
				frmCheckout checkout = new frmCheckout();
				checkout.MemberID = MemberID;
				checkout.SetAmountOnAccount();
				if (checkout.ShowDialog() != DialogResult.OK)
				{
					// Returning here skips PostGuestPasses, so a cancelled checkout adds no passes
					// and leaves this dialog open.
					sale.Init();
					return;
				}
				sale.MemberID = MemberID;
				sale.TypeOfSale = SalesTransaction.GUEST_PASSES;
				sale.TableToLinkTo = CSConstants.TABLE_LINKID_GUEST_PASSES;
				// The ledger and sales postings get the price of one unit together with Quantity;
				// for example, 3 units at 500 give AmountToPost 500 and Quantity 3.
				sale.AmountToPost = _UnitCost;
				sale.Quantity = units;
				sale.ItemDescription = "Guest Passes";
				sale.PostToLedger();
				sale.PostToSalesTable();
				sale.QuantityOfThisItem = units;
				sale.AmountOfThisItem = _UnitCost;
				sale.PostTransaction();
				// The receipt row and the printout both use sale.TransactionID, so they come after
				// the posting calls.
				CSReceipt receipt = new CSReceipt();
				receipt.MemberID = MemberID;
				receipt.TransactionID = sale.TransactionID;
				receipt.LineType = CSReceipt.RECEIPT_GUEST_PASS_SALE;
				receipt.Description = sale.ItemDescription;
				receipt.Amount = _UnitCost;
				receipt.Quantity = units;
				receipt.TotalAmount = total;
				receipt.InsertIntoReceiptsTable();
				// The payment covers all the passes, not one pass's cost.
				sale.AmountToPost = total;
				sale.PostPaymentMethods();
				frmPrintReceipt print = new frmPrintReceipt();
				print.TransactionID = sale.TransactionID;
				print.Show();
				// The receipt form is shown without blocking, and AskToPrint then offers to print
				// it.
				print.AskToPrint();
				sale.Init();
			}
			// Both the paid and the free paths reach this call; the passes are added only after a
			// checkout that returned OK, or without a checkout.
			CSUtilities.PostGuestPasses(MemberID, units);
			this.DialogResult = DialogResult.OK;
		}
	}
}
