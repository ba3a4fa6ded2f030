using System;

namespace CloudStorage2{

    /** 
    * A node in the tree formed by parsing a document. Nodes can be located by path queries,
    * either by name, by numeric index or by a last() selector.
    */
    internal sealed partial class XmlNode : BaseCertificate {
        private XmlNode parent;
        private XmlNode lastChild;
        private XmlNode firstChild;
        private XmlNode nextSibling;
        private XmlNode prevSibling;
        internal int Index;
        internal int Mark;
        internal int endInnerIndex;
        internal TextBuilder text = new TextBuilder();
        internal bool IsFlagged = false;
        private int childCount = 0;
        private String name = "";
        private int index = 0;
        private int depth = 0;

        public XmlNode(){

        }

        /**
        * Creates an initialized Node instance.
        * @param par The parent of this node.
        * @param si The start index of this node.
        */
        public XmlNode(XmlNode par, int si)
            : this(par, "", si) {

            }
        /**
        * Creates an initialized Node instance.
        * @param par The parent of this node.
        * @param nam The name of this node.
        * @param si The start index of this node.
        */
        public XmlNode(XmlNode par, String nam, int si) {
            this.name = nam;
            this.parent = par;
            this.Index = si;
            this.endInnerIndex = si;
        }

        /**
        * @return The depth of the node.
        */
        public int GetValue() {
            // Returns the depth, not the text; the name is kept as it stands.
            return this.GetValueOrDefault();
        }

        /**
        * Gets the depth at which the node sits in the total structure. Starting with the root node as 0, any subsequent child node's depth is incremented by 1.
        * @return The depth of the node
        */
        public int GetValueOrDefault() {
            return depth;
        }

        /**
        * Sets the depth of the node in the total structure.
        * @param depth
        */
        public void SetValue(int depth) {
            this.depth = depth;
        }

        /**
        * @return The name of the node.
        */
        public String GetName() {
            return this.name;
        }

        /**
        * Sets the name of the node.
        * @param name
        */
        public void SetName(String name) {
            this.name = name;
        }

        /** 
        * Gets the name OR node index of this node if it has no name. 
        */
        private String getNameIndex() {
            // Unnamed nodes show the index cached by the last selector lookup, which stays 0 until
            // a lookup sets it.
            if (name.Length > 0) {
                return name;
            } else {
                return "[" + index.ToString() + "]";
            }
        }

        /**
        * A simple accessor for the name/index of this node appended with the name/index of ancestor nodes, effectively forming the path of this node.
        * @param brackets Whether or not to include '[]' brackets in the path output
        * @return The path.
        */
        public String GetPath(bool brackets) {
            return brackets ? this.GetBracketPath() : this.GetSlashPath();
        }

        /**
        * A simple accessor for the name/index of this node appended with the name/index of ancestor nodes, effectively forming the path of this node.  
        * @return The path separated by slashes.
        */
        public String GetSlashPath() {
            // Builds the path from the root down through recursion, so its depth grows with the
            // depth of the tree. Example: root "a", child "b" gives "/a/b".
            String str = "";
            if (this.parent != null) {
                str = this.parent.GetSlashPath();
            }

            return str + "/" + this.getNameIndex();
        }

        /** 
        * Gets the name OR node index of this node if it has no name, in bracket form. 
        */
        private String getNameIndexBrackets() {
            if (name.Length > 0) {
                // A node named "json" prints as "$", the root symbol of a JSONPath-style bracket
                // path.
                if (name.Equals("json")) {
                    return "$";
                } else {
                    return "['" + name + "']";
                }
            } else {
                return "[" + index.ToString() + "]";
            }
        }

        /**
        * A simple accessor for the name/index of this node appended with the name/index of ancestor nodes, effectively forming the path of this node.  
        * @return The path in brackets.
        */
        public String GetBracketPath() {
            String str = "";
            if (this.parent != null) {
                str = this.parent.GetBracketPath();
            }

            return str + this.getNameIndexBrackets();
        }

        /**
        * Gets the first child of this node.
        * @return First child node
        */
        public XmlNode GetFirstChild() {
            return firstChild;
        }

        /**
        * Finds the next sibling of this node.
        * @return Next sibling node
        */
        public XmlNode GetNextSibling() {
            return nextSibling;
        }

