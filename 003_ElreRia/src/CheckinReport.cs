/*
 * Prints one part of a check-in slip through IPrintable: either a member's check-in details or a
 * single club header line. All data sits in public string fields that the caller fills before
 * calling Print.
 */
namespace ElreRia
{
    class CheckinReport : IPrintable
    {
        public string _MembersName;
        public string _CheckinDate;
        public string _CheckinTime;
        public string _CheckoutTime;
        public string _CheckinTotal;
        public string _Duration;
        public string _Membership;
        public string _Result;
        public string _DOB;
        public string _ClubName;
        public string _ClubAddressOne;
        public string _ClubAddressTwo;
        public string _ClubCityStateZip;
        public string _ClubPhone;
        public string _Header;
        public string _HorizontalLine;
        // Print a check in
        public CheckinReport()
        {
            // Club and header fields start empty. The member detail fields other than the name
            // stay null, which concatenate as empty text.
            this._ClubName = string.Empty;
            this._ClubAddressOne = string.Empty;
            this._ClubAddressTwo = string.Empty;
            this._ClubCityStateZip = string.Empty;
            this._ClubPhone = string.Empty;
            this._Header = string.Empty;
            this._HorizontalLine = string.Empty;
            this._MembersName = string.Empty;
        }


        #region IPrintable Members

        /// <summary>
        /// Chooses member mode when a name is set and the phone is empty. Otherwise it prints only
        /// the first non-empty field of club name, address lines, city line, phone, header and
        /// horizontal line. For example, with _ClubName and _ClubPhone both set, only the name is
        /// printed. A member name with a phone set falls through to the club branch.
        /// </summary>
        public void Print(PrintElement element)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(this._MembersName) && string.IsNullOrEmpty(this._ClubPhone))
            {
                // The member fields are joined with no separator, so any spacing or labels must
                // already be in the values.
                result = _MembersName + _CheckinDate + _CheckinTime + _CheckoutTime + _CheckinTotal
                    + _Duration + _Membership + _DOB + _Result;
                element.AddText(result);
            }

            else
            {
                if (!string.IsNullOrEmpty(this._ClubName))
                {
                    element.AddText(this._ClubName);
                }
                else if (!string.IsNullOrEmpty(this._ClubAddressOne))
                {
                    element.AddText(this._ClubAddressOne);
                }
                else if (!string.IsNullOrEmpty(this._ClubAddressTwo))
                {
                    element.AddText(this._ClubAddressTwo);
                }
                else if (!string.IsNullOrEmpty(this._ClubCityStateZip))
                {
                    element.AddText(this._ClubCityStateZip);
                }
                else if (!string.IsNullOrEmpty(this._ClubPhone))
                {
                    // Only the phone line is followed by a blank line.
                    element.AddText(this._ClubPhone);
                    element.AddBlankLine();
                }
                else if (!string.IsNullOrEmpty(_Header))
                {
                    element.AddText(_Header);
                }
                else if (!string.IsNullOrEmpty(this._HorizontalLine))
                {
                    element.AddText(this._HorizontalLine);
                }
            }
        }
        #endregion
    }
}
