/*
 * Holds one record of settings: three numeric values, a flag, an index that picks among three
 * modes, and seventeen text fields, each kept in its own TextBuilder3 behind string getters and
 * setters. Reset returns the scalar fields to zero or false and resets every builder, and the
 * constructor runs it. GetSelectedText reads one of three text fields according to the index.
 * Clone makes a shallow copy, while CopyFrom copies every value across through the accessors.
 */
using System;
using CloudStorage2;
namespace CloudStorage2 {
    internal class HashState : System.ICloneable {
        private int width;
        private bool enabled;
        /// <summary>
        /// Chooses which text field GetSelectedText returns; SetAlgorithmIndex keeps it within 0 to
        /// 2.
        /// </summary>
        private int algorithmIndex;
        private long length;
        private int count;
        /// <summary>
        /// Each text field keeps its builder for the object's lifetime; the setters call SetTo on
        /// it rather than assigning a new builder.
        /// </summary>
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
        public HashState() {
            // The field initializers have already created the builders; Reset then puts the scalar
            // fields and every builder into the same state that any later Reset call produces.
            Reset();
        }
        /// <summary>
        /// Clears the record in place so one instance can be reused; the builder objects themselves
        /// are kept and reset, including any that a Clone shares with this instance.
        /// </summary>
        public void Reset()
        {
            width = 0;
            enabled = false;
            algorithmIndex = 0;
            length = 0L;
            count = 0;
            title.Reset();
            author.Reset();
            description.Reset();
            keywords.Reset();
            subject.Reset();
            creator.Reset();
            producer.Reset();
            createdDate.Reset();
            modifiedDate.Reset();
            publisher.Reset();
            language.Reset();
            copyright.Reset();
            website.Reset();
            email.Reset();
            password.Reset();
            tag.Reset();
            notes.Reset();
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
            return title.AsString();
        }
        public void SetTitle(string a)
        {
            title.SetTo(a);
        }
        public string GetAuthor()
        {
            return author.AsString();
        }
        public void SetAuthor(string a)
        {
            author.SetTo(a);
        }
        public string GetDescription()
        {
            return description.AsString();
        }
        public void SetDescription(string a)
        {
            description.SetTo(a);
        }
        public string GetKeywords()
        {
            return keywords.AsString();
        }
        public void SetKeywords(string a)
        {
            keywords.SetTo(a);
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
            return subject.AsString();
        }
        public void SetSubject(string a)
        {
            subject.SetTo(a);
        }
        public string GetCreator()
        {
            return creator.AsString();
        }
        public void SetCreator(string a)
        {
            creator.SetTo(a);
        }
        public string GetProducer()
        {
            return producer.AsString();
        }
        public void SetProducer(string a)
        {
            producer.SetTo(a);
        }
        /// <summary>
        /// Maps the index to a field: 0 reads password, 1 description and 2 tag, so after
        /// SetAlgorithmIndex(1) this returns the same text as GetDescription.
        /// </summary>
        public string GetSelectedText()
        {
            switch (algorithmIndex)
            {
                case 0:
                    return password.AsString();
                case 1:
                    return description.AsString();
                case 2:
                    return tag.AsString();
                // Reached only if algorithmIndex lies outside 0 to 2, which SetAlgorithmIndex
                // rejects and Reset never sets.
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
            // Accepts only 0, 1 or 2; for example -1 or 3 throws CodecException with code 202
            // before the assignment, so the current index is left unchanged.
            if (a < 0 || a >= 3) throw new CodecException(202, "Invalid HashAlgorithm value.");
            algorithmIndex = a;
        }
        public string GetCreatedDate()
        {
            return createdDate.AsString();
        }
        public void SetCreatedDate(string a)
        {
            createdDate.SetTo(a);
        }
        public string GetModifiedDate()
        {
            return modifiedDate.AsString();
        }
        public void SetModifiedDate(string a)
        {
            modifiedDate.SetTo(a);
        }
        public string GetPublisher()
        {
            return publisher.AsString();
        }
        public void SetPublisher(string a)
        {
            publisher.SetTo(a);
        }
        public string GetLanguage()
        {
            return language.AsString();
        }
        public void SetLanguage(string a)
        {
            language.SetTo(a);
        }
        public string GetCopyright()
        {
            return copyright.AsString();
        }
        public void SetCopyright(string a)
        {
            copyright.SetTo(a);
        }
        public string GetWebsite()
        {
            return website.AsString();
        }
        public void SetWebsite(string a)
        {
            website.SetTo(a);
        }
        public string GetEmail()
        {
            return email.AsString();
        }
        public void SetEmail(string a)
        {
            email.SetTo(a);
        }
        public string GetPassword()
        {
            return password.AsString();
        }
        public void SetPassword(string a)
        {
            password.SetTo(a);
        }
        public string GetTag()
        {
            return tag.AsString();
        }
        public void SetTag(string a)
        {
            tag.SetTo(a);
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
            return notes.AsString();
        }
        public void SetNotes(string a)
        {
            notes.SetTo(a);
        }
        /// <summary>
        /// MemberwiseClone copies width, enabled, algorithmIndex, length and count by value but
        /// copies only the references to the TextBuilder3 fields, so the clone and this instance
        /// share the same builder objects and text set through either goes to those shared
        /// builders.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// Unlike Clone, this writes each value through this instance's own setters and builders
        /// instead of taking the source's builders; a null argument throws NullReferenceException
        /// at the first getter call.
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
            // The range check here does not throw, because the source's index could only have come
            // from Reset, this same check, or a clone of such a value.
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
