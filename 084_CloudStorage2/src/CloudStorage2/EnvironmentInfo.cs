/*
 * Static holder of line-ending strings, single-byte constants and a short runtime version tag.
 * Field initializers run before the static constructor body, so NewLineBytes and DotNetVersionName
 * are already set when the configuration call runs.
 */
using System;


namespace CloudStorage2  {
internal class EnvironmentInfo {

	public static string GetNewLine() { return Environment.NewLine; }	

	public static string GetDotNetVersionName() {
		// For a runtime whose major version is 4, this gives "DN4".
		return "DN" + Environment.Version.Major.ToString();
	}

	public static string GetFrameworkName() {
		return ".NET 4.0";
	}

	public static int GetOsMajorVersion() { return Environment.OSVersion.Version.Major; }

	public static byte[] EmptyBytes = new byte[0];
	public static char[] EmptyChars = new char[0];
	public static string CarriageReturnString = "\r";
	public static string LineFeedString = "\n";
	public static string ColonSeparator = ":";
	/// <summary>
	/// This is always carriage return plus line feed, whatever the platform.
	/// </summary>
	public static string NewLineString = CarriageReturnString + LineFeedString;
	public static byte[] CarriageReturnByte = {13};
	public static byte[] LineFeedByte = {10};
	public static byte[] SpaceByte = {32};
	public static byte[] TabByte = {9};
	public static byte[] CrLfBytes = {13, 10};
	public static byte[] DoubleCrLfBytes = {13, 10, 13, 10};

	static EnvironmentInfo() {
		try {
			System.Configuration.ConfigurationSettings.GetConfig("");
		} catch (Exception) {
		}
	}

	/// <summary>
	/// This follows Environment.NewLine, so it can differ from the fixed NewLineString.
	/// </summary>
	public static string NewLine = GetNewLine();
	public static byte[] NewLineBytes = ByteArrayHelper.Utf8Bytes(NewLine);

	public static string DotNetVersionName = GetDotNetVersionName();
} // End of class

} // End of namespace
