/*
 * Builds Crystal Reports documents for the application's report screens. GetReport takes a report
 * file path and a module ID, normalises the path and checks that the file exists, then hands it to
 * a per-report helper. Most helpers show WinForms dialogs to collect a date range, member,
 * employee, club or other choice. They then load the .rpt through GetReportDocument, which points
 * every table at the configured database, and append Crystal record-selection clauses through
 * AddToReportFilter. Those clauses build up in the static _RecordSelection string: GetReport
 * empties it before dispatch and copies it into the document's RecordSelectionFormula afterwards,
 * so one GetReport call must finish before another starts. Helpers return null on Cancel or after
 * showing an error message, and a few fill temp tables through CSUtilities instead of adding
 * clauses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;

using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Threading;
namespace ElreRia
{
    /// <summary>
    /// All members are static and the constructor is private, so callers use the class only through
    /// GetReport and ReportPath. Its per-call state lives in the two static fields below, so two
    /// GetReport calls running at once would share and overwrite the same filter string.
    /// </summary>
    public class Crystal
    {

        #region Class Variables

        /// <summary>
        /// Folder prefix for the receipt reports. It stays null until ReportPath is given a
        /// non-empty value, and PrintReceipt concatenates a file name directly onto it.
        /// </summary>
        static string m_ReportPath=null;
        /// <summary>
        /// Holds the Crystal record-selection formula for the report being built. GetReport empties
        /// it, GetReportDocument may replace it with the report's saved formula, AddToReportFilter
        /// appends to it, and GetReport finally copies it into the document. An empty value means
        /// there is nothing to apply.
        /// </summary>
        static string _RecordSelection = string.Empty;

        /// <summary>
        /// The folder is kept exactly as given, with no trimming and no separator added. It must
        /// already end with a path separator, or PrintReceipt's "folder + file name" concatenation
        /// will not form a valid path.
        /// </summary>
        public static string ReportPath
        {
            get { return Crystal.m_ReportPath; }
            // Null or empty assignments are silently ignored. Once a folder has been set it cannot
            // be cleared, only replaced by another non-empty string.
            set { if ((value != null) && (value.Length > 0)) { Crystal.m_ReportPath = value; } }
        }

        /// <summary>
        /// Names the integer module IDs that callers pass to GetReport. The numbers are neither
        /// contiguous nor in name order, and the switch compares them through (int) casts, so
        /// changing a value changes which helper a caller's ID reaches. IDs here with no case in
        /// the switch, such as active members and active memberships, fall to the default branch
        /// and get no dialog.
        /// </summary>
        private enum ReportModuleIDs
        {
            MailingLabels5351 = 1,
            MailingLabels8160 = 4,
            JoinDate = 2,
            MembersWithoutPictures = 3,
            CheckinByMember = 10,
            CheckinByProgram = 11,
            ActiveMemberships = 12,
            ActiveMembers = 14,
            CheckinByDate = 15,
            CheckinByDayOfWeek = 16,
            CheckinByHourOfDay = 17,
            Notes = 18,
            CheckinByMonthOfYear = 19,
            GuestCheckin = 20,
            MembersByAge = 21,
            BirthdaysBymonth = 22,
            GuestPassUsage = 23,
            Prospects = 27,
            EmergencyContacts = 29,
            JoinMonth = 25,
            ExpiringMemberships = 30,
            Demographics = 32,
            MembersInfo = 33,
            Campaigns = 34,
            CancelledMemberships = 35,
            ExpiredMemberships = 36,
            EmployeeLogin = 37,
            RemainingLimits = 41,
            WeightsAndMeasures = 42,
            NextMeasureDate = 43,
            NoSale = 45,
            FrozenMembers = 46,
            InventoryHistory = 48,
            MemberApplication = 49,
            MembershipRenewalForm = 50,
            MembershipSalesCash = 101,
            MembershipSalesAccrual = 102,
            DailySales = 103,
            MembersCard = 104,
            SalesTax = 105,
            DuplicateReceipt = 106,
            InventoryReport = 107,
            DailySalesDetails = 108,
            CashDrawerReconciliation = 109,
            MemberReferral = 110,
            TimeClock = 112,
            SalesByHour=116,
            AssignedLockers = 150,
            AvailableLockers = 151,
            Invoice = 201,
            AccountsReceivable = 202,
            AccountHistory = 203,
            PastInvoice = 204,
            BillingDOM = 205,
            EFTinvoice = 206,
            EFTcurrent = 207,
            CurrentAmountDue = 208,
            CurrentAccountsReceivable = 209,
            SalesByMember = 210,
            ExpiringCreditCards = 301   // How many credit cards on record expiring within what time frame?
        };
    
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Stops outside code from creating instances. GetReport clears the shared filter itself on
        /// every call, so report building does not depend on this reset.
        /// </summary>
        private Crystal()
        {
            _RecordSelection = string.Empty;
        }
        #endregion
        #region Public Class Methods 
        /// <summary>
        /// Returns the loaded, connected and filtered document for ReportFile, choosing the helper
        /// by ModuleID. It returns null when the file is missing, when a helper returns null after
        /// Cancel, or when an exception is caught here. The shared filter is reset at the start and
        /// applied at the end, so the helpers in between only append to it.
        /// </summary>
        public static ReportDocument GetReport(string ReportFile , int ModuleID)
        {
            // Receives the chosen branch's result. It stays null when a helper's dialog is
            // cancelled, and that null is what GetReport hands back.
            ReportDocument XXYY=null;
            // Collapses doubled backslashes, so "C:\\\\Reports\\\\a.rpt" becomes
            // "C:\\Reports\\a.rpt". A leading network-share prefix is kept.
            bool isSharePath = ReportFile.StartsWith("\\\\");
            ReportFile = ReportFile.Replace("\\\\", "\\");
            // The Replace above also halves a leading share prefix to a single backslash, so this
            // test sees the prefix gone and puts one backslash back in front. A path that started
            // with two backslashes therefore starts with two again, while doubled separators
            // further along stay collapsed.
            if (isSharePath && !ReportFile.StartsWith("\\\\"))
                ReportFile = "\\" + ReportFile;
            // Cleared before any helper runs, because helpers only ever append to it. Without this
            // step, clauses left over from the previous report would be AND-ed into this one.
            _RecordSelection = string.Empty;
            
            try
            {
                // The existence check uses the normalised path, and a missing file is reported
                // with that same path in the message. Helpers that derive another file name from
                // it, such as the detail variants, run their own existence check on the derived
                // name.
                if (File.Exists(ReportFile))
                {
                    // Each case passes the path to one helper that collects the user's choices.
                    // Several IDs share a helper, and a helper may ask for a member, a date range,
                    // a club or other options before it loads the file.
                    switch (ModuleID)
                    {
                        case (int)ReportModuleIDs.MailingLabels5351:
                        // Both label IDs run the same helper with the same logic, so any
                        // difference between them comes only from the report file that is passed
                        // in.
                        case (int)ReportModuleIDs.MailingLabels8160:
                            {
                                XXYY = MailingLabels(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.JoinDate:
                        // Join date and join month both go through MembersJoinDate. As with the
                        // labels, only the report file passed in can make them differ.
                        case (int)ReportModuleIDs.JoinMonth:
                            {
                                XXYY = MembersJoinDate(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MembersWithoutPictures:
                            {
                                XXYY = MembersWithoutPictures(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CheckinByMember:
                            {
                                XXYY = CheckinByMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CheckinByProgram:
                            {
                                XXYY = CheckinByProgram(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CheckinByDayOfWeek:
                            {
                                // Day-of-week and month-of-year check-ins use the
                                // frmGetDateRangeWithoutButtons dialog, while by-date and
                                // hour-of-day use GetDateRange. Apart from the dialog, both
                                // helpers build the same Checkin.DateIn and Checkin.ClubID
                                // clauses.
                                XXYY = CheckinByDateNoTodayButton(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MembersByAge:
                            {
                                XXYY = MembersByAge(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CheckinByDate:
                            {
                                XXYY = CheckinByDate(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CheckinByHourOfDay:
                         {
                            // Hour-of-day shares CheckinByDate with the by-date report, so it gets
                            // the same inclusive date range and club clause.
                            XXYY = CheckinByDate(ReportFile);
                            break;
                         }
                        case (int)ReportModuleIDs.CheckinByMonthOfYear:
                            {
                                XXYY = CheckinByDateNoTodayButton(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.BirthdaysBymonth:
                            {
                                XXYY = GetMonthOfYear(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.GuestCheckin:
                            {
                                XXYY = GuestCheckin(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.Prospects:
                            {
                                XXYY = GetProspects(ReportFile); 
                                break;
                            }
                        case (int)ReportModuleIDs.EmergencyContacts:
                            {
                                // Emergency contacts, member info, demographics, guest pass usage,
                                // remaining limits, both EFT reports, current amount due and sales
                                // by member all go through SelectAMember. That helper narrows the
                                // report to one member when one is picked and adds a not-deleted
                                // clause in every case.
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MembersInfo:
                            {
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.ExpiringMemberships:
                            {
                                XXYY = SelectExpirationDays(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CancelledMemberships:
                            {
                                XXYY = SelectCancelledDates(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.ExpiredMemberships:
                            {
                                XXYY = SelectExpiredDays(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.EmployeeLogin:
                            {
                                XXYY = SelectEmployeeLogin(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.Demographics:
                            {
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.GuestPassUsage:
                            {
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.Notes:
                            {
                                XXYY = NotesReport(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.RemainingLimits:
                            {
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.WeightsAndMeasures:
                            {
                                XXYY = SelectAMemberWeightsAndMeasures(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.NextMeasureDate:
                            {
                                XXYY = SelectNextMeasureDate(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.NoSale:
                            {
                                XXYY = SelectNoSaleDates(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.FrozenMembers:
                            {
                                XXYY = FrozenMembers(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.InventoryHistory:
                            {
                                XXYY = SelectInventoryItem(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MemberApplication:
                            {
                                XXYY = MemberApplication(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MembershipRenewalForm:
                            {
                                XXYY = MembershipRenewalForm(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MembershipSalesCash:
                        case (int)ReportModuleIDs.MembershipSalesAccrual:
                            {
                                XXYY = MembershipSales(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.Invoice:
                        case (int)ReportModuleIDs.PastInvoice:
                            {
                                // The module ID is passed on because the past-invoice variant asks
                                // for an extra date range on Invoices.FromDate, which the
                                // current-invoice variant does not.
                                XXYY = InvoiceReport(ReportFile , ModuleID);
                                break;
                            }
                        case (int)ReportModuleIDs.SalesTax:
                            {
                                XXYY = SalesTax(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.DuplicateReceipt:
                            {
                                // PrintReceipt does not use the path passed here. It replaces it
                                // with one of two receipt files under ReportPath, chosen by the
                                // receipt printer setting.
                                XXYY = PrintReceipt(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.InventoryReport:
                            {
                                XXYY = InventoryReport(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.AccountsReceivable:
                            {
                                XXYY = AccountsReceivable(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.AccountHistory:
                            {
                                XXYY = AccountHistory(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.BillingDOM:
                            {
                                XXYY = MemberByBillingDOM(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.DailySales:
                        // Daily sales, daily sales details and sales by hour share one date-range
                        // and club dialog flow on GeneralLedger.
                        case (int)ReportModuleIDs.DailySalesDetails:
                        case (int)ReportModuleIDs.SalesByHour:
                            {
                                XXYY = DailySales(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MembersCard:
                            {
                                XXYY = MembersCard(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.EFTcurrent:
                        case (int)ReportModuleIDs.EFTinvoice:
                            {
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.ExpiringCreditCards:
                            {
                                XXYY = ExpiringCreditCard(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CashDrawerReconciliation:
                            {
                                XXYY = CashDrawerReconciliation(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.MemberReferral:
                            {
                                XXYY = MemberReferral(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.TimeClock:
                            {
                                XXYY = TimeClock(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CurrentAccountsReceivable:
                            {
                                // Current receivables need no user input, so the file is only
                                // loaded and connected and keeps whatever selection formula it was
                                // saved with.
                                XXYY = GetReportDocument(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.CurrentAmountDue:
                        case (int)ReportModuleIDs.SalesByMember:
                            {
                                XXYY = SelectAMember(ReportFile);
                                break;
                            }
                        case (int)ReportModuleIDs.AssignedLockers:
                        case (int)ReportModuleIDs.AvailableLockers:
                            {
                                // Locker reports build their club clause inline, and unlike the
                                // helpers, which default to club 1, this code starts from 0. A
                                // single-club install filters on CSGlobals.ClubID. A multi-club
                                // install adds the clause only when the ChooseClub dialog yields a
                                // positive ID, so a 0 from the dialog leaves every club in the
                                // report.
                                XXYY = GetReportDocument(ReportFile);
                                string S = string.Empty;
                                int _ClubID = 0;
                                if (CSGlobals.HowManyClubs > 1)
                                {
                                    ChooseClub theClubToChoose = new ChooseClub();
                                    theClubToChoose.ShowDialog();
                                    _ClubID = theClubToChoose.ClubID;
                                    if (_ClubID > 0)
                                    {
                                        // With club 2 chosen the clause reads
                                        // "{ClubInformation.ClubID} = 2", and AddToReportFilter
                                        // appends it to whatever formula the report was saved
                                        // with.
                                        S = "{ClubInformation.ClubID} = " + _ClubID.ToString();
                                        AddToReportFilter(XXYY, S);
                                    }
                                }
                                else
                                {
                                    S = "{ClubInformation.ClubID} = " + CSGlobals.ClubID.ToString();
                                    AddToReportFilter(XXYY, S);
                                }
                                break;
                            }
                        default:
                            {
                                // IDs without a case of their own are loaded and connected with no
                                // dialog and no added clauses, so only the file's saved selection
                                // applies.
                                XXYY = GetReportDocument(ReportFile);
                                break;
                            }
                    }

                    // The formula is written back only when the shared string has content.
                    // GetReportDocument seeded that string with the report's own formula, so this
                    // assignment adds the helper's clauses without dropping the saved ones. When
                    // the string is empty, the report keeps its formula untouched.
                    if (_RecordSelection != string.Empty)
                        XXYY.DataDefinition.RecordSelectionFormula = _RecordSelection;
                }
                else
                {
                    // Nothing is loaded for a missing file; the message shows the normalised path,
                    // so a collapsed or restored prefix is visible to the user.
                    MessageBox.Show("Could Not Find report file " + ReportFile, "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            catch (Exception Ex)
            {
                // Any exception thrown by a helper or while applying the formula is shown as its
                // bare message, and the caller gets null rather than a partly built document.
                MessageBox.Show(Ex.Message);
                return null;
            }
            return XXYY;
        }
        #endregion
        #region Private Class Methods 
        /// <summary>
        /// Builds the shared selection string. The document argument R is not read; each call
        /// extends the single string that GetReport applies at the end. The first addition is
        /// stored as it is and later ones are wrapped, so "A", then "B", then "C" gives "A AND (B)
        /// AND (C)". Call this only after GetReportDocument, because that method may overwrite the
        /// string with the saved formula.
        /// </summary>
        private static void AddToReportFilter(ReportDocument R, string Addition)
        {
            // An empty string means no clause yet, so the first addition needs no " AND " joiner
            // in front of it.
            if (_RecordSelection.Length == 0)
            {
                _RecordSelection = Addition;
            }
            else
                _RecordSelection = _RecordSelection + " AND (" + Addition + ")";
        }

        /// <summary>
        /// Adds one more discrete value to the named report parameter. ParameterName must match a
        /// parameter defined in the .rpt. The value is added to the parameter's current values
        /// instead of replacing them, so two calls with the same name leave two values. Any
        /// exception is caught here, and the report continues without the value and without telling
        /// the caller.
        /// </summary>
        private static void AddParameterFieldToReport(ReportDocument RD, string ParameterName, object Value)
        {
            try
            {
                ParameterFieldDefinitions pFDefs = RD.DataDefinition.ParameterFields;
                ParameterFieldDefinition pFD = pFDefs[ParameterName];
                ParameterValues pFVs = pFD.CurrentValues;
                ParameterDiscreteValue pDV = new ParameterDiscreteValue();

                pDV.Value = Value;
                pFVs.Add(pDV);
                pFD.ApplyCurrentValues(pFVs);
            }
            catch (Exception Err)
            {
                string S = "";
                S = Err.Message;
            }
        }

        /// <summary>
        /// Loads FileName and points every table at the database selected by CSGlobals.DBMS, using
        /// the credentials from CSUtilities. It returns the document, or null after showing the
        /// exception message if loading or log-on fails. It also seeds the shared selection string
        /// with the formula saved in the file, which is why every helper calls it before adding
        /// clauses.
        /// </summary>
        private static ReportDocument GetReportDocument(string FileName)
        {
            try
            {
                ReportDocument Doc = new ReportDocument();
                Doc.Load(FileName);
                ConnectionInfo CI = new ConnectionInfo();
                // The DBMS code decides which connection fields are filled. A code other than 1,
                // 3, 4 or 5 leaves the ConnectionInfo at its defaults, and those defaults are
                // still applied to every table below.
                if (CSGlobals.DBMS == 3)     // MS SQL Server
                {
                    CI.ServerName = "ElreRia_SQL";  // This is an ODBC Connection to SQL Server
                    CI.Password = CSUtilities.DatabasePassword;
                    CI.UserID = CSUtilities.DatabaseUserName;
                    CI.DatabaseName = CSGlobals.DatabaseName;
                }
                else if (CSGlobals.DBMS == 1) // ODBC for MS Access...
                {
                    // As in the SQL Server branch, ServerName holds a fixed name here; only the
                    // MySQL branch takes it from CSGlobals.DatabaseServer. Unlike the SQL Server
                    // and MySQL branches, this one sets no database name.
                    CI.ServerName = "ElreRia";
                    CI.Password = CSUtilities.DatabasePassword;
                    CI.UserID = CSUtilities.DatabaseUserName;
                }
                else if (CSGlobals.DBMS == 5) // OLE for MS Access
                {
                    // The OLE branch sets no ServerName and an empty user ID, leaving only the
                    // database name and the password.
                    CI.DatabaseName = CSGlobals.DatabaseName;
                    CI.Password = CSUtilities.DatabasePassword;
                    CI.UserID = "";
                }
                else if (CSGlobals.DBMS == 4) // MySQL One-Click ODBC
                {
                    CI.ServerName = CSGlobals.DatabaseServer;
                    CI.DatabaseName = CSGlobals.DatabaseName;
                    CI.Password = CSUtilities.DatabasePassword;
                    CI.UserID = CSUtilities.DatabaseUserName;
                }


                Database D = Doc.Database;
                Tables Ts = D.Tables;
                Table T;
                TableLogOnInfo TLI;
                // Every table in the report's Database collection gets the same connection fields
                // and has them applied one table at a time. A report with no tables skips the loop
                // entirely.
                for (int i = 0; i < Ts.Count; i++)
                {
                    T = Ts[i];
                    TLI = T.LogOnInfo;
                    TLI.ConnectionInfo = CI;
                    // For the OLE DB code, the table's connection info is also marked to allow a
                    // custom connection and given the database name again before it is applied.
                    if (CSGlobals.DBMS == 5)  // This is for when connection is OleDB
                    {
                        TLI.ConnectionInfo.AllowCustomConnection = true;
                        TLI.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
                    }
                    T.ApplyLogOnInfo(TLI);
                }

                // Seeds the shared string with the formula stored in the .rpt, so later
                // AddToReportFilter calls extend it instead of replacing it. For example, a saved
                // "{Members.Deleted} = false" followed by a club clause becomes "{Members.Deleted}
                // = false AND ({Members.ClubID} = 1)". An empty saved formula leaves the string as
                // it was, which is normally empty after GetReport's reset.
                if (Doc.DataDefinition.RecordSelectionFormula.Length > 0)
                    _RecordSelection = Doc.DataDefinition.RecordSelectionFormula;
                return Doc;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                return null;
            }
        }

        /// <summary>
        /// Asks for a period, an age group and a gender, then loads the report, passes today's date
        /// as the TodaysDate parameter, adds one combined join-date, birth-date and gender clause,
        /// and titles the report after the choice. Cancel disposes the dialog and returns null.
        /// </summary>
        private static ReportDocument NewEnrolleesForMonth(string ReportFile)
        {
            ReportDocument Doc = null;
            GetNewEnrolleeInfo GNEI = new GetNewEnrolleeInfo();
            if (GNEI.ShowDialog() == DialogResult.Cancel)
            {
                GNEI.Dispose();
                return null;
            }
            try
            {
                string Heading;
                string Period;
                string period2;
                string RecordSelection = "";
                // AsOfMonth drives the month window for new members, and StartDate is the cut-off
                // for the "members since" choice. Both are turned into the integer forms from
                // CSUtilities that the Crystal clauses compare against.
                DateTime AsOfMonth = GNEI.AsOfMonth;
                DateTime SelectDate = GNEI.StartDate;
                int StartDate = CSUtilities.GetDate(SelectDate);
                int SelectedDate = CSUtilities.GetYearMonth(AsOfMonth);
                int SelectNextDate = CSUtilities.GetNextYearMonth(AsOfMonth);

                string SQL = "SELECT distinct md.MemberID ";
                SQL += "from Memberships m, MemberDetails md ";

                // For new members, JoinDate must lie between the two month values with both ends
                // inclusive, and the title is "New Members for the month of" plus the month as
                // "MMMM, yyyy". Otherwise JoinDate must be strictly before the start date, and the
                // title is "Members Since" plus that date as M/d/yyyy.
                if (GNEI.NewMembers == true)
                {
                    SQL += "where (m.JoinDate >= " + SelectedDate + " and m.JoinDate <= " + SelectNextDate + ") and m.MemberID = md.MemberID";
                    period2 = "MMMM, yyyy";
                    Period = "New Members for the month of ";
                    Period += AsOfMonth.ToString(period2);
                    RecordSelection += "{Memberships.JoinDate} >= " + SelectedDate + " and {Memberships.JoinDate} <= " + SelectNextDate;
                }
                else
                {
                    SQL += "where (m.JoinDate < " + StartDate + ") and m.MemberID = md.MemberID";
                    period2 = "M/d/yyyy";
                    Period = "Members Since ";
                    Period += SelectDate.ToString(period2);
                    RecordSelection += "{Memberships.JoinDate} < " + StartDate;
                }

                // Youth and Adult split on the same cut-off from GetBirthDayCutOff(21): a DOB on
                // or after it counts as youth, and one before it as adult. A larger integer date
                // is a later birth, so youth means the younger side. Any other choice adds no DOB
                // clause and only the "(Youth and Adult)" suffix.
                if (GNEI.Age == GetNewEnrolleeInfo.AgeGroupOptions.Youth)
                {
                    SQL += " and (md.DOB >= " + CSUtilities.GetBirthDayCutOff(21) + ")";
                    Period += " (Youth)";
                    RecordSelection += " and {MemberDetails.DOB} >= " + CSUtilities.GetBirthDayCutOff(21);
                }
                else if (GNEI.Age == GetNewEnrolleeInfo.AgeGroupOptions.Adult)
                {
                    SQL += " and (md.DOB < " + CSUtilities.GetBirthDayCutOff(21) + ")";
                    Period += " (Adult)";
                    RecordSelection += " and {MemberDetails.DOB} < " + CSUtilities.GetBirthDayCutOff(21);
                }
                else
                    Period += " (Youth and Adult)";

                // The Crystal text uses the Male field on its own as a boolean: as it stands for
                // male, negated with "not" for female. Any other choice changes only the title. A
                // female youth new-member run ends up titled "New Members for the month of <month>
                // (Youth) (Female)".
                if (GNEI.Gender == GetNewEnrolleeInfo.GenderGroupOptions.Male)
                {
                    SQL += " and (md.Male <> 0)";
                    RecordSelection += " and {MemberDetails.Male}";
                    Period += " (Male)";
                }
                else if (GNEI.Gender == GetNewEnrolleeInfo.GenderGroupOptions.Female)
                {
                    SQL += " and (md.Male = 0)";
                    Period += " (Female)";
                    RecordSelection += " and not {MemberDetails.Male}";
                }
                else
                    Period += " (Male and Female)";

                Doc = GetReportDocument(ReportFile);
                DateTime Today = DateTime.Now;
                int TodaysDate = CSUtilities.GetDate(Today);
                AddParameterFieldToReport(Doc, "TodaysDate", TodaysDate);
                // RecordSelection always starts with a join-date comparison, so it is never empty
                // here. The age and gender parts are joined with a plain " and " inside it, so
                // they reach the report as one clause.
                AddToReportFilter(Doc, RecordSelection);
                Doc.SummaryInfo.ReportTitle = Period;
   
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                Doc = null;
            }

            return Doc;
        }

        /// <summary>
        /// Asks frmGetDetails for a detail table and a category and loads the report variant whose
        /// file name carries the table number. It then filters by category and, when the date
        /// filter is checked, by join month. Cancel or a missing variant file returns null.
        /// </summary>
        private static ReportDocument ExtraDetails(string ReportFile)
        {
            ReportDocument D = null;
            string ReportTitle = "";
            frmGetDetails GD = new frmGetDetails();
            DialogResult DR = GD.ShowDialog();
            if (DR == DialogResult.Cancel)
            {
                GD.Dispose();
                return null;
            }
            ReportTitle = GD.Detail + " - " + GD.CategoryName;
            int Table = GD.TableSelected;
            // The table number goes in front of the extension, so with table 2 "Details.rpt"
            // becomes "Details2.rpt". That derived file must exist; otherwise the user sees its
            // name and the method returns null.
            string ReportFileAppend = Table.ToString() + ".rpt";
            string NewReportFileName = ReportFile.Replace(".rpt", ReportFileAppend);
            if (!File.Exists(NewReportFileName))
            {
                MessageBox.Show("Could Not Find report file " + NewReportFileName, "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            DateTime SelectDate = new DateTime();

            try
            {
                D = GetReportDocument(NewReportFileName);
                int StartDate, EndDate;
                string RecordSelection = "";
                // A value of -1 means no category was picked, so no IDType clause is added and
                // every category stays in.
                if (GD.CategorySelected != -1)
                {
                    RecordSelection = "{DetailsOne.IDType} = " + GD.CategorySelected + " ";
                }

                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }

                // The join-month window here is half-open: from GetYearMonth inclusive to
                // GetNextYearMonth exclusive. The title gains the month as "(MMMM, yyyy)".
                if (GD.DateFilterChecked == true)
                {
                    SelectDate = GD.Date;
                    StartDate = CSUtilities.GetYearMonth(SelectDate);
                    EndDate = CSUtilities.GetNextYearMonth(SelectDate);
                    string period2 = "MMMM, yyyy";
                    RecordSelection = "";
                    ReportTitle = ReportTitle + " (" + SelectDate.ToString(period2) + ")";

                    string SQL2 = "Select distinct MemberID from Memberships where ";
                    SQL2 += "JoinDate >= " + StartDate + " and JoinDate < " + EndDate;
                    RecordSelection += "{Memberships.JoinDate} >= " + StartDate + " and {Memberships.JoinDate} < " + EndDate;

                    if (RecordSelection.Length > 0)
                    {
                        AddToReportFilter(D, RecordSelection);
                    }
                }

                // The final title is "<detail> - <category>", with the month appended only when
                // the date filter was used.
                D.SummaryInfo.ReportTitle = ReportTitle;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Collects a date range and, unless all dates are chosen, keeps memberships cancelled
        /// within it, with both ends inclusive. Cancel returns null.
        /// </summary>
        private static ReportDocument SelectCancelledDates(string reportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            // The dialog is shown again until From is not later than To. Equal dates are accepted
            // as a one-day range, and Cancel on any pass disposes the dialog and returns null.
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);


            // The chosen dates become the integer form that the Crystal clauses compare with. Both
            // bounds are inclusive, so equal FDT and TDT still select that single day's rows.
            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            // With AllDates checked, the dates are ignored and no clause is added, so the report's
            // saved selection is the only filter.
            if (GDR.AllDates == false)
            {
                RecordSelection = "{Memberships.DateCancelled} >= " + FDT + " and {Memberships.DateCancelled} <= " + TDT;
            }

            try
            {
                D = GetReportDocument(reportFile);
                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Selects check-ins between two dates, both inclusive, for one club. The club dialog
        /// appears only on installs with more than one club.
        /// </summary>
        private static ReportDocument CheckinByDate(string ReportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            if (GDR.AllDates == false)
            {
                RecordSelection = "{Checkin.DateIn} >= " + FDT + " and {Checkin.DateIn} <= " + TDT;
            }

            try
            {
                D = GetReportDocument(ReportFile);
                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }

                // This club pattern repeats in many helpers. A single-club install always filters
                // on club 1. With more than one club the ChooseClub dialog decides; its dialog
                // result is not checked, and a ClubID of 0 from it means every club, so no clause
                // is added.
                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{Checkin.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Uses the same inclusive Checkin.DateIn range as CheckinByDate but adds no club clause.
        /// </summary>
        private static ReportDocument CheckinByTimeInterval(string ReportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            if (GDR.AllDates == false)
            {
                RecordSelection = "{Checkin.DateIn} >= " + FDT + " and {Checkin.DateIn} <= " + TDT;
            }

            try
            {
                D = GetReportDocument(ReportFile);
                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        #region For appropriate reports
        /// <summary>
        /// Collects an age range, converts it into a window of birth dates and keeps members whose
        /// DOB falls inside it, unless all ages are chosen. Cancel returns null, and a minimum
        /// above the maximum reopens the dialog.
        /// </summary>
        private static ReportDocument MembersByAge(string ReportFile)
        {
            /// Ages are turned into birth dates in YYYYMMDD format by subtracting
            /// the age times 10000 from today's date.

            ReportDocument D = null;
            GetAgeRange GAR = new GetAgeRange();
            int FromAge;
            int ToAge;
            string RecordSelection = "";
            do
            {
                if (GAR.ShowDialog() == DialogResult.Cancel)
                {
                    GAR.Dispose();
                    return null;
                }
                FromAge = GAR.FromAge;
                ToAge = GAR.ToAge;
                if (FromAge > ToAge)
                    MessageBox.Show("Minimum age can not be greater than 'To' age", "Age Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromAge > ToAge);

            if (GAR.OneAge == true)     // Looking for one age inclusive so ToAge has to be incremented
            {
                ToAge = FromAge + 1;
            }

            // Ages become whole-year offsets in YYYYMMDD form: 30 becomes 300000, which,
            // subtracted below, moves today's value back 30 years with month and day unchanged.
            FromAge *= 10000;
            ToAge *= 10000;

            int Year = CSUtilities.GetDate(DateTime.Now);

            // FromAge is now the latest birth date for the youngest age, and ToAge a birth date at
            // the oldest bound. For range 30 to 40 with today's value T, FromAge is T-300000 and
            // ToAge is T-400000.
            FromAge = Year - FromAge;
            ToAge = Year - ToAge;

            // When AllAges is set, no DOB clause is built at all.
            if (GAR.AllAges == false)
            {
                if (GAR.OneAge == true)     // Looking for one age inclusive so ToAge has to be incremented
                {
                    ToAge -= 1;
                }
                else if (GAR.AllAges == true)
                    ToAge += 20000;
                else
                    ToAge -= 10000;
                // For range 30 to 40 the lower bound has moved another year back to T-410000, so
                // DOB from T-410000 to T-300000 also keeps 40-year-olds who are past their
                // birthday. For a single age of 30, ToAge went to T-310000 and then minus 1,
                // giving T-310001 to T-300000.
                RecordSelection = "{MemberDetails.DOB} <= " + FromAge + " and {MemberDetails.DOB} >= " + ToAge;
            }
            try
            {
                D = GetReportDocument(ReportFile);
                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Selects check-ins by an inclusive date range, optionally for one member. The club clause
        /// here uses Members.ClubID, the member's own club, whereas the date-only check-in helpers
        /// use Checkin.ClubID.
        /// </summary>
        private static ReportDocument CheckinByMember(string ReportFile)
        {
            ReportDocument D = null;
            GetMemberAndDate GMAD = new GetMemberAndDate();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection += "{Checkin.DateIn} >= " + FDT + " and {Checkin.DateIn} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                // A value of -1 means no member was chosen, so every member's check-ins stay in.
                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{Members.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Selects freeze records by date range and optionally for one member, with no club clause.
        /// </summary>
        private static ReportDocument FrozenMembers(string ReportFile)
        {
            ReportDocument D = null;
            GetMemberAndDate GMAD = new GetMemberAndDate();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GMAD.AllDates == false)
                {
                    // Both ends of the freeze must lie inside the range. A freeze that starts
                    // before FDT or ends after TDT is left out, even when it overlaps the range.
                    RecordSelection += "{FreezeDates.FromDate} >= " + FDT + " and {FreezeDates.ToDate} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Builds renewal forms for memberships expiring within the chosen range, optionally for
        /// one member, and never for prospects.
        /// </summary>
        private static ReportDocument MembershipRenewalForm(string reportFile)
        {
            ReportDocument D = null;

            frmSelectMemberAndExpiration SME = new frmSelectMemberAndExpiration();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (SME.ShowDialog() == DialogResult.Cancel)
                {
                    SME.Dispose();
                    return null;
                }
                FromDate = SME.FromDate;
                ToDate = SME.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                // The expiration window is added in every run because this dialog has no all-dates
                // choice; both bounds are inclusive. SME.FromDate and SME.ToDate are read again
                // instead of the loop's copies, with the same values.
                RecordSelection = "{Memberships.ExpirationDate} >= " + CSUtilities.GetDate(SME.FromDate) + " and {Memberships.ExpirationDate} <= " + CSUtilities.GetDate(SME.ToDate);
                AddToReportFilter(D, RecordSelection);
                // Unlike the -1 checks elsewhere, only a positive ID narrows the report to one
                // member, so 0 or a negative ID means all members.
                if (SME.SelectedMemberID > 0)
                {
                    RecordSelection = "{Members.MemberID} = " + SME.SelectedMemberID;
                    AddToReportFilter(D, RecordSelection);
                }

                // Prospects are excluded after the other clauses.
                AddToReportFilter(D, "{Members.Prospect} = false");
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                // On error the method returns null directly, after showing the message.
                return null;
            }


            return D;
        }

        /// <summary>
        /// Prints the application form for exactly one member chosen in SelectMember. Cancel
        /// returns null.
        /// </summary>
        private static ReportDocument MemberApplication(string ReportFile)
        {
            ReportDocument D = null;
            SelectMember SM = new SelectMember();

            if (SM.ShowDialog() == DialogResult.Cancel)
            {
                SM.Dispose();
                return null;
            }

            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                // A member is required. Without a positive ID the user is told and null is
                // returned, even though the file has already been loaded.
                if (SM.MemberID > 0 )
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }
                else
                {
                    MessageBox.Show("You must select a member");
                    return null;
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }


            return D;
        }

        /// <summary>
        /// Lists members for the billing report, either one chosen member or every current
        /// non-prospect member.
        /// </summary>
        private static ReportDocument MemberByBillingDOM(string ReportFile)
        {
            ReportDocument D = null;
            SelectMember SM = new SelectMember();

            if (SM.ShowDialog() == DialogResult.Cancel)
            {
                SM.Dispose();
                return null;
            }

            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                // A chosen member is the only filter. With none (-1), every member who is neither
                // a prospect nor deleted is included.
                if (SM.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }
                else
                {
                    AddToReportFilter(D, "{Members.Prospect} = false");
                    AddToReportFilter(D, "{Members.Deleted} = false");
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }


            return D;
        }

        /// <summary>
        /// Selects program check-ins by an inclusive Checkin.DateIn range and a club chosen through
        /// the usual pattern.
        /// </summary>
        private static ReportDocument CheckinByProgram(string ReportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GDR.AllDates == false)
                {
                    RecordSelection = "{Checkin.DateIn} >= " + FDT + " and {Checkin.DateIn} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{Checkin.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }


        /// <summary>
        /// Loads the summary variant of a detail report for the table chosen in GetDetailsSummary,
        /// adding no clauses of its own, so the file's saved selection stands.
        /// </summary>
        private static ReportDocument ExtraDetailsSum(string ReportFile)
        {
            ReportDocument D = null;

            GetDetailsSummary GDS = new GetDetailsSummary();
            if (GDS.ShowDialog() == DialogResult.Cancel)
            {
                GDS.Dispose();
                return null;
            }
            int Table = GDS.Table;
            string ReportFileAppend = Table.ToString() + "_sum.rpt";
            // The table number goes before the suffix, so with table 3 "Details_sum.rpt" becomes
            // "Details3_sum.rpt". That file must exist, or null is returned after a message.
            string NewReportFileName = ReportFile.Replace("_sum.rpt", ReportFileAppend);
            if (!File.Exists(NewReportFileName))
            {
                MessageBox.Show("Could Not Find report file " + NewReportFileName, "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            try
            {
                D = GetReportDocument(NewReportFileName);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Prepares mailing labels by filling TempMemberIDs with the chosen audience and then
        /// keeping only members who have an uncancelled membership. The report is then loaded with
        /// no added clause. Cancel returns null before any table is touched.
        /// </summary>
        private static ReportDocument MailingLabels(string ReportFile)
        {
            ReportDocument D = null;
            GetMailingLabelInfo GMLI = new GetMailingLabelInfo();
            if (GMLI.ShowDialog() == DialogResult.Cancel)
            {
                GMLI.Dispose();
                return null;
            }

            string SQL = "";
            string SQL2 = "";
            string SQL3 = "";
            // WhereFlag stays true while no WHERE has been written yet, so the next condition
            // knows whether to start with WHERE or with AND.
            bool WhereFlag = true;

            // When MailMember is unticked, the list is limited to members named as
            // ResponsibleMemberID by some MemberDetails row, and that base query already contains
            // a WHERE.
            if (GMLI.MailMember == false)
            {
                SQL2 = "SELECT MemberID from Members WHERE MemberID IN (Select Distinct ResponsibleMemberID From MemberDetails) ";
                WhereFlag = false;
            }
            else
            {
                SQL2 = "Select MemberID from Members";
            }

            // Members adds "has a membership expiring after today and is not a prospect".
            // Prospects, checked only when Members is off, adds "is a prospect". Each part opens
            // with AND or WHERE depending on whether the base query already has one.
            if (GMLI.Members == true)
            {
                if (GMLI.MailMember == false)
                {
                    SQL3 = " AND ";
                }
                else
                {
                    SQL3 = " WHERE ";
                    WhereFlag = false;
                }
                SQL3 += " Members.MemberID IN (Select MemberID From Memberships WHERE ExpirationDate > ";
                SQL3 += CSUtilities.GetDate(DateTime.Now).ToString();
                SQL3 += ") AND Members.Prospect = 0";

            }
            else if (GMLI.Prospects == true)
            {
                if (GMLI.MailMember == false)
                {
                    SQL3 = " AND ";
                }
                else
                {
                    SQL3 = " WHERE ";
                    WhereFlag = false;
                }
                SQL3 += " Members.Prospect <> 0";
            }

            // WhereFlag is still true only when MailMember was ticked and neither audience was
            // chosen; then SQL3 is empty and is replaced by a WHERE clause. Otherwise the deleted
            // check is AND-ed on. In both paths deleted members are excluded.
            if (WhereFlag == true)
                SQL3 = " Where Members.Deleted = 0";
            else
                SQL3 += " AND Members.Deleted = 0";

            // Example: with MailMember ticked and Members chosen, the statement becomes "INSERT
            // INTO TempMemberIDs Select MemberID from Members WHERE Members.MemberID IN (Select
            // MemberID From Memberships WHERE ExpirationDate > <today>) AND Members.Prospect = 0
            // AND Members.Deleted = 0".
            SQL = "INSERT INTO TempMemberIDs ";
            SQL += SQL2;
            if (SQL3.Length != 0)
                SQL += SQL3;

            // The temp table is emptied first so IDs from an earlier run do not mix in. The INSERT
            // ... SELECT then fills it in one statement.
            CSUtilities.IssueNonQuery("Delete From TempMemberIDs");
            CSUtilities.IssueNonQuery(SQL);
            // Blocks the calling thread, which is the one showing the dialogs, for half a second
            // before the table is read back; a second pause follows the re-inserts.
            Thread.Sleep(500);

            // This second pass keeps only IDs with at least one membership whose Cancelled is 0:
            // the matching rows are read, the table is emptied, and each ID is inserted again. If
            // the read returns null or no rows, the table keeps the first pass's IDs.
            DataSet DS = CSUtilities.GetDataSet("non cancelled", "Select * from TempMemberIDs Where MemberID IN (Select MemberID From Memberships Where Cancelled = 0)");
            if ((DS != null) && (DS.Tables[0].Rows.Count > 0))
            {
                StringBuilder SB = new StringBuilder();
                CSUtilities.IssueNonQuery("Delete From TempMemberIDs");
         

                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    // The builder is cleared and reused for each row, so N surviving IDs cost N
                    // separate INSERT statements.
                    SB.Remove(0, SB.Length);
                    SB.Append("Insert Into TempMemberIDs (MemberID) Values (");
                    SB.Append(DS.Tables[0].Rows[i][0].ToString());
                    SB.Append(")");
                    CSUtilities.IssueNonQuery(SB.ToString());
                    
                }
            }
            Thread.Sleep(500);

            // This helper adds no record-selection clause to the label report; the contents of
            // TempMemberIDs are the selection it prepares.
            try
            {
                D = GetReportDocument(ReportFile);
               
             
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Asks GetMonthAndSchool for a month and a host school, passes the school ID and today's
        /// date to the report as parameters, and builds two JoinDate windows: one for the chosen
        /// month and one for the school year that contains it. Cancel returns null.
        /// </summary>
        private static ReportDocument DYCDReport(string ReportFile)
        {
            ReportDocument D = null;
            GetMonthAndSchool GMAS = new GetMonthAndSchool();
            if (GMAS.ShowDialog() == DialogResult.Cancel)
            {
                GMAS.Dispose();
                return null;
            }
            DateTime SM = GMAS.Month;
            int HostSchool = GMAS.HostSchoolID;
            int StartDate = CSUtilities.GetDate(SM);
            int SelectedDate = CSUtilities.GetYearMonth(SM);
            int SelectNextDate = CSUtilities.GetNextYearMonth(SM);

            // The school year runs from July 1st to June 30th.
            int SchoolStartDate;
            // Year keeps only the YYYY0000 part of the date and Mod the MMDD part. With Mod 315,
            // which is at most 630, the school year began the previous July: Year drops by 10000,
            // giving start (Y-1)0701 and end Y0630. With Mod 915, Year stays as it is, giving
            // Y0701 to (Y+1)0630.
            int Year = (StartDate / 10000) * 10000;
            int Mod = StartDate - Year;
            if (Mod <= 630)
                Year = Year - 10000;
            else
                Year = Year - 0;
            SchoolStartDate = Year + 701;
            int SchoolEndDate = Year + 630;
            SchoolEndDate += 10000;
            string RecordSelectionTemp = "";

            string period2 = "MMMM, yyyy";
            string Period = SM.ToString(period2);
            // The school-year window includes both its first and its last day.
            string RecordSelectionSchool = "{Memberships.JoinDate} >= " + SchoolStartDate + " and {Memberships.JoinDate} <= " + SchoolEndDate;

            try
            {
                DateTime Today = DateTime.Now;
                int TodaysDate = CSUtilities.GetDate(Today);
                RecordSelectionTemp = "{Memberships.JoinDate} >= " + SelectedDate + " and {Memberships.JoinDate} <= " + SelectNextDate;


                D = GetReportDocument(ReportFile);

                CrystalDecisions.CrystalReports.Engine.ReportObjects RO = D.ReportDefinition.ReportObjects;

                // The subreport names must match subreports in the .rpt. An exception while
                // opening them lands in the catch below, which shows the message and returns null.
                ReportDocument MainSR = D.OpenSubreport("HostSchoolSubReport");
                // The three TodaysDate parameters receive the same integer, so every part of the
                // report works from one value for today.
                AddParameterFieldToReport(D, "HostSchoolID", HostSchool);
                AddParameterFieldToReport(D, "TodaysDateMain", TodaysDate);
                AddParameterFieldToReport(D, "TodaysDateHostSchool", TodaysDate);
                AddParameterFieldToReport(D, "TodaysDateAgeGroup", TodaysDate);
                AddToReportFilter(MainSR, RecordSelectionTemp);

                MainSR = D.OpenSubreport("EthnicitySubReport");
                AddToReportFilter(MainSR, RecordSelectionTemp);

                MainSR = D.OpenSubreport("AgeGroupSubReport");
                AddToReportFilter(MainSR, RecordSelectionTemp);

                MainSR = D.OpenSubreport("CumulativeYearSubReport");
                // The cumulative subreport gets the school-year window, while the others get the
                // month window.
                AddToReportFilter(MainSR, RecordSelectionSchool);

                // The report title is the chosen month formatted as "MMMM, yyyy".
                D.SummaryInfo.ReportTitle = Period;


                AddToReportFilter(D, RecordSelectionTemp);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists notes entered within an inclusive date range, optionally for one member, with no
        /// club clause.
        /// </summary>
        private static ReportDocument NotesReport(string ReportFile)
        {
            ReportDocument D = null;
            GetMemberAndDate GMAD = new GetMemberAndDate();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection += "{Notes.DateEntered} >= " + FDT + " and {Notes.DateEntered} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                // A value of -1 means no member was chosen, so notes for every member stay in.
                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Lists no-sale events by an inclusive date range, optionally for one employee.
        /// </summary>
        private static ReportDocument SelectNoSaleDates(string ReportFile)
        {
            ReportDocument D = null;
            GetEmployeeAndDate GEAD = new GetEmployeeAndDate();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GEAD.ShowDialog() == DialogResult.Cancel)
                {
                    GEAD.Dispose();
                    return null;
                }
                FromDate = GEAD.FromDate;
                ToDate = GEAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GEAD.AllDates == false)
                {
                    RecordSelection += "{NoSale.NoSaleDate} >= " + FDT + " and {NoSale.NoSaleDate} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                // A value of -1 means no employee was chosen, so every employee's no-sale events
                // stay in.
                if (GEAD.EmployeeID != -1)
                {
                    RecordSelection = "{NoSale.EmployeeID} = " + GEAD.EmployeeID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Asks for a membership plan and then a date range, and filters general-ledger sales by
        /// sale date, plan and club. It also passes today's date as the TodaysDate parameter.
        /// </summary>
        private static ReportDocument MembershipSales(string ReportFile)
        {
            ReportDocument D = null;
            GetMembershipType GMT = new GetMembershipType();
            GMT.ShowOnlyResponsibleMembers = false;
            GetDateRange GDR = new GetDateRange();

            // The plan is chosen first and the date range only afterwards; Cancel at either step
            // returns null.
            if (GMT.ShowDialog() == DialogResult.Cancel)
            {
                GMT.Dispose();
                return null;
            }

            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GMT.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);

            try
            {
                D = GetReportDocument(ReportFile);
                string RecordSelection = "";
                if (GDR.AllDates == false)
                {
                    RecordSelection = "{GeneralLedger.DateSold} >= " + FDT + " and {GeneralLedger.DateSold} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }
                RecordSelection = "";
                DateTime Today = DateTime.Now;
                int TodaysDate = CSUtilities.GetDate(Today);
                AddParameterFieldToReport(D, "TodaysDate", TodaysDate);
                // GMT.ModuleID holds the chosen plan and is compared with MembershipPlan.PlanID. A
                // value of -1 means all plans.
                if (GMT.ModuleID != -1)
                {

                    RecordSelection = "{MembershipPlan.PlanID} = " + GMT.ModuleID;
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    // The club clause here uses the plan's own ClubID.
                    AddToReportFilter(D, "{MembershipPlan.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Builds an invoice report for a member picked from those with active invoices. For the
        /// past-invoice ID it also asks for a date range.
        /// </summary>
        private static ReportDocument InvoiceReport(string ReportFile , int whichOne)
        {
            ReportDocument D = null;


            // The member picker is limited to members with at least one invoice whose
            // activeinvoice is non-zero, sorted by last name and then first name.
            string SQL = "Select MemberID, FirstName, LastName, CardNumber from Members Where MemberID IN (Select MemberID from Invoices WHERE activeinvoice <> 0) order by LastName ASC, FirstName ASC";


            SelectMember SM = new SelectMember(SQL);

            DateTime FromDate;
            DateTime ToDate;

            string RecordSelection = "";

            if (SM.ShowDialog() == DialogResult.Cancel)
            {
                SM.Dispose();
                return null;
            }

            // Past invoices also ask for an inclusive range on Invoices.FromDate. Both variants
            // then filter by the picked member, if there is one.
            if (whichOne == (int)ReportModuleIDs.PastInvoice)
            {
                frmGetDateRangeWithoutButtons GDR = new frmGetDateRangeWithoutButtons();
                do
                {
                    if (GDR.ShowDialog() == DialogResult.Cancel)
                    {
                        GDR.Dispose();
                        return null;
                    }
                    FromDate = GDR.FromDate;
                    ToDate = GDR.ToDate;
                    if (FromDate > ToDate)
                        MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } while (FromDate > ToDate);

                int FDT = CSUtilities.GetDate(FromDate);
                int TDT = CSUtilities.GetDate(ToDate);

                try
                {
                    D = GetReportDocument(ReportFile);
                    if (GDR.AllDates == false)
                    {
                        RecordSelection = "{Invoices.FromDate} >= " + FDT + " and {Invoices.FromDate} <= " + TDT;
                        AddToReportFilter(D, RecordSelection);
                    }
                    if (SM.MemberID != -1)
                    {
                        RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                        AddToReportFilter(D, RecordSelection);
                    }
                }
                catch (Exception Err)
                {
                    MessageBox.Show(Err.Message);
                    D = null;
                }
            }
            else
            {
                try
                {
                    D = GetReportDocument(ReportFile);
                    if (SM.MemberID != -1)
                    {
                        RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                        AddToReportFilter(D, RecordSelection);
                    }
                }
                catch (Exception Err)
                {
                    MessageBox.Show(Err.Message);
                    D = null;
                }
            }
            return D;
        }

        private static ReportDocument GetMonthOfYear(string ReportFile)
        {
            ReportDocument D = null;
            GetMonthOfYear GMOY = new GetMonthOfYear();
            if (GMOY.ShowDialog() == DialogResult.Cancel)
            {
                GMOY.Dispose();
                return null;
            }

            int Month = GMOY.SelectedMonth;
            string RecordSelection = "";

            try
            {
                // Months 1 to 12 compare @SelectedMonth with the month as unpadded text, so month
                // 3 gives "{@SelectedMonth} = '3'", and the formula must yield "3" rather than
                // "03" to match. Any other value compares as text against '0'; month text starting
                // with a digit from 1 to 9 sorts after it, so every month passes.
                if ((Month > 0) && (Month < 13))
                    RecordSelection = "{@SelectedMonth} = '" + Month.ToString() + "'";
                else
                    RecordSelection = "{@SelectedMonth} > '0'";

                D = GetReportDocument(ReportFile);
                AddToReportFilter(D, RecordSelection);
            }

            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists guest check-ins by an inclusive date range, optionally for one member, and for one
        /// club through the usual pattern.
        /// </summary>
        private static ReportDocument GuestCheckin(string ReportFile)
        {
            ReportDocument D = null;
            GetMemberAndDate GMAD = new GetMemberAndDate();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection += "{GuestCheckin.DateIn} >= " + FDT + " and {GuestCheckin.DateIn} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{GuestCheckIn.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Narrows a report to one member picked in SelectMember and excludes deleted members.
        /// </summary>
        private static ReportDocument SelectAMember(string ReportFile)
        {
            ReportDocument D = null;
            SelectMember SM = new SelectMember();
            // The dialog result is not checked, so closing the dialog without a choice still loads
            // the report. Whatever MemberID holds afterwards decides the filter, and -1 means no
            // member clause.
            SM.ShowDialog();


            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (SM.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }
                // Deleted members are excluded even when a specific member was picked.
                AddToReportFilter(D, "{Members.Deleted} = false");
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists time-clock entries by date range, optionally for one employee. It also sets the
        /// report's FromDate and ToDate parameters.
        /// </summary>
        private static ReportDocument TimeClock(string ReportFile)
        {
            ReportDocument D = null;
            GetEmployeeAndDate GEAD = new GetEmployeeAndDate();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GEAD.ShowDialog() == DialogResult.Cancel)
                {
                    GEAD.Dispose();
                    return null;
                }
                FromDate = GEAD.FromDate;
                ToDate = GEAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GEAD.AllDates == false)
                {
                    RecordSelection = "{TimeClock.DateIn} >= " + FDT + " and {TimeClock.DateIn} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                    // The Crystal parameters receive the DateTime values, while the selection
                    // clause uses the integer forms of the same dates.
                    D.SetParameterValue("FromDate", FromDate);
                    D.SetParameterValue("ToDate", ToDate);
                }
                else             // Crystal Reports does not accept a date of 01-01-1753 as a parameter,
                    // so a fixed early date is passed instead.
                        {
                            DateTime BadDate = new DateTime(2007, 1, 1);
                            D.SetParameterValue("FromDate", BadDate);
                            D.SetParameterValue("ToDate", DateTime.Now);
                        }

                // A value of -1 means no employee was chosen, so every employee stays in.
                if (GEAD.EmployeeID != -1)
                {
                    RecordSelection = "{Employee.EmployeeID} = " + GEAD.EmployeeID;
                    AddToReportFilter(D, RecordSelection);
                }


            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;

        }

        /// <summary>
        /// Collects into tempMemberIDs the members who have no matching .jpg in the pictures
        /// folder, then returns the loaded report with no added clause. A missing folder raises an
        /// exception, which is shown as a message, and null is returned.
        /// </summary>
        private static ReportDocument MembersWithoutPictures(string ReportFile)
        {

            ReportDocument D = null;

            try
            {
                // The table is emptied before anything else, so a member listed in an earlier run
                // is not carried over.
                CSUtilities.IssueNonQuery("Delete From tempMemberIDs");
                StringBuilder SB = new StringBuilder();
                D = GetReportDocument(ReportFile);
                DirectoryInfo DI = new DirectoryInfo(CSGlobals.PicturesDir);
                FileInfo[] Files = DI.GetFiles("*.jpg");
                string PictureName;
                string ext = ".jpg";
                char[] chhh = ext.ToCharArray();
                string CardNumber = "";
                string MemberID = "0";
                bool thereIsAPicture = false;
                // The builder first holds the member query and is then reused for each INSERT
                // below.
                SB.Append("Select * from Members WHERE Deleted = 0 AND Prospect = 0");

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    SB.Append(" AND ClubID = ");
                    SB.Append(_ClubID);
                }



                // Only members who are neither deleted nor prospects are checked, limited to one
                // club when the club pattern yields a non-zero ID.
                DataSet DS = CSUtilities.GetDataSet("all members", SB.ToString());
                if ((DS != null) && (DS.Tables[0].Rows.Count > 0))
                {
                    for (int iii = 0; iii < DS.Tables[0].Rows.Count; iii++)
                    {
                        CardNumber = DS.Tables[0].Rows[iii]["CardNumber"].ToString();
                        MemberID = DS.Tables[0].Rows[iii]["MemberID"].ToString();
                        // Every member is compared with every picture, so the work grows with
                        // members times files; the inner loop stops at the first match.
                        foreach (FileInfo F in Files)
                        {
                            PictureName = F.Name;
                            // The extension is removed whatever its case, so "1234.jpg" or
                            // "1234.JPG" becomes "1234", which is then compared with the card
                            // number.
                            PictureName = Path.GetFileNameWithoutExtension(PictureName);
                            // CompareTo compares the whole name, so the file name "1234" matches
                            // card number 1234 but "01234" does not.
                            if (PictureName.CompareTo(CardNumber) == 0)
                            {
                                thereIsAPicture = true;
                                break;
                            }
                        }
                        if (thereIsAPicture == false)
                        {
                            SB.Remove(0, SB.Length);
                            SB.Append("Insert into tempMemberIDs (MemberID) VALUES(");
                            SB.Append(MemberID);
                            SB.Append(")");
                            CSUtilities.IssueNonQuery(SB.ToString());
                        }
                        // Reset so the next member starts out as having no picture.
                        thereIsAPicture = false;
                    }
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Lists members by an inclusive join-date range, optionally for one member or only for
        /// responsible members, excluding prospects and filtering by club.
        /// </summary>
        private static ReportDocument MembersJoinDate(string ReportFile)
        {
            ReportDocument D = null;
            frmGetMemberAndDateNoToday GMAD = new frmGetMemberAndDateNoToday(false, true , true);
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection += "{MemberDetails.DateJoined} >= " + FDT + " and {MemberDetails.DateJoined} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                // A picked member takes priority. Only when no member is picked does
                // _OnlyShowResponsibleMembers limit rows to members who are their own responsible
                // member.
                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }
                else if (GMAD._OnlyShowResponsibleMembers == true )
                {
                    RecordSelection = "{MemberDetails.MemberID} = {MemberDetails.ResponsibleMemberID}";
                    AddToReportFilter(D, RecordSelection);
                }

                // Prospects are excluded whichever member option was taken.
                AddToReportFilter(D, "{Members.Prospect} = false");

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{Members.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Lists memberships expiring between today and a chosen number of days ahead. It then asks
        /// for a member, or for a club when no member is picked.
        /// </summary>
        private static ReportDocument SelectExpirationDays(string ReportFile)
        {
            ReportDocument D = null;

            SelectExpirationDay SED = new SelectExpirationDay();
            long DaysSelected = 0;
            if (SED.ShowDialog() == DialogResult.Cancel)
            {
                SED.Dispose();
                return null;
            }


            DaysSelected = SED.DaysSelected;
            string RecordSelection = "";
            DateTime Today = DateTime.Now;
            // Date is today and NewDate is today plus the chosen days. With 30 days the window
            // runs from today through the day 30 days on, both inclusive.
            int Date = CSUtilities.GetDate(Today);
            Today = Today.AddDays(DaysSelected);
            int NewDate = CSUtilities.GetDate(Today);

            try
            {
                D = GetReportDocument(ReportFile);
                // With PrimaryOnly set, only the membership recorded as the member's
                // PrimaryMembership is kept.
                if (SED.PrimaryOnly == true)
                {
                    RecordSelection = "{Members.PrimaryMembership} = {Memberships.MembershipID}";
                    AddToReportFilter(D, RecordSelection);
                }
                if (DaysSelected > 0)     // If all members have expired, don't seek upper limit
                {
                    RecordSelection = "{Memberships.ExpirationDate} <= " + NewDate.ToString();
                    AddToReportFilter(D, RecordSelection);
                }
                // The lower bound of today is added in every run, so memberships that have already
                // expired never appear.
                RecordSelection = "{Memberships.ExpirationDate} >= " + Date.ToString();
                AddToReportFilter(D, RecordSelection);

                // A member picker follows the filters, and its result is not checked. A picked
                // member replaces the club choice; with none, the usual club clause is added.
                SelectMember SM = new SelectMember();
                SM.ShowDialog();


                if (SM.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }
                else
                {
                    int _ClubID = 1;
                    if (CSGlobals.HowManyClubs > 1)
                    {
                        ChooseClub theClubToChoose = new ChooseClub();
                        theClubToChoose.ShowDialog();
                        _ClubID = theClubToChoose.ClubID;
                    }

                    if (_ClubID != 0)
                    {
                        AddToReportFilter(D, "{Members.ClubID} = " + _ClubID.ToString());
                    }
            
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists memberships that expired between a chosen number of days ago and today, optionally
        /// for one plan and one member.
        /// </summary>
        private static ReportDocument SelectExpiredDays(string ReportFile)
        {
            ReportDocument D = null;

            SelectExpirationDay SED = new SelectExpirationDay();
            int DaysSelected = 0;
            // This is the same dialog as in SelectExpirationDays, relabelled to ask how many days
            // back.
            SED.LabelOneText = "How many days back when membership expired?";
            if (SED.ShowDialog() == DialogResult.Cancel)
            {
                SED.Dispose();
                return null;
            }


            DaysSelected = SED.DaysSelected;
            string RecordSelection = "";
            DateTime Today = DateTime.Now;
            int Date = CSUtilities.GetDate(Today);
            // Subtracting DaysSelected days gives NewDate, the oldest expiration kept. With 30
            // days the window runs from 30 days ago through today, both inclusive. With 0 days
            // there is no lower bound, so every membership expired by today is included.
            TimeSpan Span = new TimeSpan(DaysSelected, 0, 0, 0, 0);
            Today = Today.Subtract(Span);
            int NewDate = CSUtilities.GetDate(Today);

            GetMembershipType GMT = new GetMembershipType();
            GMT.ShowDialog();

            try
            {
                D = GetReportDocument(ReportFile);
                if (SED.PrimaryOnly == true)
                {
                    RecordSelection = "{Members.PrimaryMembership} = {Memberships.MembershipID}";
                    AddToReportFilter(D, RecordSelection);
                }
                if (DaysSelected > 0)
                {
                    RecordSelection = "{Memberships.ExpirationDate} >= " + NewDate.ToString();
                    AddToReportFilter(D, RecordSelection);
                }

                // The plan dialog's result is not checked. A positive ModuleID limits the report
                // to that plan, and anything else keeps every plan.
                if (GMT.ModuleID > 0)
                {
                    RecordSelection = "{Memberships.PlanID} = " + GMT.ModuleID.ToString();
                    AddToReportFilter(D, RecordSelection);
                }

                // The upper bound of today is added in every run, so memberships that have not yet
                // expired are left out.
                RecordSelection = "{Memberships.ExpirationDate} <= " + Date.ToString();
                AddToReportFilter(D, RecordSelection);

                SelectMember SM = new SelectMember();
                SM.ShowDialog();
                if (SM.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists employee log-ins by an inclusive EmployeeLogin.DateIn range, with no employee or
        /// club clause.
        /// </summary>
        private static ReportDocument SelectEmployeeLogin(string ReportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GDR.AllDates == false)
                {
                    RecordSelection = "{EmployeeLogin.DateIn} >= " + FDT + " AND {EmployeeLogin.DateIn} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }


            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Filters general-ledger sales by an inclusive DateSold range and by the ledger row's
        /// ClubID.
        /// </summary>
        private static ReportDocument DailySales(string ReportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GDR.AllDates == false)
                {
                    RecordSelection = "{GeneralLedger.DateSold} >= " + FDT + " AND {GeneralLedger.DateSold} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{GeneralLedger.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;

        }

        /// <summary>
        /// Lists receivables by an inclusive due-date range, either for one responsible member or
        /// for a club.
        /// </summary>
        private static ReportDocument AccountsReceivable(string ReportFile)
        {
            ReportDocument D = null;
            frmGetMemberAndDateNoToday GMAD = new frmGetMemberAndDateNoToday(false, true , false);
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection += "{AccountsReceivable.DueDate} >= " + FDT + " and {AccountsReceivable.DueDate} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                if (GMAD.MemberID != -1)
                {
                    // The filter is on the responsible member, so choosing a member keeps every
                    // receivable row whose responsible member is that member. The club clause is
                    // asked for only when no member is chosen.
                    RecordSelection = "{MemberDetails.ResponsibleMemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }
                else
                {
                    int _ClubID = 1;
                    if (CSGlobals.HowManyClubs > 1)
                    {
                        ChooseClub theClubToChoose = new ChooseClub();
                        theClubToChoose.ShowDialog();
                        _ClubID = theClubToChoose.ClubID;
                    }

                    if (_ClubID != 0)
                    {
                        AddToReportFilter(D, "{Members.ClubID} = " + _ClubID.ToString());
                    }
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Prints one member's card using the settings row of this workstation. Without a member it
        /// shows a message and returns null.
        /// </summary>
        private static ReportDocument MembersCard(string ReportFile)
        {
            ReportDocument D = null;
            SelectMember SM = new SelectMember();
            SM.ShowDialog();
     
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (SM.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    // The station test is part of the same clause as the member, so the Settings
                    // row used is the one whose StationID equals CSGlobals.StationID.
                    RecordSelection += " AND {Settings.StationID} = ";
                    RecordSelection += CSGlobals.StationID;
                    AddToReportFilter(D, RecordSelection);
                }
                else
                {
                    MessageBox.Show("You Must Select A Member");
                    D = null;
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Filters an account history report by an inclusive InvoiceDetails.TransactionDate range.
        /// No member or club clause is added here.
        /// </summary>
        private static ReportDocument AccountHistory(string reportFile)
        {
            ReportDocument D = null;
            frmGetDateRangeWithoutButtons GDR = new frmGetDateRangeWithoutButtons();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                if (GDR.AllDates == false)
                {
                    RecordSelection = "{InvoiceDetails.TransactionDate} >= " + FDT + " and {InvoiceDetails.TransactionDate} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }
            }
            catch (Exception Ex)
            {
                String Message = "";
                Message = Ex.Message;
            }
            return D;
        }

        /// <summary>
        /// Lists non-deleted members' credit cards expiring between today and a chosen number of
        /// months ahead.
        /// </summary>
        private static ReportDocument ExpiringCreditCard(string reportFile)
        {
            ReportDocument D = null;

            SelectExpirationMonths SEM = new SelectExpirationMonths();
            DialogResult DR = SEM.ShowDialog();
            if (DR == DialogResult.Cancel)
            {
                return null;
            }

            DateTime Today = DateTime.Now;
            // With 3 months, the window runs from today inclusive to the date three months on,
            // exclusive, because the upper test uses "<" and the lower one ">=".
            DateTime ToDateAdjusted = Today.AddMonths(SEM.Months);
            int TDT = CSUtilities.GetDate(ToDateAdjusted);
            int TodayDT =  CSUtilities.GetDate(Today);

            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                RecordSelection = "{CreditCardInfo.ExpirationDate} < ";
                RecordSelection += TDT.ToString();
                AddToReportFilter(D, RecordSelection);
                RecordSelection = "{CreditCardInfo.ExpirationDate} >= ";
                RecordSelection += TodayDT;
                AddToReportFilter(D, RecordSelection);
                RecordSelection = "{Members.Deleted} = false";
                AddToReportFilter(D, RecordSelection);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Filters general-ledger rows for the sales tax report by the chosen range and by club.
        /// </summary>
        private static ReportDocument SalesTax(string reportFile)
        {
            ReportDocument D = null;
            GetDateRange GDR = new GetDateRange();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                // The clause is built with the upper bound first; both bounds are inclusive.
                RecordSelection += "{GeneralLedger.DateSold} <= ";
                RecordSelection += TDT.ToString();
                RecordSelection += " AND {GeneralLedger.DateSold} >= ";
                RecordSelection += FDT.ToString();
                AddToReportFilter(D, RecordSelection);
                
                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{GeneralLedger.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Filters transaction details for one day and a time window, optionally for one
        /// workstation and one salesperson, and by club.
        /// </summary>
        private static ReportDocument CashDrawerReconciliation(string reportFile)
        {
            ReportDocument D = null;
            GetCashDrawerReconciliation GCDR = new GetCashDrawerReconciliation();
            if (GCDR.ShowDialog() == DialogResult.Cancel)
            {
                // Cancel is announced to the user before null is returned.
                MessageBox.Show("Report Cancelled");
                return null;
            }


            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                // The date value and both time bounds are appended as text exactly as the dialog's
                // properties render them, and both time bounds are inclusive.
                RecordSelection = "{TransactionsDetails.DateOfTransaction} = ";
                RecordSelection += GCDR.DateOfReconciliation.ToString();
                AddToReportFilter(D, RecordSelection);

                RecordSelection = "{TransactionsDetails.TimeOfTransaction} >= ";
                RecordSelection += GCDR.StartTimeSelected;
                AddToReportFilter(D, RecordSelection);

                RecordSelection = "{TransactionsDetails.TimeOfTransaction} <= ";
                RecordSelection += GCDR.EndTimeSelected;
                AddToReportFilter(D, RecordSelection);

                // Station and employee clauses are added only for positive IDs, so 0 means all
                // stations or all employees.
                if (GCDR.StationID > 0)
                {
                    RecordSelection = "{TransactionsDetails.WorkstationID} = ";
                    RecordSelection += GCDR.StationID.ToString();
                    AddToReportFilter(D, RecordSelection);
                }

                if (GCDR.EmployeeID > 0)
                {
                    RecordSelection = "{TransactionsDetails.SalesPersonID} = ";
                    RecordSelection += GCDR.EmployeeID.ToString();
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{ClubInformation.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Finds one transaction, either by a typed number or by picking a member and then one of
        /// that member's receipts, and loads the receipt report filtered to it.
        /// </summary>
        private static ReportDocument PrintReceipt(string reportFile)
        {
            // One of two receipt layouts is chosen, depending on whether a receipt printer is
            // configured. Either way the path argument is overwritten with ReportPath plus the
            // file name.
            if( CSGlobals.ReceiptPrinter != CSGlobals.PrinterNone )
                reportFile = ReportPath + "PrintReceipt_ReceiptPrinter.rpt";
            else
                reportFile = ReportPath + "PrintReceipt_NormalPrinter.rpt";

            ReportDocument D = null;

            string TransactionID2 = "0";
            string RecordSelection = "";
            DialogResult DR = MessageBox.Show("Do you have the transaction number?", "Transaction Number?", MessageBoxButtons.YesNo);
            if (DR == DialogResult.Yes)
            {
                GetTransactionNumber GTN = new GetTransactionNumber();
                // If the number dialog is not closed with OK, execution falls through to the final
                // return, which yields null.
                if (GTN.ShowDialog() == DialogResult.OK)
                {
                    TransactionID2 = GTN.TransactionNumber;
                    long TransactionNumber;
                    // The number is parsed as a long and written back from the parsed value, so
                    // the text placed into the SQL and the filter is the parsed number; "00123"
                    // becomes "123".
                    if (!long.TryParse(TransactionID2, out TransactionNumber))
                    {
                        MessageBox.Show("Unable to find that receipt");
                        return null;
                    }
                    TransactionID2 = TransactionNumber.ToString();

                    string SQL3 = "crap";
                    SQL3 = "SELECT * FROM Receipt WHERE TransactionID = ";
                    SQL3 += TransactionID2;
                    // The Receipt table is checked for the transaction first. With no row, the
                    // user sees "Unable to find that receipt" and null is returned.
                    DataSet DSr = CSUtilities.GetDataSet("receipt", SQL3);
                    if ((DSr != null) && (DSr.Tables[0].Rows.Count > 0))
                    {
                        RecordSelection = "{Transactions.TransactionID} = ";
                        RecordSelection += TransactionID2;
                        // The report filter is on Transactions.TransactionID, not on the Receipt
                        // table checked above.
                        D = GetReportDocument(reportFile);
                        if (D != null)
                            AddToReportFilter(D, RecordSelection);
                        return D;
                    }
                    else
                    {
                        MessageBox.Show("Unable to find that receipt");
                        return null;
                    }

                }
            }
            else
            {
                SelectMember SM = new SelectMember();
                SM.ShowDialog();
                // A member ID of 0 or less ends the request with null and no message.
                if (SM.MemberID > 0)
                {
                    // frmSelectReceipt receives the member ID as text. A TransactionID of 0 or
                    // less afterwards means no receipt was picked.
                    frmSelectReceipt SR = new frmSelectReceipt(SM.MemberID.ToString());
                    SR.ShowDialog();
                    if (SR.TransactionID > 0)
                    {
                        RecordSelection = "{Transactions.TransactionID} = ";
                        RecordSelection += SR.TransactionID.ToString();
                        D = GetReportDocument(reportFile);
                        AddToReportFilter(D, RecordSelection);
                        return D;
                    }
                    else
                    {
                        MessageBox.Show("Unable to find that receipt");
                        return null;
                    }
                }
                else
                    return null;
            }
            return D;
        }

        /// <summary>
        /// Shows stock actions up to a chosen date for items that are not deleted, filtered by
        /// club.
        /// </summary>
        private static ReportDocument InventoryReport(string reportFile)
        {
            ReportDocument D = null;
            frmChooseDate FCD = new frmChooseDate();
            FCD.SetDescription = "Choose a date for this report";
            // The date dialog's result is not checked, so DateChosen is used however the dialog
            // closed.
            FCD.ShowDialog();



            string RecordSelection = "";
            string RecordSelection2 = "{InventoryItems.Deleted} = false";
            try
            {
                // The date is appended through ToString, and actions on or before it are kept.
                RecordSelection = "{InventoryActions.DateOfAction} <= " + FCD.DateChosen.ToString();
                D = GetReportDocument(reportFile);
                AddToReportFilter(D, RecordSelection);
                AddToReportFilter(D, RecordSelection2);

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{InventoryItems.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Lists members by an inclusive DateJoined range, optionally for one member, with no club
        /// clause.
        /// </summary>
        private static ReportDocument MemberReferral(string reportFile)
        {
            ReportDocument D = null;
            frmGetMemberAndDateNoToday GMAD = new frmGetMemberAndDateNoToday(true, false, false);
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection += "{MemberDetails.DateJoined} >= " + FDT + " and {MemberDetails.DateJoined} <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Narrows a weights-and-measures report to one member, picked from members who have
        /// measurements. Cancel returns null.
        /// </summary>
        private static ReportDocument SelectAMemberWeightsAndMeasures(string ReportFile)
        {
            ReportDocument D = null;
            // The picker lists only members with at least one MeasuresTaken row, sorted by last
            // name and then first name.
            string SQL = "Select MemberID, FirstName, LastName, CardNumber from Members Where MemberID IN (Select MemberID from MeasuresTaken) order by LastName ASC, FirstName ASC";

            SelectMember SM = new SelectMember(SQL);
            if (SM.ShowDialog() == DialogResult.Cancel)
            {
                SM.Dispose();
                return null;
            }


            string RecordSelection = "";
            try
            {
                D = GetReportDocument(ReportFile);
                if (SM.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + SM.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists members whose next measurement date falls in an inclusive range, optionally for
        /// one member.
        /// </summary>
        private static ReportDocument SelectNextMeasureDate(string reportFile)
        {
            ReportDocument D = null;
            frmGetMemberAndDateNoToday GMAD = new frmGetMemberAndDateNoToday(false, true, false);
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GMAD.ShowDialog() == DialogResult.Cancel)
                {
                    GMAD.Dispose();
                    return null;
                }
                FromDate = GMAD.FromDate;
                ToDate = GMAD.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                if (GMAD.AllDates == false)
                {
                    RecordSelection = "{CheckinInfo.NextMeasureDate} >= " + FDT + " and {CheckinInfo.NextMeasureDate}  <= " + TDT;
                    AddToReportFilter(D, RecordSelection);
                }

                if (GMAD.MemberID != -1)
                {
                    RecordSelection = "{Members.MemberID} = " + GMAD.MemberID;
                    AddToReportFilter(D, RecordSelection);
                }

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Filters inventory history to one item chosen in SelectInventoryItemRPT, or keeps all
        /// items. Cancel returns null.
        /// </summary>
        private static ReportDocument SelectInventoryItem(string reportFile)
        {
            ReportDocument D = null;

            SelectInventoryItemRPT GII = new SelectInventoryItemRPT();
            if (GII.ShowDialog() == DialogResult.Cancel)
            {
                GII.Dispose();
                return null;
            }

            string RecordSelection = "";
            try
            {
                D = GetReportDocument(reportFile);
                // SelectedItemID is a string. "0" means all items, and any other value is inserted
                // into the formula exactly as it stands.
                if (GII.SelectedItemID != "0")
                {
                    RecordSelection = "{InventoryItems.ItemID} = " + GII.SelectedItemID;
                    AddToReportFilter(D, RecordSelection);
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }
            return D;
        }

        /// <summary>
        /// Builds the same inclusive Checkin.DateIn range and club clause as CheckinByDate, but
        /// collects the range with frmGetDateRangeWithoutButtons.
        /// </summary>
        private static ReportDocument CheckinByDateNoTodayButton(string ReportFile)
        {
            ReportDocument D = null;
            frmGetDateRangeWithoutButtons GDR = new frmGetDateRangeWithoutButtons();
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            if (GDR.AllDates == false)
            {
                RecordSelection = "{Checkin.DateIn} >= " + FDT + " and {Checkin.DateIn} <= " + TDT;
            }

            try
            {
                D = GetReportDocument(ReportFile);
                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{Checkin.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        /// <summary>
        /// Lists prospects entered within a date range, filtered by club. The dialog's prompt text
        /// is replaced before it is shown.
        /// </summary>
        private static ReportDocument GetProspects(string reportFile)
        {
            ReportDocument D = null;
            frmGetDateRangeWithoutButtons GDR = new frmGetDateRangeWithoutButtons();
            GDR.SetText = "Select Date Range When Prospect Was Entered";
            DateTime FromDate;
            DateTime ToDate;
            do
            {
                if (GDR.ShowDialog() == DialogResult.Cancel)
                {
                    GDR.Dispose();
                    return null;
                }
                FromDate = GDR.FromDate;
                ToDate = GDR.ToDate;
                if (FromDate > ToDate)
                    MessageBox.Show("'From' date can not be later than 'To' date", "Date Range Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } while (FromDate > ToDate);

            int FDT = CSUtilities.GetDate(FromDate);
            int TDT = CSUtilities.GetDate(ToDate);
            string RecordSelection = "";
            if (GDR.AllDates == false)
            {
                // The prospect's entry date is read from MemberDetails.DateJoined, with both ends
                // of the range inclusive.
                RecordSelection = "{MemberDetails.DateJoined} >= " + FDT + " and {MemberDetails.DateJoined} <= " + TDT;
            }

            try
            {
                D = GetReportDocument(reportFile);
                if (RecordSelection.Length > 0)
                {
                    AddToReportFilter(D, RecordSelection);
                }

                int _ClubID = 1;
                if (CSGlobals.HowManyClubs > 1)
                {
                    ChooseClub theClubToChoose = new ChooseClub();
                    theClubToChoose.ShowDialog();
                    _ClubID = theClubToChoose.ClubID;
                }

                if (_ClubID != 0)
                {
                    AddToReportFilter(D, "{Members.ClubID} = " + _ClubID.ToString());
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
                D = null;
            }

            return D;
        }

        #endregion

        /// <summary>
        /// Returns a copy of the input in which each character from a fixed set of letters is
        /// swapped for another, with lower- and upper-case forms mapped in matching pairs; every
        /// other character passes through unchanged. The tests form one else-if chain, so each
        /// character is replaced at most once, even when its replacement also appears as a key. An
        /// empty input gives an empty string.
        /// </summary>
        private static string DecryptText(string cryptedText)
        {
            string text = "";
            char ch = 'a';

            for (int CI = 0; CI < cryptedText.Length; ++CI)
            {
                ch = cryptedText[CI];
                if (ch == 'a')
                    ch = 'x';
                else if (ch == 'A')
                    ch = 'X';
                else if (ch == 'l')
                    ch = 'd';
                else if (ch == 'L')
                    ch = 'D';
                else if (ch == 'q')
                    ch = 'c';
                else if (ch == 'Q')
                    ch = 'C';
                else if (ch == 'd')
                    ch = 'a';
                else if (ch == 'D')
                    ch = 'A';
                else if (ch == 'c')
                    ch = 'l';
                else if (ch == 'C')
                    ch = 'L';
                else if (ch == 'x')
                    ch = 'q';
                else if (ch == 'X')
                    ch = 'Q';
                else if (ch == 'u')
                    ch = 't';
                else if (ch == 'U')
                    ch = 'T';
                else if (ch == 'b')
                    ch = 's';
                else if (ch == 'B')
                    ch = 'S';
                else if (ch == 's')
                    ch = 'u';
                else if (ch == 'S')
                    ch = 'U';
                else if (ch == 't')
                    ch = 'b';
                else if (ch == 'T')
                    ch = 'B';
                text += ch;
            }
            return text;
        }
        #endregion
    }
}
