#region File Description
//Form used to set how long a membership plan runs. The length is set with two
//variables: a number from 1 to 99 and a unit of days, weeks, months or years,
//or the membership runs until cancelled.
//ie a membership may run for 30 days or for 2 weeks. This information is the
//length of time or expiration date of the membership.
#endregion

using System;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class frmMembershipDuration : Form
    {
        /// <summary>
        /// ID of the plan record that every step of the wizard updates. It is passed unchanged to
        /// the next form.
        /// </summary>
        private string _PlanID;
        public frmMembershipDuration(string planID)
        {
            InitializeComponent();
            //save the new memebership's ID
            _PlanID = planID;
            // The items must exist before SelectedIndex is set below, or setting index 0 on an
            // empty list would throw.
            PopulateMultiplierBox();
            //set defaults to the combo boxes
            cbxDuration.SelectedIndex = 0;
            cbxMultiplier.SelectedIndex = 0;
        }
        //this form has 99 possible menu items that range from 1 to 99. This populates the menu.
        private void PopulateMultiplierBox()
        {
            // The item at index i-1 holds i, so the chosen number is the selected index plus one.
            for (int i = 1; i < 100;i++ )
                cbxMultiplier.Items.Add(i.ToString());
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            frmPlanStartQuestion planQ = new frmPlanStartQuestion(_PlanID);
            planQ.ShowDialog();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            //find out what was chosen from the number
            if (cbxDuration.SelectedIndex < 0)
                MessageBox.Show("You must select a number");
            //find out what was selected from the duration length
            else if (cbxMultiplier.SelectedIndex < 0)
                MessageBox.Show("You must select a duration");
            else
            {
                //grab the multiplier and add one to it due to the form being 0 based
                int multiplier = cbxMultiplier.SelectedIndex;
                // Example: the third item is "3" at index 2, so it is stored as Multiplier 3.
                multiplier++;
                string duration = "D";
                //grab the duration and convert it to the database value
                switch (cbxDuration.SelectedIndex)
                {
                    // The case order must match the item order of cbxDuration in the designer:
                    // DAY(s), WEEK(s), MONTH(s), YEAR(s), Until Cancelled.
                    case 0:
                        duration = "D";
                        break;
                    case 1:
                        duration = "W";
                        break;
                    case 2:
                        duration = "M";
                        break;
                    case 3:
                        duration = "Y";
                        break;
                    case 4:
                        // "Until Cancelled" is stored as L, and a multiplier is still written with
                        // it.
                        duration = "L";
                        break;
                    default:
                        duration = "D";
                        break;

                }
                //update database
                StringBuilder sb = new StringBuilder();
                sb.Append("Update MembershipPlan Set Duration = '");
                sb.Append(duration);
                sb.Append("',Multiplier = ");
                sb.Append(multiplier);
                sb.Append(" Where PlanID = ");
                sb.Append(_PlanID);
                CSUtilities.IssueNonQuery(sb.ToString());
                DialogResult = DialogResult.OK;
                // The form is hidden rather than closed so the warning step runs modally on top.
                // It is disposed only after that step returns.
                Hide();
                frmMembershipExpirationWarning warning = new frmMembershipExpirationWarning(_PlanID);
                warning.ShowDialog();
                Dispose();
            }
        }
    }
}
