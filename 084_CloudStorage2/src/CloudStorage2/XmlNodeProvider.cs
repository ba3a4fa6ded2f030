/*
 * Holds two JSON trees for a request and response exchange. PrimaryTree is built up by the Add*
 * helpers to form an outgoing body. ResultTree is filled by OnComplete from the response text and
 * then read by path. Reads use the current ResultTree position, set with SetPath or the Append*
 * helpers, and the typed readers parse the text found there. ApplyConfigProperty exposes the X*
 * names over ResultTree and passes other names to the base class, while the constructor and
 * ResetConnectionState clear both trees and the shared valueBuffer.
 */
using System;

namespace CloudStorage2
{
	abstract class XmlNodeProvider : IEngineOptions
	{
		protected internal JsonStreamWriter PrimaryTree; // For generating request JSON.
		protected internal JsonStreamWriter ResultTree; // Used when parsing response JSON.

		/// <summary>
		/// Scratch buffer shared by GetCharsetName, IsMacOSX and GetNtlmV2Enabled. Each call
		/// overwrites it, so a result must be used before the next call.
		/// </summary>
		private TextBuffer valueBuffer = new TextBuffer(); // Used for decoding strings and verifying response data type.

		public XmlNodeProvider(object owner, object handler) : base(owner, handler)
		{
			PrimaryTree = new JsonStreamWriter(owner, handler);
			ResultTree = new JsonStreamWriter(owner, handler);
			ResetTrees();
		}

		// Clears the saved response JSON and creates a new outgoing JSON object containing the default values.
		private void ResetTrees()
		{
			IsUseCustomAWTEventQueue();
			UpdateDeadline();
			valueBuffer.Reset();
		}

		public ObjectList IsSynchronizeEvents()
		{
			return ResultTree.IsUseMasterThread();
		}

		public int GetCodePageMode()
		{
			return ResultTree.GetCharIndex();
		}

		public string GetThreadCulture()
		{
			return ResultTree.IsMonoRuntime();
		}

		public string GetError()
		{
			return ResultTree.GetElementName();
		}

		public string IsAbsoluteTimeout()
		{
			return ResultTree.GetSyncRoot();
		}

		public void SetPath(string path)
		{
			ResultTree.GetStringLength(path);
		}

		public string GetSyncRoot()
		{
			return ResultTree.GetXPath();
		}

		public string GetTimeoutSeconds()
		{
			return ResultTree.GetContextInfo();
		}

		public override void ResetConnectionState()
		{
			base.ResetConnectionState();
			ResetTrees();
		}

		/// <summary>
		/// Query-only names ignore non-query entries and return an empty string. XPath is the one
		/// writable name, and setting it moves the ResultTree position.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry request)
		{
			if (request.HasName("XChildCount"))
			{
				if (request.IsQuery()) return GetCodePageMode().ToString() ?? "";
			}
			else
			if (request.HasName("XChildName"))
			{
				if (request.IsQuery())
				{
					int index = request.Index();
					// The index must be below the child count; otherwise an empty string is
					// returned.
					if (index >= 0 && index < GetCodePageMode()) return ((XmlNode)IsSynchronizeEvents()[index]).NodeName();
				}
			}
			else
			if (request.HasName("XChildXText"))
			{
				if (request.IsQuery())
				{
					int index = request.Index();
					if (index >= 0 && index < GetCodePageMode()) return ((XmlNode)IsSynchronizeEvents()[index]).NodeText();
				}
			}
			else
			if (request.HasName("XElement"))
			{
				if (request.IsQuery()) return this.GetThreadCulture();
			}
			else
			if (request.HasName("XParent"))
			{
				if (request.IsQuery()) return this.GetError();
			}
			else
			if (request.HasName("XPath"))
			{
				if (request.IsQuery()) return IsAbsoluteTimeout();
				SetPath(request.Value());
			}
			else
			if (request.HasName("XSubTree"))
			{
				if (request.IsQuery()) return this.GetSyncRoot();
			}
			else
			if (request.HasName("XText"))
			{
				if (request.IsQuery()) return this.GetTimeoutSeconds();
			}
			else
			{
				return base.ApplyConfigProperty(request);
			}
			return "";
		}

		/// <summary>
		/// True when the returned media type contains application/json in any case, for example
		/// "Application/JSON; charset=utf-8".
		/// </summary>
		protected internal bool GetCharsetName()
		{
			valueBuffer.SetTo(ReturnedMediaType());
			return valueBuffer.ContainsIgnoreCase("application/json");
		}

		/// <summary>
		/// The result tree is cleared before the empty check, so an empty response leaves no data
		/// from an earlier call. Non-empty text is parsed and the position is set to /json.
		/// </summary>
		protected internal override void OnComplete(TextBuffer response)
		{
			UpdateDeadline(); // Clear the JSON object used for parsing
			if (response.CharCount() == 0) return;
			ResultTree.SetThreadCulture(response.AsString());
			ResultTree.ProcessInput();
			ResultTree.GetStringLength("/json");
		}

		/// <summary>
		/// Resets PrimaryTree with DOM building on and string option 3, the same setup that
		/// UpdateDeadline gives ResultTree.
		/// </summary>
		internal void IsUseCustomAWTEventQueue()
		{
			PrimaryTree.Reset();
			PrimaryTree.SetDomBuilt(true);
			PrimaryTree.SetStringOptions(3);
		}

