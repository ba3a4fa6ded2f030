using System;

namespace CloudStorage2
{
	/// <summary>
	/// A mutable holder for one trade. Numbers sit in plain fields and text sits in per-field
	/// TextBuffer objects that are created once with the record and reused. A record is not safe to
	/// share across threads, because the shown code has no locking.
	/// </summary>
	internal sealed class TradeRecord : ICloneable
	{
		private long ticks;

		private long duration;

		private long offset;

		private int count;

		private long limit;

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
		/// The field initializers run before this constructor body, so every TextBuffer already
		/// exists when Reset calls into it. Moving buffer creation into Reset or after it would
		/// lead to a NullReferenceException here.
		/// </summary>
		public TradeRecord()
		{
			this.Reset();
		}

		/// <summary>
		/// Reset reuses the existing buffers and does not replace them. Because of that, a clone
		/// made earlier through Clone is affected by this call as well.
		/// </summary>
		public void Reset()
		{
			this.ticks = 0L;
			this.duration = 0L;
			this.offset = 0L;
			this.count = 0;
			this.limit = 0L;
			this.customer.Q();
			this.product.Q();
			this.region.Q();
			this.channel.Q();
			this.carrier.Q();
			this.currency.Q();
			this.status.Q();
			this.notes.Q();
			this.reference.Q();
			this.origin.Q();
			this.destination.Q();
			this.label.Q();
		}

		public string GetCustomer()
		{
			return this.customer.R();
		}

		public void SetCustomer(string value)
		{
			this.customer.K(value);
		}

		public string GetProduct()
		{
			return this.product.R();
		}

		public void SetProduct(string value)
		{
			this.product.K(value);
		}

		public string GetRegion()
		{
			return this.region.R();
		}

		public void SetRegion(string value)
		{
			this.region.K(value);
		}

		public string GetChannel()
		{
			return this.channel.R();
		}

		public void SetChannel(string value)
		{
			this.channel.K(value);
		}

		public string GetCarrier()
		{
			return this.carrier.R();
		}

		public void SetCarrier(string value)
		{
			this.carrier.K(value);
		}

		public string GetCurrency()
		{
			return this.currency.R();
		}

		public void SetCurrency(string value)
		{
			this.currency.K(value);
		}

		public string GetStatus()
		{
			return this.status.R();
		}

		public void SetStatus(string value)
		{
			this.status.K(value);
		}

		public string GetNotes()
		{
			return this.notes.R();
		}

		public void SetNotes(string value)
		{
			this.notes.K(value);
		}

		public string GetReference()
		{
			return this.reference.R();
		}

		public void SetReference(string value)
		{
			this.reference.K(value);
		}

		public string GetOrigin()
		{
			return this.origin.R();
		}

		public void SetOrigin(string value)
		{
			this.origin.K(value);
		}

		public string GetDestination()
		{
			return this.destination.R();
		}

		public void SetDestination(string value)
		{
			this.destination.K(value);
		}

		public string GetLabel()
		{
			return this.label.R();
		}

		public void SetLabel(string value)
		{
			this.label.K(value);
		}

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
		/// MemberwiseClone makes a shallow copy. The long and int fields are copied by value, so
		/// changing them on the clone leaves this record unchanged. The TextBuffer fields are
		/// copied as references, so the clone and this record hold the very same twelve buffer
		/// objects. Anything done to a buffer through one record is seen through the other, and
		/// that includes Reset and every text setter.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// A contact record. It is the only record here with CopyFrom, which gives a deep copy of the
	/// text, while Clone shares the text buffers.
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
		/// The numeric fields and active return to 0 and false, and each text buffer is reused in
		/// place. Clones made from this record share these buffers and see the same reset.
		/// </summary>
		public void Reset()
		{
			this.rank = 0;
			this.active = false;
			this.stamp = 0L;
			this.score = 0;
			this.name.Q();
			this.email.Q();
			this.phone.Q();
			this.street.Q();
			this.city.Q();
			this.postal.Q();
			this.country.Q();
			this.website.Q();
			this.fax.Q();
			this.notes.Q();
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
			return this.name.R();
		}

		public void SetName(string value)
		{
			this.name.K(value);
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
			return this.email.R();
		}

		public void SetEmail(string value)
		{
			this.email.K(value);
		}

		public string GetPhone()
		{
			return this.phone.R();
		}

		public void SetPhone(string value)
		{
			this.phone.K(value);
		}

		public string GetStreet()
		{
			return this.street.R();
		}

		public void SetStreet(string value)
		{
			this.street.K(value);
		}

