/*
 * Reads a PKCS#7 certificate bundle and exposes its certificates for lookup. OpenStore accepts raw
 * bytes or a file path, strips either of two text armors and hands the bytes to ParseSignedData.
 * ParseSignedData turns each certificate in the SignedData into a store entry keyed by subject,
 * and OrderChain then rearranges StoreEntries into issuer order using FindLinked. FindCertificate
 * searches the ordered entries by subject or thumbprint, fills a ProviderSettings with the match's
 * fields and sets CurrentAlias and ResultBytes as side effects.
 */
using System;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Net.Sockets;
using System.Security.Cryptography;
using nsoftware.CloudStorage.InternalSecInfoList;
using nsoftware.CloudStorage.InternalOIDStruct;
using nsoftware.CloudStorage.InternalCertificatePolicyStruct;
using nsoftware.CloudStorage.InternalRevocationList;
using nsoftware.CloudStorage.InternalRevokedCertificates;
using nsoftware.CloudStorage.InternalPKCS7Signer;
using nsoftware.CloudStorage.InternalPKCS7Signeddata;


namespace CloudStorage2 {
internal sealed class Pkcs7CertificateStore : CertificateStoreBase2, IClientConnection, IDisposable {
  protected internal Pkcs7CertificateStore() : base() {}
  public override void OpenStore(int storeType, byte[] storeData, string password) {
    // For store type 11, storeData holds a UTF-8 file path, and the file's contents replace it
    // before parsing.
    if (storeType == 11) {
      string path = ByteArrayHelper.Utf8Text(storeData);
      LocalFile file = new LocalFile(path);
      if (!ThreadWaiter.FileExists(path)) {
        throw new CryptoException(303, "Could not open file (" + file.GetFileName() + ").");
      }
      try {
        storeData = KeyCertificateCodec.ReadFileFully(path);
      } catch (Exception) {
        throw new CryptoException(305, "Could not read file (" + file.GetFileName() + ").");
      }
    }
    byte[] header = ByteArrayHelper.Latin1Bytes("-----BEGIN PKCS7-----");
    byte[] footer = ByteArrayHelper.Latin1Bytes("-----END PKCS7-----");
    // The armor must start at byte 0. Line breaks after the header and before the footer are
    // trimmed, and the bytes in between are decoded.
    if (BitWriter.RangesEqual(header, 0, storeData, 0, header.Length)) {
      int start = header.Length;
      for (; start < storeData.Length; start++) {
        if (storeData[start] != '\r' && storeData[start] != '\n') break;
      }
      int end = BitWriter.IndexIn(storeData, footer, 0, storeData.Length);
      if (end < 0) throw new CryptoException(0, "Cannot find '-----END PKCS7-----' in the P7B file.");
      // end points at the footer's first byte, so stepping back one reaches the last body byte.
      end--;
      for (; end >= 0; end--) {
        if (storeData[end] != '\r' && storeData[end] != '\n') break;
      }
      storeData = ByteArrayHelper.DecodeFormat(1, ByteArrayHelper.CopyBytes(storeData, start, end - start + 1));
    } else if (ByteArrayHelper.IsPrintable(storeData)) {
      string text = ByteArrayHelper.Utf8Text(storeData);
      int begin = text.IndexOf("-----BEGIN PKCS #7 SIGNED DATA-----", StringComparison.Ordinal);
      if (begin >= 0) {
        int finish = text.IndexOf("-----END PKCS #7 SIGNED DATA-----", begin, StringComparison.Ordinal);
        if (finish > begin) {
          begin = begin + "-----BEGIN PKCS #7 SIGNED DATA-----".Length;
          text = text.Substring(begin, finish - begin);
          text = text.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", "");
          try {
            byte[] decoded = Convert.FromBase64String(text);
            storeData = decoded;
          } catch (Exception) {
          }
        }
      }
    }
    ParseSignedData(storeData);
  }

  private void ParseSignedData(byte[] data) {
    ContentInfoSequence2 content = new ContentInfoSequence2();
    content.ReadAll(data);
    // Content other than SignedData throws 271.
    if (!(content.contentWrapper.wrappedValue is SignedData)) {
      throw new CryptoException(271, "Blob is not a correct PKCS7 structure.");
    }
    SignedData signedData = (SignedData)content.contentWrapper.wrappedValue;
    for (int index = 0; index < signedData.Certificates.NumberOfChildren(); index++) {
      CertificateEntry4 entry = new CertificateEntry4();
      entry.CertificateValue = (CertificateChoice2)signedData.Certificates.Child(index);
      entry.KeyId = CertificateStoreBase2.SubjectOf(entry.CertificateValue);
      StoreEntries.Add(entry);
    }
    OrderChain(StoreEntries);
  }

  /// <summary>
  /// Starting from the first entry, it first prepends each issuer found and then appends each
  /// certificate issued by the current last one. For example, [B, A, C], where A issues B and B
  /// issues C, becomes [A, B, C]. Entries that cannot be linked keep their relative order at the
  /// end.
  /// </summary>
  private void OrderChain(ObjectList entries) {
    if (entries.Count <= 1) return;
    ObjectList ordered = new ObjectList();
    CertificateEntry4 current = (CertificateEntry4)entries[0];
    entries.RemoveAt(0);
    ordered.Add(current);
    while (true) {
      CertificateEntry4 previous = FindLinked(current, entries, true);
      if (previous != null) {
        current = previous;
        ordered.InsertAt(current, 0);
      } else break;
    }
    current = (CertificateEntry4)ordered[ordered.Count - 1];
    while (true) {
      CertificateEntry4 next = FindLinked(current, entries, false);
      if (next != null) {
        current = next;
        ordered.Add(current);
      } else break;
    }
    for (int index = 0; index < entries.Count; index++) ordered.Add(entries[index]);
    entries.Clear();
    for (int index = 0; index < ordered.Count; index++) entries.Add(ordered[index]);
  }

