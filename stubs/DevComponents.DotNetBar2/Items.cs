// Stand-in for DevComponents DotNetBar: menu items and the item panel that shows them. Top-level
// items are drawn down the panel; an expanded item pops its sub-items up as a context menu,
// built when it opens, so sub-items may change at run time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Items of a panel or the sub-items of an item.</summary>
    public class SubItemsCollection : IEnumerable
    {
        private readonly List<BaseItem> _items = new List<BaseItem>();
        private readonly BaseItem _ownerItem;
        private readonly Control _ownerControl;

        internal SubItemsCollection(BaseItem ownerItem, Control ownerControl)
        {
            _ownerItem = ownerItem;
            _ownerControl = ownerControl;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public BaseItem this[int index]
        {
            get { return _items[index]; }
        }

        public int Add(BaseItem item)
        {
            _items.Add(item);
            item.Parent = _ownerItem;
            item.ContainerControl = _ownerControl;
            Changed();
            return _items.Count - 1;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items) Add(item);
        }

        internal void Remove(BaseItem item)
        {
            if (_items.Remove(item))
            {
                item.Parent = null;
                item.ContainerControl = null;
                Changed();
            }
        }

        public void Clear()
        {
            foreach (BaseItem item in _items)
            {
                item.Parent = null;
                item.ContainerControl = null;
            }
            _items.Clear();
            Changed();
        }

        internal bool Contains(BaseItem item)
        {
            return _items.Contains(item);
        }

        internal int IndexOf(BaseItem item)
        {
            return _items.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        private void Changed()
        {
            if (_ownerItem != null) _ownerItem.Refresh();
            else if (_ownerControl is TabStripControl) ((TabStripControl)_ownerControl).UpdatePanels();
            else if (_ownerControl != null) _ownerControl.Invalidate();
        }
    }

    /// <summary>Base of all items.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseItem : Component
    {
        private string _text = "";
        private bool _enabled = true;
        private bool _visible = true;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this, null);
        }

        public event EventHandler Click;
        public event EventHandler MouseHover;

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; }

        /// <summary>The item whose SubItems hold this item.</summary>
        internal BaseItem Parent { get; set; }

        /// <summary>The control that shows this item, when it is a top-level item.</summary>
        internal Control ContainerControl { get; set; }

        /// <summary>The raw text, markup included.</summary>
        public virtual string Text
        {
            get { return _text; }
            set { _text = value ?? ""; Refresh(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; Refresh(); }
        }

        public virtual bool Visible
        {
            get { return _visible; }
            set { _visible = value; Refresh(); }
        }

        /// <summary>Repaints the control that shows the item.</summary>
        public virtual void Refresh()
        {
            Control c = ContainerControl;
            for (BaseItem p = Parent; c == null && p != null; p = p.Parent) c = p.ContainerControl;
            if (c != null) c.Invalidate();
        }

        /// <summary>Raises Click as a user click would.</summary>
        public virtual void RaiseClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        internal void RaiseMouseHover()
        {
            MouseHover?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PopupOpenEventArgs : EventArgs
    {
    }

    public class DotNetBarManager
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
    }

    /// <summary>A button or menu item; with sub-items it opens them as a popup menu.</summary>
    public class ButtonItem : BaseItem
    {
        private bool _checked;
        private ContextMenuStrip _popup;
        private ToolStripMenuItem _menuItem;

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        public bool AutoExpandOnClick { get; set; }
        /// <summary>
        /// Stored but never read here. The popup still closes when an entry is clicked because a
        /// ContextMenuStrip does that by itself, so setting this to false does not keep it open as
        /// it would in DotNetBar.
        /// </summary>
        public bool AutoCollapseOnClick { get; set; } = true;
        public string OptionGroup { get; set; } = "";
        public eButtonStyle ButtonStyle { get; set; }

        /// <summary>Checking an item of an option group unchecks the others of its collection.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && !string.IsNullOrEmpty(OptionGroup))
                {
                    IEnumerable siblings = Parent != null ? Parent.SubItems : (ContainerControl as ItemPanel)?.Items;
                    if (siblings != null)
                    {
                        foreach (BaseItem item in siblings)
                        {
                            ButtonItem other = item as ButtonItem;
                            if (other != null && other != this && other.OptionGroup == OptionGroup) other.Checked = false;
                        }
                    }
                }
                if (_menuItem != null) _menuItem.Checked = value;
                Refresh();
            }
        }

        /// <summary>True while the sub-items are shown.</summary>
        public bool Expanded
        {
            get { return _popup != null || (_menuItem != null && _menuItem.DropDown.Visible); }
            set
            {
                if (value == Expanded) return;
                if (!value)
                {
                    if (_popup != null) _popup.Close();
                    else if (_menuItem != null) _menuItem.HideDropDown();
                    return;
                }
                if (SubItems.Count == 0) return;
                ButtonItem parent = Parent as ButtonItem;
                if (parent != null)
                {
                    parent.Expanded = true;
                    if (_menuItem != null && _menuItem.Owner != null && _menuItem.Owner.Visible) _menuItem.ShowDropDown();
                    return;
                }
                ItemPanel panel = ContainerControl as ItemPanel;
                if (panel == null || !panel.Visible || !panel.IsHandleCreated) return;
                ShowPopup(panel, panel.GetItemBounds(this));
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (AutoExpandOnClick && SubItems.Count > 0 && !Expanded) Expanded = true;
        }

        /// <summary>
        /// Sub-items open in a plain WinForms ContextMenuStrip at the item's top right corner
        /// rather than in a DotNetBar popup, so the library's colour schemes and item renderers do
        /// not apply to them.
        /// </summary>
        private void ShowPopup(Control owner, Rectangle itemBounds)
        {
            PopupOpen?.Invoke(this, new PopupOpenEventArgs());
            ContextMenuStrip popup = new ContextMenuStrip();
            FillMenu(popup.Items, SubItems);
            popup.Closed += (s, e) =>
            {
                if (_popup == popup) _popup = null;
                owner.Invalidate();
            };
            _popup = popup;
            popup.Show(owner, new Point(itemBounds.Right, itemBounds.Top));
            owner.Invalidate();
        }

        private static void FillMenu(ToolStripItemCollection menu, SubItemsCollection items)
        {
            foreach (BaseItem item in items)
            {
                if (!item.Visible) continue;
                // Menu entries get the text with its tags stripped and line breaks turned into
                // spaces, plus at most the first font colour, whereas DotNetBar draws the full
                // markup in menu items.
                ToolStripMenuItem mi = new ToolStripMenuItem(Markup.Strip(item.Text).Replace("\n", " "));
                mi.ForeColor = Markup.FirstColor(item.Text, SystemColors.MenuText);
                mi.Enabled = item.Enabled;
                BaseItem current = item;
                ButtonItem button = item as ButtonItem;
                if (button != null)
                {
                    button._menuItem = mi;
                    mi.Checked = button.Checked;
                    if (button.SubItems.Count > 0)
                    {
                        mi.DropDownItems.Add(new ToolStripMenuItem());
                        mi.DropDownOpening += (s, e) =>
                        {
                            mi.DropDownItems.Clear();
                            FillMenu(mi.DropDownItems, button.SubItems);
                            button.PopupOpen?.Invoke(button, new PopupOpenEventArgs());
                        };
                    }
                }
                mi.Click += (s, e) => current.RaiseClick();
                menu.Add(mi);
            }
        }
    }

    /// <summary>An item that hosts a control.</summary>
    public class ControlContainerItem : BaseItem
    {
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
    }

    /// <summary>A panel that shows its items one below the other, like a menu.</summary>
    public class ItemPanel : Control
    {
        private BaseItem _hot;

        public ItemPanel()
        {
            Items = new SubItemsCollection(null, this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
        }

        public SubItemsCollection Items { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// Stored but never read: items are always stacked top to bottom here, while DotNetBar's
        /// ItemPanel also lays them out horizontally.
        /// </summary>
        public eOrientation LayoutOrientation { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public string LicenseKey { get; set; }
        public bool ReserveLeftSpace { get; set; }

        private int ItemHeight
        {
            get { return Math.Max(24, Font.Height + 10); }
        }

        internal Rectangle GetItemBounds(BaseItem item)
        {
            int y = 1 + BackgroundStyle.PaddingTop;
            int x = 1 + BackgroundStyle.PaddingLeft;
            int width = Width - x - 1 - BackgroundStyle.PaddingRight;
            foreach (BaseItem i in Items)
            {
                if (!i.Visible) continue;
                if (i == item) return new Rectangle(x, y, width, ItemHeight);
                y += ItemHeight;
            }
            return Rectangle.Empty;
        }

        private BaseItem ItemAt(Point p)
        {
            foreach (BaseItem i in Items)
            {
                if (i.Visible && GetItemBounds(i).Contains(p)) return i;
            }
            return null;
        }

        /// <summary>
        /// Checked, hot and expanded items get fixed orange fills here rather than colours from the
        /// DotNetBar renderer and its colour scheme.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color back = BackgroundStyle.BackColor.IsEmpty ? BackColor : BackgroundStyle.BackColor;
            using (Brush b = new SolidBrush(back))
            {
                g.FillRectangle(b, ClientRectangle);
            }
            if (BackgroundStyle.BorderLeft != eStyleBorderType.None || !BackgroundStyle.BorderColor.IsEmpty)
            {
                Color bc = BackgroundStyle.BorderColor.IsEmpty ? SystemColors.ControlDark : BackgroundStyle.BorderColor;
                ControlPaint.DrawBorder(g, ClientRectangle, bc, ButtonBorderStyle.Solid);
            }
            foreach (BaseItem item in Items)
            {
                if (!item.Visible) continue;
                Rectangle r = GetItemBounds(item);
                ButtonItem button = item as ButtonItem;
                bool isChecked = button != null && button.Checked;
                bool expanded = button != null && button.Expanded;
                if (isChecked || expanded || item == _hot)
                {
                    Color fill = expanded || (isChecked && item == _hot) ? Color.FromArgb(255, 189, 105)
                        : isChecked ? Color.FromArgb(255, 213, 140) : Color.FromArgb(255, 231, 162);
                    using (Brush b = new SolidBrush(fill))
                    {
                        g.FillRectangle(b, r);
                    }
                    ControlPaint.DrawBorder(g, r, Color.FromArgb(194, 118, 43), ButtonBorderStyle.Solid);
                }
                Rectangle text = new Rectangle(r.Left + 8, r.Top, r.Width - 24, r.Height);
                Markup.Draw(g, item.Text, Font, item.Enabled ? ForeColor : SystemColors.GrayText, text, false, StringAlignment.Near, StringAlignment.Center);
                if (item.SubItems.Count > 0)
                {
                    int cx = r.Right - 10, cy = r.Top + r.Height / 2;
                    g.FillPolygon(Brushes.Black, new[] { new Point(cx - 3, cy - 4), new Point(cx + 1, cy), new Point(cx - 3, cy + 4) });
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BaseItem item = ItemAt(e.Location);
            if (item == _hot) return;
            _hot = item;
            Invalidate();
            if (item != null && item.Enabled) item.RaiseMouseHover();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = null;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            BaseItem item = ItemAt(e.Location);
            if (item != null && item.Enabled) item.RaiseClick();
        }
    }
}
