/*
 * Collects account history lines for members and prints them as a plain-text statement on a
 * PrintElement, grouped by member with a total after each group. Callers set the public fields and
 * call AddLine once per row, which copies them into a _MemberStruct in a list. Print then writes
 * the club header, walks the list in insertion order and clears it. A new section starts whenever
 * the member ID changes, so rows for one member must be added one after another.
 */
using System.Collections;

namespace ElreRia
{
	/// <summary>
	/// Summary description for rptAccountHistory.
	/// </summary>
	internal class rptAccountHistory : IPrintable
	{
		/// <summary>
		/// Snapshot of the public fields at the moment AddLine runs, so callers can reuse those
		/// fields for the next row.
		/// </summary>
		private struct _MemberStruct
		{
			public string membersName;
			public string description;
			public string date;
			public int amount;
			public int memberID;
			public int balance;
		}

		public string 				_MembersName;
		public string 				_Description;
		public string 				_Date;
		public int 					_Amount;
		public int					_MemberID;
		public int					balance;

		/// <summary>
		/// Group tracking used by Print; previousMemberID 0 means no member section has been opened
		/// yet.
		/// </summary>
		private int					currentMemberID = 0;
		private int					previousMemberID = 0;

		private ArrayList			_MembersArray = new ArrayList();
		private System.Collections.IEnumerator	_MembersEnumerator;

		public rptAccountHistory()
		{
		}
		/// <summary>
		/// Column widths in characters for an 80-character line: description 50, date 20, amount in
		/// the remaining 10. Total lines pad the label to 60 and right-align the money in 20.
		/// </summary>
		private static int	WIDTH_OF_DESCRIPTION = 50;
		private static int	WIDTH_OF_DATE = 20;
		private static int	WIDTH_OF_MONEY = 20;
		private static int	WIDTH_OF_PAPER = 80;
		private static int  WIDTH_OF_TOTAL_AND_MEMBER = 60;

		public void AddLine()
		{
			_MemberStruct membersStruct;
			membersStruct.membersName = _MembersName;
			membersStruct.description = _Description;
			membersStruct.date = _Date;
			membersStruct.amount = _Amount;
			membersStruct.memberID = _MemberID;
			membersStruct.balance = balance;
			_MembersArray.Add(membersStruct);
		}

		public void Print(PrintElement element)
		{
			int subTotal = 0;
			string subTotalString = "";
			// An empty list prints nothing, not even the club header.
			if(_MembersArray.Count == 0)
				return ;
			_MembersEnumerator = _MembersArray.GetEnumerator();
			string memberName = "";
			string description = "";
			string clubAddressLineTwo = "";

			element.AddText(CSUtilities.CenterText(CSGlobals.ClubName, WIDTH_OF_PAPER));
			
			element.AddText(CSUtilities.CenterText(CSGlobals.ClubAddressOne, WIDTH_OF_PAPER));
			// The second address line and the phone line print only when longer than one
			// character.
			if( CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1)
				element.AddText(CSUtilities.CenterText(CSGlobals.ClubAddressTwo, WIDTH_OF_PAPER));
			
			clubAddressLineTwo = CSGlobals.ClubCity + ", "
				+ CSGlobals.ClubState + "  "
				+ CSGlobals.ClubZip;
			element.AddText(CSUtilities.CenterText(clubAddressLineTwo, WIDTH_OF_PAPER));
			
			if( CSGlobals.ClubPhoneOne != null && CSGlobals.ClubPhoneOne.Length > 1 ) 
				element.AddText(CSUtilities.CenterText(CSGlobals.ClubPhoneOne, WIDTH_OF_PAPER));

			element.AddBlankLine();
			element.AddHorizontalRule();
			element.AddBlankLine();

			while(_MembersEnumerator.MoveNext())
			{
				// Member ID 0 rows are skipped, and -1 rows only emit a blank line. Example: IDs
				// 5, 5, 7 print a section for 5 with two lines, then its total, then a section for
				// 7 with one line, and the final total after the loop covers 7.
				if(((_MemberStruct)_MembersEnumerator.Current).memberID == 0)
				{
					//Junk value ignore
				}
				else if(((_MemberStruct)_MembersEnumerator.Current).memberID == -1)
				{
					//1 space between members and beginning balance
					element.AddBlankLine();
				}
				else
				{
					//First time through
					if(previousMemberID == 0)
					{
						element.AddBlankLine();
						memberName = "Member: " + ((_MemberStruct)_MembersEnumerator.Current).membersName;
						_MembersName = ((_MemberStruct)_MembersEnumerator.Current).membersName;
						element.AddText(memberName);
						element.AddHorizontalRule();
						subTotal = 0;

						previousMemberID = ((_MemberStruct)_MembersEnumerator.Current).memberID;
					}

					// On a member change the previous member's total is written before the new
					// header, and the subtotal restarts at zero.
					if (((_MemberStruct)_MembersEnumerator.Current).memberID != previousMemberID)
					{
						if (previousMemberID != 0)
						{
							element.AddHorizontalRule();
							subTotalString = "Total For " + _MembersName;
							subTotalString = subTotalString.PadRight(WIDTH_OF_TOTAL_AND_MEMBER, ' ');
							subTotalString += CSUtilities.FormatNumberToMoney(subTotal, true).PadLeft(WIDTH_OF_MONEY);
						
							element.AddText(subTotalString);
							element.AddBlankLine();
						}

						element.AddBlankLine();
						memberName = "Member: " + ((_MemberStruct)_MembersEnumerator.Current).membersName;
						// _MembersName is overwritten with this section's name so that the total
						// line can use it.
						_MembersName = ((_MemberStruct)_MembersEnumerator.Current).membersName;
						element.AddText(memberName);
						element.AddHorizontalRule();
						subTotal = 0;

						currentMemberID = ((_MemberStruct)_MembersEnumerator.Current).memberID;
						previousMemberID = currentMemberID;
					}

					description = ((_MemberStruct)_MembersEnumerator.Current).description;

					// Null or empty descriptions become a space so PadRight has a string to pad;
					// the date is padded without such a check.
					if( description == null || description.Length == 0)
						description = " ";

					description = description.PadRight(WIDTH_OF_DESCRIPTION, ' ');

					string temp = description;
					temp += ((_MemberStruct)_MembersEnumerator.Current).date.PadRight(WIDTH_OF_DATE, ' ');
					temp += CSUtilities.FormatNumberToMoney(((_MemberStruct)_MembersEnumerator.Current).amount, false).PadLeft(WIDTH_OF_PAPER - WIDTH_OF_DESCRIPTION - WIDTH_OF_DATE, ' ');
					// This running sum is printed when the member changes or the list ends.
					subTotal += ((_MemberStruct)_MembersEnumerator.Current).amount;

					currentMemberID = ((_MemberStruct)_MembersEnumerator.Current).memberID;

					element.AddText(temp);
				}
			}
			element.AddHorizontalRule();
			subTotalString = "Total For " + _MembersName;
			subTotalString = subTotalString.PadRight(WIDTH_OF_TOTAL_AND_MEMBER, ' ');
			subTotalString += CSUtilities.FormatNumberToMoney(subTotal, true).PadLeft(WIDTH_OF_MONEY);
						
			element.AddText(subTotalString);
			element.AddBlankLine();
			// Clearing lets the next batch of AddLine calls start from an empty list.
			_MembersArray.Clear();
		}
	}
}
