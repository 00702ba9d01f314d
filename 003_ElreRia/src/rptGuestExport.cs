/*
 * Collects one guest's details as text lines and writes them to a PrintElement through the
 * IPrintable Print method. The caller sets the public values and _Show flags, then calls AddGuest
 * to turn the shown values into two lines. Print then emits a Guest header, the stored lines and a
 * blank line, and empties the list for the next guest.
 */
using System.Collections.Generic;
using System.Collections;

namespace ElreRia
{
    class rptGuestExport : IPrintable //note that when using interfaces, what is being implemented msut be public!
    {
        public string _MembersName;
        public string _GuestsName;
        public string _MembershipPlan;
        public string _DateIn;
        public string _TimeIn;
        public string _Address;
        public string _City;
        public string _State;
        public string _Zip;
        public string _Email;
        public string _HomePhone;

        public bool _ShowMembership;
        public bool _ShowAddress;
        public bool _ShowDates;
        public bool _ShowCity;
        public bool _ShowState;
        public bool _ShowZip;
        public bool _ShowPhone;
        public bool _ShowEmail;

        ArrayList _GuestsArray = new ArrayList();
        IEnumerator _GuestsEnumerator;

        /// <summary>
        /// Always adds exactly two lines, even when every flag is off and both are empty; calling
        /// it again before Print adds two more under the same header. With only phone and dates
        /// shown, the first line is phone, three spaces, date, three spaces, time.
        /// </summary>
        public void AddGuest()
        {
            string theString;

            theString = "";
            if (_ShowMembership)
                theString = theString + _MembershipPlan + "   ";
            if (_ShowEmail)
                theString = theString + _Email + "   ";
            if (_ShowPhone)
                theString = theString + _HomePhone + "   ";
            if (_ShowDates)
            {
                theString = theString + _DateIn + "   ";
                theString += _TimeIn;
            }

            _GuestsArray.Add(theString);

            theString = "";
            if (_ShowAddress)
                theString = theString + _Address + "   ";
            if (_ShowCity)
                theString = theString + _City + ", ";
            if (_ShowState)
                theString = theString + _State + "   ";
            if (_ShowZip)
                theString += _Zip;

            _GuestsArray.Add(theString);
        }

        public void Print(PrintElement element)
        {
            // _GuestsName is printed whatever the flags say.
            string aLine = "Guest: " + _GuestsName;
            element.AddHeader(aLine);
            _GuestsEnumerator = _GuestsArray.GetEnumerator();
            while (_GuestsEnumerator.MoveNext())
            {
                element.AddText(_GuestsEnumerator.Current.ToString());
            }
            element.AddBlankLine();
            _GuestsArray.Clear();
        }

    }
}
