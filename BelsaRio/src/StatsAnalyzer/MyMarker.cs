/*
 * Draws a Google-style map marker with its text label written over it in 8-point yellow Arial. The
 * base icon is drawn first, then the label, centred horizontally within the marker's own bounds.
 */
using System;
using GMap.NET.WindowsForms.Markers;
using GMap.NET;
using System.Drawing;

namespace BelsaRio.StatsAnalyzer
{
  //Text label drawn over Google Map marker
  public class MyMarker : GMarkerGoogle
  {
    [NonSerialized]
    SolidBrush m_brush;
    Font m_font;
    StringFormat m_format;
    string m_lbl;

    public MyMarker(PointLatLng pnt, GMarkerGoogleType t, string lbl) : base(pnt, t)
    {
      m_font = new Font("Arial", 8);
      m_brush = new SolidBrush(Color.Yellow);
      m_format = new StringFormat();
      m_format.LineAlignment = StringAlignment.Near;
      m_format.Alignment = StringAlignment.Center;

      // The label is trimmed once here, so a null label throws at construction.
      m_lbl = lbl.Trim();          
     }

     public override void OnRender(Graphics g)
     {
       base.OnRender(g);
       // The text area starts 2 pixels below the marker's top and is 4 pixels shorter, so it ends
       // 2 pixels above the bottom.
       PointF pf = new PointF( Convert.ToSingle(LocalPosition.X), Convert.ToSingle(LocalPosition.Y) + 2);
       SizeF sf = new SizeF( Convert.ToSingle( Size.Width ), Convert.ToSingle(Size.Height) - 4 );
       RectangleF rf = new RectangleF(pf, sf);
       g.DrawString(m_lbl, m_font, m_brush, rf, m_format);
     }

  }
}
