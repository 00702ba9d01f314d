/*
 * Message-only exception that SendPayment throws when creating, writing or reading its request
 * fails.
 */
using System;

namespace SendPmt
{
	public class SendPmtException : ApplicationException
	{
		public SendPmtException(string message): base (message)
		{
		}		
	}
}
