/*
 * Lets the user pick one membership plan, or an ALL entry with ID "0", and returns its ID and name
 * through read-only properties. The constructor lists the ALL entry first, then the non-deleted
 * plans sorted by name. Each selection change copies the chosen item's ID and name into the
 * backing fields. Continue sets DialogResult to OK and closes, so the caller reads the properties
 * after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaVel
{
    public class frmChooseMembershipPlan : Form
    {
        private string _SelectedPlanID;

        public string SelectedPlanID
        {
            get { return _SelectedPlanID; }
        }
        
        private string _SelectedPlanName;

        public string SelectedPlanName
        {
            get { return _SelectedPlanName; }

        }

        private System.Windows.Forms.ComboBox cbxMembershipPlan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnContinue;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmChooseMembershipPlan()
        {
            InitializeComponent();
            PopulateMembershipPlans();
        }

        /// <summary>
        /// When the query returns null or no rows, only ALL is listed and nothing is selected, so
        /// SelectedPlanID and SelectedPlanName stay null until the user picks an item.
        /// </summary>
        private void PopulateMembershipPlans()
        {
            _PlanInfo plan;
            plan.planID = "0";
            plan.planName = "ALL";
            cbxMembershipPlan.Items.Add(plan);

            DataSet plansDataSet = CSDatabase.GetDataSet("all plans", "Select * from MembershipPlan Where Deleted = 0 ORDER BY Name");
            if (plansDataSet != null && plansDataSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < plansDataSet.Tables[0].Rows.Count; i++)
                {
                    _PlanInfo MembershipPlanInfo;
                    MembershipPlanInfo.planName = plansDataSet.Tables[0].Rows[i]["Name"].ToString();
                    MembershipPlanInfo.planID = plansDataSet.Tables[0].Rows[i]["PlanID"].ToString();
                    cbxMembershipPlan.Items.Add(MembershipPlanInfo);
                }
                // Setting index 0 raises SelectedIndexChanged, which sets the properties to "0"
                // and "ALL" before the form is shown.
                cbxMembershipPlan.SelectedIndex = 0;
            }
        }

        private void cbxMembershipPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every item added to the list is a _PlanInfo, so the cast holds for any selected
            // entry.
            _PlanInfo PlanInfo = (_PlanInfo)cbxMembershipPlan.SelectedItem;
            _SelectedPlanID = PlanInfo.planID;
            _SelectedPlanName = PlanInfo.planName;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseMembershipPlan));
            this.cbxMembershipPlan = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbxMembershipPlan
            // 
            this.cbxMembershipPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMembershipPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxMembershipPlan.FormattingEnabled = true;
            this.cbxMembershipPlan.Location = new System.Drawing.Point(38, 66);
            this.cbxMembershipPlan.Name = "cbxMembershipPlan";
            this.cbxMembershipPlan.Size = new System.Drawing.Size(383, 24);
            this.cbxMembershipPlan.TabIndex = 0;
            this.cbxMembershipPlan.SelectedIndexChanged += new System.EventHandler(this.cbxMembershipPlan_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(123, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select a Membership Plan";
            // 
            // btnContinue
            // 
            this.btnContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(152, 112);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(159, 49);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // frmChooseMembershipPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 173);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxMembershipPlan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChooseMembershipPlan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Membership Plan";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private struct _PlanInfo
        {
            public string planName;
            public string planID;

            /// <summary>
            /// The combo box shows each item by its ToString, so only the plan name appears in the
            /// list.
            /// </summary>
            public override string ToString()
            {
                return planName;
            }
        }
    }
}
