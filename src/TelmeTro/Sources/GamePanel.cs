/*
 * Fetches the game list once through Utility.RetrieveGames and, unless that fetch failed, turns
 * each GameEntry into a fixed-layout card panel docked to the top of the host panel. A card holds
 * a framed splash picture painted from the downloaded icon, a transparent overlay, name, genre and
 * release labels, a description box and two link buttons. The GameContainer list is the only way
 * back from a control to its game. One paint handler and two click handlers serve every card, and
 * each searches the list for the control that raised the event. OpenRandomGame draws from the same
 * fetched array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelmeTro.Properties;

namespace TelmeTro.Sources
{
	public class GamePanel
	{
		/// <summary>
		/// A struct, so the list stores copies; every field is a reference, so a copy still reaches
		/// the same controls and entry.
		/// </summary>
		struct GameContainer
		{
			public Panel Panel;
			public Label NameLabel;
			public Label GenreLabel;
			public Label ReleaseDateLabel;

			public TextBox Description;
			public Button GamePageButton;
			public Button ItchioButton;

			public PictureBox GameBorder, GameSplash, GameOverlay;

			public GameEntry Game;
			public Image GamesSplashImage;
		}

		#region Fields

		Panel _parentPanel;
		GameEntry[] _games;
		List<GameContainer> _containers;

		#endregion

		#region Constructors

		public GamePanel( Panel parentPanel )
		{
			_parentPanel = parentPanel;
			_containers = new List<GameContainer>();

			// RetrieveGames returns null and sets the failure flag on any download or parse error;
			// the flag check below is what keeps SetUpGames from looping over a null array.
			_games = Utility.RetrieveGames();

			// If we successfully retrieved our games
			if( !Utility.CouldNotConnectToGamesServer )
				SetUpGames();
		}

		#endregion
		#region Functions

		/// <summary>
		/// _games is null when the fetch failed, hence the guard. Next excludes its upper bound, so
		/// with 5 games the index is 0 to 4.
		/// </summary>
		public void OpenRandomGame()
		{
			// If we have no games then don't open a webpage
			if( _games == null || _games.Length == 0 )
				return;

			// Pick random game to open
			int index = new Random( ( int ) DateTime.Now.Ticks ).Next( 0, _games.Length );

			// Open its itch.io page
			Utility.OpenWebsite( _games[ index ].ItchioPage );
		}

		#endregion
		#region Methods

		private void SetUpGames()
		{
			// Remove all panels from the window so we can fresh create everything when opening application
			CleanUpContainers();

			foreach( GameEntry currentGame in _games )
				PushGame( currentGame );
		}

		/// <summary>
		/// Disposing a card panel also disposes every control inside it, so only the outer panels
		/// are handled; clearing the list stops the handlers matching disposed controls.
		/// </summary>
		private void CleanUpContainers()
		{
			for( int i = _containers.Count - 1; i >= 0; i-- )
			{
				_parentPanel.Controls.Remove( _containers[ i ].Panel );
				_containers[ i ].Panel.Dispose();
			}

			_containers.Clear();
		}

		private void PushGame( GameEntry game )
		{
			GameContainer container = new GameContainer();

			// The icon is downloaded before any control is created. If the download throws, the
			// splash stays empty.
			try
			{
				container.GamesSplashImage = Utility.GetImageFromURL( game.Icon );
			}
			catch
			{
				// GamesSplashImage stays null
			}
			container.Panel			= CreatePanel();
			container.GameBorder	= CreateGameBorder( container.Panel );
			container.GameSplash	= CreateGameSplash( container.Panel );
			container.GameOverlay	= CreateGameOverlay( container.Panel, container.GameSplash );
			container.NameLabel		= CreateNameLabel( container.Panel, game.Name );
			container.GenreLabel	= CreateGenreLabel( container.Panel, game.Genre );
			container.Description	= CreateDescriptionTextBox( container.Panel, game.Description );
			container.GamePageButton = CreateGamePageButton( container.Panel );
			container.ItchioButton	= CreateItchioButton( container.Panel );
			container.ReleaseDateLabel = CreateReleaseDateLabel( container.Panel, game.ReleaseDate );

			// Every field must be set before the Add below, because the list receives a copy of
			// the struct and later assignments would not reach it.
			container.Game			= game;

			_containers.Add( container );
		}

		/// <summary>
		/// The 429x197 size fixes each card's height; DockStyle.Top overrides the location and
		/// stretches the width. Docking runs in reverse z-order, so moving each new card to index 0
		/// puts it below earlier ones, and cards read top to bottom in push order.
		/// </summary>
		private Panel CreatePanel()
		{
			Panel panel		= new Panel();
			_parentPanel.Controls.Add( panel );

			panel.Dock		= DockStyle.Top;
			panel.Location	= new Point( 0, 0 );
			panel.Size		= new Size( 429, 197 );
			panel.TabIndex	= 0;

			_parentPanel.Controls.SetChildIndex( panel, 0 );

			return panel;
		}

		private PictureBox CreateGameBorder( Panel parent )
		{
			PictureBox gameBorder	= new PictureBox();
			parent.Controls.Add( gameBorder );

			gameBorder.Image		= Resources.img_game_border;
			// The splash at (23,15), 157 wide, sits inside this frame with 20 pixels on each side:
			// 3+20=23 on the left and 23+157+20=200=3+197 on the right.
			gameBorder.Location		= new Point( 3, 3 );
			gameBorder.Size			= new Size( 197, 188 );
			gameBorder.TabIndex		= 0;
			gameBorder.TabStop		= false;

			return gameBorder;
		}

		private PictureBox CreateGameSplash( Panel parent )
		{
			PictureBox gameSplash	= new PictureBox();
			parent.Controls.Add( gameSplash );

			gameSplash.Location		= new Point( 23, 15 );
			gameSplash.Size			= new Size( 157, 124 );
			gameSplash.TabIndex		= 6;
			gameSplash.TabStop		= false;
			// The border was added first and holds index 0, the front; BringToFront lifts the
			// splash above it.
			gameSplash.BringToFront();
			gameSplash.Paint		+= OnGameSplashPaint;

			return gameSplash;
		}

		/// <summary>
		/// The overlay is added to the card and then reparented into the splash box, so (0,0) and
		/// 157x124 cover the splash exactly. A Transparent back colour paints its parent
		/// underneath, so the icon drawn in the splash's Paint shows through.
		/// </summary>
		private PictureBox CreateGameOverlay( Panel parent, PictureBox splashBox )
		{
			PictureBox gameOverlay	= new PictureBox();
			parent.Controls.Add( gameOverlay );

			gameOverlay.BackColor	= Color.Transparent;
			gameOverlay.Parent		= splashBox;
			gameOverlay.Image		= Resources.img_game_overlay;
			gameOverlay.Location	= new Point( 0, 0 );
			gameOverlay.Size		= new Size( 157, 124 );
			gameOverlay.TabIndex	= 8;
			gameOverlay.TabStop		= false;

			return gameOverlay;
		}

		private Label CreateNameLabel( Panel parent, string content )
		{
			Label nameLabel			= new Label();
			parent.Controls.Add( nameLabel );

			nameLabel.AutoSize		= true;
			nameLabel.Font			= new Font( "Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0 );
			nameLabel.ForeColor		= Color.White;
			nameLabel.Location		= new Point( 206, 10 );
			nameLabel.TabIndex		= 1;
			nameLabel.Text			= content;

			return nameLabel;
		}

		private Label CreateGenreLabel( Panel parent, string content )
		{
			Label genreLabel	= new Label();
			parent.Controls.Add( genreLabel );

			genreLabel.AutoSize		= true;
			genreLabel.ForeColor	= Color.Silver;
			genreLabel.Location		= new Point( 206, 25 );
			genreLabel.TabIndex		= 2;
			genreLabel.Text			= string.Format( "Genre: {0}", content );

			return genreLabel;
		}

		private TextBox CreateDescriptionTextBox( Panel parent, string content )
		{
			TextBox textBox			= new TextBox();
			parent.Controls.Add( textBox );

			textBox.BackColor		= Color.Black;
			textBox.Enabled			= false;
			textBox.BorderStyle		= BorderStyle.None;
			textBox.ForeColor		= Color.White;
			textBox.Location		= new Point( 209, 41 );
			textBox.Multiline		= true;
			textBox.Size			= new Size( 217, 77 );
			textBox.TabIndex		= 3;
			textBox.Text			= content;

			return textBox;
		}

		private Button CreateGamePageButton( Panel parent )
		{
			Button button			= new Button();
			parent.Controls.Add( button );

			button.Location			= new Point( 206, 124 );
			button.Size				= new Size( 75, 23 );
			button.TabIndex			= 4;
			button.Text				= "Game Page";
			button.UseVisualStyleBackColor = true;
			button.Click			+= OnGamePageButtonPressed;

			return button;
		}

		private Button CreateItchioButton( Panel parent )
		{
			Button button			= new Button();
			parent.Controls.Add( button );

			button.Location			= new Point( 206, 153 );
			button.Size				= new Size( 75, 23 );
			button.TabIndex			= 5;
			button.Text				= "Itch.io";
			button.UseVisualStyleBackColor = true;
			button.Click			+= OnItchioButtonPressed;

			return button;
		}

		private Label CreateReleaseDateLabel( Panel parent, string content )
		{
			Label releaseDate		= new Label();
			parent.Controls.Add( releaseDate );

			releaseDate.AutoSize	= true;
			releaseDate.ForeColor	= Color.Silver;
			releaseDate.Location	= new Point( 311, 170 );
			releaseDate.Size		= new Size( 112, 13 );
			releaseDate.TabIndex	= 7;
			releaseDate.Text		= string.Format( "Released: {0}", content );

			return releaseDate;
		}

		/// <summary>
		/// Stretches the whole icon over the whole box without keeping its aspect ratio. A 32x32
		/// icon becomes 157x124, each source pixel about 4.9 by 3.9, kept sharp by
		/// nearest-neighbour. A card whose icon download failed draws nothing here.
		/// </summary>
		private void OnGameSplashPaint( object sender, PaintEventArgs e )
		{
			// Find match between sender and game splash
			foreach( GameContainer container in _containers )
			{
				if( ReferenceEquals( container.GameSplash, sender ) && container.GamesSplashImage != null )
				{
					e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
					e.Graphics.DrawImage( container.GamesSplashImage, new Rectangle( 0, 0, container.GameSplash.Width, container.GameSplash.Height ), 0, 0, container.GamesSplashImage.Width, container.GamesSplashImage.Height, GraphicsUnit.Pixel );
					break;
				}
			}
		}

		/// <summary>
		/// Uses the first card whose button is the sender; OpenWebsite quietly ignores a GamePage
		/// that is not an absolute http or https address.
		/// </summary>
		private void OnGamePageButtonPressed( object sender, EventArgs e )
		{
			// Find match between sender and game link
			foreach( GameContainer container in _containers )
			{
				if( ReferenceEquals( container.GamePageButton, sender ) )
				{
					Utility.OpenWebsite( container.Game.GamePage );
					break;
				}
			}
		}

		private void OnItchioButtonPressed( object sender, EventArgs e )
		{
			// Find match between sender and Itchio icon
			foreach( GameContainer container in _containers )
			{
				if( ReferenceEquals( container.ItchioButton, sender ) )
				{
					Utility.OpenWebsite( container.Game.ItchioPage );
					return;
				}
			}
		}

		#endregion
	}
}
