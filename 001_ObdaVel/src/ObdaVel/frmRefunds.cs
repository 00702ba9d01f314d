namespace ObdaVel
{
	/// <summary>
	/// Refunds given in the date range (ledger rows of sales type REFUND).
	/// </summary>
	public class frmRefunds : frmDateRangeReport
	{
		public frmRefunds()
			: base("Refunds", LEDGER_QUERY, new object[] { CSUtilities.REFUND }, LEDGER_COLUMNS)
		{
		}
	}
}
