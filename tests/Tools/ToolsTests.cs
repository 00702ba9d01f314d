/*
 * Runs three command-line tools in process against the seeded database by calling each Main and
 * checking its exit code. QueryDB's output is captured by swapping Console.Out for a StringWriter.
 * The GetRidOfDeletedMembers tests check that wrong or unsuitable logins are refused with exit
 * code 1. They also check that a purge removes a deleted member together with its check-ins and
 * its DeletedMembers row while leaving other members alone. Further tests cover a copy of cs.ini
 * with its DBMS value changed and the walk-in member, which is kept even though it is marked
 * deleted.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class QueryDBTests
    {
        [Fact]
        public void PrintsTheRowsOfTheQueryGivenOnTheCommandLine()
        {
            // The returned folder holds the cs.ini that the tool reads.
            Database.EnterProgramFolder();
            int id = Database.AddMember("Quinn", "Querytest", false);
            StringWriter output = new StringWriter();
            // The real console writer is kept so it can be restored even if Main throws.
            TextWriter console = Console.Out;
            Console.SetOut(output);
            int exit;
            try
            {
                // The member ID is appended to the SQL text itself rather than passed as a
                // parameter.
                exit = QueryDB.Program.Main(new[] { "SELECT FirstName, LastName FROM Members WHERE MemberID = " + id });
            }
            finally
            {
                // The console is restored before the assertions run, so their messages are not
                // written into the captured text.
                Console.SetOut(console);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", id);
            }
            Assert.Equal(0, exit);
            // Carriage returns are stripped so the comparison does not depend on line endings. The
            // expected text is a tab-separated header, one row, and a row count.
            Assert.Equal("FirstName\tLastName\nQuinn\tQuerytest\n1 row(s)\n", output.ToString().Replace("\r", ""));
        }
    }

    public class GetRidOfDeletedMembersTests
    {
        [Fact]
        public void AdminRemovesOnlyTheMembersMarkedDeletedWithWhatHangsOffThem()
        {
            Database.EnterProgramFolder();
            // The member passed true is the one the purge should remove. The member passed false
            // must survive with its check-in.
            int gone = Database.AddMember("Gone", "Purgetest", true);
            int kept = Database.AddMember("Kept", "Purgetest", false);
            Database.Run("INSERT INTO Checkin (MemberID) VALUES (?), (?)", gone, kept);
            Database.Run("INSERT INTO DeletedMembers (DeletedMemberID, DateDeleted) VALUES (?, 20261213)", gone);
            Database.Run("INSERT INTO Employees (EmployeeID, SecurityID) VALUES (2, 1)");
            // This adds a second login, clerk, whose password is correct but which is still
            // expected to be refused.
            Database.Run("INSERT INTO Employee (EmployeeID, EmployeeGroupID, UserID, PWD) VALUES (2, 2, 'clerk', 'clerk')");
            try
            {
                // A wrong password and the clerk login both give exit code 1, and the count
                // afterwards shows nothing was purged.
                Assert.Equal(1, GetRidOfDeletedMembers.Program.Main(new[] { "admin", "wrong" }));
                Assert.Equal(1, GetRidOfDeletedMembers.Program.Main(new[] { "clerk", "clerk" }));
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Members WHERE MemberID = ?", gone)));

                // Only the admin login purges. The deleted member, its check-in and its
                // DeletedMembers row all go, while the kept member's check-in stays.
                Assert.Equal(0, GetRidOfDeletedMembers.Program.Main(new[] { "admin", "admin" }));
                Assert.Equal(0L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Members WHERE MemberID = ?", gone)));
                Assert.Equal(0L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Checkin WHERE MemberID = ?", gone)));
                Assert.Equal(0L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM DeletedMembers WHERE DeletedMemberID = ?", gone)));
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Checkin WHERE MemberID = ?", kept)));
            }
            finally
            {
                // Child rows are deleted first. The cleanup also covers the purged member in case
                // an assertion failed before the purge.
                Database.Run("DELETE FROM Checkin WHERE MemberID IN (?, ?)", gone, kept);
                Database.Run("DELETE FROM Members WHERE MemberID IN (?, ?)", gone, kept);
                Database.Run("DELETE FROM Employee WHERE EmployeeID = 2");
                Database.Run("DELETE FROM Employees WHERE EmployeeID = 2");
            }
        }
    }

    public class GetRidOfDeletedMembersMySqlTests
    {
        [Fact]
        public void PurgeRunsWhenCsIniNamesMySql()
        {
            string folder = Database.EnterProgramFolder();
            string ini = Path.Combine(folder, "cs.ini");
            // The copied cs.ini has its DBMS value changed from 3 to 2. The match is on key and
            // value on separate lines joined by \n.
            File.WriteAllText(ini, File.ReadAllText(ini).Replace("DBMS\n3\n", "DBMS\n2\n"));
            int gone = Database.AddMember("Gone", "Mysqltest", true);
            try
            {
                Assert.Equal(0, GetRidOfDeletedMembers.Program.Main(new[] { "admin", "admin" }));
                Assert.Equal(0L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Members WHERE MemberID = ?", gone)));
            }
            finally
            {
                Database.Run("DELETE FROM Members WHERE MemberID = ?", gone);
            }
        }
    }

    public class GetRidOfDeletedMembersWalkInTests
    {
        [Fact]
        public void PurgeLeavesTheWalkInMemberAndItsSales()
        {
            Database.EnterProgramFolder();
            // ElreRia's placeholder for walk-in sales, as frmMain.cs creates it (Deleted = 1)
            object existing = Database.Run("SELECT MemberID FROM Members WHERE CardNumber = 'WALKIN'");
            if (existing == null)
                Database.Run("INSERT INTO Members (FirstName, LastName, CardNumber, Deleted, Prospect) VALUES ('MEMBER', 'WALK-IN', 'WALKIN', 1, 0)");
            int walkin = Convert.ToInt32(Database.Run("SELECT MemberID FROM Members WHERE CardNumber = 'WALKIN'"));
            // TransactionID 990007 marks this ledger row so it can be counted and deleted
            // afterwards.
            Database.Run("INSERT INTO GeneralLedger (MemberID, TransactionID) VALUES (?, 990007)", walkin);
            try
            {
                Assert.Equal(0, GetRidOfDeletedMembers.Program.Main(new[] { "admin", "admin" }));
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM Members WHERE MemberID = ?", walkin)));
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM GeneralLedger WHERE TransactionID = 990007")));
            }
            finally
            {
                Database.Run("DELETE FROM GeneralLedger WHERE TransactionID = 990007");
                // The walk-in member is removed only when this test created it.
                if (existing == null)
                    Database.Run("DELETE FROM Members WHERE MemberID = ?", walkin);
            }
        }
    }
}
