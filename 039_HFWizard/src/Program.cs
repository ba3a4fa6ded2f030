using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HotFix;
using HFWizard.Properties;

namespace HFWizard
{
    /// <summary>
    /// Starts the wizard: arguments /silent, /noreboot, /log &lt;file&gt; and NAME=VALUE properties
    /// for the dialog pages; one wizard at a time.
    /// </summary>
    static class Program
    {
        public static string StartUpPath
        {
            get { return Application.StartupPath + Path.DirectorySeparatorChar; }
        }

        public static bool IsFileExist(string strPath)
        {
            return File.Exists(strPath);
        }

        public static bool IsOS64Bit()
        {
            return Environment.Is64BitOperatingSystem;
        }

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            CmdSettings settings = new CmdSettings();
            string strLogFile = Path.Combine(Path.GetTempPath(), Settings.Default.LogFileName + ".log");
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (0 == string.Compare(arg, "/silent", true))
                {
                    settings.Mode |= SettingsMode.Silent;
                }
                else if (0 == string.Compare(arg, "/noreboot", true))
                {
                    settings.Mode |= SettingsMode.NoReboot;
                }
                else if (0 == string.Compare(arg, "/log", true))
                {
                    if (++i >= args.Length || args[i].IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                    {
                        return Fail(Resources.IDS_ERR_INVALID_LOGFILENAME);
                    }
                    strLogFile = Path.GetFullPath(args[i]);
                }
                else if (arg.IndexOf('=') > 0)
                {
                    settings.Properties[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
                }
                else
                {
                    return Fail(string.Format(Resources.IDS_ERR_INVALID_ARGUMENT, arg));
                }
            }

            LoggerClass logger = new LoggerClass(strLogFile, "");
            HotFixOperation.WriteLine = logger.WriteLine;
            bool bCreated;
            using (Mutex mutex = new Mutex(true, Settings.Default.LogFileName, out bCreated))
            {
                if (!bCreated)
                {
                    return Fail(Resources.IDS_ERR_MUTEX_EXIST);
                }
                try
                {
                    Application.Run(new HotfixForm(settings));
                }
                catch (Exception ex)
                {
                    logger.WriteLine("Exception occurred. Info: " + ex.ToString());
                    return Fail(ex.Message);
                }
            }
            return 0;
        }

        private static int Fail(string strMessage)
        {
            MessageBox.Show(strMessage, Resources.IDS_ERR_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
