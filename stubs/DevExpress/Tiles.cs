// Stand-in for DevExpress XtraEditors tiles (not served here): a TileControl that lays its groups' items
// out in rows, draws each item's back colour and element texts with GDI+, hit-tests them for the mouse,
// and raises ItemClick when an item is clicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum TileItemSize { Default, Small, Medium, Wide, Large }
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
    public enum TileItemImageScaleMode { Default, NoScale, Squeeze, Stretch, ZoomInside, ZoomOutside, StretchHorizontal, StretchVertical }
    public enum TileControlScrollMode { Default, None, ScrollBar, ScrollButtons }

    /// <summary>Base of tile items. A class, not an interface: the program returns its own tile type through a
    /// user-defined conversion to TileItem, which C# applies on the way to a base class only.</summary>
    public abstract class ITileItem { }

    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item) { Item = item; }
        public TileItem Item { get; }
    }
    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

    public class TileItemElement
    {
        public string Text { get; set; } = "";
        public int MaxWidth { get; set; }
        public int Width { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public Point TextLocation { get; set; }
        public Image Image { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public Point ImageLocation { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
        public Size ImageSize { get; set; }
        public StateAppearances Appearance { get; } = new StateAppearances();
    }

    public class TileItem : ITileItem
    {
        public object Tag { get; set; }
        public TileItemSize ItemSize { get; set; } = TileItemSize.Medium;
        public List<TileItemElement> Elements { get; } = new List<TileItemElement>();
        public StateAppearances AppearanceItem { get; } = new StateAppearances();
        public event TileItemClickEventHandler ItemClick;
        internal void OnItemClick() => ItemClick?.Invoke(this, new TileItemEventArgs(this));

        internal Size PixelSize
        {
            get
            {
                switch (ItemSize)
                {
                    case TileItemSize.Small: return new Size(58, 58);
                    case TileItemSize.Wide: return new Size(248, 120);
                    case TileItemSize.Large: return new Size(248, 248);
                    default: return new Size(120, 120);
                }
            }
        }
    }

    public class TileItemCollection : List<TileItem>
    {
        public void Add(ITileItem item) => base.Add((TileItem)item);
    }

    public class TileGroup
    {
        public TileItemCollection Items { get; } = new TileItemCollection();
    }

    public class TileGroupCollection : List<TileGroup>
    {
        readonly TileControl owner;
        internal TileGroupCollection(TileControl owner) { this.owner = owner; }
        public new void Add(TileGroup group) { base.Add(group); owner.Invalidate(); }
        public new void Clear() { base.Clear(); owner.Invalidate(); }
    }

    public class TileItemInfo
    {
        public TileItem Item { get; internal set; }
        public Rectangle Bounds { get; internal set; }
    }

    public class TileControlHitInfo
    {
        public TileItemInfo ItemInfo { get; internal set; }
        public bool InItem => ItemInfo != null;
    }

    public class TileControl : ScrollableControl
    {
        TileItem hovered;

        public TileControl()
        {
            Groups = new TileGroupCollection(this);
            DoubleBuffered = true;
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public TileGroupCollection Groups { get; }
        /// <summary>
        /// AllowDrag and SelectionColor have no effect in this stub: items cannot be dragged or
        /// selected, unlike DevExpress tiles.
        /// </summary>
        public bool AllowDrag { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size DragSize { get; set; }
        public int IndentBetweenItems { get; set; } = 12;
        public int MaxId { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }
        public Color SelectionColor { get; set; }
        public event TileItemClickEventHandler ItemClick;

        /// <summary>The items with their bounds, in client coordinates: row after row, groups one after another.</summary>
        List<TileItemInfo> Layout()
        {
            // ColumnCount and RowCount are ignored here, and the items of all groups run on as one
            // flow that wraps at the client width, unlike DevExpress, which lays out items by
            // group and by those counts.
            var list = new List<TileItemInfo>();
            int x = Padding.Left, y = Padding.Top, rowHeight = 0;
            foreach (var group in Groups)
                foreach (var item in group.Items)
                {
                    Size size = item.PixelSize;
                    if (x > Padding.Left && x + size.Width > ClientSize.Width - Padding.Right)
                    {
                        x = Padding.Left;
                        y += rowHeight + IndentBetweenItems;
                        rowHeight = 0;
                    }
                    list.Add(new TileItemInfo { Item = item, Bounds = new Rectangle(new Point(x + AutoScrollPosition.X, y + AutoScrollPosition.Y), size) });
                    x += size.Width + IndentBetweenItems;
                    rowHeight = Math.Max(rowHeight, size.Height);
                }
            AutoScrollMinSize = new Size(0, y + rowHeight + Padding.Bottom);
            return list;
        }

        public TileControlHitInfo CalcHitInfo(Point pt)
        {
            var info = new TileControlHitInfo();
            foreach (var i in Layout())
                if (i.Bounds.Contains(pt))
                    info.ItemInfo = i;
            return info;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var item = CalcHitInfo(e.Location).ItemInfo?.Item;
            if (item != hovered) { hovered = item; Invalidate(); }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = null;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            var item = CalcHitInfo(e.Location).ItemInfo?.Item;
            if (item != null)
            {
                item.OnItemClick();
                ItemClick?.Invoke(this, new TileItemEventArgs(item));
            }
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var info in Layout())
            {
                var item = info.Item;
                var r = info.Bounds;
                Color back = item.AppearanceItem.Normal.BackColor.IsEmpty ? Color.SteelBlue : item.AppearanceItem.Normal.BackColor;
                if (item == hovered)
                    back = ControlPaint.Light(back);
                using (var b = new SolidBrush(back))
                    e.Graphics.FillRectangle(b, r);
                foreach (var el in item.Elements)
                {
                    // ImageAlignment and ImageScaleMode are ignored in this stub: the image goes
                    // at ImageLocation and is stretched to ImageSize when that is set, else drawn
                    // at its own size, while DevExpress aligns and scales it by them.
                    if (el.Image != null)
                        e.Graphics.DrawImage(el.Image, new Rectangle(r.X + el.ImageLocation.X, r.Y + el.ImageLocation.Y, el.ImageSize.Width > 0 ? el.ImageSize.Width : el.Image.Width, el.ImageSize.Height > 0 ? el.ImageSize.Height : el.Image.Height));
                    if (string.IsNullOrEmpty(el.Text))
                        continue;
                    var app = item == hovered ? el.Appearance.Hovered : el.Appearance.Normal;
                    Font font = app.Font ?? Font;
                    int width = el.MaxWidth > 0 ? el.MaxWidth : (el.Width > 0 ? el.Width : r.Width - el.TextLocation.X);
                    var flags = TextFormatFlags.EndEllipsis | (app.TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
                    Size size = TextRenderer.MeasureText(e.Graphics, el.Text, font, new Size(width, r.Height), flags);
                    int tx = r.X + el.TextLocation.X, ty = r.Y + el.TextLocation.Y;
                    // Of the text alignments only BottomLeft is honoured here, and every other
                    // value, Manual included, places the text at TextLocation from the top left,
                    // unlike DevExpress.
                    if (el.TextAlignment == TileItemContentAlignment.BottomLeft)
                        ty = r.Bottom - size.Height - el.TextLocation.Y;
                    var box = new Rectangle(tx, ty, Math.Min(width, r.Right - tx), Math.Min(size.Height, r.Bottom - ty));
                    // Text is always white in this stub, whatever colour the element's appearance
                    // sets, while DevExpress tiles draw it in that colour.
                    TextRenderer.DrawText(e.Graphics, el.Text, font, box, Color.White, flags);
                }
            }
        }
    }
}
