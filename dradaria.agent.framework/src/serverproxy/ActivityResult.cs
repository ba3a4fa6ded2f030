using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace dradaria.agent.framework.serverproxy
{
    /// <summary>
    /// The result of a remote execution or automation policy run as it is reported to the server:
    /// return code, times, the start of the output, the whole output (gzip) and the output parameters.
    /// </summary>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_ActivityResult
    {
        public int Return_code { get; set; }

        public string Start_time { get; set; }

        public string Finish_time { get; set; }

        public string Limited_output { get; set; }

        public byte[] Output_capture_file { get; set; }

        [XmlElement("Parameter_output")] public T_ConfigValue[] Parameter_output { get; set; }
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_ConfigValue
    {
        public string Description { get; set; }

        public string PValue { get; set; }
    }
}
