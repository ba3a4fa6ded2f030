using System;
using System.Linq;
using System.Windows.Forms;
using Core.Graphics;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The questions of an import on the console.
    /// </summary>
    public static partial class UIService
    {
        public static bool ShowErrorMessage(string message, string details)
        {
            return ShowErrorMessage(message, details, true);
        }

        public static bool ShowConfirmationMessage(string message, bool showCancel = false, MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            return Ask((icon == MessageBoxIcon.Warning ? "Warning: " : string.Empty) + message + " (y/n)");
        }

        /// <summary>
        /// Three answers: "y" the first button (Yes), "n" the second (No), anything else cancels.
        /// </summary>
        public static DialogResult ShowYesNoCancelMessage(IImage image, string message, string yesText, string noText, string cancelText)
        {
            var answer = Prompt(string.Format("{0} ({1}=y, {2}=n, {3})", message, yesText, noText, cancelText));
            return IsYes(answer) ? DialogResult.Yes : string.Equals(answer, "n", StringComparison.OrdinalIgnoreCase) || string.Equals(answer, "no", StringComparison.OrdinalIgnoreCase) ? DialogResult.No : DialogResult.Cancel;
        }

        /// <summary>
        /// What to do with an entry that is there already: ignore, overwrite, duplicate (with "all"
        /// when several are imported: "ignore all"...), anything else cancels.
        /// </summary>
        public static DuplicateAction ShowDuplicateActionMessage(string message, bool allowAll)
        {
            var answer = (Prompt(message + (allowAll ? " (skip, replace, rename, ignore all, overwrite all, duplicate all)" : " (skip, replace, rename)")) ?? string.Empty).ToLowerInvariant();
            switch (answer)
            {
                case "skip":
                    return DuplicateAction.Skip;
                case "replace":
                    return DuplicateAction.Replace;
                case "rename":
                    return DuplicateAction.Rename;
                case "ignore all":
                    return allowAll ? DuplicateAction.Ignore : DuplicateAction.Cancel;
                case "overwrite all":
                    return allowAll ? DuplicateAction.Overwrite : DuplicateAction.Cancel;
                case "duplicate all":
                    return allowAll ? DuplicateAction.Duplicate : DuplicateAction.Cancel;
                default:
                    return DuplicateAction.Cancel;
            }
        }

        public static string GetAccessDeniedMessage(CanSaveResult result, bool add)
        {
            return string.Format("Access denied: you may not {0} entries in the folder {1}.", add ? "add" : "change", result.Name);
        }

        /// <summary>
        /// Runs the work with a progress the work reports to (a line per step here).
        /// </summary>
        public static void ShowWaitProgress(string message, int total, Action<WaitProgress> work)
        {
            Output.WriteLine(message);
            work(new WaitProgress(total));
        }

        /// <summary>
        /// Runs the work while its message shows (the state is handed to the work's caller only).
        /// </summary>
        public static void ShowWaitProgress(string message, Action work, object state)
        {
            Output.WriteLine(message);
            work();
        }

        public static void RefreshView(bool force)
        {
            FrmMain?.RefreshView(force);
        }

        /// <summary>
        /// The results of a batch action, a line per entry.
        /// </summary>
        public static void ShowBatchActionResults(BatchActionResults results)
        {
            foreach (var result in results)
            {
                var connection = Managers.ConnectionManager.FindConnection(result.ConnectionId);
                Output.WriteLine(string.Format("{0}: {1}{2}", connection?.Name ?? result.ConnectionId.ToString(), result.Status, string.IsNullOrEmpty(result.Message) ? string.Empty : " " + result.Message.Trim()));
            }
        }

        public static TargetTypeResult<BatchActionPuttyRebexConnectionType> SelectRebexTargetType()
        {
            return SelectTargetType<BatchActionPuttyRebexConnectionType>();
        }

        public static TargetTypeResult<BatchActionDaldevelTerminalConnectionType> SelectTerminalTargetType()
        {
            return SelectTargetType<BatchActionDaldevelTerminalConnectionType>();
        }

        /// <summary>
        /// The script a batch action runs on each entry: lines read until an empty one.
        /// </summary>
        public static string GetBatchActionCustomAppleScript()
        {
            var lines = new System.Collections.Generic.List<string>();
            Output.Write("Script (end with an empty line): ");
            string line;
            while (!string.IsNullOrEmpty(line = Input.ReadLine()))
            {
                lines.Add(line);
            }

            Output.WriteLine();
            return lines.Count == 0 ? null : string.Join("\n", lines);
        }

        private static TargetTypeResult<T> SelectTargetType<T>() where T : struct
        {
            var answer = Prompt("Target type (" + string.Join(", ", Enum.GetNames(typeof(T))) + ")");
            return Enum.TryParse(answer, true, out T type) ? new TargetTypeResult<T> { TargetType = type } : new TargetTypeResult<T> { Canceled = true };
        }

        /// <summary>
        /// Picks an entry by name among those given (an unknown name picks none).
        /// </summary>
        public static Connection ShowSelectEntry(Connection[] connections)
        {
            var name = Prompt("Entry (" + string.Join(", ", connections.Select(c => c.Name)) + ")");
            return connections.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Asks for the value of each field of a login form marked to be asked for.
        /// </summary>
        public static WebCustomAutoFillHtmlItem[] ShowWebCustomAutoFillPrompt(WebCustomAutoFillHtmlItem[] items)
        {
            foreach (var item in items)
            {
                var value = Prompt("Value of " + item.Name);
                if (value == null)
                {
                    return null;
                }

                item.Value = value;
            }

            return items;
        }

        public static void ShowExpiredSubscriptionMessage()
        {
            Output.WriteLine("Error: the subscription of the data source has expired.");
        }

        /// <summary>
        /// The master key of a protected export (an empty answer cancels).
        /// </summary>
        public static IXmlMasterKeyResult ShowXmlMasteyKeyLogin()
        {
            var answer = Prompt("Master key of the file");
            return new XmlMasterKeyResult { Canceled = string.IsNullOrEmpty(answer), MasterKey = answer };
        }

        /// <summary>
        /// The entries read from files, offered for import: all of them are imported into the data
        /// source (the list the window would show is printed).
        /// </summary>
        public static void SelectImportSessionList(Connection[] connections)
        {
            foreach (var connection in connections)
            {
                Output.WriteLine(string.Format("import {0} [{1}] from {2}", connection.Name, connection.ConnectionType, connection.ImportSource));
            }

            Managers.ImportExportManager.ShowImportStatus(Managers.ImportExportManager.ImportFromRDMFile(null, connections, false), ImportMode.Import);
        }

        private class XmlMasterKeyResult : IXmlMasterKeyResult
        {
            public bool Canceled { get; set; }

            public string MasterKey { get; set; }
        }
    }

    public interface IXmlMasterKeyResult
    {
        bool Canceled { get; }

        string MasterKey { get; }
    }

    public class WaitProgress
    {
        public WaitProgress(int total)
        {
            Total = total;
        }

        public int Total { get; }

        public int Value { get; private set; }

        public void SetProgress(int value)
        {
            Value = value;
        }
    }
}
