/*
 * Builds and queries a tree of named text values in which each node keeps a doubly linked list of
 * its children together with head, tail and count fields. Children are attached through AddChild
 * and InsertAt, which both go through InsertAfter and InsertFirst, and are detached with
 * RemoveChild or Clear. SelectNode and SelectByQuery take one token at a time from a tokenizer,
 * resolve it against this node's children, and recurse into the match while more tokens remain.
 * ParseIndex splits a token into a name and a bracketed index. Indexed selection records the index
 * on the chosen node, and the path formatters read it back for unnamed segments.
 */
using System;

namespace CloudStorage2 {
    internal sealed class JsonNode : BaseStream {
        private JsonNode parent = null;
        private JsonNode previous = null;
        private JsonNode next = null;
        private JsonNode firstChild = null;
        private JsonNode lastChild = null;
        /// <summary>
        /// Position and BaseOrdinal both start from the constructor's position argument.
        /// CloneChildren carries Position over to its copies.
        /// </summary>
        internal int Position = 0;
        internal TextBuilder2 ValueBuffer = new TextBuilder2();
        internal int Tag = 0;
        internal int BaseOrdinal = 0;
        internal bool IsMarked = false;
        private int childCount = 0;
        private string name;
        /// <summary>
        /// Changes only when an indexed selection picks this node; otherwise it stays 0, so unnamed
        /// nodes print as "[0]" in paths.
        /// </summary>
        private int index = 0;
        private int priority = 0;

        public JsonNode() {
            name = "";
        }

        public JsonNode(JsonNode c, int e) : this(c, "", e) {
        }

        /// <summary>
        /// The parent is recorded here, but the parent's child list is not changed, so the node is
        /// not linked in until AddChild or InsertAt is called.
        /// </summary>
        public JsonNode(JsonNode c, string e, int h) {
            name = e;
            parent = c;
            Position = h;
            BaseOrdinal = h;
        }

        public int ReadPriority() {
            return GetPriority();
        }

        public int GetPriority() {
            return priority;
        }

        public void SetPriority(int c) {
            priority = c;
        }

        public string GetName() {
            return name;
        }

        public void SetName(string c) {
            name = c;
        }

        /// <summary>
        /// Unnamed nodes stand for array elements, so they are shown by the index from their last
        /// indexed selection, for example "[2]".
        /// </summary>
        private string GetSegmentName() {
            if (name.Length > 0) {
                return name;
            } else {
                return "[" + index.ToString() + "]";
            }
        }

        public string FormatPath(bool c) {
            return c ? this.GetJsonPath() : this.GetSlashPath();
        }

        /// <summary>
        /// Works by recursion up to the root, which gives the segments in root-first order. A root
        /// named "data" with an unnamed child last selected as index 1 gives "/data/[1]".
        /// </summary>
        public string GetSlashPath() {
            string c = "";
            if (parent != null) {
                c = parent.GetSlashPath();
            }
            return c + "/" + this.GetSegmentName();
        }

        /// <summary>
        /// A node named "json" becomes the JSONPath root "$". For example, root "json" above child
        /// "items" above an unnamed node at index 2 yields "$['items'][2]".
        /// </summary>
        private string GetJsonSegment() {
            if (name.Length > 0) {
                if (name.Equals("json")) {
                    return "$";
                } else {
                    return "['" + name + "']";
                }
            } else {
                return "[" + index.ToString() + "]";
            }
        }

        public string GetJsonPath() {
            //json
            string c = "";
            if (parent != null) {
                c = parent.GetJsonPath();
            }
            return c + GetJsonSegment();
        }

        public JsonNode GetFirstChild() {
            return firstChild;
        }

        public JsonNode GetNextSibling() {
            return next;
        }

