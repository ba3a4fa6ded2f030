/*
 * Holds plain data records: PendingEntry groups a label, a value and two optional bag objects, and
 * ProviderSettings keeps a set of settings behind get/set pairs. String fields start as empty
 * strings and the byte data as CryptoBase.EmptyBytes, so getters return non-null values until a
 * setter stores null. Every setter except SetData stores what it is given, and every getter
 * returns the stored object.
 */
using CloudStorage2;

namespace CloudStorage2
{
	/// <summary>
	/// Fields are assembly-visible and set directly; Label and Value start empty, and Payload and
	/// Reference start null.
	/// </summary>
	internal sealed class PendingEntry
	{
		internal string Label = "";
		internal string Value = "";
		internal ShroudedKeyBagContent Payload = null;
		internal KeyBagContent Reference = null;
	}

	internal sealed partial class ProviderSettings
	{
		private byte[] data = CryptoBase.EmptyBytes;
		/// <summary>
		/// Starts at 0, and SetIndex stores any value without a range check.
		/// </summary>
		private int index = 0;
		private string algorithm = "";
		private string hashAlgorithm = "";
		private string subject = "";
		private string issuer = "";
		private string serialNumber = "";
		private string keyId = "";
		private string storeName = "";
		private string location = "";
		private string format = "";
		private string encoding = "";
		private string contentType = "";
		private string fileName = "";
		private string charset = "";
		private bool constructed = false;
		private string name = "";
		private string description = "";
		/// <summary>
		/// GetItems returns this list object itself, so changes made through it show in the
		/// settings; SetItems replaces the reference rather than copying the list.
		/// </summary>
		private ObjectList items = new ObjectList();

		internal ProviderSettings()
		{
		}

		public string GetName()
		{
			return this.name;
		}

		public void SetName(string value)
		{
			this.name = value;
		}

		public string GetDescription()
		{
			return this.description;
		}

		public void SetDescription(string value)
		{
			this.description = value;
		}

		public byte[] GetData()
		{
			return data;
		}

		public void SetData(byte[] value)
		{
			// The given array is passed through ByteArrayHelper.CloneBytes before storing; GetData returns
			// the stored array itself.
			data = ByteArrayHelper.CloneBytes(value);
		}

		public string GetAlgorithm()
		{
			return algorithm;
		}

		public void SetAlgorithm(string value)
		{
			algorithm = value;
		}

		public string GetHashAlgorithm()
		{
			return hashAlgorithm;
		}

		public void SetHashAlgorithm(string value)
		{
			hashAlgorithm = value;
		}

		public ObjectList GetItems()
		{
			return items;
		}

		public void SetItems(ObjectList value)
		{
			items = value;
		}

		public string GetSubject()
		{
			return subject;
		}

		public void SetSubject(string value)
		{
			subject = value;
		}

		public string GetIssuer()
		{
			return issuer;
		}

		public void SetIssuer(string value)
		{
			issuer = value;
		}

		public string GetSerialNumber()
		{
			return serialNumber;
		}

		public void SetSerialNumber(string value)
		{
			serialNumber = value;
		}

		public int GetIndex()
		{
			return index;
		}

		public void SetIndex(int value)
		{
			index = value;
		}

		public string GetKeyId()
		{
			return keyId;
		}

		public void SetKeyId(string value)
		{
			keyId = value;
		}

		public string GetStoreName()
		{
			return storeName;
		}

		public void SetStoreName(string value)
		{
			storeName = value;
		}

		public string GetLocation()
		{
			return this.location;
		}

		public void SetLocation(string value)
		{
			this.location = value;
		}

		public string GetFormat()
		{
			return format;
		}

		public void SetFormat(string value)
		{
			format = value;
		}

		public string GetEncoding()
		{
			return encoding;
		}

		public void SetEncoding(string value)
		{
			encoding = value;
		}

		public string GetContentType()
		{
			return contentType;
		}

		public void SetContentType(string value)
		{
			contentType = value;
		}

		public string GetCharset()
		{
			return charset;
		}

		public void SetCharset(string value)
		{
			charset = value;
		}

		public string GetFileName()
		{
			return fileName;
		}

		public void SetFileName(string value)
		{
			fileName = value;
		}

		public bool IsConstructed()
		{
			return constructed;
		}

		public void SetConstructed(bool value)
		{
			constructed = value;
		}
	}

}
