using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace dradaria.agent.framework.serverproxy
{
    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public enum T_StatusEnum
    {
        /// <remarks/>
        FAILED,

        /// <remarks/>
        INPROGRESS
    }
}
