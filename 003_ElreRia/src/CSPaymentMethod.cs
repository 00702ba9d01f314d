/*
 * Payment method codes as stored in TransactionPayments.PaymentMethodID; the values match
 * CSEnumeratedTypes.PaymentMethods, and no member takes 8.
 */
namespace ElreRia
{
	/// <summary>
	/// TransactionPayments.PaymentMethodID, numbered as CSConstants.PAYMENT_METHOD_*.
	/// </summary>
	public class CSPaymentMethod
	{
		public enum Methods
		{
			ELRERIA_CASH = 1,
			ELRERIA_CHECK = 2,
			ELRERIA_CREDIT_CARD = 3,
			ELRERIA_ON_ACCOUNT = 4,
			ELRERIA_GIFT_CERTIFICATE = 5,
			ELRERIA_COUPON = 6,
			ELRERIA_DEBIT_CARD = 7,
			ELRERIA_POINTS = 9,
			ELRERIA_ACH = 10,
			ELRERIA_SALES_DISCOUNT = 11
		}
	}
}
