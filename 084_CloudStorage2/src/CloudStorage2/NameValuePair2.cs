/*
 * Parses name=value lists into NameValuePair2 objects and looks values up by name. ParseList scans
 * characters in two states, name and then value, and double quotes protect separators inside
 * values. When any name marks an extended parameter with '*', ConcatenateValues merges the
 * numbered pieces, SortByNumber orders them, and DecodeValue decodes the
 * charset'language'percent-encoded form. FindValue and ContainsName use the first pair whose key
 * matches.
 */
using System;
namespace CloudStorage2 {
internal sealed class NameValuePair2 {
	string key="";
	string value="";
	public NameValuePair2(string name, string val) {
		key=name;
		value=val;
	}

// parse semicolon separated key-value pairs. Input string is like:
// Signature="...";Version="1.0"
	public static ObjectList ParseSemicolonList(string text) {
		return ParseList(text, ';');
	}

	public static ObjectList ParseList(string text, char separator) {	// parse pairs
		ObjectList pairs = new ObjectList();
		bool extended = false;
		// State 0 reads a name up to '='; state 1 reads a value up to an unquoted separator.
		int state = 0;
		int start = 0;
		int pos = 0;
		string name = "";
		string val = "";
		bool quoted = false;

		char[] chars = new char[0];
		if(text != null && text.Length > 0) {
			chars=text.ToCharArray();
       	}
		start=pos=0;
		for(; pos<chars.Length; pos++) {
			char ch=chars[pos];
			switch(state) {
			case 0:
				// In the name state a ';' always starts a new name, even when another separator is
				// in use, and any name text before it is dropped without a value.
				if(ch==';') {
					start=pos+1;
				} else if(ch=='=') {
					name=TrimValue(chars, start, pos, true, false);
					start=pos+1;
					state=1;
					// Names such as title* or title*0 turn on the merging of split values after
					// parsing.
					if(name.EndsWith("*", StringComparison.Ordinal) || name.Contains("*0"))
						extended = true;
				}
				break;
			case 1:
				if(ch=='"') {
					// Each double quote toggles quoting, so a separator inside quotes stays part
					// of the value; for example, a="x;y";b=1 gives a = x;y and b = 1.
					quoted=!quoted;
				} else if(ch==separator && !quoted) {
					val=TrimValue(chars, start, pos, true, true);
					pairs.Add(new NameValuePair2(name, val));
					start=pos+1;
					state=0;
				}
				break;
			}
		}
		// A value that no separator ends is still added, while a trailing name without '=' is
		// dropped.
		if(state==1) {
			val=TrimValue(chars, start, pos, true, true);
			pairs.Add(new NameValuePair2(name, val));
		}

		if(extended)
			pairs = ConcatenateValues(pairs);
		return pairs;
	}

	// contact values which start with the same key
	static ObjectList ConcatenateValues(ObjectList pairs)
	{
		ObjectList result = new ObjectList();
		while(pairs.Count > 0)
		{
			NameValuePair2 first = (NameValuePair2)pairs[0];
			// Keys without '*' pass through unchanged, in their original order.
			if(!first.key.Contains("*"))
			{
				result.Add(first);
				pairs.RemoveAt(0);
				continue;
			}

			string baseKey = PureKey(first.key);
			ObjectList parts = new ObjectList();
			// Because items are removed during the scan, count and idx are stepped back so that
			// the element shifted into the removed slot is still checked.
			for(int count=pairs.Count, idx=0; idx<count; idx++)
			{
				string other = ((NameValuePair2)pairs[idx]).key;
				if(other.Contains("*") && baseKey.Equals(PureKey(other)))
				{
					parts.Add(pairs[idx]);
					pairs.RemoveAt(idx);
					count--;
					idx--;
				}
			}

			SortByNumber(parts);
			// The merged pair takes the base key without '*'; for example, title*0* and title*1
			// become title.
			result.Add(new NameValuePair2(baseKey, DecodeValue(parts)));
		}
		return result;
	}

	static string PureKey(string name)
	{
		int n = name.IndexOf('*');
		// The check is n > 0, so a key that starts with '*' is kept whole.
		if(n > 0)
			name = ByteArrayHelper.SubstringBetween(name, 0, n);
		return name;
	}

