/*
 * Builds and validates certificate chains for a leaf certificate and checks whether the
 * certificates in them have been revoked. BuildChain extends the leaf's supplied certificates from
 * three lazily loaded lists: the intermediate store, the trusted store and the system store.
 * CheckChainAsync trims the chain and collects problem bits into a shared status word and optional
 * per-certificate flags. It then runs CheckRevocationAsync, which sends each certificate to the
 * CRL or OCSP query methods depending on revocationMode. Downloads go through FetchAsync, which
 * uses the fetcher when one is set and otherwise plain HTTP. Setters that change a store input
 * clear the matching cache, so the next lookup reloads it.
 */
namespace CloudStorage2;

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

// Certificate validator.
// Given the leaf certificate a list of intermediate certificates and
// revocation checking and validation settings verify that the certification chain is valid.
// Supports CRL and OCSP for revocation checking.
// Supports OS-level revocation checking where available and available on the platform.
internal sealed class CertificateValidator {

	/// <summary>
	/// Path handed to CertificateIssuer.SplitCertificates; when empty, GetIntermediateList returns
	/// null and BuildChain skips the intermediate step.
	/// </summary>
	private string intermediateStorePath = "";
	private string trustedStorePath = "";
	private string excludedNames = "";
	private string systemStoreName = "";
	/// <summary>
	/// Bit 1 clears validity-period errors and bit 16 clears the untrusted-root error when the last
	/// certificate matches itself; CheckChainAsync reads no other bits.
	/// </summary>
	private int validationFlags = 0;
	/// <summary>
	/// Passed to CertificateIssuer when loading store and intermediate certificates, while
	/// useSystemStore decides whether the system list is used for chain building and root lookup at
	/// all.
	/// </summary>
	private bool includeSystemStore = true;
	/// <summary>
	/// When non-empty, it is the time each certificate is compared against, the check time for
	/// revocation, and it turns off the native and client-trust fallback in CheckChainAsync.
	/// </summary>
	private string validationTime = "";
	/// <summary>
	/// Zero disables revocation checking; values 1 to 7 select a fixed strategy, and any other
	/// value is read as bit flags 0x100, 0x200, 0x400 and 0x800 in CheckRevocationAsync.
	/// </summary>
	private int revocationMode = 0;
	private bool useNativeVerifier = true;
	private bool useSystemStore = true;
	private bool checkCaConstraints = false;
	/// <summary>
	/// Comma-separated usages that the leaf's enhanced key usage list must all contain.
	/// </summary>
	private string requiredUsages = "";
	private string ocspHashAlgorithm = "";    // Hash algorithm used for the OCSP request
	private bool keepFullChain = false;   // Keep the chain past the first trusted root

	// Cached list of certificates as provided in the intermediate store path
	private List<Certificate2> intermediateCache = null;
	// Cached list of certificates as provided in the trusted store path
	private List<Certificate2> trustedCache = null;
	// Cached list of roots in the system cert store
	private List<Certificate2> systemCache = null;

	/// <summary>
	/// When set, every download is routed through it instead of HttpGetAsync.
	/// </summary>
	private CertificateFetcher fetcher = null;

	/// <summary>
	/// Returns null when no intermediate path is set. Otherwise it builds the list once from the
	/// path, appends the issuer-provided intermediates, and drops excluded key identifiers.
	/// </summary>
	private List<Certificate2> GetIntermediateList() {
		if (intermediateCache == null && !string.IsNullOrEmpty(intermediateStorePath)) {
			intermediateCache = CertificateIssuer.SplitCertificates(intermediateStorePath);
			intermediateCache.AddRange(CertificateIssuer.GetIntermediateCertificates(includeSystemStore));
			RemoveExcluded(intermediateCache, excludedNames);
		}
		return intermediateCache;
	}

	public void SetIntermediateStorePath(string value) {
		intermediateStorePath = value;
		intermediateCache = null;
	}

