/*
 * Checks for application updates through the shared Sparkle updater and keeps a local history of
 * run versions. The public entry points first read the update feed themselves to see whether a
 * newer version exists. If the registration cannot update and the user declines the warning,
 * startup checks are turned off and the updater is not run. CheckForUpdate runs the interactive
 * check behind a re-entrance flag and logs failures, while CheckForUpdateInBackground hands the
 * check to the updater's background mode.
 */
using Daldevel.Compression;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Diagnostic;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;
using AppKit;
using Foundation;
using System.Net;
using System.Xml;
using ObjCRuntime;
using Daldevel.Sparkle;
using RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class UpdateManager
    {
        /// <summary>
        /// True while an interactive check is running; reset in finally so an exception cannot
        /// leave it set.
        /// </summary>
        private static bool checking;

        public static void CheckForUpdate()
        {
            if(checking)
                return;

            checking = true;

            try
            {
                CheckForUpdateInternal();
            }
            finally
            {
                checking = false;
            }
        }

		public static void CheckForUpdateAsync()
		{
            // Any one of the three beta conditions switches the updater to the beta feed; the feed
            // check below still reads the regular feed.
            bool beta = OptionService.CheckForUpdateIncludeBeta || RegistrationService.IsBeta || OptionService.CheckForUpdateType == AutoUpdateType.DailyBuild;

            SUUpdater.SharedUpdater.FeedURL = new NSUrl(beta ? ApplicationManager.Descriptor.UpdateFeedBetaUrl : ApplicationManager.Descriptor.UpdateFeedUrl);

            //CheckForUpdate() will be called right after
            OptionManager.Options.ForceUpdate = false;

            if (CheckForUpdateInformation())
            {
                // Only an update found for a registration that cannot update asks the user;
                // declining also stops future startup checks.
                if (!RegistrationService.CanUpdate() && !UIService.ShowConfirmationMessage(MsgResources.AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo, icon: MessageBoxIcon.Warning))
                {
                    OptionManager.Options.CheckForUpdateAtStartup = false;
                    return;
                }
            }

            CheckForUpdate();
        }

        public static void CheckForUpdateInBackground()
        {
            // Unlike CheckForUpdateAsync, this leaves the updater's feed URL unchanged.
            OptionManager.Options.ForceUpdate = false;

            if (CheckForUpdateInformation())
            {
                if (!RegistrationService.CanUpdate() && !UIService.ShowConfirmationMessage(MsgResources.AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo, icon: MessageBoxIcon.Warning))
                {
                    OptionManager.Options.CheckForUpdateAtStartup = false;
                    return;
                }
            }

            DoCheckForUpdateInBackground();
        }

        /// <summary>
        /// Returns true when the regular feed lists a version newer than the running assembly. No
        /// connection, a missing channel element, a null stream or any exception gives false, and
        /// exceptions are logged silently.
        /// </summary>
        public static bool CheckForUpdateInformation()
        {
            try
            {
                var loHttp = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(ApplicationManager.Descriptor.UpdateFeedUrl));
                loHttp.KeepAlive = false;
                // The timeout is in milliseconds, so the request waits at most five seconds; the
                // request object is created before the connectivity check.
                loHttp.Timeout = 5000;
                if (!NetworkHelper.IsInternetConnected)
                    return false;

                using (var loWebResponse = (System.Net.HttpWebResponse)loHttp.GetResponse())
                {
                    using (var stream = loWebResponse.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            var reader = System.Xml.XmlReader.Create(stream);

                            // Advances the reader to the channel element; reaching the end first
                            // returns false.
                            while (reader.LocalName != "channel")
                            {
                                if (!reader.Read())
                                {
                                    return false;
                                }
                            }

                            // Sets the sparkle namespace prefix on UpdatePostChannel before its
                            // serializer is fetched.
                            UpdatePostChannel.XmlSerializerNamespaces = new XmlSerializerNamespaces(new[]
                        {
                            new XmlQualifiedName("sparkle", "http://www.andymatuschak.org/xml-namespaces/sparkle")
                        });
 
                            var serializer = SerializationManager.GetSerializer(typeof(UpdatePostChannel));

                            if (serializer.Deserialize(reader.ReadSubtree()) is UpdatePostChannel channel)
                            {
                                var currentVersion = new Version(SystemService.AssemblyVersion);

                                // Counts only posts whose detail version is higher than the
                                // assembly version; equal or older posts are ignored.
                                return !channel.UpdatePosts.Where(v => v.Detail.Version > currentVersion).ToArray().IsNullOrEmpty();
                            }
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns null when no history file exists.
        /// </summary>
        public static UpdateHistory GetUpdateHistory()
        {
            string fileName = FileManager.UpdateHistoryFileName;

            if (File.Exists(fileName))
            {
                return SerializationManager.LoadObjectFromFile<UpdateHistory>(fileName, false);
            }

            return null;
        }

        /// <summary>
        /// When the history is empty or starts with another version, records the running version as
        /// the newest entry at index zero, saves it and returns true. Returns false if the first
        /// entry already has this version, so true signals the first run of a new version.
        /// </summary>
        public static bool UpdateHistory()
        {
            var history = GetUpdateHistory() ?? new UpdateHistory();

            UpdateHistoryItem item = null;

            if (history.Items.Length != 0)
            {
                item = history.Items.First();
            }

            if (item == null || item.Version != ApplicationManager.Version)
            {
                history.ItemList.Insert(0, new UpdateHistoryItem(ApplicationManager.Version, DateTime.Now));
                SerializationManager.SaveObjectToFile(FileManager.UpdateHistoryFileName, history);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Failures from the updater are logged at debug level and not rethrown.
        /// </summary>
        private static void CheckForUpdateInternal()
        {
            try
            {
                DoCheckForUpdate();
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
            }
        }

        private static void DoCheckForUpdate()
        {
            // Starts the updater's interactive check with a new NSObject as sender.
            SUUpdater.SharedUpdater.CheckForUpdates(new NSObject());
        }

        private static void DoCheckForUpdateInBackground()
        {
            SUUpdater.SharedUpdater.CheckForUpdatesInBackground();
        }
    }
}
