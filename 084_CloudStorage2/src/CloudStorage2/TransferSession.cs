/*
 * Tracks one transfer over a socket client. It keeps the source as either a stream or a path, and
 * the destination as either a stream or a path. Received chunks go to the local stream or an
 * output file. Incoming text is collected in InputBuffer and split into ReceivedLine using the
 * delimiter from GetOutboundFilter. The waiting methods block until a line arrives or the
 * connection closes.
 */
using System;

namespace CloudStorage2 {

	internal class TransferSession : SecureSocketClient {

		protected internal int Offset;

		internal TransferSession(object baseObj, object parentObj) : this(baseObj, null, parentObj) {}

		#region Public Methods and Properties

		protected internal BitWriter InputBuffer=new BitWriter();

		protected internal string ReceivedLine=null;

		protected internal StreamAdapter SourceStream=null;

		protected internal string SourcePath="";

		protected internal string LocalPath="";

		protected internal int ErrorMode=0;

		protected internal StreamAdapter LocalStream=null;

		private FileWriter outFileStream=null;
		internal long BytesReceived=0;
		protected internal ProgressTracker[] ProgressTrackers=new ProgressTracker[] {new ProgressTracker(), new ProgressTracker()};

		internal TransferSession(object baseObj, System.Net.Sockets.Socket socketHandle, object parentObj) : base(baseObj, socketHandle, parentObj) {
			// Every session starts with a 60-second timeout and synchronized events.
			SetTimeoutSeconds(60);
			SetSynchronizeEvents(true);
		}

		internal int ExpectedSize = 0;

		/// <summary>
		/// A nonzero GetConnectionMode is used as is. For 0, the mode becomes 2 when the remote
		/// port equals ExpectedSize and 1 otherwise; for example, ExpectedSize 990 and remote port
		/// 990 give 2.
		/// </summary>
		internal override void ResolveState() {
			effectiveMode=GetConnectionMode();
			if (effectiveMode == 0) {
				effectiveMode=(GetRemotePort()==this.ExpectedSize ? 2:1);
			}
		}

		public virtual int GetOffset() {
			return Offset;
		}

		public virtual void SetOffset(int newOffset) {
			Offset = newOffset;
		}

		public virtual string UpdateDeadline() {
			return LocalPath;
		}

		/// <summary>
		/// A non-empty path replaces any LocalStream. An empty or null path leaves the stream in
		/// place, so IsAbsoluteTimeout stays true while a stream is set.
		/// </summary>
		public virtual void SetCharsetName(string newLocalPath) {
			LocalPath = StringUtil.NullToEmpty(newLocalPath);
			if (LocalPath.Length != 0) {
				LocalStream=null;
			}
		}

		public StreamAdapter GetSyncRoot() {
			return LocalStream;
		}

		public void SetLocalStream(StreamAdapter newLocalStream) {
			LocalStream=newLocalStream;
		}

		/// <summary>
		/// Mirrors the destination setter: a non-empty source path clears SourceStream, so GetLabel
		/// reads the file instead.
		/// </summary>
		public void GetStringLength(string newSourcePath) {
			SourcePath=StringUtil.NullToEmpty(newSourcePath);
			if (SourcePath.Length != 0) {
				SourceStream=null;
			}
		}

		public virtual void SetSourceStream(StreamAdapter newSourceStream) {
			SourceStream=newSourceStream;
		}
		#endregion


		internal override void ResetSession() {
			base.ResetSession();
			pendingState=1;
		}

		internal void SendString(string storedata, int asyncmode) {
			WriteAll(HttpResponseHelper.t(storedata), asyncmode);
		}

		internal void SetTls13KeyShareGroups(string s) {
			SendTextTo(s, null);
		}

		internal void SendTextTo(string s, StreamAdapter instream) {
			SendBytesTo(HttpResponseHelper.t(s), 1, instream);
		}

		internal override void WriteAll(byte[] storedata, int asyncmode) {
			Deliver(storedata, 0, storedata.Length, asyncmode, null);
		}

		internal void SendBytesTo(byte[] a, int async, StreamAdapter instream) {
			Deliver(a, 0, a.Length, async, instream);
		}

		/// <summary>
		/// With a stream, the bytes are written there and reported to ProcessReceived unless
		/// asyncmode is 1. Stream IOExceptions are rethrown as code 304. Without a stream, the
		/// bytes go to WriteBlock.
		/// </summary>
		internal void Deliver(byte[] extradata, int offset, int length, int asyncmode, StreamAdapter instream) {
			if (instream != null) {
				try {
					instream.LO(extradata, offset, length);
					if (!(asyncmode == 1)) {
						ProcessReceived(length, extradata);
					}
				} catch (System.IO.IOException ioe) {
					throw new CryptoException(304, ioe.Message);
				}
			}
			else {
				WriteBlock(extradata, offset, length, asyncmode);
			}
		}

