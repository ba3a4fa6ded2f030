/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
namespace Cysaren.Shell
{
	public class NamespaceDoc
	{
		public NamespaceDoc()
		{
		}
	}
}
