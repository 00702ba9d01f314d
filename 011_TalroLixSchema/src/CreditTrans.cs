/*
 * Credit transaction that adds a force-authorisation code, a customer code and a tax amount to the
 * tendered base. Only the constructor overloads that take forceAuthCode set that field; otherwise
 * it stays null. The customer code and tax amount can be set only through their properties.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class CreditTrans : TenderedTrans
	{
		private string forceAuthCode;
		private string customerCode;
		private double taxAmount;


		public string ForceAuthCode
		{
			get { return forceAuthCode; }

			set { forceAuthCode=value; }
		}


		public string CustomerCode
		{ 
			get
			{
				return customerCode;
			}
			set
			{
				customerCode=value;
			}
		}


		public double TaxAmount
		{
			get
			{
				return taxAmount;
			}
			set
			{
				taxAmount=value;
			}
		}

		public CreditTrans() : base() {}
		/// <summary>
		/// Overloads without an industry pass IndustryType.AnyIndustry.
		/// </summary>
		public CreditTrans(TranCode code, TenderCredentials credentials, double amount) : 
			this(code, credentials, amount, IndustryType.AnyIndustry) {}

		public CreditTrans(TranCode code, TenderCredentials credentials, double amount, IndustryType industryType) : 
			base(code, credentials, amount, industryType) {}
		public CreditTrans(TranCode code, TenderCredentials credentials, double amount, string forceAuthCode) : 
			this(code, credentials, amount, IndustryType.AnyIndustry, forceAuthCode) {}
		
		public CreditTrans(TranCode code, TenderCredentials credentials, double amount, IndustryType industryType, string forceAuthCode) : 
			base(code, credentials, amount, industryType)
		{
			this.forceAuthCode=forceAuthCode;
		}

		/// <summary>
		/// All three extra fields are copied, so Clone keeps the force code, customer code and tax
		/// amount along with the base data.
		/// </summary>
		public CreditTrans(CreditTrans trans) : base(trans)
		{
			forceAuthCode=trans.forceAuthCode;
			customerCode=trans.customerCode;
			taxAmount=trans.taxAmount;
		}

		public override object Clone()
		{
			return new CreditTrans(this);
		}
		public override string Type
		{
			get { return "Credit"; }
		}
	}
}
