using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Cyleno.Backup.Common
{
    public static partial class Log
    {
        public static void Warning(string format, params object[] args)
        {
            Write("Warn", Format(format, args));
        }

        public static void Exception(Exception ex, string format, params object[] args)
        {
            Exception(ex, Format(format, args));
        }
    }

    public static partial class LogFactory
    {
        /// <summary>
        /// Opens the log "folder/name.log" in the product's log folder.
        /// </summary>
        public static void InitializeComponentLog(string folder, string name)
        {
            InitializeComponentLog(Path.Combine(folder, name + ".log"));
        }
    }

    public static partial class Informer
    {
        public static void Error(string text)
        {
            MessageBox.Show(text, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Warning(string text)
        {
            MessageBox.Show(text, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static Answer AskYesNo(string question, IWin32Window owner)
        {
            return AskYesNo(question, MessageBoxIcon.Question, owner);
        }

        public static Answer AskYesNo(string question, MessageBoxIcon icon, IWin32Window owner)
        {
            return MessageBox.Show(owner, question, DefaultCaption, MessageBoxButtons.YesNo, icon) == DialogResult.Yes
                ? Answer.Yes : Answer.No;
        }
    }

    public static class GuidEx
    {
        public static bool TryParse(string text, out Guid guid)
        {
            return Guid.TryParse(text, out guid);
        }
    }

    public static class SManagedDateTime
    {
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }

    public static class PathEx
    {
        public static bool IsUnc(string path)
        {
            return path != null && (path.StartsWith(@"\\") || path.StartsWith("//"));
        }

        /// <summary>
        /// The last component of a path, whatever its separators and a trailing one.
        /// </summary>
        public static string GetFSItemName(string path)
        {
            string trimmed = path.TrimEnd('/', '\\');
            int index = trimmed.LastIndexOfAny(new[] { '/', '\\' });
            return index < 0 ? trimmed : trimmed.Substring(index + 1);
        }
    }

    public static class CHumanReadable
    {
        private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

        public static string FormatSize(long size)
        {
            return size < 1024 ? size + " bytes" : ShortFormatSize((ulong)size) + " (" + size.ToString("N0", CultureInfo.InvariantCulture) + " bytes)";
        }

        public static string ShortFormatSize(ulong size)
        {
            double value = size;
            int unit = 0;
            while (value >= 1024 && unit < Units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return unit == 0 ? size + " " + Units[0] : value.ToString("0.#", CultureInfo.InvariantCulture) + " " + Units[unit];
        }
    }

    public static class CExtensions
    {
        public static string FormatSafeObjects(this string format, params object[] args)
        {
            if (args == null || args.Length == 0)
                return format;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format;
            }
        }

        public static void SafeDispose(this IDisposable obj)
        {
            try
            {
                if (obj != null)
                    obj.Dispose();
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to dispose object.");
            }
        }

        /// <summary>
        /// The check's answer; false when the object is missing or the check fails.
        /// </summary>
        public static bool SafeInvoke<T>(this T obj, Func<T, bool> check) where T : class
        {
            try
            {
                return obj != null && check(obj);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }
        }
    }

    /// <summary>
    /// A set that threads share.
    /// </summary>
    public class ConcurrentSet<T>
    {
        private readonly ConcurrentDictionary<T, byte> m_items = new ConcurrentDictionary<T, byte>();

        public bool Add(T item)
        {
            return m_items.TryAdd(item, 0);
        }

        public bool Remove(T item)
        {
            byte value;
            return m_items.TryRemove(item, out value);
        }

        public ICollection<T> Values
        {
            get { return m_items.Keys; }
        }
    }

    /// <summary>
    /// Runs work items on threads of its own, at most the given number at once.
    /// </summary>
    public class CThreadManager : IDisposable
    {
        private readonly SemaphoreSlim m_slots;
        private int m_count;

        public CThreadManager(int maxThreads)
        {
            m_slots = new SemaphoreSlim(maxThreads);
        }

        /// <summary>
        /// The items queued or running.
        /// </summary>
        public int ThreadCount
        {
            get { return m_count; }
        }

        public void Start(Action work)
        {
            Interlocked.Increment(ref m_count);
            var thread = new Thread(() =>
            {
                m_slots.Wait();
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
                finally
                {
                    m_slots.Release();
                    Interlocked.Decrement(ref m_count);
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public void WaitForComplete()
        {
            while (m_count > 0)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            m_slots.Dispose();
        }
    }

    /// <summary>
    /// A modal window with a message that the work behind it updates; the work hides it when done.
    /// </summary>
    public class WaitingForm : Form
    {
        private readonly Label m_message = new Label();

        public WaitingForm()
        {
            Text = Informer.DefaultCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 110);
            m_message.SetBounds(12, 8, 396, 60);
            var bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Bounds = new Rectangle(12, 76, 396, 18) };
            Controls.Add(m_message);
            Controls.Add(bar);
            Message = "Please wait...";
        }

        public string Message
        {
            get { return m_message.Text; }
            set { m_message.Text = value; }
        }
    }

    public interface IXmlLogger
    {
        ulong SetInProgress(string cookie, string title, params object[] args);
        ulong SetInProgress(string cookie, DateTime time, string title, params object[] args);
    }

    /// <summary>
    /// Hands each call to the logger it wraps.
    /// </summary>
    public class XmlLoggerAdapter : IXmlLogger
    {
        private readonly IXmlLogger m_logger;

        public XmlLoggerAdapter(IXmlLogger logger)
        {
            m_logger = logger;
        }

        public virtual ulong SetInProgress(string cookie, string title, params object[] args)
        {
            return m_logger.SetInProgress(cookie, title, args);
        }

        public virtual ulong SetInProgress(string cookie, DateTime time, string title, params object[] args)
        {
            return m_logger.SetInProgress(cookie, time, title, args);
        }
    }
}
