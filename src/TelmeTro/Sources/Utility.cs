/*
 * Shared static helpers: a guarded browser launcher, two fetchers that download JSON and
 * deserialize it into GameEntry or NewsEntry arrays, and an image downloader. The fetchers report
 * failure three ways at once: a null return, a static flag read through the CouldNotConnect
 * properties, and an optional callback. The panels build themselves by calling a fetcher and then
 * checking the matching flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace TelmeTro.Sources
{
	public static class Utility
	{
		#region Auto Properties

		public const string LINK_WEBSITE = "http://www.jaldenia.example/";
		public const string LINK_TWITTER = "https://twitter.com/JaldeNia";
		public const string LINK_ITCHIO = "https://itch.jaldenia.example/";
		public const string ERROR_GAME_NO_CONNETION = "Could not connect to JaldeNia";
		public const string ERROR_NEWS_NO_CONNETION = "Could not connect to JaldeNia News";

		const string LINK_GET_GAMES = "http://jaldenia.example/php/getGames.php";
		const string LINK_GET_NEWS = "http://jaldenia.example/php/getBrowserNews.php";

		/// <summary>
		/// Only the catch blocks below write these, and only to true, so one failure stays visible
		/// for the rest of the process.
		/// </summary>
		static bool _couldNotConnectToGamesServer;
		static bool _couldNotConnectToNewsServer;

		public static Action OnFailToConnectToGames;
		public static Action OnFailToConnectToNews;

		public static bool CouldNotConnectToGamesServer
		{
			get { return _couldNotConnectToGamesServer; }
		}

		public static bool CouldNotConnectToNewsServer
		{
			get { return _couldNotConnectToNewsServer; }
		}

		#endregion
		#region Public Functions

		/// <summary>
		/// Only absolute http or https addresses are started; a relative path or a mailto link
		/// returns without doing anything. The normalised AbsoluteUri is handed to the shell, which
		/// opens it with the handler registered for the scheme.
		/// </summary>
		public static void OpenWebsite( string link )
		{
			Uri uri;
			if( !Uri.TryCreate( link, UriKind.Absolute, out uri ) ||
				( uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps ) )
				return;

			Process.Start( new ProcessStartInfo( uri.AbsoluteUri ) );
		}

		public static GameEntry[] RetrieveGames()
		{
			string downloadedData = "";
			// The download and the parse are caught separately but handled the same way: flag set,
			// callback raised, null returned. The callback runs synchronously, before the null
			// return, and sees the flag already set.
			try
			{
				WebClient client = new WebClient();
				using( StreamReader reader = new StreamReader( client.OpenRead( LINK_GET_GAMES ) ) )
					downloadedData = reader.ReadToEnd();
			}
			catch
			{
				_couldNotConnectToGamesServer = true;

				if ( OnFailToConnectToGames != null )
					OnFailToConnectToGames();

				return null;
			}

			try
			{
				JavaScriptSerializer jss = new JavaScriptSerializer();
				List<GameEntry> games = jss.Deserialize<List<GameEntry>>( downloadedData );

				// Reverses the server's order in place before the array copy; GamePanel then
				// pushes the games in this reversed order.
				games.Reverse();

				return games.ToArray();
			}
			catch
			{
				_couldNotConnectToGamesServer = true;

				if ( OnFailToConnectToGames != null )
					OnFailToConnectToGames();

				return null;
			}
		}

		public static NewsEntry[] RetrieveNews()
		{
			string downloadedData = "";
			try
			{
				WebClient client = new WebClient();
				using( StreamReader reader = new StreamReader( client.OpenRead( LINK_GET_NEWS ) ) )
					downloadedData = reader.ReadToEnd();
			}
			catch
			{
				_couldNotConnectToNewsServer = true;

				if ( OnFailToConnectToNews != null )
					OnFailToConnectToNews();

				return null;
			}

			try
			{
				JavaScriptSerializer jss = new JavaScriptSerializer();

				return jss.Deserialize<List<NewsEntry>>( downloadedData ).ToArray();
			}
			catch
			{
				_couldNotConnectToNewsServer = true;

				if ( OnFailToConnectToNews != null )
					OnFailToConnectToNews();

				return null;
			}
		}
		/// <summary>
		/// Nothing is caught here. A bad address, a failed request or undecodable data throws to
		/// the caller. The image reads from a copy of the bytes in memory for as long as it lives.
		/// </summary>
		public static Image GetImageFromURL( string url )
		{
			using( WebResponse response = WebRequest.Create( url ).GetResponse() )
			using( Stream stream = response.GetResponseStream() )
			{
				MemoryStream bytes = new MemoryStream();
				stream.CopyTo( bytes );
				return Image.FromStream( bytes );
			}
		}

		#endregion
	}
}
