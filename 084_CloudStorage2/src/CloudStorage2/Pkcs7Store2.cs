/*
 * Loads certificates from PKCS#7 signed data and keeps them in the inherited entries list. The
 * data can be raw bytes, a P7B text block, a PKCS #7 SIGNED DATA text block, or, for type 11, a
 * file name. After loading, OrderChain arranges the entries along the issuer links. The static
 * NewSignedData and AppendCertificate build such a structure for output, and GetSigningCertificate
 * returns the certificate that has an issuer in the store but issues none.
 */
using System;
using System.Globalization;

namespace CloudStorage2 {
#pragma warning disable CS0628


    /// <summary>
    /// <para>The certificate store based on PKCS#7 encoded data.</para>
    /// </summary>
    /// 
#pragma warning disable CS1591
    internal sealed class Pkcs7Store2 : CertificateStoreBase, IClientSession, System.IDisposable {
        protected internal Pkcs7Store2() {
        }

        /// <summary>
        /// Loads PKCS#7 data.
        /// </summary>
        /// <param name="type">Blob type, 11 loads the data from a file.</param>
        /// <param name="data">Data to initialize, or the file name.</param>
        /// <param name="password">Password</param>
        public override void OpenStore(int type, byte[] data, string password) {
            // For type 11, data holds a UTF-8 file name. A name rejected by
            // NetHelpers.IsValidFormat gives code 303 and any read failure gives 305; both
            // messages show only the file's name.
            if (type == 11) {
                string filename = StringUtil.Utf8Text(data);
                LocalFileInfo file = new LocalFileInfo(filename);

                if (!NetHelpers.IsValidFormat(filename)) {
                    throw new CodecException(303, "Could not open file (" + file.GetFileName() + ").");
                }

                try {
                    data = CertificateIssuer.ReadFileBytes2(filename);
                }
                catch (Exception) {
                    throw new CodecException(305, "Could not read file (" + file.GetFileName() + ").");
                }
            }

            byte[] beginHeader = StringUtil.Utf8Bytes("-----BEGIN PKCS7-----");
            byte[] endHeader = StringUtil.Utf8Bytes("-----END PKCS7-----");

            // A P7B block starts right at the first byte. The text between the markers, without
            // surrounding CR and LF bytes, is decoded with StringUtil.DecodeFormat mode 1.
            if (ByteBuffer3.RangesEqual(beginHeader, 0, data, 0, beginHeader.Length)) {
                // handle .p7b files
                int content = beginHeader.Length;

                while (content < data.Length &&
                    (data[content] == 13 || data[content] == 10)) content++;

                int end = ByteBuffer3.IndexOf(data, endHeader, 0, data.Length);

                if (end < 0)
                    throw new CodecException(0, "Cannot find \'-----END PKCS7-----\' in the P7B file.");

                // end starts at the first byte of the end marker. Stepping back and skipping CR
                // (13) and LF (10) bytes leaves end on the last body byte. Example: a 21-byte
                // header, then \r\n, then ABCD, then \r\n and the marker at index 29. Here content
                // moves from 21 to 23, end moves from 28 to 26, and 4 bytes are sliced.
                end--;

                while (end >= 0 &&
                    (data[end] == 13 || data[end] == 10)) end--;

                data = StringUtil.DecodeFormat(1, StringUtil.SliceBytes(data, content, end - content + 1));
            }
            else if (StringUtil.IsPrintable(data)) {
                string text = StringUtil.Utf8Text(data);
                int start = text.IndexOf("-----BEGIN PKCS #7 SIGNED DATA-----", StringComparison.Ordinal);

                if (start >= 0) {
                    int lastEnd = text.IndexOf("-----END PKCS #7 SIGNED DATA-----", start, StringComparison.Ordinal);
                    if (lastEnd > start) {
                        start += "-----BEGIN PKCS #7 SIGNED DATA-----".Length;
                        text = StringUtil.Slice(text, start, lastEnd);
                        text = text.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", "");
                        try {
                            byte[] decoded = StringUtil.FromBase64Text(text);
                            data = decoded;
                        }
                        catch (Exception) {

                        }
                    }
                }
            }

            LoadPkcs7(data);
        }

        private void LoadPkcs7(byte[] data) {
            EncapsulatedContentInfo cerfile = new EncapsulatedContentInfo();
            // Anything whose outer content is not signed data raises 271. Each certificate child
            // becomes an entry keyed by its subject.
            cerfile.Decode(data);

            if (!(cerfile.Trailer.Inner is SignedDataContent3)) {
                throw new CodecException(271, "Blob is not a correct PKCS7 structure.");
            }

            SignedDataContent3 cerfiledata = (SignedDataContent3)cerfile.Trailer.Inner;

            for (int i = 0; i < cerfiledata.Certificates.ChildCount(); i++) {
                CertificateEntry3 certrecord = new CertificateEntry3();
                certrecord.certificateRecord = (ExtendedCertificateOrCertificate)cerfiledata.Certificates.GetChild(i);
                certrecord.subjectName = CertificateStoreBase.GetSubjectKey(certrecord.certificateRecord);
                this.entries.Add(certrecord);
            }

            OrderChain(this.entries);
        }

