/*
 * Holds a latitude, longitude and altitude and formats them as text with seven decimals. A point
 * at exactly zero latitude and longitude counts as empty, and a zero altitude is left out.
 */
using System;

namespace BelsaRio.StatsAnalyzer
{
  public class GPS
  {
    public double Lon { get; set; }  //longitude
    public double Lat { get; set; }  //latitude
    public double Alt { get; set; }  //altitude

    public override string ToString()
    {
      if (IsEmpty)
        return "GPS location info not present";

      if (Alt == 0)
        return string.Format("{0}, {1}", Math.Round(Lat, 7).ToString("F7"), Math.Round(Lon, 7).ToString("F7"));

      return string.Format("{0}, {1}, {2}", Math.Round(Lat, 7).ToString("F7"), Math.Round(Lon, 7).ToString("F7"), Math.Round(Alt, 7).ToString("F7"));

    }

    public GPS()
    {
      Lon = 0;
      Lat = 0;
      Alt = 0;
    }

    public bool IsEmpty { get { return ((Lat == 0) && (Lon == 0)); } }
  }
}
