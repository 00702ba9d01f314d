using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The Inventory tab: this club's inventory items that are not deleted, and the buttons that
	/// keep the vendors (frmAddEditVendors), sizes (frmAddEditSizes), colors (frmEditColors),
	/// detail groups (frmAddDetailGroup) and detail items (frmDetailItem).
	/// </summary>
	public class InventoryControlScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lstItems;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colSKU;
		private System.Windows.Forms.ColumnHeader colPrice;
		private System.Windows.Forms.ColumnHeader colOnHand;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnVendors;
		private CSButton btnSizes;
		private CSButton btnColors;
		private CSButton btnDetailGroups;
		private CSButton btnDetailItems;
		private System.ComponentModel.Container components = null;

		public InventoryControlScreen()
		{
			InitializeComponent();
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

		private void InitializeComponent()
		{
			this.lstItems = new System.Windows.Forms.ListView();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colSKU = new System.Windows.Forms.ColumnHeader();
			this.colPrice = new System.Windows.Forms.ColumnHeader();
			this.colOnHand = new System.Windows.Forms.ColumnHeader();
			this.grpActions = new System.Windows.Forms.GroupBox();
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
			this.lstItems.Size = new System.Drawing.Size(560, 500);
			this.lstItems.TabIndex = 0;
			this.lstItems.UseCompatibleStateImageBehavior = false;
			this.lstItems.View = System.Windows.Forms.View.Details;
			this.colDescription.Text = "Item";
			this.colDescription.Width = 240;
			this.colSKU.Text = "SKU";
			this.colSKU.Width = 120;
			this.colPrice.Text = "Price";
			this.colPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colPrice.Width = 90;
			this.colOnHand.Text = "On Hand";
			this.colOnHand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colOnHand.Width = 80;
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.btnVendors);
			this.grpActions.Controls.Add(this.btnSizes);
			this.grpActions.Controls.Add(this.btnColors);
			this.grpActions.Controls.Add(this.btnDetailGroups);
			this.grpActions.Controls.Add(this.btnDetailItems);
			this.grpActions.Location = new System.Drawing.Point(580, 8);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(192, 330);
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			this.btnVendors.SetUpActionButton("Vendors", 0, new System.EventHandler(this.btnVendors_Click));
			this.btnSizes.SetUpActionButton("Sizes", 1, new System.EventHandler(this.btnSizes_Click));
			this.btnColors.SetUpActionButton("Colors", 2, new System.EventHandler(this.btnColors_Click));
			this.btnDetailGroups.SetUpActionButton("Detail Groups", 3, new System.EventHandler(this.btnDetailGroups_Click));
			this.btnDetailItems.SetUpActionButton("Detail Items", 4, new System.EventHandler(this.btnDetailItems_Click));
			// 
			// InventoryControlScreen
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.grpActions);
			this.Controls.Add(this.lstItems);
			this.Name = "InventoryControlScreen";
			this.Size = new System.Drawing.Size(792, 535);
			this.Load += new System.EventHandler(this.InventoryControlScreen_Load);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the items with their price and count on hand.
		/// </summary>
		private void InventoryControlScreen_Load(object sender, System.EventArgs e)
		{
			lstItems.Items.Clear();
			DataSet ds = CSUtilities.GetDataSet("inventory items", "Select ItemID, Description, SKU, Price, OnHand from InventoryItems Where Deleted = 0 AND ClubID = ? Order by Description", CSGlobals.ClubID);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				ListViewItem item = new ListViewItem(new string[] {
					row["Description"].ToString(), row["SKU"].ToString(),
					CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["Price"]), true), row["OnHand"].ToString() });
				item.Tag = (int)row["ItemID"];
				lstItems.Items.Add(item);
			}
		}

		private static bool Permitted(bool right)
		{
			if (right || CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				return true;
			MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			return false;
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
