namespace ElreRia
{
	/// <summary>
	/// Asks who is making the sale when employee sign-in is on: the employee log-in dialog without
	/// a further action, so a valid employee number and password make that employee the sales
	/// person of the current sale (SalesTransaction.SalesPersonID) and return OK.
	/// </summary>
	public class frmSalesClerkLogin : frmEmployeeLogin
	{
		/// <summary>
		/// recordType is the kind of record that signs in (CSConstants.RECORD_TYPE_*); callers
		/// pass employee, the only kind with a password.
		/// </summary>
		public frmSalesClerkLogin(string recordType)
		{
			Text = "Sales Clerk Log In";
		}
	}
}
