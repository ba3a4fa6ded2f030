/*
 * Helpers for drag and drop. Two methods parse the shell's file group descriptor clipboard
 * formats, Unicode and ANSI, into file name arrays. They read the payload as a count field
 * followed by fixed-size records, reject buffers too short for the claimed count, and return null
 * on any failure. Other methods set shell autocomplete on a text box and scroll a control when a
 * drag point nears its edge. The scroll checks are rate-limited through one static tick stamp
 * shared by all callers. A nested class declares the shell and OLE drag-drop entry points and a
 * ShellExecute wrapper.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using Cysaren.Shell.Com;
namespace Cysaren.Shell
{
	internal static class ShellDragHelper
	{	
		/// <summary>
		/// Distance in pixels from a client edge within which AutoScrollAtEdge scrolls.
		/// </summary>
		private const int		scroll_margin=22;
		public static string[] GetFileNamesUnicode(IDataObject e)
		{
			string[]	file_name;
			IntPtr		file_group_descriptor=IntPtr.Zero;
			try
			{
				// The cast throws if the data is not a MemoryStream; the catch below turns that
				// into a null result.
				MemoryStream	stream=(MemoryStream)e.GetData("FileGroupDescriptorW");
				if(stream!=null)
				{
					byte[]					data=new byte[stream.Length];
					stream.Read(data, 0, data.Length);
					stream.Close();
					FileGroupHeader			filegroup;
					// A buffer too short to hold even the header yields null before any unmanaged
					// memory is allocated.
					if(data.Length<Marshal.SizeOf(typeof(FileGroupHeader)))
					{
						return null;
					}
					// The bytes are copied to unmanaged memory so PtrToStructure can read the
					// header and records from a pointer.
					file_group_descriptor=Marshal.AllocHGlobal(data.Length);
					Marshal.Copy(data, 0, file_group_descriptor, data.Length);
					filegroup=(FileGroupHeader)Marshal.PtrToStructure(file_group_descriptor, typeof(FileGroupHeader));
					// Counts the whole records that fit after the count field. With a 4-byte count
					// and 100-byte records, a 250-byte buffer gives (250-4)/100=2, so a header
					// that claims 3 items is rejected.
					long	capacity=((long)data.Length-Marshal.SizeOf(filegroup.cItems))/Marshal.SizeOf(typeof(FileDescriptor));
					if((long)filegroup.cItems>capacity)
					{
						return null;
					}
					// Records start right after the count field, and the pointer moves on by one
					// record size per iteration.
					IntPtr lpFileDescriptor = (IntPtr) ((Int64) file_group_descriptor +  Marshal.SizeOf(filegroup.cItems));
					file_name=new string[filegroup.cItems];
					for(int i=0;i<filegroup.cItems;i++)
					{
						FileDescriptor	filedescriptor;
						filedescriptor=(FileDescriptor)Marshal.PtrToStructure(lpFileDescriptor, typeof(FileDescriptor));
						file_name[i]=filedescriptor.cFileName;
						lpFileDescriptor = (IntPtr) ((Int64) lpFileDescriptor + Marshal.SizeOf(typeof(FileDescriptor)));
					}
					return file_name;
				}
				else
				{
					return null;
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				// Runs on every path, including the early returns; when nothing was allocated the
				// pointer is still IntPtr.Zero.
				Marshal.FreeHGlobal(file_group_descriptor);
			}
			return null;
		}
		/// <summary>
		/// Uses the same layout and bounds check as GetFileNamesUnicode, with the ANSI structures.
		/// If the format is missing, the null stream raises an exception that is caught, and null
		/// is returned.
		/// </summary>
		public static string[] GetFileNames(IDataObject e)
		{
			FileGroupHeaderAnsi		filegroup;
			IntPtr					file_group_descriptor=IntPtr.Zero;
			string[]				file_name;
			try
			{
				MemoryStream			stream=(MemoryStream)e.GetData("FileGroupDescriptor");
				byte[]					data=new byte[stream.Length];
				stream.Read(data, 0, data.Length);
				stream.Close();
				if(data.Length<Marshal.SizeOf(typeof(FileGroupHeaderAnsi)))
				{
					return null;
				}
				file_group_descriptor=Marshal.AllocHGlobal(data.Length);
				Marshal.Copy(data, 0, file_group_descriptor, data.Length);
				filegroup=(FileGroupHeaderAnsi)Marshal.PtrToStructure(file_group_descriptor, typeof(FileGroupHeaderAnsi));
				long	capacity=((long)data.Length-Marshal.SizeOf(filegroup.cItems))/Marshal.SizeOf(typeof(FileDescriptorAnsi));
				if((long)filegroup.cItems>capacity)
				{
					return null;
				}
				IntPtr lpFileDescriptor = (IntPtr) ((Int64) file_group_descriptor +  Marshal.SizeOf(filegroup.cItems));
				file_name=new string[filegroup.cItems];
				for(int i=0;i<filegroup.cItems;i++)
				{
					FileDescriptorAnsi	file_descriptor;
					file_descriptor=(FileDescriptorAnsi)Marshal.PtrToStructure(lpFileDescriptor, typeof(FileDescriptorAnsi));
					file_name[i]=file_descriptor.cFileName;
					lpFileDescriptor = (IntPtr) ((Int64) lpFileDescriptor + Marshal.SizeOf(typeof(FileDescriptorAnsi)));
				}
				return file_name;					
				
			}
			catch(Exception)
			{
			}
			finally
			{
				Marshal.FreeHGlobal(file_group_descriptor);
			}
			return null;
		}
		public static bool ApplyTextBoxFlags(TextBox e,bool file_system,bool urls)
		{
			WindowFlags			f=0;
			if(file_system)
			{
				f|=(WindowFlags.SHACF_FILESYSTEM|WindowFlags.SHACF_VIRTUAL_NAMESPACE);
			}
			if(urls)
			{
				f|=(WindowFlags.SHACF_URLHISTORY|WindowFlags.SHACF_URLMRU|WindowFlags.SHACF_VIRTUAL_NAMESPACE);
			}
			// Tab support is added only when some completion source was chosen; otherwise
			// suggestion and append are forced off.
			if(f!=0)
			{
				f|=WindowFlags.SHACF_USETAB;
			}
			else
			{
				f=(WindowFlags.SHACF_AUTOAPPEND_FORCE_OFF|WindowFlags.SHACF_AUTOSUGGEST_FORCE_OFF|WindowFlags.SHACF_VIRTUAL_NAMESPACE|WindowFlags.SHACF_URLMRU|WindowFlags.SHACF_URLHISTORY|WindowFlags.SHACF_FILESYSTEM);
			}
			// SHAutoComplete returns 0 (S_OK) on success.
			return (NativeMenuMethods.MenuApi.SHAutoComplete(e.Handle, f)==0)?(true):(false);
		}
		/// <summary>
		/// Sends one line-scroll message: wParam 0 scrolls up or left, 1 scrolls down or right. Any
		/// other anchor value, including combined flags, sends nothing.
		/// </summary>
		public static void ScrollControl(Control p, AnchorStyles e)
		{
			const int	WM_HSCROLL=0x114;
			const int	WM_VSCROLL=0x115;
			switch(e)
			{
				case AnchorStyles.Bottom:
					NativeMenuMethods.MenuApi.SendMessage(p.Handle, WM_VSCROLL, (IntPtr)1, IntPtr.Zero);
				break;
				case AnchorStyles.Top:
					NativeMenuMethods.MenuApi.SendMessage(p.Handle, WM_VSCROLL, (IntPtr)0, IntPtr.Zero);
				break;
				case AnchorStyles.Left:
					NativeMenuMethods.MenuApi.SendMessage(p.Handle, WM_HSCROLL, (IntPtr)0, IntPtr.Zero);
				break;
				case AnchorStyles.Right:
					NativeMenuMethods.MenuApi.SendMessage(p.Handle, WM_HSCROLL, (IntPtr)1, IntPtr.Zero);
				break;
			}
		}
		public static bool AutoScrollAtEdge(Control p, Point location, int delay)
		{
			bool		r=false;
			int			tick=Environment.TickCount;
			// The unchecked unsigned difference stays right across TickCount wraparound. For
			// example, last_tick=int.MaxValue-10 and tick=int.MinValue+5 give 16.
			uint		time=unchecked((uint)(tick-last_tick));
			if(time<delay)
			{
				return r;
			}
			// The stamp is renewed whenever the interval has passed, even if no edge is near.
			last_tick=Environment.TickCount;
			// Each edge is tested on its own, so a point in a corner scrolls on both axes. For
			// example, with a client bottom of 300, Y=290 exceeds 278 and scrolls down.
			if(location.Y<scroll_margin)
			{
				ScrollControl(p, AnchorStyles.Top);
				r=true;
			}
			if(location.Y>p.ClientRectangle.Bottom-scroll_margin)
			{
				ScrollControl(p, AnchorStyles.Bottom);
				r=true;
			}
			if(location.X<scroll_margin)
			{
				ScrollControl(p, AnchorStyles.Left);
				r=true;			
			}
			if(location.X>p.ClientRectangle.Right-scroll_margin)
			{
				ScrollControl(p, AnchorStyles.Right);
				r=true;
			}
			return r;
		}
		/// <summary>
		/// One stamp shared by all controls, so throttling in one control delays scrolling in any
		/// other.
		/// </summary>
		private static int		last_tick;
		internal static class NativeDragDrop
		{
			[DllImport("shell32.dll", EntryPoint="SHDoDragDrop")]
			[STAThread]
			public static extern int DoDragDrop(IntPtr Window, System.Runtime.InteropServices.ComTypes.IDataObject pDataObject, IDropSource pDropSource, int dwOKEffects, out int pdwEffect);
			[DllImport("ole32.dll",EntryPoint="RegisterDragDrop",CharSet=CharSet.Auto)]
			internal static extern int RegisterDropTarget(IntPtr Window,IDropTarget p1);
			[DllImport("ole32.dll",EntryPoint="RevokeDragDrop",CharSet=CharSet.Auto)]
			internal static extern int RevokeDropTarget(IntPtr Window);
			/// <summary>
			/// A SystemException from the shell call is caught and returns false, and is shown in a
			/// warning box only when Error is true.
			/// </summary>
			internal static bool ExecuteShellSafely(string pszPath, bool Error)
			{
				try
				{
					return NativeMenuMethods.MenuApi.ShellExecute(pszPath);
				}
				catch(System.SystemException e)
				{
					if(Error)
					{
						MessageBox.Show(e.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
				return false;
			}
		}
	}
}
