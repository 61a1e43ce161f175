/*
 * Builds the launcher window in code: a logo strip, the games and news panels, and a bottom row of
 * four buttons. The panels are created first, Utility's failure callbacks are set to put a failure
 * view into them, and then GamePanel and NewsPanel fill them. Random Game goes through the stored
 * GamePanel; the other buttons go through Utility.OpenWebsite.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelmeTro.Properties;

namespace TelmeTro.Sources
{
	/// <summary>
	/// The launcher's window: the games and news panels side by side under the logo, and the link
	/// buttons beneath them.
	/// </summary>
	public class MainWindow : Form
	{
		#region Fields

		Panel _panelGames;
		Panel _panelNews;
		GamePanel _gamePanel;

		#endregion

		#region Constructors

		public MainWindow()
		{
			Text			= "Launcher";
			ClientSize		= new Size( 868, 536 );
			BackColor		= Color.Black;

			CreateLogo();
			// Games spans x 0 to 504 and news spans 504 to 868, which together make the full
			// client width.
			_panelGames		= CreatePanel( "panelGames", 0, 504 );
			_panelNews		= CreatePanel( "panelNews", 504, 364 );

			// The panels run these from their constructors when a download or its data fails, so
			// they are set first.
			Utility.OnFailToConnectToGames	= () => new GameConnectionFailed( _panelGames );
			Utility.OnFailToConnectToNews	= () => new NewsConnectionFailed( _panelNews );

			_gamePanel		= new GamePanel( _panelGames );
			new NewsPanel( _panelNews );

			CreateButton( "Random Game", 10, ( sender, e ) => _gamePanel.OpenRandomGame() );
			CreateButton( "Website", 544, ( sender, e ) => Utility.OpenWebsite( Utility.LINK_WEBSITE ) );
			CreateButton( "Twitter", 651, ( sender, e ) => Utility.OpenWebsite( Utility.LINK_TWITTER ) );
			CreateButton( "Itch.io", 758, ( sender, e ) => Utility.OpenWebsite( Utility.LINK_ITCHIO ) );
		}

		#endregion
		#region Methods

		private void CreateLogo()
		{
			PictureBox logo			= new PictureBox();
			Controls.Add( logo );

			logo.BackgroundImage		= Resources.img_logo;
			logo.BackgroundImageLayout	= ImageLayout.Center;
			logo.Location			= new Point( 0, 0 );
			logo.Size				= new Size( 868, 50 );
			logo.TabStop			= false;
		}

		/// <summary>
		/// Panels start at y 56, below the 50-pixel logo, and end at 496, above the buttons at 504;
		/// AutoScroll lets longer content scroll.
		/// </summary>
		private Panel CreatePanel( string name, int x, int width )
		{
			Panel panel				= new Panel();
			Controls.Add( panel );

			panel.AutoScroll		= true;
			panel.Location			= new Point( x, 56 );
			panel.Name				= name;
			panel.Size				= new Size( width, 440 );

			return panel;
		}

		private void CreateButton( string text, int x, EventHandler onClick )
		{
			Button button			= new Button();
			Controls.Add( button );

			button.Location			= new Point( x, 504 );
			button.Size				= new Size( 100, 25 );
			button.Text				= text;
			// Set explicitly; otherwise the button would take the window's black background.
			button.BackColor		= SystemColors.Control;
			button.Click			+= onClick;
		}

		#endregion
	}
}
