/*
 * Turns a TextWriter into a sink for the debug log, where each string or character-range write
 * becomes one log.Debug entry.
 */
using System.IO;
using System.Text;
using ValteMex.Logging;

namespace ValteMex.VIM.Common
{
	public class LinqLogger : TextWriter
	{
		static private readonly Log log = new Log();
		
		public override Encoding Encoding
		{
			get { return Encoding.Default; }
		}

		public override void Write(string value)
		{
			log.Debug(value);
		}

		public override void Write(char[] buffer, int index, int count)
		{
			Write(new string(buffer, index, count));
		}
	}
}
