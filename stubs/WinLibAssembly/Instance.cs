// Stands in for WinLibAssembly.dll's CADLL_3400.Instance (outside code no part holds). PostUrlHelper.PostUrl
// hands LoginCA the request's JSON and the platform's public key and posts what it returns to the component
// service. The real library's envelope is not known, and the key as the code gives it is no valid SM2 key
// (181 hex digits; its point is not on the curve), so no envelope could be made with it: this stand-in
// hands the request on as it is, which the stand-in service (stubs/ComponentService) reads.
namespace CADLL_3400
{
    public static class Instance
    {
        public static string LoginCA(string postData, string publicKey)
        {
            return postData;
        }
    }
}
