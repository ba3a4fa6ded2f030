using System;
using System.Collections;

namespace CloudStorage2
{
	/// <summary>
	/// The certificate store used on Windows when platform security is on. The system's own stores
	/// (types 0 and 1, current user and local machine) are .NET's X509Store through
	/// ManagedCertificateStore, with keys added to them persisted as SetPersistKey(bool) says; every other
	/// store type is read by the engine's own store for that type, as on other platforms.
	/// </summary>
	internal sealed class SystemStore : IClientConnection
	{
		private IClientConnection store = null;
		private bool persistKey = true;

		/// <summary>Whether a key added to a system store is kept after use.</summary>
		public void SetPersistKey(bool persist)
		{
			persistKey = persist;
		}

		public void OpenStore(int type, byte[] data, string password)
		{
			if (type == 0 || type == 1)
			{
				ManagedCertificateStore system = new ManagedCertificateStore();
				system.SetPersistKey(persistKey);
				store = system;
			}
			else if (type == 11 || type == 12)
			{
				store = new Pkcs7CertificateStore();
			}
			else if (type >= 6)
			{
				store = new CertificateStoreBase2();
			}
			else if (type == 3 || type == 2)
			{
				store = new PkcsStoreProvider();
			}
			else
			{
				throw new CryptoException(271, "Store type not supported.");
			}
			store.OpenStore(type, data, password);
		}

		public void CloseStore()
		{
			if (store != null) store.CloseStore();
		}

		public void Dispose()
		{
			if (store != null) store.Dispose();
		}

		public void AddCertificate(string subject, int keyLength, int serialNumber, int validity, Certificate4 signer, ProviderSettings signerSettings, ObjectList extensions, string label, int flags, string keyUsage, string extendedKeyUsage, string subjectAltNames, string signatureAlgorithm) { store.AddCertificate(subject, keyLength, serialNumber, validity, signer, signerSettings, extensions, label, flags, keyUsage, extendedKeyUsage, subjectAltNames, signatureAlgorithm); }
		public void ImportCertificate(string subject, int keyLength, int serialNumber, int validity, Certificate4 signer, ProviderSettings signerSettings, ObjectList extensions, string label, int flags, string keyUsage, string extendedKeyUsage, string subjectAltNames) { store.ImportCertificate(subject, keyLength, serialNumber, validity, signer, signerSettings, extensions, label, flags, keyUsage, extendedKeyUsage, subjectAltNames); }
		public void EnumerateCertificates(CertificateStoreSettings settings) { store.EnumerateCertificates(settings); }
		public void RemoveCertificate(string alias) { store.RemoveCertificate(alias); }
		public ProviderSettings FindByThumbprint(string thumbprint) { return store.FindByThumbprint(thumbprint); }
		public ProviderSettings FindCertificate(string subject, byte[] certData) { return store.FindCertificate(subject, certData); }
		public ProviderSettings FindCertificate(string issuer, string serialNumber) { return store.FindCertificate(issuer, serialNumber); }
		public byte[] ExportPfx(string password) { return store.ExportPfx(password); }
		public Certificate4[] GetCertificateChain(string alias) { return store.GetCertificateChain(alias); }
		public IntPtr GetHandle() { return store.GetHandle(); }
		public void SetHandle(IntPtr handle) { store.SetHandle(handle); }
		public int GetKeySpec() { return store.GetKeySpec(); }
		public string ExportPrivateKeyPem(string alias) { return store.ExportPrivateKeyPem(alias); }
		public bool HasPrivateKey(string alias) { return store.HasPrivateKey(alias); }
		public string GetKeyContainerName(string alias) { return store.GetKeyContainerName(alias); }
		public PublicKeyInfo GetPrivateKeyParameters(string alias) { return store.GetPrivateKeyParameters(alias); }
		public string ExportPublicKeyPem(string subject, byte[] certData) { return store.ExportPublicKeyPem(subject, certData); }
		public PrivateKeyInfo2 GetPublicKeyParameters(string subject, byte[] certData) { return store.GetPublicKeyParameters(subject, certData); }
		public void ImportPrivateKey(byte[] keyData, string password, string alias, int format) { store.ImportPrivateKey(keyData, password, alias, format); }
		public string CreateCertificateRequest(byte[] keyData, int keyLength, int flags, int options, string subject) { return store.CreateCertificateRequest(keyData, keyLength, flags, options, subject); }
		public Hashtable CreateAttributes() { return store.CreateAttributes(); }
	}
}
