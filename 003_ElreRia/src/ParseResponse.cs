/*
 * Turns raw replies from several payment gateways into one set of read-only result values. Each
 * Parse method reads a different reply shape: OpenEdge and XCharge XML, a quoted XCharge string,
 * ACH key=value lines, pipe-separated Authorize.Net fields, or ampersand-joined
 * SmartPaymentSolutions pairs. It writes only the fields that reply carries into private fields,
 * and callers read them afterwards through the properties. Apart from the few defaults
 * ParseXMLResponseXCharge resets, fields keep their values between calls, so a second reply parsed
 * into the same instance leaves any value it lacks as it was. After scanning, the OpenEdge path
 * also appends a text for the numeric result code and builds ExpirationDate.
 */
using System;

namespace ElreRia
{
    public class ParseResponse
    {
        /// <summary>
        /// Each m_ field is written only by the Parse methods below and exposed through a matching
        /// read-only property; m_ExpirationMM and m_ExpirationYY have no property and exist only to
        /// build m_ExpirationDate.
        /// </summary>
        private string m_ResponseCode;
        private string m_ResultCode;
        private string m_ResultMessage;
        private string m_AVSResponseCode;
        private string m_CVVResponseCode;
        private string m_CardHolderName;
        private string m_Address1;
        private string m_ZipCode;
        private string m_ApprovalNumber;
        private string m_CardType;
        private string m_SignatureFileName;
        private string m_ReferenceNumber;
        private string m_AccountNumber;
        private string m_TransactionAmount;
        private string m_CashBackAmount;
        private string m_ExpirationDate;
        private string m_ExpirationMM;
        private string m_ExpirationYY;
        private string m_ResponseCodeDescription;
        private string m_Token;
        /// <summary>
        /// Stays 0 until a BATCHNO tag holds text that Convert.ToInt32 accepts; unparseable text
        /// also sets it back to 0.
        /// </summary>
        private int _BatchNumber;

        public string ResponseCode { get { return m_ResponseCode; } }
        public string ResultCode { get { return m_ResultCode; } }
        public string ResultMessage { get { return m_ResultMessage; } }
        public string AVSResponseCode { get { return m_AVSResponseCode; } }
        public string CVVResponseCode { get { return m_CVVResponseCode; } }
        public string CardHolderName { get { return m_CardHolderName; } }
        public string Address1 { get { return m_Address1; } }
        public string ZipCode { get { return m_ZipCode; } }
        public string ApprovalNumber { get { return m_ApprovalNumber; } }
        public string CardType { get { return m_CardType; } }
        public string SignatureFileName { get { return m_SignatureFileName; } }
        public string ReferenceNumber { get { return m_ReferenceNumber; } }
        public string AccountNumber { get { return m_AccountNumber; } }
        public string TransactionAmount { get { return m_TransactionAmount; } }
        public string CashBackAmount { get { return m_CashBackAmount; } }
        public string ExpirationDate { get { return m_ExpirationDate; } }
        public string ResponseCodeDescription { get { return m_ResponseCodeDescription; } }
        public string Token { get { return m_Token; } }
        public int BatchNumber { get { return _BatchNumber; } }


        /// <summary>
        /// EMV receipt values kept as public fields that start empty; ParseXMLResponseOpenEdge
        /// fills Aid, AC, ATC, TVR and TSI from the matching RECEIPT_ tags.
        /// </summary>
        public string Aid = string.Empty;
        public string PinStatement = string.Empty;
        public string AppLabel = string.Empty;
        public string TC = string.Empty;
        public string TVR = string.Empty;
        public string TSI = string.Empty;
        public string ATC = string.Empty;
        public string AC = string.Empty;
        public string EntryLegend = string.Empty;
        public string EntryMethod = string.Empty;

