/*
 * Builds an accounts receivable aging report in a Windows form. It queries members with unsettled
 * invoices and walks each member's invoice rows as one group. Each invoice's remaining balance
 * goes into a 0-30, 31-60, 61-90 or over-90-day bucket, based on how long ago its due date was,
 * and each member who still owes money gets one list row. Running the report fills the list view
 * and the summary boxes from form-level running totals. Export and print read back whatever rows
 * the list view holds, and view opens the file set by a previous export. The delivery-method and
 * description helpers look up a member's invoice delivery choice and latest payment attempt.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
namespace ObdaVel
{
    using System;
    using System.Data;
    using System.Text;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Runtime.InteropServices;



	/// <summary>
	/// Summary description for frmAccountsReceivable.
	/// </summary>
	public class frmAccountsReceivable : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Column indices into the per-member subItems array. Their order must match the designer's
	    /// column order and the literal SubItems indices 1 to 7 used by export and print.
	    /// MAX_COLUMNS sizes that array.
	    /// </summary>
	    private const int MEMBERS_NAME = 0;
	    private const int CARD_NUMBER = 1;
	    private const int TOTAL_OWED = 2;
	    private const int ZERO_THIRTY = 3;
	    private const int THIRTY_SIXTY = 4;
	    private const int SIXTY_NINETY = 5;
	    private const int OVER_NINETY = 6;
	    private const int PHONE_NUMBER = 7;
	    private const int MAX_COLUMNS = 8;
	    /// <summary>
	    /// Report-wide sums. They are reset at the start of each run, grow only for members
	    /// actually added to the list, and feed the summary text boxes.
	    /// </summary>
	    private int _TotalOwed = 0;
	    private int _OverNinety = 0;
	    private int _LessThanThirty = 0;
	    private int _ThirtyToSixty = 0;
	    private int _SixtyToNinety = 0;


	    /// <summary>
	    /// Set by GetFileName and read by export and view. It stays null until a save dialog has
	    /// been confirmed.
	    /// </summary>
	    private string _FileName;
	    private ListViewColumnSorter lvwColumnSorter;
	    private System.Windows.Forms.ListView lstMembers;
	    private System.Windows.Forms.ColumnHeader colMembersName;
	    private System.Windows.Forms.ColumnHeader colCardNumber;
	    private System.Windows.Forms.ColumnHeader colTotalAmount;
	    private System.Windows.Forms.ColumnHeader colZeroToThirty;
	    private System.Windows.Forms.ColumnHeader colThirtyToSixty;
	    private System.Windows.Forms.ColumnHeader colSixthToNinety;
	    private System.Windows.Forms.ColumnHeader colOverNinety;
	    private System.Windows.Forms.ColumnHeader colPhoneNumber;
	    private System.Windows.Forms.Label lblDoubleClick;
	    private System.Windows.Forms.Button btnRunReport;
	    private System.Windows.Forms.Button btnDone;
	    private System.Windows.Forms.Button btnExportReport;
		private System.Windows.Forms.Button btnViewReport;
		private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label lblCurrentCharges;
        private System.Windows.Forms.TextBox txtCurrentCharges;
        private System.Windows.Forms.TextBox txtZeroToThirty;
        private System.Windows.Forms.Label lblZeroToThirty;
        private System.Windows.Forms.TextBox txtThirtyOneToSixty;
        private System.Windows.Forms.Label lblThirtyOneToSixty;
        private System.Windows.Forms.TextBox txtSixtyOneToNinety;
        private System.Windows.Forms.Label lblSixtyOneToNinety;
        private System.Windows.Forms.TextBox txtOverNinety;
        private System.Windows.Forms.Label lblOverNinety;
        private System.Windows.Forms.TextBox txtTotalAR;
        private System.Windows.Forms.Label lblTotalAR;
        private System.ComponentModel.IContainer components = null;



		public frmAccountsReceivable()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
	        //
	        // Set the sorter
	        //
	        lvwColumnSorter = new ListViewColumnSorter();
	        // Assigned after InitializeComponent because lstMembers is created there. Column
	        // clicks call Sort, which uses this sorter.
	        lstMembers.ListViewItemSorter = lvwColumnSorter;
		}


	    /// <summary>
	    /// Returns false when the dialog is cancelled. Any name longer than three characters is
	    /// accepted.
	    /// </summary>
	    private bool GetFileName()
	    {
	
		    saveFileDialog.DefaultExt = ".csv";
		    saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = @"C:\ElreRia\reports";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
			    return false;
		    // The name is stored before the length check, so _FileName changes whenever the dialog
		    // returns OK, even when false is then returned.
		    _FileName = saveFileDialog.FileName;
		    if (_FileName.Length > 3)
			    return true;
		    else
			    return false;
	    }

        private void btnRunReport_Click(object sender, System.EventArgs e)
        {
	        //
	        // Clear everything first
	        lstMembers.Items.Clear();
	        // The totals are form state, so without this reset a second run would add onto the
	        // previous run's sums.
	        _TotalOwed = 0;
    	    _OverNinety = 0;
	        _LessThanThirty = 0;
	        _ThirtyToSixty = 0;
	        _SixtyToNinety = 0;
	
	        string membersName = "";
	        string cardNumber = "";
	        string phoneNumber = "";
	        //
	        // Go the report
	        //
	
	
	        StringBuilder sb = new StringBuilder();
	        // "<> 0" keeps invoices with negative as well as positive balances. InvoiceID and
	        // RemainingBalance are read later by name from Invoices.*.
	        sb.Append("Select Members.FirstName,Members.LastName,Members.CardNumber,Members.ClubID,Members.MemberID AS ID, Invoices.* From Members INNER JOIN Invoices on Members.MemberID = Invoices.MemberID Where Invoices.RemainingBalance <> 0 ");
	
	
	        int clubID = 0;
	        // In multi-club mode the user picks a club. A ClubID of 0, or single-club mode, leaves
	        // the filter off so all clubs are reported.
	        if (CSGlobals.IsMultiClub == true)
	        { 
		        frmSelectClub frm = new frmSelectClub();
		        frm.ShowDialog();
		        clubID = frm.ClubID;
	        }

	        if (clubID != 0)
	        { 
		        sb.Append(" AND Members.ClubID = ");
		        sb.Append(clubID);
	        }
	
	
	        // The grouping loop depends on this order to keep each member's invoice rows adjacent.
	        // MemberID as the last key stops two members with the same name from interleaving.
	        sb.Append(" ORDER BY LastName,FirstName,Members.MemberID");
	
	
	        DataSet ds = CSDatabase.GetDataSet("current invoices",sb.ToString());
		
	        if (ds != null && ds.Tables[0].Rows.Count > 0)
	        {
				int daysLate = 0;
		        // Seeding memberID and nextMembersID with the same first ID lets the inner loop
		        // start on the first group.
		        int memberID = (int) ds.Tables[0].Rows[0]["ID"];
		        int nextMembersID = memberID;
		        int totalAmount = 0;
		        int overNinety = 0;
		        int overDue = 0;
		        int zeroThirty = 0;
		        int thirtySixty = 0;
		        int sixtyNinety = 0;
	
		        // One array is reused for every member. The four bucket cells are reset to "0.00"
		        // on each pass, so a member with nothing in a bucket does not show the previous
		        // member's amount.
		        string[] subItems = new string[MAX_COLUMNS];
				int currentCharges = 0;
		        //
		        // Loop thru and get all the data
		        //
		        int i = 0;
		        while (i < ds.Tables[0].Rows.Count)
		        {
			        // Any exception shows its message and stops the whole run. Members already
			        // added keep their rows, and the summary boxes are still filled from their
			        // totals.
			        try
			        {
				        currentCharges = 0;
                        zeroThirty = 0;
                        thirtySixty = 0;
                        sixtyNinety = 0;
                        overNinety = 0;
                        overDue = 0;
						subItems[THIRTY_SIXTY] = "0.00";
						subItems[SIXTY_NINETY] = "0.00";
						subItems[OVER_NINETY] = "0.00";
						subItems[ZERO_THIRTY] = "0.00";
				        //
				        // Get the nessesary data from the records
				        //
				        membersName = ds.Tables[0].Rows[i]["LastName"].ToString() + " " +
					        ds.Tables[0].Rows[i]["FirstName"].ToString();
				        // Name and card come from the group's first row, and the phone lookup runs
				        // once per member.
				        cardNumber = ds.Tables[0].Rows[i]["CardNumber"].ToString();
				        //
				        // Get the members phone number
				        //
				        phoneNumber = GetMembersPhoneNumber (memberID.ToString());
				        //
				        // Loop thru the records until all the charges are placed correctly
				        //
				        while (memberID == nextMembersID)
				        {
					        // This is the member's total owed, used here only as a gate. When it
					        // is zero or less, every invoice of that member adds 0 to the buckets.
					        currentCharges = CSUtilities.GetCurrentAmountOwed (memberID);
					        daysLate = GetDaysLate (ds.Tables[0].Rows[i]["InvoiceID"].ToString());
					        //
					        // Get the correct amount to process
					        //
					        if (currentCharges > 0)
						        overDue = (int) ds.Tables[0].Rows[i]["RemainingBalance"];
					        else
						        overDue = 0;

					        //
					        // Check for 0-30 days
					        //
					        if (daysLate <= 30)
					        {
						        // The bounds don't overlap, so each invoice lands in exactly one
						        // bucket: 30 days goes to 0-30, 31 and 60 to 31-60, 61 and 90 to
						        // 61-90, and 91 or more to over 90. Each bucket cell is rewritten
						        // with the member's running sum.
						        zeroThirty = zeroThirty + overDue;
						        subItems[ZERO_THIRTY] = CSUtilities.FormatNumberToMoney (zeroThirty, true, true);
					        }
					        //
					        // Check for 31 to 60 days
					        //
					        if (daysLate > 30 && daysLate <= 60)
					        {
						        thirtySixty = thirtySixty + overDue;
						        subItems[THIRTY_SIXTY] = CSUtilities.FormatNumberToMoney (thirtySixty,true,true);
					        }
					        //
					        // Check for 61 to 90 days
					        //
					        if (daysLate > 60 && daysLate <= 90)
					        {
						        sixtyNinety = sixtyNinety + overDue;
						        subItems[SIXTY_NINETY] = CSUtilities.FormatNumberToMoney (sixtyNinety,true,true);
					        }
					        //
					        // Check for 90 + days
					        //
					        if (daysLate > 90)
					        {
						        overNinety = overNinety + overDue;
						        subItems[OVER_NINETY] = CSUtilities.FormatNumberToMoney (overNinety,true,true);
					        }
					        //
					        // Increment the total
					        //
					        currentCharges = currentCharges + overDue;
					
					        //
					        // Get the next key
					        //
					        if (i + 1 < ds.Tables[0].Rows.Count)
					        {
						        // Peeks at the next row's member. If it differs, the inner loop
						        // ends after i++ with i on that member's first row.
						        nextMembersID = (int) ds.Tables[0].Rows[i + 1]["ID"];
					        }
					        else
					        {
						        // On the last row, i moves past the end so the outer loop ends
						        // too.
						        i++;
						        break;
					        }
					        //
					        // Go to the beginning of the loop
					        //
					        i++;
				        }
				        //
				        // Put items up in the list
				        //
				        subItems[MEMBERS_NAME] = membersName;
				        subItems[CARD_NUMBER] = cardNumber;
				        // The Total Owed column comes from a fresh lookup, not from the bucket
				        // sums. Any amount the buckets don't cover later shows up as current
				        // charges.
				        currentCharges = CSUtilities.GetCurrentAmountOwed (memberID);
				        subItems[TOTAL_OWED] = CSUtilities.FormatNumberToMoney (currentCharges,true,true);
				        subItems[PHONE_NUMBER] = CSUtilities.FormatPhoneNumber(phoneNumber);
						// Members whose total owed is zero or less are left off the list and out
						// of every total.
						if(currentCharges > 0)
						{
				        ListViewItem item = new ListViewItem(subItems);
				        //
				        // Set the member id as the key
				        //
				        item.Tag = memberID;
				        lstMembers.Items.Add(item);
				        //
				        // Add to the total
				        //
				        _TotalOwed = _TotalOwed + currentCharges;
				        _OverNinety = _OverNinety + overNinety;
				        _LessThanThirty = _LessThanThirty + zeroThirty;
				        _ThirtyToSixty = _ThirtyToSixty + thirtySixty;
				        _SixtyToNinety = _SixtyToNinety + sixtyNinety;
				        // Advancing memberID in both branches lets the inner loop's equality test
				        // match the next group.
				        memberID = nextMembersID;
						}
						else
						{
				        memberID = nextMembersID;
						}
			        }
			        catch (Exception exc)
			        {
				        MessageBox.Show (exc.Message);
				        break;
                    }
		        }

				// Current charges are the part of the total owed that is not in any age bucket.
				// Example: _TotalOwed 180 with 100 in 0-30 and 50 in 61-90 gives 180 - 100 - 50 =
				// 30.
				int currentTotal = _TotalOwed - _LessThanThirty - _ThirtyToSixty - _SixtyToNinety - _OverNinety;
				txtCurrentCharges.Text = CSUtilities.FormatNumberToMoney (currentTotal, true, true);


				txtZeroToThirty.Text = CSUtilities.FormatNumberToMoney (_LessThanThirty, true, true);
				txtThirtyOneToSixty.Text = CSUtilities.FormatNumberToMoney (_ThirtyToSixty, true, true);
				txtSixtyOneToNinety.Text = CSUtilities.FormatNumberToMoney (_SixtyToNinety, true, true);
				txtOverNinety.Text = CSUtilities.FormatNumberToMoney (_OverNinety, true, true);
				txtTotalAR.Text = CSUtilities.FormatNumberToMoney (_TotalOwed, true, true);
	        }
	        else
	        {
		        // With no rows or a null data set, every text box placed directly on the form is
		        // blanked instead of showing zero totals.
		        foreach (Control control in this.Controls)
			        if (control is TextBox)
				        control.Text = "";
	        }
	
        }

        /// <summary>
        /// Counts the days from the invoice's DueDate, stored as an int and converted by
        /// MakeDateFromInt, to now. TimeSpan.Days truncates, so 30 days and 23 hours counts as 30.
        /// A future due date gives a negative count, which is clamped to 0. If no row with a
        /// positive balance is found, indexing the empty table or null data set throws and the
        /// catch returns 0. Such invoices, including the negative-balance ones the report query
        /// admits, land in the 0-30 bucket.
        /// </summary>
        private int GetDaysLate(string invoiceID)
        {
	        DateTime sysDate = DateTime.Now;
	        int daysLate = 0;

	        try
		    { 
		        StringBuilder sql = new StringBuilder();
		        //
		        // Get this successful bill notification
		        //
		        sql.Remove (0,sql.Length);
		        sql.Append ("Select * from Invoices Where RemainingBalance > 0 AND InvoiceID = ");
		        sql.Append (invoiceID);


		        DataSet ds = CSDatabase.GetDataSet ("days late", sql.ToString());

		        DateTime paidDate = CSUtilities.MakeDateFromInt ((int) ds.Tables[0].Rows[0]["DueDate"]);
		        daysLate = sysDate.Subtract (paidDate).Days;
            }

	        catch (Exception)
	        {
	            return daysLate;
	        }

			if (daysLate < 0)
				daysLate = 0;

	        return daysLate;
        }
        
        /// <summary>
        /// Turns the member's delivery-method code from GetMembersDefaultDeliveryMethod into a
        /// display label. Any code not matched here, an empty one included, is shown as "IN
        /// PERSON". The initial value is always replaced.
        /// </summary>
        private string GetPaymentMethod(int memberID)
        {
	        string paymentType = "In Person";
				
	        paymentType = GetMembersDefaultDeliveryMethod (memberID);
    	
	        if (paymentType == CSConstants.INVOICE_DELIVERY_IN_PERSON)
	        {
		        paymentType = "IN PERSON";
	        }
	        else if (paymentType == CSConstants.INVOICE_DELIVERY_MAIL)
	        {
		        paymentType = "POSTAL DELIVERY";
	        }
            else if (paymentType == CSConstants.INVOICE_DELIVERY_SMTP)
            {
                paymentType = "E-Mail (SMTP)";
            }
	        else if (paymentType == CSConstants.INVOICE_DELIVERY_NACHA)
	        {
		        paymentType = "EFT (bank account)";
	        }
	        else if (paymentType == CSConstants.INVOICE_DELIVERY_CARD)
	        {
		        paymentType = "Credit/Bank Card";
	        }
            else
	        {
		        paymentType = "IN PERSON";
	        }

	        return paymentType;	
        }



	    /// <summary>
	    /// Builds a status text from the member's delivery method. Mail and e-mail use
	    /// GetPrintedDate, where 0 means no date was found. Bank and card members get the result
	    /// message of their latest payment request. Methods not matched keep "Balance Due".
	    /// </summary>
	    private string GetDescription(int memberID)
	    {
		    string desc = "Balance Due";

		    string deliveryMethod = "In Person";
				
		    deliveryMethod = GetMembersDefaultDeliveryMethod (memberID);
    	
		    if (deliveryMethod == CSConstants.INVOICE_DELIVERY_IN_PERSON)
		    {
			    desc = "Balance Due";
		    }
		    else if (deliveryMethod == CSConstants.INVOICE_DELIVERY_MAIL)
		    {
			    int paidDate = GetPrintedDate (memberID);
    	
			    if (paidDate == 0)
			    {
				    desc = "Invoice has not been sent";
			    }
			    else
			    {
				    desc = "Invoice was printed on ";
				    desc += CSUtilities.FormatDate (paidDate.ToString());
			    }

		    }
            else if (deliveryMethod == CSConstants.INVOICE_DELIVERY_SMTP)
            {
                int paidDate = GetPrintedDate(memberID);

                if (paidDate == 0)
                {
                    desc = "Invoice has not been sent";
                }
                else
                {
                    desc = "Invoice was e-mailed on ";
                    desc += CSUtilities.FormatDate(paidDate.ToString());
                }

            }
            else if (deliveryMethod == CSConstants.INVOICE_DELIVERY_NACHA ||
                     deliveryMethod == CSConstants.INVOICE_DELIVERY_CARD)
            {


			    StringBuilder sql = new StringBuilder();

			    sql.Append("Select * From Efttransactions WHERE MemberID = ");
			    sql.Append(memberID);
			    // Descending EftID makes Rows[0] the member's highest EftID, whose EftRequest row
			    // is read next.
			    sql.Append(" ORDER BY EftID DESC");

			    DataSet ds = CSDatabase.GetDataSet("eft transactions", sql.ToString());

			    if (ds !=null && ds.Tables[0].Rows.Count > 0)
			    {
				    string eftID = ds.Tables[0].Rows[0]["EftID"].ToString();


				    sql.Remove(0, sql.Length);
				    sql.Append("Select * From EftRequest WHERE EftID = ");
				    sql.Append (eftID);

				    DataSet dsEFT = CSDatabase.GetDataSet("eft request", sql.ToString());

                    if (dsEFT != null && dsEFT.Tables[0].Rows.Count > 0)
                    {
                        desc = dsEFT.Tables[0].Rows[0]["ResultMessage"].ToString();
                        // Carriage returns and line feeds become '-' so the message stays on one
                        // line.
                        desc = desc.Replace('\r', '-');
                        desc = desc.Replace('\n', '-');
                    }
                    else
                    {
                        // Reached when a transaction exists but no EftRequest row matches its
                        // EftID.
                        desc = "No payment attempts found within the past fifteen days";
                    }

			    }
			    else
			    {
				    desc = "No payment attempts found";
			    }

		    }
            else if (deliveryMethod == CSConstants.INVOICE_DELIVERY_CARD)
            {
                desc = "Credit/Bank Card";
            }

		    return desc;
	    }


	    /// <summary>
	    /// Takes the ID as a string and appends it to the query. It prefers HomePhone, then
	    /// CellPhone, then WorkPhone, moving on when a value has one character or fewer. A database
	    /// null becomes "" through ToString, so it falls through as well. "NONE" comes back only
	    /// when no MemberDetails row is found. If all three values are short, WorkPhone's value is
	    /// returned as it is.
	    /// </summary>
	    private string GetMembersPhoneNumber(string memberID)
	    {
		    string phone = "NONE";
    		
		    string sql = "Select * from MemberDetails Where MemberID = " + memberID;

		    DataSet ds = CSDatabase.GetDataSet ("member details", sql);
    		
		    if (ds != null && ds.Tables[0].Rows.Count > 0)
		    {
			    phone = ds.Tables[0].Rows[0]["HomePhone"].ToString();
			
			    if (phone == null || phone.Length <= 1)
				    phone = ds.Tables[0].Rows[0]["CellPhone"].ToString();
			
			    if (phone == null || phone.Length <= 1)
				    phone = ds.Tables[0].Rows[0]["WorkPhone"].ToString();
		    }

		    return phone;
	    }

	
	    /// <summary>
	    /// Returns, as an int, the PrintedDate of whichever active invoice row the unordered query
	    /// yields first. It returns 0 when there is no row, the data set is null, or the cast
	    /// throws (for example on a database null). Callers treat 0 as never sent.
	    /// </summary>
	    private int GetPrintedDate(int memberID)
	    {
		    StringBuilder sql = new StringBuilder();
		    try
		    {

			    sql.Append("Select PrintedDate From Invoices WHERE ActiveInvoice <> 0 AND MemberID = ");
			    sql.Append(memberID);


			    DataSet ds = CSDatabase.GetDataSet ("printed date", sql.ToString());
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    return (int) ds.Tables[0].Rows[0][0];
                }
		    }
		    catch (Exception)
		    {
		    }
		    return 0;
		
	    }


		/// <summary>
		/// Falls back to the in-person code when there is no MemberDetails row or the data set is
		/// null. Otherwise the stored value is returned: the NACHA and card branches return the
		/// matching constant, and any other value, known or not, comes back unchanged. Callers
		/// therefore need their own handling for codes they don't recognise.
		/// </summary>
		public string GetMembersDefaultDeliveryMethod (int memberID)
		{
			string returnValue = CSConstants.INVOICE_DELIVERY_IN_PERSON;

			string value = CSConstants.INVOICE_DELIVERY_IN_PERSON;

			string sql = "Select InvoiceDelivery FROM MemberDetails WHERE MemberID = ";

			sql += memberID.ToString();

		
			DataSet ds = CSDatabase.GetDataSet ("method", sql);


			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				value = ds.Tables[0].Rows[0][0].ToString();
            
				if (value == CSConstants.INVOICE_DELIVERY_NACHA)
				{
					returnValue = CSConstants.INVOICE_DELIVERY_NACHA;
				}
                else if (value == CSConstants.INVOICE_DELIVERY_CARD)
                {
                    returnValue = CSConstants.INVOICE_DELIVERY_CARD;
                }
				else
				{
					return value;
				}
			}

		
			return returnValue;
		}

        private void btnDone_Click(object sender, System.EventArgs e)
        {
			Close();
        }

        /// <summary>
        /// Writes a header, then one CSV line per list row in the list's current order, which a
        /// column click may have changed. Commas in the name become spaces so the columns stay
        /// aligned. Amounts are stripped of display formatting and re-formatted by FormatCurrency,
        /// while card and phone are written as displayed.
        /// </summary>
        private void btnExportReport_Click(object sender, System.EventArgs e)
        {
	        if (GetFileName () == true)
	        { 
		        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			
		        int i = 0;
    	
		        string membersName = "";
		        string cardNumber = "";
		        string totalOwed = "";
		        string zeroThirty = "";
		        string thirtySixty = "";
		        string sixtyNinety = "";
		        string overNinety = "";
		        string phoneNumber = "";

		        StringBuilder sb = new StringBuilder();

		        try
		        {
                    // The using block disposes the writer even when a write throws. The catch then
                    // restores the cursor, shows the message and skips the completion notice.
                    using (StreamWriter writer = new StreamWriter (_FileName))
                    {
    		
			        sb.Append("Members Name,Card #,Total Owed,Zero To Thirty,Thirty To Sixty,Sixty To Ninety,Over 90,Phone Number");
    		
			        writer.WriteLine (sb.ToString());
    								
			        for (i = 0; i < lstMembers.Items.Count; i++)
			        {
		    
				        membersName = lstMembers.Items[i].Text;
				        membersName = membersName.Replace (',',' ');
				        cardNumber = lstMembers.Items[i].SubItems[1].Text;
				        totalOwed = lstMembers.Items[i].SubItems[2].Text;
				        totalOwed = CSUtilities.RemoveFormatting (totalOwed).ToString();
				        totalOwed = CSUtilities.FormatCurrency (totalOwed);
    					

				        zeroThirty = lstMembers.Items[i].SubItems[3].Text;
				        zeroThirty = CSUtilities.RemoveFormatting (zeroThirty).ToString();
				        zeroThirty = CSUtilities.FormatCurrency (zeroThirty);

				        thirtySixty = lstMembers.Items[i].SubItems[4].Text;
				        thirtySixty = CSUtilities.RemoveFormatting (thirtySixty).ToString();
				        thirtySixty = CSUtilities.FormatCurrency (thirtySixty);

				        sixtyNinety = lstMembers.Items[i].SubItems[5].Text;
				        sixtyNinety = CSUtilities.RemoveFormatting (sixtyNinety).ToString();
				        sixtyNinety = CSUtilities.FormatCurrency (sixtyNinety);

				        overNinety = lstMembers.Items[i].SubItems[6].Text;
				        overNinety = CSUtilities.RemoveFormatting (overNinety).ToString();
				        overNinety = CSUtilities.FormatCurrency (overNinety);

				        phoneNumber = lstMembers.Items[i].SubItems[7].Text;

				
				        sb.Remove(0, sb.Length);

				        sb.Append (membersName);
				        sb.Append (",");
				        sb.Append (cardNumber);
				        sb.Append (",");
				        sb.Append (totalOwed);
				        sb.Append (",");
				        sb.Append (zeroThirty);
				        sb.Append (",");
				        sb.Append (thirtySixty);
				        sb.Append (",");
				        sb.Append (sixtyNinety);
				        sb.Append (",");
				        sb.Append (overNinety);
				        sb.Append (",");
				        sb.Append (phoneNumber);
    						
				        writer.WriteLine (sb.ToString());
			        }

				
			        writer.Flush();
			        writer.Close();
                    }
                }
		        catch (Exception exc)
		        {
			        this.Cursor = System.Windows.Forms.Cursors.Default;
			        MessageBox.Show (exc.Message);

			        return;
		        }
				
				
		        this.Cursor = System.Windows.Forms.Cursors.Default;

		        //
		        // Notify the user that the export is complete
		        //
		        CSUtilities.ExportComplete (_FileName);
	        }
        }
	
	

        /// <summary>
        /// Header and rows are padded with the same font and widths (250, 115, five of 90, 125) so
        /// the columns line up. The phone column gets two leading spaces in both header and rows.
        /// Each list row becomes one prtAccountsReceivable handed to PrintEngine, and the page is
        /// set to landscape before Print.
        /// </summary>
        private void btnPrintReport_Click(object sender, System.EventArgs e)
        {

	        Font font = CSConstants.ReportFontSizeEight;

	        int i = 0;
    	
	        string membersName = "";
	        string cardNumber = "";
	        string totalOwed = "";
	        string zeroThirty = "";
	        string thirtySixty = "";
	        string sixtyNinety = "";
	        string overNinety = "";
	        string phoneNumber = "";

	        membersName = CSUtilities.PadRight ("Member's Name",250,font);
	        cardNumber = CSUtilities.PadRight ("Card #",115,font);
	        totalOwed = CSUtilities.PadLeft ("Total Owed",90,font);
	        zeroThirty = CSUtilities.PadLeft ("0 - 30",90,font);
	        thirtySixty = CSUtilities.PadLeft ("31 - 60",90,font);
	        sixtyNinety = CSUtilities.PadLeft ("61 - 90",90,font);
	        overNinety = CSUtilities.PadLeft ("Over 90",90,font);
	        phoneNumber = CSUtilities.PadRight ("  Phone Number",125,font);

	        //
	        // Get the headers
	        //
	        string headers = membersName + cardNumber + totalOwed +
		        zeroThirty + thirtySixty + sixtyNinety + overNinety +
		        phoneNumber;

	        PrintEngine pe = new PrintEngine(headers,null);



	        for (i = 0; i < lstMembers.Items.Count; i++)
	        {
    		
				

		        prtAccountsReceivable act = new prtAccountsReceivable();

		        //
		        // Populate the items
		        //

		        membersName = lstMembers.Items[i].Text;
		        cardNumber = lstMembers.Items[i].SubItems[1].Text;
		        totalOwed = lstMembers.Items[i].SubItems[2].Text;
		        zeroThirty = lstMembers.Items[i].SubItems[3].Text;
		        thirtySixty = lstMembers.Items[i].SubItems[4].Text;
		        sixtyNinety = lstMembers.Items[i].SubItems[5].Text;
		        overNinety = lstMembers.Items[i].SubItems[6].Text;
		        phoneNumber = lstMembers.Items[i].SubItems[7].Text;



		        act._MembersName = CSUtilities.PadRight (membersName,250,font);
    		
		        act._CardNumber = CSUtilities.PadRight (cardNumber,115,font);
		
		        // Amounts take the same strip-and-reformat path as the export, so both outputs
		        // show matching values.
		        totalOwed = CSUtilities.FormatCurrency (CSUtilities.RemoveFormatting (totalOwed).ToString());
		        totalOwed = CSUtilities.PadLeft (totalOwed,90,font);
		        act._TotalOwed = totalOwed;
		
		        zeroThirty = CSUtilities.FormatCurrency (CSUtilities.RemoveFormatting (zeroThirty).ToString());
		        zeroThirty = CSUtilities.PadLeft (zeroThirty,90,font);
		        act._ZeroToThirty = zeroThirty;

		        thirtySixty = CSUtilities.FormatCurrency (CSUtilities.RemoveFormatting (thirtySixty).ToString());
		        thirtySixty = CSUtilities.PadLeft (thirtySixty,90,font);
		        act._ThirtyToSixty = thirtySixty;
		
		        sixtyNinety = CSUtilities.FormatCurrency (CSUtilities.RemoveFormatting (sixtyNinety).ToString());
		        sixtyNinety = CSUtilities.PadLeft (sixtyNinety,90,font);
		        act._SixtyToNinety = sixtyNinety;

		        overNinety = CSUtilities.FormatCurrency (CSUtilities.RemoveFormatting (overNinety).ToString());
		        overNinety = CSUtilities.PadLeft (overNinety,90,font);
		        act._OverNinety = overNinety;

		        phoneNumber = CSUtilities.PadRight ("  " + phoneNumber,125,font);
		        act._PhoneNumber = phoneNumber;

		        pe.AddPrintObject (act);
			
	        }
	        //
	        // Print Landscape so the report is more readable
	        //
	        pe.DefaultPageSettings.Landscape = true;
	        pe.Print();


			
        }

        private void btnViewReport_Click(object sender, System.EventArgs e)
        {
	        // Opens the file last chosen in the export dialog. No name, or one shorter than three
	        // characters, is treated as no export yet. Errors from opening are shown rather than
	        // thrown.
	        if (_FileName == null || _FileName.Length < 3)
	        {
		        MessageBox.Show ("You must export the data prior to viewing");
	        }
	        else
	        {
		        try
		        { 
			        CSUtilities.OpenWithDesktop (_FileName);
		        }
		        catch (Exception exc)
		        {
			        MessageBox.Show (exc.Message);
		        }
	        }
        }

        private void lstMembers_DoubleClick(object sender, System.EventArgs e)
        {
	        //
	        // Get the tag for the member
	        //
	        ListView.SelectedListViewItemCollection items = lstMembers.SelectedItems;

	        if (items == null)
		        return;

	        // MultiSelect is off, so at most one item is selected and items[0] is that item.
	        if (items.Count <= 0)
		        return;

	        int memberID = (int) items[0].Tag;
            //
            // Open up the form for that member
            //
            frmInvoices frm = new frmInvoices (memberID);
	        // Opens modally. The list is not refreshed afterwards, so changes made there appear
	        // only after the report is run again.
	        frm.ShowDialog();

        }

        private void lstMembers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {

	        // Clicking the same column flips the direction, and a new column starts ascending.
	        // Sort then applies the sorter installed in the constructor.
	        if( e.Column == lvwColumnSorter.SortColumn )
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
	        this.lstMembers.Sort();


        }



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the designer's component container; the base
			// class always runs its own cleanup.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccountsReceivable));
			this.lstMembers = new System.Windows.Forms.ListView();
			this.colMembersName = new System.Windows.Forms.ColumnHeader();
			this.colCardNumber = new System.Windows.Forms.ColumnHeader();
			this.colTotalAmount = new System.Windows.Forms.ColumnHeader();
			this.colZeroToThirty = new System.Windows.Forms.ColumnHeader();
			this.colThirtyToSixty = new System.Windows.Forms.ColumnHeader();
			this.colSixthToNinety = new System.Windows.Forms.ColumnHeader();
			this.colOverNinety = new System.Windows.Forms.ColumnHeader();
			this.colPhoneNumber = new System.Windows.Forms.ColumnHeader();
			this.lblDoubleClick = new System.Windows.Forms.Label();
			this.btnRunReport = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.btnExportReport = new System.Windows.Forms.Button();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.btnPrintReport = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.lblCurrentCharges = new System.Windows.Forms.Label();
			this.txtCurrentCharges = new System.Windows.Forms.TextBox();
			this.txtZeroToThirty = new System.Windows.Forms.TextBox();
			this.lblZeroToThirty = new System.Windows.Forms.Label();
			this.txtThirtyOneToSixty = new System.Windows.Forms.TextBox();
			this.lblThirtyOneToSixty = new System.Windows.Forms.Label();
			this.txtSixtyOneToNinety = new System.Windows.Forms.TextBox();
			this.lblSixtyOneToNinety = new System.Windows.Forms.Label();
			this.txtOverNinety = new System.Windows.Forms.TextBox();
			this.lblOverNinety = new System.Windows.Forms.Label();
			this.txtTotalAR = new System.Windows.Forms.TextBox();
			this.lblTotalAR = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lstMembers
			// 
			this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colMembersName,
																						 this.colCardNumber,
																						 this.colTotalAmount,
																						 this.colZeroToThirty,
																						 this.colThirtyToSixty,
																						 this.colSixthToNinety,
																						 this.colOverNinety,
																						 this.colPhoneNumber});
			this.lstMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstMembers.FullRowSelect = true;
			this.lstMembers.GridLines = true;
			this.lstMembers.Location = new System.Drawing.Point(20, 72);
			this.lstMembers.MultiSelect = false;
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.Size = new System.Drawing.Size(1023, 413);
			this.lstMembers.TabIndex = 0;
			this.lstMembers.UseCompatibleStateImageBehavior = false;
			this.lstMembers.View = System.Windows.Forms.View.Details;
			this.lstMembers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstMembers_ColumnClick);
			this.lstMembers.DoubleClick += new System.EventHandler(this.lstMembers_DoubleClick);
			// 
			// colMembersName
			// 
			this.colMembersName.Text = "Member";
			this.colMembersName.Width = 230;
			// 
			// colCardNumber
			// 
			this.colCardNumber.Text = "Card #";
			this.colCardNumber.Width = 105;
			// 
			// colTotalAmount
			// 
			this.colTotalAmount.Text = "Current Balance";
			this.colTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colTotalAmount.Width = 125;
			// 
			// colZeroToThirty
			// 
			this.colZeroToThirty.Text = "0 - 30 Days";
			this.colZeroToThirty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colZeroToThirty.Width = 115;
			// 
			// colThirtyToSixty
			// 
			this.colThirtyToSixty.Text = "31 - 60 Days";
			this.colThirtyToSixty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colThirtyToSixty.Width = 115;
			// 
			// colSixthToNinety
			// 
			this.colSixthToNinety.Text = "61 - 90 Days";
			this.colSixthToNinety.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colSixthToNinety.Width = 115;
			// 
			// colOverNinety
			// 
			this.colOverNinety.Text = "Over 90 Days";
			this.colOverNinety.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colOverNinety.Width = 115;
			// 
			// colPhoneNumber
			// 
			this.colPhoneNumber.Text = "Phone Number";
			this.colPhoneNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.colPhoneNumber.Width = 150;
			// 
			// lblDoubleClick
			// 
			this.lblDoubleClick.AutoSize = true;
			this.lblDoubleClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDoubleClick.Location = new System.Drawing.Point(274, 49);
			this.lblDoubleClick.Name = "lblDoubleClick";
			this.lblDoubleClick.Size = new System.Drawing.Size(418, 20);
			this.lblDoubleClick.TabIndex = 1;
			this.lblDoubleClick.Text = "DOUBLE CLICK THE RECORD TO VIEW DETAILS";
			this.lblDoubleClick.Visible = false;
			// 
			// btnRunReport
			// 
			this.btnRunReport.BackColor = System.Drawing.Color.LightSalmon;
			this.btnRunReport.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnRunReport.FlatAppearance.BorderSize = 3;
			this.btnRunReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRunReport.Location = new System.Drawing.Point(158, 580);
			this.btnRunReport.Name = "btnRunReport";
			this.btnRunReport.Size = new System.Drawing.Size(115, 60);
			this.btnRunReport.TabIndex = 0;
			this.btnRunReport.Text = "RUN REPORT";
			this.btnRunReport.UseVisualStyleBackColor = false;
			this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
			// 
			// btnDone
			// 
			this.btnDone.BackColor = System.Drawing.Color.LightSalmon;
			this.btnDone.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnDone.FlatAppearance.BorderSize = 3;
			this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.Location = new System.Drawing.Point(770, 580);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(115, 60);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "DONE";
			this.btnDone.UseVisualStyleBackColor = false;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// btnExportReport
			// 
			this.btnExportReport.BackColor = System.Drawing.Color.LightSalmon;
			this.btnExportReport.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnExportReport.FlatAppearance.BorderSize = 3;
			this.btnExportReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExportReport.Location = new System.Drawing.Point(312, 580);
			this.btnExportReport.Name = "btnExportReport";
			this.btnExportReport.Size = new System.Drawing.Size(115, 60);
			this.btnExportReport.TabIndex = 2;
			this.btnExportReport.Text = "EXPORT REPORT";
			this.btnExportReport.UseVisualStyleBackColor = false;
			this.btnExportReport.Click += new System.EventHandler(this.btnExportReport_Click);
			// 
			// btnViewReport
			// 
			this.btnViewReport.BackColor = System.Drawing.Color.LightSalmon;
			this.btnViewReport.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnViewReport.FlatAppearance.BorderSize = 3;
			this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewReport.Location = new System.Drawing.Point(464, 580);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(115, 60);
			this.btnViewReport.TabIndex = 3;
			this.btnViewReport.Text = "VIEW REPORT";
			this.btnViewReport.UseVisualStyleBackColor = false;
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// btnPrintReport
			// 
			this.btnPrintReport.BackColor = System.Drawing.Color.LightSalmon;
			this.btnPrintReport.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnPrintReport.FlatAppearance.BorderSize = 3;
			this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrintReport.Location = new System.Drawing.Point(618, 580);
			this.btnPrintReport.Name = "btnPrintReport";
			this.btnPrintReport.Size = new System.Drawing.Size(115, 60);
			this.btnPrintReport.TabIndex = 1;
			this.btnPrintReport.Text = "PRINT REPORT";
			this.btnPrintReport.UseVisualStyleBackColor = false;
			this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
			// 
			// lblCurrentCharges
			// 
			this.lblCurrentCharges.AutoSize = true;
			this.lblCurrentCharges.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentCharges.Location = new System.Drawing.Point(83, 500);
			this.lblCurrentCharges.Name = "lblCurrentCharges";
			this.lblCurrentCharges.Size = new System.Drawing.Size(126, 20);
			this.lblCurrentCharges.TabIndex = 5;
			this.lblCurrentCharges.Text = "Current Charges";
			// 
			// txtCurrentCharges
			// 
			this.txtCurrentCharges.BackColor = System.Drawing.Color.White;
			this.txtCurrentCharges.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCurrentCharges.Location = new System.Drawing.Point(88, 523);
			this.txtCurrentCharges.Name = "txtCurrentCharges";
			this.txtCurrentCharges.Size = new System.Drawing.Size(122, 22);
			this.txtCurrentCharges.TabIndex = 6;
			this.txtCurrentCharges.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtZeroToThirty
			// 
			this.txtZeroToThirty.BackColor = System.Drawing.Color.White;
			this.txtZeroToThirty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtZeroToThirty.Location = new System.Drawing.Point(239, 523);
			this.txtZeroToThirty.Name = "txtZeroToThirty";
			this.txtZeroToThirty.Size = new System.Drawing.Size(122, 22);
			this.txtZeroToThirty.TabIndex = 8;
			this.txtZeroToThirty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblZeroToThirty
			// 
			this.lblZeroToThirty.AutoSize = true;
			this.lblZeroToThirty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblZeroToThirty.Location = new System.Drawing.Point(251, 500);
			this.lblZeroToThirty.Name = "lblZeroToThirty";
			this.lblZeroToThirty.Size = new System.Drawing.Size(98, 20);
			this.lblZeroToThirty.TabIndex = 7;
			this.lblZeroToThirty.Text = "0 to 30 Days";
			// 
			// txtThirtyOneToSixty
			// 
			this.txtThirtyOneToSixty.BackColor = System.Drawing.Color.White;
			this.txtThirtyOneToSixty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtThirtyOneToSixty.Location = new System.Drawing.Point(390, 523);
			this.txtThirtyOneToSixty.Name = "txtThirtyOneToSixty";
			this.txtThirtyOneToSixty.Size = new System.Drawing.Size(122, 22);
			this.txtThirtyOneToSixty.TabIndex = 10;
			this.txtThirtyOneToSixty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblThirtyOneToSixty
			// 
			this.lblThirtyOneToSixty.AutoSize = true;
			this.lblThirtyOneToSixty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblThirtyOneToSixty.Location = new System.Drawing.Point(397, 500);
			this.lblThirtyOneToSixty.Name = "lblThirtyOneToSixty";
			this.lblThirtyOneToSixty.Size = new System.Drawing.Size(107, 20);
			this.lblThirtyOneToSixty.TabIndex = 9;
			this.lblThirtyOneToSixty.Text = "31 to 60 Days";
			// 
			// txtSixtyOneToNinety
			// 
			this.txtSixtyOneToNinety.BackColor = System.Drawing.Color.White;
			this.txtSixtyOneToNinety.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSixtyOneToNinety.Location = new System.Drawing.Point(541, 523);
			this.txtSixtyOneToNinety.Name = "txtSixtyOneToNinety";
			this.txtSixtyOneToNinety.Size = new System.Drawing.Size(122, 22);
			this.txtSixtyOneToNinety.TabIndex = 12;
			this.txtSixtyOneToNinety.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSixtyOneToNinety
			// 
			this.lblSixtyOneToNinety.AutoSize = true;
			this.lblSixtyOneToNinety.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSixtyOneToNinety.Location = new System.Drawing.Point(550, 500);
			this.lblSixtyOneToNinety.Name = "lblSixtyOneToNinety";
			this.lblSixtyOneToNinety.Size = new System.Drawing.Size(107, 20);
			this.lblSixtyOneToNinety.TabIndex = 11;
			this.lblSixtyOneToNinety.Text = "61 to 90 Days";
			// 
			// txtOverNinety
			// 
			this.txtOverNinety.BackColor = System.Drawing.Color.White;
			this.txtOverNinety.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOverNinety.Location = new System.Drawing.Point(692, 523);
			this.txtOverNinety.Name = "txtOverNinety";
			this.txtOverNinety.Size = new System.Drawing.Size(122, 22);
			this.txtOverNinety.TabIndex = 14;
			this.txtOverNinety.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblOverNinety
			// 
			this.lblOverNinety.AutoSize = true;
			this.lblOverNinety.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOverNinety.Location = new System.Drawing.Point(703, 500);
			this.lblOverNinety.Name = "lblOverNinety";
			this.lblOverNinety.Size = new System.Drawing.Size(104, 20);
			this.lblOverNinety.TabIndex = 13;
			this.lblOverNinety.Text = "Over 90 Days";
			// 
			// txtTotalAR
			// 
			this.txtTotalAR.BackColor = System.Drawing.Color.White;
			this.txtTotalAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTotalAR.Location = new System.Drawing.Point(843, 523);
			this.txtTotalAR.Name = "txtTotalAR";
			this.txtTotalAR.Size = new System.Drawing.Size(122, 22);
			this.txtTotalAR.TabIndex = 16;
			this.txtTotalAR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTotalAR
			// 
			this.lblTotalAR.AutoSize = true;
			this.lblTotalAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalAR.Location = new System.Drawing.Point(864, 500);
			this.lblTotalAR.Name = "lblTotalAR";
			this.lblTotalAR.Size = new System.Drawing.Size(75, 20);
			this.lblTotalAR.TabIndex = 15;
			this.lblTotalAR.Text = "Total A/R";
			// 
			// frmAccountsReceivable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1043, 658);
			this.Controls.Add(this.txtTotalAR);
			this.Controls.Add(this.lblTotalAR);
			this.Controls.Add(this.txtOverNinety);
			this.Controls.Add(this.lblOverNinety);
			this.Controls.Add(this.txtSixtyOneToNinety);
			this.Controls.Add(this.lblSixtyOneToNinety);
			this.Controls.Add(this.txtThirtyOneToSixty);
			this.Controls.Add(this.lblThirtyOneToSixty);
			this.Controls.Add(this.txtZeroToThirty);
			this.Controls.Add(this.lblZeroToThirty);
			this.Controls.Add(this.txtCurrentCharges);
			this.Controls.Add(this.lblCurrentCharges);
			this.Controls.Add(this.btnPrintReport);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.btnExportReport);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnRunReport);
			this.Controls.Add(this.lblDoubleClick);
			this.Controls.Add(this.lstMembers);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAccountsReceivable";
			this.Text = "Accounts Receivable Aging Report";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
