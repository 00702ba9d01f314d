/*
 * Sends card sale, void, return and batch-close requests to the TSYS gateway as XML POSTs and
 * copies results onto a shared ProcessPayment. Each public method builds its request from the
 * device ID and transaction key set in the constructor, writes a copy with the key masked to the
 * error log, and posts it. A 200 reply goes to ParseResponse, which fills private result fields
 * that the method then reads. Sale, void and refund report only through ProcessPayment and
 * ErrorMessage, while CloseBatch returns true only on PASS. Apart from the two values a sale
 * resets, result fields keep whatever an earlier reply on the same instance set.
 */
namespace ElreRia
{
    using System;
    using System.Net;
    using System.Text;
    using System.IO;

    internal class ProcessTSYS_MultiPass
    {
        public string ErrorMessage { get; set; }
        private ProcessPayment _ProcessPayment = null;
        private string _MerchantID = string.Empty;
        private string _UserID = string.Empty;
        private string _Password = string.Empty;
        /// <summary>
        /// This is the same setting key and literal used by the ACH and credential classes.
        /// </summary>
        private string endPoint = CSEft.Setting("TSYS.Url", "https://gateway.transit-pass.com/servlets/TransNox_API_Server/");

        /// <summary>
        /// These three are set only by the four-argument constructor. With the other constructor
        /// Token stays null, and the refund then leaves out its card block.
        /// </summary>
        private string TenderType;
        private string TransType;
        private string Token;

        /// <summary>
        /// Callers assign these public fields directly. Of them, only _Zip is read here, by
        /// ProcessTokenizedSale.
        /// </summary>
        public string _Address = string.Empty;
        public string _Zip = string.Empty;

        public string _FirstName = string.Empty;
        public string _LastName = string.Empty;

        public string ECRRefNum = string.Empty;
        private string _Status = string.Empty;
        private string _ResponseCode = string.Empty;
        private string _ResultCode = string.Empty;
        private string _ResponseMessage = string.Empty;
        private string _TaskID = string.Empty;
        private string _TransactionID = string.Empty;
        private string _TransactionTimeStamp = string.Empty;
        private string _OrderNumber = string.Empty;
        private string _ExternalReferenceID = string.Empty;


        private string _DeviceID;
        private string _TransactionKey;
        /// <summary>
        /// This field is filled only from a transactionAmount tag in a reply. Void and refund read
        /// it for the approved amount, not their amount argument.
        /// </summary>
        private string _TransactionAmount = string.Empty;
        private string _SicCode = string.Empty;
        private string _SaleCount = string.Empty;
        private string _SaleAmount = string.Empty;
        private string _ReturnCount = string.Empty;
        private string _ReturnAmount = string.Empty;
        /// <summary>
        /// This field is filled from the reply's processedAmount tag, and a sale reads it for the
        /// approved amount.
        /// </summary>
        private string _ApprovedAmount = string.Empty;
        private string _AuthCode = string.Empty;
        private string _CustomerCode;


        /// <summary>
        /// The device ID is the merchant ID with "01" appended. For example, a merchant ID "ABC"
        /// gives "ABC01".
        /// </summary>
        public ProcessTSYS_MultiPass(ProcessPayment processPayment, string tenderType, string transType, string token)
        {
            this._ProcessPayment = processPayment;
            this.TenderType = tenderType;
            this.TransType = transType;
            this.Token = token;
            this._DeviceID = CSGlobals.MerchantID + "01";
            this._TransactionKey = CSGlobals.MerchantAccountToken;
            this._CustomerCode = CSGlobals.CurrentMemberID.ToString();
        }

        /// <summary>
        /// This constructor sets no token, tender type, transaction type or customer code. It suits
        /// void, batch close and a refund keyed only by transaction ID.
        /// </summary>
        public ProcessTSYS_MultiPass(ProcessPayment processPayment)
        {
            this._ProcessPayment = processPayment;
            this._DeviceID = CSGlobals.MerchantID + "01";
            this._TransactionKey = CSGlobals.MerchantAccountToken ;
        }

