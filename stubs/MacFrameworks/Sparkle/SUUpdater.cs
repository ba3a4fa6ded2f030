// Stand-in for the updater framework the client binds (Daldevel.Sparkle): it reads the update feed
// (an RSS channel whose items carry a sparkle:version) and keeps the newest version it offers.
// It downloads and installs nothing and shows no window: there is no application bundle to
// replace here.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Foundation;

namespace Daldevel.Sparkle
{
	public class SUUpdater : NSObject
	{
		static readonly XNamespace SparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";

		public static SUUpdater SharedUpdater { get; } = new SUUpdater();

		public NSUrl FeedURL { get; set; }

		/// <summary>
		/// The newest version the feed offered at the last check (null before, or when the feed
		/// could not be read).
		/// </summary>
		public Version LastFoundVersion { get; private set; }

		public void CheckForUpdates(NSObject sender)
		{
			LastFoundVersion = null;
			using (var client = new WebClient())
			{
				var feed = XDocument.Parse(client.DownloadString(FeedURL.Path));
				LastFoundVersion = feed.Descendants("item")
					.Select(i => (string)i.Element("enclosure")?.Attribute(SparkleNamespace + "version"))
					.Where(v => v != null)
					.Select(v => new Version(v))
					.OrderByDescending(v => v)
					.FirstOrDefault();
			}
		}

		public void CheckForUpdatesInBackground()
		{
			CheckForUpdates(null);
		}
	}
}
