/*
 * Builds a plain-text receipt for one transaction in a StringBuilder, for paper 80 characters
 * wide, with every line prefixed by two tabs. CreateReceipt drives the whole job. It loads the
 * transaction's Receipt rows, sets the column widths, and sets signage flags from the payment
 * tables. It then appends, in order, the header, the item lines, the payments, the signature
 * blocks, the EMV pairs and the closing message. Every section reads the same row set and writes
 * to the shared _Receipt buffer, so SetWidths and the data load must come before any printing. The
 * methods also pass state through flags: PrintItems sets the refund flag that PrintPayments reads,
 * and PrintPayments can set the credit-card signage flag that CreateReceipt reads afterwards.
 */
using System;
using System.Data;
using System.Text;

namespace ElreRia
{
    /// <summary>
    /// Summary description for rptReceipt.
    /// </summary>
    internal class rptReceipt
    {
        // Receipt.LineType values, as CSPrintReceipt reads the same rows.
        private enum LineType
        {
            /// <summary>
            /// The numbers must match the LineType column exactly, because each print pass compares
            /// the column with these values. PrintItems also treats every value up to POSItem, such
            /// as 0 or 1, as an item line.
            /// </summary>
            POSItem = 2, POSPriceAdj = 3, MemberAttachTotal = 4, MemberAttachChange = 5,
            POSDiscountItem = 7, NEW_CashTransType = 9, NEW_Payment = 10, CreditCardSignage = 13, MemberMessage = 16
        }

        //error handling
        private string _ErrorMessage;

        /// <summary>
        /// Holds text only when CreateReceipt has returned false, and it is never cleared on a
        /// later success.
        /// </summary>
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        //TransactionID
        private string _TransactionID;

        /// <summary>
        /// These three column widths are derived by SetWidths from the paper width and the at-sign.
        /// They are zero until CreateReceipt has called it.
        /// </summary>
        private int _WidthOfDescription;
        private int _WidthOfAmount;
        private int _WidthOfTotal;
        private int _WidthOfPaper;
        /// <summary>
        /// Holds the Receipt rows for the transaction, ordered by LineType then ReceiptID.
        /// PrintHeader, PrintItems and PrintPayments each read the full row set.
        /// </summary>
        private DataSet _ReceiptTableDS;

        /// <summary>
        /// The finished receipt text. CreateReceipt empties it first, so one instance can be
        /// reused, and the caller reads the result from here after a true return.
        /// </summary>
        public System.Text.StringBuilder _Receipt = new System.Text.StringBuilder();
        private System.Text.StringBuilder header = new System.Text.StringBuilder();

        /// <summary>
        /// Set by CheckForSignageLines from the payment rows, and also by PrintPayments when it
        /// meets a CreditCardSignage row. CreateReceipt reads it only after both have run.
        /// </summary>
        private bool _PrintSignageLineForCreditCard = false;

        /// <summary>
        /// Set for OnAccount payments, or when AccountsReceivable has rows for the transaction.
        /// </summary>
        private bool _PrintSignageLineForOnAccount = false;

        /// <summary>
        /// Set by PrintItems when the summed item total is negative. PrintPayments then uses the
        /// refund heading instead of the payments heading. CreateReceipt does not reset it.
        /// </summary>
        private bool _IsRefund = false;

        private bool _IsCharged = false;
        /// <summary>
        /// Two tabs come before each printed line, so all width arithmetic counts from the position
        /// after this prefix.
        /// </summary>
        private string WIDTH_OF_MARGIN = "\t\t";
        /// <summary>
        /// Printed between quantity and unit price. Its length of 2 is taken off the paper width in
        /// SetWidths.
        /// </summary>
        private string _AtSign = " @";

        /// <summary>
        /// Constructor
        /// </summary>
        public rptReceipt(string transactionID)
        {
            // The id is stored as text and appended directly into every query. CreateReceipt
            // checks that it parses as a long before any query runs.
            _TransactionID = transactionID;

            // The paper width is fixed at 80. All column, centering and rule widths are derived
            // from it.
            _WidthOfPaper = 80;
        }

