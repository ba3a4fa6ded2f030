/*
 * One capaths block: a client realm and FromRealms/ToRealms lists that Krb5Config.Load fills index
 * by index.
 */
using System.Collections.Generic;

namespace CloudStorage2 {
	internal sealed class Krb5Capath {
		public string           ClientRealm = "";
		public List<string>  FromRealms = new List<string>();
		public List<string>  ToRealms = new List<string>();
	}
}
