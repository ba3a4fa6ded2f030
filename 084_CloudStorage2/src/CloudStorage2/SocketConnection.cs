/*
 * Buffers bytes from a socket in a circular receive buffer and hands them to a ConnectionHandler
 * host as lines, terminator-delimited records or fixed-size chunks. Socket completions enter
 * through OnSocketCompleted and are serialized by CompletionHandler through the shared
 * completionSignal. They then feed ReceiveLoopAsync, which advances WriteOffset and runs
 * ReadLoopAsync to split out the data between ReadOffset and WriteOffset. An attached
 * IAsyncStreamControl proxy can take over raw received bytes and outgoing records; detaching it
 * marks a replay so later bytes return to the plain path. Close, reconnect and rate-limit waits
 * poll the host and wake each other through TaskCompletionSource signals.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace CloudStorage2 {internal abstract class SocketConnection : CryptoProviderBase, IAsyncReader
	 {

	/// <summary>
	/// Set by a buffered CloseAsync: 0 when only reading is closed, 1 for a full close; ResetAsync
	/// and ReportErrorAsync act differently in mode 0.
	/// </summary>
	private int closeMode;
	
	/// <summary>
	/// Calls to this method are removed by the compiler in builds without DEBUG; the name is set
	/// once, from the host's type and hash code.
	/// </summary>
	[System.Diagnostics.Conditional("DEBUG")]
	public void SetDebugName(string debugOut) {
		if (debugName == null)
			debugName = Host.GetType().Name + "[" + Host.GetHashCode() + "]";
	}
	
	protected ConnectionHandler Host = null;
	protected volatile System.Net.Sockets.Socket ActiveSocket = null;
	protected System.Net.Sockets.Socket PendingSocket = null;
	/// <summary>
	/// Cleared before each transmit; a non-blocking transmit while it is false fails with code 135.
	/// </summary>
	protected volatile bool ReadReady = false;
	/// <summary>
	/// Chooses the sync flag for SendRangeAsync and is the blocking mode restored on the socket by
	/// StopAsync.
	/// </summary>
	protected volatile bool BlockingMode = true;
	
	protected int BytesSent = 0;
	protected volatile bool UpdatesEnabled = true;
	
	// BUFFERING
	protected byte[] ReceiveBuffer = null;
	protected byte[] UserBuffer = null;
	
	/// <summary>
	/// Circular buffer cursors: ReadOffset is the first byte not yet delivered, ScanOffset is how
	/// far the current search has looked, and WriteOffset is one past the last received byte.
	/// ReadOffset equal to WriteOffset means empty.
	/// </summary>
	protected volatile int ReadOffset = 0;
	protected volatile int ScanOffset = 0, WriteOffset = 0;

	/// <summary>
	/// 0 while open; a value other than 0 marks a close in progress, 1 is the state CloseAsync
	/// polls for, and 2 is set when a zero-byte receive arrives during a close or when Disconnect
	/// finishes with retry allowed.
	/// </summary>
	protected int ShutdownState = 0;
	
	/// <summary>
	/// Set once received bytes have been stored; AttachProxyAsync uses it to choose where the
	/// proxy's first input is read from.
	/// </summary>
	protected volatile bool Flushed = false;
	
	protected volatile bool Closing = false;

	protected System.Threading.Thread WorkerThread = null;

	protected CodecException LastError = null;
	protected bool ReconnectEnabled = false, ReconnectScheduled = false;
	
	protected bool SecuredFlag = false;
	protected bool KeepAlive = true;
	
	private bool ready = false;
	private bool paused = false;
	private bool suspended = false;

	// CHUNKING
	private int maxReadSize = 2048; // default chunk size of 2048
	
	/// <summary>
	/// When positive, caps the chunk size below maxReadSize in ReadUntilTerminator and
	/// ReadAvailable.
	/// </summary>
	private int pendingCount = 0;
	/// <summary>
	/// Byte value (10 or 13) that ended the last line read by ReadLine, or -1; ReadLoopAsync uses
	/// it to swallow the LF of a CR LF pair even if that LF arrives later.
	/// </summary>
	private int lastLineTerminator = -1;

	// DIAGNOSTIC INFO
	protected long WindowBytes = 0, TotalBytesReceived = 0;
	/// <summary>
	/// Bytes per second allowed by WaitIdleAsync; 0 or less turns throttling off.
	/// </summary>
	private long rateLimit = 0, rateStartTime = 0;

	protected long WindowStartTime = 0;
	
	protected volatile bool IsReadActive = false;
	
	// BOUNDARY TO FIND
	private byte[] terminator = emptyBytes;
	
	private bool allowRetry = false, buffering = false;
	
	/// <summary>
	/// ReplayNeeded sends the next received bytes to the proxy from ReceiveBuffer; ReplayPending
	/// copies bytes from ReplayBuffer into ReceiveBuffer once the proxy is detached.
	/// </summary>
	protected bool ReplayNeeded = false;

	protected bool ReplayPending = false;

	private System.Collections.Hashtable savedState = null;

	protected volatile IAsyncStreamControl Proxy = null;
	protected byte[] ReplayBuffer = null;

	private string debugName = null;

	/// <summary>
	/// True while WaitForReconnect is inside its timed wait; a second caller returns at once
	/// instead of waiting too.
	/// </summary>
	private volatile bool waiting = false;
	
	/// <summary>
	/// wakeSignal is the timed wait that ReleaseWaiter cuts short; completionSignal lets
	/// CompletionHandler instances queue behind the one currently processing.
	/// </summary>
	private volatile System.Threading.Tasks.TaskCompletionSource<int> wakeSignal = null;
	private volatile System.Threading.Tasks.TaskCompletionSource<int> completionSignal = null;

	/// <summary>
	/// When set, completion handlers wait on it before processing; AttachProxyAsync completes and
	/// clears it after the proxy has been set up.
	/// </summary>
	protected volatile System.Threading.Tasks.TaskCompletionSource<int> PendingSignal = null;

	/// <summary>
	/// Released in CloseAsync's finally block only when HoldsReadLock is set.
	/// </summary>
	protected System.Threading.SemaphoreSlim ReadLock = new System.Threading.SemaphoreSlim(1, 1);
	protected bool HoldsReadLock = false;

	/// <summary>
	/// Guards the check-and-set of IsReadActive, so only one ReadLoopAsync runs its loop at a time.
	/// </summary>
	protected System.Threading.SemaphoreSlim WriteLock = new System.Threading.SemaphoreSlim(1, 1); 
	
	public SocketConnection(ConnectionHandler host, System.Net.Sockets.Socket s, Object param) : base(param)
	{
		Host = host; PendingSocket = s;
		// 65537 bytes hold 65536 bytes of data, because GetFreeSpace always keeps one slot empty
		// so that a full buffer never looks empty.
		ReceiveBuffer = new byte[65537];
	}
	
	/// <summary>
	/// Wakes a WaitForReconnect caller by completing wakeSignal on the thread pool, unless the host
	/// reports that a cancellation was requested.
	/// </summary>
	protected void GetLastMessage()
	{
		CryptoProviderBase o = Host;
		if ((o != null) && o.CancelIfRequested()) return;
		System.Threading.Tasks.Task t = System.Threading.Tasks.Task.Run(() => ReleaseWaiter());
	}
	
	/// <summary>
	/// First waits on any wakeSignal already present, then claims the waiting flag under
	/// syncObject. It releases any queued completion handler by completing completionSignal and
	/// sleeps up to ms milliseconds or until GetLastMessage wakes it. With no active socket it
	/// returns at once; with ms of 0 it only releases handlers and checks errors.
	/// </summary>
	public async Task WaitForReconnect(int ms)
	{
		ReceiveSignal rec = new ReceiveSignal();
		if (ActiveSocket != null) {
			((CryptoProviderBase)Host)?.ThrowIfCancellationRequested();
			var t = wakeSignal;
			if (t != null) {
				await t.Task;
			}
			ThrowPendingErrors();
			// The flag is checked again inside the monitor, because another caller may have
			// claimed it after the first unlocked check.
			if (waiting) return;
			var obj = syncObject;
			bool entered = false;
			try {
				System.Threading.Monitor.Enter(obj, ref entered);
				((CryptoProviderBase)Host)?.ThrowIfCancellationRequested();
				if (waiting) return;
				waiting = true;
			} finally {
				if (entered) System.Threading.Monitor.Exit(obj);
			}
			rec.Source = System.Threading.Interlocked.Exchange(ref completionSignal, null);
			if ((rec.Source != null) && (!rec.Source.Task.IsCompleted)) System.Threading.Tasks.Task.Run(() => rec.Complete());
			if (ms > 0) {
				var guard = new TimeoutGuard();
				guard.Source = new System.Threading.Tasks.TaskCompletionSource<int>();
				wakeSignal = guard.Source;
				// The wait ends on whichever finishes first, the delay or the wake signal;
				// TimeoutGuard then completes the signal if the delay won, so earlier awaiters of
				// it are not left hanging.
				guard.Winner = await System.Threading.Tasks.Task.WhenAny(new System.Threading.Tasks.Task[] {System.Threading.Tasks.Task.Delay(ms), guard.Source.Task});
				wakeSignal = null;
				System.Threading.Tasks.Task.Run(() => guard.Complete());
			}
			waiting = false;
			ThrowPendingErrors();
			((CryptoProviderBase)Host)?.ThrowIfCancellationRequested();
		}
	}
	
	/// <summary>
	/// Runs for each finished socket operation; the handler is unsubscribed first, so each
	/// SocketAsyncEventArgs fires it only once. Results from a socket that is no longer
	/// ActiveSocket are dropped and the args disposed; otherwise the results are copied out and
	/// processed on the thread pool.
	/// </summary>
	protected void OnSocketCompleted(object sender, SocketAsyncEventArgs e) {
		CompletionHandler x = new CompletionHandler();
		x.Args = e; x.Owner = this;
		x.Args.Completed -= new System.EventHandler<System.Net.Sockets.SocketAsyncEventArgs>(OnSocketCompleted);
		GetLastMessage();
		x.Sender = x.Args.UserToken as Socket;
		if (x.Sender != ActiveSocket) 
		x.Args.Dispose();
		else {
		x.BytesTransferred = x.Args.BytesTransferred;
		x.Error = x.Args.SocketError;
		System.Threading.Tasks.Task.Run(() => x.RunAsync());
		}
	}
	
	/// <summary>
	/// Drops the host and pending socket references before the base class disposes.
	/// </summary>
	public override void DisposeCore(bool dispsock)
	{
		Host = null;
		PendingSocket = null;
		base.DisposeCore(dispsock);
	}
	
	/// <summary>
	/// Finishes a non-buffered close of the current socket, then stores the new socket as pending
	/// rather than active.
	/// </summary>
	public void ResetSocket(System.Object o) {
		TaskHelper.WaitFor(CloseAsync(false, false));
		ActiveSocket = null;
		PendingSocket = ((System.Net.Sockets.Socket)(o));
	}
	public System.Object GetActiveSocket() {
		return ActiveSocket;
	}

	/// <summary>
	/// Abort and reset codes do not count as errors unless a close is in progress or IgnoreResetErrors
	/// (IsKeepAlive) is off. The received bytes are processed either way.
	/// </summary>
	private async System.Threading.Tasks.Task HandleCompletionAsync(int bytesTransferred, SocketError socketError, Socket socket)
	{
		System.Net.Sockets.SocketException error = null;
		if (socketError != SocketError.Success) {
		error = new System.Net.Sockets.SocketException((int)socketError);
		int code = (int)socketError;
		switch (code) {
		// Operation aborted (995), network reset (10052), connection aborted (10053) and
		// connection reset (10054).
		case 995:
		case 10052:
		case 10053:
		case 10054:
		if (!Closing && IsKeepAlive()) error = null;
		break;
		}
		if (error != null) LastError = new CodecException(error);}
		await ReceiveLoopAsync(bytesTransferred, socket);
	}

	public async System.Threading.Tasks.Task SetUpdatesAsync(bool tcspflag)
	{
		UpdatesEnabled = tcspflag;
		// Turning updates back on immediately delivers any data that piled up while they were off.
		if (UpdatesEnabled) await FlushAsync();
	}

	public bool IsReady() {
		return ready;
	}
	public bool IsPaused() {
		return paused;
	}
	public void SetPaused(bool v) {
		paused = v;
	}

	public bool IsSuspended() {
		return suspended;
	}
	public void SetSuspended(bool v) {
		suspended = v;
		// Each setter that changes how data is split re-runs delivery when updates are on, so the
		// bytes already buffered are split under the new setting.
		if (UpdatesEnabled) TaskHelper.WaitFor(FlushAsync());
	}
	
	public byte[] GetDefaultCharsetMode() {
		return terminator;
	}
	public void SetTerminator(byte[] v) {
		terminator = v;
		if (UpdatesEnabled) TaskHelper.WaitFor(FlushAsync());
	}
	
	/// <summary>
	/// Despite its name, this only returns the chunk size maxReadSize; ReadUntilTerminator and
	/// ReadAvailable call it for that value.
	/// </summary>
	public int ThrowIfCancellationRequested() {
		return maxReadSize;
	}
	public void SetMaxReadSize(int v) {
		// A chunk of v bytes needs v + 1 slots because one slot stays empty; e.g. v = 65537 gives
		// a 65538-byte buffer.
		if (v >= ReceiveBuffer.Length) ReceiveBuffer = new byte[v + 1];
		maxReadSize = v;
		if (UpdatesEnabled) TaskHelper.WaitFor(FlushAsync());
	}
	
	public int GetCharset() {
		return pendingCount;
	}
	public void SetPendingCount(int v) {
		pendingCount = v;
		if (UpdatesEnabled) TaskHelper.WaitFor(FlushAsync());
	}

	public void EnableReconnect(bool v) {
		ReconnectScheduled = false;
		ReconnectEnabled = v;
	}
	
	public bool IsSecured() {
		return SecuredFlag;
	}
	public void SetSecured(bool v) {
		SecuredFlag = v;
	}

	public int GetBytesSent() {
		return BytesSent;
	}
	
	public long GetCharsetMode() {
		return rateLimit;
	}
	public void SetRateLimit(long v) {
		rateLimit = v;
	}
	
	public bool IsKeepAlive() {
		return KeepAlive;
	}
	public void SetKeepAlive(bool v) {
		KeepAlive = v;
	}
	
	public System.Collections.Hashtable GetSavedState() {
		// The proxy's current parameters replace the saved copy whenever a proxy is attached.
		if (Proxy != null) savedState = Proxy.GetSslParameters();
		return savedState;
	}

	/// <summary>
	/// Copies only as many bytes as fit contiguously after WriteOffset and returns that count, so
	/// the caller must resubmit the rest. For example, 100 bytes offered with 40 free stores 40 and
	/// returns 40.
	/// </summary>
	public async System.Threading.Tasks.Task<int> WriteBufferedAsync(byte[] data, int offset, int count) {
			var copied = System.Math.Min(count, GetFreeSpace());
			System.Array.Copy(data, offset, ReceiveBuffer, WriteOffset, copied);
			Host.RecordTraffic(1, data, offset, copied);
			WriteOffset = WrapIndex(WriteOffset, copied);
			await ResumeReadAsync();
			return copied;
	}

	public System.Threading.Tasks.Task ResumeReadAsync() {
		return ReadLoopAsync(false);
	}
	
	public System.Threading.Tasks.Task FlushAsync() {
		return ReadLoopAsync(true);
	}

	/// <summary>
	/// Buffered close: a read-only close polls the host until ShutdownState becomes 1 and fails if
	/// the socket and proxy both vanish first. Non-buffered close with a shutdown in progress:
	/// shuts down, reports the error, then polls until ActiveSocket is cleared.
	/// </summary>
	public async System.Threading.Tasks.Task CloseAsync(bool bufferred, bool onlyForReading) {
		if (bufferred) {
			closeMode = onlyForReading ? 0 : 1;
			ReadReady = false;
			try {
				try {
					await OnStartAsync();
					if (closeMode == 0) {
						while (!IsClosing()) {
							if (ActiveSocket == null && Proxy == null) {
								if (LastError == null) throw new CodecException(1120, "Connection dropped by remote host.");
								((CryptoProviderBase)Host).ThrowPendingErrors();
								throw LastError;
							}
							await Host.WaitForTimeoutAsync();
						}
					}
				} catch (CodecException e) {
					// Captured before ShutdownAsync runs, because shutdown can change
					// ShutdownState; the fatal report is only made if the remote side had closed
					// with undelivered data.
					var pending = ShutdownState == 2 && HasPendingData();
					CodecException simBookend = e;
					await ShutdownAsync();
					if (pending) await NotifyErrorAsync(LastError);
					throw simBookend;
				}
			}
			finally {
			if (HoldsReadLock) ReadLock.Release();
			}
		}
		else if ((ActiveSocket != null) && (ShutdownState != 0)) {
			CodecException simException = LastError;
			await ShutdownAsync();
			// An error raised by ShutdownAsync itself is dropped if it is an abort or reset code,
			// otherwise it becomes the error reported; an error present before the shutdown is
			// reported unchanged.
			if ((simException == null) && (LastError != null)) {
				int wS = LastError.GetCode();
			switch (wS) {
				case 995:
				case 10052:
				case 10053:
				case 10054:
				LastError = null;
				break;}
				simException = LastError;
				LastError = null;}
			await NotifyErrorAsync(simException);
			while (ActiveSocket != null) {
				await WaitForReconnect(1);
			}
		}
	}
	
	public async System.Threading.Tasks.Task SendAsync(byte[] data) {
		await SendRangeAsync(data, 0, data.Length);
	}

	public async System.Threading.Tasks.Task SendRangeAsync(byte[] data, int startIndex, int count) {
		if (ActiveSocket == null) throw new CodecException(1117, "Action impossible while not connected.");
		await TransmitCoreAsync(data, startIndex, count, 1, BlockingMode);
	}
	
	public System.Threading.Tasks.Task TransmitAsync(byte[] data, int startIndex, int count, int flags) {
		return TransmitCoreAsync(data, startIndex, count, flags, true);
	}

	public async System.Threading.Tasks.Task TransmitCoreAsync(byte[] data, int startIndex, int count, int flags, bool sync) {
		// Acts as an if statement: a non-blocking send without ReadReady clears the host's secure
		// flag and throws "would block" instead of sending.
		while (!ReadReady && !sync) {
			HostReset();
			throw new CodecException(135, "Operation would block.");
		}
		ReadReady = false;
		Host.RecordTraffic(0, data, startIndex, count);
		// With a proxy attached, data is handed to it as a record; otherwise it goes straight to
		// the subclass's WriteCoreAsync.
		if (Proxy != null) await Proxy.SendRecordAsync(data, startIndex, count, flags); else 	await WriteCoreAsync(data, startIndex, count, flags, sync);
	}

	/// <summary>
	/// Copies count bytes starting at ReadOffset, splitting the copy at the end of the array. E.g.
	/// with length 65537, ReadOffset 65530 and count 10, 7 bytes come from the tail and 3 from
	/// index 0.
	/// </summary>
	protected void CopyFromBuffer(byte[] data, int count)
	{
		if (WriteOffset > ReadOffset)
			{ System.Array.Copy(ReceiveBuffer, ReadOffset, data, 0, count); return; }
		if (ReadOffset + count <= ReceiveBuffer.Length)
			{ System.Array.Copy(ReceiveBuffer, ReadOffset, data, 0, count); return; }
		System.Array.Copy(ReceiveBuffer, ReadOffset, data, 0, ReceiveBuffer.Length - ReadOffset);
		int excess = count - (ReceiveBuffer.Length - ReadOffset);
		System.Array.Copy(ReceiveBuffer, 0, data, ReceiveBuffer.Length - ReadOffset, excess);
	}

	/// <summary>
	/// Scans forward one position at a time from ScanOffset, trying only positions with at least
	/// boundary.Length bytes after them. If the scanned span reaches the chunk size, a chunk
	/// without the terminator is returned and refr stays false. If the terminator matches, the
	/// bytes before it are returned, ScanOffset moves past it and refr is set. Otherwise it returns
	/// null and ScanOffset keeps its place for the next call.
	/// </summary>
	protected byte[] ReadUntilTerminator(byte[] boundary, ref bool refr)
	{
		int r = ScanOffset;
		int seekFrom = 0;
		int boundaryLen = boundary.Length;
		byte[] result = null;
		int chunkSize = ThrowIfCancellationRequested();
		if (GetCharset() > 0) chunkSize = System.Math.Min(GetCharset(), chunkSize);
		while ((r = FindTerminatorPos(ScanOffset, seekFrom, boundaryLen)) != -1)
		{
			ScanOffset = r;
			// The first try (seekFrom 0) checks ScanOffset itself; each later try advances one
			// byte.
			if ((chunkSize > 0) && (WrapIndex(ScanOffset, -ReadOffset) == chunkSize))
			{
				if (UserBuffer != null)
				{ result = UserBuffer; Host.maxRetries = chunkSize; }
				else
					result = new byte[chunkSize];
				CopyFromBuffer(result, chunkSize);
				break;
			}
			int pos = ScanOffset;
			int j = 0;
			while ((j < boundaryLen) && (ReceiveBuffer[pos] == boundary[j]))
			{
				pos = WrapIndex(pos, 1);
				++j;
			}
			if (j == boundaryLen)
			{
					// Bytes before the terminator: with ReadOffset 0, data "ab\r\n" and boundary
					// "\r\n", pos is 4 and the count is 4 - 2 = 2.
					int count = WrapIndex(pos, -ReadOffset) - boundaryLen;
					if (UserBuffer != null)
					{ result = UserBuffer; Host.maxRetries = count; }
					else
						result = new byte[count];
					CopyFromBuffer(result, count);
					ScanOffset = pos;
					refr = true;
					break;
			}
			seekFrom = 1;
		}
		return result;
	}
	
	/// <summary>
	/// Returns start + offset wrapped, or -1 when fewer than needed bytes lie between that position
	/// and WriteOffset. With needed 0 it always returns the position.
	/// </summary>
	protected int FindTerminatorPos(int start, int offset, int needed)
	{
		int startPos = WrapIndex(start, offset);
		return (WrapIndex(WriteOffset, -startPos) >= needed ? startPos : -1);
	}

	/// <summary>
	/// Handles a single wrap only, so delta must stay within one buffer length either way.
	/// </summary>
	protected int WrapIndex(int index, int delta)
	{
		int r = index + delta;
		if (r < 0)
			r += ReceiveBuffer.Length;
		else if (r >= ReceiveBuffer.Length)
			r -= ReceiveBuffer.Length;
		return r;
	}

	/// <summary>
	/// Ends a line at the first CR (13) or LF (10); the returned bytes exclude that byte, and
	/// ScanOffset moves past it. ReadLoopAsync later swallows an LF that follows a CR.
	/// </summary>
	protected byte[] ReadLine()
	{
		int r = ScanOffset;
		int seekFrom = 0;
		byte[] result = null;
		while ((r = FindTerminatorPos(ScanOffset, seekFrom, 1)) != -1)
		{
			ScanOffset = r;
			int c = ReceiveBuffer[ScanOffset];
			if ((c == 10) || (c == 13))
			{
				ScanOffset = WrapIndex(ScanOffset, 1);
				int count = WrapIndex(ScanOffset, -ReadOffset) - 1;
				if (UserBuffer != null)
				{ result = UserBuffer; Host.maxRetries = count; }
				else
					result = new byte[count];
				CopyFromBuffer(result, count);
				lastLineTerminator = c;
				break;
			}
			seekFrom = 1;
		}
		return result;
	}
	
	/// <summary>
	/// Returns a full chunk when at least the chunk size is buffered. With no terminator set it
	/// returns everything buffered; with a terminator set and too few bytes it returns null, so
	/// data waits for the terminator.
	/// </summary>
	protected byte[] ReadAvailable() {
		int chunkSize = ThrowIfCancellationRequested();
		if (GetCharset() > 0) chunkSize = System.Math.Min(GetCharset(), chunkSize);
		if (WrapIndex(WriteOffset, -ReadOffset) >= chunkSize) {
			byte[] result;
			if (UserBuffer != null) {
				result = UserBuffer; Host.maxRetries = chunkSize;
			}
			else
				result = new byte[chunkSize];
			CopyFromBuffer(result, chunkSize);
			ScanOffset = WrapIndex(ReadOffset, chunkSize);
			return result;
		} else if (terminator.Length == 0) {
			int l = WrapIndex(WriteOffset, -ReadOffset);
			byte[] result;
			if (UserBuffer != null) {
				result = UserBuffer; Host.maxRetries = l;
			}
			else
				result = new byte[l];
			CopyFromBuffer(result, l);
			ScanOffset = WriteOffset;
			return result;
		} else return null;
	}

	/// <summary>
	/// Returns contiguous free space from WriteOffset only, never counting the free bytes before
	/// ReadOffset that would need a wrap. When ReadOffset is 0, filling to the end would wrap
	/// WriteOffset onto ReadOffset and make the buffer look empty, so one byte is held back.
	/// </summary>
	protected int GetFreeSpace() {
		int r;
		if (WriteOffset >= ReadOffset) {
			r = ReceiveBuffer.Length - WriteOffset;
			if (ReadOffset == 0) r--;
		} else
			r = ReadOffset - WriteOffset - 1;
		return r;
	}
	public bool HasPendingData() {
		return (ReadOffset != WriteOffset);
	}
	
	protected bool IsClosing() {
		return ShutdownState == 1;
	}
	
	/// <summary>
	/// The proxy reads remaining application data only while a close is in progress and the remote
	/// side has not finished (state neither 0 nor 2). Its parameters are saved and replay state is
	/// cleared before the subclass reset runs.
	/// </summary>
	protected async System.Threading.Tasks.Task ShutdownAsync() {
		var s = Proxy;
		if (s != null) {
			if (ShutdownState != 0 && ShutdownState != 2) await s.ReadApplicationDataAsync();
			savedState = s.GetSslParameters();
			Proxy = null;
			ReplayBuffer = null;
			ReplayPending = ReplayNeeded = false;
		}
		await OnResetAsync();
	}
	
	protected async System.Threading.Tasks.Task ResetAsync()
	{
		if (closeMode == 0) {
			GetLastMessage();
		}
		Host.NotifyReadCompleted(0);
		await RaiseErrorAsync(null);
		if (ActiveSocket != null) await HostRefreshAsync();
	}

	protected async System.Threading.Tasks.Task ReportErrorAsync(CodecException simException) {
		if (closeMode == 0) {
		if (Host.lastError == null)
		Host.SetError(simException);}
		await RaiseErrorAsync(simException);
		await NetHelpers.YieldAsync(syncObject);
	}

	protected async System.Threading.Tasks.Task WaitIdleAsync()
	{
		long a;
		// A negative rate means no limit is set; otherwise the host's timeout wait is polled until
		// the measured rate drops to rateLimit or below.
		if ((a = GetTransferRate()) < 0) return;
		while (a > rateLimit) {
		await Host.WaitForTimeoutAsync();
		a = GetTransferRate();
	}
	}

	/// <summary>
	/// Completions from a socket other than ActiveSocket are ignored. Received bytes go to the
	/// proxy when one is attached, and are then counted as zero for the plain buffer. A zero-byte
	/// receive during a close moves ShutdownState to 2. Any exception is passed to SetError rather
	/// than thrown.
	/// </summary>
	protected async System.Threading.Tasks.Task ReceiveLoopAsync(int dwBytesTransferred, Socket sender) {
		if (sender != ActiveSocket) return;
		try {
		if (dwBytesTransferred > 0) {
			TotalBytesReceived += dwBytesTransferred;
			var s = Proxy;
			if (s != null) {
			// When no data had been stored before the proxy was attached, the first bytes are read
			// from ReceiveBuffer at ReadOffset; later ones come from ReplayBuffer.
			if (ReplayNeeded) { await s.WriteAsync(ReceiveBuffer, ReadOffset, dwBytesTransferred); ReplayNeeded = false; }
				else if (ReplayBuffer != null) { await s.WriteAsync(ReplayBuffer, 0, dwBytesTransferred); }
			dwBytesTransferred = 0;
			}
			// After a detach, bytes held in ReplayBuffer are moved into the plain receive buffer
			// and the proxy state is dropped, so the following receives take the normal path.
			if (ReplayPending) {
			if (ReplayBuffer != null) {
				System.Array.Copy(ReplayBuffer, 0, ReceiveBuffer, WriteOffset, dwBytesTransferred);
			} else { dwBytesTransferred = 0; }
				ReplayPending = false;
			Proxy = null;
			ReplayBuffer = null; }
			if (Proxy == null) Host.RecordTraffic(1, ReceiveBuffer, WriteOffset, dwBytesTransferred);
			WriteOffset = WrapIndex(WriteOffset, dwBytesTransferred);
			Flushed = true;
		}
		else if (ShutdownState != 0) ShutdownState = 2;
		await FlushAsync();
		}
		catch (Exception e) {
			SetError(e);
		}
	}

	/// <summary>
	/// Splits buffered data into pieces and delivers them one at a time. The order of tries is: a
	/// line when suspended, then a terminator match, then a chunk or all available bytes. It stops
	/// when nothing more can be split, updates are off, or ActiveSocket changes. A call made with
	/// flush set does nothing while ShutdownState is 0.
	/// </summary>
	private async System.Threading.Tasks.Task ReadLoopAsync(bool flush) {
		if (flush && ShutdownState == 0) return;
		await WriteLock.WaitAsync(Host.cancellationToken);
		// A second caller leaves at once, and its GetLastMessage call wakes any timed waiter
		// instead.
		if (IsReadActive) {
			WriteLock.Release();
			GetLastMessage();
			return;
		}
		IsReadActive = true;
		WriteLock.Release();
		try {
			object socket = ActiveSocket;
			while (socket == ActiveSocket) {
				if (lastLineTerminator != -1) {
					if (!HasPendingData()) break;
					// A CR line end followed by LF skips that LF, so CR LF counts as one line end;
					// the loop breaks first if the LF has not arrived yet.
					if (lastLineTerminator == 13 && ReceiveBuffer[ScanOffset] == 10) {
						ReadOffset = ScanOffset = FindTerminatorPos(ScanOffset, 1, 0);
					}
					lastLineTerminator = -1;
				}
				if (!UpdatesEnabled) break;
				byte[] data = null;
				bool complete = false;
				if (HasPendingData()) {
					if (IsSuspended()) {
						data = ReadLine();
						complete = true;
					}
					if (data == null && terminator.Length != 0) {
						complete = false;
						data = ReadUntilTerminator(terminator, ref complete);
					}
					if (data == null) {
						complete = false;
						data = ReadAvailable();
					}
				}
				if (data == null) {
					// Once the remote side has finished, bytes that can never form a complete
					// piece are discarded.
					if (flush && ShutdownState == 2) ReadOffset = ScanOffset = WriteOffset;
					break;
				}
				// Advancing ReadOffset to ScanOffset frees the delivered bytes before the host
				// receives them.
				ReadOffset = ScanOffset;
				Host.NotifyReadCompleted(data == UserBuffer ? Host.maxRetries : data.Length);
				await SendBytesAsync(data, complete);
			}
		}
		finally {
			IsReadActive = false;
			// A scheduled reconnect closes the connection only after every buffered byte has been
			// delivered.
			if (ReconnectEnabled && ReconnectScheduled && !HasPendingData()) {
				ReconnectScheduled = false;
				await CloseAsync(false, false);
			}
		}
		if (flush && ShutdownState == 2 && !HasPendingData()) {
			await ShutdownAsync();
			await NotifyErrorAsync(LastError);
			LastError = null;
		}
		if (flush && ShutdownState == 1) {
			await OnDisconnectAsync();
			GetLastMessage();
		}
	}
	
	/// <summary>
	/// The measuring window restarts every 60 seconds even without a limit. The result is bytes per
	/// second, e.g. 50,000 window bytes after 2,500 ms gives 20,000.
	/// </summary>
	private long GetTransferRate() {
		long now = Clock.MonotonicMilliseconds();
		if ((now - WindowStartTime) > 60000) { WindowStartTime = rateStartTime = now; WindowBytes = 0; }
		if (rateLimit <= 0) return -1;
		if ((now - rateStartTime) <= 0) return 0;
		if (WindowBytes < 0) WindowBytes = 0;
		return (long)(WindowBytes / ((now - rateStartTime) / 1000.0));
	}
	
	protected virtual bool CanReceive() { throw new System.NotSupportedException(); }
	
	protected virtual System.Threading.Tasks.Task OnStartAsync()
	{
		throw new System.NotSupportedException();
	}

	protected virtual System.Threading.Tasks.Task OnResetAsync()
	{
		throw new System.NotSupportedException();
	}
	
	public virtual System.Threading.Tasks.Task OnDisconnectAsync() { throw new System.NotSupportedException(); }

	public virtual System.Threading.Tasks.Task WriteCoreAsync(byte[] data, int offset, int count, int flags, bool sync) { throw new System.NotSupportedException(); }

	public virtual async System.Threading.Tasks.Task RaiseErrorAsync(CodecException error) {
		await Host.ReportErrorAsync(error);
			}

	public virtual async System.Threading.Tasks.Task NotifyErrorAsync(CodecException error) {
		if (Host != null) await Host.ReportFatalAsync(error);
			}
	public virtual async System.Threading.Tasks.Task SendBytesAsync(byte[] data, bool complete) {
		// The host receives a copy made by StringUtil.Duplicate, so the same UserBuffer can be
		// refilled by the next read.
		await Host.ReceiveAsync(StringUtil.Duplicate(data), complete);
		}
	public virtual void ReportError(CodecException error) { Host.ReportError(error); }
	public virtual System.Threading.Tasks.Task HostRefreshAsync() {
		return Host.WaitForCloseAsync();
	}
	public virtual void HostReset() {
		Host.ClearSecureFlag();
	}
	
	public virtual System.Threading.Tasks.Task SendToHostAsync(int count, byte[] data) {
		return Host.ReceiveDataAsync(count, data);
	}
	
	/// <summary>
	/// Same as WriteBufferedAsync but delivers through FlushAsync, which returns at once while
	/// ShutdownState is 0.
	/// </summary>
	public async System.Threading.Tasks.Task<int> ReadIntoBufferAsync(byte[] data, int offset, int count) {
			var copied = System.Math.Min(count, GetFreeSpace());
			System.Array.Copy(data, offset, ReceiveBuffer, WriteOffset, copied);
			Host.RecordTraffic(1, data, offset, copied);
			WriteOffset = WrapIndex(WriteOffset, copied);
			await FlushAsync();
			return copied;
	}

	public async System.Threading.Tasks.Task SendFrameAsync(byte[] data, int offset, int count, int flags, int bytesSent) {
			await WriteCoreAsync(data, offset, count, flags, true);
				BytesSent = bytesSent;
	}

	public void SendRaw(byte[] data) {
			SendToHostAsync(BytesSent, data);
	}

	public void OnError(CodecException error) {; }

	public async System.Threading.Tasks.Task NoOpAsync() {
	}
	
	/// <summary>
	/// Detaches the proxy and marks a replay pending, so ReceiveLoopAsync moves the next bytes from
	/// ReplayBuffer into the plain buffer. With finish and retry allowed, it marks the remote side
	/// finished.
	/// </summary>
	public void Disconnect(bool finish) {
		ReplayPending = true;
		ReplayNeeded = false;
		if (Proxy != null) savedState = Proxy.GetSslParameters();
		Proxy = null;
		if (finish && allowRetry) ShutdownState = 2;
	}
	
	public System.Threading.Tasks.Task HostCloseAsync()
	{
		return Host.WaitForTimeoutAsync();
	}
	
	public IAsyncStreamControl GetProxy() {
		return Proxy; }
	
	public void SetAllowRetry(bool value) {
		allowRetry = value;
	}
	public bool IsAllowRetry() {
		return allowRetry;
	}
	public void SetBuffering(bool value) {
		buffering = value;
	}
	public bool IsBuffering() {
		return buffering;
	}
	
	/// <summary>
	/// Switches the socket to blocking mode and attaches the proxy with a 20480-byte replay buffer.
	/// It completes PendingSignal, releasing completion handlers that were held back during the
	/// attach.
	/// </summary>
	public async System.Threading.Tasks.Task AttachProxyAsync(IAsyncStreamControl proxy) {
		CompletionFlag flag = new CompletionFlag();
		ActiveSocket.Blocking = true;
		ReplayBuffer = new byte[20480];
		ReplayNeeded = !Flushed;
		ReplayPending = false;
		Proxy = proxy;
		await Proxy.ProcessRecordAsync(this);
		flag.Source = PendingSignal;
		if (flag.Source != null) {
			System.Threading.Tasks.Task.Run(() => flag.Complete());
			PendingSignal = null;
		}
		if (Flushed) {
			IsReadActive = false;
			await OnDisconnectAsync();
		}
	}
	
	/// <summary>
	/// With buffering on, the proxy is asked to read remaining application data; otherwise it is
	/// detached at once with a replay pending. It then polls until no proxy remains and restores
	/// the socket's blocking mode.
	/// </summary>
	public async System.Threading.Tasks.Task StopAsync()
	{
		if (Proxy != null) {
			if (buffering) {
				await Proxy.ReadApplicationDataAsync();
			}
			else
			{
			savedState = Proxy.GetSslParameters();
			Proxy = null;
			ReplayPending = true;
			ReplayNeeded = false;
			}
		}
		while (Proxy != null) {
			await Host.WaitForTimeoutAsync();
		}
		if (ActiveSocket != null) ActiveSocket.Blocking = (BlockingMode);
	}

	public void SetFlushed(bool value) {
		Flushed = value;
	}

	/// <summary>
	/// Completes wakeSignal only if it is still pending, so repeated calls are harmless.
	/// </summary>
	private void ReleaseWaiter()
	{
		var val = wakeSignal;
		if ((val != null) && (!val.Task.IsCompleted)) val.TrySetResult(0);
	}

	private sealed class ReceiveSignal
	{
		public System.Threading.Tasks.TaskCompletionSource<int> Source;
		public ReceiveSignal() {
		}

		internal void Complete()
		{
			Source.TrySetResult(1);
		}
	}

	/// <summary>
	/// Completes its signal only when the delay won the race, releasing anyone still awaiting that
	/// signal.
	/// </summary>
	private sealed class TimeoutGuard
	{
		public System.Threading.Tasks.Task Winner;
		public System.Threading.Tasks.TaskCompletionSource<int> Source;
		public TimeoutGuard() {
		}

		internal void Complete()
		{
			if (Winner != Source.Task) {
				if (!Source.Task.IsCompleted) {
					Source.TrySetResult(0);
				}
			}
		}
	}

	private sealed class CompletionSignal
	{
		public System.Threading.Tasks.TaskCompletionSource<int> Source;
		public CompletionSignal() {
		}

		internal void Release()
		{
			if (!Source.Task.IsCompleted) {
				Source.TrySetResult(0);
			}
		}
	}

	private sealed class CompletionFlag
	{
		public System.Threading.Tasks.TaskCompletionSource<int> Source;
		public CompletionFlag() {
		}

		internal void Complete()
		{
			Source.TrySetResult(0);
		}
	}

	/// <summary>
	/// Carries one completion's results onto the thread pool and serializes processing. The first
	/// handler installs its own signal in completionSignal; any handler that finds a signal already
	/// there waits for it. Waiters are released when the owner finishes or when WaitForReconnect
	/// takes the signal.
	/// </summary>
	private sealed class CompletionHandler
	{
		public System.Net.Sockets.SocketAsyncEventArgs Args;
		public SocketConnection Owner;
		public int BytesTransferred;
		public System.Net.Sockets.SocketError Error;
		public System.Net.Sockets.Socket Sender;
		public CompletionHandler() {
		}

		internal async System.Threading.Tasks.Task RunAsync()
		{
			CompletionSignal signal = new CompletionSignal();
			Args.Dispose();
			Owner.GetLastMessage();
			int bytes = BytesTransferred;
			var pending = Owner.PendingSignal;
			if (pending != null) {
				await pending.Task;
				Owner.GetLastMessage();
			}
			signal.Source = new System.Threading.Tasks.TaskCompletionSource<int>();
			bool waited = false;
			var existing = System.Threading.Interlocked.CompareExchange(ref Owner.completionSignal, signal.Source, null);
			if (existing != null) {
				waited = true;
				signal.Source = existing;
			}
			if (waited) {
				await signal.Source.Task;
				Owner.GetLastMessage();
			}
			await Owner.HandleCompletionAsync(bytes, Error, Sender);
			Owner.GetLastMessage();
			// Only the handler that installed the signal clears and completes it, and only if it
			// is still the current one.
			if (!waited && signal.Source == Owner.completionSignal) {
				Owner.completionSignal = null;
				System.Threading.Tasks.Task.Run(() => signal.Release());
				Owner.GetLastMessage();
			}
		}
	}
}}
