/*
 * Lets the user page through the member card report layouts found in the install's reports folder,
 * preview each one in a Crystal Reports viewer, and record the chosen layout's file name against a
 * membership plan. The constructor lists the card files once into _MemberCardFiles and shows the
 * first one. Show Next advances _CurrentCard cyclically and rebuilds the preview through
 * CreateReport, which loads the file and points each report table at the configured database.
 * Select This Card replaces the CustomMemberCard row for the plan given through MembershipPlanID
 * and then ends with OK. MembershipPlanID must be set before Select is pressed, or no row is
 * written.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Text;
using System.IO;

namespace ElreRia
{
    /// <summary>
    /// Summary description for frmChooseMemberCard.
    /// </summary>
    public class frmChooseMemberCard : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the caller as text and parsed as a long only when a card is selected; if it is
        /// null or not a whole number, no row is written.
        /// </summary>
        private string _MembershipPlanID;
        public string MembershipPlanID { set { _MembershipPlanID = value; } }
        private const int MAX_CARDS = 6 ;
        /// <summary>
        /// Full paths of the selectable card reports, in the order Directory.GetFiles returned
        /// them; _CurrentCard indexes into this array.
        /// </summary>
        private string[] _MemberCardFiles;
        private int _CurrentCard;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer CardViewer1;
        private System.Windows.Forms.TextBox txtCard1;
        private System.Windows.Forms.Button btnShowNext;
        private System.Windows.Forms.Button btnSelectThisCard;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmChooseMemberCard()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Starts one before the first card so that the first GetNextCard call lands on index
            // 0.
            _CurrentCard = -1;
            GetCards();
        }

        private void GetCards()
        {
            string ReportsDir;
            // Makes sure the install directory ends with a "/" so the reports folder name
            // can be appended directly. This changes the shared global for every later caller.
            if (!CSGlobals.InstallDir.EndsWith("/")) CSGlobals.InstallDir += "/";
            ReportsDir = CSGlobals.InstallDir;
            // The two ODBC-based connections, Access via ODBC and SQL 2005, use the ReportsODBC
            // folder; every other DBMS uses Reports.
            if (CSGlobals.DBMS == CSGlobals.DBMSType.AccessODBC || CSGlobals.DBMS == CSGlobals.DBMSType.SQL2005)
                ReportsDir += @"ReportsODBC";
            else
                ReportsDir += @"Reports";
            // When the card-printer setting is chosen, only layouts whose names start with
            // MemberCardAndPictureCP are offered; otherwise those CP layouts are filtered out of
            // the broader MemberCardAndPicture* match below.
            if (CSGlobals.printMemberCardValue == CSConstants.MEMBER_CARD_PRINTER)
                _MemberCardFiles = Directory.GetFiles(ReportsDir, "MemberCardAndPictureCP*");
            else
            {
                int j = 0;

                // Two passes: the first counts the keepers and nulls out the CP files, and the
                // second copies the non-null paths into an array of exactly that size. For
                // example, MemberCardAndPicture1.rpt, MemberCardAndPictureCP1.rpt and
                // MemberCardAndPicture2.rpt give j = 2, and the array holds the first and third
                // paths in that order.
                string[] cardFiles = Directory.GetFiles(ReportsDir, "MemberCardAndPicture*");
                int d = 0;
                for (int i = 0; i < cardFiles.Length; i++)
                {
                    // The file name is whatever follows the last "/"; if there is no "/",
                    // LastIndexOf gives -1, d becomes 0 and the whole path is used.
                    d = cardFiles[i].LastIndexOf("/");
                    d++;
                    string tmp = cardFiles[i].Substring(d, cardFiles[i].Length - d);
                    // 22 is exactly the length of "MemberCardAndPictureCP", so only that prefix is
                    // compared.
                    if (tmp.Substring(0, 22).CompareTo("MemberCardAndPictureCP") != 0)
                    {
                        j++;
                    }
                    else
                    {
                        cardFiles[i] = null;
                    }
                }

                _MemberCardFiles = new string[j];
                d = 0;
                for (int i = 0; i < cardFiles.Length; i++)
                {
                    if (cardFiles[i] != null)
                    {
                        _MemberCardFiles[d++] = cardFiles[i];
                    }
                }
            }
            GetNextCard();
        }

        private void GetNextCard()
        {
            // Advances cyclically: with 3 files, index 2 moves to 3, which wraps back to 0.
            _CurrentCard++;
            if (_CurrentCard >= _MemberCardFiles.Length)
                _CurrentCard = 0;

            int j = _MemberCardFiles[_CurrentCard].LastIndexOf("/");
            j++;
            string tmp = _MemberCardFiles[_CurrentCard].Substring(j, _MemberCardFiles[_CurrentCard].Length - j);
            // Shows only the file name under the preview, using the same after-last-"/" rule as
            // GetCards.
            txtCard1.Text = tmp;
            ReportDocument rpt = CreateReport(_MemberCardFiles[_CurrentCard]);
            // When the load fails, CreateReport returns null and the viewer keeps showing the
            // previous report.
            if (rpt != null) CardViewer1.ReportSource = rpt;

        }

        /// <summary>
        /// Returns a loaded report wired to the current database, or null if any step throws, so
        /// the caller must check for null.
        /// </summary>
        private ReportDocument CreateReport(string reportFile)
        {
            ReportDocument report;
            report = new ReportDocument();
            try
            {
                report.Load(reportFile);
                // Only the fields relevant to the active DBMS are filled in; for a DBMS not listed
                // here, ci stays empty but is still applied to every table.
                CrystalDecisions.Shared.ConnectionInfo ci = new CrystalDecisions.Shared.ConnectionInfo();
                if (CSGlobals.DBMS == CSGlobals.DBMSType.SQL2005)
                {
                    ci.ServerName = "ElreRia_SQL";
                    ci.Password = CSUtilities.DatabasePassword;
                    ci.UserID = CSUtilities.DatabaseUserName;
                }
                else if (CSGlobals.DBMS == CSGlobals.DBMSType.AccessODBC)
                {
                    ci.ServerName = "ElreRia";
                    ci.Password = CSUtilities.DatabasePassword;
                    ci.UserID = CSUtilities.DatabaseUserName;
                }
                else if (CSGlobals.DBMS == CSGlobals.DBMSType.SQLNative)
                {
                    ci.DatabaseName = CSGlobals.DatabaseName;
                    ci.Password = CSUtilities.DatabasePassword;
                    ci.UserID = "";
                }
                else if (CSGlobals.DBMS == CSGlobals.DBMSType.MySQL)
                {
                    ci.ServerName = CSGlobals.DatabaseServer;
                    ci.DatabaseName = CSGlobals.DatabaseName;
                    ci.Password = CSUtilities.DatabasePassword;
                    ci.UserID = CSUtilities.DatabaseUserName;
                }

                CrystalDecisions.CrystalReports.Engine.Database tempdb = report.Database;
                CrystalDecisions.CrystalReports.Engine.Tables tbls = tempdb.Tables;
                CrystalDecisions.CrystalReports.Engine.Table tbl;
                CrystalDecisions.Shared.TableLogOnInfo tbloninfo;

                // Each table carries its own logon, so ci is applied table by table through
                // ApplyLogOnInfo.
                for (int i = 0; i < tbls.Count; i++)
                {
                    tbl = tbls[i];
                    tbloninfo = tbl.LogOnInfo;
                    // For SQLNative, the table's existing connection is first marked as custom and
                    // given the database name, and then ci is assigned in its place.
                    if (CSGlobals.DBMS == CSGlobals.DBMSType.SQLNative)
                    {
                        tbloninfo.ConnectionInfo.AllowCustomConnection = true;
                        tbloninfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
                    }
                    tbloninfo.ConnectionInfo = ci;
                    tbl.ApplyLogOnInfo(tbloninfo);
                }

                // The printer is overridden only when a member card printer is configured;
                // otherwise the report keeps its own printer.
                if (CSGlobals.MemberCardPrinter != CSGlobals.PrinterNone)
                    report.PrintOptions.PrinterName = CSGlobals.MemberCardPrinter;
                string recordFormula = "{Members.MemberID} = 1";
                // Limits the preview to the record of the member whose ID is 1.
                report.DataDefinition.RecordSelectionFormula = recordFormula;
            }
            catch (Exception)
            {
                report = null;
            }
            return report;
        }

        private void btnShowNext_Click(object sender, System.EventArgs e)
        {
            GetNextCard();
        }

        private void btnSelectThisCard_Click(object sender, System.EventArgs e)
        {
            // Only the file name is stored, not the full path.
            int j = _MemberCardFiles[_CurrentCard].LastIndexOf("/");
            j++;
            string tmp = _MemberCardFiles[_CurrentCard].Substring(j, _MemberCardFiles[_CurrentCard].Length - j);
            long planID;
            if (long.TryParse(_MembershipPlanID, out planID))
            {
                StringBuilder sqlstr = new StringBuilder();
                // Deleting before inserting leaves at most one CustomMemberCard row per plan from
                // this path, whether or not a row existed before.
                sqlstr.Append("Delete from CustomMemberCard Where PlanID = ");
                sqlstr.Append(planID);
                CSUtilities.IssueNonQuery(sqlstr.ToString());
                sqlstr.Remove(0, sqlstr.Length);
                sqlstr.Append("Insert into CustomMemberCard (PlanID,MemberCardName) VALUES(");
                sqlstr.Append(planID);
                sqlstr.Append(",'");
                // Single quotes are doubled so that a file name containing one stays inside the
                // SQL string literal.
                sqlstr.Append(tmp.Replace("'", "''"));
                sqlstr.Append("')");
                CSUtilities.IssueNonQuery(sqlstr.ToString());
            }
            // OK is returned even when the plan ID could not be parsed and nothing was written.
            DialogResult = DialogResult.OK;
            Hide();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CardViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.txtCard1 = new System.Windows.Forms.TextBox();
            this.btnShowNext = new System.Windows.Forms.Button();
            this.btnSelectThisCard = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.CardViewer1.ActiveViewIndex = -1;
            this.CardViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CardViewer1.DisplayStatusBar = false;
            this.CardViewer1.DisplayToolbar = false;
            this.CardViewer1.Location = new System.Drawing.Point(51, 22);
            this.CardViewer1.Name = "CardViewer1";
            this.CardViewer1.ShowCloseButton = false;
            this.CardViewer1.ShowExportButton = false;
            this.CardViewer1.ShowGotoPageButton = false;
            this.CardViewer1.ShowGroupTreeButton = false;
            this.CardViewer1.ShowPageNavigateButtons = false;
            this.CardViewer1.ShowPrintButton = false;
            this.CardViewer1.ShowRefreshButton = false;
            this.CardViewer1.ShowTextSearchButton = false;
            this.CardViewer1.ShowZoomButton = false;
            this.CardViewer1.Size = new System.Drawing.Size(406, 272);
            this.CardViewer1.TabIndex = 0;
            this.CardViewer1.UseWaitCursor = true;

            this.txtCard1.BackColor = System.Drawing.Color.White;
            this.txtCard1.Location = new System.Drawing.Point(53, 306);
            this.txtCard1.Name = "txtCard1";
            this.txtCard1.ReadOnly = true;
            this.txtCard1.Size = new System.Drawing.Size(402, 22);
            this.txtCard1.TabIndex = 6;
            this.txtCard1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.btnShowNext.Location = new System.Drawing.Point(185, 338);
            this.btnShowNext.Name = "btnShowNext";
            this.btnShowNext.Size = new System.Drawing.Size(153, 34);
            this.btnShowNext.TabIndex = 7;
            this.btnShowNext.Text = "Show Next";
            this.btnShowNext.UseVisualStyleBackColor = true;
            this.btnShowNext.Click += new System.EventHandler(this.btnShowNext_Click);
            this.btnSelectThisCard.Location = new System.Drawing.Point(355, 338);
            this.btnSelectThisCard.Name = "btnSelectThisCard";
            this.btnSelectThisCard.Size = new System.Drawing.Size(153, 34);
            this.btnSelectThisCard.TabIndex = 8;
            this.btnSelectThisCard.Text = "Select This Card";
            this.btnSelectThisCard.UseVisualStyleBackColor = true;
            this.btnSelectThisCard.Click += new System.EventHandler(this.btnSelectThisCard_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(14, 338);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(153, 34);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 396);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelectThisCard);
            this.Controls.Add(this.btnShowNext);
            this.Controls.Add(this.txtCard1);
            this.Controls.Add(this.CardViewer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmChooseMemberCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Member Card";
            this.ResumeLayout(false);
            this.PerformLayout();

        }



    }
}
