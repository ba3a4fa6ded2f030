/*
 * Holds a DateTime together with an optional explicit time zone, and converts between date
 * strings, Unix milliseconds and DateTime values. Parse reads UTCTime and GeneralizedTime digit
 * strings by choosing a format from the input length and passing it to ParseFormat, which strips a
 * trailing Z or numeric offset and records it in the timeZone field. ParseWithFormats and
 * ParseExactCore try a fixed list of textual formats and retry once with a zone abbreviation
 * swapped for its numeric offset. ToDateTime, ToUtc and the Format methods read value and timeZone
 * together, so any code that sets value through SetValue must set timeZone afterwards. Most
 * failures surface as CryptoException code 202.
 */
using System;
using System.Globalization;

namespace CloudStorage2 {
	internal sealed class DateValue {

		/* attributes */
		private DateTime value;
		private static bool IsEmptyDate(DateTime date) {
			// EmptyDate is DateTime with zero ticks, which is DateTime.MinValue, used here as a
			// "no date given" sentinel.
			return date == EmptyDate;
		}
		/* methods */
		public static DateValue Parse(String text, bool utcTime) {
			String original = text;
			DateValue result = new DateValue();

			// UTCTime format
			// YYMMDDhhmmss
			// UTCTimes with a two digit number will be mapped from 1951 - 2050.
			// YYYYMMDDhhmmss
			// YYMMDDhhmmss+/-hhmm
			// YYYYMMDDhhmmss+/-hhmm
			// YYMMDDhhmmssZ
			// YYYYMMDDhhmmssZ
			int year;
            int length;
			if (utcTime) {
				// The first two characters are read as a year to pick the century; int.Parse
				// throws a FormatException, not a CryptoException, if they are not digits.
				year = int.Parse(ByteArrayHelper.Substring(text, 0, 2));
				// Two-digit years pivot at 50: "51" becomes 1951 and "50" becomes 2050.
				if (year > 50) text = "19" + text; else text = "20" + text;
				length = text.Length;
				if (text.EndsWith("Z", StringComparison.Ordinal)) {
					if (length == 13) {
						return result.ParseFormat("", text);
					}
					if (length == 15) {
						return result.ParseFormat("", text);
					}
					// A UTCTime ending in Z is accepted only at these two lengths after the
					// century prefix is added; any other length is rejected here.
					throw new CryptoException(202, "Invalid UTCTime '" + original + "'");
				}
				// must contain + - or Z
				if (text.Contains("-") || text.Contains("+")) {
					if (length == 17) {
						return result.ParseFormat("", text);
					}
					if (length == 19) {
						return result.ParseFormat("", text);
					}
					throw new CryptoException(202, "Invalid UTCTime '" + original + "'");
				}
				// Reached when the text has neither a trailing Z nor a sign, so no zone can be
				// determined.
				throw new CryptoException(202, "Invalid UTCTime '" + original + "'");
			}
			// GeneralizedTime
			// YYYYMMDDHH
			// YYYYMMDDHHMM
			// YYYYMMDDHHMMSS
			// YYYYMMDDHHMMSS.f
			// YYYYMMDDHHMMSS.ff
			// YYYYMMDDHHMMSS.fff
			// YYYYMMDDHHMMSS.f+/-HHmm
			// YYYYMMDDHHMMSS.ff+/-HHmm
			// YYYYMMDDHHMMSS.fff+/-HHmm
			// YYYYMMDDHHMMSS.fZ
			// YYYYMMDDHHMMSS.ffZ
			// YYYYMMDDHHMMSS.fffZ
			// YYYYMMDDHHMMSS+/-HHmm
			// YYYYMMDDHHMMSSZ
			int textLength = text.Length;
			// The digit formats below contain no '-' or '+', so either character means a numeric
			// offset follows.
			if (!text.Contains("-") && !text.Contains("+")) {
				String zoneSuffix = "";
				// The Z is stripped from the text and re-added to the format, so ParseFormat sees
				// a format ending in Z and marks the result as UTC.
				if (text.EndsWith("Z", StringComparison.Ordinal)) {
					zoneSuffix = "Z";
					text = ByteArrayHelper.Substring(text, 0, text.Length - 1);
					textLength--;
				}
				// Lengths are counted without the Z: 10 is date plus hour, 12 adds minutes, 14
				// adds seconds, and 16 to 18 add a dot and one to three fraction digits. For
				// example, a 15-character input ending in Z becomes 14 characters and uses
				// "yyyyMMddHHmmssZ".
				if (textLength == 10) {
					return result.ParseFormat("yyyyMMddHH" + zoneSuffix, text);
				}
				if (textLength == 12) {
					return result.ParseFormat("yyyyMMddHHmm" + zoneSuffix, text);
				}
				if (textLength == 14) {
					return result.ParseFormat("yyyyMMddHHmmss" + zoneSuffix, text);
				}
				if (textLength == 16) {
					return result.ParseFormat("yyyyMMddHHmmss.f" + zoneSuffix, text);
				}
				if (textLength == 17) {
					return result.ParseFormat("yyyyMMddHHmmss.ff" + zoneSuffix, text);
				}
				if (textLength == 18) {
					return result.ParseFormat("yyyyMMddHHmmss.fff" + zoneSuffix, text);
				}
				// Any other length of a zone-less or Z-terminated GeneralizedTime is rejected.
				throw new CryptoException(202, "Invalid UTCTime '" + original + "'");
			}
			if (textLength == 15) {
				return result.ParseFormat("", text);
			} else if (textLength == 17) {
				return result.ParseFormat("", text);
			} else if (textLength == 19) {
				return result.ParseFormat("", text);
			} else if (textLength == 21) {
				return result.ParseFormat("", text);
			} else if (textLength == 22) {
				return result.ParseFormat("", text);
			} else if (textLength == 23) {
				return result.ParseFormat("", text);
			} else {
				throw new CryptoException(202, "Invalid UTCTime '" + original + "'");
			}
		}
		public static String FormatNow(String format) {
			// Formats the current local time, since the default constructor captures DateTime.Now.
			return new DateValue().Format(format);
		}
		internal static DateTime ParseUniversal(String text) {
			// Passes true for toLocal, so the daylight-saving adjustment in ParseExactCore
			// applies.
			return ParseWithFormats(text, true);
		}
		/* get datetime from a date string */
		internal static DateTime ParseWithFormats(String text, bool toLocal) {
			// Uses the shared ParseFormats list, parsed with the en-US culture.
			return ParseExactCore(text, ParseFormats, toLocal);
		}
		internal static DateTime ParseExactCore(String text, String[] formats, bool toLocal /* convert to local time */){
			try {
	    		DateTime result;
	    		try {
	    			// ParseExact tries each format in order and takes the first one that matches
	    			// the whole text, allowing surrounding and inner white space.
	    			result = DateTime.ParseExact(text, formats, DateFormat, DateTimeStyles.AllowWhiteSpaces);
	    		} catch (Exception error) {
					// If the create token date has a timezone we can't parse, remove it and try and parse. If we are successful, adjust for the difference
					String[] zoneOffsets = {"ACDT", "+10:30", "ACST", "+09:30", "ADT", "-03:00", "AEDT", "+11:00", "AEST", "+10:00", "AHDT", "-09:00", "AHST", "-10:00", "AST", "-04:00", "AT", "-02:00", "AWDT", "+09:00", "AWST", "+08:00", "BAT", "+03:00", "BDST", "+02:00", "BET", "-11:00", "BST", "-03:00", "BT", "+03:00", "BZT2", "-03:00", "CADT", "+10:30", "CAST", "+09:30", "CAT", "-10:00", "CCT", "+08:00", "CDT", "-05:00", "CED", "+02:00", "CET", "+01:00", "CEST", "+02:00", "CST", "-06:00", "EAST", "+10:00", "EDT", "-04:00", "EED", "+03:00", "EET", "+02:00", "EEST", "+03:00", "EST", "-05:00", "FST", "+02:00", "FWT", "+01:00", "GMT", "+00:00", "GST", "+10:00", "HDT", "-09:00", "HST", "-10:00", "IDLE", "+12:00", "IDLW", "-12:00", "IST", "+05:30", "IT", "+03:30", "JST", "+09:00", "JT", "+07:00", "MDT", "-06:00", "MED", "+02:00", "MET", "+01:00", "MEST", "+02:00", "MEWT", "+01:00", "MST", "-07:00", "MT", "+08:00", "NDT", "-02:30", "NFT", "-03:30", "NT", "-11:00", "NST", "+06:30", "NZ", "+11:00", "NZST", "+12:00", "NZDT", "+13:00", "NZT", "+12:00", "PDT", "-07:00", "PST", "-08:00", "ROK", "+09:00", "SAD", "+10:00", "SAST", "+09:00", "SAT", "+09:00", "SDT", "+10:00", "SST", "+02:00", "SWT", "+01:00", "USZ3", "+04:00", "USZ4", "+05:00", "USZ5", "+06:00", "USZ6", "+07:00", "UT", "-00:00", "UTC", "-00:00", "UZ10", "+11:00", "WAT", "-01:00", "WET", "-00:00", "WST", "+08:00", "YDT", "-08:00", "YST", "-09:00", "ZP4", "+04:00", "ZP5", "+05:00", "ZP6", "+06:00", "Z", "+00:00"};
					bool found = false;
					// make sure it ends with a timezone or Z and is in the format 'HH:MM' or 'Z'
					int index = 0;
					// The first abbreviation in table order that ends the upper-cased text wins,
					// so longer names such as CEST must appear before shorter ones they end with.
					// For example, text ending in " PST" is rewritten to end in " -08:00", which
					// the "zzz" formats can read.
					for (index = 0; index < zoneOffsets.Length; index += 2) {
						if (text.ToUpper().EndsWith(zoneOffsets[index], StringComparison.Ordinal)) {
							found = true;
							break;
						}
					}
					if (found) {
						// The suffix is cut by the abbreviation's length, which is the same in the
						// original and upper-cased text.
						text = text.Substring(0, text.Length - zoneOffsets[index].Length) + zoneOffsets[index + 1];
						result = DateTime.ParseExact(text, formats, DateFormat, DateTimeStyles.AllowWhiteSpaces);
					} else {
						// If no abbreviation matches, the first parse failure propagates to the
						// outer catch and becomes a CryptoException.
						throw error;
					}
	    		}
	    		// Only on Windows, and only when the registry reader does not report daylight time
	    		// as disabled, the result is moved by one hour whenever the daylight-saving state
	    		// of the parsed date differs from that of the current moment.
	    		if (toLocal) { // convert to local time
	    			if (CryptoBase.IsWindowsPlatform()) {
	    				try {
		    				if (!RegistryReader.IsDaylightTimeDisabled()) {
			    				TimeZone zone = TimeZone.CurrentTimeZone;
			    				if (zone.IsDaylightSavingTime(result) && !zone.IsDaylightSavingTime(DateTime.Now)) { // now takes precedence over date
			    					result = result.AddHours(-1);
			    				} else if (!zone.IsDaylightSavingTime(result) && zone.IsDaylightSavingTime(DateTime.Now)) { // now takes precedence over date
			    					result = result.AddHours(1);
			    				} 
		    				}
	    				} catch {
	    					
	    				}
	    			}
	            }
	            return result;
			} catch (Exception) {
				// Every failure, including the retry with a substituted offset, is reported with
				// this single message.
				throw new CryptoException(202, "Date string is in an unknown format.");
			}
		}
		internal static String FormatDate(DateTime date, String format) {
    		try	{
    			// Formatting uses the en-US culture, so day and month names come out in English on
    			// any machine.
    			String formatted = date.ToString(format, DateFormat);
				return RegexAlgorithmPattern.Replace(formatted, "([+-]\\d\\d):(\\d\\d)", "$1$2"); /* +05:30 -> +0530 */
    		} catch (Exception error) {
    			throw new CryptoException(202, "Could not parse date format string. (" + error.Message + ")");
    		}
		}
		/* get hour offset from gmt */
		/* -12, -11, ..., +11, +12 */
		public static int GetUtcOffsetHours(DateTime date) {
    		TimeZoneInfo zone = TimeZoneInfo.Local;
    		// TimeSpan.Hours drops the minute part, so an offset of +05:30 gives 5 and -03:30
    		// gives -3; a zero-tick date is replaced by the current time.
    		int hours = zone.GetUtcOffset(IsEmptyDate(date) ? DateTime.Now : date).Hours;
			 return hours;
		}
		/* create an empty date/time */
		public static DateValue Now() {
			// Returns the current local time, because the default constructor passes DateTime.Now.
			return new DateValue();
		}
		/* create utc date/time using now */
		public static DateValue NowUtc() {
			// The local time is converted by Kind, since a fresh instance has no explicit
			// timeZone.
			return Now().ToUtc();
		}
		/// <summary>
		/// With no explicit zone, the zone is inferred from the value's Kind: UTC for Utc, and the
		/// local zone for Local or Unspecified.
		/// </summary>
		private TimeZoneInfo GetTimeZone() {
			if (timeZone == null) {
				if (value.Kind == DateTimeKind.Utc) return TimeZoneInfo.Utc; else return TimeZoneInfo.Local;
			} else return timeZone;
		}
		/* create date/time using now */
		public DateValue() : this(DateTime.Now) {
		}
		/// <summary>
		/// Set only by ParseFormat and ToUtc; null means the value's Kind alone describes its zone.
		/// </summary>
		TimeZoneInfo timeZone = null;
		/* create date/time using dot Net DateTime */
		public DateValue(DateTime date) {
			this.SetValue(date);
		}
		void SetValue(DateTime date) {
			value = date;
			// Clearing the zone here means ParseFormat must assign timeZone only after calling
			// SetValue, or the zone it parsed would be lost.
			timeZone = null;
		}
		DateValue ParseFormat(String format, String text) {
			String original = text;
			// for .NET - pad - with XX for iso8601 compatibility, and remove the Z if present
			if (format.EndsWith("zzz", StringComparison.Ordinal)) format = ByteArrayHelper.Substring(format, 0, format.Length - 3) + "-XXxx";
			String offset = "";
			bool isUtc = false;
			if (format.EndsWith("-XXxx", StringComparison.Ordinal)) {
				format = format.Substring(0, format.Length - 5);
				// The last five characters of the text are taken as the offset, for example
				// "+0530", and removed before parsing.
				offset = text.Substring(text.Length - 5);
				text = text.Substring(0, text.Length - 5);
			} else if (format.EndsWith("Z", StringComparison.Ordinal)) {
				if (text.EndsWith("Z", StringComparison.Ordinal)) text = text.Substring(0, text.Length - 1);
				format = format.Substring(0, format.Length - 1);
				isUtc = true;
			}
			try {
				// With no zone specifier left in the format, ParseExact yields an Unspecified-kind
				// value; the zone is attached through timeZone instead.
				this.SetValue(DateTime.ParseExact(text, format, DateFormat, DateTimeStyles.AllowWhiteSpaces));
			} catch (Exception) {
				throw new CryptoException(202, "Failed to parse date string '" + original + "'");
			}
			if (isUtc) {
				timeZone = TimeZoneInfo.Utc;
			} else if (offset.Length > 0) {
				try {
					int hours = int.Parse(offset.Substring(1, 2));
					int minutes = int.Parse(offset.Substring(3, 2));
					bool negative = offset[0] == '-';
					// For "+0530", hours 5 and minutes 30 give 330 minutes, and a leading '-'
					// makes it -330.
					minutes = hours * 60 + minutes;
					if (negative) {
						minutes = -minutes;
					}
					// The offset text serves as the zone's id and names; the custom zone has no
					// daylight rules.
					timeZone = TimeZoneInfo.CreateCustomTimeZone(offset, TimeSpan.FromMinutes(minutes), offset, offset);
				} catch (Exception) {
					// Could not parse timezone string. Will use local timezone instead.
				}
			}
			return this;
		}
		String FormatWithZone(String format) {
			// for .NET - pad - with XX for iso8601 compatibility
			if (format.EndsWith("zzz", StringComparison.Ordinal)) format = ByteArrayHelper.Substring(format, 0, format.Length - 3) + "-XXxx";

			try {
				DateTime date = ToDateTime();
				String suffix = "";
				if (format.EndsWith("-XXxx", StringComparison.Ordinal)) {
					format = ByteArrayHelper.Substring(format, 0, format.Length - 5);
					// The suffix uses the zone's base offset, so daylight saving is not reflected.
					int offsetMillis = (int) GetTimeZone().BaseUtcOffset.TotalMilliseconds;
					if (offsetMillis >= 0)
					{
						// For -330 minutes, the sign branch below negates to 19,800,000 ms, giving
						// hours 5 and minutes 30 and the suffix "-0530".
						int hours = offsetMillis / 3600000;
						int minutes = (offsetMillis % 3600000) / 60000;
						String sign = "+";
						String hourText; if (hours >= 10) hourText = hours.ToString() ?? ""; else hourText = "0" + hours;
						String minuteText; if (minutes >= 10) minuteText = minutes.ToString() ?? ""; else minuteText = "0" + minutes;
						suffix = sign + hourText + minuteText;
					}
					else
					{
						offsetMillis = -offsetMillis;
						int hours = offsetMillis / 3600000;
						int minutes = (offsetMillis % 3600000) / 60000;
						String sign = "-";
						String hourText; if (hours >= 10) hourText = hours.ToString() ?? ""; else hourText = "0" + hours;
						String minuteText; if (minutes >= 10) minuteText = minutes.ToString() ?? ""; else minuteText = "0" + minutes;
						suffix = sign + hourText + minuteText;
					}
				} else if (format.EndsWith("Z", StringComparison.Ordinal)) {
					// A format ending in Z formats the UTC equivalent of the value, not the stored
					// local or offset time.
					date = ToUtc().ToDateTime();
				}
				return date.ToString(format, DateFormat) + suffix;
			} catch (Exception) {
				throw new CryptoException(202, "Could not parse date format string.");
			}
		}
		public DateValue(long millis) {
			DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			date = date.AddMilliseconds(millis);
			// The epoch-based UTC time is stored as Local kind with no explicit zone; for example,
			// 0 becomes the epoch expressed in local time.
			value = date.ToLocalTime();
		}
		public DateValue(String text, String format) {
			// This constructor does not capture the current time first; value is whatever
			// ParseFormat sets, and parse errors throw from here.
			ParseFormat(format, text);
		}
		/* ToString will output local time/date */
		public override String ToString() {
			return Format("MM/dd/yyyy HH:mm:ss");
		}
		public String Format(String format) {
			return FormatDate(ToDateTime(), format);
		}
		public String FormatWithOffset(String format) {
			return FormatWithZone(format);
		}
		public DateTime ToDateTime() {
    		if (timeZone != null) { // either local time or UTC
    			// The local-offset check comes first, so on a machine whose offset is zero a
    			// UTC-tagged value comes back with Local kind.
    			if (timeZone.BaseUtcOffset.TotalMinutes == TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes) {
    				if (value.Kind == DateTimeKind.Local) {
                        return value;
    				} else return new DateTime(value.Ticks, DateTimeKind.Local);
    			} else if (timeZone.BaseUtcOffset.TotalMinutes == TimeZoneInfo.Utc.BaseUtcOffset.TotalMinutes) {
    				if (value.Kind == DateTimeKind.Utc) {
                        return value;
    				} else return new DateTime(value.Ticks, DateTimeKind.Utc);
    			} else {
    				// For any other zone, the offset is subtracted to reach UTC; for example,
    				// 10:00 with +0530 gives 04:30 UTC.
    				return new DateTime(value.AddMinutes(-timeZone.BaseUtcOffset.TotalMinutes).Ticks, DateTimeKind.Utc);
    			}
            } else return value;
		}
		/* return date/time in universal time (GMT) milliseconds */
		public long ToUnixMilliseconds() {
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// The conversion goes by the value's Kind, where Unspecified is treated as local, and
			// does not consult timeZone.
			return (long)(value.ToUniversalTime() - epoch).TotalMilliseconds;
		}
		public String FormatUtc(String format) {
			// Converts by Kind only, ignoring any explicit timeZone.
			return FormatDate(value.ToUniversalTime(), format);
		}
		public DateValue ToUtc() {
			// A new instance is returned and this one is left unchanged; the default constructor's
			// current time is overwritten below.
			DateValue result = new DateValue();
			if(timeZone == null) {
				result.value = value.ToUniversalTime();
			} else {
				// With an explicit zone, the offset is subtracted and the result is tagged UTC
				// through timeZone, keeping the original Kind on value.
				result.value = value.AddMinutes(-timeZone.BaseUtcOffset.TotalMinutes);
				result.timeZone = TimeZoneInfo.Utc;
			}
			return result;
		}
		/* get hour offset from gmt */
		/* -12, -11, ..., +11, +12 */
		public int UtcOffsetHours() {
			return GetUtcOffsetHours(ToDateTime());
		}
		public DateValue AddHours(int hours) {
			// Mutates this instance and returns it for chaining; the explicit timeZone is kept.
			value = value.AddHours(hours);
			return this;
		}
		public DateValue AddSeconds(int seconds) {
			value = value.AddSeconds(seconds);
			return this;
		}
		/* compare 2 date/time */
		public int CompareTo3(DateValue other) {
			// DateTime.CompareTo compares ticks and ignores Kind, so normalizing through
			// ToDateTime first is what puts both values on a common basis.
			return ToDateTime().CompareTo(other.ToDateTime());
		}

