/*
 * Runs card sales, refunds and voids through the TalroLix client library and reduces each reply to
 * a result message, an approval code, a reference number and an approved flag. Callers set the
 * write-only card and amount properties, call one Process method, then read the getters. Each
 * Process method parses the amount, chooses swiped credentials when track-two data is present and
 * keyed credentials otherwise, then sends the transaction. Approved is set only when the reply
 * message begins with the word approved. Exceptions raised inside are caught and turned into a
 * false result, with the exception text as the message.
 */
using System;
using System.Windows.Forms;

using TalroLix.Client;
using TalroLix.Schema;
using System.IO;

namespace ElreRia
{
	class CSProcessTalroLix
	{
		/// <summary>
		/// Taken from the static LanveTiaClient.Instance, so the configuration change made in the
		/// constructor applies to that shared object.
		/// </summary>
		ILanveTiaClient client;
		
		public string CreditCardNumber { set { _CreditCardNumber = value; } }
		public string ExpirationMonth { set { _ExpirationMonth = value; } }
		public string ExpirationYear { set { _ExpirationYear = value; } }
		public string CreditCardAmount { set { _CreditCardAmount = value; } }
		public string TrackTwoData { set { _TrackTwoData = value; } }
		public string ResultMessage{ get { return _ResultMessage; } }
		public string ApprovalCode { get { return _ApprovalCode; } }
		public string ReferenceNumber { get { return _ReferenceNumber; } }
		public string InvoiceNumber { set { _InvoiceNumber = value; } }
		public string ZipCode { set { _ZipCode = value; } }
		public string Address { set { _Address = value; } }
		public bool Approved { get { return _Approved; } }

        private string _CreditCardNumber;
        private string _ExpirationMonth;
        private string _ExpirationYear;
        private string _CreditCardAmount;
        private string _TrackTwoData;
        private string _ResultMessage;
        private string _ApprovalCode;
        private string _ReferenceNumber;
		private string _InvoiceNumber;
        private string _ZipCode;
        private string _Address;
        private bool _Approved;

		public CSProcessTalroLix()
		{			
			client = LanveTiaClient.Instance;
			client.Configuration.Block = true;
			_Approved = false;
			// NONE marks that no reply has arrived yet; the refund's missing-zip exit uses 0
			// instead.
			_ApprovalCode = "NONE";
			_ReferenceNumber = "NONE";
		}

		public bool ProcessCreditCardPayment()
		{
			try
			{
				// Month and year are concatenated, so 12 and 27 give 1227.
				string Expiration = _ExpirationMonth + _ExpirationYear;
				CreditTrans tran;
				double dblTotal = 0;

				try
				{
					dblTotal = System.Convert.ToDouble(_CreditCardAmount);
				}
				catch(Exception ce)
				{
                    _ResultMessage = "Error converting amount";
					_Approved = false;
					return false;
				}

				//Create Sale Transaction
				if((_TrackTwoData != null) && (_TrackTwoData.Length > 2))
				{
					//Added Track Type Two for card swipes
					CardSwipedCredentials card = new CardSwipedCredentials(CardType.Visa,TrackType.Two,_TrackTwoData);
					// The swiped path takes all card data from track two and sets no invoice
					// number; both paths pass CardType.Visa whatever the actual card is.
					tran = new CreditTrans(TranCode.Sale,card,dblTotal);
				}
				else
				{
					//Create card credentials
					CardKeyedCredentials card = new CardKeyedCredentials(CardType.Visa,_CreditCardNumber,Expiration);
					//Check If Zip Code Is Available
					if((_ZipCode != null) && (_ZipCode.Length > 1))
					{
						// AVS is attached only when the zip has at least two characters; the
						// address is passed as given, with an empty second argument and the state
						// fixed at StateCode.AL.
						card.Avs = new Avs(_Address,"",StateCode.AL,_ZipCode);
					}
					tran = new CreditTrans(TranCode.Sale,card,dblTotal);
					tran.InvoiceNumber=_InvoiceNumber;
				}

				//Send request
				Request request	= tran;

				// A null return is the only failure signal checked here; the reply fields
				// themselves are read from request.Response.
				Response response = client.SendRequest(request);
				if(response != null)
				{
					_ResultMessage = request.Response[FieldCode.MSG];
					_ApprovalCode = request.Response[FieldCode.AUTH_CODE];
					_ReferenceNumber = request.Response[FieldCode.REFNUM];

					// Approval requires the first eight characters to equal Approved, case
					// included. A message shorter than eight characters makes Substring throw, and
					// the outer catch reports that exception. A non-matching message keeps the
					// gateway text and leaves _Approved unchanged.
					if(_ResultMessage.Substring(0,8).CompareTo("Approved") == 0)
					{
						_Approved = true;
						_ResultMessage = "APPROVED";
					}
				}
				else
				{
					_ResultMessage = "ERROR";
					_Approved = false;
				}
			}


			catch(System.Exception e)
			{
				_ResultMessage = e.Message;
				_Approved = false;
				return false;
			}

			return _Approved;
		}