	/// <summary>
	/// Like GetIntermediateList but without the appended intermediates. IsTrustedRoot calls it, so
	/// a null result simply means no user-trusted roots.
	/// </summary>
	private List<Certificate2> GetTrustedList() {
		if (trustedCache == null && !string.IsNullOrEmpty(trustedStorePath)) {
			trustedCache = CertificateIssuer.SplitCertificates(trustedStorePath);
			RemoveExcluded(trustedCache, excludedNames);
		}

		return trustedCache;
	}

	public void SetTrustedStorePath(string value) {
		trustedStorePath = value;
		trustedCache = null;
	}

	/// <summary>
	/// Exclusion applies at load time, so all three caches are cleared and rebuilt with the new
	/// list.
	/// </summary>
	public void SetExcludedNames(string value) {
		excludedNames = value;
		trustedCache = null;
		intermediateCache = null;
		systemCache = null;
	}

	/// <summary>
	/// Unlike the other two lists, this one loads even when the store name is empty, because no
	/// path check guards it.
	/// </summary>
	public List<Certificate2> GetSystemCertificates() {
		if (systemCache == null) {
			systemCache = CertificateIssuer.GetStoreCertificates(systemStoreName, includeSystemStore);
			RemoveExcluded(systemCache, excludedNames);
		}

		return systemCache;
	}

	public void SetSystemStoreName(string value) {
		systemStoreName = value;
		systemCache = null;
	}

	public void SetIncludeSystemStore(bool value) {
		includeSystemStore = value;
		systemCache = null;
	}

	public void SetValidationFlags(int value) {
		validationFlags = value;
	}

	public void SetApplicationPolicy(string value) {
		requiredUsages = value;
	}

	public void SetRevocationMode(int value) {
		revocationMode = value;
	}

	public void SetUseNativeVerifier(bool value) {
		useNativeVerifier = value;
	}

	/// <summary>
	/// Entry point that builds the chain and validates it with no per-certificate status array.
	/// Revocation failures therefore surface as one aggregated error. errorText and messages must
	/// each have at least one slot. Any exception that is not handled inside CheckChainAsync is
	/// turned into code 275 with a formatted message.
	/// </summary>
	public async Task<uint> VerifyCertificateAsync(Certificate2 certificate, string[] errorText, string[] messages) {
		try {
			int[] status = new int[1];
			List<Certificate2> chain;
			chain = BuildChain(certificate);

			uint result;
			result = await CheckChainAsync(chain, status, messages, null);

			return result;
		} catch (Exception exception) {
			errorText[0] = "Error verifying certificate chain: " + CodecException.FormatMessage(exception);
			return 275;
		}
	}

	// Build the certificate chain for the given leaf certificate.
	public List<Certificate2> BuildChain(Certificate2 certificate) {
		List<Certificate2> chain = new List<Certificate2>();
		Certificate2[] supplied = certificate.GetChainCertificates();
		// Each supplied certificate is re-created from its raw bytes, so the chain holds its own
		// instances.
		for (int q = 0; q < supplied.Length; q++) chain.Add(new Certificate2(supplied[q].GetRawData()));
		RemoveExcluded(chain, excludedNames);
		bool flag = false;
		// Use the user supplied certificates first
		if (!string.IsNullOrEmpty(intermediateStorePath)) {
			CertificateIssuer.ExtendChain(chain, GetIntermediateList());
		}

		if (!string.IsNullOrEmpty(trustedStorePath)) {
			// The trusted-store result is kept; the system store is consulted only when this
			// extension returns false.
			flag = CertificateIssuer.ExtendChain(chain, GetTrustedList());
		}

		if (useSystemStore && !flag) {
			CertificateIssuer.ExtendChain(chain, GetSystemCertificates());
		}

		return chain;
	}

