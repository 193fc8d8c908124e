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

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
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