        /**
        * Gets the parent node of this node.  It will be <code>null</code> for the root node.
        * @return The parent node of null if not found (which means this node is the root).
        */
        public XmlNode GetParent() {
            return this.parent;
        }

        /**
        * Finds and returns the number of child nodes this node has.
        * @return Count of child nodes
        */
        public int GetChildCount() {
            return childCount;
        }

        /**
        * Copies the children of this node into a list of detached nodes holding their name, index, text and depth.
        * @return The list of copies
        */
        public ObjectList CopyChildren() {
            ObjectList list = new ObjectList(childCount);
            for (XmlNode child = firstChild; child != null; child = child.nextSibling) {
                // Copies carry no parent and no siblings, and their own index and flags stay at
                // their defaults, so path methods on a copy see it as a root.
                XmlNode copy = new XmlNode(null, child.name, child.Index);
                copy.SetText(child.GetText());
                copy.SetValue(child.GetValue());
                list.Add(copy);
            }
            return list;
        }

        /**
        * Looks for a node that matches the tokens of the specified path.
        * @param nf The path tokens
        * @param isEnd Whether this node may itself be the match.
        * @param hadUnselectedRoot Whether indexes are shifted by one.
        * @return The node, or <code>null</code> if not found
        */
        public XmlNode SelectNode(StringTokenizer nf, bool isEnd, bool hadUnselectedRoot) {
            XmlNode c=null;
            String tok = nf.NextToken();
            if (tok.Equals(".")) {
                c=this;
            } else if (tok.Equals("..")) {
                c=this.parent;
            } else {
                // In this method selectors are 1-based; with hadUnselectedRoot the index is raised
                // by one before the range check, so "[1]" selects the second matching child.
                int idx=0; int num=0;
                string[] bntOut = new String[] { "" };
                tok = getM(tok, bntOut);
                String nextPath = bntOut[0];
                if (nextPath.Length > 0 && firstChild != null) {
                    if (isNum(nextPath)) {
                        idx = ParseDigits(nextPath);
                        if (hadUnselectedRoot) idx++;
                        // The range check uses the total child count, not the count of children
                        // matching tok, so an in-range index can still run past the last match
                        // and find nothing.
                        if (idx < 1 || idx > childCount) {
                            return null;
                        }
                        if (!isEnd) {
                            c=this.firstChild;

                            while (c != null) {
                                if (c.Matches(tok)) {
                                    idx--;
                                }
                                if (idx == 0) break;
                                c=c.nextSibling;
                            }
                            // The cached index records the selector as written, without the
                            // hadUnselectedRoot shift; bracket paths later print it.
                            if (c != null) c.index=ParseDigits(nextPath);
                        } else {
                            // When this node may itself be the match, only index 1 is allowed,
                            // meaning the first and only occurrence.
                            if (idx != 1) {
                                return null;
                            }
                        }
                    } else if (nextPath.StartsWith("last()", StringComparison.Ordinal)) {
                        // "last()" alone selects the last matching child; "last()-n" steps back
                        // over n further matches. Example: "last()-2" skips two matching children
                        // counting from the end.
                        num = 0;
                        if ((idx = nextPath.IndexOf('-')) > -1) {
                            String str = ByteArrayHelper.SubstringStartingAt(nextPath, idx + 1).Trim();
                            if (isNum(str)) {
                                num = ParseDigits(str);
                            } else {
                                return null;
                            }
                        }
                        c=this.lastChild;
                        // The cached index is the child count minus the offset, whatever the
                        // position of the match found. Example: 5 children with "last()-1" stores
                        // 4.
                        int tempIndex = c.parent.childCount - num;
                        while (c != null) {
                            if (c.Matches(tok)) {
                                if (num == 0) {
                                    break;
                                }
                                num--;
                            }
                            c=c.prevSibling;
                        }
                        if (c != null) c.index=tempIndex;
                    } else {
                        return null;
                    }
                } else {
                    if (!isEnd) {
                        c=this.firstChild;
                        while (c != null) {
                            if (c.Matches(tok)) {
                                break;
                            }
                            c=c.nextSibling;
                        }
                    }
                }
            }

            // Runs after the child search, so when this node may be the match and its name fits,
            // it wins over any child that was found.
            if (isEnd && Matches(tok)) {
                c = this;
            }
            // Each call consumes one token; recursion continues from the matched node until the
            // tokenizer is exhausted or a step fails.
            if (nf.HasMoreTokens() && c!=null) {

                return c.SelectNode(nf, false, hadUnselectedRoot);
            }
            else return c;
        }

