/*
 * Builds a plain-text visit pass for one member and sends it to the receipt printer as raw text.
 * PrintVisitPass first checks that a receipt printer is configured and opens it, then parses the
 * member ID given to the constructor. It reads the member's newest check-in and, from that row,
 * looks up the plan name, membership expiration, member name and card number, and the check-in
 * status message. Every printed line goes through CenterText, which word-wraps and centres text
 * into the shared _Receipt buffer at the paper width set before SetWidths runs. Each failed check
 * ends the call early and leaves a message in ErrorString.
 */
using System;
using ElreRia;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace FenreTor
{
    class PrintReceipt
    {
        /// <summary>
        /// Set only by SetWidths from _WidthOfPaper. They are not read by the visit pass itself.
        /// </summary>
        private int _WidthOfPaper;
        private int _WidthOfAmount;
        private int _WidthOfTotal;
        private int _WidthOfDescription;
        private bool _IsSaleOnHold;
        public bool AskToPrint { set { _AskToPrint = value; } }
        private string _ErrorString;
        public bool IsSaleOnHold { set { _IsSaleOnHold = value; } }

        /// <summary>
        /// Empty after construction. Each failed step overwrites it with an upper-case message, and
        /// a successful print leaves it empty.
        /// </summary>
        public string ErrorString { get { return _ErrorString; } }
        private string _MemberID;

        #region builders
        StringBuilder _GeneralLedgerSQL = new StringBuilder();
        StringBuilder _TransactionPaymentsSQL = new StringBuilder();
        /// <summary>
        /// Appended to by CenterText and the blank-line steps, and never cleared in this class.
        /// Text from one PrintVisitPass call therefore stays in front of the next call's text on
        /// the same instance.
        /// </summary>
        StringBuilder _Receipt = new StringBuilder();
        StringBuilder header = new StringBuilder();
        private bool _AskToPrint = true;
        #endregion
        /// <summary>
        /// Its length, 2, is taken out of the paper width before the column widths are divided up.
        /// </summary>
        private string _AtSign = " @";
        /// <summary>
        /// Stores the ID as raw text. Whether it is numeric is only checked later, in
        /// PrintVisitPass.
        /// </summary>
        public PrintReceipt(string memberID)
        {
            _MemberID = memberID;
            _ErrorString = string.Empty;
        }
        public void PrintVisitPass(string visitsThisMonth)
        {
            string memberShipId = string.Empty;
            string planId = string.Empty;
            string planName = string.Empty;
            string dateIn = string.Empty;
            string timeIn = string.Empty;
            string expirationDate = string.Empty;
            string nameOfMember = string.Empty;
            string cardNumber = string.Empty;
            string status = string.Empty;
            string send = string.Empty;

            // Rejects the "NONE" sentinel before any device work is attempted.
            if (Globals.ReceiptPrinter == Globals.PrinterNone)
            {
                _ErrorString = "NO RECEIPT PRINTER DEFINED";
                return;
            }

            // On failure, the printer name is appended directly after the message text with no
            // separator.
            if (!RawPrinterHelper.InitPrinter(Globals.ReceiptPrinter))
            {
                _ErrorString = "UNABLE TO INIT PRINTER" + Globals.ReceiptPrinter;
                return;
            }
            // The width is fixed at 40 characters here and must be set before SetWidths and before
            // any CenterText call, because both read it.
            _WidthOfPaper = 40;
            SetWidths();
            long memberNumber;
            // A non-numeric ID ends the call. Parsing to a long also means the ID enters each
            // query as digits only.
            if (!long.TryParse(_MemberID, out memberNumber))
            {
                _ErrorString = "UNABLE TO FIND MEMBER_ID " + _MemberID;
                return;
            }
            StringBuilder memberCheckins = new StringBuilder();
            memberCheckins.Append("Select * from Checkin Where MemberID = ");
            memberCheckins.Append(memberNumber);
            // Sorting newest first makes row 0 the member's latest check-in. Its MembershipID,
            // PlanID and status ID drive the lookups that follow.
            memberCheckins.Append(" ORDER BY CheckInID DESC");
            DataSet memberCheckin = CSUtilities.GetDataSet("member checkin", memberCheckins.ToString());
            if (memberCheckin != null && memberCheckin.Tables[0].Rows.Count > 0)
            {
                memberShipId = memberCheckin.Tables[0].Rows[0]["MembershipID"].ToString();
                planId = memberCheckin.Tables[0].Rows[0]["PlanID"].ToString();
                status = memberCheckin.Tables[0].Rows[0]["CheckinStatusID"].ToString();
                dateIn = CSUtilities.FormatDate(memberCheckin.Tables[0].Rows[0]["DateIn"].ToString());
                timeIn = CSUtilities.FormatTime(memberCheckin.Tables[0].Rows[0]["TimeIn"].ToString());
                // The same builder is emptied and reused for each lookup query.
                memberCheckins.Remove(0, memberCheckins.Length);
                memberCheckins.Append("Select * from MembershipPlan Where PlanID = ");
                memberCheckins.Append(planId);
                memberCheckin = CSUtilities.GetDataSet("plan name", memberCheckins.ToString());
                if (memberCheckin != null && memberCheckin.Tables[0].Rows.Count > 0)
                {
                    planName = memberCheckin.Tables[0].Rows[0]["Name"].ToString();
                }
                else
                {
                    // A missing row does not stop the pass. Each lookup falls back to "NOT FOUND",
                    // or to a default status message, and printing continues.
                    planName = "NOT FOUND";
                }
                memberCheckins.Remove(0, memberCheckins.Length);
                memberCheckins.Append("Select * from Memberships Where MembershipID = ");
                memberCheckins.Append(memberShipId);
                memberCheckin = CSUtilities.GetDataSet("membership", memberCheckins.ToString());
                if (memberCheckin != null && memberCheckin.Tables[0].Rows.Count > 0)
                {
                    expirationDate = CSUtilities.FormatDate(memberCheckin.Tables[0].Rows[0]["ExpirationDate"].ToString());
                }
                else
                {
                    expirationDate = "NOT FOUND";
                }
                memberCheckins.Remove(0, memberCheckins.Length);
                memberCheckins.Append("Select * from Members Where MemberID = ");
                memberCheckins.Append(memberNumber);
                memberCheckin = CSUtilities.GetDataSet("members", memberCheckins.ToString());
                if (memberCheckin != null && memberCheckin.Tables[0].Rows.Count > 0)
                {
                    nameOfMember = memberCheckin.Tables[0].Rows[0]["FirstName"].ToString() + " " + memberCheckin.Tables[0].Rows[0]["LastName"].ToString();
                    cardNumber = memberCheckin.Tables[0].Rows[0]["CardNumber"].ToString();
                }
                else
                {
                    nameOfMember = "NOT FOUND";
                    cardNumber = "NOT FOUND";
                }
                //now get the checkin status for the receipt
                memberCheckins.Remove(0, memberCheckins.Length);
                memberCheckins.Append("Select * from CheckinStatus Where StatusID = ");
                memberCheckins.Append(status);
                memberCheckin = CSUtilities.GetDataSet("checkinStatus", memberCheckins.ToString());
                if (memberCheckin != null && memberCheckin.Tables[0].Rows.Count > 0)
                {
                    send = memberCheckin.Tables[0].Rows[0]["CheckinMessage"].ToString(); 
                }
                else
                {
                    send = "OK TO CHECK IN "; 
                }

                CenterText("MEMBERS NAME");
                CenterText(nameOfMember);
                CenterText(cardNumber);
                _Receipt.Append("\n");

                CenterText("MEMBERSHIP");
                CenterText(planName);
                CenterText("VISITS THIS MONTH");
                CenterText(visitsThisMonth);
                _Receipt.Append("\n");

                CenterText("DATE IN");
                CenterText(dateIn);
                _Receipt.Append("\n");

                CenterText("TIME IN");
                CenterText(timeIn);
                _Receipt.Append("\n");

                CenterText("EXPIRATION");
                CenterText(expirationDate);
                _Receipt.Append("\n");

                CenterText("CHECK IN STATUS");
                CenterText(send);
                // Trailing blank lines add paper after the last printed line, before the cut.
                _Receipt.Append("\n\n\n\n\n\n");

                // The whole buffer is sent in one call, and only after that are the cut and close
                // issued.
                RawPrinterHelper.SendStringToPrinter(Globals.ReceiptPrinter, _Receipt.ToString());
                RawPrinterHelper.FullCut();

                RawPrinterHelper.ClosePrinter();

            }
            else
            {
                _ErrorString = "UNABLE TO FIND MEMBER_ID " + _MemberID;
            }

        }
        /// <summary>
        /// Splits on single spaces and packs words greedily into centred lines. A word keeps its
        /// trailing space, which counts toward the line's length. For example, "MEMBERS NAME" ends
        /// as 13 characters and is padded with (40-13)/2 = 13 spaces.
        /// </summary>
        private void CenterText(string line)
        {
            string[] words = line.Split(new char[] { ' ' });
            line = "";
            for (int i = 0; i < words.Length; i++)
            {
                line += words[i];
                // The current line is emitted when its length plus the next word's length reaches
                // the paper width. The space between them is not counted.
                if (i + 1 < words.Length && line.Length + words[i + 1].Length >= _WidthOfPaper)
                {
                    // PadLeft adds half the spare width on the left. A line longer than the paper
                    // gives a target shorter than its length, so it is appended unpadded and
                    // unbroken.
                    line = line.PadLeft(((_WidthOfPaper - line.Length) / 2) + line.Length, ' ');
                    _Receipt.Append(line);
                    _Receipt.Append("\r\n");
                    line = "";
                }
                else
                {
                    line += " ";
                }
            }
            // Skips the last line when only a single space remains. For an empty input, Split
            // gives one empty word, the line becomes " ", and nothing is appended.
            if (line.Length > 1)
            {
                line = line.PadLeft(((_WidthOfPaper - line.Length) / 2) + line.Length, ' ');
                _Receipt.Append(line);
                _Receipt.Append("\r\n");
                line = "";
            }
        }
        /// <summary>
        /// Splits the width after the at-sign with integer halving, and the leftover goes to the
        /// total column. With 40 characters, 38 remain after the at-sign: description 19, amount 9,
        /// and total 40-2-9-19 = 10.
        /// </summary>
        private void SetWidths()
        {
            int remainingWidth = _WidthOfPaper;
            remainingWidth -= _AtSign.Length;
            _WidthOfDescription = (int)(remainingWidth / 2);
            remainingWidth -= _WidthOfDescription;
            _WidthOfAmount = (int)(remainingWidth / 2);
            remainingWidth -= _WidthOfAmount;
            _WidthOfTotal = _WidthOfPaper - _AtSign.Length - _WidthOfAmount - _WidthOfDescription;
        }
    }
}
