/*
 * Maps slash-separated paths to remote item ids and caches them in two parallel lists, seeded with
 * root "/" mapped to "d:0". ResolvePathAsync looks a path up in the cache. On a miss it resolves
 * the parent first, then pages through the parent's listing and caches each child it sees. The
 * public operations resolve their path to an id, call an inherited operation with that id, and
 * then add or remove cache entries to match.
 */
using System;
using System.IO;
using System.Threading.Tasks;
namespace CloudStorage2
{
	internal sealed class FileSyncClient : FileClient
	{
		public bool IsSyncing;
		/// <summary>
		/// Parallel to paths: the id at index i belongs to the path at index i, so every add and
		/// remove must touch both lists at the same index.
		/// </summary>
		private StringList ids = new StringList();
		private StringList paths = new StringList();
		public FileSyncClient(object ae, object ai): base(ae, ai)
		{
			this.IsSyncing = false;
		}
		private void ResetCache()
		{
			this.paths.Reset();
			this.ids.Reset();
			this.paths.Append("/");
			this.ids.Append("d:0");
		}
		/// <summary>
		/// A path that is already cached keeps its old id; the new id is ignored.
		/// </summary>
		private void AddEntry(string ae, string ai)
		{
			if (this.paths.IndexOf(ae) < 0)
			{
				this.paths.Append(ae);
				this.ids.Append(ai);
			}
		}
		/// <summary>
		/// With ai true, this drops every cached path that begins with ae, ignoring case, so a
		/// folder's descendants go with it. Otherwise only the exact entry is removed.
		/// </summary>
		private void RemoveEntry(string ae, bool ai)
		{
			if (ai)
			{
				TextBuilder3 bd = new TextBuilder3();
				for (int bf = 0; bf < this.paths.Size(); bf++)
				{
					bd.SetTo(this.paths.ItemAt(bf));
					if (bd.StartsWithIgnoreCase(ae))
					{
						this.paths.RemoveAt(bf);
						this.ids.RemoveAt(bf);
						// Stepping back keeps the item that shifted into this index from being
						// skipped.
						bf--;
					}
				}
			}
			else
			{
				int bj = this.paths.IndexOf(ae);
				if (bj > -1)
				{
					this.paths.RemoveAt(bj);
					this.ids.RemoveAt(bj);
				}
			}
		}
		/// <summary>
		/// On a miss ai is left untouched, so callers pass an empty builder and read an empty
		/// result as not found. An empty path counts as the root.
		/// </summary>
		private void FindId(string ae, TextBuilder3 ai)
		{
			if (this.GetCharCount(ae) == 0)
				ae = "/";
			int bb = this.paths.IndexOf(ae);
			if (bb > -1)
			{
				ai.SetTo(this.ids.ItemAt(bb));
			}
		}
		/// <summary>
		/// bb forces the cache back to just the root before lookup. A path that is not found throws
		/// CodecException 604.
		/// </summary>
		private async Task ResolvePathAsync(string ae, TextBuilder3 ai, bool bb)
		{
			if (bb || this.paths.Size() == 0)
			{
				this.ResetCache();
			}
			this.FindId(ae, ai);
			if (ai.CharCount() == 0)
			{
				TextBuilder3 bd = new TextBuilder3();
				TextBuilder3 bf = new TextBuilder3();
				TextBuilder3 bh = new TextBuilder3();
				TransferEngine.SplitPath(ae, bd, bf, false);
				// Recursion climbs to the root, which is always cached after a reset. The parent's
				// id then lands in ai.
				await this.ResolvePathAsync(bd.AsString(), ai, false);
				if (ai.CharCount() > 0)
				{
					bool bk = false;
					// Keeps listing while GetPostData is non-empty. A match only ends the current
					// page, so later pages are still read and cached.
					do
					{
						await this.ListResourcesAsync(ai.AsString());
						foreach (ItemRecord bm in this.GetCollaborations())
						{
							bh.SetTo(bd.AsString());
							bh.AppendCharacter('/');
							bh.Add(bm.GetLanguage());
							this.AddEntry(bh.AsString(), bm.GetKeyword());
							if (bh.EqualsNoCase(ae))
							{
								ai.SetTo(bm.GetKeyword());
								bk = true;
								break;
							}
						}
					}
					while (this.GetCharCount(this.GetPostData()) > 0);
					// ai is emptied before throwing, so a caller that catches the exception sees
					// no id.
					if (!bk)
					{
						ai.Reset();
						TextBuilder3 bq = new TextBuilder3();
						bq.SetTo("File not found: ");
						bq.Add(ae);
						throw new CodecException(604, bq.AsString());
					}
				}
			}
		}
		// The names under which CloudStorageClient calls the operations.
		public Task ListDirectoryAsync(string path) { return PostAsync(path); }
		public Task CreateDirectoryAsync(string parent, string name) { return AddHeaderIfNotEmpty(parent, name); }
		public Task f(string path) { return PutAsync(path); }
		public Task N(string path, string newName) { return RenameItemAsync(path, newName); }
		/// <summary>
		/// RenameAsync forwards to TransferAsync, which moves the item, while N forwards to
		/// RenameItemAsync.
		/// </summary>
		public Task RenameAsync(string path, string destination) { return TransferAsync(path, destination); }
		public Task DownloadObjectAsync(string path) { return PreloadAsync(path); }

