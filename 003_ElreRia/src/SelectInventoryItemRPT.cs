/*
 * Fills a drop-down list with every inventory item not marked deleted, sorted by description and
 * headed by an "All Items" entry, and reports the chosen item's ID as text once the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks for one inventory item for the inventory history report. SelectedItemID is its ItemID
	/// as text, or "0" for "All Items".
	/// </summary>
	public class SelectInventoryItemRPT : Form
	{
		private Label lblItem;
		private ComboBox cbxItems;
		private CSButton btnOK;
		private CSButton btnCancel;

		private struct ItemEntry
		{
			public string ItemID;
			public string Description;
			public override string ToString()
			{
				return Description;
			}
		}

		public SelectInventoryItemRPT()
		{
			InitializeComponent();
			PopulateItems();
		}

		public string SelectedItemID
		{
			get
			{
				if (cbxItems.SelectedItem == null)
					return "0";
				return ((ItemEntry)cbxItems.SelectedItem).ItemID;
			}
		}

		private void PopulateItems()
		{
			ItemEntry entry;
			entry.ItemID = "0";
			entry.Description = "All Items";
			// One struct variable is reused for every row; adding it to Items boxes a copy, so
			// each list entry keeps its own values.
			cbxItems.Items.Add(entry);
			DataSet ds = CSUtilities.GetDataSet("inventory items", "Select ItemID, Description from InventoryItems Where Deleted = 0 Order by Description");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.ItemID = row["ItemID"].ToString();
					entry.Description = row["Description"].ToString();
					cbxItems.Items.Add(entry);
				}
			}
			// Starting on the first entry means an untouched dialog, or a failed query that leaves
			// only that entry, yields "0".
			cbxItems.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			this.lblItem = new Label();
			this.cbxItems = new ComboBox();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblItem
			// 
			this.lblItem.Location = new Point(16, 16);
			this.lblItem.Name = "lblItem";
			this.lblItem.Size = new Size(320, 20);
			this.lblItem.Text = "Choose an inventory item";
			// 
			// cbxItems
			// 
			this.cbxItems.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxItems.Location = new Point(16, 40);
			this.cbxItems.Name = "cbxItems";
			this.cbxItems.Size = new Size(320, 21);
			this.cbxItems.TabIndex = 0;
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
			// SelectInventoryItemRPT
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 128);
			this.Controls.Add(this.lblItem);
			this.Controls.Add(this.cbxItems);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectInventoryItemRPT";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Select Inventory Item";
			this.ResumeLayout(false);
		}
	}
}
