using System;

namespace CloudStorage2
{
  /// <summary>
  /// Object that defines the algorithm of an EDDSA key.
  /// </summary>
  internal sealed class EdAlgorithm
	{
    private int algorithm;

    /// <summary>
    /// Creates a new EDDsaKeyParams object.
    /// </summary>
    public EdAlgorithm(int a)
      : base()
		{
      // Only the values 3 to 6 are accepted; anything else fails here, before any key bytes are
      // examined.
      if (a != 3 && a != 4 && a != 5 && a !=6)
			{
        throw new CryptoException(280,
          "Invalid EdDSA algorithm.");
			}
			algorithm = a;
		}

		/// <summary>
		/// Retrieves the EdDSA type.
		/// </summary>
		/// <returns>Type of the EdDSA key.</returns>
		public int GetAlgorithm()
		{
			return algorithm;
		}
	}
}
