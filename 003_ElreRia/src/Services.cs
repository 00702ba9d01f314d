namespace ElreRia
{
	public class Services
	{
		/// <summary>
		/// Receipt.LineType as the receipt printers read it: 7 prints among the items and counts
		/// toward the total (CSConstants.RECEIPT_DISCOUNT), 9 prints under the payments
		/// (CSConstants.RECEIPT_PAYMENT).
		/// </summary>
		public enum ReceiptLineType
		{
			DESCRIPTION = 7,
			PAYMENT = 9
		}

		/// <summary>Payment method IDs, as CSConstants.PAYMENT_METHOD_*.</summary>
		public enum PaymentMethod
		{
			CASH = 1
		}
	}
}
