// Radar stand-in, SpeedLane: stands in for a SpeedLane radar's login and SQL service. Login ([95, 1, user\0pass\0]
// XOR-ed with the program's key CodeStrings.HARD_FenbedexRadarSpeedlane, as GenericRadarClass.Login sends it) is
// checked against the users table; an SQL request ([91, 1, flags, sql\0], then [91, 3, seq] for the next part) is run
// on the radar's own SQLite data (tables targets, intervals, classHistogram, config, users, as the program's
// speedLanePreformedQueries asks them) and answered in the layout speedLaneSchema.unpackSQLResp reads: subid 4, seqno,
// flags (1 more, 2 zlib), schema rev, then rows of an int16 length and cells (schema index byte + value by the
// schema's type), zlib-compressed when the request's flags ask; errors as subid 5, status 2 and the text at byte 6.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BelsaRio;
using BelsaRio.Core;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;
using Ionic.Zlib;

namespace RadarSim
{
    partial class Radar
    {
        SQLiteConnection db;
        bool loggedIn;
        List<byte[]> sqlParts = new List<byte[]>();
        byte sqlFlags;
        /// <summary>The program's own SQL schema (column name -> index byte and type).</summary>
        static readonly List<speedLaneSchema.schcell> schema = (List<speedLaneSchema.schcell>)typeof(speedLaneSchema)
            .GetField("schema", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new speedLaneSchema());

        void InitSpeedLane(string dbFile)
        {
            if (!Model.StartsWith("SPEEDLANE"))
                return;
            bool fresh = dbFile == null || !File.Exists(dbFile);
            db = new SQLiteConnection("Data Source=" + (dbFile ?? ":memory:"));
            db.Open();
            if (!fresh)
                return;
            Exec("create table users (id integer primary key, username text, password text, priv integer)");
            Exec("create table config (id integer primary key, Time integer, name text, value text)");
            // as a radar's schema has it: the program's current-settings query (group by name order by id DESC) then gives
            // each name's latest row
            Exec("create index config_name_id on config (name, id DESC)");
            Exec("create table targets (id integer primary key, Time integer, Speed integer, Lane integer, Direction integer, Length integer)");
            Exec("create table intervals (id integer primary key, IntervalNo integer, Time integer, Lane integer, Speed integer, Speed85 integer, Occupancy integer, Volume integer, GapMs integer)");
            Exec("create table classHistogram (id integer primary key, IntervalNo integer, Time integer, Lane integer, Bin integer, Count integer)");
            Exec("insert into users (username, password, priv) values (@p0, @p1, 1)", "admin", "admin");
            StrVars["ipaddr"] = "127.0.0.1";
            StrVars["hostname"] = Model + "-" + Id.Substring(9);
            foreach (var v in vars)
                SaveConfigVar(v.Key, v.Value.ToString());
            foreach (var v in StrVars)
                SaveConfigVar(v.Key, v.Value);
            Random rnd = new Random(11);
            int t0 = Utility.DateTimeToUNIX(DateTime.Now.Date.AddDays(-2));
            using (SQLiteTransaction tr = db.BeginTransaction())
            {
                for (int n = 0; n < 2 * 96; n++)
                {
                    int t = t0 + n * 900;
                    for (int lane = 1; lane <= 2; lane++)
                    {
                        int count = 1 + rnd.Next(12);
                        for (int k = 0; k < count; k++)
                            Exec("insert into targets (Time, Speed, Lane, Direction, Length) values (@p0, @p1, @p2, @p3, @p4)", t + (lane - 1) * 450 + (k * 450 + rnd.Next(450)) / count, 25 + rnd.Next(30), lane, lane, 4 + rnd.Next(12));
                        Exec("insert into intervals (IntervalNo, Time, Lane, Speed, Speed85, Occupancy, Volume, GapMs) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", n, t, lane, 35 + rnd.Next(5), 42 + rnd.Next(5), rnd.Next(20), count, 60000 / count);
                        for (int bin = 0; bin < 4; bin++)
                            Exec("insert into classHistogram (IntervalNo, Time, Lane, Bin, Count) values (@p0, @p1, @p2, @p3, @p4)", n, t, lane, bin, rnd.Next(count + 1));
                    }
                }
                // logged in time order, the settings before the first vehicle measured with them
                Exec("update config set Time = (select min(Time) from targets)");
                tr.Commit();
            }
        }

