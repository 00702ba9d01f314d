/*
 * Debit-based transaction labelled "Loyalty" through Type. It inherits the cash-back and fee
 * amounts, and its copy constructor and Clone keep them through DebitTrans's copy.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class LoyaltyTrans : DebitTrans
	{
		private LoyaltyTrans() : base() {}
		public LoyaltyTrans(TranCode code, TenderCredentials TenderCredentials, double amount, IndustryType industryType) : base(code, TenderCredentials, amount, industryType) {}

		public LoyaltyTrans(LoyaltyTrans trans) : base(trans) {}

		public override string Type
		{
			get { return "Loyalty"; }
		}

		public override object Clone()
		{
			return new LoyaltyTrans(this);
		}
	}
}
