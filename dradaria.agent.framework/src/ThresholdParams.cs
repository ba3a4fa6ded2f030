using System;
using System.Xml.Serialization;

namespace dradaria.agent.framework
{
    /// <summary>
    /// A scan detail the server watches for a task, and the kind of value it is cooked from.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class ThresholdParams
    {
        public string ScanDetail_Name { get; set; }

        public int CookID { get; set; }
    }
}
