/*
 * Holds a group of named values as plain get/set pairs: strings, a version number, a byte array, a
 * dirty flag and an ObjectList2. Setters only assign and check nothing, and no method reads one
 * value to derive another. The only constructor is internal.
 */
namespace CloudStorage2
{
	internal sealed class Pkcs12Context
	{
		/// <summary>
		/// GetEncodedBytes returns this field's array itself, so a caller that changes the returned
		/// array changes what later callers see.
		/// </summary>
		private byte[] encodedBytes = CryptoProviderBase.emptyBytes;
		private int version = 0;
		/// <summary>
		/// Every string field starts as an empty string, so its getter returns null only after a
		/// setter was given null.
		/// </summary>
		private string algorithmName = "";
		private string friendlyName = "";
		private string localKeyId = "";
		private string certificateType = "";
		private string secretBagType = "";
		private string keyLabel = "";
		private string pbeParams = "";
		private string macAlgorithm = "";
		private string iterationText = "";
		private string salt = "";
		private string attributeValue = "";
		private string password = "";
		private string encryptionScheme = "";
		/// <summary>
		/// This flag is only stored and returned; nothing in this class sets it when another value
		/// changes.
		/// </summary>
		private bool isDirty = false;
		private string alias = "";
		private string displayName = "";
		/// <summary>
		/// It starts as a fresh ObjectList2. SetInnerNode stores the given reference, so later
		/// changes made through that reference show up through GetInnerNode.
		/// </summary>
		private ObjectList2 innerNode = new ObjectList2();

		internal Pkcs12Context()
		{
		}

		public string GetAlias()
		{
			return this.alias;
		}

		public void SetAlias(string value)
		{
			this.alias = value;
		}

		public string GetDisplayName()
		{
			return this.displayName;
		}

		public void SetDisplayName(string value)
		{
			this.displayName = value;
		}

		public byte[] GetEncodedBytes()
		{
			return this.encodedBytes;
		}

		public void SetEncodedBytes(byte[] value)
		{
			// Stores the result of StringUtil.CloneBytes(value) instead of value itself.
			this.encodedBytes = StringUtil.CloneBytes(value);
		}

		public string GetAlgorithmName()
		{
			return this.algorithmName;
		}

		public void SetAlgorithmName(string value)
		{
			this.algorithmName = value;
		}

		public string GetFriendlyName()
		{
			return this.friendlyName;
		}

		public void SetFriendlyName(string value)
		{
			this.friendlyName = value;
		}

		public ObjectList2 GetInnerNode()
		{
			return this.innerNode;
		}

		public void SetInnerNode(ObjectList2 value)
		{
			this.innerNode = value;
		}

		public string GetLocalKeyId()
		{
			return this.localKeyId;
		}

		public void SetLocalKeyId(string value)
		{
			this.localKeyId = value;
		}

		public string GetCertificateType()
		{
			return this.certificateType;
		}

		public void SetCertificateType(string value)
		{
			this.certificateType = value;
		}

		public string GetSecretBagType()
		{
			return this.secretBagType;
		}

		public void SetSecretBagType(string value)
		{
			this.secretBagType = value;
		}

		public int GetVersion()
		{
			return this.version;
		}

		public void SetVersion(int value)
		{
			this.version = value;
		}

		public string GetKeyLabel()
		{
			return this.keyLabel;
		}

		public void SetKeyLabel(string value)
		{
			this.keyLabel = value;
		}

		public string GetPbeParams()
		{
			return this.pbeParams;
		}

		public void SetPbeParams(string value)
		{
			this.pbeParams = value;
		}

		public string GetMacAlgorithm()
		{
			return this.macAlgorithm;
		}

		public void SetMacAlgorithm(string value)
		{
			this.macAlgorithm = value;
		}

		public string GetIterationText()
		{
			return this.iterationText;
		}

		public void SetIterationText(string value)
		{
			this.iterationText = value;
		}

		public string GetSalt()
		{
			return this.salt;
		}

		public void SetSalt(string value)
		{
			this.salt = value;
		}

		public string GetAttributeValue()
		{
			return this.attributeValue;
		}

		public void SetAttributeValue(string value)
		{
			this.attributeValue = value;
		}

		public string GetEncryptionScheme()
		{
			return this.encryptionScheme;
		}

		public void SetEncryptionScheme(string value)
		{
			this.encryptionScheme = value;
		}

		public string GetPassword()
		{
			return this.password;
		}

		public void SetPassword(string value)
		{
			this.password = value;
		}

		public bool GetIsDirty()
		{
			return this.isDirty;
		}

		public void SetIsDirty(bool value)
		{
			this.isDirty = value;
		}

		// The short names the certificate request reader uses for the setters above.
		public void Wp(bool value) { SetIsDirty(value); }
		public void WW(string value) { SetPassword(value); }
		public void o(string value) { SetPbeParams(value); }
		public void f(string value) { SetMacAlgorithm(value); }
		public void D(string value) { SetAlias(value); }
		public void J(ObjectList2 value) { SetInnerNode(value); }
	}
}
