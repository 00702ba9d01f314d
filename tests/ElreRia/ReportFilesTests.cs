/*
 * Runs ElreRia's print jobs for member cards, invoices, letters and receipts against the CUPS
 * queue Receipt. It checks that each job reached the queue by comparing CUPS job numbers taken
 * before and after. Jobs run inside Run, whose timer reads and closes every modal dialog so a test
 * can assert how many appeared. Handlers are called by reflection, with their private fields set
 * first. EnterProgramFolder must run first so relative folders resolve, and each test removes its
 * marked rows in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ElreRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The print jobs that load the report files, folders and art shipped in ElreRia's program
    /// folder (the build copies them beside the tests too). They print to the receipt printer
    /// stand-in's CUPS queue "Receipt" (stubs/ReceiptPrinter/setup.sh, run by test.sh).
    /// </summary>
    public class ReportFilesTests
    {
        private const string Printer = "Receipt";

        /// <summary>The newest job number CUPS has taken on the printer's queue (0 for none).</summary>
        private static int LastJob()
        {
            // -W all lists completed jobs as well as pending ones, so a job that has already
            // finished printing still counts.
            ProcessStartInfo info = new ProcessStartInfo("lpstat", "-W all -o " + Printer) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process lpstat = Process.Start(info))
            {
                string jobs = lpstat.StandardOutput.ReadToEnd();
                lpstat.WaitForExit();
                // Takes the number after Receipt- at the start of each line (Receipt-42 gives 42)
                // and returns the largest, or 0 when no line matches.
                return Regex.Matches(jobs, "^" + Printer + "-(\\d+)", RegexOptions.Multiline).Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(0).Max();
            }
        }

        /// <summary>Runs a job with every dialog it opens read and closed; returns their texts.</summary>
        private static List<string> Run(Action job)
        {
            List<string> dialogs = new List<string>();
            // Ticks on the UI thread every 200 ms, so it runs while a job waits in a modal
            // dialog's loop.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                // ToArray copies the list because setting DialogResult closes the form and changes
                // Application.OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // Records the title, then the texts of the form's top-level controls joined by
                    // spaces.
                    dialogs.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    // Every dialog is answered OK, whatever buttons it has.
                    form.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            // finally stops the timer even when the job throws, so it cannot answer dialogs in a
            // later test.
            try { job(); }
            finally { answer.Stop(); }
            return dialogs;
        }

        private static void Click(object form, string handler, params object[] fields)
        {
            // fields come in name, value pairs, and an odd count runs fields[i + 1] past the end.
            // GetField on the runtime type finds private fields declared on that type, not ones
            // inherited from a base class.
            for (int i = 0; i < fields.Length; i += 2)
                form.GetType().GetField((string)fields[i], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, fields[i + 1]);
            // The handler is invoked as an event would call it, with a null sender and empty
            // EventArgs.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static void EnterProgramFolder()
        {
            Database.ConnectElreRia();
            // Making the test binaries' folder current lets the relative pictures and images
            // folders below resolve there.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            CSGlobals.InstallDir = Directory.GetCurrentDirectory();
            CSGlobals.PicturesDir = "pictures";
            CSGlobals.ImagesDir = "images";
            // Reports go to the same queue that LastJob reads.
            CSGlobals.ReportPrinter = Printer;
        }

        [Fact]
        public void PrintMemberCardSendsTheCardReportToTheMemberCardPrinter()
        {
            EnterProgramFolder();
            CSGlobals.MemberCardPrinter = Printer;
            CSGlobals.printMemberCardValue = CSConstants.MEMBER_CARD_AVERY;
            int member = Database.AddMember("Card", "Reportfilestest", false);
            try
            {
                CheckInScreen screen = null;
                // Built inside Run so any dialog the constructor opens is answered; the lambda
                // hands the screen out through the captured variable.
                Run(() => screen = new CheckInScreen());
                int before = LastJob();
                // m_intCurrentMemberID is set to the new member before the handler runs, as if
                // that member were shown on the screen.
                List<string> dialogs = Run(() => Click(screen, "cmdPrintMemberCard_Click", "m_intCurrentMemberID", member));

                Assert.Empty(dialogs);
                Assert.True(LastJob() > before, "no job reached " + Printer);
            }
            finally
            {
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void PrintSelectedInvoicePrintsItAndRecordsItAsMailed()
        {
            EnterProgramFolder();
            int member = Database.AddMember("Invoice", "Reportfilestest", false);
            // One active invoice, with all its amounts at 1000.
            Database.Run("INSERT INTO Invoices (MemberID, ActiveInvoice, FromDate, ToDate, Total, GrandTotal, RemainingBalance) VALUES (?, 1, 20260101, 20261231, 1000, 1000, 1000)", member);
            int invoice = Convert.ToInt32(Database.Run("SELECT MAX(InvoiceID) FROM Invoices WHERE MemberID = ?", member));
            try
            {
                frmInvoiceDelivery form = new frmInvoiceDelivery();
                int before = LastJob();
                // The invoice and member are set in the form's private fields instead of being
                // chosen in its lists.
                List<string> dialogs = Run(() => Click(form, "buttonPrint_Click", "m_CurrentInvoiceID", invoice, "m_SelectedMemberID", member));

                Assert.Empty(dialogs);
                Assert.True(LastJob() > before, "no job reached " + Printer);
                // Printing must stamp PrintedDate with today's value as CSUtilities.GetDate gives
                // it, and record a mail delivery action.
                Assert.Equal(CSUtilities.GetDate(DateTime.Now), Convert.ToInt32(Database.Run("SELECT PrintedDate FROM Invoices WHERE InvoiceID = ?", invoice)));
                Assert.Equal(CSConstants.INVOICE_DELIVERY_MAIL, Database.Run("SELECT ActionType FROM InvoiceActions WHERE InvoiceID = ?", invoice));
            }
            finally
            {
                Database.Run("DELETE FROM InvoiceActions WHERE InvoiceID = ?", invoice);
                Database.Run("DELETE FROM Invoices WHERE InvoiceID = ?", invoice);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
            }
        }

        [Fact]
        public void PrintLettersPrintsEachMembersLetterAndRecordsItsDelivery()
        {
            EnterProgramFolder();
            // The plan, and a live membership in it, put the member among those the letter goes
            // to.
            Database.Run("INSERT INTO MembershipPlan (Name, ClubID, Deleted) VALUES ('Reportfilestest plan', 1, 0)");
            int plan = Convert.ToInt32(Database.Run("SELECT MAX(PlanID) FROM MembershipPlan WHERE Name = 'Reportfilestest plan'"));
            int member = Database.AddMember("Letter", "Reportfilestest", false);
            Database.Run("INSERT INTO Memberships (MemberID, PlanID, Cancelled) VALUES (?, ?, 0)", member, plan);
            try
            {
                // LetterID 9917 marks this test's delivery rows, so the test can count and delete
                // them by it.
                frmSendLetter form = new frmSendLetter { Letter = "Dear member", LetterID = 9917 };
                ComboBox plans = (ComboBox)form.Controls.Find("comboBoxMemberships", true)[0];
                // FindIndex gives -1 if the plan isn't listed, which leaves no plan chosen.
                plans.SelectedIndex = plans.Items.Cast<object>().ToList().FindIndex(p => p.ToString() == "Reportfilestest plan");
                int before = LastJob();
                List<string> dialogs = Run(() => Click(form, "buttonPrintLetters_Click"));

                // Exactly one dialog must open during the letter run.
                Assert.Single(dialogs);
                Assert.True(LastJob() > before, "no job reached " + Printer);
                // One delivery row: one letter for the one member.
                Assert.Equal(1L, Convert.ToInt64(Database.Run("SELECT COUNT(*) FROM NotificationDelivery WHERE MemberID = ? AND LetterID = 9917", member)));
            }
            finally
            {
                Database.Run("DELETE FROM NotificationDelivery WHERE LetterID = 9917");
                Database.Run("DELETE FROM LetterHolder WHERE MemberID = ?", member);
                Database.Run("DELETE FROM tempMemberIDs WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Memberships WHERE MemberID = ?", member);
                Database.Run("DELETE FROM Members WHERE MemberID = ?", member);
                Database.Run("DELETE FROM MembershipPlan WHERE PlanID = ?", plan);
            }
        }

        [Fact]
        public void ReceiptAfterASalePrintsWithItsTransactionBarCode()
        {
            EnterProgramFolder();
            // TransactionID 991701 marks this receipt's single line, priced at 500.
            Database.Run("INSERT INTO Receipt (TransactionID, Description, Qty, Amount, TotalAmount, LineType) VALUES (991701, 'Reportfilestest item', 1, 500, 500, 1)");
            try
            {
                int before = LastJob();
                bool printed = false;
                // As frmPrintReceipt prints a sale's receipt on the station's receipt printer.
                List<string> dialogs = Run(() => printed = new CSPrintReceipt(991701, Printer).PrintReceipt());

                Assert.True(printed);
                Assert.Empty(dialogs);
                Assert.True(LastJob() > before, "no job reached " + Printer);
            }
            finally
            {
                Database.Run("DELETE FROM Receipt WHERE TransactionID = 991701");
            }
        }

        /// <summary>Prints as the receipt's own controller does, and stops a job that never ends.</summary>
        private class PageCounter : StandardPrintController
        {
            /// <summary>
            /// Counts every page started across the whole job.
            /// </summary>
            public int Pages;

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // Past 20 pages the job is taken as never ending, and the exception stops it.
                if (++Pages > 20)
                    throw new InvalidOperationException("the receipt is still printing after 20 pages");
                // Otherwise the page prints as usual, so the job still reaches the queue.
                return base.OnStartPage(document, e);
            }
        }

        [Fact]
        public void ReceiptLongerThanAPageGoesOnToTheNextPageAndEnds()
        {
            EnterProgramFolder();
            // 150 identical lines under 991702, added in one multi-row insert, make a receipt
            // longer than one page.
            Database.Run("INSERT INTO Receipt (TransactionID, Description, Qty, Amount, TotalAmount, LineType) VALUES "
                + string.Join(", ", Enumerable.Repeat("(991702, 'Reportfilestest item', 1, 500, 500, 1)", 150)));
            try
            {
                CSPrintReceipt receipt = new CSPrintReceipt(991702, Printer);
                // The receipt's private printDocument is given this counting controller by
                // reflection, in place of the one it prints with.
                PageCounter pages = new PageCounter();
                ((PrintDocument)typeof(CSPrintReceipt).GetField("printDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(receipt)).PrintController = pages;
                int before = LastJob();
                bool printed = false;
                List<string> dialogs = Run(() => printed = receipt.PrintReceipt());

                Assert.True(printed);
                Assert.Empty(dialogs);
                // At least 2 pages shows the receipt went on past the first; at most 20 shows it
                // ended, since the counter throws on the 21st.
                Assert.InRange(pages.Pages, 2, 20);
                Assert.True(LastJob() > before, "no job reached " + Printer);
            }
            finally
            {
                Database.Run("DELETE FROM Receipt WHERE TransactionID = 991702");
            }
        }
    }
}
