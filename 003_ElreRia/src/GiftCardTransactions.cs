/*
 * Builds SQL text for the GiftCards and GiftCardActions tables and runs it through CSUtilities.
 * One StringBuilder is cleared at the start of each method and reused. SetGiftCardID stores the
 * card key that InsertIntoGiftCardTransactions and AddFundsToCard later put in their statements,
 * so it has to run before them. Text values are quoted after going through SqlText, and numbers
 * are appended bare.
 */
using System; 

using System.Data;

namespace ElreRia
{
	internal  class GiftCardTransactions
	{

		System.Text.StringBuilder giftCardSQL = new System.Text.StringBuilder();
		string _GiftCardID = "0";

		public GiftCardTransactions()
		{
			_GiftCardID = "0";

		}

		/// <summary>
		/// Doubles single quotes so the value stays inside its quoted SQL literal, for example
		/// O'Neil becomes O''Neil. A null input stays null, and Append adds nothing for it.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Sets OriginalAmount and CurrentAmount to the same amount, takes CustomerID from the
		/// current sales transaction's member, and writes 0 for ExpirationDate and ItemID. It
		/// returns true only when at least one row is affected. Any exception gives false.
		/// </summary>
		public bool InsertIntoGiftCards(string cardNumber, int amount)
		{
			try {
				giftCardSQL.Remove(0, giftCardSQL.Length);
				giftCardSQL.Append("INSERT INTO GiftCards (CardNumber,CustomerID,OriginalAmount,CurrentAmount,ExpirationDate,ItemID) VALUES('");
				giftCardSQL.Append(SqlText(cardNumber));
				giftCardSQL.Append("',");
				giftCardSQL.Append(SalesTransaction.GetInstance().MemberID);
				giftCardSQL.Append(",");
				giftCardSQL.Append(amount);
				giftCardSQL.Append(",");
				giftCardSQL.Append(amount);
				giftCardSQL.Append(",0,0)");

				if (CSUtilities.IssueNonQuery(giftCardSQL.ToString()) > 0) {
					return true;
				}
			} catch (Exception) {
				return false;
			}
			return false;
		}

		public bool SetGiftCardID(string giftCardNumber)
		{
			// Resetting first means a failed lookup leaves "0" instead of the previous card's key.
			_GiftCardID = "0";

			giftCardSQL.Remove(0, giftCardSQL.Length);
			giftCardSQL.Append("Select * from GiftCards Where CardNumber = '");
			giftCardSQL.Append(SqlText(giftCardNumber));
			giftCardSQL.Append("'");

			DataSet _GiftCardDataset = CSUtilities.GetDataSet("find gift card ID", giftCardSQL.ToString());

			// If several rows share the card number, the first one returned is used.
			if (_GiftCardDataset != null && _GiftCardDataset.Tables[0].Rows.Count > 0) {
				_GiftCardID = _GiftCardDataset.Tables[0].Rows[0]["GiftCardID"].ToString();
                return true;
			} else
				return false;

            
		}

		/// <summary>
		/// Links the action to the stored card key and the current transaction, with the date and
		/// time formatted by CSUtilities.
		/// </summary>
		public bool InsertIntoGiftCardTransactions(int amount, int actionType, string token, string response)
		{

			giftCardSQL.Remove(0, giftCardSQL.Length);
			giftCardSQL.Append("Insert into GiftCardActions(GiftCardID,ActionDate,ActionTime,ActionAmount,ActionType,TransactionID,Token,Response) VALUES(");
			giftCardSQL.Append(_GiftCardID);
			giftCardSQL.Append(",");
			giftCardSQL.Append(CSUtilities.GetDate(DateTime.Now));
			giftCardSQL.Append(",");
			giftCardSQL.Append(CSUtilities.GetTime(DateTime.Now));
			giftCardSQL.Append(",");
			giftCardSQL.Append(amount);
			giftCardSQL.Append(",");
			giftCardSQL.Append(actionType);
			giftCardSQL.Append(",");
			giftCardSQL.Append(SalesTransaction.GetInstance().TransactionID);
			giftCardSQL.Append(",'");
			giftCardSQL.Append(SqlText(token));
			giftCardSQL.Append("','");
			giftCardSQL.Append(SqlText(response));
			giftCardSQL.Append("')");
			
			if ((CSUtilities.IssueNonQuery(giftCardSQL.ToString()) > 0))
				return true;
			else
				return false;
				
		}

		/// <summary>
		/// Adds amount to CurrentAmount, so a negative amount lowers the balance. If no row is
		/// updated, it shows an error dialog and returns false.
		/// </summary>
		public  bool AddFundsToCard(int amount)
		{

			giftCardSQL.Remove(0, giftCardSQL.Length);
			giftCardSQL.Append("Update GiftCards Set CurrentAmount = CurrentAmount + ");
			giftCardSQL.Append(amount);
			giftCardSQL.Append(" Where GiftCardID = ");
			giftCardSQL.Append(_GiftCardID);
			if (!(CSUtilities.IssueNonQuery(giftCardSQL.ToString()) > 0)) {
				frmCSMessageBox dlg = new frmCSMessageBox("THERE WAS AN ERROR UPDATING THIS GIFT CARD", eMessageCode.ERROR);
				dlg.ShowDialog();
				return false;
			} else {
				return true;
			}

		}

	} // END CLASS
} // End Namespace
