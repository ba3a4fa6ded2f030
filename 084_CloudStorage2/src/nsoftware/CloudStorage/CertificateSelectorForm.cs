using System.Windows.Forms;

namespace nsoftware.CloudStorage {
	internal sealed class CertificateSelectorForm : CloudStorage2.CertificateSelectorBase
	{

	
		/// <summary>
		/// The constructor goes through the Cert setter, so a null certificate is passed on as null
		/// rather than wrapped.
		/// </summary>
		public CertificateSelectorForm(Certificate certificate) {
			Cert = certificate;
	    }

		/// <summary>
		/// Null maps to null in both directions: a null from GetCertificate gives a null Certificate, and a
		/// null value gives SetCertificate a null.
		/// </summary>
		public Certificate Cert {
			get {
				CloudStorage2.Certificate4 val = GetCertificate();
				return (val != null) ? new Certificate(val) : null;
			}
			set {
				SetCertificate((value != null) ? value.Unwrap() : null);
			}
		}

	}
}
