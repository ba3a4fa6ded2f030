using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's hook through which a certificate validator can have its revocation
	/// and issuer downloads (OCSP, CRL, CA issuers) made by the caller: certificate, issuer, kind,
	/// URL, request headers and body; the fetched content goes to results. The newer generation's
	/// counterpart is IPutRequest.
	/// </summary>
	internal interface CertificateFetcher
	{
		Task X(Certificate2 certificate, Certificate2 issuer, string kind, string url, List<string> headers, byte[] body, List<byte[]> results);
	}
}
