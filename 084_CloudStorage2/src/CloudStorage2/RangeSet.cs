/*
 * Keeps packet numbers as a sorted, doubly linked list of disjoint inclusive ranges running from
 * head to tail. AddPacketNumber searches from the tail and extends or merges neighbours, and
 * RemoveRanges trims, splits or unlinks ranges that fall inside the given pairs.
 */
namespace CloudStorage2
{
	internal sealed class RangeSet
	{
		public bool IsEmpty()
		{
			return this.head == null;
		}

		public PacketRange2 GetLatestRange()
		{
			if (this.IsEmpty())
			{
				return null;
			}
			return this.tail;
		}

		public ObjectList2 ToList()
		{
			ObjectList2 list = new ObjectList2();
			for (PacketRange2 range = this.head; range != null; range = range.Next)
			{
				list.Add(range);
			}
			return list;
		}

		/// <summary>
		/// Returns false only for a number already present. Example: with ranges 1–3 and 5–6,
		/// adding 4 stretches 5–6 to 4–6, and MergeWithPrevious then folds that into 1–6.
		/// </summary>
		public bool AddPacketNumber(long packetNumber)
		{
			if (this.tail == null)
			{
				this.tail = new PacketRange2(packetNumber);
				this.head = this.tail;
				return true;
			}
			PacketRange2 range = this.tail;
			while (range != null)
			{
				// Searching backward from the tail reaches the right spot soonest when numbers
				// mostly arrive in ascending order.
				if (packetNumber < range.Start - 1L)
				{
					range = range.Previous;
					continue;
				}
				if (packetNumber == range.Start - 1L)
				{
					range.Start -= 1L;
					this.MergeWithPrevious(range);
					return true;
				}
				if (packetNumber >= range.Start && packetNumber <= range.End)
				{
					return false;
				}
				if (packetNumber == range.End + 1L)
				{
					range.End += 1L;
					this.MergeWithNext(range);
					return true;
				}
				// A number above range.End plus one gets its own range right after this one, and
				// that range becomes the tail when nothing follows it.
				PacketRange2 added = new PacketRange2(packetNumber);
				PacketRange2 next = range.Next;
				added.Previous = range;
				added.Next = next;
				range.Next = added;
				if (next != null)
				{
					next.Previous = added;
				}
				else
				{
					this.tail = added;
				}
				return true;
			}
			// Smaller than every range, so it becomes the new head.
			PacketRange2 first = new PacketRange2(packetNumber);
			PacketRange2 oldHead = this.head;
			first.Next = oldHead;
			oldHead.Previous = first;
			this.head = first;
			return true;
		}

		/// <summary>
		/// ranges holds start and end pairs in ascending order, walked alongside the list. The
		/// result lists each removed portion as a start and end pair. Example: for a set 1–10,
		/// removing 4–6 returns 4 and 6 and leaves 1–3 and 7–10.
		/// </summary>
		public ObjectList2 RemoveRanges(long[] ranges)
		{
			ObjectList2 removed = new ObjectList2();
			PacketRange2 range = this.head;
			int i = 0;
			while (range != null && i < ranges.Length)
			{
				long start = ranges[i];
				long end = ranges[i + 1];
				if (start < range.Start)
				{
					if (end < range.Start)
					{
						i += 2;
					}
					else if (end < range.End)
					{
						removed.Add(range.Start);
						removed.Add(end);
						range.Start = end + 1L;
						i += 2;
					}
					else
					{
						// A pair that covers the whole range removes it without advancing i, so
						// the same pair is tried against the next range.
						removed.Add(range.Start);
						removed.Add(range.End);
						PacketRange2 current = range;
						range = range.Next;
						this.RemoveRange(current);
					}
				}
				else if (start <= range.End)
				{
					if (end < range.End)
					{
						if (start == range.Start)
						{
							removed.Add(range.Start);
							removed.Add(end);
							range.Start = end + 1L;
							i += 2;
						}
						else
						{
							removed.Add(start);
							removed.Add(end);
							PacketRange2 lower = new PacketRange2(range.Start, start - 1L);
							range.Start = end + 1L;
							this.InsertBefore(range, lower);
							i += 2;
						}
					}
					else
					{
						if (start == range.Start)
						{
							removed.Add(range.Start);
							removed.Add(range.End);
							PacketRange2 current = range;
							range = range.Next;
							this.RemoveRange(current);
						}
						else
						{
							removed.Add(start);
							removed.Add(range.End);
							range.End = start - 1L;
							range = range.Next;
						}
					}
				}
				else
				{
					// The pair starts beyond this range, so only the range advances.
					range = range.Next;
				}
			}
			return removed;
		}

		/// <summary>
		/// Unlinks a node, repairs head and tail, and clears the node's own links.
		/// </summary>
		private void RemoveRange(PacketRange2 range)
		{
			if (this.head == range)
			{
				this.head = range.Next;
			}
			if (this.tail == range)
			{
				this.tail = range.Previous;
			}
			if (range.Previous != null)
			{
				range.Previous.Next = range.Next;
			}
			if (range.Next != null)
			{
				range.Next.Previous = range.Previous;
			}
			range.Previous = null;
			range.Next = null;
		}

		/// <summary>
		/// Never touches tail, since the new node always comes before an existing one.
		/// </summary>
		private void InsertBefore(PacketRange2 range, PacketRange2 added)
		{
			if (this.head == range)
			{
				this.head = added;
			}
			added.Previous = range.Previous;
			added.Next = range;
			if (range.Previous != null)
			{
				range.Previous.Next = added;
			}
			range.Previous = added;
		}

		/// <summary>
		/// The earlier node survives the merge, and the given node is unlinked.
		/// </summary>
		private void MergeWithPrevious(PacketRange2 range)
		{
			if (range.Previous != null && range.Previous.End + 1L == range.Start)
			{
				range.Previous.End = range.End;
				this.RemoveRange(range);
			}
		}

		private void MergeWithNext(PacketRange2 range)
		{
			if (range.Next != null && range.End + 1L == range.Next.Start)
			{
				range.Next.Start = range.Start;
				this.RemoveRange(range);
			}
		}

		private PacketRange2 head = null;

		private PacketRange2 tail = null;
	}
}
