/*
 * Edits the extra-member pricing for one membership plan, stored in a single
 * MembershipPlanAdditionalCost row. A plan has either one flat cost for unlimited additions or up
 * to three member-count ranges, each with its own cost. The caller sets PlanID and then calls
 * PopulateControls, which loads the row and sets _IsAdding by whether a row exists. On Save, the
 * inputs are validated and an INSERT or UPDATE is built by string concatenation and run through
 * CSUtilities.IssueNonQuery, then the form returns OK and disposes itself. The checkbox handler
 * zeroes or resets the range fields, and each cost box is reformatted when it loses focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace ElreRia
{
	public class frmFamilyMemberPlan : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox gbxAdditionalMembers;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblHowManyAdditionsAllowed;
		private System.Windows.Forms.Label lblToOne;
		private System.Windows.Forms.Label lblCostPerAddition;
		private System.Windows.Forms.TextBox txtCostPerAdditionUnlimited;
		private System.Windows.Forms.TextBox txtCostPerAdditionOne;
		private System.Windows.Forms.TextBox txtCostPerAdditionTwo;
		private System.Windows.Forms.TextBox txtCostPerAdditionThree;
		private System.Windows.Forms.TextBox txtFromOne;
		private System.Windows.Forms.TextBox txtToOne;
		private System.Windows.Forms.TextBox txtFromTwo;
		private System.Windows.Forms.TextBox txtToTwo;
		private System.Windows.Forms.TextBox txtFromThree;
		private System.Windows.Forms.TextBox txtToThree;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.Windows.Forms.CheckBox cbxUnlimitedAdditions;
		/// <summary>
		/// Written only through the PlanID property. It must be set before PopulateControls and
		/// Save, because both the lookup and the write use it through PlanIDForQuery.
		/// </summary>
		private string _PlanID;
		/// <summary>
		/// Chooses INSERT (true) or UPDATE (false) on save. Only PopulateControls sets it, so if
		/// that method is never called, Save builds an UPDATE.
		/// </summary>
		private bool _IsAdding = false;

		/// <summary>
		/// Write-only property; the form never exposes the id it was given.
		/// </summary>
		public string PlanID
		{
			set{_PlanID = value;}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFamilyMemberPlan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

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

	
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFamilyMemberPlan));
			gbxAdditionalMembers = new System.Windows.Forms.GroupBox();
			txtToThree = new System.Windows.Forms.TextBox();
			txtFromThree = new System.Windows.Forms.TextBox();
			txtToTwo = new System.Windows.Forms.TextBox();
			txtFromTwo = new System.Windows.Forms.TextBox();
			txtToOne = new System.Windows.Forms.TextBox();
			txtFromOne = new System.Windows.Forms.TextBox();
			txtCostPerAdditionThree = new System.Windows.Forms.TextBox();
			txtCostPerAdditionTwo = new System.Windows.Forms.TextBox();
			txtCostPerAdditionOne = new System.Windows.Forms.TextBox();
			txtCostPerAdditionUnlimited = new System.Windows.Forms.TextBox();
			lblCostPerAddition = new System.Windows.Forms.Label();
			lblToOne = new System.Windows.Forms.Label();
			lblHowManyAdditionsAllowed = new System.Windows.Forms.Label();
			cbxUnlimitedAdditions = new System.Windows.Forms.CheckBox();
			lblFrom = new System.Windows.Forms.Label();
			btnSave = new ElreRia.CSButton();
			btnCancel = new ElreRia.CSButton();
			gbxAdditionalMembers.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxAdditionalMembers
			// 
			gbxAdditionalMembers.Controls.Add(txtToThree);
			gbxAdditionalMembers.Controls.Add(txtFromThree);
			gbxAdditionalMembers.Controls.Add(txtToTwo);
			gbxAdditionalMembers.Controls.Add(txtFromTwo);
			gbxAdditionalMembers.Controls.Add(txtToOne);
			gbxAdditionalMembers.Controls.Add(txtFromOne);
			gbxAdditionalMembers.Controls.Add(txtCostPerAdditionThree);
			gbxAdditionalMembers.Controls.Add(txtCostPerAdditionTwo);
			gbxAdditionalMembers.Controls.Add(txtCostPerAdditionOne);
			gbxAdditionalMembers.Controls.Add(txtCostPerAdditionUnlimited);
			gbxAdditionalMembers.Controls.Add(lblCostPerAddition);
			gbxAdditionalMembers.Controls.Add(lblToOne);
			gbxAdditionalMembers.Controls.Add(lblHowManyAdditionsAllowed);
			gbxAdditionalMembers.Controls.Add(cbxUnlimitedAdditions);
			gbxAdditionalMembers.Controls.Add(lblFrom);
			gbxAdditionalMembers.Location = new System.Drawing.Point(64, 48);
			gbxAdditionalMembers.Name = "gbxAdditionalMembers";
			gbxAdditionalMembers.Size = new System.Drawing.Size(504, 304);
			gbxAdditionalMembers.TabIndex = 0;
			gbxAdditionalMembers.TabStop = false;
			gbxAdditionalMembers.Text = "Additional Members to This Plan";
			// 
			// txtToThree
			// 
			txtToThree.Location = new System.Drawing.Point(168, 208);
			txtToThree.Name = "txtToThree";
			txtToThree.Size = new System.Drawing.Size(88, 20);
			txtToThree.TabIndex = 7;
			// 
			// txtFromThree
			// 
			txtFromThree.Location = new System.Drawing.Point(48, 208);
			txtFromThree.Name = "txtFromThree";
			txtFromThree.Size = new System.Drawing.Size(88, 20);
			txtFromThree.TabIndex = 6;
			// 
			// txtToTwo
			// 
			txtToTwo.Location = new System.Drawing.Point(168, 168);
			txtToTwo.Name = "txtToTwo";
			txtToTwo.Size = new System.Drawing.Size(88, 20);
			txtToTwo.TabIndex = 4;
			// 
			// txtFromTwo
			// 
			txtFromTwo.Location = new System.Drawing.Point(48, 168);
			txtFromTwo.Name = "txtFromTwo";
			txtFromTwo.Size = new System.Drawing.Size(88, 20);
			txtFromTwo.TabIndex = 3;
			// 
			// txtToOne
			// 
			txtToOne.Location = new System.Drawing.Point(168, 128);
			txtToOne.Name = "txtToOne";
			txtToOne.Size = new System.Drawing.Size(88, 20);
			txtToOne.TabIndex = 1;
			// 
			// txtFromOne
			// 
			txtFromOne.Location = new System.Drawing.Point(48, 128);
			txtFromOne.Name = "txtFromOne";
			txtFromOne.Size = new System.Drawing.Size(88, 20);
			txtFromOne.TabIndex = 0;
			// 
			// txtCostPerAdditionThree
			// 
			txtCostPerAdditionThree.Location = new System.Drawing.Point(304, 208);
			txtCostPerAdditionThree.Name = "txtCostPerAdditionThree";
			txtCostPerAdditionThree.Size = new System.Drawing.Size(96, 20);
			txtCostPerAdditionThree.TabIndex = 8;
			txtCostPerAdditionThree.LostFocus += new System.EventHandler(this.txtCost_LostFocus);

			// 
			// txtCostPerAdditionTwo
			// 
			txtCostPerAdditionTwo.Location = new System.Drawing.Point(304, 168);
			txtCostPerAdditionTwo.Name = "txtCostPerAdditionTwo";
			txtCostPerAdditionTwo.Size = new System.Drawing.Size(96, 20);
			txtCostPerAdditionTwo.TabIndex = 5;
			txtCostPerAdditionTwo.LostFocus += new System.EventHandler(this.txtCost_LostFocus);
			// 
			// txtCostPerAdditionOne
			// 
			txtCostPerAdditionOne.Location = new System.Drawing.Point(304, 128);
			txtCostPerAdditionOne.Name = "txtCostPerAdditionOne";
			txtCostPerAdditionOne.Size = new System.Drawing.Size(96, 20);
			txtCostPerAdditionOne.TabIndex = 2;
			txtCostPerAdditionOne.LostFocus += new System.EventHandler(this.txtCost_LostFocus);
			// 
			// txtCostPerAdditionUnlimited
			// 
			txtCostPerAdditionUnlimited.Location = new System.Drawing.Point(304, 248);
			txtCostPerAdditionUnlimited.Name = "txtCostPerAdditionUnlimited";
			txtCostPerAdditionUnlimited.Size = new System.Drawing.Size(96, 20);
			txtCostPerAdditionUnlimited.TabIndex = 10;
			txtCostPerAdditionUnlimited.LostFocus += new System.EventHandler(this.txtCost_LostFocus);
			// 
			// lblCostPerAddition
			// 
			lblCostPerAddition.Location = new System.Drawing.Point(296, 88);
			lblCostPerAddition.Name = "lblCostPerAddition";
			lblCostPerAddition.Size = new System.Drawing.Size(128, 24);
			lblCostPerAddition.TabIndex = 6;
			lblCostPerAddition.Text = "Cost Per Addition";
			// 
			// lblToOne
			// 
			lblToOne.Location = new System.Drawing.Point(168, 88);
			lblToOne.Name = "lblToOne";
			lblToOne.Size = new System.Drawing.Size(88, 32);
			lblToOne.TabIndex = 4;
			lblToOne.Text = "To # of members";
			// 
			// lblHowManyAdditionsAllowed
			// 
			lblHowManyAdditionsAllowed.Location = new System.Drawing.Point(48, 48);
			lblHowManyAdditionsAllowed.Name = "lblHowManyAdditionsAllowed";
			lblHowManyAdditionsAllowed.Size = new System.Drawing.Size(216, 24);
			lblHowManyAdditionsAllowed.TabIndex = 3;
			lblHowManyAdditionsAllowed.Text = "How many additions are allowed?";
			// 
			// cbxUnlimitedAdditions
			// 
			cbxUnlimitedAdditions.Location = new System.Drawing.Point(48, 248);
			cbxUnlimitedAdditions.Name = "cbxUnlimitedAdditions";
			cbxUnlimitedAdditions.Size = new System.Drawing.Size(208, 24);
			cbxUnlimitedAdditions.TabIndex = 9;
			cbxUnlimitedAdditions.Text = "Unlimited Additions Allowed";
			cbxUnlimitedAdditions.CheckedChanged += new System.EventHandler(this.cbxUnlimitedAdditions_CheckedChanged);
			// 
			// lblFrom
			// 
			lblFrom.Location = new System.Drawing.Point(48, 88);
			lblFrom.Name = "lblFrom";
			lblFrom.Size = new System.Drawing.Size(96, 32);
			lblFrom.TabIndex = 0;
			lblFrom.Text = "From # of members";
			// 
			// btnSave
			// 
			btnSave.Location = new System.Drawing.Point(100, 384);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(200, 40);
			btnSave.TabIndex = 0;
			btnSave.Text = "Save && Exit";
			btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(332, 384);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(200, 40);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Cancel";
			// 
			// frmFamilyMemberPlan
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(632, 464);
			ControlBox = false;
			Controls.Add(btnCancel);
			Controls.Add(btnSave);
			Controls.Add(gbxAdditionalMembers);
			Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			Name = "frmFamilyMemberPlan";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Add / Edit Family Member Plan";
			gbxAdditionalMembers.ResumeLayout(false);
			gbxAdditionalMembers.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//Plan id as a plain number so nothing else ends up in the SQL text
		private string PlanIDForQuery()
		{
			// The id is parsed to an int and rewritten, so "42" goes into the SQL as "42", while
			// "42; x" or an empty string becomes the literal NULL.
			int planId;
			if (int.TryParse(_PlanID, out planId))
				return planId.ToString();
			return "NULL";
		}

		public void PopulateControls()
		{
			string query = "Select * From MembershipPlanAdditionalCost WHERE PlanID = ";
			query += PlanIDForQuery();

			// Only the first row of the first table is read; a null DataSet is handled the same as
			// an empty one, as a new plan.
			DataSet planset = CSUtilities.GetDataSet("additional cost", query);
			if(planset != null && planset.Tables[0].Rows.Count >= 1)
			{
				_IsAdding = false;
				// Any nonzero value counts as unlimited. The casts to int here and below expect
				// the columns to come back as Int32 values.
				int unlimi = (int)planset.Tables[0].Rows[0]["UnlimitedAllowed"];
                if (unlimi != 0)
				{
					cbxUnlimitedAdditions.Checked = true;
					// In unlimited mode, the range boxes are shown as zeros, and the To boxes keep
					// whatever text they already had.
					txtCostPerAdditionUnlimited.Text = CSUtilities.FormatNumberToMoney((int)planset.Tables[0].Rows[0]["CostUnlimitedAllowed"],true);
					txtCostPerAdditionOne.Text = "0";
					txtCostPerAdditionTwo.Text = "0";
					txtCostPerAdditionThree.Text = "0";
					txtFromOne.Text = "0";
					txtFromTwo.Text = "0";
					txtFromThree.Text = "0";
				}
				else
				{
					cbxUnlimitedAdditions.Checked = false;
					txtCostPerAdditionUnlimited.Text = "0";
					txtCostPerAdditionOne.Text =CSUtilities.FormatNumberToMoney((int)planset.Tables[0].Rows[0]["CostOne"],true);
					txtCostPerAdditionTwo.Text = CSUtilities.FormatNumberToMoney((int)planset.Tables[0].Rows[0]["CostTwo"],true);
					txtCostPerAdditionThree.Text = CSUtilities.FormatNumberToMoney((int)planset.Tables[0].Rows[0]["CostThree"],true);
					txtFromOne.Text = planset.Tables[0].Rows[0]["FromOne"].ToString();
					txtFromTwo.Text = planset.Tables[0].Rows[0]["FromTwo"].ToString();
					txtFromThree.Text = planset.Tables[0].Rows[0]["FromThree"].ToString();
					txtToOne.Text = planset.Tables[0].Rows[0]["ToOne"].ToString();
					txtToTwo.Text = planset.Tables[0].Rows[0]["ToTwo"].ToString();
					txtToThree.Text = planset.Tables[0].Rows[0]["ToThree"].ToString();
				}

			}//End of findplane if
			else
			{
				// No row exists, so Save will insert. FromOne defaults to 1 because Save rejects a
				// first range that does not start at 1.
				_IsAdding = true;
				cbxUnlimitedAdditions.Checked = false;
				txtCostPerAdditionUnlimited.Text = "0";
				txtCostPerAdditionOne.Text = "0";
				txtCostPerAdditionTwo.Text = "0";
				txtCostPerAdditionThree.Text = "0";
				txtFromOne.Text = "1";
				txtFromTwo.Text = "0";
				txtFromThree.Text = "0";
				txtToOne.Text = "0";
				txtToTwo.Text = "0";
				txtToThree.Text = "0";
			}		
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			//Depending on whether they checked unlimited addtions allowed or not
			//different values need to be compiled and inserted into the database.
			string unlimiallowed;
			//First positions for fields
			string renewalone,renewalunlimi,renewaltwo,renewalthree,fromone,toone,costone,fromtwo,totwo,costtwo,fromthree,tothree,costthree,unlimicost;
			// Holds each cost conversion only to prove the text is an integer; its value is
			// overwritten and never saved.
			int convertClubSaver = 0;
			if(cbxUnlimitedAdditions.Checked)
			{
				unlimiallowed = "1";

				//Converting to int to verify that it can be an integer
				if(txtCostPerAdditionUnlimited.Text.Length > 0) 
				{
					try
					{
						unlimicost  = (CSUtilities.RemoveFormatting(txtCostPerAdditionUnlimited.Text)).ToString();
						convertClubSaver = Convert.ToInt32(unlimicost);
					}
					catch(Exception cost)
					{
						MessageBox.Show("The cost for the unlimited members must be a monetary amount");
						return;
					}
				}
				else
				{
					MessageBox.Show("You must enter a cost for the unlimited members\nEnter zero if there is no additional charge");
					return;
				}


				// In unlimited mode, every range, range cost and renewal value is written as zero,
				// whatever the boxes show.
				fromone = "0";
				toone = "0";
				costone = "0";
				fromtwo = "0";
				totwo = "0";
				costtwo = "0";
				fromthree = "0";
				tothree = "0";
				costthree = "0";
				renewalone = "0";
				renewaltwo = "0";
				renewalthree = "0";
				renewalunlimi = "0";
				renewalthree = "0";
				renewaltwo = "0";
				renewalunlimi = "0";
			}
			else
			{
				// Renewal columns are zero in both modes. In range mode, the unlimited flag and
				// cost are zero, and the range texts are taken as typed.
				renewalone = "0";
				renewaltwo = "0";
				renewalthree = "0";
				renewalunlimi = "0";
				unlimiallowed = "0";
				unlimicost = "0";
				fromone = txtFromOne.Text;
				toone = txtToOne.Text;
				costone =  (CSUtilities.RemoveFormatting(txtCostPerAdditionOne.Text)).ToString();
				fromtwo = txtFromTwo.Text;
				totwo = txtToTwo.Text;
				costtwo = (CSUtilities.RemoveFormatting(txtCostPerAdditionTwo.Text)).ToString();
				fromthree = txtFromThree.Text;
				tothree = txtToThree.Text;
				costthree = (CSUtilities.RemoveFormatting(txtCostPerAdditionThree.Text)).ToString();
				int convert1,convert2,convert3,convert4,convert5,convert6;
				// Each field must convert to Int32. The first one that fails shows its message and
				// returns, so nothing is written.
				try{convert1 = Convert.ToInt32(fromone);}catch(Exception a){MessageBox.Show("The From box must contain a number"); return;}
				try{convert2 = Convert.ToInt32(fromtwo);}catch(Exception a){MessageBox.Show("The From box must contain a number"); return;}
				try{convert3 = Convert.ToInt32(fromthree);}catch(Exception a){MessageBox.Show("The From box must contain a number"); return;}
				try{convert4 = Convert.ToInt32(toone);}catch(Exception a){MessageBox.Show("The To box must contain a number"); return;}
				try{convert5 = Convert.ToInt32(totwo);}catch(Exception a){MessageBox.Show("The To box must contain a number"); return;}
				try{convert6 = Convert.ToInt32(tothree);}catch(Exception a){MessageBox.Show("The To box must contain a number"); return;}
				try{convertClubSaver = Convert.ToInt32(costone);}catch(Exception a){MessageBox.Show("The From box must contain a number"); return;}
				try{convertClubSaver = Convert.ToInt32(costtwo);}catch(Exception a){MessageBox.Show("The From box must contain a number"); return;}
				try{convertClubSaver = Convert.ToInt32(costthree);}catch(Exception a){MessageBox.Show("The From box must contain a number"); return;}


				// Ranges must chain. For example, 1–3, 4–6 and 7–10 pass, but a second From of 5
				// after a first To of 3 is rejected. A From of 0 skips the check for that range.
				if(convert1 != 1){MessageBox.Show("The first [from] number must be equal to 1");return;}

				// Only a first To below 1 is rejected, so a To of 1 is accepted despite the
				// message.
				if(convert4 < 1){MessageBox.Show("The first [to] number must be greater than 1");return;}

				if(convert2 >0)
				{
					if(convert2 != convert4 + 1)
					{
						MessageBox.Show("The second [from] number must be one more than the first [to] number");
						return;
					}

				}

				if(convert3 >0)
				{
					// The third From is compared with the second To (convert5), not the third.
					if(convert3 != convert5 + 1)
					{
						MessageBox.Show("The third [from] number must be one more than the third [to] number");
						return;
					}
				}
			}


			// Values are concatenated straight into the SQL text; in range mode, only the integer
			// checks above stand between the boxes and the statement.
			StringBuilder buildquery = new StringBuilder();
			if(_IsAdding)
			{
				// The column list order must match the order of the appended values below;
				// swapping either side stores values in the wrong columns.
				buildquery.Append("Insert into MembershipPlanAdditionalCost (PlanID,FromOne,ToOne,CostOne,RenewalOne,FromTwo,ToTwo");
				buildquery.Append(",CostTwo,RenewalTwo,FromThree,ToThree,CostThree,RenewalThree,UnlimitedAllowed,CostUnlimitedAllowed,RenewalUnlimited) VALUES(");
				buildquery.Append(PlanIDForQuery());
				buildquery.Append(",");
				buildquery.Append(fromone);
				buildquery.Append(",");
				buildquery.Append(toone);
				buildquery.Append(",");
				buildquery.Append(costone);
				buildquery.Append(",");
				buildquery.Append(renewalone);
				buildquery.Append(",");
				buildquery.Append(fromtwo);
				buildquery.Append(",");
				buildquery.Append(totwo);
				buildquery.Append(",");
				buildquery.Append(costtwo);
				buildquery.Append(",");
				buildquery.Append(renewaltwo);
				buildquery.Append(",");
				buildquery.Append(fromthree);
				buildquery.Append(",");
				buildquery.Append(tothree);
				buildquery.Append(",");
				buildquery.Append(costthree);
				buildquery.Append(",");
				buildquery.Append(renewalthree);
				buildquery.Append(",");
				buildquery.Append(unlimiallowed);
				buildquery.Append(",");
				buildquery.Append(unlimicost);
				buildquery.Append(",");
				buildquery.Append(renewalunlimi);
				buildquery.Append(")");

			}//end adding
			else
			{
				//Updating
				buildquery.Append("Update MembershipPlanAdditionalCost Set ");
				// Every column except PlanID is overwritten, so switching modes clears the other
				// mode's values.
				buildquery.Append("FromOne = ");
				buildquery.Append(fromone);
				buildquery.Append(",ToOne = ");
				buildquery.Append(toone);
				buildquery.Append(",CostOne = ");
				buildquery.Append(costone);
				buildquery.Append(",FromTwo = ");
				buildquery.Append(fromtwo);
				buildquery.Append(",ToTwo = ");
				buildquery.Append(totwo);
				buildquery.Append(",CostTwo = ");
				buildquery.Append(costtwo);
				buildquery.Append(",FromThree = ");
				buildquery.Append(fromthree);
				buildquery.Append(",ToThree = ");
				buildquery.Append(tothree);
				buildquery.Append(",CostThree = ");
				buildquery.Append(costthree);
				buildquery.Append(",UnlimitedAllowed = ");
				buildquery.Append(unlimiallowed);
				buildquery.Append(",CostUnlimitedAllowed = ");
				buildquery.Append(unlimicost);
				buildquery.Append(",RenewalOne = ");
				buildquery.Append(renewalone);
				buildquery.Append(",RenewalTwo = ");
				buildquery.Append(renewaltwo);
				buildquery.Append(",RenewalThree = ");
				buildquery.Append(renewalthree);
				buildquery.Append(",RenewalUnlimited = ");
				buildquery.Append(renewalunlimi);
				// The same parsed id selects the row. If the id is not numeric, the text NULL
				// appears in the WHERE clause.
				buildquery.Append(" Where PlanID = ");
				buildquery.Append(PlanIDForQuery());
			}//if updating 


            //Execute Method
            CSUtilities.IssueNonQuery(buildquery.ToString());

			// The result is set before Dispose so a ShowDialog caller can read OK.
			this.DialogResult = DialogResult.OK;

			this.Dispose();
		}

		/// <summary>
		/// Fires both on user clicks and when PopulateControls sets Checked, so loading a row can
		/// also rewrite these boxes.
		/// </summary>
		private void cbxUnlimitedAdditions_CheckedChanged(object sender, System.EventArgs e)
		{
			//if checked - set all ranges to zero, unchecked - reset the first range start and the unlimited cost
			if(cbxUnlimitedAdditions.Checked)
			{
				txtFromOne.Text = "0";
				txtToOne.Text = "0";
				txtCostPerAdditionOne.Text = "0";
				txtFromTwo.Text = "0";
				txtToTwo.Text = "0";
				txtCostPerAdditionTwo.Text = "0";
				txtFromThree.Text = "0";
				txtToThree.Text = "0";
				txtCostPerAdditionThree.Text = "0";
				// Sends the user straight to the only cost that matters in unlimited mode.
				txtCostPerAdditionUnlimited.Focus();
			}
			else
			{
				// Restores the required start of the first range. The other range boxes stay at
				// zero for the user to fill in.
				txtFromOne.Text = "1";
				txtCostPerAdditionUnlimited.Text = "0";
			}
		}

		/// <summary>
		/// Shared by all four cost boxes; it rewrites the sender's text through
		/// CSUtilities.fixDecimalsText each time focus leaves.
		/// </summary>
		private void txtCost_LostFocus(object sender, System.EventArgs e) {
			TextBox x = ((TextBox) sender);
			x.Text =   CSUtilities.fixDecimalsText(x.Text);
		}
	}//end class
}
