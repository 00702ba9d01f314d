/*
 * Shows the payment options of one membership plan in a list, stores the option the user picks,
 * and then records the membership sale with its receipt lines, ledger and sales entries, add-on
 * members, tax and guest passes. Setting CurrentPlanID fills the list from the PaymentOptions rows
 * linked to that plan, or shows a single NONE row when there are none. Choosing a row, with the
 * Select button or a double-click, loads that option's amounts into the form's fields and copies
 * them to CSSellMembership. MakeSale must run after that selection because it reads those fields,
 * and it closes the form on every path. Money is handled as whole integers and formatted for
 * display by CSUtilities.FormatNumberToMoney.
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
	/// Fixed dialog with no control box: Cancel and Escape return DialogResult.Cancel, and Select
	/// returns OK after its click handler has stored the chosen option.
	/// </summary>
	public class frmChoosePaymentPlan : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lstPaymentPlans;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colFirstPayment;
		private System.Windows.Forms.ColumnHeader colRecurring;
		private System.Windows.Forms.ColumnHeader colLastPayment;
		private System.Windows.Forms.ColumnHeader colPayments;
		private System.Windows.Forms.ColumnHeader colTotalCost;
		private System.Windows.Forms.ColumnHeader colRenewalCost;
		private System.Windows.Forms.ColumnHeader colFrequency;
		private System.Windows.Forms.ColumnHeader colGuestPasses;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Set by cmdSelect_Click from the option's AddFirstPaymentToRenewal column, where any
        /// non-zero value makes it true; it stays false when that lookup returns no row.
        /// </summary>
        private bool _ChargeFirstPaymentOnRenewal = false;
        /// <summary>
        /// When false, MakeSale skips the checkout dialog and PostPaymentMethods. The constructor
        /// turns it on, so a caller must set DisplayCheckout to false after construction to
        /// suppress checkout.
        /// </summary>
        private bool _DisplayCheckout = false;
        public bool ChargeFirstPaymentOnRenewal
        {
            get
            {
                return _ChargeFirstPaymentOnRenewal;
            }
        }
        public bool DisplayCheckout
        { set { _DisplayCheckout = value; } }
		/// <summary>
		/// Column positions in lstPaymentPlans. They must match the order of the headers added in
		/// InitializeComponent, because each row's string array is indexed by these values and
		/// sized by m_Columns.
		/// </summary>
		int DESCRIPTION=0;
		int FIRST_PAYMENT=1;
		int RECURRING=2;
		int LAST_PAYMENT=3;
		int PAYMENTS=4;
		int TOTAL_COST=5;
		int RENEWAL_COST=6;
		int FREQUENCY=7;
		int GUEST_PASSES=8;
        int PRORATE = 9;
		/// <summary>
		/// Plan whose payment options are listed; MakeSale also uses it for the tax calculation,
		/// the add-on cost lookup and the family-plan check.
		/// </summary>
		int m_CurrentPlanID = 0;
		/// <summary>
		/// True once PopulatePaymentPlanTable found at least one option; MakeSale copies
		/// FirstPayment and PaymentPlanID to the transaction only when it is set.
		/// </summary>
		bool m_HasPlans = false;
		/// <summary>
		/// Filled by HasPrimaryMembership during MakeSale and read near its end to decide whether
		/// to ask before posting the primary membership.
		/// </summary>
		bool m_HasPrimaryMembership = false;
		bool m_ExpiresWithMembership = false;
		int m_GuestPasses = 0;
		/// <summary>
		/// Number of list columns (10 here), taken in the constructor and used to size every row's
		/// string array.
		/// </summary>
		int m_Columns = 0;
		
		#region Properties
		public int CurrentPlanID
		{
			get{return m_CurrentPlanID;}
			// Assigning rebuilds the list at once, running its database queries, even when the
			// same ID is assigned again.
			set
			{
				m_CurrentPlanID = value;
				PopulatePaymentPlanTable();
			}
		}
		/// <summary>
		/// The text becomes the window title suffix and the description on the receipt lines and
		/// transaction lines written by MakeSale.
		/// </summary>
		public string Description
		{
			set
			{
				m_Description = value;
				this.Text = "Choose a Payment Plan for " + m_Description;
			}
		}
		public bool HasPayments
		{ get{return m_HasPlans;} }
		public int FirstPayment
		{ get{return m_FirstPayment;} }
		public int GuestPasses
		{ get{return m_GuestPasses;} }
		/// <summary>
		/// After a selection this is the option's total less its unprorated first payment: a 36000
		/// total with a 5000 first payment gives 31000.
		/// </summary>
		public int TotalCost
		{ get{return m_TotalCost;} }
		#endregion
		
		#region Data Members
			/// <summary>
			/// Filled from the chosen payment option by cmdSelect_Click, which resets all of them
			/// except m_StartPaymentsNow at the start of each selection; MakeSale reads them.
			/// </summary>
			int m_TotalCost = 0;
			string m_Description = "";
			int m_FirstPayment = 0;
			int m_RenewalFee = 0;
			int m_PaymentPlanID = 0;
			int m_Payments = 0;
			int m_LastPayment = 0;
			int m_QuantityOfPayments = 0;
			/// <summary>
			/// Not reset at the start of cmdSelect_Click, so it keeps its previous value when the
			/// start-of-payments query returns no row.
			/// </summary>
			bool m_StartPaymentsNow = true;
			/// <summary>
			/// Prorate flag of an option. PopulatePaymentPlanTable overwrites it for each row it
			/// reads, and cmdSelect_Click sets it again from the chosen option before it is used.
			/// </summary>
			int m_ProrateFirstPayment = 0;
        #endregion
        /// <summary>
        /// One-letter frequency code, "N" when there is none; it is written to the membership row
        /// in MakeSale and passed to the proration calculation.
        /// </summary>
        private string _RecurringFrequency = "N";
		private System.ComponentModel.Container components = null;
        private ColumnHeader colProrate;
        private GradientLabel label1;

		

		/// <summary>
		/// SizeTheColumns must follow InitializeComponent, because it reads the list width and the
		/// column headers that method creates.
		/// </summary>
		public frmChoosePaymentPlan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_Columns = lstPaymentPlans.Columns.Count;
			SizeTheColumns();
            // Checkout is on by default, overriding the field initializer.
            _DisplayCheckout = true;
            btnCancel.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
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
            this.lstPaymentPlans = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colFirstPayment = new System.Windows.Forms.ColumnHeader();
            this.colRecurring = new System.Windows.Forms.ColumnHeader();
            this.colLastPayment = new System.Windows.Forms.ColumnHeader();
            this.colPayments = new System.Windows.Forms.ColumnHeader();
            this.colTotalCost = new System.Windows.Forms.ColumnHeader();
            this.colRenewalCost = new System.Windows.Forms.ColumnHeader();
            this.colFrequency = new System.Windows.Forms.ColumnHeader();
            this.colGuestPasses = new System.Windows.Forms.ColumnHeader();
            this.colProrate = new System.Windows.Forms.ColumnHeader();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new GradientLabel();
            this.SuspendLayout();
            // 
            // lstPaymentPlans
            // 
            this.lstPaymentPlans.AutoArrange = false;
            this.lstPaymentPlans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colFirstPayment,
            this.colRecurring,
            this.colLastPayment,
            this.colPayments,
            this.colTotalCost,
            this.colRenewalCost,
            this.colFrequency,
            this.colGuestPasses,
            this.colProrate});
            this.lstPaymentPlans.FullRowSelect = true;
            this.lstPaymentPlans.GridLines = true;
            this.lstPaymentPlans.Location = new System.Drawing.Point(50, 14);
            this.lstPaymentPlans.MultiSelect = false;
            this.lstPaymentPlans.Name = "lstPaymentPlans";
            this.lstPaymentPlans.Size = new System.Drawing.Size(881, 235);
            this.lstPaymentPlans.TabIndex = 0;
            this.lstPaymentPlans.UseCompatibleStateImageBehavior = false;
            this.lstPaymentPlans.View = System.Windows.Forms.View.Details;
            this.lstPaymentPlans.SelectedIndexChanged += new System.EventHandler(this.lstPaymentPlans_SelectedIndexChanged);
            this.lstPaymentPlans.DoubleClick += new System.EventHandler(this.lstPaymentPlans_DoubleClick);
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 160;
            // 
            // colFirstPayment
            // 
            this.colFirstPayment.Text = "First Payment";
            this.colFirstPayment.Width = 80;
            // 
            // colRecurring
            // 
            this.colRecurring.Text = "Recurring";
            this.colRecurring.Width = 70;
            // 
            // colLastPayment
            // 
            this.colLastPayment.Text = "Last Payment";
            this.colLastPayment.Width = 80;
            // 
            // colPayments
            // 
            this.colPayments.Text = "Payments";
            this.colPayments.Width = 65;
            // 
            // colTotalCost
            // 
            this.colTotalCost.Text = "Total Cost";
            this.colTotalCost.Width = 80;
            // 
            // colRenewalCost
            // 
            this.colRenewalCost.Text = "Renewal Cost";
            this.colRenewalCost.Width = 95;
            // 
            // colFrequency
            // 
            this.colFrequency.Text = "Frequency";
            this.colFrequency.Width = 80;
            // 
            // colGuestPasses
            // 
            this.colGuestPasses.Text = "Guest Passes";
            this.colGuestPasses.Width = 85;
            // 
            // colProrate
            // 
            this.colProrate.Text = "Prorate";
            this.colProrate.Width = 40;
            // 
            // btnSelect
            // 
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Enabled = false;
            this.btnSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelect.Location = new System.Drawing.Point(240, 267);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(115, 57);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(557, 267);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 57);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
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
            this.label1.Size = new System.Drawing.Size(50, 341);
            this.label1.TabIndex = 3;
            this.label1.Text = "Choose Payment Plan";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmChoosePaymentPlan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(962, 341);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.lstPaymentPlans);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChoosePaymentPlan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose a Payment Plan for";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the list for m_CurrentPlanID. Each option row carries its PaymentOptionsID in
		/// Tag and the NONE placeholder carries 0; cmdSelect_Click uses that Tag to read the option
		/// again.
		/// </summary>
		private void PopulatePaymentPlanTable()
		{
			if(lstPaymentPlans.Items.Count != 0)
			{
				lstPaymentPlans.Items.Clear();
			}
			lstPaymentPlans.Tag = null;
            DataSet dstPlans = null;
			// Placeholder values for the single row shown when the plan has no options, with the
			// amounts formatted as zero currency in the current culture.
			string sDescription = "NONE";
			string sFirst = string.Format("{0:c}", 0.00);
			string sRecurring = string.Format("{0:c}", 0.00);
			string sLast = string.Format("{0:c}", 0.00);
			string sPayments = "0";
			string sTotalCost = string.Format("{0:c}", 0.00);
			string sRenewal = string.Format("{0:c}", 0.00);
			string sFrequency = "NONE";
			string sPasses = "0";
            string sProrate = "no";

            // Sized by the column count so that each index constant has a slot.
            string[] strNoPlans = new string[m_Columns];
			strNoPlans[DESCRIPTION] = sDescription;
			strNoPlans[FIRST_PAYMENT] = sFirst; 
			strNoPlans[RECURRING] = sRecurring;
			strNoPlans[LAST_PAYMENT] = sLast;
			strNoPlans[PAYMENTS] = sPayments;
			strNoPlans[TOTAL_COST] = sTotalCost;
			strNoPlans[RENEWAL_COST] = sRenewal;
			strNoPlans[FREQUENCY] = sFrequency;
			strNoPlans[GUEST_PASSES] = sPasses;
            strNoPlans[PRORATE] = sProrate;
			ListViewItem lstNoPlans = new ListViewItem(strNoPlans);
            // find out if the plan requests payments to be made until cancelled
            bool isUntilCancelled = false;
            // A failed lookup is treated as a plan with a fixed number of payments.
            try
            {
                // The until-cancelled case is recognised by a MembershipPlan row for this plan
                // whose Duration is 'L'.
                StringBuilder sb = new StringBuilder("Select * From MembershipPlan Where PlanID = ");
                sb.Append(m_CurrentPlanID);
                sb.Append(" AND Duration = 'L'");
                DataSet dst = CSUtilities.GetDataSet("until cancelled", sb.ToString());
                if (dst != null && dst.Tables[0].Rows.Count > 0)
                {
                    isUntilCancelled = true;
                }
            }
            catch(Exception)
            { isUntilCancelled = false; }
            // Selects only options that are not deleted, are linked to this membership plan and
            // are not described as 'System Added'.
            StringBuilder sbSql = new StringBuilder("Select * from PaymentOptions WHERE Deleted = 0 AND Description <> 'System Added' AND LinkedToTable = ", 200);
			sbSql.Append((int)CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN);
			sbSql.Append(" AND LinkedTableID = ");
			sbSql.Append(m_CurrentPlanID);
			try
			{
				dstPlans = CSUtilities.GetDataSet("Payment Plans", sbSql.ToString());
				// With no options the placeholder goes in and the method returns; the finally
				// block still disposes the data set, but the default selection at the end is
				// skipped, so the placeholder starts unselected.
				if(dstPlans == null || dstPlans.Tables[0].Rows.Count == 0)
				{
					m_HasPlans = false;
					lstNoPlans.Tag = 0;
					lstPaymentPlans.Items.Add(lstNoPlans);
					return;
				}
				m_HasPlans = true;
				// Rows are first converted into string arrays and only added to the list in a
				// second loop, so an exception while reading any row adds none of them.
				int intRecords = dstPlans.Tables[0].Rows.Count;
				int[] intPlanID = new int[intRecords];
                string[][] data = new string[intRecords][];
				for(int kj=0;kj<data.Length;kj++)
				{
					data[kj] = new string[m_Columns];
				}
			for(int ctr=0;ctr<intRecords;ctr++)
			{		
				data[ctr][DESCRIPTION] = dstPlans.Tables[0].Rows[ctr]["Description"].ToString();
				// Amount columns are cast straight to int, so a DBNull or non-int value throws and
				// lands in the catch below.
				int firstpay = (int) dstPlans.Tables[0].Rows[ctr]["FirstPaymentAmount"];
				data[ctr][FIRST_PAYMENT] = CSUtilities.FormatNumberToMoney(firstpay,true);
				int recurring = (int) dstPlans.Tables[0].Rows[ctr]["PaymentsAmount"];
				data[ctr][RECURRING] = CSUtilities.FormatNumberToMoney(recurring,true);
				int lastpay = (int) dstPlans.Tables[0].Rows[ctr]["LastPaymentAmount"];
				data[ctr][LAST_PAYMENT] = CSUtilities.FormatNumberToMoney(lastpay,true);
				int payments;
				int totalCost;
                string sPlanPayments = dstPlans.Tables[0].Rows[ctr]["NumberOfPayments"].ToString();
				payments = 0;
				// A count that cannot be parsed or does not fit an Int16 leaves payments at 0.
				try
				{
					payments = Convert.ToInt16(sPlanPayments);
				}
				catch(Exception)
				{}
                if (!isUntilCancelled)
                {
                    data[ctr][PAYMENTS] = payments.ToString();
                    // Example: 12 payments of 2500 with a 5000 first payment and a 1000 last
                    // payment give 30000 + 5000 + 1000 = 36000.
                    totalCost = (payments * recurring) + firstpay + lastpay;
                    data[ctr][TOTAL_COST] = CSUtilities.FormatNumberToMoney(totalCost, true);
                }
                else
                {
                    // Until-cancelled plans show no count and no total, since the number of
                    // payments is open-ended.
                    data[ctr][PAYMENTS] = "until cancelled";
                    data[ctr][TOTAL_COST] = "N/A";
                }
                int renewal = (int)dstPlans.Tables[0].Rows[ctr]["RenewalFee"];
                data[ctr][RENEWAL_COST] = CSUtilities.FormatNumberToMoney(renewal, true);
				sFrequency = dstPlans.Tables[0].Rows[ctr]["RecurringFrequency"].ToString();
				sFrequency = sFrequency.Trim();
				sPasses = dstPlans.Tables[0].Rows[ctr]["FreeGuestPasses"].ToString();
				data[ctr][GUEST_PASSES] = sPasses;
				// Maps the trimmed one-letter code to a display word; any other code leaves the
				// Frequency cell unset.
				if(sFrequency == "M")
				{
					data[ctr][FREQUENCY] = "MONTHLY";
				}
				else if(sFrequency == "N")
				{
					data[ctr][FREQUENCY] = "NONE";
				}
				else if(sFrequency == "D")
				{
					data[ctr][FREQUENCY] = "DAILY";
				}
				else if(sFrequency == "W")
				{
					data[ctr][FREQUENCY] = "WEEKLY";
				}
				else if(sFrequency == "Q")
				{
					data[ctr][FREQUENCY] = "QUARTERLY";
				}
				else if(sFrequency == "S")
				{
					data[ctr][FREQUENCY] = "SEMI-ANNUAL";
				}
				else if(sFrequency == "Y")
				{
					data[ctr][FREQUENCY] = "YEARLY";
				}
				// PaymentOptionsID becomes the row's Tag in the second loop.
				intPlanID[ctr] = (int) dstPlans.Tables[0].Rows[ctr]["PaymentOptionsID"];
				string strGuestPasses = dstPlans.Tables[0].Rows[ctr]["GuestPassesExpireWithMembership"].ToString();
				int intGuest = 1;
				// For the four listed DBMS values the column is read as a bool; for any other DBMS
				// its text is parsed as an integer, keeping 1 when parsing fails.
				if(CSGlobals.DBMS == CSGlobals.DBMS_ACCESS || CSGlobals.DBMS == CSGlobals.DBMS_SQLSERVER || CSGlobals.DBMS == CSGlobals.DBMS_ORACLE || CSGlobals.DBMS == CSGlobals.DBMS_MYSQL)
				{
					bool bGuest  = (bool) dstPlans.Tables[0].Rows[ctr]["GuestPassesExpireWithMembership"];
					if(bGuest == false)
						intGuest = 0;
					else
						intGuest = 1;
				}
				else
				{
					try
					{
						intGuest = Convert.ToInt32(strGuestPasses);
					}
					catch(Exception)
					{}
				}
				// m_ExpiresWithMembership ends up holding the value from the last row read.
				m_ExpiresWithMembership = (intGuest == 0) ? false : true; 
                
                // Any non-zero Prorate value is displayed as YES.
                m_ProrateFirstPayment = (int)dstPlans.Tables[0].Rows[ctr]["Prorate"];
                if (m_ProrateFirstPayment == 0)
                {
                    data[ctr][PRORATE] = "NO";
                }
                else
                {
                    data[ctr][PRORATE] = "YES";
                }
			}
			// Second pass: each prepared row is added with its option ID as Tag.
			for(int ctr=0;ctr<intRecords;ctr++)
			{
				string[] row = data[ctr];
				ListViewItem lstrow = lstPaymentPlans.Items.Add(new ListViewItem(row));
				lstrow.Tag = intPlanID[ctr];
			}
			}
			catch(Exception ex)
			{
				// Errors are shown and swallowed; the method then continues to the default
				// selection.
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}		
			finally
			{
				if (dstPlans != null)
				{ dstPlans.Dispose(); }
			}
			// by default select the first plan to make it more difficult
			// to make mistakes
			if(lstPaymentPlans.Items.Count > 0)
			{
				// Selecting a row raises SelectedIndexChanged, which enables the Select button.
				lstPaymentPlans.Items[0].Selected = true;
			}
		} // populate payment plan



		/// <summary>
		/// Records the sale chosen through cmdSelect_Click on the SalesTransaction instance.
		/// Returns false when the member ID is missing, when the family-membership check rejects
		/// the member or when checkout is cancelled, and true otherwise. Most steps have their own
		/// try/catch that shows the message and continues, so a failing step does not stop the
		/// later postings.
		/// </summary>
		public bool MakeSale()
		{
			try
			{
				SalesTransaction st = SalesTransaction.GetInstance();
				// 999 parallel slots for add-on members, sharing one index: member ID, cost,
				// guest-pass right and new-member flag. A zero member ID marks the end of the list
				// for the posting loop below.
				int[] memberIDArray = new int[999];
				int[] cost = new int[999];
				bool[] cangp = new bool[999];
				bool[] isNewMember = new bool[999];
				for(int ctr=0;ctr<999;ctr++)
				{
					memberIDArray[ctr] = 0;
					cost[ctr] = 0;
					isNewMember[ctr] = true;
					cangp[ctr] = false;
				}
				// CSSellMembership takes the member from the transaction; both IDs must be
				// non-zero or the sale stops before any receipt line is written.
				CSSellMembership.MemberID = st.MemberID;
				st.FirstPayment = 0;
				st.RenewalFee = 0;
				st.PaymentPlanID = 0;
				int init = st.InitiationFee;
				bool bQuantityPosted = false;
				// Initiation fee is waived for a member who already has a primary membership,
				// except under the ALTEVAN customization. This call also sets
				// m_HasPrimaryMembership, which decides the primary-membership question near the
				// end.
				if(HasPrimaryMembership(st.MemberID) && CSGlobals.CustomCustomerID != CSConstants.CUSTOMIZED_ALTEVAN)
				{
					st.InitiationFee = 0;
				}
				if(m_HasPlans)
				{
					st.FirstPayment = m_FirstPayment;
					st.PaymentPlanID = m_PaymentPlanID;
				}
				// The renewal fee is copied even when the plan has no options; it is also part of
				// totalpay, which decides whether checkout opens.
				st.RenewalFee = m_RenewalFee;
				if(st.MemberID == 0 || CSSellMembership.MemberID == 0)
				{
					MessageBox.Show("There was an error processing this request, please try again");
					return false;
				}
				// A transaction ID is created only if none exists yet, and every receipt line
				// below uses it.
				if(st.TransactionID == 0)
					st.SetTransactionID();
				// First receipt line: the plan at its first payment amount, before any add-on
				// costs are added.
				CSReceipt receipt = new CSReceipt();
				receipt.MemberID = st.MemberID;
				receipt.TransactionID = st.TransactionID;
				receipt.LineType = CSReceipt.RECEIPT_MEMBERSHIP_SALE;
				receipt.Description = m_Description;
				receipt.Amount = st.FirstPayment;
				receipt.Quantity = 1;
				receipt.TotalAmount = st.FirstPayment;
				receipt.InsertIntoReceiptsTable();
				int quantity = 0;
				try
				{
					// A family plan is refused for a member who is already a sub-member of someone
					// else, found as a MemberDetails row whose ResponsibleMemberID is another
					// member. In that case this transaction's receipt lines are deleted and false
					// is returned.
					if(IsFamilyMembership())
					{
						// check to see if this member is already a member
						// of a family memebership
						StringBuilder sb = new StringBuilder();
						sb.Append("Select * from MemberDetails Where MemberID = ");
						sb.Append(st.MemberID);
						sb.Append(" AND ResponsibleMemberID <> ");
						sb.Append(st.MemberID);
						DataSet dstResp = CSUtilities.GetDataSet("search responsible member", sb.ToString());
						if(dstResp != null && dstResp.Tables[0].Rows.Count > 0)
						{
							string msg = "You cannot sell this member a family membership,\n";
							msg += " this member is already a sub member of ";
							msg += CSUtilities.GetMembersName((int) dstResp.Tables[0].Rows[0]["ResponsiblememberID"]);
							frmCSMessageBox frmMsg = new frmCSMessageBox(msg,CSGlobals.MESSAGEBOX_INFORMATION);
							frmMsg.ShowDialog();
							frmMsg.Dispose();
							string strDel = "Delete From Receipt WHERE TransactionID = " + st.TransactionID.ToString();
							CSUtilities.IssueNonQuery(strDel);
							return false;
						}
						// ask to see if they want to add members to family plan	
						if(MessageBox.Show("Would you like to add a member to this membership now?","Add an additional member",MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// if so get how many members they are entitled to on the plan
							long max = 999;
							// Add-on pricing comes from MembershipPlanAdditionalCost; without a
							// row, max stays 999 and every add-on costs 0.
							string qryMax = "Select * from MembershipPlanAdditionalCost where PlanID = " + m_CurrentPlanID;
							DataSet dstMax = CSUtilities.GetDataSet("per add on",qryMax);
							if(dstMax != null && dstMax.Tables[0].Rows.Count >= 1)
							{
								int numUnlimited = (int) dstMax.Tables[0].Rows[0]["UnlimitedAllowed"];
								// An unlimited plan keeps max at 999 and charges
								// CostUnlimitedAllowed for every add-on, or nothing when that
								// value is 0.
								if(numUnlimited != 0)
								{
									// this is an unlimited plan
									int amt = (int) dstMax.Tables[0].Rows[0]["CostUnlimitedAllowed"];
									if(amt != 0)
									{
										for(int ctr=0;ctr<999;ctr++)
										{
											cost[ctr] = amt;
										}
									}
								}
								else
								{
									// there is a limit
									int ateToOne = (int) dstMax.Tables[0].Rows[0]["ToOne"];
									int ateCostOne = (int) dstMax.Tables[0].Rows[0]["CostOne"];
									int ateToTwo = (int) dstMax.Tables[0].Rows[0]["ToTwo"];
									int ateCostTwo = (int) dstMax.Tables[0].Rows[0]["CostTwo"];
									int ateToThree = (int) dstMax.Tables[0].Rows[0]["ToThree"];
									int ateCostThree = (int) dstMax.Tables[0].Rows[0]["CostThree"];
									// The limit is the highest non-zero tier bound, capped at 999.
									// Tier bounds are cumulative: with ToOne 2, ToTwo 4 and
									// ToThree 0, max is 4, add-ons one and two cost CostOne, and
									// add-ons three and four cost CostTwo.
									if(ateToThree > 0)
										max = ateToThree;
									else if(ateToTwo > 0)
										max = ateToTwo;
									else
										max = ateToOne;
									if(max > 999)
										max = 999;
									for(int ctr=0;ctr<max;ctr++)
									{
										if(ctr < ateToOne)
										{
											cost[ctr] = ateCostOne;
										}
										else if(ctr < ateToTwo)
										{
											cost[ctr] = ateCostTwo;
										}
										else if(ctr < ateToThree)
										{
											cost[ctr] = ateCostThree;
										}
									}
								}	
							}
							// set up the addmember dialog
							frmQuickAddMember frmAdd = new frmQuickAddMember();
							// Each accepted member fills the next slot, adds that slot's cost to
							// st.FirstPayment and writes an "(Add on)" receipt line. Reaching max
							// ends the loop with a message; when max is 0 this happens right after
							// the first add-on.
							do
							{
								frmAdd.ParentMemberID = st.MemberID;
								frmAdd.PopulateControls();
								if(frmAdd.ShowDialog() == DialogResult.OK)
								{
									memberIDArray[quantity] = frmAdd.MemberID;
									isNewMember[quantity] = frmAdd.IsNewMember;
									cangp[quantity] = frmAdd.CanUseGuestPasses;
									st.FirstPayment += cost[quantity];
									// re-set values so it'll write correctly
									// and bump up the toatl payment
									receipt.MemberID = st.MemberID;
									receipt.TransactionID = st.TransactionID;
									receipt.LineType = CSReceipt.RECEIPT_MEMBERSHIP_SALE;
									receipt.Description = m_Description + " (Add on)";
									receipt.Amount = cost[quantity];
									receipt.Quantity = 1;
									receipt.TotalAmount = cost[quantity];
									receipt.InsertIntoReceiptsTable();
									
									quantity++;
									if(quantity >= max)
									{
										MessageBox.Show("You can not add any more members to this membership");
										break;
									}	
								}
								else
								{
									// In a do-while, continue jumps to the "add another member?"
									// question, so cancelling the first add-member dialog still
									// asks again rather than ending the loop.
									if(quantity == 0)
									{
										// they just clicked cancel need to make sure they don't want to add a member
										continue;
									}
									else
									{
										break;
									}
								}
							}while(MessageBox.Show("Would you like to add another member?","Add an additional member",MessageBoxButtons.YesNo) == DialogResult.Yes);
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				try
				{
					// Tax is worked out after add-ons are collected, when st.FirstPayment already
					// includes their costs.
					st.CalculateTaxOnMembershipSale(m_CurrentPlanID);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// The initiation fee line is written only if the fee was not waived above; one
				// customer customization labels this line Tax.
				if(st.InitiationFee > 0)
				{
					receipt.MemberID = st.MemberID;
					receipt.TransactionID = st.TransactionID;
					receipt.LineType = CSReceipt.RECEIPT_MEMBERSHIP_SALE;
					if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ALTEVAN)
						receipt.Description = "Tax";
					else
						receipt.Description = "Initiation Fee";
					receipt.Amount = st.InitiationFee;
					receipt.Quantity = 1;
					receipt.TotalAmount = st.InitiationFee;
					receipt.InsertIntoReceiptsTable();
				}
				// Example: an initiation fee of 0, a first payment of 5000 and a renewal fee of
				// 1000 give 6000, so the payment dialog is created; a total of zero shows a "no
				// payment is due" notice instead.
				int totalpay = st.InitiationFee + st.FirstPayment+ m_RenewalFee;
                if (_DisplayCheckout)
                {
                    if (totalpay > 0)
                    {
                        frmPayMembership frmPay = new frmPayMembership(st.MemberID);
                        DialogResult dRes = DialogResult.OK;
                        // ask for money only if they owe something
                        if (frmPay.TotalDue != 0)
                        {
                            dRes = frmPay.ShowDialog();
                        }
                        // Cancelling checkout removes this transaction's receipt lines and returns
                        // false.
                        if (dRes == DialogResult.Cancel)
                        {
                            MessageBox.Show("Sale Has Been Cancelled");
                            string strDel = "Delete From Receipt WHERE TransactionID = " + st.TransactionID.ToString();
                            CSUtilities.IssueNonQuery(strDel);
                            return false;
                        }
                    }
                    else
                    {
                        string msg = "No payment is due for\n\n";
                        msg += m_Description.ToUpper();
                        msg += "\n\n Thank you";
                        frmCSMessageBox frmInfo = new frmCSMessageBox(msg,CSConstants.MESSAGEBOX_INFORMATION);
                        frmInfo.ShowDialog();
                    }
                }
				// Guest Passes
				try
				{
					// Guest passes are added to the member and posted to the ledger as a
					// zero-amount item with the pass count as quantity, followed by a zero-amount
					// receipt line.
					if(m_GuestPasses > 0)
					{
						CSUtilities.PostGuestPasses(st.MemberID,m_GuestPasses);
                        st.TableToLinkTo = (int)CSGlobals.QueryTableValues.RECEIPT_DESTINATION_GUEST_PASS;
                        st.TypeOfSale = (int)CSGlobals.QueryTableValues.SALE_ITEM_GUEST_PASS;
                        st.Quantity = m_GuestPasses;
                        st.AmountToPost = 0;
                        st.PostToLedger();
						receipt.MemberID = st.MemberID;
						receipt.TransactionID = st.TransactionID;
						receipt.LineType = CSReceipt.RECEIPT_GUEST_PASS_SALE;
						receipt.Description = "Guest Passes";
						receipt.Amount = 0;
						receipt.Quantity = m_GuestPasses;
						receipt.TotalAmount = 0;
						receipt.InsertIntoReceiptsTable();
					}
					
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// initiation fee
				try
				{
					// The fee is posted to the ledger, the sales table and the transaction;
					// bQuantityPosted records that a sales-table row now exists.
					if(st.InitiationFee > 0)
					{
						st.TypeOfSale = (int) CSGlobals.QueryTableValues.SALE_ITEM_INITIATION_FEE;
						st.TableToLinkTo = (int) CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
						st.Quantity = 1;
						st.AmountToPost = st.InitiationFee;
						st.PostToLedger();
						st.AmountToPost = st.InitiationFee;
						st.PostToSalesTable();
						bQuantityPosted = true;
						st.QuantityOfThisItem = 1;
						st.AmountOfThisItem = st.InitiationFee;
						st.ItemDescription = m_Description;
						st.PostTransaction();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// post the payments
                st.TypeOfSale = (int)CSGlobals.QueryTableValues.SALE_ITEM_MEMBERSHIP_PLAN;
                // PostMembershipSale runs for every sale, with the first payment (including add-on
                // costs) as the amount and the recurring amount and frequency from the selection.
                st.TableToLinkTo = (int)CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
                st.Quantity = 1;
				st.AmountToPost = st.FirstPayment;
				st.RecurringPayment = m_Payments;
				st.RecurringFrequency = _RecurringFrequency;
                st.PostMembershipSale();
                // The sales-table amount is st.FirstPayment, while the transaction line uses
                // m_FirstPayment, the plan's own first payment; add-on costs get their own
                // transaction lines in the member loop below.
                if (st.FirstPayment > 0)
                {
                    try
                    {
                        st.AmountToPost = st.FirstPayment;
                        st.PostToSalesTable();
                        bQuantityPosted = true;
                        st.QuantityOfThisItem = 1;
                        st.AmountOfThisItem = m_FirstPayment;
                        st.ItemDescription = m_Description;
                        st.PostTransaction();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
				// build the member list
				try
				{
					CSMaintenance maint = new CSMaintenance();
					// For each add-on member up to the first empty slot: link them to the new
					// membership and clear prospect and check-in status, add new members to the
					// members and check-in screens, post a transaction line for a non-zero cost,
					// insert the sponsorship row and refresh check-in status.
					for(int ctr=0;ctr<999;ctr++)
					{
						if(memberIDArray[ctr] == 0)
							break;
						string strCmd = "Update Members Set PrimaryMembership = ";
						strCmd += st.MembershipID;
						strCmd += ", Prospect = 0,CheckinStatus = 0 ";
						strCmd += " WHERE MemberID = ";
						strCmd += memberIDArray[ctr];
						CSUtilities.IssueNonQuery(strCmd);
                        if (isNewMember[ctr])
                        {
                            CSGlobals.MembersScreen.AddMemberToList(memberIDArray[ctr], false, true);
                            CSGlobals.CheckInScreen.AddToMembersList(memberIDArray[ctr], false);
                        }
						if(cost[ctr] > 0)
						{
							st.ItemDescription = m_Description + " ADD ON";
							st.AmountOfThisItem = cost[ctr];	
							st.PostTransaction();
						}
						// insert the sponsorship record
						string strInsert = "INSERT Into SponsoredMembership (MemberID,SponsoredMemberID,MembershipID,CanUseGuestPasses) VALUES(";
						strInsert += memberIDArray[ctr];
						strInsert += ",";
						strInsert += st.MemberID;
						strInsert += ",";
						strInsert += st.MembershipID;
						strInsert += ",";
						if(cangp[ctr])
							strInsert += "1";
						else
							strInsert += "0";
						strInsert += ")";
						CSUtilities.IssueNonQuery(strInsert);
						// insert or update the members checkin status
						maint.DoCheckinStatusUpdate(memberIDArray[ctr]);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// Non-zero tax goes to the sales table, the ledger, the transaction and a Tax
				// receipt line.
				if(st.TaxAmount != 0)
				{
					try
					{
                        st.TypeOfSale = (int)CSGlobals.QueryTableValues.SALE_ITEM_SALES_TAX;
						st.AmountToPost = st.TaxAmount;
                        st.Quantity = 1;
                        st.PostToSalesTable();
                        bQuantityPosted = true;
                        st.PostToLedger();
						st.QuantityOfThisItem = 1;
						st.AmountOfThisItem = st.TaxAmount;
						st.ItemDescription = "Tax";
						st.PostTransaction();
						receipt.LineType = CSReceipt.RECEIPT_TAX;
						receipt.Description = "Tax";
						receipt.Amount = st.TaxAmount;
						receipt.Quantity = 1;
						receipt.TotalAmount = st.TaxAmount;
						receipt.InsertIntoReceiptsTable();
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
                // post payment methods
                try
                {
                    // only write to payment methods if _DisplayCheckout is true
                    if (_DisplayCheckout)
                    {
                        st.TypeOfSale = (int)CSGlobals.QueryTableValues.SALE_ITEM_MEMBERSHIP_PLAN;
                        st.TableToLinkTo = (int)CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
						// The amount posted to payment methods is first payment plus initiation
						// fee plus tax.
						st.AmountToPost = st.FirstPayment + st.InitiationFee + st.TaxAmount;
                        st.PostPaymentMethods();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                try
				{
					// With scheduled payments, the future payments are posted against st.SaleID
					// and the membership row is rewritten with the recurring amount and the
					// selected frequency code.
					if(CSSellMembership.QuantityOfPayments > 0)
					{
						CSSellMembership.MembershipPlanID = st.SaleID;
						CSSellMembership.PostMembershipPayments();
						// rewrite the recurring payment, and
						// frequency in the membership table
						StringBuilder sb = new StringBuilder();	
						sb.Append("Update Memberships Set RecurringPayment = ");
						sb.Append(CSSellMembership.PaymentAmount);
						sb.Append(",RecurringFrequency = '");
						sb.Append(_RecurringFrequency);
						sb.Append("' Where MembershipID = ");
						sb.Append(st.MembershipID);
						CSUtilities.IssueNonQuery(sb.ToString());
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// if there is a credit card default this member card to this card
				st.TypeOfSale = (int) CSGlobals.QueryTableValues.SALE_ITEM_MEMBERSHIP_PLAN;
				st.TableToLinkTo = (int)CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
				st.Quantity = 1;
				// AmountToPost is set to m_TotalCost here for the sales-table posting further
				// down, which runs whether or not the credit card question is asked.
				st.AmountToPost = m_TotalCost;
				// Offered only when there are scheduled payments and part of this sale was paid by
				// a card other than the one on file. A yes makes the member's highest
				// CreditCardInfoID the only primary card and sets invoice delivery to card; errors
				// in this block are not shown.
				if(CSSellMembership.QuantityOfPayments > 0 && st.CreditCardAmount > 0 && !st.UsingCreditCardOnFile)
				{
					try
					{
						frmCSMessageBox msg = new frmCSMessageBox("Would you like to use this credit card for the payments on this membership?",CSGlobals.MESSAGEBOX_QUESTION);
						DialogResult dialResult = msg.ShowDialog();
						if(dialResult == DialogResult.OK || dialResult == DialogResult.Yes)
						{
							string strUpdate = "Update CreditCardInfo SET PrimaryCard = 0 WHERE MemberID = ";
							strUpdate += st.MemberID.ToString();
							CSUtilities.IssueNonQuery(strUpdate);
							string strQry = "Select * from CreditCardInfo Where MemberID = ";
							strQry += st.MemberID.ToString();
							strQry += " ORDER BY CreditCardInfoID DESC";
							DataSet dstCC = CSUtilities.GetDataSet("CCinfo", strQry);
							if(dstCC != null && dstCC.Tables[0].Rows.Count > 0)
							{
								string strid = dstCC.Tables[0].Rows[0]["CreditCardInfoID"].ToString();
								strQry = "Update CreditCardInfo Set PrimaryCard = 1 WHERE CreditCardInfoID = ";
								strQry += strid;
								CSUtilities.IssueNonQuery(strQry);
								strUpdate = "Update MemberDetails Set InvoiceDelivery = '";
								strUpdate += CSConstants.INVOICE_DELIVERY_CARD;
								strUpdate += "' WHERE MemberID = ";
								strUpdate += st.MemberID.ToString();
								CSUtilities.IssueNonQuery(strUpdate);
							}
						}
					}
					catch(Exception ex)
					{
						string strErr = ex.Message;
					}
				}
				// Informational receipt line with zero amount describing the remaining payments;
				// the FENVITRA customization replaces the wording.
				if(m_QuantityOfPayments > 0)
				{
					receipt.MemberID = st.MemberID;
					receipt.LineType = CSReceipt.RECEIPT_PAYMENT_PLAN;
					string desc = "There will be " + m_QuantityOfPayments.ToString() + " payments of ";
					desc += CSUtilities.FormatNumberToMoney(m_Payments,true);
					desc += " each";
					if(m_LastPayment > 0)
					{
						desc += " and one last payment of ";
						desc += CSUtilities.FormatNumberToMoney(m_LastPayment,true);
					}
					desc += " remaining to pay for this membership";
                    // customized description
                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENVITRA)
                    {
                        desc = "I agree to pay monthly membership charges each month until I cancel my membership in accordance with the FenviTra membership form that I signed today";
                    }
					receipt.Description = desc;
					receipt.Amount = 0;
					receipt.Quantity = 0;
					receipt.TotalAmount = 0;
					receipt.InsertIntoReceiptsTable();
				}		
				try
				{
					// Posts the remaining cost m_TotalCost, or a row even at zero cost when no
					// earlier step posted one, so the sale has at least one sales-table row.
					if(m_TotalCost > 0 || !bQuantityPosted)
                    {
						st.TableToLinkTo = (int) CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
						st.PostToSalesTable();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				try
				{
					// A sale with no first payment and no initiation fee still gets a zero-amount
					// transaction line.
					if(st.FirstPayment == 0 && st.InitiationFee == 0)
					{
						st.TypeOfSale = (int) CSGlobals.QueryTableValues.SALE_ITEM_MEMBERSHIP_PLAN;
						st.TableToLinkTo = (int) CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
						st.QuantityOfThisItem = 1;
						st.AmountOfThisItem = 0;
						st.ItemDescription = m_Description;
						st.PostTransaction();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				try
				{
					// A member who already has a primary membership is asked before this one
					// becomes primary; otherwise it becomes primary without asking and the
					// member-since record is inserted.
					if(m_HasPrimaryMembership)
					{
						StringBuilder sbAsk = new StringBuilder();
						sbAsk.Append("Would you like the  \n\n");
						sbAsk.Append(m_Description.ToUpper());
						sbAsk.Append("\n\n membership to be the primary membership for this member?");
						DialogResult dResult = DialogResult.Yes;
						frmCSMessageBox frmMsg = new frmCSMessageBox(sbAsk.ToString(),CSConstants.MESSAGEBOX_QUESTION);
						dResult = frmMsg.ShowDialog();
						if(dResult == DialogResult.Yes || dResult == DialogResult.OK)
						{
							st.PostPrimaryMembership();
						}
					}
					else
					{
						st.PostPrimaryMembership();
						st.InsertMemberSince();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// post the on arecord amount
				try
				{
					if(st.OnAccountAmount > 0)
					{
						st.TypeOfSale = (int) CSGlobals.QueryTableValues.SALE_ITEM_MEMBERSHIP_PLAN;
						st.TableToLinkTo = (int)CSGlobals.QueryTableValues.ITEM_MEMBERSHIP_PLAN;
						st.Quantity = 1;
						// need to take out the tax first
						st.AmountOfThisItem = st.OnAccountAmount - st.TaxAmount;
						st.ItemDescription = m_Description;
						st.PostToInvoiceDetails();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// Clears the amount and tender fields on the transaction object so they are not
				// carried into a later sale that uses it.
				st.TaxAmount = 0;
				st.AmountToPost = 0;
				st.AmountOfThisItem = 0;
				st.CashAmount = 0;
				st.CheckAmount = 0;
				st.CouponAmount = 0;
				st.CreditCardAmount = 0;
				st.DebitCardAmount = 0;
				st.DiscountAmount = 0;
				st.GiftCertificateAmount = 0;
				st.OnAccountAmount = 0;
			}
			finally
			{
				// Close runs on every path, including the early returns of false.
				Close();
			}
			// Returns true even when individual steps failed and showed an error.
			return true;
		}
		/// <summary>
		/// True only when the plan row exists and its SpecialPlanType equals the family constant; a
		/// missing row gives false, and a failed cast throws to the caller.
		/// </summary>
		private bool IsFamilyMembership()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Select * from MembershipPlan WHERE PlanID = ");
			sb.Append(m_CurrentPlanID);
			DataSet dstPlan = CSUtilities.GetDataSet("family plan", sb.ToString());
			if(dstPlan != null && dstPlan.Tables[0].Rows.Count >= 1)
			{
				int planType = (int) dstPlan.Tables[0].Rows[0]["SpecialPlanType"];
				if(planType == CSConstants.MEMBERSHIP_PLAN_FAMILY)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Sets and returns m_HasPrimaryMembership: true when the member's PrimaryMembership is
		/// non-zero and the member is not a prospect. A missing member row gives false; an error
		/// shows a message and returns whatever the flag held at that moment.
		/// </summary>
		private bool HasPrimaryMembership(int MemberID)
		{
			m_HasPrimaryMembership = false;
            DataSet dstPrimary = null;
			string sql;
			try
			{
				sql = "Select PrimaryMembership,Prospect FROM Members where MemberID = " + MemberID;
				dstPrimary = CSUtilities.GetDataSet("Members",sql);
				if(dstPrimary == null || dstPrimary.Tables[0].Rows.Count == 0)
				{
					m_HasPrimaryMembership = false;
					return m_HasPrimaryMembership;
				}
                int primaryID = (int)dstPrimary.Tables[0].Rows[0]["PrimaryMembership"];
                m_HasPrimaryMembership = (primaryID == 0) ? false : true;
                    // if they are a prospect then they do not have a primary membership
					// the sale of the membership makes them NOT a prospect

					int prospect = 1;
					// Prospect is read as a bool for the four listed DBMS values and parsed from
					// text otherwise; a parse failure leaves the flag as it was.
					if(CSGlobals.DBMS == CSGlobals.DBMS_ACCESS || CSGlobals.DBMS == CSGlobals.DBMS_SQLSERVER || CSGlobals.DBMS == CSGlobals.DBMS_ORACLE || CSGlobals.DBMS == CSGlobals.DBMS_MYSQL)
					{
						bool bProspect = (bool) dstPrimary.Tables[0].Rows[0]["Prospect"];
						m_HasPrimaryMembership = m_HasPrimaryMembership && !bProspect;
					}
					else
					{
						try
						{
							string strProspect = dstPrimary.Tables[0].Rows[0]["Prospect"].ToString();
							int iProspect = Convert.ToInt32(strProspect);
							if(iProspect != 0)
							{
								m_HasPrimaryMembership = false;
							}
						}
						catch(Exception)
						{}
					}
					
					m_ExpiresWithMembership = (prospect == 0) ? false : true; 
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				if (dstPrimary != null)
				{ dstPrimary.Dispose(); }
			}
			return m_HasPrimaryMembership;
		}// verify primary membership
		/// <summary>
		/// Loads the selected option into the fields and into CSSellMembership. All values except
		/// m_StartPaymentsNow are reset first, so with nothing selected CSSellMembership receives
		/// zeros and "N".
		/// </summary>
		private void cmdSelect_Click (object sender, System.EventArgs e)
		{
			m_GuestPasses = 0;
			m_FirstPayment = 0;
			m_TotalCost = 0;
			m_RenewalFee = 0;
			m_PaymentPlanID = 0;
			m_Payments = 0;
			m_LastPayment = 0;
			m_QuantityOfPayments = 0;
			_RecurringFrequency = "N";
			ListView.SelectedIndexCollection coll = lstPaymentPlans.SelectedIndices;
			ListView.SelectedListViewItemCollection lsvi = lstPaymentPlans.SelectedItems;
			if(coll.Count > 0)
			{
				ListViewItem lst = lsvi[0];		
				try
				{
					StringBuilder sb = new StringBuilder();
					sb.Append("Select * from PaymentOptions Where PaymentOptionsID = ");
					sb.Append(lst.Tag);
					DataSet dstPayment = CSUtilities.GetDataSet("payment option", sb.ToString());
					// The option is read again from the database by the row's Tag rather than from
					// the displayed text.
					if(dstPayment != null && dstPayment.Tables[0].Rows.Count > 0)
					{
                        m_ProrateFirstPayment = (int)dstPayment.Tables[0].Rows[0]["Prorate"];
						_RecurringFrequency = dstPayment.Tables[0].Rows[0]["RecurringFrequency"].ToString().Trim();
                        m_TotalCost = (int)dstPayment.Tables[0].Rows[0]["TotalCost"];
						m_FirstPayment = (int) dstPayment.Tables[0].Rows[0]["FirstPaymentAmount"];
                        m_RenewalFee = (int)dstPayment.Tables[0].Rows[0]["RenewalFee"];
                        m_GuestPasses = (int)dstPayment.Tables[0].Rows[0]["FreeGuestPasses"];
						m_Payments = (int) dstPayment.Tables[0].Rows[0]["PaymentsAmount"];
						m_LastPayment = (int) dstPayment.Tables[0].Rows[0]["LastPaymentAmount"];
						m_QuantityOfPayments = Convert.ToInt32(dstPayment.Tables[0].Rows[0]["NumberOfPayments"]);
					}
					else
					{
						// Without a matching row, as for the NONE placeholder with Tag 0, the
						// values are parsed back from the row's cells; the frequency then holds
						// the displayed word such as NONE rather than a one-letter code, and
						// prorate is set to 1.
						ListViewItem.ListViewSubItem sub = lst.SubItems[TOTAL_COST];
                        m_ProrateFirstPayment = 1;
						m_TotalCost = CSUtilities.RemoveFormatting(sub.Text);
						sub = lst.SubItems[FIRST_PAYMENT];
						m_FirstPayment = CSUtilities.RemoveFormatting(sub.Text);
                        sub = lst.SubItems[RENEWAL_COST];
                        m_RenewalFee = CSUtilities.RemoveFormatting(sub.Text);
                        sub = lst.SubItems[GUEST_PASSES];
                        m_GuestPasses = Convert.ToInt32(sub.Text);
						sub = lst.SubItems[RECURRING];
						m_Payments = CSUtilities.RemoveFormatting(sub.Text);
						sub = lst.SubItems[LAST_PAYMENT];
						m_LastPayment = CSUtilities.RemoveFormatting(sub.Text);
						sub = lst.SubItems[PAYMENTS];
						m_QuantityOfPayments = CSUtilities.RemoveFormatting(sub.Text);
						sub = lst.SubItems[FREQUENCY];
						_RecurringFrequency = sub.Text;
					}
				}
				catch(Exception ex)
				{
					// On error only the system customization shows the message; proration and
					// frequency are reset, while amounts read before the error stay.
					if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
					{
						frmCSMessageBox frmMsg = new frmCSMessageBox(ex.Message,CSConstants.MESSAGEBOX_INFORMATION);
						frmMsg.ShowDialog();
					}
                    m_ProrateFirstPayment = 0;
					_RecurringFrequency = "N";
				}
				_RecurringFrequency = _RecurringFrequency.Trim();
                // The prorate flag goes to SalesTransaction.GetInstance() before the total is
                // reduced and before any proration.
                SalesTransaction.GetInstance().ProrateFirstPayment = m_ProrateFirstPayment;
                // The total is reduced by the unprorated first payment: a 36000 total with a 5000
                // first payment leaves 31000.
                m_TotalCost -= m_FirstPayment;
                // Prorates only when the plan asks for it and the first payment is positive, and
                // only for a member with no visits unless the VELVADEX customization applies.
                if (m_ProrateFirstPayment != 0 && m_FirstPayment > 0 && (SalesTransaction.GetInstance().NumberOfVisits == 0 || CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_VELVADEX))
                {               
                        CSProrate prorateUtil = new CSProrate();
                        int intNewProRatedAmount = prorateUtil.CalculateProRatedAmount(m_FirstPayment, m_ProrateFirstPayment, m_CurrentPlanID, _RecurringFrequency);
                        // A prorated amount above the first payment is ignored; a smaller or equal
                        // one replaces m_FirstPayment, for example 5000 becomes 2500.
                        if (intNewProRatedAmount > m_FirstPayment)
                        {
                            intNewProRatedAmount = m_FirstPayment;
                        }
                        else
                        {
                            m_FirstPayment = intNewProRatedAmount;
                        }
                }
                // Are payments supposed to start now or later?
				m_PaymentPlanID = (int) lst.Tag;
				StringBuilder sbPlan = new StringBuilder("SELECT FirstRecurringStarts,AddFirstPaymentToRenewal FROM PaymentOptions WHERE PaymentOptionsID = ",250);
				sbPlan.Append(m_PaymentPlanID);
				DataSet dstPlan = CSUtilities.GetDataSet("startPayments",sbPlan.ToString());
				if(dstPlan != null && dstPlan.Tables[0].Rows.Count >= 1)
				{
					// Columns are read by position: 0 is FirstRecurringStarts, where 0 means
					// payments start now, and 1 is AddFirstPaymentToRenewal, where any non-zero
					// value sets ChargeFirstPaymentOnRenewal.
					int iStart = (int) dstPlan.Tables[0].Rows[0][0];
					if(iStart == 0)
					{
						m_StartPaymentsNow = true;
					}
					else
					{
						m_StartPaymentsNow = false;
					}
					// do we charge the member for the first payment
					// when the membership is renewed
					int iFirstPayment = (int) dstPlan.Tables[0].Rows[0][1];
					if(iFirstPayment == 0)
					{
						_ChargeFirstPaymentOnRenewal = false;
					}
					else
					{
						_ChargeFirstPaymentOnRenewal = true;
					}
				}
			}
			// These values are copied even when nothing was selected.
			CSSellMembership.PaymentAmount = m_Payments;
			CSSellMembership.LastPayment = m_LastPayment;
			CSSellMembership.RenewalFee = m_RenewalFee;
			CSSellMembership.GuestPasses = m_GuestPasses;
			CSSellMembership.PaymentPlanID = m_PaymentPlanID;
			CSSellMembership.FrequencyOfPayments = _RecurringFrequency;
			CSSellMembership.QuantityOfPayments = m_QuantityOfPayments;
			CSSellMembership.StartPaymentsNow = m_StartPaymentsNow;
		}

		/// <summary>
		/// MultiSelect is off, so at most one row is selected; the Select button is enabled and
		/// shown in the active color only while a row is selected.
		/// </summary>
		private void lstPaymentPlans_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection coll = lstPaymentPlans.SelectedIndices;
			if(coll.Count == 0)
			{
				this.btnSelect.Enabled = false;
                this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			}
			else
			{
				this.btnSelect.Enabled = true;
                this.btnSelect.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			}
		}

		/// <summary>
		/// Runs the Select handler and then sets DialogResult to OK, which ends the modal dialog
		/// the same way the Select button does.
		/// </summary>
		private void lstPaymentPlans_DoubleClick(object sender, System.EventArgs e)
		{
			cmdSelect_Click(sender,e);
			DialogResult = DialogResult.OK;
			base.Dispose();
		}

		/// <summary>
		/// Splits the list width by percentages that sum to 100. The integer division 881 / 100
		/// gives 8, so Description is 160 pixels, Payments 64 and the other eight columns 72 each,
		/// for a total of 800.
		/// </summary>
		private void SizeTheColumns()
		{
			int width = this.lstPaymentPlans.Width;
			int cent = width/100;

			this.colDescription.Width = cent * 20;
			this.colFirstPayment.Width = cent * 9;
			this.colFrequency.Width = cent * 9;
			this.colGuestPasses.Width = cent * 9;
			this.colLastPayment.Width = cent * 9;
			this.colPayments.Width = cent * 8;
            this.colProrate.Width = cent * 9;
			this.colRecurring.Width = cent * 9;
			this.colRenewalCost.Width = cent * 9;
            this.colTotalCost.Width = cent * 9;
		}

	}
}
