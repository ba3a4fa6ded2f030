using System;
using System.ComponentModel;
using System.Text;

namespace CloudStorage2
{
    /// <summary>The licence a component's licence provider hands back: the saved key's bytes (NUL-ended) or none.</summary>
    internal class LicenseKeyBlob : License
    {
        private readonly byte[] data;

        public LicenseKeyBlob(byte[] data)
        {
            this.data = data;
        }

        public override string LicenseKey
        {
            get
            {
                if (data == null) return null;
                string text = Encoding.Default.GetString(data);
                int end = text.IndexOf('\0');
                return end >= 0 ? text.Substring(0, end) : text;
            }
        }

        public override void Dispose()
        {
        }
    }

    /// <summary>The async components' name for the same licence.</summary>
    internal sealed class LicenseKey : LicenseKeyBlob
    {
        public LicenseKey(byte[] data) : base(data)
        {
        }
    }

    /// <summary>The run-time licence context the components validate under when hosted in a web context.</summary>
    internal sealed class RuntimeLicenseContext : LicenseContext
    {
        public override LicenseUsageMode UsageMode
        {
            get { return LicenseUsageMode.Runtime; }
        }
    }
}