		/// <summary>
		/// Runs only while IsConnected() is false. It clears the idle-read flag and drops buffered
		/// input before calling a(true, true), all under SyncRoot.
		/// </summary>
		internal virtual void IsMonoRuntime() {
			lock(SyncRoot) {
				if (IsConnected()) return;
				
				SetIdleRead(false);
				InputBuffer.Empty();
			
				a(true, true);
			}
		}


		
		/// <summary>
		/// Adds a terminator, then cuts at the first CR LF CR LF plus 2. For "abc" that is
		/// "abc\r\n\r\n" with i=3, giving end index 5. A trailing CR is completed rather than
		/// doubled.
		/// </summary>
		protected internal static string SetLocalCertName(string line) {
			if (line == null || line.Length == 0) {
				return "";
			}

			string newLine;

			if (line.EndsWith("\r", StringComparison.Ordinal)) {
				newLine=line + "\n\r\n";
			}
			else {
				newLine=line + "\r\n\r\n";
			}
			int i=newLine.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			return ByteArrayHelper.SubstringBetween(newLine, 0, i+2);
		}

		protected internal bool IsAbsoluteTimeout() {
			return LocalStream != null || LocalPath.Length != 0;
		}

		/// <summary>
		/// Returns the bytes left in the source. For a stream this is Length minus Position. An
		/// empty MemoryStream at position 0 with VN() above 0 returns VN() instead, as does an
		/// IOException. Any other failure returns 0. A path must exist, or code 303 is thrown.
		/// </summary>
		protected internal long GetLabel() {
			if (SourceStream != null) {
				try {
					try {
						System.IO.Stream stream = SourceStream.UnderlyingStream;
						if (stream.Length == 0L && stream.Position == 0L && stream is System.IO.MemoryStream && SourceStream.VN() > 0) return SourceStream.VN();
						return stream.Length - stream.Position;
					} catch (System.IO.IOException) {
					}
					return SourceStream.VN();
				} catch (Exception) {
					return 0L;
				}
			}
			else if (SourcePath != null && SourcePath.Length > 0) {
				LocalFile file = new LocalFile(SourcePath);
				if (!file.M()) {
					throw new CryptoException(303, "Specified file does not exist.");
				}
				return file.Q();
			}
			else {
				return 0L;
			}
		}

		/// <summary>
		/// At offset 0, M and f are called on the file first. The writer's length is then set to
		/// startOffset, and it seeks there when the offset is positive. On IOException, ErrorMode 0
		/// throws, 1 reports, and any other value continues without a writer.
		/// </summary>
		protected internal virtual void OpenOutputFile(long startOffset) {
			try {
				if (startOffset == 0L) {
					LocalFile file = new LocalFile(LocalPath);
					if (file.M()) file.f();
				}
				outFileStream = new FileWriter(LocalPath, "w");
				outFileStream.SetLength(startOffset);
				if (startOffset > 0L) outFileStream.Seek(startOffset);
			} catch (System.IO.IOException) {
				CryptoException error = new CryptoException(304, "Cannot open/write file \"" + LocalPath + "\".");
				switch (ErrorMode) {
				case 0:
					throw error;
				case 1:
					ReportError(error);
					break;
				}
			}
		}

		/// <summary>
		/// LocalStream wins over the output file. The trailer is written only when non-empty, and
		/// with neither target the data is dropped. On a write failure, outputs are closed before
		/// code 304 is thrown.
		/// </summary>
		protected internal void WriteChunk(byte[] data, int offset, int length, byte[] trailer) {
			if (LocalStream != null) {
				try {
					LocalStream.LO(data, offset, length);
					if (trailer.Length != 0) {
						LocalStream.WriteBuffer(trailer);
					}
				} catch (System.IO.IOException) {
					HasStatus();
					throw new CryptoException(304, "Cannot write to local stream.");
				}
			}
			else if (outFileStream != null) {
				try {
					outFileStream.WriteBytes(data, offset, length);
					if (trailer.Length != 0) {
						outFileStream.WriteAll(trailer);
					}
				} catch (System.IO.IOException) {
					HasStatus();
					throw new CryptoException(304, "Cannot write file \"" + LocalPath + "\".");
				}
			}
		}

		/// <summary>
		/// LocalStream is closed only when GetCloseStreamAfterTransfer allows it, while the output
		/// file is always closed. Close errors are ignored, and each field is nulled in finally.
		/// </summary>
		protected internal void HasStatus() {
			if (LocalStream != null && GetCloseStreamAfterTransfer()) {
				try {
					try {
						LocalStream.VF();
					} catch (System.IO.IOException) {
					}
				} finally {
					LocalStream = null;
				}
			}
			if (outFileStream != null) {
				try {
					try {
						outFileStream.CloseFile();
					} catch (System.IO.IOException) {
					}
				} finally {
					outFileStream = null;
				}
			}
		}

