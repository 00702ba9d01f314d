namespace ObdaVel
{
	/// <summary>
	/// Sales tax collected in the date range (ledger rows of sales type SALES_TAX).
	/// </summary>
	public class frmTaxes : frmDateRangeReport
	{
		public frmTaxes()
			: base("Taxes", LEDGER_QUERY, new object[] { CSUtilities.SALES_TAX }, LEDGER_COLUMNS)
		{
		}
	}
}
