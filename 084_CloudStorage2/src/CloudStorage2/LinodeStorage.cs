/*
 * Maps path-based folder and file operations onto container-and-key calls of the inherited
 * session. Most operations split their path with TransferEngine.SplitPath into a container part
 * and a key part, write the container to the bucket setting, then call one inherited object or
 * bucket method. The bucket, delimiter, prefix, marker and paging settings live on the session
 * itself, so the listing loops reset some of them when they finish. The public wrappers at the top
 * only forward to the worker methods below them.
 */
using System.Threading.Tasks;

namespace CloudStorage2 {
	sealed partial class LinodeStorage : FragmentSession {
		private CloudStorageClient Options;

		/// <summary>
		/// Hides an inherited DownloadObjectAsync with new and forwards to RemoveFolder, which
		/// fetches the key through GetObjectAsync.
		/// </summary>
		public new Task DownloadObjectAsync ( string path ) { return RemoveFolder ( path ); }
		public Task ListDirectoryAsync ( string path , bool recursive ) { return OpenFolder ( path , recursive ); }
		public Task CreateDirectoryAsync ( string path ) { return DeleteFile ( path ); }
		public Task J ( string path ) { return DeleteFolderTree ( path ); }
		/// <summary>
		/// Always throws CodecException 601 through RenameFile, so no rename is attempted.
		/// </summary>
		public void n ( string path , string newName ) { RenameFile ( path , newName ); }
		/// <summary>
		/// Forwards to CopyFile, which issues a single CopyObjectAsync from the source key to the
		/// target.
		/// </summary>
		public Task RenameAsync ( string sourcePath , string targetPath ) { return CopyFile ( sourcePath , targetPath ); }

		public LinodeStorage ( object owner , object context , CloudStorageClient client ) : base ( owner , context ) {
			Options = client;
		}
		
		/// <summary>
		/// Reports whether the path resolves by calling GetObjectInfoAsync and treating a CodecException as
		/// absence; any other exception still propagates.
		/// </summary>
		private async Task < bool > DirectoryExists ( string path ) {
			try {
				await GetObjectInfoAsync ( path );
				return true;
			}
			catch ( CodecException ) {
				return false;
			}
		}
		
		/// <summary>
		/// An empty container part fails with CodecException 604 before the bucket setting changes,
		/// so every caller rejects a path that has no container.
		/// </summary>
		void SetContainer ( TextBuilder3 container ) {
			if ( container . CharCount () == 0 ) throw new CodecException ( 604 , "RemotePath must be specified." );
			SetBucketSetting ( container . AsString () );
		}
		
		public async Task CreateFolder ( string path ) {
			TextBuilder3 source = new TextBuilder3 (); TextBuilder3 destination = new TextBuilder3 ();
			TransferEngine . SplitPath ( path , source , destination , true );
			SetContainer ( source );
			// Only the key part goes to DeleteObjectAsync, because SetContainer has already
			// applied the container.
			await DeleteObjectAsync ( destination . AsString () );
		}
		
		public async Task RemoveFolder ( string path ) {
			TextBuilder3 source = new TextBuilder3 (); TextBuilder3 target = new TextBuilder3 ();
			TransferEngine . SplitPath ( path , source , target , true );
			SetContainer ( source );
			await GetObjectAsync ( target . AsString () );
		}

		public async Task OpenFolder ( string path , bool recursive ) {
			TextBuilder3 local = new TextBuilder3 (); TextBuilder3 remote = new TextBuilder3 ();
			TransferEngine . SplitPath ( path , local , remote , true );

			// With no container part, the listing falls back to ListBucketsAsync and the folder and recursion
			// settings are left untouched.
			if ( local . CharCount () == 0 ) {
				await ListBucketsAsync ();
				return;
			}
			
			SetBucketSetting ( local . AsString () );
			// Only non-recursive listings set the "/" delimiter, so only they stop at one folder
			// level.
			if ( !recursive ) SetDelimiterSetting ( "/" );
			if ( remote . CharCount () > 0 ) {
				// A trailing slash limits the prefix to that folder: "docs" becomes "docs/", so a
				// sibling key such as "docs2/a" is not matched.
				if ( ! remote . HasSuffix ( "/" ) ) remote . Add ( "/" );
				SetPrefixSetting ( remote . AsString () );
				SetPagingSetting ( true );
			}
			
			try {
				// ListObjects runs again while the marker setting is non-empty, so each page
				// continues from the marker that the previous page left.
				do {
					await ListObjects ();
				} while ( ( ( CryptoProviderBase ) this ) . GetCharCount ( MarkerSetting () ) > 0 );
			}
			finally {
				// Runs even when a page fails, so later calls on this session do not inherit this
				// listing's delimiter, prefix, marker or paging; the bucket setting stays as set.
				SetDelimiterSetting ( "" );
				SetPrefixSetting ( "" );
				SetMarkerSetting ( "" );
				SetPagingSetting ( false );
			}
		}

