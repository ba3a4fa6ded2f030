using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CloudStorage2
{
	/// <summary>
	/// Byte stream of the engine's older generation, read and write in one type. By default every
	/// operation works on the .NET stream UnderlyingStream that a subclass opens. Each operation has two names
	/// (a short one and a long one) and subclasses override one of them: the base version of either
	/// name runs the subclass's override when there is one. Read returns 0 and ReadByte -1 at the end.
	/// </summary>
	internal abstract class StreamAdapter
	{
		/// <summary>The .NET stream under this one, or null.</summary>
		public Stream UnderlyingStream;

		public Stream InnerStream { get { return UnderlyingStream; } }

		protected StreamAdapter()
		{
		}

		protected StreamAdapter(Stream stream)
		{
			UnderlyingStream = stream;
		}

		private static readonly Dictionary<string, MethodInfo> overrides = new Dictionary<string, MethodInfo>();

		/// <summary>The first of the named methods that this object's class overrides, or null.</summary>
		private MethodInfo Overridden(Type[] signature, params string[] names)
		{
			Type type = GetType();
			string key = type.FullName + "|" + string.Join(",", names) + "|" + signature.Length;
			lock (overrides)
			{
				MethodInfo found;
				if (overrides.TryGetValue(key, out found)) return found;
				foreach (string name in names)
				{
					MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, signature, null);
					if (m != null && m.DeclaringType != typeof(StreamAdapter))
					{
						found = m;
						break;
					}
				}
				overrides[key] = found;
				return found;
			}
		}

		private static readonly Type[] Block = { typeof(byte[]), typeof(int), typeof(int) };
		private static readonly Type[] None = Type.EmptyTypes;
		private static readonly Type[] Bytes = { typeof(byte[]) };
		private static readonly Type[] Count = { typeof(long) };

		private readonly HashSet<string> active = new HashSet<string>();

		/// <summary>
		/// Runs the subclass's override unless it is already running: an override that calls its
		/// base gets the default behaviour.
		/// </summary>
		private bool TryCall(MethodInfo method, out object result, params object[] args)
		{
			result = null;
			if (method == null || active.Contains(method.Name)) return false;
			active.Add(method.Name);
			try
			{
				result = method.Invoke(this, args);
				return true;
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
			finally
			{
				active.Remove(method.Name);
			}
		}

		// reading blocks
		private int ReadBlockCore(byte[] buffer, int offset, int count)
		{
			MethodInfo m = Overridden(Block, "Read", "Lc", "ReadRange", "ReadBlock");
			object r; if (TryCall(m, out r, buffer, offset, count)) return (int)r;
			if (UnderlyingStream != null) return UnderlyingStream.Read(buffer, offset, count);
			int read = 0;
			while (read < count)
			{
				int value = ReadByteCore();
				if (value == -1) break;
				buffer[offset + read++] = (byte)value;
			}
			return read;
		}

		public virtual int Read(byte[] buffer, int offset, int count) { return ReadBlockCore(buffer, offset, count); }
		public virtual int Lc(byte[] buffer, int offset, int count) { return ReadBlockCore(buffer, offset, count); }
		public virtual int ReadRange(byte[] buffer, int offset, int count) { return ReadBlockCore(buffer, offset, count); }
		public virtual int ReadBlock(byte[] buffer, int offset, int count) { return ReadBlockCore(buffer, offset, count); }

		public virtual int Read(byte[] buffer)
		{
			MethodInfo m = Overridden(Bytes, "TA");
			object r; if (TryCall(m, out r, buffer)) return (int)r;
			return ReadBlockCore(buffer, 0, buffer.Length);
		}

		public virtual int TA(byte[] buffer)
		{
			MethodInfo m = Overridden(Bytes, "Read");
			object r; if (TryCall(m, out r, buffer)) return (int)r;
			return ReadBlockCore(buffer, 0, buffer.Length);
		}

		// reading bytes
		private int ReadByteCore()
		{
			MethodInfo m = Overridden(None, "ReadByte", "Vr");
			object r; if (TryCall(m, out r)) return (int)r;
			if (UnderlyingStream != null) return UnderlyingStream.ReadByte();
			byte[] one = new byte[1];
			MethodInfo block = Overridden(Block, "Read", "Lc", "ReadRange", "ReadBlock");
						object n; if (!TryCall(block, out n, one, 0, 1)) throw new NotSupportedException();
			return (int)n <= 0 ? -1 : one[0];
		}

		public virtual int ReadByte() { return ReadByteCore(); }
		public virtual int Vr() { return ReadByteCore(); }

		// bytes left
		private int AvailableCore()
		{
			MethodInfo m = Overridden(None, "Available", "VN");
			object r; if (TryCall(m, out r)) return Convert.ToInt32(r);
			if (UnderlyingStream != null && UnderlyingStream.CanSeek) return (int)Math.Min(int.MaxValue, Math.Max(0, UnderlyingStream.Length - UnderlyingStream.Position));
			return 0;
		}

		public virtual int Available() { return AvailableCore(); }
		public virtual int VN() { return AvailableCore(); }

		// moving on
		private long SkipCore(long count)
		{
			MethodInfo m = Overridden(Count, "Seek", "Ts");
			object r; if (TryCall(m, out r, count)) return (long)r;
			if (UnderlyingStream != null && UnderlyingStream.CanSeek)
			{
				long before = UnderlyingStream.Position;
				long target = Math.Max(0, Math.Min(UnderlyingStream.Length, before + count));
				UnderlyingStream.Position = target;
				return target - before;
			}
			if (count <= 0) return 0;
			byte[] skip = new byte[4096];
			long moved = 0;
			while (moved < count)
			{
				int n = ReadBlockCore(skip, 0, (int)Math.Min(skip.Length, count - moved));
				if (n <= 0) break;
				moved += n;
			}
			return moved;
		}

		/// <summary>Moves count bytes on (back when negative); returns how far it moved.</summary>
		public virtual long Seek(long count) { return SkipCore(count); }
		public virtual long Ts(long count) { return SkipCore(count); }

		/// <summary>Moves the stream under this one to the absolute position.</summary>
		public void SkipTo(long position)
		{
			if (UnderlyingStream == null) throw new NotSupportedException();
			UnderlyingStream.Seek(position, SeekOrigin.Begin);
		}

		public bool IsSeekable() { return UnderlyingStream != null && UnderlyingStream.CanSeek; }
		public virtual bool CanRead() { return UnderlyingStream == null || UnderlyingStream.CanRead; }

		// writing
		public virtual void WriteByte(int value)
		{
			Write(new byte[] { (byte)value }, 0, 1);
		}

		public virtual void Write(int value) { WriteByte(value); }
		public virtual void Write(char value) { WriteByte(value); }
		public virtual void Write(long value) { WriteByte((int)value); }
		public virtual void Write(string value) { Write(System.Text.Encoding.UTF8.GetBytes(value ?? "")); }
		public virtual void Write(byte[] buffer) { Write(buffer, 0, buffer.Length); }

		private void WriteBlockCore(byte[] buffer, int offset, int count)
		{
			MethodInfo m = Overridden(Block, "Write", "WriteBlock");
			object r; if (TryCall(m, out r, buffer, offset, count)) return;
			if (UnderlyingStream != null) { UnderlyingStream.Write(buffer, offset, count); return; }
			MethodInfo one = Overridden(new Type[] { typeof(int) }, "WriteByte");
			for (int i = 0; i < count; i++)
			{
				if (!TryCall(one, out r, (int)buffer[offset + i])) throw new NotSupportedException();
			}
		}

		public virtual void Write(byte[] buffer, int offset, int count) { WriteBlockCore(buffer, offset, count); }
		public virtual void WriteBlock(byte[] buffer, int offset, int count) { WriteBlockCore(buffer, offset, count); }
		public void WriteBytes(byte[] buffer, int offset, int count) { WriteBlockCore(buffer, offset, count); }
		public void LO(byte[] buffer, int offset, int count) { WriteBlockCore(buffer, offset, count); }
		public void WriteBuffer(byte[] buffer) { Write(buffer); }

		public virtual void Flush()
		{
			if (UnderlyingStream != null) UnderlyingStream.Flush();
		}

		public void FlushNow() { Flush(); }

		// closing
		private void CloseCore()
		{
			MethodInfo m = Overridden(None, "Close", "VF");
			object r; if (TryCall(m, out r)) return;
			if (UnderlyingStream != null) UnderlyingStream.Close();
		}

		public virtual void Close() { CloseCore(); }
		public virtual void VF() { CloseCore(); }
		public void CloseStream() { CloseCore(); }

		public static explicit operator Stream(StreamAdapter stream)
		{
			if (stream == null) return null;
			return new StreamAdapterView(stream);
		}

		public static explicit operator StreamAdapter(Stream stream)
		{
			if (stream == null) return null;
			StreamAdapterView view = stream as StreamAdapterView;
			if (view != null) return view.Source;
			return new StreamContent(stream);
		}

		private sealed class StreamContent : StreamAdapter
		{
			internal StreamContent(Stream stream) : base(stream)
			{
			}
		}

		private sealed class StreamAdapterView : Stream
		{
			internal readonly StreamAdapter Source;

			internal StreamAdapterView(StreamAdapter source)
			{
				Source = source;
			}

			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return Source.UnderlyingStream != null && Source.UnderlyingStream.CanSeek; } }
			public override bool CanWrite { get { return true; } }
			public override long Length { get { if (Source.UnderlyingStream != null) return Source.UnderlyingStream.Length; throw new NotSupportedException(); } }

			public override long Position
			{
				get { if (Source.UnderlyingStream != null) return Source.UnderlyingStream.Position; throw new NotSupportedException(); }
				set { if (Source.UnderlyingStream != null) Source.UnderlyingStream.Position = value; else throw new NotSupportedException(); }
			}

			public override int Read(byte[] buffer, int offset, int count) { return Source.ReadBlockCore(buffer, offset, count); }
			public override void Write(byte[] buffer, int offset, int count) { Source.WriteBlockCore(buffer, offset, count); }
			public override void Flush() { Source.Flush(); }
			public override long Seek(long offset, SeekOrigin origin)
			{
				if (Source.UnderlyingStream != null) return Source.UnderlyingStream.Seek(offset, origin);
				throw new NotSupportedException();
			}
			public override void SetLength(long value) { if (Source.UnderlyingStream != null) Source.UnderlyingStream.SetLength(value); else throw new NotSupportedException(); }

			protected override void Dispose(bool disposing)
			{
				if (disposing) Source.CloseCore();
				base.Dispose(disposing);
			}
		}
	}
}
