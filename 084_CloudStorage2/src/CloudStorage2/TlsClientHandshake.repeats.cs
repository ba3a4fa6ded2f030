using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class TlsClientHandshake {
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.ReadLoopStateMachine))]
		public System.Threading.Tasks.Task SendRecordAsync(byte[] data, int offset, int count, int flags) {
			TlsClientHandshake.ReadLoopStateMachine machine = new TlsClientHandshake.ReadLoopStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Data = data;
			machine.Offset = offset;
			machine.Count = count;
			machine.Flags = flags;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.ReadLoopStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.ReportErrorStateMachine))]
		private System.Threading.Tasks.Task HandleExceptionAsync(System.Exception error) {
			TlsClientHandshake.ReportErrorStateMachine machine = new TlsClientHandshake.ReportErrorStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Error = error;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.ReportErrorStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.NotifyListenerStateMachine))]
		private System.Threading.Tasks.Task SendAlertAsync(CodecException error) {
			TlsClientHandshake.NotifyListenerStateMachine machine = new TlsClientHandshake.NotifyListenerStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Wrapped = error;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.NotifyListenerStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.StreamSendStateMachine))]
		private System.Threading.Tasks.Task SendFragmentAsync(byte[] data, int offset, int count, int mode) {
			TlsClientHandshake.StreamSendStateMachine machine = new TlsClientHandshake.StreamSendStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Data = data;
			machine.Offset = offset;
			machine.Count = count;
			machine.Mode = mode;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.StreamSendStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.SendRecordStateMachine))]
		private System.Threading.Tasks.Task SendHandshakeAsync(byte kind, short code, PacketBuffer buffer) {
			TlsClientHandshake.SendRecordStateMachine machine = new TlsClientHandshake.SendRecordStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Kind = kind;
			machine.Code = code;
			machine.buffer = buffer;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.SendRecordStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.EncryptRecordStateMachine))]
		private System.Threading.Tasks.Task SendEncryptedAsync(byte kind, short flags, byte[] data, int offset, int length) {
			TlsClientHandshake.EncryptRecordStateMachine machine = new TlsClientHandshake.EncryptRecordStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Kind = kind;
			machine.Flags = flags;
			machine.Data = data;
			machine.Offset = offset;
			machine.Length = length;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.EncryptRecordStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.EncryptAeadStateMachine))]
		private System.Threading.Tasks.Task ReadHandshakeAsync(PacketBuffer buffer) {
			TlsClientHandshake.EncryptAeadStateMachine machine = new TlsClientHandshake.EncryptAeadStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.buffer = buffer;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.EncryptAeadStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.EmptyStateMachine))]
		private System.Threading.Tasks.Task ProcessHandshakeAsync(PacketBuffer buffer) {
			TlsClientHandshake.EmptyStateMachine machine = new TlsClientHandshake.EmptyStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.buffer = buffer;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.EmptyStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.ReadBytesStateMachine))]
		private System.Threading.Tasks.Task<int> ReadRecordBodyAsync(byte[] data, int offset, int count) {
			TlsClientHandshake.ReadBytesStateMachine machine = new TlsClientHandshake.ReadBytesStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<int>.Create();
			machine.Owner = this;
			machine.Data = data;
			machine.Offset = offset;
			machine.Count = count;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.ReadBytesStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.HelloRequestStateMachine))]
		private System.Threading.Tasks.Task ProcessHelloAsync(PacketBuffer reader, int length) {
			TlsClientHandshake.HelloRequestStateMachine machine = new TlsClientHandshake.HelloRequestStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Reader = reader;
			machine.scratch = length;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.HelloRequestStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.HelloRetryRequestStateMachine))]
		private System.Threading.Tasks.Task ProcessServerKeyAsync(PacketBuffer reader, int expectedLength) {
			TlsClientHandshake.HelloRetryRequestStateMachine machine = new TlsClientHandshake.HelloRetryRequestStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Reader = reader;
			machine.expectedLength = expectedLength;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.HelloRetryRequestStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.ServerHelloStateMachine))]
		private System.Threading.Tasks.Task ProcessCertificateVerifyAsync(PacketBuffer reader, int offset) {
			TlsClientHandshake.ServerHelloStateMachine machine = new TlsClientHandshake.ServerHelloStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Reader = reader;
			machine.Offset = offset;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.ServerHelloStateMachine>(ref machine);
			return machine.Builder.Task;
		}

  }
}
