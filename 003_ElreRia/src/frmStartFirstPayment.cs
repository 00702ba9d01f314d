/*
 * Builds its prompt from the term length and the formatted first amount, and preselects the later
 * start when a stored payment option has Prorate 2. The Continue button closes the dialog with OK,
 * after which the caller reads the choice through StartPayments.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// For quarterly, semi-annual and yearly payment options that prorate the first payment: asks
	/// whether recurring payments start on the next billing day (1) or one term after it (2), the
	/// values CSProrate.CalculateFirstBillingDate takes. An existing option opens on its stored
	/// Prorate value.
	/// </summary>
	public class frmStartFirstPayment : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFirstPayment;
		private System.Windows.Forms.RadioButton rbtnNextBillingDay;
		private System.Windows.Forms.RadioButton rbtnOneTermLater;
		private CSButton btnContinue;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reads the radio buttons each time it is called: 2 when the later start is checked,
		/// otherwise 1. The designer checks the next-billing-day button by default.
		/// </summary>
		public int StartPayments { get { return rbtnOneTermLater.Checked ? 2 : 1; } }

		/// <param name="recurring">Index into the frequencies "NDWMQSY"; 4 to 6 are the long terms.</param>
		public frmStartFirstPayment(int recurring, string paymentID, int amountDue)
		{
			InitializeComponent();
			// Any value other than 4 or 5 falls to "year". For example, recurring 4 gives
			// "quarter" and the option text "One quarter after the next billing day".
			string term = recurring == 4 ? "quarter" : (recurring == 5 ? "six months" : "year");
			lblFirstPayment.Text = "The first payment of " + CSUtilities.FormatNumberToMoney(amountDue, true) +
				" covers the first " + term + ". When do the recurring payments start?";
			rbtnOneTermLater.Text = "One " + term + " after the next billing day";
			long id;
			// Only a positive numeric ID is looked up. A null, blank or non-numeric paymentID
			// keeps the next-billing-day default.
			if (paymentID != null && long.TryParse(paymentID, out id) && id > 0)
			{
				DataSet ds = CSUtilities.GetDataSet("payment option", "Select Prorate From PaymentOptions Where PaymentOptionsID = ?", id);
				if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["Prorate"].ToString() == "2")
					rbtnOneTermLater.Checked = true;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFirstPayment = new System.Windows.Forms.Label();
			this.rbtnNextBillingDay = new System.Windows.Forms.RadioButton();
			this.rbtnOneTermLater = new System.Windows.Forms.RadioButton();
			this.btnContinue = new CSButton();
			this.SuspendLayout();
			// 
			// lblFirstPayment
			// 
			this.lblFirstPayment.Location = new System.Drawing.Point(16, 16);
			this.lblFirstPayment.Name = "lblFirstPayment";
			this.lblFirstPayment.Size = new System.Drawing.Size(368, 40);
			this.lblFirstPayment.TabIndex = 0;
			// 
			// rbtnNextBillingDay
			// 
			this.rbtnNextBillingDay.Checked = true;
			this.rbtnNextBillingDay.Location = new System.Drawing.Point(32, 64);
			this.rbtnNextBillingDay.Name = "rbtnNextBillingDay";
			this.rbtnNextBillingDay.Size = new System.Drawing.Size(336, 24);
			this.rbtnNextBillingDay.TabIndex = 1;
			this.rbtnNextBillingDay.TabStop = true;
			this.rbtnNextBillingDay.Text = "On the next billing day";
			// 
			// rbtnOneTermLater
			// 
			this.rbtnOneTermLater.Location = new System.Drawing.Point(32, 96);
			this.rbtnOneTermLater.Name = "rbtnOneTermLater";
			this.rbtnOneTermLater.Size = new System.Drawing.Size(336, 24);
			this.rbtnOneTermLater.TabIndex = 2;
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Location = new System.Drawing.Point(137, 136);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(125, 46);
			this.btnContinue.TabIndex = 3;
			this.btnContinue.Text = "Continue";
			// 
			// frmStartFirstPayment
			// 
			this.AcceptButton = this.btnContinue;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 196);
			this.ControlBox = false;
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.rbtnOneTermLater);
			this.Controls.Add(this.rbtnNextBillingDay);
			this.Controls.Add(this.lblFirstPayment);
			this.Name = "frmStartFirstPayment";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "First Recurring Payment";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
