/*
 * Loads and edits one club's billing settings. These cover invoice terms, fees, the default
 * billing day of month, a flag for summing invoice totals, and the addresses and subject line used
 * for emailed invoices. The constructor translates captions for Spanish clubs, then fills each
 * section with queries keyed on CSGlobals.ClubID. Invoice terms are written by the two-mode Edit
 * Terms button, while Save Changes writes the billing day, the sum flag and the email fields. Fee
 * edits go through frmAddFee, and the list reloads after each dialog closes. m_MadeChanges records
 * checkbox edits so that Done can offer to save before the form is disposed.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElreRia
{
	public class frmBillingSettings : Form
	{
		private GroupBox grpInvoiceTerms;
		private TextBox textBoxNetDays;
		private GroupBox grpFees;
		private CSButton csButtonEditFee;
		private CSButton buttonAddFee;
		private ListView listViewFees;
		private ColumnHeader colFeeDescription;
		private ColumnHeader colFeeAmount;
		private ColumnHeader colFeeID;
		private CSButton buttonCancelEdit;
		private CSButton buttonEditTerms;
		private CSButton buttonDone;
		private CheckBox checkBoxDayOfPurchase;
		private CheckBox checkBoxDefaultDOM;
		private Label lblDefaultBillingDOM;
		private ComboBox cboDefaultBillingDOM;
		private CSButton buttonSave;
		/// <summary>
		/// True while the invoice terms are in edit mode; buttonEditTerms_Click reads it to decide
		/// whether a click saves the terms or starts editing, and it is set through
		/// SetInvoiceTermsEnabled.
		/// </summary>
		private bool m_IsEditingTerms;
		private TextBox textBoxGraceDays;
		private CSButton buttonBody;
		private TextBox txtSubjectLine;
		private TextBox txtBCCAddress;
		private TextBox txtCCAddress;
		private TextBox txtFromAddress;
		private CSButton buttonTestEmailSettings;
		private Label lblinvoicedue;
		private Label lbllatefeecharged;
		private Label lblzero;
		private GroupBox grpbillingday;
		private GroupBox grpemailsettings;
		private Label lblsubject;
		private Label lblbcc;
		private Label lblcc;
		private Label lblfrom;
		private GradientLabel lblBillingSettings;
		private CSButton btnEmailSettings;
		/// <summary>
		/// Set by both billing-day checkbox handlers and cleared at the start of SaveChanges;
		/// buttonDone_Click asks about saving only when it is true.
		/// </summary>
		private bool m_MadeChanges;
		/// <summary>
		/// These email fields are filled by GetEmailSettings from the stored EmailSettings row and
		/// are read only by the test-email handler.
		/// </summary>
		private string m_FromEmail;
		private string m_EmailSubjectLine;
		private string m_EmailBody;
		private string m_CopyTo;
		private string m_EmailPassword;
		private string m_BlindCopyTo;
		private string m_EmailSMTP;
		private string m_EmailAccountName;
		private int m_EmailPort;
		/// <summary>
		/// The authentication and SSL flags are stored as ints: zero means off and any other value
		/// means on.
		/// </summary>
		private int _UsingAuthentication;
		private int _UsingSSL;
		private CSButton btnFreezeOptions;
		private CheckBox chbxEntireBalance;
		private Label lblOR;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Describe the fee last selected in listViewFees; m_FeeID "0" means no fee has been
		/// picked, which csButtonEditFee_Click treats as no selection.
		/// </summary>
		private string m_FeeDescription = "";
		private string m_FeeAmount = "";
		private string m_FeeID = "0";
		public frmBillingSettings()
		{
			InitializeComponent();
			if (CSGlobals.ClubRegion == CSConstants.SPANISH) {
				Text = "Configuración de pagos";
				lblBillingSettings.Text = "Configuración de pagos";
				grpInvoiceTerms.Text = "Términos del recibo";
				lblinvoicedue.Text = "*Número de días entre la fecha de emisión del recibo y la fecha límite de pago";
				lbllatefeecharged.Text = "*Número de días entre la fecha límite de pago y la fecha de cargo por morosidad";
				buttonCancelEdit.Text = "Cancelar";
				buttonEditTerms.Text = "Editar términos";
				lblzero.Text = "Si no desea utilizar estas opciones, por favor introduzca ceros";
				grpFees.Text = "Cargos";
				csButtonEditFee.Text = "Editar cargo";
				buttonAddFee.Text = "Agregar cargo";
				grpbillingday.Text = "Día de emisión del recibo en el mes";
				checkBoxDefaultDOM.Text = "Usar día de emisión del recibo por defecto";
				checkBoxDayOfPurchase.Text = "Usar día de la compra";
				grpemailsettings.Text = "Configuración de los parámetros de envio de recibos por correo electrónico";
				lblfrom.Text = "Remitente";
				lblcc.Text = "Copia al carbón";
				lblbcc.Text = "Copia invisible al carbón";
				lblsubject.Text = "Título";
				buttonBody.Text = "Cuerpo del correo electrónico";
				buttonTestEmailSettings.Text = "Probar configuración";
				buttonSave.Text = "Guardar";
				buttonDone.Text = "Terminar";
				colFeeDescription.Text = "Descripción";
				colFeeAmount.Text = "Monto";
			} else {
				// Default language is English
			}
			// The populate calls must run before m_MadeChanges is cleared, because
			// PopulateDefaultBillingDOM sets the checkboxes' Checked values, which fires their
			// handlers and sets the flag to true.
			PopulateInvoiceTerms();
			PopulateFeesList();
			PopulateDefaultBillingDOM();
			PopulateEmailSettings();
			m_IsEditingTerms = false;
			// Starts outside edit mode: the net-days box is disabled and the terms button reads
			// Edit Terms.
			SetInvoiceTermsEnabled(false);
			m_MadeChanges = false;
		}

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblBillingSettings = new GradientLabel();
			this.grpInvoiceTerms = new System.Windows.Forms.GroupBox();
			this.lblzero = new System.Windows.Forms.Label();
			this.textBoxGraceDays = new System.Windows.Forms.TextBox();
			this.lbllatefeecharged = new System.Windows.Forms.Label();
			this.buttonEditTerms = new CSButton();
			this.buttonCancelEdit = new CSButton();
			this.textBoxNetDays = new System.Windows.Forms.TextBox();
			this.lblinvoicedue = new System.Windows.Forms.Label();
			this.grpFees = new System.Windows.Forms.GroupBox();
			this.csButtonEditFee = new CSButton();
			this.buttonAddFee = new CSButton();
			this.listViewFees = new System.Windows.Forms.ListView();
			this.colFeeDescription = new System.Windows.Forms.ColumnHeader();
			this.colFeeAmount = new System.Windows.Forms.ColumnHeader();
			this.colFeeID = new System.Windows.Forms.ColumnHeader();
			this.buttonDone = new CSButton();
			this.grpbillingday = new System.Windows.Forms.GroupBox();
			this.lblOR = new System.Windows.Forms.Label();
			this.checkBoxDayOfPurchase = new System.Windows.Forms.CheckBox();
			this.checkBoxDefaultDOM = new System.Windows.Forms.CheckBox();
			this.lblDefaultBillingDOM = new System.Windows.Forms.Label();
			this.cboDefaultBillingDOM = new System.Windows.Forms.ComboBox();
			this.buttonSave = new CSButton();
			this.grpemailsettings = new System.Windows.Forms.GroupBox();
			this.btnEmailSettings = new CSButton();
			this.buttonTestEmailSettings = new CSButton();
			this.buttonBody = new CSButton();
			this.txtSubjectLine = new System.Windows.Forms.TextBox();
			this.txtBCCAddress = new System.Windows.Forms.TextBox();
			this.txtCCAddress = new System.Windows.Forms.TextBox();
			this.txtFromAddress = new System.Windows.Forms.TextBox();
			this.lblsubject = new System.Windows.Forms.Label();
			this.lblbcc = new System.Windows.Forms.Label();
			this.lblcc = new System.Windows.Forms.Label();
			this.lblfrom = new System.Windows.Forms.Label();
			this.btnFreezeOptions = new CSButton();
			this.chbxEntireBalance = new System.Windows.Forms.CheckBox();
			this.grpInvoiceTerms.SuspendLayout();
			this.grpFees.SuspendLayout();
			this.grpbillingday.SuspendLayout();
			this.grpemailsettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblBillingSettings
			// 
			this.lblBillingSettings.BeginColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(247)), ((byte)(82)));
			this.lblBillingSettings.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblBillingSettings.DrawGradient = true;
			this.lblBillingSettings.EndColor = System.Drawing.Color.Black;
			this.lblBillingSettings.FlipLabel = true;
			this.lblBillingSettings.FlipText = true;
			this.lblBillingSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.lblBillingSettings.ForeColor = System.Drawing.Color.White;
			this.lblBillingSettings.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.lblBillingSettings.Location = new System.Drawing.Point(0, 0);
			this.lblBillingSettings.Name = "lblBillingSettings";
			this.lblBillingSettings.Size = new System.Drawing.Size(59, 726);
			this.lblBillingSettings.TabIndex = 0;
			this.lblBillingSettings.Text = "Billing Settings";
			this.lblBillingSettings.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grpInvoiceTerms
			// 
			this.grpInvoiceTerms.Controls.Add(this.chbxEntireBalance);
			this.grpInvoiceTerms.Controls.Add(this.lblzero);
			this.grpInvoiceTerms.Controls.Add(this.textBoxGraceDays);
			this.grpInvoiceTerms.Controls.Add(this.lbllatefeecharged);
			this.grpInvoiceTerms.Controls.Add(this.buttonEditTerms);
			this.grpInvoiceTerms.Controls.Add(this.buttonCancelEdit);
			this.grpInvoiceTerms.Controls.Add(this.textBoxNetDays);
			this.grpInvoiceTerms.Controls.Add(this.lblinvoicedue);
			this.grpInvoiceTerms.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpInvoiceTerms.Location = new System.Drawing.Point(106, 25);
			this.grpInvoiceTerms.Name = "grpInvoiceTerms";
			this.grpInvoiceTerms.Size = new System.Drawing.Size(497, 306);
			this.grpInvoiceTerms.TabIndex = 13;
			this.grpInvoiceTerms.TabStop = false;
			this.grpInvoiceTerms.Text = "Invoice Terms";
			// 
			// lblzero
			// 
			this.lblzero.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblzero.Location = new System.Drawing.Point(6, 186);
			this.lblzero.Name = "lblzero";
			this.lblzero.Size = new System.Drawing.Size(483, 31);
			this.lblzero.TabIndex = 6;
			this.lblzero.Text = "* If you don\'t want to use these options, then enter a zero";
			this.lblzero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxGraceDays
			// 
			this.textBoxGraceDays.BackColor = System.Drawing.Color.White;
			this.textBoxGraceDays.Location = new System.Drawing.Point(218, 140);
			this.textBoxGraceDays.Name = "textBoxGraceDays";
			this.textBoxGraceDays.Size = new System.Drawing.Size(55, 22);
			this.textBoxGraceDays.TabIndex = 3;
			// 
			// lbllatefeecharged
			// 
			this.lbllatefeecharged.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbllatefeecharged.Location = new System.Drawing.Point(38, 82);
			this.lbllatefeecharged.Name = "lbllatefeecharged";
			this.lbllatefeecharged.Size = new System.Drawing.Size(421, 43);
			this.lbllatefeecharged.TabIndex = 2;
			this.lbllatefeecharged.Text = "* How Many Days After Payment Is Due To Charge A Late Fee (grace period)";
			this.lbllatefeecharged.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonEditTerms
			// 
			this.buttonEditTerms.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonEditTerms.Location = new System.Drawing.Point(315, 134);
			this.buttonEditTerms.Name = "buttonEditTerms";
			this.buttonEditTerms.Size = new System.Drawing.Size(144, 48);
			this.buttonEditTerms.TabIndex = 5;
			this.buttonEditTerms.Text = "Edit Terms";
			this.buttonEditTerms.Click += new System.EventHandler(this.buttonEditTerms_Click);
			// 
			// buttonCancelEdit
			// 
			this.buttonCancelEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancelEdit.Location = new System.Drawing.Point(37, 134);
			this.buttonCancelEdit.Name = "buttonCancelEdit";
			this.buttonCancelEdit.Size = new System.Drawing.Size(144, 48);
			this.buttonCancelEdit.TabIndex = 4;
			this.buttonCancelEdit.Text = "Cancel";
			this.buttonCancelEdit.Click += new System.EventHandler(this.buttonCancelEdit_Click);
			// 
			// textBoxNetDays
			// 
			this.textBoxNetDays.BackColor = System.Drawing.Color.White;
			this.textBoxNetDays.Location = new System.Drawing.Point(221, 53);
			this.textBoxNetDays.Name = "textBoxNetDays";
			this.textBoxNetDays.Size = new System.Drawing.Size(55, 22);
			this.textBoxNetDays.TabIndex = 1;
			// 
			// lblinvoicedue
			// 
			this.lblinvoicedue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblinvoicedue.Location = new System.Drawing.Point(8, 24);
			this.lblinvoicedue.Name = "lblinvoicedue";
			this.lblinvoicedue.Size = new System.Drawing.Size(476, 21);
			this.lblinvoicedue.TabIndex = 0;
			this.lblinvoicedue.Text = "* How Many Days After Invoice Date Is The Invoice Payment Due";
			this.lblinvoicedue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// grpFees
			// 
			this.grpFees.Controls.Add(this.csButtonEditFee);
			this.grpFees.Controls.Add(this.buttonAddFee);
			this.grpFees.Controls.Add(this.listViewFees);
			this.grpFees.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpFees.Location = new System.Drawing.Point(620, 25);
			this.grpFees.Name = "grpFees";
			this.grpFees.Size = new System.Drawing.Size(452, 304);
			this.grpFees.TabIndex = 14;
			this.grpFees.TabStop = false;
			this.grpFees.Text = "Fees";
			// 
			// csButtonEditFee
			// 
			this.csButtonEditFee.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.csButtonEditFee.Location = new System.Drawing.Point(72, 234);
			this.csButtonEditFee.Name = "csButtonEditFee";
			this.csButtonEditFee.Size = new System.Drawing.Size(144, 53);
			this.csButtonEditFee.TabIndex = 1;
			this.csButtonEditFee.Text = "Edit Fee";
			this.csButtonEditFee.Click += new System.EventHandler(this.csButtonEditFee_Click);
			// 
			// buttonAddFee
			// 
			this.buttonAddFee.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAddFee.Location = new System.Drawing.Point(237, 234);
			this.buttonAddFee.Name = "buttonAddFee";
			this.buttonAddFee.Size = new System.Drawing.Size(144, 53);
			this.buttonAddFee.TabIndex = 2;
			this.buttonAddFee.Text = "Add Fee";
			this.buttonAddFee.Click += new System.EventHandler(this.buttonAddFee_Click);
			// 
			// listViewFees
			// 
			this.listViewFees.BackColor = System.Drawing.Color.White;
			this.listViewFees.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFeeDescription,
            this.colFeeAmount,
            this.colFeeID});
			this.listViewFees.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewFees.Location = new System.Drawing.Point(14, 23);
			this.listViewFees.Name = "listViewFees";
			this.listViewFees.Size = new System.Drawing.Size(419, 194);
			this.listViewFees.TabIndex = 0;
			this.listViewFees.UseCompatibleStateImageBehavior = false;
			this.listViewFees.View = System.Windows.Forms.View.Details;
			this.listViewFees.SelectedIndexChanged += new System.EventHandler(this.listViewFees_SelectedIndexChanged);
			// 
			// colFeeDescription
			// 
			this.colFeeDescription.Text = "Description";
			this.colFeeDescription.Width = 310;
			// 
			// colFeeAmount
			// 
			this.colFeeAmount.Text = "Amount";
			this.colFeeAmount.Width = 105;
			// 
			// colFeeID
			// 
			this.colFeeID.Text = "ID";
			this.colFeeID.Width = 0;
			// 
			// buttonDone
			// 
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonDone.Location = new System.Drawing.Point(796, 631);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(172, 79);
			this.buttonDone.TabIndex = 1;
			this.buttonDone.Text = "Done";
			this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
			// 
			// grpbillingday
			// 
			this.grpbillingday.Controls.Add(this.lblOR);
			this.grpbillingday.Controls.Add(this.checkBoxDayOfPurchase);
			this.grpbillingday.Controls.Add(this.checkBoxDefaultDOM);
			this.grpbillingday.Controls.Add(this.lblDefaultBillingDOM);
			this.grpbillingday.Controls.Add(this.cboDefaultBillingDOM);
			this.grpbillingday.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpbillingday.Location = new System.Drawing.Point(106, 350);
			this.grpbillingday.Name = "grpbillingday";
			this.grpbillingday.Size = new System.Drawing.Size(966, 65);
			this.grpbillingday.TabIndex = 16;
			this.grpbillingday.TabStop = false;
			this.grpbillingday.Text = "Billing Day Of Month";
			// 
			// lblOR
			// 
			this.lblOR.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOR.Location = new System.Drawing.Point(441, 22);
			this.lblOR.Name = "lblOR";
			this.lblOR.Size = new System.Drawing.Size(51, 26);
			this.lblOR.TabIndex = 4;
			this.lblOR.Text = "OR";
			// 
			// checkBoxDayOfPurchase
			// 
			this.checkBoxDayOfPurchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxDayOfPurchase.Location = new System.Drawing.Point(527, 21);
			this.checkBoxDayOfPurchase.Name = "checkBoxDayOfPurchase";
			this.checkBoxDayOfPurchase.Size = new System.Drawing.Size(239, 30);
			this.checkBoxDayOfPurchase.TabIndex = 3;
			this.checkBoxDayOfPurchase.Text = "Use Day Of Purchase";
			this.checkBoxDayOfPurchase.CheckedChanged += new System.EventHandler(this.checkBoxDayOfPurchase_CheckedChanged);
			// 
			// checkBoxDefaultDOM
			// 
			this.checkBoxDefaultDOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxDefaultDOM.Location = new System.Drawing.Point(29, 22);
			this.checkBoxDefaultDOM.Name = "checkBoxDefaultDOM";
			this.checkBoxDefaultDOM.Size = new System.Drawing.Size(223, 29);
			this.checkBoxDefaultDOM.TabIndex = 0;
			this.checkBoxDefaultDOM.Text = "Use Default Billing DOM";
			this.checkBoxDefaultDOM.CheckedChanged += new System.EventHandler(this.checkBoxDefaultDOM_CheckedChanged);
			// 
			// lblDefaultBillingDOM
			// 
			this.lblDefaultBillingDOM.AutoSize = true;
			this.lblDefaultBillingDOM.Location = new System.Drawing.Point(5177, 336);
			this.lblDefaultBillingDOM.Name = "lblDefaultBillingDOM";
			this.lblDefaultBillingDOM.Size = new System.Drawing.Size(0, 17);
			this.lblDefaultBillingDOM.TabIndex = 1;
			// 
			// cboDefaultBillingDOM
			// 
			this.cboDefaultBillingDOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDefaultBillingDOM.Location = new System.Drawing.Point(262, 26);
			this.cboDefaultBillingDOM.Name = "cboDefaultBillingDOM";
			this.cboDefaultBillingDOM.Size = new System.Drawing.Size(144, 24);
			this.cboDefaultBillingDOM.TabIndex = 1;
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSave.Location = new System.Drawing.Point(516, 631);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(172, 79);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "Save Changes";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// grpemailsettings
			// 
			this.grpemailsettings.Controls.Add(this.btnEmailSettings);
			this.grpemailsettings.Controls.Add(this.buttonTestEmailSettings);
			this.grpemailsettings.Controls.Add(this.buttonBody);
			this.grpemailsettings.Controls.Add(this.txtSubjectLine);
			this.grpemailsettings.Controls.Add(this.txtBCCAddress);
			this.grpemailsettings.Controls.Add(this.txtCCAddress);
			this.grpemailsettings.Controls.Add(this.txtFromAddress);
			this.grpemailsettings.Controls.Add(this.lblsubject);
			this.grpemailsettings.Controls.Add(this.lblbcc);
			this.grpemailsettings.Controls.Add(this.lblcc);
			this.grpemailsettings.Controls.Add(this.lblfrom);
			this.grpemailsettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpemailsettings.Location = new System.Drawing.Point(106, 432);
			this.grpemailsettings.Name = "grpemailsettings";
			this.grpemailsettings.Size = new System.Drawing.Size(966, 179);
			this.grpemailsettings.TabIndex = 17;
			this.grpemailsettings.TabStop = false;
			this.grpemailsettings.Text = "Email Settings For Invoice Delivery";
			// 
			// btnEmailSettings
			// 
			this.btnEmailSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEmailSettings.Location = new System.Drawing.Point(668, 68);
			this.btnEmailSettings.Name = "btnEmailSettings";
			this.btnEmailSettings.Size = new System.Drawing.Size(223, 48);
			this.btnEmailSettings.TabIndex = 7;
			this.btnEmailSettings.Text = "Email Settings";
			this.btnEmailSettings.Click += new System.EventHandler(this.btnEmailSettings_Click);
			// 
			// buttonTestEmailSettings
			// 
			this.buttonTestEmailSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonTestEmailSettings.Location = new System.Drawing.Point(668, 124);
			this.buttonTestEmailSettings.Name = "buttonTestEmailSettings";
			this.buttonTestEmailSettings.Size = new System.Drawing.Size(223, 48);
			this.buttonTestEmailSettings.TabIndex = 6;
			this.buttonTestEmailSettings.Text = "Send Test Email";
			this.buttonTestEmailSettings.Click += new System.EventHandler(this.buttonTestEmailSettings_Click);
			// 
			// buttonBody
			// 
			this.buttonBody.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBody.Location = new System.Drawing.Point(668, 12);
			this.buttonBody.Name = "buttonBody";
			this.buttonBody.Size = new System.Drawing.Size(223, 48);
			this.buttonBody.TabIndex = 5;
			this.buttonBody.Text = "Set Body Of Email";
			this.buttonBody.Click += new System.EventHandler(this.buttonBody_Click);
			// 
			// txtSubjectLine
			// 
			this.txtSubjectLine.BackColor = System.Drawing.Color.White;
			this.txtSubjectLine.Location = new System.Drawing.Point(33, 115);
			this.txtSubjectLine.Name = "txtSubjectLine";
			this.txtSubjectLine.Size = new System.Drawing.Size(272, 22);
			this.txtSubjectLine.TabIndex = 3;
			// 
			// txtBCCAddress
			// 
			this.txtBCCAddress.BackColor = System.Drawing.Color.White;
			this.txtBCCAddress.Location = new System.Drawing.Point(370, 115);
			this.txtBCCAddress.Name = "txtBCCAddress";
			this.txtBCCAddress.Size = new System.Drawing.Size(272, 22);
			this.txtBCCAddress.TabIndex = 2;
			// 
			// txtCCAddress
			// 
			this.txtCCAddress.BackColor = System.Drawing.Color.White;
			this.txtCCAddress.Location = new System.Drawing.Point(370, 51);
			this.txtCCAddress.Name = "txtCCAddress";
			this.txtCCAddress.Size = new System.Drawing.Size(272, 22);
			this.txtCCAddress.TabIndex = 1;
			// 
			// txtFromAddress
			// 
			this.txtFromAddress.BackColor = System.Drawing.Color.White;
			this.txtFromAddress.Location = new System.Drawing.Point(33, 51);
			this.txtFromAddress.Name = "txtFromAddress";
			this.txtFromAddress.Size = new System.Drawing.Size(272, 22);
			this.txtFromAddress.TabIndex = 0;
			// 
			// lblsubject
			// 
			this.lblsubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblsubject.Location = new System.Drawing.Point(39, 90);
			this.lblsubject.Name = "lblsubject";
			this.lblsubject.Size = new System.Drawing.Size(261, 18);
			this.lblsubject.TabIndex = 3;
			this.lblsubject.Text = "Subject Line";
			this.lblsubject.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblbcc
			// 
			this.lblbcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblbcc.Location = new System.Drawing.Point(376, 90);
			this.lblbcc.Name = "lblbcc";
			this.lblbcc.Size = new System.Drawing.Size(264, 18);
			this.lblbcc.TabIndex = 2;
			this.lblbcc.Text = "BCC Address";
			this.lblbcc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblcc
			// 
			this.lblcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblcc.Location = new System.Drawing.Point(375, 26);
			this.lblcc.Name = "lblcc";
			this.lblcc.Size = new System.Drawing.Size(262, 19);
			this.lblcc.TabIndex = 1;
			this.lblcc.Text = "CC Address";
			this.lblcc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblfrom
			// 
			this.lblfrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblfrom.Location = new System.Drawing.Point(39, 25);
			this.lblfrom.Name = "lblfrom";
			this.lblfrom.Size = new System.Drawing.Size(261, 19);
			this.lblfrom.TabIndex = 0;
			this.lblfrom.Text = "From Address";
			this.lblfrom.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// btnFreezeOptions
			// 
			this.btnFreezeOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFreezeOptions.Location = new System.Drawing.Point(211, 631);
			this.btnFreezeOptions.Name = "btnFreezeOptions";
			this.btnFreezeOptions.Size = new System.Drawing.Size(172, 79);
			this.btnFreezeOptions.TabIndex = 18;
			this.btnFreezeOptions.Text = "Freeze Options";
			this.btnFreezeOptions.Click += new System.EventHandler(this.btnFreezeOptions_Click);
			// 
			// chbxEntireBalance
			// 
			this.chbxEntireBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chbxEntireBalance.Location = new System.Drawing.Point(37, 226);
			this.chbxEntireBalance.Name = "chbxEntireBalance";
			this.chbxEntireBalance.Size = new System.Drawing.Size(422, 66);
			this.chbxEntireBalance.TabIndex = 7;
			this.chbxEntireBalance.Text = "Sum All Invoice Totals When Processing Payments";
			this.chbxEntireBalance.UseVisualStyleBackColor = true;
			// 
			// frmBillingSettings
			// 
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1179, 726);
			this.ControlBox = false;
			this.Controls.Add(this.btnFreezeOptions);
			this.Controls.Add(this.grpemailsettings);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.grpbillingday);
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.grpFees);
			this.Controls.Add(this.grpInvoiceTerms);
			this.Controls.Add(this.lblBillingSettings);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBillingSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Billing Settings";
			this.grpInvoiceTerms.ResumeLayout(false);
			this.grpInvoiceTerms.PerformLayout();
			this.grpFees.ResumeLayout(false);
			this.grpbillingday.ResumeLayout(false);
			this.grpbillingday.PerformLayout();
			this.grpemailsettings.ResumeLayout(false);
			this.grpemailsettings.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void PopulateInvoiceTerms()
		{
			string sql = "Select * FROM InvoiceTerms WHERE ClubID = ";
			sql += CSGlobals.ClubID.ToString();
			DataSet ds = CSUtilities.GetDataSet("invoiceTerms", sql);
			// Only the first matching row is used; with no row, both text boxes stay empty.
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				textBoxNetDays.Text = ds.Tables[0].Rows[0]["NetDays"].ToString();
				textBoxGraceDays.Text = ds.Tables[0].Rows[0]["GraceDays"].ToString();
				int discountPercent = Convert.ToInt32(ds.Tables[0].Rows[0]["DiscountPercent"]);
				int financeMinimum = Convert.ToInt32(ds.Tables[0].Rows[0]["FinanceMinimum"]);
				int financePercent = Convert.ToInt32(ds.Tables[0].Rows[0]["FinancePercent"]);
			}
			// The query has no club filter and reads the first column of the first row; any
			// nonzero value checks the box, otherwise it stays unchecked.
			ds = CSUtilities.GetDataSet("sum all invoices", "Select SumAllInvoices From BatchProcessing");
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				if(((int)ds.Tables[0].Rows[0][0]) != 0)
				chbxEntireBalance.Checked = true;
			}
		}

		/// <summary>
		/// Fills the four email text boxes from the club's first EmailSettings row; SaveEmailInfo
		/// writes the same four columns back.
		/// </summary>
		private void PopulateEmailSettings()
		{
			string sql = "Select * FROM EmailSettings WHERE ClubID = ";
			sql += CSGlobals.ClubID.ToString();
			DataSet ds = CSUtilities.GetDataSet("email", sql);
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				txtFromAddress.Text = ds.Tables[0].Rows[0]["FromAddress"].ToString();
				txtSubjectLine.Text = ds.Tables[0].Rows[0]["SubjectLine"].ToString();
				txtBCCAddress.Text = ds.Tables[0].Rows[0]["BlindCopyAddress"].ToString();
				txtCCAddress.Text = ds.Tables[0].Rows[0]["CopyAddress"].ToString();
			}
		}

		private void PopulateFeesList()
		{
			string sql = "Select * from fees WHERE ClubID = ";
			sql += CSGlobals.ClubID.ToString();
			DataSet ds = CSUtilities.GetDataSet("fees", sql);
			// The list is cleared and rebuilt only when the query returns rows; with no rows the
			// existing items are left as they were.
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				if(listViewFees.Items.Count != 0)
				{
					listViewFees.Items.Clear();
				}
				for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					DataRow dr = ds.Tables[0].Rows[i];
					string description = dr["Description"].ToString();
					int intAmount = Convert.ToInt32(dr["Amount"]);
					string amount = CSUtilities.FormatNumberToMoney(intAmount, false);
					int intFeeID = Convert.ToInt32(dr["FeeID"]);
					// Because the list was just cleared, the item added on pass i sits at
					// Items[i], so the next two lines attach the amount and then the fee ID as
					// sub-items; the ID column has width 0 and stays hidden.
					listViewFees.Items.Add(description, i);
					listViewFees.Items[i].SubItems.Add(amount);
					listViewFees.Items[i].SubItems.Add(intFeeID.ToString());
				}
				ds.Dispose();
				ds = null;
			}
		}

		/// <summary>
		/// Edits the fee captured by the last selection; after the dialog closes the list is
		/// reloaded, but the stored selection fields keep their old values.
		/// </summary>
		private void csButtonEditFee_Click(object sender, EventArgs e)
		{
			if(Convert.ToInt32(m_FeeID) == 0)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this, "Debe seleccionar un cargo a editar");
				}
				else
				{
					MessageBox.Show(this, "You must select a fee to edit");
				}
			}
			else
			{
				frmAddFee form = new frmAddFee();
				form.IsEditing = true;
				form.Description = m_FeeDescription;
				form.GradientText = "EDIT A FEE";
				form.FormTitle = "Edit A Fee";
				form.Amount = m_FeeAmount;
				form.FeeID = m_FeeID;
				form.ShowDialog();
				PopulateFeesList();
			}
		}

		private void buttonAddFee_Click(object sender, EventArgs e)
		{
			frmAddFee form = new frmAddFee();
			form.IsEditing = false;
			form.ShowDialog();
			PopulateFeesList();
		}

		private void listViewFees_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Copies the description, amount and ID from the selected items; if several are
			// selected the last one wins, and when nothing is selected the fields keep their
			// previous values.
			ListView.SelectedListViewItemCollection items = listViewFees.SelectedItems;
			foreach(ListViewItem lvi in items)
			{
				m_FeeDescription = lvi.SubItems[0].Text;
				m_FeeAmount = lvi.SubItems[1].Text;
				m_FeeID = lvi.SubItems[2].Text;
			}
		}

		/// <summary>
		/// Works in two modes. Outside edit mode it enables the net-days box and focuses it. In
		/// edit mode it parses both boxes and then saves. If the net-days parse throws, both values
		/// stay 0. If only the grace parse throws, the grace value stays 0.
		/// </summary>
		private void buttonEditTerms_Click(object sender, EventArgs e)
		{
			if(m_IsEditingTerms)
			{
				int intNetDays = 0, intGraceDays = 0;
				try
				{
					intNetDays = Convert.ToInt32(textBoxNetDays.Text);
					intGraceDays = Convert.ToInt32(textBoxGraceDays.Text);
				}
				catch(Exception)
				{
				}
				// Rejects a grace period without a due period and stays in edit mode. For example,
				// net "0" with grace "5" is refused, while net "30" with grace "10" is saved as
				// NetDays 30 and GraceDays 10.
				if(intNetDays == 0 && intGraceDays > 0)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show("Los días netos deben ser mayores que cero si se usan días de gracia");
					}
					else
					{
						MessageBox.Show("The Net Days Must Be Greater Than Zero If Using The Grace Days");
					}
				}
				else
				{
					// Save the info, and close the terms fields to be editted
					SetInvoiceTermsEnabled(false);
					// The update always writes 0 to DiscountDays, DiscountPercent, FinancePercent
					// and FinanceMinimum, so only the net and grace days carry user input.
					StringBuilder SQL = new StringBuilder("Update InvoiceTerms Set DiscountDays = ", 500);
					SQL.Append("0");
					SQL.Append(",DiscountPercent = ");
					SQL.Append("0");
					SQL.Append(",NetDays = ");
					SQL.Append(intNetDays);
					SQL.Append(",FinancePercent = ");
					SQL.Append("0");
					SQL.Append(",FinanceMinimum = ");
					SQL.Append("0");
					SQL.Append(",GraceDays = ");
					SQL.Append(intGraceDays);
					SQL.Append(" WHERE ClubID = ");
					SQL.Append(CSGlobals.ClubID);
					CSUtilities.IssueNonQuery(SQL.ToString());
				}
			}
			else
			{
				SetInvoiceTermsEnabled(true);
				textBoxNetDays.Focus();
			}
		}

		/// <summary>
		/// Only leaves edit mode; the text typed into the boxes is not reverted to the stored
		/// values.
		/// </summary>
		private void buttonCancelEdit_Click(object sender, EventArgs e)
		{
			SetInvoiceTermsEnabled(false);
		}

		/// <summary>
		/// Switches edit mode on or off and sets the button caption to match; only textBoxNetDays
		/// has its Enabled state changed here.
		/// </summary>
		private void SetInvoiceTermsEnabled(bool enabled)
		{
			textBoxNetDays.Enabled = enabled;
			m_IsEditingTerms = enabled;
			if(enabled)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					buttonEditTerms.Text = "Guardar cambios";
				}
				else
				{
					buttonEditTerms.Text = "Save Changes";
				}
			}
			else
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					buttonEditTerms.Text = "Editar términos";
				}
				else
				{
					buttonEditTerms.Text = "Edit Terms";
				}
			}
		}

		private void PopulateDefaultBillingDOM()
		{
			if(cboDefaultBillingDOM.Items.Count != 0)
			{
				cboDefaultBillingDOM.Items.Clear();
			}
			// Builds 31 entries: index 0 is "First", indexes 1 to 29 are "2" to "30", and index 30
			// is "Last".
			for(int i = 0; i < 31; i++)
			{
				if(i == 0)
				{
					cboDefaultBillingDOM.Items.Add("First");
				}
				else if(i == 30)
				{
					cboDefaultBillingDOM.Items.Add("Last");
				}
				else
					cboDefaultBillingDOM.Items.Add((i+1).ToString());
			}
			// A stored value of 0 means day of purchase. Any other value n selects entry n-1; for
			// example 15 selects "15" and 31 selects "Last".
			int index = CSGlobals.DefaultBillingDOM;
			if(index == 0)
			{
				checkBoxDefaultDOM.Checked = false;
				checkBoxDayOfPurchase.Checked = true;
				cboDefaultBillingDOM.Enabled = false;
			}
			else
			{
				CSUtilities.SetComboBoxTo(cboDefaultBillingDOM.Items[index - 1].ToString(), cboDefaultBillingDOM);
				checkBoxDefaultDOM.Checked = true;
				checkBoxDayOfPurchase.Checked = false;
				cboDefaultBillingDOM.Enabled = true;
			}
		}

		/// <summary>
		/// Prompts only if a checkbox changed after loading. It then disposes the form whether or
		/// not the user chose to save.
		/// </summary>
		private void buttonDone_Click(object sender, EventArgs e)
		{
			if(m_MadeChanges)
			{
				DialogResult dr = DialogResult.No;
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					dr = MessageBox.Show(this, "¿Desea guardar los cambios?", "Guardar cambios", MessageBoxButtons.YesNo);
				}
				else
				{
					dr = MessageBox.Show(this, "Do you want to save your changes?", "Save Changes", MessageBoxButtons.YesNo);
				}
				if(dr == DialogResult.Yes)
				{
					SaveChanges();
				}
			}
			Dispose();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			SaveChanges();
		}

		private void SaveChanges()
		{
			// The flag is cleared before validation, so even the early return for a missing day
			// leaves it false.
			m_MadeChanges = false;
			short shortDefaultDOM = 0;
			if(checkBoxDefaultDOM.Checked)
			{
				// The saved day is SelectedIndex plus one; for example "First" at index 0 becomes
				// 1 and "Last" at index 30 becomes 31, the same numbering
				// PopulateDefaultBillingDOM reads back.
				shortDefaultDOM = (short)cboDefaultBillingDOM.SelectedIndex;
				if(shortDefaultDOM < 0)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show(this, "Debe seleccionar un día de emisión de recibo por defecto");
					}
					else
					{
						MessageBox.Show(this, "You Must Select A Default Billing Day");
					}
					return;
				}
				++shortDefaultDOM;
				string sql = "Select MemberID from MemberDetails WHERE BillingDOM <> ";
                sql += shortDefaultDOM.ToString();
				DataSet ds = CSUtilities.GetDataSet("billingDOM", sql);
				// Warns only when more than one member row has a BillingDOM different from the
				// chosen day; the save still goes ahead after the warning.
				if(ds != null && ds.Tables[0].Rows.Count > 1)
				{
					string msg = "";
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						msg = "ALERTA   Esta usando un día de emisión de recibos por defecto y se han detectado miembros usando un día diferente";
						msg += " si está vendiendo una membresía a un miembro existente por favor chequee el día de emisión de recibos para dicho miembro";
						MessageBox.Show(this, msg, "ALERTA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						msg = "WARNING   You Are Using A Default Billing Day And You Have Members That Are Using A Different Billing Day";
						msg += " If You Sell A Membership To An Existing Member, Please Check That Members Billing Day Prior To Selling The Membership";
						MessageBox.Show(this, msg, "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				CSUtilities.SetComboBoxTo(cboDefaultBillingDOM.Items[shortDefaultDOM - 1].ToString(), cboDefaultBillingDOM);
			}
			// When the default-day box is unchecked, whether or not day of purchase is checked, 0
			// is stored, which loading treats as day of purchase.
			CSGlobals.DefaultBillingDOM = shortDefaultDOM;
			StringBuilder SQL = new StringBuilder("Update ClubInformation set DefaultBillingDOM = ", 250);
			SQL.Append(CSGlobals.DefaultBillingDOM);
			SQL.Append(" WHERE ClubID = ");
			SQL.Append(CSGlobals.ClubID);
			CSUtilities.IssueNonQuery(SQL.ToString());
			SQL.Remove(0, SQL.Length);
			// This update has no WHERE clause, so it sets SumAllInvoices on every row of
			// BatchProcessing.
			SQL.Append("Update BatchProcessing Set SumAllInvoices = ");
			if(chbxEntireBalance.Checked)
				SQL.Append("1");
			else
				SQL.Append("0");
			CSUtilities.IssueNonQuery(SQL.ToString());
			SaveEmailInfo();
			if(CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				MessageBox.Show("Los cambios han sido guardados");
			}
			else
			{
				MessageBox.Show("Changes have been saved");
			}
		}

		/// <summary>
		/// Checking this box unchecks day of purchase, and that box's handler then runs; unchecking
		/// it changes nothing else, so both boxes can end up unchecked.
		/// </summary>
		private void checkBoxDefaultDOM_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBoxDefaultDOM.Checked)
			{
				checkBoxDayOfPurchase.Checked = false;
				cboDefaultBillingDOM.Enabled = true;
			}
			m_MadeChanges = true;
		}

		/// <summary>
		/// Checking day of purchase resets CSGlobals.DefaultBillingDOM to 0 at once, before any
		/// save, and disables the day list.
		/// </summary>
		private void checkBoxDayOfPurchase_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBoxDayOfPurchase.Checked)
			{
				checkBoxDefaultDOM.Checked = false;
				cboDefaultBillingDOM.Enabled = false;
				CSGlobals.DefaultBillingDOM = 0;
			}
			m_MadeChanges = true;
		}

		/// <summary>
		/// Writes the four email text boxes; each apostrophe is doubled for the SQL string literal,
		/// so "O'Neil" is stored from "O''Neil".
		/// </summary>
		private void SaveEmailInfo()
		{
			StringBuilder SQL = new StringBuilder(250, 500);
			SQL.Append("Update EmailSettings SET FromAddress = '");
			SQL.Append(txtFromAddress.Text.Replace("'", "''"));
			SQL.Append("',CopyAddress = '");
			SQL.Append(txtCCAddress.Text.Replace("'", "''"));
			SQL.Append("',BlindCopyAddress = '");
			SQL.Append(txtBCCAddress.Text.Replace("'", "''"));
			SQL.Append("',SubjectLine = '");
			SQL.Append(txtSubjectLine.Text.Replace("'", "''"));
			SQL.Append("' WHERE ClubID = ");
			SQL.Append(CSGlobals.ClubID);
			CSUtilities.IssueNonQuery(SQL.ToString());
		}

		/// <summary>
		/// Stores the body only when the letter dialog returns OK; a null BodyText is written as an
		/// empty string, and only the row with UsedFor = 1 is updated.
		/// </summary>
		private void buttonBody_Click(object sender, EventArgs e)
		{
			frmLetterToMember form = new frmLetterToMember();
			if(form.ShowDialog()==DialogResult.OK)
			{
				string sql = "Update EmailSettings SET Body = '";
				sql += (form.BodyText ?? "").Replace("'", "''");
				sql += "' WHERE ClubID = ";
				sql += CSGlobals.ClubID;
				sql += " AND UsedFor = 1";
				CSUtilities.IssueNonQuery(sql);
			}
		}

		private void buttonTestEmailSettings_Click(object sender, EventArgs e)
		{
			// Saves the current text boxes first so that GetEmailSettings reads back what is on
			// screen.
			SaveEmailInfo();
			if(GetEmailSettings())
			{
				// Uses the Outlook sender when the stored SMTP server string equals
				// CSConstants.MSOutlook; otherwise it uses the SMTP sender with the port,
				// authentication and SSL settings.
				if(m_EmailSMTP.CompareTo(CSConstants.MSOutlook) == 0)
				{
					CSEmailOutlook csEmail = new CSEmailOutlook();
					csEmail.ToEmail = "testemail@invoicetest.example";
					csEmail.FromEmail = m_FromEmail;
					csEmail.Subject = m_EmailSubjectLine;
					csEmail.Body = m_EmailBody;
					csEmail.CopyAddress = m_CopyTo;
					csEmail.BlindCopyAddress = m_BlindCopyTo;
					csEmail.AccountName = m_EmailAccountName;
					csEmail.Password = m_EmailPassword;
					if(csEmail.SendMail(false))
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("Su prueba al sistema de correo electrónico fue exitosa");
						}
						else
						{
							MessageBox.Show("Your Email Test Was A Success");
						}
					}
					else
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("Se ha detectado un problema con la configuración del correp electrónico");
						}
						else
						{
							MessageBox.Show("There was a problem with these settings");
						}
					}
				}
				else
				{
					CSEmail email = new CSEmail();
					email.ToEmail = "testemail@invoicetest.example";
					email.FromEmail = m_FromEmail;
					email.Subject = m_EmailSubjectLine;
					email.Body = m_EmailBody;
					email.SMTPserver = m_EmailSMTP;
					email.CopyAddress = m_CopyTo;
					email.BlindCopyAddress = m_BlindCopyTo;
					email.AccountName = m_EmailAccountName;
					email.Password = m_EmailPassword;
					email.Port = m_EmailPort;
					if(_UsingAuthentication == 0)
						email.UsingAuthentication = false;
					else
						email.UsingAuthentication = true;
					if(_UsingSSL == 0)
						email.UsingSSL = false;
					else
						email.UsingSSL = true;
					if(email.SendMail(false))
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("Su prueba al sistema de correo electrónico fue exitosa");
						}
						else
						{
							MessageBox.Show("Your Email Test Was A Success");
						}
					}
					else
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show("Se ha detectado un problema con la configuración del correp electrónico");
						}
						else
						{
							MessageBox.Show("There was a problem with these settings");
						}
					}
				}
			}
			else
			{
				// This message is shown in English for every region.
				MessageBox.Show("There was a problem obtaining your e-mail settings");
			}
		}

		/// <summary>
		/// Reads the club's first EmailSettings row into the m_ fields and trims most of them; it
		/// returns false when there is no row, and the caller then skips the test.
		/// </summary>
		private bool GetEmailSettings()
		{
			string SQL = "SELECT * FROM EmailSettings WHERE ClubID = ";
			SQL += CSGlobals.ClubID.ToString();
			DataSet dsGetEmail = CSUtilities.GetDataSet("email", SQL);
			if(dsGetEmail != null && dsGetEmail.Tables[0].Rows.Count > 0)
			{
				m_FromEmail = dsGetEmail.Tables[0].Rows[0]["FromAddress"].ToString();
				m_FromEmail = m_FromEmail.Trim();
				m_EmailSubjectLine = dsGetEmail.Tables[0].Rows[0]["SubjectLine"].ToString();
				m_EmailBody = dsGetEmail.Tables[0].Rows[0]["Body"].ToString();
				m_EmailSMTP = dsGetEmail.Tables[0].Rows[0]["SMTPserver"].ToString();
				m_EmailSMTP = m_EmailSMTP.Trim();
				m_CopyTo = dsGetEmail.Tables[0].Rows[0]["CopyAddress"].ToString();
				m_CopyTo = m_CopyTo.Trim();
				m_BlindCopyTo = dsGetEmail.Tables[0].Rows[0]["BlindCopyAddress"].ToString();
				m_BlindCopyTo = m_BlindCopyTo.Trim();
				m_EmailAccountName = dsGetEmail.Tables[0].Rows[0]["AccountName"].ToString();
				m_EmailAccountName = m_EmailAccountName.Trim();
				m_EmailPassword = dsGetEmail.Tables[0].Rows[0]["PWD"].ToString();
				m_EmailPassword = m_EmailPassword.Trim();
				string Port = dsGetEmail.Tables[0].Rows[0]["Port"].ToString();
				Port = Port.Trim();
				try
				{
					m_EmailPort = Convert.ToInt32(Port);
				}
				catch(Exception)
				{
					// A port that does not parse, including an empty value, falls back to 25.
					m_EmailPort = 25;
				}
				try
				{
					string usingSSL = dsGetEmail.Tables[0].Rows[0]["UsingAuthentication"].ToString();
					_UsingAuthentication = Convert.ToInt32(usingSSL.Trim());
					usingSSL = dsGetEmail.Tables[0].Rows[0]["UsingSSL"].ToString();
					_UsingSSL = Convert.ToInt32(usingSSL.Trim());
				}
				catch(Exception)
				{
					// If either flag fails to parse, both flags are reset to 0, even one that
					// parsed before the failure.
					_UsingSSL = 0;
					_UsingAuthentication = 0;
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Opens the SMTP settings dialog; nothing on this form is refreshed, but the next test
		/// email reads the stored settings again through GetEmailSettings.
		/// </summary>
		private void btnEmailSettings_Click(object sender, EventArgs e)
		{
			frmSMTPsettings form = new frmSMTPsettings();
			form.ShowDialog();
		}

		/// <summary>
		/// Shows the freeze options dialog modally; nothing on this form reads a result from it.
		/// </summary>
		private void btnFreezeOptions_Click(object sender, EventArgs e)
		{
			frmFreezeOptions form = new frmFreezeOptions();
			form.ShowDialog();
		}
	}
}
