/*
 * Mailing-label dialog whose properties expose the Checked state of two radio groups: member
 * status and who receives the mailing.
 */
using System.Windows.Forms;

namespace ElreRia
{
	public partial class GetMailingLabelInfo : System.Windows.Forms.Form
	{
		public GetMailingLabelInfo()
		{
			InitializeComponent();
		}

        public bool Both
        {
            get { return optStatusBoth.Checked; }
        }
        public bool Members
        {
            get { return this.optStatusMembers.Checked; }
        }
        public bool Prospects
        {
            get { return this.optStatusProspects.Checked; }
        }

        public bool MailMember
        {
            get { return this.optMailMember.Checked; }
        }
        /// <summary>
        /// Write-only. Disabling the option leaves its Checked state unchanged, so Responsible
        /// reads it as is.
        /// </summary>
        public bool ResponsibleAllowed
        {
            set { optMailResponsible.Enabled = value; }
        }
        public bool Responsible
        {
            get { return optMailResponsible.Checked; }
        }
	}
}