        /// <summary>
        /// Posts a card-not-present sale for the stored token and sets ProcessPayment from the
        /// reply. The method returns nothing. Callers read ProcessPayment.ApprovedAmount, which is
        /// zero when the status is not PASS, and ErrorMessage, which is set on connection failure
        /// or exception.
        /// </summary>
        public void ProcessTokenizedSale(string amount, int eftID )
        {
            // Reset values
            this._ApprovedAmount = string.Empty;
            this._AuthCode = string.Empty;

            // Set the url
            string url = this.endPoint;

            // Active Security
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            // TLS 1.2 was set process-wide just above, so it applies to this request and to every
            // later connection in the process.
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse webResp = null;

            try
            {

                StringBuilder sb = new StringBuilder();

                // The expiration date comes from ProcessPayment. Any length other than 8 is sent
                // unchanged, and a null adds nothing to the request.
                string tempExpirationDate = this._ProcessPayment.ExpirationDate;

                // Check to see if it is long or short year
                if(tempExpirationDate != null && tempExpirationDate.Length == 8)
                {
                    // An 8-character value is reduced to characters 5–6 followed by characters
                    // 3–4. For example, "ABCDEFGH" becomes "EFCD".
                    tempExpirationDate = this._ProcessPayment.ExpirationDate.Substring(4, 2) + this._ProcessPayment.ExpirationDate.Substring(2, 2);

                }

                sb.Append("<Sale>");
                sb.Append("<deviceID>");
                sb.Append(this._DeviceID);
                sb.Append("</deviceID><transactionKey>");
                sb.Append(this._TransactionKey);
                sb.Append("</transactionKey>");
                // The data source, terminal descriptors and final-authorization flag below are
                // fixed, so every sale is described the same way.
                sb.Append("<cardDataSource>PHONE</cardDataSource>");
                sb.Append("<transactionAmount>");
                sb.Append(amount);
                sb.Append("</transactionAmount>");
                sb.Append("<cardNumber>");
                sb.Append(this.Token);
                sb.Append("</cardNumber>");
                sb.Append("<expirationDate>");
                sb.Append(tempExpirationDate);
                sb.Append("</expirationDate>");

                // The zip is sent only when it has five or more characters. Shorter values, null
                // included, leave the tag out.
                if(this._Zip != null && this._Zip.Length > 4)
                {
                    sb.Append("<zip>");
	                sb.Append(this._Zip);
                    sb.Append("</zip>");
                }
                
                sb.Append("<terminalCapability>KEYED_ENTRY_ONLY</terminalCapability>");
                sb.Append("<terminalOperatingEnvironment>OFF_MERCHANT_PREMISES_UNATTENDED</terminalOperatingEnvironment>");
                sb.Append("<cardholderAuthenticationMethod>NOT_AUTHENTICATED</cardholderAuthenticationMethod>");
                sb.Append("<terminalAuthenticationCapability>NO_CAPABILITY</terminalAuthenticationCapability>");
                sb.Append("<terminalOutputCapability>NONE</terminalOutputCapability>");
                sb.Append("<maxPinLength>NOT_SUPPORTED</maxPinLength>");

                sb.Append("<developerID>");
                sb.Append("YOUR_DEVELOPER_ID");
                sb.Append("</developerID>");

                // While CSGlobals.RunningBatch is set, every sale is also marked as recurring.
                if(CSGlobals.RunningBatch)
                    sb.Append("<isRecurring>Y</isRecurring>");

                sb.Append("<authorizationIndicator>FINAL</authorizationIndicator>");



                sb.Append("</Sale>");




                // Log the transaction here
                try
                {
                    // The key is masked before logging, and a logging failure is swallowed so the
                    // sale still goes out.
                    CSErrorLog.WriteToErrorLog(this.MaskTransactionKey(sb.ToString()));
                }
                catch { }

                
                // A failure while posting is only logged here. webResp then stays null, and the
                // check below records "Connection Error" in place of the exception text.
                try
                {

                    // Now Post to gateway
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
                    webReq.ContentType = "text/xml; encoding='utf-8'";
                    webReq.ContentLength = bytes.Length;
                    webReq.Method = "POST";

                    System.IO.Stream newStream = webReq.GetRequestStream();
                    newStream.Write(bytes, 0, bytes.Length);
                    newStream.Flush();
                    newStream.Close();

                    webResp = (HttpWebResponse)webReq.GetResponse();
                
                }
                catch (Exception exc)
                {
                    CSErrorLog.WriteToErrorLog(exc.Message);
                }



                // Only a non-null response with status OK is read. Every other case leaves
                // ProcessPayment untouched and sets ErrorMessage.
                if (webResp != null && webResp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = webResp.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                string strMessage = reader.ReadToEnd();
                                this.ParseResponse(strMessage);

                                // Log message here
                                try
                                {
                                    CSErrorLog.WriteToErrorLog(strMessage);
                                }
                                catch { }

                                // The status comparison ignores case. A missing status tag leaves
                                // the value from the last reply on this instance, or empty on the
                                // first call.
                                if (this._Status.ToUpper().CompareTo("PASS") == 0)
                                {
                                    // The approved amount comes from the reply's processedAmount
                                    // after CSUtilities.RemoveNonDigits. An approval is therefore
                                    // recorded in the units the gateway returns.
                                    this._ProcessPayment.ApprovedAmount = Convert.ToInt32(CSUtilities.RemoveNonDigits(this._ApprovedAmount));
                                    this._ProcessPayment.ResultMsg = this._ResponseMessage;
                                    this._ProcessPayment.Response = this._ResponseMessage;
                                    this._ProcessPayment.ApprovalCode = this._AuthCode;
                                    // The mapping here puts the transaction ID in ProcessData and
                                    // the task ID in AquirerReference. The ACH class stores the
                                    // transaction ID in AquirerReference instead.
                                    this._ProcessPayment.ProcessData = this._TransactionID;
                                    this._ProcessPayment.AquirerReference = this._TaskID;
                                }
                                else
                                {
                                    // A declined sale still copies the message, auth code and IDs
                                    // from the reply but records an approved amount of zero.
                                    this._ProcessPayment.ApprovedAmount = 0;
                                    this._ProcessPayment.ResultMsg = this._ResponseMessage;
                                    this._ProcessPayment.Response = this._ResponseMessage;
                                    this._ProcessPayment.ApprovalCode = this._AuthCode;
                                    this._ProcessPayment.ProcessData = this._TransactionID;
                                    this._ProcessPayment.AquirerReference = this._TaskID;
                                }

                                

                            }
                        }
                    }

                }
                else
                {
                    // Error
                    this.ErrorMessage = "Connection Error";
                }
            }
            catch (Exception exc)
            {
                // Exceptions here come from building the request, reading the reply or converting
                // the amount. The method does not rethrow.
                this.ErrorMessage = exc.Message;
            }



            if (webResp != null)
                webResp.Dispose();
        }

        /// <summary>
        /// Voids the gateway transaction with the given ID. The amount argument is only placed in
        /// the request. On PASS the approved amount comes from the reply's transactionAmount tag.
        /// On any other status ProcessPayment and ErrorMessage are left as they were.
        /// </summary>
        public void ProcessVoid(string amount, string transactionID)
        {
            // Set the url
            string url = this.endPoint;
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse webResp = null;

            try
            {

                StringBuilder sb = new StringBuilder();
                sb.Append("<Void>");
                sb.Append("<deviceID>");
                sb.Append(this._DeviceID);
                sb.Append("</deviceID>");
                sb.Append("<transactionKey>");
                sb.Append(this._TransactionKey);
                sb.Append("</transactionKey>");
                sb.Append("<transactionAmount>");
                sb.Append(amount);
                sb.Append("</transactionAmount>");
                sb.Append("<transactionID>");
                sb.Append(transactionID);
                sb.Append("</transactionID>");
                sb.Append("<developerID>");
                sb.Append("YOUR_DEVELOPER_ID");
                sb.Append("</developerID>");
                sb.Append("</Void>");


                // Log the transaction here
                try
                {
                    CSErrorLog.WriteToErrorLog(this.MaskTransactionKey(sb.ToString()));
                }
                catch { }

                // Now Post to gateway
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
                webReq.ContentType = "text/xml; encoding='utf-8'";
                webReq.ContentLength = bytes.Length;
                webReq.Method = "POST";

                System.IO.Stream newStream = webReq.GetRequestStream();
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Flush();
                newStream.Close();

                // HttpWebRequest throws a WebException for HTTP error statuses, so those failures
                // reach the outer catch with the exception message.
                webResp = (HttpWebResponse)webReq.GetResponse();

                if (webResp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = webResp.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                string strMessage = reader.ReadToEnd();

                                // Log message here
                                try
                                {
                                    CSErrorLog.WriteToErrorLog(strMessage);
                                }
                                catch { }

                                this.ParseResponse(strMessage);

                                // Only a PASS writes to ProcessPayment. A declined void changes
                                // neither ProcessPayment nor ErrorMessage.
                                if (this._Status.ToUpper().CompareTo("PASS") == 0)
                                {
                                    this._ProcessPayment.ApprovedAmount = Convert.ToInt32(CSUtilities.RemoveNonDigits(this._TransactionAmount));
                                    this._ProcessPayment.ResultMsg = this._ResponseMessage;
                                    this._ProcessPayment.Response = this._ResponseMessage;
                                    this._ProcessPayment.ApprovalCode = this._AuthCode;
                                    this._ProcessPayment.ProcessData = this._TransactionID;
                                    this._ProcessPayment.AquirerReference = this._TaskID;
                                }



                            }
                        }
                    }

                }
                else
                {
                    // Error
                    this.ErrorMessage = "Connection Error";
                }
            }
            catch (Exception exc)
            {
                this.ErrorMessage = exc.Message;
            }



            if (webResp != null)
                webResp.Dispose();
        }

        /// <summary>
        /// Sends a return against the given transaction ID. When a token is held, the card number,
        /// a 4-character expiration date and the terminal descriptors are added. As with void, only
        /// a PASS updates ProcessPayment, using the reply's transactionAmount.
        /// </summary>
        public void ProcessRefund(string amount, string transactionID)
        {
            // Set the url
            string url = this.endPoint;


            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse webResp = null;

            try
            {

                StringBuilder sb = new StringBuilder();

                // This uses the same reordering as the sale: an 8-character "ABCDEFGH" becomes
                // "EFCD".
                string tempExpirationDate = this._ProcessPayment.ExpirationDate;
                if (tempExpirationDate != null && tempExpirationDate.Length == 8)
                {
                    tempExpirationDate = this._ProcessPayment.ExpirationDate.Substring(4, 2) + this._ProcessPayment.ExpirationDate.Substring(2, 2);
                }

                sb.Append("<Return>");
                sb.Append("<deviceID>");
                sb.Append(this._DeviceID);
                sb.Append("</deviceID>");
                sb.Append("<transactionKey>");
                sb.Append(this._TransactionKey);
                sb.Append("</transactionKey>");
                sb.Append("<transactionAmount>");
                sb.Append(amount);
                sb.Append("</transactionAmount>");

                // The card block is added only when the token has more than two characters. A null
                // token, from the one-argument constructor, sends a return keyed on the
                // transaction ID alone.
                if(this.Token != null && this.Token.Length > 2)
                {
                    sb.Append("<cardNumber>");
	                sb.Append(this.Token);
                    sb.Append("</cardNumber>");

                    // Only a 4-character date is sent; an 8-character input has been reordered to
                    // 4 characters above.
                    if(tempExpirationDate != null && tempExpirationDate.Length == 4)
                    {
                        sb.Append("<expirationDate>");
	                    sb.Append(tempExpirationDate);
                        sb.Append("</expirationDate>");
                    }
                
                    

                    sb.Append("<terminalCapability>KEYED_ENTRY_ONLY</terminalCapability>");
                    sb.Append("<terminalOperatingEnvironment>OFF_MERCHANT_PREMISES_UNATTENDED</terminalOperatingEnvironment>");
                    sb.Append("<cardholderAuthenticationMethod>NOT_AUTHENTICATED</cardholderAuthenticationMethod>");
                    sb.Append("<terminalAuthenticationCapability>NO_CAPABILITY</terminalAuthenticationCapability>");
                    sb.Append("<terminalOutputCapability>NONE</terminalOutputCapability>");
                    sb.Append("<maxPinLength>NOT_SUPPORTED</maxPinLength>");
                }
                
                // Every return carries the original transaction ID, with or without card data.
                sb.Append("<transactionID>");
                sb.Append(transactionID);
                sb.Append("</transactionID>");
                sb.Append("<developerID>");
                sb.Append("YOUR_DEVELOPER_ID");
                sb.Append("</developerID>");
                sb.Append("</Return>");




                // Log the transaction here
                try
                {
                    CSErrorLog.WriteToErrorLog(this.MaskTransactionKey(sb.ToString()));
                }
                catch { }

                // Now Post to gateway
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
                webReq.ContentType = "text/xml; encoding='utf-8'";
                webReq.ContentLength = bytes.Length;
                webReq.Method = "POST";

                System.IO.Stream newStream = webReq.GetRequestStream();
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Flush();
                newStream.Close();

                webResp = (HttpWebResponse)webReq.GetResponse();

                if (webResp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = webResp.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                string strMessage = reader.ReadToEnd();

                                // Log message here
                                try
                                {
                                    CSErrorLog.WriteToErrorLog(strMessage);
                                }
                                catch { }


                                this.ParseResponse(strMessage);

                                if (this._Status.ToUpper().CompareTo("PASS") == 0)
                                {
                                    // The approved amount is taken from the reply's
                                    // transactionAmount. If the reply lacks that tag, the field
                                    // keeps any earlier value from this instance.
                                    this._ProcessPayment.ApprovedAmount = Convert.ToInt32(CSUtilities.RemoveNonDigits(this._TransactionAmount));
                                    this._ProcessPayment.ResultMsg = this._ResponseMessage;
                                    this._ProcessPayment.Response = this._ResponseMessage;
                                    this._ProcessPayment.ApprovalCode = this._AuthCode;
                                    this._ProcessPayment.ProcessData = this._TransactionID;
                                    this._ProcessPayment.AquirerReference = this._TaskID;
                                }



                            }
                        }
                    }

                }
                else
                {
                    // Error
                    this.ErrorMessage = "Connection Error";
                }
            }
            catch (Exception exc)
            {
                this.ErrorMessage = exc.Message;
            }



            if (webResp != null)
                webResp.Dispose();
        }

        /// <summary>
        /// Closes the current batch and returns true only when the reply's status is PASS. Neither
        /// log write here is wrapped in its own try, so a logging failure lands in the catch and
        /// the method returns false.
        /// </summary>
        public bool CloseBatch()
        {
            bool returnValue = false;

            // Set the url
            string url = this.endPoint;

            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse webResp = null;

            try
            {

                StringBuilder sb = new StringBuilder();
                sb.Append("<BatchClose>");
                sb.Append("<deviceID>");
                sb.Append(this._DeviceID);
                sb.Append("</deviceID>");
                sb.Append("<transactionKey>");
                sb.Append(this._TransactionKey);
                sb.Append("</transactionKey>");

                sb.Append("<operatingUserID>");
                // The operating user ID is the current user's name, inserted without XML escaping.
                sb.Append(CSCurrentUser.GetInstance().CurrentUserName);
                sb.Append("</operatingUserID>");
                sb.Append("</BatchClose>");


                // Log the transaction here
                CSErrorLog.WriteToErrorLog(this.MaskTransactionKey(sb.ToString()));

                // Now Post to gateway
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
                webReq.ContentType = "text/xml; encoding='utf-8'";
                webReq.ContentLength = bytes.Length;
                webReq.Method = "POST";

                System.IO.Stream newStream = webReq.GetRequestStream();
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Flush();
                newStream.Close();

                webResp = (HttpWebResponse)webReq.GetResponse();

                if (webResp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = webResp.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                string strMessage = reader.ReadToEnd();

                                // Log message here
                                CSErrorLog.WriteToErrorLog(strMessage);


                                this.ParseResponse(strMessage);

                                // A reply with a status other than PASS returns false without
                                // setting ErrorMessage, so only connection failures and exceptions
                                // leave a message.
                                if (this._Status.ToUpper().CompareTo("PASS") == 0)
                                {
                                    returnValue = true;
                                }
                            }
                        }
                    }

                }
                else
                {
                    // Error
                    this.ErrorMessage = "Connection Error";
                    returnValue = false;
                }
            }
            catch (Exception exc)
            {
                this.ErrorMessage = exc.Message;
                returnValue = false;
            }

            if (webResp != null)
                webResp.Dispose();

            return returnValue;
        }

        /// <summary>
        /// Uses the same split-on-'&lt;' scan as the other TSYS classes, matching tag names
        /// case-insensitively and keeping the last value when a tag repeats. This version also
        /// reads authCode, transactionAmount, sicCode, saleCount and processedAmount. A field whose
        /// tag is absent keeps its earlier value.
        /// </summary>
        private void ParseResponse(string response)
        {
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

                        if (tag.ToUpper().CompareTo("AUTHCODE") == 0)
                        {
                            this._AuthCode = tagContent;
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

                        if (tag.ToUpper().CompareTo("TRANSACTIONAMOUNT") == 0)
                        {
                            this._TransactionAmount = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("SICCODE") == 0)
                        {
                            this._SicCode = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("SALECOUNT") == 0)
                        {
                            this._SaleCount = tagContent;
                        }

                        // processedAmount, not transactionAmount, feeds the approved amount used
                        // by a sale.
                        if (tag.ToUpper().CompareTo("PROCESSEDAMOUNT") == 0)
                        {
                            this._ApprovedAmount = tagContent;
                        }


                        tag = "";
                        tagContent = "";
                    }
                    else
                        tag += arrayXMLTokens[i][j];

                    j++;
                }
            }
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
