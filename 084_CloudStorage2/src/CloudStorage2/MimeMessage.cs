/*
 * Parses a MIME message from a file, a byte buffer or a stream into a root part and a list of
 * child parts, and writes those parts back out as a multipart message. Perform runs one numbered
 * operation at a time under SyncRoot. Reading (1 file, 2 buffer, 6 stream) records header data
 * plus the offsets and sizes of each part in the source instead of copying bodies, and WritePart
 * later decodes a single part on demand from whichever source lastOperation names. Writing (3
 * file, 4 buffer, 7 stream) builds each part's headers, encodes its content and reports progress
 * through ProgressStream to the optional IPartEvents callback. One shared encoder gets its Source
 * and Target set for each transform and cleared afterwards.
 */
using CloudStorage2.ShortNames;
namespace CloudStorage2
{
#pragma warning disable
	using System;
	using System.IO;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;
#pragma warning restore
	
	/// <summary>
	/// State from a read, such as lastOperation, sourceData and the part offsets, persists between
	/// calls so that WritePart can reopen the same source after the read has finished.
	/// </summary>
	internal sealed class MimeMessage : ExpectSession
	{
		/// <summary>
		/// Shared by WritePart and WritePartData; both set Source and Target before a transform and
		/// reset them to null in finally, so only one transform can use it at a time.
		/// </summary>
		private ByteEncoder encoder = null;
		
		/// <summary>
		/// Non-zero only while RunOperation is executing; a second call made during that time
		/// throws the busy error instead of interleaving.
		/// </summary>
		private int currentOperation = 0;
		/// <summary>
		/// Operation type of the last finished Perform call; WritePart and ThrowPendingErrors use
		/// it to decide where part data must be read from.
		/// </summary>
		private int lastOperation = 0;
		private String boundaryPrefix = "boundary";
		/// <summary>
		/// The value -1 means unlimited, both in the ParseStream loop and in SetMaxParts.
		/// </summary>
		private int maxParts = 100;
		private bool dontQuoteBoundary = false;
		private bool includeHeaders = false;
		private bool allowBlankLineBeforeHeaders = false;
		/// <summary>
		/// Raw header block handed to ParsePartHeaders; the read operations prefill it from the
		/// root's header text, and ParseStream replaces it for each child part.
		/// </summary>
		private byte[] headerBytes = CryptoBase.EmptyBytes;
		/// <summary>
		/// Snapshot of rootPart.body at read time: the file name bytes for a file read, or the
		/// message bytes for a buffer read.
		/// </summary>
		private byte[] sourceData = CryptoBase.EmptyBytes;
		/// <summary>
		/// Together with progressPercent, used by WriteMessage and WritePartData to divide the
		/// 0–100 progress range among parts in proportion to their sizes.
		/// </summary>
		private long totalLength = 0;
		private int progressPercent = 0;
		private bool dontFoldHeaders = false;
		private bool ignoreInvalidQPEncoding = false;
		private bool leadingCrLf = true;
		private String tempFilePath = "";
		private ObjectList parts = new ObjectList();
		private MimePart rootPart = null;
		private StreamAdapter inputStream = null;
		private StreamAdapter outputStream = null;
		private IPartEvents events = null;
		private bool requireVersionHeader = false;
		private bool autoJapaneseCharset = false;
		private bool allowMissingBoundary = false;
		private bool sanitizeFilename = false;
		private String alternateCharsetNames = "";
		
		/// <summary>
		/// The callback is kept only if it implements IPartEvents; otherwise the Raise methods do
		/// nothing.
		/// </summary>
		public MimeMessage(object dCallback, object peer)
		: base(peer)
		{
			if (dCallback is IPartEvents)
			events = (IPartEvents) dCallback;
			
			Initialize();
		}
		
		/// <summary>
		/// Puts every option back to its default and creates a fresh root part last, once the other
		/// fields are set.
		/// </summary>
		private void Initialize()
		{
			encoder = new ByteEncoder(null, new object());
			currentOperation = 0;
			lastOperation = 0;
			boundaryPrefix = "boundary";
			maxParts = 100;
			dontQuoteBoundary = false;
			includeHeaders = false;
			allowBlankLineBeforeHeaders = false;
			headerBytes = CryptoBase.EmptyBytes;
			sourceData = CryptoBase.EmptyBytes;
			totalLength = 0;
			progressPercent = 0;
			dontFoldHeaders = false;
			ignoreInvalidQPEncoding = false;
			leadingCrLf = true;
			tempFilePath = "";
			parts = new ObjectList();
			inputStream = null;
			outputStream = null;
			requireVersionHeader = false;
			autoJapaneseCharset = false;
			allowMissingBoundary = false;
			sanitizeFilename = false;
			rootPart = CreateBodyPart();
		}
		
		/// <summary>Gets or sets the flag which disables header folding during reading or writing.</summary>
		///
		public void SetDontFoldHeaders(bool bValue)
		{
			dontFoldHeaders = bValue;
		}
		
