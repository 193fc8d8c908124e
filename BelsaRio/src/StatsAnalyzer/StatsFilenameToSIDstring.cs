/*
 * Returns the second piece of a stats file name split on '-' and '.', but only if it begins with
 * "000"; otherwise returns an empty string.
 */
using System;

namespace BelsaRio.StatsAnalyzer
{
  //Stats File naming convention:  Date-SID.TwelveHexDigits.dat
  public static class StatsFilenameToSIDstring
  {
    public static string getSerialID(string filename)
    {
      string[] w = filename.Split(new char[] { '-', '.' });
      if (w.Length > 2)
      {
        string s = w[1];
        if (s.StartsWith("000"))
          return s;
      }

      return string.Empty;
    }
  }
}
