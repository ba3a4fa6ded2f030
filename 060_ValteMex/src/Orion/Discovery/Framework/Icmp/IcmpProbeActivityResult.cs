/*
 * An activity result that adds one flag, IcmpReturnedFromAnotherAddress, to ActivityResultBase.
 */
using ValteMex.Orion.Discovery.Contract;

namespace ValteMex.Orion.Discovery.Framework.Icmp
{
    public sealed class IcmpProbeActivityResult : ActivityResultBase
    {
        public bool IcmpReturnedFromAnotherAddress { get; set; }
    }
}
