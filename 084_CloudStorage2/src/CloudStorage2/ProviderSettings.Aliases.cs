namespace CloudStorage2
{
	/// <summary>
	/// The certificate details that a certificate store hands back for the selected certificate,
	/// under the names its callers use. Each value is set by one name and read by another:
	/// encoded certificate K/GetEncoded, valid from t/GetEffectiveDate, valid to R/GetExpirationDate, extensions f/GetExtensions, issuer SetCertificateIssuer/GetCertificateIssuer (and its
	/// other form i/GetIssuerEncoded), the store alias SetStoreAlias/GetStoreAlias, key algorithm a/GetPublicKeyAlgorithm, key size M/GetKeyUsageFlags, serial number SetCertificateSerialNumber/GetCertificateSerialNumber,
	/// signature algorithm l/GetSignatureAlgorithm, subject SetCertificateSubject/GetCertificateSubject (and its other form W/GetSubjectEncoded), MD5, SHA-1 and SHA-256
	/// thumbprints u/GetThumbprintMD5, J/GetThumbprintSHA1, P/GetThumbprintSHA256, version VW/GetVersion, friendly name b/GetFriendlyName, key entry SetPrivateKeyEntry/IsConstructed.
	/// </summary>
	internal sealed partial class ProviderSettings
	{
		public void K(byte[] value) { SetData(value); }
		public byte[] GetEncoded() { return GetData(); }
		public void SetEncoded(byte[] value) { SetData(value); }

		public void t(string value) { SetFormat(value); }
		public string GetEffectiveDate() { return GetFormat(); }
		public void SetEffectiveDate(string value) { SetFormat(value); }

		public void R(string value) { SetEncoding(value); }
		public string GetExpirationDate() { return GetEncoding(); }
		public void SetExpirationDate(string value) { SetEncoding(value); }

		public void f(ObjectList value) { SetItems(value); }
		public ObjectList GetExtensions() { return GetItems(); }
		public void SetExtensions(ObjectList value) { SetItems(value); }

		public void SetCertificateIssuer(string value) { SetIssuer(value); }
		public string GetCertificateIssuer() { return GetIssuer(); }

		public void i(string value) { SetStoreName(value); }
		public string GetIssuerEncoded() { return GetStoreName(); }
		public void SetIssuerEncoded(string value) { SetStoreName(value); }

		public void SetStoreAlias(string value) { SetKeyId(value); }
		public string GetStoreAlias() { return GetKeyId(); }
		public void SetDisplayName(string value) { SetKeyId(value); }
		public string GetDisplayName() { return GetKeyId(); }

		public void a(string value) { SetAlgorithm(value); }
		public string GetPublicKeyAlgorithm() { return GetAlgorithm(); }
		public void SetPublicKeyAlgorithm(string value) { SetAlgorithm(value); }

		public void M(int value) { SetIndex(value); }
		public int GetKeyUsageFlags() { return GetIndex(); }
		public void SetKeyUsageFlags(int value) { SetIndex(value); }

		public void SetCertificateSerialNumber(string value) { SetSerialNumber(value); }
		public string GetCertificateSerialNumber() { return GetSerialNumber(); }

		public void l(string value) { SetHashAlgorithm(value); }
		public string GetSignatureAlgorithm() { return GetHashAlgorithm(); }
		public void SetSignatureAlgorithm(string value) { SetHashAlgorithm(value); }

		public void SetCertificateSubject(string value) { SetSubject(value); }
		public string GetCertificateSubject() { return GetSubject(); }

		public void W(string value) { SetLocation(value); }
		public string GetSubjectEncoded() { return GetLocation(); }
		public void SetSubjectEncoded(string value) { SetLocation(value); }

		public void u(string value) { SetContentType(value); }
		public string GetThumbprintMD5() { return GetContentType(); }
		public void SetThumbprintMD5(string value) { SetContentType(value); }

		public void J(string value) { SetFileName(value); }
		public string GetThumbprintSHA1() { return GetFileName(); }
		public void SetThumbprintSHA1(string value) { SetFileName(value); }

		public void P(string value) { SetCharset(value); }
		public string GetThumbprintSHA256() { return GetCharset(); }
		public void SetThumbprintSHA256(string value) { SetCharset(value); }

		public void VW(string value) { SetDescription(value); }
		public string GetVersion() { return GetDescription(); }
		public void SetVersion(string value) { SetDescription(value); }

		public void b(string value) { SetName(value); }
		public string GetFriendlyName() { return GetName(); }
		public void SetFriendlyName(string value) { SetName(value); }

		public void SetPrivateKeyEntry(bool value) { SetConstructed(value); }
	}
}
