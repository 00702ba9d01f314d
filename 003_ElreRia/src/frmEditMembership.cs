/*
 * Loads one membership when PlanID is set and writes the same four fields back on Save. Because
 * the setter queries at once, it has to be set after construction and before the form is shown; an
 * ID with no row leaves the controls on their defaults.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits the dates and remaining visits of one row of Memberships. Despite its name, PlanID
	/// takes the MembershipID, as frmViewMemberships passes it.
	/// </summary>
	public class frmEditMembership : System.Windows.Forms.Form
	{
		private GradientLabel lblEditMembership;
		private System.Windows.Forms.Label lblJoinDate;
		private System.Windows.Forms.DateTimePicker dtpJoinDate;
		private System.Windows.Forms.Label lblActivateDate;
		private System.Windows.Forms.DateTimePicker dtpActivateDate;
		private System.Windows.Forms.Label lblExpirationDate;
		private System.Windows.Forms.DateTimePicker dtpExpirationDate;
		private System.Windows.Forms.Label lblVisitsRemaining;
		private System.Windows.Forms.NumericUpDown nudVisitsRemaining;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _MembershipID = 0;

		public int PlanID
		{
			set
			{
				_MembershipID = value;
				LoadMembership();
			}
		}

		public frmEditMembership()
		{
			InitializeComponent();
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
			this.lblEditMembership = new GradientLabel();
			this.lblJoinDate = new System.Windows.Forms.Label();
			this.dtpJoinDate = new System.Windows.Forms.DateTimePicker();
			this.lblActivateDate = new System.Windows.Forms.Label();
			this.dtpActivateDate = new System.Windows.Forms.DateTimePicker();
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.dtpExpirationDate = new System.Windows.Forms.DateTimePicker();
			this.lblVisitsRemaining = new System.Windows.Forms.Label();
			this.nudVisitsRemaining = new System.Windows.Forms.NumericUpDown();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			((System.ComponentModel.ISupportInitialize)(this.nudVisitsRemaining)).BeginInit();
			this.SuspendLayout();
			// 
			// lblEditMembership
			// 
			this.lblEditMembership.Location = new System.Drawing.Point(0, 0);
			this.lblEditMembership.Name = "lblEditMembership";
			this.lblEditMembership.Size = new System.Drawing.Size(400, 32);
			this.lblEditMembership.TabIndex = 0;
			this.lblEditMembership.Text = "Edit Membership";
			this.lblEditMembership.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labels and pickers
			// 
			Label[] labels = { lblJoinDate, lblActivateDate, lblExpirationDate, lblVisitsRemaining };
			string[] captions = { "Join Date", "Start Date", "Expiration Date", "Visits Remaining" };
			Control[] fields = { dtpJoinDate, dtpActivateDate, dtpExpirationDate, nudVisitsRemaining };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(16, 48 + i * 36);
				labels[i].Size = new System.Drawing.Size(128, 20);
				labels[i].TabIndex = 1 + i * 2;
				labels[i].Text = captions[i];
				labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				fields[i].Location = new System.Drawing.Point(152, 48 + i * 36);
				fields[i].Size = new System.Drawing.Size(224, 20);
				fields[i].TabIndex = 2 + i * 2;
				this.Controls.Add(labels[i]);
				this.Controls.Add(fields[i]);
			}
			this.nudVisitsRemaining.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
			this.nudVisitsRemaining.Minimum = new decimal(new int[] { 99999, 0, 0, -2147483648 });
			this.nudVisitsRemaining.Size = new System.Drawing.Size(96, 20);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(56, 200);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(125, 46);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(219, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// frmEditMembership
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 260);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblEditMembership);
			this.Name = "frmEditMembership";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Membership";
			((System.ComponentModel.ISupportInitialize)(this.nudVisitsRemaining)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void LoadMembership()
		{
			// The LEFT JOIN keeps a membership whose plan row is gone; the heading then ends with
			// an empty name.
			DataSet ds = CSUtilities.GetDataSet("membership", "Select JoinDate,ActivateDate,ExpirationDate,VisitsRemaining,Name from Memberships LEFT JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID Where MembershipID = ?", _MembershipID);
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				return;
			DataRow row = ds.Tables[0].Rows[0];
			// Dates are stored as integers and turned into DateTime by MakeDateFromInt; on save
			// they are converted back with GetDate.
			dtpJoinDate.Value = CSUtilities.MakeDateFromInt((int)row["JoinDate"]);
			dtpActivateDate.Value = CSUtilities.MakeDateFromInt((int)row["ActivateDate"]);
			dtpExpirationDate.Value = CSUtilities.MakeDateFromInt((int)row["ExpirationDate"]);
			// The value must lie within -99999 to 99999, the range set in InitializeComponent, or
			// NumericUpDown throws.
			nudVisitsRemaining.Value = (int)row["VisitsRemaining"];
			lblEditMembership.Text = "Edit Membership - " + row["Name"].ToString();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Parameters follow the placeholders, with MembershipID last for the WHERE clause; -1
			// marks a failed update and keeps the form open.
			if (CSUtilities.IssueNonQuery("Update Memberships Set JoinDate = ?,ActivateDate = ?,ExpirationDate = ?,VisitsRemaining = ? Where MembershipID = ?",
				CSUtilities.GetDate(dtpJoinDate.Value), CSUtilities.GetDate(dtpActivateDate.Value), CSUtilities.GetDate(dtpExpirationDate.Value),
				(int)nudVisitsRemaining.Value, _MembershipID) == -1)
				return;
			this.DialogResult = DialogResult.OK;
		}
	}
}
