// DC310 cell modem and Bluetooth module of the radar stand-in: what TrackerModemUI and
// BluetoothPinUI send. The modem's mode is the radar's CL variable (bits [1:0], 3 = diagnostics/config mode).
// AT commands come as ASCII lines "mdm:<AT command>" outside frames (GenericRadarClass.SendRadarASCIICmd); in
// config mode, with SM's modem echo bit (0x80) set, the modem's answer goes back as ASCII outside frames, from the
// APN it keeps: AT+CGDCONT? / AT+CGDCONT=1,"IP","<apn>",... / AT&W0 / AT; anything else is answered ERROR.
// Bluetooth (MSG_BT_CFG -> MSG_BT): "SET" lists the module's settings (the PIN as "SET BT AUTH * nnnn", and
// "SET BT SSP 3 0" while no PIN is asked); "SET BT SSP 3 0" drops the PIN, "SET BT SSP" + "SET BT AUTH * nnnn"
// sets one; a command taken answers an empty text.
// The DC310 reports the cell modem in CAP and a fuel gauge with Bluetooth in op; bc/bl/sr are its battery.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Link
    {
        readonly List<byte> asciiLine = new List<byte>();
        public Action<Link, string> OnModemLine;

        /// <summary>A byte outside frames: lines starting "mdm:" go to OnModemLine.</summary>
        void ModemByte(byte b)
        {
            if (b != '\n')
            {
                asciiLine.Add(b);
                return;
            }
            string line = Encoding.ASCII.GetString(asciiLine.ToArray()).Trim('\r');
            asciiLine.Clear();
            if (line.StartsWith("mdm:") && OnModemLine != null)
                OnModemLine(this, line.Substring(4));
        }

        /// <summary>ASCII text outside frames, as the radar passes on its modem's output.</summary>
        public void SendText(string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            lock (this)
                output(b, b.Length);
        }
    }

    partial class Radar
    {
        string apn = "";
        bool btPinEnabled;
        ushort btPin;

        void InitModem()
        {
            if (Model != "DC310")
                return;
            // op: fuel gauge (0x02) and Bluetooth (0x10); a 3000 mAh battery at 1800 mAh, not charging;
            // call-out server port, call interval (minutes) and customer number inside the ranges the modem tab shows;
            // the modem left in its diagnostics mode (CL 3)
            foreach (var v in new Dictionary<string, short> { { "op", 0x12 }, { "bc", 3000 }, { "bl", 1800 }, { "sr", 0 }, { "PR", 5000 }, { "CI", 60 }, { "CN", 1 }, { "CL", 3 } })
            {
                int i = vars.FindIndex(x => x.Key == v.Key);
                if (i < 0)
                    vars.Add(new KeyValuePair<string, short>(v.Key, v.Value));
                else
                    vars[i] = new KeyValuePair<string, short>(v.Key, v.Value);
            }
        }

        public void ModemLine(Link link, string at)
        {
            string answer;
            lock (sync)
            {
                int cl = vars.FindIndex(x => x.Key == "CL");
                if (cl < 0 || (vars[cl].Value & 3) != 3 || (streamMask & 0x80) == 0)
                    return;
                if (at == "AT+CGDCONT?")
                    answer = "+CGDCONT: 1,\"IP\",\"" + apn + "\",\"0.0.0.0\",0,0\r\n\r\nOK\r\n";
                else if (at.StartsWith("AT+CGDCONT=1,\"IP\",\""))
                {
                    apn = at.Split('"')[3];
                    answer = "OK\r\n";
                }
                else if (at == "AT&W0" || at == "AT")
                    answer = "OK\r\n";
                else
                    answer = "ERROR\r\n";
            }
            Console.WriteLine("modem: {0} (APN {1})", at, apn);
            link.SendText(at + "\r\n" + answer);
        }

        /// <summary>[72, commands...] -> [73, text\0].</summary>
        byte[] Bluetooth(byte[] rq)
        {
            string text = "";
            foreach (string cmd in Encoding.ASCII.GetString(rq, 1, rq.Length - 1).Split('\n').Select(c => c.Trim()))
            {
                if (cmd == "SET")
                    text += "SET BT AUTH * " + btPin.ToString("D4") + "\n" + (btPinEnabled ? "SET BT SSP 3 1\n" : "SET BT SSP 3 0\n");
                else if (cmd == "SET BT SSP 3 0")
                    btPinEnabled = false;
                else if (cmd == "SET BT SSP")
                    btPinEnabled = true;
                else if (cmd.StartsWith("SET BT AUTH * "))
                    btPin = ushort.Parse(cmd.Substring(14));
            }
            Console.WriteLine("bluetooth: PIN {0} {1}", btPinEnabled ? "on" : "off", btPin);
            return Cat(RadarPacketClass.MSG_BLUETOOTH_RESPONSE, text, (byte)0);
        }
    }
}
