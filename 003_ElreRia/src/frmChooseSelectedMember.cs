/*
 * Runs a modal dialog that hands the caller a member choice through MemberID and five
 * delivery-method flags. The constructor stores the given ID and then labels the first button with
 * that member's name, read from the Members table. Every button except Cancel has OK as its
 * designer DialogResult, so a click closes the form with OK unless its handler resets DialogResult
 * to None. The chosen button decides the ID: the one passed in, a member picked in the search
 * dialog, 0 for apply-for-all or a delivery filter, and -1 for cancel. The delivery flags change
 * only when the delivery-method dialog returns anything but Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmChooseSelectedMember.
	/// </summary>
	public class frmChooseSelectedMember : System.Windows.Forms.Form
	{
		/// <summary>
		/// The value the caller gets back. It is the constructor's ID, the searched member's ID, 0
		/// after apply-for-all or a delivery filter, or -1 after cancel.
		/// </summary>
		private int _MemberID;
		private CSButton btnSelectedMember;
		private CSButton btnSearch;
		private CSButton btnApplyForAllMembers;
		private CSButton btnCancel;
		private CSButton btnDeliveryMethod;

		public int MemberID
		{
			get{return _MemberID;}
		}

        public bool DeliveryCreditCard
        {
            get { return _DeliveryCreditCard; }
        }

        public bool DeliveryEMail
        {
            get { return _DeliveryEMail; }
        }

        public bool DeliveryPostal
        {
            get { return _DeliveryPostal; }
        }

        public bool DeliveryPayInPerson
        {
            get { return _DeliveryPayInPerson; }
        }

        public bool DeliveryCheckingSavings
        {
            get { return _DeliveryCheckingSavings; }
        }

        /// <summary>
        /// Copied from the delivery-method dialog. They stay false until that dialog returns a
        /// result other than Cancel.
        /// </summary>
        private bool _DeliveryCreditCard = false;
        private bool _DeliveryEMail = false;
        private bool _DeliveryPostal = false;
        private bool _DeliveryPayInPerson = false;
        private bool _DeliveryCheckingSavings = false;

		private System.ComponentModel.IContainer components = null;

		public frmChooseSelectedMember(int memberID)
		{
			InitializeComponent();
			// The ID must be stored before SetMembersName runs, because that method builds its
			// query from it.
			_MemberID = memberID;

            _DeliveryCreditCard = false;
            _DeliveryEMail = false;
            _DeliveryPostal = false;
            _DeliveryPayInPerson = false;
            _DeliveryCheckingSavings = false;

			SetMembersName();
		}


		private void btnSelectedMember_Click(object sender, System.EventArgs e)
		{		
			
		}

		/// <summary>
		/// Reads the Members row for _MemberID and sets the first button to "Select " plus first
		/// and last name. When there is no DataSet or no row, the button says "Member not found"
		/// and is disabled, so that ID can't be returned through it.
		/// </summary>
		private void SetMembersName()
		{
			string query = "Select * from Members Where MemberID = ";
			query += _MemberID.ToString();
			
				DataSet myDS = CSUtilities.GetDataSet("members name", query);
				if (myDS != null && myDS.Tables[0].Rows.Count > 0)
				{
					btnSelectedMember.Text = "Select " + myDS.Tables[0].Rows[0]["FirstName"].ToString() 
						+ " " + myDS.Tables[0].Rows[0]["LastName"].ToString();

				} 
				else
				{
					btnSelectedMember.Text = "Member not found";
					btnSelectedMember.Enabled = false;
				}
			
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			frmSearchDialog dialog = new frmSearchDialog();
			// The search dialog is shown modally, with this form as its owner.
			DialogResult result = dialog.ShowDialog(this);
			// If the search is cancelled, _MemberID keeps its earlier value and the form stays
			// open so the user can choose again.
			if (result == DialogResult.OK)
			{
				_MemberID = dialog.MemberID;
			}
			else
			{
				this.DialogResult = DialogResult.None;
			}
		}

		private void btnApplyForAllMembers_Click(object sender, System.EventArgs e)
		{
			// 0 marks apply-for-all. The button's designer DialogResult of OK then closes the
			// form.
			_MemberID = 0;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// -1 marks cancel. The button's designer DialogResult is Cancel, so the form closes
			// with that result.
			_MemberID = -1;
		}

        private void btnDeliveryMethod_Click(object sender, System.EventArgs e)
        {
            frmSelectDeliveryMethod selDlg = new frmSelectDeliveryMethod();

            DialogResult result = selDlg.ShowDialog();
            // Any result other than Cancel, not only OK, counts as accepting the filter.
            if (result != DialogResult.Cancel)
            {
                _DeliveryCreditCard = selDlg.DeliveryCreditCard;
                _DeliveryEMail = selDlg.DeliveryEMail;
                _DeliveryPostal = selDlg.DeliveryPostal;
                _DeliveryPayInPerson = selDlg.DeliveryPayInPerson;
                _DeliveryCheckingSavings = selDlg.DeliveryCheckingSavings;
                // A filter also sets the ID to 0, the same value as apply-for-all. Only the flags
                // tell the two choices apart.
                _MemberID = 0;
            }
            else
            {
                // On cancel the flags are cleared, _MemberID is left as it was and the form stays open.
                this.DialogResult = DialogResult.None;
                _DeliveryCreditCard = false;
                _DeliveryEMail = false;
                _DeliveryPostal = false;
                _DeliveryPayInPerson = false;
                _DeliveryCheckingSavings = false;
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseSelectedMember));
            this.btnSelectedMember = new ElreRia.CSButton();
            this.btnSearch = new ElreRia.CSButton();
            this.btnApplyForAllMembers = new ElreRia.CSButton();
            this.btnCancel = new ElreRia.CSButton();
            this.btnDeliveryMethod = new ElreRia.CSButton();
            this.SuspendLayout();
            this.btnSelectedMember.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectedMember.Location = new System.Drawing.Point(7, 10);
            this.btnSelectedMember.Name = "btnSelectedMember";
            this.btnSelectedMember.Size = new System.Drawing.Size(314, 63);
            this.btnSelectedMember.TabIndex = 0;
            this.btnSelectedMember.Text = "Choose Selected Member";
            this.btnSelectedMember.UseVisualStyleBackColor = true;
            this.btnSelectedMember.Click += new System.EventHandler(this.btnSelectedMember_Click);
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSearch.Location = new System.Drawing.Point(7, 91);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(314, 63);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Search For A Member";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnApplyForAllMembers.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApplyForAllMembers.Location = new System.Drawing.Point(7, 169);
            this.btnApplyForAllMembers.Name = "btnApplyForAllMembers";
            this.btnApplyForAllMembers.Size = new System.Drawing.Size(314, 63);
            this.btnApplyForAllMembers.TabIndex = 2;
            this.btnApplyForAllMembers.Text = "Apply For All Members";
            this.btnApplyForAllMembers.UseVisualStyleBackColor = true;
            this.btnApplyForAllMembers.Click += new System.EventHandler(this.btnApplyForAllMembers_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(7, 324);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(314, 63);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnDeliveryMethod.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDeliveryMethod.Location = new System.Drawing.Point(6, 246);
            this.btnDeliveryMethod.Name = "btnDeliveryMethod";
            this.btnDeliveryMethod.Size = new System.Drawing.Size(314, 63);
            this.btnDeliveryMethod.TabIndex = 3;
            this.btnDeliveryMethod.Text = "Filter by Delivery Method";
            this.btnDeliveryMethod.UseVisualStyleBackColor = true;
            this.btnDeliveryMethod.Click += new System.EventHandler(this.btnDeliveryMethod_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 404);
            this.ControlBox = false;
            this.Controls.Add(this.btnDeliveryMethod);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApplyForAllMembers);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnSelectedMember);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmChooseSelectedMember";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Invoices";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
