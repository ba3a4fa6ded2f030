// Stand-in for the macOS URL-session types that the client's delegate of a client-certificate
// request names (session, tasks, authentication challenge, credential, cached response) and for
// the Base64 and growable forms of NSData. There is no URL loading system here: nothing creates a
// session, so no delegate is ever called; the types only hold what their callers read.
using System;
using Security;

namespace Foundation
{
	public interface INSUrlSessionDelegate
	{
	}

	public interface INSUrlSessionTaskDelegate : INSUrlSessionDelegate
	{
	}

	public interface INSUrlSessionDataDelegate : INSUrlSessionTaskDelegate
	{
	}

	public class NSUrlSession : NSObject
	{
	}

	public class NSUrlSessionTask : NSObject
	{
	}

	public class NSUrlSessionDataTask : NSUrlSessionTask
	{
	}

	public class NSCachedUrlResponse : NSObject
	{
	}

	public enum NSUrlSessionAuthChallengeDisposition
	{
		UseCredential,
		PerformDefaultHandling,
		CancelAuthenticationChallenge,
		RejectProtectionSpace,
	}

	public enum NSUrlCredentialPersistence
	{
		None,
		ForSession,
		Permanent,
		Synchronizable,
	}

	public class NSUrlProtectionSpace : NSObject
	{
		public const string AuthenticationMethodServerTrust = "NSURLAuthenticationMethodServerTrust";
		public const string AuthenticationMethodClientCertificate = "NSURLAuthenticationMethodClientCertificate";

		public NSUrlProtectionSpace(string authenticationMethod)
		{
			AuthenticationMethod = authenticationMethod;
		}

		public string AuthenticationMethod { get; }
	}

	public class NSUrlAuthenticationChallenge : NSObject
	{
		public NSUrlAuthenticationChallenge(NSUrlProtectionSpace protectionSpace)
		{
			ProtectionSpace = protectionSpace;
		}

		public NSUrlProtectionSpace ProtectionSpace { get; }
	}

	public class NSUrlCredential : NSObject
	{
		NSUrlCredential(SecIdentity identity, SecCertificate[] certificates, NSUrlCredentialPersistence persistence)
		{
			Identity = identity;
			Certificates = certificates;
			Persistence = persistence;
		}

		public SecIdentity Identity { get; }
		public SecCertificate[] Certificates { get; }
		public NSUrlCredentialPersistence Persistence { get; }

		public static NSUrlCredential FromIdentityCertificatesPersistance(SecIdentity identity, SecCertificate[] certificates, NSUrlCredentialPersistence persistence)
		{
			return new NSUrlCredential(identity, certificates, persistence);
		}
	}

	[Flags]
	public enum NSDataBase64DecodingOptions : ulong
	{
		None = 0,
		IgnoreUnknownCharacters = 1,
	}

	public partial class NSData
	{
		public NSData(string base64String, NSDataBase64DecodingOptions options)
			: this(Convert.FromBase64String((options & NSDataBase64DecodingOptions.IgnoreUnknownCharacters) != 0 ? System.Text.RegularExpressions.Regex.Replace(base64String ?? string.Empty, "[^A-Za-z0-9+/=]", string.Empty) : base64String))
		{
		}
	}

	public class NSMutableData : NSData
	{
		readonly System.IO.MemoryStream buffer = new System.IO.MemoryStream();

		public NSMutableData()
			: base(new byte[0])
		{
		}

		public void AppendData(NSData data)
		{
			var bytes = data.ToArray();
			buffer.Write(bytes, 0, bytes.Length);
		}
	}
}

namespace Security
{
	/// <summary>
	/// A certificate with its private key, as the keychain hands it out.
	/// </summary>
	public class SecIdentity
	{
		public SecIdentity(SecCertificate certificate, SecKey privateKey)
		{
			Certificate = certificate;
			PrivateKey = privateKey;
		}

		public SecCertificate Certificate { get; }
		public SecKey PrivateKey { get; }
	}
}

namespace Foundation
{
	public partial class NSError
	{
		public static NSError FromDomain(NSString domain, long code)
		{
			return new NSError(string.Format("The operation couldn't be completed. ({0} error {1}.)", domain, code));
		}
	}
}
