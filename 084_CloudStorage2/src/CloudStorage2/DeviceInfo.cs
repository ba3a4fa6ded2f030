namespace CloudStorage2 {
	/// <summary>
	/// This class holds a single device listing entry.
	/// </summary>
	internal sealed class DeviceInfo {
		/// <summary>
		/// Holds one device listing entry; every field is public and mutable, so an instance used
		/// as a hash key must not be changed afterwards.
		/// </summary>
		public int Id;
		public string Description;
		public string Vendor;
		public bool IsActive;

		public string Name;
		public string Model;
		public string SerialNumber;

		/// <summary>
		/// Constructs a DeviceInfo object.
		/// </summary>
		public DeviceInfo(int id, string description, string vendor, bool isActive, string name, string model, string serialNumber) {
			Id = id;
			Description = description;
			Vendor = vendor;
			IsActive = isActive;
			Name = name;
			Model = model;
			SerialNumber = serialNumber;
		}

		/// <summary>
		/// Gets the string representation of this object.
		/// </summary>
		public override string ToString() {
			return Id.ToString() + ": " + Name + "(" + Model + ", s/n: " + SerialNumber + ", " + Vendor + ")";
		}

		/// <summary>
		/// Tests if two DeviceInfo objects are the same.
		/// </summary>
		public override bool Equals(object val) {
			// Equals compares all seven fields. Strings use ordinal ==, so two null strings count
			// as equal.
			DeviceInfo pl2 = val as DeviceInfo;
			if (pl2 == null) return false;

			return (Id == pl2.Id) && (Description == pl2.Description)&& (Vendor == pl2.Vendor) && 
				((IsActive == pl2.IsActive) && (Name == pl2.Name)
				&& (Model == pl2.Model) && (SerialNumber == pl2.SerialNumber)) ;
		}

		public override int GetHashCode() {
			return Id.GetHashCode()^Description.GetHashCode()^Vendor.GetHashCode()^IsActive.GetHashCode()^Name.GetHashCode()^Model.GetHashCode()^SerialNumber.GetHashCode();
		}
	}
}
