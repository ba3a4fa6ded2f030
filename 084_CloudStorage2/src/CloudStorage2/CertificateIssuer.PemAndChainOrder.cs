/*
 * Reads certificates and keys from PEM, DER, Base64, XML, PPK, JWK or SSH text into a
 * CertificateCollection, and puts certificate lists into chain order. ParseKeyDataCore first tries
 * ParsePemBlocks, a line-based state machine built on ReadLine, IsBase64Line, ParseHeaders and
 * SkipWhitespace, with ExtractPemBlock for one-line input, and sends each block to a decoder
 * chosen by its label. When no PEM block is found, it tries the other decoders one after another
 * and returns at the first success. GetFormatName names most of the codes written to detectType.
 * OrderCertificateChain relies on FindChainNeighbor to match issuer and subject encodings, and
 * SortChainByIssuer applies that order to a list of wrapper objects.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
// ReSharper disable InconsistentNaming

namespace CloudStorage2 {
	internal sealed partial class CertificateIssuer {
		// utility functions

		public static int FindCertificateIndex(ObjectList2 nodes, string subject) {
			// Returns the index of the first non-null entry whose subject matches, checked both
			// directly and after NormalizeDistinguishedName on both sides. If there is no exact
			// match, it returns the first entry whose subject contains the criteria
			// case-insensitively, and -1 if none does. An empty list, or a list with only null
			// entries, returns -1.
			if (nodes.Count == 0) return -1;
			var partialIdx = -1;
			for (var i = 0; i < nodes.Count; i++) {
				if (nodes[i] == null) continue;
				var n = (ExtendedCertificateOrCertificate)nodes[i];
				// The subject is turned into text by EncodeBase64, and every test below compares
				// against that text.
				var cn = EncodeBase64(n.Certificate.SignedData.CrlSet.innerSequence); // subject
				// This check sits after the null skip, so with a null, empty or "*" subject the
				// result is the first non-null entry, not simply index 0.
				if ((subject == null) || (subject.Length == 0) || subject.Equals("*")) return i; // return first object if no criteria
				if (ContainsDistinguishedName(cn, subject) || ContainsDistinguishedName(NormalizeDistinguishedName(cn), NormalizeDistinguishedName(subject))) return i; // exact match
				// Only the first partial hit is remembered, and a later exact hit still wins. With
				// a partial match at 0 and an exact match at 2 the result is 2; with no exact
				// match it is 0.
				if (partialIdx < 0) {
					if (cn.ToLower(CultureInfo.InvariantCulture).Contains(subject.ToLower(CultureInfo.InvariantCulture)) || NormalizeDistinguishedName(cn).ToLower(CultureInfo.InvariantCulture).Contains(NormalizeDistinguishedName(subject.ToLower(CultureInfo.InvariantCulture)))) partialIdx = i;
				}
			}
			return partialIdx;
		}

		/// <summary>
		/// Copies the text from start up to the next CR or LF into line[0] and returns the index
		/// after the line break, where CRLF counts as one break. Example: for "ab\r\ncd" from 0,
		/// line[0] is "ab" and the result is 4. On the last line without a break the result is
		/// s.Length. The one-element array lets the caller get the line as well as the position.
		/// </summary>
		private static int ReadLine(string s, int start, string[] line) {
			line[0] = "";
			int p;
			// search for eol
			for (p = start; p < s.Length; p++) {
				if (s[p] == '\n' || s[p] == '\r') break;
			}
			// copy the string
			line[0] = StringUtil.Slice(s, start, p);
			// if CRLF move past CR
			if (p + 1 < s.Length && s[p] == '\r' && s[p + 1] == '\n') return p + 2;
			// else if CR or LF move past CR or LF
			if (p < s.Length) return p + 1;
			// else do nothing and leave at end of buffer
			return p;
		}

		/// <summary>
		/// True when every character is in the Base64 alphabet, with a single '=' allowed only as
		/// the last character or "==" only as the last two. "QUJD" and "QQ==" pass, "Q=Q" fails. An
		/// empty string returns true, so ParsePemBlocks treats blank lines as body lines.
		/// </summary>
		private static bool IsBase64Line(string s) {
			for (var i = 0; i < s.Length; i++) {
				var v = s[i];
				if (!(v == '/' ||
				      v == '+' ||
				      v >= '0' && v <= '9' ||
				      v >= 'a' && v <= 'z' ||
				      v >= 'A' && v <= 'Z')) {
					if (v == '=' && (i + 1 == s.Length)) return true;
					if (v == '=' && (i + 2 == s.Length) && s[i + 1] == '=') return true;
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the first index at or after p that is not a space, tab, CR or LF, or s.Length if
		/// there is none.
		/// </summary>
		private static int SkipWhitespace(string s, int p) {
			while (p < s.Length && (s[p] == ' ' || s[p] == '\t' || s[p] == '\r' || s[p] == '\n')) p++;
			return p;
		}

		/// <summary>
		/// Turns "Name: value" lines, separated by CRLF, into a table. A backslash right before
		/// CRLF joins the next line onto the value. Returns null, not an empty table, when no
		/// header was read.
		/// </summary>
		private static Hashtable ParseHeaders(string s) {
			var headers = new Hashtable();
			if ((s != null) && (s.Length > 0)) { // there is a header section
				// scan through headers
				var p = 0;
				// The loop goes on only while a colon remains at an index above 0, so text with no
				// further colon ends the header scan.
				while ((p < s.Length) && s.IndexOf(':', p) > 0) {
					var n = "";
					var v = "";
					while (s[p] != ':') {
						n += s[p];
						p++;
					}
					p++;
					while ((p < s.Length) && s[p] == ' ') p++;
					// A value ends at CR, and the CR LF pair is skipped below by p += 2.
					while ((p < s.Length) && s[p] != '\r') { // no multibyte EOL
						// This removes the backslash and line break that the KEY state keeps for
						// continued header lines. Example: "A: x\\\r\ny" gives the value "xy".
						if (s[p] == '\\' && p + 2 < s.Length && s[p + 1] == '\r' && s[p + 2] == '\n') {
							p += 3;
						} else {
							v += s[p];
							p++;
						}
					}
					p += 2;
					n = n.Trim();
					v = v.Trim();
					NetHelpers.SyncSet(headers, n, v);
				}
			}
			return headers.Count > 0 ? headers : null;
		}

		/// <summary>
		/// Rebuilds a PEM block that arrived on one line by adding CRLF after the BEGIN marker and
		/// after the body. The label of the BEGIN marker must equal the label of the END marker, or
		/// the result is "". Example: "-----BEGIN X-----QUJD-----END X-----" finds the first
		/// closing dashes at 12, takes the label "X", moves p to 17, finds the body "QUJD" and the
		/// END marker at 21, and returns the three parts joined by CRLF.
		/// </summary>
		public static string ExtractPemBlock(string s) {
			var d = new TextBuilder2();
			s = s.Trim();
			if (!s.StartsWith("----", StringComparison.Ordinal)) return "";
			var p = s.IndexOf("----", 4, StringComparison.Ordinal);
			if (p < 0) return "";
			p += 4;
			var match = StringUtil.Slice(s, 0, p).Replace('-', ' ').Replace('\t', ' ').Replace("BEGIN", "").Trim();
			// A five-dash marker leaves one dash after the four that were found, so this step
			// keeps that dash out of the body.
			if (p < s.Length && s[p] == '-') p++; // allow one extra dash
			d.Add(StringUtil.Slice(s, 0, p)).Add("\r\n");
			var q = s.IndexOf("----", p, StringComparison.Ordinal);
			if (q < 0) return "";
			d.Add(StringUtil.Slice(s, p, q)).Add("\r\n");
			var r = StringUtil.TextFrom(s, q);
			if (!r.EndsWith("----", StringComparison.Ordinal)) return "";
			if (!match.Equals(r.Replace('-', ' ').Replace('\t', ' ').Replace("END", "").Trim())) return "";
			d.Add(r);

			return d.AsString();
		}

		/// <summary>
		/// Adds the label, the header table or null, and the decoded bytes of each PEM block to
		/// tags, heads and datas, which run in parallel. The first malformed marker or line sets E
		/// and ends the scan, but blocks already added stay in the lists. Returns whether tags
		/// holds any entry.
		/// </summary>
		public static bool ParsePemBlocks(string s, ObjectList2 tags, ObjectList2 heads, ObjectList2 datas) {
			const int START = 0;
			const int HYPHEN = 1;
			const int TAG = 2;
			const int KEY = 3;
			const int VALUE = 4;
			const int END = 5;
			const int NOTAG = 100;
			var start = 0;
			var end = s.Length;
			var state = START;
			var id = "";
			Hashtable headers = null;
			byte[] decoded = null;
			var line = new string[] { "" };
			var ch = "";
			string E = null;
			TextBuilder3 data = null;

			// HYPHEN and END work on the line that was already read, so they must still run after
			// start reaches the end. This happens when the END marker is the last line.
			while (start < end || state == HYPHEN || state == END) {
				switch (state) {
				    case START:
					    id = "";
					    ch = "";
					    start = SkipWhitespace(s, start);
					    start = ReadLine(s, start, line);
					    line[0] = line[0].Trim();
					    // parse PEM header
					    if (line[0].StartsWith("----", StringComparison.Ordinal) && line[0].EndsWith("----", StringComparison.Ordinal)) {
						    // A marker line that runs to the end of the input means the whole
						    // block sat on one line. NOTAG reformats it with ExtractPemBlock. If
						    // that returns "", end becomes 0 and the loop stops with no block.
						    if (start == end) { // no end tag
							    start = 0;
							    state = NOTAG;
							    continue;
						    }
						    state = HYPHEN;
						    continue;
					    }
					    // A line that is not a marker keeps the state at START, so text before the
					    // first block is skipped one line at a time.
					    break;
				    case HYPHEN:
					    var t = line[0];
					    // ch keeps the leading dashes, and END checks the closing marker against
					    // the same count.
					    for (var i = 0; i < t.Length && t[i] == '-'; i++) ch += t[i];
					    if ((ch.Length != 4 && ch.Length != 5) || !t.EndsWith(ch, StringComparison.Ordinal)) {
						    E = "Invalid begin: " + t;
					    } else {
						    t = StringUtil.Slice(t, ch.Length, t.Length - ch.Length).Trim();
						    if (t.StartsWith("BEGIN ", StringComparison.Ordinal)) {
							    id = StringUtil.TextFrom(t, "BEGIN ".Length).Trim();
							    state = TAG;
						    } else {
							    E = "Invalid begin: " + t;
						    }
					    }
					    break;
				    case TAG:
					    // The returned position is ignored, so KEY or VALUE reads this line again
					    // and handles it.
					    ReadLine(s, start, line);
					    line[0] = line[0].Trim();
					    // Both are reset for each block, so a block with no header lines adds null
					    // to heads.
					    data = new TextBuilder3();
					    headers = null;
					    if (IsBase64Line(line[0])) {
						    state = VALUE;
					    } else if (line[0].Contains(":")) {
						    state = KEY;
					    } else {
						    E = "Invalid PEM line: " + line[0];
					    }
					    break;
				    case KEY:
					    start = ReadLine(s, start, line);
					    line[0] = line[0].Trim();
					    if (line[0].Length > 0) {
						    // A header line ending in a backslash carries on into the next line
						    // even if that line looks like Base64. The first Base64 line that does
						    // not follow a backslash replaces the header text and starts the body.
						    if (!data.HasSuffix("\\") && IsBase64Line(line[0])) {
							    headers = ParseHeaders(data.AsString());
							    data.SetTo(line[0]);
							    state = VALUE;
						    } else {
							    if (data.CharCount() > 0) data.Add("\r\n");
							    data.Add(line[0]);
						    }
					    } else {
						    // A blank line ends the headers, and the body starts empty.
						    headers = ParseHeaders(data.AsString());
						    data.Reset();
						    state = VALUE;
					    }
					    break;
				    case VALUE:
					    start = ReadLine(s, start, line);
					    line[0] = line[0].Trim();
					    // Blank lines count as Base64 here, so they add nothing and do not end the
					    // body. The first line that is not Base64 ends the body and is checked by
					    // END.
					    if (IsBase64Line(line[0])) {
						    data.Add(line[0]);
					    } else {
						    decoded = StringUtil.FromBase64Text(data.ToString());
						    state = END;
						    continue;
					    }
					    break;
				    case END:
					    t = line[0];
					    // The END marker needs the same dashes as the BEGIN marker. A five-dash
					    // BEGIN with a four-dash END fails here.
					    if (t.StartsWith(ch, StringComparison.Ordinal) && t.EndsWith(ch, StringComparison.Ordinal)) {
						    t = StringUtil.Slice(t, ch.Length, t.Length - ch.Length).Trim();
						    if (t.Equals("END " + id)) {
							    tags.Add(id);
							    heads.Add(headers);
							    datas.Add(decoded);
							    state = START;
						    } else {
							    E = "Invalid end: " + t;
						    }
					    } else {
						    E = "Invalid end: " + t;
					    }
					    break;
				    case NOTAG: // reformat single-line input and start over
					    s = ExtractPemBlock(s);
					    start = 0;
					    end = s.Length;
					    state = START;
					    break;
				}
				// Any error message stops the scan at once, and the blocks already added are kept.
				if (E != null) break;
			}
			return tags.Count > 0;
		}

		/// <summary>
		/// The Contains test avoids a full parse when either marker is missing. Otherwise it
		/// returns the decoded body of the first block whose label equals tag, or null.
		/// </summary>
		public static byte[] GetPemBlockBytes(string s, string tag) {
			if (s.Contains("BEGIN " + tag) && s.Contains("END " + tag)) {
				var t = new ObjectList2();
				var h = new ObjectList2();
				var d = new ObjectList2();
				if (!ParsePemBlocks(s, t, h, d)) return null;
				for (var i = 0; i < t.Count; i++) {
					if (tag.Equals(t[i])) return (byte[])d[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Parses with no file-format check, no diagnostic text and no detected-type output.
		/// </summary>
		public static void ParseKeyData(CertificateCollection tps, byte[] bytes, string password) {
			ParseKeyDataCore(tps, bytes, false, password, null, null, null);
		}

		/// <summary>
		/// Clears tps and fills it from bytes. eD, when given, gathers a log of each attempt. dc[0]
		/// is set true when the input text was replaced by file bytes. detectType[0] gets a format
		/// code and stays 0 if nothing sets it.
		/// </summary>
		public static void ParseKeyDataCore(CertificateCollection tps, byte[] bytes, bool attemptTextDecode, string password, TextBuilder3 eD, bool[] dc, int[] detectType) {
			KeyStore kp;

			tps.Reset();
			var isfile = true;
			if (dc != null) dc[0] = false;
			if (detectType != null) detectType[0] = 0;
			if (attemptTextDecode) {
				// Only printable input under 1024 bytes that does not start with "-----BEGIN " and
				// passes NetHelpers.IsValidFormat is replaced by ReadFileBytes2's result. That
				// sets isfile false, so the lower code of each pair is used, for example 6 instead
				// of 7.
				if (bytes.Length < 1024 && StringUtil.IsPrintable(bytes)) {
					var dtb = StringUtil.Utf8Text(bytes);
					if (!dtb.StartsWith("-----BEGIN ", StringComparison.Ordinal) && NetHelpers.IsValidFormat(dtb)) {
						if (eD != null) eD.Add("Input data is in file format.\r\n");
						bytes = ReadFileBytes2(dtb);
						if (dc != null) dc[0] = true;
						isfile = false;
					}
				}
			}

			var s = StringUtil.DecodeUtf8Bytes(bytes);
			var isa = StringUtil.IsPrintable(bytes);
			var xmlCertificates = new ObjectList2();
			var xmlKeys = new ObjectList2();
			var pemHeadStrings = new ObjectList2();
			var pemHeads = new ObjectList2();
			var pemDatas = new ObjectList2();
			// c keeps the last certificate, privk the last private key that loaded, and x509ex the
			// last decode failure. They are used after the loop.
			if (isa && ParsePemBlocks(s, pemHeadStrings, pemHeads, pemDatas)) {
				if (eD != null) eD.Add("Parsed PEM input data successfully.\r\n");
				CodecException x509ex = null;
				CertificateEntry2 c = null;
				KeyStore privk = null;
				for (var i = 0; i < pemHeadStrings.Count; i++) {
					// Each block gets its own KeyStore, so entries never share a key object.
					var nPrivk = new KeyStore();
					var tag = (string)pemHeadStrings[i];
					var headers = (System.Collections.Hashtable)pemHeads[i];
					var bin = (byte[])pemDatas[i];
					if (eD != null) eD.Add("current tag: " + tag + "\r\n");
					if (tag.Equals("PKCS7")) {
						var nPkcs7 = new Pkcs7Store();
						nPkcs7.LoadPkcs7(bin);
						// A PKCS7 entry keeps the whole input as RawBytes, not just this block.
						if (detectType != null) detectType[0] = isfile ? 12 : 11;
						var item = new CollectionEntry {
							Chain = nPkcs7,
							RawBytes = bytes
						};
						tps.AddEntry(item);
					} else if (tag.Equals("CERTIFICATE")) {
						var nCertificate = new CertificateEntry2(bin);
						if (detectType != null) detectType[0] = isfile ? 7 : 6;
						var item = new CollectionEntry {
							Certificate = nCertificate,
							RawBytes = StringUtil.ToPem(bin, "CERTIFICATE")
						};
						tps.AddEntry(item);
						c = nCertificate;
					} else if (tag.Equals("SSH2 ENCRYPTED PRIVATE KEY")) {
						DecodeSsh2Encrypted(nPrivk, bin, password);
						if (detectType != null) detectType[0] = isfile ? 7 : 6;
						var item = new CollectionEntry {
							Key = nPrivk,
							RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
						};
						tps.AddEntry(item);
					} else if (tag.Equals("SSH2 PUBLIC KEY")) {
						ParseSshPublicKeyBlob(nPrivk, bin);
						if (detectType != null) detectType[0] = isfile ? 7 : 6;
						var item = new CollectionEntry {
							Key = nPrivk,
							RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
						};
						item.Key.SetPublicKeyPemBody(StringUtil.EncodeBase64(bin, true));
						tps.AddEntry(item);
					} else if (tag.Equals("OPENSSH PRIVATE KEY")) {
						DecodeOpenSshPrivateKey(nPrivk, bin, password);
						if (detectType != null) detectType[0] = isfile ? 7 : 6;
						var item = new CollectionEntry {
							Key = nPrivk,
							RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
						};
						tps.AddEntry(item);
					} else {
						// When decoding fails, the error goes into x509ex and into the log, and no
						// entry is added for the block. The continue after success skips the tag
						// tests below.
						if (tag.Equals("ENCRYPTED PRIVATE KEY") || tag.Equals("PRIVATE KEY")) {
							try {
								DecodePkcs8(nPrivk, bin, false, tag.Equals("ENCRYPTED PRIVATE KEY"), password);
								if (detectType != null) detectType[0] = isfile ? 7 : 6;
								var item = new CollectionEntry {
									Key = nPrivk,
									RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
								};
								tps.AddEntry(item);
								privk = nPrivk;
								continue;
							} catch (CodecException px) {
								x509ex = px;
								if (eD != null) eD.Add("Parse " + tag + " failed: " + CodecException.FormatMessage(px) + ".\r\n");
							}
						}
						if (tag.Equals("PUBLIC KEY")) {
							ParsePublicKeyPem(nPrivk, StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(bin, "PUBLIC KEY")));
							if (detectType != null) detectType[0] = isfile ? 7 : 6;
							var item = new CollectionEntry {
								Key = nPrivk,
								RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
							};
							item.Key.SetPublicKeyPemBody(StringUtil.EncodeBase64(bin, true));
							tps.AddEntry(item);
						} else {
							string encSpec = null;
							byte[] encIV = null;
							// A DEK-Info header is split at the comma into the cipher name and IV
							// text. Blocks without it pass null for both to DecryptPrivateKey.
							if ((headers != null) && (NetHelpers.SyncGet(headers, "DEK-Info") != null)) {
								var DEKInfo = StringUtil.SplitText((string)NetHelpers.SyncGet(headers, "DEK-Info"), ",", true);
								encSpec = DEKInfo[0];
								encIV = StringUtil.DecodeFormat(8, StringUtil.EncodeUtf8(DEKInfo[1]));
							}
							// The RSA, DSA and EC private-key tags pass 1, 2 and 3 to
							// LoadKeyOfType. Each has its own catch, so one bad block does not
							// stop the rest.
							if (tag.Equals("RSA PRIVATE KEY")) {
								try {
									bin = DecryptPrivateKey(bin, password, encSpec, encIV, false);
									LoadKeyOfType(nPrivk, 1, bin);
									if (detectType != null) detectType[0] = isfile ? 7 : 6;
									var item = new CollectionEntry {
										Key = nPrivk,
										RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
									};
									tps.AddEntry(item);
									privk = nPrivk;
									continue;
								} catch (CodecException px) {
									x509ex = px;
									if (eD != null) eD.Add("Parse RSA PRIVATE KEY failed: " + CodecException.FormatMessage(px) + ".\r\n");
								}
							}
							if (tag.Equals("DSA PRIVATE KEY")) {
								try {
									bin = DecryptPrivateKey(bin, password, encSpec, encIV, false);
									LoadKeyOfType(nPrivk, 2, bin);
									if (detectType != null) detectType[0] = isfile ? 7 : 6;
									var item = new CollectionEntry {
										Key = nPrivk,
										RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
									};
									tps.AddEntry(item);
									privk = nPrivk;
									continue;
								} catch (CodecException px) {
									x509ex = px;
									if (eD != null) eD.Add("Parse DSA PRIVATE KEY failed: " + CodecException.FormatMessage(px) + ".\r\n");
								}
							}
							if (tag.Equals("EC PRIVATE KEY")) {
								try {
									bin = DecryptPrivateKey(bin, password, encSpec, encIV, false);
									LoadKeyOfType(nPrivk, 3, bin);
									if (detectType != null) detectType[0] = isfile ? 7 : 6;
									var item = new CollectionEntry {
										Key = nPrivk,
										RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
									};
									tps.AddEntry(item);
									privk = nPrivk;
									continue;
								} catch (CodecException px) {
									x509ex = px;
									if (eD != null) eD.Add("Parse EC PRIVATE KEY failed: " + CodecException.FormatMessage(px) + ".\r\n");
								}
							}
							if (tag.Equals("RSA PUBLIC KEY")) {
								ParsePublicKeyPem(nPrivk, StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(bin, "RSA PUBLIC KEY")));
								if (detectType != null) detectType[0] = isfile ? 7 : 6;
								var item = new CollectionEntry {
									Key = nPrivk,
									RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
								};
								item.Key.SetPublicKeyPemBody(StringUtil.EncodeBase64(bin, true));
								tps.AddEntry(item);
							} else if (tag.Equals("DSA PUBLIC KEY")) {
								ParsePublicKeyPem(nPrivk, StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(bin, "DSA PUBLIC KEY")));
								if (detectType != null) detectType[0] = isfile ? 7 : 6;
								var item = new CollectionEntry {
									Key = nPrivk,
									RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
								};
								item.Key.SetPublicKeyPemBody(StringUtil.EncodeBase64(bin, true));
								tps.AddEntry(item);
							} else if (tag.Equals("EC PUBLIC KEY")) {
								ParsePublicKeyPem(nPrivk, StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(bin, "EC PUBLIC KEY")));
								if (detectType != null) detectType[0] = isfile ? 7 : 6;
								var item = new CollectionEntry {
									Key = nPrivk,
									RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(nPrivk))
								};
								item.Key.SetPublicKeyPemBody(StringUtil.EncodeBase64(bin, true));
								tps.AddEntry(item);
							} else if (tag.Equals("SECURITY KEY")) {
								var usbk = new Pkcs11CertificateStore();
								// The whole input text, not the block body, is loaded, and code 20
								// is set whatever isfile is.
								usbk.LoadPkcs11Text(s, password);
								if (detectType != null) detectType[0] = 20;
								var item = new CollectionEntry {
									CertReference = usbk,
									RawBytes = bytes
								};
								tps.AddEntry(item);
							} else if (eD != null) {
								eD.Add("Unknown PEM tag (" + tag + ") was ignored.\r\n");
							}
						}
					}
				} // for
				// A failure with code 9999 is thrown even when other blocks have already been
				// added.
				if ((x509ex != null) && (x509ex.GetCode() == 9999)) throw x509ex;
				// A lone certificate and private key, as exactly two blocks, are packed into a PFX
				// and parsed again. ParseKeyData resets tps, so the PFX result replaces the two
				// entries. detectType is set after that call, which does not receive it.
				if ((pemHeadStrings.Count == 2) && (c != null) && (privk != null)) {
					var pfx = EncodePfx(c.Structure.Certificate, password, privk, null, "2.16.840.1.101.3.4.1.42", "2.16.840.1.101.3.4.1.42");
					ParseKeyData(tps, pfx, password);
					if (detectType != null) detectType[0] = isfile ? 7 : 6;
				} else if ((c != null) && (privk != null)) {
					// With more blocks, the keys are linked to the certificates, and the code is
					// updated only when LinkKeyCertificates returns true.
					if (tps.LinkKeyCertificates()) if (detectType != null) detectType[0] = isfile ? 7 : 6;
				}
				// A decode error is thrown here only when no block produced an entry.
				if (tps.IsEmpty() && x509ex != null) throw x509ex;
			} else {
				if (isa) {
					// Printable Base64 text is decoded first, so Base64-wrapped DER also goes
					// through the ASN.1 attempts. s keeps the undecoded text for the text-based
					// attempts later.
					if (IsBase64Document(s)) bytes = StringUtil.FromBase64Text(s); // decode the Base64 content
				}
				// The ASN.1 attempts run in this order: X509 certificate, PFX, P7B, BCFKS. Each
				// returns on success, and a failure is only logged before the next attempt.
				if (AsnCodec.IsValidElement(bytes, true)) {
					try {
						var nCertificate = new CertificateEntry2(bytes);
						if (detectType != null) detectType[0] = isfile ? 7 : 6;
						var item = new CollectionEntry {
							Certificate = nCertificate,
							RawBytes = StringUtil.ToPem(bytes, "CERTIFICATE")
						};
						tps.AddEntry(item);
						if (eD != null) eD.Add("Successfully parsed ASN.1 input data as X509 certificate.\r\n");
						return;
					} catch (Exception ex) {
						if (eD != null) eD.Add("Parsing ASN.1 input data as X509 certificate failed: " + CodecException.FormatMessage(ex) + "\r\n");
					}
					try {
						var nStore = new Pkcs12Parser();
						nStore.Load(bytes, password);
						if (detectType != null) detectType[0] = isfile ? 3 : 2;
						var item = new CollectionEntry {
							Pkcs12Source = nStore,
							RawBytes = bytes
						};
						tps.AddEntry(item);
						if (eD != null) eD.Add("Successfully parsed ASN.1 input data as PFX certificate.\r\n");
						return;
					} catch (Exception ex) {
						if (eD != null) eD.Add("Parsing ASN.1 input data as PFX certificate failed: " + CodecException.FormatMessage(ex) + "\r\n");
						if (ex is CodecException yx && yx.GetCode() == 500) {
							if (detectType != null) detectType[0] = isfile ? 3 : 2; // we can be fairly confident this is a PFX file
							// tps stays empty here, while detectType still reports PFX.
							return;
						}
					}
					try {
						var nPkcs7 = new Pkcs7Store();
						nPkcs7.LoadPkcs7(bytes);
						if (detectType != null) detectType[0] = isfile ? 12 : 11;
						var item = new CollectionEntry {
							Chain = nPkcs7,
							RawBytes = bytes
						};
						tps.AddEntry(item);
						if (eD != null) eD.Add("Successfully parsed ASN.1 input data as P7B certificate.\r\n");
						return;
					} catch (Exception ex) {
						if (eD != null) eD.Add("Parsing ASN.1 input data as P7B certificate failed: " + CodecException.FormatMessage(ex) + "\r\n");
					}
					try {
						var nStore = new BcfksKeyStore();
						nStore.LoadKeyStore(bytes, password);
						if (detectType != null) detectType[0] = isfile ? 22 : 21;
						var item = new CollectionEntry {
							SafeBag = nStore,
							RawBytes = bytes
						};
						tps.AddEntry(item);
						if (eD != null) eD.Add("Successfully parsed ASN.1 input data as PFX certificate.\r\n");
						return;
					} catch (Exception ex) {
						if (eD != null) eD.Add("Parsing ASN.1 input data as BCFKS certificate failed: " + CodecException.FormatMessage(ex) + "\r\n");
					}
				}
				// Input that fails the ASN.1 check or all ASN.1 attempts reaches these text
				// decoders, which run in the order XML, PPK, JWK, OpenSSH line and headerless SSH
				// blob.
				try {
					ParseXmlKey(s, xmlCertificates, xmlKeys);
					if (detectType != null) detectType[0] = isfile ? 17 : 16;
					for (var i = 0; i < xmlCertificates.Count; i++) {
						var item = new CollectionEntry {
							Certificate = (CertificateEntry2)xmlCertificates[i]
						};
						item.RawBytes = StringUtil.ToPem(item.Certificate.GetEncoded(), "CERTIFICATE");
						tps.AddEntry(item);
					}
					for (var i = 0; i < xmlKeys.Count; i++) {
						var item = new CollectionEntry {
							Key = (KeyStore)xmlKeys[i]
						};
						item.RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(item.Key));
						tps.AddEntry(item);
					}
					if (eD != null) eD.Add("Successfully parsed ASCII input data as XML.\r\n");
					return;
				} catch (Exception ex) {
					if (eD != null) eD.Add("Parsing input data as XML failed: " + CodecException.FormatMessage(ex) + "\r\n");
				}
				try {
					kp = new KeyStore();
					DecodePuttyKey(kp, s, password);
					if (detectType != null) detectType[0] = isfile ? 15 : 14;
					var item = new CollectionEntry {
						Key = kp
					};
					item.RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(item.Key));
					tps.AddEntry(item);
					if (eD != null) eD.Add("Successfully parsed ASCII input data as PPK.\r\n");
					return;
				} catch (Exception ex) {
					if (eD != null) eD.Add("Parsing input data as PPK failed: " + CodecException.FormatMessage(ex) + "\r\n");
					// A PPK failure whose message matches BadPasswordMessage exactly ends parsing
					// with the PPK code and no entry.
					if (CodecException.FormatMessage(ex).Equals(BadPasswordMessage)) {
						if (detectType != null) detectType[0] = isfile ? 15 : 14;
						if (eD != null) eD.Add("Parsing PPK failed: " + BadPasswordMessage + "\r\n");
						return;
					}
				}
				try {
					kp = new KeyStore();
					ParseJwk(kp, s);
					if (detectType != null) detectType[0] = isfile ? 19 : 18;
					var item = new CollectionEntry {
						Key = kp
					};
					item.RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(item.Key));
					tps.AddEntry(item);
					if (eD != null) eD.Add("Successfully parsed ASCII input data as JWK.\r\n");
					return;
				} catch (Exception ex) {
					if (eD != null) eD.Add("Parsing input data as JWK failed: " + CodecException.FormatMessage(ex) + "\r\n");
				}
				try {
					var lines = new[] { s };
					// Multi-line text starting with "ssh-" is normalised to LF and parsed one line
					// at a time. A line that fails throws, leaves the entries added from earlier
					// lines, and moves on to the blob attempt.
					if (s.StartsWith("ssh-", StringComparison.Ordinal) && (s.Contains("\n") || s.Contains("\r"))) {
						s = s.Replace("\r\n", "\n").Replace("\r", "\n");
						lines = StringUtil.SplitText(s, "\n", true, false);
					}
					for (var i = 0; i < lines.Length; i++) {
						s = lines[i];
						kp = new KeyStore();
						ParsePublicKeyLine(kp, s);
						if (detectType != null) detectType[0] = isfile ? 10 : 13;
						var item = new CollectionEntry {
							Key = kp
						};
						item.RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(item.Key));
						var toks = StringUtil.SplitText(s, " ", true, false);
						// The second space-separated token of the line is stored as the key's
						// public body.
						if (toks.Length >= 2) item.Key.SetPublicKeyPemBody(StringUtil.Utf8Bytes(toks[1]));
						tps.AddEntry(item);
						if (eD != null) eD.Add("Successfully parsed ASCII input data as OpenSSH public key.\r\n");
					}
					return;
				} catch (Exception ex) {
					if (eD != null) eD.Add("Parsing input data as OpenSSH public key failed: " + CodecException.FormatMessage(ex) + "\r\n");
				}
				try {
					kp = new KeyStore();
					// This last attempt reads the raw bytes, which are the Base64-decoded bytes if
					// that step ran.
					ParseSshPublicKeyBlob(kp, bytes);
					if (detectType != null) detectType[0] = isfile ? 10 : 13;
					var item = new CollectionEntry {
						Key = kp
					};
					item.RawBytes = StringUtil.Utf8Bytes(ExportPkcs8(item.Key));
					tps.AddEntry(item);
					if (eD != null) eD.Add("Successfully parsed ASCII input data as SSH public key without header.\r\n");
					return;
				} catch (Exception ex) {
					if (eD != null) eD.Add("Parsing input data as SSH public key without header failed: " + CodecException.FormatMessage(ex) + "\r\n");
				}
				if (eD != null) eD.Add("All attempts to parse the input data failed.\n");
			}
		}

		/// <summary>
		/// Accepts text made of Base64 characters with whitespace anywhere, ending in at most two
		/// '=' followed only by whitespace. The count of non-whitespace characters must be a
		/// positive multiple of 4. Example: "QUJD\nRA==" counts 4+2+2 = 8 and passes, "QUJDRA="
		/// counts 7 and fails, and "A=B" fails because text follows the padding.
		/// </summary>
		public static bool IsBase64Document(string s) {
			var p = 0;
			var end = s.Length;
			char ch = ' ';
			// search for char data
			p = SkipWhitespace(s, p);
			if (!(p < end)) return false;
			var charSum = 0;
			while (true) {
				while (p < end) {
					ch = s[p];
					if (ch == '/' ||
					    ch == '+' ||
					    ch >= '0' && ch <= '9' ||
					    ch >= 'a' && ch <= 'z' ||
					    ch >= 'A' && ch <= 'Z') {
						p++;
						charSum++;
					} else {
						break;
					}
				}
				if (!(p < end)) {
					break;
				}
				// After a run of whitespace, the outer loop continues with the next character, or
				// stops at the end of the text.
				if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n') {
					do {
						p++;
						if (p < end) ch = s[p];
					} while (p < end && (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n'));
					if (!(p < end)) {
						break;
					}
				} else {
					if (ch == '=') {
						p++;
						charSum++;
						if (p < end && s[p] == '=') {
							p++;
							charSum++;
						}
						break;
					}
					return false;
				}
			}
			p = SkipWhitespace(s, p);
			return p >= end && charSum > 0 && (charSum % 4) == 0;
		}

		/// <summary>
		/// Most codes come in pairs that share a name. ParseKeyDataCore picks one of the pair
		/// according to isfile. 20 and any code not listed give "Unknown".
		/// </summary>
		public static string GetFormatName(int type) {
			switch (type) {
			    case 0: return "User";
			    case 1: return "Machine";
			    case 2:
			    case 3: return "PFX";
			    case 4:
			    case 5: return "JKS";
			    case 6:
			    case 7: return "PEM";
			    case 8:
			    case 9: return "Public Key";
			    case 11:
			    case 12: return "P7B";
			    case 10:
			    case 13: return "SSH Public Key";
			    case 14:
			    case 15: return "PPK";
			    case 16:
			    case 17: return "XML";
			    case 18:
			    case 19: return "JWK";
			    case 21:
			    case 22: return "BCFKS";
			    case 99: return "Auto";
			    default: return "Unknown";
			}
		}

		/// <summary>
		/// Single-bit masks for one byte, highest bit first, the order in which KeyUsageNames lists
		/// usages.
		/// </summary>
		public static int[] KeyUsageBits = new [] {
			0x80,
			0x40,
			0x20,
			0x10,
			0x08,
			0x04,
			0x02,
			0x01
		};
		public static string[] KeyUsageNames = { // array of usage key names; always use the same list, namely id-ce-keyUsage
			"Digital Signature",
			"Non-Repudiation",
			"Key Encipherment",
			"Data Encipherment",
			"Key Agreement",
			"Certificate Signing",
			"CRL Signing",
			"Encipher Only",
			"Decipher Only"
		};

		/// <summary>
		/// ParseKeyDataCore compares the formatted PPK error against this exact text, so editing it
		/// changes when that early return is taken.
		/// </summary>
		public static string BadPasswordMessage = "Error decoding key: The specified password is not correct.";
		public static string EncryptedKeyFipsMessage = "Cannot open certificate store: PPK version 3 is not supported in FIPS compliance mode.";

		public static int Counter = 0;
		private static object cipherLock = new object();
		private static ResourceCache SharedStore = new ResourceCache();

		/// <summary>
		/// Splits text before every "-----BEGIN CERTIFICATE-----" marker, and each piece becomes
		/// one certificate. Text before the first marker, if any, becomes its own piece. Returns an
		/// empty list for input that StringUtil.IsEmpty rejects.
		/// </summary>
		public static System.Collections.Generic.List<Certificate2> SplitCertificates(string s) {
			if (StringUtil.IsEmpty(s)) return new System.Collections.Generic.List<Certificate2>();
			var parts = new System.Collections.Generic.List<string>();
			const string certMark = "-----BEGIN CERTIFICATE-----";
			var sep = 0;
			var p = 0;
			while (true) {
				p = s.IndexOf(certMark, p, StringComparison.Ordinal);
				// A marker found at the current piece start, such as at index 0 of the text, adds
				// no empty piece. Example: for "A" followed by two markers, the first marker at 1
				// adds "A", the second adds the first certificate, and the end adds the rest.
				if (p > sep) {
					parts.Add(StringUtil.Slice(s, sep, p));
					sep = p;
				} else if (p < 0) {
					if (!(sep < 0)) {
						parts.Add(StringUtil.TextFrom(s, sep));
					}
					break;
				}
				// Starting the next search one character on keeps the same marker from being found
				// again.
				p++; // move past the current marker
			}
			var results = new System.Collections.Generic.List<Certificate2>();
			for (var i = 0; i < parts.Count; i++) {
				results.Add(new Certificate2(7, parts[i], "", "*"));
			}
			return results;
		}

		/// <summary>
		/// On Windows this returns GetTrustedRootCertificates(user). Elsewhere it reads the paths
		/// in f only when IsClientTrustAvailable is false, the platform is Unix and f is not empty.
		/// In every other case the list is empty.
		/// </summary>
		public static System.Collections.Generic.List<Certificate2> GetStoreCertificates(string f, bool user) {
			var candidates = new System.Collections.Generic.List<Certificate2>();
			if (CryptoProviderBase.IsWindows()) {
				candidates = GetTrustedRootCertificates(user);
			} else if (!IsClientTrustAvailable()) {
				if (Environment.OSVersion.Platform == PlatformID.Unix) {
					if (!StringUtil.IsEmpty(f)) candidates = GetCertificatesFromPaths(f);
				}
			}
			return candidates;
		}

		/// <summary>
		/// Orders the certificateRecord values with OrderCertificateChain, then writes each wrapper
		/// at the index its record reached. That index comes from IndexOf, so two wrappers with
		/// equal records land at the same index.
		/// </summary>
		public static void SortChainByIssuer(ObjectList2 certs) {
			var hashes = new ObjectList2();
			var objects = new ObjectList2();
			for (var i = 0; i < certs.Count; i++) {
				hashes.Add(((CertificateEntry3)certs[i]).certificateRecord);
				objects.Add(certs[i]);
			}
			OrderCertificateChain(hashes);
			for (var i = 0; i < certs.Count; i++) {
				var fromidx = hashes.IndexOf(((CertificateEntry3)objects[i]).certificateRecord);
				certs.SetAt(objects[i], fromidx);
			}
		}

		// order the certificates as a chain, from the top issuer down to the last issued certificate
		public static void OrderCertificateChain(ObjectList2 certs) {
			// The first element is the starting point. The chain is extended upward through
			// issuers, then downward from the last sorted element through certificates it issued,
			// and anything unmatched follows in arrival order. Example: for [B, A, C], where A
			// issued B and B issued C, the upward pass gives [A, B] and the downward pass gives
			// [A, B, C]. Lists with fewer than two entries are left unchanged.
			if (!(certs.Count > 1)) return;
			var sorted = new ObjectList2();
			var newer = (ExtendedCertificateOrCertificate)certs[0];
			certs.RemoveAt(0);
			// go in reverse chain
			sorted.Add(newer);
			while (true) {
				var older = FindChainNeighbor(newer, certs, true); // match the issuer above the subject
				if (older == null) break;
				newer = older;
				sorted.S(newer, 0); // add scanned element to the front of the list
				certs.Remove(older);
			}
			// go in forward chain
			newer = (ExtendedCertificateOrCertificate)sorted[sorted.Count - 1];
			while (true) {
				var older = FindChainNeighbor(newer, certs, false); // match the subject below the issuer
				if (older == null) break;
				newer = older;
				sorted.Add(newer);
				certs.Remove(older);
			}
			// add leftover results in the order they arrived
			for (var i = 0; i < certs.Count; i++) sorted.Add(certs[i]);
			certs.Clear();
			for (var i = 0; i < sorted.Count; i++) certs.Add(sorted[i]);
		}

		/// <summary>
		/// Compares the EncodeBase64 text of CrlSet and CertificateSet. Going upward, it returns
		/// the first candidate whose CrlSet text equals qj's CertificateSet text; going downward it
		/// checks the other way round. A match is removed from yx before it is returned, and null
		/// means no neighbour.
		/// </summary>
		private static ExtendedCertificateOrCertificate FindChainNeighbor(ExtendedCertificateOrCertificate qj, ObjectList2 yx, bool upward) {
			var md = EncodeBase64(qj.Certificate.SignedData.CrlSet.innerSequence); // the subject
			var mb = EncodeBase64(qj.Certificate.SignedData.CertificateSet.innerSequence); // the issuer
			if (upward) {
				for (var i = 0; i < yx.Count; i++) {
					var mij = (ExtendedCertificateOrCertificate)yx[i];
					var mik = EncodeBase64(mij.Certificate.SignedData.CrlSet.innerSequence); // the supplied subject
					if (mb.Equals(mik)) {
						yx.RemoveAt(i);
						return mij;
					}
				}
			} else {
				for (var i = 0; i < yx.Count; i++) {
					var mij = (ExtendedCertificateOrCertificate)yx[i];
					var mik = EncodeBase64(mij.Certificate.SignedData.CertificateSet.innerSequence); // the supplied issuer
					if (md.Equals(mik)) {
						yx.RemoveAt(i);
						return mij;
					}
				}
			}
			return null;
		}
	}
}
