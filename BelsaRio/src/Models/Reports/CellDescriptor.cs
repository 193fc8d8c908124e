/*
 * Describes one report table cell: its text, font, which borders are drawn, whether text wraps,
 * and an optional fixed width and height. Each value is kept as given and read back through a
 * property. Nothing is checked or derived.
 */
using System;
using System.Drawing;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraBars.Localization;
using DevExpress.Utils.Menu;

using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

using DevExpress.XtraReports.UI;

using DevExpress.XtraLayout;

using DevExpress.XtraPrinting;

using System.Windows.Forms;

using DevExpress.XtraReports.Parameters;
using DevExpress.Utils;


namespace BelsaRio.Models.Reports
{
    public class CellDescriptor
    {
        private String _data;
        private Font _font;
        private BorderSide _borderSide;
        private Boolean _wordWrap;
        /// <summary>
        /// A null width or height means no size was set for the cell.
        /// </summary>
        private Nullable<Single> _width;
        private Nullable<Single> _height;

        public Boolean WordWrap
        {
            get
            {
                return _wordWrap;
            }

            set
            {
                _wordWrap = value;
            }
        }

        /// <summary>
        /// The getter returns null when no width is set and otherwise the stored value, so it reads
        /// back exactly what was last assigned.
        /// </summary>
        public Nullable<Single> Width
        {
            get
            {
                Nullable<Single> nSingle = null;
                if (_width.HasValue == true)
                {
                    nSingle = new Nullable<Single>(_width.Value);
                }
                return nSingle;
            }

            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Works like Width: null while unset, otherwise the stored height.
        /// </summary>
        public Nullable<Single> Height
        {
            get
            {
                Nullable<Single> nSingle = null;
                if (_height.HasValue == true)
                {
                    nSingle = new Nullable<Single>(_height.Value);
                }
                return nSingle;
            }

            set
            {
                _height = value;
            }
        }

        public String Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
            }
        }

        public Font TheFont
        {
            get
            {
                return _font;
            }

            set
            {
                _font = value;
            }
        }

        /// <summary>
        /// The value is a DevExpress printing BorderSide. It names the edges that get a border, and
        /// several edges can be combined.
        /// </summary>
        public BorderSide TheBorderSide
        {
            get
            {
                return _borderSide;
            }

            set
            {
                _borderSide = value;
            }
        }

        /// <summary>
        /// Data, TheFont and Width/Height start as null, TheBorderSide as its zero value, and
        /// WordWrap as false. The other constructors chain here and then fill in only their own
        /// fields.
        /// </summary>
        public CellDescriptor()
            : base()
        {
        }

        public CellDescriptor(String data)
            : this()
        {
            _data = data;
        }

        public CellDescriptor(Font font, BorderSide borderSide)
            : this()
        {
            _font = font;
            _borderSide = borderSide;
        }

        /// <summary>
        /// Returns the cell text, so a descriptor shown as a string displays its data. The result
        /// is null when Data was never set.
        /// </summary>
        public override string ToString()
        {
            return _data;
        }
    }
}
