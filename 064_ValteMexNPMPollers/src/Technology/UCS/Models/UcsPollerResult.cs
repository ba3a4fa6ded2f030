/*
 * Holds the objects read from a UCS manager in one poll as a serializable data contract, along
 * with the response time and any error message. Each device category is a separate list of
 * ManagedObject items. GetInfoLog reduces the result to counts for logging, or to the error text
 * alone when one is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using ValteMex.NPM.UCS;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology.UCS.Models
{
    [Serializable]
    [DataContract(Namespace = @"http://schemas.valtemex.com/2008/NPM", Name = "UcsPollerResult")]
    public class UcsPollerResult : PollerResultBase
    {
        [DataMember]
        public ManagedObject Manager;

        [DataMember]
        public List<ManagedObject> Blades;
        [DataMember]
        public List<ManagedObject> Chassis;
        [DataMember]
        public List<ManagedObject> Psus;
        [DataMember]
        public List<ManagedObject> Fans;
        [DataMember]
        public List<ManagedObject> Switches;
        [DataMember]
        public List<ManagedObject> Events;
        [DataMember]
        public List<ManagedObject> MgmtIfs;
        [DataMember]
        public List<ManagedObject> ChassisToSwitch;

        /// <summary>
        /// UcsPoller sets this from local time before any device request is made.
        /// </summary>
        [DataMember]
        public DateTime ResponseTime;

        /// <summary>
        /// When this is non-empty, GetInfoLog prints only this value and no counts.
        /// </summary>
        [DataMember]
        public string ErrorMessage;

        /// <summary>
        /// Prints the manager's name, or an empty string when Manager is null, followed by each
        /// list's count, where a null list counts as 0. For example, null Blades prints "Blades:
        /// 0". This branch runs only when ErrorMessage is null or empty.
        /// </summary>
        public string GetInfoLog()
        {
            StringBuilder sb = new StringBuilder();
            if (String.IsNullOrEmpty(ErrorMessage))
            {
                sb.AppendFormat("Manager: {0}", Manager != null ? Manager.Name : String.Empty);
                sb.AppendFormat("Blades: {0}", Blades != null ? Blades.Count : 0);
                sb.AppendFormat("Chassis: {0}", Chassis != null ? Chassis.Count : 0);
                sb.AppendFormat("Psus: {0}", Psus != null ? Psus.Count : 0);
                sb.AppendFormat("Fans: {0}", Fans != null ? Fans.Count : 0);
                sb.AppendFormat("Switches: {0}", Switches != null ? Switches.Count : 0);
                sb.AppendFormat("Events: {0}", Events != null ? Events.Count : 0);
                sb.AppendFormat("MgmtIfs: {0}", MgmtIfs != null ? MgmtIfs.Count : 0);
                sb.AppendFormat("ChassisToSwitch: {0}", ChassisToSwitch != null ? ChassisToSwitch.Count : 0);
            }
            else
            {
                sb.AppendFormat("ErrorMessage: {0}", ErrorMessage);
            }
            return sb.ToString();
        }
    }
}
