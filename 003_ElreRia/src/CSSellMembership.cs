/*
 * Posts a membership sale's scheduled installments as rows in AccountsReceivable and opens the
 * refund dialog for an existing membership. Callers fill shared static fields through the setters,
 * ideally after InitVariables, and then call PostMembershipPayments. That method works out the
 * due-date spacing from the frequency code and gets a first billing date from CSProrate. For
 * renewals, GetCurrentLastPayment supplies the latest existing due date, and the schedule
 * continues from there. Each installment and any final odd payment becomes one INSERT that carries
 * IDs from the SalesTransaction singleton.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace ElreRia
{
	public class CSSellMembership
	{		
		/// <summary>
		/// Static fields hold one sale at a time for the whole process, so a second sale overwrites
		/// these values until PostMembershipPayments runs.
		/// </summary>
		static private int m_PaymentPlanID;
		static private int m_MembershipPlanID;
		static private int m_MemberID;
		static private int initiationFee;
		static private int m_LastPayment; 
		static private int m_PaymentAmount;
		static private int guestPasses;
		static private bool renewal;
		static private int renewalFee;
		static private int _RenewalTransactionID;
		static private int m_QuantityOfPayments;
		static private string m_FrequencyOfPayments;
        static private bool m_IsLifeTime;
		static private bool m_StartPaymentsNow;
		
		public CSSellMembership()
		{
			
		}
		
		static public int PaymentPlanID {set{m_PaymentPlanID = value;}}
		static public int MembershipPlanID {set{m_MembershipPlanID = value;}}
		static public int MemberID
		{
			get {return m_MemberID;}
			set{m_MemberID = value;}
		}
		static public int InitiationFee {set{initiationFee = value;}}
		static public int LastPayment 
		{
			get {return m_LastPayment;}
			set {m_LastPayment = value;}
		}
		static public int PaymentAmount
		{
			get {return m_PaymentAmount;}
			set {m_PaymentAmount = value;}
		}
		static public int GuestPasses {set{guestPasses = value;}}
		static public bool isRenewal {get {return renewal;}set{renewal = value;}}
		static public int RenewalFee {set{renewalFee = value;}}
		static public int RenewalTransactionID {set{_RenewalTransactionID = value;}}
		static public int QuantityOfPayments
		{
			get {return m_QuantityOfPayments;}
			set {m_QuantityOfPayments = value;}
		}
		static public string FrequencyOfPayments
		{
			get {return m_FrequencyOfPayments;}
			set {m_FrequencyOfPayments = value;}
		}

        static public bool IsLifeTime {set{m_IsLifeTime = value;}}
		static public bool StartPaymentsNow {set{m_StartPaymentsNow = value;}}

		/// <summary>
		/// Clears only part of the state: LastPayment, PaymentAmount, FrequencyOfPayments,
		/// RenewalTransactionID and StartPaymentsNow keep their old values, so callers must set
		/// those for every sale.
		/// </summary>
		static public void InitVariables()
		{
			m_MemberID = 0;
			m_PaymentPlanID = 0;
			renewalFee = 0;
			m_MembershipPlanID = 0;
			guestPasses = 0;
			initiationFee = 0;
			renewal = false;
			m_QuantityOfPayments = 0;	
			m_IsLifeTime = false;
		}

		static public void PostMembershipPayments()
		{

            // A plan whose Duration column is "L" counts as lifetime even when the caller did not
            // set IsLifeTime. Any exception during the lookup is swallowed and leaves the flag
            // false.
            if (!m_IsLifeTime)
            {
                try
                {
                    DataSet ds = CSUtilities.GetDataSet("lifetime", "Select * from MembershipPlan Where PlanID = " + m_MembershipPlanID.ToString());

                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        string checkString = ds.Tables[0].Rows[0]["Duration"].ToString();
                        if (checkString == "L")
                            m_IsLifeTime = true;
                    }
                }
                catch (Exception)
                {
                }
            }
			// The singleton supplies the GeneralLedgerID, TransactionID and SaleID written into
			// every row below.
			SalesTransaction tranny = SalesTransaction.GetInstance();
			
			StringBuilder stBuild = new StringBuilder();

			// The defaults below cover monthly billing, which is also used for any unrecognized
			// code: one month apart, frequency code 3, and the caller's payment count.
			int dateDueFirstPayment = 0;
			int frequency = 3;
			int numberOfPayments = m_QuantityOfPayments;
			int dueDateInterval = 1;
			string calcType = "M";

			// Each branch sets the day or month step, the frequency code passed to CSProrate, and
			// the unit for calcType. For lifetime plans it also replaces the payment count, for
			// example 52 rows for weekly. A monthly lifetime plan keeps m_QuantityOfPayments.
			if (m_FrequencyOfPayments == "D")
			{
				dueDateInterval = 1;
				frequency = 1;
                calcType = "D";
				if(m_IsLifeTime)
					numberOfPayments = 365;
			}
			else if(m_FrequencyOfPayments == "W")
			{
				dueDateInterval = 7;
				frequency = 2;
                calcType = "D";
				if(m_IsLifeTime)
					numberOfPayments = 52;
			}
			else if(m_FrequencyOfPayments == "Q")
			{
				dueDateInterval = 3;
				frequency = 4;
                calcType = "M";
				if(m_IsLifeTime)
					numberOfPayments = 4;
			}
			else if(m_FrequencyOfPayments == "S")
			{
				dueDateInterval = 6;
				frequency = 5;
                calcType = "M";
				if(m_IsLifeTime)
					numberOfPayments = 2;
			}
			else if(m_FrequencyOfPayments == "Y")
			{
				dueDateInterval = 12;
				frequency = 6;
                calcType = "M";
				if(m_IsLifeTime)
					numberOfPayments = 1;
			}

            CSProrate p = new CSProrate();

            // originalDay remembers the billing day, capped at 30, so that later month steps
            // through February can return to it.
            DateTime dt = p.CalculateFirstBillingDate(SalesTransaction.GetInstance().ProrateFirstPayment, frequency, m_MemberID);            
			int originalDay = dt.Day;
			if (originalDay > 30)
				originalDay = 30;
            if (renewal)
            {
                // A return of 0 means no earlier receivable was found, and the schedule then
                // starts from the CSProrate date. Otherwise the schedule continues one interval
                // after the member's current last due date.
                dateDueFirstPayment = GetCurrentLastPayment();
                if (dateDueFirstPayment != 0)
                    dt = CSUtilities.MakeDateFromInt(dateDueFirstPayment);
                // calcType is only ever "D" or "M" here, so weekly renewals take the "D" branch
                // (+dueDateInterval days, 7) and quarterly, semiannual and yearly renewals take the
                // monthly branch, adding dueDateInterval months (3, 6 or 12).
                if (calcType == "D")
                {
                    dt = dt.AddDays(dueDateInterval);
                }
                else if (calcType == "W")
                {
                    dt = dt.AddDays(7);
                }
                else if(calcType == "Q")
                {
                    dt = dt.AddMonths(3);
                }
                else if(calcType == "S")
                {
                    dt = dt.AddMonths(6);
                }
                else if(calcType == "Y")
                {
                    dt = dt.AddYears(1);
                }
                else  // for monthly
                {
                    dt = dt.AddMonths(dueDateInterval);
                }
            }

            // Writes one receivable row per remaining payment, then moves dt on by one interval
            // for the next row.
            while (numberOfPayments > 0)
            {
                numberOfPayments--;

                dateDueFirstPayment = CSUtilities.GetDate(dt);

                // The builder is reused, so it is emptied before each statement.
                stBuild.Remove(0, stBuild.Length);

                // Values in column order: member, ledger, transaction, amount, due date, payment
                // method (12 for the customized club, otherwise 0), invoice 0, lifetime flag,
                // sales type 1, TableToLinkTo 3, SaleID as LinkedTableID, tax 1, payment plan,
                // club.
                stBuild.Append("INSERT INTO AccountsReceivable (MemberID,GeneralLedgerID,TransactionID,Amount,DueDate,PaymentMethodID,InvoiceID,Lifetime,SalesTypeID,TableToLinkTo,LinkedTableID,Tax,PaymentOptionsID,ClubID) VALUES( ");
                stBuild.Append(m_MemberID);
                stBuild.Append(",");
                stBuild.Append(tranny.GeneralLedgerID);
                stBuild.Append(",");
                // A renewal with a positive RenewalTransactionID is booked against that
                // transaction instead of the current sale's.
                if (renewal && _RenewalTransactionID > 0)
                    stBuild.Append(_RenewalTransactionID);
                else
                    stBuild.Append(tranny.TransactionID);
                stBuild.Append(",");
                stBuild.Append(m_PaymentAmount);
                stBuild.Append(",");
                stBuild.Append(dateDueFirstPayment);
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CLUB_FITNESS_NY)
                    stBuild.Append(",12,0");
                else
                    stBuild.Append(",0,0");
                if (m_IsLifeTime)
                {
                    stBuild.Append(",1,");
                }
                else
                {
                    stBuild.Append(",0,");
                }
                stBuild.Append(1);
                stBuild.Append(",");
                stBuild.Append(3);
                stBuild.Append(",");
                stBuild.Append(tranny.SaleID);
                stBuild.Append(",1,");
                stBuild.Append(m_PaymentPlanID);
                stBuild.Append(",");
                stBuild.Append(CSGlobals.ClubID);
                stBuild.Append(")");

                CSUtilities.IssueNonQuery(stBuild.ToString());                

                if (calcType == "D" || calcType == "W")
                {
                    dt = dt.AddDays(dueDateInterval);
                }
                else
                {
                    // Stepping by months from a February 28th or 29th would otherwise stay on that
                    // short day. For example, with originalDay 30, Feb 28 plus one month gives Mar
                    // 28, and the remainder of 2 moves it to Mar 30.
                    if (dt.Month == 2 && dt.Day >= 28 && originalDay > 28)
                    {
                        dt = dt.AddMonths(dueDateInterval);
                        int remainder = originalDay - dt.Day;
                        dt = dt.AddDays(remainder);
                    }
                    else
                    {
                        dt = dt.AddMonths(dueDateInterval);
                    }
                }
            }

			// A positive LastPayment adds one more row of that amount, due one interval after the
			// last regular installment. It always uses the current TransactionID and is not marked
			// as lifetime.
			if(m_LastPayment > 0)
			{
                dateDueFirstPayment = CSUtilities.GetDate(dt);

				stBuild.Remove(0,stBuild.Length);

				stBuild.Append("INSERT INTO AccountsReceivable (MemberID,GeneralLedgerID,TransactionID,Amount,DueDate,PaymentMethodID,InvoiceID,Lifetime,SalesTypeID,TableToLinkTo,LinkedTableID,Tax,PaymentOptionsID,ClubID) VALUES( ");
                stBuild.Append(m_MemberID);
                stBuild.Append(",");
                stBuild.Append(tranny.GeneralLedgerID);
                stBuild.Append(",");
                stBuild.Append(tranny.TransactionID);
                stBuild.Append(",");
                stBuild.Append(m_LastPayment);
                stBuild.Append(",");
                stBuild.Append(dateDueFirstPayment);
                stBuild.Append(",");
                stBuild.Append("0,0");
                stBuild.Append(",false,");
                stBuild.Append(1);
                stBuild.Append(",");
                stBuild.Append(3);
                stBuild.Append(",");
                stBuild.Append(tranny.SaleID);
                stBuild.Append(",1,");
                stBuild.Append(m_PaymentPlanID);
                stBuild.Append(",");
                stBuild.Append(CSGlobals.ClubID);
                stBuild.Append(")");

				CSUtilities.IssueNonQuery( stBuild.ToString());
			}

			// The accounting screen is updated for the responsible member only when the caller
			// asked for installments or a final payment.
			if(m_QuantityOfPayments > 0 || m_LastPayment > 0)
			{
                CSGlobals.AccountingScreen.AddToList(CSUtilities.GetResponsibleMemberID(m_MemberID));
			}
		}

		/// <summary>
		/// Returns, in the integer date form made by CSUtilities.GetDate, the latest due date of
		/// this member's receivables for the plan, moved to the member's billing day. Rows with
		/// PaymentMethodID 8 are ignored. It returns 0 when nothing is found.
		/// </summary>
		static private int GetCurrentLastPayment()
		{
			int Today = CSUtilities.GetDate(DateTime.Now);
			int currentLastPayment = 0;
			int DOM = 0;
			int curMonth = 0;
			int curYear = 0;
			int maxValue = 0;
			StringBuilder stb = new StringBuilder("Select MAX(DueDate) FROM AccountsReceivable WHERE MemberID = ");

			stb.Append(m_MemberID);
			stb.Append(" AND LinkedTableID = ");
			stb.Append(m_MembershipPlanID);
			stb.Append(" AND TableToLinkTo = ");
			stb.Append(3);
            stb.Append(" AND PaymentMethodID <> 8");

			DataSet ds = CSUtilities.GetDataSet("findpayment",stb.ToString());
		
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				try
				{
					// MAX over no rows yields a database null, so the cast throws and maxValue
					// stays 0, which leads to the early return.
					maxValue = (int)ds.Tables[0].Rows[0][0];
				}
				catch(Exception)
				{}
			}

			// A due date still in the future keeps its own month.
			if(maxValue > Today)
			{
				DateTime dt = CSUtilities.MakeDateFromInt(maxValue);
				DOM = CSBilling.GetBillingDOM(m_MemberID);
				curMonth = dt.Month;
				curYear = dt.Year;
			}
			else if( maxValue > 0)
			{
				DateTime dt = CSUtilities.MakeDateFromInt(maxValue);
				DOM = CSBilling.GetBillingDOM(m_MemberID);

				// A past due date is moved forward a month at a time while the next step would
				// still fall before today. For example, Jan 15 with today Apr 10 stops at Mar 15.
				while(dt.AddMonths(1) < DateTime.Today)
				{
					dt = dt.AddMonths(1);
					maxValue = CSUtilities.GetDate(dt);
				}
				
				curMonth = dt.Month;
				curYear = dt.Year;
			}
			else
			{
				return 0;
			}

			// The billing day is capped at 30. February is clamped to 29 in years divisible by 4
			// and to 28 otherwise, so the DateTime constructor gets a valid day. For example, DOM
			// 31 in March gives Mar 30.
			if(DOM > 30)
				DOM = 30;
			if(curMonth == 2 && DOM > 28)
			{
				if((curYear % 4) == 0)
					DOM = 29;
				else
					DOM = 28;
			}

			DateTime date = new DateTime(curYear,curMonth,DOM);

			currentLastPayment = CSUtilities.GetDate(date);

			return currentLastPayment;
		}

		/// <summary>
		/// Resets the sales transaction, then finds the membership and its ledger row and opens the
		/// refund form modally with that ledger row's ID.
		/// </summary>
		public void GiveRefund(int membershipID)
		{
			SalesTransaction.GetInstance().Init();
			int memberID,planID,joinDate,paymentPlanID,dateSold,transID;
			StringBuilder stBuild = new StringBuilder(150, 250);
			StringBuilder stBuild2 = new StringBuilder(200, 300);
			StringBuilder stBuilds = new StringBuilder(150, 250);
			StringBuilder stBuild3 = new StringBuilder(200, 300);

			stBuild.Append("SELECT * FROM Memberships WHERE MembershipID = ");
			stBuild.Append(membershipID);

			DataSet membershipDS = CSUtilities.GetDataSet("membership",stBuild.ToString());

			if (membershipDS != null && membershipDS.Tables[0].Rows.Count > 0)
			{
				memberID = (int)membershipDS.Tables[0].Rows[0]["MemberID"];
				planID =  (int)membershipDS.Tables[0].Rows[0]["PlanID"];
				joinDate = (int)membershipDS.Tables[0].Rows[0]["JoinDate"];
				paymentPlanID =  (int)membershipDS.Tables[0].Rows[0]["PaymentPlanID"];
				transID = 0;

				// A missing or null TransactionID leaves transID at 0, which switches the ledger
				// lookup to the member, plan and join-date match.
				try
				{
					transID = (int)membershipDS.Tables[0].Rows[0]["TransactionID"];
				}
				catch(Exception excp)
				{
					string message = excp.Message;
				}
			
				if(transID == 0)
				{
					stBuild2.Append("SELECT * FROM GeneralLedger WHERE MemberID = ");
					stBuild2.Append(memberID);
					stBuild2.Append(" AND TableToLinkTo = ");
					stBuild2.Append(3);
					stBuild2.Append(" AND LinkedTableID = ");
					stBuild2.Append(planID);
					stBuild2.Append(" AND DateSold = ");
					stBuild2.Append(joinDate);
				}
				else
				{
					stBuild2.Append("Select * FROM GeneralLedger WHERE TransactionID = ");
					stBuild2.Append(transID);
				}

				DataSet ledgerDS = CSUtilities.GetDataSet("generalLedger",stBuild2.ToString());
				

				if(ledgerDS != null && ledgerDS.Tables[0].Rows.Count > 0)
				{
					// Despite its name, dateSold holds the GeneralLedgerID that is passed to
					// frmRefund.
					dateSold = (int)ledgerDS.Tables[0].Rows[0]["GeneralLedgerID"];

					// These singleton fields are set before the dialog opens, so the refund works
					// against this membership's plan and member.
					SalesTransaction.GetInstance().TableToLinkTo = 3;
					SalesTransaction.GetInstance().SaleID = planID;
					SalesTransaction.GetInstance().MemberID = memberID;

					frmRefund frmRef = new frmRefund(dateSold,membershipID,planID);
					frmRef.ShowDialog();
				}
			}
		}
	}
}
