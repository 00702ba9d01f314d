namespace ElreRia
{
	/// <summary>
	/// GeneralLedger.SalesTypeID as SalesTransaction numbers it. InventoryRA is the discount type
	/// (10), which reduces an item's line like a refund; OnTab is the voided sale (17) that the
	/// item reports leave out.
	/// </summary>
	public enum EnumSalesTypes
	{
		MemberInitial = 1,		// MEMBERHIP_SALE
		MemberCredit = 2,		// INITIATION_FEE
		InventorySale = 4,
		ServicesSold = 5,
		RefundSale = 8,
		InventoryRA = 10,
		MemberRenew = 11,		// RENEWAL_FEE
		MemberCancel = 12,		// CANCELLED
		Tax = 14,
		OnTab = 17,
		RefundTax = 18
	}
}
