#region File Description
//This form is used to set the start and end dates of a membership if that was selected.
#endregion

using System;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class frmMembershipStartAndEndDates : Form
    {
        private string _PlanID;
        public frmMembershipStartAndEndDates(string planID)
        {
            InitializeComponent();
            _PlanID = planID;
        }
        //want to make sure the end date doesn't preceed the start date
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Equal values are rejected too. DateTimePicker values carry a time of day, so the
            // check compares full date and time.
            if (dtpStartDate.Value >= dtpEndDate.Value)
                MessageBox.Show("End date must be greater than start date");
            else
            {
                //update the start and end date in the database
                StringBuilder sb = new StringBuilder();
                sb.Append("Update MembershipPlan set StartDate = ");
                sb.Append(CSUtilities.GetDate(dtpStartDate.Value));
                sb.Append(",EndDate = ");
                sb.Append(CSUtilities.GetDate(dtpEndDate.Value));
                sb.Append(" Where PlanID = ");
                sb.Append(_PlanID);
                CSUtilities.IssueNonQuery(sb.ToString());
                // This form stays open beneath the warning step, and the duration step is skipped
                // on this path.
                DialogResult = DialogResult.OK;
                //take the user to the warning form
                frmMembershipExpirationWarning warning = new frmMembershipExpirationWarning(_PlanID);
                warning.ShowDialog();
            }

        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back reopens the start question with the same plan ID, modally over this form.
            frmPlanStartQuestion planQ = new frmPlanStartQuestion(_PlanID);
            planQ.ShowDialog();
        }
    }
}
