/*
 * Drives the member list and lookup combos of the members screen, and the add-new/cancel cycle
 * that creates a placeholder member record. Initialize fills the member list, the ID-type and
 * campaign combos, and the state combo from database queries. It then either selects the first
 * member or disables every button that needs a current member. cmdAddNew_Click switches on the Add
 * New button's caption: the first click resets the form, inserts a default member under a
 * generated card number and relabels the button Cancel, and the next click undoes that work. The
 * m_AddingNew and m_Editing flags, PrimaryPlanID and m_CurrentMemberID are shared with the other
 * handlers and decide which path each one takes.
 */
namespace ElreRia
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Data;
	using System.Reflection;

	using AForge.Video;
	using AForge.Video.DirectShow;
	
	public partial class MembersScreen : System.Windows.Forms.UserControl , System.Collections.IComparer
	{
		/// <summary>
		/// Does nothing while either the adding or editing flag is set; otherwise it only warns
		/// that changes made from a drop-down will not be saved.
		/// </summary>
		private void DropDown_Clicked(object sender, System.EventArgs e)
		{
			if (m_AddingNew || m_Editing)
				return;
			MessageBox.Show("You are not in edit mode, changes will not be saved");
		}


		private void cmdTakePicture_Click(object sender, System.EventArgs e)
		{
			// Capture continues only if the TakePictures right is granted or the user's SecurityID
			// equals the admin group. Otherwise the not-permitted message is shown and no capture
			// form opens.
			if (!CSSecurityMembers.GetInstance().TakePictures && !(CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP))
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			// Shown before the mode switch, so it appears whichever capture mode is configured.
			ShowInformationMessage.Show(3); //take pictures

			// CSGlobals.VideoCapture selects one of four capture forms, values 0 through 3; any
			// other value opens nothing. Each form gets the card number currently in
			// txtCardNumber.
			if (CSGlobals.VideoCapture == 0)//regular picture capture by clicking a button
			{
				// Mode 0 reuses a shared instance and shows it modelessly, so this handler returns
				// at once. It is the only mode that is also given m_CurrentMemberID, and a null
				// instance means no form opens.
				frmPictureTaking pt = frmPictureTaking.GetPictureTakingInstance();
				if (pt != null)
				{
					pt.MemberID = m_CurrentMemberID;
					pt.CardNumber = txtCardNumber.Text;
					pt.Show();
				}
			}

			else if (CSGlobals.VideoCapture == 1) //directshow - either built into webcam or usb downloads, have not seen any yet that work that way
			{
				// Modes 1 to 3 each build a new form and show it modally, so this handler blocks
				// until that form closes.
				frmDirectView dsv = new frmDirectView();						
				dsv.CardNumber = txtCardNumber.Text;
				dsv.ShowDialog();
			}

			else if (CSGlobals.VideoCapture == 2) //webcam video capture - similar to above, you have to do captures every number of seconds but they are saved off to file.
			{
				AviCapture avi = new AviCapture(txtCardNumber.Text);
				avi.ShowDialog();
			}
			else if (CSGlobals.VideoCapture == 3) //takes pic of camera 0, looks for other usb cams and runs the member through them with a two second before any image gets captured.
			{
				frmPictureAForge pf = new frmPictureAForge(txtCardNumber.Text);
				pf.ShowDialog();				
			}		
		}

		/// <summary>
		/// Returns the buttons to browse mode after an add or edit ends. It restores the Add New
		/// caption and tooltip in Spanish or English according to ClubRegion, and each Enabled
		/// change is paired with the matching active or inactive back colour.
		/// </summary>
		private void ResetButtonsOnCancel()
		{
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				cmdAddNew.Text = "Agregar nuevo";
				AssignToolTip(cmdAddNew, "Agregar un nuevo miembro", "");
			}
			else
			{
				cmdAddNew.Text = "Add New";
				AssignToolTip(cmdAddNew, "Add a new member", "");
			}
			// Save and change-referred-by stay inactive outside add/edit mode; every other member
			// button below is re-enabled.
			cmdChangeReferredBy.Enabled = false;
			cmdChangeReferredBy.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			cmdSaveChanges.Enabled = false;
			cmdSaveChanges.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			cmdEmergencyContacts.Enabled = true;
			cmdEmergencyContacts.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdViewDetails.Enabled = true;
			cmdViewDetails.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdAddNew.Enabled = true;
			cmdAddNew.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdEdit.Enabled = true;
			cmdEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdSellMembership.Enabled = true;
			cmdSellMembership.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdTakePicture.Enabled = true;
			cmdTakePicture.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdDeleteMember.Enabled = true;
			cmdDeleteMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdAddMessage.Enabled = true;
			cmdAddMessage.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdViewAllMemberships.Enabled = true;
			cmdViewAllMemberships.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdViewAddNotes.Enabled = true;
			cmdViewAddNotes.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			// Undoes the lstMembers.Enabled = false set when add mode starts, so members can be
			// picked again.
			lstMembers.Enabled = true;
			cmdBillingInfo.Enabled = true;
			cmdBillingInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdSellGuestUnits.Enabled = true;
			cmdSellGuestUnits.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnGuestPasses.Enabled = true;
			btnGuestPasses.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			
			btnDocumentManager.Enabled = true;
			btnDocumentManager.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			btnFreeze.Enabled = true;
			btnFreeze.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			btnShowSalesHistory.Enabled = true;
			btnShowSalesHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			btnViewVisits.Enabled = true;
			btnViewVisits.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			btnWeightsAndMeasuresHistory.Enabled = true;
			btnWeightsAndMeasuresHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		// This method is used to initially populate the active members in the database
		// It also populates the ID Type combo box
		public void Initialize()
		{	
			// The member list is filled first because the selection step at the end of this method
			// tests lstMembers.Items.Count.
			PopulateListBoxFromDB();
			PopulateIDTypeComboFromDB();
			PopulateCampaignComboFromDB();

			// Cleared so that calling Initialize again does not duplicate the state entries.
			if (cboState.Items.Count != 0)
			{
				cboState.Items.Clear();
			}
			string Statement = "Select * from States ORDER BY State";
			try
			{
			// "NONE" is added as the first entry only when the query returns a dataset; a null
			// dataset leaves the combo empty. Any exception from the query or the loop is caught,
			// and the method goes on to the member-selection step.
			DataSet daKC = CSUtilities.GetDataSet("state", Statement);
			if (daKC != null)
			{
				cboState.Items.Add("NONE");
				int i;
				for (i = 0; i < daKC.Tables[0].Rows.Count; i++)
				{
					cboState.Items.Add(daKC.Tables[0].Rows[i]["State"].ToString());
				}
			}
		}
		catch (Exception ex)
		{
			string str = ex.Message;
		}
			// When members exist, the list is focused, row 0 is selected, and save stays disabled
			// because nothing is being edited yet.
			if (lstMembers.Items.Count != 0)
			{
				lstMembers.Select();
				lstMembers.Items[0].Selected = true;
				cmdSaveChanges.Enabled = false;
				cmdSaveChanges.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			}
			else //no members in db?  set some stuff to default so the next button click works fine
			{
				// With an empty list only Add New stays active; every button that works on a
				// current member is greyed out with the inactive colour.
				cmdChangeReferredBy.Enabled = false;
				cmdChangeReferredBy.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdBillingInfo.Enabled = false;
				cmdBillingInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdAddNew.Enabled = true;
				cmdAddNew.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
                cmdEdit.Enabled = false;
				cmdEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdSellMembership.Enabled = false;
				cmdSellMembership.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdEmergencyContacts.Enabled = false;
				cmdEmergencyContacts.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdTakePicture.Enabled = false;
				cmdTakePicture.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdSaveChanges.Enabled = false;
				cmdSaveChanges.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdDeleteMember.Enabled = false;
				cmdDeleteMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdAddMessage.Enabled = false;
				cmdAddMessage.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdViewAllMemberships.Enabled = false;
				cmdViewAllMemberships.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				cmdViewAddNotes.Enabled = false;
				cmdViewAddNotes.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdSellGuestUnits.Enabled = false;
				cmdSellGuestUnits.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				btnGuestPasses.Enabled = false;
				btnGuestPasses.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

				btnDocumentManager.Enabled = false;
				btnDocumentManager.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;


				btnFreeze.Enabled = false;
				btnFreeze.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

				btnShowSalesHistory.Enabled = false;
				btnShowSalesHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

				btnViewVisits.Enabled = false;
				btnViewVisits.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

				btnWeightsAndMeasuresHistory.Enabled = false;
				btnWeightsAndMeasuresHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			}
		}

		/// <summary>
		/// Rebuilds lstMembers from Members left-joined to each member's primary membership.
		/// Deleted rows are excluded, and so are prospects unless CustomCustomerID matches one of
		/// the two configured IDs. Rows are sorted by last name, then first name.
		/// </summary>
		public void PopulateListBoxFromDB()
		{	
			//11-21-05 added primary membership to string so dataset we get back contains it
			//02-27-08 added middle name to string so dataset we get back contains it
			System.Text.StringBuilder collectedAllChoices = new System.Text.StringBuilder("Select FirstName, LastName,Middle, CardNumber,Prospect,ExpirationDate,DateCancelled from Members left join Memberships on Members.PrimaryMembership = Memberships.MembershipID ",300);
			// A row is dropped if its first name equals CSGlobals.NewFirstName or its last name
			// equals CSGlobals.NewLastName, because the two <> tests are joined with AND.
			collectedAllChoices.Append(" where FirstName <> '");
			collectedAllChoices.Append(CSGlobals.NewFirstName);
			collectedAllChoices.Append("' and LastName <> '");
			collectedAllChoices.Append(CSGlobals.NewLastName);
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SOLNELIN || CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BRAVOZA)//these customers requested to show prospects
			{
				// Both branches start with a quote because it closes the LastName literal opened
				// on the line above.
				collectedAllChoices.Append("' and deleted = 0");
			}
			else
			{
				collectedAllChoices.Append("' and deleted = 0 and prospect = 0");
			}
			collectedAllChoices.Append(" order by LastName ASC, FirstName ASC");

			DataSet daKC;
			daKC = CSUtilities.GetDataSet("MemberInfo", collectedAllChoices.ToString());

			// A null dataset returns before the clear below, so the previous list contents stay on
			// screen.
			if (daKC == null)
			{
				return;
			}

			// first clear any existing items
			if (lstMembers.Items.Count != 0)
			{
				lstMembers.Items.Clear();
			}
			// Dates are compared as plain integers against this value, so the checks below depend
			// on GetDate producing the same numeric form as the stored ExpirationDate and
			// DateCancelled.
			int today = CSUtilities.GetDate(DateTime.Now);
			for(int i = 0; i < daKC.Tables[0].Rows.Count; i++)
			{
				DataRow dr = daKC.Tables[0].Rows[i];
				// The Box displays the Last name, first name, middle and the Card Number
				string TheName = (string)dr["LastName"] + ", " + (string)dr["FirstName"];
				// 02-25-08 for this customer, add middle name
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENVITRA)
				{
					String str = dr["Middle"].ToString();
					if(str != null)
					{
						str = str.Trim();
						if(str.Length > 0)
						{
							TheName += ",";
							TheName += str;
						}
					}
				}
				string TheIDNumber = (string)dr["CardNumber"];
				// add it
				//11-21-05: check to see if expired or cancelled
				bool Expired = false;
				bool cancelled = false;
				// With no primary membership the left join gives a null ExpirationDate, which
				// becomes "" here. That fails the length-8 test below, so the row is not marked
				// expired.
				string expDate = dr["ExpirationDate"].ToString();
				int cancelDate = 0;
				try
				{
					// A null or empty DateCancelled maps to 0, meaning not cancelled. A value that
					// fails Convert.ToInt32 is caught and also leaves 0. The member counts as
					// cancelled only when the date is above 0 and strictly before today.
					string DateHolder = dr["DateCancelled"].ToString();
					if(DateHolder == null || DateHolder.Length == 0)
						cancelDate = 0;
					else
						cancelDate = Convert.ToInt32(DateHolder);
				}
				catch(Exception)
				{
				}
				// 11-1-2010: added support for cancelation date.
				if ( cancelDate > 0 && cancelDate < today)
					cancelled = true;
				else
					cancelled = false;

				// Expired requires an 8-character date that is strictly less than today. A date
				// equal to today is still current; one day earlier turns the row red.
				if (expDate.Length == 8 && (int)dr["ExpirationDate"] < today)
				{
					//if member was cancelled and sent home with unexpired date, show red on left			
					Expired = true;
				}
				else 
				{
					Expired = false;
				}

				// Items.Add(text, i) passes the row index as the image index. For this configured
				// customer the name column is replaced by blanks.
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_QUANEREN)
					lstMembers.Items.Add("     ",i); //10-15: the chkbox was being used for expired/inexpired information
				else
					lstMembers.Items.Add(TheName,i);

				// Items[i] lines up with row i only because the list was cleared before the loop,
				// so every add lands at index i.
				lstMembers.Items[i].SubItems.Add(TheIDNumber);
				//add color for cancelled or expired members
				if (Expired | cancelled)
				{
					// Red marks a member who is expired or cancelled; all others are black.
					lstMembers.Items[i].ForeColor = Color.Red;
				}
				else
				{
					lstMembers.Items[i].ForeColor = Color.Black;
				}
			}
			// The dataset is released once every row has been copied into the list.
			daKC.Dispose();
			daKC = null;
		}

		/// <summary>
		/// Fills cboPrimaryMembership with MembershipInfo entries in this order: the primary
		/// membership or a "NONE FOUND" placeholder, other recent memberships, and memberships
		/// sponsored for this member. If only the placeholder is present after that, every
		/// membership of the member is added. Any exception shows an error box and leaves whatever
		/// entries were already added.
		/// </summary>
		private void PopulatePrimaryMemberShipComboFromDB(int MemberID)
		{

			if (cboPrimaryMembership.Items.Count != 0)
			{
				cboPrimaryMembership.Items.Clear();
			}
			try
			{
				DataSet daKC = null;
				System.Text.StringBuilder strStatement = new System.Text.StringBuilder();
				//get member's primary membership plan
				strStatement.Append("SELECT Members.MemberID,Members.PrimaryMembership, Memberships.PlanID, Memberships.ExpirationDate, MembershipPlan.Name, Memberships.MembershipID, Memberships.DateCancelled FROM Members INNER JOIN (Memberships INNER JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID) ON Members.PrimaryMembership = Memberships.MembershipID ");
				strStatement.Append(" Where Members.MemberID = ");
				// The primary query and the sponsored query use m_CurrentMemberID; only the
				// other-memberships query uses the MemberID parameter.
				strStatement.Append(m_CurrentMemberID);
				DataSet daKCPrim;
				daKCPrim = CSUtilities.GetDataSet("primary membership", strStatement.ToString());

				if (daKCPrim != null && daKCPrim.Tables[0].Rows.Count > 0)//should have the one membership
				{
					//get primary responsible member if more than one plan exists
					int count = 0;			
					// When several rows come back, count moves past leading rows whose MemberID
					// equals _ResponsibleMemberID and stops at the first row that differs. That
					// row supplies the entry added below.
					if(daKCPrim.Tables[0].Rows.Count > 1)//in case they have more than one unexpired/uncancelled membership
					{
						for(int i=0; i<daKCPrim.Tables[0].Rows.Count; i++)
						{
							if((int)daKCPrim.Tables[0].Rows[count]["MemberID"] == _ResponsibleMemberID)
								count++;
							else
								break;
						}
					}
					
					// PrimaryPlanID is assigned only in this branch; the placeholder test below
					// reads it.
					PrimaryPlanID = (int) daKCPrim.Tables[0].Rows[count]["MembershipID"];
					MembersScreen.MembershipInfo mShipInfo;
					mShipInfo.MembershipID = PrimaryPlanID;
					mShipInfo.Name = daKCPrim.Tables[0].Rows[count]["Name"].ToString();
					mShipInfo.ExpirationDate = (int) daKCPrim.Tables[0].Rows[count]["ExpirationDate"];
					mShipInfo.CancelationDate = (int)daKCPrim.Tables[0].Rows[count]["DateCancelled"];
					cboPrimaryMembership.Items.Add(mShipInfo);
				}
				// The placeholder has MembershipID 0 and CancelationDate 0, so the combo always
				// has a first entry for the selection at the end.
				if(PrimaryPlanID == 0)
				{
					MembersScreen.MembershipInfo mShipInfo;
					mShipInfo.MembershipID = 0;
					mShipInfo.Name = "NONE FOUND";
					mShipInfo.ExpirationDate = 20010101;
					mShipInfo.CancelationDate = 0;
					cboPrimaryMembership.Items.Add(mShipInfo);
				}

				//select other memberships to add to combo
				strStatement.Remove(0,strStatement.Length);
				// Lists the member's non-primary memberships that expire after a cutoff two months
				// back and are either uncancelled or cancelled after that cutoff. A membership
				// cancelled three months ago is left out; one cancelled last month is kept.
				// Results are ordered by plan name, then MembershipID.
				strStatement.Append("SELECT Memberships.ExpirationDate, MembershipPlan.Name, Members.MemberID, Memberships.MembershipID, Memberships.DateCancelled FROM Members INNER JOIN (Memberships INNER JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID) ON Members.MemberID = Memberships.MemberID");
				strStatement.Append(" WHERE Members.MemberID = ");
				strStatement.Append(MemberID);
				strStatement.Append(" AND MembershipID <> Members.PrimaryMembership");
				//10-15: a temporary hurdle to speed up the program
				int twoMonthsAgo = CSUtilities.GetDate(DateTime.Now.AddMonths(-2));
				strStatement.Append(" AND (Memberships.DateCancelled > ");
				strStatement.Append(twoMonthsAgo);
				strStatement.Append(" OR Memberships.DateCancelled = 0 )");
				strStatement.Append(" AND ExpirationDate > ");
				strStatement.Append(twoMonthsAgo);
				strStatement.Append(" Order by Name ASC, MembershipID ASC");
				daKC = CSUtilities.GetDataSet("other memberships", strStatement.ToString());
				if (daKC != null && daKC.Tables[0].Rows.Count > 0)
				{
					for(int i = 0; i < daKC.Tables[0].Rows.Count; i++)
					{
						MembersScreen.MembershipInfo mShipInfo;
						mShipInfo.MembershipID = (int)daKC.Tables[0].Rows[i]["MembershipID"];
						mShipInfo.Name = daKC.Tables[0].Rows[i]["Name"].ToString();
						mShipInfo.ExpirationDate = (int)daKC.Tables[0].Rows[i]["ExpirationDate"];
						mShipInfo.CancelationDate = (int)daKC.Tables[0].Rows[i]["DateCancelled"];
						cboPrimaryMembership.Items.Add(mShipInfo);
					}
				}
				//builds drop down to include shared memberships
				//11-01-06: added this statement to piggyback on what was already built. 
				//infrequently called since sharing memberships is infrequent, but I need the piggy for sponsored plan field for payments
				strStatement.Remove(0,strStatement.Length);
				// Finds the SponsoredMembership rows for the current member other than the
				// primary. Each MembershipID is then looked up with its own query to get the plan
				// name and dates, so the number of queries grows with the number of sponsored
				// rows.
				strStatement.Append("Select * from SponsoredMembership Where MemberID = ");
				strStatement.Append(m_CurrentMemberID);
				strStatement.Append(" AND MembershipID <> ");
				strStatement.Append(PrimaryPlanID);

				DataSet daSponsMemComboDS = CSUtilities.GetDataSet("sponsored memberships", strStatement.ToString());
				int sponsoredPlanID = 0;
				if(daSponsMemComboDS != null && daSponsMemComboDS.Tables[0].Rows.Count > 0)
				{
					for(int i = 0; i < daSponsMemComboDS.Tables[0].Rows.Count; i++)
					{
						sponsoredPlanID = (int)daSponsMemComboDS.Tables[0].Rows[i]["MembershipID"];
						strStatement.Remove(0,strStatement.Length);
						strStatement.Append("Select Memberships.ExpirationDate,Memberships.MembershipID, MembershipPlan.Name, Memberships.DateCancelled FROM Memberships INNER JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID Where Memberships.MembershipID = ");
						strStatement.Append(sponsoredPlanID);
						daKC = CSUtilities.GetDataSet("sponsored membership", strStatement.ToString());
						if(daKC != null && daKC.Tables[0].Rows.Count > 0)
						{
							for(int j = 0; j < daKC.Tables[0].Rows.Count;j++)
							{
								MembersScreen.MembershipInfo mShipInfo;
								mShipInfo.MembershipID = (int)daKC.Tables[0].Rows[j]["MembershipID"];
								mShipInfo.Name = daKC.Tables[0].Rows[j]["Name"].ToString();
								mShipInfo.ExpirationDate = (int)daKC.Tables[0].Rows[j]["ExpirationDate"];
								mShipInfo.CancelationDate = (int)daKC.Tables[0].Rows[j]["DateCancelled"];
								cboPrimaryMembership.Items.Add(mShipInfo);
							}
						}
					}
				}
				
				// also populate unreachable memberships
				if (cboPrimaryMembership.Items.Count == 1 && PrimaryPlanID == 0)
				{
					// Runs only when the combo holds nothing but the "NONE FOUND" entry. It then
					// adds every membership of the current member, with no date filter, sorted by
					// name after the placeholder.
					System.Text.StringBuilder strStatement1 = new System.Text.StringBuilder();
					strStatement1.Append("SELECT Members.PrimaryMembership, Memberships.PlanID, Memberships.ExpirationDate, MembershipPlan.Name, Members.MemberID, Memberships.MembershipID, Memberships.DateCancelled FROM Members INNER JOIN (Memberships INNER JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID) ON Members.MemberID = Memberships.MemberID  WHERE Members.MemberID = ");
					strStatement1.Append(m_CurrentMemberID); 
					strStatement1.Append(" ORDER BY Name");
					daKC = CSUtilities.GetDataSet("memberships", strStatement1.ToString());
					if (daKC != null && daKC.Tables[0].Rows.Count > 0)
					{
						for(int i = 0; i < daKC.Tables[0].Rows.Count; i++)
						{
							MembersScreen.MembershipInfo mShipInfo;
							mShipInfo.MembershipID = (int)daKC.Tables[0].Rows[i]["MembershipID"];
							mShipInfo.Name = (string)daKC.Tables[0].Rows[i]["Name"];
							mShipInfo.ExpirationDate = (int)daKC.Tables[0].Rows[i]["ExpirationDate"];
							mShipInfo.CancelationDate = (int)daKC.Tables[0].Rows[i]["DateCancelled"];
							cboPrimaryMembership.Items.Add(mShipInfo);
						}
					}
				}

				if (cboPrimaryMembership.Items.Count > 0)
				{
					// Selects the primary membership, or the placeholder when there is none.
					cboPrimaryMembership.SelectedIndex = 0;	//select the first item
				}
			}
			catch(Exception Exc)
			{
				MessageBox.Show(this,Exc.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// A null dataset returns before the clear, so the existing campaigns and selection stay in
		/// place.
		/// </summary>
		private void PopulateCampaignComboFromDB()
		{
			string Statement;
			Statement = "Select CampaignID, Description from Campaigns order by Description ASC"; 
			
			DataSet daKC;
			daKC = CSUtilities.GetDataSet("Campaigns", Statement);
			if (daKC == null)
			{
				return;
			}
			
			// Start out by clearing the Combo Box as we are going to repopulate the combo from the user table
			if (cboCampaign.Items.Count != 0)
			{
				cboCampaign.Items.Clear();
			}
			
			// add a default value to it
			CampaignInfo SelectedCampaignInfo;
			SelectedCampaignInfo.Description = "NONE";
			SelectedCampaignInfo.CampaignID = -1;
			// "NONE" with CampaignID -1 is always entry 0, ahead of the campaigns sorted by
			// description. CampaignInfo is a struct, so each Add boxes its own copy and reusing
			// the local does not change earlier entries.
			cboCampaign.Items.Add(SelectedCampaignInfo);
					
			for(int i = 0; i < daKC.Tables[0].Rows.Count; i++)
			{
				SelectedCampaignInfo.CampaignID = (int) daKC.Tables[0].Rows[i]["CampaignID"];
				SelectedCampaignInfo.Description = (string) daKC.Tables[0].Rows[i]["Description"];
				
				// add the info
				cboCampaign.Items.Add(SelectedCampaignInfo);
			}
			daKC.Dispose();
			// Index 0 is always valid here because the "NONE" entry was added before the loop.
			cboCampaign.SelectedIndex = 0;		// select the first item
		}

		/// <summary>
		/// Same pattern as the campaign combo: only IDTypes with Active non-zero are listed, after
		/// a "NONE" entry with IDType -1. A null dataset leaves the combo as it was.
		/// </summary>
		private void PopulateIDTypeComboFromDB()
		{
			string Statement;
			Statement = "Select IDType, Description from IDTypes where Active <> 0 order by Description ASC"; 
			
			DataSet daKC;
			daKC = CSUtilities.GetDataSet("ID Types", Statement);
			if (daKC == null)
			{
				return;
			}
			
			// Start out by clearing the Combo Box as we are going to repopulate the combo from the user table
			if (cboTypeOfID.Items.Count != 0)
			{
				cboTypeOfID.Items.Clear();
			}
			
			// add a default value to it
			IDTypeInfo SelectedInfo;
			SelectedInfo.IDType = -1;
			SelectedInfo.Description = "NONE";
			// IDTypeInfo is filled field by field without new, so it is a struct and each Add
			// stores a separate copy.
			cboTypeOfID.Items.Add(SelectedInfo);
					
			// Now add the info from the DB
			for(int i = 0; i < daKC.Tables[0].Rows.Count; i++)
			{
				SelectedInfo.IDType = (int) daKC.Tables[0].Rows[i]["IDType"];
				SelectedInfo.Description = (string) daKC.Tables[0].Rows[i]["Description"];
				
				// add the info
				cboTypeOfID.Items.Add(SelectedInfo);
			}
			daKC.Dispose();
			cboTypeOfID.SelectedIndex = 0;		// select the first item
		}
		
		#region Button Click Event Handlers

		/// <summary>
		/// This method adds a default member to the database on add new
		/// </summary>
		private void cmdAddNew_Click(object sender, System.EventArgs e)
		{
		    // Both starting and cancelling an add need the AddEditMembers right or the admin
		    // group.
		    if (!CSSecurityMembers.GetInstance().AddEditMembers && !(CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP))
		    {
		        MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
		        return;
		    }

		    // The mode comes from the button caption, compared case-insensitively against both
		    // languages. The captions set in ResetButtonsOnCancel and below must match these
		    // strings, or every click falls into the cancel branch.
		    if (string.Compare(cmdAddNew.Text, "Add New",true) == 0
				|| string.Compare(cmdAddNew.Text, "Agregar nuevo",true) == 0)	// if English or Spanish text is still on the button 
            {//We are adding new members
				// Cleared so the previous member's primary plan does not carry over into the new
				// record.
				PrimaryPlanID = 0;	//reset this value
				// First reset the Form
				ResetForm();
				// The default gender is female only when CustomCustomerID equals CALLEVEX;
				// otherwise it is male.
				if(CSGlobals.CustomCustomerID == CSConstants.CALLEVEX)
				{
					optFemale.Checked = true;
				}
				else
				{
					optMale.Checked = true;
				}

				radioButtonPrintNotification.Checked = true;

				// disable the controls that are visible only for edit mode.
				dtPrimaryMembershipExp.Visible = false;
				lblPrimaryMembershipExp.Visible = false;
				lblCancelled.Visible = false;
				dtpCancelled.Visible = false;
				txtIDNumber.ReadOnly = true;
				lstMembers.Enabled = false;
                // 01-22-12...alot of places are referring to this as Member Since as of today
                lblMemberSince.Text = "Prospect Since";

				// The timer started here is stopped with StopIdleTimer on both the cancel path and
				// the failure path below.
				StartTimer();
				m_AddingNew = true;
                btnScanLicense.Enabled = true;
                btnScanLicense.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

				m_Editing = false;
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
                // set club city/state/zip
			    string primaryState = CSGlobals.ClubState;
				if(primaryState.Length > 0 && primaryState != "NONE")
				    CSUtilities.SetComboBoxTo(primaryState,cboState);
			    txtCity.Text = CSGlobals.ClubCity;
			    txtZipCode.Text = CSGlobals.ClubZip;
                try
                {
                    // A null card number resets the form and the buttons and ends the add.
                    // ResetButtonsOnCancel puts the Add New caption back, so the next click starts
                    // a fresh add.
                    _GeneratedCardNumber = CSUtilities.GenerateDefaultCardNumber();
                    if (_GeneratedCardNumber == null)
                    {
                        ResetForm();
                        ResetButtonsOnCancel();
                        return;
                    }


                    // Add a default member to the DB so that validation controls will work
                    AddDefaultMember(_GeneratedCardNumber);
                }
                catch (Exception Exc)
                {
                    // some big problem (say like database down) - just quit out
                    MessageBox.Show(this, Exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On any exception while generating the number or adding the default member,
                    // the handler stops the timer, clears both flags, cancels, resets the form and
                    // sets the current member to 0 locally and in CSGlobals. It then reselects the
                    // first list row.
                    StopIdleTimer();

                    m_AddingNew = false;
                    btnScanLicense.Enabled = false;
                    btnScanLicense.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                    m_Editing = false;
                    DoCancel();
                    ResetForm();
                    m_CurrentMemberID = 0;
                    CSGlobals.CurrentMemberID = m_CurrentMemberID;
                    if (lstMembers.Items.Count != 0)
                    {
                        // Setting Selected false and then true forces a selection change even when
                        // row 0 was already selected.
                        lstMembers.Select();
                        //6-12-06: hack to get list box to refresh if cancelling after clicking add new and findids
                        lstMembers.Items[0].Selected = false;
                        lstMembers.Items[0].Selected = true;
                    }
                    else //no members in db?  set some attributes to default to avoid crash
                    {
                        ResetFormToFirstMemberInDB();
                    }
                    return;
                }
                // The explicit button settings below run after SetEnabledState, so they decide the
                // final state of each button they touch.
                SetEnabledState(true);

                // Shows the same generated number that the default member record was saved with.
                txtCardNumber.Text = _GeneratedCardNumber;
                cmdBillingInfo.Enabled = false;
                cmdBillingInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

                cmdEdit.Enabled = false;
                cmdEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdAddMessage.Enabled = false;
                cmdAddMessage.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdEmergencyContacts.Enabled = false;
                cmdEmergencyContacts.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdDeleteMember.Enabled = false;
                cmdDeleteMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdViewAddNotes.Enabled = false;
                cmdViewAddNotes.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdTakePicture.Enabled = false;
                cmdTakePicture.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdViewAllMemberships.Enabled = false;
                cmdViewAllMemberships.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdSellMembership.Enabled = false;
                cmdSellMembership.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                cmdSellGuestUnits.Enabled = false;
                cmdSellGuestUnits.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                btnGuestPasses.Enabled = false;
                btnGuestPasses.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

                // During an add only save and change-referred-by are active, and the relabelled
                // Add New button serves as Cancel.
                cmdSaveChanges.Enabled = true;
                cmdSaveChanges.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
                cmdChangeReferredBy.Enabled = true;
                cmdChangeReferredBy.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
                btnDocumentManager.Enabled = false;
                btnDocumentManager.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;


                btnFreeze.Enabled = false;
                btnFreeze.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

                btnShowSalesHistory.Enabled = false;
                btnShowSalesHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

                btnViewVisits.Enabled = false;
                btnViewVisits.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

                btnWeightsAndMeasuresHistory.Enabled = false;
                btnWeightsAndMeasuresHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
                // Finally set the focus
                txtFirstName.Focus();
				txtFirstName.SelectAll();
			}
			else // Cancel Mode - ask confirmation
			{
				// Copies the form into m_FormControlsMember and compares it with m_OriginalMember.
				// The Yes/No prompt appears only when adding or when the two differ; otherwise
				// bCancel stays Yes and the cancel goes ahead without asking.
				txtIDNumber.ReadOnly = true;
				DialogResult bCancel = DialogResult.Yes;
				ReadFormFields(m_FormControlsMember);
				if (m_AddingNew || m_FormControlsMember != m_OriginalMember)
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						bCancel = MessageBox.Show(this, "Los cambios se perderán, ¿Está seguro?","¿Está seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}
					else
					{
						bCancel = MessageBox.Show(this, "Changes will be lost, Are you sure?","Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}
				}
				if (bCancel == DialogResult.No)
					return;
				// The timer is stopped and DoCancel runs before branching, so they happen for both
				// the add and the edit cases.
				StopIdleTimer();
				DoCancel();
				// Ending an add clears both flags and the current member ID, then reselects row 0.
				// If the list is empty it falls back to ResetFormToFirstMemberInDB. Any exception
				// here ends the handler.
				if (m_AddingNew)
				{
					try
					{
					    btnScanLicense.Enabled = false;
                        btnScanLicense.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

						m_AddingNew = false;
						m_Editing = false;
                        ResetForm();
                        m_CurrentMemberID = 0;
                        CSGlobals.CurrentMemberID = m_CurrentMemberID;
                        if (lstMembers.Items.Count != 0)
                        {
                            lstMembers.Select();
                            //6-12-06: hack to get list box to refresh if cancelling after clicking add new and findids
                            lstMembers.Items[0].Selected = false;
                            lstMembers.Items[0].Selected = true;
                        }
                        else //no members in db?  set some attributes to default to avoid crash
                        {
                            ResetFormToFirstMemberInDB();
                        }    
					}
					catch
					{
						return;
					}
				}
				else if (m_Editing)
				{
					// Ending an edit reloads the member by the original card number, which
					// replaces the unsaved values on the form.
					try
					{
                        btnScanLicense.Enabled = false;
                        btnScanLicense.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

						m_AddingNew = false;
						m_Editing = false;
						PopulateControlsFromCardNumber(m_OriginalMember.CardNumber);
					}
					catch
					{
						return;
					}
				}
			}
		}

		#endregion
	}
}
