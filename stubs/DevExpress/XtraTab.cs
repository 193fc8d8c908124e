// Stand-in for DevExpress XtraTab (not served here): XtraTabControl and XtraTabPage on WinForms'
// TabControl and TabPage. The page collection keeps hidden pages (PageVisible false) too, shows the
// visible ones as WinForms tab pages, and reports adds and removes; SelectedPageChanged fires on a switch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPageImageOptions
    {
        public Image Image { get; set; }
    }

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        internal XtraTabControl Owner;

        public XtraTabPage() { }

        public bool PageVisible
        {
            get => pageVisible;
            set { pageVisible = value; Owner?.SyncPages(); }
        }
        /// <summary>
        /// Stored only: this stub draws no close button on the tab, while the DevExpress control
        /// shows one on pages where this is true.
        /// </summary>
        public DefaultBoolean ShowCloseButton { get; set; }
        /// <summary>
        /// The image is stored but never drawn in this stub, while DevExpress shows it in the page
        /// header.
        /// </summary>
        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        readonly XtraTabControl owner;
        readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public event CollectionChangeEventHandler CollectionChanged;

        public int Count => pages.Count;
        public XtraTabPage this[int index] => pages[index];
        public bool Contains(XtraTabPage page) => pages.Contains(page);
        public int IndexOf(XtraTabPage page) => pages.IndexOf(page);

        public void Add(XtraTabPage page) => Insert(pages.Count, page);

        public void AddRange(XtraTabPage[] range)
        {
            foreach (var page in range)
                Add(page);
        }

        public void Insert(int index, XtraTabPage page)
        {
            page.Owner?.TabPages.Remove(page);
            pages.Insert(index, page);
            page.Owner = owner;
            owner.SyncPages();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, page));
        }

        public void Remove(XtraTabPage page)
        {
            if (!pages.Remove(page))
                return;
            page.Owner = null;
            owner.SyncPages();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, page));
        }

        public IEnumerator<XtraTabPage> GetEnumerator() => pages.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        bool syncing;
        XtraTabPage lastSelected;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        public new XtraTabPageCollection TabPages { get; }
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { if (value != null && value.PageVisible) SelectedTab = value; }
        }

        /// <summary>The index of the selected page among all pages, hidden ones included.</summary>
        public int SelectedTabPageIndex
        {
            get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        /// <summary>Makes the WinForms tab pages the visible pages of the collection, in its order.</summary>
        internal void SyncPages()
        {
            syncing = true;
            try
            {
                var visible = TabPages.Where(p => p.PageVisible).ToList();
                foreach (TabPage page in base.TabPages.Cast<TabPage>().ToList())
                    if (!visible.Contains(page))
                        base.TabPages.Remove(page);
                for (int i = 0; i < visible.Count; i++)
                {
                    if (i < base.TabPages.Count && base.TabPages[i] == visible[i])
                        continue;
                    if (base.TabPages.Contains(visible[i]))
                        base.TabPages.Remove(visible[i]);
                    base.TabPages.Insert(i, visible[i]);
                }
            }
            finally
            {
                syncing = false;
            }
            RaiseIfChanged();
        }

        /// <summary>Pages that designer code adds through Controls join the collection.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!syncing && e.Control is XtraTabPage page && !TabPages.Contains(page))
                TabPages.Add(page);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing)
                RaiseIfChanged();
        }

        void RaiseIfChanged()
        {
            var current = SelectedTabPage;
            if (current == lastSelected)
                return;
            var prev = lastSelected;
            lastSelected = current;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, current));
        }

        /// <summary>
        /// Both are empty in this stub, so every page added during designer initialization is
        /// synced at once, while the DevExpress control holds back its updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
