/*
 * Writes an ACH payment file in the NACHA fixed-width layout, one line per record, under the
 * install directory. A caller sets the club, bank and file-date properties, then calls InitMembers
 * to open the writer and write the file and batch headers. For each payment it sets the customer
 * properties and calls PrintPpdRecord, may call PrintOffsetRecord, then calls
 * PrintBatchControlRecord and finally PrintFileControlRecord, which pads the last block and closes
 * the file. The entry methods share a running record count, entry hash and debit and credit
 * totals, and the two control records report them. The file always holds a single batch.
 */
using System;
using System.Text;
using System.IO;

namespace ElreRia
{
	/// <summary>
	/// Apart from RequiresOffsetRecord and ErrorMessage, every property is write-only and only
	/// stores its value in a private field. The record builders read those fields when they write a
	/// line, so a value set after a line is written does not change that line.
	/// </summary>
	class CSNacha
	{
		//Properties
		public string ReferenceCode
		{
			set{_ReferenceCode = value;}
		}
		public string DestinationBankRoutingNumber
		{
			set{_DestinationBankRoutingNumber = value;}
		}
		public string DestinationBankName
		{
			set{_DestinationBankName = value;}
		}
		public string ClubRoutingNumber
		{
			set{_ClubRoutingNumber = value;}
		}
		public string ClubBankName
		{
			set{_ClubBankName = value;}
		}
		public string ClubIdNumber
		{
			set{_ClubIdNumber = value;}
		}
		public string ClubAccountNumber
		{
			set{_ClubAccountNumber = value;}
		}
		public string ClubBusinessName
		{
			set{_ClubBusinessName = value;}
		}
		public string ClubName
		{
			set{_ClubName = value;}
		}
		/// <summary>
		/// This class only stores and returns this flag and never reads it itself, so the caller
		/// decides from it whether to call PrintOffsetRecord.
		/// </summary>
		public bool RequiresOffsetRecord
		{
			get{return _RequiresOffsetRecord;}
			set{_RequiresOffsetRecord = value;}
		}
		public string FileCreationDate
		{
			set{_FileCreationDate = value;}
		}
		public string FileCreationTime
		{
			set{_FileCreationTime = value;}
		}
		public string FileIdModifier
		{
			set{_FileIdModifier = value;}
		}
		/// <summary>
		/// Only InitMembers and PrintFileHeader set this. On a fresh instance, a null value after
		/// InitMembers means the file was opened and both headers were written.
		/// </summary>
		public string ErrorMessage
		{
			get{return _ErrorMessage;}
		}
		
		//Transaction info
		public string CustomersRoutingNumber
		{
			set{_CustomersRoutingNumber = value;}
		}
		public string CustomersAccountNumber
		{
			set{_CustomersAccountNumber = value;}
		}
		public string CustomersName
		{
			set{_CustomersName = value;}
		}
		/// <summary>
		/// The entry line gets this string exactly as given, and the debit total gets it parsed as
		/// a whole number. Its width therefore sets the columns of every field after it on the
		/// line.
		/// </summary>
		public string AmountOfTransaction
		{
			set{_AmountOfTransaction = value;}
		}
		public string ReferenceNumber
		{
			set{_ReferenceNumber = value;}
		}

		//Constructor
		public CSNacha()
		{
			// Single spaces instead of null let later Length, Trim and Pad calls run on club
			// fields the caller never sets.
			_DestinationBankRoutingNumber = " ";
			_DestinationBankName = " ";
			_ClubRoutingNumber = " ";
			_ClubBankName = " ";
			_ClubIdNumber = " ";
			_ClubAccountNumber = " ";
			_ClubBusinessName = " ";
			_ClubName = " ";
			_RequiresOffsetRecord = false;
			_TotalCredits = 0;
		}

