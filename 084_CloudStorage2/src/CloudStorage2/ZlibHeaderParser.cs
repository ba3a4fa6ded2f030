/*
 * Requests one two-byte block, and once it arrives sets the length to 0 so parsing finishes
 * without inspecting the bytes.
 */
namespace CloudStorage2
{
    // reads the two-byte zlib header.
    sealed class ZlibHeaderParser : BlockParser
    {
        public ZlibHeaderParser()
        {
            SetBlockLength(2);
        }

        public override void OnBlockComplete(byte[] b, int c, int d)
        {
            SetBlockLength(0);
        }
    }
}
