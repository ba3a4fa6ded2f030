namespace CloudStorage2 {
/// <summary>
/// Summary description for PfxReader.
/// </summary>
internal sealed class PfxReader {
    public int version;
    public string algorithmName;
    public string subjectName;
    public string alternateName;
    public byte[] encodedData;
    public byte[] macData;

    /// <summary>
    /// Optional items are read in a fixed order, each checked by tag: version (2), a second time
    /// (23), an item sequence (48) and a context [0] block (160). index advances only past items
    /// that are present.
    /// </summary>
    public void ParseStoreData(byte[] data) {
        Asn1Builder root = new Asn1Builder(data);
        root.of();
        Asn1Builder body = root.tl(0);
        body.of();
        encodedData = body.M();
        int index = 0;
        // Without a version tag, index stays 0 and the next element is read as the algorithm
        // identifier.
        if (body.tl(index).R() == 2) {
            version = body.tl(index++).E(0);
        }
        keyMaterial.ReadAlgorithmIdentifier(new AsnReader(body.tl(index++).M()));
        RelativeNameSequence name = new RelativeNameSequence();
        name.ReadAll(body.tl(index++).M());
        algorithmName = KeyCertificateCodec.NormalizeDistinguishedName(KeyCertificateCodec.ToBase64Text(name));
        Asn1Time2 firstTime = new Asn1Time2();
        firstTime.ReadAll(body.tl(index++).M());
        subjectName = firstTime.ToDateString();
        if (index < body.oQ() && body.tl(index).R() == 23) {
            Asn1Time2 secondTime = new Asn1Time2();
            secondTime.ReadAll(body.tl(index++).M());
            alternateName = secondTime.ToDateString();
        }
        if (index < body.oQ() && body.tl(index).R() == 48) {
            Asn1Builder items = body.tl(index++);
            items.of();
            for (int i = 0; i < items.oQ(); i++) {
                Asn1Builder item = items.tl(i);
                item.of();
                byte[] itemId = item.tl(0).P(0);
                bagList.Add(itemId);
                // Each item's time string is added to friendlyNames, in step with bagList.
                Asn1Time2 itemTime = new Asn1Time2(ByteArrayHelper.Utf8String(item.tl(1).P(0)));
                string itemDate = itemTime.ToDateString();
                friendlyNames.Add(itemDate);
                if (item.oQ() > 2) {
                    byte[] itemExtensions = item.tl(2).P(0);
                }
            }
        }
        if (index < body.oQ() && body.tl(index).R() == 160) {
            byte[] extensions = body.tl(index++).P(0);
        }
        byte[] signatureAlgorithm = root.tl(1).P(0);
        macData = root.tl(2).H();
    }
    public AlgorithmIdentifier4 keyMaterial = new AlgorithmIdentifier4();
    public ObjectList bagList = new ObjectList();
    public ObjectList friendlyNames = new ObjectList();
}//PfxReader
}//namespace CloudStorage2