		//Methods
		public void InitMembers()
		{
			// Failures are not thrown. Each one stores a message in ErrorMessage and returns,
			// possibly with no writer opened, and every later print call needs that writer, so the
			// caller checks ErrorMessage before going on.
			try
			{
				// Resetting the count makes the first entry of the new file get trace suffix
				// 000001.
				_RecordCount = 0;
			
				try
				{
					// The name joins the install directory, a slash if needed, "Nacha", the date,
					// the time, the modifier and ".txt", for example Nacha + YYMMDD + HHMM + A +
					// .txt. StreamWriter overwrites an existing file, so a second file in the same
					// minute needs a different modifier to keep the first.
					string fileName = CSGlobals.InstallDir;
					if (!(fileName.EndsWith("/")))
						fileName += "/";
					fileName += "Nacha";
					fileName += _FileCreationDate;
					fileName += _FileCreationTime;
					fileName += _FileIdModifier;
					fileName += ".txt";
					_FileName = fileName;
					_OutputFileWriter = new StreamWriter(_FileName);
				}
				catch (Exception exc)
				{
					_ErrorMessage = exc.Message;
					return;
				}

				//print the header
				if (!PrintFileHeader())
				{
					// PrintFileHeader sets its own message before it returns false, so this
					// generic text is used only when no message was set.
					if (_ErrorMessage == null)
						_ErrorMessage = "Error writing header record";
					return;
				}

				//print the batch header
				if (!PrintBatchHeader())
				{
					// PrintBatchHeader only ever returns true. An exception from it, such as a
					// routing number shorter than 8 characters, lands in the outer catch below
					// instead.
					if (_ErrorMessage == null)
						_ErrorMessage = "Error writing batch record";
					return;
				}
				
			}
			catch (Exception exc)
			{
				_ErrorMessage = exc.Message;
			}
		}
		/// <summary>
		/// Writes the type 1 line. The only check is that a club routing number is present. The
		/// record's ToString joins fields with no padding, so each value must already have its
		/// fixed width for the columns to line up.
		/// </summary>
		private bool PrintFileHeader()
		{			
			if (_ClubRoutingNumber == null || _ClubRoutingNumber.Length < 1)
			{
				_ErrorMessage = "Club routing number not found";
				return false;
			}

			// The destination field takes the club routing number untrimmed, while the later
			// records trim it. The origin id is right-justified to 10 characters, so "12345" gets
			// five leading spaces, and the business name is cut or padded to exactly 23.
			_FileHeaderRecord headerRecord = new _FileHeaderRecord();

			//Immediate Destination: Routing & Transit Number of ACH
			//Use the Club's bank routing number
			headerRecord.immediateDestination = _ClubRoutingNumber;

			//Immediate Origin: ID number of the Club (org)
			headerRecord.immediateOrigin = _ClubIdNumber.Trim().PadLeft(10, ' ');

			//File creation date, format YYMMDD
			headerRecord.fileCreationDate = _FileCreationDate;

            //File creation time, HHMM
            headerRecord.fileCreationTime = _FileCreationTime;

            //File Id Modifier, typically an A-Z, 0-9
            headerRecord.fileIdModifier = _FileIdModifier;

			//Immediate destination name
			headerRecord.immediateDestinationName = _DestinationBankName;

			//Immediate Origin name is the Business name of the club
			if (_ClubBusinessName.Length > 23)
				headerRecord.immediateOriginName = _ClubBusinessName.Substring(0, 23);
			else
				headerRecord.immediateOriginName = _ClubBusinessName.PadRight(23, ' ');

            // No code sets a default for the reference code, so it stays null unless the caller
            // sets it, and StringBuilder.Append then adds nothing.
            headerRecord.referenceCode = _ReferenceCode;

            _OutputFileWriter.WriteLine(headerRecord.ToString());
			return true;
		}
		/// <summary>
		/// Writes the type 5 line for the file's single batch. PadRight(16) and PadRight(10) only
		/// add spaces, so longer names or ids pass through at full length. The originating
		/// institution is the first 8 characters of the trimmed club routing number, so "123456789"
		/// gives "12345678", and both dates take the file creation date.
		/// </summary>
		private bool PrintBatchHeader()
		{
			_BatchHeaderRecord batchHeaderRecord = new _BatchHeaderRecord();

            //record type
            batchHeaderRecord.recordTypeCode = "5";

            //company name
            batchHeaderRecord.companyName = _ClubName.PadRight(16);


            //company identification
            batchHeaderRecord.companyIdentification = _ClubIdNumber.PadRight(10);

            //company descriptive date
            batchHeaderRecord.companyDescriptiveDate = _FileCreationDate;

            //effective entry date, todays date
			batchHeaderRecord.effectiveEntryDate = _FileCreationDate;

            //originating financial institution = the routing number 
            batchHeaderRecord.originatingFinancialInstitution = _ClubRoutingNumber.Trim().Substring(0, 8);

			_OutputFileWriter.WriteLine(batchHeaderRecord.ToString());
			return true;
		}
		/// <summary>
		/// Writes one debit entry from the current customer properties, then adds it to the running
		/// count, hash and debit total. A customer routing number that is not exactly 9 characters
		/// skips the entry silently, with no trace number and no totals. "C" selects transaction
		/// code 27, a checking debit, and any other value gives 37, a savings debit.
		/// </summary>
		public void PrintPpdRecord(string bankAcccountType)
		{
			//Is this an entry that can be sent?
			if(_CustomersRoutingNumber.Length != 9)
				return;

            //record type code
            ppdDetailRecord.recordType = "6";

            //transaction code 
            if (bankAcccountType.CompareTo("C") == 0)
                ppdDetailRecord.transactionCode = "27";
            else
                ppdDetailRecord.transactionCode = "37";

            //routing number of the customers bank
			ppdDetailRecord.receivingDfiIdentification = _CustomersRoutingNumber;
			
			//account number of the cusotmers bank
			ppdDetailRecord.dfiAccountNumber = _CustomersAccountNumber;

            //amount of the transaction
			ppdDetailRecord.amount = _AmountOfTransaction;

            //the PPD field is used for the Customers name
			ppdDetailRecord.individualName = _CustomersName;
			
			//the reference field is for our internal identification
			ppdDetailRecord.individualIdentificationNumber = _ReferenceNumber;
			
			//trace number
			_RecordCount++;
			// The trace number is the trimmed club routing number followed by the count padded to
			// 6 digits. With club routing "123456789", the third entry written gets
			// "123456789000003".
			string traceNumber = _RecordCount.ToString();
			traceNumber = traceNumber.PadLeft(6, '0');
			ppdDetailRecord.traceNumber = _ClubRoutingNumber.Trim();
			ppdDetailRecord.traceNumber += traceNumber;
			
			//write it the whole thing
			_OutputFileWriter.WriteLine(ppdDetailRecord.ToString());

			//keep track of the entry count
			//the entry hash is just the sum of the customers routing number	
			try
			{
                //take the first 8 chars of the customers routing num
                string tempString = _CustomersRoutingNumber.Substring(0, 8);
                // The first 8 digits of each receiving routing number are added, so "123456789"
                // adds 12345678. A non-numeric value throws and is skipped, which leaves the hash
                // unchanged even though the line was already written.
                int tempNum = Convert.ToInt32(tempString);
                _EntryHash += tempNum;
			}
			catch(Exception){}
			try
			{
				// A failed amount parse is ignored the same way, so that entry is in the file but
				// missing from the debit total and from the offset credit built from it.
				_TotalDebits += Convert.ToInt64(_AmountOfTransaction);
			}
			catch(Exception){}
		}
		/// <summary>
		/// Writes one balancing credit, transaction code 22, to the club's own account for the sum
		/// of all debits so far. It sets the credit total equal to the debit total, so it has to
		/// come after the last PrintPpdRecord and before the control records.
		/// </summary>
		public void PrintOffsetRecord()
		{
			_OffsetCreditRecord offsetRecord = new _OffsetCreditRecord();

            //record type code
            offsetRecord.recordTypeCode = "6";

            //transaction code = 22 for credit
            offsetRecord.transactionCode = "22";

            //routing number of the club's bank = receivingDfiIdentification
            offsetRecord.receivingDfiIdentification = _ClubRoutingNumber.Trim();

            //account number of the club's bank
            offsetRecord.dfiAccountNumber = _ClubAccountNumber;

			//amount of the transaction
			_TotalCredits = _TotalDebits;
			// The amount is zero-padded to 10 digits, so a total of 12500 becomes "0000012500".
			offsetRecord.amount = _TotalDebits.ToString().PadLeft(10, '0');
			
			//the ident number field is for identification purposes
            //truncate the club id number
			string tempString = _ClubIdNumber;
			// The id is cut or space-padded to exactly 15 characters, so "ABC" becomes "ABC" plus
			// 12 spaces. The name below is fixed at 22 characters, one fewer than in the file
			// header.
			if (tempString.Length > 15)
				tempString = tempString.Substring(0, 15);
			else if(tempString.Length < 15)
				tempString = tempString.PadRight(15, ' ');
			offsetRecord.individualIdentificationNumber = tempString;

			//the name field has the club name in it
			tempString = _ClubBusinessName;
			if (tempString.Length > 22)
				tempString = tempString.Substring(0, 22);
			else if(tempString.Length < 22)
				tempString = tempString.PadRight(22, ' ');
			offsetRecord.individualName = tempString;
		
			//trace number
			_RecordCount++;
			// The offset counts as an entry, so it takes the next trace number after the last
			// debit.
			string traceNumberTemp = _RecordCount.ToString();
			traceNumberTemp = traceNumberTemp.PadLeft(6, '0');
			offsetRecord.traceNumber = _ClubRoutingNumber.Trim();
			offsetRecord.traceNumber += traceNumberTemp;
			
			//write it the whole thing
			_OutputFileWriter.WriteLine(offsetRecord.ToString());

			//keep track of the entry count
			//the entry hash is just the sum of the customers routing number	
			try
			{
                //take the first 8 chars of the routing num
                string tempString2 = _ClubRoutingNumber.Trim().Substring(0, 8);
                // The club's own routing number goes into the hash too, because the offset is an
                // entry in the batch.
                int tempNum = Convert.ToInt32(tempString2);
				_EntryHash += tempNum;
			}
			catch(Exception){}
		}
		/// <summary>
		/// Writes the type 8 line from the totals the entry methods gathered. The hash keeps only
		/// its last 10 digits, so 12345678901 becomes "2345678901", and shorter values are
		/// zero-padded. The count is padded to 6 digits and both totals to 12.
		/// </summary>
		public void PrintBatchControlRecord()
		{	
			//get the entry has
			string entryTemp = _EntryHash.ToString();
			if(entryTemp.Length > 10)
				entryTemp = entryTemp.Substring(entryTemp.Length - 10);

			//fill it up
			_BatchControlRecord batchControlRecord = new _BatchControlRecord();
			batchControlRecord.entryAddendaCount = _RecordCount.ToString().PadLeft(6, '0');
			batchControlRecord.entryHash = entryTemp.PadLeft(10, '0');
			batchControlRecord.totalCreditAmount = _TotalCredits.ToString().PadLeft(12, '0');
			batchControlRecord.totalDebitAmount = _TotalDebits.ToString().PadLeft(12, '0');
			batchControlRecord.companyIdentification = _ClubIdNumber.PadRight(10);
			batchControlRecord.originatingFinancialInstitutionID = _ClubRoutingNumber.Trim().Substring(0, 8);
			_OutputFileWriter.WriteLine(batchControlRecord.ToString());
		}
		/// <summary>
		/// Writes the type 9 line, fills the last 10-line block with lines of nines, and closes the
		/// writer, so it must be the final call and no record can follow it.
		/// </summary>
		public void PrintFileControlRecord()
		{
			//fill it up
			_FileControlRecord fileControlRecord = new _FileControlRecord();
			// 4 covers the file header, batch header, batch control and file control lines.
			// _RecordCount already counts the offset entry when one was written.
			int blockCount = _RecordCount + 4;
			// With 3 entries there are 7 lines, so blockCount is 7 and numBlocks is 7 / 10 + 1 =
			// 1. With 6 entries there are 10 lines and numBlocks is 2.
			int numBlocks = blockCount / 10 + 1;
			fileControlRecord.blockCount = numBlocks.ToString().PadLeft(6, '0');
			fileControlRecord.entryAddendaCount = _RecordCount.ToString().PadLeft(8, '0');
			// As in the batch control, the hash keeps only its low 10 digits.
			fileControlRecord.entryHash = (_EntryHash % 10000000000L).ToString().PadLeft(10, '0');
			fileControlRecord.totalDebitAmount = _TotalDebits.ToString().PadLeft(12, '0');
			fileControlRecord.totalCreditAmount = _TotalCredits.ToString().PadLeft(12, '0');
			_OutputFileWriter.WriteLine(fileControlRecord.ToString());

			//print extra 9's
			string nines = "9999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999";
			// The filler count is 10 minus the remainder: 7 lines get 10 - 7 = 3 lines of nines,
			// and 10 lines get 10 - 0 = 10.
			blockCount %= 10;
			blockCount = 10 - blockCount;
			while(blockCount > 0)
			{
				_OutputFileWriter.WriteLine(nines);
				blockCount--;
			}
			
			// Closing flushes the buffered StreamWriter, and until this call the file on disk may
			// be incomplete.
			_OutputFileWriter.Close();
		}

