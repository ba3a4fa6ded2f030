/*
 * Holds one element of an in-memory XML tree, or the document node above it. Each node links its
 * children as a doubly linked list with first and last pointers and a count, and keeps its
 * attributes, namespace entries and text alongside. AppendChild, RemoveChild and RemoveAll keep
 * those links and the count in step and drop the cached child list. Select takes one path step at
 * a time from a QueryTokenizer, applies any bracketed predicate, and recurses into the chosen node
 * until the query runs out.
 */
using System.Text;

namespace CloudStorage2
{
    /*
     * XmlNode
     *
     * A node in the XML node tree.
     */

    internal sealed class ElementNode : BaseStream
    {
        // properties
        private ElementNode parent;
        private ElementNode previousSibling;
        private ElementNode nextSibling;
        private ElementNode firstChild;
        private ElementNode lastChild;
        /// <summary>
        /// Attribute objects read by ResolvePrefix; the generic constructor stores the caller's
        /// list rather than building its own.
        /// </summary>
        internal ObjectList2 Attributes;
        internal ObjectList2 Namespaces;
        /// <summary>
        /// Child list built on demand by GetChildren; every change to the child links sets it back
        /// to null so it gets rebuilt.
        /// </summary>
        internal ObjectList2 childCache;
        /// <summary>
        /// Null means no text; GetText turns that into an empty string.
        /// </summary>
        private System.Text.StringBuilder text;
        internal int position;
        internal int Depth;
        internal int Mark;
        internal int Order;
        // private variables
        private int childCount;
        private bool isDocument;
        private RouteKey key;

        /// <summary>
        /// Builds the parentless document node, with its own empty lists and a fresh key.
        /// </summary>
        public ElementNode()
        {
            // create the document, root, or other singleton node
            this.Attributes = new ObjectList2();
            Namespaces = new ObjectList2();
            key = new RouteKey();
            this.isDocument = true;
        }

        /// <summary>
        /// Sets the parent field only; the node is not linked into the parent's children until
        /// AppendChild is called.
        /// </summary>
        internal ElementNode(ElementNode parent, RouteKey key, ObjectList2 namespaces, ObjectList2 attributes, int position, int mark)
        {
            // create a generic node
            this.parent = parent;
            this.key = key;
            this.isDocument = false;
            this.Namespaces = namespaces;
            this.Attributes = attributes;
            this.position = position;
            this.Mark = mark;
        }

        public string LocalName()
        {
            return this.key.Alias;
        }

        public string NamespaceUri()
        {
            return this.key.BasePath;
        }

        /// <summary>
        /// Retrieves the absolute path to the node.
        /// </summary>
        public string GetPath()
        {
            // Recurses up to the top node, so a node named b whose parent's path is /a gives /a/b.
            string path = "";
            if (this.parent != null)
            {
                path = this.parent.GetPath();
            }
            return path + "/" + this.LocalName();
        }

        /// <summary>
        /// Retrieves the first child node.
        /// </summary>
        public ElementNode FirstChild()
        {
            return this.firstChild;
        }

        /// <summary>
        /// Retrives the next sibling node.
        /// </summary>
        public ElementNode NextSibling()
        {
            return this.nextSibling;
        }

        /// <summary>
        /// Retrieves the parent node.
        /// </summary>
        public ElementNode Parent()
        {
            return this.parent;
        }

        /// <summary>
        /// Retrieves the number of children nodes.
        /// </summary>
        public int ChildCount()
        {
            return this.childCount;
        }

        /// <summary>
        /// Retrieves the list of children nodes.
        /// </summary>
        public ObjectList2 GetChildren()
        {
            // Built once from the sibling links and reused until an insert or removal clears it,
            // so callers share one list object.
            if (this.childCache == null)
            {
                this.childCache = new ObjectList2(this.childCount);
                for (ElementNode child = this.firstChild; child != null; child = child.nextSibling)
                {
                    this.childCache.Add(child);
                }
            }
            return this.childCache;
        }

