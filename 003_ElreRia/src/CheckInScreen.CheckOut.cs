/*
 * Handles member checkout on the check-in screen and the card entry that leads to either check-out
 * or check-in. Pressing Enter in the card box or clicking the checkout button first commits any
 * pending check-in (UpdateLastVisit, then InsertIntoCheckinTable). DoCheckOut then picks a guest,
 * family or single-member path by querying open Checkin rows and writing DateOut and TimeOut as
 * yyyyMMdd and HHmmss integers. GetMembershipInformation loads the plan and limit state (m_PlanID,
 * m_SpecialPlanType, m_AmountOfLimits and the plan-type flags) that DoCheckOut later reads to
 * report remaining visits or minutes. checkinTimer is stopped when checkout starts and restarted
 * on most exit paths unless the front-desk box is ticked, and staff messages are chosen in English
 * or Spanish by CSGlobals.ClubRegion.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

using POSLink;

namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		#region checkout procedures
		/// <summary>
		/// Returns true when a checkout, or an accepted cancellation, was handled, and false when
		/// nothing could be checked out. cmdCheckOut_Click turns false into a "not currently
		/// checked in" message, and txtCardNumber_KeyDown turns it into a fresh check-in.
		/// removeDisplay is true from the button and false from auto checkout, and it forces
		/// Display = 0 in the single-visit update below.
		/// </summary>
		private bool DoCheckOut(bool removeDisplay)
		{
			// The timer is stopped so it cannot fire while checkout runs. Each return path
			// restarts it only if it should keep running; the empty-card path, for example,
			// restarts it only when the front-desk box is unchecked.
			checkinTimer.Stop();
			cardNumber = txtCardNumber.Text;
			if(cardNumber.Length == 0)
			{
				if(! chbxUsingFrontDesk.Checked)
					checkinTimer.Start();
				return(false);
			}
                  
			// A card number beginning with "GUEST" is checked out as guests under member ID 0. On
			// success the screen is cleared and the checkout sound and picture are shown, and the
			// timer is not restarted on this path.
			if(cardNumber.StartsWith("GUEST"))
			{
				if(CheckoutGuests(0))
				{
					ClearScreen();
					// Errors from playing checkout.wav or loading checkout.jpg from m_ImagesDir
					// are swallowed, so missing media files never turn a completed checkout into a
					// failure.
					try
					{
						string fullPath = m_ImagesDir + "checkout.wav";
						PlaySound(fullPath,IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);	
						fullPath = m_ImagesDir + "checkout.jpg";
						MemberPicture = System.Drawing.Image.FromFile(fullPath);
						picCheckInResults.Image = MemberPicture;
					}
					catch
					{
					}
					return(true);
				}
				else
				{
					return(false);
				}
	
			}
			
			// When a guest row is selected and guest names are required, guests are checked out
			// under the current member. If that fails, control falls through to the member
			// checkout below instead of returning.
			if(selectedCheckinInfo.guest && CSGlobals.GuestNameRequired)
			{
				if(CheckoutGuests(m_intCurrentMemberID))
				{
					ClearScreen();
					try
					{
						string fullPath = m_ImagesDir + "checkout.wav";
						PlaySound(fullPath,IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);	
						fullPath = m_ImagesDir + "checkout.jpg";
						MemberPicture = System.Drawing.Image.FromFile(fullPath);
						picCheckInResults.Image = MemberPicture;
					}
					catch
					{
					}
					return(true);
				}
			}
			// Family checkout runs only for family plans, with auto family check-in on, when
			// check-in was not denied. If CheckoutFamily fails without being cancelled, execution
			// falls through and checks out this member alone.
			if(CSGlobals.UsingAutoFamilyCheckin && m_SpecialPlanType == CSConstants.FAMILY && ! m_CheckinDenied)
			{
				if (CheckoutFamily())
				{
					txtMessages.Text = "This family has been succesfully checked out\r\n" + m_AddToMessage;
					string fullPath = m_ImagesDir + "checkout.wav";
					// Sound and turnstile are skipped while front-desk mode is active. The
					// turnstile opens when UsingAccessControl equals 2 and closes for the CKS
					// setting.
					if (!_UsingFrontDesk)
					{
						PlaySound(fullPath, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
						if (CSGlobals.UsingAccessControl == 2)
						{
							OpenTurnstile();
						}
						if (CSGlobals.UsingAccessControl == CSConstants.CKS)
						{
							CloseTurnstile();
						}
					}

					fullPath = m_ImagesDir + "checkout.jpg";
					try
					{
						MemberPicture = System.Drawing.Image.FromFile(fullPath);
						picCheckInResults.Image = MemberPicture;
					}
					catch
					{
					}
					// This path returns early, so it restarts the timer and clears isCheckingIn
					// itself.
					if (!chbxUsingFrontDesk.Checked)
						checkinTimer.Start();
					isCheckingIn = false;
					return (true);
				}
				else
				{
					// A cancelled family checkout returns true so that neither caller shows "not
					// checked in" or starts a new check-in. The flag is reset so the next attempt
					// starts clean.
					if (_FamilyCheckOutWasCancelled)
					{
						MessageBox.Show("Checkout was cancelled");
						_FamilyCheckOutWasCancelled = false;
						return (true);
					}
				}
			}
			// Selects this member's open visits, meaning rows with no DateOut yet or still
			// displayed, and leaves out status 11. The sort is DateIn ascending and then TimeIn
			// descending, so row 0 is on the earliest date and has the latest time on that date.
			string sqlstring = "Select * from Checkin where MemberID = " + m_strCurrentMemberID + 
				" AND CheckinstatusID <> 11 AND (DateOut = 0 OR Display <> 0)";
			sqlstring +=  " ORDER BY DateIn,TimeIn DESC";

			DataSet checkinDS = CSUtilities.GetDataSet("checkout",sqlstring);
			int numRecords = checkinDS.Tables[0].Rows.Count;
			// Several open rows mean earlier visits were never closed. With attended auto
			// checkout, staff fix them in frmCheckOutUtilityDialog, opened with MemberID set and
			// CheckinID 0. Afterwards there is no return, so execution goes on to close row 0 in
			// the single-visit block below.
			if(numRecords > 1)
			{
				if (!CSGlobals.UsingUnattendedCheckin && CSGlobals.UsingAutoCheckout)
				{
					MessageBox.Show("This member has not been checked out previously\nPlease correct these checkouts before continuing");
					frmCheckOutUtilityDialog.MemberID = m_intCurrentMemberID;
					frmCheckOutUtilityDialog.CheckinID = 0;
					frmCheckOutUtilityDialog frmcouf = new frmCheckOutUtilityDialog();
					frmcouf.ShowDialog(this);
				}
				else
				{
					// When checking out, or checking in with auto checkout on, every open row of
					// the member is closed in one statement as a visit one unit long. For example,
					// TimeIn 93000 gets TimeOut 93001, with DateOut set equal to DateIn.
					if (isCheckingIn && CSGlobals.UsingAutoCheckout || ! isCheckingIn)
					{
						String sqlString = "Update Checkin SET DateOut = DateIn, TimeOut = TimeIn + 1,Display = 0 WHERE (DateOut = 0 OR Display <> 0) AND MemberID = ";
						sqlString = sqlString + m_intCurrentMemberID.ToString();
						// On a duplicate attempt only rows with status 18 are closed, and the
						// checked-in list, counters and success message are left unchanged.
						if (_DuplicateAttempt)
						{
							sqlString = sqlString + " AND CheckinStatusID = 18";
						}
						sqlString = sqlString + " AND DateOut = 0";
						CSUtilities.IssueNonQuery(sqlString);

						if (!_DuplicateAttempt)
						{
							// Each list row whose third column equals the card number is removed,
							// and both totals are decremented. The two total text boxes are
							// rewritten on every pass.
							ListView.ListViewItemCollection myListItems = lstCheckedIn.Items;
							foreach(ListViewItem tempItem in myListItems)
							{
								if (tempItem.SubItems[2].Text == cardNumber)
								{
									lstCheckedIn.Items.Remove(tempItem);
									_TotalCheckedIn--;
									_TotalMembersCheckedIn--;
								}
								txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
								txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
							}

							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								txtMessages.Text = "Este miembro ha registrado su salida exitosamente\r\n" + m_AddToMessage;
							}
							else
							{
								txtMessages.Text = "This member has been succesfully checked out\r\n" + m_AddToMessage;
							}
						}
						// Clearing isCheckingIn means a later Enter press or checkout click will
						// not insert another Checkin row for this visit.
						isCheckingIn = false;
				
						string fullPath = m_ImagesDir + "checkout.wav";
						if (!_UsingFrontDesk)
						{
							PlaySound(fullPath,IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
							if (CSGlobals.UsingAccessControl == 2L)
							{
								OpenTurnstile();
							}					
							if (CSGlobals.UsingAccessControl == CSConstants.CKS || CSGlobals.UsingAccessControl == CSConstants.PERCO)
							{
								CloseTurnstile();
							}
						}
						fullPath = m_ImagesDir + "checkout.jpg";
						try
						{
							MemberPicture = System.Drawing.Image.FromFile(fullPath);
							picCheckInResults.Image = MemberPicture;
						}
						catch
						{
						}
						if (!chbxUsingFrontDesk.Checked)
							checkinTimer.Start();
						RemoveMemberFromList(Convert.ToInt32(m_strCurrentMemberID));
						return(true);
					}
					else
					{
						// Reached when checking in without auto checkout. A denied check-in closes
						// the newest Checkin row in the whole table with TimeOut equal to TimeIn,
						// and the method returns false either way.
						if (m_CheckinDenied)
						{
							string sqlString = "Update Checkin SET DateOut = DateIn, TimeOut = TimeIn WHERE CheckinID = (Select Max(CheckinID) from checkin)";
							CSUtilities.IssueNonQuery(sqlString);
							return(false);
						}	
						return(false);
					}
				}
			}
			// One open row, or row 0 after the correction dialog: its DateIn and TimeIn identify
			// the visit to close.
			if (numRecords > 0)
			{
				string dateIn = checkinDS.Tables[0].Rows[0]["DateIn"].ToString();
				string timeIn = checkinDS.Tables[0].Rows[0]["TimeIn"].ToString();

				DateTime tempTime = DateTime.Now;
				// The current time becomes integers, for example 2:05:09 PM becomes TimeOut 140509
				// in 24-hour form.
				string newDate = tempTime.ToString("yyyyMMdd");
				string newTime = tempTime.ToString("HHmmss");
		
				sqlstring = "UPDATE Checkin SET DateOut = " + newDate + ",TimeOut = ";
				sqlstring += newTime;
				// Display is cleared when the caller asks for it, when auto checkout is on, or
				// when unattended check-in is off. Otherwise the closed row stays displayed.
				if (removeDisplay || CSGlobals.UsingAutoCheckout || !CSGlobals.UsingUnattendedCheckin)
					sqlstring += ",Display = 0";
				// Updates the matching visit, plus any open status-11 row of this member, and only
				// rows whose DateOut is still 0.
				sqlstring = sqlstring + " WHERE MemberID = " + m_strCurrentMemberID + 
					" AND ((DateIn = " + dateIn;
				sqlstring = sqlstring + " AND TimeIn = " + timeIn;
				sqlstring +=")" + " OR checkinstatusID = 11)";
				sqlstring += " AND DateOut = 0";

				isCheckingIn = false;
				
				CSUtilities.IssueNonQuery(sqlstring);
				
				// A denied member gets the denial text appended, with no sound, turnstile, picture
				// or list removal. Execution then continues to the plan-limit messages at the end.
				if (m_CheckinDenied)
				{
					if (txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						txtMessages.Text += "A este miembro se le ha denegado el acceso\r\n" + m_AddToMessage;
					}
					else
					{
						txtMessages.Text += "This member has been denied access\r\n" + m_AddToMessage;
					}
				}
				else
				{
					// New text goes on a fresh line so that messages already shown stay visible.
					if (txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						txtMessages.Text += "Este miembro ha registrado su salida exitosamente\r\n" + m_AddToMessage;
					}
					else
					{
						txtMessages.Text += "This member has been succesfully checked out\r\n" + m_AddToMessage;
					}

					string fullPath = m_ImagesDir + "checkout.wav";
					if (!_UsingFrontDesk)
					{
						PlaySound(fullPath,IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
						if (CSGlobals.UsingAccessControl == 2)
						{
							OpenTurnstile();
						}					
						if (CSGlobals.UsingAccessControl == CSConstants.CKS ||  CSGlobals.UsingAccessControl == CSConstants.PERCO)
						{
							CloseTurnstile();
						}
					}
					fullPath = m_ImagesDir + "checkout.jpg";
					try
					{
						MemberPicture = System.Drawing.Image.FromFile(fullPath);
						picCheckInResults.Image = MemberPicture;
					}
					catch
					{
					}
					// A successful single-visit checkout returns here, so it never reaches the
					// remaining-visits or minutes messages below.
					RemoveMemberFromList(Convert.ToInt32(m_strCurrentMemberID));
					if (!chbxUsingFrontDesk.Checked)
						checkinTimer.Start();
					SetFocusToCardNumber();
					return(true);
				}
			}
			else if (selectedCheckinInfo.guest)
			{
				// With no open visit but a guest selected, a GuestCheckin row for the walk-in
				// member or the selected prospect at the selected time decides whether guest
				// checkout runs.
				StringBuilder sqlBuilder = new StringBuilder();
				sqlBuilder.Append("Select * from GuestCheckin Where (ProspectID = ");
				sqlBuilder.Append(CSGlobals.WalkinMemberID);
				sqlBuilder.Append(" OR ProspectID = ");
				sqlBuilder.Append(selectedCheckinInfo.prospectID);
				sqlBuilder.Append(") AND TimeIn = ");
				sqlBuilder.Append(selectedCheckinInfo.time);

				DataSet dsGuestCheckin = CSUtilities.GetDataSet("guest of member",sqlBuilder.ToString());
				if(dsGuestCheckin != null && dsGuestCheckin.Tables[0].Rows.Count > 0)
				{
					if(CheckoutGuests(m_intCurrentMemberID))
					{
						ClearScreen();
						try
						{
							string fullPath = m_ImagesDir + "checkout.wav";
							PlaySound(fullPath,IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);	
							fullPath = m_ImagesDir + "checkout.jpg";
							MemberPicture = System.Drawing.Image.FromFile(fullPath);
							picCheckInResults.Image = MemberPicture;
						}
						catch
						{
						}
						return(true);
					}
					return(false);
				}

                // Without auto checkout, the "not checked in" text is shown unless the plan is
                // limited-duration. With auto checkout the caller starts a check-in instead, so no
                // text is set.
                if ( !CSGlobals.UsingAutoCheckout && m_SpecialPlanType != CSConstants.LIMITED_DURATION_USE )
                {
                    if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
                    {
                        txtMessages.Text = "Este miembro no ha registrado su entrada aún";
                    }
                    else
                    {
                        txtMessages.Text = "This member is not currently checked in";
                    }
                }
			}
			else
            {	
                if ( !CSGlobals.UsingAutoCheckout && m_SpecialPlanType != CSConstants.LIMITED_DURATION_USE )
                {
                    if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
                    {
                        txtMessages.Text = "Este miembro no ha registrado su entrada aún";
                    }
                    else
                    {
                        txtMessages.Text = "This member is not currently checked in";
                    }
                }
				SetFocusToCardNumber();
				if (! chbxUsingFrontDesk.Checked)
					checkinTimer.Start();

				return(false);
			}

			// Reached only by a denied member or by a selected guest with no matching GuestCheckin
			// row. The count comes from m_AmountOfLimits as loaded by GetMembershipInformation.
			if (_IsLimitedVisitsType)
			{
				if (txtMessages.Text.Length > 0)
				{
					txtMessages.Text += "\r\n";
				}
				txtMessages.Text += "This member has ";
				txtMessages.Text += m_AmountOfLimits.ToString();
				txtMessages.Text += " visits remaining";
			}
			// For time-based plans, if CheckinDuration rows exist for the plan, the stored minutes
			// are only reported. Otherwise the minutes used on the last visit are subtracted from
			// the stored allowance.
			if (m_SpecialPlanType == CSConstants.LIMITED_DURATION_USE || _IsLimitedTimePlan)
			{
				string durationString = "Select * FROM CheckinDuration WHERE MembershipPlanID = ";
				durationString += m_PlanID.ToString();
				DataSet durationDS = CSUtilities.GetDataSet("durations",durationString);
				if (durationDS != null && durationDS.Tables[0].Rows.Count > 0)
				{
					if (txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					txtMessages.Text += "This member has ";
					txtMessages.Text += m_AmountOfLimits.ToString();
					txtMessages.Text += " minutes remaining";
				}
				else
				{
					int minutesUsed = 0;
					bool searchAgain = false;
					StringBuilder sqlBuilder;
					// Each pass measures the newest Checkin row for this member and plan. A visit
					// with DateOut 0, ending before it began, or spanning more than one day counts
					// as never checked out, and staff are offered the correction dialog. Answering
					// No ends the loop with whatever minutesUsed holds.
					do
					{
						String checkinID = "0";
						sqlBuilder = new StringBuilder("Select MAX(CheckinID) FROM Checkin WHERE MemberID = ",300);
						sqlBuilder.Append(m_strCurrentMemberID);
						sqlBuilder.Append(" AND PlanID = ");
						sqlBuilder.Append(m_PlanID);
						DataSet dsCheckinID = CSUtilities.GetDataSet("checkinID",sqlBuilder.ToString());
						if(dsCheckinID != null && dsCheckinID.Tables[0].Rows.Count > 0)
						{
							checkinID = dsCheckinID.Tables[0].Rows[0][0].ToString();

							sqlBuilder.Remove(0,sqlBuilder.Length);
							sqlBuilder.Append("SELECT * FROM Checkin WHERE CheckinID = ");
							sqlBuilder.Append(checkinID);
							dsCheckinID = CSUtilities.GetDataSet("minutes", sqlBuilder.ToString());
							if (dsCheckinID != null && dsCheckinID.Tables[0].Rows.Count > 0)
							{
								int intDateIn = (int)dsCheckinID.Tables[0].Rows[0]["DateIn"];
								int intDateOut = (int)dsCheckinID.Tables[0].Rows[0]["DateOut"];
								int intTimeIn = (int)dsCheckinID.Tables[0].Rows[0]["TimeIn"];
								int intTimeOut = (int)dsCheckinID.Tables[0].Rows[0]["TimeOut"];
								// Only the whole-day difference is checked here.
								// CalculateMinutesUsed combines it with the HHmmss times; for
								// example, equal dates give Days 0, and the span comes from TimeIn
								// and TimeOut alone.
								TimeSpan ts = CSUtilities.MakeDateFromInt(intDateOut) - CSUtilities.MakeDateFromInt(intDateIn);
								if (ts.Days < 0 || ts.Days > 1)
								{
									searchAgain = true;
								}
								else
								{
									minutesUsed = CalculateMinutesUsed(ts.Days,intTimeIn,intTimeOut);
									searchAgain = false;
								}
								if (intDateOut == 0)
								{
									searchAgain = true;
								}
							}
							else
							{
								//There was a problem with the checkout of a previous visit
								searchAgain = true;
							}
						}
						else
						{
							//There's been a serious problem - member has no previous checkins but is using a time based plan
							searchAgain = true;
						}
						if (searchAgain)
						{
							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								MessageBox.Show("There was a problem updating this member's remaining time\nMost likely, this member was never checked out after the last visit");
							}
							else
							{
								MessageBox.Show("There was a problem updating this member's remaining time\nMost likely, this member was never checked out after the last visit");
							}
							if (MessageBox.Show(this,"Would you like to correct this issue?","Checkout Member",MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								// The dialog is opened for one specific Checkin row with MemberID
								// 0, the reverse of the several-open-rows case above. The loop
								// then queries again.
								frmCheckOutUtilityDialog.CheckinID = Convert.ToInt32(checkinID);
								frmCheckOutUtilityDialog.MemberID = 0;
								frmCheckOutUtilityDialog frmcheckoututilitydialog = new frmCheckOutUtilityDialog();
								frmcheckoututilitydialog.ShowDialog(this);
								MessageBox.Show("You will have to checkin this member after this has been corrected");
							}
							else
							{
								searchAgain = false;
							}
						}
					}
					while (searchAgain);

					// The remaining allowance is written back to VisitsRemaining of the primary
					// membership, which holds minutes for these plans. For example, 120 stored and
					// 45 used leaves 75.
					m_AmountOfLimits -= minutesUsed;
					sqlBuilder = new StringBuilder("Update Memberships SET VisitsRemaining = ");
					sqlBuilder.Append(m_AmountOfLimits);
					sqlBuilder.Append(" WHERE MembershipID = ");
					sqlBuilder.Append(primaryMembershipID);

					CSUtilities.IssueNonQuery(sqlBuilder.ToString());

					// In a multi-club setup the changed membership is queued in
					// MultiClubAlteredMemberships with status 'P' and description PENDING.
					if (CSGlobals.IsMultiClub)
					{
						StringBuilder sqlMulti = new StringBuilder();
						sqlMulti.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
						sqlMulti.Append(CSGlobals.ClubID);
						sqlMulti.Append(",");
						sqlMulti.Append(m_strCurrentMemberID);
						sqlMulti.Append(",");
						sqlMulti.Append(primaryMembershipID);
						sqlMulti.Append(",'P','PENDING')");
						CSUtilities.IssueNonQuery(sqlMulti.ToString());
					}

					if (txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					txtMessages.Text += "This member has ";
					txtMessages.Text += m_AmountOfLimits.ToString();
					txtMessages.Text += " minutes remaining";
				}
			}
			// Common end for the limit-reporting paths: focus returns to the card box and the
			// timer restarts unless front-desk mode is ticked.
			SetFocusToCardNumber();
			if (! chbxUsingFrontDesk.Checked)
				checkinTimer.Start();
			return(true);
		}

		#endregion	
		#region utility functions
		/// <summary>
		/// Loads the primary membership and its plan into the screen and into member-level fields.
		/// A primaryMembershipID of "0" shows N/A and NOT FOUND and sets m_PlanID to 0. Stored
		/// dates are yyyyMMdd integers split by division: n/10000 is the year, (n/100)%100 the
		/// month and n%100 the day.
		/// </summary>
		public void GetMembershipInformation()
		{
			// Only _IsLimitedVisitsType is reset here. This method only ever sets _IsDayOfWeekType
			// and _IsLimitedTimePlan to true.
			_IsLimitedVisitsType = false;
			string tempString = "N/A";
			string tempString2 = "N/A";
			if(primaryMembershipID.CompareTo("0") == 0)
			{
				txtExpiration.Text = tempString;
				txtStartDate.Text = tempString2;
				m_PlanID = 0;
				m_PlanName = "NOT FOUND";
				txtMembershipUsed.Text = m_PlanName;
			}
			else
			{
				int MemberServicesPlanID = 0;
				string strSQLRequest = "SELECT * FROM Memberships WHERE MembershipID = " + primaryMembershipID;
				DataSet myDataSet = CSUtilities.GetDataSet("MS",strSQLRequest);
				int intRecords = myDataSet.Tables[0].Rows.Count;
				if(intRecords > 0)
				{
					tempString = myDataSet.Tables[0].Rows[0]["ExpirationDate"].ToString();
					tempString2 = myDataSet.Tables[0].Rows[0]["ActivateDate"].ToString();
					int intTemp = Convert.ToInt32(tempString);
					// The lifetime expiration value is shown as NEVER instead of being parsed as a
					// date.
					if (intTemp == CSConstants.LIFE_TIME_EXPIRATION)
					{
						txtExpiration.Text = "NEVER";
					}
					else
					{
						DateTime tempDate;
						tempDate = new DateTime(intTemp/10000,(intTemp/100)%100,intTemp%100);
						txtExpiration.Text = String.Format("{0:d}",tempDate);
					}
					intTemp = Convert.ToInt32(tempString2);
					DateTime tempDT = new DateTime(intTemp/10000,(intTemp/100)%100,intTemp%100);
					txtStartDate.Text = tempDT.ToShortDateString();
					m_AmountOfLimits = (int)myDataSet.Tables[0].Rows[0]["VisitsRemaining"];
					MemberServicesPlanID = (int)myDataSet.Tables[0].Rows[0]["PlanID"];
				}
				else
				{
					txtExpiration.Text = tempString;
				}
				// A class check-in that does not require a membership uses the class plan; every
				// other case uses the membership's own plan. If the membership row was missing,
				// MemberServicesPlanID stays 0 and the plan lookup below is skipped.
				if (! _ClassCheckin || (_ClassCheckin && _ClassCheckinMustHave))
					m_PlanID = MemberServicesPlanID;
				else if (_ClassCheckin && !_ClassCheckinMustHave)
					m_PlanID = _ClassPlanID;
				if(m_PlanID > 0)
				{
					strSQLRequest = "SELECT Name as PlanName,SpecialPlanType as PlanType, PayPerVisitCost as PerVisitCost,PayAsYouGo as AsYouGo, TaxRateID as taxRate from MembershipPlan WHERE PlanID = ";
					strSQLRequest += m_PlanID.ToString();
					DataSet planDS = CSUtilities.GetDataSet("plan", strSQLRequest);
					if(planDS != null && planDS.Tables[0].Rows.Count > 0)
					{
						m_PlanName = planDS.Tables[0].Rows[0]["PlanName"].ToString();
						m_SpecialPlanType = (int)planDS.Tables[0].Rows[0]["PlanType"];
						// These plan types set _IsLimitedVisitsType. That flag drives the
						// remaining-visits message in DoCheckOut and voucher printing in
						// InsertIntoCheckinTable.
						if (m_SpecialPlanType == CSConstants.LIMITED_USE_WITH_DURATION ||
							m_SpecialPlanType == CSConstants.LIMITED_USE_TIME_RESTRICTION ||
							m_SpecialPlanType == CSConstants.LIMITED_AND_DAY_RESTRICTED ||
							m_SpecialPlanType == CSConstants.LIMITED_USE_TIMED_RESTRICTION ||
							m_SpecialPlanType == CSConstants.EMPLOYEE_FAMILY)
							_IsLimitedVisitsType = true;
						// Family and individual plans can carry a restriction in
						// MembershipPlanRestrictions. Only the first row's TypeOfRestriction is
						// read, and it sets at most one of three flags.
						if(m_SpecialPlanType == CSConstants.FAMILY || m_SpecialPlanType == CSConstants.INDIVIDUAL)
						{
							StringBuilder sqlBuilder = new StringBuilder("Select * from MembershipPlanRestrictions WHERE MembershipPlanID = ",500);
							sqlBuilder.Append(m_PlanID.ToString());
							DataSet dsSpecialType = CSUtilities.GetDataSet("family visits",sqlBuilder.ToString());
							if(dsSpecialType != null && dsSpecialType.Tables[0].Rows.Count > 0)
							{
								int restrictionType = (int)dsSpecialType.Tables[0].Rows[0]["TypeOfRestriction"];
								if (restrictionType == CSConstants.LIMITED_USE_WITH_DURATION // 6
									|| restrictionType == CSConstants.LIMITED_USE_TIME_RESTRICTION //8
									|| restrictionType == CSConstants.LIMITED_AND_DAY_RESTRICTED //9
									|| restrictionType == CSConstants.LIMITED_USE_TIMED_RESTRICTION  //10
									|| restrictionType == CSConstants.EMPLOYEE_FAMILY)  //11
										_IsLimitedVisitsType = true;
								else if (restrictionType == CSConstants.DAY_TIME_RESTRICTION)
									_IsDayOfWeekType = true;
								else if (restrictionType == CSConstants.LIMITED_DURATION_USE)
									_IsLimitedTimePlan = true;
							}
						}
							
						if (m_SpecialPlanType == CSConstants.DAY_TIME_RESTRICTION)
							_IsDayOfWeekType = true;
						// Per-visit cost, pay-as-you-go and tax rate ID are read with direct int
						// casts and kept in fields.
						m_PayPerVisitCost = (int)planDS.Tables[0].Rows[0]["PerVisitCost"];
						m_PayAsYouGo = (int)planDS.Tables[0].Rows[0]["AsYouGo"];
						m_TaxRateID = (int)planDS.Tables[0].Rows[0]["taxRate"];
					}	
					else
					{
						m_PlanName = "NOT FOUND";
					}
					txtMembershipUsed.Text = m_PlanName;
				}
				else
				{
					m_PlanName = "NOT FOUND";
				}
			}
		}


		/// <summary>
		/// Stamps Members.LastVisit with today's date as a yyyyMMdd integer.
		/// </summary>
		private void UpdateLastVisit()
		{
			DateTime dt = DateTime.Now;
			string val = dt.ToString("yyyyMMdd");
			string updateString = "Update Members set LastVisit = " + val;
			updateString = updateString + " Where MemberID = " + m_strCurrentMemberID;
			CSUtilities.IssueNonQuery(updateString);
		}


		#region insert checkin table
		/// <summary>
		/// Writes the Checkin row for the current visit at most once; front-desk mode and an
		/// earlier insert both return without writing. A duration of 0 leaves DateOut and TimeOut
		/// at 0 as an open visit. A positive duration pre-fills checkout as today at TimeIn plus
		/// that many minutes via AddMinutesToTime. Display is always written as 1.
		/// </summary>
		private void InsertIntoCheckinTable(int duration)
		{
			if (_UsingFrontDesk)
				return;
			if (_InsertedIntoCheckinTable)
				return;
			// The flag is set before the insert, so repeated calls from the Enter key and button
			// paths cannot add a second row for the same visit.
			_InsertedIntoCheckinTable = true;
			DateTime dt = DateTime.Now;
			StringBuilder sqlBuilder = new StringBuilder("Insert into CheckIn (MemberID,ClubID,MembershipID,PlanID,DateIn,TimeIn,DateOut,TimeOut,CheckinStatusID,Display,StationID) VALUES (");

			string datein = dt.ToString("yyyyMMdd");
			int timein = CSUtilities.GetTime(dt);
			sqlBuilder.Append(m_strCurrentMemberID + ",");
			sqlBuilder.Append(CSGlobals.ClubID + ",");
			sqlBuilder.Append(primaryMembershipID + ",");
			sqlBuilder.Append(m_PlanID + ",");
			sqlBuilder.Append(datein + ",");
			sqlBuilder.Append(timein);
			sqlBuilder.Append(",");
			if (duration == 0)
			{
				sqlBuilder.Append("0,0");
			}
			else
			{
				sqlBuilder.Append(datein);
				sqlBuilder.Append(",");
				sqlBuilder.Append(CSUtilities.AddMinutesToTime(timein,duration));
			}
			sqlBuilder.Append(",");
			sqlBuilder.Append(m_CheckinStatusID);
			sqlBuilder.Append(",1,");
			sqlBuilder.Append(CSGlobals.StationID);
			sqlBuilder.Append(")");

			if(CSUtilities.IssueNonQuery(sqlBuilder.ToString()) == -1)
			{
			}
			// UpdateCheckinInfo runs after the insert whatever the insert returned.
			UpdateCheckinInfo();
			
			// The statement does not return the new key, so _CheckinID is found again by member,
			// DateIn and TimeIn, taking the highest CheckinID.
			_CheckinID = 0;
			if (CSGlobals.IsMultiClub)
			{
				try
				{
					sqlBuilder.Remove(0,sqlBuilder.Length);
					sqlBuilder.Append("Select * from Checkin Where DateIn = ");
					sqlBuilder.Append(datein);
					sqlBuilder.Append(" AND MemberID = ");
					sqlBuilder.Append(m_strCurrentMemberID);
					sqlBuilder.Append(" AND TimeIn = ");
					sqlBuilder.Append(timein);
					sqlBuilder.Append(" Order by CheckinID DESC");
					DataSet multiDS = CSUtilities.GetDataSet("multi club checkin",sqlBuilder.ToString());
					if (multiDS != null && multiDS.Tables[0].Rows.Count > 0)
					{
						_CheckinID = (int)multiDS.Tables[0].Rows[0]["CheckinID"];

						sqlBuilder.Remove(0,sqlBuilder.Length);
						sqlBuilder.Append("Insert into MultiClubCheckin (CheckinID,CurrentStatus,Description) Values(");
						sqlBuilder.Append(_CheckinID);
						sqlBuilder.Append(",'P','PENDING')");
						
						CSUtilities.IssueNonQuery(sqlBuilder.ToString());
					}
				}
				catch (Exception)
				{
				}
			}
			// Vouchers print only for non-denied limited-visit members when PrintVisitVouchers is
			// positive. The ID lookup is repeated if the multi-club step did not set it, and any
			// printing error is swallowed.
			if(!m_CheckinDenied && _IsLimitedVisitsType && CSGlobals.PrintVisitVouchers > 0)
			{
				if(_CheckinID == 0)
				{
					StringBuilder visitBuilder = new StringBuilder();
					visitBuilder.Append("Select * from Checkin Where DateIn = ");
					visitBuilder.Append(datein);
					visitBuilder.Append(" AND MemberID = ");
					visitBuilder.Append(m_strCurrentMemberID);
					visitBuilder.Append(" AND TimeIn = ");
					visitBuilder.Append(timein);
					visitBuilder.Append(" Order by CheckinID DESC");
					try
					{
						DataSet visitDS = CSUtilities.GetDataSet("visit pass checkin",visitBuilder.ToString());
						if (visitDS != null && visitDS.Tables[0].Rows.Count > 0)
						{
							_CheckinID = (int)visitDS.Tables[0].Rows[0]["CheckinID"];
						}
					}
					catch (Exception)
					{
					}
				}
				if(_CheckinID != 0)
				{
					try
					{
						PrintVisitPass();
					}
					catch (Exception)
					{
					}
				}

			}

		}
		#endregion

		#endregion	
		#region events
		/// <summary>
		/// Commits a pending check-in first, so a member who has just checked in still has a row to
		/// close. Front-desk mode is suspended during the checkout and turned back on afterwards if
		/// its checkbox is still ticked.
		/// </summary>
		private void cmdCheckOut_Click(object sender, System.EventArgs e)
		{
			if (isCheckingIn)
			{
				isCheckingIn = false;
				UpdateLastVisit();
				InsertIntoCheckinTable(0);
			}
			if (_UsingFrontDesk)
			{
				_UsingFrontDesk = false;
				usingFrontDeskTimer.Stop();
			}
			if (!DoCheckOut(true))
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					txtMessages.Text = "Este miembro no ha registrado su entrada aún";
				}
				else
				{
					txtMessages.Text = "This member is not currently checked in";
				}
			}
			else
			{
				ShowPicture();
			}
			if (chbxUsingFrontDesk.Checked)
			{
				_UsingFrontDesk = true;
				usingFrontDeskTimer.Start();

			}
			txtCardNumber.Focus();
		}


		/// <summary>
		/// Admins, or users with the AddMessages right, can add a message for the selected member,
		/// and the message list is reloaded after the dialog closes.
		/// </summary>
		private void cmdAddMessage_Click(object sender, System.EventArgs e)
		{
			if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP && !CSSecurityCheckin.GetInstance().AddMessages)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			}
			else if(m_intCurrentMemberID == 0)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this,"Debe seleccionar un mimebro de la lista","Seleccionar miembro",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show(this,"You must select a member from the list","Select Member",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
			}
			else {
				frmAddMessage frmmsg = new frmAddMessage(m_intCurrentMemberID);
				frmmsg.FirstName = m_FirstName;
				frmmsg.LastName = m_LastName;
				frmmsg.ShowDialog(this);
				getMessages();
			}
		}
		/// <summary>
		/// Forwards mouse-up to the selection handler, so a click in the list runs the same logic
		/// even when the selected index has not changed.
		/// </summary>
		private void lstMembers_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lstMembers_SelectedIndexChanged(sender,e);
		}


		/// <summary>
		/// Marks the message that messageIDEnumerator currently points to as read, stamping today's
		/// date and the current time, and then reloads the list; the row itself is not removed.
		/// </summary>
		private void cmdDeleteMessage_Click(object sender, System.EventArgs e)
		{
			//check to see if allowed
			if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP && ! CSSecurityCheckin.GetInstance().DeleteMessages)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			}
			else  
			{
				StringBuilder sqlBuilder = new StringBuilder();
				sqlBuilder.Append("Update Messages Set DateRead = ");
				sqlBuilder.Append(CSUtilities.GetDate(DateTime.Today));
				sqlBuilder.Append(", TimeRead = ");
				sqlBuilder.Append(CSUtilities.GetTime(DateTime.Now));
				sqlBuilder.Append(" WHERE MessagesID = ");
				sqlBuilder.Append(messageIDEnumerator.Current.ToString());
				CSUtilities.IssueNonQuery(sqlBuilder.ToString());			
				getMessages();
			}
		}



		/// <summary>
		/// Painting is used only to put focus back on the card box.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			SetFocusToCardNumber();
		}


		/// <summary>
		/// Key 13 is Enter, which ends a card entry. In front-desk mode Enter is ignored; otherwise
		/// a pending check-in is committed before the new card is handled.
		/// </summary>
		private void txtCardNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue ==13)
			{
				e.Handled = true;
				if (chbxUsingFrontDesk.Checked)
					return;
				if (isCheckingIn && ! _UsingFrontDesk)
				{
					isCheckingIn = false;
					UpdateLastVisit();
					InsertIntoCheckinTable(0);
				}
				
				cardNumber = txtCardNumber.Text;

				// Scanner input with a newline after the first character has newlines turned into
				// spaces and is trimmed. An entry that ends up blank stops processing.
				if (cardNumber.IndexOf('\n') > 0)
				{
					cardNumber = cardNumber.Replace('\n',' ');
					cardNumber = cardNumber.Trim();
					if (cardNumber.Length <= 0)
						return;
				}
				// An "EMP" prefix followed by at least one character marks an employee card: the
				// prefix is stripped and the employee is clocked. With CKS access control a
				// clock-in closes the turnstile; otherwise any nonzero access control opens it.
				if (cardNumber.Length > 3 && cardNumber.Substring(0,3).CompareTo("EMP") == 0)
				{
					cardNumber = cardNumber.Substring(3,cardNumber.Length - 3);
					ClockEmployee();
					if (_IsClockedIn && CSGlobals.UsingAccessControl == CSConstants.CKS)
						CloseTurnstile();
					else
						if (CSGlobals.UsingAccessControl != 0)
							OpenTurnstile();
				}
				else
				{
					// Magnetic-stripe data has !, %, ? and ; turned into spaces and then every
					// space removed, so "%12345?" becomes "12345". The cleaned number is shown
					// back in the box.
					if (cardNumber.IndexOf('%') >= 0  || cardNumber.IndexOf('?') >= 0)	//magnetic card
					{
						cardNumber = cardNumber.Replace('!',' ');
						cardNumber = cardNumber.Replace('%',' ');
						cardNumber = cardNumber.Replace('?',' ');
						cardNumber = cardNumber.Replace(';',' ');
				
						string temp = "";
						char temp_char = ' ';
						for (int c = 0; c < cardNumber.Length; c++)
						{
							temp_char = cardNumber[c];
							if (temp_char == ' ') {}
							else
								temp += temp_char.ToString();
						}

						cardNumber = temp;
						txtCardNumber.Text = cardNumber;
						txtCardNumber.Refresh();
					}
					// For one customized customer ID the last character is dropped. For the other,
					// entries of six characters or fewer are ignored and longer ones keep their
					// first five, so "1234567" becomes "12345".
					if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_TELNEVAN_COLLEGE)
					{
						if (cardNumber == null || cardNumber.Length <= 0)
							return;
						cardNumber = cardNumber.Substring(0,cardNumber.Length-1);
					}
					if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_VELRALIN)
					{
						if (cardNumber == null || cardNumber.Length <= 6)
							return;
						cardNumber = cardNumber.Substring(0,5);
					}
					ClearScreen();							
					
					txtCardNumber.Text = cardNumber;

					// A known card checks out when auto checkout is on; if DoCheckOut returns
					// false, the same card is checked in instead. Without auto checkout every
					// known card is checked in.
					if (PopulateFieldsByCardNumber())
					{
						if(CSGlobals.UsingAutoCheckout)
						{
							PopulateSelectedCheckinFields();
							if (! DoCheckOut(false))
							{
								isCheckingIn = true;
								DoCheckIn();
							}
                            else
                            {
								ShowPicture();
                            }
						}
						else
						{
							isCheckingIn = true;
							DoCheckIn();
						}
					}
					else
					{
						ShowMemberNotFound();
					}
				}
			}
		}
		#endregion
	}
}
