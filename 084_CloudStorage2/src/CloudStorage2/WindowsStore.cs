using System;
using System.Collections;

namespace CloudStorage2
{
	/// <summary>
	/// The older generation's certificate store on Windows when platform security is on. The
	/// system's own stores (types 0 and 1) are .NET's X509Store through CertificateStore, with
	/// keys added to them persisted as SetPersistKey(bool) says; every other store type is read by the
	/// engine's own store for that type, as on other platforms.
	/// </summary>
	internal sealed class WindowsStore : IClientSession
	{
		private IClientSession store = null;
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
				CertificateStore system = new CertificateStore();
				system.SetPersistKey(persistKey);
				store = system;
			}
			else if (type == 11 || type == 12)
			{
				store = new Pkcs7Store2();
			}
			else if (type >= 6)
			{
				store = new CertificateStoreBase();
			}
			else if (type == 3 || type == 2)
			{
				store = new Pkcs12Store(false);
			}
			else
			{
				throw new CodecException(271, "Store type not supported.");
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

		public void AddCreatedCertificate(string subject, int serialNumber, int validFrom, int validTo, Certificate2 issuer, Pkcs12Context context, ObjectList2 extensions, string keyName, int keySize, string algorithm, string keyUsage, string extendedKeyUsage, string alternateNames) { store.AddCreatedCertificate(subject, serialNumber, validFrom, validTo, issuer, context, extensions, keyName, keySize, algorithm, keyUsage, extendedKeyUsage, alternateNames); }
		public void AddCreatedCertificateNoKeyUsage(string subject, int serialNumber, int validFrom, int validTo, Certificate2 issuer, Pkcs12Context context, ObjectList2 extensions, string keyName, int keySize, string algorithm, string extendedKeyUsage, string alternateNames) { store.AddCreatedCertificateNoKeyUsage(subject, serialNumber, validFrom, validTo, issuer, context, extensions, keyName, keySize, algorithm, extendedKeyUsage, alternateNames); }
		public void EnumerateCertificates(CertificateCollector collector) { store.EnumerateCertificates(collector); }
		public void RemoveCertificate(string thumbprint) { store.RemoveCertificate(thumbprint); }
		public Pkcs12Context FindCertificateByThumbprint(string thumbprint) { return store.FindCertificateByThumbprint(thumbprint); }
		public Pkcs12Context FindCertificateBySubject(string subject, byte[] certificateData) { return store.FindCertificateBySubject(subject, certificateData); }
		public Pkcs12Context FindCertificateByIssuerAndSerial(string issuer, string serial) { return store.FindCertificateByIssuerAndSerial(issuer, serial); }
		public byte[] ExportPfx(string password) { return store.ExportPfx(password); }
		public Certificate2[] GetCertificateChain(string subject) { return store.GetCertificateChain(subject); }
		public IntPtr GetNativeHandle() { return store.GetNativeHandle(); }
		public void SetNativeHandle(IntPtr handle) { store.SetNativeHandle(handle); }
		public int GetKeyNumber() { return store.GetKeyNumber(); }
		public string ExportPrivateKey(string subject) { return store.ExportPrivateKey(subject); }
		public bool HasPrivateKey(string subject) { return store.HasPrivateKey(subject); }
		public string GetKeyContainerName(string subject) { return store.GetKeyContainerName(subject); }
		public PrivateKeyObject ExportPrivateKeyObject(string subject) { return store.ExportPrivateKeyObject(subject); }
		public string ExportPublicKey(string subject, byte[] certificateData) { return store.ExportPublicKey(subject, certificateData); }
		public IEncodable GetPublicKeyObject(string subject, byte[] certificateData) { return store.GetPublicKeyObject(subject, certificateData); }
		public void AddCertificateWithKeyContainer(byte[] certificateData, string containerName, string providerName, int keyNumber) { store.AddCertificateWithKeyContainer(certificateData, containerName, providerName, keyNumber); }
		public string SignCertificateRequest(byte[] request, int serialNumber, int validFrom, int validTo, string signatureAlgorithm) { return store.SignCertificateRequest(request, serialNumber, validFrom, validTo, signatureAlgorithm); }
		public Hashtable CreateAttributeTable() { return store.CreateAttributeTable(); }
	}
}
