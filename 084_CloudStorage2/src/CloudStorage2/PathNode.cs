/*
 * Represents one element in a tree of elements. Each node has a parent link, a doubly linked chain
 * of children reached through firstChild and lastChild, lists of attributes and namespace
 * declarations, and an optional text buffer. AppendChild keeps the sibling links and childCount up
 * to date and clears CachedChildren, so GetChildren rebuilds that list on its next call. Select
 * reads one path step per call from a StringTokenizer2. It resolves ".", "..", prefixed names
 * (looked up through LookupNamespace along the ancestors) and bracketed predicates, then calls
 * itself on the matched node for the remaining steps.
 */
namespace CloudStorage2;

using System;
using System.Text;

/// <summary>
/// This class wraps an element.
/// </summary>
internal sealed class PathNode : BaseCertificate
{

    /// <summary>
    /// Null only for a node with no parent; GetPath and LookupNamespace stop their upward recursion
    /// there.
    /// </summary>
    private PathNode parent;
    /// <summary>
    /// Together with next, this forms the parent's doubly linked child chain, which the last()
    /// predicate walks backwards.
    /// </summary>
    private PathNode previousSibling;
    private PathNode next;
    /// <summary>
    /// lastChild lets AppendChild add a node without walking the chain, and lets last() start from
    /// the end.
    /// </summary>
    private PathNode lastChild;
    private PathNode firstChild;


    /// <summary>The list of attributes for this element.</summary>
    internal ObjectList Attributes;

    /// <summary>The list of namespace declarations, defined in this element.</summary>
    internal ObjectList NamespaceDeclarations;

    /// <summary>The cached list of child elements.</summary>
    internal ObjectList CachedChildren;
    /// <summary>
    /// Stays null until text is set or appended, so a node without text costs no builder and
    /// GetText returns an empty string.
    /// </summary>
    private StringBuilder value;

    /// <summary>
    /// Set from pos1 in the internal constructor. The root constructor leaves it at zero.
    /// </summary>
    internal int Index;

    internal int Offset;

    internal int Level;

    internal int Extent;

    /// <summary>
    /// Counts nodes inserted through InsertAfter. The numeric predicate uses it for its range check
    /// and GetChildren uses it to size the cached list.
    /// </summary>
    private int childCount = 0;

    private bool isRoot;


    /// <summary>Namespace and name.</summary>
    private RouteEntry tag;

    /// <summary>
    /// Creates a new intance.
    /// </summary>

    public PathNode()
    {
        // Only the root constructor creates its own empty lists and tag. The internal constructor
        // takes the caller's lists by reference.
        this.Attributes = new ObjectList();
        this.NamespaceDeclarations = new ObjectList();
        this.tag = new RouteEntry();
        this.isRoot = true;
    }

    /// <summary>
    /// Just for friends ...
    /// </summary>
    internal PathNode(PathNode parent, RouteEntry tag, ObjectList attributes, ObjectList namespaces, int pos1, int pos2)
    {
        this.parent = parent;
        this.tag = tag;
        this.isRoot = false;
        this.Attributes = attributes;
        this.NamespaceDeclarations = namespaces;
        this.Index = pos1;
        this.Level = pos2;
    }


    /// <summary>
    /// Returns the name of this node.
    /// </summary>
    public string GetName()
    {
        // The name is the tag's Key. Its format comes from RouteEntry, which is not part of this
        // class.
        return this.tag.Key;
    }

    /// <summary>
    /// Returns the path of this node.
    /// </summary>
    public string GetPath()
    {
        // Builds the path by recursing to the top ancestor first. For example, a node named b
        // whose parent is named a, which has no parent, yields "/a/b".
        string str = "";
        if (this.parent != null)
        {
            str = this.parent.GetPath();
        }
        return str + "/" + this.GetName();
    }

    /// <summary>Returns the parent node.</summary>

    public PathNode GetParent()
    {
        return this.parent;
    }

    /// <summary>Number of child elements.</summary>

    public int GetChildCount()
    {
        return this.childCount;
    }

    /// <summary>Returns the child nodes.</summary>

