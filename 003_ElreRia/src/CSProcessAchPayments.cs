/*
 * Builds newline-separated name=value request text for card charges, card credits and bank-account
 * (EFT) charges, passes it to SendPmt.clsSendPmt, and keeps the returned text in ResponseString. A
 * caller sets the write-only properties on one instance, calls a Process method, then reads
 * ResponseString. Field values stay on the instance between calls. Each Process method writes
 * credentials, a transaction type code, the amount, billing names, payment details and an
 * endofdata terminator. When first or last name is missing, the names are split out of
 * CustomerName by ParseCustomerName. Any exception is caught and turned into a response of "E"
 * plus its message.
 */
using System;

using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public class CSProcessAchPayments
    {
        /// <summary>
        /// Holds the result of the most recent Process call: either the text returned by
        /// SendPayment, or a local message. A caught exception becomes "E" followed by the
        /// exception message; the name and sender checks set plain messages.
        /// </summary>
        public string ResponseString
        {
            get { return _ResponseString; }
        }

        /// <summary>
        /// The inputs are write-only. The Process methods read the backing fields as they stand at
        /// call time, so a value set for an earlier call is reused unless it is set again.
        /// </summary>
        public string CreditCardCode { set { _CreditCardCode = value; } }
        public string Address { set { m_Address = value; } }
        public string CreditCardAmount { set { _CreditCardAmount = value; } }
        public string CashBackAmount { set { m_CashBackAmount = value; } }
        public string DebitCardAmount { set { m_DebitCardAmount = value; } }
        public string DebitCardNumber { set { m_DebitCardNumber = value; } }
        public string PinCode { set { m_PinCode = value; } }
        public string DebitKeySerialNumber { set { m_DebitKeySerialNumber = value; } }
        public string CreditCardNumber { set { _CreditCardNumber = value; } }
        public string ExpirationYear { set { _ExpirationYear = value; } }
        public string ExpirationMonth { set { _ExpirationMonth = value; } }
        public string Track1 { set { _Track1 = value; } }
        public string Track2 { set { _Track2 = value; } }
        public string ZipCode { set { m_ZipCode = value; } }
        public int ReferenceNumber { set { m_ReferenceNumber = value; } }
        public string MerchantID { set { _MerchantID = value; } }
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
        private string m_Address;
        private string _CreditCardAmount;
        private string m_CashBackAmount;
        private string m_DebitCardAmount;
        private string m_DebitCardNumber;
        private string m_PinCode;
        private string m_DebitKeySerialNumber;
        private string _CreditCardNumber;
        private string _ExpirationYear;
        private string _ExpirationMonth;
        private string _Track1;
        private string _Track2;
        private string m_ZipCode;
        private int m_ReferenceNumber;
        private string _MerchantID;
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
        /// Created once in the constructor and shared by all three Process methods.
        /// </summary>
        private SendPmt.clsSendPmt sendPmt = null;

        public CSProcessAchPayments()
        {
            // Starts empty, so reading ResponseString before any Process call yields "" rather
            // than null.
            _ResponseString = "";
            sendPmt = new SendPmt.clsSendPmt();
        }

        #region CREDIT CARD METHODS

        //ACTUALLY PROCESSES THE CREDIT CARD CHARGE
        public void ProcessCreditCardCharge()
        {
            try
            {
                if (sendPmt == null)
                {
                    _ResponseString = "Error Creating Send Payment Object";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("pg_merchant_id="); sb.Append(_MerchantID); sb.Append("\n");
                sb.Append("pg_password="); sb.Append(_Password); sb.Append("\n");
                sb.Append("pg_transaction_type=10"); sb.Append("\n");
                sb.Append("pg_total_amount="); sb.Append(_CreditCardAmount); sb.Append("\n");
                // The entered-by value is taken from the CSCurrentUser instance at send time, not
                // from a property of this class.
                sb.Append("pg_entered_by="); sb.Append(CSCurrentUser.GetInstance().CurrentUserName); sb.Append("\n");

                // Swipe data is sent only when Track1 has at least two characters; otherwise only
                // the keyed card fields below describe the card.
                if ((_Track1 != null) && (_Track1.Length > 1))
                {
                    sb.Append("pg_cc_swipe_data="); sb.Append(_Track1); sb.Append("\n");
                }

                // Explicit first and last names win. CustomerName is parsed only when either one
                // is null or empty.
                if ((_FirstName != null) && (_LastName != null) && !(_FirstName.Length < 1) && !(_LastName.Length < 1))
                {
                    sb.Append("ecom_billto_postal_name_first="); sb.Append(_FirstName); sb.Append("\n");
                    sb.Append("ecom_billto_postal_name_last="); sb.Append(_LastName); sb.Append("\n");
                }
                else
                {
                    // A CustomerName of at least three characters is parsed. If parsing fails, no
                    // billing name lines are written, but the request is still built and sent. A
                    // shorter or null name stops here with "Customers Name not available".
                    if ((_CustomerName != null) && (_CustomerName.Length >= 3))
                    {
                        if (ParseCustomerName() == true)
                        {
                            sb.Append("ecom_billto_postal_name_first="); sb.Append(_FirstName); sb.Append("\n");
                            sb.Append("ecom_billto_postal_name_last="); sb.Append(_LastName); sb.Append("\n");
                        }
                    }
                    else
                    {
                        _ResponseString = "Customers Name not available";
                        return;
                    }
                }

                sb.Append("ecom_payment_card_type=");
                // Maps the display card type to its four-letter code, for example "MASTER CARD" to
                // "MAST". An unmatched type leaves the value empty. A null _CreditCardType throws
                // in CompareTo, and the catch turns that into an "E" response.
                if (_CreditCardType.CompareTo("VISA") == 0) { sb.Append("VISA"); }
                else if (_CreditCardType.CompareTo("MASTER CARD") == 0) { sb.Append("MAST"); }
                else if (_CreditCardType.CompareTo("AMERICAN EXPRESS") == 0) { sb.Append("AMER"); }
                else if (_CreditCardType.CompareTo("DISCOVER CARD") == 0) { sb.Append("DISC"); }
                sb.Append("\n");

                // When ParseCustomerName ran, _CustomerName was trimmed in place, so the card name
                // sent here is the trimmed value.
                sb.Append("ecom_payment_card_name="); sb.Append(_CustomerName); sb.Append("\n");
                sb.Append("ecom_payment_card_number="); sb.Append(_CreditCardNumber); sb.Append("\n");
                sb.Append("ecom_payment_card_expdate_month="); sb.Append(_ExpirationMonth); sb.Append("\n");
                // The year is sent with "20" prefixed, so a two-digit year such as "27" becomes
                // "2027".
                sb.Append("ecom_payment_card_expdate_year="); sb.Append("20"); sb.Append(_ExpirationYear); sb.Append("\n");

                // The verification code is included only when it has three or more characters.
                if ((_CreditCardCode != null) && (_CreditCardCode.Length > 2))
                {
                    sb.Append("ecom_payment_card_verification="); sb.Append(_CreditCardCode); sb.Append("\n");
                }

                sb.Append("endofdata\n");

                // Requests go to the "test" target when the customer ID equals CUSTOMIZED_RESELLER
                // or the program runs as a demo; all others go "live".
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER || CSGlobals.isDemo)
                {
                    _ResponseString = sendPmt.SendPayment(sb.ToString(), "test");
                }
                else _ResponseString = sendPmt.SendPayment(sb.ToString(), "live");
                return;
            }
            catch (Exception ex)
            {

                _ResponseString = "E" + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Sends a card credit. It uses the same field layout as the charge, with "\r\n"
        /// separators, a different type code and no swipe data or verification code.
        /// </summary>
        public void ProcessCreditCardCredit()
        {
            try
            {
                if (sendPmt == null)
                {
                    _ResponseString = "EError Creating Send Payment Object";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("pg_merchant_id="); sb.Append(_MerchantID); sb.Append("\r\n");
                sb.Append("pg_password="); sb.Append(_Password); sb.Append("\r\n");
                sb.Append("pg_transaction_type=13"); sb.Append("\r\n");
                sb.Append("pg_total_amount="); sb.Append(_CreditCardAmount); sb.Append("\r\n");

                // When either name is missing, ParseCustomerName is called without checking
                // CustomerName first. A null CustomerName makes Trim throw inside the parser,
                // which returns false, so the result is "Customers Name not available".
                if (!((_FirstName != null) && (_LastName != null) && !(_FirstName.Length < 1) && !(_LastName.Length < 1)))
                {
                    //Get Customer Name From _CustomerName
                    if (!ParseCustomerName())
                    {
                        _ResponseString = "Customers Name not available";
                        return;
                    }
                }
                // Name lines are always written here, because every path that reaches this point
                // has set both names.
                sb.Append("ecom_billto_postal_name_first="); sb.Append(_FirstName); sb.Append("\r\n");
                sb.Append("ecom_billto_postal_name_last="); sb.Append(_LastName); sb.Append("\r\n");
                
                sb.Append("ecom_payment_card_type=");
                if (_CreditCardType.CompareTo("VISA") == 0) { sb.Append("VISA"); }
                else if (_CreditCardType.CompareTo("MASTER CARD") == 0) { sb.Append("MAST"); }
                else if (_CreditCardType.CompareTo("AMERICAN EXPRESS") == 0) { sb.Append("AMER"); }
                else if (_CreditCardType.CompareTo("DISCOVER CARD") == 0) { sb.Append("DISC"); }
                sb.Append("\r\n");

                sb.Append("ecom_payment_card_name="); sb.Append(_CustomerName); sb.Append("\r\n");
                sb.Append("ecom_payment_card_number="); sb.Append(_CreditCardNumber); sb.Append("\r\n");
                sb.Append("ecom_payment_card_expdate_month="); sb.Append(_ExpirationMonth); sb.Append("\r\n");
                sb.Append("ecom_payment_card_expdate_year="); sb.Append("20"); sb.Append(_ExpirationYear); sb.Append("\r\n");
                
                sb.Append("endofdata\r\n");

                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER || CSGlobals.isDemo)
                    _ResponseString = sendPmt.SendPayment(sb.ToString(), "test");
                else _ResponseString = sendPmt.SendPayment(sb.ToString(), "live");
                return;
            }
            catch (Exception ex)
            {
                _ResponseString = "E" + ex.Message;
                return;
            }
        }
        #endregion

        #region EFT METHODS
        /// <summary>
        /// Sends a bank-account charge: the EFT amount, billing names, then the routing number,
        /// account number and account type as supplied.
        /// </summary>
        public void ProcessEFTCharge()
        {
            try
            {
                if (sendPmt == null)
                {
                    _ResponseString = "EError Creating Send Payment Object";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("pg_merchant_id="); sb.Append(_MerchantID); sb.Append("\r\n");
                sb.Append("pg_password="); sb.Append(_Password); sb.Append("\r\n");
                sb.Append("pg_transaction_type=20"); sb.Append("\r\n");
                sb.Append("pg_total_amount="); sb.Append(_EftAmount); sb.Append("\r\n");

                // The empty branch means supplied first and last names are used unchanged. Only
                // the else path parses CustomerName.
                if ((_FirstName != null) && (_LastName != null) && !(_FirstName.Length < 1) && !(_LastName.Length < 1))
                {
                    
                }
                else
                {
                    // Same three-character minimum as the card charge, but here a failed parse
                    // also stops the request instead of sending it without names.
                    if ((_CustomerName != null) && (_CustomerName.Length >= 3))
                    {
                        if (!ParseCustomerName())
                        {
                            _ResponseString = "Customers Name not available";
                            return;
                        }
                    }
                    else
                    {
                        _ResponseString = "Customers Name not available";
                        return;
                    }
                }
                sb.Append("ecom_billto_postal_name_first="); sb.Append(_FirstName); sb.Append("\r\n");
                sb.Append("ecom_billto_postal_name_last="); sb.Append(_LastName); sb.Append("\r\n");

                // Routing, account and account-type values are passed through as set, with no
                // checks on their format here.
                sb.Append("ecom_payment_check_trn="); sb.Append(_RoutingNumber); sb.Append("\r\n");
                sb.Append("ecom_payment_check_account="); sb.Append(_BankAccountNumber); sb.Append("\r\n");
                sb.Append("ecom_payment_check_account_type="); sb.Append(_BankAccountType); sb.Append("\r\n");

                sb.Append("endofdata\r\n");

                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER || CSGlobals.isDemo)
                    _ResponseString = sendPmt.SendPayment(sb.ToString(), "test");
                else _ResponseString = sendPmt.SendPayment(sb.ToString(), "live");
                return;
            }
            catch (Exception ex)
            {


                _ResponseString = "E" + ex.Message;
                return;
            }
        }

        public void ProcessEFTCredit()
        {

        }
        #endregion


        /// <summary>
        /// Splits _CustomerName into _FirstName and _LastName. Spaces are tried first, giving
        /// "First ... Last" order; slashes are tried next, giving "LAST/FIRST" order. It returns
        /// false and sets both names to "ERROR" when neither split gives two or more parts, or when
        /// an exception occurs.
        /// </summary>
        private bool ParseCustomerName()
        {
            try
            {
                // Trims and stores the name back, so leading or trailing spaces do not add empty
                // parts to the split.
                _CustomerName = _CustomerName.Trim();

                //Check if there is a space in the cardholders name
                string[] names = _CustomerName.Split(new Char[] { ' ' });
                int numParts = names.Length;

                // For example, "John Smith" splits into two parts, giving first "John" and last
                // "Smith".
                if (numParts == 2)
                {
                    _FirstName = names[0];
                    _LastName = names[1];
                }
                else if (numParts > 2)
                {
                    numParts--;
                    _FirstName = names[0];
                    for (int x = 1; x < numParts; x++)
                    {
                        _FirstName += " ";
                        _FirstName += names[x];
                    }

                    _LastName = names[numParts];
                }
                else
                {
                    //See If there is a '/' in the contacts name
                    names = _CustomerName.Split(new Char[] { '/' });
                    numParts = names.Length;

                    if (numParts == 2)
                    {
                        _LastName = names[0];
                        _FirstName = names[1];
                    }
                    else if (numParts > 2)
                    {
                        numParts--;
                        _LastName = names[0];
                        for (int x = 1; x < numParts; x++)
                        {
                            _FirstName += names[x];
                            _FirstName += " ";
                        }
                    }
                    else
                    {
                        // A single word such as "Madonna", with neither a space nor a slash, ends
                        // here.
                        _FirstName = "ERROR";
                        _LastName = "ERROR";
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                _FirstName = "ERROR";
                _LastName = "ERROR";
                return false;
            }
            // Trimming removes the trailing space left by the slash loop and any space kept from
            // empty split parts.
            _FirstName = _FirstName.Trim();
            _LastName = _LastName.Trim();
            return true;
        }

    }
}
