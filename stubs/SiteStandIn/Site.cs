// Stand-in for the studio's web site, which can't be had here. It listens on 127.0.0.1 and answers
// each GET with the bytes of the file that the request's path names under a data folder
// (/php/getGames.php is the file php/getGames.php there), 404 where there is none. The clients
// reach it through the http_proxy environment variable, so request lines come in proxy form
// (GET http://jaldenia.example/php/getGames.php HTTP/1.1); only the path of that URL is used.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SiteStandIn
{
    public class Site
    {
        readonly TcpListener listener;
        readonly string dataFolder;

        public Site(int port, string dataFolder)
        {
            this.dataFolder = dataFolder;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>
        /// The port listened on: the one given, or the free one picked when 0 was given.
        /// </summary>
        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(state => Answer(client));
                }
            }
            catch (SocketException)
            {
                // Stop closes the listener, which ends the loop.
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                    // the headers are not needed
                }

                // The target is a whole URL in proxy form, or a bare path when asked directly.
                string[] parts = requestLine.Split(' ');
                Uri url = new Uri(new Uri("http://localhost/"), parts.Length > 1 ? parts[1] : "/");
                string file = Path.Combine(dataFolder, Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/'));

                bool found = File.Exists(file);
                byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
                byte[] head = Encoding.ASCII.GetBytes(string.Format(
                    "HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                    found ? "200 OK" : "404 Not Found", body.Length));

                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        /// <summary>
        /// SiteStandIn.exe PORT DATA_FOLDER: serves until the process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            Site site = new Site(int.Parse(args[0]), args[1]);
            site.Start();
            Console.WriteLine("Serving {0} on 127.0.0.1:{1}", args[1], site.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