	// Validate the given certificate chain.
	public async Task<uint> CheckChainAsync(List<Certificate2> chain, int[] status, string[] messages, int[] certStatus) {
		// Unless keepFullChain is set, everything after the first trusted root is dropped. For
		// example, [leaf, inter, root, extra] becomes [leaf, inter, root]; if no certificate is a
		// trusted root, the chain stays whole.
		if (!keepFullChain) {
			List<Certificate2> trimmed;
			trimmed = new List<Certificate2>();
			for (int q = 0; q < chain.Count; q++) {
				trimmed.Add(chain[q]);
				if (IsTrustedRoot(chain[q])) break;
			}

			chain = trimmed;
		}

		for (int q = 0; q < chain.Count; q++) {
			// Any non-zero comparison against validationTime sets status bit 1 and per-certificate
			// flag 2.
			if (chain[q].CompareTime(validationTime) != 0) {
				status[0] |= 1;
				if (certStatus != null) certStatus[q] |= 2;
			}
		}

		if (checkCaConstraints) {
			// Starts at 1 so only certificates above the leaf are held to the CA rules of a
			// critical basic-constraints extension and the Certificate Signing key usage.
			for (int q = 1; q < chain.Count; q++) {
				Certificate2 ca = chain[q];
				if (!ca.GetBasicConstraints().IsCritical) {
					status[0] |= 1024;
					if (certStatus != null) certStatus[q] |= 8;
				}

				if (!ca.GetKeyUsageNames().Contains("Certificate Signing")) {
					status[0] |= 16;
					if (certStatus != null) certStatus[q] |= 8;
				}
			}
		}

		if (!string.IsNullOrEmpty(requiredUsages)) {
			string[] required;
			required = StringUtil.SplitText(requiredUsages, ",");

			string[] usages;
			usages = StringUtil.SplitText(chain[0].GetEnhancedKeyUsage(), ",");

			// Every required usage missing from the leaf adds bit 16; the leaf is flagged with 8.
			for (int g = 0; g < required.Length; g++) {
				if (!StringUtil.ContainsItem(usages, required[g])) {
					status[0] |= 16;
					if (certStatus != null) certStatus[0] |= 8;
				}
			}
		}

		bool endsInRoot;
		// Indexing the last element requires a non-empty chain; an empty one throws here.
		endsInRoot = IsTrustedRoot(chain[chain.Count - 1]);
		if (!endsInRoot) {
			status[0] |= 32;
			if (certStatus != null) certStatus[chain.Count - 1] |= 4;
		}

		// The platform fallback runs only without a fixed validation time and only when the chain
		// does not end in a known root. It replaces bit 32 with whatever the native or
		// client-trust check reports.
		if (useSystemStore && !endsInRoot && string.IsNullOrEmpty(validationTime)) {
			if (CryptoProviderBase.IsWindows() && useNativeVerifier) {
				int nativeStatus = 0;
				int num = 0;
				CertificateIssuer.ReadCertificateValidity(chain[chain.Count - 1].GetNativeHandle(), ref nativeStatus, ref num);
				status[0] = (status[0] & ~32) | nativeStatus;
			} else if (CertificateIssuer.IsClientTrustAvailable()) {
				byte[][] encoded;
				encoded = new byte[chain.Count][];
				for (int c = 0; c < chain.Count; c++) encoded[c] = chain[c].GetRawData();
				int num;
				num = CertificateIssuer.EvaluateClientTrust(encoded);
				// Results 1 and 4 from EvaluateClientTrust count as no error; any other value is
				// ORed into the status word.
				status[0] = (status[0] & ~32) | ((num == 1 || num == 4) ? 0 : num);
			}
		}

		if ((validationFlags & 1) != 0) {
			// -2 is ~1, so this clears the validity-period bit; -3 likewise clears per-certificate
			// flag 2.
			status[0] &= -2;
			if (certStatus != null) {
				for (int c = 0; c < certStatus.Length; c++) certStatus[c] &= -3;
			}
		}

		if ((validationFlags & 16) != 0 && chain[chain.Count - 1].MatchesSelf()) {
			// -33 is ~32 and -5 is ~4, which clear the untrusted-root bit and flag, but only when
			// the last certificate matches itself.
			status[0] &= -33;
			if (certStatus != null) {
				for (int c = 0; c < certStatus.Length; c++) certStatus[c] &= -5;
			}
		}

		uint q2 = TlsConstants.NullVersionValue;
		try {
			// Revocation runs even when earlier checks failed. A CodecException from it sets bit
			// 1048576 and supplies the returned code and message.
			await CheckRevocationAsync(chain, certStatus);
		} catch (CodecException ex) {
			status[0] |= 1048576;
			q2 = (uint)ex.GetCode();
			messages[0] = ex.GetText();
		}

		// Order of precedence: a validity-period error overrides everything, including a
		// revocation result. Next, a revocation error keeps its own code and text. Any other
		// non-zero status gets the untrusted-root code and message.
		if ((status[0] & 1) != 0) {
			q2 = TlsConstants.DefaultSecureVersion;
			messages[0] = "A required certificate is not within its validity period.";
		} else if ((status[0] & 1048576) != 0) {
		} else if (status[0] != 0) {
			q2 = TlsConstants.DefaultSecureVersionAlt;
			messages[0] = "A certification chain processed correctly but terminated in a root certificate not trusted by the trust provider.";
		} else if ((status[0] & 1024) != 0) {
			q2 = TlsConstants.DefaultSecureVersionAlt;
			messages[0] = "The certificate or one of the certificates in the certificate chain has a policy constraints extension, and one of the issued certificates has a disallowed policy mapping extension or does not have a required issuance policies extension.";
		} else if ((status[0] & 16) != 0) {
			q2 = TlsConstants.DefaultSecureVersionAlt;
			messages[0] = "The certificate or certificate chain is not valid for its proposed usage.";
		} else {
			q2 = TlsConstants.NullVersionValue;
			messages[0] = "OK";
		}

		return q2;
	}