		internal void AddArrayValues(string name, ValueList values, int valueType)
		{
			if (name != null && name.Length > 0)
			{
				PrimaryTree.WriteProperty(name);
			}
			PrimaryTree.WriteStartArray(); // Array start
			for (int i = 0; i < values.GetCount(); i++)
			{
				PrimaryTree.WriteTypedValue(values.GetText(i), valueType);
			}
			PrimaryTree.WriteEndArray(); // Array end
		}

		/// <summary>
		/// Skips when the name is null or empty, values is null, or values has no entries.
		/// AddArrayValues on its own writes an array even when it is empty, and leaves out the
		/// property name when the name is empty.
		/// </summary>
		internal void AddArrayIfPresent(string name, ValueList values, int valueType)
		{
			if (!(name != null && name.Length > 0 && values != null) || values.GetCount() == 0) return;
			AddArrayValues(name, values, valueType);
		}

		// 2 = string
		internal void AddStringValue(string name, string value)
		{
			PrimaryTree.WritePropertyWithValue(name, value, 2);
		}

		/// <summary>
		/// Skips null or empty names and values, so an empty string is left out rather than
		/// written.
		/// </summary>
		internal void AddStringIfPresent(string name, string value, int valueType)
		{
			if (!(name != null && name.Length > 0 && value != null) || !(value.Length > 0)) return;
			PrimaryTree.WritePropertyWithValue(name, value, valueType);
		}

		// 4 = JSON primitive
		internal void AddBoolValue(string name, bool value)
		{
			PrimaryTree.WritePropertyWithValue(name, value ? "true" : "false", 4);
		}

		// 3 = number
		internal void AddIntValue(string name, int value)
		{
			PrimaryTree.WritePropertyWithValue(name, value.ToString() ?? "", 3);
		}

		internal void AddLongValue(string name, long value)
		{
			PrimaryTree.WritePropertyWithValue(name, value.ToString() ?? "", 3);
		}

		// 5 = null
		internal void Head(string name)
		{
			PrimaryTree.WritePropertyWithValue(name, "", 5);
		}

		internal void UpdateDeadline()
		{
			ResultTree.Reset();
			ResultTree.SetDomBuilt(true);
			ResultTree.SetStringOptions(3);
		}

		/// <summary>
		/// Collects the text of each child at the current ResultTree position, in order. The target
		/// is cleared first, so it ends up empty when there are no children.
		/// </summary>
		internal void ReadArrayTo(ValueList target)
		{
			target.Clear(); // Make empty.

			bool oldShowXText = ResultTree.IsComplexElement();
			try
			{
				ObjectList children = IsSynchronizeEvents();
				for (int count = GetCodePageMode(), i = 0; i < count; i++)
				{
					target.AddText(((XmlNode)children[i]).NodeText());
				}
			}
			finally
			{
				ResultTree.SetShowXText(oldShowXText);
			}
		}

		/// <summary>
		/// Case-insensitive match of the current text against "true"; any other text, including
		/// "1", gives false.
		/// </summary>
		internal bool UpdateIdleMark()
		{
			return CompareIgnoreCase("true", this.GetTimeoutSeconds()) == 0;
		}

		internal int IsMacOSX()
		{
			valueBuffer.SetTo(this.GetTimeoutSeconds());
			return valueBuffer.ParseInt();
		}

		internal long GetNtlmV2Enabled()
		{
			valueBuffer.SetTo(this.GetTimeoutSeconds());
			return valueBuffer.ParseLong();
		}

		/// <summary>
		/// Detects a JSON null at the current position, ignoring case.
		/// </summary>
		internal bool Yield()
		{
			return CompareIgnoreCase("null", this.GetTimeoutSeconds()) == 0;
		}

		internal void AppendPath(string basePath, string suffix)
		{
			SetPath(basePath + suffix);
		}

		internal void AppendIndex(string basePath, int index)
		{
			this.AppendIndexedPath(basePath, index, "");
		}

		/// <summary>
		/// For example, basePath "/json/items", index 2 and suffix "/id" give "/json/items/[2]/id".
		/// </summary>
		internal void AppendIndexedPath(string basePath, int index, string suffix)
		{
			SetPath(basePath + "/[" + index.ToString() + "]" + suffix);
		}

		internal bool HasPath(string path)
		{
			return ResultTree.CheckSchema(path);
		}

		internal bool TryReadValue(string path, TextBuffer value)
		{
			return TryReadValueChecked(path, false, value);
		}

		/// <summary>
		/// On success, and when a null is skipped, the earlier position is restored so callers keep
		/// their place. With skipNull set, a null value returns false and leaves value unchanged.
		/// </summary>
		internal bool TryReadValueChecked(string path, bool skipNull, TextBuffer value)
		{
			string savedPath = ResultTree.GetSyncRoot();
			if (!PathExists(path)) return false;
			if (skipNull && Yield())
			{
				ResultTree.GetStringLength(savedPath);
				return false;
			}
			value.SetTo(ResultTree.GetContextInfo());
			ResultTree.GetStringLength(savedPath);
			return true;
		}

		internal bool PathExists(string path)
		{
			return ResultTree.CheckXPathMatch(path);
		}

		internal bool PathExistsWithSuffix(string basePath, string suffix)
		{
			return PathExists(basePath + suffix);
		}
	}
}
