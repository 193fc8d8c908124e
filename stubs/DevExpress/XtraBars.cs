// Stand-in for DevExpress XtraBars (not served here): bar items that show as WinForms tool-strip items
// (caption, image, Enabled, Visibility, check state) and raise ItemClick when the user clicks them or
// presses their shortcut; popup menus as context menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        readonly BarItem owner;
        Image image, largeImage;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.UpdateViews(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; owner.UpdateViews(); } }
    }

    public class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        readonly List<ToolStripItem> views = new List<ToolStripItem>();

        public BarItem() { ImageOptions = new BarItemImageOptions(this); }

        public string Caption { get => caption; set { caption = value ?? ""; UpdateViews(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public BarItemImageOptions ImageOptions { get; }
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public BarShortcut ItemShortcut { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick as a user's click does, when the item is enabled.</summary>
        public void PerformClick()
        {
            if (Enabled)
                OnClick(null);
        }

        protected virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        /// <summary>A tool-strip item that shows this bar item; it follows later changes of the item.</summary>
        internal virtual ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => OnClick(link);
            return AddView(view);
        }

        internal ToolStripItem AddView(ToolStripItem view)
        {
            views.Add(view);
            UpdateView(view);
            return view;
        }

        internal void UpdateViews() { foreach (var v in views) UpdateView(v); }

        protected virtual void UpdateView(ToolStripItem view)
        {
            view.Text = Caption;
            // LargeImage is shown only when Image is null here, even for large-style items, which
            // in DevExpress show their LargeImage.
            view.Image = ImageOptions.Image ?? ImageOptions.LargeImage;
            view.Enabled = Enabled;
            view.Visible = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
            view.ToolTipText = ItemShortcut != null ? Caption + " (" + new KeysConverter().ConvertToString(ItemShortcut.Key) + ")" : Caption;
            // SmallWithoutText still shows the caption in this stub, whereas DevExpress hides the
            // text for that style.
            view.TextImageRelation = (RibbonStyle & RibbonItemStyles.Large) != 0 ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            if (view.Image != null && (RibbonStyle & RibbonItemStyles.Large) == 0)
                view.ImageScaling = ToolStripItemImageScaling.SizeToFit;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (var v in views)
                    v.Dispose();
            views.Clear();
            base.Dispose(disposing);
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;

        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool Down { get => down; set { down = value; UpdateViews(); } }

        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
                Down = !Down;
            base.OnClick(link);
        }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            if (DropDownControl == null || inMenu)
                return base.CreateView(link, inMenu);
            var view = new ToolStripDropDownButton();
            view.DropDown = DropDownControl.Menu;
            if (!ActAsDropDown)
                view.Click += (s, e) => OnClick(link);
            return AddView(view);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripButton button)
                button.Checked = Down;
            else if (view is ToolStripMenuItem menuItem)
                menuItem.Checked = Down;
        }
    }

    /// <summary>A gallery of skins; the stand-in draws no skins, so it shows as a plain item.</summary>
    public class SkinRibbonGalleryBarItem : BarItem { }

    public class BarItemLink : IDisposable
    {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
        public string Caption => Item.Caption;
        public void Dispose() { }
    }

    public class BarItemLinkCollection : IEnumerable
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        internal event Action Changed;

        public int Count => links.Count;
        public BarItemLink this[int index] => links[index];

        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item);
            links.Add(link);
            Changed?.Invoke();
            return link;
        }

        public void Remove(BarItemLink link)
        {
            links.Remove(link);
            Changed?.Invoke();
        }

        public IEnumerator GetEnumerator() => links.GetEnumerator();
    }

    /// <summary>A popup menu of bar items, shown as a WinForms context menu.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        /// <summary>
        /// This stub has no ShowPopup, so the menu opens only as the drop-down of a button or of
        /// the application button, while DevExpress lets ShowPopup open it at any point.
        /// </summary>
        public PopupMenu() { ItemLinks.Changed += Rebuild; }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        internal ContextMenuStrip Menu { get; } = new ContextMenuStrip();

        public void AddItems(BarItem[] items)
        {
            foreach (var item in items)
                ItemLinks.Add(item);
        }

        public void RemoveLink(BarItemLink link) => ItemLinks.Remove(link);

        void Rebuild()
        {
            Menu.Items.Clear();
            foreach (BarItemLink link in ItemLinks)
                Menu.Items.Add(link.Item.CreateView(link, true));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
