/*
 * Describes the product and its infrastructure type as a data contract; all four members share
 * Order=1, so within that order they are written alphabetically by name.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
   [Serializable]
   [DataContract(Name = "AboutInfo", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
   public class AboutInfo
    {
        [DataMember(Name="FullName", Order=1)]
        public string FullName;
       
        [DataMember(Name="InfrastuctureType", Order=1)]
        public InfrastructureType InfrastuctureType;
       
        [DataMember(Name="ProductName", Order=1)]
        public string ProductName;
       
        [DataMember(Name="ProductVersion", Order=1)]
        public string ProductVersion;
    }
}
