/*
 * Tendered transaction over check credentials, labelled "Check" through Type. Clone uses the copy
 * constructor, which adds nothing to the base copy.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class CheckTrans : TenderedTrans
	{
		private CheckTrans() : base() {}
		public CheckTrans(TranCode code, CheckCredentials credentials, double amount, IndustryType industryType) : base(code, credentials, amount, industryType) {}

		public CheckTrans(CheckTrans trans) : base(trans) {}

		public override string Type
		{
			get { return "Check"; }
		}

		public override object Clone()
		{
			return new CheckTrans(this);
		}
	}
}
