/*
 * Holds one device's seven fields as a plain record with value semantics: two records are equal
 * when every field matches, and the hash code is derived from those same fields, so equal records
 * hash alike in dictionaries and sets. ToString gives a short label that leaves out Code and
 * IsActive.
 */
using System;
namespace CloudStorage2
{
	internal sealed class DeviceRecord
	{
		public int Number;
		public string Code;
		public string Manufacturer;
		public bool IsActive;
		public string Title;
		public string Location;
		public string SerialNumber;
		public DeviceRecord(int pNumber, string pCode, string pManufacturer, bool pIsActive, string pTitle, string pLocation, string pSerialNumber) {
			Number = pNumber;
			Code = pCode;
			Manufacturer = pManufacturer;
			IsActive = pIsActive;
			Title = pTitle;
			Location = pLocation;
			SerialNumber = pSerialNumber;
		}
		/// <summary>
		/// Example: Number 3, Title "Pump", Location "Hall", SerialNumber "X1", Manufacturer
		/// "Maker" gives "3: Pump(Hall, s/n: X1, Maker)", with no space before the parenthesis.
		/// </summary>
		public override String ToString() {
			return Number + ": " + Title + "(" + Location + ", s/n: " + SerialNumber + ", " +  Manufacturer + ")";
		}
		/// <summary>
		/// A null argument or an object of another type yields false; strings are compared by
		/// value.
		/// </summary>
		public override bool Equals(object obj) {
			DeviceRecord pRInfo = obj as DeviceRecord;
			if (pRInfo == null) return false;
			else return Number == pRInfo.Number && Code == pRInfo.Code && Manufacturer == pRInfo.Manufacturer && IsActive == pRInfo.IsActive
			&& Title == pRInfo.Title && Location == pRInfo.Location && SerialNumber == pRInfo.SerialNumber;
		}
		/// <summary>
		/// XOR of each field's hash, so equal records always produce equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return Number.GetHashCode() ^ Code.GetHashCode() ^ Manufacturer.GetHashCode() ^ IsActive.GetHashCode() ^
				Title.GetHashCode() ^ Location.GetHashCode() ^ SerialNumber.GetHashCode();
		}
	}
}