		/// <summary>Gets the flag which disables header folding during reading or writing.</summary>
		public bool GetDontFoldHeaders()
		{
			return dontFoldHeaders;
		}
		
		public bool GetAutoJapaneseCharset()
		{
			return autoJapaneseCharset;
		}
		public void SetAutoJapaneseCharset(bool bValue)
		{
			autoJapaneseCharset = bValue;
		}
		
		/// <summary>Gets or sets whether to handle messages which lack all boundary lines during MIME reading.</summary>
		public bool GetCodePage()
		{
			return allowMissingBoundary;
		}
		public void SetAllowMissingBoundary(bool bValue)
		{
			allowMissingBoundary = bValue;
		}
		
		public bool IsUseCustomAWTEventQueue()
		{
			return sanitizeFilename;
		}
		public void SetStatusFlag(bool bValue)
		{
			sanitizeFilename = bValue;
		}
		
		/// <summary>
		/// A query returns the current value as a string, a write applies the value and falls
		/// through to return an empty string, and any unknown name is passed to the base class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry e)
		{
			if (e.HasName("TempFilePath"))
			{
				if (e.IsQuery())
				{
					return GetSyncRoot();
				}
				SetTempFilePath(e.Value());
			}
			else if (e.HasName("MaxParts"))
			{
				if (e.IsQuery())
				{
					return IsMonoRuntime().ToString();
				}
				SetMaxParts(e.AsInt());
			}
			else if (e.HasName("IncludeHeaders"))
			{
				if (e.IsQuery())
				{
					return includeHeaders.ToString();
				}
				includeHeaders = e.AsBool();
			}
			else if (e.HasName("RequireVersionHeader"))
			{
				if (e.IsQuery())
				{
					return requireVersionHeader.ToString();
				}
				requireVersionHeader = e.AsBool();
			}
			else if (e.HasName("DontFoldHeaders"))
			{
				// DontFoldHeaders is preserved for backwards compatibility,
				// but due to its double-negative name, new code should use FoldHeaders.
				if (e.IsQuery())
				{
					return GetDontFoldHeaders().ToString();
				}
				SetDontFoldHeaders(e.AsBool());
			}
			else if (e.HasName("FoldHeaders"))
			{
				// FoldHeaders is the inverse view of the same dontFoldHeaders field, so a true
				// value here disables it.
				if (e.IsQuery())
				{
					return (!GetDontFoldHeaders()).ToString();
				}
				SetDontFoldHeaders(!e.AsBool());
			}
			else if (e.HasName("DontQuoteBoundary"))
			{
				if (e.IsQuery())
				{
					return GetQuoteBoundary().ToString();
				}
				SetQuoteBoundary(e.AsBool());
			}
			else if (e.HasName("AllowBlankLineBeforeHeaders"))
			{
				if (e.IsQuery())
				{
					return GetAllowBlankLineBeforeHeaders().ToString();
				}
				SetAllowBlankLineBeforeHeaders(e.AsBool());
			}
			else if (e.HasName("IgnoreInvalidQPEncoding"))
			{
				if (e.IsQuery())
				{
					return ignoreInvalidQPEncoding.ToString();
				}
				ignoreInvalidQPEncoding = e.AsBool();
			}
			else if (e.HasName("AutoJapaneseCharset"))
			{
				if (e.IsQuery())
				{
					return GetAutoJapaneseCharset().ToString();
				}
				SetAutoJapaneseCharset(e.AsBool());
			}
			else if (e.HasName("AllowMissingBoundary"))
			{
				if (e.IsQuery())
				{
					return GetCodePage().ToString();
				}
				SetAllowMissingBoundary(e.AsBool());
			}
			else if (e.HasName("SanitizeFilename"))
			{
				if (e.IsQuery())
				{
					return IsUseCustomAWTEventQueue().ToString();
				}
				SetStatusFlag(e.AsBool());
			}
			else if (e.HasName("AlternateCharsetNames"))
			{
				if (e.IsQuery())
				{
					return alternateCharsetNames;
				}
				alternateCharsetNames = e.Text();
			}
			else if (e.HasName("BodyOffset") && e.IsQuery())
			{
				// BodyOffset is the root's startOffset, the position just after the root header
				// block found by ParseStream.
				return (rootPart == null) ? "" : rootPart.startOffset.ToString();
			}
			else if (e.HasName("PartsOffset") && e.IsQuery())
			{
				// PartsOffset reports endOffset, which ParseStream sets to where the part's header
				// block begins; GetPart throws for an out-of-range index.
				MimePart p = GetPart(e.Index());
				return (p == null) ? "" : p.endOffset.ToString();
			}
			else if (e.HasName("PartsLength") && e.IsQuery())
			{
				MimePart p = GetPart(e.Index());
				// PartsLength reports readOffset, which ParseStream computes from the header
				// start, so it covers headers plus body.
				return (p == null) ? "" : p.readOffset.ToString();
			}
			else
			{
				return base.ApplyConfigProperty(e);
			}
			return ""; // Required for compiler.
		}
		
