/*
 * Builds a guest check-in export for a chosen date range and prints it. btnRun_Click queries
 * GuestCheckin joined to the guest's Members row, the host member, the plan and the guest's
 * MemberDetails, and fills lstGuests with one row per check-in. btnPrint_Click later reads those
 * rows back by the COL_ indexes and hands each one to an rptGuestExport along with the ticked
 * fields. The list is the only state the two handlers share, so printing reflects the last run.
 * Both index sets must match the order set up in InitializeComponent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the guests checked in within a date range (GuestCheckin, the guest being the
	/// ProspectID row of Members) with their contact details, and prints them through rptGuestExport
	/// with the fields ticked in the list of fields.
	/// </summary>
	public class frmReportGuestExport : Form
	{
		// Order of the fields in clbFields.
		private const int FIELD_MEMBERSHIP = 0, FIELD_ADDRESS = 1, FIELD_DATES = 2, FIELD_CITY = 3,
			FIELD_STATE = 4, FIELD_ZIP = 5, FIELD_PHONE = 6, FIELD_EMAIL = 7;
		// Order of the columns in lstGuests.
		private const int COL_GUEST = 0, COL_MEMBER = 1, COL_MEMBERSHIP = 2, COL_DATE = 3, COL_TIME = 4,
			COL_ADDRESS = 5, COL_CITY = 6, COL_STATE = 7, COL_ZIP = 8, COL_PHONE = 9, COL_EMAIL = 10;

		private Label lblFrom;
		private DateTimePicker dtpFrom;
		private Label lblTo;
		private DateTimePicker dtpTo;
		private CSButton btnRun;
		private CheckedListBox clbFields;
		private ListView lstGuests;
		private CSButton btnPrint;
		private CSButton btnDone;

		public frmReportGuestExport()
		{
			InitializeComponent();
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			lstGuests.Items.Clear();
			// Both picker dates pass through CSUtilities.GetDate, and the >= and <= tests make the
			// range inclusive at both ends. Only the guest join is INNER, so a check-in with no
			// host, plan or details row still appears with those columns empty.
			DataSet ds = CSUtilities.GetDataSet("guest export",
				"SELECT GuestCheckin.DateIn, GuestCheckin.TimeIn, Guest.FirstName, Guest.LastName, Host.FirstName AS HostFirstName, Host.LastName AS HostLastName," +
				" MembershipPlan.Name, MemberDetails.Address1, MemberDetails.City, MemberDetails.State, MemberDetails.Zip, MemberDetails.HomePhone, MemberDetails.Email" +
				" FROM (((GuestCheckin INNER JOIN Members AS Guest ON GuestCheckin.ProspectID = Guest.MemberID)" +
				" LEFT JOIN Members AS Host ON GuestCheckin.MemberID = Host.MemberID)" +
				" LEFT JOIN MembershipPlan ON GuestCheckin.MembershipID = MembershipPlan.PlanID)" +
				" LEFT JOIN MemberDetails ON GuestCheckin.ProspectID = MemberDetails.MemberID" +
				" WHERE GuestCheckin.DateIn >= ? AND GuestCheckin.DateIn <= ?" +
				" ORDER BY Guest.LastName, Guest.FirstName, GuestCheckin.DateIn",
				CSUtilities.GetDate(dtpFrom.Value), CSUtilities.GetDate(dtpTo.Value));
			// A null DataSet leaves the list cleared and shows no message.
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// Eleven slots, one per COL_ constant. ListViewItem takes slot 0 as its text and
				// the rest as subitems, so SubItems[COL_x] reads slot x back in btnPrint_Click.
				string[] values = new string[11];
				values[COL_GUEST] = row["LastName"].ToString() + ", " + row["FirstName"].ToString();
				// A DBNull field gives an empty string, so a check-in without a host shows just ",
				// ".
				values[COL_MEMBER] = row["HostLastName"].ToString() + ", " + row["HostFirstName"].ToString();
				values[COL_MEMBERSHIP] = row["Name"].ToString();
				values[COL_DATE] = CSUtilities.FormatDate(row["DateIn"].ToString());
				values[COL_TIME] = CSUtilities.FormatTime(row["TimeIn"].ToString());
				values[COL_ADDRESS] = row["Address1"].ToString();
				values[COL_CITY] = row["City"].ToString();
				values[COL_STATE] = row["State"].ToString();
				values[COL_ZIP] = row["Zip"].ToString();
				values[COL_PHONE] = row["HomePhone"].ToString();
				values[COL_EMAIL] = row["Email"].ToString();
				lstGuests.Items.Add(new ListViewItem(values));
			}
			if (lstGuests.Items.Count == 0)
				MessageBox.Show("No guests checked in between these dates");
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintEngine pe = new PrintEngine(null, null);
			// Each row becomes its own rptGuestExport. AddGuest is called only after every value
			// and flag is set, then the object is queued. With an empty list nothing is queued
			// before Print.
			foreach (ListViewItem item in lstGuests.Items)
			{
				rptGuestExport guest = new rptGuestExport();
				guest._GuestsName = item.SubItems[COL_GUEST].Text;
				guest._MembersName = item.SubItems[COL_MEMBER].Text;
				guest._MembershipPlan = item.SubItems[COL_MEMBERSHIP].Text;
				guest._DateIn = item.SubItems[COL_DATE].Text;
				guest._TimeIn = item.SubItems[COL_TIME].Text;
				guest._Address = item.SubItems[COL_ADDRESS].Text;
				guest._City = item.SubItems[COL_CITY].Text;
				guest._State = item.SubItems[COL_STATE].Text;
				guest._Zip = item.SubItems[COL_ZIP].Text;
				guest._HomePhone = item.SubItems[COL_PHONE].Text;
				guest._Email = item.SubItems[COL_EMAIL].Text;
				// The FIELD_ indexes select items of clbFields, whose order comes from the
				// AddRange in InitializeComponent; every item starts checked.
				guest._ShowMembership = clbFields.GetItemChecked(FIELD_MEMBERSHIP);
				guest._ShowAddress = clbFields.GetItemChecked(FIELD_ADDRESS);
				guest._ShowDates = clbFields.GetItemChecked(FIELD_DATES);
				guest._ShowCity = clbFields.GetItemChecked(FIELD_CITY);
				guest._ShowState = clbFields.GetItemChecked(FIELD_STATE);
				guest._ShowZip = clbFields.GetItemChecked(FIELD_ZIP);
				guest._ShowPhone = clbFields.GetItemChecked(FIELD_PHONE);
				guest._ShowEmail = clbFields.GetItemChecked(FIELD_EMAIL);
				guest.AddGuest();
				pe.AddPrintObject(guest);
			}
			pe.Print();
		}

		private void InitializeComponent()
		{
			this.lblFrom = new Label();
			this.dtpFrom = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpTo = new DateTimePicker();
			this.btnRun = new CSButton();
			this.clbFields = new CheckedListBox();
			this.lstGuests = new ListView();
			this.btnPrint = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblFrom / dtpFrom / lblTo / dtpTo
			// 
			this.lblFrom.Location = new Point(8, 20);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(48, 20);
			this.lblFrom.Text = "From";
			this.lblFrom.TextAlign = ContentAlignment.MiddleRight;
			this.dtpFrom.Format = DateTimePickerFormat.Short;
			this.dtpFrom.Location = new Point(64, 20);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new Size(112, 20);
			this.dtpFrom.TabIndex = 0;
			this.lblTo.Location = new Point(184, 20);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(32, 20);
			this.lblTo.Text = "To";
			this.lblTo.TextAlign = ContentAlignment.MiddleRight;
			this.dtpTo.Format = DateTimePickerFormat.Short;
			this.dtpTo.Location = new Point(224, 20);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new Size(112, 20);
			this.dtpTo.TabIndex = 1;
			// 
			// btnRun
			// 
			this.btnRun.Location = new Point(360, 12);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new Size(120, 36);
			this.btnRun.TabIndex = 2;
			this.btnRun.Text = "Run Report";
			this.btnRun.Click += new EventHandler(this.btnRun_Click);
			// 
			// clbFields
			// 
			this.clbFields.CheckOnClick = true;
			this.clbFields.Items.AddRange(new object[] { "Membership", "Address", "Check-in Date", "City", "State", "Zip", "Phone", "Email" });
			this.clbFields.Location = new Point(8, 60);
			this.clbFields.Name = "clbFields";
			this.clbFields.Size = new Size(144, 140);
			this.clbFields.TabIndex = 3;
			for (int i = 0; i < this.clbFields.Items.Count; i++)
				this.clbFields.SetItemChecked(i, true);
			// 
			// lstGuests
			// 
			string[] columns = { "Guest", "Member", "Membership", "Date In", "Time In", "Address", "City", "State", "Zip", "Phone", "Email" };
			foreach (string column in columns)
				this.lstGuests.Columns.Add(column, 100);
			this.lstGuests.FullRowSelect = true;
			this.lstGuests.GridLines = true;
			this.lstGuests.Location = new Point(160, 60);
			this.lstGuests.Name = "lstGuests";
			this.lstGuests.Size = new Size(752, 400);
			this.lstGuests.TabIndex = 4;
			this.lstGuests.View = View.Details;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new Point(656, 470);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(120, 40);
			this.btnPrint.TabIndex = 5;
			this.btnPrint.Text = "Print Report";
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = DialogResult.Cancel;
			this.btnDone.Location = new Point(792, 470);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(120, 40);
			this.btnDone.TabIndex = 6;
			this.btnDone.Text = "Done";
			// 
			// frmReportGuestExport
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(920, 520);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.dtpFrom);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.dtpTo);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.clbFields);
			this.Controls.Add(this.lstGuests);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDone);
			this.Name = "frmReportGuestExport";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Guest Export";
			this.ResumeLayout(false);
		}
	}
}
