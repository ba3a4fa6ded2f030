/*
 * Wraps a deflate codec in zlib framing and adds date formatting and platform constants. The
 * decompressing stream checks the two-byte zlib header, either in its constructor or on the first
 * read. It feeds every inflated byte into an Adler-32 checksum, and VerifyChecksum compares that
 * sum with the four-byte trailer. The compressing stream writes a fixed header, checksums each
 * uncompressed chunk, and emits the sum as its trailer. DateFormatter copies a date's fields once
 * and renders them through patterns of repeated letters, and PlatformInfo holds environment
 * strings and shared byte sequences.
 */
using CloudStorage2.ShortNames;
using System;
using CloudStorage2;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace CloudStorage2
{
	internal sealed class ZlibDecompressStream : CodecTransform
	{
		/// <summary>
		/// False until a header has been parsed, so the first Read or ReadAsync parses it;
		/// SetHeaderRead(true) skips parsing when the header was consumed elsewhere.
		/// </summary>
		private bool headerRead = false;
		
		private Adler32Checksum checksum;
		
		private const int ChecksumLength = 4;
		/// <summary>
		/// With readHeader true, the two header bytes are taken from the source here, before any
		/// data is read.
		/// </summary>
		public ZlibDecompressStream(ContentStream source, bool readHeader) : base(source, new Inflater(), 4096) {
			checksum = new Adler32Checksum();
			if (readHeader) ReadZlibHeader();
		}
		
		/// <summary>
		/// The checks are: the CMF low nibble must be 8 (deflate); CMF above 127 means a window
		/// code above 7; FLG bit 0x20 requests a preset dictionary; and CMF*256+FLG must divide by
		/// 31. For 0x78 0x9C: 30876 = 31*996, so it passes.
		/// </summary>
		public void ReadZlibHeader() {
			int cmf = base.Source.ReadByteValue();
			if (cmf == -1) throw new System.IO.IOException("The ZLIB header is invalid.");
			int flags = base.Source.ReadByteValue();
			if (flags == -1) throw new System.IO.IOException("The ZLIB header is invalid.");
			if (((cmf & 15) != 8)) throw new System.IO.IOException("Unsupported compression algorithm, or stream is not in zlib format.");
			if (cmf > 127) throw new System.IO.IOException("Unsupported LZ77 window size.");
			if (((flags & 32) == 32)) throw new System.IO.IOException("Dictionaries are not supported.");
			if ((((cmf << 8) + flags) % 31) != 0) throw new System.IO.IOException("FCHECK value is incorrect.");
			// Counts the header in BytesRead even though those bytes never reach the caller's
			// buffer.
			BytesRead += 2;
			this.headerRead = true;
		}
		
		public void SetHeaderRead(bool value) {
			this.headerRead = value;
		}
		
		public override int Read(byte[] buffer, int offset, int count) {
			if (this.headerRead == false) {
				ReadZlibHeader();
			}
			// Only the returned decompressed bytes are checksummed, because zlib's Adler-32 covers
			// the uncompressed data.
			int read = base.Read(buffer, offset, count);
			if (read > 0) {
				checksum.Update(buffer, offset, read);
			}
			return read;
		}
		
		public override async System.Threading.Tasks.Task<int> ReadAsync(byte[] buffer, int offset, int count, System.Threading.CancellationToken cancellationToken) {
			if (this.headerRead == false) {
				// Even in the async path the header is read synchronously.
				ReadZlibHeader();
			}
			int read = await base.ReadAsync(buffer, offset, count, cancellationToken);
			if (read > 0) {
				checksum.Update(buffer, offset, read);
			}
			return read;
		}
		
		/// <summary>
		/// Reads four raw bytes that follow the compressed data and compares them in order with the
		/// running checksum, throwing code 127 at the first differing byte.
		/// </summary>
		protected internal override void VerifyChecksum() {
			byte[] trailer = ReadRaw(ChecksumLength);
			byte[] expected = trailer;
			byte[] actual = checksum.GetBytes();
			for (int i = 0; i < expected.Length; i++) if (expected[i] != actual[i]) throw new CodecException(127, "The Adler-32 checksum is incorrect.");
		}
	}

	internal sealed class ZlibCompressStream : BufferedCompressionStream
	{
		private Adler32Checksum checksum = new Adler32Checksum();
		
		/// <summary>
		/// 0x78 gives deflate with a 32K window; 0x9C carries no dictionary flag and makes the pair
		/// pass the divisible-by-31 check.
		/// </summary>
		private static byte[] ZlibHeader = { 0x78, 0x9c };
		public ZlibCompressStream(ContentStream stream) : base(stream) {
		}
		
		public override void Write(byte[] buffer, int offset, int count) {
			// The checksum is updated only after the base write returns, so a write that throws is
			// not counted.
			base.Write(buffer, offset, count);
			checksum.Update(buffer, offset, count);
		}
		
		public override async System.Threading.Tasks.Task WriteAsync(byte[] buffer, int offset, int count, System.Threading.CancellationToken cancellationToken) {
			await base.WriteAsync(buffer, offset, count, cancellationToken);
			checksum.Update(buffer, offset, count);
		}
		
		protected internal override void WriteHeader() {
			this.InnerStream.WriteBytes(ZlibHeader, 0, 2);
		}
		
		protected internal override void WriteTrailer() {
			// Emits the Adler-32 over all uncompressed input written so far, as the stream
			// trailer.
			byte[] sum = checksum.GetBytes();
			this.InnerStream.WriteBytes(sum, 0, sum.Length);
		}
	}

	internal sealed class DateFormatter
	{
		/// <summary>
		/// Tick 0 marks "no date": constructors given it leave every field at zero.
		/// </summary>
		private static System.DateTime EmptyDate = new System.DateTime(0);
		
		private int year = 0;
		
		private int month = 0;
		
		private int day = 0;
		
		private int dayOfWeek = 0;
		
		private int hour = 0;
		
		private int minute = 0;
		
		private int second = 0;
		
		private int millisecond = 0;
		
		private bool isAm = true;
		
		/// <summary>
		/// Whole hours only, because TimeSpan.Hours drops minutes; an offset of +5:30 is stored as
		/// 5.
		/// </summary>
		private int utcOffset = 0;
		
		/// <summary>
		/// Indexed by utcOffset + 12, so it covers offsets from -12 to +12.
		/// </summary>
		private static string[] TimeZoneNames = { "IDLW", "NT ", "AHST", "YST", "PST", "MST", "CST", "EST", "EDT", "", "AT ", "WAT", "GMT", "CET", "EET", "BT ", "", "", "", "", "CCT", "JST", "GST", "", "IDLE" };
		
		private static string[] ShortMonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
		
		private static string[] MonthNames = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
		
		private static string[] TwoLetterDayNames = { "Su", "Mo", "Tu", "We", "Th", "Fr", "Sa" };
		
		private static string[] ShortDayNames = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
		
		private static string[] DayNames = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
		public DateFormatter() : this(false) {
		}
		
		private bool IsEmpty(System.DateTime date) {
			return date == EmptyDate;
		}
		public int GetUtcOffsetHours(System.DateTime date) {
			System.TimeZone zone = System.TimeZone.CurrentTimeZone;
			// An empty date takes the offset at the current moment instead of at tick 0.
			int hours = zone.GetUtcOffset(IsEmpty(date) ? System.DateTime.Now : date).Hours;
			return hours;
		}
		
		public DateFormatter(bool useNow) : this(useNow ? System.DateTime.Now : EmptyDate) {
		}
		
		public DateFormatter(System.DateTime date) {
			utcOffset = this.GetUtcOffsetHours(date);
			if (!IsEmpty(date)) {
				SetFrom(date);
			}
		}
		
		private void SetFrom(System.DateTime date) {
			year = date.Year;
			month = date.Month;
			day = date.Day;
			dayOfWeek = (int)date.DayOfWeek;
			isAm = date.Hour < 12;
			hour = date.Hour;
			minute = date.Minute;
			second = date.Second;
			millisecond = date.Millisecond;
		}
		
		/// <summary>
		/// Resets the offset to 0, so 'G' prints +00 and 'Z' gives the entry at index 12.
		/// </summary>
		public void SetFromTicks(long value) {
			utcOffset = 0;
			SetFrom(new System.DateTime(DateUtil.ToTicks(value)));
		}
		
		/// <summary>
		/// Also refreshes isAm; hour 13 gives 1, and hours 0 and 12 give 0, which Format shows as
		/// 12.
		/// </summary>
		public int GetHour12() {
			isAm = hour < 12;
			return hour - (isAm ? 0 : 12);
		}
		
		public string GetTimeZoneName() {
			if (utcOffset == 13) {
				return TimeZoneNames[utcOffset + 1];
			}
			else {
				return TimeZoneNames[utcOffset + 12];
			}
			
		}
		
		/// <summary>
		/// The pattern is scanned as runs of one letter, and the run length picks the variant. The
		/// result is always 0.
		/// </summary>
		public int Format(TextBuilder3 output, string pattern) {
			int result = 0;
			int hour12 = 0;
			int offset = 0;
			TextBuilder3 format = new TextBuilder3();
			format.Set(pattern);
			for (int i = 0; i < format.Length(); i++) {
				int count = 1;
				char c = format.CharAt(i);
				while (i + 1 < format.Length() && format.CharAt(i + 1) == c) {
					i++;
					count++;
				}
				switch (c) {
					case 'Y':
					case 'y':
						switch (count) {
							case 1:
							case 2:
							case 3:
								// Year 1987 gives "7" for y, "87" for yy or yyy, and "1987" for
								// four or more; leading digits are cut off.
								AppendNumberTruncated(output, year, Min(count, 2), '0');
								break;
							default:
								AppendNumberTruncated(output, year, Min(count, 4), '0');
								break;
						}
						break;
					case 'M':
						switch (count) {
							case 1:
							case 2:
								AppendNumberTruncated(output, month, Min(count, 2), '0');
								break;
							case 3:
								output.Append(ShortMonthNames[month - 1]);
								break;
							default:
								output.Append(MonthNames[month - 1]);
								break;
						}
						break;
					case 'd':
						// Day, hour, minute and second pad to at most two digits but are never
						// truncated.
						AppendNumber(output, day, Min(count, 2), '0', false);
						break;
					case 'D':
						switch (count) {
							case 1:
								output.Append(TwoLetterDayNames[dayOfWeek]);
								break;
							case 2:
								output.Append(ShortDayNames[dayOfWeek]);
								break;
							default:
								output.Append(DayNames[dayOfWeek]);
								break;
						}
						break;
					case 'h':
						hour12 = GetHour12();
						if (hour12 == 0) AppendNumber(output, 12, Min(count, 2), '0', false); else AppendNumber(output, hour12, Min(count, 2), '0', false);
						break;
					case 'A':
					case 'a':
						switch (count) {
							case 1:
								// isAm comes from the last SetFrom or GetHour12 call.
								output.Append(isAm ? "A" : "P");
								break;
							default:
								output.Append(isAm ? "AM" : "PM");
								break;
						}
						break;
					case 'H':
						AppendNumber(output, hour, Min(count, 2), '0', false);
						break;
					case 'm':
						AppendNumber(output, minute, Min(count, 2), '0', false);
						break;
					case 's':
						AppendNumber(output, second, Min(count, 2), '0', false);
						break;
					case 'x':
						// Milliseconds always use three digits, whatever the run length.
						AppendNumber(output, millisecond, 3, '0', false);
						break;
					case 'G':
						offset = utcOffset;
						if (offset < 0) {
							output.AppendChar('-');
							offset = -offset;
						} else {
							output.AppendChar('+');
						}
						// An offset of -5 gives "-5" for G, "-05" for GG and "-0500" for GGG.
						AppendNumber(output, offset, Min(count, 2), '0', false);
						if (count > 2) output.Append("00");
						break;
					case 'Z':
						output.Append(GetTimeZoneName());
						break;
					// Copies characters up to the next quote; the quotes themselves are not
					// output, and an unclosed quote runs to the end of the pattern.
					case '\'':
						i++;
						for (; i < format.Length(); i++) {
							c = format.CharAt(i);
							if (c != '\'') {
								output.AppendChar(c);
							} else {
								break;
							}
						}
						break;
					default:
						// Other characters are copied as many times as they appeared in the run.
						while (count-- > 0) {
							output.AppendChar(c);
						}
						break;
				}
			}
			return result;
		}
		
		private static int Min(int a, int b) {
			return a <= b ? a : b;
		}
		
		private int AppendNumberTruncated(TextBuilder3 output, int value, int width, char pad) {
			return AppendNumber(output, value, width, pad, true);
		}
		
		/// <summary>
		/// Writes the minus sign first, then padding up to the width, then the digits. With
		/// truncation on, it keeps only the last width digits: 5 at width 2 gives "05", and 1987
		/// truncated to 2 gives "87".
		/// </summary>
		private int AppendNumber(TextBuilder3 output, int value, int width, char pad, bool truncate) {
			TextBuilder3 digits = new TextBuilder3();
			if (value < 0) {
				output.Append("-");
				value = -value;
			}
			digits.AppendInt(value);
			for (int i = 0; i < width - digits.Length(); i++) {
				output.AppendChar(pad);
			}
			if (truncate && width < digits.Length()) {
				digits.RemoveStart(digits.Length() - width);
			}
			return output.Append(digits.GetString());
		}
	}

	internal class PlatformInfo
	{
		public static byte[] EmptyBytes = new byte[0];
		
		public static char[] EmptyChars = new char[0];
		public static string GetNewLine() {
			return System.Environment.NewLine;
		}
		public static string GetRuntimeName() {
			// Joins "DN" with the major runtime version, so version 4 gives "DN4".
			return "DN" + System.Environment.Version.Major;
		}
		public static string GetFrameworkName() {
			return ".NET 4.0";
		}
		public static int GetOsMajorVersion() {
			return System.Environment.OSVersion.Version.Major;
		}
		
		public static string CarriageReturn = "\r";
		
		public static string LineFeed = "\n";
		
		public static string Colon = ":";
		
		/// <summary>
		/// Static initializers run in textual order, so CrLf, NewLine, NewLineBytes and RuntimeName
		/// must stay below the fields they read.
		/// </summary>
		public static string CrLf = CarriageReturn + LineFeed;
		
		public static byte[] CarriageReturnBytes = { 13 };
		
		public static byte[] LineFeedBytes = { 10 };
		
		public static byte[] SpaceBytes = { 32 };
		
		public static byte[] TabBytes = { 9 };
		
		public static byte[] CrLfBytes = { 13, 10 };
		
		public static byte[] DoubleCrLfBytes = { 13, 10, 13, 10 };
		
		public static string NewLine = GetNewLine();
		
		public static byte[] NewLineBytes = StringUtil.GetBytes(NewLine);
		
		public static string RuntimeName = GetRuntimeName();
		
		/// <summary>
		/// Asks the configuration system for an empty section name and discards any exception, so
		/// that call cannot fail type initialization.
		/// </summary>
		static PlatformInfo() {
			try {
				System.Configuration.ConfigurationSettings.GetConfig("");
			} catch (System.Exception) {
			}
		}
	}
}
