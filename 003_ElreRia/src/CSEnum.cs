namespace ElreRia
{
	public class CSEnum
	{
		/// <summary>ClassList.Status, numbered like the appointment status codes.</summary>
		public enum ClassListStatus
		{
			Registered = 1,
			Cancelled = 2
		}
	}
}
