/*
 * Builds and validates X.509 certificate chains. A chain starts from the certificate's own chain
 * and is extended with issuers from trust, policy and extra (system) certificate lists. It is then
 * checked for validity periods, CA constraints, required extended key usages, root trust and
 * revocation, with the outcome gathered into a status bit mask, a result code and a status text.
 * The three certificate lists are loaded lazily and cached, and each setter that changes one of
 * their inputs clears the matching cache so the next getter reloads. VerifyCertificate runs
 * BuildChain then ValidateChain, and revocation data comes through an optional fetcher delegate or
 * plain HTTP.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using nsoftware.CloudStorage.InternalSecInfoList;
using nsoftware.CloudStorage.InternalOIDStruct;
using nsoftware.CloudStorage.InternalCertificatePolicyStruct;
using nsoftware.CloudStorage.InternalRevocationList;
using nsoftware.CloudStorage.InternalRevokedCertificates;


namespace CloudStorage2 {
internal sealed class CertificateChainValidator {
  /// <summary>
  /// Loads the PEM certificates in trustFilePath on first use, appends intermediate certificates
  /// (selected by extraCertsEnabled) and drops ignored subjects, then caches the list. With an
  /// empty path it returns whatever is cached, which is null after SetTrustFilePath.
  /// </summary>
  private System.Collections.Generic.List<Certificate4> GetTrustCertificates() {
    if (trustCertificates == null && !String.IsNullOrEmpty(trustFilePath)) {
      trustCertificates = KeyCertificateCodec.SplitPemCertificates(trustFilePath);
      trustCertificates.AddRange(KeyCertificateCodec.GetIntermediateCertificates(extraCertsEnabled));
      RemoveIgnored(trustCertificates, ignoredSubjects);
    }
    return trustCertificates;
  }

  /// <summary>
  /// Clearing the cache makes the next GetTrustCertificates read the new file.
  /// </summary>
  public void SetTrustFilePath(string path) {
    trustFilePath = path;
    trustCertificates = null;
  }

  private System.Collections.Generic.List<Certificate4> GetPolicyCertificates() {
    if (policyCertificates == null && !String.IsNullOrEmpty(policyFilePath)) {
      policyCertificates = KeyCertificateCodec.SplitPemCertificates(policyFilePath);
      RemoveIgnored(policyCertificates, ignoredSubjects);
    }
    return policyCertificates;
  }

  public void SetPolicyFilePath(string path) {
    policyFilePath = path;
    policyCertificates = null;
  }

  /// <summary>
  /// Ignored subjects are filtered out when a list is loaded, so every cached list must be dropped
  /// to apply the new filter.
  /// </summary>
  public void SetIgnoredSubjects(string subjects) {
    ignoredSubjects = subjects;
    policyCertificates = null;
    trustCertificates = null;
    extraCertificates = null;
  }

  /// <summary>
  /// Unlike the trust and policy getters, this loads even when extraCertFile is empty, so the list
  /// always comes from LoadSystemCertificates.
  /// </summary>
  public System.Collections.Generic.List<Certificate4> GetExtraCertificates() {
    if (extraCertificates == null) {
      extraCertificates = KeyCertificateCodec.LoadSystemCertificates(extraCertFile, extraCertsEnabled);
      RemoveIgnored(extraCertificates, ignoredSubjects);
    }
    return extraCertificates;
  }

  public void SetExtraCertFile(string path) {
    extraCertFile = path;
    extraCertificates = null;
  }

  /// <summary>
  /// Only the extra list is reset here; a trust list that is already cached keeps the intermediates
  /// chosen under the earlier value until its own cache is cleared.
  /// </summary>
  public void SetExtraCertsEnabled(bool enabled) {
    extraCertsEnabled = enabled;
    extraCertificates = null;
  }

  public void SetVerificationFlags(int flags) {
    verificationFlags = flags;
  }

  public void SetProposedUsage(string usage) {
    requiredUsages = usage;
  }

  public void SetRevocationMode(int mode) {
    revocationMode = mode;
  }

  public void SetUseWindowsVerifier(bool use) {
    useWindowsVerifier = use;
  }

  /// <summary>
  /// Any exception from building or validating ends up as result 275 with the message in
  /// errorText[0]. Revocation failures are caught inside ValidateChain instead, because certStatus
  /// is passed as null.
  /// </summary>
  public uint VerifyCertificate(Certificate4 certificate, string[] errorText, string[] statusText) {
    uint result = TlsUtilities.ZeroUInt;
    try {
      int[] status = new int[1];
      System.Collections.Generic.List<Certificate4> chain = BuildChain(certificate);
      result = ValidateChain(chain, status, statusText, null);
    } catch (Exception ex) {
      errorText[0] = "Error verifying certificate chain: " + CryptoException.ExceptionMessage(ex);
      result = 275;
    }
    return result;
  }

  /// <summary>
  /// Each certificate is re-created from its raw bytes, so removing ignored subjects edits this new
  /// list and not the certificate's own chain. Extension runs trust list, then policy list, then
  /// extra list. Only the policy step's result is kept, and the extra list is consulted only when
  /// the policy step added nothing.
  /// </summary>
  public System.Collections.Generic.List<Certificate4> BuildChain(Certificate4 certificate) {
    System.Collections.Generic.List<Certificate4> chain = new System.Collections.Generic.List<Certificate4>();
    Certificate4[] certificates = certificate.GetChain();
    for (int index = 0; index < certificates.Length; index++) chain.Add(new Certificate4(certificates[index].GetRawCertificate()));
    RemoveIgnored(chain, ignoredSubjects);
    bool extended = false;
    if (!String.IsNullOrEmpty(trustFilePath)) {
      KeyCertificateCodec.ExtendChainWithIssuers(chain, GetTrustCertificates());
    }
    if (!String.IsNullOrEmpty(policyFilePath)) extended = KeyCertificateCodec.ExtendChainWithIssuers(chain, GetPolicyCertificates());
    if (useSystemStore && !extended) KeyCertificateCodec.ExtendChainWithIssuers(chain, GetExtraCertificates());
    return chain;
  }

  /// <summary>
  /// The chain must be non-empty, because chain[0] and the last element are read unconditionally.
  /// Checks OR bits into status[0] and, when certStatus is given, per-certificate bits at the same
  /// index as the chain. The final branch chain turns those bits into the returned code and
  /// statusText[0].
  /// </summary>
  public uint ValidateChain(System.Collections.Generic.List<Certificate4> chain, int[] status, string[] statusText, int[] certStatus) {
    uint result = TlsUtilities.ZeroUInt;
    // Stops at the first trusted certificate. For example, [leaf, trusted intermediate, root]
    // becomes [leaf, trusted intermediate], so the root is never checked.
    if (!validateFullChain) {
      System.Collections.Generic.List<Certificate4> trimmed = new System.Collections.Generic.List<Certificate4>();
      for (int index = 0; index < chain.Count; index++) {
        trimmed.Add(chain[index]);
        if (IsTrusted(chain[index])) break;
      }
      chain = trimmed;
    }
    for (int index = 0; index < chain.Count; index++) {
      // Any nonzero CheckValidity result marks chain bit 1 (the validity-period failure reported
      // below) and per-certificate bit 2.
      if (chain[index].CheckValidity(validationTime) != 0) {
        status[0] |= 1;
        if (certStatus != null) certStatus[index] |= 2;
      }
    }
    if (checkCaConstraints) {
      // Index 0 is the end-entity certificate, so only the issuers from index 1 on must be CAs
      // with a certificate-signing key usage.
      for (int index = 1; index < chain.Count; index++) {
        Certificate4 ca = chain[index];
        if (!ca.GetBasicConstraints().Flag) {
          status[0] |= 1024;
          if (certStatus != null) certStatus[index] |= 8;
        }
        if (!ca.GetKeyUsageText().Contains("Certificate Signing")) {
          status[0] |= 16;
          if (certStatus != null) certStatus[index] |= 8;
        }
      }
    }
    // Every comma-separated required usage must appear among the leaf's extended key usages. For
    // example, required "a,b" against available "a" sets bit 16 for "b".
    if (!String.IsNullOrEmpty(requiredUsages)) {
      string[] required = ByteArrayHelper.SplitAt(requiredUsages, ",");
      string[] available = ByteArrayHelper.SplitAt(chain[0].GetExtendedKeyUsage(), ",");
      for (int index = 0; index < required.Length; index++) {
        object[] items = available;
        if (!ByteArrayHelper.ArrayContains(items, (object)required[index])) {
          status[0] |= 16;
          if (certStatus != null) certStatus[0] |= 8;
        }
      }
    }
    // Only the chain's last certificate decides trust. Bit 32 marks an untrusted root.
    bool trusted = IsTrusted(chain[chain.Count - 1]);
    if (!trusted) {
      status[0] |= 32;
      if (certStatus != null) certStatus[chain.Count - 1] |= 4;
    }
    // The platform verifier is tried only when trust is still missing and no fixed validationTime
    // is set. It replaces bit 32 with its own status instead of adding to it.
    if (useSystemStore && !trusted && String.IsNullOrEmpty(validationTime)) {
      if (CryptoBase.IsWindowsPlatform() && useWindowsVerifier) {
        int trustStatus = 0;
        int infoStatus = 0;
        KeyCertificateCodec.ReadDimensions(chain[chain.Count - 1].GetNativeHandle(), ref trustStatus, ref infoStatus);
        status[0] = (status[0] & ~32) | trustStatus;
      } else if (KeyCertificateCodec.IsCryptoFrameworkAvailable()) {
        byte[][] encoded = new byte[chain.Count][];
        for (int index = 0; index < chain.Count; index++) {
          encoded[index] = chain[index].GetRawCertificate();
        }
        int trustResult = KeyCertificateCodec.EvaluateClientTrust(encoded);
        // A platform result of 1 or 4 counts as success and clears the untrusted bit. Any other
        // value is ORed in as is.
        status[0] = (status[0] & ~32) | ((trustResult == 1 || trustResult == 4) ? 0 : trustResult);
      }
    }
    // Flag 1 waives validity-period failures, both in the chain status and in every
    // per-certificate entry.
    if ((verificationFlags & 1) != 0) {
      status[0] &= ~1;
      if (certStatus != null) {
        for (int index = 0; index < certStatus.Length; index++) certStatus[index] &= ~2;
      }
    }
    // Flag 16 accepts an untrusted root when the last certificate is equivalent to itself.
    if ((verificationFlags & 16) != 0) {
      if (chain[chain.Count - 1].IsEquivalentToSelf()) {
        status[0] &= ~32;
        if (certStatus != null) {
          for (int index = 0; index < certStatus.Length; index++) certStatus[index] &= ~4;
        }
      }
    }
    // A revocation failure sets bit 1048576 and takes its result code and text from the exception.
    // The branch below keeps these unless a validity failure overrides them.
    try {
      CheckRevocation(chain, certStatus);
    } catch (CryptoException ex) {
      status[0] |= 1048576;
      result = (uint)ex.Code();
      statusText[0] = ex.MessageText();
    }
    // The validity bit has precedence over everything, including a revocation failure.
    if ((status[0] & 1) != 0) {
      result = TlsUtilities.UIntMarkerOne;
      statusText[0] = "A required certificate is not within its validity period.";
    } else if ((status[0] & 1048576) != 0) {
    } else if (status[0] != 0) {
      result = TlsUtilities.UIntMarkerTwo;
      statusText[0] = "A certification chain processed correctly but terminated in a root certificate not trusted by the trust provider.";
    } else if ((status[0] & 1024) != 0) {
      result = TlsUtilities.UIntMarkerTwo;
      statusText[0] = "The certificate or one of the certificates in the certificate chain has a policy constraints extension, and one of the issued certificates has a disallowed policy mapping extension or does not have a required issuance policies extension.";
    } else if ((status[0] & 16) != 0) {
      result = TlsUtilities.UIntMarkerTwo;
      statusText[0] = "The certificate or certificate chain is not valid for its proposed usage.";
    } else {
      result = TlsUtilities.ZeroUInt;
      statusText[0] = "OK";
    }
    return result;
  }

  /// <summary>
  /// Walks backwards so that RemoveAt does not shift unvisited entries. Each name is compared
  /// case-insensitively with GetKeyContainer, and an empty subject list leaves the list untouched.
  /// </summary>
  private void RemoveIgnored(System.Collections.Generic.List<Certificate4> certificates, string subjects) {
    if (String.IsNullOrEmpty(subjects)) return;
    string[] names = ByteArrayHelper.SplitText(subjects, ",", true, false);
    for (int index = certificates.Count - 1; index >= 0; index--) {
      for (int nameIndex = 0; nameIndex < names.Length; nameIndex++) {
        if (ByteArrayHelper.SameIgnoringCase(names[nameIndex], certificates[index].GetKeyContainer())) {
          certificates.RemoveAt(index);
          break;
        }
      }
    }
  }

  /// <summary>
  /// Only the policy list and, when useSystemStore is set, the extra list count as trust anchors.
  /// The trust-file list is used for chain building only.
  /// </summary>
  private bool IsTrusted(Certificate4 certificate) {
    System.Collections.Generic.List<Certificate4> candidates = GetPolicyCertificates();
    if (candidates != null) {
      for (int index = 0; index < candidates.Count; index++) {
        if (KeyCertificateCodec.IsSameCertificate(certificate, candidates[index])) return true;
      }
    }
    if (useSystemStore) {
      candidates = GetExtraCertificates();
      if (candidates != null) {
        for (int index = 0; index < candidates.Count; index++) {
          if (KeyCertificateCodec.IsSameCertificate(certificate, candidates[index])) return true;
        }
      }
    }
    return false;
  }

  public bool CheckOcsp(System.Collections.Generic.List<Certificate4> chain, bool required, string validationDate) {
    Certificate4 certificate = chain[0];
    if (certificate.HasOcspUrl()) return false;
    string url = certificate.GetOcspUrl();
    // An empty OCSP URL throws 280 when OCSP is required and otherwise returns false.
    if (url.Length == 0) {
      if (required) throw new CryptoException(280, "OCSP check failed: OCSP is not supported by the certificate.");
      return false;
    }
    // With a one-certificate chain the issuer is null, and QueryOcsp may then download it from the
    // CA-issuers URL.
    Certificate4 issuer = chain.Count > 1 ? chain[1] : null;
    try {
      QueryOcsp(certificate, issuer, validationDate);
    } catch (CryptoException ex) {
      // Every failure, including a revocation (900), is rethrown with code 280 and the same
      // message.
      throw new CryptoException(280, ex.MessageText());
    }
    return true;
  }

  public void QueryOcsp(Certificate4 certificate, Certificate4 issuer, string validationDate) {
    if (certificate.HasOcspUrl()) return;
    string ocspUrl = certificate.GetOcspUrl();
    if (ocspUrl.Length == 0) {
      throw new CryptoException(280, "OCSP check failed: OCSP is not supported by the certificate.");
    }
    string issuerName = KeyCertificateCodec.NormalizeDistinguishedName(certificate.GetIssuerName());
    string issuerUrl = certificate.GetCaIssuersUrl();
    // With no issuer given, the CA-issuers URL is fetched and loaded as a store with an empty
    // password. The issuer is the first certificate whose normalized subject equals the
    // certificate's normalized issuer name.
    if (issuer == null && issuerUrl.Length > 0) {
      byte[] issuerData = FetchRevocationData(certificate, issuer, "OCSP_ISSUER", issuerUrl, null, null);
      if (issuerData == null || issuerData.Length == 0) {
        throw new CryptoException(280, "Failed to get the issuer from the URL: " + issuerUrl);
      }
      CertificateStore2 store = new CertificateStore2();
      try {
        KeyCertificateCodec.LoadPfxWithPassword(store, issuerData, "");
      } catch (Exception) {
        throw new CryptoException(280, "Failed to decode the issuer certificate");
      }
      ObjectList certificates = store.GetCertificates();
      for (int index = 0; index < certificates.Count; index++) {
        CertificateWrapper wrapper = (CertificateWrapper)certificates[index];
        Certificate4 candidate = new Certificate4(wrapper.GetEncoded());
        string subjectName = KeyCertificateCodec.NormalizeDistinguishedName(candidate.GetSubjectName());
        if (issuerName.Equals(subjectName)) {
          issuer = candidate;
          break;
        }
      }
    }
    if (issuer == null) {
      throw new CryptoException(280, "Failed to find the issuer of the certificate: " + certificate.GetSubjectName());
    }
    // The request names the certificate by its issuer's key hash and its serial number. A hash
    // algorithm is set only when ocspHashAlgorithm is non-empty.
    OcspRequest request = new OcspRequest();
    request.SetIssuerKeyHash(issuer.GetRawCertificate());
    request.AddSerialNumber(certificate.GetRawCertificate());
    if (!String.IsNullOrEmpty(ocspHashAlgorithm)) request.SetHashAlgorithm(ocspHashAlgorithm);
    byte[] requestData = request.Encode();
    System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
    headers.Add("Content-Type");
    headers.Add("application/ocsp-request");
    byte[] responseData = FetchRevocationData(certificate, issuer, "OCSP", ocspUrl, headers, requestData);
    if (responseData == null || responseData.Length == 0) {
      throw new CryptoException(280, "Failed to get a valid response from the OCSP endpoint: " + ocspUrl);
    }
    request.ParseResponse(responseData);
    System.Collections.Generic.List<SingleResponse2> responses = request.GetCertificateIds();
    int count = responses.Count;
    // Exactly one single response must come back, matching the single serial number requested.
    if (count != 1) throw new CryptoException(280, "OCSP response doesn't match request");
    SingleResponse2 response = responses[0];
    // Status 0 means good, 1 revoked and 2 unknown.
    if (response.certStatus == 0) {
      return;
    }
    if (response.certStatus == 1) {
      // When validationDate is given and the revocation time is later than it, the certificate
      // counts as good at that date. Otherwise revocation throws 900.
      if (!String.IsNullOrEmpty(validationDate)) {
        DateTime checkDate = DateValue.ParseUniversal(validationDate);
        DateTime revocationDate = DateValue.ParseExactCore(response.revokedInfo.revocationTime, new string[] {"yyyyMMddHHmmss"}, true);
        if (revocationDate.CompareTo(checkDate) > 0) {
          return;
        }
      }
      throw new CryptoException(900, "The certificate was revoked. The revocation date is: " + response.revokedInfo.revocationTime + ". Reason: " + response.revokedInfo.revocationReason.ToString());
    } else if (response.certStatus == 2) {
      throw new CryptoException(280, "Unknown certificate");
    }
  }

  /// <summary>
  /// A self-equivalent last certificate is skipped when the chain has more than one. The first
  /// certificate without CRL URLs ends the whole check: it throws when CRLs are required and
  /// otherwise returns without checking the rest.
  /// </summary>
  public void CheckCrl(System.Collections.Generic.List<Certificate4> chain, bool required, string validationDate) {
    int count = chain.Count;
    if (count > 1 && chain[count - 1].IsEquivalentToSelf()) count--;
    for (int index = 0; index < count; index++) {
      Certificate4 certificate = chain[index];
      Certificate4 issuer = index + 1 < chain.Count ? chain[index + 1] : null;
      System.Collections.Generic.List<string> crlUrls = certificate.GetCrlUrls();
      if (crlUrls.Count == 0) {
        if (required) throw new CryptoException(280, "CRL check failed: CRL is not supported by the certificate.");
        return;
      }
      try {
        CheckCrlForCertificate(certificate, issuer, validationDate, 1);
      } catch (CryptoException ex) {
        throw new CryptoException(280, ex.MessageText());
      }
    }
  }

  /// <summary>
  /// Tries each CRL URL in order. Mode 1 stops after the first URL that succeeds, mode 2 tries
  /// every URL and ignores errors other than 900 and 301, and mode 3 rethrows any error at once. It
  /// succeeds when at least one URL yields a CRL with a valid signature in which the certificate is
  /// not revoked.
  /// </summary>
  private void CheckCrlForCertificate(Certificate4 certificate, Certificate4 issuer, string validationDate, int mode) {
    System.Collections.Generic.List<string> urls = certificate.GetCrlUrls();
    byte[] crlData = null;
    string triedUrls = "";
    int successCount = 0;
    for (int index = 0; index < urls.Count; index++) {
      try {
        string url = urls[index];
        triedUrls = triedUrls + (index > 0 ? ", " : "") + url;
        crlData = FetchRevocationData(certificate, issuer, "CRL", url, null, null);
        if (crlData == null || crlData.Length == 0) {
          throw new CryptoException(280, "Failed to get a valid response from the CRL endpoint: " + url);
        }
        PfxReader crl = new PfxReader();
        crl.ParseStoreData(crlData);
        // Checked inside the URL loop, so with no issuer each URL fails the same way.
        if (issuer == null) {
          throw new CryptoException(280, "Failed to find the issuer of the certificate: " + certificate.GetSubjectName());
        }
        bool signatureValid = false;
        // An exception while verifying the CRL signature is treated as an invalid signature.
        try {
          signatureValid = KeyCertificateCodec.VerifySignatureValue(issuer, crl.macData, crl.encodedData, crl.keyMaterial);
        } catch (Exception) {
        }
        if (!signatureValid) {
          throw new CryptoException(280, "Invalid signature over the CRL.");
        }
        byte[] serialNumber = ByteArrayHelper.EncodeText(certificate.GetSignatureAlgorithm());
        // bagList holds the revoked serial numbers and friendlyNames holds the revocation time at
        // the same index.
        for (int entry = 0; entry < crl.bagList.Count; entry++) {
          if (KeyCertificateCodec.AreIntegersEqual((byte[])(crl.bagList[entry]), serialNumber)) {
            if (!String.IsNullOrEmpty(validationDate)) {
              DateTime checkDate = DateValue.ParseUniversal(validationDate);
              DateTime revocationDate = DateValue.ParseExactCore((string)(crl.friendlyNames[entry]), new string[] {"yyyyMMddHHmmss"}, true);
              // A revocation later than validationDate means the certificate was still good then.
              // The scan stops and the URL counts as a success.
              if (revocationDate.CompareTo(checkDate) > 0) {
                break;
              }
            }
            throw new CryptoException(900, "The certificate was revoked. The revocation date is: " + crl.friendlyNames[entry]);
          }
        }
        successCount++;
        if (mode == 1) {
          break;
        }
      } catch (CryptoException ex) {
        if (mode == 3) throw ex;
        if (ex.Code() == 900) throw ex;
        if (ex.Code() == 301) throw ex;
      } catch (Exception ex) {
        if (mode == 3) throw new CryptoException(280, CryptoException.ExceptionMessage(ex));
      }
    }
    // The message lists every URL tried, separated by commas.
    if (successCount == 0) throw new CryptoException(280, "Failed to get a valid response from the CRL endpoint: " + triedUrls);
  }

  /// <summary>
  /// Mode 0 or an empty chain skips revocation. Modes 1 to 7 pick a fixed CRL/OCSP strategy.
  /// Otherwise bits 256 and 512 ask for CRL checks (512 also demands a CRL), and bits 1024 and 2048
  /// ask for OCSP checks (2048 also demands OCSP).
  /// </summary>
  private void CheckRevocation(System.Collections.Generic.List<Certificate4> chain, int[] certStatus) {
    if (revocationMode == 0 || chain.Count == 0) return;
    int count = chain.Count;
    Certificate4 last = chain[count - 1];
    // The last certificate is not checked when it is a self-equivalent root of a longer chain or
    // is trusted, since it has no issuer above it to consult.
    if ((count > 1 && last.IsEquivalentToSelf()) || IsTrusted(last)) count--;
    CryptoException firstError = null;
    for (int index = 0; index < count; index++) {
      try {
        Certificate4 certificate = chain[index];
        Certificate4 issuer = index + 1 < chain.Count ? chain[index + 1] : null;
        bool hasOcsp = !String.IsNullOrEmpty(certificate.GetOcspUrl());
        bool hasCrl = certificate.GetCrlUrls().Count > 0;
        // Modes 1 and 2 skip certificates without the needed URL and check strictly. Mode 3 runs
        // both checks where available. Modes 4 and 5 each run one lenient check.
        if (revocationMode == 1) {
          if (!hasCrl) continue;
          CheckCrlForCertificate(certificate, issuer, validationTime, 3);
        } else if (revocationMode == 2) {
          if (!hasOcsp) continue;
          QueryOcsp(certificate, issuer, validationTime);
        } else if (revocationMode == 3) {
          if (hasCrl) {
            CheckCrlForCertificate(certificate, issuer, validationTime, 3);
          }
          if (hasOcsp) {
            QueryOcsp(certificate, issuer, validationTime);
          }
        } else if (revocationMode == 4) {
          if (hasCrl) {
            CheckCrlForCertificate(certificate, issuer, validationTime, 2);
          }
        } else if (revocationMode == 5) {
          if (hasOcsp) {
            QueryOcsp(certificate, issuer, validationTime);
          }
        } else if (revocationMode == 6) {
          // Mode 6 falls back from CRL to OCSP, and mode 7 is the same with OCSP first. Only codes
          // 900 (revoked) and 301 stop the fallback, and the certificate fails only when neither
          // method succeeds.
          if (!hasCrl && !hasOcsp) continue;
          if (hasCrl) {
            try {
              CheckCrlForCertificate(certificate, issuer, validationTime, 2);
              continue;
            } catch (CryptoException crlError) {
              if (crlError.Code() == 900) throw crlError;
              if (crlError.Code() == 301) throw crlError;
            }
          }
          if (hasOcsp) {
            try {
              QueryOcsp(certificate, issuer, validationTime);
              continue;
            } catch (CryptoException ocspError) {
              if (ocspError.Code() == 900) throw ocspError;
              if (ocspError.Code() == 301) throw ocspError;
            }
          }
          throw new CryptoException(280, "CRL/OCSP check failed for the certificate [" + certificate.GetSubjectName() + "]");
        } else if (revocationMode == 7) {
          if (!hasCrl && !hasOcsp) continue;
          if (hasOcsp) {
            try {
              QueryOcsp(certificate, issuer, validationTime);
              continue;
            } catch (CryptoException ocspError) {
              if (ocspError.Code() == 900) throw ocspError;
              if (ocspError.Code() == 301) throw ocspError;
            }
          }
          if (hasCrl) {
            try {
              CheckCrlForCertificate(certificate, issuer, validationTime, 2);
              continue;
            } catch (CryptoException crlError) {
              if (crlError.Code() == 900) throw crlError;
              if (crlError.Code() == 301) throw crlError;
            }
          }
          throw new CryptoException(280, "CRL/OCSP check failed for the certificate [" + certificate.GetSubjectName() + "]");
        } else if ((revocationMode & 256) != 0 || (revocationMode & 512) != 0) {
          if (!hasCrl) {
            if ((revocationMode & 512) != 0) {
              throw new CryptoException(280, "CRL is not available for the certificate [" + certificate.GetSubjectName() + "]");
            }
          } else {
            CheckCrlForCertificate(certificate, issuer, validationTime, 1);
          }
        }
        if ((revocationMode & 1024) != 0 || (revocationMode & 2048) != 0) {
          if (!hasOcsp) {
            if ((revocationMode & 2048) != 0) {
              throw new CryptoException(280, "OCSP is not available for the certificate [" + certificate.GetSubjectName() + "]");
            }
          } else QueryOcsp(certificate, issuer, validationTime);
        }
      } catch (CryptoException error) {
        // A revocation (900) is recast as 280 but still marked with per-certificate bit 1, while
        // other failures get bit 16. Without certStatus the first error is thrown at once.
        // Otherwise every certificate is checked and the first error is thrown at the end.
        bool revoked = (error.Code() == 900);
        if (revoked) error = new CryptoException(280, error.MessageText());
        if (certStatus == null) {
          throw error;
        }
        if (firstError == null) firstError = error;
        certStatus[index] |= revoked ? 1 : 16;
      }
    }
    if (firstError != null) throw firstError;
  }

  /// <summary>
  /// kind tells the fetcher what is asked for: "OCSP_ISSUER", "OCSP" or "CRL". The delegate must
  /// add at least one entry to results, because the first entry is returned.
  /// </summary>
  private byte[] FetchRevocationData(Certificate4 certificate, Certificate4 issuer, string kind, string url, System.Collections.Generic.List<string> headers, byte[] body) {
    if (revocationFetcher != null) {
      System.Collections.Generic.List<byte[]> results = new System.Collections.Generic.List<byte[]>();
      DelegateRevocationFetch(certificate, issuer, kind, url, headers, body, results);
      return results[0];
    } else return HttpFetch(url, headers, body);
  }

  /// <summary>
  /// Sends a GET when body is null and a POST otherwise. headers is a flat list of name/value
  /// pairs, so its count must be even. A non-OK status or any exception yields an empty array,
  /// which the callers treat as no response.
  /// </summary>
  private static byte[] HttpFetch(string url, System.Collections.Generic.List<string> headers, byte[] body) {
    HttpWebRequest request = null;
    HttpWebResponse response = null;
    System.IO.MemoryStream output = new System.IO.MemoryStream();
    try {
      request = (HttpWebRequest)WebRequest.Create(url);
      request.Method = body == null ? "GET" : "POST";
      request.AllowAutoRedirect = true;
      if (headers != null) {
        for (int index = 0; index < headers.Count; index += 2) {
          string name = headers[index];
          // Content-Type is a restricted header on HttpWebRequest and must be set through the
          // ContentType property rather than Headers.Add.
          if (String.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase)) {
            request.ContentType = headers[index + 1];
          } else {
            request.Headers.Add(headers[index], headers[index + 1]);
          }
        }
      }
      if (body != null) {
        System.IO.Stream requestStream = request.GetRequestStream();
        requestStream.Write(body, 0, body.Length);
      }
      response = (HttpWebResponse)request.GetResponse();
      if (response.StatusCode == HttpStatusCode.OK) {
        System.IO.Stream responseStream = response.GetResponseStream();
        byte[] buffer = new byte[4096];
        int read = responseStream.Read(buffer, 0, buffer.Length);
        while (read > 0) {
          output.Write(buffer, 0, read);
          read = responseStream.Read(buffer, 0, buffer.Length);
        }
      }
    } catch {
    } finally {
      if (response != null) response.Close();
    }
    return output.ToArray();
  }

  public void DelegateRevocationFetch(Certificate4 certificate, Certificate4 issuer, string kind, string url, System.Collections.Generic.List<string> headers, byte[] body, System.Collections.Generic.List<byte[]> results) {
    if (revocationFetcher != null) {
      revocationFetcher.Send(certificate, issuer, kind, url, headers, body, results);
    }
  }

  string trustFilePath = "";
  string policyFilePath = "";
  string ignoredSubjects = "";
  string extraCertFile = "";
  int verificationFlags = 0;
  bool extraCertsEnabled = true;
  /// <summary>
  /// Empty means the current time. A non-empty value is passed to CheckValidity and to the
  /// revocation date comparisons, and it also turns off the platform trust verifier.
  /// </summary>
  string validationTime = "";
  /// <summary>
  /// Selects the CRL/OCSP strategy interpreted by CheckRevocation, where 0 disables revocation
  /// checks.
  /// </summary>
  int revocationMode = 0;
  bool useWindowsVerifier = true;
  bool useSystemStore = true;
  bool checkCaConstraints = false;
  string requiredUsages = "";
  string ocspHashAlgorithm = "";
  bool validateFullChain = false;
  System.Collections.Generic.List<Certificate4> trustCertificates = null;
  System.Collections.Generic.List<Certificate4> policyCertificates = null;
  System.Collections.Generic.List<Certificate4> extraCertificates = null;
  /// <summary>
  /// When set, revocation downloads go through this object instead of HttpFetch.
  /// </summary>
  IPutRequest revocationFetcher = null;
}

}
