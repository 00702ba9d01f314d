/*
 * Edits one membership plan's time limit and its check-in warning limit. Each is entered as a
 * number with a Minutes or Hours unit and is stored in minutes in the MembershipPlanRestrictions
 * row with TypeOfRestriction 7. The static PlanID must be set first, because the constructor's
 * SetRadioButtons queries CheckinDuration for that plan to decide which radio button starts
 * checked. Choosing static times enables a button that opens frmChooseTimeDurations for the same
 * plan. Save checks the limit, converts hours to minutes, updates the row or inserts one, and then
 * closes with OK, after which NumberOfMinutes and NumberOfMinutesWarning hold the minute values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmChooseTimeLimit.
	/// </summary>
	public class frmChooseTimeLimit : System.Windows.Forms.Form
	{
		private CSButton cmdSave;
		private System.Windows.Forms.TextBox txtHowMany;
		private System.Windows.Forms.ComboBox cbxMinutesHours;
		private System.Windows.Forms.Label lblChooseTimeLimit;
		private CSButton cmdCancel;

        private System.Windows.Forms.TextBox txtHowManyWarning;
        private System.Windows.Forms.ComboBox cbxMinutesHoursWarning;
        private System.Windows.Forms.Label lblChooseCheckinWarning;

		/// <summary>
		/// These hold minutes once SaveRestrictions has run. Before that they hold whatever the
		/// setters were given.
		/// </summary>
		private int m_NumberOfMinutes;
        private int m_NumberOfMinutesWarning;

		public int NumberOfMinutes
		{
			get{return m_NumberOfMinutes;}
			// The setter also writes the number into the text box, which is read with the unit the
			// combo box shows. For example, 120 shows as "120" next to the default Minutes and is
			// stored as 120 if saved unchanged.
			set{m_NumberOfMinutes = value; txtHowMany.Text = m_NumberOfMinutes.ToString();}
		}

        public int NumberOfMinutesWarning
        {
            get { return m_NumberOfMinutesWarning; }
            set { m_NumberOfMinutesWarning = value; txtHowManyWarning.Text = m_NumberOfMinutesWarning.ToString(); }
        }

		private static string m_PlanID;

		private System.Windows.Forms.GroupBox gbxHowToCalculateTime;
		private System.Windows.Forms.RadioButton rbCalculateTime;
		private System.Windows.Forms.RadioButton rbStaticTimes;
		private CSButton btnAddEditDurations;
		
		public static string PlanID{set{m_PlanID = value;}}

		private System.ComponentModel.Container components = null;

		public frmChooseTimeLimit()
		{
			InitializeComponent();
			// Index 0 is "Minutes" in the designer's item list, so numbers count as minutes unless
			// the unit is changed.
			cbxMinutesHours.SelectedIndex = 0;
            cbxMinutesHoursWarning.SelectedIndex = 0;
			// Disabled before SetRadioButtons runs. Checking a radio raises CheckedChanged, which
			// sets Enabled from rbStaticTimes.
			btnAddEditDurations.Enabled = false;
			SetRadioButtons();
		}

	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.cmdSave = new ElreRia.CSButton();
            this.cmdCancel = new ElreRia.CSButton();
            this.txtHowMany = new System.Windows.Forms.TextBox();
            this.cbxMinutesHours = new System.Windows.Forms.ComboBox();
            this.lblChooseTimeLimit = new System.Windows.Forms.Label();
            this.lblChooseCheckinWarning = new System.Windows.Forms.Label();
            this.txtHowManyWarning = new System.Windows.Forms.TextBox();
            this.cbxMinutesHoursWarning = new System.Windows.Forms.ComboBox();
            this.btnAddEditDurations = new ElreRia.CSButton();
            this.gbxHowToCalculateTime = new System.Windows.Forms.GroupBox();
            this.rbStaticTimes = new System.Windows.Forms.RadioButton();
            this.rbCalculateTime = new System.Windows.Forms.RadioButton();
            this.gbxHowToCalculateTime.SuspendLayout();
            this.SuspendLayout();
            this.cmdSave.Location = new System.Drawing.Point(13, 222);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(107, 41);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "Save && Exit";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(253, 222);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 41);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.txtHowMany.Location = new System.Drawing.Point(207, 21);
            this.txtHowMany.MaxLength = 6;
            this.txtHowMany.Name = "txtHowMany";
            this.txtHowMany.Size = new System.Drawing.Size(40, 20);
            this.txtHowMany.TabIndex = 2;
            this.cbxMinutesHours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMinutesHours.Items.AddRange(new object[] {
            "Minutes",
            "Hours"});
            this.cbxMinutesHours.Location = new System.Drawing.Point(253, 21);
            this.cbxMinutesHours.Name = "cbxMinutesHours";
            this.cbxMinutesHours.Size = new System.Drawing.Size(100, 21);
            this.cbxMinutesHours.TabIndex = 3;
            this.lblChooseTimeLimit.Location = new System.Drawing.Point(13, 21);
            this.lblChooseTimeLimit.Name = "lblChooseTimeLimit";
            this.lblChooseTimeLimit.Size = new System.Drawing.Size(180, 21);
            this.lblChooseTimeLimit.TabIndex = 4;
            this.lblChooseTimeLimit.Text = "Choose the time limit";
            this.lblChooseTimeLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblChooseCheckinWarning.Location = new System.Drawing.Point(13, 62);
            this.lblChooseCheckinWarning.Name = "lblChooseCheckinWarning";
            this.lblChooseCheckinWarning.Size = new System.Drawing.Size(180, 21);
            this.lblChooseCheckinWarning.TabIndex = 5;
            this.lblChooseCheckinWarning.Text = "Choose checkin warning limit";
            this.lblChooseCheckinWarning.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtHowManyWarning.Location = new System.Drawing.Point(207, 62);
            this.txtHowManyWarning.MaxLength = 6;
            this.txtHowManyWarning.Name = "txtHowManyWarning";
            this.txtHowManyWarning.Size = new System.Drawing.Size(40, 20);
            this.txtHowManyWarning.TabIndex = 6;
            this.cbxMinutesHoursWarning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMinutesHoursWarning.Items.AddRange(new object[] {
            "Minutes",
            "Hours"});
            this.cbxMinutesHoursWarning.Location = new System.Drawing.Point(253, 62);
            this.cbxMinutesHoursWarning.Name = "cbxMinutesHoursWarning";
            this.cbxMinutesHoursWarning.Size = new System.Drawing.Size(100, 21);
            this.cbxMinutesHoursWarning.TabIndex = 7;
            this.btnAddEditDurations.Location = new System.Drawing.Point(133, 222);
            this.btnAddEditDurations.Name = "btnAddEditDurations";
            this.btnAddEditDurations.Size = new System.Drawing.Size(107, 41);
            this.btnAddEditDurations.TabIndex = 8;
            this.btnAddEditDurations.Text = "Set Checkin Duration";
            this.btnAddEditDurations.Click += new System.EventHandler(this.btnAddEditDurations_Click);
            this.gbxHowToCalculateTime.Controls.Add(this.rbStaticTimes);
            this.gbxHowToCalculateTime.Controls.Add(this.rbCalculateTime);
            this.gbxHowToCalculateTime.Location = new System.Drawing.Point(13, 97);
            this.gbxHowToCalculateTime.Name = "gbxHowToCalculateTime";
            this.gbxHowToCalculateTime.Size = new System.Drawing.Size(340, 111);
            this.gbxHowToCalculateTime.TabIndex = 9;
            this.gbxHowToCalculateTime.TabStop = false;
            this.gbxHowToCalculateTime.Text = "How to calculate duration of checkin time";
            this.rbStaticTimes.Location = new System.Drawing.Point(13, 62);
            this.rbStaticTimes.Name = "rbStaticTimes";
            this.rbStaticTimes.Size = new System.Drawing.Size(320, 35);
            this.rbStaticTimes.TabIndex = 1;
            this.rbStaticTimes.Text = "Display a Choice Of Time Durations at Checkin Screen";
            this.rbStaticTimes.CheckedChanged += new System.EventHandler(this.rbStaticTimes_CheckedChanged);
            this.rbCalculateTime.Location = new System.Drawing.Point(13, 21);
            this.rbCalculateTime.Name = "rbCalculateTime";
            this.rbCalculateTime.Size = new System.Drawing.Size(320, 34);
            this.rbCalculateTime.TabIndex = 0;
            this.rbCalculateTime.Text = "Calculate time from check in time and check out time";
            this.rbCalculateTime.CheckedChanged += new System.EventHandler(this.rbCalculateTime_CheckedChanged);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 320);
            this.ControlBox = false;
            this.Controls.Add(this.gbxHowToCalculateTime);
            this.Controls.Add(this.btnAddEditDurations);
            this.Controls.Add(this.cbxMinutesHoursWarning);
            this.Controls.Add(this.txtHowManyWarning);
            this.Controls.Add(this.txtHowMany);
            this.Controls.Add(this.lblChooseCheckinWarning);
            this.Controls.Add(this.lblChooseTimeLimit);
            this.Controls.Add(this.cbxMinutesHours);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Name = "frmChooseTimeLimit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Time Limit";
            this.gbxHowToCalculateTime.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            int myMinutes = 0;
            try
            {
                // Text that won't parse leaves myMinutes at 0, so "abc" and "0" both lead to the
                // same message.
                myMinutes = Convert.ToInt32(txtHowMany.Text);
            }
            catch (Exception) { } // we just check it here

            if (myMinutes == 0)
            {
                MessageBox.Show("You must select a number of minutes");
                txtHowMany.Focus();
                txtHowMany.SelectAll();
                return;
            }

            // On a false result the form stays open with the user's entries in place.
            if (SaveRestrictions())
            {
                DialogResult = DialogResult.OK;
                Close();
            }

        }

		private bool SaveRestrictions()
		{
			try
			{
                m_NumberOfMinutes = Convert.ToInt32(txtHowMany.Text);
                // The warning box must hold an integer as well. An empty or non-numeric warning
                // makes Convert throw, and the method returns false.
                m_NumberOfMinutesWarning = Convert.ToInt32(txtHowManyWarning.Text);
			}
			catch(Exception)
			{
                if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("You must select a number");
                }
                else    // english
                {
                    MessageBox.Show("You must select a number");
                }
                return false;
			}

			// convert hours to minutes if necessary
			if (cbxMinutesHours.SelectedIndex == 1)  // 1 = hours
				m_NumberOfMinutes *= 60;

			// Converts hours to minutes on its own unit, for example 2 with Hours becomes 120.
			if (cbxMinutesHoursWarning.SelectedIndex == 1)  // 1 = hours
				m_NumberOfMinutesWarning *= 60;
			
			// For plan "0" nothing is written, but true is still returned. The dialog closes with
			// OK and the minute values are available only through the properties.
			if (m_PlanID != "0")
			{
				// see if we can find a time limit restriction for this plan
				string query = "Select MembershipPlanRestrictionID FROM MembershipPlanRestrictions WHERE MembershipPlanID = ";
				// The same type code 7 appears in this query, the update and the insert below, and
				// all three must match.
				query += m_PlanID + " AND TypeOfRestriction = 7";
	
					DataSet myDS = CSUtilities.GetDataSet("plan", query);
					// There is at most one time-limit row per plan: an update if one exists, otherwise an
					// insert.
					if (myDS != null && myDS.Tables[0].Rows.Count > 0)
					{
						StringBuilder update = new StringBuilder("UPDATE MembershipPlanRestrictions SET Quantity = ");
						update.Append(m_NumberOfMinutes);
                        update.Append(", WarningLimit = ");
                        update.Append(m_NumberOfMinutesWarning);
						update.Append(" WHERE MembershipPlanID = ");
						update.Append(m_PlanID);
						update.Append(" AND TypeOfRestriction = 7");
				
						CSUtilities.IssueNonQuery(update.ToString());
					}
					else   // insert a new value into the restrictions
					{
                        // Inserts a new row with FamilyAsOne set to 0. The second argument is only
                        // the StringBuilder's starting capacity.
                        StringBuilder update = new StringBuilder("INSERT INTO MembershipPlanRestrictions (MembershipPlanID,TypeOfRestriction,Quantity,WarningLimit,FamilyAsOne) VALUES (",250);
						update.Append(m_PlanID);
						update.Append(",");
						update.Append(7);
						update.Append(",");
						update.Append(m_NumberOfMinutes);
                        update.Append(",");
						update.Append(m_NumberOfMinutesWarning);
						update.Append(",0)");
				
						CSUtilities.IssueNonQuery(update.ToString());
					}
				
				
			}
            return true;  // we finished and did it successfully
		}

		private void btnAddEditDurations_Click(object sender, System.EventArgs e)
		{
			// The static plan ID is set before construction because the durations form loads its
			// list inside its constructor.
			frmChooseTimeDurations.PlanID = m_PlanID;
			frmChooseTimeDurations myDuration = new frmChooseTimeDurations();
			myDuration.ShowDialog();
		}

		private void SetRadioButtons()
		{
			// check whether this plan offers fixed checkin durations
			string query = "Select CheckinDurationID from CheckinDuration Where MembershipPlanID = ";
			// Any CheckinDuration row for the plan makes static times the starting choice.
			query += m_PlanID;
		
				DataSet myDS = CSUtilities.GetDataSet("durations", query);
				if (myDS != null && myDS.Tables[0].Rows.Count > 0)
				{
					rbStaticTimes.Checked = true;
				}
				else
				{
					rbCalculateTime.Checked = true;
				}
			
		}

		private void rbCalculateTime_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both handlers apply the same rule, so the button follows rbStaticTimes whichever
			// radio raised the event.
			btnAddEditDurations.Enabled = rbStaticTimes.Checked;
		}

		private void rbStaticTimes_CheckedChanged(object sender, System.EventArgs e)
		{
			btnAddEditDurations.Enabled = rbStaticTimes.Checked;
		}
	}
}
