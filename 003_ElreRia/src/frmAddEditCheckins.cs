/*
 * Lets a user pick a member, list that member's check-ins from the Checkin table newest first, and
 * add, edit or delete them. A member search fills the member ID, and every change after it reloads
 * or patches the list. The list rows and the in-memory array of check-ins are built in the same
 * loop, so one selected index addresses both. Adding a check-in first finds an uncancelled
 * membership (the member's own, or the responsible member's), may take a visit off a plan with
 * SpecialPlanType 6, and on multi-club setups also records a pending MultiClubCheckin row.
 */
namespace ElreRia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using System.Text;

	
	public class frmAddEditCheckins : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds one Checkin row with its dates and times kept as the stored integers: a date is
		/// read as year*10000+month*100+day and a time as hour*10000+minute*100+second.
		/// </summary>
		private struct CheckInInfo
		{
			public int dateIn;
			public int dateOut;
			public int timeIn;
			public int timeOut;
			public int checkInID;

			/// <summary>
			/// Builds the list row in column order Date In, Time In, Date Out, Time Out, which
			/// interleaves the fields rather than following their declared order.
			/// </summary>
			public ListViewItem GetListViewItem()
			{
				string dateInStr = CSUtilities.FormatDate(dateIn.ToString());
				string dateOutStr = CSUtilities.FormatDate(dateOut.ToString());
				string timeInStr = CSUtilities.FormatTime(timeIn.ToString());
				string timeOutStr = CSUtilities.FormatTime(timeOut.ToString());
				string[] values = new string[4];
				values[0] = dateInStr;
				values[1] = timeInStr;
				values[2] = dateOutStr;
				values[3] = timeOutStr;
				return new ListViewItem(values);
			}

			public DateTime DateIn
			{
				get
				{
					int year = dateIn / 10000;

					int remainder = dateIn % 10000;
					int month = remainder / 100;
					int day = remainder % 100;

					// For example, timeIn 143005 gives hour 14, remainder 3005, minute 30 and
					// second 5.
					int hour = timeIn / 10000;
					
					remainder = timeIn % 10000;
					int minute = remainder / 100;
					int second = remainder % 100;
					DateTime dt;
					// A stored value that is not a real date, such as a zero date giving year 0,
					// makes the constructor throw, and the current time is returned instead.
					try
					{
						dt = new DateTime(year,month,day,hour,minute,second);
					}
					catch(Exception e)
					{
						e.ToString();
						dt = DateTime.Now;
					}
					return dt;
				}
				set
				{
					dateIn = CSUtilities.GetDate(value);
					timeIn = CSUtilities.GetTime(value);
				}
			}

			public DateTime DateOut
			{
				// Decodes the out date and time the same way as DateIn, with the same fallback to
				// the current time.
				get
				{
					int year = dateOut / 10000;

					int remainder = dateOut % 10000;
					int month = remainder / 100;
					int day = remainder % 100;

					int hour = timeOut / 10000;
					
					remainder = timeOut % 10000;
					int minute = remainder / 100;
					int second = remainder % 100;

					DateTime dt;
					try
					{
						dt = new DateTime(year,month,day,hour,minute,second);
					}
					catch(Exception e)
					{
						e.ToString();
						dt = DateTime.Now;
					}
					return dt;
				}
				set
				{
					dateOut = CSUtilities.GetDate(value);
					timeOut = CSUtilities.GetTime(value);
				}
			}
		}
		private System.Windows.Forms.Label lblCurrentMember;
		private System.Windows.Forms.TextBox txtMembersName;
		private CSButton btnSearch;
		private System.Windows.Forms.ColumnHeader colDateIn;
		private System.Windows.Forms.ColumnHeader colTimeIn;
		private System.Windows.Forms.ColumnHeader colDateOut;
		private System.Windows.Forms.ColumnHeader colTimeOut;
		private System.Windows.Forms.ListView lstCheckinData;
		/// <summary>
		/// Zero means no member is chosen; the add and edit handlers refuse to act then.
		/// </summary>
		private int _MemberID;
		/// <summary>
		/// Index of the picked row, used for both the list view and _AllCheckInInfo; -1 means
		/// nothing is picked.
		/// </summary>
		private int _CurrentSelectedIndex;
		private CSButton btnAddCheckin;
		private CSButton btnEditCheckin;
		private CSButton btnDeleteCheckin;
		private CSButton btnDone;
		/// <summary>
		/// Working copy of the check-in being edited; as a struct it is copied out of the array, so
		/// changes reach the array only when written back.
		/// </summary>
		private CheckInInfo _CurrentCheckinInfo;
		/// <summary>
		/// One entry per list row, in the same order, rebuilt on each reload.
		/// </summary>
		private CheckInInfo[] _AllCheckInInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAddEditCheckins()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Sizes the columns once before any Resize event has fired.
			ResizeListCheckinDataColumns();
			// The action buttons stay off until a reload for a chosen member turns them on.
			btnAddCheckin.Enabled = false;
			btnEditCheckin.Enabled = false;
			btnDeleteCheckin.Enabled = false;
			_CurrentCheckinInfo = new CheckInInfo();
			_CurrentSelectedIndex = -1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCurrentMember = new System.Windows.Forms.Label();
			this.txtMembersName = new System.Windows.Forms.TextBox();
			this.btnSearch = new ElreRia.CSButton();
			this.lstCheckinData = new System.Windows.Forms.ListView();
			this.colDateIn = new System.Windows.Forms.ColumnHeader();
			this.colTimeIn = new System.Windows.Forms.ColumnHeader();
			this.colDateOut = new System.Windows.Forms.ColumnHeader();
			this.colTimeOut = new System.Windows.Forms.ColumnHeader();
			this.btnAddCheckin = new ElreRia.CSButton();
			this.btnEditCheckin = new ElreRia.CSButton();
			this.btnDeleteCheckin = new ElreRia.CSButton();
			this.btnDone = new ElreRia.CSButton();
			this.SuspendLayout();
			// 
			// lblCurrentMember
			// 
			this.lblCurrentMember.Location = new System.Drawing.Point(48, 24);
			this.lblCurrentMember.Name = "lblCurrentMember";
			this.lblCurrentMember.Size = new System.Drawing.Size(356, 16);
			this.lblCurrentMember.TabIndex = 0;
			this.lblCurrentMember.Text = "Current Member";
			this.lblCurrentMember.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtMembersName
			// 
			this.txtMembersName.BackColor = System.Drawing.Color.White;
			this.txtMembersName.Location = new System.Drawing.Point(48, 48);
			this.txtMembersName.Name = "txtMembersName";
			this.txtMembersName.ReadOnly = true;
			this.txtMembersName.Size = new System.Drawing.Size(356, 20);
			this.txtMembersName.TabIndex = 1;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(408, 40);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(96, 32);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lstCheckinData
			// 
			this.lstCheckinData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colDateIn,
																							  this.colTimeIn,
																							  this.colDateOut,
																							  this.colTimeOut});
			this.lstCheckinData.FullRowSelect = true;
			this.lstCheckinData.GridLines = true;
			this.lstCheckinData.Location = new System.Drawing.Point(8, 96);
			this.lstCheckinData.Name = "lstCheckinData";
			this.lstCheckinData.Size = new System.Drawing.Size(496, 296);
			this.lstCheckinData.TabIndex = 3;
			this.lstCheckinData.UseCompatibleStateImageBehavior = false;
			this.lstCheckinData.View = System.Windows.Forms.View.Details;
			this.lstCheckinData.Resize += new System.EventHandler(this.lstCheckinData_Resize);
			this.lstCheckinData.SelectedIndexChanged += new System.EventHandler(this.lstCheckinData_SelectedIndexChanged);
			// 
			// colDateIn
			// 
			this.colDateIn.Text = "Date In";
			// 
			// colTimeIn
			// 
			this.colTimeIn.Text = "Time In";
			// 
			// colDateOut
			// 
			this.colDateOut.Text = "Date Out";
			// 
			// colTimeOut
			// 
			this.colTimeOut.Text = "Time Out";
			// 
			// btnAddCheckin
			// 
			this.btnAddCheckin.Location = new System.Drawing.Point(16, 408);
			this.btnAddCheckin.Name = "btnAddCheckin";
			this.btnAddCheckin.Size = new System.Drawing.Size(112, 30);
			this.btnAddCheckin.TabIndex = 4;
			this.btnAddCheckin.Text = "Add Checkin";
			this.btnAddCheckin.Click += new System.EventHandler(this.btnAddCheckin_Click);
			// 
			// btnEditCheckin
			// 
			this.btnEditCheckin.Location = new System.Drawing.Point(136, 408);
			this.btnEditCheckin.Name = "btnEditCheckin";
			this.btnEditCheckin.Size = new System.Drawing.Size(112, 30);
			this.btnEditCheckin.TabIndex = 5;
			this.btnEditCheckin.Text = "Edit Checkin";
			this.btnEditCheckin.Click += new System.EventHandler(this.btnEditCheckin_Click);
			// 
			// btnDeleteCheckin
			// 
			this.btnDeleteCheckin.Location = new System.Drawing.Point(256, 408);
			this.btnDeleteCheckin.Name = "btnDeleteCheckin";
			this.btnDeleteCheckin.Size = new System.Drawing.Size(112, 30);
			this.btnDeleteCheckin.TabIndex = 6;
			this.btnDeleteCheckin.Text = "Delete Checkin";
			this.btnDeleteCheckin.Click += new System.EventHandler(this.btnDeleteCheckin_Click);
			// 
			// btnDone
			// 
			this.btnDone.Location = new System.Drawing.Point(384, 408);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(112, 30);
			this.btnDone.TabIndex = 7;
			this.btnDone.Text = "Done";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// frmAddEditCheckins
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(536, 478);
			this.ControlBox = false;
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnDeleteCheckin);
			this.Controls.Add(this.btnEditCheckin);
			this.Controls.Add(this.btnAddCheckin);
			this.Controls.Add(this.lstCheckinData);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.txtMembersName);
			this.Controls.Add(this.lblCurrentMember);
			this.Name = "frmAddEditCheckins";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add / Edit Checkins";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void lstCheckinData_Resize(object sender, System.EventArgs e)
		{
			ResizeListCheckinDataColumns();
		}
		
		private void ResizeListCheckinDataColumns()
		{
			int width = lstCheckinData.Width;
			// Each column takes a quarter of the width less one pixel; at the designed width of
			// 496 each gets 123.
			colDateIn.Width = (width / 4) - 1;
			colDateOut.Width = (width / 4) - 1;
			colTimeIn.Width = (width / 4) - 1;
			colTimeOut.Width = (width / 4) - 1;
		}

		private void lstCheckinData_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			ListView.SelectedIndexCollection selectedIndicies = lstCheckinData.SelectedIndices;
			if(selectedIndicies == null)
			{
				btnEditCheckin.Enabled = false;
				btnDeleteCheckin.Enabled = false;
				_CurrentSelectedIndex = -1;
				return;
			}
			else
			{
				// When the selection is cleared the count is zero. The previous index is then
				// kept until the list is rebuilt, so Edit and Delete still act on the last row
				// picked.
				if(selectedIndicies.Count == 0) return;

				// Only the first selected row is used.
				_CurrentSelectedIndex = selectedIndicies[0];
			}
		}
		
		private void PopulateCheckOutTableFromDB()
		{
			if(lstCheckinData.Items.Count > 0)
			{
				lstCheckinData.Items.Clear();
			}
			// The rebuilt list has nothing selected, so the index of the row picked before is
			// dropped and Edit and Delete wait for a new pick.
			_CurrentSelectedIndex = -1;
			// Returning here leaves the list empty and the button states as they were, so the
			// handlers' own checks on the member and index apply.
			if(_MemberID == 0) return;

			this.Cursor = Cursors.WaitCursor;
			DataSet checkinDataSet = null;

			if(_AllCheckInInfo != null && _AllCheckInInfo.Length != 0)
			{
				_AllCheckInInfo = null;
			}

			// Newest check-ins come first, so row 0 of the list is the latest visit.
			string query = "Select * FROM Checkin WHERE MemberID = ";
			query += _MemberID.ToString();
			query += " Order by DateIn Desc,TimeIn Desc";
			try
			{
				checkinDataSet = CSUtilities.GetDataSet("All Checkins",query);
				if(checkinDataSet == null)
				{
					throw(new Exception("Error Retrieving All Checkins"));
				}
				// Edit and Delete are offered only when there is at least one row; Add is offered
				// once the query has come back.
				if(checkinDataSet.Tables[0].Rows.Count == 0)
				{
					btnEditCheckin.Enabled = false;
					btnDeleteCheckin.Enabled = false;
				}
				else
				{
					btnEditCheckin.Enabled = true;
					btnDeleteCheckin.Enabled = true;
				}
				btnAddCheckin.Enabled = true;
				_AllCheckInInfo = new CheckInInfo[checkinDataSet.Tables[0].Rows.Count];
				for(int i=0; i < checkinDataSet.Tables[0].Rows.Count; i++)
				{
					CheckInInfo info = new CheckInInfo();

					// Each column is cast straight to int, so a null or non-integer value throws
					// and is reported by the catch below, leaving the rows added before it in
					// place.
					int dateIn = (int) checkinDataSet.Tables[0].Rows[i]["DateIn"];
					int timeIn = (int) checkinDataSet.Tables[0].Rows[i]["TimeIn"];
					int dateOut = (int) checkinDataSet.Tables[0].Rows[i]["DateOut"];
					int timeOut = (int) checkinDataSet.Tables[0].Rows[i]["TimeOut"];
					info.dateIn = dateIn;
					info.timeIn = timeIn;
					info.dateOut = dateOut;
					info.timeOut = timeOut;
					info.checkInID = (int) checkinDataSet.Tables[0].Rows[i]["CheckinID"];
					ListViewItem item = info.GetListViewItem();
					// The Tag carries the CheckinID of the row.
					item.Tag = info.checkInID;
					lstCheckinData.Items.Add(item);
					_AllCheckInInfo[i] = info;
				}
			}
			catch(Exception ee)
			{
				// The cursor is reset before the message box so the wait cursor is not shown over
				// it.
				this.Cursor = Cursors.Default;
				MessageBox.Show(this,ee.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The data set is disposed whether or not the load failed, since its contents have
				// been copied into the array.
				if(checkinDataSet != null)
				{
					checkinDataSet.Dispose();
				}
			}
			this.Cursor = Cursors.Default;
		}

		private void btnAddCheckin_Click(object sender, System.EventArgs e)
		{
			if(_MemberID == 0)
			{
				MessageBox.Show("You must select a member");
				return;
			}
			// find the Membership of this Member
			StringBuilder query = new StringBuilder();
			// A DateCancelled of 0 selects only memberships that are still active.
			query.Append("Select * from Memberships WHERE DateCancelled = 0 AND MemberID = ");
			query.Append(_MemberID);

			DataSet membershipDS = CSUtilities.GetDataSet("membership info", query.ToString());
			// If the member has no uncancelled membership, the uncancelled memberships of the
			// member's responsible member are used instead.
			if(membershipDS == null || membershipDS.Tables[0].Rows.Count <= 0)
			{
				query.Remove(0,query.Length);
				query.Append("Select * from MemberDetails Where MemberID = ");
				query.Append(_MemberID);
				
				DataSet subMemberDS = CSUtilities.GetDataSet("sub member", query.ToString());
				if(subMemberDS != null && subMemberDS.Tables[0].Rows.Count > 0)
				{
					// When the member is their own responsible member there is nothing else to
					// look up, and the empty result leads to the message below.
					int responsibleMemberID = (int) subMemberDS.Tables[0].Rows[0]["ResponsibleMemberID"];
					if(responsibleMemberID != this._MemberID)
					{
						query.Remove(0,query.Length);
						query.Append("Select * from Memberships WHERE DateCancelled = 0 AND MemberID = ");
						query.Append(responsibleMemberID);
						membershipDS = CSUtilities.GetDataSet("membership info sub", query.ToString());
					}
					if(membershipDS == null || membershipDS.Tables[0].Rows.Count <= 0)
					{
						MessageBox.Show("There were no memberships found for this member, cancelling action");
						return;
					}

				}
				else
				{
					MessageBox.Show("There were no memberships found for this member, cancelling action");
					return;
				}

			}
		 	
			// With a single membership its first row gives the plan and membership IDs used for
			// the check-in.
			string planID = membershipDS.Tables[0].Rows[0]["PlanID"].ToString();
			string membershipID = membershipDS.Tables[0].Rows[0]["MembershipID"].ToString();
			// With several memberships the user picks one in a selecting dialog, and its
			// MembershipID and PlanID replace the first row's values.
			if(membershipDS.Tables[0].Rows.Count > 1)
			{
				// there are more than one membership let them choose which one they want
				frmViewMemberships frm = new frmViewMemberships();
				frm.MemberID = _MemberID;
				frm.IsSelectingMembership = true;
				frm.ShowDialog();
				membershipID = frm.MembershipID.ToString();
				planID = frm.PlanID.ToString();

			}// otherwise, just continue as normal
			// what type of membership is this?
			bool askVisit = false;
			query.Remove(0,query.Length);
			query.Append("Select * from MembershipPlan where PlanID = ");
			query.Append(planID);
			DataSet planDS = CSUtilities.GetDataSet("membership plan",query.ToString());
			if(planDS != null && planDS.Tables[0].Rows.Count >0)
			{
				int planType = (int) planDS.Tables[0].Rows[0]["SpecialPlanType"];
				// Only a plan whose SpecialPlanType is 6 prompts, and only an OK or Yes answer
				// marks the visit to be taken off.
				if(planType == 6)
				{
					// this is a metered membership, ask if we should charge the visit
					DialogResult dr = DialogResult.No;
					frmCSMessageBox frm = new frmCSMessageBox("This is a limited visit type membership\nDo you want to subtract a visit from this membership?",1);
					dr = frm.ShowDialog();
					if(dr == DialogResult.OK || dr == DialogResult.Yes)
					{
						askVisit = true;
					}
				}
			}
			// The picker starts at today for the date and now for the time; Date1 and Time1 give
			// the check-in and Date2 and Time2 the check-out.
			frmDateTimePicker dtp = new frmDateTimePicker(DateTime.Today,DateTime.Now);
			StringBuilder sql = new StringBuilder();
			DateTime dtNow = DateTime.Now;
	
			if(dtp.ShowDialog() == DialogResult.OK)
			{

				// The visit is taken off before the check-in row is inserted, and only when the
				// picker was confirmed.
				if(askVisit == true)
				{
					// need to add this manually here
					StringBuilder visitQuery = new StringBuilder("Update Memberships SET VisitsRemaining = VisitsRemaining - 1",300);
					visitQuery.Append(" WHERE MembershipID = ");
					visitQuery.Append(membershipID);
					CSUtilities.IssueNonQuery(visitQuery.ToString());
				}

				DateTime dateOut = dtp.Date2;
				dtNow = dtp.Date1;
				StringBuilder checkInSQL = new StringBuilder();
				
				checkInSQL.Append("Insert into Checkin (MemberID,ClubID,MembershipID,PlanID,DateIn,TimeIn,DateOut,TimeOut,CheckinStatusID,Display,StationID) VALUES(");
				checkInSQL.Append(_MemberID);
				checkInSQL.Append(",");
				checkInSQL.Append(CSGlobals.ClubID);
				checkInSQL.Append(",");
				checkInSQL.Append(membershipID);
				checkInSQL.Append(",");
				checkInSQL.Append(planID);
				checkInSQL.Append(",");
				// Date and time are stored from separate picker values: the in date from Date1,
				// then the in time from Time1.
				checkInSQL.Append(CSUtilities.GetDate(dtNow));
				checkInSQL.Append(",");
				dtNow = dtp.Time1;
				checkInSQL.Append(CSUtilities.GetTime(dtNow));
				checkInSQL.Append(",");
				checkInSQL.Append(CSUtilities.GetDate(dateOut));
				checkInSQL.Append(",");
				dateOut = dtp.Time2;
				checkInSQL.Append(CSUtilities.GetTime(dateOut));
				// CheckinStatusID and Display are both written as 0.
				checkInSQL.Append(",0,0,");
				checkInSQL.Append(CSGlobals.StationID);
				checkInSQL.Append(")");
				CSUtilities.IssueNonQuery(checkInSQL.ToString());
			}
			// The list is reloaded whether or not a check-in was added, which also clears the
			// selection.
			PopulateCheckOutTableFromDB();

			if(CSGlobals.IsMultiClub == true)
			{
				try
				{
					sql.Remove(0,sql.Length);
					sql.Append("Select * from Checkin Where DateIn = ");
					sql.Append(CSUtilities.GetDate(dtNow));
					sql.Append(" AND MemberID = ");
					sql.Append(_MemberID);
					sql.Append(" AND TimeIn = ");
					sql.Append(CSUtilities.GetTime(dtNow));
					// Sorting by CheckinID descending takes the newest row matching the member, in
					// date and in time, as the one just inserted.
					sql.Append(" Order by CheckinID DESC");
					DataSet ds = CSUtilities.GetDataSet("multi club checkin",sql.ToString());
					if(ds != null && ds.Tables[0].Rows.Count > 0)
					{
						sql.Remove(0,sql.Length);
						sql.Append("Insert into MultiClubCheckin (CheckinID,CurrentStatus,Description) Values(");
						sql.Append(ds.Tables[0].Rows[0]["CheckinID"]);
						sql.Append(",'P','PENDING')");
						CSUtilities.IssueNonQuery(sql.ToString());
					}
				}
				catch(Exception error)
				{
					// A failure in the multi-club step is dropped, so the check-in added above
					// remains.
					error.ToString();
					// do nothing
				}
			}
		}

		
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			frmSearchDialog frm = new frmSearchDialog();
			string textBoxValue = "Select a member";
			if(frm.ShowDialog(this) == DialogResult.OK)
			{
				// A confirmed search sets the member and shows the name as last name, first name
				// and card number in brackets.
				_MemberID = frm.MemberID;
				textBoxValue = frm.LastName + ", " + frm.FirstName;
				textBoxValue += " (" + frm.CardNumber + ")";
			}
			else
			{
				// Cancelling the search clears the member, so the reload below empties the list.
				_MemberID = 0;
			}
			
			txtMembersName.Text = textBoxValue;

			PopulateCheckOutTableFromDB();
		}

		private void btnEditCheckin_Click(object sender, System.EventArgs e)
		{
			if(_MemberID == 0)
			{
				MessageBox.Show("You must select a member");
				return;
			}
			// The index is -1 after every reload until a row is picked again.
			if(_CurrentSelectedIndex < 0)
			{
				MessageBox.Show("You must select a checkin to edit");
				return;
			}
			// Values entered in the picker change only this copy until it is stored back into the
			// array.
			_CurrentCheckinInfo = (CheckInInfo) _AllCheckInInfo[_CurrentSelectedIndex];
			frmDateTimePicker frm = new frmDateTimePicker(_CurrentCheckinInfo.DateIn,_CurrentCheckinInfo.DateOut);
			if(frm.ShowDialog(this) == DialogResult.OK)
			{
				_CurrentCheckinInfo.dateIn = CSUtilities.GetDate(frm.Date1);
				_CurrentCheckinInfo.timeIn = CSUtilities.GetTime(frm.Time1);
				_CurrentCheckinInfo.dateOut = CSUtilities.GetDate(frm.Date2);
				_CurrentCheckinInfo.timeOut = CSUtilities.GetTime(frm.Time2);

				// Equal in and out date and time are rejected with a message and nothing is saved.
				if(_CurrentCheckinInfo.dateIn == _CurrentCheckinInfo.dateOut &&
					_CurrentCheckinInfo.timeIn == _CurrentCheckinInfo.timeOut)
				{
					string message = "The check in and check out are the same time, this would void this check-in";
					message += "\nPlease delete the check in or edit the time";
					frmCSMessageBox messageBox = new frmCSMessageBox(message,3);
					messageBox.ShowDialog();
					return;
				}
				else
				{
					_AllCheckInInfo[_CurrentSelectedIndex] = _CurrentCheckinInfo;
					// The edited row is swapped in at the same position so the list stays aligned
					// with the array; when the list had only this row it is added back instead.
					lstCheckinData.Items.RemoveAt(_CurrentSelectedIndex);
					if(lstCheckinData.Items.Count == 0)
					{
						lstCheckinData.Items.Add(_CurrentCheckinInfo.GetListViewItem());
					}
					else
					{
						lstCheckinData.Items.Insert(_CurrentSelectedIndex,_CurrentCheckinInfo.GetListViewItem());
					}
					// The update also sets Display to 0 and targets the row by its CheckinID.
					StringBuilder sql = new StringBuilder("UPDATE Checkin SET DateIn = ",200);
					sql.Append(_CurrentCheckinInfo.dateIn);
					sql.Append(",TimeIn = ");
					sql.Append(_CurrentCheckinInfo.timeIn);
					sql.Append(",DateOut = ");
					sql.Append(_CurrentCheckinInfo.dateOut);
					sql.Append(",TimeOut = ");
					sql.Append(_CurrentCheckinInfo.timeOut);
					sql.Append(",Display = 0 Where CheckinID = ");
					sql.Append(_CurrentCheckinInfo.checkInID);
					CSUtilities.IssueNonQuery(sql.ToString());
				}
			}
		}

		private void GetSelectedItem()
		{
			
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			this.Dispose();
		}

		private void btnDeleteCheckin_Click(object sender, System.EventArgs e)
		{
			if(_CurrentSelectedIndex < 0)
			{
				MessageBox.Show("You must select a checkin from the list");
				return;
			}
			string deleteCommand = "Delete from Checkin where CheckinID = ";
			// The CheckinID is taken from the array entry at the picked index, which matches the
			// list row built from it.
			deleteCommand += _AllCheckInInfo[_CurrentSelectedIndex].checkInID.ToString();
			CSUtilities.IssueNonQuery(deleteCommand);
			// Reloading rebuilds the list and array from the table and resets the picked index to
			// -1.
			PopulateCheckOutTableFromDB();
		}
	}
}
