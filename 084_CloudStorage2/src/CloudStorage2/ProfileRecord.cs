/*
 * Holds one profile as nine scalar fields (four flags, three ints and two long timestamps) and
 * sixteen text fields, each kept in its own TextBuffer. Text enters through the Set methods, which
 * write into the existing buffer with SetTo, and leaves through the Get methods as AsString
 * results, so callers never hold a buffer. The constructor and ResetProfile share one
 * initialization path, and DuplicateProfile builds an independent copy by cloning the scalars and
 * rebuilding every buffer through CopyBuffer.
 */
namespace CloudStorage2
{
    internal sealed class ProfileRecord
    {
        /// <summary>
        /// The scalar fields get their starting values from ResetProfile rather than from
        /// initializers, so a new record and a reset one start out identical.
        /// </summary>
        private bool active;
        private long createdAt;
        private bool verified;
        private bool locked;
        private int level;
        private int rank;
        private long updatedAt;
        private bool deleted;
        private int score;
        /// <summary>
        /// Each TextBuffer is created once with the record and is cleared, not replaced, by
        /// ResetProfile; only DuplicateProfile assigns new buffers, and only on the copy.
        /// </summary>
        private TextBuffer name = new TextBuffer();
        private TextBuffer title = new TextBuffer();
        private TextBuffer author = new TextBuffer();
        private TextBuffer owner = new TextBuffer();
        private TextBuffer region = new TextBuffer();
        private TextBuffer email = new TextBuffer();
        private TextBuffer phone = new TextBuffer();
        private TextBuffer address = new TextBuffer();
        private TextBuffer city = new TextBuffer();
        private TextBuffer country = new TextBuffer();
        private TextBuffer postcode = new TextBuffer();
        private TextBuffer notes = new TextBuffer();
        private TextBuffer nickname = new TextBuffer();
        private TextBuffer website = new TextBuffer();
        private TextBuffer avatarUrl = new TextBuffer();
        private TextBuffer bio = new TextBuffer();
        public ProfileRecord()
        {
            ResetProfile();
        }
        public void ResetProfile()
        {
            active = false;
            createdAt = 0L;
            verified = false;
            locked = false;
            level = 0;
            // rank and updatedAt reset to -1 while level, score and createdAt reset to 0, so right
            // after a reset GetRank and GetUpdatedAt return -1 and the other numeric getters
            // return 0.
            rank = -1;
            updatedAt = -1L;
            deleted = false;
            score = 0;
            // All sixteen text buffers are cleared here; a new TextBuffer field must be added to
            // this list as well as to DuplicateProfile, or it would keep its text across a reset.
            name.Reset();
            this.title.Reset();
            author.Reset();
            owner.Reset();
            region.Reset();
            email.Reset();
            phone.Reset();
            address.Reset();
            city.Reset();
            country.Reset();
            postcode.Reset();
            notes.Reset();
            nickname.Reset();
            website.Reset();
            avatarUrl.Reset();
            bio.Reset();
        }
        /// <summary>
        /// Getters return the buffer's AsString result and setters overwrite its content with
        /// SetTo, so the TextBuffer object itself is never handed out.
        /// </summary>
        public string GetName()
        {
            return name.AsString();
        }
        public void SetName(string value)
        {
            name.SetTo(value);
        }
        public string GetTitle()
        {
            return this.title.AsString();
        }
        public void SetTitle(string value)
        {
            this.title.SetTo(value);
        }
        public bool IsActive()
        {
            return active;
        }
        public void SetActive(bool value)
        {
            active = value;
        }
        public string GetAuthor()
        {
            return author.AsString();
        }
        public void SetAuthor(string value)
        {
            author.SetTo(value);
        }
        public string GetOwner()
        {
            return owner.AsString();
        }
        public void SetOwner(string value)
        {
            owner.SetTo(value);
        }
        public string GetRegion()
        {
            return region.AsString();
        }
        public void SetRegion(string value)
        {
            region.SetTo(value);
        }
        public string GetEmail()
        {
            return email.AsString();
        }
        public void SetEmail(string value)
        {
            email.SetTo(value);
        }
        public string GetPhone()
        {
            return phone.AsString();
        }
        public void SetPhone(string value)
        {
            phone.SetTo(value);
        }
        public string GetAddress()
        {
            return address.AsString();
        }
        public void SetAddress(string value)
        {
            address.SetTo(value);
        }
        /// <summary>
        /// createdAt and updatedAt are plain long values stored as given; nothing here orders them
        /// or checks one against the other.
        /// </summary>
        public long GetCreatedAt()
        {
            return createdAt;
        }
        public void SetCreatedAt(long value)
        {
            createdAt = value;
        }
        public string GetCity()
        {
            return city.AsString();
        }
        public void SetCity(string value)
        {
            city.SetTo(value);
        }
        public string GetCountry()
        {
            return country.AsString();
        }
        public void SetCountry(string value)
        {
            country.SetTo(value);
        }
        public string GetPostcode()
        {
            return postcode.AsString();
        }
        public void SetPostcode(string value)
        {
            postcode.SetTo(value);
        }
        public string GetNotes()
        {
            return notes.AsString();
        }
        public void SetNotes(string value)
        {
            notes.SetTo(value);
        }
        public bool IsVerified()
        {
            return verified;
        }
        public void SetVerified(bool value)
        {
            verified = value;
        }
        /// <summary>
        /// Neither locked nor deleted is consulted by any other method here, so the setters still
        /// change a record that is locked or deleted.
        /// </summary>
        public bool IsLocked()
        {
            return locked;
        }
        public void SetLocked(bool value)
        {
            locked = value;
        }
        public int GetLevel()
        {
            return level;
        }
        public void SetLevel(int value)
        {
            level = value;
        }
        public int GetRank()
        {
            return rank;
        }
        public void SetRank(int value)
        {
            rank = value;
        }
        public string GetNickname()
        {
            return nickname.AsString();
        }
        public void SetNickname(string value)
        {
            nickname.SetTo(value);
        }
        public string GetWebsite()
        {
            return website.AsString();
        }
        public void SetWebsite(string value)
        {
            website.SetTo(value);
        }
        public long GetUpdatedAt()
        {
            return updatedAt;
        }
        public void SetUpdatedAt(long value)
        {
            updatedAt = value;
        }
        public string GetAvatarUrl()
        {
            return avatarUrl.AsString();
        }
        public void SetAvatarUrl(string value)
        {
            avatarUrl.SetTo(value);
        }
        public bool IsDeleted()
        {
            return deleted;
        }
        public void SetDeleted(bool value)
        {
            deleted = value;
        }
        public string GetBio()
        {
            return bio.AsString();
        }
        public void SetBio(string value)
        {
            bio.SetTo(value);
        }
        /// <summary>
        /// score starts at 0 and is stored as given with no range check, so negative values are
        /// kept.
        /// </summary>
        public int GetScore()
        {
            return score;
        }
        public void SetScore(int value)
        {
            score = value;
        }
        /// <summary>
        /// MemberwiseClone copies only the field references, so the copy is given its own sixteen
        /// TextBuffer instances holding the same text. A later Set or ResetProfile on either record
        /// changes only that record, and the bool, int and long fields are copied by value
        /// and stay independent.
        /// </summary>
        public object DuplicateProfile()
        {
            // MemberwiseClone returns an object of this runtime type, so the cast succeeds; it
            // copies all nine scalars by value and, until the lines below replace them, leaves the
            // copy pointing at this record's buffers.
            ProfileRecord copy = (ProfileRecord)MemberwiseClone();
            copy.name = CopyBuffer(name);
            copy.title = CopyBuffer(this.title);
            copy.author = CopyBuffer(author);
            copy.owner = CopyBuffer(owner);
            copy.region = CopyBuffer(region);
            copy.email = CopyBuffer(email);
            copy.phone = CopyBuffer(phone);
            copy.address = CopyBuffer(address);
            copy.city = CopyBuffer(city);
            copy.country = CopyBuffer(country);
            copy.postcode = CopyBuffer(postcode);
            copy.notes = CopyBuffer(notes);
            copy.nickname = CopyBuffer(nickname);
            copy.website = CopyBuffer(website);
            copy.avatarUrl = CopyBuffer(avatarUrl);
            copy.bio = CopyBuffer(bio);
            // The result is typed object, so callers must cast it back to ProfileRecord to use it.
            return copy;
        }
        /// <summary>
        /// Builds the copy from the source's AsString result through SetTo, the same path a setter
        /// uses, and only reads the source buffer.
        /// </summary>
        private static TextBuffer CopyBuffer(TextBuffer source)
        {
            TextBuffer copy = new TextBuffer();
            copy.SetTo(source.AsString());
            return copy;
        }
    }

}
