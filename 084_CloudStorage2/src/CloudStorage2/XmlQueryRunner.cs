using System;

namespace CloudStorage2
{
	internal abstract class XmlQueryRunner : TransferEngine
	{
		/// <summary>
		/// Target of every Write* helper; GetStartByte resets it and turns it back on.
		/// </summary>
		protected internal JsonStreamConverter Staging;
		/// <summary>
		/// Holds the parsed response; RemoveExpiredCookies resets it before each new body is
		/// loaded.
		/// </summary>
		protected internal JsonStreamConverter Current;
		/// <summary>
		/// Shared scratch buffer, so each parse through it overwrites the text left by the previous
		/// call.
		/// </summary>
		private TextBuilder3 textBuffer = new TextBuilder3();

		public XmlQueryRunner(object ae, object ai) : base(ae, ai)
		{
			Staging = new JsonStreamConverter(ae, ai);
			Current = new JsonStreamConverter(ae, ai);
			// Both converters must exist before this call, because InitializeState resets each of
			// them.
			InitializeState();
		}

		private void InitializeState()
		{
			GetStartByte();
			RemoveExpiredCookies();
			textBuffer.Reset();
		}

		public ObjectList2 GetLocalFilePath()
		{
			return Current.GetNodeContext();
		}

		public int GetLocalPath()
		{
			return Current.GetLevel();
		}

		public string GetLocalFileStore()
		{
			return Current.GetElementName();
		}

		public string ReceiveAsync()
		{
			return Current.GetXPath();
		}

		public string GetPostData()
		{
			return Current.GetNamespace();
		}

		public void ReadTextAsync(string ae)
		{
			Current.SetElementName(ae);
		}

		public string GetSubTree()
		{
			return Current.GetLastError();
		}

		public string GetEncryptionKey()
		{
			return Current.GetErrorMessage();
		}

		public virtual void SetAccessToken(string ae)
		{
			// An empty token clears the header instead of sending a bare "Bearer " prefix.
			SetAuthorizationHeader(StringUtil.IsEmpty(ae) ? "" : "Bearer " + ae);
		}

		public virtual string GetAccessToken()
		{
			string ai = GetAuthorization();
			// "Bearer " is seven characters, so "Bearer abc" yields "abc"; any other header yields
			// "".
			return ai.StartsWith("Bearer ", System.StringComparison.Ordinal) ? ai.Substring(7) : "";
		}

		public override async System.Threading.Tasks.Task StartAsync()
		{
			await base.StartAsync();

			InitializeState();
		}

		protected internal override async System.Threading.Tasks.Task<string> SendRequestAsync(ApiRequest ae)
		{
			string ai = "";

			if (ae.NameEquals("XChildCount"))
			{
				if (ae.AsksForValue())
				{
					ai = GetLocalPath().ToString();
				}
			}
			else if (ae.NameEquals("XChildName"))
			{
				if (ae.AsksForValue())
				{
					int bb = ae.TargetIndex();
					// An index outside 0..count-1 leaves the answer empty instead of reading past
					// the child list, e.g. index 3 with 3 children gives "".
					if ((bb >= 0) && (bb < GetLocalPath()))
					{
						ai = ((JsonNode)GetLocalFilePath()[bb]).GetName();
					}
				}
			}
			else if (ae.NameEquals("XChildXText"))
			{
				if (ae.AsksForValue())
				{
					int bb = ae.TargetIndex();
					if ((bb >= 0) && (bb < GetLocalPath()))
					{
						ai = ((JsonNode)GetLocalFilePath()[bb]).GetValue();
					}
				}
			}
			else if (ae.NameEquals("XElement"))
			{
				if (ae.AsksForValue())
				{
					ai = GetLocalFileStore();
				}
			}
			else if (ae.NameEquals("XParent"))
			{
				if (ae.AsksForValue())
				{
					ai = ReceiveAsync();
				}
			}
			else if (ae.NameEquals("XPath"))
			{
				if (ae.AsksForValue())
				{
					ai = GetPostData();
				}
				else
				{
					// Setting XPath moves the reader to the new path; reading it returns the
					// current path.
					ReadTextAsync(ae.ValueText());
				}
			}
			else if (ae.NameEquals("XSubTree"))
			{
				if (ae.AsksForValue())
				{
					ai = GetSubTree();
				}
			}
			else if (ae.NameEquals("XText"))
			{
				if (ae.AsksForValue())
				{
					ai = GetEncryptionKey();
				}
			}
			else
			{
				// Names not handled here fall through to the base class.
				ai = await base.SendRequestAsync(ae);
			}

			return ai;
		}

		protected internal bool GetOverwrite()
		{
			textBuffer.SetTo(GetContentType());
			// Matches without regard to case, so "Application/JSON; charset=utf-8" counts.
			return textBuffer.ContainsIgnoreCase("application/json");
		}

		protected internal override async System.Threading.Tasks.Task FinishRequest(TextBuilder3 ae)
		{
			// Current is reset first, so an empty body leaves a cleared reader and not the
			// previous response.
			RemoveExpiredCookies();

			if (ae.CharCount() != 0)
			{
				Current.SetInputPath(ae.AsString());

				await Current.ReadInputAsync();

				// After loading, the reader starts at the document root path "/json".
				Current.SetElementName("/json");
			}
		}

