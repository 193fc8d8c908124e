/*
 * Accumulates per-cell speed statistics: a record count, a speed total, the top speed and a list
 * of every speed. AddRecord feeds it single records and AddCell merges another cell's totals and
 * speeds into it. The stored speeds let EightFiveSpeedStr compute the 85th percentile speed on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelsaRio.Models
{
    /// <summary>
    /// Holds stats for a cell.
    /// </summary>
	[Serializable]
	public class BikeTrackCell
    {
        List<double> m_speedRec;

        public double totalSpeed;
        public int noOfRecords;

        public double MaxSpeed;

        /// <summary>
        /// Constructor for the BikeTrackCell.
        /// </summary>
        public BikeTrackCell()
        {
            m_speedRec = new List<double>();
            // Starts at -1 so that the first record, with any non-negative speed, becomes the
            // maximum.
            MaxSpeed = -1;
        }

        public double[] getAllSpeeds()
        {
            return m_speedRec.ToArray();
        }

        public void AddRecord(BikeTrackRawData rec)
        {
            noOfRecords++;
            totalSpeed += rec.speed;

            if (rec.speed > MaxSpeed)
                MaxSpeed = rec.speed;

            m_speedRec.Add(rec.speed);
        }

        /// <summary>
        /// A null cell is ignored. Merging adds the totals, keeps the larger maximum and appends
        /// all of the other cell's speeds.
        /// </summary>
        public void AddCell(BikeTrackCell toAdd)
        {
            if(toAdd == null)
                return;

            totalSpeed += toAdd.totalSpeed;
            noOfRecords += toAdd.noOfRecords;

            if (toAdd.MaxSpeed > MaxSpeed)
                MaxSpeed = toAdd.MaxSpeed;

            m_speedRec.AddRange(toAdd.m_speedRec);

        }

        public string EightFiveSpeedStr
        {
            get
            {
                if (m_speedRec.Count == 0)
                    return "0.0";
                // Sorts the stored list in place, so getAllSpeeds returns sorted speeds after this
                // has been read.
                m_speedRec.Sort();
                // Integer division picks the position. For example, 10 speeds give index 8, the
                // ninth smallest, and a single speed gives index 0.
                int index = m_speedRec.Count * 85/100;
                return m_speedRec[index].ToString("0.0");
            }
        }
    }
}
