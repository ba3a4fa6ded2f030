/*
 * Holds one native envelope pointer in targetEvlp and exposes the calls that set it up, release it
 * and read its data. AlmedorComm.receive fills it between init and destory.
 */
using System;
using System.Runtime.InteropServices;

namespace PrilaTra
{
    public class AlmedorCommEvlp : AlmedorCommBase
    {
        public SYNOCOMM_ENVELOPE targetEvlp;

        [DllImport("AlmedorCommLib.dll", EntryPoint = "InitAlmedorCommEvlp")]
        public static extern int InitAlmedorCommEvlp([InAttribute][OutAttribute] ref SYNOCOMM_ENVELOPE pEvlp);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "ReleaseAlmedorCommEvlp")]
        public static extern void ReleaseAlmedorCommEvlp(ref SYNOCOMM_ENVELOPE pEvlp);

        [DllImport("AlmedorCommLib.dll", EntryPoint = "CommGetEvlpData")]
        public static extern IntPtr CommGetEvlpData(ref SYNOCOMM_ENVELOPE pEvlp);

        public int init()
        {
            return InitAlmedorCommEvlp(ref targetEvlp);
        }

        public void destory()
        {
            ReleaseAlmedorCommEvlp(ref targetEvlp);
        }

        /// <summary>
        /// Returns the raw pointer without copying anything; turning it into managed data is left
        /// to the caller, as init does with Marshal.PtrToStringAnsi.
        /// </summary>
        public IntPtr getCommEvlpData()
        {
            return CommGetEvlpData(ref targetEvlp);
        }

    }
}
