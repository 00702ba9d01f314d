/*
 * Shows a report of deleted member records whose DateDeleted falls between two picked dates.
 * Clicking Run Report builds a query from the two date pickers and fetches rows through
 * CSDatabase.GetDataSet. For each row it runs two more lookups: GetMembersName writes the member's
 * names into two shared fields that the loop reads right after, and GetEmployeesName returns the
 * salesperson's name. Column header clicks drive a ListViewColumnSorter that the list uses to
 * reorder its rows. Done closes the form.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace ObdaVel
{
    public class frmDeletedMembers : System.Windows.Forms.Form
    {
        public frmDeletedMembers()
        {
            InitializeComponent();

            // The sorter must be attached before any column click, since the click handler reads
            // and writes its SortColumn and Order and then calls Sort on the list.
            lvwColumnSorter = new ListViewColumnSorter();
            this.lstMembers.ListViewItemSorter = lvwColumnSorter;

		// The end picker starts one minute after the start, so the default range passes the
		// end-before-start check in btnRunReport_Click.
		dtpStartDate.Value = System.DateTime.Now;
		dtpEndDate.Value = System.DateTime.Now.AddMinutes(1);
	}

	#region ListView Columns Constants 
    //--------------------------------
        const int COLUMN_LAST_NAME = 0;
        /// <summary>
        /// These are subitem positions in each row and must match the order the columns are added
        /// in InitializeComponent: Last Name, First Name, Date Deleted, Description, Employee.
        /// </summary>
        const int COLUMN_FIRST_NAME = 1;
        const int COLUMN_DATE_DELETED = 2;
        const int COLUMN_DESCRIPTION = 3;
        const int COLUMN_EMPLOYEE = 4;
        const int COLUMN_MAX = 5;
    #endregion  -- COLUMN CONSTANTS -----

	private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// These hold the results of GetMembersName. Each call overwrites both, and the report loop
        /// copies them into the row straight after the call, so the initial FIRST and LAST values
        /// would only show if read before any lookup.
        /// </summary>
        private string _MembersFirstName = "FIRST";
        private string _MembersLastName = "LAST";

        private void btnRunReport_Click(System.Object sender, System.EventArgs e)
        {
            DateTime startDate = dtpStartDate.Value;
            DateTime endDate = dtpEndDate.Value;

            // Equal dates pass and only a strictly earlier end is rejected. For example, a start
            // of 10:00 and an end of 09:59 shows the message and leaves the list as it was.
            if (endDate < startDate)
            {
		    MessageBox.Show("The end date must be larger than the start date");
		    return;
	        }

	        // Clearing before the query means a run that finds nothing leaves the list empty
	        // instead of showing the previous results.
	        lstMembers.Items.Clear();

            // Both bounds are inclusive, and each date is spliced into the text in whatever form
            // CSUtilities.GetDate returns.
            System.Text.StringBuilder sbSQLQuery = new System.Text.StringBuilder("Select * from DeletedMembers Where DateDeleted >= ");
	        sbSQLQuery.Append(CSUtilities.GetDate(startDate));
	        sbSQLQuery.Append(" AND DateDeleted <= ");
	        sbSQLQuery.Append(CSUtilities.GetDate(endDate));

	        DataSet DSMembers = CSDatabase.GetDataSet("deleted members", sbSQLQuery.ToString());
	        // A null data set and zero rows both lead to the message. A non-null set is expected
	        // to contain at least one table.
	        if ((DSMembers != null) && (DSMembers.Tables[0].Rows.Count > 0))
	        {
                // One array is reused for every row. Each pass overwrites all five slots before
                // the ListViewItem is built from it.
                string[] itemArray = new string[5];
		        for (int index = 0; index < DSMembers.Tables[0].Rows.Count; index++)
		        {
			        // This call must come before the two name assignments below, because it
			        // returns nothing and delivers the names only through the shared fields.
			        GetMembersName(DSMembers.Tables[0].Rows[index]["DeletedMemberID"].ToString());
                    itemArray[COLUMN_FIRST_NAME] = _MembersFirstName;
			        itemArray[COLUMN_LAST_NAME] = _MembersLastName;
                    itemArray[COLUMN_DATE_DELETED] = (CSUtilities.FormatDate(DSMembers.Tables[0].Rows[index]["DateDeleted"].ToString()));
                    itemArray[COLUMN_DESCRIPTION] = (DSMembers.Tables[0].Rows[index]["Description"].ToString());
                    itemArray[COLUMN_EMPLOYEE] = GetEmployeesName(DSMembers.Tables[0].Rows[index]["SalesPersonID"].ToString());

                    ListViewItem item = new ListViewItem(itemArray);
			        lstMembers.Items.Add(item);
		        }
	        }
	        else
	        {
		        MessageBox.Show("NO DELETED MEMBERS FOUND");
	        }
        }

        /// <summary>
        /// Looks up a member by ID, appended directly into the query text, and stores the first and
        /// last name in the shared fields. When no row is found both become UNKNOWN, so a name from
        /// the previous row never carries over.
        /// </summary>
        private void GetMembersName(string memberID)
        {
            System.Text.StringBuilder sbMembersQuery = new System.Text.StringBuilder("Select * from Members Where MemberID = ");
	        sbMembersQuery.Append(memberID);
	        DataSet DSMembers = CSDatabase.GetDataSet("members name", sbMembersQuery.ToString());

	        if ((DSMembers != null) && (DSMembers.Tables[0].Rows.Count > 0))
	        {
		        _MembersFirstName = DSMembers.Tables[0].Rows[0]["FirstName"].ToString();
		        _MembersLastName = DSMembers.Tables[0].Rows[0]["LastName"].ToString();
	        }
	        else
	        {
		        _MembersFirstName = "UNKNOWN";
		        _MembersLastName = "UNKNOWN";
	        }
        }

        /// <summary>
        /// Returns the name as "Last, First"; for example, LastName Lee and FirstName Kim give
        /// "Lee, Kim". It returns UNKNOWN when the data set is null or empty.
        /// </summary>
        private string GetEmployeesName(string employeeID)
        {
            string EmployeesName = "UNKNOWN";

            System.Text.StringBuilder sbEmployeeQuery = new System.Text.StringBuilder("Select * from Employee Where EmployeeID = ");
	        sbEmployeeQuery.Append(employeeID);
	        DataSet DSEmployee = CSDatabase.GetDataSet("employees name", sbEmployeeQuery.ToString());

	        if ((DSEmployee != null) && (DSEmployee.Tables[0].Rows.Count > 0))
	        {
		        EmployeesName = (DSEmployee.Tables[0].Rows[0]["LastName"].ToString()
				          + ", " 
				          + DSEmployee.Tables[0].Rows[0]["FirstName"].ToString());
	        }

	        return EmployeesName;
        }


        private void btnDone_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clicking the column already being sorted flips its direction, while clicking another
        /// column switches to it in ascending order. For example, clicking Date Deleted twice sorts
        /// it ascending, then descending.
        /// </summary>
        private void lstMembers_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
	    {
		    // Determine if clicked column is already the column that is being sorted.
		    if (e.Column == this.lvwColumnSorter.SortColumn)
		    {
			    // Reverse the current sort direction for this column.
			    if (this.lvwColumnSorter.Order == SortOrder.Ascending)
			    {
				    this.lvwColumnSorter.Order = SortOrder.Descending;
			    }
			    else
			    {
				    this.lvwColumnSorter.Order = SortOrder.Ascending;
			    }
		    }
		    else
		    {
			    // Set the column number that is to be sorted; default to ascending.
			    this.lvwColumnSorter.SortColumn = e.Column;
			    this.lvwColumnSorter.Order = SortOrder.Ascending;
		    }

		    // Perform the sort with these new sort options.
		    this.lstMembers.Sort();
	    }


	#region Windows Form Designer generated code
	    /// <summary>
	    /// Designer components are disposed only on an explicit Dispose, not during finalization,
	    /// and then the base form releases its controls.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    if (disposing)
		    {
			    if ((components != null))
			    {
				    components.Dispose();
			    }
		    }

		    base.Dispose(disposing);
	    }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lstMembers;
        private System.Windows.Forms.ColumnHeader colLastName;
        private System.Windows.Forms.ColumnHeader colFirstName;
        private System.Windows.Forms.ColumnHeader colDateDeleted;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.Label lblDeletedMembers;
        private System.Windows.Forms.ColumnHeader colEmployee;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Button btnRunReport;
        private System.Windows.Forms.Button btnDone;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.lstMembers = new System.Windows.Forms.ListView();
            this.colLastName = new System.Windows.Forms.ColumnHeader();
            this.colFirstName = new System.Windows.Forms.ColumnHeader();
            this.colDateDeleted = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colEmployee = new System.Windows.Forms.ColumnHeader();
            this.lblDeletedMembers = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblToDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lstMembers
            //
            this.lstMembers.BackColor = System.Drawing.Color.White;
            this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colLastName,
				this.colFirstName,
				this.colDateDeleted,
				this.colDescription,
				this.colEmployee});
            this.lstMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstMembers.FullRowSelect = true;
            this.lstMembers.GridLines = true;
            this.lstMembers.Location = new System.Drawing.Point(12, 53);
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new System.Drawing.Size(1163, 382);
            this.lstMembers.TabIndex = 0;
            this.lstMembers.UseCompatibleStateImageBehavior = false;
            this.lstMembers.View = System.Windows.Forms.View.Details;
            this.lstMembers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstMembers_ColumnClick);
            //
            // colLastName
            //
            this.colLastName.Text = "Last Name";
            this.colLastName.Width = 260;
            //
            // colFirstName
            //
            this.colFirstName.Text = "First Name";
            this.colFirstName.Width = 150;
            //
            // colDateDeleted
            //
            this.colDateDeleted.Text = "Date Deleted";
            this.colDateDeleted.Width = 140;
            //
            // colDescription
            //
            this.colDescription.Text = "Description";
            this.colDescription.Width = 320;
            //
            // colEmployee
            //
            this.colEmployee.Text = "Employee";
            this.colEmployee.Width = 280;
            //
            // lblDeletedMembers
            //
            this.lblDeletedMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeletedMembers.Location = new System.Drawing.Point(324, 10);
            this.lblDeletedMembers.Name = "lblDeletedMembers";
            this.lblDeletedMembers.Size = new System.Drawing.Size(345, 34);
            this.lblDeletedMembers.TabIndex = 1;
            this.lblDeletedMembers.Text = "DELETED MEMBERS";
            this.lblDeletedMembers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // dtpStartDate
            //
            this.dtpStartDate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStartDate.Location = new System.Drawing.Point(16, 490);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(286, 22);
            this.dtpStartDate.TabIndex = 2;
            //
            // lblStartDate
            //
            this.lblStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartDate.Location = new System.Drawing.Point(80, 465);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(130, 22);
            this.lblStartDate.TabIndex = 3;
            this.lblStartDate.Text = "FROM DATE";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblToDate
            //
            this.lblToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToDate.Location = new System.Drawing.Point(368, 465);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(130, 22);
            this.lblToDate.TabIndex = 5;
            this.lblToDate.Text = "TO DATE";
            this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // dtpEndDate
            //
            this.dtpEndDate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpEndDate.Location = new System.Drawing.Point(307, 490);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(281, 22);
            this.dtpEndDate.TabIndex = 4;
            //
            // btnRunReport
            //
            this.btnRunReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunReport.Location = new System.Drawing.Point(645, 465);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(96, 64);
            this.btnRunReport.TabIndex = 6;
            this.btnRunReport.Text = "RUN REPORT";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            //
            // btnDone
            //
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(765, 465);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(96, 64);
            this.btnDone.TabIndex = 7;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            //
            // frmDeletedMembers
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 542);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.lblDeletedMembers);
            this.Controls.Add(this.lstMembers);
            this.Name = "frmDeletedMembers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deleted Members";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
