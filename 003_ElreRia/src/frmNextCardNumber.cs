/*
 * Reads the suggested next card number and the highest card in use when opened. On Save it stores
 * the typed number in NextAvailableNumber, updating the existing row or inserting one when the
 * table is empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Sets the number new member cards start from (NextAvailableNumber), offering one more than
	/// the highest numeric card number in use. m_nextCardNumber is that offer, and 0 when the
	/// cards in use are not numeric; the caller then does not show this dialog.
	/// </summary>
	public class frmNextCardNumber : System.Windows.Forms.Form
	{
		public long m_nextCardNumber = 0;

		private System.Windows.Forms.Label lblHighest;
		private System.Windows.Forms.Label lblNext;
		private System.Windows.Forms.TextBox txtNext;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmNextCardNumber()
		{
			InitializeComponent();
			// A suggestion that is not a whole number leaves m_nextCardNumber at 0, the value
			// TryParse gives on failure.
			long.TryParse(CSUtilities.GetNextAvailableCardNumber(), out m_nextCardNumber);
			lblHighest.Text = "The highest card number in use is " + CSUtilities.GetHighestCardNumber();
			txtNext.Text = m_nextCardNumber.ToString();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			long next;
			// Rejects blanks, letters and anything 0 or below, so "-5" and "12a" both keep the
			// dialog open.
			if (!long.TryParse(txtNext.Text.Trim(), out next) || next <= 0)
			{
				MessageBox.Show(this, "Enter a card number made of digits only");
				return;
			}
			DataSet ds = CSUtilities.GetDataSet("nextAvailable", "Select * from NextAvailableNumber");
			// The UPDATE has no WHERE, so it sets every row of the table.
			string sql = ds != null && ds.Tables[0].Rows.Count > 0 ?
				"UPDATE NextAvailableNumber SET NextAvailableNumber = ?, UsingCSLogic = 0" :
				"INSERT INTO NextAvailableNumber (NextAvailableNumber,UsingCSLogic) VALUES (?,0)";
			if (CSUtilities.IssueNonQuery(sql, next) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblHighest = new System.Windows.Forms.Label();
			this.lblNext = new System.Windows.Forms.Label();
			this.txtNext = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblHighest
			// 
			this.lblHighest.Location = new System.Drawing.Point(12, 16);
			this.lblHighest.Name = "lblHighest";
			this.lblHighest.Size = new System.Drawing.Size(336, 20);
			this.lblHighest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNext
			// 
			this.lblNext.Location = new System.Drawing.Point(12, 52);
			this.lblNext.Name = "lblNext";
			this.lblNext.Size = new System.Drawing.Size(140, 20);
			this.lblNext.Text = "Next card number";
			this.lblNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNext
			// 
			this.txtNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.txtNext.Location = new System.Drawing.Point(160, 52);
			this.txtNext.MaxLength = 18;
			this.txtNext.Name = "txtNext";
			this.txtNext.Size = new System.Drawing.Size(160, 22);
			this.txtNext.TabIndex = 0;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(66, 92);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(186, 92);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmNextCardNumber
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 144);
			this.Controls.Add(this.lblHighest);
			this.Controls.Add(this.lblNext);
			this.Controls.Add(this.txtNext);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNextCardNumber";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Next Card Number";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
