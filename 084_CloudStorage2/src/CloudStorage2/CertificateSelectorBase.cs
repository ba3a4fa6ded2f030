using System.Windows.Forms;

namespace CloudStorage2
{
    /// <summary>The base of the designer's certificate selector form: the certificate it shows and gives back.</summary>
    internal class CertificateSelectorBase : Form
    {
        private Certificate4 certificate;

        protected Certificate4 GetCertificate()
        {
            return certificate;
        }

        protected void SetCertificate(Certificate4 value)
        {
            certificate = value;
        }
    }
}
