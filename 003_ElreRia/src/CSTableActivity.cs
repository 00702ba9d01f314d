namespace ElreRia
{
	/// <summary>
	/// Codes of the ActivityLog table. Deletions are logged with action 1 and PaymentOptions with
	/// table 19 (MembershipsScreen); the codes here take numbers of their own.
	/// </summary>
	public class CSTableActivity
	{
		public enum ActionTakenValue
		{
			Update = 2
		}

		public enum TableToLinkToValue
		{
			FreezeOptions = 20
		}
	}
}
