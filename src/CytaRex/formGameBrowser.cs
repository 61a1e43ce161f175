/*
 * Builds the game browser window. The constructor downloads a JSON list of games on the UI thread,
 * deserializes it into GameEntry records and adds one row of controls per game to the scrolling
 * panel. If the download throws, it shows a failure picture and a Close button instead. A Forms
 * timer then swaps among four character bitmaps every 120 ms, re-cutting the picture box's Region
 * from each frame with Utility.Transparent. Link buttons carry their target address in their Name,
 * and clicking one checks that the address is http or https before handing it to the shell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Net;
using System.IO;
using System.Drawing;

namespace CytaRex
{
    public partial class formGameBrowser : Form
    {
        /// <summary>
        /// Index 0–3 of the character bitmap on screen. It starts at 0 to match the first bitmap
        /// set by the designer, so the first tick shows the second bitmap.
        /// </summary>
        int characterFrame = 0;
        Timer characterTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Set only when the list download throws; it decides between building game rows and
        /// showing the failure picture.
        /// </summary>
        bool failedToConnect = false;

        public formGameBrowser()
        {
            InitializeComponent();
            
            string url = "http://jaldenia.example/php/getGames.php";
            string data = "";

            try
            {
                WebClient client = new WebClient();
                // The whole response is read synchronously inside the constructor, so the window
                // appears only after the server answers or the request fails.
                using (StreamReader reader = new StreamReader(client.OpenRead(url)))
                {
                    data = reader.ReadToEnd();
                }
            }
            catch
            {
                failedToConnect = true;
            }

            if (!failedToConnect) // display games
            {
                var jss = new JavaScriptSerializer();
                var games = jss.Deserialize<List<GameEntry>>(data);

                // Walks the list from its end and gives the last entry row 0, so games appear in
                // reverse of server order; with three games, i = 2, 1, 0 gives rows 0, 1, 2.
                for (int i = games.Count - 1; i >= 0; i--)
                {
                    PushGameInfo(games[i], (games.Count - 1) - i);
                }
            }
            else
            {
                PictureBox failed = new PictureBox();
                // Centered in the 404-pixel-wide panel: (404 - 256) / 2 = 74; the button below
                // uses (404 - 200) / 2 = 102.
                failed.Location = new Point(74, 20);
                failed.Size = new Size(256, 148);
                failed.Image = Properties.Resources.failed;
                failed.Visible = true;

                gamePanel.Controls.Add(failed);

                Button button = new Button();
                button.Location = new Point(102, 250);
                button.Size = new Size(200, 25);
                button.Text = "Close";
                button.BackColor = SystemColors.Control;
                button.Click += new EventHandler(OnButtonClosePressed);
                gamePanel.Controls.Add(button);
            }

            // Making an image composed of clear (TransparencyKey)
            // and opaque regions into a region that is similarly
            // shaped:
            var TransPath = Utility.Transparent(pictureCharacters.Image);
            // Clipping the box to its opaque pixels lets the panel and divider it overlaps show
            // through the background-colored parts of the characters image.
            pictureCharacters.Region = new Region(TransPath);

            // setup timer for character animuation
            characterTimer.Tick += new EventHandler(CharacterNextFrame);
            // Ticks every 120 ms on the UI thread, so CharacterNextFrame can change the picture
            // box directly.
            characterTimer.Interval = 120;
            characterTimer.Enabled = true;
            characterTimer.Start();
        }

        private void CharacterNextFrame(object sender, EventArgs e)
        {
            // Each frame is a bitmap and region of its own, released once the next replaces it.
            Image shownFrame = pictureCharacters.Image;
            Region shownRegion = pictureCharacters.Region;

            characterFrame++; // advance to next frame to display

            // Wraps after the fourth bitmap, so frames run 1, 2, 3, 0, 1, and so on.
            if (characterFrame > 3)
            {
                characterFrame = 0; // go back around
            }

            switch (characterFrame) // pick character to display
            {
                case 0:
                    pictureCharacters.Image = Properties.Resources.characters1;
                    break;
                case 1:
                    pictureCharacters.Image = Properties.Resources.characters2;
                    break;
                case 2:
                    pictureCharacters.Image = Properties.Resources.characters3;
                    break;
                case 3:
                    pictureCharacters.Image = Properties.Resources.characters4;
                    break;
                default:
                    break;
            }

            // Making an image composed of clear (TransparencyKey)
            // and opaque regions into a region that is similarly
            // shaped:
            using (var TransPath = Utility.Transparent(pictureCharacters.Image))
            {
                pictureCharacters.Region = new Region(TransPath);
            }
            // The old image and region are disposed only after their replacements are assigned, so
            // the picture box never holds a disposed object when it paints.
            shownFrame.Dispose();
            shownRegion.Dispose();

            // reset the timer to its interval
            characterTimer.Interval = 120;
            characterTimer.Start();
        }

        private void PushGameInfo(GameEntry game, int index)
        {
            if (index < 0)
            {
                return;
            }

            // Each row is 160 pixels tall within the panel; row 2 starts at y = 320, placing its
            // icon and name at 340, genre at 360, description at 380 and link buttons at 442.
            int offset = 160 * index;

            if (index > 0) // dont display divider on first game
            {
                PictureBox gameDivider = new PictureBox();
                // The divider sits at the top of its row, and x = 101 centers its 202-pixel width
                // in the 404-pixel panel.
                gameDivider.Location = new Point(101, 0 + offset);
                gameDivider.Size = new Size(202, 2);
                gameDivider.BackgroundImageLayout = ImageLayout.Center;
                gameDivider.BackgroundImage = Properties.Resources.thin_divider;
                gameDivider.Visible = true;

                gamePanel.Controls.Add(gameDivider);
            }

            PictureBox gameIcon = new PictureBox();
            gameIcon.Location = new Point(10, 20 + offset);
            gameIcon.Size = new Size(157, 125);
            gameIcon.BackgroundImageLayout = ImageLayout.Zoom;
            // Fetches the icon over the network on the UI thread, once per game. An icon that
            // can't be had leaves the picture empty.
            gameIcon.BackgroundImage = GetImageFromURL(game.Icon);
            gameIcon.Visible = true;

            gamePanel.Controls.Add(gameIcon);

            Label gameName = new Label();
            gameName.Location = new Point(175, 20 + offset);
            gameName.AutoSize = false;
            gameName.Size = new Size(200, 13);
            // Bold copy of the label's inherited font; with AutoSize off, names wider than 200
            // pixels are clipped.
            gameName.Font = new Font(gameName.Font, FontStyle.Bold);
            gameName.Text = game.Name;
            gameName.ForeColor = Color.White;
            gameName.Visible = true;

            gamePanel.Controls.Add(gameName);

            Label gameGenre = new Label();
            gameGenre.Location = new Point(175, 40 + offset);
            gameGenre.AutoSize = false;
            gameGenre.Size = new Size(200, 13);
            gameGenre.Text = "Genre: " + game.Genre;
            gameGenre.ForeColor = Color.White;
            gameGenre.Visible = true;

            gamePanel.Controls.Add(gameGenre);

            TextBox gameDescription = new TextBox();
            gameDescription.Location = new Point(175, 60 + offset);
            gameDescription.Multiline = true;
            // Disabled so the description cannot be focused or edited and only shows the text.
            gameDescription.Enabled = false;
            gameDescription.Size = new Size(210, 57);
            gameDescription.Text = game.Description;
            gameDescription.BackColor = Color.Black;
            gameDescription.ForeColor = Color.White;
            gameDescription.BorderStyle = BorderStyle.None;

            gamePanel.Controls.Add(gameDescription);

            if (!string.IsNullOrEmpty(game.GamePage))
            {
                Button gamePageButton = new Button();
                gamePageButton.Location = new Point(175, 122 + offset);
                gamePageButton.Size = new Size(75, 25);
                gamePageButton.Text = "Game Page";
                gamePageButton.BackColor = SystemColors.Control;
                // The button's Name holds the page address, which OnButtonLinkPressed reads back
                // on click instead of using a separate lookup.
                gamePageButton.Name = game.GamePage;
                gamePageButton.Click += new EventHandler(OnButtonLinkPressed);

                gamePanel.Controls.Add(gamePageButton);
            }

            if (!string.IsNullOrEmpty(game.ItchioPage))
            {
                Button itchioButton = new Button();
                // Fixed at x = 260, so this button keeps its place even when the game page button
                // is absent.
                itchioButton.Location = new Point(260, 122 + offset);
                itchioButton.Size = new Size(75, 25);
                itchioButton.Text = "Itch.io";
                itchioButton.BackColor = SystemColors.Control;
                itchioButton.Name = game.ItchioPage;
                itchioButton.Click += new EventHandler(OnButtonLinkPressed);

                gamePanel.Controls.Add(itchioButton);
            }
        }

        private void OnButtonLinkPressed(object sender, EventArgs e)
        {
            // Only the link buttons built in PushGameInfo subscribe here, so the sender is always
            // a Button.
            Button linkButton = (Button)sender;

            Uri link;
            // Addresses that are not http or https, such as a file path, open nothing.
            if (!TryGetWebLink(linkButton.Name, out link))
            {
                return;
            }

            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo(link.AbsoluteUri);
            System.Diagnostics.Process.Start(sInfo);
        }

        private static bool TryGetWebLink(string address, out Uri link)
        {
            if (!Uri.TryCreate(address, UriKind.Absolute, out link))
            {
                Uri.TryCreate("http://" + address, UriKind.Absolute, out link);
            }

            // link is null when both parses fail; a path such as C:\games parses with the file
            // scheme and is rejected here.
            return link != null
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps);
        }

        private Image GetImageFromURL(string url)
        {
            Image image = null;

            // get an image from url, close stream after copying bytes; the image keeps reading
            // the copy for as long as it lives
            try
            {
                // A null or malformed url makes WebRequest.Create throw inside the try, so such
                // icons also come back as null.
                using (WebResponse response = WebRequest.Create(url).GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        MemoryStream bytes = new MemoryStream();
                        stream.CopyTo(bytes);
                        image = Image.FromStream(bytes);
                    }
                }
            }
            catch
            {
                // image stays null
            }

            return image;
        }

        private void pictureBoxLink_Click(object sender, EventArgs e)
        {
            // On .NET Framework, Process.Start with a ProcessStartInfo goes through the shell by
            // default, which opens the address in the default browser.
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo("www.JaldeNia.example");
            System.Diagnostics.Process.Start(sInfo);
        }

        private void pictureTwitter_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo("https://twitter.com/JaldeNia");
            System.Diagnostics.Process.Start(sInfo);
        }

        /// <summary>
        /// Wired only to the failure screen's button; closing this main form ends Application.Run
        /// in Program.
        /// </summary>
        private void OnButtonClosePressed(object sender, EventArgs e)
        {
            // close window
            this.Close();
        }
    }
}
