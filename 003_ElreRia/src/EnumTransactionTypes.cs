namespace ElreRia
{
	/// <summary>
	/// GeneralLedger.TableToLinkTo values the sales-by-item report selects on.
	/// </summary>
	public enum EnumTransactionTypes
	{
		MembershipTaxesExempt = 3,	// MembershipPlan table
		SalesTaxesExempt = 5		// InventoryItems table
	}
}
