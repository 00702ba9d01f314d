/*
 * Gift-card tendered transaction: Type reports "Gift", and Clone copies through the TenderedTrans
 * copy constructor.
 */
using System;

namespace TalroLix.Schema
{
	public class GiftTrans : TenderedTrans
	{
		public GiftTrans() : base() {}
		public GiftTrans(GiftTrans trans) : base(trans) {}

		public override string Type
		{
			get { return "Gift"; }
		}

		public override object Clone()
		{
			return new GiftTrans(this);
		}
	}
}
