namespace SelveMex.selvemex.utils
{
    /// <summary>
    /// HTTP methods of HttpRequestClient and RESTHelper; the name is sent as the request method.
    /// </summary>
    public enum HttpVerb
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
