namespace ObdaVel
{
	/// <summary>
	/// Discounts given in the date range (ledger rows of sales type DISCOUNT).
	/// </summary>
	public class frmSalesDiscounts : frmDateRangeReport
	{
		public frmSalesDiscounts()
			: base("Sales Discounts", LEDGER_QUERY, new object[] { CSUtilities.DISCOUNT }, LEDGER_COLUMNS)
		{
		}
	}
}
