using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElreRia
{
	public class GradientLabel : System.Windows.Forms.Label
	{
		private System.ComponentModel.Container components = null;

		private System.Drawing.Color m_BeginColor;
		private System.Drawing.Color m_EndColor;
		private LinearGradientMode m_GradientMode = LinearGradientMode.Horizontal;
		private bool m_FlipText = false;
		private bool m_FlipLabel = false;
		private bool m_DrawGradient = true;

		/// <summary>
		/// The Beginning Gradient Color
		/// </summary>
		[Browsable(true)]
		[Category("Gradient")]
		[Description("Beginning Gradient Color")]
		public Color BeginColor
		{
			get{ return m_BeginColor; }
			set
			{
				m_BeginColor = value;
				this.Invalidate();
			}
		} // End Property

		/// <summary>
		/// The ending gradient color
		/// </summary>
		[Browsable(true)]
		[Category("Gradient")]
		[Description("Ending Gradient Color")]
		public Color EndColor
		{
			get{ return m_EndColor; }
			set
			{
				m_EndColor = value;
				this.Invalidate();
			}
		} // End Property

		/// <summary>
		/// The orientation of the gradient fill; default is horizontal
		/// </summary>
		[Browsable(true)]
		[Category("Gradient")]
		[Description("Gradient Orientation")]
		public LinearGradientMode GradientMode
		{
			get{ return m_GradientMode; }
			set
			{
				m_GradientMode = value;
				this.Invalidate();
			}
		} // End Property

		/// <summary>
		/// Should the text be flipped; default is false
		/// </summary>
		[Browsable(true)]
		[Category("Gradient")]
		[Description("Determines if Text is written upwards or downwards")]
		public bool FlipText
		{
			get{ return m_FlipText;}
			set
			{
				m_FlipText = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Should the text just flip the standard left to right writing to 
		/// Up or down, like a rolodex style label; default is false
		/// </summary>
		[Browsable(true)]
		[Category("Gradient")]
		[Description("Determines if Text on the label is right to left, or up and down")]
		public bool FlipLabel
		{
			get{ return m_FlipLabel; }
			set
			{
				m_FlipLabel = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Should the gradient be drawn; default is true
		/// </summary>
		[Browsable(true)]
		[Category("Gradient")]
		[Description("Determines if the Gradient should be drawn")]
		public bool DrawGradient
		{
			get{ return m_DrawGradient; }
			set
			{
				m_DrawGradient = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Do not allow to set the alighnment of the image (they're no images!)
		/// </summary>
		[Browsable(false)]
		public new ContentAlignment ImageAlign
		{
			// There is no setter here, so the alignment can only be read through this type. The
			// base property is still reachable through a Label reference.
			get{ return base.ImageAlign; }
		}

		/// <summary>
		/// Do not use an image list (they're no images!)
		/// </summary>
		[Browsable(false)]
		public new ImageList ImageList
		{
			// The getter always returns null and there is no setter, so an image list cannot be
			// assigned through a GradientLabel reference.
			get{ return null; }
		}

		public GradientLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These defaults are set after InitializeComponent, so the designer's layout call
			// never sees unset colours.
			m_BeginColor = Color.Yellow;
			m_EndColor = Color.Black;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is only disposed on an explicit Dispose, not from the finalizer path.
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
		/// Paint the labale
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Call the base class method
			base.OnPaint (e);

			// Create a gradient brush or a solid brush
			Brush GradientBrush;
			if(m_DrawGradient && this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
            {
				// LinearGradientBrush throws if the client rectangle has zero width or height, for
				// example when the label is collapsed to nothing.
				GradientBrush = new LinearGradientBrush(this.ClientRectangle, m_BeginColor, m_EndColor, m_GradientMode);
            }
			else
            {
				// When the gradient is off, the plain fill uses BackColor, and BeginColor and
				// EndColor are ignored.
				GradientBrush = new SolidBrush(this.BackColor);
            }
			// Draw the gradient
			e.Graphics.FillRectangle(GradientBrush, this.ClientRectangle);

			// Write the text
			if(m_FlipLabel)
            {
				DrawVerticalText( e);
            }
			else
            {
				DrawHorizontalText(e);
			}
		} // End Sub OnPaint

		/// <summary>
		/// Paint the screen again if the user resizes the window
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// Call the base class
			base.OnResize (e);

			// Refresh the screen
			this.Invalidate(this.ClientRectangle, true);
		} // End Sub OnResize

		/// <summary>
		/// This method draws vertical text when the flip label flag is true
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		private void DrawVerticalText(System.Windows.Forms.PaintEventArgs e)
		{
			// What is the label text
			String DisplayText = this.Text;

			// Create some graphics objects, string format objects 
			Graphics g = e.Graphics;
			StringFormat sf = new StringFormat();

			// Create some text formatting objects
			sf.Alignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.None;
			// DirectionVertical swaps the roles of the measured width and height, so the alignment
			// code below places the rotated block.
			sf.FormatFlags = StringFormatFlags.DirectionVertical;

			// Create a new brush
			Brush textBrush = new SolidBrush(this.ForeColor);

			// Rotate the text if desired
			Matrix RotationMatrix = g.Transform;
			if(m_FlipText)
			{
				// Rotating 180 degrees about the origin and then shifting by the client size sends
				// a point (x, y) to (Width - x, Height - y). With a 100x20 client, text placed at
				// (2, 2) ends up near (98, 18), upside down and still inside the label.
				g.RotateTransform(180);
				g.TranslateTransform(-this.ClientRectangle.Width, -this.ClientRectangle.Height);
			}

			// Create a new string format object
			StringFormat NewFormat = new StringFormat(StringFormatFlags.DirectionVertical);

			// Define some vars
			float x = 0;
			float y = 0;

			// Measure the string
			SizeF sSize = e.Graphics.MeasureString(this.Text, 
				this.Font, this.ClientRectangle.Width, NewFormat);

			// Integer division: an odd height of 21 gives a centre of 10, so centred text may sit
			// half a pixel high.
			int vertCenter = (this.ClientRectangle.Bottom - this.ClientRectangle.Top)/2;
			int horzCenter = (this.ClientRectangle.Right - this.ClientRectangle.Left)/2;

			// Check the alignment
			switch (this.TextAlign)
			{
				case System.Drawing.ContentAlignment.BottomCenter:
					// Bottom alignment puts the text's lower edge at the client bottom, then lifts
					// it 4 pixels. With a height of 30 and a text height of 14, y = 16, then 12.
					y = this.ClientRectangle.Height - sSize.Height;
					x = sSize.Width/2;
					x = horzCenter - x;
					y -= 4;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					y = this.ClientRectangle.Height - sSize.Height;
					x = 0;  // System.Drawing.StringAlignment.Near, what ever that is
					y -= 4;
					// Left and top alignments keep a 2-pixel margin from the edge.
					x += 2;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					y = this.ClientRectangle.Height - sSize.Height;
					// If the text is wider than the client area, x goes negative and the text
					// starts left of the visible edge.
					x = this.ClientRectangle.Width - (sSize.Width);
					y -= 4;
					x -= 2;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					y = sSize.Height/2;
					y = vertCenter - y;
					x = sSize.Width/2;
					x = horzCenter - x;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					y = sSize.Height/2;
					y= vertCenter - y;
					x = 0;
					x += 2;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					y = sSize.Height/2;
					y = vertCenter - y;
					x = this.ClientRectangle.Width - (sSize.Width);
					x -= 2;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					y = 0;
					x = sSize.Width/2;
					x = horzCenter - x;
					y += 2;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					y = 0;
					x = 0;
					y += 2;
					x += 2;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					y = 0;
					x = this.ClientRectangle.Width - (sSize.Width);
					y += 2;
					x -= 2;
					break;
			} // End switch(this.TextAlign)

			// Draw the string
			g.DrawString(this.Text, this.Font, textBrush, x, y, NewFormat);

			// Reset the transform or else we get some weird effects
			g.Transform = RotationMatrix;

		} // End Sub DrawVerticalText


		/// <summary>
		/// This method draws horizontal text
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		private void DrawHorizontalText(System.Windows.Forms.PaintEventArgs e)
		{
			// What is the label text
			String DisplayText = this.Text;

			// Create some graphics objects, string format objects 
			Graphics g = e.Graphics;
			StringFormat sf = new StringFormat();

			// Create some text formatting objects
			sf.Alignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.None;	

			// Create a new brush
			Brush textBrush = new SolidBrush(this.ForeColor);

			// Rotate the text if desired
			Matrix RotationMatrix = g.Transform;
			if(m_FlipText)
			{
				// Same flip as in the vertical case: (x, y) maps to (Width - x, Height - y), so
				// the alignment offsets below are mirrored on screen.
				g.RotateTransform(180);
				g.TranslateTransform(-this.ClientRectangle.Width, -this.ClientRectangle.Height);
			}

			// Create a new string format object
			StringFormat NewFormat = StringFormat.GenericDefault;

			// Define some vars
			float x = 0;
			float y = 0;

			// Measure the string
			SizeF sSize = e.Graphics.MeasureString(this.Text, 
				this.Font, this.ClientRectangle.Width, NewFormat);

			int vertCenter = (this.ClientRectangle.Bottom - this.ClientRectangle.Top)/2;
			int horzCenter = (this.ClientRectangle.Right - this.ClientRectangle.Left)/2;

			// Check the alignment
			switch (this.TextAlign)
			{
				case System.Drawing.ContentAlignment.BottomCenter:
					y = this.ClientRectangle.Height - sSize.Height;
					x = sSize.Width/2;
					x = horzCenter - x;
					y -= 4;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					y = this.ClientRectangle.Height - sSize.Height;
					x = 0;  // System.Drawing.StringAlignment.Near, what ever that is
					y -= 4;
					x += 2;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					y = this.ClientRectangle.Height - sSize.Height;
					x = this.ClientRectangle.Width - (sSize.Width);
					y -= 4;
					x -= 2;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					y = sSize.Height/2;
					y = vertCenter - y;
					x = sSize.Width/2;
					x = horzCenter - x;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					y = sSize.Height/2;
					y= vertCenter - y;
					x = 0;
					x += 2;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					y = sSize.Height/2;
					y = vertCenter - y;
					x = this.ClientRectangle.Width - (sSize.Width);
					x -= 2;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					y = 0;
					x = sSize.Width/2;
					x = horzCenter - x;
					y += 2;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					y = 0;
					x = 0;
					y += 2;
					x += 2;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					y = 0;
					x = this.ClientRectangle.Width - (sSize.Width);
					y += 2;
					x -= 2;
					break;
			} // End switch(this.TextAlign)

			// Draw the string
			g.DrawString(this.Text, this.Font, textBrush, x, y, NewFormat);

			// Reset the transform or else we get some weird effects
			g.Transform = RotationMatrix;

		} // End Sub DrawHorizontalText

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
		}
		#endregion

	} // End Class
} // End Namespace
