/*
 * Tests formGameBrowser and Utility.Transparent, each browser test serving its catalogue and icons
 * through a TestSite. They cover the failed view when the catalogue can't be read, and how Close
 * ends the window and its animation. They also cover the mask that Transparent builds from a
 * bitmap, how catalogue entries become labels, link buttons and icon pictures, and which link
 * addresses go on to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CytaRex;
using Xunit;

namespace Clients.Tests
{
    public class GameBrowserTests
    {
        [Fact]
        public void WhenTheCatalogueCannotBeReadShowsTheFailedViewAndCloseClosesTheWindow()
        {
            // Nothing is written, so every request gets 404 and the catalogue read fails.
            using (new TestSite())
            using (formGameBrowser form = new formGameBrowser())
            {
                form.Show();
                Control characters = form.Controls["pictureCharacters"];
                Control panel = form.Controls["gamePanel"];
                // The failed view in gamePanel is one picture holding an image and a single
                // button.
                Assert.NotNull(Assert.Single(panel.Controls.OfType<PictureBox>()).Image);
                Button close = Assert.Single(panel.Controls.OfType<Button>());
                Assert.Equal("Close", close.Text);

                close.PerformClick();

                Assert.True(form.IsDisposed);

                // Each frame is a new bitmap, so a frame change after closing means the animation
                // still runs.
                Image shown = ((PictureBox)characters).Image;
                // Pumps the message loop for half a second so that a timer, had one kept running,
                // would have fired.
                for (DateTime end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; )
                {
                    Application.DoEvents();
                }
                Assert.Same(shown, ((PictureBox)characters).Image);
            }
        }

        [Fact]
        public void TransparentCoversEveryPixelThatDiffersFromTheTopLeftOne()
        {
            using (Bitmap bitmap = new Bitmap(3, 2))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                }
                bitmap.SetPixel(2, 0, Color.Red);
                bitmap.SetPixel(1, 1, Color.Blue);

                // The top-left pixel is white, so only the red at (2,0) and the blue at (1,1)
                // differ from it and should be inside the region.
                using (Region region = new Region(Utility.Transparent(bitmap)))
                {
                    for (int x = 0; x < 3; x++)
                    {
                        for (int y = 0; y < 2; y++)
                        {
                            bool opaque = (x == 2 && y == 0) || (x == 1 && y == 1);
                            // Each pixel is probed at its centre so the region's edges don't
                            // decide the result.
                            Assert.Equal(opaque, region.IsVisible(x + 0.5f, y + 0.5f));
                        }
                    }
                }
            }
        }

        [Fact]
        public void ListsTheCatalogueLastEntryFirstWithButtonsOnlyWhereLinksAreSet()
        {
            using (TestSite site = new TestSite())
            {
                site.WriteImage("icon.png", Color.Red, Color.Blue);
                site.Write("php/getGames.php", "[" + TestSite.Game("First", "icon.png", "http://a.example/first", "") + ","
                    + TestSite.Game("Second", "icon.png", "", "https://itch.example/second") + "]");

                // Entries come back reversed: Second, written last, is the top row.
                using (formGameBrowser form = new formGameBrowser())
                {
                    Control.ControlCollection rows = form.Controls["gamePanel"].Controls;
                    Assert.Equal(new[] { "Second", "Genre: Puzzle", "First", "Genre: Puzzle" },
                        rows.OfType<Label>().OrderBy(label => label.Top).Select(label => label.Text));
                    // First has only GamePage set and Second only ItchioPage, so each row gets one
                    // button, whose Name is the link.
                    Assert.Equal(new[] { "Itch.io https://itch.example/second", "Game Page http://a.example/first" },
                        rows.OfType<Button>().OrderBy(button => button.Top).Select(button => button.Text + " " + button.Name));
                    // Rows are 160 pixels apart and the icon picture sits 20 down in each; its
                    // background is the 2 by 1 icon as downloaded.
                    Assert.Equal(new[] { new Size(2, 1), new Size(2, 1) },
                        rows.OfType<PictureBox>().Where(picture => picture.Top % 160 == 20).Select(picture => picture.BackgroundImage.Size));
                    // With two rows there is exactly one 2-pixel-high picture, at 160, where the
                    // second row starts.
                    Assert.Equal(160, Assert.Single(rows.OfType<PictureBox>(), picture => picture.Height == 2).Top);
                }

                site.Write("php/getGames.php", "[]");
                using (formGameBrowser form = new formGameBrowser())
                {
                    // An empty list gives no controls at all, not the failed view.
                    Assert.Empty(form.Controls["gamePanel"].Controls);
                }

                // An icon that can't be had leaves its picture empty; the row still shows.
                site.Write("php/getGames.php", "[" + TestSite.Game("No icon", "missing.png", "", "") + "]");
                using (formGameBrowser form = new formGameBrowser())
                {
                    Control.ControlCollection rows = form.Controls["gamePanel"].Controls;
                    Assert.Equal("No icon", rows.OfType<Label>().First().Text);
                    Assert.Null(Assert.Single(rows.OfType<PictureBox>()).BackgroundImage);
                }
            }
        }

        [Fact]
        public void LinksOpenOnlyWebAddressesCountingBareHosts()
        {
            using (TestSite site = new TestSite())
            {
                site.WriteImage("icon.png", Color.Red, Color.Blue);
                // Bare's game page is a host with no scheme and its second link is a file URL;
                // Broken's is not an address at all. The buttons are named by their links, which
                // the lookups below use.
                site.Write("php/getGames.php", "[" + TestSite.Game("Bare", "icon.png", "www.example.org", "file:///no/such/file") + ","
                    + TestSite.Game("Broken", "icon.png", "not a link", "") + "]");

                using (formGameBrowser form = new formGameBrowser())
                {
                    form.Show();
                    Control.ControlCollection rows = form.Controls["gamePanel"].Controls;

                    // Debian's Mono cannot hand a URL to a browser, so every address that reaches
                    // Process.Start throws here; those refused before it do not.
                    Assert.Throws<Win32Exception>(() => ((Button)rows["www.example.org"]).PerformClick());
                    ((Button)rows["file:///no/such/file"]).PerformClick();
                    ((Button)rows["not a link"]).PerformClick();
                    // The form's own link pictures also end in Process.Start.
                    Assert.Throws<Win32Exception>(() => Click(form.Controls["pictureBoxLink"]));
                    Assert.Throws<Win32Exception>(() => Click(form.Controls["pictureTwitter"]));
                }
            }
        }

        /// <summary>
        /// PictureBox has no PerformClick, so the protected OnClick is invoked by reflection, which
        /// raises the Click handlers.
        /// </summary>
        static void Click(Control control)
        {
            try
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps a thrown exception in TargetInvocationException; rethrowing the
                // inner one lets Assert.Throws see the Win32Exception.
                throw e.InnerException;
            }
        }
    }
}
