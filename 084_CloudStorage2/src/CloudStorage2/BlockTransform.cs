/*
 * Base class for transforms that take a byte array and an offset and return bytes.
 */
namespace CloudStorage2
{
    internal abstract class BlockTransform
    {
        public abstract byte[] Transform(byte[] data, int offset);

        protected BlockTransform()
        {
        }
    }
}
