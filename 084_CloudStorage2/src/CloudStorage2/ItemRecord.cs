using System;

namespace CloudStorage2
{
	/// <summary>The metadata fields of one item of a drive listing.</summary>
	internal sealed partial class ItemRecord
	{
		private string author = "";
		private string banner = "";
		private string caption = "";
		private string category = "";
		private string channel = "";
		private string edition = "";
		private string footer = "";
		private string keyword = "";
		private string label = "";
		private string language = "";
		private string origin = "";
		private string region = "";
		private int revision = 0;
		private string source = "";
		private string subtitle = "";
		private long timestamp = 0;
		private string title = "";
		private string url = "";
		private bool enabled = false;
		private bool locked = false;
		private string comment = "";
		private string format = "";
		private bool hidden = false;
		private string license = "";
		private int priority = 0;
		private int sequence = 0;
		private string summary = "";
		private string theme = "";

		public string GetAuthor() { return author; }
		public void SetAuthor(string value) { author = value; }
		public string GetBanner() { return banner; }
		public void SetBanner(string value) { banner = value; }
		public string GetCaption() { return caption; }
		public void SetCaption(string value) { caption = value; }
		public string GetCategory() { return category; }
		public void SetCategory(string value) { category = value; }
		public string GetChannel() { return channel; }
		public void SetChannel(string value) { channel = value; }
		public string GetEdition() { return edition; }
		public void SetEdition(string value) { edition = value; }
		public string GetFooter() { return footer; }
		public void SetFooter(string value) { footer = value; }
		public string GetKeyword() { return keyword; }
		public void SetKeyword(string value) { keyword = value; }
		public string GetLabel() { return label; }
		public void SetLabel(string value) { label = value; }
		public string GetLanguage() { return language; }
		public void SetLanguage(string value) { language = value; }
		public string GetOrigin() { return origin; }
		public void SetOrigin(string value) { origin = value; }
		public string GetRegion() { return region; }
		public void SetRegion(string value) { region = value; }
		public int GetRevision() { return revision; }
		public void SetRevision(int value) { revision = value; }
		public string GetSource() { return source; }
		public void SetSource(string value) { source = value; }
		public string GetSubtitle() { return subtitle; }
		public void SetSubtitle(string value) { subtitle = value; }
		public long GetTimestamp() { return timestamp; }
		public void SetTimestamp(long value) { timestamp = value; }
		public string GetTitle() { return title; }
		public void SetTitle(string value) { title = value; }
		public string GetUrl() { return url; }
		public void SetUrl(string value) { url = value; }
		public bool IsEnabled() { return enabled; }
		public void SetEnabled(bool value) { enabled = value; }
		public bool IsLocked() { return locked; }
		public void SetLocked(bool value) { locked = value; }
		public void SetComment(string value) { comment = value; }
		public void SetFormat(string value) { format = value; }
		public void SetHidden(bool value) { hidden = value; }
		public void SetLicense(string value) { license = value; }
		public void SetPriority(int value) { priority = value; }
		public void SetSequence(int value) { sequence = value; }
		public void SetSummary(string value) { summary = value; }
		public void SetTheme(string value) { theme = value; }

		public void CopyFrom(ItemRecord other)
		{
			author = other.author;
			banner = other.banner;
			caption = other.caption;
			category = other.category;
			channel = other.channel;
			edition = other.edition;
			footer = other.footer;
			keyword = other.keyword;
			label = other.label;
			language = other.language;
			origin = other.origin;
			region = other.region;
			revision = other.revision;
			source = other.source;
			subtitle = other.subtitle;
			timestamp = other.timestamp;
			title = other.title;
			url = other.url;
			enabled = other.enabled;
			locked = other.locked;
			comment = other.comment;
			format = other.format;
			hidden = other.hidden;
			license = other.license;
			priority = other.priority;
			sequence = other.sequence;
			summary = other.summary;
			theme = other.theme;
		}
	}
}
