/*
 * Sends payment requests to a payment server by writing request files into a shared folder and
 * then polling that folder for a reply file. Callers set the write-only properties, call one
 * Process method, and then read ResponseString, ErrorMessage and FileWasPickedUp. Each method
 * builds a file name from the folder, the current date and time, "_0" and the station ID. It
 * writes the request under a .TMP name, renames it to the request extension, and checks once a
 * second for the answer file, which it reads into ResponseString and then deletes. Card sales and
 * ACH use XML with .XCR/.XCA names, while card credits and debits use one quoted comma-separated
 * line with .REQ/.ANS names; when no answer arrives, the request file is deleted and
 * ResponseString is replaced with failure text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace ElreRia
{
	public class CSProcessXCharge
	{
		/// <summary>
		/// These bank fields, with _AchAmount and _BankAccountType, are read only by ProcessACH. Of
		/// them, only the account name is XML-escaped before it is written.
		/// </summary>
		private string _BankAccountNumber;
		private string _AccountName;
		private string _RoutingNumber;
		/// <summary>
		/// Response lines are appended with no separator, and only the constructor clears this
		/// field. A second call on the same instance therefore adds its reply to the first one,
		/// while a timeout replaces the whole text.
		/// </summary>
		private string m_ResponseString;
		private string m_CreditCardCode;
		/// <summary>
		/// Holds the message of the exception that ended a call. Nothing clears it, so it can still
		/// hold an earlier error after a later call succeeds.
		/// </summary>
		private string m_ErrorMessage;
		private string m_Address;
		/// <summary>
		/// Amounts are strings and are written exactly as given, with no formatting or validation.
		/// </summary>
		private string m_CreditCardAmount;
		private string _AchAmount;
		private string _BankAccountType;
		private string m_CashBackAmount;
		private string m_DebitCardAmount;
		/// <summary>
		/// The debit card number, PIN and key serial number are used only by the two debit methods.
		/// </summary>
		private string m_DebitCardNumber;
		private string m_PinCode;
		private string m_DebitKeySerialNumber;
		private string m_CreditCardNumber;
		/// <summary>
		/// Year and month are joined year first into one value, so year "26" and month "04" are
		/// sent as "2604".
		/// </summary>
		private string m_ExpirationYear;
		private string m_ExpirationMonth;
		/// <summary>
		/// Track data is written raw and back to back with no separator. The sale needs both tracks
		/// present, the card credit needs track 1, and the debit methods use only track 2.
		/// </summary>
		private string m_Track1;
		private string m_Track2;
		private string m_ZipCode;
		/// <summary>
		/// Sent as the receipt number in every request.
		/// </summary>
		private int m_ReferenceNumber;
		/// <summary>
		/// Set to false before each send and to true once the answer file appears.
		/// </summary>
		private bool m_FileWasPickedUp;
		/// <summary>
		/// When true, ProcessCreditCardCharge and ProcessACH send SYSTEM as the clerk instead of
		/// the current user name; the other methods do not read it.
		/// </summary>
		private bool _BatchRequest;
		/// <summary>
		/// The card methods and ProcessACH store the resolved folder, with its added slash, back
		/// into this field, so later calls reuse it.
		/// </summary>
		private string _TransFolder;
		/// <summary>
		/// A static readonly field, so the setting is read once per process and later changes to it
		/// are not picked up.
		/// </summary>
		private static readonly string DefaultTransFolder = CSEft.Setting("XCharge.TransFolder", @"C:\ElreRia\Trans\");
		public string BankAccountNumber
		{
			set { _BankAccountNumber = value;}
		}
		public string AccountName
		{
			set { _AccountName = value;}
		}
		public string RoutingNumber
		{
			set { _RoutingNumber = value; }
		}
		public string ResponseString
		{
			get {return m_ResponseString;}
		}
		public string CreditCardCode
		{
			set 
			{
				m_CreditCardCode = value;
			}
		}
		public string ErrorMessage
		{
			get {return m_ErrorMessage;}
		}
		public string Address
		{
			set
			{
				m_Address = value;
			}
		}
		public string CreditCardAmount
		{
			set
			{
				m_CreditCardAmount = value;
			}
		}
		public string AchAmount
		{
			set
			{
				_AchAmount = value;
			}
		}
		public string BankAccountType
		{
			set
			{
				_BankAccountType = value;
			}
		}
		public string CashBackAmount
		{
			set
			{
				m_CashBackAmount = value;
			}
		}
		public string DebitCardAmount
		{
			set
			{
				m_DebitCardAmount = value;
			}
		}
		public string DebitCardNumber
		{
			set
			{
				m_DebitCardNumber = value;
			}
		}
		public string PinCode
		{
			set
			{
				m_PinCode = value;
			}
		}
		public string DebitKeySerialNumber
		{
			set
			{
				m_DebitKeySerialNumber = value;
			}
		}
		public string CreditCardNumber
		{
			set
			{
				m_CreditCardNumber = value;
			}
		}
		public string ExpirationYear
		{
			set
			{
				m_ExpirationYear = value;
			}
		}
		public string ExpirationMonth
		{
			set
			{
				m_ExpirationMonth = value;
			}
		}
		public string Track1
		{
			set
			{
				m_Track1 = value;
			}
		}
		public string Track2
		{
			set
			{
				m_Track2 = value;
			}
		}
		public string ZipCode
		{
			set
			{
				m_ZipCode = value;
			}
		}
		public int ReferenceNumber
		{
			set
			{
				m_ReferenceNumber = value;
			}
		}
		public bool FileWasPickedUp
		{
			get
			{
				return m_FileWasPickedUp;
			}
		}
		public bool BatchRequest
		{
			set
			{
				_BatchRequest = value;
			}
		}
		public string TransFolder
		{
			set
			{
				_TransFolder = value;
			}
		}


		public CSProcessXCharge()
		{
			m_ResponseString = "";
			// Default folder (setting XCharge.TransFolder). Every method except the two debit methods falls back to this when
			// TransFolder is empty, and adds a trailing slash.
			_TransFolder = DefaultTransFolder;
			_BatchRequest = false;
		}
		/// <summary>
		/// Sends an XML sale and waits up to about 90 seconds. The optional TRACK, ZIP, ADDRESS and
		/// CV elements are left out when their values are empty.
		/// </summary>
		public void ProcessCreditCardCharge()
		{
			// A null or empty TransFolder is replaced by the default and stored back into the
			// field.
			if(_TransFolder == null || _TransFolder.Length <1) _TransFolder = DefaultTransFolder;
			// The file name is built by plain string joining, so without the trailing slash
			// the date would be glued onto the folder name.
			if(_TransFolder.EndsWith("/") == false) _TransFolder += "/";
			// Names differ only by date, time and station, so with station ID 3 every name ends in
			// _03 before its extension.
			string prefix = _TransFolder;
			prefix += CSUtilities.GetDate(System.DateTime.Now).ToString();
			prefix += CSUtilities.GetTime(System.DateTime.Now).ToString();
			prefix +="_0";
			prefix += CSGlobals.StationID.ToString();
			string sendFileName = prefix + ".REQ";
			string responseFileName =  prefix + ".ANS";
			string strToWrite = "";

			sendFileName = prefix + ".XCR";
			responseFileName = prefix + ".XCA";

			strToWrite = "<?xml version=\"1.0\" standalone=\"yes\"?>";
			strToWrite += "<XCTRANSACTION>";
			strToWrite += "<TRANSACTION>";
			strToWrite += "<TRANSACTIONTYPE>XC_SALE</TRANSACTIONTYPE>";
			strToWrite += "<CLERK>";
			if(_BatchRequest) strToWrite += "SYSTEM";
			else strToWrite += CSCurrentUser.GetInstance().CurrentUserName;
			strToWrite += "</CLERK>";
			strToWrite += "<RECEIPT>";
			strToWrite += m_ReferenceNumber.ToString();
			strToWrite += "</RECEIPT>";
			strToWrite += "<ACCOUNT>";
			strToWrite += m_CreditCardNumber;
			strToWrite += "</ACCOUNT>";
			strToWrite += "<EXPIRATION>";
			strToWrite += m_ExpirationYear + m_ExpirationMonth;
			strToWrite += "</EXPIRATION>";
			// TRACK is written only when both tracks are non-empty. With just one track present,
			// no track data is sent at all.
			if(m_Track1 != null && m_Track1.Length >0 &&
				m_Track2 != null && m_Track2.Length >0)
			{
				strToWrite += "<TRACK>";
				strToWrite += m_Track1;
				strToWrite += m_Track2;
				strToWrite += "</TRACK>";
			}
			strToWrite += "<AMOUNT>";
			strToWrite += m_CreditCardAmount;
			strToWrite += "</AMOUNT>";
      if (m_ZipCode != null && m_ZipCode.Length > 0)
			{
				strToWrite += "<ZIP>";
				strToWrite += m_ZipCode;
				strToWrite += "</ZIP>";
			}
			// The address is escaped. Other values are put into the XML as they are, so an
			// ampersand or angle bracket in the card code makes the request malformed.
			if(m_Address !=  null && m_Address.Length>0)
			{
				strToWrite += "<ADDRESS>";
				strToWrite += System.Security.SecurityElement.Escape(m_Address);
				strToWrite += "</ADDRESS>";
			}
      // CV is written only for codes of three or more characters, so a one- or two-character value
      // is dropped without any error.
      if (m_CreditCardCode != null && m_CreditCardCode.Length > 2)
			{
				strToWrite += "<CV>";
				strToWrite += m_CreditCardCode;
				strToWrite += "</CV>";
			}
			strToWrite += "</TRANSACTION>";
			strToWrite += "</XCTRANSACTION>";
			
			// The request is written under the .TMP name and renamed only after the writer is
			// closed, so the request name appears only once the file is complete.
			prefix += ".TMP";
			m_FileWasPickedUp = false;
			try
			{
				using(StreamWriter outputFile = new StreamWriter(prefix.ToString()))
				{
					outputFile.WriteLine(strToWrite);
					// Close flushes the text and releases the file so that File.Move can rename it
					// while still inside the using block.
					outputFile.Close();
					File.Move(prefix, sendFileName);

					// Up to 90 one-second checks are made for the answer, which uses the same
					// prefix with .XCA.
					for(int i =0;i<90;i++)
					{
						System.Threading.Thread.Sleep(1000);
						if(File.Exists(responseFileName))
						{
							try
							{
								// After the answer file appears, the method waits one more second
								// before opening it.
								System.Threading.Thread.Sleep(1000);
							}
							catch(Exception)
							{
							}
							
							m_FileWasPickedUp = true;
							using(StreamReader inputFile = new StreamReader(responseFileName.ToString(), System.Text.Encoding.ASCII))
							{
								// strToWrite is reused as the line buffer. Lines are joined
								// without newlines, and the answer file is deleted once it has
								// been read.
								while((strToWrite = inputFile.ReadLine()) != null)
								{
									m_ResponseString += strToWrite;
								}
								inputFile.Close();
								File.Delete(responseFileName);
							}
							break;
						}
					}
				}
			}
			catch(Exception exp)
			{
				// Any exception while writing, renaming, reading or deleting ends the call here.
				// ErrorMessage is set, ResponseString keeps whatever was already appended, the
				// timeout branch is skipped, and the request file may remain in the folder.
				m_ErrorMessage = exp.Message;
				return;
			}
			// On timeout, ResponseString becomes a fixed XML reply with RESULT_SUCCESS F, and the
			// request file is deleted. That delete is outside the try, so an exception from it
			// reaches the caller.
			if(!m_FileWasPickedUp)
			{
				m_ResponseString = "<?xml version=\"1.0\"?><XCTRANSACTION><TRANSACTION><RESULT_SUCCESS>F</RESULT_SUCCESS><RESULT_DESCRIPTION>FILE NOT PICKED UP BY SERVER</RESULT_DESCRIPTION></TRANSACTION></XCTRANSACTION>";
				File.Delete(sendFileName);
			}
		}
		/// <summary>
		/// Sends a card credit as one line: C3, clerk, reference, card number, expiration with any
		/// track data appended directly, and amount. Each field is wrapped in double quotes with
		/// nothing escaped, and the method waits up to 45 checks. The clerk is always the current
		/// user.
		/// </summary>
		public void ProcessCreditCardCredit()
		{
			if(_TransFolder == null || _TransFolder.Length <1) _TransFolder = DefaultTransFolder;
			if(_TransFolder.EndsWith("/") == false) _TransFolder += "/";
			string prefix = _TransFolder;
			prefix += CSUtilities.GetDate(System.DateTime.Now).ToString();
			prefix += CSUtilities.GetTime(System.DateTime.Now).ToString();
			prefix +="_0";
			prefix += CSGlobals.StationID.ToString();
			string sendFileName = prefix + ".REQ";
			string responseFileName =  prefix + ".ANS";
			
			prefix += ".TMP";
			// This local flag means the method never updates m_FileWasPickedUp, so FileWasPickedUp
			// keeps whatever the previous call set.
			bool FileWasPickedUp = false;
			try
			{
				using(StreamWriter outputFile = new StreamWriter(prefix.ToString()))
				{
					string strToWrite = "\"C3";
					strToWrite += "\",\"";
					strToWrite += CSCurrentUser.GetInstance().CurrentUserName;
					strToWrite += "\",\"";
					strToWrite += m_ReferenceNumber.ToString();
					strToWrite += "\",\"";
					strToWrite += m_CreditCardNumber;
					strToWrite += "\",\"";
					strToWrite += m_ExpirationYear + m_ExpirationMonth;
					// Track 2 is added only after a non-empty track 1. Both run straight on from
					// the expiration inside the same quoted field.
					if(m_Track1 != null && m_Track1.Length >0)
					{
						strToWrite += m_Track1;
						if(m_Track2 != null && m_Track2.Length >0)
						{
							strToWrite += m_Track2;
						}
					}
					strToWrite += "\",\"";
					strToWrite += m_CreditCardAmount;
					strToWrite += "\"";
					outputFile.WriteLine(strToWrite);
					outputFile.Close();
					File.Move(prefix, sendFileName);

					for(int i =0;i<45;i++)
					{
						System.Threading.Thread.Sleep(1000);
						if(File.Exists(responseFileName))
						{
							FileWasPickedUp = true;
							using(StreamReader inputFile = new StreamReader(responseFileName.ToString(), System.Text.Encoding.ASCII))
							{
								while((strToWrite = inputFile.ReadLine()) != null)
								{
									m_ResponseString += strToWrite;
								}
								inputFile.Close();
								File.Delete(responseFileName);
							}
							break;
						}
					}
				}
			}
			catch(Exception exp)
			{
				m_ErrorMessage = exp.Message;
				return;
			}
			if(!FileWasPickedUp)
			{
				// The timeout text names CSGlobals.TransFolder rather than _TransFolder, which is
				// the folder this method actually wrote into.
				string strErrorMessage = "NFile was not picked up by XCharge server\nMake sure the Trans folder in XCharge points to\n";
                strErrorMessage += CSGlobals.TransFolder;
				m_ResponseString = strErrorMessage;
				File.Delete(sendFileName);
			}
		}
		/// <summary>
		/// Sends a debit sale as eleven quoted fields: D1, clerk, reference, debit amount, cash
		/// back, debit amount again, card number, an empty field, track 2, PIN and key serial
		/// number. It waits up to 45 checks.
		/// </summary>
		public void ProcessDebitCardCharge()
		{
			// The debit methods build the path from CSGlobals.TransFolder directly. Neither the
			// TransFolder property nor the slash check applies here.
			string tracks = CSGlobals.TransFolder;
			tracks += CSUtilities.GetDate(System.DateTime.Now).ToString();
			tracks += CSUtilities.GetTime(System.DateTime.Now).ToString();
			tracks +="_0";
			tracks += CSGlobals.StationID.ToString();
			string sendFileName = tracks + ".REQ";
			string responseFileName = tracks + ".ANS";
			string strToWrite = "";

			sendFileName = tracks + ".REQ";
			responseFileName = tracks + ".ANS";


			strToWrite = "\"D1";
			strToWrite += "\",\"";
			strToWrite += CSCurrentUser.GetInstance().CurrentUserName;
			strToWrite += "\",\"";
			strToWrite += m_ReferenceNumber.ToString();
			strToWrite += "\",\"";
			strToWrite += m_DebitCardAmount;
			strToWrite += "\",\"";
			strToWrite += m_CashBackAmount;
			strToWrite += "\",\"";
			strToWrite += m_DebitCardAmount;
			strToWrite += "\",\"";
			strToWrite += m_DebitCardNumber;
			strToWrite += "\",\"";
			strToWrite += "\",\"";
			if(m_Track2 != null && m_Track2.Length > 0)
			{
				strToWrite += m_Track2;
			}
			strToWrite += "\",\"";
			strToWrite += m_PinCode;
			strToWrite += "\",\"";
			strToWrite += m_DebitKeySerialNumber;
			strToWrite += "\"";
			tracks += ".TMP";
			m_FileWasPickedUp = false;
			try
			{
				using(StreamWriter outputFile = new StreamWriter(tracks.ToString()))
				{
					outputFile.WriteLine(strToWrite);
					outputFile.Close();
					File.Move(tracks, sendFileName);

					for(int i =0;i<45;i++)
					{
						System.Threading.Thread.Sleep(1000);
						if(File.Exists(responseFileName))
						{
							m_FileWasPickedUp = true;
							using(StreamReader inputFile = new StreamReader(responseFileName.ToString(), System.Text.Encoding.ASCII))
							{
								while((strToWrite = inputFile.ReadLine()) != null)
								{
									m_ResponseString += strToWrite;
								}
								inputFile.Close();
								File.Delete(responseFileName);
							}
							break;
						}
					}
				}
			}
			catch(Exception exp)
			{
				m_ErrorMessage = exp.Message;
				return;
			}
			if(!m_FileWasPickedUp)
			{
				string strErrorMessage = "NFile was not picked up by XCharge server\nMake sure the Trans folder in XCharge points to\n";
				strErrorMessage += CSGlobals.TransFolder;
				m_ResponseString = strErrorMessage;
				File.Delete(sendFileName);
			}
		}
		/// <summary>
		/// Uses the same line layout as ProcessDebitCardCharge but with D3 as the first field, and
		/// waits only 30 checks.
		/// </summary>
		public void ProcessDebitCardCredit()
		{
			string prefix = CSGlobals.TransFolder;
			prefix += CSUtilities.GetDate(System.DateTime.Now).ToString();
			prefix += CSUtilities.GetTime(System.DateTime.Now).ToString();
			prefix +="_0";
			prefix += CSGlobals.StationID.ToString();
			string sendFileName = prefix + ".REQ";
			string responseFileName =  prefix + ".ANS";
			string strToWrite = "";

			sendFileName = prefix + ".REQ";
			responseFileName = prefix + ".ANS";

			strToWrite = "\"D3";
			strToWrite += "\",\"";
			strToWrite += CSCurrentUser.GetInstance().CurrentUserName;
			strToWrite += "\",\"";
			strToWrite += m_ReferenceNumber.ToString();
			strToWrite += "\",\"";
			strToWrite += m_DebitCardAmount;
			strToWrite += "\",\"";
			strToWrite += m_CashBackAmount;
			strToWrite += "\",\"";
			strToWrite += m_DebitCardAmount;
			strToWrite += "\",\"";
			strToWrite += m_DebitCardNumber;
			strToWrite += "\",\"";
			strToWrite += "\",\"";
			if(m_Track2 != null && m_Track2.Length > 0)
			{
				strToWrite += m_Track2;
			}
			strToWrite += "\",\"";
			strToWrite += m_PinCode;
			strToWrite += "\",\"";
			strToWrite += m_DebitKeySerialNumber;
			strToWrite += "\"";
			prefix += ".TMP";
			m_FileWasPickedUp = false;
			try
			{
				using(StreamWriter outputFile = new StreamWriter(prefix.ToString()))
				{
					outputFile.WriteLine(strToWrite);
					outputFile.Close();
					File.Move(prefix, sendFileName);

					for(int i =0;i<30;i++)
					{
						System.Threading.Thread.Sleep(1000);
						if(File.Exists(responseFileName))
						{
							m_FileWasPickedUp = true;
							using(StreamReader inputFile = new StreamReader(responseFileName.ToString(), System.Text.Encoding.ASCII))
							{
								while((strToWrite = inputFile.ReadLine()) != null)
								{
									m_ResponseString += strToWrite;
								}
								inputFile.Close();
								File.Delete(responseFileName);
							}
							break;
						}
					}
				}
			}
			catch(Exception exp)
			{
				m_ErrorMessage = exp.Message;
				return;
			}
			if(!m_FileWasPickedUp)
			{
				string strErrorMessage = "NFile was not picked up by XCharge server\nMake sure the Trans folder in XCharge points to\n";
				strErrorMessage += CSGlobals.TransFolder;
				m_ResponseString = strErrorMessage;
				File.Delete(sendFileName);
			}
		}
		/// <summary>
		/// Sends ACH as XML with a CRLF after each element and waits up to 30 checks. Passing
		/// charge as true sends XC_ACHDEBIT and false sends XC_ACHCREDIT.
		/// </summary>
		public void ProcessACH(bool charge)
		{
			if(_TransFolder == null || _TransFolder.Length <1) _TransFolder = DefaultTransFolder;
			if(_TransFolder.EndsWith("/") == false) _TransFolder += "/";
			string prefix = _TransFolder;
			prefix += CSUtilities.GetDate(System.DateTime.Now).ToString();
			prefix += CSUtilities.GetTime(System.DateTime.Now).ToString();
			prefix +="_0";
            prefix += CSGlobals.StationID.ToString();
          
			string sendFileName = prefix + ".XCR";
			string responseFileName =  prefix + ".XCA";
			StringBuilder strToWrite = new StringBuilder();
			
			strToWrite.Append(@"<?xml version=""1.0"" standalone=""yes""?>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<XCTRANSACTION>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<TRANSACTION>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<TRANSACTIONTYPE>");
			if(charge)strToWrite.Append("XC_ACHDEBIT");
			else strToWrite.Append("XC_ACHCREDIT");
			strToWrite.Append("</TRANSACTIONTYPE>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<CHECKROUTINGNO>");
			strToWrite.Append(_RoutingNumber);
			strToWrite.Append("</CHECKROUTINGNO>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<CHECKACCOUNTNO>");
			strToWrite.Append(_BankAccountNumber);
			strToWrite.Append("</CHECKACCOUNTNO>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<AMOUNT>");
			strToWrite.Append(_AchAmount);
			strToWrite.Append("</AMOUNT>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<CHECKACCOUNTTYPE>");
			// The raw code is kept because the field is overwritten with a word while CHECKTYPE
			// still needs the code. "B" gives Checking and Business, "S" gives Saving and
			// Personal, and any other code gives Checking and Personal. A later call that does not
			// set BankAccountType again reads the stored word and so sends Checking and Personal.
			string accountTypeCode = _BankAccountType;
			if(_BankAccountType == "C") _BankAccountType = "Checking";
			else if(_BankAccountType == "S") _BankAccountType = "Saving";
			else _BankAccountType = "Checking";
			strToWrite.Append(_BankAccountType);
			strToWrite.Append("</CHECKACCOUNTTYPE>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<CHECKTYPE>");
			if(accountTypeCode == "B") strToWrite.Append("Business");
			else strToWrite.Append("Personal");
			strToWrite.Append("</CHECKTYPE>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<CHECKNAME>");
			strToWrite.Append(System.Security.SecurityElement.Escape(_AccountName));
			strToWrite.Append("</CHECKNAME>");
			strToWrite.Append("\r\n");
			if(m_Address!=null && m_Address.Length>0)
			{
				strToWrite.Append("<ADDRESS>");
				strToWrite.Append(System.Security.SecurityElement.Escape(m_Address));
				strToWrite.Append("</ADDRESS>");
				strToWrite.Append("\r\n");
			}
            if (m_ZipCode != null && m_ZipCode.Length > 0)
			{
				strToWrite.Append("<ZIP>");
				strToWrite.Append(m_ZipCode);
				strToWrite.Append("</ZIP>");
				strToWrite.Append("\r\n");
			}
			strToWrite.Append("<CLERK>");
			if(_BatchRequest) strToWrite.Append("SYSTEM");
			else strToWrite.Append(CSCurrentUser.GetInstance().CurrentUserName);
			strToWrite.Append("</CLERK>");
			strToWrite.Append("\r\n");
			strToWrite.Append("<RECEIPT>");
			strToWrite.Append(m_ReferenceNumber.ToString());
			strToWrite.Append("</RECEIPT>");
			strToWrite.Append("\r\n");
			strToWrite.Append("</TRANSACTION>");
			strToWrite.Append("\r\n");
			strToWrite.Append("</XCTRANSACTION>");
			
			prefix += ".TMP";
			m_FileWasPickedUp = false;
			try
			{
				using(StreamWriter outputFile = new StreamWriter(prefix.ToString()))
				{
					outputFile.WriteLine(strToWrite.ToString());
					outputFile.Close();
					File.Move(prefix, sendFileName);
					string tmpString;
					int i = 0;
					for(i =0;i<30;i++)
					{
						System.Threading.Thread.Sleep(1000);
						if(File.Exists(responseFileName))
						{
							m_FileWasPickedUp = true;
							using(StreamReader inputFile = new StreamReader(responseFileName.ToString(), System.Text.Encoding.ASCII))
							{
								while((tmpString = inputFile.ReadLine()) != null)
								{
									m_ResponseString += tmpString;
								}
								inputFile.Close();
								File.Delete(responseFileName);
							}
							break;
						}
					}
				}
			}
			catch(Exception exp)
			{
				m_ErrorMessage = exp.Message;
				return;
			}
			if(!m_FileWasPickedUp)
			{
				string strErrorMessage = "NFile was not picked up by XCharge server\nMake sure the Trans folder in XCharge points to\n";
				// Unlike the other timeout texts, this one names _TransFolder, the folder this
				// method actually used.
				strErrorMessage += _TransFolder;
				m_ResponseString = strErrorMessage;
				File.Delete(sendFileName);
			}
		}
	}
}
