/*
 * Builds a check-in report. The constructor and the Refresh button run PopulateControls, which
 * shows the member/date dialog, the plan dialog and, when several clubs are set up, a club dialog.
 * It then builds two SQL queries from those choices, first against Checkin and then GuestCheckin,
 * and fills lstToday with one row per record, with guest rows tinted aqua. Export Data gets a .csv
 * path through GetFileName, keeps it in _FileName and writes the list rows as comma-separated
 * lines. View Data opens that kept path, so an export must come first. Clicking a column header
 * passes the column and direction to lvwColumnSorter and re-sorts the list.
 */
using frmSelectClub = ElreRia.ChooseClub;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObdaVel
{
	/// <summary>
	/// Summary description for frmCheckin.
	/// </summary>
	public class frmCheckin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Indexes into both the row array built in PopulateControls and each item's SubItems
		/// during export; they must match the order columns are added to lstToday in
		/// InitializeComponent (Name, Membership Plan, Date, Time In, Time Out).
		/// </summary>
		private static int COLUMN_MEMBER_NAME = 0;
		private static int COLUMN_MEMBERSHIP = 1;
		private static int COLUMN_DATE_IN = 2;
		private static int COLUMN_TIME_IN = 3;
		private static int COLUMN_TIME_OUT = 4;

		private System.Windows.Forms.ListView lstToday;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ColumnHeader colTimeIn;
		private System.Windows.Forms.ColumnHeader colTimeOut;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnViewData;
		private System.Windows.Forms.TextBox txtTodaysCheckins;
		private System.Windows.Forms.Label lblCheckins;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private ListViewColumnSorter lvwColumnSorter;
		/// <summary>
		/// Holds the result of the most recent query; after PopulateControls it holds the guest
		/// query result, since the member result is replaced.
		/// </summary>
		private DataSet _CheckinDS;
		private System.Windows.Forms.Label lblMember;
		private System.Windows.Forms.TextBox txtMember;
		private System.Windows.Forms.Label lblMembershipPlan;
		private System.Windows.Forms.TextBox txtMembershipPlan;
		private System.Windows.Forms.ColumnHeader colMembershipPlan;
		private System.Windows.Forms.Label lblGuests;
		private System.Windows.Forms.Button btnRefreshReport;

		/// <summary>
		/// Path from the last accepted save dialog; null until then, and checked by
		/// btnViewData_Click before opening.
		/// </summary>
		private string _FileName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCheckin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs the selection dialogs and both queries during construction, so the dialogs
			// appear before this form is shown; the sorter is assigned only after the list is
			// filled.
			PopulateControls();
			lvwColumnSorter = new ListViewColumnSorter();
			// Assign the ListViewItemSorter property to the ListViewColumnSorter  
			// class.
			this.lstToday.ListViewItemSorter = lvwColumnSorter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckin));
			this.lstToday = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colMembershipPlan = new System.Windows.Forms.ColumnHeader();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colTimeIn = new System.Windows.Forms.ColumnHeader();
			this.colTimeOut = new System.Windows.Forms.ColumnHeader();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnViewData = new System.Windows.Forms.Button();
			this.txtTodaysCheckins = new System.Windows.Forms.TextBox();
			this.lblCheckins = new System.Windows.Forms.Label();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.lblMember = new System.Windows.Forms.Label();
			this.txtMember = new System.Windows.Forms.TextBox();
			this.lblMembershipPlan = new System.Windows.Forms.Label();
			this.txtMembershipPlan = new System.Windows.Forms.TextBox();
			this.lblGuests = new System.Windows.Forms.Label();
			this.btnRefreshReport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstToday
			// 
			this.lstToday.BackColor = System.Drawing.Color.White;
			this.lstToday.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colName,
																						this.colMembershipPlan,
																						this.colDate,
																						this.colTimeIn,
																						this.colTimeOut});
			this.lstToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstToday.FullRowSelect = true;
			this.lstToday.GridLines = true;
			this.lstToday.Location = new System.Drawing.Point(12, 61);
			this.lstToday.Name = "lstToday";
			this.lstToday.Size = new System.Drawing.Size(1144, 456);
			this.lstToday.TabIndex = 0;
			this.lstToday.UseCompatibleStateImageBehavior = false;
			this.lstToday.View = System.Windows.Forms.View.Details;
			this.lstToday.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstToday_ColumnClick);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 360;
			// 
			// colMembershipPlan
			// 
			this.colMembershipPlan.Text = "Membership Plan";
			this.colMembershipPlan.Width = 390;
			// 
			// colDate
			// 
			this.colDate.Text = "Date";
			this.colDate.Width = 130;
			// 
			// colTimeIn
			// 
			this.colTimeIn.Text = "Time In";
			this.colTimeIn.Width = 130;
			// 
			// colTimeOut
			// 
			this.colTimeOut.Text = "Time Out";
			this.colTimeOut.Width = 130;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(438, 523);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(114, 65);
			this.btnExport.TabIndex = 3;
			this.btnExport.Text = "Export Data";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnViewData
			// 
			this.btnViewData.Location = new System.Drawing.Point(578, 523);
			this.btnViewData.Name = "btnViewData";
			this.btnViewData.Size = new System.Drawing.Size(113, 62);
			this.btnViewData.TabIndex = 4;
			this.btnViewData.Text = "View Data";
			this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
			// 
			// txtTodaysCheckins
			// 
			this.txtTodaysCheckins.BackColor = System.Drawing.Color.White;
			this.txtTodaysCheckins.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTodaysCheckins.Location = new System.Drawing.Point(361, 33);
			this.txtTodaysCheckins.Name = "txtTodaysCheckins";
			this.txtTodaysCheckins.Size = new System.Drawing.Size(73, 23);
			this.txtTodaysCheckins.TabIndex = 5;
			// 
			// lblCheckins
			// 
			this.lblCheckins.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCheckins.Location = new System.Drawing.Point(295, 7);
			this.lblCheckins.Name = "lblCheckins";
			this.lblCheckins.Size = new System.Drawing.Size(200, 21);
			this.lblCheckins.TabIndex = 6;
			this.lblCheckins.Text = "CHECK-INS";
			this.lblCheckins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMember
			// 
			this.lblMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMember.Location = new System.Drawing.Point(49, 523);
			this.lblMember.Name = "lblMember";
			this.lblMember.Size = new System.Drawing.Size(93, 21);
			this.lblMember.TabIndex = 13;
			this.lblMember.Text = "Member";
			this.lblMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMember
			// 
			this.txtMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMember.Location = new System.Drawing.Point(155, 523);
			this.txtMember.Name = "txtMember";
			this.txtMember.Size = new System.Drawing.Size(247, 22);
			this.txtMember.TabIndex = 14;
			// 
			// lblMembershipPlan
			// 
			this.lblMembershipPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMembershipPlan.Location = new System.Drawing.Point(20, 564);
			this.lblMembershipPlan.Name = "lblMembershipPlan";
			this.lblMembershipPlan.Size = new System.Drawing.Size(122, 21);
			this.lblMembershipPlan.TabIndex = 15;
			this.lblMembershipPlan.Text = "Membership Plan";
			this.lblMembershipPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMembershipPlan
			// 
			this.txtMembershipPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMembershipPlan.Location = new System.Drawing.Point(155, 564);
			this.txtMembershipPlan.Name = "txtMembershipPlan";
			this.txtMembershipPlan.Size = new System.Drawing.Size(247, 22);
			this.txtMembershipPlan.TabIndex = 16;
			// 
			// lblGuests
			// 
			this.lblGuests.AutoSize = true;
			this.lblGuests.BackColor = System.Drawing.Color.Aqua;
			this.lblGuests.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGuests.ForeColor = System.Drawing.Color.Black;
			this.lblGuests.Location = new System.Drawing.Point(35, 35);
			this.lblGuests.Name = "lblGuests";
			this.lblGuests.Size = new System.Drawing.Size(177, 16);
			this.lblGuests.TabIndex = 17;
			this.lblGuests.Text = "Rows in this color are guests";
			// 
			// btnRefreshReport
			// 
			this.btnRefreshReport.Location = new System.Drawing.Point(720, 525);
			this.btnRefreshReport.Name = "btnRefreshReport";
			this.btnRefreshReport.Size = new System.Drawing.Size(112, 63);
			this.btnRefreshReport.TabIndex = 18;
			this.btnRefreshReport.Text = "Refresh Report";
			this.btnRefreshReport.Click += new System.EventHandler(this.btnRefreshReport_Click);
			// 
			// frmCheckin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1194, 755);
			this.Controls.Add(this.btnRefreshReport);
			this.Controls.Add(this.lblGuests);
			this.Controls.Add(this.txtMembershipPlan);
			this.Controls.Add(this.lblMembershipPlan);
			this.Controls.Add(this.txtMember);
			this.Controls.Add(this.lblMember);
			this.Controls.Add(this.lblCheckins);
			this.Controls.Add(this.txtTodaysCheckins);
			this.Controls.Add(this.btnViewData);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.lstToday);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCheckin";
			this.Text = "Checkin Report";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Turns a selection ID string into a number for the SQL text; long.TryParse leaves 0 when
		/// parsing fails, so "42" gives 42 while "abc" or null gives 0.
		/// </summary>
		private static long SqlNumber(string value)
		{
			long number;
			long.TryParse(value, out number);
			return number;
		}

		private void PopulateControls()
		{
			frmChooseMemberAndDate chooseMemberAndDate = new frmChooseMemberAndDate();
			// DialogResult isn't checked here; the selections are read however each dialog was
			// closed.
			chooseMemberAndDate.ShowDialog();

			frmChooseMembershipPlan chooseMembershipPlan = new frmChooseMembershipPlan();
			chooseMembershipPlan.ShowDialog();

			// 0 means no club filter; the club dialog is shown only when CSGlobals.IsMultiClub is
			// set.
			int selectedClubID = 0;
			if(CSGlobals.IsMultiClub)
			{
				frmSelectClub sc = new frmSelectClub();
				sc.ShowDialog();
				selectedClubID = sc.ClubID;
			}

			txtMember.Text = chooseMemberAndDate.SelectedMemberName;

			int memberID = 0;
			string memberName = "";
			string dateIn = "";
			string timeIn = "";
			string timeOut = "";
			string membershipPlan = "";
			// One array is refilled for every record; each ListViewItem builds its own subitems
			// from the strings when it is constructed, so refilling does not change earlier rows.
			string[] row = new string[ 5 ];
			int numRows = 0;
			// Once set, each row shows the chosen plan name instead of looking up the plan per
			// record.
			bool isSpecificPlan = false;

			// Clearing first lets Refresh Report rebuild the list rather than append to it.
			lstToday.Items.Clear();
			StringBuilder preparedStatement = new StringBuilder();
			preparedStatement.Append("Select * from Checkin where DateIn >= ");
			preparedStatement.Append(CSUtilities.GetDate(chooseMemberAndDate.SelectedStartDate));
			preparedStatement.Append(" AND DateIn <= ");
			preparedStatement.Append(CSUtilities.GetDate(chooseMemberAndDate.SelectedEndDate));

			// A plan ID of "0" means all plans, so no PlanID clause is added. Example: plan "7",
			// member "0" and club 0 give a query with the two DateIn bounds and PlanID = 7 only.
			if(chooseMembershipPlan.SelectedPlanID.CompareTo("0") != 0)
			{
				preparedStatement.Append(" AND PlanID = ");
				preparedStatement.Append(SqlNumber(chooseMembershipPlan.SelectedPlanID));
				isSpecificPlan = true;
				membershipPlan = chooseMembershipPlan.SelectedPlanName;
				txtMembershipPlan.Text = membershipPlan;
			}
			else
			{
				membershipPlan = "ALL PLANS";
				txtMembershipPlan.Text = "ALL PLANS";
			}

			if(chooseMemberAndDate.SelectedMemberID != "0")
			{
				preparedStatement.Append(" AND MemberID = ");
				preparedStatement.Append(SqlNumber(chooseMemberAndDate.SelectedMemberID));
			}

			if(selectedClubID != 0)			
			{
				preparedStatement.Append(" AND ClubID = ");
				preparedStatement.Append(selectedClubID);
			}


			_CheckinDS = CSDatabase.GetDataSet("checkin report", preparedStatement.ToString());
			// The null check covers a failed query; Tables[0] is assumed to exist whenever the
			// DataSet is not null.
			if(_CheckinDS != null &&  _CheckinDS.Tables[0].Rows.Count > 0)
			{
				for(int i = 0; i < _CheckinDS.Tables[0].Rows.Count; i++)
				{
					// Unboxing cast: MemberID must hold an int, otherwise the cast throws and the
					// rest of the report is not built.
					memberID = (int)_CheckinDS.Tables[0].Rows[i]["MemberID"];
					memberName = CSUtilities.GetMembersName(memberID);
					dateIn = CSUtilities.FormatDate(_CheckinDS.Tables[0].Rows[i]["DateIn"].ToString());
					timeIn = CSUtilities.FormatTime(_CheckinDS.Tables[0].Rows[i]["TimeIn"].ToString());
					timeOut = CSUtilities.FormatTime(_CheckinDS.Tables[0].Rows[i]["TimeOut"].ToString());

					row[COLUMN_MEMBER_NAME] = memberName;
					if(isSpecificPlan)
						row[COLUMN_MEMBERSHIP] = membershipPlan;
					else
						row[COLUMN_MEMBERSHIP] = CSUtilities.GetMembershipPlan(_CheckinDS.Tables[0].Rows[i]["PlanID"].ToString());
					row[COLUMN_DATE_IN] = dateIn;
					row[COLUMN_TIME_IN] = timeIn;
					row[COLUMN_TIME_OUT] = timeOut;
					
					ListViewItem item = new ListViewItem(row);
					lstToday.Items.Add(item);

					numRows++;
				}
			}

			//Build Guest Query
			preparedStatement.Remove(0, preparedStatement.Length);
			// The builder was just emptied so the guest query starts fresh; it reuses the date
			// range and member filter, filters plans on MembershipID, and has no club clause.
			preparedStatement.Append("Select * from GuestCheckin Where DateIn >= ");
			preparedStatement.Append(CSUtilities.GetDate(chooseMemberAndDate.SelectedStartDate));
			preparedStatement.Append(" AND DateIn <= ");
			preparedStatement.Append(CSUtilities.GetDate(chooseMemberAndDate.SelectedEndDate));

			if(chooseMembershipPlan.SelectedPlanID.CompareTo("0") != 0)
			{
				preparedStatement.Append(" AND MembershipID = ");
				preparedStatement.Append(SqlNumber(chooseMembershipPlan.SelectedPlanID));
				isSpecificPlan = true;
				membershipPlan = chooseMembershipPlan.SelectedPlanName;
				txtMembershipPlan.Text = membershipPlan;
			}

			if(chooseMemberAndDate.SelectedMemberID != "0")
			{
				preparedStatement.Append(" AND MemberID = ");
				preparedStatement.Append(SqlNumber(chooseMemberAndDate.SelectedMemberID));
			}
			//END Build Guest


			_CheckinDS = CSDatabase.GetDataSet("checkin report", preparedStatement.ToString());
			if(_CheckinDS != null &&  _CheckinDS.Tables[0].Rows.Count > 0)
			{
				for(int i = 0; i < _CheckinDS.Tables[0].Rows.Count; i++)
				{
					// Guest rows take their ID from ProspectID and pass it to the same name lookup
					// used for members.
					memberID = (int)_CheckinDS.Tables[0].Rows[i]["ProspectID"];
					memberName = CSUtilities.GetMembersName(memberID);
					dateIn = CSUtilities.FormatDate(_CheckinDS.Tables[0].Rows[i]["DateIn"].ToString());
					timeIn = CSUtilities.FormatTime(_CheckinDS.Tables[0].Rows[i]["TimeIn"].ToString());
					timeOut = CSUtilities.FormatTime(_CheckinDS.Tables[0].Rows[i]["TimeOut"].ToString());

					row[COLUMN_MEMBER_NAME] = memberName;
					if(isSpecificPlan)
						row[COLUMN_MEMBERSHIP] = membershipPlan;
					else
						row[COLUMN_MEMBERSHIP] = CSUtilities.GetMembershipPlan(_CheckinDS.Tables[0].Rows[i]["MembershipID"].ToString());
					row[COLUMN_DATE_IN] = dateIn;
					row[COLUMN_TIME_IN] = timeIn;
					row[COLUMN_TIME_OUT] = timeOut;
					
					ListViewItem item = new ListViewItem(row);
					// Aqua matches the lblGuests legend so guests stand out from member rows.
					item.BackColor = Color.Aqua;
					item.ForeColor = Color.Black;
					lstToday.Items.Add(item);

					numRows++;
				}
			}

			// Counts member and guest rows together; shows 0 when both queries return nothing.
			txtTodaysCheckins.Text = numRows.ToString();

		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			// Nothing is written when the save dialog is cancelled or its path is rejected.
			if(GetFileName())
			{
				this.Cursor = Cursors.WaitCursor;
				StringBuilder sb = new StringBuilder();
				sb.Append("Members Name,Membership Plan,Date In,Time In,Time Out");
				
				try
				{
					// The using block closes the file even when a write throws.
					using(StreamWriter sw = new StreamWriter(_FileName))
					{
						sw.WriteLine(sb.ToString());
						
						string memberName = "";
						for(int i = 0; i < lstToday.Items.Count; i++)
						{
							memberName = lstToday.Items[i].Text;
							// Names and plans lose their commas so the plain comma split of each
							// line keeps five fields; other columns are written unchanged.
							memberName = memberName.Replace(","," ");

							// sb first holds the header, then is cleared and reused for each data
							// line.
							sb.Remove(0, sb.Length);
							sb.Append(memberName);
							sb.Append("," + lstToday.Items[i].SubItems[COLUMN_MEMBERSHIP].Text.Replace(","," "));
							sb.Append("," + lstToday.Items[i].SubItems[COLUMN_DATE_IN].Text +
								"," + lstToday.Items[i].SubItems[COLUMN_TIME_IN].Text +
								"," + lstToday.Items[i].SubItems[COLUMN_TIME_OUT].Text);
							
							sw.WriteLine(sb.ToString());
						}
					}
				}
				catch(Exception ex)
				{
					// The error is shown and the method continues past the catch, so
					// ExportComplete is still called with the path.
					this.Cursor = Cursors.Default;
					MessageBox.Show(ex.Message);
				}
				this.Cursor = Cursors.Default;

				CSUtilities.ExportComplete(_FileName);
			}
		}

		/// <summary>
		/// Returns false when the dialog is cancelled or FileName is empty or short,
		/// so nothing is written.
		/// </summary>
		private bool GetFileName()
		{			
			saveFileDialog.DefaultExt=".csv";
			saveFileDialog.Filter="Comma Separated Value(.csv)|*.csv";
			saveFileDialog.InitialDirectory = @"C:\elreria\reports";
			if(saveFileDialog.ShowDialog() != DialogResult.OK)
				return false;

			_FileName = saveFileDialog.FileName;
			// Paths of three characters or fewer return false, though _FileName has already been
			// assigned above.
			if(!(_FileName.Length > 3))
				return false;

			return true;
		}

		private void btnViewData_Click(object sender, System.EventArgs e)
		{
			// _FileName is set only by GetFileName, so this passes only after a save dialog was
			// accepted at least once; the file itself is not checked for existence.
			if(_FileName == null || _FileName.Length < 3)
			{
				MessageBox.Show("You must export the data prior to viewing");
			}
			else
				CSUtilities.OpenWithDesktop(_FileName);
		}

		/// <summary>
		/// Clicking the sorted column flips its order, and clicking any other column sorts it
		/// ascending; lstToday.Sort compares through lvwColumnSorter, assigned as
		/// ListViewItemSorter in the constructor.
		/// </summary>
		private void lstToday_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{		
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			
			// Perform the sort with these new sort options.
			this.lstToday.Sort();
		}

		/// <summary>
		/// Reruns the whole flow, so every selection dialog is shown again and the list and count
		/// are rebuilt from fresh queries.
		/// </summary>
		private void btnRefreshReport_Click(object sender, System.EventArgs e)
		{
			PopulateControls();
		}
	}
}
