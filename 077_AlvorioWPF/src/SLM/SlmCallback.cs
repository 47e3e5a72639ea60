// Own code written for the build: the types SlmTypes.cs and SentinelNative.cs name that no part holds.
// Nothing here is called; they carry no fields the code does not read.
namespace SLM
{
    /// <summary>The notification function ST_INIT_PARAM.pfn hands to the licence DLL.</summary>
    public delegate uint callback(uint message, System.IntPtr wparam, System.IntPtr lparam);

    /// <summary>The login parameter block EPslmLogin passes by reference.</summary>
    public struct ST_LOGIN_PARAM
    {
    }
}
