/*
 * Wraps an image in a borderless square NSButton and exposes it to the grid as this cell's control
 * and view, with fixed top and bottom padding and adjustable side padding.
 */
using CoreGraphics;
using Foundation;
using AppKit;

namespace Daldevel.UIGrid
{
	public class UIImageButtonCell : UIControlCell
	{
		private float rightPadding = 8;
		public NSButton NativeButton {get;private set;}
		public UIImageButtonCell(NSImage image,float size) : base(size)
		{
			NativeButton = new NSButton()
			{
				Image = image,
				BezelStyle = NSBezelStyle.RegularSquare,
				Bordered = false,
				ImageScaling = NSImageScale.ProportionallyDown
			};

			// Height returns this field, so the cell is as tall as the button's edge.
			this.size = size;
			// Keeps the origin and makes the button size points square.
			NativeButton.Frame = new CGRect(NativeButton.Frame.X,NativeButton.Frame.Y,size,size);
			NativeButton.SetButtonType(NSButtonType.MomentaryPushIn);
			// The button must be positioned by Auto Layout constraints.
			NativeButton.TranslatesAutoresizingMaskIntoConstraints = false;
		}

		/// <summary>
		/// Starts at zero, unlike the right padding of 8.
		/// </summary>
		private float leftPadding;
		private float size;

		public override float Height {
			get {
				return size;
			}
		}

		public override float BottomPadding
		{
			get
			{
				return 7;
			}
		}
		public override float TopPadding {
			get {
                return 8;
			}
		}

		public override NSControl NativeControl {
			get {
				return NativeButton;
			}
		}

		public override float LeftPadding{
			get{return leftPadding;}
			set{leftPadding = value;}
		}

		public override float RightPadding
		{
			get { return rightPadding; }
			set { rightPadding = value; }
		}

		public override NSView NativeView {
			get {
				return NativeButton;
			}
		}

	}
}
