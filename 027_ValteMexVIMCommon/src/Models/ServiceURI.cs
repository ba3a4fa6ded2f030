/*
 * Data-contract pairing of a long ID with a URI string, also marked Serializable.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [DataContract(Name="ServiceURI", Namespace= "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
    public class ServiceURI
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string URI { get; set; }
    }
}
