using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// Like LoyaltyTrans, an EBT transaction is a debit transaction with its own Type string.
	/// </summary>
	public class EbtTrans : DebitTrans
	{
		public EbtTrans() : base() {}
		public EbtTrans(EbtTrans trans) : base(trans) {}

		public override string Type
		{
			get { return "Ebt"; }
		}

		public override object Clone()
		{
			return new EbtTrans(this);
		}
	}
}