        public string R() { return GetName(); }
        public string Name() { return GetName(); }
        public string Z() { return GetValue(); }
        public string Text() { return GetValue(); }
        public JsonNode FirstChild() { return GetFirstChild(); }
        public JsonNode M() { return GetNextSibling(); }
        public JsonNode Next() { return GetNextSibling(); }
        public JsonNode GetParent() {
            return parent;
        }

        public int GetChildCount() {
            return childCount;
        }

        /// <summary>
        /// Makes parentless, childless copies carrying only name, Position, value and priority, in
        /// sibling order. The list object is built with childCount.
        /// </summary>
        public ObjectList2 CloneChildren() {
            ObjectList2 c = new ObjectList2(childCount);
            for (JsonNode e = firstChild; e != null; e = e.next) {
                JsonNode h = new JsonNode(null, e.name, e.Position);
                h.SetValue(e.GetValue());
                h.SetPriority(e.ReadPriority());
                c.Add(h);
            }
            return c;
        }

        /// <summary>
        /// The flag e means the first token may name this node itself, and h shifts numeric indexes
        /// by one. Numeric indexes count only siblings whose names match and are 1-based: "book[2]"
        /// over children a, book, book steps q from 2 to 1 to 0 and returns the third child. A miss
        /// leaves k null, and that null is returned without recursion.
        /// </summary>
        public JsonNode SelectNode(HttpStatusLineParser c, bool e, bool h) {
            JsonNode k = null;
            string l = c.Next();
            if (l.Equals(".")) {
                k = this;
            } else if (l.Equals("..")) {
                k = parent;
            } else {
                int q = 0;
                int s = 0;
                string[] u = new string[1] { "" };
                l = ParseIndex(l, u);
                string w = u[0];
                if (w.Length > 0 && firstChild != null) {  //have index.
                    if (IsNumber(w)) {
                        q = ParseNumber(w);
                        // With h set, "x[0]" becomes q = 1, so zero is accepted as a position.
                        if (h) q++;  // 1 index for append
                        if (q < 1 || q > childCount) {
                            return null;
                        }
                        if (!e) {
                            k = firstChild;
                            for (; k != null; k = k.next) {
                                if (k.MatchesName(l)) {
                                    q--;
                                }
                                if (q == 0) {
                                    break;
                                }
                            }
                            if (k != null) {
                                k.index = ParseNumber(w);
                            }
                        } else if (q != 1) {
                            return null;
                        }
                    } else if (w.StartsWith("last()", System.StringComparison.Ordinal)) {
                        s = 0;
                        if ((q = w.IndexOf('-')) > -1) {
                            string an = StringUtil.TextFrom(w, q + 1).Trim();
                            if (IsNumber(an)) {
                                s = ParseNumber(an);
                            } else {
                                return null;
                            }
                        }
                        k = lastChild;
                        int ak = k.parent.childCount - s;
                        for (; k != null; k = k.previous) {
                            if (k.MatchesName(l)) {
                                if (s == 0) {
                                    break;
                                }
                                s--;
                            }
                        }
                        if (k != null) {
                            k.index = ak;
                        }
                    } else {
                        return null;
                    }
                } else if (!e) {
                    k = firstChild;
                    for (; k != null; k = k.next) {
                        if (k.MatchesName(l)) {
                            break;
                        }
                    }
                }
            }
            // Runs after every branch, so a self match overrides whatever the lookup found. The
            // recursive call always passes false, so only the first token can match self.
            if (e && MatchesName(l)) {
                k = this;
            }
            if (c.HasMore() && k != null) {
                return k.SelectNode(c, false, h);
            }
            return k;
        }

