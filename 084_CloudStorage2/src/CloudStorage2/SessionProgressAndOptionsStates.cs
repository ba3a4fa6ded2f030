/*
 * Defines four mutable record types that keep plain numbers or flags alongside text held in
 * TextBuilder3 objects, exposed through Get/Set or Is/Set method pairs rather than properties.
 * Each type creates its builders in field initializers and then calls Reset from its constructor,
 * so a new instance and a reset instance start from the same defaults. Reset empties the existing
 * builders in place rather than creating new ones. Clone uses MemberwiseClone, which copies fields
 * without running the constructor or Reset.
 */
using System;

namespace CloudStorage2
{
  /// <summary>
  /// Holds a stamp, a level and nine text fields. Text is written with SetTo and read back with
  /// AsString, so any conversion or trimming of the text is whatever TextBuilder3 does.
  /// </summary>
  internal sealed class SessionState : ICloneable
  {
    private long stamp;
    private int level;
    /// <summary>
    /// The builders are created here, before the constructor body runs, so the constructor's Reset
    /// call can reach them; without an initializer, that call would fail on a null field if
    /// TextBuilder3 is a reference type.
    /// </summary>
    private TextBuilder3 firstName = new TextBuilder3();
    private TextBuilder3 description = new TextBuilder3();
    private TextBuilder3 comment = new TextBuilder3();
    private TextBuilder3 label = new TextBuilder3();
    private TextBuilder3 address = new TextBuilder3();
    private TextBuilder3 phone = new TextBuilder3();
    private TextBuilder3 email = new TextBuilder3();
    private TextBuilder3 notes = new TextBuilder3();
    private TextBuilder3 website = new TextBuilder3();

    public SessionState()
    {
      // Running Reset here gives construction the same starting values as any later reset, so the
      // two paths cannot drift apart.
      this.Reset();
    }

    /// <summary>
    /// Sets stamp and level to zero and calls Reset on every builder, reusing the builder objects
    /// that already exist.
    /// </summary>
    public void Reset()
    {
      this.stamp = 0L;
      this.level = 0;
      this.firstName.Reset();
      this.description.Reset();
      this.comment.Reset();
      this.label.Reset();
      this.address.Reset();
      this.phone.Reset();
      this.email.Reset();
      this.notes.Reset();
      this.website.Reset();
    }

    public string GetDescription()
    {
      return this.description.AsString();
    }

    public void SetDescription(string value)
    {
      this.description.SetTo(value);
    }

    public string GetComment()
    {
      return this.comment.AsString();
    }

    public void SetComment(string value)
    {
      this.comment.SetTo(value);
    }

    public string GetFirstName()
    {
      return this.firstName.AsString();
    }

    public void SetFirstName(string value)
    {
      this.firstName.SetTo(value);
    }

    public string GetLabel()
    {
      return this.label.AsString();
    }

    public void SetLabel(string value)
    {
      this.label.SetTo(value);
    }

    public string GetAddress()
    {
      return this.address.AsString();
    }

    public void SetAddress(string value)
    {
      this.address.SetTo(value);
    }

    public string GetPhone()
    {
      return this.phone.AsString();
    }

    public void SetPhone(string value)
    {
      this.phone.SetTo(value);
    }

    public string GetEmail()
    {
      return this.email.AsString();
    }

    public void SetEmail(string value)
    {
      this.email.SetTo(value);
    }

    public string GetNotes()
    {
      return this.notes.AsString();
    }

    public void SetNotes(string value)
    {
      this.notes.SetTo(value);
    }

    public string GetWebsite()
    {
      return this.website.AsString();
    }

    public void SetWebsite(string value)
    {
      this.website.SetTo(value);
    }

    public long GetStamp()
    {
      return this.stamp;
    }

    /// <summary>
    /// The value is stored as given, with no range check, so zero and negative stamps are kept
    /// unchanged.
    /// </summary>
    public void SetStamp(long value)
    {
      this.stamp = value;
    }

    public int GetLevel()
    {
      return this.level;
    }

