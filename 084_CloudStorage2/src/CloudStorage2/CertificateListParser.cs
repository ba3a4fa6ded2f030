/*
 * Parses a DER certificate revocation list into its to-be-signed part, signature algorithm and
 * signature bits. Optional parts of the to-be-signed sequence are detected by tag. A running index
 * moves past an element only when that element is consumed, so an absent optional part does not
 * shift the fields after it. Each revoked entry adds its serial number to SerialNumbers and its
 * revocation date to Issuers, so the two lists line up by position.
 */
namespace CloudStorage2
{
    internal sealed class CertificateListParser
    {
        public int Version;
        public string IssuerName;
        public string ValidityStart;
        public string ValidityEnd;
        public byte[] TbsBytes;
        public byte[] SignatureBytes;

        public void Parse(byte[] data)
        {
            AsnCodec root = new AsnCodec(data);
            root.ParseChildren();
            AsnCodec tbs = root.GetChild(0);
            tbs.ParseChildren();
            // Keeps the encoded to-be-signed bytes, the part that the signature covers.
            this.TbsBytes = tbs.GetBuffer();
            int index = 0;
            // Tag 2 is INTEGER, and the version is optional. When the first element is the
            // algorithm sequence, the index stays 0 and Version keeps its default of 0.
            if (tbs.GetChild(index).GetTag() == 2)
            {
                this.Version = tbs.GetChild(index++).ReadIntegerAt(0);
            }
            AlgorithmParameters.DecodeFrom(new AsnParser(tbs.GetChild(index++).GetBuffer()));
            RdnSequence issuer = new RdnSequence();
            issuer.Decode(tbs.GetChild(index++).GetBuffer());
            this.IssuerName = CertificateIssuer.NormalizeDistinguishedName(CertificateIssuer.EncodeBase64(issuer));
            Asn1Time thisUpdate = new Asn1Time();
            thisUpdate.Decode(tbs.GetChild(index++).GetBuffer());
            ValidityStart = thisUpdate.ToGeneralizedTime();
            byte[] signatureAlgorithm;
            // nextUpdate is optional. Tag 23 is UTCTime, tag 24 is GeneralizedTime. ValidityEnd stays null when it is absent.
            if (index < tbs.GetChildCount() && (tbs.GetChild(index).GetTag() == 23 || tbs.GetChild(index).GetTag() == 24))
            {
                Asn1Time nextUpdate = new Asn1Time();
                nextUpdate.Decode(tbs.GetChild(index++).GetBuffer());
                ValidityEnd = nextUpdate.ToGeneralizedTime();
            }
            // Tag 48 is SEQUENCE, here the list of revoked certificates. When there are no revoked
            // entries the element is absent and both lists stay empty.
            if (index < tbs.GetChildCount() && tbs.GetChild(index).GetTag() == 48)
            {
                AsnCodec revoked = tbs.GetChild(index++);
                revoked.ParseChildren();
                for (int entryIndex = 0; entryIndex < revoked.GetChildCount(); entryIndex++)
                {
                    AsnCodec entry = revoked.GetChild(entryIndex);
                    entry.ParseChildren();
                    byte[] serialNumber = entry.GetChild(0).ReadBytesAt(0);
                    this.SerialNumbers.Add(serialNumber);
                    Asn1Time revocationTime = new Asn1Time();
                    revocationTime.Decode(entry.GetChild(1).GetBuffer());
                    string revocationDate = revocationTime.ToGeneralizedTime();
                    // Issuers receives the revocation date at the same position as the serial
                    // number added above.
                    Issuers.Add(revocationDate);
                    if (entry.GetChildCount() > 2)
                    {
                        byte[] entryExtensions = entry.GetChild(2).ReadBytesAt(0);
                    }
                }
            }
            // Tag 160 is the context-specific [0] wrapper of the extensions.
            if (index < tbs.GetChildCount() && tbs.GetChild(index).GetTag() == 160)
            {
                byte[] extensions = tbs.GetChild(index++).ReadBytesAt(0);
            }
            // The signature algorithm and the signature are read from root children 1 and 2,
            // whatever optional parts the to-be-signed sequence contained.
            signatureAlgorithm = root.GetChild(1).ReadBytesAt(0);
            SignatureBytes = root.GetChild(2).ReadBitString();
        }

        public AlgorithmIdentifier3 AlgorithmParameters = new AlgorithmIdentifier3();
        /// <summary>
        /// Holds the raw serial-number bytes of the revoked entries.
        /// </summary>
        public ObjectList2 SerialNumbers = new ObjectList2();
        /// <summary>
        /// Holds the matching revocation dates as generalized-time strings, position for position
        /// with SerialNumbers.
        /// </summary>
        public ObjectList2 Issuers = new ObjectList2();
    }
}
