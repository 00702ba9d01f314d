using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AForge;
using AForge.Video;
using AForge.Video.DirectShow;
using System.Timers;
using System.Data;
using System.Data.SqlClient;

using System.Data.OleDb;
using System.Text;

namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		
		/// <summary>
		/// Works out the check-in outcome from the status codes gathered so far, applies visit,
		/// minute and time-of-day limits, charges pay-per-visit fees, then shows the picture and
		/// plays the sound for the result and may open the turnstile.
		/// </summary>
		private void ShowCheckinResults()
		{
			// The station's allowed plans are read again, so a plan made since the screen was
			// built checks in as the station's rule says.
			CSGlobals.SetAllowedWorkstationPlans();

			// Show Picture and play sound
			m_ImagesDir = CSGlobals.ImagesDir;
			string imagesDir;
			// The directory is normalised to end with a slash so that image and sound file
			// names can be appended directly.
			if(m_ImagesDir.EndsWith("/"))
			{
				imagesDir = m_ImagesDir;
			}
			else
			{
				imagesDir = m_ImagesDir + "/";
			}
			m_ImagesDir = imagesDir;
		
			// Class check-in that requires a membership admits only the class plan. Any other plan
			// is recorded with the no-memberships status.
			if(_ClassCheckin && _ClassCheckinMustHave)	//Check to see if the member has a membership that allows class checkin
			{
				if(m_PlanID != _ClassPlanID)	//Member does not have a membership that allow class check-in
				{
					checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_NO_MEMBERSHIPS);	// no memberships
				}
			}

			//Check to see if the member is already checked in
			if(!CSGlobals.UsingAutoCheckout && !CSGlobals.AllowDuplicateCheckins && !_UsingFrontDesk)
			{
 				// This duplicate check applies only when auto checkout, duplicate check-ins and
 				// the front desk are all off. It looks for today's check-in that is still open,
 				// where DateOut = 0.
 				System.Text.StringBuilder cBuilder = new System.Text.StringBuilder("Select CheckinID from Checkin WHERE MemberID = ", 175);
				cBuilder.Append(m_strCurrentMemberID);
				cBuilder.Append(" AND DateIn = ");
				cBuilder.Append(CSUtilities.GetDate(System.DateTime.Now));
				cBuilder.Append(" AND DateOut = 0");

				DataSet checkinDataSet = CSUtilities.GetDataSet("find check-in", cBuilder.ToString());

				// Check to see if we found any records that match the member ID and are not checked out yet
				if(checkinDataSet != null && checkinDataSet.Tables[0].Rows.Count > 0)
				{
					//we need to ask the user if they really want to checkin since they havent been checked out
					if(!CSGlobals.UsingUnattendedCheckin)
					{
						System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.No;
						result =  System.Windows.Forms.MessageBox.Show( this, "This member is already checked in, Would you like to continue?", "Already Checked-in", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);
					
						if(result == System.Windows.Forms.DialogResult.No)
						{
							//this means they were found and need to be denied for only 1 checkin at a time
							checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_ALREADY_CHECKED_IN);	// already checked-in
							// _DuplicateAttempt stops the later denial cleanup from removing the
							// member's existing row from the checked-in list.
							_DuplicateAttempt = true;
							m_CheckinDenied = true;
							isCheckingIn = false;
							return;
						}
					}
					else
					{
						checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_ALREADY_CHECKED_IN);	// already checked-in
						m_CheckinDenied = true;
						_DuplicateAttempt = true;
					}

				}
			}

			//If membership is Limited visits (and this isn't a class checkin, or it is a checkin for an allowed member) type subtract from VisitsRemaining
			if(_IsLimitedVisitsType && (!_ClassCheckin || _ClassCheckinMustHave))
			{
				// A count of zero or less refuses the check-in with the no-visits status. Nothing
				// is deducted in that case, and m_OriginalLimits keeps its earlier value.
				if(m_AmountOfLimits > 0)
				{
					// The count is saved before it is decremented, so the cancel and deny paths
					// can write this value back to VisitsRemaining.
					m_OriginalLimits = m_AmountOfLimits;

					//we only want to deduct the visit if we are checking in in standard ways and not thru the front desk
					if(!_UsingFrontDesk || (m_SpecialPlanType == 2 && CSGlobals.UsingAutoFamilyCheckin == false))
					{
						m_AmountOfLimits--;
						
						System.Text.StringBuilder uBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ", 300);
						uBuilder.Append(m_AmountOfLimits);
						uBuilder.Append(" WHERE MembershipID = ");
						uBuilder.Append(primaryMembershipID);

						CSUtilities.IssueNonQuery(uBuilder.ToString());

						if(CSGlobals.IsMultiClub)
						{
							System.Text.StringBuilder sBuilder = new StringBuilder();
							sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
							sBuilder.Append(CSGlobals.ClubID);
							sBuilder.Append(",");
							sBuilder.Append(m_strCurrentMemberID);
							sBuilder.Append(",");
							sBuilder.Append(primaryMembershipID);
							sBuilder.Append(",'P','PENDING')");
							CSUtilities.IssueNonQuery(sBuilder.ToString());
						}

					}

					// When the warning shows for a member allowed here and not pay-as-you-go, the
					// method returns early after showing the remaining count and opening the
					// turnstile. The status and payment steps below are skipped.
					if(ShowAmountOfLimitsWarning(13) && !CSGlobals.UsingAutoFamilyCheckin)
					{
						if(!_InMembershipAllowedAtThisStation && !ThisMemberAllowedAtThisStation())
						{
							m_CheckinDenied = true;
							//Don't want to add the same Status Code twice....
							if (checkinStatusArrayList.GetEnumerator().MoveNext())
								checkinStatusArrayList.GetEnumerator().Reset();
							else
								checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_NOT_THIS_STATION);	// Membership is not allowed at this station
						}
						else
						{
							//else load picture and play sound (there is no reason to show that they have no visits left).
							if(m_PayAsYouGo == 0)
							{
								if (txtMessages.Text.Length > 0)
								{
									txtMessages.Text += "\r\n";
								}
								txtMessages.Text += "This member has ";
								txtMessages.Text += m_AmountOfLimits.ToString();
								txtMessages.Text += " visits remaining";

								//09/25/11 -Moved OpenTurnstile() call to seperate if block as it was causing one of two problems:
									// 1. If this statement was inside the if block above, the breaks don't get
									// triggered and the checkin continued.
									// 2. If this statement was above the if block, the checkin continues and loads both types of pictures one after the other
								if(CSGlobals.UsingAccessControl > 0 && !_UsingFrontDesk)
									OpenTurnstile();
								// This early return leaves out the status lookup, the welcome
								// sound and picture, and the family check-in further down.
								return;
							}
						}
					}
				}
				else
				{
					m_CheckinDenied = true;
					checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_NO_VISITS_LEFT);	// No visits, check-in denied
				}

				if (txtMessages.Text.Length > 0)
				{
					txtMessages.Text += "\r\n";
				}
				txtMessages.Text += "This member has ";
				txtMessages.Text += m_AmountOfLimits.ToString();
				txtMessages.Text += " visits remaining";
			}

			//if membership is Limited Time plan, we need to decrement the amount of time and show the new amount
			if((m_SpecialPlanType == 7 || _IsLimitedTimePlan) && m_CheckinDenied == false)
			{
				if(m_AmountOfLimits > 0)
				{
					if(!_InMembershipAllowedAtThisStation && !ThisMemberAllowedAtThisStation())
					{
						m_CheckinDenied = true;
						//avoid a duplicate key being entered into status table
						if (checkinStatusArrayList.GetEnumerator().MoveNext())
							checkinStatusArrayList.GetEnumerator().Reset();
						else
							checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_NOT_THIS_STATION); // Membership is not allowed at this station
					}
					else
					{
						if(ShowAmountOfLimitsWarning(14) && _UsingFrontDesk)
						{
							//else load picture and play sound (there is no reason to show that they have no limits left).
							if(m_PayAsYouGo == 0)
							{
								if (txtMessages.Text.Length > 0)
								{
									txtMessages.Text += "\r\n";
								}
								txtMessages.Text += "This member has ";
								txtMessages.Text += m_AmountOfLimits.ToString();
								txtMessages.Text += " minutes remaining";
								
								//09/25/11 -Moved OpenTurnstile() call to seperate if block as it was causing one of two problems:
									// 1. If this statement was inside the if block above, the breaks don't get
									// triggered and the checkin continued.
									// 2. If this statement was above the if block, the checkin continues and loads both types of pictures one after the other
								if(CSGlobals.UsingAccessControl > 0 && !_UsingFrontDesk)
									OpenTurnstile();
								return;
							}
						}
					}
				}
				else
				{
					m_CheckinDenied = true;
					// "16" is the no-minutes-remaining status, written as a literal and not as a
					// named constant.
					checkinStatusArrayList.Add("16");	// No minutes remaining, check-in denied
				}

				if (txtMessages.Text.Length > 0)
				{
					txtMessages.Text += "\r\n";
				}
				txtMessages.Text += "This member has ";
				txtMessages.Text += m_AmountOfLimits.ToString();
				txtMessages.Text += " minutes remaining";

				// At the front desk no duration is chosen and no minutes are deducted. The
				// remaining count is only shown.
				if(!_UsingFrontDesk)
				{
					string queryString = "Select * FROM CheckinDuration WHERE MembershipPlanID = ";

					queryString += m_PlanID.ToString();
					queryString += " ORDER BY CheckinDuration";
					DataSet dataSet = CSUtilities.GetDataSet("durations", queryString);

					if(dataSet != null && dataSet.Tables[0].Rows.Count > 0)
					{
						frmSelectCheckinDuration frmSelDuration = new frmSelectCheckinDuration(dataSet);

						// Cancelling the duration dialog returns before any minutes are deducted
						// or any check-in is inserted.
						if(frmSelDuration.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							System.Windows.Forms.MessageBox.Show("Checkin was cancelled");
							return;
						}

						string strDuration = frmSelDuration.SelectedDuration;

						// If SelectedDuration does not parse as an integer, the exception is
						// swallowed and nDuration stays 0, so 0 minutes are deducted and a
						// zero-length check-in is recorded.
						int nDuration = 0;
						try
						{
							nDuration = Convert.ToInt32(strDuration);
						}
						catch(Exception){}

						m_OriginalLimits = m_AmountOfLimits;

						// The subtraction is not clamped, so the balance can go negative. For
						// example, 30 minutes left minus a 45-minute duration stores -15.
						m_AmountOfLimits -=  nDuration;
						// Minutes are stored in the same VisitsRemaining column that limited-visit
						// plans use.
						System.Text.StringBuilder uBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ");
						uBuilder.Append(m_AmountOfLimits);
						uBuilder.Append(" WHERE MembershipID = ");
						uBuilder.Append(primaryMembershipID);

						CSUtilities.IssueNonQuery(uBuilder.ToString());
						InsertIntoCheckinTable(nDuration);


						UpdateCheckinInfo();
						isCheckingIn = false;

						if(CSGlobals.IsMultiClub)
						{
							System.Text.StringBuilder sBuilder = new StringBuilder();
							sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
							sBuilder.Append(CSGlobals.ClubID);
							sBuilder.Append(",");
							sBuilder.Append(m_strCurrentMemberID);
							sBuilder.Append(",");
							sBuilder.Append(primaryMembershipID);
							sBuilder.Append(",'P','PENDING')");
							CSUtilities.IssueNonQuery(sBuilder.ToString());
						}

						// Unlike the other message updates, this assignment replaces the earlier
						// text.
						txtMessages.Text = "This member has ";
						txtMessages.Text += m_AmountOfLimits.ToString();
						txtMessages.Text += " minutes remaining";
					}
				}

			}

			//Check to see if member is allowed to check in depending on day of the week restrictions (time of day also considered)
			if(_IsDayOfWeekType && m_CheckinDenied == false)
			{
				bool inCode = false;
				System.DateTime today = System.DateTime.Now;
				// The time is formatted as HHmmss and compared as a number. For example, 2:05:09
				// PM becomes 140509 and must lie strictly between PermittedFrom and PermittedTo.
				string nowText = today.ToString("HHmmss");

				// This is DayOfWeek cast to int, where Sunday is 0 and Saturday is 6, so the
				// restriction rows must use the same numbering.
				int dayInteger =  (int)today.DayOfWeek;

				System.Text.StringBuilder fBuilder = new System.Text.StringBuilder("SELECT RestrictionsID FROM MembershipPlanRestrictionDetails WHERE PlanID = ", 350);
				fBuilder.Append(m_PlanID);
				fBuilder.Append(" AND DayOfWeek = ");
				fBuilder.Append(dayInteger);
				fBuilder.Append(" AND PermittedFrom < ");
				fBuilder.Append(nowText);
				fBuilder.Append(" AND PermittedTo > ");
				fBuilder.Append(nowText);
				fBuilder.Append(" AND Allowed <> 0");
				DataSet allowedInDataSet = CSUtilities.GetDataSet("allowedIn", fBuilder.ToString());
		
				// When the main plan has no open window now, every other active membership is
				// tried in order, and the first plan with an allowed window is used.
				if(allowedInDataSet == null || allowedInDataSet.Tables[0].Rows.Count <= 0)
				{
					//See if this member has other Memberships
					fBuilder.Remove(0, fBuilder.Length);
					fBuilder.Append("Select * from Memberships Where MemberID = ");
					fBuilder.Append(m_intCurrentMemberID);
					fBuilder.Append(" AND ActivateDate <= ");
					fBuilder.Append(CSUtilities.GetDate(System.DateTime.Now));
					fBuilder.Append(" AND ExpirationDate > ");
					fBuilder.Append(CSUtilities.GetDate(System.DateTime.Now));
					fBuilder.Append(" AND DateCancelled = 0 AND PlanID <> ");
					fBuilder.Append(m_PlanID);
					allowedInDataSet = CSUtilities.GetDataSet("allowed in", fBuilder.ToString());

					if(allowedInDataSet != null && allowedInDataSet.Tables[0].Rows.Count > 0)
					{
						for(int i=0; allowedInDataSet.Tables[0].Rows.Count > i; i++)
						{

							fBuilder.Remove(0, fBuilder.Length);
							fBuilder.Append("SELECT RestrictionsID FROM MembershipPlanRestrictionDetails WHERE PlanID = ");
							fBuilder.Append(allowedInDataSet.Tables[0].Rows[i]["PlanID"]);
							fBuilder.Append(" AND DayOfWeek = ");
							fBuilder.Append(dayInteger);
							fBuilder.Append(" AND PermittedFrom < ");
							fBuilder.Append(nowText);
							fBuilder.Append(" AND PermittedTo > ");
							fBuilder.Append(nowText);
							fBuilder.Append(" AND Allowed <> 0");
							DataSet allowedInDS = CSUtilities.GetDataSet("allowedIn", fBuilder.ToString());		
							if(allowedInDS != null && allowedInDS.Tables[0].Rows.Count > 0)
							{
								try
								{
									// Changing to the matching membership sets primaryMembershipID
									// and m_PlanID for the steps that follow. These include family
									// lookup, the sale's SaleID, and the VisitsRemaining restores.
									primaryMembershipID = allowedInDataSet.Tables[0].Rows[i]["MembershipID"].ToString();
									m_PlanID = (int)allowedInDataSet.Tables[0].Rows[i]["PlanID"];
									txtStartDate.Text = CSUtilities.FormatDate(allowedInDataSet.Tables[0].Rows[i]["ActivateDate"].ToString());
									txtExpiration.Text = CSUtilities.FormatDate(allowedInDataSet.Tables[0].Rows[i]["ExpirationDate"].ToString());

									fBuilder.Remove(0, fBuilder.Length);
									fBuilder.Append("Select * from MembershipPlan Where PlanID = ");
									fBuilder.Append(m_PlanID);
									// allowedInDataSet is reassigned here, but the loop breaks
									// straight after, so the row list it was walking is no longer
									// needed.
									allowedInDataSet = CSUtilities.GetDataSet("allowed plan", fBuilder.ToString());
									if(allowedInDataSet != null && allowedInDataSet.Tables[0].Rows.Count > 0)
									{
										txtMembershipUsed.Text = allowedInDataSet.Tables[0].Rows[0]["Name"].ToString();
									}
								}
								catch(Exception){}
								// The membership counts as a match even if loading its details
								// threw, because the exception is swallowed before inCode is set.
								inCode = true;
								break;
							}
						}
					}

					if(!inCode)
					{
						m_CheckinDenied = true;
						// "17" is the not-allowed-at-this-time status.
						checkinStatusArrayList.Add("17");	// You cannot check-in at this time
					}
				}
			}

			if(!_InMembershipAllowedAtThisStation && !ThisMemberAllowedAtThisStation())
			{
				m_CheckinDenied = true;
				//don't want to repeat the status codes...
				if (checkinStatusArrayList.GetEnumerator().MoveNext())
					checkinStatusArrayList.GetEnumerator().Reset();
				else
					checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_NOT_THIS_STATION);	// Membership is not allowed at this station
			}

			// Any status code in the list means the check-in is refused. With no codes the else
			// branch admits the member, and with one or more codes they are joined into an IN list
			// for the CheckinStatus lookup.
			checkinStatusEnumerator = checkinStatusArrayList.GetEnumerator();

			string strWhereClause;
			string wavLocation;


			// At this point, if there is any status, we should not check-in
			if(checkinStatusEnumerator.MoveNext())
			{

				// The codes are joined with commas and no quotes, so each entry must be a bare
				// numeric StatusID. For example, codes 16 and 17 give "16,17".
				strWhereClause	 = checkinStatusEnumerator.Current.ToString();
				while(checkinStatusEnumerator.MoveNext())
				{
					strWhereClause += ",";
					strWhereClause += checkinStatusEnumerator.Current.ToString();
				}
			}
			else
			{
				// Auto family check-in runs only on the admit path and only for special plan type
				// 2. With no family rows found, this block is skipped.
				if(m_SpecialPlanType == 2 && CSGlobals.UsingAutoFamilyCheckin == true)
				{
					System.Text.StringBuilder secBuilder = new StringBuilder();
					secBuilder.Append("Select * From Members where Deleted = 0 AND PrimaryMembership = ");
					secBuilder.Append(primaryMembershipID);
					DataSet checkinDataSet = CSUtilities.GetDataSet("family members", secBuilder.ToString());

					if(checkinDataSet != null && checkinDataSet.Tables[0].Rows.Count > 0)
					{
						// With auto checkout on, a member who already has an open check-in today
						// is checked out instead of being checked in again.
						if(CSGlobals.UsingAutoCheckout)
						{
							secBuilder.Remove(0,secBuilder.Length);
							secBuilder.Append("Select * from Checkin WHERE MemberID = ");
							secBuilder.Append(m_strCurrentMemberID);
							secBuilder.Append(" AND DateIn = ");
							secBuilder.Append(CSUtilities.GetDate(System.DateTime.Now).ToString());
							secBuilder.Append(" AND DateOut = 0");
							DataSet anotherDataSet = CSUtilities.GetDataSet("already checked in", secBuilder.ToString());

							if(anotherDataSet != null && anotherDataSet.Tables[0].Rows.Count > 0)
							{
								frmFamilyMembers.IsCheckingIn = false;
								this.DoCheckOut(false);
								return;
							}
						}

                        frmFamilyMembers.IsCheckingIn = true;
                        frmFamilyMembers frmFamily = new frmFamilyMembers();
                        frmFamily.FamilyMembersDS = checkinDataSet;
						frmFamily.PlanID = m_PlanID;
						frmFamily.MembershipID = primaryMembershipID;
						frmFamily.PopulateControls();

						if(_UsingFrontDesk || chbxUsingFrontDesk.Checked)
							usingFrontDeskTimer.Stop();

						if(frmFamily.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						{
							System.Windows.Forms.MessageBox.Show("Checkin has been cancelled");
							SetFocusToCardNumber();
							isCheckingIn = false;
							_InsertedIntoCheckinTable = false;

							if(_UsingFrontDesk || chbxUsingFrontDesk.Checked)
								usingFrontDeskTimer.Start();

							return;
						}
						// Once the family dialog returns OK, the check-in rows are treated as
						// written, and the highest check-in IDs are captured as the latest ones.
						_InsertedIntoCheckinTable = true;
						_LastCheckinID = GetHighestCheckinID();
						_LastFamilyFrontDeskID = GetHighestFamilyCheckinID();
						_LastFrontDeskID = GetHighestFrontDeskCheckinID();
						if(_UsingFrontDesk || chbxUsingFrontDesk.Checked)
							usingFrontDeskTimer.Start();

						if(this._IsLimitedVisitsType)
						{
							if (txtMessages.Text.Length > 0)
							{
								txtMessages.Text += "\r\n";
							}
							// The family dialog's count is deducted only from the in-memory total
							// used for display. No VisitsRemaining update is issued here.
							m_AmountOfLimits -= frmFamily.NumberOfMembersCheckedIn;
							txtMessages.Text += "This member has ";
							txtMessages.Text += m_AmountOfLimits.ToString();
							txtMessages.Text += " visits remaining";
							ShowAmountOfLimitsWarning(13);
						}
						isCheckingIn = false;
					}
				}

				if(m_PayAsYouGo != 0 && m_CheckinDenied == false)
				{
					checkinTimer.Stop();

					if(_UsingFrontDesk)
						usingFrontDeskTimer.Stop();

					// A negative pay-per-visit cost sends the member through guest check-in with
					// no sale. Zero or more goes to the checkout form and is charged.
					if(m_PayPerVisitCost < 0)
					{
						this.CheckinGuest();
						if(!chbxUsingFrontDesk.Checked)
							checkinTimer.Start();

						// If guest check-in is cancelled, VisitsRemaining is restored to the value
						// saved before the deduction, and the multi-club change is flagged.
						if(m_CheckInGuestCancelled == true)
						{
							//We need to restore the visits counter

							System.Text.StringBuilder aBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ");
							aBuilder.Append(m_OriginalLimits);
							aBuilder.Append(" WHERE MembershipID = ");
							aBuilder.Append(primaryMembershipID);
	
							CSUtilities.IssueNonQuery(aBuilder.ToString());

							if(CSGlobals.IsMultiClub)
							{
								System.Text.StringBuilder sBuilder = new StringBuilder();
								sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
								sBuilder.Append(CSGlobals.ClubID);
								sBuilder.Append(",");
								sBuilder.Append(m_strCurrentMemberID);
								sBuilder.Append(",");
								sBuilder.Append(primaryMembershipID);
								sBuilder.Append(",'P','PENDING')");
								CSUtilities.IssueNonQuery(sBuilder.ToString());
							}
							// m_OriginalLimits is reset to zero after use. A later restore in the
							// same session would otherwise write a stale count back.
							m_OriginalLimits = 0;
							m_CheckinDenied = true;
							if(_UsingFrontDesk)
								usingFrontDeskTimer.Start();
							return;
						}

						m_OriginalLimits = 0;
					}
					else
					{
						// SalesTransaction is a shared instance. Init clears it before this sale,
						// and it is cleared again after posting.
						SalesTransaction salesTransaction = SalesTransaction.GetInstance();

						salesTransaction.Init();

						if (m_TaxRateID > 0) 
						{
							salesTransaction.CalculateTaxOnSale(m_PayPerVisitCost, m_TaxRateID);
						}
						// Get the total amount for the sale from the 
						frmCheckout.TotalDue = m_PayPerVisitCost + salesTransaction.TaxAmount;
						frmCheckout.SubTotal = m_PayPerVisitCost;
						frmCheckout.TaxDue = salesTransaction.TaxAmount;
						frmCheckout.TaxRateID = m_TaxRateID;

						frmCheckout checkoutForm = new frmCheckout();
						// Get the amount on account if any.
						checkoutForm.SetAmountOnAccount();

						// Anything other than OK from checkout cancels the check-in and restores
						// the visit count. This runs before any ledger, sales or receipt row is
						// written.
						if(checkoutForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						{
							//We need to restore the visits counter
							System.Text.StringBuilder aBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ");
							aBuilder.Append(m_OriginalLimits);
							aBuilder.Append(" WHERE MembershipID = ");
							aBuilder.Append(primaryMembershipID);
							CSUtilities.IssueNonQuery(aBuilder.ToString());

							if(CSGlobals.IsMultiClub)
							{
								System.Text.StringBuilder sBuilder = new StringBuilder();
								sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
								sBuilder.Append(CSGlobals.ClubID);
								sBuilder.Append(",");
								sBuilder.Append(m_strCurrentMemberID);
								sBuilder.Append(",");
								sBuilder.Append(primaryMembershipID);
								sBuilder.Append(",'P','PENDING')");
								CSUtilities.IssueNonQuery(sBuilder.ToString());
							}
							m_OriginalLimits = 0;

							txtMessages.Text = "CHECK IN WAS CANCELLED";
							m_CheckinDenied = true;
							if(!chbxUsingFrontDesk.Checked)
								checkinTimer.Start();
							if(_UsingFrontDesk)
								usingFrontDeskTimer.Start();
							
							return;
						}

						salesTransaction.AmountToPost = m_PayPerVisitCost;
						salesTransaction.Quantity = 1;	//set to 1 because we are in charging for an amount and no items are invoved;
						salesTransaction.ItemDescription = this.m_PlanName;	//we want to show which plan was "bought" into
						// Set the member ID
						salesTransaction.MemberID = m_intCurrentMemberID;
						// Set our sale type
						salesTransaction.TypeOfSale = 1;
						salesTransaction.TableToLinkTo = 3;
						// Set the membership plan ID
						salesTransaction.SaleID = m_PlanID;
						// We want to post the ledger details before the Sales Data just because well have to get the transactionID
						salesTransaction.PostToLedger();

						//Insert the details for this sale into the sales detail table
						salesTransaction.PostToSalesTable();

						// could be a take amount from balance else we take from account receivable
						if(salesTransaction.OnAccountAmount > 0)
						{
							// tax was already added..prevents post again in PostToAccountReceivable
							salesTransaction.TaxIncluded = true;
							// need to indicated salesTransaction was posted to the ledger
							salesTransaction.PostedToLedger = true;
							salesTransaction.PostToAccountReceivable(0);
							// put back in case loop..prevents post again in PostToAccountReceivable
							salesTransaction.TaxIncluded = false;
							// helps with locating account receivable amount
							salesTransaction.PostedToLedger = false;
						}

						salesTransaction.QuantityOfThisItem = 1;	//we want to post sales per instance of Item added, not amount of that Item in the trans
						salesTransaction.AmountOfThisItem = m_PayPerVisitCost;	
						salesTransaction.PostTransaction();

						if(salesTransaction.TaxAmount != 0)
						{
							// Tax has been applied, so insert a tax detail record as a detail line item
							salesTransaction.TypeOfSale = 14;	//need to set to a tax type and not membership
							salesTransaction.AmountToPost = salesTransaction.TaxAmount;
							salesTransaction.Quantity = 1;
							salesTransaction.PostToSalesTable();
							salesTransaction.PostToLedger();
							salesTransaction.AmountOfThisItem = salesTransaction.TaxAmount;
							salesTransaction.ItemDescription = "Sales Tax";
							salesTransaction.PostTransaction();
						}

						salesTransaction.Quantity = 1;
						// Payment methods are posted for the full amount, cost plus tax. For
						// example, a cost of 10.00 with 0.80 tax gives 10.80.
						salesTransaction.AmountToPost = m_PayPerVisitCost + salesTransaction.TaxAmount;
						salesTransaction.PostPaymentMethods();


						CSReceipt receipt = new CSReceipt();
						receipt.MemberID = m_intCurrentMemberID;							
						receipt.TransactionID = salesTransaction.TransactionID;
						// Line type 2 is the plan charge. Line type 3, added only when tax is
						// positive, carries the tax.
						receipt.LineType = 2;
						receipt.Description = m_PlanName;
						receipt.Amount = m_PayPerVisitCost;
						receipt.Quantity = 1;
						receipt.TotalAmount = m_PayPerVisitCost;
						receipt.InsertIntoReceiptsTable();

						
						if(salesTransaction.TaxAmount > 0)
						{
							receipt.LineType = 3;
							receipt.Description = "Tax";
							receipt.Amount = salesTransaction.TaxAmount;
							receipt.Quantity = 1;
							receipt.TotalAmount = salesTransaction.TaxAmount;
							receipt.InsertIntoReceiptsTable();
						}


						PrintReceipt();

						if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_WAREHOUSE)
						{
							CSBilling aBilling = new CSBilling();
							aBilling.PostPayments(m_intCurrentMemberID);
						}
						salesTransaction.Init();
						if(!chbxUsingFrontDesk.Checked)
							checkinTimer.Start();

						if(_UsingFrontDesk)
							usingFrontDeskTimer.Start();

					}
				}


				// A status ID of "0" marks a check-in with no status code.
				m_CheckinStatusID = "0";

				// Play welcome wav

				wavLocation = imagesDir + greenWav;
				if(!_UsingFrontDesk)
					PlaySound(wavLocation, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);

				// Show picture
				imagesDir += "enter.jpg";

				try
				{
					// If the image fails to load, the exception is swallowed and the previous
					// picture stays in place.
					MemberPicture = Image.FromFile(imagesDir);  
					picCheckInResults.Image = MemberPicture;
				}
				catch
				{
				}


				if(CSGlobals.UsingAccessControl > 0 && !_UsingFrontDesk)
				{
					OpenTurnstile();
					
				}
				SetFocusToCardNumber();
				return;
			}

			// Rows come back with the highest Severity first, so row 0 sets the picture, sound and
			// status ID, and the other rows only add their messages.
			string strSelect = "SELECT * from CheckinStatus where StatusID IN( " + strWhereClause + ") ORDER BY Severity DESC";

			DataSet statusDataSet = CSUtilities.GetDataSet("status", strSelect);

			int nRows = statusDataSet.Tables[0].Rows.Count;

			if(nRows > 0)
			{
				m_CheckinStatusID = statusDataSet.Tables[0].Rows[0]["StatusID"].ToString();

				// Show picture
				imagesDir = imagesDir + statusDataSet.Tables[0].Rows[0]["CheckinImage"];
				wavLocation = (string)statusDataSet.Tables[0].Rows[0]["CheckinSound"];

				if (txtMessages.Text.Length > 0)
				{
					txtMessages.Text += "\r\n";
				}
				txtMessages.Text += statusDataSet.Tables[0].Rows[0]["CheckinMessage"];

				// The status sound name decides denial. Only a row whose CheckinSound is exactly
				// "red.wav" denies the member and writes a check-in record with a duration of 0.
				if(wavLocation.CompareTo("red.wav") == 0)
				{
					// Its a bad one, so deny checkin and add ot checkin table
					m_CheckinDenied = true;
					m_AddToMessage = statusDataSet.Tables[0].Rows[0]["CheckinMessage"].ToString();
					InsertIntoCheckinTable(0);
				}
				// The sound is looked up in the images directory, using the same trailing
				// slash added at the top of the method.
				wavLocation = m_ImagesDir + wavLocation;
				if(!_UsingFrontDesk)
					PlaySound(wavLocation, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);


				try
				{
					MemberPicture = Image.FromFile(imagesDir);  
					picCheckInResults.Image = MemberPicture;
				}
				catch
				{
				}

				// Are there any other statuses to show...
				for(int n = 1; n < nRows; n++)
				{
					if (txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					txtMessages.Text += statusDataSet.Tables[0].Rows[n]["CheckinMessage"];

				}
				

				// A denied result at a station that is not the front desk undoes the entry. The
				// member is checked out, the visit or minute count is restored for limited plans,
				// and the list entry is removed unless this was a duplicate attempt.
				if(m_CheckinDenied == true && !_UsingFrontDesk)
				{
					DoCheckOut(false);

					// Since we give a credit become of a Visit or a Minute, it doesn't belong here. We need to credit depending on where this gets access denied. If its because they're supposed to 
					// be 'in' somewhere else, it gets a credit. If it is for something else, then it should NOT get credited.
					if(m_SpecialPlanType == 7 || this._IsLimitedVisitsType == true || this._IsLimitedTimePlan == true)
					{
						System.Text.StringBuilder uBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ", 300);
						uBuilder.Append(m_OriginalLimits);
						uBuilder.Append(" WHERE MembershipID = ");
						uBuilder.Append(primaryMembershipID);

						CSUtilities.IssueNonQuery(uBuilder.ToString());

						if(CSGlobals.IsMultiClub)
						{
							System.Text.StringBuilder sBuilder = new StringBuilder();
							sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
							sBuilder.Append(CSGlobals.ClubID);
							sBuilder.Append(",");
							sBuilder.Append(m_strCurrentMemberID);
							sBuilder.Append(",");
							sBuilder.Append(primaryMembershipID);
							sBuilder.Append(",'P','PENDING')");
							CSUtilities.IssueNonQuery(sBuilder.ToString());
						}
						// add a line break
						if (txtMessages.Text.Length > 0)
						{
							txtMessages.Text += "\r\n";
						}


					}
					// A duplicate attempt never added a new list row, so nothing is removed here.
					// Only the flag is cleared for the next swipe.
					if(!this._DuplicateAttempt)
					{
						System.Windows.Forms.ListView.ListViewItemCollection items = lstCheckedIn.Items;
						//Next we will remove the checkin from the checked in list
						foreach(System.Windows.Forms.ListViewItem item in items)
						{
							// Every list row whose card number, in column index 2, matches is
							// removed, and both totals are decremented once for each row removed.
							if(item.SubItems[2].Text == cardNumber)
							{
								lstCheckedIn.Items.Remove(item);
								_TotalCheckedIn--;
								_TotalMembersCheckedIn--;
								
							}
							txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
							txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
						}
					}
					else
					{
						//This is from a duplicate attempt, so reset the flag
						_DuplicateAttempt = false;
					}

				}
				else
				{
					// Open Turnstile
					if(CSGlobals.UsingAccessControl > 0)
					{
						// At this customer, a member with pending messages gets a message box in
						// place of the turnstile opening.
						if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_NATIONAL_GYM && this._QuantityOfMessages > 0)
						{
							System.Windows.Forms.MessageBox.Show("Member has Messages");
						}
						else
						{
							if(!m_CheckinDenied && !_UsingFrontDesk)
								OpenTurnstile();
						}
					}

					// Before we call it done, we need to see if they have other members to checkin
					if(m_SpecialPlanType == 2 && CSGlobals.UsingAutoFamilyCheckin == true)
					{
						string familyString = "Select * From Members where Deleted = 0 AND PrimaryMembership = ";

						familyString += primaryMembershipID;
						DataSet checkinDataSet = CSUtilities.GetDataSet("family members", familyString);
						
						if(checkinDataSet != null && checkinDataSet.Tables[0].Rows.Count > 0)
						{
                            frmFamilyMembers.IsCheckingIn = true;
                            frmFamilyMembers frmFamily = new frmFamilyMembers();
                            frmFamily.FamilyMembersDS = checkinDataSet;
							frmFamily.PlanID = m_PlanID;
							frmFamily.PopulateControls();

							if(_UsingFrontDesk || chbxUsingFrontDesk.Checked)
								usingFrontDeskTimer.Stop();

							if(frmFamily.ShowDialog() != System.Windows.Forms.DialogResult.OK)
							{
								System.Windows.Forms.MessageBox.Show("Checkin has been cancelled");
								SetFocusToCardNumber();
								isCheckingIn = false;
								_InsertedIntoCheckinTable = false;

								if(_UsingFrontDesk || chbxUsingFrontDesk.Checked)
									usingFrontDeskTimer.Start();

								return;
							}
							if(_UsingFrontDesk || chbxUsingFrontDesk.Checked)
								usingFrontDeskTimer.Start();

							isCheckingIn = false;
						}
					}

					// This is the same pay-per-visit flow as on the no-status path. Here the
					// checkout form is also given the member ID before the account balance is
					// loaded.
					if(m_PayAsYouGo != 0 && m_CheckinDenied == false)
					{
						checkinTimer.Stop();
						if(_UsingFrontDesk)
							usingFrontDeskTimer.Stop();

						if(m_PayPerVisitCost < 0)
						{
							this.CheckinGuest();

							if(!chbxUsingFrontDesk.Checked)
								checkinTimer.Start();

							if(m_CheckInGuestCancelled == true)
							{
								//We need to restore the visits counter

								System.Text.StringBuilder aBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ");
								aBuilder.Append(m_OriginalLimits);
								aBuilder.Append(" WHERE MembershipID = ");
								aBuilder.Append(primaryMembershipID);

								CSUtilities.IssueNonQuery(aBuilder.ToString());
	
								if(CSGlobals.IsMultiClub)
								{
									System.Text.StringBuilder sBuilder = new StringBuilder();
									sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
									sBuilder.Append(CSGlobals.ClubID);
									sBuilder.Append(",");
									sBuilder.Append(m_strCurrentMemberID);
									sBuilder.Append(",");
									sBuilder.Append(primaryMembershipID);
									sBuilder.Append(",'P','PENDING')");
									CSUtilities.IssueNonQuery(sBuilder.ToString());
								}

								m_OriginalLimits = 0;
								m_CheckinDenied = true;
								if(_UsingFrontDesk)
									usingFrontDeskTimer.Start();

								return;
							}

							m_OriginalLimits = 0;
						}
						else
						{
							// Get the tax rate IDs and calculate tax if any
							SalesTransaction salesTransaction = SalesTransaction.GetInstance();
							
							salesTransaction.Init();

							if (m_TaxRateID > 0) 
							{
								salesTransaction.CalculateTaxOnSale(m_PayPerVisitCost, m_TaxRateID);
							}
							// Get the total amount for the sale from the 
							frmCheckout.TotalDue = m_PayPerVisitCost + salesTransaction.TaxAmount;
							frmCheckout.SubTotal = m_PayPerVisitCost;
							frmCheckout.TaxDue = salesTransaction.TaxAmount;
							frmCheckout.TaxRateID = m_TaxRateID;

							frmCheckout checkoutForm = new frmCheckout();
							checkoutForm.MemberID = this.m_intCurrentMemberID;
							// Get the amount on account if any.
							checkoutForm.SetAmountOnAccount();

							if(checkoutForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
							{
								//We need to restore the visits counter
								System.Text.StringBuilder aBuilder = new System.Text.StringBuilder("Update Memberships SET VisitsRemaining = ");
								aBuilder.Append(m_OriginalLimits);
								aBuilder.Append(" WHERE MembershipID = ");
								aBuilder.Append(primaryMembershipID);
	
								CSUtilities.IssueNonQuery(aBuilder.ToString());

								if(CSGlobals.IsMultiClub)
								{
									System.Text.StringBuilder sBuilder = new StringBuilder();
									sBuilder.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
									sBuilder.Append(CSGlobals.ClubID);
									sBuilder.Append(",");
									sBuilder.Append(m_strCurrentMemberID);
									sBuilder.Append(",");
									sBuilder.Append(primaryMembershipID);
									sBuilder.Append(",'P','PENDING')");
									CSUtilities.IssueNonQuery(sBuilder.ToString());
								}
								m_OriginalLimits = 0;

								txtMessages.Text = "CHECK IN WAS CANCELLED";
								m_CheckinDenied = true;
								if(!chbxUsingFrontDesk.Checked)
									checkinTimer.Start();

								if(_UsingFrontDesk)
									usingFrontDeskTimer.Start();

								return;
							}

							salesTransaction.AmountToPost = m_PayPerVisitCost;
							salesTransaction.Quantity = 1;	//set to 1 because we are in charging for an amount and no items are invoved;
							salesTransaction.ItemDescription = this.m_PlanName;	//we want to show which plan was "bought" into
							// Set the member ID
							salesTransaction.MemberID = m_intCurrentMemberID;
							// Set our sale type
							salesTransaction.TypeOfSale = 1;
							salesTransaction.TableToLinkTo = 3;
							// Set the membership plan ID
							salesTransaction.SaleID = m_PlanID;
							// We want to post the ledger details before the Sales Data just because well have to get the transactionID
							salesTransaction.PostToLedger();

							//Insert the details for this sale into the sales detail table
							salesTransaction.PostToSalesTable();

							// could be a take amount from balance else we take from account receivable
							if(salesTransaction.OnAccountAmount > 0)
							{
								// tax was already added..prevents post again in PostToAccountReceivable
								salesTransaction.TaxIncluded = true;
								// need to indicated salesTransaction was posted to the ledger
								salesTransaction.PostedToLedger = true;
								salesTransaction.PostToAccountReceivable(0);
								// put back in case loop..prevents post again in PostToAccountReceivable
								salesTransaction.TaxIncluded = false;
								// helps with locating account receivable amount
								salesTransaction.PostedToLedger = false;
							}

							salesTransaction.QuantityOfThisItem = 1;	//we want to post sales per instance of Item added, not amount of that Item in the trans
							salesTransaction.AmountOfThisItem = m_PayPerVisitCost;	
							salesTransaction.PostTransaction();

							if(salesTransaction.TaxAmount != 0)
							{
								// Tax has been applied, so insert a tax detail record as a detail line item
								salesTransaction.TypeOfSale = 14;	//need to set to a tax type and not membership
								salesTransaction.AmountToPost = salesTransaction.TaxAmount;
								salesTransaction.Quantity = 1;
								salesTransaction.PostToSalesTable();
								salesTransaction.PostToLedger();
								salesTransaction.AmountOfThisItem = salesTransaction.TaxAmount;
								salesTransaction.ItemDescription = "Sales Tax";
								salesTransaction.PostTransaction();
							}

							salesTransaction.Quantity = 1;
							salesTransaction.AmountToPost = m_PayPerVisitCost + salesTransaction.TaxAmount;
							salesTransaction.PostPaymentMethods();


							CSReceipt receipt = new CSReceipt();
							receipt.MemberID = m_intCurrentMemberID;							
							receipt.TransactionID = salesTransaction.TransactionID;
							receipt.LineType = 2;
							receipt.Description = m_PlanName;
							receipt.Amount = m_PayPerVisitCost;
							receipt.Quantity = 1;
							receipt.TotalAmount = m_PayPerVisitCost;
							receipt.InsertIntoReceiptsTable();

						
							if(salesTransaction.TaxAmount > 0)
							{
								receipt.LineType = 3;
								receipt.Description = "Tax";
								receipt.Amount = salesTransaction.TaxAmount;
								receipt.Quantity = 1;
								receipt.TotalAmount = salesTransaction.TaxAmount;
								receipt.InsertIntoReceiptsTable();
							}


							PrintReceipt();

							if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_WAREHOUSE)
							{
								CSBilling aBilling = new CSBilling();
								aBilling.PostPayments(m_intCurrentMemberID);
							}
							salesTransaction.Init();
							if(!chbxUsingFrontDesk.Checked)
								checkinTimer.Start();

							if(_UsingFrontDesk)
								usingFrontDeskTimer.Start();
						}
					}

				}
			}

			// Only the status path reaches this line. The admit path and the cancel paths return
			// earlier.
			SetFocusToCardNumber();
			statusDataSet.Dispose();
			statusDataSet = null;
		}
	}
}