    public void SetLevel(int value)
    {
      this.level = value;
    }

    /// <summary>
    /// MemberwiseClone copies each field's value, so the clone gets its own stamp and level. Each
    /// builder field in the clone holds what the original's field held, which for a reference type
    /// is the same builder object; then SetDescription on the clone also changes the original's
    /// description.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }

  /// <summary>
  /// Holds four integers, two flags and five text fields, and follows the same Reset and Clone
  /// pattern as SessionState.
  /// </summary>
  internal sealed class ProgressState : ICloneable
  {
    private int count;
    private bool active;
    private int index;
    private bool pinned;
    private int rank;
    private int weight;
    private TextBuilder3 title = new TextBuilder3();
    private TextBuilder3 author = new TextBuilder3();
    private TextBuilder3 publisher = new TextBuilder3();
    private TextBuilder3 summary = new TextBuilder3();
    private TextBuilder3 keywords = new TextBuilder3();

    public ProgressState()
    {
      this.Reset();
    }

    public void Reset()
    {
      this.count = 0;
      this.active = false;
      // Unlike count, rank and weight, index resets to -1 rather than 0, so GetIndex returns -1
      // after construction or Reset until SetIndex is called.
      this.index = -1;
      this.pinned = false;
      this.rank = 0;
      this.weight = 0;
      this.title.Reset();
      this.author.Reset();
      this.publisher.Reset();
      this.summary.Reset();
      this.keywords.Reset();
    }

    public int GetCount()
    {
      return this.count;
    }

    /// <summary>
    /// None of the integer setters in this type validate their input; negative counts, ranks and
    /// weights are stored unchanged.
    /// </summary>
    public void SetCount(int value)
    {
      this.count = value;
    }

    public string GetTitle()
    {
      return this.title.AsString();
    }

    public void SetTitle(string value)
    {
      this.title.SetTo(value);
    }

    public string GetAuthor()
    {
      return this.author.AsString();
    }

    public void SetAuthor(string value)
    {
      this.author.SetTo(value);
    }

    public string GetPublisher()
    {
      return this.publisher.AsString();
    }

    public void SetPublisher(string value)
    {
      this.publisher.SetTo(value);
    }

    public bool IsActive()
    {
      return this.active;
    }

    public void SetActive(bool value)
    {
      this.active = value;
    }

    public int GetIndex()
    {
      return this.index;
    }

    public void SetIndex(int value)
    {
      this.index = value;
    }

    public bool IsPinned()
    {
      return this.pinned;
    }

    public void SetPinned(bool value)
    {
      this.pinned = value;
    }

    public string GetSummary()
    {
      return this.summary.AsString();
    }

    public void SetSummary(string value)
    {
      this.summary.SetTo(value);
    }

    public int GetRank()
    {
      return this.rank;
    }

    public void SetRank(int value)
    {
      this.rank = value;
    }

    public int GetWeight()
    {
      return this.weight;
    }

    public void SetWeight(int value)
    {
      this.weight = value;
    }

    public string GetKeywords()
    {
      return this.keywords.AsString();
    }

    public void SetKeywords(string value)
    {
      this.keywords.SetTo(value);
    }

    /// <summary>
    /// The shallow copy works as in SessionState: the integers and flags are independent in the
    /// copy, while the five text fields copy whatever the original's builder fields hold.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }

  /// <summary>
  /// Holds eight independent flags and two text fields. No setter checks the other flags, so
  /// combinations such as locked and editable can both be true at once.
  /// </summary>
  internal sealed class OptionsState : ICloneable
  {
    private bool enabled;
    private bool visible;
    private bool locked;
    private bool selected;
    private bool editable;
    private bool archived;
    private bool deleted;
    private bool pinned;
    private TextBuilder3 title = new TextBuilder3();
    private TextBuilder3 subtitle = new TextBuilder3();

    public OptionsState()
    {
      this.Reset();
    }

