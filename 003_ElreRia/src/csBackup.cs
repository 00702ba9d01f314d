/*
 * Reads up to three backup destinations for the current club and station from the CSBackup table,
 * then copies the database file, the top-level .jpg pictures and the docs folder tree to each
 * configured destination by launching XCopy through cmd.exe. All the work happens in RunBackup,
 * which reads CSGlobals (PicturesDir, ClubID, StationID, DatabaseName, InstallDir) and may rewrite
 * CSGlobals.DocsDir. One Process object runs every copy in turn, each one waited on and followed
 * by a short pause. If the query returns null or no rows, nothing is copied and the last-backup
 * stamp is not written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Data;

namespace ElreRia
{
    /// <summary>
    /// Has no fields, so RunBackup carries no state between calls apart from what it writes to
    /// CSGlobals and the database.
    /// </summary>
    class CSBackup
    {
        /// <summary>
        /// Runs the backup synchronously on the calling thread, so the caller blocks until every
        /// launched command has returned and the stamp is written.
        /// </summary>
        public void RunBackup()
        {
            // NONE_STRING marks an unused destination, and every later check compares against it.
            // A destination keeps this value unless a row is found.
            string destination1 = CSConstants.NONE_STRING;
            string destination2 = CSConstants.NONE_STRING;
            string destination3 = CSConstants.NONE_STRING;

            string picDir;
            System.Text.StringBuilder sb = new StringBuilder();

            // Pictures are matched as picDir + "*.jpg", so the folder must end in a backslash. For
            // example, "C:\Pics" becomes "C:\Pics\" and then "C:\Pics\*.jpg".
            picDir = CSGlobals.PicturesDir;
            if (!picDir.EndsWith("\\"))
                picDir += "\\";
            // The same ClubID and StationID filter is built again for the closing update, so the
            // read and the stamp act on the same row. The values are appended into the SQL text
            // without quotes.
            sb.Append("Select * from CSBackup Where ClubID = ");
            sb.Append(CSGlobals.ClubID);
            sb.Append(" AND StationID = ");
            sb.Append(CSGlobals.StationID);

            System.Data.DataSet ds;

            // The first argument is passed through as a label. Everything below, including the
            // final update, is skipped when this returns null.
            ds = CSUtilities.GetDataSet("backup info", sb.ToString());
            if (ds != null)
            {
                // Only the first matching row is used. Any other rows for the same club and
                // station are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    destination1 = ds.Tables[0].Rows[0]["BackupDestinationOne"].ToString();
                    destination2 = ds.Tables[0].Rows[0]["BackupDestinationTwo"].ToString();
                    destination3 = ds.Tables[0].Rows[0]["BackupDestinationThree"].ToString();

            // Trimming comes before the NONE_STRING comparisons and the EndsWith checks, so stray
            // spaces can't turn an unused marker into a path or hide a trailing "bat" or "/".
            destination1 = destination1.Trim();
            destination2 = destination2.Trim();
            destination3 = destination3.Trim();
            // A trailing slash makes XCopy treat the destination as a folder instead of asking
            // whether it is a file or a directory (a trailing backslash would escape the closing
            // quote of the argument under Mono). Values ending in "bat" are left alone because
            // they are run as batch files. The check is case-sensitive, so ".BAT" gets a slash
            // and is handled as a folder.
            if ((destination1.CompareTo(CSConstants.NONE_STRING) != 0) && (!destination1.EndsWith("/")) && (!destination1.EndsWith("bat")))
                destination1 += "/";
            if ((destination2.CompareTo(CSConstants.NONE_STRING) != 0) && (!destination2.EndsWith("/")) && (!destination2.EndsWith("bat")))
                destination2 += "/";
            if ((destination3.CompareTo(CSConstants.NONE_STRING) != 0) && (!destination3.EndsWith("/")) && (!destination3.EndsWith("bat")))
                destination3 += "/";

            // Both objects are reused for every command. msg is emptied before each one, and each
            // Start launches a new cmd.exe with whatever StartInfo holds at that moment.
            System.Text.StringBuilder msg = new StringBuilder();
            Process myProc = new Process();

            // Each destination gets three copies in a fixed order: database file, pictures, docs.
            // With DatabaseName "C:\Data\club.mdb" and destination "E:/Backup", the first argument
            // string is /c start /i XCopy /Y "C:\Data\club.mdb" "E:/Backup/".
            if (destination1.CompareTo(CSConstants.NONE_STRING) != 0)
            {
                msg.Remove(0, msg.Length);
                // /Y overwrites an existing copy without prompting. The database file is copied in
                // full each time, with no date check.
                msg.Append("/c start /i XCopy /Y \"");
                msg.Append(CSGlobals.DatabaseName);
                msg.Append("\" \"");
                msg.Append(destination1);
                // For a batch destination, the XCopy text built in msg is ignored and the batch
                // file runs through the command interpreter with no arguments. This happens once for
                // each of the three steps, so the batch runs three times per destination.
                if (destination1.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination1 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                // Because "start" is used without /wait, cmd.exe returns once XCopy has been
                // launched. WaitForExit therefore waits only for cmd.exe, and the 500 ms sleep is
                // the only spacing between one copy and the next.
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();
                System.Threading.Thread.Sleep(500);

                msg.Remove(0, msg.Length);
                // /D copies only the pictures that are newer than those already at the
                // destination, and /C keeps going after errors. Only .jpg files directly in picDir
                // are included, not subfolders.
                msg.Append("/c start /i XCopy /C /Y /D \"");
                msg.Append(picDir);
                msg.Append("*.jpg\" \"");
                msg.Append(destination1);
                if (destination1.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination1 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();
                System.Threading.Thread.Sleep(500);

                msg.Remove(0, msg.Length);
                // This changes the shared global, so later destinations and other code see the
                // defaulted or slash-terminated folder. The default assumes InstallDir already
                // ends in a slash.
                if (CSGlobals.DocsDir.CompareTo(CSConstants.NONE_STRING) == 0)
                    CSGlobals.DocsDir = CSGlobals.InstallDir + "Docs/";
                else
                {
                    if (!CSGlobals.DocsDir.EndsWith("/"))
                        CSGlobals.DocsDir += "/";
                }
                // /s walks the subfolders of DocsDir, skipping empty ones. Together with /D and
                // /C, repeat runs copy only the changed files and continue past errors.
                msg.Append("/c start /i XCopy /C /D /Y /s \"");
                msg.Append(CSGlobals.DocsDir);
                msg.Append("*.*\" \"");
                msg.Append(destination1);
                if (destination1.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination1 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();

                System.Threading.Thread.Sleep(500);
            }
            // Repeats the same three copies for the second destination. DocsDir was already
            // normalised in the first block if destination1 was set, so the check below then
            // changes nothing.
            if (destination2.CompareTo(CSConstants.NONE_STRING) != 0)
            {
                msg.Remove(0, msg.Length);
                msg.Append("/c start /i XCopy /Y \"");
                msg.Append(CSGlobals.DatabaseName);
                msg.Append("\" \"");
                msg.Append(destination2);
                if (destination2.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination2 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();
                System.Threading.Thread.Sleep(500);

                msg.Remove(0, msg.Length);
                msg.Append("/c start /i XCopy /C /Y /D \"");
                msg.Append(picDir);
                msg.Append("*.jpg\" \"");
                msg.Append(destination2);
                if (destination2.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination2 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();
                System.Threading.Thread.Sleep(500);

                msg.Remove(0, msg.Length);
                if (CSGlobals.DocsDir.CompareTo(CSConstants.NONE_STRING) == 0)
                    CSGlobals.DocsDir = CSGlobals.InstallDir + "Docs/";
                else
                {
                    if (!CSGlobals.DocsDir.EndsWith("/"))
                        CSGlobals.DocsDir += "/";
                }
                msg.Append("/c start /i XCopy /C /D /Y /s \"");
                msg.Append(CSGlobals.DocsDir);
                msg.Append("*.*\" \"");
                msg.Append(destination2);
                if (destination2.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination2 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();

                System.Threading.Thread.Sleep(500);
            }
            // Third destination, with the same three copies as above.
            if (destination3.CompareTo(CSConstants.NONE_STRING) != 0)
            {
                msg.Remove(0, msg.Length);
                msg.Append("/c start /i XCopy /Y \"");
                msg.Append(CSGlobals.DatabaseName);
                msg.Append("\" \"");
                msg.Append(destination3);
                if (destination3.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination3 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();
                System.Threading.Thread.Sleep(500);

                msg.Remove(0, msg.Length);
                msg.Append("/c start /i XCopy /C /Y /D \"");
                msg.Append(picDir);
                msg.Append("*.jpg\" \"");
                msg.Append(destination3);
                if (destination3.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination3 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                myProc.WaitForExit();
                System.Threading.Thread.Sleep(500);

                msg.Remove(0, msg.Length);
                if (CSGlobals.DocsDir.CompareTo(CSConstants.NONE_STRING) == 0)
                    CSGlobals.DocsDir = CSGlobals.InstallDir + "Docs/";
                else
                {
                    if (!CSGlobals.DocsDir.EndsWith("/"))
                        CSGlobals.DocsDir += "/";
                }
                // XCopy switches are not case-sensitive, so /Y /s /c /d matches the /C /D /Y /s
                // set used for the other destinations.
                msg.Append("/c start /i XCopy /Y /s /c /d \"");
                msg.Append(CSGlobals.DocsDir);
                msg.Append("*.*\" \"");
                msg.Append(destination3);
                if (destination3.EndsWith("bat"))
                {
                    myProc.StartInfo.Arguments = "/c \"" + destination3 + "\"";
                    myProc.StartInfo.FileName = "cmd.exe";
                }
                else
                {
                    msg.Append("\"");
                    myProc.StartInfo.FileName = "cmd.exe";
                    myProc.StartInfo.Arguments = msg.ToString();
                }
                myProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                myProc.Start();
                // No pause follows this last copy. Execution goes straight on to the stamp, which
                // may be written while XCopy windows started above are still running.
                myProc.WaitForExit();
            }
            // Integer division drops the last two decimal digits of whatever GetTime returns. For
            // example, 143527 becomes 1435.
            int time = CSUtilities.GetTime(DateTime.Now);
            time /= 100;
            // sb still holds the select statement, so it is cleared before the update is built in
            // it.
            sb.Remove(0, sb.Length);
            sb.Append("Update CSBackup Set DateOfLastBackup = ");
            // The date value is appended without quotes, the same way the IDs are.
            sb.Append(CSUtilities.GetDate(DateTime.Now));
            sb.Append(",TimeOfLastBackup = ");
            sb.Append(time);
            sb.Append(" Where ClubID = ");
            sb.Append(CSGlobals.ClubID);
            sb.Append(" AND StationID = ");
            sb.Append(CSGlobals.StationID);
            // The stamp is written whenever a row was found, even if every destination is
            // NONE_STRING. No exit code from the launched processes is read.
            CSUtilities.IssueNonQuery(sb.ToString());
                }
            }
        }
    }
}
