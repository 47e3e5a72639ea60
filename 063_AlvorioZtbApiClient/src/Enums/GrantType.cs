/*
 * OAuth2 grant types whose member names are sent verbatim as grant_type.
 */
namespace Alvorio.Ztb.ApiClient.Enums
{
    public enum GrantType
    {
        authorization_code,
        password,
        refresh_token,
        client_credentials
    }
}
