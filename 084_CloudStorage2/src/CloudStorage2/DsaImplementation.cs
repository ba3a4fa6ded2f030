/*
 * Managed DSA backend that delegates to a ManagedDsa instance. LoadParameters replaces that
 * instance and stores the parameters GetParameters returns; GenerateParameters reuses the current
 * instance and leaves the stored parameters unchanged.
 */
namespace CloudStorage2
{
	internal sealed class DsaImplementation : IDsaKeyHolder
	{
		private ManagedDsa dsa = new ManagedDsa();
		private System.Security.Cryptography.DSAParameters parameters = new System.Security.Cryptography.DSAParameters();

		public DsaImplementation()
		{
		}

		public void LoadParameters(System.Security.Cryptography.DSAParameters a)
		{
			dsa = new ManagedDsa();
			dsa.ImportParameters(a);

			parameters = a;
		}

		public System.Security.Cryptography.DSAParameters GetParameters()
		{
			return parameters;
		}

		public System.Security.Cryptography.DSAParameters GenerateParameters(int a)
		{
			dsa.KeySize = a;
			return dsa.ExportParametersGenerating(true, false);
		}

		public void Reset()
		{
			dsa.Reset();
		}

		public byte[] SignHash(byte[] a, string b, int c)
		{
			dsa.SetSignatureFormat(c);
			return dsa.SignData(a, b);
		}

		public bool VerifyHash(byte[] a, byte[] b, string c)
		{
			// Arguments are reordered: the data b comes first, the hash name c second and the
			// signature a last.
			return dsa.VerifyData(b, c, a);
		}
	}
}
