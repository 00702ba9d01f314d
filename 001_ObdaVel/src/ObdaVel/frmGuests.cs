namespace ObdaVel
{
	/// <summary>
	/// Guest check-ins in the date range: the guest, the member who brought the guest, and when.
	/// </summary>
	public class frmGuests : frmDateRangeReport
	{
		public frmGuests()
			: base("Guests",
			"SELECT Guest.LastName, Guest.FirstName, Members.LastName AS MemberLastName, Members.FirstName AS MemberFirstName, GuestCheckin.DateIn, GuestCheckin.TimeIn, GuestCheckin.GuestPassesUsed FROM (GuestCheckin LEFT JOIN Members AS Guest ON GuestCheckin.ProspectID = Guest.MemberID) LEFT JOIN Members ON GuestCheckin.MemberID = Members.MemberID WHERE GuestCheckin.DateIn >= ? AND GuestCheckin.DateIn <= ? AND (? = 0 OR GuestCheckin.ClubID = ?) ORDER BY GuestCheckin.DateIn, GuestCheckin.TimeIn",
			null, "Guest Last Name=LastName", "Guest First Name=FirstName", "Member Last Name=MemberLastName", "Member First Name=MemberFirstName", "Date=DateIn", "Time In=TimeIn", "Passes Used=GuestPassesUsed")
		{
		}
	}
}
