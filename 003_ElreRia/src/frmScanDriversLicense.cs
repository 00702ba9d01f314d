/*
 * Reads a driver's license through a hidden multiline text box that a scanner types into. It
 * parses the captured text into name, address, state, postal code, date of birth, gender and
 * license number, and shows the results in editable boxes. The first key press or text change
 * starts a three-second timer. Its tick copies the box text into _ScannedInfo and calls
 * ParseScannedInfo, which reads three-letter tagged data, or calls DoBarCodeScan for text starting
 * with '%'. DoBarCodeScan hands off to DoMagStripeScan when "?;" appears after the start. Many
 * short or truncated reads restart the timer so more input can arrive, and Continue copies the
 * edited boxes back into the fields behind the read-only properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Continue carries DialogResult.OK and Cancel carries DialogResult.Cancel, so a caller can
	/// tell the outcome. The public properties return only what the parsers or btnContinue_Click
	/// last assigned, and they are null before either runs.
	/// </summary>
	public class frmScanDriversLicense : System.Windows.Forms.Form
	{
		/// <summary>
		/// Snapshot of the hidden box taken at each tick; all three parsers index into this copy
		/// rather than the box.
		/// </summary>
		private string _ScannedInfo;
		/// <summary>
		/// Every tick stops it first, so it fires once per start; the parsers restart it when they
		/// need more input.
		/// </summary>
		private System.Windows.Forms.Timer driverLicenseScanTimer;
		/// <summary>
		/// Receives the scanner's keystrokes; its KeyDown and TextChanged handlers start the read
		/// timer.
		/// </summary>
		private System.Windows.Forms.TextBox txtBoxHidden;

		private string _FirstName;
		public string FirstName{ get{ return _FirstName; } }

		private string _MiddleInitial;
		public string MiddleInitial{ get{ return _MiddleInitial; } }

		private string _LastName;
		public string LastName{ get{ return _LastName; } }

		private string _AddressOne;
		public string AddressOne{ get{ return _AddressOne; } }

		private string _AddressTwo;
		public string AddressTwo{ get{ return _AddressTwo; } }

		private string _City;
		public string City{ get{ return _City; } }

		private string _State;
		public string State{ get{ return _State; } }

		private string _Zipcode;
		public string Zipcode{ get{ return _Zipcode; } }

		/// <summary>
		/// Appended to by the parsers; it is shown after a hyphen in txtZipCode only when it is
		/// longer than one character.
		/// </summary>
		private string _ZipPlusFour;
		public string ZipPlusFour{ get{ return _ZipPlusFour; } }

		/// <summary>
		/// Built as eight digits, year then month then day, where the parsers can reorder it;
		/// several paths fall back to "20000101" when digits are missing.
		/// </summary>
		private string _DateOfBirth;
		public string DateOfBirth{ get{ return _DateOfBirth; } }

		/// <summary>
		/// One character; the tick handler and DoBarCodeScan turn "M" or "1" into "M" and any other
		/// code into "F".
		/// </summary>
		private string _Gender;
		public string Gender{ get{ return _Gender; } }

		/// <summary>
		/// Filled only by the tagged-data path, from the text after its tag up to a space or line
		/// break.
		/// </summary>
		private string _DriversLicenseNumber;
		public string DriversLicenseNumber{ get{ return _DriversLicenseNumber; } }
		/// <summary>
		/// Lets the hidden box's handlers start the timer only on the first input of a read; the
		/// tick handler clears it before parsing.
		/// </summary>
		private bool _TimerStarted = false;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnTryAgain;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.TextBox txtAddressOne;
		private System.Windows.Forms.TextBox txtMiddleInitial;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtState;
		private System.Windows.Forms.TextBox txtZipCode;
		private System.Windows.Forms.TextBox txtDateOfBirth;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.Label lblMiddleInitial;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.Label lblAddressOne;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label lblZipCode;
		private System.Windows.Forms.Label lblDateOfBirth;
		private System.Windows.Forms.Label lblGender;
		private System.Windows.Forms.TextBox txtGender;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set to zero only in the constructor, so it counts every non-empty parse over the form's
		/// life, Try Again included. The fifth and later attempts stop at the problem message.
		/// </summary>
		private int	_Attempts;

		public frmScanDriversLicense()
		{
			// Focuses the hidden box so scanner keystrokes land there, then prepares the timer
			// without starting it.
			InitializeComponent();
			_Attempts = 0;
			txtBoxHidden.Focus();
			// setup timer
			driverLicenseScanTimer = new System.Windows.Forms.Timer();
			// Tick fires 3000 ms after Start, the window in which the scan must arrive before the
			// first parse.
			driverLicenseScanTimer.Interval = 3000;
			driverLicenseScanTimer.Tick += new EventHandler( driverLicenseScanTimer_Tick );
			_TimerStarted = false;

		}
		/// <summary>
		/// Starts the timer on the first key of a read. Later keys return early, so the window
		/// counts from the first input, not the last.
		/// </summary>
		private void txtBoxHidden_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( _TimerStarted )
				return;
			driverLicenseScanTimer.Start();
			_TimerStarted = true;
		}
		/// <summary>
		/// Same one-shot guard as KeyDown; it also catches text set without key events, such as the
		/// box being cleared by Try Again.
		/// </summary>
		private void txtBoxHidden_TextChanged(object sender, System.EventArgs e)
		{
			if( _TimerStarted )
				return;
			driverLicenseScanTimer.Start();
			_TimerStarted = true;
		}

		/// <summary>
		/// Stops any pending read so a tick can't overwrite the user's edits, then copies the boxes
		/// into the fields and closes. Date of birth and address two keep their parsed values.
		/// txtGender holds "Male" or "Female" after a parse, so its first character gives back "M"
		/// or "F". An empty box keeps the earlier gender.
		/// </summary>
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			driverLicenseScanTimer.Stop();
			// first
			_FirstName = txtFirstName.Text;
			// middle
			_MiddleInitial = txtMiddleInitial.Text;
			// last
			_LastName = txtLastName.Text;
			// address
			_AddressOne = txtAddressOne.Text;
			// city
			_City = txtCity.Text;
			// state
			_State = txtState.Text;
			// zipcode
			_Zipcode = txtZipCode.Text;
			// gender
			if( txtGender.Text != null && txtGender.Text.Length > 0 )
				_Gender = txtGender.Text[0].ToString();

			Close();
		}
		/// <summary>
		/// Runs one parse per tick. It stops the timer and clears the flag first, so the parsers'
		/// restarts and the input handlers can open a fresh window, then shows the parsed fields.
		/// </summary>
		private void driverLicenseScanTimer_Tick(object sender, System.EventArgs e)
		{

			driverLicenseScanTimer.Stop();
			_TimerStarted = false;		

			// Takes all the text typed since the first key, so a repeated tick reparses the longer
			// text from the start.
			_ScannedInfo = txtBoxHidden.Text;			
			ParseScannedInfo();
			// Boxes are filled even when the parse returned early, so they can show blanks from
			// the reset in ParseScannedInfo or values from an earlier read.
			txtFirstName.Text = _FirstName;
			txtMiddleInitial.Text = _MiddleInitial;
			txtLastName.Text = _LastName;
			txtAddressOne.Text = _AddressOne;
			txtCity.Text = _City;
			txtState.Text = _State;
			txtZipCode.Text = _Zipcode;
			// For example, Zipcode "12345" with ZipPlusFour "6789" displays as "12345-6789".
			if( _ZipPlusFour != null && _ZipPlusFour.Length>1)
			{
				txtZipCode.Text += "-";
				txtZipCode.Text += _ZipPlusFour;
			}
			if( _Gender != null && _Gender.Length > 0 )
			{
				// "M" or "1" counts as male and any other non-empty code as female. _Gender is
				// rewritten to the letter so the caller sees "M" or "F".
				if( _Gender.CompareTo("M") == 0 || _Gender.CompareTo("1") == 0 )
				{
					_Gender = "M";
					txtGender.Text = "Male";
				}
				else
				{
					_Gender = "F";
					txtGender.Text = "Female";
				}
			}
		}

		/// <summary>
		/// Finds three-letter tags with IndexOf and copies characters from just past each tag (tag
		/// index + 3). Each copy stops at a separator, a line break, a double space, a length cap,
		/// or the next field's tag index. IndexOf finds only the first occurrence, and a missing
		/// tag gives -1; checks such as &lt;= 0 treat index 0 as missing too. Exceptions are caught
		/// and shown in a message box.
		/// </summary>
		private void ParseScannedInfo()
		{
			try
			{
				// Empty text does not count as an attempt; the timer stays stopped until new input
				// starts it.
				if( _ScannedInfo == null || _ScannedInfo.Length <= 0 )
					return;
				// Counted before the length check, so short reads that restart the timer below use
				// up attempts too.
				_Attempts++;
				if( _Attempts >= 5 )
				{
					MessageBox.Show( "There was a problem reading this license" );
					driverLicenseScanTimer.Stop();
					return;
				}

				char	c = ' ';
				bool	lastWasSpace = false;
				bool	secondInRowSpace = false;
			
				// Cleared before the layout checks, so an early return below leaves these blank
				// for the tick handler to show.
				_FirstName			= "";
				_LastName			= "";
				_MiddleInitial		= "";
				_AddressOne			= "";
				_AddressTwo			= "";
				_City				= "";
				_State				= "";
				_Zipcode			= "";
				_DateOfBirth		= "";
				_Gender				= "";
				// Name separator for the DAA layout. The first '@' or ',' after the tag sets it
				// and ends the last name, and the first name then runs to the next one of that
				// kind.
				char	sep = '@';
				// Defaults to the text length, so address one is bounded by the text; only the
				// alternate tag set makes it a tag index.
				int		addressEnd = _ScannedInfo.Length;
				int		lastNameStart;
				int		lastNameEnd;
				int		firstNameStart;
				int		firstNameEnd;
				int		customerIdStart;
				int		midInitialStart;
				int		backCardCode;
				int		addressStart;
				int		cityStart;
				int		stateStart;
				int		zipStart;
				int		genderStart;
				int		dobStart;
				int		expireStart;

				//get references
				lastNameStart = _ScannedInfo.IndexOf("DAA");
				// In the layout without DAA, the last name is read from just past this tag,
				// despite the variable's name; DCS stands in only when DAA and DAB are both
				// missing.
				lastNameEnd = _ScannedInfo.IndexOf("DAB");
				// Used only as an upper bound on the last-name loop; set to firstNameEnd when DDE
				// is missing.
				expireStart = _ScannedInfo.IndexOf( "DDE" );
				if( lastNameStart < 0 && lastNameEnd < 0 ) 
					lastNameEnd = _ScannedInfo.IndexOf( "DCS" );
				// The first name is read from just past firstNameEnd's tag up to firstNameStart's
				// position.
				firstNameStart = _ScannedInfo.IndexOf("DDF");
				firstNameEnd = _ScannedInfo.IndexOf("DAC");
				if( firstNameEnd < 0 ) 
					firstNameEnd = _ScannedInfo.IndexOf( "DCT" );
				midInitialStart = _ScannedInfo.IndexOf("DCA");
				// Caps the first name when DDF is missing, and the character right after this tag
				// becomes the middle initial.
				backCardCode = _ScannedInfo.IndexOf("DAD");
				addressStart = _ScannedInfo.IndexOf( "DAG" );
				cityStart = _ScannedInfo.IndexOf( "DAI" );
				stateStart = _ScannedInfo.IndexOf( "DAJ" );
				zipStart = _ScannedInfo.IndexOf( "DAK" );
				dobStart = _ScannedInfo.IndexOf( "DBB" );
				genderStart = _ScannedInfo.IndexOf( "DBC" );

				//Michiegan addr line is different than everyone else's
				if( addressStart <= 0 )
				{
					// Taken when DAG is missing or at index 0; only this branch gives address one
					// an end tag and reads address two.
					addressStart = _ScannedInfo.IndexOf( "DAL" );
					addressEnd = _ScannedInfo.IndexOf( "DAM" );
					cityStart = _ScannedInfo.IndexOf( "DAN" );
					stateStart = _ScannedInfo.IndexOf( "DAO" );
					zipStart = _ScannedInfo.IndexOf( "DAP" );
				}

				//Michiegan customer Id is unique ID
				customerIdStart = _ScannedInfo.IndexOf( "DAQ" );



				//validate
				if( _ScannedInfo == null || _ScannedInfo.Length <= 25 )
				{
					//check if timer started
					if( _TimerStarted )
						driverLicenseScanTimer.Stop();
					// Text of 25 characters or fewer is treated as incomplete. The timer gets
					// another window, and the next tick reparses the longer text.
					driverLicenseScanTimer.Start();
					_TimerStarted = true;
					return;
				}

				//barcode scan
				if( _ScannedInfo[0].CompareTo( '%' ) == 0 )
				{
					// A leading '%' selects the delimited parsers; the tag positions found above
					// are not used on that path.
					DoBarCodeScan();
					return;
				}

			
				// DAA missing or at index 0 selects the layout with separate tags per name part.
				// If that layout's tags are also missing, names stay blank and parsing goes on
				// with the address.
				if( lastNameStart <= 0 )
				{				
					if( lastNameEnd > 0 )
					{
						lastNameEnd += 3;

						//get rest of name
						if( expireStart == -1 )
							expireStart = firstNameEnd;

						// Copies last-name characters up to the first-name tag, DDE or a line
						// break; "...DABDOE\nDAC..." gives "DOE". Running past the end restarts
						// the timer and returns.
						for( ; lastNameEnd < firstNameEnd && lastNameEnd < expireStart; lastNameEnd++)
						{
							if( lastNameEnd >= _ScannedInfo.Length )
							{
								driverLicenseScanTimer.Start();
								_TimerStarted = true;
								return;
							}
							if( _ScannedInfo[lastNameEnd] == '\n' || _ScannedInfo[lastNameEnd] == '\r' )
							{
								break;
							}
							_LastName += _ScannedInfo[lastNameEnd].ToString();
						}
					
						// Line-break replacement and trimming run only for values over three
						// characters; shorter ones keep any padding. The same rule applies to
						// first name, address one and city.
						if( _LastName != null && _LastName.Length > 3 )
						{
							_LastName = _LastName.Replace( '\r', ' ' );
							_LastName = _LastName.Replace( '\n', ' ' );
							_LastName = _LastName.Trim();
						}

						//Get first name
						firstNameEnd+=3;
						// Without DDF, the first name ends at the backCardCode tag, or 16
						// characters after the first-name start when that tag is missing. It is
						// pulled in to DCA when DCA lies between. With the name starting at 40, no
						// DAD and DCA at 50, the end is 56, then 50.
						if( firstNameStart < 0 )
						{
							//at first name end find the next data element
							if( backCardCode == -1 )
								firstNameStart = firstNameEnd + 16;
							else
								firstNameStart = backCardCode;
							//to closer to middle initial? then it is the smalled member
							if( midInitialStart > firstNameEnd && midInitialStart < firstNameStart )
								firstNameStart = midInitialStart;
						}

						// The character is added before the line-break test, so a trailing '\r' or
						// '\n' stays unless the cleanup below runs. The length check stops the
						// name at 33 characters.
						for( ; firstNameEnd < firstNameStart; firstNameEnd++)
						{
							if( firstNameEnd >= _ScannedInfo.Length )
							{
								driverLicenseScanTimer.Start();
								_TimerStarted = true;
								return;
							}
							_FirstName += _ScannedInfo[firstNameEnd].ToString();
							if( _ScannedInfo[firstNameEnd] == '\n' || _ScannedInfo[firstNameEnd] == '\r' )
							{
								break;
							}
							if( _FirstName.Length > 32 )
							{
								break;
							}
						}
				
						if( _FirstName != null && _FirstName.Length > 3 )
						{
							_FirstName = _FirstName.Replace( '\r', ' ' );
							_FirstName = _FirstName.Replace( '\n', ' ' );
							_FirstName = _FirstName.Trim();
						}
				
						//get middle init
						if( backCardCode > 0 )
							_MiddleInitial += _ScannedInfo[backCardCode+3].ToString();			
					}

				}
				else
				{				
					// "DAADOE,JOHN,Q" gives last name "DOE", sep ',', first name "JOHN" and middle
					// initial "Q". Both loops stop on reaching addressStart, so a missing address
					// tag (-1) stops them at once.
					lastNameStart += 3;
					for( ; lastNameStart < _ScannedInfo.Length; lastNameStart++ )
					{					
						c = _ScannedInfo[lastNameStart];
						if( c == '@' ) sep = '@';
						if( c == ',' ) sep = ',';
						if( c == sep )
						{
							break;
						}		
						if( lastNameStart >= addressStart )
						{
							break;
						}		
						_LastName += c.ToString();
					}
					lastNameStart++;

					// break on seperator character
					for( ; lastNameStart < _ScannedInfo.Length; lastNameStart++ )
					{					
						c = _ScannedInfo[lastNameStart];
						if( c == sep )
						{
							break;
						}		
						if( lastNameStart >= addressStart )
						{
							_FirstName = _FirstName.Trim();
							break;
						}
						_FirstName += c.ToString();
					}
					lastNameStart++;
					if( lastNameStart < _ScannedInfo.Length )
						_MiddleInitial = _ScannedInfo[lastNameStart].ToString();

				}

				// Address one stops at a double space, at addressEnd or at the city tag. The first
				// space of a pair is kept and the second is not; trimming removes the kept one for
				// values over three characters.
				addressStart += 3;
				for( ; addressStart < _ScannedInfo.Length; addressStart++ )
				{
					c = _ScannedInfo[addressStart];
					//break on double space
					if( c == ' ' )
					{
						if( lastWasSpace )
						{
							break;
						}
						else
						{
							lastWasSpace = true;
						}
					}
					else
					{
						lastWasSpace = false;
					}
					// break if end of address is specified
					if( addressEnd > 0 )
						if( addressStart >= addressEnd )
						{
							break;
						}
					if( addressStart >= cityStart )
					{
						break;
					}
					_AddressOne += c.ToString();
				}
				if( _AddressOne != null && _AddressOne.Length > 3 )
				{
					_AddressOne = _AddressOne.Replace( '\r', ' ' );
					_AddressOne = _AddressOne.Replace( '\n', ' ' );
					_AddressOne = _AddressOne.Trim();
				}
		
				// get address part 2 if enabled
				if( addressEnd > 0 )
				{
					// With the default length, addressEnd + 3 lies past the end and nothing is
					// read; a missing DAM (-1) skips this block.
					addressEnd += 3;
					// Here three spaces in a row end the read, not two, and lastWasSpace carries
					// over from address one. The read also stops at the city tag, and the value is
					// not trimmed.
					for( ; addressEnd < _ScannedInfo.Length; addressEnd++ )
					{
						c = _ScannedInfo[addressEnd];
						//break on double space
						if( c == ' ' )
						{
							if( lastWasSpace )
							{
								if( secondInRowSpace )
								{
									break;
								}
								secondInRowSpace = true;
							}
							else
							{
								lastWasSpace = true;
							}
						}
						else
						{
							lastWasSpace = false;
							secondInRowSpace = false;
						}
						if( addressEnd >= cityStart )
						{
							break;
						}

						_AddressTwo += c.ToString();
					}
				}

				// City uses the double-space rule again, with lastWasSpace carried over from the
				// address loops, and stops at the state tag.
				cityStart += 3;
				for( ; cityStart < _ScannedInfo.Length; cityStart++ )
				{
					c = _ScannedInfo[cityStart];
					//break on double space
					if( c == ' ' )
					{
						if( lastWasSpace )
						{
								break;
						}
						else
						{
								lastWasSpace = true;
						}
					}
					else
					{
							lastWasSpace = false;
					}
					if( cityStart >= stateStart )
					{
						break;
					}
					_City += c.ToString();
				}
				if( _City != null && _City.Length > 3 )
				{
					_City = _City.Replace( '\r', ' ' );
					_City = _City.Replace( '\n', ' ' );
					_City = _City.Trim();
				}

				// State takes at most two characters and stops early at a space.
				stateStart += 3;
				for( ; stateStart < _ScannedInfo.Length; stateStart++ )
				{
					c = _ScannedInfo[stateStart];
					// 2 letter states
					if( c == ' ' )
					{
						break;
					}
					if( _State.Length >= 2 )
					{
						break;
					}
					_State += c.ToString();
				}


				// Reads five characters. A '-' right after the fifth triggers reading four more as
				// ZipPlusFour, so "12345-6789" gives "12345" and "6789". A space ends the read
				// earlier.
				zipStart += 3;
				for( ; zipStart < _ScannedInfo.Length; zipStart++ )
				{
					c = _ScannedInfo[zipStart];
					if( c == ' ' )
					{
						break;
					}
					_Zipcode += c.ToString();
					if( _Zipcode.Length > 4 )
					{
						zipStart++;
						if( _ScannedInfo[zipStart] == '-' )
						{
							zipStart++;
							for( int i=0; i<4; i++ )
							{
								_ZipPlusFour += _ScannedInfo[zipStart++].ToString();
							}
						}
						break;
					}
				}
				// drivers license
				if( customerIdStart > 0 )
				{
					// drivers license
					customerIdStart += 3;
					// The license number is the text after the tag, up to a space or line break.
					for( ; customerIdStart < _ScannedInfo.Length; customerIdStart++ )
					{
						c = _ScannedInfo[customerIdStart];
						// break on space
						if( c == ' ' )
						{
							break;
						}
						if( c == '\n' || c == '\r' )
						{
							break;
						}
						_DriversLicenseNumber += c.ToString();
					}
				}

	            // get dob
	            if (dobStart > 0)
	            {
	                // Collects the first eight digits after the tag and skips other characters, so
	                // "DBB01/15/1980" gives "01151980"; the box shows the digits as they
	                // accumulate.
	                dobStart += 3;
	                while (dobStart < _ScannedInfo.Length)
	                {
	                    c = _ScannedInfo[dobStart];
	                    if (!char.IsDigit(c))
	                    {
	                        if (_DateOfBirth.Length >= 8)
	                        {
	                            break;
	                        }
	                    }
	                    else
	                    {
	                        _DateOfBirth += c.ToString();
	                        txtDateOfBirth.Text = _DateOfBirth;
	                        if (_DateOfBirth.Length >= 8)
	                            break;
	                    }
	                    dobStart++;

	                }
	                // Fewer than eight digits fall back to "20000101", while the box keeps the
	                // partial digits from the loop.
	                if (_DateOfBirth.Length < 8)
	                    _DateOfBirth = "20000101";
	                else
	                {
	                    // A leading four-digit value under 1900 means the year comes last.
	                    // "01151980" becomes "19800115", and since 01 is not over 12 the order is
	                    // kept. When the first pair exceeds 12 it is taken as the day and swapped,
	                    // so "15011980" also gives "19800115".
	                    try
	                    {
	                        // check of yyyymmdd format
	                        if (Convert.ToInt32(_DateOfBirth.Substring(0, 4)) < 1900)
	                        {
	                            String newDate;
	                            string part1;
	                            string part2;
	                            string part3;

	                            part1 = _DateOfBirth.Substring(4, 4);
	                            part2 = _DateOfBirth.Substring(0, 2);
	                            part3 = _DateOfBirth.Substring(2, 2);

	                            if (Convert.ToInt32(part2) > 12)
	                            {
	                                newDate = part1 + part3 + part2;
	                            }
	                            else
	                            {
	                                newDate = part1 + part2 + part3;
	                            }
	                            _DateOfBirth = newDate;
	                        }
	                    }
	                    catch (Exception )
	                    {
	                        // Digits that don't convert fall back to the same default date.
	                        _DateOfBirth = "20000101";
	                    }
	                    try 	// you may not have enough digits in DOB
	                    {
	                        // Any exception from CSUtilities.FormatDate leaves the box with the
	                        // raw digits.
	                        if (_DateOfBirth != null && _DateOfBirth.Length > 0)
	                            txtDateOfBirth.Text = CSUtilities.FormatDate(_DateOfBirth);
	                    }
	                    catch (Exception )
	                    {
	                    }
	                }
	            }
				// gender
				if( genderStart > 0 )
				{
					// Gender is the one character after DBC, kept as found here; the tick handler
					// maps it to "M" or "F".
					genderStart += 3;
					if( _ScannedInfo.Length > genderStart )
						_Gender = _ScannedInfo[genderStart].ToString();
				}
			}
			catch( Exception ex )
			{
				// Fields keep whatever was filled before the exception, and the timer is not
				// restarted here.
				MessageBox.Show( ex.Message );
			}
		}

		/// <summary>
		/// Reads '%'-led text in which '^' delimits fields: state, city, a '$'-split name and an
		/// address. It then walks to '?' and '=' for the date digits, and past the next '?' for
		/// postal code and gender. After the main try, the date and field boxes are refreshed even
		/// after an exception or DoMagStripeScan, but the early-return paths skip that refresh.
		/// </summary>
		private void DoBarCodeScan()
		{
			try
			{
				int idPosition = 0;
				int tempInt;
				// "?;" after the first character marks the variant handled by DoMagStripeScan.
				idPosition = _ScannedInfo.IndexOf("?;");
				// magnetic stripe
				if( idPosition > 0 )
				{
					DoMagStripeScan();					
				}
				else
				{
					// actual barcode
					idPosition = 0;

					// "%XXCITY^..." gives State "XX" and, from index 3, City "CITY".
					if( _ScannedInfo.Length >= 3 )
						_State = _ScannedInfo.Substring( 1, 2 );
					else
						return;

					idPosition += 3;
					while (_ScannedInfo[idPosition] != '^')
					{
						if( idPosition >= _ScannedInfo.Length )
							break;
						_City += _ScannedInfo[idPosition++].ToString();
					}
					idPosition++;
					if( idPosition >= _ScannedInfo.Length )
					{
						if( _TimerStarted )
							driverLicenseScanTimer.Stop();
						driverLicenseScanTimer.Start();
						_TimerStarted = true;
						return;
					}
				
					// The name runs to the next '^' and is split on '$' into last, first and
					// middle, so "DOE$JOHN$Q" gives "DOE", "JOHN" and "Q".
					string	name = "";
					while (_ScannedInfo[idPosition] != '^')
					{
						name += _ScannedInfo[idPosition++].ToString();
						if( idPosition >= _ScannedInfo.Length )
							break;
					}

					string[] nameComps = name.Split( new char[] {'$'} );
					if( nameComps.Length == 0 )
						nameComps = name.Split( new char[] { ',' } );
					if( nameComps.Length == 0 )
					{
						if( _TimerStarted )
							driverLicenseScanTimer.Stop();
						driverLicenseScanTimer.Start();
						_TimerStarted = true;
						return;
					}

					_LastName = nameComps[0];
					if( nameComps.Length > 1 )
						_FirstName = nameComps[1];
					if( nameComps.Length > 2 )
						_MiddleInitial = nameComps[2];

					// Steps past the '^' that ended the name, so the address starts on its first
					// character.
					idPosition++;

	                // added b/c of ventura cty magnetic stripe is much diffeent 07/24/2007
					while (_ScannedInfo[idPosition] != '^')
					{
	                    _AddressOne += _ScannedInfo[idPosition++].ToString();
	                    if (idPosition >= _ScannedInfo.Length)
	                    {
	                        if (_TimerStarted)
	                            driverLicenseScanTimer.Stop();
	                        driverLicenseScanTimer.Start();
	                        _TimerStarted = true;
	                        return;
	                    }
					}

	                // Skips to the next '?'; running off the end sets the default date and leaves
	                // idPosition at the text length.
	                while (_ScannedInfo[idPosition] != '?')
	                {
	                    idPosition++;
	                    if (idPosition >= _ScannedInfo.Length)
	                    {
	                        // late add because some guys put DOB as 00000000
	                        _DateOfBirth = "20000101";
	                        break;
	                    }
	                }

					// Finds the next '=' and moves three characters past it to the date digits.
					while (_ScannedInfo[idPosition] != '=')
					{
						if( idPosition >= _ScannedInfo.Length )
						{
							if( _TimerStarted )
								driverLicenseScanTimer.Stop();
							driverLicenseScanTimer.Start();
							_TimerStarted = true;
							return;
						}
						idPosition++;
					}
					idPosition += 3;
					if( idPosition >= _ScannedInfo.Length )
					{
						if( _TimerStarted )
							driverLicenseScanTimer.Stop();
						driverLicenseScanTimer.Start();
						_TimerStarted = true;
						return;
					}

					// Reads 2, 4, 2 and 2 characters, and the date is the four-character group
					// plus the next two plus the last two. "2519800115" gives "19800115". If the
					// middle pair is "99", it is replaced by the first pair.
					string		firstTwo = _ScannedInfo[idPosition].ToString() + _ScannedInfo[idPosition+1].ToString();
					idPosition+=2;
					string		lastTwo = "";
					string		middleTwo = "";
					string		yearTwo = "";

					tempInt = 0;
					for( ; tempInt < 4; tempInt++ )
					{
						if( idPosition >= _ScannedInfo.Length )
						{
							if( _TimerStarted )
								driverLicenseScanTimer.Stop();
							driverLicenseScanTimer.Start();
							_TimerStarted = true;
							return;
						}
						lastTwo += _ScannedInfo[idPosition++].ToString();
					}
					tempInt = 0;
					for( ; tempInt < 2; tempInt++ )
					{
						if( idPosition >= _ScannedInfo.Length )
						{
							if( _TimerStarted )
								driverLicenseScanTimer.Stop();
							driverLicenseScanTimer.Start();
							_TimerStarted = true;
							return;
						}
						middleTwo += _ScannedInfo[idPosition++].ToString();
					}
					tempInt = 0;
					for( ; tempInt < 2; tempInt++ )
					{
						if( idPosition >= _ScannedInfo.Length )
						{
							ResetTimer();
							return;
						}
						yearTwo += _ScannedInfo[idPosition++].ToString();
					}
					// if bday is 1999 then it came out as 9999, last  two are year
					if( middleTwo.CompareTo("99") == 0 )
						middleTwo = firstTwo;
					_DateOfBirth = lastTwo + middleTwo + yearTwo;

	                // Seeks the next '?'; reaching the end sets default date, gender and postal
	                // code.
	                while (_ScannedInfo[idPosition] != '?')
	                {
	                    idPosition++;
	                    if (idPosition >= _ScannedInfo.Length)
	                    {
	                        // late add because some guys put DOB as 00000000
	                        _DateOfBirth = "20000101";
	                        _Gender = "M";
	                        _Zipcode = "55555";
	                        break;
	                    }
	                }
					// After the '?', three characters are skipped, five postal digits and four
					// extension digits are read, and gender is the character 18 past the
					// extension. Running out of text during the postal read restarts the timer.
					idPosition++;

					// if not end then look for zip,gender
					if( (idPosition < _ScannedInfo.Length) && (_ScannedInfo.Length + 10 > idPosition) )
					{
						// skip state -- already got it
						idPosition += 3;
						tempInt = 0;
						for( ; tempInt < 5; tempInt++ )
						{
							_Zipcode += _ScannedInfo[idPosition++].ToString();
							if( idPosition >= _ScannedInfo.Length )
							{
								if( _TimerStarted )
									driverLicenseScanTimer.Stop();
								driverLicenseScanTimer.Start();
								_TimerStarted = true;
								return;
							}
						}
						tempInt = 0;
						for( ; tempInt < 4; tempInt++ )
						{
							_ZipPlusFour += _ScannedInfo[idPosition++].ToString();
							if( idPosition >= _ScannedInfo.Length )
							{
								if( _TimerStarted )
									driverLicenseScanTimer.Stop();
								driverLicenseScanTimer.Start();
								_TimerStarted = true;
								return;
							}
						}
					
						// now get gender
						idPosition += 18;
						if( idPosition < _ScannedInfo.Length )
						{
							_Gender = _ScannedInfo[idPosition].ToString();
							if( _Gender.CompareTo("M") == 0 || _Gender.CompareTo("1") == 0 )
							{
								_Gender = "M";
								txtGender.Text = "Male";
							}
							else
							{
								_Gender = "F";
								txtGender.Text = "Female";
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message );
			}
			try
			{
				// Gets the date as built, which can be empty when no date was found; any exception
				// leaves the box unchanged.
				txtDateOfBirth.Text = CSUtilities.FormatDate( _DateOfBirth );
			}
			catch( Exception )
			{
			}
			try
			{

				// The tick handler writes these boxes again right after this method returns.
				txtFirstName.Text = _FirstName;
				txtMiddleInitial.Text = _MiddleInitial;
				txtLastName.Text = _LastName;
				txtAddressOne.Text = _AddressOne;
					txtCity.Text = _City;
				txtState.Text = _State;
				txtZipCode.Text = _Zipcode;
				if( _ZipPlusFour != null && _ZipPlusFour.Length > 1 )
				{
					txtZipCode.Text += "-";
					txtZipCode.Text += _ZipPlusFour;
				}
			}
			catch( Exception )
			{
				
			}

		}
		/// <summary>
		/// Reads the "?;" variant: the state is the two characters after '%', and the city runs to
		/// '^' or a 14-character cap. Last name, first name, an optional middle initial and one or
		/// two address lines follow, delimited by '$' or '^'. The date comes from digits after the
		/// first '=', and postal code and gender from fixed offsets after "?%". Short or truncated
		/// text restarts the timer through ResetTimer.
		/// </summary>
		private void DoMagStripeScan()
		{
			char	c = ' ';
			if( _ScannedInfo.Length > 3 )
				_State = _ScannedInfo.Substring( 1, 2 );
			else
			{
				ResetTimer();
				return;
			}

			int idPosition = 3;
			// Text of 16 characters or fewer is treated as incomplete.
			if( _ScannedInfo.Length > 16 )
			{
				for( ; idPosition < _ScannedInfo.Length; idPosition++ )
				{
					c = _ScannedInfo[idPosition];
					if( c == '^' )
					{
						break;
					}
					if( idPosition > 16 )
						break;
					_City += c.ToString();
				}
			}
			else
			{
				ResetTimer();
				return;
			}
			// Skips to the '$' or '^' after the city, passing over any city characters beyond the
			// cap.
			while( idPosition < _ScannedInfo.Length )
			{
				c = _ScannedInfo[idPosition];
				if( c == '$' )
				{
					break;
				}
				if( c == '^' )
				{
					break;
				}
				idPosition++;
			}
			if( idPosition >= _ScannedInfo.Length )
			{
				ResetTimer();
				return;
			}
			// The last name runs from after that delimiter to the next '$' or '^'; the first name
			// follows the same way.
			idPosition++;
			while( idPosition < _ScannedInfo.Length )
			{
				c = _ScannedInfo[idPosition];
				if( c == '$' )
				{
					break;
				}
				if( c == '^' )
				{
					break;
				}
				_LastName += c.ToString();
				idPosition++;
			}
			idPosition++;
			while( idPosition < _ScannedInfo.Length )
			{
				c = _ScannedInfo[idPosition];
				if( c == '$' )
				{
					break;
				}
				if( c == '^' )
				{
					break;
				}
				_FirstName += c.ToString();
				idPosition++;
			}
			
			// c holds the delimiter that ended the first name. '^' means no middle initial, and
			// '$' means the next character is the initial, with the rest up to '^' skipped.
			if( c == '^' )
			{
				// no middle init
			}
			else
			{
				idPosition++;
				if( idPosition >= _ScannedInfo.Length )
				{
					ResetTimer();
					return;
				}
				_MiddleInitial = _ScannedInfo[idPosition].ToString();
				while( idPosition < _ScannedInfo.Length )
				{
					c = _ScannedInfo[idPosition];
					if( c == '^' )
					{
						break;
					}
					idPosition++;
				}
			}
			// Address one runs to '$' or '^'; a '$' means a second line follows, read up to the
			// next '^' or '$'.
			idPosition++;
			while( idPosition < _ScannedInfo.Length )
			{
				c = _ScannedInfo[idPosition];
				if( c == '$' )
				{
					break;
				}
				if( c == '^' )
				{
					break;
				}
				_AddressOne += c.ToString();
				idPosition++;
			}
			if( c == '$' )
			{
				idPosition++;
				while( idPosition < _ScannedInfo.Length )
				{
					c = _ScannedInfo[idPosition];
					if( c == '^' )
					{
						break;
					}
					if( c == '$' )
					{
						break;
					}
					_AddressTwo += c.ToString();
					idPosition++;
				}
			}

			// After the first '=', groups of 2, 2, 4, 2 and 2 characters are read, and the date is
			// the four-character group, then month, then day. "=251219800115" gives "19800115". A
			// month of "99" takes the second pair instead, so "=251219809915" gives "19801215".
			idPosition = _ScannedInfo.IndexOf('=');
			if( idPosition > 0 )
			{
				idPosition++;
				string		yearString = "";
				string		monthString = "";
				string		dateString = "";
				int			tmpCount = 0;
				string		firstTwo = "";
				string		secondTwo = "";
				tmpCount = 0;
				for( ; tmpCount < 2; tmpCount++ )
				{
					if( idPosition >= _ScannedInfo.Length )
					{
						ResetTimer();
						return;
					}
					firstTwo += _ScannedInfo[idPosition++].ToString();
				}
				tmpCount = 0;
				for( ; tmpCount < 2; tmpCount++ )
				{
					if( idPosition >= _ScannedInfo.Length )
					{
						ResetTimer();
						return;
					}
					secondTwo += _ScannedInfo[idPosition++].ToString();
				}

				tmpCount = 0;
				for( ; tmpCount < 4; tmpCount++ )
				{
					if( idPosition >= _ScannedInfo.Length )
					{
						ResetTimer();
						return;
					}
					yearString += _ScannedInfo[idPosition++].ToString();
				}
				tmpCount = 0;
				for( ; tmpCount < 2; tmpCount++ )
				{
					if( idPosition >= _ScannedInfo.Length )
					{
						ResetTimer();
						return;
					}
					monthString += _ScannedInfo[idPosition++].ToString();
				}
				tmpCount = 0;
				for( ; tmpCount < 2; tmpCount++ )
				{
					if( idPosition >= _ScannedInfo.Length )
					{
						ResetTimer();
						return;
					}
					dateString += _ScannedInfo[idPosition++].ToString();
				}
				// if bday is 1999 then it came out as 9999, last  two are year
				if( monthString.CompareTo("99") == 0 )
					monthString = secondTwo;
				_DateOfBirth = yearString + monthString + dateString;
			}

			idPosition = _ScannedInfo.IndexOf("?%");
			if( idPosition > 0 )
			{
				// Postal code starts four characters past "?%". Up to nine characters are read,
				// the first five as Zipcode and the rest as ZipPlusFour, stopping at a space.
				// Gender is 18 characters past where that read stopped.
				idPosition += 4;
				for( int i=0; i<9; i++ )
				{
					c = _ScannedInfo[idPosition];
					if( c == ' ' )
					{
						break;
					}
					if( i < 5 )
						_Zipcode += c.ToString();
					else
						_ZipPlusFour += c.ToString();
					idPosition++;
				}
				idPosition += 2;
				idPosition += 2;
				// before getting gender
				idPosition+=10;
				// count past expiration date
				idPosition += 4;
				if( (idPosition < _ScannedInfo.Length) )
				{
					// Only "M" shows as male here, but the tick handler runs next and maps "1" to
					// male as well.
					_Gender = _ScannedInfo[idPosition].ToString();
					if( _Gender == "M" )
						txtGender.Text = "Male";
					else
						txtGender.Text = "Female";
				}
			}

		}
		/// <summary>
		/// Opens a new three-second window so more scanner input can arrive; stopping first makes
		/// the window count from now. DoMagStripeScan and one DoBarCodeScan path call it, and other
		/// paths repeat the same steps inline.
		/// </summary>
		private void ResetTimer()
		{
			if( _TimerStarted )
				driverLicenseScanTimer.Stop();
			driverLicenseScanTimer.Start();
			_TimerStarted = true;
			return;
		}
		private void btnTryAgain_Click(object sender, System.EventArgs e)
		{
			// Clearing the hidden box fires its TextChanged handler, which may start the timer.
			// The Stop and flag reset come after so the form ends idle. The date and gender boxes,
			// the backing fields and the attempt count are not cleared.
			txtBoxHidden.Text = "";
			txtFirstName.Text = "";
			txtMiddleInitial.Text = "";
			txtLastName.Text = "";
			txtAddressOne.Text = "";
			txtCity.Text = "";
			txtState.Text = "";
			txtZipCode.Text = "";
			driverLicenseScanTimer.Stop();
			_TimerStarted = false;
			txtBoxHidden.Focus();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanDriversLicense));
            this.txtBoxHidden = new System.Windows.Forms.TextBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnTryAgain = new System.Windows.Forms.Button();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtAddressOne = new System.Windows.Forms.TextBox();
            this.txtMiddleInitial = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.txtDateOfBirth = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblMiddleInitial = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblAddressOne = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblZipCode = new System.Windows.Forms.Label();
            this.lblDateOfBirth = new System.Windows.Forms.Label();
            this.lblGender = new System.Windows.Forms.Label();
            this.txtGender = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtBoxHidden
            // 
            this.txtBoxHidden.Location = new System.Drawing.Point(64, 37);
            this.txtBoxHidden.Multiline = true;
            this.txtBoxHidden.Name = "txtBoxHidden";
            this.txtBoxHidden.Size = new System.Drawing.Size(631, 60);
            this.txtBoxHidden.TabIndex = 0;
            this.txtBoxHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxHidden_KeyDown);
            this.txtBoxHidden.TextChanged += new System.EventHandler(this.txtBoxHidden_TextChanged);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(479, 245);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(138, 44);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.Location = new System.Drawing.Point(141, 245);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.Size = new System.Drawing.Size(138, 44);
            this.btnTryAgain.TabIndex = 2;
            this.btnTryAgain.Text = "Try Again";
            this.btnTryAgain.UseVisualStyleBackColor = true;
            this.btnTryAgain.Click += new System.EventHandler(this.btnTryAgain_Click);
            // 
            // txtFirstName
            // 
            this.txtFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFirstName.Location = new System.Drawing.Point(56, 139);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(179, 21);
            this.txtFirstName.TabIndex = 4;
            // 
            // txtLastName
            // 
            this.txtLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastName.Location = new System.Drawing.Point(277, 139);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(172, 21);
            this.txtLastName.TabIndex = 5;
            // 
            // txtAddressOne
            // 
            this.txtAddressOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddressOne.Location = new System.Drawing.Point(459, 139);
            this.txtAddressOne.Name = "txtAddressOne";
            this.txtAddressOne.Size = new System.Drawing.Size(237, 21);
            this.txtAddressOne.TabIndex = 6;
            // 
            // txtMiddleInitial
            // 
            this.txtMiddleInitial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMiddleInitial.Location = new System.Drawing.Point(243, 139);
            this.txtMiddleInitial.Name = "txtMiddleInitial";
            this.txtMiddleInitial.Size = new System.Drawing.Size(26, 21);
            this.txtMiddleInitial.TabIndex = 7;
            // 
            // txtCity
            // 
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCity.Location = new System.Drawing.Point(56, 185);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(179, 21);
            this.txtCity.TabIndex = 8;
            // 
            // txtState
            // 
            this.txtState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtState.Location = new System.Drawing.Point(243, 185);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(42, 21);
            this.txtState.TabIndex = 9;
            // 
            // txtZipCode
            // 
            this.txtZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZipCode.Location = new System.Drawing.Point(301, 185);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(89, 21);
            this.txtZipCode.TabIndex = 10;
            // 
            // txtDateOfBirth
            // 
            this.txtDateOfBirth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDateOfBirth.Location = new System.Drawing.Point(403, 185);
            this.txtDateOfBirth.Name = "txtDateOfBirth";
            this.txtDateOfBirth.Size = new System.Drawing.Size(120, 21);
            this.txtDateOfBirth.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(310, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(138, 44);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstName.Location = new System.Drawing.Point(62, 114);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(173, 17);
            this.lblFirstName.TabIndex = 13;
            this.lblFirstName.Text = "First Name";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblMiddleInitial
            // 
            this.lblMiddleInitial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMiddleInitial.Location = new System.Drawing.Point(244, 114);
            this.lblMiddleInitial.Name = "lblMiddleInitial";
            this.lblMiddleInitial.Size = new System.Drawing.Size(26, 17);
            this.lblMiddleInitial.TabIndex = 14;
            this.lblMiddleInitial.Text = "MI";
            this.lblMiddleInitial.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblLastName
            // 
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastName.Location = new System.Drawing.Point(272, 114);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(178, 17);
            this.lblLastName.TabIndex = 15;
            this.lblLastName.Text = "Last Name";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblAddressOne
            // 
            this.lblAddressOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressOne.Location = new System.Drawing.Point(456, 114);
            this.lblAddressOne.Name = "lblAddressOne";
            this.lblAddressOne.Size = new System.Drawing.Size(239, 17);
            this.lblAddressOne.TabIndex = 16;
            this.lblAddressOne.Text = "Address";
            this.lblAddressOne.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCity
            // 
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCity.Location = new System.Drawing.Point(53, 162);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(182, 17);
            this.lblCity.TabIndex = 17;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblState
            // 
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.Location = new System.Drawing.Point(245, 162);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(46, 17);
            this.lblState.TabIndex = 18;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZipCode.Location = new System.Drawing.Point(298, 165);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(98, 17);
            this.lblZipCode.TabIndex = 19;
            this.lblZipCode.Text = "Postal Code";
            this.lblZipCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblDateOfBirth
            // 
            this.lblDateOfBirth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateOfBirth.Location = new System.Drawing.Point(405, 165);
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            this.lblDateOfBirth.Size = new System.Drawing.Size(114, 17);
            this.lblDateOfBirth.TabIndex = 20;
            this.lblDateOfBirth.Text = "Date of Birth";
            this.lblDateOfBirth.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblGender
            // 
            this.lblGender.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGender.Location = new System.Drawing.Point(533, 165);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(94, 17);
            this.lblGender.TabIndex = 21;
            this.lblGender.Text = "Gender";
            this.lblGender.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtGender
            // 
            this.txtGender.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGender.Location = new System.Drawing.Point(529, 185);
            this.txtGender.Name = "txtGender";
            this.txtGender.Size = new System.Drawing.Size(102, 21);
            this.txtGender.TabIndex = 22;
            // 
            // frmScanDriversLicense
            // 
            this.ClientSize = new System.Drawing.Size(758, 316);
            this.Controls.Add(this.txtGender);
            this.Controls.Add(this.lblGender);
            this.Controls.Add(this.lblDateOfBirth);
            this.Controls.Add(this.lblZipCode);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblAddressOne);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.lblMiddleInitial);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtDateOfBirth);
            this.Controls.Add(this.txtZipCode);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.txtMiddleInitial);
            this.Controls.Add(this.txtAddressOne);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.btnTryAgain);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.txtBoxHidden);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmScanDriversLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan Driver\'s License";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
