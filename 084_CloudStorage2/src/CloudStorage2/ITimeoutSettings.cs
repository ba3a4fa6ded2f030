using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Base of the engine's connection and session objects: the timeout of blocking operations
	/// (timeoutSeconds seconds, millisPerTimeoutUnit milliseconds a second), the thread events are fired on (eventThread), the thread
	/// cultures, idle timeout and log level. Config settings run through one chain: the setting is
	/// offered to each of the hooks below in turn (a subclass overrides one of them and passes on
	/// what it does not know to its base), and what none of them knows goes to the base class.
	/// </summary>
	internal abstract partial class ITimeoutSettings : CryptoProviderBase
	{
		/// <summary>Timeout of blocking operations in seconds; 0 means operations do not block.</summary>
		protected internal int timeoutSeconds = 60;
		/// <summary>Clock time at which the current timed wait started; 0 when none runs.</summary>
		protected internal long waitStartTime = 0;
		/// <summary>Milliseconds in one timeout unit.</summary>
		protected internal int millisPerTimeoutUnit = 1000;
		/// <summary>Second timeout, in seconds, of the waits that run alongside a connection.</summary>
		protected internal int secondTimeoutSeconds = 0;
		/// <summary>Clock time at which the second timeout started.</summary>
		protected internal long secondWaitStartTime = 0;
		/// <summary>The thread events are fired on, or null for any thread.</summary>
		protected internal Thread eventThread = null;
		protected internal bool boo = false;

		private string threadCulture = "";
		private string threadUICulture = "";
		private int idleTimeout = 0;
		private int logLevel = 1;
		private byte[] closeCode = new byte[0];
		private string configuredPath = "";

		protected internal ITimeoutSettings(object syncRoot) : base(syncRoot)
		{
		}

		// timeout
		public int M() { return timeoutSeconds; }
		public int GetTimeout() { return timeoutSeconds; }
		/// <summary>Starts the clock of a timed wait.</summary>
		public void StartWaitClock() { waitStartTime = Clock.MonotonicMilliseconds(); }
		/// <summary>Stops the clock of a timed wait.</summary>
		public void StopWaitClock() { waitStartTime = 0; }
		/// <summary>Whether a timed wait keeps its clock when the timeout is swapped back.</summary>
		public bool V { get; set; }

		/// <summary>Fires events on the current thread from now on (true), or on any thread (false).</summary>
		public void FireEventsOnThisThread(bool fromThisThread) { eventThread = fromThisThread ? Thread.CurrentThread : null; }

		// settings of every session
		public string GetThreadCulture() { return threadCulture; }
		public void SetThreadCulture(string value) { threadCulture = value ?? ""; }
		public string GetThreadUICulture() { return threadUICulture; }
		public void SetThreadUICulture(string value) { threadUICulture = value ?? ""; }
		public int GetIdleTimeout() { return idleTimeout; }
		public void SetIdleTimeout(int value) { idleTimeout = value; }
		public byte[] GetCloseCode() { return closeCode; }
		public string GetConfiguredPath() { return configuredPath; }
		public virtual int GetLogLevel() { return logLevel; }
		public virtual void SetLogLevel(int value) { logLevel = value; }

		// config chain
		protected internal override Task<string> ProcessConfigItemAsync(ApiRequest request) { return ReadRecordAsync(request); }
		protected internal virtual Task<string> ReadRecordAsync(ApiRequest request) { return GetSettingAsync(request); }
		protected internal virtual Task<string> GetSettingAsync(ApiRequest request) { return ExecuteCommandAsync(request); }
		public virtual Task<string> ExecuteCommandAsync(ApiRequest request) { return GetOptionAsync(request); }
		protected internal virtual Task<string> GetOptionAsync(ApiRequest request) { return ParseInputAsync(request); }
		protected internal virtual Task<string> ParseInputAsync(ApiRequest request) { return GetSetting(request); }
		protected internal virtual Task<string> GetSetting(ApiRequest request) { return SessionSettingAsync(request); }

		private Task<string> SessionSettingAsync(ApiRequest request)
		{
			if (request.NameEquals("Timeout"))
			{
				if (request.AsksForValue()) return Task.FromResult(timeoutSeconds.ToString());
				timeoutSeconds = request.ValueAsInt();
				return Task.FromResult("");
			}
			if (request.NameEquals("ThreadCulture"))
			{
				if (request.AsksForValue()) return Task.FromResult(threadCulture);
				threadCulture = request.ValueText();
				return Task.FromResult("");
			}
			if (request.NameEquals("ThreadUICulture"))
			{
				if (request.AsksForValue()) return Task.FromResult(threadUICulture);
				threadUICulture = request.ValueText();
				return Task.FromResult("");
			}
			if (request.NameEquals("RecordToFile"))
			{
				if (request.AsksForValue()) return Task.FromResult(GetRecordToFile());
				SetRecordToFile(request.ValueText());
				return Task.FromResult("");
			}
			if (request.NameEquals("RecordToString"))
			{
				if (request.AsksForValue()) return Task.FromResult(GetRecordToString());
				SetRecordToString(request.ValueText());
				return Task.FromResult("");
			}
			return base.ProcessConfigItemAsync(request);
		}

		// hooks of the subclasses
		protected virtual void OnReadCompleted(int count) { }
		public virtual void SetContext(object context) { }
		public virtual void SetFlowControl(int value) { }
		internal virtual void ResetCounters() { }
		public virtual void ReleaseHandles(bool disposing) { }
		public virtual void Dispose3(bool disposing) { DisposeCore(disposing); }
		public virtual void Dispose(bool disposing) { DisposeCore(disposing); }
		public virtual Task OpenAsync() { return Task.FromResult(0); }
		internal virtual Task CloseAsync() { return Task.FromResult(0); }
		/// <summary>Lets pending work run once; value is the time the caller allows, in seconds.</summary>
		internal virtual Task ProcessAsync(int value) { return ProcessAsync(); }
		internal Task DelayAsync(int milliseconds) { return Task.Delay(milliseconds); }
	}
}
