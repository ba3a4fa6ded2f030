/*
 * AES cipher set to GCM chaining on the inherited provider handle, with 12-byte random IVs.
 */
using System.Text;
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class CngAesGcm : CngAesBase {
		public CngAesGcm() {
			// The property value is the mode name encoded as UTF-16 bytes.
			byte[] mode = Encoding.Unicode.GetBytes(BCryptNative.ChainModeGcm);
			BCryptNative.SetProperty(nativeAlgHandle, BCryptNative.ChainingModeProperty, mode);
		}

		public override void GenerateIV() {
			SetIV(CryptoHelpers.GenerateRandomBytes(12));
		}
	}
}
