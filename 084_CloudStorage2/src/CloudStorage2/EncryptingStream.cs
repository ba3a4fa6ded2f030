/*
 * Buffers bytes written to it and encrypts them with an ICryptoTransform before passing the result
 * to another ContentStream. Writes fill a buffer of 10000 input blocks. A full buffer goes through
 * TransformBlock only when more data arrives, and Finish, Flush or FlushAsync encrypts the
 * remainder with TransformFinalBlock.
 */
using System;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Threading;
using CloudStorage2;

namespace CloudStorage2 
{
	internal sealed class EncryptingStream : ContentStream
	{
		private ContentStream output = null;
		private ICryptoTransform transform = null;
		private byte[] buffer = null;
		private int count = 0;

		public EncryptingStream(ContentStream target, ICryptoTransform cryptoTransform)
		{
			output = target;
			transform = cryptoTransform;
			// Sized to a whole number of input blocks so a full buffer can go through
			// TransformBlock; with a 16-byte block this is 160000 bytes.
			buffer = new byte[CryptoHelpers.GetTransformInputBlockSize(cryptoTransform) * 10000];
		}

		public override void Finish()
		{
			// The final block must be written before the target is finished, or the padded tail
			// would never reach it.
			FlushBlock(true);
			output.Finish();
		}

		public async override Task FlushAsync(CancellationToken cancellationToken)
		{
			await FlushBlockAsync(true);
			await output.FlushAsync(cancellationToken);
		}

		public override void WriteByte(int value)
		{
			// A full buffer is flushed only when another byte arrives, so the last bytes written
			// always stay buffered for TransformFinalBlock.
			if (count >= buffer.Length)
			{
				FlushBlock(false);
			}

			buffer[count++] = (byte)value;
		}

		public override void Write(byte[] data)
		{
			Write(data,0,data.Length);
		}

		public override void Write(byte[] data, int offset, int length)
		{
			int t = 0;

			while(t < length)
			{
				if (count >= buffer.Length)
				{
					FlushBlock(false);
				}

				// Copy as much as fits: with 100 bytes free and 250 to write, 100 go in now, then
				// the loop flushes the full buffer and copies the other 150.
				int amt = System.Math.Min(length - t,buffer.Length - count);
				Array.Copy(data,offset + t,buffer,count,amt);
				t += amt;
				count += amt;
			}
		}

		public async override Task WriteAsync(byte[] data, int offset, int length, CancellationToken cancellationToken)
		{
			int t = 0;

			while(t < length)
			{
				if (count >= buffer.Length)
				{
					await FlushBlockAsync(false);
				}

				int amt = System.Math.Min(length - t,buffer.Length - count);

				Array.Copy(data,offset + t,buffer,count,amt);
				t += amt;
				count += amt;
			}
		}

		//Transform whatever in buffer
		public void FlushBlock(bool final)
		{
			if (count == 0)
				return;

			try
			{
				// Only a completely full, non-final buffer is a whole number of blocks for
				// TransformBlock; anything else is the tail and goes through TransformFinalBlock.
				if (count == buffer.Length && !final)
				{
					// Sized as 10000 output blocks to match the 10000 input blocks in buffer;
					// outlen tells how many of those bytes were produced.
					byte[] tmp = new byte[CryptoHelpers.GetTransformOutputBlockSize(transform) * 10000];
					int outlen = transform.TransformBlock(buffer,0,count,tmp,0);
					output.Write(tmp,0,outlen);
				}
				else
					output.Write(transform.TransformFinalBlock(buffer,0,count));
			}
			catch (Exception e)
			{
				// Failures from the transform or from the target's write are both wrapped in
				// CodecException with code 2801.
				throw new CodecException(2801, "Error Encrypting data: " + CodecException.FormatMessage(e));
			}

			// Reset only after a successful write, so after an exception the buffered bytes
			// remain.
			count = 0;
		}

		public async Task FlushBlockAsync(bool final)
		{
			if (count == 0)
				return;

			try
			{
				if (count == buffer.Length && !final)
				{
					byte[] tmp = new byte[CryptoHelpers.GetTransformOutputBlockSize(transform) * 10000];
					int outlen = transform.TransformBlock(buffer,0,count,tmp,0);
					// Full blocks go out asynchronously, but the final block below is written
					// synchronously.
					await output.WriteBytesAsync(tmp,0,outlen);
				}
				else
					output.Write(transform.TransformFinalBlock(buffer,0,count));

			}
			catch (Exception e)
			{
				throw new CodecException(2801, "Error Encrypting data: " + CodecException.FormatMessage(e));
			}

			count = 0;
		}

		public override void Flush()
		{
			// Flush is final here: Finish pads and ends the encrypted data before the target is
			// flushed.
			Finish();
			output.Flush();
		}
	}
}