		//Members
		private TextWriter _OutputFileWriter;
		private string _FileName;
        /// <summary>
        /// Counts entries written so far, offset included, and feeds the trace numbers and both
        /// control counts.
        /// </summary>
        private int _RecordCount;
        /// <summary>
        /// Held as a long so the sum of 8-digit prefixes can grow past int range before the control
        /// records cut it to 10 digits.
        /// </summary>
        private long _EntryHash;
        private long _TotalDebits;
        private long _TotalCredits;

		//Private info
		private string _ReferenceCode;
		private string _DestinationBankRoutingNumber;
		private string _DestinationBankName;
		private string _ClubRoutingNumber;
		private string _ClubBankName;
		private string _ClubIdNumber;
		private string _ClubAccountNumber;
		private string _ClubBusinessName;
		private string _ClubName;
		private bool _RequiresOffsetRecord;
		private string _FileCreationDate;
		private string _FileCreationTime;
		/// <summary>
		/// Defaults to "A" so the file name and header carry a modifier when the caller sets none.
		/// </summary>
		private string _FileIdModifier = "A";
		private string _ErrorMessage;

		//Transaction info
		private string _CustomersRoutingNumber;
		private string _CustomersAccountNumber;
		private string _CustomersName;
        /// <summary>
        /// PrintPpdRecord reuses this one instance on every call. Each call overwrites every
        /// variable field before writing, so nothing carries over between entries.
        /// </summary>
        private CSNacha._PpdDetailRecord ppdDetailRecord = new CSNacha._PpdDetailRecord();
        private string _AmountOfTransaction;
		private string _ReferenceNumber;

