/*
 * Parses JSON input through a JsonResponseReader and also builds JSON output one token at a time,
 * into a StringBuilder, a file or a stream. Most accessors and the named settings in
 * ApplyConfigProperty pass through to the reader, while the writer flags live here. Every write
 * call becomes a token code for WriteToken, which checks it against the innermost scope's state in
 * a ScopeStack, adds commas and spacing, sends the text through WriteOutput and moves the state
 * on. Output opens on the first token and is flushed once the top-level value is complete, and
 * after that any write throws until Reset.
 */
using CloudStorage2.ShortNames;
using System;
using System.Text;
using System.Globalization;

namespace CloudStorage2
{
	internal sealed partial class JsonStreamWriter : ExpectSession, IStatusEvents
	{
		/// <summary>
		/// This is the parser that ProcessInput feeds and that the path, node and option accessors
		/// query.
		/// </summary>
		private JsonResponseReader reader;

		private bool parsed;

		/// <summary>
		/// This is null when the constructor's first argument is not an IHeaderWriter, and then
		/// every Notify method and FireError does nothing.
		/// </summary>
		private IHeaderWriter eventSink;

		/// <summary>
		/// ProcessInput parses this text when neither an input file nor an input stream is set.
		/// </summary>
		private string inputData = "";

		/// <summary>
		/// It collects written JSON only while no output stream is open, and BeginOutput empties it
		/// at the start of each document.
		/// </summary>
		private StringBuilder outputData = new StringBuilder();

		private string inputFile = "";

		private string outputFile = "";

		/// <summary>
		/// These flags say whether the stream in use is closed after processing. Files opened here
		/// are always closed, while caller streams follow the AfterProcess flags.
		/// </summary>
		private bool closeInput = false;

		private bool closeOutput = false;

		private StreamAdapter inputStream = null;

		private StreamAdapter outputStream = null;

		private bool closeInputStreamAfterProcess = true;

		private bool closeOutputStreamAfterProcess = true;

		private bool prettyPrint = false;

		private string schema = "";

		private bool firstWrite = true;

		private bool escape8BitAscii = true;

		private bool escapeForwardSlashes = true;

		/// <summary>
		/// Its state drives WriteToken: 0 means nothing is written yet, 1 an object waiting for a
		/// property or its end, 2 a property name waiting for its value, 3 inside an array, and 4
		/// the top-level value is complete.
		/// </summary>
		private ScopeStack scopes = new ScopeStack();

		/// <summary>
		/// The second argument goes to the base class. Reset runs only after the reader exists
		/// because it calls ResetParser, and any CryptoException it throws is swallowed.
		/// </summary>
		public JsonStreamWriter(object g, object j) : base(j)
		{
			if (g is IHeaderWriter)
			{
				this.eventSink = (IHeaderWriter)g;
			}
			this.reader = new JsonResponseReader(this, this.SyncRoot);
			this.CodePageState.UseCharsetSpec("UTF-8");
			try
			{
				this.Reset();
			}
			catch (CryptoException)
			{
			}
		}

		public bool UpdateDeadline()
		{
			return this.reader.GetBuildDom();
		}

		public void SetDomBuilt(bool g)
		{
			this.reader.J(g);
		}

		/// <summary>
		/// This sets the text that ProcessInput parses when no input file or stream is set.
		/// </summary>
		public void SetThreadCulture(string g)
		{
			this.inputData = g;
		}

		/// <summary>
		/// Returns the JSON written so far, which stays empty while output goes to a stream.
		/// </summary>
		public string GetThreadCulture()
		{
			return this.outputData.ToString();
		}

		public ObjectList IsUseMasterThread()
		{
			return this.reader.CopyCurrentChildren();
		}

		public int GetCharIndex()
		{
			return this.reader.GetCurrentChildCount();
		}

		public string IsMonoRuntime()
		{
			return this.reader.GetCurrentName();
		}

		public XmlNode IsMacOSX()
		{
			return this.reader.currentNode;
		}

