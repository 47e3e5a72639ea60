/*
 * OAuth2 token endpoint path that TokenUtils appends to an ePaaS base URL.
 */
namespace Alvorio.Ztb.ApiClient
{
    public class ApiPaths
    {
        public static readonly string token = "/rest/oauth2/token";
    }
}
