// Stand-in for the AppKit colors and fonts that the client sets on its terminal and reads back
// (a color is its RGBA components; a font its name, size and traits), the run responses of modal
// sessions and the key-value store of image representations. There is no window system to draw
// with them.
using System;
using System.Collections.Generic;
using Foundation;

namespace AppKit
{
	public partial class NSColor : NSObject
	{
		NSColor(float red, float green, float blue, float alpha)
		{
			RedComponent = red;
			GreenComponent = green;
			BlueComponent = blue;
			AlphaComponent = alpha;
		}

		public static NSColor Black
		{
			get { return new NSColor(0, 0, 0, 1); }
		}

		public float RedComponent { get; }
		public float GreenComponent { get; }
		public float BlueComponent { get; }
		public float AlphaComponent { get; }

		public static NSColor FromCalibratedRgba(float red, float green, float blue, float alpha)
		{
			return new NSColor(red, green, blue, alpha);
		}

		public override string ToString()
		{
			return string.Format("#{0:x2}{1:x2}{2:x2}", (int)Math.Round(RedComponent * 255), (int)Math.Round(GreenComponent * 255), (int)Math.Round(BlueComponent * 255));
		}
	}

	[Flags]
	public enum NSFontSymbolicTraits : uint
	{
		ItalicTrait = 1 << 0,
		BoldTrait = 1 << 1,
		ExpandedTrait = 1 << 5,
		CondensedTrait = 1 << 6,
		MonoSpaceTrait = 1 << 10,
	}

	public class NSFontDescriptor : NSObject
	{
		public NSFontDescriptor(NSFontSymbolicTraits symbolicTraits)
		{
			SymbolicTraits = symbolicTraits;
		}

		public NSFontSymbolicTraits SymbolicTraits { get; }
	}

	public class NSFont : NSObject
	{
		public NSFont(string fontName, float pointSize, NSFontSymbolicTraits traits)
		{
			FontName = fontName;
			PointSize = pointSize;
			FontDescriptor = new NSFontDescriptor(traits);
		}

		public string FontName { get; }
		public float PointSize { get; }
		public NSFontDescriptor FontDescriptor { get; }
	}

	public enum NSRunResponse : long
	{
		Stopped = -1000,
		Aborted = -1001,
		Continues = -1002,
	}

	public partial class NSImageRep
	{
		readonly Dictionary<string, NSObject> values = new Dictionary<string, NSObject>();

		public void SetValueForKey(NSObject value, NSString key)
		{
			values[key.ToString()] = value;
		}
	}
}

namespace Foundation
{
	public enum NSStringEncoding : ulong
	{
		ASCIIStringEncoding = 1,
		UTF8 = 4,
		Unicode = 10,
	}

	public partial class NSString
	{
		public NSString CreateStringByAddingPercentEscapes(NSStringEncoding encoding)
		{
			return new NSString(Uri.EscapeUriString(ToString()));
		}

		public NSString ExpandTildeInPath()
		{
			var path = ToString();
			return new NSString(path == "~" || path.StartsWith("~/", StringComparison.Ordinal) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + path.Substring(1) : path);
		}
	}

	public partial class NSDate
	{
		static readonly DateTime referenceDate = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public double SecondsSinceReferenceDate
		{
			get { return (utc - referenceDate).TotalSeconds; }
		}

		public static NSDate FromTimeIntervalSinceReferenceDate(double seconds)
		{
			return new NSDate(referenceDate.AddSeconds(seconds));
		}
	}

	public partial class NSArray
	{
		public static T[] ArrayFromHandle<T>(IntPtr handle) where T : NSObject
		{
			var array = ObjCRuntime.Runtime.GetNSObject(handle) as NSArray;
			if (array == null)
			{
				return null;
			}
			var result = new T[(int)array.Count];
			for (var i = 0; i < result.Length; i++)
			{
				result[i] = array.GetItem<T>((nuint)i);
			}
			return result;
		}
	}
}
