using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class BlobClient
    {
        /// <summary>
        /// GetUserDelegationKey (the AzureBlob component calls it F): asks the account's blob service for a user
        /// delegation key valid from startTime to expiryTime; the key comes back as the response body.
        /// </summary>
        public async Task F(string startTime, string expiryTime)
        {
            TextBuilder3 url = new TextBuilder3();
            BuildBlobUrl("", "", url);
            AddCustomHeader("restype", "service");
            AddCustomHeader("comp", "userdelegationkey");
            await SendFileAsync(url.GetText(), (int)HttpAction.Post,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><KeyInfo><Start>" + startTime + "</Start><Expiry>" + expiryTime + "</Expiry></KeyInfo>");
        }
    }
}
