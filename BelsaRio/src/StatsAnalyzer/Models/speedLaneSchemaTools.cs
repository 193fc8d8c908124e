/*
 * Turns the records of a speed-lane query object into vehicle class statistics. Static helpers
 * total class counts per hour into a text dump, and bin vehicle lengths into a class histogram
 * over a time window. An instance copies the configuration variables once, in its constructor,
 * into a name-to-value dictionary. GetVehicleClassificationBins reads the class boundaries B1 to
 * B7 from that dictionary, and GetVehicleClass and BuildHistoFromTargets take those boundaries as
 * their class list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BelsaRio.StatsAnalyzer.Models
{
    public class speedLaneSchemaTools
    {
        private Dictionary<string, string> _radarVariables;
        private speedLanePreformedQueries _datFileContent;

        public static string DumpVehicleClassifications(speedLanePreformedQueries schema)
        {
            var classStatsByHour = new Dictionary<int, int[]>();
            var result = new StringBuilder();

            foreach (var vehRec in schema.getSpeedLaneClassHistogram())
            {
                // Collapses the 8-by-8 count grid over its first index, so classTots[j] is the
                // column total for class j.
                var classTots = new int[8];

                for (int i = 0; i < 8; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        classTots[j] += vehRec._cntsBylaneNo[i, j];
                    }
                }

                // Compute the hour containing the timestamp. If the minute containing the timestamp is 0, it belongs
                // to the previous hour.
                var hour = vehRec._loggedDT.Hour;
                // For example, 14:20 is added to hour 14 and 14:00 to hour 13.
                if (vehRec._loggedDT.Minute == 0)
                {
                    hour--;
                }

                if (classStatsByHour.ContainsKey(hour))
                {
                    var classHist = classStatsByHour[hour];
                    for (int i = 0; i < classHist.Length; i++)
                    {
                        classHist[i] += classTots[i];
                    }
                }
                else
                {
                    // The first record for an hour stores its own array, and later records of that
                    // hour add into that array in place.
                    classStatsByHour[hour] = classTots;
                }
            }

            foreach (var pair in classStatsByHour)
            {
                // Hours are written in dictionary enumeration order, not sorted by hour.
                result.Append(string.Format
                    ("{0}: b1:{1} b2:{2} b3:{3} b4:{4} b5:{5} b6:{6} b7:{7}",
                    pair.Key, pair.Value[0], pair.Value[1], pair.Value[2],
                    pair.Value[3], pair.Value[4], pair.Value[5], pair.Value[6],
                    pair.Value[7]));
                result.Append(Environment.NewLine);
            }

            return result.ToString();
        }

        /// <summary>
        /// Counts only vehicles whose timestamp lies strictly between startTime and stopTime, keyed
        /// by class index. A class with no vehicles gets no key.
        /// </summary>
        public static Dictionary<int, int> BuildHistoFromTargets(speedLanePreformedQueries schema,  List<double> vehicleClasses,
            DateTime startTime, DateTime stopTime)
        {
            var histo = new Dictionary<int, int>();

            foreach (var vehRec in schema.getSpeedLaneVehicles())
            {
                if (vehRec._dt > startTime && vehRec._dt < stopTime)
                {
                    // Scales the raw length by 0.01, divides by the feet-to-meters factor and
                    // rounds to one decimal. For example, a raw 1524 gives 15.24 / 0.3048 = 50.0.
                    var rawLenInCm = Math.Round(vehRec._length * 0.01 / Constants.feetToMeters, 1);

                    int vehClass = GetVehicleClass(rawLenInCm, vehicleClasses);

                    if (histo.ContainsKey(vehClass))
                    {
                        histo[vehClass]++;
                    }
                    else
                    {
                        histo[vehClass] = 1;
                    }
                }
            }

            return histo;
        }


        /// <summary>
        /// Returns how many boundaries lie at or below the length rounded to two decimals, capped
        /// at Count - 1. With bins {10, 20, 40}, 5 gives 0, 20 gives 2 and 39.9 gives 2, while 50
        /// gives 2 through the early return. The loop stops at the first boundary above the length,
        /// so the result relies on ascending boundaries. An empty list throws on the first line.
        /// </summary>
        public static int GetVehicleClass(double len, List<double> classLengths)
        {
            if (len > classLengths[classLengths.Count-1]) return classLengths.Count - 1;

            var index = 0;
            var vehLen = Math.Round(len, 2);
            foreach (var classLen in classLengths)
            {
                if (classLen <= vehLen)
                {
                    index++;
                }
                else
                {
                    break;
                }
            }

            // Reached when the rounded length equals the last boundary, for example 39.999
            // rounding to 40, because the early return only catches lengths above it.
            if (index >= classLengths.Count)
            {
                index--;
            }
            return index;
        }

        /// <summary>
        /// A name that appears more than once keeps its last value.
        /// </summary>
        private void ExtractRadarVariables()
        {
            _radarVariables = new Dictionary<string, string>();
            foreach (var kvp in _datFileContent.getSpeedLaneConfigVars())
            {
                _radarVariables[kvp._name] = kvp._value;
            }
        }

        /// <summary>
        /// The variable dictionary is filled once here, so GetVehicleClassificationBins works from
        /// this snapshot.
        /// </summary>
        public speedLaneSchemaTools(speedLanePreformedQueries datFileContent)
        {
            _datFileContent = datFileContent;
            ExtractRadarVariables();
        }

        public List<double> GetVehicleClassificationBins()
        {
            var vehicleClassBins = new List<double>();
            for (int i = 1; i <= 7; i++)
            {
                var key = string.Format("B{0}", i);
                if (_radarVariables.ContainsKey(key))
                {
                    var binVal = Convert.ToDouble(_radarVariables[key]);
                    if (binVal == 0)
                    {
                        break;
                    }
                    vehicleClassBins.Add(binVal);
                }
                else
                {
                    throw new ArgumentException(string.Format("{0} not found in the dat file content", key));
                }
            }
            return vehicleClassBins;
        }
    }
}