	// Remove the certificates whose key identifier is in the given comma separated list.
	private void RemoveExcluded(List<Certificate2> list, string names) {
		if (string.IsNullOrEmpty(names)) return;
		string[] excluded = StringUtil.SplitText(names, ",", true, false);
		for (int q = list.Count - 1; q >= 0; q--) {
			for (int s = 0; s < excluded.Length; s++) {
				if (StringUtil.EqualsNoCase(excluded[s], list[q].GetSubjectKeyIdentifier())) {
					list.RemoveAt(q);
					break;
				}
			}
		}
	}

	// Returns true if the given cert is a root cert (and thus marks the end of the chain)
	private bool IsTrustedRoot(Certificate2 certificate) {
		List<Certificate2> list;
		list = GetTrustedList();
		if (list != null) {
			for (int m = 0; m < list.Count; m++) {
				if (CertificateIssuer.IsSameCertificateIdentity(certificate, list[m])) return true;
			}
		}

		if (useSystemStore) {
			list = GetSystemCertificates();
			if (list != null) {
				for (int m = 0; m < list.Count; m++) {
					if (CertificateIssuer.IsSameCertificateIdentity(certificate, list[m])) return true;
				}
			}
		}

		return false;
	}

	// Validate against OCSP using the OCSP URL in the cert
	// Returns true if the cert is checked successfully.
	public async Task<bool> CheckOcspAsync(List<Certificate2> chain, bool requireOcsp, string checkTime) {
		Certificate2 certificate;
		certificate = chain[0];
		if (certificate.HasNoRevocationCheck()) return false;
		string ocspUrl;
		ocspUrl = certificate.GetOcspUrl();
		// OCSP is not present.
		if (ocspUrl.Length == 0) {
			if (requireOcsp) throw new CodecException(280, "OCSP check failed: OCSP is not supported by the certificate.");
			return false;
		}

		Certificate2 issuer;
		// A one-element chain leaves the issuer null, so QueryOcspAsync tries to download it.
		issuer = ((chain.Count > 1) ? chain[1] : null);
		try {
			await QueryOcspAsync(certificate, issuer, checkTime);
		} catch (CodecException ex) {
			throw new CodecException(280, ex.GetText());
		}

		return true;
	}

