/*
 * Builds a sales report for one employee or for all employees from GeneralLedger rows in a date
 * range, lists it with a running total, and lets the user print it, export it to CSV or print a
 * receipt for one row. The constructor fills the employee combo box and sets the date fields. The
 * combo box and the two date buttons set the state that btnRunReport_Click turns into a query.
 * Each kept ledger row is enriched by lookups for its description, payments, employee number and
 * member, then added as a list row tagged with its transaction ID. Printing, export and receipts
 * read only the list view contents, so they show nothing until the report has been run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

    namespace ElreRia
{
    public partial class frmRptSalesByEmployee : Form
    {
        /// <summary>
        /// Value type stored as a combo box item; employeeID is what the report filters on, and the
        /// fields must be set before the item is added because the combo box keeps its own boxed
        /// copy.
        /// </summary>
        private struct SalesPerson
        {
            public string firstName;
            public string lastName;
            public string employeeNumber;
            public int employeeID;

            /// <summary>
            /// The combo box shows each item through this text, so the sentinel entry appears as
            /// "All Employees" followed by two spaces, since its employeeNumber is a single space.
            /// </summary>
            public override string ToString()
            {
                return firstName + " " + lastName + " " + employeeNumber;
            }
        }
        /// <summary>
        /// Shared with lstPurchases as its item sorter; lstPurchases_ColumnClick changes its column
        /// and order before calling Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Overwritten for every ledger row in btnRunReport_Click, so after a run it holds only the
        /// payments of the last row processed.
        /// </summary>
        private System.Data.DataSet PaymentTransactionsDS = null;
        /// <summary>
        /// Zero means no upper bound: btnRunReport_Click then leaves out the "DateSold &lt;="
        /// clause, and the text box shows "Today".
        /// </summary>
        private int _EndDate;
        /// <summary>
        /// Integer date appended as is into the SQL lower bound; the calendar can set it to 0,
        /// which the box shows as "N/A" and the query still uses as "DateSold &gt;= 0".
        /// </summary>
        private int _StartDate;
        /// <summary>
        /// A default struct has a null employeeNumber, which makes btnRunReport_Click do nothing;
        /// every entry PopulateEmployees adds sets it.
        /// </summary>
        private SalesPerson _CurrentEmployee;
        /// <summary>
        /// Sentinel ID marking the "All Employees" entry; btnRunReport_Click drops the
        /// SalesPersonID filter when it sees this ID.
        /// </summary>
        private const int _FakeEmployeeID = 9999;
        /// <summary>
        /// Set by GetFileName and read by btnExport_Click straight after it returns true.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Written by GetMembersInfo and read on the next line of btnRunReport_Click; when a member
        /// lookup finds nothing, the value from the previous row (or the initial "TODAY") is shown
        /// again.
        /// </summary>
        private string _DateJoined;
        /// <summary>
        /// Indices into the values array and the list view subitems, in the same order as the
        /// column headers in lstPurchases; COLUMN_MAX is the array length, and the export reads
        /// subitems through the same indices.
        /// </summary>
        static int COLUMN_TRANSACTIOIN_ID = 0;
        static int COLUMN_DATE = 1;
        static int COLUMN_DESCRIPTION = 2;
        static int COLUMN_AMOUNT = 3;
        static int COLUMN_PAYMENT_METHOD = 4;
        static int COLUMN_EMPLOYEE_NUMBER = 5;
        static int COLUMN_MEMBER_INFO = 6;
        static int COLUMN_DATE_JOINED = 7;
        static int COLUMN_MAX = 8;
        
        /// <summary>
        /// InitializeComponent must run first because it creates cbxEmployees and wires its
        /// SelectedIndexChanged handler, which PopulateEmployees then triggers.
        /// </summary>
        public frmRptSalesByEmployee()
        {
            InitializeComponent();
            _EndDate = 0;
            // The report defaults to today onward: start is today's date and end is 0, meaning no
            // upper bound.
            _StartDate = CSUtilities.GetDate(DateTime.Now);
            // Replaced almost at once, because PopulateEmployees sets SelectedIndex to 0 and the
            // handler copies the first combo entry into this field.
            _CurrentEmployee = new SalesPerson();
            PopulateEmployees();
            txtStartDate.Text = "TODAY";
            txtEndDate.Text = "TODAY";
            _DateJoined = "TODAY";
            lvwColumnSorter = new ListViewColumnSorter();
            this.lstPurchases.ListViewItemSorter = lvwColumnSorter;
            // This custom customer starts with the member columns visible; everyone else gets them
            // at width 0, which hides them, with Description widened to fill the space. The widths
            // match chbxShowMemberInfo_CheckedChanged, although the checkbox itself starts
            // unchecked in both cases.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_TORNELIA_HEALTH)
            {
                colmemberInfo.Width = 220;
                colDescription.Width = 180;
                colAmount.Width = 100;
                colDateJoined.Width = 95;
            }
            else
            {
                colmemberInfo.Width = 0;
                colDescription.Width = 320;
                colAmount.Width = 115;
                colDateJoined.Width = 0;
            }
            return;
        }

        /// <summary>
        /// Loads employees whose EmployeeGroupID is below 7 and that are not deleted, sorted by
        /// first and then last name, after a leading "All Employees" sentinel. A null dataset gives
        /// a single "NONE FOUND" entry with employeeID 0, so running the report then queries
        /// SalesPersonID = 0.
        /// </summary>
        private void PopulateEmployees()
        {
            DataSet dsSalesPersons = CSUtilities.GetDataSet("sales persons", "Select * from Employee Where EmployeeGroupID < 7 and deleted = 0 order by FirstName,LastName");
            if (dsSalesPersons != null)
            {
                SalesPerson fake;
                //Put a fake sales person on the combobox first
                fake = new SalesPerson();
                fake.firstName = "All";
                fake.lastName = "Employees";
                fake.employeeNumber = " ";
                fake.employeeID = _FakeEmployeeID;
                this.cbxEmployees.Items.Add(fake);
                for (int i = 0; i < dsSalesPersons.Tables[0].Rows.Count; i++)
                {
                    SalesPerson _SalesPerson = new SalesPerson();

                    _SalesPerson.firstName = dsSalesPersons.Tables[0].Rows[i]["FirstName"].ToString();
                    _SalesPerson.lastName = dsSalesPersons.Tables[0].Rows[i]["LastName"].ToString();
                    _SalesPerson.employeeNumber = dsSalesPersons.Tables[0].Rows[i]["EmployeeNumber"].ToString();
                    // The unboxing cast needs the EmployeeID column to hold an int; any other type
                    // throws InvalidCastException here.
                    _SalesPerson.employeeID = (int)dsSalesPersons.Tables[0].Rows[i]["EmployeeID"];
                    cbxEmployees.Items.Add(_SalesPerson);
                }
            }
            else
            {
                SalesPerson _SalesPerson = new SalesPerson();
                _SalesPerson.firstName = "NONE";
                _SalesPerson.lastName = "FOUND";
                _SalesPerson.employeeNumber = _FakeEmployeeID.ToString();
                _SalesPerson.employeeID = 0;
                cbxEmployees.Items.Add(_SalesPerson);
            }
            // Changing the index from -1 to 0 raises SelectedIndexChanged, so _CurrentEmployee
            // becomes the first entry, either the sentinel or "NONE FOUND".
            cbxEmployees.SelectedIndex = 0;
        }

        private void cbxEmployees_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unboxing copies the struct, so the field is independent of the item kept in the
            // combo box.
            this._CurrentEmployee = (SalesPerson)cbxEmployees.SelectedItem;
            
        }
        /// <summary>
        /// Cancel keeps the previous start date and text; any other result reads the date that the
        /// static frmCalendar.DateChosen returns.
        /// </summary>
        private void btnStartDate_Click(object sender, EventArgs e)
        {
            frmCalendar calendar = new frmCalendar();
            if (calendar.ShowDialog() != DialogResult.Cancel)
            {
                 _StartDate = frmCalendar.DateChosen();
                 if (_StartDate == 0)
                         txtStartDate.Text = "N/A";
                 else
                   txtStartDate.Text = CSUtilities.FormatDate(_StartDate.ToString());
             }
        }

        /// <summary>
        /// Same flow as the start button, but a 0 here means no upper bound and is shown as
        /// "Today".
        /// </summary>
        private void btnEndDate_Click(object sender, EventArgs e)
        {
            frmCalendar calendar = new frmCalendar();
            if (calendar.ShowDialog() != DialogResult.Cancel)
            {
                _EndDate = frmCalendar.DateChosen();
                if (_EndDate == 0)
                    txtEndDate.Text = "Today";
                else
                    txtEndDate.Text = CSUtilities.FormatDate(_EndDate.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the list from GeneralLedger. For employee 12 with start S and end E the query
        /// is "Select * from GeneralLedger WHERE SalesPersonID = 12 AND DateSold &gt;= S AND
        /// DateSold &lt;= E AND SalesTypeID &lt;&gt; credit ORDER BY GeneralLedgerID"; the sentinel
        /// drops the SalesPersonID part, and an end of 0 drops the upper bound.
        /// </summary>
        private void btnRunReport_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder SQL = new StringBuilder();
            string employeeNumber;

            lstPurchases.Items.Clear();
            // Guards against a default struct; every entry added by PopulateEmployees sets a
            // non-null employeeNumber.
            if (_CurrentEmployee.employeeNumber != null)
            {
                if (_CurrentEmployee.employeeID == _FakeEmployeeID)
                {
                    SQL.Append("Select * from GeneralLedger WHERE DateSold >= ");
                    employeeNumber = "";
                }
                else
                {
                    SQL.Append("Select * from GeneralLedger WHERE SalesPersonID = ");
                    SQL.Append(_CurrentEmployee.employeeID);
                    SQL.Append(" AND DateSold >= ");
                    // For one employee the number is looked up once here; for all employees it
                    // stays empty, so each row looks up its own SalesPersonID below.
                    employeeNumber = GetEmployeeNumber(_CurrentEmployee.employeeID.ToString());
                   
                }
                SQL.Append(_StartDate);
                if (_EndDate != 0)
                {
                    SQL.Append(" AND DateSold <= ");
                    SQL.Append(_EndDate);
                }
                SQL.Append(" AND SalesTypeID <> ");
                SQL.Append((int)CSSalesType.CSSalesTypes.ELRERIA_CREDIT);
                SQL.Append(" ORDER BY GeneralLedgerID ");

                // One array is reused for every row, so a slot not written for the current row
                // keeps the previous row's text. On-account rows never set the employee number, so
                // they show whatever the last payment row left.
                string[] values = new string[COLUMN_MAX];
                int amount = 0;
                int total = 0;
                int transactionID;
                int purchaseType;
                int prevTransactionID = -1;
                string employeeID;
                DataSet ds = CSUtilities.GetDataSet("employee sales", SQL.ToString());
                // With no rows, the list stays cleared and the total box keeps its old text; only
                // the message box reports the empty result.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        //Index 4 is the paid by - payment type - we do not have payment type with this option
                        values[COLUMN_PAYMENT_METHOD] = "";
                        // SalesTypeID, TransactionID and TotalAmount are unboxed as int, so those
                        // columns must hold ints.
                        purchaseType = (int)row["SalesTypeID"];
                        // Customer charge credits, credits and payments are never listed or
                        // totalled; credits are also excluded by the query.
                        if (purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_LAND_CUSTOMER_CHARGE_CREDIT)
                            continue;
                        if (purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_CREDIT)
                            continue;
                        if (purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_PAYMENT)
                            continue;
                        transactionID = (int)row["TransactionID"];
                        values[COLUMN_TRANSACTIOIN_ID] = transactionID.ToString();
                        values[COLUMN_DATE] = CSUtilities.FormatDate(row["DateSold"].ToString());

                        // Both plan tax types get the fixed text "Tax" instead of a lookup through
                        // GetDescription.
                        if (purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_TAX_FROM_PLAN_SOLD || purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_TAX_REFUNDED_FROM_PLAN_SOLD)
                            values[COLUMN_DESCRIPTION] = "Tax";
                        else
                            values[COLUMN_DESCRIPTION] = GetDescription(row, purchaseType);
                        //Refunds are always shown as a negative amount
                        amount = (int)row["TotalAmount"];
                        // Refund amounts are forced negative: a stored 2500 becomes -2500, and a
                        // stored -2500 is left alone.
                        if (purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_TAX_REFUNDED_FROM_PLAN_SOLD || purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_REFUND)
                            if (amount > 0)
                                amount *= -1;
                        values[COLUMN_AMOUNT] = CSUtilities.FormatNumberToMoney(amount, true);
                        
                        // Each ledger row costs one extra query for its payments, plus more for
                        // its description, member and perhaps its employee number.
                        PaymentTransactionsDS = GetPayments(row);
                        // On-account charges are listed but not added to the total.
                        if (purchaseType != (int)CSSalesType.CSSalesTypes.ELRERIA_ON_ACCOUNT_CHARGE)
                            total += amount;
                        // Each payment adds a label and an amount to the Payment Method text, for
                        // example "CASH (x)CHECK (y)" for two payments; the employee number is set
                        // again on every pass with the same value.
                        if (PaymentTransactionsDS != null && PaymentTransactionsDS.Tables[0].Rows.Count > 0)
                        {
                            prevTransactionID = transactionID;
                            for (int i = 0; i < PaymentTransactionsDS.Tables[0].Rows.Count; i++)
                            {
                                int paid = (int)PaymentTransactionsDS.Tables[0].Rows[i]["PaymentAmount"];
                                int paidBy = (int)PaymentTransactionsDS.Tables[0].Rows[i]["PaymentMethodID"];
                                values[COLUMN_PAYMENT_METHOD] += GetPaidBy(paidBy) + "(" + CSUtilities.FormatCurrency(paid.ToString()) + ")";
                                employeeID = (string)row["SalesPersonID"].ToString();
                                if (employeeNumber != null && employeeNumber.Length > 0)
                                    values[COLUMN_EMPLOYEE_NUMBER] = employeeNumber;
                                else
                                    values[COLUMN_EMPLOYEE_NUMBER] = GetEmployeeNumber(employeeID);                  
                            }
                            //COLUMN_MEMBER_INFO,COLUMN_DATE_JOINED
                           values[COLUMN_MEMBER_INFO] = GetMembersInfo(row["MemberID"].ToString());
                            values[COLUMN_DATE_JOINED] = _DateJoined;
                            ListViewItem item = new ListViewItem(values);
                            item.Tag = transactionID;
                            this.lstPurchases.Items.Add(item);
                        }
                        else
                        {
                            // so there is no payment, so this must have been charged to the account
                            values[COLUMN_PAYMENT_METHOD] = "On Account";
                            // TotalAmount is read again here, so a refund without payments shows
                            // its stored sign, while the total above already received the negated
                            // amount.
                            amount = (int)row["TotalAmount"];
                            if (purchaseType == (int)CSSalesType.CSSalesTypes.ELRERIA_PAYMENT)
                            {
                                continue;
                            }
                            // Credit applied was already added to the total above, so subtracting
                            // it here nets to zero: 1000 added and then 1000 subtracted leaves the
                            // total unchanged.
                            if (purchaseType ==(int)CSSalesType.CSSalesTypes.ELRERIA_CREDIT_APPLIED)
                            {
                                values[COLUMN_PAYMENT_METHOD] = "Credit Applied";
                                total -= amount; 
                            }
                            values[COLUMN_AMOUNT] = CSUtilities.FormatNumberToMoney(amount, true);
                            //COLUMN_MEMBER_INFO,COLUMN_DATE_JOINED
                            values[COLUMN_MEMBER_INFO] = GetMembersInfo(row["MemberID"].ToString());
                            values[COLUMN_DATE_JOINED] = _DateJoined;
                            ListViewItem item = new ListViewItem(values);
                            item.Tag = transactionID;
                            // The tag carries the TransactionID that btnPrintReceipt_Click passes
                            // on to frmPrintReceipt.
                            this.lstPurchases.Items.Add(item);
                        }
                    }
                    //Save the total 
                    txtTotalPurchases.Text = CSUtilities.FormatNumberToMoney(total, true);
                }
                else
                {
                    //No records - put something  up somewhere like in the total box
                    frmCSMessageBox msgBox = new frmCSMessageBox("NO RECORDS FOUND", (int)CSMessageBoxIcon.Exclamation);
                    msgBox.ShowDialog();
                }
            } // end of the if sales person not null
        }

        /// <summary>
        /// Uses only the first selected row; its tag is the int transaction ID stored by
        /// btnRunReport_Click.
        /// </summary>
        private void btnPrintReceipt_Click(object sender, EventArgs e)
        {
            if (this.lstPurchases.SelectedItems.Count <= 0)
            {
                MessageBox.Show("You must select a transaction from the list");
            }
            else
            {
                ListViewItem item = lstPurchases.SelectedItems[0];
                int generalLedgerID = (int)item.Tag;
                frmPrintReceipt printReceipt = new frmPrintReceipt();
                printReceipt.ShowAskToPrint = false;
                printReceipt.TransactionID = generalLedgerID;
                // The receipt form is shown without blocking before AskToPrint runs, so this
                // handler returns while the receipt is still open.
                printReceipt.Show();
                printReceipt.AskToPrint();
            }

        }
        /// <summary>
        /// Chooses a lookup by TableToLinkTo, comparing it with CSSalesTypes values, and uses
        /// LinkedTableID as the key. A linked table that matches no branch, an empty lookup result
        /// or any exception gives "NOT FOUND"; an adjustment with no fee row gives "Adjustment
        /// Applied" instead.
        /// </summary>
        private string GetDescription(DataRow row, int salesTypeID)
        {
            string description;
            description = "NOT FOUND";

            try
            {
                int linkedTable = (int)row["TableToLinkTo"];
                string linkedTableID = row["LinkedTableID"].ToString();
                System.Text.StringBuilder SQL = new StringBuilder();
                DataSet ds = null;
                if (linkedTable == (int)CSSalesType.CSSalesTypes.ELRERIA_PLANS)
                {
                    SQL.Append("Select Name From MembershipPlan where PlanID = ");
                    SQL.Append(linkedTableID);
                    //We will go into the MembershipPlan Table and get the name for the description
                    ds = CSUtilities.GetDataSet("description", SQL.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        description = ds.Tables[0].Rows[0][0].ToString();
                        // Plan names get a suffix by sale type, for example "PlanName - REFUND"
                        // for a refund, or " - TAX" on fees for one custom customer and " -
                        // Initiation Fee" for all others.
                        if (salesTypeID == (int)CSSalesType.CSSalesTypes.ELRERIA_FEES)
                        {
                            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ALTEVAN)
                                description += " - TAX";
                            else
                                description += " - Initiation Fee";
                        }
                        //Check if the transaction was refunded
                        if (salesTypeID == (int)CSSalesType.CSSalesTypes.ELRERIA_REFUND)
                        {
                            description += " - REFUND";
                        }
                        if (salesTypeID == (int)CSSalesType.CSSalesTypes.ELRERIA_TAX_REFUNDED_FROM_PLAN_SOLD)
                        {
                            description += " - REFUND TAX";
                        }
                    }
                }
                else if (linkedTable == (int)CSSalesType.CSSalesTypes.ELRERIA_IVENTORY_ITEM)
                {
                    SQL.Append("Select Description from InventoryItems Where ItemID = ");
                    SQL.Append(linkedTableID);
                    ds = CSUtilities.GetDataSet("inventory description", SQL.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        description = ds.Tables[0].Rows[0][0].ToString();
                    }
                }
                else if (salesTypeID == (int)CSSalesType.CSSalesTypes.ELRERIA_PAYMENT)
                {
                    description = "Payment On Account";
                }
                else if (linkedTable == (int)CSSalesType.CSSalesTypes.ELRERIA_LOCKERS)
                {
                    //get the locker info
                    SQL.Append("Select LockerNumber.*, LockerType.* FROM LockerNumber INNER JOIN LockerType ON LockerNumber.LockerTypeID = LockerType.LockerTypeID where lockernumber.lockernumberID = ");
                    SQL.Append(linkedTableID);
                    ds = CSUtilities.GetDataSet("table", SQL.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        description = ds.Tables[0].Rows[0]["Description"].ToString();
                        description += " # ";
                        description += ds.Tables[0].Rows[0]["LockerNumber"].ToString();
                    }
                }
                else if (linkedTable == (int)CSSalesType.CSSalesTypes.ELRERIA_ADJUSTMENT)
                {
                    //get the fee info
                    SQL.Append("Select Description From Fees Where FeeID = ");
                    SQL.Append(linkedTableID);
                    ds = CSUtilities.GetDataSet("table", SQL.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        description = ds.Tables[0].Rows[0]["Description"].ToString();
                    }
                    else
                        description = "Adjustment Applied";
                }
            }
            catch (Exception)
            {
                description = "NOT FOUND";
            }
            return description;
        }
        /// <summary>
        /// Maps a payment method ID to a label that ends in a space; any ID not listed falls back
        /// to "CASH ".
        /// </summary>
        private string GetPaidBy(int paymentMethodID)
        {
            string paidBy = "";
            switch (paymentMethodID)
            {
                case (int)CSPaymentMethod.Methods.ELRERIA_ACH:
                    paidBy += "ACH ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_CASH:
                    paidBy += "CASH ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_CHECK:
                    paidBy += "CHECK ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_COUPON:
                    paidBy += "COUPON ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_CREDIT_CARD:
                    paidBy += "CREDIT CARD ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_DEBIT_CARD:
                    paidBy += "DEBIT CARD ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_GIFT_CERTIFICATE:
                    paidBy += "Gift Certificate ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_ON_ACCOUNT:
                    paidBy += "On Account ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_POINTS:
                    paidBy += "Rewards Points ";
                    break;
                case (int)CSPaymentMethod.Methods.ELRERIA_SALES_DISCOUNT:
                    paidBy += "Sales Discount ";
                    break;
                default:
                    paidBy += "CASH ";
                    break;
            }
            return paidBy;
        }
          /// <summary>
          /// Returns every TransactionPayments row for the ledger row's TransactionID; the caller
          /// checks the result for null and for an empty table.
          /// </summary>
          private DataSet GetPayments(DataRow row)
        {
            DataSet ds = null;
            //Get the sales id and go into the paidby transctions to get the amount
            System.Text.StringBuilder SQL = new StringBuilder();
            SQL.Append("Select * from TransactionPayments WHERE TransactionID = ");
            SQL.Append(row["TransactionID"].ToString());
            ds = CSUtilities.GetDataSet("paid by", SQL.ToString());
            return ds;
        }
        /// <summary>
        /// Returns the EmployeeNumber column of the matching Employee row, or "NOT FOUND" when no
        /// row comes back.
        /// </summary>
        private string GetEmployeeNumber(string employeeID)
        {
            string SQL = "Select * from Employee WHERE EmployeeID = ";
            SQL += employeeID;
            DataSet ds = CSUtilities.GetDataSet("employee number", SQL);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["EmployeeNumber"].ToString();
            }
            else
                return "NOT FOUND";
        }

        /// <summary>
        /// Makes one EmployeeSales object for each run of adjacent rows with the same Sale ID. The
        /// header fields come from the first row, the amount from the last row, and every
        /// description is added. Only adjacent rows merge, so re-sorting the list by another column
        /// can split one sale into several objects.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            try
            {
                PrintEngine printEngine = new PrintEngine(null,null);
                ListView.ListViewItemCollection items = lstPurchases.Items;
                for (int i = 0; i < items.Count; i++)
                {
                    EmployeeSales report = new EmployeeSales();
                    String currentSale =  items[i].SubItems[0].Text;
                    report._SaleID = currentSale;
                    report._DateOfSale = items[i].SubItems[1].Text;
                    report._PaymentMethod = items[i].SubItems[4].Text;
                    report._EmployeeNumber = items[i].SubItems[5].Text;
                    //Check if we have othe rrows with same sales number, the do not print the sales id and such 
                    //just add description
                    while (currentSale.CompareTo(items[i].SubItems[0].Text) == 0)
                    {
                        report._Amount = items[i].SubItems[3].Text;
                        report.AddDescription(items[i++].SubItems[2].Text);
                        // After the last row, i is pushed past Count so that, after the i-- and
                        // the for increment, the outer loop ends.
                        if (i >= items.Count)
                        {
                            i++;
                            break;
                        }
                    }
                    // need to go back one row - that way i will not be increased when we come back
                    printEngine.AddPrintObject(report);
                    i--;

                }
                // The footer carries the total as the text shown in txtTotalPurchases, not a sum
                // recomputed from the rows.
                EmployeeSales footer = new EmployeeSales();
                footer._TotalSales = txtTotalPurchases.Text;
                footer._IsFooter = true;
                printEngine.AddPrintObject(footer);
                printEngine.Print();
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error attempting to print these records");
            }

        }
        /// <summary>
        /// Points the dialog at the Reports folder under the install directory, adding a "/" when
        /// one is missing. The dialog result is not checked; only a file name longer than 3
        /// characters counts as chosen, so an empty name returns false.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            string installPath = CSGlobals.InstallDir;
            if (installPath.EndsWith("/") == false)
                installPath += "/";
            installPath += @"Reports";
            saveFileDialog.InitialDirectory = installPath;
            saveFileDialog.ShowDialog();
            _FileName = saveFileDialog.FileName;
            
            if (_FileName.Length > 3)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Writes a header and one line per list row, adding the member columns only when the
        /// checkbox is checked. Commas become spaces in the sale ID, description, amount and member
        /// info, so a value such as "1,250.00" is written as "1 250.00"; the date, payment method
        /// and employee number are written unchanged.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (GetFileName())
            {
                string sale; string date; string description; string amount, paymentMethod, employeeNumber;
                sale = date = description = amount = paymentMethod = employeeNumber = "";
                try
                {
                    using (StreamWriter writer  = new StreamWriter(_FileName))
                    {
                        string textLine = "";
                        textLine = "Sales ID,Sales Date,Description,Amount,PaymentMethod,Employee Number";

                        // The header and every row use the same checkbox test, so the number of
                        // fields stays the same on every line.
                        if (chbxShowMemberInfo.Checked)
                            textLine += ",Member Info,Member Since";

                        writer.WriteLine(textLine);
                        ListView.ListViewItemCollection items = lstPurchases.Items;
                        foreach (ListViewItem item in items)
                        {
                            sale = item.SubItems[COLUMN_TRANSACTIOIN_ID].Text.Replace(',', ' '); //the comma cuases a problem with coma seperated file
                            date = item.SubItems[COLUMN_DATE].Text;
                            description = item.SubItems[COLUMN_DESCRIPTION].Text.Replace(',', ' ');
                            amount = item.SubItems[COLUMN_AMOUNT].Text.Replace(',', ' ');
                            paymentMethod = item.SubItems[COLUMN_PAYMENT_METHOD].Text;
                            employeeNumber = item.SubItems[COLUMN_EMPLOYEE_NUMBER].Text;
                            textLine = sale + "," + date + "," + description + "," + amount + "," + paymentMethod + "," + employeeNumber;
                            if (chbxShowMemberInfo.Checked)
                            {
                                textLine += "," + item.SubItems[COLUMN_MEMBER_INFO].Text.Replace(',', ' ');
                                textLine += "," + item.SubItems[COLUMN_DATE_JOINED].Text;
                            }
                            writer.WriteLine(textLine);
                        }
                        writer.Flush();
                        writer.Close();
                    }
                 }
                catch (Exception ex)
                {
                    // After a write error the message is shown, and the prompt to open the file
                    // below still follows.
                    MessageBox.Show(ex.Message);
                }
                if (MessageBox.Show("Report has been Exported, would you like to open it now?", "Open Excel File?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // Opening the file goes through CSUtilities.OpenWithDesktop, and any
                        // exception from it is reduced to a generic message.
                        CSUtilities.OpenWithDesktop(_FileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("There was an error attemption to open the file");
                    }
                }
            } //end of file name chosen
        }

        /// <summary>
        /// Clicking the current sort column flips its direction; clicking a different column sorts
        /// it ascending. Sort then reorders the rows through lvwColumnSorter.
        /// </summary>
        private void lstPurchases_ColumnClick(object sender, ColumnClickEventArgs e)
        {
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
            this.lstPurchases.Sort();
        }

        /// <summary>
        /// Width 0 hides the member columns; the widths match the constructor. The checkbox also
        /// decides whether btnExport_Click writes the two member fields.
        /// </summary>
        private void chbxShowMemberInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxShowMemberInfo.Checked)
            {
                colmemberInfo.Width = 220;
                colDescription.Width = 180;
                colAmount.Width = 100;
                colDateJoined.Width = 95;
            }
            else
            {
                colmemberInfo.Width = 0;
                colDescription.Width = 320;
                colAmount.Width = 115;
                colDateJoined.Width = 0;
            }
           
        }
        /// <summary>
        /// Returns "LastName, FirstName (CardNumber) " with a trailing space. The inner join means
        /// a member with no memberdetails row is "NOT FOUND". As a side effect it sets _DateJoined
        /// only when a row is found, otherwise leaving the previous value in place.
        /// </summary>
        private string GetMembersInfo(string memberID)
        {
            string memberInfo = "NOT FOUND";
            DataSet ds = CSUtilities.GetDataSet("members info", "select members.*, memberdetails.datejoined from members inner join memberdetails on members.memberid = memberdetails.memberid Where members.memberid = " + memberID);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                memberInfo = ds.Tables[0].Rows[0]["LastName"].ToString();
                memberInfo += ", " + ds.Tables[0].Rows[0]["FirstName"].ToString();
                memberInfo += " (" + ds.Tables[0].Rows[0]["CardNumber"].ToString();
                memberInfo += ") ";
                _DateJoined = CSUtilities.FormatDate(ds.Tables[0].Rows[0]["DateJoined"].ToString());
            }
            return memberInfo;
        }
    }
}
