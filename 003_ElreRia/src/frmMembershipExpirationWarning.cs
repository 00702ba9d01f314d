#region File Description
//This form is used to determine how much time is left on a membership. The
//membership is warned if they are close to their expiration date. This time
//can be set by picking a duration and how long the membership is from expiring
#endregion

using System;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class frmMembershipExpirationWarning : Form
    {
        string _PlanID;
        //recevie the ID of of the just added membership plan
        public frmMembershipExpirationWarning( string planID)
        {
            // This is the same plan record as the duration or date step that opened this form.
            _PlanID = planID;
            InitializeComponent();
            //set the form combo boxes
            PopulateMultiplierComboBox();
            // With index 0 on both boxes, an untouched form stores a warning of 1 day.
            cbxMultiplier.SelectedIndex = 0;
            cbxDuration.SelectedIndex = 0;
        }

        //method used to poulate the box used to identify the expiration warning duration
        private void PopulateMultiplierComboBox()
        {
            for (int i = 1; i < 100; i++)
                cbxMultiplier.Items.Add(i.ToString());
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            //get the multiplier and add 1 to it since the combo box is 0 based
            int multiplier = cbxMultiplier.SelectedIndex;
            // Index 0 holds "1", so one is added. Example: index 6 is stored as WarningMultiplier
            // 7.
            multiplier++;
            string duration = "D";
            //determine the chosen duration of the membership
            switch (cbxDuration.SelectedIndex)
            {
                // The case order mirrors this form's cbxDuration items: Day(s), Week(s), Month(s),
                // Year(s), NEVER.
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
                    // NEVER is stored with the same L code used for "Until Cancelled" on the
                    // duration step.
                    duration = "L";
                    break;
                default:
                    duration = "D";
                    break;

            }
            //update the database with the warning duration
            StringBuilder sb = new StringBuilder();
            sb.Append("Update MembershipPlan Set WarningDuration = '");
            sb.Append(duration);
            sb.Append("',WarningMultiplier = ");
            sb.Append(multiplier);
            sb.Append(" Where PlanID = ");
            sb.Append(_PlanID);
            CSUtilities.IssueNonQuery(sb.ToString());
            DialogResult = DialogResult.OK;
            //launch a new form to edit this addition
            frmAddMembershipPlan addMembership = new frmAddMembershipPlan();
            // Once the warning is saved, the plan record is reopened with the same ID.
            addMembership.setMode(false, _PlanID);
            Hide();
            addMembership.ShowDialog();
            Dispose();
        }
    }
}
