using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	/// <summary>
	/// An action (void, settle, inquiry, adjust, complete) on an earlier transaction. The parent is
	/// held by reference, so changes made through Parent reach the caller's transaction.
	/// </summary>
	[XmlInclude(typeof(CreditTrans))]
	[XmlInclude(typeof(DebitTrans))]
	[XmlInclude(typeof(CheckTrans))]
	[XmlInclude(typeof(EbtTrans))]
	[XmlInclude(typeof(GiftTrans))]
	[XmlInclude(typeof(LoyaltyTrans))]
	public class AppendedTrans : TransRequest
	{
		private ActionCode action;
		private TenderedTrans parent;

		public ActionCode Action
		{
			get { return action; }
			set { action = value; }
		}

		public TenderedTrans Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public AppendedTrans() {}

		public AppendedTrans(ActionCode action, TenderedTrans parent, TenderCredentials tender) : base(tender)
		{
			this.action = action;
			this.parent = parent;
		}

		public AppendedTrans(AppendedTrans trans) : base(trans)
		{
			action = trans.action;
			if (trans.parent != null) parent = (TenderedTrans)trans.parent.Clone();
		}

		public override string Type
		{
			get { return "Appended"; }
		}

		public override object Clone()
		{
			return new AppendedTrans(this);
		}
	}
}
