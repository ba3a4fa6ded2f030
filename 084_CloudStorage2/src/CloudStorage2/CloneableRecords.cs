/*
 * Defines eight mutable record types, each holding some numeric or boolean fields plus text fields
 * that live in their own TextBuffer objects and are read with AsString and written with SetTo.
 * Every class follows the same sequence: field initializers allocate the buffers, the constructor
 * calls Reset to bring every field to its starting value, get/set pairs expose each field, and
 * Clone returns a MemberwiseClone. Reset is public, so an existing instance can be cleared and
 * reused. ContactRecord2 alone adds CopyFrom, which copies values field by field through the
 * accessors. SessionRecord resets its tick and timeout fields to -1 where the other records use
 * zero.
 */
using System;

namespace CloudStorage2
{
	/// <summary>
	/// Holds five numeric fields (four long, one int) and twelve text fields, each text field
	/// backed by its own TextBuffer.
	/// </summary>
	internal sealed class TradeRecord : ICloneable
	{
		private long ticks;

		private long duration;

		private long offset;

		private int count;

		private long limit;

		/// <summary>
		/// Each buffer is created once by its initializer and never reassigned by this class, so
		/// the getters, setters and Reset all act on that same instance for the record's lifetime.
		/// </summary>
		private TextBuffer customer = new TextBuffer();

		private TextBuffer product = new TextBuffer();

		private TextBuffer region = new TextBuffer();

		private TextBuffer channel = new TextBuffer();

		private TextBuffer carrier = new TextBuffer();

		private TextBuffer currency = new TextBuffer();

		private TextBuffer status = new TextBuffer();

		private TextBuffer notes = new TextBuffer();

		private TextBuffer reference = new TextBuffer();

		private TextBuffer origin = new TextBuffer();

		private TextBuffer destination = new TextBuffer();

		private TextBuffer label = new TextBuffer();

		/// <summary>
		/// Field initializers run before this body, so every buffer already exists when Reset calls
		/// Reset on it.
		/// </summary>
		public TradeRecord()
		{
			this.Reset();
		}

		/// <summary>
		/// Puts every numeric field back to zero and asks each buffer to clear itself; the buffer
		/// objects are kept, not replaced, so a reused record allocates no new buffers.
		/// </summary>
		public void Reset()
		{
			this.ticks = 0L;
			this.duration = 0L;
			this.offset = 0L;
			this.count = 0;
			this.limit = 0L;
			this.customer.Reset();
			this.product.Reset();
			this.region.Reset();
			this.channel.Reset();
			this.carrier.Reset();
			this.currency.Reset();
			this.status.Reset();
			this.notes.Reset();
			this.reference.Reset();
			this.origin.Reset();
			this.destination.Reset();
			this.label.Reset();
		}

		/// <summary>
		/// Text getters return the buffer's current contents through AsString rather than the
		/// buffer itself, and text setters hand the value to SetTo; how an empty or null value is
		/// stored is decided by TextBuffer.
		/// </summary>
		public string GetCustomer()
		{
			return this.customer.AsString();
		}

		public void SetCustomer(string value)
		{
			this.customer.SetTo(value);
		}

		public string GetProduct()
		{
			return this.product.AsString();
		}

		public void SetProduct(string value)
		{
			this.product.SetTo(value);
		}

		public string GetRegion()
		{
			return this.region.AsString();
		}

		public void SetRegion(string value)
		{
			this.region.SetTo(value);
		}

		public string GetChannel()
		{
			return this.channel.AsString();
		}

		public void SetChannel(string value)
		{
			this.channel.SetTo(value);
		}

		public string GetCarrier()
		{
			return this.carrier.AsString();
		}

		public void SetCarrier(string value)
		{
			this.carrier.SetTo(value);
		}

		public string GetCurrency()
		{
			return this.currency.AsString();
		}

		public void SetCurrency(string value)
		{
			this.currency.SetTo(value);
		}

		public string GetStatus()
		{
			return this.status.AsString();
		}

		public void SetStatus(string value)
		{
			this.status.SetTo(value);
		}

		public string GetNotes()
		{
			return this.notes.AsString();
		}

		public void SetNotes(string value)
		{
			this.notes.SetTo(value);
		}

		public string GetReference()
		{
			return this.reference.AsString();
		}

