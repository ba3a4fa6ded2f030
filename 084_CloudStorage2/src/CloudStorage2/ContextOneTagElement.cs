namespace CloudStorage2
{
    // context specific class tag [1] = 0xA1 = 161
    sealed class ContextOneTagElement : Asn1Element
    {
        public ContextOneTagElement()
        {
            tagNumber = 161;
        }
    }
}
