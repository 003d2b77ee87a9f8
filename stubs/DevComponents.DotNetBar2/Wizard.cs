// Stand-in for DevComponents DotNetBar: a wizard with pages and Back/Next/Finish/Cancel buttons.
// Next and Back raise WizardPageChanging, whose handler may change the new page or cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class WizardCancelPageChangeEventArgs : CancelEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage newPage, WizardPage oldPage, eWizardPageChangeSource pageChangeSource)
        {
            NewPage = newPage;
            OldPage = oldPage;
            PageChangeSource = pageChangeSource;
        }

        public WizardPage NewPage { get; set; }
        public WizardPage OldPage { get; }
        public eWizardPageChangeSource PageChangeSource { get; }
    }

    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

    /// <summary>One page of a wizard. An interior page sits below the header showing its title.</summary>
    [ToolboxItem(false)]
    public class WizardPage : Panel
    {
        private eWizardButtonState _nextButtonEnabled;

        public WizardPage()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler BackButtonClick;

        public bool InteriorPage { get; set; } = true;
        public string PageTitle { get; set; } = "";
        /// <summary>
        /// ColorSchemeStyle, StyleMouseDown and StyleMouseOver are ignored here. Of Style, only
        /// BackgroundImage is drawn, at the top-left corner at its own size, unlike the library,
        /// which applies the whole style to the page.
        /// </summary>
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        public eWizardButtonState NextButtonEnabled
        {
            get { return _nextButtonEnabled; }
            set
            {
                _nextButtonEnabled = value;
                (Parent as Wizard)?.UpdateButtons();
            }
        }

        internal void OnNextButtonClick(CancelEventArgs e)
        {
            NextButtonClick?.Invoke(this, e);
        }

        internal void OnBackButtonClick(CancelEventArgs e)
        {
            BackButtonClick?.Invoke(this, e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (Style.BackgroundImage != null) e.Graphics.DrawImage(Style.BackgroundImage, 0, 0, Style.BackgroundImage.Width, Style.BackgroundImage.Height);
        }
    }

    public class WizardPageCollection : List<WizardPage>
    {
        private readonly Wizard _wizard;

        internal WizardPageCollection(Wizard wizard)
        {
            _wizard = wizard;
        }

        public new void Add(WizardPage page)
        {
            base.Add(page);
            _wizard.PageAdded(page);
        }

        public new void AddRange(IEnumerable<WizardPage> pages)
        {
            foreach (WizardPage page in pages) Add(page);
        }
    }

    /// <summary>A wizard: its pages, a header with the page title and a footer with the buttons.</summary>
    public class Wizard : UserControl
    {
        private const int HeaderHeight = 66;
        private const int FooterHeight = 46;
        private readonly Button _back = new Button();
        private readonly Button _next = new Button();
        private readonly Button _finish = new Button();
        private readonly Button _cancel = new Button();
        /// <summary>
        /// The help button is laid out and can be shown, but nothing handles its click here, while
        /// the library's wizard raises an event when it is pressed.
        /// </summary>
        private readonly Button _help = new Button();
        private WizardPage _selectedPage;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackButtonText = "< Back";
            NextButtonText = "Next >";
            FinishButtonText = "Finish";
            CancelButtonText = "Cancel";
            _help.Text = "Help";
            _back.Click += (s, e) => NavigateBack();
            _next.Click += (s, e) => NavigateNext();
            _finish.Click += (s, e) => Finish();
            _cancel.Click += (s, e) => CancelWizard();
            foreach (Button b in new[] { _back, _next, _finish, _cancel, _help })
            {
                b.Size = new Size(75, 23);
                b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(b);
            }
            _cancel.CausesValidation = false;
        }

        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler FinishButtonClick;
        public event WizardCancelPageChangeEventHandler WizardPageChanging;

        public WizardPageCollection WizardPages { get; }
        public ElementStyle HeaderStyle { get; } = new ElementStyle();
        public ElementStyle FooterStyle { get; } = new ElementStyle();
        /// <summary>
        /// OnPaint uses HeaderCaptionFont for the title. HeaderDescriptionFont and
        /// HeaderDescriptionIndent are stored but ignored, because this stub draws only the page
        /// title, whereas the library's header also shows a page description.
        /// </summary>
        public Font HeaderCaptionFont { get; set; }
        public Font HeaderDescriptionFont { get; set; }
        public int HeaderDescriptionIndent { get; set; }
        public string LicenseKey { get; set; }

        public string BackButtonText { get { return _back.Text; } set { _back.Text = value; } }
        public string NextButtonText { get { return _next.Text; } set { _next.Text = value; } }
        public string FinishButtonText { get { return _finish.Text; } set { _finish.Text = value; } }
        public string CancelButtonText { get { return _cancel.Text; } set { _cancel.Text = value; } }
        public int FinishButtonTabIndex { get { return _finish.TabIndex; } set { _finish.TabIndex = value; } }

        public bool HelpButtonVisible
        {
            get { return _help.Visible; }
            set { _help.Visible = value; PerformLayout(); }
        }

        public WizardPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (value == null || value == _selectedPage) return;
                _selectedPage = value;
                foreach (WizardPage page in WizardPages) page.Visible = page == value;
                PerformLayout();
                UpdateButtons();
                Invalidate();
            }
        }

        internal void PageAdded(WizardPage page)
        {
            if (page.Parent != this) Controls.Add(page);
            page.Visible = _selectedPage == null;
            if (_selectedPage == null) SelectedPage = page;
            UpdateButtons();
        }

        internal void UpdateButtons()
        {
            int index = WizardPages.IndexOf(_selectedPage);
            bool last = index == WizardPages.Count - 1;
            _back.Enabled = index > 0;
            eWizardButtonState next = _selectedPage != null ? _selectedPage.NextButtonEnabled : eWizardButtonState.Auto;
            _next.Enabled = next == eWizardButtonState.True || (next == eWizardButtonState.Auto && index >= 0 && !last);
            _finish.Enabled = index >= 0 && last;
        }

        private void NavigateNext()
        {
            int index = WizardPages.IndexOf(_selectedPage);
            if (index < 0) return;
            var ce = new CancelEventArgs();
            _selectedPage.OnNextButtonClick(ce);
            if (!ce.Cancel) NextButtonClick?.Invoke(this, ce);
            if (ce.Cancel) return;
            ChangePage(index + 1 < WizardPages.Count ? WizardPages[index + 1] : null, eWizardPageChangeSource.NextButton);
        }

        private void NavigateBack()
        {
            int index = WizardPages.IndexOf(_selectedPage);
            if (index < 0) return;
            var ce = new CancelEventArgs();
            _selectedPage.OnBackButtonClick(ce);
            if (ce.Cancel) return;
            ChangePage(index > 0 ? WizardPages[index - 1] : null, eWizardPageChangeSource.BackButton);
        }

        private void ChangePage(WizardPage newPage, eWizardPageChangeSource source)
        {
            var e = new WizardCancelPageChangeEventArgs(newPage, _selectedPage, source);
            WizardPageChanging?.Invoke(this, e);
            if (!e.Cancel && e.NewPage != null) SelectedPage = e.NewPage;
        }

        private void Finish()
        {
            FinishButtonClick?.Invoke(this, new CancelEventArgs());
        }

        /// <summary>Closes the form without setting a DialogResult.</summary>
        private void CancelWizard()
        {
            FindForm()?.Close();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = Height - FooterHeight + (FooterHeight - 23) / 2;
            int x = Width - 12;
            foreach (Button b in new[] { _help, _cancel, _finish, _next, _back })
            {
                if (!b.Visible && b == _help) continue;
                x -= b.Width;
                b.Location = new Point(x, y);
                x -= b == _finish || b == _cancel ? 8 : 2;
            }
            if (_selectedPage != null)
            {
                _selectedPage.Bounds = _selectedPage.InteriorPage
                    ? new Rectangle(7, HeaderHeight + 6, Math.Max(0, Width - 14), Math.Max(0, Height - FooterHeight - HeaderHeight - 18))
                    : new Rectangle(0, 0, Width, Math.Max(0, Height - FooterHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle footer = new Rectangle(0, Height - FooterHeight, Width, FooterHeight);
            using (Brush b = new SolidBrush(FooterStyle.BackColor.IsEmpty ? SystemColors.Control : FooterStyle.BackColor))
            {
                g.FillRectangle(b, footer);
            }
            g.DrawLine(SystemPens.ControlDark, 0, footer.Top, Width, footer.Top);
            if (_selectedPage == null || !_selectedPage.InteriorPage) return;
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (Brush b = new SolidBrush(HeaderStyle.BackColor.IsEmpty ? Color.White : HeaderStyle.BackColor))
            {
                g.FillRectangle(b, header);
            }
            g.DrawLine(SystemPens.ControlDark, 0, header.Bottom - 1, Width, header.Bottom - 1);
            Font caption = HeaderCaptionFont ?? new Font(Font, FontStyle.Bold);
            TextRenderer.DrawText(g, _selectedPage.PageTitle ?? "", caption, new Rectangle(12, 0, Width - 24, HeaderHeight), ForeColor,
                TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
            if (HeaderCaptionFont == null) caption.Dispose();
        }
    }
}
