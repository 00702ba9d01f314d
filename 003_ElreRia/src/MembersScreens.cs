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
		/// Doubles each single quote so the value can sit inside a single-quoted SQL literal; null
		/// passes through unchanged, so callers concatenate an empty string in its place.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Loads the member with this card number and fills the form from Members, MemberDetails,
		/// lockers, plans, referrals and family links. Only the first matching row is used if
		/// several share the card number. On a failed or empty lookup it shows a message and leaves
		/// the current form contents as they were.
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
				// After a failed Members query, a MemberDetails row is inserted, the lookup is
				// retried and the error is shown a second time whatever the retry returns; the
				// form is not filled on this path.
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
					// The member id is also published to CSGlobals so that other screens and
					// helpers act on the member now shown.
					m_CurrentMemberID=(int)MembersDS.Tables[0].Rows[0]["MemberID"];
					CSGlobals.CurrentMemberID=m_CurrentMemberID;

					FirstName=MembersDS.Tables[0].Rows[0]["FirstName"].ToString();
					LastName=MembersDS.Tables[0].Rows[0]["LastName"].ToString();

					// The member id is an int read from the row, so it is concatenated unquoted.
					myQuery1="Select * from MemberDetails where MemberID = " + m_CurrentMemberID;
					MemberDetailsDS=CSUtilities.GetDataSet("MemberDetasils",myQuery1);
					if (MemberDetailsDS==null) 
					{
						MembersDS.Dispose();
						MembersDS=null;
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
						// A member without a MemberDetails row gets one created and re-read; if it
						// still cannot be read, the method returns before any field is changed.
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
								return;
							}
						}


						// A null or non-integer ReferredByEmployeeID makes the cast throw; the
						// stored value is then reset to 0 so the next load reads cleanly. Negative
						// values are treated as "no sales person" for this load only.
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
						// These DBMS codes return Prospect as a real boolean; any other backend
						// returns it as text or a number, which is parsed, and anything that is
						// not a non-zero integer counts as false.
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

						int membershipID = (int)MembersDS.Tables[0].Rows[0]["PrimaryMembership"];
						int iLastVisit=(int)MembersDS.Tables[0].Rows[0]["LastVisit"];
						int iFirstVisit=(int)MemberDetailsDS.Tables[0].Rows[0]["DateJoined"];
						// A LastVisit of 0 means no visit is recorded, so the join date is shown
						// instead. For example, LastVisit 0 with DateJoined 20190105 shows the
						// join date in both pickers.
						if (iLastVisit == 0)
							iLastVisit = iFirstVisit;
						txtCardNumber.Text=InCardNumber;
						string LockerNumber = MemberDetailsDS.Tables[0].Rows[0]["LockerNumber"].ToString();
						// The query is built from the untrimmed locker text but is only run when
						// the trimmed text is non-empty. A locker id that no longer matches a row
						// shows as NONE rather than as an error.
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
								// The locker is shown as the type description followed by the
								// number, for example "Large 12"; the REMOVE caption marks that a
								// locker is held.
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
						// This is the same DBMS split as for Prospect: a boolean column on these
						// backends, and an integer parsed from text elsewhere, with an unparsable
						// value read as female.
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
						// A LockerExpires of 0 means there is no expiry, so the check box is
						// cleared and the picker is set to today only to hold a valid value.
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
						optMale.Checked=isMale;
						optFemale.Checked=!optMale.Checked;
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
								// An unknown or failed referrer lookup sets the id to -1 so that a
								// stale referrer is not saved back.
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
						// When the campaign id is not in the combo, the previous selection stays
						// as it is; -1 selects the first entry.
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

						// Zero covers both a missing sales person and a value reset by the catch
						// above; in that case the first entry is selected.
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
						// The original values are captured before the customer-specific blanking
						// below, so the stored contact details are recorded even though they are
						// hidden.
						ReadFormFields(m_OriginalMember);

						// For this customer the contact fields are cleared on screen only; the
						// database rows are not changed here.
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
						// More than one row is required because a main member's own MemberDetails
						// row also carries its own id as ResponsibleMemberID; a single row is only
						// the member itself.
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
							// A member whose ResponsibleMemberID points to someone else is a sub
							// member. Neither case means a stand-alone main member, and the button
							// is disabled.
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
		/// Leaves edit mode. When a new member is being added, it also deletes the Members row that
		/// AddDefaultMember already inserted and, if the card number was generated and is numeric,
		/// hands that number back to NextAvailableNumber. A non-numeric generated number leaves the
		/// counter untouched.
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
		/// Only the free-text fields, the gender options, the locker expiry check and the
		/// notification options follow State; the pickers and combos stay enabled, the locker text
		/// is always read-only and the membership expiry picker is always disabled.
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
			if (cboPrimaryMembership.Items.Count!=0)
			{
				// The combo is emptied here, so the SelectedIndex branch below never finds any
				// items.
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
			txtLockerNumber.Text="NONE";
			// The sentinel id marks the form as holding no saved member.
			m_CurrentMemberID=CSConstants.NEWLY_ADDED_MEMBER_ID;
			
		}
		/// <summary>
		/// Inserts a placeholder Members row as a prospect, with default membership 4, and records
		/// its new MemberID together with a member-id type entry. The licence check throws, and the
		/// caller must handle it.
		/// </summary>
		private void AddDefaultMember(string InCardNumber)
		{
			long ClubID=CSGlobals.ClubID;
			int PrimaryMembership = 4;
			int CheckInStatus=0;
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



			// A card number already in use stops the insert, so two members never share a card
			// number through this path.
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
				query="Insert into Members(FirstName, LastName, CardNumber, ClubID, CheckInStatus, PrimaryMembership, Prospect) ";
				query+="values('" + EscapeSqlText(CSGlobals.NewFirstName) + "', '" + EscapeSqlText(CSGlobals.NewLastName) + "', '" + EscapeSqlText(InCardNumber)+ "', " +
					ClubID + ", " + PrimaryMembership + ", " + CheckInStatus  + ",1)";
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
						// The new id is read back by card number, which depends on the uniqueness
						// check above.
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
		/// Loads the selected member and then fills the memberships, billing and notes lists. Each
		/// list shows a single "NO PERMISSIONS TO VIEW" row unless the user has that permission or
		/// is in the admin group.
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
				// The card number is read from the second column, so rows with fewer columns are
				// skipped.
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
					// The list is not cleared here, so the permission row is appended to whatever
					// the list already holds.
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
	}
}