        /// <summary>
        /// Empty strings let the Length tests in the expiration step, in AppendOpenEdgeResponseCode
        /// and in the insert code of callers run on fields no reply has filled; ExpirationDate,
        /// SignatureFileName and CashBackAmount are not set here and stay null until a reply
        /// supplies them.
        /// </summary>
        public ParseResponse()
        {
            m_ResponseCode = "";
            m_ResponseCodeDescription = "";
            m_ResultCode = "";
            m_ResultMessage = "";
            m_AVSResponseCode = "";
            m_CVVResponseCode = "";
            m_ApprovalNumber = "";
            m_ReferenceNumber = "";
            m_AccountNumber = "";
            m_TransactionAmount = "";
            m_CardHolderName = "";
            m_CardType = "";
            m_Token = "";
            m_ExpirationMM = "";
            m_ExpirationYY = "";
            m_Address1 = "";
            m_ZipCode = "";
        }

        /// <summary>
        /// Scans an OpenEdge XML reply with a hand-written tokenizer instead of an XML parser: the
        /// text is split at every '&lt;', and in each piece the characters before the first '&gt;'
        /// form the tag name and everything after it the value. Names match in any letter case,
        /// values are kept raw so entities such as &amp;amp; stay encoded, and fields whose tags
        /// are absent keep their previous values.
        /// </summary>
        public bool ParseXMLResponseOpenEdge(String response)
        {
            bool errorInResponse = false;
            string addressString = String.Empty;

            // Example: <RESULT>0</RESULT> splits into an empty piece, RESULT>0 and /RESULT>; the
            // second yields name RESULT with value 0, and the third yields the name /RESULT with
            // an empty value, which matches no branch.
            String[] responseString1 = response.Split('<');
            String tag_Name = "";
            String tag_Value = "";

            for (int i = 0; i < responseString1.Length; i++)
            {
                int strLen = responseString1[i].Length;
                int j = 0;

                // tag_Name and tag_Value are reset only after a '>' is handled, so a piece with no
                // '>' (text that followed a '<' inside a value) leaves its characters in tag_Name,
                // in front of the next piece's name.
                while (j < strLen)
                {
                    if (responseString1[i][j] == '>')
                    {
                        j++;
                        for (; j < strLen; j++)         //  Tag_value
                        {
                            tag_Value += responseString1[i][j].ToString();
                        }

                        // Only a bare element name matches: an opening tag with attributes or a
                        // space before '>' produces a longer name and is ignored.
                        if (tag_Name.ToUpper().CompareTo("APPROVEDAMOUNT") == 0)
                        {
                            m_TransactionAmount = tag_Value;
                        }

                        if (tag_Name.ToUpper().CompareTo("ACCOUNT") == 0)
                        {
                            m_AccountNumber = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("CARDHOLDERNAME") == 0)
                        {
                            m_CardHolderName = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("APPROVALCODE") == 0)
                        {
                            m_ApprovalNumber = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("CARDBRAND") == 0)
                        {
                            m_CardType = tag_Value;
                            // A brand of mastercard or mc, in any letter case, is normalised to
                            // MASTER CARD; every other brand is stored as received.
                            if (m_CardType.ToLower().CompareTo("mastercard") == 0 || m_CardType.ToLower().CompareTo("mc") == 0) m_CardType = "MASTER CARD";
                        }
                        if (tag_Name.ToUpper().CompareTo("RESULT") == 0)
                        {
                            m_ResultCode = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("SIGNATUREFILENAME") == 0)
                        {
                            m_SignatureFileName = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("RESULTMSG") == 0)
                        {
                            m_ResultMessage = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("BATCHNO") == 0)
                        {
                            // An empty or non-numeric BATCHNO makes Convert.ToInt32 throw, and the
                            // catch stores 0 so the rest of the parse still runs.
                            try
                            {
                                _BatchNumber = System.Convert.ToInt32(tag_Value);
                            }
                            catch (Exception)
                            {
                                _BatchNumber = 0;
                            }
                        }

                        if (tag_Name.ToUpper().CompareTo("RESPONSEDESCRIPTION") == 0)
                        {
                            m_ResponseCodeDescription = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("TRANSACTIONID") == 0)
                        {
                            m_ReferenceNumber = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("ALIAS") == 0)
                        {
                            m_Token = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("ADDRESS1") == 0)
                        {
                            m_Address1 = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("CASHBACKAMOUNT") == 0)
                        {
                            m_CashBackAmount = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("RECEIPT_APPLICATIONIDENTIFIER") == 0)
                        {
                            Aid = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("RECEIPT_APPLICATIONCRYPTOGRAM") == 0)
                        {
                            AC = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("RECEIPT_APPLICATIONTRANSACTIONCOUNTER") == 0)
                        {
                            ATC = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("RECEIPT_TERMINALVERIFICATIONRESULTS") == 0)
                        {
                            TVR = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("RECEIPT_TRANSACTIONSTATUSINFORMATION") == 0)
                        {
                            TSI = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("EXPMONTH") == 0)
                        {
                            m_ExpirationMM = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("EXPYEAR") == 0)
                        {
                            m_ExpirationYY = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("ADDRESS1") == 0)
                        {
                            addressString = tag_Value;
                        }
                        if (tag_Name.ToUpper().CompareTo("ZIP") == 0)
                        {
                            m_ZipCode = tag_Value;
                        }
                        tag_Name = "";
                        tag_Value = "";
                    }
                    else
                        tag_Name += responseString1[i][j].ToString();
                    j++;
                }
            }

            // Runs after the scan because it reads the final RESULT and APPROVALCODE values and
            // may rewrite m_ResultMessage.
            AppendOpenEdgeResponseCode();

            // ExpirationDate is built as year, month and day 01 only when EXPMONTH was present;
            // otherwise it keeps its prior value, which is null on a fresh instance.
            if (m_ExpirationMM.Length > 0)
            {
                // A year of up to two digits gets today's century prefixed: with EXPYEAR 27,
                // EXPMONTH 09 and the current year divided by 100 giving 20, the result is
                // 20270901. EXPMONTH is appended as received, so it must already have two digits
                // for an eight-character result.
                if (m_ExpirationYY.Length <= 2)
                {
                    m_ExpirationDate = Convert.ToInt32(DateTime.Today.Year / 100).ToString();
                    m_ExpirationDate += m_ExpirationYY;
                }
                else
                    m_ExpirationDate = m_ExpirationYY;

                m_ExpirationDate += m_ExpirationMM;
                m_ExpirationDate += "01";
            }

            return errorInResponse;
        }

