/*
 * Shows the scheduled receivable rows for one transaction and lets the user tick one and pick a
 * recurrence frequency. Each row is labelled with its plan name, due date and formatted amount.
 * The constructor loads the rows from the database through CSUtilities. The continue handler
 * copies the ticked row's amount and the combo index into fields, which the caller reads through
 * AmountSelected and FrequencySelected after the dialog closes with OK. Cancelling leaves those
 * values at their defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElreRia;

namespace DriverLicenseImport
{
    public class ChooseCorrectPaymentAmount : Form
    {
        private int _PlanID = 0;
        /// <summary>
        /// Stays 0 unless Continue finds a ticked row, so a caller reading it after Cancel gets 0.
        /// </summary>
        private int _AmountSelected = 0;
        /// <summary>
        /// Defaults to 2, the same index the constructor selects (MONTHLY in the combo list), so it
        /// matches the visible choice even when Continue never runs.
        /// </summary>
        private int _FrequencySelected = 2;

        public ChooseCorrectPaymentAmount(int planID, int transactionID)
        {
            // InitializeComponent must run first so the list view, text box and combo exist before
            // PopulateListBox fills them.
            InitializeComponent();
            _PlanID = planID;
            PopulateListBox(transactionID);
            cbxRecurringFrequency.SelectedIndex = 2;
        }

        public int AmountSelected
        {
            get { return _AmountSelected; }
        }

        public int FrequencySelected
        {
            get { return _FrequencySelected; }
        }

        /// <summary>
        /// Leaves planName as NOT FOUND when the plan query returns no row; with no receivable rows
        /// the list stays empty and the member name box stays blank.
        /// </summary>
        private void PopulateListBox(int transactionID)
        {
            string planName = "NOT FOUND";
            string memberName = "NOT FOUND";

            StringBuilder sqlGetPlanName = new StringBuilder("Select * from MembershipPlan Where PlanID = ");
            sqlGetPlanName.Append(_PlanID);

            DataSet dsPlan = CSUtilities.GetDataSet("plan", sqlGetPlanName.ToString());

            if (dsPlan != null && dsPlan.Tables[0].Rows.Count > 0)
            {
                planName = dsPlan.Tables[0].Rows[0]["Name"].ToString();
            }

            StringBuilder sqlGetAmounts = new StringBuilder("Select * from AccountsReceivable Where transactionID = ");
            sqlGetAmounts.Append(transactionID);
            sqlGetAmounts.Append(" ORDER BY DueDate");

            DataSet dsAmounts = CSUtilities.GetDataSet("amounts", sqlGetAmounts.ToString());

            if (dsAmounts != null && dsAmounts.Tables[0].Rows.Count > 0)
            {
                // The member name comes from the first row only, which is the earliest due date
                // because of the ORDER BY.
                memberName = CSUtilities.GetMembersName((int)dsAmounts.Tables[0].Rows[0]["MemberID"]);
                txtMembersName.Text = memberName;
                int tempAmount = (int)dsAmounts.Tables[0].Rows[0]["Amount"];
                
                string[] rowDetails = new string[3];
                for (int rowNum = 0; rowNum < dsAmounts.Tables[0].Rows.Count; rowNum++)
                {
                    tempAmount = (int)dsAmounts.Tables[0].Rows[rowNum]["Amount"];
                    rowDetails[0] = planName;
                    rowDetails[1] = CSUtilities.FormatDate(dsAmounts.Tables[0].Rows[rowNum]["DueDate"].ToString());
                    rowDetails[2] = CSUtilities.FormatNumberToMoney(tempAmount, false);
                    ListViewItem lvi = new ListViewItem(rowDetails);
                    // The raw integer goes in Tag so btnContinue_Click can cast it back instead of
                    // parsing the formatted money string.
                    lvi.Tag = tempAmount;
                    lstChooseAmount.Items.Add(lvi);
                }
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            bool gotAmount = false;
            // Every row is visited even after Close is called; if several are ticked, the last
            // ticked row's amount is what remains in _AmountSelected.
            foreach (ListViewItem lvi in lstChooseAmount.Items)
            {
                if (lvi.Checked == true)
                {
                    DialogResult = DialogResult.OK;
                    _AmountSelected = (int)lvi.Tag;
                    // Stores the combo's index, not its text, so 0 means DAILY and 5 means
                    // ANNUALLY.
                    _FrequencySelected = cbxRecurringFrequency.SelectedIndex;
                    gotAmount = true;
                    this.Close();
                }
            }
            if (gotAmount == false)
            {
                MessageBox.Show("Please select an amount");
            }
        }

        #region Disposal

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Windows Forms Designer generated code"

        private System.Windows.Forms.Label lblChooseAmount;
        private System.Windows.Forms.Label lblOrClickCancel;
        private System.Windows.Forms.ListView lstChooseAmount;
        private System.Windows.Forms.ColumnHeader colMembership;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbxRecurringFrequency;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.Label lblMembersName;
        private System.Windows.Forms.TextBox txtMembersName;

        private void InitializeComponent()
        {
            this.lblChooseAmount = new System.Windows.Forms.Label();
            this.lblOrClickCancel = new System.Windows.Forms.Label();
            this.lstChooseAmount = new System.Windows.Forms.ListView();
            this.colMembership = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbxRecurringFrequency = new System.Windows.Forms.ComboBox();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.lblMembersName = new System.Windows.Forms.Label();
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblChooseAmount
            // 
            this.lblChooseAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChooseAmount.Location = new System.Drawing.Point(15, 9);
            this.lblChooseAmount.Name = "lblChooseAmount";
            this.lblChooseAmount.Size = new System.Drawing.Size(418, 76);
            this.lblChooseAmount.TabIndex = 0;
            this.lblChooseAmount.Text = "There are different amounts for the same payment plan. If you feel that these amou" +
                "nts are incorrect, please select the correct amount.";
            this.lblChooseAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOrClickCancel
            // 
            this.lblOrClickCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrClickCancel.ForeColor = System.Drawing.Color.Red;
            this.lblOrClickCancel.Location = new System.Drawing.Point(75, 417);
            this.lblOrClickCancel.Name = "lblOrClickCancel";
            this.lblOrClickCancel.Size = new System.Drawing.Size(303, 45);
            this.lblOrClickCancel.TabIndex = 1;
            this.lblOrClickCancel.Text = "If these payments appear correct, click the cancel button";
            this.lblOrClickCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstChooseAmount
            // 
            this.lstChooseAmount.CheckBoxes = true;
            this.lstChooseAmount.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembership,
            this.colDate,
            this.colAmount});
            this.lstChooseAmount.Location = new System.Drawing.Point(19, 145);
            this.lstChooseAmount.Name = "lstChooseAmount";
            this.lstChooseAmount.Size = new System.Drawing.Size(415, 226);
            this.lstChooseAmount.TabIndex = 2;
            this.lstChooseAmount.UseCompatibleStateImageBehavior = false;
            this.lstChooseAmount.View = System.Windows.Forms.View.Details;
            // 
            // colMembership
            // 
            this.colMembership.Text = "Membership";
            this.colMembership.Width = 220;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.Width = 95;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(239, 466);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(120, 36);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "Use selected amount";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(94, 466);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 36);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbxRecurringFrequency
            // 
            this.cbxRecurringFrequency.FormattingEnabled = true;
            this.cbxRecurringFrequency.Items.AddRange(new object[] {
            "DAILY",
            "WEEKLY",
            "MONTHLY",
            "QUARTERLY",
            "SEMI-ANNUAL",
            "ANNUALLY"});
            this.cbxRecurringFrequency.Location = new System.Drawing.Point(166, 381);
            this.cbxRecurringFrequency.Name = "cbxRecurringFrequency";
            this.cbxRecurringFrequency.Size = new System.Drawing.Size(121, 21);
            this.cbxRecurringFrequency.TabIndex = 5;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 95;
            // 
            // lblMembersName
            // 
            this.lblMembersName.AutoSize = true;
            this.lblMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMembersName.Location = new System.Drawing.Point(159, 88);
            this.lblMembersName.Name = "lblMembersName";
            this.lblMembersName.Size = new System.Drawing.Size(134, 16);
            this.lblMembersName.TabIndex = 6;
            this.lblMembersName.Text = "MEMBER\'S NAME";
            // 
            // txtMembersName
            // 
            this.txtMembersName.BackColor = System.Drawing.Color.White;
            this.txtMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMembersName.Location = new System.Drawing.Point(81, 114);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.ReadOnly = true;
            this.txtMembersName.Size = new System.Drawing.Size(291, 21);
            this.txtMembersName.TabIndex = 7;
            // 
            // ChooseCorrectPaymentAmount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 510);
            this.Controls.Add(this.txtMembersName);
            this.Controls.Add(this.lblMembersName);
            this.Controls.Add(this.cbxRecurringFrequency);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lstChooseAmount);
            this.Controls.Add(this.lblOrClickCancel);
            this.Controls.Add(this.lblChooseAmount);
            this.Name = "ChooseCorrectPaymentAmount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Correct Payment Amount";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
