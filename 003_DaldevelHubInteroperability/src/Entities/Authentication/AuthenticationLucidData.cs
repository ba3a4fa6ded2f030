namespace Daldevel.Hub.Interoperability.Entities.Authentication
{
    using Newtonsoft.Json;

    /// <summary>
    /// Reply of the token endpoint to a refresh_token grant.
    /// </summary>
    public class AuthenticationLucidData
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
