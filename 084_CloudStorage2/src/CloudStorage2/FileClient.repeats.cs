using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class FileClient {
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(PendingFlushMachine))]
		public System.Threading.Tasks.Task UploadFileAsync(string sourcePath, string targetPath) {
			PendingFlushMachine stateMachine = new PendingFlushMachine();
			stateMachine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.sourcePath = sourcePath;
			stateMachine.targetPath = targetPath;
			stateMachine.state = -1;
			stateMachine.builder.Start<PendingFlushMachine>(ref stateMachine);
			return stateMachine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(UpdateMetadataState))]
		public System.Threading.Tasks.Task UpdateItemAsync(string resourceId, string scope, string schema) {
			UpdateMetadataState stateMachine = new UpdateMetadataState();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.ResourceId = resourceId;
			stateMachine.Scope = scope;
			stateMachine.Schema = schema;
			stateMachine.State = -1;
			stateMachine.Builder.Start<UpdateMetadataState>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TrashState))]
		public System.Threading.Tasks.Task GetFileInfoAsync(string resourceId) {
			TrashState stateMachine = new TrashState();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.ResourceId = resourceId;
			stateMachine.State = -1;
			stateMachine.Builder.Start<TrashState>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(SyncFolderStateMachine))]
		private System.Threading.Tasks.Task SaveItemAsync(FilterCriteria criteria, bool force) {
			SyncFolderStateMachine stateMachine = new SyncFolderStateMachine();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.Criteria = criteria;
			stateMachine.Force = force;
			stateMachine.State = -1;
			stateMachine.Builder.Start<SyncFolderStateMachine>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(PagingStateMachine))]
		private System.Threading.Tasks.Task SaveItemsAsync(FilterCriteria criteria, bool force) {
			PagingStateMachine stateMachine = new PagingStateMachine();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.Criteria = criteria;
			stateMachine.Force = force;
			stateMachine.State = -1;
			stateMachine.Builder.Start<PagingStateMachine>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(ApplyPatchStateMachine))]
		private System.Threading.Tasks.Task SyncFolderAsync(string exceptionDetail, string pathOrId, string resourceId, bool treatEmptyStringAsInvalid) {
			ApplyPatchStateMachine stateMachine = new ApplyPatchStateMachine();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.ParameterName = exceptionDetail;
			stateMachine.PathOrId = pathOrId;
			stateMachine.ResourceId = resourceId;
			stateMachine.TreatEmptyAsInvalid = treatEmptyStringAsInvalid;
			stateMachine.State = -1;
			stateMachine.Builder.Start<ApplyPatchStateMachine>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(DownloadStateMachine))]
		private System.Threading.Tasks.Task UploadChunkAsync(string path, bool isFile, long offset) {
			DownloadStateMachine stateMachine = new DownloadStateMachine();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.Path = path;
			stateMachine.IsFile = isFile;
			stateMachine.Offset = offset;
			stateMachine.State = -1;
			stateMachine.Builder.Start<DownloadStateMachine>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

  }
}
