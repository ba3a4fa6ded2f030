namespace dradaria.agent.module.tunnel_common.util
{
	public class StringUtility
	{
		/// <summary>Each byte becomes one character (ISO-8859-1).</summary>
		public static string byteArrayToString(sbyte[] bytes)
		{
			return new string(SupportClass.ToCharArray(SupportClass.ToByteArray(bytes)));
		}
	}
}
