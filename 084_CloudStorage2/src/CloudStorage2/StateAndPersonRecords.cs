/*
 * Defines several plain record types that keep numbers and flags in fields and keep text in
 * TextBuffer instances, with each text value written through SetTo and read back through AsString.
 * Most types give every field a Get/Set pair and a Reset that restores defaults. The constructors
 * of StateRecord, ConnectionState, FlagSet and PersonRecord call Reset, so a new object starts in
 * the same state as a reset one. Every Clone uses MemberwiseClone, a shallow copy: value fields
 * are copied, but the clone and its source hold the same TextBuffer objects. Two thin subclasses
 * extend ProfileState and ProtectionSettings, supplying Clone and, in one case, a second name for
 * an inherited key.
 */
namespace CloudStorage2
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Holds two numbers and nine text fields. Each text field is a separate TextBuffer, read
    /// through AsString and written through SetTo.
    /// </summary>
    internal sealed class StateRecord : ICloneable
    {
        /// <summary>
        /// Read and written only through the accessors below; no range is checked, so any long or
        /// int is kept exactly as given.
        /// </summary>
        private long timestamp;
        private int version;
        /// <summary>
        /// Each buffer is created once with the object and never replaced: Reset and the setters
        /// act on this same instance, which is why a shallow clone ends up sharing it.
        /// </summary>
        private TextBuffer name = new TextBuffer();
        private TextBuffer code = new TextBuffer();
        private TextBuffer description = new TextBuffer();
        private TextBuffer label = new TextBuffer();
        private TextBuffer category = new TextBuffer();
        private TextBuffer note = new TextBuffer();
        private TextBuffer owner = new TextBuffer();
        private TextBuffer region = new TextBuffer();
        private TextBuffer tag = new TextBuffer();

        public StateRecord()
        {
            this.Reset();
        }

        /// <summary>
        /// Returns the record to the state the constructor builds. Both numbers go to zero and
        /// every text field is cleared through Reset.
        /// </summary>
        public void Reset()
        {
            timestamp = 0;
            version = 0;
            this.name.Reset();
            this.code.Reset();
            this.description.Reset();
            this.label.Reset();
            this.category.Reset();
            this.note.Reset();
            this.owner.Reset();
            this.region.Reset();
            this.tag.Reset();
        }

        public String GetCode()
        {
            return code.AsString();
        }

        public void SetCode(String value)
        {
            code.SetTo(value);
        }

        public String GetDescription()
        {
            return description.AsString();
        }

        public void SetDescription(String value)
        {
            description.SetTo(value);
        }

        public String GetName()
        {
            return name.AsString();
        }

        public void SetName(String value)
        {
            name.SetTo(value);
        }

        public String GetLabel()
        {
            return label.AsString();
        }

        public void SetLabel(String value)
        {
            label.SetTo(value);
        }

        public String GetCategory()
        {
            return category.AsString();
        }

        public void SetCategory(String value)
        {
            category.SetTo(value);
        }

        public String GetNote()
        {
            return note.AsString();
        }

        public void SetNote(String value)
        {
            note.SetTo(value);
        }

        public String GetOwner()
        {
            return owner.AsString();
        }

        public void SetOwner(String value)
        {
            owner.SetTo(value);
        }

        public String GetRegion()
        {
            return region.AsString();
        }

        public void SetRegion(String value)
        {
            region.SetTo(value);
        }

        public String GetTag()
        {
            return tag.AsString();
        }

        public void SetTag(String value)
        {
            tag.SetTo(value);
        }

        public long GetTimestamp()
        {
            return timestamp;
        }

        /// <summary>
        /// The value is stored without comparing it to the current one, so a timestamp can move
        /// backwards or be set to zero, the same value Reset uses.
        /// </summary>
        public void SetTimestamp(long value)
        {
            timestamp = value;
        }

        public int GetVersion()
        {
            return version;
        }

        /// <summary>
        /// No increment or check happens here; the caller chooses every version number, including
        /// returning it to zero.
        /// </summary>
        public void SetVersion(int value)
        {
            version = value;
        }

        /// <summary>
        /// MemberwiseClone copies timestamp and version by value but copies the nine TextBuffer
        /// references, so the clone and this record point at the same buffers, and a Reset on
        /// either one runs Reset on buffers both of them use.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds four integers, two booleans and five text fields; the constructor runs Reset, so a
    /// fresh instance starts from the defaults set there.
    /// </summary>
    internal sealed class ConnectionState : ICloneable
    {
        private int index;
        private bool active;
        private int position;
        private bool flagged;
        private int count;
        private int limit;
        private TextBuffer title = new TextBuffer();
        private TextBuffer subtitle = new TextBuffer();
        private TextBuffer key = new TextBuffer();
        private TextBuffer note = new TextBuffer();
        private TextBuffer comment = new TextBuffer();

        public ConnectionState()
        {
            this.Reset();
        }

        public void Reset()
        {
            index = 0;
            this.active = false;
            // Position is the only field reset to -1, while index, count and limit go to 0, so
            // code reading GetPosition must treat -1 as the starting value rather than expect
            // zero.
            position = -1;
            flagged = false;
            count = 0;
            limit = 0;
            this.title.Reset();
            this.subtitle.Reset();
            this.key.Reset();
            this.note.Reset();
            this.comment.Reset();
        }

        public int GetIndex()
        {
            return index;
        }

        public void SetIndex(int value)
        {
            index = value;
        }

        public String GetTitle()
        {
            return title.AsString();
        }

        public void SetTitle(String value)
        {
            title.SetTo(value);
        }

        public String GetSubtitle()
        {
            return subtitle.AsString();
        }

        public void SetSubtitle(String value)
        {
            subtitle.SetTo(value);
        }

        public String GetKey()
        {
            return key.AsString();
        }

        public void SetKey(String value)
        {
            key.SetTo(value);
        }

        public bool GetActive()
        {
            return this.active;
        }

        public void SetActive(bool value)
        {
            this.active = value;
        }

        public int GetPosition()
        {
            return position;
        }

        public void SetPosition(int value)
        {
            position = value;
        }

        public bool GetFlagged()
        {
            return flagged;
        }

        public void SetFlagged(bool value)
        {
            flagged = value;
        }

        public String GetNote()
        {
            return note.AsString();
        }

        public void SetNote(String value)
        {
            note.SetTo(value);
        }

        public int GetCount()
        {
            return count;
        }

        public void SetCount(int value)
        {
            count = value;
        }

        public int GetLimit()
        {
            return limit;
        }

        /// <summary>
        /// Count and limit are stored independently and no setter compares them, so count may be
        /// set above limit or limit below zero without any error.
        /// </summary>
        public void SetLimit(int value)
        {
            limit = value;
        }

        public String GetComment()
        {
            return comment.AsString();
        }

        public void SetComment(String value)
        {
            comment.SetTo(value);
        }

        /// <summary>
        /// Shallow copy: the integers and booleans are copied, but the five text buffers are shared
        /// with the source object.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds eight independent booleans plus a label and notes text; the constructor runs Reset to
    /// apply the defaults.
    /// </summary>
    internal sealed class FlagSet : ICloneable
    {
        private bool enabled;
        private bool visible;
        private bool locked;
        private bool selected;
        private bool readOnly;
        private bool hidden;
        private bool archived;
        private bool starred;
        private TextBuffer label = new TextBuffer();
        private TextBuffer notes = new TextBuffer();

        public FlagSet()
        {
            this.Reset();
        }

        public void Reset()
        {
            enabled = false;
            // Only visible and readOnly default to true; the other six flags start false, so a
            // fresh or reset FlagSet is visible and read-only but not enabled, locked or selected.
            visible = true;
            locked = false;
            selected = false;
            readOnly = true;
            hidden = false;
            archived = false;
            starred = false;
            this.label.Reset();
            this.notes.Reset();
        }

        public bool GetEnabled()
        {
            return enabled;
        }

        public void SetEnabled(bool value)
        {
            enabled = value;
        }

        public bool GetVisible()
        {
            return visible;
        }

        public void SetVisible(bool value)
        {
            visible = value;
        }

        public bool GetLocked()
        {
            return locked;
        }

        public void SetLocked(bool value)
        {
            locked = value;
        }

        public bool GetSelected()
        {
            return selected;
        }

        public void SetSelected(bool value)
        {
            selected = value;
        }

        public bool GetReadOnly()
        {
            return readOnly;
        }

        /// <summary>
        /// Setting one flag never changes another, so combinations such as readOnly false with
        /// locked true, or hidden and visible both true, are stored as given.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        public bool GetHidden()
        {
            return hidden;
        }

        public void SetHidden(bool value)
        {
            hidden = value;
        }

        public bool GetArchived()
        {
            return archived;
        }

        public void SetArchived(bool value)
        {
            archived = value;
        }

        public bool GetStarred()
        {
            return starred;
        }

        public void SetStarred(bool value)
        {
            starred = value;
        }

        public String GetLabel()
        {
            return label.AsString();
        }

        public void SetLabel(String value)
        {
            label.SetTo(value);
        }

        public String GetNotes()
        {
            return notes.AsString();
        }

        public void SetNotes(String value)
        {
            notes.SetTo(value);
        }

        /// <summary>
        /// The eight flags are copied by value, while label and notes stay shared TextBuffer
        /// instances between the clone and its source.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds six text fields and no numbers, so Reset here only resets buffers and the
    /// constructor's Reset call leaves every field cleared.
    /// </summary>
    internal sealed class PersonRecord : ICloneable
    {
        private TextBuffer firstName = new TextBuffer();
        private TextBuffer lastName = new TextBuffer();
        private TextBuffer email = new TextBuffer();
        private TextBuffer phone = new TextBuffer();
        private TextBuffer city = new TextBuffer();
        private TextBuffer country = new TextBuffer();

        public PersonRecord()
        {
            this.Reset();
        }

        public void Reset()
        {
            firstName.Reset();
            lastName.Reset();
            email.Reset();
            phone.Reset();
            city.Reset();
            country.Reset();
        }

        public String GetFirstName()
        {
            return firstName.AsString();
        }

        public void SetFirstName(String value)
        {
            firstName.SetTo(value);
        }

        public String GetLastName()
        {
            return lastName.AsString();
        }

        public void SetLastName(String value)
        {
            lastName.SetTo(value);
        }

        public String GetEmail()
        {
            return email.AsString();
        }

        public void SetEmail(String value)
        {
            email.SetTo(value);
        }

        public String GetPhone()
        {
            return phone.AsString();
        }

        public void SetPhone(String value)
        {
            phone.SetTo(value);
        }

        public String GetCity()
        {
            return city.AsString();
        }

        public void SetCity(String value)
        {
            city.SetTo(value);
        }

        public String GetCountry()
        {
            return country.AsString();
        }

        public void SetCountry(String value)
        {
            country.SetTo(value);
        }

        /// <summary>
        /// Returns a shallow copy in which all six buffers are the same objects as in this record.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Adds no fields of its own; its constructor only runs the ProfileState constructor.
    /// </summary>
    internal sealed class DerivedRecord : ProfileState
    {
        public DerivedRecord() : base()
        {
        }

        /// <summary>
        /// Because MemberwiseClone copies every field of the runtime type, this returns a
        /// DerivedRecord carrying shallow copies of the fields inherited from ProfileState.
        /// </summary>
        public override Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Adds no fields; it exposes an inherited value under another name and overrides Clone.
    /// </summary>
    internal sealed class DerivedItem : ProtectionSettings
    {
        public DerivedItem() : base()
        {
        }

        /// <summary>
        /// Returns exactly what the inherited GetKey returns, so this is a second name for the same
        /// value rather than a separately stored seed.
        /// </summary>
        public String GetSeed()
        {
            return GetKey();
        }

        /// <summary>
        /// Produces a DerivedItem whose inherited fields are copied shallowly, the same way as the
        /// other records.
        /// </summary>
        public override Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds a quantity and five text fields; unlike most records here, neither constructor calls
    /// Reset.
    /// </summary>
    internal sealed class ProductRecord : ICloneable
    {
        private int quantity;
        private TextBuffer sku = new TextBuffer();
        private TextBuffer productName = new TextBuffer();
        private TextBuffer description = new TextBuffer();
        private TextBuffer color = new TextBuffer();
        private TextBuffer size = new TextBuffer();

        /// <summary>
        /// Only quantity is set, to -1; the buffers stay as their initializers created them and
        /// Reset is not called.
        /// </summary>
        public ProductRecord()
        {
            quantity = -1;
        }

        /// <summary>
        /// Sets five of the six fields: description is left as its freshly created buffer, and
        /// quantity takes the given value unchecked, so for example -5 is kept as -5.
        /// </summary>
        public ProductRecord(String sku, String productName, int quantity, String color, String size)
        {
            this.sku.SetTo(sku);
            this.productName.SetTo(productName);
            this.quantity = quantity;
            this.color.SetTo(color);
            this.size.SetTo(size);
        }

        public void Reset()
        {
            sku.Reset();
            productName.Reset();
            description.Reset();
            // Quantity goes back to -1, the same value the parameterless constructor uses, rather
            // than to 0.
            quantity = -1;
            color.Reset();
            size.Reset();
        }

        public String GetSku()
        {
            return sku.AsString();
        }

        public String GetProductName()
        {
            return productName.AsString();
        }

        public String GetDescription()
        {
            return description.AsString();
        }

        public int GetQuantity()
        {
            return quantity;
        }

        public String GetColor()
        {
            return color.AsString();
        }

        public String GetSize()
        {
            return size.AsString();
        }

        public void SetSku(String value)
        {
            sku.SetTo(value);
        }

        public void SetProductName(String value)
        {
            productName.SetTo(value);
        }

        public void SetDescription(String value)
        {
            description.SetTo(value);
        }

        public void SetQuantity(int value)
        {
            quantity = value;
        }

        public void SetColor(String value)
        {
            color.SetTo(value);
        }

        public void SetSize(String value)
        {
            size.SetTo(value);
        }

        /// <summary>
        /// The quantity is copied; the five text buffers are shared with the source product.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds four text fields and no numbers; the parameterless constructor does no work beyond the
    /// field initializers.
    /// </summary>
    internal sealed class ContactRecord : ICloneable
    {
        private TextBuffer code = new TextBuffer();
        private TextBuffer title = new TextBuffer();
        private TextBuffer summary = new TextBuffer();
        private TextBuffer extra = new TextBuffer();

        public ContactRecord()
        {
        }

        /// <summary>
        /// Fills code, title and summary in that order; extra is not touched here and can only be
        /// filled later through SetExtra.
        /// </summary>
        public ContactRecord(String code, String title, String summary)
        {
            this.code.SetTo(code);
            this.title.SetTo(title);
            this.summary.SetTo(summary);
        }

        /// <summary>
        /// Resets all four buffers, including extra, which neither constructor sets.
        /// </summary>
        public void Reset()
        {
            code.Reset();
            title.Reset();
            summary.Reset();
            extra.Reset();
        }

        public String GetCode()
        {
            return code.AsString();
        }

        public String GetTitle()
        {
            return title.AsString();
        }

        public String GetSummary()
        {
            return summary.AsString();
        }

        public String GetExtra()
        {
            return extra.AsString();
        }

        public void SetCode(String value)
        {
            code.SetTo(value);
        }

        public void SetTitle(String value)
        {
            title.SetTo(value);
        }

        public void SetSummary(String value)
        {
            summary.SetTo(value);
        }

        public void SetExtra(String value)
        {
            extra.SetTo(value);
        }

        /// <summary>
        /// Returns a shallow copy, so code, title, summary and extra are the same buffer objects in
        /// both contacts.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
    }
}
