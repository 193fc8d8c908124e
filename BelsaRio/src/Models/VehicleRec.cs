/*
 * Describes one vehicle length class. ToString returns ClassName when it is set. Otherwise a last
 * class formats PreviousLength with the greater-or-equal text, and any other class formats
 * SizeLimit with the less-than text.
 */
using System;

namespace BelsaRio.Models
{
  [Serializable]
  public class VehicleRec
  {
    public double PreviousLength { get; set; }
    public int ClassNo { get; set; }
    public double SizeLimit { get; set; }
    public string ClassName { get; set; }
    public bool LastClass { get; set; }

    public VehicleRec()
    {
      PreviousLength = 0;
      LastClass = false;
    }

    public override string ToString()
    {
      if(!string.IsNullOrEmpty(ClassName))
      {
        return ClassName;
      }

      if(LastClass)
      {
        return string.Format(StatsAnalyzer.Internationalization.CodeStrings.HARD_LengthGTEQFormat, PreviousLength);
      }

      return string.Format(StatsAnalyzer.Internationalization.CodeStrings.HARD_LengthLTFormat, SizeLimit);
    }
  }
}
