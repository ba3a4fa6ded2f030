using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>
	/// A certificate as the components take and give it: the store it comes from, the store's
	/// password and type, and the subject that picks it out of the store.
	/// </summary>
	public class Certificate : IDisposable
	{
		private Certificate4 cert;

		public Certificate()
		{
			cert = new Certificate4();
		}

		internal Certificate(Certificate4 cert)
		{
			this.cert = cert;
		}

		public Certificate(int storeType, string store, string storePassword, string subject)
		{
			cert = new Certificate4(storeType, store, storePassword, subject);
		}

		public Certificate(byte[] encoded)
		{
			cert = new Certificate4(encoded);
		}

		/// <summary>The certificate the designer's certificate editor picked.</summary>
		internal static Certificate Create(string store, string storePassword, int storeType, string subject)
		{
			return new Certificate(storeType, store, storePassword, subject);
		}

		internal Certificate4 Unwrap()
		{
			return cert;
		}

		private string store = "";
		private string subject = "";

		public string Store
		{
			get { byte[] b = cert.GetStoreData(); return b == null || b.Length == 0 ? store : TextBuilder3.FromBytes(b, b.Length); }
			set { store = value ?? ""; cert.SetStoreData(TextBuilder3.ToBytes(store)); }
		}

		public string StorePassword
		{
			get { return cert.GetStorePassword() ?? ""; }
			set { cert.SetStorePassword(value ?? ""); }
		}

		public int StoreType
		{
			get { return cert.GetStoreType(); }
			set { cert.SetStoreType(value); }
		}

		public string Subject
		{
			get { string s = cert.GetSubjectName(); return string.IsNullOrEmpty(s) ? subject : s; }
			set { subject = value ?? ""; }
		}

		/// <summary>
		/// The system's certificate picker is a Windows dialog that this platform does not have:
		/// no certificate is picked, so Store is left empty.
		/// </summary>
		public void SelectCertificate(IntPtr owner)
		{
			Store = "";
		}

		public void Dispose()
		{
			cert.Dispose();
		}
	}
}