		/// <summary>
		/// Shrinks an existing list to the new limit; for example, with 5 parts and a new value of
		/// 3 the list is resized to 3, while -1 leaves the list untouched.
		/// </summary>
		public void SetMaxParts(int iNewValue)
		{
			maxParts = iNewValue;
			if (parts.Count > iNewValue && iNewValue != -1)
			parts.Resize(iNewValue);
		}
		
		public int IsMonoRuntime()
		{
			return maxParts;
		}
		
		/// <summary>
		/// Replacing the root part also drops its headers and body, which is why RunOperation saves
		/// rootPart.body beforehand and restores it afterwards.
		/// </summary>
		public void ResetParts()
		{
			// cleanup all Parts
			parts.Clear();
			
			// recreate root part
			rootPart = CreateBodyPart();
		}
		
		/// <summary>
		/// Runs operation 3, which writes the whole message to the file whose name is held in
		/// rootPart.body.
		/// </summary>
		public void GetTimeoutSeconds()
		{
			Perform(3);
		}
		
		/// <summary>
		/// Runs operation 4, which writes the message into memory and stores the result in
		/// rootPart.body.
		/// </summary>
		public void GetCharsetName()
		{
			Perform(4); // buffer
		}
		
		public void ClearAll()
		{
			Perform(5);
		}
		
		public void SetTempFilePath(string newTempFile)
		{
			// A null path is stored as an empty string.
			tempFilePath = StringUtil.OrEmpty(newTempFile);
		}
		
		/// <summary>Specifies the temporary file used during certain operations on large messages.</summary>
		///
		public string GetSyncRoot()
		{
			return tempFilePath;
		}
		
		public string IsWindowsPlatform()
		{
			// The root part's boundary; an empty value means ParseStream treats the message as
			// single-part and BuildHeaders generates a new boundary.
			return rootPart.GetBoundary();
		}
		public void SetBodyContent(string newBoundary)
		{
			rootPart.SetBoundary(newBoundary);
		}
		
		public byte[] ThrowPendingErrors()
		{
			// After a file or buffer read, decodes the root part from the source into
			// rootPart.body and returns it, with a CryptoException producing an empty array; in
			// other cases the body is returned as it stands, which after a buffer write is the
			// generated message.
			if (lastOperation == 2 || lastOperation == 1)
			{
				try
				{
					WritePart(rootPart, false);
					return rootPart.body;
				}
				catch (CryptoException)
				{
					return CryptoBase.EmptyBytes;
				}
			}
			else
			{
				return rootPart.body;
			}
		}
		public string GetBodyString()
		{
			// The read operations encode this text into headerBytes, so headers already set on the
			// root part are parsed as the root headers.
			return rootPart.GetHeaderText();
		}
		
		public bool GetQuoteBoundary()
		{
			return dontQuoteBoundary;
		}
		public void SetQuoteBoundary(bool bValue)
		{
			dontQuoteBoundary = bValue;
		}
		
		public bool GetAllowBlankLineBeforeHeaders()
		{
			return allowBlankLineBeforeHeaders;
		}
		public void SetAllowBlankLineBeforeHeaders(bool bValue)
		{
			allowBlankLineBeforeHeaders = bValue;
		}
		
		/// <summary>A collection of MIME parts after a message has been read, and for Saving.</summary>
		///
		public ObjectList GetParts()
		{
			return parts;
		}
		
		/// <summary>An individual MIME part after a message has been read, and for Saving.</summary>
		///
		public MimePart GetPart(int iPartIndex)
		{
			if (iPartIndex < 0 || iPartIndex >= parts.Count)
			{
				throw new CryptoException(202, "MIMEPart index was outside the bounds of the array.");
			}
			return (MimePart) parts[iPartIndex];
		}
		
