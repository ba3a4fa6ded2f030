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
		/// The first value is the last parameter; callers passing values in field order will put
		/// them in the wrong slots.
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
			this.first.Q();
			this.second.Q();
			this.third.Q();
			this.fourth.Q();
		}

		public string GetFirst()
		{
			return this.first.R();
		}

		public void SetFirst(string value)
		{
			this.first.K(value);
		}

		public string GetSecond()
		{
			return this.second.R();
		}

		public void SetSecond(string value)
		{
			this.second.K(value);
		}

		public string GetThird()
		{
			return this.third.R();
		}

		public void SetThird(string value)
		{
			this.third.K(value);
		}

		public string GetFourth()
		{
			return this.fourth.R();
		}

		public void SetFourth(string value)
		{
			this.fourth.K(value);
		}

		public object Duplicate()
		{
			// The copy gets its own four TextBuffer objects holding the same values, so a Set or
			// ResetAll on either one does not show up in the other.
			return new QuadValueHolder(this.GetSecond(), this.GetThird(), this.GetFourth(), this.GetFirst());
		}
	}

}
