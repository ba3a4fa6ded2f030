namespace CloudStorage2
{
    /// <summary>
    /// Holds four text fields and a rank. Each instance creates its own TextBuilder3 objects, so
    /// copies never share them.
    /// </summary>
    internal sealed class Profile : System.ICloneable
    {
        private int rank;
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 subtitle = new TextBuilder3();
        private TextBuilder3 caption = new TextBuilder3();
        private TextBuilder3 footer = new TextBuilder3();
        /// <summary>
        /// Arguments are applied in order, and the rank is stored unchecked, so any int, including
        /// negatives, is kept.
        /// </summary>
        public Profile(string titleText, string subtitleText, string captionText, string footerText, int rankValue)
        {
            title.y(titleText);
            subtitle.y(subtitleText);
            caption.y(captionText);
            footer.y(footerText);
            rank = rankValue;
        }
        /// <summary>
        /// Runs the same reset path that ResetProfile uses, so a new object starts with rank 0.
        /// </summary>
        public Profile()
        {
            ResetProfile();
        }
        public void ResetProfile()
        {
            title.K();
            subtitle.K();
            caption.K();
            footer.K();
            rank = 0;
        }
        public string GetTitle()
        {
            return title.t();
        }
        public string GetSubtitle()
        {
            return subtitle.t();
        }
        public string GetCaption()
        {
            return caption.t();
        }
        public string GetFooter()
        {
            return footer.t();
        }
        public int GetRank()
        {
            return rank;
        }
        public void SetTitle(string value)
        {
            title.y(value);
        }
        public void SetSubtitle(string value)
        {
            subtitle.y(value);
        }
        public void SetCaption(string value)
        {
            caption.y(value);
        }
        public void SetFooter(string value)
        {
            footer.y(value);
        }
        public void SetRank(int value)
        {
            rank = value;
        }
        /// <summary>
        /// Builds a new Profile from the current values, so the copy gets separate TextBuilder3
        /// instances and later setter calls on either object do not affect the other.
        /// </summary>
        public object Clone()
        {
            return new Profile(title.t(), subtitle.t(), caption.t(), footer.t(), rank);
        }
    }
}
