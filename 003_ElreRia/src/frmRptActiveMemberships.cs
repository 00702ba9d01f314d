/*
 * Builds an on-screen report of memberships that are active and not cancelled, grouped by
 * membership plan. The constructor fills the plan combo from the MembershipPlan table. The Run
 * button queries Memberships with either a today-based filter or a date-range filter, then looks
 * up the members for each membership. It writes one list row per member, a subtotal row per plan,
 * and final totals for all member rows and for distinct members. Every row is built in the shared
 * item array, which WriteHeader and WriteEmptyLine also overwrite. The Print button turns whatever
 * rows the list currently holds into fixed-width text and shows it in a rich-text viewer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ElreRia
{
  public class frmRptActiveMemberships : Form
  {
    /// <summary>
    /// Holds the member id most recently read by the report loop. It is overwritten for each
    /// membership row and again for each member row.
    /// </summary>
    int memberID = 0;
    /// <summary>
    /// Integer forms of the From and To pickers, produced by CSUtilities.GetDate. They are set at
    /// the start of each run before WriteHeader reads them for the date line.
    /// </summary>
    int IntDateFrom = 0;
    int IntDateTo = 0;
    DateTime dtTodaysDate = DateTime.Today;
    /// <summary>
    /// Integer form of dtTodaysDate. It is computed once in the constructor and used both as the
    /// expiration cutoff for All Dates and in the header.
    /// </summary>
    int nTodaysDate = 0;
    /// <summary>
    /// Indices into the item array and into each list row's subitems. The order matches the column
    /// headers added in InitializeComponent: plan, name, age, card, start, expiration. MAX_COLUMNS
    /// equals the item array length of 6.
    /// </summary>
    public enum ListColumns
{
      MEMBERSHIP_PLAN_COL,
      MEMBERS_NAME_COL,
      MEMBERS_AGE_COL,
      CARD_NUMBER_COL,      
      START_DATE_COL,
      EXPIRATION_DATE_COL,
      MAX_COLUMNS,
    }  
   
    /// <summary>
    /// Combo entry pairing a plan id with its display text. ToString returns Name, so the combo
    /// shows the name. PlanID -1 marks the "All" and "No Memberships" entries, and the report
    /// treats both as "no plan filter".
    /// </summary>
    private struct MembershipTypeEntry
    {
      public int PlanID;
      public string Name;

      public override string ToString()
      {
        return Name;
      }
    }
    
    /// <summary>
    /// Reused row buffer: every report row writes its six cells here before a ListViewItem is
    /// created from it. Cells not set for a row keep whatever the previous writer left.
    /// </summary>
    string[] item = new string[6];    
    /// <summary>
    /// Distinct member ids seen during one run, cleared at the start of each run. Its Count is the
    /// "TOTAL UNIQUE MEMBERS" figure.
    /// </summary>
    List<int> memberIds = new List<int>();

    private ListView lstMemberships;
    private ComboBox cbxMemberships;
    private Button btnRunReport;
    private Button cmdCancel;
    private GroupBox grpDateOptions;
    private RadioButton optDateRange;
    private RadioButton optAllDates;
    private GroupBox grpDateRange;
    private Label label2;
    private Label label1;
    private DateTimePicker DateTo;
    private DateTimePicker DateFrom;
    private CheckBox cbxResponsibleOnly;
    private ColumnHeader colMembersName;
    private ColumnHeader colMembersAge;
    private ColumnHeader colCardNumber;
    private ColumnHeader colStartDate;
    private ColumnHeader colExpirationDate;
    private ColumnHeader colMembershipPlan;
    private Button btnPrint;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public frmRptActiveMemberships()
    {
      // InitializeComponent must come first, because PopulateMembershipPlans adds items to
      // cbxMemberships, which it creates.
      InitializeComponent();
      PopulateMembershipPlans();
      nTodaysDate = CSUtilities.GetDate(dtTodaysDate);
    }

    private void PopulateMembershipPlans()
    {
      DataSet MembershipSet = null;
      string query = "Select PlanID, Name from MembershipPlan order by Name ASC";      

      MembershipSet = CSUtilities.GetDataSet("MembershipSet", query);

      // When the query returns no DataSet, the combo gets no items and no selection.
      if (MembershipSet == null)
      {
        return;
      }
      // An empty plan table yields a single -1 entry, selected so the combo is never blank.
      // Running the report then applies no plan filter.
      if (MembershipSet.Tables[0].Rows.Count == 0)
      {
        MembershipTypeEntry mtNoPlans = new MembershipTypeEntry();
        mtNoPlans.PlanID = -1;
        mtNoPlans.Name = "No Memberships in databse";

        cbxMemberships.Items.Add(mtNoPlans);
        cbxMemberships.SelectedIndex = 0;
        return;
      }
      // The "All" entry is added before the plans, so SelectedIndex 0 below selects it by default.
      if (MembershipSet.Tables[0].Rows.Count > 0)
      {
        MembershipTypeEntry mtAllPlans = new MembershipTypeEntry();
        mtAllPlans.PlanID = -1;
        mtAllPlans.Name = "All Membership Types";

        cbxMemberships.Items.Add(mtAllPlans);
      }

      for (int inx = 0; inx < MembershipSet.Tables[0].Rows.Count; ++inx)
      {
        DataRow planitem = MembershipSet.Tables[0].Rows[inx];

        MembershipTypeEntry mt = new MembershipTypeEntry();
        // The cast to int requires the PlanID column to come back as a 32-bit integer.
        mt.PlanID = (int)planitem.ItemArray[0];
        mt.Name = (string)planitem.ItemArray[1];

        cbxMemberships.Items.Add(mt);
      }
      cbxMemberships.SelectedIndex = 0;
      return;
    }

    private void btnRunReport_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;

      // Clears the list and both counters so a refresh starts from scratch rather than appending
      // to the last run.
      lstMemberships.Items.Clear();
      int membershipCount = 0;
      memberIds.Clear();
      string membershipPlanName = "";           
    
      // Get the plan from the selected cbx Item
      int planId = ((MembershipTypeEntry)cbxMemberships.SelectedItem).PlanID;
      StringBuilder memQuery = new StringBuilder();
           
      memQuery.Append("Select * From Memberships ");
      // Both picker dates are converted even under All Dates. WriteHeader only reads them when
      // Date Range is selected.
      IntDateFrom = CSUtilities.GetDate(DateFrom.Value);
      IntDateTo = CSUtilities.GetDate(DateTo.Value);

      // All Dates means memberships not yet expired as of today and with DateCancelled equal to 0.
      if (optAllDates.Checked)
      {
        memQuery.Append(" WHERE Memberships.ExpirationDate >= " + nTodaysDate.ToString());
        memQuery.Append(" AND Memberships.DateCancelled = 0");
      }
      else
      {
        // Date Range keeps any membership whose active span overlaps the range: activated on or
        // before To and expiring on or after From. A membership that started before From and ends
        // inside the range is therefore included.
        memQuery.Append(" Where ActivateDate <= " + IntDateTo);
        memQuery.Append(" AND Memberships.ExpirationDate >= " + IntDateFrom);
        memQuery.Append(" AND (Memberships.DateCancelled = 0 )");
      }

      // Only a real plan id (greater than 0) filters by plan. For the -1 entries the rows are
      // ordered by PlanID instead, which the grouping loop below needs so that each plan's rows
      // are contiguous.
      if (planId > 0)
      {
        memQuery.Append(" AND PlanID = ");
        memQuery.Append(planId);
      }
      else
      {
        memQuery.Append(" ORDER BY PlanID");
      }
      
      DataSet memSet = CSUtilities.GetDataSet("Active Memberships Report", memQuery.ToString());

      StringBuilder membersQuery = new StringBuilder();
      StringBuilder memDetQuery = new StringBuilder(); 
      DataSet memDetSet = null;
      int IntExpirationDate = 0;

      // A null DataSet and zero rows both fall through to the "NO ACTIVE MEMBERS FOUND" branch.
      if (memSet != null && memSet.Tables[0].Rows.Count > 0)
      {
        // Get the first membership plan id
        int PrevPlan = (int)memSet.Tables[0].Rows[0]["PlanID"];
        // PrevPlan tracks the group being written, and MemPlan is reloaded from each row. A
        // subtotal is emitted whenever they differ.
        int MemPlan = (int)memSet.Tables[0].Rows[0]["PlanID"];
        int MemberCount = 0;
        int UniqueMemberCount = 0;

        // Get name of plan
        DataSet planName = CSUtilities.GetDataSet("membership plan name", "Select * from MembershipPlan Where PlanID = " + PrevPlan.ToString());

        if (planName != null && planName.Tables[0].Rows.Count > 0)
        {
          membershipPlanName = planName.Tables[0].Rows[0]["Name"].ToString();
        }
        // Called after IntDateFrom and IntDateTo are set above, because the header's date line
        // reads them.
        WriteHeader();

        for (int inx = 0; inx < memSet.Tables[0].Rows.Count; inx++)
        {          
          MemPlan = (int)memSet.Tables[0].Rows[inx]["PlanID"];

          // On a plan change, the subtotal is written before the new plan's name is fetched, so it
          // still carries the old name. Example: for plan ids 3, 3, 5, the row for 5 first emits
          // "TOTAL MEMBERS FOR" with plan 3's name and count 2. It then resets the count and loads
          // plan 5's name.
          if (MemPlan != PrevPlan)
          {
            PrevPlan = MemPlan;
            // WriteEmptyLine blanks all cells, so the card and start cells of the subtotal row
            // stay empty. The count goes in the age column.
            WriteEmptyLine();
            item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "TOTAL MEMBERS FOR ";
            item[(int)ListColumns.MEMBERS_NAME_COL] = membershipPlanName;
            item[(int)ListColumns.MEMBERS_AGE_COL] = MemberCount.ToString();
            item[(int)ListColumns.EXPIRATION_DATE_COL] = "";
            ListViewItem lineitem3 = new ListViewItem(item);
            lineitem3.BackColor = Color.Blue;
            lineitem3.ForeColor = Color.White;
            lstMemberships.Items.Add(lineitem3);
            item[(int)ListColumns.CARD_NUMBER_COL] = "";
            item[(int)ListColumns.START_DATE_COL] = "";
            WriteEmptyLine();

            // membershipCount sums member rows per plan. A member listed under two memberships
            // counts twice here, but only once in memberIds.
            membershipCount += MemberCount;
            MemberCount = 0;
            
            // Get name of plan
            planName = CSUtilities.GetDataSet("membership plan name", "Select * from MembershipPlan Where PlanID = " + MemPlan.ToString());

            if (planName != null && planName.Tables[0].Rows.Count > 0)
            {
              membershipPlanName = planName.Tables[0].Rows[0]["Name"].ToString();
            }
          }

          item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = membershipPlanName;

          // Both builders are reused across iterations, so they are emptied before the next
          // membership's queries are built.
          membersQuery.Remove(0, membersQuery.Length);
          memDetQuery.Remove(0, memDetQuery.Length);

          // membersQuery selects every undeleted member whose PrimaryMembership is this
          // membership's MembershipID. memDetQuery selects only the undeleted member stored in the
          // membership row's MemberID.
          membersQuery.Append("SELECT Members.MemberID, Members.FirstName, Members.LastName, Members.CardNumber, MemberDetails.MemberID, MemberDetails.DOB FROM Members INNER JOIN MemberDetails ON Members.MemberID = MemberDetails.MemberID ");          
          memDetQuery.Append("SELECT Members.MemberID, Members.FirstName, Members.LastName, Members.CardNumber, MemberDetails.MemberID, MemberDetails.DOB FROM Members INNER JOIN MemberDetails ON Members.MemberID = MemberDetails.MemberID ");
          memDetQuery.Append(" WHERE Members.MemberID = ");

          memberID = (int)memSet.Tables[0].Rows[inx]["MemberID"];

          memDetQuery.Append(memberID);
          memDetQuery.Append(" AND Members.Deleted = 0");

          membersQuery.Append(" Where Members.PrimaryMembership = ");
          membersQuery.Append(memSet.Tables[0].Rows[inx]["MembershipID"]);
          membersQuery.Append(" AND Members.Deleted = 0");

          // With Responsible Only checked, just the membership's own member is listed. Otherwise
          // all linked members are listed, falling back to the membership's own member when none
          // link to it.
          if (cbxResponsibleOnly.Checked)
     	  {
            memDetSet = CSUtilities.GetDataSet("active members report members info", memDetQuery.ToString());
     	  }       
          else
          {
            memDetSet = CSUtilities.GetDataSet("active members report members info", membersQuery.ToString());
          
            if (memDetSet == null || memDetSet.Tables[0].Rows.Count <= 0)
            {
              memDetSet = CSUtilities.GetDataSet("active members report members info", memDetQuery.ToString());
            }    
          }
              
          if (memDetSet != null && memDetSet.Tables[0].Rows.Count > 0)
          {
            for (int nMember = 0; nMember < memDetSet.Tables[0].Rows.Count; nMember++)
            {
              // Read by its qualified name, because the select list carries MemberID from both
              // Members and MemberDetails.
              memberID = (int)memDetSet.Tables[0].Rows[nMember]["Members.MemberID"];

              item[(int)ListColumns.MEMBERS_NAME_COL] = CSUtilities.GetMembersName(memberID);
              item[(int)ListColumns.MEMBERS_AGE_COL] = CSUtilities.GetMembersAge((int)memDetSet.Tables[0].Rows[nMember]["DOB"]).ToString();

              item[(int)ListColumns.CARD_NUMBER_COL] = memDetSet.Tables[0].Rows[nMember]["CardNumber"].ToString();
              // Start and expiration come from the membership row, so every member listed under
              // one membership shows the same dates.
              item[(int)ListColumns.START_DATE_COL] = CSUtilities.FormatDate(memSet.Tables[0].Rows[inx]["ActivateDate"].ToString());

              IntExpirationDate = (int)memSet.Tables[0].Rows[inx]["ExpirationDate"];
              // The lifetime sentinel is shown as "NEVER" instead of being formatted as a date.
              if (IntExpirationDate == CSConstants.LIFE_TIME_EXPIRATION)
              {
                item[(int)ListColumns.EXPIRATION_DATE_COL] = "NEVER";
              }
              else
              {
                item[(int)ListColumns.EXPIRATION_DATE_COL] = CSUtilities.FormatDate(memSet.Tables[0].Rows[inx]["ExpirationDate"].ToString());
              }

              ListViewItem lineItem = new ListViewItem(item);

              lstMemberships.Items.Add(lineItem);
              MemberCount++;
              
              // List.Contains is a linear search, so this check grows with the number of distinct
              // members seen so far.
              if (!memberIds.Contains(memberID))
              {
                UniqueMemberCount++;
                memberIds.Add(memberID);
              }
            }
          }
        }

        // The loop only writes a subtotal when the plan changes, so the last plan's subtotal is
        // written here after the loop.
        WriteEmptyLine();
        item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "TOTAL MEMBERS FOR ";
        item[(int)ListColumns.MEMBERS_NAME_COL] = membershipPlanName;
        item[(int)ListColumns.MEMBERS_AGE_COL] = MemberCount.ToString();
        item[(int)ListColumns.CARD_NUMBER_COL] = "";
        item[(int)ListColumns.START_DATE_COL] = "";
        item[(int)ListColumns.EXPIRATION_DATE_COL] = "";

        ListViewItem lineitem = new ListViewItem(item);
        lineitem.BackColor = Color.Blue;
        lineitem.ForeColor = Color.White;
        lstMemberships.Items.Add(lineitem);

        membershipCount += MemberCount;
        WriteEmptyLine();

        item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "TOTAL MEMBERSHIPS ";
        item[(int)ListColumns.MEMBERS_NAME_COL] = membershipCount.ToString();
        item[(int)ListColumns.MEMBERS_AGE_COL] = "";
        item[(int)ListColumns.CARD_NUMBER_COL] = "";
        item[(int)ListColumns.START_DATE_COL] = "";
        item[(int)ListColumns.EXPIRATION_DATE_COL] = "";

        ListViewItem lineitem1 = new ListViewItem(item);
        lineitem1.BackColor = Color.Red;
        lineitem1.ForeColor = Color.White;
        lstMemberships.Items.Add(lineitem1);
        WriteEmptyLine();

        // memberIds.Count equals UniqueMemberCount, since both grow only when a new id is added.
        item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "TOTAL UNIQUE MEMBERS ";
        item[(int)ListColumns.MEMBERS_NAME_COL] = memberIds.Count.ToString();
        item[(int)ListColumns.MEMBERS_AGE_COL] = "";
        item[(int)ListColumns.CARD_NUMBER_COL] = "";
        item[(int)ListColumns.START_DATE_COL] = "";
        item[(int)ListColumns.EXPIRATION_DATE_COL] = "";

        ListViewItem lineitem2 = new ListViewItem(item);
        lineitem2.BackColor = Color.DarkBlue;
        lineitem2.ForeColor = Color.White;
        lstMemberships.Items.Add(lineitem2);
      }
      else
      {
        // The header still shows the chosen dates, and the message row shows the combo's current
        // text as the plan.
        WriteHeader();
        WriteEmptyLine();

        item[(int)ListColumns.MEMBERS_NAME_COL] = "NO ACTIVE MEMBERS FOUND";
        item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = cbxMemberships.Text;
        item[(int)ListColumns.MEMBERS_AGE_COL] = "";
        item[(int)ListColumns.CARD_NUMBER_COL] = "";
        item[(int)ListColumns.START_DATE_COL] = "";
        item[(int)ListColumns.EXPIRATION_DATE_COL] = "";

        ListViewItem lineitem = new ListViewItem(item);
        lstMemberships.Items.Add(lineitem);

      }
      this.Cursor = Cursors.Default;
      
    }
        
    /// <summary>
    /// Both radio handlers set the same thing, so the range group is visible only while Date Range
    /// is selected, whichever button raised the event.
    /// </summary>
    private void optAllDates_CheckedChanged(object sender, EventArgs e)
    {
      grpDateRange.Visible = optDateRange.Checked;
    }

    private void optDateRange_CheckedChanged(object sender, EventArgs e)
    {
      grpDateRange.Visible = optDateRange.Checked;
    }

    /// <summary>
    /// Each list row becomes one text line of column widths 24, 24, 4, 10, 11 and 11 (84
    /// characters). Only the first two columns are truncated, so a longer value in a later column
    /// pushes the columns after it to the right.
    /// </summary>
    private void btnPrint_Click(object sender, EventArgs e)
    {
      StringBuilder msg = new StringBuilder();

      int colOneSize = 24;
      int colTwoSize = 24;
      int colThreeSize = 4;
      int colFourSize = 10;
      int colFiveSize = 11;
      int colSixSize = 11;
      String strColOne = "";
      String strColTwo = "";

      for (int i = 0; i < lstMemberships.Items.Count; i++)
      {
        // For example, "TOTAL MEMBERS FOR " (18 characters) is padded to 24, while a 30-character
        // plan name is cut to its first 24.
        strColOne = lstMemberships.Items[i].SubItems[(int)ListColumns.MEMBERSHIP_PLAN_COL].Text;
        if (strColOne.Length > colOneSize)
        {
          strColOne = strColOne.Substring(0, colOneSize);
        }
        strColTwo = lstMemberships.Items[i].SubItems[(int)ListColumns.MEMBERS_NAME_COL].Text;
        if (strColTwo.Length > colTwoSize)
        {
          strColTwo = strColTwo.Substring(0, colTwoSize);
        }        

        msg.Append(strColOne.PadRight(colOneSize));
        msg.Append(strColTwo.PadRight(colTwoSize));
        msg.Append(lstMemberships.Items[i].SubItems[(int)ListColumns.MEMBERS_AGE_COL].Text.PadRight(colThreeSize));
        msg.Append(lstMemberships.Items[i].SubItems[(int)ListColumns.CARD_NUMBER_COL].Text.PadRight(colFourSize));
        // The two date columns are padded on the left, so they are right-aligned within their 11
        // characters.
        msg.Append(lstMemberships.Items[i].SubItems[(int)ListColumns.START_DATE_COL].Text.PadLeft(colFiveSize));
        msg.Append(lstMemberships.Items[i].SubItems[(int)ListColumns.EXPIRATION_DATE_COL].Text.PadLeft(colSixSize));
        msg.Append("\r\n");
      }

      frmReportViewerRichText frmReportRichText = new frmReportViewerRichText(msg.ToString(), false);
      frmReportRichText.SetFont(10, FontStyle.Regular);
      frmReportRichText.ShowDialog();
      // ShowDialog blocks until the viewer closes, so disposing it immediately afterwards is safe
      // for the viewer.
      frmReportRichText.Dispose();
      
    }
    /// <summary>
    /// The designer sets the list's HeaderStyle to None, so this row of titles serves as the
    /// visible heading. It is followed by a blank row, a line stating the dates used, and another
    /// blank row.
    /// </summary>
    private void WriteHeader()
    {
      item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "Membership Plan";
      item[(int)ListColumns.MEMBERS_NAME_COL] = "Members Name";
      item[(int)ListColumns.MEMBERS_AGE_COL] = "AGE";
      item[(int)ListColumns.CARD_NUMBER_COL] = "Card #";
      item[(int)ListColumns.START_DATE_COL] = "Start Date";
      item[(int)ListColumns.EXPIRATION_DATE_COL] = "Expiration";

      ListViewItem lineitem = new ListViewItem(item);
      lstMemberships.Items.Add(lineitem);
      WriteEmptyLine();

      string Dates = "";
      item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "DATE FOR THIS REPORT";
      // Under All Dates, the date line shows today's date, because that is the expiration cutoff
      // the query used.
      if (optDateRange.Checked)
      {
        Dates = "From: ";
        Dates += CSUtilities.FormatDate(IntDateFrom.ToString());
        Dates += " To: ";
        Dates += CSUtilities.FormatDate(IntDateTo.ToString());        
      }
      else
      {
        Dates = "Expiration Date: ";
        Dates += CSUtilities.FormatDate(nTodaysDate.ToString());        
      }
            
      item[(int)ListColumns.MEMBERS_NAME_COL] = Dates;
      item[(int)ListColumns.MEMBERS_AGE_COL] = "";
      item[(int)ListColumns.CARD_NUMBER_COL] = "";
      item[(int)ListColumns.START_DATE_COL] = "";
      item[(int)ListColumns.EXPIRATION_DATE_COL] = "";

      ListViewItem lineitem1 = new ListViewItem(item);
      lstMemberships.Items.Add(lineitem1);

      WriteEmptyLine();
    }

    /// <summary>
    /// Clears all six cells before adding a blank row. Any code that writes after calling it starts
    /// from an empty buffer.
    /// </summary>
    private void WriteEmptyLine()
    {
      item[(int)ListColumns.MEMBERSHIP_PLAN_COL] = "";
      item[(int)ListColumns.MEMBERS_NAME_COL] = "";
      item[(int)ListColumns.MEMBERS_AGE_COL] = "";
      item[(int)ListColumns.CARD_NUMBER_COL] = "";
      item[(int)ListColumns.START_DATE_COL] = "";
      item[(int)ListColumns.EXPIRATION_DATE_COL] = "";

      ListViewItem lineitem = new ListViewItem(item);
      lstMemberships.Items.Add(lineitem);
    }

    /// <summary>
    /// Disposes the designer component container when the form is disposed explicitly, then lets
    /// the base Form release the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lstMemberships = new System.Windows.Forms.ListView();
      this.colMembersName = new System.Windows.Forms.ColumnHeader();
      this.colMembersAge = new System.Windows.Forms.ColumnHeader();
      this.colCardNumber = new System.Windows.Forms.ColumnHeader();
      this.colStartDate = new System.Windows.Forms.ColumnHeader();
      this.colExpirationDate = new System.Windows.Forms.ColumnHeader();
      this.cbxMemberships = new System.Windows.Forms.ComboBox();
      this.btnRunReport = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.grpDateOptions = new System.Windows.Forms.GroupBox();
      this.optDateRange = new System.Windows.Forms.RadioButton();
      this.optAllDates = new System.Windows.Forms.RadioButton();
      this.grpDateRange = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.DateTo = new System.Windows.Forms.DateTimePicker();
      this.DateFrom = new System.Windows.Forms.DateTimePicker();
      this.cbxResponsibleOnly = new System.Windows.Forms.CheckBox();
      this.colMembershipPlan = new System.Windows.Forms.ColumnHeader();
      this.btnPrint = new System.Windows.Forms.Button();
      this.grpDateOptions.SuspendLayout();
      this.grpDateRange.SuspendLayout();
      this.SuspendLayout();
      // 
      // lstMemberships
      // 
      this.lstMemberships.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembershipPlan,
            this.colMembersName,
            this.colMembersAge,
            this.colCardNumber,
            this.colStartDate,
            this.colExpirationDate});
      this.lstMemberships.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lstMemberships.FullRowSelect = true;
      this.lstMemberships.GridLines = true;
      this.lstMemberships.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lstMemberships.HideSelection = false;
      this.lstMemberships.Location = new System.Drawing.Point(497, 59);
      this.lstMemberships.Name = "lstMemberships";
      this.lstMemberships.Size = new System.Drawing.Size(990, 584);
      this.lstMemberships.TabIndex = 0;
      this.lstMemberships.UseCompatibleStateImageBehavior = false;
      this.lstMemberships.View = System.Windows.Forms.View.Details;
      // 
      // colMembersName
      // 
      this.colMembersName.Text = "Members Name";
      this.colMembersName.Width = 275;
      // 
      // colMembersAge
      // 
      this.colMembersAge.Text = "AGE";
      // 
      // colCardNumber
      // 
      this.colCardNumber.Text = "Card Number";
      this.colCardNumber.Width = 130;
      // 
      // colStartDate
      // 
      this.colStartDate.Text = "Start Date";
      this.colStartDate.Width = 120;
      // 
      // colExpirationDate
      // 
      this.colExpirationDate.Text = "Expiration Date";
      this.colExpirationDate.Width = 130;
      // 
      // cbxMemberships
      // 
      this.cbxMemberships.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbxMemberships.FormattingEnabled = true;
      this.cbxMemberships.Location = new System.Drawing.Point(21, 59);
      this.cbxMemberships.Name = "cbxMemberships";
      this.cbxMemberships.Size = new System.Drawing.Size(461, 24);
      this.cbxMemberships.TabIndex = 1;
      // 
      // btnRunReport
      // 
      this.btnRunReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnRunReport.Location = new System.Drawing.Point(120, 394);
      this.btnRunReport.Name = "btnRunReport";
      this.btnRunReport.Size = new System.Drawing.Size(235, 68);
      this.btnRunReport.TabIndex = 2;
      this.btnRunReport.Text = "RUN / REFRESH REPORT";
      this.btnRunReport.UseVisualStyleBackColor = true;
      this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
      // 
      // cmdCancel
      // 
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.cmdCancel.FlatAppearance.BorderSize = 2;
      this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdCancel.Location = new System.Drawing.Point(120, 575);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(235, 68);
      this.cmdCancel.TabIndex = 15;
      this.cmdCancel.Text = "DONE";
      // 
      // grpDateOptions
      // 
      this.grpDateOptions.Controls.Add(this.optDateRange);
      this.grpDateOptions.Controls.Add(this.optAllDates);
      this.grpDateOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpDateOptions.Location = new System.Drawing.Point(19, 133);
      this.grpDateOptions.Name = "grpDateOptions";
      this.grpDateOptions.Size = new System.Drawing.Size(160, 99);
      this.grpDateOptions.TabIndex = 13;
      this.grpDateOptions.TabStop = false;
      this.grpDateOptions.Text = "Date Options";
      // 
      // optDateRange
      // 
      this.optDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.optDateRange.Location = new System.Drawing.Point(16, 59);
      this.optDateRange.Name = "optDateRange";
      this.optDateRange.Size = new System.Drawing.Size(117, 22);
      this.optDateRange.TabIndex = 1;
      this.optDateRange.Text = "Date Range";
      this.optDateRange.CheckedChanged += new System.EventHandler(this.optDateRange_CheckedChanged);
      // 
      // optAllDates
      // 
      this.optAllDates.Checked = true;
      this.optAllDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.optAllDates.Location = new System.Drawing.Point(16, 32);
      this.optAllDates.Name = "optAllDates";
      this.optAllDates.Size = new System.Drawing.Size(131, 21);
      this.optAllDates.TabIndex = 0;
      this.optAllDates.TabStop = true;
      this.optAllDates.Text = "All Dates";
      this.optAllDates.CheckedChanged += new System.EventHandler(this.optAllDates_CheckedChanged);
      // 
      // grpDateRange
      // 
      this.grpDateRange.Controls.Add(this.label2);
      this.grpDateRange.Controls.Add(this.label1);
      this.grpDateRange.Controls.Add(this.DateTo);
      this.grpDateRange.Controls.Add(this.DateFrom);
      this.grpDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpDateRange.Location = new System.Drawing.Point(195, 133);
      this.grpDateRange.Name = "grpDateRange";
      this.grpDateRange.Size = new System.Drawing.Size(287, 99);
      this.grpDateRange.TabIndex = 12;
      this.grpDateRange.TabStop = false;
      this.grpDateRange.Text = "Date Range";
      this.grpDateRange.Visible = false;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(22, 57);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(27, 17);
      this.label2.TabIndex = 7;
      this.label2.Text = "To";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(14, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(44, 17);
      this.label1.TabIndex = 6;
      this.label1.Text = "From";
      // 
      // DateTo
      // 
      this.DateTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.DateTo.Location = new System.Drawing.Point(76, 55);
      this.DateTo.Name = "DateTo";
      this.DateTo.Size = new System.Drawing.Size(143, 26);
      this.DateTo.TabIndex = 5;
      // 
      // DateFrom
      // 
      this.DateFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.DateFrom.Location = new System.Drawing.Point(78, 22);
      this.DateFrom.Name = "DateFrom";
      this.DateFrom.Size = new System.Drawing.Size(141, 26);
      this.DateFrom.TabIndex = 4;
      // 
      // cbxResponsibleOnly
      // 
      this.cbxResponsibleOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbxResponsibleOnly.Location = new System.Drawing.Point(52, 252);
      this.cbxResponsibleOnly.Name = "cbxResponsibleOnly";
      this.cbxResponsibleOnly.Size = new System.Drawing.Size(375, 24);
      this.cbxResponsibleOnly.TabIndex = 16;
      this.cbxResponsibleOnly.Text = "Show Responsible Members Only";
      this.cbxResponsibleOnly.UseVisualStyleBackColor = true;
      // 
      // colMembershipPlan
      // 
      this.colMembershipPlan.Text = "Membership Plan";
      this.colMembershipPlan.Width = 260;
      // 
      // btnPrint
      // 
      this.btnPrint.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.btnPrint.FlatAppearance.BorderSize = 2;
      this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnPrint.Location = new System.Drawing.Point(120, 480);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(235, 68);
      this.btnPrint.TabIndex = 17;
      this.btnPrint.Text = "PRINT";
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // frmRptActiveMemberships
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1512, 691);
      this.Controls.Add(this.btnPrint);
      this.Controls.Add(this.cbxResponsibleOnly);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.grpDateOptions);
      this.Controls.Add(this.grpDateRange);
      this.Controls.Add(this.btnRunReport);
      this.Controls.Add(this.cbxMemberships);
      this.Controls.Add(this.lstMemberships);
      this.Name = "frmRptActiveMemberships";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Active Memberships";
      this.grpDateOptions.ResumeLayout(false);
      this.grpDateRange.ResumeLayout(false);
      this.grpDateRange.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
