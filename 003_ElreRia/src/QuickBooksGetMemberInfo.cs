/*
 * Looks up one customer by full name in QuickBooks and returns the first response of the request
 * set, leaving status checks to the caller; unlike the other classes it does not call
 * OpenQuickBooks.
 */
namespace ElreRia
{
	/// <summary>
	/// Summary description for QuickBooksGetMemberInfo.
	/// </summary>
	internal class QuickBooksGetMemberInfo
	{
		public Interop.QBFC6.IResponse GetMemberInfo(string membersName)
		{
			Interop.QBFC6.IMsgSetRequest requestMsgSet	= QuickBooksSession.GetInstance().CreateMessageSetRequest();
			requestMsgSet.Attributes.OnError				= Interop.QBFC6.ENRqOnError.roeStop;

			Interop.QBFC6.ICustomerQuery customerQuery	= requestMsgSet.AppendCustomerQueryRq();
			customerQuery.ORCustomerListQuery.FullNameList.Add(membersName);

			Interop.QBFC6.IMsgSetResponse responseMsgSet	= QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
			Interop.QBFC6.IResponse response				= responseMsgSet.ResponseList.GetAt(0);

			return response;
		}
	}
}
