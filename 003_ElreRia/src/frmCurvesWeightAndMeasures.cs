/*
 * Shows one member's body measurements over time. On load it reads up to twelve measurement dates
 * from the database and collects each date's measures into parallel arrays indexed by chart slot:
 * slot 0 always holds the earliest date and the other slots hold the most recent dates. The
 * handler then plots these arrays on two ProEssentials charts and fills text boxes for the first,
 * previous and latest slots, plus the change between them. MemberID, FirstName and LastName must
 * be set before Load runs, because the handler reads them for its queries and the chart subtitle.
 * The Print menu item copies the form into a bitmap and prints that bitmap in landscape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;


using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System.Runtime.InteropServices;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmCurvesWeightAndMeasures.
	/// </summary>
	public class frmCurvesWeightAndMeasures : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper chart. Subset 0 holds the summed body inches and subset 1 holds weight, with one
		/// point per date slot.
		/// </summary>
		private Gigasoft.ProEssentials.Pego chartWeightAndInches;
		private System.Windows.Forms.GroupBox gbxLostGained;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtTotalLostBodyFat;
		private System.Windows.Forms.TextBox txtTotalLostWeight;
		private System.Windows.Forms.TextBox txtTotalLostArms;
		private System.Windows.Forms.TextBox txtTotalLostCalves;
		private System.Windows.Forms.TextBox txtTotalLostThighs;
		private System.Windows.Forms.TextBox txtTotalLostHips;
		private System.Windows.Forms.TextBox txtTotalLostAbdomen;
		private System.Windows.Forms.TextBox txtTotalLostWaist;
		private System.Windows.Forms.TextBox txtTotalLostBust;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtPreviousLostBodyFat;
		private System.Windows.Forms.TextBox txtPreviousLostWeight;
		private System.Windows.Forms.TextBox txtPreviousLostArms;
		private System.Windows.Forms.TextBox txtPreviousLostCalves;
		private System.Windows.Forms.TextBox txtPreviousLostThighs;
		private System.Windows.Forms.TextBox txtPreviousLostHips;
		private System.Windows.Forms.TextBox txtPreviousLostAbdomen;
		private System.Windows.Forms.TextBox txtPreviousLostWaist;
		private System.Windows.Forms.TextBox txtPreviousLostBust;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox gbxCurrentMeasure;
		private System.Windows.Forms.Label lblCurrentBodyFat;
		private System.Windows.Forms.Label lblCurrentWeight;
		private System.Windows.Forms.Label lblCurrentArms;
		private System.Windows.Forms.Label lblCurrentCalves;
		private System.Windows.Forms.Label lblCurrentThighs;
		private System.Windows.Forms.Label lblCurrentHips;
		private System.Windows.Forms.TextBox txtCurrentBodyFat;
		private System.Windows.Forms.TextBox txtCurrentWeight;
		private System.Windows.Forms.TextBox txtCurrentArms;
		private System.Windows.Forms.TextBox txtCurrentCalves;
		private System.Windows.Forms.TextBox txtCurrentThighs;
		private System.Windows.Forms.TextBox txtCurrentHips;
		private System.Windows.Forms.TextBox txtCurrentAbdomen;
		private System.Windows.Forms.TextBox txtCurrentWaist;
		private System.Windows.Forms.TextBox txtCurrentBust;
		private System.Windows.Forms.TextBox txtCurrentDate;
		private System.Windows.Forms.Label lblCurrentAbdomen;
		private System.Windows.Forms.Label lblCurrentWaist;
		private System.Windows.Forms.Label lblCurrentBust;
		private System.Windows.Forms.Label lblCurrentDate;
		private System.Windows.Forms.GroupBox gbxPrevious;
		private System.Windows.Forms.Label lblPreviousBodyFat;
		private System.Windows.Forms.Label lblPreviousWeight;
		private System.Windows.Forms.Label lblPreviousArms;
		private System.Windows.Forms.Label lblPreviousCalves;
		private System.Windows.Forms.Label lblPreviousThighs;
		private System.Windows.Forms.Label lblPreviousHips;
		private System.Windows.Forms.TextBox txtPreviousBodyFat;
		private System.Windows.Forms.TextBox txtPreviousWeight;
		private System.Windows.Forms.TextBox txtPreviousArms;
		private System.Windows.Forms.TextBox txtPreviousCalves;
		private System.Windows.Forms.TextBox txtPreviousThighs;
		private System.Windows.Forms.TextBox txtPreviousHips;
		private System.Windows.Forms.TextBox txtPreviousAbdomen;
		private System.Windows.Forms.TextBox txtPreviousWaist;
		private System.Windows.Forms.TextBox txtPreviousBust;
		private System.Windows.Forms.TextBox txtPreviousDate;
		private System.Windows.Forms.Label lblPreviousAbdomen;
		private System.Windows.Forms.Label lblPreviousWaist;
		private System.Windows.Forms.Label lblPreviousBust;
		private System.Windows.Forms.Label lblPreviousDate;
		private System.Windows.Forms.GroupBox gbxFirstMeasure;
		private System.Windows.Forms.Label lblFirstBodyFat;
		private System.Windows.Forms.Label lblFirstWeight;
		private System.Windows.Forms.Label lblFirstArms;
		private System.Windows.Forms.Label lblFirstCalves;
		private System.Windows.Forms.Label lblFirstThighs;
		private System.Windows.Forms.Label lblFirstHips;
		private System.Windows.Forms.TextBox txtFirstBodyFat;
		private System.Windows.Forms.TextBox txtFirstWeight;
		private System.Windows.Forms.TextBox txtFirstArms;
		private System.Windows.Forms.TextBox txtFirstCalves;
		private System.Windows.Forms.TextBox txtFirstThighs;
		private System.Windows.Forms.TextBox txtFirstHips;
		private System.Windows.Forms.TextBox txtFirstAbdomen;
		private System.Windows.Forms.TextBox txtFirstWaist;
		private System.Windows.Forms.TextBox txtFirstBust;
		private System.Windows.Forms.TextBox txtFirstDate;
		private System.Windows.Forms.Label lblFirstAbdomen;
		private System.Windows.Forms.Label lblFirstWaist;
		private System.Windows.Forms.Label lblFirstBust;
		private System.Windows.Forms.Label lblFirstDate;
		/// <summary>
		/// Set only through MemberID and appended as text to both SQL queries in the load handler;
		/// stays 0 if the caller never sets it.
		/// </summary>
		private int _MemberID;
		/// <summary>
		/// Read only when building the upper chart's subtitle, together with _LastName.
		/// </summary>
		private string _FirstName;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label lblTotalInches;
		private System.Windows.Forms.TextBox txtPreviousLostInches;
		private System.Windows.Forms.TextBox txtTotalLostInches;
		/// <summary>
		/// Lower chart. Subset 0 holds the derived body fat pounds and subset 1 holds the body fat
		/// percent, for the same twelve slots as the upper chart.
		/// </summary>
		private Pego ChartBodyFat;
		private System.Windows.Forms.Label lblFirstBodyFatPercent;
		private System.Windows.Forms.TextBox txtFirstBodyFatPercent;
		private System.Windows.Forms.Label lblPreviousBodyFatPercent;
		private System.Windows.Forms.TextBox txtPreviousBodyFatPercent;
		private System.Windows.Forms.Label lblCurrentBodyFatPercent;
		private System.Windows.Forms.TextBox txtCurrentBodyFatPercent;
		private System.Windows.Forms.Label lblLostBodyFatPercent;
		private System.Windows.Forms.TextBox txtPreviousLostBodyFatPercent;
		private System.Windows.Forms.TextBox txtTotalLostBodyFatPercent;
		private string _LastName;
		/// <summary>
		/// Written by CaptureScreen and drawn by printDocument1_PrintPage. It is null until the
		/// first capture, so a capture must come before any print.
		/// </summary>
		private Bitmap memoryImage;
		/// <summary>
		/// Native GDI block transfer that copies pixels from the form's device context into the
		/// bitmap's device context.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
		/// <summary>
		/// Write-only. The value is used only inside the Load handler, so setting it after the form
		/// has loaded has no effect on what is shown.
		/// </summary>
		public int MemberID
		{
			set { _MemberID = value;}
		}
		/// <summary>
		/// Write-only; read only for the chart subtitle.
		/// </summary>
		public string FirstName
		{
			set{_FirstName = value;}
		}
		/// <summary>
		/// Write-only; appended after FirstName with a space in the chart subtitle.
		/// </summary>
		public string LastName
		{
			set { _LastName = value; }

		}		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only. Queries, charts and text boxes are filled later by the Load
		/// handler.
		/// </summary>
		public frmCurvesWeightAndMeasures()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region Captures and prints Screen
		/// <summary>
		/// Copies what is on screen inside the form into memoryImage. The bitmap is sized to the
		/// whole form, but only the client rectangle is copied into it, starting at its top-left
		/// corner.
		/// </summary>
		private void CaptureScreen()
		{
			Graphics myGraphics = this.CreateGraphics();
			Size s = this.Size;
			// Passing myGraphics makes the new bitmap take the screen's resolution.
			memoryImage = new Bitmap(s.Width, s.Height, myGraphics);
			Graphics memoryGraphics = Graphics.FromImage(memoryImage);
			// Both device contexts must stay open for the native copy and be released afterwards.
			// A Graphics object whose HDC is still held cannot be drawn on through GDI+.
			IntPtr dc1 = myGraphics.GetHdc();
			IntPtr dc2 = memoryGraphics.GetHdc();
			// Copies from the form's client origin into the bitmap's origin, for the client width
			// and height.
			BitBlt(dc2, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, dc1, 0, 0, 13369376);
			myGraphics.ReleaseHdc(dc1);
			memoryGraphics.ReleaseHdc(dc2);
		}
		/// <summary>
		/// Raised by printDocument1.Print. It draws the captured bitmap at the page origin, and
		/// because HasMorePages is never set, the output is one page.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			e.Graphics.DrawImage(memoryImage, 0, 0);
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when called from Dispose() are the designer components released; the base class
			// then disposes the form and its child controls.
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
            this.chartWeightAndInches = new Gigasoft.ProEssentials.Pego();
            this.gbxLostGained = new System.Windows.Forms.GroupBox();
            this.txtTotalLostBodyFatPercent = new System.Windows.Forms.TextBox();
            this.txtPreviousLostBodyFatPercent = new System.Windows.Forms.TextBox();
            this.lblLostBodyFatPercent = new System.Windows.Forms.Label();
            this.txtTotalLostInches = new System.Windows.Forms.TextBox();
            this.txtPreviousLostInches = new System.Windows.Forms.TextBox();
            this.lblTotalInches = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTotalLostBodyFat = new System.Windows.Forms.TextBox();
            this.txtTotalLostWeight = new System.Windows.Forms.TextBox();
            this.txtTotalLostArms = new System.Windows.Forms.TextBox();
            this.txtTotalLostCalves = new System.Windows.Forms.TextBox();
            this.txtTotalLostThighs = new System.Windows.Forms.TextBox();
            this.txtTotalLostHips = new System.Windows.Forms.TextBox();
            this.txtTotalLostAbdomen = new System.Windows.Forms.TextBox();
            this.txtTotalLostWaist = new System.Windows.Forms.TextBox();
            this.txtTotalLostBust = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPreviousLostBodyFat = new System.Windows.Forms.TextBox();
            this.txtPreviousLostWeight = new System.Windows.Forms.TextBox();
            this.txtPreviousLostArms = new System.Windows.Forms.TextBox();
            this.txtPreviousLostCalves = new System.Windows.Forms.TextBox();
            this.txtPreviousLostThighs = new System.Windows.Forms.TextBox();
            this.txtPreviousLostHips = new System.Windows.Forms.TextBox();
            this.txtPreviousLostAbdomen = new System.Windows.Forms.TextBox();
            this.txtPreviousLostWaist = new System.Windows.Forms.TextBox();
            this.txtPreviousLostBust = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbxCurrentMeasure = new System.Windows.Forms.GroupBox();
            this.lblCurrentBodyFatPercent = new System.Windows.Forms.Label();
            this.txtCurrentBodyFatPercent = new System.Windows.Forms.TextBox();
            this.lblCurrentBodyFat = new System.Windows.Forms.Label();
            this.lblCurrentWeight = new System.Windows.Forms.Label();
            this.lblCurrentArms = new System.Windows.Forms.Label();
            this.lblCurrentCalves = new System.Windows.Forms.Label();
            this.lblCurrentThighs = new System.Windows.Forms.Label();
            this.lblCurrentHips = new System.Windows.Forms.Label();
            this.txtCurrentBodyFat = new System.Windows.Forms.TextBox();
            this.txtCurrentWeight = new System.Windows.Forms.TextBox();
            this.txtCurrentArms = new System.Windows.Forms.TextBox();
            this.txtCurrentCalves = new System.Windows.Forms.TextBox();
            this.txtCurrentThighs = new System.Windows.Forms.TextBox();
            this.txtCurrentHips = new System.Windows.Forms.TextBox();
            this.txtCurrentAbdomen = new System.Windows.Forms.TextBox();
            this.txtCurrentWaist = new System.Windows.Forms.TextBox();
            this.txtCurrentBust = new System.Windows.Forms.TextBox();
            this.txtCurrentDate = new System.Windows.Forms.TextBox();
            this.lblCurrentAbdomen = new System.Windows.Forms.Label();
            this.lblCurrentWaist = new System.Windows.Forms.Label();
            this.lblCurrentBust = new System.Windows.Forms.Label();
            this.lblCurrentDate = new System.Windows.Forms.Label();
            this.gbxPrevious = new System.Windows.Forms.GroupBox();
            this.txtPreviousBodyFatPercent = new System.Windows.Forms.TextBox();
            this.lblPreviousBodyFatPercent = new System.Windows.Forms.Label();
            this.lblPreviousBodyFat = new System.Windows.Forms.Label();
            this.lblPreviousWeight = new System.Windows.Forms.Label();
            this.lblPreviousArms = new System.Windows.Forms.Label();
            this.lblPreviousCalves = new System.Windows.Forms.Label();
            this.lblPreviousThighs = new System.Windows.Forms.Label();
            this.lblPreviousHips = new System.Windows.Forms.Label();
            this.txtPreviousBodyFat = new System.Windows.Forms.TextBox();
            this.txtPreviousWeight = new System.Windows.Forms.TextBox();
            this.txtPreviousArms = new System.Windows.Forms.TextBox();
            this.txtPreviousCalves = new System.Windows.Forms.TextBox();
            this.txtPreviousThighs = new System.Windows.Forms.TextBox();
            this.txtPreviousHips = new System.Windows.Forms.TextBox();
            this.txtPreviousAbdomen = new System.Windows.Forms.TextBox();
            this.txtPreviousWaist = new System.Windows.Forms.TextBox();
            this.txtPreviousBust = new System.Windows.Forms.TextBox();
            this.txtPreviousDate = new System.Windows.Forms.TextBox();
            this.lblPreviousAbdomen = new System.Windows.Forms.Label();
            this.lblPreviousWaist = new System.Windows.Forms.Label();
            this.lblPreviousBust = new System.Windows.Forms.Label();
            this.lblPreviousDate = new System.Windows.Forms.Label();
            this.gbxFirstMeasure = new System.Windows.Forms.GroupBox();
            this.txtFirstBodyFatPercent = new System.Windows.Forms.TextBox();
            this.lblFirstBodyFatPercent = new System.Windows.Forms.Label();
            this.lblFirstBodyFat = new System.Windows.Forms.Label();
            this.lblFirstWeight = new System.Windows.Forms.Label();
            this.lblFirstArms = new System.Windows.Forms.Label();
            this.lblFirstCalves = new System.Windows.Forms.Label();
            this.lblFirstThighs = new System.Windows.Forms.Label();
            this.lblFirstHips = new System.Windows.Forms.Label();
            this.txtFirstBodyFat = new System.Windows.Forms.TextBox();
            this.txtFirstWeight = new System.Windows.Forms.TextBox();
            this.txtFirstArms = new System.Windows.Forms.TextBox();
            this.txtFirstCalves = new System.Windows.Forms.TextBox();
            this.txtFirstThighs = new System.Windows.Forms.TextBox();
            this.txtFirstHips = new System.Windows.Forms.TextBox();
            this.txtFirstAbdomen = new System.Windows.Forms.TextBox();
            this.txtFirstWaist = new System.Windows.Forms.TextBox();
            this.txtFirstBust = new System.Windows.Forms.TextBox();
            this.txtFirstDate = new System.Windows.Forms.TextBox();
            this.lblFirstAbdomen = new System.Windows.Forms.Label();
            this.lblFirstWaist = new System.Windows.Forms.Label();
            this.lblFirstBust = new System.Windows.Forms.Label();
            this.lblFirstDate = new System.Windows.Forms.Label();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ChartBodyFat = new Gigasoft.ProEssentials.Pego();
            this.gbxLostGained.SuspendLayout();
            this.gbxCurrentMeasure.SuspendLayout();
            this.gbxPrevious.SuspendLayout();
            this.gbxFirstMeasure.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartWeightAndInches
            // 
            this.chartWeightAndInches.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.chartWeightAndInches.Location = new System.Drawing.Point(8, 8);
            this.chartWeightAndInches.Name = "chartWeightAndInches";
            this.chartWeightAndInches.Size = new System.Drawing.Size(1008, 192);
            this.chartWeightAndInches.TabIndex = 0;
            this.chartWeightAndInches.Text = "chartWeightAndInches";
            // 
            // gbxLostGained
            // 
            this.gbxLostGained.Controls.Add(this.txtTotalLostBodyFatPercent);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostBodyFatPercent);
            this.gbxLostGained.Controls.Add(this.lblLostBodyFatPercent);
            this.gbxLostGained.Controls.Add(this.txtTotalLostInches);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostInches);
            this.gbxLostGained.Controls.Add(this.lblTotalInches);
            this.gbxLostGained.Controls.Add(this.label11);
            this.gbxLostGained.Controls.Add(this.label10);
            this.gbxLostGained.Controls.Add(this.txtTotalLostBodyFat);
            this.gbxLostGained.Controls.Add(this.txtTotalLostWeight);
            this.gbxLostGained.Controls.Add(this.txtTotalLostArms);
            this.gbxLostGained.Controls.Add(this.txtTotalLostCalves);
            this.gbxLostGained.Controls.Add(this.txtTotalLostThighs);
            this.gbxLostGained.Controls.Add(this.txtTotalLostHips);
            this.gbxLostGained.Controls.Add(this.txtTotalLostAbdomen);
            this.gbxLostGained.Controls.Add(this.txtTotalLostWaist);
            this.gbxLostGained.Controls.Add(this.txtTotalLostBust);
            this.gbxLostGained.Controls.Add(this.label1);
            this.gbxLostGained.Controls.Add(this.label2);
            this.gbxLostGained.Controls.Add(this.label3);
            this.gbxLostGained.Controls.Add(this.label4);
            this.gbxLostGained.Controls.Add(this.label5);
            this.gbxLostGained.Controls.Add(this.label6);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostBodyFat);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostWeight);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostArms);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostCalves);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostThighs);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostHips);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostAbdomen);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostWaist);
            this.gbxLostGained.Controls.Add(this.txtPreviousLostBust);
            this.gbxLostGained.Controls.Add(this.label7);
            this.gbxLostGained.Controls.Add(this.label8);
            this.gbxLostGained.Controls.Add(this.label9);
            this.gbxLostGained.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbxLostGained.Location = new System.Drawing.Point(680, 384);
            this.gbxLostGained.Name = "gbxLostGained";
            this.gbxLostGained.Size = new System.Drawing.Size(328, 320);
            this.gbxLostGained.TabIndex = 9;
            this.gbxLostGained.TabStop = false;
            this.gbxLostGained.Text = "Amount Lost/Gained";
            // 
            // txtTotalLostBodyFatPercent
            // 
            this.txtTotalLostBodyFatPercent.Location = new System.Drawing.Point(224, 264);
            this.txtTotalLostBodyFatPercent.Name = "txtTotalLostBodyFatPercent";
            this.txtTotalLostBodyFatPercent.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostBodyFatPercent.TabIndex = 39;
            this.txtTotalLostBodyFatPercent.Text = "";
            this.txtTotalLostBodyFatPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostBodyFatPercent
            // 
            this.txtPreviousLostBodyFatPercent.Location = new System.Drawing.Point(128, 264);
            this.txtPreviousLostBodyFatPercent.Name = "txtPreviousLostBodyFatPercent";
            this.txtPreviousLostBodyFatPercent.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostBodyFatPercent.TabIndex = 38;
            this.txtPreviousLostBodyFatPercent.Text = "";
            this.txtPreviousLostBodyFatPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLostBodyFatPercent
            // 
            this.lblLostBodyFatPercent.Location = new System.Drawing.Point(8, 272);
            this.lblLostBodyFatPercent.Name = "lblLostBodyFatPercent";
            this.lblLostBodyFatPercent.Size = new System.Drawing.Size(110, 16);
            this.lblLostBodyFatPercent.TabIndex = 37;
            this.lblLostBodyFatPercent.Text = "Body Fat %";
            this.lblLostBodyFatPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalLostInches
            // 
            this.txtTotalLostInches.Location = new System.Drawing.Point(224, 288);
            this.txtTotalLostInches.Name = "txtTotalLostInches";
            this.txtTotalLostInches.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostInches.TabIndex = 36;
            this.txtTotalLostInches.Text = "";
            this.txtTotalLostInches.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostInches
            // 
            this.txtPreviousLostInches.Location = new System.Drawing.Point(128, 288);
            this.txtPreviousLostInches.Name = "txtPreviousLostInches";
            this.txtPreviousLostInches.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostInches.TabIndex = 35;
            this.txtPreviousLostInches.Text = "";
            this.txtPreviousLostInches.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalInches
            // 
            this.lblTotalInches.Location = new System.Drawing.Point(8, 296);
            this.lblTotalInches.Name = "lblTotalInches";
            this.lblTotalInches.Size = new System.Drawing.Size(110, 16);
            this.lblTotalInches.TabIndex = 34;
            this.lblTotalInches.Text = "Total Inches";
            this.lblTotalInches.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.label11.Location = new System.Drawing.Point(208, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 18);
            this.label11.TabIndex = 33;
            this.label11.Text = "Since Start";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.label10.Location = new System.Drawing.Point(88, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(115, 18);
            this.label10.TabIndex = 32;
            this.label10.Text = "Since Previous";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalLostBodyFat
            // 
            this.txtTotalLostBodyFat.Location = new System.Drawing.Point(224, 240);
            this.txtTotalLostBodyFat.Name = "txtTotalLostBodyFat";
            this.txtTotalLostBodyFat.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostBodyFat.TabIndex = 31;
            this.txtTotalLostBodyFat.Text = "";
            this.txtTotalLostBodyFat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostWeight
            // 
            this.txtTotalLostWeight.Location = new System.Drawing.Point(224, 216);
            this.txtTotalLostWeight.Name = "txtTotalLostWeight";
            this.txtTotalLostWeight.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostWeight.TabIndex = 30;
            this.txtTotalLostWeight.Text = "";
            this.txtTotalLostWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostArms
            // 
            this.txtTotalLostArms.Location = new System.Drawing.Point(224, 192);
            this.txtTotalLostArms.Name = "txtTotalLostArms";
            this.txtTotalLostArms.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostArms.TabIndex = 29;
            this.txtTotalLostArms.Text = "";
            this.txtTotalLostArms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostCalves
            // 
            this.txtTotalLostCalves.Location = new System.Drawing.Point(224, 168);
            this.txtTotalLostCalves.Name = "txtTotalLostCalves";
            this.txtTotalLostCalves.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostCalves.TabIndex = 28;
            this.txtTotalLostCalves.Text = "";
            this.txtTotalLostCalves.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostThighs
            // 
            this.txtTotalLostThighs.Location = new System.Drawing.Point(224, 144);
            this.txtTotalLostThighs.Name = "txtTotalLostThighs";
            this.txtTotalLostThighs.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostThighs.TabIndex = 27;
            this.txtTotalLostThighs.Text = "";
            this.txtTotalLostThighs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostHips
            // 
            this.txtTotalLostHips.Location = new System.Drawing.Point(224, 120);
            this.txtTotalLostHips.Name = "txtTotalLostHips";
            this.txtTotalLostHips.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostHips.TabIndex = 26;
            this.txtTotalLostHips.Text = "";
            this.txtTotalLostHips.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostAbdomen
            // 
            this.txtTotalLostAbdomen.Location = new System.Drawing.Point(224, 96);
            this.txtTotalLostAbdomen.Name = "txtTotalLostAbdomen";
            this.txtTotalLostAbdomen.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostAbdomen.TabIndex = 25;
            this.txtTotalLostAbdomen.Text = "";
            this.txtTotalLostAbdomen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostWaist
            // 
            this.txtTotalLostWaist.Location = new System.Drawing.Point(224, 72);
            this.txtTotalLostWaist.Name = "txtTotalLostWaist";
            this.txtTotalLostWaist.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostWaist.TabIndex = 24;
            this.txtTotalLostWaist.Text = "";
            this.txtTotalLostWaist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLostBust
            // 
            this.txtTotalLostBust.Location = new System.Drawing.Point(224, 48);
            this.txtTotalLostBust.Name = "txtTotalLostBust";
            this.txtTotalLostBust.Size = new System.Drawing.Size(88, 24);
            this.txtTotalLostBust.TabIndex = 23;
            this.txtTotalLostBust.Text = "";
            this.txtTotalLostBust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 16);
            this.label1.TabIndex = 22;
            this.label1.Text = "Body Fat Lbs";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 224);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 16);
            this.label2.TabIndex = 21;
            this.label2.Text = "Weight";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 16);
            this.label3.TabIndex = 20;
            this.label3.Text = "Arms";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 16);
            this.label4.TabIndex = 19;
            this.label4.Text = "Calves";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "Thighs";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 16);
            this.label6.TabIndex = 17;
            this.label6.Text = "Hips";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPreviousLostBodyFat
            // 
            this.txtPreviousLostBodyFat.Location = new System.Drawing.Point(128, 240);
            this.txtPreviousLostBodyFat.Name = "txtPreviousLostBodyFat";
            this.txtPreviousLostBodyFat.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostBodyFat.TabIndex = 16;
            this.txtPreviousLostBodyFat.Text = "";
            this.txtPreviousLostBodyFat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostWeight
            // 
            this.txtPreviousLostWeight.Location = new System.Drawing.Point(128, 216);
            this.txtPreviousLostWeight.Name = "txtPreviousLostWeight";
            this.txtPreviousLostWeight.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostWeight.TabIndex = 15;
            this.txtPreviousLostWeight.Text = "";
            this.txtPreviousLostWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostArms
            // 
            this.txtPreviousLostArms.Location = new System.Drawing.Point(128, 192);
            this.txtPreviousLostArms.Name = "txtPreviousLostArms";
            this.txtPreviousLostArms.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostArms.TabIndex = 14;
            this.txtPreviousLostArms.Text = "";
            this.txtPreviousLostArms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostCalves
            // 
            this.txtPreviousLostCalves.Location = new System.Drawing.Point(128, 168);
            this.txtPreviousLostCalves.Name = "txtPreviousLostCalves";
            this.txtPreviousLostCalves.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostCalves.TabIndex = 13;
            this.txtPreviousLostCalves.Text = "";
            this.txtPreviousLostCalves.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostThighs
            // 
            this.txtPreviousLostThighs.Location = new System.Drawing.Point(128, 144);
            this.txtPreviousLostThighs.Name = "txtPreviousLostThighs";
            this.txtPreviousLostThighs.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostThighs.TabIndex = 12;
            this.txtPreviousLostThighs.Text = "";
            this.txtPreviousLostThighs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostHips
            // 
            this.txtPreviousLostHips.Location = new System.Drawing.Point(128, 120);
            this.txtPreviousLostHips.Name = "txtPreviousLostHips";
            this.txtPreviousLostHips.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostHips.TabIndex = 11;
            this.txtPreviousLostHips.Text = "";
            this.txtPreviousLostHips.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostAbdomen
            // 
            this.txtPreviousLostAbdomen.Location = new System.Drawing.Point(128, 96);
            this.txtPreviousLostAbdomen.Name = "txtPreviousLostAbdomen";
            this.txtPreviousLostAbdomen.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostAbdomen.TabIndex = 10;
            this.txtPreviousLostAbdomen.Text = "";
            this.txtPreviousLostAbdomen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostWaist
            // 
            this.txtPreviousLostWaist.Location = new System.Drawing.Point(128, 72);
            this.txtPreviousLostWaist.Name = "txtPreviousLostWaist";
            this.txtPreviousLostWaist.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostWaist.TabIndex = 9;
            this.txtPreviousLostWaist.Text = "";
            this.txtPreviousLostWaist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousLostBust
            // 
            this.txtPreviousLostBust.Location = new System.Drawing.Point(128, 48);
            this.txtPreviousLostBust.Name = "txtPreviousLostBust";
            this.txtPreviousLostBust.Size = new System.Drawing.Size(83, 24);
            this.txtPreviousLostBust.TabIndex = 8;
            this.txtPreviousLostBust.Text = "";
            this.txtPreviousLostBust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 16);
            this.label7.TabIndex = 6;
            this.label7.Text = "Abdomen";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Waist";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 16);
            this.label9.TabIndex = 2;
            this.label9.Text = "Bust";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxCurrentMeasure
            // 
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentBodyFatPercent);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentBodyFatPercent);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentBodyFat);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentWeight);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentArms);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentCalves);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentThighs);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentHips);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentBodyFat);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentWeight);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentArms);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentCalves);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentThighs);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentHips);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentAbdomen);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentWaist);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentBust);
            this.gbxCurrentMeasure.Controls.Add(this.txtCurrentDate);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentAbdomen);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentWaist);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentBust);
            this.gbxCurrentMeasure.Controls.Add(this.lblCurrentDate);
            this.gbxCurrentMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbxCurrentMeasure.Location = new System.Drawing.Point(456, 384);
            this.gbxCurrentMeasure.Name = "gbxCurrentMeasure";
            this.gbxCurrentMeasure.Size = new System.Drawing.Size(208, 320);
            this.gbxCurrentMeasure.TabIndex = 8;
            this.gbxCurrentMeasure.TabStop = false;
            this.gbxCurrentMeasure.Text = "Current Measure";
            // 
            // lblCurrentBodyFatPercent
            // 
            this.lblCurrentBodyFatPercent.Location = new System.Drawing.Point(8, 280);
            this.lblCurrentBodyFatPercent.Name = "lblCurrentBodyFatPercent";
            this.lblCurrentBodyFatPercent.Size = new System.Drawing.Size(110, 19);
            this.lblCurrentBodyFatPercent.TabIndex = 24;
            this.lblCurrentBodyFatPercent.Text = "Body Fat %";
            this.lblCurrentBodyFatPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCurrentBodyFatPercent
            // 
            this.txtCurrentBodyFatPercent.Location = new System.Drawing.Point(120, 272);
            this.txtCurrentBodyFatPercent.Name = "txtCurrentBodyFatPercent";
            this.txtCurrentBodyFatPercent.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentBodyFatPercent.TabIndex = 23;
            this.txtCurrentBodyFatPercent.Text = "";
            this.txtCurrentBodyFatPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCurrentBodyFat
            // 
            this.lblCurrentBodyFat.Location = new System.Drawing.Point(10, 253);
            this.lblCurrentBodyFat.Name = "lblCurrentBodyFat";
            this.lblCurrentBodyFat.Size = new System.Drawing.Size(110, 19);
            this.lblCurrentBodyFat.TabIndex = 22;
            this.lblCurrentBodyFat.Text = "Body Fat Lbs";
            this.lblCurrentBodyFat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentWeight
            // 
            this.lblCurrentWeight.Location = new System.Drawing.Point(10, 229);
            this.lblCurrentWeight.Name = "lblCurrentWeight";
            this.lblCurrentWeight.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentWeight.TabIndex = 21;
            this.lblCurrentWeight.Text = "Weight";
            this.lblCurrentWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentArms
            // 
            this.lblCurrentArms.Location = new System.Drawing.Point(10, 205);
            this.lblCurrentArms.Name = "lblCurrentArms";
            this.lblCurrentArms.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentArms.TabIndex = 20;
            this.lblCurrentArms.Text = "Arms";
            this.lblCurrentArms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentCalves
            // 
            this.lblCurrentCalves.Location = new System.Drawing.Point(10, 181);
            this.lblCurrentCalves.Name = "lblCurrentCalves";
            this.lblCurrentCalves.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentCalves.TabIndex = 19;
            this.lblCurrentCalves.Text = "Calves";
            this.lblCurrentCalves.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentThighs
            // 
            this.lblCurrentThighs.Location = new System.Drawing.Point(10, 157);
            this.lblCurrentThighs.Name = "lblCurrentThighs";
            this.lblCurrentThighs.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentThighs.TabIndex = 18;
            this.lblCurrentThighs.Text = "Thighs";
            this.lblCurrentThighs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentHips
            // 
            this.lblCurrentHips.Location = new System.Drawing.Point(10, 133);
            this.lblCurrentHips.Name = "lblCurrentHips";
            this.lblCurrentHips.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentHips.TabIndex = 17;
            this.lblCurrentHips.Text = "Hips";
            this.lblCurrentHips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCurrentBodyFat
            // 
            this.txtCurrentBodyFat.Location = new System.Drawing.Point(120, 248);
            this.txtCurrentBodyFat.Name = "txtCurrentBodyFat";
            this.txtCurrentBodyFat.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentBodyFat.TabIndex = 16;
            this.txtCurrentBodyFat.Text = "";
            this.txtCurrentBodyFat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentWeight
            // 
            this.txtCurrentWeight.Location = new System.Drawing.Point(120, 224);
            this.txtCurrentWeight.Name = "txtCurrentWeight";
            this.txtCurrentWeight.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentWeight.TabIndex = 15;
            this.txtCurrentWeight.Text = "";
            this.txtCurrentWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentArms
            // 
            this.txtCurrentArms.Location = new System.Drawing.Point(120, 200);
            this.txtCurrentArms.Name = "txtCurrentArms";
            this.txtCurrentArms.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentArms.TabIndex = 14;
            this.txtCurrentArms.Text = "";
            this.txtCurrentArms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentCalves
            // 
            this.txtCurrentCalves.Location = new System.Drawing.Point(120, 176);
            this.txtCurrentCalves.Name = "txtCurrentCalves";
            this.txtCurrentCalves.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentCalves.TabIndex = 13;
            this.txtCurrentCalves.Text = "";
            this.txtCurrentCalves.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentThighs
            // 
            this.txtCurrentThighs.Location = new System.Drawing.Point(120, 152);
            this.txtCurrentThighs.Name = "txtCurrentThighs";
            this.txtCurrentThighs.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentThighs.TabIndex = 12;
            this.txtCurrentThighs.Text = "";
            this.txtCurrentThighs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentHips
            // 
            this.txtCurrentHips.Location = new System.Drawing.Point(120, 128);
            this.txtCurrentHips.Name = "txtCurrentHips";
            this.txtCurrentHips.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentHips.TabIndex = 11;
            this.txtCurrentHips.Text = "";
            this.txtCurrentHips.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentAbdomen
            // 
            this.txtCurrentAbdomen.Location = new System.Drawing.Point(120, 104);
            this.txtCurrentAbdomen.Name = "txtCurrentAbdomen";
            this.txtCurrentAbdomen.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentAbdomen.TabIndex = 10;
            this.txtCurrentAbdomen.Text = "";
            this.txtCurrentAbdomen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentWaist
            // 
            this.txtCurrentWaist.Location = new System.Drawing.Point(120, 80);
            this.txtCurrentWaist.Name = "txtCurrentWaist";
            this.txtCurrentWaist.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentWaist.TabIndex = 9;
            this.txtCurrentWaist.Text = "";
            this.txtCurrentWaist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentBust
            // 
            this.txtCurrentBust.Location = new System.Drawing.Point(120, 56);
            this.txtCurrentBust.Name = "txtCurrentBust";
            this.txtCurrentBust.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentBust.TabIndex = 8;
            this.txtCurrentBust.Text = "";
            this.txtCurrentBust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCurrentDate
            // 
            this.txtCurrentDate.Location = new System.Drawing.Point(120, 32);
            this.txtCurrentDate.Name = "txtCurrentDate";
            this.txtCurrentDate.Size = new System.Drawing.Size(80, 24);
            this.txtCurrentDate.TabIndex = 7;
            this.txtCurrentDate.Text = "";
            this.txtCurrentDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCurrentAbdomen
            // 
            this.lblCurrentAbdomen.Location = new System.Drawing.Point(10, 109);
            this.lblCurrentAbdomen.Name = "lblCurrentAbdomen";
            this.lblCurrentAbdomen.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentAbdomen.TabIndex = 6;
            this.lblCurrentAbdomen.Text = "Abdomen";
            this.lblCurrentAbdomen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentWaist
            // 
            this.lblCurrentWaist.Location = new System.Drawing.Point(10, 85);
            this.lblCurrentWaist.Name = "lblCurrentWaist";
            this.lblCurrentWaist.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentWaist.TabIndex = 4;
            this.lblCurrentWaist.Text = "Waist";
            this.lblCurrentWaist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentBust
            // 
            this.lblCurrentBust.Location = new System.Drawing.Point(10, 61);
            this.lblCurrentBust.Name = "lblCurrentBust";
            this.lblCurrentBust.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentBust.TabIndex = 2;
            this.lblCurrentBust.Text = "Bust";
            this.lblCurrentBust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentDate
            // 
            this.lblCurrentDate.Location = new System.Drawing.Point(8, 37);
            this.lblCurrentDate.Name = "lblCurrentDate";
            this.lblCurrentDate.Size = new System.Drawing.Size(104, 19);
            this.lblCurrentDate.TabIndex = 0;
            this.lblCurrentDate.Text = "Date";
            this.lblCurrentDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxPrevious
            // 
            this.gbxPrevious.Controls.Add(this.txtPreviousBodyFatPercent);
            this.gbxPrevious.Controls.Add(this.lblPreviousBodyFatPercent);
            this.gbxPrevious.Controls.Add(this.lblPreviousBodyFat);
            this.gbxPrevious.Controls.Add(this.lblPreviousWeight);
            this.gbxPrevious.Controls.Add(this.lblPreviousArms);
            this.gbxPrevious.Controls.Add(this.lblPreviousCalves);
            this.gbxPrevious.Controls.Add(this.lblPreviousThighs);
            this.gbxPrevious.Controls.Add(this.lblPreviousHips);
            this.gbxPrevious.Controls.Add(this.txtPreviousBodyFat);
            this.gbxPrevious.Controls.Add(this.txtPreviousWeight);
            this.gbxPrevious.Controls.Add(this.txtPreviousArms);
            this.gbxPrevious.Controls.Add(this.txtPreviousCalves);
            this.gbxPrevious.Controls.Add(this.txtPreviousThighs);
            this.gbxPrevious.Controls.Add(this.txtPreviousHips);
            this.gbxPrevious.Controls.Add(this.txtPreviousAbdomen);
            this.gbxPrevious.Controls.Add(this.txtPreviousWaist);
            this.gbxPrevious.Controls.Add(this.txtPreviousBust);
            this.gbxPrevious.Controls.Add(this.txtPreviousDate);
            this.gbxPrevious.Controls.Add(this.lblPreviousAbdomen);
            this.gbxPrevious.Controls.Add(this.lblPreviousWaist);
            this.gbxPrevious.Controls.Add(this.lblPreviousBust);
            this.gbxPrevious.Controls.Add(this.lblPreviousDate);
            this.gbxPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbxPrevious.Location = new System.Drawing.Point(232, 384);
            this.gbxPrevious.Name = "gbxPrevious";
            this.gbxPrevious.Size = new System.Drawing.Size(208, 320);
            this.gbxPrevious.TabIndex = 7;
            this.gbxPrevious.TabStop = false;
            this.gbxPrevious.Text = "Previous Measure";
            // 
            // txtPreviousBodyFatPercent
            // 
            this.txtPreviousBodyFatPercent.Location = new System.Drawing.Point(120, 272);
            this.txtPreviousBodyFatPercent.Name = "txtPreviousBodyFatPercent";
            this.txtPreviousBodyFatPercent.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousBodyFatPercent.TabIndex = 24;
            this.txtPreviousBodyFatPercent.Text = "";
            this.txtPreviousBodyFatPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPreviousBodyFatPercent
            // 
            this.lblPreviousBodyFatPercent.Location = new System.Drawing.Point(8, 280);
            this.lblPreviousBodyFatPercent.Name = "lblPreviousBodyFatPercent";
            this.lblPreviousBodyFatPercent.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousBodyFatPercent.TabIndex = 23;
            this.lblPreviousBodyFatPercent.Text = "Body Fat %";
            this.lblPreviousBodyFatPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousBodyFat
            // 
            this.lblPreviousBodyFat.Location = new System.Drawing.Point(10, 253);
            this.lblPreviousBodyFat.Name = "lblPreviousBodyFat";
            this.lblPreviousBodyFat.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousBodyFat.TabIndex = 22;
            this.lblPreviousBodyFat.Text = "Body Fat Lbs";
            this.lblPreviousBodyFat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousWeight
            // 
            this.lblPreviousWeight.Location = new System.Drawing.Point(10, 229);
            this.lblPreviousWeight.Name = "lblPreviousWeight";
            this.lblPreviousWeight.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousWeight.TabIndex = 21;
            this.lblPreviousWeight.Text = "Weight";
            this.lblPreviousWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousArms
            // 
            this.lblPreviousArms.Location = new System.Drawing.Point(10, 205);
            this.lblPreviousArms.Name = "lblPreviousArms";
            this.lblPreviousArms.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousArms.TabIndex = 20;
            this.lblPreviousArms.Text = "Arms";
            this.lblPreviousArms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousCalves
            // 
            this.lblPreviousCalves.Location = new System.Drawing.Point(10, 181);
            this.lblPreviousCalves.Name = "lblPreviousCalves";
            this.lblPreviousCalves.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousCalves.TabIndex = 19;
            this.lblPreviousCalves.Text = "Calves";
            this.lblPreviousCalves.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousThighs
            // 
            this.lblPreviousThighs.Location = new System.Drawing.Point(10, 157);
            this.lblPreviousThighs.Name = "lblPreviousThighs";
            this.lblPreviousThighs.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousThighs.TabIndex = 18;
            this.lblPreviousThighs.Text = "Thighs";
            this.lblPreviousThighs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousHips
            // 
            this.lblPreviousHips.Location = new System.Drawing.Point(10, 133);
            this.lblPreviousHips.Name = "lblPreviousHips";
            this.lblPreviousHips.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousHips.TabIndex = 17;
            this.lblPreviousHips.Text = "Hips";
            this.lblPreviousHips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPreviousBodyFat
            // 
            this.txtPreviousBodyFat.Location = new System.Drawing.Point(120, 248);
            this.txtPreviousBodyFat.Name = "txtPreviousBodyFat";
            this.txtPreviousBodyFat.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousBodyFat.TabIndex = 16;
            this.txtPreviousBodyFat.Text = "";
            this.txtPreviousBodyFat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousWeight
            // 
            this.txtPreviousWeight.Location = new System.Drawing.Point(120, 224);
            this.txtPreviousWeight.Name = "txtPreviousWeight";
            this.txtPreviousWeight.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousWeight.TabIndex = 15;
            this.txtPreviousWeight.Text = "";
            this.txtPreviousWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousArms
            // 
            this.txtPreviousArms.Location = new System.Drawing.Point(120, 200);
            this.txtPreviousArms.Name = "txtPreviousArms";
            this.txtPreviousArms.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousArms.TabIndex = 14;
            this.txtPreviousArms.Text = "";
            this.txtPreviousArms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousCalves
            // 
            this.txtPreviousCalves.Location = new System.Drawing.Point(120, 176);
            this.txtPreviousCalves.Name = "txtPreviousCalves";
            this.txtPreviousCalves.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousCalves.TabIndex = 13;
            this.txtPreviousCalves.Text = "";
            this.txtPreviousCalves.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousThighs
            // 
            this.txtPreviousThighs.Location = new System.Drawing.Point(120, 152);
            this.txtPreviousThighs.Name = "txtPreviousThighs";
            this.txtPreviousThighs.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousThighs.TabIndex = 12;
            this.txtPreviousThighs.Text = "";
            this.txtPreviousThighs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousHips
            // 
            this.txtPreviousHips.Location = new System.Drawing.Point(120, 128);
            this.txtPreviousHips.Name = "txtPreviousHips";
            this.txtPreviousHips.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousHips.TabIndex = 11;
            this.txtPreviousHips.Text = "";
            this.txtPreviousHips.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousAbdomen
            // 
            this.txtPreviousAbdomen.Location = new System.Drawing.Point(120, 104);
            this.txtPreviousAbdomen.Name = "txtPreviousAbdomen";
            this.txtPreviousAbdomen.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousAbdomen.TabIndex = 10;
            this.txtPreviousAbdomen.Text = "";
            this.txtPreviousAbdomen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousWaist
            // 
            this.txtPreviousWaist.Location = new System.Drawing.Point(120, 80);
            this.txtPreviousWaist.Name = "txtPreviousWaist";
            this.txtPreviousWaist.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousWaist.TabIndex = 9;
            this.txtPreviousWaist.Text = "";
            this.txtPreviousWaist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousBust
            // 
            this.txtPreviousBust.Location = new System.Drawing.Point(120, 56);
            this.txtPreviousBust.Name = "txtPreviousBust";
            this.txtPreviousBust.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousBust.TabIndex = 8;
            this.txtPreviousBust.Text = "";
            this.txtPreviousBust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPreviousDate
            // 
            this.txtPreviousDate.Location = new System.Drawing.Point(120, 32);
            this.txtPreviousDate.Name = "txtPreviousDate";
            this.txtPreviousDate.Size = new System.Drawing.Size(80, 24);
            this.txtPreviousDate.TabIndex = 7;
            this.txtPreviousDate.Text = "";
            this.txtPreviousDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPreviousAbdomen
            // 
            this.lblPreviousAbdomen.Location = new System.Drawing.Point(10, 109);
            this.lblPreviousAbdomen.Name = "lblPreviousAbdomen";
            this.lblPreviousAbdomen.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousAbdomen.TabIndex = 6;
            this.lblPreviousAbdomen.Text = "Abdomen";
            this.lblPreviousAbdomen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousWaist
            // 
            this.lblPreviousWaist.Location = new System.Drawing.Point(10, 85);
            this.lblPreviousWaist.Name = "lblPreviousWaist";
            this.lblPreviousWaist.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousWaist.TabIndex = 4;
            this.lblPreviousWaist.Text = "Waist";
            this.lblPreviousWaist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousBust
            // 
            this.lblPreviousBust.Location = new System.Drawing.Point(10, 61);
            this.lblPreviousBust.Name = "lblPreviousBust";
            this.lblPreviousBust.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousBust.TabIndex = 2;
            this.lblPreviousBust.Text = "Bust";
            this.lblPreviousBust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviousDate
            // 
            this.lblPreviousDate.Location = new System.Drawing.Point(10, 32);
            this.lblPreviousDate.Name = "lblPreviousDate";
            this.lblPreviousDate.Size = new System.Drawing.Size(102, 19);
            this.lblPreviousDate.TabIndex = 0;
            this.lblPreviousDate.Text = "Date";
            this.lblPreviousDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxFirstMeasure
            // 
            this.gbxFirstMeasure.Controls.Add(this.txtFirstBodyFatPercent);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstBodyFatPercent);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstBodyFat);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstWeight);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstArms);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstCalves);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstThighs);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstHips);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstBodyFat);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstWeight);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstArms);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstCalves);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstThighs);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstHips);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstAbdomen);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstWaist);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstBust);
            this.gbxFirstMeasure.Controls.Add(this.txtFirstDate);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstAbdomen);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstWaist);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstBust);
            this.gbxFirstMeasure.Controls.Add(this.lblFirstDate);
            this.gbxFirstMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbxFirstMeasure.Location = new System.Drawing.Point(8, 384);
            this.gbxFirstMeasure.Name = "gbxFirstMeasure";
            this.gbxFirstMeasure.Size = new System.Drawing.Size(208, 320);
            this.gbxFirstMeasure.TabIndex = 6;
            this.gbxFirstMeasure.TabStop = false;
            this.gbxFirstMeasure.Text = "First Measure";
            // 
            // txtFirstBodyFatPercent
            // 
            this.txtFirstBodyFatPercent.Location = new System.Drawing.Point(120, 272);
            this.txtFirstBodyFatPercent.Name = "txtFirstBodyFatPercent";
            this.txtFirstBodyFatPercent.Size = new System.Drawing.Size(80, 24);
            this.txtFirstBodyFatPercent.TabIndex = 24;
            this.txtFirstBodyFatPercent.Text = "";
            this.txtFirstBodyFatPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFirstBodyFatPercent
            // 
            this.lblFirstBodyFatPercent.Location = new System.Drawing.Point(8, 276);
            this.lblFirstBodyFatPercent.Name = "lblFirstBodyFatPercent";
            this.lblFirstBodyFatPercent.Size = new System.Drawing.Size(110, 20);
            this.lblFirstBodyFatPercent.TabIndex = 23;
            this.lblFirstBodyFatPercent.Text = "Body Fat %";
            this.lblFirstBodyFatPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstBodyFat
            // 
            this.lblFirstBodyFat.Location = new System.Drawing.Point(10, 252);
            this.lblFirstBodyFat.Name = "lblFirstBodyFat";
            this.lblFirstBodyFat.Size = new System.Drawing.Size(110, 20);
            this.lblFirstBodyFat.TabIndex = 22;
            this.lblFirstBodyFat.Text = "Body Fat Lbs";
            this.lblFirstBodyFat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstWeight
            // 
            this.lblFirstWeight.Location = new System.Drawing.Point(10, 232);
            this.lblFirstWeight.Name = "lblFirstWeight";
            this.lblFirstWeight.Size = new System.Drawing.Size(102, 16);
            this.lblFirstWeight.TabIndex = 21;
            this.lblFirstWeight.Text = "Weight";
            this.lblFirstWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstArms
            // 
            this.lblFirstArms.Location = new System.Drawing.Point(10, 207);
            this.lblFirstArms.Name = "lblFirstArms";
            this.lblFirstArms.Size = new System.Drawing.Size(102, 17);
            this.lblFirstArms.TabIndex = 20;
            this.lblFirstArms.Text = "Arms";
            this.lblFirstArms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstCalves
            // 
            this.lblFirstCalves.Location = new System.Drawing.Point(10, 187);
            this.lblFirstCalves.Name = "lblFirstCalves";
            this.lblFirstCalves.Size = new System.Drawing.Size(102, 13);
            this.lblFirstCalves.TabIndex = 19;
            this.lblFirstCalves.Text = "Calves";
            this.lblFirstCalves.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstThighs
            // 
            this.lblFirstThighs.Location = new System.Drawing.Point(10, 159);
            this.lblFirstThighs.Name = "lblFirstThighs";
            this.lblFirstThighs.Size = new System.Drawing.Size(102, 17);
            this.lblFirstThighs.TabIndex = 18;
            this.lblFirstThighs.Text = "Thighs";
            this.lblFirstThighs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstHips
            // 
            this.lblFirstHips.Location = new System.Drawing.Point(10, 132);
            this.lblFirstHips.Name = "lblFirstHips";
            this.lblFirstHips.Size = new System.Drawing.Size(102, 20);
            this.lblFirstHips.TabIndex = 17;
            this.lblFirstHips.Text = "Hips";
            this.lblFirstHips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFirstBodyFat
            // 
            this.txtFirstBodyFat.Location = new System.Drawing.Point(120, 248);
            this.txtFirstBodyFat.Name = "txtFirstBodyFat";
            this.txtFirstBodyFat.Size = new System.Drawing.Size(80, 24);
            this.txtFirstBodyFat.TabIndex = 16;
            this.txtFirstBodyFat.Text = "";
            this.txtFirstBodyFat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstWeight
            // 
            this.txtFirstWeight.Location = new System.Drawing.Point(120, 224);
            this.txtFirstWeight.Name = "txtFirstWeight";
            this.txtFirstWeight.Size = new System.Drawing.Size(80, 24);
            this.txtFirstWeight.TabIndex = 15;
            this.txtFirstWeight.Text = "";
            this.txtFirstWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstArms
            // 
            this.txtFirstArms.Location = new System.Drawing.Point(120, 200);
            this.txtFirstArms.Name = "txtFirstArms";
            this.txtFirstArms.Size = new System.Drawing.Size(80, 24);
            this.txtFirstArms.TabIndex = 14;
            this.txtFirstArms.Text = "";
            this.txtFirstArms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstCalves
            // 
            this.txtFirstCalves.Location = new System.Drawing.Point(120, 176);
            this.txtFirstCalves.Name = "txtFirstCalves";
            this.txtFirstCalves.Size = new System.Drawing.Size(80, 24);
            this.txtFirstCalves.TabIndex = 13;
            this.txtFirstCalves.Text = "";
            this.txtFirstCalves.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstThighs
            // 
            this.txtFirstThighs.Location = new System.Drawing.Point(120, 152);
            this.txtFirstThighs.Name = "txtFirstThighs";
            this.txtFirstThighs.Size = new System.Drawing.Size(80, 24);
            this.txtFirstThighs.TabIndex = 12;
            this.txtFirstThighs.Text = "";
            this.txtFirstThighs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstHips
            // 
            this.txtFirstHips.Location = new System.Drawing.Point(120, 128);
            this.txtFirstHips.Name = "txtFirstHips";
            this.txtFirstHips.Size = new System.Drawing.Size(80, 24);
            this.txtFirstHips.TabIndex = 11;
            this.txtFirstHips.Text = "";
            this.txtFirstHips.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstAbdomen
            // 
            this.txtFirstAbdomen.Location = new System.Drawing.Point(120, 104);
            this.txtFirstAbdomen.Name = "txtFirstAbdomen";
            this.txtFirstAbdomen.Size = new System.Drawing.Size(80, 24);
            this.txtFirstAbdomen.TabIndex = 10;
            this.txtFirstAbdomen.Text = "";
            this.txtFirstAbdomen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstWaist
            // 
            this.txtFirstWaist.Location = new System.Drawing.Point(120, 80);
            this.txtFirstWaist.Name = "txtFirstWaist";
            this.txtFirstWaist.Size = new System.Drawing.Size(80, 24);
            this.txtFirstWaist.TabIndex = 9;
            this.txtFirstWaist.Text = "";
            this.txtFirstWaist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstBust
            // 
            this.txtFirstBust.Location = new System.Drawing.Point(120, 56);
            this.txtFirstBust.Name = "txtFirstBust";
            this.txtFirstBust.Size = new System.Drawing.Size(80, 24);
            this.txtFirstBust.TabIndex = 8;
            this.txtFirstBust.Text = "";
            this.txtFirstBust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstDate
            // 
            this.txtFirstDate.Location = new System.Drawing.Point(120, 32);
            this.txtFirstDate.Name = "txtFirstDate";
            this.txtFirstDate.Size = new System.Drawing.Size(80, 24);
            this.txtFirstDate.TabIndex = 7;
            this.txtFirstDate.Text = "";
            this.txtFirstDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFirstAbdomen
            // 
            this.lblFirstAbdomen.Location = new System.Drawing.Point(10, 112);
            this.lblFirstAbdomen.Name = "lblFirstAbdomen";
            this.lblFirstAbdomen.Size = new System.Drawing.Size(102, 16);
            this.lblFirstAbdomen.TabIndex = 6;
            this.lblFirstAbdomen.Text = "Abdomen";
            this.lblFirstAbdomen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstWaist
            // 
            this.lblFirstWaist.Location = new System.Drawing.Point(10, 84);
            this.lblFirstWaist.Name = "lblFirstWaist";
            this.lblFirstWaist.Size = new System.Drawing.Size(102, 20);
            this.lblFirstWaist.TabIndex = 4;
            this.lblFirstWaist.Text = "Waist";
            this.lblFirstWaist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstBust
            // 
            this.lblFirstBust.Location = new System.Drawing.Point(10, 65);
            this.lblFirstBust.Name = "lblFirstBust";
            this.lblFirstBust.Size = new System.Drawing.Size(102, 15);
            this.lblFirstBust.TabIndex = 2;
            this.lblFirstBust.Text = "Bust";
            this.lblFirstBust.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirstDate
            // 
            this.lblFirstDate.Location = new System.Drawing.Point(10, 37);
            this.lblFirstDate.Name = "lblFirstDate";
            this.lblFirstDate.Size = new System.Drawing.Size(102, 19);
            this.lblFirstDate.TabIndex = 0;
            this.lblFirstDate.Text = "Date";
            this.lblFirstDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItem2});
            this.menuItem1.Text = "File";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Print";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ChartBodyFat
            // 
            this.ChartBodyFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.ChartBodyFat.Location = new System.Drawing.Point(8, 208);
            this.ChartBodyFat.Name = "ChartBodyFat";
            this.ChartBodyFat.Size = new System.Drawing.Size(1024, 168);
            this.ChartBodyFat.TabIndex = 10;
            this.ChartBodyFat.Text = "pego1";
            // 
            // frmCurvesWeightAndMeasures
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 20);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1048, 710);
            this.Controls.Add(this.ChartBodyFat);
            this.Controls.Add(this.gbxLostGained);
            this.Controls.Add(this.gbxCurrentMeasure);
            this.Controls.Add(this.gbxPrevious);
            this.Controls.Add(this.gbxFirstMeasure);
            this.Controls.Add(this.chartWeightAndInches);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
            this.Menu = this.mainMenu1;
            this.Name = "frmCurvesWeightAndMeasures";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Curves Weight And Measures";
            this.Load += new System.EventHandler(this.frmCurvesWeightAndMeasures_Load);
            this.gbxLostGained.ResumeLayout(false);
            this.gbxCurrentMeasure.ResumeLayout(false);
            this.gbxPrevious.ResumeLayout(false);
            this.gbxFirstMeasure.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#region Event Handlers

		/// <summary>
		/// Does all data loading. It gathers dates, fills the per-slot arrays from one query per
		/// slot, configures both charts, then writes the first, previous and current columns and
		/// the two change columns. It returns early with a message box, before any chart setup, if
		/// the member has no dates.
		/// </summary>
		private void frmCurvesWeightAndMeasures_Load(object sender, System.EventArgs e)
		{
			// Twelve slots of date text used as chart point labels and as the dates in each query;
			// every array below uses the same slot index.
			string[] 	PrimaryXAxisData = new string[12];
			int[]		nArmsData = new int[12];
			int[]	nBustData = new int[12];
			int[]	nWaistData = new int[12];
			int[]	nAbdomenData = new int[12];
			int[]	nHipsData = new int[12];
			int[]	nThighsData = new int[12];
			int[]	nCalfsData = new int[12];
			int[]	nTotalInchesData = new int[12];
			int[]	nWeightData = new int[12];
			int[]	nBodyFatData = new int[12];
			// Despite its name, each entry holds body fat pounds derived from body fat and weight,
			// not a change.
			double[] dWeightChange = new double[12];
			// n first holds the number of distinct dates, and later becomes the index of the last
			// filled slot.
			int n,i;

			// New C# arrays are already zero; the loop's real effect is storing "0" in every date
			// slot, which would otherwise be null.
			for(i=0;i<12;i++)
			{
				nArmsData[i] = 0;
				nBustData[i] = 0;
				nWaistData[i] = 0;
				nAbdomenData[i] = 0;
				nHipsData[i] = 0;
				nThighsData[i] = 0;
				nCalfsData[i] = 0;
				nTotalInchesData[i] = 0;
				nWeightData[i] = 0;	
				nBodyFatData[i] = 0;
				PrimaryXAxisData[i] = "0";
				dWeightChange[i] = 0;
			}
			n = 0;
			StringBuilder sb = new StringBuilder();
			
			// Distinct dates in ascending order, so the first row is the earliest measurement
			// date.
			sb.Append("Select DISTINCT(MeasureDate) from MeasuresTaken WHERE MemberID = ");
			sb.Append(_MemberID); 
			sb.Append(" order by MeasureDate");
			// A null DataSet and an empty table both lead to the same message and return.
			DataSet dyn = CSUtilities.GetDataSet("dates",sb.ToString());
			if(dyn!=null)
			{
				n = dyn.Tables[0].Rows.Count;
				if(n>0)
				{
					i = 0;
					// Slot 0 is always the earliest date, whatever the total count.
					PrimaryXAxisData[i]	= dyn.Tables[0].Rows[i]["MeasureDate"].ToString();
					// With fewer than 12 dates, every later row is kept. For example, n = 5 copies
					// rows 1 to 4 into slots 1 to 4, and slots 5 to 11 keep "0".
					if(n<12)
					{
						
						i = 1;
					}
					else
					{
						// With 12 or more dates, only the newest 11 follow the first. For example,
						// n = 15 starts at row 4 and copies rows 4 to 14 into slots 1 to 11.
						i = (n-11);
					}
					int j = 1;
					// j tracks the slot while i walks the rows, so row i lands in slot j
					// regardless of where i started.
					for(;i<dyn.Tables[0].Rows.Count;i++)
					{
						PrimaryXAxisData[j]	= dyn.Tables[0].Rows[i]["MeasureDate"].ToString();
						j++;
					}
				}
				else
				{
					MessageBox.Show("No measurements found for this member");
					return;
				}
			}
			else
			{
				MessageBox.Show("No measurements found for this member");
				return;
			}
			StringBuilder tmp = new StringBuilder();
			// One query per slot fetches every measure taken on that slot's date, joined to its
			// description.
			for(i=0;i<12;i++)
			{
				// Clears the builder so each pass starts a new query.
				tmp.Remove(0,tmp.Length);
				// Because the first loop stored "0" in every slot, this check does not end the
				// loop early; unused slots are queried with a date of 0.
				if(PrimaryXAxisData[i] ==null)
				{
					break;
				}
				tmp.Append("Select * From MeasuresTaken INNER JOIN MeasuresDescription ON MeasuresTaken.MeasureID = MeasuresDescription.MeasuresID Where MemberID = ");
				tmp.Append(_MemberID); 
				tmp.Append(" AND MeasureDate = ");
				tmp.Append(PrimaryXAxisData[i]);
			
				DataSet ds = CSUtilities.GetDataSet("measures",tmp.ToString());
				if(ds!=null)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						for(int p=0;p<ds.Tables[0].Rows.Count;p++)
						{
							// The measure kind comes from the Description text. Only the nine
							// exact strings below are used, and any other description is ignored.
							string mtype = ds.Tables[0].Rows[p]["Description"].ToString();
						
							if(mtype.CompareTo("Weight")==0)
							{
								// Unboxing to int requires the Measure column to hold a 32-bit
								// integer; any other stored type throws InvalidCastException.
								nWeightData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
							}
							else if(mtype.CompareTo("Arms")==0)
							{
								nArmsData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								// Total inches is the sum of the seven girth measures only; weight
								// and body fat are not added. If a description occurs twice on one
								// date, the slot keeps the later value but the total counts both.
								nTotalInchesData[i] += nArmsData[i];
							}
							else if(mtype.CompareTo("Bust")==0)
							{
								nBustData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								nTotalInchesData[i] += nBustData[i];
							}
							else if(mtype.CompareTo("Waist")==0)
							{
								nWaistData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								nTotalInchesData[i] += nWaistData[i];
							}
							else if(mtype.CompareTo("Abdomen")==0)
							{
								nAbdomenData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								nTotalInchesData[i] += nAbdomenData[i];
							}
							else if(mtype.CompareTo("Hips")==0)
							{
								nHipsData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								nTotalInchesData[i] += nHipsData[i];
							}
							else if(mtype.CompareTo("Thighs")==0)
							{
								nThighsData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								nTotalInchesData[i] += nThighsData[i];
							}
							else if(mtype.CompareTo("Calfs")==0)
							{
								nCalfsData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
								nTotalInchesData[i] += nCalfsData[i];
							}
							else if(mtype.CompareTo("BodyFat")==0)
							{
								nBodyFatData[i] = (int)ds.Tables[0].Rows[p]["Measure"];
							}
						}
					}
				}
			}
			// Both charts are stretched to the form width less 20 pixels, whatever width the
			// designer set.
			chartWeightAndInches.Width = this.Width - 20;
			chartWeightAndInches.PeConfigure.PrepareImages = true;

			ChartBodyFat.Width = this.Width - 20;
			ChartBodyFat.PeConfigure.PrepareImages = true;


			// Two subsets of twelve points each, matching the twelve date slots; empty slots plot
			// as zero.
			chartWeightAndInches.PeData.Subsets = 2;
			chartWeightAndInches.PeData.Points = 12;

			ChartBodyFat.PeData.Subsets = 2;
			ChartBodyFat.PeData.Points = 12;
			for (int x = 0; x <= 11; x++)
			{
				// Stored integers are divided by 1000 for plotting; for example, a weight of
				// 150000 plots as 150.
				chartWeightAndInches.PeData.Y[0,x] = (float) nTotalInchesData[x] / (1000);
				chartWeightAndInches.PeData.Y[1,x] = (float) nWeightData[x] /(1000);
				// Body fat pounds is body fat times weight divided by one million. For example,
				// 250 and 150000 give 37.5, while the percent series below plots 250 / 10 = 25.
				dWeightChange[x] = (((double)(nBodyFatData[x])) * nWeightData[x] / 1000.00 / 1000.00);
				ChartBodyFat.PeData.Y[0,x] = (float) dWeightChange[x];
				ChartBodyFat.PeData.Y[1,x] = (float) nBodyFatData[x] / 10;
			}
			//set up chart

			chartWeightAndInches.PeUserInterface.Allow.FocalRect = false;
			chartWeightAndInches.PePlot.Method = GraphPlottingMethod.VerticalBar;  
			chartWeightAndInches.PeGrid.LineControl = GridLineControl.Both;
			chartWeightAndInches.PeGrid.Style = GridStyle.Dot;
			chartWeightAndInches.PePlot.Allow.Ribbon = true;
			chartWeightAndInches.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert; 
			chartWeightAndInches.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Rectangular;
			chartWeightAndInches.PeString.MainTitle = "Weight & Measures";
			chartWeightAndInches.PeString.SubTitle = _FirstName + " " + _LastName;
			chartWeightAndInches.PeString.YAxisLabel = "";
			chartWeightAndInches.PeString.XAxisLabel = "Date";

			ChartBodyFat.PeUserInterface.Allow.FocalRect = false;
			ChartBodyFat.PePlot.Method = GraphPlottingMethod.VerticalBar;  
			ChartBodyFat.PeGrid.LineControl = GridLineControl.Both;
			ChartBodyFat.PeGrid.Style = GridStyle.Dot;
			ChartBodyFat.PePlot.Allow.Ribbon = true;
			ChartBodyFat.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert; 
			ChartBodyFat.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Rectangular;
			ChartBodyFat.PeString.MainTitle = "Body Fat";
			ChartBodyFat.PeString.SubTitle = "";
			ChartBodyFat.PeString.YAxisLabel = "";
			ChartBodyFat.PeString.XAxisLabel = "Date";
			chartWeightAndInches.PeString.SubsetLabels[0]="Inches";
			chartWeightAndInches.PeString.SubsetLabels[1]="Pounds";

			ChartBodyFat.PeString.SubsetLabels[0]="Body Fat Lbs";
			ChartBodyFat.PeString.SubsetLabels[1]="Body Fat %";
		
			// Point labels are shared by both charts, so both show the same twelve dates.
			string tmpStr="";
			for(i=0;i<12;i++)
			{
				tmpStr = CSUtilities.FormatDate(PrimaryXAxisData[i]);
				// Drops the two characters that come before the last two. For example, a
				// ten-character formatted string keeps its first six and last two characters. Any
				// result shorter than four characters would make Substring throw.
				tmpStr = tmpStr.Substring(0,tmpStr.Length - 4) + tmpStr.Substring(tmpStr.Length - 2,2);
				chartWeightAndInches.PeString.PointLabels[i]= tmpStr;
				ChartBodyFat.PeString.PointLabels[i]= tmpStr;
			}
			//chart colors
			
			chartWeightAndInches.PeColor.SubsetColors[0] = Color.FromArgb(255,0,0);
			// Subset 1 of the upper chart is blue, after subset 0 in red.
			chartWeightAndInches.PeColor.SubsetColors[1] = Color.FromArgb(0,0,255);

			// Only the lower chart's first subset gets an explicit color; subset 1 uses the chart
			// default.
			ChartBodyFat.PeColor.SubsetColors[0] = Color.FromArgb(255,0,0);
			
			//Legend Attributes
			chartWeightAndInches.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid;
			// Legend line and point types are set for eight subset indexes on both charts,
			// although each chart holds two subsets.
			chartWeightAndInches.PeLegend.SubsetLineTypes[1] = LineType.MediumSolid;
			chartWeightAndInches.PeLegend.SubsetLineTypes[2] = LineType.MediumSolid;
			chartWeightAndInches.PeLegend.SubsetLineTypes[3] = LineType.MediumSolid;
			chartWeightAndInches.PeLegend.SubsetLineTypes[4] = LineType.MediumSolid;
			chartWeightAndInches.PeLegend.SubsetLineTypes[5] = LineType.MediumSolid;
			chartWeightAndInches.PeLegend.SubsetLineTypes[6] = LineType.MediumSolid;
			chartWeightAndInches.PeLegend.SubsetLineTypes[7] = LineType.MediumSolid;

			ChartBodyFat.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[1] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[2] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[3] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[4] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[5] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[6] = LineType.MediumSolid;
			ChartBodyFat.PeLegend.SubsetLineTypes[7] = LineType.MediumSolid;

			chartWeightAndInches.PeLegend.SubsetPointTypes[0] = PointType.DotSolid; 
			chartWeightAndInches.PeLegend.SubsetPointTypes[1] = PointType.UpTriangleSolid;
			chartWeightAndInches.PeLegend.SubsetPointTypes[2] = PointType.SquareSolid;
			chartWeightAndInches.PeLegend.SubsetPointTypes[3] = PointType.DownTriangleSolid;
			chartWeightAndInches.PeLegend.SubsetPointTypes[4] = PointType.Dot;
			chartWeightAndInches.PeLegend.SubsetPointTypes[5] = PointType.UpTriangle;
			chartWeightAndInches.PeLegend.SubsetPointTypes[6] = PointType.Square;
			chartWeightAndInches.PeLegend.SubsetPointTypes[7] = PointType.DownTriangle;

			chartWeightAndInches.PeLegend.SimplePoint = true;
			chartWeightAndInches.PeLegend.SimpleLine = true;
			chartWeightAndInches.PeLegend.Style = LegendStyle.OneLine;


			ChartBodyFat.PeLegend.SubsetPointTypes[0] = PointType.DotSolid; 
			ChartBodyFat.PeLegend.SubsetPointTypes[1] = PointType.UpTriangleSolid;
			ChartBodyFat.PeLegend.SubsetPointTypes[2] = PointType.SquareSolid;
			ChartBodyFat.PeLegend.SubsetPointTypes[3] = PointType.DownTriangleSolid;
			ChartBodyFat.PeLegend.SubsetPointTypes[4] = PointType.Dot;
			ChartBodyFat.PeLegend.SubsetPointTypes[5] = PointType.UpTriangle;
			ChartBodyFat.PeLegend.SubsetPointTypes[6] = PointType.Square;
			ChartBodyFat.PeLegend.SubsetPointTypes[7] = PointType.DownTriangle;
			ChartBodyFat.PeLegend.SimplePoint = true;
			ChartBodyFat.PeLegend.SimpleLine = true;
			ChartBodyFat.PeLegend.Style = LegendStyle.OneLine;


			// Stacked data is enabled on both charts, so each slot's two subsets can be shown
			// stacked.
			chartWeightAndInches.PePlot.Allow.StackedData = true;
			ChartBodyFat.PePlot.Allow.StackedData = true;
			chartWeightAndInches.PeFont.Fixed = true;
			chartWeightAndInches.PeColor.BitmapGradientMode = true;
			chartWeightAndInches.PeColor.QuickStyle = QuickStyle.MediumNoBorder;
			chartWeightAndInches.PePlot.Option.GradientBars = 8;
			chartWeightAndInches.PePlot.Option.LineShadows = true;

			chartWeightAndInches.PeFont.MainTitle.Bold = true;
			chartWeightAndInches.PeFont.SubTitle.Bold = true;
			chartWeightAndInches.PeFont.Label.Bold =false;
			chartWeightAndInches.PeConfigure.TextShadows = TextShadows.NoShadows;
			chartWeightAndInches.PeFont.FontSize = FontSize.Small;
			// The upper chart shows two decimals and the lower chart one.
			chartWeightAndInches.PeData.Precision = DataPrecision.TwoDecimals;

			chartWeightAndInches.PeTable.Show = GraphPlusTable.Both;
			chartWeightAndInches.PePlot.MarkDataPoints = true;

			ChartBodyFat.PeFont.Fixed = true;
			ChartBodyFat.PeColor.BitmapGradientMode = true;
			ChartBodyFat.PeColor.QuickStyle = QuickStyle.MediumNoBorder;
			ChartBodyFat.PePlot.Option.GradientBars = 8;
			ChartBodyFat.PePlot.Option.LineShadows = true;

			ChartBodyFat.PeFont.MainTitle.Bold = true;
			ChartBodyFat.PeFont.SubTitle.Bold = true;
			ChartBodyFat.PeFont.Label.Bold =false;
			ChartBodyFat.PeConfigure.TextShadows = TextShadows.NoShadows;
			ChartBodyFat.PeFont.FontSize = FontSize.Small;
			ChartBodyFat.PeData.Precision = DataPrecision.OneDecimal;

			ChartBodyFat.PeTable.Show = GraphPlusTable.Both;
			ChartBodyFat.PePlot.MarkDataPoints = true;
			// Export resolution and GDI+ anti-aliasing are set identically on both charts.
			chartWeightAndInches.PeSpecial.DpiX = 600;
			chartWeightAndInches.PeSpecial.DpiY = 600;
			chartWeightAndInches.PeConfigure.RenderEngine = RenderEngine.GdiPlus;
			chartWeightAndInches.PeConfigure.AntiAliasGraphics = true;
			chartWeightAndInches.PeConfigure.AntiAliasText = true;
			ChartBodyFat.PeSpecial.DpiX = 600;
			ChartBodyFat.PeSpecial.DpiY = 600;
			ChartBodyFat.PeConfigure.RenderEngine = RenderEngine.GdiPlus;
			ChartBodyFat.PeConfigure.AntiAliasGraphics = true;
			ChartBodyFat.PeConfigure.AntiAliasText = true;


			// s and s2 carry the formatted text for body fat pounds and percent into the text
			// boxes.
			string s = "0.00";
			string s2 ="0.00";
			// The First column always shows slot 0.
			txtFirstDate.Text = CSUtilities.FormatDate(PrimaryXAxisData[0]);
			txtFirstBust.Text = CSUtilities.FormatNumberToPercent(nBustData[0],false);
			txtFirstWaist.Text =  CSUtilities.FormatNumberToPercent(nWaistData[0],false);
			txtFirstAbdomen.Text =  CSUtilities.FormatNumberToPercent(nAbdomenData[0],false);
			txtFirstHips.Text =  CSUtilities.FormatNumberToPercent(nHipsData[0],false);
			txtFirstThighs.Text =  CSUtilities.FormatNumberToPercent(nThighsData[0],false);
			txtFirstCalves.Text =  CSUtilities.FormatNumberToPercent(nCalfsData[0],false);
			txtFirstArms.Text =  CSUtilities.FormatNumberToPercent(nArmsData[0],false);
			txtFirstWeight.Text =  CSUtilities.FormatNumberToPercent(nWeightData[0],false);
			// Pounds are scaled by 100 and truncated to int before formatting; for example, 37.5
			// is passed as 3750.
			s = CSUtilities.FormatNumberToMoney((int)(dWeightChange[0] * 100.00),false);
			txtFirstBodyFat.Text = s;
			// Body fat is passed times 10; for example, 250 is passed as 2500.
			txtFirstBodyFatPercent.Text = CSUtilities.FormatNumberToMoney(nBodyFatData[0] * 10,false);
			// Turns the date count into the index of the newest filled slot. Five dates give 4,
			// and fifteen dates give 14, capped at 11 because only twelve slots exist.
			n--;
			if(n>11) n = 11;

			// With a single date, n is 0, so the Previous column stays blank.
			if(n>0)
			{
			txtPreviousDate.Text = CSUtilities.FormatDate(PrimaryXAxisData[n-1]);
			txtPreviousBust.Text =  CSUtilities.FormatNumberToPercent(nBustData[n-1],false);
			txtPreviousWaist.Text =  CSUtilities.FormatNumberToPercent(nWaistData[n-1],false);
			txtPreviousAbdomen.Text =  CSUtilities.FormatNumberToPercent(nAbdomenData[n-1],false);
			txtPreviousHips.Text =  CSUtilities.FormatNumberToPercent(nHipsData[n-1],false);
			txtPreviousThighs.Text =  CSUtilities.FormatNumberToPercent(nThighsData[n-1],false);
			txtPreviousCalves.Text =  CSUtilities.FormatNumberToPercent(nCalfsData[n-1],false);
			txtPreviousArms.Text =  CSUtilities.FormatNumberToPercent(nArmsData[n-1],false);
			txtPreviousWeight.Text =  CSUtilities.FormatNumberToPercent(nWeightData[n-1],false);
			s = CSUtilities.FormatNumberToMoney((int)(dWeightChange[n-1] * 100.00),false);
			txtPreviousBodyFat.Text = s;
			txtPreviousBodyFatPercent.Text = CSUtilities.FormatNumberToMoney(nBodyFatData[n - 1] * 10,false);
			}

			// The Current column shows slot n; with one date it repeats the First column.
			txtCurrentDate.Text = CSUtilities.FormatDate(PrimaryXAxisData[n]);
			txtCurrentBust.Text =  CSUtilities.FormatNumberToPercent(nBustData[n],false);
			txtCurrentWaist.Text =  CSUtilities.FormatNumberToPercent(nWaistData[n],false);
			txtCurrentAbdomen.Text =  CSUtilities.FormatNumberToPercent(nAbdomenData[n],false);
			txtCurrentHips.Text =  CSUtilities.FormatNumberToPercent(nHipsData[n],false);
			txtCurrentThighs.Text =  CSUtilities.FormatNumberToPercent(nThighsData[n],false);
			txtCurrentCalves.Text =  CSUtilities.FormatNumberToPercent(nCalfsData[n],false);
			txtCurrentArms.Text =  CSUtilities.FormatNumberToPercent(nArmsData[n],false);
			txtCurrentWeight.Text =  CSUtilities.FormatNumberToPercent(nWeightData[n],false);
			s = CSUtilities.FormatNumberToMoney((int)(dWeightChange[n] * 100.00),false);
			txtCurrentBodyFat.Text = s;
			txtCurrentBodyFatPercent.Text = CSUtilities.FormatNumberToMoney(nBodyFatData[n] * 10,false);

			if(n>0)
			{
			// Each difference is earlier minus current, so a drop in size is a positive number.
			// For example, 40 then 38 gives 2, shown with "- ".
			txtPreviousLostBust.Text = AddSignToNumber(nBustData[n-1]-nBustData[n]);
			txtPreviousLostWaist.Text = AddSignToNumber(nWaistData[n-1]-nWaistData[n]);
			txtPreviousLostAbdomen.Text = AddSignToNumber(nAbdomenData[n-1]-nAbdomenData[n]);
			txtPreviousLostHips.Text = AddSignToNumber(nHipsData[n-1]-nHipsData[n]);
			txtPreviousLostThighs.Text = AddSignToNumber(nThighsData[n-1]-nThighsData[n]);
			txtPreviousLostCalves.Text = AddSignToNumber(nCalfsData[n-1]-nCalfsData[n]);
			txtPreviousLostArms.Text = AddSignToNumber(nArmsData[n-1]-nArmsData[n]);
			txtPreviousLostWeight.Text = AddSignToNumber(nWeightData[n-1]-nWeightData[n]);
			txtPreviousLostInches.Text = AddSignToNumber(nTotalInchesData[n-1]-nTotalInchesData[n]);
			// Here a zero difference is marked "+ ", unlike AddSignToNumber, which marks zero "-
			// ".
			if((dWeightChange[n-1] - dWeightChange[n]) <=0)
			{
				s = "+ ";
			}
			else
			{
				s = "- ";
			}
			// The value passed keeps its own sign, and only the prefix is chosen above.
			s += CSUtilities.FormatNumberToMoney((int)((dWeightChange[n-1] - dWeightChange[n]) * 100.00),false);
			txtPreviousLostBodyFat.Text = s;

			if((nBodyFatData[n-1] - nBodyFatData[n]) <=0)
			{
				s2 = "+ ";
			}
			else
			{
				s2 = "- ";
			}
			s2 += CSUtilities.FormatNumberToMoney((nBodyFatData[n-1] - nBodyFatData[n]) * 10,false);
			txtPreviousLostBodyFatPercent.Text = s2;
			}

			
			// Totals compare slot 0 with slot n. With a single date, every difference is zero: the
			// measures then show "- " and the two body fat boxes show "+ ".
			txtTotalLostBust.Text = AddSignToNumber(nBustData[0]-nBustData[n]);
			txtTotalLostWaist.Text = AddSignToNumber(nWaistData[0]-nWaistData[n]);
			txtTotalLostAbdomen.Text = AddSignToNumber(nAbdomenData[0]-nAbdomenData[n]);
			txtTotalLostHips.Text = AddSignToNumber(nHipsData[0]-nHipsData[n]);
			txtTotalLostThighs.Text = AddSignToNumber(nThighsData[0]-nThighsData[n]);
			txtTotalLostCalves.Text = AddSignToNumber(nCalfsData[0]-nCalfsData[n]);
			txtTotalLostArms.Text = AddSignToNumber(nArmsData[0]-nArmsData[n]);
			txtTotalLostWeight.Text = AddSignToNumber(nWeightData[0]-nWeightData[n]);
			txtTotalLostInches.Text = AddSignToNumber(nTotalInchesData[0]-nTotalInchesData[n]);
			// Same sign rule as the previous body fat change, applied to the first and newest
			// slots.
			if((dWeightChange[0] - dWeightChange[n]) <= 0)
			{
				s = "+ ";
			}
			else
			{
				s = "- ";
			}
			s += CSUtilities.FormatNumberToMoney((int)((dWeightChange[0] - dWeightChange[n]) * 100.00),false);
			txtTotalLostBodyFat.Text = s;

			if((nBodyFatData[0] - nBodyFatData[n]) <=0)
			{
				s2 = "+ ";
			}
			else
			{
				s2 = "- ";
			}
			// The raw percent difference is multiplied by 10 before formatting, as in the
			// per-column boxes.
			s2 += CSUtilities.FormatNumberToMoney((nBodyFatData[0] - nBodyFatData[n]) * 10,false);
			txtTotalLostBodyFatPercent.Text = s2;
			
		}
		/// <summary>
		/// Prefixes "+ " when the value is negative, meaning the measure grew, and formats the
		/// absolute value. Zero and positive values get "- ". For example, -3 becomes "+ " followed
		/// by the formatted 3.
		/// </summary>
		private string AddSignToNumber(int number)
		{
			string s;
			if(number < 0)
			{
				number = number * -1;
				s = "+ ";
			}
			else
			{
				s = "- ";
			}
			s += CSUtilities.FormatNumberToPercent(number,false);
			return s;
		}
		/// <summary>
		/// Same sign convention as AddSignToNumber, but the absolute value is written with
		/// double.ToString instead of the shared formatter.
		/// </summary>
		private string AddSignToFloat(double number)
		{

			string s;
			if(number < 0)
			{
				number = number * -1;
				s = "+ ";
			}
			else
			{
				s = "- ";
			}
			s += number.ToString();
			return s;
		}

		/// <summary>
		/// Order matters here. The page is set to landscape before printing, and CaptureScreen must
		/// fill memoryImage before Print raises PrintPage, which draws that bitmap.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			printDocument1.DefaultPageSettings.Landscape = true;
			CaptureScreen();
			printDocument1.Print();
		}

		#endregion
	}
}
