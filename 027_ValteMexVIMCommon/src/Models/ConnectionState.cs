/*
 * Wraps a ConnectionStateType that is parsed from a state string or set directly, with equality
 * and hashing based only on that enum.
 */
using System;

namespace ValteMex.VIM.Common.Models
{
	public class ConnectionState
	{
		public ConnectionStateType StateType { get; set; }

		public ConnectionState()
		{
			StateType = ConnectionStateType.Unknown;
		}

		/// <summary>
		/// Matching is exact and case-sensitive, so "Connected" or null falls to the default branch
		/// and becomes Unknown.
		/// </summary>
		public ConnectionState(string state)
		{
			switch (state) {
				case "unknown":
					StateType = ConnectionStateType.Unknown;
					break;
				case "connected":
					StateType = ConnectionStateType.Connected;
					break;
				case "disconnected":
					StateType = ConnectionStateType.Disconnected;
					break;
				case "notResponding":
					StateType = ConnectionStateType.NotResponding;
					break;
				case "poweredOn":
					StateType = ConnectionStateType.PoweredOn;
					break;
				case "poweredOff":
					StateType = ConnectionStateType.PoweredOff;
					break;
				case "standby":
					StateType = ConnectionStateType.Standby;
					break;
				default:
					StateType = ConnectionStateType.Unknown;
					break;
			}
		}

		public ConnectionState(ConnectionStateType state)
		{
			StateType = state;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			ConnectionState powerstate = obj as ConnectionState;
			if (powerstate == null)
				return false;

			// Two distinct instances with the same StateType are equal, and GetHashCode matches
			// this rule, so they behave alike as dictionary keys.
			return (StateType == powerstate.StateType);
		}

		public bool Equals(ConnectionState other)
		{
			if (ReferenceEquals(null, other))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// Boxes both enum values and compares them by value, giving the same result as the
			// object overload.
			return Equals(other.StateType, StateType);
		}

		public override int GetHashCode()
		{
			return StateType.GetHashCode();
		}

		public override string ToString()
		{
			return String.Format("ConnectionState: {0}", StateType);
		}
	}
}
