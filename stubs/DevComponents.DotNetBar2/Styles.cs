// Stand-in for DevComponents DotNetBar: style property bags. They only describe the look; the
// controls read a few of them (back colours, borders, background image) when painting.
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>Style of a control's background, border and text.</summary>
    public class ElementStyle
    {
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public int BackColorGradientAngle { get; set; }
        public Image BackgroundImage { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public Color BorderTopColor { get; set; } = Color.Empty;
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
    }

    /// <summary>A colour given directly or by a part of the colour scheme.</summary>
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Style of a panel.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public int GradientAngle { get; set; }
    }

    /// <summary>One stop of a tab's background gradient.</summary>
    public class BackgroundColorBlend
    {
        public BackgroundColorBlend(Color color, float position)
        {
            Color = color;
            Position = position;
        }

        public Color Color { get; set; }
        public float Position { get; set; }
    }

    public class BackgroundColorBlendCollection : List<BackgroundColorBlend>
    {
    }

    /// <summary>Colours of a TabControl.</summary>
    public class TabColorScheme
    {
        public Color TabBackground { get; set; } = Color.Empty;
        public Color TabBackground2 { get; set; } = Color.Empty;
        public Color TabItemBackground { get; set; } = Color.Empty;
        public Color TabPanelBackground { get; set; } = Color.Empty;
        public Color TabPanelBackground2 { get; set; } = Color.Empty;
        /// <summary>
        /// TabControl's painting here reads only TabBackground from this scheme. The blend stops
        /// and the other colours are stored but never drawn, whereas the library's TabControl
        /// paints its tabs and panels with them.
        /// </summary>
        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
    }
}
