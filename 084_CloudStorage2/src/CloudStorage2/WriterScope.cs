/*
 * One open object (Kind 0, starting in state 1) or array (Kind 1, starting in state 3) and its
 * item count.
 */
namespace CloudStorage2
{
	internal sealed class WriterScope
	{
			public int Kind = 0;

			public int ItemCount = 0;

			public int State = 1;

			public WriterScope(int a)
			{
				this.Kind = a;
				if (a == 1)
				{
					this.State = 3;
				}
			}
	}
}
