/*
 * Describes one entry of a Google Drive permission listing. It gives the Id, Email, Domain and
 * discovery flag, with Role and PermissionType as integer codes.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDrivePermissionListEventArgs : EventArgs {
		public string Id {
			get {
				return _Id;
			}
		}
		public int Role {
			get {
				return _Role;
			}
		}
		public int PermissionType {
			get {
				return _PermissionType;
			}
		}
		public string Email {
			get {
				return _Email;
			}
		}
		public string Domain {
			get {
				return _Domain;
			}
		}
		/// <summary>
		/// Stays false unless the raising code sets the internal field.
		/// </summary>
		public bool AllowFileDiscovery {
			get {
				return _AllowFileDiscovery;
			}
		}
		internal string Charset = null;
		internal string _Id = null;
		internal int _Role = 0;
		internal int _PermissionType = 0;
		internal string _Email = null;
		internal string _Domain = null;
		internal bool _AllowFileDiscovery = false;
	}}
