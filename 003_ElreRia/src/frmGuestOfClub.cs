/*
 * Modal choice dialog: the constructor labels or disables the member button from the ID it is
 * given. Each choice button sets one flag and closes with OK, and Cancel closes with neither flag
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Asks whom an arriving guest belongs to: the member on the check-in screen or the club.
	/// MemberID is that member for a member's guest and 0 for a guest of the club.
	/// </summary>
	public class frmGuestOfClub : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblQuestion;
		private CSButton btnGuestOfMember;
		private CSButton btnGuestOfClub;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _MemberID;
		private bool _GuestOfMember = false;
		private bool _GuestOfClub = false;

		public bool GuestOfMember { get { return _GuestOfMember; } }
		public bool GuestOfClub { get { return _GuestOfClub; } }
		public int MemberID { get { return _MemberID; } }

		public frmGuestOfClub(int memberID)
		{
			InitializeComponent();
			_MemberID = memberID;
			// A member button is offered only for a real member. An ID of 0 or below, or the
			// walk-in ID, leaves it disabled, so only the club choice or Cancel remain.
			if (memberID > 0 && memberID != CSGlobals.WalkinMemberID)
				btnGuestOfMember.Text = "Guest of " + CSUtilities.GetMembersName(memberID);
			else
				btnGuestOfMember.Enabled = false;
			btnGuestOfClub.Text = "Guest of " + CSGlobals.ClubName;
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
			this.lblQuestion = new System.Windows.Forms.Label();
			this.btnGuestOfMember = new CSButton();
			this.btnGuestOfClub = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblQuestion.Location = new System.Drawing.Point(16, 16);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(368, 28);
			this.lblQuestion.TabIndex = 0;
			this.lblQuestion.Text = "Whose guest is this?";
			this.lblQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnGuestOfMember
			// 
			this.btnGuestOfMember.Location = new System.Drawing.Point(40, 56);
			this.btnGuestOfMember.Name = "btnGuestOfMember";
			this.btnGuestOfMember.Size = new System.Drawing.Size(320, 46);
			this.btnGuestOfMember.TabIndex = 1;
			this.btnGuestOfMember.Text = "Guest of Member";
			this.btnGuestOfMember.Click += new System.EventHandler(this.btnGuestOfMember_Click);
			// 
			// btnGuestOfClub
			// 
			this.btnGuestOfClub.Location = new System.Drawing.Point(40, 112);
			this.btnGuestOfClub.Name = "btnGuestOfClub";
			this.btnGuestOfClub.Size = new System.Drawing.Size(320, 46);
			this.btnGuestOfClub.TabIndex = 2;
			this.btnGuestOfClub.Text = "Guest of the Club";
			this.btnGuestOfClub.Click += new System.EventHandler(this.btnGuestOfClub_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(137, 172);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGuestOfClub
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 232);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnGuestOfClub);
			this.Controls.Add(this.btnGuestOfMember);
			this.Controls.Add(this.lblQuestion);
			this.Name = "frmGuestOfClub";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Guest Check In";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnGuestOfMember_Click(object sender, System.EventArgs e)
		{
			_GuestOfMember = true;
			// Setting DialogResult closes the modal dialog; the flag is set first so the caller
			// sees it as soon as ShowDialog returns.
			this.DialogResult = DialogResult.OK;
		}

		private void btnGuestOfClub_Click(object sender, System.EventArgs e)
		{
			_GuestOfClub = true;
			// Clearing the ID here is what makes MemberID read 0 after a club choice; a member
			// choice keeps the ID passed to the constructor.
			_MemberID = 0;
			this.DialogResult = DialogResult.OK;
		}
	}
}
