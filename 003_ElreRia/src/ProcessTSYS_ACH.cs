/*
 * Sends one ACH debit to the TSYS gateway as an XML POST, or an ACH return when the shared
 * ProcessPayment is flagged IsReturn, and then records the outcome. The constructor copies the
 * member's bank, name and address details from MemberAchInformation and takes the device ID,
 * transaction key and member ID from CSGlobals. ProcessACH builds the request, logs a masked copy
 * and posts it. It hands the reply to ParseAchResponse, which fills the private result fields.
 * Those fields are copied onto ProcessPayment and written as one CardTransaction row by
 * InsertIntoCardTransactions, with status SETTLED on PASS and ERROR otherwise.
 */
namespace ElreRia
{
    using System;
    using System.Net;
    using System.Text;
    using System.IO;

    internal class ProcessTSYS_ACH
    {
        public string ErrorMessage { get; set; }
        private ProcessPayment _ProcessPayment = null;
        private string _MerchantID = string.Empty;
        private string _UserID = string.Empty;
        private string _Password = string.Empty;
        /// <summary>
        /// The other two TSYS classes read the same setting key with the same literal, so ACH, card
        /// and credential requests all go to one endpoint.
        /// </summary>
        private string endPoint = CSEft.Setting("TSYS.Url", "https://gateway.transit-pass.com/servlets/TransNox_API_Server/");
        private string _RoutingNumber;
        private string _AccountNumber;
        private string _AccountType;
        private string _DeviceID;
        private string _TransactionKey;
        private string _TransactionAmount;

        private string _Status = string.Empty;
        private string _ResponseCode = string.Empty;
        private string _ResultCode = string.Empty;
        private string _ResponseMessage = string.Empty;
        private string _TaskID = string.Empty;
        private string _TransactionID = string.Empty;
        private string _TransactionTimeStamp = string.Empty;
        private string _OrderNumber = string.Empty;
        private string _ExternalReferenceID = string.Empty;
        private string _BankName = string.Empty;
        private string _Address = string.Empty;
        private string _Zip = string.Empty;
        private string _City = string.Empty;
        private string _State = string.Empty;
        private string _AchSecCode;
        private string _CustomerCode;
        private string _FirstName;
        private string _LastName;
        private string _DeveloperID;

        /// <summary>
        /// Copies values without checking them. AccountType and BankName must be non-null, because
        /// ProcessACH reads them before its try block, and a null there throws to the caller
        /// instead of setting ErrorMessage.
        /// </summary>
        public ProcessTSYS_ACH(MemberAchInformation achInformation,  ProcessPayment processPayment)
        {
            // Instantiate
            this._RoutingNumber = achInformation.RoutingNumber;
            this._AccountNumber = achInformation.AccountNumber;
            this._AccountType = achInformation.AccountType;
            this._Address = achInformation.Address;
            this._Zip = achInformation.Zip;
            // The device ID is the merchant ID with "01" appended. For example, a merchant ID
            // "ABC" gives "ABC01".
            this._DeviceID = CSGlobals.MerchantID + "01";
            this._TransactionKey = CSGlobals.MerchantAccountToken;
            this._CustomerCode = CSGlobals.CurrentMemberID.ToString();
            this._FirstName = achInformation.FirstName;
            this._LastName = achInformation.LastName;
            this._BankName = achInformation.BankName;
            this._City = achInformation.City;
            this._State = achInformation.State;
            this._ProcessPayment = processPayment;

            
        }

