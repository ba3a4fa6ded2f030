/*
 * Holds a guest state as a GuestStateType and converts to and from the string constants declared
 * here, with equality by StateType alone and a data contract that carries only that enum.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
	[DataContract(Name = "GuestState", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
	public class GuestState
	{
		/// <summary>
		/// These six strings are both the accepted inputs of the string constructor and the outputs
		/// of GetDatabaseValue, so changing one changes both directions.
		/// </summary>
		public const string VM_GUEST_NOTRUNNING = "notRunning";
		public const string VM_GUEST_RESETTING = "resetting";
		public const string VM_GUEST_RUNNING = "running";
		public const string VM_GUEST_SHUTTINGDOWN = "shuttingDown";
		public const string VM_GUEST_STANDBY = "standby";
		public const string VM_GUEST_UNKNOWN = "unknown";

		/// <summary>
		/// This is the only data member, so the string constants are not serialized.
		/// </summary>
		[DataMember]
		public GuestStateType StateType { get; set; }

		public GuestState()
		{
			StateType = GuestStateType.Unknown;
		}

		public GuestState(string state)
		{
			// Matching is exact and case-sensitive, so null or any other text, such as "Running",
			// becomes Unknown.
			switch (state) {
				case VM_GUEST_UNKNOWN:
					StateType = GuestStateType.Unknown;
					break;
				case VM_GUEST_RUNNING:
					StateType = GuestStateType.Running;
					break;
				case VM_GUEST_RESETTING:
					StateType = GuestStateType.Resetting;
					break;
				case VM_GUEST_STANDBY:
					StateType = GuestStateType.Standby;
					break;
				case VM_GUEST_SHUTTINGDOWN:
					StateType = GuestStateType.ShuttingDown;
					break;
				case VM_GUEST_NOTRUNNING:
					StateType = GuestStateType.NotRunning;
					break;
				default:
					StateType = GuestStateType.Unknown;
					break;
			}
		}

		public GuestState(GuestStateType state)
		{
			StateType = state;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			GuestState guestStateToCompare = obj as GuestState;
			if (guestStateToCompare == null)
				return false;

			// This uses the same rule as GetHashCode, so equal instances hash alike.
			return (StateType == guestStateToCompare.StateType);
		}

		public bool Equals(GuestState other)
		{
			if (ReferenceEquals(null, other))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			return Equals(other.StateType, StateType);
		}

		public override int GetHashCode()
		{
			return StateType.GetHashCode();
		}

		public override string ToString()
		{
			return String.Format("GuestState: {0}", StateType);
		}

		/// <summary>
		/// Works as the inverse of the string constructor, so each named value round-trips, for
		/// example "shuttingDown" to ShuttingDown and back.
		/// </summary>
		public string GetDatabaseValue()
		{
			switch (StateType) {
				case GuestStateType.Unknown:
					return VM_GUEST_UNKNOWN;
				case GuestStateType.Running:
					return VM_GUEST_RUNNING;
				case GuestStateType.Resetting:
					return VM_GUEST_RESETTING;
				case GuestStateType.NotRunning:
					return VM_GUEST_NOTRUNNING;
				case GuestStateType.ShuttingDown:
					return VM_GUEST_SHUTTINGDOWN;
				case GuestStateType.Standby:
					return VM_GUEST_STANDBY;
				// Reached by a value outside the named members, such as a cast integer, which is
				// then written as "unknown".
				default:
					return VM_GUEST_UNKNOWN;
			}
		}
	}
}
