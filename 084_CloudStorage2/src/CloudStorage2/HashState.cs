using System;
using CloudStorage2;
namespace CloudStorage2 {
    /// <summary>
    /// Settings record of descriptive metadata plus width, length, count and an enabled flag; the
    /// algorithm index picks which stored text GetSelectedText returns.
    /// </summary>
    internal class HashState : System.ICloneable {
        private int width;
        private bool enabled;
        private int algorithmIndex;
        private long length;
        private int count;
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 author = new TextBuilder3();
        private TextBuilder3 description = new TextBuilder3();
        private TextBuilder3 keywords = new TextBuilder3();
        private TextBuilder3 subject = new TextBuilder3();
        private TextBuilder3 creator = new TextBuilder3();
        private TextBuilder3 producer = new TextBuilder3();
        private TextBuilder3 createdDate = new TextBuilder3();
        private TextBuilder3 modifiedDate = new TextBuilder3();
        private TextBuilder3 publisher = new TextBuilder3();
        private TextBuilder3 language = new TextBuilder3();
        private TextBuilder3 copyright = new TextBuilder3();
        private TextBuilder3 website = new TextBuilder3();
        private TextBuilder3 email = new TextBuilder3();
        private TextBuilder3 password = new TextBuilder3();
        private TextBuilder3 tag = new TextBuilder3();
        private TextBuilder3 notes = new TextBuilder3();
        /// <summary>
        /// Starts from the same state Reset produces, so a new instance and a reset one are
        /// indistinguishable.
        /// </summary>
        public HashState() {
            Reset();
        }
        /// <summary>
        /// Restores every numeric field to zero, disables the record, selects index 0 and clears
        /// all seventeen text holders in place rather than replacing them.
        /// </summary>
        public void Reset()
        {
            width = 0;
            enabled = false;
            algorithmIndex = 0;
            length = 0L;
            count = 0;
            title.K();
            author.K();
            description.K();
            keywords.K();
            subject.K();
            creator.K();
            producer.K();
            createdDate.K();
            modifiedDate.K();
            publisher.K();
            language.K();
            copyright.K();
            website.K();
            email.K();
            password.K();
            tag.K();
            notes.K();
        }
        public int GetWidth()
        {
            return width;
        }
        public void SetWidth(int a)
        {
            width = a;
        }
        public string GetTitle()
        {
            return title.t();
        }
        public void SetTitle(string a)
        {
            title.y(a);
        }
        public string GetAuthor()
        {
            return author.t();
        }
        public void SetAuthor(string a)
        {
            author.y(a);
        }
        public string GetDescription()
        {
            return description.t();
        }
        public void SetDescription(string a)
        {
            description.y(a);
        }
        public string GetKeywords()
        {
            return keywords.t();
        }
        public void SetKeywords(string a)
        {
            keywords.y(a);
        }
        public bool IsEnabled()
        {
            return enabled;
        }
        public void SetEnabled(bool a)
        {
            enabled = a;
        }
        public string GetSubject()
        {
            return subject.t();
        }
        public void SetSubject(string a)
        {
            subject.y(a);
        }
        public string GetCreator()
        {
            return creator.t();
        }
        public void SetCreator(string a)
        {
            creator.y(a);
        }
        public string GetProducer()
        {
            return producer.t();
        }
        public void SetProducer(string a)
        {
            producer.y(a);
        }
        /// <summary>
        /// Index 0 returns the password, 1 the description and 2 the tag; any other index yields an
        /// empty string, though SetAlgorithmIndex never stores one.
        /// </summary>
        public string GetSelectedText()
        {
            switch (algorithmIndex)
            {
                case 0:
                    return password.t();
                case 1:
                    return description.t();
                case 2:
                    return tag.t();
                default:
                    return "";
            }
        }
        public int GetAlgorithmIndex()
        {
            return algorithmIndex;
        }
        public void SetAlgorithmIndex(int a)
        {
            // Accepts only 0, 1 or 2, matching the cases in GetSelectedText; any other value
            // throws CodecException code 202 and leaves the current index unchanged.
            if (a < 0 || a >= 3) throw new CodecException(202, "Invalid HashAlgorithm value.");
            algorithmIndex = a;
        }
        public string GetCreatedDate()
        {
            return createdDate.t();
        }
        public void SetCreatedDate(string a)
        {
            createdDate.y(a);
        }
        public string GetModifiedDate()
        {
            return modifiedDate.t();
        }
        public void SetModifiedDate(string a)
        {
            modifiedDate.y(a);
        }
        public string GetPublisher()
        {
            return publisher.t();
        }
        public void SetPublisher(string a)
        {
            publisher.y(a);
        }
        public string GetLanguage()
        {
            return language.t();
        }
        public void SetLanguage(string a)
        {
            language.y(a);
        }
        public string GetCopyright()
        {
            return copyright.t();
        }
        public void SetCopyright(string a)
        {
            copyright.y(a);
        }
        public string GetWebsite()
        {
            return website.t();
        }
        public void SetWebsite(string a)
        {
            website.y(a);
        }
        public string GetEmail()
        {
            return email.t();
        }
        public void SetEmail(string a)
        {
            email.y(a);
        }
        public string GetPassword()
        {
            return password.t();
        }
        public void SetPassword(string a)
        {
            password.y(a);
        }
        public string GetTag()
        {
            return tag.t();
        }
        public void SetTag(string a)
        {
            tag.y(a);
        }
        public long GetLength()
        {
            return length;
        }
        public void SetLength(long a)
        {
            length = a;
        }
        public int GetCount()
        {
            return count;
        }
        public void SetCount(int a)
        {
            count = a;
        }
        public string GetNotes()
        {
            return notes.t();
        }
        public void SetNotes(string a)
        {
            notes.y(a);
        }
        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the same TextBuilder3 instances, so setting
        /// a text on either object changes both. Use CopyFrom on a fresh instance for independent
        /// text.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// Copies every field through the public setters, so the index still passes the 0..2 check
        /// and text goes into this object's own holders instead of sharing the source's.
        /// </summary>
        public void CopyFrom(HashState a)
        {
            SetWidth(a.GetWidth());
            SetTitle(a.GetTitle());
            SetAuthor(a.GetAuthor());
            SetDescription(a.GetDescription());
            SetKeywords(a.GetKeywords());
            SetEnabled(a.IsEnabled());
            SetSubject(a.GetSubject());
            SetCreator(a.GetCreator());
            SetProducer(a.GetProducer());
            // If the source's index were out of range this throws partway, leaving the fields set
            // above already overwritten and those below unchanged.
            SetAlgorithmIndex(a.GetAlgorithmIndex());
            SetCreatedDate(a.GetCreatedDate());
            SetModifiedDate(a.GetModifiedDate());
            SetPublisher(a.GetPublisher());
            SetLanguage(a.GetLanguage());
            SetCopyright(a.GetCopyright());
            SetWebsite(a.GetWebsite());
            SetEmail(a.GetEmail());
            SetPassword(a.GetPassword());
            SetTag(a.GetTag());
            SetLength(a.GetLength());
            SetCount(a.GetCount());
            SetNotes(a.GetNotes());
        }
    }
}
