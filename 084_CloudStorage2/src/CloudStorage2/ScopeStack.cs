/*
 * A stack of WriterScope objects for the JSON writer, with its own state for when no scope is
 * open: 0 before anything is written and 4 after the last scope is popped. GetState and SetState
 * use the innermost scope whenever there is one.
 */
namespace CloudStorage2
{
	internal sealed class ScopeStack
	{
			private ObjectList scopes = new ObjectList();

			private WriterScope current = null;

			private int state = 0;

			/// <summary>
			/// Only kinds 0 (object) and 1 (array) are pushed, and any other kind is ignored.
			/// </summary>
			public void Push(int a)
			{
				if (a == 0 || a == 1)
				{
					this.scopes.Add(new WriterScope(a));
					this.current = (WriterScope)this.scopes[this.scopes.Count - 1];
				}
			}

			public void Pop()
			{
				if (this.scopes.Count > 0)
				{
					this.scopes.RemoveAt(this.scopes.Count - 1);
					this.current = ((this.scopes.Count > 0) ? ((WriterScope)this.scopes[this.scopes.Count - 1]) : null);
					if (this.current == null)
					{
						this.state = 4;
					}
				}
			}

			/// <summary>
			/// This needs an open scope, so callers check HasScope or a state that can only occur
			/// inside one.
			/// </summary>
			public void IncrementCount()
			{
				this.current.ItemCount++;
			}

			public int GetItemCount()
			{
				return this.current.ItemCount;
			}

			public int GetDepth()
			{
				return this.scopes.Count;
			}

			public bool HasScope()
			{
				return this.current != null;
			}

			public void Reset()
			{
				this.scopes.Clear();
				this.current = null;
				this.state = 0;
			}

			public int GetState()
			{
				if (this.current == null)
				{
					return this.state;
				}
				return this.current.State;
			}

			public void SetState(int a)
			{
				if (this.current != null)
				{
					this.current.State = a;
					return;
				}
				this.state = a;
			}
	}
}
