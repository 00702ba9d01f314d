namespace ObdaVel
{
	/// <summary>
	/// Sales in the date range by the campaign that brought the member in: number of sales and amount.
	/// </summary>
	public class frmSalesByCampaign : frmDateRangeReport
	{
		public frmSalesByCampaign()
			: base("Sales By Campaign",
			"SELECT Campaigns.Description, COUNT(*) AS Sales, SUM(GeneralLedger.TotalAmount) AS TotalAmount FROM (GeneralLedger INNER JOIN MemberDetails ON GeneralLedger.MemberID = MemberDetails.MemberID) INNER JOIN Campaigns ON MemberDetails.ReferredByCampaign = Campaigns.CampaignID WHERE GeneralLedger.DateSold >= ? AND GeneralLedger.DateSold <= ? AND (? = 0 OR GeneralLedger.ClubID = ?) AND GeneralLedger.SalesTypeID <> 17 GROUP BY Campaigns.Description",
			null, "Campaign=Description", "Sales=Sales", "Amount=TotalAmount")
		{
		}
	}
}
