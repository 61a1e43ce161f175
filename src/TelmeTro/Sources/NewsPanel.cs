/*
 * Works like GamePanel but for news. The constructor fetches posts through Utility.RetrieveNews
 * and, unless the news fetch failed, builds one 339x355 panel per NewsEntry, docked to the top of
 * the host. Each panel stacks a 320x240 picture, a bold date and a read-only message box.
 * NewsContainer keeps each entry together with the controls built for it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelmeTro.Properties;

namespace TelmeTro.Sources
{
	public class NewsPanel
	{
		struct NewsContainer
		{
			public Panel Panel;
			public Label Date;

			public TextBox Message;
			public PictureBox Image;

			public NewsEntry News;
		}

		#region Fields

		Panel _parentPanel;
		NewsEntry[] _news;
		List<NewsContainer> _containers;

		#endregion

		#region Constructors

		public NewsPanel( Panel parentPanel )
		{
			_parentPanel = parentPanel;
			_containers = new List<NewsContainer>();

			_news = Utility.RetrieveNews();

			// RetrieveNews returns null on any failure and sets this flag, so the check keeps
			// SetUpNews from looping over a null array.
			if( !Utility.CouldNotConnectToNewsServer )
				SetUpNews();
		}

		#endregion
		#region Methods

		private void SetUpNews()
		{
			// Remove all panels from the window so we can fresh create everything when opening application
			CleanUpContainers();

			// Posts are pushed in the order the server sent them; unlike RetrieveGames,
			// RetrieveNews does not reverse the list.
			foreach( NewsEntry currentNews in _news )
				PushNews( currentNews );
		}

		private void CleanUpContainers()
		{
			for( int i = _containers.Count - 1; i >= 0; i-- )
			{
				_parentPanel.Controls.Remove( _containers[ i ].Panel );
				_containers[ i ].Panel.Dispose();
			}

			_containers.Clear();
		}

		private void PushNews( NewsEntry news )
		{
			NewsContainer container = new NewsContainer();

			container.Panel = CreatePanel();
			container.Image = CreatePictureBox( container.Panel, news.Image );
			container.Date	= CreateDate( container.Panel, news.Date );
			container.Message = CreateTextbox( container.Panel, news.Post );

			container.News	= news;

			_containers.Add( container );
		}

		private Panel CreatePanel()
		{
			Panel panel		= new Panel();
			_parentPanel.Controls.Add( panel );

			panel.Dock		= DockStyle.Top;
			panel.Location	= new Point( 0, 0 );
			panel.Size		= new Size( 339, 355 );
			panel.TabIndex	= 0;

			// Docking runs in reverse z-order, so putting each new panel at index 0 places it
			// below earlier ones, and posts read top to bottom in push order.
			_parentPanel.Controls.SetChildIndex( panel, 0 );

			return panel;
		}

		/// <summary>
		/// A null or empty image address uses the built-in picture. Any other value is downloaded,
		/// and a failed download uses the built-in picture too.
		/// </summary>
		private PictureBox CreatePictureBox( Panel parent, string content )
		{
			PictureBox picturebox	= new PictureBox();
			parent.Controls.Add( picturebox );

			// If image is empty
			if( string.IsNullOrEmpty( content ) )
				picturebox.Image		= Resources.img_default_news_post;
			else
			{
				try
				{
					picturebox.Image	= Utility.GetImageFromURL( content );
				}
				catch
				{
					picturebox.Image	= Resources.img_default_news_post;
				}
			}

			// With the default Normal size mode the image is drawn unscaled from the top-left
			// corner, so anything beyond 320x240 is clipped.
			picturebox.Location		= new Point( 9, 0 );
			picturebox.Size			= new Size( 320, 240 );
			picturebox.TabIndex		= 0;
			picturebox.TabStop		= false;

			return picturebox;
		}

		private Label CreateDate( Panel parent, string content )
		{
			Label date				= new Label();
			parent.Controls.Add( date );

			date.AutoSize			= true;
			date.Font				= new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0 );
			date.ForeColor			= Color.Silver;
			date.Location			= new Point( 6, 243 );
			date.Size				= new Size( 71, 13 );
			date.TabIndex			= 1;
			date.Text				= content;

			return date;
		}

		private TextBox CreateTextbox( Panel parent, string content )
		{
			TextBox message			= new TextBox();
			parent.Controls.Add( message );

			message.BackColor		= Color.Black;
			// ReadOnly rather than disabled, so readers can still select and copy the post text.
			message.ReadOnly		= true;
			message.BorderStyle		= BorderStyle.None;
			message.ForeColor		= Color.White;
			// Starts at y=260, just under the picture (0 to 240) and the date at y=243, and ends
			// at 341, inside the 355-pixel panel.
			message.Location		= new Point( 9, 260 );
			message.Multiline		= true;
			message.Size			= new Size( 320, 81 );
			message.TabIndex		= 2;
			message.Text			= content;

			return message;
		}

		#endregion
	}
}
