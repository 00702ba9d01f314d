using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// The merchant's credentials, read from Credentials.xml and sent in every package.
	/// </summary>
	public class MerchantCredentials : Credentials
	{
		public MerchantCredentials() {}

		public override object Clone()
		{
			return new MerchantCredentials();
		}
	}
}
