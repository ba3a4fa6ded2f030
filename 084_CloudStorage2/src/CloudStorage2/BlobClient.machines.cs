namespace CloudStorage2 {
	internal partial class BlobClient {

		// The kick-offs of the state machines in BlobClient.StateMachines.cs, and the fields of AppendBlockStateMachine.

		private sealed partial class AppendBlockStateMachine {
			public int State;
			public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;
			public string Url;
			public BlobClient Owner;
			private TextBuilder3 buffer;
			private System.Runtime.CompilerServices.TaskAwaiter awaiter;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.AppendBlockStateMachine))]
		public System.Threading.Tasks.Task AppendBlockAsync(string appendBlob) {
			BlobClient.AppendBlockStateMachine machine = new BlobClient.AppendBlockStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Url = appendBlob;
			machine.State = -1;
			machine.Builder.Start<BlobClient.AppendBlockStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.ApplyStoredFlagStateMachine))]
		public System.Threading.Tasks.Task AuthorizeAsync() {
			BlobClient.ApplyStoredFlagStateMachine machine = new BlobClient.ApplyStoredFlagStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.state = -1;
			machine.builder.Start<BlobClient.ApplyStoredFlagStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.PutPageClearStateMachine))]
		public System.Threading.Tasks.Task ClearPagesAsync(string pageBlob, long byteOffset, long pageCount) {
			BlobClient.PutPageClearStateMachine machine = new BlobClient.PutPageClearStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.blobName = pageBlob;
			machine.offset = byteOffset;
			machine.pageCount = pageCount;
			machine.state = -1;
			machine.builder.Start<BlobClient.PutPageClearStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.CopyBlobStateMachine))]
		public System.Threading.Tasks.Task<string> CopyBlobAsync(string sourceBlob, string destBlob, string destContainer) {
			BlobClient.CopyBlobStateMachine machine = new BlobClient.CopyBlobStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<string>.Create();
			machine.owner = this;
			machine.sourceBlob = sourceBlob;
			machine.destBlob = destBlob;
			machine.destContainer = destContainer;
			machine.state = -1;
			machine.builder.Start<BlobClient.CopyBlobStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.CreateBlobStateMachine))]
		public System.Threading.Tasks.Task CreateBlobAsync(string blobName, int blobType, long blobSize) {
			BlobClient.CreateBlobStateMachine machine = new BlobClient.CreateBlobStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.blobName = blobName;
			machine.blobType = blobType;
			machine.blobSize = blobSize;
			machine.state = -1;
			machine.builder.Start<BlobClient.CreateBlobStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.CreateContainerStateMachine))]
		public System.Threading.Tasks.Task CreateContainerAsync() {
			BlobClient.CreateContainerStateMachine machine = new BlobClient.CreateContainerStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.state = -1;
			machine.builder.Start<BlobClient.CreateContainerStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.SnapshotBlobStateMachine))]
		public System.Threading.Tasks.Task<string> CreateSnapshotAsync(string blobName) {
			BlobClient.SnapshotBlobStateMachine machine = new BlobClient.SnapshotBlobStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<string>.Create();
			machine.owner = this;
			machine.blobName = blobName;
			machine.state = -1;
			machine.builder.Start<BlobClient.SnapshotBlobStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.DeleteBlobStateMachine))]
		public System.Threading.Tasks.Task DeleteBlobAsync(string blobName, int deleteAction) {
			BlobClient.DeleteBlobStateMachine machine = new BlobClient.DeleteBlobStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.blobName = blobName;
			machine.deleteAction = deleteAction;
			machine.state = -1;
			machine.builder.Start<BlobClient.DeleteBlobStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.DeleteContainerStateMachine))]
		public System.Threading.Tasks.Task DeleteContainerAsync() {
			BlobClient.DeleteContainerStateMachine machine = new BlobClient.DeleteContainerStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.state = -1;
			machine.builder.Start<BlobClient.DeleteContainerStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.ReadBlobRangeStateMachine))]
		public System.Threading.Tasks.Task GetBlobAsync(string blobName) {
			BlobClient.ReadBlobRangeStateMachine machine = new BlobClient.ReadBlobRangeStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.blobName = blobName;
			machine.state = -1;
			machine.builder.Start<BlobClient.ReadBlobRangeStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(BlobClient.CommitBlockListStateMachine))]
		public System.Threading.Tasks.Task GetBlobInfoAsync(string blobName) {
			BlobClient.CommitBlockListStateMachine machine = new BlobClient.CommitBlockListStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.blobName = blobName;
			machine.state = -1;
			machine.builder.Start<BlobClient.CommitBlockListStateMachine>(ref machine);
			return machine.builder.Task;
		}
	}
}
