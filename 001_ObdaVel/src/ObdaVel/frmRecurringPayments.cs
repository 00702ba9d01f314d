namespace ObdaVel
{
	/// <summary>
	/// Memberships with a recurring payment that run during the date range, with the payment and how often it is due.
	/// </summary>
	public class frmRecurringPayments : frmDateRangeReport
	{
		public frmRecurringPayments()
			: base("Recurring Payments",
			"SELECT Members.LastName, Members.FirstName, MembershipPlan.Name, Memberships.RecurringFrequency, Memberships.RecurringPayment AS RecurringAmount, Memberships.ExpirationDate AS DateExpires FROM (Memberships INNER JOIN Members ON Memberships.MemberID = Members.MemberID) LEFT JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID WHERE Memberships.ExpirationDate >= ? AND Memberships.ActivateDate <= ? AND (? = 0 OR Members.ClubID = ?) AND Memberships.RecurringPayment > 0 AND Memberships.Cancelled = 0 ORDER BY Members.LastName, Members.FirstName",
			null, "Last Name=LastName", "First Name=FirstName", "Membership Plan=Name", "Frequency=RecurringFrequency", "Payment=RecurringAmount", "Expires=DateExpires")
		{
		}
	}
}
