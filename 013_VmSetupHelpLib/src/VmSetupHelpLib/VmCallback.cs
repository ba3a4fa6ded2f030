using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;
using VmManagedSetupLib;
using Cyleno.Backup.Tokenizer;

namespace VmSetupHelpLib
{
    /// <summary>
    /// Runs inside the installer process and calls msi.dll directly with the session handle and the
    /// parent window supplied by the caller.
    /// </summary>
    public class VmCallback : ISetupCallback
    {
        #region MSCB_Parameters
        /// <summary>
        /// This is a handle which is passed in MSI custom action. 
        /// It is Integer (Int32) value
        /// </summary>
        protected int m_handle;
        /// <summary>
        /// This is a handle for parent dialog window. It is Integer (Int32) value
        /// </summary>
        protected int m_window;
        /// <summary>
        /// Handle from MSI
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return GetMsiHandle();
            }
        }

        /// <summary>
        /// Parent Window Handle
        /// </summary>
        public IntPtr Window
        {
            get
            {
                return GetWindowHandle();
            }
        }

        /// <summary>
        /// Get MSI Handle (from unmanaged message)
        /// </summary>
        /// <returns>System Intptr</returns>
        public IntPtr GetMsiHandle()
        {
            return new IntPtr(m_handle);
        }

        /// <summary>
        /// Set MSI handle (from unmanaged code)
        /// </summary>
        /// <param name="handle">Integer Handle from MSI</param>
        public void SetMsiHandle(int handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// Get parent window IntPtr Handle
        /// </summary>
        /// <returns>System IntPtr</returns>
        public IntPtr GetWindowHandle()
        {
            return new IntPtr(m_window);
        }

        /// <summary>
        /// Set parent window pointer (from unmanaged code)
        /// </summary>
        /// <param name="window">IntPointer for windows</param>
        public void SetWindowHandle(int window)
        {
            m_window = window;
        }
        #endregion

        #region ISetupCallback Members

        /// <summary>
        /// Get property value from MSI
        /// </summary>
        /// <param name="propName">Property name</param>
        /// <returns>Property value</returns>
        public string GetProperty(string propName)
        {
            string propValue = string.Empty;
            // A fresh wrapper is made for each call and detached in finally, so disposing it does
            // not close the session handle it borrowed.
            using (VmMsiInstall vmMsi = new VmMsiInstall(Handle))
            {
                try
                {
                    propValue = vmMsi.GetProperty(propName);
                }
                finally
                {
                    vmMsi.Dettach();
                }
            }
            return propValue;
        }
        /// <summary>
        /// Set property value in MSI
        /// </summary>
        /// <param name="propName">Property name</param>
        /// <param name="propValue">Property value</param>
        public void SetProperty(string propName, string propValue)
        {
            using (VmMsiInstall vmMsi = new VmMsiInstall(Handle))
            {
                try
                {
                    vmMsi.SetProperty(propName, propValue);
                }
                finally
                {
                    vmMsi.Dettach();
                }
            }
        }

        /// <summary>
        /// Show message box using InstallShield
        /// </summary>
        /// <param name="msgtype">Message type to show</param>
        /// <param name="message">Message to show</param>
        /// <returns>Reply from MsiProcessMessage</returns>
        private DialogResult ShowInstallShieldMessageBox(long msgtype, string message)
        {
            // By default return NONE
            DialogResult msgReply = DialogResult.None;

            // Any failure, including ProcessMessage throwing on -1, leaves the reply as None so
            // the caller falls back to its own window.
            try
            {
                using (VmMsiRecord reply = new VmMsiRecord())
                {
                    // Field 0 of an MSI record carries the message text.
                    reply.Create(1);
                    reply.SetString(0, message);
                    // The installer's reply codes are cast straight to DialogResult; a zero reply
                    // means no answer and reads as None.
                    msgReply = (DialogResult)ProcessMessage(this.Handle,
                        INSTALLMESSAGE.INSTALLMESSAGE_USER | (INSTALLMESSAGE)msgtype, reply.Handle);
                }
            }
            catch
            {
            }

            return msgReply;
        }

        /// <summary>
        /// Check silent mode from MSI
        /// </summary>
        /// <returns>Flag of silent mode</returns>
        private bool CheckSilentMode()
        {
            // UILevel "2" means no user interface, so no fallback window may be shown.
            string uiLevel = this.GetProperty("UILevel");
            return uiLevel.Equals("2");
        }

        #region Forms shortcut functions

        /// <summary>
        /// Show error message box with OK button
        /// </summary>
        /// <param name="message">Message to display</param>
        public virtual void ShowError(string message)
        {
            this.ShowMessageBox(message, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        /// <summary>
        /// Show question message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowQuestion(string message)
        {
            return this.ShowQuestion(message, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Show question message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowQuestion(string message, DialogResult defaultResult)
        {
            return this.ShowMessageBox(message,  MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, defaultResult);
        }
        /// <summary>
        /// Show question message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultButton">First button to be enabled</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowQuestion(string message, MessageBoxDefaultButton defaultButton)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, defaultButton);
        }
        /// <summary>
        /// Show Warning Message Box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowWarningQuestion(string message)
        {
            return this.ShowWarningQuestion(message, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Show Warning Message Box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowWarningQuestion(string message, DialogResult defaultResult)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, defaultResult);
        }
        /// <summary>
        /// Show Warning Message Box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultButton">First button to be enabled</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowWarningQuestion(string message, MessageBoxDefaultButton defaultButton)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, defaultButton);
        }
        /// <summary>
        /// Show Error message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowErrorRetryCancel(string message)
        {
            return this.ShowErrorRetryCancel(message, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Show Error message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowErrorRetryCancel(string message, DialogResult defaultResult)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.RetryCancel,
                MessageBoxIcon.Error, defaultResult);
        }

        /// <summary>
        /// Show Error message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultButton">First button to be enabled</param>
        /// <returns>Result from question message</returns>
        public virtual DialogResult ShowErrorRetryCancel(string message, MessageBoxDefaultButton defaultButton)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.RetryCancel,
                MessageBoxIcon.Error, defaultButton);
        }

        #endregion

        /// <summary>
        /// Show message bozx
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="btns">Buttons set</param>
        /// <param name="icon">Icon to show</param>
        /// <returns></returns>
        public DialogResult ShowMessageBox(string message, MessageBoxButtons btns,
            MessageBoxIcon icon)
        {
            return this.ShowMessageBox(message, btns, icon, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Show message bozx
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="btns">Buttons set</param>
        /// <param name="icon">Icon to show</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowMessageBox(string message, MessageBoxButtons btns,
            MessageBoxIcon icon, DialogResult defaultResult)
        {
            return this.ShowMessageBox(message, btns, icon, MessageBoxDefaultButton.Button1, defaultResult);
        }
        /// <summary>
        /// Show message bozx
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="btns">Buttons set</param>
        /// <param name="icon">Icon to show</param>
        /// <param name="defaultButton">First button to be enabled</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowMessageBox(string message, MessageBoxButtons btns,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // By default return NONE
            DialogResult result = DialogResult.None;

            // Extract values
            long b = (int)btns;
            // The button, icon and default button values occupy separate bit ranges of the Win32
            // MB_* style, so OR-ing them yields one style word. For example, YesNo (4) with
            // Question (0x20) gives 0x24.
            long i = (int)icon;
            long d = (int)defaultButton;

            // Concate values
            long style = b | i | d;

            // Show message box with default
            result = ShowInstallShieldMessageBox(style, message);

            // If still isn't OK show this one
            if (result == DialogResult.None && CheckSilentMode() == false)
            {
                // Get product name
                string productName = this.GetProperty("ProductName");
                // Show message box
                result = SetupMessageBox.Show(this.Window, message, productName, btns, icon);
            }

            // None can still be returned here when setup runs silently.
            return result;
        }

        /// <summary>
        /// Show message bozx
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="btns">Buttons set</param>
        /// <param name="icon">Icon to show</param>
        /// <param name="defaultButton">First button to be enabled</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowMessageBox(string message, MessageBoxButtons btns,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DialogResult defaultResult)
        {
            // A None result, as in silent mode, is replaced by the caller's defaultResult.
            DialogResult result = this.ShowMessageBox(message, btns, icon, defaultButton);

            if (result != DialogResult.None)
                return result;

            // Uses Button1 as the default button through the overload that takes defaultResult.
            return defaultResult;
        }
        /// <summary>
        /// Write custom log record to MSI log
        /// </summary>
        /// <param name="log">Log message</param>
        public virtual void WriteLog(string log)
        {
            // The message is escaped before it is logged so that %, braces and brackets are not
            // treated as log formatting.
            TokenLexer lexer = new TokenLexer(log);
            TokenParser parser = new TokenParser(lexer);

            string log2 = TokenCompiler.Compile(parser);

            using (VmMsiRecord record = new VmMsiRecord())
            {
                record.Create(1);
                record.SetString(0, log2);

                // Sent as an INFO message, which the installer writes only to its log.
                this.ProcessMessage(this.Handle,
                    INSTALLMESSAGE.INSTALLMESSAGE_INFO, record.Handle);
            }
        }
        #region P/Invoke voodoo
        /// <summary>
        /// Send a message to the installer session
        /// </summary>
        /// <param name="hInstall">MSI handle (integer)</param>
        /// <param name="eMessageType">Message type</param>
        /// <param name="hRecord">Handle of call</param>
        /// <returns>Return code for action (if possible)</returns>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MsiProcessMessage(IntPtr hInstall,
            INSTALLMESSAGE eMessageType, IntPtr hRecord);

        /// <summary>
        /// Process MSI message window
        /// </summary>
        /// <param name="hInstall">MSI Handle</param>
        /// <param name="msg">MSI message type</param>
        /// <param name="hRec">Record handle</param>
        /// <returns>MessageBox return code</returns>
        private int ProcessMessage(IntPtr hInstall, INSTALLMESSAGE msg, IntPtr hRec)
        {
            // -1 is the error return of MsiProcessMessage and becomes an ArgumentException; other
            // values pass through unchanged.
            int result = MsiProcessMessage(hInstall, msg, hRec);
            if (result == -1) throw new ArgumentException();
            return result;
        }
        #endregion
        #endregion P/Invoke voodoo
    }
}
