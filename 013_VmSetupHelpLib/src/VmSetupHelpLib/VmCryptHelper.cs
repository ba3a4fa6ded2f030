/*
 * Wraps the Windows data protection API (CryptProtectData and CryptUnprotectData in crypt32)
 * behind two public byte-array calls. Both public calls pass the bytes of a constant internal
 * string as entropy, and Encrypt always asks for machine scope, so the ciphertext is bound to the
 * machine rather than to the current user. Each private worker copies its inputs into unmanaged
 * blobs with InitBLOB, calls crypt32 with UI forbidden, copies the output back into a managed
 * array and frees the unmanaged buffers in a finally block. Under Mono the workers skip crypt32
 * and call ProtectedData instead.
 */
using System;

using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Cryptography;

namespace VmSetupHelpLib
{
    public class VmCryptHelper
    {
        /// <summary>
        /// Its bytes are the DPAPI entropy for both directions; data protected with one value
        /// cannot be unprotected after the value changes.
        /// </summary>
        private const string s_pcszInternalKey = "<INTERNAL_KEY>";
        /// <summary>
        /// Shared zero pointer that InitPrompt uses as the prompt's parent window.
        /// </summary>
        private static IntPtr NullPtr = IntPtr.Zero;

        /// <summary>
        /// Selects the protection scope; the public Encrypt only ever passes MachineKey, and
        /// UserKey maps to CurrentUser on Mono and to no extra flag on crypt32.
        /// </summary>
        private enum KeyType
        {
            UserKey = 1,
            MachineKey,
        }

        // Flags for CryptProtectData and CryptUnprotectData.
        private const int CRYPTPROTECT_UI_FORBIDDEN = 0x1;
        /// <summary>
        /// For machine scope this is ORed with UI_FORBIDDEN, giving 0x1 | 0x4 = 0x5; decryption
        /// passes only 0x1.
        /// </summary>
        private const int CRYPTPROTECT_LOCAL_MACHINE = 0x4;

        // Structure that describes the prompt struture.
        // For more information, see CRYPTPROTECT_PROMPTSTRUCT.
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct CRYPTPROTECT_PROMPTSTRUCT
        {
            /// <summary>
            /// InitPrompt sets this to the marshaled size of the struct.
            /// </summary>
            public int cbSize;
            public int dwPromptFlags;
            public IntPtr hwndApp;
            public string szPrompt;
        }

        // BLOB structure used to pass data to the CryptProtectData or CryptUnprotectData function.
        // To see more information, see DATA_BLOB.
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DATA_BLOB
        {
            /// <summary>
            /// Byte count of the unmanaged buffer at pbData; InitBLOB fills both from a managed
            /// array.
            /// </summary>
            public int cbData;
            public IntPtr pbData;
        }

