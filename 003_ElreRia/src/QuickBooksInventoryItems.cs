/*
 * Sends each undeleted row of InventoryItems to QuickBooks as an inventory or non-inventory item
 * and logs each attempt in QuickBooksInserted. AddInventoryItems opens the shared
 * QuickBooksSession and clears earlier non-'S' inventory log rows so those items are retried. For
 * each item with no log row it reads account names from QuickBooksAccountNames, builds the
 * matching add request, sends it and writes an 'S' or 'F' row. It returns true with a count once
 * the session is open, and false with the session error or exception message otherwise.
 */
using System;
using System.Text;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for QuickBooksInventoryItems.
	/// </summary>
	internal class QuickBooksInventoryItems
	{
		private string _ResultMessage;
		/// <summary>
		/// Status code of the latest QuickBooks response; both request branches set it before it is
		/// tested, so a value from an earlier item never decides the next log row.
		/// </summary>
		private int _StatusCode;

		public string ResultMessage
		{
			get { return _ResultMessage; }
		}

		public bool AddInventoryItems(SplashScreen splashScreen)
		{
			try
			{
				if(QuickBooksSession.GetInstance().OpenQuickBooks())
				{
					int	numAdded			= 0;
					int	tax					= 0;
					string strMemberID;
					// Default account names; for each item they are reset from
					// QuickBooksAccountNames or from these same defaults.
					string strIncomeAccount	= "Sales";
					string strAssetAccount	= "Inventory Asset";
					string strCOGSAccount	= "Cost of Goods Sold";
					StringBuilder sbSQL		= new StringBuilder();
					StringBuilder sbText	= new StringBuilder();
					StringBuilder sbAction	= new StringBuilder();
					DataSet dsActions		= null;
					DataSet dsNames			= null;
					DataSet dsData			= null;
					DataSet dsInserted		= null;
					// Runs once before the loop, so only items logged as 'S' remain; failed items
					// are sent again below and successful ones are skipped.
					sbText.Append("Delete from QuickBooksInserted Where CurrentStatus <> 'S' AND LinkedTableID = ");
					sbText.Append((int) CSConstants.QuickBooksTableTypes.InventoryItem);
					CSUtilities.IssueNonQuery(sbText.ToString());
					bool	bInventoryItem	= false;
					string	strDescription	= "NONE";

					// Items are processed in ItemID order, and deleted items are never sent.
					dsData						= CSUtilities.GetDataSet("Qb All Inventory","Select * from InventoryItems where deleted = 0 ORDER BY ItemID");
					for(int i=0;i<dsData.Tables[0].Rows.Count;++i)
					{
						strMemberID													= dsData.Tables[0].Rows[i]["ItemID"].ToString();
						sbText.Remove(0,sbText.Length);
						sbText.Append("Select * from QuickBooksInserted Where LinkedTableID = ");
						sbText.Append((int) CSConstants.QuickBooksTableTypes.InventoryItem);
						sbText.Append(" AND LinkID = ");
						sbText.Append(strMemberID);
						dsInserted						= CSUtilities.GetDataSet("QB Inventory items",sbText.ToString());
						// An existing log row means the item was already handled, so nothing is
						// done for it.
						if(dsInserted != null && dsInserted.Tables[0].Rows.Count > 0)
						{
						}
						else
						{
							bInventoryItem				= false;
							sbAction.Remove(0,sbAction.Length);
							sbAction.Append("Select * from QuickBooksAccountNames Where LinkedTableID = ");
							sbAction.Append((int) CSConstants.QuickBooksTableTypes.InventoryItem);
							sbAction.Append(" AND LinkID = ");
							sbAction.Append(strMemberID);
							dsNames						= CSUtilities.GetDataSet("QB inventory account names",sbAction.ToString());
							// When an account-name row exists, an empty income account falls back
							// to "Sales".
							if(dsNames != null && dsNames.Tables[0].Rows.Count > 0)
							{
								strIncomeAccount		= dsNames.Tables[0].Rows[0]["IncomeAcctName"].ToString();
								strAssetAccount			= dsNames.Tables[0].Rows[0]["AssetAcctName"].ToString();
								strCOGSAccount			= dsNames.Tables[0].Rows[0]["COGSAcctName"].ToString();
								if(strIncomeAccount == null || !(strIncomeAccount.Length > 0))  strIncomeAccount  = "Sales";
								// A nonzero InventoryItem column sets bInventoryItem to false and
								// leads to a full inventory item. A 0 leads to a non-inventory
								// item, which needs no asset or COGS account, so only the
								// inventory path fills those defaults.
								if((int) dsNames.Tables[0].Rows[0]["InventoryItem"] != 0)	bInventoryItem = false;
								else bInventoryItem = true;
								if(!bInventoryItem)
								{
									if(strAssetAccount == null  || !(strAssetAccount.Length > 0))	strAssetAccount	= "Inventory Asset";
									if(strCOGSAccount  == null  || !(strCOGSAccount.Length  > 0))	strCOGSAccount	= "Cost Of Goods Sold";
								}
							}
							else
							{
								strIncomeAccount		= "Sales";
								strAssetAccount			= "Inventory Asset";
								strCOGSAccount			= "Cost of Goods Sold";
							}
							strDescription			= dsData.Tables[0].Rows[i]["Description"].ToString();
							// Reset for each item so one item's TaxRateID never carries over; any
							// value above 0 later selects the "Tax" code, otherwise "Non".
							tax						= 0;
							try
							{
								// tax stays 0 when the cast fails, for
								// example on a NULL.
								tax						= (int) dsData.Tables[0].Rows[i]["TaxRateID"];
							}
							catch(Exception){}
							if(!bInventoryItem)
							{
								Interop.QBFC6.IMsgSetRequest requestMsgSet				= QuickBooksSession.GetInstance().CreateMessageSetRequest();
								requestMsgSet.Attributes.OnError						= Interop.QBFC6.ENRqOnError.roeStop;

								Interop.QBFC6.IItemInventoryAdd itemAdd					= requestMsgSet.AppendItemInventoryAddRq();
								itemAdd.Name.SetValue(dsData.Tables[0].Rows[i]["SKU"].ToString());
								itemAdd.SalesDesc.SetValue(dsData.Tables[0].Rows[i]["Description"].ToString());
								itemAdd.IsActive.SetValue(true);
								// Price is stored in hundredths, so "1999" becomes 19.99; if it
								// does not parse, the item is sent at 5.00.
								double salesPrice										= 5.00f;
								string strValue											= dsData.Tables[0].Rows[i]["Price"].ToString();
								try 
								{
									salesPrice											= System.Convert.ToDouble(strValue);
									salesPrice											/= 100.0;
								}
								catch(Exception){}
								itemAdd.SalesPrice.SetValue(salesPrice);
								itemAdd.PurchaseDesc.SetValue(strDescription);
								itemAdd.IncomeAccountRef.FullName.SetValue(strIncomeAccount);
								itemAdd.COGSAccountRef.FullName.SetValue(strCOGSAccount);
								itemAdd.AssetAccountRef.FullName.SetValue(strAssetAccount);
								if(tax > 0)
								{
									itemAdd.SalesTaxCodeRef.FullName.SetValue("Tax");
								}
								else
								{
									itemAdd.SalesTaxCodeRef.FullName.SetValue("Non");
								}
								// Quantity on hand and the reorder point each fall back to 1 when
								// the column does not parse.
								double dQtyOnHand											= 1.00;
								try 
								{
									strValue											= dsData.Tables[0].Rows[i]["OnHand"].ToString();
									dQtyOnHand											= System.Convert.ToDouble(strValue);
								}
								catch(Exception){}
								itemAdd.QuantityOnHand.SetValue(dQtyOnHand);
								double minOnHand											= 1.00;
								try 
								{
									strValue											= dsData.Tables[0].Rows[i]["MinOnHand"].ToString();
									minOnHand											= System.Convert.ToDouble(strValue);
								}
								catch(Exception){}
								itemAdd.ReorderPoint.SetValue(minOnHand);
								// Purchase cost comes from the newest 'P' action (highest
								// InventoryActionsID) and is set only when above 0, e.g.
								// PricePerUnit 450 gives 4.50. Any failure here leaves the cost
								// unset, and the item is still sent.
								double purchasePrice										= 0.00f;
								try
								{
									sbText.Remove(0,sbText.Length);
									sbText.Append("Select * from InventoryActions Where TypeOfOccurance = 'P' AND InventoryItemID = ");
									sbText.Append(strMemberID);
									sbText.Append(" Order by InventoryActionsID DESC");
									dsActions							= CSUtilities.GetDataSet("QB inventory actions",sbText.ToString());
									if(dsActions != null && dsActions.Tables[0].Rows.Count > 0)
									{
										strValue						= dsActions.Tables[0].Rows[0]["PricePerUnit"].ToString();
										purchasePrice					= System.Convert.ToDouble(strValue);
										if(purchasePrice > 0f)
										{
											purchasePrice				/= 100.0;
											itemAdd.PurchaseCost.SetValue(purchasePrice);
										}
									}
								}
								catch (Exception)
								{
								}

								splashScreen.UpdateText("Inserting " + strDescription);
								splashScreen.Refresh();
								// The first response belongs to the single request in the set; its
								// message and code decide the log row below.
								Interop.QBFC6.IMsgSetResponse responseMsgSet			= QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
								Interop.QBFC6.IResponse response						= responseMsgSet.ResponseList.GetAt(0);
								_ResultMessage											= response.StatusMessage;
								_StatusCode												= response.StatusCode;
							}
							else
							{
								Interop.QBFC6.IMsgSetRequest requestMsgSet			= QuickBooksSession.GetInstance().CreateMessageSetRequest();
								requestMsgSet.Attributes.OnError					= Interop.QBFC6.ENRqOnError.roeStop;

								Interop.QBFC6.IItemNonInventoryAdd itemAdd			= requestMsgSet.AppendItemNonInventoryAddRq();
								itemAdd.Name.SetValue(dsData.Tables[0].Rows[i]["SKU"].ToString());
								itemAdd.IsActive.SetValue(true);
								// Unlike the inventory path, a price that does not parse becomes
								// 0.00 here rather than 5.00.
								double salesPrice									= 0.00;
								string strValue										= dsData.Tables[0].Rows[i]["Price"].ToString();
								try 
								{
									salesPrice										= System.Convert.ToDouble(strValue);
									salesPrice										/= 100.0;
								}
								catch(Exception){}
								// A non-inventory item carries only the income account, together
								// with the price and description.
								itemAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue(strIncomeAccount);
								itemAdd.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.SetValue(salesPrice);
								itemAdd.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(strDescription);
								if(tax > 0)
								{
									itemAdd.SalesTaxCodeRef.FullName.SetValue("Tax");
								}
								else
								{
									itemAdd.SalesTaxCodeRef.FullName.SetValue("Non");
								}
								splashScreen.UpdateText("Inserting " + strDescription);
								splashScreen.Refresh();
								Interop.QBFC6.IMsgSetResponse responseMsgSet		= QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
								Interop.QBFC6.IResponse response					= responseMsgSet.ResponseList.GetAt(0);
								_ResultMessage										= response.StatusMessage;
								_StatusCode											= response.StatusCode;
							}
							// Success logs the item description; failure logs the QuickBooks
							// message cut to 128 characters. Both have single quotes doubled for
							// the SQL literal.
							if(_StatusCode == 0) //Success
							{
								sbSQL.Remove(0,sbSQL.Length);
								sbSQL.Append("Insert into QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
								sbSQL.Append((int) CSConstants.QuickBooksTableTypes.InventoryItem);
								sbSQL.Append(",");
								sbSQL.Append(strMemberID);
								sbSQL.Append(",'S',");
								sbSQL.Append(CSUtilities.GetDate(DateTime.Now));
								sbSQL.Append(",'");
								sbSQL.Append(strDescription.Replace("'","''"));
								sbSQL.Append("',");
								sbSQL.Append(CSGlobals.ClubID);
								sbSQL.Append(")");
								CSUtilities.IssueNonQuery(sbSQL.ToString());
								numAdded++;
							}
							else //Failed
							{
								sbSQL.Remove(0,sbSQL.Length);
								sbSQL.Append("Insert into QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
								sbSQL.Append((int) CSConstants.QuickBooksTableTypes.InventoryItem);
								sbSQL.Append(",");
								sbSQL.Append(strMemberID);
								sbSQL.Append(",'F',");
								sbSQL.Append(CSUtilities.GetDate(DateTime.Now));
								sbSQL.Append(",'");
								if(_ResultMessage.Length > 128)	_ResultMessage = _ResultMessage.Substring(0,128);
								sbSQL.Append(_ResultMessage.Replace("'","''"));
								sbSQL.Append("',");
								sbSQL.Append(CSGlobals.ClubID);
								sbSQL.Append(")");
								CSUtilities.IssueNonQuery(sbSQL.ToString());
							}
						}
					}
					// Reached whenever the session opened, even if every item failed; the count
					// includes only status-0 responses.
					_ResultMessage = numAdded.ToString() + " Inventory Items Inserted";
					return true;
				}
				else
				{
					_ResultMessage = QuickBooksSession.GetInstance().Error;
					return false;
				}
			}
			catch(Exception exception)
			{
				_ResultMessage = exception.Message;
				return false;
			}
		}
	}
}
