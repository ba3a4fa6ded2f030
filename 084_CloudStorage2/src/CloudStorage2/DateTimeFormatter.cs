/*
 * Holds the date and time fields of one DateTime and writes them out through a pattern in which
 * each run of the same letter selects one field and its width. The constructors fill the fields
 * from a given time, from the current time, or not at all, and they also record the local UTC
 * offset in whole hours. Format walks the pattern, measures each run, and appends text to the
 * TextBuffer through AppendNumber. Format returns 0.
 */
using System;
namespace CloudStorage2{
internal sealed class DateTimeFormatter {
	public DateTimeFormatter() : this(false) {
	}

  private static string[] ZoneNames= new string[] { "IDLW", "NT ", "AHST", "YST", "PST", "MST", "CST", "EST", "EDT", "", "AT ", "WAT", "GMT", "CET", "EET", "BT ", "", "", "", "", "CCT", "JST", "GST", "", "IDLE" };
  private static string[] ShortMonthNames= new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
  private static string[] MonthNames= new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
  private static string[] MinDayNames= new string[] { "Su", "Mo", "Tu", "We", "Th", "Fr", "Sa" };
  private static string[] ShortDayNames= new string[] {
    "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat"
  };
  private static string[] DayNames= new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
  /// <summary>
  /// Tick 0 marks "no date": the fields stay at zero, and only the UTC offset is computed, using
  /// the current time.
  /// </summary>
  private static DateTime EmptyDate=new DateTime(0x0L);

	private int year =  0;

	private int month =  0;

	private int day =  0;

	private int dayOfWeek =  0;

	private int hour =  0;

	private int minute =  0;

	private int second =  0;

	private int millisecond =  0;

	private bool isAm =  true;

	private int utcOffsetHours =  0;

	private bool IsEmpty( DateTime value){
		return value==EmptyDate;
	}

	/// <summary>
	/// Takes only the Hours part of the offset, so +5:30 gives 5 and -3:30 gives -3.
	/// </summary>
	public int GetUtcOffsetHours( DateTime value){
		TimeZone zone= TimeZone.CurrentTimeZone;
		int offset= zone.GetUtcOffset(IsEmpty(value)? DateTime.Now: value).Hours;
		return offset;
	}


	public DateTimeFormatter(  bool useNow) : this(useNow? DateTime.Now: EmptyDate) {
	}

	public DateTimeFormatter(  DateTime value) {
		utcOffsetHours = GetUtcOffsetHours(value);
		if(!IsEmpty(value)){
			SetFrom(value);
		}
	}

	private void SetFrom( DateTime value){
		year = value.Year;
		month = value.Month;
		day = value.Day;
		dayOfWeek = (int)value.DayOfWeek;
		isAm = value.Hour<12;
		hour = value.Hour;
		minute = value.Minute;
		second = value.Second;
		millisecond = value.Millisecond;
	}

	/// <summary>
	/// The ticks are read as milliseconds and converted. The offset is set to 0, so "G" prints +0
	/// and "Z" prints the zone entry for offset 0.
	/// </summary>
	public void SetFromTicks(  long ticks){
		utcOffsetHours = 0;
		SetFrom( new DateTime(DateUtil.TicksFromMilliseconds(ticks)));
	}

	public int GetHour12(){
		isAm= hour<12;
		return hour - (isAm? 0: 12);
	}

	/// <summary>
	/// Offsets from -12 to 12 map to table indexes 0 to 24; for example, 1 maps to index 13. Offset
	/// 13 would reach past the 25 entries, so it is sent to index 14. Any other value outside that
	/// range throws IndexOutOfRangeException.
	/// </summary>
	public string GetZoneName(){
		if(utcOffsetHours==13){
			 return ZoneNames[utcOffsetHours+1];
		}else{
			 return ZoneNames[utcOffsetHours+12];
		}
	}


