/*
 * Builds a payment-gateway request as one URL query string, sends it with an HTTP GET, and exposes
 * the raw reply through ResponseString. Callers set the write-only properties, then call one of
 * the four Process methods. Each Process method appends its own parameters to _RequestString,
 * which the constructor seeds with the base URL, and then calls SendTransaction. The builder is
 * never cleared, so a second Process call on the same instance would append a second parameter set
 * to the same URL; each transaction therefore needs a new instance.
 */
using System;

using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
	using System.IO;
	using System.Net;
	using System.Text;

	class CSProcessSmartPaymentSolutions
	{
        /// <summary>
        /// Holds the reply as key=value pairs joined by ampersands, or a locally built string in
        /// that same format when the web call fails; it stays empty until SendTransaction runs.
        /// </summary>
        public string ResponseString { get { return _ResponseString; } }
        public string CreditCardCode { set { _CreditCardCode = value; } }
        public string Address { set { _Address = value; } }
        public string CreditCardAmount { set { _CreditCardAmount = value; } }
        public string CreditCardNumber { set { _CreditCardNumber = value; } }
        public string ExpirationYear { set { _ExpirationYear = value; } }
        public string ExpirationMonth { set { _ExpirationMonth = value; } }
        public string Description { set { _Description = value; } }
        public string OrderID { set { _OrderID = value; } }
        public string Track1 { set { _Track1 = value; } }
        public string Track2 { set { _Track2 = value; } }
        public string ZipCode { set { _ZipCode = value; } }
        public int ReferenceNumber { set { m_ReferenceNumber = value; } }
        public string UserName { set { _UserName = value; } }
        public string Password { set { _Password = value; } }
        public string FirstName { set { _FirstName = value; } }
        public string LastName { set { _LastName = value; } }
        public string CustomerName { set { _CustomerName = value; } }
        public string EftAmount { set { _EftAmount = value; } }
        public string RoutingNumber { set { _RoutingNumber = value; } }
        public string BankAccountNumber { set { _BankAccountNumber = value; } }
        public string BankAccountType { set { _BankAccountType = value; } }
        public string CreditCardType { set { _CreditCardType = value; } }

        private string _ResponseString;
        private string _CreditCardCode;
        private string _Address;
        private string _CreditCardAmount;
        private string _CreditCardNumber;
        private string _ExpirationYear;
        private string _ExpirationMonth;
        private string _Description;
        private string _OrderID;
        private string _Track1;
        private string _Track2;
        private string _ZipCode;
        private int m_ReferenceNumber;
        private string _UserName;
        private string _Password;
        private string _FirstName;
        private string _LastName;
        private string _CustomerName;
        private string _EftAmount;
        private string _RoutingNumber;
        private string _BankAccountNumber;
        private string _BankAccountType;
        private string _CreditCardType;
	
		/// <summary>
		/// Seeded with the URL returned by CSEft.Setting, whose default ends in a question mark so
		/// that the appended parameters form the query string.
		/// </summary>
		private StringBuilder _RequestString = new StringBuilder();

		public CSProcessSmartPaymentSolutions()
		{
            _ResponseString = "";
			_RequestString.Append(CSEft.Setting("SmartPaymentSolutions.Url", "https://secure.smartpaymentgateway.com/api/transact.php?"));
		}

		/// <summary>
		/// Processes the credit card transaction using the credit card information based on a Sale
		/// </summary>
		public void ProcessCreditCardCharge()
		{
            // For the CUSTOMIZED_RESELLER customer ID, the caller's credentials are overwritten
            // with fixed values before they are appended; the same check opens every Process
            // method.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER)
            {
                _UserName = "demo";
                _Password = "password";
            }
			_RequestString.Append("type=sale&username="); _RequestString.Append(_UserName);
			_RequestString.Append("&password="); _RequestString.Append(_Password);
			_RequestString.Append("&ccnumber="); _RequestString.Append(_CreditCardNumber);
			// Month and year are joined with no separator or padding, so month 07 and year 26 give
			// ccexp=0726.
			_RequestString.Append("&ccexp="); _RequestString.Append(_ExpirationMonth); _RequestString.Append(_ExpirationYear);
			_RequestString.Append("&amount="); _RequestString.Append(_CreditCardAmount);

			// Optional fields are sent only past a minimum length: the CVV and description need at
			// least three characters, the order ID one and the zip further down two. Only the
			// description is URL-escaped here; the CVV and order ID go in raw.
			if ((_CreditCardCode != null) && (_CreditCardCode.Length > 2)) { _RequestString.Append("&cvv="); _RequestString.Append(_CreditCardCode); }
            if ((_Description != null) && (_Description.Length > 2)) { _RequestString.Append("&orderdescription="); _RequestString.Append(Uri.EscapeDataString(_Description)); }
            if ((_OrderID != null) && (_OrderID.Length > 0)) { _RequestString.Append("&orderid="); _RequestString.Append(_OrderID); }

            if ((_Track1 != null) && (_Track1.Length > 2))
            {
                // Percent signs must be escaped before question marks, otherwise the %3F just
                // written would become %253F; for example %B123? becomes %25B123%3F.
                _Track1 = _Track1.Replace("%", "%25");
                _Track1 = _Track1.Replace("?", "%3F");
                _RequestString.Append("&track_1="); _RequestString.Append(_Track1);
            }

            if ((_Track2 != null) && (_Track2.Length > 2))
            {
                // Track 2 gets only the question-mark escape, so any percent sign in it passes
                // through as is.
                _Track2 = _Track2.Replace("?", "%3F");
                _RequestString.Append("&track_2="); _RequestString.Append(_Track2);
            }

            if ((_FirstName != null) && (_FirstName.Length > 0))
            {
                // Names and address go through Uri.EscapeDataString so spaces or ampersands cannot
                // split the query; Smith & Co becomes Smith%20%26%20Co.
                _RequestString.Append("&firstname="); _RequestString.Append(Uri.EscapeDataString(_FirstName));
            }

            if ((_LastName != null) && (_LastName.Length > 0))
            {
                _RequestString.Append("&lastname="); _RequestString.Append(Uri.EscapeDataString(_LastName));
            }

            if ((_Address != null) && (_Address.Length > 0))
            {
                _RequestString.Append("&address1="); _RequestString.Append(Uri.EscapeDataString(_Address));
            }

			if ((_ZipCode != null) && (_ZipCode.Length > 1)) { _RequestString.Append("&zip="); _RequestString.Append(_ZipCode); }

            SendTransaction();
        }

        /// <summary>
        /// OrderID is sent as transactionid here, so callers set it to the ID of the transaction
        /// being reversed, along with the amount to refund.
        /// </summary>
        public void ProcessCreditCardRefund()
        {
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER)
            {
                _UserName = "demo";
                _Password = "password";
            }
            _RequestString.Append("&type=refund&username="); _RequestString.Append(_UserName);
            _RequestString.Append("&password="); _RequestString.Append(_Password);
            _RequestString.Append("&transactionid="); _RequestString.Append(_OrderID);
            _RequestString.Append("&amount="); _RequestString.Append(_CreditCardAmount);

            SendTransaction();
        }

        /// <summary>
        /// A void sends only the credentials and the transaction ID, with no amount.
        /// </summary>
        public void ProcessCreditCardVoid()
        {
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER)
            {
                _UserName = "demo";
                _Password = "password";
            }
            _RequestString.Append("&type=void&username="); _RequestString.Append(_UserName);
            _RequestString.Append("&password="); _RequestString.Append(_Password);
            _RequestString.Append("&transactionid="); _RequestString.Append(_OrderID);

            SendTransaction();

        }

        /// <summary>
        /// The credit flag selects type=credit; otherwise the type is sale, the same value as the
        /// initial assignment.
        /// </summary>
        public void ProcessAchTransaction(bool credit)
        {
            string type = "sale";
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER)
            {
                _UserName = "demo";
                _Password = "password";
            }

            if (credit) type = "credit";
            else type = "sale";

            _RequestString.Append("&username="); _RequestString.Append(_UserName);
            _RequestString.Append("&password="); _RequestString.Append(_Password);
            _RequestString.Append("&type="); _RequestString.Append(type);
            // CustomerName must be set, because Uri.EscapeDataString throws ArgumentNullException
            // on null; nothing here catches that exception, so no request is sent.
            _RequestString.Append("&checkname="); _RequestString.Append(Uri.EscapeDataString(_CustomerName));
            _RequestString.Append("&checkaba="); _RequestString.Append(_RoutingNumber);
            _RequestString.Append("&checkaccount="); _RequestString.Append(_BankAccountNumber);

            _RequestString.Append("&account_holder_type=");
            // C maps to a personal checking account and B to a business checking account; any
            // other value, including null, falls to personal savings.
            if (_BankAccountType == "C")
                _RequestString.Append("personal&account_type=checking");
            else if (_BankAccountType == "B")
                _RequestString.Append("business&account_type=checking");
            else _RequestString.Append("personal&account_type=savings");

            _RequestString.Append("&amount="); _RequestString.Append(_EftAmount);

            // For checks, a description of two characters is already enough, one fewer than for
            // card sales.
            if((_Description != null) && (_Description.Length > 1))
            {
                _RequestString.Append("&orderdescription="); _RequestString.Append(Uri.EscapeDataString(_Description));
            }
            // The order ID is always sent; a null value appends nothing, which leaves orderid=
            // empty.
            _RequestString.Append("&orderid="); _RequestString.Append(_OrderID);
            _RequestString.Append("&payment=check");

            SendTransaction();
        }

        

        /// <summary>
        /// Sends the accumulated URL as a GET and joins every response line with its line break
        /// dropped, so a multi-line reply arrives as one string.
        /// </summary>
        private void SendTransaction()
        {
            _ResponseString = "";
            try
            {
                //Create Web Request Object
                var webRequest = (HttpWebRequest)WebRequest.Create(_RequestString.ToString());
                //Create Web Response Object
                var webResponse = webRequest.GetResponse();

                //Convert The Response Into Usable Format
                var readStream = new StreamReader(webResponse.GetResponseStream());
                //Read Response Into Memory
                string data = readStream.ReadLine();
                while (data != null)
                {
                    _ResponseString += data;
                    data = readStream.ReadLine();
                }
                webResponse.Close();
            }
            catch (System.Net.WebException webex)
            {
                // A WebException, including a non-success HTTP status, becomes a reply in the
                // gateway's own format with response=3 and response_code=420, so callers parse
                // failures the same way as real replies. Other exceptions, such as a malformed URL
                // from WebRequest.Create, propagate to the caller.
                _ResponseString = "response=3&responsetext=";
                _ResponseString += webex.Message;
                _ResponseString += "&response_code=420";

            }
        }
	}
}
