/*
 * Declares an internal class that passes itself as its own base class's type argument.
 */
namespace Cysaren.Shell
{
	internal class ShellItemTag : SelfTypedBase<ShellItemTag>
	{
		public ShellItemTag()
		{
		}
	}
}
