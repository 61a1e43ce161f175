/*
 * Shows a connection-failure notice inside a caller-supplied panel: a picture box with an image
 * resource and a bold white label below it. The constructor stores the panel and immediately
 * builds both controls, so the panel must be non-null when this object is created. Nothing here
 * removes or hides the controls afterwards.
 */
using TelmeTro.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeTro.Sources
{
    public class GameConnectionFailed
    {
        private Panel _parentPanel;
        private PictureBox _pictureFailed;
        private Label _labelFailed;

        public GameConnectionFailed(Panel parentPanel)
        {
            _parentPanel = parentPanel;
            SetUp();
        }

        private void SetUp()
        {
            CreatePictureBox();
            CreateLabel();
        }

        private void CreatePictureBox()
        {
            _pictureFailed = new PictureBox();
            // Each control joins the panel before its properties are set. Its Location is measured
            // from the panel's top-left corner.
            _parentPanel.Controls.Add(_pictureFailed);
            _pictureFailed.Image = Resources.anim_connectionFailed;
            _pictureFailed.Location = new Point(186, 77);
            _pictureFailed.Size = new Size(132, 97);
            _pictureFailed.TabIndex = 0;
            _pictureFailed.TabStop = false;
        }

        private void CreateLabel()
        {
            _labelFailed = new Label();
            _parentPanel.Controls.Add(_labelFailed);
            _labelFailed.AutoSize = true;
            _labelFailed.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            _labelFailed.ForeColor = Color.White;
            // The picture box spans y 77 to 174 (77 + 97), so the label starting at 177 sits three
            // pixels below it.
            _labelFailed.Location = new Point(150, 177);
            _labelFailed.Size = new Size(205, 13);
            _labelFailed.TabIndex = 1;
            _labelFailed.Text = "Could not connect to JaldeNia";
        }
    }
}
