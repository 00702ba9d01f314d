/*
 * Shows and edits a member's billing and notes on the members screen. A right-click on the billing
 * list checks payment permission, deals with a member whose balance belongs to another responsible
 * member, and then opens the payment form. PopulateBillingListView builds a running-balance ledger
 * for the last year from an opening sum (GetStartingBalance), then lists unpaid scheduled amounts.
 * PopulateNotesListView lists the member's notes, cut short by FormatNoteBody. Every query is
 * keyed on m_CurrentMemberID, so that field must already point at the shown member. The nested
 * structs hold rows for lists and combo boxes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Collections;

namespace ElreRia
{
	public partial class MembersScreen : System.Windows.Forms.UserControl, System.Collections.IComparer
	{
		
		/// <summary>
		/// Only a right-click does anything; the user confirms first, and the flow may end early
		/// with a refusal, a balance transfer or a permission message.
		/// </summary>
		private void lstBilling_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			if(e.Button == MouseButtons.Right)
			{
				string message = "Would you like to make a payment for ";
				message += txtFirstName.Text;
				message += " ";
				message += txtLastName.Text;
				message += "?";

				if(MessageBox.Show(message, "Make Payment", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{

					// A payment is blocked only when the billing setting disallows payments and
					// the user's security group is not the admin group; either condition alone
					// lets the user through.
					if(CSSecurityBilling.GetInstance().AcceptPayments == false && CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
					StringBuilder sqlStr = new StringBuilder();
					
					// A row here means the current member has a responsible member other than
					// themselves; no row means the member pays for themselves and goes straight to
					// the payment form.
					sqlStr.Append("Select * from MemberDetails Where MemberID = ");
					sqlStr.Append(m_CurrentMemberID);
					sqlStr.Append(" AND ResponsibleMemberID <> ");
					sqlStr.Append(m_CurrentMemberID);

					DataSet ds = CSUtilities.GetDataSet("sub member", sqlStr.ToString());
					frmPostPayment ppay;
					
					if(ds != null && ds.Tables[0].Rows.Count > 0)
					{
						CSBilling bpay = new CSBilling();

						int amountOwed = bpay.GetCurrentAmountOwed(m_CurrentMemberID);
						// A dependent with nothing owed (zero or a credit) may not be paid for
						// here; the method returns without opening the payment form.
						if(amountOwed <= 0)
						{
							frmCSMessageBox msgBox1 = new frmCSMessageBox("This member does not have a balance due and has a responsible member\nA payment is not allowed to be made for this member", 3);
							msgBox1.ShowDialog();
							return;
						}

						StringBuilder msg1 = new StringBuilder();
						StringBuilder tempSQL = new StringBuilder();

						msg1.Append("This member has a balance on thier account but, they have a responsible member\nWould you like to move this member's balance to the responsible member [");
						msg1.Append(CSUtilities.GetMembersName((int)ds.Tables[0].Rows[0]["ResponsibleMemberID"]));
						msg1.Append("] ?");

						frmCSMessageBox msgBox = new frmCSMessageBox(msg1.ToString(), 1);

						//Move all current invoice detail records for this member to Responsible Member
						if(msgBox.ShowDialog() == DialogResult.OK)
						{
						    // Invoice detail lines are moved first and invoice headers second,
						    // both from the current member to the responsible member; after the
						    // move the method returns, so no payment form opens.
						    tempSQL.Remove(0, tempSQL.Length);
							tempSQL.Append("Update InvoiceDetails Set MemberID = ");
							tempSQL.Append(ds.Tables[0].Rows[0]["ResponsibleMemberID"]);
							tempSQL.Append(" Where MemberID = ");
							tempSQL.Append(m_CurrentMemberID);
							CSUtilities.IssueNonQuery(tempSQL.ToString());

							tempSQL.Remove(0, tempSQL.Length);
							tempSQL.Append("Update Invoices Set MemberID = ");
							tempSQL.Append(ds.Tables[0].Rows[0]["ResponsibleMemberID"]);
							tempSQL.Append(" Where MemberID = ");
							tempSQL.Append(m_CurrentMemberID);
							CSUtilities.IssueNonQuery(tempSQL.ToString());

							msg1.Remove(0, msg1.Length);
							
							frmCSMessageBox msgBox2 = new frmCSMessageBox("This member's balances have been moved", 3);
							msgBox2.ShowDialog();
							
							return;
						}

						// This runs only when the user declines the transfer. Whatever the answer,
						// control then falls through to the normal payment form below.
						frmCSMessageBox msgBox3 = new frmCSMessageBox("Would you like to make this member responsible for thier own balances?", 1);
						if(msgBox3.ShowDialog() == DialogResult.OK)
						{
							tempSQL.Remove(0, tempSQL.Length);
							// Setting ResponsibleMemberID to the member's own ID makes the check
							// above return no row next time, so later payments skip these prompts.
							tempSQL.Append("Update MemberDetails Set ResponsibleMemberID = MemberID Where MemberID = ");
							tempSQL.Append(m_CurrentMemberID);
							CSUtilities.IssueNonQuery(tempSQL.ToString());

							frmCSMessageBox msgBox4 = new frmCSMessageBox("This member is now responsible for thier own balances", 3);
							msgBox4.ShowDialog();
						}
					}

					//Normal payment for a member with no responsilbe member
					frmPostPayment.MemberID = m_CurrentMemberID;
					ppay = new frmPostPayment();
					ppay.ShowDialog();
					
					// Refreshes the ledger after the payment dialog closes, so a posted payment
					// shows at once.
					PopulateBillingListView();
				}
			}			
		}

		/// <summary>
		/// Builds the billing list in three parts: a starting-balance row, one row per invoice
		/// detail from the last year with a running total, and a final balance row. Unpaid
		/// scheduled amounts follow. Columns are description, date, amount and balance.
		/// </summary>
		private void PopulateBillingListView()
		{
			lstBilling.Items.Clear();
			string [] itemDetails = new string[4];			 

			// The window starts one year before today. Everything dated earlier is folded into the
			// starting balance, so the running total still ends at the full account balance.
			DateTime date = DateTime.Today.AddYears(-1);
			int sqlDate = CSUtilities.GetDate(date);
			
			StringBuilder sqlStr = new StringBuilder();
			
			sqlStr.Append("Select InvoiceDetails.Total,InvoiceDetails.Description,InvoiceDetails.TransactionDate,InvoiceDetails.InvoiceDetailsID,Members.MemberID,Members.LastName,Members.FirstName,Members.CardNumber from InvoiceDetails Inner Join Members on InvoiceDetails.MemberID = Members.MemberID Where ");
			sqlStr.Append("Members.MemberID = ");
			sqlStr.Append(m_CurrentMemberID);
			sqlStr.Append(" AND ");
			sqlStr.Append(" TransactionDate >= ");
			sqlStr.Append(sqlDate);
			sqlStr.Append(" Order by InvoiceDetailsID");
			
			DataSet historyDS = CSUtilities.GetDataSet("history", sqlStr.ToString());
			int startingBalance = 0;

			// With no transactions in the window, neither the starting-balance row nor the
			// account-balance row is added; only upcoming payments may appear.
			if(historyDS != null && historyDS.Tables[0].Rows.Count > 0)
			{		
				int rowValue = 0;
				int totalValue = 0;

				startingBalance = this.GetStartingBalance(m_CurrentMemberID, sqlDate);

				itemDetails[0] = "STARTING BALANCE AS OF " + CSUtilities.FormatDate(sqlDate.ToString());
			    itemDetails[1] = CSUtilities.FormatDate(sqlDate.ToString());
				itemDetails[2] = "";
				itemDetails[3] = CSUtilities.FormatNumberToMoney(startingBalance, true);
			
				ListViewItem item = new ListViewItem(itemDetails);
				// The two summary rows get a Tag of 0, while transaction rows carry no Tag, which
				// marks them apart.
				item.Tag = 0;
				lstBilling.Items.Add(item);

				// Running total example: starting balance 500, then rows of 100 and -300 give
				// balance column values of 600 and 300, and the final row shows 300.
				totalValue = startingBalance;
				for(int i=0; i<historyDS.Tables[0].Rows.Count; i++)
				{								
					itemDetails[0] = historyDS.Tables[0].Rows[i]["Description"].ToString();
					itemDetails[1] = CSUtilities.FormatDate(historyDS.Tables[0].Rows[i]["TransactionDate"].ToString());
					rowValue = (int)historyDS.Tables[0].Rows[i]["Total"];
					itemDetails[2] = CSUtilities.FormatNumberToMoney(rowValue, false); 

					totalValue += rowValue;
					itemDetails[3] = CSUtilities.FormatNumberToMoney(totalValue, true);
				
					ListViewItem item2 = new ListViewItem(itemDetails);
					lstBilling.Items.Add(item2);					
				}
				
				itemDetails[0] = "ACCOUNT BALANCE";
				itemDetails[1] = "";
				itemDetails[2] = "";
				itemDetails[3] = CSUtilities.FormatNumberToMoney(totalValue, true);

				ListViewItem item3 = new ListViewItem(itemDetails);
				item3.Tag = 0;
				lstBilling.Items.Add(item3);
			}

			//Now for the future payments
			StringBuilder sStr = new StringBuilder();

			sStr.Append("Select * From AccountsReceivable Where MemberID = ");
			sStr.Append(m_CurrentMemberID);
			// Only receivable rows with PaymentMethodID 0 are listed, ordered by due date. Every
			// such row reuses the same description, "Upcoming Payment Due", and leaves the balance
			// column empty.
			sStr.Append(" AND PaymentMethodID = 0 ORDER BY DueDate");

			DataSet fDS = CSUtilities.GetDataSet("future payments", sStr.ToString());

			if(fDS != null && fDS.Tables[0].Rows.Count > 0)
			{
				itemDetails[0] = "Upcoming Payment Due";
				for(int i=0; i<fDS.Tables[0].Rows.Count; i++)
				{	
					itemDetails[1] = CSUtilities.FormatDate(fDS.Tables[0].Rows[i]["DueDate"].ToString());
					itemDetails[2] = CSUtilities.FormatCurrency(fDS.Tables[0].Rows[i]["Amount"].ToString());
					itemDetails[3] = "";

					ListViewItem item = new ListViewItem(itemDetails);
					lstBilling.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Sums every invoice detail Total dated strictly before startDate. The result is the
		/// opening balance for the ledger window. Any failure, in the query or in converting a row,
		/// makes the method return 0 instead of a partial sum.
		/// </summary>
		private int GetStartingBalance(int memberID, int startDate)
		{
			int total = 0;
			int value = 0;
			int numRows = 0;

			try
			{
				StringBuilder sqlStart = new StringBuilder("Select Total FROM InvoiceDetails WHERE MemberID = ", 124);
				sqlStart.Append(memberID);
				sqlStart.Append(" AND TransactionDate < ");
				sqlStart.Append(startDate);

				DataSet htDS = CSUtilities.GetDataSet("invoiceDetails", sqlStart.ToString());

				if(htDS != null)
				{
					numRows = htDS.Tables[0].Rows.Count;
				
					try
					{
						for(int rows = 0; rows < numRows; rows++)
						{
							value = Convert.ToInt32(htDS.Tables[0].Rows[rows][0]);
							total += value;
						}
					}
					catch(Exception)
					{
						total = 0;
					}
				}
			}
			catch(Exception)
			{
				total = 0;
			}

			return total;
		}

		private void PopulateNotesListView()
		{
			// LinkedToTable 1 selects notes attached to members; soft-deleted notes are excluded,
			// and notes are ordered by NoteID.
			StringBuilder sqlStr = new StringBuilder("Select * FROM Notes WHERE LinkedToTable = ", 100);
			sqlStr.Append(1);
			sqlStr.Append(" AND LinkID = ");
			sqlStr.Append(m_CurrentMemberID);
			sqlStr.Append(" AND Deleted = 0 Order By NoteID");
			
			DataSet notesDS = CSUtilities.GetDataSet("Notes", sqlStr.ToString());

			if(lstNotes.Items.Count != 0)
			{
				lstNotes.Items.Clear();
			}

			if(notesDS != null && notesDS.Tables[0].Rows.Count > 0)
			{
				String [] itemDetails = new String[2];

				for(int i=0; i<notesDS.Tables[0].Rows.Count; i++)
				{
					itemDetails[0] = CSUtilities.FormatDate(notesDS.Tables[0].Rows[i]["DateEntered"].ToString());
					itemDetails[1] = this.FormatNoteBody(notesDS.Tables[0].Rows[i]["Body"].ToString());

					ListViewItem item = new ListViewItem(itemDetails);
					lstNotes.Items.Add(item);
				}

				notesDS.Dispose();
			}
		}

		/// <summary>
		/// Flattens a note to one line and caps it at 125 characters plus "..."; a 200-character
		/// note becomes the first 125 characters with "..." added, 128 in all.
		/// </summary>
		private string FormatNoteBody(string body)
		{
			string holder = "\r\n";
			
			// Line breaks are replaced only when a CR-LF pair is present; a body with bare LF
			// characters keeps them.
			if(body.IndexOf(holder) != -1 && body.Length != 0)
			{
				body = body.Replace('\r', ' ');
				body = body.Replace('\n', ' ');
			}

			StringBuilder noteSubStr = new StringBuilder();

			if(body.Length > 125)
			{
				noteSubStr.Append(body.Substring(0, 125));
				noteSubStr.Append("...");
			}
			else
			{
				noteSubStr.Append(body);
			}
		
			return noteSubStr.ToString();
		}

		/// <summary>
		/// One row of the membership list, holding raw field values; dates are stored as integers
		/// and formatted only when GetMembershipListViewItem builds the seven list columns.
		/// </summary>
		private struct MembershipListItem
		{
			public string m_MembershipName;
			public string m_Type;
			public string m_Duration;
			public int m_JoinDate;
			public int m_StartDate;
			public int m_ExpirationDate;
			public int m_VisitsRemaining;  //For Visit memberships

			public ListViewItem GetMembershipListViewItem()
			{
				string [] ms_Item = new String[7];

				DateTime expDate = CSUtilities.MakeDateFromInt(m_ExpirationDate);
				
				string jDateStr = CSUtilities.FormatDate(m_JoinDate.ToString());
				string sDateStr = CSUtilities.FormatDate(m_StartDate.ToString());
				
				string expDateStr = "NEVER";

				// Only the exact lifetime expiration date shows as never ("NUNCA" for the Spanish
				// club region); any other date is formatted normally.
				if(expDate == CSGlobals.LifeTimeExpirationDate)
				{
					if( CSGlobals.ClubRegion == CSConstants.SPANISH )
					{
						expDateStr = "NUNCA";
					}
					else
					{
						expDateStr = "NEVER";
					}
				}
				else
				{
					expDateStr = CSUtilities.FormatDate(m_ExpirationDate.ToString());
				}

				String numVisitsStr = "N/A";

				// A visit count of 0 shows as "N/A", so a visit membership with no visits left
				// looks the same as a non-visit membership.
				if(m_VisitsRemaining != 0)
				{
					numVisitsStr = m_VisitsRemaining.ToString();
				}
				
				ms_Item[0] = m_MembershipName;
				ms_Item[1] = m_Type;
				ms_Item[2] = m_Duration;
				ms_Item[3] = jDateStr;
				ms_Item[4] = sDateStr;
				ms_Item[5] = expDateStr;
				ms_Item[6] = numVisitsStr;

				ListViewItem item = new ListViewItem(ms_Item);

				return item;
			}
		}
		
		/// <summary>
		/// For a main member (flag 1), lists every member whose responsible member is the current
		/// one, excluding the member themselves, as "Last, First (card)". For a sub member (flag
		/// 2), shows who is responsible for them. Any other flag value does nothing.
		/// </summary>
		private void btnSubMainMember_Click(object sender, System.EventArgs e)
		{
			StringBuilder sbStr = new StringBuilder();
			DataSet tempDS = null;
			
			if(isMainOrSubMember == 1) //its a Main member
			{
				sbStr.Append("Select MemberID, ResponsibleMemberID from MemberDetails Where ResponsibleMemberID = ");
				sbStr.Append(m_CurrentMemberID);
				sbStr.Append(" AND MemberID <> ");
				sbStr.Append(m_CurrentMemberID);
				tempDS = CSUtilities.GetDataSet("responsible member", sbStr.ToString());

				if(tempDS != null && tempDS.Tables[0].Rows.Count > 0)
				{
					DataSet memberName = null;
					frmListOfMembers lMembers = new frmListOfMembers();
					string fName = "";
					string lName = "";
					string cardNumber = "";

					for(int i=0; i<tempDS.Tables[0].Rows.Count; i++)
					{
						// Each dependent costs one extra query on Members; IDs with no Members row
						// are skipped without a message.
						sbStr.Remove(0, sbStr.Length);
						sbStr.Append("Select * from Members Where MemberID = ");
						sbStr.Append(tempDS.Tables[0].Rows[i]["MemberID"]);
						memberName = CSUtilities.GetDataSet("current member", sbStr.ToString());
				
						if(memberName != null && memberName.Tables[0].Rows.Count > 0)
						{
							fName = memberName.Tables[0].Rows[0]["FirstName"].ToString();
							lName = memberName.Tables[0].Rows[0]["LastName"].ToString();
							cardNumber = memberName.Tables[0].Rows[0]["CardNumber"].ToString();
							lMembers.AddToList(lName + ", " + fName + " (" + cardNumber + ")");
						}
					}

					lMembers.ShowDialog();
				}


			}
			else if(isMainOrSubMember == 2) //its a sub member
			{
				sbStr.Append("Select MemberID, ResponsibleMemberID From MemberDetails where MemberID = ");
				sbStr.Append(m_CurrentMemberID);

				DataSet mr = CSUtilities.GetDataSet("sub member", sbStr.ToString());

				if(mr != null && mr.Tables[0].Rows.Count > 0)
				{
					string respMemberName = CSUtilities.GetMembersName(m_CurrentMemberID);
					respMemberName += "\nhas a responsible member\n";
					respMemberName += CSUtilities.GetMembersNameAndCardNumber((int)mr.Tables[0].Rows[0]["ResponsibleMemberID"], false);

					frmCSMessageBox msgBox = new frmCSMessageBox(respMemberName, 3);
					msgBox.ShowDialog();
				}
			}
		}

		private struct MembershipInfo
		{
			public int MembershipID;
			public string Name;
			public int ExpirationDate;
			public int CancelationDate;

			/// <summary>
			/// ToString returns only the display text, so anywhere the struct is shown as text,
			/// only the name appears.
			/// </summary>
			public override string ToString()
			{
				return Name;
			}
		}

		private struct IDTypeInfo
		{
			public int IDType;
			public string Description;

			public override string ToString()
			{
				return Description;
			}
		}

		private struct CampaignInfo
		{
			public int CampaignID;
			public string Description;

			public override string ToString()
			{
				return Description;
			}
		}

		private struct SalesExecutive
		{
			public int EmployeeID;
			public string FirstName;
			public string LastName;

			public override string ToString()
			{
				return FirstName + " " + LastName;
			}
		}
		
	}
}