        /// <summary>
        /// Same scheme as SelectNode but with JSONPath tokens. "@" and "$" mean this node, ".." is
        /// refused, and numeric indexes are 0-based. In "a[0]", the first matching child takes m to
        /// -1 and is returned.
        /// </summary>
        public JsonNode SelectByQuery(PathTokenizer c) {
            JsonNode e = null;
            string h = c.Next();
            if (h.Equals("@") || h.Equals("$")) {
                e = this;
            } else {
                if (h.Equals("..")) {
                    return null;
                }
                int m = 0;
                int p = 0;
                string[] q = new string[1] { "" };
                h = ParseIndex(h, q);
                string s = q[0];
                if (s.Length > 0 && firstChild != null) {  //have index
                    if (IsNumber(s)) {
                        m = ParseNumber(s);
                        if (m < 0 || m >= childCount) {
                            return null;
                        }
                        e = firstChild;
                        for (; e != null; e = e.next) {
                            if (e.MatchesName(h)) {
                                m--;
                            }
                            if (m < 0) {
                                break;
                            }
                        }
                        if (e != null) {
                            e.index = ParseNumber(s);
                        }
                    } else if (s.StartsWith("last()", System.StringComparison.Ordinal)) {
                        p = 0;
                        if ((m = s.IndexOf("-", System.StringComparison.Ordinal)) > -1) {
                            string ag = StringUtil.TextFrom(s, m + 1).Trim();
                            if (IsNumber(ag)) {
                                p = ParseNumber(ag);
                            } else {
                                return null;
                            }
                        }
                        e = lastChild;
                        int ae = e.parent.childCount - p;
                        for (; e != null; e = e.previous) {
                            if (e.MatchesName(h)) {
                                if (p == 0) {
                                    break;
                                }
                                p--;
                            }
                        }
                        if (e != null) {
                            e.index = ae;
                        }
                    } else {
                        return null;
                    }
                } else {
                    e = firstChild;
                    for (; e != null; e = e.next) {
                        if (e.MatchesName(h)) {
                            break;
                        }
                    }
                }
            }
            if (c.HasMore() && e != null) {
                return e.SelectByQuery(c);
            }
            return e;
        }

        /// <summary>
        /// An empty name or "*" matches every node; any other name is compared with
        /// StringUtil.EqualsNoCase.
        /// </summary>
        public bool MatchesName(string c) {
            if (c.Length == 0 || c.Equals("*")) {
                return true;
            }
            return StringUtil.EqualsNoCase(name, c);
        }

        /// <summary>
        /// Returns the name part and writes the index text into e[0], which is left unchanged when
        /// no index is found. With backslashes present, "\[", "\]" and "\\" add the literal
        /// character, and the first unescaped '[' that has a later ']' ends the scan. For example,
        /// a\[b\][3] gives name "a[b]" and index "3", and any text after that ']' is dropped.
        /// </summary>
        private static string ParseIndex(string c, string[] e) {
            if (c.Contains("\\")) {
                TextBuilder2 k = new TextBuilder2();
                int l = 0;
                while (l < c.Length) {
                    char m = c[l];
                    if (m == '\\' && l + 1 < c.Length) {
                        char q = c[l + 1];
                        if (q == '[' || q == ']' || q == '\\') {
                            l++;
                            k.Add(c[l]);
                            l++;
                            continue;
                        }
                    }
                    if (m == '[') {
                        int w = c.IndexOf("]", l, System.StringComparison.Ordinal);
                        if (w > l) {
                            e[0] = StringUtil.Slice(c, l + 1, w);
                            break;
                        }
                    }
                    k.Add(m);
                    l++;
                }
                return k.AsString();
            } else if (c.Contains("[")) {
                int ac = c.IndexOf("[", System.StringComparison.Ordinal);
                int ad = c.IndexOf("]", ac, System.StringComparison.Ordinal);
                if (ad > ac) {
                    e[0] = StringUtil.Slice(c, ac + 1, ad);
                    return StringUtil.Slice(c, 0, ac);
                }
            }
            return c;
        }

