namespace CloudStorage2
{
	/// <summary>
	/// The certificate details that a certificate store hands back for the selected certificate,
	/// under the names its callers use. Each value is set by one name and read by another:
	/// encoded certificate K/l, valid from t/f, valid to R/H, extensions f/X, issuer D/b (and its
	/// other form i/J), the store alias y/v, key algorithm a/R, key size M/y, serial number o/W,
	/// signature algorithm l/Z, subject G/gK (and its other form W/K), MD5, SHA-1 and SHA-256
	/// thumbprints u/gJ, J/gl, P/gf, version VW/gX, friendly name b/gH, key entry Vi/IsConstructed.
	/// </summary>
	internal sealed partial class ProviderSettings
	{
		public void K(byte[] value) { SetData(value); }
		public byte[] l() { return GetData(); }
		public void SetEncoded(byte[] value) { SetData(value); }

		public void t(string value) { SetFormat(value); }
		public string f() { return GetFormat(); }
		public void SetEffectiveDate(string value) { SetFormat(value); }

		public void R(string value) { SetEncoding(value); }
		public string H() { return GetEncoding(); }
		public void SetExpirationDate(string value) { SetEncoding(value); }

		public void f(ObjectList value) { SetItems(value); }
		public ObjectList X() { return GetItems(); }
		public void SetExtensions(ObjectList value) { SetItems(value); }

		public void D(string value) { SetIssuer(value); }
		public string b() { return GetIssuer(); }

		public void i(string value) { SetStoreName(value); }
		public string J() { return GetStoreName(); }
		public void SetIssuerEncoded(string value) { SetStoreName(value); }

		public void y(string value) { SetKeyId(value); }
		public string v() { return GetKeyId(); }
		public void SetDisplayName(string value) { SetKeyId(value); }
		public string GetDisplayName() { return GetKeyId(); }

		public void a(string value) { SetAlgorithm(value); }
		public string R() { return GetAlgorithm(); }
		public void SetPublicKeyAlgorithm(string value) { SetAlgorithm(value); }

		public void M(int value) { SetIndex(value); }
		public int y() { return GetIndex(); }
		public void SetKeyUsageFlags(int value) { SetIndex(value); }

		public void o(string value) { SetSerialNumber(value); }
		public string W() { return GetSerialNumber(); }

		public void l(string value) { SetHashAlgorithm(value); }
		public string Z() { return GetHashAlgorithm(); }
		public void SetSignatureAlgorithm(string value) { SetHashAlgorithm(value); }

		public void G(string value) { SetSubject(value); }
		public string gK() { return GetSubject(); }

		public void W(string value) { SetLocation(value); }
		public string K() { return GetLocation(); }
		public void SetSubjectEncoded(string value) { SetLocation(value); }

		public void u(string value) { SetContentType(value); }
		public string gJ() { return GetContentType(); }
		public void SetThumbprintMD5(string value) { SetContentType(value); }

		public void J(string value) { SetFileName(value); }
		public string gl() { return GetFileName(); }
		public void SetThumbprintSHA1(string value) { SetFileName(value); }

		public void P(string value) { SetCharset(value); }
		public string gf() { return GetCharset(); }
		public void SetThumbprintSHA256(string value) { SetCharset(value); }

		public void VW(string value) { SetDescription(value); }
		public string gX() { return GetDescription(); }
		public void SetVersion(string value) { SetDescription(value); }

		public void b(string value) { SetName(value); }
		public string gH() { return GetName(); }
		public void SetFriendlyName(string value) { SetName(value); }

		public void Vi(bool value) { SetConstructed(value); }
	}
}
