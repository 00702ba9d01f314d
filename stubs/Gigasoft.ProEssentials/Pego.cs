// Stand-in for the Gigasoft ProEssentials chart renderer (Pego). A plain control that holds the
// chart's settings and data as callers set them and draws only its titles; no chart is rendered.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials.Enums
{
    /// <summary>
    /// These enums list few members. The real library's enums have many more, such as Line and Area
    /// among the plotting methods.
    /// </summary>
    public enum AllowZooming { HorzAndVert }
    public enum DataPrecision { NoDecimals, OneDecimal, TwoDecimals }
    public enum FontSize { Medium, Small }
    public enum GraphPlottingMethod { Bar, VerticalBar }
    public enum GraphPlusTable { Both }
    public enum GridLineControl { Both }
    public enum GridStyle { Dot }
    public enum LegendStyle { OneLine }
    public enum LineType { MediumSolid }
    public enum PointType { Dot, DotSolid, Square, SquareSolid, UpTriangle, UpTriangleSolid, DownTriangle, DownTriangleSolid }
    public enum QuickStyle { MediumNoBorder }
    public enum RenderEngine { GdiPlus }
    public enum TextShadows { NoShadows, Drop }
    public enum ZoomStyle { Rectangular, XFixed }
}

namespace Gigasoft.ProEssentials
{
    /// <summary>A value list indexed from 0 that grows as values are set.</summary>
    public class PeList<T>
    {
        private readonly Dictionary<int, T> _Values = new Dictionary<int, T>();
        public T this[int index]
        {
            get { T value; _Values.TryGetValue(index, out value); return value; }
            set { _Values[index] = value; }
        }
    }

    public class PeGrid2D
    {
        private readonly Dictionary<long, float> _Values = new Dictionary<long, float>();
        public float this[int subset, int point]
        {
            get { float value; _Values.TryGetValue(((long)subset << 32) | (uint)point, out value); return value; }
            set { _Values[((long)subset << 32) | (uint)point] = value; }
        }
    }

    public class PeConfigure
    {
        public bool PrepareImages { get; set; }
        public bool AntiAliasGraphics { get; set; }
        public bool AntiAliasText { get; set; }
        public RenderEngine RenderEngine { get; set; }
        public TextShadows TextShadows { get; set; }
    }

    public class PeData
    {
        public PeData() { Y = new PeGrid2D(); }
        public int Subsets { get; set; }
        public int Points { get; set; }
        public PeGrid2D Y { get; private set; }
        public DataPrecision Precision { get; set; }
    }

    public class PeUserInterfaceAllow
    {
        public bool FocalRect { get; set; }
        public AllowZooming Zooming { get; set; }
        public ZoomStyle ZoomStyle { get; set; }
    }

    public class PeUserInterface
    {
        public PeUserInterface() { Allow = new PeUserInterfaceAllow(); }
        public PeUserInterfaceAllow Allow { get; private set; }
    }

    public class PePlotAllow
    {
        public bool Ribbon { get; set; }
        public bool StackedData { get; set; }
    }

    public class PePlotOption
    {
        public int GradientBars { get; set; }
        public bool LineShadows { get; set; }
    }

    public class PePlot
    {
        public PePlot() { Allow = new PePlotAllow(); Option = new PePlotOption(); }
        public GraphPlottingMethod Method { get; set; }
        public bool MarkDataPoints { get; set; }
        public PePlotAllow Allow { get; private set; }
        public PePlotOption Option { get; private set; }
    }

    public class PeGrid
    {
        public GridLineControl LineControl { get; set; }
        public GridStyle Style { get; set; }
    }

    public class PeString
    {
        public PeString() { SubsetLabels = new PeList<string>(); PointLabels = new PeList<string>(); }
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
        public PeList<string> SubsetLabels { get; private set; }
        public PeList<string> PointLabels { get; private set; }
    }

    public class PeColor
    {
        public PeColor() { SubsetColors = new PeList<Color>(); }
        public PeList<Color> SubsetColors { get; private set; }
        public bool BitmapGradientMode { get; set; }
        public QuickStyle QuickStyle { get; set; }
    }

    public class PeLegend
    {
        public PeLegend() { SubsetLineTypes = new PeList<LineType>(); SubsetPointTypes = new PeList<PointType>(); }
        public PeList<LineType> SubsetLineTypes { get; private set; }
        public PeList<PointType> SubsetPointTypes { get; private set; }
        public bool SimpleLine { get; set; }
        public bool SimplePoint { get; set; }
        public LegendStyle Style { get; set; }
    }

    public class PeFontStyle
    {
        public bool Bold { get; set; }
    }

    public class PeFont
    {
        public PeFont() { MainTitle = new PeFontStyle(); SubTitle = new PeFontStyle(); Label = new PeFontStyle(); }
        public bool Fixed { get; set; }
        public FontSize FontSize { get; set; }
        public PeFontStyle MainTitle { get; private set; }
        public PeFontStyle SubTitle { get; private set; }
        public PeFontStyle Label { get; private set; }
    }

    public class PeTable
    {
        public GraphPlusTable Show { get; set; }
    }

    public class PeSpecial
    {
        public int DpiX { get; set; }
        public int DpiY { get; set; }
    }

    public class Pego : Control
    {
        public PeConfigure PeConfigure { get; } = new PeConfigure();
        public PeData PeData { get; } = new PeData();
        public PeUserInterface PeUserInterface { get; } = new PeUserInterface();
        public PePlot PePlot { get; } = new PePlot();
        public PeGrid PeGrid { get; } = new PeGrid();
        public PeString PeString { get; } = new PeString();
        public PeColor PeColor { get; } = new PeColor();
        public PeLegend PeLegend { get; } = new PeLegend();
        public PeFont PeFont { get; } = new PeFont();
        public PeTable PeTable { get; } = new PeTable();
        public PeSpecial PeSpecial { get; } = new PeSpecial();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, PeString.MainTitle + "\n" + PeString.SubTitle, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.Top);
        }
    }
}
