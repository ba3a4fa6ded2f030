/*
 * Serializable name/value pair whose constructor sets both properties to empty strings, matching
 * their empty-string DefaultValue attributes.
 */
using System;
using System.ComponentModel;
 
namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    public class EnvironmentVariable
    {
        public EnvironmentVariable()
        {
            this.Name = string.Empty;
            this.Value = string.Empty;
        }

        [DefaultValue("")]
        public string Name { get; set; }

        [DefaultValue("")]
        public string Value { get; set; }
    }
}
