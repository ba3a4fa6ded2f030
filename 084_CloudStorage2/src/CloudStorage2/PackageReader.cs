/*
 * Decodes a binary package into an element tree and hands it to an XmlPushParser. OpenPackageAsync
 * opens a file and passes it to ProcessStreamAsync, which checks a two-byte signature, resets the
 * parser, reads the root element and its descendants, and installs the root. Integers take four
 * bytes and strings are length-prefixed UTF-8. Each element is stored as its name, namespace, text
 * and attributes, followed by its child count. Namespace pairs found while reading collect in one
 * list that every node built by the instance shares.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed class PackageReader
    {
       
        /// <summary>
        /// Scratch buffer reused by every ReadIntAsync call on this instance.
        /// </summary>
        private byte[] intBuffer = new byte[4];
        /// <summary>
        /// Distinct prefix/URI pairs added by RegisterNamespace; this same list object is given to
        /// every ElementNode.
        /// </summary>
        private ObjectList2 namespaces = new ObjectList2();
        public async Task OpenPackageAsync(XmlPushParser parser, string path)
        {
            ContentStream stream = null;
            try
            {
                // Any failure to open is wrapped in CodecException. Passing true below makes
                // ProcessStreamAsync close the stream.
                stream = (ContentStream)LocalFileInfo.OpenStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception exception)
            {
                Exception e = exception;
                throw new CodecException(e);
            }
            await ProcessStreamAsync(parser, stream, true);
        }

        /// <summary>
        /// When closeStream is true the stream is closed in finally, even on failure. An
        /// IOException from closing is swallowed, so the exception already thrown is the one that
        /// escapes.
        /// </summary>
        public async Task ProcessStreamAsync(XmlPushParser parser, ContentStream stream, bool closeStream)
        {
            try
            {
                await VerifySignatureAsync(stream);
                // The parser is reset only after the signature passes. A failed signature check is
                // still rewrapped in a further CodecException by the catch below.
                parser.ResetParser();
                parser.SetBuildDom(true);
                XmlPushParser target = parser;
                ElementNode root = await ReadElementAsync(stream, parser, null);
                target.UseRootNode(root);
            }
            catch (Exception exception)
            {
                Exception e = exception;
                throw new CodecException(e);
            }
            finally
            {
                if (closeStream && stream != null)
                {
                    try
                    {
                        stream.CloseContent();
                    }
                    catch (IOException)
                    {

                    }
                }
            }
        }

        private async Task VerifySignatureAsync(ContentStream stream)
        {
            // The file must start with byte 7 then byte 2. A read returning fewer than two bytes
            // counts as invalid.
            byte[] signature = new byte[2];
            int read = await stream.ReadIntoAsync(signature, 0, signature.Length);
            bool valid;
            if (read == signature.Length)
                valid = signature[0] == 7 && signature[1] == 2;
            else
                valid = false;
            if (!valid)
                throw new CodecException(204, "Invalid signature found in file");
        }

        /// <summary>
        /// Reads the tree depth-first without recursion, using two parallel stacks: nodes holds
        /// open elements and remaining holds how many children each still needs. Example: a root
        /// with count 1 and a child with count 0. The root's 1 becomes 0 and the child is read with
        /// count 0. The child then pops and is appended to the root, and the root pops last with
        /// nothing left to attach to.
        /// </summary>
        private async Task<ElementNode> ReadElementAsync(ContentStream stream, XmlPushParser parser, ElementNode parent)
        { 
            ElementNode root = await ReadNodeAsync(stream, parser, parent);
            System.Collections.Generic.Stack<ElementNode> nodes = new System.Collections.Generic.Stack<ElementNode>();
            System.Collections.Generic.Stack<int> remaining = new System.Collections.Generic.Stack<int>();
            nodes.Push(root);
            remaining.Push(await ReadIntAsync(stream));
            while (nodes.Count > 0)
            {
                int left = remaining.Pop();
                // A zero or negative child count closes the element. Children are appended as they
                // finish, which is the order they were read.
                if (left <= 0)
                {
                    ElementNode done = nodes.Pop();
                    if (nodes.Count > 0)
                        nodes.Peek().AppendChild(done);
                    continue;
                }
                remaining.Push(left - 1);
                ElementNode child = await ReadNodeAsync(stream, parser, nodes.Peek());
                nodes.Push(child);
                remaining.Push(await ReadIntAsync(stream));
            }
            return root;
        }

        private async Task<ElementNode> ReadNodeAsync(ContentStream stream, XmlPushParser parser, ElementNode parent)
        {
            // The field order here must match the file layout: name, namespace URI, text, then
            // attributes.
            string qualifiedName = await ReadStringAsync(stream);
            string namespaceUri = await ReadStringAsync(stream);
            RouteKey key = CreateRouteKey(parser, qualifiedName, namespaceUri);
            string textValue = await ReadStringAsync(stream);
            string text = textValue;
            ObjectList2 attributes = await ReadAttributesAsync(stream, parser);
            ElementNode node = new ElementNode(parent, key, attributes, namespaces, 0, 0);
            node.AppendText(text);
            return node;
        }

        private async Task<ObjectList2> ReadAttributesAsync(ContentStream stream, XmlPushParser parser)
        {
            // A zero or negative count yields an empty list.
            int count = await ReadIntAsync(stream);
            ObjectList2 attributes = new ObjectList2();
            for (int index = 0; index < count; index++)
            {
                AttributeEntry entry = await ReadAttributeAsync(stream, parser);
                attributes.Add(entry);
            }
            return attributes;
        }

        private async Task<AttributeEntry> ReadAttributeAsync(ContentStream stream, XmlPushParser parser)
        {
            string qualifiedName = await ReadStringAsync(stream);
            string namespaceUri = await ReadStringAsync(stream);
            RouteKey key = CreateRouteKey(parser, qualifiedName, namespaceUri);
            string rawValue = await ReadStringAsync(stream);
            string value = rawValue;
            return new AttributeEntry(key.Key, key.BasePath, key.Group, value);
        }

        private async Task<string> ReadStringAsync(ContentStream stream)
        {
            int length = await ReadIntAsync(stream);
            // A zero length returns at once without reading. A negative length is rejected.
            if (length == 0)
                return "";
            if (length < 0)
                throw new CodecException(204, "Invalid string length found in file");
            // The chunk is capped at 4096 bytes, so a large declared length grows memory only as
            // bytes arrive. For example, 10000 bytes are read as 4096, 4096 and 1808.
            byte[] chunk = new byte[Math.Min(length, 4096)];
            using (MemoryStream data = new MemoryStream())
            {
                while (data.Length < length)
                {
                    int read = await stream.ReadIntoAsync(chunk, 0, (int)Math.Min(chunk.Length, length - data.Length));
                    // If the stream ends early, the bytes read so far are decoded and returned
                    // without error, unlike ReadIntAsync.
                    if (read <= 0)
                        break;
                    data.Write(chunk, 0, read);
                }
                byte[] bytes = data.ToArray();
                return StringUtil.Utf8Decode(bytes, 0, bytes.Length);
            }
        }

        private RouteKey CreateRouteKey(XmlPushParser parser, string qualifiedName, string namespaceUri)
        {
            string localName = qualifiedName;
            int colon = qualifiedName.IndexOf(':');
            string prefix = "";
            // The name is split only when the colon is past position 0. A leading colon leaves the
            // whole name as the local name with an empty prefix.
            if (colon > 0)
            {
                prefix = StringUtil.Slice(qualifiedName, 0, colon);
                localName = StringUtil.TextFrom(qualifiedName, colon + 1);
            }
            // Registered for every element and attribute name, including those with an empty
            // prefix.
            RegisterNamespace(prefix, namespaceUri);
            return new RouteKey(prefix, localName, namespaceUri, qualifiedName);
        }

        private void RegisterNamespace(string prefix, string namespaceUri)
        {
            for (int index = 0; index < namespaces.Count; index++)
            {
                Attribute entry = (Attribute)namespaces[index];
                // A pair is skipped when an existing entry matches both the prefix and the URI.
                if (prefix.Equals(entry.Prefix()) && namespaceUri.Equals(entry.LocalName()))
                    return;
            }
            namespaces.Add(new Attribute(namespaceUri, prefix));
        }

        private async Task<int> ReadIntAsync(ContentStream stream)
        {
            // Reads until all four bytes arrive; a stream that ends earlier is rejected as a
            // corrupt file.
            int total = 0;
            // A single read may return fewer bytes, so the offset advances until all four are
            // filled.
            while (total < 4)
            {
                int read = await stream.ReadIntoAsync(intBuffer, total, 4 - total);
                if (read <= 0)
                    throw new CodecException(204, "Unexpected end of file");
                total += read;
            }
            return StringUtil.ReadBigEndianInt(intBuffer, 0, 4);
        }
    }
}
