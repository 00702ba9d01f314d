/*
 * Keeps up to five stored credit cards for one member and lets the user view, add, edit, delete
 * and refresh them against the CreditCardInfo table. The constructor fills the lookup combo boxes
 * and then calls PopulateCreditCardControlsFromDB, which caches rows in the five-slot
 * creditCardInfo array and calls ShowNextCard to draw the slot at m_CurrentCreditCard. The flags
 * m_IsAdding and m_IsEditing make the Add and Edit buttons double as Save and Cancel, and
 * SaveCreditCardInfo reads them to choose between INSERT and UPDATE. For the PROCESSOR_OPEN_EDGE,
 * PROCESSOR_TSYS and PROCESSOR_PARAGON settings, adding a card goes through CSEft instead of typed
 * entry, and the number and expiry fields stay locked. Every statement is built as text, with
 * single quotes in string values doubled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// The member must be chosen through the static MemberID setter before an instance is created,
	/// because the constructor already queries that member's cards.
	/// </summary>
	public class frmCreditCardInfo : System.Windows.Forms.Form
	{
		#region construct do not leave here
		private System.Windows.Forms.GroupBox groupBoxCCinfo;
		private System.Windows.Forms.ComboBox comboBoxPrimary;
		private System.Windows.Forms.CheckBox checkBoxPrimary;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxCardType;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtNameOnCard;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxExpirationYear;
		private System.Windows.Forms.ComboBox comboBoxExpirationMonth;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtCreditCardNumber;
		private System.Windows.Forms.Label label4;
		private GradientLabel labelGradient;
		/// <summary>
		/// One cached database row per card. A null CardNumber marks an empty slot, and
		/// ShowNextCard relies on that to tell stored cards from unused slots.
		/// </summary>
		struct CreditCardInfo
		{
			public int CardID;
			public bool Primary;
			public string CardNumber;
			public string CardType;
			public string Address;
			public string ZipCode;
			public string ExpirationDate;
			public string NameOnCard;
		}
		/// <summary>
		/// Allocated with five slots in the constructor before the first load. A slot's index is
		/// also its index in comboBoxPrimary and in cardsForComboBox.
		/// </summary>
		CreditCardInfo[] creditCardInfo;
		private System.Windows.Forms.TextBox txtZipCode;
		/// <summary>
		/// Static, so every instance of the form shares it. It can only be written from outside,
		/// through the MemberID property.
		/// </summary>
		private static int m_MemberID;
		public static int MemberID
		{
			set {m_MemberID = value;}
		}
		#endregion
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Index of the displayed slot, from 0 to 4. It is changed by the primary combo box, by a
		/// save, and by ShowNextCard stepping back from an empty slot.
		/// </summary>
		private int m_CurrentCreditCard = 0;
		/// <summary>
		/// Number of rows loaded by the last PopulateCreditCardControlsFromDB. The load stops at 5,
		/// so this never exceeds the array size.
		/// </summary>
		private int m_NumberOfCards = 0;
		/// <summary>
		/// Together with m_IsEditing, this decides whether the Add and Edit buttons save and cancel
		/// or start a new action. SaveCreditCardInfo checks editing before adding.
		/// </summary>
		private bool m_IsAdding;
		private bool m_IsEditing;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtBillingAddress;
		private System.Windows.Forms.Label lblBillingStreetAddress;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Button btnEditCard;
		private System.Windows.Forms.Button btnAddCreditCard;
		/// <summary>
		/// Display names for the primary combo box. There are five entries, matching the five-card
		/// limit.
		/// </summary>
		private string[] cardsForComboBox = { "Card 1", "Card 2", "Card 3", "Card 4", "Card 5" };

		/// <summary>
		/// Unmasked number of the card last shown or swiped. SaveCreditCardInfo puts it back in
		/// place of the masked text when the user left the number unchanged.
		/// </summary>
		private string m_CreditCardNumber;

		/// <summary>
		/// The order matters here. The expiry and type lists must exist before the load, because
		/// ShowNextCard selects items in them by text. The array must exist before the load fills
		/// it. The primary list is built after the load because it needs m_NumberOfCards.
		/// </summary>
		public frmCreditCardInfo()
		{
			InitializeComponent();

			PopulateExpirationComboBoxes();

			PopulateCreditCardTypeComboBox();

			creditCardInfo = new CreditCardInfo[5];

			PopulateCreditCardControlsFromDB();

			PopulatePrimaryComboBox();

			m_IsAdding = false;
			m_IsEditing = false;

			// These colours are set after the load and so override any inactive colour it chose,
			// while the Enabled states stay as the load left them.
			btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnUpdate.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnAddCreditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's component container; the base class
			// handles the rest in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelGradient = new GradientLabel();
			this.groupBoxCCinfo = new System.Windows.Forms.GroupBox();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.txtBillingAddress = new System.Windows.Forms.TextBox();
			this.lblBillingStreetAddress = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDone = new System.Windows.Forms.Button();
			this.btnEditCard = new System.Windows.Forms.Button();
			this.btnAddCreditCard = new System.Windows.Forms.Button();
			this.comboBoxPrimary = new System.Windows.Forms.ComboBox();
			this.checkBoxPrimary = new System.Windows.Forms.CheckBox();
			this.txtZipCode = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxCardType = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtNameOnCard = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxExpirationYear = new System.Windows.Forms.ComboBox();
			this.comboBoxExpirationMonth = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCreditCardNumber = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBoxCCinfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelGradient
			// 
			this.labelGradient.BeginColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(247)), ((System.Byte)(82)));
			this.labelGradient.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelGradient.DrawGradient = true;
			this.labelGradient.EndColor = System.Drawing.Color.Black;
			this.labelGradient.FlipLabel = true;
			this.labelGradient.FlipText = true;
			this.labelGradient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.labelGradient.ForeColor = System.Drawing.Color.White;
			this.labelGradient.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.labelGradient.Location = new System.Drawing.Point(0, 0);
			this.labelGradient.Name = "labelGradient";
			this.labelGradient.Size = new System.Drawing.Size(58, 509);
			this.labelGradient.TabIndex = 1;
			this.labelGradient.Text = "Credit Card Information";
			this.labelGradient.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// groupBoxCCinfo
			// 
			this.groupBoxCCinfo.Controls.Add(this.btnUpdate);
			this.groupBoxCCinfo.Controls.Add(this.btnDelete);
			this.groupBoxCCinfo.Controls.Add(this.txtBillingAddress);
			this.groupBoxCCinfo.Controls.Add(this.lblBillingStreetAddress);
			this.groupBoxCCinfo.Controls.Add(this.label1);
			this.groupBoxCCinfo.Controls.Add(this.btnDone);
			this.groupBoxCCinfo.Controls.Add(this.btnEditCard);
			this.groupBoxCCinfo.Controls.Add(this.btnAddCreditCard);
			this.groupBoxCCinfo.Controls.Add(this.comboBoxPrimary);
			this.groupBoxCCinfo.Controls.Add(this.checkBoxPrimary);
			this.groupBoxCCinfo.Controls.Add(this.txtZipCode);
			this.groupBoxCCinfo.Controls.Add(this.label8);
			this.groupBoxCCinfo.Controls.Add(this.comboBoxCardType);
			this.groupBoxCCinfo.Controls.Add(this.label7);
			this.groupBoxCCinfo.Controls.Add(this.txtNameOnCard);
			this.groupBoxCCinfo.Controls.Add(this.label6);
			this.groupBoxCCinfo.Controls.Add(this.comboBoxExpirationYear);
			this.groupBoxCCinfo.Controls.Add(this.comboBoxExpirationMonth);
			this.groupBoxCCinfo.Controls.Add(this.label5);
			this.groupBoxCCinfo.Controls.Add(this.txtCreditCardNumber);
			this.groupBoxCCinfo.Controls.Add(this.label4);
			this.groupBoxCCinfo.Location = new System.Drawing.Point(86, 13);
			this.groupBoxCCinfo.Name = "groupBoxCCinfo";
			this.groupBoxCCinfo.Size = new System.Drawing.Size(707, 411);
			this.groupBoxCCinfo.TabIndex = 9;
			this.groupBoxCCinfo.TabStop = false;
			this.groupBoxCCinfo.Text = "Credit Card Information";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUpdate.Location = new System.Drawing.Point(150, 305);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(130, 79);
			this.btnUpdate.TabIndex = 11;
			this.btnUpdate.Text = "Update This Card";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDelete.Location = new System.Drawing.Point(428, 305);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(130, 79);
			this.btnDelete.TabIndex = 12;
			this.btnDelete.Text = "Delete This Card";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// txtBillingAddress
			// 
			this.txtBillingAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtBillingAddress.Location = new System.Drawing.Point(31, 118);
			this.txtBillingAddress.Name = "txtBillingAddress";
			this.txtBillingAddress.Size = new System.Drawing.Size(276, 23);
			this.txtBillingAddress.TabIndex = 2;
			// 
			// lblBillingStreetAddress
			// 
			this.lblBillingStreetAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBillingStreetAddress.Location = new System.Drawing.Point(31, 99);
			this.lblBillingStreetAddress.Name = "lblBillingStreetAddress";
			this.lblBillingStreetAddress.Size = new System.Drawing.Size(276, 16);
			this.lblBillingStreetAddress.TabIndex = 16;
			this.lblBillingStreetAddress.Text = "Billing street address";
			this.lblBillingStreetAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(31, 228);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(276, 18);
			this.label1.TabIndex = 15;
			this.label1.Text = "Choose a Card";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.Location = new System.Drawing.Point(567, 305);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(130, 79);
			this.btnDone.TabIndex = 13;
			this.btnDone.Text = "Done / Cancel";
			// 
			// btnEditCard
			// 
			this.btnEditCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnEditCard.Location = new System.Drawing.Point(11, 305);
			this.btnEditCard.Name = "btnEditCard";
			this.btnEditCard.Size = new System.Drawing.Size(130, 79);
			this.btnEditCard.TabIndex = 10;
			this.btnEditCard.Text = "Edit This Card";
			this.btnEditCard.Click += new System.EventHandler(this.btnEditCard_Click);
			// 
			// btnAddCreditCard
			// 
			this.btnAddCreditCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAddCreditCard.Location = new System.Drawing.Point(289, 305);
			this.btnAddCreditCard.Name = "btnAddCreditCard";
			this.btnAddCreditCard.Size = new System.Drawing.Size(130, 79);
			this.btnAddCreditCard.TabIndex = 9;
			this.btnAddCreditCard.Text = "Add New";
			this.btnAddCreditCard.Click += new System.EventHandler(this.btnAddCreditCard_Click);
			// 
			// comboBoxPrimary
			// 
			this.comboBoxPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPrimary.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxPrimary.Location = new System.Drawing.Point(51, 247);
			this.comboBoxPrimary.Name = "comboBoxPrimary";
			this.comboBoxPrimary.Size = new System.Drawing.Size(211, 25);
			this.comboBoxPrimary.TabIndex = 7;
			this.comboBoxPrimary.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrimary_SelectedIndexChanged);
			// 
			// checkBoxPrimary
			// 
			this.checkBoxPrimary.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxPrimary.Location = new System.Drawing.Point(348, 245);
			this.checkBoxPrimary.Name = "checkBoxPrimary";
			this.checkBoxPrimary.Size = new System.Drawing.Size(191, 25);
			this.checkBoxPrimary.TabIndex = 8;
			this.checkBoxPrimary.Text = "This is the Primary Card";
			// 
			// txtZipCode
			// 
			this.txtZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtZipCode.Location = new System.Drawing.Point(360, 118);
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.Size = new System.Drawing.Size(96, 23);
			this.txtZipCode.TabIndex = 3;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(357, 97);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(84, 18);
			this.label8.TabIndex = 9;
			this.label8.Text = "Zip Code";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxCardType
			// 
			this.comboBoxCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCardType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxCardType.Location = new System.Drawing.Point(51, 187);
			this.comboBoxCardType.Name = "comboBoxCardType";
			this.comboBoxCardType.Size = new System.Drawing.Size(211, 25);
			this.comboBoxCardType.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(31, 166);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(276, 19);
			this.label7.TabIndex = 7;
			this.label7.Text = "Type Of Card";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtNameOnCard
			// 
			this.txtNameOnCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtNameOnCard.Location = new System.Drawing.Point(31, 66);
			this.txtNameOnCard.Name = "txtNameOnCard";
			this.txtNameOnCard.Size = new System.Drawing.Size(277, 23);
			this.txtNameOnCard.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(34, 39);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(273, 18);
			this.label6.TabIndex = 5;
			this.label6.Text = "Name on Card";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxExpirationYear
			// 
			this.comboBoxExpirationYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExpirationYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxExpirationYear.Location = new System.Drawing.Point(432, 187);
			this.comboBoxExpirationYear.Name = "comboBoxExpirationYear";
			this.comboBoxExpirationYear.Size = new System.Drawing.Size(114, 25);
			this.comboBoxExpirationYear.TabIndex = 6;
			// 
			// comboBoxExpirationMonth
			// 
			this.comboBoxExpirationMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExpirationMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxExpirationMonth.Location = new System.Drawing.Point(351, 187);
			this.comboBoxExpirationMonth.Name = "comboBoxExpirationMonth";
			this.comboBoxExpirationMonth.Size = new System.Drawing.Size(76, 25);
			this.comboBoxExpirationMonth.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(381, 166);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(95, 19);
			this.label5.TabIndex = 2;
			this.label5.Text = "Expiration";
			// 
			// txtCreditCardNumber
			// 
			this.txtCreditCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCreditCardNumber.Location = new System.Drawing.Point(357, 66);
			this.txtCreditCardNumber.Name = "txtCreditCardNumber";
			this.txtCreditCardNumber.Size = new System.Drawing.Size(195, 23);
			this.txtCreditCardNumber.TabIndex = 1;
			this.txtCreditCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtCreditCardNumber.TextChanged += new System.EventHandler(this.txtCreditCardNumber_TextChanged);
			this.txtCreditCardNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreditCardNumber_KeyDown);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(357, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(182, 18);
			this.label4.TabIndex = 0;
			this.label4.Text = "Credit Card Number";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmCreditCardInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(855, 509);
			this.ControlBox = false;
			this.Controls.Add(this.groupBoxCCinfo);
			this.Controls.Add(this.labelGradient);
			this.Name = "frmCreditCardInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Credit Card Information";
			this.groupBoxCCinfo.ResumeLayout(false);
			this.groupBoxCCinfo.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// This method will populate the two combo boxes that hold the ExpirationMonth AND ExpiratinonYear
		/// </summary>
		private void PopulateExpirationComboBoxes()
		{
			// Both lists are cleared first, so a second call replaces the items instead of adding
			// duplicates.
			comboBoxExpirationMonth.Items.Clear();
			comboBoxExpirationYear.Items.Clear();
			// Dividing by 10000 leaves the year only when GetDate returns a yyyymmdd number. For
			// example, 20210615 / 10000 = 2021, two years before the current year.
			int year = CSUtilities.GetDate(DateTime.Now.AddYears(-2));
			year = year/10000;

			// The twelve passes fill both lists together: months 01 to 12, and twelve consecutive
			// years. A start of 2021 gives the years 2021 to 2032.
			for(int i = 1; i < 13; i++)
			{
				string month = i.ToString();
				// Months are padded to two digits so they match the text ShowNextCard cuts from
				// ExpirationDate with Substring(4,2).
				if(i<10)
					month = "0" + month;
				comboBoxExpirationMonth.Items.Add(month);

				comboBoxExpirationYear.Items.Add(year.ToString());
				year++;
			}

		}

		/// <summary>
		/// This method will populate the combo box that holds the card type (Visa, MC, etc.)
		/// </summary>
		private void PopulateCreditCardTypeComboBox()
		{
			// Card types come from the CreditCardTypes table when it has rows. The first table of
			// the result is read only after the null check below.
			string sql = "Select * FROM CreditCardTypes";
			DataSet ds = CSUtilities.GetDataSet("test",sql);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					comboBoxCardType.Items.Add(ds.Tables[0].Rows[i]["CardType"].ToString());
				}
			}  
			else
			{
				// Fallback list used when the query returns null or no rows. OTHER is also the
				// type SaveCreditCardInfo falls back to when nothing is selected.
				comboBoxCardType.Items.Add("VISA");
				comboBoxCardType.Items.Add("MASTER CARD");
				comboBoxCardType.Items.Add("DISCOVER CARD");
				comboBoxCardType.Items.Add("AMERICAN EXPRESS");
				comboBoxCardType.Items.Add("DEBIT CARD");
				comboBoxCardType.Items.Add("OTHER");
			}
		}


		/// <summary>
		/// This method will save a credit card to the database
		/// </summary>
		private bool SaveCreditCardInfo()
		{
			#region get info off of control
			// All of the SQL statements build in this function which are new
			// credit cards will be INSERT statements
			// those credit cards which are being edited will be UPDATE statements

			StringBuilder SQL = new StringBuilder(250);

			// Each failed check shows a message and returns false. The caller then keeps both
			// flags set, so the user stays in add or edit mode and can correct the entry.
			string nameOnCard = txtNameOnCard.Text;
			if(nameOnCard.Length <= 0)
			{
				MessageBox.Show("Please Enter The Name On The Credit Card");
				return false;
			}

			// In edit mode the box holds the masked form from ShowNextCard, such as
			// 4111XXXXXXXX4444. If characters 4 to 11 are still all X, the stored number in
			// m_CreditCardNumber is saved instead. The length check keeps Substring(4,8) inside
			// the text.
			string creditCardNumber = txtCreditCardNumber.Text;
			if (m_IsEditing) 
			{
				if(creditCardNumber.Length>=12)
				{
					if(txtCreditCardNumber.Text.Substring(4,8) == "XXXXXXXX")
					{
						creditCardNumber = m_CreditCardNumber;
					}
				}
			}
				

			// Catches both an empty box and a null m_CreditCardNumber substituted above.
			if (creditCardNumber==null || creditCardNumber.Length<=0)
			{
				MessageBox.Show("You must enter a credit card number");
				return false;
			}

			// An empty zip code is stored as "0".
			string zipCode = txtZipCode.Text;
			if(zipCode.Length<=0)
				zipCode = "0";

			string billingAddress = txtBillingAddress.Text;
			// A missing address, or one equal to NONE_STRING, is rejected only under
			// PROCESSOR_TALROLIX. Under any other processor it is saved as NONE_STRING.
			if(billingAddress==null || billingAddress.Length<=0 || billingAddress.CompareTo(CSConstants.NONE_STRING) == 0)
			{
				if(CSGlobals.Processor == CSConstants.PROCESSOR_TALROLIX)
				{
					MessageBox.Show("Billing address is required");
					return false;
				}
				billingAddress = CSConstants.NONE_STRING;
			}
				

			// The selected type has its single quotes doubled here because it is appended to the
			// SQL directly, without SqlText.
			string creditCardType = "OTHER";
			if(comboBoxCardType.SelectedIndex >= 0)
				creditCardType = comboBoxCardType.SelectedItem.ToString().Replace("'","''");

			// Both expiry parts are required because the date column is built from them below.
			if(comboBoxExpirationMonth.SelectedIndex<0)
			{
				MessageBox.Show("You Must Select An Expiration Month");
				return false;
			}
			string month = comboBoxExpirationMonth.SelectedItem.ToString();

			if(comboBoxExpirationYear.SelectedIndex<0)
			{
				MessageBox.Show("You Must Select An Expiration Year");
				return false;
			}
			string year = comboBoxExpirationYear.SelectedItem.ToString();

			
			#endregion
			
			if(creditCardNumber.Length > 0) 	// CreditCardNumber is populated: this has a CC number to save
			{
				// verify user entered all required fields for a valid CC (card type, month, year)
				if(comboBoxCardType.SelectedIndex<0)
				{
					MessageBox.Show("Please Select What Type Of Card This Is");
					return false;
				}
				else if(comboBoxExpirationMonth.SelectedIndex<0)
				{
					MessageBox.Show("You Must Select An Expiration Month");
					return false;
				}
				else if(comboBoxExpirationYear.SelectedIndex<0)
				{
					MessageBox.Show("You Must Select An Expiration Year");
					return false;
				}
				
				// build expiration date
				// create the month in the format "mm"
				if(month.Length == 1)
					month = "0" + month;
				
				// For year "2027" and month "03" this gives "20270301". The value is appended
				// without quotes, as a number.
				string expDate = year + month + "01";	// build exp date field in format YYYYMMDD to save on DB
														// NOTE: added value of '01' for day of month
				// determine primary card
				string primaryCard = "0";
				// When the box is checked, the card is saved as primary, after any other primary
				// card has been cleared with the user's consent.
				if(checkBoxPrimary.Checked)
				{
					primaryCard = "1";
					
					// if card being saved is primary, check to see if other cards are currently marked as primary
					// and set those to non-primary if so (user will be asked to confirm)
					for(int i=0; i<m_NumberOfCards; i++)
					{
						// The user is asked once for each cached primary card at an index other
						// than m_CurrentCreditCard, and only when more than one card is on file.
						if(creditCardInfo[i].Primary)
						{
							if(m_NumberOfCards>1 && i!=m_CurrentCreditCard)
							{
								DialogResult result = MessageBox.Show(this,"Are You Sure You Want To Make This Card The Primary?","Change Primary",MessageBoxButtons.YesNo);
								if(result == DialogResult.Yes)
								{
									// reset existing card that is primary
									string changePrimarySQL = "Update CreditCardInfo SET PrimaryCard = 0 WHERE MemberID = ";
									// This clears PrimaryCard on every row for the member,
									// including the card being saved. The UPDATE or INSERT below
									// runs afterwards, so it sets the final flag.
									changePrimarySQL += m_MemberID.ToString();
									// update the database
									CSUtilities.IssueNonQuery(changePrimarySQL);
								}
								else
								{
									// user does not want to make the card primary
									primaryCard = "0";
								}
							}
						}
					}
				}
				else	// card not marked primary: offer to make it primary if no other card is primary
				{
					// determine if any other cards are primary cards
					bool anotherPrimaryCard = false;
					// Scans the cache for any primary card. The user is offered to make this card
					// primary only when none is found.
					for(int i=0; i<m_NumberOfCards; i++)
					{
						if(creditCardInfo[i].Primary)
						{
							anotherPrimaryCard = true;
						}
					}

					// create primary card info
					primaryCard = "0";

					// none found ask if this card will be primary card
					if(!anotherPrimaryCard) 
					{
						// show dialog asking to make primary
						if(MessageBox.Show(this, "Do you want to make this card the primary card?", "Primary", MessageBoxButtons.YesNo)==DialogResult.Yes)
							primaryCard = "1";
					}
				}
				
				// build sql statement (save to db)
				SQL.Remove(0,SQL.Length);
				
				// edit == true: UPDATE the info
				if(m_IsEditing)
				{
					// The UPDATE targets the row whose CardID is cached in the currently displayed
					// slot.
					SQL.Append("Update CreditCardInfo Set PrimaryCard = ");
					SQL.Append(primaryCard);
					SQL.Append(",CreditCardNumber = '");
					// The number is encrypted except under the three processors whose cards come
					// from CSEft; those store the value as returned.
					if (CSGlobals.Processor != CSConstants.PROCESSOR_OPEN_EDGE && CSGlobals.Processor != CSConstants.PROCESSOR_PARAGON && CSGlobals.Processor != CSConstants.PROCESSOR_TSYS)
					{
						creditCardNumber = CSUtilities.EncryptCreditCardNumber(creditCardNumber);
					}
					// SqlText doubles single quotes and turns null into an empty string.
					SQL.Append(SqlText(creditCardNumber));
					SQL.Append("',CreditCardType = '");
					SQL.Append(creditCardType);	
					SQL.Append("',ZipCode = '");
					SQL.Append(zipCode.Replace("'","''"));
					SQL.Append("',Address = '");
					SQL.Append(billingAddress.Replace("'","''"));
					SQL.Append("',ExpirationDate = ");
					SQL.Append(expDate);
					SQL.Append(",NameOnCard = '");
					SQL.Append(nameOnCard.Replace("'","''"));
					SQL.Append("' WHERE CreditCardInfoID = ");
					SQL.Append(creditCardInfo[m_CurrentCreditCard].CardID);
				}
				else if(m_IsAdding)// m_IsEditing == false and m_IsAdding true: INSERT the info
				{
					// VaultID and RefNum are stored as '0', because only the CSEft path has real
					// values for them.
					SQL.Append("INSERT INTO CreditCardInfo (MemberID,PrimaryCard,CreditCardNumber,CreditCardType,ZipCode,Address,ExpirationDate,NameOnCard,VaultID,RefNum) VALUES (");
					SQL.Append(m_MemberID);
					SQL.Append(",");
					SQL.Append(primaryCard);
					SQL.Append(",'");
					if (CSGlobals.Processor != CSConstants.PROCESSOR_OPEN_EDGE  && CSGlobals.Processor != CSConstants.PROCESSOR_PARAGON && CSGlobals.Processor != CSConstants.PROCESSOR_TSYS)
					{
						creditCardNumber = CSUtilities.EncryptCreditCardNumber(creditCardNumber);
					}
					SQL.Append(SqlText(creditCardNumber));
					SQL.Append("','");				
					SQL.Append(creditCardType);
					SQL.Append("','");				
					SQL.Append(zipCode.Replace("'","''"));
					SQL.Append("','");
					SQL.Append(billingAddress.Replace("'","''"));
					SQL.Append("',");
					SQL.Append(expDate);
					SQL.Append(",'");
					SQL.Append(nameOnCard.Replace("'","''"));
					SQL.Append("','0");
					SQL.Append("','0')");
				}
				// Only btnAddCreditCard_Click calls this, and only with one of the two flags set,
				// so SQL holds either the UPDATE or the INSERT.
				CSUtilities.IssueNonQuery(SQL.ToString());

				// refresh the edit button so that user can edit this as normal
				btnEditCard.Enabled = true;

				// True tells the caller to clear the flags and reload from the database.
				return true;
			}
			else
			{
				MessageBox.Show("You Must Enter A Credit Card Number");
				return false;
			}
			
		}
	
		/// <summary>
		/// This method will read the database and populate the form controls with up to 5 credit cards
		/// on file for this member
		/// </summary>
		private void PopulateCreditCardControlsFromDB()
		{
			// refresh the credit card info array
			for(int i = 0; i < 5; i++) 
			{
				// Every slot is reset before the reload, so a card deleted since the last load no
				// longer shows as present. A null CardNumber marks the slot empty.
				creditCardInfo[i].Primary = false;
				creditCardInfo[i].CardID = 0;
				creditCardInfo[i].CardNumber = null;
				creditCardInfo[i].Address = "";
				creditCardInfo[i].ZipCode = "";
			}

			// build the SQL statement which will read all credit cards for this member
			string sql = "Select * FROM CreditCardInfo WHERE MemberID = ";
			// Ordering by ExpirationDate descending puts the latest expiry in slot 0, which is
			// shown as "Card 1".
			sql += m_MemberID.ToString();
			sql += " ORDER BY ExpirationDate DESC ";

			m_NumberOfCards = 0;
			// m_NumberOfCards was reset just above, so it counts only the rows stored by this
			// load.
			DataSet ds = CSUtilities.GetDataSet("cardinfo",sql);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				// populate the bill to array with the info off of the database
				for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					// The cast assumes the id column comes back as an int.
					creditCardInfo[i].CardID = (int)ds.Tables[0].Rows[i]["CreditCardInfoID"];
					int value = 0;
					// For these DBMS settings PrimaryCard comes back as a bool; otherwise it is
					// read as an int. Either way it becomes 0 or 1 before the bool is set.
					if(CSGlobals.DBMS == CSConstants.DBMS_SQL_NATIVE || CSGlobals.DBMS == CSConstants.DBMS_ODBC_ACCESS || CSGlobals.DBMS == CSConstants.DBMS_ODBC_MYSQL || CSGlobals.DBMS == CSConstants.DBMS_ADO_ACCESS)
					{
						value = (bool)ds.Tables[0].Rows[i]["PrimaryCard"] == true ? 1 : 0; 
					}
					else
					{
						value = (int)ds.Tables[0].Rows[i]["PrimaryCard"];
					}

					creditCardInfo[i].Primary = (value==0 ? false : true);
				
					// get the credit card number
					creditCardInfo[i].CardNumber = ds.Tables[0].Rows[i]["CreditCardNumber"].ToString();
					// The number is decrypted as it is loaded, before any display code sees it.
					creditCardInfo[i].CardNumber = CSUtilities.DecryptCreditCardNumber(creditCardInfo[i].CardNumber);

					// get the type of credit card
					creditCardInfo[i].CardType = ds.Tables[0].Rows[i]["CreditCardType"].ToString();
					// get the ZipCode and Address for this card and cache it for display as needed
					creditCardInfo[i].ZipCode = ds.Tables[0].Rows[i]["ZipCode"].ToString();
					creditCardInfo[i].Address = ds.Tables[0].Rows[i]["Address"].ToString();
					// get the expiration date and cache it for display when need
					creditCardInfo[i].ExpirationDate = ds.Tables[0].Rows[i]["ExpirationDate"].ToString();
				
					// get the name on the card and cache it for display when needed
					creditCardInfo[i].NameOnCard = ds.Tables[0].Rows[i]["NameOnCard"].ToString();

					// move oon to the next card
					m_NumberOfCards++;
					// if card count equals 5, display message warning that there are too many cards and to delete some
					if(m_NumberOfCards>=5)
					{
						// The message appears as soon as the fifth row is stored, whether or not
						// more rows follow. The break keeps i within the five array slots.
						frmCSMessageBox messageBox = new frmCSMessageBox("This member has more than 5 credit cards on file, please delete some",3);
						messageBox.ShowDialog();
						break;
					}
				}

				// initialize the edit button if there are cards 
				// present so user can click here and begin editing right away
				btnEditCard.Enabled = true;
				// Edit and delete become usable only when at least one row was loaded.
				btnEditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

				// initialize the delete the button
				btnDelete.Enabled = true;
				btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			}
			else
			{
				// no cards on file, disable the edit button to not even allow this
				btnUpdate.Enabled = false;
				// With no rows there is nothing to edit, delete or refresh, so all three buttons
				// are disabled and greyed.
				btnUpdate.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				btnEditCard.Enabled = false;
				btnEditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				btnDelete.Enabled = false;
				btnDelete.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			}

			// initialize the primary combo box to card 1
			CSUtilities.SetComboBoxTo(cardsForComboBox[0],comboBoxPrimary);

			// disable all credit card controls since user just wants to VIEW this info 
			EnableCreditCardControls(false);

			// show the first credit card
			ShowNextCard();
		}




		/// <summary>
		/// This method will display the currently selected credit card
		/// </summary>
		private void ShowNextCard()
		{
			// if rec does not exist: user attempting to display more cards than what are stored
			if(creditCardInfo[m_CurrentCreditCard].CardNumber==null)
			{
				// validate the loop counter for not going out of bounds
				if(m_CurrentCreditCard>0)
					m_CurrentCreditCard --;
			}
			else // normal case: this card has an account number
			{
				// display the name on the card and select the card type
				txtNameOnCard.Text = creditCardInfo[m_CurrentCreditCard].NameOnCard;

				// create a temp string to store the number in and display the not the actual card number
				string ccNumber;
				// This branch runs only when the slot holds a number. For an empty slot the method
				// just steps m_CurrentCreditCard back by one and leaves the controls showing their
				// earlier text.
				ccNumber = creditCardInfo[m_CurrentCreditCard].CardNumber;
				// Outside the three CSEft processors, the cached number is passed through
				// DecryptCreditCardNumber once more before display.
				if(CSGlobals.Processor != CSConstants.PROCESSOR_PARAGON && CSGlobals.Processor != CSConstants.PROCESSOR_OPEN_EDGE && CSGlobals.Processor != CSConstants.PROCESSOR_TSYS)
					ccNumber = CSUtilities.DecryptCreditCardNumber(creditCardInfo[m_CurrentCreditCard].CardNumber);

				// keep the full number so an unchanged masked number can be saved
				m_CreditCardNumber = ccNumber;

				// Numbers already starting with XXXX come from the CSEft path and are shown as
				// they are. A 16-digit number 4111222233334444 becomes 4111XXXXXXXX4444. A
				// 15-digit one keeps its first four digits and the three digits at positions 12 to
				// 14. Any other length is shown unmasked.
				if(ccNumber.Substring(0,4).ToUpper().CompareTo("XXXX")!=0)
				{
					if(ccNumber.Length==16)
						ccNumber = ccNumber.Substring(0,4) + "XXXXXXXX" + ccNumber.Substring(12,4);
					else if(ccNumber.Length==15)
						ccNumber = ccNumber.Substring(0,4) + "XXXXXXXX" + ccNumber.Substring(12,3);
				}
				// The box holds the masked text, while m_CreditCardNumber keeps the real number
				// for SaveCreditCardInfo.
				txtCreditCardNumber.Text = ccNumber;

				// set the credit card type
				CSUtilities.SetComboBoxTo(creditCardInfo[m_CurrentCreditCard].CardType,comboBoxCardType);
			
				// set the zip code and address
				txtZipCode.Text = creditCardInfo[m_CurrentCreditCard].ZipCode;
				// The address and zip code come from the cache rather than the database, so these
				// fields show what the last load read.
				txtBillingAddress.Text = creditCardInfo[m_CurrentCreditCard].Address;

			
				// get the expiration date for populating the expiration month and year combo boxes
				string expDate = creditCardInfo[m_CurrentCreditCard].ExpirationDate;
			
				// create the year for the year combo box
				string year = expDate.Substring(0,4);
				// ExpirationDate is read as yyyymmdd. For example, "20270301" selects year "2027"
				// here and month "03" below, matching the items from PopulateExpirationComboBoxes.
				CSUtilities.SetComboBoxTo (year, comboBoxExpirationYear);

				// create the month for the month combo box
				string month = expDate.Substring(4,2);
				// A stored date shorter than six characters would make this Substring throw.
				CSUtilities.SetComboBoxTo (month, comboBoxExpirationMonth);

				// refresh the primary combo box
				CSUtilities.SetComboBoxTo(cardsForComboBox[m_CurrentCreditCard],comboBoxPrimary);
				// The primary checkbox mirrors the cached flag of the displayed slot.
				checkBoxPrimary.Checked = creditCardInfo[m_CurrentCreditCard].Primary;
			}
		}




		/// <summary>
		/// This method will use the number of cards to populate the primary combo box
		/// </summary>
		private void PopulatePrimaryComboBox()
		{
			// The list is rebuilt from scratch with one entry per loaded card, so its indexes line
			// up with the array slots.
			comboBoxPrimary.Items.Clear();
			for(int i = 0; i < m_NumberOfCards; i++)
			{
				comboBoxPrimary.Items.Add(cardsForComboBox[i]);
			}
			// Setting SelectedIndex raises comboBoxPrimary_SelectedIndexChanged when the index
			// changes, and that handler redraws the card through ShowNextCard. m_CurrentCreditCard
			// must be below m_NumberOfCards here.
			if(m_NumberOfCards>0)
				comboBoxPrimary.SelectedIndex = m_CurrentCreditCard;
	
		}


		/// <summary>
		/// This method will enable the credit card controls for editing
		/// </summary>
		private void EnableCreditCardControls(bool enable)
		{
			// Passing true unlocks the entry fields for add or edit. Passing false returns the
			// form to viewing.
			txtCreditCardNumber.Enabled = enable;
			txtNameOnCard.Enabled       = enable;
			// The zip code box is enabled in both modes.
			txtZipCode.Enabled          = true;
			txtBillingAddress.Enabled   = enable;
			comboBoxCardType.Enabled    = enable;
			comboBoxExpirationYear.Enabled  = enable;
			comboBoxExpirationMonth.Enabled = enable;
			// The primary combo box works the opposite way to the fields, so the user cannot
			// switch cards in the middle of an edit.
			comboBoxPrimary.Enabled     = !enable;
			checkBoxPrimary.Enabled     = enable;
			// Update is turned off in every mode; only the block below turns it back on.
			btnUpdate.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			btnUpdate.Enabled = false;
			// For the three CSEft processors, the number and expiry come from the service and stay
			// locked. Update is offered whenever at least one card is loaded.
			if(CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
			{
				txtCreditCardNumber.Enabled = false;
				comboBoxExpirationMonth.Enabled = false;
				comboBoxExpirationYear.Enabled = false;
				if(m_NumberOfCards>0)
				{
					btnUpdate.Enabled = true;
					btnUpdate.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
				}
			}
		}


		/// <summary>
		/// This method will toggle back and forth between edit mode
		/// </summary>
		private void btnEditCard_Click(object sender, System.EventArgs e)
		{
			// A second click while adding or editing acts as Cancel: the reload from the database
			// discards the typed changes and redraws the current slot.
			if(m_IsAdding || m_IsEditing)	// cancel mode
			{
				// turn off both flags
				PopulateCreditCardControlsFromDB();
				// The reload has already locked the controls; the flags are cleared only after the
				// reload has run.
				EnableCreditCardControls(false);
				m_IsAdding = false;
				m_IsEditing = false;

				// show edit button
				btnEditCard.Text = "Edit This Card";
				btnAddCreditCard.Text = "Add New Card";
			}
			else
			{

				// turn on the flag
				m_IsEditing = true;
				// enable the credit card controls
				EnableCreditCardControls(true);
				// change the add new button to a save changes button
				btnAddCreditCard.Text = "Save Changes";
				// change the edit button to a cancel button
				btnEditCard.Text = "Cancel Changes";

			}
		}




		/// <summary>
		/// This method will add a new credit card or save the card being added or edited
		/// </summary>
		private void btnAddCreditCard_Click(object sender, System.EventArgs e)
		{
			// In add or edit mode this button is Save.
			if(m_IsAdding || m_IsEditing)	// save mode
			{
				// On failure the flags stay set and nothing reloads, so the user's entries remain
				// on screen for correction.
				if(SaveCreditCardInfo())
				{
					// prepare to add or edit a new card
					m_IsAdding = false;
					m_IsEditing = false;

					// refresh screen
					PopulateCreditCardControlsFromDB();
					// After the reload, the last loaded slot is displayed. With three cards that
					// is index 2, the card with the earliest expiry.
					m_CurrentCreditCard = m_NumberOfCards-1;
					ShowNextCard();

					// disable controls
					EnableCreditCardControls(false);
					// Rebuilding the list resets its items to the new card count, and setting
					// SelectedIndex inside it redraws the same slot.
					PopulatePrimaryComboBox();
					btnAddCreditCard.Text = "Add New";
					btnEditCard.Text	  = "Edit This Card";
					comboBoxPrimary.Enabled = true;

				} // else return
				else
					return;
			}
			else
			{
				// The cap matches the five array slots and the five combo box names.
				if(m_NumberOfCards>= 5)
				{
                    MessageBox.Show("You Can Only Have a Maximum Of Five Credit Cards Per Member");
					EnableCreditCardControls(false);
				}
				else
				{
					// Under these three processors, the card is obtained through CSEft instead of
					// being typed or swiped into the form.
					if(CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
					{
						// With an empty zip code, the user can press Cancel to go back and enter
						// it. Any other answer carries on without one.
						if(txtZipCode.Text==null || txtZipCode.Text.Length ==0)
						{
							frmCSMessageBox zipCodeMessage = new frmCSMessageBox(
							"If you have the member's billing zip code, press cancel and enter it",2);
							DialogResult result = DialogResult.Cancel;
							result = zipCodeMessage.ShowDialog();
							if(result == DialogResult.Cancel)
								return;
						}
						// The global member id is set to this member before CSEft is used.
						CSGlobals.CurrentMemberID = m_MemberID;
						string zipCodeToPass;
						string message = string.Empty;
						CSEft eft = new CSEft();
						// The value returned by GetToken is what the INSERT below stores as
						// VaultID; btnDelete_Click and btnUpdate_Click later read it back from
						// that column.
						zipCodeToPass = eft.GetToken(txtZipCode.Text);		
            
						// An empty result means nothing is stored. The user sees the error text
						// from eft.ResultMessage instead.
						if(zipCodeToPass==null || zipCodeToPass.Equals(string.Empty))
						{
							message = "ERROR\n";
							message += eft.ResultMessage;
							frmCSMessageBox emsg = new frmCSMessageBox(message,3);
							emsg.ShowDialog();
						}
						else 
						{
							// Set to true only when the user keeps the existing cards. The new
							// card is then inserted with PrimaryCard 0; otherwise the old rows are
							// deleted and the new card becomes primary.
							bool replace = false;
							StringBuilder sqlCmd1 = new StringBuilder();
							sqlCmd1.Append("Select * from CreditCardInfo Where MemberID = ");
							sqlCmd1.Append(m_MemberID);
							DataSet ds = CSUtilities.GetDataSet("credit card",sqlCmd1.ToString());
							if(ds!=null && ds.Tables[0].Rows.Count>0)
							{
								frmCSMessageBox mymsg = new frmCSMessageBox("This member has credit cards on file, would you like to replace them?",1);
								DialogResult result = mymsg.ShowDialog();
								// Either OK or Yes counts as consent, and every CreditCardInfo row
								// for the member is deleted before the insert.
								if(result == DialogResult.OK || result==DialogResult.Yes)
								{
									sqlCmd1.Remove(0,sqlCmd1.Length);
									sqlCmd1.Append("Delete from CreditCardInfo Where MemberID = ");
									sqlCmd1.Append(m_MemberID);
									CSUtilities.IssueNonQuery(sqlCmd1.ToString());
								}
								else
									replace = true;
							}
							if(zipCodeToPass==null || zipCodeToPass.Length==0)
									zipCodeToPass = "0";

							string zip = string.Empty;
							string address = string.Empty;
							string expDate = string.Empty;

							// Zip code and address values returned by CSEft take precedence. The
							// typed text is used only when the service returned nothing.
							if(eft.ZipCode!=null && eft.ZipCode.Length>0)
								zip = eft.ZipCode;
							else 
								zip = txtZipCode.Text;

							if(eft.Address!=null && eft.Address.Length>0)
								address = eft.Address;
							else
								address = txtBillingAddress.Text;

							// With no expiry from the service, the user picks a date in
							// frmChooseDate, and DateChosen's text is used as the expiry value.
							expDate = eft.ExpirationDate;
							if(expDate == null || expDate.Length == 0)
							{
								frmCSMessageBox mb = new frmCSMessageBox("Expiration date was not read off of the card, please enter the expriation date",3);
								mb.ShowDialog();
								frmChooseDate cd = new frmChooseDate();                            
								cd.ShowDialog();
								expDate = cd.DateChosen.ToString();
								
							}
						
						
					
							StringBuilder sqlCmd = new StringBuilder();
							// The column list is in a different order from the INSERT in
							// SaveCreditCardInfo, so the values below follow it: expiry, name,
							// address, zip, VaultID, RefNum.
							sqlCmd.Append("Insert Into CreditCardInfo (MemberID,PrimaryCard,CreditCardNumber,CreditCardType,CreditCardCode,ExpirationDate,NameOnCard,Address,ZipCode,VaultID,RefNum) Values(");
							sqlCmd.Append(m_MemberID);
							sqlCmd.Append(",");
							if(replace)
								sqlCmd.Append("0,'");
							else
								sqlCmd.Append("1,'");
							// The returned number is left-padded with X to 16 characters, so
							// "1111" becomes "XXXXXXXXXXXX1111". The leading XXXX makes
							// ShowNextCard show it without further masking.
							sqlCmd.Append(SqlText(eft.CreditCardNumber.PadLeft(16,'X')));
							sqlCmd.Append("','");
							sqlCmd.Append(SqlText(eft.CreditCardType.ToUpper()));
							sqlCmd.Append("','0',");
							sqlCmd.Append(expDate);
							sqlCmd.Append(",'");
							// The card holder name is trimmed and its quotes are doubled, because
							// it bypasses SqlText.
							sqlCmd.Append(eft.CardHolderName.Trim().Replace("'","''"));
							sqlCmd.Append("','");
							sqlCmd.Append((address ?? string.Empty).Replace("'","''"));
							sqlCmd.Append("','");
							sqlCmd.Append((zip ?? string.Empty).Replace("'","''"));
							sqlCmd.Append("','");					
							sqlCmd.Append(SqlText(zipCodeToPass));
							sqlCmd.Append("','");
							sqlCmd.Append(SqlText(eft.AquirerReference));
							sqlCmd.Append("')");
							// The confirmation appears only when the insert reports at least one
							// affected row.
							if (CSUtilities.IssueNonQuery(sqlCmd.ToString()) > 0)
							{
								frmCSMessageBox message1 = new frmCSMessageBox("Credit card has been saved and secured",3);
								message1.ShowDialog();
							}

							//*****'bit of a hack'*****
							btnEditCard.Enabled = true;
							btnEditCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
							btnUpdate.Enabled = true;
							btnUpdate.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
						}
					}
					else
					{
					
						// Typed or swiped entry: the fields are unlocked and cleared so the form
						// starts blank for a new card.
						btnEditCard.Enabled = true;
						EnableCreditCardControls(true);
						txtNameOnCard.Text = "";
						txtZipCode.Text	  = "";
						comboBoxCardType.SelectedIndex = -1;
						comboBoxExpirationYear.SelectedIndex = -1;
						comboBoxExpirationMonth.SelectedIndex = -1;
						// Clearing the primary selection raises its change handler, which resets
						// m_CurrentCreditCard to 0 without drawing a card.
						comboBoxPrimary.SelectedIndex = -1;
						checkBoxPrimary.Checked = false;

						// prepare to save this credit card
						m_IsAdding = true;
						// From here on the Add button saves and the Edit button cancels.
						btnAddCreditCard.Text = "Save";
						btnEditCard.Text	  = "Cancel Changes";

						txtCreditCardNumber.Focus();
						// The prompt text is selected so the first key or swipe replaces it.
						txtCreditCardNumber.Text = "Swipe Credit Card";
						txtCreditCardNumber.SelectAll();

					}
					// The reload runs after the CSEft path or the five-card refusal. After typed
					// entry it is skipped, because it would overwrite the cleared fields.
					if(!m_IsAdding)
						PopulateCreditCardControlsFromDB();
				}
			}
			
		}




		/// <summary>
		/// This method will update the display on the main form based upon which card
		/// is selected for this member's primary card
		/// </summary>
		private void comboBoxPrimary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected index doubles as the slot index, because the list is built in slot
			// order.
			m_CurrentCreditCard = comboBoxPrimary.SelectedIndex;

			// An index of -1, from clearing the selection, resets the slot to 0 and displays
			// nothing.
			if(!(m_CurrentCreditCard<0))
			{
				ShowNextCard();
			}
			else
				m_CurrentCreditCard = 0;
		}

		private void txtCreditCardNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 13 is Enter, so the text is parsed only once the input has been completed
			// with Enter.
			if(e.KeyValue == 13)
			{
				string creditCardNumber,ccType,expMonth,expYear,nameOnCard;
					
				// The whole contents of the box are handed to CreditCardSwipe for parsing.
				string swipeString = txtCreditCardNumber.Text;
				CreditCardSwipe swiper = new CreditCardSwipe();
				swiper.ParseCreditCard(swipeString);

				creditCardNumber = swiper.CreditCardNumber;
				// The parsed number is kept so a later save has the full number.
				m_CreditCardNumber = creditCardNumber;
				nameOnCard = swiper.CreditCardName;
				ccType = swiper.CreditCardType;
				expMonth = swiper.ExpirationMonth;
				expYear = swiper.ExpirationYear;
				
				// A parse with fewer than 12 digits or any missing field is rejected. Undo
				// restores the box's previous text.
				if(creditCardNumber==null || creditCardNumber.Length < 12
					|| nameOnCard == null || ccType==null || expMonth==null || expYear==null)
				{
					MessageBox.Show("There was a problem swiping the Credit Card\nPlease try again");
					txtCreditCardNumber.Undo();
					txtCreditCardNumber.Focus();
				}
				else
				{
					creditCardNumber.Insert(0,"XXXXXXXXXXXX");
					txtCreditCardNumber.Text =  creditCardNumber;
					txtNameOnCard.Text = nameOnCard;
					// The type list is replaced by the single parsed type, and it stays that way
					// until the form is created again.
					comboBoxCardType.Items.Clear();
					comboBoxCardType.Items.Add(ccType);
					CSUtilities.SetComboBoxTo(expMonth,comboBoxExpirationMonth);
					// The parsed two-digit year gets "20" in front, so "27" becomes "2027". It can
					// only match a year in the twelve-year range the form listed.
					CSUtilities.SetComboBoxTo("20" + expYear, comboBoxExpirationYear);
					CSUtilities.SetComboBoxTo(ccType,comboBoxCardType);
                    // The name is checked again after assignment, so an empty parsed name asks for
                    // another swipe.
                    if(txtNameOnCard.Text==null || txtNameOnCard.Text.Length==0)
					{
						MessageBox.Show("There was a problem reading the card, please try again");
						txtCreditCardNumber.Focus();
						txtCreditCardNumber.SelectAll();
					}
				}
			}
		}

		/// <summary>
		/// Converts a value for use inside a quoted SQL literal: null becomes an empty string, and
		/// each single quote is doubled, so it's becomes it''s.
		/// </summary>
		private static string SqlText(object value)
		{
			return value == null ? string.Empty : value.ToString().Replace("'","''");
		}

		private void txtCreditCardNumber_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			//***** Check to see if there are any 'on hold' tranasctions pending that are attached to this card.
			//***** If there are, throw up a message box and deny the delete.
			StringBuilder checkSQL = new StringBuilder();
			// A transaction with status 'H' linked to this card's id blocks the delete.
			checkSQL.Append("Select * from EFTTransactions Where Status = 'H' and LinkedTableID =  ");
			checkSQL.Append(creditCardInfo[m_CurrentCreditCard].CardID);
			DataSet ds = CSUtilities.GetDataSet("on hold credit card",checkSQL.ToString());
			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
				frmCSMessageBox hmm = new frmCSMessageBox("You cannot delete this card\r\nThere is a saved transaction that needs to be processed",3);
				hmm.ShowDialog();
			}
			else
			{
				checkSQL.Remove(0,checkSQL.Length);
				// Under PARAGON or OPEN_EDGE the stored VaultID is first deleted through CSEft.
				// The row is then removed without asking the user and whatever the service
				// returned, while TSYS and every other processor take the confirming branch below.
				if(CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON || CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE)
				{
					checkSQL.Append("Select * from CreditCardInfo Where CreditCardInfoID = ");
					checkSQL.Append(creditCardInfo[m_CurrentCreditCard].CardID);
					DataSet dsToken = CSUtilities.GetDataSet("deleting credit card",checkSQL.ToString());
					if(dsToken!=null && dsToken.Tables[0].Rows.Count>0)
					{
						string zipToken = dsToken.Tables[0].Rows[0]["VaultID"].ToString();
						CSEft eft = new CSEft();
						bool result = false;
						
						// The progress box is shown non-modally and refreshed, so it paints before
						// the blocking service call; it closes afterwards.
						frmCSMessageBox pb = new frmCSMessageBox("Deleting Card From Secure Server",0);
						pb.Show();
						pb.Refresh();
						result = eft.DeleteCreditCardToken(zipToken);
						pb.Close();
						
						if(result)
						{
							frmCSMessageBox ccToken = new frmCSMessageBox("This Card Has Been Deleted From The Secure Server",3);
							ccToken.ShowDialog();
						}
					}

					checkSQL.Remove(0,checkSQL.Length);
					checkSQL.Append("Delete from CreditCardInfo WHERE CreditCardInfoID = ");
					checkSQL.Append(creditCardInfo[m_CurrentCreditCard].CardID);
					// The row is removed by CardID. The fields are then cleared and the reload
					// redraws from the remaining rows.
					CSUtilities.IssueNonQuery(checkSQL.ToString());
					txtNameOnCard.Text = "";
					txtCreditCardNumber.Text = "";
					txtZipCode.Text	  = "";
					txtBillingAddress.Text = "";
					checkBoxPrimary.Checked = false;
					PopulateCreditCardControlsFromDB();
				}
				else
				{
					checkSQL.Append("Delete from CreditCardInfo WHERE CreditCardInfoID = ");
					checkSQL.Append(creditCardInfo[m_CurrentCreditCard].CardID);
					// Outside those two processors, the delete runs only after the user answers
					// Yes.
					if(MessageBox.Show("Are you sure you want to delete this card?","DELETE CARD",MessageBoxButtons.YesNo)==DialogResult.Yes)
					{
						CSUtilities.IssueNonQuery(checkSQL.ToString());
						txtNameOnCard.Text = "";
						txtCreditCardNumber.Text = "";
						txtZipCode.Text	  = "";
						txtBillingAddress.Text = "";
						checkBoxPrimary.Checked = false;
						PopulateCreditCardControlsFromDB();
					}
				}

			}

		}

		/// <summary>
		/// Asks CSEft for fresh details of the displayed card, using its VaultID, and writes back
		/// any change to the number or expiry.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			StringBuilder sqlCommand = new StringBuilder();
			sqlCommand.Append("Select * from CreditCardInfo Where CreditCardInfoID = ");
			sqlCommand.Append(creditCardInfo[m_CurrentCreditCard].CardID);
			// The row is re-read so the comparison uses the stored values instead of the cached
			// ones.
			DataSet ds = CSUtilities.GetDataSet("deleting credit card",sqlCommand.ToString());
			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
				string vaultNumber = ds.Tables[0].Rows[0]["VaultID"].ToString();
				string cardNumber = ds.Tables[0].Rows[0]["CreditCardNumber"].ToString();
				string expirationDate = ds.Tables[0].Rows[0]["ExpirationDate"].ToString();
				CSEft eft = new CSEft();
				string message = string.Empty;
				// A false result shows eft.ResultMessage and leaves the row unchanged.
				if(eft.UpdateCreditCard(vaultNumber))
				{
					// A returned expiry is compared with the stored one, and each difference adds
					// one line to the message.
					if(eft.ExpirationDate!=null && eft.ExpirationDate.CompareTo(expirationDate)!=0)
					{
						message =  "The expiration date has been updated for this card\r\n";
					}
					if(eft.CreditCardNumber.CompareTo(cardNumber)!=0)
					{
						message += "The credit card number has been updated for this card\r\n";
					}
					// Nothing is written when neither value changed, or when the returned expiry
					// is missing or shorter than six characters, which the month Substring(4,2)
					// below needs.
					if(message == string.Empty || eft.ExpirationDate == null || eft.ExpirationDate.Length<6)
					{
						frmCSMessageBox box = new frmCSMessageBox("There were not updates found for this card",3);
						box.ShowDialog();
						return;
					}
					else
					{
						message += "The database will be updated with the new information";
						frmCSMessageBox mb = new frmCSMessageBox(message,3);
						mb.ShowDialog();
						// The new expiry is read as yyyymmdd and shown in the combo boxes, just as
						// ShowNextCard does with stored dates.
						string year = eft.ExpirationDate.Substring(0,4);
						CSUtilities.SetComboBoxTo (year, comboBoxExpirationYear);

						// create the month for the month combo box
						string month = eft.ExpirationDate.Substring(4,2);
						CSUtilities.SetComboBoxTo (month, comboBoxExpirationMonth);
						txtCreditCardNumber.Text = eft.CreditCardNumber;
						sqlCommand.Remove(0,sqlCommand.Length);
						sqlCommand.Append("Update CreditCardInfo Set CreditCardNumber = '");
						sqlCommand.Append(SqlText(eft.CreditCardNumber));
						sqlCommand.Append("',ExpirationDate = ");
						// The expiry is appended unquoted, as a number; only the card number goes
						// through SqlText.
						sqlCommand.Append(eft.ExpirationDate);
						sqlCommand.Append(" Where CreditCardInfoID = ");
						sqlCommand.Append(creditCardInfo[m_CurrentCreditCard].CardID);
						CSUtilities.IssueNonQuery(sqlCommand.ToString());
					}
				}
				else
				{
					message = "There was an error updating this credit card\r\n" + eft.ResultMessage;
					frmCSMessageBox err = new frmCSMessageBox(message,3);
					err.ShowDialog();
				
				}
			}

		}
	}
}
