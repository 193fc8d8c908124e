// Stand-in for DevExpress XtraBars.Docking2010 button panels (not served here): a panel that shows each
// WindowsUIButton as a WinForms button (a check button toggles) in a centred row and raises ButtonClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle { PushButton, CheckButton }

    public class ButtonEventArgs : EventArgs
    {
        public ButtonEventArgs(IBaseButton button) { Button = button; }
        public IBaseButton Button { get; }
    }
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    public class WindowsUIButtonImageOptions
    {
        public ImageCollection Glyphs { get; set; }
        public Image Image { get; set; }
    }

    public class WindowsUIButton : IBaseButton
    {
        string caption;
        bool isChecked;
        internal ButtonBase View;

        public WindowsUIButton() { }

        /// <summary>The designer's form: caption, image options, style, tool tip, width, enabled, tag,
        /// caption shown, checked, visible, super tip, group index and side.</summary>
        public WindowsUIButton(string caption, bool useImage, WindowsUIButtonImageOptions imageOptions, ButtonStyle style, string toolTip,
            int width, bool enabled, object tag, bool useCaption, bool isChecked, bool visible, object superTip, int groupIndex, bool isLeft)
        {
            // This stub keeps only the caption, image options, style, enabled, checked and visible
            // values. It drops tool tip, width, tag, caption use, group index and side, which
            // DevExpress's WindowsUIButton keeps as properties.
            this.caption = caption;
            ImageOptions = imageOptions;
            Style = style;
            Enabled = enabled;
            this.isChecked = isChecked;
            Visible = visible;
        }

        public string Caption { get => caption; set { caption = value; if (View != null) View.Text = value; } }
        public WindowsUIButtonImageOptions ImageOptions { get; set; } = new WindowsUIButtonImageOptions();
        public ButtonStyle Style { get; set; }
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// In this stub, setting Visible or Enabled after the button is added changes no control.
        /// In DevExpress, the panel then shows, hides or disables the button.
        /// </summary>
        public bool Visible { get; set; } = true;
        public bool Checked { get => isChecked; set { isChecked = value; if (View is CheckBox box) box.Checked = value; } }
    }

    public class BaseButtonCollection : IEnumerable
    {
        readonly WindowsUIButtonPanel owner;
        readonly List<IBaseButton> buttons = new List<IBaseButton>();
        internal BaseButtonCollection(WindowsUIButtonPanel owner) { this.owner = owner; }

        public int Count => buttons.Count;
        public IBaseButton this[int index] => buttons[index];
        public void Add(IBaseButton button) { buttons.Add(button); owner.ButtonAdded(button); }
        public void AddRange(IBaseButton[] range) { foreach (var b in range) Add(b); }
        public IEnumerator GetEnumerator() => buttons.GetEnumerator();
    }

    public class WindowsUIButtonPanel : Panel
    {
        readonly List<ButtonBase> views = new List<ButtonBase>();

        public WindowsUIButtonPanel() { Buttons = new BaseButtonCollection(this); }

        public BaseButtonCollection Buttons { get; }
        public StateAppearances AppearanceButton { get; } = new StateAppearances();
        public int ButtonInterval { get; set; } = 10;
        public bool UseButtonBackgroundImages { get; set; }
        public event ButtonEventHandler ButtonClick;

        internal void ButtonAdded(IBaseButton baseButton)
        {
            if (!(baseButton is WindowsUIButton button))
                return;
            ButtonBase view = button.Style == ButtonStyle.CheckButton
                ? (ButtonBase)new CheckBox { Appearance = Appearance.Button, Checked = button.Checked }
                : new Button();
            // Only the caption is shown: this stub draws no image from ImageOptions, unlike
            // DevExpress, which shows the button's glyph.
            view.Text = button.Caption;
            view.Enabled = button.Enabled;
            view.Visible = button.Visible;
            view.AutoSize = true;
            view.FlatStyle = FlatStyle.Flat;
            view.ForeColor = Color.White;
            view.TextAlign = ContentAlignment.MiddleCenter;
            view.Click += (s, e) =>
            {
                if (view is CheckBox box)
                    button.Checked = box.Checked;
                ButtonClick?.Invoke(this, new ButtonEventArgs(button));
            };
            button.View = view;
            if (button.Visible)
                views.Add(view);
            Controls.Add(view);
            PerformLayout();
        }

        // The controls the panel holds beside its buttons (pictures) keep their distance to the edges they are anchored to,
        // shown or hidden. Mono's layout moves only the visible ones, so one hidden while the panel was sized stayed where
        // it was and showed there later; the panel keeps each one's distance to its right and bottom edges as last set, and
        // places the hidden ones too.
        readonly Dictionary<Control, Size> edges = new Dictionary<Control, Size>();
        bool placing;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Control c = e.Control;
            if (c is ButtonBase)
                return;
            EventHandler keep = (s, a) => { if (!placing) edges[c] = new Size(ClientSize.Width - c.Right, ClientSize.Height - c.Bottom); };
            c.LocationChanged += keep;
            c.SizeChanged += keep;
            keep(c, EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            placing = true;
            foreach (var edge in edges)
            {
                Control c = edge.Key;
                Rectangle b = c.Bounds;
                if ((c.Anchor & AnchorStyles.Right) != 0)
                    if ((c.Anchor & AnchorStyles.Left) != 0) b.Width = ClientSize.Width - edge.Value.Width - b.X; else b.X = ClientSize.Width - edge.Value.Width - b.Width;
                if ((c.Anchor & AnchorStyles.Bottom) != 0)
                    if ((c.Anchor & AnchorStyles.Top) != 0) b.Height = ClientSize.Height - edge.Value.Height - b.Y; else b.Y = ClientSize.Height - edge.Value.Height - b.Height;
                c.Bounds = b;
            }
            placing = false;
            int total = 0;
            foreach (var v in views)
                total += v.PreferredSize.Width + ButtonInterval;
            int x = Math.Max(0, (ClientSize.Width - total + ButtonInterval) / 2);
            foreach (var v in views)
            {
                v.Size = v.PreferredSize;
                v.Location = new Point(x, (ClientSize.Height - v.Height) / 2);
                x += v.Width + ButtonInterval;
            }
        }
    }
}
