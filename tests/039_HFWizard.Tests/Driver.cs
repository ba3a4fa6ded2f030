using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cyleno.Controls;
using Cyleno.HotFix.Dialogs;
using HotFix;

namespace HFWizard.Tests
{
    /// <summary>
    /// The wizard as its program starts it, run in a process of its own (the wizard reads the plan
    /// beside its program): arguments as the program takes them, message boxes answered with
    /// HF_ANSWER, Next pressed until the finish page or until the wizard stays where it is. It
    /// prints the pages, the boxes and the errors, one a line.
    /// </summary>
    public static class Driver
    {
        [STAThread]
        public static int Main(string[] args)
        {
            CmdSettings settings = new CmdSettings();
            foreach (string arg in args)
            {
                if (arg == "/noreboot")
                {
                    settings.Mode |= SettingsMode.NoReboot;
                    continue;
                }
                settings.Properties[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
            }
            HotFixOperation.WriteLine = new LoggerClass(Environment.GetEnvironmentVariable("HF_LOG"), "").WriteLine;
            Mutex mutex = null;
            if (Environment.GetEnvironmentVariable("HF_MUTEX") != null)
            {
                mutex = new Mutex(true, Environment.GetEnvironmentVariable("HF_MUTEX"));
            }
            try
            {
                RecordingForm form = new RecordingForm(settings);
                Wizard wizard = (Wizard)typeof(HotfixForm).GetField("HotFixWizard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                wizard.AfterSwitchPages += (s, e) => Print("page: " + wizard.WizardPages[e.NewIndex].Name + ": " + ((CustomDialogBase)wizard.WizardPages[e.NewIndex]).Title);
                form.Show();
                Pump(() => wizard.SelectedIndex >= 0, 20);
                if (Environment.GetEnvironmentVariable("HF_NOTIFY") != null)
                {
                    form.SetProgressInfo(new ProgressEvent(0, 100, Environment.GetEnvironmentVariable("HF_NOTIFY"), ProgressEvent.ProgressEventFlags.PF_ERROR_NOTIFY));
                }
                if (Environment.GetEnvironmentVariable("HF_REBOOT") != null)
                {
                    form.SetProgressInfo(new ProgressEvent(ProgressEvent.ProgressEventFlags.REBOOT));
                }
                while (wizard.WizardPages[wizard.SelectedIndex].Name != "HFPage_Finish")
                {
                    int index = wizard.SelectedIndex;
                    if (wizard.WizardPages[index].Name != "HFPage_Install")
                    {
                        wizard.Next();
                    }
                    // The install page waits for all the operations, which take longer on a busy machine.
                    if (!Pump(() => wizard.SelectedIndex != index, wizard.WizardPages[index].Name == "HFPage_Install" ? 50 : 20))
                    {
                        Print("stays: " + wizard.WizardPages[index].Name);
                        break;
                    }
                }
                if (Environment.GetEnvironmentVariable("HF_REBOOT") != null)
                {
                    form.Close();
                    Print("closed");
                }
            }
            catch (Exception ex)
            {
                Print("exception: " + (ex.InnerException ?? ex).Message);
            }
            // Mono keeps the registry per process: the test reads the value through this one.
            if (Environment.GetEnvironmentVariable("HF_VALUE") != null)
            {
                Print("value: " + Microsoft.Win32.Registry.GetValue(Environment.GetEnvironmentVariable("HF_VALUE"), "PatchLevel", null));
            }
            GC.KeepAlive(mutex);
            Console.Out.Flush();
            Environment.Exit(0);
            return 0;
        }

        private static bool Pump(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        private static void Print(string line)
        {
            lock (typeof(Driver))
            {
                Console.WriteLine(line.Replace("\r", "").Replace("\n", " "));
            }
        }

        private class RecordingForm : HotfixForm
        {
            public RecordingForm(CmdSettings settings)
                : base(settings)
            {
            }

            protected override DialogResult ShowMessageBox(string msg, string caption, MessageBoxButtons btn, MessageBoxIcon icon)
            {
                Print("box: " + msg);
                string answer = Environment.GetEnvironmentVariable("HF_ANSWER");
                return answer == null ? DialogResult.OK : (DialogResult)Enum.Parse(typeof(DialogResult), answer);
            }

            protected override void ErrorMessage(string str)
            {
                Print("error: " + str);
            }
        }
    }
}

namespace HFWizard.Tests.Dialogs
{
    /// <summary>
    /// A dialog assembly's entry: one page that lets the wizard go on only when ACCEPT is "yes".
    /// </summary>
    public class Controller
    {
        public List<CustomDialogBase> GetDialogs()
        {
            return new List<CustomDialogBase> { new AcceptPage { Name = "AcceptPage", Title = "Licence terms" } };
        }

        private class AcceptPage : CustomDialogStandart
        {
            public override bool CheckDialog()
            {
                string accept;
                if (Properties.TryGetValue("ACCEPT", out accept) && accept == "yes")
                {
                    return true;
                }
                Manager.ShowMessageBox("Accept the terms to go on.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
    }
}
