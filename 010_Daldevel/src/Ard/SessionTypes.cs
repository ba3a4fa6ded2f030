using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using Daldevel.Ard.Native;

namespace Daldevel.Ard
{
    public delegate void OnTaskCompleteEventHandler(object sender, int id);
    public delegate void OnTaskFailedEventHandler(object sender, int id);
    public delegate void OnUserMessageReceivedEventHandler(object sender, EventArgs e);
    public delegate void OnUserMessageUpdatedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Remote commands of a session.
    /// </summary>
    public interface ISessionTask
    {
        event OnTaskCompleteEventHandler OnTaskComplete;
        event OnTaskFailedEventHandler OnTaskFailed;

        void EnqueueTask(UnixCommandTask task);
        bool CancelTask();
    }

    /// <summary>
    /// Chat of a session with the user of the computer.
    /// </summary>
    public interface ISessionChat
    {
        event OnUserMessageReceivedEventHandler OnUserMessageReceived;
        event OnUserMessageUpdatedEventHandler OnUserMessageUpdated;

        bool StartChat();
        bool StopChat();
        bool SendChatMessageUpdate(string message);
        bool SendChatMessageEOL();
        bool TryGetChatMessage(out string message);
    }

    /// <summary>
    /// The facts of a computer, filled from its notifications.
    /// </summary>
    public class MachineInfo
    {
        public Version ArdVersion { get; set; }
        public string BootVolume { get; set; }
        public int CpuCoreCount { get; set; }
        public int CpuCoresPerPackage { get; set; }
        public string CpuName { get; set; }
        public string HardwareIdentifier { get; set; }
        public string HardwareModel { get; set; }
        public string MacOSBuild { get; set; }
        public Version MacOSVersion { get; set; }
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// The chat of a session: the user's lines are queued when they end, and the line being typed
    /// is reported as it changes.
    /// </summary>
    internal class SessionChat : IDisposable
    {
        private readonly Unattended unattended;
        private readonly ConcurrentQueue<string> messages = new ConcurrentQueue<string>();
        private readonly StringBuilder current = new StringBuilder();
        private UnattendedEventHandler chatEventHandler;

        public event OnUserMessageReceivedEventHandler OnUserMessageReceived;
        public event OnUserMessageUpdatedEventHandler OnUserMessageUpdated;

        public SessionChat(Unattended unattended)
        {
            this.unattended = unattended;
            chatEventHandler = ChatEventCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.Chat, chatEventHandler, unattended);
        }

        public void Dispose()
        {
            unattended.UnsubscribeFromEvent(Unattended.ArdEvent.Chat);
            chatEventHandler = null;
        }

        public bool Start() => unattended.ChatStart() == 0;
        public bool Stop() => unattended.ChatStop() == 0;
        public bool SendMessageUpdate(string message) => unattended.ChatSendMessageUpdate(message) == 0;
        public bool SendMessageEOL() => unattended.ChatSendEOL() == 0;
        public bool TryGetMessage(out string message) => messages.TryDequeue(out message);

        private int ChatEventCallback(IntPtr ctx, IntPtr data)
        {
            var packet = new ChatPacket(data);
            if (packet.Command != ChatPacket.CommandType.Message)
            {
                return 0;
            }

            current.Clear();
            current.Append(packet.Text);
            if (packet.EOL)
            {
                messages.Enqueue(current.ToString());
                current.Clear();
                OnUserMessageReceived?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnUserMessageUpdated?.Invoke(this, EventArgs.Empty);
            }
            return 0;
        }
    }

    /// <summary>
    /// One line of the remote "ls -lAnB" listing with dates as "%Y-%m-%dT%H:%M:%S%z": mode, links,
    /// owner and group ids, size, date and name (a link's target after " -> ").
    /// </summary>
    public class LsCommandTaskResult
    {
        private static readonly Regex line = new Regex(@"^([-dlbcps][-rwxsStT@+.]{9}\S*)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\S+)\s(.+)$");

        public string Mode { get; private set; }
        public bool IsDirectory => Mode[0] == 'd';
        public bool IsLink => Mode[0] == 'l';
        public int Owner { get; private set; }
        public int Group { get; private set; }
        public ulong Size { get; private set; }
        public DateTimeOffset Modified { get; private set; }
        public string Name { get; private set; }
        public string LinkTarget { get; private set; }

        /// <summary>
        /// Null for a line that is no entry, such as "total 8".
        /// </summary>
        public static LsCommandTaskResult Parse(string text)
        {
            var match = line.Match(text);
            if (!match.Success || !DateTimeOffset.TryParseExact(match.Groups[6].Value, "yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture, DateTimeStyles.None, out var modified)
                && !DateTimeOffset.TryParseExact(match.Groups[6].Value.Insert(match.Groups[6].Value.Length - 2, ":"), "yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture, DateTimeStyles.None, out modified))
            {
                return null;
            }

            var result = new LsCommandTaskResult
            {
                Mode = match.Groups[1].Value,
                Owner = int.Parse(match.Groups[3].Value),
                Group = int.Parse(match.Groups[4].Value),
                Size = ulong.Parse(match.Groups[5].Value),
                Modified = modified,
                Name = match.Groups[7].Value,
            };
            if (result.IsLink)
            {
                var arrow = result.Name.IndexOf(" -> ", StringComparison.Ordinal);
                if (arrow >= 0)
                {
                    result.LinkTarget = result.Name.Substring(arrow + 4);
                    result.Name = result.Name.Substring(0, arrow);
                }
            }
            return result;
        }
    }
}
