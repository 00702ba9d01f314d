/*
 * Debit transaction that adds a cash-back amount and a fee amount to the tendered base. No
 * constructor sets either amount, so both start at 0 until assigned through their properties.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class DebitTrans : TenderedTrans
	{
		private double cashBackAmount;
		private double sureChargeAmount;
	

		public double CashBackAmount
		{
			get
			{
				return cashBackAmount;
			}
			set
			{
				cashBackAmount=value;
			}
		}


		/// <summary>
		/// FeeAmount reads and writes the sureChargeAmount field. XmlSerializer names the element
		/// after the property, FeeAmount.
		/// </summary>
		public double FeeAmount
		{
			get
			{
				return sureChargeAmount;
			}
			set
			{
				sureChargeAmount=value;
			}
		}


		public DebitTrans() : base() {}
		public DebitTrans(TranCode code, TenderCredentials credentials, double amount) : 
			this(code, credentials, amount, IndustryType.AnyIndustry) {}
		public DebitTrans(TranCode code, TenderCredentials credentials, double amount, IndustryType industryType) : 
			base(code, credentials, amount, industryType) {}

		/// <summary>
		/// Both amounts are copied, so Clone keeps them, and LoyaltyTrans copies rely on this too.
		/// </summary>
		public DebitTrans(DebitTrans trans) : base(trans)
		{
			cashBackAmount=trans.cashBackAmount;
			sureChargeAmount=trans.sureChargeAmount;
		}
		
		public override object Clone()
		{
			return new DebitTrans(this);
		}
		public override string Type
		{
			get { return "Debit"; }
		}
	}
}
