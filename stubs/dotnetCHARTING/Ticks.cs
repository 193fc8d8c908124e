// Stand-in for dotnetCHARTING (not served here): spacing of axis ticks.
using System;
using System.Linq;

namespace dotnetCHARTING
{
    internal static class Ticks
    {
        // 1, 2 or 5 times a power of ten, at least the rough step.
        internal static double NiceStep(double rough)
        {
            double p = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            return new[] { 1, 2, 5, 10 }.Select(m => m * p).First(s => s >= rough);
        }

        // A step in days that reads well on a time axis (seconds up to years), at least the rough step.
        internal static double TimeStep(double rough)
        {
            double[] secs = { 1, 5, 15, 30, 60, 300, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400, 172800, 604800, 2592000, 7776000, 31536000 };
            double s = secs.FirstOrDefault(v => v / 86400 >= rough);
            return s > 0 ? s / 86400 : NiceStep(rough / 365) * 365;
        }
    }
}
