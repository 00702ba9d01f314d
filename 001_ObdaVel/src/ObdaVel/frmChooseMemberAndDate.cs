/*
 * Lets the user pick one member, or the leading All Members entry, plus a start and end date and
 * time, then hands the choice back through read-only properties. The constructor fills the combo
 * box from members that are neither deleted nor prospects, and defaults the dates to now and one
 * minute later. Continue copies the selected item and both picker values into the backing fields.
 * It sets DialogResult to OK only when the end is not before the start, and callers read the
 * properties after ShowDialog returns.
 */
namespace ObdaVel
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;


	public class frmChooseMemberAndDate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblChooseMember;
		private System.Windows.Forms.ComboBox cbxChooseMember;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Label lblChooseDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
		/// <summary>
		/// Holds "0", which stands for All Members, from construction until Continue copies the
		/// chosen item's ID.
		/// </summary>
		private string _SelectedMemberID;

		public string SelectedMemberID
		{
			get{return _SelectedMemberID;}
		}

		private string _SelectedMemberName;

		public string SelectedMemberName
		{
			get{return _SelectedMemberName;}
		}

		private System.Windows.Forms.DateTimePicker dtpEndDate;
		private System.Windows.Forms.Label lblEndDate;
		private DateTime _SelectedStartDate;

		public DateTime SelectedStartDate
		{
			get{return _SelectedStartDate;}
		}

		private DateTime _SelectedEndDate;

		public DateTime SelectedEndDate
		{
			get{return _SelectedEndDate;}
		}

		private System.ComponentModel.Container components = null;

		public frmChooseMemberAndDate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            PopulateMembersComboBox();

            _SelectedMemberID = "0";
            dtpStartDate.Value = DateTime.Now;
			// The end starts one minute after the start, so pressing Continue at once passes the
			// end-before-start check.
			dtpEndDate.Value = dtpStartDate.Value.AddMinutes(1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseMemberAndDate));
			this.lblChooseMember = new System.Windows.Forms.Label();
			this.cbxChooseMember = new System.Windows.Forms.ComboBox();
			this.btnContinue = new System.Windows.Forms.Button();
			this.lblChooseDate = new System.Windows.Forms.Label();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblChooseMember
			// 
			this.lblChooseMember.Location = new System.Drawing.Point(87, 26);
			this.lblChooseMember.Name = "lblChooseMember";
			this.lblChooseMember.Size = new System.Drawing.Size(480, 24);
			this.lblChooseMember.TabIndex = 0;
			this.lblChooseMember.Text = "Choose a Member";
			this.lblChooseMember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxChooseMember
			// 
			this.cbxChooseMember.Location = new System.Drawing.Point(87, 54);
			this.cbxChooseMember.Name = "cbxChooseMember";
			this.cbxChooseMember.Size = new System.Drawing.Size(480, 28);
			this.cbxChooseMember.TabIndex = 1;
			// 
			// btnContinue
			// 
			this.btnContinue.Location = new System.Drawing.Point(255, 293);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(144, 57);
			this.btnContinue.TabIndex = 2;
			this.btnContinue.Text = "Continue";
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// lblChooseDate
			// 
			this.lblChooseDate.Location = new System.Drawing.Point(87, 104);
			this.lblChooseDate.Name = "lblChooseDate";
			this.lblChooseDate.Size = new System.Drawing.Size(480, 24);
			this.lblChooseDate.TabIndex = 3;
			this.lblChooseDate.Text = "Choose a Start Date";
			this.lblChooseDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtpStartDate
			// 
			this.dtpStartDate.Location = new System.Drawing.Point(137, 132);
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.Size = new System.Drawing.Size(381, 27);
			this.dtpStartDate.TabIndex = 4;
			this.dtpStartDate.ValueChanged += new System.EventHandler(this.dtpStartDate_ValueChanged);
			// 
			// dtpEndDate
			// 
			this.dtpEndDate.Location = new System.Drawing.Point(137, 217);
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.Size = new System.Drawing.Size(381, 27);
			this.dtpEndDate.TabIndex = 6;
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(91, 189);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(472, 24);
			this.lblEndDate.TabIndex = 5;
			this.lblEndDate.Text = "Choose an End Date";
			this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmChooseMemberAndDate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(9, 20);
			this.ClientSize = new System.Drawing.Size(654, 372);
			this.Controls.Add(this.dtpEndDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.dtpStartDate);
			this.Controls.Add(this.lblChooseDate);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.cbxChooseMember);
			this.Controls.Add(this.lblChooseMember);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmChooseMemberAndDate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Choose Member And Date";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Item 0 is a sentinel with ID "0" and empty names, which displays as All Members and is
		/// the default selection; database rows follow in last-name, first-name order. When the
		/// query returns null or no rows, only the sentinel is listed.
		/// </summary>
		private void PopulateMembersComboBox()
		{
			MemberInfo member;
			member.FirstName = "";
			member.LastName = "";
			member.CardNumber = "";
			member.MemberID = "0";
			this.cbxChooseMember.Items.Add(member);

			DataSet MembersDataSet = CSDatabase.GetDataSet("members", "Select * from Members Where deleted = 0 and prospect = 0 ORDER BY LastName,FirstName");
            if (MembersDataSet != null && MembersDataSet.Tables[0].Rows.Count > 0)
			{
                for (int i = 0; i < MembersDataSet.Tables[0].Rows.Count; i++)
				{
					member.FirstName = MembersDataSet.Tables[0].Rows[i]["FirstName"].ToString();
					member.LastName = MembersDataSet.Tables[0].Rows[i]["LastName"].ToString();
					member.CardNumber = MembersDataSet.Tables[0].Rows[i]["CardNumber"].ToString();
                    member.MemberID = MembersDataSet.Tables[0].Rows[i]["MemberID"].ToString();
					// MemberInfo is a struct, so each Add boxes a copy, and reusing one local for
					// every row still leaves each list item with its own values.
					this.cbxChooseMember.Items.Add(member);
				}
			}
			cbxChooseMember.SelectedIndex = 0;
		}

		private struct MemberInfo
		{
			public string MemberID;
			public string FirstName;
			public string LastName;
			public string CardNumber;

			/// <summary>
			/// Both names empty gives All Members; otherwise LastName "A", FirstName "B" and
			/// CardNumber "7" give "A,B (7)", which is the text shown in the list and returned as
			/// SelectedMemberName.
			/// </summary>
			public override string ToString()
			{
				string rString = "";
				if (LastName.Length == 0 && FirstName.Length == 0)
				{
					rString = "All Members";
				}
				else
				{
					rString = LastName + "," + FirstName + " (" + CardNumber + ")";
				}
				return rString;
			}
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			// The combo box keeps its default DropDown style, so typed text can leave no item
			// selected.
			if (cbxChooseMember.SelectedItem == null)
			{
				MessageBox.Show("Please Choose A Member From The List");
				return;
			}
			MemberInfo MemberInfo = (MemberInfo)cbxChooseMember.SelectedItem;
			_SelectedMemberID = MemberInfo.MemberID;
			_SelectedMemberName = MemberInfo.ToString();
			_SelectedStartDate = dtpStartDate.Value;
			_SelectedEndDate = dtpEndDate.Value;

			// Equal dates pass. An earlier end keeps the dialog open with DialogResult unset,
			// although the fields already hold the rejected values.
			if (_SelectedEndDate < _SelectedStartDate)
			{
				MessageBox.Show("End Date Must Be Greater Than Start Date");
			}
			else
				this.DialogResult = DialogResult.OK;
		}

		private void dtpStartDate_ValueChanged(object sender, System.EventArgs e)
		{
			_SelectedStartDate = dtpStartDate.Value;
		}
	}
}
