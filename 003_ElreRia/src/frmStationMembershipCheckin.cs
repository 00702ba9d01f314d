/*
 * Lets a user pick a station and split the membership plans into allowed and not-allowed lists for
 * it, keeping each choice as a MembershipPlanEntry row keyed by plan and station. The constructor
 * fills the station combo box and selects its first entry. That selection raises the selection
 * handler, which stores the station ID in _SelectedStationID and rebuilds both lists through
 * LoadPlans. LoadPlans inserts an allowed row for every plan the station has no row for, so the
 * arrow buttons' updates always find a row to change. Each move is written to the database at
 * once, and Done calls CSGlobals.SetAllowedWorkstationPlans before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
    public class frmStationMembershipCheckin : Form
    {
        #region =========== Class Declarations ===============
        /// <summary>
        /// Station whose plans are shown; every query and update in this form filters on it, so it
        /// must be set before LoadPlans or SaveThisPlan runs.
        /// </summary>
        private int _SelectedStationID;
        private int _SelectedPlanID;
        /// <summary>
        /// Combo box item pairing a station's ID with its description; ToString returns the
        /// description so the combo box displays it.
        /// </summary>
        private struct stationStruct
        {
            public int stationID;
            public string stationDesc;
            public override string ToString()
            {
                return stationDesc;
            }
        }
        /// <summary>
        /// One sorter instance is shared by both lists.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private System.Windows.Forms.ComboBox cmbxStation;
        private System.Windows.Forms.Label lblChooseStation;
        private System.Windows.Forms.Label lblAllowed;
        private System.Windows.Forms.Label lblNotAllowed;
        private System.Windows.Forms.ListView lstAllowedPlans;
        private System.Windows.Forms.ListView lstNotAllowed;
        private System.Windows.Forms.Button btnNotAllowed;
        private System.Windows.Forms.Button btnAllowed;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colNotAllowedName;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region ============= Constructors ================
        public frmStationMembershipCheckin()
        {
            InitializeComponent();
            LoadStations();
            // Sizes each single column to its list's width less 15, e.g. 417 - 15 = 402,
            // overriding the designer widths.
            colDescription.Width = lstAllowedPlans.Width - 15;
            colNotAllowedName.Width = lstNotAllowed.Width - 15;
            lvwColumnSorter = new ListViewColumnSorter();
            lvwColumnSorter.Order = SortOrder.Ascending;
            lstNotAllowed.ListViewItemSorter = lvwColumnSorter;
            lstAllowedPlans.ListViewItemSorter = lvwColumnSorter;
        }
        #endregion

        #region =========== Class Methods =============
        /// <summary>
        /// Fills the station combo box from the database and selects the first entry, which loads
        /// that station's plans.
        /// </summary>
        private void LoadStations()
        {
            DataSet ds;
            // Only check for stations who have registered
            ds = CSUtilities.GetDataSet("stations", "Select * From Stations Where StationID IN (Select StationID From Settings Where RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO')");
            // If no registered stations come back, every station is listed instead.
            if ((ds == null) || (ds.Tables[0].Rows.Count < 1))
                ds = CSUtilities.GetDataSet("stations2", "Select * From Stations");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                stationStruct ss;
                ss = new stationStruct();
                // The cast needs StationID to be read as an int column.
                ss.stationID = (int)ds.Tables[0].Rows[i]["StationID"];
                ss.stationDesc = ds.Tables[0].Rows[i]["Description"].ToString();
                cmbxStation.Items.Add(ss);
            }
            // The SelectedIndexChanged handler is already wired by InitializeComponent, so this
            // assignment runs LoadPlans for the first station; it needs at least one station row.
            cmbxStation.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds both lists for _SelectedStationID and creates any missing MembershipPlanEntry
        /// rows so later updates have a row to change.
        /// </summary>
        private void LoadPlans()
        {
            lstAllowedPlans.Items.Clear();
            lstNotAllowed.Items.Clear();
            string name = "";
            StringBuilder sb = new StringBuilder();

            string sql = "Select * from MembershipPlanEntry Where StationID = ";
            sql += _SelectedStationID.ToString();

            DataSet ds = CSUtilities.GetDataSet("all plans", sql);
            // No entries for this station yet: every plan is shown as allowed and an entry with
            // Allowed = 1 is inserted for each.
            if ((ds == null) || (ds.Tables[0].Rows.Count < 1))
            {
                // Load all plans in the Allowed portion
                ds = CSUtilities.GetDataSet("all plans", "Select * from membershipPlan");
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    name = ds.Tables[0].Rows[i]["Name"].ToString();
                    ListViewItem li = new ListViewItem(name);
                    li.Tag = (int)ds.Tables[0].Rows[i]["PlanID"];
                    lstAllowedPlans.Items.Add(li);
                    // The builder is reused, so it is emptied before each insert statement.
                    sb.Remove(0, sb.Length);
                    sb.Append("Insert Into MembershipPlanEntry (PlanID,StationID,Allowed) Values (");
                    sb.Append(ds.Tables[0].Rows[i]["PlanID"]);
                    sb.Append(",");
                    sb.Append(_SelectedStationID);
                    sb.Append(",1)");      // default to allowed
                    CSUtilities.IssueNonQuery(sb.ToString());
                }
            }
            else
            {
                // Show the plans in the lists
                int allowed = 0;
                int planID = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // An Allowed value of 0 puts the plan in the not-allowed list; any other value
                    // counts as allowed.
                    allowed = (int)ds.Tables[0].Rows[i]["Allowed"];
                    planID = (int)ds.Tables[0].Rows[i]["PlanID"];
                    // One extra query per entry; a PlanID with no MembershipPlan row shows as
                    // "UNKNOWN".
                    name = GetPlanName(planID);
                    ListViewItem li = new ListViewItem(name);
                    li.Tag = planID;
                    if (allowed == 0)
                        lstNotAllowed.Items.Add(li);
                    else
                        lstAllowedPlans.Items.Add(li);
                }
                // Add any additional Plans, defaulting them to Allowed
                StringBuilder newPlans = new StringBuilder();
                // Picks up plans created after this station's entries were made, shows them as
                // allowed and inserts their entries.
                newPlans.Append("Select * from membershipPlan Where PlanID NOT IN (Select PlanID From MembershipPlanEntry Where StationID = ");
                newPlans.Append(_SelectedStationID);
                newPlans.Append(")");
                DataSet newPlansDS = CSUtilities.GetDataSet("all plans", newPlans.ToString());
                if ((newPlansDS != null)&& (newPlansDS.Tables[0].Rows.Count>0))
                {
                    for (int i = 0; i < newPlansDS.Tables[0].Rows.Count; i++)
                    {
                        name = newPlansDS.Tables[0].Rows[i]["Name"].ToString();
                        ListViewItem li = new ListViewItem(name);
                        li.Tag = (int)newPlansDS.Tables[0].Rows[i]["PlanID"];
                        lstAllowedPlans.Items.Add(li);
                        sb.Remove(0, sb.Length);
                        sb.Append("Insert Into MembershipPlanEntry (PlanID,StationID,Allowed) Values (");
                        sb.Append(newPlansDS.Tables[0].Rows[i]["PlanID"]);
                        sb.Append(",");
                        sb.Append(_SelectedStationID);
                        sb.Append(",1)");      // default to allowed
                        CSUtilities.IssueNonQuery(sb.ToString());
                    }
                }
            }
            // Re-sorts both lists after loading.
            lstAllowedPlans.Sort();
            lstNotAllowed.Sort();
        }

        /// <summary>
        /// Looks up a plan's Name by PlanID, returning "UNKNOWN" when the query fails or finds no
        /// row.
        /// </summary>
        private string GetPlanName(int planID)
        {
            string retName = "UNKNOWN";
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * from MembershipPlan Where PlanID = ");
            sql.Append(planID);
            DataSet membershipData = CSUtilities.GetDataSet("plan name", sql.ToString());
            if ((membershipData != null) && (membershipData.Tables[0].Rows.Count > 0))
            {
                retName = membershipData.Tables[0].Rows[0]["Name"].ToString();
            }
            return retName;
        }

        private void cmbxStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unboxes the selected stationStruct to read its ID before reloading the lists.
            stationStruct ss = (stationStruct)cmbxStation.SelectedItem;
            _SelectedStationID = ss.stationID;
            LoadPlans();
        }

        /// <summary>
        /// Moves a plan from the allowed list to the not-allowed list and saves Allowed = 0 for it.
        /// </summary>
        private void btnNotAllowed_Click(object sender, EventArgs e)
        {
            if (lstAllowedPlans.SelectedItems.Count <= 0)
            {
                frmCSMessageBox sbox = new frmCSMessageBox("You must select a plan to move over", frmCSMessageBox.buttonStyles.OK);
                sbox.ShowDialog();
            }
            else
            {
                // Only the first selected item moves, even when several are selected.
                ListViewItem li = lstAllowedPlans.SelectedItems[0];
                lstAllowedPlans.Items.Remove(li);
                lstNotAllowed.Items.Add(li);
                SaveThisPlan((int)li.Tag, 0);
            }
        }

        /// <summary>
        /// Moves a plan from the not-allowed list back to the allowed list and saves Allowed = 1
        /// for it.
        /// </summary>
        private void btnAllowed_Click(object sender, EventArgs e)
        {
            if (lstNotAllowed.SelectedItems.Count <= 0)
            {
                frmCSMessageBox sbox = new frmCSMessageBox("You must select a plan to move over", frmCSMessageBox.buttonStyles.OK);
                sbox.ShowDialog();
            }
            else
            {
                ListViewItem li = lstNotAllowed.SelectedItems[0];
                lstNotAllowed.Items.Remove(li);
                lstAllowedPlans.Items.Add(li);
                SaveThisPlan((int)li.Tag, 1);
            }
        }

        /// <summary>
        /// Updates the existing entry for this plan and the current station; it inserts nothing,
        /// and relies on LoadPlans having created the row.
        /// </summary>
        private void SaveThisPlan(int planID, int allowed)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update MembershipPlanEntry Set Allowed = ");
            sql.Append(allowed);
            sql.Append(" Where PlanID = ");
            sql.Append(planID);
            sql.Append(" AND StationID = ");
            sql.Append(_SelectedStationID);
            CSUtilities.IssueNonQuery(sql.ToString());
        }
        #endregion

        #region ============== Input Handlers ===============
        private void btnDone_Click(object sender, EventArgs e)
        {
            // Calls the global refresh of allowed plans after edits, then closes the form.
            CSGlobals.SetAllowedWorkstationPlans();
            Close();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base form
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region ============= Windows Generated Code ============
        /// <summary>
        /// Builds the controls and wires the combo box and button events; it must run before
        /// LoadStations so that setting the first station raises the handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStationMembershipCheckin));
            this.cmbxStation = new System.Windows.Forms.ComboBox();
            this.lblChooseStation = new System.Windows.Forms.Label();
            this.lblAllowed = new System.Windows.Forms.Label();
            this.lblNotAllowed = new System.Windows.Forms.Label();
            this.lstAllowedPlans = new System.Windows.Forms.ListView();
            this.lstNotAllowed = new System.Windows.Forms.ListView();
            this.btnNotAllowed = new System.Windows.Forms.Button();
            this.btnAllowed = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.colDescription = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colNotAllowedName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // cmbxStation
            // 
            this.cmbxStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxStation.FormattingEnabled = true;
            this.cmbxStation.Location = new System.Drawing.Point(349, 78);
            this.cmbxStation.Name = "cmbxStation";
            this.cmbxStation.Size = new System.Drawing.Size(509, 37);
            this.cmbxStation.TabIndex = 0;
            this.cmbxStation.SelectedIndexChanged += new System.EventHandler(this.cmbxStation_SelectedIndexChanged);
            // 
            // lblChooseStation
            // 
            this.lblChooseStation.AutoSize = true;
            this.lblChooseStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChooseStation.Location = new System.Drawing.Point(497, 34);
            this.lblChooseStation.Name = "lblChooseStation";
            this.lblChooseStation.Size = new System.Drawing.Size(212, 29);
            this.lblChooseStation.TabIndex = 1;
            this.lblChooseStation.Text = "Choose a Station";
            // 
            // lblAllowed
            // 
            this.lblAllowed.AutoSize = true;
            this.lblAllowed.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllowed.Location = new System.Drawing.Point(143, 153);
            this.lblAllowed.Name = "lblAllowed";
            this.lblAllowed.Size = new System.Drawing.Size(225, 29);
            this.lblAllowed.TabIndex = 2;
            this.lblAllowed.Text = "ALLOWED PLANS";
            // 
            // lblNotAllowed
            // 
            this.lblNotAllowed.AutoSize = true;
            this.lblNotAllowed.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotAllowed.Location = new System.Drawing.Point(725, 153);
            this.lblNotAllowed.Name = "lblNotAllowed";
            this.lblNotAllowed.Size = new System.Drawing.Size(288, 29);
            this.lblNotAllowed.TabIndex = 3;
            this.lblNotAllowed.Text = "NOT ALLOWED PLANS";
            // 
            // lstAllowedPlans
            // 
            this.lstAllowedPlans.BackColor = System.Drawing.Color.White;
            this.lstAllowedPlans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription});
            this.lstAllowedPlans.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAllowedPlans.FullRowSelect = true;
            this.lstAllowedPlans.GridLines = true;
            this.lstAllowedPlans.Location = new System.Drawing.Point(35, 198);
            this.lstAllowedPlans.Name = "lstAllowedPlans";
            this.lstAllowedPlans.Size = new System.Drawing.Size(417, 387);
            this.lstAllowedPlans.TabIndex = 4;
            this.lstAllowedPlans.UseCompatibleStateImageBehavior = false;
            this.lstAllowedPlans.View = System.Windows.Forms.View.Details;
            // 
            // lstNotAllowed
            // 
            this.lstNotAllowed.BackColor = System.Drawing.Color.White;
            this.lstNotAllowed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNotAllowedName});
            this.lstNotAllowed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstNotAllowed.FullRowSelect = true;
            this.lstNotAllowed.GridLines = true;
            this.lstNotAllowed.Location = new System.Drawing.Point(680, 198);
            this.lstNotAllowed.Name = "lstNotAllowed";
            this.lstNotAllowed.Size = new System.Drawing.Size(417, 387);
            this.lstNotAllowed.TabIndex = 5;
            this.lstNotAllowed.UseCompatibleStateImageBehavior = false;
            this.lstNotAllowed.View = System.Windows.Forms.View.Details;
            // 
            // btnNotAllowed
            // 
            this.btnNotAllowed.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotAllowed.Location = new System.Drawing.Point(521, 271);
            this.btnNotAllowed.Name = "btnNotAllowed";
            this.btnNotAllowed.Size = new System.Drawing.Size(94, 55);
            this.btnNotAllowed.TabIndex = 6;
            this.btnNotAllowed.Text = ">";
            this.btnNotAllowed.UseVisualStyleBackColor = true;
            this.btnNotAllowed.Click += new System.EventHandler(this.btnNotAllowed_Click);
            // 
            // btnAllowed
            // 
            this.btnAllowed.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAllowed.Location = new System.Drawing.Point(521, 360);
            this.btnAllowed.Name = "btnAllowed";
            this.btnAllowed.Size = new System.Drawing.Size(94, 55);
            this.btnAllowed.TabIndex = 7;
            this.btnAllowed.Text = "<";
            this.btnAllowed.UseVisualStyleBackColor = true;
            this.btnAllowed.Click += new System.EventHandler(this.btnAllowed_Click);
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.SystemColors.Control;
            this.btnDone.Location = new System.Drawing.Point(469, 602);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(200, 61);
            this.btnDone.TabIndex = 9;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // colDescription
            // 
            this.colDescription.Text = "Membership Plan";
            this.colDescription.Width = 405;
            // 
            // colNotAllowedName
            // 
            this.colNotAllowedName.Text = "Membership Plan";
            this.colNotAllowedName.Width = 410;
            // 
            // frmStationMembershipCheckin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1207, 691);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnAllowed);
            this.Controls.Add(this.btnNotAllowed);
            this.Controls.Add(this.lstNotAllowed);
            this.Controls.Add(this.lstAllowedPlans);
            this.Controls.Add(this.lblNotAllowed);
            this.Controls.Add(this.lblAllowed);
            this.Controls.Add(this.lblChooseStation);
            this.Controls.Add(this.cmbxStation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStationMembershipCheckin";
            this.Text = "Station Membership Checkin";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
