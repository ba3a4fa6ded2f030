/*
 * Decides whether to run an update check and hands it to the shared SUUpdater. UpdateSparkle and
 * CheckUpdateInBackground share one gate: they clear the ForceUpdate option and probe the release
 * feed through IsUpdateAvailable. When a newer release exists but registration does not allow
 * updating, they ask the user, and declining switches off the startup check and stops. Otherwise
 * UpdateSparkle first points the updater at the beta or regular feed and runs a foreground check,
 * while CheckUpdateInBackground runs a background one. The static isCheckingForUpdates flag
 * rejects a foreground check started while one is still running.
 */
#region Using Directives

using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Sparkle;
using Daldevel.Utils;

#endregion

static class AppStartup
{
    /// <summary>
    /// Set only while CheckForUpdates runs; a nested call made during that time returns at once
    /// without checking.
    /// </summary>
    private static bool isCheckingForUpdates;

    public static void UpdateSparkle()
    {
        // Any one of the three conditions selects the beta feed, so a beta registration gets the
        // beta feed even when the option asks for stable updates.
        bool isBetaUpdate = OptionService.CheckForUpdateType == AutoUpdateType.Beta || OptionService.CheckForUpdateIncludeBeta || RegistrationService.IsBeta;

        SUUpdater.SharedUpdater.FeedURL = new Foundation.NSUrl(isBetaUpdate ? ApplicationManager.Descriptor.UpdateFeedBetaUrl : ApplicationManager.Descriptor.UpdateFeedUrl);

        OptionManager.Options.ForceUpdate = false;

        // The prompt appears only when the probe finds a newer release; when none is found or the
        // probe fails, the check still goes ahead.
        if (IsUpdateAvailable())
        {
            if (!RegistrationService.CanUpdate())
            {
                if (!UIService.ShowConfirmationMessage(MsgResources.AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo, false,
                    System.Windows.Forms.MessageBoxIcon.Warning))
                {
                    OptionManager.Options.CheckForUpdateAtStartup = false;
                    return;
                }
            }
        }

        CheckForUpdates();
    }

    public static void CheckUpdateInBackground()
    {
        OptionManager.Options.ForceUpdate = false;

        if (IsUpdateAvailable())
        {
            if (!RegistrationService.CanUpdate())
            {
                if (!UIService.ShowConfirmationMessage(MsgResources.AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo, false,
                    System.Windows.Forms.MessageBoxIcon.Warning))
                {
                    OptionManager.Options.CheckForUpdateAtStartup = false;
                    return;
                }
            }
        }

        CheckForUpdatesInBackground();
    }

    public static bool IsUpdateAvailable()
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(ApplicationManager.Descriptor.UpdateFeedUrl));
            request.KeepAlive = false;
            request.Timeout = 5000;

            if (!NetworkHelper.IsInternetConnected)
            {
                return false;
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse() as HttpWebResponse)
            {
                using (Stream stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        var xmlReader = XmlReader.Create(stream);

                        // Find the channel node
                        while (xmlReader.LocalName != "channel")
                        {
                            // Reaching the end of the document without a channel element leaves
                            // nothing to compare, so no update is reported.
                            if (!xmlReader.Read())
                            {
                                return false;
                            }
                        }

                        // ReadSubtree limits deserialization to the channel element located by the
                        // loop above.
                        UpdatePostChannel.XmlSerializerNamespaces = new XmlSerializerNamespaces(
                            new[] {new XmlQualifiedName("sparkle", "http://www.andymatuschak.org/xml-namespaces/sparkle")});
                        UpdatePostChannel updatePostChannel = SerializationManager.GetSerializer(typeof(UpdatePostChannel)).Deserialize(xmlReader.ReadSubtree()) as UpdatePostChannel;
                        Version currentVersion = new Version(SystemService.AssemblyVersion);

                        return !ArrayUtils.IsNullOrEmpty(updatePostChannel.UpdatePosts.Where(u => u.Detail.Version > currentVersion).ToArray());
                    }

                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            // Network, XML and deserialization errors are logged and reported as no update
            // available.
            LogService.LogSilentError(ex);
            return false;
        }
    }

    private static void CheckForUpdatesInBackground()
    {
        SUUpdater.SharedUpdater.CheckForUpdatesInBackground();
    }

    public static void CheckForUpdates()
    {
        if (isCheckingForUpdates)
        {
            return;
        }

        isCheckingForUpdates = true;

        try
        {
            TryCheckForUpdates();
        }
        finally
        {
            isCheckingForUpdates = false;
        }
    }

    private static void TryCheckForUpdates()
    {
        try
        {
            CheckForUpdatesForMac();
        }
        catch (Exception ex)
        {
            // Errors from the updater are only logged, so callers of CheckForUpdates never see
            // them.
            LogManager.LogDebug(ex);
        }

    }

    private static void CheckForUpdatesForMac()
    {
        SUUpdater.SharedUpdater.CheckForUpdates(new Foundation.NSObject());
    }

}
