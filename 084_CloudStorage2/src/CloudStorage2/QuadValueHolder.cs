/*
 * Keeps four string values, each in its own TextBuffer, read and written through a Get and Set
 * pair per slot. Both constructors clear all four buffers first, and the four-argument constructor
 * and Duplicate both place the first value last in the argument list.
 */
using CloudStorage2;

namespace CloudStorage2
{
	sealed class QuadValueHolder
	{
		private TextBuffer first = new TextBuffer();
		private TextBuffer second = new TextBuffer();
		private TextBuffer third = new TextBuffer();
		private TextBuffer fourth = new TextBuffer();

		public QuadValueHolder()
		{
			ResetAll();
		}

		/// <summary>
		/// The first value comes last in the parameter list, so new QuadValueHolder("a", "b", "c",
		/// "d") gives GetFirst() == "d" and GetSecond() == "a".
		/// </summary>
		public QuadValueHolder(string secondValue, string thirdValue, string fourthValue, string firstValue)
		{
			ResetAll();
			this.SetSecond(secondValue);
			this.SetThird(thirdValue);
			this.SetFourth(fourthValue);
			this.SetFirst(firstValue);
		}

		public void ResetAll()
		{
			this.first.Reset();
			this.second.Reset();
			this.third.Reset();
			this.fourth.Reset();
		}

		public string GetFirst()
		{
			return this.first.AsString();
		}

		public void SetFirst(string value)
		{
			this.first.SetTo(value);
		}

		public string GetSecond()
		{
			return this.second.AsString();
		}

		public void SetSecond(string value)
		{
			this.second.SetTo(value);
		}

		public string GetThird()
		{
			return this.third.AsString();
		}

		public void SetThird(string value)
		{
			this.third.SetTo(value);
		}

		public string GetFourth()
		{
			return this.fourth.AsString();
		}

		public void SetFourth(string value)
		{
			this.fourth.SetTo(value);
		}

		/// <summary>
		/// The result is typed as object, so callers must cast it back to QuadValueHolder.
		/// </summary>
		public object Duplicate()
		{
			// The copy gets its own four TextBuffer objects holding the same values, so a Set or
			// ResetAll on either one does not show up in the other.
			return new QuadValueHolder(this.GetSecond(), this.GetThird(), this.GetFourth(), this.GetFirst());
		}
	}

}
