/*
 * Tests MainWindow against catalogue and news files served through a TestSite. They check that it
 * docks one panel per game and per news post and lays out their labels, text, buttons and
 * pictures. They also check that only web addresses go to Process.Start, that empty lists show
 * nothing, and that failure views appear when the site can't be reached or answers with something
 * that isn't a list. Each test writes its files before building a fresh window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelmeTro.Sources;
using Xunit;
using Xunit.Priority;

namespace Clients.Tests
{
    /// <summary>
    /// Utility's failure flags are static and never reset, so the successes run first and the
    /// failures last, in the order of their priorities.
    /// </summary>
    [TestCaseOrderer(PriorityOrderer.Name, PriorityOrderer.Assembly)]
    public class LauncherTests
    {
        /// <summary>
        /// The panels that GamePanel or NewsPanel docked into the named panel, top first.
        /// </summary>
        static Panel[] Docked(MainWindow window, string name)
        {
            // Only Panel children count and they are sorted by Top, so index 0 is the topmost
            // docked panel whatever the order in Controls.
            return window.Controls[name].Controls.OfType<Panel>().OrderBy(panel => panel.Top).ToArray();
        }

        static Button Button(Control parent, string text)
        {
            // Single fails on zero or several matches, so this also checks that the text is
            // unique. It looks at direct children only, so the window's Itch.io button is not
            // confused with those inside game panels.
            return parent.Controls.OfType<Button>().Single(button => button.Text == text);
        }

        [Fact, Priority(0)]
        public void GamesShowOnePanelEachLastFirstWithTheIconDrawnInTheSplash()
        {
            using (TestSite site = new TestSite())
            {
                // A 4 by 1 icon, red on the left half and blue on the right.
                site.WriteImage("icon.png", Color.Red, Color.Red, Color.Blue, Color.Blue);
                site.Write("php/getGames.php", "[" + TestSite.Game("No icon", "missing.png", "", "") + ","
                    + TestSite.Game("First", "icon.png", "", "") + "," + TestSite.Game("Second", "icon.png", "", "") + "]");
                site.Write("php/getBrowserNews.php", "[]");

                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    Panel[] games = Docked(window, "panelGames");

                    // The data lists No icon, First, Second; the panels show them reversed, and a
                    // failed icon doesn't drop its game.
                    Assert.Equal(new[] { "Second", "First", "No icon" }, games.Select(game => game.Controls.OfType<Label>().First().Text));
                    Assert.Equal(new[] { "Second", "Genre: Puzzle", "Released: 2018-05-01" }, games[0].Controls.OfType<Label>().Select(label => label.Text));
                    Assert.Equal("About Second", games[0].Controls.OfType<TextBox>().Single().Text);
                    // Both buttons appear even though Second's links are empty; the browser form,
                    // by contrast, leaves out buttons for empty links.
                    Assert.Equal(new[] { "Game Page", "Itch.io" }, games[0].Controls.OfType<Button>().Select(button => button.Text));

                    // The red and blue icon fills the splash box, red on the left and blue on the right.
                    PictureBox splash = games[0].Controls.OfType<PictureBox>().Single(picture => picture.Controls.Count == 1);
                    using (Bitmap drawn = new Bitmap(splash.Width, splash.Height))
                    {
                        splash.DrawToBitmap(drawn, new Rectangle(0, 0, splash.Width, splash.Height));
                        // Sampling at a quarter and three quarters of the width, at mid height,
                        // lands in each colour's half once the icon fills the box.
                        Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(splash.Width / 4, splash.Height / 2).ToArgb());
                        Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(splash.Width * 3 / 4, splash.Height / 2).ToArgb());
                    }

                    // An icon that can't be had leaves the splash empty.
                    splash = games[2].Controls.OfType<PictureBox>().Single(picture => picture.Controls.Count == 1);
                    using (Bitmap drawn = new Bitmap(splash.Width, splash.Height))
                    {
                        // No pixel is checked here: drawing must just finish without an exception.
                        splash.DrawToBitmap(drawn, new Rectangle(0, 0, splash.Width, splash.Height));
                    }
                }
            }
        }

        [Fact, Priority(1)]
        public void NewsShowsOnePanelEachInOrderWithTheDefaultPictureWhereImageIsEmptyOrCannotBeHad()
        {
            using (TestSite site = new TestSite())
            {
                site.WriteImage("news.png", Color.Red, Color.Green, Color.Blue);
                site.Write("php/getGames.php", "[]");
                site.Write("php/getBrowserNews.php", "[{\"Id\":2,\"Post\":\"Newer\",\"Image\":\"http://jaldenia.example/news.png\",\"Date\":\"2019-02-03\"},"
                    + "{\"Id\":1,\"Post\":\"Older\",\"Image\":\"\",\"Date\":\"2018-01-02\"},"
                    + "{\"Id\":0,\"Post\":\"Oldest\",\"Image\":\"http://jaldenia.example/missing.png\",\"Date\":\"2017-01-02\"}]");

                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    Panel[] news = Docked(window, "panelNews");

                    // Unlike games, news posts keep the order of the data.
                    Assert.Equal(new[] { "Newer", "Older", "Oldest" }, news.Select(post => post.Controls.OfType<TextBox>().Single().Text));
                    Assert.Equal(new[] { "2019-02-03", "2018-01-02", "2017-01-02" }, news.Select(post => post.Controls.OfType<Label>().Single().Text));
                    Assert.True(news[0].Controls.OfType<TextBox>().Single().ReadOnly);
                    // Only the first post's picture is the downloaded 3 by 1 image.
                    Assert.Equal(new Size(3, 1), news[0].Controls.OfType<PictureBox>().Single().Image.Size);
                    Assert.NotEqual(new Size(3, 1), news[1].Controls.OfType<PictureBox>().Single().Image.Size);
                    // An empty Image and one answered with 404 both get the same default picture,
                    // whose size differs from the downloaded one.
                    Assert.Equal(news[1].Controls.OfType<PictureBox>().Single().Image.Size, news[2].Controls.OfType<PictureBox>().Single().Image.Size);
                }
            }
        }

        [Fact, Priority(2)]
        public void LinkButtonsReachProcessStartOnlyWithWebAddresses()
        {
            using (TestSite site = new TestSite())
            {
                site.WriteImage("icon.png", Color.Red);
                site.Write("php/getGames.php", "[" + TestSite.Game("Linked", "icon.png", "http://a.example/page", "https://itch.example/a") + ","
                    + TestSite.Game("Itch only", "icon.png", "", "https://itch.example/b") + "]");
                site.Write("php/getBrowserNews.php", "[]");

                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    // Shown order is reversed, so games[0] is Itch only, whose game page is empty,
                    // and games[1] is Linked.
                    Panel[] games = Docked(window, "panelGames");

                    // Debian's Mono cannot hand a URL to a browser, so every address that reaches
                    // Process.Start throws here; those refused before it do not.
                    Button(games[0], "Game Page").PerformClick();
                    // Both of Linked's links are web addresses, so both clicks end in
                    // Process.Start.
                    Assert.Throws<Win32Exception>(() => Button(games[1], "Game Page").PerformClick());
                    Assert.Throws<Win32Exception>(() => Button(games[1], "Itch.io").PerformClick());
                    // Random Game throws as well, so it reaches Process.Start whichever of the two
                    // games it picks.
                    foreach (string text in new[] { "Random Game", "Website", "Twitter", "Itch.io" })
                    {
                        Assert.Throws<Win32Exception>(() => Button(window, text).PerformClick());
                    }

                    // A file URL and a relative path are refused before Process.Start, so these
                    // calls return quietly.
                    Utility.OpenWebsite("file:///no/such/file");
                    Utility.OpenWebsite("games/page");
                }
            }
        }

        [Fact, Priority(3)]
        public void EmptyListsShowNothingAndTheRandomGameButtonDoesNothing()
        {
            using (TestSite site = new TestSite())
            {
                site.Write("php/getGames.php", "[]");
                site.Write("php/getBrowserNews.php", "[]");

                using (MainWindow window = new MainWindow())
                {
                    window.Show();

                    // Empty lists give neither docked panels nor the failure views.
                    Assert.Empty(window.Controls["panelGames"].Controls);
                    Assert.Empty(window.Controls["panelNews"].Controls);
                    // With no games, Random Game must return without throwing.
                    Button(window, "Random Game").PerformClick();
                }
            }
        }

        /// <summary>
        /// Null writes no files, so the site answers 404; the HTML text arrives but isn't a list.
        /// Both cases must set the two failure flags and fill each panel with just its failure
        /// view.
        /// </summary>
        [Theory, Priority(4)]
        [InlineData(null)]
        [InlineData("<html>Not Found</html>")]
        public void AnUnreachableSiteOrDataThatIsNoListShowsTheFailedViews(string data)
        {
            using (TestSite site = new TestSite())
            {
                if (data != null)
                {
                    site.Write("php/getGames.php", data);
                    site.Write("php/getBrowserNews.php", data);
                }

                using (MainWindow window = new MainWindow())
                {
                    window.Show();

                    Assert.True(Utility.CouldNotConnectToGamesServer);
                    Assert.True(Utility.CouldNotConnectToNewsServer);
                    // Each failure view is one label with Utility's error text and one picture.
                    Assert.Equal(Utility.ERROR_GAME_NO_CONNETION, window.Controls["panelGames"].Controls.OfType<Label>().Single().Text);
                    Assert.Single(window.Controls["panelGames"].Controls.OfType<PictureBox>());
                    Assert.Equal(Utility.ERROR_NEWS_NO_CONNETION, window.Controls["panelNews"].Controls.OfType<Label>().Single().Text);
                    Assert.Single(window.Controls["panelNews"].Controls.OfType<PictureBox>());
                    // Random Game must not throw when the games could not be read.
                    Button(window, "Random Game").PerformClick();
                }
            }
        }
    }
}