	// Check the revocation status of the cert via OCSP
	// If the service provider returns 'revoked' then an error with code 900 is thrown,
	// unless a check time is given and the certificate was revoked after it.
	public async Task QueryOcspAsync(Certificate2 certificate, Certificate2 issuer, string checkTime) {
		if (certificate.HasNoRevocationCheck()) return;
		string ocspUrl;
		ocspUrl = certificate.GetOcspUrl();
		if (ocspUrl.Length == 0) throw new CodecException(280, "OCSP check failed: OCSP is not supported by the certificate.");
		string issuerName;
		issuerName = CertificateIssuer.NormalizeDistinguishedName(certificate.GetSubjectDisplay());
		string issuerUrl;
		issuerUrl = certificate.GetCaIssuersUrl();
		// When no issuer is supplied, it downloads the CA issuers URL, parses the certificates
		// there, and takes the first one whose normalized subject name equals issuerName.
		if (issuer == null && issuerUrl.Length > 0) {
			byte[] issuerData;
			issuerData = await FetchAsync(certificate, issuer, "OCSP_ISSUER", issuerUrl, null, null);
			if (issuerData == null || issuerData.Length == 0) throw new CodecException(280, "Failed to get the issuer from the URL: " + issuerUrl);
			CertificateCollection collection;
			collection = new CertificateCollection();
			try {
				CertificateIssuer.ParseKeyData(collection, issuerData, "");
			} catch (Exception) {
				throw new CodecException(280, "Failed to decode the issuer certificate");
			}

			ObjectList2 entries;
			entries = collection.GetCertificates();
			for (int k = 0; k < entries.Count; k++) {
				CertificateEntry2 entry;
				entry = (CertificateEntry2)entries[k];
				Certificate2 candidate;
				candidate = new Certificate2(entry.GetEncoded());
				string candidateName;
				candidateName = CertificateIssuer.NormalizeDistinguishedName(candidate.GetSubjectName());
				if (issuerName.Equals(candidateName)) {
					issuer = candidate;
					break;
				}
			}
		}

		// An issuer is required because the OCSP request is built from the issuer certificate
		// together with the leaf.
		if (issuer == null) throw new CodecException(280, "Failed to find the issuer of the certificate: " + certificate.GetSubjectName());
		OcspClient client;
		client = new OcspClient();
		client.SetIssuerCertificate(issuer.GetRawData());
		client.AddSerialNumber(certificate.GetRawData());
		if (!string.IsNullOrEmpty(ocspHashAlgorithm)) client.SetHashAlgorithm(ocspHashAlgorithm);
		byte[] request;
		request = client.BuildRequest();
		List<string> headers;
		headers = new List<string>();
		headers.Add("Content-Type");
		// Headers are a flat list of name and value pairs; HttpGetAsync maps Content-Type to the
		// request's ContentType property.
		headers.Add("application/ocsp-request");
		byte[] response;
		response = await FetchAsync(certificate, issuer, "OCSP", ocspUrl, headers, request);
		if (response == null || response.Length == 0) throw new CodecException(280, "Failed to get a valid response from the OCSP endpoint: " + ocspUrl);
		client.ParseResponse(response);
		List<SingleResponse> responses;
		responses = client.GetSingleResponses();
		// Exactly one single response is expected, since the request names one certificate.
		if (responses.Count != 1) throw new CodecException(280, "OCSP response doesn't match request");
		SingleResponse single;
		single = responses[0];
		int num;
		num = single.Status;
		if (num != 0) {
			if (num == 1) {
				// revoked
				// If the date was supplied then check that the certificate was revoked at or before that date.
				if (!string.IsNullOrEmpty(checkTime)) {
					DateTime checkDate;
					checkDate = FlexibleDateTime.ParseUtcTime(checkTime);
					DateTime dateTime;
					dateTime = FlexibleDateTime.ParseExactWithFallback(single.RevokedInfo.RevocationTime, new string[1] { "yyyyMMddHHmmss" }, true); // Date of revocation
					// A revocation time later than checkTime means the certificate was still valid
					// at that moment, so no error is raised.
					if (dateTime.CompareTo(checkDate) > 0) return;
				}

				throw new CodecException(900, "The certificate was revoked. The revocation date is: " + single.RevokedInfo.RevocationTime + ". Reason: " + single.RevokedInfo.Reason);
			}

			if (num == 2) {
				// unknown
				throw new CodecException(280, "Unknown certificate");
			}
		}
	}

