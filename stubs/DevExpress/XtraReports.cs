// Stand-in for DevExpress XtraReports.UI (not served here): a report keeps its bands and controls with
// every value, font, border and size the program sets, binds the detail band to the rows of its data
// source, raises BeforePrint on each control as it renders, and lays the result out on pages
// (XtraPrinting.Page) that the preview, printing and the exports use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin }
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) { PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; }
        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public void Add(string propertyName, object dataSource, string dataMember) => Add(new XRBinding(propertyName, dataSource, dataMember));
    }

    /// <summary>A list whose items learn their parent control when added.</summary>
    public class XRCollection<T> : IEnumerable<T> where T : XRControl
    {
        readonly XRControl owner;
        readonly List<T> items = new List<T>();
        internal XRCollection(XRControl owner) { this.owner = owner; }

        public int Count => items.Count;
        public T this[int index] => items[index];
        public void Add(T item) { item.Parent = owner; items.Add(item); }
        public void AddRange(T[] range) { foreach (var i in range) Add(i); }
        public void Remove(T item) { items.Remove(item); }
        public int IndexOf(T item) => items.IndexOf(item);
        public void Clear() => items.Clear();
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Base of all report elements. Font, colours, borders, alignment and padding that are not
    /// set are taken from the parent, as a report lays them out.</summary>
    public class XRControl : Component
    {
        Font font;
        Color? foreColor, backColor;
        BorderSide? borders;
        TextAlignment? textAlignment;
        PaddingInfo? padding;
        internal float? widthF, heightF;

        public XRControl() { Controls = new XRCollection<XRControl>(this); }

        public string Name { get; set; }
        public virtual string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool CanShrink { get; set; }
        public float Dpi { get; set; } = 100F;
        public XRControl Parent { get; internal set; }
        public XRCollection<XRControl> Controls { get; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public event PrintEventHandler BeforePrint;

        public Font Font { get => font ?? Parent?.Font ?? DefaultFont; set => font = value; }
        public Color ForeColor { get => foreColor ?? Parent?.ForeColor ?? Color.Black; set => foreColor = value; }
        public Color BackColor { get => backColor ?? Parent?.BackColor ?? Color.Transparent; set => backColor = value; }
        public BorderSide Borders { get => borders ?? Parent?.Borders ?? BorderSide.None; set => borders = value; }
        public TextAlignment TextAlignment { get => textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; set => textAlignment = value; }
        public PaddingInfo Padding { get => padding ?? Parent?.Padding ?? new PaddingInfo(2, 2, 0, 0, 100F); set => padding = value; }

        internal static readonly Font DefaultFont = new Font("Arial", 9.75F);

        public PointFloat LocationFloat { get; set; }
        public virtual float WidthF { get => widthF ?? 100F; set => widthF = value; }
        public virtual float HeightF { get => heightF ?? 25F; set => heightF = value; }
        public int Width { get => (int)WidthF; set => WidthF = value; }
        public int Height { get => (int)HeightF; set => HeightF = value; }
        public SizeF SizeF { get => new SizeF(WidthF, HeightF); set { WidthF = value.Width; HeightF = value.Height; } }

        /// <summary>The band this control lies in; a band is its own.</summary>
        public Band Band => this as Band ?? Parent?.Band;

        /// <summary>Sets bound properties from the current data row, then raises BeforePrint; false when cancelled.</summary>
        internal bool Prepare(DataRow row)
        {
            if (row != null)
                foreach (var b in DataBindings)
                    if (b.DataMember != null && row.Table.Columns.Contains(b.DataMember) && b.PropertyName == "Text")
                    {
                        object value = row[b.DataMember];
                        Text = value == DBNull.Value ? "" : Convert.ToString(value);
                    }
            var e = new PrintEventArgs();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel && Visible;
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }

    public class XRTableCell : XRControl
    {
        public XRTableRow Row => Parent as XRTableRow;
        public int Index => Row == null ? -1 : Row.Cells.IndexOf(this);
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRCollection<XRTableCell>(this); }
        public XRCollection<XRTableCell> Cells { get; }
        public XRTable Table => Parent as XRTable;

        public override float HeightF
        {
            get => heightF ?? (Table != null && Table.Rows.Count > 0 ? Table.HeightF / Table.Rows.Count : 25F);
            set => heightF = value;
        }

        public override float WidthF { get => widthF ?? Table?.WidthF ?? 100F; set => widthF = value; }

        /// <summary>The width of each cell: its own when set, else an equal share of what is left of the row.</summary>
        internal float[] CellWidths()
        {
            float used = Cells.Where(c => c.widthF.HasValue).Sum(c => c.widthF.Value);
            int unset = Cells.Count(c => !c.widthF.HasValue);
            float share = unset > 0 ? Math.Max(0, WidthF - used) / unset : 0;
            return Cells.Select(c => c.widthF ?? share).ToArray();
        }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRCollection<XRTableRow>(this); }
        public XRCollection<XRTableRow> Rows { get; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Fits the table's width to its widest row.</summary>
        public void AdjustSize()
        {
            if (Rows.Count > 0)
                WidthF = Rows.Max(r => r.CellWidths().Sum());
        }
    }

    public class Band : XRControl
    {
        public virtual BandKind BandKind => BandKind.Detail;
        public PageBreak PageBreak { get; set; }
        public override float HeightF { get => heightF ?? 0F; set => heightF = value; }
    }

    public class DetailBand : Band { public override BandKind BandKind => BandKind.Detail; }
    public class PageHeaderBand : Band { public override BandKind BandKind => BandKind.PageHeader; }
    public class ReportFooterBand : Band { public override BandKind BandKind => BandKind.ReportFooter; }
    public class ReportHeaderBand : Band { public override BandKind BandKind => BandKind.ReportHeader; }
    public class TopMarginBand : Band { public override BandKind BandKind => BandKind.TopMargin; }
    public class BottomMarginBand : Band { public override BandKind BandKind => BandKind.BottomMargin; }

    public class BandCollection : IEnumerable<Band>
    {
        readonly XRControl owner;
        readonly List<Band> bands = new List<Band>();
        internal BandCollection(XRControl owner) { this.owner = owner; }

        public int Count => bands.Count;
        public Band this[int index] => bands[index];
        public Band this[BandKind kind] => bands.FirstOrDefault(b => b.BandKind == kind);
        public void Add(Band band) { band.Parent = owner; bands.Add(band); }
        public void AddRange(Band[] range) { foreach (var b in range) Add(b); }
        public void Remove(Band band) => bands.Remove(band);
        public IEnumerator<Band> GetEnumerator() => bands.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A band with bands of its own, rendered after the master report's detail rows.</summary>
    public class DetailReportBand : Band
    {
        public DetailReportBand() { Bands = new BandCollection(this); }
        public override BandKind BandKind => BandKind.DetailReport;
        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class XtraReport : Band, ISupportInitialize
    {
        PaperKind paperKind = PaperKind.Letter;
        int? pageWidth, pageHeight;

        public XtraReport()
        {
            Bands = new BandCollection(this);
            Pages = new PageList();
            PrintingSystem = new PrintingSystem(this);
        }

        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public ReportUnit ReportUnit { get; set; }
        public string Version { get; set; }
        public PageList Pages { get; }
        public PrintingSystem PrintingSystem { get; }

        public PaperKind PaperKind { get => paperKind; set => paperKind = value; }

        public int PageWidth
        {
            get => pageWidth ?? PaperWidth;
            set => pageWidth = value;
        }

        public int PageHeight
        {
            get => pageHeight ?? PaperHeight;
            set => pageHeight = value;
        }

        int PaperWidth => paperKind == PaperKind.A4 ? 827 : 850;
        int PaperHeight => paperKind == PaperKind.A4 ? 1169 : paperKind == PaperKind.Legal ? 1400 : 1100;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Renders the bands into Pages, replacing what was there.</summary>
        public void CreateDocument() => CreateDocument(false);

        public void CreateDocument(bool buildPagesInBackground)
        {
            Pages.Clear();
            Pages.AddRange(new ReportRenderer(this).Render());
        }

        void EnsureDocument()
        {
            if (Pages.Count == 0)
                CreateDocument();
        }

        public void ExportToPdf(string path) { EnsureDocument(); using (var fs = File.Create(path)) DocumentExport.Pdf(Pages, fs); }
        public void ExportToXls(string path, XlsExportOptions options) { using (var fs = File.Create(path)) ExportToXls(fs, options); }
        public void ExportToXls(Stream stream, XlsExportOptions options) { EnsureDocument(); DocumentExport.Spreadsheet(Pages, stream, false); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { EnsureDocument(); using (var fs = File.Create(path)) DocumentExport.Spreadsheet(Pages, fs, true); }
        public void ExportToCsv(string path) { using (var fs = File.Create(path)) ExportToCsv(fs); }
        public void ExportToCsv(Stream stream) { EnsureDocument(); DocumentExport.Csv(Pages, stream); }
        public void ExportToImage(string path) { EnsureDocument(); DocumentExport.Image(Pages, path); }

        /// <summary>Shows the system's print dialog and prints the pages to the printer chosen there.</summary>
        public void PrintDialog()
        {
            EnsureDocument();
            using (var doc = DocumentPrinting.CreatePrintDocument(Pages))
            using (var dlg = new System.Windows.Forms.PrintDialog { Document = doc, UseEXDialog = true })
                if (dlg.ShowDialog() == DialogResult.OK)
                    doc.Print();
        }

        public void Print()
        {
            EnsureDocument();
            using (var doc = DocumentPrinting.CreatePrintDocument(Pages))
                doc.Print();
        }

        public void ShowPreview() { EnsureDocument(); new PreviewForm(this).Show(); }
        public void ShowPreviewDialog() { EnsureDocument(); using (var f = new PreviewForm(this)) f.ShowDialog(); }
    }

    /// <summary>Lays a report's bands out on pages, in hundredths of an inch.</summary>
    internal class ReportRenderer
    {
        readonly XtraReport report;
        readonly List<Page> pages = new List<Page>();
        Page page;
        float y, x0;
        bool pageHasBody;

        public ReportRenderer(XtraReport report) { this.report = report; x0 = report.Margins.Left; }

        float Bottom => report.PageHeight - report.Margins.Bottom;

        public List<Page> Render()
        {
            NewPage();
            RenderBody(report, report.Bands, Rows(report.DataSource, report.DataMember));
            if (report.Bands[BandKind.PageFooter] is Band footer && footer.Prepare(null))
            {
                y = Math.Max(y, Bottom - footer.HeightF);
                RenderBand(footer, null, false);
            }
            return pages;
        }

        /// <summary>Report header, the detail band once per data row, detail report bands, report footer.</summary>
        void RenderBody(XtraReport source, IEnumerable<Band> bands, List<DataRow> rows)
        {
            var list = bands.ToList();
            var header = list.FirstOrDefault(b => b.BandKind == BandKind.ReportHeader);
            if (header != null && header.Prepare(null))
                RenderBand(header, null, true);
            var detail = list.FirstOrDefault(b => b.BandKind == BandKind.Detail);
            if (detail != null)
                for (int i = 0; i < rows.Count; i++)
                    RenderEntry(detail, rows[i], i == 0, i == rows.Count - 1, () => RenderBand(detail, rows[i], true));
            var subs = list.OfType<DetailReportBand>().ToList();
            for (int i = 0; i < subs.Count; i++)
                RenderEntry(subs[i], null, i == 0, i == subs.Count - 1,
                    () => RenderBody(source, subs[i].Bands, Rows(subs[i].DataSource ?? source.DataSource, subs[i].DataMember ?? source.DataMember)));
            var footer = list.FirstOrDefault(b => b.BandKind == BandKind.ReportFooter);
            if (footer != null && footer.Prepare(null))
                RenderBand(footer, null, true);
        }

        static List<DataRow> Rows(object dataSource, string dataMember)
        {
            DataTable table = dataSource as DataTable;
            if (dataSource is DataSet ds && ds.Tables.Count > 0)
                table = !string.IsNullOrEmpty(dataMember) && ds.Tables.Contains(dataMember) ? ds.Tables[dataMember] : ds.Tables[0];
            return table == null ? new List<DataRow> { null } : table.Rows.Cast<DataRow>().ToList();
        }

        /// <summary>One entry of a band: page breaks before and after it as the band asks.</summary>
        void RenderEntry(Band band, DataRow row, bool first, bool last, Action render)
        {
            if (!band.Prepare(row))
                return;
            var pb = band.PageBreak;
            if ((pb == PageBreak.BeforeBand || (pb == PageBreak.BeforeBandExceptFirstEntry && !first)) && pageHasBody)
                NewPage();
            render();
            if ((pb == PageBreak.AfterBand || (pb == PageBreak.AfterBandExceptLastEntry && !last)) && pageHasBody)
                NewPage();
        }

        void NewPage()
        {
            page = new Page(report.PageWidth, report.PageHeight);
            pages.Add(page);
            y = report.Margins.Top;
            pageHasBody = false;
            if (report.Bands[BandKind.PageHeader] is Band header && header.Prepare(null))
                RenderBand(header, null, false);
        }

        /// <summary>Places a band at the current height, on a new page when it does not fit; a subreport
        /// in it runs on through the pages after the band's other controls.</summary>
        void RenderBand(Band band, DataRow row, bool body)
        {
            var bricks = new List<Brick>();
            float bottom = band.HeightF;
            var subs = new List<XRSubreport>();
            foreach (var c in band.Controls)
                if (c is XRSubreport sub)
                    subs.Add(sub);
                else
                    bottom = Math.Max(bottom, RenderControl(c, x0, 0, row, bricks));
            if (body && pageHasBody && y + bottom > Bottom)
                NewPage();
            foreach (var b in bricks)
                page.Bricks.Add(b.Moved(0, y));
            float bandTop = y;
            y += bottom;
            pageHasBody |= body;
            foreach (var sub in subs)
            {
                if (!sub.Prepare(row) || sub.ReportSource == null)
                    continue;
                var source = sub.ReportSource;
                float saveX = x0;
                x0 += sub.LocationFloat.X;
                y = bandTop + sub.LocationFloat.Y;
                if (source.Bands[BandKind.PageHeader] is Band header && header.Prepare(null))
                    RenderBand(header, null, true);
                RenderBody(source, source.Bands, Rows(source.DataSource, source.DataMember));
                x0 = saveX;
            }
        }

        /// <summary>Adds the control's bricks at offsets from (x, y) in the band; returns the bottom it reaches.</summary>
        float RenderControl(XRControl c, float x, float y, DataRow row, List<Brick> bricks)
        {
            if (!c.Prepare(row))
                return 0;
            x += c.LocationFloat.X;
            y += c.LocationFloat.Y;
            if (c is XRTable table)
            {
                foreach (var r in table.Rows)
                {
                    if (!r.Prepare(row))
                        continue;
                    float cx = x;
                    for (int i = 0; i < r.Cells.Count; i++)
                    {
                        var cell = r.Cells[i];
                        if (!cell.Prepare(row))
                            continue;
                        float w = r.CellWidths()[i];
                        if (w > 0)
                            bricks.Add(Brick.Of(cell, new RectangleF(cx, y, w, r.HeightF)));
                        cx += w;
                    }
                    y += r.HeightF;
                }
                return y;
            }
            var rect = new RectangleF(x, y, c.WidthF, c.HeightF);
            bricks.Add(Brick.Of(c, rect));
            float bottom = rect.Bottom;
            foreach (var child in c.Controls)
                bottom = Math.Max(bottom, RenderControl(child, x, y, row, bricks));
            return bottom;
        }
    }
}