    public ObjectList GetChildren()
    {
        // The list is built lazily from the sibling chain and reused until an insertion sets
        // CachedChildren back to null.
        if (this.CachedChildren == null)
        {
            this.CachedChildren = new ObjectList(this.childCount);
            for (PathNode child = this.firstChild; child != null; child = child.next)
            {
                this.CachedChildren.Add(child);
            }
        }
        return this.CachedChildren;
    }

    /// <summary>Find the namespace URI for a specified namespace prefix.</summary>

    public string LookupNamespace(string prefix)
    {
        for (int i0 = 0; i0 < this.NamespaceDeclarations.Count; i0++)
        {
            NamespaceDeclaration declaration = (NamespaceDeclaration)(this.NamespaceDeclarations[i0]);
            // A declaration matches when the argument equals either its prefix or its URI, so
            // passing a URI that is already declared returns that same URI.
            if (declaration.GetPrefix().Equals(prefix) || declaration.GetUri().Equals(prefix))
            {
                return declaration.GetUri();
            }
        }
        // When this element declares no match, the search moves to the parent, so the nearest
        // enclosing declaration wins. An empty string means the prefix is not declared anywhere up
        // to the root.
        if (this.parent != null)
        {
            return this.parent.LookupNamespace(prefix);
        }
        return "";
    }

    /// <summary>Find nodes by path relative from this node.</summary>

