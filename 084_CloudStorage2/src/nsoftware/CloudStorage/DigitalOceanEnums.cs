using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;

using CloudStorage2;

namespace nsoftware.CloudStorage {
	public enum DigitalOceanAccessPolicies { ptPrivate, ptPublicRead, ptPublicReadWrite, ptAuthenticatedRead, ptBucketOwnerRead, ptBucketOwnerFullControl };

	public enum DigitalOceanEncryptionAlgorithms { eaAES, eaDES, eaTripleDES, eaRC2 };

	public enum DigitalOceanFollowRedirects { frNever, frAlways, frHTTPOnly, frHTTPSOnly };

	public enum DigitalOceanSSLProviders { sslpAutomatic, sslpPlatform, sslpInternal };
}
