// Stand-in for DevExpress XtraEditors (not served here): forms, user controls, buttons, text and search
// boxes derive from the nearest WinForms control, so the program's windows open, lay out and raise events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public class XtraForm : Form
    {
        public FormBorderEffect FormBorderEffect { get; set; }
    }

    public class XtraUserControl : UserControl { }

    /// <summary>Image settings of a button; the image shows on the WinForms button.</summary>
    public class SimpleButtonImageOptions
    {
        readonly ButtonBase owner;
        internal SimpleButtonImageOptions(ButtonBase owner) { this.owner = owner; }
        public Image Image { get => owner.Image; set => owner.Image = value; }
        public int ImageIndex { get; set; } = -1;
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
        public SimpleButtonImageOptions ImageOptions { get; }
    }

    public class SeparatorControl : Control, ISupportInitialize
    {
        public SeparatorControl() { Height = 20; }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }

    /// <summary>Editor settings; the buttons are kept, the text box is the WinForms one.</summary>
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public List<Controls.EditorButton> Buttons { get; } = new List<Controls.EditorButton>();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object StyleController { get; set; }
    }

    /// <summary>A search box: a text box that raises TextChanged as the user types.</summary>
    public class SearchControl : TextEdit { }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class ClearButton : DevExpress.XtraEditors.Controls.EditorButton { }
    public class SearchButton : DevExpress.XtraEditors.Controls.EditorButton { }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton
    {
        string Caption { get; set; }
    }
}
