/*
 * The outcome of a scan: error and warning lists plus a file name. The XML root element takes the
 * name that XmlRoot gives, and both lists start null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.PME
{
    [Serializable]
    [XmlRoot("NCentralScanResult")]
    public class StartScanResult
    {
        public List<string> Errors { get; set; }

        public List<string> Warnings { get; set; }

        public string FileName { get; set; }
    }
}