	static void SortByNumber(ObjectList parts)
	{
		for(int i=0; i<parts.Count-1; i++)
		{
			for(int j=i+1; j<parts.Count; j++)
			{
				string n1 = ((NameValuePair2)parts[i]).GetKey();
				string n2 = ((NameValuePair2)parts[j]).GetKey();
				// A pairwise swap sort on the full key text in ordinal order, which puts title*0*
				// before title*1.
				if(string.Compare(n1, n2, StringComparison.Ordinal) > 0)
				{
					object tmp = parts[i];
					parts.SetAt(parts[j], i);
					parts.SetAt(tmp, j);
				}
			}
		}
	}

	// conform to RFC 2231 -- Mime Parameter Value and Encoded Work Extensions
	static string DecodeValue(ObjectList parts)
	{
		string text="", charset="", language="";
		for(int i=0; i<parts.Count; i++)
		{
			text += ((NameValuePair2)parts[i]).GetValue();
		}

		int p1=text.IndexOf('\'', 0);
		int p2=text.IndexOf('\'', p1+1);
		// Charset and language are split off only when the text has a first apostrophe past index
		// 0 and a second one after it; for example, us-ascii'en'a%20b gives charset us-ascii,
		// language en and text a%20b.
		if(p1>0 && p2>p1)
		{
			charset = ByteArrayHelper.SubstringBetween(text, 0, p1);
			language = ByteArrayHelper.SubstringBetween(text, p1+1, p2);
			text=ByteArrayHelper.SubstringStartingAt(text, p2+1);
		}

		// The text is read byte by byte as Latin-1, and each % plus the two hex digits after it
		// becomes one byte; the BitWriter then turns the bytes into text with the charset, so
		// a%20b becomes "a b".
		byte[] bytes = ByteArrayHelper.Latin1Bytes(text);
		BitWriter writer = new BitWriter();
		writer.SetCharset(charset);
		int pos=0;
		while(pos<bytes.Length)
		{
			byte b=bytes[pos++];
			if(b==37)	// ==> "%"
			{
				b=ByteEncoder.HexByteAt(bytes,pos);
				pos+=2;
			}
			writer.AddByte(b);
		}
		return writer.GetText();
	}

	static string TrimValue(char[] chars, int start, int end, bool trim, bool unquote) {
		if(trim) {
			while(start<end && char.IsWhiteSpace(chars[start]))
			{
				start++;
			}
			while(end>start && char.IsWhiteSpace(chars[end-1]))
			{
				end--;
			}
		}
		// After whitespace is trimmed, at most one leading and one trailing quote are removed,
		// each on its own, so an unbalanced quote is stripped too.
		if(unquote) {
			if(start<end && chars[start]=='"') { start++; }
			if(start<end && chars[end-1]=='"') { end--; }
		}
		return new string(chars, start, end-start);
	}

// search in ObjectList, return false if not found
	public static bool ContainsName(ObjectList pairs, string name) {
		for(int i=0; i<pairs.Count; i++) {
			NameValuePair2 pair=(NameValuePair2)pairs[i];
			// MatchesKey compares with SameIgnoringCase, and the first match wins.
			if(pair.MatchesKey(name)) {
				return true;
			}
		}
		return false;
	}

// search in ObjectList, return empty if not found
	public static string FindValue(ObjectList pairs, string name) {
		// Returns the first matching pair's value; an empty result means either no match or an
		// empty value.
		for(int i=0; i<pairs.Count; i++) {
			NameValuePair2 pair=(NameValuePair2)pairs[i];
			if(pair.MatchesKey(name)) {
				return pair.GetValue();
			}
		}
		return "";
	}

	public string GetKey() {
		return key;
	}

	public string GetValue() {
		return value;
	}

	public bool MatchesKey(string name) {
		return ByteArrayHelper.SameIgnoringCase(name, key);
	}

	public override string ToString() {
		// The value is wrapped in quotes without escaping any quotes it contains.
		return key+"="+'"'+value+'"';
	}
} }
