/*
 * Reports a finished fragment of a multi-part transfer by its number and the total count.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveFragmentCompleteEventArgs : EventArgs {
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}
		/// <summary>
		/// Interrupt is the only writable value here, so a handler can set it and the raising code
		/// can read it back.
		/// </summary>
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				 _Interrupt = value;
			}
		}
		internal string Charset = null;
		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		internal bool _Interrupt = false;
	}}
