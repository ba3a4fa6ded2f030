/*
 * Declares a thumbnail callback signature and a check-state enum with Disabled at -1.
 */
using System.Drawing;

namespace Cysaren.Shell
{
	public delegate void GetThumbnailCallback(Image img, Bitmap obtainedThumbNail, object asyncState);

	public enum CheckState
	{
		Disabled = -1,
		None = 1,
		Checked = 2,
		UnChecked = 3,
		Grayed = 4
	}
}
