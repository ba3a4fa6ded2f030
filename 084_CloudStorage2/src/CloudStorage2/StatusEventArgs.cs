/*
 * Event data holding a Progress count and an IsFinal flag as public fields.
 */
using System;

namespace CloudStorage2 {
	internal sealed class StatusEventArgs : System.EventArgs {
		public int Progress;
		public bool IsFinal;
	}
}
