/*
 * Prints member details as one text line. The custom description comes second, ahead of the plan,
 * and null fields add nothing to the result.
 */
using ElreRia;
namespace ObdaVel
{
	internal class prtCustomText : IPrintable
	{

		public string _MembersName;
		public string _MembershipPlan;
		public string _CustomDescription;
		public string _Address;
		public string _Expiration;
		public string _JoinDate;
		public string _HomePhone;
		public string _DateOfBirth;

		public prtCustomText()
		{
		}

		public void Print( PrintElement element)
		{
			string x = _MembersName + _CustomDescription + _MembershipPlan + _Address + _Expiration + _JoinDate + _HomePhone + _DateOfBirth;
			element.AddText(x);
		}
	}
}
