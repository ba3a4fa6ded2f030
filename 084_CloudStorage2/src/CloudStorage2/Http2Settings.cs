namespace CloudStorage2
{
	/// <summary>The SETTINGS values of one side of an HTTP/2 connection.</summary>
	internal sealed class Http2Settings
	{
		public int HeaderTableSize;
		public bool EnablePush;
		public int MaxConcurrentStreams;
		public int InitialWindowSize;
		public int MaxFrameSize;
		public int MaxHeaderListSize;

		public Http2Settings()
		{
			Reset();
		}

		/// <summary>Puts back the protocol's initial values.</summary>
		public void Reset()
		{
			HeaderTableSize = 4096;
			EnablePush = true;
			MaxConcurrentStreams = int.MaxValue;
			InitialWindowSize = 65535;
			MaxFrameSize = 16384;
			MaxHeaderListSize = int.MaxValue;
		}
	}
}
