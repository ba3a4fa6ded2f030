/*
 * Parses markup incrementally: input is appended to one StringBuilder, and Scan walks it one
 * character at a time through a state machine that records only integer offsets (raw, text, token,
 * entity and element spans) into that buffer. When a construct closes, the scanner calls the Emit,
 * StartElement and EndElement helpers. These forward events to an optional IShareEvents listener
 * and, when DOM building is on, grow a PathNode tree that FindNode and SelectNode later walk. All
 * scanner state lives in fields, so input can arrive over many AppendText, AppendChars or
 * file-chunk calls, and each call resumes where the previous one stopped. When content is not
 * retained, CompactBuffer drops consumed text and rebases every offset, and FinishParse checks
 * that the input ended in a complete state.
 */
namespace CloudStorage2
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Text;

	/// <summary>
	/// Stateful parser that owns its buffer, offsets and DOM. It is fed in order, then optionally
	/// queried through FindNode, SelectNode or ApplyConfigProperty, and returned to its start by
	/// Reset.
	/// </summary>
	internal sealed class MarkupParser : CryptoBase
	{
		/// <summary>
		/// Bit flags stored per character in the character tables. VALID_FIRST combines name-start
		/// and valid, so every character that may start a name may also continue one.
		/// </summary>
		private const int FIRSTCHARFLAGS_WHITESPACE = 1;
		private const int FIRSTCHARFLAGS_NAME_START = 2;
		private const int FIRSTCHARFLAGS_VALID = 4;
		private const int FIRSTCHARFLAGS_VALID_FIRST = FIRSTCHARFLAGS_NAME_START | FIRSTCHARFLAGS_VALID;

		/// <summary>
		/// Values of the state field that tell Scan which construct the next character belongs to;
		/// they only need to be distinct.
		/// </summary>
		private const int STATE_TEXT = 0;
		private const int STATE_IN_NAME = 1;
		private const int STATE_IN_ELEMENT = 2;
		private const int STATE_IN_ELEM_ATTRS = 3;
		private const int STATE_IN_ATTR_NAME = 4;
		private const int STATE_ATTR_SPACE_TRM = 5;
		private const int STATE_ATTR_EQ_TRM = 6;
		private const int STATE_IN_ATTR_UNQUOTE = 7;
		private const int STATE_TEXT_WS = 8;
		private const int STATE_ATTR_VALUE_SNGL = 11;
		private const int STATE_ATTR_VALUE_DBL = 12;
		private const int STATE_IN_XMLENDELEM = 13;
		private const int STATE_ENTITY_B4ELEMVAL = 14;
		private const int STATE_ENTITY_NOQUOTES = 15;
		private const int STATE_ENTITY_ATVAL_SNGL = 16;
		private const int STATE_ENTITY_ATVAL_DBL = 17;
		private const int STATE_IN_ELEM_WS = 18;
		private const int STATE_IN_COMMENT_CHECK1 = 19;
		private const int STATE_IN_COMMENT_CHECK2 = 20;
		private const int STATE_IN_XMLDECL = 21;
		private const int STATE_IN_EXC_ELEM = 22;
		private const int STATE_IN_NONXML_ELEM = 23;
		private const int STATE_IN_CDATA = 24;
		private const int STATE_IN_CDATA_CHECK = 25;
		private const int STATE_IN_NONXML_ELEM_SQUOTE = 26;
		private const int STATE_IN_NONXML_ELEM_DQUOTE = 27;
		private const int STATE_IN_NONXML_ELEM_BRACKET = 28;
		private const int STATE_IN_ENDELEM_CHECK = 29;
		private const int STATE_IN_COMMENT_CHECK3 = 30;
		private const int STATE_IN_COMMENT_VALIDATE = 31;

		/// <summary>
		/// Modes for FlushText that choose how the pending text range is reported: as text, as
		/// whitespace, as text with trailing whitespace split off, or line by line.
		/// </summary>
		private const int BUF_TEXT = 0;
		private const int BUF_WHITESPACE = 1;
		private const int BUF_SPLIT_TRAILING_WS = 2;
		private const int BUF_LINE = 3;

		/// <summary>
		/// Bits of badPrefixFlags; a set bit turns an unknown attribute or element prefix into a
		/// FireError call instead of an exception.
		/// </summary>
		private const int BADPREFIX_IGNORE_ATTRIBUTE = 1;
		private const int BADPREFIX_IGNORE_ELEMENT = 2;

		/// <summary>
		/// Value of stringFlags that makes ResolveEntityReference decode built-in entities even
		/// when no DOM is built.
		/// </summary>
		private const int XML_STRING_PROCESSING_OPTIONS_RESOLVE = 1;

		/// <summary>
		/// Matches key=value pairs in an XML declaration: group 1 is the key, group 2 an optional
		/// opening quote, and group 3 the value, read up to the matching quote or as a run of word
		/// characters when unquoted; the backreference closes with the same quote.
		/// </summary>
		private static RegexAlgorithmPattern declarationPattern;

		/// <summary>
		/// Shared per-character flag table with 65536 entries, one per UTF-16 code unit, so any
		/// char can index it directly.
		/// </summary>
		public static byte[] CharFlags;

		/// <summary>
		/// Namespace declarations per open element; EndElementName enters a scope and EndElement
		/// exits it, but only while validateMarkup is on.
		/// </summary>
		private ScopeStack2 namespaceScopes;

		private string extraNameChars;

		private string extraWhitespace;

		/// <summary>
		/// Cache for FindNode: the node found for lastXPath. Appending input clears lastXPath, so a
		/// cached lookup never outlives a change to the tree.
		/// </summary>
		private PathNode lastFoundNode;

		private string lastXPath;

		/// <summary>
		/// Start of the raw span of the construct now being scanned; CompactBuffer treats
		/// everything before it as consumed and removes it.
		/// </summary>
		private int rawStart;

		private int rawEnd;

		/// <summary>
		/// Running total of characters removed by CompactBuffer; adding it to a buffer offset gives
		/// the offset in the whole input.
		/// </summary>
		private int discardedCount;

		/// <summary>
		/// Start of the pending character-data range that FlushText reports.
		/// </summary>
		private int textStart;

		private int textEnd;

		/// <summary>
		/// Start of the current name, value or declaration body; GetNameText and GetValueText read
		/// the tokenStart..tokenEnd range.
		/// </summary>
		private int tokenStart;

		private int tokenEnd;

		/// <summary>
		/// Start of the entity name just after '&amp;'; entityEnd stops before the terminator.
		/// </summary>
		private int entityStart;

		private int entityEnd;

		/// <summary>
		/// Buffer index of the '&lt;' that opened the current tag; StartElement hands it to the new
		/// PathNode, and EndElement stores it as the node's Extent.
		/// </summary>
		private int elementOffset;

		/// <summary>
		/// Builds the shared character table once per process. Ranges first get both name bits,
		/// then a few extra code points get the valid bit alone, so those can appear inside a name
		/// but cannot start one.
		/// </summary>
		static MarkupParser()
		{
			declarationPattern = new RegexAlgorithmPattern("(\\w*)=(\"|')?((?:(?<=')[^']*)|(?:(?<=\")[^\"]*)|[\\w]*)\\2?");
			// Every entry starts at zero, so any code point the loops do not mark is neither
			// whitespace nor a name character.
			CharFlags = new byte[65536];
			// These five code points are the only ones the shared table marks as whitespace;
			// SetExtraWhitespace can add more per instance.
			CharFlags[32] |= FIRSTCHARFLAGS_WHITESPACE;
			CharFlags[9] |= FIRSTCHARFLAGS_WHITESPACE;
			CharFlags[10] |= FIRSTCHARFLAGS_WHITESPACE;
			CharFlags[13] |= FIRSTCHARFLAGS_WHITESPACE;
			CharFlags[12] |= FIRSTCHARFLAGS_WHITESPACE;
			// Two single code points are allowed to start a name, ahead of the range loops.
			CharFlags[58] |= FIRSTCHARFLAGS_VALID_FIRST;
			CharFlags[95] |= FIRSTCHARFLAGS_VALID_FIRST;
			// Each loop sets VALID_FIRST on an inclusive range of code points; the gaps between
			// ranges stay unmarked.
			int i;
			i = 65;
			while (i <= 90)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 97;
			while (i <= 122)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 192;
			while (i <= 214)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 216;
			while (i <= 246)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 248;
			while (i <= 767)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 880;
			while (i <= 893)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 895;
			while (i <= 8191)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 8204;
			while (i <= 8205)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 8304;
			while (i <= 8591)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 11264;
			while (i <= 12271)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 12289;
			while (i <= 55295)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 63744;
			while (i <= 64975)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			i = 65008;
			while (i <= 65533)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID_FIRST;
				i++;
			}
			// Code points from here on get only the VALID bit, so STATE_IN_ELEMENT rejects them as
			// the first character of a tag name while STATE_IN_NAME accepts them later.
			CharFlags[45] |= FIRSTCHARFLAGS_VALID;
			CharFlags[46] |= FIRSTCHARFLAGS_VALID;
			CharFlags[183] |= FIRSTCHARFLAGS_VALID;
			i = 48;
			while (i <= 57)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID;
				i++;
			}
			i = 768;
			while (i <= 879)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID;
				i++;
			}
			i = 8255;
			while (i <= 8256)
			{
				CharFlags[i] |= FIRSTCHARFLAGS_VALID;
				i++;
			}
		}

		/// <summary>
		/// Tests the name-start bit in the shared table, not in this instance's charTable, so
		/// characters added through SetExtraNameChars or SetLeadingDigitAllowed do not count here.
		/// </summary>
		internal static bool IsDigitChar(char c)
		{
			return (CharFlags[c] & FIRSTCHARFLAGS_NAME_START) != 0;
		}

		/// <summary>
		/// True for any character allowed inside a name, including every name-start character,
		/// because VALID_FIRST sets both bits.
		/// </summary>
		internal static bool IsNameExtraChar(char c)
		{
			return (CharFlags[c] & FIRSTCHARFLAGS_VALID) != 0;
		}

		/// <summary>
		/// Starts as the shared table. EnsureOwnCharTable swaps in a private copy before any
		/// per-instance change, so other parsers keep the defaults.
		/// </summary>
		private byte[] charTable = CharFlags;

		private int state = STATE_TEXT;

		private StringPool namePool = null;

		private string elementName = null;

		private string attributeName = null;

		/// <summary>
		/// Holds all input not yet discarded; every offset field indexes into it, and position
		/// marks how far Scan has read.
		/// </summary>
		protected internal System.Text.StringBuilder buffer = null;

		/// <summary>
		/// Turns on end-tag balance checks, namespace resolution and strict end-state checks;
		/// SetBuildDom(true) forces it on.
		/// </summary>
		private bool validateMarkup = false;

		/// <summary>
		/// When true, StartElement and EndElement grow the PathNode tree and text is appended to
		/// the current node.
		/// </summary>
		private bool buildDom = false;

		/// <summary>
		/// When false, CompactBuffer runs before each append, and GetOuterContent and
		/// GetInnerContent return empty because earlier text may be gone.
		/// </summary>
		private bool retainContent = true;

		private bool validateLessThan = true;

		private bool allowReservedChars = false;

		/// <summary>
		/// Set by the first '&lt;' seen; ValidateEndState requires it under validation and then
		/// clears it.
		/// </summary>
		private bool markupFound = false;

		private bool htmlComments = false;

		/// <summary>
		/// Qualified names of open elements in opening order; EndElement matches each end tag
		/// against it and removes the last entry.
		/// </summary>
		protected internal ObjectList openElements = null;

		protected internal ObjectList namespaceDecls = null;

		private bool recordNamespaces = true;

		private string selectedPath = "";

		private bool resolveXPathOnSet = true;

		protected internal ObjectList attributes = null;

		protected internal PathNode rootNode = null;

		protected internal PathNode currentNode = null;

		/// <summary>
		/// Both bits are on by default, so unknown prefixes are reported through FireError and
		/// resolve to an empty namespace instead of throwing.
		/// </summary>
		private int badPrefixFlags = BADPREFIX_IGNORE_ATTRIBUTE | BADPREFIX_IGNORE_ELEMENT;

		private bool reportWhitespace = true;

		/// <summary>
		/// Set while inside a SCRIPT element; STATE_IN_NAME then treats a start tag as text until
		/// the matching end tag.
		/// </summary>
		private bool inScript = false;

		private bool preserveWhitespace = false;

		private bool errorOnMissingAttribute = false;

		/// <summary>
		/// Index of the next character Scan will read; after every Parse call it equals the buffer
		/// length.
		/// </summary>
		private int position = 0;

		/// <summary>
		/// Collects an attribute value when it contains entity references, because the resolved
		/// text no longer matches a single buffer range.
		/// </summary>
		private TextBuilder attributeValue = new TextBuilder();

		private bool attributeHasEntities = false;

		/// <summary>
		/// Stays null when the listener does not implement IShareEvents; every On* method then does
		/// nothing.
		/// </summary>
		private IShareEvents events = null;

		private bool checkPendingErrors = true;

		private bool leadingDigitAllowed = false;

		private bool entityAsText = false;

		protected internal bool keepPrefixes = true;

		private bool entityEventDisabled = false;

		private bool attributeStreaming = false;

		private int stringFlags = 0;

		/// <summary>
		/// Filled by DetectEncoding and overwritten by an encoding pair in the XML declaration.
		/// </summary>
		private string detectedEncoding = "";

		/// <summary>
		/// One RouteEntry per start tag under validation, so an end tag reuses the namespace
		/// resolution of its start tag; GetStringLength also fills in URIs that are still empty.
		/// </summary>
		private System.Collections.Generic.Stack<RouteEntry> elementStack = new System.Collections.Generic.Stack<RouteEntry>();

		/// <summary>
		/// The listener is kept only when it implements IShareEvents; any other object gives a
		/// parser that raises no events.
		/// </summary>
		public MarkupParser(object listener, object owner)
			: base(owner)
		{
			if (listener is IShareEvents)
			{
				events = (IShareEvents)listener;
			}
			// Initialize creates the lists before ResetState clears them, so this call must follow
			// the field initializers.
			Initialize();
		}

		/// <summary>
		/// Drops references to the buffer, lists and tree before the base dispose; methods that
		/// read them afterwards would hit null references.
		/// </summary>
		public override void DisposeCore(bool disposing)
		{
			openElements = null;
			namespaceScopes = null;
			attributes = null;
			namespaceDecls = null;
			namePool = null;
			rootNode = null;
			currentNode = null;
			buffer = null;
			base.DisposeCore(disposing);
		}

		/// <summary>
		/// Dispatches a named option. A query returns the current value as text, such as "True",
		/// and a set applies entry's value and returns an empty string. Unmatched names go to the
		/// base class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry)
		{
			if (entry.HasName("IgnoreBadAttributePrefixes"))
			{
				if (entry.IsQuery())
				{
					return IsIgnoreBadAttributes().ToString() ?? "";
				}
				else
				{
					SetIgnoreBadAttributes(entry.AsBool());
				}
			}
			else if (entry.HasName("IgnoreBadElementPrefixes"))
			{
				if (entry.IsQuery())
				{
					return IsIgnoreBadElements().ToString() ?? "";
				}
				else
				{
					SetIgnoreBadElements(entry.AsBool());
				}
			}
			else if (entry.HasName("CacheContent"))
			{
				if (entry.IsQuery())
				{
					return IsRetainContent().ToString() ?? "";
				}
				else
				{
					SetRetainContent(entry.AsBool());
				}
			}
			else if (entry.HasName("DisableEvalEntityEvent"))
			{
				if (entry.IsQuery())
				{
					return IsEntityEventDisabled().ToString() ?? "";
				}
				else
				{
					SetUsePlatformSecurityApi(entry.AsBool());
				}
			}
			else if (entry.HasName("HTMLComments"))
			{
				if (entry.IsQuery())
				{
					return htmlComments.ToString() ?? "";
				}
				else
				{
					htmlComments = entry.AsBool();
				}
			}
			else if (entry.HasName("ResolveXPathOnSet"))
			{
				if (entry.IsQuery())
				{
					return resolveXPathOnSet.ToString() ?? "";
				}
				else
				{
					resolveXPathOnSet = entry.AsBool();
				}
			}
			else if (entry.HasName("CustomNamespace"))
			{
				// Setting passes the value, written as prefix:uri, to GetStringLength to declare a
				// namespace; a query has nothing to report and returns empty.
				if (entry.IsQuery())
				{
					return "";
				}
				else
				{
					GetStringLength(entry.Value());
				}
			}
			else if (entry.HasName("PreserveWhitespace"))
			{
				if (entry.IsQuery())
				{
					return preserveWhitespace.ToString() ?? "";
				}
				else
				{
					preserveWhitespace = entry.AsBool();
				}
			}
			else if (entry.HasName("ErrorOnEmptyAttr"))
			{
				if (entry.IsQuery())
				{
					return errorOnMissingAttribute.ToString() ?? "";
				}
				else
				{
					errorOnMissingAttribute = entry.AsBool();
				}
			}
			else if (entry.HasName("HasXPath") && !entry.IsQuery())
			{
				return HasXPathMatch(entry.Value()).ToString() ?? "";
			}
			else if (entry.HasName("CheckPendingException"))
			{
				if (entry.IsQuery())
				{
					return checkPendingErrors.ToString() ?? "";
				}
				else
				{
					checkPendingErrors = entry.AsBool();
				}
			}
			else if (entry.HasName("AllowLeadingDigit"))
			{
				if (entry.IsQuery())
				{
					return IsLeadingDigitAllowed().ToString() ?? "";
				}
				else
				{
					SetLeadingDigitAllowed(entry.AsBool());
				}
			}
			else if (entry.HasName("XContents") && entry.IsQuery())
			{
				// Query-only: the inner text of the current node, or empty with no node or when
				// content is not retained.
				return GetInnerContent();
			}
			else if (entry.HasName("RawText") && entry.IsQuery())
			{
				return GetRawText();
			}
			else if (entry.HasName("StringProcessingOptions"))
			{
				if (entry.IsQuery())
				{
					// Query returns the stringFlags integer as text.
					return IsWindowsPlatform().ToString() ?? "";
				}
				else
				{
					SetStringFlags(entry.AsInt());
				}
			}
			else if (entry.HasName("CurrentElementOffset") && entry.IsQuery())
			{
				// When content is discarded, elementOffset is relative to the compacted buffer, so
				// discardedCount is added: with 5000 characters dropped and the tag at index 12,
				// the reply is 5012.
				if (!retainContent)
					return (discardedCount + elementOffset).ToString() ?? "";
				else
					return elementOffset.ToString() ?? "";
			}
			else if (entry.HasName("ValidateLessThanSign"))
			{
				if (entry.IsQuery())
					return validateLessThan.ToString() ?? "";
				else
				{
					validateLessThan = entry.AsBool();
				}
			}
			else if (entry.HasName("AllowReservedCharacters"))
			{
				if (entry.IsQuery())
					return allowReservedChars ? "True" : "False";
				else
				{
					allowReservedChars = entry.AsBool();
				}
			}
			else if (entry.HasName("TreatEntityAsText"))
			{
				if (entry.IsQuery())
					return IsEntityAsText().ToString() ?? "";
				else
				{
					SetEntityAsText(entry.AsBool());
				}
			}
			else
			{
				return base.ApplyConfigProperty(entry);
			}
			return "";
		}

		/// <summary>
		/// Returns preserveWhitespace. Parse and ParseFromFile call base.ThrowPendingErrors
		/// explicitly, so they do not reach this method.
		/// </summary>
		protected internal bool ThrowPendingErrors()
		{
			return preserveWhitespace;
		}

		protected internal void SetWhitespacePreserved(bool value)
		{
			preserveWhitespace = value;
		}

		protected internal bool IsEntityAsText()
		{
			return entityAsText;
		}

		protected internal void SetEntityAsText(bool value)
		{
			entityAsText = value;
		}

		protected internal bool HasStatus()
		{
			return keepPrefixes;
		}

		protected internal void SetKeepPrefixes(bool value)
		{
			keepPrefixes = value;
		}

		protected internal bool IsEntityEventDisabled()
		{
			return entityEventDisabled;
		}

		protected internal void SetUsePlatformSecurityApi(bool value)
		{
			entityEventDisabled = value;
		}

		protected internal bool IsMacOSX()
		{
			return attributeStreaming;
		}

		protected internal void SetAttributeStreaming(bool value)
		{
			attributeStreaming = value;
		}

		protected internal int IsWindowsPlatform()
		{
			return stringFlags;
		}

		protected internal void SetStringFlags(int value)
		{
			stringFlags = value;
		}

		/* General Methods */
		public void GetStringLength(string definition)
		{
			// Takes a prefix:uri string and splits it at the first colon, so "ns:urn:x" gives
			// prefix "ns" and URI "urn:x". A string with no colon is ignored.
			int colon = definition.IndexOf(":", System.StringComparison.Ordinal);
			if (colon > -1)
			{
				string prefix = ByteArrayHelper.SubstringBetween(definition, 0, colon);
				string uri = ByteArrayHelper.SubstringStartingAt(definition, colon + 1);
				NamespaceDeclaration declaration = new NamespaceDeclaration(uri, prefix);
				if (recordNamespaces)
					namespaceDecls.Add((object)declaration);
				// While validated elements are open, the URI is written into each open RouteEntry
				// with this prefix whose BasePath is still empty, and the scope is not touched;
				// with none open, it is declared in the current scope.
				int count = elementStack.Count;
				if (count > 0)
				{
					System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)elementStack.GetEnumerator();
					while (enumerator.MoveNext())
					{
						RouteEntry entry = (RouteEntry)enumerator.Current;
						if (entry.Owner.Equals(prefix) && entry.BasePath.Equals(""))
							entry.BasePath = uri;
					}
				}
				else
				{
					namespaceScopes.Declare(declaration);
				}
			}
		}

		/// <summary>
		/// Returns resolveXPathOnSet. ParseFromFile reads the charset through base.GetCharsetName,
		/// not through this method.
		/// </summary>
		public bool GetCharsetName()
		{
			return resolveXPathOnSet;
		}

		public void SetXPathResolved(bool value)
		{
			resolveXPathOnSet = value;
		}

		public void SetIgnoreBadAttributes(bool value)
		{
			// Sets or clears only the attribute bit and leaves the element bit as it was.
			badPrefixFlags = value ? (badPrefixFlags | BADPREFIX_IGNORE_ATTRIBUTE) : (badPrefixFlags & ~BADPREFIX_IGNORE_ATTRIBUTE);
		}

		public bool IsIgnoreBadAttributes()
		{
			return (badPrefixFlags & BADPREFIX_IGNORE_ATTRIBUTE) != 0;
		}

		public void SetIgnoreBadElements(bool value)
		{
			badPrefixFlags = value ? (badPrefixFlags | BADPREFIX_IGNORE_ELEMENT) : (badPrefixFlags & ~BADPREFIX_IGNORE_ELEMENT);
		}

		public bool IsIgnoreBadElements()
		{
			return (badPrefixFlags & BADPREFIX_IGNORE_ELEMENT) != 0;
		}

		/// <summary>
		/// The raw text of the last construct whose span the scanner recorded.
		/// </summary>
		public string GetRawText()
		{
			return buffer.ToString(rawStart, (rawEnd) - (rawStart));
		}

		public string GetContentText()
		{
			return buffer.ToString(textStart, (textEnd) - (textStart));
		}

		public string GetNameText()
		{
			return buffer.ToString(tokenStart, (tokenEnd) - (tokenStart));
		}

		/// <summary>
		/// With entity references, the segment after the last entity is appended to attributeValue
		/// before the accumulated text is returned. Otherwise the value is read straight from the
		/// buffer, and an empty or reversed token range gives "".
		/// </summary>
		public string GetValueText()
		{
			if (attributeHasEntities)
			{
				if (tokenStart < tokenEnd)
					attributeValue.Add(buffer.ToString(tokenStart, (tokenEnd) - (tokenStart)));
				return attributeValue.AsString();
			}
			else
			{
				return (tokenEnd <= tokenStart) ? "" : buffer.ToString(tokenStart, (tokenEnd) - (tokenStart));
			}
		}

		public string GetTextRange(int start, int stop)
		{
			return buffer.ToString(start, (stop) - (start));
		}

		/// <summary>
		/// Creates the collections once; ResetState clears them and replaces the buffer and name
		/// pool.
		/// </summary>
		private void Initialize()
		{
			openElements = new ObjectList();
			namespaceScopes = new ScopeStack2();
			attributes = new ObjectList();
			namespaceDecls = new ObjectList();
			ResetState();
		}

		/// <summary>
		/// Restores scanner, offset and tree state and starts a fresh buffer and StringPool. The
		/// character table and option flags are left as they are.
		/// </summary>
		private void ResetState()
		{
			state = STATE_TEXT;
			inScript = false;
			elementName = "";
			attributeName = "";
			position = 0;
			elementOffset = 0;
			rawStart = 0;
			rawEnd = 0;
			discardedCount = 0;
			textStart = 0;
			textEnd = 0;
			tokenStart = 0;
			tokenEnd = 0;
			entityStart = 0;
			entityEnd = 0;
			openElements.Clear();
			namespaceScopes.Reset();
			rootNode = null;
			currentNode = null;
			attributes.Clear();
			namespaceDecls.Clear();
			namePool = new StringPool();
			buffer = new System.Text.StringBuilder();
			SetCharsetName("utf-8");
		}

		/// <summary>
		/// Compares local names only and returns the first match. A missing name gives "" unless
		/// errorOnMissingAttribute is set, in which case code 107 is thrown.
		/// </summary>
		internal string FindAttributeValue(string name)
		{
			for (int index = 0; index < attributes.Count; index++)
			{
				NodeAttribute attribute = (NodeAttribute)attributes[index];
				if (attribute.GetLocalName().Equals(name))
				{
					return attribute.GetValue();
				}
			}
			if (errorOnMissingAttribute)
				throw new CryptoException(107, "Attribute does not exist.");
			return "";
		}

		public string GetAttribute(string name)
		{
			return FindAttributeValue(name);
		}

		/// <summary>
		/// Flushes pending text and checks that the input ended cleanly; requireDom true makes a
		/// missing DOM an error when DOM building is on.
		/// </summary>
		public void FinishParse()
		{
			ValidateEndState(true);
		}

		public void AddText(string text)
		{
			AppendText(text);
		}

		/// <summary>
		/// Inspects the leading bytes for a byte order mark and sets detectedEncoding. For a UTF-8
		/// or UTF-32 mark it returns with those bytes consumed. Otherwise it decodes the first tag
		/// and passes it to AppendText, so that tag is parsed before the caller reads the rest.
		/// </summary>
		private void DetectEncoding(StreamAdapter stream)
		{
			detectedEncoding = "";
			bool hasUtf16Bom = false;
			BitWriter header = new BitWriter();
			// Values from stream.Vr() are masked to their low 8 bits before being compared with
			// the mark patterns.
			int first = stream.Vr() & 0xff;
			int second = stream.Vr() & 0xff;
			int third = stream.Vr() & 0xff;
			if (first == 0xef && second == 0xbb && third == 0xbf)
			{
				detectedEncoding = "UTF-8";
			}
			else
			{
				int fourth = stream.Vr() & 0xff;
				// The fourth value is taken only when the first three are not the UTF-8 mark.
				if (first == 0 && second == 0 && third == 0xfe && fourth == 0xff)
				{
					detectedEncoding = "UTF-32BE";
				}
				else if (first == 0xff && second == 0xfe && third == 0 && fourth == 0)
				{
					detectedEncoding = "UTF-32LE";
				}
				else if (first == 0xfe && second == 0xff)
				{
					detectedEncoding = "UTF-16BE";
					hasUtf16Bom = true;
				}
				else if (first == 0xff && second == 0xfe)
				{
					detectedEncoding = "UTF-16LE";
					hasUtf16Bom = true;
				}
				if (!ByteArrayHelper.IsEmptyText(detectedEncoding))
				{
					/* Two bytes after a UTF-16 BOM (FEFF or FFFE) are kept,
					* since the following character might be '<'.
					*/
					if (!hasUtf16Bom)
						return;
					header.Add(new byte[] { (byte)third, (byte)fourth });
				}
				else
				{
					// With no mark, two four-byte patterns with interleaved zero bytes select
					// UTF-16 big or little endian; anything else is taken as UTF-8. All four bytes
					// are kept as text to parse.
					if (first == 0 && second == 0x3c && third == 0 && fourth == 0x3f)
					{
						detectedEncoding = "UTF-16BE";
					}
					else if (first == 0x3c && second == 0 && third == 0x3f && fourth == 0)
					{
						detectedEncoding = "UTF-16LE";
					}
					else
					{
						detectedEncoding = "UTF-8";
					}
					header.Add(new byte[] { (byte)first, (byte)second, (byte)third, (byte)fourth });
				}
				// Collects values until one equals 0x3e or stream.VN() is no longer positive.
				byte last = 0;
				bool more;
				do
				{
					last = (byte)(stream.Vr() & 0xff);
					header.AddByte(last);
					more = last != 0x3e && stream.VN() > 0;
				}
				while (more);
				string text = ByteArrayHelper.TextInCharset(header.GetBytes(), detectedEncoding);
				// Keeps adding bytes while the decoded text does not end with '>', since in a
				// multi-byte encoding the stop byte may fall inside an unfinished character.
				while (!text.EndsWith(">", System.StringComparison.Ordinal) && stream.VN() > 0)
				{
					header.AddByte((byte)(stream.Vr() & 0xff));
					text = ByteArrayHelper.TextInCharset(header.GetBytes(), detectedEncoding);
				}
				AppendText(text);
			}
		}

		/// <summary>
		/// Opens the file, detects its encoding, then reads chars through a reader in that charset,
		/// appending and parsing each chunk in turn. After the last chunk, a built DOM is selected
		/// at its root. IOException is wrapped as code 303.
		/// </summary>
		public void ParseFromFile(string fileName)
		{
			StreamAdapter stream = null;
			TextReader reader = null;
			lastXPath = "";
			try
			{
				stream = new FileEncryptor(fileName);
				DetectEncoding(stream);
				SetCharsetName(detectedEncoding);
				// The charset comes from base.GetCharsetName after SetCharsetName stored the
				// detected encoding, so the reader decodes with it.
				reader = ThreadWaiter.ReaderFor(new StreamWrapper(stream), base.GetCharsetName());
				char[] chunk = new char[10000];
				int count = 0;
				while ((count = reader.Read(chunk, 0, chunk.Length)) > 0)
				{
					if (retainContent)
					{
						buffer.Append(chunk, 0, count);
					}
					else
					{
						// Compaction runs before the append so only consumed text is dropped and
						// the new chunk lands after the kept tail.
						CompactBuffer();
						buffer.Append(chunk, 0, count);
					}
					// Scan always consumes up to its end argument, so before the append the buffer
					// length equals position, and position + count is the new buffer end.
					Parse(position + count);
					if (checkPendingErrors)
						base.ThrowPendingErrors();
				}
				if (rootNode != null)
				{
					// ValidateXPath("/") makes the root the current node; FindNode turns "/" into
					// an empty relative path with no tokens and returns rootNode.
					ValidateXPath("/");
				}
			}
			catch (System.IO.IOException ex)
			{
				throw new CryptoException(ex, 303, "Could not parse XML file: " + CryptoException.ExceptionMessage(ex));
			}
			finally
			{
				if (reader != null)
				{
					try
					{
						reader.Close();
					}
					catch (System.IO.IOException)
					{
					}
				}
				// The stream is passed to stream.VF() only when no reader was created; errors
				// there and from reader.Close are ignored so they cannot hide the original
				// exception.
				if (reader == null && stream != null)
				{
					try
					{
						stream.VF();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public void ResetParser()
		{
			Reset();
		}

		public bool ContainsXPath(string path)
		{
			return HasXPathMatch(path);
		}

		/// <summary>
		/// Same test as SelectNode, but without a DOM it returns false instead of throwing; null,
		/// empty and "." give false.
		/// </summary>
		public bool CanSelectNode(string path)
		{
			if (((object)path != null && !path.Equals("")) && !path.Equals("."))
			{
				if (rootNode == null)
				{
					return false;
				}
				return SelectNode(path);
			}
			return false;
		}

		public void SetRetainContent(bool value)
		{
			retainContent = value;
		}

		public bool IsRetainContent()
		{
			return retainContent;
		}

		public ObjectList GetAttributes()
		{
			return attributes;
		}

		internal void AddAttribute(string name, string namespaceUri, string prefix, string value)
		{
			attributes.Add((object)new NodeAttribute(name, namespaceUri, prefix, value));
		}

		/// <summary>
		/// Returns a new empty list rather than null when no node is current.
		/// </summary>
		public ObjectList GetCurrentChildren()
		{
			if (currentNode == null)
				return new ObjectList();
			else
				return currentNode.GetChildren();
		}

		public string GetExtraNameChars()
		{
			return (object)extraNameChars == null ? "" : extraNameChars;
		}

		/// <summary>
		/// Adds each character as both name-start and valid in a private table. It only adds: null
		/// or empty input is ignored, and earlier additions stay even though only the last string
		/// is kept for GetExtraNameChars.
		/// </summary>
		public void SetExtraNameChars(string chars)
		{
			if ((object)chars == null || chars.Length == 0)
				return;
			EnsureOwnCharTable();
			for (int index = 0; index < chars.Length; index++)
			{
				charTable[chars[index]] |= FIRSTCHARFLAGS_VALID_FIRST;
			}
			extraNameChars = chars;
		}

		public string GetExtraWhitespace()
		{
			return (object)extraWhitespace == null ? "" : extraWhitespace;
		}

		/// <summary>
		/// Adds whitespace characters to a private table; like SetExtraNameChars, it never removes
		/// earlier additions.
		/// </summary>
		public void SetExtraWhitespace(string chars)
		{
			if ((object)chars == null || chars.Length == 0)
				return;
			EnsureOwnCharTable();
			for (int index = 0; index < chars.Length; index++)
			{
				charTable[chars[index]] |= FIRSTCHARFLAGS_WHITESPACE;
			}
			extraWhitespace = chars;
		}

		public bool IsLeadingDigitAllowed()
		{
			return leadingDigitAllowed;
		}

		/// <summary>
		/// For true, copies the table and sets the name-start bit on 48 to 57, which the shared
		/// table marks as valid only. For false, the bit is cleared only in a private table, since
		/// the shared table never had it.
		/// </summary>
		public void SetLeadingDigitAllowed(bool value)
		{
			if (value)
				EnsureOwnCharTable();
			for (int index = 48; index < 58; index++)
			{
				if (value)
					charTable[index] |= FIRSTCHARFLAGS_NAME_START;
				else if (charTable != CharFlags)
					charTable[index] &= unchecked((byte)~FIRSTCHARFLAGS_NAME_START);
			}
			leadingDigitAllowed = value;
		}

		public bool IsWhitespaceReported()
		{
			return reportWhitespace;
		}

		public void SetWhitespaceReported(bool value)
		{
			reportWhitespace = value;
		}

		/// <summary>
		/// A DOM needs validation and the full buffer, because node spans index into it, so true
		/// forces both on. False turns retention off but leaves validation as it was.
		/// </summary>
		public void SetBuildDom(bool value)
		{
			buildDom = value;
			if (value)
			{
				validateMarkup = true;
				retainContent = true;
			}
			else
			{
				retainContent = false;
			}
		}

		public int GetReadPosition()
		{
			return position;
		}

		/// <summary>
		/// Clearing lastXPath drops the FindNode cache, because new input can change the tree.
		/// </summary>
		public void AppendText(string text)
		{
			lastXPath = "";
			if (retainContent)
			{
				buffer.Append(text);
			}
			else
			{
				CompactBuffer();
				buffer.Append(text);
			}
			int length = text.Length;
			Parse(position + length);
		}

		/// <summary>
		/// Null chars or a negative offset are ignored. A count reaching past the array is clipped:
		/// offset 8 and count 5 on a 10-char array append 2 chars.
		/// </summary>
		public void AppendChars(char[] chars, int offset, int count)
		{
			if (chars == null || offset < 0)
			{
				return;
			}
			lastXPath = "";
			if (offset + count > chars.Length)
			{
				count = chars.Length - offset;
			}
			if (retainContent)
			{
				buffer.Append(chars, offset, count);
			}
			else
			{
				CompactBuffer();
				buffer.Append(chars, offset, count);
			}
			lastXPath = "";
			Parse(position + count);
		}

		/// <summary>
		/// Reports text still pending as a text event before clearing, so trailing content is not
		/// lost. Then scanner state, tree, selection and the stored error are cleared, while
		/// options and the character table are kept.
		/// </summary>
		public void Reset()
		{
			// If no text range has been recorded yet while scanning text or an entity, the range
			// is stretched to the read position so the pending characters are flushed.
			if (textStart >= textEnd && (state == STATE_TEXT || state == STATE_TEXT_WS ||
				state == STATE_ENTITY_B4ELEMVAL))
				textEnd = position;
			FlushText(BUF_TEXT);
			ResetState();
			selectedPath = "";
			lastXPath = "";
			lastFoundNode = null;
			SetError(null);
			markupFound = false;
		}

		/// <summary>
		/// Runs the end checks in this order: flush pending text, open elements (206), missing DOM
		/// (210), unfinished construct (205), then no markup at all under validation (205).
		/// </summary>
		internal void ValidateEndState(bool requireDom)
		{
			rawEnd = position;
			if (textStart >= textEnd && (state == STATE_TEXT || state == STATE_TEXT_WS ||
				state == STATE_ENTITY_B4ELEMVAL))
				textEnd = position;
			// Trailing whitespace is split off, so input ending in "abc  " reports "abc" as text
			// and "  " as whitespace.
			FlushText(BUF_SPLIT_TRAILING_WS);
			if (validateMarkup)
			{
				if (openElements.Count > 0)
				{
					throw new CryptoException(206, "Document contains unbalanced elements.");
				}
			}
			if (buildDom)
			{
				if (requireDom && currentNode == null)
				{
					throw new CryptoException(210, "DOM tree unavailable: no XML markup was found in input text.");
				}
			}
			if (state != STATE_TEXT && state != STATE_TEXT_WS)
			{
				throw new CryptoException(205, "Invalid end state for parser.");
			}
			if (validateMarkup && !markupFound)
			{
				throw new CryptoException(205, "no XML markup was found in input text.");
			}
			markupFound = false;
		}

		/// <summary>
		/// Spans currentNode.Index to currentNode.Offset, where EndElement sets Offset to the
		/// position just after the end tag.
		/// </summary>
		public string GetOuterContent()
		{
			if (currentNode == null || !retainContent)
			{
				return "";
			}
			else
				return GetSpan(currentNode.Index, currentNode.Offset);
		}

		/// <summary>
		/// Spans currentNode.Level to currentNode.Extent; EndElement sets Extent to the '&lt;' of
		/// the end tag, or to Level for an empty element, which gives "".
		/// </summary>
		public string GetInnerContent()
		{
			if (currentNode == null || !retainContent)
			{
				return "";
			}
			else
				return GetSpan(currentNode.Level, currentNode.Extent);
		}

		public string GetSpan(int start, int stop)
		{
			return buffer.ToString(start, (stop) - (start));
		}

		public string GetCurrentName()
		{
			if (currentNode == null)
			{
				return "";
			}
			else
				return currentNode.GetName();
		}

		public string GetParentName()
		{
			if (currentNode == null || currentNode.GetParent() == null)
			{
				return "";
			}
			else
				return currentNode.GetParent().GetName();
		}

		/// <summary>
		/// Reports the current node's child count, or 0 with no current node.
		/// </summary>
		public int GetCurrentOffset()
		{
			if (currentNode == null)
			{
				return 0;
			}
			else
				return currentNode.GetChildCount();
		}

		public string GetCurrentValue()
		{
			if (currentNode == null)
			{
				return "";
			}
			else
				return currentNode.GetText();
		}

		public string GetSelectedPath()
		{
			return selectedPath;
		}

		/// <summary>
		/// Null, empty and "." paths and a missing tree all give false without a lookup.
		/// </summary>
		public bool HasXPathMatch(string path)
		{
			if (((object)path != null && !path.Equals("")) && !path.Equals("."))
			{
				if (rootNode == null)
				{
					return false;
				}
				return FindNode(path) != null;
			}
			return false;
		}

		/// <summary>
		/// Only absolute paths are served from the cache, since a relative result depends on
		/// currentNode, which SelectNode changes.
		/// </summary>
		public PathNode FindNode(string path)
		{
			if (path.Equals(lastXPath) && lastXPath.StartsWith("/", System.StringComparison.Ordinal))
			{
				return lastFoundNode;
			}
			else
			{
				lastXPath = path;
				bool absolute = false;
				if (path.StartsWith("/", System.StringComparison.Ordinal))
				{
					absolute = true;
					// The leading slash is removed and absolute is set. A relative path with no
					// current node also starts at the root.
					path = ByteArrayHelper.SubstringStartingAt(path, 1);
				}
				PathNode node = null;
				if (absolute || currentNode == null)
				{
					node = rootNode;
				}
				else
				{
					node = currentNode;
				}
				// Quote-aware splitting keeps a '/' inside a quoted part from creating an extra
				// step.
				StringTokenizer2 tokenizer = new StringTokenizer2(path, "/");
				tokenizer.SetQuoteAware(true);
				if (tokenizer.HasMoreTokens() && node != null)
				{
					node = node.Select(tokenizer, absolute);
				}
				lastFoundNode = node;
				return node;
			}
		}

		/// <summary>
		/// Throws code 207 when a real path selects nothing; null, empty and "." are accepted and
		/// change nothing.
		/// </summary>
		public void ValidateXPath(string path)
		{
			if (((object)path != null && !path.Equals("")) && !path.Equals("."))
			{
				if (!SelectNode(path))
				{
					throw new CryptoException(207, "Invalid XPath.");
				}
			}
		}

		/// <summary>
		/// On a match, the found node becomes current and the attributes and namespace lists become
		/// that node's own lists. selectedPath is set to the node's resolved path when
		/// resolveXPathOnSet is on, otherwise to the path as given.
		/// </summary>
		public bool SelectNode(string path)
		{
			if (((object)path != null && !path.Equals("")) && !path.Equals("."))
			{
				if (rootNode == null)
				{
					// Code 210 is thrown only for a real path with no tree built.
					throw new CryptoException(210, "DOM tree unavailable (set BuildDOM to true and reparse).");
				}
				PathNode node = FindNode(path);
				if (node != null)
				{
					currentNode = node;
					attributes = currentNode.Attributes;
					namespaceDecls = currentNode.NamespaceDeclarations;
					if (resolveXPathOnSet)
					{
						path = node.GetPath();
					}
					selectedPath = path;
				}
				return node != null;
			}
			return false;
		}

		/// <summary>
		/// Lenient when validation is off or reserved characters are allowed; the scanner's strict
		/// checks all depend on this being false.
		/// </summary>
		private bool IsLenient()
		{
			return (!validateMarkup || allowReservedChars);
		}

		/// <summary>
		/// Empty entity text is ignored. Otherwise it goes out as text, and the raw and text starts
		/// move past the entity so it is not reported again.
		/// </summary>
		private void FlushEntityText(string text)
		{
			if (!(text.Length > 0))
				return;
			OnText(text);
			if (buildDom && currentNode != null)
			{
				currentNode.AppendText(text);
			}
			rawStart = rawEnd;
			textStart = textEnd;
		}

		/// <summary>
		/// Reports textStart..textEnd according to mode and then moves the starts forward. With an
		/// empty range, textStart jumps to position, except in STATE_TEXT_WS without whitespace
		/// preservation.
		/// </summary>
		private void FlushText(int mode)
		{
			if (!(textStart < textEnd))
			{
				if (preserveWhitespace || !(state == STATE_TEXT_WS))
					textStart = position;
			}
			else
			{
				string text;
				int stop;
				switch (mode)
				{
				case BUF_TEXT:
					text = GetContentText();
					OnText(text);
					if (buildDom && currentNode != null)
					{
						currentNode.AppendText(text);
					}
					break;
				case BUF_WHITESPACE:
					OnWhitespace(GetContentText());
					break;
				case BUF_SPLIT_TRAILING_WS:
					stop = textEnd;
					if (!preserveWhitespace)
					{
						while ((stop > textStart) && ((charTable[buffer[(stop - 1)]] & FIRSTCHARFLAGS_WHITESPACE) != 0))
						{
							stop--;
						}
					}
					if (stop > textStart)
					{
						text = buffer.ToString(textStart, (stop) - (textStart));
						OnText(text);
						if (buildDom && currentNode != null)
						{
							currentNode.AppendText(text);
						}
					}
					if (stop < textEnd)
					{
						OnWhitespace(buffer.ToString(stop, (textEnd) - (stop)));
					}
					break;
				// Emits the line without its trailing whitespace and leaves textStart at the cut,
				// so that whitespace stays pending for the next flush. For "ab\n" at 0..3, "ab" is
				// emitted and textStart becomes 2.
				case BUF_LINE:
					stop = textEnd;
					while ((stop > textStart) && ((charTable[buffer[(stop - 1)]] & FIRSTCHARFLAGS_WHITESPACE) != 0))
					{
						stop--;
					}
					if (stop > textStart)
					{
						text = buffer.ToString(textStart, (stop) - (textStart));
						OnText(text);
						rawStart = rawEnd;
						if (buildDom && currentNode != null)
						{
							currentNode.AppendText(text);
						}
					}
					textStart = stop;
					// Returns early so the common update below does not move textStart past the
					// held whitespace.
					return;
				}
				rawStart = rawEnd;
				textStart = textEnd;
			}
		}

		/// <summary>
		/// Compares characters in place for the five built-in names and numeric references ('#'
		/// then 'x' for hex, else decimal). A name it does not know, or a number that fails to
		/// parse, leaves target empty, which tells the caller to keep the reference literal.
		/// </summary>
		private void DecodeBuiltinEntity(System.Text.StringBuilder source, int start, int stop, TextBuilder target)
		{
			int length = stop - start;
			if (length == 2 && source[start] == 'l' && source[start + 1] == 't')
			{
				target.Add('<');
			}
			else if (length == 2 && source[start] == 'g' && source[start + 1] == 't')
			{
				target.Add('>');
			}
			else if (length == 3 && source[start] == 'a' && source[start + 1] == 'm' && source[start + 2] == 'p')
			{
				target.Add('&');
			}
			else if (length == 4 && source[start] == 'a' && source[start + 1] == 'p' && source[start + 2] == 'o' && source[start + 3] == 's')
			{
				target.Add('\'');
			}
			else if (length == 4 && source[start] == 'q' && source[start + 1] == 'u' && source[start + 2] == 'o' && source[start + 3] == 't')
			{
				target.Add('"');
			}
			else if (length > 0 && source[start] == '#')
			{
				try
				{
					if (source[start + 1] == 'x')
					{
						target.Add((char)ByteArrayHelper.ParseHex(source.ToString(start + 2, (stop) - (start + 2))));
					}
					else
					{
						target.Add((char)System.Int32.Parse(source.ToString(start + 1, (stop) - (start + 1))));
					}
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Decodes only when a DOM is built or the resolve option is set. Otherwise, or when
		/// decoding fails, the reference is rebuilt as '&amp;' plus the name, with ';' only if that
		/// was the terminator. Then, unless disabled, the listener may replace the text.
		/// </summary>
		private string ResolveEntityReference(char terminator)
		{
			TextBuilder result = new TextBuilder(16);
			if (buildDom || stringFlags == XML_STRING_PROCESSING_OPTIONS_RESOLVE)
			{
				DecodeBuiltinEntity(buffer, entityStart, entityEnd, result);
			}
			if (result.CharCount() == 0)
			{
				string name = GetTextRange(entityStart, entityEnd);
				// In strict mode an empty name means a bare '&'; the message quotes the character
				// at entityStart - 1, which is that '&'.
				if (!IsLenient() && ByteArrayHelper.IsEmptyText(name))
					throw new CryptoException(204, "Unescaped character " + buffer[entityStart - 1] + " in the XML");
				result.Add('&');
				result.Add(name);
				if (terminator == ';')
				{
					result.Add(terminator);
				}
			}
			if (!entityEventDisabled)
			{
				string entityName = GetTextRange(entityStart, entityEnd);
				ResolveEntity(entityName, result);
			}
			return result.AsString();
		}

		/* Element Methods */
		private void EndElementName()
		{
			// Interns the tag name, then, under validation, opens a namespace scope and records
			// the name, so the xmlns attributes that follow are declared in this element's scope.
			elementName = namePool.Intern(buffer, tokenStart, tokenEnd);
			tokenStart = position;
			attributeName = "";
			if (validateMarkup)
			{
				namespaceScopes.Enter();
				openElements.Add((object)elementName);
			}
		}

		private void EndAttributeName()
		{
			attributeName = namePool.Intern(buffer, tokenStart, tokenEnd);
			tokenStart = position;
		}

		/// <summary>
		/// Under validation, an attribute starting with "xmlns" declares a namespace: plain "xmlns"
		/// gives prefix "" and "xmlns:p" gives "p". Attributes already read in the same tag with
		/// that prefix take the new URI. Any other attribute is forwarded or split and stored.
		/// </summary>
		private void EndAttribute()
		{
			if (validateMarkup && attributeName.StartsWith("xmlns", System.StringComparison.Ordinal))
			{
				string prefix = "";
				int colon = attributeName.IndexOf(":", System.StringComparison.Ordinal);
				if (colon > 0)
					prefix = ByteArrayHelper.SubstringStartingAt(attributeName, colon + 1);
				string uri = GetNameText();
				NamespaceDeclaration declaration = new NamespaceDeclaration(uri, prefix);
				if (recordNamespaces)
				{
					namespaceDecls.Add((object)declaration);
				}
				namespaceScopes.Declare(declaration);
				for (int index = 0; index < attributes.Count; index++)
				{
					NodeAttribute attribute = (NodeAttribute)attributes[index];
					if (attribute != null && prefix.Equals(attribute.GetPrefix()))
					{
						attribute.SetScope(uri);
					}
				}
				OnNamespace(prefix, uri);
			}
			else
			{
				if (attributeStreaming)
				{
					ForwardAttribute(attributeName, GetValueText());
				}
				else
				{
					RouteEntry entry;
					try
					{
						// SplitAttributeName throws for an unknown prefix when such errors are not
						// ignored; the catch keeps the attribute under its unsplit name.
						entry = SplitAttributeName(attributeName);
					}
					catch (CryptoException)
					{
						entry = new RouteEntry(attributeName);
					}
					AddAttribute(entry.Name, entry.BasePath, entry.Owner, GetValueText());
				}
			}
			// Clears the name and resets the token start and entity flag, so the next attribute
			// starts clean.
			attributeName = "";
			tokenStart = position;
			attributeHasEntities = false;
		}

		/// <summary>
		/// A self-closing tag produces a start and an end with the same name, in that order.
		/// </summary>
		private void EmptyElement()
		{
			StartElement(true);
			EndElement(true);
		}

		private void StartElement(bool isEmpty)
		{
			// The SCRIPT check ignores case; it is only marked here and cleared by the matching
			// end tag.
			if (elementName.Length == 6 && ByteArrayHelper.SameIgnoringCase("SCRIPT", elementName))
			{
				inScript = true;
			}
			if (buildDom || validateMarkup)
			{
				RouteEntry entry;
				if (validateMarkup)
				{
					// Under validation, the name is resolved against the namespace scopes and
					// pushed on elementStack for the end tag. Without validation, the prefix is
					// kept or stripped and no namespace is looked up.
					entry = ResolveElementName(elementName, true);
				}
				else
				{
					entry = new RouteEntry(keepPrefixes ? elementName : StripPrefix(elementName));
				}
				OnStartElement(entry.BasePath, entry.Name, elementName, isEmpty);
				if (buildDom)
				{
					// The new node takes the current attribute and namespace lists and the tag
					// offsets. The first node without a parent becomes rootNode, and later ones
					// are appended to their parent.
					currentNode = new PathNode(currentNode, entry, attributes, namespaceDecls, elementOffset, position);
					if (currentNode.GetParent() == null)
						rootNode = currentNode;
					else
						currentNode.GetParent().AppendChild(currentNode);
					// A lookup that found nothing is forgotten, so the same path is tried again
					// against the grown tree.
					if (lastFoundNode == null && lastXPath != null && lastXPath.Length > 0)
						lastXPath = "";
				}
			}
			else
			{
				OnStartElement("", keepPrefixes ? elementName : StripPrefix(elementName), elementName, isEmpty);
			}
			rawStart = rawEnd;
		}

		/// <summary>
		/// Flushes pending text before anything else, so that text belongs to the closing element.
		/// Then it records the node's spans, raises the end event, moves back to the parent, and,
		/// under validation, checks balance and closes the namespace scope.
		/// </summary>
		private void EndElement(bool isEmpty)
		{
			FlushText(BUF_TEXT);
			string name = isEmpty ? elementName : namePool.Intern(buffer, tokenStart, tokenEnd);
			if (inScript && ByteArrayHelper.SameIgnoringCase(name, "SCRIPT"))
			{
				inScript = false;
			}
			if (buildDom || validateMarkup)
			{
				RouteEntry entry;
				if (validateMarkup)
				{
					entry = ResolveElementName(name, false);
				}
				else
				{
					entry = new RouteEntry(keepPrefixes ? name : StripPrefix(name));
				}
				PathNode parent;
				if (buildDom && currentNode != null)
				{
					currentNode.Offset = position;
					if (isEmpty)
					{
						currentNode.Extent = currentNode.Level;
					}
					else
					{
						currentNode.Extent = elementOffset;
					}
					// With whitespace preserved and no text collected, whitespace-only content
					// between the tags becomes the node's text.
					if (preserveWhitespace && currentNode.GetText().Length == 0)
					{
						if (currentNode.Extent > currentNode.Level)
						{
							bool allWhitespace = true;
							string content;
							for (int index = currentNode.Level; allWhitespace && index < currentNode.Extent; index++)
							{
								if ((charTable[buffer[index]] & FIRSTCHARFLAGS_WHITESPACE) == 0)
									allWhitespace = false;
							}
							content = GetSpan(currentNode.Level, currentNode.Extent);
							if (allWhitespace)
								currentNode.SetText(content);
						}
					}
				}
				// The parent is taken before the event. The root has none, so currentNode stays on
				// the root after the document closes and the tree stays reachable.
				parent = currentNode == null ? null : currentNode.GetParent();
				OnEndElement(entry.BasePath, entry.Name, name, isEmpty);
				if (buildDom && parent != null)
					currentNode = parent;
				if (validateMarkup)
				{
					// The end tag must equal ListUtil.y(openElements), otherwise code 201 is
					// thrown; on a match the last open name is removed.
					if (openElements.IsEmpty() || !name.Equals(ListUtil.y(openElements)))
					{
						throw new CryptoException(201, "Unbalanced element tag: " + name);
					}
					openElements.RemoveAt(openElements.Count - 1);
					// An end event is raised for each namespace declared in this element before
					// its scope is exited.
					System.Collections.Generic.IList<NamespaceDeclaration> scope = namespaceScopes.GetCurrentScope();
					if (scope != null)
					{
						NamespaceDeclaration declaration = null;
						for (int index = 0; index < scope.Count; index++)
						{
							declaration = scope[index];
							OnNamespaceEnd(declaration.GetUri());
						}
					}
					namespaceScopes.Exit();
				}
			}
			else
			{
				OnEndElement("", keepPrefixes ? name : StripPrefix(name), name, isEmpty);
			}
			tokenStart = position;
			rawStart = rawEnd;
		}

		/// <summary>
		/// The token range was set by the scanner to the comment body without the surrounding
		/// dashes.
		/// </summary>
		private void EmitComment()
		{
			FlushText(BUF_TEXT);
			OnComment(GetNameText());
			rawStart = rawEnd;
		}

		/// <summary>
		/// The token range holds the text between "&lt;?" and "?&gt;". Pairs after the first space
		/// are read with declarationPattern: for `xml version="1.0" encoding="UTF-8"` the keys are
		/// version and encoding. An encoding key updates detectedEncoding.
		/// </summary>
		private void EmitXmlDeclaration()
		{
			FlushText(BUF_TEXT);
			string declaration;
			if (tokenStart < tokenEnd)
				declaration = GetTextRange(tokenStart, tokenEnd);
			else
				declaration = "";
			int space = declaration.IndexOf(" ", System.StringComparison.Ordinal);
			if (space > -1)
			{
				string pairs = ByteArrayHelper.SubstringStartingAt(declaration, space + 1);
				ParsedAlgorithmSpec match = declarationPattern.MatchAll(pairs);
				if (match.HasMatch())
				{
					do
					{
						string key = match.Group(1);
						string value = match.Group(3);
						if (ByteArrayHelper.SameIgnoringCase(key, "encoding"))
						{
							detectedEncoding = value;
						}
						if (attributeStreaming)
						{
							ForwardAttribute(key, value);
						}
						else
						{
							attributes.Add((object)new NodeAttribute(key, "", "", value));
						}
					}
					while (match.NextMatch());
				}
			}
			OnXmlDeclaration(declaration);
			// Clearing keeps the declaration's pairs out of the next element's attribute list.
			if (!attributeStreaming)
				attributes.Clear();
			rawStart = rawEnd;
			tokenStart = position;
		}

		private void EmitDeclaration()
		{
			FlushText(BUF_TEXT);
			OnDeclaration(GetNameText());
			rawStart = rawEnd;
		}

		/// <summary>
		/// The name is the token text between "&lt;![" and "[", and the content is the text range.
		/// Only a section named CDATA adds its content to the current DOM node.
		/// </summary>
		private void EmitMarkedSection()
		{
			string name = GetNameText();
			string content = "";
			if (textEnd > textStart)
				content = GetContentText();
			OnMarkedSection(name.Trim(), content);
			if (buildDom && name.Equals("CDATA") && currentNode != null)
			{
				currentNode.AppendText(content);
			}
			rawStart = rawEnd;
			textStart = position;
			tokenStart = position;
		}

		/// <summary>
		/// An opening tag is split and pushed. A closing tag reuses the top entry when its
		/// qualified key matches and pops it; otherwise the name is resolved fresh and the stack is
		/// left as it is. An empty stack makes Peek throw, which becomes code 201.
		/// </summary>
		private RouteEntry ResolveElementName(string name, bool opening)
		{
			RouteEntry entry = null;
			if (opening)
			{
				entry = SplitElementName(name);
				elementStack.Push(entry);
			}
			else
			{
				try
				{
					entry = elementStack.Peek();
				}
				catch (System.Exception)
				{
					throw new CryptoException(201, "Unbalanced element tag: " + name);
				}
				if (entry.Key.Equals(name))
				{
					elementStack.Pop();
				}
				else
				{
					entry = SplitElementName(name);
				}
			}
			return entry;
		}

		/// <summary>
		/// Splits at the first colon only when it is not the first character, so "a:b" gives prefix
		/// "a" and local name "b", while ":b" keeps the whole name and an empty prefix.
		/// </summary>
		private RouteEntry SplitElementName(string name)
		{
			string qualified = name;
			int colon = qualified.IndexOf(':');
			string localName, prefix;
			if (colon > 0)
			{
				localName = ByteArrayHelper.SubstringStartingAt(qualified, colon + 1);
				prefix = ByteArrayHelper.SubstringBetween(qualified, 0, colon);
			}
			else
			{
				localName = qualified;
				prefix = "";
			}
			string uri = LookupElementNamespace(prefix);
			return new RouteEntry(prefix, localName, uri, name);
		}

		/// <summary>
		/// An unknown prefix throws code 202, or, when bad element prefixes are ignored, raises the
		/// error event and resolves to an empty URI.
		/// </summary>
		private string LookupElementNamespace(string prefix)
		{
			NamespaceDeclaration declaration = namespaceScopes.Find(prefix);
			if (declaration == null)
			{
				string message = "Unknown element prefix (can't find namespace).";
				if (!IsIgnoreBadElements())
				{
					throw new CryptoException(202, message);
				}
				FireError(202, message);
				return "";
			}
			else
				return declaration.GetUri();
		}

		/// <summary>
		/// An unprefixed attribute gets an empty namespace without a lookup, matching the XML
		/// namespaces rule that the default namespace does not apply to attributes.
		/// </summary>
		private string LookupAttributeNamespace(string prefix)
		{
			if ((object)prefix == null || prefix.Length == 0)
			{
				return "";
			}
			else
			{
				NamespaceDeclaration declaration = namespaceScopes.Find(prefix);
				if (declaration == null)
				{
					string message = "Unknown attribute prefix (can't find namespace).";
					if (!IsIgnoreBadAttributes())
					{
						throw new CryptoException(203, message);
					}
					FireError(203, message);
					return "";
				}
				else
					return declaration.GetUri();
			}
		}

		/// <summary>
		/// Removes everything up to the first colon unless the colon comes first, so "p:x" becomes
		/// "x" and ":x" stays ":x".
		/// </summary>
		private string StripPrefix(string name)
		{
			int colon = name.IndexOf(':');
			if (colon > 0)
			{
				return ByteArrayHelper.SubstringStartingAt(name, colon + 1);
			}
			else
			{
				return name;
			}
		}

		/// <summary>
		/// Removes consumed text from the front of the buffer and shifts every offset by the same
		/// amount. For example, with rawStart at 100 and position at 130, position becomes 30 and
		/// discardedCount grows by 100.
		/// </summary>
		private void CompactBuffer()
		{
			// When pending text in STATE_TEXT begins before rawStart, only the part before
			// textStart is removed, and rawStart is moved down so that text survives.
			if (state == STATE_TEXT && textStart < rawStart)
			{
				buffer.Remove(0, textStart);
				rawStart = textStart;
				discardedCount += textStart;
			}
			else if (rawStart > 0)
			{
				int count = rawStart < buffer.Length ? rawStart : buffer.Length;
				buffer.Remove(0, count);
				discardedCount += count;
			}
			if (rawStart > 0)
			{
				// Offsets before the removed part are clamped to 0 instead of going negative.
				tokenStart = tokenStart < rawStart ? 0 : tokenStart - rawStart;
				tokenEnd = tokenEnd < rawStart ? 0 : tokenEnd - rawStart;
				textStart = textStart < rawStart ? 0 : textStart - rawStart;
				textEnd = textEnd < rawStart ? 0 : textEnd - rawStart;
				rawEnd = rawEnd < rawStart ? 0 : rawEnd - rawStart;
				position = position < rawStart ? 0 : position - rawStart;
				elementOffset = elementOffset < rawStart ? 0 : elementOffset - rawStart;
				entityStart = entityStart < rawStart ? 0 : entityStart - rawStart;
				entityEnd = entityEnd < rawStart ? 0 : entityEnd - rawStart;
				if (preserveWhitespace && buildDom && currentNode != null && currentNode.Extent == 0 && !(currentNode.Level < rawStart))
				{
					currentNode.Level -= rawStart;
				}
				rawStart = 0;
			}
		}

		/// <summary>
		/// The "xml" prefix maps to a fixed namespace URI without a scope lookup; any other prefix,
		/// including none, goes through LookupAttributeNamespace.
		/// </summary>
		private RouteEntry SplitAttributeName(string name)
		{
			string localName = name;
			string uri = "";
			string prefix = "";
			int colon = name.IndexOf(':');
			if (colon > 0)
			{
				prefix = ByteArrayHelper.SubstringBetween(name, 0, colon);
				if (prefix.Equals("xml"))
				{
					uri = "http://www.w3.org/XML/1998/namespace";
				}
				localName = ByteArrayHelper.SubstringStartingAt(name, colon + 1);
			}
			if (!prefix.Equals("xml"))
				uri = LookupAttributeNamespace(prefix);
			return new RouteEntry(prefix, localName, uri, name);
		}

		private void Parse(int end)
		{
			Scan(end);
			if (checkPendingErrors)
				base.ThrowPendingErrors();
		}

		/// <summary>
		/// Reads characters from position up to end and dispatches on state; reuseChar hands the
		/// current character to the next state without reading another. Returning at end leaves
		/// state and offsets as they are, so the next call continues the same construct.
		/// </summary>
		private void Scan(int end)
		{
			char ch = '\0';
			bool reuseChar = false;
			while (true)
			{
				if (!reuseChar)
				{
					if (position == end)
						return;
					ch = buffer[position++];
				}
				reuseChar = false;
				switch (state)
				{
				// Skips whitespace after markup. A run that ends at '<', or any run when
				// whitespace is not preserved, is reported as whitespace; otherwise it stays in
				// the text range and joins the following text.
				case STATE_TEXT_WS:
					while ((charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) != 0)
					{
						if (position == end)
							return;
						ch = buffer[position++];
					}
					if (ch == '<' || !preserveWhitespace)
					{
						rawEnd = (position) - (1);
						textEnd = (position) - (1);
						tokenStart = (position) - (1);
						FlushText(BUF_WHITESPACE);
					}
					state = STATE_TEXT;
					reuseChar = true;
					continue;
				case STATE_TEXT:
					while (state == STATE_TEXT)
					{
						switch (ch)
						{
						// Unless entities are plain text, text up to the '&' is held back and the
						// name after it is collected in STATE_ENTITY_B4ELEMVAL.
						case '&':
							if (!entityAsText)
							{
								textEnd = (position) - (1);
								entityStart = position;
								state = STATE_ENTITY_B4ELEMVAL;
							}
							break;
						case '<':
							rawEnd = (position) - (1);
							textEnd = (position) - (1);
							// The text before '<' is flushed with trailing whitespace split off,
							// and tokenStart points at the first character of the tag name.
							tokenStart = position;
							FlushText(BUF_SPLIT_TRAILING_WS);
							state = STATE_IN_ELEMENT;
							markupFound = true;
							// A fresh list per tag keeps the list handed to the previous PathNode
							// from being changed.
							if (!attributeStreaming)
								attributes = new ObjectList();
							break;
						// With whitespace reporting on, each newline flushes the line so far in
						// BUF_LINE mode.
						case '\n':
							if (reportWhitespace)
							{
								rawEnd = position;
								textEnd = position;
								FlushText(BUF_LINE);
							}
							break;
						}
						if (state != STATE_TEXT)
							break;
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// The entity name ends at the first character that is neither valid in a name nor
				// '#'. The text before the '&' is flushed, the reference is resolved and emitted
				// as text, and scanning returns to STATE_TEXT.
				case STATE_ENTITY_B4ELEMVAL:
					while (state == STATE_ENTITY_B4ELEMVAL)
					{
						if ((charTable[ch] & FIRSTCHARFLAGS_VALID) == 0 && !(ch == '#'))
						{
							rawEnd = position;
							entityEnd = (position) - (1);
							FlushText(BUF_TEXT);
							string text = ResolveEntityReference(ch);
							textEnd = position;
							FlushEntityText(text);
							state = STATE_TEXT;
							// Without a closing ';' the terminator is real content. Stepping
							// position back lets STATE_TEXT read it again. For example, in
							// "&lt<b>" the '<' then opens an element.
							if (!(ch == ';'))
							{
								textStart--;
								position--;
								break;
							}
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				// For an unquoted value, the buffer segment before the '&' and the resolved text
				// are added to attributeValue. A terminator other than ';' is read again by
				// STATE_IN_ATTR_UNQUOTE, which may end the value.
				case STATE_ENTITY_NOQUOTES:
					while (state == STATE_ENTITY_NOQUOTES)
					{
						if ((charTable[ch] & FIRSTCHARFLAGS_VALID) == 0 && !(ch == '#'))
						{
							rawEnd = position;
							entityEnd = (position) - (1);
							string resolved = ResolveEntityReference(ch);
							if (tokenEnd > tokenStart)
								attributeValue.Add(GetTextRange(tokenStart, tokenEnd));
							attributeValue.Add(resolved);
							state = STATE_IN_ATTR_UNQUOTE;
							if (!(ch == ';'))
							{
								position--;
								break;
							}
							tokenStart = position;
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				// Same resolution inside a single-quoted value. Both token ends move to entityEnd,
				// so with no ';' the next segment starts at the terminator, and after ';' it
				// starts just past it.
				case STATE_ENTITY_ATVAL_SNGL:
					while (state == STATE_ENTITY_ATVAL_SNGL)
					{
						if ((charTable[ch] & FIRSTCHARFLAGS_VALID) == 0 && !(ch == '#'))
						{
							rawEnd = position;
							entityEnd = (position) - (1);
							string resolved = ResolveEntityReference(ch);
							attributeValue.Add(GetTextRange(tokenStart, tokenEnd));
							attributeValue.Add(resolved);
							tokenEnd = entityEnd;
							tokenStart = tokenEnd;
							state = STATE_ATTR_VALUE_SNGL;
							if (!(ch == ';'))
							{
								position--;
								break;
							}
							tokenStart = position;
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				case STATE_ENTITY_ATVAL_DBL:
					while (state == STATE_ENTITY_ATVAL_DBL)
					{
						if ((charTable[ch] & FIRSTCHARFLAGS_VALID) == 0 && !(ch == '#'))
						{
							rawEnd = position;
							entityEnd = (position) - (1);
							string resolved = ResolveEntityReference(ch);
							attributeValue.Add(GetTextRange(tokenStart, tokenEnd));
							attributeValue.Add(resolved);
							tokenEnd = entityEnd;
							tokenStart = tokenEnd;
							state = STATE_ATTR_VALUE_DBL;
							if (!(ch == ';'))
							{
								position--;
								break;
							}
							tokenStart = position;
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				// The declaration ends at '>' right after '?'; tokenEnd stops before the '?', so
				// the body excludes "?>".
				case STATE_IN_XMLDECL:
					while (state == STATE_IN_XMLDECL)
					{
						if (ch == '>' && buffer[position - 2] == '?')
						{
							rawEnd = position;
							tokenEnd = (position) - (2);
							EmitXmlDeclaration();
							state = STATE_TEXT_WS;
							break;
						}
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// After "<!-", a second '-' starts a comment whose body begins at tokenStart;
				// anything else is treated as a declaration.
				case STATE_IN_COMMENT_CHECK1:
					if (ch == '-')
					{
						tokenStart = position;
						state = STATE_IN_COMMENT_CHECK2;
					}
					else
					{
						state = STATE_IN_NONXML_ELEM;
					}
					continue;
				// Scans the comment body up to the next '-'.
				case STATE_IN_COMMENT_CHECK2:
					while (state == STATE_IN_COMMENT_CHECK2)
					{
						if (ch == '-')
						{
							state = STATE_IN_COMMENT_CHECK3;
							break;
						}
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// A second '-' in a row makes the comment ready to close; a single '-' belongs to
				// the body.
				case STATE_IN_COMMENT_CHECK3:
					if (ch == '-')
					{
						state = STATE_IN_COMMENT_VALIDATE;
					}
					else
					{
						state = STATE_IN_COMMENT_CHECK2;
					}
					continue;
				// After "--", only '>' may follow, and tokenEnd drops the "-->". With HTML
				// comments, extra '-' are accepted, and whitespace right after "--" emits the
				// comment so far while staying in this state; otherwise anything else throws code
				// 204.
				case STATE_IN_COMMENT_VALIDATE:
					if (htmlComments)
					{
						if (ch == '-')
						{
							state = STATE_IN_COMMENT_VALIDATE;
							continue;
						}
						if (System.Char.IsWhiteSpace(ch))
						{
							if (buffer[position - 3] == '-' && buffer[position - 2] == '-')
							{
								rawEnd = position;
								tokenEnd = (position) - (3);
								EmitComment();
							}
							continue;
						}
					}
					if (ch != '>')
					{
						throw new CryptoException(204, "Invalid XML: extra characters in comment declaration.");
					}
					rawEnd = position;
					tokenEnd = (position) - (3);
					EmitComment();
					textStart = position;
					state = STATE_TEXT_WS;
					continue;
				// After "<![", the name runs to '[', where content starts; a "]>" before any '['
				// emits the section with only its name.
				case STATE_IN_CDATA_CHECK:
					while (state == STATE_IN_CDATA_CHECK)
					{
						if (ch == '[')
						{
							state = STATE_IN_CDATA;
							textStart = position;
							tokenEnd = (position) - (1);
							break;
						}
						else if (ch == '>' && buffer[position - 2] == ']')
						{
							rawEnd = position;
							tokenEnd = (position) - (2);
							EmitMarkedSection();
							state = STATE_TEXT;
							break;
						}
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// The content ends at "]]>", and textEnd excludes those three characters.
				case STATE_IN_CDATA:
					while (state == STATE_IN_CDATA)
					{
						if (ch == '>' && buffer[position - 2] == ']' && buffer[position - 3] == ']')
						{
							rawEnd = position;
							textEnd = (position) - (3);
							EmitMarkedSection();
							state = STATE_TEXT;
							break;
						}
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// Reached after "<!". Chooses the construct by its first character: '[' for a
				// marked section, '-' for a comment, '>' for an empty declaration, and anything
				// else for a declaration such as a document type.
				case STATE_IN_EXC_ELEM:
					switch (ch)
					{
					case '[':
						tokenStart = position;
						state = STATE_IN_CDATA_CHECK;
						break;
					case '-':
						state = STATE_IN_COMMENT_CHECK1;
						break;
					case '>':
						textStart = position;
						state = STATE_TEXT_WS;
						break;
					default:
						state = STATE_IN_NONXML_ELEM;
						break;
					}
					continue;
				// Runs to '>' while skipping bracketed and quoted parts, so a '>' inside an
				// internal subset or a quoted literal does not end the declaration.
				case STATE_IN_NONXML_ELEM:
					while (state == STATE_IN_NONXML_ELEM)
					{
						switch (ch)
						{
						case '>':
							rawEnd = position;
							tokenEnd = (position) - (1);
							EmitDeclaration();
							state = STATE_TEXT_WS;
							break;
						case '[':
							state = STATE_IN_NONXML_ELEM_BRACKET;
							break;
						case '"':
							state = STATE_IN_NONXML_ELEM_DQUOTE;
							break;
						case '\'':
							state = STATE_IN_NONXML_ELEM_SQUOTE;
							break;
						default:
							if (position == end)
								return;
							ch = buffer[position++];
							break;
						}
					}
					continue;
				case STATE_IN_NONXML_ELEM_BRACKET:
					while (state == STATE_IN_NONXML_ELEM_BRACKET)
					{
						if (ch == ']')
						{
							state = STATE_IN_NONXML_ELEM;
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				case STATE_IN_NONXML_ELEM_SQUOTE:
					while (state == STATE_IN_NONXML_ELEM_SQUOTE)
					{
						if (ch == '\'')
						{
							state = STATE_IN_NONXML_ELEM;
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				case STATE_IN_NONXML_ELEM_DQUOTE:
					while (state == STATE_IN_NONXML_ELEM_DQUOTE)
					{
						if (ch == '"')
						{
							state = STATE_IN_NONXML_ELEM;
						}
						else
						{
							if (position == end)
								return;
							ch = buffer[position++];
						}
					}
					continue;
				// elementOffset is position - 2, the index of the '<'. A character that cannot
				// start a name and is not '/', '?' or '!' turns the '<' back into text, and in
				// strict mode with validateLessThan this throws code 204.
				case STATE_IN_ELEMENT:
					elementOffset = (position) - (2);
					if ((charTable[ch] & FIRSTCHARFLAGS_NAME_START) == 0 &&
						ch != '/' && ch != '?' && ch != '!')
					{
						textStart = (position) - (2);
						state = STATE_TEXT;
						position--;
						if (!IsLenient() && validateLessThan && buffer[position - 1] == '<')
							throw new CryptoException(204, "Unescaped character < in the XML");
						continue;
					}
					state = STATE_IN_NAME;
					reuseChar = true;
					continue;
				// Reads the name. Since '!', '?' and '/' are not name characters, the loop stops
				// on them at once when they directly follow '<'. A '/' right after '<' starts an
				// end tag, and a later '/' just ends the name.
				case STATE_IN_NAME:
					while ((charTable[ch] & FIRSTCHARFLAGS_VALID) != 0)
					{
						if (position == end)
							return;
						ch = buffer[position++];
					}
					rawEnd = position;
					switch (ch)
					{
					case '!':
						tokenStart = position;
						FlushText(BUF_TEXT);
						state = STATE_IN_EXC_ELEM;
						break;
					case '?':
						tokenStart = position;
						FlushText(BUF_TEXT);
						state = STATE_IN_XMLDECL;
						break;
					case '/':
						if (buffer[position - 2] == '<')
						{
							state = STATE_IN_XMLENDELEM;
							tokenStart = position;
						}
						break;
					}
					if (state != STATE_IN_NAME)
						continue;
					// Inside SCRIPT, a start tag is put back as text; end tags were routed above,
					// so the SCRIPT end tag still closes the block.
					if (inScript)
					{
						textStart--;
						state = STATE_TEXT;
						position--;
						continue;
					}
					// tokenEnd excludes the character that ended the name.
					tokenEnd = (position) - (1);
					EndElementName();
					if (ch == '>')
					{
						textStart = position;
						if (buffer[position - 2] == '/')
						{
							EmptyElement();
						}
						else
						{
							StartElement(false);
						}
						state = STATE_TEXT_WS;
					}
					else
					{
						state = STATE_IN_ELEM_ATTRS;
					}
					continue;
				// Skips whitespace and '/' between attributes. A '>' closes the tag, empty when a
				// '/' comes right before it; any other character starts an attribute name, and in
				// strict mode it must be a name-start character.
				case STATE_IN_ELEM_ATTRS:
					while ((charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) != 0 || ch == '/')
					{
						textStart = position;
						if (position == end)
							return;
						ch = buffer[position++];
					}
					if (ch == '>')
					{
						rawEnd = position;
						textStart = position;
						if (buffer[position - 2] == '/')
						{
							EmptyElement();
						}
						else
						{
							StartElement(false);
						}
						state = STATE_TEXT_WS;
					}
					else
					{
						if (!IsLenient() && (charTable[ch] & FIRSTCHARFLAGS_NAME_START) == 0)
							throw new CryptoException(204, "Invalid character " + ch + " used as the Attribute Name");
						tokenStart = (position) - (1);
						state = STATE_IN_ATTR_NAME;
					}
					continue;
				// The name ends at whitespace, '=', '>' or '/'. For a name with no value, such as
				// "checked>", tokenEnd is set just below the tokenStart that EndAttributeName
				// left, so GetValueText returns "".
				case STATE_IN_ATTR_NAME:
					while (true)
					{
						bool isWhitespace = (charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) != 0;
						bool isClose = ch == '>';
						bool isEquals = ch == '=';
						bool isSlash = ch == '/';
						if (isWhitespace | isClose | isEquals | isSlash)
						{
							tokenEnd = (position) - (1);
							EndAttributeName();
							if (isWhitespace)
							{
								state = STATE_ATTR_SPACE_TRM;
								tokenStart = position;
							}
							else if (isEquals)
							{
								state = STATE_ATTR_EQ_TRM;
							}
							else
							{
								tokenEnd = (position) - (1);
								EndAttribute();
								if (isClose)
								{
									textStart = position;
									if (buffer[position - 2] == '/')
									{
										EmptyElement();
									}
									else
									{
										StartElement(false);
									}
									state = STATE_TEXT_WS;
								}
								else
								{
									state = STATE_IN_ELEM_ATTRS;
								}
							}
							break;
						}
						if (!IsLenient() && (charTable[ch] & FIRSTCHARFLAGS_VALID) == 0)
							throw new CryptoException(204, "Invalid character " + ch + " used as the Attribute Name");
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// After a name and whitespace: '=' leads to a value, '>' closes a valueless
				// attribute and the tag, and any other character ends the valueless attribute and
				// starts the next name.
				case STATE_ATTR_SPACE_TRM:
					while ((charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) != 0)
					{
						if (position == end)
							return;
						ch = buffer[position++];
					}
					tokenStart = (position) - (1);
					switch (ch)
					{
					case '>':
						rawEnd = position;
						tokenEnd = (position) - (1);
						EndAttribute();
						if (buffer[position - 2] == '/')
						{
							EmptyElement();
						}
						else
						{
							StartElement(false);
						}
						state = STATE_TEXT_WS;
						break;
					case '=':
						state = STATE_ATTR_EQ_TRM;
						break;
					default:
						tokenEnd = (position) - (1);
						EndAttribute();
						tokenStart = (position) - (1);
						state = STATE_IN_ATTR_NAME;
						break;
					}
					continue;
				// After '=' and any whitespace: a quote starts a quoted value, '&' starts an
				// entity in an unquoted value, and '>' gives an empty value (an error under
				// validation). Any other character starts an unquoted value.
				case STATE_ATTR_EQ_TRM:
					while ((charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) != 0)
					{
						if (position == end)
							return;
						ch = buffer[position++];
					}
					switch (ch)
					{
					case '>':
						if (validateMarkup)
						{
							throw new CryptoException(204, "Invalid XML markup.");
						}
						rawEnd = position;
						tokenEnd = (position) - (1);
						EndAttribute();
						if (buffer[position - 2] == '/')
						{
							EmptyElement();
						}
						else
						{
							StartElement(false);
						}
						state = STATE_TEXT_WS;
						break;
					case '\'':
						state = STATE_ATTR_VALUE_SNGL;
						tokenStart = position;
						break;
					case '"':
						state = STATE_ATTR_VALUE_DBL;
						tokenStart = position;
						break;
					case '&':
						state = STATE_ENTITY_NOQUOTES;
						entityStart = position;
						attributeHasEntities = true;
						attributeValue.SetLengthTo(0);
						break;
					default:
						tokenStart = (position) - (1);
						state = STATE_IN_ATTR_UNQUOTE;
						break;
					}
					continue;
				// An unquoted value ends at whitespace or '>'. A '/' right before '>' is left out
				// of the value, so "a=b/>" gives "b" and an empty element.
				case STATE_IN_ATTR_UNQUOTE:
					while (true)
					{
						bool isClose = ch == '>';
						if (ch == '&')
						{
							if (!attributeHasEntities)
							{
								attributeHasEntities = true;
								attributeValue.SetLengthTo(0);
							}
							tokenEnd = (position) - (1);
							state = STATE_ENTITY_NOQUOTES;
							entityStart = position;
							break;
						}
						if ((charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) != 0 | isClose)
						{
							tokenEnd = (position) - (1);
							bool selfClosing = buffer[position - 2] == '/';
							if (isClose & selfClosing)
							{
								tokenEnd = (position) - (2);
							}
							rawEnd = position;
							EndAttribute();
							if (isClose)
							{
								textStart = position;
								if (selfClosing)
								{
									EmptyElement();
								}
								else
								{
									StartElement(false);
								}
								state = STATE_TEXT_WS;
							}
							else
							{
								state = STATE_IN_ELEM_ATTRS;
							}
							break;
						}
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// A single-quoted value ends at the next '\'' and tokenEnd excludes it; double
				// quotes inside are plain content.
				case STATE_ATTR_VALUE_SNGL:
					while (state == STATE_ATTR_VALUE_SNGL)
					{
						switch (ch)
						{
						case '&':
							if (!entityAsText)
							{
								if (!attributeHasEntities)
								{
									attributeHasEntities = true;
									attributeValue.SetLengthTo(0);
								}
								tokenEnd = (position) - (1);
								entityStart = position;
								state = STATE_ENTITY_ATVAL_SNGL;
							}
							break;
						case '\'':
							tokenEnd = (position) - (1);
							EndAttribute();
							state = STATE_IN_ELEM_ATTRS;
							break;
						}
						if (state != STATE_ATTR_VALUE_SNGL)
							break;
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// Same as the single-quoted case with the quote characters swapped.
				case STATE_ATTR_VALUE_DBL:
					while (state == STATE_ATTR_VALUE_DBL)
					{
						switch (ch)
						{
						case '&':
							if (!entityAsText)
							{
								if (!attributeHasEntities)
								{
									attributeHasEntities = true;
									attributeValue.SetLengthTo(0);
								}
								tokenEnd = (position) - (1);
								entityStart = position;
								state = STATE_ENTITY_ATVAL_DBL;
							}
							break;
						case '"':
							tokenEnd = (position) - (1);
							EndAttribute();
							state = STATE_IN_ELEM_ATTRS;
							break;
						}
						if (state != STATE_ATTR_VALUE_DBL)
							break;
						if (position == end)
							return;
						ch = buffer[position++];
					}
					continue;
				// "</" followed by a character that cannot start a name is put back as text.
				// Otherwise the name is read and its terminator is handed to
				// STATE_IN_ENDELEM_CHECK.
				case STATE_IN_XMLENDELEM:
					if (buffer[position - 2] == '/' && (charTable[ch] & FIRSTCHARFLAGS_NAME_START) == 0)
					{
						textStart--;
						state = STATE_TEXT;
						position--;
						continue;
					}
					while ((charTable[ch] & FIRSTCHARFLAGS_VALID) != 0)
					{
						if (position == end)
							return;
						ch = buffer[position++];
					}
					state = STATE_IN_ENDELEM_CHECK;
					tokenEnd = (position) - (1);
					reuseChar = true;
					continue;
				// Whitespace after the end-tag name is skipped, and the first other character
				// closes the element. If that character is not '>', STATE_IN_ELEM_WS waits for
				// one.
				case STATE_IN_ENDELEM_CHECK:
					if ((charTable[ch] & FIRSTCHARFLAGS_WHITESPACE) == 0)
					{
						rawEnd = position;
						EndElement(false);
						state = ch != '>' ? STATE_IN_ELEM_WS : STATE_TEXT_WS;
					}
					continue;
				// Under validation, any character after the end-tag name other than whitespace and
				// '>' throws code 204. Otherwise characters are skipped until '>', which returns
				// to STATE_TEXT, not STATE_TEXT_WS.
				case STATE_IN_ELEM_WS:
					if (validateMarkup)
					{
						throw new CryptoException(204, "Invalid XML markup.");
					}
					if (ch == '>')
					{
						state = STATE_TEXT;
					}
					continue;
				default:
					continue;
				}
			}
		}

		/// <summary>
		/// Copies the shared table on the first per-instance change only; later changes reuse the
		/// same private copy.
		/// </summary>
		private void EnsureOwnCharTable()
		{
			if (charTable == CharFlags)
			{
				charTable = new byte[CharFlags.Length];
				ArrayHelper.ArrayCopy(CharFlags, 0, charTable, 0, CharFlags.Length);
			}
		}

		/* Events */
		public void OnText(string text)
		{
			// Each On* method forwards its arguments to one listener method and does nothing when
			// no listener was given.
			if (events != null)
			{
				events.NotifyName(text);
			}
		}

		public void OnNamespace(string prefix, string uri)
		{
			if (events != null)
			{
				events.NotifyAttributeAdded(prefix, uri);
			}
		}

		public void OnNamespaceEnd(string uri)
		{
			if (events != null)
			{
				events.NotifyCommentWritten(uri);
			}
		}

		public void OnWhitespace(string text)
		{
			if (events != null)
			{
				events.NotifyTextWritten(text);
			}
		}

		/// <summary>
		/// The listener gets the name and a one-element array holding the current text; whatever it
		/// leaves in the array replaces the value.
		/// </summary>
		public void ResolveEntity(string name, TextBuilder value)
		{
			if (events != null)
			{
				string[] text = new string[] { value.AsString() };
				events.NotifyNamespaces(name, text);
				value.SetLengthTo(0);
				value.Add(text[0]);
			}
		}

		public void OnStartElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
		{
			if (events != null)
			{
				events.NotifyElementWritten(namespaceUri, localName, qualifiedName, isEmpty);
			}
		}

		public void OnEndElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
		{
			if (events != null)
			{
				events.NotifyAttributeWritten(namespaceUri, localName, qualifiedName, isEmpty);
			}
		}

		public void ForwardAttribute(string name, string value)
		{
			if (events != null)
			{
			}
		}

		public void OnXmlDeclaration(string text)
		{
			if (events != null)
			{
				events.NotifyCDataWritten(text);
			}
		}

		public void OnComment(string text)
		{
			if (events != null)
			{
				events.NotifyEntityWritten(text);
			}
		}

		public void OnMarkedSection(string name, string text)
		{
			if (events != null)
			{
				events.NotifyProcessingInstruction(name, text);
			}
		}

		public void OnDeclaration(string text)
		{
			if (events != null)
			{
				events.NotifyDocumentTypeWritten(text);
			}
		}

		/// <summary>
		/// Forwards to the listener. Without one, errors raised through this path, such as ignored
		/// bad prefixes, are dropped.
		/// </summary>
		public override void FireError(int code, string message)
		{
			if (events != null)
			{
				events.FireError(code, message);
			}
		}
	}
}
