/*
 * Builds a sales report for inventory items or membership plans over a date range. It lists
 * general-ledger rows in a seven-column list view and sums sales, tax and quantity. The
 * constructor fills two combo boxes with NONE and ALL entries plus database rows, and the
 * selection handlers let only one combo hold a real choice at a time. RunReport turns the
 * selections and date fields into SQL, loads rows through CSUtilities.GetDataSet and fills
 * lstItems, optionally merging inventory rows per item. Export and print read back from lstItems,
 * so they reflect the last run. GetTimeOfSale reads the shared _TransactionID field, so each call
 * must follow the assignment for the row it serves.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Data;

namespace ElreRia
{
    public class frmRptSalesByItem : System.Windows.Forms.Form
    {
        #region Fields
        /// <summary>
        /// Holds the InventoryItems rows read by PopulateItems; in this form it is used only to
        /// fill cbxItems.
        /// </summary>
        private DataSet InventoryTransactionsDS = null;
        /// <summary>
        /// Holds the MembershipPlan rows read by PopulateMembershipPlans; in this form it is used
        /// only to fill cbxMemberships.
        /// </summary>
        private DataSet MembershipTransactionsDS = null;

        /// <summary>
        /// Zero means no upper date bound: every query skips its "DateSold &lt;=" clause and the
        /// text box shows today. Dates are the integers produced by CSUtilities.GetDate and
        /// frmCalendar.DateChosen.
        /// </summary>
        private int _EndDate;
        /// <summary>
        /// Starts as today's date. If the calendar returns zero, the queries use "DateSold &gt;= 0"
        /// and so have no effective lower bound.
        /// </summary>
        private int _StartDate;
        /// <summary>
        /// Holds the id of the selected item entry: SELECTED_NONE, SELECTED_ALL or an
        /// InventoryItems ItemID. Set only by cbxItems_SelectedIndexChanged.
        /// </summary>
        private int _CurrentItemID;
        /// <summary>
        /// Holds the id of the selected membership entry: SELECTED_NONE, SELECTED_ALL or a
        /// MembershipPlan PlanID. Set only by cbxMemberships_SelectedIndexChanged.
        /// </summary>
        private int _CurrentMembershipID;
        /// <summary>
        /// Report totals are kept as integers and turned into money text by
        /// CSUtilities.FormatNumberToMoney. RunReport sets all three to zero at the start of each
        /// run, so a rerun replaces the totals rather than adding to them.
        /// </summary>
        private int _TotalSales;
        private int _TotalTax;
        private int _TotalQty;
        /// <summary>
        /// Mirrors cbxNewSalesOnly and filters only the membership rows in RunReport; inventory
        /// rows ignore it.
        /// </summary>
        private bool _NewSalesOnly;
        /// <summary>
        /// Attached to lstItems in the constructor; lstItems_ColumnClick changes its column and
        /// order.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Set by GetFileName and read by the export handler for both writing and opening the file.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Shared between RunReport and GetTimeOfSale. RunReport assigns it from the current ledger
        /// row just before it calls GetTimeOfSale, which reads it to find that sale's time.
        /// </summary>
        private string _TransactionID;

        /// <summary>
        /// Designer-created controls; InitializeComponent creates them, lays them out and wires
        /// their events.
        /// </summary>
        private System.Windows.Forms.Label lblChooseAnItem;
        private System.Windows.Forms.ComboBox cbxItems;
        private System.Windows.Forms.ListView lstItems;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colPrice;
        private System.Windows.Forms.ColumnHeader colQuantity;
        private System.Windows.Forms.ColumnHeader colTotalPrice;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.Button btnEndDate;
        private System.Windows.Forms.Button btnStartDate;
        private System.Windows.Forms.Label lblChooseMembership;
        private System.Windows.Forms.ComboBox cbxMemberships;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Button btnRunReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label lblTotalSales;
        private System.Windows.Forms.TextBox txtTotalSales;
        private System.Windows.Forms.Label lblTotalQty;
        private System.Windows.Forms.TextBox txtTotalQty;
        private System.Windows.Forms.ColumnHeader colMembersName;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.CheckBox cbxNewSalesOnly;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.TextBox txtTotalTax;
        private System.Windows.Forms.Label lblTotalTax;
        private System.Windows.Forms.TextBox txtGrandTotal;
        private System.Windows.Forms.Label lblTotalWithTax;
        private System.Windows.Forms.Button btnHelpNewSalesOnly;
        /// <summary>
        /// Component container that Dispose releases; InitializeComponent never assigns it, so it
        /// stays null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Fixed Values
        private static int NUMBER_OF_COLUMNS = 7;
        /// <summary>
        /// Used both as the NONE entry's id and as a combo index. Setting SelectedIndex to it
        /// selects NONE because NONE is always added first, at index 0.
        /// </summary>
        private static int SELECTED_NONE = 0;
        /// <summary>
        /// Id given to the ALL entry so RunReport can tell it from the NONE entry and from a single
        /// database row.
        /// </summary>
        private static int SELECTED_ALL = 99999;

        /// <summary>
        /// Combo-box entry that pairs a database id with display text. Because it is a struct, each
        /// Add stores its own boxed copy, and casting SelectedItem back unboxes a copy.
        /// </summary>
        private struct _Item
        {
            public int id;
            public string description;
            /// <summary>
            /// The combo box shows an entry's ToString result, so the description is what the user
            /// sees.
            /// </summary>
            public override string ToString()
            {
                return description;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Builds the form and fills both combos. The selection handlers are wired inside
        /// InitializeComponent, so the SelectedIndex = 0 assignments below already fire them and
        /// set both current IDs to SELECTED_NONE.
        /// </summary>
        public frmRptSalesByItem()
        {
            InitializeComponent();

            // Setup Buttons
            this.btnDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnEndDate.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnExport.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnPrintReport.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnRunReport.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnStartDate.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

            // set up Data
            _EndDate = 0;
            // Defaults the range to start today with no end date, so a run without date changes
            // covers today onward.
            _StartDate = CSUtilities.GetDate(DateTime.Now);
            this.txtStartDate.Text = CSUtilities.FormatDate(_StartDate.ToString());
            // This text matches _EndDate being zero, the no-upper-bound case.
            this.txtEndDate.Text = "TODAY";

            // Add Selected_None and Selected_All
            _Item nothing = new _Item();
            // The same NONE and ALL structs are added to both combos; each Add boxes a separate
            // copy.
            nothing.id = SELECTED_NONE;
            nothing.description = "NONE";
            _Item all = new _Item();
            all.id = SELECTED_ALL;
            all.description = "ALL";

            // Adding NONE and then selecting index 0 raises cbxItems_SelectedIndexChanged, which
            // sets _CurrentItemID to zero and enables the membership combo.
            cbxItems.Items.Add(nothing);
            cbxItems.SelectedIndex = 0;
            // ALL and the item list are added only for paid POS or demo setups; otherwise the item
            // combo holds NONE alone and only membership reports can run.
            if (CSGlobals.paidForPOS || CSGlobals.isDemo)
            {
                cbxItems.Items.Add(all);
                PopulateItems();
            }
            // Membership plans are always listed, whatever the POS setting.
            cbxMemberships.Items.Add(nothing);
            cbxMemberships.SelectedIndex = 0;
            cbxMemberships.Items.Add(all);
            PopulateMembershipPlans();

            // Installs the column sorter after the combos are filled; lstItems is still empty at
            // this point.
            lvwColumnSorter = new ListViewColumnSorter();
            this.lstItems.ListViewItemSorter = lvwColumnSorter;
        }
        #endregion

        #region Initial Loading
        /// <summary>
        /// Loads non-deleted inventory items sorted by description and appends one entry per row
        /// after NONE and ALL. A null result or an empty table adds nothing. The (int) cast on
        /// ItemID requires that column to come back as an int.
        /// </summary>
        private void PopulateItems()
        {
            InventoryTransactionsDS = CSUtilities.GetDataSet("inventory", "Select * from InventoryItems WHERE Deleted = 0 Order by Description");

            if (InventoryTransactionsDS != null && InventoryTransactionsDS.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < InventoryTransactionsDS.Tables[0].Rows.Count; i++)
                {
                    _Item item = new _Item();
                    item.id = (int)InventoryTransactionsDS.Tables[0].Rows[i]["ItemID"];
                    item.description = InventoryTransactionsDS.Tables[0].Rows[i]["Description"].ToString();
                    cbxItems.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Loads the non-deleted membership plans for the current club and appends one entry per
        /// plan after NONE and ALL. The club id is appended straight into the SQL text. A null
        /// result or an empty table adds nothing.
        /// </summary>
        private void PopulateMembershipPlans()
        {
            StringBuilder sbMembershipPlans = new StringBuilder();
            sbMembershipPlans.Append("Select * from MembershipPlan WHERE Deleted = 0 AND ClubID = ");
            sbMembershipPlans.Append(CSGlobals.ClubID);
            MembershipTransactionsDS = CSUtilities.GetDataSet("memberships", sbMembershipPlans.ToString());

            if (MembershipTransactionsDS != null && MembershipTransactionsDS.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < MembershipTransactionsDS.Tables[0].Rows.Count; i++)
                {
                    _Item item = new _Item();
                    item.id = (int)MembershipTransactionsDS.Tables[0].Rows[i]["PlanID"];
                    item.description = MembershipTransactionsDS.Tables[0].Rows[i]["Name"].ToString();
                    cbxMemberships.Items.Add(item);
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Keeps item and membership choices exclusive. Any real or ALL item disables the
        /// membership combo and resets it to NONE; choosing NONE enables it again. The reset raises
        /// the other handler only when the index actually changes, and because that handler sees
        /// NONE it just enables cbxItems, so the exchange stops after one step.
        /// </summary>
        private void cbxItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbxItems.SelectedItem == null) return;
            _Item item = (_Item)cbxItems.SelectedItem;
            _CurrentItemID = item.id;
            if (_CurrentItemID == SELECTED_NONE)
            {
                cbxMemberships.Enabled = true;
            }
            else
            {
                cbxMemberships.Enabled = false;
                cbxMemberships.SelectedIndex = SELECTED_NONE;
            }
        }
        /// <summary>
        /// Mirror of cbxItems_SelectedIndexChanged: a real or ALL plan disables and resets the item
        /// combo, and NONE enables it again.
        /// </summary>
        private void cbxMemberships_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbxMemberships.SelectedItem == null) return;
            _Item item = (_Item)cbxMemberships.SelectedItem;
            _CurrentMembershipID = item.id;
            if (_CurrentMembershipID == SELECTED_NONE)
            {
                cbxItems.Enabled = true;
            }
            else
            {
                cbxItems.Enabled = false;
                cbxItems.SelectedIndex = SELECTED_NONE;
            }
        }
        /// <summary>
        /// Shows the calendar as a modal child of this form. Cancel keeps the previous start date.
        /// Otherwise the value is read through the static frmCalendar.DateChosen, and zero is shown
        /// as "N/A".
        /// </summary>
        private void btnStartDate_Click(object sender, System.EventArgs e)
        {
            frmCalendar c = new frmCalendar();
            if (c.ShowDialog(this) == DialogResult.Cancel)
                return;
            _StartDate = frmCalendar.DateChosen(); // The date chosen in it
            if (_StartDate == 0)
                this.txtStartDate.Text = "N/A";
            else
                this.txtStartDate.Text = CSUtilities.FormatDate(_StartDate.ToString());
        }
        /// <summary>
        /// Same flow for the end date. A zero result means no upper bound and is shown as "Today",
        /// matching the constructor's default.
        /// </summary>
        private void btnEndDate_Click(object sender, System.EventArgs e)
        {
            frmCalendar c = new frmCalendar();
            if (c.ShowDialog() == DialogResult.Cancel)
                return;
            _EndDate = frmCalendar.DateChosen(); // The date chosen in it
            if (_EndDate == 0)
                this.txtEndDate.Text = "Today";
            else
                this.txtEndDate.Text = CSUtilities.FormatDate(_EndDate.ToString());
        }
        private void btnRunReport_Click(object sender, System.EventArgs e)
        {
            RunReport();
        }
        /// <summary>
        /// Runs the whole report. It resets the list and totals, then runs an inventory pass and a
        /// membership pass. Each pass builds SQL only when its combo holds ALL or a real id, so
        /// normally just one pass finds rows. Afterwards it writes the totals to the text boxes.
        /// Tax rows feed _TotalTax; other rows feed _TotalSales and _TotalQty.
        /// </summary>
        private void RunReport()
        {
            // With both combos on NONE there is nothing to query, so the user gets a message and
            // the list and totals are left as they were.
            if (_CurrentItemID == SELECTED_NONE && _CurrentMembershipID == SELECTED_NONE)
            {
                frmCSMessageBox cs = new frmCSMessageBox("YOU NEED TO CHOOSE EITHER AN INVENTORY ITEM OR A MEMBERSHIP", frmCSMessageBox.ButtonTypes.OKOnly);
                cs.ShowDialog();
            }
            else
            {
                // Clearing the list and zeroing the totals here makes a rerun, for example from
                // the New Sales Only checkbox, replace the earlier output.
                lstItems.Items.Clear();
                int membersID = CSGlobals.WalkinMemberID;
                _TotalSales = 0;
                _TotalTax = 0;
                _TotalQty = 0;
                StringBuilder sb = new StringBuilder();
                bool groupTogether = false;
                DataSet ai_item = null;
                // These start values are placeholders; the grouping code overwrites them from the
                // first non-tax row before any grouped line is written.
                String tmpDescription = "description";
                String totalDescription = "description";
                int linkedTableID = 0;
                int salesTypeID = 0;
                int itemQty = 0;
                int itemAmount = 0;
                int totalAmount = 0;
                int itemTotal = 0;
                int totalPriceForAll = 0;
                int totalQtyForAll = 0;
                string totalDate = "1/1/2001";
                string totalTime = "12:00:00";

                //Inventory    
                if (_CurrentItemID == SELECTED_ALL) // All Inventory Items
                {
                    // Grouping is offered only for ALL items. A Yes or OK answer merges each
                    // item's rows into one list line; any other answer lists every ledger row
                    // separately.
                    frmCSMessageBox msg = new frmCSMessageBox("Would you like to group items together?", frmCSMessageBox.ButtonTypes.YesNo);
                    DialogResult result = msg.ShowDialog();
                    if (result == DialogResult.Yes || result == DialogResult.OK)
                        groupTogether = true;

                    // Selects every inventory-related sales type, plus tax and tax refunds, in the
                    // date range. Tax rows come back too so that their totals can be added to
                    // _TotalTax.
                    sb.Append("Select * from GeneralLedger Where (SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.InventorySale);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.RefundSale);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.InventoryRA);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.RefundTax);
                    sb.Append(" OR SalesTypeID =");
                    sb.Append((int)EnumSalesTypes.Tax);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.ServicesSold);
                    sb.Append(") AND DateSold >= ");
                    sb.Append(_StartDate);
                    if (_EndDate != 0)
                    {
                        sb.Append(" AND DateSold <= ");
                        sb.Append(_EndDate);
                    }
                    sb.Append(" AND TableToLinkTo = ");
                    sb.Append((int)EnumTransactionTypes.SalesTaxesExempt);  // 5 = Inventory Item Table
                    // Sorting by LinkedTableID keeps each item's rows together. The grouping loop
                    // depends on that, because it writes a group out whenever the linked id
                    // changes.
                    sb.Append(" ORDER BY TableToLinkTo,LinkedTableID,DateSold");
                    ai_item = CSUtilities.GetDataSet("sales item", sb.ToString());
                }
                else if (_CurrentItemID != 0) // Specific Item
                {
                    // A specific item with linked sub items reports the parent and every child
                    // together. For example, parent 12 with children 30 and 31 gives
                    // "LinkedTableID IN (12,30,31)". Without links only the parent id is matched.
                    // Unlike the ALL query, this one excludes only OnTab rows and does not filter
                    // TableToLinkTo.
                    string sbSubQuery = "Select * from InventoryLinks WHERE ParentID = "; //if it has sub items then we need to show all sales
                    sbSubQuery += _CurrentItemID.ToString();
                    DataSet ai_subItems = CSUtilities.GetDataSet("sub items", sbSubQuery);
                    if (ai_subItems != null && ai_subItems.Tables[0].Rows.Count > 0)
                    {
                        sb.Append("Select * from GeneralLedger Where SalesTypeID <> ");
                        sb.Append((int)EnumSalesTypes.OnTab);
                        sb.Append(" AND LinkedTableID IN (");
                        sb.Append(_CurrentItemID);
                        for (int i = 0; i < ai_subItems.Tables[0].Rows.Count; i++)
                        {
                            sb.Append(",");
                            sb.Append(ai_subItems.Tables[0].Rows[i]["ItemID"].ToString());
                        }
                        sb.Append(")");
                    }
                    else
                    {
                        sb.Append("Select * from GeneralLedger Where SalesTypeID <> ");
                        sb.Append((int)EnumSalesTypes.OnTab);
                        sb.Append(" AND LinkedTableID = ");
                        sb.Append(_CurrentItemID);
                    }

                    // Both item branches share this date filter. groupTogether stays false for a
                    // single item, so each of its rows gets its own list line.
                    sb.Append(" AND DateSold >= ");
                    sb.Append(_StartDate);
                    if (_EndDate != 0)
                    {
                        sb.Append(" AND DateSold <= ");
                        sb.Append(_EndDate);
                    }
                    sb.Append(" ORDER BY TableToLinkTo,LinkedTableID");

                    ai_item = CSUtilities.GetDataSet("sales item", sb.ToString());
                }
                if (ai_item != null && ai_item.Tables[0].Rows.Count > 0)
                {
                    // Seeding linkedTableID with the first row's id makes that row start a group
                    // instead of writing out an empty one.
                    linkedTableID = (int)ai_item.Tables[0].Rows[0]["LinkedTableID"];
                    int i = 0;
                    while (i < ai_item.Tables[0].Rows.Count) // Load Data
                    {
                        tmpDescription = CSUtilities.GetDescriptionOfTransaction((int)ai_item.Tables[0].Rows[i]["GeneralledgerID"]);
                        itemAmount = (int)ai_item.Tables[0].Rows[i]["Amount"];
                        itemQty = (int)ai_item.Tables[0].Rows[i]["Quantity"];
                        itemTotal = (int)ai_item.Tables[0].Rows[i]["TotalAmount"];
                        // Set before any GetTimeOfSale call in this iteration, so the looked-up
                        // time belongs to this row's transaction.
                        _TransactionID = ai_item.Tables[0].Rows[i]["TransactionID"].ToString();
                        salesTypeID = (int)ai_item.Tables[0].Rows[i]["SalesTypeID"];
                        // Taxes and RA need to be looked at differently
                        if (salesTypeID == (int)EnumSalesTypes.Tax)
                        {
                            // Tax rows change only the tax total; they add no list line and no
                            // quantity.
                            _TotalTax += itemTotal;
                        }
                        else if (salesTypeID == (int)EnumSalesTypes.RefundTax)
                        {
                            _TotalTax -= itemTotal;
                        }
                        else
                        {
                            if (salesTypeID == (int)EnumSalesTypes.RefundSale || salesTypeID == (int)EnumSalesTypes.InventoryRA)
                            {
                                // Refunds and returns are forced negative whatever sign they were
                                // stored with. For example, a stored TotalAmount of 500 becomes
                                // -500, and a stored -500 stays -500.
                                if (itemTotal > 0) itemTotal = -itemTotal;
                                if (itemAmount > 0) itemAmount = -itemAmount;
                            }

                            // Grouped mode example: item 7 has a sale (Amount 300, Qty 2, Total
                            // 600) and a refund (Amount 300, Qty 1, Total 300, made -300/-300).
                            // The group ends with total 600 - 300 = 300 and quantity 2 - 1 = 1.
                            if (groupTogether) // group item together
                            {
                                // Same item as the current group, so the row is added in. The
                                // price, description, date and time come from the latest row,
                                // while the total and quantity accumulate. The quantity sign
                                // follows the row's negated Amount.
                                if (linkedTableID == (int)ai_item.Tables[0].Rows[i]["LinkedTableID"])
                                {
                                    totalDescription = tmpDescription;
                                    totalAmount = itemAmount;
                                    totalPriceForAll += itemTotal;
                                    if (itemAmount < 0) totalQtyForAll -= itemQty; else totalQtyForAll += itemQty;
                                    totalDate = CSUtilities.FormatDate(ai_item.Tables[0].Rows[i]["DateSold"].ToString());
                                    totalTime = GetTimeOfSale();
                                }
                                else // add ini one item at a time
                                {
                                    // The linked id changed, so the finished group is written as
                                    // one line, with "ALL" in the name column, and the group
                                    // values restart from this row.
                                    string[] strLine = new string[NUMBER_OF_COLUMNS];
                                    strLine[0] = totalDescription;
                                    strLine[1] = CSUtilities.FormatNumberToMoney(totalAmount, true);
                                    strLine[2] = totalQtyForAll.ToString();
                                    strLine[3] = CSUtilities.FormatNumberToMoney(totalPriceForAll, true);
                                    strLine[4] = totalDate;
                                    strLine[5] = totalTime;
                                    strLine[6] = "ALL";
                                    ListViewItem item = new ListViewItem(strLine);
                                    item.Tag = linkedTableID;
                                    lstItems.Items.Add(item);
                                    // The group quantity was already signed as it was built, so
                                    // it is added to the report quantity as it is.
                                    _TotalQty += totalQtyForAll;

                                    totalDescription = tmpDescription;
                                    totalAmount = itemAmount;
                                    totalPriceForAll = itemTotal;
                                    // A new group takes its quantity sign from the row's total,
                                    // while rows added later take it from Amount; the two agree
                                    // once the refund negation above has run.
                                    if (totalPriceForAll < 0) totalQtyForAll = itemQty * -1; else totalQtyForAll = itemQty;
                                    totalDate = CSUtilities.FormatDate(ai_item.Tables[0].Rows[i]["DateSold"].ToString());
                                    totalTime = GetTimeOfSale();
                                    linkedTableID = (int)ai_item.Tables[0].Rows[i]["LinkedTableID"];
                                    _TransactionID = ai_item.Tables[0].Rows[i]["TransactionID"].ToString();
                                }
                                // Every non-tax row adds to the sales total exactly once, whether
                                // it was added to a group or started one.
                                _TotalSales += itemTotal;
                            }
                            else // do not group items together
                            {
                                string[] strLine = new string[NUMBER_OF_COLUMNS];
                                // Single quotes in the description are doubled, so list and export
                                // show them twice.
                                strLine[0] = tmpDescription.Replace("'", "''");
                                strLine[1] = CSUtilities.FormatNumberToMoney(itemAmount, true);
                                // Negative amounts mark refunds, so the quantity text gets a
                                // leading minus: Amount -250 with Qty 2 shows "-2".
                                if (itemAmount < 0) strLine[2] = "-" + itemQty.ToString(); else strLine[2] = itemQty.ToString();
                                strLine[3] = CSUtilities.FormatNumberToMoney(itemTotal, true);
                                strLine[4] = CSUtilities.FormatDate(ai_item.Tables[0].Rows[i]["DateSold"].ToString());
                                strLine[5] = GetTimeOfSale();
                                strLine[6] = CSUtilities.GetMembersName((int)ai_item.Tables[0].Rows[i]["MemberID"]);
                                ListViewItem item = new ListViewItem(strLine);
                                item.Tag = linkedTableID;
                                lstItems.Items.Add(item);
                                // The running quantity follows the same sign rule as the displayed
                                // quantity.
                                if (!(itemAmount < 0)) _TotalQty += itemQty; else _TotalQty -= itemQty;
                                _TotalSales += itemTotal;
                            }

                        }
                        i++;
                    }
                    // The loop writes a group only when the next item starts, so the last group is
                    // written here. This also runs when grouping is on and every row was tax.
                    if (groupTogether) // if it is not done we need to add the last one
                    {
                        string[] strLine = new string[NUMBER_OF_COLUMNS];
                        strLine[0] = totalDescription;
                        strLine[1] = CSUtilities.FormatNumberToMoney(totalAmount, true);
                        strLine[2] = totalQtyForAll.ToString();
                        strLine[3] = CSUtilities.FormatNumberToMoney(totalPriceForAll, true);
                        strLine[4] = totalDate;
                        strLine[5] = totalTime;
                        strLine[6] = "ALL";
                        ListViewItem item = new ListViewItem(strLine);
                        item.Tag = linkedTableID;
                        lstItems.Items.Add(item);
                        _TotalQty += totalQtyForAll;
                    }
                }

                //for memberships
                sb.Remove(0, sb.Length);
                // Clears the builder and the dataset so the membership pass runs only on its own
                // query, never on the inventory rows.
                ai_item = null;
                // ALL memberships: selects membership sales types, tax and refund types in the
                // range, limited to the membership TableToLinkTo value and ordered so that each
                // plan's rows are together by sales type.
                if (_CurrentMembershipID == SELECTED_ALL)
                {
                    sb.Append("Select * from GeneralLedger Where (SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.MemberInitial);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.MemberCredit);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.MemberRenew);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.Tax);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.RefundTax);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.Tax);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.MemberCancel);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.RefundSale);
                    sb.Append(" OR SalesTypeID = ");
                    sb.Append((int)EnumSalesTypes.InventoryRA);
                    sb.Append(") AND DateSold >= ");
                    sb.Append(_StartDate);
                    if (_EndDate != 0)
                    {
                        sb.Append(" AND DateSold <= ");
                        sb.Append(_EndDate);
                    }
                    sb.Append(" AND TableToLinkTO = ");
                    sb.Append((int)EnumTransactionTypes.MembershipTaxesExempt);  // 3 = Membership Table
                    sb.Append(" ORDER BY TableToLinkTo,LinkedTableID,SalesTypeID");
                    ai_item = CSUtilities.GetDataSet("membership sales", sb.ToString());
                }
                else if (_CurrentMembershipID != 0)
                {
                    // A single plan matches on LinkedTableID alone, excluding OnTab rows;
                    // TableToLinkTo is only used for ordering here.
                    sb.Append("Select * from GeneralLedger Where LinkedTableID = ");
                    sb.Append(_CurrentMembershipID);
                    sb.Append(" AND SalesTypeID <> ");
                    sb.Append((int)EnumSalesTypes.OnTab);
                    sb.Append(" AND DateSold >= ");
                    sb.Append(_StartDate);
                    if (_EndDate != 0)
                    {
                        sb.Append(" AND DateSold <= ");
                        sb.Append(_EndDate);
                    }
                    sb.Append(" ORDER BY TableToLinkTo,LinkedTableID,SalesTypeID,DateSold");
                    ai_item = CSUtilities.GetDataSet("membership sales", sb.ToString());
                }
                if (ai_item != null && ai_item.Tables[0].Rows.Count > 0)
                {
                    StringBuilder endDateOfMonth = new StringBuilder();
                    DataSet ds_TransNum = null;
                    for (int i = 0; i < ai_item.Tables[0].Rows.Count; i++)
                    {
                        // New Sales Only keeps a ledger row only if a Memberships record with the
                        // same TransactionID joined within the report range and was not cancelled,
                        // or was cancelled after the end date. Rows without such a record are
                        // skipped; if the lookup throws, the row is kept.
                        if (_NewSalesOnly)
                        {
                            try
                            {
                                endDateOfMonth.Remove(0, endDateOfMonth.Length);
                                endDateOfMonth.Append("Select * from Memberships Where TransactionID = ");
                                endDateOfMonth.Append(ai_item.Tables[0].Rows[i]["TransactionID"]);
                                endDateOfMonth.Append(" AND JoinDate >= ");
                                endDateOfMonth.Append(_StartDate);
                                if (_EndDate != 0)
                                {
                                    endDateOfMonth.Append(" AND JoinDate <= ");
                                    endDateOfMonth.Append(_EndDate);
                                }
                                endDateOfMonth.Append(" AND (DateCancelled = 0  OR ");
                                endDateOfMonth.Append(" DateCancelled > ");
                                // With no end date, "today" is used as the cancellation cutoff.
                                endDateOfMonth.Append(_EndDate != 0 ? _EndDate : CSUtilities.GetDate(DateTime.Now));
                                endDateOfMonth.Append(")");
                                ds_TransNum = CSUtilities.GetDataSet("new sale", endDateOfMonth.ToString());
                                if (ds_TransNum == null || ds_TransNum.Tables[0].Rows.Count <= 0)
                                {
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        salesTypeID = (int)ai_item.Tables[0].Rows[i]["SalesTypeID"];
                        tmpDescription = CSUtilities.GetDescriptionOfTransaction((int)ai_item.Tables[0].Rows[i]["GeneralledgerID"]);
                        itemAmount = (int)ai_item.Tables[0].Rows[i]["Amount"];
                        itemTotal = (int)ai_item.Tables[0].Rows[i]["TotalAmount"];
                        itemQty = (int)ai_item.Tables[0].Rows[i]["Quantity"];

                        // Unlike the inventory pass, refunded tax is also forced negative here, so
                        // adding it to _TotalTax below subtracts it.
                        if (salesTypeID == (int)EnumSalesTypes.RefundSale ||
                           salesTypeID == (int)EnumSalesTypes.RefundTax ||
                           salesTypeID == (int)EnumSalesTypes.InventoryRA)
                        {
                            if (itemAmount > 0) itemAmount = -itemAmount;
                            if (itemTotal > 0) itemTotal = -itemTotal;
                        }

                        membersID = (int)ai_item.Tables[0].Rows[i]["MemberID"];
                        // Member-credit rows get a suffix on their description, and which suffix
                        // depends on the custom-customer setting.
                        if (salesTypeID == (int)EnumSalesTypes.MemberCredit)
                        {
                            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ALTEVAN)
                                tmpDescription += " Tax";
                            else
                                tmpDescription += " Initiation fee";
                        }

                        string[] strLine = new string[NUMBER_OF_COLUMNS];
                        // Builds the membership row in the same seven columns as ungrouped
                        // inventory rows, with the member's name in the last column.
                        strLine[0] = tmpDescription.Replace("'", "''");
                        strLine[1] = CSUtilities.FormatNumberToMoney(itemAmount, true);
                        if (itemAmount < 0) strLine[2] = "-" + itemQty.ToString(); else strLine[2] = itemQty.ToString();
                        strLine[3] = CSUtilities.FormatNumberToMoney(itemTotal, true);
                        strLine[4] = CSUtilities.FormatDate(ai_item.Tables[0].Rows[i]["DateSold"].ToString());
                        _TransactionID = ai_item.Tables[0].Rows[i]["TransactionID"].ToString();
                        strLine[5] = GetTimeOfSale();
                        strLine[6] = CSUtilities.GetMembersName((int)ai_item.Tables[0].Rows[i]["MemberID"]);
                        ListViewItem item = new ListViewItem(strLine);
                        item.Tag = linkedTableID;
                        lstItems.Items.Add(item);
                        // The quantity is counted here for every shown row; tax rows are taken
                        // back off below when their amount is positive.
                        if (!(itemAmount < 0)) _TotalQty += itemQty; else _TotalQty -= itemQty;

                        // Tax rows go to the tax total instead of sales, so "Total Sales for
                        // Report" equals sales plus tax.
                        if (salesTypeID != (int)EnumSalesTypes.Tax && salesTypeID != (int)EnumSalesTypes.RefundTax)
                            _TotalSales += itemTotal;

                        // Tax rows are added to the tax total instead. A positive tax row has its
                        // quantity taken back off, so it does not count as an item sold.
                        if (salesTypeID == (int)EnumSalesTypes.Tax || salesTypeID == (int)EnumSalesTypes.RefundTax)
                        {
                            _TotalTax += itemTotal;
                            if (itemAmount > 0) _TotalQty -= itemQty;
                        }
                    }

                }

                // The totals are written even when no rows were found, in which case they all show
                // zero.
                txtTotalSales.Text = CSUtilities.FormatNumberToMoney(_TotalSales, true);
                txtTotalTax.Text = CSUtilities.FormatNumberToMoney(_TotalTax, true);
                txtGrandTotal.Text = CSUtilities.FormatNumberToMoney(_TotalSales + _TotalTax, true);
                txtTotalQty.Text = _TotalQty.ToString();

                // The empty check runs after both passes, so the message appears only when neither
                // pass produced a line.
                if (lstItems.Items.Count == 0)
                {
                    frmCSMessageBox cs = new frmCSMessageBox("NO RECORDS FOUND", frmCSMessageBox.ButtonTypes.OKOnly);
                    cs.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Asks for a CSV target, starting in the install directory's Reports folder, with "/"
        /// appended to the path when missing. The dialog result is not checked: any file name
        /// longer than three characters counts as success and is stored in _FileName.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            string dir = CSGlobals.InstallDir;
            if (!dir.EndsWith("/")) dir += "/";
            dir += "Reports";
            saveFileDialog.InitialDirectory = dir;
            saveFileDialog.ShowDialog();
            _FileName = saveFileDialog.FileName;
            if (_FileName.Length > 3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Writes a header and one CSV line per list row, in the list's current order, so a column
        /// sort changes the file order. Commas in the description become spaces; the other six
        /// columns pass through CSUtilities.RemoveCommas, the last with true. Errors while writing
        /// are shown in a message box.
        /// </summary>
        private void btnExport_Click_1(object sender, EventArgs e)
        {
            if (GetFileName())
            {
                string sbLine = "Description,Amount,Quantity,TotalAmount,Date,Time,Members Name";
                System.Windows.Forms.ListView.ListViewItemCollection ltvItems = lstItems.Items;
                try
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_FileName))
                    {
                        // The header names the same seven columns, in the same order, as strLine
                        // in RunReport.
                        sw.WriteLine(sbLine);
                        foreach (ListViewItem item in ltvItems)
                        {
                            string test = item.SubItems[0].Text;
                            test = test.Replace(',', ' ');
                            sbLine = test;
                            sbLine += ",";
                            sbLine += CSUtilities.RemoveCommas(item.SubItems[1].Text, false);
                            sbLine += ",";
                            sbLine += CSUtilities.RemoveCommas(item.SubItems[2].Text, false);
                            sbLine += ",";
                            sbLine += CSUtilities.RemoveCommas(item.SubItems[3].Text, false);
                            sbLine += ",";
                            sbLine += CSUtilities.RemoveCommas(item.SubItems[4].Text, false);
                            sbLine += ",";
                            sbLine += CSUtilities.RemoveCommas(item.SubItems[5].Text, false);
                            sbLine += ",";
                            sbLine += CSUtilities.RemoveCommas(item.SubItems[6].Text, true);
                            sw.WriteLine(sbLine);
                        }
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (Exception snipError)
                {
                    MessageBox.Show(snipError.Message);
                }
                // Opening is offered after the write step, using the desktop's program for .csv
                // files.
                if (MessageBox.Show("Report has been Exported, would you like to open it now?", "Open Excel File?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // Opens the file with whatever program the desktop has set for .csv files.
                        CSUtilities.OpenWithDesktop(_FileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("There was an error attemption to open the file");
                    }
                }

            }
        }

        /// <summary>
        /// Prints from lstItems. It creates one header object with the date range, one object per
        /// list row carrying description, amount, quantity, total and member name (date and time
        /// are not passed on), and a footer with the sales total. Any exception ends the print with
        /// a message.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            try
            {
                PrintEngine pe = new PrintEngine(null, null);
                System.Windows.Forms.ListView.ListViewItemCollection ltvItems = lstItems.Items;

                rptSalesByItem rpt = new rptSalesByItem();
                rpt._StartDate = _StartDate;
                rpt._EndDate = _EndDate;
                rpt.AddHeader();
                pe.AddPrintObject(rpt);

                for (int i = 0; i < ltvItems.Count; i++)
                {
                    rptSalesByItem item = new rptSalesByItem();
                    item._Description = ltvItems[i].SubItems[0].Text;
                    item._Amount = ltvItems[i].SubItems[1].Text;
                    item._Quantity = ltvItems[i].SubItems[2].Text;
                    item._TotalAmount = ltvItems[i].SubItems[3].Text;
                    item._MembersName = ltvItems[i].SubItems[6].Text;
                    item.AddLineItem(ltvItems[i].SubItems[0].Text);
                    pe.AddPrintObject(item);
                }
                // Rewrites the sales text box with the value RunReport already put there, then
                // hands the same text to the footer.
                txtTotalSales.Text = CSUtilities.FormatNumberToMoney(_TotalSales, true);
                rptSalesByItem footer = new rptSalesByItem();
                footer._IsFooter = true;
                footer._TotalSales = CSUtilities.FormatNumberToMoney(_TotalSales, true);
                pe.AddPrintObject(footer);

                pe.Print();
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error printing this report");
            }
        }

        /// <summary>
        /// Reruns the report only when a report is already shown, so the filter takes effect at
        /// once. The flag affects only membership rows.
        /// </summary>
        private void cbxNewSalesOnly_CheckedChanged(object sender, EventArgs e)
        {
            _NewSalesOnly = cbxNewSalesOnly.Checked;
            if (lstItems.Items.Count > 0)
                RunReport();
        }
        /// <summary>
        /// Returns the formatted TimeOfTransaction of the first TransactionsDetails row for
        /// _TransactionID, or "00:00:00" when there is no match. Callers must assign _TransactionID
        /// first.
        /// </summary>
        private string GetTimeOfSale()
        {
            string tmpTime = "00:00:00";
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * From TransactionsDetails Where TransactionID = ");
            sb.Append(_TransactionID);
            DataSet ds = CSUtilities.GetDataSet("time of sale", sb.ToString());

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                tmpTime = CSUtilities.FormatTime(ds.Tables[0].Rows[0]["TimeOfTransaction"].ToString());
            }
            return tmpTime;
        }

        /// <summary>
        /// Clicking the sorted column again flips its order; clicking a new column sorts it
        /// ascending. Sorting reorders lstItems.Items, which export and print then follow.
        /// </summary>
        private void lstItems_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lstItems.Sort();
        }

        /// <summary>
        /// Shows help text for the New Sales Only checkbox.
        /// </summary>
        private void btnHelpNewSalesOnly_Click(object sender, EventArgs e)
        {
            frmCSMessageBox cs = new frmCSMessageBox("Removes Renewed Memeberships and Cancelled Memberships", frmCSMessageBox.ButtonTypes.OKOnly);
            cs.ShowDialog();
        }

        /// <summary>
        /// Releases the designer container when one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The list columns are added in the same order as the strLine indices
        /// used in RunReport, export and print. The Done button closes the dialog through its
        /// DialogResult of Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRptSalesByItem));
            this.lblChooseAnItem = new System.Windows.Forms.Label();
            this.cbxItems = new System.Windows.Forms.ComboBox();
            this.lstItems = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colPrice = new System.Windows.Forms.ColumnHeader();
            this.colQuantity = new System.Windows.Forms.ColumnHeader();
            this.colTotalPrice = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colMembersName = new System.Windows.Forms.ColumnHeader();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.lblChooseMembership = new System.Windows.Forms.Label();
            this.cbxMemberships = new System.Windows.Forms.ComboBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.lblTotalSales = new System.Windows.Forms.Label();
            this.txtTotalSales = new System.Windows.Forms.TextBox();
            this.lblTotalQty = new System.Windows.Forms.Label();
            this.txtTotalQty = new System.Windows.Forms.TextBox();
            this.cbxNewSalesOnly = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.btnEndDate = new System.Windows.Forms.Button();
            this.btnStartDate = new System.Windows.Forms.Button();
            this.txtTotalTax = new System.Windows.Forms.TextBox();
            this.lblTotalTax = new System.Windows.Forms.Label();
            this.txtGrandTotal = new System.Windows.Forms.TextBox();
            this.lblTotalWithTax = new System.Windows.Forms.Label();
            this.btnHelpNewSalesOnly = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblChooseAnItem
            // 
            this.lblChooseAnItem.AutoSize = true;
            this.lblChooseAnItem.Location = new System.Drawing.Point(124, 21);
            this.lblChooseAnItem.Name = "lblChooseAnItem";
            this.lblChooseAnItem.Size = new System.Drawing.Size(115, 16);
            this.lblChooseAnItem.TabIndex = 0;
            this.lblChooseAnItem.Text = "Choose an Item";
            // 
            // cbxItems
            // 
            this.cbxItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxItems.FormattingEnabled = true;
            this.cbxItems.Location = new System.Drawing.Point(33, 44);
            this.cbxItems.Name = "cbxItems";
            this.cbxItems.Size = new System.Drawing.Size(328, 24);
            this.cbxItems.TabIndex = 0;
            this.cbxItems.SelectedIndexChanged += new System.EventHandler(this.cbxItems_SelectedIndexChanged);
            // 
            // lstItems
            // 
            this.lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colPrice,
            this.colQuantity,
            this.colTotalPrice,
            this.colDate,
            this.colTime,
            this.colMembersName});
            this.lstItems.FullRowSelect = true;
            this.lstItems.GridLines = true;
            this.lstItems.Location = new System.Drawing.Point(8, 100);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(1119, 306);
            this.lstItems.TabIndex = 2;
            this.lstItems.UseCompatibleStateImageBehavior = false;
            this.lstItems.View = System.Windows.Forms.View.Details;
            this.lstItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstItems_ColumnClick);
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 320;
            // 
            // colPrice
            // 
            this.colPrice.Text = "Price";
            this.colPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colPrice.Width = 105;
            // 
            // colQuantity
            // 
            this.colQuantity.Text = "QTY";
            this.colQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colTotalPrice
            // 
            this.colTotalPrice.Text = "Total Price";
            this.colTotalPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colTotalPrice.Width = 105;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 120;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 120;
            // 
            // colMembersName
            // 
            this.colMembersName.Text = "Members Name";
            this.colMembersName.Width = 285;
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(193, 494);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(145, 22);
            this.txtEndDate.TabIndex = 5;
            this.txtEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(33, 494);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(145, 22);
            this.txtStartDate.TabIndex = 4;
            this.txtStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblChooseMembership
            // 
            this.lblChooseMembership.AutoSize = true;
            this.lblChooseMembership.Location = new System.Drawing.Point(503, 21);
            this.lblChooseMembership.Name = "lblChooseMembership";
            this.lblChooseMembership.Size = new System.Drawing.Size(163, 16);
            this.lblChooseMembership.TabIndex = 20;
            this.lblChooseMembership.Text = "Choose a Membership";
            // 
            // cbxMemberships
            // 
            this.cbxMemberships.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMemberships.FormattingEnabled = true;
            this.cbxMemberships.Location = new System.Drawing.Point(418, 44);
            this.cbxMemberships.Name = "cbxMemberships";
            this.cbxMemberships.Size = new System.Drawing.Size(332, 24);
            this.cbxMemberships.TabIndex = 1;
            this.cbxMemberships.SelectedIndexChanged += new System.EventHandler(this.cbxMemberships_SelectedIndexChanged);
            // 
            // lblTotalSales
            // 
            this.lblTotalSales.Location = new System.Drawing.Point(782, 463);
            this.lblTotalSales.Name = "lblTotalSales";
            this.lblTotalSales.Size = new System.Drawing.Size(196, 16);
            this.lblTotalSales.TabIndex = 26;
            this.lblTotalSales.Text = "Sales for Report";
            this.lblTotalSales.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalSales
            // 
            this.txtTotalSales.Location = new System.Drawing.Point(983, 459);
            this.txtTotalSales.Name = "txtTotalSales";
            this.txtTotalSales.Size = new System.Drawing.Size(130, 22);
            this.txtTotalSales.TabIndex = 11;
            this.txtTotalSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTotalQty
            // 
            this.lblTotalQty.AutoSize = true;
            this.lblTotalQty.Location = new System.Drawing.Point(898, 426);
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Size = new System.Drawing.Size(104, 16);
            this.lblTotalQty.TabIndex = 28;
            this.lblTotalQty.Text = "Total Quantity";
            // 
            // txtTotalQty
            // 
            this.txtTotalQty.Location = new System.Drawing.Point(1043, 423);
            this.txtTotalQty.Name = "txtTotalQty";
            this.txtTotalQty.Size = new System.Drawing.Size(70, 22);
            this.txtTotalQty.TabIndex = 10;
            this.txtTotalQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbxNewSalesOnly
            // 
            this.cbxNewSalesOnly.Location = new System.Drawing.Point(820, 42);
            this.cbxNewSalesOnly.Name = "cbxNewSalesOnly";
            this.cbxNewSalesOnly.Size = new System.Drawing.Size(191, 26);
            this.cbxNewSalesOnly.TabIndex = 29;
            this.cbxNewSalesOnly.Text = "NEW SALES ONLY";
            this.cbxNewSalesOnly.UseVisualStyleBackColor = true;
            this.cbxNewSalesOnly.CheckedChanged += new System.EventHandler(this.cbxNewSalesOnly_CheckedChanged);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(583, 422);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(143, 56);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export Report";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click_1);
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintReport.Location = new System.Drawing.Point(405, 489);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(143, 56);
            this.btnPrintReport.TabIndex = 7;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(583, 489);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(143, 56);
            this.btnDone.TabIndex = 9;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            // 
            // btnRunReport
            // 
            this.btnRunReport.Location = new System.Drawing.Point(405, 422);
            this.btnRunReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(143, 56);
            this.btnRunReport.TabIndex = 6;
            this.btnRunReport.Text = "Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // btnEndDate
            // 
            this.btnEndDate.Location = new System.Drawing.Point(195, 422);
            this.btnEndDate.Name = "btnEndDate";
            this.btnEndDate.Size = new System.Drawing.Size(143, 56);
            this.btnEndDate.TabIndex = 3;
            this.btnEndDate.Text = "End Date";
            this.btnEndDate.UseVisualStyleBackColor = true;
            this.btnEndDate.Click += new System.EventHandler(this.btnEndDate_Click);
            // 
            // btnStartDate
            // 
            this.btnStartDate.Location = new System.Drawing.Point(36, 422);
            this.btnStartDate.Name = "btnStartDate";
            this.btnStartDate.Size = new System.Drawing.Size(143, 56);
            this.btnStartDate.TabIndex = 2;
            this.btnStartDate.Text = "Start Date";
            this.btnStartDate.UseVisualStyleBackColor = true;
            this.btnStartDate.Click += new System.EventHandler(this.btnStartDate_Click);
            // 
            // txtTotalTax
            // 
            this.txtTotalTax.Location = new System.Drawing.Point(983, 489);
            this.txtTotalTax.Name = "txtTotalTax";
            this.txtTotalTax.Size = new System.Drawing.Size(130, 22);
            this.txtTotalTax.TabIndex = 31;
            this.txtTotalTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTotalTax
            // 
            this.lblTotalTax.Location = new System.Drawing.Point(782, 493);
            this.lblTotalTax.Name = "lblTotalTax";
            this.lblTotalTax.Size = new System.Drawing.Size(196, 16);
            this.lblTotalTax.TabIndex = 32;
            this.lblTotalTax.Text = "Total Tax for Report";
            this.lblTotalTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGrandTotal
            // 
            this.txtGrandTotal.Location = new System.Drawing.Point(983, 520);
            this.txtGrandTotal.Name = "txtGrandTotal";
            this.txtGrandTotal.Size = new System.Drawing.Size(130, 22);
            this.txtGrandTotal.TabIndex = 33;
            this.txtGrandTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTotalWithTax
            // 
            this.lblTotalWithTax.Location = new System.Drawing.Point(782, 524);
            this.lblTotalWithTax.Name = "lblTotalWithTax";
            this.lblTotalWithTax.Size = new System.Drawing.Size(196, 16);
            this.lblTotalWithTax.TabIndex = 34;
            this.lblTotalWithTax.Text = "Total Sales for Report";
            this.lblTotalWithTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnHelpNewSalesOnly
            // 
            this.btnHelpNewSalesOnly.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnHelpNewSalesOnly.ForeColor = System.Drawing.Color.Blue;
            this.btnHelpNewSalesOnly.Location = new System.Drawing.Point(1018, 38);
            this.btnHelpNewSalesOnly.Name = "btnHelpNewSalesOnly";
            this.btnHelpNewSalesOnly.Size = new System.Drawing.Size(51, 34);
            this.btnHelpNewSalesOnly.TabIndex = 35;
            this.btnHelpNewSalesOnly.Text = "?";
            this.btnHelpNewSalesOnly.UseVisualStyleBackColor = true;
            this.btnHelpNewSalesOnly.Click += new System.EventHandler(this.btnHelpNewSalesOnly_Click);
            // 
            // frmRptSalesByItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1152, 552);
            this.Controls.Add(this.btnHelpNewSalesOnly);
            this.Controls.Add(this.txtGrandTotal);
            this.Controls.Add(this.lblTotalWithTax);
            this.Controls.Add(this.txtTotalTax);
            this.Controls.Add(this.lblTotalTax);
            this.Controls.Add(this.cbxNewSalesOnly);
            this.Controls.Add(this.txtTotalQty);
            this.Controls.Add(this.lblTotalQty);
            this.Controls.Add(this.txtTotalSales);
            this.Controls.Add(this.lblTotalSales);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.cbxMemberships);
            this.Controls.Add(this.lblChooseMembership);
            this.Controls.Add(this.txtEndDate);
            this.Controls.Add(this.txtStartDate);
            this.Controls.Add(this.btnEndDate);
            this.Controls.Add(this.btnStartDate);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.cbxItems);
            this.Controls.Add(this.lblChooseAnItem);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRptSalesByItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sales By Item";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
