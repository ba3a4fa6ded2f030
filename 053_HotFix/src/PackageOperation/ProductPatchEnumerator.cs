/*
 * Lists the patch codes that Windows Installer reports as applied to one product. It calls
 * MsiEnumPatchesW from msi.dll with a rising index and collects each code until an end or error
 * code stops the loop.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PackageOperation
{
    class ProductPatchEnumerator
    {
        /// <summary>
        /// A braced GUID string is 38 characters long; the buffers add one for the terminator.
        /// </summary>
        private const int m_GuidLength = 38;

        // msi.dll wrapper
        public enum WINERROR
        {
            ERROR_SUCCESS = 0,
            ERROR_MORE_DATA = 234,
            ERROR_NO_MORE_ITEMS = 259,
            ERROR_UNKNOWN_PRODUCT = 1605,
            ERROR_BAD_CONFIGURATION = 1610,
            ERROR_FUNCTION_NOT_CALLED = 1626
        }

        [DllImport("msi.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 MsiEnumPatchesW(string szProductCode, UInt32 dwIndex, [Out] StringBuilder patchBuffer,
                                   [Out] StringBuilder transformBuffer, ref UInt32 transformBufferSize);

        // enumerate product specific patch codes
        public static List<string> EnumProductPatches(string productCode)
        {
            List<string> patches = new List<string>();

            UInt32 lastResult = 0;

            StringBuilder strBufPatchSb = null;
            StringBuilder strBufTransforms = null;
            // Starting size of the transform list buffer; it grows only after ERROR_MORE_DATA and
            // goes back to this value for each new index.
            UInt32 dwTransformsBufSize = 512;
            UInt32 dwPatchIndex = 0;
            bool retryEnumeration = false;

            do
            {
                retryEnumeration = false;
                strBufPatchSb = new StringBuilder(m_GuidLength+1);
                strBufPatchSb.EnsureCapacity(m_GuidLength + 1);

                strBufTransforms = new StringBuilder((int)dwTransformsBufSize + 1);
                strBufTransforms.EnsureCapacity((int)dwTransformsBufSize + 1);

                lastResult = MsiEnumPatchesW(productCode, dwPatchIndex, strBufPatchSb, strBufTransforms, ref dwTransformsBufSize);

                // Only success, bad configuration and more data leave lastResult at zero and keep
                // the loop going; no more items, unknown product and any unlisted code end it,
                // returning the patches found so far.
                switch ((WINERROR)lastResult)
                {
                    case WINERROR.ERROR_SUCCESS:
                        patches.Add(strBufPatchSb.ToString());
                        break;
                    // A patch with a bad configuration is skipped and the index still advances.
                    case WINERROR.ERROR_BAD_CONFIGURATION:
                        lastResult = 0;
                        break;
                    // Retries the same index with a larger buffer: if 700 is written back, the
                    // size becomes 701 and the next builder gets 702.
                    case WINERROR.ERROR_MORE_DATA:
                        lastResult = 0;
                        // The size written back leaves out the terminator.
                        dwTransformsBufSize++;
                        retryEnumeration = true;
                        break;
                    case WINERROR.ERROR_NO_MORE_ITEMS:
                        break;
                    case WINERROR.ERROR_UNKNOWN_PRODUCT:
                        break;
                };

                if (!retryEnumeration)
                {
                    // The index advances only when no retry is pending, so a resized call asks for
                    // the same patch again.
                    dwPatchIndex++;
                    dwTransformsBufSize = 512;
                };
            }
            while (lastResult == 0);
            
            return patches;
        }
    }
}
