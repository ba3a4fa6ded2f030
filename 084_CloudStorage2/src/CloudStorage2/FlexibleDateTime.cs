/*
 * Holds a DateTime with an optional fixed UTC offset and converts between it and text: ASN.1
 * UTCTime and GeneralizedTime strings, a list of mail- and web-style date patterns, and custom
 * format strings. Instance parsing goes through ParseInto, which strips a trailing Z or
 * five-character numeric offset from the text, parses the rest with en-US rules and records the
 * matching zone. GetDateTime then reconciles the stored ticks with that zone, and the local
 * formatting, offset and comparison methods read the value through it. Static helpers parse
 * free-form date strings, retrying once with a zone abbreviation swapped for its numeric offset.
 * Every parse or format failure surfaces as CodecException code 202, and AddHours, AddSeconds and
 * ParseInto change the instance they are called on.
 */
using System;
using System.Globalization;

namespace CloudStorage2
{
    internal sealed class FlexibleDateTime
    {
        /// <summary>
        /// Wall-clock value as parsed or supplied; how it maps to UTC depends on timeZone, or on
        /// its Kind when timeZone is null.
        /// </summary>
        private DateTime dateTime = new DateTime();
        /// <summary>
        /// Fixed offset taken from the parsed text; null means the zone is inferred from
        /// dateTime.Kind, as GetTimeZone shows.
        /// </summary>
        private TimeZoneInfo timeZone = null;

        /// <summary>
        /// A DateTime of zero ticks, treated as "no value" by GetOffsetHours.
        /// </summary>
        private static DateTime ZeroDate
        {
            get { return new DateTime(0); }
        }
        private static bool IsZero(DateTime value)
        {
            return (value == FlexibleDateTime.ZeroDate);
        }

        /// <summary>
        /// Chooses an exact pattern from the text's length and its ending (Z, a sign, or neither),
        /// then delegates to ParseInto on a fresh instance; any other length throws code 202.
        /// </summary>
        public static FlexibleDateTime FromAsn1Time(string text, bool utcTime)
        {
            string original = text;
            FlexibleDateTime result = new FlexibleDateTime();
            int year;
            int length;
            if (utcTime)
            {
                // UTCTime carries a two-digit year, expanded with a pivot: 51 to 99 become 19xx,
                // and 00 to 50 become 20xx, so "50" means 2050.
                year = Int32.Parse(StringUtil.Slice(text, 0, 2));
                if (year > 50)
                    text = "19" + text;
                else
                    text = "20" + text;
                // Length is measured after the century is prepended, e.g. "2403151230Z" becomes
                // "202403151230Z", 13 characters, and is read as yyyyMMddHHmmZ.
                length = text.Length;
                if (text.EndsWith("Z", StringComparison.Ordinal))
                {
                    if (length == 13)
                    {
                        return result.ParseInto("yyyyMMddHHmmZ", text);
                    }
                    else if (length == 15)
                    {
                        return result.ParseInto("yyyyMMddHHmmssZ", text);
                    }
                    else
                        throw new CodecException(202, "Invalid UTCTime '" + original + "'");
                }
                else if (text.Contains("-") || text.Contains("+"))
                {
                    // A signed offset adds five characters, e.g. "202403151230+0100" is 17
                    // characters; ParseInto splits off "+0100" and builds a +60 minute zone from
                    // it.
                    if (length == 17)
                    {
                        return result.ParseInto("yyyyMMddHHmmzzz", text);
                    }
                    else if (length == 19)
                    {
                        return result.ParseInto("yyyyMMddHHmmsszzz", text);
                    }
                    else
                        throw new CodecException(202, "Invalid UTCTime '" + original + "'");
                }
                else
                    throw new CodecException(202, "Invalid UTCTime '" + original + "'");
            }
            else
            {
                // GeneralizedTime already has a four-digit year, so no century is added.
                int textLength = text.Length;
                if (!text.Contains("-") && !text.Contains("+"))
                {
                    string suffix = "";
                    // The Z is removed here and re-added to the pattern, so the length checks
                    // below count only the digits and fraction, e.g. "20240315123045.5Z" becomes
                    // 16 characters and selects yyyyMMddHHmmss.fZ.
                    if (text.EndsWith("Z", StringComparison.Ordinal))
                    {
                        suffix = "Z";
                        text = StringUtil.Slice(text, 0, text.Length - 1);
                        textLength--;
                    }
                    if (textLength == 10)
                    {
                        return result.ParseInto("yyyyMMddHH" + suffix, text);
                    }
                    else if (textLength == 12)
                    {
                        return result.ParseInto("yyyyMMddHHmm" + suffix, text);
                    }
                    else if (textLength == 14)
                    {
                        return result.ParseInto("yyyyMMddHHmmss" + suffix, text);
                    }
                    else if (textLength == 16)
                    {
                        return result.ParseInto("yyyyMMddHHmmss.f" + suffix, text);
                    }
                    else if (textLength == 17)
                    {
                        return result.ParseInto("yyyyMMddHHmmss.ff" + suffix, text);
                    }
                    else if (textLength == 18)
                    {
                        return result.ParseInto("yyyyMMddHHmmss.fff" + suffix, text);
                    }
                    else
                        throw new CodecException(202, "Invalid UTCTime '" + original + "'");
                }
                else
                {
                    // With an offset the lengths are the digit counts above plus five, e.g. 15 is
                    // yyyyMMddHH followed by "+HHMM".
                    if (textLength == 15)
                    {
                        return result.ParseInto("yyyyMMddHHzzz", text);
                    }
                    else if (textLength == 17)
                    {
                        return result.ParseInto("yyyyMMddHHmmzzz", text);
                    }
                    else if (textLength == 19)
                    {
                        return result.ParseInto("yyyyMMddHHmmsszzz", text);
                    }
                    else if (textLength == 21)
                    {
                        return result.ParseInto("yyyyMMddHHmmss.fzzz", text);
                    }
                    else if (textLength == 22)
                    {
                        return result.ParseInto("yyyyMMddHHmmss.ffzzz", text);
                    }
                    else if (textLength == 23)
                    {
                        return result.ParseInto("yyyyMMddHHmmss.fffzzz", text);
                    }
                    else
                        throw new CodecException(202, "Invalid UTCTime '" + original + "'");
                }
            }
        }

