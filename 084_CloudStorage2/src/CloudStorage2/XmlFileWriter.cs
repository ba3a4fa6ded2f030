/*
 * Writes the root element tree held by an XmlPushParser to a file in a binary layout: a two-byte
 * header, then one depth-first record per element. Each record holds the local name, namespace URI
 * and text, then a count followed by that many namespace entries, then a child count followed by
 * each child's record. Strings are written as an integer prefix (the string's character count, or
 * 0) followed by UTF-8 bytes. Any failure while opening or writing surfaces as CodecException, and
 * the stream is closed afterwards in every case.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed class XmlFileWriter
    {
        public async Task SaveAsync(XmlPushParser document, string filePath)
        {
            // Declared outside the try blocks so the finally clause can still close it when a
            // later step throws.
            ContentStream stream = null;
            try
            {
                try
                {
                    // FileMode.Create truncates an existing file, and FileShare.Read lets other
                    // readers open it while it is being written.
                    stream = (ContentStream)LocalFileInfo.OpenStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                    await this.WriteHeaderAsync(stream);
                    ElementNode root = document.rootNode;
                    await this.WriteBodyAsync(stream, root);
                }
                catch (Exception ex)
                {
                    throw new CodecException(ex);
                }
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        // An IOException from closing is swallowed so it cannot replace a
                        // CodecException that is already propagating.
                        stream.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private async Task WriteHeaderAsync(ContentStream stream)
        {
            byte[] header = new byte[] { 7, 2 };
            await stream.WriteBytesAsync(header, 0, header.Length);
        }

        private async Task WriteBodyAsync(ContentStream stream, ElementNode body)
        {
            await this.WriteStringAsync(stream, body.LocalName());
            await this.WriteStringAsync(stream, body.NamespaceUri());
            await this.WriteStringAsync(stream, body.GetText());
            // Each count is written before its items so a reader knows how many entries or
            // children follow.
            await this.WriteIntAsync(stream, body.Namespaces.Count);
            for (int i = 0; i < body.Namespaces.Count; i++)
            {
                AttributeEntry entry = (AttributeEntry)body.Namespaces[i];
                await this.WriteEntryAsync(stream, entry);
            }
            await this.WriteIntAsync(stream, body.ChildCount());
            // Recurses once per child, so nesting depth matches the depth of the element tree.
            for (ElementNode child = body.FirstChild(); child != null; child = child.NextSibling())
            {
                await this.WriteBodyAsync(stream, child);
            }
        }

        private async Task WriteFooterAsync(ContentStream stream, Attribute footer)
        {
            // Writes the prefix, then the local name, as two length-prefixed strings.
            await this.WriteStringAsync(stream, footer.Prefix());
            await this.WriteStringAsync(stream, footer.LocalName());
        }

        private async Task WriteEntryAsync(ContentStream stream, AttributeEntry entry)
        {
            string prefix = entry.PrefixText();
            if (prefix != null && prefix.Length > 0)
            {
                // A prefix "xs" with name "type" is written as the single string "xs:type"; an
                // empty prefix writes the bare name.
                await this.WriteStringAsync(stream, prefix + ":" + entry.AttributeName());
            }
            else
            {
                await this.WriteStringAsync(stream, entry.AttributeName());
            }
            await this.WriteStringAsync(stream, entry.ValueText());
            await this.WriteStringAsync(stream, entry.RawText());
        }

        private async Task WriteStringAsync(ContentStream stream, string text)
        {
            // Null and "" both produce a lone zero prefix and no payload, so a reader cannot tell
            // them apart.
            if (text == null || text.Length == 0)
            {
                await this.WriteIntAsync(stream, 0);
                return;
            }
            await this.WriteIntAsync(stream, text.Length);
            byte[] bytes = StringUtil.EncodeUtf8(text);
            await stream.WriteBytesAsync(bytes, 0, bytes.Length);
        }

        private async Task WriteIntAsync(ContentStream stream, int value)
        {
            byte[] bytes = StringUtil.Int32ToBigEndian(value);
            await stream.WriteBytesAsync(bytes, 0, bytes.Length);
        }
    }
}
