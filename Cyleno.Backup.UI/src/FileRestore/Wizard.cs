using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.UI.Base;

namespace Cyleno.Backup.UI.Base
{
    /// <summary>
    /// A page of WizardCtrl: its title and description above its content.
    /// </summary>
    public class WizardPage : Cyleno.Controls.WizardPage
    {
        private readonly Label m_header = new Label();
        private string m_title;
        private string m_description;

        public WizardPage()
        {
            m_header.Dock = DockStyle.Top;
            m_header.Height = 56;
            m_header.Padding = new Padding(8, 6, 8, 6);
            m_header.BackColor = SystemColors.Window;
            Controls.Add(m_header);
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; UpdateHeader(); }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; UpdateHeader(); }
        }

        /// <summary>
        /// The wizard places its pages above its buttons, so a page is not docked.
        /// </summary>
        public new DockStyle Dock { get; set; }

        public string HelpTopicId { get; set; }
        public string HelpLink { get; set; }
        public string AdvancedHelpLink { get; set; }

        private void UpdateHeader()
        {
            m_header.Text = m_title + Environment.NewLine + m_description;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != m_header)
                m_header.SendToBack();
        }
    }

    /// <summary>
    /// The pages of WizardCtrl.
    /// </summary>
    public class WizardPageCollection : Cyleno.Controls.WizardPagesCollection
    {
        public WizardPageCollection(Cyleno.Controls.Wizard owner)
            : base(owner)
        {
        }

        public new WizardPage this[int index]
        {
            get { return (WizardPage)base[index]; }
        }
    }

    /// <summary>
    /// The product's page wizard on Cyleno.Controls.Wizard: Finish on the last page, Cancel raised to the owner,
    /// pages that can be blocked while work runs on them.
    /// </summary>
    public class WizardCtrl : Cyleno.Controls.Wizard
    {
        public enum EPassType
        {
            NextOnLastPage,
            FinishOnLastPage,
        }

        private EPassType m_passType;
        private bool m_backwardDisallowed;
        private bool m_blocked;
        private string m_nextButtonText = "&Next >";

        public WizardCtrl()
        {
            base.BeforeSwitchPages += (sender, e) =>
            {
                if (BeforeSwitchPages != null)
                    BeforeSwitchPages(this, e);
            };
            base.AfterSwitchPages += (sender, e) =>
            {
                if (AfterSwitchPages != null)
                    AfterSwitchPages(this, e);
            };
        }

        public new event EventHandler<BeforeSwitchPagesEventArgs> BeforeSwitchPages;
        public new event EventHandler<AfterSwitchPagesEventArgs> AfterSwitchPages;
        public event EventHandler Finish;
        public event EventHandler Cancel;

        /// <summary>
        /// The wizard fills the form that holds it, whose size wins.
        /// </summary>
        public new Size MinimumSize { get; set; }

        public string HelpLink { get; set; }
        public bool IsDpiAware { get; set; }
        public bool UseAdvancedHelp { get; set; }

        public string NextButtonText
        {
            get { return m_nextButtonText; }
            set { m_nextButtonText = value; NextText = value; }
        }

        public new WizardPageCollection WizardPages
        {
            get { return (WizardPageCollection)base.WizardPages; }
        }

        public int CurrentPageIndex
        {
            get { return SelectedIndex; }
        }

        protected override Cyleno.Controls.WizardPagesCollection CreatePages()
        {
            return new WizardPageCollection(this);
        }

        /// <summary>
        /// Shows the first page.
        /// </summary>
        public void Init()
        {
            if (WizardPages.Count > 0)
                ShowPage(0);
        }

        public void ChangePassType(EPassType passType)
        {
            m_passType = passType;
            if (SelectedIndex >= 0)
                OnPageShown(SelectedIndex);
        }

        /// <summary>
        /// Goes to the page; the current one is shown again.
        /// </summary>
        public void TryChangePage(int index)
        {
            if (index < 0 || index >= WizardPages.Count)
                return;
            if (index == SelectedIndex)
                ShowPage(index);
            else
                SwitchTo(index);
        }

        public void UpdateHelpOnCurrentPage()
        {
            if (SelectedIndex >= 0)
                CUIManager.SetHelpTopic(this, WizardPages[SelectedIndex].HelpTopicId);
        }

        public void BlockOnCurrentPage(bool allowBack, bool allowCancel)
        {
            m_blocked = true;
            NextEnabled = false;
            BackEnabled = allowBack && !m_backwardDisallowed;
            CancelEnabled = allowCancel;
        }

        public void UnblockOnCurrentPage()
        {
            m_blocked = false;
            CancelEnabled = true;
            OnPageShown(SelectedIndex);
        }

        public void DisallowBackward()
        {
            m_backwardDisallowed = true;
            BackEnabled = false;
        }

        /// <summary>
        /// Finish before the last page is not offered: this wizard finishes only with its last page's Next.
        /// </summary>
        public void DisallowFinish()
        {
        }

        private bool IsLastPage
        {
            get { return SelectedIndex == WizardPages.Count - 1; }
        }

        protected override void OnPageShown(int index)
        {
            if (m_blocked)
            {
                BlockOnCurrentPage(false, CancelEnabled);
                return;
            }
            bool finish = m_passType == EPassType.FinishOnLastPage && IsLastPage;
            NextText = finish ? "&Finish" : m_nextButtonText;
            NextEnabled = finish || index + 1 < WizardPages.Count;
            if (m_backwardDisallowed)
                BackEnabled = false;
        }

        public override void Next()
        {
            if (m_passType == EPassType.FinishOnLastPage && IsLastPage)
            {
                var args = new BeforeSwitchPagesEventArgs(SelectedIndex, SelectedIndex + 1);
                if (BeforeSwitchPages != null)
                    BeforeSwitchPages(this, args);
                if (!args.Cancel && Finish != null)
                    Finish(this, EventArgs.Empty);
                return;
            }
            base.Next();
        }

        protected override void OnCancel()
        {
            if (Cancel != null)
                Cancel(this, EventArgs.Empty);
            else
                base.OnCancel();
        }
    }

    /// <summary>
    /// Runs work on a thread of its own while a waiting window with the work's text is shown.
    /// </summary>
    public static class CBackgroundFunctionRunner
    {
        public delegate void Function();

        public static Color HeaderColor { get; set; }

        public static void Run(Function function, string text)
        {
            Run(function, text, 0);
        }

        /// <summary>
        /// The waiting window is shown only when the work takes longer than half a second.
        /// </summary>
        public static void RunLazy(Function function, string text)
        {
            Run(function, text, 500);
        }

        private static void Run(Function function, string text, int delay)
        {
            Exception error = null;
            var done = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                try
                {
                    function();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    done.Set();
                }
            }) { IsBackground = true, Name = "Background function" };
            thread.Start();
            if (!done.WaitOne(delay))
            {
                using (var form = new WaitingForm { Message = text })
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        if (done.WaitOne(0))
                        {
                            timer.Stop();
                            form.Close();
                        }
                    };
                    form.Shown += (sender, e) => timer.Start();
                    form.ShowDialog();
                }
            }
            thread.Join();
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    public static class CProductHelper
    {
        public static void SetHelpTopic(Control control, bool fullMode, string topic)
        {
            CUIManager.SetHelpTopic(control, topic);
            Common.OnlineHelpCommand.Topics[control] = topic;
        }
    }
}

