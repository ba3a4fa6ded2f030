/*
 * Models one rogue device reported by a poll, storing channel, MAC address, SSID and signal
 * strength in the inherited property dictionary under the names in its own Property class, which
 * hides the base one inside this type. Two static tables list which of those names form the
 * current statistics and how three of them map to NPM column names. Children is null, so in a
 * model tree a rogue is always a leaf.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ValteMex.Wireless.Pollers.Models
{
    [Serializable]
    [DebuggerDisplay("WLRogue - SSID: {SSID}, MAC: {MACAddress}")]
    public class WLRogue : WLModelBase
    {
		public static class Property
		{
            public const string CurrentChannel           = "CurrentChannel";
            public const string MACAddress               = "MACAddress";
            public const string SSID                     = "SSID";
            public const string SignalStrength           = "SignalStrength";
            public const string NPM_CurrentChannel       = "Rogue_CurrentChannel";
            public const string NPM_MACAddress           = "Rogue_MACAddress";
            public const string NPM_SSID                 = "Rogue_SSID";
            public const string NPM_RogueAP              = "AP_RogueAP";
            public const string NPM_RogueInterface       = "Rogue_RogueInterface";
            public const string NPM_WirelessType         = "WirelessType";
        }

        public static string[] CurrentStatisticsColumns = new string[]
        {
            Property.CurrentChannel,
            Property.MACAddress,
            Property.SSID,
            Property.SignalStrength,
        };

        /// <summary>
        /// Signal strength is in the statistics columns but has no NPM name here, so reading it
        /// through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> WirelessToNpmColumnMapping = new Dictionary<string, string>()
        {
            { Property.CurrentChannel, Property.NPM_CurrentChannel },
            { Property.MACAddress,     Property.NPM_MACAddress     },
            { Property.SSID,           Property.NPM_SSID           },
        };

        /// <summary>
        /// Kept in an auto-property rather than the property dictionary, so it never appears in
        /// GetProperties.
        /// </summary>
        [DataMember]
        public long IID { get; set; }

        public override IEnumerable<WLModelBase> Children { get { return null; } }

        public int CurrentChannel
        {
            get
            {
                // Falls back to 0 when no value was stored; a value stored under any type other
                // than int makes the cast in GetPropertyValue throw.
                return GetPropertyValue(Property.CurrentChannel, 0);
            }
            set
            {
                SetPropertyValue(Property.CurrentChannel, value);
            }
        }
        
        public string MACAddress
        {
            get
            {
                return GetPropertyValue<string>(Property.MACAddress, null);
            }
            set
            {
                SetPropertyValue(Property.MACAddress, value);
            }
        }
        
        public string SSID
        {
            get
            {
                return GetPropertyValue<string>(Property.SSID, null);
            }
            set
            {
                SetPropertyValue(Property.SSID, value);
            }
        }
        
        public int SignalStrength
        {
            get
            {
                return GetPropertyValue(Property.SignalStrength, 0);
            }
            set
            {
                SetPropertyValue(Property.SignalStrength, value);
            }
        }

        public WLRogue()
        {
        }
    }
}