		/// <summary>Decodes the data of a part from the last source into a temporary file or a buffer.</summary>
		///
		public void WritePart(MimePart p, bool requeryencoding)
		{
			StreamAdapter ByteIn = null;
			bool closeIn = true;
			long StartOffset = 0;
			String ffpath = "";
			LocalFile tempFile = null;
			
			try
			{
				// First, the input stream is identified.
				switch (lastOperation)
				{
					case 1: // file
						try
						{
							// Recovers the file name the same way RunOperation did for the file
							// read, using the configured charset when one is set and UTF-8
							// otherwise.
							if (CodePageState.CharsetSpec().Length > 0)
							ffpath = ByteArrayHelper.DecodeText(sourceData, CodePageState.CharsetSpec());
							else
							ffpath = ByteArrayHelper.Utf8String(sourceData);
							ByteIn = new StreamWrapper(new FileEncryptor(ffpath));
						}
						catch (IOException e)
						{
							throw new CryptoException(303, "Could not open file \"" + ByteArrayHelper.Utf8String(rootPart.body) + "\".");
						}
						break;
						
					case 2: // buffer
						ByteIn = new ByteArrayStream(sourceData);
						break;
						
					case 6: // stream
						// The caller owns the stream, so it is not closed, and its position is
						// saved here so it can be restored afterwards.
						ByteIn = inputStream;
						closeIn = false;
						try
						{
							StartOffset = inputStream.VN();
						}
						catch (IOException e)
						{
						}
						break;
				}
				
				// Second, the output stream is optionally identified.
				encoder.Source = new LengthLimitedStream(ByteIn, p.startOffset, p.size, closeIn);
				if (requeryencoding)
				{
					try
					{
						tempFile = LocalFile.S(tempFilePath);
						encoder.Target = new BufferedFileWriter(new FileWriteStream(tempFile));
					}
					catch (IOException e)
					{
						throw new CryptoException(306, "Could not create temporary file.");
					}
				}
				else
				{
					encoder.Target = new ByteArrayOutputStream();
				}
				
				// Third, do the actual transform.
				try
				{
					// Encoding index 1 decodes quoted-printable, 2 decodes base64, 5 decodes
					// uuencoded data, and anything else is copied unchanged in 64 KB blocks.
					switch (p.GetEncodingIndex())
					{
						case 1:
							encoder.DecodeQuotedPrintableStream(ignoreInvalidQPEncoding);
							break;
						case 2:
							encoder.DecodeBase64Stream();
							break;
						case 5:
							// An empty uuencoded part is skipped, leaving the output empty.
							if (p.size > 0)
							{
								encoder.X();
								encoder.DecodeUuStream();
							}
							break;
						default:
							int i;
							byte[] buf = new byte[65536];
							while ((i = encoder.Source.Read(buf)) > 0)
							{
								encoder.Target.LO(buf, 0, i);
							}
							break;
					}
				}
				catch (IOException e)
				{
					throw new CryptoException(304, "Could not write to file.");
				}
				
				// Fourth, update the output encoding.
				if (requeryencoding)
				{
					p.SetTextContent(tempFile.G());
				}
				else
				{
					p.body = ((ByteArrayOutputStream)encoder.Target).ContentBytes();
				}
			}
			finally
			{
				// The source is closed except in stream mode, where it wraps the caller's stream.
				if (encoder.Source != null && 6 != lastOperation)
				{
					try
					{
						encoder.Source.Close();
					}
					catch (IOException e)
					{
					}
				}
				if (encoder.Target != null)
				{
					try
					{
						encoder.Target.Close();
					}
					catch (IOException e)
					{
					}
				}
				
				if (6 == lastOperation)
				{
					if (inputStream != null)
					{
						// Now that the data has been copied, restore the position of the stream.
						try
						{
							inputStream.Seek(inputStream.VN()-StartOffset);
						}
						catch (IOException e)
						{
						}
					}
				}
				
				// Clearing both ends leaves the shared encoder free for the next transform.
				encoder.Source = null;
				encoder.Target = null;
			}
		}
		
		public int GetPartLength(int iPartIndex)
		{
			return GetPart(iPartIndex).GetSize();
		}
		
