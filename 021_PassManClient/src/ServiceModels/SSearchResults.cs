/*
 * Bundles credential matches and credential-group matches from one search; either collection stays
 * null unless assigned.
 */
using System.Collections.Generic;

namespace PassMan.Client.ServiceModels {
    public class SSearchResults {
        public IEnumerable<SCredentialSearchResult> Credentials { get; set; }
        public IEnumerable<SCredentialGroupSearchResult> Groups  { get; set; }
    }
}
