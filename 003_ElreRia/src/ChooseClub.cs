/*
 * Shows a list of clubs read from the ClubInformation table, headed by an "All Clubs" entry with
 * ID 0, and exposes the chosen ID through ClubID once Continue is clicked. The constructor builds
 * the controls before PopulateClubs fills the combo box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lets the user pick a club for a report.
	/// </summary>
	public class ChooseClub : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays 0 until Continue is clicked, so 0 means either "All Clubs" or that no choice was
		/// made.
		/// </summary>
		private int _ClubID;
		public int ClubID {get{return _ClubID;}}

		/// <summary>
		/// The combo box shows each item through ToString, so only the name is displayed while the
		/// ID is carried along with it.
		/// </summary>
		private struct Clubs
		{
			public int clubID;
			public string clubName;

			public override string ToString()
			{
				return clubName;
			}
		}

		private System.Windows.Forms.ComboBox cbxClubNames;
		private System.Windows.Forms.Label lblSelectClub;
		private System.Windows.Forms.Button btnContinue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ChooseClub()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			PopulateClubs();

		}

		private void PopulateClubs()
		{
			Clubs myTmpClub = new Clubs();
			myTmpClub.clubID = 0;
			myTmpClub.clubName = "All Clubs";

			cbxClubNames.Items.Add(myTmpClub);

			System.Data.DataSet myDS = CSUtilities.GetDataSet("club names", "Select * from ClubInformation");
			if(myDS != null && myDS.Tables[0].Rows.Count > 0)
			{
				// Adds at most CSGlobals.HowManyClubs rows; with 3 rows and a limit of 5, the
				// break stops the loop after three.
				for(int i=0; i<CSGlobals.HowManyClubs; i++)
				{
					if(i >= myDS.Tables[0].Rows.Count)
						break;

					myTmpClub = new Clubs();
					// The unboxing cast needs the column to hold an int, otherwise it throws.
					myTmpClub.clubID = (int)myDS.Tables[0].Rows[i]["ClubID"];
					myTmpClub.clubName = myDS.Tables[0].Rows[i]["Name"].ToString();

					cbxClubNames.Items.Add(myTmpClub);
					
				}
			}
			// Preselects "All Clubs", which is present even when the query returned nothing.
			cbxClubNames.SelectedIndex = 0;
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			if(cbxClubNames.SelectedItem != null)
			{
				Clubs myTemp = (Clubs)cbxClubNames.SelectedItem;
				_ClubID = myTemp.clubID;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseClub));
            this.cbxClubNames = new System.Windows.Forms.ComboBox();
            this.lblSelectClub = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbxClubNames
            // 
            this.cbxClubNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxClubNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxClubNames.FormattingEnabled = true;
            this.cbxClubNames.Location = new System.Drawing.Point(13, 67);
            this.cbxClubNames.Name = "cbxClubNames";
            this.cbxClubNames.Size = new System.Drawing.Size(397, 28);
            this.cbxClubNames.TabIndex = 0;
            // 
            // lblSelectClub
            // 
            this.lblSelectClub.AutoSize = true;
            this.lblSelectClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectClub.Location = new System.Drawing.Point(90, 27);
            this.lblSelectClub.Name = "lblSelectClub";
            this.lblSelectClub.Size = new System.Drawing.Size(246, 20);
            this.lblSelectClub.TabIndex = 1;
            this.lblSelectClub.Text = "Select a Club For This Report";
            this.lblSelectClub.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(124, 149);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(179, 38);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // ChooseClub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 205);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lblSelectClub);
            this.Controls.Add(this.cbxClubNames);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChooseClub";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Club";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
	}
}
