/*
 * Displays the change owed, and either button closes the dialog with OK. Change Given leaves
 * AmountCredited at 0, while Put On Members Account sets it to the full change. There is no
 * control box or cancel button, so the operator must make one of the two choices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shows the change to hand back and lets a member keep it on account instead. AmountCredited
	/// is the part kept on account (the whole change or 0); the caller posts it.
	/// </summary>
	public class frmChangeDue : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblChangeDue;
		private System.Windows.Forms.Label lblAmount;
		private CSButton btnChangeGiven;
		private CSButton btnCreditAccount;
		private System.ComponentModel.Container components = null;
		private int _ChangeDue;
		private int _AmountCredited = 0;

		public int AmountCredited { get { return _AmountCredited; } }

		public frmChangeDue(int changeDue, int memberID)
		{
			InitializeComponent();
			_ChangeDue = changeDue;
			lblAmount.Text = CSUtilities.FormatNumberToMoney(changeDue, true);
			// A walk-in sale has no account to keep the change on.
			if (memberID == 0 || memberID == CSGlobals.WalkinMemberID)
				btnCreditAccount.Enabled = false;
			// Spanish-region clubs get translated captions; otherwise the English ones from
			// InitializeComponent stay.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				this.Text = "Vuelto";
				lblChangeDue.Text = "Vuelto";
				btnChangeGiven.Text = "Vuelto entregado";
				btnCreditAccount.Text = "Abonar a la cuenta";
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
			this.lblChangeDue = new System.Windows.Forms.Label();
			this.lblAmount = new System.Windows.Forms.Label();
			this.btnChangeGiven = new CSButton();
			this.btnCreditAccount = new CSButton();
			this.SuspendLayout();
			// 
			// lblChangeDue
			// 
			this.lblChangeDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lblChangeDue.Location = new System.Drawing.Point(16, 16);
			this.lblChangeDue.Name = "lblChangeDue";
			this.lblChangeDue.Size = new System.Drawing.Size(328, 28);
			this.lblChangeDue.TabIndex = 0;
			this.lblChangeDue.Text = "Change Due";
			this.lblChangeDue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAmount
			// 
			this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold);
			this.lblAmount.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblAmount.Location = new System.Drawing.Point(16, 52);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(328, 56);
			this.lblAmount.TabIndex = 1;
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnChangeGiven
			// 
			this.btnChangeGiven.Location = new System.Drawing.Point(24, 124);
			this.btnChangeGiven.Name = "btnChangeGiven";
			this.btnChangeGiven.Size = new System.Drawing.Size(145, 46);
			this.btnChangeGiven.TabIndex = 2;
			this.btnChangeGiven.Text = "Change Given";
			this.btnChangeGiven.Click += new System.EventHandler(this.btnChangeGiven_Click);
			// 
			// btnCreditAccount
			// 
			this.btnCreditAccount.Location = new System.Drawing.Point(191, 124);
			this.btnCreditAccount.Name = "btnCreditAccount";
			this.btnCreditAccount.Size = new System.Drawing.Size(145, 46);
			this.btnCreditAccount.TabIndex = 3;
			this.btnCreditAccount.Text = "Put On Members Account";
			this.btnCreditAccount.Click += new System.EventHandler(this.btnCreditAccount_Click);
			// 
			// frmChangeDue
			// 
			this.AcceptButton = this.btnChangeGiven;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 186);
			this.ControlBox = false;
			this.Controls.Add(this.btnCreditAccount);
			this.Controls.Add(this.btnChangeGiven);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.lblChangeDue);
			this.Name = "frmChangeDue";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Change Due";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// This is also the AcceptButton, so pressing Enter chooses to hand the change back.
		/// </summary>
		private void btnChangeGiven_Click(object sender, System.EventArgs e)
		{
			_AmountCredited = 0;
			this.DialogResult = DialogResult.OK;
		}

		private void btnCreditAccount_Click(object sender, System.EventArgs e)
		{
			// The whole change passed to the constructor is kept on account; there is no partial
			// credit.
			_AmountCredited = _ChangeDue;
			this.DialogResult = DialogResult.OK;
		}
	}
}
