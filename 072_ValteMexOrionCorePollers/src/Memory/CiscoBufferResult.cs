/*
 * Serializable data contract that carries six Cisco buffer counters as doubles, all starting at
 * zero. ToString renders them as comma-separated name:value pairs in declaration order, such as
 * BufferNoMem:0,BufferSmMiss:0 and so on, ending with BufferHgMiss.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Memory
{
    [DataContract(Name = "CiscoBufferResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    [Serializable]
    public class CiscoBufferResult
    {
        /// <summary>
        /// Each counter is a DataMember under its property name in the contract namespace, so
        /// renaming a property changes the serialized form.
        /// </summary>
        [DataMember]
        public double BufferNoMem { get; set; }

        [DataMember]
        public double BufferSmMiss { get; set; }

        [DataMember]
        public double BufferMdMiss { get; set; }

        [DataMember]
        public double BufferBgMiss { get; set; }

        [DataMember]
        public double BufferLgMiss { get; set; }

        [DataMember]
        public double BufferHgMiss { get; set; }

        public CiscoBufferResult()
        {
            BufferNoMem = 0;
            BufferSmMiss = 0;
            BufferMdMiss = 0;
            BufferMdMiss = 0;
            BufferBgMiss = 0;
            BufferLgMiss = 0;
            BufferHgMiss = 0;            
        }

        public override string ToString()
        {
            string s = string.Format("BufferNoMem:{0},BufferSmMiss:{1},BufferMdMiss:{2},BufferBgMiss:{3},BufferLgMiss:{4},BufferHgMiss:{5}",
                BufferNoMem,
                BufferSmMiss,
                BufferMdMiss,
                BufferBgMiss,
                BufferLgMiss,
                BufferHgMiss);

            return s;
        }
    }
}