        /// <summary>
        /// An empty string returns true. Callers only pass empty text for a "last()-" suffix, where
        /// it then parses as 0.
        /// </summary>
        private static bool IsNumber(string c) {
            for (int e = 0; e < c.Length; e++) {
                if (!char.IsDigit(c[e])) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the value digit by digit, so "42" gives 4 and then 4 * 10 + 2.
        /// </summary>
        private static int ParseNumber(string c) {
            int e = 0;
            for (int h = 0; h < c.Length; h++) {
                e = e * 10 + (c[h] - '0');
            }
            return e;
        }

        public void AddChild(JsonNode c) {
            c.parent = this;
            InsertAfter(lastChild, c);
        }

        /// <summary>
        /// Position codes: 0 puts c before this node, 1 after it, 2 as this node's first child and
        /// 3 as its last child. When this node has no previous sibling, code 0 inserts after null,
        /// which makes c the parent's first child. c.parent is assigned before the switch,
        /// including for the cases that return false.
        /// </summary>
        public bool InsertAt(JsonNode c, int e) {
            c.parent = (e == 0 || e == 1) ? parent : this;
            switch (e) {
                case 0: {
                    if (parent == null) {
                        return false;
                    }
                    parent.InsertAfter(previous, c);
                    break;
                }

                case 1: {
                    if (parent == null) {
                        return false;
                    }
                    parent.InsertAfter(this, c);
                    break;
                }

                case 2: {
                    InsertAfter(null, c);
                    break;
                }

                case 3: {
                    InsertAfter(lastChild, c);
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Increments childCount first, then links e after c. A null anchor or an empty list puts e
        /// at the front. An anchor with no next node makes e the new tail.
        /// </summary>
        private void InsertAfter(JsonNode c, JsonNode e) {
            childCount++;
            if (firstChild == null || lastChild == null || c == null) {
                InsertFirst(e);
            } else {
                JsonNode h = c.next;
                c.next = e;
                e.previous = c;
                e.next = h;
                if (h == null) {
                    lastChild = e;
                } else {
                    h.previous = e;
                }
            }
        }

        /// <summary>
        /// For an empty list the node becomes both head and tail, and both of its links are
        /// cleared.
        /// </summary>
        private void InsertFirst(JsonNode c) {
            JsonNode e = firstChild;
            if (e == null) {
                lastChild = firstChild = c;
                c.previous = c.next = null;
            } else {
                c.next = firstChild;
                firstChild.previous = c;
                firstChild = c;
            }
        }

        /// <summary>
        /// Only this node's head, tail and count are reset; the detached children keep their own
        /// parent and sibling links.
        /// </summary>
        public void Clear() {
            childCount = 0;
            firstChild = null;
            lastChild = null;
        }

        /// <summary>
        /// Ignores nodes whose parent is another node. It relinks the neighbours, or head and tail
        /// at the ends, and leaves c's own links as they were.
        /// </summary>
        public void RemoveChild(JsonNode c) {
            if (c.parent != this) return;
            childCount--;
            JsonNode e = c.previous;
            JsonNode h = c.next;
            if (e == null) {
                firstChild = h;
            } else {
                e.next = h;
            }
            if (h == null) {
                lastChild = e;
            } else {
                h.previous = e;
            }
        }

        public JsonNode FindChild(string c) {
            for (JsonNode e = firstChild; e != null; e = e.next) {
                if (e.MatchesName(c)) {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// Zero-based walk that returns null past the end. A negative argument fails the loop test
        /// at once and returns the first child.
        /// </summary>
        public JsonNode GetChildAt(int c) {
            JsonNode e = firstChild;
            for (; c-- > 0 && e != null; e = e.next) {
            }
            return e;
        }

        public string GetValue() {
            return this.ValueBuffer.AsString();
        }

        /// <summary>
        /// Clears the buffer before appending, so the value is replaced rather than extended.
        /// </summary>
        public void SetValue(string c) {
            this.ValueBuffer.SetLengthTo(0);
            this.ValueBuffer.Add(c);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy shares ValueBuffer and the parent,
        /// sibling and child references with the original.
        /// </summary>
        public override object Clone() {
            return this.MemberwiseClone();
        }
    }
}
