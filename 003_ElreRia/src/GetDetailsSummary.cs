/*
 * Fills a drop-down with the EDetailName rows, sorted by name, and reports the chosen row's ID
 * through Table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks which group of extra details (EDetailName) the details summary report covers. Table
	/// is the group's EDetailNameID, which picks the report file for that group.
	/// </summary>
	public class GetDetailsSummary : Form
	{
		private Label lblGroup;
		private ComboBox cbxGroups;
		private CSButton btnOK;
		private CSButton btnCancel;

		private struct GroupEntry
		{
			public int GroupID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public GetDetailsSummary()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("detail groups", "Select * from EDetailName order by EDetailName ASC");
			// With no groups or a failed query, OK is disabled and nothing is selected, so Table
			// returns 0.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				GroupEntry entry;
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					// Convert.ToInt32 accepts any numeric column type. entry is a struct, so each
					// Add stores its own copy and reusing the variable leaves earlier items
					// unchanged.
					entry.GroupID = Convert.ToInt32(row["EDetailNameID"]);
					entry.Name = row["EDetailName"].ToString();
					cbxGroups.Items.Add(entry);
				}
				cbxGroups.SelectedIndex = 0;
			}
			else
				btnOK.Enabled = false;
		}

		public int Table
		{
			get
			{
				// Table does not look at DialogResult, so it reports the selection even after
				// Cancel.
				if (cbxGroups.SelectedItem == null)
					return 0;
				return ((GroupEntry)cbxGroups.SelectedItem).GroupID;
			}
		}

		private void InitializeComponent()
		{
			this.lblGroup = new Label();
			this.cbxGroups = new ComboBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new Point(16, 16);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new Size(320, 20);
			this.lblGroup.Text = "Choose a detail group";
			// 
			// cbxGroups
			// 
			this.cbxGroups.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxGroups.Location = new Point(16, 40);
			this.cbxGroups.Name = "cbxGroups";
			this.cbxGroups.Size = new Size(320, 21);
			this.cbxGroups.TabIndex = 0;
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
			// GetDetailsSummary
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 128);
			this.Controls.Add(this.lblGroup);
			this.Controls.Add(this.cbxGroups);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetDetailsSummary";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Details Summary";
			this.ResumeLayout(false);
		}
	}
}
