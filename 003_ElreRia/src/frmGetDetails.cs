/*
 * Dialog that collects the options for an extra details report: it lists the detail groups from
 * EDetailName and, each time a group is chosen, refills the item list from EDetailCategory with a
 * leading "All" entry. Selecting the first group in the constructor triggers that refill, so both
 * lists are filled before the dialog shows. Continue closes it with OK, and the caller then reads
 * the choices and the date filter through the public properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Report options for the extra details report: a detail group (EDetailName), one of its items
	/// (EDetailCategory) or all of them, and optionally a month of joining. TableSelected is the
	/// group's EDetailNameID; CategorySelected is -1 for all items.
	/// </summary>
	public class frmGetDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.ComboBox cbxGroup;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.ComboBox cbxCategory;
		private System.Windows.Forms.CheckBox chbxDateFilter;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private CSButton btnContinue;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Pairs a row's ID with its display text. The combo boxes show ToString, so the user sees
		/// Name, and the ID is read back by unboxing the selected item.
		/// </summary>
		private struct DetailEntry
		{
			public int ID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public string Detail { get { return cbxGroup.SelectedItem == null ? "" : cbxGroup.SelectedItem.ToString(); } }
		public string CategoryName { get { return cbxCategory.SelectedItem == null ? "" : cbxCategory.SelectedItem.ToString(); } }
		/// <summary>
		/// Gives 0 when there are no groups; in that case the item list stays empty and
		/// CategorySelected falls back to -1.
		/// </summary>
		public int TableSelected { get { return cbxGroup.SelectedItem == null ? 0 : ((DetailEntry)cbxGroup.SelectedItem).ID; } }
		public int CategorySelected { get { return cbxCategory.SelectedItem == null ? -1 : ((DetailEntry)cbxCategory.SelectedItem).ID; } }
		public bool DateFilterChecked { get { return chbxDateFilter.Checked; } }
		public DateTime Date { get { return dtpDate.Value; } }

		public frmGetDetails()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("detail groups", "Select * from EDetailName order by EDetailName ASC");
			if (ds != null)
			{
				// Reusing one local works because adding a struct to Items boxes a copy, so later
				// rows do not overwrite earlier entries.
				DetailEntry entry;
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.ID = (int)row["EDetailNameID"];
					entry.Name = row["EDetailName"].ToString();
					cbxGroup.Items.Add(entry);
				}
			}
			// Setting the index raises SelectedIndexChanged, which fills the item list for this
			// first group.
			if (cbxGroup.Items.Count > 0)
				cbxGroup.SelectedIndex = 0;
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
			this.lblGroup = new System.Windows.Forms.Label();
			this.cbxGroup = new System.Windows.Forms.ComboBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.cbxCategory = new System.Windows.Forms.ComboBox();
			this.chbxDateFilter = new System.Windows.Forms.CheckBox();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.btnContinue = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new System.Drawing.Point(16, 20);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(96, 20);
			this.lblGroup.TabIndex = 0;
			this.lblGroup.Text = "Detail Group";
			this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxGroup
			// 
			this.cbxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxGroup.Location = new System.Drawing.Point(120, 20);
			this.cbxGroup.Name = "cbxGroup";
			this.cbxGroup.Size = new System.Drawing.Size(264, 21);
			this.cbxGroup.TabIndex = 1;
			this.cbxGroup.SelectedIndexChanged += new System.EventHandler(this.cbxGroup_SelectedIndexChanged);
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(16, 56);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(96, 20);
			this.lblCategory.TabIndex = 2;
			this.lblCategory.Text = "Detail Item";
			this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxCategory
			// 
			this.cbxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxCategory.Location = new System.Drawing.Point(120, 56);
			this.cbxCategory.Name = "cbxCategory";
			this.cbxCategory.Size = new System.Drawing.Size(264, 21);
			this.cbxCategory.TabIndex = 3;
			// 
			// chbxDateFilter
			// 
			this.chbxDateFilter.Location = new System.Drawing.Point(24, 96);
			this.chbxDateFilter.Name = "chbxDateFilter";
			this.chbxDateFilter.Size = new System.Drawing.Size(200, 24);
			this.chbxDateFilter.TabIndex = 4;
			this.chbxDateFilter.Text = "Only members who joined in";
			// 
			// dtpDate
			// 
			this.dtpDate.CustomFormat = "MMMM, yyyy";
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDate.Location = new System.Drawing.Point(224, 98);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(160, 20);
			this.dtpDate.TabIndex = 5;
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Location = new System.Drawing.Point(64, 140);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(125, 46);
			this.btnContinue.TabIndex = 6;
			this.btnContinue.Text = "Continue";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(211, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGetDetails
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.chbxDateFilter);
			this.Controls.Add(this.cbxCategory);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cbxGroup);
			this.Controls.Add(this.lblGroup);
			this.Name = "frmGetDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Extra Details Report";
			this.ResumeLayout(false);
		}
		#endregion

		private void cbxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cbxCategory.Items.Clear();
			DetailEntry entry;
			// -1 marks "All", and CategorySelected hands it back unchanged.
			entry.ID = -1;
			entry.Name = "All";
			cbxCategory.Items.Add(entry);
			// TableSelected already reflects the newly chosen group, so the query binds that
			// group's EDetailNameID.
			DataSet ds = CSUtilities.GetDataSet("detail items", "Select EDetailCategoryID,EDetailCategory from EDetailCategory where EDetailNameID = ? order by EDetailCategory", TableSelected);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.ID = (int)row["EDetailCategoryID"];
					entry.Name = row["EDetailCategory"].ToString();
					cbxCategory.Items.Add(entry);
				}
			}
			// Index 0 is "All", so every newly chosen group starts with all of its items selected.
			cbxCategory.SelectedIndex = 0;
		}
	}
}