        /// <summary>
        /// Returns false only when the id does not parse or the Receipt query gives back null. An
        /// empty row set still goes on to produce a receipt; the member lookup in PrintHeader then
        /// throws, and that exception is caught.
        /// </summary>
        public bool CreateReceipt()
        {
            //the transaction id goes into the queries, so it must be a number
            long transactionNumber;
            if (!long.TryParse(_TransactionID, out transactionNumber))
            {
                _ErrorMessage = "Unable to find transactions in database";
                return false;
            }

            //get all items for this transactionID
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder(
                "Select * from Receipt Where TransactionID = ");
            strSQL.Append(_TransactionID);
            // The ordering groups rows by type, so items and payments come out in type order, and
            // within each type in ReceiptID order.
            strSQL.Append(" ORDER BY LineType,ReceiptID");

            _ReceiptTableDS = CSUtilities.GetDataSet("receipt", strSQL.ToString());

            if (_ReceiptTableDS == null)
            {
                _ErrorMessage = "Unable to find transactions in database";
                return false;
            }
            // Must run before any printing, because the item and payment layout depends on these
            // widths.
            SetWidths();

            // The flags are reset before CheckForSignageLines so that a reused instance does not
            // carry over signage from an earlier receipt.
            _PrintSignageLineForCreditCard = _PrintSignageLineForOnAccount = _IsCharged = false;

            //check to see if we need to print signage line
            CheckForSignageLines();

            // Clears the buffer left by any previous call.
            _Receipt.Remove(0, _Receipt.Length);

            PrintHeader();
            PrintItems();
            // PrintPayments can turn on the credit-card signage flag, so the signage choice below
            // has to come after it.
            PrintPayments();

            _Receipt.Append("\r\n");

            string line = "";
            // When both kinds of charge are present, one combined agreement line replaces the two
            // separate ones. A customer-copy banner appears only in the card-only case.
            if (_PrintSignageLineForCreditCard == true && _PrintSignageLineForOnAccount == true)
            {
                _Receipt.Append("\r\n\r\n");
                _Receipt.Append(WIDTH_OF_MARGIN);
                _Receipt.Append(" X");
                // After " X", 78 underscores fill the line to exactly the 80-character paper
                // width.
                _Receipt.Append('_', (_WidthOfPaper - 2));
                _Receipt.Append("\r\n");
                line = "I AGREE TO PAY ALL ABOVE CHARGES";
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(line);
                _Receipt.Append("\r\n\r\n");
            }
            else if (_PrintSignageLineForCreditCard == true)
            {
                _Receipt.Append("\r\n\r\n");
                _Receipt.Append(WIDTH_OF_MARGIN);
                _Receipt.Append(" X");
                _Receipt.Append('_', (_WidthOfPaper - 2));
                _Receipt.Append("\r\n");
                line = "I AGREE TO PAY THE ABOVE CREDIT CARD AMOUNT ACCORDING TO MY ISSUER'S AGREEMENT";
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(line);
                _Receipt.Append("\r\n\r\n");
                //new need to add customer copy
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText("*** CUSTOMER COPY ***");
                _Receipt.Append("\r\n\r\n");
            }
            else if (_PrintSignageLineForOnAccount == true)
            {
                _Receipt.Append("\r\n\r\n");
                _Receipt.Append(WIDTH_OF_MARGIN);
                _Receipt.Append(" X");
                _Receipt.Append('_', (_WidthOfPaper - 2));
                _Receipt.Append("\r\n");
                line = "I AGREE TO PAY THE ABOVE ON ACCOUNT AMOUNT ACCORDING TO CLUB'S AGREEMENT";
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(line);
                _Receipt.Append("\r\n\r\n");
            }

            PrintEMV();
            PrintMessage();

            // The trailing blank lines are appended after the message, at the end of the receipt
            // text.
            _Receipt.Append("\n\n\n\n\n");

            return true;
        }