	public int Format(  TextBuffer output,  string format){
		int result= 0;
		int hour12= 0;
		int offset= 0;
		TextBuffer pattern= new TextBuffer();
		pattern.SetTo(format);
		for(  int index= 0;index<pattern.CharCount();index++){
			
			{
				int count= 1;
				char ch= pattern.CharAtIndex(index);
				// Collapses a run of equal characters into one token, so "yyyy" is read once with
				// count 4.
				while(index+1<pattern.CharCount() && pattern.CharAtIndex(index+1)==ch){
					index++;
					count++;
				}
				switch(ch){
				case 'Y':
				case 'y':

						// Widths use truncation, keeping the last digits: for 2024, "yyyy" gives
						// "2024", "yy" and "yyy" give "24", and "y" gives "4".
						switch(count){

							case 1:
							case 2:
							case 3: {
								 this.AppendPadded( output, year, Min(count, 2), '0');
								 break;}

							default: {
								 this.AppendPadded( output, year, Min(count, 4), '0');
								 break;}
						}
				

					break;
				case 'M':

						switch(count){

							case 1:
							case 2: {
								 this.AppendPadded( output, month, Min(count, 2), '0');
								 break;}

							case 3: {
								// The month is used as a 1-based index, so "MMM" or longer on a
								// formatter that was never filled (month 0) throws.
								output.AppendText( ShortMonthNames[month-1]);
								 break;}

							default: {
								 output.AppendText( MonthNames[month-1]);
								 break;}
						}
				

					break;
				case 'd':

						AppendNumber( output, day, Min(count, 2), '0', false);
					break;
				case 'D':

						switch(count){

							case 1: {
								output.AppendText( MinDayNames[dayOfWeek]);
								 break;}

							case 2: {
								output.AppendText( ShortDayNames[dayOfWeek]);
								 break;}

							default: {
								output.AppendText( DayNames[dayOfWeek]);
								 break;}
						}
				

					break;
				case 'h':

						// Maps hour 0 to 12 and 13 to 1, and it also refreshes isAm for any later
						// "a" token.
						hour12= GetHour12();
						if(hour12==0)
							 AppendNumber( output, 12, Min(count, 2), '0', false);
						 else
							 AppendNumber( output, hour12, Min(count, 2), '0', false);
					break;
				case 'A':
				case 'a':

						switch(count){

							case 1: {
								output.AppendText( isAm? "A": "P");
								 break;}

							default: {
								output.AppendText( isAm? "AM": "PM");
								 break;}
						}
				

					break;
				case 'H':

						AppendNumber( output, hour, Min(count, 2), '0', false);
					break;
				case 'm':

						AppendNumber( output, minute, Min(count, 2), '0', false);
					break;
				case 's':

						AppendNumber( output, second, Min(count, 2), '0', false);
					break;
				case 'x':

						AppendNumber( output, millisecond, 3, '0', false);
					break;
				case 'G':

						// Example: offset -5 with "GGG" writes "-", then "05", then "00", giving
						// "-0500"; a single "G" gives "-5".
						offset= utcOffsetHours;
						if(offset<0){
							output.AppendCharacter('-');
							offset= -offset;
						}else{
							output.AppendCharacter('+');
						}
						AppendNumber( output, offset, Min(count, 2), '0', false);
						if(count>2)
							output.AppendText( "00");
					break;
				case 'Z':

						output.AppendText( GetZoneName());
					break;
				case '\'':

						// Copies the characters after a quote until the next quote, without
						// interpreting them; the outer loop's increment then steps past the
						// closing quote. An unclosed quote copies to the end of the pattern.
						index++;
						for(; index<pattern.CharCount(); index++){
							ch= pattern.CharAtIndex(index);
							if(ch!='\''){
								output.AppendCharacter(ch);
							}else {
								break;
							}
						}
					break;
				default:

						// Writes the whole run back, because the grouping loop has already
						// consumed it.
						while(count-->0){
							output.AppendCharacter(ch);
						}
					break;
				}

			}
		}
		return result;
	}

	private static int Min( int value,  int limit){
		return value<=limit? value: limit;
	}

	private int AppendPadded( TextBuffer output,  int value,  int width,  char padChar){
		return AppendNumber(output, value, width, padChar, true);
	}

	/// <summary>
	/// A minus sign is written before the padding. The width works as a minimum, and with truncate
	/// it also works as a maximum, dropping leading digits: 7 at width 2 gives "07".
	/// </summary>
	private int AppendNumber( TextBuffer output,  int value,  int width,  char padChar,  bool truncate){
		TextBuffer digits= new TextBuffer();
		if(value<0){
			output.AppendText( "-");
			value= -value;
		}
		digits.AppendInteger(value);
		for(  int i= 0;i<width-digits.CharCount();i++){
			output.AppendCharacter(padChar);
		}
		if(truncate && width<digits.CharCount()){
			digits.DropFirst(digits.CharCount() - width);
		}
		return output.AppendText(digits.AsString());
	}
}
}
