/*
 * Shows a dialog that lists an ALL entry and then every Prospects row as "LastName, FirstName",
 * and exposes the chosen ProspectID as a string through the static SelectedGuestID. Because the
 * field is static, all instances share it: each new form resets it to "0", and the value stays
 * readable after the form is closed. Continue closes the dialog with OK and copies the selected
 * ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ObdaVel
{
	/// <summary>
	/// Summary description for frmChooseGuest.
	/// </summary>
	public class frmChooseGuest : System.Windows.Forms.Form
	{

		struct Guest
		{
			public string guestID;
			public string firstName;
			public string lastName;
			public override string ToString()
			{
				return lastName +", "+ firstName;
			}
		}
		
		/// <summary>
		/// Static, so it outlives the form and is shared with every other instance.
		/// </summary>
		private static string _SelectedGuestID;
		public static string SelectedGuestID
		{
			get{return _SelectedGuestID;}
		}


		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.ComboBox cbxChooseGuest;
		private System.Windows.Forms.Label lblChooseGuest;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmChooseGuest()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			PopulateGuestComboBox();
			// Set after the combo box is filled; selecting index 0 does not touch this field, so
			// the reset holds until Continue is clicked.
			_SelectedGuestID = "0";
		}

		private void PopulateGuestComboBox()
		{
			Guest tempGuest;
			// Displays as "ALL, GUEST" through ToString; its ID "0" means no single guest is
			// chosen.
			tempGuest.guestID = "0";
			tempGuest.firstName = "GUEST";
			tempGuest.lastName = "ALL";
			cbxChooseGuest.Items.Add(tempGuest);

			DataSet _GuestDS = CSDatabase.GetDataSet("guest", "Select * From Prospects");
			if(_GuestDS != null && _GuestDS.Tables[0].Rows.Count > 0)
			{
				for(int i = 0; i < _GuestDS.Tables[0].Rows.Count; i++)
				{
					// IDs are kept as text from ToString, so no cast on the column value is needed
					// here.
					tempGuest.guestID = _GuestDS.Tables[0].Rows[i]["ProspectID"].ToString();
					tempGuest.firstName = _GuestDS.Tables[0].Rows[i]["FirstName"].ToString();
					tempGuest.lastName = _GuestDS.Tables[0].Rows[i]["LastName"].ToString();
					cbxChooseGuest.Items.Add(tempGuest);
				}
			}
			cbxChooseGuest.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseGuest));
            this.btnContinue = new System.Windows.Forms.Button();
            this.cbxChooseGuest = new System.Windows.Forms.ComboBox();
            this.lblChooseGuest = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(138, 128);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(120, 28);
            this.btnContinue.TabIndex = 9;
            this.btnContinue.Text = "Continue";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // cbxChooseGuest
            // 
            this.cbxChooseGuest.Location = new System.Drawing.Point(73, 70);
            this.cbxChooseGuest.Name = "cbxChooseGuest";
            this.cbxChooseGuest.Size = new System.Drawing.Size(271, 24);
            this.cbxChooseGuest.TabIndex = 8;
            // 
            // lblChooseGuest
            // 
            this.lblChooseGuest.Location = new System.Drawing.Point(123, 44);
            this.lblChooseGuest.Name = "lblChooseGuest";
            this.lblChooseGuest.Size = new System.Drawing.Size(167, 21);
            this.lblChooseGuest.TabIndex = 7;
            this.lblChooseGuest.Text = "Choose a Guest";
            this.lblChooseGuest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmChooseGuest
            // 
            this.ClientSize = new System.Drawing.Size(411, 187);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.cbxChooseGuest);
            this.Controls.Add(this.lblChooseGuest);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChooseGuest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Guest";
            this.ResumeLayout(false);
        }
		#endregion

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			// The cast needs an item selected; with none selected the current ID is kept.
			if(cbxChooseGuest.SelectedItem != null)
				_SelectedGuestID = ((Guest)cbxChooseGuest.SelectedItem).guestID;
		}
	}
}
