// Stand-in for DevExpress XtraBars.Ribbon (not served here): a RibbonForm (a Form that runs its items'
// shortcuts), a RibbonControl that shows the groups of its page as a WinForms tool strip (wrapping to
// more rows as needed) with the application menu at its left, and a backstage view whose tab items list at the left and show the
// selected item's content at the right.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019 }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
    public enum RibbonControlColorScheme { Default, Yellow, Blue, Orange, Green, Purple, Red }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var item = Ribbon?.Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keyData
                && i.Enabled && i.Visibility != BarItemVisibility.Never);
            if (item != null)
            {
                item.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public class RibbonItemCollection : List<BarItem> { }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { }
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool AllowTextClipping { get; set; }
        public bool ShowCaptionButton { get; set; }
        public RibbonPageGroupState State { get; set; }
        public bool Visible { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonApplicationButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>A strip across the top of the form: the application button, then each group's items.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32), LayoutStyle = ToolStripLayoutStyle.Flow };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 72;
            Controls.Add(strip);
            strip.MouseEnter += (s, e) => OnMouseEnter(e);
        }

        /// <summary>The items wrap onto as many rows as the form's width needs.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int height = Math.Max(72, strip.GetPreferredSize(new Size(Width, 0)).Height);
            if (Width > 0 && height != Height)
                Height = height;
        }

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public BarItem ExpandCollapseItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
        /// <summary>
        /// Quick-access toolbar links are kept but never shown in this stub, while the DevExpress
        /// ribbon draws them in its quick access toolbar.
        /// </summary>
        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public RibbonApplicationButtonImageOptions ApplicationButtonImageOptions { get; } = new RibbonApplicationButtonImageOptions();
        public bool AllowCustomization { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// RibbonStyle, ShowPageHeadersMode, AllowCustomization and the customize-item options are
        /// stored but ignored by this stub, whereas DevExpress changes the ribbon's look and menus
        /// by them.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }

        public void BeginInit() { }

        /// <summary>Builds the strip from the pages, groups and links set by the designer code.</summary>
        public void EndInit()
        {
            // The strip is built only here, so pages, groups or links added after EndInit never
            // appear in this stub, unlike DevExpress, which updates the ribbon when they change.
            strip.Items.Clear();
            if (ApplicationButtonDropDownControl != null)
            {
                strip.Items.Add(new ToolStripDropDownButton("", ApplicationButtonImageOptions.Image) { DropDown = ApplicationButtonDropDownControl.Menu, ShowDropDownArrow = false });
                strip.Items.Add(new ToolStripSeparator());
            }
            // Only the first page is shown and no page tabs are drawn in this stub, while the
            // DevExpress ribbon shows a header for each page and lets the user switch between
            // them.
            var page = Pages.FirstOrDefault();
            if (page == null)
                return;
            // Group captions are not drawn here and each group only ends with a separator, whereas
            // the DevExpress ribbon labels every group below its items.
            foreach (var group in page.Groups.Where(g => g.Visible))
            {
                foreach (BarItemLink link in group.ItemLinks)
                    strip.Items.Add(link.Item.CreateView(link, false));
                strip.Items.Add(new ToolStripSeparator());
            }
        }
    }

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }
        public BackstageViewItemBase Item { get; }
    }
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemBase : Component
    {
        string caption = "";
        internal BackstageViewControl Owner;
        internal readonly Button View = new Button { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, FlatStyle = FlatStyle.Flat };

        public BackstageViewItemBase() { View.Click += (s, e) => Owner?.Press(this); }

        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; View.Text = caption; } }
        public Image Glyph { get => View.Image; set => View.Image = value; }
        public event BackstageViewItemEventHandler ItemPressed;
        internal void OnItemPressed() => ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(this));

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                View.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BackstageViewTabItem : BackstageViewItemBase
    {
        BackstageViewClientControl content;
        bool selected;

        public BackstageViewClientControl ContentControl
        {
            get => content;
            set { content = value; Owner?.ShowSelected(); }
        }

        public bool Selected
        {
            get => selected;
            set
            {
                if (value && Owner != null)
                    Owner.SelectedTab = this;
                else
                    selected = value;
            }
        }

        internal void SetSelected(bool value)
        {
            selected = value;
            View.BackColor = value ? SystemColors.Highlight : SystemColors.Control;
            View.ForeColor = value ? SystemColors.HighlightText : SystemColors.ControlText;
        }
    }

    public class BackstageViewClientControl : Panel { }

    public class BackstageViewItemCollection : IEnumerable
    {
        readonly BackstageViewControl owner;
        readonly List<BackstageViewItemBase> items = new List<BackstageViewItemBase>();
        internal BackstageViewItemCollection(BackstageViewControl owner) { this.owner = owner; }

        public int Count => items.Count;
        public BackstageViewItemBase this[int index] => items[index];
        public int IndexOf(BackstageViewItemBase item) => items.IndexOf(item);

        public void Add(BackstageViewItemBase item)
        {
            items.Add(item);
            item.Owner = owner;
            owner.ItemAdded(item);
        }

        public void Remove(BackstageViewItemBase item)
        {
            if (items.Remove(item))
                owner.ItemRemoved(item);
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Tab items as buttons in a left pane; the selected tab's content fills the rest.</summary>
    public class BackstageViewControl : Control, ISupportInitialize
    {
        readonly Panel leftPane = new Panel { Dock = DockStyle.Left, Width = 200, AutoScroll = true };
        BackstageViewTabItem selectedTab;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            Dock = DockStyle.Fill;
            Controls.Add(leftPane);
        }

        public BackstageViewItemCollection Items { get; }
        /// <summary>
        /// ColorScheme is ignored here, while DevExpress colours the backstage view by it.
        /// </summary>
        public RibbonControlColorScheme ColorScheme { get; set; }
        /// <summary>
        /// This sets the left pane's width outright in this stub, where DevExpress treats the value
        /// as the pane's maximum width.
        /// </summary>
        public int LeftPaneMaxWidth { get => leftPane.Width; set => leftPane.Width = value; }
        public event BackstageViewItemEventHandler ItemPressed;

        public BackstageViewTabItem SelectedTab
        {
            get => selectedTab;
            set { selectedTab = value; ShowSelected(); }
        }

        public int SelectedTabIndex
        {
            get => selectedTab == null ? -1 : Items.IndexOf(selectedTab);
            set => SelectedTab = value >= 0 && value < Items.Count ? Items[value] as BackstageViewTabItem : null;
        }

        internal void ItemAdded(BackstageViewItemBase item)
        {
            leftPane.Controls.Add(item.View);
            item.View.BringToFront();
            if (item is BackstageViewTabItem tab && tab.Selected)
                SelectedTab = tab;
            else
                ShowSelected();
        }

        internal void ItemRemoved(BackstageViewItemBase item)
        {
            leftPane.Controls.Remove(item.View);
            if (item is BackstageViewTabItem tab)
            {
                tab.ContentControl?.Parent?.Controls.Remove(tab.ContentControl);
                if (tab == selectedTab)
                    SelectedTab = Items.OfType<BackstageViewTabItem>().FirstOrDefault();
            }
        }

        /// <summary>A user's click: selects a tab item, then raises ItemPressed on the item and here.</summary>
        internal void Press(BackstageViewItemBase item)
        {
            if (item is BackstageViewTabItem tab)
                SelectedTab = tab;
            item.OnItemPressed();
            ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(item));
        }

        internal void ShowSelected()
        {
            foreach (var tab in Items.OfType<BackstageViewTabItem>())
            {
                tab.SetSelected(tab == selectedTab);
                var content = tab.ContentControl;
                if (content == null)
                    continue;
                if (content.Parent != this)
                    Controls.Add(content);
                content.Dock = DockStyle.Fill;
                content.Visible = tab == selectedTab;
            }
            selectedTab?.ContentControl?.BringToFront();
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }
    }
}
