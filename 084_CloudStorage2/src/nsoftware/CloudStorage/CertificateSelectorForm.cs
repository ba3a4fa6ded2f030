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
		/// Null maps to null in both directions: a null from WQ gives a null Certificate, and a
		/// null value gives WJ a null.
		/// </summary>
		public Certificate Cert {
			get {
				CloudStorage2.Certificate4 val = WQ();
				return (val != null) ? new Certificate(val) : null;
			}
			set {
				WJ((value != null) ? value.Unwrap() : null);
			}
		}

	}
}
