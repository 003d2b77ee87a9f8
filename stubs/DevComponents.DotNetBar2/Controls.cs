// Stand-in for DevComponents DotNetBar: form, label, button, message box and panels on plain
// System.Windows.Forms.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A form; glass is a look only.</summary>
    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; }
    }

    /// <summary>A label that draws its markup. Text keeps the raw string.</summary>
    public class LabelX : Label
    {
        private bool _wordWrap;
        private StringAlignment _textLineAlignment = StringAlignment.Center;
        private StringAlignment _textAlignment = StringAlignment.Near;

        public LabelX()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// BackgroundStyle, BorderSide, AntiAlias and Style are stored but never used in painting
        /// here. DotNetBar's LabelX draws its background style and borders on the chosen sides
        /// only.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eBorderType BorderType { get; set; }
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public bool AntiAlias { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }

        public bool WordWrap
        {
            get { return _wordWrap; }
            set { _wordWrap = value; Invalidate(); }
        }

        public StringAlignment TextLineAlignment
        {
            get { return _textLineAlignment; }
            set { _textLineAlignment = value; Invalidate(); }
        }

        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; Invalidate(); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Size s = Markup.Measure(g, Text, Font, proposedSize.Width > 1 ? proposedSize.Width : int.MaxValue, _wordWrap && proposedSize.Width > 1);
                return new Size(s.Width + PaddingLeft + PaddingRight + 2, s.Height + PaddingTop + PaddingBottom + 2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(PaddingLeft, PaddingTop, Width - PaddingLeft - PaddingRight, Height - PaddingTop - PaddingBottom);
            Markup.Draw(e.Graphics, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, r, _wordWrap, _textAlignment, _textLineAlignment, UseMnemonic);
            if (BorderType != eBorderType.None)
            {
                Border3DStyle style = BorderType == eBorderType.Sunken ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner;
                if (BorderType == eBorderType.SingleLine) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                else ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, style);
            }
        }
    }

    /// <summary>A push button.</summary>
    public class ButtonX : Button
    {
        /// <summary>
        /// AntiAlias, ColorTable, FocusOnLeftMouseButtonDown and Style are only stored, so this
        /// draws as a plain Windows button. DotNetBar's ButtonX paints itself in the chosen colour
        /// table and style.
        /// </summary>
        public bool AntiAlias { get; set; }
        public eButtonColor ColorTable { get; set; }
        public bool FocusOnLeftMouseButtonDown { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>Message box; shows the standard one.</summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>A panel that paints its Style's back colours and border.</summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        private bool _backColorSet;

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>Unless set, the style's back colour, so that child controls take it on.</summary>
        public override Color BackColor
        {
            get { return _backColorSet || StyleBackColor.IsEmpty ? base.BackColor : StyleBackColor; }
            set { _backColorSet = true; base.BackColor = value; }
        }

        protected virtual Color StyleBackColor
        {
            get { return Style.BackColor1.Color; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaintStyle(e.Graphics, ClientRectangle, Style);
        }

        internal static void PaintStyle(Graphics g, Rectangle r, ItemStyle style)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            Color c1 = style.BackColor1.Color, c2 = style.BackColor2.Color;
            if (!c1.IsEmpty)
            {
                using (Brush b = c2.IsEmpty || c2 == c1 ? (Brush)new SolidBrush(c1) : new LinearGradientBrush(r, c1, c2, style.GradientAngle))
                {
                    g.FillRectangle(b, r);
                }
            }
            if (style.Border == eBorderType.None) return;
            Color bc = style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : style.BorderColor.Color;
            using (Pen p = new Pen(bc))
            {
                if ((style.BorderSide & eBorderSide.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
                if ((style.BorderSide & eBorderSide.Right) != 0) g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if ((style.BorderSide & eBorderSide.Top) != 0) g.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
                if ((style.BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }
    }

    /// <summary>A panel with a title strip; its children sit below the strip.</summary>
    public class ExpandablePanel : PanelEx
    {
        private string _titleText = "";
        private const int TitleHeight = 26;

        public ItemStyle TitleStyle { get; } = new ItemStyle();
        /// <summary>
        /// Here no expand button is drawn and the panel never collapses, whatever
        /// ExpandButtonVisible holds, unlike DotNetBar's ExpandablePanel. The title colours are
        /// also fixed rather than taken from TitleStyle, of which only Alignment is used.
        /// </summary>
        public bool ExpandButtonVisible { get; set; } = true;

        public string TitleText
        {
            get { return _titleText; }
            set { _titleText = value ?? ""; Invalidate(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                return new Rectangle(r.Left, r.Top + TitleHeight, r.Width, System.Math.Max(0, r.Height - TitleHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle title = new Rectangle(0, 0, Width, TitleHeight);
            using (Brush b = new LinearGradientBrush(title, Color.FromArgb(227, 239, 255), Color.FromArgb(175, 210, 255), 90f))
            {
                e.Graphics.FillRectangle(b, title);
            }
            ControlPaint.DrawBorder(e.Graphics, title, Color.FromArgb(101, 147, 207), ButtonBorderStyle.Solid);
            using (Font f = new Font(Font, FontStyle.Bold))
            {
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix
                    | (TitleStyle.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, Markup.Strip(_titleText), f, title, Color.FromArgb(21, 66, 139), flags);
            }
        }
    }
}
