using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal abstract partial class ITimeoutSettings
	{
		/// <summary>Starts the idle period anew (secondWaitStartTime, when an idle timeout secondTimeoutSeconds is set).</summary>
		internal void RestartIdleClock() { secondWaitStartTime = secondTimeoutSeconds == 0 ? 0 : Clock.MonotonicMilliseconds(); }

		/// <summary>Whether events are fired from the owning (master) thread, as FireEventsOnThisThread sets it (HF12FireFromMasterThread).</summary>
		internal bool FiresOnEventThread() { return eventThread != null; }

		/// <summary>Keeps the error for the caller's next check (SetError).</summary>
		public void o(System.Exception error) { SetError(error); }

		/// <summary>Whether the timeout runs from the start of the operation (AbsoluteTimeout, status flag 1) rather than from the last activity.</summary>
		internal bool GetAbsoluteTimeout() { return (statusFlags & 1) != 0; }

		/// <summary>Data moved: the idle period starts anew and, unless the timeout is absolute, so does the running timeout (ExpectSession.Refresh).</summary>
		internal void RecordActivity(int count)
		{
			RestartIdleClock();
			if (!GetAbsoluteTimeout() && waitStartTime != 0) StartWaitClock();
		}

		internal void ClearLastError() { lastError = null; }

		/// <summary>Sets the timeout of blocking operations, in seconds.</summary>
		public void SetBlockingTimeout(int seconds) { timeoutSeconds = seconds; }

		/// <summary>Starts the timeout of the next operation (none when timeoutSeconds is 0) and clears the last error.</summary>
		internal void StartOperationClock()
		{
			waitStartTime = timeoutSeconds == 0 ? 0 : Clock.MonotonicMilliseconds();
			lastError = null;
		}

		/// <summary>Waits for what remains of the operation's timeout, or 100 ms when none runs.</summary>
		internal Task WaitForTimeoutAsync()
		{
			int remaining = waitStartTime == 0 ? 100 : (int)(waitStartTime + timeoutSeconds * millisPerTimeoutUnit - Clock.MonotonicMilliseconds());
			return DelayAndCheckIdleAsync(remaining);
		}

		internal Task Lj(int milliseconds) { return DelayAndCheckIdleAsync(milliseconds); }

		/// <summary>
		/// Interrupts the operation in progress (ExpectSession.Interrupt, whose newer virtual is
		/// CloseAsync: DatagramSocket overrides it as UdpSocket overrides Interrupt).
		/// </summary>
		internal Task LT() { return CloseAsync(); }

		/// <summary>
		/// Waits at most 20 ms at a time, so that pending errors are seen soon; callers loop until their
		/// condition holds. A negative time means the operation's timeout has passed.
		/// </summary>
		internal virtual async Task DelayAndCheckIdleAsync(int milliseconds)
		{
			if (milliseconds < 0) throw new CodecException(201, "Timeout.");
			ThrowPendingErrors();
			if (milliseconds > 0) await NetHelpers.DelayMilliseconds(syncObject, milliseconds > 20 ? 20 : milliseconds);
			ThrowPendingErrors();
		}

		#region Recording (ExpectSession's RecordToFile / RecordToString)
		private string recordToFile = "";
		private FileStream recordStream = null;
		/// <summary>The RecordToString buffer; null while RecordToString is off.</summary>
		private ByteBuffer3 recorder = null;

		public string GetRecordToFile() { return recordToFile; }
		public void SetRecordToFile(string path) { recordToFile = path ?? ""; }
		public string GetRecordToString() { return recorder == null ? "" : StringUtil.GetString(recorder.ToBytes()); }
		/// <summary>"on" (any case) starts an empty record; anything else stops recording to a string.</summary>
		public void SetRecordToString(string value) { recorder = StringUtil.EqualsNoCase(value, "on") ? new ByteBuffer3() : null; }

		/// <summary>
		/// Opens the recording of a new connection (OpenRecording): any earlier record file is closed
		/// first; the file is appended to, not overwritten, and the string record starts empty.
		/// </summary>
		internal void OpenRecording()
		{
			CloseRecording();
			if (recordToFile.Length > 0)
			{
				try
				{
					recordStream = new FileStream(recordToFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
				}
				catch (IOException)
				{
					throw new CodecException(303, "Error opening file specified by RecordToFile.");
				}
			}
			if (recorder != null) recorder.Empty();
		}

		/// <summary>Closes the record file (CloseRecording); close errors are ignored.</summary>
		internal void CloseRecording()
		{
			if (recordStream != null)
			{
				try
				{
					recordStream.Dispose();
				}
				catch (IOException)
				{
				}
				finally
				{
					recordStream = null;
				}
			}
		}

		private void WriteRecord(byte[] data)
		{
			if (recordStream != null)
			{
				try
				{
					recordStream.Write(data, 0, data.Length);
				}
				catch (IOException)
				{
					throw new CodecException(304, "Error writing recorded data to file.");
				}
			}
			if (recorder != null) recorder.Write(data);
		}

		/// <summary>
		/// Records data in expect-script form (RecordCommand): direction 0 is received data, written
		/// as an expect line, 1 is sent data, written as a send line; other values record nothing.
		/// Text that uses only CRLF pairs keeps its line breaks, anything else is marked binary.
		/// </summary>
		internal void RecordTraffic(int direction, byte[] data, int offset, int length)
		{
			if ((recordStream != null || recorder != null) && length > 0)
			{
				if (offset != 0 || length != data.Length) data = ByteArrayHelper.CopyBytes(data, offset, length);
				bool binary = !HasOnlyCrLf(data);
				switch (direction)
				{
					case 0:
						WriteRecord(StringUtil.GetBytes("\r\nexpect -exact \""));
						WriteEscaped(data, binary);
						WriteRecord(StringUtil.GetBytes("\"\r\n"));
						break;
					case 1:
						WriteRecord(StringUtil.GetBytes(binary ? "\r\nsend -binary \"" : "\r\nsend -nonewline \""));
						WriteEscaped(data, binary);
						WriteRecord(StringUtil.GetBytes("\"\r\n"));
						break;
				}
			}
		}

		/// <summary>
		/// Bytes below space or above 'z' become three-digit octal escapes (200 gives \310), except CR
		/// and LF in text; the characters special in a quoted expect string get a backslash.
		/// </summary>
		private void WriteEscaped(byte[] data, bool binary)
		{
			byte[] single = new byte[1];
			for (int pos = 0; pos < data.Length; pos++)
			{
				char ch = (char)data[pos];
				if (ch < (char)32 || ch > (char)122)
				{
					if (!binary && (ch == '\r' || ch == '\n'))
					{
						single[0] = data[pos];
						WriteRecord(single);
					}
					else
					{
						int code = data[pos];
						WriteRecord(StringUtil.GetBytes("\\" + ((code >> 6) & 7) + ((code >> 3) & 7) + (code & 7)));
					}
				}
				else
				{
					if (ch == '\\' || ch == '$' || ch == '"' || ch == '{' || ch == '}' || ch == '[' || ch == ']')
					{
						WriteRecord(StringUtil.GetBytes("\\"));
					}
					single[0] = data[pos];
					WriteRecord(single);
				}
			}
		}

		/// <summary>Whether every CR is directly followed by LF and no LF stands alone.</summary>
		private static bool HasOnlyCrLf(byte[] data)
		{
			for (int pos = 0; pos < data.Length; pos++)
			{
				if (data[pos] == 13)
				{
					if (pos + 1 < data.Length && data[pos + 1] == 10) ++pos;
					else return false;
				}
				else if (data[pos] == 10)
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
