/*
 * Builds radar input files byte by byte for the other tests. Record writes a header holding the
 * record type, total length and time, then the payload; Speed and Location build speed and
 * position records on top of it. Page packs records into a 0xFF-filled 256-byte data area with a
 * serial number and writes a CRC after it, and Write joins pages into one temporary .dat file.
 * WriteSpeedLane instead serializes vehicle and config lists under the speedLanePreformedQueries
 * type. Every file gets a fresh GUID name in the temp folder, and the caller deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BelsaRio;
using BelsaRio.Core;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Data;
using Xunit;

namespace StatsAnalyzer.Tests
{
    // Radar .dat files made in code: flash pages laid out with the program's FS_* structs and crc16, and a
    // SpeedLane file serialized by BinarySerialization with the entries speedLanePreformedQueries saves.
    public static class DatFiles
    {
        // A new project of that name, and the flash-page file imported into it as the import dialog does (every
        // record set), the project read back.
        public static ProjectModel Project(string name)
        {
            var api = new ProjectApi();
            api.AddProject(name, string.Empty);
            return api.FetchByName(name, out string error);
        }

        public static ProjectModel ImportFlash(ProjectModel project, string file)
        {
            // -1 means no import yet. ImportRecList updates it by ref, and the same variable is
            // carried through the loop, so each record set is passed the id the previous one left.
            int importId = -1;
            foreach (var set in new RadarFile().BuildRecordSets(file))
                Assert.True(new RadarFile().ImportRecList(file, project.Id, set, ref importId, "0000000001A3"));
            // Reread from the database so the project's stats reflect every imported set.
            return new ProjectApi().FetchByIdFromDb(project.Id, out string error);
        }

        public static byte[] Record(FLASH_STORAGE_RECORD type, DateTime time, params byte[] payload)
        {
            // len counts the marshalled header as well as the payload, so a speed record's len is
            // the header size plus 2. The time is stored as the value Utility.DateTimeToUNIX
            // gives, cast to uint.
            var header = new FS_RECORD_HEADER { mark = 0xAA, type = type, len = (byte)(Marshal.SizeOf(typeof(FS_RECORD_HEADER)) + payload.Length), timet = (uint)Utility.DateTimeToUNIX(time) };
            return Utility.RawSerialize(header).Concat(payload).ToArray();
        }

        // The radar's position, in degrees times 10^7.
        public static byte[] Location(DateTime time, int lat, int lon)
        {
            // BitConverter writes each coordinate as four bytes in the machine's byte order,
            // latitude first; 301234567 stands for 30.1234567 degrees.
            return Record(FLASH_STORAGE_RECORD.RECORD_LOCATION, time, BitConverter.GetBytes(lat).Concat(BitConverter.GetBytes(lon)).ToArray());
        }

        public static byte[] Speed(FLASH_STORAGE_RECORD type, DateTime time, double mph)
        {
            // Speed is stored as hundredths of a mph in two bytes: 31.5 becomes 3150 and 28.25
            // becomes 2825. Values with two decimals therefore come back exactly, and the largest
            // storable speed is 655.35.
            return Record(type, time, BitConverter.GetBytes((ushort)Math.Round(mph * 100)));
        }

        public static byte[] Page(int serial, IEnumerable<byte[]> records)
        {
            // Bytes after the last record stay 0xFF, the same value the erased page in ImportTests
            // is made of.
            byte[] data = Enumerable.Repeat((byte)0xFF, 256).ToArray();
            int at = 0;
            foreach (byte[] record in records)
            {
                // Records are laid end to end, and CopyTo throws if they run past the 256 bytes.
                record.CopyTo(data, at);
                at += record.Length;
            }
            byte[] page = Utility.RawSerialize(new FS_PAGE_STRUCT { data = data, fsoob = new FS_OOB { version = 1, sn = serial } });
            // The CRC covers the first 262 bytes of the serialized page and is stored low byte
            // first in bytes 262 and 263, giving the 264-byte page the other tests expect.
            ushort crc = new crc16(0).docrc16(page, 262);
            page[262] = (byte)crc;
            page[263] = (byte)(crc >> 8);
            return page;
        }

        public static string Write(params byte[][] pages)
        {
            string file = Path.Combine(Path.GetTempPath(), "radar-" + Guid.NewGuid().ToString("N") + ".dat");
            // Pages are written back to back in argument order, whatever their serial numbers.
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
                // SetType records speedLanePreformedQueries as the stream's type, so reading the
                // file back yields that type. It carries version 2, the given vehicles and
                // configs, and empty interval, length and average-summary lists.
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
            // Each config entry takes the first vehicle's time, so the vehicle list must not be
            // empty.
            var configs = config.Select(c => new speedLanePreformedQueries.speedLaneConfig { _dt = vehicles[0]._dt, _name = c.Key, _value = c.Value }).ToList();
            BinarySerialization.WriteToBinaryFile<object>(file, new SpeedLaneFile { Vehicles = vehicles, Configs = configs });
            return file;
        }
    }
}