		public async Task SetPostData(string ae)
		{
			TextBuilder3 bb = new TextBuilder3();
			await this.ResolvePathAsync(ae, bb, false);
			if (bb.CharCount() > 0)
			{
				await this.GetFolderItemsAsync(bb.AsString());
				// Only the exact entry is uncached, whereas PutAsync also drops descendants.
				this.RemoveEntry(ae, false);
			}
		}
		//// delete directory
		public async Task PreloadAsync(string ae)
		{
			TextBuilder3 ai = new TextBuilder3();
			await this.ResolvePathAsync(ae, ai, false);
			if (ai.CharCount() > 0)
			{
				await this.DeleteFolderAsync(ai.AsString());
			}
		}
		//// check if path exist
		public async Task<bool> GetAsync(string ae)
		{
			TextBuilder3 ai = new TextBuilder3();
			try
			{
				await this.ResolvePathAsync(ae, ai, false);
			}
			catch (CodecException bb)
			{
				CodecException bd = bb;
				// A failed lookup is swallowed only when the status line carries 404 or 200; the
				// method then returns false. Any other status, or no status line, rethrows.
				if (this.GetCharCount(this.GetStatusLine()) == 0 || this.CompareOrdinal(this.ParseStatusCode(this.GetStatusLine()), "404") != 0 && this.CompareOrdinal(this.ParseStatusCode(this.GetStatusLine()), "200") != 0)
				{
					throw bd;
				}
			}
			return ai.CharCount() > 0;
		}
		public async Task PostAsync(string ae)
		{
			TextBuilder3 bb = new TextBuilder3();
			this.IsSyncing = true;
			try
			{
				await this.ResolvePathAsync(ae, bb, false);
			}
			finally
			{
				// The finally clears the flag even when resolution throws. The flag is not set
				// while the listing is paged.
				this.IsSyncing = false;
			}
			if (bb.CharCount() > 0)
			{
				do
				{
					await this.ListResourcesAsync(bb.AsString());
				}
				while (this.GetCharCount(this.GetPostData()) > 0);
			}
		}
		public async Task AddHeaderIfNotEmpty(string ae, string ai)
		{
			TextBuilder3 bb = new TextBuilder3();
			await this.ResolvePathAsync(ae, bb, false);
			if (bb.CharCount() > 0)
			{
				ItemRecord bd = new ItemRecord();
				TextBuilder3 bf = new TextBuilder3();
				string bj = await this.LogDetail(ai, bb.AsString());
				await this.ProcessCollaborationAsync(bj, bd);
				bf.SetTo(ae);
				bf.AppendCharacter('/');
				bf.Add(bd.GetLanguage());
				// The cached key joins the parent path with the name from the returned record, not
				// with ai.
				this.AddEntry(bf.AsString(), bd.GetKeyword());
			}
		}
		public async Task PutAsync(string ae)
		{
			TextBuilder3 ai = new TextBuilder3();
			await this.ResolvePathAsync(ae, ai, false);
			if (ai.CharCount() > 0)
			{
				await this.GetFolderItemsAsync(ai.AsString());
				this.RemoveEntry(ae, true);
			}
		}
		public async Task RenameItemAsync(string ae, string ai)
		{
			TextBuilder3 bb = new TextBuilder3();
			await this.ResolvePathAsync(ae, bb, false);
			if (bb.CharCount() > 0)
			{
				ItemRecord bd = new ItemRecord();
				TextBuilder3 bf = new TextBuilder3();
				TextBuilder3 bh = new TextBuilder3();
				await this.ProcessCollaborationAsync(bb.AsString(), bd);
				bd.SetLanguage(ai);
				// The edited record becomes the only collaboration, so GetTagsAsync sends just
				// this item.
				this.GetCollaborations().Clear();
				this.GetCollaborations().Add(bd);
				await this.GetTagsAsync(bd.GetKeyword());
				this.RemoveEntry(ae, false);
				// The old path is uncached and re-added as parent plus new name with the same id.
				TransferEngine.SplitPath(ae, bf, bh, false);
				bf.AppendCharacter('/');
				bf.Add(bd.GetLanguage());
				this.AddEntry(bf.AsString(), bd.GetKeyword());
			}
		}
		public async Task UploadFileAsync2(string ae, string ai)
		{
			TextBuilder3 bb = new TextBuilder3();
			await this.ResolvePathAsync(ae, bb, false);
			if (bb.CharCount() > 0)
			{
				TextBuilder3 bd = new TextBuilder3();
				// Calls the base class method, not this class's overload of the same name. Its
				// result is cached as the new child's id.
				string bf = await base.AddHeaderIfNotEmpty(ai, bb.AsString());
				bd.SetTo(ae);
				bd.Add("/");
				bd.Add(ai);
				this.AddEntry(bd.AsString(), bf);
			}
		}
		public async Task HeadAsync(string ae)
		{
			TextBuilder3 ai = new TextBuilder3();
			await this.ResolvePathAsync(ae, ai, false);
			if (ai.CharCount() > 0)
			{
				ItemRecord bb = new ItemRecord();
				await this.ProcessCollaborationAsync(ai.AsString(), bb);
				this.GetCollaborations().Clear();
				this.GetCollaborations().Add(bb);
				await this.GetTagsAsync(ai.AsString());
			}
		}
		public async Task TransferAsync(string ae, string ai)
		{
			TextBuilder3 bb = new TextBuilder3();
			TextBuilder3 bd = new TextBuilder3();
			await this.ResolvePathAsync(ae, bb, false);
			if (bb.CharCount() > 0)
			{
				TextBuilder3 bf = new TextBuilder3();
				TextBuilder3 bh = new TextBuilder3();
				TransferEngine.SplitPath(ai, bf, bh, false);
				// A "/" is put in front of the destination's parent part before it is resolved.
				// The new name in bh is passed separately, and the cache is not updated after the
				// move.
				bf.SetFormatted("/%s", new object[] { bf.AsString() });
				await this.ResolvePathAsync(bf.AsString(), bd, false);
				await this.AuthorizeAsync(bb.AsString(), bd.AsString(), bh.AsString());
			}
		}
	}
}
