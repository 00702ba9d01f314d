/*
 * Runs card, debit, ACH and refund transactions through whichever payment processor the station's
 * MerchantInfo row selects, and records most attempts in the EFTtransactions and EftRequest
 * tables. Callers set input properties such as amounts, card data or memberAchInformation, call
 * one of the Get… methods, then read the result properties. A typical call loads merchant settings
 * with GetEftSettings while m_MerchantID is still empty, and reserves an EftID with
 * GetReferenceNumber unless the caller supplies one. It then branches on CSGlobals.Processor to a
 * processor helper, copies the helper's results into fields and logs them with PostToEftRequest.
 * GetEftSettings writes CSGlobals, so the processor choice is shared across the process, while a
 * NACHA file is built up on one instance and closed by CompleteNachaFile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
namespace ElreRia
{
    /// <summary>
    /// One instance holds both the inputs and the outputs of its most recent call. Merchant
    /// settings stay loaded for as long as m_MerchantID is non-empty. Result fields such as
    /// m_ApprovedAmount, m_ResultCode and m_Token are only overwritten by branches that assign
    /// them, so a reused instance can carry values over from an earlier call.
    /// </summary>
    public class CSEft
    {
        #region variables
        /// <summary>
        /// Filled from the HttpUri column by GetEftSettings.
        /// </summary>
        string m_HTTPuri;
        /// <summary>
        /// Doubles as the "settings loaded" flag: every public transaction method calls
        /// GetEftSettings only while this is empty. The constructor sets it to "", and GetToken
        /// overwrites it temporarily.
        /// </summary>
        string m_MerchantID;
        string m_MerchantKey;
        string m_ApplicationID;
        /// <summary>
        /// The PWD column. Depending on the processor branch it is used as a transaction folder, a
        /// web ID or a merchant token.
        /// </summary>
        string m_Password;
        string m_ApprovalNumber;
        string m_ResultMessage;
        /// <summary>
        /// The processor token for the current card. GetMembersCreditCardInfo loads it from
        /// VaultID, and it is set again on approval by the branches that receive one.
        /// </summary>
        string m_Token;
        /// <summary>
        /// Stays null until a branch assigns it. If it is still empty when PostToEftRequest runs,
        /// that method fills it with the transaction number or "0". Once filled, it sticks for
        /// later posts on the same instance.
        /// </summary>
        string m_ResultCode;
        /// <summary>
        /// A one-character status code written to both log tables. PostToEftRequest replaces any
        /// null, empty or longer value with "X".
        /// </summary>
        string m_Status;
        /// <summary>
        /// Read only by GetRefundCreditCard, where it chooses a void over a refund.
        /// </summary>
        bool m_DoVoid;
        /// <summary>
        /// Set true only when an XCharge request file was not picked up. It lets a caller tell a
        /// connection problem apart from a denial.
        /// </summary>
        bool m_ConnectionError;
        string m_CreditCardNumber;
        string m_DebitCardNumber;
        string m_CreditCardType;
        string m_CreditCardCode;
        string m_Track1;
        string m_Track2;
        string m_ExpirationDate;
        /// <summary>
        /// The EFTtransactions key for the current transaction. Zero means that no row is reserved
        /// or supplied.
        /// </summary>
        int m_EftID;
        string m_ExpirationMonth;
        string m_ExpirationYear;
        string m_CreditCardAmount;
        string m_DebitCardAmount;
        string _EftAmount;
        string m_CardHolderName;
        string m_CardHolderFirstName;
        string m_CardHolderLastName;
        string m_ZipCode;
        string m_Address;
        string _Email;
        string m_PinCode;
        string m_DebitKeySerialNumber;
        /// <summary>
        /// Filled from the processor's cash-back figure on the debit card path that returns one.
        /// </summary>
        int m_CashBackAmount;
        /// <summary>
        /// The amount string that PostToEftRequest writes to EFTtransactions.Amount. Each public
        /// transaction method copies it from the matching input amount at entry.
        /// </summary>
        string m_TransactionAmount;
        string m_MembersEftType;
        string m_TransactionNumber;
        /// <summary>
        /// An integer produced by CSUtilities.RemoveFormatting or returned by the processor. Most
        /// branches treat zero as "not approved".
        /// </summary>
        int m_ApprovedAmount;
        /// <summary>
        /// Account-type codes, exposed so that callers can fill memberAchInformation.
        /// </summary>
        public static string SAVINGS_ACCOUNT = "S";
        public static string CHECKING_ACCOUNT = "C";
        public static string BUSINESS_CHECKING = "B";
        /// <summary>
        /// Evaluated once, when the type is first initialised. A changed setting therefore takes
        /// effect only after the program restarts.
        /// </summary>
        static readonly string RCMURL = Setting("OpenEdge.RcmUrl", "https://localsystem.paygateway.com:21113/RcmService.svc/");
        const string RCMMETHOD = "Initialize";
        const string QUERYSTRING = "?xl2Parameters=";
        /// <summary>
        /// Set to the processor's CreditCardInfoID, only on approved OPEN_EDGE charges, or to the
        /// CreditCardInfoID of the row read by GetMembersCreditCardInfo.
        /// </summary>
        int m_LinkedTableID;
        string _SaleDescription;
        bool _BatchRequest;
        /// <summary>
        /// Holds the processor's ProcessData on most paths. GetToken stores the returned token here
        /// instead.
        /// </summary>
        string m_ProcessData;
        string m_AquirerReference;
        /// <summary>
        /// Must be loaded, normally through GetMembersBankInformation, before any ACH or bank-token
        /// method runs. Those methods dereference it without a null check.
        /// </summary>
        public MemberAchInformation memberAchInformation = null;
        /// <summary>
        /// Created lazily by the first NACHA ACH approval on this instance and reused by later
        /// ones, so all entries land in one file.
        /// </summary>
        private CSNacha csNacha = null;
        #endregion

        #region propeties
        public string MerchantID { get { return m_MerchantID; } }
        public string Password { get { return m_Password; } }
        public string ApprovalNumber { get { return m_ApprovalNumber; } }
        public string ResultMessage { get { return m_ResultMessage; } }
        public string Token { get { return m_Token; } }

        /// <summary>
        /// A write-only switch that GetRefundCreditCard reads to pick a void instead of a return.
        /// </summary>
        public bool DoVoid
        {
            set { m_DoVoid = value; }
        }
        public bool ConnectionError { get { return m_ConnectionError; } }

        /// <summary>
        /// After a successful OPEN_EDGE, TSYS or PARAGON call, this holds the processor's masked
        /// account number. After GetMembersCreditCardInfo it holds the decrypted stored number.
        /// </summary>
        public string CreditCardNumber
        {
            get { return m_CreditCardNumber; }
            set { m_CreditCardNumber = value; }
        }

        public string DebitCardNumber
        {
            set { m_DebitCardNumber = value; }
        }

        public string CreditCardType
        {
            get { return m_CreditCardType; }
            set { m_CreditCardType = value; }
        }

        public string CreditCardCode
        {
            set { m_CreditCardCode = value; }
        }


        public string Track1
        {
            set { m_Track1 = value; }
        }

        public string Track2
        {
            set { m_Track2 = value; }
        }

        public string ExpirationDate
        {
            get { return m_ExpirationDate; }
            set { m_ExpirationDate = value; }
        }

        public int EftID { get { return m_EftID; } }

        public string ExpirationMonth
        {
            set { m_ExpirationMonth = value; }
        }


        public string ExpirationYear
        {
            set { m_ExpirationYear = value; }
        }


        public string CreditCardAmount
        {
            set { m_CreditCardAmount = value; }
        }


        public string DebitCardAmount
        {
            set { m_DebitCardAmount = value; }
        }

        /// <summary>
        /// The amount for ACH sales and credits. It is sent to the processors as given and, for
        /// NACHA, converted with RemoveFormatting.
        /// </summary>
        public string EftAmount
        {
            set { _EftAmount = value; }
        }

        public string CardHolderName
        {
            get { return m_CardHolderName; }
            set { m_CardHolderName = value; }
        }

        public string CardHolderFirstName
        {
            get { return m_CardHolderFirstName; }
            set { m_CardHolderFirstName = value; }
        }

        public string CardHolderLastName
        {
            get { return m_CardHolderLastName; }
            set { m_CardHolderLastName = value; }
        }

        public string ZipCode
        {
            get { return m_ZipCode; }
            set { m_ZipCode = value; }
        }
        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        public string PinCode
        {
            set { m_PinCode = value; }
        }

        public string DebitKeySerialNumber
        {
            set { m_DebitKeySerialNumber = value; }
        }

        public int CashBackAmount
        {
            get { return m_CashBackAmount; }
            set { m_CashBackAmount = value; }
        }

        /// <summary>
        /// Set by GetMembersCreditCardInfo and GetMembersDefaultDeliveryMethod.
        /// </summary>
        public string MembersEftType { get { return m_MembersEftType; } }

        /// <summary>
        /// The processor reference, EftID or other number that PostToEftRequest writes to
        /// EFTtransactions.TransactionNumber.
        /// </summary>
        public string TransactionNumber { get { return m_TransactionNumber; } }

        public int ApprovedAmount { get { return m_ApprovedAmount; } }

        public int LinkedTableID { get { return m_LinkedTableID; } }
        public string SaleDescription
        {
            set { _SaleDescription = value; }
        }
        public bool BatchRequest
        {
            set { _BatchRequest = value; }
        }
        public string AquirerReference { get { return m_AquirerReference; } }
        #endregion
	
        /// <summary>
        /// A processor's address or folder: the program's setting of that name (appSettings of its
        /// .config, as SendPmt reads SendPmt.LiveUrl), else the written value.
        /// </summary>
        public static string Setting(string name, string writtenValue)
        {
            // A key that is missing from appSettings returns null here, so the written value is
            // used instead. A value of only spaces is not empty and is returned unchanged.
            string value = System.Configuration.ConfigurationManager.AppSettings[name];
            return string.IsNullOrEmpty(value) ? writtenValue : value;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CSEft()
        {
            // An empty merchant ID makes the first transaction call load settings. A failed status
            // is the default for any post made before a branch sets one.
            m_MerchantID = "";
            m_Status = CSConstants.EFT_STATUS_FAILED;
            m_CardHolderName = "";
            m_DoVoid = false;
            _BatchRequest = false;
            m_ProcessData = string.Empty;
            m_AquirerReference = string.Empty;
        }

        /// <summary>
        /// This function is called to get credit card approval
        /// </summary>
        /// <returns>Returns true if credit card is approved</returns>
        public bool GetApprovalCreditCard(int eftID, string token)
        {
            // The amount to log is fixed here, before any branch runs. A rejection is therefore
            // still logged with the requested amount.
            m_TransactionAmount = m_CreditCardAmount;
            m_ConnectionError = false;
            // Settings are loaded for card traffic only when this instance has not loaded them
            // yet.
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    m_ApprovedAmount = 0;
                    return false;
                }
            }
            // Zero asks for a new EFTtransactions row. Any other value reuses the caller's row, so
            // a retry can be logged against the same EftID.
            if (eftID == 0)
            {
                GetReferenceNumber();
                if (m_EftID == 0)
                {
                    m_ResultMessage = "There was a problem obtaining information from the database";
                    m_ApprovedAmount = 0;
                    return false;
                }
            }
            else {
                m_EftID = eftID;
            }
            // A name must be longer than three characters before it is split, and it is split only
            // when no last name is set. The result of ParseCustomerName is not checked, so a
            // failed split leaves both name parts empty.
            if ((m_CardHolderName != null) && (m_CardHolderName.Length > 3))
            {
                
                if ((m_CardHolderLastName == null) || (m_CardHolderLastName.Length < 1))
                {
                    ParseCustomerName();
                }
            }
            // The demo and customised-system path logs a failed status with a fixed approval
            // number. It returns false without contacting any processor.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM || CSGlobals.isDemo)
            {
                m_ResultMessage = "DENIED";
                m_ResultMessage += "DEMO";
                m_ApprovalNumber = "12345";
                m_Status = CSConstants.EFT_STATUS_FAILED;
                m_TransactionNumber = m_EftID.ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                m_ApprovedAmount = 0;
                return false;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_XCHARGE || CSGlobals.Processor == CSConstants.PROCESSOR_TALROLIX)
            {
                try
                {
                    if ((m_ExpirationDate != null) && (m_ExpirationDate.Length > 1))
                    {
                        DateTime testDate = CSUtilities.MakeDateFromInt(CSUtilities.RemoveFormatting(m_ExpirationDate));
                        testDate = testDate.AddMonths(1);
                        if (testDate < DateTime.Today)
                        {
                            m_ResultMessage = "EXPIRED";
                            m_ApprovalNumber = "";
                            m_Status = CSConstants.EFT_STATUS_FAILED;
                            m_TransactionNumber = m_EftID.ToString();
                            PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                            m_ApprovedAmount = 0;
                            return false;
                        }
                    }
                }
                catch (Exception err)
                {
                    m_ResultMessage = "ERROR PARSING EXPIRATION DATE";
                    m_ApprovedAmount = 0;
                    return false;
                }
            }
            // This is a new if rather than an else if, so after the expiry check the XCHARGE and
            // TALROLIX cases fall through to their own branches below.
            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                // For OPEN_EDGE, the helper gets the amount as an integer, the charge log type and
                // the EftID. Approval is judged only by a non-zero ApprovedAmount, not by a result
                // code.
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(m_CreditCardAmount), CSConstants.LOG_TRANSACTION_CHARGE, m_EftID);
                processPayment.ProcessCreditCard(token);
                m_CreditCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                m_TransactionNumber = processPayment.AquirerReference;
                if (m_ApprovedAmount == 0)
                {
                    m_ApprovalNumber = string.Empty;
                    m_ApprovedAmount = 0;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_ResultMessage = processPayment.ResultMsg;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    // The linked card row is taken only on approval. The token is copied after the
                    // post, which does not use it.
                    m_LinkedTableID = processPayment.CreditCardInfoID;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    m_Token = processPayment.Token;
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                // The same helper is used for TSYS and PARAGON. The expiry date is passed only
                // when a token is supplied, and the address and name parts always are.
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(m_CreditCardAmount), CSConstants.LOG_TRANSACTION_CHARGE, m_EftID);
                if ((token != null) && (token.Length > 0))
                    processPayment.ExpirationDate = m_ExpirationDate;
                processPayment.Address = Address;
                processPayment.ZipCode = ZipCode;
                processPayment.CardHolderFirstName = m_CardHolderFirstName;
                processPayment.CardHolderLastName = m_CardHolderLastName;
                processPayment.ProcessCreditCard(token);
                m_CreditCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                m_TransactionNumber = processPayment.AquirerReference;
                if (m_ApprovedAmount != 0)
                {
                    m_Token = processPayment.Token;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = processPayment.AquirerReference;
                    m_ApprovedAmount = processPayment.ApprovedAmount;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
                else
                {
                    m_Token = string.Empty;
                    m_ApprovalNumber = string.Empty;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    // On rejection the logged transaction number switches from AquirerReference to
                    // the merchant transaction ID.
                    m_TransactionNumber = processPayment.MerchantTransactionID;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_XCHARGE)
            {
                // For XCHARGE, the stored card number is decrypted and the PWD value is used as
                // the transaction folder. The EftID serves as the reference number.
                CSProcessXCharge proccess = new CSProcessXCharge();
                proccess.BatchRequest = _BatchRequest;
                proccess.CreditCardCode = m_CreditCardCode;
                proccess.Address = m_Address;
                proccess.CreditCardAmount = m_CreditCardAmount;
                proccess.CreditCardNumber = CSUtilities.DecryptCreditCardNumber(m_CreditCardNumber);
                proccess.ExpirationYear = m_ExpirationYear;
                proccess.Track1 = m_Track1;
                proccess.Track2 = m_Track2;
                // A ZIP code is sent only when it has five or more characters; shorter values are
                // left off the request.
                if ((m_ZipCode != null) && (m_ZipCode.Length > 4))
                {
                    proccess.ZipCode = m_ZipCode;
                }

                proccess.ExpirationMonth = m_ExpirationMonth;
                proccess.ReferenceNumber = m_EftID;
                proccess.TransFolder = m_Password;
                proccess.ProcessCreditCardCharge();
                ParseResponse parse = new ParseResponse();
                parse.ParseXMLResponseXCharge(proccess.ResponseString);
                // The XML response counts as approved only when its code is "T". The approved
                // amount is then taken from the requested amount, because the response is not
                // consulted for it.
                if (parse.ResponseCode != "T")
                {
                    m_ApprovedAmount = 0;
                    m_ResultMessage = "DENIED\n";
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    // A request file that was never picked up is reported through ConnectionError
                    // as well as by the false return.
                    if (proccess.FileWasPickedUp == false)
                    {
                        m_ConnectionError = true;
                    }
                    return false;
                }
                else
                {
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(m_CreditCardAmount);
                    m_ResultMessage = "APPROVED";
                    m_ResultMessage += parse.ResultMessage;
                    m_ApprovalNumber = parse.ApprovalNumber;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_CAYAN)
            {
                // The PROCESSOR_CAYAN branch calls PostToEftRequest on neither outcome, so the
                // reserved row keeps its placeholder values. The logged transaction number would
                // be "0".
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(m_CreditCardAmount), CSConstants.LOG_TRANSACTION_CHARGE, m_EftID);
                processPayment.ProcessCreditCard(token);
                ParseResponse parse = new ParseResponse();
                m_TransactionNumber = "0";
                m_ApprovedAmount = processPayment.ApprovedAmount;
                m_ResultMessage = processPayment.ResultMsg;
                if (m_ApprovedAmount == 0)
                {
                    m_ApprovalNumber = string.Empty;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    return false;
                }
                m_ApprovalNumber = processPayment.ApprovalCode;
                m_Status = CSConstants.EFT_STATUS_COMPLETE;
                m_Token = processPayment.Token;
                return true;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TALROLIX)
            {
                // For TALROLIX, the card number is passed as held, with no DecryptCreditCardNumber
                // call, and the EftID text serves as the invoice number.
                CSProcessTalroLix talroLix = new CSProcessTalroLix();
                talroLix.CreditCardNumber = m_CreditCardNumber;
                talroLix.ExpirationMonth = m_ExpirationMonth;
                talroLix.ExpirationYear = m_ExpirationYear;
                talroLix.CreditCardAmount = m_CreditCardAmount;
                talroLix.TrackTwoData = m_Track2;
                talroLix.Address = m_Address;
                talroLix.ZipCode = m_ZipCode;
                talroLix.InvoiceNumber = m_EftID.ToString();
                talroLix.ProcessCreditCardPayment();
                m_ResultMessage = talroLix.ResultMessage;
                m_TransactionNumber = talroLix.ReferenceNumber;
                m_ApprovalNumber = talroLix.ApprovalCode;
                // TalroLix returns a plain approved flag. The approved amount is taken
                // to be the full requested amount.
                if (talroLix.Approved)
                {
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(m_CreditCardAmount);
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
                else
                {
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_ApprovedAmount = 0;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
            }
            else
            {
                // Any other processor returns false with no message, no post and no change to
                // m_ResultMessage.
                return false;
            }
        }

        /// <summary>
        /// This fuction is called to get debit card approval
        /// </summary>
        /// <returns>Returns true if Debit Card is approved</returns>
        public bool GetApprovalDebitCard(int referenceNumber, string token)
        {
            // Debit uses the debit amount both for logging and for every processor request below.
            m_TransactionAmount = m_DebitCardAmount;
            m_ConnectionError = false;
            if (m_MerchantID.Length <= 0)
            {
                bool getEftSettings = false;
                // Canadian stations load the MerchantInfo row whose EftType matches
                // EFT_REQUEST_TYPE_NACHA. All other stations load the credit card row.
                if (CSGlobals.ProcessorRegion == CSConstants.EFT_REGION_CANADA)
                    getEftSettings = GetEftSettings(CSConstants.EFT_REQUEST_TYPE_NACHA);
                else
                    getEftSettings = GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD);

                if (!getEftSettings)
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    m_ApprovedAmount = 0;
                    return false;
                }
            }
            if (referenceNumber == 0)
            {
                GetReferenceNumber();
                if (m_EftID == 0)
                {
                    m_ResultMessage = "There was a problem obtaining information from the database";
                    m_ApprovedAmount = 0;
                    return false;
                }
            }
            else {
                m_EftID = referenceNumber;
            }
            // In demo mode a failed status is logged and ApprovedAmount is zero, yet the method
            // returns true.
            if (CSGlobals.isDemo)
            {
                m_ResultMessage = "DEMO";
                m_ResultMessage += "DEMO";
                m_ApprovalNumber = "DEMO";
                m_Status = CSConstants.EFT_STATUS_FAILED;
                m_TransactionNumber = m_EftID.ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                m_ApprovedAmount = 0;
                return true;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                // This mirrors the OPEN_EDGE credit branch, with the debit log type. It also
                // copies back the cash-back amount the processor reports.
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(m_DebitCardAmount), CSConstants.LOG_TRANSACTION_DEBIT_CHARGE, m_EftID);
                processPayment.ProcessCreditCard(token);
                m_CreditCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                m_TransactionNumber = processPayment.AquirerReference;
                m_CashBackAmount = processPayment.CashBackAmount;
                if (m_ApprovedAmount == 0)
                {
                    m_ApprovalNumber = string.Empty;
                    m_ApprovedAmount = 0;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_ResultMessage = processPayment.ResultMsg;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_LinkedTableID = processPayment.CreditCardInfoID;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    m_Token = processPayment.Token;
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                // TSYS and PARAGON debit sends no token. The masked number goes into
                // m_DebitCardNumber, and the approval message is built locally from the approval
                // code.
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(m_DebitCardAmount), CSConstants.LOG_TRANSACTION_DEBIT_CHARGE, m_EftID);
                processPayment.ProcessDebitCard();
                m_DebitCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                m_TransactionNumber = processPayment.AquirerReference;
                if (m_ApprovedAmount != 0)
                {
                    m_Token = processPayment.Token;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultMessage = "APPROVED\r\nApproval Code: " + m_ApprovalNumber;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = processPayment.AquirerReference;
                    m_ApprovedAmount = processPayment.ApprovedAmount;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
                else
                {
                    m_Token = string.Empty;
                    m_ApprovalNumber = string.Empty;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = processPayment.MerchantTransactionID;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_XCHARGE)
            {
                // XCHARGE debit sends both the card and debit amount fields, the PIN and the key
                // serial number. Its plain-text response is approved only on code "Y".
                CSProcessXCharge proccess = new CSProcessXCharge();
                proccess.CreditCardCode = m_CreditCardCode;
                proccess.Address = m_Address;
                proccess.CreditCardAmount = m_CreditCardAmount;
                proccess.DebitCardNumber = CSUtilities.DecryptCreditCardNumber(m_DebitCardNumber);
                proccess.ExpirationYear = m_ExpirationYear;
                proccess.Track1 = m_Track1;
                proccess.Track2 = m_Track2;
                if ((m_ZipCode != null) && (m_ZipCode.Length > 4))
                {
                    proccess.ZipCode = m_ZipCode;
                }

                proccess.ExpirationMonth = m_ExpirationMonth;
                proccess.ReferenceNumber = m_EftID;
                proccess.DebitCardAmount = m_DebitCardAmount;
                proccess.DebitKeySerialNumber = m_DebitKeySerialNumber;
                proccess.PinCode = m_PinCode;
                proccess.ProcessDebitCardCharge();
                ParseResponse parse = new ParseResponse();
                parse.ParseResponseXCharge(proccess.ResponseString);
                if (parse.ResponseCode != "Y")
                {
                    m_ResultMessage = "DENIED\n";
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    m_ApprovedAmount = 0;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    if (proccess.FileWasPickedUp == false)
                    {
                        m_ConnectionError = true;
                    }
                    return false;
                }
                else
                {
                    m_ResultMessage = "APPROVED";
                    m_ResultMessage += parse.ResultMessage;
                    // On approval the approval number is set to the response's result message
                    // text.
                    m_ApprovalNumber = parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(m_DebitCardAmount);
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// This function is called to get electronic fund transfer approval
        /// </summary>
        /// <returns></returns>
        public bool GetAchApproval(int referenceNumber, string token)
        {
            // ACH sales log and send EftAmount.
            m_TransactionAmount = _EftAmount;
            m_ConnectionError = false;
            // The bank-transfer merchant row is tried first. The NACHA-file row is tried only if
            // that lookup fails, and the method fails only when both lookups fail.
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_TYPE_BANK_TRANSFER))
                {
                    if (!(GetEftSettings(CSConstants.EFT_TYPE_NACHA_FILE)))
                    {
                        m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                        return false;
                    }
                }
            }
            if (referenceNumber == 0)
            {
                GetReferenceNumber();
                if (m_EftID == 0)
                {
                    m_ResultMessage = "There was a problem obtaining information from the database";
                    return false;
                }
            }
            else {
                m_EftID = referenceNumber;
            }
            // The demo path logs a failed status but returns true, and ApprovedAmount is left
            // unchanged.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM || CSGlobals.isDemo)
            {
                m_ResultMessage = "DENIED";
                m_ResultMessage += " DEMO";
                m_ApprovalNumber = "12345";
                m_Status = CSConstants.EFT_STATUS_FAILED;
                m_TransactionNumber = m_EftID.ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                return true;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                // ProcessACH reads the account, routing number and name from memberAchInformation,
                // so GetMembersBankInformation must have run first.
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(_EftAmount), 14, m_EftID);
                processPayment.ProcessACH(this.memberAchInformation);
                m_ResultMessage = processPayment.ResultMsg;
                // The message falls back to the raw Response when ResultMsg is empty. It then
                // gains the approval code if that has more than one character, or else any error
                // message of that length. For example, "OK" with code "A1" becomes "OK\nApproval
                // Code: A1".
                if ((m_ResultMessage == null) || (m_ResultMessage.Length == 0))
                    m_ResultMessage = processPayment.Response;
                if ((processPayment.ApprovalCode != null) && (processPayment.ApprovalCode.Length > 1))
                    m_ResultMessage = m_ResultMessage + "\nApproval Code: " + processPayment.ApprovalCode;
                else
                {
                    if ((processPayment.ErrorMessage != null) && (processPayment.ErrorMessage.Length > 1))
                    {
                        m_ResultMessage = m_ResultMessage + "\n" + processPayment.ErrorMessage;
                    }
                }

                // A zero approved amount replaces the composed message with "FAILED" plus the raw
                // Response. ApprovedAmount is not reset on this path.
                if (processPayment.ApprovedAmount == 0)
                {
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    m_ResultMessage = "FAILED\n" + processPayment.Response;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_ApprovedAmount = processPayment.ApprovedAmount;
                    m_AquirerReference = processPayment.AquirerReference;
                    // The approved ACH transaction number is the processor's TaskID, not its
                    // acquirer reference.
                    m_TransactionNumber = processPayment.TaskID;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                // ProcessOpenEdgeRequest writes its results into the ParseResponse passed to its
                // constructor, so the results below are read from parse after ProcessAch returns.
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                openEdge.TableID = memberAchInformation.BankInfoID.ToString();
                if (!openEdge.ProcessAch("CHECKSALE", memberAchInformation.AccountNumber, memberAchInformation.RoutingNumber, this._EftAmount, memberAchInformation.FirstName + ' ' + memberAchInformation.LastName, token))
                {
                    m_ResultMessage = openEdge.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    // When ProcessAch succeeds, the status is logged as complete before ResultCode
                    // is checked. A non-"0" code therefore returns false even though a complete
                    // status has been logged.
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(parse.TransactionAmount);
                    m_ResultMessage = parse.ResultMessage;
                    m_AquirerReference = parse.ReferenceNumber;
                    m_TransactionNumber = parse.ReferenceNumber;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_ApprovalNumber = parse.ApprovalNumber;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    if (parse.ResultCode == "0")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_XCHARGE)
            {
                // XCHARGE ACH sends the account holder's full name and account type, and the PWD
                // value as the transaction folder. Only a "T" response counts as approved.
                CSProcessXCharge proccess = new CSProcessXCharge();
                proccess.BatchRequest = _BatchRequest;
                proccess.AchAmount = _EftAmount;
                proccess.BankAccountNumber = memberAchInformation.AccountNumber;
                proccess.AccountName = memberAchInformation.FirstName + " " + memberAchInformation.LastName;
                proccess.TransFolder = m_Password;
                proccess.RoutingNumber = memberAchInformation.RoutingNumber;
                proccess.BankAccountType = memberAchInformation.AccountType;
                proccess.ReferenceNumber = m_EftID;
                proccess.ProcessACH(true);
                ParseResponse parse = new ParseResponse();
                parse.ParseXMLResponseXCharge(proccess.ResponseString);
                if (parse.ResponseCode != "T")
                {
                    m_ResultMessage = "DENIED\n";
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    m_ApprovedAmount = 0;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    if (proccess.FileWasPickedUp == false)
                    {
                        m_ConnectionError = true;
                    }
                    return false;
                }
                else
                {
                    m_ResultMessage = "APPROVED";
                    m_ResultMessage += parse.ResultMessage;
                    m_ApprovalNumber = parse.ResultMessage;
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(_EftAmount);
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(_EftAmount);
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                // "A01" is the only response code this branch accepts as approval. Both outcomes
                // store the code in m_ResultCode, so the log records the code rather than the
                // transaction number.
                ParseResponse parse = new ParseResponse();
                if (parse.ResponseCode.CompareTo("A01") == 0)
                {
                    m_ResultMessage = "APPROVED";
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(_EftAmount);
                    m_ResultMessage += parse.ResultMessage;
                    m_ApprovalNumber = parse.ApprovalNumber;
                    m_ResultCode = parse.ResponseCode;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
                else
                {
                    m_ResultMessage = "DENIED\n";
                    m_ApprovedAmount = 0;
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    m_ResultCode = parse.ResponseCode;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_NACHA_FILE)
            {
                // The file header is built only on the first NACHA approval made by this instance.
                // Later approvals skip straight to adding their entry.
                if (csNacha == null)
                {
                    csNacha = new CSNacha();
                    int intDate = CSUtilities.GetDate(DateTime.Now);
                    string fileCreationDate = intDate.ToString();
                    // The date integer's text keeps six characters starting at index 2. The time
                    // is zero-padded to six digits and cut to four, so a time value of 93015
                    // becomes "093015" and then "0930".
                    fileCreationDate = fileCreationDate.Substring(2, 6);
                    int intTime = CSUtilities.GetTime(DateTime.Now);
                    string fileCreationTime = intTime.ToString();
                    fileCreationTime = fileCreationTime.PadLeft(6, '0');
                    fileCreationTime = fileCreationTime.Substring(0, 4);
                    StringBuilder StoreNacha = new StringBuilder();
                    // A NachaFile row with zero totals is inserted, then every row with the same
                    // creation date is read back. The count picks the file ID modifier, so the
                    // third file of a day gives rowCount 3 and "C".
                    StoreNacha.Append("Insert into NachaFile (CreationDate,CreationTime,TotalRecords,TotalDebit,TotalCredit) VALUES('");
                    StoreNacha.Append(fileCreationDate);
                    StoreNacha.Append("','");
                    StoreNacha.Append(fileCreationTime);
                    StoreNacha.Append("',0,0,0)");
                    CSUtilities.IssueNonQuery(StoreNacha.ToString());
                    StoreNacha.Remove(0, StoreNacha.Length);
                    StoreNacha.Append("Select * from NachaFile Where CreationDate = '");
                    StoreNacha.Append(fileCreationDate);
                    StoreNacha.Append("'");
                    DataSet TempDataSet = CSUtilities.GetDataSet("nach file", StoreNacha.ToString());
                    if ((TempDataSet != null) && (TempDataSet.Tables[0].Rows.Count > 0))
                    {
                        int rowCount = TempDataSet.Tables[0].Rows.Count;
                        string[] fileIdModifier = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                        csNacha.FileIdModifier = fileIdModifier[rowCount - 1];
                        // The NachaFileID of the last returned row becomes the reference code,
                        // zero-padded to eight digits; for example, 57 becomes "00000057". With no
                        // rows, neither the modifier nor the reference code is set.
                        String RefNum = TempDataSet.Tables[0].Rows[rowCount - 1]["NachaFileID"].ToString();
                        csNacha.ReferenceCode = RefNum.PadLeft(8, '0');
                    }
                    StringBuilder Sql = new StringBuilder();
                    Sql.Append("Select * from NachaInformation WHERE ClubID = ");
                    Sql.Append(CSGlobals.ClubID);
                    DataSet SecondDataSet = CSUtilities.GetDataSet("nacha info", Sql.ToString());
                    // These single-space defaults are used when the club has no NachaInformation
                    // row, and then go through the same padding below.
                    string destinationRoutingNumber = " ";
                    string destinationBankName = " ";
                    string clubRoutingNumber = " ";
                    string clubBankName = " ";
                    string clubIdNumber = " ";
                    string clubAccountNumber = " ";
                    string clubBusinessName = " ";
                    string ClubName = CSGlobals.ClubName;
                    bool RequiresOffset = false;
                    if ((SecondDataSet != null) && (SecondDataSet.Tables[0].Rows.Count > 0))
                    {
                        destinationRoutingNumber = SecondDataSet.Tables[0].Rows[0]["DestinationRoutingNumber"].ToString();
                        destinationBankName = SecondDataSet.Tables[0].Rows[0]["DestinationBankName"].ToString();
                        clubRoutingNumber = SecondDataSet.Tables[0].Rows[0]["ClubRoutingNumber"].ToString();
                        clubBankName = SecondDataSet.Tables[0].Rows[0]["ClubBankName"].ToString();
                        clubIdNumber = SecondDataSet.Tables[0].Rows[0]["ClubIDNumber"].ToString();
                        clubAccountNumber = SecondDataSet.Tables[0].Rows[0]["ClubAccountNumber"].ToString();
                        clubBusinessName = SecondDataSet.Tables[0].Rows[0]["ClubBusinessName"].ToString();
                        try
                        {
                            // A failed cast or a missing column is swallowed, which leaves the
                            // offset flag false.
                            int requiresOffset = (int)SecondDataSet.Tables[0].Rows[0]["BankRequiresOffset"];
                            if (requiresOffset > 0)
                                RequiresOffset = true;
                        }
                        catch (Exception err) { }
                    }
                    csNacha.FileCreationDate = fileCreationDate;
                    csNacha.FileCreationTime = fileCreationTime;
                    // These are fixed-width fields. Routing numbers are left-padded to 10 with
                    // spaces, and bank and business names are cut to 23 and right-padded. The ID
                    // is padded to 10 and the account to 17. The club name is cut to 16 but not
                    // padded.
                    csNacha.DestinationBankRoutingNumber = destinationRoutingNumber.PadLeft(10, ' ');
                    if (destinationBankName.Length > 23)
                        destinationBankName = destinationBankName.Substring(0, 23);
                    csNacha.DestinationBankName = destinationBankName.PadRight(23, ' ');
                    csNacha.ClubRoutingNumber = clubRoutingNumber.PadLeft(10, ' ');
                    if (clubBankName.Length > 23)
                        clubBankName = clubBankName.Substring(0, 23);
                    csNacha.ClubBankName = clubBankName.PadRight(23, ' ');
                    csNacha.ClubIdNumber = clubIdNumber.PadRight(10, ' ');
                    csNacha.ClubAccountNumber = clubAccountNumber.PadRight(17, ' ');
                    if (clubBusinessName.Length > 23)
                        clubBusinessName = clubBusinessName.Substring(0, 23);
                    csNacha.ClubBusinessName = clubBusinessName.PadRight(23, ' ');
                    if (ClubName.Length > 16)
                        ClubName = ClubName.Substring(0, 16);
                    csNacha.ClubName = ClubName;
                    csNacha.RequiresOffsetRecord = RequiresOffset;
                    // InitMembers runs only after every header field has been assigned.
                    csNacha.InitMembers();

                }
                // A file that could not be started takes no entries.
                if (csNacha.ErrorMessage != null)
                {
                    m_ResultMessage = csNacha.ErrorMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                // Over-long routing and account numbers are truncated on memberAchInformation
                // itself, so the caller's object keeps the shortened values after this call.
                if (memberAchInformation.RoutingNumber.Length > 9)
                    memberAchInformation.RoutingNumber = memberAchInformation.RoutingNumber.Substring(0, 9);
                csNacha.CustomersRoutingNumber = memberAchInformation.RoutingNumber.PadLeft(9, ' ');
                if (memberAchInformation.AccountNumber.Length > 17)
                    memberAchInformation.AccountNumber = memberAchInformation.AccountNumber.Substring(0, 17);
                csNacha.CustomersAccountNumber = memberAchInformation.AccountNumber.PadRight(17, ' ');
                // The amount becomes an integer left-padded with zeros to ten characters, so 2500
                // gives "0000002500". The EftID is right-padded to 15 and the name is cut or
                // padded to 22.
                csNacha.AmountOfTransaction = CSUtilities.RemoveFormatting(_EftAmount).ToString().PadLeft(10, '0');
                csNacha.ReferenceNumber = m_EftID.ToString().PadRight(15, ' ');
                string FullName = memberAchInformation.FirstName + " " + memberAchInformation.LastName;
                if (FullName.Length > 22)
                    FullName = FullName.Substring(0, 22);
                csNacha.CustomersName = FullName.PadRight(22, ' ');
                // Each approval appends one entry to the open file. Nothing goes to a processor,
                // so the result is always reported as complete.
                csNacha.PrintPpdRecord(memberAchInformation.AccountType);
                m_ApprovalNumber = "NACHA";
                m_ResultMessage = "Nacha File Created";
                m_Status = CSConstants.EFT_STATUS_COMPLETE;
                // The logged transaction number is the current date integer, not the EftID.
                m_TransactionNumber = CSUtilities.GetDate(DateTime.Now).ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                return true;
            }
            else
            {
                // Any other processor leaves the reserved row unlogged.
                m_ResultMessage = "Processor not found for this transaction";
                return false;
            }
        }

        /// <summary>
        /// This function is called to apprve an ach Credit
        /// </summary>
        /// <returns>Returns true if ACH has been approved</returns>
        public bool GetACHCredit(string token)
        {
            // ACH credits always reserve a new EftID. Unlike the sale path, they do not reset
            // ConnectionError.
            m_TransactionAmount = _EftAmount;
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_REQUEST_TYPE_NACHA))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return false;
                }
            }
            GetReferenceNumber();
            if (m_EftID == 0)
            {
                m_ResultMessage = "There was a problem obtaining information from the database";
                return false;
            }
            else if (CSGlobals.isDemo)
            {
                m_ResultMessage = "DEMO";
                m_ResultMessage += "DEMO";
                m_ApprovalNumber = "DEMO";
                m_Status = CSConstants.EFT_STATUS_FAILED;
                m_TransactionNumber = m_EftID.ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                return true;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                // OPEN_EDGE credits send CHECKCREDIT with the bank details. The account holder's
                // name is also stored as the cardholder name.
                ParseResponse ccParse = new ParseResponse();
                ProcessOpenEdgeRequest ccRequest = new ProcessOpenEdgeRequest(ccParse);
                ccRequest.TableID = memberAchInformation.BankInfoID.ToString();
                m_CardHolderName = memberAchInformation.FirstName + " " + memberAchInformation.LastName;
                if (!ccRequest.ProcessAch("CHECKCREDIT", memberAchInformation.AccountNumber, memberAchInformation.RoutingNumber, this._EftAmount, m_CardHolderName, token))
                {
                    m_ResultMessage = ccRequest.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    // A failed request is logged with the NACHA request type, while a successful
                    // one below is logged as EFT.
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_NACHA);
                    return false;
                }
                else
                {
                    m_AquirerReference = ccParse.ReferenceNumber;
                    m_TransactionNumber = ccParse.ReferenceNumber;
                    m_ResultMessage = ccRequest.ResultMsg;
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(ccParse.TransactionAmount);
                    m_ApprovalNumber = ccParse.ApprovalNumber;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_ResultCode = ccParse.ResultCode;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    // The status is logged as complete before this check, so a non-"0" result code
                    // returns false after a complete row has been written.
                    if (ccParse.ResultCode != "0")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
            {
                if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
                {
                    // The request fields come from memberAchInformation, so
                    // GetMembersBankInformation must have run first.
                    ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(_EftAmount), 15, m_EftID);
                    processPayment.ProcessACH(memberAchInformation);
                    m_ResultMessage = processPayment.ResultMsg;
                    if ((m_ResultMessage == null) || (m_ResultMessage.Length == 0))
                        m_ResultMessage = processPayment.Response;
                    // The approval code is appended only when it has more than two characters.
                    if ((processPayment.ApprovalCode != null) && (processPayment.ApprovalCode.Length > 2))
                        m_ResultMessage = m_ResultMessage + "\nApproval Code: " + processPayment.ApprovalCode;
                    if (processPayment.ApprovedAmount == 0)
                    {
                        m_Status = CSConstants.EFT_STATUS_FAILED;
                        if ((m_ResultMessage == null) || (m_ResultMessage.Length == 0))
                            m_ResultMessage = "FAILED" + processPayment.Response;
                    }
                    else
                    {
                        m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    }
                    m_AquirerReference = processPayment.AquirerReference;
                    m_TransactionNumber = processPayment.AquirerReference;
                    // The raw ResultMsg overwrites the message composed above before posting. The
                    // raw Response is stored as the result code that gets logged.
                    m_ResultMessage = processPayment.ResultMsg;
                    m_ApprovedAmount = processPayment.ApprovedAmount;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultCode = processPayment.Response;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return processPayment.ApprovedAmount != 0;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                //ACH payments are not supported for Paragon
                m_ResultMessage = "This Processor Does Not Process ACH Payments";
                return false;
            }
            // Every other processor, XCHARGE and NACHA file included, ends here without posting.
            m_ResultMessage = "PROCESSOR NOT FOUND";
            return false;
        }

        /// <summary>
        /// Get the EFT values for the MemberMultiBranch
        /// </summary>
        /// <returns></returns>
        public bool GetEftSettings(int eftType)
        {
            int allowCashBack = 0;
            // Rows with an ApplicationID of '0' are deleted before the lookup. The application ID
            // defaults to the program's version string in case no row is found.
            CSUtilities.IssueNonQuery("Delete From MerchantInfo Where ApplicationID = '0'");
            m_ApplicationID = "ElreRiaV" + CSConstants.VERSION_ID;
            // Only rows for this club and station whose EftType matches the request or
            // EFT_TYPE_ALL are selected. When several rows match, the first returned is used.
            string sql = "SELECT * FROM MerchantInfo WHERE ClubID = ";
            sql += CSGlobals.ClubID;
            sql += " AND Station = ";
            sql += CSGlobals.StationID;
            sql += " AND (EftType = ";
            sql += eftType.ToString();
            sql += " OR eftType = ";
            sql += CSConstants.EFT_TYPE_ALL.ToString();
            sql += ")";

            DataSet dbDataSet = CSUtilities.GetDataSet("eft", sql);
            if ((dbDataSet != null) && (dbDataSet.Tables[0].Rows.Count > 0))
            {
                m_HTTPuri = dbDataSet.Tables[0].Rows[0]["HttpUri"].ToString();
                m_MerchantID = dbDataSet.Tables[0].Rows[0]["StoreID"].ToString();
                m_MerchantKey = dbDataSet.Tables[0].Rows[0]["StoreKey"].ToString();
                m_ApplicationID = dbDataSet.Tables[0].Rows[0]["ApplicationID"].ToString();
                m_Password = dbDataSet.Tables[0].Rows[0]["PWD"].ToString();
                // This cast sits outside the try below, so a value in AllowCashBack that is not an
                // int throws to the caller.
                allowCashBack = (int)dbDataSet.Tables[0].Rows[0]["AllowCashBack"];

                string applicationID = dbDataSet.Tables[0].Rows[0]["ApplicationID"].ToString();
                string processorId = "0";
                string versionNumber = "0";
                // The first character of ApplicationID names the processor and the rest is kept as
                // the version; "3123", for example, splits into "3" and "123". Only a processor
                // constant whose text is one character can match.
                if (applicationID.Length > 1)
                {
                    processorId = applicationID.Substring(0, 1);
                    versionNumber = applicationID.Substring(1, applicationID.Length - 1);
                }

                if (applicationID == "0")
                {
                    CSGlobals.Processor = CSConstants.PROCESSOR_NONE;
                    CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
                }
                else
                {
                    CSGlobals.AllowCashBack = (allowCashBack == 0) ? false : true;
                    // If any of these casts fails, MaxCashBack falls back to 0. Fields later in
                    // the block than the failing one keep their previous global values.
                    try
                    {
                        CSGlobals.MaxCashBack = (int)dbDataSet.Tables[0].Rows[0]["MaxCashBack"];
                        CSGlobals.SignatureRequired = (int)dbDataSet.Tables[0].Rows[0]["SignatureRequired"];
                        CSGlobals.DispalySignature = (int)dbDataSet.Tables[0].Rows[0]["DisplaySignature"];
                        CSGlobals.SignatureMinimum = (int)dbDataSet.Tables[0].Rows[0]["SignatureMinimum"];
                    }
                    catch (Exception dbErr)
                    {
                        CSGlobals.MaxCashBack = 0;
                    }

                    if (processorId == CSConstants.PROCESSOR_OPEN_EDGE.ToString())
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_OPEN_EDGE;
                        // For OPEN_EDGE, StoreKey, PWD and StoreID become the web auth key, the
                        // web ID and the terminal ID that GetToken also sends.
                        CSGlobals.MERCHANT_OPEN_EDGE_WEB_AUTH_KEY = m_MerchantKey;
                        CSGlobals.MERCHANT_OPEN_EDGE_WEB_ID = m_Password;
                        CSGlobals.MERCHANT_OPEN_EDGE_WEB_TERMINAL_ID = m_MerchantID;
                    }
                    else if (processorId == CSConstants.PROCESSOR_XCHARGE.ToString())
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_XCHARGE;
                    }
                    else if (processorId == CSConstants.PROCESSOR_TSYS.ToString())
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_TSYS;
                        CSGlobals.MerchantID = dbDataSet.Tables[0].Rows[0]["StoreID"].ToString();
                        CSGlobals.MerchantUserID = dbDataSet.Tables[0].Rows[0]["Login1"].ToString();
                        CSGlobals.MerchantPassword = dbDataSet.Tables[0].Rows[0]["PWD"].ToString();
                        CSGlobals.MerchantAccountToken = dbDataSet.Tables[0].Rows[0]["StoreKey"].ToString();
                    }
                    else if (processorId == CSConstants.PROCESSOR_PARAGON.ToString())
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_PARAGON;
                        // For PARAGON, PWD is used as both the password and the account token.
                        CSGlobals.MerchantPassword = m_Password;
                        CSGlobals.MerchantAccountToken = m_Password;
                        CSGlobals.MerchantUserID = dbDataSet.Tables[0].Rows[0]["Login1"].ToString();
                        CSGlobals.MerchantID = m_MerchantID;
                    }
                    else if (processorId == CSConstants.PROCESSOR_TALROLIX.ToString())
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_TALROLIX;
                    }
                    else if (processorId == CSConstants.PROCESSOR_NACHA_FILE.ToString())
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_NACHA_FILE;
                    }
                    else
                    {
                        CSGlobals.Processor = CSConstants.PROCESSOR_NONE;
                    }
                }
                return true;
            }
            else
            {
                // With no matching row, demo mode still reports success. m_MerchantID stays empty,
                // so the next call queries again.
                if (CSGlobals.isDemo)
                {
                    return true;
                }
                    return false;
            }
        }

	

        /// <summary>
        /// This Function collects an EFT Reference Number from the database to save this transaction under
        /// </summary>
        private void GetReferenceNumber()
        {
            // Reserves an EFTtransactions row with zero placeholder values, status 'N' and a
            // transaction number unique to this reservation. It must exist before any processor
            // call so the request log and the final UPDATE have an EftID to point at.
            string reservation = Guid.NewGuid().ToString("N");
            StringBuilder SQL = new StringBuilder("INSERT INTO EFTtransactions (MemberID,TransactionID,TableToLinkTo,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount) ", 500);
            SQL.Append(" VALUES(0,0,0,0,0,'0',?,'N',0)");
            CSUtilities.IssueNonQuery(SQL.ToString(), reservation);
            SQL.Remove(0, SQL.Length);
            // Takes the row inserted just above by its transaction number, so a row another
            // station reserves meanwhile is not taken. PostToEftRequest later writes the real
            // status and transaction number. If the query returns no row, m_EftID keeps its
            // previous value, which is 0 on a new instance, so callers treat 0 as "no id
            // reserved".
            SQL.Append("SELECT EftID FROM EFTtransactions WHERE TransactionNumber = ?");
            DataSet dbDataSet = CSUtilities.GetDataSet("refNum", SQL.ToString(), reservation);
            if ((dbDataSet != null) && (dbDataSet.Tables[0].Rows.Count >= 1))
            {
                // The first column of the first row must hold an int, or the cast throws to the
                // caller.
                m_EftID = (int)dbDataSet.Tables[0].Rows[0][0];
            }
        }

	
	
        /// <summary>
        /// This function will look up the credit card information for a member and decrypt is
        /// </summary>
        /// <param name="memberID">The MemberID of the member we want to find</param>
        /// <returns>True if call was successful, false if there was an error</returns>
        public bool GetMembersCreditCardInfo(int memberID)
        {
            try
            {
                // The token and the first and last name parts are cleared first, so a failed
                // lookup does not leave an earlier member's values in them.
                m_Token = string.Empty;
                m_CardHolderFirstName = "";
                m_CardHolderLastName = "";
                string Sql = "Select * FROM CreditCardInfo WHERE MemberID = ";
                Sql += memberID.ToString();
                DataSet dbDataSet = CSUtilities.GetDataSet("creditInfo", Sql);
                // With exactly one card on file, that card is used. With several, only cards
                // flagged primary are reloaded, and if none is flagged the method returns false.
                if ((dbDataSet != null) && (dbDataSet.Tables[0].Rows.Count > 1))
                {
                    Sql = "Select * FROM CreditCardInfo WHERE PrimaryCard <> 0 AND MemberID = ";
                    Sql += memberID.ToString();
                    dbDataSet = CSUtilities.GetDataSet("creditInfo", Sql);
                }
                if ((dbDataSet != null) && (dbDataSet.Tables[0].Rows.Count > 0))
                {
                    m_CreditCardNumber = dbDataSet.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                    m_CreditCardNumber = CSUtilities.DecryptCreditCardNumber(m_CreditCardNumber);
                    m_CreditCardType = dbDataSet.Tables[0].Rows[0]["CreditCardType"].ToString();
                    m_CreditCardCode = dbDataSet.Tables[0].Rows[0]["CreditCardCode"].ToString();
                    m_ExpirationDate = dbDataSet.Tables[0].Rows[0]["ExpirationDate"].ToString();
                    m_LinkedTableID = (int)dbDataSet.Tables[0].Rows[0]["CreditCardInfoID"];
                    // Characters 2–3 of the stored expiry become the year and characters 4–5 the
                    // month. A value shorter than six characters throws, and the outer catch turns
                    // that into false.
                    m_ExpirationYear = m_ExpirationDate.Substring(2, 2);
                    m_ExpirationMonth = m_ExpirationDate.Substring(4, 2);
                    m_MembersEftType = CSConstants.INVOICE_DELIVERY_CARD;
                    m_ZipCode = dbDataSet.Tables[0].Rows[0]["ZipCode"].ToString();
                    m_CardHolderName = dbDataSet.Tables[0].Rows[0]["NameOnCard"].ToString();
                    m_Address = dbDataSet.Tables[0].Rows[0]["Address"].ToString();
                    m_Token = dbDataSet.Tables[0].Rows[0]["VaultID"].ToString();
                    // A VaultID that is null, shorter than two characters or sorting at or before
                    // "0" is treated as no token. For example, "0" clears the token and "12345"
                    // keeps it.
                    if ((m_Token == null) || (m_Token.CompareTo("0") <= 0) || (m_Token.Length < 2))
                        m_Token = string.Empty;
                    // An empty address becomes a single space.
                    if ((m_Address == null) || (m_Address.Length < 1))
                        m_Address = " ";
                    try
                    {
                        Sql = "Select * from MemberDetails Where MemberID = ";
                        Sql += memberID.ToString();
                        dbDataSet = CSUtilities.GetDataSet("email", Sql);
                        if ((dbDataSet != null) && (dbDataSet.Tables[0].Rows.Count > 0))
                        {
                            // The email address is read best-effort; any failure is swallowed and
                            // the card data is still returned.
                            _Email = dbDataSet.Tables[0].Rows[0]["Email"].ToString();
                        }
                    }
                    catch (Exception err) { }
                    try
                    {
                        // When the name on the card has one character or fewer, the first and last
                        // names come from the Members row instead. m_CardHolderName itself is left
                        // as stored.
                        if ((m_CardHolderName == null) || (m_CardHolderName.Length <= 1))
                        {
                            Sql = "Select * from Members Where MemberID = ";
                            Sql += memberID;
                            DataSet dbDataSet2 = CSUtilities.GetDataSet("members name", Sql);
                            if ((dbDataSet2 != null) && (dbDataSet2.Tables[0].Rows.Count > 0))
                            {
                                m_CardHolderFirstName = dbDataSet2.Tables[0].Rows[0]["FirstName"].ToString();
                                m_CardHolderLastName = dbDataSet2.Tables[0].Rows[0]["LastName"].ToString();
                            }
                        }
                    }
                    catch (Exception err) { }
                    // The current member global changes only when card data was found.
                    CSGlobals.CurrentMemberID = memberID;
                    return true;
                }
                return false;
            }
            catch (Exception err)
            {
                return false;
            }
        }

        /// <summary>
        /// This function will look up the bank information for a member and decrypt it
        /// </summary>
        /// <param name="memberID">The MemberID of the member we want to find</param>
        /// <returns>True if call was successful, false if there was an error</returns>
        public bool GetMembersBankInformation(int memberID)
        {
            m_Token = string.Empty;
            try
            {
                // A fresh MemberAchInformation replaces any earlier one, even when the lookup then
                // fails.
                memberAchInformation = new MemberAchInformation();
                memberAchInformation.Init();
                if (memberAchInformation.GetMembersAchInformation(memberID.ToString()))
                {
                    // An '=' anywhere after the first character marks the stored values as
                    // encrypted. Both the account and routing numbers are then decrypted with
                    // TripleDES together.
                    int Temp = memberAchInformation.AccountNumber.IndexOf('=');
                    if (Temp > 0)
                    {
                        Security key = new Security();
                        memberAchInformation.AccountNumber = key.DecryptTripleDES(memberAchInformation.AccountNumber);
                        memberAchInformation.RoutingNumber = key.DecryptTripleDES(memberAchInformation.RoutingNumber);
                    }
                }
                else
                {
                    return false;
                }
                CSGlobals.CurrentMemberID = memberID;
                return true;
            }
            catch (Exception err)
            {
                return false;
            }
        }

        /// <summary>
        /// This function is used to get a members default eftType
        /// </summary>
        /// <param name="memberID">The member you want the information form</param>
        /// <returns>the delivery method</returns>
        public string GetMembersDefaultDeliveryMethod(int memberID)
        {
            // IN_PERSON is the default, used both when no MemberDetails row exists and for
            // unrecognised values.
            m_MembersEftType = CSConstants.INVOICE_DELIVERY_IN_PERSON; ;
            string eftType = CSConstants.INVOICE_DELIVERY_IN_PERSON;
            string Sql = "Select InvoiceDelivery FROM MemberDetails WHERE MemberID = ";
            Sql += memberID.ToString();
            DataSet dbDataSet = CSUtilities.GetDataSet("method", Sql);
            if ((dbDataSet != null) && (dbDataSet.Tables[0].Rows.Count > 0))
            {
                eftType = dbDataSet.Tables[0].Rows[0][0].ToString();
                // Only the NACHA and CARD values are stored in m_MembersEftType. Any other value
                // is returned as read, while the field stays IN_PERSON.
                if (eftType == CSConstants.INVOICE_DELIVERY_NACHA)
                {
                    m_MembersEftType = CSConstants.INVOICE_DELIVERY_NACHA;
                }
                else if (eftType == CSConstants.INVOICE_DELIVERY_CARD)
                {
                    m_MembersEftType = CSConstants.INVOICE_DELIVERY_CARD;
                }
                else
                {
                    return eftType;
                }
            }
            return m_MembersEftType;
        }

        /// <summary>
        /// This function is called after we have decided to proceed with our EFT Either approved or rejected
        /// It saves a record of the request and updates the EFT transaction in the database
        /// </summary>
        /// <param name="eftRequestType">The type of request to record</param>
        /// <returns>Void</returns>
        private void PostToEftRequest(
            int eftRequestType)
        {
            DateTime AsOfDate = DateTime.Now;
            int curDate = CSUtilities.GetDate(AsOfDate);
            int curTime = CSUtilities.GetTime(AsOfDate);
            StringBuilder sb = new StringBuilder("INSERT INTO EftRequest (EftID,CurDate,CurTime,RequestType,ResultCode,ResultMessage,Status,EmployeeID) VALUES(", 250);
            sb.Append(m_EftID);
            sb.Append(",");
            sb.Append(curDate);
            sb.Append(",");
            sb.Append(curTime);
            sb.Append(",");
            sb.Append(eftRequestType);
            sb.Append(",'");
            // An empty result code is filled from the transaction number, or "0" if there is none,
            // and is kept in the field for later posts. It is cut to 32 characters before its
            // quotes are doubled.
            if ((m_ResultCode == null) || (m_ResultCode.Length <= 0))
            {
                if ((m_TransactionNumber != null) && (m_TransactionNumber.Length > 0))
                    m_ResultCode = m_TransactionNumber;
                else
                    m_ResultCode = "0";
            }
            if (m_ResultCode.Length > 32)
                sb.Append(m_ResultCode.Substring(0, 32).Replace("'", "''"));
            else
                sb.Append(m_ResultCode.Replace("'", "''"));
            sb.Append("','");
            // An empty message is filled from the transaction number, or "EMPTY" if there is none.
            // The field keeps the doubled quotes afterwards, so ResultMessage read after a post
            // shows '' for each '.
            if ((m_ResultMessage == null) || (m_ResultMessage.Length <= 0))
            {
                if ((m_TransactionNumber != null) && (m_TransactionNumber.Length > 0))
                    m_ResultMessage = m_TransactionNumber;
                else
                    m_ResultMessage = "EMPTY";
            }
            m_ResultMessage = m_ResultMessage.Replace("'", "''");
            if (m_ResultMessage.Length > 64)
                sb.Append(m_ResultMessage.Substring(0, 64));
            else
                sb.Append(m_ResultMessage);
            sb.Append("','");
            // The status column takes one character, so a null, empty or longer status is written
            // as "X" and kept in the field.
            if (((m_Status == null) || (m_Status.Length <= 0)))
                m_Status = "X";
            if (m_Status.Length > 1)
                m_Status = "X";
            sb.Append(m_Status);
            sb.Append("',");
            // Batch runs are logged under the system employee, and interactive runs under the
            // signed-in user.
            if (_BatchRequest)
                sb.Append(CSGlobals.SystemEmployeeID);
            else
                sb.Append(CSCurrentUser.GetInstance().EmployeeID);
            sb.Append(")");
            CSUtilities.IssueNonQuery(sb.ToString());
            // The EFTtransactions row reserved or supplied for m_EftID receives the final status,
            // the transaction number and m_TransactionAmount as an integer.
            StringBuilder Sql = new StringBuilder("UPDATE EFTtransactions SET Status = '", 250);
            Sql.Append(m_Status);
            Sql.Append("',TransactionNumber = '");
            Sql.Append(m_TransactionNumber == null ? string.Empty : m_TransactionNumber.Replace("'", "''"));
            Sql.Append("',Amount = ");
            Sql.Append(CSUtilities.RemoveFormatting(m_TransactionAmount));
            Sql.Append(" WHERE EftID = ");
            Sql.Append(m_EftID);
            CSUtilities.IssueNonQuery(Sql.ToString());
        }

        public bool GetRefundCreditCard(string originalReferenceNumber, string originalAmount, string token, string originalTransactionID)
        {
            // Credit card refunds always reserve a new EftID, whatever reference is passed in.
            m_TransactionAmount = m_CreditCardAmount;
            m_ConnectionError = false;
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return false;
                }
            }
            GetReferenceNumber();
            if (m_EftID == 0)
            {
                m_ResultMessage = "There was a problem obtaining information from the database";
                return false;
            }
            else if (CSGlobals.isDemo)
            {
                m_ResultMessage = "DEMO";
                m_ResultMessage += "DEMO";
                m_ApprovalNumber = "DEMO";
                m_Status = CSConstants.EFT_STATUS_FAILED;
                m_TransactionNumber = m_EftID.ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                return true;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                // DoVoid chooses CREDITVOID over CREDITRETURN. An empty original amount falls back
                // to CreditCardAmount.
                string transactionType = "CREDITRETURN";
                if (m_DoVoid)
                    transactionType = "CREDITVOID";
                if ((originalAmount == null) || (originalAmount.Length == 0))
                    originalAmount = m_CreditCardAmount;
                if (!openEdge.ProcessRefund(transactionType, originalAmount, originalReferenceNumber, token))
                {
                    // Outside a batch run, a failed void asks the user whether to retry as a
                    // return, and either OK or Yes accepts. In a batch run the failure is reported
                    // as it stands.
                    bool DoTwo = false;
                    if (m_DoVoid)
                    {
                        if (!CSGlobals.RunningBatch)
                        {
                            string fQuestion = "There was an error voiding this card\r\n\r\n " + openEdge.ResultMsg + "\r\n\r\n would you like to try a refund?";
                            DialogResult yesNo = DialogResult.Cancel;
                            frmCSMessageBox csm = new frmCSMessageBox(fQuestion, frmCSMessageBox.MESSAGEBOX_YESNO);
                            yesNo = csm.ShowDialog();
                            if ((yesNo == DialogResult.OK) || yesNo == DialogResult.Yes)
                                DoTwo = openEdge.ProcessRefund("CREDITRETURN", originalAmount, originalReferenceNumber, token);
                        }
                    }
                    if (!DoTwo)
                    {
                        m_ApprovedAmount = 0;
                        m_ResultMessage = openEdge.ResultMsg;
                        m_Status = CSConstants.EFT_STATUS_REJECTED;
                        m_TransactionNumber = m_EftID.ToString();
                        PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                        return false;
                    }
                }
                // The values are read from parse once the first request or the retry has
                // succeeded. The logged amount becomes the original amount instead of
                // CreditCardAmount.
                m_ApprovedAmount = CSUtilities.RemoveFormatting(parse.TransactionAmount);
                m_ApprovalNumber = parse.ApprovalNumber;
                m_ResultMessage = parse.ResultMessage;
                m_Status = CSConstants.EFT_STATUS_COMPLETE;
                m_TransactionNumber = parse.ReferenceNumber;
                m_TransactionAmount = originalAmount;
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                // The status is logged as complete before the result code is checked, so a non-"0"
                // code returns false after a complete row has been written.
                if (parse.ResultCode != "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
            {
                bool b = false;
                // For TSYS, a void runs VoidCreditCard against the original transaction ID. A
                // refund runs ProcessCreditCard with the credit log type, the token and the expiry
                // date.
                if (m_DoVoid)
                {
                    int amount = CSUtilities.RemoveFormatting(originalAmount);
                    ProcessPayment processPayment = new ProcessPayment(amount, CSConstants.LOG_TRANSACTION_VOID, m_EftID);
                    processPayment.Token = token;
                    processPayment.VoidedTransactionID = originalTransactionID;
                    processPayment.VoidCreditCard(originalTransactionID.ToString());
                    m_CreditCardNumber = processPayment.MaskedAccountNumber;
                    m_CreditCardType = processPayment.AccountType;
                    m_CardHolderName = processPayment.CardHolderName;
                    m_ProcessData = processPayment.ProcessData;
                    m_AquirerReference = processPayment.AquirerReference;
                    m_ApprovedAmount = processPayment.ApprovedAmount;
                    // The returned token replaces only the local parameter and is not stored in
                    // m_Token.
                    token = processPayment.Token;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_TransactionNumber = processPayment.MerchantTransactionID;
                    b = (processPayment.ApprovedAmount == 0) ? false : true;

                }
                else
                {
                    if ((originalAmount == null) || (originalAmount.Length == 0))
                        originalAmount = m_CreditCardAmount;
                    ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(originalAmount), CSConstants.LOG_TRANSACTION_CREDIT, m_EftID);
                    processPayment.ExpirationDate = m_ExpirationDate;
                    processPayment.Token = token;
                    processPayment.VoidedTransactionID = originalTransactionID;
                    processPayment.ProcessCreditCard(token);
                    m_CreditCardNumber = processPayment.MaskedAccountNumber;
                    m_CreditCardType = processPayment.AccountType;
                    m_CardHolderName = processPayment.CardHolderName;
                    m_ProcessData = processPayment.ProcessData;
                    m_AquirerReference = processPayment.AquirerReference;
                    m_ApprovedAmount = processPayment.ApprovedAmount;
                    token = processPayment.Token;
                    m_ApprovalNumber = processPayment.ApprovalCode;
                    m_ResultMessage = processPayment.ResultMsg;
                    m_TransactionNumber = processPayment.MerchantTransactionID;
                    b = (processPayment.ApprovedAmount == 0) ? false : true;

                }
                // A refund that is not approved is logged as failed, where other branches log a
                // rejection.
                if (b)
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                else
                    m_Status = CSConstants.EFT_STATUS_FAILED;
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                return b;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_XCHARGE)
            {
                // XCHARGE card refunds decrypt the stored number as the charge path does. Only a
                // "Y" response is approved, and ConnectionError is not set here.
                CSProcessXCharge proccess = new CSProcessXCharge();
                proccess.CreditCardCode = m_CreditCardCode;
                proccess.Address = m_Address;
                proccess.CreditCardAmount = m_CreditCardAmount;
                proccess.CreditCardNumber = CSUtilities.DecryptCreditCardNumber(m_CreditCardNumber);
                proccess.ExpirationYear = m_ExpirationYear;
                proccess.TransFolder = m_Password;
                proccess.Track1 = m_Track1;
                proccess.Track2 = m_Track2;
                if ((m_ZipCode != null) && (m_ZipCode.Length > 4))
                {
                    proccess.ZipCode = m_ZipCode;
                }

                proccess.ExpirationMonth = m_ExpirationMonth;
                proccess.ReferenceNumber = m_EftID;
                proccess.ProcessCreditCardCredit();
                ParseResponse parse = new ParseResponse();
                parse.ParseResponseXCharge(proccess.ResponseString);
                if (parse.ResponseCode != "Y")
                {
                    m_ResultMessage = "DENIED\n";
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    m_ResultMessage = "APPROVED";
                    m_ResultMessage += parse.ResultMessage;
                    m_ApprovalNumber = parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                ParseResponse parse = new ParseResponse();
                // "A01" is the only code treated as approval. Both outcomes log
                // parse.ReferenceNumber as the transaction number.
                if (parse.ResponseCode.CompareTo("A01") == 0)
                {
                    m_ResultMessage = "APPROVED";
                    m_ResultMessage += parse.ResultMessage;
                    m_ApprovalNumber = parse.ApprovalNumber;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = parse.ReferenceNumber;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
                else
                {
                    m_ResultMessage = "DENIED\n";
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = parse.ReferenceNumber;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }

            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TALROLIX)
            {
                // For TALROLIX, the refund sends the same card, amount and address fields as the
                // charge, with the EftID text as the invoice number.
                CSProcessTalroLix talroLix = new CSProcessTalroLix();
                talroLix.CreditCardNumber = m_CreditCardNumber;
                talroLix.ExpirationMonth = m_ExpirationMonth;
                talroLix.ExpirationYear = m_ExpirationYear;
                talroLix.CreditCardAmount = m_CreditCardAmount;
                talroLix.TrackTwoData = m_Track2;
                talroLix.InvoiceNumber = m_EftID.ToString();
                talroLix.ZipCode = m_ZipCode;
                talroLix.Address = m_Address;
                // TalroLix refunds do not set an approved amount, so ApprovedAmount
                // keeps any earlier value on this instance.
                talroLix.ProcessCreditCardRefund();
                m_ResultMessage = talroLix.ResultMessage;
                m_TransactionNumber = talroLix.ReferenceNumber;
                m_ApprovalNumber = talroLix.ApprovalCode;
                if (talroLix.Approved)
                {
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
                else
                {
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
            }
            else
            {
                m_ResultMessage = "Processor not defined"; ;
                return false;
            }
        }

        public bool GetRefundDebitCard(string originalRefNum, string token, string originalTransactionID)
        {
            // Debit refunds log and send the debit amount and always reserve a new EftID.
            m_TransactionAmount = m_DebitCardAmount;
            m_ConnectionError = false;
            if (m_MerchantID.Length <= 0)
            {
                bool getEftSettings = false;
                // Canadian stations load the NACHA-typed merchant row, and other stations the row
                // typed EFT_REQUEST_TYPE_EFT.
                if (CSGlobals.ProcessorRegion == CSConstants.EFT_REGION_CANADA)
                    getEftSettings = GetEftSettings(CSConstants.EFT_REQUEST_TYPE_NACHA);
                else
                    getEftSettings = GetEftSettings(CSConstants.EFT_REQUEST_TYPE_EFT);

                if (!getEftSettings)
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return false;
                }
            }
            GetReferenceNumber();
            if (m_EftID == 0)
            {
                m_ResultMessage = "There was a problem obtaining information from the database";
                return false;
            }
            else if (CSGlobals.isDemo)
            {
                m_ResultMessage = "DEMO";
                m_ResultMessage += "DEMO";
                m_ApprovalNumber = "DEMO";
                m_Status = CSConstants.EFT_STATUS_FAILED;
                m_TransactionNumber = m_EftID.ToString();
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                return true;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                if (!openEdge.ProcessRefund("DEBITRETURN", m_DebitCardAmount, originalRefNum, token))
                {
                    m_ResultMessage = openEdge.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    // The success path does not set m_Status, so the post logs whatever status the
                    // instance already holds, which is the constructor's failed status on a new
                    // instance.
                    m_ResultMessage = openEdge.ResultMsg;
                    m_ApprovedAmount = CSUtilities.RemoveFormatting(parse.TransactionAmount);
                    m_ApprovalNumber = parse.ApprovalNumber;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    if (parse.ResultCode != "0")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
            {
                // For TSYS, the debit refund goes through ProcessDebitCard with the debit-credit
                // log type. This branch never calls PostToEftRequest, so the reserved row keeps
                // its placeholder values.
                ProcessPayment processPayment = new ProcessPayment(CSUtilities.RemoveFormatting(m_DebitCardAmount), CSConstants.LOG_TRANSACTION_DEBIT_CREDIT, m_EftID);
                processPayment.ExpirationDate = m_ExpirationDate;
                processPayment.Token = token;
                processPayment.ProcessDebitCard();
                m_CreditCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                m_ApprovalNumber = processPayment.ApprovalCode;
                m_ResultMessage = processPayment.ResultMsg;
                m_TransactionNumber = processPayment.MerchantTransactionID;
                return ((processPayment.ApprovedAmount == 0) ? false : true);
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_XCHARGE)
            {
                // XCHARGE debit refunds pass the debit card number as held, without decryption,
                // along with the PIN and key serial. Only a "Y" response is approved.
                CSProcessXCharge proccess = new CSProcessXCharge();
                proccess.Address = m_Address;
                proccess.DebitCardAmount = m_DebitCardAmount;
                proccess.DebitCardNumber = m_DebitCardNumber;
                proccess.ExpirationYear = m_ExpirationYear;
                proccess.TransFolder = m_Password;
                proccess.Track1 = m_Track1;
                proccess.Track2 = m_Track2;
                if ((m_ZipCode != null) && (m_ZipCode.Length > 4))
                {
                    proccess.ZipCode = m_ZipCode;
                }

                proccess.ExpirationMonth = m_ExpirationMonth;
                proccess.ReferenceNumber = m_EftID;
                proccess.PinCode = m_PinCode;
                proccess.DebitKeySerialNumber = m_DebitKeySerialNumber;
                proccess.ProcessDebitCardCredit();
                ParseResponse parse = new ParseResponse();
                parse.ParseResponseXCharge(proccess.ResponseString);
                if (parse.ResponseCode != "Y")
                {
                    m_ResultMessage = "DENIED\n";
                    m_ResultMessage += parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return false;
                }
                else
                {
                    m_ResultMessage = "APPROVED";
                    m_ResultMessage += parse.ResultMessage;
                    m_ApprovalNumber = parse.ResultMessage;
                    m_Status = CSConstants.EFT_STATUS_COMPLETE;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    return true;
                }
            }
            else
            {
                m_ResultMessage = "Processor not defined"; ;
                return false;
            }
        }


        /// <summary>
        /// This function removes the sentinels off of the debit track data
        /// </summary>
        /// <param name="trackData">The track data with the sentinels</param>
        /// <returns>the filtered string</returns>
        private string RemoveSentinels(string trackData)
        {
            string filteredTrackData = "";
            // Every '?' and '%' is dropped, wherever it appears, so "%B123?" becomes "B123". A
            // null argument throws.
            for (int nIndex = 0; nIndex < trackData.Length; nIndex++)
            {
                if (trackData[nIndex] != '?' && trackData[nIndex] != '%')
                {
                    filteredTrackData += trackData[nIndex].ToString();
                }
            }
            return filteredTrackData;
        }

        /// <summary>
        /// This function is called when Nacha is selected for payment method
        /// This function will write the completion records to the end of file to support the nacha file specifications
        /// </summary>
        public void CompleteNachaFile()
        {
            // Nothing to close if no NACHA file was started on this instance.
            if (csNacha == null || csNacha.ErrorMessage != null)
                return;
            // The offset record, when the bank needs one, has to come before the batch and file
            // control records. Call this only after the last GetAchApproval for the file.
            if (csNacha.RequiresOffsetRecord)
                csNacha.PrintOffsetRecord();
            csNacha.PrintBatchControlRecord();
            csNacha.PrintFileControlRecord();
        }

        /// <summary>
        /// This function is used to spearte the credit card holders name into first and last name
        /// </summary>
        /// <returns>True if successful</returns>
        private bool ParseCustomerName()
        {
            try
            {
                // Splitting on spaces is tried first: the last word becomes the last name and all
                // earlier words the first name. "A B C" gives first "A B" and last "C", and a
                // double space adds an empty word that the final Trim removes.
                m_CardHolderName = m_CardHolderName.Trim();
                string[] nameBank = m_CardHolderName.Split(' ');
                int arrayLen = nameBank.Length;
                if (arrayLen == 2)
                {
                    m_CardHolderFirstName = nameBank[0];
                    m_CardHolderLastName = nameBank[1];
                }
                else if (arrayLen > 2)
                {
                    arrayLen--;
                    m_CardHolderFirstName = nameBank[0];
                    for (int i = 1; i < arrayLen; i++)
                    {
                        m_CardHolderFirstName += " ";
                        m_CardHolderFirstName += nameBank[i];
                    }
                    m_CardHolderLastName = nameBank[arrayLen];
                }
                else
                {
                    // A single word is then split on '/', read as last name first. "L/F" gives
                    // last "L" and first "F", while "L/F/M" gives last "L" and first "F" and drops
                    // "M".
                    nameBank = m_CardHolderName.Split('/');
                    arrayLen = nameBank.Length;
                    if (arrayLen == 2)
                    {
                        m_CardHolderLastName = nameBank[0];
                        m_CardHolderFirstName = nameBank[1];
                    }
                    else if (arrayLen > 2)
                    {
                        arrayLen--;
                        m_CardHolderLastName = nameBank[0];
                        for (int i = 1; i < arrayLen; i++)
                        {
                            m_CardHolderFirstName += nameBank[i];
                            m_CardHolderFirstName += " ";
                        }
                    }
                    else
                    {
                        // A name with no space or slash clears both parts and returns false.
                        m_CardHolderFirstName = "";
                        m_CardHolderLastName = "";
                        return false;
                    }
                }
            }
            catch (Exception err)
            {
                m_CardHolderFirstName = "";
                m_CardHolderLastName = "";
                return false;
            }
            if (m_CardHolderFirstName != null)
                m_CardHolderFirstName = m_CardHolderFirstName.Trim();
            else
            {
                m_CardHolderFirstName = "";
                return false;
            }
            if (m_CardHolderLastName != null)
                m_CardHolderLastName = m_CardHolderLastName.Trim();
            else
            {
                m_CardHolderLastName = "";
                return false;
            }
            return true;
        }


        /// <summary>
        /// This fuction is called to obtain a card token from the processor
        /// </summary>
        /// <returns>The token, or an empty string if none was obtained</returns>
        public string GetToken(string zipCode)
        {
            // An empty string is the failure result for every branch, including a failed settings
            // load.
            string token = string.Empty;
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return token;
                }
            }
            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                // OPEN_EDGE builds a zero-amount CREDITAUTH request carrying the merchant key,
                // terminal ID, web ID, clerk, a fixed invoice number and the ZIP code when one is
                // given. It sends that request to the RCM service to obtain a token.
                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.Append("<XLINKEMVREQUEST>");
                paramBuilder.Append("<XWEBAUTHKEY>");
                paramBuilder.Append(m_MerchantKey);
                paramBuilder.Append("</XWEBAUTHKEY>");
                paramBuilder.Append("<XWEBTERMINALID>");
                paramBuilder.Append(m_MerchantID);
                paramBuilder.Append("</XWEBTERMINALID>");
                paramBuilder.Append("<XWEBID>");
                paramBuilder.Append(m_Password);
                paramBuilder.Append("</XWEBID>");
                paramBuilder.Append("<CLERK>");
                paramBuilder.Append(CSCurrentUser.GetInstance().EmployeeID);
                paramBuilder.Append("</CLERK>");
                paramBuilder.Append("<INVOICENO>");
                paramBuilder.Append("0001");
                paramBuilder.Append("</INVOICENO>");
                if (zipCode != null && zipCode.Length > 0)
                {
                    paramBuilder.Append("<ZIP>");
                    paramBuilder.Append(zipCode);
                    paramBuilder.Append("</ZIP>");
                }
                paramBuilder.Append("<TRANSACTIONTYPE>CREDITAUTH</TRANSACTIONTYPE><AMOUNT>");
                paramBuilder.Append("0");
                paramBuilder.Append("</AMOUNT><ALLOWDUPLICATES>T</ALLOWDUPLICATES><RECEIPTFORMAT>TEXT_AND_XML</RECEIPTFORMAT></XLINKEMVREQUEST>");
                // The whole XML is URL-encoded into the xl2Parameters query value and sent as a
                // GET request. Network failures from GetResponse throw to the caller.
                string encodedParameter = System.Web.HttpUtility.UrlEncode(paramBuilder.ToString());
                string sentPostData = RCMURL + RCMMETHOD + QUERYSTRING + encodedParameter;
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(sentPostData);
                request.Method = "GET";
                request.ContentType = "application/xml";
                string responseString = string.Empty;
                System.Net.WebResponse webresponse = request.GetResponse();
                System.IO.Stream answer = webresponse.GetResponseStream();
                System.IO.StreamReader paxstreamreader = new System.IO.StreamReader(answer);
                responseString = paxstreamreader.ReadToEnd();
                paxstreamreader.Close();
                answer.Close();
                ParseResponse parse = new ParseResponse();
                m_TransactionNumber = "0";
                parse.ParseXMLResponseOpenEdge(responseString);
                m_ResultMessage = parse.ResultMessage;
                m_CreditCardNumber = parse.AccountNumber;
                m_CreditCardType = parse.CardType;
                m_CardHolderName = parse.CardHolderName;
                m_ProcessData = parse.Token;
                m_AquirerReference = parse.ReferenceNumber;
                // The card details in the response are copied into the fields whatever the result.
                // The token is returned only when ResultCode is "0".
                m_ExpirationDate = parse.ExpirationDate;
                if (parse.ResultCode != "0")
                {
                    return token;
                }
                else
                {
                    return parse.Token;
                }
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
            {
                // The TSYS path reserves an EftID and uses "001" plus that ID as the merchant
                // transaction ID, so EftID 512 gives "001512". It then runs a CREDIT VERIFY
                // through the PAX helper.
                GetReferenceNumber();
                m_MerchantID = "001" + m_EftID.ToString();
                ProcessPayment processPayment = new ProcessPayment(0, CSConstants.LOG_TRANSACTION_CREDIT_AUTHENTICATE, m_EftID);
                processPayment.MerchantTransactionID = m_MerchantID;
                ProcessPax processPax = new ProcessPax(processPayment, "CREDIT", "VERIFY", string.Empty);
                processPax.ProcessTransaction();
                m_CreditCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                token = processPayment.Token;
                m_ApprovalNumber = processPayment.ApprovalCode;
                m_ResultMessage = processPayment.ResultMsg;
                m_Status = CSConstants.EFT_STATUS_COMPLETE;
                m_TransactionNumber = processPayment.MerchantTransactionID;
                m_ExpirationDate = processPayment.ExpirationDate;
                // The result is logged as complete whatever the outcome. Afterwards the EftID and
                // merchant ID are cleared, so the next call reserves a new row and reloads
                // settings.
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                m_EftID = 0;
                m_MerchantID = string.Empty;
                return token;
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                GetReferenceNumber();
                // The PARAGON path uses "000" plus the new EftID as its temporary merchant ID. At
                // the end it leaves "0" there, which is not empty, so settings are not reloaded on
                // the next call.
                m_MerchantID = "000" + m_EftID.ToString();
                ProcessPayment processPayment = new ProcessPayment(100, CSConstants.LOG_TRANSACTION_AUTH, m_EftID);
                m_CreditCardNumber = processPayment.MaskedAccountNumber;
                m_CreditCardType = processPayment.AccountType;
                m_CardHolderName = processPayment.CardHolderName;
                m_ProcessData = processPayment.ProcessData;
                m_AquirerReference = processPayment.AquirerReference;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                token = processPayment.Token;
                m_ApprovalNumber = processPayment.ApprovalCode;
                m_ResultMessage = "APPROVED\r\nApproval Code: " + m_ApprovalNumber;
                m_Status = CSConstants.EFT_STATUS_COMPLETE;
                m_TransactionNumber = processPayment.MerchantTransactionID;
                m_ApprovedAmount = processPayment.ApprovedAmount;
                PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                m_EftID = 0;
                m_MerchantID = "0";
                return token;
            }
            else
            {
                // Other processors return an empty token and clear m_Token.
                m_Token = token;
                return token;
            }
        }

        public string GetBankToken()
        {
            // Bank tokens exist only for OPEN_EDGE. Every other processor returns an empty string
            // without posting.
            string token = string.Empty;
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_REQUEST_TYPE_NACHA))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return token;
                }
            }
            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                openEdge.TableID = memberAchInformation.BankInfoID.ToString();
                // CHECKALIASCREATE sends the member's bank details with a "0" amount and no token.
                // The alias comes back in parse.Token.
                if (!openEdge.ProcessAch("CHECKALIASCREATE", memberAchInformation.AccountNumber, memberAchInformation.RoutingNumber, "0", memberAchInformation.FirstName + ' ' + memberAchInformation.LastName, string.Empty))
                {
                    m_ResultMessage = openEdge.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_NACHA);
                    return string.Empty;
                }
                else
                {
                    token = parse.Token;
                    m_ApprovalNumber = parse.ApprovalNumber;
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    // A non-"0" result code returns an empty token, even though the request has
                    // already been logged.
                    if (parse.ResultCode != "0")
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return token;
                    }
                }
            }
            else return token;
        }

        public bool DeleteBankToken(string token)
        {
            // A token shorter than three characters counts as nothing to delete and succeeds
            // without contacting the processor.
            if (token == null || token.Length < 3)
                return true;
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_REQUEST_TYPE_NACHA))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return false;
                }
            }
            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                if (!openEdge.ProcessAch("CHECKALIASDELETE", memberAchInformation.AccountNumber, memberAchInformation.RoutingNumber, "0", memberAchInformation.FirstName + ' ' + memberAchInformation.LastName, token))
                {
                    m_ResultMessage = openEdge.ResultMsg;
                    m_Status = CSConstants.EFT_STATUS_REJECTED;
                    m_TransactionNumber = m_EftID.ToString();
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_NACHA);
                    return false;
                }
                else
                {
                    PostToEftRequest(CSConstants.EFT_REQUEST_TYPE_EFT);
                    // The result message is set after the post, so the logged row carries the
                    // message from before this call.
                    m_ResultMessage = parse.ResultMessage;
                    if (parse.ResultCode != "0")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else return false;
        }

        public bool DeleteCreditCardToken(string token)
        {
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_REQUEST_TYPE_EFT))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return false;
                }
            }
            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                // The request's own return value is ignored. Success is judged only by
                // parse.ResultCode, and nothing is logged or put in ResultMessage.
                openEdge.ProcessTokenRequest("ALIASDELETE", token);
                if (parse.ResultCode != "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else return false;
        }

        public bool UpdateCreditCard(string token)
        {
            if (m_MerchantID.Length <= 0)
            {
                if (!GetEftSettings(CSConstants.EFT_REQUEST_TYPE_EFT))
                {
                    m_ResultMessage = "There Was A Problem Obtaining Your Merchant Account Information";
                    return false;
                }
            }
            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                ParseResponse parse = new ParseResponse();
                ProcessOpenEdgeRequest openEdge = new ProcessOpenEdgeRequest(parse);
                // ALIASLOOKUP refreshes the masked account number and expiry date for a stored
                // token when ResultCode is "0", and leaves them unchanged otherwise.
                openEdge.ProcessTokenRequest("ALIASLOOKUP", token);
                m_ResultMessage = parse.ResultMessage;
                if (parse.ResultCode != "0")
                {
                    return false;
                }
                else
                {
                    m_CreditCardNumber = parse.AccountNumber;
                    m_ExpirationDate = parse.ExpirationDate;
                    return true;
                }
            }
            else return false;
        }
    }

    
}
