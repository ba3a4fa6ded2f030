using System;

namespace CloudStorage2
{
	/// <summary>
	/// Implementation of the Poly1305 authenticator.
	/// </summary>
	internal sealed class Poly1305Mac
	{
		/// <summary>
		/// pad holds the key's s half and r holds its clamped r half, both as four little-endian
		/// words. h is the 130-bit accumulator spread over five words, with the top word holding
		/// only its low bits after each reduction.
		/// </summary>
		private uint[]  pad = new uint[4];
		private uint[]  r = new uint[4];
		private uint[]  h = new uint[5];
		private int leftover = 0;
		private byte[]  buffer = new byte[16];
		private byte[]  tag = new byte[0];		

		public Poly1305Mac()
		{
			// The key starts out all zero, so SetKey must be called before Update.
			Reset();
		}

		public void Reset()
		{
			leftover = 0;
			int i;
			// clear
			for(i = 0; i < 16; buffer[i++] = 0);
			for(i = 0; i < 4; pad[i] = r[i] = 0, i++);
			for(i = 0; i < 5; h[i++] = 0);
			tag = new byte[0];
		}

		public void Restart()
		{
			// clear
			Reset();
		}

		/// <summary>
		/// The key must be at least 32 bytes: bytes 0-15 are r and bytes 16-31 are s. This method
		/// always returns 0.
		/// </summary>
		public int SetKey(byte[] key)
		{
			// r, clamp it
			LoadWords(key, 0, 16, r);
			// s
			LoadWords(key, 16, 16, pad);

			// Poly1305 clamping clears the top 4 bits of each r word and the low 2 bits of words
			// 1-3. This keeps the products in ProcessBlocks within 64 bits.
			ClampKey();

			return 0;
		}

		/// <summary>
		/// Updates the context.
		/// </summary>
		/// <param name="data">Data to be processed.</param>
		/// <param name="start">The position in data to begin processing.</param>
		/// <param name="count">The number of bytes to process.</param>
		public void Update(byte[] data, int start, int count)
		{
			ProcessData(data, start, count, this);
		}

		/// <summary>
		/// Finishes the computation of the authenticator.
		/// </summary>
		public void Finish()
		{
			tag = ComputeTag(this);

		}

		/// <summary>
		/// Gets the authenticator.
		/// </summary>
		/// <returns>The authenticator.</returns>
		public byte[] GetTag()
		{
			return tag;
		}


		private void ProcessData(byte[] data, int start, int count, Poly1305Mac auth) {
			if(data == null)
			{
				throw new ArgumentNullException("data");
			}
			//empty data, no-op.
			if(count == 0) return;

			int left;
			//have remaining data from last block
			if( auth.leftover > 0 ) {
				//left to process
				left = 16-auth.leftover;
				if ( count >= left ) {
					//process full block
					Array.Copy(data, start, auth.buffer, auth.leftover, left);
					// Full blocks are hashed with the high bit 1, which adds 2^128 to each 16-byte
					// block.
					this.ProcessBlocks(auth.buffer, (int)16, 0, 1, auth);
					start+=left;
					count-=left;
					
				}
				else {
					//buffer and wait for more data
					Array.Copy(data, start, auth.buffer, auth.leftover, count);
					auth.leftover += count;
					return;
				}
			}
		
			//process main body, multiple of 16
			left = count % 16;
			count -= left;
			if ( count >= 16 ) {
				this.ProcessBlocks(data, (int)count, start, 1, auth);
				start+=count;
			}

			//buffer left over data
			if ( left > 0 ) {
				Array.Copy(data, start, auth.buffer, 0, left);
			}
			auth.leftover = left;
		}

