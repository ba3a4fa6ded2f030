/*
 * Wraps native QoS calls for sockets. SetQos skips the native call entirely when both the QoS
 * value and the traffic type are zero. CloseQosHandle releases a non-zero handle and then zeroes
 * the caller's variable, so a second call does nothing.
 */
using System;
using System.Net.Sockets;
using nsoftware.Sys.Internal.Public;
namespace CloudStorage2
{
    sealed class QosHelper
    {
        public static void SetQos(Socket socket, Socket otherSocket, ref IntPtr qosHandle, short qosValue, ref int flowId, int trafficType)
        {
            if (qosValue != 0 || trafficType != 0)
            {
                // qosHandle and flowId are ref parameters, so the caller's variables hold whatever
                // the native call leaves in them, and the handle can later be passed to
                // CloseQosHandle.
                NSSystem.UpdateQOS(socket, otherSocket, null, ref qosHandle, qosValue, ref flowId, trafficType);
            }
        }
        public static void CloseQosHandle(ref IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                NSSystem.QOSCloseHandle(handle);
                handle = IntPtr.Zero;
            }
        }
    }
}
