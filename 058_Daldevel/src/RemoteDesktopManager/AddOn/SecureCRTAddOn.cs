/*
 * Starts the SecureCRT application from its macOS bundle for a stored session, and reads
 * credentials and host names from that session's XML settings. Each override that takes a
 * parameters string parses it with SecureCRTConfiguration.FromXml. The credential setters write
 * the changed object back with ToXml and return that XML. ConnectExternal builds a SecureCRT
 * command line either for a user@host target or for a named session, optionally in a shared
 * session directory, then starts the executable. Host lookup reads the session's .ini file under a
 * Sessions folder, taken from the shared directory or, when none is set, from the data location in
 * SecureCRT's preferences plist.
 */
namespace RemoteDesktopManager.AddOn
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Core.Graphics;
    using Daldevel.RemoteDesktopManager;
    using Daldevel.RemoteDesktopManager.Interface.Data.Enum;
    using Daldevel.RemoteDesktopManager.Kernel;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.RemoteDesktopManager.Services;
    using Foundation;
    public class SecureCRTAddOn : BaseSessionAddOn4
    {
        /// <summary>
        /// Braced GUID text; AddOnID parses it into a new Guid on each read.
        /// </summary>
        public const string ADDON_ID = "{7B177B79-1C21-453c-A7B8-64C523C21CDE}";

        private const string APPLICATION_EXECUTABLE = "Contents/MacOS/SecureCRT";
        private const string APPLICATION_NAME = "SecureCRT";
        private const string DEFAULT_PATH = "SecureCRT.app";

        public SecureCRTAddOn()
        {

        }

        /// <summary>
        /// Loads SecureCRT's preferences plist from the user's Library/Preferences folder and
        /// returns its DATA LOCATION entry as text. Returns an empty string when the plist cannot
        /// be loaded, which GetHostName then treats as no folder and answers with null.
        /// </summary>
        public static string LocalSessionFolder
        {
            get
            {
                var d = NSDictionary.FromFile(Daldevel.RemoteDesktopManager.Extensions.ExpandTildeInPath("~/Library/Preferences/com.vandyke.SecureCRT.plist"));
                if (d != null)
                {
                    return d.ValueForKey((NSString)"DATA LOCATION").ToString();
                }

                return string.Empty;
            }
        }

        public override string AddOnDescription
        {
            get
            {
                return "SecureCRT™ is the industry standard SSH client.";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid(ADDON_ID);
            }
        }

        /// <summary>
        /// External category: sessions run in a separate SecureCRT process started by
        /// ConnectExternal, in line with SupportEmbedded returning false.
        /// </summary>
        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get
            {
                return SessionAddOnConnectionCategory.External;
            }
        }

        public override IImage LargeImage
        {
            get
            {
                return ImageResources.GetLargeImage("Daldevel.RemoteDesktopManager.Resources.Icons.SecureCRT.png");
            }
        }

        public override string Name
        {
            get
            {
                return "SecureCRT";
            }
        }

        public override IImage SmallImage
        {
            get
            {
                return ImageResources.GetSmallImage("Daldevel.RemoteDesktopManager.Resources.Icons.SecureCRT.png");
            }
        }

        public override bool SupportCredentialRepository
        {
            get
            {
                return true;
            }
        }

        public override bool SupportCredentials
        {
            get
            {
                return true;
            }
        }

        public override bool SupportEmbedded
        {
            get
            {
                return false;
            }
        }

        public override bool SupportPreConnect
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Uses sharedSessionsDirectory exactly as given, without the variable expansion the
        /// instance GetHost applies; null or empty falls back to LocalSessionFolder.
        /// </summary>
        public static string GetHost(string sharedSessionsDirectory, string sessionName)
        {
            if (string.IsNullOrEmpty(sharedSessionsDirectory))
            {
                return GetHostName(LocalSessionFolder, sessionName);
            }

            return GetHostName(sharedSessionsDirectory, sessionName);
        }

        /// <summary>
        /// Returns null on every path, including after SecureCRT has been started, so callers get
        /// no Process back. A missing application or executable shows a message and returns before
        /// the parameters are parsed.
        /// </summary>
        public override Process ConnectExternal(string parameters)
        {
            var installationPath = InstallationPathService.GetFullPathForApplication("SecureCRT");

            // The Trim check also rejects a path made only of whitespace, which IsNullOrEmpty lets
            // through.
            if (string.IsNullOrEmpty(installationPath) || installationPath.Trim().Length == 0)
            {
                UIService.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheXApplicationMakeSureItSInstalled, "SecureCRT"), false);
                return null;
            }
            else
            {

                // The executable sits inside the application bundle, so the bundle path found by
                // InstallationPathService is extended down to the binary.
                var secureCRTPath = Path.Combine(installationPath, "Contents/MacOS/SecureCRT");
                if (!File.Exists(secureCRTPath))
                {
                    UIService.ShowWarningMessage(MsgResources.UnableToFindTheExecutable, false);
                    return null;
                }

                var data = SecureCRTConfiguration.FromXml(parameters);

                // /connect always comes first; the new-tab switches /n and, with a non-blank tab
                // name, /t follow it in both connect modes, ahead of the target.
                var pb = new ProcessArgumentBuilder("/connect");

                if (data.NewTab)
                {
                    pb.AddSwitch("/n");

                    if (!string.IsNullOrWhiteSpace(data.SessionTabName))
                    {
                        pb.AddSwitchAndValue("/t", ProcessArgumentBuilder.QuoteString(data.SessionTabName));
                    }
                }

                // SSH URL mode targets user@host directly and ignores SessionName and
                // SharedSessionsDirectory: UserName "bob" and Host "web01" give a quoted
                // "bob@web01", and an empty UserName gives "@web01".
                if (data.ConnectMode == SecureCRTConnectMode.SshUrl)
                {
                    pb.AddValue(ProcessArgumentBuilder.QuoteString(data.UserName + "@" + data.Host));

                    if (!string.IsNullOrEmpty(data.Password))
                    {
                        pb.AddSwitchAndValue("/password", ProcessArgumentBuilder.QuoteString(data.Password));
                    }

                    // OtherParameters is appended after a space without quoting, so it reaches
                    // SecureCRT as raw command-line text.
                    var postConnectProcess = Process.Start(secureCRTPath, pb + " " + data.OtherParameters);
                    return null;
                }


                // Session mode: one trailing slash is dropped before variable expansion, so
                // "/shared/" becomes "/shared", but a slash produced by the expansion itself is
                // kept. The change is made on the freshly parsed object and is not written back to
                // parameters.
                if (!string.IsNullOrEmpty(data.SharedSessionsDirectory))
                {
                    if (data.SharedSessionsDirectory.EndsWith("/"))
                    {
                        data.SharedSessionsDirectory = data.SharedSessionsDirectory.Remove(data.SharedSessionsDirectory.Length - 1);
                    }

                    pb.AddSwitchAndValue("/D", ProcessArgumentBuilder.QuoteString(VariableManager.ExpandVariables(data.SharedSessionsDirectory)));
                }

                // /S is added in session mode even when SessionName is empty, while /u and
                // /password are added only for non-empty values.
                pb.AddSwitchAndValue("/S", ProcessArgumentBuilder.QuoteString(data.SessionName));
                if (!string.IsNullOrEmpty(data.UserName))
                {
                    pb.AddSwitchAndValue("/u", ProcessArgumentBuilder.QuoteString(data.UserName));
                }

                if (!string.IsNullOrEmpty(data.Password))
                {
                    pb.AddSwitchAndValue("/password", ProcessArgumentBuilder.QuoteString(data.Password));
                }

                var postConnectProcess1 = Process.Start(secureCRTPath, pb + " " + data.OtherParameters);
                return null;
            }

        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return null;
        }

        /// <summary>
        /// Unlike the static overload, expands variables in the shared directory before looking up
        /// the session file.
        /// </summary>
        public override string GetHost(string parameters)
        {
            var configuration = SecureCRTConfiguration.FromXml(parameters);
            if (string.IsNullOrEmpty(configuration.SharedSessionsDirectory))
            {
                return GetHostName(LocalSessionFolder, configuration.SessionName);
            }
            else
            {
                return GetHostName(VariableManager.ExpandVariables(configuration.SharedSessionsDirectory), configuration.SessionName);
            }
        }

        /// <summary>
        /// Returns every running process named SecureCRT, not just those started for this session,
        /// and an empty array when none is running.
        /// </summary>
        public override Process[] GetOpenedConnections()
        {
            var processes = new List<Process>();
            var procArray = Process.GetProcessesByName(APPLICATION_NAME);
            if (procArray.Length > 0)
            {
                processes.AddRange(procArray);
            }

            return processes.ToArray();
        }

        public override string GetPassword(string parameters)
        {
            var data = SecureCRTConfiguration.FromXml(parameters);
            if (data == null)
            {
                return string.Empty;
            }
            return data.Password;
        }

        public override string GetUserName(string parameters)
        {
            var data = SecureCRTConfiguration.FromXml(parameters);
            if (data == null)
            {
                return string.Empty;
            }
            return data.UserName;
        }

        /// <summary>
        /// Parses, replaces the password and re-serializes; the change persists only if the caller
        /// stores the returned XML in place of parameters.
        /// </summary>
        public override string SetPassword(string parameters, string password)
        {
            var data = SecureCRTConfiguration.FromXml(parameters);
            data.Password = password;
            return data.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            var data = SecureCRTConfiguration.FromXml(parameters);
            data.UserName = userName;

            return data.ToXml();
        }

        /// <summary>
        /// Returns null for an empty path or name, a missing Sessions folder or &lt;name&gt;.ini
        /// file, no matching line, an empty value, or any exception while reading. The first line
        /// whose upper-case text contains HOSTNAME wins: a line "Hostname=web01" yields "web01".
        /// </summary>
        private static string GetHostName(string profilePath, string profileName)
        {
            try
            {
                if (string.IsNullOrEmpty(profilePath))
                {
                    return null;
                }

                if (string.IsNullOrEmpty(profileName))
                {
                    return null;
                }

                profilePath = Path.Combine(profilePath, "Sessions");
                if (!Directory.Exists(profilePath))
                {
                    return null;
                }

                var profileFilePath = Path.Combine(profilePath, profileName + ".ini");
                if (!File.Exists(profileFilePath))
                {
                    return null;
                }

                var lines = File.ReadAllLines(profileFilePath);
                foreach (var i in lines)
                {
                    if (i.ToUpper().Contains("HOSTNAME"))
                    {
                        if (i.ToUpper().Contains("HOSTNAME"))
                        {
                            // Takes the text after the first '='. With no '=', IndexOf gives -1,
                            // so the whole trimmed line is returned. An empty value returns null
                            // rather than scanning later lines.
                            var host = i.Substring(i.IndexOf("=", StringComparison.Ordinal) + 1).Trim();
                            if (string.IsNullOrEmpty(host))
                            {
                                return null;
                            }
                            return host;
                        }
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
