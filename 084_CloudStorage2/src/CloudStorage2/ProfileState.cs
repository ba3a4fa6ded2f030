/*
 * Holds one profile's state: six numeric fields and five text fields, each text value kept in its
 * own TextBuffer that the getters read with AsString and the setters fill with SetTo. The
 * constructor calls Reset, so a new instance starts with every number at zero and every buffer
 * reset. CopyFrom writes strings into this object's own buffers, while Clone shares the buffer
 * objects.
 */
using System;
namespace CloudStorage2 {
	internal class ProfileState : ICloneable 	{
		long __version;

		long __offset;
		
		int __index;

		long __limit;

		int __count;

		long __stamp;

		/// <summary>
		/// These buffers are assigned only here, so every setter and Reset works on the same
		/// objects for the life of the instance.
		/// </summary>
		TextBuffer __name = new TextBuffer();
		TextBuffer __label = new TextBuffer();
		TextBuffer __description = new TextBuffer();
		TextBuffer __path = new TextBuffer();
		TextBuffer __token = new TextBuffer();
		

		public ProfileState() { Reset(); }

		/// <summary>
		/// Numbers go back to zero. The buffers are not replaced; each is only called through Reset.
		/// </summary>
		public void Reset() {
			__version = 0;

			__offset = 0;
			
			__index = 0;

			__limit = 0;

			__count = 0;

			__stamp = 0;

			__name.Reset();
			__label.Reset();
			__description.Reset();
			__path.Reset();
			__token.Reset();
			
		}

		public long GetVersion() { return __version; }
		public void SetVersion(long val ) { __version = val; }

		public string GetName() { return __name.AsString(); }
		public void SetName(string val ) { __name.SetTo(val); }

		public string GetLabel() { return __label.AsString(); }
		public void SetLabel(string val ) { __label.SetTo(val); }

		public string GetDescription() { return __description.AsString(); }
		public void SetDescription(string val ) { __description.SetTo(val); }

		public string GetPath() { return __path.AsString(); }
		public void SetPath(string val ) { __path.SetTo(val); }

		public string GetToken() { return __token.AsString(); }
		public void SetToken(string val ) { __token.SetTo(val); }

		public long GetOffset() { return __offset; }
		public void SetOffset(long val ) { __offset = val; }

		public int GetIndex() { return __index; }
		public void SetIndex(int val ) { __index = val; }

		public long GetLimit() { return __limit; }
		public void SetLimit(long val ) { __limit = val; }

		public int GetCount() { return __count; }
		public void SetCount(int val ) { __count = val; }

		public long GetStamp() { return __stamp; }
		public void SetStamp(long val ) { __stamp = val; }

		/// <summary>
		/// Each value goes through src's getter and this object's setter, so the text arrives as a
		/// string and src and this object keep separate buffers.
		/// </summary>
		public void CopyFrom(ProfileState src) {
			SetVersion(src.GetVersion());
			SetName(src.GetName());
			SetLabel(src.GetLabel());
			SetDescription(src.GetDescription());
			SetPath(src.GetPath());
			SetToken(src.GetToken());
			SetOffset(src.GetOffset());
			SetIndex(src.GetIndex());
			SetLimit(src.GetLimit());
			SetCount(src.GetCount());
			SetStamp(src.GetStamp());
		}

		/// <summary>
		/// MemberwiseClone copies the numbers but only the references of the TextBuffer fields, so
		/// the clone and the original hold the same buffer objects.
		/// </summary>
		public virtual object Clone() { return MemberwiseClone(); }
	}
}
