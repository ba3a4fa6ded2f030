/*
 * Event data holding an Index and IsNew flag, both set by the caller after construction.
 */
using System;
namespace CloudStorage2
{
	internal sealed class RecordChangedEventArgs : System.EventArgs
	{
		public int Index;
		public bool IsNew;
		public RecordChangedEventArgs() { }
	}
}
