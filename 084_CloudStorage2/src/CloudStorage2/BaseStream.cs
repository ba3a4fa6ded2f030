using System;

namespace CloudStorage2
{
	/// <summary>Base of the engine's value objects that can be copied (newer generation).</summary>
	internal abstract class BaseStream : ICloneable
	{
		/// <summary>A shallow copy.</summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>The text form of the object.</summary>
		public virtual string xr()
		{
			return ToString();
		}
	}
}