		public string GetCity()
		{
			return this.city.R();
		}

		public void SetCity(string value)
		{
			this.city.K(value);
		}

		public string GetPostal()
		{
			return this.postal.R();
		}

		public void SetPostal(string value)
		{
			this.postal.K(value);
		}

		public string GetCountry()
		{
			return this.country.R();
		}

		public void SetCountry(string value)
		{
			this.country.K(value);
		}

		public string GetWebsite()
		{
			return this.website.R();
		}

		public void SetWebsite(string value)
		{
			this.website.K(value);
		}

		public string GetFax()
		{
			return this.fax.R();
		}

		public void SetFax(string value)
		{
			this.fax.K(value);
		}

		public string GetNotes()
		{
			return this.notes.R();
		}

		public void SetNotes(string value)
		{
			this.notes.K(value);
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
		/// This is a shallow copy. All ten TextBuffer fields are shared with the clone, so use
		/// CopyFrom when the copy needs text that is independent of this record.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Unlike Clone, this method copies each text value as a string into this record's own
		/// buffers, so the two records keep separate TextBuffer instances afterwards. A null
		/// argument throws NullReferenceException at the first getter call, before any field is
		/// written. If an exception is thrown partway through, the fields already copied stay
		/// changed. Any field added to the class must also be added here, or it will silently keep
		/// its old value.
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
	/// A flag record that holds a switch, two integers and five text fields. Clone has the same
	/// shallow-copy rule as TradeRecord.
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
		/// The buffers are reused in place, so this also reaches any clone of this record.
		/// </summary>
		public void Reset()
		{
			this.enabled = false;
			this.level = 0;
			this.weight = 0;
			this.title.Q();
			this.summary.Q();
			this.comment.Q();
			this.tag.Q();
			this.code.Q();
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
			return this.title.R();
		}

		public void SetTitle(string value)
		{
			this.title.K(value);
		}

		public string GetSummary()
		{
			return this.summary.R();
		}

		public void SetSummary(string value)
		{
			this.summary.K(value);
		}

		public string GetComment()
		{
			return this.comment.R();
		}

		public void SetComment(string value)
		{
			this.comment.K(value);
		}

		public string GetTag()
		{
			return this.tag.R();
		}

		public void SetTag(string value)
		{
			this.tag.K(value);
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
			return this.code.R();
		}

		public void SetCode(string value)
		{
			this.code.K(value);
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
		/// Shallow copy: the five TextBuffer fields are shared with the clone.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// A session record. Its time fields use -1 as the reset value, set in Reset.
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

		/// <summary>
		/// Callers should treat -1 in any of the time fields as unset. A fresh record reports -1
		/// from all four time getters until they are given values.
		/// </summary>
		public void Reset()
		{
			this.active = false;

			// The chained assignment gives all four time fields -1, not 0 as the other records
			// use. Code reading a SessionRecord can then treat -1 as "never set", which keeps a
			// real tick value of 0 distinct from the reset state. If this chain is split or
			// reordered, each field must still end at -1.
			this.timeout = (this.endTicks = (this.lastTicks = (this.startTicks = -1L)));
			this.user.Q();
			this.token.Q();
			this.agent.Q();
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

		public void SetStartTicks(long value)
		{
			this.startTicks = value;
		}

		public string GetUser()
		{
			return this.user.R();
		}

		public void SetUser(string value)
		{
			this.user.K(value);
		}

		public string GetToken()
		{
			return this.token.R();
		}

		public void SetToken(string value)
		{
			this.token.K(value);
		}

		public string GetAgent()
		{
			return this.agent.R();
		}

		public void SetAgent(string value)
		{
			this.agent.K(value);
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
		/// This is a shallow copy. The bool and long fields are independent in the clone, but user,
		/// token and agent are the same TextBuffer instances as in this record. Resetting either
		/// session record therefore reaches the text buffers of both.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// A status record with a ready flag, a retry count and three text fields.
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

		public void Reset()
		{
			this.ready = false;
			this.retries = 0;
			this.message.Q();
			this.source.Q();
			this.target.Q();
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
			return this.message.R();
		}

		public void SetMessage(string value)
		{
			this.message.K(value);
		}

		public string GetSource()
		{
			return this.source.R();
		}

		public void SetSource(string value)
		{
			this.source.K(value);
		}

		public string GetTarget()
		{
			return this.target.R();
		}

		public void SetTarget(string value)
		{
			this.target.K(value);
		}

		public int GetRetries()
		{
			return this.retries;
		}

		public void SetRetries(int value)
		{
			this.retries = value;
		}

		/// <summary>
		/// Shallow copy: message, source and target are shared with the clone.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// A counter record. Nothing here keeps failed or skipped at or below total, and nothing keeps
	/// any count non-negative. Callers must check these themselves if they rely on them.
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
			this.first.Q();
			this.second.Q();
			this.third.Q();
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

		public int GetTotal()
		{
			return this.total;
		}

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
		/// Shallow copy: the counts are independent in the clone, but first, second and third are
		/// shared with it.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// A bibliographic detail record with sixteen text fields and four flags named only by letter.
	/// The meaning of each flag is set by the callers and not by this class.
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
		/// Every field set in this method must match the field list of the class. A field missed
		/// here would carry stale data when a record is reused.
		/// </summary>
		public void Reset()
		{
			this.flagA = false;
			this.number = 0L;
			this.flagB = false;
			this.flagC = false;
			this.level = 0;
			this.flagD = false;
			this.title.Q();
			this.subtitle.Q();
			this.author.Q();
			this.editor.Q();
			this.publisher.Q();
			this.isbn.Q();
			this.edition.Q();
			this.series.Q();
			this.volume.Q();
			this.language.Q();
			this.genre.Q();
			this.summary.Q();
			this.keywords.Q();
			this.url.Q();
			this.license.Q();
			this.notes.Q();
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
			return this.title.R();
		}

		public void SetTitle(string value)
		{
			this.title.K(value);
		}

		public string GetSubtitle()
		{
			return this.subtitle.R();
		}

		public void SetSubtitle(string value)
		{
			this.subtitle.K(value);
		}

		public string GetAuthor()
		{
			return this.author.R();
		}

		public void SetAuthor(string value)
		{
			this.author.K(value);
		}

		public string GetEditor()
		{
			return this.editor.R();
		}

		public void SetEditor(string value)
		{
			this.editor.K(value);
		}

		public string GetPublisher()
		{
			return this.publisher.R();
		}

		public void SetPublisher(string value)
		{
			this.publisher.K(value);
		}

		public string GetIsbn()
		{
			return this.isbn.R();
		}

		public void SetIsbn(string value)
		{
			this.isbn.K(value);
		}

		public string GetEdition()
		{
			return this.edition.R();
		}

		public void SetEdition(string value)
		{
			this.edition.K(value);
		}

		public string GetSeries()
		{
			return this.series.R();
		}

		public void SetSeries(string value)
		{
			this.series.K(value);
		}

		public string GetVolume()
		{
			return this.volume.R();
		}

		public void SetVolume(string value)
		{
			this.volume.K(value);
		}

		public string GetLanguage()
		{
			return this.language.R();
		}

		public void SetLanguage(string value)
		{
			this.language.K(value);
		}

		public string GetGenre()
		{
			return this.genre.R();
		}

		public void SetGenre(string value)
		{
			this.genre.K(value);
		}

		public string GetSummary()
		{
			return this.summary.R();
		}

		public void SetSummary(string value)
		{
			this.summary.K(value);
		}

		public string GetKeywords()
		{
			return this.keywords.R();
		}

		public void SetKeywords(string value)
		{
			this.keywords.K(value);
		}

		public string GetUrl()
		{
			return this.url.R();
		}

		public void SetUrl(string value)
		{
			this.url.K(value);
		}

		public long GetNumber()
		{
			return this.number;
		}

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
			return this.license.R();
		}

		public void SetLicense(string value)
		{
			this.license.K(value);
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
			return this.notes.R();
		}

		public void SetNotes(string value)
		{
			this.notes.K(value);
		}

		/// <summary>
		/// Shallow copy: all sixteen TextBuffer fields are shared with the clone.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>
	/// A summary record. Nothing here relates count to total, so either value may be larger than
	/// the other.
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
		/// The buffers are reused in place, so any clone sees this reset.
		/// </summary>
		public void Reset()
		{
			this.count = 0;
			this.closed = false;
			this.total = 0;
			this.caption.Q();
			this.footer.Q();
			this.remark.Q();
		}

		public int GetCount()
		{
			return this.count;
		}

		public void SetCount(int value)
		{
			this.count = value;
		}

		public string GetCaption()
		{
			return this.caption.R();
		}

		public void SetCaption(string value)
		{
			this.caption.K(value);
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
			return this.footer.R();
		}

		public void SetFooter(string value)
		{
			this.footer.K(value);
		}

		public string GetRemark()
		{
			return this.remark.R();
		}

		public void SetRemark(string value)
		{
			this.remark.K(value);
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
		/// Shallow copy: caption, footer and remark are shared with the clone.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}
}
