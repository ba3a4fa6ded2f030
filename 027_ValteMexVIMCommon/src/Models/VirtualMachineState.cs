/*
 * Wraps a VM state as a VirtualMachineStateType and converts it to and from the state strings
 * stored as database values. The string constructors map text to the enum with a fallback for
 * unrecognised input, and GetDatabaseValue maps back. Equality and hashing use StateType alone,
 * and StateType is the only data member.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "VirtualMachineState", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
    public class VirtualMachineState
    {
        /// <summary>
        /// These are the case-sensitive tokens both matched by the string constructor and returned
        /// by GetDatabaseValue, so changing one alters both directions.
        /// </summary>
        public const string VM_POWEREDON = "poweredOn";
        public const string VM_POWEREDOFF = "poweredOff";
        public const string VM_SUSPENDED = "suspended";
        public const string VM_UNKNOWN = "unknown";
        public const string VM_PAUSED = "paused";
        public const string VM_STARTING = "starting";
        public const string VM_SNAPSHOTTING = "snapshotting";
        public const string VM_SAVING = "saving";
        public const string VM_STOPPING = "stopping";
        public const string VM_PAUSING = "pausing";
        public const string VM_RESUMING = "resuming";

        [DataMember]
        public VirtualMachineStateType StateType { get; set; }

        /// <summary>
        /// The default state is Unknown, the same value the one-argument string constructor gives
        /// for unrecognised text.
        /// </summary>
        public VirtualMachineState()
        {
            StateType = VirtualMachineStateType.Unknown;
        }

        /// <summary>
        /// Matching is exact: "PoweredOn", " poweredOn" and null match no case, so ("running",
        /// PoweredOff) and (null, PoweredOff) both give PoweredOff.
        /// </summary>
        public VirtualMachineState(string state, VirtualMachineStateType defaultValue)
        {
            switch (state)
            {
                case VM_UNKNOWN:
                    StateType = VirtualMachineStateType.Unknown;
                    break;
                case VM_POWEREDOFF:
                    StateType = VirtualMachineStateType.PoweredOff;
                    break;
                case VM_POWEREDON:
                    StateType = VirtualMachineStateType.PoweredOn;
                    break;
                case VM_SUSPENDED:
                    StateType = VirtualMachineStateType.Suspended;
                    break;
                case VM_PAUSED:
                    StateType = VirtualMachineStateType.Paused;
                    break;
                case VM_STARTING:
                    StateType = VirtualMachineStateType.Starting;
                    break;
                case VM_SNAPSHOTTING:
                    StateType = VirtualMachineStateType.Snapshotting;
                    break;
                case VM_SAVING:
                    StateType = VirtualMachineStateType.Saving;
                    break;
                case VM_STOPPING:
                    StateType = VirtualMachineStateType.Stopping;
                    break;
                case VM_PAUSING:
                    StateType = VirtualMachineStateType.Pausing;
                    break;
                case VM_RESUMING:
                    StateType = VirtualMachineStateType.Resuming;
                    break;
                default:
                    StateType = defaultValue;
                    break;
            }
        }

        /// <summary>
        /// Falls back to Unknown, so "unknown" and any unrecognised string both give Unknown.
        /// </summary>
        public VirtualMachineState(string state)
            : this(state, VirtualMachineStateType.Unknown)
        {
        }

        public VirtualMachineState(VirtualMachineStateType state)
        {
            StateType = state;
        }

        /// <summary>
        /// null and objects that are not a VirtualMachineState compare unequal; otherwise only
        /// StateType is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var vms = obj as VirtualMachineState;
            if (vms == null) return false;
            return StateType == vms.StateType;
        }

        /// <summary>
        /// The two-argument Equals resolves to static object.Equals, which boxes both enum values
        /// and compares them by value.
        /// </summary>
        public bool Equals(VirtualMachineState other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.StateType, StateType);
        }

        /// <summary>
        /// Matches Equals: equal StateType values give equal hash codes, so instances work as
        /// dictionary or set keys.
        /// </summary>
        public override int GetHashCode()
        {
            return StateType.GetHashCode();
        }

        /// <summary>
        /// For example a PoweredOn instance prints "VirtualMachineState: PoweredOn".
        /// </summary>
        public override string ToString()
        {
            return string.Format("VirtualMachineState: {0}", StateType);
        }

        /// <summary>
        /// Inverse of the string constructor for every named state, e.g. "saving" becomes Saving
        /// and comes back as "saving"; an enum value with no case, such as a cast integer, yields
        /// "unknown".
        /// </summary>
        public string GetDatabaseValue()
        {
            switch (StateType)
            {
                case VirtualMachineStateType.PoweredOff:
                    return VM_POWEREDOFF;
                case VirtualMachineStateType.PoweredOn:
                    return VM_POWEREDON;
                case VirtualMachineStateType.Suspended:
                    return VM_SUSPENDED;
                case VirtualMachineStateType.Unknown:
                    return VM_UNKNOWN;
                case VirtualMachineStateType.Paused:
                    return VM_PAUSED;
                case VirtualMachineStateType.Starting:
                    return VM_STARTING;
                case VirtualMachineStateType.Snapshotting:
                    return VM_SNAPSHOTTING;
                case VirtualMachineStateType.Saving:
                    return VM_SAVING;
                case VirtualMachineStateType.Stopping:
                    return VM_STOPPING;
                case VirtualMachineStateType.Pausing:
                    return VM_PAUSING;
                case VirtualMachineStateType.Resuming:
                    return VM_RESUMING;
                default:
                    return VM_UNKNOWN;
            }
        }
    }
}
