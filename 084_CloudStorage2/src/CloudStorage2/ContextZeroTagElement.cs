namespace CloudStorage2
{
    // context specific class tag [0] = 0xA0 = 160
    sealed class ContextZeroTagElement : Asn1Element
    {
        public ContextZeroTagElement()
        {
            tagNumber = 160;
        }
    }
}