		public int GetMarkupDepth()
		{
			return this.reader.GetCurrentValue();
		}

		public string GetElementName()
		{
			return this.reader.GetParentName();
		}

		public string GetSyncRoot()
		{
			return this.reader.BuildCurrentPath();
		}

		public void GetStringLength(string g)
		{
			this.reader.SelectPath(g);
		}

		public string GetXPath()
		{
			return this.reader.GetCurrentJson();
		}

		public string GetContextInfo()
		{
			return this.reader.GetCurrentText();
		}

		public int GetStringOptions()
		{
			return this.reader.GetStringOptions();
		}

		public bool IsComplexElement()
		{
			return this.reader.GetShowXText();
		}

		public void SetStringOptions(int g)
		{
			this.reader.SetStringOptions(g);
		}

		public void SetShowXText(bool g)
		{
			this.reader.SetShowXText(g);
		}

		/// <summary>
		/// Clears the input, the output text, the parser and the writer scopes, while options such
		/// as PrettyPrint and the stream fields keep their values.
		/// </summary>
		public void Reset()
		{
			this.schema = "";
			this.inputData = "";
			this.outputData = new StringBuilder();
			this.inputFile = "";
			this.outputFile = "";
			this.parsed = false;
			this.firstWrite = true;
			this.closeInput = false;
			this.closeOutput = false;
			this.reader.ResetParser();
			this.scopes.Reset();
		}

		/// <summary>
		/// An input file takes priority over an input stream, and both take priority over
		/// inputData. A file is opened here and always closed, but a caller's stream is closed only
		/// when CloseInputStreamAfterProcess is true, and the field is cleared once it is closed.
		/// </summary>
		public void ProcessInput()
		{
			// A non-zero InputFormat cannot be combined with BuildDOM, so this fails with code 202
			// before any input is read.
			if (this.reader.GetInputFormat() != 0 && this.UpdateDeadline())
			{
				throw new CryptoException(202, "When InputFormat is not SINGLE(0), BuildDOM should be set to false.");
			}
			if (this.inputStream != null || ((CryptoBase)this).GetStringLength(this.inputFile) > 0)
			{
				try
				{
					this.reader.ResetParser();
					if (((CryptoBase)this).GetStringLength(this.inputFile) > 0)
					{
						this.inputStream = new FileEncryptor(this.inputFile);
						this.closeInput = true;
					}
					else
					{
						this.closeInput = this.closeInputStreamAfterProcess;
					}
					System.IO.TextReader textReader = ThreadWaiter.ReaderFor(this.inputStream, this.CodePageState.ReadCharset());
					// Text reaches the parser in blocks of up to 131072 characters and is decoded
					// with the read charset.
					char[] array = new char[131072];
					int num;
					while ((num = textReader.Read(array, 0, array.Length)) > 0)
					{
						this.reader.AppendInput(array, 0, num);
					}
				}
				catch (System.IO.IOException ex)
				{
					throw new CryptoException(305, "Can't read file \"" + this.inputFile + "\": " + CryptoException.ExceptionMessage(ex));
				}
				finally
				{
					// IOExceptions while closing are ignored, so a read error that is already
					// being thrown still comes through.
					if (this.closeInput && this.inputStream != null)
					{
						try
						{
							this.inputStream.VF();
						}
						catch (System.IO.IOException)
						{
						}
						this.inputStream = null;
					}
				}
			}
			else
			{
				this.reader.ParseDocument(this.inputData);
			}
			// When a schema path is set and found in the parsed document, its text is raised as a
			// CryptoException with code 0.
			if (this.schema.Length > 0 && this.reader.PathExists(this.schema))
			{
				this.reader.SelectPath(this.schema);
				throw new CryptoException(0, this.reader.GetCurrentText());
			}
		}

		/// <summary>
		/// Each structural call passes its token code to WriteToken, which does all the checking
		/// and formatting.
		/// </summary>
		public void WriteStartObject()
		{
			this.WriteToken("{", 0);
		}

		public void WriteEndObject()
		{
			this.WriteToken("}", 1);
		}

