/*
 * Keeps a list of records, each holding a type, a card number and a data string. The list is
 * loaded once from a comma-separated text file in the pictures directory, and every change is
 * written back to that file. One shared instance is built on first request, and building it reads
 * the whole file into memory, so later lookups, iteration and existence checks use the list only.
 * Inserts append one line to the file, while removals and renumbering copy each kept line to a
 * temporary file and then replace the original. GetFirstFir resets a cursor over the list, and
 * GetNextFir advances it and records the current card number and type.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Summary description for FirData.
	/// </summary>
	internal class FirData
	{
		/// <summary>
		/// One record; its fields are in the same order as the columns of a file line: type, card
		/// number, data.
		/// </summary>
		private struct _FirDataStruct
		{
			public string	type;
			public string	cardNumber;
			public string	firData;
		}

		private static FirData _FirDataInstance = null;

		/// <summary>
		/// Full path of the backing file; the constructor adds a slash when the directory lacks
		/// one, so a pictures directory "C:/pics" gives "C:/pics/FirData.txt".
		/// </summary>
		private string  _FirDataFile;

		/// <summary>
		/// In-memory copy of the records, in file order followed by any inserted since loading.
		/// </summary>
		private ArrayList _FirRecords = new ArrayList();

		/// <summary>
		/// Line buffer used by LoadFile, RemoveFir and ChangeCardNumber while they read the file.
		/// </summary>
		private string		_ThisLineOfData;

		private StreamReader streamReader = null;
		private StreamWriter streamWriter = null;

		/// <summary>
		/// Number of comma-separated columns a line must have to be loaded.
		/// </summary>
		private const int	_FiledsInFile = 3;

		private FirData()
		{
			_FirDataFile = CSGlobals.PicturesDir;
			if (!_FirDataFile.EndsWith("/")) _FirDataFile += "/";
			_FirDataFile += "FirData.txt";
			// The list is filled first, and then the cursor is placed at its start with card
			// number "0" and the member type.
			LoadFile();

			_CurrentRecord		= 0;
			_CurrentCardNumber	= "0";
			_CurrentIdType		= CSConstants.RECORD_TYPE_MEMBER;
		}

		public static FirData GetInstance()
		{
			if (_FirDataInstance == null)
			{
				_FirDataInstance = new FirData();
			}
			return _FirDataInstance;
		}

		/// <summary>
		/// Creates an empty file when none exists so the reader can open it, then reads every line.
		/// A line is kept only when splitting on commas gives exactly three parts: "M,1234,abc" is
		/// kept, but "M,1234" or "M,1234,a,b" is skipped, so data containing a comma is not loaded.
		/// An exception stops the loading and keeps the records read so far.
		/// </summary>
		private void LoadFile()
		{
			try
			{
				if (!File.Exists(_FirDataFile))
				{
					File.Create(_FirDataFile).Close();
				}

				streamReader = new StreamReader(_FirDataFile);

				_ThisLineOfData	= streamReader.ReadLine();
				while (_ThisLineOfData != null)
				{
					string[]	thisLine = new string[_FiledsInFile];
					thisLine = _ThisLineOfData.Split(new char[] {','} );
					if (thisLine.Length == _FiledsInFile)
					{
						_FirDataStruct	thisStruct			= new _FirDataStruct();
						thisStruct.type						= thisLine[0];
						thisStruct.cardNumber				= thisLine[1];
						thisStruct.firData					= thisLine[2];

						_FirRecords.Add(thisStruct);
					}
					_ThisLineOfData	= streamReader.ReadLine();
				}
			}
			catch (Exception e)
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
				return;
			}
			if (streamReader != null)
			{
				streamReader.Close();
			}
		}

		/// <summary>
		/// Cursor into the list; it is static, but the constructor is private and called only from
		/// GetInstance, so one instance uses it.
		/// </summary>
		private static int _CurrentRecord;

		private string	_CurrentCardNumber;
		public	string	CurrentCardNumber
		{
			get
			{
				return _CurrentCardNumber;
			}
		}
		private string	_CurrentIdType;
		public	string	CurrentIdType
		{
			get
			{
				return _CurrentIdType;
			}
		}

		/// <summary>
		/// Resets the cursor and returns the first record's data, or null when the list is empty.
		/// </summary>
		public	string	GetFirstFir()
		{
			_CurrentRecord = 0;
			return GetNextFir();
		}

		/// <summary>
		/// Returns null once the cursor passes the end, so callers loop until null.
		/// CurrentCardNumber and CurrentIdType change only when a record is returned, so after null
		/// they still describe the last record.
		/// </summary>
		public string GetNextFir()
		{
			// go to the next record in the data list and return the fir portion of the record
			try
			{
				if (_CurrentRecord < _FirRecords.Count)
				{
					_FirDataStruct	recordStruct = (_FirDataStruct)_FirRecords[_CurrentRecord];
					_CurrentRecord++;

					_CurrentCardNumber	= recordStruct.cardNumber; 
					_CurrentIdType		= recordStruct.type; 

					return recordStruct.firData;
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				return null;
			}
		}

		/// <summary>
		/// Adds the record to the list first, then appends "type,cardNumber,fir" to the file. An
		/// exception while writing is swallowed, which leaves the record in memory but not in the
		/// file.
		/// </summary>
		public void InsertFir(string fir, string cardNumber, string type)
		{
			try
			{
				_FirDataStruct	thisStruct = new _FirDataStruct();
				thisStruct.type						= type;
				thisStruct.cardNumber				= cardNumber;
				thisStruct.firData					= fir;
				_FirRecords.Add(thisStruct);

				streamWriter = new StreamWriter(_FirDataFile,true);

				StringBuilder	appendString = new StringBuilder();
				appendString.Append(type);
				appendString.Append(",");
				appendString.Append(cardNumber);
				appendString.Append(",");
				appendString.Append(fir);
				streamWriter.WriteLine(appendString);

				streamWriter.Close();
				streamWriter = null;
			}
			catch(Exception e)
			{
				string ee = e.Message;
			}
		}

		/// <summary>
		/// Removes matching records from the list, then copies the file to path plus "temp",
		/// skipping lines whose first column equals type and whose second equals cardNumber. The
		/// original is deleted before the move because File.Move fails when the destination exists.
		/// </summary>
		public void RemoveFir(string cardNumber, string type)
		{
			for (int index=0; index < _FirRecords.Count; index++)
			{
				_FirDataStruct	recordStruct = (_FirDataStruct)_FirRecords[index];
				if ((recordStruct.cardNumber.CompareTo(cardNumber) == 0) && (recordStruct.type.CompareTo(type) == 0)) _FirRecords.RemoveAt(index);
			}

			string[] thisLine				= new string[_FiledsInFile];
			string	tempFile				= _FirDataFile+"temp";

			// The temp writer is opened outside the try, so a failure to open it reaches the
			// caller.
			streamWriter = new StreamWriter(tempFile);
			try
			{
				streamReader = new StreamReader(_FirDataFile);

				//read them all in
				_ThisLineOfData	= streamReader.ReadLine();
				while (_ThisLineOfData != null)
				{
					thisLine = _ThisLineOfData.Split(new char[] {','} );
					// The file filter matches on card number and type, so only lines of the
					// requested type with this card number are dropped.
					if ((thisLine[1].CompareTo(cardNumber)!=0) || (thisLine[0].CompareTo(type)!=0)) streamWriter.WriteLine(_ThisLineOfData);
					_ThisLineOfData	= streamReader.ReadLine();
				}

				streamWriter.Close();
				streamWriter = null;
				streamReader.Close();
				streamReader = null;

				File.Delete(_FirDataFile);
				File.Move(tempFile,_FirDataFile);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Scans only the in-memory list, stopping at the first match; string.CompareTo compares
		/// using the current culture.
		/// </summary>
		public bool FirExists(string cardNumber, string type)
		{
			bool	exists = false;
			try
			{
				for (int index=0; index < _FirRecords.Count; index++)
				{
					_FirDataStruct	recordStruct = (_FirDataStruct)_FirRecords[index];
					if ((recordStruct.cardNumber.CompareTo(cardNumber) == 0) && (recordStruct.type.CompareTo(type) == 0))
					{
						exists = true;
						break;
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return exists;
		}

		/// <summary>
		/// Takes the first match of card number and type out of memory, rewrites the file without
		/// that card number of that type, then re-adds the template under the new number.
		/// </summary>
		public void ChangeCardNumber(string type, string cardNumber, string newCardNumber)
		{
			try
			{
				// If no record matches, fir stays null and InsertFir still adds a record under the
				// new number, written to the file with an empty data column.
				string	fir = null;

				for (int index=0; index < _FirRecords.Count; index++)
				{
					_FirDataStruct	recordStruct = (_FirDataStruct)_FirRecords[index];
					if ((recordStruct.cardNumber.CompareTo(cardNumber) == 0) && (recordStruct.type.CompareTo(type) == 0))
					{
						_FirRecords.RemoveAt(index);
						fir = recordStruct.firData;
						break;
					}
				}

				//read in the file, write it all to a temp file except the one to change, then replace old with new			
				string[] thisLine	= new string[_FiledsInFile];
				string	tempFile	= _FirDataFile+"temp";

				streamWriter		= new StreamWriter(tempFile);
				streamReader		= new StreamReader(_FirDataFile);

				//read them all in
				_ThisLineOfData	= streamReader.ReadLine();
				while (_ThisLineOfData != null)
				{
					thisLine = _ThisLineOfData.Split(new char[] {','} );
					// As in RemoveFir, every line with the old card number and this type is
					// dropped.
					if ((thisLine[1].CompareTo(cardNumber)!=0) || (thisLine[0].CompareTo(type)!=0)) streamWriter.WriteLine(_ThisLineOfData);
					_ThisLineOfData	= streamReader.ReadLine();
				}

				streamWriter.Close();
				streamWriter = null;
				streamReader.Close();
				streamReader = null;

				File.Delete(_FirDataFile);
				File.Move(tempFile,_FirDataFile);
				// Runs after the rewritten file is in place, so the new line is appended to it and
				// the record goes to the end of both the list and the file.
				InsertFir(fir,newCardNumber,type);
			}
			catch (Exception)
			{
			}
		}
	}
}