		internal void ParseStream(StreamAdapter byteIn, long numBytes)
		{
			// Maps all of numBytes onto the 0–100 progress range and uses SyncRoot for progress
			// locking.
			ProgressStream inAdapter = new ProgressStream(byteIn, numBytes, 0, 100, this, SyncRoot);
			// Reads up to each blank line (CRLF CRLF), so the first read returns the root header
			// block.
			MultipartBoundaryStream cop = new MultipartBoundaryStream(inAdapter, CryptoBase.DoubleCrLfBytes);
			
			// If headerBytes already holds the root's preset header text, the stream is not read
			// for headers; otherwise the block before the first blank line is read and a CRLF is
			// appended to end its last line.
			if (headerBytes.Length == 0)
			{
				BitWriter hb = new BitWriter();
				hb.WriteAll(cop.ReadAllBytes());
				hb.Add(CryptoBase.CrLfBytes);
				headerBytes = hb.GetBytes();
			}
			ParsePartHeaders(rootPart);
			
			if (requireVersionHeader)
			{
				// the main message must carry a valid MIME-Version header
				ObjectList nvcp = rootPart.EnsureHeaders();
				String cb = "";
				for (int i = 0; i < nvcp.Count; i++)
				{
					CommandLine np = (CommandLine) nvcp[i];
					if (np.IsCommand("MIME-Version"))
					{
						cb = np.GetArguments();
						
						// strip comments
						cb = RegexAlgorithmPattern.ReplaceAll(cb, "(\\([^\\)]*\\))", "").Trim();
						
						break;
					}
				}
				if (!cb.Equals("1.0"))
				{
					throw new CryptoException(281, "Unknown MIME Version.");
				}
			}
			
			// Both offsets start at the first byte after the root headers.
			rootPart.startOffset = cop.GetPosition();
			rootPart.endOffset = cop.GetPosition();
			
			if (IsWindowsPlatform().Length == 0)
			{
				// If no boundary is set, body is the rest of stream
				rootPart.size = numBytes - rootPart.startOffset;
				rootPart.readOffset = numBytes - rootPart.endOffset;
				parts.Add(rootPart);
			}
			else
			{
				// skip preamble
				cop.SetStrictBoundary(true);
				cop.ResetBoundary(ByteArrayHelper.Utf8Bytes("--" + IsWindowsPlatform()));
				cop.ReadText(CodePageState);
				
				// Ignore implicit final CrLf since it's not part of the boundary.
				rootPart.size = cop.GetPosition() - rootPart.startOffset - (IsWindowsPlatform().Length + 2);
				
				string yb = "--" + IsWindowsPlatform();
				// Marker length plus the CRLF that precedes it; "--abc" gives 7, which is removed
				// from each body size below.
				int boundaryLength = yb.Length + 2;
				while (maxParts == -1 || parts.Count < maxParts)
				{
					cop.SetStrictBoundary(false);
					// After a boundary marker, reading to the next blank line returns the rest of
					// the boundary line followed by the headers: it starts with CRLF for a normal
					// part and with "--" for the closing marker.
					cop.ResetBoundary(CryptoBase.DoubleCrLfBytes);
					
					long nPartStart = cop.GetPosition();
					byte[] yd = cop.ReadAllBytes();
					// With AllowBlankLineBeforeHeaders, an empty first read means a blank line
					// came straight after the boundary, so the next block is read and given a CRLF
					// prefix so the checks below treat it as a header block.
					if (yd.Length == 0 && GetAllowBlankLineBeforeHeaders())
					{
						yd = cop.ReadAllBytes();
						if (yd.Length != 0 && !BitWriter.HasPrefix(yd, ByteArrayHelper.Utf8Bytes("--")))
						{
							if (!BitWriter.HasPrefix(yd, CryptoBase.CrLfBytes))
							{
								BitWriter prefixed = new BitWriter(CryptoBase.CrLfBytes);
								prefixed.Add(yd);
								yd = prefixed.GetBytes();
							}
						}
					}
					
					// closing boundary
					if (BitWriter.HasPrefix(yd, ByteArrayHelper.Utf8Bytes("--")))
					{
						break;
					}
					
					MimePart part = CreateNewPart();
					// The leading CRLF belongs to the boundary line, so it is stripped, a CRLF is
					// appended, and nPartStart moves past it to point at the first header byte; a
					// block without that prefix gives the part no headers.
					if (BitWriter.HasPrefix(yd, CryptoBase.CrLfBytes))
					{
						BitWriter trimmed = new BitWriter();
						trimmed.Put(yd, 2, yd.Length - 2);
						trimmed.Add(CryptoBase.CrLfBytes);
						nPartStart += 2;
						headerBytes = trimmed.GetBytes();
					}
					else
					{
						headerBytes = CryptoBase.EmptyBytes;
					}
					ParsePartHeaders(part);
					// endOffset marks where the headers start and startOffset where the body
					// starts.
					part.endOffset = nPartStart;
					part.startOffset = cop.GetPosition();
					
					// read till boundary
					cop.SetStrictBoundary(true);
					cop.ResetBoundary(ByteArrayHelper.Latin1Bytes(yb));
					// If no further boundary exists and AllowMissingBoundary (returned by
					// GetCodePage) is set, the rest of the stream becomes the last part with no
					// marker subtracted; otherwise parsing fails.
					if (!cop.SkipToBoundary())
					{
						if (GetCodePage())
						{
							part.size = cop.GetPosition() - part.startOffset;
							part.readOffset = cop.GetPosition() - part.endOffset;
							AddPart(part);
							break;
						}
						throw new CryptoException(282, "No MIME-boundary found.");
					}
					part.size = cop.GetPosition() - part.startOffset - boundaryLength;
					part.readOffset = cop.GetPosition() - part.endOffset - boundaryLength;
					AddPart(part);
				}
			}
			if (currentOperation == 6)
			{
				// reset to previous position
				try
				{
					// In stream mode, seeks back by the number of bytes consumed so the caller's
					// stream returns to where parsing began.
					byteIn.Seek(-cop.GetTotalBytesRead());
				}
				catch (IOException e)
				{
					throw new CryptoException(e);
				}
			}
		}
		
		protected internal MimePart CreateBodyPart()
		{
			return new MimePart(false, this);
		}
		protected internal MimePart CreateNewPart()
		{
			return new MimePart(false, this);
		}
		
