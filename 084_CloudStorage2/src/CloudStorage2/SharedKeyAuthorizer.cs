using System;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class SharedKeyAuthorizer : CryptoBase
    {
        private long contentLength;
        private TextBuffer accessKey = new TextBuffer();
        private TextBuffer account = new TextBuffer();
        private TextBuffer stringToSign = new TextBuffer();
        private TextBuffer workBuffer = new TextBuffer();



        public SharedKeyAuthorizer(object owner) : base(owner)
        {
            Reset();
        }
        public void Reset()
        {
            contentLength = -1;
            this.accessKey.Q();
            this.account.Q();
            this.stringToSign.Q();
            this.workBuffer.Q();
        }
        public void SetCredentials(String accountName, String key)
        {
            this.account.K(accountName);
            this.account.D();
            this.accessKey.K(key);
            this.accessKey.D();
        }

        public String GetStringToSign()
        {
            return this.stringToSign.R();
        }
        public void SetContentLength(long length)
        {
            this.contentLength = length;
        }


        public void Sign(String verb, String url, ObjectList queryParams, ObjectList headers, TextBuffer authorization)
        {
            long length = contentLength;
            this.contentLength = -1;
            if (this.account.C() == 0) throw new CryptoException(603, "Account must be specified.");

            TextBuffer resourcePath = new TextBuffer();
            GetResourcePath(url, resourcePath);

            SetCurrentDate(workBuffer);
            AddEntry(headers, "x-ms-date", workBuffer.R());

            SortEntries(headers, true);
            SortEntries(queryParams, false);

            this.stringToSign.Q();

            this.stringToSign.K(verb);
            this.stringToSign.J('\n');
            int start = 0;
            int found;
            if ((found = FindEntry(headers, "Content-Encoding", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "Content-Language", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if (length > 0)
            {
                this.stringToSign.M(length);
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "Content-MD5", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "Content-Type", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');
    

            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "If-Modified-Since", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "If-Match", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "If-None-Match", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "If-Unmodified-Since", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            if ((found = FindEntry(headers, "Range", start)) > -1)
            {
                this.stringToSign.y(GetValueAt(headers, found));
                start = found + 1;
            }
            this.stringToSign.J('\n');

            this.AppendCanonicalHeaders(headers, start);

            this.stringToSign.J('/');
            this.stringToSign.y(this.account.R());
            this.stringToSign.y(resourcePath.R());

            this.AppendCanonicalQuery(queryParams);

            if (this.accessKey.C() > 0)
            {
                TextBuffer key = new TextBuffer();
                TextBuffer signature = new TextBuffer();
                try
                {
                    key.Q(ByteArrayHelper.W(this.accessKey.R()));
                }
                catch (Exception ex)
                {
                    throw new CryptoException(202, "Invalid AccessKey: " + ex.Message);
                }
                ComputeSignature(key, this.stringToSign.R(), signature);

                authorization.K("SharedKey ");
                authorization.y(this.account.R());
                authorization.J(':');
                authorization.R(signature.R(), signature.C());
            }
        }



        public void SignSasQuery(String service, String resource, ObjectList queryParams, TextBuffer result)
        {
            if (this.account.C() == 0) throw new CryptoException(603, "Account must be specified.");
            if (this.accessKey.C() == 0) throw new CryptoException(603, "AccessKey must be specified.");

            this.stringToSign.Q();

            int index;

            if ((index = FindEntry(queryParams, "sp", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "st", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "se", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            this.stringToSign.J('/');
            this.stringToSign.y(service);
            this.stringToSign.J('/');
            this.stringToSign.y(this.account.R());
            this.stringToSign.J('/');
            this.stringToSign.y(resource);
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "si", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "sip", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "spr", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "sv", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if (this.CompareOrdinal("blob", service) == 0)
            {
                if ((index = FindEntry(queryParams, "sr", 0)) > -1)
                {
                    this.stringToSign.y(GetValueAt(queryParams, index));
                }
                this.stringToSign.J('\n');

                if ((index = FindEntry(queryParams, "snapshot", 0)) > -1)
                {
                    this.stringToSign.y(GetValueAt(queryParams, index));
                }
                this.stringToSign.J('\n');

                if ((index = FindEntry(queryParams, "ses", 0)) > -1)
                {
                    this.stringToSign.y(GetValueAt(queryParams, index));
                }
                this.stringToSign.J('\n');
            }

            if ((index = FindEntry(queryParams, "rscc", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "rscd", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "rsce", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "rscl", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }
            this.stringToSign.J('\n');

            if ((index = FindEntry(queryParams, "rsct", 0)) > -1)
            {
                this.stringToSign.y(GetValueAt(queryParams, index));
            }

            TextBuffer key = new TextBuffer();
            TextBuffer signature = new TextBuffer();

            key.K(this.accessKey.R());
            key.y();
            ComputeSignature(key, this.stringToSign.R(), signature);

            result.Q();
            result.R(signature.R(), signature.C());
        }

        private void AppendCanonicalHeaders(ObjectList headers, int start)
        {
            CompareKey entry = null;
            for (int i = start; i < headers.Count; i++)
            {
                entry = (CompareKey)headers[i];
                this.workBuffer.K(entry.GetPrimary());
                this.workBuffer.f();
                if (this.workBuffer.lp(""))
                {
                    this.stringToSign.y(this.workBuffer.R());
                    this.stringToSign.J(':');
                    this.stringToSign.y(entry.GetSecondary());
                    this.stringToSign.J('\n');
                }
            }
        }
        private void AppendCanonicalQuery(ObjectList queryParams)
        {
            CompareKey entry = null;
            for (int i = 0; i < queryParams.Count; i++)
            {
                entry = (CompareKey)queryParams[i];
                this.stringToSign.J('\n');
                this.workBuffer.K(entry.GetPrimary());
                this.workBuffer.f();
                this.stringToSign.y(this.workBuffer.R());
                this.stringToSign.J(':');
                this.stringToSign.y(entry.GetSecondary());
            }
        }
        private void SetCurrentDate(TextBuffer target)
        {
            target.K(System.DateTime.UtcNow.ToString("R"));
        }

        private String GetValueAt(ObjectList list, int index)
        {
            return ((CompareKey)list[index]).GetSecondary();
        }

        private void GetResourcePath(string url, TextBuffer path)
        {
            path.K(url);

            //optionally trim of query params
            int index = path.lf('?');
            if (index >= 0)
            {
                path.X(0, index);
            }

            //get past http[s]://fileNNN.dfs.core.windows.net/ to the path
            string scheme = "://";
            index = path.lH(scheme);
            if (index >= 0)
            {
                path.R(index + scheme.Length);
            }
            path.R(path.lf('/'));
        }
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



        private static void AddEntry(ObjectList list, string name, string value)
        {
            CompareKey entry = new CompareKey();
            entry.SetPrimary(name);
            entry.SetSecondary(value);
            list.Add(entry);
        }
        private static void ComputeSignature(TextBuffer key, string data, TextBuffer result)
        {
            TextBuffer dataBuffer = new TextBuffer();
            dataBuffer.K(data);
            TextBuffer encoded = new TextBuffer();
            try
            {
                encoded.K(ByteArrayHelper.dC(CryptoUtilities.ComputeHmac("HMACSHA256", key.G(), ByteArrayHelper.dV(data))));
            }
            catch (Exception)
            {
                throw new CryptoException(508, "Cryptographic packages not available, unable to compute HMAC");
            }
            result.o(encoded.R(), encoded.C());
        }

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
                        list.S(moved, q - 1);
                        swapped = true;
                    }
                }
                if (!swapped) return;
            }
        }



        public static readonly bool[] UnreservedCharTable = new bool[] { (false), (false), (false), (false), (false), (false), (false), (true), (true), (true), (false), (false), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (false), (false), (false), (true), (false), (false), (false), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (false), (false), (false), (false), (true), (false), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (true), (false), (false), (false), (true), (false) };
    }
}
