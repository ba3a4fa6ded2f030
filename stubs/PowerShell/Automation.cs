// Stand-in for PowerShell (System.Management.Automation): the runspace, PowerShell, stream and credential members
// that the mailbox parts call. Scripts run through MailStore (MailStore.cs) on the mailbox store file that the
// environment variable MAIL_STORE names.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security;
using System.Threading;
using System.Management.Automation.Runspaces;

namespace System.Management.Automation
{
    public sealed class PSCredential
    {
        public static readonly PSCredential Empty = new PSCredential("", new SecureString());

        public PSCredential(string userName, SecureString password) { UserName = userName; Password = password; }
        public string UserName { get; }
        public SecureString Password { get; }

        internal string PlainPassword()
        {
            IntPtr p = Runtime.InteropServices.Marshal.SecureStringToBSTR(Password);
            try { return Runtime.InteropServices.Marshal.PtrToStringBSTR(p); }
            finally { Runtime.InteropServices.Marshal.ZeroFreeBSTR(p); }
        }
    }

    public class PSObject
    {
        public PSObject(object obj) { BaseObject = obj; }
        public object BaseObject { get; }
        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; } = new PSMemberInfoCollection<PSPropertyInfo>();
        public PSMethodInfoCollection Methods { get { return new PSMethodInfoCollection(this); } }

        internal void Add(string name, object value) { Properties.Add(new PSPropertyInfo(name, value)); }

        internal PSObject Select(string[] names)
        {
            var o = new PSObject(null);
            foreach (string n in names)
            {
                PSPropertyInfo p = Properties[n];
                o.Add(p != null ? p.Name : n, p != null ? p.Value : null);
            }
            return o;
        }

