/*
 * One item of CertificateStore2. The store reads these fields in fixed orders and acts on the
 * first non-null one, so usually only one kind is set.
 */
namespace CloudStorage2 {
/// <summary>
/// Summary description for StoreEntry.
/// </summary>
internal sealed class StoreEntry {
    public KeyContainer Key = null;
    public CertificateWrapper Certificate = null;
    public Pkcs12Reader Pkcs12Entry = null;
    public KeyCertificateLink KeyLink = null;
    public Pkcs7Reader Pkcs7Entry = null;
    public Pkcs11CertificateStore2 SafeEntry = null;
    public BcfksReader BcfksEntry = null;
    public byte[] attributes = CryptoBase.EmptyBytes;
}//StoreEntry
}//namespace
