using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's JSON reader: parses a response into a tree of XmlNode (the root
	/// element is named "json"; array items carry their array's name) and moves over it by path:
	/// "/json/items/[2]/name", where [n] is the n-th child (counted from 1 unless XPathZeroBased),
	/// ".." the parent and "." the node itself. XText is the value of a leaf (a string unescaped);
	/// for an object or array it is the node's JSON text only when ShowXTextForComplexElement is set.
	/// Node types as XmlNode.D() gives them: 0 object, 1 array, 2 string, 3 number, 4 boolean, 5 null.
	/// </summary>
	internal sealed class JsonResponseReader : IDisposable
	{
		private string source = "";
		private readonly StringBuilder pending = new StringBuilder();
		private XmlNode document;
		private int position;

		/// <summary>The current node.</summary>
		public XmlNode currentNode;

		private bool buildDom, jsonMode = true, cacheContent, processStrings = true, ignoreExtraChars, fireEventsOnBrackets,
			xpathZeroBased, trackNameStackIndexes, fireEndElementBeforeStackUpdate, showXTextForComplexElement, fireEventsForXml;
		private int stringOptions, xpathNotation, inputFormat;
		private string recordStartDelimiter = "", recordEndDelimiter = "";

		public JsonResponseReader(object owner, object syncRoot)
		{
			ResetParser();
		}

		public void Dispose()
		{
		}

		// Clears the parsed document and the settings.
		public void ResetParser()
		{
			buildDom = false;
			jsonMode = true;
			cacheContent = ignoreExtraChars = fireEventsOnBrackets = xpathZeroBased = trackNameStackIndexes = false;
			fireEndElementBeforeStackUpdate = showXTextForComplexElement = fireEventsForXml = false;
			processStrings = true;
			stringOptions = xpathNotation = inputFormat = 0;
			recordStartDelimiter = recordEndDelimiter = "";
			ClearDocument();
		}

		public void R() { ResetParser(); }
		public void Reset() { ResetParser(); }

		private void ClearDocument()
		{
			source = "";
			pending.Length = 0;
			document = new XmlNode(null, "", 0);
			currentNode = document;
		}

		// Parses a whole document.
		public void ParseDocument(string json)
		{
			ClearDocument();
			Load(json ?? "");
		}

		public void Parse(string json) { ParseDocument(json); }

		// Input read in pieces: the text so far is parsed again after each piece, and the document
		// is replaced once the text forms a whole value.
		public void AppendInput(char[] buffer, int offset, int count)
		{
			pending.Append(buffer, offset, count);
			try
			{
				Load(pending.ToString());
			}
			catch (EndOfJsonException)
			{
			}
		}

		private sealed class EndOfJsonException : Exception
		{
		}

		private void Load(string json)
		{
			source = json;
			position = 0;
			XmlNode top = new XmlNode(null, "", 0);
			SkipSpace();
			if (position >= source.Length) throw new EndOfJsonException();
			XmlNode root = new XmlNode(top, "json", position);
			root.SetValue(1);
			ReadValue(root);
			top.AddChild(root);
			SkipSpace();
			if (position < source.Length && !ignoreExtraChars)
				throw new CryptoException(202, "Invalid JSON: unexpected text at position " + position + ".");
			document = top;
			currentNode = document;
		}

		private void ReadValue(XmlNode node)
		{
			SkipSpace();
			if (position >= source.Length) throw new EndOfJsonException();
			node.Index = position;
			char c = source[position];
			if (c == '{')
			{
				node.JsonType = 0;
				position++;
				SkipSpace();
				if (Peek() == '}') position++;
				else
				{
					while (true)
					{
						SkipSpace();
						if (Peek() != '"') throw Unexpected();
						string name = ReadString();
						SkipSpace();
						if (Peek() != ':') throw Unexpected();
						position++;
						XmlNode child = new XmlNode(node, name, position);
						child.SetValue(node.GetValue() + 1);
						ReadValue(child);
						node.AddChild(child);
						SkipSpace();
						char next = Peek();
						position++;
						if (next == '}') break;
						if (next != ',') { position--; throw Unexpected(); }
					}
				}
			}
			else if (c == '[')
			{
				node.JsonType = 1;
				position++;
				SkipSpace();
				if (Peek() == ']') position++;
				else
				{
					while (true)
					{
						XmlNode child = new XmlNode(node, node.GetName(), position);
						child.SetValue(node.GetValue() + 1);
						ReadValue(child);
						node.AddChild(child);
						SkipSpace();
						char next = Peek();
						position++;
						if (next == ']') break;
						if (next != ',') { position--; throw Unexpected(); }
					}
				}
			}
			else if (c == '"')
			{
				node.JsonType = 2;
				int start = position;
				string value = ReadString();
				node.SetText(processStrings ? value : source.Substring(start + 1, position - start - 2));
			}
			else
			{
				int start = position;
				while (position < source.Length && "{}[],: \t\r\n".IndexOf(source[position]) < 0) position++;
				if (position >= source.Length && start == position) throw new EndOfJsonException();
				string token = source.Substring(start, position - start);
				if (token == "true" || token == "false") node.JsonType = 4;
				else if (token == "null") node.JsonType = 5;
				else if (token.Length > 0 && (token[0] == '-' || char.IsDigit(token[0]))) node.JsonType = 3;
				else throw Unexpected(start);
				node.SetText(token);
			}
			node.endInnerIndex = position;
		}

		private string ReadString()
		{
			StringBuilder value = new StringBuilder();
			position++;
			while (true)
			{
				if (position >= source.Length) throw new EndOfJsonException();
				char c = source[position++];
				if (c == '"') return value.ToString();
				if (c != '\\')
				{
					value.Append(c);
					continue;
				}
				if (position >= source.Length) throw new EndOfJsonException();
				char e = source[position++];
				switch (e)
				{
					case 'b': value.Append('\b'); break;
					case 'f': value.Append('\f'); break;
					case 'n': value.Append('\n'); break;
					case 'r': value.Append('\r'); break;
					case 't': value.Append('\t'); break;
					case 'u':
						if (position + 4 > source.Length) throw new EndOfJsonException();
						value.Append((char)int.Parse(source.Substring(position, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
						position += 4;
						break;
					default: value.Append(e); break;
				}
			}
		}

		private void SkipSpace()
		{
			while (position < source.Length && char.IsWhiteSpace(source[position])) position++;
		}

		private char Peek()
		{
			if (position >= source.Length) throw new EndOfJsonException();
			return source[position];
		}

		private Exception Unexpected() { return Unexpected(position); }

		private Exception Unexpected(int at)
		{
			return new CryptoException(202, "Invalid JSON: unexpected character at position " + at + ".");
		}

		// Finds the node a path names, from the document for an absolute path or from the current node.
		private XmlNode Find(string path)
		{
			if (path == null) return null;
			// "/" alone is the top value, whose members its callers walk.
			if (path == "/") return document.GetFirstChild() ?? document;
			XmlNode node = path.StartsWith("/", StringComparison.Ordinal) ? document : currentNode;
			foreach (string step in path.Split('/'))
			{
				if (node == null) return null;
				if (step.Length == 0 || step == ".") continue;
				if (step == "..")
				{
					node = node.GetParent();
					continue;
				}
				string name = step;
				int index = -1;
				int open = step.LastIndexOf('[');
				if (open >= 0 && step.EndsWith("]", StringComparison.Ordinal))
				{
					string number = step.Substring(open + 1, step.Length - open - 2);
					if (number == "last()") index = int.MaxValue;
					else if (!int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out index)) return null;
					else if (!xpathZeroBased) index--;
					name = step.Substring(0, open);
				}
				XmlNode found = null;
				int seen = 0;
				for (XmlNode child = node.GetFirstChild(); child != null; child = child.GetNextSibling())
				{
					if (name.Length > 0 && child.GetName() != name) continue;
					if (index == int.MaxValue) { found = child; continue; }
					if (index < 0 || seen == index) { found = child; break; }
					seen++;
				}
				node = found;
			}
			return node;
		}

		// Moves to the path; an unknown path is an error.
		public void SelectPath(string path)
		{
			XmlNode node = Find(path);
			if (node == null) throw new CryptoException(202, "XPath not found: " + path + ".");
			currentNode = node;
		}

		public void SetXPath(string path) { SelectPath(path); }

		// Whether the path names a node; the current node stays.
		public bool PathExists(string path) { return Find(path) != null; }
		public bool HasXPath(string path) { return PathExists(path); }

		// Moves to the path when it names a node.
		public bool TrySelectPath(string path)
		{
			XmlNode node = Find(path);
			if (node == null) return false;
			currentNode = node;
			return true;
		}

		public XmlNode CurrentNode { get { return currentNode; } }

		// The path of the current node, in the form Find reads.
		public string BuildCurrentPath()
		{
			if (currentNode == null || currentNode == document) return "/";
			StringBuilder path = new StringBuilder();
			for (XmlNode node = currentNode; node != null && node != document; node = node.GetParent())
			{
				XmlNode parent = node.GetParent();
				string step = node.GetName();
				if (parent != null && parent.JsonType == 1 && parent != document)
				{
					int i = 0;
					for (XmlNode child = parent.GetFirstChild(); child != node; child = child.GetNextSibling()) i++;
					step = "[" + (xpathZeroBased ? i : i + 1).ToString(CultureInfo.InvariantCulture) + "]";
				}
				path.Insert(0, "/" + step);
			}
			return path.ToString();
		}

		public string GetXPath() { return BuildCurrentPath(); }

		public string GetCurrentName() { return currentNode == null ? "" : currentNode.GetName(); }
		public string GetXElement() { return GetCurrentName(); }

		public string GetParentName()
		{
			XmlNode parent = currentNode == null ? null : currentNode.GetParent();
			return parent == null ? "" : parent.GetName();
		}

		public string GetXParent() { return GetParentName(); }

		// The JSON text of the current node.
		public string GetCurrentJson()
		{
			if (currentNode == null || currentNode == document) return source;
			return source.Substring(currentNode.Index, currentNode.endInnerIndex - currentNode.Index);
		}

		public string GetXSubTree() { return GetCurrentJson(); }

		public string GetCurrentText()
		{
			if (currentNode == null) return "";
			if (currentNode == document || currentNode.JsonType == 0 || currentNode.JsonType == 1) return showXTextForComplexElement ? GetCurrentJson() : "";
			return currentNode.GetText();
		}

		public string GetXText() { return GetCurrentText(); }

		public ObjectList CopyCurrentChildren() { return currentNode == null ? new ObjectList() : currentNode.CopyChildren(); }
		public ObjectList GetXChildren() { return CopyCurrentChildren(); }
		public int GetCurrentChildCount() { return currentNode == null ? 0 : currentNode.GetChildCount(); }
		public int GetXChildCount() { return GetCurrentChildCount(); }
		public int GetCurrentValue() { return currentNode == null ? 0 : currentNode.GetValue(); }
		public string dE() { return BuildCurrentPath(); }

		// Settings.
		public bool GetBuildDom() { return buildDom; }
		public void J(bool value) { buildDom = value; }
		public void SetBuildDom(bool value) { buildDom = value; }
		public void SetJsonMode(bool value) { jsonMode = value; }
		public int GetStringOptions() { return stringOptions; }
		public void SetStringOptions(int value) { stringOptions = value; }
		public bool GetShowXText() { return showXTextForComplexElement; }
		public void SetShowXText(bool value) { showXTextForComplexElement = value; }
		public bool GetCacheContent() { return cacheContent; }
		public void SetCacheContent(bool value) { cacheContent = value; }
		public bool GetProcessStrings() { return processStrings; }
		public void SetProcessStrings(bool value) { processStrings = value; }
		public bool GetIgnoreExtraChars() { return ignoreExtraChars; }
		public void SetIgnoreExtraChars(bool value) { ignoreExtraChars = value; }
		public bool GetFireEventsOnBrackets() { return fireEventsOnBrackets; }
		public void SetFireEventsOnBrackets(bool value) { fireEventsOnBrackets = value; }
		public bool GetXPathZeroBased() { return xpathZeroBased; }
		public void SetXPathZeroBased(bool value) { xpathZeroBased = value; }
		public bool GetTrackNameStackIndexes() { return trackNameStackIndexes; }
		public void SetTrackNameStackIndexes(bool value) { trackNameStackIndexes = value; }
		public bool GetFireEndElementBeforeStackUpdate() { return fireEndElementBeforeStackUpdate; }
		public void SetFireEndElementBeforeStackUpdate(bool value) { fireEndElementBeforeStackUpdate = value; }
		public int GetXPathNotation() { return xpathNotation; }
		public void SetXPathNotation(int value) { xpathNotation = value; }
		public string GetRecordStartDelimiter() { return recordStartDelimiter; }
		public void SetRecordStartDelimiter(string value) { recordStartDelimiter = value ?? ""; }
		public string GetRecordEndDelimiter() { return recordEndDelimiter; }
		public void SetRecordEndDelimiter(string value) { recordEndDelimiter = value ?? ""; }
		public int GetInputFormat() { return inputFormat; }
		public void SetInputFormat(int value) { inputFormat = value; }
		public bool GetFireEventsForXml() { return fireEventsForXml; }
		public void SetFireEventsForXml(bool value) { fireEventsForXml = value; }

		// A JSON string body: quote, backslash and control characters escaped, and when asked
		// characters above 127 as \\uXXXX and "/" as "\\/".
		public static string EscapeJson(string value, bool escape8BitAscii, bool escapeForwardSlashes)
		{
			StringBuilder result = new StringBuilder();
			foreach (char c in value ?? "")
			{
				switch (c)
				{
					case '"': result.Append("\\\""); break;
					case '\\': result.Append("\\\\"); break;
					case '\b': result.Append("\\b"); break;
					case '\f': result.Append("\\f"); break;
					case '\n': result.Append("\\n"); break;
					case '\r': result.Append("\\r"); break;
					case '\t': result.Append("\\t"); break;
					case '/': result.Append(escapeForwardSlashes ? "\\/" : "/"); break;
					default:
						if (c < 0x20 || (escape8BitAscii && c > 127)) result.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						else result.Append(c);
						break;
				}
			}
			return result.ToString();
		}

		// A number as it is written.
		public static string NormalizeNumber(string value)
		{
			return (value ?? "").Trim();
		}
	}
}
