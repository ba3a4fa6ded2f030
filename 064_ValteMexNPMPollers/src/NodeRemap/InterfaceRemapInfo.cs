/*
 * Holds the identifying values of one interface as settable properties: descriptive name, name,
 * physical address, index, type and subtype. The constructor sets the strings to null and the
 * numbers to zero.
 */
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.NodeRemap
{
    public class InterfaceRemapInfo
    {
        public InterfaceRemapInfo()
        { 
            IfDescr = null;
            IfName = null;
            IfPhysAddress = null;
            IfIndex = 0;
            IfType = 0;
            IfSubType = 0;
        }
        public string IfDescr { get; set; }
        public string IfName { get; set; }
        public string IfPhysAddress { get; set; }
        public int IfIndex { get; set; }
        public int IfType { get; set; }
        public int IfSubType { get; set; }
    }
}
