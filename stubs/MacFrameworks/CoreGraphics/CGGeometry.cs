// Stand-in for the macOS CoreGraphics geometry structs (CGRect, CGSize), in points.
namespace CoreGraphics
{
	public struct CGSize
	{
		public CGSize(double width, double height)
		{
			Width = width;
			Height = height;
		}

		public double Width { get; set; }
		public double Height { get; set; }
	}

	public struct CGRect
	{
		public static readonly CGRect Empty = new CGRect();

		public CGRect(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }

		public bool IsEmpty
		{
			get { return Width <= 0 || Height <= 0; }
		}
	}
}
