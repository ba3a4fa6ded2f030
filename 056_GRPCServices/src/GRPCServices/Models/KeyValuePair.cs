using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    /// <summary>
    /// Value may be null; it is sent as a null, not as an empty string.
    /// </summary>
    public class KeyValuePair
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
