namespace Daldevel.Hub.Interoperability.Api
{
    using System.IO;
    using Daldevel.Hub.Interoperability.Common;

    public partial class RestClient
    {
        public TResult PostRequest<T, TResult>(string apiUrl, T postObject)
            where T : class
            where TResult : BaseResultEntity, new()
        {
            return this.SendRequest<T, TResult>(apiUrl, PostVerb, postObject);
        }

        public TResult PutRequest<T, TResult>(string apiUrl, T putObject)
            where T : class
            where TResult : BaseResultEntity, new()
        {
            return this.SendRequest<T, TResult>(apiUrl, PutVerb, putObject);
        }

        private TResult SendRequest<T, TResult>(string apiUrl, string verb, T bodyObject)
            where T : class
            where TResult : BaseResultEntity, new()
        {
            var request = this.CreateRequest(apiUrl, verb);

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                this.PrepareBodyObject(bodyObject, streamWriter);
            }

            return this.GetResponse<TResult>(request);
        }
    }
}
