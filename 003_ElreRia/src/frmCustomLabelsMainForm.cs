/*
 * Builds twelve caption/text-box rows, fills the boxes from stored rows at construction, and on
 * Save rewrites each tab's row for this region and screen. _LabelNames, _StandardNames and the two
 * control arrays share one index, so all four must keep the same order and a length of twelve;
 * adding a tab means changing each of them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Renames the main window's tabs. Each name is a CustomLabels row (LabelName, LabelCustom) of
	/// the main form's ScreenID for this club's region, which frmMain applies at startup. An empty
	/// box, or the standard name, keeps the standard name.
	/// </summary>
	public class frmCustomLabelsMainForm : System.Windows.Forms.Form
	{
		private static readonly string[] _LabelNames = { "tabCheckin", "tabMembers", "tabProspects", "tabAccounting", "tabMembership",
			"tabInventory", "tabInventoryControl", "tabLetters", "tabReports", "tabEmployees", "tabSessions", "tabSettings" };
		private static readonly string[] _StandardNames = { "Check In", "Members", "Prospects", "Billing", "Memberships",
			"Sales", "Inventory", "Letters", "Reports", "Employees", "Sessions", "Club Info & Utilities" };

		private System.Windows.Forms.Label lblStandard;
		private System.Windows.Forms.Label lblCustom;
		private System.Windows.Forms.Label[] lblNames = new System.Windows.Forms.Label[12];
		private System.Windows.Forms.TextBox[] txtNames = new System.Windows.Forms.TextBox[12];
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmCustomLabelsMainForm()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("tab names", "Select * From CustomLabels WHERE RegionID = ? AND ScreenID = ?",
				CSGlobals.ClubRegion, CSConstants.SCREEN_ID_MAIN_FORM);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// Rows whose LabelName is not a known tab are ignored, and tabs with no row keep
				// an empty box.
				int i = Array.IndexOf(_LabelNames, row["LabelName"].ToString());
				if (i >= 0)
					txtNames[i].Text = row["LabelCustom"].ToString();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < _LabelNames.Length; i++)
			{
				string custom = txtNames[i].Text.Trim();
				// A negative result returns at once: earlier tabs stay rewritten, later ones are
				// untouched, no message shows and the dialog stays open.
				if (CSUtilities.IssueNonQuery("DELETE FROM CustomLabels WHERE RegionID = ? AND ScreenID = ? AND LabelName = ?",
					CSGlobals.ClubRegion, CSConstants.SCREEN_ID_MAIN_FORM, _LabelNames[i]) < 0)
					return;
				// Delete-then-insert leaves at most one row per tab; the comparison is
				// case-sensitive, so "members" is stored while "Members" is not.
				if (custom.Length > 0 && custom != _StandardNames[i])
					CSUtilities.IssueNonQuery("INSERT INTO CustomLabels (RegionID,ScreenID,LabelName,LabelCustom) VALUES (?,?,?,?)",
						CSGlobals.ClubRegion, CSConstants.SCREEN_ID_MAIN_FORM, _LabelNames[i], custom);
			}
			MessageBox.Show(this, "You must restart this software to accept these changes");
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblStandard = new System.Windows.Forms.Label();
			this.lblCustom = new System.Windows.Forms.Label();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblStandard
			// 
			this.lblStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblStandard.Location = new System.Drawing.Point(12, 12);
			this.lblStandard.Name = "lblStandard";
			this.lblStandard.Size = new System.Drawing.Size(150, 20);
			this.lblStandard.Text = "Screen";
			this.lblStandard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCustom
			// 
			this.lblCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblCustom.Location = new System.Drawing.Point(170, 12);
			this.lblCustom.Name = "lblCustom";
			this.lblCustom.Size = new System.Drawing.Size(200, 20);
			this.lblCustom.Text = "Name shown on the tab";
			// 
			// lblNames, txtNames
			// 
			for (int i = 0; i < 12; i++)
			{
				this.lblNames[i] = new System.Windows.Forms.Label();
				this.lblNames[i].Location = new System.Drawing.Point(12, 38 + i * 28);
				this.lblNames[i].Name = "lblName" + i.ToString();
				this.lblNames[i].Size = new System.Drawing.Size(150, 20);
				this.lblNames[i].Text = _StandardNames[i];
				this.lblNames[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.txtNames[i] = new System.Windows.Forms.TextBox();
				this.txtNames[i].Location = new System.Drawing.Point(170, 38 + i * 28);
				this.txtNames[i].MaxLength = 30;
				this.txtNames[i].Name = "txtName" + i.ToString();
				this.txtNames[i].Size = new System.Drawing.Size(200, 20);
				this.txtNames[i].TabIndex = i;
				this.Controls.Add(this.lblNames[i]);
				this.Controls.Add(this.txtNames[i]);
			}
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(80, 386);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 12;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 386);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			// 
			// frmCustomLabelsMainForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 436);
			this.Controls.Add(this.lblStandard);
			this.Controls.Add(this.lblCustom);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCustomLabelsMainForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Screen Names";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
