/*
 * Tracks a stack of path levels, each with a name, a mark and its 1-based position among its
 * siblings, and renders them as a slash-separated path. Each Pop clears the child counter of the
 * level it removes, so positions restart under every new parent. The tag is a separate stored
 * value.
 */
namespace CloudStorage2
{
	internal sealed class PathStack
	{
		public void Push(string a)
		{
			bool isFull = this.depth == this.capacity;
			if (isFull)
			{
				this.capacity *= 2;
				string[] newNames = new string[this.capacity];
				ArrayHelper.ArrayCopy(this.names, 0, newNames, 0, this.depth);
				this.names = newNames;
				int[] newMarks = new int[this.capacity];
				ArrayHelper.ArrayCopy(this.marks, 0, newMarks, 0, this.depth);
				this.marks = newMarks;
				int[] newIndices = new int[this.capacity];
				ArrayHelper.ArrayCopy(this.indices, 0, newIndices, 0, this.depth);
				this.indices = newIndices;
			}
			// Counts siblings at this depth, and Pop resets the counter one level deeper: push
			// "a", push "", pop, push "" leaves indices[1] at 2.
			this.indices[this.depth]++;
			this.names[this.depth] = a;
			this.marks[this.depth] = 0;
			this.depth++;
		}

		public void Pop()
		{
			// When depth equals capacity there is no child slot yet, so there is no counter to
			// reset.
			bool flag = this.depth < this.capacity;
			if (flag)
			{
				this.indices[this.depth] = 0;
			}
			this.depth--;
		}

		public void SetTag(int a)
		{
			this.tag = a;
		}

		public int GetTag()
		{
			return this.tag;
		}

		public string Top()
		{
			return this.names[this.depth - 1];
		}

		public string At(int a)
		{
			return this.names[a];
		}

		public void SetMark(int a)
		{
			this.marks[this.depth - 1] = a;
		}

		public void IncrementMark()
		{
			this.marks[this.depth - 1]++;
		}

		public int Depth()
		{
			return this.depth;
		}

		public string BuildPath()
		{
			string text = "";
			for (int i = 0; i < this.depth; i++)
			{
				bool flag = this.names[i].Length > 0;
				if (flag)
				{
					text = text + "/" + this.names[i];
				}
				else
				{
					// Unnamed levels show their sibling position, giving "/a/[2]" for the example
					// above.
					text = text + "/[" + this.indices[i].ToString() + "]";
				}
			}
			return text;
		}

		private string[] names = new string[16];

		private int[] marks = new int[16];

		private int[] indices = new int[16];

		private int capacity = 16;

		private int depth = 0;

		private int tag = 0;
	}
}
