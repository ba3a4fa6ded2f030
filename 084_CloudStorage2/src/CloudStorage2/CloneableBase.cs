using System;

namespace CloudStorage2
{
	/// <summary>Base of value objects that can be copied.</summary>
	internal abstract class CloneableBase : ICloneable
	{
		/// <summary>A shallow copy.</summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}
	}
}