        public override string ToString()
        {
            return BaseObject != null ? Convert.ToString(BaseObject) : "@{" + string.Join("; ", Properties.Select(p => p.Name + "=" + p.Value)) + "}";
        }
    }

    public class PSPropertyInfo
    {
        internal PSPropertyInfo(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; set; }
    }

    public class ReadOnlyPSMemberInfoCollection<T> : IEnumerable<T> where T : PSPropertyInfo
    {
        protected readonly List<T> items = new List<T>();
        internal ReadOnlyPSMemberInfoCollection() { }
        internal ReadOnlyPSMemberInfoCollection(IEnumerable<T> members) { items.AddRange(members); }
        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        Collections.IEnumerator Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PSMemberInfoCollection<T> : IEnumerable<T> where T : PSPropertyInfo
    {
        private readonly List<T> items = new List<T>();

        public T this[string name] { get { return items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); } }

        public void Add(T member) { items.Add(member); }

        public ReadOnlyPSMemberInfoCollection<T> Match(string name)
        {
            var pattern = new Text.RegularExpressions.Regex("^" + Text.RegularExpressions.Regex.Escape(name).Replace("\\*", ".*").Replace("\\?", ".") + "$", Text.RegularExpressions.RegexOptions.IgnoreCase);
            return new ReadOnlyPSMemberInfoCollection<T>(items.Where(p => pattern.IsMatch(p.Name)));
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        Collections.IEnumerator Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class PipelineStoppedException : RuntimeException
    {
        public PipelineStoppedException() : base("The pipeline has been stopped.") { }
    }

    public class PSArgumentException : ArgumentException
    {
        public PSArgumentException(string message) : base(message) { }
    }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId, ErrorCategory category, object targetObject)
        {
            Exception = exception; FullyQualifiedErrorId = errorId; CategoryInfo = new ErrorCategoryInfo(category, targetObject);
        }
        public Exception Exception { get; }
        public string FullyQualifiedErrorId { get; }
        public ErrorCategoryInfo CategoryInfo { get; }
        public InvocationInfo InvocationInfo { get; } = new InvocationInfo();
        internal string Activity { set { CategoryInfo.Activity = value; InvocationInfo.PositionMessage = "At " + value; } }
        public override string ToString() { return Exception.Message; }
    }

    public enum ErrorCategory
    {
        NotSpecified = 0, OpenError = 1, InvalidArgument = 5, InvalidData = 6, InvalidOperation = 7, ObjectNotFound = 13,
        OperationStopped = 14, ParserError = 17, PermissionDenied = 18, ResourceExists = 31
    }

    public class InvocationInfo
    {
        public string PositionMessage { get; internal set; } = "";
    }

    public class ErrorCategoryInfo
    {
        internal ErrorCategoryInfo(ErrorCategory category, object target)
        {
            Category = category;
            TargetName = Convert.ToString(target);
            TargetType = target == null ? "" : target.GetType().Name;
        }
        public ErrorCategory Category { get; }
        public string Activity { get; internal set; } = "";
        public string TargetName { get; }
        public string TargetType { get; }
        public string Reason { get { return Category.ToString(); } }
        public override string ToString() { return Category.ToString(); }
    }

    public class DataAddedEventArgs : EventArgs
    {
        internal DataAddedEventArgs(int index) { Index = index; }
        public int Index { get; }
    }

    /// <summary>A stream that the pipeline's thread adds to while the caller reads it: reading takes a copy.</summary>
    public class PSDataCollection<T> : Collection<T>
    {
        public event EventHandler<DataAddedEventArgs> DataAdded;

        protected override void InsertItem(int index, T item)
        {
            lock (this)
                base.InsertItem(index, item);
            DataAdded?.Invoke(this, new DataAddedEventArgs(index));
        }

        public new IEnumerator<T> GetEnumerator()
        {
            lock (this)
                return new List<T>(Items).GetEnumerator();
        }
    }

    public class InformationalRecord
    {
        public InformationalRecord(string message) { Message = message; }
        public string Message { get; }
        public override string ToString() { return Message; }
    }

    public class WarningRecord : InformationalRecord { public WarningRecord(string message) : base(message) { } }
    public class VerboseRecord : InformationalRecord { public VerboseRecord(string message) : base(message) { } }
    public class DebugRecord : InformationalRecord { public DebugRecord(string message) : base(message) { } }

    public class ProgressRecord
    {
        public ProgressRecord(int activityId, string activity, string statusDescription) { StatusDescription = statusDescription; }
        public string CurrentOperation { get; set; }
        public string StatusDescription { get; set; }
    }

    public sealed class PSDataStreams
    {
        public PSDataCollection<ErrorRecord> Error { get; } = new PSDataCollection<ErrorRecord>();
        public PSDataCollection<WarningRecord> Warning { get; } = new PSDataCollection<WarningRecord>();
        public PSDataCollection<VerboseRecord> Verbose { get; } = new PSDataCollection<VerboseRecord>();
        public PSDataCollection<DebugRecord> Debug { get; } = new PSDataCollection<DebugRecord>();
        public PSDataCollection<ProgressRecord> Progress { get; } = new PSDataCollection<ProgressRecord>();
    }

    public enum PSInvocationState { NotStarted, Running, Stopping, Stopped, Completed, Failed, Disconnected }

    public sealed class PSInvocationStateInfo
    {
        internal PSInvocationStateInfo(PSInvocationState state) { State = state; }
        public PSInvocationState State { get; }
    }

    public sealed class PowerShell : IDisposable
    {
        private readonly List<Command> commands = new List<Command>();
        private volatile bool stopping;
        private IAsyncResult running;

        private PowerShell() { }

        public static PowerShell Create() { return new PowerShell(); }

        public Runspace Runspace { get; set; }
        public PSDataStreams Streams { get; } = new PSDataStreams();
        public PSCommand Commands { get { return new PSCommand(commands); } }
        public PSInvocationStateInfo InvocationStateInfo { get; private set; } = new PSInvocationStateInfo(PSInvocationState.NotStarted);

        public PowerShell AddCommand(string cmdlet) { commands.Add(new Command(cmdlet)); return this; }

        public PowerShell AddParameter(string name, object value) { commands[commands.Count - 1].Parameters.Add(name, value); return this; }

        public PowerShell AddParameter(string name) { return AddParameter(name, true); }

        public PowerShell AddScript(string script) { commands.Add(new Command(script, true)); return this; }

        public Collection<PSObject> Invoke()
        {
            if (Runspace == null)
            {
                Runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                Runspace.Open();
            }
            if (commands.Any(c => c.IsScript))
            {
                return Script.Run(commands, Runspace, Streams.Error, () => stopping);
            }
            return MailStore.Run(Runspace.User, commands, Streams.Error);
        }

        public IAsyncResult BeginInvoke()
        {
            var done = new ManualResetEvent(false);
            var result = new Invocation(done);
            stopping = false;
            running = result;
            InvocationStateInfo = new PSInvocationStateInfo(PSInvocationState.Running);
            ThreadPool.QueueUserWorkItem(delegate
            {
                try { result.Output = Invoke(); }
                catch (Exception ex) { result.Failure = ex; }
                InvocationStateInfo = new PSInvocationStateInfo(result.Failure == null ? PSInvocationState.Completed
                    : result.Failure is PipelineStoppedException ? PSInvocationState.Stopped : PSInvocationState.Failed);
                result.IsCompleted = true;
                done.Set();
            });
            return result;
        }

        public Collection<PSObject> EndInvoke(IAsyncResult asyncResult)
        {
            var r = (Invocation)asyncResult;
            r.AsyncWaitHandle.WaitOne();
            if (r.Failure != null) { throw r.Failure; }
            return r.Output;
        }

        /// <summary>Stops the running invocation: its script ends before its next statement, and this returns when it has.</summary>
        public void Stop()
        {
            if (running == null || running.IsCompleted) { return; }
            stopping = true;
            running.AsyncWaitHandle.WaitOne();
        }

        public void Dispose() { }

        private sealed class Invocation : IAsyncResult
        {
            internal Invocation(WaitHandle handle) { AsyncWaitHandle = handle; }
            internal Collection<PSObject> Output;
            internal Exception Failure;
            public bool IsCompleted { get; internal set; }
            public WaitHandle AsyncWaitHandle { get; }
            public object AsyncState { get { return null; } }
            public bool CompletedSynchronously { get { return false; } }
        }
    }
}

