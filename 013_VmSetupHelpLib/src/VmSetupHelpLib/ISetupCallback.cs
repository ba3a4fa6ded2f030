using System;
using System.Windows.Forms;

namespace VmSetupHelpLib
{
    // Setup host that runs extensions implements this interface.
    public interface ISetupCallback
    {
        // Returns a MSI handle.
        IntPtr GetMsiHandle();

        // Sets a MSI handle.
        void SetMsiHandle(int handle);

        // Returns a window handle.
        IntPtr GetWindowHandle();
        
        // Sets a window handle.
        void SetWindowHandle(int handle);

        // Returns a property.
        string GetProperty(String propName);

        // Sets a property.
        void SetProperty(String propName, String propValue);

        // Writes to log
        void WriteLog(String log);

        // Shows error message.
        void ShowError(String message);

        // Shows question. Returns the button the user clicked.
        DialogResult ShowQuestion(String message);
        /// <summary>
        /// The defaultResult overloads take a DialogResult, while the others take the button that
        /// starts focused.
        /// </summary>
        DialogResult ShowQuestion(String message, DialogResult defaultResult);
        DialogResult ShowQuestion(String message, MessageBoxDefaultButton defaultButton);

        // Shows warning question. Returns the button the user clicked.
        DialogResult ShowWarningQuestion(String message);
        DialogResult ShowWarningQuestion(String message, DialogResult defaultResult);
        DialogResult ShowWarningQuestion(String message, MessageBoxDefaultButton defaultButton);

        // Shows error question. Returns the button the user clicked.
        DialogResult ShowErrorRetryCancel(String message);
        DialogResult ShowErrorRetryCancel(String message, DialogResult defaultResult);
        DialogResult ShowErrorRetryCancel(String message, MessageBoxDefaultButton defaultButton);

        // Shows message box.
        DialogResult ShowMessageBox(String message, MessageBoxButtons btns, MessageBoxIcon icon);
        /// <summary>
        /// Carries both the default button and the defaultResult.
        /// </summary>
        DialogResult ShowMessageBox(String message, MessageBoxButtons btns, MessageBoxIcon icon, DialogResult defaultResult);
        DialogResult ShowMessageBox(String message, MessageBoxButtons btns, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
        DialogResult ShowMessageBox(String message, MessageBoxButtons btns, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DialogResult defaultResult);
    }
}
