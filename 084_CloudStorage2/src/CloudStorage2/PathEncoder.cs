namespace CloudStorage2
{
	/// <summary>
	/// The blob engine's shared-key request signer and path encoder, over the same logic the other
	/// generation keeps in SharedKeyAuthorizer: the lists and buffers of this generation are copied
	/// into that class's forms, and the headers it adds (x-ms-date) and its sorting are copied back,
	/// so the request sends exactly what was signed.
	/// </summary>
	internal sealed class PathEncoder
	{
		private readonly SharedKeyAuthorizer authorizer;

		public PathEncoder(object owner)
		{
			authorizer = new SharedKeyAuthorizer(owner);
		}

		public void SetCredentials(string accountName, string key)
		{
			authorizer.SetCredentials(accountName, key);
		}

		public string GetStringToSign()
		{
			return authorizer.GetStringToSign();
		}

		/// <summary>The content length the next signature covers; used once.</summary>
		public void SetContentLength(long length)
		{
			authorizer.SetContentLength(length);
		}

		/// <summary>Signs a request with the account key into a "SharedKey account:signature" value.</summary>
		public void Sign(string verb, string url, ObjectList2 queryParams, ObjectList2 headers, TextBuilder3 authorization)
		{
			ObjectList query = ToPairs(queryParams);
			ObjectList head = ToPairs(headers);
			TextBuffer result = new TextBuffer();
			authorizer.Sign(verb, url, query, head, result);
			FromPairs(query, queryParams);
			FromPairs(head, headers);
			authorization.SetTo(result.AsString());
		}

		/// <summary>Signs the query parameters of a shared access signature for the service and resource.</summary>
		public void Sign(string service, string resource, ObjectList2 queryParams, TextBuilder3 result)
		{
			ObjectList query = ToPairs(queryParams);
			TextBuffer signature = new TextBuffer();
			authorizer.SignSasQuery(service, resource, query, signature);
			FromPairs(query, queryParams);
			result.SetTo(signature.AsString());
		}

		/// <summary>Appends text to result with every char outside the unreserved set percent-encoded.</summary>
		public static void AppendPercentEncoded(string text, TextBuilder3 result)
		{
			TextBuffer encoded = new TextBuffer();
			SharedKeyAuthorizer.EncodeUnreserved(text, encoded);
			result.Add(encoded.AsString());
		}

		private static ObjectList ToPairs(ObjectList2 list)
		{
			ObjectList pairs = new ObjectList();
			for (int i = 0; i < list.Count; i++)
			{
				StringPair2 pair = (StringPair2)list[i];
				pairs.Add(new CompareKey(pair.GetFirst(), pair.GetSecond()));
			}
			return pairs;
		}

		private static void FromPairs(ObjectList pairs, ObjectList2 list)
		{
			list.Clear();
			for (int i = 0; i < pairs.Count; i++)
			{
				CompareKey pair = (CompareKey)pairs[i];
				list.Add(new StringPair2(pair.GetPrimary(), pair.GetSecondary()));
			}
		}
	}
}
