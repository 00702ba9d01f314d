/*
 * Holds two helpers: ClubHeader assembles a club letterhead from values in CSGlobals, and
 * CreditCardSwipe splits a raw card-reader swipe into number, holder name, brand and expiry. A
 * caller passes the swipe to ParseCreditCard, checks the result, then reads the read-only
 * properties, which keep the values of the last parse.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace ElreRia
{
	internal class ClubHeader : IPrintable
	{
		
		private string StoreName = "";
		private string AddressOne = "";
		private string AddressTwo = "";
		private string CityStateZip = "";
		private string PhoneNumber = "";




		public ClubHeader()
		{
		}

		public void Print(PrintElement element)
		{
			try
			{
				string myOuput = "";
				System.Text.StringBuilder mySB = new System.Text.StringBuilder();

				// PadLeft right-aligns the name in a 120-character field; a longer name is left
				// unchanged.
				myOuput = CSGlobals.ClubName.PadLeft(120);
				myOuput += "\r\n";
                myOuput += CSGlobals.ClubAddressOne.PadLeft(100);
				// The second address line is added only when it has more than one character, so
				// null or a single character is skipped.
				if(CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1)
                    myOuput += CSGlobals.ClubAddressTwo;

                mySB.Append(CSGlobals.ClubCity);
                mySB.Append(", ");
                mySB.Append(CSGlobals.ClubState);
                mySB.Append("   ");
                mySB.Append(CSGlobals.ClubZip);
                

				myOuput += mySB.ToString();

                myOuput += CSGlobals.ClubPhoneOne;
                
                // Empties the builder so it can be reused for a run of 220 underscores.
                mySB.Remove(0, mySB.Length);
                mySB.Append('_', 220);
				

			}
			catch (Exception ex)
			{
				// Any failure while building is logged by its message only and not rethrown, so
				// the caller sees no exception.
				CSErrorLog.WriteToErrorLog(ex.Message);
			}

		}





	}



    public class CreditCardSwipe
    {
        private string m_RawSwipe;
        public string RawSwipe { get { return m_RawSwipe; } }
        private string m_CreditCardNumber;
        public string CreditCardNumber { get { return m_CreditCardNumber; } }
        private string m_CreditCardName;
        public string CreditCardName { get { return m_CreditCardName; } }
        private string _FirstName;
        public string FirstName { get { return _FirstName; } }
        private string _LastName;
        public string LastName { get { return _LastName; } }
        private string m_CreditCardType;
        public string CreditCardType { get { return m_CreditCardType; } }
        private string m_ExpirationMonth;
        public string ExpirationMonth { get { return m_ExpirationMonth; } }
        private string m_ExpirationYear;
        public string ExpirationYear { get { return m_ExpirationYear; } }

        
        public CreditCardSwipe()
        {
            
        }

        /// <summary>
        /// Stores the swipe and parses it; returns false when the data runs out mid-field or a step
        /// throws, and the properties may then hold partial values.
        /// </summary>
        public bool ParseCreditCard(string rawSwipe)
        {
            m_RawSwipe = rawSwipe;
            return ParseData();
        }



        private bool ParseData()
        {
            // This runs before the try, so a null swipe throws to the caller instead of returning
            // false.
            int mylen = m_RawSwipe.Length;
            m_CreditCardNumber = "";
            m_CreditCardName = "";
            m_CreditCardType = "";
            m_ExpirationMonth = "";
            m_ExpirationYear = "";



            try
            {
                // Skips everything before the '%' start sentinel. For "%B1234 5678^LAST/FIRST
                // ^YYMM" the number becomes "12345678", the name "FIRST LAST", then two year and
                // two month characters are read.
                for (int x = 0; x < mylen; x++)
                {
                    
                    if (m_RawSwipe[x] == '%')
                    {
                        // Steps over the '%' and the one format character after it.
                        x = x + 2;
                        
                        while (m_RawSwipe[x] != '^')
                        {
                            // Spaces inside the number are dropped.
                            if (m_RawSwipe[x] != ' ')
                            {
                                m_CreditCardNumber += m_RawSwipe[x++];
                                if (x >= mylen)
                                	return false;
                            }
                            else
                            	x++;
                        }



                        if (m_RawSwipe[x] == '^')
                        {
                            x++;
                            if (x >= mylen)
                            	return false;
                            
                            _FirstName = "";
                            _LastName = "";
                            // The last name runs up to '/' or, when there is no first name,
                            // straight to '^'.
                            while (m_RawSwipe[x] != '/' && m_RawSwipe[x] != '^')
                            {
                                _LastName += m_RawSwipe[x++];
                                
                                if (x >= mylen)
                                	return false;
                            }

                            // Without a '/', or with an empty last name, CreditCardName stays
                            // empty and x is still on the '^'.
                            if (_LastName != null && _LastName.Length > 0 && m_RawSwipe[x] != '^')
                            {
                                ++x;
                                while (m_RawSwipe[x] != '^')
                                {
                                    _FirstName += m_RawSwipe[x++];
                                    if (x >= mylen)
                                    	return false;
                                }
                                
                                _FirstName = _FirstName.Trim();
                                _LastName = _LastName.Trim();
                                m_CreditCardName = _FirstName + " " + _LastName;
                            }


                            // Steps past the '^' that closes the name; the next four characters
                            // are read as YYMM.
                            x++;
                            if (x >= mylen)
                            	return false;
                            m_ExpirationYear += m_RawSwipe[x++];
                            if (x >= mylen)
                            	return false;
                            m_ExpirationYear += m_RawSwipe[x++];
                            if (x >= mylen)
                            	return false;
                            m_ExpirationMonth += m_RawSwipe[x++];
                            if (x >= mylen)
                            	return false;
                            m_ExpirationMonth += m_RawSwipe[x++];
                            // Ends the scan, so the brand check below runs once for this swipe.
                            x = mylen;
                        }



                    }

                    // Runs only after the '%' section or on the last pass, so an empty number
                    // throws and returns false. The brand comes
                    // only from length 15 or the first digit; any other number is reported as
                    // VISA.
                    if (x < mylen - 1)
                        continue;
                    // Length is tested before the first digit, so a 15-digit number starting with
                    // 5 still becomes AMERICAN EXPRESS, while a 16-digit "5..." gives MASTER CARD.
                    if (m_CreditCardNumber.Length == 15)
                        m_CreditCardType = "AMERICAN EXPRESS";
                    else
                        if (m_CreditCardNumber[0] == '5')
                        	m_CreditCardType = "MASTER CARD";
                    else
                        if (m_CreditCardNumber[0] == '6')
                        	m_CreditCardType = "DISCOVER CARD";
                    else
                    	m_CreditCardType = "VISA";
                    

                }
            }
            catch (Exception)
            {
                
                // An out-of-range index or an empty number inside the scan lands here.
                return false;
            }
            return true;
        }


    }
}
