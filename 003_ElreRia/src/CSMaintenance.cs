/*
 * Runs a start-up maintenance pass over the club database. RunMaintenance is the entry point: it
 * decodes a bit mask to pick the optional jobs, and it always runs a fixed set of jobs once the
 * Maintenance row checks pass: visit totals, netting negative invoice balances, guest pass expiry
 * and limited-visit counts, plus open invoice flags when that status is active. Most jobs read
 * rows through CSUtilities.GetDataSet, build SQL text with StringBuilder and write back through
 * CSUtilities.IssueNonQuery. Failures are reported in message boxes in Spanish or English, chosen
 * by CSGlobals.ClubRegion. DoCheckinStatusUpdate rebuilds CheckinResults for one member, or for
 * all when given 0, by clearing it and then running birthday, membership, message, age, overdue
 * invoice and inactive status steps in that order. The two fields hold the last-run date and
 * today's integer date, and GetLastUpdate overwrites the first whenever it is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
    public class CSMaintenance
    {
        /// <summary>
        /// Integer date of the last recorded update. RunMaintenance fills it from the Maintenance
        /// row, and GetLastUpdate replaces it with whatever date its own query reads before turning
        /// that into a day count, so its value depends on which of the two ran last.
        /// </summary>
        private int m_DateLastRunUpdate = 0;

        /// <summary>
        /// Today's integer date, taken once near the start of RunMaintenance and written as
        /// BatchDate into the BatchProcessingActions rows that method inserts; it stays 0 until
        /// RunMaintenance has run on this instance.
        /// </summary>
        private int _Today = 0;
        public CSMaintenance()
        {
           
        }

        /// <summary>
        /// WhichOne is a bit mask tested against the CSConstants.MAINTENANCE_* flags; a mask of 0
        /// still runs the unconditional jobs. The splash form is hidden around steps that may show
        /// dialogs and shown and repainted afterwards, so it must stay a live form for the whole
        /// call.
        /// </summary>
        public void RunMaintenance(long WhichOne, SplashScreen splashScreen)
        {
            //Applications cannot run across session id's.  If the maintenance is being run in a session other
            //than 0, then there is only one version of the app running, and therefore no conflicts.
            try
            {
                //Create the process name
                string currentProccessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                //Find out if there are more than one running
                System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(currentProccessName);
                // A second process with this executable name means another copy of the application
                // is running, so this copy returns before touching the database; any failure while
                // listing processes is swallowed and maintenance goes ahead.
                if (p.Length > 1)
                    return;
            }
            catch (Exception)
            {
            }            
            
            // Declared outside the try so the finally block can dispose whichever Maintenance
            // result set was last assigned, including the one re-read after the insert below.
            DataSet getSet = null;



            // Taken once before any job runs, so every batch action row written during this pass
            // carries the same date even if the pass crosses midnight.
            _Today = CSUtilities.GetDate(DateTime.Now);
            
            try
            {
                string selectString = "Select * from Maintenance WHERE ClubID = " +
                                       CSGlobals.ClubID.ToString();
                
                // The query filters Maintenance by ClubID, and only row 0 is read below. A null
                // result means the query itself failed; after the message the whole pass stops,
                // including the unconditional jobs.
                getSet = CSUtilities.GetDataSet("Maintenance", selectString);
                if (getSet == null)
                {
                    //Could not access the database file.
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show("Ha ocurrido un error obteniendo información de la base de datos", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);

                    }
                    else
                    {
                        MessageBox.Show("Error querying database", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                    return;
                }
                // The backup runs only after the Maintenance query has succeeded and before any
                // job below changes data; only DBMS values 1 and 5 take a backup, and the splash
                // form is out of the way while it runs.
                splashScreen.Hide();
                if(CSGlobals.DBMS == 1 || CSGlobals.DBMS == 5)
                   CSUtilities.BackupDatabase();
                splashScreen.Show();
                splashScreen.Refresh();

                // A club with no Maintenance row gets one with every update column set to 0, and
                // the query is repeated so the rest of the method reads that new row instead of
                // the empty result.
                if(getSet.Tables[0].Rows.Count == 0)
                {
                    StringBuilder insertCommand = new StringBuilder();
                    insertCommand.Append("Insert Into Maintenance (ClubID,LastUpdateUpdate,MembershipExpiresUpdate,VisitsRemainingUpdate,CheckinStatusUpdate,InvoicesPrintedUpdate) Values(");
                    insertCommand.Append(CSGlobals.ClubID);
                    insertCommand.Append(",0,0,0,0,0)");
                    CSUtilities.IssueNonQuery(insertCommand.ToString());
                    getSet = CSUtilities.GetDataSet("Maintenance", selectString);
                }
                // Still having no row after the insert means the insert did not take effect; the
                // user is told to report error 345 and the pass stops here, before any job runs.
                if(getSet.Tables[0].Rows.Count == 0)
                {
                    string errorMessage;
                    string caption;
                    splashScreen.Hide();
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        errorMessage = "Se ha detectado un problema con la aplicación ElreRia\n";
                        errorMessage += "Por favor contacte ElreRia y reporte que ha ocurrido un error con código 345";
                        caption = "PROBLEMA CON LA BASE DE DATOS";
                    }
                    else
                    {
                        errorMessage = "There is a problem with your ElreRia software\n";
                        errorMessage += "Please contact ElreRia and tell them you have received error number 345";
                        caption = "PROBLEM WITH DATABASE";
                    }
                    MessageBox.Show(errorMessage,
                                      caption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                    return;
                }
                // A 0 read here means no daily update has been recorded for this club yet; the
                // cast throws if the column does not hold an int, which lands in the catch below.
                m_DateLastRunUpdate = (int)getSet.Tables[0].Rows[0]["LastUpdateUpdate"];
            }
            catch (Exception err)
            {
                // Any exception while reading or creating the Maintenance row is only displayed.
                // Unlike the null and empty cases above, which return, execution then falls
                // through to the jobs below.
                MessageBox.Show(err.Message, "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                
            }
            finally
            {
                if (getSet != null)
                    getSet.Dispose();
            }

            // Each AND leaves the flag's bit when it is set in WhichOne and 0 when clear, so every
            // later test only compares against 0. This line and the next test the same
            // MAINTENANCE_CHECKIN_STATUS flag, so the status rebuild and the LastUpdateUpdate
            // block below switch on and off together.
            long dailyCheckinStatus = CSConstants.MAINTENANCE_CHECKIN_STATUS & WhichOne;
            long checkinStatus = CSConstants.MAINTENANCE_CHECKIN_STATUS & WhichOne;
            long lateFees = CSConstants.MAINTENANCE_LATE_FEES & WhichOne;
            long invoiceLate = CSConstants.MAINTENANCE_INVOICE_LATE & WhichOne;
            long postPayments = CSConstants.MAINTENANCE_POST_PAYMENTS & WhichOne;
            long lifetime = CSConstants.MAINTENANCE_INSERT_LIFETIME & WhichOne;
            long createInvoices = CSConstants.MAINTENANCE_CREATE_INVOICES & WhichOne;
            // Read before LastUpdateUpdate is rewritten further down, so it gives days since the
            // previous pass rather than 0. An unknown date comes back as 2, which makes the later
            // test batchLastDate > 1 true.
            long batchLastDate = GetLastUpdate(CSConstants.BATCH_ACTION_DAILY_UPDATE);
            
            splashScreen.UpdateText("Updating Checkin Status");
            splashScreen.Refresh();

            // Runs on every pass regardless of the mask, and swallows its own exceptions so a
            // failure here does not stop the later jobs.
            UpdateCheckinInfoTable();

            // Negative invoice balances are netted against positive ones before late fees are
            // assessed, so an invoice fully covered by a credit drops to 0 and no longer matches
            // the RemainingBalance <> 0 query in PostLateFees.
            UpdateInvoicesWithNegativeBalances();

            if (lateFees != 0)
                PostLateFees();
            
            // Rebuilds CheckinResults for all members (argument 0) and then stamps today's date
            // into CheckinStatusUpdate; a failed stamp is reported but does not stop the pass.
            if (checkinStatus != 0)
            {
                //Reset all of the checkin status values to 0 for all members
                //We then let the checkin form go through all of the limitations and do checkin logic
                //so that we can determine that status of each member.
                DoCheckinStatusUpdate(0);

                StringBuilder updateCheckInStatus = new StringBuilder("Update Maintenance set CheckinStatusUpdate = ",100);
                updateCheckInStatus.Append(CSUtilities.GetDate(DateTime.Now));
                updateCheckInStatus.Append(" WHERE ClubID = ");
                updateCheckInStatus.Append(CSGlobals.ClubID);
                if (CSUtilities.IssueNonQuery(updateCheckInStatus.ToString()) == -1)
                {
                    splashScreen.Hide();
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show("Ha ocurrido un error actualizando la base de datos", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Error updating database", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                }
                splashScreen.Show();
                splashScreen.Refresh();
            }

            // Records today as the last daily update; GetLastUpdate reads this column on the next
            // pass for the daily update and post-invoice batch types.
            if (dailyCheckinStatus != 0)
            {
                StringBuilder  updateCommand = new StringBuilder("Update Maintenance set LastUpdateUpdate = ",100);
                updateCommand.Append(CSUtilities.GetDate(DateTime.Now));
                updateCommand.Append(" WHERE ClubID = ");
                updateCommand.Append(CSGlobals.ClubID);
                if (CSUtilities.IssueNonQuery(updateCommand.ToString()) == -1)
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show("Ha ocurrido un error actualizando la base de datos", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Error updating database", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                }

                // Removes Members rows whose first and last names equal CSGlobals.NewFirstName and
                // NewLastName; null is treated as empty, and single quotes are doubled so each
                // name stays inside its SQL literal.
                StringBuilder deleteString = new StringBuilder("Delete FROM Members where FirstName = '",100);
                deleteString.Append((CSGlobals.NewFirstName ?? "").Replace("'", "''"));
                deleteString.Append("' AND LastName = '");
                deleteString.Append((CSGlobals.NewLastName ?? "").Replace("'", "''"));
                deleteString.Append("'");

                if (CSUtilities.IssueNonQuery(deleteString.ToString()) == -1)
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show("Ha ocurrido un error removiendo información de la base de datos", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Error deleting from database", "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                }
                
                
            }

            
            

            // Runs on every pass, after the status rebuild and before lifetime payments and
            // invoice creation.
            UpdateExpiredGuestPasses();

            // Lifetime payments are posted before invoices are created below, so invoice creation
            // in the same pass can see the newly posted receivables.
            if(lifetime != 0)
            {
                splashScreen.UpdateText("Inserting Until Cancelled Payments");
                splashScreen.Refresh();
                InsertLifeTimePayemts();
            }
            splashScreen.UpdateText("Creating Invoices");
            splashScreen.Refresh();
            // The club's BatchProcessing row controls automatic posting; when the query fails or
            // returns no row, the else branch posts payments and creates invoices without any time
            // check.
            if (createInvoices != 0)
            {
                try
                {
                    string sqlCommand = "Select * from BatchProcessing WHERE ClubID = ";
                    sqlCommand += CSGlobals.ClubID;
                    DataSet invSet = CSUtilities.GetDataSet("auto batch", sqlCommand);

                    // Hour of the day, 0 to 23, compared against PostAcctRecTime and written as
                    // BatchTime in the batch action row.
                    int postCurrentTime = DateTime.Now.Hour;
                    StringBuilder insertBuilder = new StringBuilder();

                    if (invSet != null && invSet.Tables[0].Rows.Count > 0)
                    {
                        int postAcctRec = 0;
                        int postAcctRecTime = 0;

                        try
                        {
                            // A missing or non-int column leaves both values at 0, which turns
                            // automatic posting off for this pass because postAcctRec stays 0.
                            postAcctRec = (int)invSet.Tables[0].Rows[0]["PostAcctRecAuto"];
                            postAcctRecTime = (int)invSet.Tables[0].Rows[0]["PostAcctRecTime"];
                        }
                        catch (Exception)
                        { }

                        // Posts when automatic posting is on and either the configured hour has
                        // passed or at least two days have gone by since the last update. Example:
                        // with PostAcctRecTime 6, a run at 9 posts (9 > 6); a run at 6 posts only
                        // if batchLastDate is 2 or more.
                        if (postAcctRec != 0 && (postCurrentTime > postAcctRecTime || batchLastDate > 1))
			        {				
				        // The batch action row is written before PostPayments and CreateInvoices
				        // run, so it is recorded even when they fail; any exception they raise is
				        // swallowed by the catch at the end of this block.
				        insertBuilder.Append("INSERT INTO BatchProcessingActions (BatchType,BatchDate,BatchTime,Status,Description) VALUES (");
				        insertBuilder.Append(CSConstants.BATCH_ACTION_POST_INVOICE);
                        insertBuilder.Append(",");
                        insertBuilder.Append(_Today);
                        insertBuilder.Append(",");
                        insertBuilder.Append(postCurrentTime);
                        insertBuilder.Append(",'S','Invoices Created from Maintenance')");
				        CSUtilities.IssueNonQuery(insertBuilder.ToString());
				        // Payments are posted before invoices are created, and the shared
				        // SalesTransaction instance is re-initialised afterwards so state set
				        // during billing does not carry into later sales.
				        CSBilling billingClass = new CSBilling();			
				        billingClass.PostPayments(0); //Update the credit card payments
				        billingClass.CreateInvoices(0);
				        SalesTransaction.GetInstance().Init();
			        }
                    }
                    else
                    {
                        // Same sequence as the automatic branch, but with a different Description
                        // and with no hour or day check.
                        insertBuilder.Append("INSERT INTO BatchProcessingActions (BatchType,BatchDate,BatchTime,Status,Description) VALUES (");
                        insertBuilder.Append(CSConstants.BATCH_ACTION_POST_INVOICE);
                        insertBuilder.Append(",");
                        insertBuilder.Append(_Today);
                        insertBuilder.Append(",");
                        insertBuilder.Append(postCurrentTime);
                        insertBuilder.Append(",'S','Invoices Created')");
                        CSUtilities.IssueNonQuery(insertBuilder.ToString());
                        CSBilling billingClass = new CSBilling();
                        billingClass.PostPayments(0); //Update the credit card payments
                        billingClass.CreateInvoices(0);
                        SalesTransaction.GetInstance().Init();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Recomputes VisitsRemaining for visit-limited plans on every pass, after invoices
            // have been created.
            UpdateLimitedVisits();

            //check for open invoices
            try
            {

                // Open invoice flags are added only when the CheckinStatus row for
                // CHECKIN_STATUS_OPEN_INVOICE exists and IsActive is not 0; the step runs after
                // DoCheckinStatusUpdate, so its clearing of CheckinResults does not remove these
                // rows.
                DataSet openInvoices = CSUtilities.GetDataSet("test",
                           "Select * from CheckinStatus Where CheckinStatusID = " + CSConstants.CHECKIN_STATUS_OPEN_INVOICE.ToString());

                if (openInvoices != null && openInvoices.Tables[0].Rows.Count > 0)
                {
                    int isActive = (int)openInvoices.Tables[0].Rows[0]["IsActive"];
                    if (isActive != 0)
                        OpenInvoiceCheckin();

                }
            }
            catch(Exception)
            {
            }
            
        }

        

        /// <summary>
        /// memberID 0 means every member; any other value limits each step to that one member. The
        /// order of steps matters: results are cleared first and ClearNonActiveCheckinFlags runs
        /// last over everything written in between.
        /// </summary>
        public void DoCheckinStatusUpdate(int memberID)
        {
                    //First Clear the checkin status for this member.
                    DataSet getSet = null;
                    
                    

                    //Clear Checkin Results for this member
                    StringBuilder updateString = new StringBuilder();
                    // Without a WHERE clause this empties CheckinResults entirely, so in the
                    // all-member case every status row is rebuilt from nothing by the steps below.
                    updateString.Append("delete from CheckinResults");
                    if (memberID != 0)
                    {
                        updateString.Append(" Where MemberID = ");
                        updateString.Append(memberID);
                    }
                    // A failed delete is reported, but the method carries on and adds new rows on
                    // top of whatever remained.
                    if (CSUtilities.IssueNonQuery(updateString.ToString()) == -1)
                    {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            MessageBox.Show("Ha ocurrido un error removiendo información de la base de datos", "Error",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("Error deleting from database", "Error",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                    }
                    //Clear Members Checkinstatus
                    if(memberID == 0)
                        CSUtilities.IssueNonQuery("Update Members Set CheckinStatus = 0");
                    else
                        CSUtilities.IssueNonQuery("Update Members Set CheckinStatus = 0 Where MemberID = " + memberID.ToString());
                    //First we need to determine if we are doing Birthdays
                    //Update member notifications
                    getSet = CSUtilities.GetDataSet("checkin status HB",
                    "Select * from CheckinStatus Where CheckinStatusID = 1");
                    // CheckinStatus row 1 gates the birthday step; the step is skipped when the
                    // query fails, the row is missing or IsActive is 0.
                    if (getSet != null && getSet.Tables[0].Rows.Count > 0)
                    {
                        if ((int)getSet.Tables[0].Rows[0]["IsActive"] != 0)
                        {
                            long currentDate = CSUtilities.GetDate(DateTime.Now);

                            StringBuilder selectCommand = new StringBuilder();
                            selectCommand.Append("Select MemberID,DOB from MemberDetails");
                            
                            if (memberID != 0)
                            {
                                selectCommand.Append(" Where MemberID = ");
                                selectCommand.Append(memberID);
                            }
                            DataSet BirthdaySet = CSUtilities.GetDataSet("Member Details",
                                                             selectCommand.ToString());
                            if (BirthdaySet != null)
                            {

                                int BirthDate;
                                int tempMemberID;

                                for (int i = 0; i < BirthdaySet.Tables[0].Rows.Count; i++)
                                {
                                    tempMemberID = (int)BirthdaySet.Tables[0].Rows[i]["MemberID"];
                                    BirthDate = (int)BirthdaySet.Tables[0].Rows[i]["DOB"];
                                    // The remainder by 10000 keeps month and day of an integer
                                    // date and drops the year. Example: DOB 19900315 and today
                                    // 20240315 both give 315, so the member gets a status 1 row.
                                    if (BirthDate % 10000 == currentDate % 10000)
                                    {
                                        // The INSERT has no column list, so it relies on
                                        // CheckinResults columns being in the order MemberID,
                                        // CheckinStatusID, Active.
                                        StringBuilder insertCommand = new StringBuilder("INSERT INTO CheckinResults VALUES(",75);
                                        insertCommand.Append(tempMemberID);
                                        insertCommand.Append(",1,1)");
                                        if (CSUtilities.IssueNonQuery(insertCommand.ToString()) == -1)
                                        {
                                            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                            {
                                                MessageBox.Show("Ha ocurrido un error ingresando información en la base de datos", "Error",
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Hand);
                                            }
                                            else
                                            {
                                                MessageBox.Show("Error inserting into database", "Error",
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Hand);
                                            }
                                        }
                                    }
                                }
                                BirthdaySet.Dispose();

                            }
                            else
                            {
                                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                {
                                    MessageBox.Show("Ha ocurrido un error preparando las notificaciones de cumpleaños", "Error",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    MessageBox.Show("Error preparing birthday notifications", "Error",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                }
                            }

                        }
                    }
                    // Deleted members are left out; ordering by PrimaryMembership puts members
                    // sharing a membership next to each other, which lets the membership lookup
                    // below be reused.
                    StringBuilder managerSelectCommand = new StringBuilder();
                    managerSelectCommand.Append("Select * FROM Members where deleted = 0");
                    if (memberID != 0)
                    {
                        managerSelectCommand.Append(" AND MemberID = ");
                        managerSelectCommand.Append(memberID);
                    }
                    managerSelectCommand.Append("  ORDER BY PrimaryMembership");
                    getSet = CSUtilities.GetDataSet("Members", managerSelectCommand.ToString());
                    DataSet membershipSet = null;
                    if (getSet != null && getSet.Tables[0].Rows.Count > 0)
                    {
                        DateTime theDate = DateTime.Now;
                        int intToday = CSUtilities.GetDate(theDate);
                        // Thresholds of 0, 30 and 60 days, compared against spans measured from
                        // the current moment including time of day.
                        TimeSpan nowFromGoodTS = new TimeSpan(0, 0, 0, 0, 0);
                        TimeSpan twoWeekTS = new TimeSpan(30, 0, 0, 0, 0);
                        TimeSpan fourWeekTS = new TimeSpan(60, 0, 0, 0, 0);

                        // Seeded from row 0 but overwritten at the top of every iteration before
                        // use.
                        int primaryMembership = (int)getSet.Tables[0].Rows[0]["PrimaryMembership"];
                        int memberNum = (int)getSet.Tables[0].Rows[0]["MemberID"];
                        int lastMemberShipID = -1;
                        StringBuilder memberCheckincommand = new StringBuilder();
                        DateTime expireDateTime;
                        DateTime activateDateTime;
                        TimeSpan expireCountDown;
                        TimeSpan activateCountDown;
                        int expireDate;
                        int activateDate;

                        for (int i = 0; i < getSet.Tables[0].Rows.Count; i++)
                        {
                            primaryMembership = (int)getSet.Tables[0].Rows[i]["PrimaryMembership"];
                            memberNum = (int)getSet.Tables[0].Rows[i]["MemberID"];

                            // Members with no primary membership get no membership-based status
                            // and no row from this loop.
                            if (primaryMembership == 0)
                            {
                                continue;
                            }


                            // The membership is queried only when it differs from the previous
                            // member's, so consecutive members on the same membership share one
                            // result set.
                            if (lastMemberShipID != primaryMembership)
                            {
                                memberCheckincommand = new StringBuilder("Select ExpirationDate,ActivateDate,DateCancelled  FROM Memberships where MembershipID = ",75);
                                memberCheckincommand.Append(primaryMembership);
                                membershipSet = CSUtilities.GetDataSet("Memberships",
                                                                  memberCheckincommand.ToString());
                                if (membershipSet == null)
                                {
                                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                    {
                                        MessageBox.Show("Ha ocurrido un error obteniendo las membresías de la base de datos", "Error",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Error retrieving Memberships from database", "Error",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                    }
                                    // A failed membership query ends the whole member loop, so the
                                    // remaining members get no membership status in this run.
                                    break;

                                }
                               
                                lastMemberShipID = primaryMembership;
                            }
                            if (membershipSet == null)
                                continue;

                            // A membership id with no Memberships row gives status 4 in both
                            // CheckinResults and Members.CheckinStatus, and the date checks are
                            // skipped.
                            if (membershipSet.Tables[0].Rows.Count == 0)
                            {
                                memberCheckincommand = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                                memberCheckincommand.Append(memberNum);
                                memberCheckincommand.Append(",4,1)");
                                CSUtilities.IssueNonQuery(memberCheckincommand.ToString());
                                memberCheckincommand.Remove(0,memberCheckincommand.Length);
                                memberCheckincommand.Append("Update Members Set CheckinStatus = 4 WHERE MemberID = ");
                                memberCheckincommand.Append(memberNum);
                                if (CSUtilities.IssueNonQuery(memberCheckincommand.ToString()) == -1)
                                {
                                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                    {
                                        MessageBox.Show("Ha ocurrido un error ingresando información en la base de datos", "Error",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Hand);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Error inserting into database", "Error",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Hand);
                                    }
                                }
                                continue;
                            }
                            else
                            {
                                int dateCancelled = (int)membershipSet.Tables[0].Rows[0]["DateCancelled"];
                                // A cancel date of 0 means not cancelled; a cancel date on or
                                // before today gives status 12 in both tables and skips the date
                                // checks.
                                if (dateCancelled != 0 && dateCancelled <= intToday)
                                {
                                    memberCheckincommand = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                                    memberCheckincommand.Append(memberNum);
                                    memberCheckincommand.Append(",12,1)");
                                    CSUtilities.IssueNonQuery(memberCheckincommand.ToString());
                                    memberCheckincommand.Remove(0, memberCheckincommand.Length);
                                    memberCheckincommand.Append("Update Members Set CheckinStatus = 12 WHERE MemberID = ");
                                    memberCheckincommand.Append(memberNum);
                                    CSUtilities.IssueNonQuery(memberCheckincommand.ToString());

                                    continue;
                                }
                                expireDate = (int)membershipSet.Tables[0].Rows[0]["ExpirationDate"];
                                activateDate = (int)membershipSet.Tables[0].Rows[0]["ActivateDate"];
                                expireDateTime = CSUtilities.MakeDateFromInt(expireDate);
                                activateDateTime = CSUtilities.MakeDateFromInt(activateDate);
                                // Both spans are membership dates minus now, so a positive expire
                                // span means the expiration is still ahead and a positive activate
                                // span means activation is still ahead.
                                expireCountDown = expireDateTime - theDate;
                                activateCountDown = activateDateTime - theDate;
                                // Branches are tried in order, so each member gets at most one of
                                // statuses 10, 5, 2 or 3. Example: activation in the past and
                                // expiration 20 days ahead gives status 2; 45 days ahead gives 3;
                                // 90 days ahead gives none.
                                if (activateCountDown > nowFromGoodTS)
                                {//No active yet.                                    
                                    memberCheckincommand = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                                    memberCheckincommand.Append(memberNum);
                                    memberCheckincommand.Append(",10,1)");
                                    if (CSUtilities.IssueNonQuery(memberCheckincommand.ToString()) == -1)
                                    {
                                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                        {
                                            MessageBox.Show("Error de alerta de expiración", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            MessageBox.Show("Error Expired warning into the database", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                    }
                                    memberCheckincommand.Remove(0,memberCheckincommand.Length);
                                    memberCheckincommand.Append("Update Members Set CheckinStatus = 10 WHERE MemberID = ");
                                    memberCheckincommand.Append(memberNum);
                                    CSUtilities.IssueNonQuery(memberCheckincommand.ToString());

                                }
                                else if (expireCountDown > fourWeekTS)
                                {//Do nothing.
                                    // More than 60 days left: no warning row is written for this
                                    // member.
                                    continue;
                                }
                                else if (expireCountDown < nowFromGoodTS)
                                {
                                    // An expired membership gives status 5; the Members update
                                    // below runs even when this insert failed.
                                    memberCheckincommand = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                                    memberCheckincommand.Append(memberNum);
                                    memberCheckincommand.Append(",5,1)");
                                    if (CSUtilities.IssueNonQuery(memberCheckincommand.ToString()) == -1)
                                    {
                                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                        {
                                            MessageBox.Show("Error de alerta de expiración", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            MessageBox.Show("Error Expired warning into the database", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                    }
                                    memberCheckincommand.Remove(0, memberCheckincommand.Length);
                                    // For these two customizations the expired member is also
                                    // marked as a prospect in the same update.
                                    if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_EVOLUTION || CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_PRIVITRO)
                                    {
                                        memberCheckincommand.Append("Update Members Set CheckinStatus = 5,Prospect = 1 WHERE MemberID = ");
                                        memberCheckincommand.Append(memberNum);
                                    }
                                    else
                                    {
                                        memberCheckincommand.Append("Update Members Set CheckinStatus = 5 WHERE MemberID = ");
                                        memberCheckincommand.Append(memberNum);
                                    }
                                    CSUtilities.IssueNonQuery(memberCheckincommand.ToString())
                                    ;
                                }
                                else if (expireCountDown <= twoWeekTS)
                                {
                                    // Statuses 2 and 3 are only added to CheckinResults;
                                    // Members.CheckinStatus stays at the 0 written at the start of
                                    // the method.
                                    memberCheckincommand = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                                    memberCheckincommand.Append(memberNum);
                                    memberCheckincommand.Append(",2,1)");
                                    if (CSUtilities.IssueNonQuery(memberCheckincommand.ToString()) == -1)
                                    {
                                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                        {
                                            MessageBox.Show("Error de alerta de expiración en 30 días", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            MessageBox.Show("Error Expires in 30 days warning into the database", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                                else if (expireCountDown <= fourWeekTS)
                                {
                                    memberCheckincommand = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                                    memberCheckincommand.Append(memberNum);
                                    memberCheckincommand.Append(",3,1)");
                                    if (CSUtilities.IssueNonQuery(memberCheckincommand.ToString()) == -1)
                                    {
                                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                        {
                                            MessageBox.Show("Error de alerta de expiración en 60 días", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            MessageBox.Show("Error Expires in 60 days warning into the database", "Error",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                        }
                        // Disposes the last membership and member result sets and clears the
                        // references once the loop is done.
                        if (membershipSet != null)
                        {
                            membershipSet.Dispose();
                            membershipSet = null;
                        }
                        if (getSet != null)
                        {
                            getSet.Dispose();
                            getSet = null;
                        }

                    }
                    else
                    {
                        // When a single member is not found among undeleted members, the statement
                        // issued sets Members.CheckinStatus for that id to
                        // CHECKIN_STATUS_NO_MEMBERSHIPS.
                        if (memberID != 0)
                        {
                            StringBuilder insertCommand= new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
                            insertCommand.Append(memberID);
                            insertCommand.Append(",");
                            insertCommand.Append(CSConstants.CHECKIN_STATUS_NO_MEMBERSHIPS);
                            insertCommand.Append(",1)");
                            insertCommand.Remove(0,insertCommand.Length);
                            insertCommand.Append("Update Members Set CheckinStatus = ");
                            insertCommand.Append(CSConstants.CHECKIN_STATUS_NO_MEMBERSHIPS);
                            insertCommand.Append(" WHERE MemberID = ");
                            insertCommand.Append(memberID);
                            CSUtilities.IssueNonQuery(insertCommand.ToString());
                        }
                    }
                    // These steps run for both the single-member and all-member cases and add rows
                    // on top of the membership statuses.
                    CheckForMessages(memberID);
                    // The age check is skipped when MinimumCheckinAge is 0 or negative.
                    if (CSGlobals.MinimumCheckinAge > 0)
                        CheckMinimumAge(memberID);
                    // Overdue invoice warnings are written after the age warnings and before
                    // inactive statuses are switched off.
                    DoInvoiceLateCheckin(memberID);
                    // Runs last so it can deactivate rows written by every earlier step, whatever
                    // status they carry.
                    ClearNonActiveCheckinFlags();
        }

        /// <summary>
        /// Leaves rows in place but sets Active to 0 on every CheckinResults row whose status is
        /// switched off in CheckinStatus.
        /// </summary>
        private void ClearNonActiveCheckinFlags()
        {
            //Update member notifications
            string selectCommand = "Select * FROM CheckinStatus WHERE IsActive = 0";
            // A failed query is reported and no row is deactivated.
            DataSet checkinSet = CSUtilities.GetDataSet("Checkin Status", selectCommand);
            if (checkinSet == null)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Ha ocurrido un error obteniendo el estado de los registros de entrada de la base de datos", 
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Error retrieving Check in status from database", "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            else
            {
                
                for (int i = 0; i < checkinSet.Tables[0].Rows.Count; i++)
                {
                    // Reads the id from the StatusID column of each inactive CheckinStatus row and
                    // deactivates that status across all members.
                    int checkinStatusID = (int)checkinSet.Tables[0].Rows[i]["StatusID"];
                    StringBuilder updateString = new StringBuilder("UPDATE CheckinResults SET Active = 0 WHERE CheckinStatusID = ",100);
                    updateString.Append(checkinStatusID);
		            if(CSUtilities.IssueNonQuery(updateString.ToString()) == -1)
		            {
                        if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                        {
                            MessageBox.Show("Ha ocurrido un error al desactivar las alertas de registro de entrada", "Error",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("Error deactiving Checkin warnings", "Error",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }                        
                        // The first failed update stops the loop, so statuses after it stay active
                        // until the next run.
                        break;
		            }                    
                }
                checkinSet.Dispose();
            }
        }

        /// <summary>
        /// Adds overdue-invoice warnings to CheckinResults for a payer and for every member whose
        /// ResponsibleMemberID names that payer; once a payer is handled, that payer's later
        /// invoices are skipped.
        /// </summary>
        private void DoInvoiceLateCheckin(int memberID)
        {
            // Only invoices with a positive balance and a late date before today are read, sorted
            // by member so each member's invoices are adjacent, as the previousMemberID check
            // relies on.
            StringBuilder invoiceSQL = new StringBuilder("Select * from Invoices where RemainingBalance > 0 AND LateDate < ");
            invoiceSQL.Append(CSUtilities.GetDate(DateTime.Today));
            if (memberID != 0)
            {
                    invoiceSQL.Append(" AND MemberID = ");
                    invoiceSQL.Append(memberID);
            }
            invoiceSQL.Append(" ORDER BY MemberID,InvoiceID");

            DataSet invoicesSet = CSUtilities.GetDataSet("invoiceOverDue", invoiceSQL.ToString());

            if (invoicesSet != null)
            {
                DateTime now = DateTime.Now;
                // Spans of 30, 60 and 90 days past the due date choose statuses 6, 7 and 8 below.
                TimeSpan ninetydays = new TimeSpan(30, 0, 0, 0,0);
                TimeSpan onehundredtwentydays = new TimeSpan(60, 0, 0, 0,0);
                TimeSpan onehundredfiftydays = new TimeSpan(90, 0, 0, 0,0);
                int currentMemberID = 0;
                int previousMemberID = 0;
                int dueDate = 0;
                int invoiceDate = 0;
                DateTime theDueDate = now;
                int rowCount = invoicesSet.Tables[0].Rows.Count;
                int creditAmount = 0;
                int remainingBalance = 0;
               
                if (rowCount > 0)
                {
                    CSBilling csBill = new CSBilling();

                    previousMemberID = 0;
                    string status = "0";
                    for (int i = 0; i < rowCount; i++)
                    {
                        //case the balance may be negative as we are not zeroing out invoices
                        //with remaining balances with credits.
                        remainingBalance = (int)invoicesSet.Tables[0].Rows[i]["RemainingBalance"];

                        currentMemberID = (int)invoicesSet.Tables[0].Rows[i]["MemberID"];
                        // Net amount owed is billing's amount owed less current invoice credits,
                        // queried again for each invoice row, so a member with several overdue
                        // invoices is looked up several times.
                        creditAmount = csBill.GetCurrentAmountOwed(currentMemberID);
                        creditAmount -= CSUtilities.GetCurrentInvoiceCredits(currentMemberID);

                        // Rows with a negative balance are skipped; the query already asks for
                        // balances above 0.
                        if (remainingBalance < 0)
                            continue;

                        // When the net amount owed is less than this invoice's balance, the row is
                        // skipped. Example: balance 50, owed 80 and credits 40 give a net of 40,
                        // which is under 50, so no warning comes from this invoice.
                        if (creditAmount < remainingBalance)
                        {
                            continue;
                        }

                        dueDate = (int)invoicesSet.Tables[0].Rows[i]["DueDate"];

                        // Once a member has been warned or passed over, the rest of that member's
                        // invoices are skipped.
                        if (previousMemberID == currentMemberID)//only need one for this member.
                            continue;

                        invoiceDate = (int)invoicesSet.Tables[0].Rows[i]["ToDate"];

                        // ToDate stands in for a missing due date; when both are 0, the member is
                        // marked as handled with no warning.
                        if (dueDate == 0)
                            dueDate = invoiceDate;
                        if (dueDate == 0)
                        {
                            previousMemberID = currentMemberID;
                            continue;
                        }

                        theDueDate = CSUtilities.MakeDateFromInt(dueDate);

                        // A member with a net owed of 0 or less is passed over when this invoice
                        // has a non-zero FromDate.
                        if (creditAmount <= 0)
                        {
                            if ((int)invoicesSet.Tables[0].Rows[i]["FromDate"] != 0)
                            {
                                previousMemberID = currentMemberID;
                                continue;
                            }
                        }

                        //what if something is paid but not the entire amount owed?
                        //we are only checking to make sure we have at least the remaining balance in credits if only a current
                        //charge
                        invoiceSQL.Remove(0, invoiceSQL.Length);
                        try
                        {
                            // Sums all of the member's invoice balances, negative ones included; a
                            // total of 0 or less means credits cover the debt and no warning is
                            // written. A failed query is caught and the warning goes ahead.
                            invoiceSQL.Append("Select SUM(RemainingBalance) From Invoices Where MemberID = ");
                            invoiceSQL.Append(currentMemberID);
                            DataSet OpenBalance = CSUtilities.GetDataSet("late payments remaining balance", invoiceSQL.ToString());
                            if (OpenBalance != null && OpenBalance.Tables[0].Rows.Count > 0)
                            {
                                int sum = Convert.ToInt32(OpenBalance.Tables[0].Rows[0][0]);
                                if (sum <= 0)
                                {
                                    previousMemberID = currentMemberID;
                                    continue;
                                }
                            }
                        }
                        catch (Exception excep)
                        {
                            string message = excep.Message;
                        }
                        
                        invoiceSQL.Remove(0, invoiceSQL.Length);
                        invoiceSQL.Append("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES ( ");
                        invoiceSQL.Append(currentMemberID);
                        invoiceSQL.Append(",");
                        // Only a due date already in the past leads to an age-based status.
                        // Example: a due date 45 days ago is past the 30-day mark but not the
                        // 60-day mark, so the status is 6.
                        if (now > theDueDate)
                        {
                            if(now >= (theDueDate + onehundredfiftydays))
                            {
                                status = "8"; //90 days.
                            }
                            else if(now >= (theDueDate + onehundredtwentydays))
                            {
                                status = "7"; //60 days
                            }
                            else if (now >= theDueDate + ninetydays)
                            {
                                status = "6"; //30 days
                            }
                            else if (CreditCardDenied(currentMemberID, invoiceDate))
                            {
                                status = CSConstants.CHECKIN_STATUS_SEE_MANAGER.ToString();
                            }
                            else
                            {
                                status = CSConstants.CHECKIN_STATUS_SEE_MANAGER.ToString();
                            }
                            invoiceSQL.Append(status);
                            invoiceSQL.Append(",1)");
                            CSUtilities.IssueNonQuery(invoiceSQL.ToString());
                            // The payer is marked as handled only after a warning row is written
                            // on this path.
                            previousMemberID = currentMemberID;
                            invoiceSQL.Remove(0, invoiceSQL.Length);
                            // Dependents are MemberDetails rows whose ResponsibleMemberID is this
                            // payer, excluding the payer's own row; each gets the same status as
                            // the payer.
                            invoiceSQL.Append("Select * from MemberDetails Where ResponsibleMemberID = ");
                            invoiceSQL.Append(currentMemberID);
                            invoiceSQL.Append(" AND MemberID <> ");
                            invoiceSQL.Append(currentMemberID);
                            DataSet subMembers = CSUtilities.GetDataSet("sub members", invoiceSQL.ToString());
                            if (subMembers != null && subMembers.Tables[0].Rows.Count > 0)
                            {
                                string subMemberID = "0";
                                for (int j = 0; j < subMembers.Tables[0].Rows.Count; j++)
                                {
                                    subMemberID = subMembers.Tables[0].Rows[j]["MemberID"].ToString();
                                    invoiceSQL.Remove(0, invoiceSQL.Length);
                                    invoiceSQL.Append("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES ( ");
                                    invoiceSQL.Append(subMemberID);
                                    invoiceSQL.Append(",");
                                    invoiceSQL.Append(status);
                                    invoiceSQL.Append(",1)");
                                    CSUtilities.IssueNonQuery(invoiceSQL.ToString());
                                }
                            }
                        }
                        else if(CreditCardDenied(currentMemberID, invoiceDate))
                        {
                            // The invoice is not yet due but a card rejection is dated on or after
                            // its ToDate, so the payer and dependents get
                            // CHECKIN_STATUS_SEE_MANAGER. When neither branch applies, nothing is
                            // written and previousMemberID is unchanged, so the member's next
                            // invoice is still examined.
                            invoiceSQL.Append(CSConstants.CHECKIN_STATUS_SEE_MANAGER);
                            invoiceSQL.Append(",1)");
                            CSUtilities.IssueNonQuery(invoiceSQL.ToString());

                            previousMemberID = currentMemberID;
                            invoiceSQL.Remove(0, invoiceSQL.Length);
                            invoiceSQL.Append("Select * from MemberDetails Where ResponsibleMemberID = ");
                            invoiceSQL.Append(currentMemberID);
                            invoiceSQL.Append(" AND MemberID <> ");
                            invoiceSQL.Append(currentMemberID);
                            DataSet subMembers = CSUtilities.GetDataSet("sub members", invoiceSQL.ToString());
                            if (subMembers != null && subMembers.Tables[0].Rows.Count > 0)
                            {
                                string subMemberID = "0";
                                for (int j = 0; j < subMembers.Tables[0].Rows.Count; j++)
                                {
                                    subMemberID = subMembers.Tables[0].Rows[j]["MemberID"].ToString();
                                    invoiceSQL.Remove(0, invoiceSQL.Length);
                                    invoiceSQL.Append("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES ( ");
                                    invoiceSQL.Append(subMemberID);
                                    invoiceSQL.Append(",");
                                    invoiceSQL.Append(CSConstants.CHECKIN_STATUS_SEE_MANAGER);
                                    invoiceSQL.Append(",1)");
                                    CSUtilities.IssueNonQuery(invoiceSQL.ToString());
                                }
                            }
                        }
                    }
                }
            }

            
        }
        /// <summary>
        /// Posts the remaining scheduled payments for lifetime plans through the static
        /// CSSellMembership settings and the shared SalesTransaction; the transaction is
        /// initialised here and both are reset at the end.
        /// </summary>
        private void InsertLifeTimePayemts()
        {
			
			SalesTransaction sales = SalesTransaction.GetInstance();
			sales.Init();

            DataSet getSet = null;

            int count = 0;
            StringBuilder sqlBuilder = new StringBuilder();
            
            DataSet memberSet = null;

            // Members having at least one lifetime receivable with PaymentMethodID 0.
            StringBuilder sqlCommand = new StringBuilder("Select Distinct(MemberID) FROM AccountsReceivable WHERE Lifetime <> 0 and PaymentMethodID = 0",300);

            int dateToday = CSUtilities.GetDate(DateTime.Now);

            
            DataSet memberLifeTimeSet = CSUtilities.GetDataSet("lifetime", sqlCommand.ToString());
            if(memberLifeTimeSet != null)
            {
                int count1 = memberLifeTimeSet.Tables[0].Rows.Count;
                int memberID = 0;
                int paymentOptionID = 0;
                int remainingPayments = 12;
                int recurringPayment = 0;
                string frequencyOfPayments = "N";

                // Static CSSellMembership state is set once for lifetime renewals;
                // FrequencyOfPayments is set back to monthly for each member before that member's
                // plans are examined.
                CSSellMembership.InitVariables();
                CSSellMembership.FrequencyOfPayments = "M";
                CSSellMembership.isRenewal = true;
                CSSellMembership.IsLifeTime = true;
                bool recurring = false;

                for (int i = 0; i < count1; i++)
                {
                    recurringPayment = 0;
                    CSSellMembership.FrequencyOfPayments = "M";
                    memberID = (int)memberLifeTimeSet.Tables[0].Rows[i]["MemberID"];
                    recurring = false;
                    frequencyOfPayments = "N";


                    sqlCommand.Remove(0, sqlCommand.Length);
                    sqlCommand.Append("SELECT DISTINCT(GeneralLedgerID) FROM AccountsReceivable WHERE Lifetime <> 0 and PaymentMethodID = 0 AND MemberID = ");
                    sqlCommand.Append(memberID);
                    memberSet = CSUtilities.GetDataSet("payment plan", sqlCommand.ToString());

                    // One pass per distinct general ledger entry among the member's lifetime
                    // receivables that have PaymentMethodID 0.
                    for (int j = 0; j < memberSet.Tables[0].Rows.Count; j++)
                    {
                        sqlCommand.Remove(0, sqlCommand.Length);
                        // Rows come largest amount first, so row 0 supplies the payment option,
                        // transaction, plan and member ids used below; count is how many such
                        // receivable rows exist for this ledger entry.
                        sqlCommand.Append("Select * from AccountsReceivable Where Lifetime <> 0 AND PaymentMethodID = 0 AND GeneralLedgerID = ");
                        sqlCommand.Append(memberSet.Tables[0].Rows[j]["GeneralLedgerID"]);
                        sqlCommand.Append(" ORDER BY Amount DESC");
                        getSet = CSUtilities.GetDataSet("howmany", sqlCommand.ToString());
                        if (getSet != null)
                        {
                            count = getSet.Tables[0].Rows.Count;
                            try
                            {
                                paymentOptionID = (int)getSet.Tables[0].Rows[0]["PaymentOptionsID"];
                            }
                            catch (Exception)
                            {
                                paymentOptionID = 0;
                            }
                        }
                        // A plan with no uncancelled Memberships row for this member and plan is
                        // skipped. An exception here, such as row 0 missing, is swallowed, and the
                        // steps below still run.
                        try
                        {
                            //First check to see if the plan has been cancelled.
                            sqlBuilder.Remove(0, sqlBuilder.Length);
                            sqlBuilder.Append("Select * from memberships Where MemberID = ");
                            sqlBuilder.Append(memberID);
                            sqlBuilder.Append(" AND PlanID = ");
                            sqlBuilder.Append(getSet.Tables[0].Rows[0]["LinkedTableID"]);
                            sqlBuilder.Append(" AND DateCancelled = 0");
                            DataSet cancelSet = CSUtilities.GetDataSet("cancelled", sqlBuilder.ToString());
                            if (cancelSet != null && cancelSet.Tables[0].Rows.Count > 0)
                            {

                            }
                            else
                            {
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            
                        }
                        try
                        {
                            try
                            {
                                //Get the official recurring payment that we have for order to get hte correct monthly amount.
                                StringBuilder membershipSQL = new StringBuilder();
                                // The membership's own recurring amount and frequency are read
                                // first and take priority over the payment option's values.
                                membershipSQL.Append("Select RecurringPayment,RecurringFrequency From Memberships Where PaymentPlanID = ");
                                
                                membershipSQL.Append(getSet.Tables[0].Rows[0]["PaymentOptionsID"]);
                                membershipSQL.Append(" AND MemberID = ");
                                membershipSQL.Append(getSet.Tables[0].Rows[0]["MemberID"]);
                                membershipSQL.Append(" AND DateCancelled = 0");
                                DataSet membershipPaymentSet = CSUtilities.GetDataSet("memberships payment", membershipSQL.ToString());
                                if (membershipPaymentSet != null && membershipPaymentSet.Tables[0].Rows.Count > 0)
                                {   
                                    frequencyOfPayments = membershipPaymentSet.Tables[0].Rows[0]["RecurringFrequency"].ToString();
                                    if (frequencyOfPayments != null) frequencyOfPayments = frequencyOfPayments.Trim(); else frequencyOfPayments = "N";
                                    recurringPayment = (int)membershipPaymentSet.Tables[0].Rows[0]["RecurringPayment"];
                                    // recurring becomes true when the membership stores no
                                    // recurring amount, which marks that an amount found in
                                    // PaymentOptions should be written back to it.
                                    if(recurringPayment == 0)
                                    {
                                        recurring = true;
                                    }
                                    else
                                    {
                                        recurring = false;
                                    }
                                }
                            }
                            catch(Exception)
                            {
                                frequencyOfPayments = "N";
                                recurringPayment = 0;
                            }

                                

                            // Falls back to PaymentOptions for the amount and frequency when the
                            // membership gave no amount and a payment option id is known.
                            if (paymentOptionID != 0 && recurringPayment == 0)
                            {
                                //use to get the recuringPayment
                                StringBuilder paymentSQL = new StringBuilder();
                                paymentSQL.Append("Select * from PaymentOptions where PaymentOptionsID = ");
                                paymentSQL.Append(paymentOptionID);
                                DataSet paymentOptionSet = CSUtilities.GetDataSet("payment option id", paymentSQL.ToString());
                                if (paymentOptionSet != null && paymentOptionSet.Tables[0].Rows.Count > 0)
                                {
                                    try
                                    {
                                        recurringPayment = (int)paymentOptionSet.Tables[0].Rows[0]["PaymentsAmount"];
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    frequencyOfPayments = paymentOptionSet.Tables[0].Rows[0]["RecurringFrequency"].ToString();
                                    if (frequencyOfPayments != null) frequencyOfPayments = frequencyOfPayments.Trim(); else frequencyOfPayments = "N";
                                }
                            }
                            
                            // The frequency code sets how many payments a year are expected: D
                            // gives 365, W 52, M 12, Q 4, S 2 and Y 2; any other code is treated
                            // as monthly with 12.
                            if (frequencyOfPayments.Trim().CompareTo("D") == 0)
                            {
                                remainingPayments = 365;
                                CSSellMembership.FrequencyOfPayments = "D";
                            }
                            else if (frequencyOfPayments.Trim().CompareTo("W") == 0)
                            {
                                remainingPayments = 52;
                                CSSellMembership.FrequencyOfPayments = "W";
                            }
                            else if (frequencyOfPayments.Trim().CompareTo("M") == 0)
                            {
                                remainingPayments = 12;
                                CSSellMembership.FrequencyOfPayments = "M";
                            }
                            else if (frequencyOfPayments.Trim().CompareTo("Q") == 0)
                            {
                                remainingPayments = 4;
                                CSSellMembership.FrequencyOfPayments = "Q";
                            }
                            else if (frequencyOfPayments.Trim().CompareTo("S") == 0)
                            {
                                remainingPayments = 2;
                                CSSellMembership.FrequencyOfPayments = "S";
                            }
                            else if (frequencyOfPayments.Trim().CompareTo("Y") == 0)
                            {
                                remainingPayments = 2;
                                CSSellMembership.FrequencyOfPayments = "Y";
                            }
                            else
                            {
                                remainingPayments = 12;
                                CSSellMembership.FrequencyOfPayments = "M";
                            }


                            // Writes the amount and frequency found in PaymentOptions back into
                            // this transaction's membership row, so the next pass reads them from
                            // Memberships directly.
                            if (recurring && recurringPayment != 0 && frequencyOfPayments.CompareTo("N") != 0)
                            {
                                StringBuilder changePaymentplan = new StringBuilder();
                                changePaymentplan.Append("Update Memberships Set RecurringPayment = ");
                                changePaymentplan.Append(recurringPayment);
                                changePaymentplan.Append(",RecurringFrequency = '");
                                changePaymentplan.Append(frequencyOfPayments.Replace("'", "''"));
                                changePaymentplan.Append("' Where TransactionID = ");
                                changePaymentplan.Append(getSet.Tables[0].Rows[0]["TransactionID"]);
                                changePaymentplan.Append(" AND MemberID = ");
                                changePaymentplan.Append(getSet.Tables[0].Rows[0]["MemberID"]);
                                CSUtilities.IssueNonQuery(changePaymentplan.ToString());
                                recurring = false;
                            }


                            // Posts only the shortfall between the expected payments and the
                            // receivable rows already present. Example: a monthly plan with 5 rows
                            // posts 12 - 5 = 7 payments; with 12 or more rows nothing is posted.
                            if (count < remainingPayments)
                            {
                                CSSellMembership.QuantityOfPayments = remainingPayments - count;
                                CSSellMembership.MemberID = memberID;
                                CSSellMembership.PaymentAmount = recurringPayment;
                                sales.GeneralLedgerID = Convert.ToInt32(getSet.Tables[0].Rows[0]["GeneralLedgerID"]);
                                sales.TransactionID = Convert.ToInt32(getSet.Tables[0].Rows[0]["TransactionID"]);
                                CSSellMembership.RenewalTransactionID = sales.TransactionID;
                                sales.SaleID = Convert.ToInt32(getSet.Tables[0].Rows[0]["LinkedTableID"]);
                                CSSellMembership.MembershipPlanID = sales.SaleID;
                                CSSellMembership.PaymentPlanID = paymentOptionID;
                                CSSellMembership.PostMembershipPayments();
                                
                            }
                        }
                        catch (Exception errMessage)
                        {
                            // A failure for one ledger entry is swallowed and the loop moves on to
                            // the next entry.
                            string message = "message";
                            message = errMessage.Message;
                        }
                    }
                }
            }
            // Resets the static sale state and the shared transaction so later sales do not
            // inherit the lifetime settings.
            CSSellMembership.InitVariables();
            sales.Init();
        }

        /// <summary>
        /// For each overdue invoice that has no late fee posted since its late date, charges the
        /// Fees row 1 amount when the member owes money and credits do not cover the balance.
        /// </summary>
        private void PostLateFees()
        {
            StringBuilder sqlCommand = new StringBuilder(250, 500);
            
            sqlCommand.Append("Select GraceDays From InvoiceTerms WHERE ClubID = ");
            sqlCommand.Append(CSGlobals.ClubID);
            DataSet getSet = CSUtilities.GetDataSet("grace", sqlCommand.ToString());
            // Without an InvoiceTerms row for the club, no fees are posted.
            if(getSet != null && getSet.Tables[0].Rows.Count > 0)
            {
			
			    //Get the grace period.
			    int graceDays = Convert.ToInt32(getSet.Tables[0].Rows[0][0]);
			    //Get Today's Date.
			    int today = CSUtilities.GetDate(DateTime.Now);
			    int invoiceID = 0;
			
			    //Get the amount for the late fee from the Fees Table
			    int totalLate = 0;
                sqlCommand.Remove(0, sqlCommand.Length);
                sqlCommand.Append("SELECT Amount FROM Fees WHERE FeeID = 1");
                DataSet LateFeesSet = CSUtilities.GetDataSet("amount", sqlCommand.ToString());
                // No Fees row 1 ends the method; an amount of 0 or less falls through and posts
                // nothing.
                if (LateFeesSet != null && LateFeesSet.Tables[0].Rows.Count > 0)
                {
                    totalLate = Convert.ToInt32(LateFeesSet.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    return;
                }
            
			    if(totalLate > 0)
			    {
				    CSBilling billingClass = new CSBilling();
				    CSLateFeeLogic lateFeeLogic = new CSLateFeeLogic();
				    int memberID = 0;
				    int lastMemberID = 0;
				
				
					
				    sqlCommand.Remove(0, sqlCommand.Length);
                    // The FENRONIA customisation also counts invoices whose late date is today.
                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENRONIA)
                        sqlCommand.Append("Select * From Invoices WHERE RemainingBalance <> 0 AND LateDate > 0 AND LateDate <= ");
                    else
                        sqlCommand.Append("Select * From Invoices WHERE RemainingBalance <> 0 AND LateDate > 0 AND LateDate < ");
				    sqlCommand.Append(today);
				    sqlCommand.Append(" ORDER BY MemberID, InvoiceID");
				    // Rows are ordered by member and then invoice, which the per-member running
				    // total below relies on.
				    getSet = CSUtilities.GetDataSet("late", sqlCommand.ToString());
				    int creditAmount = 0;
				    int runningAmount = 0;
				    int lastDate = 0;
				    for(int i=0;i<getSet.Tables[0].Rows.Count;i++)
				    {
				
					    // Looks for a general ledger entry of sales type 13 linked to fee 1 and
					    // posted on or after this invoice's late date; any match means a fee has
					    // already been charged for this lateness.
					    sqlCommand.Remove(0, sqlCommand.Length);
					    sqlCommand.Append("Select GeneralLedgerID from GeneralLedger WHERE SalesTypeID = ");
					    sqlCommand.Append(13);
					    sqlCommand.Append(" AND LinkedTableID = 1 AND DatePosted >= ");
					    sqlCommand.Append(getSet.Tables[0].Rows[i]["LateDate"]);
					    sqlCommand.Append(" AND MemberID = ");
					    sqlCommand.Append(getSet.Tables[0].Rows[i]["MemberID"].ToString());
					
					    DataSet lateFeeSet = CSUtilities.GetDataSet("chargeFee", sqlCommand.ToString());
					    memberID = Convert.ToInt32(getSet.Tables[0].Rows[i]["MemberID"].ToString());
					    invoiceID = Convert.ToInt32(getSet.Tables[0].Rows[i]["InvoiceID"]);

                    // runningAmount restarts for each member and adds up that member's overdue
                    // balances in invoice order. Example: invoices of 30 and 20 give 30 on the
                    // first row and 50 on the second.
                    if (lastMemberID != memberID)
                    {
                        runningAmount = 0;
                        lastMemberID = memberID;
                    }

                    runningAmount += (int)getSet.Tables[0].Rows[i]["RemainingBalance"];
                   

                    if (lateFeeSet == null || lateFeeSet.Tables[0].Rows.Count <= 0)
                    {
                        // Despite its name, this holds the current invoice's remaining balance,
                        // which the credit test below compares against.
                        lastDate = (int)getSet.Tables[0].Rows[i]["RemainingBalance"];
					    billingClass.SaleID = 1;

					    // Fees are considered only when billing reports an amount owed above 0.
					    if(billingClass.GetCurrentAmountOwed(memberID) > 0)
					    {	
                            sqlCommand.Remove(0, sqlCommand.Length);
                            // Invoice details not yet attached to an invoice, with a negative
                            // total and not described as payments, count as credit.
                            sqlCommand.Append("Select * from InvoiceDetails Where InvoiceID = 0 AND Total < 0 AND Description <> 'Payment Received' AND Description <> 'Payment Posted' AND MemberID = ");
                            sqlCommand.Append(memberID);
                            lateFeeSet = CSUtilities.GetDataSet("credit applied", sqlCommand.ToString());
                            if (lateFeeSet != null && lateFeeSet.Tables[0].Rows.Count > 0)
                            {
                                creditAmount = 0;
                                for (int j = 0; j < lateFeeSet.Tables[0].Rows.Count; j++)
                                {
                                    creditAmount += (int)lateFeeSet.Tables[0].Rows[j]["Total"];
                                }
                                // The negative totals are summed and negated into a positive
                                // credit. Example: details of -40 and -25 give 65, which covers an
                                // invoice of 20 with a running total of 50, so no fee.
                                creditAmount *= -1;
                                if (creditAmount >= lastDate && creditAmount >= runningAmount)
                                {
                                    continue;
                                }
                            }
                            
                            if (runningAmount > 0)
                            {

                                // Each qualifying invoice row calls AcceptAdjustment with the full
                                // fee and sales type 13, so a member can be charged once for each
                                // overdue invoice with no fee since its late date.
                                billingClass.AcceptAdjustment(memberID, totalLate, 13);
                            } //end run amt > 0	
					    }
                    }//end no late fee posted
                }
            
            
                }
            }
            


        }
        /// <summary>
        /// Returns whole days since the date recorded for the given batch type, or 2 when that date
        /// cannot be found. The daily update and post-invoice types read LastUpdateUpdate; every
        /// other type reads the newest BatchDate in BatchProcessingActions.
        /// </summary>
        public long GetLastUpdate(int whichOne)
        {
            //if this is the first time running, put a value of 2 in the first time around.
            string sqlCommand = CSConstants.NONE_STRING;
             DataSet getSet = null;
             try
             {
                 if (whichOne == CSConstants.BATCH_ACTION_DAILY_UPDATE || whichOne == CSConstants.BATCH_ACTION_POST_INVOICE)
                 {
                     
                                                      
                     sqlCommand = "Select LastUpdateUpdate from Maintenance Where ClubID = ";
                     sqlCommand += CSGlobals.ClubID.ToString();
                     getSet = CSUtilities.GetDataSet("Maintenance", sqlCommand);
                     // Returning from inside the try still runs the finally block, which has
                     // nothing to dispose on the null path.
                     if (getSet == null || getSet.Tables[0].Rows.Count == 0)
                        return 2;
                    m_DateLastRunUpdate = (int)getSet.Tables[0].Rows[0]["LastUpdateUpdate"];
                 }
                 else
                 {
                    sqlCommand = "Select * from BatchProcessingActions Where BatchType = ";
                    sqlCommand += whichOne.ToString();
                    sqlCommand += " ORDER BY BatchDate DESC";
                    getSet = CSUtilities.GetDataSet("Maintenance", sqlCommand);
                    if (getSet == null || getSet.Tables[0].Rows.Count == 0)
                    return 2;
                    m_DateLastRunUpdate = (int)getSet.Tables[0].Rows[0]["BatchDate"];

                
                }
            }
            catch (Exception)
            {                
                // Any exception, such as a non-int column, also yields 2, the same as a missing
                // row.
                return 2;
            }
            finally
            {
               if(getSet != null)
               {
                   getSet.Dispose();
               }
            }

                    
		
            long daysAgo = 0;
            // A stored 0 is treated as two days ago. Example: a last run dated the 10th gives 2 on
            // the 12th, and 0 when run again the same day.
            if (m_DateLastRunUpdate == 0)
            {
                daysAgo = 2;
            }
            else
            {
                DateTime dateLastRun = CSUtilities.MakeDateFromInt(m_DateLastRunUpdate);
                daysAgo = (DateTime.Today - dateLastRun).Days;
            }
                return daysAgo;
        }

        /// <summary>
        /// Moves the remaining units of passes whose expiration date is before today into
        /// UnitsExpired and zeroes UnitsRemaining; the UnitsExpired = 0 test keeps a pass from
        /// being expired twice.
        /// </summary>
        public void UpdateExpiredGuestPasses()
        {
            int today = CSUtilities.GetDate(System.DateTime.Now);
            String sqlCmd = "UPDATE GuestPasses SET UnitsExpired = UnitsRemaining, UnitsRemaining = 0 WHERE ExpirationDate < ";
            sqlCmd += today.ToString();
            sqlCmd += " AND UnitsExpired = 0 AND UnitsRemaining <> 0";
            CSUtilities.IssueNonQuery(sqlCmd);
        }

        /// <summary>
        /// Updates the CheckinInfo table.
        /// </summary>
        private void UpdateCheckinInfoTable()
        {
            //First go through all members.
            //order by memberid, datein
            try
            {
                StringBuilder sqlCmd = new StringBuilder();
                StringBuilder updateCommand = new StringBuilder();
                // Only visits whose in and out date or time differ are counted, sorted by member
                // and date so each member's visits form one contiguous run.
                sqlCmd.Append("Select * from Checkin where  (DateIn <> DateOut OR Timein <> TimeOut)  order by MemberID, DateIn");
                DataSet allVisits = CSUtilities.GetDataSet("all visits", sqlCmd.ToString());

                if (allVisits != null)
                {
                    int allMembers = 0;
                    int realID = 0;
                    int dateIn = 0;
                    int count = allVisits.Tables[0].Rows.Count;
                    int thisYearCount;
                    int totalCount;
                    int today = CSUtilities.GetDate(DateTime.Now);
                    // Integer division and multiplication by 100 set the day digits to 00, so
                    // DateIn greater than this counts visits from the first of the current month.
                    // Example: 20240315 becomes 20240300, and a visit on 20240301 counts.
                    today /= 100;
                    today *= 100;
                        
                    
                    // The inner while consumes one member's run and leaves i on the next member's
                    // first row; i-- steps back so the for loop's i++ lands on that row. At the
                    // end of the table i is pushed past count, so the i-- and i++ leave the loop.
                    for (int i = 0; i < count; i++)
                    {
                        allMembers = (int)allVisits.Tables[0].Rows[i]["MemberID"];
                        if (i == 0)
                            realID = allMembers;
                        thisYearCount = 0;
                        totalCount = 0;
                        while (allMembers == realID)
                        {
                            dateIn = (int)allVisits.Tables[0].Rows[i]["DateIn"];
                            totalCount++;
                            if (dateIn > today)
                                thisYearCount++;
                            i++;
                            if (i >= count)
                            {
                                //add one back because we won't get the final update
                                //without this?
                                i++;
                                break;
                            }
                            
                            allMembers = (int)allVisits.Tables[0].Rows[i]["MemberID"];
                        }
                        i--;
                        updateCommand.Remove(0, updateCommand.Length);
                        // Only updates an existing CheckinInfo row; a member with no row there
                        // gets nothing added.
                        updateCommand.Append("Update CheckinInfo Set TotalVisits = ");
                        updateCommand.Append(totalCount);
                        updateCommand.Append(",VisitsThisMonth = ");
                        updateCommand.Append(thisYearCount);
                        updateCommand.Append(" WHERE MemberID = ");
                        updateCommand.Append(realID);

                        CSUtilities.IssueNonQuery(updateCommand.ToString());

                        // Carries the id of the row that ended the run into the next iteration as
                        // the member being counted.
                        realID = allMembers;
                    }
                }
                sqlCmd.Remove(0, sqlCmd.Length);
                // Same counting for guest visits, grouped by ProspectID and written to CheckinInfo
                // under MemberID.
                sqlCmd.Append("Select * from GuestCheckin where  (DateIn <> DateOut OR Timein <> TimeOut)  order by ProspectID, DateIn");
                allVisits = CSUtilities.GetDataSet("all guest visits", sqlCmd.ToString());

                if (allVisits != null)
                {
                    int allMembers = 0;
                    int realID = 0;
                    int dateIn = 0;
                   
                    int thisYearCount;
                    int totalCount;
                    int today = CSUtilities.GetDate(DateTime.Now);
                    today /= 100;
                    today *= 100;
                    int count1 = allVisits.Tables[0].Rows.Count;

                    for (int i = 0; i < count1; i++)
                    {
                        allMembers = (int)allVisits.Tables[0].Rows[i]["ProspectID"];
                        // Rows for the walk-in id are skipped when they come up in the outer loop.
                        if (allMembers == CSGlobals.WalkinMemberID)
                            continue;
                        if (i == 0)
                            realID = allMembers;
                        thisYearCount = 0;
                        totalCount = 0;
                        while (allMembers == realID)
                        {
                            dateIn = (int)allVisits.Tables[0].Rows[i]["DateIn"];
                            totalCount++;
                            if (dateIn > today)
                                thisYearCount++;
                            i++;
                            if (i >= count1)
                            {
                                i++;
                                break;
                            }

                            allMembers = (int)allVisits.Tables[0].Rows[i]["ProspectID"];
                        }
                        i--;
                        updateCommand.Remove(0, updateCommand.Length);
                        updateCommand.Append("Update CheckinInfo Set TotalVisits = ");
                        updateCommand.Append(totalCount);
                        updateCommand.Append(",VisitsThisMonth = ");
                        updateCommand.Append(thisYearCount);
                        updateCommand.Append(" WHERE MemberID = ");
                        updateCommand.Append(realID);

                        CSUtilities.IssueNonQuery(updateCommand.ToString());

                        realID = allMembers;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// Adds one status 9 row per Messages row, so a member with three messages gets three rows
        /// in CheckinResults.
        /// </summary>
        private void CheckForMessages(int memberID)
        {
            try
            {
                StringBuilder sqlBuilder = new StringBuilder();
                sqlBuilder.Append("Select * from Messages");
                if(memberID != 0)
                {
                    sqlBuilder.Append(" Where MemberID = ");
                    sqlBuilder.Append(memberID);
                }
                DataSet messageSet = CSUtilities.GetDataSet("messages", sqlBuilder.ToString());
                if (messageSet != null && messageSet.Tables[0].Rows.Count > 0)
                {
                    StringBuilder sqlInsert = new StringBuilder();
                    for (int i = 0; i < messageSet.Tables[0].Rows.Count; i++)
                    {
                        sqlInsert.Remove(0, sqlInsert.Length);
                        sqlInsert.Append("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES(");
                        sqlInsert.Append(messageSet.Tables[0].Rows[i]["MemberID"].ToString());
                        sqlInsert.Append(",9,1)");
                        CSUtilities.IssueNonQuery(sqlInsert.ToString());
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Updates memberships where the customer is only allowed a certain amount of visits.
        /// </summary>
        private void UpdateLimitedVisits()
        {
            //get the sum of the memberships that apply
            //start by getting the memberships with the applicable restrictions.
            try
            {
                // Reads plans with restriction types 8, 9, 10 and 11. Below, 8, 9 and 10 are
                // counted over a yearly, monthly and weekly window anchored on the membership's
                // activation date; 11 and any other type count only visits after today.
                StringBuilder sqlCmd = new StringBuilder();
                sqlCmd.Append("SELECT MembershipPlanRestrictions.TypeOfRestriction, MembershipPlanRestrictions.Quantity, Memberships.MembershipID");
                sqlCmd.Append(" FROM (MembershipPlan INNER JOIN Memberships ON MembershipPlan.PlanID = Memberships.PlanID) INNER JOIN MembershipPlanRestrictions ON Memberships.PlanID = MembershipPlanRestrictions.MembershipPlanID");
                sqlCmd.Append(" WHERE (((MembershipPlanRestrictions.TypeOfRestriction)= ");
                sqlCmd.Append(8);
                sqlCmd.Append(" OR (MembershipPlanRestrictions.TypeOfRestriction) = ");
                sqlCmd.Append(9);
                sqlCmd.Append(" OR (MembershipPlanRestrictions.TypeOfRestriction) = ");
                sqlCmd.Append(11);
                sqlCmd.Append(" OR (MembershipPlanRestrictions.TypeOfRestriction) = ");
                sqlCmd.Append(10);
                sqlCmd.Append(" ))");

                DataSet limitedSet = CSUtilities.GetDataSet("update limited visits", sqlCmd.ToString());

                if (limitedSet == null)
                    return;

                int restrictionType;
                int quantity;
                int amountOfCheckins;
                DateTime startDate;
                string memberShipID;

                StringBuilder checkinCmd = new StringBuilder();

                DataSet getSet = null;

                DateTime today = DateTime.Now;
                DateTime yearStart = today.AddYears(-1);
                DateTime monthStart = today.AddMonths(-1);
                DateTime weekStart = today.AddDays(-7);

                //Also the start date is going to have to be in sync with that number of weeks or days...(e.g. 7 days, 14 days,21 days)
                int theYear = CSUtilities.GetDate(yearStart);
                int theMonth = CSUtilities.GetDate(monthStart);
                int theWeek = CSUtilities.GetDate(weekStart);
                int theDate = CSUtilities.GetDate(today);

                //we need to get the quantity of this membership.

                for(int i=0;i<limitedSet.Tables[0].Rows.Count;i++)
                {

                    restrictionType = (int)limitedSet.Tables[0].Rows[i]["TypeOfRestriction"];
                    quantity = (int)limitedSet.Tables[0].Rows[i]["Quantity"];
                    memberShipID = limitedSet.Tables[0].Rows[i]["MembershipID"].ToString();
                    checkinCmd.Remove(0, checkinCmd.Length);
                    checkinCmd.Append("SELECT COUNT(CheckinID) from Checkin WHERE membershipID = ");
                    checkinCmd.Append(memberShipID);
                    checkinCmd.Append(" AND (DateIn <> DateOut OR TimeIn <> TimeOut) ");
                    checkinCmd.Append(" AND DateIn > ");
                    bool useStartDate = true;
                    // The window starts from the activation date and is moved forward by whole
                    // periods while the next step is still before today. Example (type 10):
                    // activation 20240305 gives a start of 03-04, stepped to 03-11 and 03-18;
                    // 03-25 is not before 03-20, so visits after 20240318 count.
                    startDate = GetStartDate(memberShipID);
                    // The count query uses DateIn greater than this date, so starting one day
                    // early makes the anniversary day itself count.
                    startDate = startDate.AddDays(-1); //have to do this to get the next monday, wednesday, etc...
                    int testDay = startDate.Day;
                    int testMonth = startDate.Month;
                    switch (restrictionType)
                    {
                        case 8:
                            if (useStartDate)
                            {
                                
                                while (startDate.AddYears(1) < DateTime.Today)
                                {
                                    startDate = startDate.AddYears(1);

                                }
                                checkinCmd.Append(CSUtilities.GetDate(startDate));
                            }
                            else
                            {
                                checkinCmd.Append(theYear);
                            }
                            break;
                        case 9:
                            if (useStartDate)
                            {
                                
                                while(startDate.AddMonths(1) < DateTime.Today)
                                {
                                    startDate = startDate.AddMonths(1);
                                }
                                // AddMonths clamps to the end of shorter months, so the day can
                                // drift down; this walks forward within the month back toward the
                                // original day. Example: start 20240130 steps to 02-29 and 03-29
                                // when today is 04-15, and is walked forward to 03-30.
                                if (testDay != startDate.Day)
                                {
                                    //e.g. 1/31 to get the next month we need to go back to 2/28 (in leap year 2/29)
                                    if (testDay > startDate.Day)
                                    {
                                        testMonth = startDate.Month;
                                        while (startDate.AddDays(1).Day <= testDay && startDate.AddDays(1).Month == testMonth)
                                        {
                                            startDate = startDate.AddDays(1);
                                        }
                                    }
                                }
                                checkinCmd.Append(CSUtilities.GetDate(startDate));
                            }
                            else
                            {
                                checkinCmd.Append(theMonth);
                            }
                            break;
                        case 10:
                            if (useStartDate)
                            {
                                
                                while(startDate.AddDays(7) < DateTime.Today)
                                {
                                    startDate = startDate.AddDays(7);	
                                }
                                checkinCmd.Append(CSUtilities.GetDate(startDate));
                            }
                            else
                            {
                                checkinCmd.Append(theWeek);
                            }
                            break;
                        case 11:
                            // Type 11 counts only visits dated after today.
                            checkinCmd.Append(theDate);
                            break;
                        default:
                            checkinCmd.Append(theDate);
                            break;
                    }
                    getSet = CSUtilities.GetDataSet("amount of checkins", checkinCmd.ToString());

                    // A failed count query skips this membership and leaves its VisitsRemaining
                    // unchanged.
                    if (getSet == null)
                    {
                        continue;
                    }
                    amountOfCheckins = Convert.ToInt32(getSet.Tables[0].Rows[0][0]);

                    // VisitsRemaining can go negative when visits exceed the allowance. Example:
                    // quantity 8 with 10 counted visits stores -2.
                    int remainder = quantity - amountOfCheckins;
                    checkinCmd.Remove(0, checkinCmd.Length);

                    checkinCmd.Append("Update memberships set VisitsRemaining = ");
                    checkinCmd.Append(remainder);
                    checkinCmd.Append(" Where MembershipID = ");
                    checkinCmd.Append(memberShipID);

                    CSUtilities.IssueNonQuery(checkinCmd.ToString());

                }   
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses each member's negative invoice balances as credit against that member's positive
        /// invoices, taken in the order the database returns them, and puts any leftover credit
        /// back as a negative balance.
        /// </summary>
        private void UpdateInvoicesWithNegativeBalances()
        {
            //this function will loop through all open invoices and look for negative amounts 
            //if negative amounts, then we will use those to bring down the amount owed first
            try
            {
                StringBuilder sqlCmd = new StringBuilder();
                DataSet getSet = null;
                StringBuilder invoiceCmd = new StringBuilder();
                DataSet invoiceSet = null;
                StringBuilder invoiceDataCmd = new StringBuilder();
                DataSet invoiceDataSet = null;
                StringBuilder updateCommand = new StringBuilder();
                StringBuilder deleteCommand = new StringBuilder();
                StringBuilder sqlBuilder = new StringBuilder();
                DataSet newInvoiceSet = null;
                int negativeAmount = 0;

                sqlCmd.Append("Select DISTINCT (MemberID) from Invoices Where RemainingBalance < 0");
                getSet = CSUtilities.GetDataSet("negative invoices", sqlCmd.ToString());
                if (getSet != null && getSet.Tables[0].Rows.Count > 0)
                {
                    int invoiceID = 0;
                    int memberID = 0;
                    for(int i=0;i<getSet.Tables[0].Rows.Count;i++)
                    {
                        memberID = (int)getSet.Tables[0].Rows[i]["MemberID"];
                        negativeAmount = 0;
                        invoiceID = 0;  
                        invoiceCmd.Remove(0, invoiceCmd.Length);
                        invoiceCmd.Append("Select * from Invoices Where RemainingBalance < 0 AND MemberID = ");
                        invoiceCmd.Append(memberID);
                        invoiceSet = CSUtilities.GetDataSet("negative invoice this member", invoiceCmd.ToString());

                        if (invoiceSet != null && invoiceSet.Tables[0].Rows.Count > 0)
                        {
                            for (int j = 0; j < invoiceSet.Tables[0].Rows.Count; j++)
                            {
                                // Sums the negative balances. Example: balances of -30 and -20
                                // give -50, negated below to a credit of 50.
                                negativeAmount += (int)invoiceSet.Tables[0].Rows[j]["RemainingBalance"];
                            }

                            invoiceDataCmd.Remove(0, invoiceDataCmd.Length);
                            invoiceDataCmd.Append("Select * from Invoices Where RemainingBalance > 0 AND MemberID = ");
                            invoiceDataCmd.Append(memberID);
                            invoiceDataSet = CSUtilities.GetDataSet("members positive invoices", invoiceDataCmd.ToString());
                            negativeAmount *= -1;
                            if (invoiceDataSet != null && invoiceDataSet.Tables[0].Rows.Count > 0)
                            {
                                updateCommand.Remove(0, updateCommand.Length);
                                // All negative invoices are zeroed first; the credit now lives
                                // only in negativeAmount until it is applied or put back.
                                updateCommand.Append("Update Invoices Set RemainingBalance = 0 Where RemainingBalance < 0 AND MemberID = ");
                                updateCommand.Append(memberID);
                                CSUtilities.IssueNonQuery(updateCommand.ToString());
                                int remainingAmount = 0;
                                	
                                for (int j = 0; j < invoiceDataSet.Tables[0].Rows.Count; j++)
                                {
                                    invoiceID = (int)invoiceDataSet.Tables[0].Rows[j]["InvoiceID"];
                                    remainingAmount = (int)invoiceDataSet.Tables[0].Rows[j]["RemainingBalance"];
                                    // Example: credit 50 against invoices of 40 and 30 leaves the
                                    // first at 0 with 10 credit left, then the second at 20 with
                                    // credit 0, and the loop stops.
                                    if (remainingAmount > negativeAmount)
                                    {
                                        remainingAmount -= negativeAmount;
                                        negativeAmount = 0;
                                    }
                                    else
                                    {
                                        negativeAmount -= remainingAmount;
                                        remainingAmount = 0;
                                    }


                                    updateCommand.Remove(0, updateCommand.Length);
                                    updateCommand.Append("Update Invoices Set RemainingBalance = ");
                                    updateCommand.Append(remainingAmount);
                                    // An invoice brought to 0 also gets today's date in
                                    // PrintedDate.
                                    if (remainingAmount == 0)
                                    {
                                        updateCommand.Append(",PrintedDate = ");
                                        updateCommand.Append(CSUtilities.GetDate(DateTime.Now));
                                    }
                                    updateCommand.Append(" Where InvoiceID = ");
                                    updateCommand.Append(invoiceID);

                                    CSUtilities.IssueNonQuery(updateCommand.ToString());
                                    if (negativeAmount == 0)
                                    {
                                        break;
                                    }

                                }
                                
                            }

                            // Leftover credit with no positive invoice touched (invoiceID still 0)
                            // clears the member's balances only when all attached invoice details
                            // sum to 0. Otherwise the credit goes back negative on the last
                            // invoice updated. Example: credit 50 against one invoice of 30 leaves
                            // that invoice at -20.
                            if (negativeAmount > 0)
                            {
                                if (invoiceID == 0)
                                {
                                    //No positive invoices, clear the balances when the invoice details add up to nothing.
                                    int detailCount = 0;
                                    int detailTotal = 0;
                                    int invDetailSum = 0;
                                    sqlBuilder.Remove(0, sqlBuilder.Length);
                                    sqlBuilder.Append("Select Total FROM InvoiceDetails WHERE InvoiceID <> 0 AND MemberID = ");
                                    sqlBuilder.Append(memberID);
                                    newInvoiceSet = CSUtilities.GetDataSet("invoiceDetails negative invoices", sqlBuilder.ToString());
                                    if (newInvoiceSet != null)
                                    {
                                        detailCount = newInvoiceSet.Tables[0].Rows.Count;
                                        try
                                        {
                                            for (int j = 0; j < detailCount; j++)
                                            {
                                                detailTotal = Convert.ToInt32(newInvoiceSet.Tables[0].Rows[j][0]);
                                                invDetailSum += detailTotal;
                                            }
                                            if (invDetailSum == 0)
                                            {
                                                updateCommand.Remove(0, updateCommand.Length);
                                                updateCommand.Append("Update Invoices Set RemainingBalance = 0 Where MemberID = ");
                                                updateCommand.Append(memberID);
                                                CSUtilities.IssueNonQuery(updateCommand.ToString());
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            invDetailSum = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    //Put the credit that is left over back on the last invoice.
                                    deleteCommand.Remove(0, deleteCommand.Length);
                                    deleteCommand.Append("Update Invoices Set RemainingBalance = ");
                                    deleteCommand.Append(negativeAmount * -1);
                                    deleteCommand.Append(" Where MemberID = ");
                                    deleteCommand.Append(memberID);
                                    deleteCommand.Append(" AND InvoiceID = ");
                                    deleteCommand.Append(invoiceID);
                                    CSUtilities.IssueNonQuery(deleteCommand.ToString());
                                }
                            }
                        }
                    }                
                }
            }
            catch(Exception excep)
            {
                // Any exception is logged and the method ends; updates already issued stay in the
                // database.
                CSErrorLog.WriteToErrorLog(excep.Message);
            }
        }

        //This function will get the date of the membership
        private DateTime GetStartDate(string membershipID)
        {
            // Returns the membership's ActivateDate, or the current moment when the row is missing
            // or the lookup fails; the exception text is shown only for the reseller
            // customization.
            DateTime startDate;
            try
            {

                StringBuilder sqlCmd = new StringBuilder();
                sqlCmd.Append("Select * from Memberships Where MembershipID = ");
                sqlCmd.Append(membershipID);

                DataSet getSet = CSUtilities.GetDataSet("start date", sqlCmd.ToString());
                if (getSet != null && getSet.Tables[0].Rows.Count > 0)
                {
                    startDate = CSUtilities.MakeDateFromInt((int)getSet.Tables[0].Rows[0]["ActivateDate"]);
                }
                else
                {
                    //current date.
                    startDate = System.DateTime.Now;
                }
            }
            catch (Exception exceptionVar)
            {
                if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_RESELLER)
                MessageBox.Show(exceptionVar.Message);
                startDate = System.DateTime.Now;
            }
            return startDate;
        }
        /// <summary>
        /// This function will return true if the member has a rejected credit card transaction
        /// on or after toDate.
        /// </summary>
        private bool CreditCardDenied(int memberID, int toDate)
        {
            bool cardBounced = false;
            StringBuilder sqlCmd = new StringBuilder();
            // Latest EftRequest date among the member's EFT transactions with status 'R'.
            sqlCmd.Append("SELECT Max(EftRequest.CurDate) AS LastDate FROM EFTtransactions INNER JOIN EftRequest ON EFTtransactions.EftID = EftRequest.EftID WHERE EFTTransactions.Status = 'R' AND MemberID = ");
            sqlCmd.Append(memberID);
            DataSet getSet = CSUtilities.GetDataSet("credit card denial", sqlCmd.ToString());
            if(getSet != null && getSet.Tables[0].Rows.Count > 0)
            {
                string lastDate = getSet.Tables[0].Rows[0][0].ToString();
				try
				{
					// MAX over no matching rows gives one NULL row, whose ToString is empty, so
					// the result is false.
					if (lastDate == null ||lastDate.Length <= 0)
					{
						return false;
					}
					
					// A rejection on or after the invoice's ToDate counts as denied; a value that
					// does not convert is caught and gives false.
					int rejectDate = Convert.ToInt32(lastDate);
					//Remember the date is not going to be exact, only a rough formatted date of YEAR*10000 + Month*100 + Day, e.g 3/20/04 is
					//20040320
					if (rejectDate >= toDate)
					{
						cardBounced = true;
					}
				}					
				catch(Exception)
				{					
				}
            }

            return cardBounced;
        }
        /// <summary>
        /// Adds CHECKIN_STATUS_AGE_LIMIT_WARNING rows for members younger than
        /// CSGlobals.MinimumCheckinAge; a memberID of 0 or below checks every MemberDetails row.
        /// </summary>
        public void CheckMinimumAge(int memberID)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            DataSet getSet = null;
            try
            {
                int today = CSUtilities.GetDate(DateTime.Now);
                // Subtracting age times 10000 moves an integer date back that many years. Example:
                // 20240315 with age 18 gives 20060315, and any DOB after it belongs to someone
                // under 18.
                today -= (CSGlobals.MinimumCheckinAge * 10000);
                sqlBuilder.Append("Select MemberID from MemberDetails Where DOB > ");
                sqlBuilder.Append(today);
                if (memberID > 0)
                {
                    sqlBuilder.Append(" AND MemberID = ");
                    sqlBuilder.Append(memberID);
                }
                getSet = CSUtilities.GetDataSet("min age", sqlBuilder.ToString());
                if (getSet != null && getSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < getSet.Tables[0].Rows.Count; i++)
                    {
                        sqlBuilder.Remove(0, sqlBuilder.Length);
                        sqlBuilder.Append("Insert Into CheckinResults (MemberID,CheckinStatusID,Active) Values(");
                        sqlBuilder.Append(getSet.Tables[0].Rows[i][0]);
                        sqlBuilder.Append(",");
                        sqlBuilder.Append(CSConstants.CHECKIN_STATUS_AGE_LIMIT_WARNING);
                        sqlBuilder.Append(",1)");
                        CSUtilities.IssueNonQuery(sqlBuilder.ToString());
                    }
                }
            }
            catch (Exception)
            { 
            }
        }
        /// <summary>
        /// Adds CHECKIN_STATUS_OPEN_INVOICE to every MemberDetails row whose ResponsibleMemberID
        /// names a member with an open balance; the payer's own row is included when it names
        /// itself as responsible.
        /// </summary>
        private void OpenInvoiceCheckin()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            DataSet getInvoiceSet = CSUtilities.GetDataSet("open invoices",
                "Select Distinct (MemberID) From Invoices Where RemainingBalance > 0");
            if (getInvoiceSet != null && getInvoiceSet.Tables[0].Rows.Count > 0)
            {
                CSBilling cBilling = new CSBilling();
                StringBuilder openCmd = new StringBuilder();
                DataSet memberSet=null;
                for (int i = 0; i < getInvoiceSet.Tables[0].Rows.Count; i++)
                {
                    // A member qualifies only when billing reports a positive amount owed and the
                    // sum over all that member's invoices is also positive.
                    if (cBilling.GetCurrentAmountOwed((int)getInvoiceSet.Tables[0].Rows[i]["MemberID"]) > 0)
                    {
                        //Check to see if this is due to late charges
                        sqlBuilder.Remove(0, sqlBuilder.Length);
                        sqlBuilder.Append("Select SUM(RemainingBalance) From Invoices Where MemberID = ");
                        sqlBuilder.Append(getInvoiceSet.Tables[0].Rows[i]["MemberID"]);
                        DataSet OpenBalance = CSUtilities.GetDataSet("late payments remaining balance", sqlBuilder.ToString());
                        if (OpenBalance != null && OpenBalance.Tables[0].Rows.Count > 0)
                        {
                            int sum = Convert.ToInt32(OpenBalance.Tables[0].Rows[0][0]);
                            // A total of 0 or less means credits cover the open invoices, so no
                            // flag is written for this payer or any dependent.
                            if (sum <= 0)
                                continue;
                        }

                        openCmd.Remove(0, openCmd.Length);
                        openCmd.Append("Select MemberID,ResponsibleMemberID from MemberDetails Where ResponsibleMemberID = ");
                        openCmd.Append(getInvoiceSet.Tables[0].Rows[i]["MemberID"]);
                        memberSet = CSUtilities.GetDataSet("OpenInvoiceCheckin", openCmd.ToString());
                        if (memberSet != null)
                        {
                            for (int j = 0; j < memberSet.Tables[0].Rows.Count; j++)
                            {
                                openCmd.Remove(0, openCmd.Length);
                                openCmd.Append("Insert into CheckinResults (MemberID,CheckinStatusID,Active) Values(");
                                openCmd.Append(memberSet.Tables[0].Rows[j]["MemberID"]);
                                openCmd.Append(",");
                                openCmd.Append(CSConstants.CHECKIN_STATUS_OPEN_INVOICE);
                                openCmd.Append(",1)");
                                CSUtilities.IssueNonQuery(openCmd.ToString());
                            }
                        }
                    }
                }
            }
        }
    }
}