        /// <summary>
        /// Puts the list in chain order: issuers of the first entry are added to the front, then
        /// certificates it issued are added to the back. Entries that fit neither chain follow them
        /// in their original order.
        /// </summary>
        private void OrderChain(ObjectList2 list) {
            // Because each linked entry is removed from the list when taken, neither walk can
            // revisit an entry, and both walks end after at most as many steps as there are
            // entries.
            if (list.Count <= 1) return;

            ObjectList2 ordered = new ObjectList2();

            CertificateEntry3 current = (CertificateEntry3)list[0];
            list.RemoveAt(0);
            ordered.Add(current);
            while (true) {
                // Example: for entries B, C, A where A issued B, the upward walk takes A. It then
                // stops, because no remaining entry has A's issuer as its subject.
                CertificateEntry3 next = TakeLinked(current, list, true);

                if (next != null) {
                    current = next;
                    ordered.S(current, 0);
                }
                else {
                    break;
                }
            }

            // The downward walk starts from the first entry, now at the end of the list, so
            // children are added after the whole upward path.
            current = (CertificateEntry3)ordered[ordered.Count - 1];
            while (true) {
                CertificateEntry3 next = TakeLinked(current, list, false);

                if (next != null) {
                    current = next;
                    ordered.Add(current);
                }
                else {
                    break;
                }
            }

            // Entries not linked to the first certificate are kept in their original relative
            // order after the linked ones.
            for (int i = 0; i < list.Count; i++) ordered.Add(list[i]);
            list.Clear();
            for (int i = 0; i < ordered.Count; i++) list.Add(ordered[i]);
        }

