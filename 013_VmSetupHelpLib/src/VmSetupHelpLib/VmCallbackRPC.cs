using System;
using System.Linq;
using VmManagedSetupLib;
using Cyleno.Backup.Tokenizer;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VmSetupHelpLib
{
    /// <summary>
    /// Used from a separate process: every call goes through the proxy DLL with the integer handle
    /// it returned, and no parent window is ever available.
    /// </summary>
    public class VmCallbackRPC : ISetupCallback
    {
        #region MSCB_Parameters
        /// <summary>
        /// This is a integer handle which is returned after handler creation
        /// </summary>
        private int m_handle;
        /// <summary>
        /// Handle from CA handler
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return GetMsiHandle();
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
        /// <param name="handle">Integer Handle from CA</param>
        public void SetMsiHandle(int handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// Always return IntPtr.Zero because we can not get parent window handle within separate process
        /// </summary>
        /// <returns>System IntPtr</returns>
        public IntPtr GetWindowHandle()
        {
            // Any message box shown through this class therefore has no owner window.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Empty because we can not access parent window from separate process
        /// </summary>
        /// <param name="window">IntPointer for windows</param>
        public void SetWindowHandle(int window)
        {
        }
        #endregion

        #region P/Invoke
        /// <summary>
        /// Both imports take the stored handle truncated to uint, and their return codes are
        /// ignored by every caller shown.
        /// </summary>
        [DllImport("RPCProxyCaller.dll", CharSet = CharSet.Auto)]
        public static extern uint WriteLog(uint handle,
            [MarshalAs(UnmanagedType.LPWStr)]string line);
        [DllImport("RPCProxyCaller.dll", CharSet = CharSet.Auto)]
        public static extern uint MessageBoxShow(uint handle,
            string message, ulong flags, out long result);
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
            // Property access still goes through VmMsiInstall with this handle, just as in
            // VmCallback.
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

        #region Forms shortcut functions
        /// <summary>
        /// Show error message box with OK button
        /// </summary>
        /// <param name="message">Message to display</param>
        public void ShowError(string message)
        {
            this.
                ShowMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Show question message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowQuestion(string message)
        {
            return this.ShowQuestion(message, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Show question message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowQuestion(string message, DialogResult defaultResult)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, defaultResult);
        }
        /// <summary>
        /// Show question message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultButton">First button to be enabled</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowQuestion(string message, MessageBoxDefaultButton defaultButton)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, defaultButton);
        }
        /// <summary>
        /// Show Warning Message Box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowWarningQuestion(string message)
        {
            return this.ShowWarningQuestion(message, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Show Warning Message Box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowWarningQuestion(string message, DialogResult defaultResult)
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
        public DialogResult ShowWarningQuestion(string message, MessageBoxDefaultButton defaultButton)
        {
            return this.ShowMessageBox(message, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, defaultButton);
        }
        /// <summary>
        /// Show Error message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowErrorRetryCancel(string message)
        {
            return this.ShowErrorRetryCancel(message, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Show Error message box
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="defaultResult">Default result value</param>
        /// <returns>Result from question message</returns>
        public DialogResult ShowErrorRetryCancel(string message, DialogResult defaultResult)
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
        public DialogResult ShowErrorRetryCancel(string message, MessageBoxDefaultButton defaultButton)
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
            // Extract values
            ulong b = (ulong)(int)btns;
            // The style is built the same way as in VmCallback but as ulong, to match the proxy's
            // flags parameter.
            ulong i = (ulong)(int)icon;
            ulong d = (ulong)(int)defaultButton;

            long result;

            // Concate values
            ulong style = b | i | d;

            // There is no silent-mode check or fallback here; whatever the proxy writes to result
            // is used as is.
            MessageBoxShow((uint)m_handle, message, style, out result);

            // The proxy's reply is cast directly; a zero reply is None and is then replaced by
            // defaultResult in the overload below.
            return (DialogResult)result;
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
            DialogResult result = this.ShowMessageBox(message, btns, icon, defaultButton);

            if (result != DialogResult.None)
                return result;

            return defaultResult;
        }
        /// <summary>
        /// Write custom log record to MSI log
        /// </summary>
        /// <param name="log">Log message</param>
        public void WriteLog(string log)
        {
            TokenLexer lexer = new TokenLexer(log);
            TokenParser parser = new TokenParser(lexer);

            string log2 = TokenCompiler.Compile(parser);

            // The escaped text goes to the proxy, which writes it to the log.
            WriteLog((uint)this.m_handle, log2);
        }
        #endregion
    }
}
