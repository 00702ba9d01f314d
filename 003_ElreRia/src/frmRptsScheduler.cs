/*
 * Offers a tree of scheduler reports under three headings, fills a list with the chosen report's
 * rows from the database and prints that list. PopulateTree gives each heading Tag 0 and each
 * report a Tag counted from 1. treeReports_AfterSelect copies the Tag into _SelectedSubNode, and
 * btnRunReport_Click checks that value before it runs. The query, the columns and the row layout
 * are all chosen by the position of the heading. Run has to come before Print, because Print sends
 * the list's current headers and rows to the printer.
 */
namespace ElreRia
{
	#region	USING DIRECTIVES

	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using System.ComponentModel;

	#endregion

	/// <summary>
	/// Summary description for frmRptsScheduler.
	/// </summary>
	public class frmRptsScheduler : System.Windows.Forms.Form
	{

		#region MY APPLICATION MEMBER VARIABLES

		int					_SelectedParentNode	=	0;
		int 				_SelectedSubNode	=	0;

		/// <summary>
		/// Each entry becomes one child node under its heading. The query depends only on the
		/// heading, so any entry added here runs that heading's single report.
		/// </summary>
		string[]			_SessionReports		=	new string[] {
														"All Sesssions"
													};

		string[]			_ClassesReports		=	new string[] {
														"All Classes"
													};

		string[]			_EventsReports		=	new string[] {
														"All Events"
													};

		#endregion

		private System.Windows.Forms.TreeView	treeReports;
		private CSButton						btnRunReport;
		private CSButton						btnDone;
		private System.Windows.Forms.ListView	lstReport;
		private CSButton						btnPrint;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region CONSTRUCTORS and DESTRUCTORS

