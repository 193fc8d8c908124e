// Stand-in for GMap.NET (not served here): a map control that places the code's markers by latitude and
// longitude (Web Mercator) on a plain background and keeps zoom and position. It fetches no tiles and
// makes no network call; the providers, access modes and tile options are kept only as settings. A marker's
// tooltip text shows beside it while the mouse is over it.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.ToolTips;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) { Lat = lat; Lng = lng; }
        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    /// <summary>Lat is the top edge and Lng the left edge.</summary>
    public struct RectLatLng
    {
        public RectLatLng(double lat, double lng, double widthLng, double heightLat) { Lat = lat; Lng = lng; WidthLng = widthLng; HeightLat = heightLat; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public double WidthLng { get; set; }
        public double HeightLat { get; set; }
        public PointLatLng LocationTopLeft => new PointLatLng(Lat, Lng);
        public PointLatLng LocationRightBottom => new PointLatLng(Lat - HeightLat, Lng + WidthLng);
    }

    public struct GPoint
    {
        public GPoint(long x, long y) { X = x; Y = y; }
        public long X { get; set; }
        public long Y { get; set; }
    }

    public enum AccessMode { ServerOnly, ServerAndCache }

    public enum MouseWheelZoomType { MousePositionAndCenter }

    /// <summary>Web Mercator with 256-pixel tiles.</summary>
    public class MercatorProjection
    {
        public static readonly MercatorProjection Instance = new MercatorProjection();

        public GPoint FromLatLngToPixel(PointLatLng p, int zoom)
        {
            double size = 256L << zoom, sin = Math.Sin(p.Lat * Math.PI / 180);
            // Latitude is not clipped in this stub, while GMap.NET first clamps it to about ±85.05
            // degrees; at ±90 the log term here becomes infinite.
            return new GPoint((long)((p.Lng + 180) / 360 * size), (long)((0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size));
        }

        public PointLatLng FromPixelToLatLng(GPoint p, int zoom)
        {
            double size = 256L << zoom;
            return new PointLatLng(90 - 360 * Math.Atan(Math.Exp((p.Y / size - 0.5) * 2 * Math.PI)) / Math.PI, p.X / size * 360 - 180);
        }
    }

    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();

        public AccessMode Mode { get; set; }

        /// <summary>No tile is fetched: gives no image and says why.</summary>
        public Image GetImageFrom(GMapProvider provider, GPoint pos, int zoom, out Exception ex)
        {
            // The provider, position and zoom are ignored in this stub, while GMap.NET returns the
            // tile image for that position, from the server or the cache.
            ex = new NotSupportedException("This map fetches no tiles.");
            return null;
        }
    }
}

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public static IWebProxy WebProxy { get; set; }
        public static int TimeoutMs { get; set; } = 10000;
        public MercatorProjection Projection => MercatorProjection.Instance;
    }

    public class BingMapProvider : GMapProvider { public static readonly BingMapProvider Instance = new BingMapProvider(); }

    public class BingSatelliteMapProvider : GMapProvider { public static readonly BingSatelliteMapProvider Instance = new BingSatelliteMapProvider(); }

    public class BingHybridMapProvider : GMapProvider { public static readonly BingHybridMapProvider Instance = new BingHybridMapProvider(); }
}

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions { DontShow }

    public enum ScaleModes { Integer }

    public class GMapControl : UserControl
    {
        private static readonly MercatorProjection proj = MercatorProjection.Instance;
        private PointLatLng position;
        private double zoom;
        private Point? dragFrom;
        private GMapMarker hovered;

        public GMapControl()
        {
            DoubleBuffered = true;
            Overlays.CollectionChanged += (s, e) =>
            {
                foreach (GMapOverlay o in e.NewItems ?? new GMapOverlay[0])
                    o.Control = this;
                Invalidate();
            };
        }

        /// <summary>
        /// Stored only: the map is never rotated in this stub, while GMap.NET turns it by this many
        /// degrees.
        /// </summary>
        public float Bearing { get; set; }
        public bool CanDragMap { get; set; } = true;
        public Color EmptyTileColor { get; set; } = Color.Navy;
        /// <summary>
        /// This and NegativeMode are stored only: GMap.NET uses them to recolour tiles, and this
        /// stub draws none.
        /// </summary>
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool MarkersEnabled { get; set; } = true;
        public int MaxZoom { get; set; } = 18;
        public int MinZoom { get; set; } = 2;
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; }
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }
        public bool IgnoreMarkerOnMouseWheel { get; set; }
        public MouseButtons DragButton { get; set; } = MouseButtons.Left;
        public GMapProvider MapProvider { get; set; }
        public GMaps Manager => GMaps.Instance;
        public ObservableCollection<GMapOverlay> Overlays { get; } = new ObservableCollection<GMapOverlay>();

        public double Zoom
        {
            get { return zoom; }
            set { zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value)); Invalidate(); }
        }

        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        /// <summary>The rectangle around the visible markers of one overlay (all overlays for null); null if none.</summary>
        public RectLatLng? GetRectOfAllMarkers(string overlayId)
        {
            var pts = Overlays.Where(o => overlayId == null || o.Id == overlayId).SelectMany(o => o.Markers).Where(m => m.IsVisible).Select(m => m.Position).ToList();
            if (pts.Count == 0)
                return null;
            double top = pts.Max(p => p.Lat), left = pts.Min(p => p.Lng);
            return new RectLatLng(top, left, pts.Max(p => p.Lng) - left, top - pts.Min(p => p.Lat));
        }

        /// <summary>Centres on the overlay's markers at the highest zoom that shows them all.</summary>
        public bool ZoomAndCenterMarkers(string overlayId)
        {
            RectLatLng? rect = GetRectOfAllMarkers(overlayId);
            if (rect == null)
                return false;
            RectLatLng r = rect.Value;
            int z = MaxZoom;
            for (; z > MinZoom; z--)
            {
                GPoint a = proj.FromLatLngToPixel(r.LocationTopLeft, z), b = proj.FromLatLngToPixel(r.LocationRightBottom, z);
                if (b.X - a.X <= Width && b.Y - a.Y <= Height)
                    break;
            }
            Zoom = z;
            Position = new PointLatLng(r.Lat - r.HeightLat / 2, r.Lng + r.WidthLng / 2);
            return true;
        }

        public Image ToImage()
        {
            Bitmap bmp = new Bitmap(Width, Height);
            DrawToBitmap(bmp, ClientRectangle);
            return bmp;
        }

        private Point ToLocal(PointLatLng p)
        {
            GPoint c = proj.FromLatLngToPixel(position, (int)zoom), q = proj.FromLatLngToPixel(p, (int)zoom);
            return new Point((int)(q.X - c.X) + Width / 2, (int)(q.Y - c.Y) + Height / 2);
        }

        private PointLatLng FromLocal(Point p)
        {
            GPoint c = proj.FromLatLngToPixel(position, (int)zoom);
            return proj.FromPixelToLatLng(new GPoint(c.X + p.X - Width / 2, c.Y + p.Y - Height / 2), (int)zoom);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // GMap.NET paints tiles here and uses this colour only where a tile is missing, but
            // this stub fills the whole control with it; polygons and routes are never drawn
            // either.
            e.Graphics.Clear(EmptyTileColor);
            if (MarkersEnabled)
            {
                foreach (GMapMarker m in Overlays.SelectMany(o => o.Markers).Where(m => m.IsVisible))
                {
                    Point p = ToLocal(m.Position);
                    m.LocalPosition = new Point(p.X + m.Offset.X, p.Y + m.Offset.Y);
                    m.OnRender(e.Graphics);
                }
                if (hovered != null && hovered.IsVisible && !string.IsNullOrEmpty(hovered.ToolTipText))
                {
                    SizeF size = e.Graphics.MeasureString(hovered.ToolTipText, hovered.ToolTip.Font);
                    RectangleF r = new RectangleF(hovered.LocalPosition.X + hovered.Size.Width, hovered.LocalPosition.Y, size.Width + 6, size.Height + 4);
                    e.Graphics.FillRectangle(Brushes.White, r);
                    e.Graphics.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                    e.Graphics.DrawString(hovered.ToolTipText, hovered.ToolTip.Font, Brushes.Black, r.X + 3, r.Y + 2);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
                position = FromLocal(e.Location);
            Zoom += e.Delta > 0 ? 1 : -1;
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanDragMap && e.Button == DragButton)
                dragFrom = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragFrom != null)
            {
                Position = FromLocal(new Point(Width / 2 - (e.X - dragFrom.Value.X), Height / 2 - (e.Y - dragFrom.Value.Y)));
                dragFrom = e.Location;
            }
            GMapMarker over = Overlays.SelectMany(o => o.Markers).LastOrDefault(m => m.IsVisible && new Rectangle(m.LocalPosition, m.Size).Contains(e.Location));
            if (over != hovered)
            {
                hovered = over;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragFrom = null;
            base.OnMouseUp(e);
        }
    }

    public class GMapOverlay
    {
        internal GMapControl Control;

        public GMapOverlay(string id)
        {
            Id = id;
            Markers.CollectionChanged += (s, e) =>
            {
                foreach (GMapMarker m in e.NewItems ?? new GMapMarker[0])
                    m.Overlay = this;
                Control?.Invalidate();
            };
        }

        public string Id { get; }
        public ObservableCollection<GMapMarker> Markers { get; } = new ObservableCollection<GMapMarker>();

        public void Clear()
        {
            Markers.Clear();
        }
    }

    public abstract class GMapMarker
    {
        internal GMapOverlay Overlay;
        /// <summary>From the marker's top-left corner to its geographic point.</summary>
        internal Point Offset;
        private bool visible = true;

        protected GMapMarker(PointLatLng pos)
        {
            Position = pos;
        }

        public PointLatLng Position { get; set; }
        public object Tag { get; set; }
        public Point LocalPosition { get; set; }
        public Size Size { get; set; }
        public string ToolTipText { get; set; }
        public GMapToolTip ToolTip { get; set; } = new GMapToolTip();

        public bool IsVisible
        {
            get { return visible; }
            set { visible = value; Overlay?.Control?.Invalidate(); }
        }

        public virtual void OnRender(Graphics g)
        {
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType { purple_small }

    /// <summary>A small pin whose point sits on the marker's position.</summary>
    public class GMarkerGoogle : GMapMarker
    {
        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type) : base(p)
        {
            Size = new Size(12, 20);
            Offset = new Point(-6, -20);
        }

        public override void OnRender(Graphics g)
        {
            int x = LocalPosition.X, y = LocalPosition.Y, w = Size.Width;
            g.FillEllipse(Brushes.Purple, x, y, w, w);
            g.FillPolygon(Brushes.Purple, new[] { new Point(x + 1, y + w / 2 + 2), new Point(x + w - 1, y + w / 2 + 2), new Point(x + w / 2, y + Size.Height) });
        }
    }
}

namespace GMap.NET.WindowsForms.ToolTips
{
    /// <summary>How a marker's tooltip text is drawn.</summary>
    public class GMapToolTip
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9f);
    }
}