        /// <summary>
        /// Parses an XCharge XML reply with the same split-on-'&lt;' scan as the OpenEdge method,
        /// but tag names match case-sensitively, in upper case only. It first resets five fields,
        /// so absent tags read as an empty code and message, approval 0, CVV NA and reference 0,
        /// not as values left from an earlier reply.
        /// </summary>
        public void ParseXMLResponseXCharge(String response)
        {
            m_ResponseCode = "";
            m_ApprovalNumber = "0";
            m_ResultMessage = "";
            m_CVVResponseCode = "NA";
            m_ReferenceNumber = "0";

            String[] responseString1 = response.Split('<');
            String tag_Name = "";
            String tag_Value = "";

            for (int i = 0; i < responseString1.Length; i++)
            {
                int strLen = responseString1[i].Length;
                int j = 0;

                while (j < strLen)
                {
                    if (responseString1[i][j] == '>')
                    {
                        j++;
                        for (; j < strLen; j++)         //  Tag_value
                        {
                            tag_Value += responseString1[i][j].ToString();
                        }

                        if (tag_Name.CompareTo("RESULT_SUCCESS") == 0)
                        {
                            m_ResponseCode = tag_Value;
                        }
                        if (tag_Name.CompareTo("RESULT_APPROVALCODE") == 0)
                        {
                            m_ApprovalNumber = tag_Value;
                        }
                        if (tag_Name.CompareTo("RESULT_DESCRIPTION") == 0)
                        {
                            // Descriptions are appended rather than assigned, so several
                            // RESULT_DESCRIPTION tags join with no separator.
                            m_ResultMessage += tag_Value;
                        }
                        if (tag_Name.CompareTo("RESULT_CVRESULTCODE") == 0)
                        {
                            m_CVVResponseCode = tag_Value;
                        }
                        if (tag_Name.CompareTo("RESULT_ITEMNO") == 0)
                        {
                            m_ReferenceNumber = tag_Value;
                        }
                        tag_Name = "";
                        tag_Value = "";
                    }
                    else
                        tag_Name += responseString1[i][j].ToString();
                    j++;
                }
            }

            // The description joins the success value and the message on a new line only when the
            // message has more than one character: success 1 with message OK gives 1\nOK, while a
            // one-character message is left out.
            m_ResponseCodeDescription = m_ResponseCode;

            if (m_ResultMessage != null && m_ResultMessage.Length > 1)
            {
                m_ResponseCodeDescription += "\n";
                m_ResponseCodeDescription += m_ResultMessage;
            }
        }

