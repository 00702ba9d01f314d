using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;


namespace SendPmt
{

    /// <summary>
    /// Builds a form-encoded POST from newline-separated key=value lines and returns the gateway's
    /// raw reply text.
    /// </summary>
    public class clsSendPmt
    {
        private const string LIVE_TRANSACTION_URL = "https://www.paymentsgateway.net/cgi-bin/postAuth.pl";
        private const string TEST_TRANSACTION_URL = "https://www.paymentsgateway.net/cgi-bin/posttest.pl";
        private const char POSTSTRING_DELIMINATOR = '\n';
        private const char EQUAL_SIGN = '=';
        private static readonly string LiveUrl = GatewayUrl("SendPmt.LiveUrl", LIVE_TRANSACTION_URL);
        private static readonly string TestUrl = GatewayUrl("SendPmt.TestUrl", TEST_TRANSACTION_URL);

        /// <summary>
        /// Consructor
        /// </summary>
        public clsSendPmt()
        {
        }

        /// <summary>
        /// Method to encode a string
        /// </summary>
        /// <param name="strPost">postrequest string to encode</param>
        /// <returns>return encoded send string</returns>
        private string HttpEncodingPostStrings(string strPost)
        {
            // Input is split on '\n' only, so a trailing '\r' from CRLF input stays on each line.
            string[] postArray = strPost.Split(POSTSTRING_DELIMINATOR);
            string[] cArray;
            for (int i = 0; i < postArray.Length; i++)
            {
                // A value that itself contains '=' gives more than two parts, matches neither
                // branch and is sent unencoded.
                cArray = postArray[i].Split(EQUAL_SIGN);
                if (cArray.Length == 2 && cArray[0].Trim().Length > 0)
                {
                    // Only the value is URL-encoded; the key is trimmed and sent as is. Example:
                    // "amt= 1 0" becomes "amt=1+0".
                    postArray[i] = cArray[0].Trim() + "=" + 
                            HttpUtility.UrlEncode(cArray[1].Trim());
                }
                else if (cArray.Length == 1 && cArray[0].Trim().Length > 0)
                {
                    // A bare token with no '=' passes through untrimmed and unencoded.
                    postArray[i] = cArray[0];
                }
            }
            // Empty lines still join as empty fields, so "a=1\n\nb=2" gives "a=1&&b=2&"; a
            // trailing '&' is always appended.
            strPost = String.Join("&", postArray).Trim() + "&";
            return strPost;
        }

        /// <summary>
        /// The gateway address: the host program's setting of that name where it has one,
        /// else the address written here.
        /// </summary>
        private static string GatewayUrl(string setting, string writtenUrl)
        {
            string url = System.Configuration.ConfigurationManager.AppSettings[setting];
            return string.IsNullOrEmpty(url) ? writtenUrl : url;
        }

        /// <summary>
        /// Method to send the payment
        /// </summary>
        /// <param name="strPost">the payment to send</param>
        /// <returns>return the response string</returns>
        public string SendPayment(string strPost, string testRun)
        {
            string strResponse;
            HttpWebRequest loHttp;
            Stream loStream = null;

            // wozmien ze strpost i wstaw do &
            strPost = HttpEncodingPostStrings(strPost);

            // check if test o live
            if (testRun.Trim().ToLower() == "live")
            {
                // Mode is matched case-insensitively after trimming, so " LIVE " selects the live
                // endpoint.
                loHttp = (HttpWebRequest)WebRequest.Create(LiveUrl);
            }
            else if (testRun.Trim().ToLower() == "test")
            {
                loHttp = (HttpWebRequest)WebRequest.Create(TestUrl);
            }
            else
            {
                // Any other mode word returns this text instead of throwing, so callers cannot
                // tell it from a gateway reply by type.
                return "test or live?";
            }
            // checking the request object
            if (loHttp == null)
            {
                throw new SendPmtException("Can not create request Object!");
            }
            // transferin the string in bytes 
            byte[] lbPostBuffer = System.Text.Encoding.ASCII.GetBytes(strPost);
            loHttp.Method = "POST";
            loHttp.ContentType = "application/x-www-form-urlencoded";
            loHttp.AllowWriteStreamBuffering = true;
            // writing the stream
            try
            {
                loStream = loHttp.GetRequestStream();
                // ASCII encoding is enough because encoded values hold only ASCII characters.
                loStream.Write(lbPostBuffer, 0, lbPostBuffer.Length);
            }
            catch (Exception)
            {
                throw new SendPmtException("stream error!");
            }
            finally
            {
                if (loStream != null)
                {
                    loStream.Close();
                }
            }

            // getting the response
            HttpWebResponse webResp = (HttpWebResponse)loHttp.GetResponse();
            if (webResp == null)
            {
                throw new SendPmtException("Can not get response from resource!");
            }

            // geting the response in string
            using (StreamReader loSR = new StreamReader(webResp.GetResponseStream()))
            {
                strResponse = loSR.ReadToEnd();
                loSR.Close();
            }

            return strResponse;
        }
    }
}