		class _FileHeaderRecord
		{
            public string recordTypeCode = "1";
            public string priorityCode = "01";
            public string immediateDestination;
			public string immediateOrigin;
			public string fileCreationDate;
			public string fileCreationTime;
			//file id modifier needs to be 'A' for all transactions for this file, them all 'B', etc.
            public string fileIdModifier = "A";
            /// <summary>
            /// These declare 94-character records in blocks of 10, the blocking factor that
            /// PrintFileControlRecord pads to.
            /// </summary>
            public string recordSize = "094";
            public string blockingFactor = "10";
            public string formatCode = "1";
            public string immediateDestinationName;
            public string immediateOriginName;
			public string referenceCode;
			
			//builder
			public override string ToString()
			{	
				StringBuilder sb = new StringBuilder();
				sb.Append(recordTypeCode);
				sb.Append(priorityCode);
				sb.Append(immediateDestination);
				sb.Append(immediateOrigin);
				sb.Append(fileCreationDate);
				sb.Append(fileCreationTime);
				sb.Append(fileIdModifier);
				sb.Append(recordSize);
				sb.Append(blockingFactor);
				sb.Append(formatCode);
				sb.Append(immediateDestinationName);
				sb.Append(immediateOriginName);
				sb.Append(referenceCode);

				return sb.ToString();
			}
		}

