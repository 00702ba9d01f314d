namespace ElreRia
{
	/// <summary>
	/// CardTransaction.CurrentStatus: 0 pending, 1 authorized, 2 approved, 3 failed, as the other
	/// card processors write it.
	/// </summary>
	public enum Status
	{
		SETTLED = 2,
		ERROR = 3
	}
}
