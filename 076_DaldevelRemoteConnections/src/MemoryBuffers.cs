using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace Daldevel.RemoteConnections
{
	/// <summary>
	/// A block of memory at Handle that the native session draws into; Dispose releases it.
	/// </summary>
	public interface IMemoryBuffer : IDisposable
	{
		IntPtr Handle { get; }
	}

	/// <summary>
	/// Zeroed memory of this process only.
	/// </summary>
	public class UnmanagedMemoryBuffer : IMemoryBuffer
	{
		public IntPtr Handle { get; private set; }

		UnmanagedMemoryBuffer(int size)
		{
			Handle = Marshal.AllocHGlobal(size);
			Marshal.Copy(new byte[size], 0, Handle, size);
		}

		/// <summary>
		/// Null when the memory cannot be had.
		/// </summary>
		public static UnmanagedMemoryBuffer NewInstance(int size)
		{
			try
			{
				return new UnmanagedMemoryBuffer(size);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void Dispose()
		{
			if (Handle != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(Handle);
				Handle = IntPtr.Zero;
			}
		}
	}

	/// <summary>
	/// Named memory that another process maps by the same name: a file of the shared-memory file
	/// system (/dev/shm), removed when the buffer that created it is disposed.
	/// </summary>
	public class SharedMemoryBuffer : IMemoryBuffer
	{
		readonly string path;
		readonly MemoryMappedFile file;
		readonly MemoryMappedViewAccessor view;

		public IntPtr Handle { get; private set; }

		unsafe SharedMemoryBuffer(string name, int size)
		{
			path = Path.Combine(Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath(), name);
			file = MemoryMappedFile.CreateFromFile(path, FileMode.Create, null, size, MemoryMappedFileAccess.ReadWrite);
			view = file.CreateViewAccessor(0, size);
			byte* pointer = null;
			view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
			Handle = (IntPtr)(pointer + view.PointerOffset);
		}

		/// <summary>
		/// Null when the name is empty or the memory cannot be made.
		/// </summary>
		public static SharedMemoryBuffer NewInstanceCreate(string name, int size)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

			try
			{
				return new SharedMemoryBuffer(name, size);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void Dispose()
		{
			if (Handle != IntPtr.Zero)
			{
				Handle = IntPtr.Zero;
				view.SafeMemoryMappedViewHandle.ReleasePointer();
				view.Dispose();
				file.Dispose();
				File.Delete(path);
			}
		}
	}

	/// <summary>
	/// Virtual key codes of the keys whose lock state the session keeps.
	/// </summary>
	public enum VirtualKeyCode
	{
		KANA = 0x15,
		NUMLOCK = 0x90,
		SCROLL = 0x91,
	}
}
