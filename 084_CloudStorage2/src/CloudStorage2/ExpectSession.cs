/*
 * Keeps the per-session state for timed waits, thread tracking, GUI message pumping and transcript
 * recording. ApplyConfigProperty maps named configuration entries onto the setters, and returns
 * the current value as text when an entry is a query. Timeouts are stored as start times
 * (Deadline, IdleMark), where zero means none, and WaitRemaining turns them into remaining
 * milliseconds. SleepFor waits on SyncRoot in slices of at most 20 ms, so Interrupt or
 * SetTimeoutSeconds can wake it by pulsing. OpenRecording prepares the sinks that RecordCommand
 * later fills with expect and send lines, written to a file and/or an in-memory BitWriter.
 */
using System;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace CloudStorage2 {
internal class ExpectSession : CryptoBase {
	protected internal bool UseDaemonThreads = true;
	protected internal SessionHandler Handler = null;
	/// <summary>
	/// Timeout length in the unit set by TimeoutMultiplier; zero disables the deadline.
	/// </summary>
	protected internal int TimeoutSeconds = 0;
	/// <summary>
	/// Start time in milliseconds of the current timeout window, or 0 when TimeoutSeconds is 0; the
	/// limit is Deadline plus TimeoutSeconds times TimeoutMultiplier.
	/// </summary>
	protected internal long Deadline = 0;
	protected internal bool AbsoluteTimeoutEnabled = false;
	/// <summary>
	/// 1000 treats TimeoutSeconds as seconds; the TimeoutInMilliseconds option switches it to 1 so
	/// the same value counts milliseconds.
	/// </summary>
	protected internal int TimeoutMultiplier = 1000;
	protected internal int IdleTimeout = 0;
	protected internal long IdleMark=0;
	protected internal Thread CurrentThread=null;
	/// <summary>
	/// Previous values of CurrentThread, pushed by SetCurrentThread and restored last-in first-out
	/// by PopThread; entries may be null.
	/// </summary>
	ObjectList threadStack = new ObjectList();
	protected internal bool SynchronizeEvents;
	bool useMasterThread=true;
	bool guiAvailable=false;
	bool useCustomAWTEventQueue = true;
	string recordToFile = "";
	FileWriteStream recordStream = null;
	protected internal BitWriter Recorder = null;
	string threadCulture = "";
	string threadUICulture = "";
	internal static string[] ModeNames = new string[] { "CLIENT", "SERVER", "INFO" };
	int logLevel = 1;

	/// <summary>
	/// Sets the GUI flag from whether the constructing thread has a SynchronizationContext. If that
	/// throws, it retries with the static default, and a CryptoException from the retry is ignored.
	/// </summary>
	internal ExpectSession(Object owner) : base(owner)
	{
		try
		{
			try
			{
				OnOptionChanged(SynchronizationContext.Current != null);
				return;
			}
			catch (Exception)
			{}
			OnOptionChanged(defaultGuiAvailable);
		}
		catch (CryptoException)
		{}
	}

	// behavior settings

	protected internal void SetUseMasterThread(bool value)
	{
		useMasterThread=value;
	}

	protected internal bool IsUseMasterThread()
	{
		return useMasterThread;
	}

	protected internal void SetSynchronizeEvents(bool value)
	{
		SynchronizeEvents=value;
	}

	protected internal bool IsSynchronizeEvents()
	{
		return SynchronizeEvents;
	}

	public virtual int GetLogLevel()
	{
		return logLevel;
	}

	public virtual void SetLogLevel(int value)
	{
		logLevel=value;
	}

	// thread management

	internal void GetCodePageMode()
	{
		// Records the caller as CurrentThread only when UseMasterThread is on.
		if(useMasterThread) SetCurrentThread(ThreadWaiter.CurrentThread());
	}

	internal void SetCurrentThread(Thread thread)
	{
		// Pushing only on a change keeps repeated calls from the same thread from growing the
		// stack; the pushed value is null if no thread was set yet.
		if(CurrentThread!=thread)
		{
			threadStack.Add(CurrentThread);
			CurrentThread=thread;
		}
	}

	internal virtual void PopThread()
	{
		// An empty stack leaves nothing to restore, so the session falls back to having no current
		// thread.
		if(threadStack.Count>0)
		{
			CurrentThread=(Thread)threadStack[threadStack.Count-1];
			threadStack.RemoveAt(threadStack.Count-1);
		}
		else
		{
			CurrentThread=null;
		}
	}

	public string GetThreadCulture()
	{
		return threadCulture;
	}

	public void SetThreadCulture(string value)
	{
		threadCulture=value;
	}

	public string GetError()
	{
		return threadUICulture;
	}

	public void SetThreadUICulture(string value)
	{
		threadUICulture=value;
	}

	protected internal override string ApplyConfigProperty(ConfigEntry entry)
	{
		// Each branch either answers a query with the current value as text, or applies the entry
		// and then returns an empty string; unknown names go to the base class.
		if(entry.HasName("AbsoluteTimeout"))
		{
			if(entry.IsQuery()) return IsAbsoluteTimeout().ToString();
			SetAbsoluteTimeout(entry.AsBool());
		}
		else if(entry.HasName("UseMasterThread"))
		{
			if(entry.IsQuery()) return IsUseMasterThread().ToString();
			SetUseMasterThread(entry.AsBool());
		}
		else if(entry.HasName("SynchronizeEvents"))
		{
			if(entry.IsQuery()) return IsSynchronizeEvents().ToString();
			SetSynchronizeEvents(entry.AsBool());
		}
		else if(entry.HasName("TimeoutInMilliseconds"))
		{
			if(entry.IsQuery()) return (TimeoutMultiplier==1).ToString();
			// Any value that AsBool reads as false restores the seconds unit.
			TimeoutMultiplier = entry.AsBool() ? 1 : 1000;
		}
		else if(entry.HasName("GuiAvailable"))
		{
			// The query reports guiAvailable through IsFinished, which can differ from the last
			// requested value because OnOptionChanged clears it when an HttpContext exists.
			if(entry.IsQuery()) return IsFinished().ToString();
			OnOptionChanged(entry.AsBool());
		}
		else if(entry.HasName("RecordToFile"))
		{
			if(entry.IsQuery()) return GetSyncRoot();
			SetLabel(entry.Text());
		}
		else if(entry.HasName("RecordToString"))
		{
			if(entry.IsQuery()) return Recorder==null ? "" : ByteArrayHelper.Utf8String(Recorder.GetBytes());
			// Only "on" starts a fresh in-memory recording, which discards earlier bytes; any
			// other value turns recording to memory off.
			if(ByteArrayHelper.SameIgnoringCase(entry.Value(), "on")) {
				Recorder = new BitWriter(); }
			else Recorder = null;
		}
		else if(entry.HasName("UseCustomAWTEventQueue"))
		{
			if(entry.IsQuery()) return IsUseCustomAWTEventQueue().ToString();
			SetUseCustomAWTEventQueue(entry.AsBool());
		}
		else if(entry.HasName("ThreadCulture"))
		{
			if(entry.IsQuery()) return GetThreadCulture();
			SetThreadCulture(entry.Text());
		}
		else if(entry.HasName("ThreadUICulture"))
		{
			if(entry.IsQuery()) return GetError();
			SetThreadUICulture(entry.Text());
		}
		else if (entry.HasName("UseDaemonThreads"))
		{
			if (entry.IsQuery()) return UseDaemonThreads.ToString();
			UseDaemonThreads = entry.AsBool();
		}
		else if (entry.HasName("LogLevel"))
		{
			if (entry.IsQuery()) return GetLogLevel().ToString();
			SetLogLevel(entry.AsInt());
		}
		else
		{
			return base.ApplyConfigProperty(entry);
		}
		return "";
	}

	public virtual void SetAbsoluteTimeout(bool value)
	{
		AbsoluteTimeoutEnabled=value;
	}

	public virtual bool IsAbsoluteTimeout()
	{
		return AbsoluteTimeoutEnabled;
	}

	public void SetLabel(string value)
	{
		recordToFile = value;
	}

	public string GetSyncRoot()
	{
		return recordToFile;
	}

	public virtual void SetTimeoutSeconds(int value)
	{
		lock(SyncRoot)
		{
			// Clamped so that TimeoutSeconds times the 1000 multiplier stays within int: 2147483 *
			// 1000 = 2147483000, which is below int.MaxValue.
			if(value>2147483) value = 2147483;
			TimeoutSeconds=value;
			// Wakes any thread waiting in SleepFor so that it recomputes its remaining time with
			// the new value.
			ThreadWaiter.PulseAll(SyncRoot);
		}
	}

	public virtual int GetTimeoutSeconds()
	{
		return TimeoutSeconds;
	}

	public void SetCodePage(int value)
	{
		IdleTimeout=value;
		// Restarts the idle window from now, so the new limit counts from this call.
		UpdateIdleMark();
		OnIdleTimeoutChanged(value);
	}

	protected internal virtual void OnIdleTimeoutChanged(int value)
	{}

	public int GetCharsetName()
	{
		return IdleTimeout;
	}

	public bool IsUseCustomAWTEventQueue()
	{
		return useCustomAWTEventQueue;
	}

	public void SetUseCustomAWTEventQueue(bool value)
	{
		useCustomAWTEventQueue=value;
	}

	internal virtual void ResetSession()
	{
		lock(SyncRoot)
		{
			// Under SynchronizeEvents the calling thread becomes the session thread before the
			// deadline restarts. Error is cleared last, so an earlier Interrupt does not fail the
			// next operation.
			if(SynchronizeEvents) GetCodePageMode();
			UpdateDeadline();
			Error = null;
		}
	}

	internal virtual void UpdateDeadline()
	{
		UpdateIdleMark();
		// Deadline holds the start of the window, not its end. For example, with TimeoutSeconds 30
		// it is set to now, and WaitRemaining adds 30000 ms.
		Deadline=(TimeoutSeconds==0) ? 0 : ArrayHelper.NowMillis();
	}

	internal virtual void UpdateIdleMark()
	{
		IdleMark=(IdleTimeout==0) ? 0 : ArrayHelper.NowMillis();
	}

	public virtual void InterruptSession()
	{
		Interrupt();
	}

	internal virtual void Interrupt()
	{
		lock(SyncRoot)
		{
			// Sets error code 301 and wakes waiters, so a thread in SleepFor can raise the error
			// after its wait.
			SetError(new CryptoException(301, "Interrupted."));
			ThreadWaiter.PulseAll(SyncRoot);
		}
	}

	static Boolean defaultGuiAvailable = true;
	private static Boolean httpContextLoaded = false;
	private static Object httpContext = null;

    private Object LoadHttpContext() 
	{
		System.Version ver = Environment.Version;
		// Builds an assembly-qualified type name from the running runtime's major and minor
		// version, then reads the static Current property by reflection; returns null when the
		// type or the property is absent.
		String assemblyName = "System.Web.HttpContext, System.Web, Version=" + ver.Major.ToString() + "." + ver.Minor.ToString() + ".0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
		Type type = Type.GetType(assemblyName);
		if (type != null)
		{
			System.Reflection.PropertyInfo pi = type.GetProperty("Current");
			if (pi != null)
			{
				return pi.GetValue(null, null);
			}
		}
		return null;
	}

    private Object GetHttpContext() 
	{
		try 
		{
			// The flag is set before loading, so a failed or null lookup is cached as well.
			// Reflection therefore runs at most once per process, and its result is shared by all
			// sessions.
			if (!httpContextLoaded)
			{
				httpContextLoaded = true;
				httpContext = this.LoadHttpContext();
			}
			return httpContext;
		} 
		catch
		{}
		return null;
	}

	public override void DisposeCore(bool disposing)
	{
		// Interrupting on dispose wakes any thread that is still waiting on this session.
		if(disposing&&!IsDisposed)
		{
			Interrupt();
		}
	}

	public override void OnOptionChanged(bool value)
	{
		lock(SyncRoot)
		{
			guiAvailable=value;
			// A requested GUI stays off when an HttpContext is found, so message pumping is
			// skipped under a web host.
			if(value) guiAvailable=(GetHttpContext()==null);
		}
	}

	public override bool IsFinished()
	{
		return guiAvailable;
	}

	public virtual void Refresh(int value)
	{
		UpdateIdleMark();
		// Without absolute timeout, each activity restarts the deadline window; with it, the
		// window keeps its original start. A Deadline of 0 means no timeout and stays 0.
		if(!AbsoluteTimeoutEnabled && Deadline!=0) UpdateDeadline();
	}

	public virtual void Yield()
	{
		SleepFor(50);
	}

	public virtual void WaitRemaining()
	{
		// Example: Deadline 10000, TimeoutSeconds 5, multiplier 1000 and now 14000 give 1000 ms;
		// at now 15001 the result is -1 and SleepFor throws a timeout. With no deadline the wait
		// is a fixed 100 ms.
		int remaining=(Deadline==0) ? 100 : (int)(Deadline+TimeoutSeconds*TimeoutMultiplier-ArrayHelper.NowMillis());
		SleepFor(remaining);
	}

	internal virtual void SleepFor(int millis)
	{
		lock(SyncRoot)
		{
			// A negative remaining time means the deadline has passed. Zero skips the wait but
			// still checks for errors and pumps messages.
			if(millis<0)
			{
				throw new CryptoException(201, "Timeout.");
			}
			ThrowPendingErrors();
			if(guiAvailable)
			{
				// DoEvents runs only when this thread has a message loop, which keeps the UI
				// responsive during waits.
				if (Application.MessageLoop)
				{
					Application.DoEvents();
				}
			}
			if(millis>0)
			{
				// Waits at most 20 ms per call, so callers loop; a pulse from Interrupt or
				// SetTimeoutSeconds ends the wait early.
				ThreadWaiter.WaitOn(SyncRoot, millis > 20 ? 20 : millis);
			}
			// Checked again so that an error set during the wait surfaces at once.
			ThrowPendingErrors();
		}
	}

	// recording

	internal void OpenRecording()
	{
		// Closing first ensures a previous file is not left open when recording restarts.
		CloseRecording();
		if(recordToFile.Length>0)
		{
			try {
				recordStream=new FileWriteStream(recordToFile, true, FileShare.ReadWrite);
			} catch(IOException) {
				throw new CryptoException(303, "Error opening file specified by RecordToFile.");
			}
		}
		// The in-memory recording is emptied so that each run starts fresh; this applies only when
		// RecordToString is on.
		if(Recorder!=null) Recorder.Empty();
	}

	internal void CloseRecording()
	{
		if(recordStream!=null)
		{
			try
			{
				recordStream.VF();
			}
			catch(IOException)
			{}
			finally
			{
				// The reference is cleared even if the call above throws, so later writes skip the
				// file.
				recordStream=null;
			}
		}
	}

	internal void WriteRecord(byte[] data)
	{
		if(recordStream!=null)
		{
			try
			{
				recordStream.WriteBuffer(data);
			}
			catch(IOException)
			{
				throw new CryptoException(304, "Error writing recorded data to file.");
			}
		}
		// Both sinks can be active at once, and they receive the same bytes.
		if(Recorder!=null) Recorder.Add(data);
	}

	internal void RecordCommand(int direction, byte[] data, int offset, int length)
	{
		if((recordStream!=null || Recorder!=null) && length>0)
		{
			// A slice is copied so that escaping and the CR/LF check see exactly the recorded
			// range.
			if(offset!=0 || length!=data.Length) data=ByteArrayHelper.CopyBytes(data, offset, length); // avoid offset copy
			// Data counts as binary unless each CR is paired with an LF and no LF stands alone;
			// for example, "ok\r\n" is text and "ok\n" is binary.
			bool binary = !HasOnlyCrLf(data);
			switch(direction)
			{
			// Direction 0 records received data as an expect line and 1 records sent data as a
			// send line; other directions write nothing.
			case 0:
				WriteRecord(ByteArrayHelper.Utf8Bytes("\r\nexpect -exact \""));
				this.WriteEscaped(data, binary);
				WriteRecord(ByteArrayHelper.Utf8Bytes("\"\r\n"));
				break;
			case 1:
				WriteRecord(binary ? ByteArrayHelper.Utf8Bytes("\r\nsend -binary \"") : ByteArrayHelper.Utf8Bytes("\r\nsend -nonewline \""));
				this.WriteEscaped(data, binary);
				WriteRecord(ByteArrayHelper.Utf8Bytes("\"\r\n"));
				break;
			}
		}
	}

	internal void WriteEscaped(byte[] data, bool binary)
	{
		byte[] single=new byte[1];
		int pos=0;
		while(pos<data.Length)
		{
			char ch=(char)data[pos];
			
			// Bytes below space or above 'z' are written as a backslash plus three octal digits,
			// so 27 becomes \033 and 255 becomes \377. CR and LF stay raw in text data.
			if(ch<(char)32 || ch>(char)122)
			{
				if(!binary && (ch=='\r' || ch=='\n')) 
				{
					single[0] = data[pos];
					WriteRecord(single);
				}
				else 
				{
					int code = data[pos];
					string escaped = "\\" + ((code >> 6) & 007) + ((code >> 3) & 007) + ((code >> 0) & 007);
					WriteRecord(ByteArrayHelper.Utf8Bytes(escaped));
				}
			}
			else
			{
				// Printable characters with a special meaning inside the quoted line get a
				// backslash; for example, $ is written as \$.
				if(ch=='\\' || ch=='$' || ch=='"' || ch=='{' || ch=='}' || ch=='[' || ch==']')
				{
					WriteRecord(ByteArrayHelper.Utf8Bytes("\\"));
				}
				single[0]=data[pos];
				WriteRecord(single);
			}
			++pos;
		}
	}

	Boolean HasOnlyCrLf(byte[] data)
	{
		int pos=0;
		// The LF of each CR LF pair is skipped, so only an unpaired CR or a lone LF returns false;
		// empty data returns true.
		for(; pos<data.Length; pos++)
		{
			if(data[pos]==13)
			{
				if(pos+1<data.Length && data[pos+1]==10)
				{
					++pos;
				}
				else
				{
					return false;
				}
			}
			else if(data[pos]==10)
			{
				return false;
			}
		}
		return true;
	}
} }