        void Exec(string sql, params object[] p)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, db))
            {
                for (int i = 0; i < p.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, p[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A variable set over the link is logged in the config table, which the program reads back.</summary>
        void SaveConfigVar(string name, string value)
        {
            if (db != null)
                Exec("insert into config (Time, name, value) values (@p0, @p1, @p2)", Utility.DateTimeToUNIX(Now), name, value);
        }

        byte[] SpeedLaneRequest(byte[] rq)
        {
            if (db == null || rq.Length < 2)
                return null;
            if (rq[0] == RadarPacketClass.MSG_LOGIN_CMD)
            {
                byte[] key = Encoding.ASCII.GetBytes(CodeStrings.HARD_FenbedexRadarSpeedlane);
                string[] up = Encoding.ASCII.GetString(rq.Skip(2).Select((b, i) => (byte)(b ^ key[i % key.Length])).ToArray()).Split('\0');
                using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from users where username = @u and password = @p", db))
                {
                    cmd.Parameters.AddWithValue("@u", up[0]);
                    cmd.Parameters.AddWithValue("@p", up.Length > 1 ? up[1] : "");
                    loggedIn = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
                Console.WriteLine("login {0}: {1}", up[0], loggedIn ? "ok" : "refused");
                return new byte[] { RadarPacketClass.MSG_STATUS, (byte)(loggedIn ? 0 : 1) };
            }
            if (rq[1] == RadarPacketClass.QUERY_REQ && rq.Length > 3)
            {
                string sql = Encoding.ASCII.GetString(rq, 3, rq.Length - 3).TrimEnd('\0');
                sqlFlags = rq[2];
                Console.WriteLine("sql: " + sql);
                if (!loggedIn && (Convert.ToInt32(modelInfo[2], 16) & 0x40000) != 0)
                    return SqlError("not logged in");
                try
                {
                    RunQuery(sql);
                }
                catch (Exception ex)
                {
                    return SqlError(ex.Message);
                }
                return SqlPart(0);
            }
            if (rq[1] == RadarPacketClass.QUERY_REQ_STEP && rq.Length > 2)
                return SqlPart(rq[2]);
            return SqlError("unknown request");
        }

        byte[] SqlError(string text)
        {
            return Cat(RadarPacketClass.MSG_SQL_CMD, RadarPacketClass.QUERY_STATUS, RadarPacketClass.QUERY_STATUS_ERR, new byte[4], text, (byte)0);
        }

        /// <summary>The result rows, packed and cut into parts of at most 6000 bytes (frames stay inside the link buffers).</summary>
        void RunQuery(string sql)
        {
            sqlParts.Clear();
            MemoryStream part = new MemoryStream();
            using (SQLiteCommand cmd = new SQLiteCommand(sql, db))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    MemoryStream row = new MemoryStream();
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        speedLaneSchema.schcell c = schema.FirstOrDefault(s => string.Equals(s.name, r.GetName(i), StringComparison.OrdinalIgnoreCase));
                        if (c == null || r.IsDBNull(i))
                            continue;
                        row.WriteByte((byte)c.index);
                        byte[] v = Cell(c.type, r.GetValue(i));
                        row.Write(v, 0, v.Length);
                    }
                    if (part.Length + row.Length + 2 > 6000)
                    {
                        sqlParts.Add(part.ToArray());
                        part = new MemoryStream();
                    }
                    part.Write(BitConverter.GetBytes((short)(row.Length + 2)), 0, 2);
                    row.WriteTo(part);
                }
            }
            sqlParts.Add(part.ToArray());
        }

        static byte[] Cell(speedLaneSchema.radarsqldatatype type, object v)
        {
            switch (type)
            {
                case speedLaneSchema.radarsqldatatype.sqlInt8: return new[] { (byte)Convert.ToSByte(v) };
                case speedLaneSchema.radarsqldatatype.sqlInt16: return BitConverter.GetBytes(Convert.ToInt16(v));
                case speedLaneSchema.radarsqldatatype.sqlInt32:
                case speedLaneSchema.radarsqldatatype.sqlDate: return BitConverter.GetBytes(Convert.ToInt32(v));
                case speedLaneSchema.radarsqldatatype.sqlInt64: return BitConverter.GetBytes(Convert.ToInt64(v));
                case speedLaneSchema.radarsqldatatype.sqlFixed16: return BitConverter.GetBytes((short)Math.Round(Convert.ToDouble(v) * 100));
                case speedLaneSchema.radarsqldatatype.sqlFixed32: return BitConverter.GetBytes((int)Math.Round(Convert.ToDouble(v) * 1000));
                case speedLaneSchema.radarsqldatatype.sqlFloat: return BitConverter.GetBytes(Convert.ToSingle(v));
                default: return Encoding.ASCII.GetBytes(Convert.ToString(v) + "\0");
            }
        }

        byte[] SqlPart(int seq)
        {
            if (seq >= sqlParts.Count)
                return SqlError("no such part");
            byte[] rows = sqlParts[seq];
            bool zip = (sqlFlags & 2) != 0;
            if (zip)
                rows = ZlibStream.CompressBuffer(rows);
            byte flags = (byte)((seq + 1 < sqlParts.Count ? 1 : 0) | (zip ? 2 : 0));
            return Cat(RadarPacketClass.MSG_SQL_CMD, RadarPacketClass.QUERY_RESP, (byte)seq, flags, (byte)0, rows);
        }
    }
}
