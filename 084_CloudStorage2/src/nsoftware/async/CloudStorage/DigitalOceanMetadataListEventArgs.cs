/*
 * Holds one name and value pair as event data, read through public getters over internal fields
 * settable only within the assembly.
 */
using System;

namespace nsoftware.@async.CloudStorage {
    public class DigitalOceanMetadataListEventArgs : EventArgs {
        public string Name {
            get {
                return _Name;
            }
        }

        public string Value {
            get {
                return _Value;
            }
        }

        internal string Charset = null;

        internal string _Name = null;
        internal string _Value = null;

public DigitalOceanMetadataListEventArgs() {}
    }
}
