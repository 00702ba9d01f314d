namespace ObdaVel
{
	/// <summary>
	/// Members who joined in the date range referred by another member, with the member who referred them.
	/// </summary>
	public class frmReferrals : frmDateRangeReport
	{
		public frmReferrals()
			: base("Referrals",
			"SELECT Members.LastName, Members.FirstName, MemberDetails.DateJoined, Referrer.LastName AS ReferredByLastName, Referrer.FirstName AS ReferredByFirstName FROM (MemberDetails INNER JOIN Members ON MemberDetails.MemberID = Members.MemberID) INNER JOIN Members AS Referrer ON MemberDetails.ReferredByMemberID = Referrer.MemberID WHERE MemberDetails.DateJoined >= ? AND MemberDetails.DateJoined <= ? AND (? = 0 OR Members.ClubID = ?) ORDER BY MemberDetails.DateJoined",
			null, "Last Name=LastName", "First Name=FirstName", "Date Joined=DateJoined", "Referred By Last Name=ReferredByLastName", "Referred By First Name=ReferredByFirstName")
		{
		}
	}
}
