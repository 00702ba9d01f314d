/*
 * Turns a club's unposted receivables into invoice line items, groups those line items into member
 * invoices, and records payments, adjustments and payment reversals against them, all through SQL
 * strings sent via CSUtilities. PostPayments reads due AccountsReceivable rows, writes one
 * InvoiceDetails row per item with InvoiceID 0, and posts the sale through the SalesTransaction
 * instance. CreateInvoices later collects the InvoiceID 0 rows per member, inserts an Invoices row
 * for the billing period, and stamps its ID back onto those rows. AcceptPayment, AcceptAdjustment
 * and ReversePayment add signed InvoiceDetails rows, and AcceptPayment also lowers
 * RemainingBalance on open invoices. Every step passes data through the shared m_ fields, so each
 * helper depends on the fields the previous step set.
 */
using System;
using System.Data;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// One instance is reused row by row: each method overwrites the m_ fields for the current item
	/// or invoice and then calls helpers that read those same fields, so the order of assignments
	/// inside each method matters.
	/// </summary>
	public class CSBilling
	{
		/// <summary>
		/// Amounts, quantities and member IDs held as strings are appended unquoted into SQL text
		/// by PostToInvoiceDetails and InsertThisInvoice, so they must contain plain numbers;
		/// amounts are in cents.
		/// </summary>
		private string m_Amount;
		/// <summary>
		/// Dates here are integers built as year*10000 + month*100 + day, the form CreateInvoices
		/// assembles and SetPaymentDates takes apart.
		/// </summary>
		private int m_PostedDate;
		/// <summary>
		/// Set once in the constructor and written to the PostedDate column of every InvoiceDetails
		/// row, even after PostedDate has been changed.
		/// </summary>
		private int m_Today;
		private string m_TransactionDate;
		/// <summary>
		/// Selects the lookup in GetDescriptionOfSale: 3 membership plan, 5 inventory item, 6 fee,
		/// 10 locker; ReversePayment sets 11.
		/// </summary>
		private int m_TableToLinkTo;
		private int m_LinkedTableID;
		private string m_Description;
		private string m_Quantity;
		private string m_TotalAmount;
		private string m_MemberID;
		/// <summary>
		/// Running sums for the invoice being built in CreateInvoices; after a member's rows are
		/// summed, the tax is subtracted so that this holds the amount before tax.
		/// </summary>
		private int m_TotalForThisInvoice;
		private int m_TotalTaxForThisInvoice;
		/// <summary>
		/// Tax in cents for the current line; AddTaxToTotalInvoice sets it, GetDescriptionOfSale
		/// resets it to 0, and PostPayments zeroes it when the row has no tax rate or tax is
		/// included.
		/// </summary>
		private int m_TaxOnThisItem;
		/// <summary>
		/// Period bounds of the invoice being created; ToDate also decides which InvoiceDetails
		/// rows are included and linked.
		/// </summary>
		private int m_InvoiceToDate;
		private int m_InvoiceFromDate;
		/// <summary>
		/// Both stay 0 when the terms have no net days; otherwise SetPaymentDates derives them from
		/// m_InvoiceToDate.
		/// </summary>
		private int m_DueDate;
		private int m_LateDate;
		/// <summary>
		/// Sum of RemainingBalance on the member's existing open invoices, written into the new
		/// invoice row.
		/// </summary>
		private int m_PreviousBalance;
		/// <summary>
		/// When set true, PostPayments still writes the invoice detail and marks the receivable
		/// invoiced, but skips the ledger, transaction and payment-method postings for that row.
		/// </summary>
		public bool PostedToLedger{set{_PostedToLedger = value;}}
		/// <summary>
		/// Invoice terms loaded by SetInvoiceTerms; they keep their last values (0 at start) when
		/// no terms row exists for the club.
		/// </summary>
		private int m_DiscountDays = 0;
		private int m_DiscountPercent = 0;
		private int m_NetDays = 0;
		private int m_LateDays = 0;
		private int m_FinancePercent = 0;
		private int m_FinanceMinimum = 0;
		private int m_LateFeeID = 0;
		private int m_ReturnedCheckFeeID = 0;
		/// <summary>
		/// Supplies the linked ID used as SaleID by AcceptAdjustment and ReversePayment, and as the
		/// fee ID for a debit memo's description.
		/// </summary>
		public int SaleID {set {m_LinkedTableID = value;}}
		public string Description {set {m_Description = value;}}
		public int PostedDate{set{m_PostedDate = value;}}
		/// <summary>
		/// When true, PostPayments records no separate tax for any row, treating the amount as
		/// already containing it.
		/// </summary>
		public bool TaxIncluded{set{_TaxIncluded = value;}}
		private bool _TaxIncluded = false;
		private bool _PostedToLedger = false;

		/// <summary>
		/// Posted date and line-item date both start as today's date; the PostedDate property can
		/// move only the posted date afterwards.
		/// </summary>
		public CSBilling()
		{
			System.DateTime dt = DateTime.Now;
			int today = CSUtilities.GetDate(dt);
			m_PostedDate = m_Today = today;
			m_LinkedTableID = 0;
			m_TotalTaxForThisInvoice = 0;
			m_TaxOnThisItem = 0;
			m_InvoiceToDate = 0;
			m_InvoiceFromDate = 0;
			m_DueDate = 0;
			m_LateDate = 0;
			_PostedToLedger = false;
			_TaxIncluded = false;

		}
		/// <summary>
		/// Convenience overload: no delivery method means every member's receivables are processed.
		/// </summary>
		public int PostPayments(int memberID)
		{
			return PostPayments(memberID,CSConstants.NONE_STRING);
		}

		/// <summary>
		/// Returns the count of receivable rows posted to InvoiceDetails; a positive memberID
		/// limits the run to that member or the members they are responsible for, and 0 processes
		/// every member.
		/// </summary>
		public int PostPayments(int memberID,string deliveryMethod)
		{
			// Billing is turned off entirely for one customised customer setting, which returns 0
			// without touching any data.
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENRATEC)
				return 0;

			int postedPayments = 0;
			int paymentMethodID = 0;
			int today;
			int taxRateID = 0;

			(new CSFreezeMaintenance()).DoFreezeMaintenance(this.m_PostedDate);
			DataSet ds = null;
			string isCurrentlyBilled = "X";
			// Only receivables still at PaymentMethodID 0 and due on or before the posted date are
			// picked up; each processed row is switched to 4 below, so it is not picked up again.
			StringBuilder arQuery = new StringBuilder("Select * from AccountsReceivable WHERE PaymentMethodID = 0 AND DueDate <= ",250);
			arQuery.Append(m_PostedDate);
			if(memberID > 0)
			{
				try
				{
					StringBuilder memberQuery = new StringBuilder();
					memberQuery.Append("Select * from MemberDetails Where ResponsibleMemberID = ");
					memberQuery.Append(memberID);
					DataSet subMemberDataSet = CSUtilities.GetDataSet("sub members",memberQuery.ToString());
					// The IN list is used only when more than one MemberDetails row names this
					// member as responsible; with zero or one row, or if the lookup throws, only
					// the given member ID is matched.
					if(subMemberDataSet != null && subMemberDataSet.Tables[0].Rows.Count > 1)
					{
						arQuery.Append(" AND MemberID IN (");
						for(int i = 0;i<subMemberDataSet.Tables[0].Rows.Count;i++)
						{
							arQuery.Append(subMemberDataSet.Tables[0].Rows[i]["MemberID"]);
							if((i+1)<subMemberDataSet.Tables[0].Rows.Count)
								arQuery.Append(",");
						}
						arQuery.Append(")");
					}
					else
					{
						arQuery.Append(" AND MemberID = ");
						arQuery.Append(memberID);
					}
				}
				catch(Exception err)
				{
					string x = err.Message;
					arQuery.Append(" AND MemberID = ");
					arQuery.Append(memberID);
				}
			}
			// Rows are ordered by member so that each member's items are posted next to each
			// other.
			arQuery.Append(" ORDER BY MemberID");
			DataSet unPostedPaymentsForMember = CSUtilities.GetDataSet("AR",arQuery.ToString());
			int totalCount = unPostedPaymentsForMember.Tables[0].Rows.Count;

			// quick thread sleep to make sure another thread didn't just bill
			if(memberID == 0)
			{
				// For an all-member run, the query is repeated after three seconds; if fewer rows
				// come back, another run is taken to have just posted some of them, and this run
				// stops with 0 to avoid posting them twice. Errors during this check are ignored
				// and the run continues.
				try
				{
					System.Threading.Thread.Sleep(3000);
					DataSet verificationThreadSleepData = CSUtilities.GetDataSet("AR",arQuery.ToString());
					if(totalCount > verificationThreadSleepData.Tables[0].Rows.Count)
					{
						verificationThreadSleepData.Dispose();
						return 0;
					}
					verificationThreadSleepData.Dispose();
				}
				catch(Exception)
				{
				}
			}


			// Nothing due means nothing to post, so the shared transaction state is not touched.
			if(totalCount<=0)
				return 0;


			int accountsReceivableID = 0;
			int tableToLinkTo = 0;
			int linkedTableID = 0;
			// This builder is rebuilt in full for every row below, so the text set here is always
			// replaced before it is sent.
			StringBuilder strBuilder = new StringBuilder("Update AccountsReceivable SET PaymentMethodID = ",175);
			paymentMethodID = 4;//Invoice
			strBuilder.Append(paymentMethodID);
			strBuilder.Append(" WHERE AccountsReceivableID = ");
			m_Quantity = "1";
			StringBuilder builder = new StringBuilder();
			// Only an all-member run resets the shared transaction and credits it to the system
			// employee; a single-member run keeps whatever state the caller set on it.
			SalesTransaction st = SalesTransaction.GetInstance();
			if(memberID == 0)
			{
				st.Init();
				st.SalesPersonID = CSGlobals.SystemEmployeeID;
			}
			st.Quantity = 1;
			st.PaymentMethod = 4;//Invoice

			// Each iteration handles one receivable row; a continue leaves that row at
			// PaymentMethodID 0 unless the AccountsReceivable update below has already run.
			for(int i = 0;i<totalCount;i++)
			{
				m_Amount = unPostedPaymentsForMember.Tables[0].Rows[i]["Amount"].ToString();
				m_MemberID = unPostedPaymentsForMember.Tables[0].Rows[i]["MemberID"].ToString();
				//send invoices link
				if(deliveryMethod.CompareTo(CSConstants.NONE_STRING)!=0)
				{
					// When a delivery method is given, members whose InvoiceDelivery differs are
					// skipped, so their receivables wait for a run with the matching method;
					// lookup errors let the row through.
					try
					{
						builder.Remove(0,builder.Length);
						builder.Append("Select * from MemberDetails Where MemberID = ");
						builder.Append(m_MemberID);
						ds = CSUtilities.GetDataSet("delivery method",builder.ToString());
						if(ds != null)
						{
							if(ds.Tables[0].Rows.Count>0)
							{
								isCurrentlyBilled = ds.Tables[0].Rows[0]["InvoiceDelivery"].ToString();
								if(isCurrentlyBilled.CompareTo(deliveryMethod)!=0)
									continue;
							}
						}
					}
					catch(Exception err)
					{
						string x = err.Message;
					}
				}





				// The due date becomes the line's transaction date and the sold date on the posted
				// transaction.
				m_TransactionDate = unPostedPaymentsForMember.Tables[0].Rows[i]["DueDate"].ToString();
				string generalLedgerID = unPostedPaymentsForMember.Tables[0].Rows[i]["GeneralLedgerID"].ToString();
				int salesTypeID = (int)unPostedPaymentsForMember.Tables[0].Rows[i]["SalesTypeID"];
				today = (int)unPostedPaymentsForMember.Tables[0].Rows[i]["DueDate"];
				accountsReceivableID = (int)unPostedPaymentsForMember.Tables[0].Rows[i]["AccountsReceivableID"];
				tableToLinkTo = (int)unPostedPaymentsForMember.Tables[0].Rows[i]["TableToLinkTo"];
				linkedTableID = (int)unPostedPaymentsForMember.Tables[0].Rows[i]["LinkedTableID"];
				try
				{
					// A missing or non-integer Tax column counts as no tax rate.
					taxRateID = (int)unPostedPaymentsForMember.Tables[0].Rows[i]["Tax"];
				}
				catch(Exception tre)
				{
					string x = tre.Message;
					taxRateID = 0;
				}
				if(taxRateID !=0)
				{
					// The exemption check uses the memberID argument, which is 0 in an all-member
					// run, not the member ID read from the row.
					if(SalesTransaction.GetInstance().GetTaxExempt(memberID)==true)
						taxRateID = 0;
				}
				// GetLedgerEntry must run after m_Amount is set: through GetDescriptionOfSale it
				// computes m_TaxOnThisItem from m_Amount and also refreshes m_MemberID,
				// m_TableToLinkTo and m_LinkedTableID from the ledger row.
				GetLedgerEntry(generalLedgerID);
				int amountValue = 0;
				try
				{
					// Rows whose amount is not an integer are skipped before anything is written
					// for them.
					amountValue = Convert.ToInt32(m_Amount);
				}
				catch(Exception err)
				{
					string x = err.Message;
					continue;
				}
				// Example: amount 10000 with a computed tax of 83 gives a line total of 10083,
				// unless the row has no rate or TaxIncluded is set, which gives 10000.
				if(taxRateID == 0 || _TaxIncluded == true)
					m_TaxOnThisItem = 0;

				int totalAmount = amountValue+m_TaxOnThisItem;
				m_TotalAmount = totalAmount.ToString();

				//not inserted for some reason
				if(PostToInvoiceDetails(generalLedgerID) == false)
					continue;

				//success
				postedPayments++;

				//update ar table to "invoice" payment method
				strBuilder.Remove(0,strBuilder.Length);
				// Marks the receivable as invoiced (method 4) so the query at the top no longer
				// selects it.
				strBuilder.Append("Update AccountsReceivable SET PaymentMethodID = ");
				strBuilder.Append(paymentMethodID);
				strBuilder.Append(" WHERE AccountsReceivableID = ");
				strBuilder.Append(accountsReceivableID);
				CSUtilities.IssueNonQuery(strBuilder.ToString());

				// In an all-member run, TransactionID 0 makes each row post as a new transaction.
				st.IsPosted = true;
				if(memberID == 0)
					st.TransactionID = 0;
				st.SoldDate = today;

				try{st.MemberID = Convert.ToInt32(m_MemberID);}
				catch(Exception err)
				{
					string e = err.Message;
					st.MemberID = 0;
					continue;
				}
				// With PostedToLedger set, the rest of this row, including the tax posting, is
				// skipped.
				if(_PostedToLedger)
					continue;
				else
				{
					st.AmountToPost = amountValue;
					st.PaymentMethod = 4;//Invoice
					st.TypeOfSale = salesTypeID;
					st.TableToLinkTo = tableToLinkTo;
					st.SaleID = linkedTableID;
					st.PostToLedger();
				}
				st.QuantityOfThisItem = 1;
				st.AmountOfThisItem = amountValue;
				GetDescriptionOfSale();
				st.ItemDescription = m_Description;
				st.TransactionDetailsID = 0;
				st.PostTransaction();
				st.OnAccountAmount = amountValue;
				st.PostPaymentMethods();
				// Tax is posted as a second entry of sale type 14 with the same member and date,
				// and its description is the item description with " (tax)" appended.
				if(m_TaxOnThisItem != 0 && taxRateID > 0)
				{
					st.IsPosted = true;
					st.SoldDate = today;
					st.AmountToPost = m_TaxOnThisItem;
					st.AmountOfThisItem = m_TaxOnThisItem;
					st.SaleID = accountsReceivableID;
					st.TableToLinkTo = tableToLinkTo;
					// This second assignment replaces the receivable ID set two lines above, so
					// the tax entry is linked to the ledger entry's linked ID.
					st.SaleID = m_LinkedTableID;
					try{st.MemberID = Convert.ToInt32(m_MemberID);}
					catch(Exception err)
					{
						string z = err.Message;
					}
					st.TypeOfSale = 14;//tax
					st.ItemDescription += " (tax)";
					st.PostToLedger();
					st.PostTransaction();
					st.OnAccountAmount = m_TaxOnThisItem;
					st.PostPaymentMethods();
				}
				// Cleared after each row so the next row's postings start a new transaction.
				st.TransactionID = 0;
			}
			return postedPayments;
		}

		/// <summary>
		/// Convenience overload that creates invoices regardless of each member's delivery method.
		/// </summary>
		public int CreateInvoices(int memberID)
		{
			return CreateInvoices(memberID,CSConstants.NONE_STRING);
		}
		/// <summary>
		/// Returns the count of invoices inserted; memberID 0 invoices every member with unassigned
		/// details, up to each member's billing day, while a positive ID invoices that member up to
		/// the posted date.
		/// </summary>
		public int CreateInvoices(int memberID,string deliveryMethod)
		{
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENRATEC)
				return 0;

			// Terms must be loaded before the loop, because SetPaymentDates reads m_NetDays and
			// m_LateDays for each invoice.
			SetInvoiceTerms();
			int forMemberID, prevMemberID;
			forMemberID = prevMemberID = memberID;
			int invoicesCreated = 0;
			// query and dataset to get all records in invoice details with
			// no invoice ID, which will evetually be updated with the invoice's
			// ID.
			StringBuilder builder = new StringBuilder("Select * from InvoiceDetails WHERE InvoiceID = 0 AND Description <> 'Payment Received' ");
			StringBuilder stringBuilderMemberID = new StringBuilder();
			DataSet deliveryMethodData = null;
			string isCurrentlyBilled = "X";
			if(memberID>0)
			{
				builder.Append(" AND MemberID = ");
				builder.Append(memberID);
			}
			else
			{
				builder.Append(" ORDER BY MemberID");
			}
			// The grouping loop below depends on rows arriving sorted by member; a single-member
			// query needs no ordering.
			DataSet ds = CSUtilities.GetDataSet("ID",builder.ToString());
			int count = ds.Tables[0].Rows.Count;

			// will hold the query to update the invoice ID for 
			// all the sales
			StringBuilder strBuilder = new StringBuilder("Update InvoiceDetails SET InvoiceID = ",125);
			// number of sales included in the current invoice
			int numberSalesInvoice = 0;
			
			// For a posted date of year*10000 + month*100 + day, billingMonth receives the year,
			// billingDay the month and billingYearShort the day; the current* variables below
			// therefore hold year, month and day in that order.
			int billingDay = m_PostedDate/100 %100;
			int billingMonth = m_PostedDate/10000;
			int billingYearShort = m_PostedDate%100;

			// the day of month the billing cycle starts for this invoice.
			int startDayOfMonth = 1;
			int currentYear = billingMonth;
			int currentMonth = billingDay;
			int currentDay = billingYearShort;
			if(count>0)
			{
				// The first row's member seeds both IDs so the grouping loop starts on that
				// member; an unreadable MemberID aborts the whole run with 0.
				try{forMemberID = prevMemberID = Convert.ToInt32(ds.Tables[0].Rows[0]["MemberID"]);}
				catch(Exception err)
				{
					string x = err.Message;
					return 0;
				}
			}
			// Each pass builds one invoice for one member; the inner loop consumes that member's
			// rows and leaves i on their last row.
			for(int i = 0;i<count;i++)
			{
				prevMemberID = forMemberID;
				m_MemberID = forMemberID.ToString();
				currentYear = billingMonth;
				currentMonth = billingDay;
				currentDay = billingYearShort;
				// The member's billing day of month is at least 1 but has no upper limit, so it is
				// clamped to the length of the posted month next.
				startDayOfMonth = GetBillingDOM(forMemberID);

				// February allows 29 in years divisible by 4, otherwise 28; other months allow 30
				// or 31. This clamp uses the posted month, before any step back below.
				if((currentMonth == 2) && (startDayOfMonth>28))
				{
					if(((currentYear%4)==0))
						startDayOfMonth = 29;//leap year			
					else
						startDayOfMonth = 28;
				}
				else if(startDayOfMonth>30)
				{
					if(	(currentMonth==4)||
						(currentMonth==6)||
						(currentMonth==9)||
						(currentMonth==11))
					{
						startDayOfMonth = 30;
					}
					else
					{
						startDayOfMonth = 31;
					}
				}

				// If the billing day has not yet come in the posted month, the period ends in the
				// previous month. Example: billing day 20 and posted day 15 of month 3 give an end
				// date of day 20 of month 2; billing day 5 keeps month 3.
				if(startDayOfMonth>billingYearShort)
				{
					currentMonth--;
					if(currentMonth == 0)
					{
						currentMonth = 12;
						currentYear--;
					}
				}
				if(memberID != 0)
				{
					// An invoice for a single member closes at the posted date instead of at the
					// billing day.
					m_InvoiceToDate = m_PostedDate;
				}
				else
				{
					m_InvoiceToDate = (currentYear*10000) +	//current year to 
									(currentMonth*100)+		//current month to
									startDayOfMonth;		//start Day Of Month
				}

				// The start date is one month before the end month and one day after the billing
				// day. Example: end day 5 of month 3 gives a start of day 6 of month 2; end day 20
				// of month 2 gives a start of day 21 of month 1.
				currentMonth--;
				startDayOfMonth++;

				if(currentMonth == 0)
				{
					currentMonth = 12;
					currentYear--;
				}
				// The start-date clamp allows only 28 days in February, with no leap-year case.
				if((currentMonth == 2) && (startDayOfMonth>28))
				{
					startDayOfMonth = 28;
				}
				else if(startDayOfMonth>30)
				{
					if(	(currentMonth==4)||
						(currentMonth==6)||
						(currentMonth==9)||
						(currentMonth==11))
					{
						startDayOfMonth = 30;
					}
					else
					{
						startDayOfMonth = 31;
					}
				}

				// The start date is computed for single-member runs as well, even though their end
				// date is the posted date.
				m_InvoiceFromDate = (currentYear*10000) +	//current year from 
								(currentMonth*100)+		//current month from
								startDayOfMonth;		//start Day Of Month
				m_TotalForThisInvoice = m_TotalTaxForThisInvoice = 0;

				// Sums every row of the current member dated on or before the period end; rows
				// dated later are walked past but not counted. Any unreadable value zeroes both
				// sums and ends the member early.
				while(forMemberID==prevMemberID)
				{
					int transDate = m_InvoiceToDate;
					int datePosted = m_InvoiceToDate;
					try
					{
						transDate = (int)ds.Tables[0].Rows[i]["TransactionDate"];
						datePosted = (int)ds.Tables[0].Rows[i]["PostedDate"];
					}
					catch(Exception err)
					{
						string x = err.Message;
						m_TotalForThisInvoice = 0;
						m_TotalTaxForThisInvoice = 0;
						break;
					}
					// A row counts if either its transaction date or its posted date falls within
					// the period, matching the condition of the later UPDATE that links rows to
					// the invoice.
					if((transDate <= m_InvoiceToDate) || (datePosted <= m_InvoiceToDate))
					{
						numberSalesInvoice++;
						try
						{
							m_TotalForThisInvoice+= Convert.ToInt32(ds.Tables[0].Rows[i]["Total"].ToString());
							m_TotalTaxForThisInvoice+=Convert.ToInt32(ds.Tables[0].Rows[i]["Tax"].ToString());
						}
						catch(Exception err)
						{
							string x = err.Message;
							m_TotalForThisInvoice = 0;
							m_TotalTaxForThisInvoice = 0;
							break;
						}
					}
					// i advances here inside the for loop's body; after the loop it is stepped
					// back once so the for loop's own increment lands on the next member's first
					// row.
					i++;
					if(i>=count)
						break;
					try{forMemberID = Convert.ToInt32(ds.Tables[0].Rows[i]["MemberID"]);}
					catch(Exception err)
					{
						string x = err.Message;
						m_TotalForThisInvoice = 0;
						m_TotalTaxForThisInvoice = 0;
						break;
					}
				}
				// Each detail's Total already includes its tax, so subtracting the summed tax
				// leaves the pre-tax amount. Example: totals 1083 and 500 with taxes 83 and 0 give
				// 1583 - 83 = 1500 before tax and 83 tax. The decrement below then makes the outer
				// loop's i++ return to the row that ended the inner loop.
				m_TotalForThisInvoice = m_TotalForThisInvoice - m_TotalTaxForThisInvoice;
				//back up one record to recheck member id
				i--;
				// A member with no rows in the period gets no invoice, and its rows stay at
				// InvoiceID 0.
				if(numberSalesInvoice>0)
				{
					numberSalesInvoice = 0;
					//First check to see if this invoice is already inserted
					builder.Remove(0,builder.Length);
					builder.Append("Select * FROM Invoices WHERE MemberID = ");
					builder.Append(m_MemberID);
					builder.Append(" AND ToDate = ");
					builder.Append(m_InvoiceToDate);
					// An invoice already present for this member and end date stops a second one
					// being created; the member's unassigned rows are left as they are.
					DataSet exists = CSUtilities.GetDataSet("invoiceFound",builder.ToString());
					// Invoice Found, Send to next member
					if(exists != null && exists.Tables[0].Rows.Count>0)
						continue;
					//send invoices link
					if(deliveryMethod.CompareTo(CSConstants.NONE_STRING)!=0)
					{
						try
						{
							stringBuilderMemberID.Remove(0,stringBuilderMemberID.Length);
							stringBuilderMemberID.Append("Select * from MemberDetails Where MemberID = ");
							stringBuilderMemberID.Append(m_MemberID);
							deliveryMethodData = CSUtilities.GetDataSet("delivery method",stringBuilderMemberID.ToString());
							if(deliveryMethodData != null)
							{
								if(deliveryMethodData.Tables[0].Rows.Count>0)
								{
									isCurrentlyBilled = deliveryMethodData.Tables[0].Rows[0]["InvoiceDelivery"].ToString();
									if(isCurrentlyBilled.CompareTo(deliveryMethod)!=0)
										continue;
								}
							}
						}
						catch(Exception err)
						{
							string x = err.Message;
						}
					}


					//Set the final DueDate and LateDate for the finished invoice.
					SetPaymentDates();
					//Get the previous balance for the member in the loop
					if(SetPreviousBalance()==false)
						continue;
					//insert this invoice into the invoice table
					InsertThisInvoice();
					// InsertThisInvoice swallows its own errors, so this count goes up even when
					// the insert failed.
					invoicesCreated++;
					int invoiceID = 0;
					//get the invoice ID to update, with this latest invoice
					//it will always be the latest ID for this member
					builder.Remove(0,builder.Length);
					// The new invoice is found as the member's highest InvoiceID; if that value
					// cannot be read, the member's details are left unlinked.
					builder.Append("Select MAX (InvoiceID) as MaxID FROM Invoices WHERE MemberID = ");
					builder.Append(m_MemberID);
					DataSet maxIDData = CSUtilities.GetDataSet("ID",builder.ToString());
					if(maxIDData!=null)
					{
						try{invoiceID = Convert.ToInt32(maxIDData.Tables[0].Rows[0]["MaxID"].ToString());}
						catch(Exception err)
						{
							string x = err.Message;
							continue;
						}
					}

					builder.Remove(0,builder.Length);
					// Links only the rows that fall within this period and are still unassigned;
					// the dates match the summing test above.
					builder.Append("Update InvoiceDetails SET InvoiceID = ");
					builder.Append(invoiceID);
					builder.Append(" WHERE (TransactionDate <= ");
					builder.Append(m_InvoiceToDate);
					builder.Append(" OR PostedDate <= ");
					builder.Append(m_InvoiceToDate);
					builder.Append(") ");
					builder.Append(" AND MemberID = ");
					builder.Append(m_MemberID);
					builder.Append(" AND InvoiceID = 0");
					CSUtilities.IssueNonQuery(builder.ToString());

					//Deactivate all older invoices from becoming sent out in invoice printing
					builder.Remove(0,builder.Length);
					// Only the newest invoice per member stays active.
					builder.Append("Update Invoices Set ActiveInvoice = 0 WHERE InvoiceID < ");
					builder.Append(invoiceID);
					builder.Append(" AND MemberID = ");
					builder.Append(m_MemberID);
					CSUtilities.IssueNonQuery(builder.ToString());

					//Update the General Ledger with the current invoice when it was added
					builder.Remove(0,builder.Length);
					// Ledger payments on account (sales type 9) not yet tied to an invoice are
					// attached to this one.
					builder.Append("Update GeneralLedger SET InvoiceID = ");
					builder.Append(invoiceID);
					builder.Append(" WHERE MemberID = ");
					builder.Append(m_MemberID);
					builder.Append(" AND InvoiceID = 0 AND SalesTypeID = ");
					builder.Append(9);//payment on account
					CSUtilities.IssueNonQuery(builder.ToString());
				}
			}
			//Set the last time invoices were generated
			builder.Remove(0,builder.Length);
			// Records today as the last invoice run, even when no invoices were created.
			builder.Append("Update Maintenance set InvoicesPrintedUpdate = ");
			builder.Append(CSUtilities.GetDate(System.DateTime.Now));
			CSUtilities.IssueNonQuery(builder.ToString());
			return invoicesCreated;
		}

		/// <summary>
		/// Inserts one InvoiceDetails row from the current m_ fields with InvoiceID 0, then marks
		/// the given ledger entry posted on m_PostedDate. Callers must set m_Amount, m_Quantity,
		/// m_TotalAmount and m_MemberID first.
		/// </summary>
		private bool PostToInvoiceDetails(string generalLedgerID)
		{
			int responsibleMemberID = 0;
			// A null transaction date falls back to today's date in the same integer form.
			if(m_TransactionDate == null)
				m_TransactionDate = CSUtilities.GetDate(DateTime.Now).ToString();
			try
			{
				// The row is recorded under the member responsible for this member; if the ID
				// cannot be parsed, 0 is written.
				responsibleMemberID = Convert.ToInt32(m_MemberID);
				responsibleMemberID = CSUtilities.GetResponsibleMemberID(responsibleMemberID);
			}
			catch(Exception err)
			{
				string x = err.Message;
			}
			StringBuilder insertQuery = new StringBuilder(250,500);

			if(m_Description == null)
				m_Description = "UNKNOWN";
			// Doubling single quotes keeps the description a valid SQL string literal; the field
			// itself is changed, not a copy.
			m_Description = m_Description.Replace("'","''");
			insertQuery.Remove(0,insertQuery.Length);
			insertQuery.Append("INSERT INTO InvoiceDetails (InvoiceID,Description,Amount,Quantity,Total,Tax,TransactionDate,PostedDate,GeneralLedgerID,MemberID)");
			insertQuery.Append(" VALUES(");
			insertQuery.Append("0");
			insertQuery.Append(",'");
			insertQuery.Append(m_Description);
			insertQuery.Append("',");
			insertQuery.Append(m_Amount);
			insertQuery.Append(",");
			insertQuery.Append(m_Quantity);
			insertQuery.Append(",");
			insertQuery.Append(m_TotalAmount);
			insertQuery.Append(",");
			insertQuery.Append(m_TaxOnThisItem);
			insertQuery.Append(",");
			insertQuery.Append(m_TransactionDate);
			insertQuery.Append(",");
			// The PostedDate column gets m_Today, while the ledger's DatePosted below gets
			// m_PostedDate.
			insertQuery.Append(m_Today);
			insertQuery.Append(",");
			insertQuery.Append(generalLedgerID);
			insertQuery.Append(",");
			insertQuery.Append(responsibleMemberID);
			insertQuery.Append(")");
			CSUtilities.IssueNonQuery(insertQuery.ToString());
			insertQuery.Remove(0,insertQuery.Length);
			insertQuery.Append("Update GeneralLedger SET Posted = 1, DatePosted = ");
			insertQuery.Append(m_PostedDate);
			insertQuery.Append(" WHERE GeneralLedgerID = ");
			insertQuery.Append(generalLedgerID);
			CSUtilities.IssueNonQuery(insertQuery.ToString());
			// No path returns false, so the check in PostPayments never skips a row.
			return true;
		}

		/// <summary>
		/// Loads one ledger row by ID and copies its link table, linked ID and member into the
		/// fields, then refreshes the description and tax; with zero or several matching rows the
		/// fields keep their previous values.
		/// </summary>
		private void GetLedgerEntry(string GeneralLedgerID)
		{
			StringBuilder builder = new StringBuilder(250,500);
			builder.Append("Select * From GeneralLedger WHERE GeneralLedgerID = ");
			builder.Append(GeneralLedgerID);
			string postDate = "00000000";
			DataSet ds = CSUtilities.GetDataSet("GL",builder.ToString());
			int count = ds.Tables[0].Rows.Count;
			if(count == 1)
			{
				try
				{
					postDate = ds.Tables[0].Rows[0]["DateSold"].ToString();
					m_TableToLinkTo = Convert.ToInt32(ds.Tables[0].Rows[0]["TableToLinkTo"].ToString());
					m_LinkedTableID = Convert.ToInt32(ds.Tables[0].Rows[0]["LinkedTableID"]);
					m_MemberID = ds.Tables[0].Rows[0]["MemberID"].ToString();
					GetDescriptionOfSale();
				}
				catch(Exception err)
				{
					string x = err.Message;
				}
			}
		}

		/// <summary>
		/// Sets m_Description and, for taxable membership or inventory sales, m_TaxOnThisItem,
		/// based on m_TableToLinkTo and m_LinkedTableID. Any other table leaves the description as
		/// a single space.
		/// </summary>
		private void GetDescriptionOfSale()
		{
			m_Description = " ";
			m_TaxOnThisItem = 0;
			int taxRateID = 0;
			int count = 0;
			DataSet ds = null;
			StringBuilder builder = new StringBuilder(250,500);
			try
			{
				switch(m_TableToLinkTo)
				{
					// Each case uses the row only when exactly one record matches the linked ID.
					case 3://membership sale
						builder.Append("Select * from MembershipPlan Where PlanID = ");
						builder.Append(m_LinkedTableID);
						ds = CSUtilities.GetDataSet("table",builder.ToString());
						
						count = ds.Tables[0].Rows.Count;
						if(count == 1)
						{
							m_Description = ds.Tables[0].Rows[0]["Name"].ToString();
							taxRateID = Convert.ToInt32(ds.Tables[0].Rows[0]["TaxRateID"]);
							if(taxRateID>0)
							{
								AddTaxToTotalInvoice(taxRateID);
							}
						}
						break;
					case 6://fee
						builder.Remove(0,builder.Length);
						builder.Append("Select * from Fees Where FeeID = ");
						builder.Append(m_LinkedTableID);
						ds = CSUtilities.GetDataSet("table",builder.ToString());
						count = ds.Tables[0].Rows.Count;
						if(count == 1)
						{
							m_Description = ds.Tables[0].Rows[0]["Description"].ToString();
							taxRateID = 0;
						}
						break;
					case 5://inventory sale
						builder.Remove(0,builder.Length);
						builder.Append("Select * from InventoryItems WHERE ItemID = ");
						builder.Append(m_LinkedTableID);
						ds = CSUtilities.GetDataSet("table",builder.ToString());
						count = ds.Tables[0].Rows.Count;
						if(count == 1)
						{
							m_Description = ds.Tables[0].Rows[0]["Description"].ToString();
							taxRateID = Convert.ToInt32(ds.Tables[0].Rows[0]["TaxRateID"]);
							if(taxRateID>0)
							{
								AddTaxToTotalInvoice(taxRateID);
							}
						}
						break;
					case 10://locker
						builder.Remove(0,builder.Length);
						// Example result: the locker type's description followed by " # " and the
						// locker number.
						builder.Append("Select LockerNumber.*, LockerType.* FROM LockerNumber INNER JOIN LockerType ON LockerNumber.LockerTypeID = LockerType.LockerTypeID where lockernumber.lockernumberID = ");
						builder.Append(m_LinkedTableID);
						ds = CSUtilities.GetDataSet("table",builder.ToString());
						count = ds.Tables[0].Rows.Count;
						if(count == 1)
						{
							m_Description = ds.Tables[0].Rows[0]["Description"].ToString();
							m_Description += " # ";
							m_Description += ds.Tables[0].Rows[0]["LockerNumber"].ToString();
						}
						break;
					default:
						break;
				}
			}
			catch(Exception err)
			{
				string x = err.Message;
				// Any lookup or conversion error, including one raised in AddTaxToTotalInvoice,
				// leaves the description "ERROR".
				m_Description = "ERROR";
			}
		}
		/// <summary>
		/// Computes the tax on m_Amount using the rate stored for taxRateID; an unknown rate ID
		/// leaves the tax at 0.
		/// </summary>
		private void AddTaxToTotalInvoice(int taxRateID)
		{
			m_TaxOnThisItem = 0;
			string sqlString = "Select TaxRate FROM TaxRates WHERE TaxRateID = ";
			sqlString+=taxRateID.ToString();

			DataSet ds = CSUtilities.GetDataSet("taxRate",sqlString);
			if(ds != null)
			{
				if(ds.Tables[0].Rows.Count > 0)
				{
					//convert to int32, (this rate is represented : 825 = 8.25%, 1500 = 15.00%)
					long taxRate = (int)ds.Tables[0].Rows[0][0];
					int amount = 0;
					try
					{
						amount = Convert.ToInt32(m_Amount);
					}
					catch(Exception err)
					{
						string x = err.Message;
					}
					// Rounds half up after dividing by 100000. Example: rate 825 and amount 10000
					// give 8,250,000 + 50,000 = 8,300,000, which divided by 100000 is 83. An
					// unparsable m_Amount counts as 0, which gives 0.
					double taxAmt = taxRate*amount;
					taxAmt+=50000;
					taxAmt /=100000;
					try
					{
						// The cast truncates the already shifted value, so the +50000 rounds it to
						// the nearest whole cent.
						m_TaxOnThisItem = (int)taxAmt;
					}
					catch
					{
						m_TaxOnThisItem = (int)((taxRate*amount)+50000)/100000;
					}
				}
			}
		}

		/// <summary>
		/// Returns the member's billing day of month, never below 1: an unreadable BillingDOM gives
		/// 1, and a missing member, failed query or non-positive value falls back to
		/// CSGlobals.DefaultBillingDOM and then to 1.
		/// </summary>
		public static int GetBillingDOM(int currentMemberID)
		{
			
			int DOM = 0;
			StringBuilder query = new StringBuilder("Select * from MemberDetails where MemberID = ",250);
			query.Append(currentMemberID);
			try
			{
				DataSet ds = CSUtilities.GetDataSet("BDOM",query.ToString());
				
				if(ds != null)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						try
						{
							DOM = Convert.ToInt32(ds.Tables[0].Rows[0]["BillingDOM"].ToString());
						}
						catch(Exception err)
						{
							string x = err.Message;
							DOM = 1;
						}
					}
				}
			}
			catch(Exception err)
			{
				string x = err.Message;
				DOM = 0;
			}
			// A configured default of 0 or less still yields 1, so callers always get a usable
			// day.
			if(DOM <= 0)
			{
				DOM = CSGlobals.DefaultBillingDOM;
				if(DOM <= 0)
				{
					DOM = 1;//just in case
				}
			}
			return DOM;
		}



		// grab the late date and due date to put down on the invoice.
		private void SetPaymentDates()
		{

			// The end date is split into year, month and day so it can be turned into a DateTime.
			int curDay = 0, curMonth=curDay, curYear=curDay;
			curYear =m_InvoiceToDate/10000;
			curMonth =m_InvoiceToDate/100 % 100;
			curDay =m_InvoiceToDate % 100;

			// Terms without net days produce invoices with due and late dates of 0.
			if(m_NetDays == 0)
			{
				m_DueDate = 0;
				m_LateDate = 0;
			}
			else
			{
				// Days past a month's end are pulled back so the DateTime constructor accepts
				// them: 29 or later in February becomes 28, and 31 in a 30-day month becomes 30.
				if((curDay>=29) && (curMonth == 2))//handle leap year
					curDay = 28;
				if(curDay>30)
				{
					if(
						(curMonth==4)	||
						(curMonth==6)	||
						(curMonth==9)	||
						(curMonth==11)
						)
					{
						curDay = 30;
					}
				}
				// Example: end day 5 of month 3 with 30 net days gives a due date of day 4 of
				// month 4.
				DateTime thisday = new DateTime(curYear,curMonth,curDay);
				thisday = thisday.AddDays(m_NetDays);
				m_DueDate = CSUtilities.GetDate(thisday);
				if(m_LateDays == 0)
				{
					m_LateDate = m_DueDate;
				}
				else
				{
					DateTime lateday = new DateTime();
					// Grace days are counted from the due date. Example: the due date above plus
					// 10 grace days gives a late date of day 14 of month 4.
					lateday = thisday.AddDays(m_LateDays);
					m_LateDate = CSUtilities.GetDate(lateday);
				}
				// This customized billing takes all invoices one day 
				// before the billing cycle is done, then all payments
				// are due at the begining of next month.
				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENRONIA)
				{
					// For one customised customer setting, the late date becomes the first day of
					// the month after the period end, and the due date is pulled back to it if it
					// falls later.
					curMonth++;
					curDay = 1;
					if(curMonth>12)
					{
						curMonth = 1;
						curYear++;
					}
					DateTime newday = new DateTime(curYear,curMonth,curDay);
					m_LateDate = CSUtilities.GetDate(newday);
					if(m_DueDate > m_LateDate)
						m_DueDate = m_LateDate;
				}
			}
		}

		/// <summary>
		/// Loads the club's invoice terms from the first matching row; errors are swallowed.
		/// </summary>
		private void SetInvoiceTerms()
		{
			StringBuilder sqlString = new StringBuilder("Select * from InvoiceTerms where ClubID = ",64);
			sqlString.Append(CSGlobals.ClubID);
			
			try
			{
				DataSet ds = CSUtilities.GetDataSet("IT",sqlString.ToString());
				if(ds != null)
				{
					if(ds.Tables[0].Rows.Count > 0)
					{
						// The terms are zeroed before they are read, so a conversion error partway
						// through leaves the fields already read set and the rest at 0.
						m_DiscountDays = 0;
						m_DiscountPercent = 0;
						m_NetDays = 0;
						m_LateDays = 0;
						m_FinancePercent = 0;
						m_FinanceMinimum = 0;
						m_LateFeeID = 0;
						m_ReturnedCheckFeeID = 0;
						m_DiscountDays = Convert.ToInt32(ds.Tables[0].Rows[0]["DiscountDays"]);
						m_DiscountPercent = Convert.ToInt32(ds.Tables[0].Rows[0]["DiscountPercent"]);
						m_NetDays = Convert.ToInt32(ds.Tables[0].Rows[0]["NetDays"]);
						// The late-day count comes from the GraceDays column.
						m_LateDays = Convert.ToInt32(ds.Tables[0].Rows[0]["GraceDays"]);
						m_FinancePercent = Convert.ToInt32(ds.Tables[0].Rows[0]["FinancePercent"]);
						m_FinanceMinimum = Convert.ToInt32(ds.Tables[0].Rows[0]["FinanceMinimum"]);
						m_LateFeeID = Convert.ToInt32(ds.Tables[0].Rows[0]["LateFeeID"]);
						m_ReturnedCheckFeeID = Convert.ToInt32(ds.Tables[0].Rows[0]["ReturnedCheckFeeID"]);
					}
				}
			}
			catch(Exception err)
			{
				string x = err.Message;
			}
		}
		/// <summary>
		/// Inserts the invoice from the current fields as active, with no balance forwarded, a
		/// printed date of 0 and status 0; insert errors are swallowed.
		/// </summary>
		private void InsertThisInvoice()
		{
			StringBuilder query = new StringBuilder("INSERT INTO Invoices (MemberID,FromDate,ToDate,DueDate,LateDate,PreviousBalance,BalanceForwarded,ActiveInvoice,Total,Tax,GrandTotal,RemainingBalance,PrintedDate,CurrentStatus) VALUES(",512);
			query.Append(m_MemberID);
			query.Append(",");
			query.Append(m_InvoiceFromDate);
			query.Append(",");
			query.Append(m_InvoiceToDate);
			query.Append(",");
			query.Append(m_DueDate);
			query.Append(",");
			query.Append(m_LateDate);
			query.Append(",");
			query.Append(m_PreviousBalance);
			query.Append(",");
			query.Append("0");
			query.Append(",");
			query.Append("1");
			query.Append(",");
			query.Append(m_TotalForThisInvoice);
			query.Append(",");
			query.Append(m_TotalTaxForThisInvoice);
			// Grand total and remaining balance both start at pre-tax total plus tax, e.g. 1500 +
			// 83 = 1583.
			int grandTotal = m_TotalForThisInvoice + m_TotalTaxForThisInvoice;
			query.Append(",");
			query.Append(grandTotal);
			query.Append(",");
			query.Append(grandTotal);
			query.Append(",0,0)");
			try
			{
				CSUtilities.IssueNonQuery(query.ToString());
			}
			catch(Exception err)
			{
				string x = err.Message;
			}
		}
		/// <summary>
		/// Sums RemainingBalance over every invoice of the member with a non-zero balance; it runs
		/// before the new invoice is inserted, so that invoice is not counted.
		/// </summary>
		private bool SetPreviousBalance()
		{
			m_PreviousBalance = 0;
			StringBuilder sqlString = new StringBuilder("Select * FROM Invoices WHERE RemainingBalance <> 0 AND MemberID = ",124);
			sqlString.Append(m_MemberID);
			DataSet ds = CSUtilities.GetDataSet("PB",sqlString.ToString());
			if(ds != null)
			{
				if(ds.Tables[0].Rows.Count > 0)
				{
					try
					{
						for(int i = 0;i<ds.Tables[0].Rows.Count;i++)
						{
							// A balance that cannot be read returns false, and CreateInvoices
							// skips the member without inserting an invoice.
							m_PreviousBalance += Convert.ToInt32(ds.Tables[0].Rows[i]["RemainingBalance"].ToString());
						}
					}
					catch(Exception err)
					{
						string x = err.Message;
						return false;
					}
				}
			}

			return true;
		}
		//This will post cash/check payments
		public int AcceptPayment(int memberID,int amount)
		{
			// Posts a cash or check payment, applies it to the responsible member's open invoices
			// and records it in InvoiceDetails; returns the posted transaction's ID.
			int transactionID = 0;
			SalesTransaction st = SalesTransaction.GetInstance();
			st.MemberID = memberID;
			st.AmountToPost = amount;
			st.Quantity = 1;
			// Sales type 9 marks a payment on account, the type CreateInvoices later attaches to
			// the next invoice.
			st.TypeOfSale = 9;//payment on account
			st.ItemDescription = "Invoice Payment";
			st.PostToLedger();

			
			// Amounts are written negative so that payments reduce the sums built from
			// InvoiceDetails.
			m_Description = "Payment Received";
			m_Amount = "-"+amount;
			m_Quantity = "1";
			m_TotalAmount = "-"+amount;
			m_TransactionDate = m_PostedDate.ToString();
			m_MemberID = memberID.ToString();

			//Deduct amount from the current invoices
			int remainder = DeductFromInvoices(amount);
			int currentAmountOwed = GetCurrentAmountOwed(memberID);
			// Example: paying 5000 against open balances of 3000 leaves a remainder of 2000, so
			// this row records -3000 as received and a second row below records -2000 on account.
			// If nothing was applied, the whole amount becomes a single "Payment posted" row; if
			// all was applied, a single "Payment Received" row is written, which CreateInvoices
			// leaves off later invoices.
			if(remainder == amount)
			{
				m_Description = "Payment posted";
				remainder = 0;
			}
			else if(remainder > 0)
			{
				int paidAmountOnAccount = amount - remainder;
				m_Amount = "-"+paidAmountOnAccount;
				m_TotalAmount = m_Amount;
			}
			else
			{
				remainder = 0;
			}

			// The detail rows are linked to the ledger entry just created, so the ledger posting
			// must come first.
			PostToInvoiceDetails(st.GeneralLedgerID.ToString());
			st.QuantityOfThisItem = 1;
			st.AmountOfThisItem = amount;
			st.ItemDescription = "Invoice Payment";
			st.PostTransaction();
			st.PostPaymentMethods();
			transactionID = st.TransactionID;

			// Only a partly applied payment writes this second row, under the same ledger entry.
			if(remainder > 0)
			{
				m_Description = "Payment on account";
				m_Amount = "-"+remainder;
				m_TotalAmount = m_Amount;
				m_Quantity = "1";
				m_TransactionDate = m_PostedDate.ToString();
				m_MemberID = memberID.ToString();
				PostToInvoiceDetails(st.GeneralLedgerID.ToString());
			}

			return transactionID;
		}
		/// <summary>
		/// Posts a credit memo (type 7) or debit memo (type 13) as an invoiced fee adjustment, then
		/// adds a matching InvoiceDetails row.
		/// </summary>
		public void AcceptAdjustment(int memberID,int amount,int type)
		{
			SalesTransaction st = SalesTransaction.GetInstance();
			st.Init();
			st.MemberID = memberID;
			st.AmountToPost = amount;
			st.PaymentMethod = 4;
			st.TableToLinkTo = 6;//6 = fee
			st.Quantity = 1;
			st.TypeOfSale = type;
			st.SaleID = m_LinkedTableID;
			st.PostToLedger();

			// A credit memo is written negative and flagged as a refund; its description is
			// whatever m_Description already holds, usually from the Description property.
			if(type == 7)//Credit memo
			{
				m_Amount = "-"+amount.ToString();
				m_TotalAmount = "-"+amount.ToString();
				st.IsRefund = true;
			}
			else if(type == 13)//Debit memo
			{
				// A debit memo takes its description from the fee whose ID came through SaleID,
				// and stays positive.
				m_TableToLinkTo = 6;//fee
				GetDescriptionOfSale();
				m_Amount = amount.ToString();
				m_TotalAmount = amount.ToString();
				st.IsRefund = false;
			}
			st.QuantityOfThisItem = 1;
			st.AmountOfThisItem = amount;//cents
			st.ItemDescription = m_Description;
			st.PostTransaction();
			st.OnAccountAmount = amount;
			st.PostPaymentMethods();

			// For any type other than 7 or 13, the amount and description fields keep the values
			// they held before this call.
			m_Quantity = "1";
			m_TransactionDate = m_PostedDate.ToString();
			m_MemberID = memberID.ToString();
			PostToInvoiceDetails(st.GeneralLedgerID.ToString());
			st.Init();
		}
		/// <summary>
		/// Applies a payment to the responsible member's invoices that have a positive remaining
		/// balance, oldest InvoiceID first, and returns the part of the payment left over.
		/// </summary>
		private int DeductFromInvoices(int amountPaid)
		{
			int balance = 0;
			DataSet invoices = null;
			string invoiceID = "0";
			int responsibleMemberID = 0;
			// If the member ID cannot be parsed, no invoices are loaded and the full amount is
			// returned unapplied.
			StringBuilder query = new StringBuilder("Select * From Invoices WHERE RemainingBalance > 0 AND MemberID = ",250);
			try
			{
				responsibleMemberID = Convert.ToInt32(m_MemberID);
				responsibleMemberID = CSUtilities.GetResponsibleMemberID(responsibleMemberID);
				query.Append(responsibleMemberID);
				query.Append(" ORDER BY InvoiceID");
				invoices = CSUtilities.GetDataSet("invoices",query.ToString());
			}
			catch(Exception err)
			{
				string x = err.Message;
			}
			if(invoices != null)
			{
				int numInvoices = invoices.Tables[0].Rows.Count;
				for(int i = 0;i<numInvoices;i++)
				{
					try
					{
						balance = Convert.ToInt32(invoices.Tables[0].Rows[i]["RemainingBalance"].ToString());
						invoiceID = invoices.Tables[0].Rows[i]["InvoiceID"].ToString();
						if(balance != 0)
						{
							// Example: a payment of 5000 against balances 3000 and 4000 pays off
							// the first (5000 - 3000 = 2000 left) and reduces the second to 2000,
							// returning 0.
							if(balance>amountPaid)
							{
								balance = balance - amountPaid;
								amountPaid = 0;
							}
							else
							{
								amountPaid = amountPaid - balance;
								balance = 0;
							}
							query.Remove(0,query.Length);
							query.Append("Update Invoices SET RemainingBalance = ");
							query.Append(balance);
							// A fully paid invoice also gets today's date in PrintedDate.
							if(balance == 0)
							{
								query.Append(",PrintedDate = ");
								query.Append(CSUtilities.GetDate(System.DateTime.Now));
							}
							query.Append(" WHERE InvoiceID = ");
							query.Append(invoiceID);
							CSUtilities.IssueNonQuery(query.ToString());
						}
					}
					catch(Exception err)
					{
						string x = err.Message;
					}
					//no more payment to apply
					if(amountPaid <= 0)
						break;
				}
			}
			// The loop stops as soon as the payment is used up; errors on a single invoice skip it
			// without stopping the loop.
			return amountPaid;
		}
		/// <summary>
		/// Gets the total the member currently owes.
		/// </summary>
		/// <param name="memberID">The member ID to check what is owed.</param>
		/// <returns>The amount the member must pay (in cents). Returns 0 if nothing.</returns>
		public int GetCurrentAmountOwed(int memberID)
		{
			int total = 0;
			int currentLineItemAmount = 0;
			int numRecords = 0;
			try
			{
				// Sums Total over every detail row of the member, invoiced or not, so negative
				// payment rows lower the result and positive reversal rows raise it.
				StringBuilder queryConstructor = new StringBuilder("Select Total FROM InvoiceDetails WHERE MemberID = ",124);
				queryConstructor.Append(memberID);
				DataSet result = CSUtilities.GetDataSet("invoiceDetails",queryConstructor.ToString());
				if(result != null)
				{
					numRecords = result.Tables[0].Rows.Count;
					try
					{
						for(int i = 0;i<numRecords;i++)
						{
							currentLineItemAmount = Convert.ToInt32(result.Tables[0].Rows[i][0]);
							total += currentLineItemAmount;
						}
					}
					catch(Exception err)
					{
						string x = err.Message;
						// One unreadable row makes the whole result 0, not a partial sum.
						total = 0;
					}
				}
			}
			catch(Exception err)
			{
				string x = err.Message;
				total = 0;
			}

			return total;
		}
		/// <summary>
		/// Returns the member's CreditLimit; a missing member or a value that is not an int gives
		/// 0.
		/// </summary>
		public int GetMembersCreditLimit(int memberID)
		{
			int creditLimit = 0;
			StringBuilder sqlString = new StringBuilder();
			sqlString.Append("Select CreditLimit From MemberDetails WHERE MemberID = ");
			sqlString.Append(memberID);
			DataSet creditLimitDataSet = CSUtilities.GetDataSet("credit limit",sqlString.ToString());
			if(creditLimitDataSet != null && creditLimitDataSet.Tables[0].Rows.Count>0)
			{
				try
				{
					creditLimit = (int)creditLimitDataSet.Tables[0].Rows[0][0];
				}
				catch(Exception err)
				{
					string x = err.Message;
				}
			}
			return creditLimit;
		}
		/// <summary>
		/// Reverses a payment: posts a ledger entry of sale type 16 linked to the payment-method
		/// table and adds a positive InvoiceDetails row that cancels the earlier negative payment
		/// row.
		/// </summary>
		public void ReversePayment(int memberID,int amount)
		{
			// negative amount payment
			m_TableToLinkTo = 11;//11 = Payment Method Table
			SalesTransaction st = SalesTransaction.GetInstance();
			st.Init();
			st.MemberID = memberID;
			// The ledger entry and detail row carry the positive amount, while the on-account
			// amount below is its negative, e.g. a reversal of 5000 posts 5000 and sets -5000 on
			// account.
			st.AmountToPost = amount;
			st.AmountOfThisItem = amount;
			st.Quantity = 1;
			st.TypeOfSale = 16;//payment reversal
			st.ItemDescription = "Reversed Payment";
			st.SaleID = m_LinkedTableID;
			st.TableToLinkTo = m_TableToLinkTo;
			st.PostToLedger();

			
			m_MemberID = memberID.ToString();
			m_Description = "Reversed Payment";
			m_Amount = amount.ToString();
			m_Quantity = "1";
			m_TotalAmount = m_Amount;
			// The transaction date and tax written here are whatever those fields still hold from
			// earlier calls, with the date falling back to today if it is null.
			PostToInvoiceDetails(st.GeneralLedgerID.ToString());
			st.OnAccountAmount = amount*-1;
			st.PostTransaction();
			st.PostPaymentMethods();

			st.Init();
		}
	}
}
