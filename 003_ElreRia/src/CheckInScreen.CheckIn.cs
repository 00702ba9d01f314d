/*
 * Runs the member check-in screen. A card number that is typed, swiped, found by search or picked
 * from the member list is looked up, and the member's fields, messages, notes, classifications and
 * picture are filled in. cmdCheckIn_Click drives the main path: PopulateFieldsByCardNumber loads
 * the member, then DoCheckOut or DoCheckIn runs, and DoCheckIn works out the status, may end an
 * open freeze and adds a row to the checked-in list. A pending check-in is marked by isCheckingIn
 * and written through UpdateLastVisit and InsertIntoCheckinTable when the check-in timer fires,
 * another card replaces it, the selection changes or a search starts. ClearScreen resets the
 * shared member and plan state between members, and previousCardNumber stops the same card from
 * being loaded twice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Media;
using System.Text;

namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Any pending check-in is written before the newly selected card replaces the shown
		/// member, so that visit is not lost.
		/// </summary>
		private void lstMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (isCheckingIn)
			{
				isCheckingIn = false;
				UpdateLastVisit();
				InsertIntoCheckinTable(0);
			}

			selectedCheckinInfo.memberID = "0";
			selectedCheckinInfo.prospectID = "0";
			selectedCheckinInfo.cardNumber = String.Empty;
			selectedCheckinInfo.guest = false;
			selectedCheckinInfo.time = "120000";

			ListView.SelectedListViewItemCollection selectedItems = lstMembers.SelectedItems;

			// If several items are selected, the last one's second column wins. If none is
			// selected, cardNumber keeps its earlier value.
			foreach (ListViewItem selectedItem in selectedItems)
			{
				cardNumber = selectedItem.SubItems[1].Text;
			}

			// Selecting the card that is already shown only moves the focus back. Nothing is
			// reloaded and the timer is not restarted.
			if (cardNumber.CompareTo(previousCardNumber) == 0 && cardNumber.Length > 0)
			{
				SetFocusToCardNumber();
			}
			else
			{
				// ClearScreen sets previousCardNumber to its placeholder, so
				// PopulateFieldsByCardNumber sees the text set below as a new card and queries it.
				ClearScreen();
				txtCardNumber.Text = cardNumber;
				PopulateFieldsByCardNumber();
				previousCardNumber = cardNumber;

				// In front-desk mode the auto-clear timer stays off, so the member stays on screen
				// until something else changes it.
				if (!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();

				SetFocusToCardNumber();
			}
		}
		
		/// <summary>
		/// Returns true when the card's member is on screen, either because it was just loaded or
		/// because the text still equals previousCardNumber. Returns false when cardNumber is empty
		/// or no row with deleted = 0 matches. The emptiness test and the query use the cardNumber
		/// field, while the skip test uses txtCardNumber.Text, so callers set both to the same
		/// value first.
		/// </summary>
		public bool PopulateFieldsByCardNumber()
		{
			if (cardNumber.Length > 0)
			{
				// Text that has not changed since the last load returns true without a new query,
				// whether or not fieldsHaveBeenPopulated is set.
				if (fieldsHaveBeenPopulated && txtCardNumber.Text.CompareTo(previousCardNumber) == 0)
				{
					return true;
				}
				else if (txtCardNumber.Text.CompareTo(previousCardNumber) == 0)
				{
					return true;
				}
				else
				{
					// This is recorded before the query, so a second call with the same text takes
					// the early return above.
					previousCardNumber = txtCardNumber.Text;
					txtMessages.Text = "";

					DataSet dsMembers = new DataSet();
					// Single quotes are doubled so that a quote in the card number stays inside
					// the SQL string literal.
					string cmdString = "Select * from Members Where CardNumber = '" + cardNumber.Replace("'", "''") + "' AND deleted = 0";
					dsMembers = CSUtilities.GetDataSet("MemberInfo",cmdString);

					string memberName = "First Last";
					string lastVisit = "N/A";
					// Only the first table's row count decides between found and not found.
					int rowCount = dsMembers.Tables[0].Rows.Count;

					if (rowCount > 0)
					{
						// If more than one row matches, each row overwrites the same fields, and
						// the last row's member is what stays on screen and in the member ID
						// fields.
						foreach(DataTable dataTable in dsMembers.Tables)
						{
							foreach(DataRow dataRow in dataTable.Rows)
							{
								m_FirstName = dataRow["FirstName"].ToString();
								m_LastName = dataRow["LastName"].ToString();

								memberName = m_FirstName + " " + m_LastName;
								txtMemberName.Text = memberName;

								m_intCurrentMemberID = (int)dataRow["MemberID"];
								homeClubID = (int)dataRow["ClubID"];

								// The current member's ID is also published in
								// CSGlobals.CurrentMemberID.
								CSGlobals.CurrentMemberID = m_intCurrentMemberID;

								m_strCurrentMemberID = m_intCurrentMemberID.ToString();
								lastVisit = dataRow["LastVisit"].ToString();

								// A LastVisit of "0" is shown as a greeting in the Spanish region
								// and as "N/A" everywhere else.
								if (lastVisit == "0")
								{
									if (CSGlobals.ClubRegion == CSConstants.SPANISH)
									{
										lastVisit = "Bienvenidos";
									}
									else
									{
										lastVisit = "N/A";
									}
								}
								else
								{
									// LastVisit is held as one integer laid out as year*10000 +
									// month*100 + day. Division and modulo split it into parts,
									// and {0:d} prints the short date of the current culture.
									int intDate = Convert.ToInt32(lastVisit);
									DateTime date = new DateTime(intDate / 10000 ,(intDate / 100) % 100, intDate % 100 );

									lastVisit = String.Format("{0:d}",date);
								}

								txtLastVisit.Text = lastVisit;

								// While a non-primary plan is in use, primaryMembershipID keeps
								// that plan's ID instead of the member's default.
								if (!m_bUsingNonPrimaryPlan)
									primaryMembershipID = dataRow["PrimaryMembership"].ToString();

								// A class check-in that requires a membership replaces the ID with
								// the one chosen for the class.
								if (_ClassCheckin && _ClassCheckinMustHave)
								{
									primaryMembershipID = GetClassCheckinMembershipID();
								}

								// A membership ID of "0" means no membership. The plan fields show
								// not-found values and m_PlanID becomes 0.
								if (primaryMembershipID != "0")
								{
									GetMembershipInformation();
								}
								else
								{
									txtExpiration.Text = "N/A";
									txtMembershipUsed.Text = "NOT FOUND";
									m_PlanID = 0;
								}
							}
						}

						// getMessages replaces txtMessages with the first unread message, so the
						// plan notices below are added after it.
						getMessages();

						// Both notices print m_AmountOfLimits: as visits for a limited-visit plan,
						// and as minutes for plan type 7 or a limited-time plan. Each notice
						// starts on a new line when text is already present.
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

						if (m_SpecialPlanType == 7 || _IsLimitedTimePlan)
						{
							if (txtMessages.Text.Length > 0)
							{
								txtMessages.Text += "\r\n";
							}
							txtMessages.Text += "This member has ";
							txtMessages.Text += m_AmountOfLimits.ToString();
							txtMessages.Text += " minutes remaining";
						}

						// For special plan types 2 and 3, the plan's restriction type sets the
						// flags. They are set after the notices above, so they take effect in the
						// check-in steps that follow.
						if (m_SpecialPlanType == 2 ||
							m_SpecialPlanType == 3)
						{
							StringBuilder cmd = new StringBuilder("Select * from MembershipPlanRestrictions WHERE MembershipPlanID = ",500);
							cmd.Append(m_PlanID.ToString());
							DataSet restrictedDataSet = CSUtilities.GetDataSet("restricted plan",cmd.ToString());

							if (restrictedDataSet != null)
							{
								if (restrictedDataSet.Tables[0].Rows.Count > 0)
								{
									// Only the first restriction row counts. Types 6, 8, 9, 10 and
									// 11 mark limited visits, 5 marks day-of-week and 7 marks
									// limited time. Any other type leaves all flags unchanged.
									// These flags are only ever set true here; ClearScreen resets
									// them.
									int typeOfRestriction = (int)restrictedDataSet.Tables[0].Rows[0]["TypeOfRestriction"];

									if (typeOfRestriction == 6 ||
										typeOfRestriction == 8 ||
										typeOfRestriction == 9 ||
										typeOfRestriction == 10 ||
										typeOfRestriction == 11)
									{
										_IsLimitedVisitsType = true;
									}
									else if (typeOfRestriction == 5)
									{
										_IsDayOfWeekType = true;
									}
									else if (typeOfRestriction == 7)
									{
										_IsLimitedTimePlan = true;
									}
								}
							}
						}

						getNotes();
						GetCheckinInfo();
						GetClassifications();
						
						// The next payment date is shown only when invoices are paid for or in
						// demo mode, with a red background when payments are late.
						if (CSGlobals.paidForInvoices || CSGlobals.isDemo)
						{
							txtNextPaymentDate.Text = GetNextInvoiceDate(m_intCurrentMemberID);

							if (_HasLatePayments)
							{
								txtNextPaymentDate.BackColor = System.Drawing.Color.Red;
							}
							else
							{
								txtNextPaymentDate.BackColor = System.Drawing.Color.White;
							}					
						}
						else
						{
							txtNextPaymentDate.Text = "N/A";
						}

						// Here the picture loads only when the club always shows pictures.
						// Otherwise DoCheckIn or the picture button loads it.
						if (CSGlobals.AlwaysShowMembersPicture)
							ShowPicture();

						fieldsHaveBeenPopulated = true;

						return true;
					}
					else
					{
						return false;
					}
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Looks for &lt;PicturesDir&gt;/&lt;card&gt;.jpg. When it exists, the file is copied to a
		/// fixed temporary file in the install directory and the image is loaded from that copy.
		/// Image.FromFile keeps its source file locked while the image lives, so the member's own
		/// file stays free. When no picture file exists, the club logo is shown.
		/// </summary>
		private void ShowPicture()
		{
			try
			{
				cardNumber = txtCardNumber.Text;

				if (cardNumber.Length == 0)
				{
					return;
				}

				m_PictureDir = CSGlobals.PicturesDir;
				// A forward slash is appended when missing, and Windows file APIs accept it as a
				// separator.
				if (!m_PictureDir.EndsWith("/")) m_PictureDir += "/";
				m_DefaultPicture = m_PictureDir + "ClubLogo.jpg";

                currentPicture = m_PictureDir + cardNumber + ".jpg";

				if (File.Exists(currentPicture) == true)
				{
					try
					{
					// get rid of any old picture
					try
					{
						// The old image is disposed first to release its lock on the temporary
						// file, so the delete below can succeed.
						if (picMembersPicture.Image != null)
						{
							picMembersPicture.Image.Dispose();
							picMembersPicture.Image = Image.FromFile(m_DefaultPicture);
						}
					}
					catch (Exception) 
					{
					}

                    _TempMemberPicture = CSGlobals.InstallDir;
					if (!_TempMemberPicture.EndsWith("/")) _TempMemberPicture += "/";

					_TempMemberPicture += "MemberPictureCheckIn.jpg";
                        
                    // If the old temporary copy cannot be deleted, it is moved aside to a name
                    // built from the current long date string. Any failure of that move is
                    // ignored, and the copy below overwrites the target anyway.
                    try
					{
						if (File.Exists(_TempMemberPicture))
						{
							File.Delete(_TempMemberPicture);
						}
					}
					catch
					{
                        try
						{
                            string newTarget = CSGlobals.InstallDir;
							if (!newTarget.EndsWith("/")) newTarget += "/";
							newTarget += DateTime.Now.ToLongDateString();
							File.Move(_TempMemberPicture, newTarget);
						}
						catch
						{
							
						}
					}

					File.Copy(currentPicture,_TempMemberPicture, true);
					
					MemberPicture = Image.FromFile(_TempMemberPicture);
					picMembersPicture.Image = MemberPicture;

					MemberPicture = Image.FromFile(m_DefaultPicture);
				}
				catch (Exception re) 
				{
					// If the copy or load fails, the error is shown only for one customized
					// system, and the picture is then loaded directly from the member's file.
					if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
					{
						string show = re.Message;
						frmCSMessageBox error = new frmCSMessageBox(show,3);
						error.ShowDialog();
					}

					MemberPicture = Image.FromFile(currentPicture);
					picMembersPicture.Image = MemberPicture;
				}

					MemberPicture = Image.FromFile(m_DefaultPicture);
				}
				else
				{
					try
					{
					picMembersPicture.Image = Image.FromFile(m_DefaultPicture);
					}
					catch (Exception) 
					{
					}
				}
			}
			catch (Exception re) 
			{
				// Unexpected errors show a dialog only when the screen is not running as
				// unattended check-in.
				if (!CSGlobals.UsingUnattendedCheckin)
				{
					frmCSMessageBox error = new frmCSMessageBox(re.Message,3);
					error.ShowDialog();
				}
			}
			// Focus goes back to the card field after every outcome, including errors.
			SetFocusToCardNumber();
		}

		/// <summary>
		/// Reinitialize the Class Level Variables used to hold Member & Plan information.
		/// </summary>
		private void ClearScreen()
		{
			_HasLatePayments = false;
			m_bUsingNonPrimaryPlan = false;
			_FamilyCheckOutWasCancelled = false;
			m_AddToMessage = "";
			m_intCurrentMemberID = 0;
			CSGlobals.CurrentMemberID = 0;
			m_strCurrentMemberID = "0";
			m_SpecialPlanType = 0;
			m_PayPerVisitCost = 0;
			m_PayAsYouGo = 0;
			m_CheckInGuestCancelled = false;
			m_AmountOfLimits = 0;
			m_TaxRateID = 0;
			// This placeholder makes the next card number differ from previousCardNumber, so the
			// next lookup runs a fresh query.
			previousCardNumber = "xXxXxX";
			fieldsHaveBeenPopulated = false;
			txtCardNumber.Text = "";
			SetFocusToCardNumber();

			txtExpiration.Text = "";
			txtStartDate.Text = "";
			txtLastVisit.Text = "";
			txtMemberName.Text = "";

			txtNextPaymentDate.Text = "";
			txtNextPaymentDate.BackColor = System.Drawing.Color.White;
			txtMessages.Text = "";
			// During a class check-in that requires a membership, the membership text chosen for
			// the class is kept.
			if (!_ClassCheckin || !_ClassCheckinMustHave) txtMembershipUsed.Text = "";

			// The current image is disposed before the logo replaces it, which releases its file
			// handle. A missing logo is ignored.
			try
			{
				if (picMembersPicture.Image != null)
					picMembersPicture.Image.Dispose();
				picMembersPicture.Image = Image.FromFile(m_DefaultPicture);
			}
			catch (Exception) 
			{
			}
			
			try
			{
				MemberPicture = Image.FromFile(defaultImage);
                picCheckInResults.Image  = MemberPicture;
			}
			catch (Exception) 
			{
			}

			// Both timers are stopped so that a pending tick cannot clear or commit against the
			// next member.
			checkinTimer.Stop();
			readMessageTimer.Stop();
			m_CheckinDenied = false;

			// Calling PlaySound with a null sound name stops any sound that is still playing
			// asynchronously.
			PlaySound(null, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);

			// reset the time back to what ever the club supervisor has set it to
			if (!(CSGlobals.DisplayTime > 0))
				CSGlobals.DisplayTime = 15;

			// A setting of zero or less is first set to 15 seconds. With 15, the interval is 15 *
			// 1000 = 15000 ms.
			checkinTimer.Interval = CSGlobals.DisplayTime * 1000;
			txtVisitsThisMonth.Text = "0";
			txtVisitsTotal.Text = "0";
			txtNextMeasureDate.Text = "0";
			_VisitsThisMonth = 0;
			_VisitsTotal = 0;
			m_OriginalLimits = 0;
			_IsLimitedVisitsType = false;
			_IsDayOfWeekType = false;
			_IsLimitedTimePlan = false;
			txtNextMeasureDate.BackColor = System.Drawing.Color.White;
			_QuantityOfMessages = 0;
			_QuantityOfStatus = 0;
		}

		/// <summary>
		/// One handler serves four timers and dispatches on the sender. The check-in timer writes a
		/// pending check-in and then clears the screen.
		/// </summary>
		private void Timer_Tick(Object sender, EventArgs eArgs)
		{
			if (sender == checkinTimer)
			{
				if (isCheckingIn)
				{
					isCheckingIn = false;
					// A denied check-in is discarded, and the method returns before ClearScreen.
					// Because the timer keeps running, the screen clears on the next tick, when
					// isCheckingIn is false.
					if (m_CheckinDenied)
					{
						m_CheckinDenied = false;
						return;
					}

					UpdateLastVisit();
					InsertIntoCheckinTable(0);

				}

				ClearScreen();
				_InsertedIntoCheckinTable = false;
			}

			if (sender == readMessageTimer)
			{
				ClearScreen();
			}

			// In front-desk mode this timer repeatedly calls CheckForCheckin.
			if (sender == usingFrontDeskTimer)
			{
				CheckForCheckin();
			}

			if (sender == closeTurnstileTimer)
			{
				CloseTurnstile();
			}
		}

		/// <summary>
		/// Called by cmdCheckIn_Click with isCheckingIn set. The timer is stopped on entry and
		/// restarted at the end unless front-desk mode is checked. The early returns for a
		/// duplicate attempt and for badge printing leave it stopped.
		/// </summary>
		private void DoCheckIn()
		{
			_InsertedIntoCheckinTable = false;
			
			txtMessages.Text = "";

			checkinTimer.Stop();
			cardNumber = txtCardNumber.Text;

			// With no card number, only the timer is restarted.
			if (cardNumber.Length == 0)
			{
				if (!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();
			}
			else
			{
				// The status list built here, plus the frozen status added below, is in place
				// before ShowCheckinResults runs.
				GetCheckinStatus();

				ShowPicture();

				getNotes();
				GetClassifications();

				StringBuilder cmd = new StringBuilder();

				// This finds an open freeze: ToDate still 0 and FromDate on or before today's
				// integer date.
				cmd.Append("Select * from FreezeDates WHERE MemberID = ");
				cmd.Append(m_intCurrentMemberID);
				cmd.Append(" AND ToDate = 0");
				cmd.Append(" AND FromDate <= ");
				cmd.Append(CSUtilities.GetDate(DateTime.Now));

				DataSet frozenFrozenDataSet = CSUtilities.GetDataSet("is frozen",cmd.ToString());

				if (frozenFrozenDataSet != null && frozenFrozenDataSet.Tables[0].Rows.Count > 0)
				{
					bool updateFreezeData = false;

					// An unattended check-in either plays the red sound and leaves the freeze in
					// place (when frozen members are denied) or ends the freeze automatically. An
					// attended check-in asks the operator. Any answer other than Yes leaves
					// updateFreezeData false, and the check-in is denied below.
					if (CSGlobals.DenyCheckinWhenFrozen &&
						CSGlobals.UsingUnattendedCheckin)
					{
						updateFreezeData = false;

						String soundFile = m_ImagesDir + "red.wav";
						PlaySound(soundFile, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
					}
					else if (CSGlobals.UsingUnattendedCheckin)
						updateFreezeData = true;
					else if (MessageBox.Show("This member is frozen, would you like to unfreeze now?","UNFREEZE?",
						MessageBoxButtons.YesNo) == DialogResult.Yes)
						updateFreezeData = true;
					else if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_VALVARIO)
						updateFreezeData = false;

					if (updateFreezeData)
					{
						// The member's CheckinResults rows with status 5 are deleted before the
						// freeze is closed.
						string deleteCheckinStatusString = "Delete From CheckinResults WHERE CheckinStatusID = 5 AND MemberID = ";
						deleteCheckinStatusString += m_strCurrentMemberID;
						CSUtilities.IssueNonQuery(deleteCheckinStatusString);
						
						// The freeze row, matched by member and FromDate, is closed by setting
						// ToDate to today. timeFrozen is the time from the freeze start to now.
						int fromDate = (int)frozenFrozenDataSet.Tables[0].Rows[0]["FromDate"];
						int toDate = CSUtilities.GetDate(DateTime.Now);
						DateTime fromFreezeDate = CSUtilities.MakeDateFromInt(fromDate);

						TimeSpan timeFrozen = new TimeSpan();
						timeFrozen = DateTime.Now - fromFreezeDate;

						cmd.Remove(0,cmd.Length);

						cmd.Append("Update FreezeDates Set ToDate = ");
						cmd.Append(toDate);
						cmd.Append(" WHERE MemberID = ");
						cmd.Append(m_intCurrentMemberID);
						cmd.Append(" AND FromDate = ");
						cmd.Append(fromDate);

						CSUtilities.IssueNonQuery(cmd.ToString());

						// Each of the member's memberships except lifetime ones has its expiration
						// pushed by timeFrozen. For example, a freeze that started ten days ago
						// moves each expiration date about ten days later.
						if (CSFreezeOptions.ExtendExpirationDate != 0)
						{
							cmd.Remove(0,cmd.Length);

							cmd.Append("Select * from memberships where MemberID = ");
							cmd.Append(m_intCurrentMemberID);

							DataSet expirationDataSet = CSUtilities.GetDataSet("frozen membership",cmd.ToString());

							int expirationDate = 0;

							if (expirationDataSet != null && expirationDataSet.Tables[0].Rows.Count > 0)
							{
								for (int i=0; i<expirationDataSet.Tables[0].Rows.Count; i++)
								{
									expirationDate = (int)expirationDataSet.Tables[0].Rows[i]["ExpirationDate"];

									if (expirationDate == CSConstants.LIFE_TIME_EXPIRATION)
									{
										continue;
									}

									DateTime expDate = CSUtilities.MakeDateFromInt(expirationDate);

									expDate += timeFrozen;

									cmd.Remove(0,cmd.Length);

									cmd.Append("Update Memberships Set ExpirationDate = ");
									cmd.Append(CSUtilities.GetDate(expDate).ToString());

									cmd.Append(" WHERE MembershipID = ");
									cmd.Append(expirationDataSet.Tables[0].Rows[i]["MemberShipID"]);

									CSUtilities.IssueNonQuery(cmd.ToString());

									// In a multi-club setup, each altered membership also gets a
									// pending row in MultiClubAlteredMemberships.
									if (CSGlobals.IsMultiClub)
									{
										StringBuilder insert = new StringBuilder();

										insert.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
                                        insert.Append(CSGlobals.ClubID);
										insert.Append(",");
										insert.Append(m_strCurrentMemberID);
										insert.Append(",");
										insert.Append(expirationDataSet.Tables[0].Rows[i]["MemberShipID"]);
										insert.Append(",'P','PENDING')");

										CSUtilities.IssueNonQuery(insert.ToString());
									}

									// With several memberships, the field shows the date of the
									// last one updated.
									txtExpiration.Text = CSUtilities.FormatDate(CSUtilities.GetDate(expDate).ToString());
								}

							}

							if (txtMessages.Text.Length > 0)
								txtMessages.Text += "\r\n";

							txtMessages.Text += "This member is no longer frozen";

						}
					}
					else
					{
						// The frozen status is added to the list that ShowCheckinResults receives,
						// and the pending check-in will be discarded when the timer fires.
						m_CheckinDenied = true;
						checkinStatusArrayList.Add(CSConstants.CHECKIN_STATUS_FROZEN);
					}
				}

				ShowCheckinResults();

				// In attended mode, a duplicate attempt stops after showing the results, with no
				// list entry, no counting and no timer restart.
				if (!CSGlobals.UsingUnattendedCheckin && _DuplicateAttempt)
				{
					return;
				}

				if (!m_CheckinDenied)
				{
					if (m_CheckinDenied == false)
					{
						bool doCount = true;

						// With automatic family check-in, plan type 2 members are neither listed
						// nor counted here.
						if (m_SpecialPlanType == 2 &&
							CSGlobals.UsingAutoFamilyCheckin)
						{
							doCount = false;
						}

						if (doCount)
						{
							String[] items = new String[3];
							items[0] = m_LastName + ", " + m_FirstName;
							timeIn = CSUtilities.FormatTime(CSUtilities.GetTime(DateTime.Now).ToString());
							items[1] = timeIn;
							items[2] = cardNumber;

							System.Windows.Forms.ListViewItem listViewItem = new ListViewItem(items);

							if (_HasLatePayments)
							{
								listViewItem.ForeColor = System.Drawing.Color.Red;
							}

							selectedCheckinInfo.memberID = m_strCurrentMemberID;
							selectedCheckinInfo.prospectID = "0";
							selectedCheckinInfo.cardNumber = cardNumber;
							selectedCheckinInfo.guest = false;
							selectedCheckinInfo.time = timeIn;

							listViewItem.Tag = selectedCheckinInfo;

							lstCheckedIn.Items.Add(listViewItem);

							// Limited-visit plans with a _CheckinID of 0 are written at once.
							// Setting isCheckingIn to false keeps the timer from inserting the
							// same check-in a second time.
							if (_IsLimitedVisitsType)
							{
								if (_CheckinID == 0)
								{
									isCheckingIn = false;
									UpdateLastVisit();
									InsertIntoCheckinTable(0);
								}
							}

						}
						if (doCount)
						{
							_TotalCheckedIn++; 
							_TotalMembersCheckedIn++;
							txtMembersCheckedIn.Text = _TotalMembersCheckedIn.ToString();
							txtTotalCheckedIn.Text = _TotalCheckedIn.ToString();
							
						}

						// Visit counters are only increased locally when _UsingFrontDesk is false,
						// but both text boxes are refreshed either way.
						if (_UsingFrontDesk == false)
						{
							_VisitsThisMonth++;
							_VisitsTotal++;
						}
						txtVisitsThisMonth.Text = _VisitsThisMonth.ToString();
						txtVisitsTotal.Text = _VisitsTotal.ToString();

						// For one customized system a name badge is printed. Both branches return,
						// so the check-in timer is not restarted.
						if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SELNOVEL)
						{
						    PrintDymoCard myNewCard = new PrintDymoCard(); 

							if (myNewCard.Error != CSConstants.NONE_STRING) 
							{ 
								string output = "There was an error with the Dymo printer\r\n"; 
								output += myNewCard.Error; 
								MessageBox.Show(output);
								return; 
							} 
							else 
							{ 
								myNewCard.FirstName = m_FirstName; 
								myNewCard.LastName = m_LastName; 

								if (!myNewCard.printIdBadge()) 
								{ 
									MessageBox.Show(myNewCard.Error);
								} 

								return; 
							}
						}
					}
					
				}
				else 
				{
					// A denied check-in is listed in red only in unattended mode, and it is never
					// counted.
					if (CSGlobals.UsingUnattendedCheckin)
					{
						String[] items = new String[3];
						items[0] = m_LastName + ", " + m_FirstName;
						timeIn = CSUtilities.FormatTime(CSUtilities.GetTime(DateTime.Now).ToString());
						items[1] = timeIn;
						items[2] = cardNumber;

						System.Windows.Forms.ListViewItem listViewItem = new ListViewItem(items);
						listViewItem.ForeColor = System.Drawing.Color.Red;

						selectedCheckinInfo.memberID = m_strCurrentMemberID;
						selectedCheckinInfo.prospectID = "0";
						selectedCheckinInfo.cardNumber = cardNumber;
						selectedCheckinInfo.guest = false;
						selectedCheckinInfo.time = timeIn;
					
						listViewItem.Tag = selectedCheckinInfo;

						lstCheckedIn.Items.Add(listViewItem);
					}
				}

				if (!chbxUsingFrontDesk.Checked)
					checkinTimer.Start();
			}
		}

		/// <summary>
		/// A check-in still pending for another card is recorded before that card replaces it.
		/// </summary>
		private void RecordPendingCheckinOfAnotherCard()
		{
			// In front-desk mode nothing is written here, because cmdCheckIn_Click inserts the
			// check-in when it is made.
			if (txtCardNumber.Text.CompareTo(previousCardNumber) != 0 && isCheckingIn == true && _UsingFrontDesk == false)
			{
				isCheckingIn = false;
				UpdateLastVisit();
				InsertIntoCheckinTable(0);
			}
		}

		/// <summary>
		/// This is the main check-in path: clean up the card text, load the member, then check out
		/// or check in, and finally either start front-desk polling or the auto-clear timer.
		/// </summary>
		private void cmdCheckIn_Click(object sender, System.EventArgs e)
		{
			if (cardNumber != null && previousCardNumber != null)
			{
				// While a check-in is pending and the cardNumber field differs from
				// previousCardNumber, only the notice is added and nothing else runs.
				if (cardNumber.CompareTo(previousCardNumber) != 0 && isCheckingIn == true)
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						if (txtMessages.Text.Length > 0)
						{
							txtMessages.Text += "\r\n";
						}
						txtMessages.Text += "Este miembro ya ha registrado su entrada";
					}
					else
					{
						if (txtMessages.Text.Length > 0)
						{
							txtMessages.Text += "\r\n";
						}
						txtMessages.Text += "This member is already checked in";
					}

					return;
				}
			}
			
			RecordPendingCheckinOfAnotherCard();

			cardNumber = txtCardNumber.Text;
			m_CheckinDenied = false;

			if (cardNumber.Length == 0)
			{
			}
			else
			{
				// Input that contains '%' has every '!' and '%' turned into a space and is then
				// trimmed. For example, "%12345!" becomes "12345".
				if (cardNumber.IndexOf('%') >= 0)
				{
					cardNumber = cardNumber.Replace('!',' ');
					cardNumber = cardNumber.Replace('%',' ');
					cardNumber = cardNumber.Trim();

					txtCardNumber.Text = cardNumber;
					txtCardNumber.Refresh();
				}

				if (!PopulateFieldsByCardNumber())
				{
					ShowMemberNotFound();
				}
				else
				{
					// A new check-in ends any front-desk polling that is still running.
					if (_UsingFrontDesk)
					{
						_UsingFrontDesk = false;
						usingFrontDeskTimer.Stop();
					}

					checkinTimer.Stop();// clear the old check in

					// The messages are re-read so the first unread one shows even when the lookup
					// above skipped its query.
					getMessages();

					isCheckingIn = false;

					bool startTimer = false;

					// Plan type 7 and limited-time plans try a check-out first, unless the plan
					// has rows in CheckinDuration.
					if (m_SpecialPlanType == 7 ||
						_IsLimitedTimePlan)
					{
						startTimer = true;

						String cmd = "Select * FROM CheckinDuration WHERE MembershipPlanID = ";
						cmd += m_PlanID.ToString();

						DataSet durationDataSet = CSUtilities.GetDataSet("durations", cmd);

						if (durationDataSet != null && durationDataSet.Tables[0].Rows.Count > 0)
						{
							startTimer = false;
						}						
					}

					// When DoCheckOut returns true, only the picture is refreshed and the method
					// returns. When it returns false, a check-in follows.
					if (CSGlobals.UsingAutoCheckout | startTimer == true)
					{
						if (!DoCheckOut(false))
						{
							isCheckingIn = true;
							DoCheckIn();
						}
						else
						{
							ShowPicture();
							return;
						}

						
					}
					else
					{
						isCheckingIn = true;
						DoCheckIn();
					}

					// In front-desk mode the check-in is inserted at once, except for family plans
					// checked in automatically. Polling then starts, and the highest check-in ID
					// is remembered.
					if (chbxUsingFrontDesk.Checked)
					{
						if (m_SpecialPlanType != 2 ||
							!CSGlobals.UsingAutoFamilyCheckin)
						{
							InsertIntoCheckinTable(0);
						}
						
						_UsingFrontDesk = true;
						usingFrontDeskTimer.Start();
						_LastCheckinID = GetHighestCheckinID();
					}
					else
						checkinTimer.Start();

				}
			}
		}		

		private void cmdShowPicture_Click(object sender, System.EventArgs e)
		{
			cardNumber = txtCardNumber.Text;

			if (cardNumber.Length == 0)
			{
				MessageBox.Show("You must select a member");
			}
			
			else
				ShowPicture();
		}
		
		/// <summary>
		/// Loads the member's unread messages, oldest first, each formatted as date, time and text
		/// lines. The message IDs go into a parallel list at the same index, so the two enumerators
		/// always advance together.
		/// </summary>
		private void getMessages()
		{
			messagesArrayList.Clear();
			messageIDArrayList.Clear();

			// An empty ID returns with both lists emptied. The "0" set by ClearScreen still runs
			// the query.
			if (m_strCurrentMemberID.Length == 0)
			{
				return;
			}
			else 
			{
				// any Messages
				String cmdString = "Select * from Messages Where DateRead = 0 AND MemberID = " + m_strCurrentMemberID + " ORDER BY DateEntered,TimeEntered";
				dsMessages = CSUtilities.GetDataSet("Messages", cmdString);

				txtMessages.Text = "";
			
				string returnedString= "", dateString = "", timeString = "";

				// cycle through the dataset entering Messages in Messages
				foreach(DataRow dataRow in dsMessages.Tables[0].Rows)
				{
					returnedString = "";

					// take the messages dateEntered and format it
					dateString = dataRow["DateEntered"].ToString();
					dateString =	"Date Entered:\t" + CSUtilities.FormatDate(dateString);

					// take messages time entered and format it
					timeString = dataRow["TimeEntered"].ToString();
					timeString =  "\r\nTime Entered:\t" + CSUtilities.FormatTime(timeString);
					
					returnedString = dateString + timeString + "\r\nMessage:    " + returnedString + dataRow["Message"].ToString();

					messagesArrayList.Add(returnedString);
					messageIDArrayList.Add(dataRow["MessagesID"].ToString());
				}

				// The enumerators are created only after the lists are filled, because an
				// ArrayList enumerator becomes invalid once its list changes.
				messagesEnumerator   = messagesArrayList.GetEnumerator();
				messageIDEnumerator  = messageIDArrayList.GetEnumerator();
			
				_QuantityOfMessages = messagesArrayList.Count;
				
				ShowNextMessage();
			}
		}

		/// <summary>
		/// Shows the next message in a loop that wraps around. When there are no messages, the
		/// buttons are disabled and the member's status 9 check-in results are deleted. The timer
		/// is restarted so each message gets the full display time.
		/// </summary>
		private void ShowNextMessage()
		{
			checkinTimer.Stop();

			txtMessages.Text = "";

			if (_QuantityOfMessages > 0)
			{
				btnViewNext.Enabled = true;
				btnDeleteMessage.Enabled = true;
				
				// At the end of the list, both enumerators are reset and the method calls itself
				// once to show the first message again. With two messages it shows 1, 2, 1, 2 and
				// so on. This always ends because the count is above zero.
				if (messagesEnumerator.MoveNext())
				{
					messageIDEnumerator.MoveNext();
					txtMessages.Text = messagesEnumerator.Current.ToString();
				}
				else
				{
					messagesEnumerator.Reset();
					messageIDEnumerator.Reset();				
					ShowNextMessage();
				}
			}
			else
			{
				btnViewNext.Enabled = false;
				btnDeleteMessage.Enabled = false;

				StringBuilder cmd = new StringBuilder("Delete from CheckinResults WHERE MemberID = ");

				cmd.Append(m_strCurrentMemberID);
				cmd.Append(" AND CheckinStatusID = 9");

				CSUtilities.IssueNonQuery(cmd.ToString());
			}

			if (!chbxUsingFrontDesk.Checked)
				checkinTimer.Start();
			
			SetFocusToCardNumber();
		}

		private void cmdViewNext_Click(object sender, System.EventArgs e)
		{
			checkinTimer.Stop();
			
			ShowNextMessage();

			if (!chbxUsingFrontDesk.Checked)
				checkinTimer.Start();

			SetFocusToCardNumber();
		}

		/// <summary>
		/// Only the admin group or users allowed to take pictures may go on.
		/// </summary>
		private void cmdTakePicture_Click(object sender, System.EventArgs e)
		{
			if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP && 
                !CSSecurityCheckin.GetInstance().TakePictures)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			}
			else
			{
				checkinTimer.Stop();
				
				cardNumber = txtCardNumber.Text;

				if (cardNumber.Length == 0)
				{
					if (!chbxUsingFrontDesk.Checked)
						checkinTimer.Start();

					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show("Debe seleccionar a un miembro de la lista");
					}
					else
					{
						MessageBox.Show("You must select a member from the list");
					}

				}
				else
				{
					// get rid of any old picture
					try
					{
						if (picMembersPicture.Image != null)
						{
							picMembersPicture.Image.Dispose();
							picMembersPicture.Image = Image.FromFile(m_DefaultPicture);
						}
					}
					catch (Exception) 
					{
					}

					ShowInformationMessage.Show(3);

					// VideoCapture picks one of four capture forms, and any other value opens
					// none. Form 0 is shown modeless, so ShowPicture below runs before its capture
					// finishes. The other forms are modal, so the refresh comes after they close.
					if (CSGlobals.VideoCapture == 0)
					{
						frmPictureTaking pictureTaker = frmPictureTaking.GetPictureTakingInstance();
						pictureTaker.CardNumber = cardNumber;
						pictureTaker.MemberID = m_intCurrentMemberID;

						SetFocusToCardNumber();						
						
						pictureTaker.Show();
					}

					else if (CSGlobals.VideoCapture == 1)
					{
						frmDirectView directView = new frmDirectView();

						directView.CardNumber = txtCardNumber.Text;
						directView.ShowDialog();
					
					}
					else if (CSGlobals.VideoCapture == 2)
					{
						AviCapture aviCapture = new AviCapture(txtCardNumber.Text);
						aviCapture.ShowDialog();
					}
					else if (CSGlobals.VideoCapture == 3)
					{
						frmPictureAForge methodThree = new frmPictureAForge(txtCardNumber.Text);
						methodThree.ShowDialog();
					}
				

					ShowPicture();
				}
			}
		}

		/// <summary>
		/// Any pending check-in is written first. A card found by search is then only loaded, and
		/// no check-in starts.
		/// </summary>
		private void cmdSearch_Click(object sender, System.EventArgs e)
		{
			if (isCheckingIn == true &&
				_UsingFrontDesk == false)
			{
				isCheckingIn = false;
				UpdateLastVisit();
				InsertIntoCheckinTable(0);
			}

			frmSearchDialog searchDialog = new frmSearchDialog();
			searchDialog.ShowDialog();

			if (searchDialog.CardNumber.Length > 0)
			{
				txtCardNumber.Text =  cardNumber = searchDialog.CardNumber;
			
				PopulateFieldsByCardNumber();
			}
		}

		/// <summary>
		/// Fills checkinStatusArrayList with status IDs as strings. For a non-primary plan, an
		/// expiration date before today adds "5" and a cancellation adds "12", and the plan's
		/// visits remaining set m_AmountOfLimits. Otherwise the list holds "4" when there is no
		/// membership, then the active CheckinResults statuses in ID order, and _QuantityOfStatus
		/// is set.
		/// </summary>
		private void GetCheckinStatus()
		{
			checkinStatusArrayList.Clear();

			if (m_bUsingNonPrimaryPlan)
			{	
				StringBuilder cmd = new StringBuilder("Select * from memberships where MembershipID = ");
				cmd.Append(primaryMembershipID);

				DataSet nonPrimaryDataSet = CSUtilities.GetDataSet("Non Primary",cmd.ToString());

				if (nonPrimaryDataSet != null && nonPrimaryDataSet.Tables[0].Rows.Count > 0)
				{
					int expirationDate		= (int)nonPrimaryDataSet.Tables[0].Rows[0]["ExpirationDate"];
					int dateCancelled		= (int)nonPrimaryDataSet.Tables[0].Rows[0]["DateCancelled"];
					m_AmountOfLimits	= (int)nonPrimaryDataSet.Tables[0].Rows[0]["VisitsRemaining"];

					if (expirationDate < CSUtilities.GetDate(DateTime.Now))
					{
						checkinStatusArrayList.Add("5");
					}

					if (dateCancelled > 0)
					{
						checkinStatusArrayList.Add("12");
					}
				}
			}
			else
			{
				string cmdString = "Select * from CheckinResults where MemberID = " + m_strCurrentMemberID + " AND Active <> 0 ORDER BY CheckinStatusID";

				// This local dsMessages hides the field of the same name, so disposing it does not
				// touch the messages that getMessages loaded.
				DataSet dsMessages = new DataSet();

				dsMessages = CSUtilities.GetDataSet("results", cmdString);

				int checkinCount = dsMessages.Tables[0].Rows.Count;
				_QuantityOfStatus = checkinCount;

				// No MembershipID
				if (primaryMembershipID.CompareTo("0") == 0)
				{
					checkinStatusArrayList.Add("4");
				}

				for (int nextStatusIndex = 0; nextStatusIndex < checkinCount; nextStatusIndex++)
				{
					checkinStatusArrayList.Add(dsMessages.Tables[0].Rows[nextStatusIndex]["CheckinStatusID"].ToString());
				}

				dsMessages.Dispose();
				dsMessages = null;

			}
		}
	}
}
