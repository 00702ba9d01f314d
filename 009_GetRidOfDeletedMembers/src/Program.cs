/*
 * Purges members flagged Deleted = 1, apart from the WALKIN card, after an administrator logs in.
 * It first deletes their rows from every table listed in MemberTables, then deletes the
 * DeletedMembers entries, and deletes the Members rows last. Each statement selects its targets
 * with the same subquery on Members, so that subquery must still find the IDs when the child
 * tables are cleared.
 */
using System;
using System.IO;
using QueryDB;

namespace GetRidOfDeletedMembers
{
    /// <summary>
    /// Removes the members that the database marks deleted, with the rows that hang off them by
    /// MemberID, after an administrator's login. Connection settings come from cs.ini.
    /// usage: GetRidOfDeletedMembers [user password]
    /// </summary>
    public class Program
    {
        // The WALK-IN member (CardNumber 'WALKIN') is ElreRia's placeholder, kept with Deleted = 1.
        private const string DELETED_MEMBERS = "SELECT MemberID FROM Members WHERE Deleted = 1 AND CardNumber <> 'WALKIN'";

        // Tables whose rows belong to one member through their MemberID column.
        private static readonly string[] MemberTables = {
            "AccountsReceivable", "BankInformation", "CardTransaction", "Checkin", "CheckinInfo",
            "CheckinResults", "CreditCardInfo", "EFTTransactions", "EmergencyContacts", "FreezeDates",
            "FrontDeskCheckin", "FrontDeskFamilyCheckin", "GeneralLedger", "GuestCheckin", "GuestPasses",
            "InvoiceDetails", "Invoices", "LetterHolder", "MeasuresTaken", "MemberDetails", "MemberIDTypes",
            "Memberships", "MemEDetails", "Messages", "MultiClubAlteredMembers", "MultiClubAlteredMemberships",
            "MultiClubMembershipPurchase", "NotificationDelivery", "NotificationDeliveryMethod", "Receipt",
            "Rental", "rptAccountsReceivable", "SavedGeneralLedger", "SavedReceipt", "SponsoredMembership",
            "TaxExempt", "TempMemberIDs", "TransactionsDetails" };

        [STAThread]
        public static int Main(string[] args)
        {
            CsIni ini = CsIni.Read(Directory.GetCurrentDirectory());
            CSUtilities.DBMS = ini.GetInt("DBMS", 3);
            CSUtilities.ClubID = ini.GetInt("ClubID", 1);
            CSUtilities.DatabaseUserName = ini.User;
            CSUtilities.DatabasePassword = ini.Password;
            CSUtilities.DatabaseName = ini.Get("Settings3", "0");
            // The server is assigned even when cs.ini holds "0".
            CSUtilities.DatabaseServer = ini.Get("Settings4", "0");

            string user, password;
            // Credentials come from the first two arguments; with fewer than two arguments, both
            // are prompted for.
            if (args.Length >= 2)
            {
                user = args[0];
                password = args[1];
            }
            else
            {
                Console.Write("User: ");
                user = Console.ReadLine();
                Console.Write("Password: ");
                password = Console.ReadLine();
            }

            CSCurrentUser login = CSCurrentUser.GetInstance();
            // Console.ReadLine returns null at end of input, so a missing answer becomes an empty
            // string.
            if (!login.Login(user ?? "", password ?? ""))
            {
                Console.Error.WriteLine("Login failed");
                return 1;
            }
            // A successful login is not enough: only a user whose SecurityID equals ADMIN_GROUP
            // may continue.
            if (login.SecurityID != login.ADMIN_GROUP)
            {
                Console.Error.WriteLine(login.NotPermittedToProceed);
                return 1;
            }

            // The child tables are cleared before Members, because every subquery reads Members;
            // if Members were deleted first, these statements would match nothing. The results of
            // these deletes are not checked.
            foreach (string table in MemberTables)
                CSUtilities.IssueNonQuery("DELETE FROM " + table + " WHERE MemberID IN (" + DELETED_MEMBERS + ")");
            CSUtilities.IssueNonQuery("DELETE FROM DeletedMembers WHERE DeletedMemberID IN (" + DELETED_MEMBERS + ")");
            // Only this count is reported. If it is negative, the program prints 0 and exits with
            // 1. For example, -1 prints "0 deleted member(s) removed" and returns 1.
            int removed = CSUtilities.IssueNonQuery("DELETE FROM Members WHERE Deleted = 1 AND CardNumber <> 'WALKIN'");

            Console.WriteLine(Math.Max(removed, 0) + " deleted member(s) removed");
            return removed < 0 ? 1 : 0;
        }
    }
}
