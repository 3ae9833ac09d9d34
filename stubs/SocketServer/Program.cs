// Stand-in for the socket server of 004_WindowsApplication1, which is not part of this project:
// it listens on 127.0.0.1:33012, reads each framed message (four ASCII digits giving the length,
// then that many UTF-8 bytes) and answers it in the same framing with the text it received.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SocketServer
{
    static class Program
    {
        const int Port = 33012;

        static void Main()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                byte[] header;
                while ((header = ReadExactly(stream, 4)) != null)
                {
                    byte[] text = ReadExactly(stream, int.Parse(Encoding.ASCII.GetString(header)));
                    if (text == null)
                        return;
                    Console.WriteLine("Received: " + Encoding.UTF8.GetString(text));
                    byte[] reply = Encoding.ASCII.GetBytes(text.Length.ToString().PadLeft(4, '0'));
                    stream.Write(reply, 0, reply.Length);
                    stream.Write(text, 0, text.Length);
                }
            }
        }

        /// <summary>Reads count bytes, or returns null when the client closes first</summary>
        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                try { n = stream.Read(buffer, read, count - read); }
                catch (IOException) { return null; }
                if (n == 0)
                    return null;
            }
            return buffer;
        }
    }
}
