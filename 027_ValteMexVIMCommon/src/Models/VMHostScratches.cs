/*
 * Names a Collection<int, VMHostScratch> as its own data contract type, under the Core namespace
 * rather than the Virtualization one used by the other models.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "VMHostScratches", Namespace = "http://schemas.vendor.example/2008/Core")]
    public class VMHostScratches : ValteMex.Orion.Core.Common.Models.Collection<int, VMHostScratch>
    {   }
}
