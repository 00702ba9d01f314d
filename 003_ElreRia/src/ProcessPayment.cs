/*
 * Runs credit, debit, ACH and gift-card payments for a sale, and records card and gift-card
 * results in the database. Each instance is built with an amount, a transaction type code and an
 * EFT id, and the type code decides whether the amount is treated as a return. The card and debit
 * methods first insert a pending CardTransaction row and learn its id. They then pass this
 * instance to a processor helper (a PAX device or a TSYS MultiPass client), or send an XML request
 * over HTTP to the OpenEdge service. Finally they update that row from the fields the call filled
 * in. Success is read from a non-zero approved amount.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Holds the state of one payment attempt. The helper classes receive this instance, and
	/// callers read the outcome from its properties afterwards, so one instance is meant to serve a
	/// single transaction.
	/// </summary>
	public class ProcessPayment
	{
		#region Variables

		/// <summary>
		/// Set by ProcessCreditCard for a non-walk-in, non-zero member who has a token longer than
		/// two characters. GetCreditCardInfoID reads it to decide whether to look up a stored card
		/// by vault id or by card number.
		/// </summary>
		bool _IsRecurring = false;		
		private string _Token;
		string _TaskID = string.Empty;
		string _ApprovalCode = "";
		string _ResultMsg = "";
		string _Response = "";
		string _MaskedAccountNumber = "";
		string _CardHolderName = "";
		string _CardHolderFirstName = "";
		string _CardHolderLastName = "";
		string _MerchantTransactionID = "";
		string _ProcessData = "";
		string _AquirerReference = "";
		private string _AccountType = "";
		/// <summary>
		/// Starts as "0", and ProcessCreditCard resets it to "0" if it is empty, so the BatchID
		/// column never gets an empty string from that path.
		/// </summary>
		string _BatchID = "0";
		string _ErrorMessage = "";
		bool _IsReturn = false;
		/// <summary>
		/// Amount in the same units as the cash-back and signature values after they are scaled by
		/// 100. A return may arrive negative, is sent as a positive number, and is flipped back to
		/// negative afterwards.
		/// </summary>
		int _Amount = 0;
		int _CashBackAmount = 0;
		string _SalesPersonID = "";
		/// <summary>
		/// The only success signal the card and debit methods use: any non-zero value counts as
		/// approved, and zero counts as declined or failed.
		/// </summary>
		private int _ApprovedAmount = 0;
	    private string _VoidedTransactionID;
	    private int _TransactionType;
		string _Address = string.Empty;
		string _ZipCode = string.Empty;
		/// <summary>
		/// The OpenEdge RCM service base address, read once from the "OpenEdge.RcmUrl" setting with
		/// a built-in default. It is combined with RCMMETHOD and QUERYSTRING to form the request
		/// URL.
		/// </summary>
		static readonly string RCMURL = CSEft.Setting("OpenEdge.RcmUrl", "https://localsystem.paygateway.com:21113/RcmService.svc/");
		const string RCMMETHOD = "Initialize";
		const string QUERYSTRING = "?xl2Parameters=";
		string _Status;
		/// <summary>
		/// CardTransactionID of the pending row this attempt updates. It is "0" from the
		/// constructor until InsertIntoCardTransactions finds the new row.
		/// </summary>
		string _TableID;
		private int _EftID;
		string _ExpirationDate;
		string _SignatureFileName;
        /// <summary>
        /// CreditCardInfo id linked to the card row. It is 0 unless ProcessCreditCard succeeded and
        /// GetCreditCardInfoID found or created a record.
        /// </summary>
        private int ccInfoID;
		#endregion

		#region Properties
		public string Token
		{
			get{return _Token;}
			set{_Token = value;}
		}
		public string TaskID
		{
			get{return _TaskID;}
			set{_TaskID = value;}
		}
		public string ApprovalCode 
		{
			get{return _ApprovalCode;}
			set{_ApprovalCode = value;}
		}
		public string ResultMsg 
		{
			get{return _ResultMsg;}
			set{_ResultMsg = value;}
		}
		public string Response
		{
			get{return _Response;}
			set{_Response = value;}
		}
		public string MaskedAccountNumber 
		{
			get{return _MaskedAccountNumber;}
			set{_MaskedAccountNumber = value;}
		}
		public string CardHolderName 
		{
			get{return _CardHolderName;}
			set{_CardHolderName = value;}
		}
		public string CardHolderFirstName
		{
			get{return _CardHolderFirstName;}
			set{_CardHolderFirstName = value;}
		}
		public string CardHolderLastName
		{
			get{return _CardHolderLastName;}
			set{_CardHolderLastName = value;}
		}
		public string MerchantTransactionID 
		{
			get{return _MerchantTransactionID;}
			set{_MerchantTransactionID = value;}
		}
		public string ProcessData 
		{
			get{return _ProcessData;}
			set{_ProcessData = value;}
		}
		public string AquirerReference 
		{
			get{return _AquirerReference;}
			set{_AquirerReference = value;}
		}
		public string AccountType
		{
			get{return _AccountType;}
			set{_AccountType = value;}
		}
		public string BatchID
		{
			get{return _BatchID;}
			set{_BatchID = value;}
		}
		public string ErrorMessage
		{
			get{return _ErrorMessage;}
			set{_ErrorMessage = value;}
		}
		public bool IsReturn
		{
			get{return _IsReturn;}
		}
		public int Amount
		{
			get{return _Amount;}
		}
		public int CashBackAmount
		{
			get{return _CashBackAmount;}
			set{_CashBackAmount = value;}
		}
		public string SalesPersonID
		{
			get{return _SalesPersonID;}
		}
        public int ApprovedAmount { get { return _ApprovedAmount; } set { _ApprovedAmount = value; } }
        /// <summary>
        /// Write-only property. For returns, ProcessCreditCard uses it to find the original
        /// CardTransaction row, so it must be set before that call.
        /// </summary>
        public string VoidedTransactionID { set { _VoidedTransactionID = value; } }
        public int TransactionType { get { return _TransactionType; } set { _TransactionType = value; } }
        public string Status { get { return _Status; } set { _Status = value; } }
        /// <summary>
        /// Write-only property. It overrides the pending row id; the card and debit methods replace
        /// it again whenever InsertIntoCardTransactions finds a pending row.
        /// </summary>
        public string TableID { set { _TableID = value; } }
        public int EftID { get { return _EftID; } }
        public string ExpirationDate { get { return _ExpirationDate; } set { _ExpirationDate = value; } }
        public string SignatureFileName { get { return _SignatureFileName; } set { _SignatureFileName = value; } }
        public int CreditCardInfoID { get { return ccInfoID; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string ZipCode { get { return _ZipCode; } set { _ZipCode = value; } }
        #endregion


        #region Constructors

        /// <summary>
        /// Type codes 2, 7, 10 and 15 mark the payment as a return, and every other code marks it
        /// as a sale. For example, new ProcessPayment(-2500, 2, 9) sets _IsReturn to true.
        /// ProcessCreditCard then sends 2500 to the processor and restores -2500 on the way out.
        /// </summary>
        public ProcessPayment(int amount, int transactionType, int eftID)
		{
		    _TransactionType = transactionType;
		    if (_TransactionType == 2) _IsReturn = true;
			else if (_TransactionType == 7) _IsReturn = true;
			else if (_TransactionType == 10) _IsReturn = true;
			else if (_TransactionType == 15) _IsReturn = true;
            else _IsReturn = false;

			_Amount = amount;
		    // Starts at "0" so an update made without a pending row targets CardTransactionID 0
		    // rather than an empty id.
		    _TableID = "0";
			_EftID = eftID;
		}

		#endregion

		#region Public Methods

        /// <summary>
        /// Inserts a pending card row (skipped for type code 12) and picks a processor path from
        /// CSGlobals.Processor. After the call it updates the row with the approval, masked card,
        /// token, status and device, then copies any signature file. It returns true only when a
        /// non-zero amount was approved. During a batch run it returns false at once if the token
        /// is null or shorter than two characters.
        /// </summary>
        public bool ProcessCreditCard(string token)
        {
            // if running batch and no token, then return false
            if (CSGlobals.RunningBatch)
            {
                if (token == null || token.Length < 2)
                {
                    return false;
                }
            }

            // Device ids stored in the row: 2 for the TSYS MultiPass path and 1 for the PAX path.
            // The OpenEdge path leaves it at 0. VoidCreditCard reads this column later to choose
            // how to void.
            var deviceID = 0;
            // Type code written to the row's TransactionType column. Each branch maps the
            // constructor's type code to it, and codes no branch lists stay 0.
            var transactionType = 0;
            if (CSGlobals.CurrentMemberID != CSGlobals.WalkinMemberID
                && CSGlobals.CurrentMemberID != 0
                && token != null
                && token.Length > 2) _IsRecurring = true;
            else _IsRecurring = false;

            // With type code 12 no pending row is created. _TableID then stays at its earlier
            // value ("0" from the constructor), and the final update uses that id.
            if (_TransactionType != 12) InsertIntoCardTransactions();
            bool isSuccessful = false;

            // if information is correct and the amount is a negative number, then convert to positive
            if (_IsReturn && _Amount < 0) _Amount *= -1;

            // TSYS and Paragon share this path. The constructor's type code is turned into a
            // command string and a row type. Codes not listed keep "SALE" with row type 0; code 1,
            // for instance, becomes "SALE" and 0.
            if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                // set transaction type
                string transactionTypeString = "SALE";
                switch (_TransactionType)
                {
                    case 4:
                        transactionTypeString = "AUTH";
                        transactionType = 1;
                        break;
                    case 5:
                        transactionTypeString = "POSTAUTH";
                        transactionType = 1;
                        break;
                    case 2:
                        transactionTypeString = "RETURN";
                        transactionType = 2;
                        break;
                    case 7:
                        transactionTypeString = "RETURN";
                        transactionType = 5;
                        break;
                    case 11:
                        transactionTypeString = "FORCEAUTH";
                        transactionType = 1;
                        break;
                    case 13:
                        transactionTypeString = "TOKENIZE";
                        transactionType = 8;
                        break;
                }
                // Any return code forces "RETURN", including codes 10 and 15, which the switch
                // does not list. Those two keep row type 0.
                if (_IsReturn)
                    transactionTypeString = "RETURN";
                string processData = string.Empty;

                // Tested before the return branch. Under TSYS, a batch run or a recurring member
                // therefore always goes through ProcessTokenizedSale, even when the type string is
                // "RETURN", and records device 2.
                if ((CSGlobals.RunningBatch || _IsRecurring) && CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
                {
                    ProcessTSYS_MultiPass tsys = new ProcessTSYS_MultiPass(this, "CREDIT", transactionTypeString, token)
                    {
                        _Address = _Address,
                        _Zip = _ZipCode,
                        _FirstName = _CardHolderFirstName,
                        _LastName = _CardHolderLastName
                    };
                    tsys.ProcessTokenizedSale(CSUtilities.FormatNumberToMoney(_Amount, false), _EftID);
                    deviceID = 2;
                }
                else if (_IsReturn)
                {
                    // Finds the original sale by the id set through VoidedTransactionID. That
                    // row's device id decides whether the refund goes back through TSYS MultiPass
                    // with its stored ProcessData, or through the PAX device. When no row is found
                    // deviceID stays 0, so the PAX path is used.
                    System.Text.StringBuilder voidSelectStatement = new System.Text.StringBuilder("Select * from CardTransaction Where TransactionID = ");
                    voidSelectStatement.Append(_VoidedTransactionID);
                    voidSelectStatement.Append(" ORDER BY CardTransactionID DESC"); //Ensures the latest transaction is first if there are any duplicates
                    DataSet voidCreditCardDataSet = CSUtilities.GetDataSet("credit card void", voidSelectStatement.ToString());
                    if (voidCreditCardDataSet != null && voidCreditCardDataSet.Tables[0].Rows.Count > 0)
                    {
                        _ExpirationDate = voidCreditCardDataSet.Tables[0].Rows[0]["ExpirationDate"].ToString();
                        deviceID = (int)voidCreditCardDataSet.Tables[0].Rows[0]["DeviceID"];
                        processData = voidCreditCardDataSet.Tables[0].Rows[0]["ProcessData"].ToString();
                    }
                    if (deviceID == 2)
                    {
                        ProcessTSYS_MultiPass tsys = new ProcessTSYS_MultiPass(this, "CREDIT", transactionTypeString, token);
                        tsys.ProcessRefund(CSUtilities.FormatNumberToMoney(_Amount, false), processData);
                    }
                    else
                    {
                        ProcessPax pax = new ProcessPax(this, "CREDIT", transactionTypeString, token);
                        pax.ProcessTransaction();
                        deviceID = 1;
                    }
                }
                else
                {
                    ProcessPax pax = new ProcessPax(this, "CREDIT", transactionTypeString, token);
                    pax.ProcessTransaction();
                    deviceID = 1;
                }
                // The helper was given this instance, and success is judged afterwards only by
                // whether _ApprovedAmount ended up non-zero.
                isSuccessful = (_ApprovedAmount != 0);
            }
            else if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
            {
                // Builds the XLINKEMVREQUEST XML element by element: merchant credentials, clerk,
                // partial-approval support, card or signature options, invoice number, transaction
                // type and amount.
                System.Text.StringBuilder oe = new System.Text.StringBuilder();
                oe.Append("<XLINKEMVREQUEST>");
                oe.Append("<XWEBAUTHKEY>");
                oe.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_AUTH_KEY);
                oe.Append("</XWEBAUTHKEY>");
                oe.Append("<XWEBTERMINALID>");
                oe.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_TERMINAL_ID);
                oe.Append("</XWEBTERMINALID>");
                oe.Append("<XWEBID>");
                oe.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_ID);
                oe.Append("</XWEBID>");
                oe.Append("<CLERK>");
                oe.Append(CSCurrentUser.GetInstance().EmployeeID);
                oe.Append("</CLERK>");
                oe.Append("<PARTIALAPPROVALSUPPORT>True</PARTIALAPPROVALSUPPORT>"); //allows partial approvals

                // A stored token (two or more characters) is sent as ALIAS with the device UI
                // suppressed, so no card or signature prompt appears. Only cardless requests can
                // ask for a signature.
                if (token != null && token.Length > 1)
                {
                    oe.Append("<SUPPRESSUI>True</SUPPRESSUI>");
                    oe.Append("<SUPPRESSUIPROMPTS>True</SUPPRESSUIPROMPTS>");
                    oe.Append("<ALIAS>");
                    oe.Append(token);
                    oe.Append("</ALIAS>");
                }
                else if (CSGlobals.SignatureRequired != 0 && CSGlobals.SignatureMinimum * 100 < _Amount)
                {
                    oe.Append("<PROMPTSIGNATURE>True</PROMPTSIGNATURE>");
                    oe.Append("<SIGNATUREFILEFORMAT>BMP</SIGNATUREFILEFORMAT>");
                    oe.Append("<GETSIGNATURE/>");
                    if (CSGlobals.DispalySignature != 0) oe.Append("<DISPLAYCAPTUREDSIGNATURE>True</DISPLAYCAPTUREDSIGNATURE>");
                }

                // Unlike _IsRecurring, this test lets member id 0 through and accepts a token of
                // any non-zero length.
                if (CSGlobals.CurrentMemberID != CSGlobals.WalkinMemberID && token != null && token.Length > 0)
                {
                    oe.Append("<RECURRING>True</RECURRING>");
                }
                oe.Append("<INVOICENO>");
                // The EFT id is sent as the invoice number. PostToEmvTransactions stores the same
                // id, so the receipt data can be tied back to this payment.
                oe.Append(_EftID);
                oe.Append("</INVOICENO>");
                // Only codes 1, 6 and 2 add a TRANSACTIONTYPE element. Any other code sends the
                // request without one and records row type 0.
                if (_TransactionType == 1)
                {
                    oe.Append("<TRANSACTIONTYPE>CREDITSALE</TRANSACTIONTYPE>");
                    transactionType = 1;
                }
                else if (_TransactionType == 6)
                {
                    transactionType = 4;
                    oe.Append("<TRANSACTIONTYPE>DEBITSALE</TRANSACTIONTYPE>");
                    if (CSGlobals.AllowCashBack && !_IsReturn)
                    {
                        frmCSMessageBox cbMsg = new frmCSMessageBox("Would you like cash back?", frmCSMessageBox.MessageOptions.YesNo);
                        // Cash back is only offered when the prompt returns OK. The form's value
                        // is multiplied by 100 to match _Amount's units; for example, 20 becomes
                        // 2000.
                        if (cbMsg.ShowDialog() == DialogResult.OK)
                        {
                            frmCashBack frm = new frmCashBack();
                            frm.ShowDialog();
                            _CashBackAmount = frm.CashBackAmount * 100;
                        }
                    }
                    // MAXAMOUNT is only sent with a cash-back request and is the configured
                    // maximum scaled by 100.
                    if (_CashBackAmount > 0)
                    {
                        oe.Append("<CASHBACKAMOUNT>");
                        oe.Append(CSUtilities.FormatNumberToMoney(_CashBackAmount, false));
                        oe.Append("</CASHBACKAMOUNT>");
                        oe.Append("<MAXAMOUNT>");
                        oe.Append(CSGlobals.MaxCashBack * 100);
                        oe.Append("</MAXAMOUNT>");
                    }
                }
                else if (_TransactionType == 2)
                {
                    // Repeats the sign flip for code 2 in case the amount is still negative here.
                    // The earlier flip already covered returns.
                    if (_Amount < 0) _Amount *= -1;
                    oe.Append("<TRANSACTIONTYPE>CREDITRETURN</TRANSACTIONTYPE>");
                    transactionType = 2;
                }
                oe.Append("<AMOUNT>");
                oe.Append(CSUtilities.FormatNumberToMoney(_Amount, false));
                oe.Append("</AMOUNT><ALLOWDUPLICATES>T</ALLOWDUPLICATES><RECEIPTFORMAT>TEXT_AND_XML</RECEIPTFORMAT></XLINKEMVREQUEST>");

                string strResponseStatus = "";
                try
                {
                    // The whole XML is URL-encoded and passed as the xl2Parameters value of a GET
                    // to the Initialize method. The reply body is read in full as a string.
                    string sURL = RCMURL + RCMMETHOD + QUERYSTRING + System.Web.HttpUtility.UrlEncode(oe.ToString());
                    HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(sURL);

                    httpWReq.Method = "GET";
                    httpWReq.ContentType = "application/xml";

                    WebResponse myResp = httpWReq.GetResponse();

                    Stream responseStream = myResp.GetResponseStream();
                    StreamReader responseStreamReader = new StreamReader(responseStream);
                    strResponseStatus = responseStreamReader.ReadToEnd();
                    responseStreamReader.Close();
                    responseStream.Close();

                    var pr = new ParseResponse();
                    pr.ParseXMLResponseOpenEdge(strResponseStatus);

                    // Logging the raw reply is best effort; a failure to write the log is ignored
                    // so it cannot abort the payment.
                    try
                    {
                        CSErrorLog.WriteToErrorLog(strResponseStatus);
                    }
                    catch (Exception)
                    {
                    }

                    // Copies the parsed reply into this instance. The token doubles as
                    // ProcessData, and the cardholder name is trimmed, with null becoming empty.
                    _Token = pr.Token;
                    _ResultMsg = pr.ResultMessage;
                    _AccountType = pr.CardType;
                    _MaskedAccountNumber = pr.AccountNumber;
                    _CardHolderName = (pr.CardHolderName ?? string.Empty).Trim();
                    _ProcessData=pr.Token;
                    _AquirerReference = pr.ReferenceNumber;
                    _ApprovalCode = pr.ApprovalNumber;
                    _Address = pr.Address1;
                    _ExpirationDate = pr.ExpirationDate;
                    _SignatureFileName = pr.SignatureFileName;
                    _ZipCode = pr.ZipCode;

                    // Cash back from the reply replaces the requested amount only when digits
                    // remain after stripping. A value that cannot be converted sets it to 0.
                    string cashBackAmt = CSUtilities.RemoveNonDigits(pr.CashBackAmount);
                    if (cashBackAmt != null && cashBackAmt.Length > 0)
                    {
                        try
                        {
                            _CashBackAmount = CSUtilities.RemoveFormatting(cashBackAmt);
                        }
                        catch (Exception)
                        {
                            _CashBackAmount = 0;
                        }
                    }

                    // A missing, empty or unconvertible approved amount becomes 0, which makes
                    // this attempt count as a failure.
                    if (pr.TransactionAmount == null || pr.TransactionAmount.Length <= 0) _ApprovedAmount = 0;
                    else
                    {
                        try
                        {
                            _ApprovedAmount = CSUtilities.RemoveFormatting(pr.TransactionAmount);
                        }
                        catch (Exception)
                        {
                            _ApprovedAmount = 0;
                        }
                    }

                    isSuccessful = (_ApprovedAmount != 0);

                    // EMV receipt fields are stored only for approved transactions.
                    if (isSuccessful) PostToEmvTransactions(pr);
                }
                catch (Exception ex)
                {
                    // An exception before approval returns false at once and leaves the pending
                    // row untouched. If PostToEmvTransactions throws after approval, isSuccessful
                    // is already true, so the method continues and records the approval.
                    _ResultMsg = ex.Message;
                    if (!isSuccessful) return false;
                }
            }

            // For recurring members, the token passed in is kept when the processor returned none
            // or a token shorter than two characters.
            if (_IsRecurring && (_Token == null || _Token.Length < 2)) _Token = token;

            // Only approved attempts link a CreditCardInfo record; otherwise ccInfoID keeps its
            // current value (0 for a new instance).
            if (isSuccessful) ccInfoID = GetCreditCardInfoID();

            if (_IsReturn) _Amount *= -1;

            // Chooses the response text. If _Response is empty it falls back to _Status, then to
            // _ResultMsg. If a response exists, it is appended to the result message after a line
            // break; for example "DECLINED" with "05" becomes "DECLINED\r\n05".
            if (_Response == null || _Response.Length == 0) _Response = _Status;
            if (_Response == null || _Response.Length == 0) _Response = _ResultMsg;
            else if (_ResultMsg != null) _ResultMsg = _ResultMsg + "\r\n" + _Response;
            if (_BatchID == null || _BatchID.Length <= 0) _BatchID = "0";
            if (_ErrorMessage != null && _ErrorMessage.Length > 0)
            {
                _Response += _ErrorMessage;
                _ResultMsg += _ErrorMessage;
            }
            // Both texts are cut to their first 50 characters before being written. For example, a
            // 60-character message keeps characters 0 to 49.
            if (_Response != null && _Response.Length > 50) _Response = _Response.Substring(0, 50);
            if (_ResultMsg != null && _ResultMsg.Length > 50) _ResultMsg = _ResultMsg.Substring(0, 50);

            // Updates the pending row found by _TableID. Text values go through EscapeSql, so
            // embedded single quotes are doubled.
            System.Text.StringBuilder updateCreditCardTransaction = new System.Text.StringBuilder();
            updateCreditCardTransaction.Append("Update CardTransaction Set ApprovalCode = '");
            updateCreditCardTransaction.Append(EscapeSql(_ApprovalCode));
            updateCreditCardTransaction.Append("',ReferenceNumber = '");
            updateCreditCardTransaction.Append(EscapeSql(_MerchantTransactionID));
            updateCreditCardTransaction.Append("',CardAmount = ");
            updateCreditCardTransaction.Append(_ApprovedAmount);
            updateCreditCardTransaction.Append(",CardNumber = '");
            updateCreditCardTransaction.Append(EscapeSql(_MaskedAccountNumber));
            updateCreditCardTransaction.Append("',CardType = '");
            updateCreditCardTransaction.Append(EscapeSql(_AccountType));
            updateCreditCardTransaction.Append("',Token = '");
            updateCreditCardTransaction.Append(EscapeSql(_Token));
            updateCreditCardTransaction.Append("',Response = '");
            updateCreditCardTransaction.Append(EscapeSql(_ResultMsg));
            updateCreditCardTransaction.Append("',CardHolderName = '");
            updateCreditCardTransaction.Append(EscapeSql(_CardHolderName));
            updateCreditCardTransaction.Append("',ProcessData = '");
            updateCreditCardTransaction.Append(EscapeSql(_ProcessData));
            updateCreditCardTransaction.Append("',AcquirerReference = '");
            updateCreditCardTransaction.Append(EscapeSql(_AquirerReference));
            updateCreditCardTransaction.Append("',BatchID = '");
            updateCreditCardTransaction.Append(EscapeSql(_BatchID));
            updateCreditCardTransaction.Append("',CurrentStatus = ");
            // CurrentStatus becomes 1 for an approved type code 4, 2 for other approvals and 3 for
            // failures. The pending insert used 0.
            if (isSuccessful)
            {
                // The approval-code text is added after _ResultMsg has already been written into
                // the SQL. It changes only what callers read from ResultMsg and Response, not the
                // stored Response column.
                if (_ApprovalCode != null && _ApprovalCode.Length > 2)
                {
                    _Response = _Response + "\nApproval Code: " + _ApprovalCode;
                    _ResultMsg = "APPROVED\nApproval Code: " + _ApprovalCode;
                }
                if (_TransactionType == 4) updateCreditCardTransaction.Append(1);
                else updateCreditCardTransaction.Append(2);
            }
            else updateCreditCardTransaction.Append(3);
            updateCreditCardTransaction.Append(",Settled = ");
            updateCreditCardTransaction.Append("1");
            updateCreditCardTransaction.Append(",ccInfoID = ");
            updateCreditCardTransaction.Append(ccInfoID);
            updateCreditCardTransaction.Append(",ExpirationDate = '");
            updateCreditCardTransaction.Append(EscapeSql(_ExpirationDate));
            updateCreditCardTransaction.Append("',TransactionType = ");
            updateCreditCardTransaction.Append(transactionType);
            updateCreditCardTransaction.Append(",DeviceID = ");
            updateCreditCardTransaction.Append(deviceID);
            updateCreditCardTransaction.Append(" Where CardTransactionID = ");
            updateCreditCardTransaction.Append(_TableID);
            CSUtilities.IssueNonQuery(updateCreditCardTransaction.ToString());

            // copy to a directory that the user designates
            try
            {
                // Copies the captured signature to the configured directory as Signature_<row id>
                // with the original extension, overwriting any existing file. For example,
                // directory "C:\Sigs" and row 57 give "C:\Sigs/Signature_57.bmp".
                if (_SignatureFileName != null && _SignatureFileName.Length > 0)
                {
                    string fileNameToSave = CSGlobals.SignatureDirectory;
                    if (!fileNameToSave.EndsWith("/")) fileNameToSave += "/";
                    fileNameToSave = fileNameToSave + "Signature_" + _TableID.ToString() + Path.GetExtension(_SignatureFileName);
                    File.Copy(_SignatureFileName, fileNameToSave, true);
                }
            }
            catch (Exception)
            {
                // no real point to handle.  too much overhead to check that path exists
                return isSuccessful;
            }
            return isSuccessful;
        }

        //  -------------------------------------------------------
        public bool SettleCreditCard(int amount, int transactionID)
        {
            bool isSuccessful = false;
            if (CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
            {
                string refNumber = string.Empty;

                System.Text.StringBuilder voidSelectStatement = new System.Text.StringBuilder("Select * from CardTransaction Where TransactionID = ");
                voidSelectStatement.Append(transactionID);
                voidSelectStatement.Append(" ORDER BY CardTransactionID DESC"); //Ensures the latest transaction is first if there are any duplicates
                DataSet voidCreditCardDataSet = CSUtilities.GetDataSet("credit card void", voidSelectStatement.ToString());
                if (voidCreditCardDataSet != null && voidCreditCardDataSet.Tables[0].Rows.Count > 0)
                {
                    refNumber = voidCreditCardDataSet.Tables[0].Rows[0]["AcquirerReference"].ToString();
                }

                // The amount to settle replaces _Amount before the helper runs, so the PAX call
                // sees the settle amount rather than the constructor's amount.
                _Amount = amount;

                ProcessPax pax = new ProcessPax(this, "CREDIT", "POSTAUTH", string.Empty)
                {
                    OriginalRefNum = refNumber
                };
                pax.ProcessTransaction();
                isSuccessful = (_ApprovedAmount != 0);
            }
            // On success every CardTransaction row with this TransactionID is updated, not just
            // the newest one: status 2, row type 1 and the settled amount.
            if (isSuccessful)
            {
                System.Text.StringBuilder updateCardTransactions = new System.Text.StringBuilder();
                updateCardTransactions.Append("Update CardTransaction Set CurrentStatus = ");
                updateCardTransactions.Append(2);
                updateCardTransactions.Append(",ApprovalCode = '");
                updateCardTransactions.Append(EscapeSql(_ApprovalCode));
                updateCardTransactions.Append("',CardAmount = ");
                updateCardTransactions.Append(amount);
                updateCardTransactions.Append(",Token = '");
                updateCardTransactions.Append(EscapeSql(_Token));
                updateCardTransactions.Append("',BatchID = '");
                updateCardTransactions.Append(EscapeSql(_BatchID));
                updateCardTransactions.Append("',TransactionType = ");
                updateCardTransactions.Append(1);
                updateCardTransactions.Append(" Where TransactionID = ");
                updateCardTransactions.Append(transactionID);
                CSUtilities.IssueNonQuery(updateCardTransactions.ToString());
            }
            return isSuccessful;
        }
		
		//  -------------------------------------------------------
		public bool VoidCreditCard(string transactionID)
		{
			bool isSuccessful = false;
			if(CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
			{
				string refNumber = string.Empty;
			    string acquirerRefernce = string.Empty;
                string processData = string.Empty;
                string voidAmountFormatted = string.Empty;
				int deviceID = 0;

				System.Text.StringBuilder voidSelectStatement = new System.Text.StringBuilder("Select * from CardTransaction Where TransactionID = ");
				voidSelectStatement.Append(transactionID);
				voidSelectStatement.Append(" ORDER BY CardTransactionID DESC"); //Ensures the latest transaction is first if there are any duplicates
				DataSet voidCreditCardDataSet = CSUtilities.GetDataSet("credit card void",voidSelectStatement.ToString());
				if(voidCreditCardDataSet != null && voidCreditCardDataSet.Tables[0].Rows.Count > 0)
				{
					refNumber = voidCreditCardDataSet.Tables[0].Rows[0]["ReferenceNumber"].ToString();
					acquirerRefernce = voidCreditCardDataSet.Tables[0].Rows[0]["AcquirerReference"].ToString();
					_ExpirationDate = voidCreditCardDataSet.Tables[0].Rows[0]["ExpirationDate"].ToString();
					voidAmountFormatted = CSUtilities.FormatNumberToMoney((int)voidCreditCardDataSet.Tables[0].Rows[0]["CardAmount"],false);
					deviceID = (int)voidCreditCardDataSet.Tables[0].Rows[0]["DeviceID"];
					processData = voidCreditCardDataSet.Tables[0].Rows[0]["ProcessData"].ToString();
				}
				_VoidedTransactionID = transactionID.ToString();
				// The reference is the type code followed by the transaction id; for example, type
				// 3 and id 812 give "3812".
				_MerchantTransactionID = _TransactionType.ToString() + transactionID.ToString();
				if(deviceID == 1)
				{
					ProcessPax pax = new ProcessPax(this,"CREDIT","VOID",string.Empty)
					{
						OriginalRefNum = acquirerRefernce,
						OriginalECRRefNum = refNumber
					};
					pax.ProcessTransaction();
				}
				else if(deviceID == 2)
				{
					var tsys = new ProcessTSYS_MultiPass(this);
					tsys.ProcessVoid(voidAmountFormatted,processData);
				}
				isSuccessful = (_ApprovedAmount != 0);
			}
			if(isSuccessful)
			{
				// Same response fallback as ProcessCreditCard, but _ResultMsg is not changed and
				// only _Response is cut to 50 characters.
				if (_Response == null || _Response.Length == 0) _Response = _Status;
				if (_Response == null || _Response.Length == 0) _Response = _ResultMsg;
				if(_ErrorMessage != null && _ErrorMessage.Length > 0)
				{
					_Response += _ErrorMessage;
				}
				if(_Response != null && _Response.Length > 50) _Response = _Response.Substring(0,50);

                // voided credit cards were being posted with the MemberID = 0 instead of the walkin member id.
			    int memberID = CSGlobals.CurrentMemberID;
			    if (memberID == 0) memberID = CSGlobals.WalkinMemberID;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
			    // The inserted row carries ApprovalCode 'VOID', BatchID 0, CurrentStatus 2,
			    // Settled 1 and row type 3, and it is keyed by the voided transaction id.
			    sb.Append("Insert into CardTransaction (MemberID,TransactionID,ApprovalCode,ReferenceNumber,CardAmount,CardNumber,CardType,Token,Response,CardHolderName,ProcessData,AcquirerReference,BatchID,CurrentStatus,Settled,ccInfoID,ExpirationDate,TransactionType) Values(");
			    sb.Append(memberID);
				sb.Append(",");
				sb.Append(_VoidedTransactionID);
				sb.Append(",'");
				sb.Append("VOID");
				sb.Append("','");
				sb.Append(EscapeSql(_MerchantTransactionID));
				sb.Append("',");
				sb.Append(_ApprovedAmount);
				sb.Append(",'");
				sb.Append(EscapeSql(_MaskedAccountNumber));
				sb.Append("','");
				sb.Append(EscapeSql(_AccountType));
				sb.Append("','");
				sb.Append(EscapeSql(_Token));
				sb.Append("','");
				// The response is cut again, to 48 characters, just before it is written.
				if(_Response.Length > 48) _Response = _Response.Substring(0,48);
				sb.Append(EscapeSql(_Response));
				sb.Append("','");
				sb.Append(EscapeSql(_CardHolderName));
				sb.Append("','");
				sb.Append(EscapeSql(_ProcessData));
				sb.Append("','");
				sb.Append(EscapeSql(_AquirerReference));
				sb.Append("',0,");
				sb.Append(2);
				sb.Append(",1,");
				sb.Append(ccInfoID);
				sb.Append(",'");
				sb.Append(EscapeSql(_ExpirationDate));
				sb.Append("',");
				sb.Append(3);
				sb.Append(")");
				CSUtilities.IssueNonQuery(sb.ToString());
			}
			return isSuccessful;
		}

	    //  -------------------------------------------------------
		public bool ProcessDebitCard()
		{
			// get transaction type
			int transactionType = 0;
			// Row type 5 for a debit return and 4 for a debit sale.
			if (_IsReturn) transactionType = 5;
			else transactionType = 4;

			bool isSuccessful = false;
			// if information is correct and the amount is a negative number, then convert to positive
			if (_IsReturn && _Amount < 0) _Amount *= -1;
			int cashBackAmt = 0;
			if(CSGlobals.AllowCashBack && !_IsReturn)
			{
				frmCSMessageBox cbMsg = new frmCSMessageBox("Would you like cash back?",frmCSMessageBox.MessageOptions.YesNo);
				if(cbMsg.ShowDialog() == DialogResult.OK)
				{
					frmCashBack frm = new frmCashBack();
					frm.ShowDialog();
					cashBackAmt = frm.CashBackAmount * 100;
				}
			}
			// Always overwrites the cash-back amount, so a sale that declines the prompt, or any
			// return, sends 0.
			_CashBackAmount = cashBackAmt;
			// Insert into card payment the basic banking info
			InsertIntoCardTransactions();
			if(CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
			{
				if(_IsReturn)
				{
					ProcessPax pax = new ProcessPax(this, "DEBIT", "RETURN", string.Empty);
					pax.ProcessTransaction();
				}
				else
				{
					ProcessPax pax = new ProcessPax(this, "DEBIT", "SALE", string.Empty);
					pax.ProcessTransaction();
				}
				isSuccessful = (_ApprovedAmount != 0);
			}
			if(_IsReturn) _Amount *= -1;
			// With no approval code the pending row is left as inserted, with status 0 and the
			// 'PENDING' response.
			if(_ApprovalCode != null && _ApprovalCode.Length > 0)
			{
				if (_Response == null || _Response.Length == 0) _Response = _Status;
				System.Text.StringBuilder updateDebitTransaction = new System.Text.StringBuilder();
				updateDebitTransaction.Append("Update CardTransaction Set ApprovalCode = '");
				updateDebitTransaction.Append(EscapeSql(_ApprovalCode));
				updateDebitTransaction.Append("',ReferenceNumber = '");
				updateDebitTransaction.Append(EscapeSql(_MerchantTransactionID));
				updateDebitTransaction.Append("',CardAmount = ");
				updateDebitTransaction.Append(_ApprovedAmount);
				updateDebitTransaction.Append(",CardType = 'Debit Card'");
				updateDebitTransaction.Append(",BatchID = '");
				updateDebitTransaction.Append(EscapeSql(_BatchID));
				updateDebitTransaction.Append("',Token = '");
				updateDebitTransaction.Append(EscapeSql(_Token));
				updateDebitTransaction.Append("',AcquirerReference = '");
				updateDebitTransaction.Append(EscapeSql(_AquirerReference));
				updateDebitTransaction.Append("',Response = '");
				updateDebitTransaction.Append(EscapeSql(_Response));
				updateDebitTransaction.Append("',ExpirationDate = '");
				updateDebitTransaction.Append(EscapeSql(_ExpirationDate));
				updateDebitTransaction.Append("',TransactionType = ");
				updateDebitTransaction.Append(transactionType);
				updateDebitTransaction.Append(",CurrentStatus = ");
				updateDebitTransaction.Append(isSuccessful ? 2 : 3);
				updateDebitTransaction.Append(" Where CardTransactionID = ");
				updateDebitTransaction.Append(_TableID);
				CSUtilities.IssueNonQuery(updateDebitTransaction.ToString());
			}
			return isSuccessful;
		}

	    //  -------------------------------------------------------
		public void ProcessACH (MemberAchInformation achInformation)
		{
			if(CSGlobals.Processor == CSConstants.PROCESSOR_TSYS)
			{
				var tsys = new ProcessTSYS_ACH(achInformation,this);
				tsys.ProcessACH(CSUtilities.FormatNumberToMoney(_Amount,false),_EftID);
			}
		}
	    //  -------------------------------------------------------
		public int ProcessGiftCard()
		{
			// get transaction type
			if (_TransactionType == 10) _IsReturn = true;
			else _IsReturn = false;
            // see if this is a redeem or a payment
            var tmpInteger = 0;
			var myGiftCard = new GiftCardTransactions();
			System.Text.StringBuilder stm = new System.Text.StringBuilder();
			if(CSGlobals.GiftCardProvider == CSConstants.GIFT_CARD_PROVIDER_ELRERIA)
			{
				if(_IsReturn)
				{
					frmGiftCardCredit frm = new frmGiftCardCredit(_Amount);
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// see if we need to add a new card or reload funds
						if(frm.IsNew)
						{
							// The action type passed to InsertIntoGiftCardTransactions is 0 for a
							// newly issued card and 3 for funds added to an existing card.
							tmpInteger = 0;
							myGiftCard.InsertIntoGiftCards(frm.GiftCardNumber,_Amount);
						}
						else
						{
							tmpInteger = 3;
							myGiftCard.SetGiftCardID(frm.GiftCardNumber);
							myGiftCard.AddFundsToCard(_Amount);
						}
						// Sets the card id again after the insert, so a newly created card is
						// found by number before its transaction is recorded.
						myGiftCard.SetGiftCardID(frm.GiftCardNumber);
						myGiftCard.InsertIntoGiftCardTransactions(_Amount,tmpInteger,_Token,_Response);
						return _Amount;
					}
					else return 0;
				}
				else
				{
					frmGiftCardPurchase frm = new frmGiftCardPurchase(_Amount);
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// Logs the deduction as action type 2 against the current sale, with 'NA'
						// for token and response, then lowers the card balance by the same amount.
						stm.Append("Insert Into GiftCardActions (GiftCardID,ActionDate,ActionTime,ActionAmount,ActionType,TransactionID,Token,Response) Values(");
						stm.Append(frm.GiftCardID);
						stm.Append(",");
						stm.Append(CSUtilities.GetDate(DateTime.Now));
						stm.Append(",");
						stm.Append(CSUtilities.GetTime(DateTime.Now));
						stm.Append(",");
						stm.Append(frm.AmountDeducted);
						stm.Append(",");
						stm.Append(2);
						stm.Append(",");
						stm.Append(SalesTransaction.GetInstance().TransactionID);
						stm.Append(",'NA','NA'");
						stm.Append(")");
						CSUtilities.IssueNonQuery(stm.ToString());
						// Clears the builder so it can be reused for the balance update.
						stm.Remove(0,stm.Length);

						stm.Append("Update GiftCards Set CurrentAmount = CurrentAmount - ");
						stm.Append(frm.AmountDeducted);
						stm.Append(" Where GiftCardID = ");
						stm.Append(frm.GiftCardID);
						CSUtilities.IssueNonQuery(stm.ToString());
						return frm.AmountDeducted;
					}
				}
			}
			return 0;
		}
		#endregion

		#region Database Methods

        // doubles single quotes so a value can be placed inside a SQL string literal
		private static string EscapeSql(string value)
		{
			// A null value stays null, and StringBuilder.Append writes nothing for it, so null
			// fields are stored as empty strings.
			if (value == null) return value;
			return value.Replace("'", "''");
		}

        // insert pending transaction into CardTransaction
		private void InsertIntoCardTransactions()
		{
			int memberID = CSGlobals.CurrentMemberID;
			if(memberID == 0) memberID = CSGlobals.WalkinMemberID;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Insert into CardTransaction (MemberID,TransactionID,ApprovalCode,ReferenceNumber,CardAmount,CardNumber,CardType,Token,Response,CardHolderName,ProcessData,AcquirerReference,BatchID,CurrentStatus,Settled,ccInfoID,ExpirationDate,TransactionType) Values(");
			sb.Append(memberID);
			sb.Append(",");
			sb.Append(SalesTransaction.GetInstance().TransactionID);
			sb.Append(",' ',' ',0,' ',");
			sb.Append("'Credit Card','token','PENDING',");
			sb.Append("'NAME ON CARD',' ',' ',0,");
			sb.Append(0);
			sb.Append(",0,0,' ',");
			sb.Append(0);
			sb.Append(" )");
			CSUtilities.IssueNonQuery(sb.ToString());
			sb.Remove(0,sb.Length);
			sb.Append("Select * From CardTransaction Where CurrentStatus = ");
			sb.Append(0);
			sb.Append(" ORDER BY CardTransactionID DESC"); //Ensures the latest transaction is first if there are any duplicates
			DataSet dsCCToken = CSUtilities.GetDataSet("merchant transaction id", sb.ToString());
			if(dsCCToken != null && dsCCToken.Tables[0].Rows.Count > 0)
			{
				_MerchantTransactionID = _TransactionType.ToString();
				_TableID = dsCCToken.Tables[0].Rows[0]["CardTransactionID"].ToString();
				_MerchantTransactionID += _TableID;
			}
		}

        // Insert EMV receipt data into EMVTransactions table
		private void PostToEmvTransactions(ParseResponse parseResponse)
		{
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Insert Into EMVTransactions (TransactionID,EftID,Desc1,Value1,Desc2,Value2,Desc3,Value3,Desc4,Value4,Desc5,Value5,Desc6,Value6,Desc7,Value7,Desc8,Value8,Desc9,Value9,Desc10,Value10) Values(");
			// TransactionID is stored as 0, and the row is tied to the payment by EftID only. Ten
			// fixed label and value pairs follow.
			sb.Append("0,");
			sb.Append(_EftID);
			sb.Append(",'AID','");
			sb.Append(EscapeSql(parseResponse.Aid));
			sb.Append("','App Label','");
			sb.Append(EscapeSql(parseResponse.AppLabel));
			sb.Append("','Pin Statement','");
			sb.Append(EscapeSql(parseResponse.PinStatement));
			sb.Append("','TC','");
			sb.Append(EscapeSql(parseResponse.TC));
			sb.Append("','TVR','");
			sb.Append(EscapeSql(parseResponse.TVR));
			sb.Append("','TSI','");
			sb.Append(EscapeSql(parseResponse.TSI));
			sb.Append("','ATC','");
			sb.Append(EscapeSql(parseResponse.ATC));
			sb.Append("','AC','");
			sb.Append(EscapeSql(parseResponse.AC));
			sb.Append("','Entry Legend','");
			sb.Append(EscapeSql(parseResponse.EntryLegend));
			sb.Append("','Entry Method','");
			sb.Append(EscapeSql(parseResponse.EntryMethod));
			sb.Append("')");
			CSUtilities.IssueNonQuery(sb.ToString());
		}

        // Insert or Update CreditCardInfo table
		private int GetCreditCardInfoID()
		{
            // If the member is walkin member then return 0 to avoid filling the CreditcardInfo table
            // with null credit card informations when the procesingPayment is cancelled by the user
			if (CSGlobals.CurrentMemberID == CSGlobals.WalkinMemberID || CSGlobals.CurrentMemberID == 0) return 0;
			// An empty or null masked number becomes 16 X characters, and a shorter one is padded
			// on the left. For example, "1234" becomes "XXXXXXXXXXXX1234".
			if (_MaskedAccountNumber == null || _MaskedAccountNumber == string.Empty) _MaskedAccountNumber = "XXXXXXXXXXXXXXXX";
			if (_MaskedAccountNumber != null && _MaskedAccountNumber.Length < 16) _MaskedAccountNumber = _MaskedAccountNumber.PadLeft(16, 'X');
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Select * from CreditCardInfo Where MemberID = ");
			sb.Append(CSGlobals.CurrentMemberID);
			if (_IsRecurring)
			{
				sb.Append(" AND VaultID = '");
				sb.Append(EscapeSql(_Token));
			}
			else
			{
				sb.Append(" AND CreditCardNumber = '");
				sb.Append(EscapeSql(_MaskedAccountNumber));
			}
			// Closes the quoted value opened by either branch above.
			sb.Append("'");
			DataSet ds = CSUtilities.GetDataSet("ccInfo ID", sb.ToString());
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				return (int)ds.Tables[0].Rows[0]["CreditCardInfoID"];
			}
			else
			{
				if (_Token == null || _Token.Length == 0) return 0;
			    // A missing expiration date is replaced by CSConstants.LIFE_TIME_EXPIRATION so the
			    // record always has one.
			    if (_ExpirationDate == null || _ExpirationDate == string.Empty)
			        _ExpirationDate = CSConstants.LIFE_TIME_EXPIRATION.ToString();
				sb.Remove(0, sb.Length);
				sb.Append("INSERT INTO CreditCardInfo (MemberID,PrimaryCard,CreditCardNumber,CreditCardType,CreditCardCode,ExpirationDate,NameOnCard,Address,ZipCode,VaultID,RefNum) VALUES (");
				sb.Append(CSGlobals.CurrentMemberID);
				sb.Append(",0,'");
				sb.Append(EscapeSql(_MaskedAccountNumber));
				sb.Append("','");
				sb.Append(EscapeSql(_AccountType));
				sb.Append("','");
				sb.Append("0','");
				sb.Append(EscapeSql(_ExpirationDate));
				sb.Append("','");
				sb.Append(EscapeSql(_CardHolderName));
				sb.Append("','");
				// Empty address and zip fields are stored as CSConstants.NONE_STRING and "0". The
				// fields themselves are overwritten, so callers see these defaults afterwards.
				if (_Address == null || _Address.Length <= 0) _Address = CSConstants.NONE_STRING;
				sb.Append(EscapeSql(_Address));
				sb.Append("','");
				if (_ZipCode == null || _ZipCode.Length <= 0) _ZipCode = "0";
				sb.Append(EscapeSql(_ZipCode));
				sb.Append("','");
				sb.Append(EscapeSql(_Token));
				sb.Append("','");
				sb.Append(EscapeSql(_AquirerReference));
				sb.Append("')");
				CSUtilities.IssueNonQuery(sb.ToString());
				sb.Remove(0, sb.Length);
				// Reads back the id just inserted by taking the member's highest CreditCardInfoID.
				sb.Append("Select * From CreditCardInfo WHERE MemberID = ");
				sb.Append(CSGlobals.CurrentMemberID);
				sb.Append(" ORDER BY CreditCardInfoID DESC");
				DataSet ds1 = CSUtilities.GetDataSet("ccID", sb.ToString());
				if (ds1 != null && ds1.Tables[0].Rows.Count > 0)
				{
					return (int)ds1.Tables[0].Rows[0]["CreditCardInfoID"];
				}
				else
				{
					return 0;
				}
			}
		}

		#endregion
	}
}