		public async Task DeleteFile ( string path ) {
			TextBuilder3 source = new TextBuilder3 ();
			TextBuilder3 target = new TextBuilder3 ();
			TransferEngine . SplitPath ( path , source , target , true );
			SetContainer ( source );
			// A path naming only a container goes to CreateBucketAsync for the container itself.
			if ( target . CharCount () == 0 ) {
				await CreateBucketAsync ();
				return;
			}
			
			// The key gets a trailing slash, so "a/b" is created as the folder object "a/b/".
			if ( ! target . HasSuffix ( "/" ) ) target . Add ( "/" );
			await CreateObjectAsync ( target . AsString () );
		}

		public async Task DeleteFolderTree ( string path ) {
			TextBuilder3 source = new TextBuilder3 ();
			TextBuilder3 target = new TextBuilder3 ();
			TransferEngine . SplitPath ( path , source , target , true );
			SetContainer ( source );
			// With no key, every listed object is passed to DeleteObjectAsync before DeleteBucketAsync runs on the container.
			if ( target . CharCount () == 0 ) {
				try {
					do {
						await ListObjects ();
						// The objects of each listed page are deleted one by one before the next
						// page is fetched.
						for ( int index = 0 ; index < GetObjects () . Count ; index ++ ) {
							await DeleteObjectAsync ( ( ( StorageObject ) GetObjects () [ index ] ) . GetKey () );
						}
					} while ( ( ( CryptoProviderBase ) this ) . GetCharCount ( MarkerSetting () ) > 0 );
				}
				finally {
					// Clears the marker even if a delete fails, so the next listing starts from
					// the first page.
					SetMarkerSetting ( "" );
				}
				await DeleteBucketAsync ();
				return;
			}
			
			// As in DeleteFile, the key is made to end in a slash before the single
			// DeleteObjectAsync call.
			if ( ! target . HasSuffix ( "/" ) ) target . Add ( "/" );
			await DeleteObjectAsync ( target . AsString () );
		}
		
		public void RenameFile ( string source , string destination ) {
			throw new CodecException ( 601 , "RenameFile is not supported for Linode." );
		}
		
		public async Task CreateItem ( string name , bool overwrite ) {
			TextBuilder3 source = new TextBuilder3 (); TextBuilder3 target = new TextBuilder3 ();
			TransferEngine . SplitPath ( name , source , target , true );
			SetContainer ( source );
			// With overwrite set, the existence check is skipped entirely; otherwise a
			// CodecException from the lookup counts as absent, and any other failure propagates.
			bool conflict = !overwrite;
			if ( conflict ) conflict = await DirectoryExists ( target . AsString () );
			if ( conflict ) throw new CodecException ( 608 , "Item with the same name already exists." );
			await CreateObjectAsync ( target . AsString () );
		}
		
		public async Task CopyFile ( string sourcePath , string targetPath ) {
			TextBuilder3 sourceContainer = new TextBuilder3 (); TextBuilder3 sourceKey = new TextBuilder3 (); TextBuilder3 targetContainer = new TextBuilder3 (); TextBuilder3 targetKey = new TextBuilder3 ();
			TransferEngine . SplitPath ( sourcePath , sourceContainer , sourceKey , true );
			TransferEngine . SplitPath ( targetPath , targetContainer , targetKey , true );
			// This call only validates the target container. The next SetContainer leaves the
			// source container as the bucket setting, and the target container is passed to
			// CopyObjectAsync directly.
			SetContainer ( targetContainer );
			SetContainer ( sourceContainer );
			await CopyObjectAsync ( sourceKey . AsString () , targetContainer . AsString () , targetKey . AsString () );
		}
	}
}
