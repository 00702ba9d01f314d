/*
 * The constructor fills the department and tax-rate lists, keeping a parallel list of IDs for
 * each. For an existing item it copies the row into the boxes and selects the matching entries.
 * PriceOnly, called after construction, locks every field but the price. Save validates the
 * description, department and counts, refuses a SKU another live item already has, and maps the
 * list selections back to IDs. It then writes the price alone, a new row or a full update before
 * closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Adds or edits one row of InventoryItems with the columns the Sales tab, receipts and reports
	/// read: description, SKU, department, price, tax rate, count on hand, minimum and active. With
	/// PriceOnly only the price may be changed. OK means the row was written.
	/// </summary>
	public class frmAddEditInventoryItem : System.Windows.Forms.Form
	{
		private GradientLabel lblTitle;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblSKU;
		private System.Windows.Forms.TextBox txtSKU;
		private System.Windows.Forms.Label lblDepartment;
		private System.Windows.Forms.ComboBox cmbDepartment;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.TextBox txtPrice;
		private System.Windows.Forms.Label lblTaxRate;
		private System.Windows.Forms.ComboBox cmbTaxRate;
		private System.Windows.Forms.Label lblOnHand;
		private System.Windows.Forms.TextBox txtOnHand;
		private System.Windows.Forms.Label lblMinOnHand;
		private System.Windows.Forms.TextBox txtMinOnHand;
		private System.Windows.Forms.CheckBox chbxActive;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _ItemID;
		/// <summary>
		/// Set by PriceOnly; makes Save update only Price, although the other fields are still
		/// validated.
		/// </summary>
		private bool _PriceOnly = false;
		/// <summary>
		/// Holds the DepartmentID of each cmbDepartment entry at the same index, so a selected
		/// index maps straight to an ID.
		/// </summary>
		private List<int> _DepartmentIDs = new List<int>();
		/// <summary>
		/// Index 0 is the "No tax" entry with ID 0; the rest line up with the TaxRates entries in
		/// cmbTaxRate.
		/// </summary>
		private List<int> _TaxRateIDs = new List<int>();

		/// <summary>
		/// itemID 0 adds a new item.
		/// </summary>
		public frmAddEditInventoryItem(int itemID)
		{
			InitializeComponent();
			_ItemID = itemID;
			// Only departments of the current club that are not deleted are offered.
			DataSet ds = CSUtilities.GetDataSet("departments", "Select DepartmentID, Description from Departments Where Deleted = 0 AND ClubID = ? Order by Description", CSGlobals.ClubID);
			if (ds != null)
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					_DepartmentIDs.Add((int)row["DepartmentID"]);
					cmbDepartment.Items.Add(row["Description"].ToString());
				}
			_TaxRateIDs.Add(0);
			cmbTaxRate.Items.Add("No tax");
			ds = CSUtilities.GetDataSet("taxes", "Select TaxRateID, Description from TaxRates Order by Description");
			if (ds != null)
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					_TaxRateIDs.Add((int)row["TaxRateID"]);
					cmbTaxRate.Items.Add(row["Description"].ToString());
				}
			cmbTaxRate.SelectedIndex = 0;
			if (cmbDepartment.Items.Count > 0)
				cmbDepartment.SelectedIndex = 0;
			// A new item returns here with the designer defaults: price 0.00, counts 0, Active
			// checked, the first department and no tax.
			if (_ItemID == 0)
				return;
			lblTitle.Text = this.Text = "Edit Inventory Item";
			ds = CSUtilities.GetDataSet("item", "Select * from InventoryItems Where ItemID = ?", _ItemID);
			// If the item's row is not found, the boxes keep those defaults while the title
			// already reads Edit.
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				return;
			DataRow item = ds.Tables[0].Rows[0];
			txtDescription.Text = item["Description"].ToString();
			txtSKU.Text = item["SKU"].ToString();
			txtPrice.Text = CSUtilities.FormatNumberToMoney((int)item["Price"], false);
			txtOnHand.Text = item["OnHand"].ToString();
			txtMinOnHand.Text = item["MinOnHand"].ToString();
			chbxActive.Checked = Convert.ToInt32(item["Active"]) != 0;
			// An item whose department is no longer listed gets index -1, which leaves no
			// department selected, so Save asks for one.
			cmbDepartment.SelectedIndex = _DepartmentIDs.IndexOf((int)item["DepartmentID"]);
			// An unknown tax rate falls back to index 0, "No tax".
			cmbTaxRate.SelectedIndex = Math.Max(0, _TaxRateIDs.IndexOf((int)item["TaxRateID"]));
		}

		/// <summary>
		/// Only the price can be changed (the ChangePrices right without EditInventory).
		/// </summary>
		public void PriceOnly()
		{
			_PriceOnly = true;
			lblTitle.Text = this.Text = "Change Price";
			foreach (Control c in new Control[] { txtDescription, txtSKU, cmbDepartment, cmbTaxRate, txtOnHand, txtMinOnHand, chbxActive })
				c.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Each label and box pair sits 30 pixels below the last from y = 48, so Minimum On Hand (i
		/// = 6) is at 228 and the checkbox follows at 258. Description, SKU, department and tax
		/// rate are 220 wide; price and the two counts are 96.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new GradientLabel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblSKU = new System.Windows.Forms.Label();
			this.txtSKU = new System.Windows.Forms.TextBox();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.cmbDepartment = new System.Windows.Forms.ComboBox();
			this.lblPrice = new System.Windows.Forms.Label();
			this.txtPrice = new System.Windows.Forms.TextBox();
			this.lblTaxRate = new System.Windows.Forms.Label();
			this.cmbTaxRate = new System.Windows.Forms.ComboBox();
			this.lblOnHand = new System.Windows.Forms.Label();
			this.txtOnHand = new System.Windows.Forms.TextBox();
			this.lblMinOnHand = new System.Windows.Forms.Label();
			this.txtMinOnHand = new System.Windows.Forms.TextBox();
			this.chbxActive = new System.Windows.Forms.CheckBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(400, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Add Inventory Item";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// the rows of labels and boxes
			// 
			Label[] labels = { lblDescription, lblSKU, lblDepartment, lblPrice, lblTaxRate, lblOnHand, lblMinOnHand };
			Control[] boxes = { txtDescription, txtSKU, cmbDepartment, txtPrice, cmbTaxRate, txtOnHand, txtMinOnHand };
			string[] captions = { "Description", "Item Number (SKU)", "Department", "Price", "Tax Rate", "On Hand", "Minimum On Hand" };
			string[] names = { "txtDescription", "txtSKU", "cmbDepartment", "txtPrice", "cmbTaxRate", "txtOnHand", "txtMinOnHand" };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(16, 48 + i * 30);
				labels[i].Size = new System.Drawing.Size(130, 20);
				labels[i].Text = captions[i];
				labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				boxes[i].Location = new System.Drawing.Point(156, 48 + i * 30);
				boxes[i].Size = new System.Drawing.Size(i < 3 || i == 4 ? 220 : 96, 20);
				boxes[i].Name = names[i];
				boxes[i].TabIndex = 1 + i;
				this.Controls.Add(labels[i]);
				this.Controls.Add(boxes[i]);
			}
			this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTaxRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtPrice.Text = "0.00";
			this.txtOnHand.Text = "0";
			this.txtMinOnHand.Text = "0";
			// 
			// chbxActive
			// 
			this.chbxActive.Checked = true;
			this.chbxActive.Location = new System.Drawing.Point(156, 258);
			this.chbxActive.Name = "chbxActive";
			this.chbxActive.Size = new System.Drawing.Size(220, 20);
			this.chbxActive.TabIndex = 8;
			this.chbxActive.Text = "Active (sold on the Sales tab)";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(48, 292);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(140, 46);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Red;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(212, 292);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(140, 46);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// frmAddEditInventoryItem
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 352);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.chbxActive);
			this.Controls.Add(this.lblTitle);
			this.Name = "frmAddEditInventoryItem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Inventory Item";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			int onHand, minOnHand;
			if (txtDescription.Text.Trim().Length == 0 || cmbDepartment.SelectedIndex < 0)
			{
				MessageBox.Show("You must enter a description and choose a department");
				return;
			}
			// Both counts must parse as whole numbers even in price-only mode, since the disabled
			// boxes still hold the loaded values.
			if (!int.TryParse(txtOnHand.Text, out onHand) || !int.TryParse(txtMinOnHand.Text, out minOnHand))
			{
				MessageBox.Show("On Hand Must Be A Numeric Number");
				return;
			}
			// The SKU is what a scan on the Sales tab looks up, so two live items may not share one.
			DataSet ds = CSUtilities.GetDataSet("dup sku", "Select ItemID from InventoryItems Where Deleted = 0 AND SKU = ? AND SKU <> '' AND ItemID <> ?", txtSKU.Text.Trim(), _ItemID);
			// A blank SKU never conflicts and the item's own ID is excluded; if the lookup returns
			// null, the save goes ahead.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				MessageBox.Show("You have entered an item number that is already used, try again");
				return;
			}
			int price = CSUtilities.RemoveFormatting(CSUtilities.fixDecimalsText(txtPrice.Text));
			int departmentID = _DepartmentIDs[cmbDepartment.SelectedIndex];
			int taxRateID = _TaxRateIDs[Math.Max(0, cmbTaxRate.SelectedIndex)];
			int active = chbxActive.Checked ? 1 : 0;
			// Price-only mode updates just Price; a new row also gets Deleted 0, ItemType '0' and
			// ParentID 0 for the current club.
			if (_PriceOnly)
				CSUtilities.IssueNonQuery("UPDATE InventoryItems SET Price = ? WHERE ItemID = ?", price, _ItemID);
			else if (_ItemID == 0)
				CSUtilities.IssueNonQuery("INSERT INTO InventoryItems (ClubID, Deleted, Active, Description, SKU, DepartmentID, Price, TaxRateID, OnHand, MinOnHand, ItemType, ParentID) VALUES (?, 0, ?, ?, ?, ?, ?, ?, ?, ?, '0', 0)",
					CSGlobals.ClubID, active, txtDescription.Text.Trim(), txtSKU.Text.Trim(), departmentID, price, taxRateID, onHand, minOnHand);
			else
				CSUtilities.IssueNonQuery("UPDATE InventoryItems SET Active = ?, Description = ?, SKU = ?, DepartmentID = ?, Price = ?, TaxRateID = ?, OnHand = ?, MinOnHand = ? WHERE ItemID = ?",
					active, txtDescription.Text.Trim(), txtSKU.Text.Trim(), departmentID, price, taxRateID, onHand, minOnHand, _ItemID);
			this.DialogResult = DialogResult.OK;
		}
	}
}