        /// <summary>
        /// Formats the current local time via FormatLocal, so offsets lose their colon.
        /// </summary>
        public static string FormatNow(string format)
        {
            return new FlexibleDateTime().FormatLocal(format);
        }

        /// <summary>
        /// Handles a trailing zzz itself instead of leaving it to DateTime.ToString, so the offset
        /// comes from the stored zone rather than the machine's.
        /// </summary>
        private string FormatCore(string format)
        {
            // Rewrites zzz to the marker -XXxx, so both spellings reach the same branch below.
            if (format.EndsWith("zzz", StringComparison.Ordinal))
                format = StringUtil.Slice(format, 0, format.Length - 3) + "-XXxx";

            try
            {
                DateTime target = this.GetDateTime();
                string offset = "";
                if (format.EndsWith("-XXxx", StringComparison.Ordinal))
                {
                    format = StringUtil.Slice(format, 0, format.Length - 5);
                    // Uses the zone's base offset, so daylight saving is not reflected. For an
                    // offset of -18000000 ms the sign branch negates it, giving 5 hours and 0
                    // minutes, and the result is "-0500". For +19800000 ms it gives 5 hours and 30
                    // minutes, "+0530".
                    int offsetMs = (int)this.GetTimeZone().BaseUtcOffset.TotalMilliseconds;
                    if (!(offsetMs < 0))
                    {
                        int hours = offsetMs / 3600000;
                        int minutes = (offsetMs % 3600000) / 60000;
                        string sign = "+";
                        string hoursText;
                        if (hours >= 10)
                            hoursText = hours.ToString() ?? "";
                        else
                            hoursText = "0" + hours.ToString();
                        string minutesText;
                        if (minutes >= 10)
                            minutesText = minutes.ToString() ?? "";
                        else
                            minutesText = "0" + minutes.ToString();
                        offset = sign + hoursText + minutesText;

                    }
                    else
                    {
                        offsetMs = -offsetMs;
                        int hours = offsetMs / 3600000;
                        int minutes = (offsetMs % 3600000) / 60000;
                        string sign = "-";
                        string hoursText;
                        if (hours >= 10)
                            hoursText = hours.ToString() ?? "";
                        else
                            hoursText = "0" + hours.ToString();
                        string minutesText;
                        if (minutes >= 10)
                            minutesText = minutes.ToString() ?? "";
                        else
                            minutesText = "0" + minutes.ToString();
                        offset = sign + hoursText + minutesText;
                    }
                }
                else if (format.EndsWith("Z", StringComparison.Ordinal))
                {
                    target = this.ToUtc().GetDateTime();
                }
                // The hand-built offset is appended after the en-US formatted text, which is why
                // the marker was removed from the pattern first.
                return target.ToString(format, formatInfo) + offset;
            }
            catch (Exception)
            {
                throw new CodecException(202, "Could not parse date format string.");
            }
        }

