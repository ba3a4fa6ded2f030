/*
 * Wraps a native messaging library for managed callers. An AlmedorComm keeps one native handle in
 * targetComm and passes it by reference to every import. init fills that handle and records the
 * local host address, and destroy hands it back. Once a connection is up, send writes to a numeric
 * fd. receive fills an AlmedorCommEvlp, which sendback can answer and getFdfromEvlp can query.
 */
using System;
using System.Runtime.InteropServices;

namespace PrilaTra
{
    public class AlmedorCommBase
    {
        /// <summary>
        /// Sequential layout with Pack = 1 and a single pointer field lets the struct travel by
        /// reference, so native code can write the handle straight into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SYNOAPPCOMM
        {
            public IntPtr comm_app; // void * comm_app;
        };

        /// <summary>
        /// Wraps the native envelope pointer; a AlmedorCommEvlp instance owns one of these.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SYNOCOMM_ENVELOPE
        {
            public IntPtr pData; // void * pData;
        };
    }

    public class AlmedorComm : AlmedorCommBase
    {
        /// <summary>
        /// Holds IntPtr.Zero until InitAlmedorComm writes the real handle, so init must run before
        /// the other wrappers.
        /// </summary>
        public SYNOAPPCOMM targetComm;
        /// <summary>
        /// Filled by init from GetGlobalHostIP, not from the address given to connect.
        /// </summary>
        public string ip;
        public string name;

        /// <summary>
        /// With no CharSet given, string arguments to these imports are marshaled as ANSI.
        /// </summary>
        [DllImport("AlmedorCommLib.dll", EntryPoint = "InitAlmedorComm")]
        public static extern int InitAlmedorComm([InAttribute][OutAttribute] ref SYNOAPPCOMM pComm, string app_name);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "DestroyAlmedorComm")]
        public static extern int DestroyAlmedorComm(ref SYNOAPPCOMM pComm);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "AlmedorCommConnect")]
        public static extern int AlmedorCommConnect([InAttribute][OutAttribute] ref SYNOAPPCOMM pComm, String remote_hostip, String app_name);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "AlmedorCommDisconnect")]
        public static extern int AlmedorCommDisconnect(ref SYNOAPPCOMM pComm, int fd);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "CommSendMessage")]
        public static extern int CommSendMessage(ref SYNOAPPCOMM pComm, int Fd, String data, int len);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "CommRecvEvlp")]
        public static extern int CommRecvEvlp(ref SYNOAPPCOMM pComm, [InAttribute][OutAttribute] ref SYNOCOMM_ENVELOPE pEvlp);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "CommRetEvlp")]
        public static extern int CommRetEvlp(ref SYNOAPPCOMM pComm, ref SYNOCOMM_ENVELOPE pEvlp, String data, int len);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "AlmedorCommIsConnect")]
        public static extern int AlmedorCommIsConnect(ref SYNOAPPCOMM pComm, String remote_hostip, String app_name);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "CommGetEvlpFD")]
        public static extern int CommGetEvlpFD(ref SYNOAPPCOMM pComm, ref SYNOCOMM_ENVELOPE pEvlp);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "GetGlobalHostIP")]
        public static extern IntPtr GetGlobalHostIP();


        /// <summary>
        /// Stores the name before the native call, so name is set even when InitAlmedorComm fails;
        /// the native status is returned as is.
        /// </summary>
        public int init(string appName)
        {
            int ret = -1;

            this.name = appName;

            ret = InitAlmedorComm(ref targetComm, appName);

            // The host address is read whatever InitAlmedorComm returned; a null pointer from
            // GetGlobalHostIP makes ip null.
            IntPtr iptr = GetGlobalHostIP();
            this.ip = Marshal.PtrToStringAnsi(iptr);

            return ret;
        }

        public int destroy()
        {
            return DestroyAlmedorComm(ref targetComm);
        }

        public int connect(String ip, String appName)
        {
            return AlmedorCommConnect(ref targetComm, ip, appName);
        }
        
        public int disconnect(int fd)
        {
            return AlmedorCommDisconnect(ref targetComm, fd);
        }

        /// <summary>
        /// The length passed is the string's character count, so "hello" gives 5. A null data
        /// throws before any native call is made.
        /// </summary>
        public int send(int fd, String data)
        {
            return CommSendMessage(ref targetComm, fd, data, data.Length);
        }

        /// <summary>
        /// The native call writes the received envelope into evlp.targetEvlp through the reference;
        /// its status code is returned unchanged.
        /// </summary>
        public int receive(ref AlmedorCommEvlp evlp)
        {
            return CommRecvEvlp(ref targetComm, ref evlp.targetEvlp);
        }

        public int sendback(ref AlmedorCommEvlp evlp, String data)
        {
            // As in send, the length is data.Length, and the reply goes through the envelope that
            // receive filled.
            return CommRetEvlp(ref targetComm, ref evlp.targetEvlp, data, data.Length);
        }

        public bool isConnected(String ip, String appName) 
        {
            // AlmedorCommIsConnect returns a status code, and only 0x2022 (8226 decimal) counts
            // as connected; any other value, including an error, gives false.
            if ( 0x2022 != AlmedorCommIsConnect(ref targetComm, ip, appName) )      //CC_MSG_CONN = 8226
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns the native result for this envelope unchanged; it is an int like the fd that
        /// send and disconnect take.
        /// </summary>
        public int getFdfromEvlp(ref AlmedorCommEvlp evlp)
        {
            return CommGetEvlpFD(ref targetComm, ref evlp.targetEvlp);
        }      
    }
}