		// Appends the part headers and attachment headers.  Does not include Preamble.
		private string BuildHeaders(MimePart part)
		{
			// generate boundary if not there, must be done in here because
			// boundary could be changed between parts
			if (part == rootPart)
			{
				// Only the root part gets a generated boundary: boundaryPrefix followed by an
				// encoded random 31-bit value. WriteMessage depends on this happening before it
				// writes the first marker.
				if (IsWindowsPlatform().Length == 0)
				{
					SetBodyContent(boundaryPrefix + ByteArrayHelper.Latin1Text(ByteArrayHelper.EncodeAs(1, ByteArrayHelper.Int32Bytes(CryptoEngine2.NextRandom31Bit()))));
				}
			}
			
			if (part == rootPart && part.GetContentType().Equals(""))
			part.SetContentType("multipart/mixed");
			
			TextBuilder tb = new TextBuilder();
			
			// This modifies the root's own header list, so inserting MIME-Version here also keeps
			// it for later writes.
			ObjectList wb = part.EnsureHeaders();
			
			if (part == rootPart)
			{
				ObjectList nb = part.EnsureHeaders();
				if (!HttpHeaders.Contains(nb, "MIME-Version"))
				{
					nb.InsertAt(new CommandLine("MIME-Version", "1.0"), 0);
				}
			}
			
			for (int rb = 0; rb < wb.Count; rb++)
			{
				CommandLine ob = (CommandLine) wb[rb];
				String ub = ob.GetCommand() + ": ";
				
				//Append the header
				if (dontFoldHeaders == false)
				{
					// Lines are folded at width 70; with dontFoldHeaders the width is
					// int.MaxValue, which in effect never folds.
					tb.Add(CodePageState.EncodeHeaderLine(ub, ob.GetArguments(), 70));
				}
				else // new option for unfolded input support
				{
					tb.Add(CodePageState.EncodeHeaderLine(ub, ob.GetArguments(), int.MaxValue));
				}
				tb.Add("\r\n");
			}
			return tb.AsString();
		}
		/// <summary>
		/// Decodes headerBytes with the charset state, parses the headers, decodes encoded header
		/// words in each value, raises a header event for each one, and then hands them to the
		/// part. Alternate charset names use the form "from:to;from:to" without regard to case; for
		/// example, "iso-8859-1:windows-1252" on a part whose charset is ISO-8859-1 gives
		/// SetCharset("windows-1252").
		/// </summary>
		private void ParsePartHeaders(MimePart part)
		{
			string xb = CodePageState.Decode(headerBytes);
			ObjectList ub = new ObjectList();
			
			HttpHeaders.ParseHeaders(ub, xb);
			
			for (int finishedparsingheaders = 0; finishedparsingheaders < ub.Count; finishedparsingheaders++)
			{
				CommandLine ib = (CommandLine) ub[finishedparsingheaders];
				
				// decode each of the header values using internet standard encoding (vs. transfer encoding)
				ib.SetArguments(CodePageState.DecodeHeader(ib.GetArguments()));
			}
			// Headers events get -1 for the root part and the index the part will have once added
			// otherwise.
			int qRes = parts.Count;
			
			// main body part
			if (part == rootPart)
			{
				qRes = -1;
			}
			for (int nc = 0; nc < ub.Count; nc++)
			{
				CommandLine sc = (CommandLine) ub[nc];
				RaiseHeaderEvent(qRes, sc.GetCommand(), ByteArrayHelper.Utf8Bytes(sc.GetArguments()));
			}
			
			part.SplitHeaders(ub, true, part == rootPart);
			
			// Apply the alternate name configured for this charset, if any.
			string tc = part.Tc();
			// The Contains test avoids splitting the list when no entry can match; when several
			// entries match, the last one wins.
			if (alternateCharsetNames.Length > 0 && tc.Length > 0 && alternateCharsetNames.ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains(tc.ToLower(System.Globalization.CultureInfo.InvariantCulture) + ":"))
			{
				String[] uc = ByteArrayHelper.SplitAll(alternateCharsetNames, ";", true);
				for (int i = 0; i < uc.Length; i++)
				{
					if (uc[i].ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith(tc.ToLower(System.Globalization.CultureInfo.InvariantCulture) + ":", StringComparison.Ordinal))
					{
						part.SetCharset(ByteArrayHelper.SubstringStartingAt(uc[i], (tc.Length + 1)));
					}
				}
			}
		}
		
		private void WritePartAt(StreamAdapter output, int index)
		{
			WritePartData(output, GetPart(index));
		}
		
		/// <summary>
		/// Reads the part's content from its content source first, then from the file named by its
		/// text content, and otherwise from its body. The output is only written to here and
		/// closing it is left to the caller.
		/// </summary>
		private void WritePartData(StreamAdapter output, MimePart part)
		{
			try
			{
				StreamAdapter ByteIn;
				int len = part.GetSize();
				int zcmax = 0;
				
				// Determine the input type and start a new InputStreamAdapter.
				if (part.GetContentSource() != null)
				{
					ByteIn = part.GetContentSource();
				}
				else
				{
					if (!ByteArrayHelper.IsEmptyText(part.GetTextContent()))
					{
						try
						{
							// File
							ByteIn = new StreamWrapper(new FileEncryptor(part.GetTextContent()));
						}
						catch (IOException e)
						{
							throw new CryptoException(4, "Could not open file \"" + part.GetTextContent() + "\" for read.");
						}
					}
					else
					{
						// Buffer
						ByteIn = new ByteArrayStream(part.body);
					}
				}
				
				// Gives this part a share of the progress range; for parts of 300 and 700 bytes
				// (totalLength 1001) the shares are 29 and 69, so the ranges are 0–29 and 29–98.
				zcmax = (int)(((long)len * 100) / totalLength);
				
				encoder.Source = new ProgressStream(ByteIn, len, progressPercent, progressPercent+zcmax, this, SyncRoot);
				encoder.Target = output;
				progressPercent += zcmax;
				
				try
				{
					switch (part.GetEncodingIndex())
					{
						case 1:
							encoder.EncodeQuotedPrintableStream();
							break;
						case 2:
							encoder.EncodeBase64Stream();
							break;
						default:
							int i;
							byte[] buf = new byte[20000];
							while ((i = encoder.Source.Read(buf)) > 0)
							{
								encoder.Target.LO(buf, 0, i);
							}
							break;
					}
				}
				catch (IOException e)
				{
					throw new CryptoException(304, "Could not write to file.");
				}
			}
			finally
			{
				if (encoder.Source != null)
				{
					try
					{
						encoder.Source.Close();
					}
					catch (IOException e)
					{
					}
				}
				
				encoder.Source = null;
				encoder.Target = null;
			}
		}
		