	// Verify the certificates of the chain against their CRLs.
	// Multiple CRL URLs may be listed in a certificate. Each URL will be tried
	// in turn until one of them is checked successfully or we run out of CRL's.
	public async Task CheckCrlAsync(List<Certificate2> chain, bool requireCrl, string checkTime) {
		int num;
		num = chain.Count;
		if (num > 1 && chain[num - 1].MatchesSelf()) {
			num--;
		}

		for (int i = 0; i < num; i++) {
			Certificate2 certificate;
			certificate = chain[i];
			Certificate2 issuer;
			issuer = ((i + 1 < chain.Count) ? chain[i + 1] : null);
			List<string> list;
			list = certificate.GetCrlUrls();
			if (list.Count == 0) {
				if (requireCrl) throw new CodecException(280, "CRL check failed: CRL is not supported by the certificate.");
				break;
			}

			try {
				// Mode 1 accepts the first CRL that succeeds. Every CodecException, including a
				// revocation, is rethrown as code 280.
				await QueryCrlAsync(certificate, issuer, checkTime, 1);
			} catch (CodecException ex) {
				throw new CodecException(280, ex.GetText());
			}
		}
	}

	// Check the revocation status of the cert via the CRLs listed in the certificate.
	private async Task QueryCrlAsync(Certificate2 certificate, Certificate2 issuer, string checkTime, int mode) {
		List<string> urls;
		urls = certificate.GetCrlUrls();
		byte[] data;
		data = null;
		string text;
		text = "";
		int num;
		num = 0;
		for (int index = 0; index < urls.Count; index++) {
			try {
				string url;
				url = urls[index];
				// Collects the URLs tried so far for the final error message.
				text += ((index > 0) ? ", " : "") + url;
				data = await FetchAsync(certificate, issuer, "CRL", url, null, null);
				if (data == null || data.Length == 0) throw new CodecException(280, "Failed to get a valid response from the CRL endpoint: " + url);
				CertificateListParser crl;
				crl = new CertificateListParser();
				crl.Parse(data);
				if (issuer == null) throw new CodecException(280, "Failed to find the issuer of the certificate: " + certificate.GetSubjectName());
				bool flag;
				flag = false;
				try {
					flag = CertificateIssuer.CheckSignature(issuer, crl.SignatureBytes, crl.TbsBytes, crl.AlgorithmParameters);
				} catch (Exception) {
				}

				// A missing or failing signature check, including an exception inside
				// CheckSignature, is treated as an invalid CRL.
				if (!flag) throw new CodecException(280, "Invalid signature over the CRL.");

				byte[] array;
				array = StringUtil.FromHex(certificate.GetSignatureAlgorithm());
				for (int i = 0; i < crl.SerialNumbers.Count; i++) {
					// Each serial entry in the CRL is compared byte by byte with the value taken
					// from the certificate above; a match means the certificate is listed.
					if (CertificateIssuer.AreBytesEqual((byte[])crl.SerialNumbers[i], array)) {
						// Verify the date of revocation if supplied
						if (!string.IsNullOrEmpty(checkTime)) {
							DateTime checkDate;
							checkDate = FlexibleDateTime.ParseUtcTime(checkTime);
							DateTime dateTime;
							dateTime = FlexibleDateTime.ParseExactWithFallback((string)crl.Issuers[i], new string[1] { "yyyyMMddHHmmss" }, true); // UTC time
							// This break leaves the serial loop without raising an error, so the
							// CRL still counts as a success below.
							if (dateTime.CompareTo(checkDate) > 0) break; // Revocation was after the specified date - fine.
						}

						// The cert was found in the revocation list
						throw new CodecException(900, "The certificate was revoked. The revocation date is: " + crl.Issuers[i]);
					}
				}
				num++;
				if (mode == 1) break;
			} catch (CodecException ex) {
				if (mode == 3) throw;
				if (ex.GetCode() == 900) throw;
				if (ex.GetCode() == 301) throw;
			} catch (Exception ex) {
				if (mode == 3) throw new CodecException(280, CodecException.FormatMessage(ex));
			}
		}

		if (num == 0) throw new CodecException(280, "Failed to get a valid response from the CRL endpoint: " + text);
	}

