namespace ElreRia
{
	/// <summary>
	/// TransactionPayments.PaymentMethodID (CSConstants.PAYMENT_METHOD_*). Chip (EMV) card
	/// payments are posted by SalesTransaction as credit card payments, so EMVCredit is 3 too.
	/// </summary>
	public enum PaymentTypes
	{
		CreditCard = 3,
		EMVCredit = 3,
		OnAccount = 4
	}
}