		private static void WriteAll(StreamAdapter output, byte[] data)
		{
			// Any exception from the write becomes CryptoException 304.
			WriteBytes(output, data, 0, data.Length);
		}
		
		private static void WriteBytes(StreamAdapter output, byte[] data, int offset, int count)
		{
			try
			{
				output.LO(data, offset, count);
			}
			catch (Exception e)
			{
				throw new CryptoException(e, 304, "Could not write to file.");
			}
		}
		
		/// <summary>
		/// Writes optional root headers, then a CRLF and "--boundary", then for each part a CRLF,
		/// its headers, a blank line, its encoded body, a CRLF and the marker again, and finally
		/// "--\r\n", which turns the last marker into the closing one. Nothing follows the headers
		/// when there are no parts.
		/// </summary>
		private void WriteMessage(StreamAdapter stdOutStr)
		{
			// Called even when includeHeaders is false, because it generates the boundary that
			// ecmin needs.
			string d = BuildHeaders(rootPart); //headers
			
			if (includeHeaders)
			{
				WriteAll(stdOutStr, ByteArrayHelper.Latin1Bytes(d));
			}
			
			if (parts.Count > 0)
			{
				if (leadingCrLf)
				{
					WriteAll(stdOutStr, CryptoBase.CrLfBytes);
				}
				byte[] ecmin = ByteArrayHelper.Latin1Bytes("--" + IsWindowsPlatform());
				WriteAll(stdOutStr, ecmin);
				progressPercent = 0;
				// Starts at 1 so WritePartData never divides by zero when every part is empty.
				totalLength = 1;
				for (int i = 0; i < parts.Count; i++)
				{
					totalLength += GetPartLength(i);
				}
				for (int i = 0; i < parts.Count; i++)
				{
					MimePart eb = GetPart(i);
					WriteAll(stdOutStr, CryptoBase.CrLfBytes);
					WriteAll(stdOutStr, ByteArrayHelper.Latin1Bytes(BuildHeaders(eb)));
					WriteAll(stdOutStr, CryptoBase.CrLfBytes);
					WritePartAt(stdOutStr, i);
					WriteAll(stdOutStr, CryptoBase.CrLfBytes);
					WriteAll(stdOutStr, ecmin);
				}
				WriteAll(stdOutStr, ByteArrayHelper.Latin1Bytes("--\r\n"));
			}
		}
		
		public void Perform(int OperationType)
		{
			RunOperation(OperationType);
			return;
		}
		
