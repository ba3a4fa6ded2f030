using System;
using System.Threading;
using System.Windows.Forms;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.UI
{
    /// <summary>
    /// Logs an exception and shows its message to the user.
    /// </summary>
    public static partial class CCatcher
    {
        public static void Show(Exception ex)
        {
            Show(ex, null);
        }

        public static void Show(Exception ex, IWin32Window owner)
        {
            Log.Exception(ex, "Error shown to the user.");
            MessageBox.Show(owner, CExceptionUtil.GetRealException(ex).Message, Informer.DefaultCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public interface IUnhandledExceptionHandler
    {
        void Handle(Exception ex);
    }

    /// <summary>
    /// Shows the exceptions that no code caught.
    /// </summary>
    public class CGuiExceptionHandler : IUnhandledExceptionHandler
    {
        public void Handle(Exception ex)
        {
            CCatcher.Show(ex);
        }
    }

    public static class CUnhandledExceptionManager
    {
        private static IUnhandledExceptionHandler s_handler;

        public static void SetHandler(IUnhandledExceptionHandler handler)
        {
            if (s_handler == null)
            {
                Application.ThreadException += (sender, e) => s_handler.Handle(e.Exception);
                AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
                {
                    var ex = e.ExceptionObject as Exception;
                    if (ex != null)
                        Log.Exception(ex, "Unhandled exception.");
                };
            }
            s_handler = handler;
        }
    }

    /// <summary>
    /// Shows the wait cursor until disposed.
    /// </summary>
    public partial class CWaitCursor : IDisposable
    {
        private readonly Cursor m_previous;

        public CWaitCursor()
        {
            m_previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }

    /// <summary>
    /// Opens the help page of a window's topic when the user asks for help (F1).
    /// </summary>
    public static partial class CUIManager
    {
        public const string HelpUrlFormat = "https://helpcenter.example/backup/help.html?topic={0}";

        public static void SetHelpTopic(Control control, string topic)
        {
            control.HelpRequested += (sender, e) =>
            {
                e.Handled = true;
                try
                {
                    UtilsStarter.AbsoluteUriExecute(string.Format(HelpUrlFormat, topic));
                }
                catch (Exception ex)
                {
                    Log.Exception(ex, "Failed to open help.");
                }
            };
        }
    }
}