		public void WriteStartArray()
		{
			this.WriteToken("[", 2);
		}

		public void WriteEndArray()
		{
			this.WriteToken("]", 3);
		}

		public void WriteProperty(string g)
		{
			this.WriteToken(g, 4);
		}

		/// <summary>
		/// Type codes 0, 1 and 6 are written raw (token 9); 2 is a quoted string; 3 goes through
		/// JsonResponseReader.NormalizeNumber; 4 must be true or false after lowercasing and trimming; 5 writes null. Unknown codes
		/// are written raw.
		/// </summary>
		public void WriteTypedValue(string g, int j)
		{
			int num = 9;
			switch (j)
			{
			case 0:
				num = 9;
				break;
			case 1:
				num = 9;
				break;
			case 2:
				num = 5;
				break;
			case 3:
				num = 6;
				break;
			case 4:
				num = 7;
				// Only bool text is lowercased and trimmed, so " TRUE " is accepted and any other
				// spelling fails in WriteToken with code 10232.
				g = g.ToLower(CultureInfo.InvariantCulture).Trim();
				break;
			case 5:
				num = 8;
				break;
			case 6:
				num = 9;
				break;
			}
			this.WriteToken(g, num);
		}

		/// <summary>
		/// Writes the property name, then the value according to WriteTypedValue's type code.
		/// </summary>
		public void WritePropertyWithValue(string g, string j, int m)
		{
			this.WriteProperty(g);
			this.WriteTypedValue(j, m);
		}

		/// <summary>
		/// Type 6 maps to token 9, so g is written exactly as it is, with no quotes or escaping.
		/// </summary>
		public void WriteStringValue(string g)
		{
			this.WriteTypedValue(g, 6);
		}

		// The short names the provider clients use for the writer members above.
		public void cj() { this.WriteStartObject(); }
		public void BeginObject() { this.WriteStartObject(); }
		public void cE() { this.WriteEndObject(); }
		public void EndObject() { this.WriteEndObject(); }
		public void co() { this.WriteStartArray(); }
		public void cL() { this.WriteEndArray(); }
		public void J(string g) { this.WriteProperty(g); }
		public void BeginProperty(string g) { this.WriteProperty(g); }
		public void S(string g, string j, int m) { this.WritePropertyWithValue(g, j, m); }
		public string E() { return this.GetThreadCulture(); }
		public string ToJson() { return this.GetThreadCulture(); }

		public bool CheckSchema(string g)
		{
			return this.reader.PathExists(g);
		}

		public bool CheckXPathMatch(string g)
		{
			return this.reader.TrySelectPath(g);
		}

