/*
 * A tab control that lists the club's non-deleted inventory items and puts each action button
 * through a permission check before it opens the matching dialog. FillItemList rebuilds the list
 * from the database on Load and on every visibility change. ItemsChanged repeats that rebuild
 * after an accepted dialog and sets CSGlobals.InventoryAdded. Each row carries its ItemID in Tag.
 * SelectedItemID reads that ID back for edit, delete and price changes, and returns 0 when no row
 * is selected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The Inventory tab: this club's inventory items that are not deleted, the buttons that add,
	/// edit, delete (mark deleted) and reprice them (frmAddEditInventoryItem), and the buttons that
	/// keep the departments (frmAddDepartment), tax rates (frmAddEditTaxRate), vendors
	/// (frmAddEditVendors), sizes (frmAddEditSizes), colors (frmEditColors), detail groups
	/// (frmAddDetailGroup) and detail items (frmDetailItem). A change to the items sets
	/// CSGlobals.InventoryAdded, which makes the Sales tab reload its item tree.
	/// </summary>
	public class InventoryControlScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lstItems;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colSKU;
		private System.Windows.Forms.ColumnHeader colPrice;
		private System.Windows.Forms.ColumnHeader colOnHand;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnAddItem;
		private CSButton btnEditItem;
		private CSButton btnDeleteItem;
		private CSButton btnChangePrice;
		private CSButton btnDepartments;
		private CSButton btnTaxRates;
		private CSButton btnVendors;
		private CSButton btnSizes;
		private CSButton btnColors;
		private CSButton btnDetailGroups;
		private CSButton btnDetailItems;
		private System.ComponentModel.Container components = null;

		public InventoryControlScreen()
		{
			InitializeComponent();
			// This must run after InitializeComponent, so that the buttons already sit in
			// grpActions; only the controls inside the group are recoloured.
			foreach (Control c in grpActions.Controls)
				c.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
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
		/// SetUpActionButton gets a slot index within its column, so Vendors through Detail Items
		/// reuse slots 0 to 4 and are then moved 176 pixels right to form a second column. Both
		/// Load and VisibleChanged are wired to the same handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstItems = new System.Windows.Forms.ListView();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colSKU = new System.Windows.Forms.ColumnHeader();
			this.colPrice = new System.Windows.Forms.ColumnHeader();
			this.colOnHand = new System.Windows.Forms.ColumnHeader();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.btnAddItem = new CSButton();
			this.btnEditItem = new CSButton();
			this.btnDeleteItem = new CSButton();
			this.btnChangePrice = new CSButton();
			this.btnDepartments = new CSButton();
			this.btnTaxRates = new CSButton();
			this.btnVendors = new CSButton();
			this.btnSizes = new CSButton();
			this.btnColors = new CSButton();
			this.btnDetailGroups = new CSButton();
			this.btnDetailItems = new CSButton();
			this.grpActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstItems
			// 
			this.lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colDescription, this.colSKU, this.colPrice, this.colOnHand});
			this.lstItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstItems.FullRowSelect = true;
			this.lstItems.HideSelection = false;
			this.lstItems.Location = new System.Drawing.Point(8, 8);
			this.lstItems.MultiSelect = false;
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(400, 500);
			this.lstItems.TabIndex = 0;
			this.lstItems.UseCompatibleStateImageBehavior = false;
			this.lstItems.View = System.Windows.Forms.View.Details;
			this.lstItems.DoubleClick += new System.EventHandler(this.btnEditItem_Click);
			this.colDescription.Text = "Item";
			this.colDescription.Width = 150;
			this.colSKU.Text = "SKU";
			this.colSKU.Width = 90;
			this.colPrice.Text = "Price";
			this.colPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colPrice.Width = 80;
			this.colOnHand.Text = "On Hand";
			this.colOnHand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colOnHand.Width = 70;
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.btnAddItem);
			this.grpActions.Controls.Add(this.btnEditItem);
			this.grpActions.Controls.Add(this.btnDeleteItem);
			this.grpActions.Controls.Add(this.btnChangePrice);
			this.grpActions.Controls.Add(this.btnDepartments);
			this.grpActions.Controls.Add(this.btnTaxRates);
			this.grpActions.Controls.Add(this.btnVendors);
			this.grpActions.Controls.Add(this.btnSizes);
			this.grpActions.Controls.Add(this.btnColors);
			this.grpActions.Controls.Add(this.btnDetailGroups);
			this.grpActions.Controls.Add(this.btnDetailItems);
			this.grpActions.Location = new System.Drawing.Point(416, 8);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(368, 390);
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			this.btnAddItem.SetUpActionButton("Add Item", 0, new System.EventHandler(this.btnAddItem_Click));
			this.btnEditItem.SetUpActionButton("Edit Item", 1, new System.EventHandler(this.btnEditItem_Click));
			this.btnDeleteItem.SetUpActionButton("Delete Item", 2, new System.EventHandler(this.btnDeleteItem_Click));
			this.btnChangePrice.SetUpActionButton("Change Price", 3, new System.EventHandler(this.btnChangePrice_Click));
			this.btnDepartments.SetUpActionButton("Departments", 4, new System.EventHandler(this.btnDepartments_Click));
			this.btnTaxRates.SetUpActionButton("Tax Rates", 5, new System.EventHandler(this.btnTaxRates_Click));
			this.btnVendors.SetUpActionButton("Vendors", 0, new System.EventHandler(this.btnVendors_Click));
			this.btnSizes.SetUpActionButton("Sizes", 1, new System.EventHandler(this.btnSizes_Click));
			this.btnColors.SetUpActionButton("Colors", 2, new System.EventHandler(this.btnColors_Click));
			this.btnDetailGroups.SetUpActionButton("Detail Groups", 3, new System.EventHandler(this.btnDetailGroups_Click));
			this.btnDetailItems.SetUpActionButton("Detail Items", 4, new System.EventHandler(this.btnDetailItems_Click));
			this.btnAddItem.Name = "btnAddItem";
			this.btnEditItem.Name = "btnEditItem";
			this.btnDeleteItem.Name = "btnDeleteItem";
			this.btnChangePrice.Name = "btnChangePrice";
			this.btnDepartments.Name = "btnDepartments";
			this.btnTaxRates.Name = "btnTaxRates";
			// The second column of buttons.
			foreach (CSButton b in new CSButton[] { btnVendors, btnSizes, btnColors, btnDetailGroups, btnDetailItems })
				b.Left += 176;
			// 
			// InventoryControlScreen
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.grpActions);
			this.Controls.Add(this.lstItems);
			this.Name = "InventoryControlScreen";
			this.Size = new System.Drawing.Size(792, 535);
			this.Load += new System.EventHandler(this.InventoryControlScreen_Load);
			this.VisibleChanged += new System.EventHandler(this.InventoryControlScreen_Load);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the items with their price and count on hand, again each time the tab is shown,
		/// since sales change the counts.
		/// </summary>
		private void InventoryControlScreen_Load(object sender, System.EventArgs e)
		{
			// VisibleChanged fires when the tab is hidden as well as when it is shown, so the list
			// is also reloaded on leaving the tab.
			FillItemList();
		}

		private void FillItemList()
		{
			lstItems.Items.Clear();
			// Only rows with Deleted = 0 for CSGlobals.ClubID are read, so an item that
			// btnDeleteItem_Click marks as deleted drops out on the next fill.
			DataSet ds = CSUtilities.GetDataSet("inventory items", "Select ItemID, Description, SKU, Price, OnHand from InventoryItems Where Deleted = 0 AND ClubID = ? Order by Description", CSGlobals.ClubID);
			// A null data set leaves the list empty, since it was cleared first.
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// The order of these values must match the headers: Item, SKU, Price, On Hand.
				// Price is converted to an int before FormatNumberToMoney formats it.
				ListViewItem item = new ListViewItem(new string[] {
					row["Description"].ToString(), row["SKU"].ToString(),
					CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["Price"]), true), row["OnHand"].ToString() });
				// SelectedItemID reads this back by unboxing it as an int.
				item.Tag = (int)row["ItemID"];
				lstItems.Items.Add(item);
			}
		}

		/// <summary>
		/// Passes when the user holds the given right or is in the admin group. Otherwise it shows
		/// the not-permitted message and returns false, and the caller simply returns.
		/// </summary>
		private static bool Permitted(bool right)
		{
			if (right || CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				return true;
			MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			return false;
		}

		/// <summary>
		/// Returns 0, with a message, when no row is selected. Callers treat 0 as "no item"; 0 is
		/// also the ID that btnAddItem_Click passes to frmAddEditInventoryItem.
		/// </summary>
		private int SelectedItemID()
		{
			if (lstItems.SelectedItems.Count > 0)
				return (int)lstItems.SelectedItems[0].Tag;
			MessageBox.Show(this, "You Must Select An Item From The List");
			return 0;
		}

		/// <summary>
		/// Lists the items again after one was written, and flags the Sales tab to reload its tree.
		/// </summary>
		private void ItemsChanged(DialogResult result)
		{
			// Cancel or any other result leaves both the list and the flag as they are.
			if (result != DialogResult.OK)
				return;
			CSGlobals.InventoryAdded = true;
			FillItemList();
		}

		private void btnAddItem_Click(object sender, System.EventArgs e)
		{
			if (Permitted(CSSecurityInventory.GetInstance().EditInventory))
				ItemsChanged(new frmAddEditInventoryItem(0).ShowDialog(this));
		}

		private void btnEditItem_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityInventory.GetInstance().EditInventory))
				return;
			int itemID = SelectedItemID();
			if (itemID != 0)
				ItemsChanged(new frmAddEditInventoryItem(itemID).ShowDialog(this));
		}

		private void btnDeleteItem_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityInventory.GetInstance().EditInventory))
				return;
			int itemID = SelectedItemID();
			if (itemID == 0)
				return;
			// Both OK and Yes count as agreement; any other result cancels the delete.
			DialogResult answer = new frmCSMessageBox("Delete " + lstItems.SelectedItems[0].Text + "?", CSConstants.POPUP_YES_NO).ShowDialog();
			if (answer != DialogResult.OK && answer != DialogResult.Yes)
				return;
			// The row stays in the table with only Deleted set, and FillItemList's filter then
			// hides it.
			CSUtilities.IssueNonQuery("Update InventoryItems Set Deleted = 1 WHERE ItemID = ?", itemID);
			// Passing OK reuses the same refresh-and-flag path that a dialog result would take.
			ItemsChanged(DialogResult.OK);
		}

		private void btnChangePrice_Click(object sender, System.EventArgs e)
		{
			// This is gated by ChangePrices rather than EditInventory, so a user can reprice items
			// without the right to edit them.
			if (!Permitted(CSSecurityInventory.GetInstance().ChangePrices))
				return;
			int itemID = SelectedItemID();
			if (itemID == 0)
				return;
			frmAddEditInventoryItem d = new frmAddEditInventoryItem(itemID);
			// PriceOnly has to come before ShowDialog, which blocks until the dialog closes.
			d.PriceOnly();
			ItemsChanged(d.ShowDialog(this));
		}

		private void btnDepartments_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityInventory.GetInstance().EditDepartments))
				return;
			// The dialog's result is not inspected, so the flag below is set even after Cancel.
			new frmAddDepartment().ShowDialog(this);
			// The Sales tab groups its items under the departments.
			CSGlobals.InventoryAdded = true;
		}

		private void btnTaxRates_Click(object sender, System.EventArgs e)
		{
			if (Permitted(CSSecurityInventory.GetInstance().EditTaxRates))
				new frmAddEditTaxRate().ShowDialog(this);
		}

		private void btnVendors_Click(object sender, System.EventArgs e)
		{
			if (Permitted(CSSecurityInventory.GetInstance().EditVendors))
				new frmAddEditVendors().ShowDialog(this);
		}

		private void btnSizes_Click(object sender, System.EventArgs e)
		{
			if (Permitted(CSSecurityInventory.GetInstance().EditSizes))
				new frmAddEditSizes().ShowDialog(this);
		}

		private void btnColors_Click(object sender, System.EventArgs e)
		{
			if (Permitted(CSSecurityInventory.GetInstance().EditColors))
				new frmEditColors().ShowDialog(this);
		}

		private void btnDetailGroups_Click(object sender, System.EventArgs e)
		{
			// Detail groups and detail items use the EditInventory right rather than a right of
			// their own.
			if (Permitted(CSSecurityInventory.GetInstance().EditInventory))
				new frmAddDetailGroup().ShowDialog(this);
		}

		private void btnDetailItems_Click(object sender, System.EventArgs e)
		{
			if (Permitted(CSSecurityInventory.GetInstance().EditInventory))
				new frmDetailItem().ShowDialog(this);
		}
	}
}
