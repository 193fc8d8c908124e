/*
 * Shortens a string array to at most maxCount entries by folding the overflow into the last entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    public class StringHelpers
    {
        public static string[] CompactList(string[] inList,int maxCount)
        {
            List<string> theList = new List<string>();
            if (inList.Length <= maxCount)
            {
                theList.AddRange(inList);
            }
            else
            {
                int i = 0;
                // For example, with 5 items and maxCount 3, items 0 and 1 are kept and items 2 to
                // 4 are joined with a trailing space. A maxCount of 0 still yields one joined
                // entry.
                for(;i<maxCount - 1;++i)
                {
                    theList.Add(inList[i]);
                }
                StringBuilder sb = new StringBuilder();
                for(;i<inList.Length;++i)
                {
                    sb.Append(inList[i]);
                    sb.Append(" ");
                }
                theList.Add(sb.ToString());
            }
            return theList.ToArray();
        }
    }
}
