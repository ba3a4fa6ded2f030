/*
 * Holds one file name; XmlRoot gives the XML root element its own name.
 */
using System;
using System.Xml.Serialization;

namespace Contracts.PME
{
    [Serializable]
    [XmlRoot("NCentralActionsResult")]
    public class StartActionsResult
    {
        public string FileName { get; set; }
    }
}
