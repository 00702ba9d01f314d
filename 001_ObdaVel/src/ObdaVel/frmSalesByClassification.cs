namespace ObdaVel
{
	/// <summary>
	/// Sales in the date range by classification (sales type): number of sales and amount.
	/// </summary>
	public class frmSalesByClassification : frmDateRangeReport
	{
		public frmSalesByClassification()
			: base("Sales By Classification",
			"SELECT SalesTypeID, COUNT(*) AS Sales, SUM(TotalAmount) AS TotalAmount FROM GeneralLedger WHERE DateSold >= ? AND DateSold <= ? AND (? = 0 OR ClubID = ?) AND SalesTypeID <> 17 GROUP BY SalesTypeID",
			null, "Classification=SalesTypeID", "Sales=Sales", "Amount=TotalAmount")
		{
		}
	}
}
