/*
 * Serializable options for starting patch actions; CanBypassProxyCache and OomFailSafe start true,
 * while the auto-properties start null or false.
 */
using System;

namespace Contracts.PME
{
    [Serializable]
    public class StartActionsParameters
    {
        /// <summary>
        /// Each backing field starts true, so a new instance keeps that setting on unless a caller
        /// sets it false.
        /// </summary>
        private bool _canBypassProxyCache = true;

        private bool _oomFailSafe = true;

        public string PatchGuidList { get; set; }

        public bool PatchPrerequisitesFeatureEnabled { get; set; }

        public bool OnlyUseWsus { get; set; }

        public bool CanBypassProxyCache
        {
            get { return _canBypassProxyCache; }
            set { _canBypassProxyCache = value; }
        }

        public bool OomFailSafe
        {
            get { return _oomFailSafe; }
            set { _oomFailSafe = value; }
        }
    }
}
