using System;

namespace CloudStorage2
{
	/// <summary>The filters that pick items out of a listing, and how many to return.</summary>
	internal sealed class FilterCriteria
	{
		private string kindFilter = "";
		private string labelFilter = "";
		private int matchMode = 0;
		private string nameFilter = "";
		private string noteFilter = "";
		private string pathFilter = "";
		private int resultLimit = 0;
		private string sourceFilter = "";

		public string GetKindFilter() { return kindFilter; }
		public void SetKindFilter(string value) { kindFilter = value; }
		public string GetLabelFilter() { return labelFilter; }
		public void SetLabelFilter(string value) { labelFilter = value; }
		public int GetMatchMode() { return matchMode; }
		public void SetMatchMode(int value) { matchMode = value; }
		public string GetNameFilter() { return nameFilter; }
		public void SetNameFilter(string value) { nameFilter = value; }
		public string GetNoteFilter() { return noteFilter; }
		public void SetNoteFilter(string value) { noteFilter = value; }
		public string GetPathFilter() { return pathFilter; }
		public int GetResultLimit() { return resultLimit; }
		public void SetResultLimit(int value) { resultLimit = value; }
		public string GetSourceFilter() { return sourceFilter; }
		public void SetSourceFilter(string value) { sourceFilter = value; }

		/// <summary>True when each filter that is set equals the matching value, case ignored.</summary>
		public bool Matches(string name, string kind, string source)
		{
			return Fits(nameFilter, name) && Fits(kindFilter, kind) && Fits(sourceFilter, source);
		}

		private static bool Fits(string filter, string value)
		{
			return string.IsNullOrEmpty(filter) || string.Equals(filter, value, StringComparison.OrdinalIgnoreCase);
		}
	}
}