		internal bool GetCharsetName() {
			return TryParseLine(true);
		}

		/// <summary>
		/// An empty delimiter never matches, so this returns false. With consume, the text before
		/// the delimiter becomes ReceivedLine, and the line plus delimiter is removed. For example,
		/// "OK\r\nX" with "\r\n" gives "OK" and leaves "X".
		/// </summary>
		internal bool TryParseLine(bool consume) {
			int index = -1;
			int delimiterLength = 0;
			byte[] delimiter = GetOutboundFilter();
			if (delimiter.Length != 0) {
				index = InputBuffer.IndexOf(delimiter);
				delimiterLength = delimiter.Length;
			}
			if (!(index == -1) & consume) {
				byte[] data = InputBuffer.ToBytes();
				ReceivedLine = DecodeText(data, 0, index);
				InputBuffer.RemoveRange(0, index + delimiterLength);
			}
			return !(index == -1);
		}

		/// <summary>
		/// A complete buffered line is used first. Otherwise it loops on WaitRemaining until a line
		/// is set. If the connection closes, it throws Error, or code 32000 when Error is null.
		/// </summary>
		internal virtual void ThrowPendingErrors() {
			((CryptoBase)this).ThrowPendingErrors();
			ReceivedLine = null;
			if (!(InputBuffer.GetLength() > 0 && GetCharsetName())) {
				SetIdleRead(true);
				SleepFor(0);
				while (ReceivedLine == null) {
					if (!IsConnected()) {
						throw Error == null ? new CryptoException(32000, "Connection closed.") : Error;
					}
					WaitRemaining();
				}
			}
		}

		/// <summary>
		/// Unlike ThrowPendingErrors, this waits once, so ReceivedLine may still be null on return.
		/// </summary>
		internal virtual void IsMacOSX() {
			lock(SyncRoot) {
				((CryptoBase)this).ThrowPendingErrors();
				ReceivedLine = null;
				if (InputBuffer.GetLength() > 0) {
					if (GetCharsetName()) {
						return;
					}
				}
				SetIdleRead(true);
				WaitRemaining();
				SetIdleRead(false);
			}
		}

		protected internal virtual string DecodeText(byte[] data, int offset, int length) {
			return ByteArrayHelper.DecodeRange(data, offset, length);
		}

		/// <summary>
		/// An end-of-line chunk on an empty buffer decodes directly. Otherwise the delimiter is
		/// appended so TryParseLine can split. Idle read is cleared only once a line is produced.
		/// </summary>
		public override void FireReadEvent(byte[] data, bool endOfLine) {
			if (InputBuffer.GetLength() == 0 & endOfLine) {
				ReceivedLine = DecodeText(data, 0, data.Length);
			}
			else {
				InputBuffer.Put(data);
				if (endOfLine) {
					InputBuffer.WriteText(ByteArrayHelper.Utf8String(GetOutboundFilter()));
				}
				if (!GetCharsetName()) {
					return;
				}
			}
			SetIdleRead(false);
		}

		/// <summary>
		/// BytesReceived stops growing once Error is set.
		/// </summary>
		public override void ProcessReceived(int length, byte[] data) {
			if (Error == null) {
				BytesReceived += length;
				OnData(0, BytesReceived, data);
			}
		}

		public override void FireError(int code, string description) {
		}

		public virtual void OnStatus(int code, string description) {
		}

		public virtual void FireStartTransfer(int direction) {
		}

		public virtual void OnChunk(int direction, long bytesTransferred, byte[] data, int offset, int length) {
			OnData(direction, bytesTransferred, ByteArrayHelper.CopyBytes(data, offset, length));
		}

		public virtual void OnData(int direction, long bytesTransferred, byte[] data) {
		}

		public virtual void FireEndTransfer(int direction) {
		}


		#pragma warning disable 414
		protected internal static byte[] SpaceBytes = ByteArrayHelper.Latin1Bytes(" ");
		#pragma warning restore 414
		#pragma warning disable 414
		protected internal static byte[] DashBytes = ByteArrayHelper.Latin1Bytes("-");
		#pragma warning restore 414
	}
	#region Structures

	/// <summary>
	/// percent starts at -1 and keeps its last value unless both Total and bytesSoFar are positive;
	/// for example, Total 200 and 50 bytes give 25.
	/// </summary>
	internal sealed class ProgressTracker {
		internal int ComputePercent(long bytesSoFar) {
			if (Total>0 && bytesSoFar>0) {
				percent=(int) ((100 * bytesSoFar) / Total);
			}
			return percent;
		}
		internal long Total=0;
		// The total under the names the HTTP and transfer code read and set it by.
		internal long X { get { return Total; } set { Total = value; } }
		internal long Length { get { return Total; } set { Total = value; } }
		private int percent=-1;
	}
	#endregion
}
