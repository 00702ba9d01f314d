/*
 * Holds one member's export values and turns those whose _Show flag is set into two text lines for
 * a PrintElement. The caller fills the fields, calls AddMember, then Print. Print writes a Member
 * header with _MembersName, each stored line and a blank line, then clears the list so the next
 * member starts empty.
 */
using System.Collections.Generic;
using System.Collections;

namespace ElreRia
{
    class rptMemberExport : IPrintable //note that when using interfaces, what is being implemented msut be public!
    {
        public string _MembersName;
        public string _Membership;
        public string _Expiration;
        public string _AddressOne;
        public string _AddressTwo;
        public string _City;
        public string _State;
        public string _Zip;
        public string _Phone;
        public string _Email;
        public string _WorkPhone;
        public string _CellPhone;
        public string _MemberSince;
        public string _MemberDateOfBirth;

        public bool _ShowMembership;
        public bool _ShowExpiration;
        public bool _ShowAddressOne;
        public bool _ShowAddressTwo;
        public bool _ShowCity;
        public bool _ShowState;
        public bool _ShowZip;
        public bool _ShowPhone;
        public bool _ShowEmail;
        public bool _ShowWorkPhone;
        public bool _ShowCellPhone;
        public bool _ShowMemberSince;
        public bool _ShowMemberDateOfBirth;
        
        ArrayList _MembersArray = new ArrayList();
        IEnumerator _MembersEnumerator;

        /// <summary>
        /// Adds exactly two lines per call, empty ones included. The first holds membership,
        /// expiration, email and phone; the text " expires:  " follows the membership whenever it
        /// is shown, even if the expiration itself is hidden. The second holds the address parts,
        /// work and cell phone, member-since date and date of birth, each followed by three spaces
        /// except the city (comma and space) and the last.
        /// </summary>
        public void AddMember()
        {
            string theString;

            theString = "";
            if (_ShowMembership)
                theString = theString + _Membership + " expires:  ";
            if (_ShowExpiration)
                theString = theString + _Expiration + "   ";            
            if (_ShowEmail)
                theString = theString + _Email + "   ";
            if (_ShowPhone)
                theString += _Phone;

            _MembersArray.Add(theString);

            theString = "";
            if (_ShowAddressOne)
                theString = theString + _AddressOne + "   ";
            if (_ShowAddressTwo)
                theString = theString + _AddressTwo + "   ";
            if (_ShowCity)
                theString = theString + _City + ", ";
            if (_ShowState)
                theString = theString + _State + "   ";
            if (_ShowZip)
                theString = theString + _Zip + "   ";
            if(_ShowWorkPhone)
                theString = theString + _WorkPhone + "   ";
            if(_ShowCellPhone)
                theString = theString + _CellPhone + "   ";
            if(_ShowMemberSince)
                theString = theString + _MemberSince + "   ";
            if(_ShowMemberDateOfBirth)
                theString += _MemberDateOfBirth;

            _MembersArray.Add(theString);
        }

        /// <summary>
        /// Lines from every AddMember call made since the last Print appear under this one header.
        /// </summary>
        public void Print(PrintElement element)
        {
            string aLine = "Member: " + _MembersName;
            element.AddHeader(aLine);
            _MembersEnumerator = _MembersArray.GetEnumerator();
            while (_MembersEnumerator.MoveNext())
            {
                element.AddText(_MembersEnumerator.Current.ToString());
            }
            element.AddBlankLine();
            _MembersArray.Clear();
        }

    }
}
