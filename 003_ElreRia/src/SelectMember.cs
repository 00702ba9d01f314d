/*
 * Lists the members a query returns in a drop-down headed by an "All Members" entry, and lets a
 * search dialog jump to one of them. MemberID reports the choice only after OK. The default query
 * lists members not marked deleted, by last and then first name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for one member for a report. MemberID is the chosen member, or -1 for "All Members"
	/// and when the dialog is closed without OK. Search finds a member through frmSearchDialog.
	/// </summary>
	public class SelectMember : Form
	{
		private const string MEMBERS_SQL = "Select MemberID, FirstName, LastName, CardNumber from Members Where Deleted = 0 order by LastName ASC, FirstName ASC";

		private Label lblMember;
		private ComboBox cbxMembers;
		private CSButton btnSearch;
		private CSButton btnOK;
		private CSButton btnCancel;

		private struct MemberEntry
		{
			public int MemberID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public SelectMember() : this(MEMBERS_SQL)
		{
		}

		/// <summary>
		/// membersSQL selects MemberID, FirstName, LastName and CardNumber of the members listed.
		/// </summary>
		public SelectMember(string membersSQL)
		{
			InitializeComponent();
			PopulateMembers(membersSQL);
		}

		public int MemberID
		{
			get
			{
				if (DialogResult != DialogResult.OK || cbxMembers.SelectedItem == null)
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
					// Each entry reads "LastName, FirstName (CardNumber)"; the reused struct
					// variable is boxed as a fresh copy on each Add, so the entries stay distinct.
					entry.Name = row["LastName"].ToString() + ", " + row["FirstName"].ToString() + " (" + row["CardNumber"].ToString() + ")";
					cbxMembers.Items.Add(entry);
				}
			}
			cbxMembers.SelectedIndex = 0;
		}

		/// <summary>
		/// Selects the member the search returns, when that member is in the list.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			frmSearchDialog search = new frmSearchDialog();
			// Nothing changes when the search dialog is closed without OK.
			if (search.ShowDialog() == DialogResult.OK)
			{
				// The scan compares every entry, including the -1 "All Members" one; when none
				// matches, the message shows and the current selection is left as it was.
				for (int i = 0; i < cbxMembers.Items.Count; i++)
				{
					if (((MemberEntry)cbxMembers.Items[i]).MemberID == search.MemberID)
					{
						cbxMembers.SelectedIndex = i;
						return;
					}
				}
				MessageBox.Show("That member is not in this list");
			}
		}

		private void InitializeComponent()
		{
			this.lblMember = new Label();
			this.cbxMembers = new ComboBox();
			this.btnSearch = new CSButton();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblMember
			// 
			this.lblMember.Location = new Point(16, 16);
			this.lblMember.Name = "lblMember";
			this.lblMember.Size = new Size(320, 20);
			this.lblMember.Text = "Choose a member";
			// 
			// cbxMembers
			// 
			this.cbxMembers.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxMembers.Location = new Point(16, 40);
			this.cbxMembers.Name = "cbxMembers";
			this.cbxMembers.Size = new Size(320, 21);
			this.cbxMembers.TabIndex = 0;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new Point(344, 36);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new Size(80, 28);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "Search...";
			this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(112, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(232, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// SelectMember
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(440, 128);
			this.Controls.Add(this.lblMember);
			this.Controls.Add(this.cbxMembers);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectMember";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Select Member";
			this.ResumeLayout(false);
		}
	}
}