		/// <summary>
		/// The busy check and claim happen under SyncRoot. Reads save rootPart.body, turn the root
		/// header text into headerBytes, reset the parts, put the body back and parse. The finally
		/// block closes resources except the caller's streams and always records lastOperation and
		/// clears currentOperation, even when the operation fails.
		/// </summary>
		private void RunOperation(int OperationType)
		{
			
			lock (SyncRoot)
			{
				if (currentOperation != 0)
				{
					//re-entered
					throw new CryptoException(284, "Busy performing current action.");
				}
				currentOperation = OperationType;
			}
			
			StreamAdapter ByteIn = null;
			StreamAdapter ddfile = null;
			try
			{
				switch (OperationType)
				{
					case 1: // file
						sourceData = rootPart.body;
						String fileName;
						if (CodePageState.CharsetSpec().Length > 0)
						{
							headerBytes = ByteArrayHelper.EncodeText(GetBodyString(), CodePageState.CharsetSpec());
							fileName = ByteArrayHelper.DecodeText(sourceData, CodePageState.CharsetSpec());
						}
						else
						{
							headerBytes = ByteArrayHelper.Utf8Bytes(GetBodyString());
							fileName = ByteArrayHelper.Utf8String(sourceData);
						}
						ByteIn = new StreamWrapper(new FileEncryptor(fileName));
						ResetParts();
						rootPart.body = sourceData;
						ParseStream(ByteIn, new LocalFile(fileName).Q());
						break;
					case 2: // buffer
						sourceData = rootPart.body;
						
						if (CodePageState.CharsetSpec().Length > 0)
						headerBytes = ByteArrayHelper.EncodeText(GetBodyString(), CodePageState.CharsetSpec());
						else
						headerBytes = ByteArrayHelper.Utf8Bytes(GetBodyString());
						
						ByteIn = new ByteArrayStream(rootPart.body);
						ResetParts();
						rootPart.body = sourceData;
						ParseStream(ByteIn, (long)sourceData.Length);
						break;
						
					case 6: // stream
						sourceData = rootPart.body;
						if (CodePageState.CharsetSpec().Length > 0)
						headerBytes = ByteArrayHelper.EncodeText(GetBodyString(), CodePageState.CharsetSpec());
						else
						headerBytes = ByteArrayHelper.Utf8Bytes(GetBodyString());
						
						ByteIn = inputStream; //pass the stream as is.
						ResetParts();
						rootPart.body = sourceData;
						ParseStream(ByteIn, (long)(ByteIn.VN()));
						break;
						
					case 3: //ADD file
						// The output file name is read as UTF-8 from rootPart.body.
						ddfile = new BufferedFileWriter(new FileWriteStream(ByteArrayHelper.Utf8String(rootPart.body)));
						WriteMessage(ddfile);
						break;
						
					case 4: // ADD buffer
						ddfile = new ByteArrayOutputStream();
						WriteMessage(ddfile);
						rootPart.body = ((ByteArrayOutputStream)ddfile).ContentBytes();
						break;
						
					case 7: // ADD stream
						ddfile = outputStream;
						WriteMessage(ddfile);
						break;
						
					case 5: // clear (reset)
						ResetParts();
						break;
						
				}
			}
			catch (IOException e)
			{
				// Any IOException escaping an operation becomes CryptoException 303.
				throw new CryptoException(303, "Could not open file.");
			}
			finally
			{
				if (ByteIn != null && 6 != OperationType)
				{
					try
					{
						ByteIn.Close();
					}
					catch (IOException e)
					{
					}
				}
				if (ddfile != null && 7 != OperationType)
				{
					try
					{
						ddfile.Close();
					}
					catch (IOException e)
					{
					}
				}
				ByteIn = null;
				ddfile = null;
				
				lastOperation = OperationType;
				currentOperation = 0;
			}
		}
		public void RaiseHeaderEvent(int partIndex, String name, byte[] value)
		{
			if (events != null)
			{
				events.FirePartData(partIndex, name, value);
			}
		}
		
		public void RaiseProgress(int percent)
		{
			if (events != null)
			{
				events.FirePartStarted(percent);
			}
		}
		
		public void AddPart(MimePart nvcp)
		{
			parts.Add(nvcp);
		}
	}

	/// <summary>
	/// Wraps a readable stream, counts the bytes passed through it and maps that count onto the
	/// startPercent–endPercent slice of the owner's progress.
	/// </summary>
	internal sealed class ProgressStream : StreamAdapter
	{
		private long bytesRead = 0;
		private long lastReported = 0;
		private StreamAdapter input; // input stream
		private long totalLength; // total length of input stream
		private int startPercent; // start of progress range
		private int endPercent; // end of progress range
		private long step; // timing to make progress bar display smooth
		private object lockObject; // lock object
		private MimeMessage owner;

		internal ProgressStream(StreamAdapter source, long length, int rangeStart, int rangeEnd, MimeMessage message, object syncObject)
		{
			input = source;
			totalLength = length;
			startPercent = rangeStart;
			endPercent = rangeEnd;
			owner = message;
			lockObject = syncObject;
			// Bytes per percentage point, used as the reporting threshold; for a length of 10000
			// and a range of 0–100 it is 100, and an empty range uses 1000000.
			step = rangeEnd > rangeStart ? totalLength / (rangeEnd - rangeStart) : 1000000; // avoid division by 0
		}

		private void AddProgress(int count)
		{
			bytesRead += count;
			// Reports only after more than step new bytes; for example, 2500 of 10000 bytes over
			// 0–100 reports 25. A zero length skips the report but still moves lastReported.
			if (bytesRead - lastReported > step)
			{
				lock (lockObject)
				{
					if (totalLength != 0)
						owner.RaiseProgress((startPercent + (int)((bytesRead * (endPercent - startPercent)) / totalLength)));
					lastReported = bytesRead;
				}
			}
		}

		public override int ReadByte()
		{
			int value = input.ReadByte();
			AddProgress(1);
			return value;
		}

		public override int Read(byte[] buffer)
		{
			int count = input.Read(buffer);
			AddProgress(count);
			return count;
		}

		public override int ReadRange(byte[] buffer, int offset, int length)
		{
			int count = input.ReadRange(buffer, offset, length);
			AddProgress(count);
			return count;
		}

		public override long Seek(long offset)
		{
			long result = input.Seek(offset);
			// A seek changes the counted total by its offset, so a negative seek lowers it.
			bytesRead += offset;
			return result;
		}

		public override void Close()
		{
			input.Close();
		}
	}
}
