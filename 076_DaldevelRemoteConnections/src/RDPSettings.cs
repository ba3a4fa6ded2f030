/*
 * Wraps a Foundation mutable dictionary so that remote-desktop connection options can be read and
 * written as typed C# properties. Each property maps to one dictionary key spelled exactly like
 * the property name. Getters look the key up, check that the stored object has the expected
 * Foundation type, and fall back to a fixed default otherwise. Setters box the C# value into an
 * NSString, NSNumber, NSArray or NSNull and add it under that key. The dictionary is the only
 * state, and ToDictionary hands back that same instance, so writes made here and writes made to
 * the dictionary are seen by both sides.
 */
using System;
using System.Linq;
using System.Reflection;
using Foundation;

namespace Daldevel.RemoteConnections {
	/// <summary>
	/// A typed view over one dictionary. An instance built from an existing dictionary shares it
	/// rather than copying it, so two wrappers around the same dictionary see each other's writes.
	/// </summary>
	[Obfuscation(Feature = "properties renaming")]
	public class RDPSettings {
		/// <summary>
		/// This is the only state. It is readonly and never null, because both constructors replace
		/// a missing argument with a new empty dictionary.
		/// </summary>
		private readonly NSMutableDictionary settings;

		/// <summary>
		/// Starts with no keys, so every getter returns its default until a setter runs; for
		/// example Port reads 0 and GatewayHttpTransport reads true.
		/// </summary>
		public RDPSettings() {
			this.settings = new NSMutableDictionary ();
		}

		/// <summary>
		/// Wraps the given dictionary in place, so entries already in it become property values at
		/// once. Passing null gives the same empty state as the parameterless constructor.
		/// </summary>
		public RDPSettings(NSMutableDictionary settings) {
			this.settings = settings ?? new NSMutableDictionary ();
		}

		/// <summary>
		/// The string properties share one pattern. The getter returns null when the key is absent,
		/// holds NSNull, or holds anything other than an NSString, and the setter stores NSNull for
		/// null, so setting null and reading it back gives null again.
		/// </summary>
		public string AlternateShell {
			get {
				NSObject outVal;
				// A new NSString key is built for each lookup. Foundation dictionaries match keys
				// by value, so the lookup still finds an entry stored under an equal key created
				// elsewhere.
				if (this.settings.TryGetValue(new NSString("AlternateShell"), out outVal)) {
					// The as cast yields null for NSNull or for any other type, which sends those
					// cases to the null fallback below.
					var value = outVal as NSString;
					if (value != null) {
						// The NSString becomes a .NET string through the binding's implicit
						// conversion operator.
						return value;
					}
				}

				return null;
			}

			set {
				// A null value is stored as NSNull.Null rather than skipped, because Foundation
				// collections cannot hold nil. The key therefore stays present after it is
				// cleared.
				this.settings.Add (new NSString ("AlternateShell"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		/// <summary>
		/// The integer properties read the stored NSNumber through Int32Value. They default to 0
		/// when the key is missing or holds a non-number such as an NSString.
		/// </summary>
		public int CodecLevel {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("CodecLevel"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				// new NSNumber(int) boxes the value, so setting 3 stores an NSNumber that reads
				// back as 3.
				this.settings.Add (new NSString ("CodecLevel"), new NSNumber (value));
			}
		}
			
		/// <summary>
		/// A missing key and an explicitly stored 0 both read as 0, so callers cannot tell "not
		/// set" from zero through this property.
		/// </summary>
		public int ColorDepth {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("ColorDepth"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("ColorDepth"), new NSNumber (value));
			}
		}

		/// <summary>
		/// The boolean properties read NSNumber.BoolValue, so any nonzero stored number counts as
		/// true, while a missing or non-number entry gives false.
		/// </summary>
		public bool ConsoleMode {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("ConsoleMode"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("ConsoleMode"), new NSNumber (value));
			}
		}

		/// <summary>
		/// This is a separate key from DeviceScaleFactor and ScaleFactor; setting one never changes
		/// the others.
		/// </summary>
		public int DesktopScaleFactor {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DesktopScaleFactor"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("DesktopScaleFactor"), new NSNumber (value));
			}
		}

		public int DeviceScaleFactor {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DeviceScaleFactor"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("DeviceScaleFactor"), new NSNumber (value));
			}
		}

		/// <summary>
		/// An empty string is stored as an empty NSString, not as NSNull, so it reads back as empty
		/// rather than null.
		/// </summary>
		public string Domain {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Domain"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("Domain"), value != null ? new NSString (value) : NSNull.Null);
			}
		}
			
