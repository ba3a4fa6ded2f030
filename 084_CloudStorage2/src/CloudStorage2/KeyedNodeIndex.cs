/*
 * Keeps values in a LinkedNodeList sorted by a long key with the smallest at the head, and removes
 * them by node or by dropping everything ahead of a node.
 */
namespace CloudStorage2
{
	internal sealed class KeyedNodeIndex
	{
			private LinkedNodeList nodes = new LinkedNodeList();

			public LinkedNodeList.Node GetFirst()
			{
				return this.nodes.GetHead();
			}

			public bool IsListEmpty()
			{
				return this.nodes.IsEmpty();
			}

			/// <summary>
			/// Walks from the tail toward the head to the first smaller key and links the new node
			/// just after it, or makes it the head if no key is smaller. Keys 10, 20, 30 plus 25
			/// give 10, 20, 25, 30, and an equal key goes ahead of the existing ones.
			/// </summary>
			public LinkedNodeList.Node InsertByKey(long a, object c)
			{
				LinkedNodeList.Node node = this.nodes.GetTail();
				while (node != null)
				{
					long num = (long)node.Key;
					if (num < a)
					{
						break;
					}
					node = node.Next;
				}
				LinkedNodeList.Node result = null;
				if (node == null)
				{
					result = (this.nodes.IsEmpty() ? this.nodes.AppendNode(c) : this.nodes.InsertAfter(this.nodes.GetHead(), c));
				}
				else
				{
					result = this.nodes.InsertBefore(node, c);
				}
				result.Key = a;
				return result;
			}

			public object RemoveValue(LinkedNodeList.Node a)
			{
				return this.nodes.RemoveNode(a);
			}

			public void Discard(LinkedNodeList.Node a)
			{
				this.nodes.RemoveUntil(a);
			}

			public void ReplaceNode(LinkedNodeList.Node a, LinkedNodeList.Node c)
			{
				this.nodes.ReplaceNode(a, c);
			}

			public void ClearAll()
			{
				this.nodes.Clear();
			}

			public ObjectList ToNodeList()
			{
				return this.nodes.ToList();
			}
	}
}