    public PathNode Select(StringTokenizer2 tokenizer, bool matchSelf)
    {
        PathNode result = null;
        // Each call consumes exactly one step. The recursive call at the end handles the rest of
        // the path.
        string step = tokenizer.ReadToken();

        if (step.Equals("."))
        {
            result = this;
        }
        else if (step.Equals(".."))
        {
            result = this.parent;
        }
        else
        {
            int start = 0;
            int end = 0;
            string predicate = "";

            // check path for trailing predicate, for example: elem[2]
            if ((start = step.IndexOf("[", StringComparison.Ordinal)) > -1)
            {
                end = step.IndexOf("]", start, StringComparison.Ordinal);
                // Only the first bracket pair is used. For "item[2]", predicate becomes "2" and
                // step becomes "item".
                predicate = ByteArrayHelper.SubstringBetween(step, start + 1, end).Trim();

                step = ByteArrayHelper.SubstringBetween(step, 0, start).Trim();
            }
            if ((start = step.IndexOf(":", StringComparison.Ordinal)) > -1)
            {
                // The prefix is replaced by its URI plus a slash. For example, "x:item" with x
                // declared as "urn:a" becomes "urn:a/item", and this is then matched against child
                // tags. An undeclared prefix stops the whole selection with null.
                string namespaceUri = this.LookupNamespace(ByteArrayHelper.SubstringBetween(step, 0, start).Trim());
                if (namespaceUri.Length == 0)
                {
                    return null;
                }
                if (!namespaceUri.EndsWith("/", StringComparison.Ordinal))
                {
                    namespaceUri = namespaceUri + "/";
                }
                step = namespaceUri + ByteArrayHelper.SubstringStartingAt(step, start + 1).Trim();
            }

            // With matchSelf set, the step names this node itself rather than a child, so a name
            // mismatch fails at once.
            if (matchSelf && step.Length > 0)
            {
                if (!this.MatchesName(step))
                {
                    return null;
                }
            }

            // Because | binds tighter than &&, predicates are evaluated when a predicate exists
            // and either there are children or this node is matching itself. A predicate on a node
            // without children and without matchSelf falls to the plain child search below.
            if (predicate.Length > 0 && this.firstChild != null | matchSelf)
            {
                // check predicate
                if (IsNumber(predicate)) // numeric predicate
                {
                    start = ToNumber(predicate);

                    if (this.firstChild == null && matchSelf)
                    {
                        // A node with no children that matches itself is treated as a single item,
                        // so only [1] succeeds.
                        if (start != 1) return null;
                    }
                    else
                    {
                        // The range check uses the count of all children, not only those named by
                        // step. A position inside that count can therefore still find no matching
                        // child and leave result null.
                        if (start < 1 || start > this.childCount)
                        {
                            return null;
                        }

                        if (!matchSelf)
                        {
                            if (step.Length == 0)
                            {
                                result = (PathNode)this.GetChildren()[start - 1];
                            }
                            else
                            {
                                // Counts down over children whose names match. For "item[2]",
                                // start goes from 2 to 1 at the first item and to 0 at the second,
                                // and the loop breaks there. If fewer children match, the loop
                                // ends with result null.
                                for (result = this.firstChild; result != null; result = result.next)
                                {
                                    if (result.MatchesName(step))
                                    {
                                        start--;
                                    }
                                    if (start == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (start != 1)
                            {
                                return null;
                            }
                        }
                    }
                }
                else if (predicate.StartsWith("@", StringComparison.Ordinal))
                {
                    string name = "";
                    string value = "";
                    // Requiring the '=' index to be above 1 guarantees a non-empty attribute name
                    // after the '@'. Without '=', value stays empty, so HasAttribute then needs an
                    // attribute whose value is empty.
                    if ((start = predicate.IndexOf("=", 1, StringComparison.Ordinal)) > 1)
                    {
                        name = ByteArrayHelper.SubstringBetween(predicate, 1, start).Trim();
                        start++;
                        end = predicate.Length - 1;
                        // Quote characters equal to the last character are stripped from both
                        // ends. For example, @id='7' gives name "id" and value "7". Unquoted
                        // values are kept as written.
                        char quote = predicate[end];
                        if (quote == '"' || quote == '\'')
                        {
                            while (predicate[start] == quote)
                            {
                                start++;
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
                        value = ByteArrayHelper.SubstringBetween(predicate, start, end + 1).Trim();
                    }
                    else
                    {
                        name = ByteArrayHelper.SubstringStartingAt(predicate, 1).Trim();
                    }

                    if (!matchSelf)
                    {
                        for (result = this.firstChild; result != null; result = result.next)
                        {
                            if (result.MatchesName(step) && result.HasAttribute(name, value))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!this.HasAttribute(name, value))
                        {
                            return null;
                        }
                    }
                }
                else if (predicate.StartsWith("last()", StringComparison.Ordinal))
                {
                    end = 0;
                    // An optional "-n" counts back from the last matching child. For example,
                    // last()-1 skips one matching child walking backwards and returns the
                    // second-to-last match. A non-numeric offset fails the selection.
                    if ((start = predicate.IndexOf("-", StringComparison.Ordinal)) > -1)
                    {
                        string value = ByteArrayHelper.SubstringStartingAt(predicate, start + 1).Trim();
                        if (IsNumber(value))
                        {
                            end = ToNumber(value);
                        }
                        else
                        {
                            return null;
                        }
                    }

                    for (result = this.lastChild; result != null; result = result.previousSibling)
                    {
                        if (result.MatchesName(step))
                        {
                            if (end == 0)
                            {
                                break;
                            }
                            else
                            {
                                end--;
                            }
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                if (!matchSelf)
                {
                    // A step without a predicate selects the first child whose name matches. An
                    // empty step or "*" matches the first child of any name.
                    for (result = this.firstChild; result != null; result = result.next)
                    {
                        if (result.MatchesName(step))
                        {
                            break;
                        }
                    }
                }
            }
        }

        // When matching self, the result is this node no matter which branch ran above. The
        // predicate branches only served to reject it by returning null.
        if (matchSelf)
        {
            result = this;
        }

        // Any remaining steps are resolved from the matched node with matchSelf off, so they
        // always search among children.
        if (tokenizer.HasMoreTokens() && result != null)
        {
            return result.Select(tokenizer, false);
        }

        return result;
    }

    /// <summary>Compare this element with name.</summary>

    public bool MatchesName(string name)
    {
        // An empty name or "*" acts as a wildcard. Any other name is compared by the tag.
        if (name.Length == 0 || name.Equals("*"))
        {
            return true;
        }
        return this.tag.Matches(name);
    }

    /// <summary>Indicates if string is a number.</summary>

    private static bool IsNumber(string value)
    {
        // Accepts any character Char.IsDigit reports as a digit. An empty string counts as a
        // number.
        for (int i0 = 0; i0 < value.Length; i0++)
        {
            if (!Char.IsDigit(value[i0]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>Convert string to number.</summary>

    private static int ToNumber(string value)
    {
        int i0 = 0;
        for (int i1 = 0; i1 < value.Length; i1++)
        {
            // Builds the value one decimal digit at a time. For example, "12" gives 0*10+1 = 1 and
            // then 1*10+2 = 12.
            i0 = i0 * 10 + (value[i1] - '0');
        }
        return i0;
    }

    /// <summary>Check attribute name and value.</summary>

    public bool HasAttribute(string name, string attributeValue)
    {
        string str = "";
        // A "p:name" argument is split so that only attributes with prefix p are checked. Without
        // a colon, attributes with any prefix match on the local name.
        int i0 = name.IndexOf(":", StringComparison.Ordinal);
        if (i0 >= 0)
        {
            str = ByteArrayHelper.SubstringBetween(name, 0, i0);
            name = ByteArrayHelper.SubstringStartingAt(name, i0 + 1);
        }

        for (int i1 = 0; i1 < this.Attributes.Count; i1++)
        {
            NodeAttribute attribute = (NodeAttribute)(this.Attributes[i1]);
            if (str.Length > 0 && !attribute.GetPrefix().Equals(str))
            {
                continue;
            }
            if (attribute.GetLocalName().Equals(name) && attribute.GetValue().Equals(attributeValue))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Adds node as last child.</summary>

    public void AppendChild(PathNode child)
    {
        child.parent = this;
        // Passing lastChild appends at the end. When the node has no children yet, lastChild is
        // null, so InsertAfter falls back to InsertFirst.
        this.InsertAfter(this.lastChild, child);
    }

    /// <summary>Adds node as sibling.</summary>

    private void InsertAfter(PathNode previous, PathNode node)
    {
        // The count is raised on both paths, including the InsertFirst fallback.
        childCount++;
        if (this.firstChild != null && this.lastChild != null && previous != null)
        {
            PathNode following = previous.next;
            previous.next = node;
            node.previousSibling = previous;
            node.next = following;
            // The new node becomes lastChild only when it was inserted after the current tail.
            if (following == null)
            {
                this.lastChild = node;
            }
            this.CachedChildren = null;
        }
        else
        {
            this.InsertFirst(node);
        }
    }

    /// <summary>Adds node as first child.</summary>

    private void InsertFirst(PathNode node)
    {
        PathNode first = this.firstChild;
        if (first == null)
        {
            // The first child of an empty node is both head and tail of the chain.
            this.firstChild = (this.lastChild = node);
            node.next = (node.previousSibling = null);
        }
        else
        {
            node.next = this.firstChild;
            this.firstChild.previousSibling = node;
            this.firstChild = node;
        }
        this.CachedChildren = null;
    }

    /// <summary>Returns first node by path.</summary>

    public PathNode FindChild(string name)
    {
        for (PathNode child = this.firstChild; child != null; child = child.next)
        {
            if (child.MatchesName(name))
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>Returns node by position.</summary>

    public PathNode GetChildAt(int position)
    {
        PathNode child = this.firstChild;
        // Walks position steps along the chain. A position at or beyond the child count returns
        // null, and zero or a negative position returns the first child.
        while (position-- > 0 && child != null)
        {
            child = child.next;
        }
        return child;
    }



    /// <summary>Returns string values.</summary>

    public string GetText()
    {
        if (this.value == null)
        {
            return "";
        }
        return this.value.ToString();
    }

    /// <summary>Sets string values.</summary>

    public void SetText(string value)
    {
        // Null or empty text discards the buffer, so GetText returns "" afterwards. Otherwise the
        // existing builder is cleared and reused.
        if (value == null || value.Length == 0)
        {
            this.value = null;
        }
        else
        {
            if (this.value == null)
            {
                this.value = new StringBuilder();
            }
            else
            {
                this.value.Length = 0;
            }
            this.value.Append(value);
        }
    }

    /// <summary>Appends string values.</summary>

    public void AppendText(string value)
    {
        if (this.value == null)
        {
            this.value = new StringBuilder();
        }
        this.value.Append(value);
    }

    /// <summary>See {@link Object#clone()}.</summary>

    public override object Clone()
    {
        // MemberwiseClone copies fields shallowly. The clone shares its parent, sibling and child
        // links, attribute and namespace lists, and text builder with the original.
        return this.MemberwiseClone();
    }
}
