using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// The codes a request and its response are written with; only the values the client and its
	/// callers use.
	/// </summary>
	public enum CardType { Visa }

	/// <summary>
	/// The magnetic track a swiped card's data was read from; Two names track II.
	/// </summary>
	public enum TrackType { TrackI = 1, TrackII = 2, TrackIII = 3, Two = TrackII }

	public enum TranCode { Sale, NoncardAuthForRefund }

	public enum StateCode { AL }

	public enum ProviderType { Other, Ebt, Gift, Loyalty }

	public enum AccountType { Default }

	public enum IndustryType { AnyIndustry }

	public enum EntityType { Individual }

	/// <summary>
	/// What an AppendedTrans does to the transaction it is appended to.
	/// </summary>
	public enum ActionCode { Void, Settle, Inquiry, Adjust, Complete }

	public enum ResponseCode { Successful, Declined }

	/// <summary>
	/// Where a package stands: not yet sent, answered by the processor, or failed there.
	/// </summary>
	public enum TransStatus { Pending, Processed, ProcessingError }

	/// <summary>
	/// The fields a response carries: the result message, the approval code, the processor's
	/// reference number and the text of an error.
	/// </summary>
	public enum FieldCode { MSG, AUTH_CODE, REFNUM, textResponse }
}
