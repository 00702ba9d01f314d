/*
 * Adds club members to QuickBooks as customers and looks up a member's mailing address.
 * AddCustomers reads one member, or every non-deleted member, and clears non-'S'
 * QuickBooksInserted entries for link table 1. For each member with no remaining entry and at
 * least one MemberDetails row, it sends a customer-add request built from both tables and records
 * the outcome in QuickBooksInserted. GetMembersDetails fills the address properties from a joined
 * Members and MemberDetails query. QuickBooksInvoices calls it before filling an invoice's bill
 * address, and calls AddCustomers when an invoice's customer cannot be found.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Interop.QBFC6;

namespace ElreRia
{
    class QuickBooksMembers
    {
        /// <summary>
        /// Set by AddCustomers to a count or to the session error, and by GetMembersDetails when no
        /// row matches.
        /// </summary>
        private string _ResultMessage;

        /// <summary>
        /// The address fields are written only by GetMembersDetails and keep their previous values
        /// when it finds no row.
        /// </summary>
        private string _AddressOne;
        private string _AddressTwo;
        private string _City;
        private string _State;
        private string _ZipCode;

        public string ResultMessage
        {
            get { return _ResultMessage; }
        }

        public string AddressOne
        {
            get { return _AddressOne; }
        }

        public string AddressTwo
        {
            get { return _AddressTwo; }
        }

        public string City
        {
            get { return _City; }
        }

        public string State
        {
            get { return _State; }
        }

        public string ZipCode
        {
            get { return _ZipCode; }
        }

        /// <summary>
        /// Add members into quickbooks
        /// </summary>
        public void AddCustomers(SplashScreen splashScreen, int memberID)
        {

            // Exceptions do not leave the method: the catch closes the QuickBooks session and
            // reports the session's Error text rather than the exception's own message.
            try
            {
                if (QuickBooksSession.GetInstance().OpenQuickBooks())
                {
                    int itemsInserted = 0;
                    StringBuilder builder = new StringBuilder();
                    StringBuilder queryBuilder = new StringBuilder();
                    StringBuilder errorbuilder = new StringBuilder();
                    DataSet dataSetDetail = null;
                    DataSet dataSet = null;
                    DataSet dataSetMem = null;
                    // memberID 0 selects every member with Deleted = 0; any other value selects
                    // that member alone, with no Deleted filter.
                    if (memberID == 0)
                    {
                        dataSetMem = CSUtilities.GetDataSet("QbAllMembers", "Select * from Members WHERE Deleted = 0");

                    }
                    else
                        dataSetMem = CSUtilities.GetDataSet("QbAllMembers", "Select * from Members WHERE MemberID = " + memberID.ToString());

                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                    {
                        frmCSMessageBox messageBox = new frmCSMessageBox("ADDING MEMBER", 3);
                        messageBox.ShowDialog();
                    }

                    if (dataSetMem != null
                        && dataSetMem.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dataSetMem.Tables[0].Rows.Count; i++)
                        {

                            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                            {
                                frmCSMessageBox messageBox = new frmCSMessageBox("FOUND MEMBER IN CS", 3);
                                messageBox.ShowDialog();
                            }

                            // Non-'S' entries for this member are deleted first, so a member that
                            // failed before is tried again; only an 'S' entry can remain, and it
                            // causes the member to be skipped.
                            queryBuilder.Remove(0, queryBuilder.Length);
                            queryBuilder.Append("Delete from QuickBooksInserted Where LinkedTableID = ");
                            queryBuilder.Append(1);
                            queryBuilder.Append(" And LinkID = ");
                            queryBuilder.Append(dataSetMem.Tables[0].Rows[i]["MemberID"].ToString());
                            queryBuilder.Append(" And CurrentStatus <> 'S'");
                            CSUtilities.IssueNonQuery(queryBuilder.ToString());

                            queryBuilder.Remove(0, queryBuilder.Length);
                            queryBuilder.Append("Select * From QuickBooksInserted WHERE LinkedTableID = ");
                            queryBuilder.Append(1);
                            queryBuilder.Append(" AND LinkID = ");
                            queryBuilder.Append(dataSetMem.Tables[0].Rows[i]["MemberID"].ToString());
                            dataSet = CSUtilities.GetDataSet("QbMemberInserted", queryBuilder.ToString());

                            if (dataSet == null
                                || dataSet.Tables[0].Rows.Count <= 0)
                            {
                                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                {
                                    frmCSMessageBox messageBox = new frmCSMessageBox("ADDING MEMBER INTO QB", 3);
                                    messageBox.ShowDialog();
                                }

                                builder.Remove(0, builder.Length);
                                builder.Append("Select * From MemberDetails Where MemberID = ");
                                builder.Append(dataSetMem.Tables[0].Rows[i]["MemberID"].ToString());
                                // Members without a MemberDetails row are skipped and get no
                                // QuickBooksInserted entry; when there are several detail rows,
                                // only the first is used.
                                dataSetDetail = CSUtilities.GetDataSet("QbMemberDetails", builder.ToString());

                                if (dataSetDetail != null
                                    && dataSetDetail.Tables[0].Rows.Count > 0)
                                {
                                    IMsgSetRequest requestSet = QuickBooksSession.GetInstance().CreateMessageSetRequest();
                                    // The set holds one request, so only the first response is
                                    // read after DoRequests.
                                    requestSet.Attributes.OnError = ENRqOnError.roeStop;
                                    ICustomerAdd custAdd = requestSet.AppendCustomerAddRq();
                                    // CardNumber becomes the customer's account number, which
                                    // QuickBooksInvoices compares with the member's CardNumber
                                    // before sending an invoice.
                                    custAdd.AccountNumber.SetValue(dataSetMem.Tables[0].Rows[i]["CardNumber"].ToString());
                                    custAdd.BillAddress.Addr1.SetValue(dataSetDetail.Tables[0].Rows[0]["Address1"].ToString());
                                    String address = dataSetDetail.Tables[0].Rows[0]["Address2"].ToString();
                                    if (address != null
                                        && address.Length > 0)
                                        custAdd.BillAddress.Addr2.SetValue(address);

                                    custAdd.BillAddress.City.SetValue(dataSetDetail.Tables[0].Rows[0]["City"].ToString());
                                    custAdd.BillAddress.State.SetValue(dataSetDetail.Tables[0].Rows[0]["State"].ToString());
                                    // ZipPlusFour is appended with no separator when it is longer
                                    // than one character, so "12345" and "6789" give "123456789".
                                    String zip = dataSetDetail.Tables[0].Rows[0]["Zip"].ToString();
                                    String zipplus = dataSetDetail.Tables[0].Rows[0]["ZipPlusFour"].ToString();
                                    if (zipplus != null
                                        && zipplus.Length > 1)
                                        zip += zipplus;
                                    custAdd.BillAddress.PostalCode.SetValue(zip);
                                    String fName = dataSetMem.Tables[0].Rows[i]["FirstName"].ToString();
                                    String lName = dataSetMem.Tables[0].Rows[i]["LastName"].ToString();
                                    custAdd.Contact.SetValue(fName + " " + lName);
                                    String email = dataSetDetail.Tables[0].Rows[0]["Email"].ToString();
                                    // Email is set only when it is longer than three characters,
                                    // and Address2 only when it is non-empty.
                                    if (email != null
                                        && email.Length > 3)
                                        custAdd.Email.SetValue(email);
                                    custAdd.FirstName.SetValue(fName);
                                    custAdd.LastName.SetValue(lName);
                                    // The customer Name is last name, space, first name, the form
                                    // QuickBooksInvoices searches by; Contact puts the first name
                                    // first.
                                    custAdd.Name.SetValue(lName + " " + fName);
                                    custAdd.Phone.SetValue(dataSetDetail.Tables[0].Rows[0]["HomePhone"].ToString());
                                    splashScreen.UpdateText("Adding Member: " + fName + " " + lName);
                                    splashScreen.Refresh();
                                    IMsgSetResponse responseSet = QuickBooksSession.GetInstance().SessionManager.DoRequests(requestSet);
                                    IResponse response = responseSet.ResponseList.GetAt(0);
                                    String message = response.StatusMessage;
                                    int code = response.StatusCode;

                                    errorbuilder.Remove(0, errorbuilder.Length);
                                    errorbuilder.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                    errorbuilder.Append(1);
                                    errorbuilder.Append(",");
                                    errorbuilder.Append(dataSetMem.Tables[0].Rows[i]["MemberID"].ToString());
                                    errorbuilder.Append(",'");
                                    // On success the member's first and last name are stored as
                                    // Description and the member is counted. On failure the
                                    // QuickBooks status message is stored with single quotes
                                    // doubled.
                                    if (code == 0)
                                    {
                                        errorbuilder.Append(CSConstants.QB_STATUS_SUCCESS);
                                        itemsInserted++;
                                    }
                                    else
                                    {
                                        errorbuilder.Append(CSConstants.QB_STATUS_FAILED);
                                    }
                                    errorbuilder.Append("',");
                                    errorbuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                    errorbuilder.Append(",'");
                                    if (code == 0)
                                    {
                                        errorbuilder.Append(fName.Replace("'", "''"));
                                        errorbuilder.Append(" ");
                                        errorbuilder.Append(lName.Replace("'", "''"));
                                    }
                                    else
                                    {
                                        errorbuilder.Append(message == null ? message : message.Replace("'", "''"));
                                    }
                                    errorbuilder.Append("',");
                                    errorbuilder.Append(CSGlobals.ClubID);
                                    errorbuilder.Append(")");
                                    CSUtilities.IssueNonQuery(errorbuilder.ToString());

                                }
                            }

                        }

                        // Set only when the member query returned rows; otherwise ResultMessage
                        // keeps its earlier value.
                        _ResultMessage = itemsInserted.ToString() + " Members have been added into QuickBooks";
                    }//if (dataSetMem.Tables[0].Rows.Count > 0)
                }
                else
                {
                    _ResultMessage = QuickBooksSession.GetInstance().Error;
                    return;
                }
            }
            catch (Exception e)
            {
                QuickBooksSession.GetInstance().CloseQuickBooks();
                _ResultMessage = QuickBooksSession.GetInstance().Error;
            }
        }

        /// <summary>
        /// Loads the address fields for one member from the first row of the Members and
        /// MemberDetails inner join. When no row is found it returns false and sets ResultMessage,
        /// leaving the address properties unchanged. A ZipPlusFour longer than one character is
        /// appended with a dash, so "12345" and "6789" give "12345-6789".
        /// </summary>
        public bool GetMembersDetails(string memberID)
        {
            string statement = "Select Members.*,MemberDetails.* from Members inner join MemberDetails ON Members.MemberID = MemberDetails.MemberID WHERE MemberDetails.MemberID = ";
            statement += memberID.ToString();
            DataSet ds = CSUtilities.GetDataSet("qbMembersDetails", statement);
            if (ds != null
                && ds.Tables[0].Rows.Count > 0)
            {
                _AddressOne = ds.Tables[0].Rows[0]["Address1"].ToString();
                _AddressTwo = ds.Tables[0].Rows[0]["Address2"].ToString();
                _City = ds.Tables[0].Rows[0]["City"].ToString();
                _State = ds.Tables[0].Rows[0]["State"].ToString();
                _ZipCode = ds.Tables[0].Rows[0]["Zip"].ToString();
                String zipPlus = ds.Tables[0].Rows[0]["ZipPlusFour"].ToString();
                if (zipPlus != null
                    && zipPlus.Length > 1)
                {
                    _ZipCode += "-" + zipPlus;
                }
                return true;
            }
            _ResultMessage = "Member not found";
            return false;
        }

    }
}
