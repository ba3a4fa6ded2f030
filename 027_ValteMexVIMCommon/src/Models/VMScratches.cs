/*
 * Serializable data-contract type over Collection<int, VMScratch> in the Core schema namespace,
 * adding no members.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "VMScratches", Namespace = "http://schemas.valtemex.com/2008/Core")]
    public class VMScratches : Collection<int, VMScratch>
    {
    }
}
