/*
 * Builds a dialog that loads one station's printer, receipt, member-card and cash-drawer settings
 * from CSGlobals into its controls, lets the user edit them, and writes them back. The constructor
 * fills the controls in a fixed order, and the checkbox handlers act on CSGlobals as soon as they
 * fire. Each checkbox handler also unchecks its siblings, so each group behaves like a set of
 * radio buttons. The cash-drawer and font-size combos also write CSGlobals on every change. Save
 * copies the remaining controls into CSGlobals and issues one UPDATE on the Settings row for
 * CSGlobals.StationID. Cancel / Done leaves any in-memory changes made by the handlers in place.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ElreRia
{
    /// <summary>
    /// Summary description for frmSelectPrinter.
    /// </summary>
    public class frmSelectPrinter : System.Windows.Forms.Form
    {
        #region Fields
        private CSButton buttonSave;
        private CSButton buttonDone;
        private System.Windows.Forms.ComboBox comboBoxReportPrinter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxReceiptPrinter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxDontPrint;
        private System.Windows.Forms.CheckBox checkBoxPrompt;
        private System.Windows.Forms.CheckBox checkBoxAllwaysPrint;
        private System.Windows.Forms.Label lblMemberCardPrinter;
        private System.Windows.Forms.CheckBox checkBoxAveryTemplate;
        private System.Windows.Forms.CheckBox checkBoxCardPrinter;
        private System.Windows.Forms.ComboBox comboBoxMemberCardPrinter;
        private System.Windows.Forms.Label lblHowManyCopies;
        /// <summary>
        /// Holds the items "1" to "4", so the selected index is always the receipt count minus one.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxHowManyReceipts;
        private System.Windows.Forms.CheckBox chbxPrintExtra;
        private System.Windows.Forms.CheckBox chkBoxUsingDymoPrinter;
        private CSButton btnSetReceiptMessage;
        private System.Windows.Forms.Label lblCashDrawer;
        private System.Windows.Forms.ComboBox cbxCashDrawer;
        private System.Windows.Forms.Label lblOpenDrawerCode;
        private System.Windows.Forms.TextBox txtOpenCashDrawerCode;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TextBox txtCutPaperCode;
        private System.Windows.Forms.Label lblCutPaperCode;
        private System.Windows.Forms.TextBox txtReceiptPaperWidth;
        private System.Windows.Forms.Label lblReceiptPaperWidth;
        private System.Windows.Forms.Label lblReceiptPrinterFontSize;
        private System.Windows.Forms.ComboBox cbxReceiptPrinterFontSize;
        /// <summary>
        /// Stays null because InitializeComponent never assigns it, so Dispose skips it through its
        /// null check.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructor
        public frmSelectPrinter()
        {//constructor
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Clears every option box before loading, so that afterwards only the saved choice is
            // checked. Setting Checked to false does nothing in the handlers, because each one
            // acts only when its own box becomes checked.
            checkBoxDontPrint.Checked = false;
            checkBoxPrompt.Checked = false;
            checkBoxAllwaysPrint.Checked = false;

            checkBoxAveryTemplate.Checked = false;
            checkBoxCardPrinter.Checked = false;
            chkBoxUsingDymoPrinter.Checked = false;

            // Starts the drawer code and test button disabled. They are enabled again only if
            // SetCashDrawer ends up on the mechanical-with-printer drawer.
            txtOpenCashDrawerCode.Enabled = false;
            btnTest.Enabled = false;


            // Fills the printer lists first. SetPrintReceiptsOptions then checks the saved boxes,
            // and that fires the handlers, which write the same values back to CSGlobals.
            SetPrinterComboBoxes();
            SetPrintReceiptsOptions();
            SetCashDrawer();
        }//end constructor
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose call releases the component container; finalizer calls go
            // straight to the base.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxReportPrinter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxReceiptPrinter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxDontPrint = new System.Windows.Forms.CheckBox();
            this.checkBoxPrompt = new System.Windows.Forms.CheckBox();
            this.checkBoxAllwaysPrint = new System.Windows.Forms.CheckBox();
            this.lblMemberCardPrinter = new System.Windows.Forms.Label();
            this.comboBoxMemberCardPrinter = new System.Windows.Forms.ComboBox();
            this.checkBoxAveryTemplate = new System.Windows.Forms.CheckBox();
            this.checkBoxCardPrinter = new System.Windows.Forms.CheckBox();
            this.lblHowManyCopies = new System.Windows.Forms.Label();
            this.cbxHowManyReceipts = new System.Windows.Forms.ComboBox();
            this.chbxPrintExtra = new System.Windows.Forms.CheckBox();
            this.chkBoxUsingDymoPrinter = new System.Windows.Forms.CheckBox();
            this.lblCashDrawer = new System.Windows.Forms.Label();
            this.cbxCashDrawer = new System.Windows.Forms.ComboBox();
            this.lblOpenDrawerCode = new System.Windows.Forms.Label();
            this.txtOpenCashDrawerCode = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.txtCutPaperCode = new System.Windows.Forms.TextBox();
            this.lblCutPaperCode = new System.Windows.Forms.Label();
            this.txtReceiptPaperWidth = new System.Windows.Forms.TextBox();
            this.lblReceiptPaperWidth = new System.Windows.Forms.Label();
            this.lblReceiptPrinterFontSize = new System.Windows.Forms.Label();
            this.cbxReceiptPrinterFontSize = new System.Windows.Forms.ComboBox();
            this.btnSetReceiptMessage = new ElreRia.CSButton();
            this.buttonDone = new ElreRia.CSButton();
            this.buttonSave = new ElreRia.CSButton();
            this.SuspendLayout();
            // 
            // comboBoxReportPrinter
            // 
            this.comboBoxReportPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReportPrinter.Location = new System.Drawing.Point(10, 40);
            this.comboBoxReportPrinter.Name = "comboBoxReportPrinter";
            this.comboBoxReportPrinter.Size = new System.Drawing.Size(309, 21);
            this.comboBoxReportPrinter.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 26);
            this.label1.TabIndex = 4;
            this.label1.Text = "Report Printer";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(17, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(298, 24);
            this.label2.TabIndex = 5;
            this.label2.Text = "Receipt Printer *";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxReceiptPrinter
            // 
            this.comboBoxReceiptPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReceiptPrinter.Location = new System.Drawing.Point(13, 130);
            this.comboBoxReceiptPrinter.Name = "comboBoxReceiptPrinter";
            this.comboBoxReceiptPrinter.Size = new System.Drawing.Size(309, 21);
            this.comboBoxReceiptPrinter.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(24, 544);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(525, 54);
            this.label3.TabIndex = 7;
            this.label3.Text = "* If you select a receipt printer, all receipts will be formatted for receipt pap" +
    "er. Otherwise receipts will be formatted for 8 X 11 paper and will print on the" +
    " \"report printer\"";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxDontPrint
            // 
            this.checkBoxDontPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxDontPrint.Location = new System.Drawing.Point(405, 39);
            this.checkBoxDontPrint.Name = "checkBoxDontPrint";
            this.checkBoxDontPrint.Size = new System.Drawing.Size(205, 27);
            this.checkBoxDontPrint.TabIndex = 2;
            this.checkBoxDontPrint.Text = "Don\'t print receipts";
            this.checkBoxDontPrint.CheckedChanged += new System.EventHandler(this.checkBoxDontPrint_CheckedChanged);
            // 
            // checkBoxPrompt
            // 
            this.checkBoxPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPrompt.Location = new System.Drawing.Point(405, 72);
            this.checkBoxPrompt.Name = "checkBoxPrompt";
            this.checkBoxPrompt.Size = new System.Drawing.Size(197, 22);
            this.checkBoxPrompt.TabIndex = 3;
            this.checkBoxPrompt.Text = "Prompt to print receipts";
            this.checkBoxPrompt.CheckedChanged += new System.EventHandler(this.checkBoxPrompt_CheckedChanged);
            // 
            // checkBoxAllwaysPrint
            // 
            this.checkBoxAllwaysPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAllwaysPrint.Location = new System.Drawing.Point(405, 103);
            this.checkBoxAllwaysPrint.Name = "checkBoxAllwaysPrint";
            this.checkBoxAllwaysPrint.Size = new System.Drawing.Size(197, 27);
            this.checkBoxAllwaysPrint.TabIndex = 4;
            this.checkBoxAllwaysPrint.Text = "Always print receipts";
            this.checkBoxAllwaysPrint.CheckedChanged += new System.EventHandler(this.checkBoxAllwaysPrint_CheckedChanged);
            // 
            // lblMemberCardPrinter
            // 
            this.lblMemberCardPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMemberCardPrinter.Location = new System.Drawing.Point(16, 219);
            this.lblMemberCardPrinter.Name = "lblMemberCardPrinter";
            this.lblMemberCardPrinter.Size = new System.Drawing.Size(295, 25);
            this.lblMemberCardPrinter.TabIndex = 12;
            this.lblMemberCardPrinter.Text = "Member Card Printer";
            this.lblMemberCardPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxMemberCardPrinter
            // 
            this.comboBoxMemberCardPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemberCardPrinter.Location = new System.Drawing.Point(10, 249);
            this.comboBoxMemberCardPrinter.Name = "comboBoxMemberCardPrinter";
            this.comboBoxMemberCardPrinter.Size = new System.Drawing.Size(309, 21);
            this.comboBoxMemberCardPrinter.TabIndex = 5;
            // 
            // checkBoxAveryTemplate
            // 
            this.checkBoxAveryTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAveryTemplate.Location = new System.Drawing.Point(405, 168);
            this.checkBoxAveryTemplate.Name = "checkBoxAveryTemplate";
            this.checkBoxAveryTemplate.Size = new System.Drawing.Size(208, 22);
            this.checkBoxAveryTemplate.TabIndex = 6;
            this.checkBoxAveryTemplate.Text = "Using Avery Template";
            this.checkBoxAveryTemplate.CheckedChanged += new System.EventHandler(this.checkBoxAveryTemplate_CheckedChanged);
            // 
            // checkBoxCardPrinter
            // 
            this.checkBoxCardPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCardPrinter.Location = new System.Drawing.Point(405, 194);
            this.checkBoxCardPrinter.Name = "checkBoxCardPrinter";
            this.checkBoxCardPrinter.Size = new System.Drawing.Size(197, 29);
            this.checkBoxCardPrinter.TabIndex = 7;
            this.checkBoxCardPrinter.Text = "Using Card Printer";
            this.checkBoxCardPrinter.CheckedChanged += new System.EventHandler(this.checkBoxCardPrinter_CheckedChanged);
            // 
            // lblHowManyCopies
            // 
            this.lblHowManyCopies.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHowManyCopies.Location = new System.Drawing.Point(19, 337);
            this.lblHowManyCopies.Name = "lblHowManyCopies";
            this.lblHowManyCopies.Size = new System.Drawing.Size(205, 27);
            this.lblHowManyCopies.TabIndex = 15;
            this.lblHowManyCopies.Text = "How Many Receipts To Print";
            // 
            // cbxHowManyReceipts
            // 
            this.cbxHowManyReceipts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHowManyReceipts.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cbxHowManyReceipts.Location = new System.Drawing.Point(240, 337);
            this.cbxHowManyReceipts.Name = "cbxHowManyReceipts";
            this.cbxHowManyReceipts.Size = new System.Drawing.Size(58, 21);
            this.cbxHowManyReceipts.TabIndex = 9;
            // 
            // chbxPrintExtra
            // 
            this.chbxPrintExtra.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxPrintExtra.Location = new System.Drawing.Point(320, 336);
            this.chbxPrintExtra.Name = "chbxPrintExtra";
            this.chbxPrintExtra.Size = new System.Drawing.Size(237, 28);
            this.chbxPrintExtra.TabIndex = 10;
            this.chbxPrintExtra.Text = "Print extra when using credit card";
            // 
            // chkBoxUsingDymoPrinter
            // 
            this.chkBoxUsingDymoPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxUsingDymoPrinter.Location = new System.Drawing.Point(405, 226);
            this.chkBoxUsingDymoPrinter.Name = "chkBoxUsingDymoPrinter";
            this.chkBoxUsingDymoPrinter.Size = new System.Drawing.Size(197, 29);
            this.chkBoxUsingDymoPrinter.TabIndex = 8;
            this.chkBoxUsingDymoPrinter.Text = "Using Dymo Printer";
            this.chkBoxUsingDymoPrinter.CheckedChanged += new System.EventHandler(this.chkBoxUsingDymoPrinter_CheckedChanged);
            // 
            // lblCashDrawer
            // 
            this.lblCashDrawer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCashDrawer.Location = new System.Drawing.Point(54, 377);
            this.lblCashDrawer.Name = "lblCashDrawer";
            this.lblCashDrawer.Size = new System.Drawing.Size(157, 16);
            this.lblCashDrawer.TabIndex = 16;
            this.lblCashDrawer.Text = "Cash Drawer";
            this.lblCashDrawer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxCashDrawer
            // 
            this.cbxCashDrawer.FormattingEnabled = true;
            this.cbxCashDrawer.Location = new System.Drawing.Point(227, 376);
            this.cbxCashDrawer.Name = "cbxCashDrawer";
            this.cbxCashDrawer.Size = new System.Drawing.Size(229, 21);
            this.cbxCashDrawer.TabIndex = 11;
            this.cbxCashDrawer.SelectedIndexChanged += new System.EventHandler(this.cbxCashDrawer_SelectedIndexChanged);
            // 
            // lblOpenDrawerCode
            // 
            this.lblOpenDrawerCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenDrawerCode.Location = new System.Drawing.Point(54, 407);
            this.lblOpenDrawerCode.Name = "lblOpenDrawerCode";
            this.lblOpenDrawerCode.Size = new System.Drawing.Size(157, 16);
            this.lblOpenDrawerCode.TabIndex = 17;
            this.lblOpenDrawerCode.Text = "Open Cash Drawer Code";
            this.lblOpenDrawerCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOpenCashDrawerCode
            // 
            this.txtOpenCashDrawerCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpenCashDrawerCode.Location = new System.Drawing.Point(228, 404);
            this.txtOpenCashDrawerCode.Name = "txtOpenCashDrawerCode";
            this.txtOpenCashDrawerCode.Size = new System.Drawing.Size(227, 22);
            this.txtOpenCashDrawerCode.TabIndex = 12;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(355, 432);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 57);
            this.btnTest.TabIndex = 15;
            this.btnTest.Text = "TEST DRAW";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // txtCutPaperCode
            // 
            this.txtCutPaperCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCutPaperCode.Location = new System.Drawing.Point(227, 432);
            this.txtCutPaperCode.Name = "txtCutPaperCode";
            this.txtCutPaperCode.Size = new System.Drawing.Size(104, 22);
            this.txtCutPaperCode.TabIndex = 13;
            // 
            // lblCutPaperCode
            // 
            this.lblCutPaperCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCutPaperCode.Location = new System.Drawing.Point(50, 435);
            this.lblCutPaperCode.Name = "lblCutPaperCode";
            this.lblCutPaperCode.Size = new System.Drawing.Size(157, 16);
            this.lblCutPaperCode.TabIndex = 20;
            this.lblCutPaperCode.Text = "Cut Paper Code";
            this.lblCutPaperCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReceiptPaperWidth
            // 
            this.txtReceiptPaperWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReceiptPaperWidth.Location = new System.Drawing.Point(228, 461);
            this.txtReceiptPaperWidth.Name = "txtReceiptPaperWidth";
            this.txtReceiptPaperWidth.Size = new System.Drawing.Size(104, 22);
            this.txtReceiptPaperWidth.TabIndex = 14;
            // 
            // lblReceiptPaperWidth
            // 
            this.lblReceiptPaperWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceiptPaperWidth.Location = new System.Drawing.Point(50, 464);
            this.lblReceiptPaperWidth.Name = "lblReceiptPaperWidth";
            this.lblReceiptPaperWidth.Size = new System.Drawing.Size(157, 16);
            this.lblReceiptPaperWidth.TabIndex = 22;
            this.lblReceiptPaperWidth.Text = "Receipt Paper Width";
            this.lblReceiptPaperWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReceiptPrinterFontSize
            // 
            this.lblReceiptPrinterFontSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceiptPrinterFontSize.Location = new System.Drawing.Point(25, 161);
            this.lblReceiptPrinterFontSize.Name = "lblReceiptPrinterFontSize";
            this.lblReceiptPrinterFontSize.Size = new System.Drawing.Size(186, 26);
            this.lblReceiptPrinterFontSize.TabIndex = 26;
            this.lblReceiptPrinterFontSize.Text = "Receipt Printer Font Size";
            this.lblReceiptPrinterFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxReceiptPrinterFontSize
            // 
            this.cbxReceiptPrinterFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxReceiptPrinterFontSize.Location = new System.Drawing.Point(259, 165);
            this.cbxReceiptPrinterFontSize.Name = "cbxReceiptPrinterFontSize";
            this.cbxReceiptPrinterFontSize.Size = new System.Drawing.Size(63, 21);
            this.cbxReceiptPrinterFontSize.TabIndex = 25;
            this.cbxReceiptPrinterFontSize.SelectedIndexChanged += new System.EventHandler(this.cbxReceiptPrinterFontSize_SelectedIndexChanged);
            // 
            // btnSetReceiptMessage
            // 
            this.btnSetReceiptMessage.Location = new System.Drawing.Point(213, 495);
            this.btnSetReceiptMessage.Name = "btnSetReceiptMessage";
            this.btnSetReceiptMessage.Size = new System.Drawing.Size(144, 49);
            this.btnSetReceiptMessage.TabIndex = 17;
            this.btnSetReceiptMessage.Text = "Receipt Message";
            this.btnSetReceiptMessage.Click += new System.EventHandler(this.btnSetReceiptMessage_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDone.Location = new System.Drawing.Point(381, 495);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(144, 49);
            this.buttonDone.TabIndex = 18;
            this.buttonDone.Text = "Cancel / Done";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(45, 495);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(145, 49);
            this.buttonSave.TabIndex = 16;
            this.buttonSave.Text = "Save Changes";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // frmSelectPrinter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(631, 603);
            this.ControlBox = false;
            this.Controls.Add(this.lblReceiptPrinterFontSize);
            this.Controls.Add(this.cbxReceiptPrinterFontSize);
            this.Controls.Add(this.txtReceiptPaperWidth);
            this.Controls.Add(this.lblReceiptPaperWidth);
            this.Controls.Add(this.txtCutPaperCode);
            this.Controls.Add(this.lblCutPaperCode);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.txtOpenCashDrawerCode);
            this.Controls.Add(this.lblOpenDrawerCode);
            this.Controls.Add(this.cbxCashDrawer);
            this.Controls.Add(this.lblCashDrawer);
            this.Controls.Add(this.btnSetReceiptMessage);
            this.Controls.Add(this.chkBoxUsingDymoPrinter);
            this.Controls.Add(this.chbxPrintExtra);
            this.Controls.Add(this.cbxHowManyReceipts);
            this.Controls.Add(this.lblHowManyCopies);
            this.Controls.Add(this.checkBoxCardPrinter);
            this.Controls.Add(this.checkBoxAveryTemplate);
            this.Controls.Add(this.lblMemberCardPrinter);
            this.Controls.Add(this.comboBoxMemberCardPrinter);
            this.Controls.Add(this.checkBoxAllwaysPrint);
            this.Controls.Add(this.checkBoxPrompt);
            this.Controls.Add(this.checkBoxDontPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxReceiptPrinter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxReportPrinter);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonSave);
            this.Name = "frmSelectPrinter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Printer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Methods

        /// <summary>
        /// The item positions here are the stored drawer values, because the selected index is
        /// saved directly as CSGlobals.CashDrawer. The order must therefore match the CSConstants
        /// cash drawer numbers.
        /// </summary>
        private void SetCashDrawer()
        {
            cbxCashDrawer.Items.Add("NONE");
            cbxCashDrawer.Items.Add("Mechanical with receipt printer");
            cbxCashDrawer.Items.Add("Electronic");
            cbxCashDrawer.Items.Add("Mechanical without receipt printer");

            // Any selection change fires cbxCashDrawer_SelectedIndexChanged, which rewrites
            // CSGlobals.CashDrawer and toggles the code box and test button.
            try
            {
                cbxCashDrawer.SelectedIndex = CSGlobals.CashDrawer;
            }
            catch (Exception)
            {
                // A saved value outside the four items makes the assignment throw without
                // selecting anything. This fallback selection then fires the handler, which
                // overwrites CSGlobals.CashDrawer with the NONE index.
                cbxCashDrawer.SelectedIndex = CSConstants.CASH_DRAWER_NONE;
            }

            if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_MECHANICAL_WITH_PRINTER)
            {
                txtOpenCashDrawerCode.Enabled = true;
                txtOpenCashDrawerCode.Text = CSGlobals.OpenDrawerCode;
                btnTest.Enabled = true;
            }
        }
        //--------------------------------------------------------------------------
        private void SetPrinterComboBoxes()
        {
            PrintDocument pd = new PrintDocument();
            string receiptPrinter = CSGlobals.ReceiptPrinter;
            string reportPrinter = CSGlobals.ReportPrinter;
            string memberCardPrinter = CSGlobals.MemberCardPrinter;

            // Each list starts with PrinterNone selected at index 0, so a saved printer that is no
            // longer installed leaves that list on none.
            comboBoxReceiptPrinter.Items.Add(CSGlobals.PrinterNone);
            comboBoxReceiptPrinter.SelectedIndex = 0;

            comboBoxReportPrinter.Items.Add(CSGlobals.PrinterNone);
            comboBoxReportPrinter.SelectedIndex = 0;

            comboBoxMemberCardPrinter.Items.Add(CSGlobals.PrinterNone);
            comboBoxMemberCardPrinter.SelectedIndex = 0;

            // Every installed printer is appended to all three lists. Names are compared exactly,
            // so only a saved name with identical spelling and case gets selected.
            foreach (string printer in PrinterSettings.InstalledPrinters) //get printer names
            {
                comboBoxReportPrinter.Items.Add(printer);
                if (printer == reportPrinter)
                {
                    comboBoxReportPrinter.SelectedIndex = comboBoxReportPrinter.Items.IndexOf(printer);
                }

                comboBoxReceiptPrinter.Items.Add(printer);
                if (printer == receiptPrinter)
                {
                    comboBoxReceiptPrinter.SelectedIndex = comboBoxReceiptPrinter.Items.IndexOf(printer);
                }

                comboBoxMemberCardPrinter.Items.Add(printer);
                if (printer == memberCardPrinter)
                {
                    comboBoxMemberCardPrinter.SelectedIndex = comboBoxMemberCardPrinter.Items.IndexOf(printer);
                }

            }

            // Adds the even font sizes 2, 4, up to 26 as strings, which is 13 items; 28 is
            // excluded by the bound.
            for (int i = 2; i < 28; i += 2)
            {
                cbxReceiptPrinterFontSize.Items.Add(i.ToString());
            }

            // Selects the saved size by its string value, matching the strings stored by
            // cbxReceiptPrinterFontSize_SelectedIndexChanged.
            CSUtilities.SetComboBoxTo(CSGlobals.ReceiptPrinterFontSize, cbxReceiptPrinterFontSize);
        }
        //--------------------------------------------------------------------------

        private void SetPrintReceiptsOptions()
        {
            // A printReceipts value matching none of the three constants leaves all three boxes
            // unchecked, but CSGlobals keeps the value.
            if (CSGlobals.printReceipts == CSConstants.PRINT_RECEIPTS_ALLWAYS)
            {
                checkBoxAllwaysPrint.Checked = true;
            }
            else if (CSGlobals.printReceipts == CSConstants.PRINT_RECEIPTS_NEVER)
            {
                checkBoxDontPrint.Checked = true;
            }
            else if (CSGlobals.printReceipts == CSConstants.PRINT_RECEIPTS_PROMPT)
            {
                checkBoxPrompt.Checked = true;
            }

            if (CSGlobals.printMemberCardValue == CSConstants.MEMBER_CARD_AVERY)
            {
                checkBoxAveryTemplate.Checked = true;
            }
            else if (CSGlobals.printMemberCardValue == CSConstants.MEMBER_CARD_PRINTER)
            {
                checkBoxCardPrinter.Checked = true;
            }
            else if (CSGlobals.printMemberCardValue == CSConstants.MEMBER_CARD_DYMO)
            {
                chkBoxUsingDymoPrinter.Checked = true;
            }

            // Maps a count of 1 to 4 onto index 0 to 3. A count of 0 gives -1, which clears the
            // selection; a count above 4 throws because it is out of range.
            cbxHowManyReceipts.SelectedIndex = CSGlobals.HowManyReceipts - 1;
            // Any nonzero stored value counts as checked.
            chbxPrintExtra.Checked = (CSGlobals.PrintExtraWhenCharging == 0 ? false : true);
            txtOpenCashDrawerCode.Text = CSGlobals.OpenDrawerCode;
            txtCutPaperCode.Text = CSGlobals.CutReceiptPaperCode;
            txtReceiptPaperWidth.Text = CSGlobals.WidthOfReceiptPaper.ToString();
        }
        #endregion

        #region Events
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // Each printer list always has a selection, since index 0 is selected on load and
            // DropDownList prevents typed text. The ToString calls therefore have an item to work
            // on.
            string receiptPrinter = comboBoxReceiptPrinter.SelectedItem.ToString();
            string reportPrinter = comboBoxReportPrinter.SelectedItem.ToString();
            string memberCardPrinter = comboBoxMemberCardPrinter.SelectedItem.ToString();

            CSGlobals.ReportPrinter = reportPrinter;
            CSGlobals.ReceiptPrinter = receiptPrinter;
            CSGlobals.MemberCardPrinter = memberCardPrinter;

            // Inverse of the load mapping: index 2 is saved as 3 receipts. With no selection, -1
            // is saved as 0.
            CSGlobals.HowManyReceipts = cbxHowManyReceipts.SelectedIndex + 1;
            CSGlobals.OpenDrawerCode = txtOpenCashDrawerCode.Text;
            CSGlobals.CutReceiptPaperCode = txtCutPaperCode.Text;

            // Used only when the width text parses. An empty or non-numeric entry throws, and the
            // catch block chooses the fallback instead.
            int reciptPaperWidth = 42;

            try
            {
                reciptPaperWidth = Convert.ToInt32(txtReceiptPaperWidth.Text);
            }
            catch (Exception)
            {
                // Fallback width: 120 when no receipt printer is chosen, otherwise 42. For
                // example, "abc" with a receipt printer selected saves 42.
                if (receiptPrinter.CompareTo(CSConstants.NONE_STRING) == 0)
                    reciptPaperWidth = 120;
                else
                    reciptPaperWidth = 42;
            }

            CSGlobals.WidthOfReceiptPaper = reciptPaperWidth;
            CSGlobals.PrintExtraWhenCharging = (chbxPrintExtra.Checked ? 1 : 0);

            // Text values go through SqlText, while numeric values are concatenated as they are.
            // printReceipts, printMemberCardValue, CashDrawer and ReceiptPrinterFontSize come from
            // CSGlobals, where the handlers already set them.
            string cmd = "UPDATE Settings SET ReceiptPrinter = '" + SqlText(receiptPrinter) + "',ReportPrinter = '" + SqlText(reportPrinter) + "'" +
                         ",PrintReceipts = " + CSGlobals.printReceipts +
                         ",MemberCardPrinter = '" + SqlText(CSGlobals.MemberCardPrinter) + "'" +
                         ",MemberCardType = " + CSGlobals.printMemberCardValue +
                         ",QtyOfReceipts = " + CSGlobals.HowManyReceipts +
                         ",PrintExtraWhenCharging = " + CSGlobals.PrintExtraWhenCharging +
                         ",CashDrawer = " + CSGlobals.CashDrawer +
                         ",OpenCashDrawerCode = '" + SqlText(CSGlobals.OpenDrawerCode) + "'" +
                         ",CutReceiptPaperCode = '" + SqlText(CSGlobals.CutReceiptPaperCode) + "'" +
                         ",ReceiptPrinterWidth = " + CSGlobals.WidthOfReceiptPaper +
                         ",ReceiptPrinterFontSize = '" + SqlText(CSGlobals.ReceiptPrinterFontSize) + "'" +
                         " WHERE StationID = " + CSGlobals.StationID;
            // Only a positive result from CSUtilities.IssueNonQuery is reported as saved; any
            // other result shows the error message.
            if (CSUtilities.IssueNonQuery(cmd) > 0)
                MessageBox.Show("Settings have been saved");
            else
                MessageBox.Show("There was an error saving your settings");

        }//end buttonSave_Click
        //---------------------------------------------------------------
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal, e.g. Shop's
            // Printer becomes Shop''s Printer. A null value is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }
        //---------------------------------------------------------------
        private void checkBoxDontPrint_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking this box directly does not change CSGlobals.printReceipts, so the last
            // checked choice is still saved even if no box is checked.
            if (checkBoxDontPrint.Checked)
            {
                CSGlobals.printReceipts = CSConstants.PRINT_RECEIPTS_NEVER;
                // Clearing the sibling boxes fires their handlers, but those return at once
                // because their box is not checked.
                checkBoxAllwaysPrint.Checked = false;
                checkBoxPrompt.Checked = false;
            }
        }
        //---------------------------------------------------------------
        private void checkBoxPrompt_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the other receipt boxes: record PROMPT, then uncheck the other two.
            if (checkBoxPrompt.Checked)
            {
                CSGlobals.printReceipts = CSConstants.PRINT_RECEIPTS_PROMPT;
                checkBoxAllwaysPrint.Checked = false;
                checkBoxDontPrint.Checked = false;
            }
        }
        //---------------------------------------------------------------
        private void checkBoxAllwaysPrint_CheckedChanged(object sender, System.EventArgs e)
        {
            // Records ALLWAYS, then clears the other two boxes so that only one receipt mode is
            // shown checked.
            if (checkBoxAllwaysPrint.Checked)
            {
                CSGlobals.printReceipts = CSConstants.PRINT_RECEIPTS_ALLWAYS;
                checkBoxDontPrint.Checked = false;
                checkBoxPrompt.Checked = false;
            }
        }
        //---------------------------------------------------------------

        private void checkBoxAveryTemplate_CheckedChanged(object sender, System.EventArgs e)
        {
            // The three member-card boxes follow the same exclusive pattern as the receipt boxes,
            // with CSGlobals.printMemberCardValue as the shared value.
            if (checkBoxAveryTemplate.Checked)
            {
                CSGlobals.printMemberCardValue = CSConstants.MEMBER_CARD_AVERY;
                checkBoxCardPrinter.Checked = false;
                chkBoxUsingDymoPrinter.Checked = false;
            }

        }//end checkBoxAveryTemplate_CheckedChanged
        //---------------------------------------------------------------

        private void checkBoxCardPrinter_CheckedChanged(object sender, System.EventArgs e)
        {
            // Records the card-printer type and unchecks the Avery and Dymo boxes.
            if (checkBoxCardPrinter.Checked)
            {
                CSGlobals.printMemberCardValue = CSConstants.MEMBER_CARD_PRINTER;
                checkBoxAveryTemplate.Checked = false;
                chkBoxUsingDymoPrinter.Checked = false;
            }

        }//end checkBoxCardPrinter_CheckedChanged

        /// <summary>
        /// Records the Dymo type and unchecks the other two member-card boxes.
        /// </summary>
        private void chkBoxUsingDymoPrinter_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkBoxUsingDymoPrinter.Checked)
            {
                CSGlobals.printMemberCardValue = CSConstants.MEMBER_CARD_DYMO;
                checkBoxCardPrinter.Checked = false;
                checkBoxAveryTemplate.Checked = false;
            }
        }//end chkBoxUsingDymo
        //---------------------------------------------------------------

        private void btnSetReceiptMessage_Click(object sender, System.EventArgs e)
        {
            // Shown modally, so this dialog waits until the receipt message dialog closes.
            frmSetReceiptMessage setRM = new frmSetReceiptMessage();
            setRM.ShowDialog();
        }
        //---------------------------------------------------------------

        private void cbxCashDrawer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Writes the index immediately, before Save. The combo uses the default DropDown
            // style, so typed text does not change the index; only picking an item does.
            CSGlobals.CashDrawer = cbxCashDrawer.SelectedIndex;

            if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_MECHANICAL_WITH_PRINTER)
            {
                txtOpenCashDrawerCode.Enabled = true;
                btnTest.Enabled = true;

            }
            else
            {
                txtOpenCashDrawerCode.Enabled = false;
                btnTest.Enabled = false;
            }

        }//end cbxCashDrawer_SelectedIndexChanged

        /// <summary>
        /// Copies the typed code and the selected printer into CSGlobals before testing, so the
        /// test uses the on-screen values even if they were never saved.
        /// </summary>
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            CSGlobals.OpenDrawerCode = txtOpenCashDrawerCode.Text;
            CSGlobals.ReceiptPrinter = comboBoxReceiptPrinter.SelectedItem.ToString();

            try
            {
                RawPrinterHelper.InitPrinter(CSGlobals.ReceiptPrinter);
                RawPrinterHelper.OpenCashDrawer1(false);
                RawPrinterHelper.ClosePrinter();
            }
            catch (Exception exc)
            {
                // Any failure from the printer helper calls is shown as a message instead of
                // leaving the dialog.
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// The button's DialogResult of Cancel closes the form, so this handler needs no code.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
        }

        private void cbxReceiptPrinterFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the item text, a string such as "12", which Save writes as a quoted value.
            CSGlobals.ReceiptPrinterFontSize = cbxReceiptPrinterFontSize.Text;
        }

        #endregion
    }
}