		public frmRptsScheduler()
		{
			InitializeComponent();
			PopulateTree();

			// Reset after PopulateTree, so Run refuses to start until a node has been clicked.
			_SelectedParentNode				=	0;
			_SelectedSubNode					=	0;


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

		#endregion


		private void PopulateTree()
		{
			// *******************************************
			// ******************************************* Populate the reports Tree.
			// Populate Tree.

			treeReports.BeginUpdate();

			// Cleared first so that calling this again does not duplicate the headings.
			treeReports.Nodes.Clear();

			TreeNode	treeSessions				=	new TreeNode();
			// Tag 0 marks a heading, and the selection handler and Run both use it to refuse
			// headings.
			treeSessions.Tag						=	0;
			treeSessions.Text						=	"SESSIONS";

			treeReports.Nodes.Add(treeSessions);

			for(int x=0;x<_SessionReports.Length;)
			{
				TreeNode	node					=	new TreeNode();
				// x is incremented before Tag is set, so Tags start at 1. The first entry gets Tag
				// 1, which leaves 0 for headings.
				node.Text							=	_SessionReports[x++];
				node.Tag							=	x;
				
				treeSessions.Nodes.Add(node);
			}

			TreeNode	treeClasses					=	new TreeNode();
			treeClasses.Tag							=	0;
			treeClasses.Text						=	"Classes";
			treeReports.Nodes.Add(treeClasses);

			for(int x=0;x<_ClassesReports.Length;)
			{
				TreeNode	node					=	new TreeNode();

				node.Text							=	_ClassesReports[x++];
				node.Tag							=	x;

				treeClasses.Nodes.Add(node);
			}

			TreeNode	treeEvents					=	new TreeNode();
			treeEvents.Tag							=	0;
			treeEvents.Text							=	"Events";
			treeReports.Nodes.Add(treeEvents);

			for(int x=0;x<_EventsReports.Length;)
			{
				TreeNode	node					=	new TreeNode();
				node.Text							=	_EventsReports[x++];
				node.Tag							=	x;

				treeEvents.Nodes.Add(node);
			}

			treeReports.EndUpdate();

			// *******************************************
		}

		/// <summary>
		/// Lists the chosen report's rows: the appointments with their bookings, the classes with
		/// their registrations, or the events (class meetings and scheduled appointments) by date.
		/// The heading is found by position, as every heading carries Tag 0.
		/// </summary>
		private void btnRunReport_Click(object sender, System.EventArgs e)
		{
			// Both checks are needed: Tag 0 means a heading, and a null selection would fail at
			// Parent below.
			if (_SelectedSubNode == 0 || treeReports.SelectedNode == null)
			{
				MessageBox.Show(this, "Select a report from the list");
				return;
			}
			lstReport.Items.Clear();
			lstReport.Columns.Clear();
			DataSet ds;
			string[] columns;
			// Heading position 0 is Sessions, 1 is Classes and any other position is Events, in
			// the order PopulateTree adds them.
			switch (treeReports.SelectedNode.Parent.Index)
			{
				case 0:
					columns = new string[] { "Appointment", "Location", "Length", "Employee", "Booked" };
					// Booked counts only bookings with Scheduled status. The left joins keep
					// sessions that have no location or employee, and those cells then show empty.
					ds = CSUtilities.GetDataSet("all sessions", "Select Sessions.SessionName, Locations.Location, Sessions.Duration, Employee.FirstName, Employee.LastName," +
						" (Select COUNT(*) from SessionScheduleAssigned Where SessionScheduleAssigned.SessionID = Sessions.SessionID AND SessionScheduleAssigned.Status = ?) AS Booked" +
						" from (Sessions left join Locations on Sessions.LocationID = Locations.LocationID) left join Employee on Sessions.EmployeeID = Employee.EmployeeID" +
						" Where Sessions.Deleted = 0 order by Sessions.SessionName", (int)SessionStatus.Scheduled);
					break;
				case 1:
					columns = new string[] { "Class", "Location", "Max Members", "Registered", "Meetings" };
					ds = CSUtilities.GetDataSet("all classes", "Select Class.ClassName, Locations.Location, Class.MaxCount," +
						" (Select COUNT(*) from ClassList Where ClassList.ClassID = Class.ClassID AND ClassList.Status = ?) AS Registered," +
						" (Select COUNT(*) from EmployeeHasClass Where EmployeeHasClass.ClassID = Class.ClassID) AS Meetings" +
						" from Class left join Locations on Class.LocationID = Locations.LocationID Where Class.Deleted = 0 order by Class.ClassName", (int)CSEnum.ClassListStatus.Registered);
					break;
				default:
					columns = new string[] { "Date", "Time", "Event", "Type", "Instructor / Member" };
					// The second SELECT takes the first SELECT's column names, such as EventDate
					// and EventName, so the row reader and ORDER BY use those names for both class
					// meetings and appointments.
					ds = CSUtilities.GetDataSet("all events", "Select EmployeeHasClass.ClassDate AS EventDate, EmployeeHasClass.StartTime, Class.ClassName AS EventName, 'Class' AS Kind, Employee.FirstName, Employee.LastName" +
						" from (EmployeeHasClass inner join Class on EmployeeHasClass.ClassID = Class.ClassID) left join Employee on EmployeeHasClass.EmployeeID = Employee.EmployeeID Where Class.Deleted = 0" +
						" UNION ALL Select SessionScheduleAssigned.SessionDate, SessionScheduleAssigned.StartTime, Sessions.SessionName, 'Appointment', Members.FirstName, Members.LastName" +
						" from (SessionScheduleAssigned inner join Sessions on SessionScheduleAssigned.SessionID = Sessions.SessionID) left join Members on SessionScheduleAssigned.MemberID = Members.MemberID" +
						" Where SessionScheduleAssigned.Status = ? AND Sessions.Deleted = 0 order by EventDate, StartTime", (int)SessionStatus.Scheduled);
					break;
			}
			// Headers are added before the null check, so a failed query leaves the headers with
			// no rows and no message.
			foreach (string column in columns)
				lstReport.Columns.Add(column, 110, HorizontalAlignment.Left);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string[] values;
				switch (treeReports.SelectedNode.Parent.Index)
				{
					case 0:
						// Duration gets a " min" suffix, so 45 is shown as "45 min".
						values = new string[] { row["SessionName"].ToString(), row["Location"].ToString(), row["Duration"].ToString() + " min", Person(row), row["Booked"].ToString() };
						break;
					case 1:
						values = new string[] { row["ClassName"].ToString(), row["Location"].ToString(), row["MaxCount"].ToString(), row["Registered"].ToString(), row["Meetings"].ToString() };
						break;
					default:
						values = new string[] { CSUtilities.FormatDate(row["EventDate"].ToString()), CSUtilities.FormatTimeNoSeconds(row["StartTime"].ToString()),
							row["EventName"].ToString(), row["Kind"].ToString(), Person(row) };
						break;
				}
				lstReport.Items.Add(new ListViewItem(values));
			}
			// Reached when the query returned no rows.
			if (lstReport.Items.Count == 0)
				MessageBox.Show(this, "There is nothing to list in " + treeReports.SelectedNode.Text);
		}

