using System;

namespace ElreRia
{
	/// <summary>
	/// GetMemberAndDate without the Today and Yesterday buttons, for the reports that take a date
	/// range of joins, referrals, measures or amounts due. The flags choose which members are
	/// listed: referringMembersOnly lists only members named as a referrer
	/// (MemberDetails.ReferredByMemberID), leaveOutProspects drops prospects, and
	/// onlyShowResponsibleMembers lists only members responsible for an account; the caller reads
	/// that last flag back to narrow an "All Members" report the same way.
	/// </summary>
	public class frmGetMemberAndDateNoToday : GetMemberAndDate
	{
		public bool _OnlyShowResponsibleMembers;

		public frmGetMemberAndDateNoToday(bool referringMembersOnly, bool leaveOutProspects, bool onlyShowResponsibleMembers)
			: base(MembersSQL(referringMembersOnly, leaveOutProspects, onlyShowResponsibleMembers))
		{
			_OnlyShowResponsibleMembers = onlyShowResponsibleMembers;
			HideDayButtons();
		}

		private static string MembersSQL(bool referringMembersOnly, bool leaveOutProspects, bool onlyShowResponsibleMembers)
		{
			string sql = "Select MemberID, FirstName, LastName, CardNumber from Members Where Deleted = 0";
			if (leaveOutProspects)
				sql += " AND Prospect = 0";
			if (referringMembersOnly)
				sql += " AND MemberID IN (Select ReferredByMemberID From MemberDetails)";
			if (onlyShowResponsibleMembers)
				sql += " AND MemberID IN (Select ResponsibleMemberID From MemberDetails)";
			return sql + " order by LastName ASC, FirstName ASC";
		}
	}
}