		public void SetReference(string value)
		{
			this.reference.SetTo(value);
		}

		public string GetOrigin()
		{
			return this.origin.AsString();
		}

		public void SetOrigin(string value)
		{
			this.origin.SetTo(value);
		}

		public string GetDestination()
		{
			return this.destination.AsString();
		}

		public void SetDestination(string value)
		{
			this.destination.SetTo(value);
		}

		public string GetLabel()
		{
			return this.label.AsString();
		}

		public void SetLabel(string value)
		{
			this.label.SetTo(value);
		}

		/// <summary>
		/// Numeric accessors store and return the value exactly as given, with no range or sign
		/// check, so any long, including negative values, is accepted.
		/// </summary>
		public long GetTicks()
		{
			return this.ticks;
		}

		public void SetTicks(long value)
		{
			this.ticks = value;
		}

		public long GetDuration()
		{
			return this.duration;
		}

		public void SetDuration(long value)
		{
			this.duration = value;
		}

		public long GetOffset()
		{
			return this.offset;
		}

		public void SetOffset(long value)
		{
			this.offset = value;
		}

		public int GetCount()
		{
			return this.count;
		}

		public void SetCount(int value)
		{
			this.count = value;
		}

		public long GetLimit()
		{
			return this.limit;
		}

		public void SetLimit(long value)
		{
			this.limit = value;
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy: each field's value is copied, so the numeric
		/// fields of the clone are independent. The TextBuffer fields are copied as field values
		/// too, which for a class type means the clone and the original point at the same buffers,
		/// so a text setter called on one would show through the other. The result is typed object
		/// and must be cast back to TradeRecord.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// Holds four scalar fields (rank, active flag, stamp, score) and ten text fields backed by
	/// TextBuffer.
	/// </summary>
	internal sealed class ContactRecord2 : ICloneable
	{
		private int rank;

		private bool active;

		private long stamp;

		private int score;

		private TextBuffer name = new TextBuffer();

		private TextBuffer email = new TextBuffer();

		private TextBuffer phone = new TextBuffer();

		private TextBuffer street = new TextBuffer();

		private TextBuffer city = new TextBuffer();

		private TextBuffer postal = new TextBuffer();

		private TextBuffer country = new TextBuffer();

		private TextBuffer website = new TextBuffer();

		private TextBuffer fax = new TextBuffer();

		private TextBuffer notes = new TextBuffer();

		public ContactRecord2()
		{
			this.Reset();
		}

		/// <summary>
		/// Returns rank, stamp and score to zero and active to false, then clears the ten buffers
		/// in place without replacing them.
		/// </summary>
		public void Reset()
		{
			this.rank = 0;
			this.active = false;
			this.stamp = 0L;
			this.score = 0;
			this.name.Reset();
			this.email.Reset();
			this.phone.Reset();
			this.street.Reset();
			this.city.Reset();
			this.postal.Reset();
			this.country.Reset();
			this.website.Reset();
			this.fax.Reset();
			this.notes.Reset();
		}

		public int GetRank()
		{
			return this.rank;
		}

		public void SetRank(int value)
		{
			this.rank = value;
		}

		public string GetName()
		{
			return this.name.AsString();
		}

		public void SetName(string value)
		{
			this.name.SetTo(value);
		}

		public bool GetActive()
		{
			return this.active;
		}

		public void SetActive(bool value)
		{
			this.active = value;
		}

		public string GetEmail()
		{
			return this.email.AsString();
		}

		public void SetEmail(string value)
		{
			this.email.SetTo(value);
		}

		public string GetPhone()
		{
			return this.phone.AsString();
		}

		public void SetPhone(string value)
		{
			this.phone.SetTo(value);
		}

		public string GetStreet()
		{
			return this.street.AsString();
		}

		public void SetStreet(string value)
		{
			this.street.SetTo(value);
		}

		public string GetCity()
		{
			return this.city.AsString();
		}

		public void SetCity(string value)
		{
			this.city.SetTo(value);
		}

		public string GetPostal()
		{
			return this.postal.AsString();
		}

		public void SetPostal(string value)
		{
			this.postal.SetTo(value);
		}

		public string GetCountry()
		{
			return this.country.AsString();
		}

		public void SetCountry(string value)
		{
			this.country.SetTo(value);
		}

		public string GetWebsite()
		{
			return this.website.AsString();
		}

		public void SetWebsite(string value)
		{
			this.website.SetTo(value);
		}

		public string GetFax()
		{
			return this.fax.AsString();
		}

		public void SetFax(string value)
		{
			this.fax.SetTo(value);
		}

		public string GetNotes()
		{
			return this.notes.AsString();
		}

		public void SetNotes(string value)
		{
			this.notes.SetTo(value);
		}

		public long GetStamp()
		{
			return this.stamp;
		}

		public void SetStamp(long value)
		{
			this.stamp = value;
		}

		public int GetScore()
		{
			return this.score;
		}

		public void SetScore(int value)
		{
			this.score = value;
		}

		/// <summary>
		/// Shallow copy, as in the other records; use CopyFrom instead when two existing records
		/// must end with equal values but keep their own buffers.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Copies all fourteen fields from other through its getters into this record's setters, so
		/// text travels as a string from other's buffer into this record's buffer via SetTo and no
		/// buffer object moves between the two records. For example, after copying a record with
		/// rank 3 and name "A", this record reports rank 3 and name "A". The steps are independent
		/// of one another, so their order does not matter. other must not be null: the first call,
		/// other.GetRank(), would then throw a NullReferenceException before anything has been
		/// changed. Passing this record itself writes back the values it already holds.
		/// </summary>
		public void CopyFrom(ContactRecord2 other)
		{
			this.SetRank(other.GetRank());
			this.SetName(other.GetName());
			this.SetActive(other.GetActive());
			this.SetEmail(other.GetEmail());
			this.SetPhone(other.GetPhone());
			this.SetStreet(other.GetStreet());
			this.SetCity(other.GetCity());
			this.SetPostal(other.GetPostal());
			this.SetCountry(other.GetCountry());
			this.SetWebsite(other.GetWebsite());
			this.SetFax(other.GetFax());
			this.SetNotes(other.GetNotes());
			this.SetStamp(other.GetStamp());
			this.SetScore(other.GetScore());
		}
	}

	/// <summary>
	/// Holds an enabled flag, two int fields (level and weight) and five text fields backed by
	/// TextBuffer.
	/// </summary>
	internal sealed class FlagRecord : ICloneable
	{
		private bool enabled;

		private int level;

		private int weight;

		private TextBuffer title = new TextBuffer();

		private TextBuffer summary = new TextBuffer();

		private TextBuffer comment = new TextBuffer();

		private TextBuffer tag = new TextBuffer();

		private TextBuffer code = new TextBuffer();

		public FlagRecord()
		{
			this.Reset();
		}

		/// <summary>
		/// Clears the three scalar fields to false and zero and empties the five buffers in place.
		/// </summary>
		public void Reset()
		{
			this.enabled = false;
			this.level = 0;
			this.weight = 0;
			this.title.Reset();
			this.summary.Reset();
			this.comment.Reset();
			this.tag.Reset();
			this.code.Reset();
		}

		public bool GetEnabled()
		{
			return this.enabled;
		}

		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		public string GetTitle()
		{
			return this.title.AsString();
		}

		public void SetTitle(string value)
		{
			this.title.SetTo(value);
		}

		public string GetSummary()
		{
			return this.summary.AsString();
		}

		public void SetSummary(string value)
		{
			this.summary.SetTo(value);
		}

		public string GetComment()
		{
			return this.comment.AsString();
		}

		public void SetComment(string value)
		{
			this.comment.SetTo(value);
		}

		public string GetTag()
		{
			return this.tag.AsString();
		}

		public void SetTag(string value)
		{
			this.tag.SetTo(value);
		}

		public int GetLevel()
		{
			return this.level;
		}

		public void SetLevel(int value)
		{
			this.level = value;
		}

		public string GetCode()
		{
			return this.code.AsString();
		}

		public void SetCode(string value)
		{
			this.code.SetTo(value);
		}

		public int GetWeight()
		{
			return this.weight;
		}

		public void SetWeight(int value)
		{
			this.weight = value;
		}

		/// <summary>
		/// Shallow copy: scalars are duplicated, while the five TextBuffer fields are copied as
		/// references, so the clone and the original share those buffers.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// Holds an active flag, four long fields for start, last and end ticks and a timeout, and
	/// three text fields backed by TextBuffer.
	/// </summary>
	internal sealed class SessionRecord : ICloneable
	{
		private bool active;

		private long startTicks;

		private long lastTicks;

		private long endTicks;

		private long timeout;

		private TextBuffer user = new TextBuffer();

		private TextBuffer token = new TextBuffer();

		private TextBuffer agent = new TextBuffer();

		public SessionRecord()
		{
			this.Reset();
		}

		public void Reset()
		{
			this.active = false;

			// The chained assignment evaluates from the right: startTicks receives -1 first, and
			// that value flows on into lastTicks, endTicks and timeout, so all four end at -1.
			// Unlike the zero defaults of the other records, a new or reset session therefore
			// reports -1 from GetStartTicks, GetLastTicks, GetEndTicks and GetTimeout, and code
			// testing for an untouched session must compare with -1, not 0.
			this.timeout = (this.endTicks = (this.lastTicks = (this.startTicks = -1L)));
			this.user.Reset();
			this.token.Reset();
			this.agent.Reset();
		}

		public bool GetActive()
		{
			return this.active;
		}

		public void SetActive(bool value)
		{
			this.active = value;
		}

		public long GetStartTicks()
		{
			return this.startTicks;
		}

		/// <summary>
		/// The tick setters are independent; nothing here keeps startTicks, lastTicks and endTicks
		/// in order or checks them against timeout, so any combination of values can be stored.
		/// </summary>
		public void SetStartTicks(long value)
		{
			this.startTicks = value;
		}

		public string GetUser()
		{
			return this.user.AsString();
		}

		public void SetUser(string value)
		{
			this.user.SetTo(value);
		}

		public string GetToken()
		{
			return this.token.AsString();
		}

		public void SetToken(string value)
		{
			this.token.SetTo(value);
		}

		public string GetAgent()
		{
			return this.agent.AsString();
		}

		public void SetAgent(string value)
		{
			this.agent.SetTo(value);
		}

		public long GetLastTicks()
		{
			return this.lastTicks;
		}

		public void SetLastTicks(long value)
		{
			this.lastTicks = value;
		}

		public long GetEndTicks()
		{
			return this.endTicks;
		}

		public void SetEndTicks(long value)
		{
			this.endTicks = value;
		}

		public long GetTimeout()
		{
			return this.timeout;
		}

		public void SetTimeout(long value)
		{
			this.timeout = value;
		}

		/// <summary>
		/// Shallow copy: the tick values and flag are duplicated, while the user, token and agent
		/// buffers are copied as references and shared with the original.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// Holds a ready flag, a retry count and three text fields backed by TextBuffer.
	/// </summary>
	internal sealed class StatusRecord : ICloneable
	{
		private bool ready;

		private int retries;

		private TextBuffer message = new TextBuffer();

		private TextBuffer source = new TextBuffer();

		private TextBuffer target = new TextBuffer();

		public StatusRecord()
		{
			this.Reset();
		}

		/// <summary>
		/// Sets ready to false and retries to zero, then empties the message, source and target
		/// buffers in place.
		/// </summary>
		public void Reset()
		{
			this.ready = false;
			this.retries = 0;
			this.message.Reset();
			this.source.Reset();
			this.target.Reset();
		}

		public bool GetReady()
		{
			return this.ready;
		}

		public void SetReady(bool value)
		{
			this.ready = value;
		}

		public string GetMessage()
		{
			return this.message.AsString();
		}

		public void SetMessage(string value)
		{
			this.message.SetTo(value);
		}

		public string GetSource()
		{
			return this.source.AsString();
		}

		public void SetSource(string value)
		{
			this.source.SetTo(value);
		}

		public string GetTarget()
		{
			return this.target.AsString();
		}

		public void SetTarget(string value)
		{
			this.target.SetTo(value);
		}

		public int GetRetries()
		{
			return this.retries;
		}

		/// <summary>
		/// Stores the count as given; no increment or bound is applied here, so callers doing
		/// retries must read, adjust and set the value themselves.
		/// </summary>
		public void SetRetries(int value)
		{
			this.retries = value;
		}

		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// Holds an active flag, three int counters and three text fields backed by TextBuffer.
	/// </summary>
	internal sealed class CounterRecord : ICloneable
	{
		private bool active;

		private int total;

		private int failed;

		private int skipped;

		private TextBuffer first = new TextBuffer();

		private TextBuffer second = new TextBuffer();

		private TextBuffer third = new TextBuffer();

		public CounterRecord()
		{
			this.Reset();
		}

		public void Reset()
		{
			this.active = false;
			this.total = 0;
			this.failed = 0;
			this.skipped = 0;
			this.first.Reset();
			this.second.Reset();
			this.third.Reset();
		}

		public bool GetActive()
		{
			return this.active;
		}

		public void SetActive(bool value)
		{
			this.active = value;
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

		public int GetTotal()
		{
			return this.total;
		}

		/// <summary>
		/// Total, failed and skipped are each set independently and no relation is enforced, so
		/// failed plus skipped can exceed total, or any of them can be negative.
		/// </summary>
		public void SetTotal(int value)
		{
			this.total = value;
		}

		public int GetFailed()
		{
			return this.failed;
		}

		public void SetFailed(int value)
		{
			this.failed = value;
		}

		public int GetSkipped()
		{
			return this.skipped;
		}

		public void SetSkipped(int value)
		{
			this.skipped = value;
		}

		/// <summary>
		/// Shallow copy: the counters are duplicated, while the first, second and third buffers are
		/// copied as references and shared with the original.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// Holds six scalar fields (four boolean flags, a long number and an int level) and sixteen
	/// text fields, each backed by its own TextBuffer.
	/// </summary>
	internal sealed class DetailRecord : ICloneable
	{
		private bool flagA;

		private long number;

		private bool flagB;

		private bool flagC;

		private int level;

		private bool flagD;

		private TextBuffer title = new TextBuffer();

		private TextBuffer subtitle = new TextBuffer();

		private TextBuffer author = new TextBuffer();

		private TextBuffer editor = new TextBuffer();

		private TextBuffer publisher = new TextBuffer();

		private TextBuffer isbn = new TextBuffer();

		private TextBuffer edition = new TextBuffer();

		private TextBuffer series = new TextBuffer();

		private TextBuffer volume = new TextBuffer();

		private TextBuffer language = new TextBuffer();

		private TextBuffer genre = new TextBuffer();

		private TextBuffer summary = new TextBuffer();

		private TextBuffer keywords = new TextBuffer();

		private TextBuffer url = new TextBuffer();

		private TextBuffer license = new TextBuffer();

		private TextBuffer notes = new TextBuffer();

		public DetailRecord()
		{
			this.Reset();
		}

		/// <summary>
		/// Resets the six scalar fields in their declaration order, flags to false and number and
		/// level to zero, then clears all sixteen buffers in place.
		/// </summary>
		public void Reset()
		{
			this.flagA = false;
			this.number = 0L;
			this.flagB = false;
			this.flagC = false;
			this.level = 0;
			this.flagD = false;
			this.title.Reset();
			this.subtitle.Reset();
			this.author.Reset();
			this.editor.Reset();
			this.publisher.Reset();
			this.isbn.Reset();
			this.edition.Reset();
			this.series.Reset();
			this.volume.Reset();
			this.language.Reset();
			this.genre.Reset();
			this.summary.Reset();
			this.keywords.Reset();
			this.url.Reset();
			this.license.Reset();
			this.notes.Reset();
		}

		public bool GetFlagA()
		{
			return this.flagA;
		}

		public void SetFlagA(bool value)
		{
			this.flagA = value;
		}

		public string GetTitle()
		{
			return this.title.AsString();
		}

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

		public string GetAuthor()
		{
			return this.author.AsString();
		}

		public void SetAuthor(string value)
		{
			this.author.SetTo(value);
		}

		public string GetEditor()
		{
			return this.editor.AsString();
		}

		public void SetEditor(string value)
		{
			this.editor.SetTo(value);
		}

		public string GetPublisher()
		{
			return this.publisher.AsString();
		}

		public void SetPublisher(string value)
		{
			this.publisher.SetTo(value);
		}

		public string GetIsbn()
		{
			return this.isbn.AsString();
		}

		public void SetIsbn(string value)
		{
			this.isbn.SetTo(value);
		}

		public string GetEdition()
		{
			return this.edition.AsString();
		}

		public void SetEdition(string value)
		{
			this.edition.SetTo(value);
		}

		public string GetSeries()
		{
			return this.series.AsString();
		}

		public void SetSeries(string value)
		{
			this.series.SetTo(value);
		}

		public string GetVolume()
		{
			return this.volume.AsString();
		}

		public void SetVolume(string value)
		{
			this.volume.SetTo(value);
		}

		public string GetLanguage()
		{
			return this.language.AsString();
		}

		public void SetLanguage(string value)
		{
			this.language.SetTo(value);
		}

		public string GetGenre()
		{
			return this.genre.AsString();
		}

		public void SetGenre(string value)
		{
			this.genre.SetTo(value);
		}

		public string GetSummary()
		{
			return this.summary.AsString();
		}

		public void SetSummary(string value)
		{
			this.summary.SetTo(value);
		}

		public string GetKeywords()
		{
			return this.keywords.AsString();
		}

		public void SetKeywords(string value)
		{
			this.keywords.SetTo(value);
		}

		public string GetUrl()
		{
			return this.url.AsString();
		}

		public void SetUrl(string value)
		{
			this.url.SetTo(value);
		}

		public long GetNumber()
		{
			return this.number;
		}

		/// <summary>
		/// Number and level are stored as given; the flags and level are not linked, so setting one
		/// never changes another.
		/// </summary>
		public void SetNumber(long value)
		{
			this.number = value;
		}

		public bool GetFlagB()
		{
			return this.flagB;
		}

		public void SetFlagB(bool value)
		{
			this.flagB = value;
		}

		public string GetLicense()
		{
			return this.license.AsString();
		}

		public void SetLicense(string value)
		{
			this.license.SetTo(value);
		}

		public bool GetFlagC()
		{
			return this.flagC;
		}

		public void SetFlagC(bool value)
		{
			this.flagC = value;
		}

		public int GetLevel()
		{
			return this.level;
		}

		public void SetLevel(int value)
		{
			this.level = value;
		}

		public bool GetFlagD()
		{
			return this.flagD;
		}

		public void SetFlagD(bool value)
		{
			this.flagD = value;
		}

		public string GetNotes()
		{
			return this.notes.AsString();
		}

		public void SetNotes(string value)
		{
			this.notes.SetTo(value);
		}

		/// <summary>
		/// Shallow copy: the six scalar fields are duplicated, while the sixteen buffers are copied
		/// as references and shared with the original.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// Holds an int count, a closed flag, an int total and three text fields backed by TextBuffer.
	/// </summary>
	internal sealed class SummaryRecord : ICloneable
	{
		private int count;

		private bool closed;

		private int total;

		private TextBuffer caption = new TextBuffer();

		private TextBuffer footer = new TextBuffer();

		private TextBuffer remark = new TextBuffer();

		public SummaryRecord()
		{
			this.Reset();
		}

		/// <summary>
		/// Sets count and total to zero and closed to false, then empties the caption, footer and
		/// remark buffers in place.
		/// </summary>
		public void Reset()
		{
			this.count = 0;
			this.closed = false;
			this.total = 0;
			this.caption.Reset();
			this.footer.Reset();
			this.remark.Reset();
		}

		public int GetCount()
		{
			return this.count;
		}

		/// <summary>
		/// Count and total are independent fields; neither setter checks or updates the other, and
		/// setting closed does not block later changes to either.
		/// </summary>
		public void SetCount(int value)
		{
			this.count = value;
		}

		public string GetCaption()
		{
			return this.caption.AsString();
		}

		public void SetCaption(string value)
		{
			this.caption.SetTo(value);
		}

		public bool GetClosed()
		{
			return this.closed;
		}

		public void SetClosed(bool value)
		{
			this.closed = value;
		}

		public string GetFooter()
		{
			return this.footer.AsString();
		}

		public void SetFooter(string value)
		{
			this.footer.SetTo(value);
		}

		public string GetRemark()
		{
			return this.remark.AsString();
		}

		public void SetRemark(string value)
		{
			this.remark.SetTo(value);
		}

		public int GetTotal()
		{
			return this.total;
		}

		public void SetTotal(int value)
		{
			this.total = value;
		}

		/// <summary>
		/// Shallow copy: count, total and closed are duplicated, while the caption, footer and
		/// remark buffers are copied as references and shared with the original.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}
}
