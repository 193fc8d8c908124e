/*
 * Stores a window's location and size as one string made from Point and Size ToString output, and
 * reads either part back. Both readers share one private parser, which returns a boxed Point or
 * Size, or null when the string is empty, incomplete or outside the combined screen limits, so the
 * caller's default is used instead.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    static class PeakPlot_RTGDebug_RegistryKeyHelper
    {
        public static string GenRegistryKeyStringForLocationSize(Point location, Size size)
        {
            return location.ToString() + size.ToString();
        }

        public static Point GetLocationFromRegistryString(string registryString, Point defaultPoint)
        {
            return (Point)(ParseFromPeakPlotRegistryKeyStrFor(registryString, true) ?? defaultPoint);
        }

        public static Size GetSizeFromRegistryString(string registryString, Size defaultSize)
        {
            return (Size)(ParseFromPeakPlotRegistryKeyStrFor(registryString, false) ?? defaultSize);
        }

        private static object ParseFromPeakPlotRegistryKeyStrFor(string registryString, bool isLocation)
        {
            // Splitting on braces and dropping empty pieces turns
            // "{X=10,Y=20}{Width=300,Height=200}" into "X=10,Y=20" and "Width=300,Height=200".
            string[] split = registryString?.Split(new[] { '{', '}' })?.Where(str => !string.IsNullOrEmpty(str))?.ToArray();
            if (split == null || split.Length == 0)
                return null;

            // The 12-pixel margin requires a location to start at least 12 pixels inside the
            // limits, while a size may exceed them by up to 12.
            int size = 12;
            if (split.Length == 2)
            {
                // Splitting on '=' and ',' gives ["X","10","Y","20"], so the numbers sit at
                // indexes 1 and 3; malformed text throws here rather than returning null.
                var locationSplit = split[0].Split('=', ',');
                int x = Int32.Parse(locationSplit[1]);
                int y = Int32.Parse(locationSplit[3]);

                var sizeSplit = split[1].Split('=', ',');
                int w = Int32.Parse(sizeSplit[1]);
                int h = Int32.Parse(sizeSplit[3]);

                // The summed widths and summed heights of all screens form the limits, however the
                // screens are arranged.
                int maxWidth = Screen.AllScreens.Sum(screen => screen.Bounds.Width);
                int maxHeight = Screen.AllScreens.Sum(screen => screen.Bounds.Height);

                var p = new Point(x, y);
                var s = new Size(w, h);

                if (isLocation)
                {
                    if (p.X <= maxWidth - size &&
                        p.Y <= maxHeight - size &&
                        !IsLessThanZero(x, y))
                        return p;
                }
                else
                {
                    // With one 1920x1080 screen, location 100,100 and size 1900x900 put the right
                    // edge at 2000, past 1932, so null is returned.
                    if (p.X + s.Width <= maxWidth + size &&
                        p.Y + s.Height <= maxHeight + size &&
                        s.Width <= maxWidth + size &&
                        s.Height <= maxHeight + size &&
                        !IsLessThanZero(x, y, w, h))
                        return s;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if any value is negative, and false when none are given.
        /// </summary>
        private static bool IsLessThanZero(params int[] valArr)
        {
            for (var i = 0; i < valArr.Length; i++)
                if (valArr[i] < 0)
                    return true;
            return false;
        }



    }
}
