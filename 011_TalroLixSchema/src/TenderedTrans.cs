/*
 * Defines a transaction request paid with a tender. It adds a transaction code, total and tip
 * amounts, industry and reference numbers to the credentials held by TransRequest. The XmlInclude
 * attributes let the serializer handle the four card and check credential subtypes through the
 * Credentials property, which is typed as TenderCredentials. When no name is set, ToString builds
 * one that TransRequest.Name then caches.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	[XmlInclude(typeof(CardSwipedCredentials))]
	[XmlInclude(typeof(CheckScannedCredentials))]
	[XmlInclude(typeof(CardKeyedCredentials))]
	[XmlInclude(typeof(CheckKeyedCredentials))]
	public abstract class TenderedTrans : TransRequest, ICloneable
	{
		protected TranCode tranCode;
		string invoiceNumber;
		string operatorId;
		string ticketNumber;
		string tableNumber;
		string registerNumber;
		protected double totalAmount;
		double tipAmount;

		protected IndustryType industryType;
		
		public TranCode Code
		{
			get { return tranCode; }
			set { tranCode = value; }
		}

		public string InvoiceNumber
		{
			get { return invoiceNumber; }
			set { invoiceNumber = value; }
		}

		public string OperatorId
		{
			get { return operatorId; }
			set { operatorId = value; }
		}

		public string TicketNumber
		{
			get { return ticketNumber; }
			set { ticketNumber = value; }
		}

		public string TableNumber
		{
			get { return tableNumber; }
			set { tableNumber = value; }
		}

		public string RegisterNumber
		{
			get { return registerNumber; }
			set { registerNumber = value; }
		}

		public double TotalAmount
		{
			get { return totalAmount; }
			set { totalAmount = value; }
		}

		public double TipAmount
		{
			get { return tipAmount; }
			set { tipAmount = value; }
		}

		public IndustryType Industry
		{
			get { return industryType; }
			set { industryType = value; }
		}

		public TenderedTrans() {}

		/// <summary>
		/// base(credentials) runs before this body, so the field is assigned before the null check
		/// throws.
		/// </summary>
		public TenderedTrans( TranCode tranCode, TenderCredentials credentials, double amount, IndustryType industryType ) : base( credentials )
		{
			if ( credentials == null ) throw new Exception( "Tendered Credentials is null" );
            this.tranCode = tranCode;
            this.industryType = industryType;
			totalAmount = amount;			
		}

		/// <summary>
		/// The base copy clones the credentials. Strings and value fields are copied directly,
		/// which is enough because strings are immutable.
		/// </summary>
		public TenderedTrans( TenderedTrans trans ) : base( trans )
		{
			this.tranCode = trans.tranCode;
            this.invoiceNumber = trans.invoiceNumber;
            this.operatorId = trans.operatorId;
            this.ticketNumber = trans.ticketNumber;
            this.tableNumber = trans.tableNumber;
            this.registerNumber = trans.registerNumber;
            this.totalAmount = trans.totalAmount;
            this.tipAmount = trans.tipAmount;
            this.industryType = trans.industryType;
		}

		public override string ToString()
		{ 
			// An explicit name takes priority, so a cached name from Name is returned through the
			// base rather than rebuilt.
			if ( name != null && !name.Equals( "" ) )
				return base.ToString();				

			// There is no separator between Type and tranCode: industry I, type T and code C give
			// "I-TC-" followed by the credentials' ToString, or nothing if credentials is null.
			return Industry + "-" + Type + tranCode + "-" + credentials; 
		}
	}
}
