/*
 * Creates a QuickBooks non-inventory item for each non-deleted membership plan that has no 'S'
 * entry in QuickBooksInserted for link table 3. Each item is named "mem-" plus the PlanID and
 * priced from the plan's InitiationFee in cents. Its income account comes from
 * QuickBooksAccountNames, with "Sales" as the default. Before each send any earlier entry for that
 * plan is deleted, and afterward an 'S' or 'F' entry is written, so failed plans are tried again
 * on the next call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Interop.QBFC6;

namespace ElreRia
{

    class QuickBooksMembershipPlans
    {
        /// <summary>
        /// Holds the last QuickBooks status message during the loop; afterward it holds the
        /// inserted count, the session error or an exception message.
        /// </summary>
        private string _ResultMessage;
        public string ResultMessage
        {
            get { return _ResultMessage; }
        }

        public QuickBooksMembershipPlans()
        {

        }

        /// <summary>
        /// splashScreen may be null, in which case a new one is created and shown. Returns false
        /// only when the session cannot be opened or an exception is thrown, and true even when no
        /// plans exist or every request failed.
        /// </summary>
        public bool InsertMembershipPlans(SplashScreen splashScreen)
        {
            try
            {
                int itemsInserted = 0;
                if (QuickBooksSession.GetInstance().OpenQuickBooks())
                {

                    if (splashScreen == null) splashScreen = new SplashScreen();
                    splashScreen.Show();
                    splashScreen.UpdateText("Inserting Membership Plans");
                    splashScreen.Refresh();
                    StringBuilder queryBuilder = new StringBuilder();
                    StringBuilder accountBuilder = new StringBuilder();
                    DataSet dataSetAccount = null;
                    string accountName = "Sales";
                    DataSet dataSet = null;
                    DataSet dataSetMembershipPlan = CSUtilities.GetDataSet("QbAllMembershipPlans", "Select * from MembershipPlan where Deleted = 0");
                    if (dataSetMembershipPlan != null
                        && dataSetMembershipPlan.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dataSetMembershipPlan.Tables[0].Rows.Count; i++)
                        {
                            // PlanID is the LinkID used in QuickBooksInserted and
                            // QuickBooksAccountNames, and it also forms the item name.
                            string linkID = dataSetMembershipPlan.Tables[0].Rows[i]["PlanID"].ToString();
                            string name = dataSetMembershipPlan.Tables[0].Rows[i]["Name"].ToString();

                            // Only an 'S' entry counts as already inserted; any other entry for
                            // this plan is deleted below before the plan is sent again.
                            queryBuilder.Remove(0, queryBuilder.Length);
                            queryBuilder.Append("Select * from QuickBooksInserted WHERE LinkedTableID = ");
                            queryBuilder.Append(3);
                            queryBuilder.Append(" AND LinkID = ");
                            queryBuilder.Append(linkID);
                            queryBuilder.Append(" AND CurrentStatus = 'S'");
                            dataSet = CSUtilities.GetDataSet("QbMembershipPlanInserted", queryBuilder.ToString());
                            if (dataSet == null
                                || dataSet.Tables[0].Rows.Count <= 0)
                            {
                                queryBuilder.Remove(0, queryBuilder.Length);
                                queryBuilder.Append("Delete From QuickBooksInserted Where LinkedTableID = ");
                                queryBuilder.Append(3);
                                queryBuilder.Append(" AND LinkID = ");
                                queryBuilder.Append(linkID);
                                CSUtilities.IssueNonQuery(queryBuilder.ToString());

                                IMsgSetRequest requestSet = QuickBooksSession.GetInstance().CreateMessageSetRequest();
                                requestSet.Attributes.OnError = ENRqOnError.roeStop;
                                IItemNonInventoryAdd itemNonAdd = requestSet.AppendItemNonInventoryAddRq();
                                // The item name is "mem-" plus the PlanID; for example, plan 7
                                // becomes "mem-7".
                                itemNonAdd.Name.SetValue("mem-" + linkID);
                                itemNonAdd.IsActive.SetValue(true);

                                double price = 0;
                                // InitiationFee is in cents, so "150000" gives a price of 1500.00.
                                // If the text cannot be converted, the price stays 0 and the item
                                // is still sent.
                                String tempPrice = dataSetMembershipPlan.Tables[0].Rows[i]["InitiationFee"].ToString();
                                try
                                {
                                    price = Convert.ToDouble(tempPrice);
                                    price = price / 100d;
                                }
                                catch (Exception)
                                {
                                    //	Do nothing
                                }
                                // The plan's IncomeAcctName is used when present and non-empty,
                                // otherwise "Sales". accountName is reset on every pass, so one
                                // plan's account never carries over to the next.
                                accountBuilder.Remove(0, accountBuilder.Length);
                                accountBuilder.Append("Select * from QuickBooksAccountNames Where LinkedTableID = ");
                                accountBuilder.Append(3);
                                accountBuilder.Append(" AND LinkID = ");
                                accountBuilder.Append(linkID);
                                dataSetAccount = CSUtilities.GetDataSet("QB membership account name", accountBuilder.ToString());
                                if (dataSetAccount != null
                                    && dataSetAccount.Tables[0].Rows.Count > 0)
                                {
                                    accountName = dataSetAccount.Tables[0].Rows[0]["IncomeAcctName"].ToString();
                                    if (accountName == null
                                        || accountName.Length <= 0)
                                        accountName = "Sales";
                                }
                                else
                                {
                                    accountName = "Sales";
                                }
                                itemNonAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue(accountName);
                                itemNonAdd.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.SetValue(price);
                                itemNonAdd.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(dataSetMembershipPlan.Tables[0].Rows[i]["Name"].ToString());
                                splashScreen.UpdateText("Inserting " + dataSetMembershipPlan.Tables[0].Rows[i]["Name"].ToString());
                                splashScreen.Refresh();
                                IMsgSetResponse responseSet = QuickBooksSession.GetInstance().SessionManager.DoRequests(requestSet);
                                IResponse response = responseSet.ResponseList.GetAt(0);
                                _ResultMessage = response.StatusMessage;
                                int code = response.StatusCode;

                                // A success writes an 'S' entry with the plan name as Description
                                // and counts the plan.
                                if (code == 0)
                                {
                                    queryBuilder.Remove(0, queryBuilder.Length);
                                    queryBuilder.Append("Insert into QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                    queryBuilder.Append(3);
                                    queryBuilder.Append(",");
                                    queryBuilder.Append(linkID);
                                    queryBuilder.Append(",'S',");
                                    queryBuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                    queryBuilder.Append(",'");
                                    queryBuilder.Append(name.Replace("'", "''"));
                                    queryBuilder.Append("',");
                                    queryBuilder.Append(CSGlobals.ClubID);
                                    queryBuilder.Append(")");
                                    CSUtilities.IssueNonQuery(queryBuilder.ToString());
                                    itemsInserted++;
                                }
                                else
                                {
                                    queryBuilder.Remove(0, queryBuilder.Length);
                                    queryBuilder.Append("Insert into QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                    queryBuilder.Append(3);
                                    queryBuilder.Append(",");
                                    queryBuilder.Append(linkID);
                                    queryBuilder.Append(",'F',");
                                    queryBuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                    queryBuilder.Append(",'");
                                    // On failure, "There is an invalid reference to QuickBooks" in
                                    // the status message is replaced by "Missing ". The message is
                                    // then cut to 64 characters and stored, with single quotes
                                    // doubled, in an 'F' entry.
                                    _ResultMessage = _ResultMessage.Replace("There is an invalid reference to QuickBooks", "Missing ");
                                    if (_ResultMessage.Length>64)
                                        _ResultMessage = _ResultMessage.Substring(0, 64);
                                    queryBuilder.Append(_ResultMessage.Replace("'", "''"));
                                    queryBuilder.Append("',");
                                    queryBuilder.Append(CSGlobals.ClubID);
                                    queryBuilder.Append(")");
                                    CSUtilities.IssueNonQuery(queryBuilder.ToString());
                                }
                            }//if (dataSet == null || dataSet.Tables[0].Rows.Count <= 0)
                        }
                        // Set only when plans were found; with no plans ResultMessage keeps its
                        // previous value.
                        _ResultMessage = itemsInserted.ToString() + " Membership Plans Inserted";
                    }//	if (dataSetMembershipPlan != null
                }
                else
                {
                    _ResultMessage = QuickBooksSession.GetInstance().Error;
                    return false;
                }
            }
            catch (Exception e)
            {
                _ResultMessage = e.Message;
                return false;
            }
            return true;
        }
    }
}
