/*
 * Creates a non-inventory QuickBooks item for each row of the Fees table and logs each attempt in
 * QuickBooksInserted. InsertFees opens the shared QuickBooksSession. For each fee it drops earlier
 * non-'S' log rows, skips the fee if a log row remains, and otherwise sends an ItemNonInventoryAdd
 * request and records the response. ResultMessage ends as the number of fees added, the session
 * error or an exception message.
 */
using System;
using System.Text;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for QuickBooksFees.
	/// </summary>
	internal class QuickBooksFees
	{
		private string _ResultMessage;

		public string ResultMessage
		{
			get { return _ResultMessage; }
		}

		public void InsertFees(SplashScreen splashScreen)
		{
			StringBuilder sbSQL			= new StringBuilder();
			StringBuilder sbText		= new StringBuilder();

			DataSet dsData				= null;
			DataSet dsInserted			= null;
			int numInserted				= 0;

			try
			{
				if(QuickBooksSession.GetInstance().OpenQuickBooks())
				{
					dsData						= CSUtilities.GetDataSet("all fees","Select * from Fees");
					if(dsData != null && dsData.Tables[0].Rows.Count > 0)
					{
						string strName				= "";
						for(int i=0;i<dsData.Tables[0].Rows.Count;++i)
						{
							//See if this one has been inserted already, and if not then log it is inserted
							sbSQL.Remove(0,sbSQL.Length);
							// Clearing this fee's non-'S' rows first means that only a fee already
							// logged as 'S' is skipped below; a failed fee is sent again.
							sbSQL.Append("Delete from QuickBooksInserted Where LinkedTableID = ");
							sbSQL.Append((int) CSConstants.QuickBooksTableTypes.Fees);
							sbSQL.Append(" And LinkID = ");
							sbSQL.Append(dsData.Tables[0].Rows[i]["FeeID"].ToString());
							sbSQL.Append(" And CurrentStatus <> 'S'");
							CSUtilities.IssueNonQuery(sbSQL.ToString());
							sbSQL.Remove(0,sbSQL.Length);
							sbSQL.Append("Select * From QuickBooksInserted WHERE LinkedTableID = 6 AND LinkID = ");
							sbSQL.Append(dsData.Tables[0].Rows[i]["FeeID"].ToString());
							dsInserted							= CSUtilities.GetDataSet("QbMemberInserted" , sbSQL.ToString());
							if(dsInserted == null || !(dsInserted.Tables[0].Rows.Count > 0))
							{
								Interop.QBFC6.IMsgSetRequest requestMsgSet	= QuickBooksSession.GetInstance().CreateMessageSetRequest();
								requestMsgSet.Attributes.OnError				= Interop.QBFC6.ENRqOnError.roeStop;

								Interop.QBFC6.IItemNonInventoryAdd itemAdd		= requestMsgSet.AppendItemNonInventoryAddRq();
								itemAdd.IsActive.SetValue(true);

								strName											= dsData.Tables[0].Rows[i]["Description"].ToString();
								// The QuickBooks item name is "fee-" plus the FeeID, e.g. FeeID 12
								// gives "fee-12", while the fee's Description goes into the sales
								// description.
								itemAdd.Name.SetValue("fee-" + dsData.Tables[0].Rows[i]["FeeID"].ToString());

								double dAmount									= 0f;
								// Amount is held in hundredths, so "1250" becomes 12.50; a value
								// that does not parse leaves the price at 0.
								string strValue									= dsData.Tables[0].Rows[i]["Amount"].ToString();
								try 
								{
									dAmount										= System.Convert.ToDouble(strValue);
									dAmount										/= 100.0;
								}
								catch(Exception){}
								// Every fee is posted against the "Other Income" account.
								itemAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue("Other Income");
								itemAdd.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.SetValue(dAmount);
								itemAdd.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(strName);

								splashScreen.UpdateText("Adding Fee: " + strName);
								splashScreen.Refresh();

								Interop.QBFC6.IMsgSetResponse responseMsgSet	= QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
								Interop.QBFC6.IResponse response				= responseMsgSet.ResponseList.GetAt(0);
								string strStatus								= response.StatusMessage;
								int statusCode									= response.StatusCode;
								// The status message is kept, cut to 128 characters, because on
								// failure it becomes the logged Description; the final count
								// replaces it after the loop.
								_ResultMessage									= response.StatusMessage;
								if(_ResultMessage.Length > 128) _ResultMessage = _ResultMessage.Substring(0,128);
								sbText.Remove(0,sbText.Length);
								sbText.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
								sbText.Append((int) CSConstants.QuickBooksTableTypes.Fees);
								sbText.Append(",");
								sbText.Append(dsData.Tables[0].Rows[i]["FeeID"].ToString());
								sbText.Append(",'");
								// Status code 0 counts as success; either way the row stores the
								// FeeID so the next run can find it.
								if (statusCode == 0)
								{
									sbText.Append(CSConstants.QB_STATUS_SUCCESS);
									sbText.Append("',");
									sbText.Append(CSUtilities.GetDate(DateTime.Now));
									sbText.Append(",'");
									sbText.Append(strName.Replace("'","''"));
									numInserted++;
								}
								else
								{
									sbText.Append(CSConstants.QB_STATUS_FAILED);
									sbText.Append("',");
									sbText.Append(CSUtilities.GetDate(DateTime.Now));
									sbText.Append(",'");
									sbText.Append(_ResultMessage.Replace("'","''"));
								}
								sbText.Append("',");
								sbText.Append(CSGlobals.ClubID);
								sbText.Append(")");
								CSUtilities.IssueNonQuery(sbText.ToString());
							}
						}
						_ResultMessage = numInserted.ToString() + " Fees have been added to QuickBooks";
					}
				}
				else
				{
					_ResultMessage = QuickBooksSession.GetInstance().Error;
				}
			}
			catch(Exception exception)
			{
				// An exception stops the remaining fees; rows already logged stay, and the message
				// reports only the exception.
				_ResultMessage = exception.Message;
			}
		}
	}
}