        /// <summary>
        /// The amount string is sent to the gateway exactly as given, and eftID becomes the order
        /// number on sales. The method returns true only when the reply's status is PASS. Any
        /// exception in the try block is caught, its message goes to ErrorMessage, and the method
        /// returns false.
        /// </summary>
        public bool ProcessACH(string amount, int eftID)
        {
            bool returnValue = false;
            // Set values
            this._TransactionAmount = amount;
            // "S" in either case becomes SAVING, and every other value, including an empty string,
            // becomes CHECKING. The field itself is overwritten with the expanded word.
            if (this._AccountType.ToUpper().CompareTo("S") == 0)
                this._AccountType = "SAVING";
            else
                this._AccountType = "CHECKING";

            // Bank names longer than 10 characters are cut to their first 10. For example, "First
            // National" becomes "First Nati".
            if(this._BankName.Length > 10)
                this._BankName = this._BankName.Substring(0, 10);

            // The request object is created outside the try, so a malformed endpoint URL throws to
            // the caller.
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(this.endPoint);
            HttpWebResponse webResp = null;

            try
            {
                // Build the Xml string here
                String checkTransactionTypeForLog = "CHECKSALE";
                // The sale log type and ACH tender type are the defaults. A return switches them
                // to CHECKCREDIT and REFUND, and both values end up in the CardTransaction row.
                int tenderTypeForLog = (int)TenderTypes.ACH;
                StringBuilder sb = new StringBuilder();
                // Every request, sale or return, carries the PPD SEC code.
                this._AchSecCode = "PPD";

                if(this._ProcessPayment.IsReturn)
                {
                    sb.Append("<AchReturn>");
                    checkTransactionTypeForLog = "CHECKCREDIT";
                    tenderTypeForLog = (int) TenderTypes.REFUND;
                }
                else
                {
                    sb.Append("<Ach>");
                }


                // The member's bank, address and name values are XML-escaped, so a value holding
                // '<' or '&' stays text and does not change the request markup.
                sb.Append("<deviceID>");
                sb.Append(this._DeviceID);
                sb.Append("</deviceID><transactionKey>");
                sb.Append(this._TransactionKey);
                sb.Append("</transactionKey><transactionAmount>");
                sb.Append(this._TransactionAmount);
                sb.Append("</transactionAmount>");
                sb.Append("<accountDetails>");
                sb.Append("<bankName>");
                sb.Append(System.Security.SecurityElement.Escape(this._BankName));
                sb.Append("</bankName>");
                sb.Append("<routingNumber>");
                sb.Append(System.Security.SecurityElement.Escape(this._RoutingNumber));
                sb.Append("</routingNumber><accountNumber>");
                sb.Append(System.Security.SecurityElement.Escape(this._AccountNumber));
                sb.Append("</accountNumber><accountType>");
                sb.Append(this._AccountType);
                sb.Append("</accountType>");
                sb.Append("<addressLine1>");
                sb.Append(System.Security.SecurityElement.Escape(this._Address));
                sb.Append("</addressLine1><zip>");
                sb.Append(System.Security.SecurityElement.Escape(this._Zip));
                sb.Append("</zip>");
                sb.Append("<city>");
                sb.Append(System.Security.SecurityElement.Escape(this._City));
                sb.Append("</city>");
                sb.Append("<state>");
                sb.Append(System.Security.SecurityElement.Escape(this._State));
                sb.Append("</state>");
                sb.Append("</accountDetails>");
                sb.Append("<achSecCode>");
                sb.Append(this._AchSecCode);
                sb.Append("</achSecCode>");
                sb.Append("<firstName>");
                sb.Append(System.Security.SecurityElement.Escape(this._FirstName));
                sb.Append("</firstName><lastName>");
                sb.Append(System.Security.SecurityElement.Escape(this._LastName));
                sb.Append("</lastName>");

                // Only sales carry an operator and order number. The operator ID is "000" followed
                // by the employee ID, so employee 42 is sent as "00042".
                if(!this._ProcessPayment.IsReturn)
                {
                    sb.Append("<operatorID>");
                    sb.Append("000" + CSCurrentUser.GetInstance().EmployeeID.ToString());
                    sb.Append("</operatorID>");
                    sb.Append("<orderNumber>");
                    sb.Append(eftID);
                    sb.Append("</orderNumber>");
                }
                
                // The same developer ID literal is sent on both sales and returns.
                sb.Append("<developerID>");
                sb.Append("YOUR_DEVELOPER_ID");
                sb.Append("</developerID>");
                
                if(this._ProcessPayment.IsReturn)
                    sb.Append("</AchReturn>");
                else
                    sb.Append("</Ach>");


                try
                {
                    // The request is logged with the transaction key, the routing number and the
                    // account number masked. A logging failure is swallowed so that it cannot stop
                    // the payment.
                    CSErrorLog.WriteToErrorLog(System.Text.RegularExpressions.Regex.Replace(this.MaskTransactionKey(sb.ToString()), "<(routingNumber|accountNumber)>[^<]*</", "<$1>****</"));
                }
                catch{}

 
                // Now Post to gateway
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
                webReq.ContentType = "text/xml; encoding='utf-8'";
                // ASCII encoding yields one byte per character, so ContentLength is the string
                // length. Any non-ASCII character in a name or address is sent as '?'.
                webReq.ContentLength = bytes.Length;
                webReq.Method = "POST";

                // The body must be written and the stream closed before GetResponse is called.
                System.IO.Stream newStream = webReq.GetRequestStream();
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Flush();
                newStream.Close();

                // HttpWebRequest throws a WebException for HTTP error statuses, so those failures
                // reach the catch below with the exception message.
                webResp = (HttpWebResponse)webReq.GetResponse();

                // A non-OK status that gets this far returns false without setting ErrorMessage
                // and without writing a CardTransaction row.
                if (webResp.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return false;
                }

                
                using (Stream stream = webResp.GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            var strMessage = reader.ReadToEnd();
                            try
                            {
                                CSErrorLog.WriteToErrorLog(strMessage);
                            }
                            catch { }
                            

                            // Parse it
                            this.ParseAchResponse(strMessage);
                            // The status comparison ignores case. Any other value, including the
                            // empty default when the reply has no status tag, takes the error
                            // branch.
                            if (this._Status.ToUpper().CompareTo("PASS") == 0)
                            {
                                // The approved amount comes from the amount that was sent, not
                                // from the reply.
                                this._ProcessPayment.ApprovedAmount = Convert.ToInt32(CSUtilities.RemoveNonDigits(this._TransactionAmount));
                                this._ProcessPayment.Response = this._ResponseMessage;
                                this._ProcessPayment.ResultMsg = this._ResponseMessage;
                                this._ProcessPayment.ApprovalCode = this._ResponseCode;
                                this._ProcessPayment.AquirerReference = this._TransactionID;
                                this._ProcessPayment.ProcessData = this._OrderNumber;
                                this._ProcessPayment.TaskID = this._TaskID;

                                // The row is written after ProcessPayment is filled. If the insert
                                // throws, control jumps to the catch and the method returns false,
                                // even though ProcessPayment already holds the approval data.
                                this.InsertIntoCardTransactions(checkTransactionTypeForLog, tenderTypeForLog, (int)Status.SETTLED);
                                returnValue = true;
                            }
                            else 
                            {
                                this._ProcessPayment.ApprovedAmount = 0;
                                this._ProcessPayment.Response = this._ResponseMessage;

                                this.InsertIntoCardTransactions(checkTransactionTypeForLog, tenderTypeForLog, (int)Status.ERROR);
                                returnValue = false;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, from the request, the parsing or the database insert, ends up
                // here.
                this.ErrorMessage = exc.Message;
                return false;
            }


            
            
            if (webResp != null)
                webResp.Dispose();


            return returnValue;
        }


        /// <summary>
        /// This is a hand-rolled XML scan. It splits the reply on '&lt;', takes the characters
        /// before '&gt;' as the tag name and the characters after it as the content. A known tag
        /// name is matched case-insensitively and its content is stored in the matching field. For
        /// example, "&lt;status&gt;PASS&lt;/status&gt;" splits into "", "status&gt;PASS" and
        /// "/status&gt;". The second piece sets _Status to "PASS", and the third gives the tag
        /// "/status", which matches nothing. Tags that carry attributes do not match, and if a tag
        /// repeats, the last one wins.
        /// </summary>
        private void ParseAchResponse(string response)
        {
            CSErrorLog.WriteToErrorLog(response);
            string[] arrayXMLTokens = response.Split('<');
            string tag = "";
            string tagContent = "";
            for (int i = 0; i < arrayXMLTokens.Length; ++i)
            {

                // Id the end    
                int count = arrayXMLTokens[i].Length;
                int j = 0;
                while (j < count)
                {
                    // Tag characters keep building up, even across pieces, until a '>' is found.
                    // Only then are the tag and its content checked and cleared.
                    if (arrayXMLTokens[i][j] == '>')
                    {
                        j += 1;
                        while (j < count)
                        {
                            tagContent += arrayXMLTokens[i][j].ToString();
                            j++;
                        }

                        if (tag.ToUpper().CompareTo("RESULTCODE") == 0)
                        {
                            this._ResultCode = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("STATUS") == 0)
                        {
                            this._Status = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("RESPONSECODE") == 0)
                        {
                            this._ResponseCode = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("RESPONSEMESSAGE") == 0)
                        {
                            this._ResponseMessage = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("TASKID") == 0)
                        {
                            this._TaskID = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("TRANSACTIONID") == 0)
                        {
                            this._TransactionID = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("TRANSACTIONTIMESTAMP") == 0)
                        {
                            this._TransactionTimeStamp = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("ORDERNUMBER") == 0)
                        {
                            this._OrderNumber = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("EXTERNALREFERENCEID") == 0)
                        {
                            this._ExternalReferenceID = tagContent;
                        }


                        tag = "";
                        tagContent = "";
                    }
                    else
                        tag += arrayXMLTokens[i][j];

                    // After the inner loop j equals count, so this increment ends the while loop
                    // for the current piece.
                    j++;
                }
            }
        }

        /// <summary>
        /// Builds and runs one INSERT whose values follow the column list in order. ApprovalCode
        /// gets the log transaction type, CardNumber gets the account number, Response gets the
        /// result code, ProcessData gets the order number, AcquirerReference gets the task ID, and
        /// ExpirationDate gets today's date. Every string value goes through EscapeSql.
        /// </summary>
        private void InsertIntoCardTransactions(String transactionType, Int32 transType, Int32 status)
        {
            StringBuilder insertCmd = new StringBuilder();
            insertCmd.Append("Insert into CardTransaction (MemberID,TransactionID,ApprovalCode,ReferenceNumber,CardAmount,CardNumber,CardType,Token,Response,CardHolderName,ProcessData,AcquirerReference,BatchID,CurrentStatus,Settled,ccInfoID,ExpirationDate,TransactionType) Values(");
            insertCmd.Append(CSGlobals.CurrentMemberID);
            insertCmd.Append(",");
            insertCmd.Append("0");
            insertCmd.Append(",'");
            insertCmd.Append(EscapeSql(transactionType));
            insertCmd.Append("','");
            insertCmd.Append(EscapeSql(this._ExternalReferenceID));
            insertCmd.Append("',");
            // The amount is written unquoted after CSUtilities.RemoveNonDigits, so it must yield a
            // numeric literal.
            insertCmd.Append(CSUtilities.RemoveNonDigits(this._TransactionAmount));
            insertCmd.Append(",'");
            insertCmd.Append(EscapeSql(this._AccountNumber));
            insertCmd.Append("','");
            insertCmd.Append("ACH");
            insertCmd.Append("','");
            insertCmd.Append("NONE");
            insertCmd.Append("','");
            // This shortens the _ResponseMessage field itself to 48 characters. The Response
            // column is filled from _ResultCode on the next line.
            if (this._ResponseMessage.Length > 48)
                this._ResponseMessage = this._ResponseMessage.Substring(0, 48);
            insertCmd.Append(EscapeSql(this._ResultCode));
            insertCmd.Append("','");
            // First and last name are joined with no separator, so "Ann" and "Lee" give "AnnLee".
            insertCmd.Append(EscapeSql(this._FirstName + this._LastName));
            insertCmd.Append("','");
            insertCmd.Append(EscapeSql(this._OrderNumber));
            insertCmd.Append("','");
            insertCmd.Append(EscapeSql(this._TaskID));
            insertCmd.Append("',");
            insertCmd.Append("0");
            insertCmd.Append(",");
            insertCmd.Append(status);
            insertCmd.Append(",");
            insertCmd.Append(1);
            insertCmd.Append(",");
            insertCmd.Append(0);
            insertCmd.Append(",'");
            insertCmd.Append(CSUtilities.GetDate(DateTime.Today));
            insertCmd.Append("',");
            insertCmd.Append(transType);
            insertCmd.Append(")");
            CSUtilities.IssueNonQuery(insertCmd.ToString());
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal, so "O'Neil"
        /// becomes "O''Neil". A null stays null, and StringBuilder.Append adds nothing for a null
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces every occurrence of the transaction key with eight asterisks. The empty-key
        /// guard is needed because string.Replace throws when asked to replace an empty string.
        /// </summary>
        private string MaskTransactionKey(string message)
        {
            if (message == null || string.IsNullOrEmpty(this._TransactionKey))
                return message;
            return message.Replace(this._TransactionKey, "********");
        }
    
    
    }

}
