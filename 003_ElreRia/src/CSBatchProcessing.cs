using System;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Runs the billing batch jobs of this club's BatchProcessing row: post invoices, send EFT
	/// (card and bank charges of open invoices), send the NACHA file, email invoices and print
	/// invoices. In an automatic run (manualRun false) a job runs only on its own station, with its
	/// Auto flag on, and when CSMaintenance.GetLastUpdate says it has not run today, as frmMain
	/// checks before calling; invoices are posted only after the PostAcctRecTime hour. Each job
	/// that runs is logged in BatchProcessingActions. The delivery jobs are the invoice delivery
	/// screen's own runs, done without showing it.
	/// </summary>
	public class CSBatchProcessing
	{
		private bool _NeedBillingScreenUpdate = false;

		/// <summary>
		/// True after a job changed invoices or balances, so the billing list must be reloaded.
		/// </summary>
		public bool NeedBillingScreenUpdate
		{
			get { return _NeedBillingScreenUpdate; }
		}

		public void RunAutoBatch(bool manualRun)
		{
			DataSet ds = CSUtilities.GetDataSet("batch processing", "Select * from BatchProcessing Where ClubID = ?", CSGlobals.ClubID);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				return;
			DataRow settings = ds.Tables[0].Rows[0];
			CSMaintenance maintenance = new CSMaintenance();
			frmInvoiceDelivery delivery = null;

			try
			{
				if (Due(settings, maintenance, CSConstants.BATCH_ACTION_POST_INVOICE, "PostAcctRec", manualRun) &&
					(manualRun || DateTime.Now.Hour > Convert.ToInt32(settings["PostAcctRecTime"])))
				{
					Log(CSConstants.BATCH_ACTION_POST_INVOICE, "Invoices Created from Batch Processing");
					CSBilling billing = new CSBilling();
					billing.PostPayments(0);
					billing.CreateInvoices(0);
					SalesTransaction.GetInstance().Init();
					_NeedBillingScreenUpdate = true;
				}
				if (Due(settings, maintenance, CSConstants.BATCH_ACTION_SEND_EFT, "SendEft", manualRun))
				{
					Log(CSConstants.BATCH_ACTION_SEND_EFT, "EFT Sent from Batch Processing");
					delivery = delivery ?? new frmInvoiceDelivery();
					delivery.ProcessByDeliveryMethod(true, false, false, true);
					_NeedBillingScreenUpdate = true;
				}
				if (Due(settings, maintenance, CSConstants.BATCH_ACTION_SEND_NACHA, "SendNacha", manualRun))
				{
					Log(CSConstants.BATCH_ACTION_SEND_NACHA, "NACHA File Created from Batch Processing");
					delivery = delivery ?? new frmInvoiceDelivery();
					delivery.CreateNachaFile();
					_NeedBillingScreenUpdate = true;
				}
				if (Due(settings, maintenance, CSConstants.BATCH_ACTION_SEND_EMAIL, "SendEmail", manualRun))
				{
					Log(CSConstants.BATCH_ACTION_SEND_EMAIL, "Invoices Emailed from Batch Processing");
					delivery = delivery ?? new frmInvoiceDelivery();
					delivery.ProcessByDeliveryMethod(false, true, false, false);
				}
				if (Due(settings, maintenance, CSConstants.BATCH_ACTION_PRINT_INVOICES, "PrintInvoice", manualRun))
				{
					Log(CSConstants.BATCH_ACTION_PRINT_INVOICES, "Invoices Printed from Batch Processing");
					delivery = delivery ?? new frmInvoiceDelivery();
					delivery.ProcessByDeliveryMethod(false, false, true, false);
				}
			}
			catch (Exception except)
			{
				CSErrorLog.WriteToErrorLog("Batch processing: " + except.Message);
			}
			finally
			{
				if (delivery != null)
					delivery.Dispose();
			}
		}

		/// <summary>
		/// The job's station and Auto flag are the columns job + "StationID" and job + "Auto".
		/// </summary>
		private bool Due(DataRow settings, CSMaintenance maintenance, int batchType, string job, bool manualRun)
		{
			if (manualRun)
				return true;
			try
			{
				return Convert.ToInt32(settings[job + "StationID"]) == CSGlobals.StationID &&
					Convert.ToInt32(settings[job + "Auto"]) != 0 &&
					maintenance.GetLastUpdate(batchType) != 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void Log(int batchType, string description)
		{
			CSUtilities.IssueNonQuery("INSERT INTO BatchProcessingActions (BatchType,BatchDate,BatchTime,Status,Description) VALUES (?,?,?,'S',?)",
				batchType, CSUtilities.GetDate(DateTime.Now), CSUtilities.GetTime(DateTime.Now), description);
		}
	}
}
