/*
 * Identifies a volume by caption, name and serial number. It converts to and from a single encoded
 * string through VolumePropertiesHelper and compares identifiers without regard to case.
 */
using System;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    #region Classes

	public class WmiVolumeIdentifier : IEquatable<WmiVolumeIdentifier>
		{
			[System.Runtime.Serialization.DataMember]
			public string VolumeCaption { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string VolumeName { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string VolumeSerialNumber { get; set; }

			/// <summary>
			/// Builds an empty identifier and fills all three properties by decoding the given
			/// string.
			/// </summary>
			public static WmiVolumeIdentifier From(string strEncodedIDentifier)
			{
				var identifier = new WmiVolumeIdentifier();
				identifier.Decode(strEncodedIDentifier);
				return identifier;
			}

			public void Decode(string strEncodedIDentifier)
			{
				string volumeCaption;
				string volumeName;
				string serialNumber;

				ValteMex.Orion.Core.Common.VolumePropertiesHelper.Decode(strEncodedIDentifier, out volumeCaption, out volumeName, out serialNumber);

				VolumeCaption = volumeCaption;
				VolumeName = volumeName;
				VolumeSerialNumber = serialNumber;
			}

			/// <summary>
			/// Reverses Decode using the current property values.
			/// </summary>
			public string Encode()
			{
				return ValteMex.Orion.Core.Common.VolumePropertiesHelper.Encode(VolumeCaption, VolumeName, VolumeSerialNumber);
			}

			/// <summary>
			/// The same reference returns true and null returns false. Otherwise all three
			/// properties must match by ordinal case-insensitive comparison, so a null property
			/// matches only another null. For example, captions C:\ and c:\ are equal.
			/// </summary>
			public bool Equals(WmiVolumeIdentifier descriptor)
			{
				if (this == descriptor)
				{
					return true;
				}

				if (descriptor == null)
				{
					return false;
				}

                if (String.Equals(VolumeCaption, descriptor.VolumeCaption, StringComparison.OrdinalIgnoreCase) &&
					string.Equals(VolumeName, descriptor.VolumeName, StringComparison.OrdinalIgnoreCase) &&
					string.Equals(VolumeSerialNumber, descriptor.VolumeSerialNumber, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}

				return false;
			}

			/// <summary>
			/// Produces text such as VolumeCaption:C:\,VolumeName:Data,VolumeSerialNumber:ABC.
			/// </summary>
			public override string ToString()
			{
                var strIdentifier = String.Format("VolumeCaption:{0},VolumeName:{1},VolumeSerialNumber:{2}",
				                                          VolumeCaption, VolumeName, VolumeSerialNumber);

				return strIdentifier;
			}
		}
	#endregion
}
