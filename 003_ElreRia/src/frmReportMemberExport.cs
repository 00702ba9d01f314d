/*
 * Builds an export of every member not marked Deleted or Prospect, and prints it. btnRun_Click
 * reads each member with the details, primary membership and plan left-joined, and fills
 * lstMembers in COL_ order. btnPrint_Click copies every row into an rptMemberExport with a show
 * flag per field taken from clbFields. clbFields is built from the same column titles minus the
 * first, which is what lets IsFieldShown map a column to a field by subtracting one.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the members (not deleted, not prospects) with their primary membership and contact
	/// details, and prints them through rptMemberExport with the fields ticked in the list of fields.
	/// </summary>
	public class frmReportMemberExport : Form
	{
		// Order of the columns in lstMembers; the fields of clbFields follow the columns from
		// COL_MEMBERSHIP on, so field i is column i + 1.
		private const int COL_NAME = 0, COL_MEMBERSHIP = 1, COL_EXPIRATION = 2, COL_ADDRESS_ONE = 3, COL_ADDRESS_TWO = 4,
			COL_CITY = 5, COL_STATE = 6, COL_ZIP = 7, COL_PHONE = 8, COL_EMAIL = 9, COL_WORK_PHONE = 10,
			COL_CELL_PHONE = 11, COL_MEMBER_SINCE = 12, COL_DATE_OF_BIRTH = 13;

		private CSButton btnRun;
		private CheckedListBox clbFields;
		private ListView lstMembers;
		private CSButton btnPrint;
		private CSButton btnDone;

		public frmReportMemberExport()
		{
			InitializeComponent();
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			lstMembers.Items.Clear();
			// The left joins keep members lacking a MemberDetails row or a primary membership,
			// with those columns blank. Rows come ordered by last name, then first name.
			DataSet ds = CSUtilities.GetDataSet("member export",
				"SELECT Members.FirstName, Members.LastName, Members.CardNumber, MembershipPlan.Name, Memberships.ExpirationDate," +
				" MemberDetails.Address1, MemberDetails.Address2, MemberDetails.City, MemberDetails.State, MemberDetails.Zip," +
				" MemberDetails.HomePhone, MemberDetails.Email, MemberDetails.WorkPhone, MemberDetails.CellPhone, MemberDetails.DateJoined, MemberDetails.DOB" +
				" FROM ((Members LEFT JOIN MemberDetails ON Members.MemberID = MemberDetails.MemberID)" +
				" LEFT JOIN Memberships ON Members.PrimaryMembership = Memberships.MembershipID)" +
				" LEFT JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID" +
				" WHERE Members.Deleted = 0 AND Members.Prospect = 0 ORDER BY Members.LastName, Members.FirstName");
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// Fourteen slots, COL_NAME through COL_DATE_OF_BIRTH. Slot 0 becomes the item text
				// and the rest become subitems, so SubItems indexes equal the COL_ values.
				string[] values = new string[14];
				// Shown as LastName, FirstName (CardNumber); missing parts become empty strings.
				values[COL_NAME] = row["LastName"].ToString() + ", " + row["FirstName"].ToString() + " (" + row["CardNumber"].ToString() + ")";
				values[COL_MEMBERSHIP] = row["Name"].ToString();
				// The three date columns go through FormatDate on the raw string; a missing date
				// reaches it as an empty string.
				values[COL_EXPIRATION] = CSUtilities.FormatDate(row["ExpirationDate"].ToString());
				values[COL_ADDRESS_ONE] = row["Address1"].ToString();
				values[COL_ADDRESS_TWO] = row["Address2"].ToString();
				values[COL_CITY] = row["City"].ToString();
				values[COL_STATE] = row["State"].ToString();
				values[COL_ZIP] = row["Zip"].ToString();
				values[COL_PHONE] = row["HomePhone"].ToString();
				values[COL_EMAIL] = row["Email"].ToString();
				values[COL_WORK_PHONE] = row["WorkPhone"].ToString();
				values[COL_CELL_PHONE] = row["CellPhone"].ToString();
				values[COL_MEMBER_SINCE] = CSUtilities.FormatDate(row["DateJoined"].ToString());
				values[COL_DATE_OF_BIRTH] = CSUtilities.FormatDate(row["DOB"].ToString());
				lstMembers.Items.Add(new ListViewItem(values));
			}
			if (lstMembers.Items.Count == 0)
				MessageBox.Show("No members found");
		}

		/// <summary>
		/// clbFields holds columns 1 to 13 as items 0 to 12, so the column must be at least
		/// COL_MEMBERSHIP; COL_NAME would ask for item -1. Example: COL_CITY, 5, reads item 4,
		/// titled City.
		/// </summary>
		private bool IsFieldShown(int column)
		{
			return clbFields.GetItemChecked(column - 1);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintEngine pe = new PrintEngine(null, null);
			// One rptMemberExport per listed row, filled and flagged before AddMember and
			// AddPrintObject are called. The list from the last run is what prints.
			foreach (ListViewItem item in lstMembers.Items)
			{
				rptMemberExport member = new rptMemberExport();
				member._MembersName = item.SubItems[COL_NAME].Text;
				member._Membership = item.SubItems[COL_MEMBERSHIP].Text;
				member._Expiration = item.SubItems[COL_EXPIRATION].Text;
				member._AddressOne = item.SubItems[COL_ADDRESS_ONE].Text;
				member._AddressTwo = item.SubItems[COL_ADDRESS_TWO].Text;
				member._City = item.SubItems[COL_CITY].Text;
				member._State = item.SubItems[COL_STATE].Text;
				member._Zip = item.SubItems[COL_ZIP].Text;
				member._Phone = item.SubItems[COL_PHONE].Text;
				member._Email = item.SubItems[COL_EMAIL].Text;
				member._WorkPhone = item.SubItems[COL_WORK_PHONE].Text;
				member._CellPhone = item.SubItems[COL_CELL_PHONE].Text;
				member._MemberSince = item.SubItems[COL_MEMBER_SINCE].Text;
				member._MemberDateOfBirth = item.SubItems[COL_DATE_OF_BIRTH].Text;
				member._ShowMembership = IsFieldShown(COL_MEMBERSHIP);
				member._ShowExpiration = IsFieldShown(COL_EXPIRATION);
				member._ShowAddressOne = IsFieldShown(COL_ADDRESS_ONE);
				member._ShowAddressTwo = IsFieldShown(COL_ADDRESS_TWO);
				member._ShowCity = IsFieldShown(COL_CITY);
				member._ShowState = IsFieldShown(COL_STATE);
				member._ShowZip = IsFieldShown(COL_ZIP);
				member._ShowPhone = IsFieldShown(COL_PHONE);
				member._ShowEmail = IsFieldShown(COL_EMAIL);
				member._ShowWorkPhone = IsFieldShown(COL_WORK_PHONE);
				member._ShowCellPhone = IsFieldShown(COL_CELL_PHONE);
				member._ShowMemberSince = IsFieldShown(COL_MEMBER_SINCE);
				member._ShowMemberDateOfBirth = IsFieldShown(COL_DATE_OF_BIRTH);
				member.AddMember();
				pe.AddPrintObject(member);
			}
			pe.Print();
		}

		/// <summary>
		/// The columns array drives both the lstMembers headers and the clbFields items (from index
		/// 1, each checked), so reordering it changes the column and field mapping together.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRun = new CSButton();
			this.clbFields = new CheckedListBox();
			this.lstMembers = new ListView();
			this.btnPrint = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			string[] columns = { "Member", "Membership", "Expiration", "Address 1", "Address 2", "City", "State", "Zip",
				"Phone", "Email", "Work Phone", "Cell Phone", "Member Since", "Date Of Birth" };
			// 
			// btnRun
			// 
			this.btnRun.Location = new Point(8, 12);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new Size(120, 36);
			this.btnRun.TabIndex = 0;
			this.btnRun.Text = "Run Report";
			this.btnRun.Click += new EventHandler(this.btnRun_Click);
			// 
			// clbFields
			// 
			this.clbFields.CheckOnClick = true;
			for (int i = 1; i < columns.Length; i++)
				this.clbFields.Items.Add(columns[i], true);
			this.clbFields.Location = new Point(8, 60);
			this.clbFields.Name = "clbFields";
			this.clbFields.Size = new Size(144, 230);
			this.clbFields.TabIndex = 1;
			// 
			// lstMembers
			// 
			foreach (string column in columns)
				this.lstMembers.Columns.Add(column, 100);
			this.lstMembers.Columns[COL_NAME].Width = 200;
			this.lstMembers.FullRowSelect = true;
			this.lstMembers.GridLines = true;
			this.lstMembers.Location = new Point(160, 60);
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.Size = new Size(752, 400);
			this.lstMembers.TabIndex = 2;
			this.lstMembers.View = View.Details;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new Point(656, 470);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(120, 40);
			this.btnPrint.TabIndex = 3;
			this.btnPrint.Text = "Print Report";
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = DialogResult.Cancel;
			this.btnDone.Location = new Point(792, 470);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(120, 40);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			// 
			// frmReportMemberExport
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(920, 520);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.clbFields);
			this.Controls.Add(this.lstMembers);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDone);
			this.Name = "frmReportMemberExport";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Member Export";
			this.ResumeLayout(false);
		}
	}
}
