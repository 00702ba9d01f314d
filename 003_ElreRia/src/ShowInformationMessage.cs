/*
 * Looks up a stored information message by ID and, unless it is marked not to show, displays its
 * title and two text blocks in a modal frmInformation dialog.
 */
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Text;

namespace ElreRia
{
    public class ShowInformationMessage
    {
        public const int RENEW_MEMBERSHIP_ID = 1; 
        public const int LIFETIME_BILLING_ID = 2; 
        public const int CAMERA_ID = 3;
        public const int SCREEN_RESOLUTION = 4;
        public const int ENTERED_PROSPECTS = 5;
        public const int QUICKBOOKS_REQUIRED = 6;
        public ShowInformationMessage()
        {
        }

        public static bool Show(int messageID)
        {
            bool shownAlready = false;
            frmInformation frmInfo = new frmInformation();
            // The integer ID is appended straight into the query, and the DontShow = 0 filter
            // means a suppressed or unknown ID returns no rows, so no dialog appears.
            StringBuilder sb = new StringBuilder("Select * From InformationMessages WHERE MessageID = ", 500);
            sb.Append(messageID);
            sb.Append(" AND DontShow = 0");
            DataSet ds = CSUtilities.GetDataSet("info", sb.ToString());
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The ID is stored in a static field on frmInformation before ShowDialog, so
                    // it is already set while the dialog is open.
                    frmInformation.CurrentMessageID = messageID;
                    frmInfo.SetTopText(ds.Tables[0].Rows[0]["MessageTextTop"].ToString());
                    frmInfo.SetBottomText(ds.Tables[0].Rows[0]["MessageTextBottom"].ToString());
                    frmInfo.SetTitle(ds.Tables[0].Rows[0]["MessageTitle"].ToString());
                    frmInfo.ShowDialog();
                }
            }
            // The flag starts false and nothing here changes it, so the caller gets false whether
            // or not the dialog appeared.
            return shownAlready;
        }

    }
}
