// Stand-in for DevComponents DotNetBar: TabControl and SuperTabControl. The tab strip shows the
// tabs in Tabs order; only the selected tab's attached panel is shown. A SuperTabControl tab can
// be closed: TabItemClose is raised and, unless cancelled, the tab and its panel are removed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A tab of a TabControl.</summary>
    public class TabItem : BaseItem
    {
        private Control _attachedControl;

        public TabItem(IContainer container)
        {
            container?.Add(this);
        }

        public Control AttachedControl
        {
            get { return _attachedControl; }
            set { _attachedControl = value; Refresh(); (ContainerControl as TabStripControl)?.UpdatePanels(); }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; (ContainerControl as TabStripControl)?.UpdatePanels(); }
        }
    }

    /// <summary>The panel a TabItem shows.</summary>
    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
    }

    /// <summary>Shared tab strip logic of TabControl and SuperTabControl.</summary>
    [ToolboxItem(false)]
    public abstract class TabStripControl : Control, ISupportInitialize
    {
        private int _selectedTabIndex = -1;
        private bool _initializing;
        private readonly List<KeyValuePair<BaseItem, Rectangle>> _tabBounds = new List<KeyValuePair<BaseItem, Rectangle>>();

        protected TabStripControl()
        {
            TabsInternal = new SubItemsCollection(null, this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        internal SubItemsCollection TabsInternal { get; }
        public Font SelectedTabFont { get; set; }

        protected virtual bool Vertical
        {
            get { return false; }
        }

        protected virtual bool CloseButtons
        {
            get { return false; }
        }

        protected int StripSize
        {
            get { return Vertical ? 100 : Math.Max(24, Font.Height + 10); }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex < TabsInternal.Count ? _selectedTabIndex : -1; }
            set
            {
                if (value == _selectedTabIndex) return;
                _selectedTabIndex = value;
                UpdatePanels();
            }
        }

        internal BaseItem SelectedItem
        {
            get { int i = SelectedTabIndex; return i >= 0 ? TabsInternal[i] : null; }
            set { SelectedTabIndex = TabsInternal.IndexOf(value); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                int s = StripSize;
                return Vertical ? new Rectangle(s + 1, 0, Math.Max(0, Width - s - 1), Height) : new Rectangle(0, s, Width, Math.Max(0, Height - s));
            }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            UpdatePanels();
        }

        protected static Control Attached(BaseItem item)
        {
            return (item as TabItem)?.AttachedControl ?? (item as SuperTabItem)?.AttachedControl;
        }

        /// <summary>Selects a visible tab and shows only its panel.</summary>
        internal void UpdatePanels()
        {
            if (_initializing) return;
            int index = SelectedTabIndex;
            if (index < 0 || !TabsInternal[index].Visible)
            {
                index = -1;
                for (int i = 0; i < TabsInternal.Count && index < 0; i++)
                {
                    if (TabsInternal[i].Visible) index = i;
                }
                if (TabsInternal.Count > 0) _selectedTabIndex = index;
            }
            Control selected = index >= 0 ? Attached(TabsInternal[index]) : null;
            foreach (BaseItem item in TabsInternal)
            {
                Control c = Attached(item);
                if (c == null) continue;
                if (c.Parent != this) Controls.Add(c);
                c.Visible = c == selected;
            }
            if (selected != null) selected.BringToFront();
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdatePanels();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int s = StripSize;
            Rectangle strip = Vertical ? new Rectangle(0, 0, s, Height) : new Rectangle(0, 0, Width, s);
            using (Brush b = new SolidBrush(StripColor))
            {
                g.FillRectangle(b, strip);
            }
            _tabBounds.Clear();
            int pos = Vertical ? 2 : 2;
            for (int i = 0; i < TabsInternal.Count; i++)
            {
                BaseItem item = TabsInternal[i];
                if (!item.Visible) continue;
                bool selected = i == SelectedTabIndex;
                Font f = selected && SelectedTabFont != null ? SelectedTabFont : TabFontOrDefault;
                string text = Markup.Strip(item.Text);
                Size size = TextRenderer.MeasureText(g, text, f);
                Rectangle r = Vertical
                    ? new Rectangle(2, pos, s - 4, Math.Max(26, f.Height + 10))
                    : new Rectangle(pos, 2, size.Width + 16 + (CloseButtons ? 16 : 0), s - 2);
                pos += (Vertical ? r.Height : r.Width) + 1;
                _tabBounds.Add(new KeyValuePair<BaseItem, Rectangle>(item, r));
                using (Brush b = new SolidBrush(selected ? Color.White : Color.FromArgb(221, 234, 250)))
                {
                    g.FillRectangle(b, r);
                }
                ControlPaint.DrawBorder(g, r, Color.FromArgb(146, 165, 199), ButtonBorderStyle.Solid);
                Rectangle tr = new Rectangle(r.Left + 6, r.Top, r.Width - 12 - (CloseButtons ? 14 : 0), r.Height);
                TextRenderer.DrawText(g, text, f, tr, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis
                    | (Vertical ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter));
                if (CloseButtons)
                {
                    Rectangle cb = CloseBounds(r);
                    g.DrawLine(SystemPens.ControlDarkDark, cb.Left + 2, cb.Top + 2, cb.Right - 2, cb.Bottom - 2);
                    g.DrawLine(SystemPens.ControlDarkDark, cb.Right - 2, cb.Top + 2, cb.Left + 2, cb.Bottom - 2);
                }
            }
        }

        protected virtual Color StripColor
        {
            get { return BackColor == Color.Transparent ? SystemColors.Control : BackColor; }
        }

        protected virtual Font TabFontOrDefault
        {
            get { return Font; }
        }

        private static Rectangle CloseBounds(Rectangle tab)
        {
            return new Rectangle(tab.Right - 16, tab.Top + (tab.Height - 10) / 2, 10, 10);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            foreach (KeyValuePair<BaseItem, Rectangle> tab in _tabBounds)
            {
                if (!tab.Value.Contains(e.Location)) continue;
                if (CloseButtons && CloseBounds(tab.Value).Contains(e.Location)) OnCloseClick(tab.Key);
                else SelectedItem = tab.Key;
                return;
            }
        }

        protected virtual void OnCloseClick(BaseItem tab)
        {
        }
    }

    /// <summary>A tab control whose tabs are TabItems with attached TabControlPanels.</summary>
    public class TabControl : TabStripControl
    {
        public SubItemsCollection Tabs
        {
            get { return TabsInternal; }
        }

        /// <summary>
        /// This is stored only. The stub has no tab dragging, so tabs never move, while the library
        /// lets the user drag tabs to reorder them when this is set.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        /// <summary>
        /// OnPaint ignores Style and TabLayoutType and draws every tab as the same flat box. In the
        /// library they change how tabs are drawn and laid out.
        /// </summary>
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();

        protected override Color StripColor
        {
            get { return ColorScheme.TabBackground.IsEmpty || ColorScheme.TabBackground == Color.Transparent ? base.StripColor : ColorScheme.TabBackground; }
        }
    }

    /// <summary>A tab of a SuperTabControl.</summary>
    public class SuperTabItem : BaseItem
    {
        private Control _attachedControl;

        public bool GlobalItem { get; set; }

        public Control AttachedControl
        {
            get { return _attachedControl; }
            set { _attachedControl = value; (ContainerControl as TabStripControl)?.UpdatePanels(); }
        }
    }

    /// <summary>The panel a SuperTabItem shows.</summary>
    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
    }

    public class SuperTabStripTabItemCloseEventArgs : CancelEventArgs
    {
        public SuperTabStripTabItemCloseEventArgs(BaseItem tab)
        {
            Tab = tab;
        }

        public BaseItem Tab { get; }
    }

    /// <summary>The menu and close boxes of a SuperTabControl's strip.</summary>
    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }

    /// <summary>A tab control whose tabs may be closed.</summary>
    public class SuperTabControl : TabStripControl
    {
        public event EventHandler<SuperTabStripTabItemCloseEventArgs> TabItemClose;

        public SubItemsCollection Tabs
        {
            get { return TabsInternal; }
        }

        public SuperTabItem SelectedTab
        {
            get { return SelectedItem as SuperTabItem; }
            set { SelectedItem = value; }
        }

        public Font TabFont { get; set; }
        /// <summary>
        /// Only Left makes the strip vertical here. Top, Bottom and Right all draw the strip along
        /// the top, while the library places the strip on the named side.
        /// </summary>
        public eTabStripAlignment TabAlignment { get; set; }
        /// <summary>
        /// Painting here ignores TabStyle, unlike the library, where it picks the look of the tabs.
        /// </summary>
        public eSuperTabStyle TabStyle { get; set; }
        public bool CloseButtonOnTabsVisible { get; set; }
        /// <summary>
        /// This is stored only, as with CanReorderTabs: there is no dragging in this stub, so tabs
        /// keep their order.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        /// <summary>
        /// CloseBox and MenuBox are never drawn and cannot be clicked in this stub. The library
        /// shows them on the tab strip.
        /// </summary>
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();

        protected override bool Vertical
        {
            get { return TabAlignment == eTabStripAlignment.Left; }
        }

        protected override bool CloseButtons
        {
            get { return CloseButtonOnTabsVisible; }
        }

        protected override Font TabFontOrDefault
        {
            get { return TabFont ?? Font; }
        }

        /// <summary>Raises TabItemClose; unless cancelled removes the tab and its panel.</summary>
        public void CloseTab(SuperTabItem tab)
        {
            var e = new SuperTabStripTabItemCloseEventArgs(tab);
            TabItemClose?.Invoke(this, e);
            if (e.Cancel || !Tabs.Contains(tab)) return;
            int index = Tabs.IndexOf(tab);
            BaseItem selected = SelectedItem;
            Tabs.Remove(tab);
            Control panel = tab.AttachedControl;
            if (panel != null)
            {
                Controls.Remove(panel);
                panel.Dispose();
            }
            if (selected == tab) SelectedTabIndex = Math.Min(index, Tabs.Count - 1);
            else SelectedItem = selected;
            UpdatePanels();
        }

        protected override void OnCloseClick(BaseItem tab)
        {
            if (tab is SuperTabItem) CloseTab((SuperTabItem)tab);
        }
    }
}
