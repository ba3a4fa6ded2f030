/*
 * A doubly linked list whose Previous pointers run from head to tail and whose Next pointers run
 * back toward the head, so walking from GetHead along Previous visits the nodes in list order.
 * Each node can carry a Key, which KeyedNodeIndex uses for ordering.
 */
namespace CloudStorage2
{
	internal sealed class LinkedNodeList
	{
			internal sealed class Node
			{
				public LinkedNodeList.Node Next;

				public LinkedNodeList.Node Previous;

				public object Value;

				public object Key;

				public Node(object a)
				{
					this.Next = null;
					this.Previous = null;
					this.Value = null;
					this.Key = null;
					this.Value = a;
				}
			}

			private LinkedNodeList.Node head = null;

			private LinkedNodeList.Node tail = null;

			public LinkedNodeList.Node GetHead()
			{
				return this.head;
			}

			public LinkedNodeList.Node GetTail()
			{
				return this.tail;
			}

			public bool IsEmpty()
			{
				return this.head == null;
			}

			/// <summary>
			/// The first node becomes both head and tail, and later nodes are linked in past the
			/// tail through InsertBefore.
			/// </summary>
			public LinkedNodeList.Node AppendNode(object a)
			{
				if (this.tail == null)
				{
					this.head = new LinkedNodeList.Node(a);
					this.tail = this.head;
					return this.head;
				}
				return this.InsertBefore(this.tail, a);
			}

			/// <summary>
			/// Links the new node between a and a.Next, and when a is the head the new node becomes
			/// the head. a must be in this list.
			/// </summary>
			public LinkedNodeList.Node InsertAfter(LinkedNodeList.Node a, object b)
			{
				LinkedNodeList.Node node = new LinkedNodeList.Node(b);
				if (a == this.head)
				{
					if (this.head == this.tail)
					{
						this.head = node;
						this.head.Previous = this.tail;
						this.tail.Next = this.head;
					}
					else
					{
						this.head.Next = node;
						node.Previous = this.head;
						this.head = node;
					}
				}
				else
				{
					LinkedNodeList.Node next = a.Next;
					node.Previous = a;
					a.Next = node;
					next.Previous = node;
					node.Next = next;
				}
				return node;
			}

			/// <summary>
			/// Links the new node between a and a.Previous, and when a is the tail the new node
			/// becomes the tail. Example: appending C to A, B gives A, B, C with B.Previous
			/// pointing to C.
			/// </summary>
			public LinkedNodeList.Node InsertBefore(LinkedNodeList.Node a, object b)
			{
				LinkedNodeList.Node node = new LinkedNodeList.Node(b);
				if (a == this.tail)
				{
					if (this.head == this.tail)
					{
						this.tail = node;
						this.head.Previous = this.tail;
						this.tail.Next = this.head;
					}
					else
					{
						this.tail.Previous = node;
						node.Next = this.tail;
						this.tail = node;
					}
				}
				else
				{
					LinkedNodeList.Node previous = a.Previous;
					a.Previous = node;
					node.Next = a;
					node.Previous = previous;
					previous.Next = node;
				}
				return node;
			}

			/// <summary>
			/// Unlinks a from either end or from the middle, clears its links and returns its
			/// value. Removing the last node clears both head and tail.
			/// </summary>
			public object RemoveNode(LinkedNodeList.Node a)
			{
				if (a == this.head)
				{
					this.head = this.head.Previous;
					if (this.head == null)
					{
						this.tail = null;
					}
					else
					{
						this.head.Next = null;
					}
				}
				else
				{
					if (a == this.tail)
					{
						this.tail = a.Next;
						if (this.tail == null)
						{
							this.head = null;
						}
						else
						{
							this.tail.Previous = null;
						}
					}
					else
					{
						LinkedNodeList.Node next = a.Next;
						LinkedNodeList.Node previous = a.Previous;
						next.Previous = previous;
						previous.Next = next;
					}
				}
				a.Next = (a.Previous = null);
				return a.Value;
			}

			/// <summary>
			/// Removes nodes from the head until a is the head, and if a is not in the list the
			/// list ends up empty.
			/// </summary>
			public void RemoveUntil(LinkedNodeList.Node a)
			{
				while (this.head != null && this.head != a)
				{
					this.RemoveNode(this.head);
				}
			}

			/// <summary>
			/// Cuts out the run of nodes from a on the head side through b on the tail side by
			/// joining a.Next to b.Previous, and moves head or tail when the run touches them. The
			/// removed nodes keep their own links.
			/// </summary>
			public void ReplaceNode(LinkedNodeList.Node a, LinkedNodeList.Node b)
			{
				if (this.head == a)
				{
					this.head = b.Previous;
				}
				if (this.tail == b)
				{
					this.tail = a.Next;
				}
				if (a.Next != null)
				{
					a.Next.Previous = b.Previous;
				}
				if (b.Previous != null)
				{
					b.Previous.Next = a.Next;
				}
			}

			public void Clear()
			{
				this.head = null;
				this.tail = null;
			}

			public ObjectList ToList()
			{
				ObjectList list = new ObjectList();
				for (LinkedNodeList.Node node = this.head; node != null; node = node.Previous)
				{
					list.Add(node.Value);
				}
				return list;
			}
	}
}
