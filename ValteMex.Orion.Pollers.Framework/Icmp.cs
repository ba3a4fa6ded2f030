using System;
using System.Net;
using System.Runtime.Serialization;
using ValteMex.Net.ICMP;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Pollers.Framework.ICMP
{
    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class IcmpGlobalSettings : GlobalSettingsBase
    {
        public IcmpGlobalSettings()
        {
            IcmpTimeout = 2500;
            IcmpTTL = 128;
            IcmpPayloadSize = 32;
        }

        [DataMember] public int IcmpTimeout { get; set; }
        [DataMember] public int IcmpTTL { get; set; }
        [DataMember] public int IcmpPayloadSize { get; set; }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class IcmpSettings : SettingsBase
    {
        [DataMember] public IPAddress TargetIP { get; set; }

        public override string ToString()
        {
            return string.Format("{0}", TargetIP);
        }
    }

    /// <summary>The echo got no reply: ErrorNumber is the ICMP status (11010 timed out ...).</summary>
    public class IcmpResponseException : Exception
    {
        public IcmpResponseException(uint errorNumber, string message) : base(message)
        {
            ErrorNumber = errorNumber;
        }

        public uint ErrorNumber { get; private set; }
    }

    /// <summary>Base of the ICMP pollers.</summary>
    public abstract class IcmpPollerBase : PollerBase
    {
        protected IcmpGlobalSettings Globals { get; set; }
        protected IcmpSettings Settings { get; set; }

        public override PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, PollerSettingsBase pollerSettings, Credential credentials)
        {
            Globals = SettingsHelper.ValidateGlobalSettings<IcmpGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<IcmpSettings>(nodeSettings);
            return base.DoPoll(globalSettings, nodeSettings, pollerSettings, credentials);
        }

        /// <summary>One echo to the node; the round trip in milliseconds, IcmpResponseException without a reply.</summary>
        protected long Echo()
        {
            var request = new EchoRequest { Timeout = Globals.IcmpTimeout, TTL = Globals.IcmpTTL, Payload = new byte[Globals.IcmpPayloadSize] };
            var reply = Net.ICMP.ICMP.Echo(request, Settings.TargetIP);
            if (reply.ErrorCode != 0)
                throw new IcmpResponseException(reply.ErrorCode, reply.ErrorMessage);
            return reply.ResponseTime;
        }

        protected override uint GetErrorNumber(Exception ex)
        {
            var icmp = ex as IcmpResponseException;
            return icmp != null ? icmp.ErrorNumber : base.GetErrorNumber(ex);
        }
    }
}
