/*
 * Keeps the check-in screen's member list and checked-in list in step with database rows, and
 * works out membership, billing and station-access details for the member being checked in.
 * Methods build SQL text, read rows through CSUtilities.GetDataSet or write through
 * CSUtilities.IssueNonQuery, then add or remove ListView items and adjust the running counts
 * _TotalCheckedIn, _TotalMembersCheckedIn and _TotalGuestsCheckedIn shown in the count text boxes.
 * Each checked-in item carries a CheckinInfo copy in its Tag, and the shared selectedCheckinInfo
 * field names the entry that guest checkout acts on, so it has to be set before CheckoutGuests
 * runs. Other handlers record no-show check-ins, toggle the door lock and print a visit pass
 * through a Crystal Reports document.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AForge.Video;
using AForge.Video.DirectShow;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using POSLink;
using System.Drawing.Printing;


namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Returns the text as a normalised whole number when it parses as a long, otherwise "0",
		/// so values spliced into SQL here are plain digits with an optional sign; for example "
		/// 42" gives "42", while "12a", an empty string or null give "0".
		/// </summary>
		private static string SqlNumber(string value)
		{
			long number;
			if (long.TryParse(value, out number))
				return number.ToString();
			return "0";
		}

		/// <summary>
		/// Finds the MembershipID for the current member after mapping it to the responsible member
		/// through CSUtilities.GetResponsibleMemberID. If that lookup throws, the current member ID
		/// is used unchanged. With _ClassCheckinMustHave set, a membership under either the
		/// responsible or the current member on _ClassPlanID counts; otherwise only the responsible
		/// member on m_PlanID. Returns "0" when no row matches.
		/// </summary>
		private string GetClassCheckinMembershipID()
		{
			int myMemberID = m_intCurrentMemberID;

			try
			{
				myMemberID = System.Convert.ToInt32(m_intCurrentMemberID);
				myMemberID = CSUtilities.GetResponsibleMemberID(myMemberID);
			}
			catch (Exception err)
			{
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if (_ClassCheckinMustHave)
			{
				sb.Append("Select * from Memberships where (memberID = ");
				sb.Append(myMemberID);
				sb.Append(" OR memberID = ");
				sb.Append(m_intCurrentMemberID);
				sb.Append(") AND planID = ");
				sb.Append(_ClassPlanID);
			}
			else
			{
				sb.Append("Select * from Memberships where memberID = ");
				sb.Append(myMemberID);
				sb.Append(" AND planID = ");
				sb.Append(m_PlanID);
			}


			DataSet ds = CSUtilities.GetDataSet("class primary", sb.ToString());

			// Only the first returned row is read; the query has no ORDER BY, so with several
			// matching memberships the row order comes from the database.
			if ((ds != null) && ds.Tables[0].Rows.Count > 0)
			{
				return (ds.Tables[0].Rows[0]["MembershipID"].ToString());
			}
			return ("0");
		}


		/// <summary>
		/// Focus that lands on this field is handed to SetFocusToCardNumber; the three handlers
		/// below do the same for their own fields.
		/// </summary>
		private void txtNextMeasureDate_GotFocus(object sender, System.EventArgs e)
		{
		
			SetFocusToCardNumber();
		}

		private void txtVisitsTotal_GotFocus(object sender, System.EventArgs e)
		{
		
			SetFocusToCardNumber();
		}

		private void txtVisitsThisMonth_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}

		private void txtMembershipUsed_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}

		/// <summary>
		/// Queries one member, or with addMultiple every member whose ID is at least memberID, and
		/// adds a "Last, First" plus card-number row to lstMembers. The duplicate scan compares
		/// each item's Tag with memberID itself, not with the row's ID, so if that ID is already
		/// listed no row is added; otherwise the first row is added and the method returns true at
		/// once. At most one item is added per call.
		/// </summary>
		public bool AddToMembersList(int memberID,bool addMultiple)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if (addMultiple)
			{
				sb.Append("Select * from Members where MemberID >= ");
			}
			else
			{
				sb.Append("Select * from Members where MemberID = ");
			}
			
			sb.Append(memberID);

			DataSet ds = CSUtilities.GetDataSet("memberList",sb.ToString());
			string strName = "";
			if (ds != null)
			{
				string [] column = new string[2];
				string strCardNumber = "xxxx";
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					strName = row["LastName"].ToString() + ", " + row["FirstName"].ToString();
					column[0] = strName;
					strCardNumber = row["CardNumber"].ToString();
					column[1] = strCardNumber;
					ListViewItem newMember = new ListViewItem(column);
					int listViewLength = lstMembers.Items.Count;
					int index = -1;
					// A Tag that is null or not an int makes the cast throw; the catch then leaves
					// index at -1 unless a match was found earlier, so the row is still added.
					try
					{
						for (int i = 0; i < listViewLength; i++)
						{
							ListViewItem item = lstMembers.Items[i];
							if ((int)item.Tag == memberID)
							{
								index = i;
								break;
							}
						}
					}
					catch (Exception e)
					{
						string x = e.Message;
					}

					if (index == -1)
					{
						lstMembers.Items.Add(newMember);
						// An unset sort order is switched to Ascending before Sort, so the new
						// item is placed by lvwColumnSorter rather than left at the end.
						if (lvwColumnSorter.Order == SortOrder.None) lvwColumnSorter.Order = SortOrder.Ascending;
						lstMembers.Sort();
						return true;

					}
				}
			}
			return false;
		}

		/// <summary>
		/// Adds the member as a row of name, current time and card number, treating a row with the
		/// same card number as already checked in. A new row raises the member or guest count and
		/// the total; guests are drawn in dark green. Only the first returned row is considered:
		/// the method returns true when it added that row and false when the card was already
		/// listed or the member was not found.
		/// </summary>
		public bool AddToCheckinList(int memberID,bool isMember)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append("Select * from Members where MemberID = ");
			sb.Append(memberID);

			DataSet ds = CSUtilities.GetDataSet("memberList",sb.ToString());
			string strName = string.Empty;
			string strTime = string.Empty;
			if (ds != null)
			{
				string [] column = new string[3];
				string strCardNumber = "xxxx";
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					strName = row["LastName"].ToString() + ", " + row["FirstName"].ToString();
					column[0] = strName;
					strTime = CSUtilities.FormatTime(CSUtilities.GetTime(System.DateTime.Now).ToString());
					column[1] = strTime;
					strCardNumber = row["CardNumber"].ToString();
					column[2] = strCardNumber;

					ListViewItem newMember = new ListViewItem(column);
					int listViewLength = lstCheckedIn.Items.Count;
					int index = -1;
					try
					{
						for (int i = 0; i < listViewLength; i++)
						{
							ListViewItem item = lstCheckedIn.Items[i];
							
							// Duplicates are detected by the card-number column, not by member ID.
							if (item.SubItems[2].Text.CompareTo(strCardNumber) == 0)
							{
								index = i;
								break;
							}
						}
					}
					catch (Exception e)
					{
						string x = e.Message;
					}

					if (index == -1)
					{
						if (isMember)
							_TotalMembersCheckedIn++;
						else 
						{
							_TotalGuestsCheckedIn++;
							newMember.ForeColor = Color.DarkGreen;
						}

						_TotalCheckedIn++;

						selectedCheckinInfo.memberID = memberID.ToString();
						selectedCheckinInfo.prospectID = "0";
						selectedCheckinInfo.cardNumber = strCardNumber;
						selectedCheckinInfo.guest = !isMember;
						selectedCheckinInfo.time = strTime;

						// CheckinInfo is a struct, so the Tag holds a boxed copy; later changes to
						// selectedCheckinInfo do not alter entries already in the list.
						newMember.Tag = (object)selectedCheckinInfo;
						
						lstCheckedIn.Items.Add(newMember);

						txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
						txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
						txtGuestCheckedIn.Text = _TotalGuestsCheckedIn.ToString();

						return true;
					}
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds a guest row built from the Members row for prospectID, or, when no guest name is
		/// required, for memberID, the member who brought the guest. Nothing happens when that
		/// row is missing.
		/// </summary>
		public void AddProspectToCheckedinList(string memberID,string prospectID,string timeIN)
		{
			string [] column = new string[3];
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Select * from Members WHERE MemberID = ");
			// The row looked up is the prospect's when guest names are required, else the host
			// member's; the chosen ID passes through SqlNumber, so a non-numeric ID queries
			// MemberID 0.
			sb.Append(SqlNumber(CSGlobals.GuestNameRequired ? prospectID : memberID));

			DataSet ds = CSUtilities.GetDataSet("prospects",sb.ToString());
			if ((ds != null) && ds.Tables[0].Rows.Count > 0)
			{
				if (!CSGlobals.GuestNameRequired)
				{
					column[0] = "GUEST OF: ";
					column[0] += ds.Tables[0].Rows[0]["LastName"].ToString() + ", " + ds.Tables[0].Rows[0]["FirstName"].ToString();

					column[1] = CSUtilities.FormatTime(timeIN);
					// The third column, "GUEST-" followed by the raw time in, stands in for a card
					// number; CheckoutGuests recognises such entries by that prefix, and
					// RemoveFromCheckedInList finds them by this text.
					column[2] = "GUEST-" + timeIN;

					selectedCheckinInfo.memberID = memberID;
					selectedCheckinInfo.prospectID = "0";
					selectedCheckinInfo.cardNumber = column[2];
					selectedCheckinInfo.guest = true;
					selectedCheckinInfo.time = timeIN;
				}
				else
				{
					column[0] = ds.Tables[0].Rows[0]["LastName"].ToString() + ", " + ds.Tables[0].Rows[0]["FirstName"].ToString();
					column[1] = CSUtilities.FormatTime(timeIN);
					column[2] = ds.Tables[0].Rows[0]["CardNumber"].ToString();

					selectedCheckinInfo.memberID = memberID;
					selectedCheckinInfo.prospectID = prospectID;
					selectedCheckinInfo.cardNumber = column[2];
					selectedCheckinInfo.guest = true;
					selectedCheckinInfo.time = timeIN;
				}

				// No existing entry is searched for here, so each call that finds a row adds one
				// item and increments both the guest count and the total.
				ListViewItem newMember = new ListViewItem(column);
				newMember.ForeColor = Color.DarkGreen;

				newMember.Tag = (object)selectedCheckinInfo;

				lstCheckedIn.Items.Add(newMember);

				_TotalCheckedIn++;
				_TotalGuestsCheckedIn++;
				txtGuestCheckedIn.Text = _TotalGuestsCheckedIn.ToString();
				txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
			}

		}

		/// <summary>
		/// Checks out the guest named by selectedCheckinInfo. A "GUEST-" entry is closed in
		/// GuestCheckin under CSGlobals.WalkinMemberID and its stored time in; a named prospect is
		/// closed under its own prospect ID and time in. When the update changes at least one row
		/// the list item is removed and the counts refreshed, and true is returned even if no item
		/// matched. Entries that are neither kind, an update changing nothing, or an exception give
		/// false.
		/// </summary>
		private bool CheckoutGuests(int memberID)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				if (selectedCheckinInfo.cardNumber.StartsWith("GUEST"))
				{
					string strHoldTimeIn = string.Empty;
					string [] splitArray = selectedCheckinInfo.cardNumber.Split(new char[] { '-'});
					// The card text has to split on '-' into exactly two parts; a text with a
					// further hyphen gives more parts and the checkout stops with false. The time
					// used in the update comes from the stored time field, not from the split.
					if (splitArray.Length == 2)
					{
						strHoldTimeIn = selectedCheckinInfo.time;
					}
					else return false;

					sb.Append("Update GuestCheckin Set DateOut = ");
					sb.Append(CSUtilities.GetDate(System.DateTime.Now));
					sb.Append(", TimeOut = ");
					sb.Append(CSUtilities.GetTime(System.DateTime.Now));
					sb.Append(" Where ProspectID = ");
					sb.Append(CSGlobals.WalkinMemberID);
					sb.Append(" AND TimeIn = ");
					sb.Append(SqlNumber(strHoldTimeIn));

					if (CSUtilities.IssueNonQuery(sb.ToString()) > 0)
					{
						if (RemoveFromCheckedInList(selectedCheckinInfo.cardNumber))
						{
							_TotalGuestsCheckedIn--;
							txtGuestCheckedIn.Text = _TotalGuestsCheckedIn.ToString();
							txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
							// The total is recomputed as members plus guests rather than
							// decremented, so it stays equal to the sum of the two counts.
							_TotalCheckedIn = _TotalGuestsCheckedIn + _TotalMembersCheckedIn;
							txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
						}
						return true;
					}
					else return false;
				}
				else if (selectedCheckinInfo.prospectID.CompareTo("0") != 0)
				{
					sb.Remove(0,sb.Length);
					sb.Append("Update GuestCheckin set DateOut = ");
					sb.Append(CSUtilities.GetDate(System.DateTime.Now));
					sb.Append(", TimeOut = ");
					sb.Append(CSUtilities.GetTime(System.DateTime.Now));
					sb.Append(" Where ProspectID = ");
					sb.Append(SqlNumber(selectedCheckinInfo.prospectID));
					sb.Append(" AND TimeIn = ");
					sb.Append(SqlNumber(selectedCheckinInfo.time));

					if (CSUtilities.IssueNonQuery(sb.ToString()) > 0)
					{
						if (RemoveFromCheckedInList(selectedCheckinInfo.cardNumber))
						{
							_TotalGuestsCheckedIn--;
							txtGuestCheckedIn.Text = _TotalGuestsCheckedIn.ToString();
							txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
							_TotalCheckedIn = _TotalGuestsCheckedIn + _TotalMembersCheckedIn;
							txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
						}

						return true;
					}
					else return false;
				}
			}
			catch (Exception err)
			{
				// In unattended mode no message box is shown and control falls through to the
				// final return false.
				if (!CSGlobals.UsingUnattendedCheckin)
				{
					MessageBox.Show("unable to checkout guests" );
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes the first item whose third column equals cardNum exactly and stops there, so
		/// only one entry goes per call. When the list ends up empty, selectedCheckinInfo is reset
		/// to placeholder values so no removed entry stays selected.
		/// </summary>
		private bool RemoveFromCheckedInList(string cardNum)
		{
			bool found = false;
			ListView.ListViewItemCollection checkedInCollection = lstCheckedIn.Items;
			foreach (ListViewItem item in checkedInCollection)
			{
				if (item.SubItems[2].Text == cardNum)
				{
					lstCheckedIn.Items.Remove(item);
					found = true;
					break;
				}
			}

			if (lstCheckedIn.Items.Count <= 0)
			{
				selectedCheckinInfo.memberID = "0";
				selectedCheckinInfo.prospectID = "0";
				selectedCheckinInfo.cardNumber = string.Empty;
				selectedCheckinInfo.guest = false;
				selectedCheckinInfo.time = "24:00:00 AM";
			}

			return found;
		}


		/// <summary>
		/// Runs only when the current member has an open Checkin row (DateOut = 0) under
		/// primaryMembershipID and the membership has more than one undeleted member; otherwise it
		/// returns false without a dialog. The front-desk timer is stopped while frmFamilyMembers
		/// is shown and restarted on both outcomes. On OK, every listed guest brought by any family
		/// member is checked out and true is returned; on cancel, _FamilyCheckOutWasCancelled is
		/// set, isCheckingIn cleared and false returned.
		/// </summary>
		private bool CheckoutFamily()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Select * From Checkin WHERE MembershipID = ");
			sb.Append(SqlNumber(primaryMembershipID));
			sb.Append(" AND DateOut = 0 AND MemberID = ");
			sb.Append(SqlNumber(m_strCurrentMemberID));

			DataSet ds = CSUtilities.GetDataSet("family checkout",sb.ToString());
			

			if ((ds == null )|| !(ds.Tables[0].Rows.Count > 0))
			{
				return false;
			}

			sb.Remove(0,sb.Length);
			sb.Append("Select * From Members where Deleted = 0 AND PrimaryMembership = ");
			sb.Append(SqlNumber(primaryMembershipID));

			DataSet dsMembers = CSUtilities.GetDataSet("family members",sb.ToString());
			if ((dsMembers != null) && dsMembers.Tables[0].Rows.Count > 1)
			{
				frmFamilyMembers.IsCheckingIn = false;
				frmFamilyMembers fm = new frmFamilyMembers();
				fm.FamilyMembersDS = dsMembers;
				fm.MembershipID = primaryMembershipID;
				fm.PopulateControls();

				if (_UsingFrontDesk || chbxUsingFrontDesk.Checked)
					usingFrontDeskTimer.Stop();
				if (fm.ShowDialog() == DialogResult.OK)
				{
					//Check out guests for all family members
					// CheckoutGuests acts on the selected entry, so each listed guest of a member is
					// selected in turn, and the entry selected before is selected again after.
					CheckinInfo selected = selectedCheckinInfo;
					// The items are copied to an array first because CheckoutGuests removes items
					// from lstCheckedIn, and those removals must not disturb this loop.
					ListViewItem[] checkedIn = new ListViewItem[lstCheckedIn.Items.Count];
					lstCheckedIn.Items.CopyTo(checkedIn, 0);
					for (int i=0;i<dsMembers.Tables[0].Rows.Count;i++)
					{
						foreach (ListViewItem item in checkedIn)
						{
							CheckinInfo info = (CheckinInfo)item.Tag;
							// Guest entries store their host's member ID as text, so the match is
							// a string comparison with the family row's MemberID.
							if (info.guest && info.memberID == dsMembers.Tables[0].Rows[i]["MemberID"].ToString())
							{
								selectedCheckinInfo = info;
								CheckoutGuests((int)dsMembers.Tables[0].Rows[i]["MemberID"]);
							}
						}
					}
					selectedCheckinInfo = selected;
					if (_UsingFrontDesk || chbxUsingFrontDesk.Checked)
						usingFrontDeskTimer.Start();

					return true;
				}
				else
				{
					_FamilyCheckOutWasCancelled = true;
					isCheckingIn = false;
					if (_UsingFrontDesk || chbxUsingFrontDesk.Checked)
						usingFrontDeskTimer.Start();

					return false;
				}
			}
			else return false;
		}

		/// <summary>
		/// Returns the date to show as the member's next invoice date and sets _HasLatePayments
		/// along the way; any exception gives "N/A". When money is owed and an open invoice exists,
		/// the date comes from the open invoices ordered by ToDate; otherwise it is built from
		/// unpaid AccountsReceivable rows, and "N/A" is returned when there is at most one such
		/// row.
		/// </summary>
		private string GetNextInvoiceDate(int memberID)
		{
			string strDate = "N/A";
			try
			{
				_HasLatePayments = false;
				CSBilling billingObj = new CSBilling();
				int amountOwed = billingObj.GetCurrentAmountOwed(memberID);

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("Select * FROM Invoices WHERE MemberID = ");
				sb.Append(memberID);
				sb.Append(" AND RemainingBalance > 0 ");
				sb.Append(" order by ToDate ");

				DataSet dsInvoices = CSUtilities.GetDataSet("invoiceDate",sb.ToString());

				if ((dsInvoices != null) && dsInvoices.Tables[0].Rows.Count >= 1 && amountOwed > 0)
				{
					int intDate = (int)dsInvoices.Tables[0].Rows[0]["ToDate"];
					strDate = CSUtilities.FormatDate(intDate.ToString());
					DateTime dt = CSUtilities.MakeDateFromInt(intDate);
					int totalCredits = CSUtilities.GetCurrentInvoiceCredits(memberID);
					int invoiceRemaining = (int)dsInvoices.Tables[0].Rows[0]["RemainingBalance"];
					// If current credits cover the earliest open invoice and another open invoice
					// exists, the next one's ToDate is shown; for example credits of 50 against a
					// remaining 50 move the date to the second invoice.
					if (totalCredits >= invoiceRemaining && dsInvoices.Tables[0].Rows.Count > 1)
					{
						intDate = (int)dsInvoices.Tables[0].Rows[1]["ToDate"];
						dt = CSUtilities.MakeDateFromInt(intDate);
						strDate = CSUtilities.FormatDate(intDate.ToString());
					}

					System.Text.StringBuilder sb1 = new StringBuilder(250,500);
					sb1.Append("Select NetDays From InvoiceTerms WHERE ClubID = ");
					sb1.Append(CSGlobals.ClubID);

					DataSet dtGrace = CSUtilities.GetDataSet("grace",sb1.ToString());
					if (dtGrace != null && dtGrace.Tables[0].Rows.Count > 0)
					{
						int daysToAdd = (int)dtGrace.Tables[0].Rows[0][0];
						DateTime dt2 = System.DateTime.Now;
						dt = dt.AddDays(daysToAdd);

						// Late means today is past the invoice date plus NetDays from InvoiceTerms
						// with NetDays non-zero, or more than one open invoice while credits do
						// not cover the first. With NetDays 10 the member becomes late on the
						// eleventh day after that date; a NetDays of 0 never trips the first test.
						if (dt2 > dt && daysToAdd != 0)
						{
							//Grace Period has ended.
							_HasLatePayments = true;
						}
						else if (dsInvoices.Tables[0].Rows.Count > 1 && totalCredits < invoiceRemaining)
						{
							_HasLatePayments = true;
						}
					}

					if (amountOwed <= 0)
					{
						_HasLatePayments = false;
					}

					sb1.Remove(0,sb1.Length);
					try
					{
						sb1.Append("Select SUM(RemainingBalance) From Invoices Where MemberID = ");
						sb1.Append(memberID);
						DataSet dsBalance = CSUtilities.GetDataSet("late payments remaining balance",sb1.ToString());
						if ((dsBalance != null) && (dsBalance.Tables[0].Rows.Count > 0))
						{
							// A SUM over no rows comes back as DBNull, which makes Convert.ToInt32
							// throw; the inner catch then leaves _HasLatePayments as set above. A
							// total of zero or less clears the flag.
							int totalLateBalances = System.Convert.ToInt32(dsBalance.Tables[0].Rows[0][0]);
							if (totalLateBalances <= 0)
								_HasLatePayments = false;
						}
					}
					catch (Exception err)
					{
						string strTest = err.Message;
					}
					
				}
				else
				{
					System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
					sb1.Append("Select * From AccountsReceivable Where PaymentMethodID = 0 AND MemberID = ");
					sb1.Append(memberID);
					sb1.Append(" Order by DueDate");

					DataSet dsNextDueDate =  CSUtilities.GetDataSet("next accounts receivable",sb1.ToString());
					if ((dsNextDueDate != null) && dsNextDueDate.Tables[0].Rows.Count > 1)
					{
						System.Text.StringBuilder dd = new StringBuilder("Select * from MemberDetails WHERE MemberID = ",100);
						dd.Append(memberID);
						DataSet dsDD = CSUtilities.GetDataSet("MD",dd.ToString());
						// Billing day defaults to 1 when the member has no MemberDetails row.
						int billingDom = 1;
						if ((dsDD != null) && (dsDD.Tables[0].Rows.Count > 0))
						{
							billingDom = (int)dsDD.Tables[0].Rows[0]["BillingDOM"];
						}

						int nextDueDate = (int)dsNextDueDate.Tables[0].Rows[0]["DueDate"];
						// DueDate is read as an integer with the year above the last four digits
						// and the month in the two before the day; its own day part is dropped and
						// replaced by BillingDOM, clamped to the month's length. For example,
						// BillingDOM 31 in a 30-day month gives day 30.
						DateTime myNextDueDate = new DateTime(nextDueDate/10000,
							(nextDueDate/100)%100,
							Math.Min(billingDom, DateTime.DaysInMonth(nextDueDate/10000, (nextDueDate/100)%100)));

						// The "d" format gives the current culture's short date pattern.
						strDate = String.Format("{0:d}",myNextDueDate);
					}
					else
					{
						strDate = "N/A";
					}

				}
			}
			catch (Exception err)
			{
				strDate = "N/A";
			}

			return strDate;
		}
		/// <summary>
		/// Mirrors the checkbox into _UsingDoorLock, updates its caption and starts or stops the
		/// front-desk process through CSUtilities.
		/// </summary>
		private void cbxUsingDoorLock_CheckedChanged(object sender, System.EventArgs e)
		{
			_UsingDoorLock = cbxUsingDoorLock.Checked;
			if (_UsingDoorLock)
			{
				cbxUsingDoorLock.Text = "Door lock is active";
				CSUtilities.StartFrontDesk();
			}
			else
			{
				cbxUsingDoorLock.Text = "Door lock is off";
				CSUtilities.StopFrontDesk();
			}
		}

		

		/// <summary>
		/// Prints the visit pass for _CheckinID, showing a splash screen meanwhile. The printer is
		/// the receipt printer if one is set, else the report printer, and if that is none too, the
		/// system default when any printer is installed. The report file comes from the
		/// DBMS-specific folder under InstallDir; if it is missing a message is shown and nothing
		/// prints. Every report table is given the same logon details, and the record selection is
		/// limited to this check-in.
		/// </summary>
		private void PrintVisitPass()
		{
			if (_CheckinID <= 0)
			{
				MessageBox.Show("You must select a visit to print");
				return;
			}
			else
			{
				SplashScreen splashScreen = new SplashScreen();

				splashScreen.UpdateText("Printing Visit Voucher");
				splashScreen.Show();
				splashScreen.Refresh();
				string printerName = CSGlobals.PrinterNone;
				if (CSGlobals.ReceiptPrinter != CSGlobals.PrinterNone)
				{
					printerName = CSGlobals.ReceiptPrinter;
				}
				else
				{
					printerName = CSGlobals.ReportPrinter;
				}

				string reportDirectoryName;
				ReportDocument report;
				if (printerName == CSGlobals.PrinterNone)
				{
					if (PrinterSettings.InstalledPrinters.Count > 0)
					{
						PrintDocument pd2 = new PrintDocument();
						printerName = pd2.PrinterSettings.PrinterName;
					}
				}
				reportDirectoryName = "NONE";

				// InstallDir is normalised in place, so later users of this global also see the
				// trailing slash.
				if (!CSGlobals.InstallDir.EndsWith("/"))
					CSGlobals.InstallDir += "/";
				// ODBC and SQL-over-ODBC share ReportsODBC, plain SQL uses ReportsSQL, and every
				// other DBMS value falls back to Reports.
				if (CSGlobals.DBMS == (int)CSConstants.DBMS.SQL_ODBC ||
				    CSGlobals.DBMS == (int)CSConstants.DBMS.ODBC)
				{
					reportDirectoryName = CSGlobals.InstallDir + "ReportsODBC/";
				}
				else if (CSGlobals.DBMS == (int)CSConstants.DBMS.SQL)
				{
					reportDirectoryName = CSGlobals.InstallDir + "ReportsSQL/";
				}
				else
				{
					reportDirectoryName = CSGlobals.InstallDir + "Reports/";
				}

				if (CSGlobals.ReceiptPrinter != CSGlobals.PrinterNone)
				{
					reportDirectoryName += "VisitPass_Member_ReceiptPrinter.rpt";
				}
				else
				{
					reportDirectoryName += "VisitPass_Member_ReceiptPrinter.rpt";
				}

				report = new ReportDocument();
				if (System.IO.File.Exists(reportDirectoryName))
				{
					report.Load(reportDirectoryName);
				}
				else
				{
					report.Dispose();
					splashScreen.Dispose();
					MessageBox.Show("You are missing report -> Visit Pass");
					return;
				}
				if (report == null)
				{
					splashScreen.Dispose();
					MessageBox.Show("There Was a Problem Creating The Visit Pass");
				}
				else
				{
					CrystalDecisions.Shared.ConnectionInfo ci = new CrystalDecisions.Shared.ConnectionInfo();
					if (CSGlobals.DBMS == (int)CSConstants.DBMS.SQL_ODBC)
					{
						ci.ServerName = "ElreRia_SQL";
						ci.Password = CSUtilities.DatabasePassword;
						ci.UserID = CSUtilities.DatabaseUserName;
					}
					else if (CSGlobals.DBMS == (int)CSConstants.DBMS.ODBC)
					{
						ci.ServerName = "ElreRia";
						ci.Password = CSUtilities.DatabasePassword;
						ci.UserID = CSUtilities.DatabaseUserName;
					}
					else if (CSGlobals.DBMS == (int)CSConstants.DBMS.MYSQL)
					{
						ci.DatabaseName = CSGlobals.DatabaseName;
						ci.Password = CSUtilities.DatabasePassword;
						ci.UserID = "";
					}
					else if (CSGlobals.DBMS == (int)CSConstants.DBMS.SQL)
					{
						ci.ServerName = CSGlobals.DatabaseServer;
						ci.DatabaseName = CSGlobals.DatabaseName;
						ci.Password = CSUtilities.DatabasePassword;
						ci.UserID = CSUtilities.DatabaseUserName;
					}


					Database myDatabase = report.Database;
					Tables myTables = myDatabase.Tables;
					foreach (CrystalDecisions.CrystalReports.Engine.Table myTable in myTables)
					{
						CrystalDecisions.Shared.TableLogOnInfo logInfo = myTable.LogOnInfo;
                        if (CSGlobals.DBMS == (int) CSConstants.DBMS.MYSQL)
						{
							logInfo.ConnectionInfo.AllowCustomConnection = true;
							logInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
						}
						// The table's connection is replaced by ci, so each table logs on with the
						// settings built above for the current DBMS.
						logInfo.ConnectionInfo = ci;
						myTable.ApplyLogOnInfo(logInfo);
					}
					StringBuilder sb = new System.Text.StringBuilder("{Checkin.CheckinID} = ",150);
					sb.Append(_CheckinID);
					report.DataDefinition.RecordSelectionFormula = sb.ToString();


					System.Threading.Thread.Sleep(500);

					bool found = false;
					foreach (String strPrinter in PrinterSettings.InstalledPrinters)
					{
						if (printerName == strPrinter)
						{
							found = true;
							break;
						}
					}


					// The chosen name is applied only when it exactly equals an installed printer
					// name; otherwise the report keeps the printer stored in the file.
					if (printerName != CSGlobals.PrinterNone & found)
					{
						report.PrintOptions.PrinterName = printerName;
					}

					//Let the user choose how many Reciepts to print for a visit.
					int numVouchers = CSGlobals.PrintVisitVouchers;
					// One copy is printed per pass, PrintVisitVouchers times; zero or a negative
					// value prints nothing.
					while ( numVouchers > 0 )
					{
						report.PrintToPrinter(1,false,0,0);
						numVouchers -= 1;
					}
				}
				report.Close();
				report.Dispose();
				splashScreen.Dispose();
			}
		}

		/// <summary>
		/// A right-click while a member with a positive ID is loaded offers to record a no-show. On
		/// Yes a Checkin row is inserted with the no-show status, DateOut and TimeOut 0 and Display
		/// 0, dated from the local clock as yyyyMMdd and HHmmss, and UpdateCheckinInfo is called.
		/// </summary>
		private void cmdCheckIn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && m_intCurrentMemberID != 0)
			{
				if (m_intCurrentMemberID > 0)
				{
					string strMessage = @"Would you like to create a no show check-in?" + txtMemberName.Text;

					if (MessageBox.Show(strMessage, "NO SHOW CHECKIN",
					                    MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder();
						sb.Append("Insert Into Checkin (MemberID,ClubID,MembershipID,PlanID,DateIn,TimeIn,DateOut,TimeOut,CheckinStatusID,Display,StationID) Values(");

						string currentDate = System.DateTime.Now.ToString("yyyyMMdd");
						string currentTime = System.DateTime.Now.ToString("HHmmss");

						sb.Append(SqlNumber(m_strCurrentMemberID) + ",");
						sb.Append(CSGlobals.ClubID + ",");
						sb.Append(SqlNumber(primaryMembershipID) + ",");
						sb.Append(m_PlanID + ",");
						sb.Append(currentDate + ",");
						sb.Append(currentTime + ",0,0,");
						sb.Append(CSConstants.CHECKIN_STATUS_NO_SHOW);
						sb.Append(",0,");
						sb.Append(CSGlobals.StationID);
						sb.Append(")");

						CSUtilities.IssueNonQuery(sb.ToString());

						UpdateCheckinInfo();
					}
				}
			}
		}

		
		

		private void lstCheckedIn_Resize(object sender, System.EventArgs e)
		{
			// Integer division drops the remainder: a width of 457 gives 45*6 = 270 and 45*4 =
			// 180, leaving 7 pixels unassigned.
			colCheckedInMember.Width = lstCheckedIn.Width/10*6;
			colCheckedInTime.Width = lstCheckedIn.Width/10*4;
		}

		/// <summary>
		/// Removes every entry whose Tag has this member ID, which takes the member's own row and
		/// any guest rows stored under that host. guestsDeleted counts the member's row as well, so
		/// a value above 1 means guests were listed, and then all of this member's open
		/// GuestCheckin rows are closed. The member and total counts drop by one; when the list
		/// empties, the selection is reset and both counts are set to 0.
		/// </summary>
		public void RemoveMemberFromList(int memberID)
		{
			int guestsDeleted = 0;

			CheckinInfo ci = new CheckinInfo();
			foreach (ListViewItem item in lstCheckedIn.Items)
			{
				ci = (CheckinInfo)item.Tag;
				if (memberID == System.Convert.ToInt32(ci.memberID))
				{
					lstCheckedIn.Items.Remove(item);
					guestsDeleted++;
				}
			}
			
			if (guestsDeleted > 1)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Remove(0,sb.Length);
				sb.Append("Update GuestCheckin Set DateOut = ");
				sb.Append(CSUtilities.GetDate(System.DateTime.Now));
				sb.Append(", TimeOut = ");
				sb.Append(CSUtilities.GetTime(System.DateTime.Now));
				sb.Append(" where memberID = ");
				sb.Append(memberID);
				sb.Append(" AND DateOut = 0");

				CSUtilities.IssueNonQuery(sb.ToString());
			}

			_TotalCheckedIn--;
			_TotalMembersCheckedIn--;

			if (lstCheckedIn.Items.Count <= 0)
			{
				selectedCheckinInfo.memberID = "0";
				selectedCheckinInfo.prospectID = "0";
				selectedCheckinInfo.cardNumber = string.Empty;
				selectedCheckinInfo.guest = false;
				selectedCheckinInfo.time = "24:00:00 AM";
				_TotalCheckedIn = 0;
				_TotalMembersCheckedIn = 0;
			}

			txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
			txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
		}

		/// <summary>
		/// Class check-ins pass at once. Otherwise the member passes when m_PlanID appears in the
		/// comma-separated CSGlobals._PlansAllowed; for example "3,7" splits to "3" and "7" and
		/// matches plan 7. The match is exact text, so an entry with a space such as " 7" does not
		/// match.
		/// </summary>
		private bool ThisMemberAllowedAtThisStation()
		{
			if (_ClassCheckin)
				return true;

			bool found = false;
			string strPlan = string.Empty;
			
			string [] split = CSGlobals._PlansAllowed.Split(new char[]{','});
			
			for (int i=0;i<split.Length;i++)
			{
				if (split[i].CompareTo(m_PlanID.ToString()) == 0)
				{
					return true;
				}
			}

			// Before searching other memberships, a limited-visits membership has VisitsRemaining
			// written back to m_OriginalLimits and the limited flag is cleared.
			if (_IsLimitedVisitsType)
			{
				System.Text.StringBuilder sb2 = new StringBuilder("Update Memberships SET VisitsRemaining = ");
				sb2.Append(m_OriginalLimits);
				sb2.Append(" WHERE MembershipID = ");
				sb2.Append(SqlNumber(primaryMembershipID));
				CSUtilities.IssueNonQuery(sb2.ToString());
				_IsLimitedVisitsType = false;
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Select * from Memberships Where MemberID = ");
			sb.Append(SqlNumber(m_strCurrentMemberID));
			sb.Append(" AND ActivateDate <= ");
			sb.Append(CSUtilities.GetDate(System.DateTime.Today));
			sb.Append(" AND ExpirationDate >= ");
			sb.Append(CSUtilities.GetDate(System.DateTime.Today));
			sb.Append(" AND DateCancelled = 0");
				
			DataSet ds = CSUtilities.GetDataSet("all memberships",sb.ToString());
			int intVisitsRemaining = 0;

			

			// Each active membership (activated by today, expiring no earlier than today, not
			// cancelled) is checked in turn; the first whose plan is allowed becomes m_PlanID and
			// primaryMembershipID and is loaded through GetMembershipInformation. A limited-visits
			// membership with no visits left adds the no-visits status and returns false;
			// otherwise true. Every return path below sets _InMembershipAllowedAtThisStation back
			// to false.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_InMembershipAllowedAtThisStation = true;
				for (int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					strPlan = ds.Tables[0].Rows[i]["PlanID"].ToString();

					intVisitsRemaining = (int)ds.Tables[0].Rows[i]["VisitsRemaining"];

					for (int j=0;j<split.Length;j++)
					{
						if (strPlan.CompareTo(split[j].ToString()) == 0)
						{
							m_PlanID = System.Convert.ToInt32(strPlan);
							
							primaryMembershipID = ds.Tables[0].Rows[i]["MembershipID"].ToString();
							GetMembershipInformation();
							if (_IsLimitedVisitsType && intVisitsRemaining <= 0)
							{
								checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_NO_VISITS_LEFT);


								ShowCheckinResults();
								_InMembershipAllowedAtThisStation = false;
								return false;
							}

							ShowCheckinResults();
							found = true;
							break;
						}
					}

					if (found)
						break;
				}

				_InMembershipAllowedAtThisStation = false;
				return found;
			}
			{
				_InMembershipAllowedAtThisStation = false;
				return found;
			}
		}

		/// <summary>
		/// Resets selectedCheckinInfo to defaults, then copies the Tag of the item whose card
		/// column equals the cardNumber field. The loop does not stop at the first hit, so with
		/// duplicate card texts the last match wins; with no match the defaults remain.
		/// </summary>
		private void PopulateSelectedCheckinFields()
		{
			selectedCheckinInfo.memberID = "0";
			selectedCheckinInfo.prospectID = "0";
			selectedCheckinInfo.cardNumber = String.Empty;
			selectedCheckinInfo.guest = false;
			selectedCheckinInfo.time = "120000";

			ListView.ListViewItemCollection checkedInCollection = lstCheckedIn.Items;
			foreach (ListViewItem item in checkedInCollection)
			{
				if (item.SubItems[2].Text == cardNumber)
				{
					selectedCheckinInfo = (CheckinInfo)lstCheckedIn.Items[item.Index].Tag;
				}
			}

		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Per-entry data kept in each checked-in item's Tag. cardNumber repeats the item's third
		/// column and is the key RemoveFromCheckedInList uses; guest entries keep their host's ID
		/// in memberID and, when named, their own ID in prospectID, which is "0" otherwise. Being a
		/// struct, each assignment copies all five fields.
		/// </summary>
		private struct CheckinInfo
		{
			public string memberID;
			public string prospectID;
			public string cardNumber;
			public bool guest;
			public string time;
		}

		/// <summary>
		/// Marked Flags so members can be combined with bitwise OR; SND_SYNC is 0, the value when
		/// no other flag is set.
		/// </summary>
		[Flags]
		public enum SoundFlags : int
		{
			SND_SYNC = 0x0000,
			SND_ASYNC = 0x0001,
			SND_NODEFAULT = 0x0002,
			SND_MEMORY = 0x0004,
			SND_LOOP = 0x0008,
			SND_NOSTOP = 0x0010,
			SND_NOWAIT = 0x00002000,
			SND_ALIAS = 0x00010000,
			SND_ALIAS_ID = 0x00110000,
			SND_FILENAME = 0x00020000,
			SND_RESOURCE = 0x00040004
		}
	}
}
