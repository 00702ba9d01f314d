/*
 * Lists the membership plans that are not deleted, sorted by name, after an All Plans entry, and
 * reports the choice through ModuleID. The constructor builds the controls before PopulatePlans,
 * which needs cbxPlans to exist.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for one membership plan for a report. ModuleID is the chosen PlanID, or -1 for "All
	/// Plans" (also when the dialog is closed without OK).
	/// </summary>
	public class GetMembershipType : Form
	{
		private Label lblPlan;
		private ComboBox cbxPlans;
		private CSButton btnOK;
		private CSButton btnCancel;

		private struct PlanEntry
		{
			public int PlanID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public GetMembershipType()
		{
			InitializeComponent();
			PopulatePlans();
		}

		/// <summary>
		/// Set by the sales report; the plan list is the same either way, and the report applies
		/// its own member filter.
		/// </summary>
		public bool ShowOnlyResponsibleMembers { get; set; }

		public int ModuleID
		{
			get
			{
				// Because this tests DialogResult, read ModuleID after ShowDialog returns; before
				// then it gives -1.
				if (DialogResult != DialogResult.OK || cbxPlans.SelectedItem == null)
					return -1;
				return ((PlanEntry)cbxPlans.SelectedItem).PlanID;
			}
		}

		private void PopulatePlans()
		{
			PlanEntry entry;
			entry.PlanID = -1;
			entry.Name = "All Plans";
			cbxPlans.Items.Add(entry);
			DataSet ds = CSUtilities.GetDataSet("plans", "Select PlanID, Name from MembershipPlan Where Deleted = 0 order by Name");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.PlanID = Convert.ToInt32(row["PlanID"]);
					entry.Name = row["Name"].ToString();
					cbxPlans.Items.Add(entry);
				}
			}
			// The All Plans entry ends up selected whether the query fails, returns nothing or
			// returns rows.
			cbxPlans.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			this.lblPlan = new Label();
			this.cbxPlans = new ComboBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblPlan
			// 
			this.lblPlan.Location = new Point(16, 16);
			this.lblPlan.Name = "lblPlan";
			this.lblPlan.Size = new Size(320, 20);
			this.lblPlan.Text = "Choose a membership plan";
			// 
			// cbxPlans
			// 
			this.cbxPlans.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxPlans.Location = new Point(16, 40);
			this.cbxPlans.Name = "cbxPlans";
			this.cbxPlans.Size = new Size(320, 21);
			this.cbxPlans.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(192, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// GetMembershipType
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 128);
			this.Controls.Add(this.lblPlan);
			this.Controls.Add(this.cbxPlans);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetMembershipType";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Membership Plan";
			this.ResumeLayout(false);
		}
	}
}