		private byte[] ComputeTag(Poly1305Mac auth) {
			uint[] g = new uint[5];
			uint mask;
			ulong u;
		
			// process the remaining block 
			if ( auth.leftover > 0 ) {
				//set to use reminaing bytes
				auth.buffer[auth.leftover++] = 1;
				for (int i = auth.leftover; i < 16; i++)
				{
					auth.buffer[i] = 0;
				}
		
				this.ProcessBlocks(auth.buffer, (int)(16), 0, 0, auth);
			}
		
			// final reduction step 
			g[0] = (uint)(u = (auth.h[0] & ((ulong)(uint.MaxValue))) + 5);
			g[1] = (uint)(u = (auth.h[1] & ((ulong)(uint.MaxValue))) + (u >> 32));
			g[2] = (uint)(u = (auth.h[2] & ((ulong)(uint.MaxValue))) + (u >> 32));
			g[3] = (uint)(u = (auth.h[3] & ((ulong)(uint.MaxValue))) + (u >> 32));
			g[4] = auth.h[4] + (uint)(u >> 32);
		
			//select h unless h + 5 overflowed (h - (p+5)) and use it instead
			mask = (uint)0 - (g[4] >> 2);
			g[0] &= mask;
			g[1] &= mask;
			g[2] &= mask;
			g[3] &= mask;
			mask = ~mask;
			auth.h[0] = (auth.h[0] & mask) | g[0];
			auth.h[1] = (auth.h[1] & mask) | g[1];
			auth.h[2] = (auth.h[2] & mask) | g[2];
			auth.h[3] = (auth.h[3] & mask) | g[3];
		
			// add offset (h + p) 
			auth.h[0] = (uint)(u = (auth.h[0] & ((ulong)(uint.MaxValue))) + (auth.pad[0] & ((ulong)(uint.MaxValue))));
			auth.h[1] = (uint)(u = (auth.h[1] & ((ulong)(uint.MaxValue))) + (u >> 32) + (auth.pad[1] & ((ulong)(uint.MaxValue))));
			auth.h[2] = (uint)(u = (auth.h[2] & ((ulong)(uint.MaxValue))) + (u >> 32) + (auth.pad[2] & ((ulong)(uint.MaxValue))));
			auth.h[3] = (uint)(u = (auth.h[3] & ((ulong)(uint.MaxValue))) + (u >> 32) + (auth.pad[3] & ((ulong)(uint.MaxValue))));
		
			//return back to little endian
			auth.tag = this.ToBytes(auth.h);
			return auth.tag;
		}

		private byte[] ToBytes(uint[] x)
		{
			uint v, u;
			byte[] result = new byte[16];
		
			u = 0;
			for(v = 0; v < sizeof(uint)*4;)
			{
				result[v++] = (byte) ((x[u] >> 0) & 0xff);
				result[v++] = (byte) ((x[u] >> 8) & 0xff);
				result[v++] = (byte) ((x[u] >> 16) & 0xff);
				result[v++] = (byte) ((x[u] >> 24) & 0xff);
				u++;
			}
			return result;
		}

		private void LoadWords(byte[] data, int start, int count, uint[] output) {
			count += start;
			for(int i = 0, j = start; j < count; i++) {
				output[i] = (uint)(((data[j++])& 0xff) | ((data[j++] << 8) & 0xff00) | ((data[j++] << 16) & 0xff0000) | ((data[j++] << 24) & 0xff000000));
			}
		}


		private void ClampKey() {
			r[0] &= 0x0fffffff;
			r[1] &= 0x0ffffffc;
			r[2] &= 0x0ffffffc;
			r[3] &= 0x0ffffffc;
		}

