/*
 * Charts how many check-ins fall in each hour of the day between StartDate and EndDate, as a
 * 24-bar chart with a data table. The date properties can only be set, and the Load handler reads
 * them, so callers must set both before showing the form. Load counts every check-in against each
 * hour it spans and passes the 24 counts to the chart. File > Print copies the window's client
 * area into a bitmap, then prints that image on a landscape page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace ElreRia
{
	/// <summary>
	/// Charts Occupancy By Hour
	/// </summary>
	public class frmOccupancyByHour : System.Windows.Forms.Form
	{
        private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private Gigasoft.ProEssentials.Pego _ChartOccupancy;
		private	System.DateTime _StartDate;
		private	System.DateTime _EndDate;
		/// <summary>
		/// Filled by CaptureScreen and drawn by the print handler. It stays null until the first
		/// Print click.
		/// </summary>
		private System.Drawing.Bitmap memoryImage;


		/// <summary>
		/// Native GDI block copy, used by CaptureScreen to copy pixels from the window's device
		/// context into the bitmap's.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		public DateTime StartDate
		{
			set
			{
				_StartDate = value;
			}
		}

		public DateTime EndDate
		{
			set
			{
				_EndDate = value;
			}
		}
		private System.ComponentModel.Container components = null;
	
		public frmOccupancyByHour()
		{
			InitializeComponent();
		}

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
		private void InitializeComponent()
		{
            this._ChartOccupancy = new Gigasoft.ProEssentials.Pego();
            this.printDocument1 = new PrintDocument();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            this._ChartOccupancy.Location = new System.Drawing.Point(8, 24);
            this._ChartOccupancy.Name = "_ChartOccupancy";
            this._ChartOccupancy.Size = new System.Drawing.Size(1048, 360);
            this._ChartOccupancy.TabIndex = 0;
            this._ChartOccupancy.Text = "chartOccupancy";
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            this.mainMenu1.MenuItems.AddRange(new MenuItem[]{this.menuItem1});
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new MenuItem[]{this.menuItem2});
            this.menuItem1.Text = "File";
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Print";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            this.AutoScaleBaseSize = new Size(8, 20);
            this.AutoScroll = true;
            this.ClientSize = new Size(1072, 446);
            this.Controls.Add(this._ChartOccupancy);
            this.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Menu = this.mainMenu1;
            this.Name = "frmOccupancyByHour";
            this.Text = "Occupancy By Hour";
            this.Load += new System.EventHandler(this.frmOccupancyByHour_Load);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The bitmap is sized to the whole form, but only the client-rectangle area is copied,
		/// from its top-left corner. Both device-context handles are released after the copy so the
		/// Graphics objects can be used again.
		/// </summary>
		private void CaptureScreen()
		{
			Graphics myGraphics = this.CreateGraphics();
			Size s = this.Size;
			memoryImage = new Bitmap(s.Width, s.Height, myGraphics);
			Graphics memoryGraphics = Graphics.FromImage(memoryImage);
			IntPtr dc1 = myGraphics.GetHdc();
			IntPtr dc2 = memoryGraphics.GetHdc();
			BitBlt(dc2, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, dc1, 0, 0, 13369376);
			myGraphics.ReleaseHdc(dc1);
			memoryGraphics.ReleaseHdc(dc2);
		}

		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			e.Graphics.DrawImage(memoryImage, 0, 0);
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Order matters: the screen is captured before Print, because the PrintPage handler
			// draws memoryImage and would have no image without it.
			printDocument1.DefaultPageSettings.Landscape = true;
			CaptureScreen();
			printDocument1.Print();
		}

		private void frmOccupancyByHour_Load(object sender, System.EventArgs e)
		{
			// Index h holds the number of check-ins counted for the hour starting at h, with 0 for
			// the hour starting at midnight.
			int[] occupancy = new int[24];

			//Initialize to Zero
			for(int s=0; s<24; s++)
			{
				occupancy[s] = 0;
			}

			StringBuilder sbo = new StringBuilder();
			// Dates go through CSUtilities.GetDate as integers and both ends are inclusive; time
			// of day is not part of this filter.
			sbo.Append("Select * from Checkin WHERE DateIn >= ");
			sbo.Append(CSUtilities.GetDate(_StartDate));
			sbo.Append(" AND DateIn <= ");
			sbo.Append(CSUtilities.GetDate(_EndDate));

			DataSet osDS = CSUtilities.GetDataSet("checkin", sbo.ToString());
			int TimeIn = 0;
			int TimeOut = 0;

			if(osDS != null && osDS.Tables[0].Rows.Count > 0)
			{
				for(int j=0; j<osDS.Tables[0].Rows.Count; j++)
				{
					TimeIn = (int)osDS.Tables[0].Rows[j]["TimeIn"];
					TimeOut = (int)osDS.Tables[0].Rows[j]["TimeOut"];
							
					// Integer division keeps only the leading digits, which are compared with hour
					// indexes 0 to 23. For example, 143000 becomes 14 and 170500 becomes 17.
					TimeIn /= 10000;
					TimeOut /= 10000;
				
					for(int hourCount=0; hourCount<24; hourCount++)
					{
						// A check-in counts in its start hour, in its end hour, and in every hour
						// strictly between. So 14 to 17 adds one to hours 14, 15, 16 and 17. An
						// end hour of 0 never counts by itself, and with it the between test
						// fails, so such a record counts only in its start hour.
						if(TimeIn == hourCount || (TimeOut == hourCount && TimeOut != 0) || (TimeIn < hourCount && TimeOut > hourCount)) 
							occupancy[hourCount]++;
					}
				}
			}
			else
			{
                // A null result or no rows leaves the chart unconfigured; the form still opens,
                // with an empty chart.
                MessageBox.Show("No checkins for dates specified");
                return;
			}

			//Graphing
			_ChartOccupancy.Width = this.Width - 20;

			_ChartOccupancy.PeConfigure.PrepareImages = true;
			_ChartOccupancy.PeData.Subsets = 1;
			_ChartOccupancy.PeData.Points = 24;
			
			for(int i=0; i<=23; i++)
			{
				// One subset (index 0) with 24 points; point i is hour i and uses the label set
				// below.
				_ChartOccupancy.PeData.Y[0, i] = (float)occupancy[i];
			}
			
			_ChartOccupancy.PeUserInterface.Allow.FocalRect = false;
			_ChartOccupancy.PePlot.Method = Gigasoft.ProEssentials.Enums.GraphPlottingMethod.Bar;
			_ChartOccupancy.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.Both;
			_ChartOccupancy.PeGrid.Style = Gigasoft.ProEssentials.Enums.GridStyle.Dot;

			_ChartOccupancy.PePlot.Allow.Ribbon = true;
			_ChartOccupancy.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.HorzAndVert;
			_ChartOccupancy.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.XFixed;
			
			//Strings
			_ChartOccupancy.PeString.MainTitle = "Occupancy By Hour";
			
			string d = "";
			int beginDate = CSUtilities.GetDate(_StartDate);
			int endDate = CSUtilities.GetDate(_EndDate);

			// The dates are compared as full DateTime values, so the same day with different times
			// shows as a range.
			if(_StartDate == _EndDate)
			{
				d = CSUtilities.FormatDate(beginDate.ToString());
			}
			else
			{
				d = CSUtilities.FormatDate(beginDate.ToString()) + " - " + CSUtilities.FormatDate(endDate.ToString());
			}

			_ChartOccupancy.PeString.SubTitle = d;

			_ChartOccupancy.PeString.YAxisLabel = "";
			_ChartOccupancy.PeString.XAxisLabel = "Hours";
			_ChartOccupancy.PeString.SubsetLabels[0] = "Hours";
			
			_ChartOccupancy.PeString.PointLabels[0] = "12am";
			_ChartOccupancy.PeString.PointLabels[1] = "1am";
			_ChartOccupancy.PeString.PointLabels[2] = "2am";
			_ChartOccupancy.PeString.PointLabels[3] = "3am";
			_ChartOccupancy.PeString.PointLabels[4] = "4am";
			_ChartOccupancy.PeString.PointLabels[5] = "5am";	
			_ChartOccupancy.PeString.PointLabels[6] = "6am";
			_ChartOccupancy.PeString.PointLabels[7] = "7am";
			_ChartOccupancy.PeString.PointLabels[8] = "8am";
			_ChartOccupancy.PeString.PointLabels[9] = "9am";
			_ChartOccupancy.PeString.PointLabels[10] = "10am";
			_ChartOccupancy.PeString.PointLabels[11] = "11am";
			_ChartOccupancy.PeString.PointLabels[12] = "NOON";
			_ChartOccupancy.PeString.PointLabels[13] = "1pm";
			_ChartOccupancy.PeString.PointLabels[14] = "2pm";
			_ChartOccupancy.PeString.PointLabels[15] = "3pm";
			_ChartOccupancy.PeString.PointLabels[16] = "4pm";
			_ChartOccupancy.PeString.PointLabels[17] = "5pm";	
			_ChartOccupancy.PeString.PointLabels[18] = "6pm";
			_ChartOccupancy.PeString.PointLabels[19] = "7pm";
			_ChartOccupancy.PeString.PointLabels[20] = "8pm";
			_ChartOccupancy.PeString.PointLabels[21] = "9pm";
			_ChartOccupancy.PeString.PointLabels[22] = "10pm";
			_ChartOccupancy.PeString.PointLabels[23] = "11pm";	

			//Colors
			_ChartOccupancy.PeColor.SubsetColors[0] = Color.FromArgb(255, 0, 0);
			
			//Legend
			_ChartOccupancy.PeLegend.SubsetLineTypes[0] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			// Only subset 0 holds data. The styles for indexes 1 to 7 set only legend appearance
			// and add no bars.
			_ChartOccupancy.PeLegend.SubsetLineTypes[1] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			_ChartOccupancy.PeLegend.SubsetLineTypes[2] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			_ChartOccupancy.PeLegend.SubsetLineTypes[3] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			_ChartOccupancy.PeLegend.SubsetLineTypes[4] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			_ChartOccupancy.PeLegend.SubsetLineTypes[5] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			_ChartOccupancy.PeLegend.SubsetLineTypes[6] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			_ChartOccupancy.PeLegend.SubsetLineTypes[7] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
			
			_ChartOccupancy.PeLegend.SubsetPointTypes[0] = Gigasoft.ProEssentials.Enums.PointType.DotSolid;
			_ChartOccupancy.PeLegend.SubsetPointTypes[1] = Gigasoft.ProEssentials.Enums.PointType.UpTriangleSolid;
			_ChartOccupancy.PeLegend.SubsetPointTypes[2] = Gigasoft.ProEssentials.Enums.PointType.SquareSolid;
			_ChartOccupancy.PeLegend.SubsetPointTypes[3] = Gigasoft.ProEssentials.Enums.PointType.DownTriangleSolid;
			_ChartOccupancy.PeLegend.SubsetPointTypes[4] = Gigasoft.ProEssentials.Enums.PointType.Dot;
			_ChartOccupancy.PeLegend.SubsetPointTypes[5] = Gigasoft.ProEssentials.Enums.PointType.UpTriangle;
			_ChartOccupancy.PeLegend.SubsetPointTypes[6] = Gigasoft.ProEssentials.Enums.PointType.Square;
			_ChartOccupancy.PeLegend.SubsetPointTypes[7] = Gigasoft.ProEssentials.Enums.PointType.DownTriangle;
			
			_ChartOccupancy.PeLegend.SimplePoint = true;
			_ChartOccupancy.PeLegend.SimpleLine = true;
			_ChartOccupancy.PeLegend.Style = Gigasoft.ProEssentials.Enums.LegendStyle.OneLine;

			//Stacked Bar Graph
			_ChartOccupancy.PePlot.Allow.StackedData = true;
			
			//Fonts
			_ChartOccupancy.PeFont.Fixed = true;

			//Bar drawings
			_ChartOccupancy.PeColor.BitmapGradientMode = true;
			_ChartOccupancy.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.MediumNoBorder;
			_ChartOccupancy.PePlot.Option.GradientBars = 8;

			//Line Shadows
			_ChartOccupancy.PePlot.Option.LineShadows = true;

			//Fonts
			_ChartOccupancy.PeFont.MainTitle.Bold = true;
			_ChartOccupancy.PeFont.SubTitle.Bold = true;
			_ChartOccupancy.PeFont.Label.Bold = true;
			
			_ChartOccupancy.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.Drop;
			_ChartOccupancy.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Medium;
			_ChartOccupancy.PeData.Precision = Gigasoft.ProEssentials.Enums.DataPrecision.NoDecimals;

			//Put in the table
			_ChartOccupancy.PeTable.Show = Gigasoft.ProEssentials.Enums.GraphPlusTable.Both;
			_ChartOccupancy.PePlot.MarkDataPoints = true;

			// A high DPI is set for the chart's own rendering. Printing uses the screen capture
			// instead.
			_ChartOccupancy.PeSpecial.DpiX = 600;
			_ChartOccupancy.PeSpecial.DpiY = 600;

			_ChartOccupancy.PeConfigure.RenderEngine = Gigasoft.ProEssentials.Enums.RenderEngine.GdiPlus;
			_ChartOccupancy.PeConfigure.AntiAliasGraphics = true;
			_ChartOccupancy.PeConfigure.AntiAliasText = true;
		}
	}
}
