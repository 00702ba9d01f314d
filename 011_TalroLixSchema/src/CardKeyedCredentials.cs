/*
 * Holds card credentials that were typed in by hand: the card number, expiry and CVV strings, with
 * the base class's validation slot exposed as an Avs. The overloaded constructors chain down to
 * two full forms, which set the three fields and attach a new, empty Avs. The copy constructor
 * calls Clone on the source's Avs instead of sharing the reference, and Clone is built on that
 * constructor. ToString builds a label from the holder name, card type, provider and validation
 * type.
 */
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class CardKeyedCredentials : CardCredentials
	{
		private string cardNumber;
		private string expDate;
		private string cvNumber;


		public string CardNumber
		{
			get
			{
				return cardNumber;
			}
			set
			{
				cardNumber=value;
			}
		}


		public string ExpDate
		{
			get
			{
				return expDate;
			}
			set
			{
				expDate=value;
			}
		}


		public string CvNumber
		{
			get
			{
				return cvNumber;
			}
			set
			{
				cvNumber=value;
			}
		}


		/// <summary>
		/// Avs is only a typed view of the inherited validation field and is left out of the XML.
		/// If validation holds some other Validation type, the getter's cast throws
		/// InvalidCastException.
		/// </summary>
		[XmlIgnore]
		public Avs Avs
		{
			get
			{
				return (Avs)validation;
			}
			set
			{
				validation=value;
			}
		}

		public CardKeyedCredentials() : base() {}

		public CardKeyedCredentials(CardType cardType, ProviderType providerType) : base(cardType, providerType) {}

		/// <summary>
		/// Overloads without a provider use ProviderType.Other, and overloads without cvNumber pass
		/// null, so the CVV can be absent.
		/// </summary>
		public CardKeyedCredentials(CardType cardType, string cardNumber, string expDate) : 
			this(cardType, ProviderType.Other, cardNumber, expDate, null) {}
		public CardKeyedCredentials(CardType cardType, string cardNumber, string expDate, string cvNumber) : 
			this(cardType, ProviderType.Other, cardNumber, expDate, cvNumber) {}
		public CardKeyedCredentials(CardType cardType, ProviderType providerType, string cardNumber, string expDate) : 
			this(cardType, providerType, cardNumber, expDate, null) {}
		public CardKeyedCredentials(CardType cardType, ProviderType providerType, string cardNumber, string expDate, string cvNumber) : base(cardType, providerType)
		{
			this.cvNumber=cvNumber;
			this.cardNumber=cardNumber;
			this.expDate=expDate;
			Avs=new Avs();
		}

		public CardKeyedCredentials(CardType cardType, AccountType accountType, string cardNumber, string expDate) : 
			this(cardType, ProviderType.Other, accountType, cardNumber, expDate, null) {}
		public CardKeyedCredentials(CardType cardType, AccountType accountType, string cardNumber, string expDate, string cvNumber) : 
			this(cardType, ProviderType.Other, accountType, cardNumber, expDate,  cvNumber) {}
		public CardKeyedCredentials(CardType cardType, ProviderType providerType, AccountType accountType, string cardNumber, string expDate) : 
			this(cardType, providerType, accountType, cardNumber, expDate, null) {}
		public CardKeyedCredentials(CardType cardType, ProviderType providerType, AccountType accountType, string cardNumber, string expDate, string cvNumber) : base(cardType, providerType, accountType)
		{
			this.cvNumber=cvNumber;
			this.cardNumber=cardNumber;
			this.expDate=expDate;
			Avs=new Avs();
		}


		public CardKeyedCredentials(CardKeyedCredentials credentials) : base(credentials)
		{
			cvNumber=credentials.cvNumber;
			cardNumber=credentials.cardNumber;
			expDate=credentials.expDate;
			// A null Avs in the source stays null in the copy.
			Avs=credentials.Avs!=null ? (Avs)credentials.Avs.Clone() : null;
		}


		public override string ToString()
		{	
			// These four providers leave the provider out of the label. For example, a Gift card
			// holding an Avs gives holderName[<cardType>Card-Keyed-Avs], while any other provider
			// is inserted as in holderName[<cardType>Card-<provider>-Keyed-Avs].
			if(providerType==ProviderType.Other || providerType==ProviderType.Ebt || 
				providerType==ProviderType.Gift || providerType==ProviderType.Loyalty)
			{	
				if(validation!=null) return holderName + "[" + cardType + "Card-Keyed-" + validation.GetType().Name + "]";
				else return holderName + "[" + cardType + "Card-Keyed]";
			}
			else
			{	
				if(validation!=null) return holderName + "[" + cardType + "Card-" + providerType + "-Keyed-" + validation.GetType().Name + "]";
				else return holderName + "[" + cardType + "Card-" + providerType + "-Keyed]";
			}
		}

		public override object Clone()
		{
			return new CardKeyedCredentials(this);
		}
	}
}
