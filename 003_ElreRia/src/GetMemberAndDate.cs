using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// GetDateRange with a member list on top. MemberID is the chosen member, or -1 for the
	/// "All Members" entry.
	/// </summary>
	public class GetMemberAndDate : GetDateRange
	{
		private const string MEMBERS_SQL = "Select MemberID, FirstName, LastName, CardNumber from Members Where Deleted = 0 order by LastName ASC, FirstName ASC";

		private Label lblMember;
		private ComboBox cbxMembers;

		private struct MemberEntry
		{
			public int MemberID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public GetMemberAndDate() : this(MEMBERS_SQL)
		{
		}

		/// <summary>
		/// membersSQL selects MemberID, FirstName, LastName and CardNumber of the members listed.
		/// </summary>
		protected GetMemberAndDate(string membersSQL)
		{
			AddMemberControls();
			PopulateMembers(membersSQL);
		}

		public int MemberID
		{
			get
			{
				if (cbxMembers.SelectedItem == null)
					return -1;
				return ((MemberEntry)cbxMembers.SelectedItem).MemberID;
			}
		}

		private void PopulateMembers(string membersSQL)
		{
			MemberEntry entry;
			entry.MemberID = -1;
			entry.Name = "All Members";
			cbxMembers.Items.Add(entry);
			DataSet ds = CSUtilities.GetDataSet("members", membersSQL);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.MemberID = Convert.ToInt32(row["MemberID"]);
					entry.Name = row["LastName"].ToString() + ", " + row["FirstName"].ToString() + " (" + row["CardNumber"].ToString() + ")";
					cbxMembers.Items.Add(entry);
				}
			}
			cbxMembers.SelectedIndex = 0;
		}

		/// <summary>
		/// The member row goes above the date controls, which move down to make room for it.
		/// </summary>
		private void AddMemberControls()
		{
			this.lblMember = new Label();
			this.cbxMembers = new ComboBox();
			this.SuspendLayout();
			foreach (Control c in this.Controls)
				c.Top += 40;
			this.lblMember.Location = new Point(24, 16);
			this.lblMember.Name = "lblMember";
			this.lblMember.Size = new Size(64, 21);
			this.lblMember.Text = "Member";
			this.lblMember.TextAlign = ContentAlignment.MiddleLeft;
			this.cbxMembers.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxMembers.Location = new Point(96, 16);
			this.cbxMembers.Name = "cbxMembers";
			this.cbxMembers.Size = new Size(272, 21);
			this.cbxMembers.TabIndex = 0;
			this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + 40);
			this.Controls.Add(this.lblMember);
			this.Controls.Add(this.cbxMembers);
			this.Name = "GetMemberAndDate";
			this.Text = "Get Member And Date";
			this.ResumeLayout(false);
		}
	}
}
