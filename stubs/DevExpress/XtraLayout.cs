// Stand-in for DevExpress XtraLayout (not served here): a LayoutControl that places each item's control
// at the item's designer bounds; an item that reaches the right or bottom of the root group grows with
// the control (or moves with it when its size is fixed), as the designer laid it out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        internal bool FixedWidth => SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Width > 0 && MaxSize.Width == MinSize.Width;
        internal bool FixedHeight => SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Height > 0 && MaxSize.Height == MinSize.Height;
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public class LayoutGroupItemCollection : List<BaseLayoutItem> { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public Utils.Padding Padding { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Control, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null || Root.Size.IsEmpty)
                return;
            var pad = Root.Padding;
            int innerW = Root.Size.Width - pad.Left - pad.Right - 2, innerH = Root.Size.Height - pad.Top - pad.Bottom - 2;
            int dx = ClientSize.Width - Root.Size.Width, dy = ClientSize.Height - Root.Size.Height;
            foreach (var baseItem in Root.Items)
            {
                if (!(baseItem is LayoutControlItem item) || item.Control == null)
                    continue;
                var r = new Rectangle(item.Location, item.Size);
                if (r.Right >= innerW - 2)
                {
                    if (item.FixedWidth) r.X += dx; else r.Width += dx;
                }
                if (r.Bottom >= innerH - 2)
                {
                    if (item.FixedHeight) r.Y += dy; else r.Height += dy;
                }
                item.Control.Bounds = new Rectangle(pad.Left + r.X + 2, pad.Top + r.Y + 2, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - 4));
            }
        }
    }
}
