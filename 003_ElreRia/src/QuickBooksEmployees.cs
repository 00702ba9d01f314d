/*
 * Pushes employees from the local database into QuickBooks as employee records and logs each
 * attempt in QuickBooksInserted. AddEmployees opens the shared QuickBooksSession and clears
 * earlier non-'S' employee log rows so those employees are tried again. It then sends one
 * EmployeeAdd request for each employee that has no log row and has an EmployeeDetails row. Each
 * response is written back as a log row with a success or failure status. ResultMessage reports
 * the number added or the session error.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace ElreRia
{
	/// <summary>
	/// Summary description for QuickBooksEmployees.
	/// </summary>
	internal class QuickBooksEmployees
	{
		/// <summary>
		/// Holds the outcome of the last AddEmployees call; it is left unchanged when the session
		/// opens but no employees match.
		/// </summary>
		private string _ResultMessage;

		public string ResultMessage
		{
			get { return _ResultMessage; }
		}

		/// <summary>
		/// An employeeID of 0 selects every employee that is not deleted and is not the 'System' or
		/// 'admin' user; any other value selects that one employee, whatever its Deleted flag.
		/// </summary>
		public void AddEmployees(SplashScreen splashScreen,int employeeID)
		{
			// Counts only responses with status code 0, for the final message.
			int numAdded = 0;

			try
			{
				if (QuickBooksSession.GetInstance().OpenQuickBooks())
				{
					StringBuilder sbDetailSQL	= new StringBuilder();
					StringBuilder sbSQL			= new StringBuilder();
					StringBuilder sbText		= new StringBuilder();
					DataSet dsEmployees			= null;
					DataSet dsInserted			= null;
					DataSet dsDetail			= null;

					if(employeeID == 0)
					{
						dsEmployees					= CSUtilities.GetDataSet("QbAllMembers","Select * from Employee WHERE Deleted = 0 AND UserID <> 'System' AND UserID <> 'admin'");
					}
					else
					{
						dsEmployees					= CSUtilities.GetDataSet("QbAllMembers","Select * from Employee WHERE EmployeeID = " + employeeID.ToString());
					}
					if(dsEmployees != null && dsEmployees.Tables[0].Rows.Count > 0)
					{
						splashScreen.Show();
						splashScreen.Refresh();
						// Removing non-'S' rows once before the loop lets failed employees be
						// retried, because the check in the loop skips any employee that still has
						// a log row.
						sbSQL.Remove(0,sbSQL.Length);
						sbSQL.Append("Delete from QuickBooksInserted Where CurrentStatus <> 'S' and LinkedTableID = ");
						sbSQL.Append((int) CSConstants.QuickBooksTableTypes.Employees);
						CSUtilities.IssueNonQuery(sbSQL.ToString());

						for(int i=0;i<dsEmployees.Tables[0].Rows.Count;++i)
						{
							sbSQL.Remove(0,sbSQL.Length);
							sbSQL.Append("Select * From QuickBooksInserted WHERE LinkedTableID = ");
							sbSQL.Append((int) CSConstants.QuickBooksTableTypes.Employees);
							sbSQL.Append(" AND LinkID = ");
							sbSQL.Append(dsEmployees.Tables[0].Rows[i]["EmployeeID"].ToString());
							dsInserted							= CSUtilities.GetDataSet("QbEmployeeInserted" , sbSQL.ToString());
							// An employee with a remaining log row has already been added, so
							// running again does not send it twice.
							if(dsInserted == null || !(dsInserted.Tables[0].Rows.Count > 0))
							{
								sbDetailSQL.Remove(0,sbDetailSQL.Length);
								sbDetailSQL.Append("Select * From EmployeeDetails Where EmployeeID = ");
								sbDetailSQL.Append(dsEmployees.Tables[0].Rows[i]["EmployeeID"].ToString());
								dsDetail				= CSUtilities.GetDataSet("QbEmployeeDetails" , sbDetailSQL.ToString());
								// An employee without a detail row is skipped and gets no log row;
								// only the first detail row is used.
								if(dsDetail != null && dsDetail.Tables[0].Rows.Count > 0)
								{
									Interop.QBFC6.IMsgSetRequest requestMsgSet			= QuickBooksSession.GetInstance().CreateMessageSetRequest();
									// roeStop makes QuickBooks stop the set at the first error;
									// with a single request here it affects only that request.
									requestMsgSet.Attributes.OnError								= Interop.QBFC6.ENRqOnError.roeStop;

									Interop.QBFC6.IEmployeeAdd employeeAdd					= requestMsgSet.AppendEmployeeAddRq();
									employeeAdd.AccountNumber.SetValue(dsEmployees.Tables[0].Rows[i]["EmployeeNumber"].ToString());
									employeeAdd.EmployeeAddress.Addr1.SetValue(dsDetail.Tables[0].Rows[0]["AddressOne"].ToString());
									string strAddressTwo								= dsDetail.Tables[0].Rows[0]["AddressTwo"].ToString();
									if(strAddressTwo != null && strAddressTwo.Length > 0)
										employeeAdd.EmployeeAddress.Addr2.SetValue(strAddressTwo);
									employeeAdd.EmployeeAddress.City.SetValue(dsDetail.Tables[0].Rows[0]["City"].ToString());
									employeeAdd.EmployeeAddress.State.SetValue(dsDetail.Tables[0].Rows[0]["State"].ToString());
									employeeAdd.EmployeeAddress.PostalCode.SetValue(dsDetail.Tables[0].Rows[0]["Zip"].ToString());
									string strFirstName									= dsEmployees.Tables[0].Rows[i]["FirstName"].ToString();
									string strLastName									= dsEmployees.Tables[0].Rows[i]["LastName"].ToString();
									employeeAdd.FirstName.SetValue(strFirstName);
									employeeAdd.LastName.SetValue(strLastName);
									string strEmail										= dsDetail.Tables[0].Rows[0]["Email"].ToString();
									// A value of 3 characters or fewer, such as "a@b", is sent as
									// empty rather than as an address.
									if(strEmail != null && strEmail.Length > 3)
										employeeAdd.Email.SetValue(strEmail);
									else
										employeeAdd.Email.SetEmpty();
									employeeAdd.Phone.SetValue(dsDetail.Tables[0].Rows[0]["HomePhone"].ToString());
									employeeAdd.Pager.SetValue(dsDetail.Tables[0].Rows[0]["CellPhone"].ToString());
									employeeAdd.AltPhone.SetValue(dsDetail.Tables[0].Rows[0]["AlternatePhone"].ToString());
									employeeAdd.HiredDate.SetValue(CSUtilities.MakeDateFromInt((int) dsDetail.Tables[0].Rows[0]["StartDate"]));
									string strGender									= dsDetail.Tables[0].Rows[0]["Gender"].ToString();
									// Only an exact "F" maps to female; any other value, including
									// empty, is sent as male.
									if(strGender.CompareTo("F") == 0)
										employeeAdd.Gender.SetValue(Interop.QBFC6.ENGender.gFemale);
									else
										employeeAdd.Gender.SetValue(Interop.QBFC6.ENGender.gMale);
									employeeAdd.BirthDate.SetValue(CSUtilities.MakeDateFromInt((int) dsDetail.Tables[0].Rows[0]["DateOfBirth"]));
									string strSSN										= dsDetail.Tables[0].Rows[0]["SSN"].ToString();
									// Only a 9-character value is reformatted and sent, e.g.
									// "123456789" becomes "123-45-6789"; any other length leaves
									// the SSN unset.
									if(strSSN.Length == 9)
									{
										strSSN											= strSSN.Substring(0,3) + "-" + strSSN.Substring(3,2) + "-" + strSSN.Substring(5,4);
										employeeAdd.SSN.SetValue(strSSN);
									}
									splashScreen.UpdateText("Adding Employee: " + strFirstName + " " + strLastName);
									splashScreen.Refresh();
									Interop.QBFC6.IMsgSetResponse responseMsgSet		= QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);

									// The set holds one request, so the first response is its
									// result; status code 0 means QuickBooks accepted it.
									Interop.QBFC6.IResponse response					= responseMsgSet.ResponseList.GetAt(0);
									string strStatus									= response.StatusMessage;
									int statusCode										= response.StatusCode;
									sbText.Remove(0,sbText.Length);
									sbText.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
									sbText.Append((int) CSConstants.QuickBooksTableTypes.Employees);
									sbText.Append(",");
									sbText.Append(dsEmployees.Tables[0].Rows[i]["EmployeeID"].ToString());
									sbText.Append(",'");
									if (statusCode == 0)
									{
										sbText.Append(CSConstants.QB_STATUS_SUCCESS);
										numAdded++;
									}
									else
										sbText.Append(CSConstants.QB_STATUS_FAILED);
									sbText.Append("',");
									sbText.Append(CSUtilities.GetDate(DateTime.Now));
									sbText.Append(",'");
									// Description gets the employee name on success and the
									// QuickBooks status message on failure, with single quotes
									// doubled so the SQL string literal stays intact; a null
									// message becomes empty.
									if(statusCode == 0)
									{
										sbText.Append(strFirstName.Replace("'","''"));
										sbText.Append(" ");
										sbText.Append(strLastName.Replace("'","''"));
									}
									else
									{
										sbText.Append((strStatus ?? "").Replace("'","''"));
									}
									sbText.Append("',");
									sbText.Append(CSGlobals.ClubID);
									sbText.Append(")");
									CSUtilities.IssueNonQuery(sbText.ToString());
								}
							}
						}
						splashScreen.Hide();
						_ResultMessage = numAdded.ToString() + " Employees have been added into QuickBooks";
					}
				}
				else
				{
					_ResultMessage = QuickBooksSession.GetInstance().Error;
					return;
				}
			}
			catch (Exception)
			{
				// Any exception closes the QuickBooks session, and the reported text is the
				// session's error, not the exception's.
				QuickBooksSession.GetInstance().CloseQuickBooks();
				_ResultMessage = QuickBooksSession.GetInstance().Error;
			}
		}
	}
}
