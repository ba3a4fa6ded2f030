/*
 * Builds the canonical strings signed by the Shared Key and shared access signature schemes, and
 * signs them with HMAC-SHA256 under the account key. SetCredentials stores the account and key,
 * and SetContentLength optionally supplies a body length for the next Sign call. Sign or
 * SignSasQuery then assembles stringToSign from fixed fields and from headers and query entries,
 * which are held as CompareKey items in ObjectList collections. stringToSign and workBuffer are
 * reused instance state, so the last built string stays readable through GetStringToSign and calls
 * on one instance should not overlap.
 */
using System;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class SharedKeyAuthorizer : CryptoBase
    {
        /// <summary>
        /// -1 means no length was supplied. Sign reads the value once and sets it back to -1, so a
        /// length set with SetContentLength covers only the next signing.
        /// </summary>
        private long contentLength;
        private TextBuffer accessKey = new TextBuffer();
        private TextBuffer account = new TextBuffer();
        private TextBuffer stringToSign = new TextBuffer();
        private TextBuffer workBuffer = new TextBuffer();



        public SharedKeyAuthorizer(object owner) : base(owner)
        {
            Reset();
        }
        /// <summary>
        /// Clears the credentials along with the built string, so SetCredentials must be called
        /// again before signing. Sign throws CryptoException 603 when the account is missing, and
        /// SignSasQuery also throws it when the key is missing.
        /// </summary>
        public void Reset()
        {
            contentLength = -1;
            this.accessKey.Reset();
            this.account.Reset();
            this.stringToSign.Reset();
            this.workBuffer.Reset();
        }
        public void SetCredentials(String accountName, String key)
        {
            this.account.SetTo(accountName);
            // Both values pass through TrimWhiteSpace before being stored, so whitespace around
            // pasted credentials is removed before the key is decoded or the account enters the
            // string to sign.
            this.account.TrimWhiteSpace();
            this.accessKey.SetTo(key);
            this.accessKey.TrimWhiteSpace();
        }

        public String GetStringToSign()
        {
            return this.stringToSign.AsString();
        }
        public void SetContentLength(long length)
        {
            this.contentLength = length;
        }


        /// <summary>
        /// Builds the Shared Key string to sign and, when an access key is set, writes the
        /// Authorization value into authorization. This changes the caller's lists: an x-ms-date
        /// entry is appended, and both headers and queryParams are sorted in place, so reusing one
        /// headers list for a second call leaves two date entries. With no access key,
        /// authorization is left untouched but the string is still built.
        /// </summary>
        public void Sign(String verb, String url, ObjectList queryParams, ObjectList headers, TextBuffer authorization)
        {
            // The length is taken and cleared before the account check, so even a call that throws
            // consumes it.
            long length = contentLength;
            this.contentLength = -1;
            if (this.account.CharCount() == 0) throw new CryptoException(603, "Account must be specified.");

            TextBuffer resourcePath = new TextBuffer();
            GetResourcePath(url, resourcePath);

            SetCurrentDate(workBuffer);
            AddEntry(headers, "x-ms-date", workBuffer.AsString());

            // Sorting first lets the standard-header lookups below move forward through the list,
            // each one starting where the previous match ended.
            SortEntries(headers, true);
            SortEntries(queryParams, false);

            this.stringToSign.Reset();

            this.stringToSign.SetTo(verb);
            this.stringToSign.AppendCharacter('\n');
            // start only moves forward. If Content-Type is found at index 3, the If-Modified-Since
            // search begins at 4, so the standard headers must appear in this order in the sorted
            // list. A header that is not found leaves start where it was.
            int start = 0;
            int found;
            if ((found = FindEntry(headers, "Content-Encoding", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "Content-Language", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            // Only a positive length is written; both 0 and the unset -1 leave this field empty.
            if (length > 0)
            {
                this.stringToSign.AppendLongValue(length);
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "Content-MD5", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "Content-Type", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');
    

            // This field gets a newline and no value on every call.
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "If-Modified-Since", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "If-Match", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "If-None-Match", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "If-Unmodified-Since", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            if ((found = FindEntry(headers, "Range", start)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.AppendCharacter('\n');

            // Headers from start onward are written as name:value lines; entries before start are
            // not revisited.
            this.AppendCanonicalHeaders(headers, start);

            // The canonical resource is /account followed by the resource path; for example,
            // account myacct and path /c/b give /myacct/c/b.
            this.stringToSign.AppendCharacter('/');
            this.stringToSign.AppendText(this.account.AsString());
            this.stringToSign.AppendText(resourcePath.AsString());

            this.AppendCanonicalQuery(queryParams);

            if (this.accessKey.CharCount() > 0)
            {
                TextBuffer key = new TextBuffer();
                TextBuffer signature = new TextBuffer();
                try
                {
                    // Any failure while decoding the key is rethrown as CryptoException 202 with
                    // the underlying message appended.
                    key.SetToBytes(ByteArrayHelper.DecodeAccountKey(this.accessKey.AsString()));
                }
                catch (Exception ex)
                {
                    throw new CryptoException(202, "Invalid AccessKey: " + ex.Message);
                }
                ComputeSignature(key, this.stringToSign.AsString(), signature);

                // The final value is SharedKey, a space, the account, a colon and the base64 of
                // the signature, replacing whatever authorization held before.
                authorization.SetTo("SharedKey ");
                authorization.AppendText(this.account.AsString());
                authorization.AppendCharacter(':');
                authorization.AppendBase64(signature.AsString(), signature.CharCount());
            }
        }



        /// <summary>
        /// Builds a shared access signature string and writes only the base64 signature into
        /// result, which is reset first. Every lookup starts at index 0, so the order of
        /// queryParams does not matter, and the list is neither sorted nor changed. A missing
        /// parameter gives an empty line.
        /// </summary>
        public void SignSasQuery(String service, String resource, ObjectList queryParams, TextBuffer result)
        {
            if (this.account.CharCount() == 0) throw new CryptoException(603, "Account must be specified.");
            if (this.accessKey.CharCount() == 0) throw new CryptoException(603, "AccessKey must be specified.");

            this.stringToSign.Reset();

            int index;

            if ((index = FindEntry(queryParams, "sp", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "st", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "se", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            // The canonical resource is /service/account/resource; for example, blob, myacct and
            // c/b give /blob/myacct/c/b.
            this.stringToSign.AppendCharacter('/');
            this.stringToSign.AppendText(service);
            this.stringToSign.AppendCharacter('/');
            this.stringToSign.AppendText(this.account.AsString());
            this.stringToSign.AppendCharacter('/');
            this.stringToSign.AppendText(resource);
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "si", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "sip", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "spr", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "sv", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            // The sr, snapshot and ses lines appear only when service equals blob under
            // CompareOrdinal, so any other service yields a string three lines shorter.
            if (this.CompareOrdinal("blob", service) == 0)
            {
                if ((index = FindEntry(queryParams, "sr", 0)) > -1)
                {
                    this.stringToSign.AppendText(GetValueAt(queryParams, index));
                }
                this.stringToSign.AppendCharacter('\n');

                if ((index = FindEntry(queryParams, "snapshot", 0)) > -1)
                {
                    this.stringToSign.AppendText(GetValueAt(queryParams, index));
                }
                this.stringToSign.AppendCharacter('\n');

                if ((index = FindEntry(queryParams, "ses", 0)) > -1)
                {
                    this.stringToSign.AppendText(GetValueAt(queryParams, index));
                }
                this.stringToSign.AppendCharacter('\n');
            }

            if ((index = FindEntry(queryParams, "rscc", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "rscd", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "rsce", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            if ((index = FindEntry(queryParams, "rscl", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }
            this.stringToSign.AppendCharacter('\n');

            // rsct is the last field and gets no trailing newline, unlike every field before it.
            if ((index = FindEntry(queryParams, "rsct", 0)) > -1)
            {
                this.stringToSign.AppendText(GetValueAt(queryParams, index));
            }

            TextBuffer key = new TextBuffer();
            TextBuffer signature = new TextBuffer();

            key.SetTo(this.accessKey.AsString());
            // Unlike Sign, which decodes through ByteArrayHelper.DecodeAccountKey inside a
            // try/catch, this path decodes the base64 key in place with no try/catch of its own.
            key.DecodeBase64InPlace();
            ComputeSignature(key, this.stringToSign.AsString(), signature);

            result.Reset();
            result.AppendBase64(signature.AsString(), signature.CharCount());
        }

        /// <summary>
        /// Appends each entry from start to the end of the list as its space-trimmed name, a colon,
        /// the untrimmed value and a newline. Entries whose trimmed name fails the
        /// StartsWithIgnoreCase test are left out, and workBuffer is overwritten for each entry.
        /// </summary>
        private void AppendCanonicalHeaders(ObjectList headers, int start)
        {
            CompareKey entry = null;
            for (int i = start; i < headers.Count; i++)
            {
                entry = (CompareKey)headers[i];
                this.workBuffer.SetTo(entry.GetPrimary());
                this.workBuffer.TrimSpaces();
                if (this.workBuffer.StartsWithIgnoreCase(""))
                {
                    this.stringToSign.AppendText(this.workBuffer.AsString());
                    this.stringToSign.AppendCharacter(':');
                    this.stringToSign.AppendText(entry.GetSecondary());
                    this.stringToSign.AppendCharacter('\n');
                }
            }
        }
        /// <summary>
        /// Writes each query entry as a newline followed by trimmed name:value. The first entry
        /// therefore begins on a new line after the resource, no newline trails the last one, and
        /// an empty list adds nothing.
        /// </summary>
        private void AppendCanonicalQuery(ObjectList queryParams)
        {
            CompareKey entry = null;
            for (int i = 0; i < queryParams.Count; i++)
            {
                entry = (CompareKey)queryParams[i];
                this.stringToSign.AppendCharacter('\n');
                this.workBuffer.SetTo(entry.GetPrimary());
                this.workBuffer.TrimSpaces();
                this.stringToSign.AppendText(this.workBuffer.AsString());
                this.stringToSign.AppendCharacter(':');
                this.stringToSign.AppendText(entry.GetSecondary());
            }
        }
        private void SetCurrentDate(TextBuffer target)
        {
            // The R format gives an RFC 1123 date string taken from the current UTC time.
            target.SetTo(System.DateTime.UtcNow.ToString("R"));
        }

        private String GetValueAt(ObjectList list, int index)
        {
            return ((CompareKey)list[index]).GetSecondary();
        }

        private void GetResourcePath(string url, TextBuffer path)
        {
            path.SetTo(url);

            //optionally trim of query params
            int index = path.IndexOfChar('?');
            if (index >= 0)
            {
                path.KeepRange(0, index);
            }

            //get past http[s]://fileNNN.dfs.core.windows.net/ to the path
            string scheme = "://";
            index = path.IndexOfText(scheme);
            if (index >= 0)
            {
                path.DropStart(index + scheme.Length);
            }
            // Drops everything before the first remaining slash, so host/c/b becomes /c/b with the
            // slash kept.
            path.DropStart(path.IndexOfChar('/'));
        }
        /// <summary>
        /// Returns the index of the first entry at or after start whose primary text matches name
        /// under CompareIgnoreCase, or -1 if none does. A negative start is treated as 0. A start
        /// past the last index returns -1 without scanning, which also covers an empty list.
        /// </summary>
        private int FindEntry(ObjectList list, String name, int start)
        {
            if (start < 0) start = 0;
            if (start > list.Count - 1) return -1;

            CompareKey entry = null;
            for (int i = start; i < list.Count; i++)
            {
                entry = (CompareKey)list[i];
                if (this.CompareIgnoreCase(name, entry.GetPrimary()) == 0) return i;
            }
            return -1;
        }
        protected internal static void EncodeUnreserved(string text, TextBuffer result)
        {
            result.Q(text, UnreservedCharTable, "");
        }



        /// <summary>
        /// Always appends a new entry and never replaces an existing entry of the same name, so
        /// both stay in the list.
        /// </summary>
        private static void AddEntry(ObjectList list, string name, string value)
        {
            CompareKey entry = new CompareKey();
            entry.SetPrimary(name);
            entry.SetSecondary(value);
            list.Add(entry);
        }
        /// <summary>
        /// Computes HMAC-SHA256 over the UTF-8 bytes of data, using the bytes of key as the secret.
        /// The digest is turned into text with Latin1Text and stored in result, which the callers
        /// then base64-encode using CharCount as the length. Any exception in this step, including
        /// the conversions, becomes CryptoException 508.
        /// </summary>
        private static void ComputeSignature(TextBuffer key, string data, TextBuffer result)
        {
            TextBuffer dataBuffer = new TextBuffer();
            dataBuffer.SetTo(data);
            TextBuffer encoded = new TextBuffer();
            try
            {
                encoded.SetTo(ByteArrayHelper.Latin1Text(CryptoUtilities.ComputeHmac("HMACSHA256", key.ToByteArray(), ByteArrayHelper.ToUtf8Bytes(data))));
            }
            catch (Exception)
            {
                throw new CryptoException(508, "Cryptographic packages not available, unable to compute HMAC");
            }
            result.SetToStart(encoded.AsString(), encoded.CharCount());
        }

        /// <summary>
        /// Bubble sort in place: each inner pass runs from the end toward p and moves an entry up
        /// by RemoveAt and InsertAt only when Compare returns above 0, so equal entries keep their
        /// order. A pass with no move ends the sort early, and lists of 0 or 1 entries return at
        /// once. If Compare orders names alphabetically, [C, A, B] becomes [A, C, B] after pass 0
        /// and [A, B, C] after pass 1.
        /// </summary>
        private static void SortEntries(ObjectList list, bool isHeaders)
        {
            int count = list.Count;
            if (count <= 1) return;

            bool swapped = false;
            for (int p = 0; p < count - 1; p++)
            {
                swapped = false;
                for (int q = count - 1; q > p; q--)
                {
                    if (((CompareKey)list[q - 1]).Compare((CompareKey)list[q], isHeaders) > 0)
                    {
                        CompareKey moved = (CompareKey)list[q];
                        list.RemoveAt(q);
                        list.InsertAt(moved, q - 1);
                        swapped = true;
                    }
                }
                if (!swapped) return;
            }
        }



        public static readonly bool[] UnreservedCharTable = new bool[] { (false), (false), (false), (false), (false), (false), (false), (true), (true), (true), (false), (false), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (false), (false), (false), (true), (false), (false), (false), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (false), (false), (false), (false), (true), (false), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (false), (false), (false), (true), (false) };
    }
}
