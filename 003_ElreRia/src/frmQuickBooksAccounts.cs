/*
 * Lets the user assign QuickBooks income, cost-of-goods-sold and asset account names to the club's
 * membership plans or inventory items, and stores them in the QuickBooksAccountNames table. A show
 * button clears the list and records which kind of product it holds in LinkedTableID. It then
 * fills the list with one row per non-deleted product of the current club, showing saved accounts
 * or defaults. The user types account names, picks the inventory flag and selects rows. The save
 * handler then updates or inserts one QuickBooksAccountNames row per selected product, keyed by
 * LinkedTableID and the product ID kept in the row's Tag, and removes each saved row from the
 * list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmQuickBooksAccounts.
	/// </summary>
	public class frmQuickBooksAccounts : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the "Yes" entry in cbxInventoryItem, matching the order in which the designer
		/// adds the two entries.
		/// </summary>
		private const int YES = 0;
		/// <summary>
		/// Index of the "No" entry in cbxInventoryItem; only this index makes the save handler
		/// store an InventoryItem value of 0.
		/// </summary>
		private const int NO = 1;
		/// <summary>
		/// Written to and matched against QuickBooksAccountNames.LinkedTableID for membership
		/// plans.
		/// </summary>
		private const int MembershipTableID = 3;
		/// <summary>
		/// Written to and matched against QuickBooksAccountNames.LinkedTableID for inventory items;
		/// the save handler's extra account checks apply only when LinkedTableID holds this value.
		/// </summary>
		private const int InventoryItemTableID = 5;
		private System.Windows.Forms.ListView lstProducts;
		private System.Windows.Forms.ColumnHeader colProduct;
		private System.Windows.Forms.ColumnHeader colIncomeAcct;
		private System.Windows.Forms.ColumnHeader colCOGSAcct;
		private System.Windows.Forms.ColumnHeader colAssesAccount;
		private System.Windows.Forms.ColumnHeader colInventory;
		private System.Windows.Forms.TextBox txtIncomeAccount;
		private System.Windows.Forms.TextBox txtCOGSAccount;
		private System.Windows.Forms.TextBox txtAssetAccount;
		private System.Windows.Forms.ComboBox cbxInventoryItem;
		private System.Windows.Forms.Label lblStepOne;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnShowMemberships;
		private System.Windows.Forms.Button btnShowInventory;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Label lblStepTwo;
		private System.Windows.Forms.Label lblStepThree;
		private System.Windows.Forms.Label lblStepFour;
		/// <summary>
		/// Stays 0 until a show button is clicked. The save handler applies it to every selected
		/// row, which works because each show button clears the list first, so the list holds one
		/// kind of product at a time.
		/// </summary>
		private int LinkedTableID = 0;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frmQuickBooksAccounts()
        {
            InitializeComponent();
        }

        //**********************************************************************
        // PopulateMembership
        //**********************************************************************

        private void PopulateMembership()
        {
            StringBuilder strSQL = new StringBuilder();
            StringBuilder subSQL = new StringBuilder();
            DataSet dsQBQuickBooksAccountNames = null;

            strSQL.Append("Select * from MembershipPlan Where Deleted = 0 AND ClubID = ");
            strSQL.Append(CSGlobals.ClubID);

            // A null or empty result adds nothing, leaving the list as the caller cleared it.
            DataSet dsMembershipPlan = CSUtilities.GetDataSet("QB membership plans", strSQL.ToString());

            if (dsMembershipPlan != null && dsMembershipPlan.Tables[0].Rows.Count > 0)
            {
                // The array is reused for every plan; the ListViewItem constructor builds its
                // subitems from the strings, so later rows do not change earlier ones.
                string[] actualStrings = new string[5];
                int membershipPlanID = 0;

                for (int i = 0; i < dsMembershipPlan.Tables[0].Rows.Count; i++)
                {
                    // The cast requires PlanID to come back as an int; the ID goes into the row's
                    // Tag, where the save handler reads it as LinkID.
                    membershipPlanID = (int)dsMembershipPlan.Tables[0].Rows[i]["PlanID"];

                    actualStrings[0] = dsMembershipPlan.Tables[0].Rows[i]["Name"].ToString();

                    // The builder is shared across iterations, so it is emptied before each plan's
                    // lookup is built.
                    subSQL.Remove(0, subSQL.Length);
                    subSQL.Append("Select * from QuickBooksAccountNames Where LinkedTableID = ");
                    subSQL.Append(MembershipTableID);
                    subSQL.Append(" AND LinkID = ");
                    subSQL.Append(membershipPlanID);

                    dsQBQuickBooksAccountNames = CSUtilities.GetDataSet("QB accounts memberships", subSQL.ToString());

                    // When saved rows exist, only the first one is shown.
                    if (dsQBQuickBooksAccountNames != null && dsQBQuickBooksAccountNames.Tables[0].Rows.Count > 0)
                    {
                        actualStrings[1] = dsQBQuickBooksAccountNames.Tables[0].Rows[0]["IncomeAcctName"].ToString();
                        actualStrings[2] = dsQBQuickBooksAccountNames.Tables[0].Rows[0]["COGSAcctName"].ToString();
                        actualStrings[3] = dsQBQuickBooksAccountNames.Tables[0].Rows[0]["AssetAcctName"].ToString();

                        // Only the listed row shows the flag; the inventory choice and the account
                        // text boxes stay as the user set them.
                        if ((int)dsQBQuickBooksAccountNames.Tables[0].Rows[0]["InventoryItem"] != 0)
                        {
                            actualStrings[4] = "YES";
                        }
                        else
                        {
                            actualStrings[4] = "NO";
                        }
                    }
                    else
                    {
                        // A plan with no saved accounts shows "Membership Sales" as income, the
                        // NONE_STRING placeholder for COGS and asset, and is not marked as
                        // inventory.
                        actualStrings[1] = "Membership Sales";
                        actualStrings[2] = CSConstants.NONE_STRING;
                        actualStrings[3] = CSConstants.NONE_STRING;
                        actualStrings[4] = "NO";
                    }

                    ListViewItem li = new ListViewItem(actualStrings);
                    li.Tag = membershipPlanID;
                    lstProducts.Items.Add(li);
                }
            }
        }

        //****************************************************************************************
        // PopulateInventoryItems
        //****************************************************************************************
        private void PopulateInventoryItems()
        {
            StringBuilder strSQL = new StringBuilder();
            StringBuilder subSQL = new StringBuilder();
            DataSet dsInventoryItem = null;

            strSQL.Append("Select * from InventoryItems Where Deleted = 0 AND ClubID = ");
            strSQL.Append(CSGlobals.ClubID);

            // Same flow as PopulateMembership, but keyed on ItemID, labelled by Description and
            // looked up with InventoryItemTableID.
            DataSet dsQBInventoryItems = CSUtilities.GetDataSet("QB invemtory items", strSQL.ToString());

            if (dsQBInventoryItems != null && dsQBInventoryItems.Tables[0].Rows.Count > 0)
            {
                string[] actualStrings = new string[5];
                int itemID = 0;

                for (int i = 0; i < dsQBInventoryItems.Tables[0].Rows.Count; i++)
                {
                    // The cast requires ItemID to be an int column; the ID becomes the row's Tag.
                    itemID = (int)dsQBInventoryItems.Tables[0].Rows[i]["ItemID"];

                    actualStrings[0] = dsQBInventoryItems.Tables[0].Rows[i]["Description"].ToString();

                    subSQL.Remove(0, subSQL.Length);
                    subSQL.Append("Select * from QuickBooksAccountNames Where LinkedTableID = ");
                    subSQL.Append(InventoryItemTableID);
                    subSQL.Append(" AND LinkID = ");
                    subSQL.Append(itemID);

                    dsInventoryItem = CSUtilities.GetDataSet("QB accounts inventory", subSQL.ToString());

                    if (dsInventoryItem != null && dsInventoryItem.Tables[0].Rows.Count > 0)
                    {
                        actualStrings[1] = dsInventoryItem.Tables[0].Rows[0]["IncomeAcctName"].ToString();
                        actualStrings[2] = dsInventoryItem.Tables[0].Rows[0]["COGSAcctName"].ToString();
                        actualStrings[3] = dsInventoryItem.Tables[0].Rows[0]["AssetAcctName"].ToString();

                        if ((int)dsInventoryItem.Tables[0].Rows[0]["InventoryItem"] != 0)
                        {
                            actualStrings[4] = "YES";
                        }
                        else
                        {
                            actualStrings[4] = "NO";
                        }
                    }
                    else
                    {
                        // An inventory item with no saved accounts defaults to "Merchandise"
                        // income and is marked as inventory, unlike the membership default.
                        actualStrings[1] = "Merchandise";
                        actualStrings[2] = CSConstants.NONE_STRING;
                        actualStrings[3] = CSConstants.NONE_STRING;
                        actualStrings[4] = "YES";
                    }

                    ListViewItem li = new ListViewItem(actualStrings);
                    li.Tag = itemID;
                    lstProducts.Items.Add(li);
                }
            }
        }

        //**********************************************************************
        // btnSave_Click
        //**********************************************************************
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = lstProducts.SelectedItems;

            // Checks run before anything is written, so a missing selection or name stops the save
            // with nothing changed.
            if (selectedItems == null || selectedItems.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("No products have been selected");
                return;
            }

            // An income account is required for every kind of product.
            if (txtIncomeAccount.Text == null || txtIncomeAccount.Text.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You must enter an income account name");
                return;
            }

            // Asset and COGS names are required only for inventory items marked Yes. With no
            // choice made, SelectedIndex is -1, so these checks are skipped.
            if (LinkedTableID == InventoryItemTableID)
            {
                if (cbxInventoryItem.SelectedIndex == YES)
                {
                    if (txtAssetAccount.Text == null || txtAssetAccount.Text.Length <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("You must enter an asset account for inventory items");
                        return;
                    }

                    if (txtCOGSAccount.Text == null || txtCOGSAccount.Text.Length <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("You must enter a cost of goods sold account for inventory items");
                        return;
                    }
                }
            }

            StringBuilder strSQL = new StringBuilder();
            DataSet dsQBAccountNames = null;
            StringBuilder strSQL2 = null;
            string incomeAcct = null;
            string cogsAcct = null;
            string assetAcct = null;
            strSQL2 = new StringBuilder();

            incomeAcct = txtIncomeAccount.Text;
            assetAcct = txtAssetAccount.Text;
            cogsAcct = txtCOGSAccount.Text;

            // The NONE_STRING placeholder that the No choice puts in the boxes is stored as an
            // empty name. For example, picking No fills both boxes with NONE_STRING, and both
            // columns are saved as ''.
            if (assetAcct == null || assetAcct.CompareTo(CSConstants.NONE_STRING) == 0)
                assetAcct = "";

            if (cogsAcct == null || cogsAcct.CompareTo(CSConstants.NONE_STRING) == 0)
                cogsAcct = "";

            // Single quotes are doubled so each name fits inside the single-quoted SQL literals
            // built below.
            incomeAcct = incomeAcct.Replace("'", "''");
            assetAcct = assetAcct.Replace("'", "''");
            cogsAcct = cogsAcct.Replace("'", "''");

            try
            {
                Cursor = Cursors.WaitCursor;

                foreach (ListViewItem li in selectedItems)
                {
                    // Both builders are reused per selected row and are emptied before each row's
                    // statements are built.
                    strSQL2.Remove(0, strSQL2.Length);
                    strSQL.Remove(0, strSQL.Length);
                    strSQL.Append("Select * from QuickBooksAccountNames Where LinkedTableID = ");
                    strSQL.Append(LinkedTableID);
                    strSQL.Append(" AND LinkID = ");
                    strSQL.Append(li.Tag);

                    dsQBAccountNames = CSUtilities.GetDataSet("item in QB table", strSQL.ToString());
                    // An existing row for this LinkedTableID and product ID is updated; otherwise
                    // one is inserted, so saving the same product again rewrites its row instead
                    // of adding another.
                    if (dsQBAccountNames != null && dsQBAccountNames.Tables[0].Rows.Count > 0)
                    {
                        strSQL2.Append("Update QuickBooksAccountNames Set IncomeAcctName = '");
                        strSQL2.Append(incomeAcct);
                        strSQL2.Append("',COGSAcctName = '");
                        strSQL2.Append(cogsAcct);
                        strSQL2.Append("',AssetAcctName = '");
                        strSQL2.Append(assetAcct);
                        strSQL2.Append("',InventoryItem = ");
                        // Any selection other than No, including no selection, stores 1.
                        if (cbxInventoryItem.SelectedIndex == NO)
                            strSQL2.Append("0");
                        else
                            strSQL2.Append("1");
                        strSQL2.Append(" Where LinkedTableID = ");
                        strSQL2.Append(LinkedTableID);
                        strSQL2.Append(" AND LinkID = ");
                        strSQL2.Append(li.Tag);
                    }
                    else
                    {
                        strSQL2.Remove(0, strSQL2.Length);
                        strSQL2.Append("Insert Into QuickBooksAccountNames (LinkedTableID,LinkID,IncomeAcctName,COGSAcctName,AssetAcctName,InventoryItem) Values(");
                        strSQL2.Append(LinkedTableID);
                        strSQL2.Append(",");
                        strSQL2.Append(li.Tag);
                        strSQL2.Append(",'");
                        strSQL2.Append(incomeAcct);
                        strSQL2.Append("','");
                        strSQL2.Append(cogsAcct);
                        strSQL2.Append("','");
                        strSQL2.Append(assetAcct);

                        if (cbxInventoryItem.SelectedIndex == NO)
                            strSQL2.Append("',0)");
                        else
                            strSQL2.Append("',1)");
                    }

                    // A negative result from IssueNonQuery counts as a failure. The product's
                    // display text becomes the exception message, which the catch block shows.
                    if (CSUtilities.IssueNonQuery(strSQL2.ToString()) < 0)
                        throw new Exception(li.Text);

                    // Saved rows leave the list, so what remains shows the products still to
                    // assign. After a failure, rows saved before it are already gone, and the
                    // failing row stays listed.
                    li.Remove();
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Not all selected accounts were saved: " + ex.Message);
                return;
            }

            // These run only when every selected row was saved; a failure restores the cursor
            // and reports the error instead.
            Cursor = Cursors.Default;
            System.Windows.Forms.MessageBox.Show("DONE");
        }

        //**********************************************************************
        // btnShowMemberships_Click
        //**********************************************************************

        private void btnShowMemberships_Click(object sender, System.EventArgs e)
        {
            // Clearing first keeps memberships and inventory items from mixing, which the save
            // handler needs because it uses one LinkedTableID for all selected rows.
            lstProducts.Items.Clear();
            LinkedTableID = MembershipTableID;
            PopulateMembership();
        }

        //**********************************************************************
        // btnShowInventory_Click
        //**********************************************************************

        private void btnShowInventory_Click(object sender, System.EventArgs e)
        {
            lstProducts.Items.Clear();
            // Switches the save handler to inventory rules before the list is refilled.
            LinkedTableID = InventoryItemTableID;
            PopulateInventoryItems();
        }

        //**********************************************************************
        // cbxInventoryItem_SelectedIndexChanged
        //**********************************************************************

        private void cbxInventoryItem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Choosing No disables the COGS and asset boxes and fills them with NONE_STRING, which
            // the save handler turns into empty names. Choosing Yes re-enables them but leaves
            // their text unchanged.
            if (cbxInventoryItem.SelectedIndex == NO)
            {
                txtCOGSAccount.Enabled = false;
                txtAssetAccount.Enabled = false;
                txtCOGSAccount.Text = CSConstants.NONE_STRING;
                txtAssetAccount.Text = CSConstants.NONE_STRING;
            }
            else
            {
                txtAssetAccount.Enabled = true;
                txtCOGSAccount.Enabled = true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickBooksAccounts));
			this.lstProducts = new System.Windows.Forms.ListView();
			this.colProduct = new System.Windows.Forms.ColumnHeader();
			this.colIncomeAcct = new System.Windows.Forms.ColumnHeader();
			this.colCOGSAcct = new System.Windows.Forms.ColumnHeader();
			this.colAssesAccount = new System.Windows.Forms.ColumnHeader();
			this.colInventory = new System.Windows.Forms.ColumnHeader();
			this.txtIncomeAccount = new System.Windows.Forms.TextBox();
			this.txtCOGSAccount = new System.Windows.Forms.TextBox();
			this.txtAssetAccount = new System.Windows.Forms.TextBox();
			this.cbxInventoryItem = new System.Windows.Forms.ComboBox();
			this.lblStepOne = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnShowMemberships = new System.Windows.Forms.Button();
			this.btnShowInventory = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.lblStepTwo = new System.Windows.Forms.Label();
			this.lblStepThree = new System.Windows.Forms.Label();
			this.lblStepFour = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lstProducts
			// 
			this.lstProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colProduct,
																						  this.colIncomeAcct,
																						  this.colCOGSAcct,
																						  this.colAssesAccount,
																						  this.colInventory});
			this.lstProducts.FullRowSelect = true;
			this.lstProducts.GridLines = true;
			this.lstProducts.Location = new System.Drawing.Point(19, 15);
			this.lstProducts.Name = "lstProducts";
			this.lstProducts.Size = new System.Drawing.Size(676, 238);
			this.lstProducts.TabIndex = 0;
			this.lstProducts.UseCompatibleStateImageBehavior = false;
			this.lstProducts.View = System.Windows.Forms.View.Details;
			// 
			// colProduct
			// 
			this.colProduct.Text = "Product";
			this.colProduct.Width = 170;
			// 
			// colIncomeAcct
			// 
			this.colIncomeAcct.Text = "Income Account";
			this.colIncomeAcct.Width = 140;
			// 
			// colCOGSAcct
			// 
			this.colCOGSAcct.Text = "COGS Account";
			this.colCOGSAcct.Width = 140;
			// 
			// colAssesAccount
			// 
			this.colAssesAccount.Text = "Asset Account";
			this.colAssesAccount.Width = 140;
			// 
			// colInventory
			// 
			this.colInventory.Text = "Inventory Item";
			this.colInventory.Width = 80;
			// 
			// txtIncomeAccount
			// 
			this.txtIncomeAccount.Location = new System.Drawing.Point(193, 259);
			this.txtIncomeAccount.Name = "txtIncomeAccount";
			this.txtIncomeAccount.Size = new System.Drawing.Size(133, 20);
			this.txtIncomeAccount.TabIndex = 1;
			// 
			// txtCOGSAccount
			// 
			this.txtCOGSAccount.Location = new System.Drawing.Point(334, 259);
			this.txtCOGSAccount.Name = "txtCOGSAccount";
			this.txtCOGSAccount.Size = new System.Drawing.Size(133, 20);
			this.txtCOGSAccount.TabIndex = 2;
			// 
			// txtAssetAccount
			// 
			this.txtAssetAccount.Location = new System.Drawing.Point(475, 259);
			this.txtAssetAccount.Name = "txtAssetAccount";
			this.txtAssetAccount.Size = new System.Drawing.Size(133, 20);
			this.txtAssetAccount.TabIndex = 3;
			// 
			// cbxInventoryItem
			// 
			this.cbxInventoryItem.FormattingEnabled = true;
			this.cbxInventoryItem.Items.AddRange(new object[] {
																  "Yes",
																  "No"});
			this.cbxInventoryItem.Location = new System.Drawing.Point(622, 260);
			this.cbxInventoryItem.Name = "cbxInventoryItem";
			this.cbxInventoryItem.Size = new System.Drawing.Size(72, 21);
			this.cbxInventoryItem.TabIndex = 4;
			this.cbxInventoryItem.SelectedIndexChanged += new System.EventHandler(this.cbxInventoryItem_SelectedIndexChanged);
			// 
			// lblStepOne
			// 
			this.lblStepOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStepOne.Location = new System.Drawing.Point(16, 310);
			this.lblStepOne.Name = "lblStepOne";
			this.lblStepOne.Size = new System.Drawing.Size(149, 125);
			this.lblStepOne.TabIndex = 5;
			this.lblStepOne.Text = "Step (1)    Enter your Quickbooks account names in the text boxes below the columns" +
				" and select if this is an inventory item or non inventory item.";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(358, 443);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(165, 38);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save Selected Accounts";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnShowMemberships
			// 
			this.btnShowMemberships.Location = new System.Drawing.Point(12, 443);
			this.btnShowMemberships.Name = "btnShowMemberships";
			this.btnShowMemberships.Size = new System.Drawing.Size(155, 38);
			this.btnShowMemberships.TabIndex = 7;
			this.btnShowMemberships.Text = "Display Memberships";
			this.btnShowMemberships.UseVisualStyleBackColor = true;
			this.btnShowMemberships.Click += new System.EventHandler(this.btnShowMemberships_Click);
			// 
			// btnShowInventory
			// 
			this.btnShowInventory.Location = new System.Drawing.Point(180, 443);
			this.btnShowInventory.Name = "btnShowInventory";
			this.btnShowInventory.Size = new System.Drawing.Size(165, 38);
			this.btnShowInventory.TabIndex = 8;
			this.btnShowInventory.Text = "Display Inventory Items";
			this.btnShowInventory.UseVisualStyleBackColor = true;
			this.btnShowInventory.Click += new System.EventHandler(this.btnShowInventory_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDone.Location = new System.Drawing.Point(536, 443);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(165, 38);
			this.btnDone.TabIndex = 9;
			this.btnDone.Text = "DONE";
			this.btnDone.UseVisualStyleBackColor = true;
			// 
			// lblStepTwo
			// 
			this.lblStepTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStepTwo.Location = new System.Drawing.Point(189, 310);
			this.lblStepTwo.Name = "lblStepTwo";
			this.lblStepTwo.Size = new System.Drawing.Size(149, 125);
			this.lblStepTwo.TabIndex = 10;
			this.lblStepTwo.Text = "Step (2)  Click one of the buttons below to display your products. Display Member" +
				"ships or Display Inventory.";
			// 
			// lblStepThree
			// 
			this.lblStepThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStepThree.Location = new System.Drawing.Point(366, 310);
			this.lblStepThree.Name = "lblStepThree";
			this.lblStepThree.Size = new System.Drawing.Size(149, 125);
			this.lblStepThree.TabIndex = 11;
			this.lblStepThree.Text = "Step (3)  Select the products that correspond to these account names. Use the Ctr" +
				"l key to select multiple items. ";
			// 
			// lblStepFour
			// 
			this.lblStepFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStepFour.Location = new System.Drawing.Point(543, 310);
			this.lblStepFour.Name = "lblStepFour";
			this.lblStepFour.Size = new System.Drawing.Size(149, 125);
			this.lblStepFour.TabIndex = 12;
			this.lblStepFour.Text = "Step (4)  Click the \"Save Selected Accounts\" button. Repeat steps until all produc" +
				"ts have been assigned the appropriate accounts.";
			// 
			// frmQuickBooksAccounts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(713, 488);
			this.Controls.Add(this.lblStepFour);
			this.Controls.Add(this.lblStepThree);
			this.Controls.Add(this.lblStepTwo);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnShowInventory);
			this.Controls.Add(this.btnShowMemberships);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblStepOne);
			this.Controls.Add(this.cbxInventoryItem);
			this.Controls.Add(this.txtAssetAccount);
			this.Controls.Add(this.txtCOGSAccount);
			this.Controls.Add(this.txtIncomeAccount);
			this.Controls.Add(this.lstProducts);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmQuickBooksAccounts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "QuickBooks Accounts";
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion

	}
}