namespace System.Management.Automation.Language
{
    public static class CodeGeneration
    {
        public static string EscapeSingleQuotedStringContent(string value)
        {
            var sb = new Text.StringBuilder();
            foreach (char c in value)
            {
                sb.Append(c);
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201a' || c == '\u201b') { sb.Append(c); }
            }
            return sb.ToString();
        }
    }
}

namespace System.Management.Automation.Host
{
    public abstract class PSHostUserInterface { }

    public abstract class PSHost
    {
        public abstract string Name { get; }
        public abstract Version Version { get; }
        public abstract Guid InstanceId { get; }
        public abstract PSHostUserInterface UI { get; }
        public abstract Globalization.CultureInfo CurrentCulture { get; }
        public abstract Globalization.CultureInfo CurrentUICulture { get; }
        public abstract void SetShouldExit(int exitCode);
        public abstract void EnterNestedPrompt();
        public abstract void ExitNestedPrompt();
        public abstract void NotifyBeginApplication();
        public abstract void NotifyEndApplication();
    }
}

namespace System.Management.Automation.Runspaces
{
    using System.Management.Automation.Host;

    public enum AuthenticationMechanism { Default, Basic, Negotiate, NegotiateWithImplicitCredential, Credssp, Digest, Kerberos }

    public abstract class RunspaceConnectionInfo { }

