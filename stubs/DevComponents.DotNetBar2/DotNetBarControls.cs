// Stand-in for DevComponents DotNetBar: the DevComponents.DotNetBar.Controls types on plain
// System.Windows.Forms (text box with watermark, check box that can act as a radio button,
// combo box, list view, group panel, picture and a spinning progress circle).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A text box that shows WatermarkText while it is empty and has no focus.</summary>
    public class TextBoxX : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private string _watermarkText = "";

        /// <summary>
        /// Border and DisabledBackColor are only stored here, so the box keeps the standard Windows
        /// border and disabled colour. DotNetBar's TextBoxX paints both from these properties.
        /// </summary>
        public ElementStyle Border { get; } = new ElementStyle();
        public bool WatermarkEnabled { get; set; } = true;
        public Color DisabledBackColor { get; set; }

        public string WatermarkText
        {
            get { return _watermarkText; }
            set { _watermarkText = value ?? ""; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && WatermarkEnabled && _watermarkText.Length > 0 && TextLength == 0 && !Focused)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, _watermarkText, Font, new Rectangle(1, 1, ClientSize.Width - 2, ClientSize.Height - 2), SystemColors.GrayText,
                        TextFormatFlags.NoPrefix | TextFormatFlags.Left | (Multiline ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter));
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    /// <summary>A check box; with CheckBoxStyle RadioButton it acts as a radio button among its parent's controls.</summary>
    public class CheckBoxX : CheckBox
    {
        private eCheckBoxStyle _checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; } = true;
        public bool AntiAlias { get; set; }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// The checked and unchecked values are fixed constants in this stub. DotNetBar's CheckBoxX
        /// exposes them as settable properties, with "Y" and "N" as their defaults.
        /// </summary>
        private const string CheckValueChecked = "Y";
        private const string CheckValueUnchecked = "N";

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return _checkBoxStyle; }
            set
            {
                _checkBoxStyle = value;
                AutoCheck = value != eCheckBoxStyle.RadioButton;
                Invalidate();
            }
        }

        /// <summary>"Y" when checked, else "N".</summary>
        public object CheckValue
        {
            get { return Checked ? CheckValueChecked : CheckValueUnchecked; }
            set { Checked = Equals(value, CheckValueChecked); }
        }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (_checkBoxStyle == eCheckBoxStyle.RadioButton && !Checked) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && _checkBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    CheckBoxX other = c as CheckBoxX;
                    if (other != null && other != this && other._checkBoxStyle == eCheckBoxStyle.RadioButton) other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_checkBoxStyle != eCheckBoxStyle.RadioButton) return;
            // Draws a round mark over the square box so that the choice reads as a radio button.
            int size = 13;
            Rectangle box = new Rectangle(0, (Height - size) / 2, size, size);
            // The round mark is drawn only for a box on the middle left. With any other
            // CheckAlign, a radio-style CheckBoxX still shows the square check box here, while
            // DotNetBar draws a radio button for every alignment.
            if (CheckAlign != ContentAlignment.MiddleLeft) return;
            Color back = BackColor == Color.Transparent && Parent != null ? Parent.BackColor : BackColor;
            using (Brush b = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(b, new Rectangle(box.Left, box.Top, size + 1, size + 1));
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(Enabled ? Brushes.White : SystemBrushes.Control, box);
            e.Graphics.DrawEllipse(SystemPens.ControlDarkDark, box);
            if (Checked)
            {
                e.Graphics.FillEllipse(Enabled ? Brushes.Black : SystemBrushes.GrayText, new Rectangle(box.Left + 4, box.Top + 4, size - 8, size - 8));
            }
        }
    }

    /// <summary>A combo box; it draws its items's text also when the designer set an owner-draw mode.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Color color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, color,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A list view.</summary>
    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
    }

    /// <summary>A panel with a caption; the caption sits above the area its controls are placed in.</summary>
    public class GroupPanel : PanelEx
    {
        private readonly ContentPanel _content;

        public GroupPanel()
        {
            _content = new ContentPanel { Dock = DockStyle.Fill };
            Controls.Add(_content);
        }

        public new ElementStyle Style { get; } = new ElementStyle();
        /// <summary>
        /// StyleMouseDown and StyleMouseOver are never used, so the panel does not change its look
        /// on hover or press. Of Style, only BackColor is read, and the caption colours are fixed
        /// rather than taken from the style as DotNetBar does.
        /// </summary>
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        protected override Color StyleBackColor
        {
            get { return Style.BackColor; }
        }

        private int CaptionHeight
        {
            get { return Font.Height + 6; }
        }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(1, CaptionHeight, Math.Max(0, Width - 2), Math.Max(0, Height - CaptionHeight - 1)); }
        }

        protected override ControlCollection CreateControlsInstance()
        {
            return new RedirectingCollection(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush b = new LinearGradientBrush(caption, Color.FromArgb(227, 239, 255), Color.FromArgb(196, 221, 255), 90f))
            {
                e.Graphics.FillRectangle(b, caption);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 8, CaptionHeight), Color.FromArgb(21, 66, 139),
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(101, 147, 207), ButtonBorderStyle.Solid);
        }

        private class ContentPanel : Panel
        {
            public ContentPanel()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
        }

        /// <summary>Puts the controls added to the group panel into its content area.</summary>
        private class RedirectingCollection : ControlCollection
        {
            private readonly GroupPanel _owner;

            public RedirectingCollection(GroupPanel owner) : base(owner)
            {
                _owner = owner;
            }

            public override void Add(Control value)
            {
                if (_owner._content == null || value is ContentPanel) base.Add(value);
                else _owner._content.Controls.Add(value);
            }

            public override void AddRange(Control[] controls)
            {
                foreach (Control c in controls) Add(c);
            }

            public override void Remove(Control value)
            {
                if (value != null && value.Parent == _owner._content) _owner._content.Controls.Remove(value);
                else base.Remove(value);
            }
        }
    }

    /// <summary>A picture box.</summary>
    public class ReflectionImage : PictureBox
    {
        /// <summary>
        /// This draws the picture only, with no reflection under it, unlike DotNetBar's
        /// ReflectionImage. BackgroundStyle is not used.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>A circle of spokes that turns while IsRunning is true.</summary>
    public class CircularProgress : Control
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private int _step;

        public CircularProgress()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            _timer.Tick += (s, e) =>
            {
                _step = (_step + 1) % 12;
                Invalidate();
            };
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        public bool IsRunning
        {
            get { return _timer.Enabled; }
            set
            {
                _timer.Enabled = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRunning) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float cx = Width / 2f, cy = Height / 2f, outer = Math.Min(Width, Height) / 2f - 2, inner = outer / 2f;
            for (int i = 0; i < 12; i++)
            {
                double angle = i * Math.PI / 6;
                int alpha = 40 + 215 * ((i - _step + 12) % 12) / 11;
                // The spoke colour is fixed here and Style and BackgroundStyle are ignored,
                // whereas DotNetBar's CircularProgress takes its colour from its ProgressColor
                // property.
                using (Pen p = new Pen(Color.FromArgb(alpha, 40, 90, 160), Math.Max(2f, outer / 5f)))
                {
                    p.StartCap = p.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(p, cx + (float)(Math.Cos(angle) * inner), cy + (float)(Math.Sin(angle) * inner),
                        cx + (float)(Math.Cos(angle) * outer), cy + (float)(Math.Sin(angle) * outer));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