		/// <summary>
		/// For each known name, a query returns the current value as text (Convert.ToString gives
		/// "True" or "False" for bools), and anything else sets the value and returns "".
		/// ReturnRawString is stored inverted as ProcessStrings, and unknown names go to the base
		/// class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry a)
		{
			if (a.HasName("CacheContent"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetCacheContent()) ?? "";
				}
				this.reader.SetCacheContent(a.AsBool());
			}
			else if (a.HasName("ReturnRawString"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(!this.reader.GetProcessStrings()) ?? "";
				}
				this.reader.SetProcessStrings(!a.AsBool());
			}
			else if (a.HasName("IgnoreExtraChars"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetIgnoreExtraChars()) ?? "";
				}
				this.reader.SetIgnoreExtraChars(a.AsBool());
			}
			else if (a.HasName("FireEventsOnBrackets"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetFireEventsOnBrackets()) ?? "";
				}
				this.reader.SetFireEventsOnBrackets(a.AsBool());
			}
			else if (a.HasName("XPathZeroBased"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetXPathZeroBased()) ?? "";
				}
				this.reader.SetXPathZeroBased(a.AsBool());
			}
			else if (a.HasName("TrackNameStackIndexes"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetTrackNameStackIndexes()) ?? "";
				}
				this.reader.SetTrackNameStackIndexes(a.AsBool());
			}
			else if (a.HasName("FireEndElementBeforeStackUpdate"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetFireEndElementBeforeStackUpdate()) ?? "";
				}
				this.reader.SetFireEndElementBeforeStackUpdate(a.AsBool());
			}
			else if (a.HasName("StringProcessingOptions"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.GetStringOptions()) ?? "";
				}
				this.SetStringOptions(a.AsInt());
			}
			else if (a.HasName("XpathNotation"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetXPathNotation()) ?? "";
				}
				this.reader.SetXPathNotation(a.AsInt());
			}
			else if (a.HasName("CloseInputStreamAfterProcess"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.closeInputStreamAfterProcess) ?? "";
				}
				this.closeInputStreamAfterProcess = a.AsBool();
			}
			else if (a.HasName("CloseOutputStreamAfterProcess"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.closeOutputStreamAfterProcess) ?? "";
				}
				this.closeOutputStreamAfterProcess = a.AsBool();
			}
			else if (a.HasName("Escape8BitASCII"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.escape8BitAscii) ?? "";
				}
				this.escape8BitAscii = a.AsBool();
			}
			else if (a.HasName("ShowXTextForComplexElement"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetShowXText()) ?? "";
				}
				this.reader.SetShowXText(a.AsBool());
			}
			else if (a.HasName("RecordStartDelimiter"))
			{
				if (a.IsQuery())
				{
					return this.reader.GetRecordStartDelimiter();
				}
				this.reader.SetRecordStartDelimiter(a.Text());
			}
			else if (a.HasName("RecordEndDelimiter"))
			{
				if (a.IsQuery())
				{
					return this.reader.GetRecordEndDelimiter();
				}
				this.reader.SetRecordEndDelimiter(a.Text());
			}
			else if (a.HasName("InputFormat"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.reader.GetInputFormat()) ?? "";
				}
				this.reader.SetInputFormat(a.AsInt());
			}
			else if (a.HasName("PrettyPrint"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.prettyPrint) ?? "";
				}
				this.prettyPrint = a.AsBool();
			}
			else if (a.HasName("EscapeForwardSlashes"))
			{
				if (a.IsQuery())
				{
					return Convert.ToString(this.escapeForwardSlashes) ?? "";
				}
				this.escapeForwardSlashes = a.AsBool();
			}
			else
			{
				// ElementXPath is only answered as a query, and setting it falls through to the
				// base class.
				if (a.HasName("ElementXPath") && a.IsQuery())
				{
					return this.reader.dE();
				}
				if (a.HasName("FireEventsForXML"))
				{
					if (a.IsQuery())
					{
						return Convert.ToString(this.reader.GetFireEventsForXml()) ?? "";
					}
					// Setting FireEventsForXML also sets FireEventsOnBrackets to the same value,
					// but a query reports only the XML flag.
					this.reader.SetFireEventsOnBrackets(a.AsBool());
					this.reader.SetFireEventsForXml(a.AsBool());
				}
				else
				{
					return base.ApplyConfigProperty(a);
				}
			}
			return "";
		}

		/// <summary>
		/// The reader is disposed before the base class.
		/// </summary>
		public override void DisposeCore(bool g)
		{
			if (this.reader != null)
			{
				this.reader.Dispose();
			}
			base.DisposeCore(g);
		}

		/// <summary>
		/// Errors go to the sink's RaiseError, and without a sink they are dropped.
		/// </summary>
		public override void FireError(int g, string j)
		{
			if (this.eventSink != null)
			{
				this.eventSink.RaiseError(g, j);
			}
		}

		public void NotifyNodeStart(string g)
		{
			if (this.eventSink != null)
			{
				this.eventSink.FireHeader(g);
			}
		}

		public void NotifyNodeEnd(string g)
		{
			if (this.eventSink != null)
			{
				this.eventSink.FireStem(g);
			}
		}

		public void NotifyText(string g)
		{
			if (this.eventSink != null)
			{
				this.eventSink.FirePart(g);
			}
		}

		public void NotifyComment(string g)
		{
			if (this.eventSink != null)
			{
				this.eventSink.FireComplete(g);
			}
		}

		/// <summary>
		/// WriteOutput calls this with every piece of written JSON, including commas and
		/// pretty-print whitespace.
		/// </summary>
		public void NotifyData(string g)
		{
			if (this.eventSink != null)
			{
				this.eventSink.FireExtra(g);
			}
		}

		public void NotifyStart()
		{
			if (this.eventSink != null)
			{
				this.eventSink.FireBegin();
			}
		}

		public void NotifyEnd()
		{
			if (this.eventSink != null)
			{
				this.eventSink.FireEnd();
			}
		}

		/// <summary>
		/// Token codes are 0 {, 1 }, 2 [, 3 ], 4 property name, 5 quoted string, 6 number, 7 bool,
		/// 8 null and 9 raw text, with 5 to 9 counting as values. A comma comes first when a
		/// property follows an earlier item in an object, or when a value, object or array follows
		/// an earlier item in an array.
		/// </summary>
		private void WriteToken(string g, int j)
		{
			bool flag = j >= 5 && j <= 9;
			int num = this.scopes.GetState();
			this.ValidateAction(num, j);
			// The first token of a document opens the output.
			if (num == 0)
			{
				this.BeginOutput();
			}
			bool flag2 = (num == 1 && j == 4 && this.scopes.GetItemCount() > 0) || (num == 3 && (flag || j == 0 || j == 2) && this.scopes.GetItemCount() > 0);
			if (flag2)
			{
				this.WriteOutput(",");
			}
			// An opening { or [ counts as one item of the enclosing scope before its own scope is
			// pushed, and later comma checks read that count.
			switch (j)
			{
			case 0:
				if (this.scopes.HasScope())
				{
					this.scopes.IncrementCount();
				}
				this.scopes.Push(0);
				this.scopes.SetState(1);
				break;
			case 1:
				this.scopes.Pop();
				break;
			case 2:
				if (this.scopes.HasScope())
				{
					this.scopes.IncrementCount();
				}
				this.scopes.Push(1);
				break;
			case 3:
				this.scopes.Pop();
				break;
			case 4:
				// Names and string values are escaped with the two escape flags, and a null string
				// value is written as "".
				g = "\"" + JsonResponseReader.EscapeJson(g, this.escape8BitAscii, this.escapeForwardSlashes) + "\":";
				break;
			case 5:
				if (g == null)
				{
					g = "";
				}
				g = "\"" + JsonResponseReader.EscapeJson(g, this.escape8BitAscii, this.escapeForwardSlashes) + "\"";
				break;
			case 6:
				g = JsonResponseReader.NormalizeNumber(g);
				break;
			case 7:
				if (!g.Equals("true") && !g.Equals("false"))
				{
					throw new CryptoException(10232, "Bool values must be either 'true' or 'false'.");
				}
				break;
			case 8:
				g = "null";
				break;
			}
			// Pretty printing indents two spaces per open scope and puts each token on a new line,
			// except the first token and a value right after its name, which gets one space
			// instead. For { and [ the depth already includes the new scope, hence the decrement,
			// and } and ] are popped already, so they line up with their parent. Example: property
			// "a" in a top-level object is written as CRLF, two spaces, then "a":.
			if (this.prettyPrint)
			{
				if (num != 2)
				{
					string text = "";
					int num2 = this.scopes.GetDepth();
					if (j == 0 || j == 2)
					{
						num2--;
					}
					for (int num3 = 0; num3 < num2; num3++)
					{
						text += "  ";
					}
					g = text + g;
				}
				else
				{
					g = " " + g;
				}
				if (num != 0 && num != 2)
				{
					g = "\r\n" + g;
				}
			}
			this.WriteOutput(g);
			// A finished value, } or ] ends the document when no scope remains. Inside an object
			// that was waiting for a value, it sets that object back to waiting for its next
			// property.
			if (!(!flag && j != 1) || j == 3)
			{
				if (!this.scopes.HasScope())
				{
					this.scopes.SetState(4);
				}
				else if (this.scopes.GetState() == 2)
				{
					this.scopes.SetState(1);
				}
			}
			if (j == 4)
			{
				this.scopes.SetState(2);
			}
			// Values are counted here, while objects and arrays were counted when they opened.
			if (this.scopes.HasScope() & flag)
			{
				this.scopes.IncrementCount();
			}
			// State 4 means the top-level value is complete, so the output is flushed and, when
			// this class owns it, closed.
			if (this.scopes.GetState() == 4)
			{
				this.FinishOutput();
			}
		}

		/// <summary>
		/// Throws code 10232 for tokens the state forbids: no closing token or property before
		/// anything is written or right after a property name, only a property or } in an object
		/// waiting for a property, no } or property in an array, and nothing once the document is
		/// complete.
		/// </summary>
		private void ValidateAction(int g, int j)
		{
			switch (g)
			{
			case 0:
				if (j == 1 || j == 3 || j == 4)
				{
					throw new CryptoException(10232, "Invalid Action: EndObject, EndArray and Property operations are not permitted in the current state.");
				}
				break;
			case 1:
				if (j != 4 && j != 1)
				{
					throw new CryptoException(10232, "Invalid Action: Only properties may be written in the current state.");
				}
				break;
			case 2:
				if (j == 1 || j == 3 || j == 4)
				{
					throw new CryptoException(10232, "Invalid Action: EndObject, EndArray and Property operations are not allowed in the current state.");
				}
				break;
			case 3:
				if (j == 1 || j == 4)
				{
					throw new CryptoException(10232, "Invalid Action: EndObject and Property operations are not allowed in the current state.");
				}
				break;
			case 4:
				throw new CryptoException(10232, "Invalid Action: Data cannot be written in the current state.");
			}
		}

		/// <summary>
		/// An output file takes priority over an output stream, is opened here and is always closed
		/// at the end. A caller's stream is closed only when CloseOutputStreamAfterProcess is true,
		/// and with neither the StringBuilder is emptied for the new document.
		/// </summary>
		private void BeginOutput()
		{
			if (this.outputStream != null || ((CryptoBase)this).GetStringLength(this.outputFile) > 0)
			{
				try
				{
					if (((CryptoBase)this).GetStringLength(this.outputFile) > 0)
					{
						this.outputStream = new FileWriteStream(this.outputFile);
						this.closeOutput = true;
					}
					else
					{
						this.closeOutput = this.closeOutputStreamAfterProcess;
					}
				}
				catch (System.IO.IOException ex)
				{
					throw new CryptoException(305, "Cannot write file \"" + this.outputFile + "\": " + CryptoException.ExceptionMessage(ex));
				}
			}
			else
			{
				this.outputData.Length = 0;
			}
		}

		/// <summary>
		/// Stream output is encoded with CodePageState's write charset, and an IOException becomes
		/// code 305 naming the output file.
		/// </summary>
		private void WriteOutput(string g)
		{
			this.NotifyData(g);
			if (this.outputStream != null)
			{
				try
				{
					byte[] array = ByteArrayHelper.EncodeText(g, this.CodePageState.WriteCharset());
					this.outputStream.LO(array, 0, array.Length);
					return;
				}
				catch (System.IO.IOException ex)
				{
					throw new CryptoException(305, "Cannot write file \"" + this.outputFile + "\": " + CryptoException.ExceptionMessage(ex));
				}
			}
			this.outputData.Append(g);
		}

		/// <summary>
		/// Flush and close errors are ignored, and the field is cleared only when the stream was
		/// closed, so a caller's stream that is kept stays set.
		/// </summary>
		private void FinishOutput()
		{
			if (this.outputStream != null)
			{
				try
				{
					this.outputStream.FlushNow();
				}
				catch (System.IO.IOException)
				{
				}
			}
			if (this.closeOutput && this.outputStream != null)
			{
				try
				{
					this.outputStream.VF();
				}
				catch (System.IO.IOException)
				{
				}
				this.outputStream = null;
			}
		}
	}
}