		private static string Person(DataRow row)
		{
			// Trim removes the joining space when both name parts are empty, so an unassigned or
			// unbooked row shows an empty cell.
			return (row["FirstName"].ToString() + " " + row["LastName"].ToString()).Trim();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// Nothing is printed before a report has been run, or when the report returned no
			// rows.
			if (lstReport.Items.Count == 0)
				return;
			PrintEngine pe = new PrintEngine(null, null);
			string header = "";
			// Headers and cells are joined with three spaces each, so the printed columns are not
			// aligned by width.
			foreach (ColumnHeader column in lstReport.Columns)
				header += column.Text + "   ";
			// The title and header lines pass true, and the data lines pass false.
			pe.AddPrintObject(new ReportLine(treeReports.SelectedNode.Text, true));
			pe.AddPrintObject(new ReportLine(header, true));
			foreach (ListViewItem item in lstReport.Items)
			{
				string line = "";
				foreach (ListViewItem.ListViewSubItem value in item.SubItems)
					line += value.Text + "   ";
				pe.AddPrintObject(new ReportLine(line, false));
			}
			pe.Print();
		}

		private void treeReports_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// A Tag of 0 means a heading was picked. Otherwise the parent's position, counted from 1,
			// identifies the section.
			_SelectedSubNode			=	(int)e.Node.Tag;

			if(_SelectedSubNode	==	0)
			{
				// Top Level node has been selected.
				_SelectedParentNode		=	0;
			}
			else
			{
				// sub node has been selected, locate it's parent's position.
				_SelectedParentNode		=	e.Node.Parent.Index + 1;
			}

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRptsScheduler));
			this.treeReports = new System.Windows.Forms.TreeView();
			this.btnRunReport = new ElreRia.CSButton();
			this.btnDone = new ElreRia.CSButton();
			this.lstReport = new System.Windows.Forms.ListView();
			this.btnPrint = new ElreRia.CSButton();
			this.SuspendLayout();
			// 
			// treeReports
			// 
			this.treeReports.Location = new System.Drawing.Point(21, 12);
			this.treeReports.Name = "treeReports";
			this.treeReports.Size = new System.Drawing.Size(272, 303);
			this.treeReports.TabIndex = 0;
			this.treeReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeReports_AfterSelect);
			// 
			// btnRunReport
			// 
			this.btnRunReport.Location = new System.Drawing.Point(35, 321);
			this.btnRunReport.Name = "btnRunReport";
			this.btnRunReport.Size = new System.Drawing.Size(113, 58);
			this.btnRunReport.TabIndex = 1;
			this.btnRunReport.Text = "Run Selected Report";
			this.btnRunReport.UseVisualStyleBackColor = true;
			this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(167, 321);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(113, 58);
			this.btnDone.TabIndex = 2;
			this.btnDone.Text = "DONE / EXIT";
			this.btnDone.UseVisualStyleBackColor = true;
			// 
			// lstReport
			// 
			this.lstReport.FullRowSelect = true;
			this.lstReport.GridLines = true;
			this.lstReport.Location = new System.Drawing.Point(305, 12);
			this.lstReport.Name = "lstReport";
			this.lstReport.Size = new System.Drawing.Size(572, 303);
			this.lstReport.TabIndex = 3;
			this.lstReport.View = System.Windows.Forms.View.Details;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(764, 321);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(113, 58);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "Print Report";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// frmRptsScheduler
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(889, 393);
			this.Controls.Add(this.lstReport);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnRunReport);
			this.Controls.Add(this.treeReports);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmRptsScheduler";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scheduler Reports";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
