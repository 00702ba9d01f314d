/*
 * Lets the user pick one membership plan of the current club and choose whether members must hold
 * it to check in, and exposes both to the caller through read-only properties. The list is filled
 * once in the constructor. Selecting a row copies its ID and name into fields, and Select returns
 * OK only when a plan ID other than 0 has been picked. The checkbox state is copied into
 * _MustHaveMembership whenever it changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmChooseMembershipPlan.
	/// </summary>
	public class frmChooseMembershipPlan : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ListBox lstBoxMembershipPlans;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chbxMustHaveMembership;
        private int _SelectedPlanID;
        public int SelectedPlanID { get { return _SelectedPlanID; }}
        private string _SelectedPlanName;
        public string SelectedPlanName { get { return _SelectedPlanName; } }
        private bool _MustHaveMembership;
        public bool MustHaveMembership { get { return _MustHaveMembership; } }


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// ToString returns Name, which is what the ListBox displays for each item.
        /// </summary>
        private struct PlanInfo
        {
            public int PlanID;
            public string Name;

            public override string ToString()
            {
                return this.Name;
            }
        }

		public frmChooseMembershipPlan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.btnCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            // 0 stands for no selection, and btnSelect_Click will not close the form while it
            // remains 0.
            _SelectedPlanID = 0;
            // Membership is required by default, and the checkbox and the field start in
            // agreement.
            this.chbxMustHaveMembership.Checked = true;
            this._MustHaveMembership = true;

			PopulateMembershipPlans();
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
            this.lstBoxMembershipPlans = new System.Windows.Forms.ListBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chbxMustHaveMembership = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lstBoxMembershipPlans
            // 
            this.lstBoxMembershipPlans.Location = new System.Drawing.Point(27, 16);
            this.lstBoxMembershipPlans.Name = "lstBoxMembershipPlans";
            this.lstBoxMembershipPlans.Size = new System.Drawing.Size(338, 199);
            this.lstBoxMembershipPlans.TabIndex = 0;
            this.lstBoxMembershipPlans.SelectedIndexChanged += new System.EventHandler(this.lstBoxMembershipPlans_SelectedIndexChanged);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(44, 225);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(113, 47);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 47);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // chbxMustHaveMembership
            // 
            this.chbxMustHaveMembership.Location = new System.Drawing.Point(56, 288);
            this.chbxMustHaveMembership.Name = "chbxMustHaveMembership";
            this.chbxMustHaveMembership.Size = new System.Drawing.Size(328, 24);
            this.chbxMustHaveMembership.TabIndex = 3;
            this.chbxMustHaveMembership.Text = "Member must have this membership type to check in";
            this.chbxMustHaveMembership.CheckedChanged += new System.EventHandler(this.chbxMustHaveMembership_CheckedChanged);
            // 
            // frmChooseMembershipPlan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(392, 334);
            this.ControlBox = false;
            this.Controls.Add(this.chbxMustHaveMembership);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.lstBoxMembershipPlans);
            this.Name = "frmChooseMembershipPlan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Membership Plan";
            this.ResumeLayout(false);

		}
		#endregion

        private void PopulateMembershipPlans()
        {
            StringBuilder sqlstmt = new StringBuilder();
            // Unlike frmChooseMembership, this list includes plans that are not for sale; only
            // deleted plans and other clubs' plans are left out.
            sqlstmt.Append("Select * from MembershipPlan Where Deleted = 0 AND ClubID = ");
            sqlstmt.Append(CSGlobals.ClubID);
            sqlstmt.Append(" ORDER BY Name");
            DataSet dsPlans = CSUtilities.GetDataSet("plans", sqlstmt.ToString());
            // If the query fails, the list stays empty and Select keeps refusing to close.
            if (dsPlans != null)
            {
                // One struct is reused, but Add boxes a copy each time, so every item keeps its
                // own ID and name.
                PlanInfo planInfo = new PlanInfo();
                for (int i = 0; i < dsPlans.Tables[0].Rows.Count; i++)
                {
                    planInfo.Name = dsPlans.Tables[0].Rows[i]["Name"].ToString();
                    planInfo.PlanID = (int)dsPlans.Tables[0].Rows[i]["PlanID"];
                    this.lstBoxMembershipPlans.Items.Add(planInfo);
                }
            }
        }

        private void lstBoxMembershipPlans_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo = (PlanInfo)this.lstBoxMembershipPlans.SelectedItem;
            _SelectedPlanID = planInfo.PlanID;
            _SelectedPlanName = planInfo.Name;

        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            // A plan whose ID is 0 cannot be chosen, because 0 is read as nothing selected.
            if (_SelectedPlanID == 0)
            {
                MessageBox.Show("You must select a plan");
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                // DialogResult OK ends the dialog, and the caller then reads SelectedPlanID,
                // SelectedPlanName and MustHaveMembership.
                this.Hide();
            }
        }

        private void chbxMustHaveMembership_CheckedChanged(object sender, System.EventArgs e)
        {
            _MustHaveMembership = this.chbxMustHaveMembership.Checked;
        }
    }
}
