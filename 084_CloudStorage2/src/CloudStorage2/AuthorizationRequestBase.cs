using System;

namespace CloudStorage2
{
	/// <summary>Base of the OAuth authorization settings objects; they can be copied.</summary>
	internal abstract class AuthorizationRequestBase : ICloneable
	{
		/// <summary>A shallow copy.</summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}
	}
}
