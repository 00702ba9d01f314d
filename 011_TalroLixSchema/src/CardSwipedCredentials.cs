using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class CardSwipedCredentials : CardCredentials
	{
		private TrackType trackType;
		private string data;


		public TrackType Type
		{
			get
			{
				return trackType;
			}
			set
			{
				trackType=value;
			}
		}


		public string Data
		{
			get
			{
				return data;
			}
			set
			{
				data=value;
			}
		}
	

		/// <summary>
		/// Pin is a typed view of the inherited validation field and is left out of the XML. The
		/// cast throws if validation holds another type.
		/// </summary>
		[XmlIgnore]
		public Pin Pin
		{
			get
			{
				return (Pin)validation;
			}
			set
			{
				validation=value;
			}
		}

		public CardSwipedCredentials() : base() {}

		public CardSwipedCredentials(CardType cardType) : 
			this(cardType, ProviderType.Other) {}
		public CardSwipedCredentials(CardType cardType, ProviderType providerType) : base(cardType, providerType) {}
		public CardSwipedCredentials(CardType cardType, TrackType trackType, string data) : 
			this(cardType, ProviderType.Other, trackType, data) {}
		public CardSwipedCredentials(CardType cardType, ProviderType providerType, TrackType trackType, string data) : base(cardType, providerType)
		{
			this.trackType=trackType;
			this.data=data;
			Pin=new Pin();

			if(trackType==TrackType.TrackI) holderName=Strip().Split('^','=')[1];
			else if(trackType==TrackType.TrackII) holderName="";
			else if(trackType==TrackType.TrackIII) holderName="";
		}

		public CardSwipedCredentials(CardType cardType, AccountType accountType, TrackType trackType, string data) : this(cardType, ProviderType.Other, accountType, trackType, data) {}
		public CardSwipedCredentials(CardType cardType, ProviderType providerType, AccountType accountType, TrackType trackType, string data) : base(cardType, providerType, accountType)
		{
			this.trackType=trackType;
			this.data=data;
			Pin=new Pin();

			if(trackType==TrackType.TrackI) holderName=Strip().Split('^','=')[1];
			else if(trackType==TrackType.TrackII) holderName="";
			else if(trackType==TrackType.TrackIII) holderName="";
		}


		public CardSwipedCredentials(CardSwipedCredentials credentials) : base(credentials)
		{
			trackType=credentials.trackType;
			data=credentials.data;
			Pin=credentials.Pin!=null ? (Pin)credentials.Pin.Clone() : null;
			holderName=credentials.holderName;
		}


		/// <summary>
		/// Drops every '%', ';' and '?'. A 'B' or 'b' is dropped only while nothing has been kept
		/// yet, so a leading format letter is removed but letters later in the name survive. For
		/// example, "%B12^BOB^..." becomes "12^BOB^...". A null data string throws
		/// NullReferenceException.
		/// </summary>
		private string Strip()
		{
			string stripData="";

			foreach(char character in data.ToCharArray())
			{
				switch(character)
				{
					case '%' : 
					case ';' : 
					case '?' : break;
					case 'B' : 
					case 'b' : if(stripData.Length>0) stripData+=character; break;
					default  : stripData+=character; break;
				}
			}

			return stripData;
		}


		public string CardNumber
		{
			get
			{
				string stripData;
				
				if(trackType==TrackType.TrackI) 
				{
					stripData=Strip();
					return stripData.Split('^','=')[0];
				}
				else if(trackType==TrackType.TrackII) 
				{
					stripData=Strip();
					return stripData.Split('^','=')[0];
				}
				else if(trackType==TrackType.TrackIII)
				{
					return "";
				}
				else throw new Exception("Unsupported TrackType");
			}
		}


		public string ExpDate
		{ 
			get
			{			
				string stripData;
				
				if(trackType==TrackType.TrackI) 
				{
					stripData=Strip();
					stripData=stripData.Split('^','=')[2].Substring(0,4);
					return stripData.Substring(2,2) + stripData.Substring(0,2);
				}
				else if(trackType==TrackType.TrackII) 
				{
					stripData=Strip();
					// Track II has no name field, so the expiry sits in the second field. It gets
					// the same YYMM-to-MMYY swap.
					stripData=stripData.Split('^','=')[1].Substring(0,4);
					return stripData.Substring(2,2) + stripData.Substring(0,2);
				}
				else if(trackType==TrackType.TrackIII)
				{
					throw new Exception("Unsupported TrackType");
				}
				else throw new Exception("Unsupported TrackType");
			}
		}


		public string CvNumber
		{
			get
			{
				if(trackType==TrackType.TrackI) 
				{
					return "";
				}
				else if(trackType==TrackType.TrackII) 
				{
					return "";
				}
				else if(trackType==TrackType.TrackIII)
				{
					throw new Exception("Unsupported TrackType");
				}
				else throw new Exception("Unsupported TrackType");
			}
		}


		public override string ToString()
		{	
			if(providerType==ProviderType.Other || providerType==ProviderType.Ebt || 
				providerType==ProviderType.Gift || providerType==ProviderType.Loyalty)
			{
				// The label follows the same provider rule as the keyed form, with "Swiped" in
				// place of "Keyed".
				if(validation!=null) return holderName + "[" + cardType + "Card-Swiped-" + validation.GetType().Name + "]";
				else return holderName + "[" + cardType + "Card-Swiped]";
			}
			else
			{	
				if(validation!=null) return holderName + "[" + cardType + "Card-" + providerType + "-Swiped-" + validation.GetType().Name + "]";
				else return holderName + "[" + cardType + "Card-" + providerType + "-Swiped]";
			}
		}

		public override object Clone()
		{
			return new CardSwipedCredentials(this);
		}
	}
}
