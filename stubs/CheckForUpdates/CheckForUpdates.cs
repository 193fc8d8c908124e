// Stand-in for the maker's update check (its update service can't be had here): the Dashboard
// creates it at start, when the CheckForUpdates setting is on. It contacts nothing and finds no update.
using System;

namespace BelsaRio.StatsAnalyzer.UpdateAPI
{
    public class CheckForUpdates
    {
        /// <param name="oem">The program's oemenum value.</param>
        public CheckForUpdates(bool isConfigTool, Enum oem, bool atStartup)
        {
        }
    }
}
