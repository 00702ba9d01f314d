/*
 * For each local tax rate that has no success record in QuickBooksInserted, sends a sales-tax-code
 * add request through the shared QuickBooksSession. Nothing here opens the session, so
 * OpenQuickBooks must have succeeded first: CreateMessageSetRequest depends on the session manager
 * it sets up.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Interop.QBFC6;

namespace ElreRia
{
    class QuickBooksSalesTax
    {
        private string _ResultMessage;
        private int _StatusCode = 0;
        public string ResultMessage { get { return _ResultMessage; } }

        /// <summary>
        /// Tax rates are matched by TaxRateID as LinkID under LinkedTableID SALES_TAX. Only rates
        /// without a status 'S' record lead to a request.
        /// </summary>
        public void AddSalesTaxRecords()
        {//first check whether each tax rate has already been inserted
            StringBuilder theSQL = new StringBuilder();
            StringBuilder subSQL = new StringBuilder();
            DataSet dst = null;
            DataSet dst1 = null;
            try
            {
                subSQL.Append("Select * from TaxRates");
                dst = CSUtilities.GetDataSet("QB Taxes", subSQL.ToString());

                if (dst != null && dst.Tables[0].Rows.Count > 0)
                {
                    for (int outerIndex = 0; outerIndex < dst.Tables[0].Rows.Count; outerIndex++)
                    {
                        theSQL.Remove(0, theSQL.Length);
                        theSQL.Append("Select * from QuickBooksInserted Where LinkedTableID = ");
                        theSQL.Append((int)QuickBooksSync.IMPORT.SALES_TAX);
                        theSQL.Append(" AND LinkID = ");
                        theSQL.Append(dst.Tables[0].Rows[outerIndex]["TaxRateID"]);
                        theSQL.Append(" AND Status = 'S'");
                        dst1 = CSUtilities.GetDataSet("tax inserted", theSQL.ToString());
                        if (dst1 == null || dst1.Tables[0].Rows.Count == 0)
                        {
                            IMsgSetRequest requestMsgSet = QuickBooksSession.GetInstance().CreateMessageSetRequest();
                            requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
                            ISalesTaxCodeAdd salesTaxCode = requestMsgSet.AppendSalesTaxCodeAddRq();

                            // Each request is sent on its own. _StatusCode and _ResultMessage keep
                            // the response of the last one, and an exception stops the loop with
                            // its message.
                            IMsgSetResponse responseMsgSet = QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
                            IResponse oResponse = responseMsgSet.ResponseList.GetAt(0);
                            this._StatusCode = oResponse.StatusCode;
                            this._ResultMessage = oResponse.StatusMessage;
                        }
                    }//outer for loop
                }//if more than 0
            }
            catch (Exception ex)
            {
                this._ResultMessage = ex.Message;
            }
        }
    }
}
