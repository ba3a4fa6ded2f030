/*
 * Reads a binary credential cache into a list of records and looks up one record to fill three
 * output text buffers. Encoded holds the file name; it must be set before Load, and FindEntry does
 * nothing while it is empty. FindEntry narrows the records by key type, then by realm, then by
 * number. It copies the first survivor's data, realm and name components into ClientBuffer,
 * ServerBuffer and PathBuffer. Reset clears all of this state.
 */
namespace CloudStorage2 {
    internal sealed class CredentialCacheFile {
        public int FileVersion;
        public int HeaderFlags;
        /// <summary>
        /// Loads the file in Encoded; entries are appended to any already in Entries.
        /// </summary>
        public void Load() {
            byte[] data = CertificateIssuer.ReadFileBytes2(Encoded.AsString());
            PacketBuffer buffer = new PacketBuffer(data);
            // The first two bytes are the file version and the header flags.
            this.FileVersion = buffer.ReadByte();
            HeaderFlags = buffer.ReadByte();
            // Records are parsed until the buffer is used up; the second header byte is what each
            // record receives as its version argument.
            while (buffer.Remaining() > 0) {
                CredentialRecord record = new CredentialRecord();
                record.ReadFrom(HeaderFlags, buffer);
                Entries.Add(record);
            }
        }
        /// <summary>
        /// Returns true and fills the buffers when at least one entry has the given key type. It
        /// returns false when none does or when Encoded is empty.
        /// </summary>
        public bool FindEntry(int keyType, string realm, int number) {
            if (Encoded.CharCount() > 0) {
                ObjectList2 matches = new ObjectList2();
                for (int i = 0; i < Entries.Count; i++) {
                    CredentialRecord entry = (CredentialRecord)Entries[i];
                    if (keyType == entry.KeyType) {
                        matches.Add(i);
                    }
                }
                // The realm filter runs only when more than one candidate is left and a realm is
                // given. It walks backwards and stops once one candidate remains, so that last one
                // is kept even if its realm differs.
                if (matches.Count > 1 && !StringUtil.IsEmpty(realm)) {
                    for (int n = matches.Count - 1; n >= 0 && matches.Count > 1; n--) {
                        CredentialRecord candidate = (CredentialRecord)Entries.J((int)matches[n]);
                        if (!candidate.Realm.EqualsExactly(realm)) {
                            matches.RemoveAt(n);
                        }
                    }
                }
                // The number filter also stops at one remaining candidate. A record's number is
                // its Expiry when that is positive, otherwise its Lifetime. A number of 0 or less
                // skips this filter.
                if (matches.Count > 1 && number > 0) {
                    int w = matches.Count - 1;
                    while (w >= 0 && matches.Count > 1) {
                        CredentialRecord candidate = (CredentialRecord)Entries.J((int)matches[w]);
                        int candidateNumber = candidate.Expiry > 0 ? candidate.Expiry : candidate.Lifetime;
                        if (!(candidateNumber > 0 && candidateNumber == number)) {
                            matches.RemoveAt(w);
                        }
                        w--;
                    }
                }
                // The lowest-indexed survivor wins. Its data bytes are added to ClientBuffer
                // without resetting it first, while ServerBuffer is set and PathBuffer is rebuilt.
                if (matches.Count > 0) {
                    CredentialRecord found = (CredentialRecord)Entries.J((int)matches[0]);
                    ClientBuffer.Add(found.Data.ToBytes(), found.Data.Size());
                    ServerBuffer.SetFrom(found.Realm);
                    PathBuffer.Reset();
                    // Joins the name components with "/", so components "host" and "example"
                    // become "host/example".
                    for (int i = 0; i < found.ComponentCount; i++) {
                        if (i != 0) {
                            PathBuffer.Add("/");
                        }
                        PathBuffer.Add(found.ComponentList.ItemAt(i));
                    }
                    return true;
                }
            }
            return false;
        }
        public void Reset() {
            this.FileVersion = 0;
            HeaderFlags = 0;
            Entries.Clear();
            Encoded.Reset();
            ClientBuffer.Reset();
            ServerBuffer.Reset();
            PathBuffer.Reset();
        }
        public ObjectList2 Entries = new ObjectList2();
        public TextBuilder3 Encoded = new TextBuilder3();
        public TextBuilder3 ClientBuffer = new TextBuilder3();
        public TextBuilder3 ServerBuffer = new TextBuilder3();
        public TextBuilder3 PathBuffer = new TextBuilder3();
    }
}
