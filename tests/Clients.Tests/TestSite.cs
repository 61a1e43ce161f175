using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using SiteStandIn;
using Xunit;

// The windows under test and the stand-in site share WebRequest.DefaultWebProxy, so tests run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Clients.Tests
{
    /// <summary>
    /// The stand-in site on a free loopback port, serving a folder that the test writes, with the
    /// clients' requests sent to it as their proxy.
    /// </summary>
    sealed class TestSite : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Site site;

        public TestSite()
        {
            site = new Site(0, folder);
            site.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", site.Port);
        }

        public static string Game(string name, string icon, string gamePage, string itchioPage)
        {
            return string.Format(
                "{{\"Id\":1,\"Name\":\"{0}\",\"Platform\":\"Windows\",\"Genre\":\"Puzzle\",\"Description\":\"About {0}\"," +
                "\"Icon\":\"http://jaldenia.example/{1}\",\"GamePage\":\"{2}\",\"ItchioPage\":\"{3}\",\"Version\":1.5,\"ReleaseDate\":\"2018-05-01\"}}",
                name, icon, gamePage, itchioPage);
        }

        public void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, path)));
            File.WriteAllText(Path.Combine(folder, path), text);
        }

        /// <summary>
        /// Writes a PNG one pixel high, with one column of each colour given.
        /// </summary>
        public void WriteImage(string path, params Color[] columns)
        {
            using (Bitmap bitmap = new Bitmap(columns.Length, 1))
            {
                for (int x = 0; x < columns.Length; x++)
                {
                    bitmap.SetPixel(x, 0, columns[x]);
                }

                Directory.CreateDirectory(folder);
                bitmap.Save(Path.Combine(folder, path), ImageFormat.Png);
            }
        }

        public void Dispose()
        {
            site.Stop();
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
