/*
 * Reports the start of a transfer, giving its Direction as an integer that the internal field
 * sets.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveStartTransferEventArgs : EventArgs {
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal string Charset = null;
		internal int _Direction = 0;
	}}
