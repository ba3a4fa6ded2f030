/*
 * Parses a signed DER structure. Its first child is the body, the second a signature algorithm,
 * and the third a bit string kept in macData. The body is read in sequence with an index that
 * moves past each element read. Optional elements are recognized by their DER tag: 2 for an
 * integer version, 23 for a second time, 48 for a sequence of items and 160 for a context-tagged
 * block. algorithmName receives a normalized name, while subjectName and alternateName receive
 * date strings.
 */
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

    public void ParseStoreData(byte[] data) {
        Asn1Builder root = new Asn1Builder(data);
        root.Parse();
        Asn1Builder body = root.Child(0);
        body.Parse();
        encodedData = body.RawData();
        int index = 0;
        if (body.Child(index).ElementType() == 2) {
            version = body.Child(index++).IntegerAt(0);
        }
        keyMaterial.ReadAlgorithmIdentifier(new AsnReader(body.Child(index++).RawData()));
        RelativeNameSequence name = new RelativeNameSequence();
        name.ReadAll(body.Child(index++).RawData());
        algorithmName = KeyCertificateCodec.NormalizeDistinguishedName(KeyCertificateCodec.ToBase64Text(name));
        Asn1Time2 firstTime = new Asn1Time2();
        firstTime.ReadAll(body.Child(index++).RawData());
        subjectName = firstTime.ToDateString();
        if (index < body.NumberOfChildren() && body.Child(index).ElementType() == 23) {
            Asn1Time2 secondTime = new Asn1Time2();
            secondTime.ReadAll(body.Child(index++).RawData());
            alternateName = secondTime.ToDateString();
        }
        if (index < body.NumberOfChildren() && body.Child(index).ElementType() == 48) {
            Asn1Builder items = body.Child(index++);
            items.Parse();
            // Each item adds its first child's content to bagList and its second child, read as a
            // time string, to friendlyNames, so both lists share indexes.
            for (int i = 0; i < items.NumberOfChildren(); i++) {
                Asn1Builder item = items.Child(i);
                item.Parse();
                byte[] itemId = item.Child(0).ContentAt(0);
                bagList.Add(itemId);
                Asn1Time2 itemTime = new Asn1Time2(ByteArrayHelper.Utf8String(item.Child(1).ContentAt(0)));
                string itemDate = itemTime.ToDateString();
                friendlyNames.Add(itemDate);
                if (item.NumberOfChildren() > 2) {
                    byte[] itemExtensions = item.Child(2).ContentAt(0);
                }
            }
        }
        if (index < body.NumberOfChildren() && body.Child(index).ElementType() == 160) {
            byte[] extensions = body.Child(index++).ContentAt(0);
        }
        byte[] signatureAlgorithm = root.Child(1).ContentAt(0);
        macData = root.Child(2).BitStringValue();
    }
    public AlgorithmIdentifier4 keyMaterial = new AlgorithmIdentifier4();
    public ObjectList bagList = new ObjectList();
    public ObjectList friendlyNames = new ObjectList();
}//PfxReader
}//namespace CloudStorage2
