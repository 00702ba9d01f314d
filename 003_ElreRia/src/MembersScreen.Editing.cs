/*
 * Loads a member chosen by card number from the Members, MemberDetails and lookup tables into the
 * screen's controls, switches the form between its read-only, edit and add modes, and writes edits
 * back to the database. Selecting a row in lstMembers runs PopulateControlsFromCardNumber, which
 * fills the form and then snapshots it into m_OriginalMember; the memberships, billing and notes
 * lists are filled afterwards, each gated by its own permission. cmdEdit_Click snapshots the form
 * again and unlocks it; cmdSaveChanges_Click reads the controls back, writes them, and puts the
 * list row back. State shared between the methods includes m_CurrentMemberID (copied into
 * CSGlobals.CurrentMemberID), m_AddingNew and m_Editing, _HasLocker with _LockerNumberID,
 * m_ReferredByMemberID and m_NotificationChanged. While an add or edit is open, an idle timer
 * counts ticks and warns about unsaved changes.
 */
namespace ElreRia
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.Collections;
	using CrystalDecisions.CrystalReports.Engine;

	public partial class MembersScreen : System.Windows.Forms.UserControl, IComparer
	{
		/// <summary>
		/// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
		/// O'Neil becomes O''Neil. A null value is returned as null.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Reads the Members row for the card number, then the MemberDetails row for its MemberID,
		/// and inserts a default details row when there is none. It then fills the name, address,
		/// locker, plan, referral, campaign, sales executive, notification, freeze and
		/// main/sub-member controls. Every lookup that fails shows a message in the club's
		/// language. When the details row cannot be had, the method returns the member ID to the
		/// one shown before, so the ID and the controls still describe the same member.
		/// </summary>
		private void PopulateControlsFromCardNumber(string InCardNumber)
		{
			DataSet MembersDS=null;
			DataSet MemberDetailsDS=null;
			DataSet LookupDS=null;
			string myQuery;
			string myQuery1;
			string FirstName=null;
			string LastName=null;
			int iReferredByEmployeeID=0;
			// The card number is compared as text, so it is quoted, and it is escaped first.
			myQuery="Select * from Members where CardNumber = '" + EscapeSqlText(InCardNumber) + "'";
			MembersDS=CSUtilities.GetDataSet("Members",myQuery);
			if (MembersDS == null) 
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this,"Error accesando la información de la tabla de miembros para el miembro con número de tarjeta " + InCardNumber,
						"Error de base de datos",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(this,"Error Retrieving information from Members table for member with card number " + InCardNumber,
						"Database Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				InsertMembersDetails();
				myQuery="Select * from Members where CardNumber = '" + EscapeSqlText(InCardNumber) + "'";
				MembersDS=CSUtilities.GetDataSet("Members",myQuery);
				if (CSGlobals.ClubRegion == CSConstants.SPANISH) 
				{
					MessageBox.Show(this,"Error accesando la información de la tabla de miembros para el miembro con número de tarjeta " + InCardNumber,"Error de base de datos",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(this,"Error Retrieving information from Members table for member with card number " + InCardNumber,"Database Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				// No member holds this card number: the data set is released and the form keeps
				// showing whatever it held before.
				if (MembersDS.Tables[0].Rows.Count==0)
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show(this,"No se encontró a ningún miembro con número de tarjeta " + InCardNumber,
							"Error de base de datos",MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(this,"No member found with card number " + InCardNumber,
							"Database Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					MembersDS.Dispose();
					MembersDS=null;
				}
				else
				{
					// The previous ID is kept so that both failure paths below can put
					// m_CurrentMemberID and the global ID back.
					int iPreviousMemberID=m_CurrentMemberID;
					m_CurrentMemberID=(int)MembersDS.Tables[0].Rows[0]["MemberID"];
					CSGlobals.CurrentMemberID=m_CurrentMemberID;

					FirstName=MembersDS.Tables[0].Rows[0]["FirstName"].ToString();
					LastName=MembersDS.Tables[0].Rows[0]["LastName"].ToString();

					myQuery1="Select * from MemberDetails where MemberID = " + m_CurrentMemberID;
					MemberDetailsDS=CSUtilities.GetDataSet("MemberDetasils",myQuery1);
					if (MemberDetailsDS==null) 
					{
						MembersDS.Dispose();
						MembersDS=null;
						m_CurrentMemberID=iPreviousMemberID;
						CSGlobals.CurrentMemberID=m_CurrentMemberID;
						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show(this,"Error accesando información de la tabla de detalles de miembros para el miembro " + FirstName + " " + LastName,
								"Error de base de datos",MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							MessageBox.Show(this,"Error Retrieving information from MemberDetails table for member " +
								FirstName + " " + LastName,
								"Database Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else
					{
						// A member without a details row gets one from InsertMembersDetails, which
						// uses the m_CurrentMemberID set above, and the query runs again. If there
						// is still no row, the method returns before any control has been changed.
						if (MemberDetailsDS.Tables[0].Rows.Count== 0)
						{
							MemberDetailsDS.Dispose();
							MemberDetailsDS=null;
							InsertMembersDetails();
							myQuery1="Select * from MemberDetails where MemberID = " + m_CurrentMemberID;
							MemberDetailsDS=CSUtilities.GetDataSet("MemberDetasils",myQuery1);
							if (MemberDetailsDS==null || MemberDetailsDS.Tables[0].Rows.Count == 0)
							{
								if (CSGlobals.ClubRegion == CSConstants.SPANISH)
								{
									MessageBox.Show(this,"No se encontraron detalles para el miembro " + 
										FirstName + " " + LastName,
										"Error de base de datos",MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								else
								{
									MessageBox.Show(this,"No details were found for member " + 
										FirstName + " " + LastName,
										"Database Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								m_CurrentMemberID=iPreviousMemberID;
								CSGlobals.CurrentMemberID=m_CurrentMemberID;
								return;
							}
						}


						// The cast throws when the column does not hold a boxed int, DBNull
						// included. The row is then set to 0 in the database and
						// iReferredByEmployeeID stays 0. A negative value is also clamped to 0, so
						// in every one of these cases the sales executive combo later falls back
						// to its first entry.
						try
						{
							iReferredByEmployeeID = (int) MemberDetailsDS.Tables[0].Rows[0]["ReferredByEmployeeID"];
							if (iReferredByEmployeeID < 0)
								iReferredByEmployeeID = 0;
						}
						catch (System.Exception)
						{
							CSUtilities.IssueNonQuery("Update MemberDetails Set ReferredByEmployeeID = 0 Where MemberID = "+m_CurrentMemberID.ToString());
						}

						// Fill in the Members Data
						txtFirstName.Text=MembersDS.Tables[0].Rows[0]["FirstName"].ToString();
						txtMiddleName.Text=MembersDS.Tables[0].Rows[0]["Middle"].ToString();
						txtLastName.Text=MembersDS.Tables[0].Rows[0]["LastName"].ToString();

						// Fill in the MemberDetails data
						txtAddress1.Text=MemberDetailsDS.Tables[0].Rows[0]["Address1"].ToString();
						txtAddress2.Text=MemberDetailsDS.Tables[0].Rows[0]["Address2"].ToString();
						txtCity.Text=MemberDetailsDS.Tables[0].Rows[0]["City"].ToString();
						txtHomePhone.Text=MemberDetailsDS.Tables[0].Rows[0]["HomePhone"].ToString();
						txtWorkPhone.Text=MemberDetailsDS.Tables[0].Rows[0]["WorkPhone"].ToString();
						txtCellPhone.Text=MemberDetailsDS.Tables[0].Rows[0]["CellPhone"].ToString();
						txtFaxNumber.Text=MemberDetailsDS.Tables[0].Rows[0]["FaxNumber"].ToString();
						string state=MemberDetailsDS.Tables[0].Rows[0]["State"].ToString();
						txtZipCode.Text=MemberDetailsDS.Tables[0].Rows[0]["Zip"].ToString();
						txtZipPlus4.Text=MemberDetailsDS.Tables[0].Rows[0]["ZipPlusFour"].ToString();
						txtExt.Text=MemberDetailsDS.Tables[0].Rows[0]["WorkExtension"].ToString();
						
						_ResponsibleMemberID=(int)MemberDetailsDS.Tables[0].Rows[0]["ResponsibleMemberID"];
						bool tempBool=false;
						// For the DBMS values 1, 3, 4 and 5 the Prospect column is read directly
						// as a bool. Any other value reads it as text and converts it to an int,
						// where nonzero means true. For example "1" gives true, while "0" or text
						// that does not convert gives false, because iTemp stays 0.
						if ( (CSGlobals.DBMS == 1) || (CSGlobals.DBMS == 3) || (CSGlobals.DBMS == 5) ||(CSGlobals.DBMS == 4) )
							tempBool = (bool)MembersDS.Tables[0].Rows[0]["Prospect"];
						else
						{
							// for postgres
							try
							{
								string sTemp = MembersDS.Tables[0].Rows[0]["Prospect"].ToString();
								int iTemp = 0;
								try
								{
									iTemp = System.Convert.ToInt32(sTemp);
								}
								catch (System.Exception)
								{
								}
								tempBool = (iTemp==0 ? false : true);
							}
							catch (System.Exception)
							{
							}

						}

						// Dates are stored as ints and turned into DateTime values by
						// MakeDateFromInt. A LastVisit of 0 is replaced with DateJoined, so the
						// last-visit picker never gets a zero date.
						int membershipID = (int)MembersDS.Tables[0].Rows[0]["PrimaryMembership"];
						int iLastVisit=(int)MembersDS.Tables[0].Rows[0]["LastVisit"];
						int iFirstVisit=(int)MemberDetailsDS.Tables[0].Rows[0]["DateJoined"];
						if (iLastVisit == 0)
							iLastVisit = iFirstVisit;
						txtCardNumber.Text=InCardNumber;
						// The LockerNumber column holds a LockerNumberID, as the WHERE clause
						// shows. The join query is only run when the trimmed value is not empty.
						// An empty value, or an ID with no matching row, leaves the member with no
						// locker: the text box shows NONE and the button offers SELECT.
						string LockerNumber = MemberDetailsDS.Tables[0].Rows[0]["LockerNumber"].ToString();
						string LockerType = "Select LockerNumber.LockerNumberID, LockerNumber.LockerNumber,LockerType.Description from LockerNumber inner join LockerType on LockerNumber.LockerTypeID = LockerType.LockerTypeID WHERE LockerNumberID = " + LockerNumber;
						_HasLocker=false;
						LockerNumber = LockerNumber.Trim();
						if (LockerNumber == null || LockerNumber.Length < 1)
						{
							txtLockerNumber.Text="NONE";
							btnChooseLocker.Text="SELECT";
							_HasLocker = false;
						}
						else
						{
							DataSet LockerDS = CSUtilities.GetDataSet("Locker number",LockerType);
							if (LockerDS == null || LockerDS.Tables[0].Rows.Count <=0) 
							{
								txtLockerNumber.Text="NONE";
								btnChooseLocker.Text="SELECT";
								_HasLocker=false;
							}
							else
							{
								// The text box shows the locker type's description, a space, and
								// then the locker's number. _LockerNumberID is kept so
								// btnChooseLocker_Click and cmdSaveChanges_Click can free the
								// locker or write it.
								txtLockerNumber.Text=LockerDS.Tables[0].Rows[0]["Description"].ToString()+" " + LockerDS.Tables[0].Rows[0]["LockerNumber"].ToString();
								btnChooseLocker.Text="REMOVE";
								_LockerNumberID = (int)LockerDS.Tables[0].Rows[0]["LockerNumberID"];
								_HasLocker=true;
							}
						}
						int lockerExpires = (int)MemberDetailsDS.Tables[0].Rows[0]["LockerExpires"];
						int dateOfBirth = (int)MemberDetailsDS.Tables[0].Rows[0]["DOB"];
						txtEmailAddress.Text = MemberDetailsDS.Tables[0].Rows[0]["Email"].ToString();
						
						bool isMale = true;
						// Male is read under the same DBMS rule as Prospect above: a bool for the
						// DBMS values 1, 3, 4 and 5, and text converted to an int for the others.
						// If the text fails to convert, isMale becomes false.
						if ( (CSGlobals.DBMS == 1) || (CSGlobals.DBMS == 3) || (CSGlobals.DBMS == 5) || (CSGlobals.DBMS == 4) )
							isMale = (bool)MemberDetailsDS.Tables[0].Rows[0]["Male"];
						else
						{
							// for postgres
							try
							{
								string sMale = MemberDetailsDS.Tables[0].Rows[0]["Male"].ToString();
								int iMale = 0;
								try
								{
									iMale = Convert.ToInt32(sMale);
								}
								catch (System.Exception)
								{
								}
								isMale = (iMale ==0 ? false : true);
							}
							catch (System.Exception)
							{
							}

						}
						m_ReferredByMemberID=(int)MemberDetailsDS.Tables[0].Rows[0]["ReferredByMemberID"];
						int campaignID=(int) MemberDetailsDS.Tables[0].Rows[0]["ReferredByCampaign"];

						CSUtilities.SetComboBoxTo(state,cboState);
						// The label above the join date reads "Prospect Since" or "Member Since",
						// following the Prospect flag and the club's region.
						if (tempBool)
						{
							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								lblMemberSince.Text="prospecto desde";
							}
							else
							{
								lblMemberSince.Text="Prospect Since";
							}
						}
						else
						{
							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								lblMemberSince.Text="miembro suscrito desde";
							}
							else
							{
								lblMemberSince.Text="Member Since";
							}
						}
						

						// The plan name takes two lookups: MembershipID to PlanID, then PlanID to
						// Name. planID stays -1 when the first lookup fails or finds no row, and
						// that skips the second lookup.
						myQuery="Select PlanID from Memberships where MembershipID = " + membershipID;
						LookupDS=CSUtilities.GetDataSet("Memberships",myQuery);
						int planID=-1;
						if (LookupDS != null)
						{
							if (LookupDS.Tables[0].Rows.Count != 0)
							{
								planID=(int) LookupDS.Tables[0].Rows[0]["PlanID"];
							}
							LookupDS.Dispose();
							LookupDS=null;
						}
						string description=null;
						if (planID != -1)
						{
							myQuery="Select Name from MembershipPlan where PlanID = " + planID;
							LookupDS=CSUtilities.GetDataSet("Membership Plans",myQuery);
							if (LookupDS != null)
							{
								if (LookupDS.Tables[0].Rows.Count != 0)
								{
									description=(string)LookupDS.Tables[0].Rows[0]["Name"];
								}
								LookupDS.Dispose();
								LookupDS=null;
							}
						}
						dtLastVisit.Value=CSUtilities.MakeDateFromInt(iLastVisit);
						dtMemberSince.Value=CSUtilities.MakeDateFromInt(iFirstVisit);
						// A LockerExpires value of 0 means the locker never expires. The box is
						// unchecked, the picker is hidden through AdjustLockerExpiresControls, and
						// it is set to today so that ticking the box later starts from the current
						// date.
						if (lockerExpires == 0)
						{
							dtLockerExpires.Value = System.DateTime.Now;
							chkLockerExpires.Checked = false;
							AdjustLockerExpiresControls();
						}
						else
						{
							dtLockerExpires.Value=CSUtilities.MakeDateFromInt(lockerExpires);
							chkLockerExpires.Checked = true;
							AdjustLockerExpiresControls();
						}
						dtDateOfBirth.Value=CSUtilities.MakeDateFromInt(dateOfBirth);
						SetMembersIdType();
						// optFemale is derived from optMale, so exactly one of the two ends up
						// checked.
						optMale.Checked=isMale;
						optFemale.Checked=!optMale.Checked;
						// The referrer's name is shown as "Last, First". When the query fails or
						// finds no row, the text is cleared and m_ReferredByMemberID becomes -1,
						// and that value is what a later save writes.
						myQuery="Select FirstName, LastName from Members where MemberID = " + m_ReferredByMemberID;
						LookupDS=CSUtilities.GetDataSet("Members Lookup",myQuery);
						if (LookupDS != null)
						{
							if (LookupDS.Tables[0].Rows.Count != 0)
							{
								txtReferredBy.Text=LookupDS.Tables[0].Rows[0]["LastName"] + ", " 
									+ LookupDS.Tables[0].Rows[0]["FirstName"];
							}
							else
							{
								txtReferredBy.Text="";
								m_ReferredByMemberID=-1;
							}
							LookupDS.Dispose();
							LookupDS=null;
						}
						else
						{
							txtReferredBy.Text="";
							m_ReferredByMemberID=-1;
						}
						// The campaign is found by a linear scan on CampaignID. If no entry
						// matches, the combo keeps the selection it already had. A campaign ID of
						// -1 selects the first entry.
						if (campaignID != -1)
						{
							for (int i=0;i<cboCampaign.Items.Count;i++)
							{
								if ( ((CampaignInfo)(cboCampaign.Items[i])).CampaignID == campaignID)
								{
									cboCampaign.SelectedIndex=i;
									break;
								}
							}
						}
						else
						{
							cboCampaign.SelectedIndex=0;
						}

						// The sales executive is found by EmployeeID in the same way. An ID of 0,
						// whether stored or produced by the clamp or the failed cast above,
						// selects the first entry.
						if (iReferredByEmployeeID > 0)
						{
							for (int i=0;i<cbxSalesExecutive.Items.Count;i++)
							{
								if ( ((SalesExecutive)(cbxSalesExecutive.Items[i])).EmployeeID == iReferredByEmployeeID)
								{
									cbxSalesExecutive.SelectedIndex=i;
									break;
								}
							}
						}
						else
						{
							cbxSalesExecutive.SelectedIndex=0;
						}

						PopulatePrimaryMemberShipComboFromDB(m_CurrentMemberID);
						SetNotifications();

						MembersDS.Dispose();
						MemberDetailsDS.Dispose();
						MembersDS=null;
						MemberDetailsDS=null;
						// The snapshot is taken only after every control has been filled, so it
						// holds the member as loaded. cmdSaveChanges_Click compares LastVisit
						// against it and uses its CardNumber to remove the old list row.
						ReadFormFields(m_OriginalMember);

						// For CUSTOMIZED_QUANEREN the contact fields are blanked on screen after
						// the snapshot, so m_OriginalMember still holds the values from the
						// database.
						if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_QUANEREN)
						{
							txtAddress1.Text="";
							txtAddress2.Text="";
							txtCellPhone.Text="";
							txtEmailAddress.Text="";
							txtCity.Text="";
							txtExt.Text="";
							txtFaxNumber.Text="";
							txtHomePhone.Text="";
							txtWorkPhone.Text="";
							txtZipCode.Text="";
							txtZipPlus4.Text="";
						}


						// For CUSTOMIZED_QUANEREN the freeze button is disabled, but its label is
						// still set from the frozen state.
						_IsFrozen = IsMemberFrozen();
						if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_QUANEREN)
						{
							btnFreeze.Enabled=false;
							btnFreeze.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
						}

						if (_IsFrozen)
						{
							btnFreeze.Text = "Unfreeze Member";
						}
						else
						{
							btnFreeze.Text = "Freeze Member";
						}

						//is main or sub member?

						System.Text.StringBuilder subMemberDect_SQL = new System.Text.StringBuilder();
						System.Data.DataSet subMemberDect_DS;

						// check if this member is main member
						subMemberDect_SQL.Append("Select MemberID, ResponsibleMemberID from MemberDetails Where ResponsibleMemberID = ");
						subMemberDect_SQL.Append(m_CurrentMemberID);
						subMemberDect_DS = CSUtilities.GetDataSet("sub members",subMemberDect_SQL.ToString());
						if (subMemberDect_DS != null && subMemberDect_DS.Tables[0].Rows.Count > 1)
						{
							btnSubMainMember.Text = "Show Sub Members";
							isMainOrSubMember =1;
							btnSubMainMember.Enabled = true;
							btnSubMainMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
						}
						else
						{

							// it might be a sub member, otherwise don't show it
							subMemberDect_SQL.Remove(0,subMemberDect_SQL.Length);
							subMemberDect_SQL.Append("Select MemberID, ResponsibleMemberID from memberdetails Where MemberID = ");
							subMemberDect_SQL.Append(m_CurrentMemberID);
							subMemberDect_SQL.Append(" AND ResponsibleMemberID <> ");
							subMemberDect_SQL.Append(m_CurrentMemberID);
							subMemberDect_DS = CSUtilities.GetDataSet("main member",subMemberDect_SQL.ToString());
							if (subMemberDect_DS != null && subMemberDect_DS.Tables[0].Rows.Count > 0)
							{
								btnSubMainMember.Text = "Show Responsible Member";
								isMainOrSubMember =2;
								btnSubMainMember.Enabled = true;
								btnSubMainMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
							}
							else
							{
								btnSubMainMember.Text = "Is Main Member";
								btnSubMainMember.Enabled = false;		
								btnSubMainMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

							}
						}
					}
				}
			}
			
		}

		/// <summary>
		/// Takes the form out of its add or edit mode. During an add, the Members row inserted by
		/// AddDefaultMember is deleted by its ID. When a card number was generated and parses as an
		/// int, NextAvailableNumber is set back to it so that the number can be handed out again.
		/// Convert.ToInt32 only checks the value: if it throws, the counter is left as it is.
		/// </summary>
		private void DoCancel()
		{
			SetEnabledState(false);
			ResetButtonsOnCancel();
			if (m_AddingNew)
			{
				string deleteQuery="Delete FROM Members WHERE MemberID = " + m_CurrentMemberID;
				CSUtilities.IssueNonQuery(deleteQuery);
				if (_GeneratedCardNumber != null && _GeneratedCardNumber.Length > 0)
				{
					try
					{
						Convert.ToInt32(_GeneratedCardNumber);
						deleteQuery="Update NextAvailableNumber Set NextAvailableNumber = ";
						deleteQuery+=_GeneratedCardNumber;
						CSUtilities.IssueNonQuery(deleteQuery);
					}
					catch (Exception)
					{
					}

				}

			}
				
		}

		/// <summary>
		/// State true is edit mode and false is view mode. The text boxes become writable, and the
		/// gender, locker-expiry and notification controls are enabled, only in edit mode. The date
		/// pickers and combos are enabled in both modes. The membership expiry picker is always
		/// disabled, and the locker text is always read-only, because lockers change only through
		/// btnChooseLocker_Click.
		/// </summary>
		private void SetEnabledState(bool State)
		{
			dtMemberSince.Enabled=true;
			dtPrimaryMembershipExp.Enabled=false;
			dtLastVisit.Enabled=true;
			cboPrimaryMembership.Enabled=true;
			dtLockerExpires.Enabled=true;
			optFemale.Enabled=State;
			optMale.Enabled=State;
			cboTypeOfID.Enabled=true;
			dtDateOfBirth.Enabled=true;
			cboCampaign.Enabled=true;
			cbxSalesExecutive.Enabled=true;
			chkLockerExpires.Enabled=State;

			cboState.Enabled = true;
			txtFirstName.ReadOnly = !State;
			txtLastName.ReadOnly = !State;
			txtMiddleName.ReadOnly = !State;
			txtAddress1.ReadOnly = !State;
			txtAddress2.ReadOnly = !State;
			txtHomePhone.ReadOnly = !State;
			txtWorkPhone.ReadOnly = !State;
			txtCellPhone.ReadOnly = !State;
			txtFaxNumber.ReadOnly = !State;
			txtZipCode.ReadOnly = !State;
			txtZipPlus4.ReadOnly = !State;
			txtExt.ReadOnly = !State;
			txtCity.ReadOnly = !State;
			txtCardNumber.ReadOnly = !State;
			txtReferredBy.ReadOnly = !State;
			txtLockerNumber.ReadOnly = true;
			txtEmailAddress.ReadOnly = !State;
			radioButtonEmailNotifications.Enabled=State;
			radioButtonPrintNotification.Enabled=State;
		}

		/// <summary>
		/// Clears the form for a new member, and sets each combo that has items back to its first
		/// entry. It ends with m_CurrentMemberID set to NEWLY_ADDED_MEMBER_ID and no locker held.
		/// </summary>
		private void ResetForm()
		{
			txtFirstName.Text="";
			txtMiddleName.Text="";
			txtLastName.Text="";
			txtAddress1.Text="";
			txtAddress2.Text="";
			txtHomePhone.Text="";
			txtWorkPhone.Text="";
			txtCellPhone.Text="";
			txtFaxNumber.Text="";
			txtZipCode.Text="";
			txtZipPlus4.Text="";
			txtExt.Text="";
			txtCity.Text="";
			if (cboState.Items.Count != 0)
			{
				cboState.SelectedIndex=0;
			}
			// The membership combo is emptied here, so the check that follows always finds zero
			// items and sets no selection.
			if (cboPrimaryMembership.Items.Count!=0)
			{
				cboPrimaryMembership.Text="";
				cboPrimaryMembership.Items.Clear();
			}
			if (cboPrimaryMembership.Items.Count !=0)
			{
				cboPrimaryMembership.SelectedIndex=0;
			}
			txtCardNumber.Text="";
			dtLastVisit.Value=System.DateTime.Now;
			lblMemberSince.Text="Member Since";
			dtMemberSince.Value=System.DateTime.Now;
			txtLockerNumber.Text="";
			dtLockerExpires.Value=System.DateTime.Now;
			dtDateOfBirth.Value= System.DateTime.Now;
			txtEmailAddress.Text="";
			if (cboTypeOfID.Items.Count != 0)
			{
				cboTypeOfID.SelectedIndex=0;
			}
			txtIDNumber.Text="";
			optMale.Checked=false;
			optFemale.Checked=false;
			txtReferredBy.Text="";
			if (cboCampaign.Items.Count != 0)
			{
				cboCampaign.SelectedIndex=0;
			}
			if (cbxSalesExecutive.Items.Count > 0) cbxSalesExecutive.SelectedIndex = 0;
			_LockerNumberID=0;
			_HasLocker=false;
			// This overwrites the empty text set above, so the field always shows NONE after a
			// reset.
			txtLockerNumber.Text="NONE";
			m_CurrentMemberID=CSConstants.NEWLY_ADDED_MEMBER_ID;
			
		}
		/// <summary>
		/// Inserts a placeholder Members row as a prospect, with the no-memberships check-in status, and records
		/// its new MemberID together with a member-id type entry. The licence check throws, and the
		/// caller must handle it.
		/// </summary>
		private void AddDefaultMember(string InCardNumber)
		{
			long ClubID=CSGlobals.ClubID;
			int CheckInStatus = CSConstants.CHECKIN_STATUS_NO_MEMBERSHIPS;
			int PrimaryMembership=0;
			string query;
			DataSet ds;
			string myQuery;

			// first check to make sure user is OK
			if (CSGlobals.MaxMembers <= 1000)
			{
				int iNumMembers = CSUtilities.GetNumOfMembers();
				if (iNumMembers == -1)
				{
					Exception x = new Exception("Error retrieving the number of Members in Database");
					throw x;
				}
				if (iNumMembers >= CSGlobals.MaxMembers)
				{
					Exception x = new Exception("Maximum number of members (" + 
						CSGlobals.MaxMembers + ") has been exceeded.  No further additions allowed");
					throw x;
				}
				if (iNumMembers > 990)
				{
					MessageBox.Show("You have " + iNumMembers.ToString() + " and your license only allows for 1,000. Please call to have your software upgraded");
				}
			}



			// A card number that is already taken only shows a message. No row is inserted and
			// m_CurrentMemberID is left unchanged.
			if (CSUtilities.CardNumberExists(InCardNumber) != CSConstants.MEMBER_ID_DOES_NOT_EXIST)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this,"El número de tarjeta " + InCardNumber + 
						" ya ha sido asignada a un miembro anteriormente\nPor favor presione de nuevo el boton de agregar",
						"Número de tarjeta existe",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(this,"Card Number " + InCardNumber + 
						" already assigned to a member\nPlease press the Add new button again, or assign a new card number",
						"Card number exists",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
				// The row gets the names held in CSGlobals.NewFirstName and NewLastName, Prospect
				// = 1 and PrimaryMembership = 0. AddMemberToList skips rows with those names, so
				// the member stays off the list until it is saved under real names.
				query="Insert into Members(FirstName, LastName, CardNumber, ClubID, CheckInStatus, PrimaryMembership, Prospect) ";
				query+="values('" + EscapeSqlText(CSGlobals.NewFirstName) + "', '" + EscapeSqlText(CSGlobals.NewLastName) + "', '" + EscapeSqlText(InCardNumber)+ "', " +
					ClubID + ", " + CheckInStatus + ", " + PrimaryMembership  + ",1)";
				if ( CSUtilities.IssueNonQuery(query) == -1)
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show(this,"Ha ocurrido un error insertando un registro de la base de datos",
							"Error de base de datos",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(this,"There was an error Inserting row into database",
							"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
				else
				{
					// The new ID is read back by card number, which the check above found unused.
					// Only a null data set is treated as a failure here; an empty table would fail
					// at Rows[0].
					myQuery="Select MemberID from Members where CardNumber = '" + EscapeSqlText(InCardNumber) + "'";
					ds=CSUtilities.GetDataSet("NewMaxMemberID",myQuery);
					if (ds == null)
					{
						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show(this,"Ha ocurrido un error accesando el código de miembro del nuevo miembro",
								"Error de base de datos",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						else
						{
							MessageBox.Show(this,"There was an error retrieving the new Member's MemberID",
								"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}
					else
					{
						m_CurrentMemberID=(int)ds.Tables[0].Rows[0]["MemberID"];

						//add an id type entry to the member id types table
						if (CSGlobals.MemberIDTypeID == 0)
						{
							DataSet dsTemp = CSUtilities.GetDataSet("test","select * From IdTypes Where Description = 'CS_memberID'");
							if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
							{
								CSGlobals.MemberIDTypeID = (int)dsTemp.Tables[0].Rows[0]["IDType"];
							}
						}
						System.Text.StringBuilder sql = new System.Text.StringBuilder();

						sql.Append("Insert into MemberIDtypes(MemberID,IDType,Description) VALUES(");
						sql.Append(m_CurrentMemberID);
						sql.Append(",");
						sql.Append(CSGlobals.MemberIDTypeID);
						sql.Append(",'");
						sql.Append(m_CurrentMemberID);
						sql.Append("')");
						CSUtilities.IssueNonQuery(sql.ToString());

						CSGlobals.CurrentMemberID=m_CurrentMemberID;
						ds.Dispose();
					}
				}

			}
		}

		/// <summary>
		/// Loads the member in the selected row; the card number is read from the row's second
		/// column. PrimaryPlanID is reset before the load, and cmdSaveChanges_Click compares the
		/// chosen membership against it. After the load, each of the three lists is filled only
		/// when the user has the right, or is in the admin group. When access is denied, a single
		/// row reading NO PERMISSIONS TO VIEW is added to that list instead; in the notes list it
		/// goes in the second column.
		/// </summary>
		private void lstMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstMembers.Items.Count == 0)
			{
			}
			else
			{
				if (lstMembers.SelectedItems.Count==0)
				{
					return;
				}
				if (lstMembers.SelectedItems[0]==null)
				{
					return;
				}
				ListViewItem item=lstMembers.SelectedItems[0];
				PrimaryPlanID=0;
				if (item == null)
				{
					return;
				}
				if (item.SubItems.Count < 2)
				{
					return;
				}
				string CardNumber=item.SubItems[1].Text;
				if (CardNumber != null && CardNumber.Length !=0)
				{
					PopulateControlsFromCardNumber(CardNumber);
				}
				SetMembersIdType();

				bool ViewMemberships=true;
				if (CSSecurityMembers.GetInstance().ViewMemberships == false)
				{
					if (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						ViewMemberships=true;
					}
					else
					{
						ViewMemberships=false;
					}
				}
				if (ViewMemberships == true)
				{
					PopulateMembershipsListView();
				}
				else
				{
					string [] subItemsList = {"NO PERMISSIONS TO VIEW","","","","","",""};
					ListViewItem subItem = new ListViewItem(subItemsList);
					lstMemberships.Items.Add(subItem);
				}
				bool ViewBilling=true;
				if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					if (CSSecurityMembers.GetInstance().ViewBilling == false)
					{
						ViewBilling=false;
					}
					
				}
				if (ViewBilling == true)
				{
					PopulateBillingListView();
				}
				else
				{
					string [] subItemsList = {"NO PERMISSIONS TO VIEW","","",""};
					ListViewItem subItem = new ListViewItem(subItemsList);
					lstBilling.Items.Add(subItem);
				}
					
				bool ViewNotes=true;
				if (CSSecurityMembers.GetInstance().AddViewNotes == false)
				{
					if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						ViewNotes=false;
					}
					
				}
				if (ViewNotes == true)
				{
					PopulateNotesListView();
				}
				else
				{
					string [] subItemsList = {"","NO PERMISSIONS TO VIEW"};
					ListViewItem subItem = new ListViewItem(subItemsList);
					lstNotes.Items.Add(subItem);
				}
			}
		}

		#region Handlers and helpers wired by the designer and called by the other parts

		/// <summary>
		/// IComparer: list rows compare by their text, without regard to case.
		/// </summary>
		public int Compare(object x, object y)
		{
			// A null argument, or one that is not a ListViewItem, compares as equal (0).
			ListViewItem a = x as ListViewItem;
			ListViewItem b = y as ListViewItem;
			if (a == null || b == null)
				return 0;
			// The final true makes the comparison ignore case, so "smith" and "Smith" compare as
			// 0.
			return string.Compare(a.Text, b.Text, true);
		}

		/// <summary>
		/// The tip shows the description, and under it the requirement when there is one.
		/// </summary>
		private void AssignToolTip(Control control, string description, string requirement)
		{
			// A null or empty requirement leaves the description as it is, with no trailing line
			// break.
			if (requirement != null && requirement.Length > 0)
				description += "\n" + requirement;
			tipToolTip.SetToolTip(control, description);
		}

		/// <summary>
		/// The usual gate: the right is given, or the user is in the admin group.
		/// </summary>
		private static bool Permitted(bool right)
		{
			// On refusal the message is shown here, so callers only need to return.
			if (right || CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				return true;
			MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			return false;
		}

		/// <summary>
		/// The member actions need a saved member on the form.
		/// </summary>
		private bool MemberSelected()
		{
			// A member is refused during an add even though the inserted row already has an ID,
			// and refused when the ID is 0 or NEWLY_ADDED_MEMBER_ID.
			if (m_CurrentMemberID > 0 && !m_AddingNew)
				return true;
			MessageBox.Show(this, "You must select a member from the list", "Select Member", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}

		private static void SetButton(Button button, bool enabled)
		{
			button.Enabled = enabled;
			button.BackColor = enabled ? CSGlobals.BUTTON_BACK_COLOR_ACTIVE : CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
		}

		/// <summary>
		/// Reloads the selected member and the memberships, billing and notes tabs.
		/// </summary>
		private void RefreshCurrentMember()
		{
			// Runs the selection handler directly. With no row selected the handler returns early
			// and nothing is reloaded.
			lstMembers_SelectedIndexChanged(lstMembers, EventArgs.Empty);
		}

		/// <summary>
		/// Selects the row holding this card number; false when no row holds it.
		/// </summary>
		private bool SelectMemberInList(string cardNumber)
		{
			// Only the first matching row is selected. Setting Selected raises lstMembers'
			// SelectedIndexChanged, which loads that member into the form.
			foreach (ListViewItem item in lstMembers.Items)
			{
				if (item.SubItems.Count > 1 && item.SubItems[1].Text == cardNumber)
				{
					lstMembers.SelectedItems.Clear();
					lstMembers.Select();
					item.Selected = true;
					item.EnsureVisible();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds members to the list the way PopulateListBoxFromDB shows them. With addMultiple every
		/// member whose ID is at least memberID is read; with checkIfListed a card number already in
		/// the list is not added again.
		/// </summary>
		public void AddMemberToList(int memberID, bool addMultiple, bool checkIfListed)
		{
			// The left join keeps members that have no matching Memberships row; for them the date
			// columns come back null and are read as empty text. Rows with Deleted set are
			// excluded, and the ? is bound to memberID.
			string sql = "Select Members.MemberID, FirstName, LastName, Middle, CardNumber, ExpirationDate, DateCancelled from Members left join Memberships on Members.PrimaryMembership = Memberships.MembershipID where Members.Deleted = 0 and Members.MemberID ";
			sql += addMultiple ? ">= ?" : "= ?";
			DataSet ds = CSUtilities.GetDataSet("member list", sql, memberID);
			if (ds == null)
				return;
			int today = CSUtilities.GetDate(DateTime.Now);
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				string firstName = dr["FirstName"].ToString();
				string lastName = dr["LastName"].ToString();
				// the placeholder row of a member being added is never listed
				if (firstName == (CSGlobals.NewFirstName ?? "") || lastName == (CSGlobals.NewLastName ?? ""))
					continue;
				// The listed check scans the whole list for every row. It only takes effect when
				// checkIfListed is set; otherwise a card number already shown is added again.
				string cardNumber = dr["CardNumber"].ToString();
				bool listed = false;
				foreach (ListViewItem old in lstMembers.Items)
					listed |= old.SubItems.Count > 1 && old.SubItems[1].Text == cardNumber;
				if (checkIfListed && listed)
					continue;
				string name = lastName + ", " + firstName;
				// Names read "Last, First". For CUSTOMIZED_FENVITRA a non-blank middle name is
				// added as ",Middle". For CUSTOMIZED_QUANEREN the name is replaced by five spaces.
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENVITRA && dr["Middle"].ToString().Trim().Length > 0)
					name += "," + dr["Middle"].ToString().Trim();
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_QUANEREN)
					name = "     ";
				// Text that fails TryParse leaves the date at 0. A row is red when its cancel date
				// is above 0 and before today, or when ExpirationDate is exactly 8 characters long
				// and before today. A null expiry reads as "", has length 0, and never counts as
				// expired.
				int cancelDate = 0, expDate = 0;
				int.TryParse(dr["DateCancelled"].ToString(), out cancelDate);
				int.TryParse(dr["ExpirationDate"].ToString(), out expDate);
				bool expired = (cancelDate > 0 && cancelDate < today)
					|| (dr["ExpirationDate"].ToString().Length == 8 && expDate < today);
				ListViewItem item = new ListViewItem(name);
				item.SubItems.Add(cardNumber);
				item.ForeColor = expired ? System.Drawing.Color.Red : System.Drawing.Color.Black;
				lstMembers.Items.Add(item);
			}
			// A sorter with no order would leave the list unsorted, so it is switched to ascending
			// first.
			if (lvwColumnSorter.Order == SortOrder.None)
				lvwColumnSorter.Order = SortOrder.Ascending;
			lstMembers.Sort();
		}

		/// <summary>
		/// Removes the rows of this card number (second column) from the list.
		/// </summary>
		private void RemoveMemberFromListView(ListView list, string cardNumber)
		{
			// The loop runs backwards so that RemoveAt does not shift a row that has not been
			// checked yet.
			for (int i = list.Items.Count - 1; i >= 0; i--)
			{
				if (list.Items[i].SubItems.Count > 1 && list.Items[i].SubItems[1].Text == cardNumber)
					list.Items.RemoveAt(i);
			}
		}

		/// <summary>
		/// Clears the form and starts the screen again from the database: the first listed member
		/// is shown, or with none the member buttons are switched off.
		/// </summary>
		private void ResetFormToFirstMemberInDB()
		{
			// After the reset, the ID is set to 0 rather than NEWLY_ADDED_MEMBER_ID, and
			// Initialize then rebuilds the screen.
			ResetForm();
			m_CurrentMemberID = 0;
			CSGlobals.CurrentMemberID = m_CurrentMemberID;
			Initialize();
		}

		/// <summary>
		/// Gives a member without one the MemberDetails row, with the same defaults as a quick add.
		/// </summary>
		private void InsertMembersDetails()
		{
			// Reads m_CurrentMemberID, so the member ID must be set before the call. The member
			// becomes its own responsible member. The state comes from ClubState, or "" when that
			// is null, and DateJoined is today. The remaining columns get fixed defaults: empty
			// text, zeros, Male 1, BillingDOM 1 and InvoiceDelivery 'P'.
			CSUtilities.IssueNonQuery("Insert into MemberDetails (MemberID,ResponsibleMemberID,Address1,Address2,City,State,Zip,ZipPlusFour,Male,DOB,Email,SSN,HomePhone,CellPhone,FaxNumber,WorkPhone,WorkExtension,LockerNumber,LockerExpires,DateJoined,ReferredByMemberID,ReferredByCampaign,IdentificationType,IdentificationID,MemberTypeID,BillingDOM,CreditLimit,InvoiceDelivery,ReferredByEmployeeID) " +
				"VALUES(?,?,'','','',?,'','',1,0,'','','','','','','',0,0,?,0,0,0,'',0,1,0,'P',0)",
				m_CurrentMemberID, m_CurrentMemberID, CSGlobals.ClubState ?? "", CSUtilities.GetDate(DateTime.Now));
		}

		/// <summary>
		/// Copies the form's fields into a member record, so edits can be compared and saved.
		/// </summary>
		private void ReadFormFields(MemberInfo member)
		{
			// ClearAllFields runs first, so an ID whose combo holds no typed item, such as a
			// membership, ID type, campaign or sales executive, does not keep the member's earlier
			// value. The DateTime fields keep only the date part, so the time of day can never
			// make two snapshots differ.
			member.ClearAllFields();
			member.FirstName = txtFirstName.Text;
			member.MiddleName = txtMiddleName.Text;
			member.LastName = txtLastName.Text;
			member.Address1 = txtAddress1.Text;
			member.Address2 = txtAddress2.Text;
			member.City = txtCity.Text;
			member.State = cboState.Text;
			member.StateIndex = cboState.SelectedIndex;
			member.ZipCode = txtZipCode.Text;
			member.ZipPlus4 = txtZipPlus4.Text;
			member.HomePhone = txtHomePhone.Text;
			member.WorkPhone = txtWorkPhone.Text;
			member.Extension = txtExt.Text;
			member.CellPhone = txtCellPhone.Text;
			member.FaxNumber = txtFaxNumber.Text;
			member.EmailAddress = txtEmailAddress.Text;
			member.CardNumber = txtCardNumber.Text;
			member.PrimaryMembership = cboPrimaryMembership.Text;
			if (cboPrimaryMembership.SelectedItem is MembershipInfo)
				member.PrimaryMembershipID = ((MembershipInfo)cboPrimaryMembership.SelectedItem).MembershipID;
			member.PrimaryMembershipExp = CSUtilities.GetDate(dtPrimaryMembershipExp.Value);
			member.LastVisit = dtLastVisit.Value.Date;
			member.MemberSince = dtMemberSince.Value.Date;
			member.DateOfBirth = dtDateOfBirth.Value.Date;
			member.LockerNumber = txtLockerNumber.Text;
			member.LockerExpires = dtLockerExpires.Value.Date;
			member.LockerExpiresChecked = chkLockerExpires.Checked;
			member.TypeOfID = cboTypeOfID.Text;
			if (cboTypeOfID.SelectedItem is IDTypeInfo)
				member.TypeOfIDID = ((IDTypeInfo)cboTypeOfID.SelectedItem).IDType;
			member.IDNumber = txtIDNumber.Text;
			member.Male = optMale.Checked;
			member.Female = optFemale.Checked;
			member.ReferredByString = txtReferredBy.Text;
			member.ReferredByID = m_ReferredByMemberID;
			member.Campaign = cboCampaign.Text;
			if (cboCampaign.SelectedItem is CampaignInfo)
				member.CampaignID = ((CampaignInfo)cboCampaign.SelectedItem).CampaignID;
			if (cbxSalesExecutive.SelectedItem is SalesExecutive)
			{
				member.SalesExecName = cbxSalesExecutive.Text;
				member.SalesExecID = ((SalesExecutive)cbxSalesExecutive.SelectedItem).EmployeeID;
			}
		}

		/// <summary>
		/// The expiry date and its label only show while the locker expires.
		/// </summary>
		private void AdjustLockerExpiresControls()
		{
			// Both controls follow the checkbox, so an unchecked box hides the expiry date; the
			// saved expiry is then 0.
			dtLockerExpires.Visible = chkLockerExpires.Checked;
			lblLockerExpires.Visible = chkLockerExpires.Checked;
		}

		private void chkLockerExpires_CheckedChanged(object sender, System.EventArgs e)
		{
			AdjustLockerExpiresControls();
		}

		/// <summary>
		/// Shows the member's notification method: e-mail when NotificationDeliveryMethod says
		/// SMTP, otherwise print (the method letters fall back to without a row).
		/// </summary>
		private void SetNotifications()
		{
			// Any answer other than INVOICE_DELIVERY_SMTP counts as print, and so do a failed
			// query and a missing row. Setting the radios can raise their CheckedChanged handlers,
			// so the change flag is cleared after them.
			DataSet ds = CSUtilities.GetDataSet("notification method", "Select TypeOfDelivery FROM NotificationDeliveryMethod WHERE MemberID = ?", m_CurrentMemberID);
			bool email = ds != null && ds.Tables[0].Rows.Count > 0
				&& ds.Tables[0].Rows[0][0].ToString() == CSConstants.INVOICE_DELIVERY_SMTP;
			radioButtonEmailNotifications.Checked = email;
			radioButtonPrintNotification.Checked = !email;
			m_NotificationChanged = false;
		}

		private void radioButtonEmailNotifications_CheckedChanged(object sender, System.EventArgs e)
		{
			// A notification change only counts during an add or edit. A change then makes
			// cmdSaveChanges_Click rewrite the member's delivery row.
			if (m_Editing || m_AddingNew)
				m_NotificationChanged = true;
		}

		private void radioButtonPrintNotification_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_Editing || m_AddingNew)
				m_NotificationChanged = true;
		}

		/// <summary>
		/// The idle timer ticks once a minute while a member is added or edited; typing or
		/// clicking a field starts the count again.
		/// </summary>
		private void StartTimer()
		{
			// m_TimerEvents counts the ticks since the last reset. The tick handler compares it
			// with m_IdleMinutesUntilWarning.
			m_TimerEvents = 0;
			tmrIdleTimer.Start();
		}

		private void StopIdleTimer()
		{
			tmrIdleTimer.Stop();
			m_TimerEvents = 0;
		}

		private void tmrIdleTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped before the modal warning, so no further ticks add up while the
			// message is open. It is restarted only when the add or edit is still open.
			m_TimerEvents++;
			if (m_TimerEvents < m_IdleMinutesUntilWarning)
				return;
			StopIdleTimer();
			MessageBox.Show(this, "This member has had unsaved changes for " + m_IdleMinutesUntilWarning +
				" minutes.\nPlease save the changes or cancel them.", "Unsaved changes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			if (m_Editing || m_AddingNew)
				StartTimer();
		}

		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Typing in a field during an add or edit restarts the idle count.
			if (m_Editing || m_AddingNew)
				m_TimerEvents = 0;
		}

		private void ComboBox_Click(object sender, System.EventArgs e)
		{
			if (m_Editing || m_AddingNew)
				m_TimerEvents = 0;
		}

		/// <summary>
		/// The field with the focus is shown yellow, as the card number field is.
		/// </summary>
		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			// The masked edit box colours itself through FocusBackColor; plain text boxes have
			// their BackColor set, and TextBox_Leave restores it to the window colour.
			if (sender is FlxMaskBox.FlexMaskEditBox)
				((FlxMaskBox.FlexMaskEditBox)sender).FocusBackColor = CSConstants.CSYELLOW;
			else if (sender is TextBox)
				((TextBox)sender).BackColor = CSConstants.CSYELLOW;
		}

		private void TextBox_Leave(object sender, System.EventArgs e)
		{
			if (sender is TextBox)
				((TextBox)sender).BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
		}

		/// <summary>
		/// Shows the expiry of the membership chosen in the combo, and its cancel date when it has
		/// one.
		/// </summary>
		private void cboPrimaryMembership_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// During an add nothing is shown. The expiry picker always appears for a chosen
			// membership. The cancel date appears only when it is above 0.
			if (!(cboPrimaryMembership.SelectedItem is MembershipInfo) || m_AddingNew)
				return;
			MembershipInfo info = (MembershipInfo)cboPrimaryMembership.SelectedItem;
			dtPrimaryMembershipExp.Visible = lblPrimaryMembershipExp.Visible = true;
			dtPrimaryMembershipExp.Value = CSUtilities.MakeDateFromInt(info.ExpirationDate);
			dtpCancelled.Visible = lblCancelled.Visible = info.CancelationDate > 0;
			if (info.CancelationDate > 0)
				dtpCancelled.Value = CSUtilities.MakeDateFromInt(info.CancelationDate);
		}

		private void lstMembers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// The same column again reverses the order; another column sorts ascending.
			if (e.Column == lvwColumnSorter.SortColumn)
				lvwColumnSorter.Order = lvwColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			lstMembers.Sort();
		}

		private void lstMembers_Resize(object sender, System.EventArgs e)
		{
			// The widths are split 60/40 using integer division. For example, a width of 505 gives
			// 50 * 6 = 300 and 50 * 4 = 200, and the remaining 5 pixels are left unused.
			colMember.Width = lstMembers.ClientSize.Width / 10 * 6;
			colCardNumber.Width = lstMembers.ClientSize.Width / 10 * 4;
		}

		/// <summary>
		/// Coming back to the screen reloads the ID types and campaigns when the settings screen
		/// changed them, and resumes the idle timer of an edit.
		/// </summary>
		private void MembersScreen_Enter(object sender, System.EventArgs e)
		{
			// During an add or edit, only the idle timer resumes, so fields being edited are not
			// reloaded. Each flag is cleared before its combo is refilled, so one change in
			// settings causes one reload. The member is reloaded only when a row is selected, so
			// the refilled combos show its values.
			if (m_Editing || m_AddingNew)
			{
				StartTimer();
				return;
			}
			bool reload = false;
			if (CSGlobals.IdTypeAddedMembers)
			{
				CSGlobals.IdTypeAddedMembers = false;
				PopulateIDTypeComboFromDB();
				reload = true;
			}
			if (CSGlobals.CampaignsChangedMembers)
			{
				CSGlobals.CampaignsChangedMembers = false;
				PopulateCampaignComboFromDB();
				reload = true;
			}
			if (reload && lstMembers.SelectedItems.Count > 0)
				RefreshCurrentMember();
		}

		private void MembersScreen_Leave(object sender, System.EventArgs e)
		{
			StopIdleTimer();
		}

		private void cmdSearch_Click(object sender, System.EventArgs e)
		{
			// Searching is ignored during an add or edit. A member found but not listed is added
			// to the list first. If AddMemberToList skips the member, because it is deleted or
			// carries the new-member names, the second select finds nothing and the form stays as
			// it was.
			if (m_Editing || m_AddingNew)
				return;
			frmSearchDialog dlg = new frmSearchDialog();
			if (dlg.ShowDialog(this) != DialogResult.OK || dlg.MemberID <= 0)
				return;
			if (!SelectMemberInList(dlg.CardNumber))
			{
				AddMemberToList(dlg.MemberID, false, true);
				SelectMemberInList(dlg.CardNumber);
			}
		}

		private void cmdChangeReferredBy_Click(object sender, System.EventArgs e)
		{
			frmSearchDialog dlg = new frmSearchDialog();
			dlg.IsReferral = true;
			if (dlg.ShowDialog(this) == DialogResult.OK && dlg.MemberID > 0)
			{
				// Only the form's state changes here; the referrer reaches the database when
				// cmdSaveChanges_Click writes m_ReferredByMemberID.
				m_ReferredByMemberID = dlg.MemberID;
				txtReferredBy.Text = dlg.LastName + ", " + dlg.FirstName;
			}
		}

		/// <summary>
		/// Puts the shown member into edit mode; the Add button becomes Cancel (see
		/// cmdAddNew_Click) and Save saves.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddEditMembers) || !MemberSelected())
				return;
			// The snapshot is taken again when the edit starts, so LastVisit and the card number
			// are compared with what was on screen. The member list is disabled so that a new
			// selection cannot reload the form over unsaved edits.
			ReadFormFields(m_OriginalMember);
			m_Editing = true;
			m_AddingNew = false;
			StartTimer();
			SetEnabledState(true);
			SetButton(btnScanLicense, true);
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				cmdAddNew.Text = "Cancelar";
				AssignToolTip(cmdAddNew, "Cancelar la edición de este miembro", "");
			}
			else
			{
				cmdAddNew.Text = "Cancel";
				AssignToolTip(cmdAddNew, "Cancel editing this member", "");
			}
			lstMembers.Enabled = false;
			foreach (Button b in new Button[] { cmdEdit, cmdDeleteMember, cmdSellMembership, cmdSellGuestUnits, cmdViewAllMemberships,
				cmdTakePicture, cmdAddMessage, cmdViewAddNotes, cmdEmergencyContacts, cmdBillingInfo, btnGuestPasses })
				SetButton(b, false);
			SetButton(cmdSaveChanges, true);
			SetButton(cmdChangeReferredBy, true);
			txtFirstName.Focus();
		}

		/// <summary>
		/// Writes the added or edited member to Members, MemberDetails and
		/// NotificationDeliveryMethod, and leaves the add or edit mode.
		/// </summary>
		private void cmdSaveChanges_Click(object sender, System.EventArgs e)
		{
			// Outside an add or edit, Save does nothing. The steps run in this order: read and
			// validate the form, require a card number held by no other member, update Members,
			// make sure a details row exists, update it, then rewrite the notification row. The
			// form then leaves edit mode and the list row is rebuilt.
			if (!m_AddingNew && !m_Editing)
				return;
			MemberInfo f = m_FormControlsMember;
			ReadFormFields(f);
			f.ValidateFields();
			string cardNumber = f.CardNumber.Trim();
			if (cardNumber.Length < 1)
			{
				MessageBox.Show(this, "Card number is a required field", "Card Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtCardNumber.Focus();
				return;
			}
			// two members never share a card number (see AddDefaultMember)
			int holder = CSUtilities.CardNumberExists(cardNumber);
			// A member keeping its own card number finds itself as the holder, and that is
			// allowed. For example, if member 42 saves card "1001", holder is 42 and the save goes
			// on.
			if (holder != CSConstants.MEMBER_ID_DOES_NOT_EXIST && holder != m_CurrentMemberID)
			{
				MessageBox.Show(this, "Card Number " + cardNumber + " already assigned to a member", "Card number exists", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtCardNumber.Focus();
				return;
			}
			CSUtilities.IssueNonQuery("Update Members Set FirstName = ?, Middle = ?, LastName = ?, CardNumber = ? WHERE MemberID = ?",
				f.FirstName, f.MiddleName, f.LastName, cardNumber, m_CurrentMemberID);
			// The primary membership is written only when one is chosen and it differs from
			// PrimaryPlanID. LastVisit is written only during an edit, and only when it differs
			// from the snapshot.
			if (f.PrimaryMembershipID > 0 && f.PrimaryMembershipID != PrimaryPlanID)
				CSUtilities.IssueNonQuery("Update Members Set PrimaryMembership = ? WHERE MemberID = ?", f.PrimaryMembershipID, m_CurrentMemberID);
			if (m_Editing && f.LastVisit != m_OriginalMember.LastVisit)
				CSUtilities.IssueNonQuery("Update Members Set LastVisit = ? WHERE MemberID = ?", CSUtilities.GetDate(f.LastVisit), m_CurrentMemberID);

			// When this query fails it returns null and no details row is inserted; the update
			// below then changes no row.
			DataSet details = CSUtilities.GetDataSet("member details", "Select MemberID from MemberDetails WHERE MemberID = ?", m_CurrentMemberID);
			if (details != null && details.Tables[0].Rows.Count == 0)
				InsertMembersDetails();
			// A sales executive ID of 0 or below is stored as 0. The locker is stored as
			// _LockerNumberID when one is held and as 0 otherwise. An unchecked expiry box stores
			// an expiry of 0.
			int salesExecutive = f.SalesExecID > 0 ? f.SalesExecID : 0;
			CSUtilities.IssueNonQuery("Update MemberDetails Set Address1 = ?, Address2 = ?, City = ?, State = ?, Zip = ?, ZipPlusFour = ?, HomePhone = ?, WorkPhone = ?, WorkExtension = ?, CellPhone = ?, FaxNumber = ?, Email = ?, DOB = ?, Male = ?, DateJoined = ?, LockerNumber = ?, LockerExpires = ?, ReferredByMemberID = ?, ReferredByCampaign = ?, ReferredByEmployeeID = ? WHERE MemberID = ?",
				f.Address1, f.Address2, f.City, f.State, f.ZipCode, f.ZipPlus4, f.HomePhone, f.WorkPhone, f.Extension, f.CellPhone, f.FaxNumber, f.EmailAddress,
				CSUtilities.GetDate(f.DateOfBirth), f.Male ? 1 : 0, CSUtilities.GetDate(f.MemberSince), _HasLocker ? _LockerNumberID : 0,
				f.LockerExpiresChecked ? CSUtilities.GetDate(f.LockerExpires) : 0, m_ReferredByMemberID, f.CampaignID, salesExecutive, m_CurrentMemberID);
			if (m_NotificationChanged)
			{
				// The delivery row is replaced, not updated, so a member that had no row gets one.
				CSUtilities.IssueNonQuery("Delete From NotificationDeliveryMethod WHERE MemberID = ?", m_CurrentMemberID);
				CSUtilities.IssueNonQuery("Insert Into NotificationDeliveryMethod (MemberID,TypeOfDelivery) VALUES(?,?)", m_CurrentMemberID,
					radioButtonEmailNotifications.Checked ? CSConstants.INVOICE_DELIVERY_SMTP : CSConstants.INVOICE_DELIVERY_IN_PERSON);
				m_NotificationChanged = false;
			}

			// m_AddingNew is cleared below, so its value is copied first for the locker and list
			// steps.
			bool added = m_AddingNew;
			if (added && _HasLocker)
				CSUtilities.IssueNonQuery("Update LockerNumber Set Available = 0 WHERE LockerNumberID = ?", _LockerNumberID);
			StopIdleTimer();
			m_AddingNew = false;
			m_Editing = false;
			SetButton(btnScanLicense, false);
			SetEnabledState(false);
			ResetButtonsOnCancel();
			txtIDNumber.ReadOnly = true;
			// the row is put back with the saved name and card number
			if (added)
				CSGlobals.ProspectsScreen.AddProspectToList(m_CurrentMemberID, false);
			else
				RemoveMemberFromListView(lstMembers, m_OriginalMember.CardNumber);
			// An edit removes the row under the card number from the snapshot, so a changed card
			// number leaves no stale row. The member is then added under the saved names. If the
			// row cannot be selected, for example because AddMemberToList skipped it, the member
			// is loaded straight from its card number.
			AddMemberToList(m_CurrentMemberID, false, true);
			if (!SelectMemberInList(cardNumber))
				PopulateControlsFromCardNumber(cardNumber);
		}

		private void cmdDeleteMember_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddEditMembers) || !MemberSelected())
				return;
			if (MessageBox.Show(this, "Are you sure you want to delete " + txtFirstName.Text + " " + txtLastName.Text + "?",
				"Delete Member", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// Deleting only sets the member's Deleted flag, which AddMemberToList filters out. A
			// failed update stops here, before anything is logged or removed from the list.
			if (CSUtilities.IssueNonQuery("Update Members Set Deleted = 1 WHERE MemberID = ?", m_CurrentMemberID) == -1)
				return;
			// the Deleted Members report reads this row
			CSUtilities.IssueNonQuery("Insert Into DeletedMembers (DateDeleted, DeletedMemberID, Description, SalesPersonID) VALUES(?,?,?,?)",
				CSUtilities.GetDate(DateTime.Now), m_CurrentMemberID, "Member deleted", CSCurrentUser.GetInstance().EmployeeID);
			// The row at the same position is selected afterwards, or the last row when the
			// deleted one was last. An empty list starts the screen again from the database.
			int index = lstMembers.SelectedItems.Count > 0 ? lstMembers.SelectedItems[0].Index : 0;
			RemoveMemberFromListView(lstMembers, txtCardNumber.Text);
			if (lstMembers.Items.Count == 0)
			{
				ResetFormToFirstMemberInDB();
				return;
			}
			if (index >= lstMembers.Items.Count)
				index = lstMembers.Items.Count - 1;
			lstMembers.Select();
			lstMembers.Items[index].Selected = true;
		}

		private void cmdSellMembership_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().SellMemberships) || !MemberSelected())
				return;
			// The sales transaction and CSSellMembership are set up for this member before the
			// dialog opens. MembershipSold is cleared first, so that only a sale made in this
			// dialog removes the member from the prospects list.
			SalesTransaction transaction = SalesTransaction.GetInstance();
			transaction.Init();
			transaction.MemberID = m_CurrentMemberID;
			CSSellMembership.InitVariables();
			CSSellMembership.MemberID = m_CurrentMemberID;
			CSGlobals.MembershipSold = false;
			frmChooseMembership choose = new frmChooseMembership();
			choose.ShowDialog(this);
			// a sale makes the prospect a member
			if (CSGlobals.MembershipSold)
				CSGlobals.ProspectsScreen.RemoveProspectFromListView(txtCardNumber.Text);
			RefreshCurrentMember();
		}

		private void cmdSellGuestUnits_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().SellGuestPasses) || !MemberSelected())
				return;
			// The member ID is handed over through a static field, set before the dialog is built.
			// After the sale the billing list is refilled.
			frmSellGuestUnits.MemberID = m_CurrentMemberID;
			frmSellGuestUnits sell = new frmSellGuestUnits();
			sell.ShowDialog(this);
			PopulateBillingListView();
		}

		private void btnGuestPasses_Click(object sender, System.EventArgs e)
		{
			if (!MemberSelected())
				return;
			frmShowAvailableGuestPasses.MemberID = m_CurrentMemberID;
			frmShowAvailableGuestPasses passes = new frmShowAvailableGuestPasses();
			passes.ShowDialog(this);
		}

		private void cmdViewAddNotes_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddViewNotes) || !MemberSelected())
				return;
			frmNotes notes = new frmNotes();
			// The notes are linked to the Members table by the table link ID and the member's ID.
			// The notes list is refilled after the dialog closes.
			notes.LinkToTableID = CSConstants.MEMBERS_TABLE_LINK_ID;
			notes.TableID = m_CurrentMemberID;
			notes.FirstName = txtFirstName.Text;
			notes.LastName = txtLastName.Text;
			notes.Initialize();
			notes.ShowDialog(this);
			PopulateNotesListView();
		}

		private void cmdViewAllMemberships_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().ViewMemberships) || !MemberSelected())
				return;
			frmViewMemberships memberships = new frmViewMemberships();
			memberships.MemberID = m_CurrentMemberID;
			memberships.ShowDialog(this);
			RefreshCurrentMember();
		}

		private void cmdAddMessage_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddMessages) || !MemberSelected())
				return;
			frmAddMessage message = new frmAddMessage(m_CurrentMemberID);
			message.FirstName = txtFirstName.Text;
			message.LastName = txtLastName.Text;
			message.ShowDialog(this);
		}

		private void cmdEmergencyContacts_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().ViewEmergencyContacts) || !MemberSelected())
				return;
			frmEmergencyContacts contacts = new frmEmergencyContacts();
			contacts.LinkID = m_CurrentMemberID;
			contacts.TableLinkID = CSConstants.MEMBERS_TABLE_LINK_ID;
			contacts.InitializeScreen();
			contacts.ShowDialog(this);
		}

		/// <summary>
		/// The member's cards and bank accounts on file, each in its own dialog.
		/// </summary>
		private void cmdBillingInfo_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().ViewBilling) || !MemberSelected())
				return;
			// The buttons are mapped as follows: Yes opens the credit cards, No opens the bank
			// accounts, and Cancel opens nothing. As with the other dialogs, the member ID is
			// handed over through a static field.
			DialogResult which = MessageBox.Show(this, "Yes: credit cards on file\nNo: bank accounts on file",
				"Billing Information", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (which == DialogResult.Yes)
			{
				frmCreditCardInfo.MemberID = m_CurrentMemberID;
				new frmCreditCardInfo().ShowDialog(this);
			}
			else if (which == DialogResult.No)
			{
				frmBankInformation.MemberID = m_CurrentMemberID;
				new frmBankInformation().ShowDialog(this);
			}
		}

		/// <summary>
		/// The classifications (detail groups and items), kept in their own dialog as on the
		/// settings screen.
		/// </summary>
		private void cmdViewDetails_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddEditMembers))
				return;
			frmExtraDetails details = new frmExtraDetails();
			details.ShowDialog(this);
		}

		/// <summary>
		/// SELECT picks a free locker (frmAddLockers); REMOVE gives the held one back. A shown or
		/// edited member is written at once; a member being added takes the locker when saved.
		/// </summary>
		private void btnChooseLocker_Click(object sender, System.EventArgs e)
		{
			// Needs a member ID above 0; the row inserted for a member being added already has
			// one. Removing a locker asks for confirmation. It frees the locker and clears the
			// member's locker and expiry in the database, except during an add, and it always
			// clears the screen state and unchecks the expiry.
			if (m_CurrentMemberID <= 0)
				return;
			if (_HasLocker)
			{
				if (MessageBox.Show(this, "Remove " + txtLockerNumber.Text + " from this member?", "Locker",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				if (!m_AddingNew)
				{
					CSUtilities.IssueNonQuery("Update LockerNumber Set Available = 1 WHERE LockerNumberID = ?", _LockerNumberID);
					CSUtilities.IssueNonQuery("Update MemberDetails Set LockerNumber = 0, LockerExpires = 0 WHERE MemberID = ?", m_CurrentMemberID);
				}
				_HasLocker = false;
				_LockerNumberID = 0;
				txtLockerNumber.Text = "NONE";
				btnChooseLocker.Text = "SELECT";
				chkLockerExpires.Checked = false;
				return;
			}
			frmAddLockers.SelectOnlyAvailableLockers = true;
			frmAddLockers lockers = new frmAddLockers();
			lockers.ShowDialog(this);
			// A SelectedLockerID of 0 means nothing was picked. A locker with no matching row is
			// not taken.
			if (lockers.SelectedLockerID == 0)
				return;
			DataSet ds = CSUtilities.GetDataSet("Locker number", "Select LockerNumber.LockerNumber, LockerType.Description from LockerNumber inner join LockerType on LockerNumber.LockerTypeID = LockerType.LockerTypeID WHERE LockerNumberID = ?", lockers.SelectedLockerID);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				return;
			_LockerNumberID = lockers.SelectedLockerID;
			_HasLocker = true;
			// For a member that is shown or being edited, the locker is marked unavailable and
			// written at once. During an add, cmdSaveChanges_Click does both on save, using
			// _LockerNumberID.
			if (!m_AddingNew)
			{
				CSUtilities.IssueNonQuery("Update LockerNumber Set Available = 0 WHERE LockerNumberID = ?", _LockerNumberID);
				CSUtilities.IssueNonQuery("Update MemberDetails Set LockerNumber = ? WHERE MemberID = ?", _LockerNumberID, m_CurrentMemberID);
			}
			txtLockerNumber.Text = ds.Tables[0].Rows[0]["Description"].ToString() + " " + ds.Tables[0].Rows[0]["LockerNumber"].ToString();
			btnChooseLocker.Text = "REMOVE";
		}

		#endregion
	}
}
