using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CytaRex;
using Xunit;

namespace Clients.Tests
{
    public class GameBrowserTests
    {
        [Fact]
        public void WithoutTheSiteShowsTheFailedViewAndCloseClosesTheWindow()
        {
            using (formGameBrowser form = new formGameBrowser())
            {
                form.Show();
                Control panel = form.Controls["gamePanel"];
                Assert.NotNull(Assert.Single(panel.Controls.OfType<PictureBox>()).Image);
                Button close = Assert.Single(panel.Controls.OfType<Button>());
                Assert.Equal("Close", close.Text);

                close.PerformClick();

                Assert.True(form.IsDisposed);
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

                using (Region region = new Region(Utility.Transparent(bitmap)))
                {
                    for (int x = 0; x < 3; x++)
                    {
                        for (int y = 0; y < 2; y++)
                        {
                            bool opaque = (x == 2 && y == 0) || (x == 1 && y == 1);
                            Assert.Equal(opaque, region.IsVisible(x + 0.5f, y + 0.5f));
                        }
                    }
                }
            }
        }
    }
}
