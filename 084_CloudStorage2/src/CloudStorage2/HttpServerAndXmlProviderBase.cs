/*
 * Receives OAuth redirects on a local HTTP listener, queues redirects for later delivery, and
 * reads XML responses into a navigable document. HttpServer collects request bytes, takes the path
 * from a GET request line and passes it with the connection id to the owning OAuthClient's
 * HandleRedirect. WriteQueue holds id/url pairs and replays them to that same HandleRedirect when
 * Flush runs under the shared lock. XmlProviderBase loads each completed response into Document
 * and maps the "X..." config properties onto moves and reads there. QualifiedName keeps
 * prefix-to-URI bindings, which are searched newest first.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace CloudStorage2
{
	internal sealed class HttpServer : SecureServer
	{
		private OAuthClient owner = null;

		/// <summary>
		/// Gates NotifyData. IsSynchronizeEvents clears it and only SetRunning sets it, so after
		/// Start2 incoming data is ignored until SetRunning(true) is called.
		/// </summary>
		private bool enabled = false;

		/// <summary>
		/// A single buffer for all connections; it gathers bytes across NotifyData calls until a
		/// line ends.
		/// </summary>
		private TextBuffer requestBuffer = new TextBuffer();

		public HttpServer(OAuthClient client, object syncRoot) : base(client, syncRoot)
		{
			owner = client;
			SetSingleLineMode(true);
			SetMaxLineLength(65536);
		}

		public void SetRunning(bool value)
		{
			enabled = value;
		}

		public bool IsUseMasterThread()
		{
			return enabled;
		}

		/// <summary>
		/// Stops and disconnects any earlier run before resetting, binds a host only when one is
		/// given, then listens.
		/// </summary>
		public void Start2(string host, int port)
		{
			IsSynchronizeEvents();
			ResetSession();
			if (!ByteArrayHelper.IsNullOrEmpty(host))
			{
				SetLocalHost(host);
			}
			SetAllowPlainText(true);
			SetListening(true);
			SetIdleRead(true);
		}

		// Closes every open connection, without waiting.
		private void DisconnectAll(bool connect, bool wait)
		{
			// Loops over a copy so closing connections does not enumerate Connections while it may
			// change; entries that are not SecureSocketClient are skipped.
			System.Collections.Hashtable snapshot = (System.Collections.Hashtable)Connections.Clone();
			foreach (object connection in snapshot.Values)
			{
				SecureSocketClient client = connection as SecureSocketClient;
				if (client != null)
				{
					client.a(connect, wait);
				}
			}
		}

		/// <summary>
		/// Blocks the caller, polling every 20 ms and letting the owner call WaitRemaining, until
		/// every connection is gone; only then does it stop listening.
		/// </summary>
		public void IsSynchronizeEvents()
		{
			enabled = false;
			SetIdleRead(false);
			DisconnectAll(false, false);
			while (!IsDisconnected())
			{
				owner.WaitRemaining();
				SleepFor(20);
			}
			SetListening(false);
		}

		protected internal override void NotifyData(string connectionId, byte[] data, bool endOfLine)
		{
			// An empty chunk returns even when it ends a line, so the line is not handled until
			// more data arrives.
			if (!enabled || data.Length == 0)
			{
				return;
			}
			requestBuffer.Append(data);
			if (!endOfLine)
			{
				return;
			}
			// Lines that are not GET requests are dropped by the Clear below.
			if (requestBuffer.StartsWith("GET "))
			{
				// If no space follows the path, the method returns without clearing, so the next
				// line is appended to this text.
				if (requestBuffer.Length() <= 5 || requestBuffer.IndexOf(" ", 5) < 0)
				{
					return;
				}
				// For "GET /cb?code=x HTTP/1.1", the text between the "GET " prefix and the last
				// space, "/cb?code=x", is what gets passed on.
				requestBuffer.Crop(4, requestBuffer.LastIndexOf(" "));
				owner.HandleRedirect(connectionId, requestBuffer.GetText());
			}
			requestBuffer.Clear();
		}

		/// <summary>
		/// Accepts every connection and every peer address without checks.
		/// </summary>
		protected internal override bool HasConnectionSlot()
		{
			return true;
		}

		protected internal override void OnAuthorize(string address, int port, bool[] accept)
		{
			accept[0] = true;
		}
	}
	internal sealed class WriteQueue
	{
		private OAuthClient owner = null;

		private object syncRoot = null;

		/// <summary>
		/// Is 1 once anything is enqueued and 0 after a flush; ids and urls are parallel lists that
		/// share each index.
		/// </summary>
		private int pending = 0;

		private ObjectList ids = new ObjectList();

		private ObjectList urls = new ObjectList();

		internal WriteQueue(OAuthClient client, object lockObject)
		{
			owner = client;
			syncRoot = lockObject;
		}

		/// <summary>
		/// Takes the pending flag and clears it under the lock, replays each pair in order, and
		/// then wakes all threads waiting on syncRoot, even when nothing was queued.
		/// </summary>
		internal void Flush()
		{
			lock (syncRoot)
			{
				int state = pending;
				pending = 0;
				if (state == 1)
				{
					for (int index = 0; index < urls.Count; index++)
					{
						owner.HandleRedirect(ids[index].ToString(), urls[index].ToString());
					}
					urls.Clear();
					ids.Clear();
				}
				ThreadWaiter.NotifyAll(syncRoot);
			}
		}

		internal bool IsEmpty()
		{
			return pending == 0;
		}

		internal void Enqueue(string id, string url)
		{
			pending = 1;
			ids.Add(id);
			urls.Add(url);
		}
	}
	internal abstract class XmlProviderBase : IEngineOptions
	{
		/// <summary>
		/// Settings gathers name/value elements from AddResponseHeader, and Document holds the
		/// parsed response that the X properties navigate.
		/// </summary>
		protected internal DocumentWriter Settings;

		protected internal DocumentWriter Document;

		protected internal bool PreserveWhitespace;

		private TextBuffer textBuffer = new TextBuffer();

		public XmlProviderBase(object owner, object syncRoot) : base(owner, syncRoot)
		{
			Settings = new DocumentWriter(owner, syncRoot);
			Document = new DocumentWriter(owner, syncRoot);
			GetThreadCulture();
			PreserveWhitespace = false;
		}

		protected internal void GetThreadCulture()
		{
			GetCodePage();
			IsAbsoluteTimeout();
			textBuffer.Clear();
		}

		public ObjectList ChildNodes()
		{
			return Document.IsWindowsPlatform();
		}

		public int IsMonoRuntime()
		{
			return Document.GetDepth();
		}

		public string GetSyncRoot()
		{
			return Document.GetError();
		}

		public string UpdateDeadline()
		{
			return Document.GetNamespaceUri();
		}

		public string IsUseMasterThread()
		{
			return Document.IsMacOSX();
		}

		public void ParseLong(string path)
		{
			Document.SetPrefix(path);
		}

		public string GetLabel()
		{
			return Document.GetElementName();
		}

		public string ThrowPendingErrors()
		{
			return Document.GetCharsetName();
		}

		public override void ResetConnectionState()
		{
			base.ResetConnectionState();
			GetThreadCulture();
		}

		/// <summary>
		/// Names that only support reads ignore a set and return "", while an unknown name goes to
		/// the base class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry)
		{
			if (entry.Matches("XChildCount"))
			{
				if (entry.IsGet())
				{
					return IsMonoRuntime().ToString();
				}
			}
			else if (entry.Matches("XChildName"))
			{
				if (entry.IsGet())
				{
					int index = entry.GetIndex();
					// An index outside 0..child count-1 falls through and returns "".
					if (index >= 0 && index < IsMonoRuntime())
					{
						return ((XmlNode)ChildNodes()[index]).GetName();
					}
				}
			}
			else if (entry.Matches("XChildXText"))
			{
				if (entry.IsGet())
				{
					int index = entry.GetIndex();
					if (index >= 0 && index < IsMonoRuntime())
					{
						return ((XmlNode)ChildNodes()[index]).GetText();
					}
				}
			}
			else if (entry.Matches("XElement"))
			{
				if (entry.IsGet())
				{
					return GetSyncRoot();
				}
			}
			else if (entry.Matches("XParent"))
			{
				if (entry.IsGet())
				{
					return UpdateDeadline();
				}
			}
			else if (entry.Matches("XPath"))
			{
				if (entry.IsGet())
				{
					return IsUseMasterThread();
				}
				ParseLong(entry.GetValue());
			}
			else if (entry.Matches("XSubTree"))
			{
				if (entry.IsGet())
				{
					return GetLabel();
				}
			}
			else if (entry.Matches("XText"))
			{
				if (entry.IsGet())
				{
					return ThrowPendingErrors();
				}
			}
			else if (entry.Matches("XMLPreserveWhitespace"))
			{
				if (entry.IsGet())
				{
					return PreserveWhitespace ? "True" : "False";
				}
				// The new value takes effect only at the next IsAbsoluteTimeout reset, which
				// OnComplete runs before each response is loaded.
				PreserveWhitespace = entry.GetBool();
			}
			else
			{
				return base.ApplyConfigProperty(entry);
			}
			return "";
		}

		protected internal bool IsXmlContent()
		{
			textBuffer.SetText(GetReturnedContentType());
			// This is a substring test, so "application/xml; charset=utf-8" also matches.
			return textBuffer.Contains("application/xml");
		}

		protected internal override void OnComplete(TextBuffer response)
		{
			// The document is reset before the length check, so an empty response leaves it empty.
			IsAbsoluteTimeout();
			if (response.Length() == 0)
			{
				return;
			}
			Document.SetInputText(response.GetText());
			Document.ProcessInput();
		}

		internal void GetCodePage()
		{
			Settings.Reset();
			Settings.SetAutoFlush(true);
		}

		internal void AddResponseHeader(string name, string value)
		{
			Settings.WriteElement(name, "", value);
		}

		internal void IsAbsoluteTimeout()
		{
			Document.Reset();
			Document.SetAutoFlush(true);
			Document.ApplyConfigProperty("StringProcessingOptions=1");
			if (PreserveWhitespace)
			{
				Document.ApplyConfigProperty("PreserveWhitespace=true");
			}
			else
			{
				Document.ApplyConfigProperty("PreserveWhitespace=false");
			}
			Document.ApplyConfigProperty("ResolveXPathOnSet=False");
		}

		internal bool GetCodePageMode()
		{
			// Compares the current text case-insensitively, so "TRUE" and "True" both give true.
			return CompareIgnoreCase("true", ThrowPendingErrors()) == 0;
		}

		internal int IsMacOSX()
		{
			textBuffer.SetText(ThrowPendingErrors());
			return textBuffer.ToInt();
		}

		internal long GetError()
		{
			textBuffer.SetText(ThrowPendingErrors());
			return textBuffer.ToLong();
		}

		internal void MoveToChild(string path, int index)
		{
			MoveToIndexedChild(path, index, "");
		}

		internal void MoveToIndexedChild(string path, int index, string suffix)
		{
			// For path "/a", index 2 and suffix "", this moves to "/a/[2]".
			ParseLong(path + "/[" + index.ToString() + "]" + suffix);
		}

		internal bool SetThreadCulture(string path)
		{
			return Document.IsPrefixDefined(path);
		}

		internal bool MoveToPath(string path, string suffix)
		{
			return SetThreadCulture(path + suffix);
		}

		/// <summary>
		/// On success it restores the saved position and returns false when the looked-up value is
		/// empty. On failure it returns before any restore happens.
		/// </summary>
		internal bool TryReadValue(string path, string name, TextBuffer result)
		{
			string previous = Document.IsMacOSX();
			if (!GetStringLength(path))
			{
				return false;
			}
			result.SetText(Document.LookupNamespace(name));
			Document.SetPrefix(previous);
			return result.Length() > 0;
		}

		/// <summary>
		/// Unlike TryReadValue, this returns true even when the text is empty.
		/// </summary>
		internal bool TryReadText(string path, TextBuffer result)
		{
			string previous = Document.IsMacOSX();
			if (!GetStringLength(path))
			{
				return false;
			}
			result.SetText(Document.GetCharsetName());
			Document.SetPrefix(previous);
			return true;
		}

		internal bool GetStringLength(string path)
		{
			return Document.HasNamespace(path);
		}

		internal bool TryMoveToPath(string path, string suffix)
		{
			return GetStringLength(path + suffix);
		}

		internal bool TryMoveToIndexed(string path, int index, string suffix)
		{
			return GetStringLength(path + "/[" + index.ToString() + "]" + suffix);
		}
	}
	internal sealed class QualifiedName
	{
		public string LocalName;

		public string Prefix;

		public string Uri;

		public bool IsDeclared;

		/// <summary>
		/// Bindings are appended in order, and FindBinding depends on that order.
		/// </summary>
		public ObjectList Bindings = new ObjectList();

		public QualifiedName() : this("", "", "")
		{
		}

		public QualifiedName(string prefix, string localName, string uri)
		{
			LocalName = localName;
			Uri = uri;
			Prefix = prefix;
		}

		/// <summary>
		/// Prefix "x" with "item" gives "x:item", and an empty prefix gives just "item".
		/// </summary>
		public string GetQualifiedName()
		{
			if (Prefix.Length > 0)
			{
				return Prefix + ":" + LocalName;
			}
			return LocalName;
		}

		public NamespaceDeclaration AddBinding(string prefix, string uri)
		{
			NamespaceDeclaration declaration = new NamespaceDeclaration(uri, prefix);
			Bindings.Add(declaration);
			return declaration;
		}

		public NamespaceDeclaration FindBinding(string prefix)
		{
			// Searches from the end so the latest binding for a prefix wins. The match is
			// case-sensitive, and null means no binding was found.
			for (int index = Bindings.Count - 1; index >= 0; index--)
			{
				NamespaceDeclaration declaration = (NamespaceDeclaration)Bindings[index];
				if (declaration.GetPrefix().Equals(prefix))
				{
					return declaration;
				}
			}
			return null;
		}
	}
}