        /// <summary>
        /// Retrieves the prefix associated with the URI.
        /// </summary>
        public string ResolvePrefix(string uri)
        {
            // Matches the argument against either the attribute's prefix or its local name and
            // returns the local name, which is the value Attribute.ToString writes inside
            // xmlns="...".
            for (int i = 0; i < this.Attributes.Count; i++)
            {
                Attribute attribute = (Attribute)this.Attributes[i];
                if (attribute.Prefix().Equals(uri) || attribute.LocalName().Equals(uri)) return attribute.LocalName();
            }
            // Walks up through the ancestors, so an undeclared prefix ends as an empty string at
            // the top node.
            return this.parent != null ? this.parent.ResolvePrefix(uri) : "";
        }

        // helper to retrieve a descendant node for a path query
        public ElementNode Select(QueryTokenizer query, bool self)
        {
            ElementNode node = null;
            // Each call consumes exactly one step; later steps are handled by the recursive call
            // at the end.
            string step = query.Take();
            if (step.Equals("."))
            {
                node = this;
            }
            else if (step.Equals(".."))
            {
                node = this.parent;
            }
            else
            {
                int index = 0;
                int end = 0;
                string predicate = "";
                // Splits a step such as b[2] into the name before the bracket and the predicate
                // text inside it.
                if ((index = step.IndexOf("[", System.StringComparison.Ordinal)) > -1)
                {
                    end = step.IndexOf("]", index, System.StringComparison.Ordinal);
                    predicate = StringUtil.Slice(step, index + 1, end).Trim();
                    step = StringUtil.Slice(step, 0, index).Trim();
                }
                // A prefixed step like p:item is rewritten to the resolved URI, a slash and the
                // local name; an unknown prefix makes the whole query fail.
                if (!((index = step.IndexOf(":", System.StringComparison.Ordinal)) == -1))
                {
                    string uri = this.ResolvePrefix(StringUtil.Slice(step, 0, index).Trim());
                    if (uri.Length == 0)
                    {
                        return null;
                    }
                    if (!uri.EndsWith("/", System.StringComparison.Ordinal))
                    {
                        uri += "/";
                    }
                    step = uri + StringUtil.TextFrom(step, index + 1).Trim();
                }
                // In self mode the current node must itself match the step; an empty step matches
                // anything.
                if (self && step.Length > 0 && !this.Matches(step))
                {
                    return null;
                }
                // The single | binds tighter than &&, so this reads as predicate present and (has
                // children or self).
                if (predicate.Length > 0 && this.firstChild != null | self)
                {
                    // Numeric predicates are 1-based positions.
                    if (IsNumber(predicate))
                    {
                        index = ParseNumber(predicate);
                        // A childless node checked in self mode passes only for [1].
                        if (this.firstChild == null & self)
                        {
                            if (!(index == 1)) return null;
                        }
                        else
                        {
                            // The range check uses the total child count, not the count of
                            // children matching the name.
                            if (index < 1 || index > this.childCount)
                            {
                                return null;
                            }
                            if (!self)
                            {
                                if (step.Length == 0)
                                {
                                    node = (ElementNode)this.GetChildren()[index - 1];
                                }
                                else
                                {
                                    // Counts down over matching siblings: step b with [2] among
                                    // children a, b, c, b lands on the fourth child; if fewer than
                                    // index children match, node ends as null.
                                    node = this.firstChild;
                                    while (node != null)
                                    {
                                        if (node.Matches(step)) index--;
                                        if (index == 0) break;
                                        node = node.nextSibling;
                                    }
                                }
                            }
                            else
                            {
                                // special case .../xyz[#]
                                if (!(index == 1))
                                {
                                    return null;
                                }
                            }
                        }
                    }
                    else if (predicate.StartsWith("@", System.StringComparison.Ordinal))
                    {
                        string attrName = "";
                        string attrValue = "";
                        // An '=' at position 2 or later means a name and value; leading quotes
                        // after '=' and trailing quotes are skipped only when the predicate ends
                        // in a quote, so @id="x" gives name id and value x.
                        if ((index = predicate.IndexOf("=", 1, System.StringComparison.Ordinal)) > 1)
                        {
                            attrName = StringUtil.Slice(predicate, 1, index).Trim();
                            index++;
                            end = predicate.Length - 1;
                            char quote = predicate[end];
                            if (quote == '"' || quote == '\'')
                            {
                                while (predicate[index] == quote)
                                {
                                    index++;
                                }
                            }
                            quote = predicate[end];
                            if (quote == '"' || quote == '\'')
                            {
                                while (predicate[end] == quote)
                                {
                                    end--;
                                }
                            }
                            attrValue = StringUtil.Slice(predicate, index, end + 1).Trim();
                        }
                        else
                        {
                            // A bare @name leaves the value empty, so only entries whose raw text
                            // is empty will match.
                            attrName = StringUtil.TextFrom(predicate, 1).Trim();
                        }
                        if (!self)
                        {
                            // Picks the first child that matches the step and carries the wanted
                            // namespace entry.
                            node = this.firstChild;
                            while (node != null)
                            {
                                if (node.Matches(step) && node.HasNamespaceDecl(attrName, attrValue))
                                {
                                    break;
                                }
                                node = node.nextSibling;
                            }
                        }
                        else if (!this.HasNamespaceDecl(attrName, attrValue))
                        {
                            return null;
                        }
                    }
                    else if (predicate.StartsWith("last()", System.StringComparison.Ordinal))
                    {
                        end = 0;
                        // last()-N counts N matches back from the end; a '-' followed by nothing
                        // parses as 0 and acts like plain last().
                        if ((index = predicate.IndexOf("-", System.StringComparison.Ordinal)) > -1)
                        {
                            string offset = StringUtil.TextFrom(predicate, index + 1).Trim();
                            if (IsNumber(offset))
                            {
                                end = ParseNumber(offset);
                            }
                            else
                            {
                                return null;
                            }
                        }
                        // Walks backward from the last child: last()-1 over children b, a, b stops
                        // at the first b.
                        node = this.lastChild;
                        while (node != null)
                        {
                            if (node.Matches(step))
                            {
                                if (end == 0)
                                {
                                    break;
                                }
                                end--;
                            }
                            node = node.previousSibling;
                        }
                    }
                    else
                    {
                        // Any other predicate form makes the query fail.
                        return null;
                    }
                }
                else if (!self)
                {
                    // Without a predicate the first child that matches wins; an empty name or *
                    // takes the first child.
                    node = this.firstChild;
                    while (node != null)
                    {
                        if (node.Matches(step)) break;
                        node = node.nextSibling;
                    }
                }
            }
            // Self mode overrides whatever the branches above found, so the next step starts from
            // this node.
            if (self)
            {
                node = this;
            }
            // Remaining steps always run in child mode; a null node ends the query with null.
            if (query.HasMore() && node != null)
            {
                return node.Select(query, false);
            }
            else return node;
        }

