/*
 * The constructor fills the controls from the CSGlobals values, not from the table, and only
 * checks whether this club and station already have a row. Save then writes an UPDATE or an INSERT
 * to match. It copies the saved values back into CSGlobals only when the write did not fail.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits this station's MiscSettings row (created when missing) and the matching globals: the
	/// minimum check-in age, visit vouchers, no-sale receipts, the function key that opens the
	/// cash drawer, opening the drawer on charged sales, and selling memberships from the sales
	/// screen.
	/// </summary>
	public class frmMiscSettings : System.Windows.Forms.Form
	{
		private bool _RowExists = false;

		private System.Windows.Forms.Label lblMinimumAge;
		private System.Windows.Forms.NumericUpDown nudMinimumAge;
		private System.Windows.Forms.CheckBox chkPrintVisitVoucher;
		private System.Windows.Forms.CheckBox chkPrintNoSaleReceipt;
		private System.Windows.Forms.Label lblFKey;
		private System.Windows.Forms.ComboBox cbxFKey;
		private System.Windows.Forms.CheckBox chkOpenDrawerOnCharged;
		private System.Windows.Forms.CheckBox chkSellMemberships;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmMiscSettings()
		{
			InitializeComponent();
			// Each item's index equals its key number: 0 is None and index 12 is F12, so the
			// selected index is stored directly as the setting.
			cbxFKey.Items.Add("None");
			for (int i = 1; i <= 12; i++)
				cbxFKey.Items.Add("F" + i.ToString());

			// The value is clamped to the 0 to 120 range of the up-down control, because setting a
			// Value outside Minimum and Maximum throws. For example, 150 shows as 120.
			nudMinimumAge.Value = Math.Max(0, Math.Min(120, CSGlobals.MinimumCheckinAge));
			chkPrintVisitVoucher.Checked = CSGlobals.PrintVisitVouchers != 0;
			chkPrintNoSaleReceipt.Checked = CSGlobals.PrintReceiptForNoSale != 0;
			// A stored key outside 0 to 12 shows as None, and saving then writes 0 for it.
			cbxFKey.SelectedIndex = CSGlobals.UseFKeyToOpenCashDrawer >= 0 && CSGlobals.UseFKeyToOpenCashDrawer <= 12 ? CSGlobals.UseFKeyToOpenCashDrawer : 0;
			chkOpenDrawerOnCharged.Checked = CSGlobals.OpenCashDrawerOnChargedSale != 0;
			chkSellMemberships.Checked = CSGlobals.SellMembershipsFromSalesScreen != 0;

			DataSet ds = CSUtilities.GetDataSet("misc settings", "Select * from MiscSettings Where ClubID = ? AND StationID = ?",
				CSGlobals.ClubID, CSGlobals.StationID);
			_RowExists = ds != null && ds.Tables[0].Rows.Count > 0;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The order of the values matches the placeholders of both statements, with ClubID and
			// StationID last. One array therefore serves the UPDATE's WHERE clause and the
			// INSERT's last two columns.
			object[] values = {
				(int)nudMinimumAge.Value,
				chkPrintVisitVoucher.Checked ? 1 : 0,
				chkPrintNoSaleReceipt.Checked ? 1 : 0,
				cbxFKey.SelectedIndex < 0 ? 0 : cbxFKey.SelectedIndex,
				chkOpenDrawerOnCharged.Checked ? 1 : 0,
				chkSellMemberships.Checked ? 1 : 0,
				CSGlobals.ClubID,
				CSGlobals.StationID };
			string sql;
			if (_RowExists)
				sql = "UPDATE MiscSettings SET MinimumAgeCheckin = ?, PrintVisitVoucher = ?, PrintNoSaleReceipt = ?, UseF12Key = ?, " +
					"OpenCashDrawerOnChargedSales = ?, SellMembershipsFromSalesScreen = ? WHERE ClubID = ? AND StationID = ?";
			else
				sql = "INSERT INTO MiscSettings (MinimumAgeCheckin,PrintVisitVoucher,PrintNoSaleReceipt,UseF12Key,OpenCashDrawerOnChargedSales," +
					"SellMembershipsFromSalesScreen,ClubID,StationID) VALUES (?,?,?,?,?,?,?,?)";
			// A negative result is taken as failure: the dialog stays open and the globals keep
			// their old values.
			if (CSUtilities.IssueNonQuery(sql, values) < 0)
				return;

			// Unboxing by index relies on the first six elements being ints, which the array above
			// builds them as.
			CSGlobals.MinimumCheckinAge = (int)values[0];
			CSGlobals.PrintVisitVouchers = (int)values[1];
			CSGlobals.PrintReceiptForNoSale = (int)values[2];
			CSGlobals.UseFKeyToOpenCashDrawer = (int)values[3];
			CSGlobals.OpenCashDrawerOnChargedSale = (int)values[4];
			CSGlobals.SellMembershipsFromSalesScreen = (int)values[5];
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblMinimumAge = new System.Windows.Forms.Label();
			this.nudMinimumAge = new System.Windows.Forms.NumericUpDown();
			this.chkPrintVisitVoucher = new System.Windows.Forms.CheckBox();
			this.chkPrintNoSaleReceipt = new System.Windows.Forms.CheckBox();
			this.lblFKey = new System.Windows.Forms.Label();
			this.cbxFKey = new System.Windows.Forms.ComboBox();
			this.chkOpenDrawerOnCharged = new System.Windows.Forms.CheckBox();
			this.chkSellMemberships = new System.Windows.Forms.CheckBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudMinimumAge)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMinimumAge
			// 
			this.lblMinimumAge.Location = new System.Drawing.Point(12, 16);
			this.lblMinimumAge.Name = "lblMinimumAge";
			this.lblMinimumAge.Size = new System.Drawing.Size(220, 20);
			this.lblMinimumAge.Text = "Minimum age to check in (0 for none)";
			this.lblMinimumAge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudMinimumAge
			// 
			this.nudMinimumAge.Location = new System.Drawing.Point(240, 16);
			this.nudMinimumAge.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
			this.nudMinimumAge.Name = "nudMinimumAge";
			this.nudMinimumAge.Size = new System.Drawing.Size(60, 20);
			this.nudMinimumAge.TabIndex = 0;
			// 
			// chkPrintVisitVoucher
			// 
			this.chkPrintVisitVoucher.Location = new System.Drawing.Point(24, 48);
			this.chkPrintVisitVoucher.Name = "chkPrintVisitVoucher";
			this.chkPrintVisitVoucher.Size = new System.Drawing.Size(340, 24);
			this.chkPrintVisitVoucher.TabIndex = 1;
			this.chkPrintVisitVoucher.Text = "Print a visit voucher at check in";
			// 
			// chkPrintNoSaleReceipt
			// 
			this.chkPrintNoSaleReceipt.Location = new System.Drawing.Point(24, 76);
			this.chkPrintNoSaleReceipt.Name = "chkPrintNoSaleReceipt";
			this.chkPrintNoSaleReceipt.Size = new System.Drawing.Size(340, 24);
			this.chkPrintNoSaleReceipt.TabIndex = 2;
			this.chkPrintNoSaleReceipt.Text = "Print a receipt for a no sale";
			// 
			// lblFKey
			// 
			this.lblFKey.Location = new System.Drawing.Point(12, 108);
			this.lblFKey.Name = "lblFKey";
			this.lblFKey.Size = new System.Drawing.Size(220, 21);
			this.lblFKey.Text = "Key that opens the cash drawer";
			this.lblFKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbxFKey
			// 
			this.cbxFKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFKey.Location = new System.Drawing.Point(240, 108);
			this.cbxFKey.Name = "cbxFKey";
			this.cbxFKey.Size = new System.Drawing.Size(80, 21);
			this.cbxFKey.TabIndex = 3;
			// 
			// chkOpenDrawerOnCharged
			// 
			this.chkOpenDrawerOnCharged.Location = new System.Drawing.Point(24, 140);
			this.chkOpenDrawerOnCharged.Name = "chkOpenDrawerOnCharged";
			this.chkOpenDrawerOnCharged.Size = new System.Drawing.Size(340, 24);
			this.chkOpenDrawerOnCharged.TabIndex = 4;
			this.chkOpenDrawerOnCharged.Text = "Open the cash drawer on charged sales";
			// 
			// chkSellMemberships
			// 
			this.chkSellMemberships.Location = new System.Drawing.Point(24, 168);
			this.chkSellMemberships.Name = "chkSellMemberships";
			this.chkSellMemberships.Size = new System.Drawing.Size(340, 24);
			this.chkSellMemberships.TabIndex = 5;
			this.chkSellMemberships.Text = "Sell memberships from the sales screen";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(80, 208);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 208);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// frmMiscSettings
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(380, 260);
			this.Controls.Add(this.lblMinimumAge);
			this.Controls.Add(this.nudMinimumAge);
			this.Controls.Add(this.chkPrintVisitVoucher);
			this.Controls.Add(this.chkPrintNoSaleReceipt);
			this.Controls.Add(this.lblFKey);
			this.Controls.Add(this.cbxFKey);
			this.Controls.Add(this.chkOpenDrawerOnCharged);
			this.Controls.Add(this.chkSellMemberships);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMiscSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Misc Settings";
			((System.ComponentModel.ISupportInitialize)(this.nudMinimumAge)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
