/*
 * Writes XML markup as encoded bytes to one of three targets, chosen when writing first begins: a
 * file path, a caller-supplied ContentStream, or an in-memory buffer read back with GetBytes. Each
 * public write call first goes through ChangeWriteStateAsync. That method opens the target, checks
 * that the call may follow the previous one, finishes any start tag left open, and updates
 * indentation and depth. Open elements sit on a NamespaceStack whose nodes also hold their
 * namespace declarations, and CloseStartTagAsync writes those declarations when it finishes the
 * tag. CloseAsync ends every open element and releases the target, while Reset also discards
 * buffered bytes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CloudStorage2
{
	#pragma warning disable 1591

	internal  sealed class AsyncXmlWriter : ITimeoutSettings
	{
		#pragma warning restore 1591

		/// <summary>
		/// Stays null when the constructor's sink does not implement IErrorSink, and errors are
		/// then dropped.
		/// </summary>
		private IErrorSink errorSink;
		/// <summary>
		/// A non-empty path wins over stream when the output opens, and SetFilePath and
		/// SetStreamAsync each clear the other.
		/// </summary>
		private string filePath = "";
		private string indentString = "\t";
		private string newLineString = "\r\n";
		/// <summary>
		/// stream is the target the caller supplied, while output is the target actually written.
		/// output stays null until the first write, and bytes go to buffer while it is null.
		/// </summary>
		private ContentStream stream = null;
		private ContentStream output = null;
		/// <summary>
		/// closeStream is the caller's choice for a supplied stream; closeOutput is set when the
		/// output opens and is always true for a file this writer opened.
		/// </summary>
		private bool closeStream = true;
		private bool closeOutput = true;
		private ByteBuffer3 buffer = new ByteBuffer3();
		/// <summary>
		/// Each entry is a NamedNode for an open element; its children are the namespace
		/// declarations made on it, and marked children are already written or need no writing.
		/// </summary>
		private NamespaceStack elements = new NamespaceStack();
		/// <summary>
		/// Last operation: 0 none, 1 start tag, 2 end tag, 3 attribute, 4 text, 5 comment, 6 CDATA,
		/// 7 declaration, 8 raw. In states 1 and 3 the start tag still lacks its closing bracket.
		/// </summary>
		private int writeState = 0;
		/// <summary>
		/// Number of indent strings written after each line break; raised by every start tag and
		/// lowered by every end tag.
		/// </summary>
		private int depth = 0;
		private char quoteChar = '"';
		/// <summary>
		/// Becomes true once any bytes are written, so WriteIndentAsync never starts a document
		/// with a line break.
		/// </summary>
		private bool dataWritten = false;

		public AsyncXmlWriter(object sink, object owner) : base(owner)
		{
			if (sink is IErrorSink) 
			{
				this.errorSink = (IErrorSink)sink;
			}
			
			SetCharset("utf-8");
		}
		
		public void SetFilePath(string value)
		{
			filePath = (object)value != null ? value : "";
			if (filePath.Length > 0) 
			{
				stream = null;
			}
		}
		
		public string GetIndentString()
		{
			return indentString;
		}
		
		public void SetIndentString(string value)
		{
			indentString = (object)value != null ? value : "";
		}
		
		public string GetNewLineString()
		{
			return newLineString;
		}
		
		public void SetNewLineString(string value)
		{
			newLineString = (object)value != null ? value : "";
		}
		
		public bool GetCloseStream()
		{
			return closeStream;
		}
		
		public void SetCloseStream(bool value)
		{
			closeStream = value;
		}
		
		public char GetQuoteChar()
		{
			return quoteChar;
		}
		
		public void SetQuoteChar(char value)
		{
			quoteChar = value;
		}
		
		public byte[] GetBytes()
		{
			return buffer.ToBytes();
		}
		
		/// <summary>
		/// Handles CloseStream and QuoteChar here and passes any other name to the base class. A
		/// request asking for a value gets the current value as text, and a request setting one
		/// gets an empty string back. For QuoteChar only the first character of the text is kept.
		/// </summary>
		protected internal override async Task<string> GetSettingAsync(ApiRequest request)
		{
			if (request.NameEquals("CloseStream")) 
			{
				if (request.AsksForValue()) 
				{
					return this.GetCloseStream().ToString() ?? "";
				}
				 else 
				{
					this.SetCloseStream(request.ValueAsBool());
				}
			}
			 else if (request.NameEquals("QuoteChar")) 
			{
				if (request.AsksForValue()) 
				{
					return this.GetQuoteChar().ToString() ?? "";
				}
				 else 
				{
					this.SetQuoteChar(request.ValueText()[0]);
				}
			}
			 else 
			{
				string s = await base.GetSettingAsync(request);
				return s;
			}
			
			return "";
		}
		
		/// <summary>
		/// Unlike CloseAsync, it writes no end tags: the target is released with close errors
		/// ignored, and buffered bytes and all element state are dropped.
		/// </summary>
		public void Reset()
		{
			try 
			{
				CloseOutput();
			}
			 catch (CodecException) 
			{
			}
			
			buffer.Empty();
			elements.Clear();
			writeState = 0;
			depth = 0;
			this.dataWritten = false;
		}
		
		/// <summary>
		/// Ends open elements one by one, then releases the target even if that failed, and
		/// rethrows the first CodecException only after the state is cleared. The buffer is kept,
		/// so GetBytes still returns a buffered document.
		/// </summary>
		public async Task CloseAsync()
		{
			CodecException error = null;
			try 
			{
				while (this.elements.Count() > 0) 
				{
					await WriteEndElementAsync();
				}
			}
			 catch (CodecException e) 
			{
				error = e;
			}
			
			try 
			{
				// CloseOutput also forgets the supplied stream, so a later write without a file
				// path goes to the buffer.
				this.CloseOutput();
			}
			 catch (CodecException e) 
			{
				if (error == null) error = e;
			}
			this.elements.Clear();
			this.writeState = 0;
			this.depth = 0;
			
			if (error != null) 
			{
				throw error;
			}
		}
		
		public async Task SetStreamAsync(ContentStream value)
		{
			this.stream = value;
			if (this.stream != null) 
			{
				this.filePath = "";
			}
		}
		
		/// <summary>
		/// Only a supplied stream is flushed; when writing to a file path this does nothing.
		/// </summary>
		public async Task FlushAsync()
		{
			if (this.stream != null) 
			{
				try 
				{
					await this.stream.FlushContentAsync();
				}
				 catch (IOException e) 
				{
					throw new CodecException(e);
				}
			}
		}
		
		public async Task WriteStartElementAsync(string name, string namespaceUri)
		{
			string[] localName;
			string[] prefix;
			NamedNode node;
			localName = new string[1];
			prefix = new string[1];
			// For example "ns:item" splits into prefix "ns" and local name "item".
			this.SplitQualifiedName(name, prefix, localName);
			// Runs before the push so that it finishes the parent's open start tag and indents at
			// the parent's depth.
			await this.ChangeWriteStateAsync(1);
			node = new NamedNode(prefix[0], localName[0], namespaceUri);
			if (this.elements.IsEmpty()) 
			{
				// The root gets an already marked empty-prefix binding to the empty namespace, so
				// unprefixed names need no written xmlns="".
				node.AddChild("", "").SetMarked(true);
			}
			
			this.elements.Push(node);
			// When the prefix is not already bound to this URI, the binding is queued on the new
			// element and written as its start tag closes.
			if (this.FindNamespace(prefix[0], namespaceUri, true) == null) 
			{
				node.AddChild(prefix[0], namespaceUri);
			}
			
			await this.WriteMarkupAsync("<" + name);
		}
		
		/// <summary>
		/// The end tag takes its name from the top of the stack, so the node is popped only after
		/// ChangeWriteStateAsync has written it.
		/// </summary>
		public async Task WriteEndElementAsync()
		{
			await this.ChangeWriteStateAsync(2);
			this.elements.Pop();
		}
		
		public async Task WriteElementStringAsync(string name, string namespaceUri, string value)
		{
			await this.WriteStartElementAsync(name, namespaceUri);
			await this.WriteStringAsync(value);
			await this.WriteEndElementAsync();
		}
		
		public async Task WriteAttributeAsync(string name, string namespaceUri, string value)
		{
			string[] localName;
			string[] prefix;
			localName = new string[1];
			prefix = new string[1];
			this.SplitQualifiedName(name, prefix, localName);
			await this.ChangeWriteStateAsync(3);
			// Attributes with the xml prefix are written as given, with no namespace bookkeeping.
			if (this.IsXmlPrefix(prefix[0], localName[0])) 
			{
				await this.WriteMarkupAsync(" " + name + "=");
				await this.WriteQuotedValueAsync(value);
			}
			 else if (this.IsNamespaceDeclaration(prefix, localName)) 
			{
				if (this.FindNamespace(localName[0], value, true) == null) 
				{
					((NamedNode)this.elements.Peek()).AddChild(localName[0], value);
				}
			}
			 else 
			{
				await this.WriteMarkupAsync(" " + name + "=");
				await this.WriteQuotedValueAsync(value);
				// A prefixed or namespaced attribute needs its prefix declared. An empty prefix
				// borrows the element's, and a clash with a binding on the current element throws.
				if (!this.IsNullOrEmpty(prefix[0]) || !this.IsNullOrEmpty(namespaceUri)) 
				{
					if (this.IsNullOrEmpty(prefix[0])) 
					{
						prefix[0] = ((NamedNode)this.elements.Peek()).Prefix;
					}
					
					if (this.FindNamespace(prefix[0], namespaceUri, false) == null) 
					{
						((NamedNode)this.elements.Peek()).AddChild(prefix[0], namespaceUri);
					}
				}
			}
		}
		
		/// <summary>
		/// Null or empty text is ignored with no state change. Text marks the element as holding
		/// content, which stops indentation inside it, so "&lt;a&gt;" with "hi" ends as
		/// "&lt;a&gt;hi&lt;/a&gt;".
		/// </summary>
		public async Task WriteStringAsync(string text)
		{
			if ((object)text != null && text.Length > 0) 
			{
				await this.ChangeWriteStateAsync(4);
				await this.WriteEncodedTextAsync(text, true);
			}
		}
		
		/// <summary>
		/// Written unescaped, and unlike plain text it is accepted outside any element.
		/// </summary>
		public async Task WriteRawAsync(string text)
		{
			if ((object)text != null && text.Length > 0) 
			{
				await this.ChangeWriteStateAsync(8);
				await this.WriteEncodedTextAsync(text, false);
			}
		}
		
		public async Task WriteCommentAsync(string text)
		{
			if ((object)text != null && text.Length > 0) 
			{
				await this.ChangeWriteStateAsync(5);
				await this.WriteMarkupAsync("<!-- ");
				// Comment text is escaped, so "<" appears as "&lt;" inside the comment; "--" is
				// left unchanged.
				await this.WriteEncodedTextAsync(text, true);
				await this.WriteMarkupAsync(" -->");
			}
		}
		
		public async Task WriteCDataAsync(string text)
		{
			if ((object)text != null && text.Length > 0) 
			{
				await this.ChangeWriteStateAsync(6);
				// The section's text is not escaped.
				await this.WriteEncodedTextAsync("<![CDATA[" + text + "]]>", false);
			}
		}
		
		public async Task WriteDeclarationAsync(string version, bool writeEncoding, bool standalone)
		{
			// Only allowed before anything is written or right after an end tag.
			await this.ChangeWriteStateAsync(7);
			await this.WriteMarkupAsync("<?xml version=");
			await this.WriteQuotedValueAsync(version);
			if (writeEncoding) 
			{
				await this.WriteMarkupAsync(" encoding=");
				await this.WriteQuotedValueAsync(this.settings.W());
			}
			
			if (standalone) 
			{
				await this.WriteMarkupAsync(" standalone=");
				await this.WriteQuotedValueAsync("yes");
			}
			
			await this.WriteMarkupAsync("?>");
		}
		
		private bool IsNullOrEmpty(string value)
		{
			return (object)value == null || value.Length == 0;
		}
		
		/// <summary>
		/// The one-element arrays act as output slots. A leading colon, as in ":a", matches neither
		/// branch and throws, and so does an empty name.
		/// </summary>
		private void SplitQualifiedName(string name, string[] prefix, string[] localName)
		{
			prefix[0] = "";
			localName[0] = name;
			bool valid = false;
			int colon = name.IndexOf(':');
			if (colon > 0) 
			{
				prefix[0] = StringUtil.Slice(name, 0, colon);
				localName[0] = StringUtil.TextFrom(name, colon + 1);
				valid = this.IsValidName(prefix[0]);
				valid = valid && this.IsValidName(localName[0]);
			}
			 else if (colon < 0) 
			{
				valid = this.IsValidName(localName[0]);
			}
			
			if (!valid) 
			{
				throw new CodecException(402, "Invalid XML name: \"" + name + "\".");
			}
		}
		
		private bool IsValidName(string name)
		{
			int index;
			// The first character must pass IsNameStartChar and every later one IsNameChar.
			if (name.Length == 0) return false; else if (!XmlPushParser.IsNameStartChar(name[0])) 
			{
				return false;
			}
			 else 
			{
				index = 1;
				while (index < name.Length) 
				{
					if (!XmlPushParser.IsNameChar(name[index])) 
					{
						return false;
					}
					index++;
				}
				
				return true;
			}
		}
		
		private bool IsNamespaceDeclaration(string[] prefix, string[] localName)
		{
			if (prefix[0].Equals("xmlns")) 
			{
				return true;
			}
			 else if (prefix[0].Length == 0 && localName[0].Equals("xmlns")) 
			{
				localName[0] = "";
				return true;
			}
			
			return false;
		}
		
		private bool IsXmlPrefix(string prefix, string localName)
		{
			return prefix.Equals("xml");
		}
		
		/// <summary>
		/// Opens the target on first use after construction or close: a file path gets a new
		/// buffered file writer, otherwise the supplied stream is used. With neither, output stays
		/// null and bytes go to the buffer.
		/// </summary>
		private async Task ChangeWriteStateAsync(int newState)
		{
			NamedNode current;
			if (this.output == null) 
			{
				if (this.filePath.Length > 0) 
				{
					try 
					{
						this.output = new BufferedOutputStream(new FileChunkWriter(this.filePath));
						this.closeOutput = true;
						this.dataWritten = false;
					}
					 catch (IOException) 
					{
						string message = "Cannot open file \"" + this.filePath + "\".";
						throw new CodecException(306, message);
					}
				}
				 else if (this.stream != null) 
				{
					this.output = this.stream;
					this.closeOutput = this.closeStream;
					this.dataWritten = false;
				}
			}
			
			// The element open before this call, or null at top level.
			current = this.elements.IsEmpty() ? null : (NamedNode)this.elements.Peek();
			switch (newState) 
			{
				case 1:
					if (this.writeState == 1 || this.writeState == 3) 
					{
						await this.CloseStartTagAsync(false);
					}
					
					// Depth rises after the indent, so a start tag sits at its parent's depth. For
					// example, the root gets no break, its first child "\r\n\t", and the root's
					// end tag "\r\n".
					await this.WriteIndentAsync();
					this.depth = this.depth + 1;
					break;
				case 2:
					if (this.elements.IsEmpty()) 
					{
						throw new CodecException(401, "No elements are currently open.");
					}
					
					// An element still in its start tag closes as an empty tag " />". Otherwise
					// depth drops before the indent so the end tag lines up with its start tag.
					if (this.writeState == 1 || this.writeState == 3) 
					{
						await this.CloseStartTagAsync(true);
						this.depth = this.depth - 1;
					}
					 else 
					{
						this.depth = this.depth - 1;
						await this.WriteIndentAsync();
						await this.WriteMarkupAsync("</" + current.QualifiedName() + ">");
					}
					break;
				case 3:
					if (this.writeState != 1 && this.writeState != 3) 
					{
						throw new CodecException(401, "Attributes cannot be written at this time.");
					}
					break;
				case 4:
					if (this.elements.IsEmpty()) 
					{
						throw new CodecException(401, "Can't write content text here.");
					}
					
					if (this.writeState == 1 || this.writeState == 3) 
					{
						await this.CloseStartTagAsync(false);
					}
					
					current.IsSet = true;
					break;
				case 5:
					if (this.writeState == 1 || this.writeState == 3) 
					{
						await this.CloseStartTagAsync(false);
					}
					
					await this.WriteIndentAsync();
					break;
				case 6:
					if (this.writeState == 1 || this.writeState == 3) 
					{
						await this.CloseStartTagAsync(false);
					}
					
					current.IsSet = true;
					break;
				case 7:
					// Refused while a start tag is open or after any content.
					if (this.writeState != 0 && this.writeState != 2) 
					{
						throw new CodecException(401, "Cannot write an XML declaration at this time.");
					}
					break;
				case 8:
					if (this.writeState == 1 || this.writeState == 3) 
					{
						await this.CloseStartTagAsync(false);
					}
					
					if (current != null) 
					{
						current.IsSet = true;
					}
					break;
			}
			
			this.writeState = newState;
		}
		
		/// <summary>
		/// Writes each unmarked declaration of the top element once, marking it, then "&gt;" or "
		/// /&gt;". For example, prefix "ns" bound to "urn:x" gives ' xmlns:ns="urn:x"'.
		/// </summary>
		private async Task CloseStartTagAsync(bool isEmpty)
		{
			NamedNode node;
			Attribute declaration;
			node = (NamedNode)this.elements.Peek();
			for (int index = 0; index < node.Children.Count; index++) 
			{
				declaration = (Attribute)node.Children[index];
				if (!declaration.IsMarked()) 
				{
					declaration.SetMarked(true);
					await this.WriteMarkupAsync(" xmlns");
					if (declaration.Prefix().Length > 0) 
					{
						await this.WriteMarkupAsync(":" + declaration.Prefix());
					}
					
					await this.WriteMarkupAsync("=");
					await this.WriteQuotedValueAsync(declaration.LocalName());
				}
			}
			
			await this.WriteMarkupAsync(isEmpty ? " />" : ">");
		}
		
		/// <summary>
		/// Scans levels from PeekAt(0) and stops at the first that declares the prefix. A matching
		/// URI returns that declaration, and a different URI returns null so a new binding shadows
		/// it, except that at level 0 without remapping it throws.
		/// </summary>
		private Attribute FindNamespace(string prefix, string namespaceUri, bool allowRemap)
		{
			Attribute declaration;
			for (int level = 0; level < this.elements.Count(); level++) 
			{
				NamedNode node = (NamedNode)this.elements.PeekAt(level);
				declaration = node.FindChild(prefix);
				if (declaration != null) 
				{
					if (declaration.MatchesValue(namespaceUri)) 
					{
						return declaration;
					}
					 else if (level == 0 && !allowRemap) 
					{
						string message = "The prefix \"" + prefix + "\" cannot be mapped to namespace \"" + namespaceUri + "\" because it has already been mapped to \"" + declaration.LocalName() + "\".";
						throw new CodecException(401, message);
					}
					
					return null;
				}
			}
			
			return null;
		}
		
		private async Task WriteIndentAsync()
		{
			// No break is added before the first bytes or inside an element holding text, raw text
			// or CDATA. Otherwise it writes the newline string and then the indent string depth
			// times, and either can be empty to turn this off.
			if (!this.dataWritten) 
			{
				return;
			}
			
			if (!this.elements.IsEmpty()) 
			{
				NamedNode current = (NamedNode)this.elements.Peek();
				if (current.IsSet) 
				{
					return;
				}
			}
			
			if (this.newLineString.Length > 0) 
			{
				await this.WriteMarkupAsync(this.newLineString);
			}
			
			if (this.indentString.Length > 0) 
			{
				for (int level = 0; level < this.depth; level++) 
				{
					await this.WriteMarkupAsync(this.indentString);
				}
			}
		}
		
		private async Task WriteQuotedValueAsync(string value)
		{
			// Both quote characters are escaped, so the value cannot end the attribute whichever
			// quote character is set.
			await this.WriteMarkupAsync(this.quoteChar.ToString() + this.Escape(value) + this.quoteChar.ToString());
		}
		
		private async Task WriteMarkupAsync(string markup)
		{
			await this.WriteEncodedTextAsync(markup, false);
		}
		
		private async Task WriteEncodedTextAsync(string text, bool escape)
		{
			// Empty text writes nothing, so it leaves dataWritten unchanged.
			if ((object)text != null && text.Length > 0) 
			{
				string encoded = escape ? this.Escape(text) : text;
				await this.WriteBytesAsync(this.settings.M(encoded));
			}
		}
		
		/// <summary>
		/// Closes the output only when this writer owns it, then forgets output and the supplied
		/// stream even if closing failed, and rethrows the failure afterwards.
		/// </summary>
		private void CloseOutput()
		{
			CodecException closeError = null;
			if (this.closeOutput && this.output != null) 
			{
				try 
				{
					this.output.CloseContent();
				}
				 catch (IOException e) 
				{
					closeError = new CodecException(e);
				}
			}
			
			this.stream = this.output = null;
			this.dataWritten = false;
			if (closeError != null) 
			{
				throw closeError;
			}
		}
		
		/// <summary>
		/// With no output open, bytes collect in buffer for GetBytes; I/O failures are rethrown as
		/// CodecException.
		/// </summary>
		private async Task WriteBytesAsync(byte[] bytes)
		{
			this.dataWritten = true;
			if (this.output != null) 
			{
				try 
				{
					await this.output.WriteBytesAsync(bytes, 0, bytes.Length);
				}
				 catch (IOException e) 
				{
					throw new CodecException(e);
				}
			}
			 else 
			{
				this.buffer.Write(bytes);
			}
		}
		
		private string Escape(string text)
		{
			// Ampersands go first; done later, they would turn an "&lt;" just produced into
			// "&amp;lt;".
			text = text.Replace("&", "&amp;");
			text = text.Replace("<", "&lt;");
			text = text.Replace(">", "&gt;");
			text = text.Replace("\"", "&quot;");
			text = text.Replace("'", "&apos;");
			return text;
		}
		
		public override void FireError(int code, string message)
		{
			// Forwarded only when the constructor received an IErrorSink.
			if (this.errorSink != null) 
			{
				this.errorSink.FireError(code, message);
			}
		}
	}
}
