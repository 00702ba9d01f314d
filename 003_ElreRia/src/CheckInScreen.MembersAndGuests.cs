/*
 * Runs the member and guest side of the check-in screen: it treats typed card numbers as swipes,
 * fills the member picker, runs the guest check-in dialogs, shows membership, note, classification
 * and limit messages, prints member cards and rebuilds today's checked-in list. Most handlers
 * share the current member (m_intCurrentMemberID), the isCheckingIn flag, txtMessages and
 * checkinTimer. Before starting another action, they commit any check-in still pending with
 * UpdateLastVisit and then InsertIntoCheckinTable(0). Around modal dialogs they stop checkinTimer
 * and restart it only when chbxUsingFrontDesk is unchecked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		#region secondary methods
		/// <summary>
		/// When focus moves elsewhere inside this screen, the typed text is treated as a new card:
		/// the timer is paused, the member is looked up and focus goes back to the card box. When
		/// focus leaves the screen entirely, only the default picture path is rebuilt.
		/// </summary>
		private void txtCardNumber_LostFocus(object sender, System.EventArgs e)
		{
			fieldsHaveBeenPopulated = false;
			// ContainsFocus is true here only if focus is still on this control or one of its
			// children.
			if(this.ContainsFocus)
			{
				checkinTimer.Stop();
				// Called before cardNumber is replaced, so a check-in still pending for the
				// previous card is recorded first.
				RecordPendingCheckinOfAnotherCard();
				cardNumber = txtCardNumber.Text;
				PopulateFieldsByCardNumber();
				//if not using frontdesk, restart the timer
				if(!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();

				//if anything was entered..let the timer clear it_
				//  it is automatically called if card number is wrong _
				//  but if guest checkin occurs it needs to clear the _
				//  card number field and return focus. These set the values properly_
				txtCardNumber.Focus();
			}
			else //then a member was selected so don't clear the messages box_
			{
				m_PictureDir = CSGlobals.PicturesDir;
				// A separator is added only if the directory lacks a trailing slash, so "C:/pics"
				// and "C:/pics/" both give "C:/pics/ClubLogo.jpg".
				if(m_PictureDir.EndsWith("/"))
				{
					m_DefaultPicture = m_PictureDir + "ClubLogo.jpg";
				}
				else
				{
					m_DefaultPicture = m_PictureDir + "/ClubLogo.jpg";
				}
			}
		}
		/// <summary>
		/// Fills the listview with every member whose
		/// checkinstatus is set to 0, meaning they're not checked in.
		/// </summary>
		internal void PopulateMembersList()
		{
			// Returns only non-prospect, non-deleted members whose CheckinStatus is 0, sorted by
			// last name and then first name.
			DataSet ds = CSUtilities.GetDataSet("memberList","Select LastName,FirstName,CardNumber,MemberID from Members where Prospect = 0 AND Deleted = 0 AND CheckinStatus = 0 ORDER BY LastName,FirstName");
		
			string memberName = "";
			// Clearing first keeps repeated calls from listing members twice.
			if(lstMembers.Items.Count != 0)
			{
				lstMembers.Items.Clear();
			}
			if(ds != null)
			{
				for(int i = 0; i < ds.Tables[0].Rows.Count; ++i)
				{
					memberName = ds.Tables[0].Rows[i]["LastName"].ToString() + ", " + ds.Tables[0].Rows[i]["FirstName"].ToString();
					
					// For the CUSTOMIZED_QUANEREN customer, the name column shows five spaces
					// instead of the name, while the card number sub-item is still filled.
					if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_QUANEREN)
						memberName = "     ";


					ListViewItem member = new ListViewItem(memberName);
					member.SubItems.Add(ds.Tables[0].Rows[i]["CardNumber"].ToString());
					// If MemberID cannot be cast to int, the exception is swallowed and the item
					// is still added, with a null Tag.
					try
					{
						member.Tag = (int)ds.Tables[0].Rows[i]["MemberID"]; 
					}
					catch(Exception ex1)
					{

					}
					lstMembers.Items.Add(member);
				}
				// The dataset is released once every row has been copied into list items.
				ds.Clear();
				ds.Dispose();
				ds = null;
			}
		}


		#endregion secondary methods

		#region Control Events

		#region Buttons
		/// <summary>
		/// Check In Guest in
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGuestPasses_Click(object sender, System.EventArgs e)
		{
			
			// Members of the admin group always pass; other users need the CheckinGuests right.
			if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP && !CSSecurityCheckin.GetInstance().CheckinGuests)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			// A pending member check-in is committed, and its flag cleared so it is not recorded
			// twice, before the guest flow can clear the screen.
			if(isCheckingIn)
			{
				isCheckingIn = false;
				// need to call this method to increase the LastVisit field
				UpdateLastVisit();
				InsertIntoCheckinTable(0);	
			}
			
			// Only CUSTOMIZED_FENLANIA requires a selected member. For other customers,
			// CheckinGuest runs with member ID 0.
			if( m_intCurrentMemberID == 0 )
			{
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENLANIA)
				{
					MessageBox.Show("You must select a member from the list");
					return;
				}
			}
			CheckinGuest();

		}

		
		/// <summary>
		/// View All Memberships
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnViewMemberships_Click(object sender, System.EventArgs e)
		{
			// A member must be selected. The prompt is in Spanish when ClubRegion is SPANISH.
			if(m_intCurrentMemberID == 0 )
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("Debe seleccionar un miembro");
				}
				else
				{
					MessageBox.Show("You must select a member");
				}
			}
			else
			{
				frmViewMemberships m = new frmViewMemberships();

				m.IsSelectingMembership = true;
				m.MemberID = m_intCurrentMemberID;
				// The timer is stopped so it cannot fire while the modal dialog is open.
				checkinTimer.Stop();
				m.ShowDialog(this);

				// If the user switched plans, the screen marks the member as using a non-primary
				// plan and clears the messages. After a renewal, the member's check-in status is
				// recomputed instead.
				if(m.ChangedPrimary)
				{
					m_bUsingNonPrimaryPlan = true;
					primaryMembershipID = m.MembershipID.ToString();
					txtMessages.Text = "";
				}
				else if(m.DidRenew)
				{
					CSMaintenance maintenance = new CSMaintenance();
					maintenance.DoCheckinStatusUpdate(this.m_intCurrentMemberID);

				}
				// The chosen MembershipID is stored in every case before GetMembershipInformation
				// runs, because the limit fields tested below are read after that call.
				primaryMembershipID = m.MembershipID.ToString();
				GetMembershipInformation();
				if(_IsLimitedVisitsType)
				{
					txtMessages.Text = "This member has ";
					txtMessages.Text += m_AmountOfLimits.ToString();
					txtMessages.Text += " visits remaining";
				}
				// This test runs after the visits test, so a plan that matches both shows only the
				// minutes text; for example, 45 gives "This member has 45 minutes remaining".
				if(m_SpecialPlanType == 7 || _IsLimitedTimePlan)
				{
					txtMessages.Text = "This member has ";
					txtMessages.Text += m_AmountOfLimits.ToString();
					txtMessages.Text += " minutes remaining";
				}
				SetFocusToCardNumber();
				if(!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();

				// The dialog is disposed only after all of its result properties have been read.
				m.Dispose();
			}
		}
		#endregion Buttons

		#region Controls / Misc
		/// <summary>
		/// In unattended mode, the not-found notice goes into txtMessages with the NoMembership.jpg
		/// image and red.wav (the sound is skipped when _UsingFrontDesk is set). Otherwise a
		/// message box is shown. The timer is paused throughout.
		/// </summary>
		private void ShowMemberNotFound()
		{
			checkinTimer.Stop();
			if(CSGlobals.UsingUnattendedCheckin != false)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					txtMessages.Text = "El número de tarjeta no pudo ser encontrado";
				}
				else
				{
					txtMessages.Text = "CARD NUMBER NOT FOUND";
				}
				m_ImagesDir = CSGlobals.ImagesDir;
				if(!m_ImagesDir.EndsWith("/"))
				{
					m_ImagesDir += "/";
				}
				string fullPath = m_ImagesDir;
				fullPath += "NoMembership.jpg";
				// A missing or unreadable image is ignored, and the previous picture stays on
				// screen.
				try
				{
					MemberPicture = System.Drawing.Image.FromFile(fullPath);
					picCheckInResults.Image = MemberPicture;
				}
				catch
				{
				}

			
				string soundPath = m_ImagesDir;
				soundPath += "red.wav";
				if(!_UsingFrontDesk)
					PlaySound(soundPath, new System.IntPtr(), (SoundFlags.SND_ASYNC|SoundFlags.SND_FILENAME));
			}
			else
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("El número de tarjeta no pudo ser encontrado");
				}
				else
				{
					MessageBox.Show("Card number not found");
				}
			}
			SetFocusToCardNumber();
			if(!chbxUsingFrontDesk.Checked)
				checkinTimer.Start();

		}
		private void pnlSearchMembers_Resize(object sender, System.EventArgs e)
		{
			// The two columns split the width 70/30 using integer division; for example, a width
			// of 500 gives 350 and 150.
			MembersList.Columns[0].Width = (MembersList.Width*7)/10;
			MembersList.Columns[1].Width = (MembersList.Width*3)/10;
		}
		private void txtCardNumber_GotFocus(object sender, System.EventArgs e)
		{
			txtCardNumber.SelectAll();
		}
		/// <summary>
		/// Display-only fields send focus straight back to the card box so the next swipe lands
		/// there.
		/// </summary>
		private void txtLastVisit_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}
		private void txtExpiration_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}
		private void txtStartDate_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}
		private void txtMessages_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}
		private void txtCardNumber_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtCardNumber.SelectAll();
		}
		private void txtMemberName_GotFocus(object sender, System.EventArgs e)
		{
			SetFocusToCardNumber();
		}

		/// <summary>
		/// CanFocus is false for a hidden or disabled box; in that case nothing happens, which
		/// avoids setting focus on an unusable control.
		/// </summary>
		private void SetFocusToCardNumber()
		{
			if(txtCardNumber.CanFocus)
			{
				txtCardNumber.Focus();
				txtCardNumber.SelectAll();
			}

		}

		#endregion Controls / Misc
		
		#endregion Control Events
		private void txtMessages_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Launches the print receipt window by setting the transactionID
		/// to the current transactionID that was created by the last buy method.
		/// The UI is then shown_
		/// '' calls the ask to print function_
		/// </summary>
		private void PrintReceipt()
		{
			// The receipt uses the transaction ID currently held by the SalesTransaction
			// singleton, so it must run after a sale has set it. The form is shown modelessly and
			// then asks whether to print.
			frmPrintReceipt p = new frmPrintReceipt();
			p.TransactionID = SalesTransaction.GetInstance().TransactionID;
			p.Show();
			p.AskToPrint();
		}

		/// <summary>
		/// Steps in order: commit or clear a denied check-in, ask whose guest this is, check
		/// shared-pass rights, run frmGuestCheckin through its static fields, then show the welcome
		/// or clear the screen. The static fields are set back to the walk-in member at the end.
		/// </summary>
		private void CheckinGuest()
		{
			if(m_CheckinDenied)
			{
				if(isCheckingIn)
				{
					isCheckingIn = false;
					// need to call this method to increase the LastVisit field
					UpdateLastVisit();
					InsertIntoCheckinTable(0);	
				}

				ClearScreen();
			}
			// The dialog is constructed with the current member ID, which may be 0 when no member
			// is selected.
			frmGuestOfClub gc = new frmGuestOfClub(m_intCurrentMemberID);
			DialogResult diagRes = gc.ShowDialog();
			if(diagRes == DialogResult.Cancel)
			{
				SetFocusToCardNumber();
				return;
			}
			else
			{
                // Defaults to allowed (1), so a member with no SponsoredMembership row may use
                // shared guest passes.
                int allowedToUseSharedGuestPass = 1;
                if (gc.GuestOfMember)
                {
                    StringBuilder myQueryForMemberSharedPass = new StringBuilder();
                    myQueryForMemberSharedPass.Append("Select * from SponsoredMembership Where MemberID = ");
                    myQueryForMemberSharedPass.Append(m_intCurrentMemberID);
                    DataSet checkSharedDataSet = CSUtilities.GetDataSet("sponsord member", myQueryForMemberSharedPass.ToString());
                    if (checkSharedDataSet != null && checkSharedDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Only the first sponsorship row is consulted.
                        allowedToUseSharedGuestPass = (int)checkSharedDataSet.Tables[0].Rows[0]["CanUseGuestPasses"];
                    }
                    if (allowedToUseSharedGuestPass == 0)
                    {
                        frmCSMessageBox myBox = new frmCSMessageBox("This member is not allowed to use shared family guest passes\nWould you like to continue?", MessageBoxButtons.OKCancel);
                        DialogResult myBoxResult = myBox.ShowDialog();
                        // Either OK or Yes continues. Any other result returns before the guest
                        // check-in form opens, leaving its static fields unchanged.
                        if (myBoxResult != DialogResult.OK && myBoxResult != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }
                // These are static fields read by frmGuestCheckin, so they must be set before it
                // is constructed; they keep their values until they are reset below.
                frmGuestCheckin._GuestOfClub = gc.GuestOfClub;
				frmGuestCheckin._MemberID = gc.MemberID;
				// Passes become available from the responsible member of the chosen member.
				frmGuestCheckin._MainMemberID = CSUtilities.GetResponsibleMemberID(gc.MemberID);

                if (allowedToUseSharedGuestPass != 0)
                    frmGuestCheckin.isAllowedToUseResponsibleMembersGuestPasses = true;
                else
                    frmGuestCheckin.isAllowedToUseResponsibleMembersGuestPasses = false;
                
                frmGuestCheckin g = new frmGuestCheckin();

				g.Success = false;
				checkinTimer.Stop();
				g.ShowDialog();
				// On success, the selected plan is recorded, a welcome message is built, the green
				// sound and the enter.jpg picture are shown, and the turnstile opens when access
				// control is on.
				if(g.Success)
				{
					m_PlanID	= g.SelectedPlanID;
					
					// In Spanish, the text is set only when a member was chosen; otherwise the
					// guest's name is appended to whatever txtMessages already held. In English,
					// guests of a member or of the club get "Welcome Guests of ", and everyone
					// else gets "Welcome ".
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						if(gc.MemberID > 0)
							txtMessages.Text = "Bienvenidos acompañantes de ";
					}
					else
					{
						if(gc.MemberID > 0 || gc.GuestOfClub)
							txtMessages.Text = "Welcome Guests of ";
						else
							txtMessages.Text = "Welcome ";
					}
					txtMessages.Text += g.MembersName;
					m_ImagesDir = CSGlobals.ImagesDir;
						
					string soundPath;
					if(m_ImagesDir.EndsWith("/"))
					{
						soundPath = m_ImagesDir;
					}
					else
					{
						soundPath = m_ImagesDir + "/";
					}
					// The images directory is stored with a trailing slash. soundPath is then
					// reused as the picture path once the sound has started.
					m_ImagesDir = soundPath;
					m_CheckinStatusID = "0";
					string wavPath = soundPath + greenWav;
					if(!_UsingFrontDesk)
						PlaySound(wavPath, new System.IntPtr(), (SoundFlags.SND_ASYNC|SoundFlags.SND_FILENAME));
					

					soundPath += "enter.jpg";
					
					try
					{
						MemberPicture = System.Drawing.Image.FromFile(soundPath);
						picCheckInResults.Image = MemberPicture;
					}
					catch
					{
					}

					//if using access control - turn on the relays for the device id selected
					if(CSGlobals.UsingAccessControl > 0)
					{
						OpenTurnstile();
					}


					SetFocusToCardNumber();
					isCheckingIn = false;
				}
				else
				{
					// A failed or abandoned guest check-in clears the screen and sets
					// m_CheckInGuestCancelled for other code to read.
					ClearScreen();
					m_CheckInGuestCancelled = true;
				}
				
				g.Dispose();
				//reset memberID back to the walk-in member
				frmGuestCheckin._GuestOfClub = false;
				frmGuestCheckin._MemberID = CSGlobals.WalkinMemberID;
				
				SetFocusToCardNumber();
			}
		}
		/// <summary>
		/// Times are HHMMSS integers. For example, in 93015 and out 104500 give (10-9)*60 + (45-30)
		/// = 75 minutes. Each day adds 1440: days 1, in 220000, out 10000 give -21*60 + 0 + 1440 =
		/// 180.
		/// </summary>
		private int CalculateMinutesUsed(int days, int timeIn,int timeOut)
		{
			int minutesUsed = 0;
			int hourIn = timeIn/10000;
			int minuteIn = (timeIn/100)%100;
			int secondIn = timeIn%100;

			

			int hourOut = timeOut/10000;
			int minuteOut = (timeOut/100)%100;
			int secondOut = timeOut%100;


			minutesUsed = ((hourOut-hourIn)*60)+(minuteOut-minuteIn);
			if(days!=0)
			{
				minutesUsed += (days*24*60);
			}
			return minutesUsed;

		}


		/// <summary>
		/// Returns true when the plan's WarningLimit is nonzero, m_AmountOfLimits is at or below it
		/// and no other check-in status is queued. For example, a limit of 3 with 2 visits left
		/// warns, while a limit of 0 never warns. The status row for checkinStatusID then supplies
		/// the message, sound, image and m_CheckinStatusID; it returns true even if that row is
		/// missing.
		/// </summary>
		private bool ShowAmountOfLimitsWarning(int checkinStatusID)
		{
			bool showWarning = false;

			StringBuilder sb = new StringBuilder("Select * FROM MembershipPlanRestrictions WHERE MembershipPlanID = ",300);
			sb.Append(m_PlanID);
			DataSet ds = CSUtilities.GetDataSet("warning",sb.ToString());
			if(ds!=null && ds.Tables[0].Rows.Count > 0)
			{
				int warningLimit = (int)ds.Tables[0].Rows[0]["WarningLimit"];
				if(warningLimit >= m_AmountOfLimits && warningLimit != 0)
				{
					IEnumerator myEnumerator= checkinStatusArrayList.GetEnumerator();
					// MoveNext returning false means checkinStatusArrayList is empty, so the
					// warning is shown only when no other status has been queued.
					if(!myEnumerator.MoveNext())
					{
						showWarning = true;
						// The same builder is emptied and reused for the second query.
						sb.Remove(0,sb.Length);
						sb.Append("Select * FROM CheckinStatus WHERE StatusID = ");
						sb.Append(checkinStatusID);
						ds = CSUtilities.GetDataSet("visitWarning",sb.ToString());
						if(ds!=null && ds.Tables[0].Rows.Count > 0)
						{
							m_ImagesDir = CSGlobals.ImagesDir;
						
							string fullPath;
							if(m_ImagesDir.EndsWith("/"))
							{
								fullPath = m_ImagesDir;
							}
							else
							{
								fullPath = m_ImagesDir + "/";
							}
							m_CheckinStatusID = ds.Tables[0].Rows[0]["StatusID"].ToString();

							
							fullPath += ds.Tables[0].Rows[0]["CheckinImage"].ToString();

							string wavFile = (string)ds.Tables[0].Rows[0]["CheckinSound"];
							// The status message goes on its own line when earlier messages exist,
							// without leaving a leading blank line.
							if(txtMessages.Text.Length > 0)
							{
								txtMessages.Text += "\r\n";
							}
							txtMessages.Text += ds.Tables[0].Rows[0]["CheckinMessage"];
							// The sound file name from the status row is resolved against the
							// images directory.
							wavFile = m_ImagesDir + wavFile;


							if(!_UsingFrontDesk)
								PlaySound(wavFile, new System.IntPtr(), (SoundFlags.SND_ASYNC|SoundFlags.SND_FILENAME));



							try
							{
								MemberPicture = System.Drawing.Image.FromFile(fullPath);
								picCheckInResults.Image = MemberPicture;
							}
							catch
							{
							}
						}
					}
				}
			}
			return showWarning;
		}
											
		/// <summary>
		/// Appends the member's check-in notes (LinkedToTable 1, flagged DisplayAtCheckin and not
		/// deleted) under a "NOTES:" heading, one per line. Then, if ShowAccountBalance is on, it
		/// adds the amount owed or the credit.
		/// </summary>
		private void getNotes()
		{
			StringBuilder sb = new StringBuilder("Select Body From Notes WHERE LinkedToTable = ",200);
			sb.Append(1);
			sb.Append(" AND LinkID = ");
			sb.Append(m_strCurrentMemberID);
			sb.Append(" AND DisplayAtCheckin <> 0 AND Deleted = 0");
			DataSet notesDataSet = CSUtilities.GetDataSet("Get Notes",sb.ToString());
			if(notesDataSet != null && notesDataSet.Tables[0].Rows.Count > 0)
			{
				if(txtMessages.Text.Length > 0)
				{
					txtMessages.Text += "\r\n";
				}
				txtMessages.Text += "NOTES:\r\n";
				for(int i = 0; i < notesDataSet.Tables[0].Rows.Count; ++i)
				{
					txtMessages.Text += notesDataSet.Tables[0].Rows[i][0].ToString();
					txtMessages.Text += "\r\n";
				}
			}

			if(CSGlobals.ShowAccountBalance)
			{
				CSBilling aBill = new CSBilling();
				int amount = aBill.GetCurrentAmountOwed(m_intCurrentMemberID);
				if(amount > 0)
				{
					if(txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					txtMessages.Text += "This member owes ";
					txtMessages.Text += CSUtilities.FormatCurrency(amount.ToString());

				}
				else if(amount < 0)
				{
					if(txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					txtMessages.Text += "This member has a credit of ";
					// A credit comes back as a negative amount and is negated for display, so
					// -2500 is passed to FormatCurrency as 2500. An amount of 0 adds nothing.
					amount *= -1;
					txtMessages.Text += CSUtilities.FormatCurrency(amount.ToString());
				}

			}

		}

		/// <summary>
		/// Appends each classification flagged for display at check-in as its name, then its
		/// category on an indented line, followed by " - " and the formatted date unless
		/// DateAcheived is "0". The "NONE" and "NEVER" defaults are replaced for every row.
		/// </summary>
		private void GetClassifications()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT EDetailCategory.EDetailCategory, EDetailName.EDetailName, MemEDetails.DateAcheived ");
			sb.Append(" FROM MemEDetails INNER JOIN (EDetailCategory INNER JOIN EDetailName ON EDetailCategory.EDetailNameID = EDetailName.EDetailNameID) ON MemEDetails.EDetailID = EDetailCategory.EDetailCategoryID ");
			sb.Append("Where MemEDetails.MemberID = ");
			sb.Append(m_strCurrentMemberID);
			sb.Append(" AND MemEDetails.DisplayAtCheckin <> 0");
			DataSet classificationsDataSet = CSUtilities.GetDataSet("classifications",sb.ToString());
			if(classificationsDataSet != null && classificationsDataSet.Tables[0].Rows.Count > 0)
			{
				string message = "NONE";
				string dateAcheived = "NEVER";
				for(int i=0; i<classificationsDataSet.Tables[0].Rows.Count; i++)
				{
					if(txtMessages.Text.Length > 0)
					{
						txtMessages.Text += "\r\n";
					}
					message = classificationsDataSet.Tables[0].Rows[i]["EDetailName"].ToString();
					message += "\r\n   ";
					message += classificationsDataSet.Tables[0].Rows[i]["EDetailCategory"].ToString();
					dateAcheived = classificationsDataSet.Tables[0].Rows[i]["DateAcheived"].ToString();
					if(dateAcheived.CompareTo("0") != 0)
					{
						message += " - ";
						message += CSUtilities.FormatDate(dateAcheived);
					}
					
					txtMessages.Text += message;
				}

				
			}
		}

		
		private void cmdReconcileCheckin_Click(object sender, System.EventArgs e)
		{
			// The user needs the CheckinSettings right or membership of the admin group.
			if(!CSSecuritySettings.GetInstance().CheckinSettings && !(CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP))
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			// A pending member check-in is committed before the reconcile dialog can change
			// check-in records.
			if(isCheckingIn)
			{
				isCheckingIn = false;
				// need to call this method to increase the LastVisit field
				UpdateLastVisit();
				InsertIntoCheckinTable(0);	
			}

			// These are static inputs of the dialog; zeroing them before construction means no
			// specific check-in or member is preselected.
			frmCheckOutUtilityDialog.CheckinID = 0;
			frmCheckOutUtilityDialog.MemberID = 0;
			frmCheckOutUtilityDialog dialog = new frmCheckOutUtilityDialog();
			dialog.ShowDialog(this);
			// The list is rebuilt after the dialog closes so any reconciled check-ins show up.
			RefreshCheckedInList();
			SetFocusToCardNumber();
		}

		/// <summary>
		/// Chooses a card path in priority order: the CUSTOMIZED_SELNOVEL badge using the member's
		/// name, CUSTOMIZED_LORRIVIO by member ID, a bar code from cardNumber when CustomMemberCard
		/// is 2, a Dymo member card, or else a Crystal report sent to the configured card printer.
		/// </summary>
		private void cmdPrintMemberCard_Click(object sender, System.EventArgs e)
		{
			int intTemp = m_intCurrentMemberID;
			if(intTemp == 0)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this,"Debe seleccionar un mimebro de la lista","Seleccionar miembro",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show(this,"You must select a member from the list","Select Member",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
			else
			{
				int intPlanTemp = m_PlanID;
				string reportsDir, picturesDir, reportFile;
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SELNOVEL)
				{
					PrintDymoCard myC = new PrintDymoCard();
					// A PrintDymoCard whose Error is not NONE_STRING right after construction
					// could not set up the printer, so nothing is printed.
					if (myC.Error != CSConstants.NONE_STRING)
					{
						string sMsg = "There was an error with the Dymo printer\r\n";
						sMsg += myC.Error;
						MessageBox.Show(sMsg);
					}
					else
					{
						myC.FirstName = m_FirstName;
						myC.LastName = m_LastName;
						if (!myC.printIdBadge())
						{
							MessageBox.Show(myC.Error);
						}
					}
				}
				else if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_LORRIVIO)
				{
					PrintDymoCard myDymoC = new PrintDymoCard();
					if(myDymoC.Error != CSConstants.NONE_STRING)
					{
						string dymoErrorString = "There was an error with the Dymo printer\r\n";
						dymoErrorString += myDymoC.Error;
						MessageBox.Show(dymoErrorString);
					}
					else
					{
						if(!myDymoC.PrintLorriVio(intTemp))
						{
							MessageBox.Show(myDymoC.Error);
						}
					}

				}
				else if(CSGlobals.CustomMemberCard == 2)
				{
					PrintDymoCard myC = new PrintDymoCard();
					if(myC.Error != CSConstants.NONE_STRING)
					{
						string printErrorString = "There was an error with the Dymo printer\r\n";
						printErrorString += myC.Error;
						MessageBox.Show(printErrorString);
					}
					else
					{
						if(!myC.PrintBarCode(cardNumber))
						{
							MessageBox.Show(myC.Error);
						}
					}
				}
				else
				{
					//first check to see if Dymo printer is selected
					Cursor = Cursors.WaitCursor;
					if(CSGlobals.printMemberCardValue == CSConstants.MEMBER_CARD_DYMO)
					{
						PrintDymoCard myC = new PrintDymoCard();
						if(myC.Error != CSConstants.NONE_STRING)
						{
							string sMsg = "There was an error with the Dymo printer\r\n";
							sMsg += myC.Error;
							MessageBox.Show(sMsg);
						}
						else
						{
							if(!myC.PrintMemberCard(intTemp))
							{
								MessageBox.Show(myC.Error);
							}
							Cursor = Cursors.Default; 	
						}
					}
					else
					{					
						// This normalizes the shared CSGlobals.InstallDir itself by adding a
						// trailing slash. The report folder then depends on DBMS: 1 or 3 use
						// ReportsODBC, 4 uses ReportsSQL, and anything else uses Reports.
						reportsDir = CSGlobals.InstallDir;
						if(!CSGlobals.InstallDir.EndsWith("/"))
							CSGlobals.InstallDir += "/";

						if((CSGlobals.DBMS == 3) || (CSGlobals.DBMS == 1))
							reportsDir = CSGlobals.InstallDir + "ReportsODBC/";
						else if(CSGlobals.DBMS == 4)
							reportsDir = CSGlobals.InstallDir + "ReportsSQL/";
						else
							reportsDir = CSGlobals.InstallDir + "Reports/";

						//------------------------ PRINT MEMBER CARD-----------------------------
						picturesDir = CSGlobals.PicturesDir;
						if(!picturesDir.EndsWith("\\"))
						{
							picturesDir += "\\";
						}

						// The default report is replaced by the CP variant for
						// MEMBER_CARD_PRINTER, and replaced again by the plan's custom card
						// whenever GetCustomCardReport returns a name.
						reportFile = reportsDir + "MemberCardAndPicture.rpt";	
						if(CSGlobals.printMemberCardValue == CSConstants.MEMBER_CARD_PRINTER)
						{
							reportFile = reportsDir + "MemberCardAndPictureCP.rpt";
						}

						try
						{
							string cardFile = CSUtilities.GetCustomCardReport(intPlanTemp.ToString());
						
							if(cardFile != null)
							{
								reportFile = reportsDir + cardFile;
							}
							
						}
						catch(Exception ex1)
						{
							this.Cursor = Cursors.Default;
							MessageBox.Show(ex1.Message);
						}
						try
						{
							ReportDocument crTransactionRpt;
							crTransactionRpt = new ReportDocument();
							crTransactionRpt.Load(reportFile);

							if(crTransactionRpt == null)
							{
								if(CSGlobals.ClubRegion == CSConstants.SPANISH)
								{
									MessageBox.Show("Ha ocurrido un error al imprimir la tarjeta");
								}
								else
								{
									MessageBox.Show("There was a problem printing the card");
								}
							}
							else
							{
								// The logon details depend on DBMS: values 3 and 1 set a server
								// name, 5 sets only the database name with an empty user, and 4
								// sets both server and database. They are applied to each table in
								// the report.
								ConnectionInfo logonCI = new ConnectionInfo();
								if(CSGlobals.DBMS == 3)
								{
									logonCI.ServerName = "ElreRia_SQL";
									logonCI.Password = CSUtilities.DatabasePassword;
									logonCI.UserID = CSUtilities.DatabaseUserName;
								}
								else if(CSGlobals.DBMS == 1)
								{
									logonCI.ServerName = "ElreRia";
									logonCI.Password = CSUtilities.DatabasePassword;
									logonCI.UserID = CSUtilities.DatabaseUserName;
								}
								else if(CSGlobals.DBMS == 5)	//ODBC DSN
								{
									logonCI.DatabaseName = CSGlobals.DatabaseName;
									logonCI.Password = CSUtilities.DatabasePassword;
									logonCI.UserID = "";
								}
								else if(CSGlobals.DBMS == 4)
								{
									logonCI.ServerName = CSGlobals.DatabaseServer;
									logonCI.DatabaseName = CSGlobals.DatabaseName;
									logonCI.Password = CSUtilities.DatabasePassword;
									logonCI.UserID = CSUtilities.DatabaseUserName;
								}
								CrystalDecisions.CrystalReports.Engine.Database db = crTransactionRpt.Database;
								CrystalDecisions.CrystalReports.Engine.Tables tables = db.Tables;
								CrystalDecisions.CrystalReports.Engine.Table table;
								TableLogOnInfo logonInfo;
								for(int j = 0; j < tables.Count; j++)
								{
									table = tables[j];		
									logonInfo = table.LogOnInfo;
									if(CSGlobals.DBMS == 5)
									{
										logonInfo.ConnectionInfo.AllowCustomConnection = true;
										logonInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
									}
									logonInfo.ConnectionInfo = logonCI;
									table.ApplyLogOnInfo(logonInfo);
								}
								// The filter limits the report to one member and this station's
								// Settings row; for example, member 42 at station 3 gives
								// "{Members.MemberID} = 42 AND {Settings.StationID} = 3".
								string myCrystalRecordFilterForReport = "{Members.MemberID} = ";
								myCrystalRecordFilterForReport+= intTemp.ToString();
								myCrystalRecordFilterForReport +=  " AND {Settings.StationID} = ";
								myCrystalRecordFilterForReport += CSGlobals.StationID.ToString();
								crTransactionRpt.DataDefinition.RecordSelectionFormula = myCrystalRecordFilterForReport;
			
								// The configured card printer must exactly match an installed
								// printer name and must not be PrinterNone.
								bool foundPrinter = false;
								string printerName = CSGlobals.MemberCardPrinter;
								foreach(string printer in PrinterSettings.InstalledPrinters)
								{
									if(printerName == printer)
									{
										foundPrinter = true;
									}
								}

								if((printerName != CSGlobals.PrinterNone) & foundPrinter)
								{
									try{
										crTransactionRpt.PrintOptions.PrinterName = printerName;
										// Prints one uncollated copy of page 1 only.
										crTransactionRpt.PrintToPrinter(1, false, 1, 1);

									}
									catch(Exception myException)
									{
										this.Cursor = Cursors.Default;
										MessageBox.Show("There was a problem aquiring a printer" + myException.Message);
									}
									this.Cursor = Cursors.Default;
								}
								else
								{
									this.Cursor = Cursors.Default;
									MessageBox.Show("There is no printer selected to print member cards\nPlease use the tools->Additional Settings->Set printers menu");
								}
							}
						}
						catch(Exception ex1)
						{
							this.Cursor = Cursors.Default;
							MessageBox.Show(ex1.Message);
						}					
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the checked-in list and its three counters from today's displayed Checkin rows
		/// for this club. Those rows are sorted by CheckinID, newest first unless
		/// _SortCheckedinListAscending is set. Open GuestCheckin rows for today are then added
		/// through AddProspectToCheckedinList when their member exists. The totals go to the text
		/// boxes at the end.
		/// </summary>
		public void RefreshCheckedInList()
		{
			CheckinInfo information = new CheckinInfo();
			
			_TotalCheckedIn = 0;
			_TotalMembersCheckedIn = 0;
			_TotalGuestsCheckedIn = 0;
			lstCheckedIn.Items.Clear();
			StringBuilder sb = new StringBuilder("Select DISTINCT (MemberID), Checkin.* from Checkin WHERE DateIn = ",200);
			sb.Append(CSUtilities.GetDate(DateTime.Now));
			sb.Append(" AND Display <> 0 AND ClubID = ");
			sb.Append(CSGlobals.ClubID);
            sb.Append(" ORDER BY CheckinID");
			if(!_SortCheckedinListAscending)
			{
				sb.Append(" DESC");
			}
			DataSet checkinDataSet = CSUtilities.GetDataSet("Checked IN",sb.ToString());
			if(checkinDataSet != null && checkinDataSet.Tables[0].Rows.Count > 0)
			{
				// One items array is refilled for each row; each ListViewItem is built from the
				// values present at that moment.
				string[] items = new string[3];
				string aQue = "Select LastName,FirstName,CardNumber";
				int tempMemberID = 0;
				bool issGuestOfMember = false;
				for(int i = 0; i < checkinDataSet.Tables[0].Rows.Count; ++i)
				{
					issGuestOfMember = false;
					aQue = "Select LastName,FirstName,CardNumber from members where MemberID = ";
					// Column 0 is the DISTINCT MemberID selected first in the query.
					tempMemberID = (int)checkinDataSet.Tables[0].Rows[i][0];
                    aQue += tempMemberID.ToString();
					DataSet memberInUDataSet = CSUtilities.GetDataSet("Checked In Member",aQue);
					if(memberInUDataSet != null && memberInUDataSet.Tables[0].Rows.Count > 0)
					{

						string nameStr = memberInUDataSet.Tables[0].Rows[0][0].ToString();
						nameStr += ", ";

						// Status "11" marks a guest-of-member row. When GuestNameRequired is set,
						// such rows are skipped entirely and add nothing to any counter.
						if(checkinDataSet.Tables[0].Rows[i]["CheckinStatusID"].ToString().CompareTo("11") == 0)
						{
							if(CSGlobals.GuestNameRequired)
								continue;
							issGuestOfMember = true;
						}
			
						nameStr += memberInUDataSet.Tables[0].Rows[0][1].ToString();
						if(issGuestOfMember)
						{
							nameStr += " guest";
						}
						
						items[0] = nameStr;
						items[1] = CSUtilities.FormatTime(checkinDataSet.Tables[0].Rows[i]["TimeIn"].ToString());
						items[2] = memberInUDataSet.Tables[0].Rows[0][2].ToString();
						ListViewItem member = new ListViewItem(items);
						// The flag is reset before GetNextInvoiceDate so each row shows only its
						// own late-payment result.
						_HasLatePayments = false;
						GetNextInvoiceDate(tempMemberID);
						if(_HasLatePayments)
						{
							member.ForeColor = System.Drawing.Color.Red;
						}

						// Status colouring applies only to rows with a nonzero DateOut. Any listed
						// denial status, or CHECKIN_STATUS_OPEN_INVOICE, turns the row red.
						if((int)checkinDataSet.Tables[0].Rows[i]["DateOut"] != 0)
						{
							int checkinStatusID = (int)checkinDataSet.Tables[0].Rows[i]["CheckinStatusID"];

							if(!(checkinStatusID != CSConstants.CHECKIN_STATUS_NO_MEMBERSHIPS &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_EXPIRED_MEMBERSHIP &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_INVOICE_30_DAYS &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_INVOICE_60_DAYS &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_INVOICE_90_DAYS && 
								checkinStatusID != CSConstants.CHECKIN_STATUS_HAS_MESSAGE &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_NOT_STARTED && 
								checkinStatusID != CSConstants.CHECKIN_STATUS_CANCELLED && 
								checkinStatusID != CSConstants.CHECKIN_STATUS_NO_VISITS_LEFT &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_NO_TIME_LEFT && 
								checkinStatusID != CSConstants.CHECKIN_STATUS_NOT_AT_THIS_TIME &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_ALREADY_CHECKED_IN &&
								checkinStatusID != CSConstants.CHECKIN_STATUS_FROZEN) || checkinStatusID == CSConstants.CHECKIN_STATUS_OPEN_INVOICE)
								member.ForeColor = System.Drawing.Color.Red;
						}


						// Guest rows are always dark green, even after being coloured red. Member
						// rows keep red if it was set and are black otherwise.
						if(issGuestOfMember)
						{
							member.ForeColor = System.Drawing.Color.DarkGreen;
							_TotalGuestsCheckedIn++;
						}
						else
						{
							if(member.ForeColor != System.Drawing.Color.Red)
								member.ForeColor = System.Drawing.Color.Black;
							_TotalMembersCheckedIn++;
						}
						
						information.memberID = tempMemberID.ToString();
						information.prospectID = "0";
						information.cardNumber = items[2];
						information.guest = false;
						information.time = items[1];
						member.Tag = information;
						lstCheckedIn.Items.Add(member);
						// Counts every Checkin row added here, members and guests of members
						// alike.
						_TotalCheckedIn++;
					}
				}
			}

			StringBuilder sb2 = new StringBuilder();
			sb2.Append("Select * from GuestCheckin WHERE DateIn = ");
			sb2.Append(CSUtilities.GetDate(DateTime.Now));
			sb2.Append(" AND DateOut = 0");
			DataSet guestCheckinDataSet = CSUtilities.GetDataSet("guest checkin",sb2.ToString());
			if(guestCheckinDataSet != null && guestCheckinDataSet.Tables[0].Rows.Count > 0)
			{
				DataSet prospectDataSet = null;
				for(int i = 0; i < guestCheckinDataSet.Tables[0].Rows.Count; ++i)
				{
					// The builder is emptied and reused for each guest row's member lookup.
					sb2.Remove(0,sb2.Length);
					sb2.Append("Select * from Members WHERE MemberID = ");
					sb2.Append(guestCheckinDataSet.Tables[0].Rows[i]["MemberID"].ToString());
					prospectDataSet = CSUtilities.GetDataSet("prospects",sb2.ToString());
					if(prospectDataSet != null && prospectDataSet.Tables[0].Rows.Count > 0)
					{
						AddProspectToCheckedinList(guestCheckinDataSet.Tables[0].Rows[i]["MemberID"].ToString(),guestCheckinDataSet.Tables[0].Rows[i]["ProspectID"].ToString(),guestCheckinDataSet.Tables[0].Rows[i]["TimeIn"].ToString());
					}
				}
			}

			// Counters are written only after both queries have run.
			txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
			txtGuestCheckedIn.Text = _TotalGuestsCheckedIn.ToString();
			txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
			lstCheckedIn.Refresh();

		}
	}
}
