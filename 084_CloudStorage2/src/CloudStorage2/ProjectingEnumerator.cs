/*
 * Wraps an enumerator and passes each current item through a converter, leaving movement and reset
 * to the inner enumerator.
 */
using System.Collections;

namespace CloudStorage2
{
	internal sealed class ProjectingEnumerator : IEnumerator
	{
		IEnumerator inner = null;
		readonly ObjectConverter converter;
		
		internal ProjectingEnumerator(IEnumerator source, ObjectConverter projection)
		{
			this.inner = source;
			this.converter = projection;
		}

		/// <summary>
		/// Null items pass through without calling the converter. The converter runs again on every
		/// read of Current.
		/// </summary>
		protected object Project(object value) => (value != null) ? converter(value) : null;

		public object Current => Project(inner.Current);

		public bool MoveNext() => inner.MoveNext();

		public void Reset()
		{
			inner.Reset();
		}
	}
}
