/*
 * Carries one entry of a Google Drive change listing to event handlers. Each value is read-only to
 * callers and is filled through the internal underscore fields.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveChangeListEventArgs : EventArgs {
		public string ResourceId {
			get {
				return _ResourceId;
			}
		}
		public string SharedDriveId {
			get {
				return _SharedDriveId;
			}
		}
		public bool Removed {
			get {
				return _Removed;
			}
		}
		public string Time {
			get {
				return _Time;
			}
		}
		/// <summary>
		/// ChangeType is a plain integer code and stays 0 until set.
		/// </summary>
		public int ChangeType {
			get {
				return _ChangeType;
			}
		}
		internal string Charset = null;
		internal string _ResourceId = null;
		internal string _SharedDriveId = null;
		internal bool _Removed = false;
		internal string _Time = null;
		internal int _ChangeType = 0;
	}}