		class _BatchHeaderRecord
		{
            public string recordTypeCode = "5";
            public string serviceClassCode = "200";
            public string companyName;
            public string discretionaryData = "                    ";
            public string companyIdentification;
            public string standardEntry = "PPD";
            public string companyEntryDescription = " PAYMENT  ";
            public string companyDescriptiveDate;
            public string effectiveEntryDate;
            public string reserved = "   ";
            public string originatorStatusCode = "1";
			public string originatingFinancialInstitution;
			/// <summary>
			/// The batch number is fixed at 1, matching the single batch that the file control
			/// reports.
			/// </summary>
			public string batchNumber = "0000001";

			public override string ToString()
			{	
				StringBuilder sb = new StringBuilder();
				sb.Append(recordTypeCode);
				sb.Append(serviceClassCode);
				sb.Append(companyName);
				sb.Append(discretionaryData);
				sb.Append(companyIdentification);
				sb.Append(standardEntry);
				sb.Append(companyEntryDescription);
				sb.Append(companyDescriptiveDate);
				sb.Append(effectiveEntryDate);
				sb.Append(reserved);
				sb.Append(originatorStatusCode);
				sb.Append(originatingFinancialInstitution);
				sb.Append(batchNumber);
				return sb.ToString();
			}
		}

		class _PpdDetailRecord
		{
            public string recordType = "6";
            public string transactionCode;
            public string receivingDfiIdentification;
            public string dfiAccountNumber;
            public string amount;
            public string individualIdentificationNumber;
            public string individualName;
            public string discretionaryData = "  ";
            public string addendaRecordIndicator = "0";
            public string traceNumber = "000000000000000";

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(recordType);
				sb.Append(transactionCode);
				sb.Append(receivingDfiIdentification);
				sb.Append(dfiAccountNumber);
				sb.Append(amount);
				sb.Append(individualIdentificationNumber);
				sb.Append(individualName);
				sb.Append(discretionaryData);
				sb.Append(addendaRecordIndicator);
				sb.Append(traceNumber);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Uses the same field order as the detail record, with transaction code 22 preset.
		/// </summary>
		class _OffsetCreditRecord
		{
            public string recordTypeCode = "6";
            public string transactionCode = "22";
            public string receivingDfiIdentification;
            public string dfiAccountNumber;
            public string amount;
            public string individualIdentificationNumber;
            public string individualName;
            public string discretionaryData = "  ";
            public string addendaRecordIndicator = "0";
            public string traceNumber = "000000000000000";

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(recordTypeCode);
				sb.Append(transactionCode);
				sb.Append(receivingDfiIdentification);
				sb.Append(dfiAccountNumber);
				sb.Append(amount);
				sb.Append(individualIdentificationNumber);
				sb.Append(individualName);
				sb.Append(discretionaryData);
				sb.Append(addendaRecordIndicator);
				sb.Append(traceNumber);
                return sb.ToString();
			}
		}

