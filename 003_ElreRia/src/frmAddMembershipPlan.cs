/*
 * Edits a membership plan's main fields, either as the first step of creating a plan or for one
 * that already exists. setMode picks the mode; until it runs, the form acts as an add of plan "0".
 * Saving a new plan inserts it, reads back the highest PlanID and opens the start question for
 * that ID while this form is hidden. Saving an edit updates the row by PlanID and closes with OK.
 * The family cost, time limit and member card dialogs get the stored plan ID and are enabled only
 * when editing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Adds or edits a row of MembershipPlan. A new plan is saved and then handed to the plan
	/// wizard (start question, duration or dates, expiration warning), whose last step opens this
	/// form again in edit mode. ChangesMade tells the memberships screen to reload its list.
	/// </summary>
	public class frmAddMembershipPlan : System.Windows.Forms.Form
	{
		private GradientLabel lblPlan;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblPlanType;
		private System.Windows.Forms.ComboBox cbxPlanType;
		private System.Windows.Forms.Label lblMemberType;
		private System.Windows.Forms.ComboBox cbxMemberType;
		private System.Windows.Forms.Label lblTaxRate;
		private System.Windows.Forms.ComboBox cbxTaxRate;
		private System.Windows.Forms.Label lblInitiationFee;
		private System.Windows.Forms.TextBox txtInitiationFee;
		private System.Windows.Forms.Label lblGuestFee;
		private System.Windows.Forms.TextBox txtGuestFee;
		private System.Windows.Forms.Label lblPayPerVisitCost;
		private System.Windows.Forms.TextBox txtPayPerVisitCost;
		private System.Windows.Forms.Label lblVisits;
		private System.Windows.Forms.TextBox txtVisits;
		private System.Windows.Forms.Label lblGuestPasses;
		private System.Windows.Forms.TextBox txtGuestPasses;
		private System.Windows.Forms.CheckBox chbxPayAsYouGo;
		private System.Windows.Forms.CheckBox chbxTaxInitiationFee;
		private System.Windows.Forms.CheckBox chbxIsForSale;
		private System.Windows.Forms.CheckBox chbxBillWhenFrozen;
		private System.Windows.Forms.CheckBox chbxExtendExpirationWhenFrozen;
		private CSButton btnFamilyCosts;
		private CSButton btnTimeLimits;
		private CSButton btnMemberCard;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// _IsNew and _PlanID are replaced together by setMode and read by save and by the set-up
		/// buttons.
		/// </summary>
		private bool _IsNew = true;
		private string _PlanID = "0";

		/// <summary>
		/// Combo item pairing a database ID with its text; ToString is the shown text and ID is the
		/// value saved.
		/// </summary>
		private struct ListEntry
		{
			public int ID;
			public string Description;
			public override string ToString()
			{
				return Description;
			}
		}

		/// <summary>
		/// Set when a plan was saved since the last time the memberships screen looked.
		/// </summary>
		public static bool ChangesMade = false;

		public frmAddMembershipPlan()
		{
			InitializeComponent();
			// The index of each entry is the SpecialPlanType that is stored and loaded back, so
			// "Family" is 2 and "Limited Time" is 7. Inserting or reordering entries changes the
			// meaning of every stored value.
			cbxPlanType.Items.AddRange(new object[] { "Standard", "Pay Per Visit", "Family", "Corporate", "Subsidized", "Day Of Week", "Limited Visits", "Limited Time" });
			cbxPlanType.SelectedIndex = 0;
			FillCombo(cbxMemberType, "Select MemberTypeID,Description from MemberType order by Description");
			FillCombo(cbxTaxRate, "Select TaxRateID,Description from TaxRates order by Description");
			// The three money boxes start at 0.00 and are reformatted by Money_Leave each time
			// focus leaves them.
			foreach (TextBox t in new TextBox[] { txtInitiationFee, txtGuestFee, txtPayPerVisitCost })
			{
				t.Text = "0.00";
				t.Leave += new System.EventHandler(this.Money_Leave);
			}
			txtVisits.Text = "0";
			txtGuestPasses.Text = "0";
			chbxIsForSale.Checked = true;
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
			this.lblPlan = new GradientLabel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblPlanType = new System.Windows.Forms.Label();
			this.cbxPlanType = new System.Windows.Forms.ComboBox();
			this.lblMemberType = new System.Windows.Forms.Label();
			this.cbxMemberType = new System.Windows.Forms.ComboBox();
			this.lblTaxRate = new System.Windows.Forms.Label();
			this.cbxTaxRate = new System.Windows.Forms.ComboBox();
			this.lblInitiationFee = new System.Windows.Forms.Label();
			this.txtInitiationFee = new System.Windows.Forms.TextBox();
			this.lblGuestFee = new System.Windows.Forms.Label();
			this.txtGuestFee = new System.Windows.Forms.TextBox();
			this.lblPayPerVisitCost = new System.Windows.Forms.Label();
			this.txtPayPerVisitCost = new System.Windows.Forms.TextBox();
			this.lblVisits = new System.Windows.Forms.Label();
			this.txtVisits = new System.Windows.Forms.TextBox();
			this.lblGuestPasses = new System.Windows.Forms.Label();
			this.txtGuestPasses = new System.Windows.Forms.TextBox();
			this.chbxPayAsYouGo = new System.Windows.Forms.CheckBox();
			this.chbxTaxInitiationFee = new System.Windows.Forms.CheckBox();
			this.chbxIsForSale = new System.Windows.Forms.CheckBox();
			this.chbxBillWhenFrozen = new System.Windows.Forms.CheckBox();
			this.chbxExtendExpirationWhenFrozen = new System.Windows.Forms.CheckBox();
			this.btnFamilyCosts = new CSButton();
			this.btnTimeLimits = new CSButton();
			this.btnMemberCard = new CSButton();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblPlan
			// 
			this.lblPlan.Location = new System.Drawing.Point(0, 0);
			this.lblPlan.Name = "lblPlan";
			this.lblPlan.Size = new System.Drawing.Size(560, 32);
			this.lblPlan.TabIndex = 0;
			this.lblPlan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labels and fields, one row each
			// 
			Label[] labels = { lblName, lblPlanType, lblMemberType, lblTaxRate, lblInitiationFee, lblGuestFee, lblPayPerVisitCost, lblVisits, lblGuestPasses };
			Control[] fields = { txtName, cbxPlanType, cbxMemberType, cbxTaxRate, txtInitiationFee, txtGuestFee, txtPayPerVisitCost, txtVisits, txtGuestPasses };
			string[] captions = { "Plan Name", "Plan Type", "Member Type", "Tax Rate", "Initiation Fee", "Guest Fee", "Pay Per Visit Cost", "Visits", "Guest Passes" };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(8, 44 + i * 30);
				labels[i].Size = new System.Drawing.Size(128, 20);
				labels[i].TabIndex = 1 + i * 2;
				labels[i].Text = captions[i];
				labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				fields[i].Location = new System.Drawing.Point(144, 44 + i * 30);
				fields[i].Size = new System.Drawing.Size(i < 4 ? 216 : 96, 20);
				fields[i].TabIndex = 2 + i * 2;
				if (fields[i] is ComboBox)
					((ComboBox)fields[i]).DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.Controls.Add(labels[i]);
				this.Controls.Add(fields[i]);
			}
			this.cbxPlanType.SelectedIndexChanged += new System.EventHandler(this.cbxPlanType_SelectedIndexChanged);
			// 
			// check boxes
			// 
			CheckBox[] boxes = { chbxPayAsYouGo, chbxTaxInitiationFee, chbxIsForSale, chbxBillWhenFrozen, chbxExtendExpirationWhenFrozen };
			string[] boxCaptions = { "Pay As You Go", "Tax Initiation Fee", "For Sale", "Bill When Frozen", "Extend Expiration When Frozen" };
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].Location = new System.Drawing.Point(264, 164 + i * 28);
				boxes[i].Size = new System.Drawing.Size(288, 24);
				boxes[i].TabIndex = 20 + i;
				boxes[i].Text = boxCaptions[i];
				this.Controls.Add(boxes[i]);
			}
			// 
			// plan set-up buttons
			// 
			CSButton[] setups = { btnFamilyCosts, btnTimeLimits, btnMemberCard };
			string[] setupCaptions = { "Family Costs", "Time Limits", "Member Card" };
			for (int i = 0; i < setups.Length; i++)
			{
				setups[i].Location = new System.Drawing.Point(24 + i * 176, 324);
				setups[i].Size = new System.Drawing.Size(160, 40);
				setups[i].TabIndex = 25 + i;
				setups[i].Text = setupCaptions[i];
				this.Controls.Add(setups[i]);
			}
			this.btnFamilyCosts.Click += new System.EventHandler(this.btnFamilyCosts_Click);
			this.btnTimeLimits.Click += new System.EventHandler(this.btnTimeLimits_Click);
			this.btnMemberCard.Click += new System.EventHandler(this.btnMemberCard_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(128, 380);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(125, 46);
			this.btnSave.TabIndex = 28;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(307, 380);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 29;
			this.btnCancel.Text = "Cancel";
			// 
			// frmAddMembershipPlan
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 440);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblPlan);
			this.Name = "frmAddMembershipPlan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Membership Plan";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Puts a "None" entry with ID 0 first, then adds one entry per row. Column 0 is cast to
		/// int as the ID, and column 1 is the text. A failed query leaves only None. Index 0 is
		/// selected, so a plan with no member type or tax rate saves 0.
		/// </summary>
		private void FillCombo(ComboBox box, string sql)
		{
			ListEntry entry;
			entry.ID = 0;
			entry.Description = "None";
			box.Items.Add(entry);
			DataSet ds = CSUtilities.GetDataSet("plan lists", sql);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.ID = (int)row[0];
					entry.Description = row[1].ToString();
					box.Items.Add(entry);
				}
			}
			box.SelectedIndex = 0;
		}

		/// <summary>
		/// When no ID matches, the selection stays as it was (None from FillCombo). The loop does
		/// not stop at a match, so if IDs repeat the last one wins.
		/// </summary>
		private void SelectID(ComboBox box, int id)
		{
			for (int i = 0; i < box.Items.Count; i++)
			{
				if (((ListEntry)box.Items[i]).ID == id)
					box.SelectedIndex = i;
			}
		}

		/// <summary>
		/// isNew true adds a plan (planID "0"); false loads the plan to edit.
		/// </summary>
		public void setMode(bool isNew, string planID)
		{
			_IsNew = isNew;
			_PlanID = planID;
			lblPlan.Text = isNew ? "Add a Membership Plan" : "Edit Membership Plan";
			btnSave.Text = isNew ? "Continue" : "Save";
			SetSetupButtons();
			if (isNew)
				return;
			// ToInt turns a non-numeric planID into 0. If the query fails or finds no row, the
			// fields keep their constructor defaults.
			DataSet ds = CSUtilities.GetDataSet("membership plan", "Select * from MembershipPlan Where PlanID = ?", ToInt(planID));
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				return;
			DataRow row = ds.Tables[0].Rows[0];
			txtName.Text = row["Name"].ToString();
			int planType = Convert.ToInt32(row["SpecialPlanType"]);
			// A stored type outside the list's range leaves the current selection, Standard by
			// default.
			if (planType >= 0 && planType < cbxPlanType.Items.Count)
				cbxPlanType.SelectedIndex = planType;
			SelectID(cbxMemberType, Convert.ToInt32(row["MemberTypeID"]));
			SelectID(cbxTaxRate, Convert.ToInt32(row["TaxRateID"]));
			// Money columns are read as integers and shown through FormatNumberToMoney; Money()
			// turns the text back into an integer on save.
			txtInitiationFee.Text = CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["InitiationFee"]), false);
			txtGuestFee.Text = CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["GuestFee"]), false);
			txtPayPerVisitCost.Text = CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["PayPerVisitCost"]), false);
			txtVisits.Text = row["Visits"].ToString();
			txtGuestPasses.Text = row["GuestPasses"].ToString();
			chbxPayAsYouGo.Checked = CSUtilities.ConvertBoolFromDatabase(row["PayAsYouGo"]);
			chbxTaxInitiationFee.Checked = CSUtilities.ConvertBoolFromDatabase(row["TaxInitiationFee"]);
			chbxIsForSale.Checked = CSUtilities.ConvertBoolFromDatabase(row["IsForSale"]);
			chbxBillWhenFrozen.Checked = CSUtilities.ConvertBoolFromDatabase(row["BillWhenFrozen"]);
			chbxExtendExpirationWhenFrozen.Checked = CSUtilities.ConvertBoolFromDatabase(row["ExtendExpirationWhenFrozen"]);
		}

		/// <summary>
		/// int.TryParse leaves 0 when the text is not a whole number, so blank or "abc" saves as 0
		/// with no message.
		/// </summary>
		private static int ToInt(string value)
		{
			int number;
			int.TryParse(value, out number);
			return number;
		}

		/// <summary>
		/// The plan's own set-up dialogs need a saved plan, and family costs and time limits only
		/// apply to those plan types.
		/// </summary>
		private void SetSetupButtons()
		{
			btnFamilyCosts.Enabled = !_IsNew && cbxPlanType.SelectedIndex == CSConstants.SPECIAL_FAMILY_PLAN;
			btnTimeLimits.Enabled = !_IsNew && cbxPlanType.SelectedIndex == CSConstants.SPECIAL_LIMITED_TIME_PLAN;
			btnMemberCard.Enabled = !_IsNew;
		}

		private void cbxPlanType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetSetupButtons();
		}

		private void Money_Leave(object sender, System.EventArgs e)
		{
			TextBox t = (TextBox)sender;
			// Reformats on leave so the text the user sees is the same as what Money() will later
			// save.
			t.Text = CSUtilities.fixDecimalsText(t.Text);
		}

		private int Money(TextBox t)
		{
			return CSUtilities.RemoveFormatting(CSUtilities.fixDecimalsText(t.Text));
		}

		private void btnFamilyCosts_Click(object sender, System.EventArgs e)
		{
			frmFamilyMemberPlan frm = new frmFamilyMemberPlan();
			frm.PlanID = _PlanID;
			frm.PopulateControls();
			frm.ShowDialog(this);
		}

		private void btnTimeLimits_Click(object sender, System.EventArgs e)
		{
			// PlanID is set on the frmChooseTimeLimit type itself before the dialog is built. The
			// other two dialogs take the ID on their instance.
			frmChooseTimeLimit.PlanID = _PlanID;
			frmChooseTimeLimit frm = new frmChooseTimeLimit();
			frm.ShowDialog(this);
		}

		private void btnMemberCard_Click(object sender, System.EventArgs e)
		{
			frmChooseMemberCard frm = new frmChooseMemberCard();
			frm.MembershipPlanID = _PlanID;
			frm.ShowDialog(this);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The last value is the club for a new plan and the plan's ID for an edit.
			object[] values = { txtName.Text.Trim(), cbxPlanType.SelectedIndex, ((ListEntry)cbxMemberType.SelectedItem).ID,
				((ListEntry)cbxTaxRate.SelectedItem).ID, Money(txtInitiationFee), Money(txtGuestFee), Money(txtPayPerVisitCost),
				ToInt(txtVisits.Text), ToInt(txtGuestPasses.Text), chbxPayAsYouGo.Checked ? 1 : 0, chbxTaxInitiationFee.Checked ? 1 : 0,
				chbxIsForSale.Checked ? 1 : 0, chbxBillWhenFrozen.Checked ? 1 : 0, chbxExtendExpirationWhenFrozen.Checked ? 1 : 0,
				_IsNew ? CSGlobals.ClubID : ToInt(_PlanID) };
			// Both statements take the 15 values in the same order: 14 shared columns, then ClubID
			// in the insert's column list or PlanID in the update's Where.
			if (_IsNew)
			{
				// The wizard that follows sets Duration and Multiplier, or StartDate and EndDate.
				if (CSUtilities.IssueNonQuery("Insert into MembershipPlan (Name,SpecialPlanType,MemberTypeID,TaxRateID,InitiationFee,GuestFee,PayPerVisitCost,Visits,GuestPasses," +
					"PayAsYouGo,TaxInitiationFee,IsForSale,BillWhenFrozen,ExtendExpirationWhenFrozen,ClubID,Duration,Multiplier,StartDate,EndDate,Deleted) " +
					"VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,'M',1,0,0,0)", values) == -1)
					return;
				ChangesMade = true;
				// The new plan's ID is read back as the table's highest PlanID and passed to
				// frmPlanStartQuestion as text.
				DataSet ds = CSUtilities.GetDataSet("max plan id", "Select Max(PlanID) From MembershipPlan");
				if (ds == null || ds.Tables[0].Rows.Count == 0)
					return;
				// Setting DialogResult ends this form's modal loop once the handler returns. Hide
				// takes it off screen first, while the start question runs as its own modal
				// dialog.
				DialogResult = DialogResult.OK;
				Hide();
				frmPlanStartQuestion question = new frmPlanStartQuestion(ds.Tables[0].Rows[0][0].ToString());
				question.ShowDialog();
				return;
			}
			if (CSUtilities.IssueNonQuery("Update MembershipPlan Set Name = ?,SpecialPlanType = ?,MemberTypeID = ?,TaxRateID = ?,InitiationFee = ?,GuestFee = ?,PayPerVisitCost = ?," +
				"Visits = ?,GuestPasses = ?,PayAsYouGo = ?,TaxInitiationFee = ?,IsForSale = ?,BillWhenFrozen = ?,ExtendExpirationWhenFrozen = ? Where PlanID = ?", values) == -1)
				return;
			// ChangesMade and OK are set only after a write that did not return -1. A failed save
			// therefore leaves the form open and the flag unchanged.
			ChangesMade = true;
			DialogResult = DialogResult.OK;
		}
	}
}
