/*
 * Adds nothing to AlgorithmIdentifierSequence; TbsCertificate3 decodes its serial number with it.
 */
namespace CloudStorage2
{
    sealed class SerialNumberValue : AlgorithmIdentifierSequence
    {
        public SerialNumberValue()
        {
        }
    }
}
