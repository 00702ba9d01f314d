namespace ObdaVel
{
	/// <summary>
	/// Guest passes sold in the date range (ledger rows of sales type GUEST_PASSES).
	/// </summary>
	public class frmGuestPassSales : frmDateRangeReport
	{
		public frmGuestPassSales()
			: base("Guest Pass Sales", LEDGER_QUERY, new object[] { CSUtilities.GUEST_PASSES }, LEDGER_COLUMNS)
		{
		}
	}
}
