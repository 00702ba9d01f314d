/*
 * Shows a read-only summary of one member's recorded measurements: the member's name, and for each
 * of up to ten measure types its description, first and last dates, first and last values, the
 * change over all records and the change since the start of the current year. The static MemberID
 * setter must be called before the form is constructed, because the constructor builds the
 * controls and then runs PopulateScreen at once, which reads the shared _MemberID. PopulateScreen
 * runs two queries through CSUtilities and walks the measurement rows once. It collects each
 * measure's first, last and first-this-year values in local variables, then writes them into ten
 * fixed rows of text boxes. Nothing is written back to the database.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
    /// <summary>
    /// Summary description for frmWeightsAndMeasures.
    /// </summary>
    public class frmWeightsAndMeasures : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtMembersName;
        /// <summary>
        /// The form lays out ten rows of text boxes. The number at the end of each name is the
        /// MeasureID whose data PopulateScreen puts in that row, so a measure type with an ID above
        /// 10 has no row here.
        /// </summary>
        private System.Windows.Forms.TextBox txtMeasure1;
        private System.Windows.Forms.Label lblMeasure;
        private System.Windows.Forms.TextBox txtMeasure2;
        private System.Windows.Forms.TextBox txtMeasure3;
        private System.Windows.Forms.TextBox txtMeasure4;
        private System.Windows.Forms.TextBox txtMeasure5;
        private System.Windows.Forms.TextBox txtMeasure6;
        private System.Windows.Forms.TextBox txtMeasure7;
        private System.Windows.Forms.TextBox txtMeasure8;
        private System.Windows.Forms.TextBox txtMeasure9;
        private System.Windows.Forms.TextBox txtMeasure10;
        private System.Windows.Forms.Label lblFirstMeasureDate;
        /// <summary>
        /// Filled only when a row for that measure was found; otherwise the box stays empty.
        /// </summary>
        private System.Windows.Forms.TextBox txtFirstDate1;
        private System.Windows.Forms.TextBox txtFirstDate2;
        private System.Windows.Forms.TextBox txtFirstDate3;
        private System.Windows.Forms.TextBox txtFirstDate4;
        private System.Windows.Forms.TextBox txtFirstDate5;
        private System.Windows.Forms.TextBox txtFirstDate6;
        private System.Windows.Forms.TextBox txtFirstDate7;
        private System.Windows.Forms.TextBox txtFirstDate8;
        private System.Windows.Forms.TextBox txtFirstDate9;
        private System.Windows.Forms.TextBox txtFirstDate10;
        /// <summary>
        /// Holds the date of the final row for the measure in query order, so it equals the first
        /// date when only one row exists.
        /// </summary>
        private System.Windows.Forms.TextBox txtLastDate10;
        private System.Windows.Forms.TextBox txtLastDate9;
        private System.Windows.Forms.TextBox txtLastDate8;
        private System.Windows.Forms.TextBox txtLastDate7;
        private System.Windows.Forms.TextBox txtLastDate6;
        private System.Windows.Forms.TextBox txtLastDate5;
        private System.Windows.Forms.TextBox txtLastDate4;
        private System.Windows.Forms.TextBox txtLastDate3;
        private System.Windows.Forms.TextBox txtLastDate2;
        private System.Windows.Forms.TextBox txtLastDate1;
        private System.Windows.Forms.Label lblLastMeasureDate;
        private System.Windows.Forms.Label lblLossGainYearToDate;
        /// <summary>
        /// Change from the first value dated after the start of the current year to the latest
        /// value, or N/A when the year has no nonzero value for that measure.
        /// </summary>
        private System.Windows.Forms.TextBox txtLossGainYearToDate1;
        private System.Windows.Forms.TextBox txtLossGainYearToDate2;
        private System.Windows.Forms.TextBox txtLossGainYearToDate3;
        private System.Windows.Forms.TextBox txtLossGainYearToDate4;
        private System.Windows.Forms.TextBox txtLossGainYearToDate5;
        private System.Windows.Forms.TextBox txtLossGainYearToDate6;
        private System.Windows.Forms.TextBox txtLossGainYearToDate7;
        private System.Windows.Forms.TextBox txtLossGainYearToDate8;
        private System.Windows.Forms.TextBox txtLossGainYearToDate9;
        private System.Windows.Forms.TextBox txtLossGainYearToDate10;
        /// <summary>
        /// Change from the very first recorded value to the latest, written as a sign, a space and
        /// the size of the change.
        /// </summary>
        private System.Windows.Forms.TextBox txtLossGainTotal10;
        private System.Windows.Forms.TextBox txtLossGainTotal9;
        private System.Windows.Forms.TextBox txtLossGainTotal8;
        private System.Windows.Forms.TextBox txtLossGainTotal7;
        private System.Windows.Forms.TextBox txtLossGainTotal6;
        private System.Windows.Forms.TextBox txtLossGainTotal5;
        private System.Windows.Forms.TextBox txtLossGainTotal4;
        private System.Windows.Forms.TextBox txtLossGainTotal3;
        private System.Windows.Forms.TextBox txtLossGainTotal2;
        private System.Windows.Forms.TextBox txtLossGainTotal1;
        private System.Windows.Forms.Label lblLossGainTotal;
        /// <summary>
        /// Its DialogResult is Cancel, so clicking it closes the form when it is shown with
        /// ShowDialog. ControlBox is off, so the title bar offers no close box.
        /// </summary>
        private CSButton btnDone;
        private System.Windows.Forms.Label lblFirstMeasure;
        /// <summary>
        /// Values here and in the last-measure boxes are stored as integers and shown divided by
        /// 1000.
        /// </summary>
        private System.Windows.Forms.TextBox txtFirstMeasure10;
        private System.Windows.Forms.TextBox txtFirstMeasure9;
        private System.Windows.Forms.TextBox txtFirstMeasure8;
        private System.Windows.Forms.TextBox txtFirstMeasure7;
        private System.Windows.Forms.TextBox txtFirstMeasure6;
        private System.Windows.Forms.TextBox txtFirstMeasure5;
        private System.Windows.Forms.TextBox txtFirstMeasure4;
        private System.Windows.Forms.TextBox txtFirstMeasure3;
        private System.Windows.Forms.TextBox txtFirstMeasure2;
        private System.Windows.Forms.TextBox txtFirstMeasure1;
        private System.Windows.Forms.TextBox txtLastMeasure3;
        private System.Windows.Forms.TextBox txtLastMeasure2;
        private System.Windows.Forms.TextBox txtLastMeasure1;
        private System.Windows.Forms.Label lblLastMeasure;
        private System.Windows.Forms.TextBox txtLastMeasure6;
        private System.Windows.Forms.TextBox txtLastMeasure5;
        private System.Windows.Forms.TextBox txtLastMeasure4;
        private System.Windows.Forms.TextBox txtLastMeasure8;
        private System.Windows.Forms.TextBox txtLastMeasure7;
        private System.Windows.Forms.TextBox txtLastMeasure10;
        private System.Windows.Forms.TextBox txtLastMeasure9;
        /// <summary>
        /// Static, so one value is shared by every instance of the form. It holds whatever was last
        /// set through MemberID and is read only by PopulateScreen during construction. It is 0 if
        /// never set.
        /// </summary>
        private static int _MemberID;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Order matters: InitializeComponent must create the text boxes before PopulateScreen
        /// writes into them, and the caller must already have set MemberID.
        /// </summary>
        public frmWeightsAndMeasures()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Data is loaded only here, once. The screen does not refresh if measurements change
            // while it is open.
            PopulateScreen();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit Dispose. The finalizer path, with
            // disposing false, skips them and just calls the base.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Write-only: callers set the member to display before creating the form, and the form
		/// never reads it back through this property.
		/// </summary>
		public static int MemberID
		{
			set{_MemberID = value;}
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.txtMeasure1 = new System.Windows.Forms.TextBox();
            this.lblMeasure = new System.Windows.Forms.Label();
            this.txtMeasure2 = new System.Windows.Forms.TextBox();
            this.txtMeasure3 = new System.Windows.Forms.TextBox();
            this.txtMeasure4 = new System.Windows.Forms.TextBox();
            this.txtMeasure5 = new System.Windows.Forms.TextBox();
            this.txtMeasure6 = new System.Windows.Forms.TextBox();
            this.txtMeasure7 = new System.Windows.Forms.TextBox();
            this.txtMeasure8 = new System.Windows.Forms.TextBox();
            this.txtMeasure9 = new System.Windows.Forms.TextBox();
            this.txtMeasure10 = new System.Windows.Forms.TextBox();
            this.lblFirstMeasureDate = new System.Windows.Forms.Label();
            this.txtFirstDate1 = new System.Windows.Forms.TextBox();
            this.txtFirstDate2 = new System.Windows.Forms.TextBox();
            this.txtFirstDate3 = new System.Windows.Forms.TextBox();
            this.txtFirstDate4 = new System.Windows.Forms.TextBox();
            this.txtFirstDate5 = new System.Windows.Forms.TextBox();
            this.txtFirstDate6 = new System.Windows.Forms.TextBox();
            this.txtFirstDate7 = new System.Windows.Forms.TextBox();
            this.txtFirstDate8 = new System.Windows.Forms.TextBox();
            this.txtFirstDate9 = new System.Windows.Forms.TextBox();
            this.txtFirstDate10 = new System.Windows.Forms.TextBox();
            this.txtLastDate10 = new System.Windows.Forms.TextBox();
            this.txtLastDate9 = new System.Windows.Forms.TextBox();
            this.txtLastDate8 = new System.Windows.Forms.TextBox();
            this.txtLastDate7 = new System.Windows.Forms.TextBox();
            this.txtLastDate6 = new System.Windows.Forms.TextBox();
            this.txtLastDate5 = new System.Windows.Forms.TextBox();
            this.txtLastDate4 = new System.Windows.Forms.TextBox();
            this.txtLastDate3 = new System.Windows.Forms.TextBox();
            this.txtLastDate2 = new System.Windows.Forms.TextBox();
            this.txtLastDate1 = new System.Windows.Forms.TextBox();
            this.lblLastMeasureDate = new System.Windows.Forms.Label();
            this.lblLossGainYearToDate = new System.Windows.Forms.Label();
            this.txtLossGainYearToDate1 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate2 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate3 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate4 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate5 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate6 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate7 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate8 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate9 = new System.Windows.Forms.TextBox();
            this.txtLossGainYearToDate10 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal10 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal9 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal8 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal7 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal6 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal5 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal4 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal3 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal2 = new System.Windows.Forms.TextBox();
            this.txtLossGainTotal1 = new System.Windows.Forms.TextBox();
            this.lblLossGainTotal = new System.Windows.Forms.Label();
            this.btnDone = new CSButton();
            this.lblFirstMeasure = new System.Windows.Forms.Label();
            this.txtFirstMeasure10 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure9 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure8 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure7 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure6 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure5 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure4 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure3 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure2 = new System.Windows.Forms.TextBox();
            this.txtFirstMeasure1 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure10 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure9 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure8 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure7 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure6 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure5 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure4 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure3 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure2 = new System.Windows.Forms.TextBox();
            this.txtLastMeasure1 = new System.Windows.Forms.TextBox();
            this.lblLastMeasure = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtMembersName
            // 
            this.txtMembersName.Location = new System.Drawing.Point(128, 32);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.Size = new System.Drawing.Size(400, 20);
            this.txtMembersName.TabIndex = 0;
            this.txtMembersName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtMeasure1
            // 
            this.txtMeasure1.Location = new System.Drawing.Point(16, 120);
            this.txtMeasure1.Name = "txtMeasure1";
            this.txtMeasure1.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure1.TabIndex = 1;
            // 
            // lblMeasure
            // 
            this.lblMeasure.Location = new System.Drawing.Point(16, 88);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(118, 12);
            this.lblMeasure.TabIndex = 2;
            this.lblMeasure.Text = "MEASURE";
            this.lblMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMeasure2
            // 
            this.txtMeasure2.Location = new System.Drawing.Point(16, 144);
            this.txtMeasure2.Name = "txtMeasure2";
            this.txtMeasure2.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure2.TabIndex = 3;
            // 
            // txtMeasure3
            // 
            this.txtMeasure3.Location = new System.Drawing.Point(16, 168);
            this.txtMeasure3.Name = "txtMeasure3";
            this.txtMeasure3.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure3.TabIndex = 4;
            // 
            // txtMeasure4
            // 
            this.txtMeasure4.Location = new System.Drawing.Point(16, 192);
            this.txtMeasure4.Name = "txtMeasure4";
            this.txtMeasure4.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure4.TabIndex = 5;
            // 
            // txtMeasure5
            // 
            this.txtMeasure5.Location = new System.Drawing.Point(16, 216);
            this.txtMeasure5.Name = "txtMeasure5";
            this.txtMeasure5.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure5.TabIndex = 6;
            // 
            // txtMeasure6
            // 
            this.txtMeasure6.Location = new System.Drawing.Point(16, 240);
            this.txtMeasure6.Name = "txtMeasure6";
            this.txtMeasure6.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure6.TabIndex = 7;
            // 
            // txtMeasure7
            // 
            this.txtMeasure7.Location = new System.Drawing.Point(16, 264);
            this.txtMeasure7.Name = "txtMeasure7";
            this.txtMeasure7.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure7.TabIndex = 8;
            // 
            // txtMeasure8
            // 
            this.txtMeasure8.Location = new System.Drawing.Point(16, 288);
            this.txtMeasure8.Name = "txtMeasure8";
            this.txtMeasure8.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure8.TabIndex = 9;
            // 
            // txtMeasure9
            // 
            this.txtMeasure9.Location = new System.Drawing.Point(16, 312);
            this.txtMeasure9.Name = "txtMeasure9";
            this.txtMeasure9.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure9.TabIndex = 10;
            // 
            // txtMeasure10
            // 
            this.txtMeasure10.Location = new System.Drawing.Point(16, 336);
            this.txtMeasure10.Name = "txtMeasure10";
            this.txtMeasure10.Size = new System.Drawing.Size(126, 20);
            this.txtMeasure10.TabIndex = 11;
            // 
            // lblFirstMeasureDate
            // 
            this.lblFirstMeasureDate.Location = new System.Drawing.Point(152, 72);
            this.lblFirstMeasureDate.Name = "lblFirstMeasureDate";
            this.lblFirstMeasureDate.Size = new System.Drawing.Size(64, 42);
            this.lblFirstMeasureDate.TabIndex = 12;
            this.lblFirstMeasureDate.Text = "First Measure Date";
            this.lblFirstMeasureDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFirstDate1
            // 
            this.txtFirstDate1.Location = new System.Drawing.Point(152, 120);
            this.txtFirstDate1.Name = "txtFirstDate1";
            this.txtFirstDate1.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate1.TabIndex = 13;
            // 
            // txtFirstDate2
            // 
            this.txtFirstDate2.Location = new System.Drawing.Point(152, 144);
            this.txtFirstDate2.Name = "txtFirstDate2";
            this.txtFirstDate2.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate2.TabIndex = 14;
            // 
            // txtFirstDate3
            // 
            this.txtFirstDate3.Location = new System.Drawing.Point(152, 168);
            this.txtFirstDate3.Name = "txtFirstDate3";
            this.txtFirstDate3.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate3.TabIndex = 15;
            // 
            // txtFirstDate4
            // 
            this.txtFirstDate4.Location = new System.Drawing.Point(152, 192);
            this.txtFirstDate4.Name = "txtFirstDate4";
            this.txtFirstDate4.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate4.TabIndex = 16;
            // 
            // txtFirstDate5
            // 
            this.txtFirstDate5.Location = new System.Drawing.Point(152, 216);
            this.txtFirstDate5.Name = "txtFirstDate5";
            this.txtFirstDate5.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate5.TabIndex = 17;
            // 
            // txtFirstDate6
            // 
            this.txtFirstDate6.Location = new System.Drawing.Point(152, 240);
            this.txtFirstDate6.Name = "txtFirstDate6";
            this.txtFirstDate6.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate6.TabIndex = 18;
            // 
            // txtFirstDate7
            // 
            this.txtFirstDate7.Location = new System.Drawing.Point(152, 264);
            this.txtFirstDate7.Name = "txtFirstDate7";
            this.txtFirstDate7.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate7.TabIndex = 19;
            // 
            // txtFirstDate8
            // 
            this.txtFirstDate8.Location = new System.Drawing.Point(152, 288);
            this.txtFirstDate8.Name = "txtFirstDate8";
            this.txtFirstDate8.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate8.TabIndex = 20;
            // 
            // txtFirstDate9
            // 
            this.txtFirstDate9.Location = new System.Drawing.Point(152, 312);
            this.txtFirstDate9.Name = "txtFirstDate9";
            this.txtFirstDate9.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate9.TabIndex = 21;
            // 
            // txtFirstDate10
            // 
            this.txtFirstDate10.Location = new System.Drawing.Point(152, 336);
            this.txtFirstDate10.Name = "txtFirstDate10";
            this.txtFirstDate10.Size = new System.Drawing.Size(72, 20);
            this.txtFirstDate10.TabIndex = 22;
            // 
            // txtLastDate10
            // 
            this.txtLastDate10.Location = new System.Drawing.Point(320, 336);
            this.txtLastDate10.Name = "txtLastDate10";
            this.txtLastDate10.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate10.TabIndex = 33;
            // 
            // txtLastDate9
            // 
            this.txtLastDate9.Location = new System.Drawing.Point(320, 312);
            this.txtLastDate9.Name = "txtLastDate9";
            this.txtLastDate9.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate9.TabIndex = 32;
            // 
            // txtLastDate8
            // 
            this.txtLastDate8.Location = new System.Drawing.Point(320, 288);
            this.txtLastDate8.Name = "txtLastDate8";
            this.txtLastDate8.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate8.TabIndex = 31;
            // 
            // txtLastDate7
            // 
            this.txtLastDate7.Location = new System.Drawing.Point(320, 264);
            this.txtLastDate7.Name = "txtLastDate7";
            this.txtLastDate7.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate7.TabIndex = 30;
            // 
            // txtLastDate6
            // 
            this.txtLastDate6.Location = new System.Drawing.Point(320, 240);
            this.txtLastDate6.Name = "txtLastDate6";
            this.txtLastDate6.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate6.TabIndex = 29;
            // 
            // txtLastDate5
            // 
            this.txtLastDate5.Location = new System.Drawing.Point(320, 216);
            this.txtLastDate5.Name = "txtLastDate5";
            this.txtLastDate5.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate5.TabIndex = 28;
            // 
            // txtLastDate4
            // 
            this.txtLastDate4.Location = new System.Drawing.Point(320, 192);
            this.txtLastDate4.Name = "txtLastDate4";
            this.txtLastDate4.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate4.TabIndex = 27;
            // 
            // txtLastDate3
            // 
            this.txtLastDate3.Location = new System.Drawing.Point(320, 168);
            this.txtLastDate3.Name = "txtLastDate3";
            this.txtLastDate3.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate3.TabIndex = 26;
            // 
            // txtLastDate2
            // 
            this.txtLastDate2.Location = new System.Drawing.Point(320, 144);
            this.txtLastDate2.Name = "txtLastDate2";
            this.txtLastDate2.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate2.TabIndex = 25;
            // 
            // txtLastDate1
            // 
            this.txtLastDate1.Location = new System.Drawing.Point(320, 120);
            this.txtLastDate1.Name = "txtLastDate1";
            this.txtLastDate1.Size = new System.Drawing.Size(72, 20);
            this.txtLastDate1.TabIndex = 24;
            // 
            // lblLastMeasureDate
            // 
            this.lblLastMeasureDate.Location = new System.Drawing.Point(320, 80);
            this.lblLastMeasureDate.Name = "lblLastMeasureDate";
            this.lblLastMeasureDate.Size = new System.Drawing.Size(80, 34);
            this.lblLastMeasureDate.TabIndex = 23;
            this.lblLastMeasureDate.Text = "Last Measure Date";
            this.lblLastMeasureDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblLossGainYearToDate
            // 
            this.lblLossGainYearToDate.Location = new System.Drawing.Point(488, 72);
            this.lblLossGainYearToDate.Name = "lblLossGainYearToDate";
            this.lblLossGainYearToDate.Size = new System.Drawing.Size(64, 40);
            this.lblLossGainYearToDate.TabIndex = 34;
            this.lblLossGainYearToDate.Text = "Loss/Gain Year to Date";
            this.lblLossGainYearToDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtLossGainYearToDate1
            // 
            this.txtLossGainYearToDate1.Location = new System.Drawing.Point(488, 120);
            this.txtLossGainYearToDate1.Name = "txtLossGainYearToDate1";
            this.txtLossGainYearToDate1.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate1.TabIndex = 35;
            // 
            // txtLossGainYearToDate2
            // 
            this.txtLossGainYearToDate2.Location = new System.Drawing.Point(488, 144);
            this.txtLossGainYearToDate2.Name = "txtLossGainYearToDate2";
            this.txtLossGainYearToDate2.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate2.TabIndex = 36;
            // 
            // txtLossGainYearToDate3
            // 
            this.txtLossGainYearToDate3.Location = new System.Drawing.Point(488, 168);
            this.txtLossGainYearToDate3.Name = "txtLossGainYearToDate3";
            this.txtLossGainYearToDate3.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate3.TabIndex = 37;
            // 
            // txtLossGainYearToDate4
            // 
            this.txtLossGainYearToDate4.Location = new System.Drawing.Point(488, 192);
            this.txtLossGainYearToDate4.Name = "txtLossGainYearToDate4";
            this.txtLossGainYearToDate4.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate4.TabIndex = 38;
            // 
            // txtLossGainYearToDate5
            // 
            this.txtLossGainYearToDate5.Location = new System.Drawing.Point(488, 216);
            this.txtLossGainYearToDate5.Name = "txtLossGainYearToDate5";
            this.txtLossGainYearToDate5.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate5.TabIndex = 39;
            // 
            // txtLossGainYearToDate6
            // 
            this.txtLossGainYearToDate6.Location = new System.Drawing.Point(488, 240);
            this.txtLossGainYearToDate6.Name = "txtLossGainYearToDate6";
            this.txtLossGainYearToDate6.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate6.TabIndex = 40;
            // 
            // txtLossGainYearToDate7
            // 
            this.txtLossGainYearToDate7.Location = new System.Drawing.Point(488, 264);
            this.txtLossGainYearToDate7.Name = "txtLossGainYearToDate7";
            this.txtLossGainYearToDate7.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate7.TabIndex = 41;
            // 
            // txtLossGainYearToDate8
            // 
            this.txtLossGainYearToDate8.Location = new System.Drawing.Point(488, 288);
            this.txtLossGainYearToDate8.Name = "txtLossGainYearToDate8";
            this.txtLossGainYearToDate8.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate8.TabIndex = 42;
            // 
            // txtLossGainYearToDate9
            // 
            this.txtLossGainYearToDate9.Location = new System.Drawing.Point(488, 312);
            this.txtLossGainYearToDate9.Name = "txtLossGainYearToDate9";
            this.txtLossGainYearToDate9.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate9.TabIndex = 43;
            // 
            // txtLossGainYearToDate10
            // 
            this.txtLossGainYearToDate10.Location = new System.Drawing.Point(488, 336);
            this.txtLossGainYearToDate10.Name = "txtLossGainYearToDate10";
            this.txtLossGainYearToDate10.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainYearToDate10.TabIndex = 44;
            // 
            // txtLossGainTotal10
            // 
            this.txtLossGainTotal10.Location = new System.Drawing.Point(568, 336);
            this.txtLossGainTotal10.Name = "txtLossGainTotal10";
            this.txtLossGainTotal10.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal10.TabIndex = 55;
            // 
            // txtLossGainTotal9
            // 
            this.txtLossGainTotal9.Location = new System.Drawing.Point(568, 312);
            this.txtLossGainTotal9.Name = "txtLossGainTotal9";
            this.txtLossGainTotal9.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal9.TabIndex = 54;
            // 
            // txtLossGainTotal8
            // 
            this.txtLossGainTotal8.Location = new System.Drawing.Point(568, 288);
            this.txtLossGainTotal8.Name = "txtLossGainTotal8";
            this.txtLossGainTotal8.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal8.TabIndex = 53;
            // 
            // txtLossGainTotal7
            // 
            this.txtLossGainTotal7.Location = new System.Drawing.Point(568, 264);
            this.txtLossGainTotal7.Name = "txtLossGainTotal7";
            this.txtLossGainTotal7.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal7.TabIndex = 52;
            // 
            // txtLossGainTotal6
            // 
            this.txtLossGainTotal6.Location = new System.Drawing.Point(568, 240);
            this.txtLossGainTotal6.Name = "txtLossGainTotal6";
            this.txtLossGainTotal6.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal6.TabIndex = 51;
            // 
            // txtLossGainTotal5
            // 
            this.txtLossGainTotal5.Location = new System.Drawing.Point(568, 216);
            this.txtLossGainTotal5.Name = "txtLossGainTotal5";
            this.txtLossGainTotal5.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal5.TabIndex = 50;
            // 
            // txtLossGainTotal4
            // 
            this.txtLossGainTotal4.Location = new System.Drawing.Point(568, 192);
            this.txtLossGainTotal4.Name = "txtLossGainTotal4";
            this.txtLossGainTotal4.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal4.TabIndex = 49;
            // 
            // txtLossGainTotal3
            // 
            this.txtLossGainTotal3.Location = new System.Drawing.Point(568, 168);
            this.txtLossGainTotal3.Name = "txtLossGainTotal3";
            this.txtLossGainTotal3.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal3.TabIndex = 48;
            // 
            // txtLossGainTotal2
            // 
            this.txtLossGainTotal2.Location = new System.Drawing.Point(568, 144);
            this.txtLossGainTotal2.Name = "txtLossGainTotal2";
            this.txtLossGainTotal2.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal2.TabIndex = 47;
            // 
            // txtLossGainTotal1
            // 
            this.txtLossGainTotal1.Location = new System.Drawing.Point(568, 120);
            this.txtLossGainTotal1.Name = "txtLossGainTotal1";
            this.txtLossGainTotal1.Size = new System.Drawing.Size(61, 20);
            this.txtLossGainTotal1.TabIndex = 46;
            // 
            // lblLossGainTotal
            // 
            this.lblLossGainTotal.Location = new System.Drawing.Point(560, 80);
            this.lblLossGainTotal.Name = "lblLossGainTotal";
            this.lblLossGainTotal.Size = new System.Drawing.Size(56, 34);
            this.lblLossGainTotal.TabIndex = 45;
            this.lblLossGainTotal.Text = "Loss/Gain Total";
            this.lblLossGainTotal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Location = new System.Drawing.Point(270, 376);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(116, 32);
            this.btnDone.TabIndex = 56;
            this.btnDone.Text = "Done";
            // 
            // lblFirstMeasure
            // 
            this.lblFirstMeasure.Location = new System.Drawing.Point(240, 80);
            this.lblFirstMeasure.Name = "lblFirstMeasure";
            this.lblFirstMeasure.Size = new System.Drawing.Size(64, 29);
            this.lblFirstMeasure.TabIndex = 57;
            this.lblFirstMeasure.Text = "First Measure";
            this.lblFirstMeasure.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFirstMeasure10
            // 
            this.txtFirstMeasure10.Location = new System.Drawing.Point(240, 336);
            this.txtFirstMeasure10.Name = "txtFirstMeasure10";
            this.txtFirstMeasure10.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure10.TabIndex = 67;
            // 
            // txtFirstMeasure9
            // 
            this.txtFirstMeasure9.Location = new System.Drawing.Point(240, 312);
            this.txtFirstMeasure9.Name = "txtFirstMeasure9";
            this.txtFirstMeasure9.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure9.TabIndex = 66;
            // 
            // txtFirstMeasure8
            // 
            this.txtFirstMeasure8.Location = new System.Drawing.Point(240, 288);
            this.txtFirstMeasure8.Name = "txtFirstMeasure8";
            this.txtFirstMeasure8.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure8.TabIndex = 65;
            // 
            // txtFirstMeasure7
            // 
            this.txtFirstMeasure7.Location = new System.Drawing.Point(240, 264);
            this.txtFirstMeasure7.Name = "txtFirstMeasure7";
            this.txtFirstMeasure7.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure7.TabIndex = 64;
            // 
            // txtFirstMeasure6
            // 
            this.txtFirstMeasure6.Location = new System.Drawing.Point(240, 240);
            this.txtFirstMeasure6.Name = "txtFirstMeasure6";
            this.txtFirstMeasure6.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure6.TabIndex = 63;
            // 
            // txtFirstMeasure5
            // 
            this.txtFirstMeasure5.Location = new System.Drawing.Point(240, 216);
            this.txtFirstMeasure5.Name = "txtFirstMeasure5";
            this.txtFirstMeasure5.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure5.TabIndex = 62;
            // 
            // txtFirstMeasure4
            // 
            this.txtFirstMeasure4.Location = new System.Drawing.Point(240, 192);
            this.txtFirstMeasure4.Name = "txtFirstMeasure4";
            this.txtFirstMeasure4.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure4.TabIndex = 61;
            // 
            // txtFirstMeasure3
            // 
            this.txtFirstMeasure3.Location = new System.Drawing.Point(240, 168);
            this.txtFirstMeasure3.Name = "txtFirstMeasure3";
            this.txtFirstMeasure3.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure3.TabIndex = 60;
            // 
            // txtFirstMeasure2
            // 
            this.txtFirstMeasure2.Location = new System.Drawing.Point(240, 144);
            this.txtFirstMeasure2.Name = "txtFirstMeasure2";
            this.txtFirstMeasure2.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure2.TabIndex = 59;
            // 
            // txtFirstMeasure1
            // 
            this.txtFirstMeasure1.Location = new System.Drawing.Point(240, 120);
            this.txtFirstMeasure1.Name = "txtFirstMeasure1";
            this.txtFirstMeasure1.Size = new System.Drawing.Size(61, 20);
            this.txtFirstMeasure1.TabIndex = 58;
            // 
            // txtLastMeasure10
            // 
            this.txtLastMeasure10.Location = new System.Drawing.Point(408, 336);
            this.txtLastMeasure10.Name = "txtLastMeasure10";
            this.txtLastMeasure10.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure10.TabIndex = 78;
            // 
            // txtLastMeasure9
            // 
            this.txtLastMeasure9.Location = new System.Drawing.Point(408, 312);
            this.txtLastMeasure9.Name = "txtLastMeasure9";
            this.txtLastMeasure9.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure9.TabIndex = 77;
            // 
            // txtLastMeasure8
            // 
            this.txtLastMeasure8.Location = new System.Drawing.Point(408, 288);
            this.txtLastMeasure8.Name = "txtLastMeasure8";
            this.txtLastMeasure8.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure8.TabIndex = 76;
            // 
            // txtLastMeasure7
            // 
            this.txtLastMeasure7.Location = new System.Drawing.Point(408, 264);
            this.txtLastMeasure7.Name = "txtLastMeasure7";
            this.txtLastMeasure7.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure7.TabIndex = 75;
            // 
            // txtLastMeasure6
            // 
            this.txtLastMeasure6.Location = new System.Drawing.Point(408, 240);
            this.txtLastMeasure6.Name = "txtLastMeasure6";
            this.txtLastMeasure6.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure6.TabIndex = 74;
            // 
            // txtLastMeasure5
            // 
            this.txtLastMeasure5.Location = new System.Drawing.Point(408, 216);
            this.txtLastMeasure5.Name = "txtLastMeasure5";
            this.txtLastMeasure5.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure5.TabIndex = 73;
            // 
            // txtLastMeasure4
            // 
            this.txtLastMeasure4.Location = new System.Drawing.Point(408, 192);
            this.txtLastMeasure4.Name = "txtLastMeasure4";
            this.txtLastMeasure4.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure4.TabIndex = 72;
            // 
            // txtLastMeasure3
            // 
            this.txtLastMeasure3.Location = new System.Drawing.Point(408, 168);
            this.txtLastMeasure3.Name = "txtLastMeasure3";
            this.txtLastMeasure3.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure3.TabIndex = 71;
            // 
            // txtLastMeasure2
            // 
            this.txtLastMeasure2.Location = new System.Drawing.Point(408, 144);
            this.txtLastMeasure2.Name = "txtLastMeasure2";
            this.txtLastMeasure2.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure2.TabIndex = 70;
            // 
            // txtLastMeasure1
            // 
            this.txtLastMeasure1.Location = new System.Drawing.Point(408, 120);
            this.txtLastMeasure1.Name = "txtLastMeasure1";
            this.txtLastMeasure1.Size = new System.Drawing.Size(61, 20);
            this.txtLastMeasure1.TabIndex = 69;
            // 
            // lblLastMeasure
            // 
            this.lblLastMeasure.Location = new System.Drawing.Point(408, 88);
            this.lblLastMeasure.Name = "lblLastMeasure";
            this.lblLastMeasure.Size = new System.Drawing.Size(70, 27);
            this.lblLastMeasure.TabIndex = 68;
            this.lblLastMeasure.Text = "Last Measure";
            this.lblLastMeasure.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // frmWeightsAndMeasures
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 430);
            this.ControlBox = false;
            this.Controls.Add(this.txtLastMeasure10);
            this.Controls.Add(this.txtLastMeasure9);
            this.Controls.Add(this.txtLastMeasure8);
            this.Controls.Add(this.txtLastMeasure7);
            this.Controls.Add(this.txtLastMeasure6);
            this.Controls.Add(this.txtLastMeasure5);
            this.Controls.Add(this.txtLastMeasure4);
            this.Controls.Add(this.txtLastMeasure3);
            this.Controls.Add(this.txtLastMeasure2);
            this.Controls.Add(this.txtLastMeasure1);
            this.Controls.Add(this.txtFirstMeasure10);
            this.Controls.Add(this.txtFirstMeasure9);
            this.Controls.Add(this.txtFirstMeasure8);
            this.Controls.Add(this.txtFirstMeasure7);
            this.Controls.Add(this.txtFirstMeasure6);
            this.Controls.Add(this.txtFirstMeasure5);
            this.Controls.Add(this.txtFirstMeasure4);
            this.Controls.Add(this.txtFirstMeasure3);
            this.Controls.Add(this.txtFirstMeasure2);
            this.Controls.Add(this.txtFirstMeasure1);
            this.Controls.Add(this.txtLossGainTotal10);
            this.Controls.Add(this.txtLossGainTotal9);
            this.Controls.Add(this.txtLossGainTotal8);
            this.Controls.Add(this.txtLossGainTotal7);
            this.Controls.Add(this.txtLossGainTotal6);
            this.Controls.Add(this.txtLossGainTotal5);
            this.Controls.Add(this.txtLossGainTotal4);
            this.Controls.Add(this.txtLossGainTotal3);
            this.Controls.Add(this.txtLossGainTotal2);
            this.Controls.Add(this.txtLossGainTotal1);
            this.Controls.Add(this.txtLossGainYearToDate10);
            this.Controls.Add(this.txtLossGainYearToDate9);
            this.Controls.Add(this.txtLossGainYearToDate8);
            this.Controls.Add(this.txtLossGainYearToDate7);
            this.Controls.Add(this.txtLossGainYearToDate6);
            this.Controls.Add(this.txtLossGainYearToDate5);
            this.Controls.Add(this.txtLossGainYearToDate4);
            this.Controls.Add(this.txtLossGainYearToDate3);
            this.Controls.Add(this.txtLossGainYearToDate2);
            this.Controls.Add(this.txtLossGainYearToDate1);
            this.Controls.Add(this.txtLastDate10);
            this.Controls.Add(this.txtLastDate9);
            this.Controls.Add(this.txtLastDate8);
            this.Controls.Add(this.txtLastDate7);
            this.Controls.Add(this.txtLastDate6);
            this.Controls.Add(this.txtLastDate5);
            this.Controls.Add(this.txtLastDate4);
            this.Controls.Add(this.txtLastDate3);
            this.Controls.Add(this.txtLastDate2);
            this.Controls.Add(this.txtLastDate1);
            this.Controls.Add(this.txtFirstDate10);
            this.Controls.Add(this.txtFirstDate9);
            this.Controls.Add(this.txtFirstDate8);
            this.Controls.Add(this.txtFirstDate7);
            this.Controls.Add(this.txtFirstDate6);
            this.Controls.Add(this.txtFirstDate5);
            this.Controls.Add(this.txtFirstDate4);
            this.Controls.Add(this.txtFirstDate3);
            this.Controls.Add(this.txtFirstDate2);
            this.Controls.Add(this.txtFirstDate1);
            this.Controls.Add(this.txtMeasure10);
            this.Controls.Add(this.txtMeasure9);
            this.Controls.Add(this.txtMeasure8);
            this.Controls.Add(this.txtMeasure7);
            this.Controls.Add(this.txtMeasure6);
            this.Controls.Add(this.txtMeasure5);
            this.Controls.Add(this.txtMeasure4);
            this.Controls.Add(this.txtMeasure3);
            this.Controls.Add(this.txtMeasure2);
            this.Controls.Add(this.txtMeasure1);
            this.Controls.Add(this.txtMembersName);
            this.Controls.Add(this.lblLastMeasure);
            this.Controls.Add(this.lblFirstMeasure);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblLossGainTotal);
            this.Controls.Add(this.lblLossGainYearToDate);
            this.Controls.Add(this.lblLastMeasureDate);
            this.Controls.Add(this.lblFirstMeasureDate);
            this.Controls.Add(this.lblMeasure);
            this.Name = "frmWeightsAndMeasures";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Weights And Measures";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //Populates the screen so you can print it if you need to..
        private void PopulateScreen()
        {
            // Expects the first table of the result to hold a row for this MemberID; the name
            // shown is FirstName and LastName joined by one space.
            string sql = "Select * From Members WHERE MemberID = " + _MemberID.ToString();
            DataSet ds = CSUtilities.GetDataSet("members name", sql);
            txtMembersName.Text = ds.Tables[0].Rows[0]["FirstName"].ToString() +
				" " + ds.Tables[0].Rows[0]["LastName"].ToString();

            StringBuilder sbMeasureQuery = new StringBuilder();

            // The join to MeasuresDescription supplies the Description text shown in the first
            // column of each row.
            sbMeasureQuery.Append("SELECT MeasuresTaken.*, MeasuresDescription.* FROM MeasuresTaken " +
                "INNER JOIN MeasuresDescription ON MeasuresTaken.MeasureID = MeasuresDescription.MeasuresID " +
                "WHERE MemberID = ");
			// The int is appended as text; it is the same _MemberID used for the name query above.
			sbMeasureQuery.Append(_MemberID);
            // The sort is needed: within each MeasureID, rows arrive oldest date first, with
            // MeasuresTakenID breaking ties on the same date. The loop can then take the first row
            // it sees as the first measure and simply overwrite to reach the last.
            sbMeasureQuery.Append(" ORDER BY MeasureID, MeasureDate,MeasuresTakenID "); 

            DataSet dsMeasurements = CSUtilities.GetDataSet("measures", sbMeasureQuery.ToString());

            // When this set is null, only the name is shown and every measure box stays empty.
            if (dsMeasurements != null)
            {
                // Dates are handled as integers. The division and multiplication drop the last
                // four digits. For example, 12345678 / 10000 is 1234 in integer division, and 1234
                // * 10000 is 12340000, which is below every value sharing those first four digits.
                int currentDate = CSUtilities.GetDate(DateTime.Now);
                currentDate = currentDate / 10000; //gets me the year. 
                currentDate = currentDate * 10000; //adds in 4 zeroes. 
                // I did that because CurrentDate will be just before the first day of 
                // the year for the current date. 
                //ie 20000000

                int F1 = 0, F2 = 0, F3 = 0, F4 = 0, F5 = 0, F6 = 0, F7 = 0, F8 = 0, F9 = 0, F10 = 0; //first measure
                // The value variables start at 0, and the loop treats 0 as nothing recorded yet. A
                // measure with no rows stays 0, later shows as 0 in both value columns, and shows
                // a total change of "- 0".
                int L1 = 0, L2 = 0, L3 = 0, L4 = 0, L5 = 0, L6 = 0, L7 = 0, L8 = 0, L9 = 0, L10 = 0; //last measure
                int F1Date = 0, F2Date = 0, F3Date = 0, F4Date = 0, F5Date = 0, F6Date = 0,
                    F7Date = 0, F8Date = 0, F9Date = 0, F10Date = 0; //first date
                int L1Date = 0, L2Date = 0, L3Date = 0, L4Date = 0, L5Date = 0, L6Date = 0,
                    L7Date = 0, L8Date = 0, L9Date = 0, L10Date = 0; //last date
                // Each YTD variable ends up holding the first value dated after the year boundary,
                // which is the baseline for the year-to-date change.
                int L1YTD = 0, L2YTD = 0, L3YTD = 0, L4YTD = 0, L5YTD = 0, L6YTD = 0, L7YTD = 0,
                    L8YTD = 0, L9YTD = 0, L10YTD = 0; //first measure for the year

                // M1 is the row's Measure and M2 its MeasureDate, both unboxed as int. A null or
                // differently typed column makes the cast throw.
                int M1, M2;
                for (int i = 0; i < dsMeasurements.Tables[0].Rows.Count; i++)
                {
                    M1 = (int)dsMeasurements.Tables[0].Rows[i]["Measure"];
                    M2 = (int)dsMeasurements.Tables[0].Rows[i]["MeasureDate"];

                    // MeasureID picks which of the ten sets of variables and text boxes the row
                    // updates.
                    switch ((int)dsMeasurements.Tables[0].Rows[i]["MeasureID"])
                    {
                        case 1:
                            // Every row overwrites the last date and value, so after the loop they
                            // hold the final row for this measure in sort order.
                            L1Date = M2;

                            L1 = M1;
                            // Only the first row dated after currentDate sets the year baseline,
                            // because later rows fail the zero test. Since 0 counts as unset, a
                            // stored value of 0 lets the next row in the year replace it.
                            if (L1YTD == 0 && M2 > currentDate)
                                L1YTD = M1;

                            // The first row for the measure fills the first value, the first date
                            // and the description. A first value of 0 leaves the slot open, so the
                            // next row would take it and write the description again.
                            if (F1 == 0)
                            {
                                F1 = M1;
                                F1Date = M2;
                                // The description is read from the joined columns of this first
                                // row only.
                                txtMeasure1.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 2:
                            L2Date = M2;

                            L2 = M1;
                            // Same steps as case 1, applied to the second row of boxes; each case
                            // below repeats them for its own ID.
                            if (L2YTD == 0 && M2 > currentDate)
                                L2YTD = M1;
                            if (F2 == 0)
                            {
                                F2 = M1;
                                F2Date = M2;
                                txtMeasure2.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 3:
                            L3Date = M2;

                            L3 = M1;
                            if (L3YTD == 0 && M2 > currentDate)
                                L3YTD = M1;
                            if (F3 == 0)
                            {
                                F3 = M1;
                                F3Date = M2;
                                txtMeasure3.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 4:
                            L4Date = M2;

                            L4 = M1;
                            if (L4YTD == 0 && M2 > currentDate)
                                L4YTD = M1;
                            if (F4 == 0)
                            {
                                F4 = M1;
                                F4Date = M2;
                                txtMeasure4.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 5:
                            L5Date = M2;

                            L5 = M1;
                            if (L5YTD == 0 && M2 > currentDate)
                                L5YTD = M1;
                            if (F5 == 0)
                            {
                                F5 = M1;
                                F5Date = M2;
                                txtMeasure5.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 6:
                            L6Date = M2;

                            L6 = M1;
                            if (L6YTD == 0 && M2 > currentDate)
                                L6YTD = M1;
                            if (F6 == 0)
                            {
                                F6 = M1;
                                F6Date = M2;
                                txtMeasure6.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 7:
                            L7Date = M2;

                            L7 = M1;
                            if (L7YTD == 0 && M2 > currentDate)
                                L7YTD = M1;
                            if (F7 == 0)
                            {
                                F7 = M1;
                                F7Date = M2;
                                txtMeasure7.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 8:
                            L8Date = M2;

                            L8 = M1;
                            if (L8YTD == 0 && M2 > currentDate)
                                L8YTD = M1;
                            if (F8 == 0)
                            {
                                F8 = M1;
                                F8Date = M2;
                                txtMeasure8.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        case 9:
                            L9Date = M2;

                            L9 = M1;
                            if (L9YTD == 0 && M2 > currentDate)
                                L9YTD = M1;
                            if (F9 == 0)
                            {
                                F9 = M1;
                                F9Date = M2;
                                txtMeasure9.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                        // IDs outside 1 to 10 match no case, so those rows change nothing on
                        // screen.
                        case 10:
                            L10Date = M2;

                            L10 = M1;
                            if (L10YTD == 0 && M2 > currentDate)
                                L10YTD = M1;
                            if (F10 == 0)
                            {
                                F10 = M1;
                                F10Date = M2;
                                txtMeasure10.Text = dsMeasurements.Tables[0].Rows[i]["Description"].ToString();
                            }
                            break;
                    }
                }
                //We have all the numbers now are just displaying them. 

                //Fill in the dates: 
                if (F1Date != 0)
                    txtFirstDate1.Text = CSUtilities.FormatDate(F1Date.ToString());
                // A date of 0 means no row arrived for the measure, so the box is left empty
                // rather than formatting a zero.
                if (F2Date != 0)
                    txtFirstDate2.Text = CSUtilities.FormatDate(F2Date.ToString());
                if (F3Date != 0)
                    txtFirstDate3.Text = CSUtilities.FormatDate(F3Date.ToString());
                if (F4Date != 0)
                    txtFirstDate4.Text = CSUtilities.FormatDate(F4Date.ToString());
                if (F5Date != 0)
                    txtFirstDate5.Text = CSUtilities.FormatDate(F5Date.ToString());
                if (F6Date != 0)
                    txtFirstDate6.Text = CSUtilities.FormatDate(F6Date.ToString());
                if (F7Date != 0)
                    txtFirstDate7.Text = CSUtilities.FormatDate(F7Date.ToString());
                if (F8Date != 0)
                    txtFirstDate8.Text = CSUtilities.FormatDate(F8Date.ToString());
                if (F9Date != 0)
                    txtFirstDate9.Text = CSUtilities.FormatDate(F9Date.ToString());
                if (F10Date != 0)
                    txtFirstDate10.Text = CSUtilities.FormatDate(F10Date.ToString());
                // Last dates follow the same rule. When a measure has a single row, its first and
                // last dates are the same.
                if (L1Date != 0)
                    txtLastDate1.Text = CSUtilities.FormatDate(L1Date.ToString());
                if (L2Date != 0)
                    txtLastDate2.Text = CSUtilities.FormatDate(L2Date.ToString());
                if (L3Date != 0)
                    txtLastDate3.Text = CSUtilities.FormatDate(L3Date.ToString());
                if (L4Date != 0)
                    txtLastDate4.Text = CSUtilities.FormatDate(L4Date.ToString());
                if (L5Date != 0)
                    txtLastDate5.Text = CSUtilities.FormatDate(L5Date.ToString());
                if (L6Date != 0)
                    txtLastDate6.Text = CSUtilities.FormatDate(L6Date.ToString());
                if (L7Date != 0)
                    txtLastDate7.Text = CSUtilities.FormatDate(L7Date.ToString());
                if (L8Date != 0)
                    txtLastDate8.Text = CSUtilities.FormatDate(L8Date.ToString());
                if (L9Date != 0)
                    txtLastDate9.Text = CSUtilities.FormatDate(L9Date.ToString());
                if (L10Date != 0)
                    txtLastDate10.Text = CSUtilities.FormatDate(L10Date.ToString());
                //^^Enter Dates.

                double MeasureDouble = 0;
                // Stored integers are shown divided by 1000, so 72500 becomes 72.5. ToString uses
                // the current culture, so the decimal separator follows system settings.
                MeasureDouble = (double)F1 / 1000;
                txtFirstMeasure1.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F2 / 1000;
                txtFirstMeasure2.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F3 / 1000;
                txtFirstMeasure3.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F4 / 1000;
                txtFirstMeasure4.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F5 / 1000;
                txtFirstMeasure5.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F6 / 1000;
                txtFirstMeasure6.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F7 / 1000;
                txtFirstMeasure7.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F8 / 1000;
                txtFirstMeasure8.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F9 / 1000;
                txtFirstMeasure9.Text = MeasureDouble.ToString();
                MeasureDouble = (double)F10 / 1000;
                txtFirstMeasure10.Text = MeasureDouble.ToString();

                // Last values are scaled the same way. They come from the final row of each
                // measure in sort order.
                MeasureDouble = 0;
                MeasureDouble = (double)L1 / 1000;
                txtLastMeasure1.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L2 / 1000;
                txtLastMeasure2.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L3 / 1000;
                txtLastMeasure3.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L4 / 1000;
                txtLastMeasure4.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L5 / 1000;
                txtLastMeasure5.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L6 / 1000;
                txtLastMeasure6.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L7 / 1000;
                txtLastMeasure7.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L8 / 1000;
                txtLastMeasure8.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L9 / 1000;
                txtLastMeasure9.Text = MeasureDouble.ToString();
                MeasureDouble = (double)L10 / 1000;
                txtLastMeasure10.Text = MeasureDouble.ToString();

                MeasureDouble = 0;
                // Total change is first minus last. A drop such as 80000 to 75500 gives 4.5 and
                // shows "- 4.5". A rise such as 70000 to 71250 gives -1.25, which is made positive
                // and shows "+ 1.25". A change of zero falls into the else branch and shows "- 0".
                MeasureDouble = (double)(F1 - L1) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal1.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal1.Text = "- ";
                }
                txtLossGainTotal1.Text += MeasureDouble.ToString();

                // The sign text is assigned first, replacing any earlier text, so the += that
                // follows appends the number to the sign alone.
                MeasureDouble = (double)(F2 - L2) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal2.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal2.Text = "- ";
                }
                txtLossGainTotal2.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F3 - L3) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal3.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal3.Text = "- ";
                }
                txtLossGainTotal3.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F4 - L4) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal4.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal4.Text = "- ";
                }
                txtLossGainTotal4.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F5 - L5) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal5.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal5.Text = "- ";
                }
                txtLossGainTotal5.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F6 - L6) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal6.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal6.Text = "- ";
                }
                txtLossGainTotal6.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F7 - L7) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal7.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal7.Text = "- ";
                }
                txtLossGainTotal7.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F8 - L8) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal8.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal8.Text = "- ";
                }
                txtLossGainTotal8.Text += MeasureDouble.ToString();

                MeasureDouble = (double)(F9 - L9) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal9.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal9.Text = "- ";
                }
                txtLossGainTotal9.Text += MeasureDouble.ToString();

                // Measure 10 is the last row, and it uses the same sign convention as the others.
                MeasureDouble = (double)(F10 - L10) / 1000;
                if (MeasureDouble < 0)
                {
                    MeasureDouble *= -1;
                    txtLossGainTotal10.Text = "+ ";
                }
                else
                {
                    txtLossGainTotal10.Text = "- ";
                }
                txtLossGainTotal10.Text += MeasureDouble.ToString();
                //Ok, Year to Date Measures:

                MeasureDouble = 0;
                // Year-to-date change is the year baseline minus the latest value. It uses the
                // same sign rule but puts no space after the sign. For example, a baseline of
                // 60000 and a latest value of 58000 show "-2".
                if (L1YTD != 0)
                {
                    MeasureDouble = (double)(L1YTD - L1) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate1.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate1.Text = "-";
                    }
                    txtLossGainYearToDate1.Text += MeasureDouble.ToString();
                }
                else
                {
                    // No row after the year boundary, or only zero values there, gives N/A instead
                    // of a number.
                    txtLossGainYearToDate1.Text = "N/A";
                }

                if (L2YTD != 0)
                {
                    // The baseline and the latest value can be the same row when the measure has
                    // one entry this year, which shows "-0".
                    MeasureDouble = (double)(L2YTD - L2) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate2.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate2.Text = "-";
                    }
                    txtLossGainYearToDate2.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate2.Text = "N/A";
                }

                if (L3YTD != 0)
                {
                    MeasureDouble = (double)(L3YTD - L3) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate3.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate3.Text = "-";
                    }
                    txtLossGainYearToDate3.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate3.Text = "N/A";
                }

                if (L4YTD != 0)
                {
                    MeasureDouble = (double)(L4YTD - L4) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate4.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate4.Text = "-";
                    }
                    txtLossGainYearToDate4.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate4.Text = "N/A";
                }

                if (L5YTD != 0)
                {
                    MeasureDouble = (double)(L5YTD - L5) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate5.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate5.Text = "-";
                    }
                    txtLossGainYearToDate5.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate5.Text = "N/A";
                }

                if (L6YTD != 0)
                {
                    MeasureDouble = (double)(L6YTD - L6) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate6.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate6.Text = "-";
                    }
                    txtLossGainYearToDate6.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate6.Text = "N/A";
                }

                if (L7YTD != 0)
                {
                    MeasureDouble = (double)(L7YTD - L7) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate7.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate7.Text = "-";
                    }
                    txtLossGainYearToDate7.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate7.Text = "N/A";
                }

                if (L8YTD != 0)
                {
                    MeasureDouble = (double)(L8YTD - L8) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate8.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate8.Text = "-";
                    }
                    txtLossGainYearToDate8.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate8.Text = "N/A";
                }

                if (L9YTD != 0)
                {
                    MeasureDouble = (double)(L9YTD - L9) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate9.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate9.Text = "-";
                    }
                    txtLossGainYearToDate9.Text += MeasureDouble.ToString();
                }
                else
                {
                    txtLossGainYearToDate9.Text = "N/A";
                }

                // A measure can show N/A here while its total column still shows a change, because
                // that column does not depend on the year boundary.
                if (L10YTD != 0)
                {
                    MeasureDouble = (double)(L10YTD - L10) / 1000;
                    if (MeasureDouble < 0)
                    {
                        MeasureDouble *= -1;
                        txtLossGainYearToDate10.Text = "+";
                    }
                    else
                    {
                        txtLossGainYearToDate10.Text = "-";
                    }
                    txtLossGainYearToDate10.Text += MeasureDouble.ToString();
                }
                else
                {
                    // MeasureDouble is not reset between blocks. Each block assigns it before use,
                    // so a block skipped for N/A leaves nothing behind that the next block reads.
                    txtLossGainYearToDate10.Text = "N/A";
                }
            }
        }
	}
}
