namespace ElreRia
{
	/// <summary>
	/// SessionScheduleAssigned.Status. Scheduled is CSConstants.APPOINTMENT_STATUS_SCHEDULED;
	/// Deleted, set when the session itself is removed, follows the appointment codes (0 to 5).
	/// </summary>
	public enum SessionStatus
	{
		Scheduled = 1,
		Deleted = 6
	}
}
