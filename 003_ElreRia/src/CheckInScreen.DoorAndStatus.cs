/*
 * Handles the check-in screen's list of checked-in members, door and turnstile signalling, member
 * status lookups, front-desk polling, the employee time clock and class check-in mode. A check-in
 * still pending (isCheckingIn) is finished by list selection or by the status and refresh buttons:
 * UpdateLastVisit, then InsertIntoCheckinTable(0), unless m_CheckinDenied is set. Those handlers
 * then load a member through cardNumber, m_strCurrentMemberID and PopulateFieldsByCardNumber.
 * SetAccessCode builds m_AccessSignal, which OpenTurnstile and CloseTurnstile write to the device
 * in access-control mode 3; other modes run batch files. CheckForCheckin uses the _Last*ID
 * counters, seeded when front-desk mode is turned on, to pick up rows added elsewhere.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using Microsoft.Win32.SafeHandles;
using System.Collections.Generic;
using System.Linq;

namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		#region checkedInListView events
		/// <summary>
		/// Also called from lstCheckedIn_MouseUp with null arguments; neither is read here. It
		/// finishes any pending check-in before loading the selected row, so selecting another
		/// member cannot leave the previous entry unrecorded.
		/// </summary>
		private void lstCheckedIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (lstCheckedIn.SelectedItems.Count > 0)
			{
				// This is so we don't add another checkin entry to the database.
				if(isCheckingIn)
				{
					// The flag is cleared before the database writes, so a second selection event
					// raised while they run does not record the same check-in twice.
					isCheckingIn = false;
	//	Updating the last checkin time.				
					UpdateLastVisit();
	//  We only inserted into the Checkin table if this is a new checkin (because we are still checking in a member.)
	//  Otherwise we just updated the existing entry (because we are confirming the access.)
					InsertIntoCheckinTable(0);
				}
                // When several rows are selected, each pass overwrites selectedCheckinInfo,
                // cardNumber and timeIn, so the last selected item decides what is loaded.
                // Sub-item 1 holds the time text and sub-item 2 the card number.
                System.Windows.Forms.ListView.SelectedListViewItemCollection col =  lstCheckedIn.SelectedItems;
                foreach (ListViewItem lvi in col)
                {
                    selectedCheckinInfo = (CheckinInfo)lvi.Tag;
                    cardNumber = lvi.SubItems[2].Text;
//	don't forget to check the time! (if it is older than the entered one, you need to reenter.)
					try
					{
						bool isPM = false;
						timeIn = lvi.SubItems[1].Text;
						// Uses "> 0" rather than ">= 0", so "PM" counts only after some leading
						// text, as in "3:05:10 PM".
						if(timeIn.IndexOf("PM") > 0)
						{
							isPM = true;
						}
						timeIn = CSUtilities.RemoveNonDigits(timeIn);
						// Converts to a 24-hour HHMMSS number: the hour 12 counts as 0, so
						// "12:05:10 AM" becomes 510, and PM adds 120000, so "3:05:10 PM" (30510)
						// becomes 150510 and "12:05:10 PM" stays 120510.
						// A text that holds no digits, or a value too large for an int, throws
						// here, and the catch below leaves timeIn empty.
						int tempTime = Convert.ToInt32(timeIn) % 120000;
						if(isPM)
						{
							tempTime += 120000;
						}
						timeIn = tempTime.ToString();
					}
					catch(Exception){timeIn = string.Empty;}
//	done with checking the time.
                }
                // Selecting the same non-empty card again only moves focus, so the loaded fields
                // and picture are not cleared and fetched again. An empty card number always takes
                // the full reload path.
                if (cardNumber.CompareTo(previousCardNumber) == 0 && cardNumber.Length > 0)
                {
                    SetFocusToCardNumber();
                }
                else
                {
                    ClearScreen();
                    txtCardNumber.Text = cardNumber;
                    // Rows whose card number starts with "GUEST" show only the card number; no
                    // member record is looked up for them.
                    if (!selectedCheckinInfo.cardNumber.StartsWith("GUEST"))
                        PopulateFieldsByCardNumber();
                    previousCardNumber = cardNumber;
                    // The check-in timer is restarted only outside front-desk mode, matching
                    // chbxUsingFrontDesk_CheckedChanged, which stops it when that mode is turned
                    // on.
                    if(!chbxUsingFrontDesk.Checked)
                        checkinTimer.Start();
                    SetFocusToCardNumber();
                }
			}
		}

		/// <summary>
		/// Finds the highest-numbered global among Byte1..Byte25 that is non-zero and copies Byte1
		/// through that one, in order, into a new m_AccessSignal. Zeros below the highest non-zero
		/// value are kept and zeros above it are dropped. For example, Byte1=5, Byte2=0, Byte3=7
		/// with the rest zero gives a 3-byte array {5, 0, 7}. When all 25 are zero it returns
		/// early, and m_AccessSignal keeps whatever it held before.
		/// </summary>
		private void SetAccessCode()
		{
			int accessBytes=0;
			if (CSGlobals.Byte25 != 0)
			{
				accessBytes=25;
			}
			else if (CSGlobals.Byte24 != 0)
			{
				accessBytes=24;
			}
			else if (CSGlobals.Byte23 != 0)
			{
				accessBytes=23;
			}
			else if (CSGlobals.Byte22 != 0)
			{
				accessBytes=22;
			}
			else if (CSGlobals.Byte21 != 0)
			{
				accessBytes=21;
			}
			else if (CSGlobals.Byte20 != 0)
			{
				accessBytes=20;
			}
			else if (CSGlobals.Byte19 != 0)
			{
				accessBytes=19;
			}
			else if (CSGlobals.Byte18 != 0)
			{
				accessBytes=18;
			}
			else if (CSGlobals.Byte17 != 0)
			{
				accessBytes=17;
			}
			else if (CSGlobals.Byte16 != 0)
			{
				accessBytes=16;
			}
			else if (CSGlobals.Byte15 != 0)
			{
				accessBytes=15;
			}
			else if (CSGlobals.Byte14 != 0)
			{
				accessBytes=14;
			}
			else if (CSGlobals.Byte13 != 0)
			{
				accessBytes=13;
			}
			else if (CSGlobals.Byte12 != 0)
			{
				accessBytes=12;
			}
			else if (CSGlobals.Byte11 != 0)
			{
				accessBytes=11;
			}
			else if (CSGlobals.Byte10 != 0)
			{
				accessBytes=10;
			}
			else if (CSGlobals.Byte9 != 0)
			{
				accessBytes=9;
			}
			else if (CSGlobals.Byte8 != 0)
			{
				accessBytes=8;
			}
			else if (CSGlobals.Byte7 != 0)
			{
				accessBytes=7;
			}
			else if (CSGlobals.Byte6 != 0)
			{
				accessBytes=6;
			}
			else if (CSGlobals.Byte5 != 0)
			{
				accessBytes=5;
			}
			else if (CSGlobals.Byte4 != 0)
			{
				accessBytes=4;
			}
			else if (CSGlobals.Byte3 != 0)
			{
				accessBytes=3;
			}
			else if (CSGlobals.Byte2 != 0)
			{
				accessBytes=2;
			}
			else if (CSGlobals.Byte1 != 0)
			{
				accessBytes=1;
			}
			else
			{
				return;
			}
			m_AccessSignal = new byte[accessBytes];

			// Byte1 needs no length check because reaching this point means accessBytes is at
			// least 1.
			m_AccessSignal[0] = (byte)CSGlobals.Byte1;

			if (accessBytes >= 2) m_AccessSignal[1] = (byte)CSGlobals.Byte2;

			if (accessBytes >= 3) m_AccessSignal[2] = (byte)CSGlobals.Byte3;

			if (accessBytes >= 4) m_AccessSignal[3] = (byte)CSGlobals.Byte4;

			if (accessBytes >= 5) m_AccessSignal[4] = (byte)CSGlobals.Byte5; 

			if (accessBytes >= 6) m_AccessSignal[5] = (byte)CSGlobals.Byte6; 

			if (accessBytes >= 7) m_AccessSignal[6] = (byte)CSGlobals.Byte7;

			if (accessBytes >= 8) m_AccessSignal[7] = (byte)CSGlobals.Byte8; 

			if (accessBytes >= 9) m_AccessSignal[8] = (byte)CSGlobals.Byte9; 

			if (accessBytes >= 10) m_AccessSignal[9] = (byte)CSGlobals.Byte10; 

			if (accessBytes >= 11) m_AccessSignal[10] = (byte)CSGlobals.Byte11;

			if (accessBytes >= 12) m_AccessSignal[11] = (byte)CSGlobals.Byte12;

			if (accessBytes >= 13) m_AccessSignal[12] = (byte)CSGlobals.Byte13;

			if (accessBytes >= 14) m_AccessSignal[13] = (byte)CSGlobals.Byte14;

			if (accessBytes >= 15) m_AccessSignal[14] = (byte)CSGlobals.Byte15;

			if (accessBytes >= 16) m_AccessSignal[15] = (byte)CSGlobals.Byte16;

			if (accessBytes >= 17) m_AccessSignal[16] = (byte)CSGlobals.Byte17; 

			if (accessBytes >= 18) m_AccessSignal[17] = (byte)CSGlobals.Byte18;

			if (accessBytes >= 19) m_AccessSignal[18] = (byte)CSGlobals.Byte19;

			if (accessBytes >= 20) m_AccessSignal[19] = (byte)CSGlobals.Byte20;

			if (accessBytes >= 21) m_AccessSignal[20] = (byte)CSGlobals.Byte21;

			if (accessBytes >= 22) m_AccessSignal[21] = (byte)CSGlobals.Byte22;

			if (accessBytes >= 23) m_AccessSignal[22] = (byte)CSGlobals.Byte23;

			if (accessBytes >= 24) m_AccessSignal[23] = (byte)CSGlobals.Byte24;

			if (accessBytes >= 25) m_AccessSignal[24] = (byte)CSGlobals.Byte25;
		}

	

		/// <summary>
		/// Does nothing unless _UsingDoorLock is set. The mode in CSGlobals.UsingAccessControl
		/// picks the action. Below 3, it runs open.bat from InstallDir and starts
		/// closeTurnstileTimer. At 3, it writes m_AccessSignal to the device named in
		/// AccessControlPort. At 7 or 8, it runs open.bat with no timer. Any other mode does
		/// nothing. Every exception is caught, so a failed open never reaches the caller.
		/// </summary>
		private void OpenTurnstile()
		{
			if(!_UsingDoorLock)
                return;
			try
			{
				string deviceName = CSGlobals.AccessControlPort;
				if(CSGlobals.UsingAccessControl < 3)
				{
					// InstallDir is changed globally so that it ends in a slash, which keeps
					// "open.bat" from being glued onto the folder name.
					if(!CSGlobals.InstallDir.EndsWith("/"))
						CSGlobals.InstallDir += "/";

					string execStr = CSGlobals.InstallDir;
					execStr += "open.bat";
					try
					{
						Process process = new Process();
						process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
						process.StartInfo.FileName = execStr;
						process.Start();
                        // Intervals are in milliseconds: 10 seconds for the CUSTOMIZED_TEN_SECONDS
                        // customer ID and 4 seconds for all others.
                        if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_TEN_SECONDS)
                        {
                            closeTurnstileTimer.Interval = 10000;
                        }
                        else
                        {
                            closeTurnstileTimer.Interval = 4000;
                        }
                        if (CSGlobals.UsingAccessControl != 4)
						    closeTurnstileTimer.Start();
					}
					catch(Exception){}
				}
				else if (CSGlobals.UsingAccessControl == 3)
				{
					// The handle from CreateFile is reduced to an int, and only a value above zero
					// is treated as an open device; zero or a negative value such as -1 takes the
					// error branch. The SafeFileHandle owns the handle, so closing the stream also
					// releases the device.
					int intptr = CreateFile(deviceName, FileAccess.ReadWrite, 
						FileShare.ReadWrite, 0, FileMode.Create, 0, IntPtr.Zero).ToInt32();
					if (intptr > 0) 
					{ 
						SafeFileHandle fileHandle = new SafeFileHandle(new IntPtr(intptr), true); 
						FileStream fs = new FileStream(fileHandle, FileAccess.ReadWrite); 
						fs.Write(m_AccessSignal, 0, m_AccessSignal.Length); 
						fs.Close(); 
					} 
					else
					{ 
						// In unattended check-in the message box is skipped, so a missing device
						// does not leave a modal dialog waiting for someone to dismiss it.
						string errorLog2 = "Did not find device at "; 
						errorLog2 += deviceName;
						if (!CSGlobals.UsingUnattendedCheckin)
						{
							MessageBox.Show(errorLog2);
						}
					} 
				}
				else if(CSGlobals.UsingAccessControl == 7 || CSGlobals.UsingAccessControl == 8)
				{
					// Modes 7 and 8 open with the same batch file, but no close timer is started
					// here.
					if(!CSGlobals.InstallDir.EndsWith("/"))
						CSGlobals.InstallDir += "/";

					string execStr = CSGlobals.InstallDir;
					execStr += "open.bat";
					try
					{
						Process process = new Process();
						process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
						process.StartInfo.FileName = execStr;
						process.Start();
					}
					catch(Exception){}
				}
             }
            catch(System.Exception ex)
			{
				// The exception text is taken but not shown or logged; the failure is silently
				// ignored.
				string debugStr = ex.Message;
			} 
        }

		/// <summary>
		/// Unlike OpenTurnstile, this does not check _UsingDoorLock. It runs close.bat for modes
		/// below 3 and for modes 7 and 8, and in mode 3 it writes m_AccessSignal to the device
		/// again. closeTurnstileTimer is stopped on every path, so each timer start set in
		/// OpenTurnstile leads to at most one close.
		/// </summary>
		private void CloseTurnstile()
		{
			try
			{
				string deviceName = CSGlobals.AccessControlPort;

				if(CSGlobals.UsingAccessControl < 3 || ((CSGlobals.UsingAccessControl == 7) || (CSGlobals.UsingAccessControl == 8)))
				{
					if(!CSGlobals.InstallDir.EndsWith("/"))
						CSGlobals.InstallDir += "/";

					string execStr = CSGlobals.InstallDir;
					execStr += "close.bat";
					try
					{
						Process process = new Process();
						process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
						process.StartInfo.FileName = execStr;
						process.Start();
					}
					// Stop the timer if there is a problem.
					catch(Exception){closeTurnstileTimer.Stop();}
				}
				else if (CSGlobals.UsingAccessControl == 3)
				{
					int intptr = CreateFile(deviceName, FileAccess.ReadWrite, 
						FileShare.ReadWrite, 
						0, 
						FileMode.Create, 
						0, 
						IntPtr.Zero).ToInt32();
					if (intptr > 0) 
					{ 
						SafeFileHandle fileHandle = new SafeFileHandle(new IntPtr(intptr), true); 
						FileStream fs = new FileStream(fileHandle, FileAccess.ReadWrite); 
						fs.Write(m_AccessSignal, 0, m_AccessSignal.Length); 
						fs.Close(); 
					} 
					else
					{ 
						string errorLog2 = "Did not find device at "; 
						errorLog2 += deviceName;
						if (!CSGlobals.UsingUnattendedCheckin)
						{
							MessageBox.Show(errorLog2);
						}
					}	
				}
			}
			catch(Exception ex)
			{
				string debugStr = ex.Message;
				closeTurnstileTimer.Stop();
			}
			// Runs after both the try and the catch, so the timer stops even when no exception
			// occurred.
			closeTurnstileTimer.Stop();
		}
		#endregion

		/// <summary>
		/// Re-runs the selection handler on mouse up, so clicking a row that is already selected,
		/// which raises no SelectedIndexChanged, still loads that member.
		/// </summary>
		private void lstCheckedIn_MouseUp(object sender, MouseEventArgs e)
		{
			lstCheckedIn_SelectedIndexChanged(null,null);
		}

		/// <summary>
		/// lvwColumnSorter is the same object used by lstCheckedIn_ColumnClick, so sorting one list
		/// changes the SortColumn and Order the other list sees.
		/// </summary>
		private void lstMembers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if the clicked column is already the column that is 
			// being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lstMembers.Sort();
		}

		/// <summary>
		/// Only column 0 is sorted through lvwColumnSorter. Any other column flips
		/// _SortCheckedinListAscending and rebuilds the list through RefreshCheckedInList instead.
		/// </summary>
		private void lstCheckedIn_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
            if (e.Column == 0)
            {
                // default is Ascending order. set to descending if same column
                if (e.Column == lvwColumnSorter.SortColumn)
                {
                    // Reverse the current sort direction for this column.
                    if (lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    lvwColumnSorter.SortColumn = e.Column;
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with these new sort options.
                lstCheckedIn.Sort();
            }
            else
            {
                _SortCheckedinListAscending = !_SortCheckedinListAscending;
                // The sorter's order is cleared while RefreshCheckedInList rebuilds the list and
                // restored afterwards, so the rebuild runs with Order set to None.
                SortOrder orderHolder = lvwColumnSorter.Order;
                lvwColumnSorter.Order = SortOrder.None;
                RefreshCheckedInList();
                lvwColumnSorter.Order = orderHolder; // restore the order.
            }				
		}
		#region winform buttons

		/// <summary>
		/// If a check-in is pending, it is finished first; a denied check-in clears its flag and
		/// returns with no status shown. Then it reads the member's newest Checkin row (highest
		/// CheckinID) and that row's plan. It shows a message that combines the last time in and
		/// out, the plan name and a status message. checkinTimer is stopped while the full status
		/// is shown and restarted afterwards outside front-desk mode.
		/// </summary>
		private void btnCheckinStatus_Click(object sender, System.EventArgs e)
		{
			// First we finish up any intial checkin.
			if(isCheckingIn)
			{
				isCheckingIn = false;
				
				// IF he was denied, nothing else should happen.
				if(m_CheckinDenied)
				{
					m_CheckinDenied = false;
					return;
				}

			// We should update the last visit, and create a Checkin entry, seeing as how the button
			// enabled his entry.
				UpdateLastVisit();

			//  We only inserted into the Checkin table if this is a new checkin (because we are still checking in a member.)
			//  Otherwise we just updated the existing entry (because we are confirming the access.)
				InsertIntoCheckinTable(0);
			}
			
			// once that is done, OR if he wasn't fresh into the club, check his status
			if(m_intCurrentMemberID == 0)
			{
				// The "no member" test uses the int ID, while the queries below use
				// m_strCurrentMemberID.
				MessageBox.Show("You must select a member from the list");
				txtCardNumber.Focus();
				txtCardNumber.SelectAll();
			}
			else
			{
				string memberID = m_strCurrentMemberID;
				StringBuilder sql = new StringBuilder();
				// get info on this members last checkin (pessimistic)
				sql.Append("Select * From Checkin WHERE MemberID = ");
				sql.Append(memberID);
				sql.Append(" ORDER By CheckinID DESC");
				DataSet dsCurrentStatus = CSUtilities.GetDataSet("checkin status",sql.ToString());

				// This is done to assume that the member was good.  There should be an entry
				// in the checkin table by this time.
				if(dsCurrentStatus == null || dsCurrentStatus.Tables[0].Rows.Count < 1)
				{
					// With no Checkin row, it shows the first CheckinResults message for the
					// member, or "Member is OK to check in" if there is none. Any exception shows
					// "There were no records found" instead.
					try
					{
                        sql.Remove(0,sql.Length);
                        sql.Append("SELECT CheckinStatus.CheckinMessage FROM CheckinResults INNER JOIN CheckinStatus ON CheckinResults.CheckinStatusID = CheckinStatus.StatusID WHERE CheckinResults.MemberID =");
                        sql.Append(memberID);
                        dsCurrentStatus = CSUtilities.GetDataSet("checkin status result",sql.ToString());
                        if(dsCurrentStatus !=null && dsCurrentStatus.Tables[0].Rows.Count > 0)
                        {
                            MessageBox.Show(dsCurrentStatus.Tables[0].Rows[0][0].ToString());
                        }
                        else
                        {
                            MessageBox.Show("Member is OK to check in");
                        }
					}
					catch(Exception){MessageBox.Show("There were no records found");}
					if(!chbxUsingFrontDesk.Checked)
						checkinTimer.Start();
					txtCardNumber.Focus();
					txtCardNumber.SelectAll();
					return;
				}
				
				// if he is not cool, get the plan info and give the user a description of last entry
				checkinTimer.Stop();
				// Only Rows[0] is read; because of the ORDER BY, that is the most recent check-in.
				// DateOut and CheckinStatusID are cast straight to int.
				string plan_ID = dsCurrentStatus.Tables[0].Rows[0]["PlanID"].ToString();
				string planName = "Unknown";
				string dateIn = dsCurrentStatus.Tables[0].Rows[0]["DateIn"].ToString();
				string timeIn = dsCurrentStatus.Tables[0].Rows[0]["TimeIn"].ToString();
				int dateOut = (int)dsCurrentStatus.Tables[0].Rows[0]["DateOut"];
				string timeOut = dsCurrentStatus.Tables[0].Rows[0]["TimeOut"].ToString();
                int statusID = (int)dsCurrentStatus.Tables[0].Rows[0]["CheckinStatusID"];

				sql.Remove(0,sql.Length);
				sql.Append("Select * from MembershipPlan WHERE PlanID = ");
				sql.Append(plan_ID);
				dsCurrentStatus = CSUtilities.GetDataSet("checkin status plan",sql.ToString());
				// A missing plan shows "Not Found"; the "Unknown" default is used only if this
				// assignment is never reached.
				if(dsCurrentStatus != null && dsCurrentStatus.Tables[0].Rows.Count > 0)
				{
					planName = dsCurrentStatus.Tables[0].Rows[0]["Name"].ToString();
				}
				else
				{
					planName = "Not Found";
				}

				// Message precedence: a CheckinResults message for the member wins. Failing that,
				// the CheckinStatus message for the row's non-zero statusID is used. Otherwise the
				// default "Member is allowed entry" remains.
				string checkinMessage = "Member is allowed entry";
                sql.Remove(0, sql.Length);
                sql.Append("SELECT CheckinStatus.CheckinMessage FROM CheckinResults ");
                sql.Append("INNER JOIN CheckinStatus ON CheckinResults.CheckinStatusID = CheckinStatus.StatusID ");
                sql.Append("WHERE CheckinResults.MemberID =");
                sql.Append(memberID);

                dsCurrentStatus = CSUtilities.GetDataSet("checkin status result", sql.ToString());
                if ( dsCurrentStatus != null && dsCurrentStatus.Tables[0].Rows.Count > 0)
                {
                    checkinMessage = dsCurrentStatus.Tables[0].Rows[0][0].ToString();
                }
                else if (statusID != 0)
                {
                    sql.Remove(0, sql.Length);
                    sql.Append("Select * from CheckinStatus Where StatusID = ");
                    sql.Append(statusID);
                    dsCurrentStatus = CSUtilities.GetDataSet("checkin results",sql.ToString());
                    if (dsCurrentStatus != null && dsCurrentStatus.Tables[0].Rows.Count > 0)
                    {
                        checkinMessage = dsCurrentStatus.Tables[0].Rows[0]["CheckinMessage"].ToString();
                    }
                }
				
				string message2 = "This member last checked in at ";
				message2 += CSUtilities.FormatTime(timeIn);
				message2 += " on ";
				message2 += CSUtilities.FormatDate(dateIn);
				// A DateOut of 0 means no check-out was recorded. The "currently checked in" line
				// appears only when auto checkout is on; otherwise no check-out line is added.
				if(dateOut == 0)
				{
					if(CSGlobals.UsingAutoCheckout)
						message2 += "\nThis member is currently checked in ";
				}
				else
				{
					message2 += "\nThis member checkout at ";
					message2 +=  CSUtilities.FormatTime(timeOut);
				}
				message2 += "\nThis Member checked in using plan ";
				message2 += planName;
				message2 += "\n";
				message2 += checkinMessage;
				MessageBox.Show(message2);
				if(!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();
				txtCardNumber.Focus();
				txtCardNumber.SelectAll();
			}
		}

		/// <summary>
		/// Same finish-pending-check-in step as the status button, so a denied check-in returns
		/// here without refreshing the list.
		/// </summary>
		private void btnRefreshCheckinList_Click(object sender, System.EventArgs e)
		{
			if(isCheckingIn)
			{
				isCheckingIn = false;
				
				// IF he was denied, nothing else should happen.
				if(m_CheckinDenied)
				{
					m_CheckinDenied = false;
					return;
				}

				// We should update the last visit, and create a Checkin entry, seeing as how the button
				// enabled his entry.
				UpdateLastVisit();

				//  We only inserted into the Checkin table if this is a new checkin (because we are still checking in a member.)
				//  Otherwise we just updated the existing entry (because we are confirming the access.)
				InsertIntoCheckinTable(0);
			}
			RefreshCheckedInList();
			txtCardNumber.Focus();
			txtCardNumber.SelectAll();
		}

		/// <summary>
		/// Loads the visit counters and next measurement date for m_strCurrentMemberID into the
		/// text boxes. When the member has no CheckinInfo row, it inserts one with all values 0 so
		/// that UpdateCheckinInfo later has a row to update. It also adds a frozen notice to
		/// txtMessages. Any exception restarts checkinTimer outside front-desk mode.
		/// </summary>
		private void GetCheckinInfo()
		{
			try
			{
				StringBuilder sql = new StringBuilder();
				sql.Append("Select * From CheckinInfo WHERE MemberID = ");
				sql.Append(m_strCurrentMemberID);

				int nextMeasureDate = 0;
				DataSet ds = CSUtilities.GetDataSet("check-in info",sql.ToString());
				if(ds != null && ds.Tables[0].Rows.Count > 0)
				{
					_VisitsThisMonth = (int)ds.Tables[0].Rows[0]["VisitsThisMonth"];
					_VisitsTotal = (int)ds.Tables[0].Rows[0]["TotalVisits"];
					nextMeasureDate = (int)ds.Tables[0].Rows[0]["NextMeasureDate"];
				}
				else
				{
					sql.Remove(0,sql.Length);
					sql.Append("Insert into CheckinInfo(MemberID,TotalVisits,VisitsThisMonth,NextMeasureDate) VALUES (");
					sql.Append(m_strCurrentMemberID);
					sql.Append(",0,0,0)");
					CSUtilities.IssueNonQuery(sql.ToString());
				}

				txtVisitsThisMonth.Text = _VisitsThisMonth.ToString();
				txtVisitsTotal.Text = _VisitsTotal.ToString();
				// A NextMeasureDate of 0 means none is set, shown as "N/A". Otherwise it is
				// compared as an integer with CSUtilities.GetDate(DateTime.Now), and a date on or
				// before today turns the box red.
				if (nextMeasureDate == 0)
				{
					txtNextMeasureDate.Text = "N/A";
				}
				else
				{
					txtNextMeasureDate.Text = CSUtilities.FormatDate(nextMeasureDate.ToString());
					if(nextMeasureDate <= CSUtilities.GetDate(DateTime.Now))
					{
						txtNextMeasureDate.BackColor = System.Drawing.Color.Red;
					}
				}

				sql.Remove(0,sql.Length);
				// A member counts as frozen when a FreezeDates row has ToDate 0 and a FromDate on
				// or before today.
				sql.Append("Select * from FreezeDates WHERE MemberID = ");
				sql.Append(m_intCurrentMemberID);
				sql.Append(" AND ToDate = 0");
				sql.Append(" AND FromDate <= ");
				sql.Append(CSUtilities.GetDate(DateTime.Now));
				DataSet frozen = CSUtilities.GetDataSet("is frozen",sql.ToString());

				if(frozen != null && frozen.Tables[0].Rows.Count > 0)
				{
					// A line break is added only when the box already holds more than one
					// character, so the notice does not start with a blank line.
					if(txtMessages.Text != null && txtMessages.Text.Length > 1)
						txtMessages.Text += "\r\n";
					txtMessages.Text += "This member is currently frozen";
				}

			}
			catch(Exception)
			{
				if(!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();
			}
		}

		/// <summary>
		/// Writes _VisitsTotal and _VisitsThisMonth back for m_strCurrentMemberID. Callers must
		/// have changed those fields first. If the member has no CheckinInfo row, the update
		/// changes nothing.
		/// </summary>
		private void UpdateCheckinInfo()
		{
			StringBuilder sql = new StringBuilder();
			sql.Append("Update CheckinInfo Set TotalVisits = ");
			sql.Append(_VisitsTotal);
			sql.Append(",VisitsThisMonth = ");
			sql.Append(_VisitsThisMonth);
			sql.Append(" WHERE MemberID = ");
			sql.Append(m_strCurrentMemberID);

			CSUtilities.IssueNonQuery(sql.ToString());
			return;
		}
		#endregion

		#region front desk checkin

		/// <summary>
		/// Turning front-desk mode on records the current highest ID in each of the three tables.
		/// CheckForCheckin then reacts only to rows added after that, not to the existing history.
		/// It also stops checkinTimer and readMessageTimer. Turning it off zeroes the counters, and
		/// the next switch-on records fresh ones. checkinTimer is not restarted here.
		/// </summary>
		private void chbxUsingFrontDesk_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chbxUsingFrontDesk.Checked)
			{
				_LastCheckinID = GetHighestCheckinID();
				_LastFrontDeskID = GetHighestFrontDeskCheckinID();
				_LastFamilyFrontDeskID = GetHighestFamilyCheckinID();

				_UsingFrontDesk = true;
				usingFrontDeskTimer.Start();
				checkinTimer.Stop();
				readMessageTimer.Stop();
			}
			else
			{
				_UsingFrontDesk = false;
				_LastCheckinID = 0;
				_LastFrontDeskID = 0;
				_LastFamilyFrontDeskID = 0;
				usingFrontDeskTimer.Stop();
			}
			SetFocusToCardNumber();
		}

		/// <summary>
		/// On an empty table MAX returns NULL, so the cell is DBNull and the int cast throws; the
		/// catch then returns 0, as it does for a null DataSet or any query failure. The two
		/// methods below follow the same pattern.
		/// </summary>
		private int GetHighestCheckinID()
		{
			try
			{
                DataSet dsHighestCheckinID = CSUtilities.GetDataSet("highest checkin","Select MAX(CheckinID) From Checkin");

				if (dsHighestCheckinID != null)
				{
					if (dsHighestCheckinID.Tables[0].Rows.Count > 0)
					{
						return (int)dsHighestCheckinID.Tables[0].Rows[0][0];
					}
					else
						return 0;
				}
				else
					return 0;
			}
			catch(Exception)
			{
				return 0;
			}
		}

		private int GetHighestFrontDeskCheckinID()
		{
			try
			{
				DataSet dsHighestID = CSUtilities.GetDataSet("highest checkin","Select MAX(FrontDeskCheckinID) From FrontDeskCheckin");

				if (dsHighestID != null)
				{
					if (dsHighestID.Tables[0].Rows.Count > 0)
					{
						return (int)dsHighestID.Tables[0].Rows[0][0];
					}
					else
						return 0;
				}
				else
					return 0;
			}
			catch(Exception)
			{
				return 0;
			}
		}

		private int GetHighestFamilyCheckinID()
		{
			try
			{
				DataSet dsHighestID;
				dsHighestID = CSUtilities.GetDataSet("highest family checkin","Select MAX(FamilyCheckinID) From FrontDeskFamilyCheckin");

				if (dsHighestID != null)
				{
					if (dsHighestID.Tables[0].Rows.Count > 0)
					{
						return (int)dsHighestID.Tables[0].Rows[0][0];
					}
					else
						return 0;
				}
				else
					return 0;
			}
			catch(Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Handles at most one new row per call, taken from Rows[0]. A new Checkin row for this
		/// club comes first. Failing that, it reads FrontDeskCheckin, or FrontDeskFamilyCheckin
		/// when UsingAutoFamilyCheckin is on. Each branch raises its own counter to the handled
		/// row's ID, so later calls skip that row.
		/// </summary>
		private void CheckForCheckin()
		{
			
			DataSet dsCheckin; 
			StringBuilder sql = new StringBuilder();
			sql.Append("Select * from Checkin WHERE CheckinID > ");
			sql.Append(_LastCheckinID);
			sql.Append(" And ClubID = ");
			sql.Append(CSGlobals.ClubID);

			dsCheckin = CSUtilities.GetDataSet("lastCheckin",sql.ToString());

			//check to see if we have to update the BuddyScreen with new info.
			// for each new Checkin Entry, update the member info to the correct record.
			if(dsCheckin != null && dsCheckin.Tables[0].Rows.Count > 0)
			{
				// The counter moves up to the ID of the row handled, so a gap of skipped or
				// foreign-club CheckinIDs before it does not bring the row back on later ticks.
				_LastCheckinID = (int)dsCheckin.Tables[0].Rows[0]["CheckinID"];
				m_strCurrentMemberID = dsCheckin.Tables[0].Rows[0]["MemberID"].ToString();
				
				// get the member record that matches the checkin
				sql.Remove(0,sql.Length);
				sql.Append("Select * from members where MemberID = ");
				sql.Append(m_strCurrentMemberID);

				dsCheckin = CSUtilities.GetDataSet("new checkin",sql.ToString());
				if(dsCheckin != null && dsCheckin.Tables[0].Rows.Count > 0)
				{
					// The screen is cleared and repopulated from the member's card number before
					// DoCheckIn, so the check-in started elsewhere runs here against this member's
					// fields.
					ClearScreen();

					cardNumber = dsCheckin.Tables[0].Rows[0]["CardNumber"].ToString();
					cardNumber = cardNumber.Trim();
					txtCardNumber.Text = cardNumber;
					fieldsHaveBeenPopulated = false;
					PopulateFieldsByCardNumber();

					// now we can remotely check in someone from another CheckIn Screen
					DoCheckIn();
				}
			}
			else if(!CSGlobals.UsingAutoFamilyCheckin )
			{
				sql.Remove(0,sql.Length);
				sql.Append("Select * From FrontDeskCheckin WHERE FrontDeskCheckinID > ");
				sql.Append(_LastFrontDeskID);

				dsCheckin = CSUtilities.GetDataSet("front desk checkin",sql.ToString());

                if (dsCheckin != null && dsCheckin.Tables[0].Rows.Count > 0)
				{
					_LastFrontDeskID = (int)dsCheckin.Tables[0].Rows[0]["FrontDeskCheckinID"];
					m_strCurrentMemberID = dsCheckin.Tables[0].Rows[0]["MemberID"].ToString();

					m_ImagesDir = CSGlobals.ImagesDir;
					StringBuilder imagePath = new StringBuilder();
					// Ensures exactly one slash between ImagesDir and the file name in the row's
					// Jpeg column. If the image fails to load, the error is ignored and the
					// previous picture stays.
					if(m_ImagesDir.EndsWith("/"))
					{
						imagePath.Append(m_ImagesDir);
					}
					else
					{
						imagePath.Append(m_ImagesDir);
						imagePath.Append("/");
					}
					imagePath.Append(dsCheckin.Tables[0].Rows[0]["Jpeg"].ToString());
					try
					{
						MemberPicture = Image.FromFile(imagePath.ToString());
						picCheckInResults.Image = MemberPicture;
					}
					catch{}

					txtMessages.Text = dsCheckin.Tables[0].Rows[0]["Description"].ToString();

					// A front-desk row with MemberID "0" shows only its picture and Description;
					// no member lookup or list change follows.
					if(m_strCurrentMemberID != "0")
					{
						sql.Remove(0,sql.Length);
						sql.Append("Select * from members where MemberID = ");
						sql.Append(m_strCurrentMemberID);
						dsCheckin = CSUtilities.GetDataSet("new checkin",sql.ToString());
						if(dsCheckin != null && dsCheckin.Tables[0].Rows.Count > 0)
						{
							cardNumber = dsCheckin.Tables[0].Rows[0]["CardNumber"].ToString();
							cardNumber = cardNumber.Trim();
							txtCardNumber.Text = cardNumber;
							fieldsHaveBeenPopulated = false;
							PopulateFieldsByCardNumber();
							ShowPicture();
							
							// For a member still in the checked-in list, the front-desk row
							// removes them and lowers both the total and the member counters,
							// which acts as a check-out.
							if (RemoveFromCheckedInList(cardNumber))	// true if the member was checked in, and is remove.
							{
								_TotalMembersCheckedIn --;
								_TotalCheckedIn--;
								txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
								txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();

							}
						}
					}
				}
			}
			else
			{
				sql.Remove(0,sql.Length);
				sql.Append("Select * From FrontDeskFamilyCheckin WHERE FamilyCheckinID > ");
				sql.Append(_LastFamilyFrontDeskID);
				dsCheckin = CSUtilities.GetDataSet("front desk family checkin",sql.ToString());
                if (dsCheckin != null && dsCheckin.Tables[0].Rows.Count > 0)
				{
					_LastFamilyFrontDeskID = (int)dsCheckin.Tables[0].Rows[0]["FamilyCheckinID"];
					m_strCurrentMemberID = dsCheckin.Tables[0].Rows[0]["MemberID"].ToString();

					ClearScreen();
					cardNumber = dsCheckin.Tables[0].Rows[0]["CardNumber"].ToString();
					cardNumber = cardNumber.Trim();
					txtCardNumber.Text = cardNumber;
					fieldsHaveBeenPopulated = false;
					PopulateFieldsByCardNumber();
					DoCheckIn();
					// After DoCheckIn, the Checkin counter jumps to the current maximum. Any
					// Checkin rows written up to now, including one DoCheckIn may have just added,
					// are then not handled again by the first branch on a later call.
					_LastCheckinID = GetHighestCheckinID();
				}
			}
		}
		#endregion
		#region employee

		/// <summary>
		/// Treats cardNumber as an employee number and toggles that employee's time clock. An open
		/// TimeClock row (TimeOut 0) is closed; otherwise a new open row is inserted. Single quotes
		/// are doubled before the number goes into the query, and a null cardNumber appends
		/// nothing, giving an empty string match.
		/// </summary>
		private void ClockEmployee()
		{
			_IsClockedIn = false;
			StringBuilder sql = new StringBuilder();

			sql.Append("Select * from Employee where EmployeeNumber = '");
			sql.Append(cardNumber == null ? cardNumber : cardNumber.Replace("'", "''"));
			sql.Append("'");
			DataSet empID = CSUtilities.GetDataSet("employeeID",sql.ToString());

			if (empID == null ||  empID.Tables[0].Rows.Count <= 0)
			{
				MessageBox.Show("Unable to find this employee");
				return;
			}
			
			string currentEmpID = empID.Tables[0].Rows[0]["EmployeeID"].ToString();
			string empName = empID.Tables[0].Rows[0]["FirstName"].ToString() + " " + empID.Tables[0].Rows[0]["LastName"].ToString();

			StringBuilder sql2 = new StringBuilder();
			sql2.Append("Select * from TimeClock Where EmployeeID = ");
			sql2.Append(currentEmpID);
			sql2.Append(" AND TimeOut = 0");
			DataSet dsCheckIn = CSUtilities.GetDataSet("clocked in",sql2.ToString());

			if (dsCheckIn != null && dsCheckIn.Tables[0].Rows.Count > 0)
				_IsClockedIn = true;
			else
				_IsClockedIn = false;

			StringBuilder sql3 = new StringBuilder();
			if (_IsClockedIn)
			{
				// Closes every open row for the employee, since the WHERE clause can match more
				// than one. Hours and Minutes keep the 0 written at clock-in.
				sql3.Append("Update TimeClock Set DateOut = ");
				sql3.Append(CSUtilities.GetDate(DateTime.Now));
				sql3.Append(",TimeOut = ");
				sql3.Append(CSUtilities.GetTime(DateTime.Now));
				sql3.Append(" WHERE EmployeeID = ");
				sql3.Append(currentEmpID);
				sql3.Append(" AND TimeOut = 0");
                int rowsAffected = CSUtilities.IssueNonQuery(sql3.ToString());

                // Any result of 0 or more counts as success, even 0 rows changed; only a negative
                // count is an error. A failed clock-out still goes on to show notes, while a
                // failed clock-in returns before them.
                if (rowsAffected >= 0)
				{
					txtCardNumber.Text = "";
					string message = empName; 
					message += " has been clocked out";
					MessageBox.Show(message);
				}
				else
				{
					MessageBox.Show("There was an error clocking out");
				}
			}
			else
			{
				// DateOut, TimeOut, Hours and Minutes start at 0. The TimeOut of 0 is what the
				// next call looks for to recognise an open shift.
				sql3.Append("insert into TimeClock (EmployeeID,DateIn,TimeIn,DateOut,TimeOut,Hours,Minutes,ClubID,DepartmentID) VALUES(");
				sql3.Append(currentEmpID);
				sql3.Append(",");
				sql3.Append(CSUtilities.GetDate(DateTime.Now));
				sql3.Append(",");
				sql3.Append(CSUtilities.GetTime(DateTime.Now));
				sql3.Append(",0,0,0,0,");
				sql3.Append(CSGlobals.ClubID);
				sql3.Append(",");
				sql3.Append(CSGlobals.DepartmentID);
				sql3.Append(")");
                int rowsAffected = CSUtilities.IssueNonQuery(sql3.ToString());
				if (rowsAffected >= 0)
				{
					txtCardNumber.Text = "";
					string message = empName; 
					message += " has been clocked in";
					MessageBox.Show(message);
				}
				else
				{
					MessageBox.Show("There was an error clocking in");
					return;
				}
			}

			// Show any notes for this employee
			try
			{
				// Selects notes with LinkedToTable 2 whose LinkID is this employee's ID, not
				// deleted, and marked for display at check-in.
				StringBuilder sql4 = new StringBuilder();
				sql4.Append("Select * from Notes Where LinkedToTable = ");
				sql4.Append(2);
				sql4.Append(" AND LinkID = ");
				sql4.Append(currentEmpID);
				sql4.Append(" AND Deleted = 0");
				sql4.Append(" AND DisplayAtCheckin <> 0");

				DataSet dsEmployeeMessage = CSUtilities.GetDataSet("employee notes",sql4.ToString());
                if(dsEmployeeMessage != null)
                {
                    // Each note gets its own modal box, so the operator must dismiss them one by
                    // one. An error in this part is swallowed, and the clock action already done
                    // stands.
                    txtCardNumber.Text = "";
                    // Display all notes.
                    for (int i=0; i<dsEmployeeMessage.Tables[0].Rows.Count; i++)
                    {
                        MessageBox.Show(this,dsEmployeeMessage.Tables[0].Rows[i]["Body"].ToString(), "EMPLOYEE MESSAGE");
                    }
                }
				
			}
			catch(Exception){}
		}
		#endregion

        /// <summary>
        /// Toggles class check-in mode. Ending it clears _ClassPlanID, m_PlanID and the must-have
        /// flag, and resets the button and the plan box. Starting it opens frmChooseMembershipPlan;
        /// OK stores the chosen plan ID, name and must-have flag and turns the button red. Cancel
        /// clears the same fields as ending, but leaves the button and the plan box as they were.
        /// Starting does not set m_PlanID.
        /// </summary>
        private void btnClassCheckin_Click(object sender, System.EventArgs e)
        {
            if (_ClassCheckin)
            {
                m_PlanID = 0;
                _ClassPlanID = 0;
                btnClassCheckin.Text = "Start Class Check-in";
                btnClassCheckin.BackColor = btnRefreshCheckinList.BackColor;
                txtMembershipUsed.Text = "";
                txtMembershipUsed.BackColor = Color.White;
                _ClassCheckinMustHave = false;
                _ClassCheckin = false;
            }
            else
            {
                frmChooseMembershipPlan frm = new frmChooseMembershipPlan();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _ClassPlanID = frm.SelectedPlanID;
                    btnClassCheckin.Text = "End Class Check-in";
                    btnClassCheckin.BackColor = Color.Red;
                    txtMembershipUsed.Text = frm.SelectedPlanName;
                    _ClassCheckinMustHave = frm.MustHaveMembership;
                    _ClassCheckin = true;
                }
                else
                {
                    _ClassCheckin = false;
                    _ClassCheckinMustHave = false;
                    _ClassPlanID = 0;
                    m_PlanID = 0;
                }
            }
            SetFocusToCardNumber();
        }
	}

}
