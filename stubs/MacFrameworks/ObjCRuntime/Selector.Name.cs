// Stand-in for a selector object made from its name (ObjCRuntime.Selector): the name is kept, and
// the handle is the interned one.
using System;

namespace ObjCRuntime
{
	public partial class Selector
	{
		public Selector(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public IntPtr Handle
		{
			get { return GetHandle(Name); }
		}
	}
}
