/*
 * Defines the option enums that AmazonGlacier converts to and from ints for its engine, and the
 * license provider named in its LicenseProvider attribute, which wraps a design-time key in a
 * License object.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

using CloudStorage2;

namespace nsoftware.CloudStorage {
	#region AmazonGlacierEncryptionAlgorithms enum

	/// <summary>
	/// The EncryptionAlgorithm setter passes these values to the engine as ints, so eaAES = 0
	/// matches the constructor's SetEncryptionAlgorithm(0) default.
	/// </summary>
	public enum AmazonGlacierEncryptionAlgorithms {
		eaAES = 0,
		eaClientSide = 1
	}
								#endregion


	#region AmazonGlacierSSLProviders enum

	public enum AmazonGlacierSSLProviders {
		/// <summary>
		/// Default.
		/// </summary>
		sslpAutomatic = 0,
		/// <summary>
		/// Native platform security (e.g. Schannel)
		/// </summary>
		sslpNative = 1,
		/// <summary>
		/// Built-in implementation.
		/// </summary>
		sslpTrilead = 2
	}
								#endregion


	#region AmazonGlacierExtraValues Class

	/// <summary>
	/// Assists with design-time license validation.
	/// </summary>
	public class AmazonGlacierExtraValues : System.ComponentModel.LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			lock (typeof(AmazonGlacier)) {
				string licresult = null;
				// A license is granted only when there is no HTTP context and there is either an
				// entry assembly or a host executable ending in devenv.exe.
				if (AmazonGlacier.GetHttpContext() == null && !((System.Reflection.Assembly.GetEntryAssembly() == null) && !System.Windows.Forms.Application.ExecutablePath.ToLower().EndsWith("devenv.exe"))) {
					licresult = (LicenseHelper2.GetDesignTimeLicense(10, type, "24.0.9046"));
					return new AmazonGlacierExtraValues.AmazonGlacierLicense(licresult);
				}
				// A null license makes LicenseManager.Validate throw a LicenseException.
				return null;
			}
		}

		/// <summary>
		/// Only holds the key string; its Dispose releases nothing.
		/// </summary>
		internal class AmazonGlacierLicense : License {
			public override string LicenseKey { get { return _key; } }
			private string _key;

			public AmazonGlacierLicense(string key) { this._key = key; }

			public override void Dispose() { }
			~AmazonGlacierLicense() { Dispose(); }
		}
	}

	#endregion

}