        /**
        * Looks for a node that matches the specified path steps.
        * @param jsc The path steps to match
        * @return The node, or <code>null</code> if not found
        */
        public XmlNode SelectNodeByStep(StringTokenizer jsc) {
            XmlNode c=null;
            String tok = jsc.NextToken();
            if (tok.Equals("@") || tok.Equals("$")){
                c=this;
            } else {
                // A parent step is not supported on this path form and always yields no match.
                if (tok.Equals("..")){
                    return null;
                } else   {

                    // Unlike SelectNode, selectors here are 0-based, so "[0]" selects the first
                    // matching child and the accepted range is 0 to childCount - 1.
                    int idx=0; int num=0;
                    string[] bntOut = new String[] { "" };
                    tok = getM(tok, bntOut);
                    String nextPath = bntOut[0];
                    if (nextPath.Length > 0 && firstChild != null) {
                        if (isNum(nextPath)) {
                            idx = ParseDigits(nextPath);
                            if (idx < 0 || idx >= childCount) {
                                return null;
                            }
                            c=this.firstChild;
                            while (c != null) {
                                if (c.Matches(tok)) {
                                    idx--;
                                }
                                // The loop stops when idx drops below zero, which is the match at
                                // the requested 0-based position among matching children.
                                if (idx < 0) break;
                                c=c.nextSibling;
                            }
                            if (c != null) c.index=ParseDigits(nextPath);
                        } else if (nextPath.StartsWith("last()", StringComparison.Ordinal)) {
                            num = 0;

                            if ((idx = nextPath.IndexOf("-", StringComparison.Ordinal)) > -1) {
                                String str = ByteArrayHelper.SubstringStartingAt(nextPath,idx+ 1).Trim();
                                if (isNum(str)) {
                                    num = ParseDigits(str);
                                } else {
                                    return null;
                                }
                            }
                            c=this.lastChild;
                            int tempIndex = c.parent.childCount - num;
                            while (c != null) {
                                if (c.Matches(tok)) {
                                    if (num == 0) {
                                        break;
                                    }
                                    num--;
                                }
                                c = c.prevSibling;
                            }
                            if (c != null) c.index=tempIndex;
                        } else {
                            return null;
                        }
                    } else {
                        c=this.firstChild;
                        while (c != null) {
                            if (c.Matches(tok)) {
                                break;
                            }
                            c=c.nextSibling;
                        }
                    }
                }

            }
            // Recurses from the matched node while more steps remain; a null step result ends the
            // walk with null.
            if (jsc.HasMoreTokens() && c!=null) {

                return c.SelectNodeByStep(jsc);
            }
            else return c;
        }

        /**
        * Checks whether the name of this node matches the query. An empty query or "*" matches any node.
        * @param query The query to match
        * @return Whether the node matches
        */
        public bool Matches(String query) {
            // An empty query comes from a bare selector such as "[2]", so it places no limit on
            // the name.
            if (query.Length == 0 || query.Equals("*")) return true;
            else

                return ByteArrayHelper.SameIgnoringCase(name, query);
        }

        /// <summary>
        /// Splits a path token into a name and the text between its first brackets, written to
        /// bntOut[0]; bntOut is left unchanged when there is no bracket pair. Example: "item[3]"
        /// returns "item" with "3" in bntOut[0].
        /// </summary>
        private static String getM(String pth, String[] bntOut) {
            // Backslash escapes only apply to '[', ']' and '\', which are copied literally so that
            // a name can hold brackets; any other backslash is kept as is.
            if (pth.Contains("\\")) {
                int i = 0;
                TextBuilder strBld = new TextBuilder();
                while (i < pth.Length) {
                    char c = pth[i];
                    if (c == '\\' && i + 1 < pth.Length) {
                        char c1 = pth[i + 1];
                        if(c1 == '['||c1 == ']'|| c1 == '\\'){
                            i++;
                            strBld.Add(pth[i]);
                            i++;
                            continue;
                        }
                    }

                    if (c == '[') {
                        int j = pth.IndexOf("]", i, StringComparison.Ordinal);
                        if (j > i) {
                            // Everything after the closing bracket is dropped, so "a[1]b" yields
                            // the name "a".
                            bntOut[0] = ByteArrayHelper.SubstringBetween(pth, i + 1, j);
                            break;
                        }
                    }
                    strBld.Add(c);
                    i++;
                }
                return strBld.AsString();
            } else if (pth.Contains("[")) {
                int idx1 = pth.IndexOf("[", StringComparison.Ordinal);
                int idx2 = pth.IndexOf("]", idx1, StringComparison.Ordinal);

                // An unmatched '[' leaves the whole token as the name with no selector.
                if (idx2 > idx1) {
                    bntOut[0] = ByteArrayHelper.SubstringBetween(pth, idx1 + 1, idx2);
                    return ByteArrayHelper.SubstringBetween(pth, 0, idx1);
                }
                return pth;
            } else {
                return pth;
            }
        }

