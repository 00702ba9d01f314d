/*
 * Searches non-deleted prospects by name prefix, lists them, and hands back the chosen MemberID.
 * Each list item carries its MemberID in Tag, which the select handler reads; Cancel leaves
 * SelectedProspectID at 0.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Finds a prospect by first or last name so a returning guest need not be typed in again.
	/// SelectedProspectID is the prospect's MemberID, or 0 when none is chosen.
	/// </summary>
	public class frmSearchProspect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private CSButton btnSearch;
		private System.Windows.Forms.ListView lstProspects;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colPhone;
		private CSButton btnSelect;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays 0 unless Select or a double-click picks a row.
		/// </summary>
		private int _SelectedProspectID = 0;

		public int SelectedProspectID { get { return _SelectedProspectID; } }

		public frmSearchProspect()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnSearch = new CSButton();
			this.lstProspects = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colPhone = new System.Windows.Forms.ColumnHeader();
			this.btnSelect = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(88, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 20);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 1;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(328, 12);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(96, 36);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lstProspects
			// 
			this.lstProspects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName, this.colPhone });
			this.lstProspects.FullRowSelect = true;
			this.lstProspects.HideSelection = false;
			this.lstProspects.Location = new System.Drawing.Point(16, 60);
			this.lstProspects.MultiSelect = false;
			this.lstProspects.Name = "lstProspects";
			this.lstProspects.Size = new System.Drawing.Size(408, 240);
			this.lstProspects.TabIndex = 3;
			this.lstProspects.View = System.Windows.Forms.View.Details;
			this.lstProspects.DoubleClick += new System.EventHandler(this.btnSelect_Click);
			this.colName.Text = "Name";
			this.colName.Width = 240;
			this.colPhone.Text = "Home Phone";
			this.colPhone.Width = 140;
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(72, 312);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(125, 46);
			this.btnSelect.TabIndex = 4;
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(243, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSearchProspect
			// 
			this.AcceptButton = this.btnSearch;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 372);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lstProspects);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Name = "frmSearchProspect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Search Prospects";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Enter also runs this, since btnSearch is the AcceptButton; each search clears the
		/// earlier results first.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			lstProspects.Items.Clear();
			// The trailing % makes a prefix match on either name: "Sm" finds Smith and Smythe, and
			// an empty box becomes "%" and lists every prospect.
			string name = txtName.Text.Trim() + "%";
			DataSet ds = CSUtilities.GetDataSet("prospects", "Select Members.MemberID,FirstName,LastName,HomePhone From Members INNER JOIN MemberDetails ON Members.MemberID = MemberDetails.MemberID " +
				"Where Prospect <> 0 AND Deleted = 0 AND (LastName LIKE ? OR FirstName LIKE ?) ORDER BY LastName,FirstName", name, name);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					ListViewItem item = new ListViewItem(new string[] {
						row["LastName"].ToString() + ", " + row["FirstName"].ToString(),
						row["HomePhone"].ToString() });
					// The cast requires MemberID to come back as an int; btnSelect_Click casts Tag
					// back the same way.
					item.Tag = (int)row["MemberID"];
					lstProspects.Items.Add(item);
				}
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// With nothing selected the dialog stays open; a double-click on the list also lands
			// here.
			if (lstProspects.SelectedItems.Count == 0)
				return;
			_SelectedProspectID = (int)lstProspects.SelectedItems[0].Tag;
			this.DialogResult = DialogResult.OK;
		}
	}
}
