/*
 * Checks the two import paths into a fresh project. Flash pages are split into record sets and
 * stored as incoming and outgoing stats. A SpeedLane file is deserialized and stored with its
 * lanes and vehicle classes. Each test writes its file with DatFiles, imports it, reads the rows
 * back through SQLiteDAL and deletes the file. All times are offsets from Day, and the "StatsDB"
 * collection keeps these tests from running alongside the other database tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BelsaRio;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Data;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;

namespace StatsAnalyzer.Tests
{
    // Importing a radar .dat as BulkImportDlg does it: BinarySerialization reads a SpeedLane file
    // (RadarFile.SaveRawSpeedLane), anything else is read as flash pages (RadarFile.BuildRecordSets, ImportRecList).
    [Collection("StatsDB")]
    public class ImportTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 5, 8, 0, 0);

        [Fact]
        public void FlashPagesImportIncomingAndOutgoingVehicles()
        {
            // Three records over two pages: a plain speed at Day, an incoming large one a minute
            // later and an outgoing one two minutes after Day.
            string file = Write(
                Page(1, new[] { Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day, 31.5), Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG, Day.AddMinutes(1), 28.25) }),
                Page(2, new[] { Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT, Day.AddMinutes(2), 40) }));
            var sets = new RadarFile().BuildRecordSets(file);
            // With no boot status record, one set holds all three records.
            Assert.Single(sets);

            int projectId = SQLiteDAL.Instance.CreateProject("Flash import", string.Empty);
            int importId = -1;
            var radarFile = new RadarFile();
            Assert.True(radarFile.ImportRecList(file, projectId, sets[0], ref importId, "0000000001A3"));
            // ImportCount counts every stored record, in both directions.
            Assert.Equal(3, radarFile.ImportCount);

            var incoming = SQLiteDAL.Instance.StatsInfoIncoming(projectId, out string error).Single();
            var outgoing = SQLiteDAL.Instance.StatsInfoOutgoing(projectId, out error).Single();
            // The two incoming records give the range Day .. Day + 1 minute; the outgoing record
            // goes to its own stats row.
            Assert.Equal(2, incoming.NumDataRowsInFile);
            Assert.Equal(Day, incoming.DataStartTime);
            Assert.Equal(Day.AddMinutes(1), incoming.DataEndTime);
            Assert.Equal(1, outgoing.NumDataRowsInFile);

            DataTable rows = SQLiteDAL.Instance.GetRawDataEachForProject(projectId, new List<StatsInfo> { incoming }, Day.AddDays(-1), Day.AddDays(1));
            // Speeds are stored as hundredths, so 31.5 and 28.25 come back exactly.
            Assert.Equal(new[] { 31.5, 28.25 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["speed"])));
            // The plain record has class 0, and the _IN_LG record is stored as TARGET_VEHCLASS.LG.
            Assert.Equal(new[] { 0, (int)TARGET_VEHCLASS.LG }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["class"])));
            File.Delete(file);
        }

        [Fact]
        public void RecordSetsFollowPageOrderSplitAtBootAndEndAtAnErasedPage()
        {
            // A status record whose payload carries PROTECTED_STATUS_FLAGS.SR_BOOT; this boot is
            // what starts the second record set.
            byte[] boot = Record(FLASH_STORAGE_RECORD.RECORD_STATUS, Day.AddHours(2), 0x30, 0x2E, 0, 0, 20, 0, (byte)PROTECTED_STATUS_FLAGS.SR_BOOT, 0);
            byte[] location = Record(FLASH_STORAGE_RECORD.RECORD_LOCATION, Day.AddHours(3), BitConverter.GetBytes(301234567).Concat(BitConverter.GetBytes(-957654321)).ToArray());
            // 264 bytes of 0xFF: an erased page with neither a valid header nor a CRC.
            byte[] erased = Enumerable.Repeat((byte)0xFF, 264).ToArray();
            // Pages are written out of serial order (8, 7, erased, 9), so the test shows that
            // reading follows the serials, not the file order.
            string file = Write(
                Page(8, new[] { boot, location, Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddHours(3), 50) }),
                Page(7, new[] { Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day, 30), Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddMinutes(5), 35) }),
                erased,
                Page(9, new[] { Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddHours(4), 60) }));

            var sets = new RadarFile().BuildRecordSets(file);

            // Page 7 comes first and forms set 0 with its two speeds. The boot on page 8 starts
            // set 1, holding the location and the 50 mph record. The erased page ends the read, so
            // page 9's 60 mph record is in neither set.
            Assert.Equal(2, sets.Count);
            Assert.Equal(2, sets[0].Records.Single().reclist.Count);
            // Set 0 saw no location record, so its position stays null.
            Assert.Null(sets[0].Lat);
            Assert.Equal(Day.AddHours(3), sets[1].Records.Single(r => r.recid == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH).startdt);
            // Set 1 takes the location recorded after the boot.
            Assert.Equal(301234567, sets[1].Lat);
            Assert.Equal(-957654321, sets[1].Lon);
            File.Delete(file);
        }

        [Fact]
        public void SpeedLaneFileImportsVehiclesLanesAndClasses()
        {
            var vehicles = new List<speedLanePreformedQueries.speedLaneVehicleRec>
            {
                new speedLanePreformedQueries.speedLaneVehicleRec(42.5, 4.2, 1, 0, Day, 0.5, 0, 1),
                new speedLanePreformedQueries.speedLaneVehicleRec(55, 12.8, 2, 1, Day.AddSeconds(30), 1.5, 0, 2),
                new speedLanePreformedQueries.speedLaneVehicleRec(38, 5.1, 1, 0, Day.AddSeconds(90), 2.5, 0, 3),
            };
            // L1 and L2 each pack two values into one integer: 12 << 8 | 2 = 3074 and 30 << 8 | 14
            // = 7694. B1 .. B4 are 40, 20, 0, 60, so the classes stop at B3 and 60 is never used.
            var config = new Dictionary<string, string> { { "UN", "1" }, { "L1", (12 << 8 | 2).ToString() }, { "L2", (30 << 8 | 14).ToString() }, { "B1", "40" }, { "B2", "20" }, { "B3", "0" }, { "B4", "60" } };
            string file = WriteSpeedLane(vehicles, config);

            // SpeedLaneFile set this type when it was serialized, so the file reads back as
            // speedLanePreformedQueries.
            var schema = BinarySerialization.ReadFromBinaryFile<speedLanePreformedQueries>(file);
            int projectId = SQLiteDAL.Instance.CreateProject("SpeedLane import", string.Empty);
            Assert.True(new RadarFile().SaveRawSpeedLane(file, projectId, schema));

            var info = SQLiteDAL.Instance.StatsSpeedLane(projectId, out string error).Single();
            // The units follow the UN config entry, which is "1" here.
            Assert.Equal("km/h", info.Units);
            Assert.Equal(3, info.NumDataRowsInFile);
            // The end time is the last vehicle's, 90 seconds after Day.
            Assert.Equal(Day.AddSeconds(90), info.DataEndTime);
            DataTable rows = SQLiteDAL.Instance.GetSpeedLaneDataForImport(info.DataId);
            Assert.Equal(new[] { 42.5, 55, 38 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Speed"])));
            Assert.Equal(new[] { 1, 2, 1 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Lane"])));
            bool ofThisImport = false;
            // The call sets the ref flag, and it must come back true with lanes 1 and 2, the lanes
            // the vehicles used.
            var lanes = SQLiteDAL.Instance.GetLaneConfiguration(projectId, info.DataId, ref ofThisImport, false);
            Assert.True(ofThisImport);
            Assert.Equal(new[] { 1, 2 }, lanes.Select(l => l.LaneNo));
            // length classes from B1 up to the first zero, in size order
            Assert.Equal(new[] { 20.0, 40.0 }, SQLiteDAL.Instance.GetVehicleClasses(projectId, info.DataId));
            // importing leaves the user's file in place
            Assert.True(File.Exists(file));
            File.Delete(file);
        }
    }
}