        /// <summary>
        /// Each part of the header is wrapped in its own try block. The member, employee and date
        /// parts each fail on their own without stopping the rest. Any other exception ends the
        /// header early and silently, and the closing rule is then left out.
        /// </summary>
        private void PrintHeader()
        {
            try
            {
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                //Print Club info
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(CSGlobals.ClubName);
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(CSGlobals.ClubAddressOne);
                // A second address line is printed only when it is longer than one character, so a
                // null, empty or single-character value gives no line.
                if (CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1)
                {
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    CenterText(CSGlobals.ClubAddressTwo);
                }

                strTemp.Append(CSGlobals.ClubCity);
                strTemp.Append(", ");
                strTemp.Append(CSGlobals.ClubState);
                strTemp.Append("   ");
                strTemp.Append(CSGlobals.ClubZip);
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(strTemp.ToString());
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(CSGlobals.ClubPhoneOne);
                _Receipt.Append(WIDTH_OF_MARGIN);

                // The rule is the full 80 underscores and follows the margin appended just above.
                _Receipt.Append('_', _WidthOfPaper);
                _Receipt.Append("\r\n");

                //get the members name and number and print it
                try
                {
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    CenterText("MEMBER");
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    // The member comes from the first Receipt row. With no rows, indexing throws,
                    // the catch below swallows it, and the member block is dropped.
                    CenterText(CSUtilities.GetMembersNameAndCardNumber(
                        (int)_ReceiptTableDS.Tables[0].Rows[0]["MemberID"], false));
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    _Receipt.Append("\r\n");
                }
                catch (Exception)
                {
                }
                //Print TransactionID
                string transID = "Transaction ID: " + _TransactionID.ToString();
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText(transID);
                //Print Employee
                try
                {
                    System.Text.StringBuilder strGLSQL = new System.Text.StringBuilder(
                        "Select * from GeneralLedger Where TransactionID = ");
                    strGLSQL.Append(_TransactionID);

                    DataSet GLDS = CSUtilities.GetDataSet("general ledger", strGLSQL.ToString());
                    if (GLDS != null && GLDS.Tables[0].Rows.Count > 0)
                    {
                        // The first GeneralLedger row supplies the salesperson, which is then
                        // looked up in Employee. The employee line is printed only when both
                        // lookups return rows.
                        string salesPersonID = GLDS.Tables[0].Rows[0]["SalesPersonID"].ToString();

                        string empName = "";
                        System.Text.StringBuilder strSQL = new System.Text.StringBuilder(
                            "Select * from Employee Where EmployeeID = ");
                        strSQL.Append(salesPersonID);
                        DataSet employeeDS = CSUtilities.GetDataSet("employee name", strSQL.ToString());
                        if (employeeDS != null && employeeDS.Tables[0].Rows.Count > 0)
                        {
                            empName = "Employee: ";
                            empName += employeeDS.Tables[0].Rows[0]["FirstName"].ToString();
                            empName += " ";
                            empName += employeeDS.Tables[0].Rows[0]["LastName"].ToString();
                            _Receipt.Append("\n");
                            _Receipt.Append(WIDTH_OF_MARGIN);
                            CenterText(empName);
                        }
                    }
                }
                catch (Exception)
                {
                }
                //print DateTime
                try
                {
                    System.Text.StringBuilder dateTime = new System.Text.StringBuilder();

                    System.Text.StringBuilder strTransactionSQL = new System.Text.StringBuilder(
                        "Select * from TransactionsDetails Where TransactionID = ");
                    strTransactionSQL.Append(_TransactionID);

                    DataSet transactionDS = CSUtilities.GetDataSet(
                        "date and time", strTransactionSQL.ToString());
                    // The stored date is an int turned into a DateTime by MakeDateFromInt. When no
                    // TransactionsDetails row exists, the current date and time are printed
                    // instead.
                    if (transactionDS != null && transactionDS.Tables[0].Rows.Count > 0)
                    {
                        DateTime date = CSUtilities.MakeDateFromInt(
                            (int)transactionDS.Tables[0].Rows[0]["DateOfTransaction"]);
                        dateTime.Append("DATE: ");
                        dateTime.Append(date.ToShortDateString());
                        dateTime.Append("  TIME:");
                        dateTime.Append(CSUtilities.FormatTime(
                            transactionDS.Tables[0].Rows[0]["TimeOfTransaction"].ToString()));
                    }
                    else
                    {
                        DateTime date = System.DateTime.Now;
                        dateTime.Append("DATE: ");
                        dateTime.Append(date.ToShortDateString());
                        dateTime.Append("  TIME:");
                        dateTime.Append(date.ToShortTimeString());
                    }

                    _Receipt.Append("\n");
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    CenterText(dateTime.ToString());
                }
                catch (Exception)
                {
                }

                //Print Membership Info if needed for this transaction
                System.Text.StringBuilder strSQLMemship = new System.Text.StringBuilder(
                    "Select * from Memberships Where TransactionID = ");
                strSQLMemship.Append(_TransactionID);

                DataSet membershipDS = CSUtilities.GetDataSet("membership receipt", strSQLMemship.ToString());
                if (membershipDS != null && membershipDS.Tables[0].Rows.Count > 0)
                {
                    _Receipt.Append("\n");
                    string expDate = "NEVER";
                    string activeLine = "Starts: ";
                    activeLine += CSUtilities.FormatDate(
                        membershipDS.Tables[0].Rows[0]["ActivateDate"].ToString());
                    activeLine += "  Ends: ";
                    expDate = membershipDS.Tables[0].Rows[0]["ExpirationDate"].ToString();
                    // An expiration equal to LIFE_TIME_EXPIRATION prints as "Until Cancelled". Any
                    // other value is formatted as a date.
                    if (expDate.CompareTo(CSConstants.LIFE_TIME_EXPIRATION.ToString()) != 0)
                    {
                        expDate = CSUtilities.FormatDate(expDate);
                    }
                    else
                    {
                        expDate = "Until Cancelled";
                    }
                    activeLine += expDate;

                    _Receipt.Append("\n");
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    CenterText(activeLine);
                }

                _Receipt.Append(WIDTH_OF_MARGIN);
                // The closing rule is 78 underscores, two shorter than the rule after the club
                // details.
                _Receipt.Append('_', (_WidthOfPaper - 2));
                _Receipt.Append("\r\n\r\n");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Makes one pass over all Receipt rows. Item, price-adjustment and discount rows are
        /// printed with their totalAmount added to a running total, and any other row type is
        /// skipped. Price-adjustment and discount rows get a blank line before them.
        /// </summary>
        private void PrintItems()
        {
            string description = "NONE";
            string qty = "1";
            string price = "0";
            int intPrice = 0;
            string linePrice = "0";
            int lineType = 0;
            int total = 0;
            int widthOfAmount = _WidthOfAmount;
            for (int i = 0; i < _ReceiptTableDS.Tables[0].Rows.Count; i++)
            {
                //get the line type to determine needed processing
                lineType = (int)_ReceiptTableDS.Tables[0].Rows[i]["LineType"];

                // This uses less-than-or-equal, so line types 0 and 1 are also printed as plain
                // items.
                if (lineType <= (int)LineType.POSItem) //print description, qty, amount, total
                {
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    qty = _ReceiptTableDS.Tables[0].Rows[i]["Qty"].ToString();
                    price = CSUtilities.FormatCurrency(
                        _ReceiptTableDS.Tables[0].Rows[i]["Amount"].ToString());

                    intPrice = (int)_ReceiptTableDS.Tables[0].Rows[i]["totalAmount"];
                    linePrice = CSUtilities.FormatNumberToMoney(intPrice, true);

                    // The sum uses the raw integer totalAmount values and is formatted only once,
                    // for the Total Sale line.
                    total += intPrice;
                }
                else if (lineType == (int)LineType.POSPriceAdj)
                    //print desc, qty = 1, print linePrice as amt and line_total
                {
                    qty = "1";
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    price = CSUtilities.FormatCurrency(
                        _ReceiptTableDS.Tables[0].Rows[i]["Amount"].ToString());

                    intPrice = (int)_ReceiptTableDS.Tables[0].Rows[i]["totalAmount"];
                    linePrice = CSUtilities.FormatNumberToMoney(intPrice, true);

                    total += intPrice;
                    _Receipt.Append("\r\n");
                }
                else if (lineType == (int)LineType.POSDiscountItem)
                {
                    qty = "1";
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    price = CSUtilities.FormatCurrency(
                        _ReceiptTableDS.Tables[0].Rows[i]["Amount"].ToString());

                    intPrice = (int)_ReceiptTableDS.Tables[0].Rows[i]["totalAmount"];
                    linePrice = CSUtilities.FormatNumberToMoney(intPrice, true);

                    total += intPrice;
                    _Receipt.Append("\r\n");
                }
                else
                    continue;

                // The quantity and the unit price share the amount column, so the price is
                // narrowed by the quantity's length. With 19 and qty "12", the price is padded to
                // 17.
                widthOfAmount = _WidthOfAmount - qty.Length;

                // A description wider than its column goes on a line of its own. The numbers then
                // go on the next line, pushed right by _WidthOfDescription spaces.
                if (description.Length > _WidthOfDescription)
                {
                    //print the desc, amount, qty, total, on next line
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    _Receipt.Append(description);
                    _Receipt.Append("\r\n");

                    //_WidthOfDescription can be other than 31
                    qty = qty.PadLeft(_WidthOfDescription + qty.Length, ' ');
                    _Receipt.Append(qty);
                    _Receipt.Append(this._AtSign);
                    price = price.PadLeft(widthOfAmount, ' ');
                    _Receipt.Append(price);
                    linePrice = linePrice.PadLeft(_WidthOfTotal, ' ');
                    _Receipt.Append(linePrice);
                }
                else
                {
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    // Short line layout: description padded to 39, then qty, " @", the price
                    // padded to fill the amount column, and the line total padded to 20.
                    description = description.PadRight(_WidthOfDescription, ' ');
                    price = price.PadLeft(widthOfAmount, ' ');
                    linePrice = linePrice.PadLeft(_WidthOfTotal, ' ');

                    _Receipt.Append(description);
                    _Receipt.Append(qty);
                    _Receipt.Append(this._AtSign);
                    _Receipt.Append(price);
                    _Receipt.Append(linePrice);
                }
                _Receipt.Append("\r\n");
            }

            // A zero total prints no Total Sale line and leaves the refund flag as it was.
            if (total != 0)
            {
                _Receipt.Append("\r\n");
                string line = "Total Sale";
                // The label is padded to 68 and the amount to 12, so together they fill exactly 80
                // characters.
                line = line.PadRight((_WidthOfPaper - 12));
                _Receipt.Append(WIDTH_OF_MARGIN);
                _Receipt.Append(line);
                _Receipt.Append(CSUtilities.FormatNumberToMoney(total, true).PadLeft(12));
                _Receipt.Append("\r\n\r\n");
                if (total < 0)

                    this._IsRefund = true;
            }
        }

        /// <summary>
        /// Scans all Receipt rows a second time for payment-related types. Each printed line is
        /// preceded by its newline instead of followed by one. CreditCardSignage rows print no
        /// amount but turn on the card signature block. MemberMessage rows are centered on their
        /// own and do not use the column layout.
        /// </summary>
        private void PrintPayments()
        {
            int lineType = 0;
            string description = "";
            string total = "";

            // The heading depends on _IsRefund, so PrintItems must run first.
            if (_IsRefund == true)
            {
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText("**** REFUND ****");
                _Receipt.Append("\r\n");
            }
            else
            {
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText("** PAYMENTS **");
                _Receipt.Append("\r\n");
            }


            for (int i = 0; i < _ReceiptTableDS.Tables[0].Rows.Count; i++)
            {
                description = "";
                total = "";

                lineType = (int)_ReceiptTableDS.Tables[0].Rows[i]["LineType"];

                if (lineType == (int)LineType.MemberAttachTotal)
                {
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    total = CSUtilities.FormatNumberToMoney(
                        (int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"], true);
                }
                else if (lineType == (int)LineType.MemberAttachChange)
                {
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    total = CSUtilities.FormatNumberToMoney(
                        (int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"], true);
                }
                else if (lineType == (int)LineType.NEW_CashTransType)
                {
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    total = CSUtilities.FormatNumberToMoney(
                        (int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"], true);
                }
                else if (lineType == (int)LineType.NEW_Payment)
                {
                    // Each payment row gets an extra blank line before it, which separates
                    // payments from one another.
                    _Receipt.Append("\r\n");
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    total = CSUtilities.FormatNumberToMoney(
                        (int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"], true);
                }
                else if (lineType == (int)LineType.CreditCardSignage)
                {
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    _PrintSignageLineForCreditCard = true;
                }
                else if (lineType == (int)LineType.MemberMessage)
                {
                    _Receipt.Append("\r\n\r\n");
                    description = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    CenterText(description);

                    description = "";
                    continue;
                }
                else
                    continue;

                // A description longer than 58 characters (39 plus 19) does not fit beside the
                // amount. If it is also wider than the paper, the description and the amount are
                // each centered. Otherwise the description goes on one line and the amount is
                // right-aligned to 80 on the next.
                if (description.Length > (_WidthOfDescription + _WidthOfAmount))
                {
                    //print the desc, and amount on next line
                    if (description.Length > _WidthOfPaper)
                    {
                        _Receipt.Append(WIDTH_OF_MARGIN);
                        CenterText(description);

                        _Receipt.Append(WIDTH_OF_MARGIN);
                        CenterText(total);
                    }
                    else
                    {
                        _Receipt.Append("\r\n");
                        _Receipt.Append(WIDTH_OF_MARGIN);
                        _Receipt.Append(description);
                        total = total.PadLeft(_WidthOfPaper, ' ');
                        _Receipt.Append("\r\n");
                        _Receipt.Append(WIDTH_OF_MARGIN);
                        _Receipt.Append(total);
                    }
                }
                else
                {
                    _Receipt.Append("\r\n");
                    // A row whose amount string is one character or shorter, such as a
                    // CreditCardSignage row with no amount, prints only the leading newline.
                    if (total.Length > 1)
                    {
                        // The description is padded to 60 and the amount to 20, which fills the
                        // 80-character line.
                        description = description.PadRight((_WidthOfPaper - _WidthOfTotal));
                        description += total.PadLeft(_WidthOfTotal, ' ');
                        _Receipt.Append(WIDTH_OF_MARGIN);
                        _Receipt.Append(description);
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the first EMVTransactions row and walks its column pairs Desc1/Value1 through
        /// Desc10/Value10. A pair is printed only when both strings are longer than one character,
        /// so blank or single-character fields are skipped.
        /// </summary>
        private void PrintEMV()
        {
            System.Text.StringBuilder strSQLEMV = new System.Text.StringBuilder(
                "Select * From EMVTransactions Where TransactionID = ");
            strSQLEMV.Append(this._TransactionID);

            DataSet emvDS = CSUtilities.GetDataSet("EMV Receipt", strSQLEMV.ToString());
            if (emvDS != null && emvDS.Tables[0].Rows.Count > 0)
            {
                string description = string.Empty;
                string value = string.Empty;
                string spaces = string.Empty;
                string DESC = "Desc";
                string VALUE = "Value";

                for (int i = 1; i < 11; i++)
                {
                    DESC = "Desc" + i.ToString();
                    VALUE = "Value" + i.ToString();

                    description = emvDS.Tables[0].Rows[0][DESC].ToString();
                    value = emvDS.Tables[0].Rows[0][VALUE].ToString();

                    if (description.Length > 1 && value.Length > 1)
                    {
                        spaces = string.Empty;

                        // A pair wider than the paper is split across two lines. Otherwise the
                        // value is right-aligned so that the description and value together are 80
                        // characters wide.
                        if (description.Length + value.Length > this._WidthOfPaper)
                        {
                            _Receipt.Append(WIDTH_OF_MARGIN);
                            _Receipt.Append(description);
                            _Receipt.Append("\r\n");
                            _Receipt.Append(WIDTH_OF_MARGIN);
                            _Receipt.Append(value);
                            _Receipt.Append("\r\n");
                        }
                        else
                        {
                            _Receipt.Append(WIDTH_OF_MARGIN);
                            _Receipt.Append(description);
                            _Receipt.Append(value.PadLeft(_WidthOfPaper - description.Length));
                            _Receipt.Append("\r\n");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The receipt message is chosen by the current station. When there is no message row, or
        /// any exception occurs, the default thank-you line is printed instead.
        /// </summary>
        private void PrintMessage()
        {
            try
            {
                _Receipt.Append("\r\n\r\n");

                System.Text.StringBuilder strMessage = new System.Text.StringBuilder(
                    "Select * From ReceiptMessage Where StationID = ");
                strMessage.Append(CSGlobals.StationID);

                DataSet messageDS = CSUtilities.GetDataSet("receipt Message", strMessage.ToString());
                if (messageDS != null && messageDS.Tables[0].Rows.Count > 0)
                {
                    string message = messageDS.Tables[0].Rows[0]["Message"].ToString();
                    // The message is split on line feeds and each piece is centered separately.
                    // Carriage returns left by CRLF text become spaces, so they do not break the
                    // line.
                    string[] messageLines = message.Split('\n');
                    if (messageLines.Length == 0)
                    {
                        _Receipt.Append(WIDTH_OF_MARGIN);
                        CenterText(message);
                        return;
                    }

                    for (int i = 0; i < messageLines.Length; i++)
                    {
                        messageLines[i] = messageLines[i].Replace('\r', ' ');
                        _Receipt.Append(WIDTH_OF_MARGIN);
                        CenterText(messageLines[i]);
                    }
                }
                else
                {
                    _Receipt.Append(WIDTH_OF_MARGIN);
                    CenterText("THANK YOU FOR YOUR PATRONAGE");
                }
            }
            catch (Exception)
            {
                _Receipt.Append(WIDTH_OF_MARGIN);
                CenterText("THANK YOU FOR YOUR PATRONAGE");
            }
        }

        /// <summary>
        /// Sets the card or on-account flags, and _IsCharged, from the payment methods recorded for
        /// the transaction. The AccountsReceivable query is used only when no on-account payment
        /// was found, and it sets only the on-account flag. Exceptions are swallowed, so any flags
        /// already set stay set.
        /// </summary>
        private void CheckForSignageLines()
        {
            try
            {
                System.Text.StringBuilder strSQLTrans = new System.Text.StringBuilder(
                    "Select * from TransactionPayments Where TransactionID = ");
                strSQLTrans.Append(this._TransactionID);

                DataSet transactionDS = CSUtilities.GetDataSet("signage", strSQLTrans.ToString());
                if (transactionDS != null && transactionDS.Tables[0].Rows.Count > 0)
                {
                    int paymentMethod = 0;
                    for (int i = 0; i < transactionDS.Tables[0].Rows.Count; i++)
                    {
                        paymentMethod = (int)transactionDS.Tables[0].Rows[i]["PaymentMethodID"];
                        if (paymentMethod == (int)PaymentTypes.CreditCard)
                        {
                            _PrintSignageLineForCreditCard = true;
                            _IsCharged = true;
                        }
                        if (paymentMethod == (int)PaymentTypes.EMVCredit)
                        {
                            _PrintSignageLineForCreditCard = true;
                            _IsCharged = true;
                        }
                        if (paymentMethod == (int)PaymentTypes.OnAccount)
                        {
                            _PrintSignageLineForOnAccount = true;
                            _IsCharged = true;
                        }
                    }
                }

                if (_PrintSignageLineForOnAccount == false)
                {
                    System.Text.StringBuilder strSQLAccRec = new System.Text.StringBuilder(
                        "Select * from AccountsReceivable Where TransactionID = ");
                    strSQLAccRec.Append(this._TransactionID);

                    DataSet accountReceivableDS = CSUtilities.GetDataSet(
                        "on account", strSQLAccRec.ToString());
                    if (accountReceivableDS != null && accountReceivableDS.Tables[0].Rows.Count > 0)
                    {
                        _PrintSignageLineForOnAccount = true;
                    }
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Word-wraps text into centered lines appended to _Receipt. Words are added one at a time,
        /// and a line is flushed once adding the next word would bring it to the paper width. Each
        /// line keeps a trailing space and is left-padded by half the unused width. For "MEMBER "
        /// (7 characters) that is (80-7)/2 = 36 spaces. A single word longer than 80 characters is
        /// not broken.
        /// </summary>
        private void CenterText(string line)
        {
            string[] MsgWords;
            MsgWords = line.Split(' ');
            line = "";

            for (int j = 0; j < MsgWords.Length; j++)
            {
                line += MsgWords[j];
                if (j + 1 < MsgWords.Length)
                {
                    if (line.Length + MsgWords[j + 1].Length >= _WidthOfPaper)
                    {
                        line = line.PadLeft(((_WidthOfPaper - line.Length) / 2 + line.Length), ' ');
                        _Receipt.Append(line);
                        _Receipt.Append("\r\n");
                        line = "";
                        continue;
                    }
                }
                line += " ";
            }

            // After the loop the leftover text always ends in a space. Empty input leaves just "
            // ", which is length 1 and prints nothing, so blank lines are not emitted.
            if (line.Length > 1)
            {
                line = line.PadLeft(((_WidthOfPaper - line.Length) / 2 + line.Length), ' ');
                _Receipt.Append(line);
                _Receipt.Append("\r\n");
                line = "";
            }
        }

        /// <summary>
        /// Splits the 80 columns after the two-character at-sign: the description gets half of 78,
        /// which is 39, and the amount gets half of the remaining 39, which is 19. The total gets
        /// what is left, 80 - 2 - 19 - 39 = 20. Integer division sends any remainder to the total
        /// column.
        /// </summary>
        private void SetWidths()
        {
            int w = this._WidthOfPaper;
            w = w - _AtSign.Length;
            this._WidthOfDescription = w / 2;
            w = w - _WidthOfDescription;
            this._WidthOfAmount = w / 2;
            w = w - _WidthOfAmount;

            this._WidthOfTotal = _WidthOfPaper - _AtSign.Length - _WidthOfAmount - _WidthOfDescription;
        }
    }
}
