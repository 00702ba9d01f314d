/*
 * Lists the membership plans of the current club that are for sale, and sells the ones the user
 * picks. PopulateMembershipTable fills the list view with one row per plan and puts the plan ID in
 * a zero-width last column. The sell path later reads values back from each row's text: the fee
 * from column 5, the duration from column 4 and the plan ID from column 6. SellMembership pushes
 * each selected plan through the shared SalesTransaction and a frmChoosePaymentPlan dialog, then
 * offers a receipt. On success, the Select button or a double-click adds the member to the
 * check-in screen, resets the transaction and closes the form. CSGlobals.MembershipSold carries
 * the outcome to other code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmChooseMembership.
	/// </summary>
	public class frmChooseMembership : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ListView lstMemberships;
		private System.Windows.Forms.ColumnHeader colMembershipName;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colStartDate;
		private System.Windows.Forms.ColumnHeader colEndDate;
		private System.Windows.Forms.ColumnHeader colDuration;
		private System.Windows.Forms.ColumnHeader colInitiationFee;
		private System.Windows.Forms.Button cmdSelect;
		private System.Windows.Forms.Button cmdCancel;
		private GradientLabel label1;
		/// <summary>
		/// Its width is set to 0 in InitializeComponent, so the plan ID rides along in every row
		/// without being visible; SellMembership reads it as SubItems[6].
		/// </summary>
		private System.Windows.Forms.ColumnHeader colPlanID;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmChooseMembership()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Select starts with the inactive colour and stays disabled until
			// lstMemberships_SelectedIndexChanged sees a selection.
			this.cmdCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

			PopulateMembershipTable();
            // Clears the per-plan sell state after the list is built; SellMembership calls this
            // again after each plan it sells.
            CSSellMembership.InitVariables();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            this.lstMemberships = new System.Windows.Forms.ListView();
            this.colMembershipName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colStartDate = new System.Windows.Forms.ColumnHeader();
            this.colEndDate = new System.Windows.Forms.ColumnHeader();
            this.colDuration = new System.Windows.Forms.ColumnHeader();
            this.colInitiationFee = new System.Windows.Forms.ColumnHeader();
            this.colPlanID = new System.Windows.Forms.ColumnHeader();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new GradientLabel();
			this.SuspendLayout();
			// 
			// lstMemberships
			// 
			this.lstMemberships.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colMembershipName,
																							  this.colType,
																							  this.colStartDate,
																							  this.colEndDate,
																							  this.colDuration,
																							  this.colInitiationFee,
																							  this.colPlanID});
			this.lstMemberships.FullRowSelect = true;
			this.lstMemberships.Location = new System.Drawing.Point(32, 8);
			this.lstMemberships.Name = "lstMemberships";
			this.lstMemberships.Size = new System.Drawing.Size(760, 272);
			this.lstMemberships.TabIndex = 0;
			this.lstMemberships.UseCompatibleStateImageBehavior = false;
            this.lstMemberships.View = System.Windows.Forms.View.Details;
			this.lstMemberships.SelectedIndexChanged += new System.EventHandler(this.lstMemberships_SelectedIndexChanged);
			this.lstMemberships.DoubleClick += new System.EventHandler(this.lstMemberships_DoubleClick);
			// 
			// colMembershipName
			// 
			this.colMembershipName.Text = "Membership Name";
			this.colMembershipName.Width = 250;
			// 
			// colType
			// 
			this.colType.Text = "Type";
			this.colType.Width = 130;
			// 
			// colStartDate
			// 
			this.colStartDate.Text = "Start Date";
			this.colStartDate.Width = 90;
			// 
			// colEndDate
			// 
			this.colEndDate.Text = "End Date";
			this.colEndDate.Width = 90;
			// 
			// colDuration
			// 
			this.colDuration.Text = "Duration";
			this.colDuration.Width = 90;
			// 
			// colInitiationFee
			// 
			this.colInitiationFee.Text = "Initiation Fee";
			this.colInitiationFee.Width = 100;
			// 
			// colPlanID
			// 
			this.colPlanID.Text = "PlanID";
			this.colPlanID.Width = 0;
			// 
			// cmdSelect
			// 
			this.cmdSelect.Enabled = false;
			this.cmdSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdSelect.Location = new System.Drawing.Point(224, 296);
			this.cmdSelect.Name = "cmdSelect";
			this.cmdSelect.Size = new System.Drawing.Size(108, 47);
			this.cmdSelect.TabIndex = 1;
			this.cmdSelect.Text = "Select";
			this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdCancel.Location = new System.Drawing.Point(472, 296);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(108, 47);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			// 
			// label1
			// 

			this.label1.BeginColor = System.Drawing.Color.Yellow;
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.DrawGradient = true;
			this.label1.EndColor = System.Drawing.Color.Black;
			this.label1.FlipLabel = true;
			this.label1.FlipText = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 368);
			this.label1.TabIndex = 3;
			this.label1.Text = "Choose Membership";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmChooseMembership
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(802, 368);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSelect);
			this.Controls.Add(this.lstMemberships);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseMembership";
			this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose Membership";
			this.ResumeLayout(false);

		}
		#endregion

        private void PopulateMembershipTable()
        {
            // Tag holds the array of plan IDs in row order, and it stays null if the query fails
            // or returns no plans.
            lstMemberships.Tag = null;

            if (lstMemberships.Items.Count != 0)
            {
                this.lstMemberships.Items.Clear();
            }

            // this customized version shows taxes instead of the initiation fee
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_PARADISE_LAKES)
                colInitiationFee.Text = "Tax";
            // Only plans marked for sale, not deleted and belonging to the current club are
            // listed, ordered by name.
            string sqlstr = @"SELECT * FROM MembershipPlan WHERE IsForSale <> 0 AND Deleted = 0 And ClubID = ";
            sqlstr += CSGlobals.ClubID.ToString();
            sqlstr += " ORDER BY Name";
            // These initial values are overwritten for each row before they are used.
            string mult = "0";
            string durat = "0";
            string sDate = "TODAY";
            string eDate = "N/A";
            DateTime today = System.DateTime.Now;
            DateTime expirationDate = System.DateTime.Now;
            int		iExpireDate = 0;

            DataSet planSet = CSUtilities.GetDataSet("MembershipPlans", sqlstr);
            if (planSet == null)
            {
                MessageBox.Show(this, "Error getting list of Membership Plans", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // With no plans, the list stays empty and Select never becomes enabled.
            int  rows = planSet.Tables[0].Rows.Count;
            if (rows == 0)
            {
                planSet.Dispose();
                planSet = null;
                return;
            }
            int[] tempArray = new int[rows];
            for (int i = 0; i < rows; i++)
            {
                // Get Type
                int membTypeID = (int)planSet.Tables[0].Rows[i]["MemberTypeID"];
                string name = planSet.Tables[0].Rows[i]["Name"].ToString();

                // PlanID (for selection)
                int planID = (int)planSet.Tables[0].Rows[i]["PlanID"];

                // initialize fields to default
                string duration = "";
                string sTaxAmount = "0.00";
                string type = "NONE";
                string sDateDisplay = "TODAY";
                string eDateDisplay = "N/A";
                tempArray[i] = planID;

                // Query MemberType to get description of the type
                string sqlstr2 = "Select * from MemberType WHERE MemberTypeID = " + membTypeID;
                // One extra query per plan fetches the type description; if that query fails or
                // finds nothing, the column reads NONE.
                DataSet set3 = CSUtilities.GetDataSet("MemberTypes", sqlstr2);
                if (set3 != null && set3.Tables[0].Rows.Count != 0)
                {
                    type = set3.Tables[0].Rows[0]["Description"].ToString();
                }

                mult = planSet.Tables[0].Rows[i]["Multiplier"].ToString();
                durat = planSet.Tables[0].Rows[i]["Duration"].ToString();
                sDate = planSet.Tables[0].Rows[i]["StartDate"].ToString();
                eDate = planSet.Tables[0].Rows[i]["EndDate"].ToString();
                // A stored start date of 0 means the plan starts on the day of sale.
                if (sDate.CompareTo("0") == 0)
                {
                    sDateDisplay = "TODAY";
                }
                else
                {
                    // date returned was in yyyymmdd format - need to convert
                    sDateDisplay = CSUtilities.FormatDate(sDate);
                }
                // A stored end date of 0 means the end is computed from today through
                // CalculateExpirationDate. A result of 0 or less shows N/A, a date equal to
                // LifeTimeExpirationDate shows NEVER, and anything else shows as a short date in
                // the current culture.
                if (eDate.CompareTo("0") == 0)
                {
                    iExpireDate = CSUtilities.CalculateExpirationDate(today, planID);
                    if (iExpireDate <= 0)
                    {
                        eDateDisplay = "N/A";
                    }
                    else
                    {
                        expirationDate = CSUtilities.MakeDateFromInt(iExpireDate);

                        if (expirationDate == CSGlobals.LifeTimeExpirationDate)
                        {
                            eDateDisplay = "NEVER";
                        }
                        else
                        {
                            eDateDisplay = String.Format("{0:d}", expirationDate);
                        }
                    }
                }
                else
                {
                    // date returned was in yyyymmdd format - need to convert
                    eDateDisplay = CSUtilities.FormatDate(eDate);
                }
                // Combines the duration code with the multiplier: Multiplier 3 with Duration M
                // gives "3 Month(s)". Code L gives "Until Cancelled", which SellMembership matches
                // word for word to flag a lifetime sale. Any other code leaves the column empty.
                if (durat.CompareTo("M") == 0)
                {
                    duration = mult + " Month(s)";
                }
                else if (durat.CompareTo("Y") == 0)
                {
                    duration = mult + " Year(s)";
                }
                else if (durat.CompareTo("D") == 0)
                {
                    duration = mult + " Day(s)";
                }
                else if (durat.CompareTo("W") == 0)
                {
                    duration = mult + " Week(s)";
                }
                else if (durat.CompareTo("L") == 0)
                {
                    duration = "Until Cancelled";
                }

                // The fee is read as an int and formatted as money; SellMembership later parses
                // this text back with RemoveFormatting.
                int initFee = (int)planSet.Tables[0].Rows[i]["InitiationFee"];
                sTaxAmount = CSUtilities.FormatNumberToMoney(initFee, true);

                // The order of these values must match the column order set in
                // InitializeComponent, because SellMembership reads sub-items by position.
                string[] items = { name, type, sDateDisplay, eDateDisplay, duration, sTaxAmount, planID.ToString()};
                ListViewItem lstItm = new System.Windows.Forms.ListViewItem(items);

                this.lstMemberships.Items.Add(lstItm);
            }
            // Tag is set only after every row has been added.
            lstMemberships.Tag = tempArray;
        }

        private void cmdSelect_Click(object sender, System.EventArgs e)
        {
            if (SellMembership())
            {
                // AddToMembersList reads MemberID from the transaction before Init resets it.
                CSGlobals.CheckInScreen.AddToMembersList(SalesTransaction.GetInstance().MemberID, false);
                CSGlobals.MembershipSold = true;
                SalesTransaction.GetInstance().Init();
                this.Close();
            }
            else
            {
                // On failure the dialog stays open so the user can pick again.
                CSGlobals.MembershipSold = false;
            }
        }

        /// <summary>
        /// Sells every selected plan through the payment plan dialog and prints one receipt.
        /// Returns false when nothing is selected, the user cancels before any plan is sold or a sale fails. In those cases
        /// the shared transaction is reset with Init.
        /// </summary>
        private bool SellMembership()
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection selItems = this.lstMemberships.SelectedItems;
            int numSelectedItems = selItems.Count;
            string tempStr = "000";
            int itemValue = 0;
            string itemName = "name";
            bool soldAny = false;
            // With nothing selected, the method returns before touching the transaction or
            // MembershipSold.
            if (numSelectedItems == 0)
            {
                MessageBox.Show(this, "Please choose a membership plan",
                    "Make a Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            System.Windows.Forms.ListView.SelectedIndexCollection selIndices = this.lstMemberships.SelectedIndices;
            int[] planIDArray = (int[])lstMemberships.Tag;
            SalesTransaction transaction = SalesTransaction.GetInstance();
            // The first pass finds the highest fee among the selected rows, and the second pass
            // uses that single value as InitiationFee for every plan. If RemoveFormatting turns
            // two selected fees into 2500 and 5000, both plans are sold with 5000.
            foreach (ListViewItem tmpLst in selItems)
            {
                tempStr = tmpLst.SubItems[5].Text;
                if (itemValue < CSUtilities.RemoveFormatting(tempStr))
                {
                    itemValue = CSUtilities.RemoveFormatting(tempStr);
                }
            }

            foreach (ListViewItem tmpLst in selItems)
            {
                itemName = tmpLst.SubItems[0].Text;
                int planid = Convert.ToInt32(tmpLst.SubItems[6].Text);

                // This matches the exact text that PopulateMembershipTable writes for duration
                // code L; renaming that text would stop lifetime sales from being flagged.
                if (tmpLst.SubItems[4].Text == "Until Cancelled")
                {
                    CSSellMembership.IsLifeTime = true;
                }
                else
                {
                    CSSellMembership.IsLifeTime = false;
                }
                // The shared transaction carries this plan's ID, name and fee; it is the same
                // object for every plan in the loop and is not reset between plans.
                transaction.TableToLinkTo = 3;
                transaction.SaleID = planid;
                transaction.ItemDescription = itemName;
                transaction.InitiationFee = itemValue;
                frmChoosePaymentPlan chooseP = new frmChoosePaymentPlan();
                chooseP.CurrentPlanID = planid;
                chooseP.Description = itemName;


                // check if the selected membership has a limit on visits - store it so the member is created with visits, not date
                string sqlRestrictions = "Select * FROM MembershipPlanRestrictions WHERE MembershipPlanID = " + planid.ToString();
                DataSet restrictionsSet = CSUtilities.GetDataSet("restrictions", sqlRestrictions);
                if (restrictionsSet != null && restrictionsSet.Tables[0].Rows.Count > 0)
                {
                    int restType = (int)restrictionsSet.Tables[0].Rows[0]["TypeOfRestriction"];
                    if (restType == (int)RestrictionType.CLUB_VISIT_RESTRICTION
                        || restType == (int)RestrictionType.PAIR_VISIT_RESTRICTION
                        || restType == (int)RestrictionType.POOL_VISIT_RESTRICTION
                        || restType == (int)RestrictionType.DAILY_VISIT_RESTRICTION
                        || restType == (int)RestrictionType.POOL_DAILY_VISIT_RESTRICTION
                        || restType == (int)RestrictionType.CLUB_DAILY_VISIT_RESTRICTION)
                    {
                        transaction.NumberOfVisits = (int)restrictionsSet.Tables[0].Rows[0]["Quantity"];
                    }
                }

                // Plans with payment options go through the payment dialog; all other plans are
                // sold directly.
                if ( chooseP.HasPayments )
                {
                    chooseP.Description = transaction.ItemDescription;
                    if (chooseP.ShowDialog(this) == DialogResult.Cancel)
                    {
                        // Cancelling after at least one plan was sold stops the loop, but the
                        // receipt is still shown and true is returned. Cancelling before any sale
                        // resets the transaction and returns false.
                        if (soldAny)
                        {
                            break;
                        }
                        transaction.Init();
                        return false;
                    }
                    else
                    {
                        // A failed sale, even after earlier plans succeeded, resets the
                        // transaction and returns false with no receipt.
                        if ( chooseP.MakeSale() )
                        {
                            CSGlobals.MembershipSold = true;
                        }
                        else
                        {
                            CSGlobals.MembershipSold = false;
                            transaction.Init();
                            return false;
                        }
                    }
                }
                else
                {
                    if ( chooseP.MakeSale() )
                    {
                        CSGlobals.MembershipSold = true;
                    }
                    else
                    {
                        transaction.Init();
                        CSGlobals.MembershipSold = false;
                        return false;
                    }
                }   // if chooseP.HasPayments

                soldAny = true;
                // Resets the per-plan sell state before the next selected plan is handled.
                CSSellMembership.InitVariables();
            }

            // write the receipt
            try
            {
                // One receipt covers all plans sold in this call, found through the transaction ID
                // they share.
                frmPrintReceipt rcpt = new frmPrintReceipt();
                rcpt.ShowAskToPrint = true;
                rcpt.TransactionID = transaction.TransactionID;
                rcpt.Show();
                rcpt.AskToPrint();
            }
            catch (Exception e)
            {
                // A receipt error is shown, but true is still returned because the sale has
                // already been made.
                string s = e.Message;
                System.Windows.Forms.MessageBox.Show(s);
            }
            return true;
        }

        /// <summary>
        /// Keeps Select enabled and in the active colour only while at least one row is selected.
        /// </summary>
        private void lstMemberships_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedIndexCollection selIndices = this.lstMemberships.SelectedIndices;
            int numSelectedItems = selIndices.Count;
            if (numSelectedItems == 0)
            {
                this.cmdSelect.Enabled = false;
                this.cmdSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
            }
            else
            {
                this.cmdSelect.Enabled = true;
                this.cmdSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

            }
        }

        /// <summary>
        /// Performs the same sale as Select, but on failure the form also hides, which ends the
        /// dialog as cancelled instead of letting the user choose again.
        /// </summary>
        private void lstMemberships_DoubleClick(object sender, System.EventArgs e)
        {
            if (SellMembership())
            {
                CSGlobals.CheckInScreen.AddToMembersList(SalesTransaction.GetInstance().MemberID, false);
                SalesTransaction.GetInstance().Init();
                CSGlobals.MembershipSold = true;
                this.Close();
            }
            else
            {
                CSGlobals.MembershipSold = false;
                if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
                this.Hide();
            }
        }

	}
}
