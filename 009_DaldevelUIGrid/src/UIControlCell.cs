using AppKit;

namespace Daldevel.UIGrid
{
	/// <summary>
	/// A cell of the UI grid: one native control with its height and the spacing kept around it.
	/// </summary>
	public abstract class UIControlCell
	{
		private readonly float size;

		protected UIControlCell(float size)
		{
			this.size = size;
		}

		public virtual float Height {
			get {
				return size;
			}
		}

		public abstract float TopPadding { get; }
		public abstract float BottomPadding { get; }
		public abstract float LeftPadding { get; set; }
		public abstract float RightPadding { get; set; }
		public abstract NSControl NativeControl { get; }
		public abstract NSView NativeView { get; }
	}
}