    public void Reset()
    {
      this.enabled = false;
      // Visible and editable reset to true while the other six flags reset to false, so a fresh or
      // reset instance reports IsVisible and IsEditable as true and every other Is method as
      // false.
      this.visible = true;
      this.locked = false;
      this.selected = false;
      this.editable = true;
      this.archived = false;
      this.deleted = false;
      this.pinned = false;
      this.title.Reset();
      this.subtitle.Reset();
    }

    public bool IsEnabled()
    {
      return this.enabled;
    }

    public void SetEnabled(bool value)
    {
      this.enabled = value;
    }

    public bool IsVisible()
    {
      return this.visible;
    }

    public void SetVisible(bool value)
    {
      this.visible = value;
    }

    public bool IsLocked()
    {
      return this.locked;
    }

    public void SetLocked(bool value)
    {
      this.locked = value;
    }

    public bool IsSelected()
    {
      return this.selected;
    }

    public void SetSelected(bool value)
    {
      this.selected = value;
    }

    public bool IsEditable()
    {
      return this.editable;
    }

    public void SetEditable(bool value)
    {
      this.editable = value;
    }

    public bool IsArchived()
    {
      return this.archived;
    }

    public void SetArchived(bool value)
    {
      this.archived = value;
    }

    public bool IsDeleted()
    {
      return this.deleted;
    }

    public void SetDeleted(bool value)
    {
      this.deleted = value;
    }

    public bool IsPinned()
    {
      return this.pinned;
    }

    public void SetPinned(bool value)
    {
      this.pinned = value;
    }

    public string GetTitle()
    {
      return this.title.AsString();
    }

    /// <summary>
    /// The title here belongs to OptionsState and is separate from ProgressState's title; setting
    /// one does not affect the other.
    /// </summary>
    public void SetTitle(string value)
    {
      this.title.SetTo(value);
    }

    public string GetSubtitle()
    {
      return this.subtitle.AsString();
    }

    public void SetSubtitle(string value)
    {
      this.subtitle.SetTo(value);
    }

    /// <summary>
    /// As in the other types, the flags are copied by value, and title and subtitle copy the
    /// original's builder fields as they stand.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }

  /// <summary>
  /// Holds six numbered text slots and no other state, so Reset only empties the six builders.
  /// </summary>
  internal sealed class TextRecord : ICloneable
  {
    private TextBuilder3 line1 = new TextBuilder3();
    private TextBuilder3 line2 = new TextBuilder3();
    private TextBuilder3 line3 = new TextBuilder3();
    private TextBuilder3 line4 = new TextBuilder3();
    private TextBuilder3 line5 = new TextBuilder3();
    private TextBuilder3 line6 = new TextBuilder3();

    public TextRecord()
    {
      this.Reset();
    }

    public void Reset()
    {
      this.line1.Reset();
      this.line2.Reset();
      this.line3.Reset();
      this.line4.Reset();
      this.line5.Reset();
      this.line6.Reset();
    }

    public string GetLine1()
    {
      return this.line1.AsString();
    }

    /// <summary>
    /// Each SetLine method writes only its own builder; setting one slot leaves the other five
    /// unchanged.
    /// </summary>
    public void SetLine1(string value)
    {
      this.line1.SetTo(value);
    }

    public string GetLine2()
    {
      return this.line2.AsString();
    }

    public void SetLine2(string value)
    {
      this.line2.SetTo(value);
    }

    public string GetLine3()
    {
      return this.line3.AsString();
    }

    public void SetLine3(string value)
    {
      this.line3.SetTo(value);
    }

    public string GetLine4()
    {
      return this.line4.AsString();
    }

    public void SetLine4(string value)
    {
      this.line4.SetTo(value);
    }

    public string GetLine5()
    {
      return this.line5.AsString();
    }

    public void SetLine5(string value)
    {
      this.line5.SetTo(value);
    }

    public string GetLine6()
    {
      return this.line6.AsString();
    }

    public void SetLine6(string value)
    {
      this.line6.SetTo(value);
    }

    /// <summary>
    /// The six line fields are copied as they stand by MemberwiseClone; if TextBuilder3 is a
    /// reference type, the clone's lines share builders with the original, so changing a line in
    /// either one changes both.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }
}
