using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BelsaRio;
using BelsaRio.Core;
using BelsaRio.Models;

namespace StatsAnalyzer.Tests
{
    // Radar .dat files made in code: flash pages laid out with the program's FS_* structs and crc16, and a
    // SpeedLane file serialized by BinarySerialization with the entries speedLanePreformedQueries saves.
    public static class DatFiles
    {
        public static byte[] Record(FLASH_STORAGE_RECORD type, DateTime time, params byte[] payload)
        {
            var header = new FS_RECORD_HEADER { mark = 0xAA, type = type, len = (byte)(Marshal.SizeOf(typeof(FS_RECORD_HEADER)) + payload.Length), timet = (uint)Utility.DateTimeToUNIX(time) };
            return Utility.RawSerialize(header).Concat(payload).ToArray();
        }

        public static byte[] Speed(FLASH_STORAGE_RECORD type, DateTime time, double mph)
        {
            return Record(type, time, BitConverter.GetBytes((ushort)Math.Round(mph * 100)));
        }

        public static byte[] Page(int serial, IEnumerable<byte[]> records)
        {
            byte[] data = Enumerable.Repeat((byte)0xFF, 256).ToArray();
            int at = 0;
            foreach (byte[] record in records)
            {
                record.CopyTo(data, at);
                at += record.Length;
            }
            byte[] page = Utility.RawSerialize(new FS_PAGE_STRUCT { data = data, fsoob = new FS_OOB { version = 1, sn = serial } });
            ushort crc = new crc16(0).docrc16(page, 262);
            page[262] = (byte)crc;
            page[263] = (byte)(crc >> 8);
            return page;
        }

        public static string Write(params byte[][] pages)
        {
            string file = Path.Combine(Path.GetTempPath(), "radar-" + Guid.NewGuid().ToString("N") + ".dat");
            File.WriteAllBytes(file, pages.SelectMany(p => p).ToArray());
            return file;
        }

        [Serializable]
        private class SpeedLaneFile : ISerializable
        {
            public List<speedLanePreformedQueries.speedLaneVehicleRec> Vehicles;
            public List<speedLanePreformedQueries.speedLaneConfig> Configs;

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.SetType(typeof(speedLanePreformedQueries));
                info.AddValue("Version", 2);
                info.AddValue("Vehicles", Vehicles);
                info.AddValue("Intervals", new List<speedLanePreformedQueries.speedLaneHistogramIntervals>());
                info.AddValue("Lengths", new List<speedLanePreformedQueries.speedLaneVehicleLength>());
                info.AddValue("Configs", Configs);
                info.AddValue("avgSummaries", new List<speedLanePreformedQueries.speedLaneAvgSummaryRec>());
            }
        }

        public static string WriteSpeedLane(List<speedLanePreformedQueries.speedLaneVehicleRec> vehicles, Dictionary<string, string> config)
        {
            string file = Path.Combine(Path.GetTempPath(), "speedlane-" + Guid.NewGuid().ToString("N") + ".dat");
            var configs = config.Select(c => new speedLanePreformedQueries.speedLaneConfig { _dt = vehicles[0]._dt, _name = c.Key, _value = c.Value }).ToList();
            BinarySerialization.WriteToBinaryFile<object>(file, new SpeedLaneFile { Vehicles = vehicles, Configs = configs });
            return file;
        }
    }
}
