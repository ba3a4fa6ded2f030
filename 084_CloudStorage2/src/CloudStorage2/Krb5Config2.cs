/*
 * Parses a Kerberos-style configuration file into a default realm, a DNS lookup switch, per-realm
 * settings, a domain-to-realm list and capaths blocks. Load reads the file once into trimmed lines
 * with comments and blank lines removed. It then pulls four sections out of those lines, and each
 * section is parsed on its own. GetKdcs and GetAdminServer query the parsed realms afterwards.
 */
namespace CloudStorage2 {
    internal sealed class Krb5Config2 {
        public void Load(string fileName) {
            // Resetting first means a second Load, or an empty file name, leaves no data from an
            // earlier load.
            Reset();
            FileName = fileName;
            if (StringUtil.IsEmpty(fileName)) return;
            System.Collections.Generic.List<string> lines = ReadLines(fileName);
            System.Collections.Generic.List<string> defaults = this.GetSection(lines, "libdefaults");
            System.Collections.Generic.List<string> realmLines;
            RealmConfig realm;
            System.Collections.Generic.List<string> domainLines, capathLines;
            CapathEntry capath;
            int l = 0;
            string[] pair;
            // Keys are matched case-insensitively and unknown keys are ignored; a later line
            // overrides an earlier one. Every line must contain '=', otherwise SplitKeyValue
            // throws.
            for (; l < defaults.Count; l++) {
                pair = SplitKeyValue(defaults[l]);
                if (StringUtil.EqualsNoCase(pair[0], "default_realm")) {
                    this.DefaultRealm = pair[1];
                } else if (StringUtil.EqualsNoCase(pair[0], "dns_lookup_kdc")) {
                    // The value is compared case-sensitively, so only "true" enables the lookup
                    // and "TRUE" leaves it off.
                    DnsLookupKdc = pair[1].Equals("true");
                }
            }
            realmLines = this.GetSection(lines, "realms");
            realm = null;
            int s = 0;
            string line;
            string[] entry;
            // A line whose value is "{", such as "EXAMPLE.COM = {", opens a new realm, and a line
            // of just "}" closes it. Property lines belong inside an open block, because realm is
            // null outside one.
            while (s < realmLines.Count) {
                line = realmLines[s];
                if (line.Equals("}")) {
                    realm = null;
                } else {
                    entry = SplitKeyValue(line);
                    if (StringUtil.EqualsNoCase(entry[1], "{")) {
                        realm = new RealmConfig();
                        realm.Realm = entry[0];
                        Realms.Add(realm);
                    } else if (StringUtil.EqualsNoCase(entry[0], "default_domain")) {
                        realm.DefaultDomain = entry[1];
                    } else if (StringUtil.EqualsNoCase(entry[0], "kdc")) {
                        // Each kdc line is appended, so a realm keeps all its KDCs in file order.
                        // default_domain and admin_server keep only their last value.
                        realm.Kdcs.Add(entry[1]);
                    } else if (StringUtil.EqualsNoCase(entry[0], "admin_server")) {
                        realm.AdminServer = entry[1];
                    }
                }
                s++;
            }
            domainLines = this.GetSection(lines, "domain_realm");
            int d = 0;
            string[] mapping;
            // Pairs are stored flat, domain then realm. ".example.com = EXAMPLE.COM" adds
            // ".example.com" at an even index and "EXAMPLE.COM" at the next odd index.
            for (; d < domainLines.Count; d++) {
                mapping = SplitKeyValue(domainLines[d]);
                DomainRealmMap.Add(mapping[0]);
                DomainRealmMap.Add(mapping[1]);
            }
            capathLines = this.GetSection(lines, "capaths");
            capath = null;
            int c = 0;
            // Uses the same block rules as the realms section; each inner line adds one from/to
            // pair to the open block.
            while (c < capathLines.Count) {
                string capathLine = capathLines[c];
                if (capathLine.Equals("}")) {
                    capath = null;
                } else {
                    string[] capathPair = SplitKeyValue(capathLine);
                    if (StringUtil.EqualsNoCase(capathPair[1], "{")) {
                        capath = new CapathEntry();
                        capath.Name = capathPair[0];
                        CapathList.Add(capath);
                    } else {
                        capath.FromRealms.Add(capathPair[0]);
                        capath.ToRealms.Add(capathPair[1]);
                    }
                }
                c++;
            }
        }
        /// <summary>
        /// The realm name is matched case-insensitively and the first match wins. The realm's own
        /// list is returned, not a copy, so changes to it change the configuration. An unknown
        /// realm gets a new empty list.
        /// </summary>
        public System.Collections.Generic.List<string> GetKdcs(string realm) {
            for (int c = 0; c < Realms.Count; c++) {
                if (StringUtil.EqualsNoCase(realm, Realms[c].Realm)) {
                    return Realms[c].Kdcs;
                }
            }
            return new System.Collections.Generic.List<string>();
        }
        /// <summary>
        /// Returns "" when no realm matches.
        /// </summary>
        public string GetAdminServer(string realm) {
            for (int c = 0; c < Realms.Count; c++) {
                if (StringUtil.EqualsNoCase(realm, Realms[c].Realm)) {
                    return Realms[c].AdminServer;
                }
            }
            return "";
        }
        public void Reset() {
            FileName = "";
            this.DefaultRealm = "";
            DnsLookupKdc = false;
            Realms.Clear();
            DomainRealmMap.Clear();
            CapathList.Clear();
        }
        /// <summary>
        /// Read failures are wrapped in a CodecException. Line endings are normalised to "\n"
        /// before splitting. Lines are trimmed, and those that are empty or start with ';' or '#'
        /// are dropped.
        /// </summary>
        private System.Collections.Generic.List<string> ReadLines(string fileName) {
            byte[] data = null;
            string text;
            string[] rawLines;
            System.Collections.Generic.List<string> result;
            try {
                data = CertificateIssuer.ReadFileBytes2(fileName);
            } catch (System.Exception ex) {
                throw new CodecException(ex);
            }
            text = StringUtil.Utf8Text(data).Replace("\r\n", "\n").Replace("\r", "\n");
            rawLines = StringUtil.SplitText(text, "\n", true, false);
            result = new System.Collections.Generic.List<string>();
            int h = 0;
            while (h < rawLines.Length) {
                string trimmed = rawLines[h].Trim();
                if (!trimmed.StartsWith(";", System.StringComparison.Ordinal) && !trimmed.StartsWith("#", System.StringComparison.Ordinal) && trimmed.Length != 0) {
                    result.Add(trimmed);
                }
                h++;
            }
            return result;
        }
        /// <summary>
        /// A header line must equal "[name]" exactly, in the same case. Lines are collected until
        /// the next header, so only the first block with that name counts. A missing section gives
        /// an empty list.
        /// </summary>
        private System.Collections.Generic.List<string> GetSection(System.Collections.Generic.List<string> lines, string section) {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            bool inSection = false;
            int f = 0;
            while (f < lines.Count) {
                if (lines[f].StartsWith("[", System.StringComparison.Ordinal)) {
                    if (inSection) {
                        break;
                    }
                    inSection = lines[f].Equals("[" + section + "]");
                } else if (inSection) {
                    result.Add(lines[f]);
                }
                f++;
            }
            return result;
        }
        /// <summary>
        /// Splits at the first '=', so the value may itself contain '='. Spaces and tabs are the
        /// blanks trimmed from key and value. A line without '=' raises CodecException 202.
        /// </summary>
        private string[] SplitKeyValue(string line) {
            char[] blanks = new char[]{' ', '\t'};
            int eq = line.IndexOf("=", System.StringComparison.Ordinal);
            if (eq < 0) throw new CodecException(202, "Invalid Krb5 config file: " + line);
            string[] pair = new string[2];
            pair[0] = StringUtil.TrimEndChars(StringUtil.Slice(line, 0, eq), blanks);
            pair[1] = StringUtil.TrimEndChars(StringUtil.TextFrom(line, eq + 1), blanks);
            // An inline comment is cut off at the first '#' or ';' in the value, so "kdc = k1 ;
            // backup" keeps only the part before ';'.
            for (int g = 0; g < pair[1].Length; g++) {
                if (pair[1][g] == '#' || pair[1][g] == ';') {
                    pair[1] = StringUtil.TrimEndChars(StringUtil.Slice(pair[1], 0, g), blanks);
                    break;
                }
            }
            return pair;
        }
        public bool DnsLookupKdc = false;
        public string FileName = "";
        public string DefaultRealm = "";
        public System.Collections.Generic.List<RealmConfig> Realms = new System.Collections.Generic.List<RealmConfig>();
        /// <summary>
        /// Even indexes hold domains and the following odd index holds the mapped realm.
        /// </summary>
        public System.Collections.Generic.List<string> DomainRealmMap = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<CapathEntry> CapathList = new System.Collections.Generic.List<CapathEntry>();
    }
}
