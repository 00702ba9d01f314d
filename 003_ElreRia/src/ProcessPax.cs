/*
 * Runs card payments and batch closes through a POSLink terminal and records the outcomes on a
 * payment record and in database tables. Each constructor reads connection settings from
 * commsetting.ini into the instance's PosLink object, so every later call uses that connection.
 * ProcessTransaction builds a PaymentRequest from the payment record, the tender and transaction
 * types and an optional token, sends it, and copies the response back onto the record. It then
 * hands the response's XML extra data to ParseExtraData, which may update the record and insert an
 * EMV row. ProcessBatchClose sends a batch request and writes a CloseBatch row when the terminal
 * reports success.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using POSLink;

namespace ElreRia
{
	/// <summary>
	/// provides all functionality for processing payments based on a token
	/// </summary>
	internal class ProcessPax
	{
		/// <summary>
		/// Payment record that ProcessTransaction reads amounts and IDs from and writes the
		/// terminal's response back to; only the four-argument constructor sets it.
		/// </summary>
		private ProcessPayment _ProcessPayment;
		/// <summary>
		/// Single terminal connection shared by the payment and batch paths; the constructors give
		/// it its CommSetting before either path calls ProcessTrans.
		/// </summary>
		PosLink posLink = new PosLink();
		/// <summary>
		/// Holds the outcome of the most recent ProcessTrans call, replaced on each payment or
		/// batch close.
		/// </summary>
		ProcessTransResult result;
		ManageRequest manageRequest = new ManageRequest();
		BatchRequest batchRequest;

		/// <summary>
		/// Callers set these two before a void, a POSTAUTH or a debit return with a token, because
		/// those requests carry them as OrigRefNum and ECRRefNum.
		/// </summary>
		public string OriginalRefNum = string.Empty;
		public string OriginalECRRefNum = string.Empty;

		private string TenderType;
		private string TransType;
		private string Token;

		/// <summary>
		/// default CTOR
		/// </summary>
		public ProcessPax()
		{
			result = new ProcessTransResult();
			GetCommSettings();
		}

		/// <summary>
		/// ProcessTransaction reads TenderType, TransType and the payment record, so only this
		/// constructor prepares an instance for payments; the default one has none of them.
		/// </summary>
		public ProcessPax(ProcessPayment processPayment,string tenderType, string transType, string token)
		{
			_ProcessPayment = processPayment;
			TenderType = tenderType;
			TransType = transType;
			Token = token;
			result = new ProcessTransResult();
			GetCommSettings();
		}

		/// <summary>
		/// process a pax s80 transaction
		/// </summary>
		public void ProcessTransaction()
		{
			// The prompt text is changed by the branches below, and the last SetText to run is
			// what the user sees once the box is shown.
			frmCSMessageBox message = new frmCSMessageBox("PLEASE SWIPE OR INSERT CREDIT CARD",false);
			PaymentRequest request = new PaymentRequest();

			if (TenderType.ToUpper().CompareTo("DEBIT") == 0)
			{
				// A debit return counts only with a token longer than one character; otherwise the
				// user is prompted to swipe a debit card.
				if (TransType.IndexOf("RETURN") >= 0 && Token != null && Token.Length > 1)
				{
					request.OrigRefNum = OriginalRefNum;
					request.ECRRefNum = OriginalECRRefNum;
					message.SetText("PROCESSING REFUND");
				}
				else
					message.SetText("SWIPE DEBIT CARD");
			}

			// The manage request must be attached before ProcessTrans so that contactless entry is
			// enabled for this transaction.
			manageRequest.ContactlessEntryFlag = "1";
			posLink.ManageRequest = manageRequest;

			request.TenderType = request.ParseTenderType(TenderType);
			request.TransType = request.ParseTransType(TransType);
			// Voids send no amount; the terminal identifies the sale through the original
			// reference numbers set below.
			if (TransType.IndexOf("VOID") < 0)
				request.Amount = CSUtilities.RemoveNonDigits(_ProcessPayment.Amount.ToString());
			request.ECRRefNum = _ProcessPayment.MerchantTransactionID;
			request.ClerkID = CSCurrentUser.GetInstance().EmployeeID.ToString();
			request.InvNum = _ProcessPayment.EftID.ToString();

			if (_ProcessPayment.CashBackAmount > 0)
				request.CashBackAmt = CSUtilities.FormatNumberToMoney(_ProcessPayment.CashBackAmount,false);

			string expDateFromArx = _ProcessPayment.ExpirationDate;


			if (TransType.IndexOf("VOID") >= 0 || TransType == "POSTAUTH")
			{
				request.OrigRefNum = OriginalRefNum;
				request.ECRRefNum = OriginalECRRefNum;
			
				if (TransType.IndexOf("VOID") >= 0)
				{
					message.SetText("VOIDING PAYMENT");
					//this is a trannsaction that requires expirating date therefore we extract it from the 
					//expiration date stored in our processpayment record
					if (_ProcessPayment.ExpirationDate != null && _ProcessPayment.ExpirationDate.Length == 8)
					{
						string month = _ProcessPayment.ExpirationDate.Substring(4, 2);
						string year = _ProcessPayment.ExpirationDate.Substring(2, 2);
						expDateFromArx = month + year;
						request.ExtData = request.ExtData + "<ExpDate>" + expDateFromArx + "</ExpDate>";
					}
				}
				else
					message.SetText("PROCESSING PAYMENT");
			}

			// A token longer than one character switches to a stored-card payment whose ExtData
			// carries the token, the EftID as order number and, if present, the expiry.
			if (Token != null && Token.Length > 1)
			{
				message.SetText("PROCESSING PAYMENT");
			
				request.ExtData = "<Token>" + Token + "</Token>";
				request.ExtData = request.ExtData + "<OrderNumber>" + _ProcessPayment.EftID.ToString() + "</OrderNumber>";

				if (_ProcessPayment.ExpirationDate != null)
				{
					//we received a stored object and the object includes an expiration date
					//the expiration date is received as an 8 digit
					//format that needs to be parsed into the 4 digit format that section 
					//T-1> of the manual calls for.
					if (_ProcessPayment.ExpirationDate.Length == 8)
					{
						string month = _ProcessPayment.ExpirationDate.Substring(4, 2);
						string year = _ProcessPayment.ExpirationDate.Substring(2, 2);
						expDateFromArx = month + year;
						request.ExtData = request.ExtData + "<ExpDate>" + expDateFromArx + "</ExpDate>";
					}
					else
					{
						request.ExtData = request.ExtData + "<ExpDate>" + _ProcessPayment.ExpirationDate + "</ExpDate>";
					}
				}
			}

			// Refresh paints the prompt at once, before the terminal call runs on this thread.
			message.Show();
			message.Refresh();

			posLink.PaymentRequest = request;
			result = posLink.ProcessTrans();

			// A response is mapped onto the record only when the call returns OK; timeouts and
			// other errors just set a message in Response.
			if (result.Code == ProcessTransResultCode.OK)
			{
				PaymentResponse response = posLink.PaymentResponse;
				if (response != null && response.ResultCode != null)
				{
					// ApprovalCode starts as the host result code and is replaced by the
					// authorisation code only when the approved amount is nonzero.
					_ProcessPayment.ApprovalCode = response.ResultCode;
					_ProcessPayment.ResultMsg = response.ResultTxt;
					_ProcessPayment.Response = response.Message;
					_ProcessPayment.AccountType = response.CardType;
			
					// The approved amount string is reduced by RemoveNonDigits and converted to an
					// integer; an empty string counts as zero.
					if (response.ApprovedAmount.Length > 0)
						_ProcessPayment.ApprovedAmount = System.Convert.ToInt32(CSUtilities.RemoveNonDigits(response.ApprovedAmount));
					else
						_ProcessPayment.ApprovedAmount = 0;

					if (_ProcessPayment.ApprovedAmount != 0)
						_ProcessPayment.ApprovalCode = response.AuthCode;

					_ProcessPayment.AquirerReference = response.HostCode;
					_ProcessPayment.MaskedAccountNumber = response.BogusAccountNum;
					_ProcessPayment.ProcessData = response.HostCode;
					// An "aborted" result, in any letter case, is shown to the user as PAYMENT
					// CANCELLED.
					if (_ProcessPayment.ResultMsg.ToLower().CompareTo("aborted") == 0)
						_ProcessPayment.ResultMsg = "PAYMENT CANCELLED";

					string extData = response.ExtData;
					ParseExtraData(extData);
				}
				else 
				{
					_ProcessPayment.Response = "Payment Response is NULL";
				}
			}
			else if (result.Code == ProcessTransResultCode.TimeOut)
			{
				//timeout processing payment
				_ProcessPayment.Response = "Action Timeout";
			}
			else
			{
				//error processing payment
				_ProcessPayment.Response = result.Msg + "\r\nError Processing Payment";
			}

			message.Close();
		}

		/// <summary>
		/// Returns true only when ProcessTrans is OK, the response has a result code and that code
		/// is "000000", which is also the only case where a CloseBatch row is inserted.
		/// </summary>
		public bool ProcessBatchClose()
		{
			bool errored = false;
			batchRequest = new BatchRequest();
			batchRequest.TransType = 1;
			batchRequest.EDCType = 0;
				
			DateTime dt = System.DateTime.Now;
			// Local time as a 14-digit yyyyMMddHHmmss string.
			string ts = dt.ToString("yyyyMMddHHmmss");
				
			batchRequest.Timestamp = ts;

			posLink.BatchRequest = batchRequest;
			result = posLink.ProcessTrans();
			if (result.Code == ProcessTransResultCode.OK)
			{
				BatchResponse response = posLink.BatchResponse;

				if (response != null && response.ResultCode != null)
				{
					if (response.ResultCode.CompareTo("000000") == 0)
					{
						errored = true;
						StringBuilder closeBatchStatement = new StringBuilder();
						// Batch number and timestamp are quoted and passed through EscapeSql; the
						// counts and amounts are appended as the terminal returns them.
						closeBatchStatement.Append("Insert Into CloseBatch (BatchNumber,CreditCount,CreditAmount,DebitCount,DebitAmount,CheckCount,CheckAmount,TimeDateStamp) Values('");
						closeBatchStatement.Append(EscapeSql(response.BatchNum));
						closeBatchStatement.Append("',");
						closeBatchStatement.Append(response.CreditCount);
						closeBatchStatement.Append(",");
						closeBatchStatement.Append(response.CreditAmount);
						closeBatchStatement.Append(",");
						closeBatchStatement.Append(response.DebitCount);
						closeBatchStatement.Append(",");
						closeBatchStatement.Append(response.DebitAmount);
						closeBatchStatement.Append(",");
						closeBatchStatement.Append(response.CHECKCount);
						closeBatchStatement.Append(",");
						closeBatchStatement.Append(response.CHECKAmount);
						closeBatchStatement.Append(",'");
						closeBatchStatement.Append(EscapeSql(response.Timestamp));
						closeBatchStatement.Append("')");
						CSUtilities.IssueNonQuery(closeBatchStatement.ToString());
					}
				}
			}

			return errored;
		}

		/// <summary>
		/// get the communication settings from the ini file
		/// </summary>
		private void GetCommSettings()
		{
			// With no settings file the PosLink object keeps its default CommSetting.
			if (!File.Exists("commsetting.ini"))
				return;

			CommSetting setting = new CommSetting();
			string s;
			FileStream fileToOpen = new FileStream("commsetting.ini", FileMode.OpenOrCreate);        
			StreamReader file = new StreamReader(fileToOpen);
			int index;
			string KeyName = "";
			string KeyValue = "";
			s = file.ReadLine();
			while (s != null)
			{
				// Each line is KEY=VALUE: for "TIMEOUT=60", index is 7 and size is 3, so the value
				// is Substring(8, 2), giving "60". Lines without '=' or with nothing after it are
				// skipped.
				index = s.IndexOf("=");
				if (index == -1)
				{
					s = file.ReadLine();
					continue;
				}
			
				KeyName = s.Substring(0, index);
				int size = s.Length - index;
				if (size == 1)
				{
					s = file.ReadLine();
					continue;
				}
				KeyValue = s.Substring(index + 1, size - 1);
				// Key names are compared exactly and untrimmed, so "PORT " or "commtype" matches
				// nothing; an unknown key is ignored and a repeated key keeps its last value.
				if (KeyName == "PORT")
				{
					setting.DestPort = KeyValue.Trim();
				}
				else if (KeyName == "IP")
				{
					setting.DestIP = KeyValue.Trim();
				}
				else if (KeyName == "SERIALPORT")
				{
					setting.SerialPort = KeyValue.Trim();
				}
				else if (KeyName == "TIMEOUT")
				{
					setting.TimeOut = KeyValue.Trim();
				}
				else if (KeyName == "CommType")
				{
					setting.CommType = KeyValue.Trim();
				}
				else if (KeyName == "BAUDRATE")
				{
					setting.BaudRate = KeyValue.Trim();
				}
				s = file.ReadLine();
			}
			
			fileToOpen.Close();
			file.Close();

			posLink.CommSetting = setting;
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside a SQL string literal; null is
		/// returned as null and appends nothing to the builders.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Wraps the response's ExtData fragment in a root element so sibling tags parse as one
		/// document; null or empty data yields an empty root and no changes.
		/// </summary>
		private void ParseExtraData(string data)
		{
			
			string aid = string.Empty;
			string appLabel = string.Empty;
			string pinLabel = string.Empty;
			string tc = string.Empty;
			string tvr = string.Empty;
			string tsi = string.Empty;
			string counter = string.Empty;//ATC

			XmlDocument xmlDocument = new XmlDocument();
			// A null resolver means the parser fetches no external resources while loading the
			// response XML.
			xmlDocument.XmlResolver = null;
			string strXML = "<root>";
			strXML += data;
			strXML += "</root>";
			xmlDocument.LoadXml(strXML);
			foreach (XmlElement articleElement in xmlDocument.DocumentElement.ChildNodes)
			{

				if (articleElement.Name == "TOKEN")
					_ProcessPayment.Token = articleElement.InnerText.Trim();

				if (articleElement.Name == "TC")
					tc = articleElement.InnerText.Trim();

				if (articleElement.Name == "TVR")
					tvr = articleElement.InnerText.Trim();

				if (articleElement.Name == "TSI")
					tsi = articleElement.InnerText.Trim();

				if (articleElement.Name == "AID")
					aid = articleElement.InnerText.Trim();

				if (articleElement.Name == "APPLAB")
					appLabel = articleElement.InnerText.Trim();

				if (articleElement.Name == "ATC")
					counter = articleElement.InnerText.Trim();

				if (articleElement.Name == "PLNameOnCard")
				{
					_ProcessPayment.CardHolderName = articleElement.InnerText.Trim();
				}
				
				if (articleElement.Name == "CashBackAmount")
				{
					_ProcessPayment.CashBackAmount = CSUtilities.RemoveFormatting(articleElement.InnerText);
				}

				// An EXPDATE of MMYY becomes CCYYMMDD with day 01, assuming the 2000s: MM "12" and
				// YY "30" become "20301201"; any other length is stored as received.
				if ( articleElement.Name.ToUpper().CompareTo("EXPDATE") == 0 )
				{
					string expDate = articleElement.InnerText.Trim();
					if ( expDate != null && expDate.Length == 4 )
					{
						// Here we take the MMYY dated and reformat it so that it has a CCYYMMDD form.
						string mm = expDate.Substring(0,2);
						string yy = expDate.Substring(2,2);
						expDate = "20" + yy + mm + "01";
					}
					_ProcessPayment.ExpirationDate = expDate;
				}

				if (articleElement.Name.ToUpper().CompareTo("BATCHNUM") == 0)
				{
					_ProcessPayment.BatchID = articleElement.InnerText.Trim();
				}
			}

			// The EMV row is written only when AID, app label, PIN label, TC or TVR has a value;
			// TSI or ATC alone does not trigger it.
			if ((aid != string.Empty) ||
				(appLabel != string.Empty) ||
				(pinLabel != string.Empty) ||
				(tc != string.Empty) ||
				(tvr != string.Empty))
			{
				if (aid.Length > 32)
					aid = aid.Substring(0,24);

				if (appLabel.Length > 24)
					appLabel = appLabel.Substring(0,24);

				if (pinLabel.Length > 24)
					pinLabel = pinLabel.Substring(0,24);
				System.Text.StringBuilder insertEMVStatement = new System.Text.StringBuilder();
				// TransactionID is always 0; seven description/value pairs are filled and pairs 8
				// to 10 are left as empty strings.
				insertEMVStatement.Append("Insert Into EMVTransactions (TransactionID,EftID,Desc1,Value1,Desc2,Value2,Desc3,Value3,Desc4,Value4,Desc5,Value5,Desc6,Value6,Desc7,Value7,Desc8,Value8,Desc9,Value9,Desc10,Value10) Values(");
				insertEMVStatement.Append("0,");
				insertEMVStatement.Append(_ProcessPayment.EftID);
				insertEMVStatement.Append(",'AID','");
				insertEMVStatement.Append(aid.Replace("'","''"));
				insertEMVStatement.Append("','App Label','");
				insertEMVStatement.Append(EscapeSql(appLabel));
				insertEMVStatement.Append("','Pin Statement','");
				insertEMVStatement.Append(EscapeSql(pinLabel));
				insertEMVStatement.Append("','TC','");
				insertEMVStatement.Append(EscapeSql(tc));
				insertEMVStatement.Append("','TVR','");
				insertEMVStatement.Append(EscapeSql(tvr));
				insertEMVStatement.Append("','TSI','");
				insertEMVStatement.Append(EscapeSql(tsi));
				insertEMVStatement.Append("','ATC','");
				insertEMVStatement.Append(EscapeSql(counter));
				insertEMVStatement.Append("','','','','','','')");
				CSUtilities.IssueNonQuery(insertEMVStatement.ToString());
			}
		}
	}
}
