/*
 * A tab control that lists prospects from the Members table in a sortable ListView keyed by card
 * number, with action buttons gated by member rights. AddRows is the only query path. Initialize
 * loads all prospects; AddProspectToList loads one ID, or every ID from a starting point, and
 * skips card numbers already listed. Each row keeps its MemberID in Tag for notes, sale and
 * delete. A sale hands the ID to CSGlobals.MembersScreen and removes the row here.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The Prospects tab: the Members rows that have Prospect set (guests and people who asked
	/// about the club), with the buttons that add a prospect, keep notes, sell a first membership
	/// and delete one. A sale turns the prospect into a member and moves the row to the Members tab.
	/// </summary>
	public class Prospects : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelList;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView lstProspects;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colCardNumber;
		private System.Windows.Forms.ColumnHeader colHomePhone;
		private System.Windows.Forms.ColumnHeader colCampaign;
		private System.Windows.Forms.ColumnHeader colSince;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnAddProspect;
		private CSButton btnSearch;
		private CSButton btnNotes;
		private CSButton btnSellMembership;
		private CSButton btnDelete;
		/// <summary>
		/// Keeps the sort column and direction between header clicks; lstProspects_ColumnClick
		/// changes it and then re-sorts.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		private System.ComponentModel.Container components = null;

		public Prospects()
		{
			InitializeComponent();
			lvwColumnSorter = new ListViewColumnSorter();
			lstProspects.ListViewItemSorter = lvwColumnSorter;
			foreach (Control c in grpActions.Controls)
				c.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			// Only the button captions are translated; the column headers keep their English text.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				btnAddProspect.Text = "Agregar prospecto";
				btnSearch.Text = "Buscar";
				btnNotes.Text = "Ver/Agregar notas";
				btnSellMembership.Text = "Vender membresía";
				btnDelete.Text = "Eliminar prospecto";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Docked siblings are laid out from the last one added to the first. panelButtons and
		/// splitter1 therefore take the right edge, and panelList, added first, fills whatever is
		/// left.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelList = new System.Windows.Forms.Panel();
			this.lstProspects = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colCardNumber = new System.Windows.Forms.ColumnHeader();
			this.colHomePhone = new System.Windows.Forms.ColumnHeader();
			this.colCampaign = new System.Windows.Forms.ColumnHeader();
			this.colSince = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.btnAddProspect = new CSButton();
			this.btnSearch = new CSButton();
			this.btnNotes = new CSButton();
			this.btnSellMembership = new CSButton();
			this.btnDelete = new CSButton();
			this.panelList.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.grpActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelList
			// 
			this.panelList.Controls.Add(this.lstProspects);
			this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelList.Name = "panelList";
			this.panelList.TabIndex = 0;
			// 
			// lstProspects
			// 
			this.lstProspects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName, this.colCardNumber, this.colHomePhone, this.colCampaign, this.colSince});
			this.lstProspects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstProspects.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstProspects.FullRowSelect = true;
			this.lstProspects.HideSelection = false;
			this.lstProspects.MultiSelect = false;
			this.lstProspects.Name = "lstProspects";
			this.lstProspects.TabIndex = 0;
			this.lstProspects.UseCompatibleStateImageBehavior = false;
			this.lstProspects.View = System.Windows.Forms.View.Details;
			this.lstProspects.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstProspects_ColumnClick);
			this.lstProspects.DoubleClick += new System.EventHandler(this.btnNotes_Click);
			this.colName.Text = "Prospect\'s Name";
			this.colName.Width = 220;
			this.colCardNumber.Text = "Card #";
			this.colCardNumber.Width = 100;
			this.colHomePhone.Text = "Home Phone";
			this.colHomePhone.Width = 120;
			this.colCampaign.Text = "Campaign";
			this.colCampaign.Width = 150;
			this.colSince.Text = "Since";
			this.colSince.Width = 90;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 535);
			this.splitter1.TabStop = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.grpActions);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(210, 535);
			this.panelButtons.TabIndex = 1;
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.btnAddProspect);
			this.grpActions.Controls.Add(this.btnSearch);
			this.grpActions.Controls.Add(this.btnNotes);
			this.grpActions.Controls.Add(this.btnSellMembership);
			this.grpActions.Controls.Add(this.btnDelete);
			this.grpActions.Location = new System.Drawing.Point(8, 8);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(192, 330);
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			this.btnAddProspect.SetUpActionButton("Add Prospect", 0, new System.EventHandler(this.btnAddProspect_Click));
			this.btnSearch.SetUpActionButton("Search", 1, new System.EventHandler(this.btnSearch_Click));
			this.btnNotes.SetUpActionButton("View/Add Notes", 2, new System.EventHandler(this.btnNotes_Click));
			this.btnSellMembership.SetUpActionButton("Sell Membership", 3, new System.EventHandler(this.btnSellMembership_Click));
			this.btnDelete.SetUpActionButton("Delete This Prospect", 4, new System.EventHandler(this.btnDelete_Click));
			// 
			// Prospects
			// 
			this.Controls.Add(this.panelList);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelButtons);
			this.Name = "Prospects";
			this.Size = new System.Drawing.Size(792, 535);
			this.Enter += new System.EventHandler(this.Prospects_Enter);
			this.panelList.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Fills the list from the database; frmMain calls it once at start.
		/// </summary>
		public void Initialize()
		{
			// The list is cleared first because AddRows skips card numbers already listed, so
			// without the clear no existing row would be refreshed.
			lstProspects.Items.Clear();
			// This condition has no '?', so AddRows passes only the two name parameters and the id
			// of 0 goes unused.
			AddRows("Members.Prospect = 1", 0);
		}

		/// <summary>
		/// Adds a prospect's row unless its card number is listed already. With addMultiple every
		/// prospect whose ID is at least prospectID is read, as the members list does.
		/// </summary>
		public void AddProspectToList(int prospectID, bool addMultiple)
		{
			// With addMultiple, prospectID 120 reads 120 and every higher prospect ID, and keeps
			// only the rows not already listed.
			AddRows(addMultiple ? "Members.MemberID >= ?" : "Members.MemberID = ?", prospectID);
		}

		/// <summary>
		/// Removes the row of this card number, for a prospect who became a member.
		/// </summary>
		public void RemoveProspectFromListView(string cardNumber)
		{
			// The loop walks backwards so that RemoveAt does not shift rows still to be checked.
			// Every row with this card number is removed, not just the first.
			for (int i = lstProspects.Items.Count - 1; i >= 0; i--)
			{
				if (lstProspects.Items[i].SubItems[1].Text == cardNumber)
					lstProspects.Items.RemoveAt(i);
			}
		}

		private void AddRows(string condition, int id)
		{
			// The two name placeholders come before the appended condition, so any '?' in the
			// condition binds third. Rows whose names equal CSGlobals.NewFirstName and NewLastName
			// are left out.
			string sql = "Select Members.MemberID, FirstName, LastName, CardNumber, HomePhone, DateJoined, LastVisit, Campaigns.Description " +
				"FROM (Members LEFT JOIN MemberDetails ON Members.MemberID = MemberDetails.MemberID) " +
				"LEFT JOIN Campaigns ON MemberDetails.ReferredByCampaign = Campaigns.CampaignID " +
				"WHERE Members.Deleted = 0 AND Members.Prospect = 1 AND FirstName <> ? AND LastName <> ? AND " + condition +
				" ORDER BY LastName ASC, FirstName ASC";
			// The id is passed only when the condition holds a '?', because positional parameters
			// must match the placeholders in count and order. Null names become empty strings.
			DataSet ds = condition.IndexOf('?') < 0
				? CSUtilities.GetDataSet("prospects", sql, CSGlobals.NewFirstName ?? "", CSGlobals.NewLastName ?? "")
				: CSUtilities.GetDataSet("prospects", sql, CSGlobals.NewFirstName ?? "", CSGlobals.NewLastName ?? "", id);
			// A null data set leaves the list as it was.
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string cardNumber = row["CardNumber"].ToString();
				// Card number is the duplicate key, so a row already listed keeps its old values.
				if (FindRow(cardNumber) != null)
					continue;
				// Since expects an 8-character date string. Any other length falls back to
				// LastVisit, and if that is not 8 characters either, the column is left blank.
				string since = row["DateJoined"].ToString();
				// a guest entered at the desk (frmEnterGuestInfo) has its day recorded as LastVisit only
				if (since.Length != 8)
					since = row["LastVisit"].ToString();
				// SubItems[1] is the card number, and FindRow and RemoveProspectFromListView both
				// compare against it, so this column order must stay as it is. A campaign with no
				// match in the left join shows NONE.
				ListViewItem item = new ListViewItem(new string[] {
					row["LastName"].ToString() + ", " + row["FirstName"].ToString(),
					cardNumber,
					CSUtilities.FormatPhoneNumber(row["HomePhone"].ToString()),
					row["Description"] == DBNull.Value ? "NONE" : row["Description"].ToString(),
					since.Length == 8 ? CSUtilities.FormatDate(since) : "" });
				// Notes, sale and delete read this back by unboxing it as an int.
				item.Tag = (int)row["MemberID"];
				lstProspects.Items.Add(item);
			}
		}

		/// <summary>
		/// A linear search by exact card-number text that returns the first match, or null.
		/// </summary>
		private ListViewItem FindRow(string cardNumber)
		{
			foreach (ListViewItem item in lstProspects.Items)
			{
				if (item.SubItems[1].Text == cardNumber)
					return item;
			}
			return null;
		}

		/// <summary>
		/// The selected row, or a message and null when none is selected.
		/// </summary>
		private ListViewItem SelectedProspect()
		{
			if (lstProspects.SelectedItems.Count > 0)
				return lstProspects.SelectedItems[0];
			MessageBox.Show(this, "You must select a prospect from the list", "Select Prospect", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}

		/// <summary>
		/// Passes for the given right or the admin group; otherwise it shows the not-permitted
		/// message and returns false.
		/// </summary>
		private static bool Permitted(bool right)
		{
			if (right || CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				return true;
			MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			return false;
		}

		/// <summary>
		/// Campaign names changed on the settings screen show on the next visit.
		/// </summary>
		private void Prospects_Enter(object sender, System.EventArgs e)
		{
			// The flag is cleared before the reload, so each change to the campaigns triggers only
			// one reload.
			if (CSGlobals.CampaignsChangedProspects)
			{
				CSGlobals.CampaignsChangedProspects = false;
				Initialize();
			}
		}

		private void lstProspects_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Clicking the current column flips its direction, and a different column starts
			// ascending; Sort then uses lvwColumnSorter's comparison.
			if (e.Column == lvwColumnSorter.SortColumn)
				lvwColumnSorter.Order = lvwColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			lstProspects.Sort();
		}

		/// <summary>
		/// The guest information dialog writes the prospect and adds its row here itself.
		/// </summary>
		private void btnAddProspect_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddEditMembers))
				return;
			frmEnterGuestInfo guest = new frmEnterGuestInfo();
			// The dialog's result is not used. Only a positive ProspectID after it closes adds a
			// row.
			guest.MemberID = 0;
			guest.ShowDialog(this);
			if (guest.ProspectID > 0)
				AddProspectToList(guest.ProspectID, false);
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			frmSearchDialog search = new frmSearchDialog();
			search.ProspectsOnly = true;
			// Cancel, or a MemberID of 0 or less, ends here.
			if (search.ShowDialog(this) != DialogResult.OK || search.MemberID <= 0)
				return;
			AddProspectToList(search.MemberID, false);
			// The row is looked up by the card number the search returns, since rows are keyed by
			// card number. If no listed row matches, nothing is selected.
			ListViewItem item = FindRow(search.CardNumber);
			if (item != null)
			{
				lstProspects.Select();
				item.Selected = true;
				item.EnsureVisible();
			}
		}

		private void btnNotes_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddViewNotes))
				return;
			ListViewItem item = SelectedProspect();
			if (item == null)
				return;
			frmNotes notes = new frmNotes();
			notes.LinkToTableID = CSConstants.MEMBERS_TABLE_LINK_ID;
			// The notes are tied to the Members row through the table link ID and the MemberID.
			// FirstName receives the whole row text, "Last, First". Initialize runs after these
			// are set and before ShowDialog.
			notes.TableID = (int)item.Tag;
			notes.FirstName = item.Text;
			notes.Initialize();
			notes.ShowDialog(this);
		}

		/// <summary>
		/// Sells the prospect a membership as the members screen does; after a sale the row moves
		/// to the members list, as after a sale on the sales screen.
		/// </summary>
		private void btnSellMembership_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().SellMemberships))
				return;
			ListViewItem item = SelectedProspect();
			if (item == null)
				return;
			int prospectID = (int)item.Tag;
			SalesTransaction transaction = SalesTransaction.GetInstance();
			// The shared SalesTransaction and the static CSSellMembership state are both reset,
			// and MembershipSold is cleared, so a flag left over from an earlier sale cannot count
			// as this one.
			transaction.Init();
			transaction.MemberID = prospectID;
			CSSellMembership.InitVariables();
			CSSellMembership.MemberID = prospectID;
			CSGlobals.MembershipSold = false;
			frmChooseMembership choose = new frmChooseMembership();
			choose.ShowDialog(this);
			// Only after a sale is the check-in status updated, the member added to the Members
			// tab and this row removed by its card number.
			if (CSGlobals.MembershipSold)
			{
				CSMaintenance theDbUpdater = new CSMaintenance();
				theDbUpdater.DoCheckinStatusUpdate(prospectID);
				CSGlobals.MembersScreen.AddMemberToList(prospectID, false, true);
				RemoveProspectFromListView(item.SubItems[1].Text);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityMembers.GetInstance().AddEditMembers))
				return;
			ListViewItem item = SelectedProspect();
			if (item == null)
				return;
			// Only Yes goes on.
			if (MessageBox.Show(this, "Are you sure you want to delete " + item.Text + "?", "Delete Prospect",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// A result of -1 is taken as failure, and the method stops before the DeletedMembers
			// row is written or the list row is removed.
			if (CSUtilities.IssueNonQuery("Update Members Set Deleted = 1 WHERE MemberID = ?", (int)item.Tag) == -1)
				return;
			// the Deleted Members report reads this row
			CSUtilities.IssueNonQuery("Insert Into DeletedMembers (DateDeleted, DeletedMemberID, Description, SalesPersonID) VALUES(?,?,?,?)",
				CSUtilities.GetDate(DateTime.Now), (int)item.Tag, "Prospect deleted", CSCurrentUser.GetInstance().EmployeeID);
			// The row is removed from the list directly, without a reload.
			lstProspects.Items.Remove(item);
		}
	}
}
