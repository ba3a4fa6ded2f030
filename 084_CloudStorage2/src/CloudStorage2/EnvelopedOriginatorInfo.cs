/*
 * Decodes the contents of a tagged originator wrapper whose tag the caller passes in: an optional
 * [0] list of certificates, then an optional [1] list of revocation entries, each filled until its
 * wrapper has no more children. A list stays null when its tag is absent, and an empty wrapper
 * leaves both null.
 */
using System.Collections.Generic;

namespace CloudStorage2 {
    internal sealed class EnvelopedOriginatorInfo
    {
        public void Decode(AsnReader reader, int tag)
        {
            reader.ExpectTag(tag);
            
            if (reader.HasMoreChildren())
            {
                if (reader.ReadTag() == 160)
                {
                    reader.ExpectTag(160);
                    
                    Certificates = new List<CertificateChoice3>();
                    while (reader.HasMoreChildren())
                    {
                        CertificateChoice3 certificate = new CertificateChoice3();
                        certificate.Decode(reader);
                        Certificates.Add(certificate);
                    }
                    reader.EndElement();
                }
                
                // Revocation entries may come with or without a certificate list before them, so
                // the check runs again here.
                if (reader.HasMoreChildren())
                {
                    if (reader.ReadTag() == 161)
                    {
                        reader.ExpectTag(161);
                        
                        Crls = new List<RevocationInfoChoice>();
                        while (reader.HasMoreChildren())
                        {
                            RevocationInfoChoice crl = new RevocationInfoChoice();
                            crl.Decode(reader);
                            Crls.Add(crl);
                        }
                        reader.EndElement();
                    }
                }
            }
            reader.EndElement();
        }

        public List<CertificateChoice3> Certificates = null;
        public List<RevocationInfoChoice> Crls = null;
    }
}
