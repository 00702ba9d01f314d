namespace ObdaVel
{
	/// <summary>
	/// Fees charged in the date range (ledger rows of sales type FEE).
	/// </summary>
	public class frmFees : frmDateRangeReport
	{
		public frmFees()
			: base("Fees", LEDGER_QUERY, new object[] { CSUtilities.FEE }, LEDGER_COLUMNS)
		{
		}
	}
}
