/*
 * Holds one member's bank and ACH details and loads them by member number.
 * GetMembersAchInformation reads the first BankInformation row ordered by PrimaryBank and splits
 * NameOnAccount into first and last name. When that row has no address, it fills the gaps from
 * MemberDetails and then from the club's state and zip. It writes the merged contact fields back
 * to the same BankInformation row. Init clears the properties between uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace ElreRia
{
    public class MemberAchInformation
    {
        public string Phone { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        /// <summary>
        /// Only Init assigns this; the loader never reads it from the database.
        /// </summary>
        public string AchSecCode { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string RoutingNumber { get; set; }

        public string AccountNumber { get; set; }

        public string AccountType { get; set; }

        public string BankName { get; set; }

        /// <summary>
        /// 0 when no bank row has been loaded; the write-back uses it as the row key.
        /// </summary>
        public int BankInfoID { get; set; }

        public string Token { get; set; }

        /// <summary>
        /// Doubles single quotes for use in a SQL literal, e.g. O'Neil becomes O''Neil; null is
        /// returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool GetMembersAchInformation(string memberID)
        {
            // Reset first so a failed lookup leaves 0; the other properties keep their earlier
            // values when false is returned.
            BankInfoID = 0;

            int memberNumber;
            // A non-numeric ID returns false before any query, and only the parsed integer goes
            // into the SQL.
            if (!int.TryParse(memberID, out memberNumber)) return false;

            // Check the bank info file first
            System.Text.StringBuilder sqlStatement = new StringBuilder();
            sqlStatement.Append("Select * from BankInformation Where MemberID = ");
            sqlStatement.Append(memberNumber);
            // Only row 0 is read, so the row that sorts first by PrimaryBank is used.
            sqlStatement.Append(" Order by PrimaryBank");

            DataSet ds = CSUtilities.GetDataSet("members ach information", sqlStatement.ToString());

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                BankName = ds.Tables[0].Rows[0]["BankName"].ToString();
                RoutingNumber = ds.Tables[0].Rows[0]["RoutingNumber"].ToString();
                AccountNumber = ds.Tables[0].Rows[0]["AccountNumber"].ToString();
                try
                {
                    string name = ds.Tables[0].Rows[0]["NameOnAccount"].ToString();
                    // Splits on single spaces: "Ann Lee" and "Ann M Lee" give Ann and Lee, four
                    // words give the first and the fourth, and one word or five or more give empty
                    // names; "Ann  Lee" with two spaces has three parts and still gives Ann and
                    // Lee.
                    string[] names = name.Split(' ');
                    if (names.Length == 2)
                    {
                        FirstName = names[0];
                        LastName = names[1];
                    }
                    else if (names.Length == 3)
                    {
                        FirstName = names[0];
                        LastName = names[2];
                    }
                    else if (names.Length == 4)
                    {
                        FirstName = names[0];
                        LastName = names[3];
                    }
                    else
                    {
                        FirstName = string.Empty;
                        LastName = string.Empty;
                    }
                }
                catch (Exception)
                {
                    FirstName = string.Empty;
                    LastName = string.Empty;
                }
                AccountType = ds.Tables[0].Rows[0]["AccountType"].ToString();
                Phone = ds.Tables[0].Rows[0]["Phone"].ToString();
                Address = ds.Tables[0].Rows[0]["Address"].ToString();
                City = ds.Tables[0].Rows[0]["City"].ToString();
                State = ds.Tables[0].Rows[0]["State"].ToString();
                Zip = ds.Tables[0].Rows[0]["Zip"].ToString();
                // A direct cast, so the column must hold a non-null int.
                BankInfoID = (int)ds.Tables[0].Rows[0]["BankInformationID"];
                Token = ds.Tables[0].Rows[0]["Token"].ToString();

                // Sometimes even though the new form is supposed to fill in BankInfo records
                // this is left out.  Therefore, if this happens use the info in MemberDetails
                if (Address == null || Address.Trim().Length == 0)
                {
                    sqlStatement.Remove(0, sqlStatement.Length);
                    sqlStatement.Append("Select * From MemberDetails Where MemberID = ");
                    sqlStatement.Append(memberNumber);
                    ds = CSUtilities.GetDataSet("member details bank info", sqlStatement.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        Address = ds.Tables[0].Rows[0]["Address1"].ToString();
                        if (Phone == null || Phone.Trim().Length == 0) Phone = ds.Tables[0].Rows[0]["HomePhone"].ToString();
                        if (Phone == null || Phone.Trim().Length == 0) Phone = ds.Tables[0].Rows[0]["CellPhone"].ToString();
                        if (City == null || City.Trim().Length == 0) City = ds.Tables[0].Rows[0]["City"].ToString();
                        if (State == null || State.Trim().Length == 0) State = ds.Tables[0].Rows[0]["State"].ToString();
                        if (State == null || State.Trim().Length == 0) State = CSGlobals.ClubState;
                        if (Zip == null || Zip.Trim().Length == 0) Zip = ds.Tables[0].Rows[0]["Zip"].ToString();
                        if (Zip == null || Zip.Trim().Length == 0) Zip = CSGlobals.ClubZip;

                        // The merged values are saved to the bank row, but only when a
                        // MemberDetails row was found.
                        sqlStatement.Remove(0, sqlStatement.Length);
                        sqlStatement.Append("Update BankInformation Set Phone = '");
                        sqlStatement.Append(EscapeSql(Phone));
                        sqlStatement.Append("',Address = '");
                        sqlStatement.Append(EscapeSql(Address));
                        sqlStatement.Append("',City = '");
                        sqlStatement.Append(EscapeSql(City));
                        sqlStatement.Append("',State = '");
                        sqlStatement.Append(EscapeSql(State));
                        sqlStatement.Append("',Zip = '");
                        sqlStatement.Append(EscapeSql(Zip));
                        sqlStatement.Append("' Where BankInformationID = ");
                        sqlStatement.Append(BankInfoID);
                        CSUtilities.IssueNonQuery(sqlStatement.ToString());
                    }
                }
                // True whenever a bank row exists, even if the MemberDetails lookup found nothing.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the text fields to empty and BankInfoID to 0; Token is left as it was.
        /// </summary>
        public void Init()
        {
            Phone = string.Empty;
            Address = string.Empty;
            City = string.Empty;
            State = string.Empty;
            Zip = string.Empty;
            AchSecCode = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            RoutingNumber = string.Empty;
            AccountNumber = string.Empty;
            AccountType = string.Empty;
            BankName = string.Empty;
            BankInfoID = 0;
        }
    }
}
