/*
 * Quick-add dialog that proposes the next free "REF" card number when built. On Save it checks the
 * three fields, rejects a card number already in Members, inserts a Members row, reads back its
 * MemberID by card number, then inserts a MemberDetails row of placeholder values. The caller
 * reads FirstName, LastName, CardNumber and MemberID after a DialogResult of OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ElreRia
{
	public class frmAddMember : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblCardNumber;
		private System.Windows.Forms.TextBox txtCardNumber;
		private CSButton btnSave;
		private CSButton btnCancel;
        /// <summary>
        /// These backing fields keep their constructor defaults until Save passes validation, and
        /// MemberID stays 0 if the read-back finds no row.
        /// </summary>
        private string _FirstName;
		private string _LastName;
		private int _MemberID;
        private string _CardNumber;

        public string FirstName { get { return _FirstName; } }
		public string LastName { get { return _LastName; } }
		public int MemberID { get { return _MemberID; } }
        public string CardNumber { get { return _CardNumber; } }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAddMember()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
            _FirstName = "";
			_LastName = "";
            _CardNumber = "";
			_MemberID = 0;
			// Must follow InitializeComponent because it writes to txtCardNumber.
			GetNextReferralNumber();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblCardNumber = new System.Windows.Forms.Label();
			this.txtCardNumber = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(29, 18);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(153, 19);
			this.lblFirstName.TabIndex = 0;
			this.lblFirstName.Text = "First Name";
			this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(192, 18);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(163, 20);
			this.txtFirstName.TabIndex = 1;
			// 
			// lblLastName
			// 
			this.lblLastName.Location = new System.Drawing.Point(29, 55);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Size = new System.Drawing.Size(153, 28);
			this.lblLastName.TabIndex = 2;
			this.lblLastName.Text = "Last Name";
			this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(192, 55);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(163, 20);
			this.txtLastName.TabIndex = 3;
			// 
			// lblCardNumber
			// 
			this.lblCardNumber.Location = new System.Drawing.Point(19, 92);
			this.lblCardNumber.Name = "lblCardNumber";
			this.lblCardNumber.Size = new System.Drawing.Size(163, 28);
			this.lblCardNumber.TabIndex = 4;
			this.lblCardNumber.Text = "Card Number";
			this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCardNumber
			// 
			this.txtCardNumber.Location = new System.Drawing.Point(192, 92);
			this.txtCardNumber.Name = "txtCardNumber";
			this.txtCardNumber.Size = new System.Drawing.Size(163, 20);
			this.txtCardNumber.TabIndex = 5;
			// 
			// btnSave
			// 
            this.btnSave.Location = new System.Drawing.Point(48, 148);
			this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(125, 46);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save && Exit";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(230, 148);
			this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 46);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// frmAddMember
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(441, 239);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtCardNumber);
			this.Controls.Add(this.lblCardNumber);
			this.Controls.Add(this.txtLastName);
			this.Controls.Add(this.lblLastName);
			this.Controls.Add(this.txtFirstName);
			this.Controls.Add(this.lblFirstName);
			this.Name = "frmAddMember";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Quick Add";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Takes the top REF card number, strips the prefix, increments it and checks for an
		/// existing row, repeating until a free number is found; e.g. top "REF205" gives "REF206",
		/// and if that exists the next pass tries "REF207".
		/// </summary>
		private void GetNextReferralNumber()
		{
			string sql = "Select CardNumber From Members " +
				"WHERE CardNumber LIKE 'REF%' ORDER BY CardNumber DESC";
			System.Data.DataSet dsCard = CSUtilities.GetDataSet("ref card number",sql);
			if (dsCard != null && dsCard.Tables[0].Rows.Count>0)
			{
				// get the next memberNumber id
				string nextcardnumber = dsCard.Tables[0].Rows[0][0].ToString();
				// Despite its name, this flag turns true once a free number is found, which ends
				// the loop.
				bool dupexists = false;
				while (!dupexists)
				{
					// LIKE 'REF%' guarantees the three-character prefix, so the substring is
					// always valid.
					string RefNum = nextcardnumber.Substring(3,nextcardnumber.Length-3);
					int iRefNum;
					// A non-numeric suffix ends the search and leaves the card number box
					// unchanged.
					if (!int.TryParse(RefNum, out iRefNum))
						break;
					iRefNum++;
					nextcardnumber = "REF" + iRefNum.ToString();
					// make sure there is no duplicate
					sql = "Select CardNumber From Members WHERE CardNumber = '";
					sql += nextcardnumber;
					sql += "'";
					dsCard = CSUtilities.GetDataSet("dup ref number",sql);
					// A null result counts as no duplicate, so the number is accepted.
					if (dsCard == null || dsCard.Tables[0].Rows.Count<1)
					{
						txtCardNumber.Text = nextcardnumber;
						dupexists = true;
	
					}
				}
			}
			else
			{
				// No REF numbers at all, so numbering starts at REF101.
				txtCardNumber.Text = "REF101";
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this._FirstName = txtFirstName.Text;
			this._LastName = txtLastName.Text;
			this._CardNumber = txtCardNumber.Text;
			// Checks run in order, and the first failure shows its message and leaves the dialog
			// open for correction.
			if (this._FirstName == null || this._FirstName.Length<1)
			{
				MessageBox.Show("You must enter a first name");
			}
			else if (this._LastName == null || this._LastName.Length<1)
			{
				MessageBox.Show("You must enter a last name");
			}
			else if (this._CardNumber == null || this._CardNumber.Length<1)
			{
				MessageBox.Show("You must enter a card number");
			}
			else
			{
				System.Data.DataSet dsDup = CSUtilities.GetDataSet("dup card number",
					"Select MemberID from Members WHERE CardNumber = ?", this._CardNumber);
				if (dsDup != null && dsDup.Tables[0].Rows.Count>0)
				{
					MessageBox.Show("That card number is already in use");
					return;
				}
				System.Text.StringBuilder sql = new System.Text.StringBuilder();
                // After Middle ' ' and the club's ID, the six trailing values fill CheckInStatus
                // through Deleted, with Prospect set to 1.
                sql.Append("INSERT INTO Members (FirstName,LastName,Middle,CardNumber,ClubID,CheckInStatus,");
                sql.Append("HasMessage,LastVisit,PrimaryMembership,Prospect,Deleted) VALUES('");
                // Doubling single quotes keeps names such as O'Brien inside the SQL literal as
                // O''Brien.
                sql.Append(this._FirstName.Replace("'", "''"));
                sql.Append("','");
                sql.Append(this._LastName.Replace("'", "''"));
                sql.Append("',' ','");
                sql.Append(this._CardNumber.Replace("'", "''"));
                sql.Append("',");
                sql.Append(CSGlobals.ClubID.ToString());
                sql.Append(",0,0,0,0,1,0)");
				CSUtilities.IssueNonQuery(sql.ToString());
				sql.Remove(0,sql.Length);
                // The card number was confirmed unused above, so this lookup finds the row just
                // inserted.
                sql.Append("Select MemberID from Members WHERE CardNumber = '");
				sql.Append(this._CardNumber.Replace("'", "''"));
				sql.Append("'");
				System.Data.DataSet dsRef = CSUtilities.GetDataSet("this referral id",sql.ToString());
				if (dsRef != null && dsRef.Tables[0].Rows.Count>0)
				{
                    this._MemberID = (int)dsRef.Tables[0].Rows[0][0];
					sql.Remove(0,sql.Length);
					// The new member is their own responsible member, with placeholder address
					// text, the club's state, and DOB and DateJoined both set to now.
					sql.Append("INSERT INTO MemberDetails (MemberID,ResponsibleMemberID,Address1,Address2,City,State,Zip,ZipPlusFour,Male,");
					sql.Append("DOB,Email,SSN,HomePhone,CellPhone,FaxNumber,WorkPhone,WorkExtension,LockerNumber,LockerExpires,DateJoined,");
					sql.Append("ReferredByMemberID,ReferredByCampaign,IdentificationType,IdentificationID,MemberTypeID,BillingDOM,CreditLimit,InvoiceDelivery,ReferredByEmployeeID) VALUES(");
					sql.Append(this._MemberID);
					sql.Append(",");
					sql.Append(this._MemberID);
					sql.Append(",'address1',' ','city','");
					sql.Append(CSGlobals.ClubState);
					sql.Append("','12345','',0,");
					sql.Append(CSUtilities.GetDate(DateTime.Now));
					sql.Append(",' ',' ',' ',' ',' ',' ',' ',0,0,");
					sql.Append(CSUtilities.GetDate(DateTime.Now));
					sql.Append(",0,0,0,'NONE',0,1,0,'P',0)");
					CSUtilities.IssueNonQuery(sql.ToString());
				}						
				// OK is set even when the read-back failed and no MemberDetails row was written.
				this.DialogResult = DialogResult.OK;
				// The form is hidden rather than disposed, so the caller can still read the
				// properties.
				this.Hide();
			}
		}
	}
}
