/*
 * Holds the data common to every tender: holder name, account type, entity kind and an optional
 * validation. The XmlInclude attributes let XmlSerializer write and read the Avs, DriversLicense
 * and Pin subtypes through the Validation property. New instances start as AccountType.Default and
 * EntityType.Individual.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	[XmlInclude(typeof(Avs))]
	[XmlInclude(typeof(DriversLicense))]
	[XmlInclude(typeof(Pin))]
	public abstract class TenderCredentials : Credentials, ICloneable
	{
		protected string holderName = null;
		protected AccountType accountType;
		protected Validation validation = null;
		protected EntityType entityType;

		public string HolderName
		{
			get { return holderName; }
			set { holderName = value; }
		}

		public AccountType AccountType
		{ 
			get { return accountType; }
			set { accountType = value; }
		}

		public Validation Validation
		{ 
			get { return validation; }
			set { validation = value; }
		}

		public EntityType Entity
		{
			get { return entityType; }
			set { entityType = value; }
		}

        public TenderCredentials() : this(AccountType.Default) { }

		public TenderCredentials( AccountType accountType )
		{
			this.accountType = accountType;
			this.entityType = EntityType.Individual;
		}

		/// <summary>
		/// The validation is cloned rather than shared, so editing a copy's validation leaves the
		/// source unchanged; a null validation stays null.
		/// </summary>
		public TenderCredentials( TenderCredentials credentials )
		{
			holderName = credentials.holderName;
			accountType = credentials.accountType;
			entityType = credentials.entityType;
			if ( credentials.validation != null ) validation = (Validation) credentials.validation.Clone();
		}
	}
}
