namespace ElreRia
{
	/// <summary>
	/// Codes compared by frmRptSalesByEmployee. Most are GeneralLedger.SalesTypeID values as
	/// SalesTransaction numbers them; PLANS, IVENTORY_ITEM, ADJUSTMENT and LOCKERS are compared with
	/// GeneralLedger.TableToLinkTo and carry its numbers (MembershipPlan 3, InventoryItems 5,
	/// Fees 6, LockerNumber 10).
	/// </summary>
	public class CSSalesType
	{
		public enum CSSalesTypes
		{
			ELRERIA_FEES = 2,								// INITIATION_FEE
			ELRERIA_PLANS = 3,
			ELRERIA_IVENTORY_ITEM = 5,
			ELRERIA_ADJUSTMENT = 6,
			ELRERIA_CREDIT = 7,
			ELRERIA_CREDIT_APPLIED = 7,
			ELRERIA_REFUND = 8,
			ELRERIA_PAYMENT = 9,							// INVOICE_PAYMENT
			ELRERIA_LOCKERS = 10,
			ELRERIA_ON_ACCOUNT_CHARGE = 13,				// FEE, charged to the account
			ELRERIA_TAX_FROM_PLAN_SOLD = 14,
			ELRERIA_LAND_CUSTOMER_CHARGE_CREDIT = 16,		// REVERSE_PAYMENT
			ELRERIA_TAX_REFUNDED_FROM_PLAN_SOLD = 18
		}
	}
}
