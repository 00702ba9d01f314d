/*
 * Edits the club-wide freeze settings, which are held both in the static CSFreezeOptions values
 * and in the FreezeOptions table row for CSGlobals.ClubID. On opening, the form copies the cached
 * values into its fee boxes and check boxes. On Save & Exit it makes sure a row for the club
 * exists, checks two combinations of options, writes an ActivityLog entry, updates the row and
 * then refreshes the cached values before closing. The fee boxes reformat their text when they
 * lose focus, and Cancel / Done closes without writing anything.
 */
using ElreRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public class frmFreezeOptions : Form
    {
        private System.Windows.Forms.Label lblFreezeFee;
        private System.Windows.Forms.TextBox txtFreezeFee;
        private System.Windows.Forms.CheckBox cbxSuspendMonthlyFees;
        private System.Windows.Forms.TextBox txtRecurringFee;
        private System.Windows.Forms.Label lblChargeRecurringFee;
        private System.Windows.Forms.CheckBox cbxExtendExpirationDate;
        private System.Windows.Forms.CheckBox cbxExtendMonthlyFees;
        private System.Windows.Forms.Button btnSaveAndExit;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Label lblEnterZero;
        private System.Windows.Forms.Label lblCheckBoxForYes;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because PopulateControls writes into the controls it
        /// creates.
        /// </summary>
        public frmFreezeOptions()
        {
            InitializeComponent();
            PopulateControls();
        }

        /// <summary>
        /// Loads the form from the cached CSFreezeOptions values, not from the database. Any
        /// nonzero flag checks its box, so 1 and any other nonzero value look the same.
        /// </summary>
        private void PopulateControls()
        {
            txtFreezeFee.Text = CSUtilities.FormatNumberToMoney(CSFreezeOptions.FreezeFee, true);
            txtRecurringFee.Text = CSUtilities.FormatNumberToMoney(CSFreezeOptions.MonthlyFreezeFee, true);
            if (CSFreezeOptions.ExtendExpirationDate != 0)
                cbxExtendExpirationDate.Checked = true;
            else
                cbxExtendExpirationDate.Checked = false;

            if (CSFreezeOptions.ExtendMonthlyFees != 0)
                cbxExtendMonthlyFees.Checked = true;
            else
                cbxExtendMonthlyFees.Checked = false;

            if (CSFreezeOptions.SuspendMonthlyFees != 0)
                cbxSuspendMonthlyFees.Checked = true;
            else
                cbxSuspendMonthlyFees.Checked = false;


        }

        /// <summary>
        /// Steps run in a fixed order: ensure a row exists, validate, log, update, then refresh the
        /// cache. Either validation return leaves the form open without updating the row.
        /// </summary>
        private void btnSaveAndExit_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from FreezeOptions Where ClubID = ");
            sb.Append(CSGlobals.ClubID);
            DataSet Data = CSUtilities.GetDataSet("test", sb.ToString());
            if (Data != null)
            {
                // With no row for the club, the later UPDATE would match nothing, so a default row
                // is inserted first. This happens before validation, so the row is kept even if
                // the save is refused.
                if (!(Data.Tables[0].Rows.Count > 0))
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("Insert into FreezeOptions (ClubID,PlanID,MinimumDaysBeforeAllowed,MinimumFreezeDays,MaximumFreezeDaysTotal,MaximumFreezeDays,FreezeFee,SuspendMonthlyFees,MonthlyFreezeFee,ExtendExpirationDate,ExtendGuestPassExpiration,ExtendMonthlyFees) VALUES(");
                    sb.Append(CSGlobals.ClubID);
                    // Defaults in column order after ClubID are PlanID 0, MinimumDaysBeforeAllowed
                    // 0, MinimumFreezeDays 0, MaximumFreezeDaysTotal 60 and MaximumFreezeDays 60.
                    // Then come FreezeFee 0, SuspendMonthlyFees 1, MonthlyFreezeFee 0,
                    // ExtendExpirationDate 1, ExtendGuestPassExpiration 1 and ExtendMonthlyFees 1.
                    sb.Append(",0,0,0,60,60,0,1,0,1,1,1)");
                    CSUtilities.IssueNonQuery(sb.ToString());
                }
            }

            // Adding payments to the end requires the expiration date to move as well. For
            // example, Extend payments checked with Extend expiration unchecked shows the message
            // and stops the save.
            if (cbxExtendMonthlyFees.Checked && !cbxExtendExpirationDate.Checked)
            {
                frmCSMessageBox label = new frmCSMessageBox("You cannot extend the recurring fees without extending the expiration date", 3);
                label.ShowDialog();
                return;
            }

            // Parsed once so the same int is both tested below and written to MonthlyFreezeFee.
            int MonthlyFee = CSUtilities.RemoveFormatting(txtRecurringFee.Text);

            // Stopping invoices and charging a recurring freeze fee exclude each other; a
            // recurring fee of zero passes this check.
            if (cbxSuspendMonthlyFees.Checked && MonthlyFee > 0)
            {
                frmCSMessageBox label = new frmCSMessageBox("You cannot suspend recurring fees and charge a recurring freeze fee", 3);
                label.ShowDialog();
                return;
            }

            // The log entry records only the freeze fee text, and an exception here does not stop
            // the update that follows.
            try
            {
                CSErrorLog.WriteToErrorLog("Changing freeze options");

                CSErrorLog.WriteToErrorLog("Setting freeze fee to " + txtFreezeFee.Text);
                StringBuilder stbActivityLogging = new StringBuilder();
                stbActivityLogging.Append("Insert Into ActivityLog (TableToLinkTo,LinkedTableId,LogDescription,LogEmployeeID,LogStationID,LogDate,LogTime,LogAction) Values(");
                // The entry links to the FreezeOptions table value paired with the club id, since
                // the settings are kept per club.
                stbActivityLogging.Append((int)CSTableActivity.TableToLinkToValue.FreezeOptions);
                stbActivityLogging.Append(",");
                stbActivityLogging.Append(CSGlobals.ClubID);
                // Doubling single quotes keeps fee text that contains an apostrophe inside the SQL
                // string literal.
                stbActivityLogging.Append(",'Set Freeze Fee to " + txtFreezeFee.Text.Replace("'", "''") + "',");
                stbActivityLogging.Append(CSCurrentUser.GetInstance().EmployeeID);
                stbActivityLogging.Append(",");
                stbActivityLogging.Append(CSGlobals.StationID);
                stbActivityLogging.Append(",");
                stbActivityLogging.Append(CSUtilities.GetDate(DateTime.Today));
                stbActivityLogging.Append(",");
                stbActivityLogging.Append(CSUtilities.GetTime(DateTime.Now));
                stbActivityLogging.Append(",");
                stbActivityLogging.Append((int)CSTableActivity.ActionTakenValue.Update);
                stbActivityLogging.Append(")");
                CSUtilities.IssueNonQuery(stbActivityLogging.ToString());
            }
            catch (Exception ex)
            {
            }

            // The builder is reused, and clearing it drops the earlier SELECT or INSERT text.
            sb.Remove(0, sb.Length);
            sb.Append("Update FreezeOptions Set FreezeFee = ");
            sb.Append(CSUtilities.RemoveFormatting(txtFreezeFee.Text));
            sb.Append(",SuspendMonthlyFees = ");
            // Each check box maps to 1 or 0 both in the SQL and in the cached CSFreezeOptions
            // flag, so the cache and the row agree after the update.
            if (cbxSuspendMonthlyFees.Checked)
            {
                CSFreezeOptions.SuspendMonthlyFees = 1;
                sb.Append("1");
            }
            else
            {
                CSFreezeOptions.SuspendMonthlyFees = 0;
                sb.Append("0");
            }

            sb.Append(",MonthlyFreezeFee = ");
            sb.Append(MonthlyFee);
            sb.Append(",ExtendExpirationDate = ");
            if (cbxExtendExpirationDate.Checked)
            {
                sb.Append("1");
                CSFreezeOptions.ExtendExpirationDate = 1;
            }
            else
            {
                sb.Append("0");
                CSFreezeOptions.ExtendExpirationDate = 0;
            }
            sb.Append(",ExtendMonthlyFees = ");
            if (cbxExtendMonthlyFees.Checked)
            {
                CSFreezeOptions.ExtendMonthlyFees = 1;
                sb.Append("1");
            }
            else
            {
                CSFreezeOptions.ExtendMonthlyFees = 0;
                sb.Append("0");
            }

            sb.Append(" WHERE ClubID = ");
            sb.Append(CSGlobals.ClubID);

            CSUtilities.IssueNonQuery(sb.ToString());
            // The fees are cached after the write so a later PopulateControls shows the saved
            // amounts.
            CSFreezeOptions.FreezeFee = CSUtilities.RemoveFormatting(txtFreezeFee.Text);
            CSFreezeOptions.MonthlyFreezeFee = CSUtilities.RemoveFormatting(txtRecurringFee.Text);

            Close();
        }

        /// <summary>
        /// Leaving the box passes its text through fixDecimalsText, so Save &amp; Exit reads the
        /// text in that form.
        /// </summary>
        private void txtRecurringFee_LostFocus(object sender, EventArgs e)
        {
            txtRecurringFee.Text = CSUtilities.fixDecimalsText(txtRecurringFee.Text);
        }

        private void txtFreezeFee_LostFocus(object sender, EventArgs e)
        {
            txtFreezeFee.Text = CSUtilities.fixDecimalsText(txtFreezeFee.Text);
        }

        /// <summary>
        /// Closes without touching the database or the cached values. Because ControlBox is off,
        /// this button and Save &amp; Exit are the only ways the form offers to close.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            Close();
        }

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
        /// Designer layout that also attaches the LostFocus and Click handlers, so renaming a
        /// handler means changing its name here too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFreezeOptions));
            this.lblFreezeFee = new System.Windows.Forms.Label();
            this.txtFreezeFee = new System.Windows.Forms.TextBox();
            this.cbxSuspendMonthlyFees = new System.Windows.Forms.CheckBox();
            this.txtRecurringFee = new System.Windows.Forms.TextBox();
            this.lblChargeRecurringFee = new System.Windows.Forms.Label();
            this.cbxExtendExpirationDate = new System.Windows.Forms.CheckBox();
            this.cbxExtendMonthlyFees = new System.Windows.Forms.CheckBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnSaveAndExit = new System.Windows.Forms.Button();
            this.lblEnterZero = new System.Windows.Forms.Label();
            this.lblCheckBoxForYes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFreezeFee
            // 
            this.lblFreezeFee.Location = new System.Drawing.Point(35, 6);
            this.lblFreezeFee.Name = "lblFreezeFee";
            this.lblFreezeFee.Size = new System.Drawing.Size(494, 39);
            this.lblFreezeFee.TabIndex = 6;
            this.lblFreezeFee.Text = "WHAT IS THE FEE FOR FREEZING A MEMBERSHIP?";
            this.lblFreezeFee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFreezeFee
            // 
            this.txtFreezeFee.Location = new System.Drawing.Point(239, 62);
            this.txtFreezeFee.Name = "txtFreezeFee";
            this.txtFreezeFee.Size = new System.Drawing.Size(86, 22);
            this.txtFreezeFee.TabIndex = 7;
            this.txtFreezeFee.LostFocus += new System.EventHandler(this.txtFreezeFee_LostFocus);
            // 
            // cbxSuspendMonthlyFees
            // 
            this.cbxSuspendMonthlyFees.Location = new System.Drawing.Point(65, 206);
            this.cbxSuspendMonthlyFees.Name = "cbxSuspendMonthlyFees";
            this.cbxSuspendMonthlyFees.Size = new System.Drawing.Size(435, 55);
            this.cbxSuspendMonthlyFees.TabIndex = 8;
            this.cbxSuspendMonthlyFees.Text = "SHOULD RECURRING PAYMENTS (Invoices) BE STOPPED WHILE FROZEN?";
            this.cbxSuspendMonthlyFees.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxSuspendMonthlyFees.UseVisualStyleBackColor = true;
            // 
            // txtRecurringFee
            // 
            this.txtRecurringFee.Location = new System.Drawing.Point(239, 141);
            this.txtRecurringFee.Name = "txtRecurringFee";
            this.txtRecurringFee.Size = new System.Drawing.Size(86, 22);
            this.txtRecurringFee.TabIndex = 10;
            this.txtRecurringFee.LostFocus += new System.EventHandler(this.txtRecurringFee_LostFocus);
            // 
            // lblChargeRecurringFee
            // 
            this.lblChargeRecurringFee.Location = new System.Drawing.Point(90, 95);
            this.lblChargeRecurringFee.Name = "lblChargeRecurringFee";
            this.lblChargeRecurringFee.Size = new System.Drawing.Size(385, 44);
            this.lblChargeRecurringFee.TabIndex = 9;
            this.lblChargeRecurringFee.Text = "WHAT IS THE RECURRING FEE (invoice) WHILE MEMBERSHIP IS FROZEN?";
            this.lblChargeRecurringFee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxExtendExpirationDate
            // 
            this.cbxExtendExpirationDate.Location = new System.Drawing.Point(65, 284);
            this.cbxExtendExpirationDate.Name = "cbxExtendExpirationDate";
            this.cbxExtendExpirationDate.Size = new System.Drawing.Size(435, 55);
            this.cbxExtendExpirationDate.TabIndex = 13;
            this.cbxExtendExpirationDate.Text = "SHOULD THE EXPIRATION DATE BE EXTENDED BY THE LENGTH OF THE FREEZE?";
            this.cbxExtendExpirationDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxExtendExpirationDate.UseVisualStyleBackColor = true;
            // 
            // cbxExtendMonthlyFees
            // 
            this.cbxExtendMonthlyFees.Location = new System.Drawing.Point(65, 348);
            this.cbxExtendMonthlyFees.Name = "cbxExtendMonthlyFees";
            this.cbxExtendMonthlyFees.Size = new System.Drawing.Size(435, 55);
            this.cbxExtendMonthlyFees.TabIndex = 14;
            this.cbxExtendMonthlyFees.Text = "SHOULD ADDITIONAL PAYMENTS (Invoices) BE ADDED TO THE END OF THE CURRENT PAYMENTS?";
            this.cbxExtendMonthlyFees.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxExtendMonthlyFees.UseVisualStyleBackColor = true;
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(97, 459);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(132, 63);
            this.btnDone.TabIndex = 16;
            this.btnDone.Text = "Cancel / Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnSaveAndExit
            // 
            this.btnSaveAndExit.Location = new System.Drawing.Point(336, 459);
            this.btnSaveAndExit.Name = "btnSaveAndExit";
            this.btnSaveAndExit.Size = new System.Drawing.Size(132, 63);
            this.btnSaveAndExit.TabIndex = 15;
            this.btnSaveAndExit.Text = "Save && Exit";
            this.btnSaveAndExit.UseVisualStyleBackColor = true;
            this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
            // 
            // lblEnterZero
            // 
            this.lblEnterZero.AutoSize = true;
            this.lblEnterZero.Location = new System.Drawing.Point(175, 40);
            this.lblEnterZero.Name = "lblEnterZero";
            this.lblEnterZero.Size = new System.Drawing.Size(214, 16);
            this.lblEnterZero.TabIndex = 17;
            this.lblEnterZero.Text = "Enter zero if no fee is charged";
            // 
            // lblCheckBoxForYes
            // 
            this.lblCheckBoxForYes.Location = new System.Drawing.Point(12, 167);
            this.lblCheckBoxForYes.Name = "lblCheckBoxForYes";
            this.lblCheckBoxForYes.Size = new System.Drawing.Size(135, 35);
            this.lblCheckBoxForYes.TabIndex = 18;
            this.lblCheckBoxForYes.Text = "Check for Yes, Uncheck for NO";
            // 
            // frmFreezeOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 559);
            this.ControlBox = false;
            this.Controls.Add(this.lblCheckBoxForYes);
            this.Controls.Add(this.lblEnterZero);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnSaveAndExit);
            this.Controls.Add(this.cbxExtendMonthlyFees);
            this.Controls.Add(this.cbxExtendExpirationDate);
            this.Controls.Add(this.txtRecurringFee);
            this.Controls.Add(this.lblChargeRecurringFee);
            this.Controls.Add(this.cbxSuspendMonthlyFees);
            this.Controls.Add(this.txtFreezeFee);
            this.Controls.Add(this.lblFreezeFee);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmFreezeOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Freeze Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
