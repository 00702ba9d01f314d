/*
 * Example that loads settings from cs.ini into CSGlobals and inserts two AccountsReceivable dues
 * under a fixed TransactionID. It then shows the ChooseCorrectPaymentAmount dialog for that
 * transaction and prints the chosen amount. The dues are removed again afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DriverLicenseImport;
using ElreRia;
using CsIni = QueryDB.CsIni;

namespace Examples
{
    /// <summary>
    /// 008_DriverLicenseImport: ChooseCorrectPaymentAmount lists the dues of one sale; check one and
    /// press Continue, and the chosen amount is printed. The dues are made up for the example and
    /// removed afterwards.
    /// </summary>
    public static class ChooseAmount
    {
        /// <summary>
        /// This ID is used by both the insert and the cleanup; the cleanup deletes every row
        /// carrying it.
        /// </summary>
        private const int TRANSACTION = 990801;

        public static void Run()
        {
            CsIni ini = CsIni.Read(Directory.GetCurrentDirectory());
            CSGlobals.DBMS = ini.GetInt("DBMS", 3);
            CSGlobals.ClubID = ini.GetInt("ClubID", 1);
            CSGlobals.DatabaseUser = ini.User;
            CSGlobals.DatabasePwd = ini.Password;
            CSGlobals.DatabaseName = ini.Get("Settings3", "ElreRia");

            int today = CSUtilities.GetDate(DateTime.Today), nextMonth = CSUtilities.GetDate(DateTime.Today.AddMonths(1));
            // The placeholders are filled in order: 1000 due today and 2500 due next month, both
            // under TRANSACTION.
            CSUtilities.IssueNonQuery("INSERT INTO AccountsReceivable (TransactionID, Amount, DueDate) VALUES (?, 1000, ?), (?, 2500, ?)",
                TRANSACTION, today, TRANSACTION, nextMonth);
            // The finally block removes the rows whether the dialog returns OK, is cancelled or
            // throws.
            try
            {
                ChooseCorrectPaymentAmount dialog = new ChooseCorrectPaymentAmount(0, TRANSACTION);
                // AmountSelected is read only when the dialog closes with OK.
                if (dialog.ShowDialog() == DialogResult.OK)
                    Console.WriteLine("Chosen amount: " + CSUtilities.FormatNumberToMoney(dialog.AmountSelected, false));
                else
                    Console.WriteLine("No amount chosen");
            }
            finally
            {
                CSUtilities.IssueNonQuery("DELETE FROM AccountsReceivable WHERE TransactionID = ?", TRANSACTION);
            }
        }
    }
}