		public bool DynamicResolution {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DynamicResolution"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DynamicResolution"), new NSNumber (value));
			}
		}

		/// <summary>
		/// One of three booleans whose default is true instead of false, so an empty dictionary
		/// reports this option as on; only an explicitly stored false turns it off.
		/// </summary>
		public bool EnableMstscCredentialParsing {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("EnableMstscCredentialParsing"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				// The true fallback also applies when the key holds a non-number, for example an
				// NSString.
				return true;
			}

			set {
				this.settings.Add (new NSString ("EnableMstscCredentialParsing"), new NSNumber (value));
			}
		}

		public bool GatewayBypassLocal {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayBypassLocal"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("GatewayBypassLocal"), new NSNumber (value));
			}
		}

		/// <summary>
		/// The gateway settings live under their own keys, separate from Domain, Host, Port,
		/// Username and Password; nothing here copies one set into the other.
		/// </summary>
		public string GatewayDomain {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayDomain"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("GatewayDomain"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public string GatewayHostname {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayHostname"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("GatewayHostname"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		/// <summary>
		/// Defaults to true like GatewayRPCTransport, so with neither key present both read as
		/// enabled.
		/// </summary>
		public bool GatewayHttpTransport {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayHttpTransport"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return true;
			}

			set {
				this.settings.Add (new NSString ("GatewayHttpTransport"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Stored the same way as every other string, with no transformation between the property
		/// value and the dictionary entry.
		/// </summary>
		public string GatewayPassword {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayPassword"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("GatewayPassword"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		/// <summary>
		/// Unsigned values are read through UInt32Value. A missing key gives 0, which cannot be
		/// told apart from a stored 0.
		/// </summary>
		public uint GatewayPort {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayPort"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.UInt32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("GatewayPort"), new NSNumber (value));
			}
		}

		/// <summary>
		/// A missing or non-number entry reads as true; setting false stores an NSNumber whose
		/// BoolValue is false, and that is then returned.
		/// </summary>
		public bool GatewayRPCTransport {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayRPCTransport"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return true;
			}

			set {
				this.settings.Add (new NSString ("GatewayRPCTransport"), new NSNumber (value));
			}
		}

		public string GatewayUsername {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GatewayUsername"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("GatewayUsername"), value != null ? new NSString (value) : NSNull.Null);
			}
		}
			
		public bool GlyphCacheEnabled {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("GlyphCacheEnabled"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("GlyphCacheEnabled"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Height and Width are separate integer keys that both default to 0; a dictionary with
		/// only Width set reads Height as 0.
		/// </summary>
		public int Height {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Height"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("Height"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Host and Port are separate keys. Host does not parse a port suffix, so "server:3390" is
		/// stored and returned verbatim.
		/// </summary>
		public string Host {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Host"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("Host"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public bool IsJumpHost {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("IsJumpHost"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("IsJumpHost"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Stored as a signed 32-bit integer; the setter and getter do no validation of the number.
		/// </summary>
		public int KeyboardLayout {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("KeyboardLayout"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("KeyboardLayout"), new NSNumber (value));
			}
		}

		public string LoadBalanceInfo {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("LoadBalanceInfo"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("LoadBalanceInfo"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		/// <summary>
		/// LogFileName and LogFilePath are two independent strings; nothing here joins them into
		/// one path.
		/// </summary>
		public string LogFileName {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("LogFileName"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("LogFileName"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public string LogFilePath {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("LogFilePath"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("LogFilePath"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		/// <summary>
		/// UseTLS and UseNLA both default to false and are stored independently, so setting one
		/// leaves the other unchanged.
		/// </summary>
		public bool UseTLS {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("UseTLS"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("UseTLS"), new NSNumber (value));
			}
		}

		public bool UseNLA {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("UseNLA"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("UseNLA"), new NSNumber (value));
			}
		}

		public string Password {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Password"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("Password"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public uint Port {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Port"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.UInt32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("Port"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Stored and returned as text exactly as given; the property does no encoding or decoding.
		/// </summary>
		public string PreConnectionBlob {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("PreConnectionBlob"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("PreConnectionBlob"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public bool OptimizeForRetinaDisplays {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("OptimizeForRetinaDisplays"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("OptimizeForRetinaDisplays"), new NSNumber (value));
			}
		}

		public bool RedirectAllDrives {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectAllDrives"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RedirectAllDrives"), new NSNumber (value));
			}
		}

		public bool RedirectClipboard {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectClipboard"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RedirectClipboard"), new NSNumber (value));
			}
		}

		/// <summary>
		/// The only list-valued property. The getter copies the NSArray into a new string array on
		/// each read, so changing the returned array does not touch the dictionary. When no NSArray
		/// is under the key, it returns an empty array rather than null.
		/// </summary>
		public string[] RedirectedDrivesMac {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectedDrivesMac"), out outVal)) {
					var arrValue = outVal as NSArray;
					if (arrValue != null) {
						// NSArray.Count is nuint, which is why the loop index is nuint as well.
						var result = new string[arrValue.Count];
						for (nuint i = 0; i < arrValue.Count; i++) {
							// Each element is fetched as an NSString and converted to string,
							// keeping the order. For an NSArray of two paths, the result has
							// length 2.
							result [i] = (NSString)arrValue.GetItem<NSString> (i);
						}
						return result;
					}
				}

				return new string[0];
			}

			set {
				// Each string becomes an NSString and the whole array becomes one NSArray, so
				// ["/a", "/b"] is stored as a two-element NSArray. A null array makes Select throw
				// ArgumentNullException, whereas the string properties accept null.
				this.settings.Add (new NSString ("RedirectedDrivesMac"), NSArray.FromNSObjects (value.Select (val => new NSString (val)).ToArray ()));
			}
		}

		public bool RedirectHomeDrive {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectHomeDrive"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RedirectHomeDrive"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Unlike the other Redirect options this one is an integer, so it can carry more than two
		/// states; it defaults to 0.
		/// </summary>
		public int RedirectAudio {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectAudio"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("RedirectAudio"), new NSNumber (value));
			}
		}

		public bool RedirectCapture {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectCapture"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RedirectCapture"), new NSNumber (value));
			}
		}

		public bool RedirectPrinters {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectPrinters"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RedirectPrinters"), new NSNumber (value));
			}
		}

		public bool RedirectSmartcards {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RedirectSmartcards"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RedirectSmartcards"), new NSNumber (value));
			}
		}

		public bool RestrictedAdminMode {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("RestrictedAdminMode"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("RestrictedAdminMode"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Read as nfloat through NFloatValue, so a fractional value such as 1.5 keeps its
		/// fraction, unlike the integer DesktopScaleFactor and DeviceScaleFactor.
		/// </summary>
		public nfloat ScaleFactor {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("ScaleFactor"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.NFloatValue;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("ScaleFactor"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Stored independently of AlternateShell; setting one neither requires nor sets the other.
		/// </summary>
		public string ShellWorkingDirectory {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("ShellWorkingDirectory"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("ShellWorkingDirectory"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public bool SmartSizing {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("SmartSizing"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("SmartSizing"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Treated like the other integers: a missing key gives 0, and the number is stored without
		/// any unit conversion.
		/// </summary>
		public int TcpAcknowledgementTimeout {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("TcpAcknowledgementTimeout"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("TcpAcknowledgementTimeout"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Username and Password are separate keys; clearing one by setting null leaves the other
		/// entry unchanged.
		/// </summary>
		public string Username {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Username"), out outVal)) {
					var value = outVal as NSString;
					if (value != null) {
						return value;
					}
				}

				return null;
			}

			set {
				this.settings.Add (new NSString ("Username"), value != null ? new NSString (value) : NSNull.Null);
			}
		}

		public int Width {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("Width"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.Int32Value;
					}
				}

				return 0;
			}

			set {
				this.settings.Add (new NSString ("Width"), new NSNumber (value));
			}
		}

		/// <summary>
		/// The display-tuning booleans from here to the end all default to false, so an empty
		/// dictionary asks for none of them.
		/// </summary>
		public bool DisableMenuAnims {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DisableMenuAnims"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DisableMenuAnims"), new NSNumber (value));
			}
		}

		public bool DisableFullWindowDrag {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DisableFullWindowDrag"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DisableFullWindowDrag"), new NSNumber (value));
			}
		}

		public bool DisableBitmapCache {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DisableBitmapCache"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DisableBitmapCache"), new NSNumber (value));
			}
		}

		public bool DesktopComposition {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DesktopComposition"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DesktopComposition"), new NSNumber (value));
			}
		}

		public bool FontSmoothing {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("FontSmoothing"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("FontSmoothing"), new NSNumber (value));
			}
		}

		public bool DisableThemes {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DisableThemes"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DisableThemes"), new NSNumber (value));
			}
		}

		public bool DisableWallpaper {
			get {
				NSObject outVal;
				if (this.settings.TryGetValue(new NSString("DisableWallpaper"), out outVal)) {
					var value = outVal as NSNumber;
					if (value != null) {
						return value.BoolValue;
					}
				}

				return false;
			}

			set {
				this.settings.Add (new NSString ("DisableWallpaper"), new NSNumber (value));
			}
		}

		/// <summary>
		/// Returns the backing dictionary itself, not a copy. Later setter calls on this object
		/// keep changing the returned dictionary, and edits made to it show up in the getters.
		/// </summary>
		public NSMutableDictionary ToDictionary() {
			return this.settings;
		}
	}
}
