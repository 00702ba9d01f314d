/*
 * Shows a dialog that creates or edits one PaymentOptions row for a membership plan, chosen by the
 * plan and payment option IDs passed to the constructor. A payment option ID of "0" means a new
 * row. The constructor sets Spanish text where needed and loads the existing row when editing. It
 * then enables or disables the billing fields from global flags, and last from the static LifeTime
 * flag, which every instance shares. Edits to the amounts, the count and the frequency all feed
 * setTotal, which keeps the read-only total in hundredths. Save checks the frequency, count and
 * amount together, runs the prorate checks, builds an INSERT or UPDATE, and closes the form unless
 * the statement returns a negative count.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Adds or edits a payment option of a membership plan.
	/// </summary>
	public class frmAddPaymentOption : System.Windows.Forms.Form
	{
		private TextBoxCurrency txtFirstPayment;
		private TextBoxCurrency txtRecurringPayments;
		private TextBoxCurrency txtLastPayment;
		private System.Windows.Forms.TextBox txtHowManyPayments;
		/// <summary>
		/// Disabled in the designer, so only setTotal or the loaded row sets its value; its
		/// UnformattedString is what gets saved as TotalCost.
		/// </summary>
		private TextBoxCurrency txtTotalCost;
		private TextBoxCurrency txtRenewalFee;
		private GradientLabel gradientLabel;
		private CSButton saveButton;
		private CSButton cancelButton;
		private System.Windows.Forms.ComboBox comboBoxFrequency;
		private System.Windows.Forms.CheckBox checkBoxPassesExpireWithMembership;
		private System.Windows.Forms.TextBox txtFreePasses;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblFirstPayment;
		private System.Windows.Forms.Label lblRecurringPayments;
		private System.Windows.Forms.Label lblLastPayment;
		private System.Windows.Forms.Label lblHowManyPayments;
		private System.Windows.Forms.Label lblTotalCost;
		private System.Windows.Forms.Label lblRecurringFrequency;
		private System.Windows.Forms.Label lblRenewalFee;
		private System.Windows.Forms.Label lblIncludedGuestPasses;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblPartOfBillingModule;
		/// <summary>
		/// Saved as AddFirstPaymentToRenewal: 1 when checked, 0 otherwise.
		/// </summary>
		private System.Windows.Forms.CheckBox cbxChargeFirstPayment;
		/// <summary>
		/// Saved as Prorate. Checking it shows warnings at once, and the checks that block a save
		/// run again in saveButton_Click.
		/// </summary>
		private System.Windows.Forms.CheckBox chbxProrate;

		#region Definition
		/// <summary>
		/// The plan this option belongs to, written as LinkedTableID. It is kept as text and passed
		/// through ToSqlInteger before it goes into SQL.
		/// </summary>
		private string m_PlanID = "0";
		/// <summary>
		/// "0" means a new option; any other value is the PaymentOptionsID that is loaded here and
		/// later updated.
		/// </summary>
		private string m_PaymentID = "0";
		/// <summary>
		/// Decides between INSERT and UPDATE in saveButton_Click; the constructor sets it from
		/// m_PaymentID.
		/// </summary>
		private bool m_Adding = true;
		/// <summary>
		/// Static, so every instance of the form shares one value. The constructor reads it, so a
		/// caller must set it before creating the form. When true, the payment count comes from the
		/// frequency instead of the typed count.
		/// </summary>
		public static bool LifeTime
		{
			get
			{
				return m_LifeTime;
			}
			set
			{
				m_LifeTime = value;
			}
		}
		private static bool m_LifeTime = false;
		/// <summary>
		/// Each letter matches, by index, one of the seven frequency combo items, NONE through
		/// YEARLY. The letter at the selected index is stored as RecurringFrequency and looked up
		/// again on load, so the combo order and this string must change together.
		/// </summary>
		private string m_RecurringFrequencies = "NDWMQSY";
		private System.ComponentModel.Container components = null;
		#endregion Definition

		#region Constructors
		/// <summary>
		/// Order matters here. The Spanish items replace the combo list before
		/// PopulateThisPaymentOption picks an index. Each later flag block overrides the Enabled
		/// states set by earlier ones, and the lifetime block comes last, so it decides the final
		/// state of the count and last-payment boxes.
		/// </summary>
		public frmAddPaymentOption( string planID, string paymentID )
		{
			InitializeComponent();

			if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
			{
				this.Text = "Formas de pago";
				gradientLabel.Text = "Formas de pago";
				lblDescription.Text = "Descripción";
				lblFirstPayment.Text = "Pago inicial";
				lblLastPayment.Text = "Último pago";
				lblRecurringPayments.Text = "Pagos recurrentes";
				lblHowManyPayments.Text = "Número de pagos";
				lblRecurringFrequency.Text = "Frecuencia de recurrencia";
				lblTotalCost.Text = "Costo total";
				lblRenewalFee.Text = "Cuota de renovación";
				lblIncludedGuestPasses.Text = "Pases de acompañante incluidos";
				checkBoxPassesExpireWithMembership.Text = "Pases de acompañantes expiran con membresía";
				saveButton.Text = "Guardar y Salir";
				cancelButton.Text = "Cancelar";
				
				// The Spanish list keeps the same seven positions, so m_RecurringFrequencies still
				// maps by index.
				comboBoxFrequency.Items.Clear();

				comboBoxFrequency.Items.AddRange(new object[] {
					"NINGUNA",
					"DIARIA",
					"SEMANAL",
					"MENSUAL",
					"TRIMESTRAL",
					"SEMI ANNUAL",
					"ANUAL"});
			}

			m_PlanID = planID;
			m_PaymentID = paymentID;

			// A paymentID of "0" opens in add mode with the designer defaults. Any other value
			// loads that row, which fires TextChanged and SelectedIndexChanged and so recomputes
			// the total.
			if ( m_PaymentID == "0" )
			{
				m_Adding = true;
			}
			else
			{
				m_Adding = false;
				if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
				{
					gradientLabel.Text = "Editar formas de pago";
					this.Text = "Editar formas de pago";
				}
				else
				{
					gradientLabel.Text = "Edit Payment Option";
					this.Text = "Edit Payment Option";
				}
				PopulateThisPaymentOption();
			}

			// Without the billing module the recurring fields are locked, and their labels get a
			// star that matches the red notice.
			if ( CSGlobals.paidForInvoices == false )
			{
				txtRecurringPayments.Enabled = false;
				lblRecurringPayments.Text += " *";

				txtLastPayment.Enabled = false;
				lblLastPayment.Text += " *";

				txtHowManyPayments.Enabled = false;
				lblHowManyPayments.Text += " *";

				lblTotalCost.Text += " *";

				comboBoxFrequency.Enabled = false;

				lblRecurringFrequency.Text += " *";

				lblPartOfBillingModule.Visible = true;
			}
			else
			{
				txtRecurringPayments.Enabled = true;
				txtLastPayment.Enabled = true;
				txtHowManyPayments.Enabled = true;

				lblPartOfBillingModule.Visible = false;

				comboBoxFrequency.Enabled = true;
			}

			// Demo mode turns the recurring fields back on but leaves the notice visible.
			if ( CSGlobals.isDemo == true )
			{
				txtRecurringPayments.Enabled = true;
				txtLastPayment.Enabled = true;
				txtHowManyPayments.Enabled = true;

				lblPartOfBillingModule.Visible = true;

				comboBoxFrequency.Enabled = true;
			}

			// This club ID gets the recurring fields whatever the billing flag says, and the
			// notice is hidden.
			if ( CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CLUB_FITNESS_NY )
			{
				txtRecurringPayments.Enabled = true;
				txtLastPayment.Enabled = true;
				txtHowManyPayments.Enabled = true;

				lblPartOfBillingModule.Visible = false;

				comboBoxFrequency.Enabled = true;
			}

			// The count box shows a fixed word instead of a number. In this mode setTotal,
			// saveButton_Click and the prorate handler never parse it; they take the count from
			// the frequency or skip it.
			if ( m_LifeTime == true )
			{
				if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
				{
					txtHowManyPayments.Text = "INDEFINIDO";
				}
				else
				{
					txtHowManyPayments.Text = "Until Cancelled";
				}
				txtHowManyPayments.Enabled = false;
				txtLastPayment.Enabled = false;
			}
		}
		#endregion Constructors


		#region Dispose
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
		#endregion Dispose


		#region Designer generated code
		/// <summary>
		/// Designer layout. Besides placing controls, it wires the LostFocus, TextChanged,
		/// SelectedIndexChanged and Click handlers below, so renaming a handler needs the matching
		/// change here.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFirstPayment = new System.Windows.Forms.Label();
			this.lblRecurringPayments = new System.Windows.Forms.Label();
			this.lblLastPayment = new System.Windows.Forms.Label();
			this.lblHowManyPayments = new System.Windows.Forms.Label();
			this.lblTotalCost = new System.Windows.Forms.Label();
			this.lblRenewalFee = new System.Windows.Forms.Label();
			this.txtFirstPayment = new ElreRia.TextBoxCurrency();
			this.txtRecurringPayments = new ElreRia.TextBoxCurrency();
			this.txtLastPayment = new ElreRia.TextBoxCurrency();
			this.txtHowManyPayments = new System.Windows.Forms.TextBox();
			this.txtTotalCost = new ElreRia.TextBoxCurrency();
			this.txtRenewalFee = new ElreRia.TextBoxCurrency();
			this.gradientLabel = new ElreRia.GradientLabel();
			this.saveButton = new ElreRia.CSButton();
			this.cancelButton = new ElreRia.CSButton();
			this.lblRecurringFrequency = new System.Windows.Forms.Label();
			this.comboBoxFrequency = new System.Windows.Forms.ComboBox();
			this.lblIncludedGuestPasses = new System.Windows.Forms.Label();
			this.checkBoxPassesExpireWithMembership = new System.Windows.Forms.CheckBox();
			this.txtFreePasses = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblPartOfBillingModule = new System.Windows.Forms.Label();
			this.cbxChargeFirstPayment = new System.Windows.Forms.CheckBox();
			this.chbxProrate = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblFirstPayment
			// 
			this.lblFirstPayment.Location = new System.Drawing.Point(115, 112);
			this.lblFirstPayment.Name = "lblFirstPayment";
			this.lblFirstPayment.Size = new System.Drawing.Size(197, 18);
			this.lblFirstPayment.TabIndex = 0;
			this.lblFirstPayment.Text = "First Payment Amount";
			this.lblFirstPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRecurringPayments
			// 
			this.lblRecurringPayments.Location = new System.Drawing.Point(115, 176);
			this.lblRecurringPayments.Name = "lblRecurringPayments";
			this.lblRecurringPayments.Size = new System.Drawing.Size(197, 18);
			this.lblRecurringPayments.TabIndex = 1;
			this.lblRecurringPayments.Text = "Recurring Payment Amount";
			this.lblRecurringPayments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLastPayment
			// 
			this.lblLastPayment.Location = new System.Drawing.Point(115, 144);
			this.lblLastPayment.Name = "lblLastPayment";
			this.lblLastPayment.Size = new System.Drawing.Size(197, 18);
			this.lblLastPayment.TabIndex = 2;
			this.lblLastPayment.Text = "Last Payment Amount";
			this.lblLastPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblHowManyPayments
			// 
			this.lblHowManyPayments.Location = new System.Drawing.Point(115, 208);
			this.lblHowManyPayments.Name = "lblHowManyPayments";
			this.lblHowManyPayments.Size = new System.Drawing.Size(197, 18);
			this.lblHowManyPayments.TabIndex = 3;
			this.lblHowManyPayments.Text = "How Many Recurring Payments";
			this.lblHowManyPayments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTotalCost
			// 
			this.lblTotalCost.Location = new System.Drawing.Point(115, 272);
			this.lblTotalCost.Name = "lblTotalCost";
			this.lblTotalCost.Size = new System.Drawing.Size(197, 18);
			this.lblTotalCost.TabIndex = 4;
			this.lblTotalCost.Text = "Total Cost";
			this.lblTotalCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRenewalFee
			// 
			this.lblRenewalFee.Location = new System.Drawing.Point(115, 304);
			this.lblRenewalFee.Name = "lblRenewalFee";
			this.lblRenewalFee.Size = new System.Drawing.Size(197, 18);
			this.lblRenewalFee.TabIndex = 5;
			this.lblRenewalFee.Text = "Renewal Fee";
			this.lblRenewalFee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFirstPayment
			// 
			this.txtFirstPayment.Location = new System.Drawing.Point(346, 112);
			this.txtFirstPayment.MaxLength = 12;
			this.txtFirstPayment.Name = "txtFirstPayment";
			this.txtFirstPayment.Size = new System.Drawing.Size(112, 20);
			this.txtFirstPayment.TabIndex = 1;
			this.txtFirstPayment.Text = "0";
			this.txtFirstPayment.UnformattedString = "000";
			this.txtFirstPayment.LostFocus += new System.EventHandler(this.txtFirstPayment_LostFocus);
			// 
			// txtRecurringPayments
			// 
			this.txtRecurringPayments.Location = new System.Drawing.Point(346, 176);
			this.txtRecurringPayments.Name = "txtRecurringPayments";
			this.txtRecurringPayments.Size = new System.Drawing.Size(112, 20);
			this.txtRecurringPayments.TabIndex = 3;
			this.txtRecurringPayments.Text = "0";
			this.txtRecurringPayments.UnformattedString = "000";
			this.txtRecurringPayments.LostFocus += new System.EventHandler(this.txtRecurringPayments_LostFocus);
			// 
			// txtLastPayment
			// 
			this.txtLastPayment.Location = new System.Drawing.Point(346, 144);
			this.txtLastPayment.Name = "txtLastPayment";
			this.txtLastPayment.Size = new System.Drawing.Size(112, 20);
			this.txtLastPayment.TabIndex = 2;
			this.txtLastPayment.Text = "0";
			this.txtLastPayment.UnformattedString = "000";
			this.txtLastPayment.LostFocus += new System.EventHandler(this.txtLastPayment_LostFocus);
			// 
			// txtHowManyPayments
			// 
			this.txtHowManyPayments.Location = new System.Drawing.Point(346, 208);
			this.txtHowManyPayments.Name = "txtHowManyPayments";
			this.txtHowManyPayments.Size = new System.Drawing.Size(112, 20);
			this.txtHowManyPayments.TabIndex = 4;
			this.txtHowManyPayments.Text = "0";
			this.txtHowManyPayments.TextChanged += new System.EventHandler(this.txtHowManyPayments_TextChanged);
			// 
			// txtTotalCost
			// 
			this.txtTotalCost.Enabled = false;
			this.txtTotalCost.Location = new System.Drawing.Point(346, 272);
			this.txtTotalCost.Name = "txtTotalCost";
			this.txtTotalCost.Size = new System.Drawing.Size(112, 20);
			this.txtTotalCost.TabIndex = 6;
			this.txtTotalCost.Text = "0";
			this.txtTotalCost.UnformattedString = "000";
			// 
			// txtRenewalFee
			// 
			this.txtRenewalFee.Location = new System.Drawing.Point(346, 304);
			this.txtRenewalFee.Name = "txtRenewalFee";
			this.txtRenewalFee.Size = new System.Drawing.Size(112, 20);
			this.txtRenewalFee.TabIndex = 7;
			this.txtRenewalFee.Text = "0";
			this.txtRenewalFee.UnformattedString = "000";
			this.txtRenewalFee.LostFocus += new System.EventHandler(this.txtRenewalFee_LostFocus);
			// 
			// gradientLabel
			// 
			this.gradientLabel.BeginColor = System.Drawing.Color.Yellow;
			this.gradientLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.gradientLabel.DrawGradient = true;
			this.gradientLabel.EndColor = System.Drawing.Color.Black;
			this.gradientLabel.FlipLabel = true;
			this.gradientLabel.FlipText = true;
			this.gradientLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.gradientLabel.ForeColor = System.Drawing.Color.White;
			this.gradientLabel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.gradientLabel.Location = new System.Drawing.Point(0, 0);
			this.gradientLabel.Name = "gradientLabel";
			this.gradientLabel.Size = new System.Drawing.Size(60, 543);
			this.gradientLabel.TabIndex = 12;
			this.gradientLabel.Text = "Add Payment Option";
			this.gradientLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(152, 484);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(136, 42);
			this.saveButton.TabIndex = 12;
			this.saveButton.Text = "&Save && Exit";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(361, 484);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(136, 42);
			this.cancelButton.TabIndex = 13;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// lblRecurringFrequency
			// 
			this.lblRecurringFrequency.Location = new System.Drawing.Point(115, 240);
			this.lblRecurringFrequency.Name = "lblRecurringFrequency";
			this.lblRecurringFrequency.Size = new System.Drawing.Size(197, 18);
			this.lblRecurringFrequency.TabIndex = 15;
			this.lblRecurringFrequency.Text = "Recurring Frequency";
			this.lblRecurringFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxFrequency
			// 
			this.comboBoxFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFrequency.Items.AddRange(new object[] {
            "NONE",
            "DAILY",
            "WEEKLY",
            "MONTHLY",
            "QUARTERLY",
            "SEMI ANNUAL",
            "YEARLY"});
			this.comboBoxFrequency.Location = new System.Drawing.Point(346, 240);
			this.comboBoxFrequency.Name = "comboBoxFrequency";
			this.comboBoxFrequency.Size = new System.Drawing.Size(112, 21);
			this.comboBoxFrequency.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrequency_SelectedIndexChanged);
			this.comboBoxFrequency.TabIndex = 5;
			// 
			// lblIncludedGuestPasses
			// 
			this.lblIncludedGuestPasses.Location = new System.Drawing.Point(115, 344);
			this.lblIncludedGuestPasses.Name = "lblIncludedGuestPasses";
			this.lblIncludedGuestPasses.Size = new System.Drawing.Size(197, 18);
			this.lblIncludedGuestPasses.TabIndex = 16;
			this.lblIncludedGuestPasses.Text = "Included Guest Passes ";
			this.lblIncludedGuestPasses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxPassesExpireWithMembership
			// 
			this.checkBoxPassesExpireWithMembership.Location = new System.Drawing.Point(120, 403);
			this.checkBoxPassesExpireWithMembership.Name = "checkBoxPassesExpireWithMembership";
			this.checkBoxPassesExpireWithMembership.Size = new System.Drawing.Size(448, 24);
			this.checkBoxPassesExpireWithMembership.TabIndex = 10;
			this.checkBoxPassesExpireWithMembership.Text = "Passes Expire With Membership";
			// 
			// txtFreePasses
			// 
			this.txtFreePasses.Location = new System.Drawing.Point(346, 336);
			this.txtFreePasses.Name = "txtFreePasses";
			this.txtFreePasses.Size = new System.Drawing.Size(112, 20);
			this.txtFreePasses.TabIndex = 8;
			this.txtFreePasses.Text = "0";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(202, 14);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(253, 23);
			this.lblDescription.TabIndex = 17;
			this.lblDescription.Text = "Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(106, 46);
			this.txtDescription.MaxLength = 123;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(446, 20);
			this.txtDescription.TabIndex = 0;
			// 
			// lblPartOfBillingModule
			// 
			this.lblPartOfBillingModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPartOfBillingModule.ForeColor = System.Drawing.Color.Red;
			this.lblPartOfBillingModule.Location = new System.Drawing.Point(101, 72);
			this.lblPartOfBillingModule.Name = "lblPartOfBillingModule";
			this.lblPartOfBillingModule.Size = new System.Drawing.Size(417, 28);
			this.lblPartOfBillingModule.TabIndex = 19;
			this.lblPartOfBillingModule.Text = "Fields marked with a * are part of the billing module";
			this.lblPartOfBillingModule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxChargeFirstPayment
			// 
			this.cbxChargeFirstPayment.Location = new System.Drawing.Point(120, 441);
			this.cbxChargeFirstPayment.Name = "cbxChargeFirstPayment";
			this.cbxChargeFirstPayment.Size = new System.Drawing.Size(448, 24);
			this.cbxChargeFirstPayment.TabIndex = 11;
			this.cbxChargeFirstPayment.Text = "First Payment Is Charged When Renewing In Addition To Renewal Fee";
			this.cbxChargeFirstPayment.CheckedChanged += new System.EventHandler(this.cbxChargeFirstPayment_CheckedChanged);
			// 
			// chbxProrate
			// 
			this.chbxProrate.Location = new System.Drawing.Point(120, 368);
			this.chbxProrate.Name = "chbxProrate";
			this.chbxProrate.Size = new System.Drawing.Size(145, 24);
			this.chbxProrate.TabIndex = 9;
			this.chbxProrate.Text = "Prorate First Payment";
			this.chbxProrate.CheckedChanged += new System.EventHandler(this.chbxProrate_CheckedChanged);
			// 
			// frmAddPaymentOption
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 543);
			this.ControlBox = false;
			this.Controls.Add(this.chbxProrate);
			this.Controls.Add(this.cbxChargeFirstPayment);
			this.Controls.Add(this.lblPartOfBillingModule);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtFreePasses);
			this.Controls.Add(this.txtRenewalFee);
			this.Controls.Add(this.txtTotalCost);
			this.Controls.Add(this.txtHowManyPayments);
			this.Controls.Add(this.txtLastPayment);
			this.Controls.Add(this.txtRecurringPayments);
			this.Controls.Add(this.txtFirstPayment);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.checkBoxPassesExpireWithMembership);
			this.Controls.Add(this.lblIncludedGuestPasses);
			this.Controls.Add(this.comboBoxFrequency);
			this.Controls.Add(this.lblRecurringFrequency);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.gradientLabel);
			this.Controls.Add(this.lblRenewalFee);
			this.Controls.Add(this.lblTotalCost);
			this.Controls.Add(this.lblHowManyPayments);
			this.Controls.Add(this.lblLastPayment);
			this.Controls.Add(this.lblRecurringPayments);
			this.Controls.Add(this.lblFirstPayment);
			this.Name = "frmAddPaymentOption";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Payment Option";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Designer generated code
	

		#region Methods
		private void comboBoxFrequency_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// In lifetime mode the frequency sets the payment count, so a new selection changes
			// the total.
			setTotal();
		}

		/// <summary>
		/// Rebuilds txtTotalCost as count × recurring + first + last, treating each NumericValue as
		/// an integer in hundredths. Example: 12 payments of 2500 with a first payment of 5000 and
		/// a last of 0 give 35000, shown as "350.00" with UnformattedString "35000".
		/// </summary>
		private void setTotal()
		{
			int totalCost = 0;
			int howManyPayments = 1;
			string tmpTotal;

			if ( m_LifeTime == false )
			{
				try
				{
					// Text that is not a whole number, such as "" or "abc", throws here and falls
					// back to one payment.
					howManyPayments = System.Convert.ToInt32( txtHowManyPayments.Text.ToString() );
				}
				catch
				{
					howManyPayments = 1;
				}
			}
			else
			{
				try
				{
					// Maps the frequency to payments per year: NONE 0, DAILY 365, WEEKLY 52,
					// MONTHLY 12, QUARTERLY 4, SEMI ANNUAL 2, YEARLY 1. With no selection the
					// index is -1, which gives 1.
					int howLong = comboBoxFrequency.SelectedIndex;
					if ( howLong == 0 )
						howManyPayments = 0;
					else if ( howLong == 1 )
						howManyPayments = 365;
					else if ( howLong == 2 )
						howManyPayments = 52;
					else if ( howLong == 3 )
						howManyPayments = 12;
					else if ( howLong == 4 )
						howManyPayments = 4;
					else if ( howLong == 5 )
						howManyPayments = 2;
					else if ( howLong == 6 )
						howManyPayments = 1;
					else
						howManyPayments = 1;
				}
				catch (Exception ex )
				{
                    System.Diagnostics.Debug.WriteLine(ex.Message);
					howManyPayments = 12;
				}
			}

			// A zero or negative count still counts one recurring payment, so NONE or a typed 0
			// gives recurring + first + last.
			if ( howManyPayments <= 0 )
			{
				howManyPayments = 1;
			}

			totalCost = howManyPayments * txtRecurringPayments.NumericValue;
			totalCost += txtFirstPayment.NumericValue;
			totalCost += txtLastPayment.NumericValue;

			tmpTotal = System.Convert.ToString( totalCost );

			// Puts the decimal point before the last two digits, so 35000 becomes "350.00". Totals
			// of one or two digits, such as 50, are written as they are before ValidateFormat
			// runs.
			if ( tmpTotal.Length > 2 )
			{
				txtTotalCost.UnformattedString = tmpTotal;
				txtTotalCost.Text = tmpTotal.Substring( 0, tmpTotal.Length-2 );
				txtTotalCost.Text += ".";
				txtTotalCost.Text += tmpTotal.Substring( tmpTotal.Length-2, 2 );
			}
			else
			{
				txtTotalCost.Text = tmpTotal;
				txtTotalCost.UnformattedString = tmpTotal;
			}

			txtTotalCost.ValidateFormat();
		}

		private void cancelButton_Click( object sender, System.EventArgs e )
		{
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			base.Dispose();
		}

		/// <summary>
		/// Turns a value into digits that can be placed in a statement. It trims the value, parses
		/// it as a 64-bit integer and returns its standard form, or "0" if parsing fails. Example:
		/// " 42 " gives "42" and "-7" gives "-7", while "Until Cancelled", "" or null give "0".
		/// </summary>
		private static string ToSqlInteger( string value )
		{
			long number;
			if ( value != null && long.TryParse( value.Trim(), out number ) )
			{
				return number.ToString();
			}
			return "0";
		}

		/// <summary>
		/// Each failed check shows a message and returns with the form still open; only the last
		/// branch builds and runs SQL.
		/// </summary>
		private void saveButton_Click( object sender, System.EventArgs e )
		{
			string numberofPayments = "1";
			// SelectedIndex is -1 when nothing is chosen; it is raised to 0 below, before it
			// indexes m_RecurringFrequencies.
			int recurring = comboBoxFrequency.SelectedIndex;
			if ( m_LifeTime == true )
			{
				if ( txtRecurringPayments.NumericValue > 0 )
				{
					try
					{
						if ( recurring == 0 )
							numberofPayments = "0";
						else if ( recurring == 1 )
							numberofPayments = "365";
						else if ( recurring == 2 )
							numberofPayments = "52";
						else if ( recurring == 3 )
							numberofPayments = "12";
						else if ( recurring == 4 )
							numberofPayments = "4";
						else if ( recurring == 5 )
							numberofPayments = "2";
						else if ( recurring == 6 )
							numberofPayments = "1";
						else
							numberofPayments = "12";
					}
					catch (Exception ex)
					{
                        System.Diagnostics.Debug.WriteLine(ex.Message);
						numberofPayments = "12";
					}
					numberofPayments = "12";
				}
				else
				{
					numberofPayments = "0";
				}
			}
			else
			{
				// Kept as the typed text. The checks below compare it with "0", and ToSqlInteger
				// turns it into a number when it goes into SQL.
				numberofPayments = txtHowManyPayments.Text;
			}
			StringBuilder sqlCmd = new StringBuilder();
			if ( recurring < 0 )
			{
				recurring = 0;
			}
			// Make sure they entered who many months to recurr
			if ( recurring == 0 && txtRecurringPayments.NumericValue > 0 )
			{
				if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
				{
					System.Windows.Forms.MessageBox.Show( this, "Debe seleccionar una frecuencia de pagos", "Seleccione frecuencia de pagos", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand );
				}
				else
				{
					System.Windows.Forms.MessageBox.Show( this, "You must select a recurring frequency for the payments", "Choose frequency", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				}
			}
			else if ( numberofPayments == "0" && txtRecurringPayments.NumericValue > 0 )
			{
				if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
				{
					System.Windows.Forms.MessageBox.Show( this, "Debe ingresar el número de pagos recurrentes" );
				}
				else
				{
					System.Windows.Forms.MessageBox.Show( this, "You must enter how many recurring payments are to be made" );
				}
			}
			else if ( recurring > 0 && txtRecurringPayments.NumericValue == 0 )
			{
				if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
				{
					System.Windows.Forms.MessageBox.Show( this, "Debe seleccionar el monto por concepto de pagos recurrentes", "Seleccione el monto en pagos recurrentes", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand );
				}
				else
				{
					System.Windows.Forms.MessageBox.Show( this, "You must enter an amount for the recurring payments", "Choose frequency", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand );
				}
			}
			else
			{
				string prorateFirstPayment = "0";
				// Each failed prorate rule unchecks the box and returns without saving, so the
				// user can press save again.
				if ( chbxProrate.Checked == true )
				{
					if ( CSGlobals.DefaultBillingDOM == 0 )
					{
						System.Windows.Forms.MessageBox.Show( "You cannot prorate payments if you don't have a default billing day of month" );
						chbxProrate.Checked = false;
						return;
					}

					// recurring is at least 0 here, so the index is in range; indices 1 and 2 hold
					// D and W.
					if ( m_RecurringFrequencies[recurring] == 'D' )
					{
						System.Windows.Forms.MessageBox.Show( "You cannot prorate daily recurring plans" );
						chbxProrate.Checked = false;
						return;
					}

					if ( m_RecurringFrequencies[recurring] == 'W' )
					{
						System.Windows.Forms.MessageBox.Show( "You cannot prorate weekly recurring plans" );
						chbxProrate.Checked = false;
						return;
					}

					prorateFirstPayment = (1).ToString();
					// Indices above 3 are QUARTERLY, SEMI ANNUAL and YEARLY. For these the user
					// chooses in frmStartFirstPayment, and its StartPayments value replaces the 1
					// stored as Prorate.
					if ( comboBoxFrequency.SelectedIndex > 3 )
					{
						int amountDue = CSUtilities.RemoveFormatting( txtFirstPayment.Text );
						frmStartFirstPayment form = new frmStartFirstPayment( recurring, m_PaymentID, amountDue );
						form.ShowDialog();
						prorateFirstPayment = form.StartPayments.ToString();
					}
				}
				if ( m_Adding == true )
				{
					// Values follow this 21-column list by position: 3 for LinkedToTable, zeros
					// for InEffectFrom, InEffectTo and InitiationFee, amounts as unformatted
					// hundredths, OfferPriority and FirstRecurringStarts fixed at 1, and Deleted
					// at 0.
					sqlCmd.Append( "INSERT INTO PaymentOptions (LinkedToTable,LinkedTableID,InEffectFrom,InEffectTo,InitiationFee,FirstPaymentAmount,PaymentsAmount,LastPaymentAmount,RenewalFee,NumberOfPayments,TotalCost,RecurringFrequency,FreeGuestPasses,GuestPassesExpireWithMembership,OfferPriority,Description,ClubID,FirstRecurringStarts,AddFirstPaymentToRenewal,Prorate,Deleted) " );
					sqlCmd.Append( "VALUES ( " );
					sqlCmd.Append( 3 );
					sqlCmd.Append( "," );
					sqlCmd.Append( ToSqlInteger( m_PlanID ) );
					sqlCmd.Append( "," );
					sqlCmd.Append( "0,0,0," );	// won't be populated for now
					sqlCmd.Append( txtFirstPayment.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( txtRecurringPayments.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( txtLastPayment.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( txtRenewalFee.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( ToSqlInteger( numberofPayments ) );
					sqlCmd.Append( "," );
					sqlCmd.Append( txtTotalCost.UnformattedString );
					sqlCmd.Append( "," );
					// The single frequency letter is quoted as a SQL string, for example 'M' for
					// MONTHLY.
					sqlCmd.Append( "'" + m_RecurringFrequencies[recurring].ToString() + "'" );
					sqlCmd.Append( "," + ToSqlInteger( txtFreePasses.Text ) );
					if ( checkBoxPassesExpireWithMembership.Checked )
					{
						sqlCmd.Append( ",1" );
					}
					else
					{
						sqlCmd.Append( ",0" );
					}
					sqlCmd.Append( ",1" );
					sqlCmd.Append( ",'" );
					// Doubling each apostrophe keeps the text inside its SQL literal, so it's is
					// written as 'it''s'.
					sqlCmd.Append( txtDescription.Text.Replace("'", "''") );
					sqlCmd.Append( "'," );
					sqlCmd.Append( CSGlobals.ClubID );
                    sqlCmd.Append(",1");
					sqlCmd.Append( "," );
					if ( cbxChargeFirstPayment.Checked == true )
					{
						sqlCmd.Append( "1" );
					}
					else
					{
						sqlCmd.Append( "0" );
					}
					sqlCmd.Append( "," );
					sqlCmd.Append( prorateFirstPayment );
					sqlCmd.Append( ",0)" );
				}
				else
				{
					// Writes the same fields as the insert except LinkedToTable, LinkedTableID,
					// ClubID and Deleted, which keep their stored values.
					sqlCmd.Append( "UPDATE PaymentOptions Set " );
					sqlCmd.Append( "InEffectFrom = 0" );
					sqlCmd.Append( "," );
					sqlCmd.Append( "InEffectTo = 0" );
					sqlCmd.Append( "," );
					sqlCmd.Append( "InitiationFee = 0" );
					sqlCmd.Append( "," );
					sqlCmd.Append( "FirstPaymentAmount = " );
					sqlCmd.Append( txtFirstPayment.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( "PaymentsAmount = " );
					sqlCmd.Append( txtRecurringPayments.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( "LastPaymentAmount = " );
					sqlCmd.Append( txtLastPayment.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( "RenewalFee = " );
					sqlCmd.Append( txtRenewalFee.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( "NumberOfPayments = " );
					sqlCmd.Append( ToSqlInteger( numberofPayments ) );
					sqlCmd.Append( "," );
					sqlCmd.Append( "TotalCost = " );
					sqlCmd.Append( txtTotalCost.UnformattedString );
					sqlCmd.Append( "," );
					sqlCmd.Append( "RecurringFrequency = '" );
					sqlCmd.Append( m_RecurringFrequencies[recurring] );
					sqlCmd.Append( "'," );
					sqlCmd.Append( "FreeGuestPasses = " );
					sqlCmd.Append( ToSqlInteger( txtFreePasses.Text ) );
					sqlCmd.Append( "," );
					sqlCmd.Append( "GuestPassesExpireWithMembership = " );
					if ( checkBoxPassesExpireWithMembership.Checked )
					{
						sqlCmd.Append( "1" );
					}
					else
					{
						sqlCmd.Append( "0" );
					}
					sqlCmd.Append( "," );
					sqlCmd.Append( "OfferPriority = 1," );
					sqlCmd.Append( "Description = '" );
					sqlCmd.Append( txtDescription.Text.Replace("'", "''") );
					sqlCmd.Append( "'," );
					sqlCmd.Append( "FirstRecurringStarts = " );
					sqlCmd.Append( "1" );
					sqlCmd.Append( ",AddFirstPaymentToRenewal = " );
					if ( cbxChargeFirstPayment.Checked == true )
					{
						sqlCmd.Append( "1" );
					}
					else
					{
						sqlCmd.Append( "0" );
					}
					sqlCmd.Append( ",Prorate = " );
					sqlCmd.Append( prorateFirstPayment );
					sqlCmd.Append( " Where PaymentOptionsID = " );
					// Parsed, so an ID that is not a number becomes 0 in the WHERE clause.
					sqlCmd.Append( ToSqlInteger( m_PaymentID ) );
				}
				try
				{
					// A database error is shown and the form stays open. The form is disposed
					// below only when the statement succeeded.
					if ( CSUtilities.IssueNonQuery( sqlCmd.ToString() ) < 0 )
						return;
				}
				catch
				{
				}
				if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
				base.Dispose();
			}
		}

		/// <summary>
		/// Each amount box formats its text when focus leaves, then the total is recomputed from
		/// the new NumericValue.
		/// </summary>
		private void txtFirstPayment_LostFocus( object sender, System.EventArgs e )
		{
			txtFirstPayment.ValidateFormat();
			txtFirstPayment.ShowFormattedString();
			setTotal();
		}

		private void txtHowManyPayments_TextChanged( object sender, System.EventArgs e )
		{
			setTotal();
		}

		private void txtRecurringPayments_LostFocus( object sender, System.EventArgs e )
		{
			txtRecurringPayments.ValidateFormat();
			txtRecurringPayments.ShowFormattedString();
			setTotal();
		}

		private void txtLastPayment_LostFocus( object sender, System.EventArgs e )
		{
			txtLastPayment.ValidateFormat();
			txtLastPayment.ShowFormattedString();
			setTotal();
		}

		/// <summary>
		/// The renewal fee is not part of the total, so no recompute follows.
		/// </summary>
		private void txtRenewalFee_LostFocus( object sender, System.EventArgs e )
		{
			txtRenewalFee.ValidateFormat();
			txtRenewalFee.ShowFormattedString();
		}

		/// <summary>
		/// Loads the row for m_PaymentID into the controls if it is not deleted; with no matching
		/// row the designer defaults stay. Setting Text and SelectedIndex here fires the change
		/// handlers, so setTotal runs during loading and the total shown is recomputed from the
		/// loaded amounts.
		/// </summary>
		private void PopulateThisPaymentOption()
		{
			string SQLCmd = "Select * from PaymentOptions WHERE Deleted = 0 AND PaymentOptionsID = " + ToSqlInteger( this.m_PaymentID );
			DataSet dsTable = CSUtilities.GetDataSet("PO", SQLCmd);
			if ( dsTable != null )
			{
				string tmpString;
					
				foreach(DataRow dr in dsTable.Tables[0].Rows)
				{
					tmpString = dr["FirstPaymentAmount"].ToString();
					txtFirstPayment.Text = CSUtilities.FormatCurrency( tmpString );
					txtFirstPayment.ValidateFormat();

					tmpString = dr["LastPaymentAmount"].ToString();
					txtLastPayment.Text = CSUtilities.FormatCurrency( tmpString );
					txtLastPayment.ValidateFormat();

					tmpString = dr["PaymentsAmount"].ToString();
					txtRecurringPayments.Text = CSUtilities.FormatCurrency( tmpString );
					txtRecurringPayments.ValidateFormat();

					tmpString = dr["TotalCost"].ToString();
					txtTotalCost.Text = CSUtilities.FormatCurrency( tmpString );
					txtTotalCost.ValidateFormat();

					tmpString = dr["RenewalFee"].ToString();
					txtRenewalFee.Text = CSUtilities.FormatCurrency( tmpString );
					txtRenewalFee.ValidateFormat();

					txtHowManyPayments.Text = dr["NumberOfPayments"].ToString();
					txtFreePasses.Text = dr["FreeGuestPasses"].ToString();

					// The first letter of the stored code picks the combo index, so "M" selects 3
					// (MONTHLY); an unknown letter leaves NONE.
					tmpString = dr["RecurringFrequency"].ToString().Trim();
					int i = 0;
					
					comboBoxFrequency.SelectedIndex = 0;
					for(i=0;i<m_RecurringFrequencies.Length;i++)
					{
						if ( m_RecurringFrequencies[i] == tmpString[0] )
						{
							comboBoxFrequency.SelectedIndex = i;
							break;
						}
					}
					int temp = 0;
					// For these DBMS values the flag comes back as a bool, and for others as an
					// int; both are turned into 0 or 1 before the box is set.
					if ( CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3 || CSGlobals.DBMS == 5 || CSGlobals.DBMS == 4 )
					{
                        if ((bool)dr["GuestPassesExpireWithMembership"])
                        {
                            temp = 1;
                        }
                        else
                        {
                            temp = 0;
                        }
					}
					else
					{
						temp = (int)dr["GuestPassesExpireWithMembership"];
					}
					checkBoxPassesExpireWithMembership.Checked = (temp==0?false:true);

					txtDescription.Text = dr["Description"].ToString();
					if ( (int)dr["AddFirstPaymentToRenewal"] == 0 )
					{
						cbxChargeFirstPayment.Checked = false;
					}
					else
					{
						cbxChargeFirstPayment.Checked = true;
					}

					// Checking the box here also runs chbxProrate_CheckedChanged, so its warnings
					// can appear while the form is loading.
					if ( (int)dr["Prorate"] == 0 )
					{
						chbxProrate.Checked = false;
					}
					else
					{
						chbxProrate.Checked = true;
					}
				}
			}
		}

		private void cbxChargeFirstPayment_CheckedChanged( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// Runs only when the box becomes checked, and it only warns. It never unchecks the box;
		/// saveButton_Click makes the checks that block a save.
		/// </summary>
		private void chbxProrate_CheckedChanged( object sender, System.EventArgs e )
		{
			if ( chbxProrate.Checked == true )
			{
				try
				{
					int howmany = 0;
					// Lifetime plans skip the count and amount checks.
					if ( m_LifeTime == true )
						howmany = 12;
					else
					{
						int startDateCycle = 0;
						try
						{
							StringBuilder sqlCmd = new StringBuilder();
							sqlCmd.Append("Select * from MembershipPlan Where PlanID = ");
							sqlCmd.Append( ToSqlInteger( m_PlanID ) );
							DataSet dsDates = CSUtilities.GetDataSet( "has static dates", sqlCmd.ToString() );
							if ( dsDates != null && dsDates.Tables[0].Rows.Count > 0 )
							{
								// A nonzero StartDate on the plan allows prorating even with no
								// count or recurring amount; a failed lookup leaves 0.
								startDateCycle = (int)dsDates.Tables[0].Rows[0]["StartDate"];
							}
						}
						catch ( Exception ex )
						{
                            System.Diagnostics.Debug.WriteLine(ex.Message);
						}
						// A count that is not a number throws here, and the outer catch shows the
						// same warning.
						howmany = System.Convert.ToInt32(txtHowManyPayments.Text);
						if ( howmany <= 0 && startDateCycle == 0 )
						{
							System.Windows.Forms.MessageBox.Show( this, "Pro-rate is not allowed when not using recurring payments and membership starts on day of purchase", "Pro-rating not allowed" );
						}
						int recurring = System.Convert.ToInt32(CSUtilities.RemoveFormatting( txtRecurringPayments.Text ));
						if ( recurring <= 0 && startDateCycle == 0 )
						{
							System.Windows.Forms.MessageBox.Show( this, "Pro-rate is not allowed when not using recurring payments and membership starts on day of purchase", "Pro-rating not allowed" );
						}
					}
				}
				catch ( Exception ex )
				{
                    System.Diagnostics.Debug.WriteLine(ex.Message);
					System.Windows.Forms.MessageBox.Show( this, "Pro-rate is not allowed when not using recurring payments and membership starts on day of purchase", "Pro-rating not allowed" );
				}

				// Checked separately from the checks above, so one click can show both warnings.
				if ( CSGlobals.DefaultBillingDOM == 0 )
				{
					System.Windows.Forms.MessageBox.Show( "You must set a default billing day of month in the billing screen to pro-rate" );
				}
			}
		}
		#endregion Methods
	}
}