    public sealed class WSManConnectionInfo : RunspaceConnectionInfo
    {
        public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential) { ConnectionUri = uri; ShellUri = shellUri; Credential = credential; }
        public Uri ConnectionUri { get; }
        public string ShellUri { get; }
        public PSCredential Credential { get; }
        public int MaximumConnectionRedirectionCount { get; set; }
        public bool SkipCACheck { get; set; }
        public bool SkipCNCheck { get; set; }
        public bool SkipRevocationCheck { get; set; }
        public AuthenticationMechanism AuthenticationMechanism { get; set; }
    }

    public class PSSnapInException : RuntimeException
    {
        public PSSnapInException(string message) : base(message) { }
    }

    /// <summary>Snap-ins are not installed here: adding one fails as on a machine without it.</summary>
    public sealed class RunspaceConfiguration
    {
        public static RunspaceConfiguration Create() { return new RunspaceConfiguration(); }

        public object AddPSSnapIn(string name, out PSSnapInException warning)
        {
            warning = null;
            throw new PSArgumentException("The Windows PowerShell snap-in '" + name + "' is not installed on this machine.");
        }
    }

    public enum RunspaceState { BeforeOpen, Opening, Opened, Closed, Closing, Broken }

    public sealed class RunspaceStateInfo
    {
        internal RunspaceStateInfo(RunspaceState state) { State = state; }
        public RunspaceState State { get; }
    }
    public class InitialSessionState
    {
        public static InitialSessionState CreateDefault() { return new InitialSessionState(); }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(InitialSessionState state) { return new Runspace(null); }
        public static Runspace CreateRunspace(RunspaceConnectionInfo connectionInfo) { return new Runspace(connectionInfo as WSManConnectionInfo); }
        public static Runspace CreateRunspace(PSHost host, RunspaceConnectionInfo connectionInfo) { return new Runspace(connectionInfo as WSManConnectionInfo); }
        public static Runspace CreateRunspace(PSHost host, RunspaceConfiguration configuration) { return new Runspace(null); }
    }

    /// <summary>A local runspace, or a remote one whose Open checks the server and credential against the store.</summary>
    public class Runspace : IDisposable
    {
        internal readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly WSManConnectionInfo connection;
        internal string User;

        internal Runspace(WSManConnectionInfo connection)
        {
            this.connection = connection;
            SessionStateProxy = new SessionStateProxy(this);
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.BeforeOpen);
        }

        public SessionStateProxy SessionStateProxy { get; }
        public RunspaceStateInfo RunspaceStateInfo { get; private set; }

        public void Open()
        {
            if (connection != null)
            {
                try
                {
                    User = MailStore.Connect(connection.ConnectionUri.Host, connection.Credential == PSCredential.Empty ? null : connection.Credential);
                }
                catch
                {
                    RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Broken);
                    throw;
                }
            }
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Opened);
        }

        public Pipeline CreatePipeline()
        {
            if (RunspaceStateInfo.State != RunspaceState.Opened)
            {
                throw new InvalidRunspaceStateException("The runspace is not open.");
            }
            return new Pipeline(this);
        }

        public void Close() { RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Closed); }
        public void Dispose() { Close(); }
    }

    public class InvalidRunspaceStateException : RuntimeException
    {
        public InvalidRunspaceStateException(string message) : base(message) { }
    }

    public enum PipelineState { NotStarted, Running, Stopping, Stopped, Completed, Failed, Disconnected }

    public sealed class PipelineStateInfo
    {
        internal PipelineStateInfo(PipelineState state) { State = state; }
        public PipelineState State { get; }
    }

    public sealed class PipelineStateEventArgs : EventArgs
    {
        internal PipelineStateEventArgs(PipelineState state) { PipelineStateInfo = new PipelineStateInfo(state); }
        public PipelineStateInfo PipelineStateInfo { get; }
    }

    public sealed class CommandCollection : Collection<Command> { }

    public sealed class PipelineReader<T>
    {
        private readonly Queue<T> items = new Queue<T>();
        internal void Write(T item) { items.Enqueue(item); }
        public int Count { get { return items.Count; } }
        public T Read() { return items.Count > 0 ? items.Dequeue() : default(T); }
    }

    public sealed class Pipeline : IDisposable
    {
        private readonly Runspace runspace;

        internal Pipeline(Runspace runspace) { this.runspace = runspace; }

        public CommandCollection Commands { get; } = new CommandCollection();
        public PipelineReader<object> Error { get; } = new PipelineReader<object>();
        public event EventHandler<PipelineStateEventArgs> StateChanged;

        public Collection<PSObject> Invoke()
        {
            if (runspace.RunspaceStateInfo.State != RunspaceState.Opened)
            {
                throw new InvalidRunspaceStateException("The runspace is not open.");
            }
            StateChanged?.Invoke(this, new PipelineStateEventArgs(PipelineState.Running));
            var errors = new List<ErrorRecord>();
            Collection<PSObject> output = MailStore.Run(runspace.User, Commands, errors);
            foreach (ErrorRecord e in errors) { Error.Write(e); }
            StateChanged?.Invoke(this, new PipelineStateEventArgs(PipelineState.Completed));
            return output;
        }

        public void Dispose() { }
    }

    public class SessionStateProxy
    {
        private readonly Runspace runspace;
        internal SessionStateProxy(Runspace runspace) { this.runspace = runspace; }
        public void SetVariable(string name, object value) { runspace.Variables[name] = value; }
        public object GetVariable(string name) { object v; return runspace.Variables.TryGetValue(name, out v) ? v : null; }
    }

    public class Command
    {
        public Command(string command) : this(command, false) { }
        public Command(string command, bool isScript) { CommandText = command; IsScript = isScript; }
        public string CommandText { get; }
        public bool IsScript { get; }
        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public sealed class CommandParameter
    {
        public CommandParameter(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
    }

    public sealed class CommandParameterCollection : Collection<CommandParameter>
    {
        public void Add(string name, object value) { Add(new CommandParameter(name, value)); }
        public void Add(string name) { Add(new CommandParameter(name, null)); }
    }
}