	// Validate the certificate chain by checking each certificate in turn
	private async Task CheckRevocationAsync(List<Certificate2> chain, int[] certStatus) {
		// Runs only when a mode is set and the chain is non-empty. The last certificate is left
		// out if it matches itself in a longer chain or is a trusted root. For example, [leaf,
		// inter, root] with a trusted root checks the leaf against inter, then inter against root.
		if (revocationMode != 0 && chain.Count != 0) {
			int count;
			count = chain.Count;
			Certificate2 last;
			last = chain[count - 1];
			if ((count > 1 && last.MatchesSelf()) || IsTrustedRoot(last)) {
				count--;
			}

			CodecException firstError;
			firstError = null;
			for (int index = 0; index < count; index++) {
				Certificate2 certificate;
				certificate = chain[index];
				Certificate2 issuer;
				issuer = ((index + 1 < chain.Count) ? chain[index + 1] : null);
				bool hasOcsp;
				hasOcsp = !string.IsNullOrEmpty(certificate.GetOcspUrl());
				bool hasCrl;
				hasCrl = certificate.GetCrlUrls().Count > 0;
				try {
					if (revocationMode == 1) {
						// Use CRL only
						if (hasCrl) await QueryCrlAsync(certificate, issuer, validationTime, 3);
					} else if (revocationMode == 2) {
						// Use OCSP only
						if (hasOcsp) await QueryOcspAsync(certificate, issuer, validationTime);
					} else if (revocationMode == 3) {
						if (hasCrl) await QueryCrlAsync(certificate, issuer, validationTime, 3);
						if (hasOcsp) await QueryOcspAsync(certificate, issuer, validationTime);
					} else if (revocationMode == 4) {
						// Use CRL when the certificate supports it.
						if (hasCrl) await QueryCrlAsync(certificate, issuer, validationTime, 2);
					} else if (revocationMode == 5) {
						// Use OCSP when the certificate supports it.
						if (hasOcsp) await QueryOcspAsync(certificate, issuer, validationTime);
					} else if (revocationMode == 6) {
						// Modes 6 and 7 skip certificates that have neither CRL nor OCSP.
						// Otherwise, a non-revocation failure of the first method falls through to
						// the other one, and code 280 is raised only when both fail.
						if (!hasCrl && !hasOcsp) continue;
						// First CRL then OCSP
						if (hasCrl) {
							try {
								await QueryCrlAsync(certificate, issuer, validationTime, 2);
								continue;
							} catch (CodecException ex) {
								if (ex.GetCode() == 900) throw;
								if (ex.GetCode() == 301) throw;
							}
						}

						if (hasOcsp) {
							try {
								await QueryOcspAsync(certificate, issuer, validationTime);
								continue;
							} catch (CodecException ex) {
								if (ex.GetCode() == 900) throw;
								if (ex.GetCode() == 301) throw;
							}
						}

						throw new CodecException(280, "CRL/OCSP check failed for the certificate [" + certificate.GetSubjectName() + "]");
					} else if (revocationMode == 7) {
						if (!hasCrl && !hasOcsp) continue;
						// First OCSP then CRL
						if (hasOcsp) {
							try {
								await QueryOcspAsync(certificate, issuer, validationTime);
								continue;
							} catch (CodecException ex) {
								if (ex.GetCode() == 900) throw;
								if (ex.GetCode() == 301) throw;
							}
						}

						if (hasCrl) {
							try {
								await QueryCrlAsync(certificate, issuer, validationTime, 2);
								continue;
							} catch (CodecException ex) {
								if (ex.GetCode() == 900) throw;
								if (ex.GetCode() == 301) throw;
							}
						}

						throw new CodecException(280, "CRL/OCSP check failed for the certificate [" + certificate.GetSubjectName() + "]");
					} else {
						// Flag 0x100 uses CRL when the certificate has URLs and 0x200 also
						// requires them; 0x400 and 0x800 do the same for OCSP. Both methods can
						// run for the same certificate.
						if ((revocationMode & 0x100) != 0 || (revocationMode & 0x200) != 0) {
							if (hasCrl) {
								await QueryCrlAsync(certificate, issuer, validationTime, 1);
							} else if ((revocationMode & 0x200) != 0) {
								throw new CodecException(280, "CRL is not available for the certificate [" + certificate.GetSubjectName() + "]");
							}
						}

						if ((revocationMode & 0x400) != 0 || (revocationMode & 0x800) != 0) {
							if (hasOcsp) {
								await QueryOcspAsync(certificate, issuer, validationTime);
							} else if ((revocationMode & 0x800) != 0) {
								throw new CodecException(280, "OCSP is not available for the certificate [" + certificate.GetSubjectName() + "]");
							}
						}
					}
				} catch (CodecException ex) {
					bool revoked;
					revoked = ex.GetCode() == 900;
					CodecException error;
					// A revocation (900) is re-raised as code 280 with the same text, so callers
					// see 280 either way. Without certStatus the first error ends the loop; with
					// it, each failing certificate is flagged 1 for revoked or 16 otherwise, and
					// the first error is thrown after all certificates are checked.
					error = revoked ? new CodecException(280, ex.GetText()) : ex;
					if (certStatus == null) throw error;
					if (firstError == null) firstError = error;
					certStatus[index] |= revoked ? 1 : 16;
				}
			}

			if (firstError != null) throw firstError;
		}
	}