		internal async System.Threading.Tasks.Task WriteArrayAsync(string ae, StringList ai, int bb)
		{
			// The name is written only when present, so a null or empty name gives an unnamed
			// array.
			if (ae != null)
			{
				if (GetCharCount(ae) > 0)
				{
					await Staging.WriteNameAsync(ae);
				}
			}

			// The brackets are written even for an empty list, giving [].
			await Staging.WriteOpenBracketAsync();

			int bd = 0;
			while (bd < ai.Size())
			{
				await Staging.WriteKeywordAsync(ai.ItemAt(bd), bb);
				bd++;
			}

			await Staging.WriteCloseBracketAsync();

			return;
		}

		internal async System.Threading.Tasks.Task WriteNodeArrayAsync(string ae, StringList ai, int bb)
		{
			// Unlike WriteArrayAsync, this writes nothing at all when the name or the list is null
			// or empty.
			if ((ae != null) && (GetCharCount(ae) > 0) && (ai != null) && (ai.Size() != 0))
			{
				await WriteArrayAsync(ae, ai, bb);
			}

			return;
		}

		internal async System.Threading.Tasks.Task WriteValueAsync(string ae, string ai)
		{
			await Staging.WritePairAsync(ae, ai, 2);

			return;
		}

		internal async System.Threading.Tasks.Task WriteNamedValueAsync(string ae, string ai, int bb)
		{
			// A pair is written only when both its name and its value are non-empty.
			if ((ae != null) && (GetCharCount(ae) > 0) && (ai != null) && (GetCharCount(ai) > 0))
			{
				await Staging.WritePairAsync(ae, ai, bb);
			}

			return;
		}

		internal async System.Threading.Tasks.Task WriteBoolAsync(string ae, bool ai)
		{
			await Staging.WritePairAsync(ae, ai ? "true" : "false", 4);
			return;
		}

		internal async System.Threading.Tasks.Task WriteIntAsync(string ae, int ai)
		{
			await Staging.WritePairAsync(ae, ai.ToString(), 3);
			return;
		}

		internal async System.Threading.Tasks.Task WriteLongAsync(string ae, long ai)
		{
			await Staging.WritePairAsync(ae, ai.ToString(), 3);
			return;
		}

		internal System.Threading.Tasks.Task SetEncryptionKey(string ae)
		{
			return Staging.WritePairAsync(ae, "", 5);
		}

		internal void GetStartByte()
		{
			Staging.Reset();
			Staging.SetEnabled(true);
			Staging.SetStringOptions(3);
		}

		internal void RemoveExpiredCookies()
		{
			Current.Reset();
			Current.SetEnabled(true);
			Current.SetStringOptions(3);
		}

		internal void FillList(StringList ae)
		{
			ae.Reset();

			// The flag is saved and restored in finally, so it comes back even if a cast below
			// throws.
			bool ai = Current.IsXTextShown();

			try
			{
				ObjectList2 bb = this.GetLocalFilePath();
				for (int bd = GetLocalPath(), bf = 0; bf < bd; bf++)
				{
					// Children are appended in index order, one value per child.
					ae.Append(((JsonNode)bb[bf]).GetValue());
				}
			}
			finally
			{
				Current.SetXTextShown(ai);
			}
		}

		internal bool IsTrue()
		{
			// Case-insensitive, so "TRUE" also counts when CompareIgnoreCase returns 0.
			return this.CompareIgnoreCase("true", GetEncryptionKey()) == 0;
		}

		internal int GetProgressStep()
		{
			textBuffer.SetTo(GetEncryptionKey());
			return textBuffer.ParseInt();
		}

		internal long GetEncryptionIV()
		{
			textBuffer.SetTo(GetEncryptionKey());
			return textBuffer.ParseLong();
		}

		internal bool GetStatusKind()
		{
			return this.CompareIgnoreCase("null", GetEncryptionKey()) == 0;
		}

		internal void AppendPath(string ae, string ai)
		{
			this.ReadTextAsync(ae + ai);
		}

		internal void AppendIndex(string ae, int ai)
		{
			AppendIndexed(ae, ai, "");
		}

		internal void AppendIndexed(string ae, int ai, string bb)
		{
			// For example ("/json/items", 2, "/id") sets the path "/json/items/[2]/id".
			this.ReadTextAsync(ae + "/[" + ai.ToString() + "]" + bb);
		}

		internal async System.Threading.Tasks.Task<bool> MoveToAsync(string ae)
		{
			bool ai = await Current.CheckNameAsync(ae);
			return ai;
		}

		internal async System.Threading.Tasks.Task<bool> ReadIntoAsync(string ae, TextBuilder3 ai)
		{
			bool bb = await ReadChildAsync(ae, false, ai);
			return bb;
		}

		internal async System.Threading.Tasks.Task<bool> ReadChildAsync(string ae, bool ai, TextBuilder3 bb)
		{
			// The starting path is saved so that both the failure and the success returns put the
			// reader back where it began.
			string bd = Current.GetNamespace();

			bool bf = await PatchAsync(ae);

			// On a missed name (or a literal null when the caller asked to reject it) the saved
			// path is restored before returning false, so the reader does not stay at the path
			// PatchAsync left behind.
			if ((!bf) || (ai && GetStatusKind()))
			{
				Current.SetElementName(bd);
				return false;
			}

			bb.SetTo(Current.GetErrorMessage());

			Current.SetElementName(bd);

			return true;
		}

		internal async System.Threading.Tasks.Task<bool> PatchAsync(string ae)
		{
			bool bd = await Current.ContainsNameAsync(ae);
			return bd;
		}

		internal async System.Threading.Tasks.Task<bool> ExistsPathAsync(string ae, string ai)
		{
			bool bb = await PatchAsync(ae + ai);
			return bb;
		}
	}
}