        /// <summary>
        /// An empty string passes as numeric; together with the length check by callers an empty
        /// selector never reaches here.
        /// </summary>
        private static bool isNum(String d) {
            for (int i = 0; i < d.Length; i++) {
                if (!Char.IsDigit(d[i])){
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Assumes only ASCII digits and does no overflow check, so very long digit strings wrap
        /// around.
        /// </summary>
        private static int ParseDigits(String s) {
            int idx = 0;
            for (int i = 0; i < s.Length; i++) {
                idx = idx * 10 + (int)(s[i] - '0');
            }

            return idx;
        }

        /**
        * Adds a child node.
        * @param n
        */
        public void AddChild(XmlNode n) {
            // The parent link is set before linking so that the node is complete by the time it
            // joins the chain; depth is not updated here.
            n.parent = this;
            insertAfter(lastChild, n);
        }

        /// <summary>
        /// The count rises before any link changes, so it counts every insert, including ones that
        /// pass to insertFirst.
        /// </summary>
        private void insertAfter(XmlNode ptr, XmlNode cpr) {
            childCount++;
            // With an empty list or no anchor the node goes to the front; AddChild passes
            // lastChild, so in use this happens only for the first child.
            if (firstChild == null || lastChild == null || ptr == null) {
                insertFirst(cpr);
                return;
            }
            XmlNode tmp = ptr.nextSibling;
            ptr.nextSibling = cpr;
            cpr.prevSibling = ptr;
            cpr.nextSibling = tmp;
            if (tmp == null) {
                lastChild = cpr;
            }
        }

        /// <summary>
        /// Prepending to a list that already has nodes leaves lastChild unchanged, and
        /// str.prevSibling is not cleared.
        /// </summary>
        private void insertFirst(XmlNode str) {
            XmlNode val = firstChild;
            if (val == null) {
                firstChild = lastChild = str;
                str.nextSibling = str.prevSibling = null;
            } else {
                str.nextSibling = firstChild;
                firstChild.prevSibling = str;
                firstChild = str;
            }
        }

        /**
        * Grab the first child of name <code>name</code>.
        * @param name The name to match.
        * @return The Node if found, <code>null</code> otherwise.
        */
        public XmlNode FindChild(String name) {
            XmlNode rc = firstChild;
            while (rc != null) {
                if (rc.Matches(name)) {
                    return rc;
                }
                rc = rc.nextSibling;
            }
            return null;
        }

        /**
        * Gets the child at the position index indicated. Will return 
        * <code>null</code> if the index does not exist.
        * @param index The index of the child.
        * @return The Node if found, <code>null</code> otherwise.
        */
        public XmlNode GetChildAt(int index) {
            // A negative index skips the loop and returns the first child; an index past the end
            // returns null.
            XmlNode c = firstChild;
            while (index-- > 0 && c != null) {
                c = c.nextSibling;
            }
            return c;
        }

        /**
        * Gets the text of the node.
        * @return The text of the node.
        */
        public String GetText() {
            return this.text.AsString();
        }

        /**
        * Setter for text of the node.  Will prepare string builder.
        * @param txt The text for this node.
        */
        public void SetText(String txt) {
            // Clears the builder before appending, so the new text replaces the old text.
            this.text.SetLengthTo(0);
            this.text.Add(txt);
        }

        public override Object Clone() {
            // This copy is shallow: the clone shares the text builder and all link fields with the
            // original.
            return this.MemberwiseClone();
        }
    }
}
