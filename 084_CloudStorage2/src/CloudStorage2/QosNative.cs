/*
 * Thin wrappers over native QoS calls. UpdateQos calls through only when a traffic type or DSCP
 * value is set, and CloseQosHandle releases a nonzero handle and zeroes it, so repeating the call
 * does nothing.
 */
using System;

namespace CloudStorage2 {
	using nsoftware.Sys.Internal.Public;

	sealed class QosNative {
		public static void UpdateQos(System.Net.Sockets.Socket socket, System.Net.Sockets.Socket peerSocket, ref global::System.IntPtr handle, short trafficType, ref int flags, int dscpValue) {
			if (trafficType != 0 || dscpValue != 0)
				NSSystem.UpdateQOS(socket, peerSocket, null, ref handle, trafficType, ref flags, dscpValue);
		}
		public static void CloseQosHandle(ref global::System.IntPtr handle) {
			if (handle != global::System.IntPtr.Zero) {
				NSSystem.QOSCloseHandle(handle);
				handle = global::System.IntPtr.Zero;
			}
		}
	}
}
