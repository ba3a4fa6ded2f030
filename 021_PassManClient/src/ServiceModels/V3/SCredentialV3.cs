/*
 * Extends the credential model with two byte-array field dictionaries and two access flags.
 */
using System.Collections.Generic;

namespace PassMan.Client.ServiceModels.V3 {
    public class SCredentialV3 : CredentialServiceModel {
        public Dictionary<string, byte[]> CustomUserFields;
        public Dictionary<string, byte[]> CustomApplicationFields;
        public bool HasModifyEntriesAccess;
        public bool HasViewEntryContentsAccess;

        /// <summary>
        /// Both dictionaries start empty so entries can be added at once; both access flags default
        /// to false.
        /// </summary>
        public SCredentialV3() {
            CustomUserFields = new Dictionary<string, byte[]>();
            CustomApplicationFields = new Dictionary<string, byte[]>();
        }
    }
}
