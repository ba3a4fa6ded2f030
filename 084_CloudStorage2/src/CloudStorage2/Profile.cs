/*
 * Stores four text fields, each in its own TextBuilder3, plus an integer rank, for a profile
 * record. Values come in through the full constructor or the setters and leave as strings through
 * the getters. ResetProfile returns all five to their reset state, and Clone copies the current
 * values into a new instance.
 */
namespace CloudStorage2
{
    internal sealed class Profile : System.ICloneable
    {
        private int rank;
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 subtitle = new TextBuilder3();
        private TextBuilder3 caption = new TextBuilder3();
        private TextBuilder3 footer = new TextBuilder3();
        public Profile(string titleText, string subtitleText, string captionText, string footerText, int rankValue)
        {
            title.SetTo(titleText);
            subtitle.SetTo(subtitleText);
            caption.SetTo(captionText);
            footer.SetTo(footerText);
            rank = rankValue;
        }
        /// <summary>
        /// Every builder already exists from its field initializer before ResetProfile runs, so the
        /// reset calls act on live objects.
        /// </summary>
        public Profile()
        {
            ResetProfile();
        }
        public void ResetProfile()
        {
            title.Reset();
            subtitle.Reset();
            caption.Reset();
            footer.Reset();
            rank = 0;
        }
        public string GetTitle()
        {
            return title.AsString();
        }
        public string GetSubtitle()
        {
            return subtitle.AsString();
        }
        public string GetCaption()
        {
            return caption.AsString();
        }
        public string GetFooter()
        {
            return footer.AsString();
        }
        public int GetRank()
        {
            return rank;
        }
        public void SetTitle(string value)
        {
            title.SetTo(value);
        }
        public void SetSubtitle(string value)
        {
            subtitle.SetTo(value);
        }
        public void SetCaption(string value)
        {
            caption.SetTo(value);
        }
        public void SetFooter(string value)
        {
            footer.SetTo(value);
        }
        public void SetRank(int value)
        {
            rank = value;
        }
        /// <summary>
        /// Arguments follow the constructor order title, subtitle, caption, footer, rank; the new
        /// Profile creates its own four builders, so it shares no text storage with this one.
        /// </summary>
        public object Clone()
        {
            return new Profile(title.AsString(), subtitle.AsString(), caption.AsString(), footer.AsString(), rank);
        }
    }
}
