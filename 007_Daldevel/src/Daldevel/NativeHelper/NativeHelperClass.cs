using System.IO;
using System.IO.Ports;
using System.Linq;
using Foundation;

namespace Daldevel.NativeHelper
{
	/// <summary>
	/// The native helper's class methods, answered from this machine (NativeHelper.cs defines
	/// the native side).
	/// </summary>
	public class NativeHelper : NSObject
	{
		/// <summary>
		/// The serial ports present now: device name to device path, read afresh on each call.
		/// </summary>
		public static NSDictionary SerialPorts
		{
			get
			{
				var paths = SerialPort.GetPortNames();

				return NSDictionary.FromObjectsAndKeys(
					paths.Select(p => (NSObject)new NSString(p)).ToArray(),
					paths.Select(p => (NSObject)new NSString(Path.GetFileName(p))).ToArray());
			}
		}
	}
}