		/* constants and static fields */
		public static String[] ParseFormats = {
			"ddd, d MMM yy HH:mm:ss zzz",
			"ddd, d MMM yyyy HH:mm:ss zzz",
			"d MMM yy HH:mm:ss zzz",
			"d MMM yyyy HH:mm:ss zzz",
			"MM/dd/yyyy HH:mm:ss",
			"ddd, d MMM yy HH:mm:ss zz",
			"ddd, d MMM yyyy HH:mm:ss zz",
			"ddd, d MMM yy HH:mm:ss zzz",
			"ddd, d MMM yyyy HH:mm:ss zzz",
			"ddd, d MMM yy HH:mm:ss z",
			"ddd, d MMM yyyy HH:mm:ss z",
			"ddd, dd MMM yyyy HH:mm:ss 'GMT'",
			"dddd, MMMM dd, yyyy h:mm:ss tt",
			"dddd, MMMM dd yyyy h:mm tt",
			"R", /* RFC1123 */
			"s", /* sortable */
			"U", /* universal sortable */
			"u", /* universal sortable */
			"G", /* general with seconds */
			"g", /* general with minutes */
			"F", /* full date & time with seconds */
			/* odd ones */
			"f",
			"yyMMddHHmmssZ",
			"yyyyMMddHHmmssZ",
			"yyMMddHHmmsszzzz",
			"yyyyMMddHHmmsszzzz",
			"yyyyMMddHHmmssffff",
			/* ruby? */
			"dd-MMM-yyyy HH:mm:ss",
			"yyyy'-'MM'-'dd HH':'mm':'ss",
			"MMM dd yyyy HH:mm:ss",
		};
		/// <summary>
		/// A fixed en-US culture keeps parsing and formatting independent of the machine's regional
		/// settings.
		/// </summary>
		static DateTimeFormatInfo DateFormat = new CultureInfo("en-US").DateTimeFormat;
		/// <summary>
		/// Zero ticks equals DateTime.MinValue and serves as the "no date" sentinel checked by
		/// IsEmptyDate.
		/// </summary>
		static DateTime EmptyDate = new DateTime(0);

	}
}
