/*
 * Keeps an ordered list of StoreEntry items, each holding a PKCS#12, PKCS#7 or BCFKS reader, a raw
 * certificate, a bare key or another kind. One current entry answers certificate and key queries.
 * selectedIndex picks that entry; when it is -1 or out of range the first entry is used, so most
 * queries work without any selection. SelectBySubject sets the index for stores with several
 * entries. For a single entry it instead changes the default certificate inside that entry's
 * reader. PairKeysWithCertificates can reorder the list, moving paired entries to the front.
 */
namespace CloudStorage2 {
/// <summary>
/// Summary description for CertificateStore2.
/// </summary>
internal sealed class CertificateStore2 {
    private StoreEntry GetCurrentEntry() {
        // Returns null only when the list is empty.
        if (selectedIndex >= 0 && selectedIndex < entries.Count) return (StoreEntry) entries[selectedIndex]; else return entries.Count > 0 ? (StoreEntry) entries[0] : null;
    }
    private StoreEntry GetEntry(int index) {
        return (StoreEntry) entries[index];
    }
    public CertificateWrapper GetCertificate() {
        // Fields are checked in a fixed order and the first non-null one wins. A raw Certificate
        // is used only when no other kind is set.
        StoreEntry entry = GetCurrentEntry();
        if (entry == null) return null;
        else if (entry.Pkcs12Entry != null) return entry.Pkcs12Entry.certificate;
        else if (entry.KeyLink != null) return entry.KeyLink.Certificate;
        else if (entry.Pkcs7Entry != null) return entry.Pkcs7Entry.certificate;
        else if (entry.SafeEntry != null) return entry.SafeEntry.Certificate;
        else if (entry.BcfksEntry != null) return entry.BcfksEntry.certificate;
        else return entry.Certificate;
    }
    public void SelectBySubject(string subjectName) {
        // A null, empty or "*" subject, or an empty store, only clears the selection, so the first
        // entry becomes current again. The subject is remembered in every case.
        selectedIndex = -1;
        subject = subjectName;
        if (subjectName == null || subjectName.Length == 0 || subjectName.Equals("*") || entries.Count == 0) return;
        ObjectList candidates;
        // With one entry, selectedIndex stays -1 and the match is written into the reader's own
        // certificate field. A PKCS#12 or PKCS#7 miss throws 271. A BCFKS miss leaves that
        // reader's certificate and key unchanged.
        if (entries.Count == 1) {
            if (((StoreEntry) entries[0]).Pkcs12Entry != null) {
                Pkcs12Reader pkcs12 = ((StoreEntry) entries[0]).Pkcs12Entry;
                int pkcs12Index = KeyCertificateCodec.FindCertificateIndex(pkcs12.certificates, subjectName);
                if (pkcs12Index >= 0) {
                    pkcs12.certificate = new CertificateWrapper((CertificateChoice2)pkcs12.certificates[pkcs12Index]);
                    // The PKCS#12 key is reloaded only when the matching certificate carries a
                    // non-empty local key id.
                    if (!ByteArrayHelper.IsEmptyText((string) pkcs12.certLocalKeyIds[pkcs12Index])) {
                        KeyCertificateCodec.LoadKeyFromPem(pkcs12.privateKey, pkcs12.GetKeyByFriendlyName((string) pkcs12.certLocalKeyIds[pkcs12Index]));
                    }
                } else throw new CryptoException(271, "No certificate in the store matches the given subject.");
            }
            if (((StoreEntry) entries[0]).Pkcs7Entry != null) {
                Pkcs7Reader pkcs7 = ((StoreEntry) entries[0]).Pkcs7Entry;
                int pkcs7Index = KeyCertificateCodec.FindCertificateIndex(pkcs7.certificates, subjectName);
                if (pkcs7Index >= 0) pkcs7.certificate = new CertificateWrapper((CertificateChoice2)pkcs7.certificates[pkcs7Index]); else throw new CryptoException(271, "No certificate in the store matches the given subject.");
            }
            if (((StoreEntry) entries[0]).BcfksEntry != null) {
                BcfksReader bcfks = ((StoreEntry) entries[0]).BcfksEntry;
                int bcfksIndex = KeyCertificateCodec.FindCertificateIndex(bcfks.certificateList, subjectName);
                if (bcfksIndex >= 0) {
                    bcfks.certificate = new CertificateWrapper((CertificateChoice2)bcfks.certificateList[bcfksIndex]);
                    KeyCertificateCodec.LoadKeyFromPem(bcfks.key, (string)bcfks.privateKeyList[bcfksIndex]);
                }
            }
        } else {
            // Each non-null field adds one candidate, and a bare Key adds null so that it still
            // takes a slot. The index of the match among the candidates becomes selectedIndex and
            // is later used directly as an entry index.
            candidates = new ObjectList();
            for (int i = 0; i < entries.Count; i++) {
                StoreEntry entry = (StoreEntry) entries[i];
                if (entry.Pkcs12Entry != null) {
                    candidates.Add(entry.Pkcs12Entry.certificate.Certificate);
                }
                if (entry.KeyLink != null) {
                    candidates.Add(entry.KeyLink.Certificate.Certificate);
                }
                if (entry.Pkcs7Entry != null) {
                    candidates.Add(entry.Pkcs7Entry.certificate.Certificate);
                }
                if (entry.Certificate != null) {
                    candidates.Add(entry.Certificate.Certificate);
                }
                if (entry.Key != null) {
                    candidates.Add(null);
                }
                if (entry.SafeEntry != null) {
                    candidates.Add(entry.SafeEntry.Certificate);
                }
                if (entry.BcfksEntry != null) {
                    candidates.Add(entry.BcfksEntry.certificate);
                }
            }
            selectedIndex = KeyCertificateCodec.FindCertificateIndex(candidates, subjectName);
            if (selectedIndex < 0) throw new CryptoException(271, "No certificate in the store matches the given subject.");
        }
    }
    public int GetPosition() {
        return position;
    }
    public bool IsEmpty() {
        return entries.Count == 0;
    }
    public bool HasPkcs12Entry() {
        return GetCurrentEntry() != null && GetCurrentEntry().Pkcs12Entry != null;
    }
    public bool HasCertificateEntry() {
        return GetCurrentEntry() != null && GetCurrentEntry().KeyLink != null;
    }
    public bool HasPkcs7Entry() {
        return GetCurrentEntry() != null && GetCurrentEntry().Pkcs7Entry != null;
    }
    public bool HasRawCertificateEntry() {
        return GetCurrentEntry() != null && GetCurrentEntry().Certificate != null;
    }
    public bool HasKeyEntry() {
        return GetCurrentEntry() != null && GetCurrentEntry().Key != null;
    }
    public bool HasSafeEntry() {
        return GetCurrentEntry() != null && GetCurrentEntry().SafeEntry != null;
    }
    public bool HasBcfksEntry() {
        return GetCurrentEntry() != null && GetCurrentEntry().BcfksEntry != null;
    }
    public bool HasRsaKey() {
        // The key checks delegate to the KeyContainer from GetKeyMaterial, which is null when
        // there is no current entry.
        return GetKeyMaterial() != null && GetKeyMaterial().IsRsa();
    }
    public bool HasDsaKey() {
        return GetKeyMaterial() != null && GetKeyMaterial().IsDsa();
    }
    public bool HasEcKey() {
        return GetKeyMaterial() != null && GetKeyMaterial().IsEc();
    }
    public bool HasEdKey() {
        return GetKeyMaterial() != null && GetKeyMaterial().IsComplete();
    }
    public System.Security.Cryptography.RSAParameters ExportRsaParameters() {
        // Exports only when the current key material reports RSA, and otherwise throws 288. The
        // DSA export below follows the same rule.
        if (!HasRsaKey()) throw new CryptoException(288, "Cannot export RSA key.");
        return GetKeyMaterial().ExportRsaPrivate();
    }
    public System.Security.Cryptography.DSAParameters ExportDsaParameters() {
        if (!HasDsaKey()) throw new CryptoException(288, "Cannot export DSA key.");
        return GetKeyMaterial().ExportDsaPrivate();
    }
    public KeyContainer GetKeyMaterial() {
        // Order matters: a bare Key wins over every other kind. A PKCS#12 entry returns its loaded
        // private key or, failing that, its certificate's public key through GetPrivateKey.
        if (HasKeyEntry()) {
            return GetCurrentEntry().Key;
        } else if (HasPkcs12Entry()) {
            return GetCurrentEntry().Pkcs12Entry.GetPrivateKey();
        } else if (HasCertificateEntry()) {
            return GetCurrentEntry().KeyLink.Key;
        } else if (HasPkcs7Entry()) {
            return GetCurrentEntry().Pkcs7Entry.certificate.key;
        } else if (HasRawCertificateEntry()) {
            return GetCurrentEntry().Certificate.key;
        } else if (HasSafeEntry()) {
            return GetCurrentEntry().SafeEntry.KeyData;
        } else if (HasBcfksEntry()) {
            return GetCurrentEntry().BcfksEntry.key;
        } else return null;
    }
    public void Reset() {
        // Clears all entries, the selection and the loaded data. position keeps its last value.
        entries.Clear();
        subject = "";
        storeData = CryptoBase.EmptyBytes;
        filePath = "";
        friendlyName.Reset();
        selectedIndex = -1;
    }
    public void LoadFromString(string text) {
        LoadFromBytes(ByteArrayHelper.ToUtf8Bytes(text), true, "");
    }
    public void LoadFromBytes(byte[] data, bool isText, string password) {
        // Parsing is handed to KeyCertificateCodec.ParseCertificateData, which receives this
        // store. It reports a position, and whether data was a file path, through one-element
        // arrays. If data was a path, it is read as UTF-8 text and storeData becomes the file's
        // bytes; otherwise storeData is the input itself.
        int[] positionOut = new int[1];
        bool[] isFilePath = new bool[1];
        KeyCertificateCodec.ParseCertificateData(this, data, isText, password, friendlyName, isFilePath, positionOut);
        position = positionOut[0];
        if (isFilePath[0]) {
            filePath = ByteArrayHelper.Utf8Text(data);
            storeData = KeyCertificateCodec.ReadFileFully(filePath);
        } else {
            storeData = data;
        }
    }
    public void AddEntry(StoreEntry entry) {
        entries.Add(entry);
    }
    public void AddKey(KeyContainer key) {
        StoreEntry entry = new StoreEntry();
        entry.Key = key;
        entries.Add(entry);
    }
    public void RemoveKey(string keyName) {
        // Removes only the first bare-key entry whose name equals keyName. Entries of other kinds
        // are never removed here.
        for (int i = 0; i < entries.Count; i++) {
            StoreEntry entry = (StoreEntry) entries[i];
            if (entry.Key != null && entry.Key.GetKeyName().Equals(keyName)) {
                entries.RemoveAt(i);
                return;
            }
        }
    }
    public KeyContainer FindKey(string keyName) {
        // Returns the first bare key with the given name, or null.
        for (int i = 0; i < entries.Count; i++) {
            StoreEntry entry = (StoreEntry) entries[i];
            if (entry.Key != null && entry.Key.GetKeyName().Equals(keyName)) return entry.Key;
        }
        return null;
    }
    public ObjectList GetCertificates() {
        // Each entry contributes certificates from its first matching kind only, in the order
        // below. PKCS#12, PKCS#7 and BCFKS entries add all their certificates, not just the
        // selected one, each in a new wrapper. A bare key adds the PEM certificates from its
        // JWK-CertChain attribute.
        ObjectList result = new ObjectList();
        for (int i = 0; i < entries.Count; i++) {
            StoreEntry entry = (StoreEntry) entries[i];
            if (entry.Pkcs12Entry != null) {
                for (int j = 0; j < entry.Pkcs12Entry.certificates.Count; j++) {
                    result.Add(new CertificateWrapper((CertificateChoice2)entry.Pkcs12Entry.certificates[j]));
                }
            } else if (entry.Pkcs7Entry != null) {
                for (int j = 0; j < entry.Pkcs7Entry.certificates.Count; j++) {
                    result.Add(new CertificateWrapper((CertificateChoice2)entry.Pkcs7Entry.certificates[j]));
                }
            } else if (entry.Certificate != null) {
                result.Add(entry.Certificate);
            } else if (entry.KeyLink != null) {
                result.Add(entry.KeyLink.Certificate);
            } else if (entry.SafeEntry != null && entry.SafeEntry.Certificate != null) {
                result.Add(entry.SafeEntry.Certificate);
            } else if (entry.BcfksEntry != null) {
                for (int j = 0; j < entry.BcfksEntry.certificateList.Count; j++) {
                    result.Add(new CertificateWrapper((CertificateChoice2)entry.BcfksEntry.certificateList[j]));
                }
            } else if (entry.Key != null) {
                if (ThreadWaiter.HasKey(entry.Key.Attributes, "JWK-CertChain")) {
                    string [] chain = (string[]) ThreadWaiter.Lookup(entry.Key.Attributes, "JWK-CertChain");
                    for (int j = 0; j < chain.Length; j++) {
                        result.Add(new CertificateWrapper(KeyCertificateCodec.ExtractPemBlock(chain[j], "CERTIFICATE")));
                    }
                }
            }
        }
        return result;
    }
    public string GetFriendlyName() {
        return friendlyName.AsString();
    }
    public void EnsurePrivateKey() {
        // Acts only when the current entry is PKCS#12; entries of other kinds are left unchanged.
        if (HasPkcs12Entry()) GetCurrentEntry().Pkcs12Entry.EnsureKeyLoaded();
    }
    public bool PairKeysWithCertificates() {
        // Links each complete bare key to every raw-certificate entry whose key matches it. The
        // certificate entry becomes a KeyLink entry and its Certificate field is cleared, so a
        // later key can no longer match it. The key entry itself stays in the list. Returns true
        // when at least one pair was made.
        ValueList pairedIndexes = new ValueList();
        for (int keyIndex = 0; keyIndex < entries.Count; keyIndex++) {
            if (GetEntry(keyIndex).Key != null && GetEntry(keyIndex).Key.IsComplete()) {
                KeyContainer keyCopy = GetEntry(keyIndex).Key.Clone();
                for (int certIndex = 0; certIndex < entries.Count; certIndex++) {
                    if (GetEntry(certIndex).Certificate != null && GetEntry(certIndex).Certificate.key.IsSameKey(keyCopy)) {
                        KeyCertificateLink link = new KeyCertificateLink();
                        link.Key = GetEntry(keyIndex).Key;
                        link.Certificate = GetEntry(certIndex).Certificate;
                        GetEntry(certIndex).KeyLink = link;
                        GetEntry(certIndex).Certificate = null;
                        pairedIndexes.AddInt(certIndex);
                    }
                }
            }
        }
        // The paired entries are taken before any move, and each is found again by reference
        // so earlier moves cannot shift which entry is moved next.
        StoreEntry[] pairedEntries = new StoreEntry[pairedIndexes.GetCount()];
        for (int i = 0; i < pairedEntries.Length; i++) pairedEntries[i] = GetEntry(pairedIndexes.GetInt(i));
        // Moving in reverse and inserting at 0 keeps the paired entries in their original order.
        // For paired indexes 2 and 5, entry 5 moves first and then entry 2, giving entry 2, entry
        // 5, then the rest.
        for (int i = pairedEntries.Length - 1; i >= 0; i--) {
            StoreEntry entry = pairedEntries[i];
            entries.Remove(entry);
            entries.InsertAt(entry, 0);
        }
        return pairedIndexes.GetCount() > 0;
    }
    /// <summary>
    /// selectedIndex and the fallback in GetCurrentEntry both index into this list.
    /// </summary>
    private ObjectList entries = new ObjectList();
    private string subject = "";
    private byte[] storeData = CryptoBase.EmptyBytes;
    private string filePath = "";
    private TextBuffer friendlyName = new TextBuffer();
    /// <summary>
    /// -1 means no selection, and the first entry is then current.
    /// </summary>
    private int selectedIndex = -1;
    /// <summary>
    /// Set only by LoadFromBytes, from the value the codec reports.
    /// </summary>
    private int position = -1;
}//CertificateStore2
}//namespace
