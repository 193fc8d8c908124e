// Radar stand-in, web server: the radar's files the program downloads with WebClient from
// "http://" + the radar's IP address + "/" + name (recordings, video, hvisorcfg, clutter maps, tags, AGC, avgSpeed,
// accel.txt, photos; Radar.FileContent), served on 127.0.0.1 at the `http=<port>` option: GET /name gives 200 and the
// file, or 404 when the radar holds no such file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RadarSim
{
    static class Http
    {
        public static void Serve(Radar radar, int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("http on 127.0.0.1:{0}", port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Answer(radar, client)) { IsBackground = true }.Start();
            }
        }

        static void Answer(Radar radar, TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream s = client.GetStream();
                    StreamReader rd = new StreamReader(s, Encoding.ASCII);
                    string[] request = (rd.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(rd.ReadLine())) { }
                    string name = request.Length > 1 ? Uri.UnescapeDataString(request[1].TrimStart('/')) : "";
                    byte[] body = request[0] == "GET" ? radar.FileContent(name) : null;
                    Console.WriteLine("http {0} {1}: {2}", request[0], name, body == null ? "404" : body.Length + " bytes");
                    byte[] head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") +
                        "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    if (body != null)
                        s.Write(body, 0, body.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("http: " + ex.Message);
                }
            }
        }
    }
}