        // The CryptProtectData function encrypts data.
        [DllImport("crypt32.dll", SetLastError = true,
           CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool CryptProtectData(
            ref DATA_BLOB pPlainText,
            string szDescription,
            ref DATA_BLOB pEntropy,
            IntPtr pReserved,
            ref CRYPTPROTECT_PROMPTSTRUCT pPrompt,
            int dwFlags,
            ref DATA_BLOB pCipherText);

        // The CryptUnprotectData function decrypts and checks the integrity of encrypted data.
        [DllImport("crypt32.dll", SetLastError = true,
           CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool CryptUnprotectData(
            ref DATA_BLOB pCipherText,
            ref String pszDescription,
            ref DATA_BLOB pEntropy,
            IntPtr pReserved,
            ref CRYPTPROTECT_PROMPTSTRUCT pPrompt,
            int dwFlags,
            ref DATA_BLOB pPlainText);

        /// <summary>
        /// Protects with machine scope, the internal entropy and an empty description; it returns
        /// the ciphertext or throws the wrapped exception from the private worker.
        /// </summary>
        public static byte[] Encrypt(byte[] plainByteArr)
        {
            byte[] byteKey = VmByteArrayHelper.GetBytesFromString(s_pcszInternalKey);
            return Encrypt(KeyType.MachineKey, plainByteArr, byteKey, "");
        }

        /// <summary>
        /// Reverses Encrypt with the same internal entropy; the description crypt32 returns is read
        /// and then dropped.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherByteArr)
        {
            byte[] byteKey = VmByteArrayHelper.GetBytesFromString(s_pcszInternalKey);
            string description;
            return Decrypt(cipherByteArr, byteKey, out description);
        }

        // The function performs the encryption.
        private static byte[] Encrypt(KeyType keyType,
            byte[] plainTextBytes, byte[] entropyBytes, string description)
        {
            // All three blobs start with a zero pointer, so the finally block frees only the
            // buffers that were actually set, even if an early step throws.
            DATA_BLOB plainTextBlob = new DATA_BLOB();
            DATA_BLOB cipherTextBlob = new DATA_BLOB();
            DATA_BLOB entropyBlob = new DATA_BLOB();

            // Null inputs are treated as empty, so a null plaintext is protected as zero bytes
            // instead of failing.
            if (plainTextBytes == null) plainTextBytes = new byte[] { };
            if (entropyBytes == null) entropyBytes = new byte[] { };
            if (description == null) description = String.Empty;
            // Mono has no crypt32: its ProtectedData does the same protection.
            if (Type.GetType("Mono.Runtime") != null)
                return ProtectedData.Protect(plainTextBytes, entropyBytes, keyType == KeyType.MachineKey ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser);

            // The prompt is required by the signature; InitPrompt leaves it empty, and the
            // UI_FORBIDDEN flag keeps DPAPI from showing any dialog.
            CRYPTPROTECT_PROMPTSTRUCT prompt = new CRYPTPROTECT_PROMPTSTRUCT();
            InitPrompt(ref prompt);

            try
            {
                // Each setup step wraps its failure with a message naming the buffer, and the
                // outer catch wraps it once more, so callers get two layers of context.
                try
                {
                    InitBLOB(plainTextBytes, ref plainTextBlob);
                }
                catch (Exception e)
                {
                    throw new Exception("Cannot initialize plaintext BLOB.", e);
                }

                try
                {
                    InitBLOB(entropyBytes, ref entropyBlob);
                }
                catch (Exception e)
                {
                    throw new Exception("Cannot initialize entropy BLOB.", e);
                }

                int flags = CRYPTPROTECT_UI_FORBIDDEN;
                // Without LOCAL_MACHINE the data would be protected with the current user's key.
                if (keyType == KeyType.MachineKey) flags |= CRYPTPROTECT_LOCAL_MACHINE;

                bool success = CryptProtectData(ref plainTextBlob, description, ref entropyBlob,
                    IntPtr.Zero, ref prompt, flags, ref cipherTextBlob);

                if (!success)
                {
                    // The error is read right after the call, which SetLastError on the import
                    // makes possible; another interop call in between could overwrite it.
                    int errCode = Marshal.GetLastWin32Error();
                    throw new Exception("CryptProtectData failed.", new Win32Exception(errCode));
                }

                // The output blob describes a buffer that crypt32 allocated; copying it into a
                // managed array lets the finally block release the native one.
                byte[] cipherBytes = new byte[cipherTextBlob.cbData];
                Marshal.Copy(cipherTextBlob.pbData, cipherBytes, 0, cipherTextBlob.cbData);

                return cipherBytes;
            }
            catch (Exception e)
            {
                // Every failure inside, including the more specific ones above, reaches the caller
                // with this message and the original as inner exception.
                throw new Exception("DPAPI was unable to encrypt data.", e);
            }
            finally
            {
                // Runs on success and on failure; a zero pointer means that blob was never filled.
                if (plainTextBlob.pbData != IntPtr.Zero)
                    Marshal.FreeHGlobal(plainTextBlob.pbData);

                if (cipherTextBlob.pbData != IntPtr.Zero)
                    Marshal.FreeHGlobal(cipherTextBlob.pbData);

                if (entropyBlob.pbData != IntPtr.Zero)
                    Marshal.FreeHGlobal(entropyBlob.pbData);
            }
        }

        // The function performs the decryption.
        private static byte[] Decrypt(byte[] cipherTextBytes, byte[] entropyBytes, out string description)
        {
            DATA_BLOB plainTextBlob = new DATA_BLOB();
            DATA_BLOB cipherTextBlob = new DATA_BLOB();
            DATA_BLOB entropyBlob = new DATA_BLOB();
            // Assigned before the Mono early return so the out parameter is set on every path.
            description = String.Empty;
            // Mono has no crypt32: its ProtectedData does the same protection.
            if (Type.GetType("Mono.Runtime") != null)
                return ProtectedData.Unprotect(cipherTextBytes, entropyBytes, DataProtectionScope.LocalMachine);

            CRYPTPROTECT_PROMPTSTRUCT prompt = new CRYPTPROTECT_PROMPTSTRUCT();
            InitPrompt(ref prompt);

            try
            {
                try
                {
                    InitBLOB(cipherTextBytes, ref cipherTextBlob);
                }
                catch (Exception e)
                {
                    throw new Exception("Cannot initialize ciphertext BLOB.", e);
                }

                try
                {
                    InitBLOB(entropyBytes, ref entropyBlob);
                }
                catch (Exception e)
                {
                    throw new Exception("Cannot initialize entropy BLOB.", e);
                }

                // No scope flag is passed here; decryption only forbids UI.
                int flags = CRYPTPROTECT_UI_FORBIDDEN;

                // The description goes by reference so crypt32 can hand back the text that was
                // stored at encryption time.
                bool success = CryptUnprotectData(ref cipherTextBlob, ref description, ref entropyBlob,
                    IntPtr.Zero, ref prompt, flags, ref plainTextBlob);

                if (!success)
                {
                    int errCode = Marshal.GetLastWin32Error();
                    throw new Exception("CryptUnprotectData failed.", new Win32Exception(errCode));
                }

                // The plaintext length comes from the output blob, not from the length of the
                // ciphertext.
                byte[] plainTextBytes = new byte[plainTextBlob.cbData];
                Marshal.Copy(plainTextBlob.pbData, plainTextBytes, 0, plainTextBlob.cbData);

                return plainTextBytes;
            }
            catch (Exception e)
            {
                throw new Exception("DPAPI was unable to decrypt data.", e);
            }
            finally
            {
                if (plainTextBlob.pbData != IntPtr.Zero)
                    Marshal.FreeHGlobal(plainTextBlob.pbData);

                if (cipherTextBlob.pbData != IntPtr.Zero)
                    Marshal.FreeHGlobal(cipherTextBlob.pbData);

                if (entropyBlob.pbData != IntPtr.Zero)
                    Marshal.FreeHGlobal(entropyBlob.pbData);
            }
        }

        // Function initializes the data structure with a provided data.
        private static void InitBLOB(byte[] data, ref DATA_BLOB blob)
        {
            // Null becomes an empty array, so a null input yields cbData 0 instead of a
            // NullReferenceException.
            if (data == null) data = new byte[] { };

            // The caller owns this unmanaged buffer and must release it with FreeHGlobal, as both
            // workers do in their finally blocks.
            blob.pbData = Marshal.AllocHGlobal(data.Length);

            if (blob.pbData == IntPtr.Zero)
                throw new Exception(
                    "Unable to allocate data buffer for BLOB structure.");

            blob.cbData = data.Length;
            Marshal.Copy(data, 0, blob.pbData, data.Length);
        }

        // Function initializes the prompt structure.
        private static void InitPrompt(ref CRYPTPROTECT_PROMPTSTRUCT ps)
        {
            // cbSize has to match the marshaled layout; the other fields are cleared so that no
            // prompt text or parent window is supplied.
            ps.cbSize = Marshal.SizeOf(
                typeof(CRYPTPROTECT_PROMPTSTRUCT));

            ps.dwPromptFlags = 0;
            ps.hwndApp = NullPtr;
            ps.szPrompt = null;
        }
    }
}