        /// <summary>
        /// Parses with ParseFormats and applies the daylight-saving adjustment.
        /// </summary>
        internal static DateTime ParseUtcTime(string text)
        {
            return FlexibleDateTime.ParseWithFormats(text, true);
        }
        internal static DateTime ParseWithFormats(string text, bool adjustDaylight)
        {
            return FlexibleDateTime.ParseExactWithFallback(text, FlexibleDateTime.ParseFormats, adjustDaylight);
        }
        /// <summary>
        /// Tries all patterns at once. On failure it retries once after swapping a zone
        /// abbreviation for its offset, then optionally shifts by an hour for daylight saving. Any
        /// failure becomes code 202 "unknown format".
        /// </summary>
        internal static DateTime ParseExactWithFallback(string text, string[] formats, bool adjustDaylight)
        {
            DateTime result;
            string[] zones;
            bool found;
            int index;
            TimeZone zone;
            DateTime parsed;
            try
            {
                try
                {
                    // When a pattern includes an offset, ParseExact converts the result to local
                    // time with Kind Local; patterns without one yield Kind Unspecified.
                    result = DateTime.ParseExact(text, formats, FlexibleDateTime.formatInfo, DateTimeStyles.AllowWhiteSpaces);
                }
                catch (Exception ex)
                {
                    // Pairs of abbreviation and numeric offset: even indices hold the
                    // abbreviation, the next index its offset in the +HH:MM form that zzz accepts.
                    zones = new string[] { "ACDT", "+10:30", "ACST", "+09:30", "ADT", "-03:00", "AEDT", "+11:00",
			                            "AEST", "+10:00", "AHDT", "-09:00", "AHST", "-10:00", "AST", "-04:00",
			                            "AT", "-02:00", "AWDT", "+09:00", "AWST", "+08:00", "BAT", "+03:00",
			                            "BDST", "+02:00", "BET", "-11:00", "BST", "-03:00", "BT", "+03:00",
			                            "BZT2", "-03:00", "CADT", "+10:30", "CAST", "+09:30", "CAT", "-10:00",
			                            "CCT", "+08:00", "CDT", "-05:00", "CED", "+02:00", "CET", "+01:00",
			                            "CEST", "+02:00", "CST", "-06:00", "EAST", "+10:00", "EDT", "-04:00",
			                            "EED", "+03:00", "EET", "+02:00", "EEST", "+03:00", "EST", "-05:00",
			                            "FST", "+02:00", "FWT", "+01:00", "GMT", "+00:00", "GST", "+10:00",
			                            "HDT", "-09:00", "HST", "-10:00", "IDLE", "+12:00",
			                            "IDLW", "-12:00", "IST", "+05:30", "IT", "+03:30", "JST", "+09:00",
			                            "JT", "+07:00", "MDT", "-06:00", "MED", "+02:00", "MET", "+01:00",
			                            "MEST", "+02:00", "MEWT", "+01:00", "MST", "-07:00", "MT", "+08:00",
			                            "NDT", "-02:30", "NFT", "-03:30", "NT", "-11:00", "NST", "+06:30",
			                            "NZ", "+11:00", "NZST", "+12:00", "NZDT", "+13:00", "NZT", "+12:00",
			                            "PDT", "-07:00", "PST", "-08:00", "ROK", "+09:00", "SAD", "+10:00",
			                            "SAST", "+09:00", "SAT", "+09:00", "SDT", "+10:00", "SST", "+02:00",
			                            "SWT", "+01:00", "USZ3", "+04:00", "USZ4", "+05:00", "USZ5", "+06:00",
			                            "USZ6", "+07:00", "UT", "-00:00", "UTC", "-00:00", "UZ10", "+11:00",
			                            "WAT", "-01:00", "WET", "-00:00", "WST", "+08:00", "YDT", "-08:00",
			                            "YST", "-09:00", "ZP4", "+04:00", "ZP5", "+05:00", "ZP6", "+06:00",
			                            "Z", "+00:00"};
                    found = false;
                    index = 0;
                    // The text is upper-cased for the check, and the first entry in table order
                    // whose abbreviation ends the text wins; for text ending in "CEST" that is the
                    // CEST entry, which comes before EST.
                    for (index = 0; index < zones.Length; index += 2)
                    {
                        if (text.ToUpper().EndsWith(zones[index], StringComparison.Ordinal))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        // Only the abbreviation is replaced, so the separating space stays: "15
                        // Mar 2024 10:00:00 PST" becomes "15 Mar 2024 10:00:00 -08:00", which
                        // matches "d MMM yyyy HH:mm:ss zzz".
                        text = text.Substring(0, text.Length - zones[index].Length) + zones[index + 1];
                        result = DateTime.ParseExact(text, formats, FlexibleDateTime.formatInfo, DateTimeStyles.AllowWhiteSpaces);
                    }
                    else
                    {
                        // With no recognised suffix, the original parse error propagates and is
                        // turned into code 202 below.
                        throw ex;
                    }
                }
                // On Windows, unless the registry check reports daylight time disabled, the result
                // moves one hour whenever its daylight-saving state differs from the current
                // moment. Errors inside this block are ignored, leaving the result unshifted.
                if (adjustDaylight)
                {
                    if (CryptoProviderBase.IsWindows())
                    {
                        try
                        {
                            if (!RegistryReader.IsDaylightTimeDisabled())
                            {
                                zone = TimeZone.CurrentTimeZone;
                                if (zone.IsDaylightSavingTime(result) && (!zone.IsDaylightSavingTime(DateTime.Now)))
                                {
                                    result = result.AddHours(-1);
                                }
                                else if ((!zone.IsDaylightSavingTime(result)) && zone.IsDaylightSavingTime(DateTime.Now))
                                {
                                    result = result.AddHours(1);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                parsed = result;
            }
            catch (Exception)
            {
                throw new CodecException(202, "Date string is in an unknown format.");
            }
            return parsed;
        }

        /// <summary>
        /// Formats with en-US rules, then removes the colon from any "+HH:MM" or "-HH:MM" in the
        /// output, e.g. "-08:00" becomes "-0800".
        /// </summary>
        internal static string FormatWithOffset(DateTime value, string format)
        {
            try
            {
                string formatted = value.ToString(format, FlexibleDateTime.formatInfo);
                return PatternMatcher.ReplaceAll(formatted, "([+-]\\d\\d):(\\d\\d)", "$1$2");
            }
            catch (Exception ex)
            {
                throw new CodecException(202, "Could not parse date format string. (" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Returns only the whole-hour part of the local offset at that moment, so +05:30 gives 5.
        /// A zero-tick value is replaced by the current time.
        /// </summary>
        public static int GetOffsetHours(DateTime value)
        {
            TimeZoneInfo local = TimeZoneInfo.Local;
            int hours = local.GetUtcOffset(IsZero(value) ? DateTime.Now : value).Hours;
            return hours;
        }

        public static FlexibleDateTime Create()
        {
            return new FlexibleDateTime();
        }
        public static FlexibleDateTime CreateUtc()
        {
            // Takes the current local time and converts it through ToUtc.
            return FlexibleDateTime.Create().ToUtc();
        }
        /// <summary>
        /// Tried as a set by ParseExactWithFallback; any single match succeeds. Day and month names
        /// must be English because formatInfo is en-US.
        /// </summary>
        public static string[] ParseFormats = new string[] { "ddd, d MMM yy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "MM/dd/yyyy HH:mm:ss", "ddd, d MMM yy HH:mm:ss zz", "ddd, d MMM yyyy HH:mm:ss zz", "ddd, d MMM yy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yy HH:mm:ss z", "ddd, d MMM yyyy HH:mm:ss z", "ddd, dd MMM yyyy HH:mm:ss 'GMT'", "dddd, MMMM dd, yyyy h:mm:ss tt", "dddd, MMMM dd yyyy h:mm tt", "R", "s", "U", "u", "G", "g", "F", "f", "yyMMddHHmmssZ", "yyyyMMddHHmmssZ", "yyMMddHHmmsszzzz", "yyyyMMddHHmmsszzzz", "yyyyMMddHHmmssffff", "dd-MMM-yyyy HH:mm:ss", "yyyy'-'MM'-'dd HH':'mm':'ss", "MMM dd yyyy HH:mm:ss" };
        /// <summary>
        /// Shared en-US rules for all parsing and formatting, so results do not depend on the
        /// machine's culture.
        /// </summary>
        private static DateTimeFormatInfo formatInfo = new CultureInfo("en-US").DateTimeFormat;

        /// <summary>
        /// An explicit zone wins; otherwise Utc-kind values report UTC and every other Kind reports
        /// the machine's local zone.
        /// </summary>
        private TimeZoneInfo GetTimeZone()
        {
            if (timeZone == null)
            {
                if (dateTime.Kind == DateTimeKind.Utc)
                    return TimeZoneInfo.Utc;
                else
                    return TimeZoneInfo.Local;

            }
            return timeZone;
        }

        public FlexibleDateTime() : this(DateTime.Now)
        {
        }

        public FlexibleDateTime(DateTime value)
        {
            this.SetValue(value);
        }
        /// <summary>
        /// Clears timeZone, so ParseInto must set the zone after calling this, not before.
        /// </summary>
        private void SetValue(DateTime value)
        {
            dateTime = value;
            timeZone = null;
        }

        /// <summary>
        /// Milliseconds are counted from the Unix epoch in UTC and stored as local time; timeZone
        /// stays null, so the Local Kind decides the zone.
        /// </summary>
        public FlexibleDateTime(long milliseconds)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            epoch = epoch.AddMilliseconds((double)milliseconds);
            this.dateTime = epoch.ToLocalTime();
        }

        public FlexibleDateTime(string text, string format)
        {
            this.ParseInto(format, text);
        }

        /// <summary>
        /// Splits the zone suffix off before parsing, because the exact pattern passed in carries
        /// only the marker. The text must end in five offset characters like "+0100" for a zzz
        /// pattern. Returns this so FromAsn1Time can return it directly.
        /// </summary>
        private FlexibleDateTime ParseInto(string format, string text)
        {
            string original = text;
            if (format.EndsWith("zzz", StringComparison.Ordinal))
                format = StringUtil.Slice(format, 0, format.Length - 3) + "-XXxx";
            string offset = "";
            bool isUtc = false;
            if (format.EndsWith("-XXxx", StringComparison.Ordinal))
            {
                format = format.Substring(0, format.Length - 5);
                // Takes the last five characters as sign, two hour digits and two minute digits.
                offset = text.Substring(text.Length - 5);
                text = text.Substring(0, text.Length - 5);
            }
            else if (format.EndsWith("Z", StringComparison.Ordinal))
            {
                // The Z is optional in the text; callers such as FromAsn1Time may have removed it
                // already.
                if (text.EndsWith("Z", StringComparison.Ordinal))
                    text = text.Substring(0, text.Length - 1);
                format = format.Substring(0, format.Length - 1);
                isUtc = true;
            }
            try
            {
                SetValue(DateTime.ParseExact(text, format, formatInfo, DateTimeStyles.AllowWhiteSpaces));
            }
            catch (Exception)
            {
                throw new CodecException(202, "Failed to parse date string '" + original + "'");
            }
            if (isUtc)
            {
                timeZone = TimeZoneInfo.Utc;
            }
            else if (offset.Length > 0)
            {
                try
                {
                    int hours = Int32.Parse(offset.Substring(1, 2));
                    int minutes = Int32.Parse(offset.Substring(3, 2));
                    bool negative = (offset[0] == '-');
                    // Builds signed total minutes, e.g. "-0230" gives 2*60+30 = 150, negated to
                    // -150.
                    minutes = (hours * 60) + minutes;

                    if (negative)
                    {
                        minutes = -minutes;
                    }
                    // The offset text doubles as the custom zone's id and names. If the digits
                    // fail to parse, timeZone stays null and the value is read by its Kind.
                    timeZone = TimeZoneInfo.CreateCustomTimeZone(offset, System.TimeSpan.FromMinutes(minutes), offset, offset);
                }
                catch (Exception)
                {
                }
            }
            return this;
        }

        public override string ToString()
        {
            return FormatLocal("MM/dd/yyyy HH:mm:ss");
        }
        /// <summary>
        /// Uses the zone-reconciled value but the framework's own offset output, unlike
        /// FormatWithZone.
        /// </summary>
        public string FormatLocal(string format)
        {
            return FlexibleDateTime.FormatWithOffset(this.GetDateTime(), format);
        }
        public string FormatWithZone(string format)
        {
            return FormatCore(format);
        }
        /// <summary>
        /// Interprets the stored ticks in the explicit zone. A base offset equal to local or UTC
        /// only relabels the Kind, and local is checked first. For any other zone the offset is
        /// subtracted: 12:30 in a +60 minute zone becomes 11:30 with Kind Utc.
        /// </summary>
        public DateTime GetDateTime()
        {
            if (timeZone != null)
            {
                if (timeZone.BaseUtcOffset.TotalMinutes == TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes)
                {
                    if (dateTime.Kind == DateTimeKind.Local)
                    {
                        return dateTime;
                    }
                    else
                        return new DateTime(dateTime.Ticks, DateTimeKind.Local);
                }
                else if (timeZone.BaseUtcOffset.TotalMinutes == TimeZoneInfo.Utc.BaseUtcOffset.TotalMinutes)
                {
                    if (dateTime.Kind == DateTimeKind.Utc)
                    {
                        return dateTime;
                    }
                    else
                        return new DateTime(dateTime.Ticks, DateTimeKind.Utc);
                }
                else
                {
                    return new DateTime(dateTime.AddMinutes(-timeZone.BaseUtcOffset.TotalMinutes).Ticks, DateTimeKind.Utc);
                }
            }
            else
                return dateTime;
        }
        /// <summary>
        /// Uses dateTime and its Kind directly, not timeZone; Unspecified values are treated as
        /// local by ToUniversalTime.
        /// </summary>
        public long ToUnixMilliseconds()
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (long)(dateTime.ToUniversalTime() - epoch).TotalMilliseconds;

        }
        /// <summary>
        /// Like ToUnixMilliseconds, converts from dateTime's Kind rather than from timeZone.
        /// </summary>
        public string FormatUtc(string format)
        {
            return FlexibleDateTime.FormatWithOffset(this.dateTime.ToUniversalTime(), format);
        }
        /// <summary>
        /// Returns a new instance and leaves this one unchanged. With an explicit zone the offset
        /// is subtracted and the result is tagged UTC, so its GetDateTime relabels the ticks as
        /// Utc.
        /// </summary>
        public FlexibleDateTime ToUtc()
        {
            FlexibleDateTime result = new FlexibleDateTime();
            if (timeZone == null)
            {
                result.dateTime = dateTime.ToUniversalTime();
            }
            else
            {
                result.dateTime = dateTime.AddMinutes(-timeZone.BaseUtcOffset.TotalMinutes);
                result.timeZone = TimeZoneInfo.Utc;

            }
            return result;
        }
        public int GetLocalOffsetHours()
        {
            return FlexibleDateTime.GetOffsetHours(this.GetDateTime());
        }
        /// <summary>
        /// Mutates in place and keeps the zone; returns this for chaining.
        /// </summary>
        public FlexibleDateTime AddHours(int hours)
        {
            dateTime = dateTime.AddHours(hours);
            return this;
        }
        public FlexibleDateTime AddSeconds(int seconds)
        {
            dateTime = dateTime.AddSeconds(seconds);
            return this;
        }
        /// <summary>
        /// Compares the reconciled values by ticks alone, since DateTime.CompareTo ignores Kind.
        /// </summary>
        public int CompareTo2(FlexibleDateTime other)
        {
            return this.GetDateTime().CompareTo(other.GetDateTime());
        }
    }

}
