/*
 * Lets the user pick a member, or all members, and a range of expiration dates. The constructor
 * builds the form, fills the drop-down with an "All Members" entry followed by every member that
 * is not deleted and not a prospect, sorted by last and then first name, and sets the range to
 * today through one month later. After the dialog closes, the caller reads FromDate, ToDate and
 * SelectedMemberID. Continue closes it with OK and Cancel closes it with Cancel, through the
 * buttons' DialogResult settings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Picks one member, or all members, and an expiration date range for the membership renewal
	/// form report. SelectedMemberID is 0 for all members.
	/// </summary>
	public class frmSelectMemberAndExpiration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblChooseMember;
		private System.Windows.Forms.ComboBox cbxChooseMember;
		private System.Windows.Forms.Label lblFromDate;
		private System.Windows.Forms.DateTimePicker dtpFromDate;
		private System.Windows.Forms.Label lblToDate;
		private System.Windows.Forms.DateTimePicker dtpToDate;
		private CSButton btnContinue;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The ComboBox shows each item's ToString(), so the list shows Name while MemberID stays
		/// attached to the item.
		/// </summary>
		private struct MemberInfo
		{
			public int MemberID;
			public string Name;
			public override string ToString()
			{
				return Name;
			}
		}

		public DateTime FromDate { get { return dtpFromDate.Value; } }
		public DateTime ToDate { get { return dtpToDate.Value; } }
		public int SelectedMemberID
		{
			get
			{
				// SelectedItem is null only when nothing is selected; DropDownList style means any
				// selection is one of the MemberInfo entries.
				if (cbxChooseMember.SelectedItem == null) return 0;
				return ((MemberInfo)cbxChooseMember.SelectedItem).MemberID;
			}
		}

		public frmSelectMemberAndExpiration()
		{
			// The controls exist only after InitializeComponent, so the combo box and pickers can
			// be filled only after this call.
			InitializeComponent();
			PopulateMembersComboBox();
			dtpFromDate.Value = DateTime.Today;
			// AddMonths clamps to the end of the shorter month: opened on 31 January, the range
			// ends on 28 or 29 February.
			dtpToDate.Value = DateTime.Today.AddMonths(1);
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
			this.lblChooseMember = new System.Windows.Forms.Label();
			this.cbxChooseMember = new System.Windows.Forms.ComboBox();
			this.lblFromDate = new System.Windows.Forms.Label();
			this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
			this.lblToDate = new System.Windows.Forms.Label();
			this.dtpToDate = new System.Windows.Forms.DateTimePicker();
			this.btnContinue = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblChooseMember
			// 
			this.lblChooseMember.Location = new System.Drawing.Point(24, 16);
			this.lblChooseMember.Name = "lblChooseMember";
			this.lblChooseMember.Size = new System.Drawing.Size(400, 20);
			this.lblChooseMember.TabIndex = 0;
			this.lblChooseMember.Text = "Choose a Member";
			this.lblChooseMember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxChooseMember
			// 
			this.cbxChooseMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxChooseMember.Location = new System.Drawing.Point(24, 40);
			this.cbxChooseMember.Name = "cbxChooseMember";
			this.cbxChooseMember.Size = new System.Drawing.Size(400, 21);
			this.cbxChooseMember.TabIndex = 1;
			// 
			// lblFromDate
			// 
			this.lblFromDate.Location = new System.Drawing.Point(24, 76);
			this.lblFromDate.Name = "lblFromDate";
			this.lblFromDate.Size = new System.Drawing.Size(400, 20);
			this.lblFromDate.TabIndex = 2;
			this.lblFromDate.Text = "Memberships expiring from";
			this.lblFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtpFromDate
			// 
			this.dtpFromDate.Location = new System.Drawing.Point(88, 100);
			this.dtpFromDate.Name = "dtpFromDate";
			this.dtpFromDate.Size = new System.Drawing.Size(272, 20);
			this.dtpFromDate.TabIndex = 3;
			// 
			// lblToDate
			// 
			this.lblToDate.Location = new System.Drawing.Point(24, 132);
			this.lblToDate.Name = "lblToDate";
			this.lblToDate.Size = new System.Drawing.Size(400, 20);
			this.lblToDate.TabIndex = 4;
			this.lblToDate.Text = "To";
			this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtpToDate
			// 
			this.dtpToDate.Location = new System.Drawing.Point(88, 156);
			this.dtpToDate.Name = "dtpToDate";
			this.dtpToDate.Size = new System.Drawing.Size(272, 20);
			this.dtpToDate.TabIndex = 5;
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Location = new System.Drawing.Point(80, 196);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(125, 46);
			this.btnContinue.TabIndex = 6;
			this.btnContinue.Text = "Continue";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(243, 196);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSelectMemberAndExpiration
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 256);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.dtpToDate);
			this.Controls.Add(this.lblToDate);
			this.Controls.Add(this.dtpFromDate);
			this.Controls.Add(this.lblFromDate);
			this.Controls.Add(this.cbxChooseMember);
			this.Controls.Add(this.lblChooseMember);
			this.Name = "frmSelectMemberAndExpiration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Choose Member And Expiration Dates";
			this.ResumeLayout(false);
		}
		#endregion

		private void PopulateMembersComboBox()
		{
			// One local is reused for every row, but MemberInfo is a struct, so each Items.Add
			// boxes a separate copy and earlier entries are not overwritten.
			MemberInfo member;
			member.MemberID = 0;
			member.Name = "All Members";
			cbxChooseMember.Items.Add(member);
			DataSet ds = CSUtilities.GetDataSet("members", "Select MemberID,FirstName,LastName,CardNumber from Members Where Deleted = 0 and Prospect = 0 ORDER BY LastName,FirstName");
			// When the query returns null, only the "All Members" entry remains.
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					member.MemberID = (int)row["MemberID"];
					// For example, LastName "Smith", FirstName "Ann" and CardNumber 1042 give
					// "Smith,Ann (1042)".
					member.Name = row["LastName"].ToString() + "," + row["FirstName"].ToString() + " (" + row["CardNumber"].ToString() + ")";
					cbxChooseMember.Items.Add(member);
				}
			}
			// Index 0 is "All Members", so SelectedMemberID returns 0 until the user picks
			// someone.
			cbxChooseMember.SelectedIndex = 0;
		}
	}
}