		/// <summary>
		/// Processes whole 16 byte blocks into the accumulator.
		/// </summary>
		/// <param name="tempData">Data to be processed.</param>
		/// <param name="tempOffset">Number of bytes to process.</param>
		/// <param name="tempDataOffset">Position in data to begin processing.</param>
		/// <param name="sF">Bit added above each block.</param>
		/// <param name="auth">Context to update.</param>
		private void ProcessBlocks(byte[] tempData, int tempOffset, int tempDataOffset, uint sF, Poly1305Mac auth) {
			// r1, r2 and r3 times 5/4 fold the terms above 2^130 back in, because 2^130 is
			// congruent to 5 mod p. The clamping makes these exact divisions.
			uint v = auth.r[1] + (auth.r[1] >> 2);
			uint w = auth.r[2] + (auth.r[2] >> 2);
			uint x = auth.r[3] + (auth.r[3] >> 2);

			while (tempOffset >= 16)
			{
				uint i;
				ulong z;

				i = (uint)(((tempData[tempDataOffset++]) & 0xff) | ((tempData[tempDataOffset++] << 8) & 0xff00) | ((tempData[tempDataOffset++] << 16) & 0xff0000) | ((tempData[tempDataOffset++] << 24) & 0xff000000));
				auth.h[0] = (uint)(z = (auth.h[0] & ((ulong)(uint.MaxValue))) + ((i) & ((ulong)(uint.MaxValue))));
				i = (uint)(((tempData[tempDataOffset++]) & 0xff) | ((tempData[tempDataOffset++] << 8) & 0xff00) | ((tempData[tempDataOffset++] << 16) & 0xff0000) | ((tempData[tempDataOffset++] << 24) & 0xff000000));
				auth.h[1] = (uint)(z = (auth.h[1] & ((ulong)(uint.MaxValue))) + ((z >> 32)) + ((i) & ((ulong)(uint.MaxValue))));
				i = (uint)(((tempData[tempDataOffset++]) & 0xff) | ((tempData[tempDataOffset++] << 8) & 0xff00) | ((tempData[tempDataOffset++] << 16) & 0xff0000) | ((tempData[tempDataOffset++] << 24) & 0xff000000));
				auth.h[2] = (uint)(z = (auth.h[2] & ((ulong)(uint.MaxValue))) + ((z >> 32)) + ((i) & ((ulong)(uint.MaxValue))));
				i = (uint)(((tempData[tempDataOffset++]) & 0xff) | ((tempData[tempDataOffset++] << 8) & 0xff00) | ((tempData[tempDataOffset++] << 16) & 0xff0000) | ((tempData[tempDataOffset++] << 24) & 0xff000000));
				auth.h[3] = (uint)(z = (auth.h[3] & ((ulong)(uint.MaxValue))) + ((z >> 32)) + ((i) & ((ulong)(uint.MaxValue))));

				//78-130 bit
				auth.h[4] += (uint)(z >> 32) + sF;

				ulong w0h = (auth.h[0] & ((ulong)(uint.MaxValue))) * auth.r[0] + (auth.h[1] & ((ulong)(uint.MaxValue))) * x + (auth.h[2] & ((ulong)(uint.MaxValue))) * w + (auth.h[3] & ((ulong)(uint.MaxValue))) * v;
				ulong w1h = ((auth.h[0] & ((ulong)(uint.MaxValue))) * auth.r[1] + (auth.h[1] & ((ulong)(uint.MaxValue))) * auth.r[0] + (auth.h[2] & ((ulong)(uint.MaxValue))) * x + (auth.h[3] & ((ulong)(uint.MaxValue))) * w + ((ulong)(auth.h[4]) * v));
				ulong w2h = ((auth.h[0] & ((ulong)(uint.MaxValue))) * auth.r[2] + (auth.h[1] & ((ulong)(uint.MaxValue))) * auth.r[1] + (auth.h[2] & ((ulong)(uint.MaxValue))) * auth.r[0] + (auth.h[3] & ((ulong)(uint.MaxValue))) * x + ((ulong)(auth.h[4]) * w));
				ulong w3h = ((auth.h[0] & ((ulong)(uint.MaxValue))) * auth.r[3] + (auth.h[1] & ((ulong)(uint.MaxValue))) * auth.r[2] + (auth.h[2] & ((ulong)(uint.MaxValue))) * auth.r[1] + (auth.h[3] & ((ulong)(uint.MaxValue))) * auth.r[0] + ((ulong)(auth.h[4]) * x));
				auth.h[4] *= auth.r[0];

				auth.h[0] = (uint)(w0h);
				auth.h[1] = (uint)(w1h = w1h + ((w0h) >> 32));
				auth.h[2] = (uint)(w2h = w2h + ((w1h) >> 32));
				auth.h[3] = (uint)(w3h = w3h + ((w2h) >> 32));
				auth.h[4] += (uint)(w3h >> 32);
				
				/*reduce main number(w), reduce w5 from above two (w - (2^130 - 5))*/
				uint u = (auth.h[4] >> 2) + (uint)((auth.h[4] & ~(3)));
				auth.h[4] &= 3;
				auth.h[0] += u;

				/*reduce w0-w3 after adding reduction of w5*/
				u = ((auth.h[0] ^ ((auth.h[0] ^ u) | ((auth.h[0] - u) ^ u))) >> 31);
				auth.h[1] += u;
				u = ((auth.h[1] ^ ((auth.h[1] ^ u) | ((auth.h[1] - u) ^ u))) >> 31);
				auth.h[2] += u;
				u = ((auth.h[2] ^ ((auth.h[2] ^ u) | ((auth.h[2] - u) ^ u))) >> 31);
				auth.h[3] += u;
				u = ((auth.h[3] ^ ((auth.h[3] ^ u) | ((auth.h[3] - u) ^ u))) >> 31);
				auth.h[4] += u;
				
				tempOffset -= 16;
			}
		}
	}
}
