/*
 * Creates, tracks and retires the streams of a QuicConnection, keyed by a long id whose low two
 * bits give one of four types. New ids come from one counter per type. A stream is created only
 * while the open count of its type is below its limit, and all limits are 0 until set, so nothing
 * can be created before then. Removed ids stay in retired for IsRetired.
 */
namespace CloudStorage2
{
	internal sealed partial class SequenceCache
	{
			private System.Collections.Hashtable streams;
			private QuicConnection quicConnection;
			private long[] nextSequence;
			private ObjectList retired;
			private long limitA;
			private long limitB;
			private long limitC;
			private long limitD;

			/// <summary>
			/// Looks up the limit for the stream type in the low two bits of the id. Which field
			/// applies to which type swaps with quicConnection.GetCharsetName(). The id is allowed only while
			/// the number of open streams of that type is below that limit.
			/// </summary>
			private bool IsWithinLimit(long streamId)
			{
				int type = (int)(streamId & 3L);
				int openCount = CountOfType(type);
				long limit = 0L;
				if (type == 0)
				{
					limit = (this.quicConnection.GetCharsetName() ? this.GetLimitC() : this.GetLimitA());
				}
				else if (type == 1)
				{
					limit = (this.quicConnection.GetCharsetName() ? this.GetLimitA() : this.GetLimitC());
				}
				else if (type == 2)
				{
					limit = (this.quicConnection.GetCharsetName() ? this.GetLimitD() : this.GetLimitB());
				}
				else if (type == 3)
				{
					limit = (this.quicConnection.GetCharsetName() ? this.GetLimitB() : this.GetLimitD());
				}
				return (long)openCount < limit;
			}

			/// <summary>
			/// Scans every open id, so each limit check costs one pass over the table.
			/// </summary>
			private int CountOfType(int type)
			{
				int count = 0;
				System.Collections.IEnumerator enumerator = ThreadWaiter.KeysOf(this.streams);
				while (enumerator.MoveNext())
				{
					long id = (long)enumerator.Current;
					if ((id & 3L) == (long)type)
					{
						count++;
					}
				}
				return count;
			}

			/// <summary>
			/// The id is the counter shifted left by 2 plus the type bits, where b false adds 1 and
			/// a false adds 2. Example: a true, b false and counter 3 give type 1 and id 13. The
			/// mask clears the sign bit after the shift.
			/// </summary>
			private long NextId(bool a, bool b)
			{
				int type = (b ? 0 : 1) + (a ? 0 : 2);
				long num = this.nextSequence[type] << 2 & long.MaxValue;
				if (!b)
				{
					num += 1L;
				}
				if (!a)
				{
					num += 2L;
				}
				// Each of the four types has its own counter, so ids of one type are consecutive.
				this.nextSequence[type] += 1L;
				return num;
			}

			public SequenceCache(QuicConnection connection)
			{
				this.streams = new System.Collections.Hashtable();
				this.nextSequence = new long[4];
				this.quicConnection = null;
				this.retired = new ObjectList();
				this.limitA = 0L;
				this.limitB = 0L;
				this.limitC = 0L;
				this.limitD = 0L;
				this.quicConnection = connection;
			}

			public QuicStream CreateFromFlags(bool a, bool b)
			{
				long a2 = this.NextId(a, b);
				return this.CreateEntry(a2);
			}

			/// <summary>
			/// Returns null and stores nothing when the type's limit is reached.
			/// </summary>
			public QuicStream CreateEntry(long streamId)
			{
				if (!this.IsWithinLimit(streamId))
				{
					return null;
				}
				QuicStream stream = new QuicStream(this.quicConnection, streamId);
				ThreadWaiter.Store(this.streams, streamId, stream);
				return stream;
			}

			public QuicStream GetEntry(long streamId)
			{
				return (QuicStream)ThreadWaiter.Lookup(this.streams, streamId);
			}

			public ObjectList GetAllEntries()
			{
				ObjectList list = new ObjectList();
				System.Collections.IEnumerator enumerator = ThreadWaiter.KeysOf(this.streams);
				while (enumerator.MoveNext())
				{
					list.Add(ThreadWaiter.Lookup(this.streams, enumerator.Current));
				}
				return list;
			}

			/// <summary>
			/// The id is recorded as retired even if it was not open.
			/// </summary>
			public void RemoveEntry(long streamId)
			{
				this.streams.Remove(streamId);
				this.retired.Add(streamId);
			}

			public void ClearAll()
			{
				System.Collections.IEnumerator enumerator = ThreadWaiter.KeysOf(this.streams);
				while (enumerator.MoveNext())
				{
					this.retired.Add(enumerator.Current);
				}
				this.streams.Clear();
			}

			/// <summary>
			/// This is a linear search through every retired id.
			/// </summary>
			public bool IsRetired(long streamId)
			{
				for (int i = 0; i < this.retired.Count; i++)
				{
					long num = (long)this.retired[i];
					if (num == streamId)
					{
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// IsWithinLimit reads the limits through these accessors and maps them to types using
			/// the connection flag.
			/// </summary>
			public long GetLimitA()
			{
				return this.limitA;
			}

			public void SetLimitA(long value)
			{
				this.limitA = value;
			}

			public long GetLimitB()
			{
				return this.limitB;
			}

			public void SetLimitB(long value)
			{
				this.limitB = value;
			}

			public long GetLimitC()
			{
				return this.limitC;
			}

			public void SetLimitC(long value)
			{
				this.limitC = value;
			}

			public long GetLimitD()
			{
				return this.limitD;
			}

			public void SetLimitD(long value)
			{
				this.limitD = value;
			}
	}
}
