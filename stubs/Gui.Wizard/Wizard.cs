// Stand-in for the Gui.Wizard control library (not served here): a wizard of pages with Back, Next/Finish
// and Cancel buttons. Leaving a page raises its CloseFromNext/CloseFromBack (a handler may redirect
// e.Page, or keep the page by setting it to the same page); showing a page raises ShowFromNext/ShowFromBack.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gui.Wizard
{
    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(WizardPage page) { Page = page; }
        public WizardPage Page { get; set; }
    }

    public delegate void PageEventHandler(object sender, PageEventArgs e);

    public class WizardPage : Panel
    {
        public bool IsFinishPage { get; set; }
        public event EventHandler ShowFromNext;
        public event EventHandler ShowFromBack;
        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;

        internal void OnShow(bool fromNext) { (fromNext ? ShowFromNext : ShowFromBack)?.Invoke(this, EventArgs.Empty); }
        internal void OnClose(bool fromNext, PageEventArgs e) { (fromNext ? CloseFromNext : CloseFromBack)?.Invoke(this, e); }
    }

    public class Wizard : UserControl
    {
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 48 };
        private readonly Button btnBack = new Button { Text = "< Back" }, btnNext = new Button { Text = "Next >" }, btnCancel = new Button { Text = "Cancel" };

        public Wizard()
        {
            buttons.Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
            buttons.Resize += (s, e) =>
            {
                btnCancel.Location = new Point(buttons.Width - btnCancel.Width - 12, 12);
                btnNext.Location = new Point(btnCancel.Left - btnNext.Width - 12, 12);
                btnBack.Location = new Point(btnNext.Left - btnBack.Width, 12);
            };
            Controls.Add(buttons);
            btnBack.Click += (s, e) => Back();
            btnNext.Click += (s, e) => Next();
            btnCancel.Click += (s, e) =>
            {
                CancelEventArgs ce = new CancelEventArgs();
                CloseFromCancel?.Invoke(this, ce);
                if (!ce.Cancel)
                    FindForm()?.Close();
            };
        }

        public event CancelEventHandler CloseFromCancel;
        public List<WizardPage> Pages { get; } = new List<WizardPage>();
        public WizardPage Page { get; private set; }
        public bool BackEnabled { get { return btnBack.Enabled; } set { btnBack.Enabled = value; } }
        public bool NextEnabled { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
        public bool CancelEnabled { get { return btnCancel.Enabled; } set { btnCancel.Enabled = value; } }

        /// <summary>Leaves the page forwards: to the next page in order, or where CloseFromNext sends it.</summary>
        public void Next()
        {
            GoFrom(true, Pages.IndexOf(Page) + 1);
        }

        /// <summary>Leaves the page backwards: to the previous page in order, or where CloseFromBack sends it.</summary>
        public void Back()
        {
            GoFrom(false, Pages.IndexOf(Page) - 1);
        }

        /// <summary>Goes to the page without the close events of the page left.</summary>
        public void NextTo(WizardPage page)
        {
            Activate(page, true);
        }

        public void BackTo(WizardPage page)
        {
            Activate(page, false);
        }

        private void GoFrom(bool forward, int index)
        {
            WizardPage from = Page;
            PageEventArgs e = new PageEventArgs(index >= 0 && index < Pages.Count ? Pages[index] : from);
            from.OnClose(forward, e);
            if (Page == from && e.Page != null && e.Page != from)
                Activate(e.Page, forward);
        }

        private void Activate(WizardPage page, bool forward)
        {
            foreach (WizardPage p in Pages)
                p.Visible = p == page;
            Page = page;
            page.BringToFront();
            BackEnabled = Pages.IndexOf(page) > 0;
            NextEnabled = true;
            btnNext.Text = page.IsFinishPage ? "Finish" : "Next >";
            page.OnShow(forward);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (Page == null && Pages.Count > 0)
                Activate(Pages[0], true);
            base.OnLoad(e);
        }
    }

    /// <summary>A welcome page: an image at the left, the title in bold and the text below it.</summary>
    public class InfoPage : UserControl
    {
        public Image Image { get; set; }
        public string PageTitle { get; set; }
        public string PageText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            int left = 16;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, 0, 0, Image.Width, Math.Min(Image.Height, Height));
                left += Image.Width;
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(PageTitle, bold, Brushes.Black, new RectangleF(left, 16, Width - left - 16, 60));
                e.Graphics.DrawString(PageText, Font, Brushes.Black, new RectangleF(left, 84, Width - left - 16, Height - 100));
            }
            base.OnPaint(e);
        }
    }
}
