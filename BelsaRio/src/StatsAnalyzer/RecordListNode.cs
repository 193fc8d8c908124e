/*
 * Ties a GPS location to a start time, span, text tag and an optional record set. The
 * parameterless constructor fills in a fixed start time and span, an empty location and an empty
 * tag.
 */
using System;
using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer
{
  public class RecordListNode
  {
    public GPS Location { get; set; }  //GPS coordinates
    public DateTime StartTime { get; set; }
    public TimeSpan RecordSpan { get; set; }
    public string LocationTag { get; set; }
    public RecordSetWithLocation RecordSet { get; set; }

    public RecordListNode()
    {
      Location = new GPS();
      StartTime = new DateTime(2001, 9, 11, 8, 46, 0);

      RecordSpan = new TimeSpan(12, 4, 22, 12);

      LocationTag = "";
      RecordSet = null;
    }

    public RecordListNode(GPS loc)
      : this()
    {
      Location = loc;
      // The tag is the location's own text, so an empty location gives the "not present" message.
      LocationTag = Location.ToString();
      RecordSet = null;
    }

  }
}
