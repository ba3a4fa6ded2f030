using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The user interface of the client as the managers reach it: messages, questions and prompts.
    /// The client's windows are not part of this program, so they go to the text console the
    /// program was started on (Output), and answers are read from Input.
    /// </summary>
    public static partial class UIService
    {
        public static TextWriter Output { get; set; } = Console.Out;

        public static TextReader Input { get; set; } = Console.In;

        /// <summary>
        /// The main window (the program's command loop).
        /// </summary>
        public static IMainForm FrmMain { get; set; }

        public static void ShowMessage(string message)
        {
            Output.WriteLine(message);
        }

        public static bool ShowErrorMessage(string message, string details, bool showDetails)
        {
            Output.WriteLine("Error: " + message + (string.IsNullOrEmpty(details) ? string.Empty : " (" + details + ")"));
            return true;
        }

        /// <summary>
        /// The application is locked: the main window hides the entries until it is unlocked.
        /// </summary>
        public static void LockUI()
        {
            Output.WriteLine("The application is locked.");
        }

        public static void Invoke(Action action)
        {
            action();
        }

        /// <summary>
        /// Asks whether to try again (y/yes).
        /// </summary>
        public static bool ShowRetryMessage(string message)
        {
            return Ask(message + " Retry?");
        }

        /// <summary>
        /// Asks for the password manager's token of the user (an empty answer cancels).
        /// </summary>
        public static PMProToken ShowPMProAccountEditor(object owner, PMProToken token, bool allowUserNameChange, bool isNew)
        {
            var answer = Prompt(string.Format("Password manager token of {0} on {1}", token.UserName, token.Workstation));
            if (string.IsNullOrEmpty(answer))
            {
                return null;
            }

            token.Token = answer;
            return token;
        }

        public static void Sleep(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        public static void MessageBox(string message)
        {
            Output.WriteLine(message);
        }

        /// <summary>
        /// Asks for the passphrase of a key the agent loads; empty or no answer cancels.
        /// </summary>
        public static string ShowKeyAgentKeyPassword(string keyName)
        {
            return Prompt("Passphrase of " + keyName);
        }

        public static bool ShowErrorMessage(string message, bool details = true)
        {
            Output.WriteLine("Error: " + message);
            return true;
        }

        public static void ShowRequiredInstall(string message, string url, Core.Graphics.IImage image)
        {
            Output.WriteLine(message + " " + url);
        }

        public static void RefreshView()
        {
            FrmMain?.RefreshView(false);
        }

        public static void ShowWarningMessage(string message, bool details = true)
        {
            Output.WriteLine("Warning: " + message);
        }

        public static void ShowValidationMessage(string message)
        {
            Output.WriteLine(message);
        }

        /// <summary>
        /// Asks for the status message of an entry; the default is kept on an empty answer.
        /// </summary>
        public static StatusMessageResult ShowConnectionStatusMessage(Connection connection, string message)
        {
            var typed = Prompt(string.Format("Status message of {0} [{1}]", connection?.Name, message));
            return new StatusMessageResult { Canceled = typed == null, Message = string.IsNullOrEmpty(typed) ? message : typed };
        }

        public static void ShowWaitProgress(string message, int delay)
        {
            Output.WriteLine(message);
        }

        public static void ShowWaitProgress(string message, Action action)
        {
            Output.WriteLine(message);
            action?.Invoke();
        }

        public static void HideWaitProgress()
        {
        }

        /// <summary>
        /// Asks on the console; "y" or "yes" answers Yes, anything else (or no more input) No.
        /// </summary>
        public static DialogResult ShowYesNoQuestionMessage(string message)
        {
            return Ask(message + " (y/n)") ? DialogResult.Yes : DialogResult.No;
        }

        public static DialogResult ShowYesNoCancelMessage(string message, string title, string yesText, string noText)
        {
            var answer = Prompt(string.Format("{0} {1} ({2}=y, {3}=n)", title, message, yesText, noText));
            if (answer == null)
            {
                return DialogResult.Cancel;
            }

            return IsYes(answer) ? DialogResult.Yes : DialogResult.No;
        }

        public static bool ShowOKCancelConfirmationMessage(string message)
        {
            return Ask(message + " (y/n)");
        }

        public static DialogResult ShowOKCancelWarningMessage(string message)
        {
            return Ask("Warning: " + message + " (y/n)") ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// The database answered that a table or column is missing; Retry reloads.
        /// </summary>
        public static DialogResult ShowSchemaError(Exception exception)
        {
            Output.WriteLine("Error: the database does not have the expected schema: " + exception.Message);
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Set to not offer going offline when a data source does not answer.
        /// </summary>
        public static bool DisablePromptGoOffline { get; set; }

        public static void RestoreApplication(IMainForm form, bool activate)
        {
        }

        /// <summary>
        /// The data source did not answer: Yes goes offline (when offered), OK retries, anything
        /// else cancels.
        /// </summary>
        public static DialogResult ShowUnableToConnectToDataSource(BaseConnectionDataSource dataSource, Exception exception, string message, bool allowOffline, bool largeMode)
        {
            Output.WriteLine(string.Format("Error: unable to connect to the data source {0}: {1}", dataSource?.Name, message ?? exception?.Message));
            if (!allowOffline)
            {
                return DialogResult.Cancel;
            }

            return Ask("Go offline") ? DialogResult.Yes : DialogResult.Cancel;
        }

        public static string ShowSelectFromAlternateHostList(string[] hosts)
        {
            Output.WriteLine("Hosts: " + string.Join(", ", hosts));
            return Prompt("Host");
        }

        /// <summary>
        /// The database login: the user name (when it may be changed) and the password, read from
        /// the console.
        /// </summary>
        public static IMySQLLoginResult ShowMySQLLogin(string userName, bool userNameEditable, string database, bool retry)
        {
            var result = new LoginResult { UserName = userName };
            if (userNameEditable)
            {
                var typed = Prompt(string.Format("User name for {0} [{1}]", database, userName));
                if (typed == null)
                {
                    result.Cancel = true;
                    return result;
                }

                if (typed.Length > 0)
                {
                    result.UserName = typed;
                }
            }

            var password = Prompt(string.Format("Password of {0} for {1}", result.UserName, database));
            result.Cancel = password == null;
            result.Password = (password ?? string.Empty).ToSecureString();
            return result;
        }

        public static void ShowUnableToConnectToDataSource(BaseConnectionDataSource dataSource, string message, bool allowRetry)
        {
            Output.WriteLine(string.Format("Error: unable to connect to the data source {0}: {1}", dataSource?.Name, message));
        }

        public static string Prompt(string question)
        {
            Output.Write(question + ": ");
            Output.Flush();
            var line = Input.ReadLine();
            Output.WriteLine();
            return line?.Trim();
        }

        private static bool Ask(string question)
        {
            return IsYes(Prompt(question));
        }

        private static bool IsYes(string answer)
        {
            return string.Equals(answer, "y", StringComparison.OrdinalIgnoreCase) || string.Equals(answer, "yes", StringComparison.OrdinalIgnoreCase);
        }

        private class LoginResult : IMySQLLoginResult
        {
            public bool Cancel { get; set; }

            public string UserName { get; set; }

            public SecureString Password { get; set; }
        }
    }

    public class StatusMessageResult
    {
        public bool Canceled { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// The main window as the managers use it.
    /// </summary>
    public interface IMainForm : IConnectionSource
    {
        /// <summary>
        /// The folder selected in the tree (new and imported entries go there).
        /// </summary>
        string CurrentGroup { get; }

        void LoadAllConnectionView(bool sendToHistory);

        void RefreshRepositories();
    }
}