        private CertificateEntry3 TakeLinked(CertificateEntry3 entry, ObjectList2 list, bool findParent) {
            // The local names are crossed: issuerString holds this entry's subject key and
            // subjectString holds its issuer key. Looking for a parent compares the issuer key
            // with the subjects of the others, and looking for a child compares the subject key
            // with their issuers.
            string issuerString = CertificateStoreBase.GetSubjectKey(entry.certificateRecord);
            string subjectString = GetIssuerKey(entry.certificateRecord);

            if (findParent) {
                for (int i = 0; i < list.Count; i++) {
                    CertificateEntry3 temp = (CertificateEntry3)list[i];
                    string tst = CertificateStoreBase.GetSubjectKey(temp.certificateRecord);

                    if (subjectString.Equals(tst)) {
                        list.RemoveAt(i);
                        return temp;
                    }
                }
            }
            else {
                for (int i = 0; i < list.Count; i++) {
                    CertificateEntry3 temp = (CertificateEntry3)list[i];
                    string tst = GetIssuerKey(temp.certificateRecord);

                    if (issuerString.Equals(tst)) {
                        list.RemoveAt(i);
                        return temp;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same matching as the base subject search, but with no selected-entry shortcut and no
        /// breaks. With "*" the last entry wins, and a later exact or byte match replaces an
        /// earlier one. The active key is never re-selected here.
        /// </summary>
        public override Pkcs12Context FindCertificateBySubject(string subject, byte[] publicKey) {
            CertificateEntry3 match = null;

            for (int i = 0; i < this.entries.Count; i++) {
                CertificateEntry3 entry = (CertificateEntry3)this.entries[i];
                string fn = CertificateStoreBase.GetSubjectKey(entry.certificateRecord);

                if (subject.Equals("*")) {
                    match = entry;
                }
                else if (StringUtil.EqualsNoCase(fn, subject) || StringUtil.EqualsNoCase(CertificateIssuer.NormalizeDistinguishedName(fn), CertificateIssuer.NormalizeDistinguishedName(subject))) {
                    match = entry;
                }
                else if (match == null && (fn.ToLower(CultureInfo.InvariantCulture).IndexOf(subject.ToLower(CultureInfo.InvariantCulture), StringComparison.Ordinal) > -1 ||
                    CertificateIssuer.NormalizeDistinguishedName(fn).ToLower(CultureInfo.InvariantCulture).IndexOf(CertificateIssuer.NormalizeDistinguishedName(subject.ToLower(CultureInfo.InvariantCulture)), StringComparison.Ordinal) > -1)) {
                    match = entry;
                }

                if (StringUtil.SameBytes(CertificateIssuer.UnwrapPemBlock(publicKey), this.GetEncodedData(entry.certificateRecord))) {
                    match = entry;
                }
            }

            Pkcs12Context result = new Pkcs12Context();

            if (match != null) {
                this.currentSubject = CertificateStoreBase.GetSubjectKey(match.certificateRecord);

                byte[] data = this.GetEncodedData(match.certificateRecord);

                result.SetEncodedBytes(data);
                result.SetAlgorithmName(this.GetNotBefore(match.certificateRecord));
                result.SetFriendlyName(this.GetNotAfter(match.certificateRecord));
                result.SetInnerNode(this.GetExtensions(match.certificateRecord));
                result.SetLocalKeyId(this.GetIssuerKey(match.certificateRecord));
                result.SetDisplayName(this.GetIssuerName(match.certificateRecord));
                result.SetCertificateType(match.subjectName);
                result.SetSecretBagType(this.GetSignatureAlgorithm(match.certificateRecord));
                result.SetVersion(this.GetVersion(match.certificateRecord));
                result.SetKeyLabel(this.GetSerialHex(match.certificateRecord));
                result.SetPbeParams(this.GetPublicKeyAlgorithm(match.certificateRecord));
                result.SetMacAlgorithm(this.currentSubject);
                result.SetAlias(CertificateStoreBase.GetSubjectName(match.certificateRecord));
                result.SetIterationText(CertificateIssuer.DecryptToText("MD5", data));
                result.SetSalt(CertificateIssuer.DecryptToText("SHA1", data));
                result.SetAttributeValue(CertificateIssuer.DecryptToText("SHA256", data));
                result.SetPassword(this.GetVersionLabel(match.certificateRecord));
                result.SetEncryptionScheme(match.issuerName);
            }
            else {
                throw new CodecException(272, "Cannot find specified certificate.");
            }

            this.lastResult = result.GetEncodedBytes();

            return result;
        }

        /// <summary>
        /// Creates new signed data structure.
        /// </summary>
        /// <seealso cref="AppendCertificate(EncapsulatedContentInfo, byte[])"/>
        public static EncapsulatedContentInfo NewSignedData() {
            EncapsulatedContentInfo info = new EncapsulatedContentInfo();
            info.Trailer = new ExplicitContent();

            SignedDataContent3 signedData = new SignedDataContent3();
            info.Trailer.Inner = signedData;
            // Sets the inner content type to the PKCS#7 data OID and the outer content type to the
            // PKCS#7 signedData OID.
            signedData.Content.Info.oid = "1.2.840.113549.1.7.1";
            signedData.Content.Info.SetConstructed(false);
            signedData.Content.Trailer.SetConstructed(false);

            info.Info.oid = "1.2.840.113549.1.7.2";

            return info;
        }

        /// <summary>
        /// Adds a certificate to the signed data structure.
        /// </summary>
        /// <seealso cref="NewSignedData()" />
        /// <param name="info">The signed data structure.</param>
        /// <param name="certificate">The encoded certificate.</param>
        public static void AppendCertificate(EncapsulatedContentInfo info, byte[] certificate) {
            // Works on an empty EncapsulatedContentInfo as well as one from NewSignedData: a
            // missing trailer or signed data is created with the same content settings. An Inner
            // of any other type makes the cast throw.
            if (info.Trailer == null) {
                info.Trailer = new ExplicitContent();
            }

            SignedDataContent3 signedData = (SignedDataContent3)info.Trailer.Inner;
            if (signedData == null) {
                signedData = new SignedDataContent3();
                info.Trailer.Inner = signedData;
                signedData.Content.Info.oid = "1.2.840.113549.1.7.1";
                signedData.Content.Info.SetConstructed(false);
                signedData.Content.Trailer.SetConstructed(false);
            }

            ExtendedCertificateOrCertificate entry = new ExtendedCertificateOrCertificate();
            SignedContentInfo content = new SignedContentInfo();
            // The bytes must be one DER certificate; a decoding failure propagates to the caller.
            content.Decode(certificate);
            entry.Certificate = content;

            signedData.Certificates.AddChild(entry);
        }

        /// <summary>
        /// Returns the encoded certificate that issues no other certificate of the store.
        /// </summary>
        public byte[] GetSigningCertificate() {
            if (this.entries.Count == 0) return null;

            try {
                string[] treeA = new string[this.entries.Count];
                string[] treeB = new string[this.entries.Count];

                for (int i = 0; i < this.entries.Count; i++) {
                    treeA[i] = GetIssuerKey(((CertificateEntry3)this.entries[i]).certificateRecord);
                    treeB[i] = CertificateStoreBase.GetSubjectKey(((CertificateEntry3)this.entries[i]).certificateRecord);
                }

                for (int i = 0; i < this.entries.Count; i++) {
                    bool hasIssuer = false;
                    bool issuesOther = false;

                    for (int j = 0; j < this.entries.Count; j++) {
                        if (i == j) continue;

                        // Index j never equals i, so a self-issued certificate does not count as
                        // its own issuer.
                        if (!hasIssuer && treeA[i].Equals(treeB[j])) hasIssuer = true;
                        if (!issuesOther && treeB[i].Equals(treeA[j])) issuesOther = true;
                    }

                    if (hasIssuer && !issuesOther) return this.GetEncodedData(((CertificateEntry3)this.entries[i]).certificateRecord);
                }
            }
            catch (Exception) {
            }

            return null;
        }
    }
#pragma warning restore CS1591
}