        /// <summary>
        /// Reads a plain XCharge reply: leading backslashes and double quotes are skipped, the next
        /// character becomes ResponseCode and the rest minus its last character becomes
        /// ResultMessage. For "1Approved" with its surrounding quotes, the code is 1 and the
        /// message Approved, since the length response.Length - i - 1 drops the closing quote.
        /// Empty input, or input made only of quotes and backslashes, sets nothing.
        /// </summary>
        public void ParseResponseXCharge(String response)
        {
            int i = 0;
            while (i < response.Length)
            {
                if (response[i] == '\\' || response[i] == '"')
                {
                    ++i;
                    continue;
                }

                m_ResponseCode = response.Substring(i, 1);
                i++;
                m_ResultMessage = response.Substring(i, (response.Length - i - 1));
                break;
            }
        }

        /// <summary>
        /// Reads an ACH reply of one key=value pair per line; only four keys are used and a later
        /// line overwrites an earlier one. A value is the text between the first and second '=' of
        /// its line.
        /// </summary>
        public void ParseResponseAchPayments(String responseString)
        {
            String[] rString = responseString.Split('\n');

            for (int i = 0; i < rString.Length; i++)
            {
                String[] tempString;
                tempString = rString[i].Split('=');
                if (tempString[0].CompareTo("pg_response_code") == 0)
                {
                    m_ResponseCode = tempString[1];
                }
                else if (tempString[0].CompareTo("pg_response_description") == 0)
                {
                    // The description is stored wrapped for display after the code:
                    // pg_response_description=APPROVED becomes " ( APPROVED)".
                    m_ResultMessage = " ( "+tempString[1]+")";
                }
                else if (tempString[0].CompareTo("pg_authorization_code") == 0)
                {
                    m_ApprovalNumber = tempString[1];
                }
                else if (tempString[0].CompareTo("pg_trace_number") == 0)
                {
                    m_ReferenceNumber= tempString[1];
                }
            }
        }

        /// <summary>
        /// Reads an Authorize.Net reply split on '|', where version selects the field positions.
        /// Null or single-character input sets fallback values instead, and a version other than 1
        /// or 3 leaves every field untouched.
        /// </summary>
        public void ParseAuthorizeDotNet(String responseString, int version)
        {
            if( responseString != null && responseString.Length > 1)
            {
                String[] rString = responseString.Split('|');

                if (version == 1)
                {
                    // Version 1 takes the code from field 1 (field 0 when there is no '|'), the
                    // message from 3, approval from 4 and reference from 7:
                    // a|1|b|Approved|A1|c|d|T9 gives code 1, message Approved, approval A1 and
                    // reference T9. Shorter replies leave the missing fields as they were.
                    if(rString.Length > 1)
                        m_ResponseCode = rString[1];
                    else
                        m_ResponseCode = rString[0];

                    if (rString.Length > 3)
                        m_ResultMessage = rString[3];

                    if (rString.Length > 4)
                        m_ApprovalNumber = rString[4];

                    if (rString.Length > 7)
                        m_ReferenceNumber = rString[7];
                }
                else if (version == 3)
                {
                    // Version 3 uses field 0 as both code and message, replaces the message with
                    // field 3 when present, and takes approval from field 4 and the reference from
                    // field 6 rather than 7.
                    m_ResponseCode = rString[0];
                    m_ResultMessage = rString[0];

                    if (rString.Length > 3)
                        m_ResultMessage = rString[3];
                    if (rString.Length > 4)
                        m_ApprovalNumber = rString[4];
                    if (rString.Length > 6)
                        m_ReferenceNumber = rString[6];
                }
            }
            else
            {
                // Fallback for a null or too-short reply: code 0 with Unknown Error and
                // placeholder approval and reference values.
                m_ResponseCode = "0";
                m_ResultMessage = "Unknown Error";
                m_ApprovalNumber = "0";
                m_ReferenceNumber = "N/A";
            }            
        }

