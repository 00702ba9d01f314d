/*
 * Sends ACH, refund and token requests to the OpenEdge RCM service and records the outcome. Each
 * public method builds a REQUEST XML string from merchant values in CSGlobals and its arguments,
 * URL-encodes it into the query of an HTTP GET to RCMURL plus the Initialize method, reads the
 * whole reply and hands it to the shared ParseResponse. A RESULT of exactly 0 counts as success;
 * ProcessAch and ProcessRefund then write one CardTransaction row with status 2 or 3, while
 * ProcessTokenRequest writes none. ResultMsg carries the parsed message or the text of a caught
 * exception, and TableID feeds the insert.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Web;

namespace ElreRia
{
    class ProcessOpenEdgeRequest
    {
        /// <summary>
        /// The caller's parser, filled by every request; the caller reads the gateway fields from
        /// it after a call, and values from an earlier reply remain wherever the next reply lacks
        /// the tag.
        /// </summary>
        private ParseResponse _ParseResponse;
        /// <summary>
        /// Service base address, read once through CSEft.Setting when the class is first used, so a
        /// later change to the setting is not seen by this process; RCMMETHOD and QUERYSTRING are
        /// appended to it for every request.
        /// </summary>
        private static readonly string RCMURL = CSEft.Setting("OpenEdge.RcmUrl", "https://localsystem.paygateway.com:21113/RcmService.svc/");
        private const string RCMMETHOD = "Initialize";
        /// <summary>
        /// Query parameter that carries the whole URL-encoded request XML, because each request is
        /// a GET with no body.
        /// </summary>
        private const string QUERYSTRING = "?xl2Parameters=";
        public string ResultMsg { get { return _ResultMsg; } }
        /// <summary>
        /// Write-only; defaults to 0 and is placed unquoted into the ccInfoID column of every later
        /// insert, so it must hold numeric text before ProcessAch or ProcessRefund runs.
        /// </summary>
        public string TableID { set { _TableID = value; } }

        private string _ResultMsg = string.Empty;
        private string _TableID = "0";
        /// <summary>
        /// Set only by ProcessAch and written to CardHolderName by every later insert, including
        /// one from ProcessRefund on the same instance.
        /// </summary>
        private string _NameOnAccount = string.Empty;
        public ProcessOpenEdgeRequest(ParseResponse parseResponse)
        {
            _ParseResponse = parseResponse;
            _ResultMsg = string.Empty;
        }

        /// <summary>
        /// Submits an ACH request and reports whether the gateway returned RESULT 0. The account
        /// goes by ALIAS when a usable token is given, otherwise by account and routing number, and
        /// nameOnAccount is kept for the CardTransaction row.
        /// </summary>
        public bool ProcessAch(string transactionType, string accountNumber, string routingNumber, 
                               string amount, string nameOnAccount, string token)
        {
            _NameOnAccount = nameOnAccount;

            StringBuilder requestString = new StringBuilder();

            // The name, amount and token are XML-escaped before they are appended.
            requestString.Append("<REQUEST>");

            requestString.Append("<XWEBID>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_ID);
            requestString.Append("</XWEBID>");

            requestString.Append("<XWEBTERMINALID>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_TERMINAL_ID);
            requestString.Append("</XWEBTERMINALID>");

            requestString.Append("<XWEBAUTHKEY>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_AUTH_KEY);
            requestString.Append("</XWEBAUTHKEY>");

            requestString.Append("<TRANSACTIONTYPE>");
            requestString.Append(transactionType);
            requestString.Append("</TRANSACTIONTYPE>");

            requestString.Append("<AMOUNT>");
            requestString.Append(System.Security.SecurityElement.Escape(amount));
            requestString.Append("</AMOUNT>");

            requestString.Append("<ENTRYCLASS>PPD</ENTRYCLASS>");

            requestString.Append("<NAMEONACCOUNT>");
            requestString.Append(System.Security.SecurityElement.Escape(nameOnAccount));
            requestString.Append("</NAMEONACCOUNT>");

            // A token is used only when it is not null, not the text 0 and longer than one
            // character; a token of 0 or of one character falls back to the account and routing
            // numbers.
            if (token != null && token != "0" && token.Length > 1)
            {
                requestString.Append("<ALIAS>");
                requestString.Append(System.Security.SecurityElement.Escape(token));
                requestString.Append("</ALIAS>");
            }
            else
            {
                requestString.Append("<ACCOUNTNUMBER>");
                requestString.Append(accountNumber);
                requestString.Append("</ACCOUNTNUMBER>");

                requestString.Append("<ROUTINGNUMBER>");
                requestString.Append(routingNumber);
                requestString.Append("</ROUTINGNUMBER>");
            }
            requestString.Append("</REQUEST>");

            try
            {
                // The request is logged with the auth key, account and routing numbers masked; any
                // logging failure is swallowed so it cannot stop the payment.
                CSErrorLog.WriteToErrorLog(MaskForLog(requestString.ToString()));
            }
            catch (Exception)
            {

            }


            try
            {
                // The whole XML becomes the xl2Parameters query value, so characters such as < and
                // > travel percent-encoded.
                string URL = RCMURL + RCMMETHOD + QUERYSTRING + HttpUtility.UrlEncode(requestString.ToString());

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                request.Method = "GET";
                request.ContentType = "application/xml";
                
                // GetResponse throws on a failed connection or an error HTTP status; either lands
                // in the outer catch, which returns false with the exception text in ResultMsg.
                WebResponse response = request.GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader resStreamReader = new StreamReader(resStream);            

                string strResp = resStreamReader.ReadToEnd();
                resStreamReader.Close();
                resStream.Close();
                // Parsing comes before the result check and the insert because ResultCode,
                // ResultMessage and every value the insert reads come from the parser.
                _ParseResponse.ParseXMLResponseOpenEdge(strResp);
                _ResultMsg = _ParseResponse.ResultMessage;
                
                try
                {
                    CSErrorLog.WriteToErrorLog(strResp);
                }
                catch (Exception)
                {
                }

                // Only CHECKSALE and CHECKCREDIT, matched in any letter case, get the codes 6 and
                // 7 for the TransactionType column; any other type is recorded as 0.
                int TransType = 0;

                if (transactionType.ToUpper().CompareTo("CHECKSALE") == 0) TransType = 6;
                else if (transactionType.ToUpper().CompareTo("CHECKCREDIT") == 0) TransType = 7;

                // The result is compared as text, so only exactly 0 counts as success; 00, an
                // empty RESULT or a missing tag on a fresh parser all take the failure branch and
                // record status 3.
                if (_ParseResponse.ResultCode != "0")
                {
                    // A database exception from this insert reaches the outer catch, which
                    // replaces ResultMsg with the exception text; the method returns false either
                    // way.
                    InsertIntoCardTransactions(transactionType, TransType, 3);
                    return false;
                }
                else
                {
                    try
                    {
                        InsertIntoCardTransactions(transactionType, TransType, 2);
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            CSErrorLog.WriteToErrorLog(ex.Message);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    return true;
                }

            }
            catch (Exception e)
            {
                // Every exception ends here except one from the insert after an approval, which
                // is logged so the call still returns true.
                _ResultMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends a refund or void for an earlier transaction and records it like ProcessAch, with
        /// TransType 2 or 3 instead of 6 or 7. transactionType goes into the XML as given, while
        /// amount and token are escaped.
        /// </summary>
        public bool ProcessRefund(string transactionType, string amount, string originalReferenceNumber, string token)
        {
            StringBuilder requestString = new StringBuilder();

            requestString.Append("<REQUEST>");

            requestString.Append("<XWEBID>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_ID);
            requestString.Append("</XWEBID>");

            requestString.Append("<XWEBTERMINALID>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_TERMINAL_ID);
            requestString.Append("</XWEBTERMINALID>");

            requestString.Append("<XWEBAUTHKEY>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_AUTH_KEY);
            requestString.Append("</XWEBAUTHKEY>");

            requestString.Append("<TRANSACTIONTYPE>");
            requestString.Append(transactionType);
            requestString.Append("</TRANSACTIONTYPE>");

            requestString.Append("<AMOUNT>");
            requestString.Append(System.Security.SecurityElement.Escape(amount));
            requestString.Append("</AMOUNT>");

            // Unlike ProcessAch, any non-empty token is sent, including 0 or a single character,
            // and no account or routing number is ever added.
            if (token != null && token.Length > 0)
            {
                requestString.Append("<ALIAS>");
                requestString.Append(System.Security.SecurityElement.Escape(token));
                requestString.Append("</ALIAS>");
            }

            // The original TRANSACTIONID is sent only when given, and a request may carry both it
            // and ALIAS.
            if (originalReferenceNumber != null && originalReferenceNumber.Length > 0)
            {
                requestString.Append("<TRANSACTIONID>");
                requestString.Append(originalReferenceNumber);
                requestString.Append("</TRANSACTIONID>");
            }

            requestString.Append("</REQUEST>");

            try
            {
                CSErrorLog.WriteToErrorLog(MaskForLog(requestString.ToString()));
            }
            catch (Exception)
            {

            }


            try
            {
                string URL = RCMURL + RCMMETHOD + QUERYSTRING + HttpUtility.UrlEncode(requestString.ToString());

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                request.Method = "GET";
                request.ContentType = "application/xml";

                WebResponse response = request.GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader resStreamReader = new StreamReader(resStream);

                string strResp = resStreamReader.ReadToEnd();

                // The raw reply is logged before the streams are closed; a logging failure is
                // ignored.
                try
                {
                    CSErrorLog.WriteToErrorLog(strResp);
                }
                catch (Exception)
                {
                }

                resStreamReader.Close();
                resStream.Close();
                _ParseResponse.ParseXMLResponseOpenEdge(strResp);
                _ResultMsg = _ParseResponse.ResultMessage;

                int TransType = 2;

                // TransType is 3 only for exactly CREDITVOID, matched case-sensitively unlike the
                // ACH checks; every other type, including creditvoid in lower case, records 2.
                if (transactionType.CompareTo("CREDITVOID") == 0)
                     TransType = 3;

                if (_ParseResponse.ResultCode != "0")
                {
                    InsertIntoCardTransactions(transactionType, TransType, 3);
                    return false;
                }
                else
                {
                    // This insert has no guard of its own: a database exception after an approval
                    // goes to the catch below, so the method returns false and ResultMsg holds the
                    // exception text.
                    InsertIntoCardTransactions(transactionType, TransType, 2);
                    return true;
                }

            }
            catch (Exception e)
            {
                _ResultMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends a request carrying only the merchant values, the type and an optional alias, and
        /// reports whether RESULT was 0. Unlike the other two methods it neither logs the request
        /// or reply nor writes a CardTransaction row; the reply fields stay readable through the
        /// shared parser.
        /// </summary>
        public bool ProcessTokenRequest(string transactionType, string token)
        {
            StringBuilder requestString = new StringBuilder();

            requestString.Append("<REQUEST>");

            requestString.Append("<XWEBID>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_ID);
            requestString.Append("</XWEBID>");

            requestString.Append("<XWEBTERMINALID>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_TERMINAL_ID);
            requestString.Append("</XWEBTERMINALID>");

            requestString.Append("<XWEBAUTHKEY>");
            requestString.Append(CSGlobals.MERCHANT_OPEN_EDGE_WEB_AUTH_KEY);
            requestString.Append("</XWEBAUTHKEY>");

            requestString.Append("<TRANSACTIONTYPE>");
            requestString.Append(transactionType);
            requestString.Append("</TRANSACTIONTYPE>");

            if (token != null && token.Length > 0)
            {
                requestString.Append("<ALIAS>");
                requestString.Append(System.Security.SecurityElement.Escape(token));
                requestString.Append("</ALIAS>");
            }

            requestString.Append("</REQUEST>");

            try
            {
                string URL = RCMURL + RCMMETHOD + QUERYSTRING + HttpUtility.UrlEncode(requestString.ToString());

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                request.Method = "GET";
                request.ContentType = "application/xml";

                WebResponse response = request.GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader resStreamReader = new StreamReader(resStream);

                string strResp = resStreamReader.ReadToEnd();
                resStreamReader.Close();
                resStream.Close();
                _ParseResponse.ParseXMLResponseOpenEdge(strResp);
                _ResultMsg = _ParseResponse.ResultMessage;

                // Same text comparison as the other methods: only a RESULT of exactly 0 returns
                // true.
                if (_ParseResponse.ResultCode != "0")
                    return false;
                else
                    return true;

            }
            catch (Exception e)
            {
                _ResultMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes one CardTransaction row from the parsed reply and this instance's state; callers
        /// pass status 2 after a RESULT of 0 and 3 otherwise.
        /// </summary>
        private void InsertIntoCardTransactions(string transactionType, int transType, int status)
        {
            string amount = _ParseResponse.TransactionAmount;

            // A reply without APPROVEDAMOUNT leaves TransactionAmount empty on a fresh parser, and
            // 0 keeps the unquoted CardAmount value valid SQL.
            if (amount == null || amount.Length == 0)
                amount = "0";

            StringBuilder insertString = new StringBuilder();
            // The 18 values follow the column list by position, so adding, removing or reordering
            // a column means changing the matching Append at the same place; for example the
            // parsed ACCOUNT value lands in CardNumber, and the reference number is written to
            // both ReferenceNumber and AcquirerReference.
            insertString.Append("Insert into CardTransaction (MemberID,TransactionID,ApprovalCode,ReferenceNumber,CardAmount,CardNumber,CardType,Token,Response,CardHolderName,ProcessData,AcquirerReference,BatchID,CurrentStatus,Settled,ccInfoID,ExpirationDate,TransactionType) Values(");
            // CurrentMemberID, the amount, BatchNumber, status, TableID and transType go in
            // without quotes, so each must render as a number.
            insertString.Append(CSGlobals.CurrentMemberID);
            insertString.Append(",");
            insertString.Append("0");
            insertString.Append(",'");
            insertString.Append(SqlText(transactionType));
            insertString.Append("','");
            insertString.Append(SqlText(_ParseResponse.ReferenceNumber));
            insertString.Append("',");
            insertString.Append(CSUtilities.RemoveNonDigits(amount));
            insertString.Append(",'");
            insertString.Append(SqlText(_ParseResponse.AccountNumber));
            insertString.Append("','");
            insertString.Append(SqlText(_ParseResponse.CardType.ToUpper()));
            insertString.Append("','");
            insertString.Append(SqlText(_ParseResponse.Token));
            insertString.Append("','");

            // This truncates the field itself, not a copy, so after an insert the ResultMsg
            // property also returns at most 48 characters; a 60-character message keeps its first
            // 48.
            if (_ResultMsg.Length > 48)
                _ResultMsg = _ResultMsg.Substring(0, 48);
            insertString.Append(SqlText(_ResultMsg));

            insertString.Append("','");
            insertString.Append(SqlText(_NameOnAccount));
            insertString.Append("','");
            insertString.Append(SqlText(_ParseResponse.ResultCode));
            insertString.Append("','");
            insertString.Append(SqlText(_ParseResponse.ReferenceNumber));
            insertString.Append("',");
            insertString.Append(_ParseResponse.BatchNumber);
            insertString.Append(",");
            insertString.Append(status);
            // Settled is always written as 1, right after the status value.
            insertString.Append(",1,");
            insertString.Append(_TableID);
            insertString.Append(",'");
            // ExpirationDate is null unless some reply carried EXPMONTH, and SqlText turns null
            // into an empty string.
            insertString.Append(SqlText(_ParseResponse.ExpirationDate));
            insertString.Append("',");
            insertString.Append(transType);
            insertString.Append(")");

            CSUtilities.IssueNonQuery(insertString.ToString());
        }

        /// <summary>
        /// Maps null to an empty string and doubles each single quote so the value stays inside its
        /// quoted literal: it's becomes it''s.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the contents of the XWEBAUTHKEY, ACCOUNTNUMBER and ROUTINGNUMBER elements with
        /// ****, up to the next '&lt;': &lt;ROUTINGNUMBER&gt;123&lt;/ROUTINGNUMBER&gt; becomes
        /// &lt;ROUTINGNUMBER&gt;****&lt;/ROUTINGNUMBER&gt;. Other elements, including ALIAS, are
        /// logged as built.
        /// </summary>
        private static string MaskForLog(string request)
        {
            return System.Text.RegularExpressions.Regex.Replace(request, "<(XWEBAUTHKEY|ACCOUNTNUMBER|ROUTINGNUMBER)>[^<]*</", "<$1>****</");
        }
    }
}
