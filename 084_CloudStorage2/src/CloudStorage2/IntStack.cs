/*
 * Array-backed int stack that doubles its storage when full; Clear only resets the count.
 */
namespace CloudStorage2
{
	internal sealed class IntStack
	{
		public void Clear()
		{
			this.count = 0;
		}

		public void Push(int a)
		{
			this.items[this.count++] = a;
			// Growing right after the write keeps a slot free for the next Push; the 16th push
			// grows the array to 32.
			bool flag = this.count == this.capacity;
			if (flag)
			{
				this.capacity *= 2;
				int[] array = new int[this.capacity];
				ArrayHelper.ArrayCopy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
		}

		public int Pop()
		{
			return this.items[--this.count];
		}

		public int Peek()
		{
			return this.items[this.count - 1];
		}

		public int Count()
		{
			return this.count;
		}

		private int[] items = new int[16];

		private int capacity = 16;

		private int count = 0;
	}
}
