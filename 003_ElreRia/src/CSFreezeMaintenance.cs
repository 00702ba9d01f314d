using System;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Applies the club's freeze options (CSFreezeOptions) to the scheduled payments of frozen
	/// members before billing posts what is due. A scheduled payment is an AccountsReceivable row
	/// not yet posted (PaymentMethodID 0); it is affected when it falls due between the start of
	/// an open freeze (FreezeDates row with ToDate 0) and the posting date. When recurring payments
	/// are stopped while frozen (SuspendMonthlyFees), such a payment is moved one month past the
	/// last scheduled payment of the same sale if payments are added to the end (ExtendMonthlyFees,
	/// not for until-cancelled payments), and removed otherwise. When they are not stopped, a
	/// recurring freeze fee (MonthlyFreezeFee) is charged in place of the payment, without tax.
	/// </summary>
	public class CSFreezeMaintenance
	{
		public void DoFreezeMaintenance(int postingDate)
		{
			if (CSFreezeOptions.SuspendMonthlyFees == 0 && CSFreezeOptions.MonthlyFreezeFee == 0)
				return;

			DataSet frozen = CSUtilities.GetDataSet("frozen members",
				"SELECT * FROM FreezeDates WHERE ToDate = 0 AND FromDate <> 0 AND FromDate <= ?", postingDate);
			if (frozen == null)
				return;

			foreach (DataRow freeze in frozen.Tables[0].Rows)
			{
				int memberID = (int)freeze["MemberID"];
				DataSet due = CSUtilities.GetDataSet("frozen payments",
					"SELECT * FROM AccountsReceivable WHERE MemberID = ? AND PaymentMethodID = 0 AND DueDate >= ? AND DueDate <= ? ORDER BY DueDate",
					memberID, (int)freeze["FromDate"], postingDate);
				if (due == null)
					continue;

				foreach (DataRow payment in due.Tables[0].Rows)
				{
					int accountsReceivableID = (int)payment["AccountsReceivableID"];
					if (CSFreezeOptions.SuspendMonthlyFees == 0)
					{
						CSUtilities.IssueNonQuery("UPDATE AccountsReceivable SET Amount = ?, Tax = 0 WHERE AccountsReceivableID = ?",
							CSFreezeOptions.MonthlyFreezeFee, accountsReceivableID);
					}
					else if (CSFreezeOptions.ExtendMonthlyFees != 0 && Convert.ToInt32(payment["LifeTime"]) == 0)
					{
						DataSet last = CSUtilities.GetDataSet("last payment",
							"SELECT MAX(DueDate) FROM AccountsReceivable WHERE MemberID = ? AND TableToLinkTo = ? AND LinkedTableID = ?",
							memberID, (int)payment["TableToLinkTo"], (int)payment["LinkedTableID"]);
						if (last == null)
							continue;
						DateTime lastDue = CSUtilities.MakeDateFromInt(Convert.ToInt32(last.Tables[0].Rows[0][0]));
						CSUtilities.IssueNonQuery("UPDATE AccountsReceivable SET DueDate = ? WHERE AccountsReceivableID = ?",
							CSUtilities.GetDate(lastDue.AddMonths(1)), accountsReceivableID);
					}
					else
					{
						CSUtilities.IssueNonQuery("DELETE FROM AccountsReceivable WHERE AccountsReceivableID = ?", accountsReceivableID);
					}
				}
			}
		}
	}
}
