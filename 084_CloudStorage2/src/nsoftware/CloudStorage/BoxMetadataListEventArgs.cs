namespace nsoftware.CloudStorage {
	using System;
	using System.Windows.Forms;
	using System.Drawing.Design;

	/// <summary>
	/// One instance describes one metadata entry; ResourceId ties it to its file or folder.
	/// </summary>
	public class BoxMetadataListEventArgs : System.EventArgs {
		/// <summary>The metadata entry name.</summary>
		public string Name { 
			get { return _Name; } 
		}
		internal string _Name = null;

		/// <summary>The metadata entry value.</summary>
		public string Value { 
			get { return _Value; } 
		}
		internal string _Value = null;

		/// <summary>The type of metadata value.</summary>
		public int ValueType { 
			get { return _ValueType; } 
		}
		/// <summary>
		/// Stays 0 unless the assembly assigns a value type before raising the event.
		/// </summary>
		internal int _ValueType = 0;

		/// <summary>The metadata scope.</summary>
		public string ContainerScope { 
			get { return _ContainerScope; } 
		}
		internal string _ContainerScope = null;

		/// <summary>The metadata schema.</summary>
		public string ContainerSchema { 
			get { return _ContainerSchema; } 
		}
		internal string _ContainerSchema = null;

		/// <summary>The ID of the file or folder.</summary>
		public string ResourceId { 
			get { return _ResourceId; } 
		}
		internal string _ResourceId = null;

		/// <summary>
		/// Internal only and not reachable from handlers.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// The parameterless constructor leaves every string null and ValueType 0 until the
		/// internal fields are set.
		/// </summary>
		public BoxMetadataListEventArgs() {}
	}

}
