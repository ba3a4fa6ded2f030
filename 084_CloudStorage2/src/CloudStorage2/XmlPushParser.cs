/*
 * Parses XML and loose HTML incrementally: callers push text in pieces (strings, char arrays,
 * files or streams), each piece is appended to Buffer, and Scan or ScanAsync resumes a character
 * state machine from position. Between calls the parser keeps parseState and a set of buffer
 * offsets, so a construct may straddle chunks. Finished constructs are reported through the On*
 * methods to an optional IContainerEvents sink and, when buildDom is set, also become ElementNode
 * objects reached from rootNode and currentNode. In strict mode, which SetBuildDom(true) turns on,
 * openElements, pendingElements and pendingNamespaces check tag balance and resolve prefixes to
 * namespace URIs. When cacheContent is off, Compact trims the consumed front of Buffer before each
 * append and shifts every offset, while discarded counts what was removed. FinishParse validates
 * the end of a document, ResetParser clears it for reuse, and FindNode and SelectNode navigate the
 * built tree by slash-separated paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
    /// <summary>
    /// Parser state lives in instance fields so that Scan can stop at the end of any chunk and
    /// resume later. syncObject, SetCharset, GetCharset, SetError and the parameterless
    /// ThrowPendingErrors reached through base come from CryptoProviderBase.
    /// </summary>
    internal sealed class XmlPushParser : CryptoProviderBase {
        /// <summary>
        /// Pulls name=value pairs out of a processing instruction body. Group 1 is the name, group
        /// 2 the opening quote if there is one, and group 3 the value; the backreference \2? lets a
        /// quoted value end only at the same kind of quote. For version="1.0" encoding='utf-8' it
        /// yields (version, 1.0) and (encoding, utf-8), and an unquoted value is limited to word
        /// characters.
        /// </summary>
        static PatternMatcher attributePattern = new PatternMatcher("(\\w*)=(\"|')?((?:(?<=')[^']*)|(?:(?<=\")[^\"]*)|[\\w]*)\\2?");

        /// <summary>
        /// Per-character flag table indexed directly by a char, so its 65536 entries cover every
        /// UTF-16 code unit and need no bounds check. Bit 1 marks characters the scanner skips or
        /// trims as whitespace, bit 2 characters that may start a name, and bit 4 characters that
        /// may continue one. Methods of this class write only a per-instance copy made by
        /// CloneCharClasses.
        /// </summary>
        public static byte[] CharClassTable = new byte[0x10000];

        /// <summary>
        /// Fills the shared table once per process. Entries ORed with 6 get both bit 2 and bit 4,
        /// so every character that can start a name can also continue one; entries ORed with 4
        /// alone may only continue a name. For example, the range 48..57 gets only 4, so IsNameChar
        /// is true and IsNameStartChar false for it, until SetAllowingLeadingDigit adds bit 2 to
        /// 0x30..0x39, the same codes, in an instance copy.
        /// </summary>
        static XmlPushParser() {
            // Bit 1 goes on these code points, which FlushText trims and which states 3, 5, 6, 8
            // and 29 skip.
            CharClassTable[32] |= 1;
            CharClassTable[9] |= 1;
            CharClassTable[10] |= 1;
            CharClassTable[13] |= 1;
            CharClassTable[12] |= 1;
            // Value 6 is bit 2 plus bit 4, so these two code points and the ranges that follow may
            // both start and continue a name.
            CharClassTable[58] |= 6;
            CharClassTable[95] |= 6;
            for (int index = 65; index <= 90; index++) CharClassTable[index] |= 6;
            for (int index = 97; index <= 122; index++) CharClassTable[index] |= 6;
            for (int index = 192; index <= 214; index++) CharClassTable[index] |= 6;
            for (int index = 216; index <= 246; index++) CharClassTable[index] |= 6;
            for (int index = 248; index <= 767; index++) CharClassTable[index] |= 6;
            for (int index = 880; index <= 893; index++) CharClassTable[index] |= 6;
            for (int index = 895; index <= 8191; index++) CharClassTable[index] |= 6;
            for (int index = 8204; index <= 8205; index++) CharClassTable[index] |= 6;
            for (int index = 8304; index <= 8591; index++) CharClassTable[index] |= 6;
            for (int index = 11264; index <= 12271; index++) CharClassTable[index] |= 6;
            for (int index = 12289; index <= 55295; index++) CharClassTable[index] |= 6;
            for (int index = 63744; index <= 64975; index++) CharClassTable[index] |= 6;
            for (int index = 65008; index <= 65533; index++) CharClassTable[index] |= 6;
            // From here on only bit 4 is added, so these code points may follow the first
            // character of a name but cannot be it; because of |=, bits set above are kept.
            CharClassTable[45] |= 4;
            CharClassTable[46] |= 4;
            CharClassTable[183] |= 4;
            for (int index = 48; index <= 57; index++) CharClassTable[index] |= 4;
            for (int index = 768; index <= 879; index++) CharClassTable[index] |= 4;
            for (int index = 8255; index <= 8256; index++) CharClassTable[index] |= 4;
        }

        /// <summary>
        /// Reads the shared static table, not an instance's charClasses, so characters added with
        /// SetExtraNameStartChars or SetAllowingLeadingDigit do not change its answer.
        /// </summary>
        internal static bool IsNameStartChar(char ch) {
            return (CharClassTable[ch] & 2) != 0;
        }

        /// <summary>
        /// Same as IsNameStartChar but tests bit 4; because name-start entries carry 6, a true
        /// answer there implies a true answer here.
        /// </summary>
        internal static bool IsNameChar(char ch) {
            return (CharClassTable[ch] & 4) != 0;
        }

        /// <summary>List of pending namespace definitions for the current element.</summary>
        private ScopeStack3 pendingNamespaces = null;
        /// <summary>
        /// Kept only so the getters can report the last string passed in. The flags go into
        /// charClasses and stay there even when a later call passes a different string.
        /// </summary>
        private string extraNameStartChars = null;
        private string extraWhitespaceChars = null;

        /// <summary>
        /// Cache for FindNode: when the same absolute path is asked again, lastFoundNode, possibly
        /// null, is returned without searching. Appending text, NavigateDom and ResetParser empty
        /// lastFindPath so that the next lookup searches again.
        /// </summary>
        private ElementNode lastFoundNode = null;
        private string lastFindPath = "";

        /// <summary>
        /// markStart..markEnd spans the markup or text just consumed. markStart also bounds what
        /// Compact may drop from the front of Buffer, and each Emit method moves markStart up to
        /// markEnd once its piece has been reported.
        /// </summary>
        private int markStart;
        private int markEnd;
        /// <summary>
        /// Total characters Compact has removed from Buffer, so discarded plus a buffer offset
        /// gives the offset in the whole input, as CurrentElementOffset reports when caching is
        /// off.
        /// </summary>
        private int discarded;
        /// <summary>
        /// textStart..textEnd is character data not yet sent to the sink. FlushText sends it and
        /// closes the range, and several states move textStart back one step so that a character is
        /// read again as text.
        /// </summary>
        private int textStart;
        private int textEnd;
        /// <summary>
        /// valueStart..valueEnd, end exclusive, holds whatever name or value is being read: an
        /// element or attribute name, an attribute value, a comment body, a declaration, or the
        /// name part of a &lt;![...]&gt; section.
        /// </summary>
        private int valueStart;
        private int valueEnd;
        /// <summary>
        /// entityStart..entityEnd is the entity name between '&amp;' and the character that ended
        /// it, excluding both.
        /// </summary>
        private int entityStart;
        private int entityEnd;
        /// <summary>
        /// Buffer offset of the '&lt;' that opened the current tag; EmitStartTag passes it to
        /// ElementNode and EmitEndTag uses it as the end of a node's content.
        /// </summary>
        private int elementStart;

        /// <summary>
        /// Starts as the shared CharClassTable and is replaced by a private copy on the first
        /// per-instance change, so instances that never change it share one table.
        /// </summary>
        private byte[] charClasses = CharClassTable;

        /// <summary>Current character parse state.</summary>
        private int parseState = 0;

        /// <summary>
        /// Turns buffer ranges into name strings; ResetState creates a new one for each document.
        /// </summary>
        private StringInterner interner = null;

        /// <summary>Data of the last processed element.</summary>
        private string elementName = null;
        /// <summary>Last processed attribute's name.</summary>
        private string attributeName = null;

        /// <summary>The document being processed.</summary>
        protected internal System.Text.StringBuilder Buffer = null;

        /// <summary>
        /// Turns on tag balance checks, namespace resolution and the stricter error cases. In this
        /// class only SetBuildDom(true) sets it, and SetBuildDom(false) leaves it as it was.
        /// </summary>
        private bool strictXml = false;
        /// <summary>If true, an XML DOM is to be built.</summary>
        private bool buildDom = false;
        /// <summary>If true, data is to be cached into memory.</summary>
        private bool cacheContent = true;
        /// <summary>
        /// Consulted only when the parser is not lenient: a '&lt;' that cannot begin markup then
        /// throws 204 instead of being kept as text.
        /// </summary>
        private bool validateLessThan = true;
        /// <summary>If true, reserved characters should be processed.</summary>
        private bool allowReservedChars = false;
        /// <summary>If true, we know content is in our XML file.</summary>
        private bool markupFound = false;
        /// <summary>If true, comments are assumed to be in HTML.</summary>
        private bool htmlComments = false;

        /// <summary>Set of currently processed elements.</summary>
        protected internal ObjectList2 openElements = null;
        /// <summary>Set of currently active namespaces.</summary>
        protected internal ObjectList2 namespaces = null;

        /// <summary>
        /// Nothing in this class assigns it after initialization, so EndAttribute and
        /// SetDescription add each namespace declaration to namespaces as well as to the scope
        /// stack.
        /// </summary>
        private bool keepNamespaces = true;
        /// <summary>Store the current "document" name if doing XPath operations (not persistant).</summary>
        private string lastMatch = "";
        /// <summary>If true, sets to a XPath node will cause that to be the new document "name".</summary>
        private bool resolveXPathOnSet = true;

        /// <summary>
        /// AttributeEntry list for the tag being read. Unless keepDeclarations is set, the '&lt;'
        /// handler replaces it with a new list so each tag starts empty; EmitStartTag passes the
        /// list object itself to the new ElementNode.
        /// </summary>
        protected internal ObjectList2 attributes = null;

        /// <summary>Root node of the DOM tree.</summary>
        protected internal ElementNode rootNode = null;
        /// <summary>Currently selected XML node.</summary>
        protected internal ElementNode currentNode = null;

        /// <summary>Various options for parser operation (see public properties).</summary>
        private int prefixOptions = 3; // bit 0 is 'ignore bad attribute prefixes', bit 1 is 'ignore bad element prefixes'

        /// <summary>
        /// When true, each newline in ordinary text flushes the text before it as its own text
        /// event through FlushText mode 3.
        /// </summary>
        private bool normalizeNewlines = true;

        /// <summary>If true, does not immediately parse sub elements.</summary>
        private bool inScript = false;
        /// <summary>
        /// Keeps whitespace-only text and trailing whitespace that would otherwise be split off and
        /// sent through OnNamespaceText; EmitEndTag also uses it to store a node's whitespace-only
        /// content.
        /// </summary>
        private bool preserveWhitespace = false;
        /// <summary>
        /// When true, GetAttributeValue throws 107 for a missing attribute instead of returning an
        /// empty string.
        /// </summary>
        private bool errorOnEmptyAttr = false;

        /// <summary>
        /// Index of the next character of Buffer to scan. Every append adds n characters and scans
        /// to position + n; this works because each scan runs until position reaches the end it was
        /// given.
        /// </summary>
        private int position = 0;

        /// <summary>Used to accumulate entity references that weren't parsed.</summary>
        private TextBuilder2 entityText = new TextBuilder2();
        /// <summary>
        /// Set once an entity appears in the attribute value being read. GetCurrentValue then
        /// returns entityText plus the raw tail instead of the plain buffer slice, and EndAttribute
        /// clears it for the next attribute.
        /// </summary>
        private bool hasEntityText = false;

        /// <summary>
        /// Null when the constructor's sink does not implement IContainerEvents; every On* method
        /// then does nothing.
        /// </summary>
        private IContainerEvents events = null;

        /// <summary>
        /// When true, Parse, ParseAsync and the file readers call base.ThrowPendingErrors after
        /// each chunk.
        /// </summary>
        private bool checkPendingException = true;

        /// <summary>
        /// Mirrors the last SetAllowingLeadingDigit value; the table change itself is made there.
        /// </summary>
        private bool allowLeadingDigit = false;

        /// <summary>
        /// When true, '&amp;' in text and in quoted attribute values is kept as an ordinary
        /// character; only the text state and states 11 and 12 consult it.
        /// </summary>
        private bool reserveEntities = false;

        /// <summary>
        /// When false and not strict, prefixes are stripped from element names before they reach
        /// the start and end events.
        /// </summary>
        protected internal bool namespaceAware = true;

        /// <summary>
        /// When true, ProcessEntity skips ResolveEntityText, so the sink cannot replace entity
        /// text.
        /// </summary>
        private bool entityEventDisabled = false;

        /// <summary>
        /// When true, attribute pairs from tags and declarations go to OnAttribute rather than into
        /// attributes, and the '&lt;' handler keeps the same attributes list.
        /// </summary>
        private bool keepDeclarations = false;

        /// <summary>
        /// Value 1 makes ProcessEntity decode predefined and numeric entities even when no DOM is
        /// being built; any other value leaves entities as raw text unless buildDom is set.
        /// </summary>
        private int stringOptions = 0;

        /// <summary>
        /// Encoding found by DetectEncoding, later overwritten by an encoding pair in a processing
        /// instruction. The stream and file parsers pass it to SetCharset before creating their
        /// reader.
        /// </summary>
        private string encodingName = "";

        /// <summary>Stack of Elements pending combination with attributes and discovered namespaces.</summary>
        private Stack<RouteKey> pendingElements = new Stack<RouteKey>();

        /// <summary>
        /// Lets only one WriteBufferAsync run at a time; the synchronous AppendBuffer locks the
        /// inherited syncObject instead.
        /// </summary>
        private SemaphoreSlim parseLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// A sink that is not an IContainerEvents is ignored, so the parser can run with no event
        /// consumer. Initialize must run before any parse because it creates the lists that
        /// ResetState clears.
        /// </summary>
        public XmlPushParser(object eventSink, object owner) : base(owner) {
            if (eventSink is IContainerEvents) {
                events = (IContainerEvents)eventSink;
            }
            Initialize();
        }

        /// <summary>
        /// Drops the references to buffer, lists, interner and tree before the base disposal, so
        /// any parse or navigation call afterwards meets null fields.
        /// </summary>
        public override void DisposeCore(bool disposing) {
            openElements = null;
            pendingNamespaces = null;
            attributes = null;
            namespaces = null;
            interner = null;
            rootNode = null;
            currentNode = null;
            Buffer = null;
            base.DisposeCore(disposing);
        }

        /// <summary>
        /// Both only replace rootNode; currentNode, the path cache and the buffer are left as they
        /// are.
        /// </summary>
        public void UseRootNode(ElementNode node) { SetRootNode(node); }

        public void SetRootNode(ElementNode node) {
            rootNode = node;
        }

        /// <summary>
        /// Each option reads its current value when request.AsksForValue() is true and otherwise writes the
        /// value from the request. Unmatched names go to the base class, and a set always returns
        /// an empty string.
        /// </summary>
        protected internal async override Task<string> ProcessConfigItemAsync(ApiRequest request) {
            if (request.NameEquals("IgnoreBadAttributePrefixes")) {
                // The read side reports bit 0 of prefixOptions, the same bit
                // SetIgnoreBadAttributePrefixes writes.
                if (request.AsksForValue()) return ThrowPendingErrors().ToString();
                else SetIgnoreBadAttributePrefixes(request.ValueAsBool());
            }
            else if (request.NameEquals("IgnoreBadElementPrefixes")) {
                if (request.AsksForValue()) return IgnoresBadElementPrefixes().ToString();
                else SetIgnoreBadElementPrefixes(request.ValueAsBool());
            }
            else if (request.NameEquals("CacheContent")) {
                if (request.AsksForValue()) return IsCacheContent().ToString();
                else SetCacheContent(request.ValueAsBool());
            }
            else if (request.NameEquals("DisableEvalEntityEvent")) {
                if (request.AsksForValue()) return IsEntityEventDisabled().ToString();
                else SetEntityEventDisabled(request.ValueAsBool());
            }
            else if (request.NameEquals("HTMLComments")) {
                if (request.AsksForValue()) return htmlComments.ToString();
                else htmlComments = request.ValueAsBool();
            }
            else if (request.NameEquals("ResolveXPathOnSet")) {
                if (request.AsksForValue()) return resolveXPathOnSet.ToString();
                else resolveXPathOnSet = request.ValueAsBool();
            }
            else if (request.NameEquals("CustomNamespace")) {
                // Writing passes the value to SetDescription, which needs the form prefix:uri;
                // reading has nothing stored to return.
                if (request.AsksForValue()) return "";
                else SetDescription(request.ValueText());
            }
            else if (request.NameEquals("PreserveWhitespace")) {
                if (request.AsksForValue()) return preserveWhitespace.ToString();
                else preserveWhitespace = request.ValueAsBool();
            }
            else if (request.NameEquals("ErrorOnEmptyAttr")) {
                if (request.AsksForValue()) return errorOnEmptyAttr.ToString();
                else errorOnEmptyAttr = request.ValueAsBool();
            }
            else if (request.NameEquals("HasXPath") && !request.AsksForValue()) {
                return (MatchesPath(request.ValueText())).ToString();
            }
            else if (request.NameEquals("CheckPendingException")) {
                if (request.AsksForValue()) return checkPendingException.ToString();
                else checkPendingException = request.ValueAsBool();
            }
            else if (request.NameEquals("AllowLeadingDigit")) {
                if (request.AsksForValue()) return IsAllowingLeadingDigit().ToString();
                else SetAllowingLeadingDigit(request.ValueAsBool());
            }
            else if (request.NameEquals("XContents") && request.AsksForValue()) {
                return GetNodeContents();
            }
            else if (request.NameEquals("RawText") && request.AsksForValue()) {
                // RawText is the markStart..markEnd range of Buffer.
                return GetCharsetMode();
            }
            else if (request.NameEquals("StringProcessingOptions")) {
                if (request.AsksForValue()) return GetStringOptions().ToString();
                else SetStringOptions(request.ValueAsInt());
            }
            else if (request.NameEquals("CurrentElementOffset") && request.AsksForValue()) {
                // With caching off, Compact has cut discarded characters from the front, so they
                // are added back: discarded 4096 and elementStart 10 report 4106. With caching on,
                // Compact never runs and elementStart is already absolute.
                if (!cacheContent) return (discarded + elementStart).ToString();
                else return elementStart.ToString();
            }
            else if (request.NameEquals("ValidateLessThanSign")) {
                if (request.AsksForValue()) return validateLessThan.ToString();
                else validateLessThan = request.ValueAsBool();
            }
            else if (request.NameEquals("AllowReservedCharacters")) {
                // Formats the flag by hand; the strings match what bool.ToString gives.
                if (request.AsksForValue()) return allowReservedChars ? "True" : "False";
                else allowReservedChars = request.ValueAsBool();
            }
            else if (request.NameEquals("TreatEntityAsText")) {
                if (request.AsksForValue()) return IsReservingEntities().ToString();
                else SetReservingEntities(request.ValueAsBool());
            }
            else {
                // Names not listed here belong to the base class, and its answer is returned as
                // is.
                return await base.ProcessConfigItemAsync(request);
            }
            // Every handled write answers an empty string.
            return "";
        }

        protected internal bool IsPreservingWhitespace() {
            return preserveWhitespace;
        }

        protected internal void SetPreservingWhitespace(bool value) {
            preserveWhitespace = value;
        }

        protected internal bool IsReservingEntities() {
            return reserveEntities;
        }

        protected internal void SetReservingEntities(bool value) {
            reserveEntities = value;
        }

        /// <summary>
        /// Returns the namespaceAware flag and does nothing else.
        /// </summary>
        protected internal bool ThrowIfCancellationRequested() {
            return namespaceAware;
        }

        protected internal void SetNamespaceAware(bool value) {
            namespaceAware = value;
        }

        protected internal bool IsEntityEventDisabled() {
            return entityEventDisabled;
        }

        protected internal void SetEntityEventDisabled(bool value) {
            entityEventDisabled = value;
        }

        protected internal bool IsKeepingDeclarations() {
            return keepDeclarations;
        }

        protected internal void SetKeepingDeclarations(bool value) {
            keepDeclarations = value;
        }

        protected internal int GetStringOptions() {
            return stringOptions;
        }

        protected internal void SetStringOptions(int value) {
            stringOptions = value;
        }

        /// <summary>
        /// Splits at the first colon, so "ns:urn:a:b" gives prefix "ns" and URI "urn:a:b". A value
        /// without a colon is ignored, and a null value throws NullReferenceException from IndexOf.
        /// </summary>
        public void SetDescription(string value) {
            int colon = value.IndexOf(":", StringComparison.Ordinal);
            if (colon > -1) {
                string prefix = StringUtil.Slice(value, 0, colon);
                string uri = StringUtil.TextFrom(value, colon + 1);
                Attribute ns = new Attribute(uri, prefix);
                if (keepNamespaces) namespaces.Add(ns);
                // While strict start tags are waiting on pendingElements, the declaration fills in
                // keys with this prefix that have no URI yet. Only when none are waiting does it
                // go into the current namespace scope.
                int pending = pendingElements.Count;
                if (pending > 0) {
                    IEnumerator enumerator = pendingElements.GetEnumerator();
                    while (enumerator.MoveNext()) {
                        RouteKey key = (RouteKey)enumerator.Current;
                        // A key that already has a URI keeps it, so this call never overrides a
                        // namespace resolved from the document.
                        if (key.Group.Equals(prefix) && key.BasePath.Equals("")) key.BasePath = uri;
                    }
                }
                else {
                    pendingNamespaces.Add(ns);
                }
            }
        }

        public bool IsResolvingXPath() {
            return resolveXPathOnSet;
        }

        public void SetResolvingXPath(bool value) {
            resolveXPathOnSet = value;
        }

        public void SetIgnoreBadAttributePrefixes(bool value) {
            // From the default 3, passing false gives 3 & ~1 = 2, and passing true leaves 3.
            prefixOptions = (value ? (prefixOptions | 1) : (prefixOptions & ~1));
            // if true set 0th bit else clear 0th bit
        }

        /// <summary>
        /// Reports only bit 0 of prefixOptions; ResolveAttributePrefix uses it to choose between
        /// throwing 203 and calling FireError.
        /// </summary>
        public bool ThrowPendingErrors() {
            return (prefixOptions & 1) != 0;
            // if 0th bit is set return true else false
        }

        public void SetIgnoreBadElementPrefixes(bool value) {
            prefixOptions = (value ? (prefixOptions | 2) : (prefixOptions & ~2));
            // if true set 1st bit else clear 1st bit
        }

        /// <summary>
        /// ResolveElementPrefix uses this bit to choose between throwing 202 and calling FireError.
        /// </summary>
        public bool IgnoresBadElementPrefixes() {
            return (prefixOptions & 2) != 0;
            // if 1th bit is set return true else false
        }

        /// <summary>
        /// Like the other range getters, it passes raw offsets to StringBuilder.ToString, so a
        /// reversed range throws ArgumentOutOfRangeException; GetCurrentValue is the getter that
        /// guards against this.
        /// </summary>
        public string GetCharsetMode() {
            return Buffer.ToString(markStart, markEnd - markStart);
        }

        /// <summary>
        /// Used by FlushText modes 0 and 1 and by EmitCData after they have checked that the range
        /// is not empty.
        /// </summary>
        public string GetMarkText() {
            return Buffer.ToString(textStart, textEnd - textStart);
        }

        /// <summary>
        /// Returns the raw value range with no entity handling; EndAttribute uses it for namespace
        /// URIs, and the Emit methods use it for comment and doctype bodies.
        /// </summary>
        public string CancelIfRequested() {
            return Buffer.ToString(valueStart, valueEnd - valueStart);
        }

        /// <summary>
        /// With entity decoding on, the quoted value a&amp;amp;b goes like this: state 17 stores
        /// "a" and "&amp;" in entityText, the raw range then holds "b", and this returns "a&amp;b".
        /// Without entities, a reversed or empty range gives "", which is how valueless attributes
        /// get an empty value.
        /// </summary>
        public string GetCurrentValue() {
            if (hasEntityText) {
                if (valueStart < valueEnd) entityText.Add(Buffer.ToString(valueStart, valueEnd - valueStart));
                return entityText.AsString();
            }
            return valueEnd <= valueStart ? "" : Buffer.ToString(valueStart, valueEnd - valueStart);
        }

        /// <summary>
        /// End is exclusive: GetSubstring(3, 5) returns the two characters at offsets 3 and 4.
        /// </summary>
        public string GetSubstring(int start, int end) {
            return Buffer.ToString(start, end - start);
        }

        /// <summary>Perform one time operation.</summary>
        private void Initialize() {
            openElements = new ObjectList2();
            pendingNamespaces = new ScopeStack3();
            attributes = new ObjectList2();
            namespaces = new ObjectList2();
            ResetState();
        }

        /// <summary>Do all the initialization work for a new parsed document.</summary>
        private void ResetState() {
            parseState = 0;
            inScript = false;
            elementName = "";
            attributeName = "";
            position = 0;
            elementStart = 0;

            markStart = 0;
            markEnd = 0;
            discarded = 0;
            textStart = 0;
            textEnd = 0;
            valueStart = 0;
            valueEnd = 0;
            entityStart = 0;
            entityEnd = 0;

            openElements.Clear();
            pendingNamespaces.Reset();
            rootNode = null;
            currentNode = null;
            attributes.Clear();
            namespaces.Clear();

            interner = new StringInterner();
            Buffer = new System.Text.StringBuilder();
            // The charset goes back to utf-8 here; the stream and file parsers set the detected
            // one again after DetectEncoding.
            SetCharset("utf-8");
        }

        /// <summary>
        /// Linear search with exact, case-sensitive name matching; when a name occurs twice, the
        /// first entry wins.
        /// </summary>
        internal string GetAttributeValue(string name) {
            for (int index = 0; index < attributes.Count; index++) {
                AttributeEntry entry = (AttributeEntry)attributes[index];
                if (entry.AttributeName().Equals(name)) {
                    return entry.RawText();
                }
            }
            // A missing name is an error only when errorOnEmptyAttr is set; otherwise it looks the
            // same as an attribute whose value is empty.
            if (errorOnEmptyAttr) throw new CodecException(107, "Attribute does not exist.");
            return "";
        }

        public void NavigateDom(bool removeCurrent) {
            // Works on the built tree only; 210 is thrown when there is no tree or no selected
            // node.
            if (!buildDom || currentNode == null) throw new CodecException(210, "BuildDOM must have been enabled when parsing the file");
            // Removing the root leaves rootNode in place and only clears the selection; removing
            // any other node detaches it and selects its parent. With false, RemoveAll is applied
            // to the current node instead.
            if (removeCurrent) {
                if (currentNode.Parent() == null) currentNode = null;
                else {
                    ElementNode parent = currentNode.Parent();
                    parent.RemoveChild(currentNode);
                    currentNode = parent;
                }
            }
            else {
                currentNode.RemoveAll();
            }
            // The tree has changed, so a cached lookup result may no longer hold.
            lastFoundNode = null;
            lastFindPath = "";
        }

        public string ReadAttribute(string name) {
            return GetAttributeValue(name);
        }

        /// <summary>
        /// Runs the synchronous FinishParse with requireDom true, so a DOM parse that built no
        /// element throws 210.
        /// </summary>
        public async Task FinishAsync() {
            FinishParse(true);
        }

        public void Finish() {
            FinishParse(true);
        }

        public async Task AppendChunkAsync(string text) {
            await AppendTextAsync(text);
        }

        public void AppendChunk(string text) {
            AppendText(text);
        }

        /// <summary>
        /// Goes through WriteBufferAsync, so it waits on parseLock and clips length to the array.
        /// </summary>
        public async Task AppendBufferAsync(char[] data, int offset, int length) {
            await WriteBufferAsync(data, offset, length);
        }

        /// <summary>
        /// Consumes the start of the stream to choose an encoding, then feeds the bytes it
        /// consumed, decoded, into the parser. The reader created afterwards can then continue from
        /// the current stream position.
        /// </summary>
        private void DetectEncoding(ContentStream stream) {
            encodingName = "";
            bool hasBom = false;
            ByteBuffer3 header = new ByteBuffer3();
            // Each read is masked to 0..255 so the comparisons below work on unsigned byte values.
            int first = stream.ReadNextByte() & 0xff;
            int second = stream.ReadNextByte() & 0xff;
            int third = stream.ReadNextByte() & 0xff;
            // This signature selects UTF-8. Its three bytes are dropped and nothing is fed to the
            // parser, so the caller's reader starts right after them.
            if (first == 239 && second == 187 && third == 191) {
                encodingName = "UTF-8";
            }
            else {
                int fourth = stream.ReadNextByte() & 0xff;
                // The two four-byte signatures select UTF-32; all four bytes are dropped and the
                // method returns without feeding anything.
                if (first == 0 && second == 0 && third == 254 && fourth == 255) {
                    encodingName = "UTF-32BE";
                }
                else if (first == 255 && second == 254 && third == 0 && fourth == 0) {
                    encodingName = "UTF-32LE";
                }
                else if (first == 254 && second == 255) {
                    encodingName = "UTF-16BE";
                    hasBom = true;
                }
                else if (first == 255 && second == 254) {
                    encodingName = "UTF-16LE";
                    hasBom = true;
                }
                if (!StringUtil.IsEmpty(encodingName)) {
                    if (!hasBom) return;
                    header.Write(new byte[] { (byte)third, (byte)fourth });
                }
                else {
                    // Without a signature, two fixed four-byte patterns select a UTF-16 byte order
                    // and anything else falls back to UTF-8; all four bytes are content and are
                    // kept.
                    if (first == 0 && second == 60 && third == 0 && fourth == 63) {
                        encodingName = "UTF-16BE";
                    }
                    else if (first == 60 && second == 0 && third == 63 && fourth == 0) {
                        encodingName = "UTF-16LE";
                    }
                    else {
                        encodingName = "UTF-8";
                    }
                    header.Write(new byte[] { (byte)first, (byte)second, (byte)third, (byte)fourth });
                }
                byte current = 0;
                // Reads one byte at a time until byte 62 or the end of the stream, keeping every
                // byte for decoding.
                do {
                    current = (byte)(stream.ReadNextByte() & 0xff);
                    header.AppendByte(current);
                } while (current != 62 && stream.AvailableCount() > 0);
                string declaration = StringUtil.DecodeCharset(header.ToBytes(), encodingName);
                // In a multi-byte encoding the byte test can stop inside a character, so decoding
                // is repeated one byte at a time until the decoded text ends with '>' or the
                // stream runs out.
                while (!declaration.EndsWith(">", StringComparison.Ordinal) && stream.AvailableCount() > 0) {
                    header.AppendByte((byte)(stream.ReadNextByte() & 0xff));
                    declaration = StringUtil.DecodeCharset(header.ToBytes(), encodingName);
                }
                // The decoded head goes through AppendText, which scans it at once; the rest of
                // the stream is left for the caller's reader.
                AppendText(declaration);
            }
        }

        /// <summary>
        /// Same detection as DetectEncoding; only the final hand-off is awaited through
        /// AppendTextAsync.
        /// </summary>
        private async Task DetectEncodingAsync(ContentStream stream) {
            encodingName = "";
            bool hasBom = false;
            ByteBuffer3 header = new ByteBuffer3();
            int first = stream.ReadNextByte() & 0xff;
            int second = stream.ReadNextByte() & 0xff;
            int third = stream.ReadNextByte() & 0xff;
            if (first == 239 && second == 187 && third == 191) {
                encodingName = "UTF-8";
            }
            else {
                int fourth = stream.ReadNextByte() & 0xff;
                if (first == 0 && second == 0 && third == 254 && fourth == 255) {
                    encodingName = "UTF-32BE";
                }
                else if (first == 255 && second == 254 && third == 0 && fourth == 0) {
                    encodingName = "UTF-32LE";
                }
                else if (first == 254 && second == 255) {
                    encodingName = "UTF-16BE";
                    hasBom = true;
                }
                else if (first == 255 && second == 254) {
                    encodingName = "UTF-16LE";
                    hasBom = true;
                }
                if (!StringUtil.IsEmpty(encodingName)) {
                    if (!hasBom) return;
                    header.Write(new byte[] { (byte)third, (byte)fourth });
                }
                else {
                    if (first == 0 && second == 60 && third == 0 && fourth == 63) {
                        encodingName = "UTF-16BE";
                    }
                    else if (first == 60 && second == 0 && third == 63 && fourth == 0) {
                        encodingName = "UTF-16LE";
                    }
                    else {
                        encodingName = "UTF-8";
                    }
                    header.Write(new byte[] { (byte)first, (byte)second, (byte)third, (byte)fourth });
                }
                byte current = 0;
                do {
                    current = (byte)(stream.ReadNextByte() & 0xff);
                    header.AppendByte(current);
                } while (current != 62 && stream.AvailableCount() > 0);
                string declaration = StringUtil.DecodeCharset(header.ToBytes(), encodingName);
                while (!declaration.EndsWith(">", StringComparison.Ordinal) && stream.AvailableCount() > 0) {
                    header.AppendByte((byte)(stream.ReadNextByte() & 0xff));
                    declaration = StringUtil.DecodeCharset(header.ToBytes(), encodingName);
                }
                // The head is scanned before the caller starts reading the rest of the stream.
                await AppendTextAsync(declaration);
            }
        }

        /// <summary>
        /// Detects the encoding, then reads the rest of the stream in 4096-character blocks and
        /// feeds each one through WriteBufferAsync. It does not call FinishParse, so the caller
        /// must finish or reset afterwards; an IOException becomes CodecException 305.
        /// </summary>
        public async Task ParseStreamAsync(ContentStream stream) {
            try {
                await DetectEncodingAsync(stream);
                SetCharset(encodingName);
                // The reader is created after detection so that it starts where DetectEncoding
                // stopped reading.
                StreamReader reader = Clock.OpenReader((Stream)stream, GetCharset());
                char[] buffer = new char[0x1000];
                int count = 0;
                while ((count = await reader.ReadAsync(buffer, 0, buffer.Length)) > 0) {
                    await WriteBufferAsync(buffer, 0, count);
                }
            }
            catch (IOException ex) {
                throw new CodecException(ex, 305, CodecException.FormatMessage(ex));
            }
        }

        /// <summary>
        /// Parses the named file in 10000-character blocks and, after the last block, selects the
        /// root with ValidateXPath("/") when a tree exists. Like ParseStreamAsync, it leaves
        /// FinishParse to the caller.
        /// </summary>
        public async Task ParseStringAsync(string fileName) {
            ContentStream stream = null;
            TextReader reader = null;
            // A new document makes the path cache meaningless.
            lastFindPath = "";
            try {
                stream = new FileChunkReader(fileName);
                await DetectEncodingAsync(stream);
                SetCharset(encodingName);
                reader = NetHelpers.CreateTextReader((ContentStream)(Stream)new ContentStreamAdapter(stream), GetCharset());
                char[] buffer = new char[10000];
                int count = 0;
                while ((count = await reader.ReadAsync(buffer, 0, buffer.Length)) > 0) {
                    // When caching is off, Compact drops what was already consumed before the new
                    // block goes in, so Buffer holds little more than the unfinished construct and
                    // the new block.
                    if (cacheContent) {
                        Buffer.Append(buffer, 0, count);
                    }
                    else {
                        Compact();
                        Buffer.Append(buffer, 0, count);
                    }
                    // The end is position + count because the previous scan stopped at the old end
                    // of Buffer, so the new block is exactly the next count characters.
                    await ParseAsync(position + count);
                    // Errors recorded in the base class during the block are rethrown when
                    // checkPendingException is set; ParseAsync has already made the same check
                    // once.
                    if (checkPendingException) base.ThrowPendingErrors();
                }
                // ValidateXPath("/") resolves to the root and makes it the current node, or throws
                // 207 if no node is found.
                if (rootNode != null) {
                    ValidateXPath("/");
                }
            }
            catch (IOException ex) {
                throw new CodecException(ex, 303, "Could not parse XML file: " + CodecException.FormatMessage(ex));
            }
            finally {
                // The reader is closed first, and the stream is closed directly only when no
                // reader was created; exceptions while closing are swallowed.
                if (reader != null) {
                    try {
                        reader.Close();
                    }
                    catch (IOException) { }
                }
                if (reader == null && stream != null) {
                    try {
                        stream.CloseContent();
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Synchronous twin of ParseStringAsync with the same block size, checks and closing rules.
        /// </summary>
        public void ParseString(string fileName) {
            ContentStream stream = null;
            TextReader reader = null;
            lastFindPath = "";
            try {
                stream = new FileChunkReader(fileName);
                DetectEncoding(stream);
                SetCharset(encodingName);
                reader = NetHelpers.CreateTextReader((ContentStream)(Stream)new ContentStreamAdapter(stream), GetCharset());
                char[] buffer = new char[10000];
                int count = 0;
                while ((count = reader.Read(buffer, 0, buffer.Length)) > 0) {
                    if (cacheContent) {
                        Buffer.Append(buffer, 0, count);
                    }
                    else {
                        Compact();
                        Buffer.Append(buffer, 0, count);
                    }
                    Parse(position + count);
                    if (checkPendingException) base.ThrowPendingErrors();
                }
                if (rootNode != null) {
                    ValidateXPath("/");
                }
            }
            catch (IOException ex) {
                throw new CodecException(ex, 303, "Could not parse XML file: " + CodecException.FormatMessage(ex));
            }
            finally {
                if (reader != null) {
                    try {
                        reader.Close();
                    }
                    catch (IOException) { }
                }
                if (reader == null && stream != null) {
                    try {
                        stream.CloseContent();
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Runs the synchronous reset.
        /// </summary>
        public async Task ResetParserAsync() {
            ResetParser();
        }

        public void Reset() {
            ResetParser();
        }

        /// <summary>
        /// Passes this parser and the path to a new PackageReader.
        /// </summary>
        public async Task SelectNodesAsync(string path) {
            PackageReader reader = new PackageReader();
            await reader.OpenPackageAsync(this, path);
        }

        /// <summary>
        /// Passes this parser and the stream to PackageReader.ProcessStreamAsync, with false as its
        /// third argument.
        /// </summary>
        public async Task ParseInputAsync(ContentStream stream) {
            PackageReader reader = new PackageReader();
            await reader.ProcessStreamAsync(this, stream, false);
        }

        public bool HasXPath(string path) {
            return MatchesPath(path);
        }

        /// <summary>
        /// Same checks as MatchesPath, but a match also becomes the current node through
        /// SelectNode.
        /// </summary>
        public bool TrySelectPath(string path) {
            if (path == null || path.Equals("") || path.Equals(".")) return false;
            if (rootNode == null) return false;
            return SelectNode(path);
        }

        public async Task SelectPathAsync(string path) {
            // Requires a built tree, throwing 210 otherwise, then passes this parser and the path
            // to XmlFileWriter.SaveAsync.
            if (!buildDom || rootNode == null) throw new CodecException(210, "BuildDOM must have been enabled when parsing the file");
            XmlFileWriter writer = new XmlFileWriter();
            await writer.SaveAsync(this, path);
        }

        public void SetCacheContent(bool value) {
            cacheContent = value;
        }

        public bool IsCacheContent() {
            return cacheContent;
        }

        /// <summary>
        /// Returns the field itself; the '&lt;' handler swaps in a new list for each tag, so a
        /// caller holding this reference keeps seeing the old tag's entries.
        /// </summary>
        public ObjectList2 GetAttributes() {
            return attributes;
        }

        internal void AddAttribute(string name, string namespaceUri, string prefix, string value) {
            attributes.Add(new AttributeEntry(name, namespaceUri, prefix, value));
        }

        public ObjectList2 GetChildNodes() {
            // A new empty list stands in when nothing is selected, so callers get a list rather
            // than null.
            if (currentNode == null) return new ObjectList2();
            return currentNode.GetChildren();
        }

        public string GetExtraNameStartChars() {
            return extraNameStartChars == null ? "" : extraNameStartChars;
        }

        /// <summary>
        /// Null or empty input changes nothing. Each character gets flag 6 in this instance's copy,
        /// making it valid both first and later in a name; flags from earlier calls stay, and the
        /// getter reports only the latest string.
        /// </summary>
        public void SetExtraNameStartChars(string chars) {
            if (chars == null || chars.Length == 0) return;
            CloneCharClasses();
            for (int index = 0; index < chars.Length; index++) {
                charClasses[chars[index]] |= 6;
            }
            extraNameStartChars = chars;
        }

        public string GetExtraWhitespaceChars() {
            return extraWhitespaceChars == null ? "" : extraWhitespaceChars;
        }

        /// <summary>
        /// Each character gets bit 1, so the scanner skips it between attributes and after markup
        /// and FlushText trims it; null or empty input changes nothing.
        /// </summary>
        public void SetExtraWhitespaceChars(string chars) {
            if (chars == null || chars.Length == 0) return;
            CloneCharClasses();
            for (int index = 0; index < chars.Length; index++) {
                charClasses[chars[index]] |= 1;
            }
            extraWhitespaceChars = chars;
        }

        /// <summary>Gets if the attributes can start with a digit when set.</summary>
        public bool IsAllowingLeadingDigit() {
            return allowLeadingDigit;
        }

        /// <summary>Sets if the attributes can start with a digit when set.</summary>
        public void SetAllowingLeadingDigit(bool value) {
            // true adds bit 2 to 0x30..0x39 in this instance's copy; false only changes the flag,
            // and bits already added remain.
            if (value) {
                CloneCharClasses();
                for (int index = 0x30; index < 0x3a; index++) {
                    charClasses[index] |= 2;
                }
            }
            allowLeadingDigit = value;
        }

        public bool IsNormalizingNewlines() {
            return normalizeNewlines;
        }

        public void SetNormalizingNewlines(bool value) {
            normalizeNewlines = value;
        }

        /// <summary>
        /// Building a tree forces strict XML and caching, because nodes keep Buffer offsets that
        /// Compact shifts only in one narrow case. Turning it off also turns caching off.
        /// </summary>
        public void SetBuildDom(bool value) {
            buildDom = value;
            if (value) {
                strictXml = true;
                cacheContent = true;
            }
            else {
                cacheContent = false;
            }
        }

        /// <summary>
        /// Offset within Buffer; with caching off, add the discarded count to get an offset in the
        /// whole input.
        /// </summary>
        public int GetPosition() {
            return position;
        }

        public async Task ParseTextAsync(string text, bool requireDom) {
            await ParseTextCoreAsync(text, requireDom, true);
        }

        /// <summary>
        /// Optionally resets, turns on DOM building, scans the whole text, finishes, and finally
        /// selects the root. Because SetBuildDom(true) is called, this text is always parsed as
        /// strict XML.
        /// </summary>
        public async Task ParseTextCoreAsync(string text, bool requireDom, bool reset) {
            if (reset) ResetParser();
            SetBuildDom(true);
            await AppendTextAsync(text);
            // FinishParse throws 206 for unclosed elements, 205 for a bad end state or no markup,
            // and 210 when requireDom is set and no element was built.
            FinishParse(requireDom);
            ValidateXPath("/");
        }

        public async Task AppendTextAsync(string text) {
            // Clears the path cache, because new nodes may now match a path that failed before.
            lastFindPath = "";
            if (cacheContent) {
                Buffer.Append(text);
            }
            else {
                Compact();
                Buffer.Append(text);
            }
            int length = text.Length;
            await ParseAsync(position + length);
        }

        /// <summary>
        /// Synchronous twin of AppendTextAsync.
        /// </summary>
        public void AppendText(string text) {
            lastFindPath = "";
            if (cacheContent) {
                Buffer.Append(text);
            }
            else {
                Compact();
                Buffer.Append(text);
            }
            int length = text.Length;
            Parse(position + length);
        }

        public async Task WriteBufferAsync(char[] data, int offset, int length) {
            await parseLock.WaitAsync();
            try {
                // Null data or a negative offset is ignored silently. A length running past the
                // array is clipped: with 10 elements, offset 8 and length 5, only 2 characters are
                // appended.
                if (data == null || offset < 0) {
                    return;
                }
                lastFindPath = "";
                if (offset + length > data.Length) {
                    length = data.Length - offset;
                }
                if (cacheContent) {
                    Buffer.Append(data, offset, length);
                }
                else {
                    Compact();
                    Buffer.Append(data, offset, length);
                }
                lastFindPath = "";
                await ParseAsync(position + length);
            }
            finally {
                parseLock.Release();
            }
        }

        public void AppendBuffer(char[] data, int offset, int length) {
            // Same rules as WriteBufferAsync, serialized by the inherited syncObject lock.
            lock (syncObject) {
                if (data == null || offset < 0) {
                    return;
                }
                lastFindPath = "";
                if (offset + length > data.Length) {
                    length = data.Length - offset;
                }
                if (cacheContent) {
                    Buffer.Append(data, offset, length);
                }
                else {
                    Compact();
                    Buffer.Append(data, offset, length);
                }
                lastFindPath = "";
                Parse(position + length);
            }
        }

        /// <summary>
        /// Sends any unfinished text to the sink before discarding the document, then clears all
        /// document state, the last match, the path cache, the base error and markupFound.
        /// </summary>
        public void ResetParser() {
            // In the text states 0, 8 and 14 the current run has no end yet, so textEnd moves up
            // to position and FlushText sends everything read so far.
            if (textStart >= textEnd && (parseState == 8 || parseState == 0 || parseState == 14)) textEnd = position;
            FlushText(0);
            ResetState();
            lastMatch = "";
            lastFindPath = "";
            lastFoundNode = null;
            SetError(null);
            markupFound = false;
        }

        /// <summary>
        /// Ends the current document: reports the trailing text, then checks balance, tree and end
        /// state in that order, and finally clears markupFound for the next document.
        /// </summary>
        internal void FinishParse(bool requireDom) {
            markEnd = position;
            if (textStart >= textEnd && (parseState == 8 || parseState == 0 || parseState == 14)) textEnd = position;
            // Mode 2 splits trailing whitespace off into OnNamespaceText unless preserveWhitespace
            // is set.
            FlushText(2);
            if (strictXml) {
                if (openElements.Count > 0) {
                    throw new CodecException(206, "Document contains unbalanced elements.");
                }
            }
            if (buildDom) {
                // currentNode stays on the root after the root's end tag, since EmitEndTag moves
                // up only when a parent exists, so a null here means no element was ever started.
                if (requireDom && currentNode == null) {
                    throw new CodecException(210, "DOM tree unavailable: no XML markup was found in input text.");
                }
            }
            // Only states 0 and 8 are valid endings. A document that stops inside a tag, comment
            // or entity throws 205, even text like "a &amp", which ends in state 14.
            if (parseState != 0 && parseState != 8) {
                throw new CodecException(205, "Invalid end state for parser.");
            }
            // Strict mode rejects input that never reached a '<' in the text states.
            if (strictXml && !markupFound) {
                throw new CodecException(205, "no XML markup was found in input text.");
            }
            markupFound = false;
        }

        public string GetIndentationText() {
            // Returns the Buffer range from the node's position to its Depth, which EmitEndTag
            // sets just past the end tag. The result is empty with no selection or with caching
            // off, because the offsets hold only over the full buffer.
            if (currentNode == null || !cacheContent)
                return "";
            else
                return GetRange(currentNode.position, currentNode.Depth);
        }

        public string GetNodeContents() {
            // Content between Mark and Order; EmitEndTag sets Order to the '<' of the closing tag,
            // or to Mark for an empty element, which makes the result "".
            if (currentNode == null || !cacheContent)
                return "";
            else
                return GetRange(currentNode.Mark, currentNode.Order);
        }

        public string GetRange(int start, int end) {
            return Buffer.ToString(start, end - start);
        }

        public string GetCurrentNodeName() {
            if (currentNode == null)
                return "";
            else
                return currentNode.LocalName();
        }

        public string GetParentNodeName() {
            if (currentNode == null || currentNode.Parent() == null)
                return "";
            else
                return currentNode.Parent().LocalName();
        }

        /// <summary>
        /// Returns the current node's ChildCount, or 0 when nothing is selected.
        /// </summary>
        public int GetNodeLevel() {
            if (currentNode == null)
                return 0;
            else
                return currentNode.ChildCount();
        }

        public string GetNodeValue() {
            if (currentNode == null)
                return "";
            else
                return currentNode.GetText();
        }

        /// <summary>
        /// Set by SelectNode on success and cleared by ResetParser.
        /// </summary>
        public string GetLastMatch() {
            return lastMatch;
        }

        /// <summary>
        /// Answers whether a path resolves without changing the selection; FindNode still updates
        /// the path cache.
        /// </summary>
        public bool MatchesPath(string path) {
            if (path == null || path.Equals("") || path.Equals(".")) return false;
            if (rootNode == null) return false;
            return FindNode(path) != null;
        }

        public ElementNode FindNode(string path) {
            // The cache short-cut applies only to absolute paths, because a relative path depends
            // on currentNode.
            if (path.Equals(lastFindPath) && lastFindPath.StartsWith("/", StringComparison.Ordinal)) {
                return lastFoundNode;
            }
            lastFindPath = path;
            bool absolute = false;
            // A leading '/' makes the path absolute and is removed before tokenizing, so "/"
            // becomes an empty path that starts from the root.
            if (path.StartsWith("/", StringComparison.Ordinal)) {
                absolute = true;
                path = StringUtil.TextFrom(path, 1);
            }
            ElementNode node = null;
            // Relative paths start from the current node, or from the root when nothing is
            // selected. When the tokenizer reports no tokens, the starting node itself is the
            // result.
            if (absolute || currentNode == null) {
                node = rootNode;
            }
            else {
                node = currentNode;
            }
            QueryTokenizer tokens = new QueryTokenizer(path, "/");
            tokens.o(true);
            if (tokens.HasMore() && node != null) {
                node = node.Select(tokens, absolute);
            }
            // Failures are cached too: a repeated absolute path that found nothing returns null
            // until the cache is cleared.
            lastFoundNode = node;
            return node;
        }

        public void ValidateXPath(string path) {
            // Empty, null and "." are accepted without doing anything; any other path must select
            // a node, or 207 is thrown.
            if (path == null || path.Equals("") || path.Equals(".")) {
                return;
            }
            if (!SelectNode(path)) {
                throw new CodecException(207, "Invalid XPath.");
            }
        }

        public bool SelectNode(string path) {
            if (path == null || path.Equals("") || path.Equals(".")) {
                return false;
            }
            // Unlike MatchesPath, a missing tree is an error (210), and a found node becomes
            // currentNode and takes over the node's own attribute and namespace lists.
            if (rootNode == null) {
                throw new CodecException(210, "DOM tree unavailable (set BuildDOM to true and reparse).");
            }
            ElementNode node = FindNode(path);
            if (node != null) {
                currentNode = node;
                attributes = currentNode.Namespaces;
                namespaces = currentNode.Attributes;
                // With resolveXPathOnSet, lastMatch stores the node's own path from GetPath
                // instead of the path as the caller wrote it.
                if (resolveXPathOnSet) {
                    path = node.GetPath();
                }
                lastMatch = path;
            }
            return node != null;
        }

        /// <summary>
        /// Lenient means either strict mode is off or reserved characters are allowed; the strict
        /// character checks throw only when it is false.
        /// </summary>
        private bool IsLenient() {
            return !strictXml || allowReservedChars;
        }

        /// <summary>
        /// Entity replacement text is reported as its own text event and appended to the current
        /// node. Moving textStart up to textEnd, which the caller has set just past the entity,
        /// keeps the entity's raw characters from being sent again.
        /// </summary>
        private void EmitEntityText(string text) {
            if (text.Length <= 0) return;
            OnText(text);
            if (buildDom && currentNode != null) {
                currentNode.AppendText(text);
            }
            markStart = markEnd;
            textStart = textEnd;
        }

        /// <summary>Send pending node data and start a new area.</summary>
        private void FlushText(int mode) {
            // Mode 0 sends the pending text as is, mode 1 sends it through OnNamespaceText, mode 2
            // splits trailing whitespace off before a tag, and mode 3 handles a newline flush. For
            // example, with preserveWhitespace off, mode 2 turns pending "ab  " into OnText("ab")
            // and OnNamespaceText("  ").
            if (textStart < textEnd) {
                string text;
                int stop;
                switch (mode) {
                    case 0:  //normal bit of text so just send it to the buffer "as is"
                        text = GetMarkText();
                        OnText(text);
                        if (buildDom && currentNode != null) {
                            currentNode.AppendText(text);
                        }
                        break;
                    // Used after markup when the pending range holds only skipped whitespace.
                    case 1:
                        OnNamespaceText(GetMarkText());
                        break;
                    case 2:  //for returning text before a tag
                        stop = textEnd;
                        if (!preserveWhitespace) {
                            while (stop > textStart && (charClasses[Buffer[stop - 1]] & 1) != 0) {
                                stop--;
                            }
                        }
                        if (stop > textStart) {
                            text = Buffer.ToString(textStart, stop - textStart);
                            OnText(text);
                            if (buildDom && currentNode != null) {
                                currentNode.AppendText(text);
                            }
                        }
                        if (stop < textEnd) {
                            OnNamespaceText(Buffer.ToString(stop, textEnd - stop));
                        }
                        break;
                    case 3:  //upon return from a tag
                        // Called at each newline when normalizeNewlines is set: text before the
                        // trailing whitespace is sent, and textStart stops at that whitespace so
                        // it stays pending. For ab, a newline, cd and then '<', the newline flush
                        // sends ab and the '<' later sends the newline followed by cd.
                        stop = textEnd;
                        while (stop > textStart && (charClasses[Buffer[stop - 1]] & 1) != 0) {
                            stop--;
                        }
                        if (stop > textStart) {
                            text = Buffer.ToString(textStart, stop - textStart);
                            OnText(text);
                            markStart = markEnd;
                            if (buildDom && currentNode != null) {
                                currentNode.AppendText(text);
                            }
                        }
                        // Returning here skips the common tail below, so textStart does not jump
                        // to textEnd and the whitespace is kept.
                        textStart = stop;
                        return;
                }
                markStart = markEnd;
                textStart = textEnd;
            }
            else if (preserveWhitespace || parseState != 8) {
                textStart = position;
            }
        }

        /// <summary>
        /// Decodes one entity name from source[start..end) into result and leaves result empty when
        /// the name is not recognized. The five predefined names are compared character by
        /// character, so no substring is built.
        /// </summary>
        private void DecodeEntity(System.Text.StringBuilder source, int start, int end, TextBuilder2 result) {
            int length = end - start;
            if (length == 2 && source[start] == 'l' && source[start + 1] == 't') {  //lt
                result.Add('<');
            }
            else if (length == 2 && source[start] == 'g' && source[start + 1] == 't') {  //gt
                result.Add('>');
            }
            else if (length == 3 && source[start] == 'a' && source[start + 1] == 'm' && source[start + 2] == 'p') {  //amp
                result.Add('&');
            }
            else if (length == 4 && source[start] == 'a' && source[start + 1] == 'p' && source[start + 2] == 'o' && source[start + 3] == 's') {  //apos
                result.Add('\'');
            }
            else if (length == 4 && source[start] == 'q' && source[start + 1] == 'u' && source[start + 2] == 'o' && source[start + 3] == 't') {  //quot
                result.Add('"');
            }
            else if (length > 0 && source[start] == '#') {  // a number
                try {
                    // For the one-character name "#", source[start + 1] is the terminator still
                    // inside Buffer, and the empty number then makes int.Parse throw into the
                    // catch.
                    if (source[start + 1] == 'x') {
                        result.Add((char)StringUtil.ParseHex(source.ToString(start + 2, end - (start + 2))));
                    }
                    else {
                        result.Add((char)int.Parse(source.ToString(start + 1, end - (start + 1))));
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>Process a reserved character and skip past it.</summary>
        ///
        /// <param name="terminator">Potential terminating character in entity reference.</param>
        ///
        /// <returns>String version of replacement character.</returns>
        private string ProcessEntity(char terminator) {
            // With decoding off (no DOM and stringOptions not 1), &foo; comes back as "&foo;", and
            // &foo followed by a space comes back as "&foo", with the caller reading the space
            // again. With decoding on, &amp; comes back as "&".
            TextBuilder2 result = new TextBuilder2(16);

            // try to parse the reserved character
            if (buildDom || stringOptions == 1) {
                DecodeEntity(Buffer, entityStart, entityEnd, result);
            }

            // check to see if it was a predefined character
            if (result.CharCount() == 0) {
                string name = GetSubstring(entityStart, entityEnd);
                // In strict, non-lenient mode a bare '&' with no name throws 204;
                // Buffer[entityStart - 1] is that '&'.
                if (!IsLenient() && StringUtil.IsEmpty(name)) throw new CodecException(204, "Unescaped character " + Buffer[entityStart - 1] + " in the XML");
                result.Add('&');
                result.Add(name);
                if (terminator == ';') {
                    result.Add(terminator);
                }
            }

            // The sink receives the entity name and the current result and may replace the text,
            // so this step comes after the fallback has been built.
            if (!entityEventDisabled) {
                string entityName = GetSubstring(entityStart, entityEnd);
                ResolveEntityText(entityName, result);
            }

            return result.AsString();
        }

        private void StartElementName() {
            // Opening the scope and recording the name here, before any attribute is read, lets
            // EndAttribute put xmlns declarations into this element's scope and lets EmitEndTag
            // check the closing name against openElements.
            elementName = interner.Intern(Buffer, valueStart, valueEnd);
            valueStart = position;
            attributeName = "";
            if (strictXml) { //ONLY FOR XML
                pendingNamespaces.Push();    //have to check elements encapsulation
                openElements.Add(elementName);
            }
        }

        private void StartAttributeName() {
            // we need to start accumulating name data
            attributeName = interner.Intern(Buffer, valueStart, valueEnd);
            // As in StartElementName, valueStart moves to position so that the value range starts
            // fresh after the name.
            valueStart = position;
        }

        /// <summary>
        /// Runs once per attribute when its value ends. It either records a namespace declaration
        /// or stores the attribute, then clears attributeName, restarts the value range and drops
        /// entity text.
        /// </summary>
        private void EndAttribute() {
            // In strict mode, names starting with xmlns are declarations: the prefix is the part
            // after the colon, "" for a bare xmlns, and the URI is the raw value range without
            // entity handling.
            if (strictXml && attributeName.StartsWith("xmlns", StringComparison.Ordinal)) {  //only do namespaces in XML...
                string prefix = "";
                int colon = attributeName.IndexOf(":", StringComparison.Ordinal);
                if (colon > 0) prefix = StringUtil.TextFrom(attributeName, colon + 1);
                string uri = CancelIfRequested();
                Attribute ns = new Attribute(uri, prefix);
                if (keepNamespaces) {
                    namespaces.Add(ns);
                }
                pendingNamespaces.Add(ns);
                // Attributes read earlier on the same tag with this prefix get the URI through
                // ChangeValue, so those written before the declaration are still updated.
                for (int index = 0; index < attributes.Count; index++) {
                    AttributeEntry entry = (AttributeEntry)attributes[index];
                    if (entry != null && prefix.Equals(entry.PrefixText())) {
                        entry.ChangeValue(uri);
                    }
                }
                OnNamespace(prefix, uri);
            }
            else {
                // With keepDeclarations, attribute pairs go to OnAttribute and are not stored.
                if (keepDeclarations) {
                    OnAttribute(attributeName, GetCurrentValue());
                }
                else {
                    RouteKey key;
                    // The 203 that ResolveAttributePrefix may throw is caught here, so an
                    // attribute with an unknown prefix is kept under its full name with no URI and
                    // parsing continues.
                    try {
                        key = CreateAttributeKey(attributeName);
                    }
                    catch (CodecException) {
                        key = new RouteKey(attributeName);
                    }
                    AddAttribute(key.Key, key.BasePath, key.Group, GetCurrentValue());
                }
            }
            attributeName = "";
            valueStart = position;
            hasEntityText = false;
        }

        private void EmitEmptyElement() {
            // Used for <x/>: the start event and the end event are both raised with isEmpty true,
            // and the end side takes the name from elementName.
            EmitStartTag(true);
            EmitEndTag(true);
        }

        /// <summary>Inform the user about an empty element.</summary>
        private async Task EmitEmptyElementAsync() {
            EmitStartTag(true);
            await EmitEndTagAsync(true);
        }

        /// <summary>Inform the user about a new element.</summary>
        private void EmitStartTag(bool isEmpty) {
            // The SCRIPT check is case-insensitive and tests the length first. While inScript is
            // set, Scan treats further start tags as text until an end tag named SCRIPT arrives.
            if (elementName.Length == 6 && StringUtil.EqualsNoCase("SCRIPT", elementName)) {
                inScript = true;
            }
            // Strict mode resolves the name against the namespace scope and pushes the key on
            // pendingElements; otherwise the key is just the name, stripped of its prefix when
            // namespaceAware is off.
            if (buildDom || strictXml) {
                RouteKey key;
                if (strictXml) {
                    key = ResolveElement(elementName, true);
                }
                else {
                    key = new RouteKey(namespaceAware ? elementName : StripPrefix(elementName));
                }
                OnStartTag(key.BasePath, key.Key, elementName, isEmpty);
                if (buildDom) {
                    // A node created with no parent becomes rootNode; any other node is appended
                    // to the node that was current. Either way the new node becomes current.
                    currentNode = new ElementNode(currentNode, key, attributes, namespaces, elementStart, position);
                    if (currentNode.Parent() == null) rootNode = currentNode;
                    else currentNode.Parent().AppendChild(currentNode);    // add this to its parent's list of children
                    // A cached failed lookup is dropped, because the new node may now match it.
                    if (lastFoundNode == null && lastFindPath != null && lastFindPath.Length > 0) lastFindPath = "";
                }
            }
            else {
                OnStartTag("", (namespaceAware ? elementName : StripPrefix(elementName)), elementName, isEmpty);
            }
            // The tag's markup has been reported, so Compact may now drop it.
            markStart = markEnd;
        }

        private void EmitEndTag(bool isEmpty) {
            // Closing order: pending text goes into the node first, then the node's end offsets
            // are set, then the end event is raised while the node is still current; only after
            // that does the selection move to the parent and do the strict checks run.
            FlushText(0);
            // For an empty element the name is the one just read for the start tag; otherwise it
            // is the end tag's name in the value range.
            string name = isEmpty ? elementName : interner.Intern(Buffer, valueStart, valueEnd);
            if (inScript && StringUtil.EqualsNoCase(name, "SCRIPT")) {
                inScript = false;
            }
            if (buildDom || strictXml) {
                // process name space changes if tracking XML
                RouteKey key;
                if (strictXml) {
                    key = ResolveElement(name, false);
                }
                else {
                    key = new RouteKey(namespaceAware ? name : StripPrefix(name));
                }
                ElementNode parent;

                if (buildDom && currentNode != null) {
                    // Depth is set just past the end tag. Order marks where content ends, and for
                    // an empty element it equals Mark, so its content is empty.
                    currentNode.Depth = position;
                    if (isEmpty) {
                        currentNode.Order = currentNode.Mark;
                    }
                    else {
                        currentNode.Order = elementStart;
                    }
                    // With preserveWhitespace, whitespace-only content never reaches the node as
                    // text, because after a tag state 8 sends it through FlushText mode 1. It is
                    // taken back from Buffer here when the whole range is whitespace.
                    if (preserveWhitespace && currentNode.GetText().Length == 0) {
                        if (currentNode.Order > currentNode.Mark) {
                            bool onlyWhitespace = true;
                            string content;
                            for (int index = currentNode.Mark; onlyWhitespace && index < currentNode.Order; index++) {
                                if ((charClasses[Buffer[index]] & 1) == 0) onlyWhitespace = false;
                            }
                            content = GetRange(currentNode.Mark, currentNode.Order);
                            if (onlyWhitespace) currentNode.SetText(content);
                        }
                    }
                }
                // The parent is read before the event and used afterwards to move the selection
                // up; the root has none, so it stays selected.
                parent = (currentNode == null ? null : currentNode.Parent());
                OnEndTag(key.BasePath, key.Key, name, isEmpty);
                if (buildDom && parent != null) currentNode = parent;
                if (strictXml) {
                    // verify that the closing tag corresponds to the opening tag.
                    if (openElements.IsEmpty() || !name.Equals(HeaderAccess.Last(openElements))) {
                        throw new CodecException(201, "Unbalanced element tag: " + name);
                    }
                    openElements.RemoveAt(openElements.Count - 1);
                    // Each declaration in the closing element's scope gets an end-namespace event
                    // before the scope is popped.
                    IList<Attribute> scope = pendingNamespaces.GetCurrentList();
                    if (scope != null) {
                        Attribute ns = null;
                        for (int index = 0; index < scope.Count; index++) {
                            ns = scope[index];
                            OnEndNamespace(ns.LocalName());
                        }
                    }
                    pendingNamespaces.Pop();
                }
            }
            else {
                OnEndTag("", (namespaceAware ? name : StripPrefix(name)), name, isEmpty);
            }
            valueStart = position;
            markStart = markEnd;
        }

        /// <summary>
        /// Async twin of EmitEndTag with the same steps; its end event goes through
        /// OnStartTagAsync, which calls RaiseExtended, the same sink method OnEndTag uses.
        /// </summary>
        private async Task EmitEndTagAsync(bool isEmpty) {
            FlushText(0);
            string name = isEmpty ? elementName : interner.Intern(Buffer, valueStart, valueEnd);
            if (inScript && StringUtil.EqualsNoCase(name, "SCRIPT")) {
                inScript = false;
            }
            if (buildDom || strictXml) {
                RouteKey key;
                if (strictXml) {
                    key = ResolveElement(name, false);
                }
                else {
                    key = new RouteKey(namespaceAware ? name : StripPrefix(name));
                }
                ElementNode parent;
                if (buildDom && currentNode != null) {
                    currentNode.Depth = position;
                    if (isEmpty) {
                        currentNode.Order = currentNode.Mark;
                    }
                    else {
                        currentNode.Order = elementStart;
                    }
                    if (preserveWhitespace && currentNode.GetText().Length == 0) {
                        if (currentNode.Order > currentNode.Mark) {
                            bool onlyWhitespace = true;
                            string content;
                            for (int index = currentNode.Mark; onlyWhitespace && index < currentNode.Order; index++) {
                                if ((charClasses[Buffer[index]] & 1) == 0) onlyWhitespace = false;
                            }
                            content = GetRange(currentNode.Mark, currentNode.Order);
                            if (onlyWhitespace) currentNode.SetText(content);
                        }
                    }
                }
                parent = currentNode == null ? null : currentNode.Parent();
                await OnStartTagAsync(key.BasePath, key.Key, name, isEmpty);
                if (buildDom && parent != null) currentNode = parent;
                if (strictXml) {
                    // verify that the closing tag corresponds to the opening tag.
                    if (openElements.IsEmpty() || !name.Equals(HeaderAccess.Last(openElements))) {
                        throw new CodecException(201, "Unbalanced element tag: " + name);
                    }
                    openElements.RemoveAt(openElements.Count - 1);
                    IList<Attribute> scope = pendingNamespaces.GetCurrentList();
                    if (scope != null) {
                        Attribute ns = null;
                        for (int index = 0; index < scope.Count; index++) {
                            ns = scope[index];
                            OnEndNamespace(ns.LocalName());
                        }
                    }
                    pendingNamespaces.Pop();
                }
            }
            else {
                await OnStartTagAsync("", (namespaceAware ? name : StripPrefix(name)), name, isEmpty);
            }
            valueStart = position;
            markStart = markEnd;
        }

        private void EmitComment() {
            // The body is the value range set by the comment states, so <!--hi--> gives hi;
            // pending text is sent first so that events stay in document order.
            FlushText(0);  // send any pending nodes
            OnComment(CancelIfRequested());
            markStart = markEnd;
        }

        /// <summary>Process the XML declaration.</summary>
        private void EmitDeclaration() {
            // Pending text is sent first so that the declaration event follows it.
            FlushText(0);  // send any pending nodes
            string declaration;
            if (valueStart < valueEnd)
                declaration = GetSubstring(valueStart, valueEnd);
            else
                declaration = "";
            // Pairs are looked for only after the first space, so for xml version="1.0"
            // encoding="UTF-8" the target name xml is skipped and both pairs are matched.
            int space = declaration.IndexOf(" ", StringComparison.Ordinal);
            if (space > -1) {
                string pairs = StringUtil.TextFrom(declaration, space + 1);
                RegexReplacer match = attributePattern.MatchAll(pairs);
                if (match.HasCurrent()) {
                    do {
                        string name = match.GetGroup(1);
                        string value = match.GetGroup(3);
                        // An encoding pair only updates encodingName; the charset in use is not
                        // changed here.
                        if (StringUtil.EqualsNoCase(name, "encoding")) {
                            encodingName = value;
                        }
                        if (keepDeclarations) {
                            OnAttribute(name, value);
                        }
                        else {
                            // Without keepDeclarations, the pairs sit in attributes only while
                            // OnXmlDeclaration runs and are cleared right after it.
                            attributes.Add(new AttributeEntry(name, "", "", value));
                        }
                    } while (match.MoveNext());
                }
            }
            OnXmlDeclaration(declaration);
            if (!keepDeclarations) attributes.Clear();
            markStart = markEnd;
            valueStart = position;
        }

        /// <summary>Process a DOCTYPE declaration.</summary>
        private void EmitDoctype() {
            // The body is everything between <! and the closing '>', including any bracketed or
            // quoted part, which states 26 to 28 step over.
            FlushText(0);  // send any pending nodes
            OnDoctype(CancelIfRequested());
            markStart = markEnd;
        }

        /// <summary>Process a CDATA section.</summary>
        private void EmitCData() {
            // For <![CDATA[x]]>, the value range holds the word before the second '[' (CDATA) and
            // the text range holds x. A section closed by ]> with no second '[' also ends here,
            // with its name taken up to the ']'.
            string name = CancelIfRequested();
            string text = "";
            if (textEnd > textStart) text = GetMarkText();
            OnCData(name.Trim(), text);
            // Only a name exactly equal to CDATA adds its text to the node; the event gets the
            // trimmed name, but this test uses the untrimmed one.
            if (buildDom && name.Equals("CDATA") && currentNode != null) {
                currentNode.AppendText(text);
            }
            // Both ranges restart after the section, so the next text run begins after the closing
            // '>'.
            markStart = markEnd;
            textStart = position;
            valueStart = position;
        }

        /// <summary>
        /// In strict mode this ties the start and end of an element to one RouteKey. An end tag on
        /// an empty stack becomes 201, because Peek throws; a name matching the top Alias pops and
        /// reuses that key, so the end event carries the URI resolved at the start tag; a mismatch
        /// builds a new key, leaves the stack alone, and the balance check in EmitEndTag then
        /// throws 201.
        /// </summary>
        private RouteKey ResolveElement(string name, bool isStart) {
            RouteKey key = null;
            if (isStart) {
                key = CreateElementKey(name);
                pendingElements.Push(key);
            }
            else {
                try {
                    key = pendingElements.Peek();
                }
                catch (Exception) {
                    throw new CodecException(201, "Unbalanced element tag: " + name);
                }
                if (key.Alias.Equals(name)) {
                    pendingElements.Pop();
                }
                else {
                    key = CreateElementKey(name);
                }
            }
            return key;
        }

        private RouteKey CreateElementKey(string name) {
            string qualified = name;
            // Splits at the first colon only when it is not the first character: "x:item" gives
            // prefix x and local name item, while ":item" stays unprefixed. The empty prefix is
            // looked up like any other.
            int colon = qualified.IndexOf(':');
            string localName, prefix;
            if (colon > 0) {  // a prefix is available
                localName = StringUtil.TextFrom(qualified, colon + 1);
                prefix = StringUtil.Slice(qualified, 0, colon);
            }
            else {
                localName = qualified;
                prefix = "";
            }
            string uri = ResolveElementPrefix(prefix);
            return new RouteKey(prefix, localName, uri, name);
        }

        private string ResolveElementPrefix(string prefix) {
            // An unknown prefix throws 202 unless bit 1 of prefixOptions is set, in which case
            // FireError reports it and the element gets an empty URI.
            Attribute ns = pendingNamespaces.Find(prefix);
            if (ns == null) {
                string message = "Unknown element prefix (can't find namespace).";
                if (!IgnoresBadElementPrefixes()) {
                    throw new CodecException(202, message);
                }
                else {
                    FireError(202, message);
                    return "";
                }
            }
            // The result is the LocalName of the Attribute stored for that prefix.
            return ns.LocalName();
        }

        private string ResolveAttributePrefix(string prefix) {
            // Unprefixed attributes get no URI and no lookup, unlike unprefixed elements, which
            // matches the XML namespaces rule that a default namespace does not apply to
            // attributes.
            if (prefix == null || prefix.Length == 0) {
                return "";
            }
            Attribute ns = pendingNamespaces.Find(prefix);
            if (ns == null) {
                string message = "Unknown attribute prefix (can't find namespace).";
                // The 203 thrown here reaches only CreateAttributeKey, and EndAttribute catches
                // it.
                if (!ThrowPendingErrors()) {
                    throw new CodecException(203, message);
                }
                else {
                    FireError(203, message);
                    return "";
                }
            }
            return ns.LocalName();
        }

        /// <summary>Remove a prefix from the given final name, if any.</summary>
        /// <returns>String containing the final name.</returns>
        private string StripPrefix(string name) {
            int colon = name.IndexOf(':');
            if (colon > 0) {  // a prefix is available
                return StringUtil.TextFrom(name, colon + 1);
            }
            return name;
        }

        /// <summary>
        /// Called before each append when caching is off. It removes consumed characters from the
        /// front of Buffer and shifts every offset down by the same amount, clamping offsets that
        /// fall before the cut to 0.
        /// </summary>
        private void Compact() {
            // In plain text with a pending run that begins before markStart, only the characters
            // before textStart are cut, so the pending run survives; markStart then takes the
            // value textStart, so the shift below uses the number actually removed. For example,
            // textStart 80 and markStart 120 remove 80 characters, and textStart becomes 0.
            if (parseState == 0 && textStart < markStart) {
                Buffer.Remove(0, textStart);
                markStart = textStart;
                discarded += textStart;
            }
            else if (markStart > 0) {
                // Otherwise everything before markStart goes, clamped to the buffer length; with
                // markStart 50, a valueStart of 60 becomes 10.
                int count = markStart < Buffer.Length ? markStart : Buffer.Length;
                Buffer.Remove(0, count);
                discarded += count;
            }
            if (markStart > 0) {
                valueStart = valueStart < markStart ? 0 : valueStart - markStart;
                valueEnd = valueEnd < markStart ? 0 : valueEnd - markStart;
                textStart = textStart < markStart ? 0 : textStart - markStart;
                textEnd = textEnd < markStart ? 0 : textEnd - markStart;
                markEnd = markEnd < markStart ? 0 : markEnd - markStart;

                position = position < markStart ? 0 : position - markStart;
                elementStart = elementStart < markStart ? 0 : elementStart - markStart;
                entityStart = entityStart < markStart ? 0 : entityStart - markStart;
                entityEnd = entityEnd < markStart ? 0 : entityEnd - markStart;
                // Tree offsets are not shifted, except the open node's Mark when whitespace
                // preservation may read its content range and that Mark lies at or after the cut.
                if (preserveWhitespace && buildDom && currentNode != null && currentNode.Order == 0 && !(currentNode.Mark < markStart)) {
                    currentNode.Mark -= markStart;
                }
                // markStart becomes 0 because the buffer now begins at the old markStart.
                markStart = 0;
            }
        }

        private RouteKey CreateAttributeKey(string name) {
            // xml:lang gives prefix xml, local name lang and the fixed XML namespace URI with no
            // scope lookup; a:b asks ResolveAttributePrefix for a; an unprefixed name gets an
            // empty URI.
            string localName = name;
            string uri = "";
            string prefix = "";
            int colon = name.IndexOf(':');
            if (colon > 0) {  // a prefix is available
                prefix = StringUtil.Slice(name, 0, colon);
                if (prefix.Equals("xml")) {
                    // The xml prefix has its fixed namespace URI and is not looked up.
                    uri = "http://www.w3.org/XML/1998/namespace";
                }
                localName = StringUtil.TextFrom(name, colon + 1);
            }
            if (!prefix.Equals("xml")) uri = ResolveAttributePrefix(prefix);
            return new RouteKey(prefix, localName, uri, name);
        }

        private void Parse(int end) {
            // Scans the newly appended range, then rethrows any error the base class recorded,
            // when checkPendingException is set.
            Scan(end);
            if (checkPendingException) base.ThrowPendingErrors();
        }

        private async Task ParseAsync(int end) {
            await ScanAsync(end);
            if (checkPendingException) base.ThrowPendingErrors();
        }

        /// <summary>
        /// Runs the state machine from position to end. A state waiting for more input returns with
        /// parseState and the offsets as they are, so the next chunk continues the same construct.
        /// A position-- together with a state change makes the new state read the current character
        /// again.
        /// </summary>
        private void Scan(int end) {
            // Process parse states as necessary.
            while (true) {
                // Checked before each read, so an empty chunk, or one that ends right after a
                // construct, returns without changing state.
                if (position == end) return;
                char ch = Buffer[position++];
                switch (parseState) {
                    // States 0 and 8 share the text loop; 8 is entered after markup and first
                    // skips whitespace.
                    case 0:
                    case 8:
                        if (parseState == 8) {
                            while ((charClasses[ch] & 1) != 0) {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                            // The skipped whitespace goes out through FlushText mode 1 when a tag
                            // follows or whitespace is not preserved; otherwise textStart stays
                            // where the tag left it, and the whitespace becomes part of the
                            // following text.
                            if (ch == '<' || !preserveWhitespace) {
                                markEnd = position - 1;
                                textEnd = position - 1;
                                valueStart = position - 1;
                                FlushText(1);
                            }
                            parseState = 0;
                        }
                        //Normal text
                        while (true) {
                            // The text run ends before '&' and the entity name starts after it;
                            // the text itself is flushed when the entity ends, in state 14.
                            if (ch == '&' && !reserveEntities) {
                                textEnd = position - 1;
                                entityStart = position;
                                parseState = 14;
                                break;
                            }
                            // Text before the '<' is flushed with trailing whitespace split off,
                            // valueStart moves to the first character of the name, and markupFound
                            // records that markup was seen.
                            if (ch == '<') {
                                markEnd = position - 1;
                                textEnd = position - 1;
                                valueStart = position;
                                FlushText(2);
                                parseState = 2;
                                markupFound = true;
                                if (!keepDeclarations) attributes = new ObjectList2();
                                break;
                            }
                            // Each newline flushes the text before it, so long text is reported
                            // line by line rather than only at the next '<'.
                            if (ch == '\n' && normalizeNewlines) {
                                markEnd = position;
                                textEnd = position;
                                FlushText(3);
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // Entity in text: name characters and '#' are collected, and any other
                    // character ends the entity. A ';' terminator is consumed; any other
                    // terminator is pushed back, and textStart steps back so that character begins
                    // the next text run. For a&amp b, the events are text a, the entity text, then
                    // text starting at the space.
                    case 14:
                        while (parseState == 14) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                // Text before the '&' is sent first, so the entity text follows it
                                // in order.
                                FlushText(0);
                                string text = ProcessEntity(ch);
                                textEnd = position;
                                EmitEntityText(text);
                                parseState = 0;
                                if (ch != ';') {
                                    textStart--;
                                    position--;
                                    break;
                                }
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Entity inside an unquoted value: the raw part before '&' and the replacement
                    // are collected in entityText, and the value goes on in state 7; after ';',
                    // the raw range restarts past it.
                    case 15:
                        while (parseState == 15) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                string text = ProcessEntity(ch);
                                if (valueEnd > valueStart) entityText.Add(GetSubstring(valueStart, valueEnd));
                                entityText.Add(text);
                                parseState = 7;
                                if (ch != ';') {
                                    position--;
                                    break;
                                }
                                valueStart = position;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Entity in a single-quoted value. The raw part is added even when empty.
                    // Setting both value offsets to entityEnd means a terminator other than ';' is
                    // read again in state 11 as the first character of the next raw part;
                    // 'a&amp;b' collects a, the replacement, then b.
                    case 16:
                        while (parseState == 16) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                string text = ProcessEntity(ch);
                                entityText.Add(GetSubstring(valueStart, valueEnd));
                                entityText.Add(text);
                                valueEnd = valueStart = entityEnd;
                                parseState = 11;
                                if (ch != ';') {
                                    position--;
                                    break;
                                }
                                valueStart = position;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Same as state 16 for double-quoted values, returning to state 12.
                    case 17:
                        while (parseState == 17) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                string text = ProcessEntity(ch);
                                entityText.Add(GetSubstring(valueStart, valueEnd));
                                entityText.Add(text);
                                valueEnd = valueStart = entityEnd;
                                parseState = 12;
                                if (ch != ';') {
                                    position--;
                                    break;
                                }
                                valueStart = position;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Processing instruction: it ends at the first ?> and the body excludes the
                    // '?', so <?xml version="1.0"?> gives the body xml version="1.0".
                    case 21:
                        while (parseState == 21) {
                            if (ch == '>' && Buffer[position - 2] == '?') {
                                markEnd = position;
                                valueEnd = position - 2;
                                EmitDeclaration();
                                parseState = 8;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // After <!- a second '-' opens a comment whose body starts after it; anything
                    // else is handled as a declaration, as with DOCTYPE.
                    case 19:
                        if (ch == '-') {
                            valueStart = position;
                            parseState = 20;
                        }
                        else {
                            parseState = 23;
                        }
                        break;
                    // Comment body: scans for a '-' that may start the closing sequence.
                    case 20:
                        while (parseState == 20) {
                            if (ch == '-') {
                                parseState = 30;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // One '-' seen: a second one moves to state 31, and anything else returns to
                    // the body, so in <!--a-b--> the single dash after a falls back to the body.
                    case 30:
                        if (ch == '-') {
                            parseState = 31;
                        }
                        else {
                            parseState = 20;
                        }
                        break;
                    case 31:
                        // In HTML comment mode a further '-' keeps the last two dashes counted, and
                        // "--" followed by whitespace is emitted as a comment without ending the
                        // state.
                        // Otherwise anything but '>' after "--" is an error.
                        if (htmlComments) {
                            if (ch == '-') {
                                parseState = 31;
                                break;
                            }
                            if (Char.IsWhiteSpace(ch)) {
                                if (Buffer[position - 3] == '-' && Buffer[position - 2] == '-') {
                                    markEnd = position;
                                    valueEnd = position - 3;
                                    EmitComment();
                                }
                                break;
                            }
                        }
                        // Outside HTML mode, "--" inside a comment is an error unless '>' follows
                        // at once.
                        if (ch != '>') {
                            throw new CodecException(204, "Invalid XML: extra characters in comment declaration.");
                        }
                        // valueEnd = position - 3 drops the closing -->, so <!--hi--> gives the
                        // body hi; text after the comment starts right after the '>'.
                        markEnd = position;
                        valueEnd = position - 3;
                        EmitComment();
                        textStart = position;
                        parseState = 8;
                        break;
                    // After <![ the name runs to the next '['; a '>' preceded by ']' before any
                    // second '[' closes the section with only its name.
                    case 25:
                        while (parseState == 25) {
                            if (ch == '[') {
                                parseState = 24;
                                textStart = position;
                                valueEnd = position - 1;
                                break;
                            }
                            if (ch == '>' && Buffer[position - 2] == ']') {
                                markEnd = position;
                                valueEnd = position - 2;
                                EmitCData();
                                parseState = 0;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // Section content runs to the first ]]>, and textEnd = position - 3 leaves
                    // that closing sequence out.
                    case 24:
                        while (parseState == 24) {
                            if (ch == '>' && Buffer[position - 2] == ']' && Buffer[position - 3] == ']') {
                                markEnd = position;
                                textEnd = position - 3;
                                EmitCData();
                                parseState = 0;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // After <!, '[' starts a section, '-' a possible comment, '>' ends an empty
                    // <!> with no event, and anything else is a declaration.
                    case 22:
                        switch (ch) {
                            case '[':
                                valueStart = position;
                                parseState = 25;
                                break;
                            case '-':
                                parseState = 19;
                                break;
                            case '>':
                                textStart = position;
                                parseState = 8;
                                break;
                            default:
                                parseState = 23;
                                break;
                        }
                        break;
                    // Declaration body: ends at the first '>' outside quotes and brackets. On '['
                    // or a quote the switch changes state, the while test fails, and the outer
                    // loop reads the next character in the new state, so the opening character is
                    // not seen again.
                    case 23:
                        while (parseState == 23) {
                            switch (ch) {
                                case '>':
                                    markEnd = position;
                                    valueEnd = position - 1;
                                    EmitDoctype();
                                    parseState = 8;
                                    break;
                                case '[':
                                    parseState = 28;
                                    break;
                                case '"':
                                    parseState = 27;
                                    break;
                                case '\'':
                                    parseState = 26;
                                    break;
                                default:
                                    if (position == end) return;
                                    ch = Buffer[position++];
                                    break;
                            }
                        }
                        break;
                    // Bracketed part of a declaration: everything up to ']' is skipped, and the
                    // declaration state resumes with the next character.
                    case 28:
                        while (parseState == 28) {
                            if (ch == ']') {
                                parseState = 23;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Quoted part of a declaration, so a '>' inside the quotes does not end it.
                    case 26:
                        while (parseState == 26) {
                            if (ch == '\'') {
                                parseState = 23;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    case 27:
                        while (parseState == 27) {
                            if (ch == '"') {
                                parseState = 23;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Right after '<', elementStart points at the '<'. A character that cannot
                    // start a name and is not '/', '?' or '!' means the '<' was text: it is pushed
                    // back into the text run, or, in strict non-lenient parsing with
                    // validateLessThan, 204 is thrown.
                    case 2:  //maybe a new element?
                    case 1:
                        if (parseState == 2) {
                            elementStart = position - 2;
                            if ((charClasses[ch] & 2) == 0 && ch != '/' && ch != '?' && ch != '!') {
                                textStart = position - 2;
                                parseState = 0;
                                position--;
                                if (!IsLenient() && validateLessThan && Buffer[position - 1] == '<') throw new CodecException(204, "Unescaped character < in the XML");
                                break;
                            }
                            parseState = 1;
                        }
                        // Reads the rest of the name; valueStart, set just after the '<', marks
                        // its start.
                        while ((charClasses[ch] & 4) != 0) {
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        markEnd = position;
                        if (ch == '!') {
                            valueStart = position;
                            FlushText(0);
                            parseState = 22;
                            break;
                        }
                        if (ch == '?') {
                            valueStart = position;
                            FlushText(0);
                            parseState = 21;
                            break;
                        }
                        // A '/' right after '<' starts an end tag, and for </a> the name begins
                        // after the '/'.
                        if (ch == '/' && Buffer[position - 2] == '<') {
                            parseState = 13;
                            valueStart = position;
                            break;
                        }
                        // Inside a script, other start tags are kept as text: the scanner steps
                        // back and continues in state 0.
                        if (inScript) {
                            textStart--;
                            parseState = 0;
                            position--;
                            break;
                        }
                        // valueEnd ends the name at the character that stopped it, so <ab> gives
                        // ab.
                        valueEnd = position - 1;
                        StartElementName();
                        if (ch == '>') {
                            textStart = position;
                            if (Buffer[position - 2] == '/') {
                                EmitEmptyElement();
                            }
                            else {
                                EmitStartTag(false);
                            }
                            // After a complete tag the next text begins at position, and its
                            // leading whitespace is skipped in state 8.
                            parseState = 8;
                        }
                        else {
                            parseState = 3;
                        }
                        break;
                    // Between attributes, whitespace and '/' are skipped and textStart follows
                    // them, so the text after the tag starts past them. A '>' finishes the tag,
                    // which is empty when the character before it is '/', as in <a b="1"/>.
                    case 3:
                        while ((charClasses[ch] & 1) != 0 || ch == '/') {
                            textStart = position;
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        if (ch == '>') {
                            markEnd = position;
                            textStart = position;
                            if (Buffer[position - 2] == '/') {
                                EmitEmptyElement();
                            }
                            else {
                                EmitStartTag(false);
                            }
                            parseState = 8;
                        }
                        else {
                            // In strict, non-lenient mode an attribute name must begin with a
                            // name-start character, or 204 is thrown.
                            if (!IsLenient() && (charClasses[ch] & 2) == 0) throw new CodecException(204, "Invalid character " + ch + " used as the Attribute Name");
                            valueStart = position - 1;
                            parseState = 4;
                        }
                        break;
                    // Attribute name: ends at whitespace, '>', '=' or '/'.
                    case 4:
                        while (true) {
                            bool isSpace = (charClasses[ch] & 1) != 0;
                            bool isClose = ch == '>';
                            bool isEquals = ch == '=';
                            bool isSlash = ch == '/';
                            if (isSpace | isClose | isEquals | isSlash) {
                                valueEnd = position - 1;
                                StartAttributeName();
                                // Whitespace may still be followed by '=', so state 5 decides
                                // whether a value comes.
                                if (isSpace) {
                                    parseState = 5;
                                    valueStart = position;
                                }
                                else if (isEquals) {
                                    parseState = 6;
                                }
                                else {
                                    // A '>' or '/' right after the name means no value: valueEnd
                                    // sits one before valueStart, so GetCurrentValue yields "".
                                    // For example, <input disabled> stores disabled with an empty
                                    // value.
                                    valueEnd = position - 1;
                                    EndAttribute();
                                    if (isClose) {
                                        textStart = position;
                                        if (Buffer[position - 2] == '/') {
                                            EmitEmptyElement();
                                        }
                                        else {
                                            EmitStartTag(false);
                                        }
                                        parseState = 8;
                                    }
                                    else {
                                        parseState = 3;
                                    }
                                }
                                break;
                            }
                            // Non-lenient mode rejects characters that cannot continue a name.
                            if (!IsLenient() && (charClasses[ch] & 4) == 0) throw new CodecException(204, "Invalid character " + ch + " used as the Attribute Name");
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // After a name and whitespace, '=' brings a value and '>' ends the tag. Any
                    // other character means the previous attribute had no value and a new name
                    // starts here, so <a b c="1"> stores b with an empty value.
                    case 5:
                        while ((charClasses[ch] & 1) != 0) {
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        valueStart = position - 1;
                        switch (ch) {
                            case '>':
                                markEnd = position;
                                valueEnd = position - 1;
                                EndAttribute();
                                if (Buffer[position - 2] == '/') {
                                    EmitEmptyElement();
                                }
                                else {
                                    EmitStartTag(false);
                                }
                                parseState = 8;
                                break;
                            case '=':
                                parseState = 6;
                                break;
                            default:
                                valueEnd = position - 1;
                                EndAttribute();
                                valueStart = position - 1;
                                parseState = 4;
                                break;
                        }
                        break;
                    // After '=', whitespace is skipped. A quote then selects the quoted states
                    // with the value starting after it, '&' starts an entity at the value's first
                    // character, and anything else begins an unquoted value.
                    case 6:
                        while ((charClasses[ch] & 1) != 0) {
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        switch (ch) {
                            // A '=' followed directly by '>' is an error in strict mode; otherwise
                            // the attribute ends with the range between '=' and '>'.
                            case '>':
                                if (strictXml) {
                                    throw new CodecException(204, "Invalid XML markup.");
                                }
                                markEnd = position;
                                valueEnd = position - 1;
                                EndAttribute();
                                if (Buffer[position - 2] == '/') {
                                    EmitEmptyElement();
                                }
                                else {
                                    EmitStartTag(false);
                                }
                                parseState = 8;
                                break;
                            case '\'':
                                parseState = 11;
                                valueStart = position;
                                break;
                            case '"':
                                parseState = 12;
                                valueStart = position;
                                break;
                            case '&':
                                parseState = 15;
                                entityStart = position;
                                hasEntityText = true;
                                entityText.SetLengthTo(0);
                                break;
                            default:
                                valueStart = position - 1;
                                parseState = 7;
                                break;
                        }
                        break;
                    // Unquoted value: ends at whitespace or '>'; a '&' switches to state 15 and
                    // starts collecting entityText.
                    case 7:
                        while (true) {
                            bool isClose = ch == '>';
                            if (ch == '&') {
                                if (!hasEntityText) {
                                    hasEntityText = true;
                                    entityText.SetLengthTo(0);
                                }
                                valueEnd = position - 1;
                                parseState = 15;
                                entityStart = position;
                                break;
                            }
                            if ((charClasses[ch] & 1) != 0 | isClose) {
                                valueEnd = position - 1;
                                // For b=c/> the '/' is not part of the value: valueEnd steps back
                                // over it and the element is reported as empty.
                                bool selfClosing = Buffer[position - 2] == '/';
                                if (isClose & selfClosing) {
                                    valueEnd = position - 2;
                                }
                                markEnd = position;
                                EndAttribute();
                                if (isClose) {
                                    textStart = position;
                                    if (selfClosing) {
                                        EmitEmptyElement();
                                    }
                                    else {
                                        EmitStartTag(false);
                                    }
                                    parseState = 8;
                                }
                                else {
                                    parseState = 3;
                                }
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // Single-quoted value: runs to the next single quote, which is excluded, then
                    // returns to state 3 for further attributes.
                    case 11:
                        while (true) {
                            if (ch == '&' && !reserveEntities) {
                                if (!hasEntityText) {
                                    hasEntityText = true;
                                    entityText.SetLengthTo(0);
                                }
                                valueEnd = position - 1;
                                entityStart = position;
                                parseState = 16;
                                break;
                            }
                            if (ch == '\'') {
                                valueEnd = position - 1;
                                EndAttribute();
                                parseState = 3;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // Double-quoted twin of state 11.
                    case 12:
                        while (true) {
                            if (ch == '&' && !reserveEntities) {
                                if (!hasEntityText) {
                                    hasEntityText = true;
                                    entityText.SetLengthTo(0);
                                }
                                valueEnd = position - 1;
                                entityStart = position;
                                parseState = 17;
                                break;
                            }
                            if (ch == '"') {
                                valueEnd = position - 1;
                                EndAttribute();
                                parseState = 3;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // End tag: state 13 reads the name after </, and state 29 waits for the first
                    // non-whitespace character. If the character after </ cannot start a name, the
                    // characters go back to the text state.
                    case 13:
                    case 29:
                        if (parseState == 13) {
                            if (Buffer[position - 2] == '/' && (charClasses[ch] & 2) == 0) {
                                textStart--;
                                parseState = 0;
                                position--;
                                break;
                            }
                            while ((charClasses[ch] & 4) != 0) {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                            parseState = 29;
                            valueEnd = position - 1;
                        }
                        // Any non-whitespace character ends the tag: '>' returns to state 8, and
                        // anything else is junk for state 18, so </a x> reports the end of a and
                        // state 18 then skips to the '>'.
                        if ((charClasses[ch] & 1) == 0) {
                            markEnd = position;
                            EmitEndTag(false);
                            parseState = ch != '>' ? 18 : 8;
                        }
                        break;
                    // Junk between an end tag's name and its '>': strict mode rejects it;
                    // otherwise it is skipped up to the '>', and plain text resumes in state 0.
                    case 18:
                        if (strictXml) {
                            throw new CodecException(204, "Invalid XML markup.");
                        }
                        if (ch == '>') {
                            parseState = 0;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Asynchronous copy of Scan with the same states and offsets. It differs only where a tag
        /// ends, awaiting EmitEmptyElementAsync and EmitEndTagAsync, while start tags still go
        /// through the synchronous EmitStartTag; a change to the state machine affects both
        /// scanners only if it is made in both.
        /// </summary>
        private async Task ScanAsync(int end) {
            // Process parse states as necessary.
            while (true) {
                if (position == end) return;
                // Each character is consumed before its state is examined, which is why the states
                // look one character back through Buffer[position - 2].
                char ch = Buffer[position++];
                switch (parseState) {
                    case 0:
                    case 8:
                        if (parseState == 8) {
                            while ((charClasses[ch] & 1) != 0) {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                            // After <a>, two spaces and <b>, the two spaces go out through
                            // OnNamespaceText and no text event is raised.
                            if (ch == '<' || !preserveWhitespace) {
                                markEnd = position - 1;
                                textEnd = position - 1;
                                valueStart = position - 1;
                                FlushText(1);
                            }
                            parseState = 0;
                        }
                        //Normal text
                        while (true) {
                            // With reserveEntities set, the '&' stays in the text run and no
                            // entity state is entered.
                            if (ch == '&' && !reserveEntities) {
                                textEnd = position - 1;
                                entityStart = position;
                                parseState = 14;
                                break;
                            }
                            // From here on the '<' belongs to markup, and attributes gets a fresh
                            // list for the coming tag unless declarations are being kept.
                            if (ch == '<') {
                                markEnd = position - 1;
                                textEnd = position - 1;
                                valueStart = position;
                                FlushText(2);
                                parseState = 2;
                                markupFound = true;
                                if (!keepDeclarations) attributes = new ObjectList2();
                                break;
                            }
                            if (ch == '\n' && normalizeNewlines) {
                                markEnd = position;
                                textEnd = position;
                                FlushText(3);
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // If a chunk ends inside an entity name, the scan returns in state 14, and the
                    // name continues when more text arrives, because entityStart is kept and
                    // Compact shifts it.
                    case 14:
                        while (parseState == 14) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                FlushText(0);
                                string text = ProcessEntity(ch);
                                textEnd = position;
                                EmitEntityText(text);
                                parseState = 0;
                                if (ch != ';') {
                                    textStart--;
                                    position--;
                                    break;
                                }
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // With b=x&amp;y, this state collects x and the replacement, and state 7 adds
                    // y from the raw range when the value ends.
                    case 15:
                        while (parseState == 15) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                string text = ProcessEntity(ch);
                                if (valueEnd > valueStart) entityText.Add(GetSubstring(valueStart, valueEnd));
                                entityText.Add(text);
                                parseState = 7;
                                if (ch != ';') {
                                    position--;
                                    break;
                                }
                                valueStart = position;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    case 16:
                        while (parseState == 16) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                string text = ProcessEntity(ch);
                                entityText.Add(GetSubstring(valueStart, valueEnd));
                                entityText.Add(text);
                                valueEnd = valueStart = entityEnd;
                                parseState = 11;
                                if (ch != ';') {
                                    position--;
                                    break;
                                }
                                valueStart = position;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    case 17:
                        while (parseState == 17) {
                            if ((charClasses[ch] & 4) == 0 && ch != '#') {
                                markEnd = position;
                                entityEnd = position - 1;
                                string text = ProcessEntity(ch);
                                entityText.Add(GetSubstring(valueStart, valueEnd));
                                entityText.Add(text);
                                valueEnd = valueStart = entityEnd;
                                parseState = 12;
                                if (ch != ';') {
                                    position--;
                                    break;
                                }
                                valueStart = position;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // A '>' not preceded by '?' stays inside the instruction, so <?a > b?> ends
                    // only at the final ?>.
                    case 21:
                        while (parseState == 21) {
                            if (ch == '>' && Buffer[position - 2] == '?') {
                                markEnd = position;
                                valueEnd = position - 2;
                                EmitDeclaration();
                                parseState = 8;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    case 19:
                        if (ch == '-') {
                            valueStart = position;
                            parseState = 20;
                        }
                        else {
                            parseState = 23;
                        }
                        break;
                    case 20:
                        while (parseState == 20) {
                            if (ch == '-') {
                                parseState = 30;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    case 30:
                        if (ch == '-') {
                            parseState = 31;
                        }
                        else {
                            parseState = 20;
                        }
                        break;
                    case 31:
                        if (htmlComments) {
                            if (ch == '-') {
                                parseState = 31;
                                break;
                            }
                            if (Char.IsWhiteSpace(ch)) {
                                if (Buffer[position - 3] == '-' && Buffer[position - 2] == '-') {
                                    markEnd = position;
                                    valueEnd = position - 3;
                                    EmitComment();
                                }
                                break;
                            }
                        }
                        if (ch != '>') {
                            throw new CodecException(204, "Invalid XML: extra characters in comment declaration.");
                        }
                        markEnd = position;
                        valueEnd = position - 3;
                        EmitComment();
                        textStart = position;
                        parseState = 8;
                        break;
                    case 25:
                        while (parseState == 25) {
                            if (ch == '[') {
                                parseState = 24;
                                textStart = position;
                                valueEnd = position - 1;
                                break;
                            }
                            if (ch == '>' && Buffer[position - 2] == ']') {
                                markEnd = position;
                                valueEnd = position - 2;
                                EmitCData();
                                parseState = 0;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    case 24:
                        while (parseState == 24) {
                            if (ch == '>' && Buffer[position - 2] == ']' && Buffer[position - 3] == ']') {
                                markEnd = position;
                                textEnd = position - 3;
                                EmitCData();
                                parseState = 0;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    case 22:
                        switch (ch) {
                            case '[':
                                valueStart = position;
                                parseState = 25;
                                break;
                            case '-':
                                parseState = 19;
                                break;
                            case '>':
                                textStart = position;
                                parseState = 8;
                                break;
                            default:
                                parseState = 23;
                                break;
                        }
                        break;
                    case 23:
                        while (parseState == 23) {
                            switch (ch) {
                                case '>':
                                    markEnd = position;
                                    valueEnd = position - 1;
                                    EmitDoctype();
                                    parseState = 8;
                                    break;
                                case '[':
                                    parseState = 28;
                                    break;
                                case '"':
                                    parseState = 27;
                                    break;
                                case '\'':
                                    parseState = 26;
                                    break;
                                default:
                                    if (position == end) return;
                                    ch = Buffer[position++];
                                    break;
                            }
                        }
                        break;
                    case 28:
                        while (parseState == 28) {
                            if (ch == ']') {
                                parseState = 23;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    case 26:
                        while (parseState == 26) {
                            if (ch == '\'') {
                                parseState = 23;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    case 27:
                        while (parseState == 27) {
                            if (ch == '"') {
                                parseState = 23;
                            }
                            else {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                        }
                        break;
                    // Same handling of the '<' states as in Scan, except that a '/' before the
                    // closing '>' awaits EmitEmptyElementAsync.
                    case 2:  //maybe a new element?
                    case 1:
                        if (parseState == 2) {
                            elementStart = position - 2;
                            if ((charClasses[ch] & 2) == 0 && ch != '/' && ch != '?' && ch != '!') {
                                textStart = position - 2;
                                parseState = 0;
                                position--;
                                if (!IsLenient() && validateLessThan && Buffer[position - 1] == '<') throw new CodecException(204, "Unescaped character < in the XML");
                                break;
                            }
                            parseState = 1;
                        }
                        while ((charClasses[ch] & 4) != 0) {
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        markEnd = position;
                        if (ch == '!') {
                            valueStart = position;
                            FlushText(0);
                            parseState = 22;
                            break;
                        }
                        if (ch == '?') {
                            valueStart = position;
                            FlushText(0);
                            parseState = 21;
                            break;
                        }
                        if (ch == '/' && Buffer[position - 2] == '<') {
                            parseState = 13;
                            valueStart = position;
                            break;
                        }
                        if (inScript) {
                            textStart--;
                            parseState = 0;
                            position--;
                            break;
                        }
                        valueEnd = position - 1;
                        StartElementName();
                        if (ch == '>') {
                            textStart = position;
                            if (Buffer[position - 2] == '/') {
                                await EmitEmptyElementAsync();
                            }
                            else {
                                EmitStartTag(false);
                            }
                            parseState = 8;
                        }
                        else {
                            parseState = 3;
                        }
                        break;
                    // In <a b='1' c='2'>, the space after the first value is skipped here, and c
                    // starts a new name in state 4.
                    case 3:
                        while ((charClasses[ch] & 1) != 0 || ch == '/') {
                            textStart = position;
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        if (ch == '>') {
                            markEnd = position;
                            textStart = position;
                            if (Buffer[position - 2] == '/') {
                                await EmitEmptyElementAsync();
                            }
                            else {
                                EmitStartTag(false);
                            }
                            parseState = 8;
                        }
                        else {
                            if (!IsLenient() && (charClasses[ch] & 2) == 0) throw new CodecException(204, "Invalid character " + ch + " used as the Attribute Name");
                            valueStart = position - 1;
                            parseState = 4;
                        }
                        break;
                    case 4:
                        while (true) {
                            bool isSpace = (charClasses[ch] & 1) != 0;
                            bool isClose = ch == '>';
                            bool isEquals = ch == '=';
                            bool isSlash = ch == '/';
                            if (isSpace | isClose | isEquals | isSlash) {
                                valueEnd = position - 1;
                                StartAttributeName();
                                if (isSpace) {
                                    parseState = 5;
                                    valueStart = position;
                                }
                                else if (isEquals) {
                                    parseState = 6;
                                }
                                else {
                                    valueEnd = position - 1;
                                    EndAttribute();
                                    if (isClose) {
                                        textStart = position;
                                        if (Buffer[position - 2] == '/') {
                                            await EmitEmptyElementAsync();
                                        }
                                        else {
                                            EmitStartTag(false);
                                        }
                                        parseState = 8;
                                    }
                                    else {
                                        parseState = 3;
                                    }
                                }
                                break;
                            }
                            if (!IsLenient() && (charClasses[ch] & 4) == 0) throw new CodecException(204, "Invalid character " + ch + " used as the Attribute Name");
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // In <a b >, after b and the space, the '>' ends b with an empty value and
                    // completes the start tag.
                    case 5:
                        while ((charClasses[ch] & 1) != 0) {
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        valueStart = position - 1;
                        switch (ch) {
                            case '>':
                                markEnd = position;
                                valueEnd = position - 1;
                                EndAttribute();
                                if (Buffer[position - 2] == '/') {
                                    await EmitEmptyElementAsync();
                                }
                                else {
                                    EmitStartTag(false);
                                }
                                parseState = 8;
                                break;
                            case '=':
                                parseState = 6;
                                break;
                            default:
                                valueEnd = position - 1;
                                EndAttribute();
                                valueStart = position - 1;
                                parseState = 4;
                                break;
                        }
                        break;
                    case 6:
                        while ((charClasses[ch] & 1) != 0) {
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        switch (ch) {
                            case '>':
                                if (strictXml) {
                                    throw new CodecException(204, "Invalid XML markup.");
                                }
                                markEnd = position;
                                valueEnd = position - 1;
                                EndAttribute();
                                if (Buffer[position - 2] == '/') {
                                    await EmitEmptyElementAsync();
                                }
                                else {
                                    EmitStartTag(false);
                                }
                                parseState = 8;
                                break;
                            case '\'':
                                parseState = 11;
                                valueStart = position;
                                break;
                            case '"':
                                parseState = 12;
                                valueStart = position;
                                break;
                            case '&':
                                parseState = 15;
                                entityStart = position;
                                hasEntityText = true;
                                entityText.SetLengthTo(0);
                                break;
                            default:
                                valueStart = position - 1;
                                parseState = 7;
                                break;
                        }
                        break;
                    // entityText is reset only for the first entity of a value, so several
                    // entities in one value accumulate.
                    case 7:
                        while (true) {
                            bool isClose = ch == '>';
                            if (ch == '&') {
                                if (!hasEntityText) {
                                    hasEntityText = true;
                                    entityText.SetLengthTo(0);
                                }
                                valueEnd = position - 1;
                                parseState = 15;
                                entityStart = position;
                                break;
                            }
                            if ((charClasses[ch] & 1) != 0 | isClose) {
                                valueEnd = position - 1;
                                bool selfClosing = Buffer[position - 2] == '/';
                                if (isClose & selfClosing) {
                                    valueEnd = position - 2;
                                }
                                markEnd = position;
                                EndAttribute();
                                if (isClose) {
                                    textStart = position;
                                    if (selfClosing) {
                                        await EmitEmptyElementAsync();
                                    }
                                    else {
                                        EmitStartTag(false);
                                    }
                                    parseState = 8;
                                }
                                else {
                                    parseState = 3;
                                }
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // Quotes of the other kind are ordinary characters here: in 'say "hi"' the
                    // double quotes belong to the value.
                    case 11:
                        while (true) {
                            if (ch == '&' && !reserveEntities) {
                                if (!hasEntityText) {
                                    hasEntityText = true;
                                    entityText.SetLengthTo(0);
                                }
                                valueEnd = position - 1;
                                entityStart = position;
                                parseState = 16;
                                break;
                            }
                            if (ch == '\'') {
                                valueEnd = position - 1;
                                EndAttribute();
                                parseState = 3;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    case 12:
                        while (true) {
                            if (ch == '&' && !reserveEntities) {
                                if (!hasEntityText) {
                                    hasEntityText = true;
                                    entityText.SetLengthTo(0);
                                }
                                valueEnd = position - 1;
                                entityStart = position;
                                parseState = 17;
                                break;
                            }
                            if (ch == '"') {
                                valueEnd = position - 1;
                                EndAttribute();
                                parseState = 3;
                                break;
                            }
                            if (position == end) return;
                            ch = Buffer[position++];
                        }
                        break;
                    // The end tag is awaited through EmitEndTagAsync once its name is complete.
                    case 13:
                    case 29:
                        if (parseState == 13) {
                            if (Buffer[position - 2] == '/' && (charClasses[ch] & 2) == 0) {
                                textStart--;
                                parseState = 0;
                                position--;
                                break;
                            }
                            while ((charClasses[ch] & 4) != 0) {
                                if (position == end) return;
                                ch = Buffer[position++];
                            }
                            parseState = 29;
                            valueEnd = position - 1;
                        }
                        if ((charClasses[ch] & 1) == 0) {
                            markEnd = position;
                            await EmitEndTagAsync(false);
                            parseState = ch != '>' ? 18 : 8;
                        }
                        break;
                    case 18:
                        if (strictXml) {
                            throw new CodecException(204, "Invalid XML markup.");
                        }
                        if (ch == '>') {
                            parseState = 0;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>Swap the lookup table to one used for attrname.
        /// (Deep copies only when data is actually changed.)</summary>
        private void CloneCharClasses() {
            // The reference test makes the copy happen once per instance; after that, charClasses
            // is already private and is changed in place.
            if (charClasses == CharClassTable) {
                charClasses = new byte[CharClassTable.Length];
                Array.Copy(CharClassTable, 0, charClasses, 0, CharClassTable.Length);
            }
        }

        /// <summary>
        /// Each On* method forwards to one IContainerEvents call and does nothing without a sink;
        /// ordinary text goes to RaiseText.
        /// </summary>
        public void OnText(string text) {
            if (events != null) {
                events.RaiseText(text);
            }
        }

        /// <summary>
        /// A namespace declaration goes to RaisePair with its prefix and URI.
        /// </summary>
        public void OnNamespace(string prefix, string uri) {
            if (events != null) {
                events.RaisePair(prefix, uri);
            }
        }

        /// <summary>
        /// The end of a declaration's scope goes to RaiseName with the value EmitEndTag passes.
        /// </summary>
        public void OnEndNamespace(string prefix) {
            if (events != null) {
                events.RaiseName(prefix);
            }
        }

        /// <summary>
        /// Whitespace that FlushText splits off goes to RaiseValue, apart from ordinary text.
        /// </summary>
        public void OnNamespaceText(string text) {
            if (events != null) {
                events.RaiseValue(text);
            }
        }

        /// <summary>
        /// The current text is passed in a one-element array, and whatever the sink leaves in
        /// values[0] replaces the builder's contents. If the sink sets it to bar for the entity
        /// foo, ProcessEntity returns bar.
        /// </summary>
        public void ResolveEntityText(string name, TextBuilder2 text) {
            if (events != null) {
                string[] values = new string[] { text.AsString() };
                events.RaiseList(name, values);
                text.SetLengthTo(0);
                text.Add(values[0]);
            }
        }

        /// <summary>
        /// RaiseDetails receives URI, local name, qualified name and whether the element is empty.
        /// </summary>
        public void OnStartTag(string namespaceUri, string localName, string qualifiedName, bool isEmpty) {
            if (events != null) {
                events.RaiseDetails(namespaceUri, localName, qualifiedName, isEmpty);
            }
        }

        /// <summary>
        /// End events use RaiseExtended with the same four values.
        /// </summary>
        public void OnEndTag(string namespaceUri, string localName, string qualifiedName, bool isEmpty) {
            if (events != null) {
                events.RaiseExtended(namespaceUri, localName, qualifiedName, isEmpty);
            }
        }

        public async Task OnStartTagAsync(string namespaceUri, string localName, string qualifiedName, bool isEmpty) {
            if (events != null) {
                events.RaiseExtended(namespaceUri, localName, qualifiedName, isEmpty);
            }
        }

        public void OnAttribute(string name, string value) {
        }

        /// <summary>
        /// The processing instruction body goes to RaiseAttribute.
        /// </summary>
        public void OnXmlDeclaration(string text) {
            if (events != null) {
                events.RaiseAttribute(text);
            }
        }

        /// <summary>
        /// Comment bodies go to RaiseElement.
        /// </summary>
        public void OnComment(string text) {
            if (events != null) {
                events.RaiseElement(text);
            }
        }

        /// <summary>
        /// Bracketed sections go to RaiseTagPair as name and content.
        /// </summary>
        public void OnCData(string name, string text) {
            if (events != null) {
                events.RaiseTagPair(name, text);
            }
        }

        /// <summary>
        /// Declaration bodies that start with &lt;! go to RaiseLabel.
        /// </summary>
        public void OnDoctype(string text) {
            if (events != null) {
                events.RaiseLabel(text);
            }
        }

        /// <summary>
        /// Errors reported by prefix resolution in ignore mode reach the sink here; with no sink
        /// they are not passed on.
        /// </summary>
        public override void FireError(int code, string description) {
            if (events != null) {
                events.FireError(code, description);
            }
        }
    }
}
