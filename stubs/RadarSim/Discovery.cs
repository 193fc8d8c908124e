// Radar stand-in, discovery: stands in for a radar answering the program's UDP discovery (HRDiscover) on the local
// network. It listens on 127.0.0.1 at the port given (the program's StatsAnalyzerConfig.DiscoveryPort, with
// DiscoveryAddress 127.0.0.1) and answers each request (u32 cookie, version, request flag) to its sender with the
// reply HRDiscover reads: cookie, version, response flag, TCP port (big-endian) at 6, room[20] at 8, name[32] at
// 28, firmware version[13] at 60, NUL padded. (The constants are HRDiscover's HRDISC_*; HRDiscover.cs itself needs
// the program's main form, so they are written out here.)
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RadarSim
{
    static class Discovery
    {
        const uint HRDISC_COOKIE = 0x48524450;    /* "HRDP" */
        const byte HRDISC_VER = 1, HRDISC_REQ = 1, HRDISC_RSP = 2;

        public static void Serve(Radar radar, int udpPort, int tcpPort)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            Console.WriteLine("discovery on udp 127.0.0.1:{0}", udpPort);
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] rq = udp.Receive(ref from);
                if (rq.Length < 6 || BitConverter.ToUInt32(rq, 0) != HRDISC_COOKIE || rq[4] != HRDISC_VER || (rq[5] & HRDISC_REQ) == 0)
                    continue;
                byte[] rsp = new byte[73];
                BitConverter.GetBytes(HRDISC_COOKIE).CopyTo(rsp, 0);
                rsp[4] = HRDISC_VER;
                rsp[5] = HRDISC_RSP;
                BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)tcpPort)).CopyTo(rsp, 6);
                Encoding.ASCII.GetBytes(radar.Model).CopyTo(rsp, 8);
                Encoding.ASCII.GetBytes(radar.Model + "-" + radar.Id.Substring(9)).CopyTo(rsp, 28);
                Encoding.ASCII.GetBytes(radar.Rev).CopyTo(rsp, 60);
                udp.Send(rsp, rsp.Length, from);
                Console.WriteLine("discovery answered to {0}", from);
            }
        }
    }
}
