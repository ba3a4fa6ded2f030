using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using HotFix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HotFix.Tests
{
    /// <summary>
    /// The wizard's wrapper of an operation: its phases call the operation's methods of the same
    /// name by reflection, and its rollback ends with the operation's RollbackBackup.
    /// </summary>
    public sealed class Invoker : HotFixOperation
    {
        private readonly Type m_type;
        private readonly object m_operation;

        public Invoker(Type type, object operation)
        {
            m_type = type;
            m_operation = operation;
            BackupOperation += () => Call("Backup");
            InstallOperation += () => Call("Install");
            RollbackOperation += () => Call("Rollback");
            CommitOperation += () => Call("Commit");
            GetFileToCheckOp += () => Convert.ToString(Call("GetFileToCheck"));
            RollbackBackupOperation += () => Call("RollbackBackup");
        }

        private object Call(string name)
        {
            return m_type.GetMethod(name).Invoke(m_operation, new object[0]);
        }

        public override string GetObjectName()
        {
            return (string)Call("GetObjectName");
        }
    }

    /// <summary>
    /// Creates an operation as the wizard's invoker does: the type "HotFix.&lt;name&gt;" from the
    /// plug-in file, with the logger and progress callback ahead of the plan's parameters. Keeps
    /// the log and the progress events, and a scratch folder that is removed afterwards.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        public readonly List<string> Log = new List<string>();
        public readonly List<ProgressEvent> Events = new List<ProgressEvent>();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "hotfix-" + Guid.NewGuid().ToString("N"));
        public Func<ProgressEvent, object> Answer = e => null;

        public Wizard()
        {
            Directory.CreateDirectory(Folder);
            HotFixOperation.WriteLine = s => { lock (Log) Log.Add(s); };
        }

        public static string BinFolder
        {
            get { return Path.GetDirectoryName(typeof(Wizard).Assembly.Location); }
        }

        public HotFixOperation Create(string assemblyFile, string operation, params object[] parameters)
        {
            Type type = Assembly.LoadFrom(Path.Combine(BinFolder, assemblyFile)).GetType("HotFix." + operation, true);
            List<object> args = new List<object> { new LoggerFunc(s => { lock (Log) Log.Add(s); }), new ProgressEventFunc(OnProgress) };
            args.AddRange(parameters);
            return new Invoker(type, Activator.CreateInstance(type, args.ToArray()));
        }

        private void OnProgress(ProgressEvent e)
        {
            lock (Events)
            {
                Events.Add(e);
            }
            if ((e.Flags & ProgressEvent.ProgressEventFlags.SHOW_MESSAGE_BOX) != 0)
            {
                e.ReturnValue = Answer(e);
            }
        }

        public string Write(string relativePath, string text)
        {
            string path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public bool Logged(string line)
        {
            lock (Log)
            {
                return Log.Contains(line);
            }
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