        // determines if the tag represented by this node matches the given name
        public bool Matches(string name)
        {
            // Empty string and * act as wildcards; every other name is compared by the key.
            if (name.Length == 0 || name.Equals("*"))
            {
                return true;
            }
            else return this.key.Matches(name);
        }

        // determines if a string represents a valid number
        private static bool IsNumber(string value)
        {
            // An empty string passes this test, which is how a bare last()- gets an offset of
            // zero.
            for (int i = 0; i < value.Length; i++)
            {
                if (!char.IsDigit(value[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static int ParseNumber(string value)
        {
            int result = 0;
            for (int i = 0; i < value.Length; i++)
            {
                // Builds the value digit by digit, so "12" becomes 1*10+2.
                result = result * 10 + (value[i] - '0');
            }
            return result;
        }

        // helper method to search attributes for a match
        public bool HasNamespaceDecl(string name, string value)
        {
            // search for exact match of namespace and attribute
            string prefix = "";
            // A name like p:id is split so that only entries whose prefix text is p are
            // considered; with no prefix, an entry with any prefix can match.
            int index = (name).IndexOf(":", System.StringComparison.Ordinal);
            if (!(index < 0))
            {
                prefix = StringUtil.Slice(name, 0, index);
                name = StringUtil.TextFrom(name, index + 1);
            }
            int i = 0;
            while (i < this.Namespaces.Count)
            {
                AttributeEntry entry = (AttributeEntry)this.Namespaces[i];
                if (prefix.Length > 0 && !entry.PrefixText().Equals(prefix))
                {
                    i++;
                    continue;
                }
                // Name and raw value are compared with exact, case-sensitive string equality.
                if (entry.AttributeName().Equals(name) && entry.RawText().Equals(value))
                {
                    return true;
                }
                i++;
            }
            return false;
        }

        public void AppendChild(ElementNode child)
        {
            // Sets the parent before linking; the child is not taken out of any list it was
            // already in.
            child.parent = this;
            // add new child to end
            this.InsertAfter(this.lastChild, child);
        }

        private void InsertAfter(ElementNode after, ElementNode child)
        {
            // insert node into list of children
            this.childCount++;
            // An empty list, or no anchor node, makes the child the new first child.
            if (!(this.firstChild != null && this.lastChild != null) || after == null)
            {
                this.InsertFirst(child);
            }
            else
            {
                // Splices the child in after the anchor and moves lastChild only when the anchor
                // was the tail.
                ElementNode next = after.nextSibling;
                after.nextSibling = child;
                child.previousSibling = after;
                child.nextSibling = next;
                if (next == null)
                {
                    this.lastChild = child;
                }
                this.childCache = null;
            }
        }

        private void InsertFirst(ElementNode child)
        {
            // add node
            ElementNode first = this.firstChild;
            if (first == null)
            {
                // A lone child becomes both ends and loses any old sibling links.
                this.firstChild = this.lastChild = child;
                child.nextSibling = null;
                child.previousSibling = null;
            }
            else
            {
                child.nextSibling = this.firstChild;
                this.firstChild.previousSibling = child;
                this.firstChild = child;
            }
            this.childCache = null;
        }

        // helper to remove node from children list
        public void RemoveChild(ElementNode child)
        {
            // Children of other nodes are ignored, so the count is not touched for them.
            if (!(child.parent == this)) return;
            this.childCount--;
            ElementNode previous = child.previousSibling;
            ElementNode next = child.nextSibling;
            // Repairs the neighbours or the head and tail pointers; the removed child keeps its
            // own parent and sibling fields.
            if (previous == null)
            {
                this.firstChild = next;
            }
            else
            {
                previous.nextSibling = next;
            }
            if (next == null)
            {
                this.lastChild = previous;
            }
            else
            {
                next.previousSibling = previous;
            }
            this.childCache = null;
        }

        // returns the first child node with the given name
        public ElementNode FindChild(string name)
        {
            // Returns the first match in sibling order, or null.
            ElementNode child = this.firstChild;
            while (child != null)
            {
                if (child.Matches(name)) return child;
                child = child.nextSibling;
            }
            return null;
        }

        // gets the nth child node, where n > 0
        public ElementNode ChildAt(int index)
        {
            // Counting starts at zero: 0 gives the first child, 2 gives the third; a negative
            // index also gives the first child, and running past the end gives null.
            ElementNode child = this.firstChild;
            while (index-- > 0 && child != null)
            {
                child = child.nextSibling;
            }
            return child;
        }

        // helper to remove all nodes
        public void RemoveAll()
        {
            // Only the parent fields are cleared; the detached children still point at each other.
            ElementNode child = this.firstChild;
            while (child != null)
            {
                child.parent = null;
                child = child.nextSibling;
            }
            this.firstChild = null;
            this.lastChild = null;
            childCache = null;
            this.childCount = 0;
        }

        public string GetText()
        {
            return this.text == null ? "" : this.text.ToString();
        }

        public void SetText(string chunk)
        {
            // Null or empty text resets the node to having no text.
            if (chunk == null || chunk.Length == 0)
            {
                this.text = null;
            }
            else
            {
                if (this.text == null)
                {
                    this.text = new System.Text.StringBuilder();
                }
                else
                {
                    // Reuses the existing builder by truncating it instead of allocating a new
                    // one.
                    this.text.Length = 0;
                }
                this.text.Append(chunk);
            }
        }

        public void AppendText(string chunk)
        {
            // Creates the builder even when the chunk is null or empty, which still reads back as
            // an empty string.
            if (this.text == null)
            {
                this.text = new System.Text.StringBuilder();
            }
            this.text.Append(chunk);
        }

        // overide Clone to make a copy of node
        public override object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the parent, sibling and child links,
            // the lists and the text builder with the original.
            return this.MemberwiseClone();
        }
    }
}
