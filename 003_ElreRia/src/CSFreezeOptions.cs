/*
 * Holds freeze settings as static values shared by every caller in the process, with the defaults
 * below until something sets them. ChargeFreezeFee passes the fee to frmCheckout's static fields
 * and shows that dialog. If the dialog returns OK, it looks up the fee's inventory item and posts
 * the charge through the SalesTransaction from GetInstance: ledger, sales table, transaction, an
 * optional on-account invoice detail, the receipt row and payment methods. It then opens the
 * receipt print form and resets the sale.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace ElreRia
{
	/// <summary> 
	/// Summary description for CSFreezeOptions
	/// </summary>
	internal class CSFreezeOptions
	{
		private static int _MinimumDaysBeforeAllowed = 0;
		private static int _MinimumFreezeDays = 1;
		private static int _MaximumFreezeDaysTotal = 999999;
		/// <summary>
		/// Both maximum limits start at 999999 until configured.
		/// </summary>
		private static int _MaximumFreezeDays = 999999;
		private static int _FreezeFee = 0;
		private static int _SuspendMonthlyFees = 1;
		private static int _MonthlyFreezeFee = 0;
		private static int _ExtendExpirationDate = 1;
		private static int _ExtendGuestPassExpiration = 1;
		private static int _ExtendMonthlyFees = 1;

		#region Public Static Methods

		public static int MinimumDaysBeforeAllowed
		{
			get { return _MinimumDaysBeforeAllowed; }
			set { _MinimumDaysBeforeAllowed = value; }
		}
		public static int MinimumFreezeDays
		{
			get { return _MinimumFreezeDays; }
			set { _MinimumFreezeDays = value; }
		}
		public static int MaximumFreezeDaysTotal
		{
			get { return _MaximumFreezeDaysTotal; }
			set { _MaximumFreezeDaysTotal = value; }
		}
		public static int MaximumFreezeDays
		{
			get { return _MaximumFreezeDays; }
			set { _MaximumFreezeDays = value; }
		}
		public static int FreezeFee
		{
			get { return _FreezeFee; }
			set { _FreezeFee = value; }
		}
		public static int SuspendMonthlyFees
		{
			get { return _SuspendMonthlyFees; }
			set { _SuspendMonthlyFees = value; }
		}
		public static int MonthlyFreezeFee
		{
			get { return _MonthlyFreezeFee; }
			set { _MonthlyFreezeFee = value; }
		}
		public static int ExtendExpirationDate
		{
			get { return _ExtendExpirationDate; }
			set { _ExtendExpirationDate = value; }
		}
		public static int ExtendGuestPassExpiration
		{
			get { return _ExtendGuestPassExpiration; }
			set { _ExtendGuestPassExpiration = value; }
		}
		public static int ExtendMonthlyFees
		{
			get { return _ExtendMonthlyFees; }
			set { _ExtendMonthlyFees = value; }
		}
		/// <summary>
		/// Post the freeze fee
		/// </summary>
		public static bool ChargeFreezeFee(int memberID)
		{
			// pass the freeze fee to the checkout form
			frmCheckout.TotalDue = CSFreezeOptions.FreezeFee;
			// These statics are set before the form is created so the new checkout sees the fee,
			// with zero tax.
			frmCheckout.SubTotal = CSFreezeOptions.FreezeFee;
			frmCheckout.TaxDue = 0;
			frmCheckout.TaxRateID = 0;
			frmCheckout f = new frmCheckout();
			f.MemberID = memberID; // the person charged
			f.IsReturn = false;
			// MemberID is assigned first because SetAmountOnAccount runs for the member already
			// set on the form.
			f.SetAmountOnAccount();
			// Any result other than OK posts nothing and returns false.
			if (f.ShowDialog() == DialogResult.OK)
			{
				// The fee item must match both Description and SKU exactly. If no row is found,
				// nothing is posted, yet the method still returns true.
				DataSet d = CSUtilities.GetDataSet("freeze item", "Select * from InventoryItems Where Description = 'FREEZE FEE' and SKU = 'FREEZE FEE'");
				if (d != null && d.Tables[0].Rows.Count > 0)
				{
					SalesTransaction sale = SalesTransaction.GetInstance();
					sale.TypeOfSale = 4; // misc charge
					sale.TableToLinkTo = 5;
					sale.MemberID = memberID;
					CSReceipt receipt = new CSReceipt();
					receipt.MemberID = sale.MemberID;// no 0 memberid
					sale.AmountToPost = CSFreezeOptions.FreezeFee;
					sale.TaxAmount = 0;
					sale.Quantity = 1;

					// The ItemID column is cast directly to int; any other stored type throws here
					// and is not caught.
					sale.SaleID = (int)d.Tables[0].Rows[0]["ItemID"];
					sale.ItemDescription = "FREEZE FEE";

					// post dues table and ledger
					sale.PostToLedger();
					// Ledger and sales table are posted before the per-item quantity and amount
					// are set for PostTransaction.
					sale.PostToSalesTable(); // dues table
					sale.QuantityOfThisItem = 1;
					sale.AmountOfThisItem = FreezeFee;
					sale.PostTransaction();
					// post to invoice details
					if (f.OnAccountAmount > 0)
					{
						// Only the on-account part of the payment goes to invoice details, as one
						// untaxed line.
						sale.AmountOfThisItem = f.OnAccountAmount;
						sale.Quantity = 1;
						sale.TaxAmount = 0;
						sale.PostToInvoiceDetails();
					}
					// TransactionID is read after PostTransaction, so the receipt row and print
					// form must follow that call.
					receipt.TransactionID = sale.TransactionID;
					receipt.LineType = 2;
					receipt.Description = sale.ItemDescription;
					receipt.Amount = FreezeFee;
					receipt.Quantity = 1;
					receipt.TotalAmount = FreezeFee;
					receipt.InsertIntoReceiptsTable();
					sale.PostPaymentMethods();

					frmPrintReceipt frmPrint = new frmPrintReceipt();
					frmPrint.TransactionID = sale.TransactionID;
					// The print form is shown modelessly, then asked whether to print.
					frmPrint.Show();
					frmPrint.AskToPrint();
					// Init clears the shared sale so the next sale starts empty.
					sale.Init();
				}
				return true;
			}
			else
				return false;
		}

		#endregion
	} // clas
}
