using System;
using System.IO;

namespace CloudStorage2
{

	sealed class FileWriter2 : StreamAdapter		// Write stream
	{

		// Construct a FileWriter2 given the local file.

		internal FileWriter2(LocalFile g) : this(g.W())
		{
		}

		// Construct a FileWriter2 given the filename to write.

		internal FileWriter2(string filename) : this(filename, false)
		{
		}

		// Construct a FileWriter2 given the filename to write, and if it should append.

		internal FileWriter2(string filename, bool append) : this(filename, append, FileShare.None)
		{
		}

		// Construct a FileWriter2 given the filename to write, and if it should append and type of file locking to use.

		internal FileWriter2(string filename, bool append, FileShare mode)
		{

			try
			{
				// Create truncates an existing file; Append keeps its contents and writes at the
				// end.
				UnderlyingStream = LocalFile.OpenStream(filename, (append ? System.IO.FileMode.Append : System.IO.FileMode.Create), FileAccess.Write, mode);
			}
			catch (System.Exception ex)
			{
				// Any failure, whatever its type, becomes an IOException with the original as
				// inner exception, so callers catch one type.
				throw new System.IO.IOException(ex.Message, ex);
			}

		}

	}
}