		class _BatchControlRecord
		{
            public string recordTypeCode = "8";
            public string serviceClassCode = "200";
            public string entryAddendaCount;
            public string entryHash;            //sum of customers Routing number
            public string totalDebitAmount;     //sum of debits
			public string totalCreditAmount;	//sum of credits
            public string companyIdentification;
            public string messageAuthenticationCode = "                   ";
            public string reserved = "      ";
            public string originatingFinancialInstitutionID;
			public string batchNumber = "0000001";

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(recordTypeCode);
				sb.Append(serviceClassCode);
				sb.Append(entryAddendaCount);
				sb.Append(entryHash);
				sb.Append(totalDebitAmount);
				sb.Append(totalCreditAmount);
				sb.Append(companyIdentification);
				sb.Append(messageAuthenticationCode);
				sb.Append(reserved);
				sb.Append(originatingFinancialInstitutionID);
				sb.Append(batchNumber);
				return sb.ToString();
			}
		}

		class _FileControlRecord
		{
            public string recordTypeCode = "9";
            /// <summary>
            /// Fixed at 1 because this class writes only one batch per file.
            /// </summary>
            public string batchCount = "000001";
            public string blockCount;
            public string entryAddendaCount;
            public string entryHash;
            public string totalDebitAmount;
            public string totalCreditAmount;
            public string reserved = "                                       ";
			
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(recordTypeCode);
				sb.Append(batchCount);
				sb.Append(blockCount);
				sb.Append(entryAddendaCount);
				sb.Append(entryHash);
				sb.Append(totalDebitAmount);
				sb.Append(totalCreditAmount);
				sb.Append(reserved);
				return sb.ToString();
			}
		}
	}
}
