/*
 * Starts FileClient's asynchronous operations by filling a state-machine object with the call's
 * arguments and the client, setting its state to -1 and handing it to an AsyncTaskMethodBuilder,
 * whose Task goes back to the caller. Each MoveNext shown runs until an awaited task is not yet
 * complete, stores that awaiter and its step number, registers itself for resumption and returns;
 * on resumption it reloads the awaiter, sets state back to -1 and continues. Each shown MoveNext
 * finishes by setting state to -2 and then either completing the builder's task or faulting it
 * with the caught exception. The file also builds request URLs from header pairs and query
 * strings, forwards listener events, and reads or writes client settings by request name.
 */
#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
	partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents {
		/// <summary>
		/// Start runs the machine's first MoveNext synchronously on the calling thread, so
		/// everything up to its first incomplete await happens before this method returns the
		/// builder's task.
		/// </summary>
		private Task StartPairOperationAsync(string uploadUrl, string body) {
			PairOperationMachine machine = new PairOperationMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.UploadUrl = uploadUrl;
			machine.Body = body;
			// State -1 marks a first entry; the machines below treat a non-negative state as the
			// step whose awaiter is pending, and -2 as finished.
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private Task ProcessQueryAsync(TextBuilder3 partsJson) {
			QueryMachine machine = new QueryMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.PartsJson = partsJson;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// The item becomes the machine's Sink, and forceRefresh passes through unchanged.
		/// </summary>
		private Task SubmitResourceAsync(ItemRecord item, bool forceRefresh) {
			ListingStateMachine machine = new ListingStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.Sink = item;
			machine.ForceRefresh = forceRefresh;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private Task<long> GetContentLengthAsync(string fileId, string version) {
			FileSizeStateMachine machine = new FileSizeStateMachine();
			// The generic builder makes the returned Task<long> carry the machine's result; this
			// machine and those below keep the client in Owner rather than Client.
			machine.Builder = AsyncTaskMethodBuilder<long>.Create();
			machine.Owner = this;
			machine.FileId = fileId;
			machine.Version = version;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private Task SetResourceStateAsync(ItemRecord request, bool isNamed) {
			ResourceStateMachine machine = new ResourceStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Request = request;
			machine.IsNamed = isNamed;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private Task ApplyFlagSettingAsync(string filePath, bool hasSharedLink) {
			FlagMachine machine = new FlagMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.FilePath = filePath;
			machine.HasSharedLink = hasSharedLink;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// All five arguments are copied into the machine before Start, because MoveNext reads them
		/// only from its own fields.
		/// </summary>
		private Task SendFormRequestAsync(string fileId, string fileName, string ifMatch, TextBuilder3 attributes, string contentSource) {
			FormRequestMachine machine = new FormRequestMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.FileId = fileId;
			machine.FileName = fileName;
			machine.IfMatch = ifMatch;
			machine.Attributes = attributes;
			machine.ContentSource = contentSource;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// Overrides a base-class hook by running ChunkUploadStateMachine over the chunk buffer and
		/// total size.
		/// </summary>
		protected internal override Task OnFragmentCompleteAsync(ByteBuffer4 chunk, long totalSize) {
			ChunkUploadStateMachine machine = new ChunkUploadStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Chunk = chunk;
			machine.TotalSize = totalSize;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// Rewrites target as the URL without its query, then appends every pair in CustomHeaders
		/// as an encoded query. Example with hasMore true and nothing in CustomHeaders beforehand:
		/// "/files?a=1&amp;b" trims to "/files", gives AddCustomHeader (a,"1") and (b,""), and the
		/// final loop writes "/files?a=1&amp;b=" if those pairs end up in CustomHeaders.
		/// </summary>
		private void AppendQueryParameters(string url, TextBuilder3 target) {
			target.SetTo(url);
			target.TrimText();
			// headerList pairs are passed to AddCustomHeader only while hasMore is false;
			// ResumeResetMachine sets it true and ResetResponseState clears it.
			if (hasMore == false) {
				for (Int32 index = 0; index < headerList.Count; index += 1) {
					StringPair2 header = (StringPair2)headerList[index];
					AddCustomHeader(header.GetFirst(), header.GetSecond());
				}
			}
			Int32 queryStart = target.IndexOfChar('?');
			if (queryStart > -1) {
				StringList parts = new StringList();
				// The text after '?' is split on '&', and target is then cut back to the part
				// before '?', so the old query is never kept verbatim.
				ReadHeaderValues(target.TextFrom(queryStart + 1), "&", parts);
				target.KeepRange(0, queryStart);
				TextBuilder3 name = new TextBuilder3();
				TextBuilder3 value = new TextBuilder3();
				for (Int32 index = 0; index < parts.Size(); index += 1) {
					name.SetTo(parts.ItemAt(index));
					Int32 separator = name.IndexOfChar('=');
					// No '=' or a trailing '=' gives an empty value, so "b" and "b=" both become
					// (b,""); a part that is just "=" keeps "=" as its name.
					if ((separator < 0) || (separator >= name.CharCount() - 1)) {
						value.Reset();
						if (separator > 0) {
							name.KeepRange(0, separator);
						}
					}
					else if (separator > 0) {
						value.SetTo(name.TextFrom(separator + 1));
						name.KeepRange(0, separator);
					}
					else {
						continue;
					}
					AddCustomHeader(name.AsString(), value.AsString());
				}
			}
			for (Int32 index = 0; index < CustomHeaders.Count; index += 1) {
				StringPair2 parameter = (StringPair2)CustomHeaders[index];
				// The first parameter begins the query with '?' and the rest join with '&'; names
				// and values are written through AddUrlEncoded.
				target.AppendCharacter(index > 0 ? '&' : '?');
				target.AddUrlEncoded(parameter.GetFirst());
				target.AppendCharacter('=');
				target.AddUrlEncoded(parameter.GetSecond());
			}
		}
		/// <summary>
		/// Each fragment argument, including the isFinal flag, is copied into AppendStateMachine
		/// before it starts.
		/// </summary>
		protected internal override Task UploadFragment(string path, Int32 offset, byte[] buffer, Int32 length, bool isFinal) {
			AppendStateMachine machine = new AppendStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Path = path;
			machine.Offset = offset;
			machine.Buffer = buffer;
			machine.Length = length;
			machine.IsFinal = isFinal;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// After disposal this does nothing, not even the base reset; otherwise clearing hasMore
		/// lets the next AppendQueryParameters copy headerList again.
		/// </summary>
		protected internal override void ResetResponseState() {
			if (disposed == false) {
				isLoading = false;
				hasMore = false;
				base.ResetResponseState();
			}
		}
		/// <summary>
		/// The error text is stored in the machine's Path field.
		/// </summary>
		protected internal override Task HandleError(TextBuilder3 errorText) {
			ErrorStateMachine machine = new ErrorStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Path = errorText;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// With no listener the event is dropped and the interrupt array is left as the caller
		/// passed it.
		/// </summary>
		public override void FireFragmentComplete(Int32 fragmentNumber, Int32 fragmentCount, bool[] interrupt) {
			if (eventListener != null) {
				eventListener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}
		public void FireMetadataList(string resourceId, string scope, Int32 index, string key, string value, string template) {
			if (eventListener != null) {
				eventListener.FireMetadataList(resourceId, scope, index, key, value, template);
			}
		}
		public void FireResourceList(string id, string name, string parentId, Int32 type, string createdTime, string modifiedTime, Int64 size, string mimeType, string ownerId, string sharedLinkUrl, bool isShared, string extra) {
			if (eventListener != null) {
				eventListener.FireResourceList(id, name, parentId, type, createdTime, modifiedTime, size, mimeType, ownerId, sharedLinkUrl, isShared, extra);
			}
		}
		/// <summary>
		/// A nested class cannot use "base" on its outer instance, so these three wrappers let the
		/// machines reach the base-class StartAsync, SendRequestAsync and SetAuthorizationHeader.
		/// </summary>
		private Task FlushBaseAsync() {
			return base.StartAsync();
		}
		private Task<string> ResolveStringAsync(ApiRequest request) {
			return base.SendRequestAsync(request);
		}
		private void ApplyStringSetting(string value) {
			base.SetAuthorizationHeader(value);
		}
		/// <summary>
		/// Awaits the base StartAsync through FlushBaseAsync, then calls ResetState5 on the client.
		/// </summary>
		private sealed class SessionStepMachine : IAsyncStateMachine {
			public int stepState;
			public AsyncTaskMethodBuilder builder;
			public FileClient owner;
			private TaskAwaiter pendingAwaiter;
			void IAsyncStateMachine.MoveNext() {
				int currentState = this.stepState;
				try {
					TaskAwaiter awaiter;
					// State 0 is the only suspended point, so any other value starts the flush
					// afresh.
					if (currentState != 0) {
						awaiter = this.owner.FlushBaseAsync().GetAwaiter();
						if (!awaiter.IsCompleted) {
							this.stepState = currentState = 0;
							this.pendingAwaiter = awaiter;
							SessionStepMachine machine = this;
							this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
					}
					else {
						awaiter = this.pendingAwaiter;
						// The stored awaiter is cleared before use so the machine holds no
						// reference to the finished task.
						this.pendingAwaiter = default(TaskAwaiter);
						this.stepState = currentState = -1;
					}
					// GetResult rethrows a failed flush, which skips ResetState5 and faults the
					// task through the catch below.
					awaiter.GetResult();
					this.owner.ResetState5();
				}
				catch (Exception error) {
					this.stepState = -2;
					this.builder.SetException(error);
					return;
				}
				this.stepState = -2;
				this.builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Answers a named property request: TryReadLocalValue serves or stores client settings
		/// directly, and otherwise FirstRemoteStep picks a chain of OAuth and base-class lookups
		/// whose last value becomes the result.
		/// </summary>
		private sealed class MetadataReadMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder<string> builder;
			public ApiRequest requestKey;
			public FileClient owner;
			private int createdTimeIndex;
			private int modifiedTimeIndex;
			private int expirationTimeIndex;
			private int purgeTimeIndex;
			private int canDownloadIndex;
			private int downloadUrlIndex;
			private int sharedExpirationIndex;
			private string resultValue;
			private string logLevelValue;
			private string fallbackValue;
			private string defaultValue;
			private TaskAwaiter<string> pendingAwaiter;
			void IAsyncStateMachine.MoveNext() {
				int currentState = this.state;
				string result = null;
				try {
					int step = -1;
					TaskAwaiter<string> awaiter = default(TaskAwaiter<string>);
					// A non-negative state means this call is a resumption at that step, so the
					// stored awaiter is used instead of starting the step again.
					bool resumed = currentState >= 0;
					if (resumed) {
						step = currentState;
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter<string>);
						this.state = currentState = -1;
					}
					else if (!TryReadLocalValue(out result)) {
						step = FirstRemoteStep();
					}
					while (step >= 0) {
						if (!resumed) {
							awaiter = StartStep(step).GetAwaiter();
							if (!awaiter.IsCompleted) {
								this.state = currentState = step;
								this.pendingAwaiter = awaiter;
								MetadataReadMachine machine = this;
								this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
								return;
							}
						}
						// Only the first pass after a resume reuses the stored awaiter; any later
						// step, such as 3 after 2, starts a fresh task.
						resumed = false;
						string value = awaiter.GetResult();
						switch (step) {
							case 0:
								this.resultValue = value;
								result = value;
								step = -1;
								break;
							case 1:
								this.logLevelValue = value;
								result = value;
								step = -1;
								break;
							// The OAuth value from step 2 is discarded and step 3 then asks the
							// base class, whose answer becomes the result.
							case 2:
								step = 3;
								break;
							case 3:
								this.fallbackValue = value;
								result = value;
								step = -1;
								break;
							// Step 4, a plain base-class lookup, is the only step that reaches
							// this branch.
							default:
								this.defaultValue = value;
								result = value;
								step = -1;
								break;
						}
					}
				}
				catch (Exception error) {
					this.state = -2;
					this.builder.SetException(error);
					return;
				}
				this.state = -2;
				this.builder.SetResult(result);
			}
			private int FirstRemoteStep() {
				// The OAuth check runs first, so even a LogLevel request goes to step 0 when the
				// OAuth object claims it.
				if ((this.owner.oauth != null) && this.owner.oauth.ShouldForwardProperty(this.requestKey)) {
					return 0;
				}
				if (!this.requestKey.NameEquals("LogLevel")) {
					return 4;
				}
				// For LogLevel the request's AsksForValue() flag picks the path: true gives step 1 (base
				// only), false gives step 2 (OAuth then base).
				return this.requestKey.AsksForValue() ? 1 : 2;
			}
			private Task<string> StartStep(int step) {
				// Steps 0 and 2 ask the OAuth object; steps 1, 3 and 4 go through
				// ResolveStringAsync to the base class.
				if ((step == 0) || (step == 2)) {
					return this.owner.oauth.GetPropertyAsync(this.requestKey);
				}
				return this.owner.ResolveStringAsync(this.requestKey);
			}
			/// <summary>
			/// Returns true when the name is handled here: a request asking for a value gets the
			/// stored setting as text, and any other request stores ValueText or a parsed int or
			/// bool. For names that only support reading, a write falls through and the method
			/// returns false.
			/// </summary>
			private bool TryReadLocalValue(out string value) {
				FileClient client = this.owner;
				ApiRequest request = this.requestKey;
				// Starting from "" makes a handled write complete with an empty result.
				value = "";
				if (request.NameEquals("AccountMaxFileSize") && request.AsksForValue()) {
					value = client.clientSettings.GetStartTicks().ToString() ?? "";
					return true;
				}
				if (request.NameEquals("ClientCreatedTime")) {
					if (request.AsksForValue()) {
						value = client.partSizeText.AsString();
					}
					else {
						client.partSizeText.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("ClientModifiedTime")) {
					if (request.AsksForValue()) {
						value = client.partsProcessedText.AsString();
					}
					else {
						client.partsProcessedText.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("CreateLinkAccess")) {
					if (request.AsksForValue()) {
						value = client.GetBodyMode().ToString() ?? "";
					}
					else {
						client.SetCreateLinkAccess(request.ValueAsInt());
					}
					return true;
				}
				if (request.NameEquals("CreateLinkAllowDownloads")) {
					if (request.AsksForValue()) {
						// Booleans come back as "True" or "False" and go in through ValueAsBool.
						value = client.initialized ? "True" : "False";
					}
					else {
						client.initialized = request.ValueAsBool();
					}
					return true;
				}
				if (request.NameEquals("CreateLinkExpiration")) {
					if (request.AsksForValue()) {
						value = client.cacheKeyBuilder.AsString();
					}
					else {
						client.cacheKeyBuilder.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("CreateLinkPassword")) {
					if (request.AsksForValue()) {
						value = client.linkPasswordBuffer.AsString();
					}
					else {
						client.linkPasswordBuffer.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("DefaultAccountFields")) {
					if (request.AsksForValue()) {
						value = client.userFieldList.AsString();
					}
					else {
						client.userFieldList.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("DefaultResourceFields")) {
					if (request.AsksForValue()) {
						value = client.itemFieldList.AsString();
					}
					else {
						client.itemFieldList.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("HashSimpleUploads")) {
					if (request.AsksForValue()) {
						value = client.isSyncing ? "True" : "False";
					}
					else {
						client.isSyncing = request.ValueAsBool();
					}
					return true;
				}
				if (request.NameEquals("MaxResults")) {
					if (request.AsksForValue()) {
						value = client.GetMaxResults().ToString() ?? "";
					}
					else {
						client.SetMaxResults(request.ValueAsInt());
					}
					return true;
				}
				if (request.NameEquals("MaxSearchResults")) {
					if (request.AsksForValue()) {
						value = client.GetMaxSearchResults().ToString() ?? "";
					}
					else {
						client.SetMaxSearchResults(request.ValueAsInt());
					}
					return true;
				}
				if (request.NameEquals("MetadataUpdateOrder")) {
					if (request.AsksForValue()) {
						value = client.requestBody.AsString();
					}
					else {
						client.requestBody.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("ResourceClientCreatedTime") && request.AsksForValue()) {
					this.createdTimeIndex = request.TargetIndex();
					// TargetIndex must lie in [0, collaborations.Count); with 3 entries, index 3
					// throws CodecException 605 before any item is read.
					if ((this.createdTimeIndex < 0) || (this.createdTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.createdTimeIndex]).GetTitle();
					return true;
				}
				if (request.NameEquals("ResourceClientModifiedTime") && request.AsksForValue()) {
					this.modifiedTimeIndex = request.TargetIndex();
					if ((this.modifiedTimeIndex < 0) || (this.modifiedTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.modifiedTimeIndex]).GetSubtitle();
					return true;
				}
				if (request.NameEquals("ResourceExpirationTime") && request.AsksForValue()) {
					this.expirationTimeIndex = request.TargetIndex();
					if ((this.expirationTimeIndex < 0) || (this.expirationTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.expirationTimeIndex]).GetCategory();
					return true;
				}
				if (request.NameEquals("ResourcePurgeTime") && request.AsksForValue()) {
					this.purgeTimeIndex = request.TargetIndex();
					if ((this.purgeTimeIndex < 0) || (this.purgeTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.purgeTimeIndex]).GetSource();
					return true;
				}
				if (request.NameEquals("ResourceSharedLinkCanDownload") && request.AsksForValue()) {
					this.canDownloadIndex = request.TargetIndex();
					if ((this.canDownloadIndex < 0) || (this.canDownloadIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.canDownloadIndex]).IsEnabled() ? "True" : "False";
					return true;
				}
				if (request.NameEquals("ResourceSharedLinkDownloadURL") && request.AsksForValue()) {
					this.downloadUrlIndex = request.TargetIndex();
					if ((this.downloadUrlIndex < 0) || (this.downloadUrlIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.downloadUrlIndex]).GetFooter();
					return true;
				}
				if (request.NameEquals("ResourceSharedLinkExpiration") && request.AsksForValue()) {
					this.sharedExpirationIndex = request.TargetIndex();
					if ((this.sharedExpirationIndex < 0) || (this.sharedExpirationIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
					value = ((ItemRecord)client.collaborations[this.sharedExpirationIndex]).GetBanner();
					return true;
				}
				if (request.NameEquals("RetryAfter")) {
					if (request.AsksForValue()) {
						value = client.lastResponseBody.AsString();
					}
					else {
						client.lastResponseBody.SetTo(request.ValueText());
					}
					return true;
				}
				if (request.NameEquals("ThumbnailFormat")) {
					if (request.AsksForValue()) {
						value = client.GetThumbnailFormat().ToString() ?? "";
					}
					else {
						client.SetThumbnailFormat(request.ValueAsInt());
					}
					return true;
				}
				if (request.NameEquals("ThumbnailSize")) {
					if (request.AsksForValue()) {
						value = client.GetThumbnailSize().ToString() ?? "";
					}
					else {
						client.SetThumbnailSize(request.ValueAsInt());
					}
					return true;
				}
				if (request.NameEquals("UploadExpDate") && request.AsksForValue()) {
					value = client.sessionExpiresAt.AsString();
					return true;
				}
				// Both names read FragmentSize; a write to either returns true without changing
				// anything.
				if (request.NameEquals("UploadFragmentSize") || request.NameEquals("FragmentSize")) {
					if (request.AsksForValue()) {
						value = client.FragmentSize.ToString() ?? "";
					}
					return true;
				}
				if (request.NameEquals("UploadTempFile")) {
					if (request.AsksForValue()) {
						value = client.pathBuilder.AsString();
					}
					else {
						client.pathBuilder.SetTo(request.ValueText());
					}
					return true;
				}
				// VersionId is kept in lastErrorMessage, which CopyResourceMachine step 6 sends as
				// the copy's version.
				if (request.NameEquals("VersionId")) {
					if (request.AsksForValue()) {
						value = client.lastErrorMessage.AsString();
					}
					else {
						client.lastErrorMessage.SetTo(request.ValueText());
					}
					return true;
				}
				// Any other name, or a write to a read-only name, goes to the remote steps.
				return false;
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Sends a request to the session URL held in sessionStatus and, only if it succeeds,
		/// clears the session status and expiry and resets StartByte to 0 and FragmentSize to -1.
		/// </summary>
		private sealed class ResumeResetMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public FileClient owner;
			private TaskAwaiter pendingAwaiter;
			void IAsyncStateMachine.MoveNext() {
				int currentState = this.state;
				try {
					TaskAwaiter awaiter;
					if (currentState != 0) {
						// RequireValue runs before anything changes, so an empty session URL fails
						// the task with the quoted message and leaves hasMore as it was.
						this.owner.RequireValue(this.owner.sessionStatus.AsString(), "ResumeURL must be set before calling this method.");
						// hasMore is set before the send and stays true if the send fails, until
						// ResetResponseState clears it.
						this.owner.hasMore = true;
						awaiter = this.owner.SendDataAsync(this.owner.sessionStatus.AsString(), 6, "", false).GetAwaiter();
						if (!awaiter.IsCompleted) {
							this.state = currentState = 0;
							this.pendingAwaiter = awaiter;
							ResumeResetMachine machine = this;
							this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
					}
					else {
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter);
						this.state = currentState = -1;
					}
					// A failed send rethrows here, so the session fields below keep their old
					// values.
					awaiter.GetResult();
					this.owner.sessionStatus.Reset();
					this.owner.sessionExpiresAt.Reset();
					this.owner.StartByte = 0L;
					this.owner.FragmentSize = -1;
				}
				catch (Exception error) {
					this.state = -2;
					this.builder.SetException(error);
					return;
				}
				this.state = -2;
				this.builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Makes a single SetHeader call on headerList with both paths and no await, so it always
		/// finishes within the first MoveNext and state never becomes 0.
		/// </summary>
		private sealed class PendingFlushMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public string sourcePath;
			public string targetPath;
			public FileClient owner;
			void IAsyncStateMachine.MoveNext() {
				try {
					this.owner.SetHeader(this.owner.headerList, this.sourcePath, this.targetPath, false);
				}
				catch (Exception error) {
					this.state = -2;
					this.builder.SetException(error);
					return;
				}
				this.state = -2;
				this.builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Awaits a token from the OAuth object, then passes its GrantType() to
		/// SetAuthorizationHeader through ApplyStringSetting.
		/// </summary>
		private sealed class TokenRefreshMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public FileClient owner;
			private TaskAwaiter pendingAwaiter;
			void IAsyncStateMachine.MoveNext() {
				int currentState = this.state;
				try {
					TaskAwaiter awaiter;
					if (currentState != 0) {
						awaiter = this.owner.oauth.ObtainTokenAsync2(true).GetAwaiter();
						if (!awaiter.IsCompleted) {
							this.state = currentState = 0;
							this.pendingAwaiter = awaiter;
							TokenRefreshMachine machine = this;
							this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
					}
					else {
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter);
						this.state = currentState = -1;
					}
					// The authorization header changes only after the token task succeeds; a
					// failure skips it and faults this task.
					awaiter.GetResult();
					this.owner.ApplyStringSetting(this.owner.oauth.GrantType());
				}
				catch (Exception error) {
					this.state = -2;
					this.builder.SetException(error);
					return;
				}
				this.state = -2;
				this.builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Copies a resource: validates both ids, builds the "/copy" URL, runs nine staging steps
		/// in order, and returns the string produced by GetUploadSessionAsync.
		/// </summary>
		private sealed class CopyResourceMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder<string> builder;
			public string sourceId;
			public string parentId;
			public string name;
			public FileClient owner;
			private TextBuilder3 copyParams;
			private bool hasVersion;
			private string resultValue;
			private TaskAwaiter pendingAwaiter;
			private TaskAwaiter<string> pendingStringAwaiter;
			void IAsyncStateMachine.MoveNext() {
				int currentState = this.state;
				string result;
				try {
					TaskAwaiter<string> stringAwaiter;
					// State 9 is the only point that awaits a string; states 0 to 8 are the
					// untyped staging steps.
					if (currentState != 9) {
						int step = 0;
						if (currentState >= 0) {
							TaskAwaiter resumedAwaiter = this.pendingAwaiter;
							this.pendingAwaiter = default(TaskAwaiter);
							this.state = -1;
							resumedAwaiter.GetResult();
							// Resuming at step n finishes that step's awaiter and continues at
							// n+1; for example, suspension at step 4 continues at step 5.
							step = currentState + 1;
						}
						else {
							this.owner.ValidateParameter("ResourceId", this.sourceId, true, true, false);
							this.owner.ValidateParameter("ParentId", this.parentId, false, true, true);
							this.copyParams = new TextBuilder3();
							// hasVersion is fixed here and later controls both step 6 and the
							// GetUploadSessionAsync argument.
							this.hasVersion = this.owner.IsFileId(this.sourceId);
							this.owner.BuildResourceUrl("/copy", this.sourceId, this.copyParams);
							// GetStartByte() runs once, before the first staging step, on the first call only
							// and never on a resume.
							this.owner.GetStartByte();
						}
						for (; step < 9; step++) {
							TaskAwaiter awaiter = StartStep(step).GetAwaiter();
							if (!awaiter.IsCompleted) {
								this.state = step;
								this.pendingAwaiter = awaiter;
								CopyResourceMachine machine = this;
								this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
								return;
							}
							awaiter.GetResult();
						}
						// Runs only after all nine steps have finished, so the session call sees
						// their combined effect.
						stringAwaiter = this.owner.GetUploadSessionAsync(this.hasVersion).GetAwaiter();
						if (!stringAwaiter.IsCompleted) {
							this.state = 9;
							this.pendingStringAwaiter = stringAwaiter;
							CopyResourceMachine machine = this;
							this.builder.AwaitUnsafeOnCompleted(ref stringAwaiter, ref machine);
							return;
						}
					}
					else {
						stringAwaiter = this.pendingStringAwaiter;
						this.pendingStringAwaiter = default(TaskAwaiter<string>);
						this.state = -1;
					}
					this.resultValue = stringAwaiter.GetResult();
					result = this.resultValue;
				}
				catch (Exception error) {
					this.state = -2;
					// copyParams is released on both the failure and success paths once the
					// machine is finished.
					this.copyParams = null;
					this.builder.SetException(error);
					return;
				}
				this.state = -2;
				this.copyParams = null;
				this.builder.SetResult(result);
			}
			private Task StartStep(int step) {
				switch (step) {
					case 0: return this.owner.Staging.Nq();
					case 1: return this.owner.WriteNamedValueAsync("name", this.name, 2);
					case 2: return this.owner.Staging.b("parent");
					case 3: return this.owner.Staging.Nq();
					// An empty parentId is replaced by "d:0" before StripResourcePrefix.
					case 4: return this.owner.WriteValueAsync("id", this.owner.StripResourcePrefix((this.owner.GetCharCount(this.parentId) > 0) ? this.parentId : "d:0"));
					case 5: return this.owner.Staging.NA();
					// Without a version the field is still written, with an empty value.
					case 6: return this.owner.WriteNamedValueAsync("version", this.hasVersion ? this.owner.lastErrorMessage.AsString() : "", 2);
					case 7: return this.owner.Staging.NA();
					// Only step 8 reaches here, because the loop in MoveNext stops before 9; it
					// sends the built "/copy" URL.
					default: return this.owner.SendFileAsync(this.copyParams.AsString(), 2, this.owner.Staging.y());
				}
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		private sealed partial class CreateFolderState : IAsyncStateMachine {
			public int State;
			public AsyncTaskMethodBuilder<string> Builder;
			public string FolderName;
			public string ParentId;
			public FileClient Owner;
			/// <summary>
			/// Like CopyResourceMachine, it keeps separate awaiter slots for an untyped await and a
			/// string await, since the two awaiter types cannot share a field.
			/// </summary>
			private string Result;
			private TaskAwaiter Awaiter;
			private TaskAwaiter<string> StringAwaiter;
		}
	}
}
