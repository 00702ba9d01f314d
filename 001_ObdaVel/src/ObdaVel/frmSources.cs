namespace ObdaVel
{
	/// <summary>
	/// Members who joined in the date range by the campaign (source) that brought them in.
	/// </summary>
	public class frmSources : frmDateRangeReport
	{
		public frmSources()
			: base("Sources",
			"SELECT Campaigns.Description, COUNT(*) AS NewMembers FROM (MemberDetails INNER JOIN Members ON MemberDetails.MemberID = Members.MemberID) INNER JOIN Campaigns ON MemberDetails.ReferredByCampaign = Campaigns.CampaignID WHERE MemberDetails.DateJoined >= ? AND MemberDetails.DateJoined <= ? AND (? = 0 OR Members.ClubID = ?) GROUP BY Campaigns.Description",
			null, "Source=Description", "New Members=NewMembers")
		{
		}
	}
}
