/*
 * Holds one performance sample of a virtual machine, with nullable readings so an absent value
 * stays distinct from zero; its IGetIdentifier<int> ID is the machine id, so samples of one
 * machine at different times share an ID.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "VMScratch", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
    public class VMScratch : IGetIdentifier<int>
    {
        #region Properties

        /// <summary>
        /// ID of the virtual machine.
        /// </summary>
        [DataMember]
        public int VirtualMachineID { get; set; }

        /// <summary>
        /// Sampling time.
        /// </summary>
        [DataMember]
        public DateTime? SampleTime { get; set; }

        /// <summary>
        /// CPU utilization.
        /// </summary>
        [DataMember]
        public Single? CpuUtil { get; set; }

        [DataMember]
        public Single? KbTx { get; set; }

        [DataMember]
        public Single? KbRx { get; set; }
        #endregion

        #region ImplementationOf IGetIdentifier<int>

        /// <summary>
        /// Gets virtual machine id.
        /// </summary>
        /// <returns>Returns virtual machine id.</returns>
        public int ID
        {
            // ID has no setter and no DataMember; it is always derived from VirtualMachineID.
            get { return VirtualMachineID; }
        }
        #endregion


        #region ctors

        /// <summary>
        /// Leaves VirtualMachineID at 0 and every nullable member null.
        /// </summary>
        public VMScratch()
        { }

        /// <summary>
        /// Sets the id and a non-null SampleTime; the readings stay null until assigned.
        /// </summary>
        public VMScratch(int virtualMachineID, DateTime sampleTime)
        {
            VirtualMachineID = virtualMachineID;
            SampleTime = sampleTime;
        }
        #endregion
    }
}
