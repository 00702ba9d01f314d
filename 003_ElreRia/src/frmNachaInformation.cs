/*
 * Loads the current club's NachaInformation row into seven text boxes and a check box. On Save it
 * writes them back, with an UPDATE when the row was found at load or an INSERT otherwise. Three
 * parallel arrays drive both the layout and the SQL, so one index ties a column to its caption,
 * its length limit and its box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits this club's NachaInformation row (created when missing): the banks and numbers the
	/// NACHA file header carries, and whether the bank wants an offset record.
	/// </summary>
	public class frmNachaInformation : System.Windows.Forms.Form
	{
		/// <summary>
		/// _Columns, _Labels and _MaxLengths are read together by index, and lblFields and
		/// txtFields are sized 7, so all five must keep the same length and order.
		/// </summary>
		private static readonly string[] _Columns = { "DestinationRoutingNumber", "DestinationBankName", "ClubRoutingNumber",
			"ClubBankName", "ClubIDNumber", "ClubAccountNumber", "ClubBusinessName" };
		private static readonly string[] _Labels = { "Destination routing number", "Destination bank name", "Club routing number",
			"Club bank name", "Club ID number", "Club account number", "Club business name" };
		private static readonly int[] _MaxLengths = { 10, 23, 10, 23, 10, 17, 23 };

		private bool _RowExists = false;

		private System.Windows.Forms.Label[] lblFields = new System.Windows.Forms.Label[7];
		private System.Windows.Forms.TextBox[] txtFields = new System.Windows.Forms.TextBox[7];
		private System.Windows.Forms.CheckBox chkOffset;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmNachaInformation()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("nacha info", "Select * from NachaInformation WHERE ClubID = ?", CSGlobals.ClubID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				_RowExists = true;
				DataRow row = ds.Tables[0].Rows[0];
				for (int i = 0; i < _Columns.Length; i++)
					txtFields[i].Text = row[_Columns[i]].ToString().Trim();
				try
				{
					// A null column value makes the int cast throw; the catch turns that into an
					// unticked box.
					chkOffset.Checked = (int)row["BankRequiresOffset"] > 0;
				}
				catch (Exception)
				{
					// null or missing: no offset record
				}
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			object[] values = new object[_Columns.Length + 2];
			for (int i = 0; i < _Columns.Length; i++)
				values[i] = txtFields[i].Text.Trim();
			values[_Columns.Length] = chkOffset.Checked ? 1 : 0;
			values[_Columns.Length + 1] = CSGlobals.ClubID;
			// The UPDATE becomes "...ClubBusinessName = ?,BankRequiresOffset = ? WHERE ClubID =
			// ?". The INSERT lists nine columns for nine markers. Both match the order of values:
			// seven texts, the 1/0 flag, then ClubID.
			string columns = string.Join(",", _Columns) + ",BankRequiresOffset";
			string sql;
			if (_RowExists)
				sql = "UPDATE NachaInformation SET " + columns.Replace(",", " = ?,") + " = ? WHERE ClubID = ?";
			else
				sql = "INSERT INTO NachaInformation (" + columns + ",ClubID) VALUES (?,?,?,?,?,?,?,?,?)";
			// A negative result is treated as failure and leaves the dialog open.
			if (CSUtilities.IssueNonQuery(sql, values) < 0)
				return;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.chkOffset = new System.Windows.Forms.CheckBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblFields, txtFields
			// 
			for (int i = 0; i < _Columns.Length; i++)
			{
				this.lblFields[i] = new System.Windows.Forms.Label();
				this.lblFields[i].Location = new System.Drawing.Point(12, 16 + i * 30);
				this.lblFields[i].Name = "lbl" + _Columns[i];
				this.lblFields[i].Size = new System.Drawing.Size(170, 20);
				this.lblFields[i].Text = _Labels[i];
				this.lblFields[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.txtFields[i] = new System.Windows.Forms.TextBox();
				this.txtFields[i].Location = new System.Drawing.Point(190, 16 + i * 30);
				this.txtFields[i].MaxLength = _MaxLengths[i];
				this.txtFields[i].Name = "txt" + _Columns[i];
				this.txtFields[i].Size = new System.Drawing.Size(200, 20);
				this.txtFields[i].TabIndex = i;
				this.Controls.Add(this.lblFields[i]);
				this.Controls.Add(this.txtFields[i]);
			}
			// 
			// chkOffset
			// 
			this.chkOffset.Location = new System.Drawing.Point(190, 226);
			this.chkOffset.Name = "chkOffset";
			this.chkOffset.Size = new System.Drawing.Size(220, 24);
			this.chkOffset.TabIndex = 7;
			this.chkOffset.Text = "Bank requires an offset record";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(96, 266);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 8;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 266);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// frmNachaInformation
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(412, 318);
			this.Controls.Add(this.chkOffset);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNachaInformation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NACHA Information";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