        /// <summary>
        /// Reads a SmartPaymentSolutions reply of key=value pairs joined by '&amp;', with keys
        /// matched case-sensitively. Values are not URL-decoded, so a + or %20 stays as received,
        /// and a value is cut at any further '='. Null or single-character input sets the same
        /// fallbacks as the Authorize.Net parser.
        /// </summary>
        public void ParseSmartPaymentSolutions(String responseString)
        {
            if (responseString != null && responseString.Length > 1)
            {
                String[] rString = responseString.Split('&');

                for (int i = 0; i < rString.Length; i++)
                {
                    String[] tempString;
                    tempString = rString[i].Split('=');

                    if (tempString[0].CompareTo("response") == 0)
                    {
                        m_ResponseCode = tempString[1];
                    }
                    else if (tempString[0].CompareTo("responsetext") == 0)
                    {
                        // responsetext fills both the description and the message, so either
                        // property shows the gateway text.
                        m_ResponseCodeDescription = tempString[1];
                        m_ResultMessage = tempString[1];
                    }
                    else if (tempString[0].CompareTo("authcode") == 0)
                    {
                        m_ApprovalNumber = tempString[1];
                    }
                    else if (tempString[0].CompareTo("transactionid") == 0)
                    {
                        m_ReferenceNumber = tempString[1];
                    }
                    else if (tempString[0].CompareTo("response_code") == 0)
                    {
                        // response_code goes to ResultCode, kept apart from the response value
                        // stored in ResponseCode.
                        m_ResultCode = tempString[1];
                    }
                }
            }
            else
            {
                m_ResponseCode = "0";
                m_ResultMessage = "Unknown Error";
                m_ApprovalNumber = "0";
                m_ReferenceNumber = "N/A";
            }    
        }

        /// <summary>
        /// Adds a text for the numeric OpenEdge RESULT to m_ResultMessage. The table is indexed by
        /// the code, so codes 1 to 20 pick an entry: RESULT 12 turns a message X into X\nDeclined.
        /// Entry 0 is never read, because code 0 takes its own branch.
        /// </summary>
        private void AppendOpenEdgeResponseCode()
        {
            String[] responseCodes = {
                                        "Approved",
                                        "Not Supported By Device",
                                        "Communication Error",
                                        "Canceled",
                                        "Failed",
                                        "No Device Configured",
                                        "Device Not Configured",
                                        "Device Init Error",
                                        "Invalid Card Type",
                                        "Invalid Card Number",
                                        "Invalid Amount",
                                        "Invalid Track 2",
                                        "Declined",
                                        "Error Reading Chip",
                                        "Unsupported Card",
                                        "Error Reading Chip",
                                        "Device Timed Out",
                                        "Function Cancelled",
                                        "Mac Failure",
                                        "Card Blocked",
                                        "Fall Back From Contactless"
                                     };

            try
            {
                // An empty or non-numeric RESULT makes Convert.ToInt32 throw, and the empty catch
                // leaves the message unchanged; on a fresh instance with no RESULT tag the field
                // is still empty, so this is what happens.
                int rc = System.Convert.ToInt32(m_ResultCode);

                // Negative codes and codes above 20 other than 100 and 101 match no branch and
                // leave the message as parsed.
                if (rc > 0 && rc < responseCodes.Length)
                {
                    m_ResultMessage = m_ResultMessage + "\n" + responseCodes[rc];
                }
                else if (rc == 100)
                    m_ResultMessage += "\nMissing Required Field";
                else if (rc == 101)
                    m_ResultMessage += "\nImproper Data Format";
                else if (rc == 0)
                {
                    // Code 0 replaces the gateway message instead of appending: with approval A1
                    // the result is APPROVED\nApproval Number\nA1, and without an approval code
                    // only APPROVED and a new line remain.
                    m_ResultMessage = "APPROVED\n";

                    if (m_ApprovalNumber != null && m_ApprovalNumber.Length > 0)
                    {
                        m_ResultMessage += "Approval Number\n";
                        m_ResultMessage += m_ApprovalNumber;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