  /// <summary>
  /// A matched candidate is removed from entries, so each certificate is linked once and the loops
  /// in OrderChain end. This also keeps a self-signed certificate from matching itself, because the
  /// current entry is no longer in the list.
  /// </summary>
  private CertificateEntry4 FindLinked(CertificateEntry4 entry, ObjectList entries, bool findIssued) {
    string subject = CertificateStoreBase2.SubjectOf(entry.CertificateValue);
    string issuer = IssuerOf(entry.CertificateValue);
    if (findIssued) {
      for (int index = 0; index < entries.Count; index++) {
        CertificateEntry4 candidate = (CertificateEntry4)entries[index];
        string candidateSubject = CertificateStoreBase2.SubjectOf(candidate.CertificateValue);
        if (issuer.Equals(candidateSubject)) {
          entries.RemoveAt(index);
          return candidate;
        }
      }
    } else {
      for (int index = 0; index < entries.Count; index++) {
        CertificateEntry4 candidate = (CertificateEntry4)entries[index];
        string candidateIssuer = IssuerOf(candidate.CertificateValue);
        if (subject.Equals(candidateIssuer)) {
          entries.RemoveAt(index);
          return candidate;
        }
      }
    }
    return null;
  }

  /// <summary>
  /// The loop visits every entry, so later matches replace earlier ones. "*" ends on the last
  /// entry, and an exact or normalized case-insensitive subject match replaces any match. A
  /// substring match counts only while nothing has matched yet, and a thumbprint match replaces any
  /// match. No match throws 272.
  /// </summary>
  public override ProviderSettings FindCertificate(string subject, byte[] thumbprint) {
    CertificateEntry4 match = null;
    for (int index = 0; index < StoreEntries.Count; index++) {
      CertificateEntry4 entry = (CertificateEntry4)StoreEntries[index];
      string entrySubject = CertificateStoreBase2.SubjectOf(entry.CertificateValue);
      if (subject.Equals("*")) {
        match = entry;
      } else if (ByteArrayHelper.SameIgnoringCase(entrySubject, subject) || ByteArrayHelper.SameIgnoringCase(KeyCertificateCodec.NormalizeDistinguishedName(entrySubject), KeyCertificateCodec.NormalizeDistinguishedName(subject))) {
        match = entry;
      } else if (match == null && (entrySubject.ToLower(System.Globalization.CultureInfo.InvariantCulture).IndexOf(subject.ToLower(System.Globalization.CultureInfo.InvariantCulture), StringComparison.Ordinal) > -1 || KeyCertificateCodec.NormalizeDistinguishedName(entrySubject).ToLower(System.Globalization.CultureInfo.InvariantCulture).IndexOf(KeyCertificateCodec.NormalizeDistinguishedName(subject.ToLower(System.Globalization.CultureInfo.InvariantCulture)), StringComparison.Ordinal) > -1)) {
        match = entry;
      }
      if (ByteArrayHelper.BytesEqual(KeyCertificateCodec.StripEnvelope(thumbprint), EncodedOf(entry.CertificateValue))) {
        match = entry;
      }
    }
    ProviderSettings settings = new ProviderSettings();
    if (match != null) {
      CurrentAlias = CertificateStoreBase2.SubjectOf(match.CertificateValue);
      byte[] encoded = EncodedOf(match.CertificateValue);
      settings.K(encoded);
      settings.t(NotBeforeOf(match.CertificateValue));
      settings.R(NotAfterOf(match.CertificateValue));
      settings.f(ExtensionsOf(match.CertificateValue));
      settings.SetCertificateIssuer(IssuerOf(match.CertificateValue));
      settings.i(IssuerDisplayNameOf(match.CertificateValue));
      settings.SetStoreAlias(match.KeyId);
      settings.a(SignatureAlgorithmNameOf(match.CertificateValue));
      settings.M(SignatureAlgorithmIdOf(match.CertificateValue));
      settings.SetCertificateSerialNumber(SerialNumberOf(match.CertificateValue));
      settings.l(PublicKeyAlgorithmOf(match.CertificateValue));
      settings.SetCertificateSubject(CurrentAlias);
      settings.W(CertificateStoreBase2.SubjectDisplayNameOf(match.CertificateValue));
      settings.u(KeyCertificateCodec.DecryptToText("MD5", encoded));
      settings.J(KeyCertificateCodec.DecryptToText("SHA1", encoded));
      settings.P(KeyCertificateCodec.DecryptToText("SHA256", encoded));
      settings.VW(VersionOf(match.CertificateValue));
      settings.b(match.DisplayName);
    } else {
      throw new CryptoException(272, "Cannot find specified certificate.");
    }
    // The encoded settings are kept in ResultBytes as well as returned.
    ResultBytes = settings.GetEncoded();
    return settings;
  }
}

}
