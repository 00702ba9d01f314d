namespace ElreRia
{
	/// <summary>
	/// CardTransaction.TransactionType of bank transfers: 6 for CHECKSALE and 7 for CHECKCREDIT, as
	/// ProcessOpenEdgeRequest records them.
	/// </summary>
	public enum TenderTypes
	{
		ACH = 6,
		REFUND = 7
	}
}
