/*
 * Extends the credential group model with two byte-array field dictionaries, child groups of the
 * same type so groups can nest, and contained credentials.
 */
using System.Collections.Generic;

namespace PassMan.Client.ServiceModels.V3 {
    public class SCredentialGroupV3 : CredentialGroupServiceModel {
        public Dictionary<string, byte[]> CustomUserFields;
        public Dictionary<string, byte[]> CustomApplicationFields;
        public List<SCredentialGroupV3> Children;
        public List<SCredentialV3> Credentials;

        /// <summary>
        /// Only the two dictionaries are created here; Children and Credentials stay null until
        /// assigned.
        /// </summary>
        public SCredentialGroupV3() {
            CustomUserFields = new Dictionary<string, byte[]>();
            CustomApplicationFields = new Dictionary<string, byte[]>();
        }
    }
}
