/*
 * Fills the given host panel with a fixed failure picture and a bold message label as soon as it
 * is constructed, keeping both controls in fields. It performs no network work and never reads the
 * news state; the caller decides when to build it.
 */
using System.Drawing;
using System.Windows.Forms;
using TelmeTro.Properties;

namespace TelmeTro.Sources
{
	public class NewsConnectionFailed
	{
		#region Fields

		Panel _parentPanel;
		PictureBox _pictureFailed;
		Label _labelFailed;

		#endregion

		#region Constructors
		
		public NewsConnectionFailed( Panel parentPanel )
		{
			_parentPanel	= parentPanel;
			SetUp();
		}

		#endregion
		#region Methods

		private void SetUp()
		{
			CreatePictureBox();
			CreateLabel();
		}

		private void CreatePictureBox()
		{
			_pictureFailed		= new PictureBox();
			_parentPanel.Controls.Add( _pictureFailed );

			_pictureFailed.Image	= Resources.img_newsConnectionFailed;
			_pictureFailed.Location	= new Point( 104, 16 );
			_pictureFailed.Size		= new Size( 156, 136 );
			_pictureFailed.TabIndex	= 0;
			_pictureFailed.TabStop	= false;
		}

		private void CreateLabel()
		{
			_labelFailed			= new Label();
			_parentPanel.Controls.Add( _labelFailed );


			// AutoSize replaces the 240x13 size set below, so the label takes the width of its
			// text.
			_labelFailed.AutoSize	= true;
			_labelFailed.Font		= new Font( "Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0 );
			_labelFailed.ForeColor	= Color.White;
			_labelFailed.Location	= new Point( 68, 156 );
			_labelFailed.Size		= new Size( 240, 13 );
			_labelFailed.TabIndex	= 1;
			_labelFailed.Text		= "Could not connect to JaldeNia News";
		}

		#endregion
	}
}