namespace Cyleno.Backup.UI
{
    public static partial class CCatcher
    {
        /// <summary>
        /// Logs the exception without showing it.
        /// </summary>
        public static void Write(Exception ex)
        {
            Log.Exception(ex);
        }
    }

    public static partial class CUIManager
    {
        public static bool IsFullMode
        {
            get { return true; }
        }
    }

    /// <summary>
    /// The main window of the program, owner of its message boxes.
    /// </summary>
    public static class EvteTo
    {
        public static Form MainForm { get; set; }
    }

    public static class CylenoControlsSpec
    {
        public static Font DefaultFont { get; private set; }

        public static void SafeSetDefaultFont()
        {
            try
            {
                DefaultFont = SystemFonts.MessageBoxFont;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }
    }

    /// <summary>
    /// The colour themes of the program's windows.
    /// </summary>
    public static class SThemesManager
    {
        private static readonly Color[] Colors = { Color.FromArgb(0, 114, 198), Color.FromArgb(0, 138, 62), Color.FromArgb(80, 80, 80) };

        public static Color MainColor { get; private set; }

        public static void Initialize()
        {
            if (MainColor.IsEmpty)
                MainColor = Colors[0];
        }

        public static Color GetMainColor(int theme)
        {
            MainColor = Colors[theme >= 0 && theme < Colors.Length ? theme : 0];
            return MainColor;
        }

        public static void SetMainScheme(Form form, C1.Win.C1Ribbon.C1Ribbon ribbon, C1.Win.C1Ribbon.C1StatusBar statusBar)
        {
            Initialize();
            statusBar.BackColor = MainColor;
            statusBar.ForeColor = Color.White;
        }
    }
}

namespace Cyleno.Backup.UI
{
    public partial class CWaitCursor
    {
        /// <summary>
        /// Shows the wait cursor while work for the control runs, until disposed.
        /// </summary>
        public CWaitCursor(Control control)
            : this()
        {
        }
    }
}
