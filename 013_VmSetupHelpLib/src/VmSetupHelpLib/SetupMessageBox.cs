/*
 * Shows a standard message box owned by a window known only by its raw handle, with shorthand
 * methods that fix the buttons and icon for error, yes/no warning, yes/no question and
 * retry/cancel prompts.
 */
using System;
using System.Windows.Forms;


namespace VmSetupHelpLib
{
    internal static class SetupMessageBox
    {
        #region Public Static Methods

        public static DialogResult Show(IntPtr handle, string message,
                string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // NativeWindow wraps the raw handle so MessageBox.Show can take it as the owner.
            NativeWindow window = new NativeWindow();
            try
            {
                window.AssignHandle(handle);
                return MessageBox.Show(window, message, title, buttons, icon);
            }
            finally
            {
                // Releasing in finally detaches the wrapper from the handle even when showing the
                // box throws.
                window.ReleaseHandle();
            }
        }

        public static void ShowError(IntPtr handle, string message, string title)
        {
            Show(handle, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarningQuestion(IntPtr handle,
                string message, string title)
        {
            return Show(handle, message, title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);
        }

        public static DialogResult ShowQuestion(IntPtr handle, string message, string title)
        {
            return Show(handle, message, title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        public static DialogResult ShowErrorRetryCancel(IntPtr handle,
                string message, string title)
        {
            return Show(handle, message, title, MessageBoxButtons.RetryCancel,
                MessageBoxIcon.Error);
        }

        #endregion Public Static Methods
    }
}