	// Download and return the content at the given url.
	private async Task<byte[]> FetchAsync(Certificate2 certificate, Certificate2 issuer, string purpose, string url, List<string> headers, byte[] body) {
		// With a fetcher, the result is the first entry the fetcher adds to the results list.
		if (fetcher != null) {
			List<byte[]> results;
			results = new List<byte[]>();
			await FetchWithFetcherAsync(certificate, issuer, purpose, url, headers, body, results);
			return results[0];
		}

		return await HttpGetAsync(url, headers, body);
	}

	/// <summary>
	/// Sends a GET when there is no body and a POST otherwise. Only a 200 response is read, in
	/// 4096-byte chunks. Every exception is caught, so a failed request returns the bytes gathered
	/// so far, often an empty array, which callers treat as failure.
	/// </summary>
	private static async Task<byte[]> HttpGetAsync(string url, List<string> headers, byte[] body) {
		HttpWebRequest request;
		request = null;
		HttpWebResponse response;
		response = null;
		MemoryStream output;
		output = new MemoryStream();
		try {
			request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = ((body == null) ? "GET" : "POST");
			request.AllowAutoRedirect = true;
			int num;
			if (headers != null)
				for (num = 0; num < headers.Count; num += 2) {
					string name = headers[num];
					if (StringUtil.EqualsNoCase(name, "Content-Type")) {
						// HttpWebRequest does not allow Content-Type to be set through its Headers
						// collection, so it is assigned through the ContentType property.
						request.ContentType = headers[num + 1];
					} else {
						request.Headers.Add(headers[num], headers[num + 1]);
					}
				}

			if (body != null) {
				Stream requestStream;
				requestStream = request.GetRequestStream();
				requestStream.Write(body, 0, body.Length);
			}

			WebResponse webResponse;
			webResponse = await request.GetResponseAsync();
			response = (HttpWebResponse)webResponse;
			HttpStatusCode statusCode;
			statusCode = response.StatusCode;
			if (statusCode == HttpStatusCode.OK) {
				Stream responseStream;
				responseStream = response.GetResponseStream();
				byte[] buffer;
				buffer = new byte[4096];
				num = await responseStream.ReadAsync(buffer, 0, buffer.Length);
				int read;
				while ((read = num) > 0) {
					output.Write(buffer, 0, read);
					num = await responseStream.ReadAsync(buffer, 0, buffer.Length);
				}
			}
		} catch {
		} finally {
			if (response != null) response.Close();
		}

		byte[] result;
		result = output.ToArray();
		return result;
	}

	/// <summary>
	/// Does nothing when no fetcher is set, so results stays empty.
	/// </summary>
	public async Task FetchWithFetcherAsync(Certificate2 certificate, Certificate2 issuer, string purpose, string url, List<string> headers, byte[] body, List<byte[]> results) {
		if (fetcher != null) await fetcher.X(certificate, issuer, purpose, url, headers, body, results);
	}
}
