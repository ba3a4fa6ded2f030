using System;
using System.Windows.Forms;

namespace Cyleno.Backup.Common
{
    public enum Answer
    {
        Yes,
        No
    }

    /// <summary>
    /// Message boxes shown to the user.
    /// </summary>
    public static partial class Informer
    {
        public const string DefaultCaption = "Cyleno Backup & Replication";

        public static Answer AskYesNo(string question)
        {
            return MessageBox.Show(question, DefaultCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? Answer.Yes : Answer.No;
        }

        public static void Message(string text)
        {
            MessageBox.Show(text, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Exception(Exception ex, string message)
        {
            Exception(ex, message, DefaultCaption);
        }

        public static void Exception(Exception ex, string message, string caption)
        {
            MessageBox.Show(message + Environment.NewLine + CExceptionUtil.GetRealException(ex).Message, caption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
