using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>
	/// A certificate as the components take and give it: the store it comes from, the store's
	/// password and type, and the subject that picks it out of the store.
	/// </summary>
	public class Certificate : IDisposable
	{
		private Certificate2 cert;

		public Certificate()
		{
			cert = new Certificate2();
		}

		internal Certificate(Certificate2 cert)
		{
			this.cert = cert;
		}

		public Certificate(int storeType, string store, string storePassword, string subject)
		{
			cert = new Certificate2(storeType, store, storePassword, subject);
		}

		public Certificate(byte[] encoded)
		{
			cert = new Certificate2(encoded);
		}

		internal Certificate2 Unwrap()
		{
			return cert;
		}

		private string store = "";
		private string subject = "";

		public string Store
		{
			get { byte[] b = cert.GetStoreNameBytes(); return b == null || b.Length == 0 ? store : TextBuilder3.FromBytes(b, b.Length); }
			set { store = value ?? ""; cert.SetStoreNameBytes(TextBuilder3.ToBytes(store)); }
		}

		public string StorePassword
		{
			get { return cert.GetStoreName() ?? ""; }
			set { cert.SetStoreName(value ?? ""); }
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
