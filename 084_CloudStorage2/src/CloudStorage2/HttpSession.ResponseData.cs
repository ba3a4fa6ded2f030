/*
 * Parses the receive side of one HTTP response as a state machine. ProcessResponseDataAsync takes
 * each line or counted block read from the connection and switches on ChunkSize as the phase: 1
 * handles the status and header lines, and 2 handles body data. Any other phase does nothing.
 * Within the body phase, bodyMode picks the framing: 1 for a counted body, then 2, 3, 4 and 5 for
 * a chunk-size line, chunk data, trailers and the CRLF after a chunk. FinishRequestAsync advances
 * that framing after each block, and SendBodyAsync sets the connection to read either a
 * CRLF-terminated line or a fixed byte count. HandleResponseEventAsync does the same storage work
 * for events that arrive already split into header, status, body and end.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class HttpSession : HttpClientBase
	{
		private async Task ProcessResponseDataAsync(byte[] Buffer, bool CloseSource)
		{
			// ByteCount, not Buffer.Length, bounds every read of Buffer below. It is bxq when fT
			// is set.
			int ByteCount = fT ? bxq : Buffer.Length;

			// When both fields equal "2.0", the data goes to responseCache and none of the phase
			// handling runs.
			if (httpVersion.Equals("2.0") && localAddress.Equals("2.0"))
			{
				await responseCache.SendHeadersAsync(Buffer, ByteCount, CloseSource);
				return;
			}

			int Phase = ChunkSize;
			switch (Phase)
			{
				case 1: // response headers
					// In phase 1 a non-empty line is a header. An empty line (ByteCount 0) ends
					// the header block and falls through to the status handling below.
					if (ByteCount > 0)
					{
						// Raw bytes plus CRLF are appended, so headersOut keeps the header block
						// as it arrived.
						headersOut.AppendBytes(Buffer, 0, ByteCount); headersOut.Write(CryptoProviderBase.crLfBytes);

						string Line = StringUtil.DecodeUtf8Range(Buffer, 0, ByteCount);
						string HeaderName = HeaderParser.GetName(Line);
						string HeaderValue = HeaderParser.GetValue(Line);
						LogDebug(Line, "ResponseHeaders");
						ProcessResponseHeader(HeaderName, HeaderValue);
						break;
					}

					try
					{
						// UserAgent holds the status line here. Since && binds tighter than ||,
						// the test is: empty, or starts with "1" but not "101". So "100" resets
						// the phase and bodyMode to 0 and stops receiving, while "101" goes on.
						if (UserAgent.Length == 0 || ParseStatusCode(UserAgent).StartsWith("1", StringComparison.Ordinal) && !ParseStatusCode(UserAgent).StartsWith("101", StringComparison.Ordinal))
						{
							// ignore "100" and "102" and "1xx"

							bodyMode = 0;
							ChunkSize = 0;

							await SetReceivingAsync(false);
							break;
						}
					}
					catch (CodecException Failure)
					{
						ReportError(Failure);
					}

					// int.Parse throws FormatException on non-numeric text, and the catch above
					// does not cover that.
					int StatusCode = int.Parse(ParseStatusCode(UserAgent).Trim());
					// When closeAfterSend is set (401 or 407 with no body being sent), the body is
					// still stored but ReceiveData is skipped.
					closeAfterSend = (StatusCode == 401 || StatusCode == 407) && !sendingBody;
					// No body follows: either a counted body with zero bytes left, or status 204,
					// 304 or 101. Reads switch back to CRLF lines and the body phase is skipped.
					if ((bodyMode == 1 && bytesSent == 0) || StatusCode == 204 || StatusCode == 304 || StatusCode == 101)
					{
						if (bodyMode == 1 && bytesSent == 0 && isChunked)
						{
							FireStartTransfer(1);
						}

						//move to header parsing phase
						ChunkSize = 3;
						await SendBodyAsync(true, 0);
						break;
					}

					ChunkSize = 2; //body parsing

					// A body goes to disk (2) only when HasOutput is true and the status is 200,
					// 201 or 206 or hostName2 is non-empty; otherwise it goes to memory (1). For
					// example, a 404 with an empty hostName2 is kept in memory.
					if (redirectLocation.Length == 0)
					{
						bool CanHaveBody = base.HasOutput();
						if (StatusCode != 200 && StatusCode != 201 && StatusCode != 206 && hostName2.Length == 0)
						{
							CanHaveBody = false;
						}

						if (CanHaveBody)
						{
							BufferOffset = 2; // disk

							if (base.localFile.Length != 0)
							{
								try
								{
									// A failure here is recorded and reported, but setup goes on
									// and FireStartTransfer still runs.
									FindProxyHost(GetCachedLength());
								}
								catch (CodecException PostFailure)
								{
									SetError(PostFailure);
									ReportError(PostFailure);
								}
							}
						}
						else
						{
							BufferOffset = 1; // memory
						}

						FireStartTransfer(1);
					}

					// In chunked mode (2) the reader stays in line mode to get the size line.
					// Otherwise it reads counted blocks of at most Bu() bytes, or fewer when a
					// counted body has less left.
					if (bodyMode != 2)
					{
						if (bodyMode == 1 && bytesSent < Bu())
						{
							await SendBodyAsync(false, bytesSent);
						}
						else
						{
							await SendBodyAsync(false, Bu());
						}
					}

					break;
				case 2: //body parsing
					// This branch parses a chunk-size line, and only when CloseSource is set. For
					// example, "1a;ext" is cut to "1a", giving 26 and a counted read of 26 bytes.
					// "0" moves to trailer mode 4.
					if (bodyMode == 2 & CloseSource)
					{
						if (ByteCount > 0)
						{
							try
							{
								string ChunkSizeText = StringUtil.DecodeUtf8Range(Buffer, 0, ByteCount).Trim();
								if (!(logLevel < 3))
								{
									LogDebug(ChunkSizeText, "ResponseBody");
								}

								int SemicolonIndex = ChunkSizeText.IndexOf(";", StringComparison.Ordinal);
								if (SemicolonIndex > 0)
								{
									ChunkSizeText = StringUtil.Slice(ChunkSizeText, 0, SemicolonIndex);
								}

								bytesSent = ParseNumber(ChunkSizeText, 16);
								if (bytesSent == 0)
								{
									bodyMode = 4; // terminal chunk
								}
								else
								{
									bodyMode = 3; // chunk data
									await SendBodyAsync(false, bytesSent);
								}
							}
							catch (CodecException ChunkError)
							{
								try
								{
									// Disconnect errors are swallowed so that the parse error is
									// the one recorded.
									await ConnectOrDisconnectAsync(false, false);
								}
								catch (CodecException)
								{
								}

								SetError(ChunkError);
							}
						}
						else
						{
							// An empty size line is raised and recorded as protocol error 164.
							CodecException ProtocolError = new CodecException(164, "Illegal or missing hexadecimal sequence in chunked-encoding.");
							FireError(ProtocolError.GetCode(), ProtocolError.GetText());
							SetError(ProtocolError);
						}
					}
					else if (bodyMode == 4)
					{
						//last chunk received, grab terminal headers
						if (ByteCount > 0)
						{
							// Trailer lines go into headersOut, but are added as headers only when
							// no redirect is pending. An empty line ends the trailers.
							headersOut.AppendBytes(Buffer, 0, ByteCount); headersOut.Write(CryptoProviderBase.crLfBytes);

							string TrailerLine = StringUtil.DecodeUtf8Range(Buffer, 0, ByteCount);
							string TrailerName = HeaderParser.GetName(TrailerLine);
							string TrailerValue = HeaderParser.GetValue(TrailerLine);

							LogDebug("Header: " + TrailerLine, "ResponseHeaders");
							if (redirectLocation.Length == 0)
							{
								AddHeader(TrailerName, TrailerValue);
							}
						}
						else
						{
							ChunkSize = 3; //go back into header scanning mode
						}
					}
					else if (bodyMode == 5)
					{
						// grab the CRLF after the chunk data
						bytesSent -= Math.Min(ByteCount, bytesSent);
						if (ByteCount == 1)
						{
							// One byte at a time fills slot 1 minus the bytes left. The first byte
							// (2 left, then 1) goes to slot 0, and the second (1 left, then 0) to
							// slot 1.
							crlfBuffer[1 - (int) bytesSent] = Buffer[0];
						}

						if (ByteCount > 1)
						{
							crlfBuffer[0] = Buffer[0];
							crlfBuffer[1] = Buffer[1];
						}

						await FinishRequestAsync();
					}
					else
					{
						//Normal. body, or chunk, not special case.

						if (redirectLocation.Length == 0)
						{
							int length = ByteCount;

							// In counted and chunk-data modes the block is capped to what is left,
							// so bytes past a chunk are not taken as data. ChunkWritten keeps this
							// wire count before decompression replaces Buffer.
							if (bodyMode == 3 || bodyMode == 1)
							{
								length = (int) Math.Min(length, bytesSent);
								bytesSent -= length;
							}

							int ChunkWritten = length;

							if (decompressor.GetEncoding() != null) //Decompress
							{
								// When DecodeInput returns false, the block is neither counted nor
								// stored, and only the state step in FinishRequestAsync runs.
								if (!decompressor.DecodeInput(Buffer, 0, ByteCount))
								{
									await FinishRequestAsync();
									break;
								}

								Buffer = decompressor.GetOutput();
								ByteCount = decompressor.GetOutputLength();

								if (!fT && !(Buffer.Length == ByteCount))
								{
									Buffer = decompressor.ReadOutput();
								}
							}

							// bytesReceived2 counts wire bytes; bytesReceived counts Buffer.Length
							// after any decompression.
							bytesReceived2 += ChunkWritten;
							bytesReceived += Buffer.Length;

							if (!(logLevel < 3))
							{
								LogDebug(StringUtil.LogText(Buffer, ByteCount), "ResponseBody");
							}

							if (BufferOffset == 1) // memory
							{
								length = ByteCount;
								// A positive contentOffset caps the memory body at that size. With
								// 100, 90 already held and a 30-byte block, only 10 are appended.
								// Once the cap is reached the length is zero or less and nothing
								// is added.
								if (contentOffset > 0L)
								{
									length = Math.Min(length, (int) (contentOffset - bodyOut.Size()));
								}

								if (length > 0)
								{
									bodyOut.AppendBytes(Buffer, 0, length);
								}

								if (fT)
								{
									activeRequests = ByteCount;
								}

								if (!closeAfterSend && ByteCount > 0)
								{
									ReceiveData(1, bytesReceived2, Buffer);
								}
							}
							else if (BufferOffset == 2) // disk
							{
								try
								{
									// The data goes to the file, so ReceiveData gets empty bytes.
									// If the write fails, BufferOffset 0 keeps later blocks from
									// being stored anywhere.
									await WriteOutputAsync(Buffer, 0, ByteCount, CryptoProviderBase.emptyBytes);
									if (!closeAfterSend && ByteCount > 0)
									{
										ReceiveData(1, bytesReceived2, CryptoProviderBase.emptyBytes);
									}
								}
								catch (CodecException BodyError)
								{
									BufferOffset = 0;
									SetError(BodyError);
									ReportError(BodyError);
								}
							}
						}
						else
						{
							// decrement byte count
							if (bodyMode == 3 || bodyMode == 1)
							{
								bytesSent -= Math.Min(ByteCount, bytesSent);
							}

							bytesReceived2 += ByteCount;
							bytesReceived += ByteCount;

							if (!(logLevel < 3))
							{
								LogDebug(StringUtil.LogText(Buffer, ByteCount), "ResponseBody");
							}
						}

						// Every body block ends here so the next read is sized for the current
						// framing.
						await FinishRequestAsync();
					}

					break;
				default:
					break;
			}
		}

		private async Task HandleResponseEventAsync(int Step, object Input)
		{
			if (Step == 0) // header
			{
				string HeaderName = (string) ((ObjectList2) Input)[0];
				string HeaderValue = (string) ((ObjectList2) Input)[1];
				// The header is rebuilt as "name:value" with no space before being logged and
				// stored.
				byte[] HeaderBytes = StringUtil.BytesOf(HeaderName + ":" + HeaderValue);
				headersOut.AddBytes(HeaderBytes); headersOut.Write(CryptoProviderBase.crLfBytes);
				if (!(logLevel < 3))
				{
					LogDebug(StringUtil.Utf8Text(HeaderBytes), "ResponseHeaders");
				}

				ProcessResponseHeader(HeaderName, HeaderValue);
			}
			else if (Step == 1) // status
			{
				LogDetail("Response: " + UserAgent, "Info");
				// Unlike phase 1, no 1xx check is made here. For disk output only 200 and 206
				// qualify.
				int StatusCode = int.Parse(ParseStatusCode(UserAgent).Trim());
				closeAfterSend = (StatusCode == 401 || StatusCode == 407) && !sendingBody;
				if ((bodyMode == 1 && bytesSent == 0) || StatusCode == 204 || StatusCode == 304 || StatusCode == 101)
				{
					if (bodyMode == 1 && bytesSent == 0 && isChunked)
					{
						FireStartTransfer(1);
					}

					ChunkSize = 3;
				}

				if (redirectLocation.Length == 0)
				{
					bool HasBody = base.HasOutput();
					if (StatusCode != 200 && StatusCode != 206 && hostName2.Length == 0)
					{
						HasBody = false;
					}

					if (HasBody)
					{
						BufferOffset = 2; // disk
						if (base.localFile.Length != 0)
						{
							try
							{
								FindProxyHost(GetCachedLength());
							}
							catch (CodecException HeaderError)
							{
								SetError(HeaderError);
								ReportError(HeaderError);
							}
						}
					}
					else
					{
						BufferOffset = 1; // memory
					}

					FireStartTransfer(1);
				}
			}
			else if (Step == 2) // body data
			{
				byte[] BodyBytes = (byte[]) Input;
				if (redirectLocation.Length == 0)
				{
					int BodyLength = BodyBytes.Length;
					int BodyCount = BodyBytes.Length;
					if (decompressor.GetEncoding() != null) //Decompress
					{
						decompressor.DecodeInput(BodyBytes, 0, BodyBytes.Length);
						BodyBytes = decompressor.GetOutput();
						BodyCount = decompressor.GetOutputLength();
						if (!fT && !(BodyBytes.Length == BodyCount))
						{
							BodyBytes = decompressor.ReadOutput();
						}
					}

					if (!(logLevel < 3))
					{
						LogDebug(StringUtil.LogText(BodyBytes, BodyCount), "ResponseBody");
					}

					bytesReceived2 += BodyLength;
					// When decoding produced output, the decoded count is used; otherwise the raw
					// length is.
					bytesReceived += (decompressor.GetEncoding() != null && BodyCount > 0) ? BodyCount : BodyLength;

					if (BufferOffset == 1) // memory
					{
						int WriteLength = BodyCount;
						if (contentOffset > 0L)
						{
							WriteLength = Math.Min(WriteLength, (int) (contentOffset - bodyOut.Size()));
						}

						if (WriteLength > 0)
						{
							bodyOut.AppendBytes(BodyBytes, 0, WriteLength);
						}

						if (fT)
						{
							activeRequests = BodyCount;
						}

						if (!closeAfterSend && BodyCount > 0)
						{
							ReceiveData(1, bytesReceived2, BodyBytes);
						}
					}
					else if (BufferOffset == 2) // disk
					{
						try
						{
							await WriteOutputAsync(BodyBytes, 0, BodyCount, CryptoProviderBase.emptyBytes);

							if (!closeAfterSend && BodyCount > 0)
							{
								ReceiveData(1, bytesReceived2, CryptoProviderBase.emptyBytes);
							}
						}
						catch (CodecException BodyWriteError)
						{
							BufferOffset = 0;
							SetError(BodyWriteError);
							ReportError(BodyWriteError);
						}
					}
				}
				else
				{
					bytesReceived2 += BodyBytes.Length;
					bytesReceived += BodyBytes.Length;
				}
			}
			else if (Step == 3) // end of response
			{
				// Phase 4 marks the response as done before the end-of-transfer event fires.
				ChunkSize = 4;
				LogDetail("Response Received", "Info");
				LogInfo("Response:" + UserAgent + ", " + GetOutputBytes().Length.ToString() + " Bytes Transferred");
				FireEndTransfer(1);
			}
		}

		/// <summary>
		/// Called after each body block. It decides the next read from bodyMode and bytesSent; when
		/// more than Bu() bytes are left, the pending count is left unchanged.
		/// </summary>
		private async Task FinishRequestAsync()
		{
			switch (bodyMode)
			{
				case 3: // chunk data
					if (bytesSent == 0)
					{
						// chunk data done, read the trailing CRLF
						bodyMode = 5;
						// A finished chunk is followed by exactly two bytes (CRLF), collected into
						// a fresh crlfBuffer.
						bytesSent = 2;
						crlfBuffer = new byte[2];
						await SendBodyAsync(false, 2);
					}
					else if (bytesSent < Bu())
					{
						await SendBodyAsync(false, bytesSent);
					}

					break;
				case 1:
					if (bytesSent == 0)
					{
						// A counted body with nothing left returns to line reads under phase 3.
						ChunkSize = 3;
						await SendBodyAsync(true, 0);
					}
					else if (bytesSent < Bu())
					{
						await SendBodyAsync(false, bytesSent);
					}

					break;
				case 5: // CRLF after chunk data
					if (bytesSent == 0)
					{
						// A bad CRLF raises error 164, but the reader still returns to mode 2 to
						// read the next size line.
						if (!ByteBuffer3.SameBytes(crlfBuffer, CryptoProviderBase.crLfBytes))
						{
							CodecException ChunkError = new CodecException(164, "Malformed encoding found in chunked-encoding.");
							FireError(ChunkError.GetCode(), ChunkError.GetText());
							SetError(ChunkError);
						}

						bodyMode = 2;
						await SendBodyAsync(true, 0);
					}
					else if (bytesSent < Bu())
					{
						await SendBodyAsync(false, bytesSent);
					}

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The current value from IsReceiving() is saved first and restored once the read mode and pending
		/// byte count have been changed.
		/// </summary>
		private async Task SendBodyAsync(bool UseTls, long ReadLimit)
		{
			// Receiving is paused while the mode changes, then set back to its earlier state. When
			// UseTls is true, reads are CRLF lines; when false, they have no terminator and are
			// limited to ReadLimit bytes, cast to int.
			bool IsReusable = IsReceiving();
			await SetReceivingAsync(false);

			SetLineMode(UseTls);
			SetLineTerminator(UseTls ? CryptoProviderBase.crLfBytes : CryptoProviderBase.emptyBytes);

			((SocketConnection) tcpConnection).SetPendingCount((int) ReadLimit);

			await SetReceivingAsync(IsReusable);
		}

		/// <summary>
		/// Builds the compressed upload body from uploadSource, or from a FileChunkReader over
		/// uploadFile, which this method then owns.
		/// </summary>
		private async Task<ContentStream> GetPostData()
		{
			// The compressed post data is built only once; later calls reuse the result from
			// decompressor.GetResultStream().
			if (decompressor.GetResultStream() == null)
			{
				try
				{
					// Prepare to copy from an input stream
					ContentStream Stream = base.uploadSource;
					bool OwnsStream = closeStreamAfterTransfer;
					if (Stream == null && !StringUtil.IsEmpty(uploadFile))
					{
						// no stream supplied, use our internal source stream with the compressor.
						Stream = new FileChunkReader(uploadFile);
						OwnsStream = true;
					}

					try
					{
						await decompressor.CompressAsync(bodyBytes, Stream, allowAutoRedirect);
					}
					finally
					{
						// The stream is closed only when it is owned and allowAutoRedirect is
						// false; the same flag is passed to CompressAsync.
						if (OwnsStream && !allowAutoRedirect)
						{
							try
							{
								Stream.CloseContent();
							}
							catch (Exception)
							{
							}
						}
					}
				}
				catch (Exception CompressError)
				{
					// Any failure raises error 305 and returns null.
					FireError(305, "Faield to compress the post data: " + CodecException.FormatMessage(CompressError));
					return null;
				}
			}

			return decompressor.GetResultStream();
		}
	}
}
