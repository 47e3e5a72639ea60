namespace SelveMex.selvemex.utils
{
    /// <summary>
    /// One REST call (EndPoint, Method, PostData), made through RemoteRequests.HttpRequestClient.
    /// </summary>
    public class RESTHelper
    {
        public string EndPoint { get; set; }
        public HttpVerb Method { get; set; } = HttpVerb.GET;
        public string PostData { get; set; }

        public string MakeRequest()
        {
            return new RemoteRequests.HttpRequestClient(EndPoint, Method, PostData).Send();
        }
    }
}
