// Stand-in for the vendor's XtraWizard: a wizard control over System.Windows.Forms with pages, the
// Back/Next/Cancel/Finish buttons and the page-changing events as the setup wizard uses them.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage page, Direction direction) { Page = page; Direction = direction; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    /// <summary>
    /// These args have no Handled property, so a NextClick or PrevClick handler cannot cancel the
    /// page move. In DevExpress, setting Handled keeps the current page.
    /// </summary>
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    /// <summary>A page: a panel with a title (Text), a description and whether Next is allowed.</summary>
    public class BaseWizardPage : Panel
    {
        bool allowNext = true;
        public bool AllowNext { get { return allowNext; } set { allowNext = value; (Parent as WizardControl)?.UpdateButtons(); } }
        public string DescriptionText { get; set; }
        internal virtual bool IsExterior { get { return false; } }
        internal virtual string BodyText { get { return null; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsExterior) return;
            using (var title = new Font(Font.FontFamily, 14f, FontStyle.Bold))
                e.Graphics.DrawString(Text, title, Brushes.Black, new RectangleF(0, 0, Width, 60));
            e.Graphics.DrawString(BodyText, Font, Brushes.Black, new RectangleF(0, 70, Width, Height - 70));
        }
    }

    public class WizardPage : BaseWizardPage { }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
        internal override bool IsExterior { get { return true; } }
        internal override string BodyText { get { return IntroductionText; } }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        internal override bool IsExterior { get { return true; } }
        internal override string BodyText { get { return FinishText; } }
    }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); owner.PagesChanged(); }
    }

    /// <summary>
    /// Shows one page at a time. Next raises NextClick for the current page, then moves one page on from
    /// wherever the handler left the selection (so a handler's SetNextPage skips a page); on the
    /// completion page it raises FinishClick. Back does the same with PrevClick.
    /// </summary>
    public class WizardControl : Control, ISupportInitialize
    {
        const int Header = 80, Footer = 50;
        readonly Button btnBack = new Button { Name = "btnBack", Text = "< &Back" };
        readonly Button btnNext = new Button { Name = "btnNext" };
        readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel" };
        BaseWizardPage selectedPage;
        string nextText = "&Next >";

        public WizardControl()
        {
            Dock = DockStyle.Fill;
            Pages = new WizardPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            btnBack.Click += (s, e) => Go(false);
            btnNext.Click += (s, e) => Go(true);
            btnCancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs());
            Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
        }

        public WizardPageCollection Pages { get; }
        public Image Image { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public string NextText { get { return nextText; } set { nextText = value; UpdateButtons(); } }

        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;

        public BaseWizardPage SelectedPage
        {
            get { return selectedPage; }
            set { if (value != selectedPage) ChangePage(value, Pages.IndexOf(value) < SelectedPageIndex ? Direction.Backward : Direction.Forward); }
        }

        public int SelectedPageIndex
        {
            get { return Pages.IndexOf(selectedPage); }
            set { SelectedPage = Pages[value]; }
        }

        public void SetNextPage()
        {
            int i = SelectedPageIndex;
            if (i < Pages.Count - 1) ChangePage(Pages[i + 1], Direction.Forward);
        }

        public void SetPreviousPage()
        {
            int i = SelectedPageIndex;
            if (i > 0) ChangePage(Pages[i - 1], Direction.Backward);
        }

        void Go(bool forward)
        {
            if (forward && selectedPage is CompletionWizardPage)
            {
                FinishClick?.Invoke(this, new CancelEventArgs());
                return;
            }
            (forward ? NextClick : PrevClick)?.Invoke(this, new WizardCommandButtonClickEventArgs(selectedPage));
            if (forward) SetNextPage(); else SetPreviousPage();
        }

        void ChangePage(BaseWizardPage page, Direction direction)
        {
            selectedPage = page;
            ShowSelected();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(page, direction));
        }

        internal void PagesChanged()
        {
            if (selectedPage == null && Pages.Count > 0) selectedPage = Pages[0];
            ShowSelected();
        }

        void ShowSelected()
        {
            foreach (Control c in Controls)
                if (c is BaseWizardPage) c.Visible = c == selectedPage;
            PerformLayout();
            UpdateButtons();
            Invalidate();
        }

        internal void UpdateButtons()
        {
            int i = SelectedPageIndex;
            btnBack.Enabled = i > 0 && !(selectedPage is CompletionWizardPage);
            btnNext.Enabled = selectedPage == null || selectedPage.AllowNext;
            btnNext.Text = selectedPage is CompletionWizardPage ? "&Finish" : nextText;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = Height - Footer + 12;
            btnCancel.SetBounds(Width - 90, y, 80, 26);
            btnNext.SetBounds(Width - 180, y, 80, 26);
            btnBack.SetBounds(Width - 265, y, 80, 26);
            // Until the control is shown, pages keep their designed size, as the form code measures them.
            if (!IsHandleCreated) return;
            foreach (Control c in Controls)
            {
                var page = c as BaseWizardPage;
                if (page == null) continue;
                if (page.IsExterior) page.SetBounds(180, 16, Width - 196, Height - Footer - 16);
                else page.SetBounds(16, Header, Width - 32, Height - Header - Footer - 15);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.DrawLine(Pens.Gray, 0, Height - Footer, Width, Height - Footer);
            if (selectedPage == null) return;
            if (selectedPage.IsExterior)
            {
                // ImageLayout is stored but never read. The image is always stretched into a
                // 170-pixel strip on exterior pages, whatever layout is set.
                if (Image != null) g.DrawImage(Image, new Rectangle(0, 0, 170, Height - Footer));
                return;
            }
            using (var bold = new Font(Font, FontStyle.Bold))
                g.DrawString(selectedPage.Text, bold, Brushes.Black, 20, 16);
            g.DrawString(selectedPage.DescriptionText, Font, Brushes.Black, 36, 40);
            g.DrawLine(Pens.Gray, 0, Header - 8, Width, Header - 8);
        }

        public void BeginInit() { }
        public void EndInit() { PagesChanged(); }
    }
}
