/*
 * Asks the TSYS gateway for a transaction key by posting a GenerateKey request that carries the
 * merchant ID, user ID and password from CSGlobals. GetCredentialsToken sends the request and
 * passes a 200 reply to ParseResponse, which sets TransactionKey and the status and message
 * fields. The call reports success only when a non-empty key came back. Otherwise it returns false
 * and leaves the reason in ErrorMessage.
 */
namespace ElreRia
{
    using System;
    using System.Net;
    using System.Text;
    using System.IO;


    internal class ProcessTSYS_Credentials
    {
        public string TransactionKey { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// This is the same setting key and literal the ACH and card classes use, so the key
        /// request goes to the same endpoint.
        /// </summary>
        private string credentialsURL = CSEft.Setting("TSYS.Url", "https://gateway.transit-pass.com/servlets/TransNox_API_Server/");


        private string _UserName = string.Empty;
        private string _Password = string.Empty;
        private string _MerchantID = string.Empty;
        private string _Status = string.Empty;
        private string _ResponseCode = string.Empty;
        private string _ResponseMessage = string.Empty;

        /// <summary>
        /// TransactionKey starts as an empty string, and GetCredentialsToken tests for exactly that
        /// after the call.
        /// </summary>
        public ProcessTSYS_Credentials()
        {
            this._UserName = CSGlobals.MerchantUserID;
            this._Password = CSGlobals.MerchantPassword;
            this._MerchantID = CSGlobals.MerchantID;
            this.TransactionKey = string.Empty;
        }

        /// <summary>
        /// Returns false when the request throws, when the HTTP status is not OK, or when the reply
        /// holds no transactionKey tag with content. In each case the reason is left in
        /// ErrorMessage.
        /// </summary>
        public bool GetCredentialsToken()
        {
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(this.credentialsURL);
            HttpWebResponse webResp = null;

            try
            {

                // Build the Xml string here
                StringBuilder sb = new StringBuilder();
                sb.Append("<GenerateKey><mid>");
                sb.Append(System.Security.SecurityElement.Escape(this._MerchantID));
                sb.Append("</mid><userID>");
                sb.Append(System.Security.SecurityElement.Escape(this._UserName));
                sb.Append("</userID><password>");
                sb.Append(System.Security.SecurityElement.Escape(this._Password));
                // The password is escaped before it goes into the XML. This request is never written
                // to the error log.
                sb.Append("</password>");

                sb.Append("</GenerateKey>");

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

                // Status codes that get past GetResponse without an exception report their HTTP
                // status description.
                if (webResp.StatusCode != HttpStatusCode.OK)
                {
                    this.ErrorMessage = webResp.StatusDescription;
                    return false;
                }

                if (webResp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = webResp.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                string strMessage = reader.ReadToEnd();
                                
                                // Parse it
                                this.ParseResponse(strMessage);

                            }
                        }
                    }

                }
                
            }
            catch (Exception exc)
            {
                this.ErrorMessage = exc.Message;
                return false;
            }
            finally
            {
                // The finally block disposes the response on every path, including the early
                // returns above.
                if (webResp != null)
                    webResp.Dispose();
            }

            // TransactionKey is set only by ParseResponse, so an empty key here means the reply
            // carried no key. The gateway's message is then passed on as the error.
            if(this.TransactionKey != null && this.TransactionKey.Length <= 0)
            {
                // We may have an error message here
                this.ErrorMessage = this._ResponseMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same split-on-'&lt;' scan as the other TSYS classes. Both responseMessage and
        /// message write _ResponseMessage, so whichever of the two comes later in the reply wins.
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

                        if (tag.ToUpper().CompareTo("MESSAGE") == 0)
                        {
                            this._ResponseMessage = tagContent;
                        }

                        if (tag.ToUpper().CompareTo("TRANSACTIONKEY") == 0)
                        {
                            this.TransactionKey = tagContent;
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
    }

}