		public bool ProcessCreditCardRefund()
		{
			try
			{
				string Expiration = _ExpirationMonth + _ExpirationYear;
				TenderedTrans tran;
				double dblTotal = 0;

				try
				{
					dblTotal = System.Convert.ToDouble(_CreditCardAmount);
				}
				catch(Exception ce)
				{
					_ResultMessage = "Error converting amount";
					_Approved = false;
					return false;
				}

				//Create Refund Transaction
				if((_TrackTwoData != null) && (_TrackTwoData.Length > 2))
				{
					//Added Track Type Two for CreditCardAmount Swipes
					CardSwipedCredentials card = new CardSwipedCredentials(CardType.Visa,TrackType.Two,_TrackTwoData);
					// Refunds use TranCode.NoncardAuthForRefund on both the swiped and the keyed
					// path.
					tran = new CreditTrans(TranCode.NoncardAuthForRefund,card,dblTotal);
				}
				else
				{
					//Create card credentials
					CardKeyedCredentials card = new CardKeyedCredentials(CardType.Visa,_CreditCardNumber,Expiration);
					//Check If Zip Code Is Available
					if((_ZipCode != null) && (_ZipCode.Length > 0))
					{
						card.Avs = new Avs(_Address,"",StateCode.AL,_ZipCode);
					}
					else
					{
						_ResultMessage = "address and zip code are required";
						_ApprovalCode = "0";
						_ReferenceNumber = "0";
						_Approved = false;
						return false;
					}
					tran = new CreditTrans(TranCode.NoncardAuthForRefund,card,dblTotal);
					tran.InvoiceNumber=_InvoiceNumber;
				}

				//Send request
				Request request	= tran;

				Response response = client.SendRequest(request);
				if(response != null)
				{
					_ResultMessage = request.Response[FieldCode.MSG];
					_ApprovalCode = request.Response[FieldCode.AUTH_CODE];
					_ReferenceNumber = request.Response[FieldCode.REFNUM];

					if(_ResultMessage.Substring(0,8).CompareTo("Approved") == 0)
					{
						_Approved = true;
						_ResultMessage = "APPROVED";
					}
				}
				else
				{
					_ResultMessage = "ERROR";
					_Approved = false;
				}
			}
			catch(System.Exception e)
			{
				_ResultMessage = e.Message;
				// This catch does not return early, but _Approved was just set false, so the
				// result matches the sale's catch.
				_Approved = false;
			}
			return _Approved;
		}

		public bool ProcessCreditCardVoid()
		{
			try
			{
				string Expiration = _ExpirationMonth + _ExpirationYear;
				TenderedTrans tran;
				double dblTotal = 0;

				try
				{
					dblTotal = System.Convert.ToDouble(_CreditCardAmount);
				}
				catch(Exception ce)
				{
					_ResultMessage = "Error converting amount";
					_Approved = false;
					return false;
				}

				//Create Transaction To Void
				if((_TrackTwoData != null) && (_TrackTwoData.Length > 2))
				{
					//Added Track Type Two for CreditCardAmount Swipes
					CardSwipedCredentials card = new CardSwipedCredentials(CardType.Visa,TrackType.Two,_TrackTwoData);
					// The void path builds the same refund-coded transaction that the refund
					// method sends.
					tran = new CreditTrans(TranCode.NoncardAuthForRefund,card,dblTotal);
				}
				else
				{
					//Create card credentials
					CardKeyedCredentials card = new CardKeyedCredentials(CardType.Visa,_CreditCardNumber,Expiration);
					tran = new CreditTrans(TranCode.NoncardAuthForRefund,card,dblTotal);
				}

				//Send request
				client.SendRequest(tran);
				Response response = client.VoidTrans(tran);
				if(response != null)
				{
					_ResultMessage = response[FieldCode.MSG];
					_ApprovalCode = response[FieldCode.AUTH_CODE];
					_ReferenceNumber = response[FieldCode.REFNUM];

					// This comparison ignores case. On a match, an approval code shorter than two
					// characters is replaced with VOIDED. A non-matching message returns false and
					// keeps the gateway text.
					if(_ResultMessage.Substring(0,8).ToLower().CompareTo("approved") == 0)
					{
						_Approved = true;
						_ResultMessage = "APPROVED\nCredit Card Sale Has Been Voided";
						if((_ApprovalCode == null) || (_ApprovalCode.Length < 2))
							_ApprovalCode = "VOIDED";
					}
					else
					{
						_Approved = false;
						return false;
					}
				}
				else
				{
					_ResultMessage = "ERROR";
					_Approved = false;
				}
			}
			catch(System.Exception e)
			{
				_ResultMessage = e.Message;
				_Approved = false;
			}

			return _Approved;
		}

		/// <summary>
		/// Has the shape of a completion callback: it copies the same three reply fields as the
		/// synchronous path but never sets _Approved.
		/// </summary>
		public  void OnRequestCompleted( Request request )
		{
			_ResultMessage = request.Response[FieldCode.MSG];
			_ApprovalCode = request.Response[FieldCode.AUTH_CODE];
			_ReferenceNumber = request.Response[FieldCode.REFNUM];
		}

		/// <summary>
		/// Prefixes the error text with an ERROR banner and a line break.
		/// </summary>
		public  void OnRequestError( Request request, TalroLix.Client.ErrorEventArgs e )
		{
			_ResultMessage = "  ERROR  \n" + e.Message;
			_Approved = false;
		}
	}
}
