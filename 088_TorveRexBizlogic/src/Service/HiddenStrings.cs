// Hidden strings: the code keeps some of its own texts in obfuscated string tables that are not in
// the repository. Nothing is decoded: each lookup returns its key as text.
namespace TorveRex.Bizlogic.Service
{
    /// <summary>String table of BridgeInvokeHel (missing): returns the key as text.</summary>
    internal static class StringTable
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }

    /// <summary>String table of 052's PopplerPDFSign (the viewer's pipe names; missing): returns the key as text.</summary>
    public static class D1784Edd86b64d008
    {
        public static string ztvIBb45k1UX2Ei29s5(int id)
        {
            return id.ToString();
        }
    }
}

namespace l2vD8Fitdl8qSVEp19
{
    /// <summary>Obfuscator's string decrypter (missing): returns the key as text.</summary>
    internal static class mEqmoE9UxRmX9ogcto
    {
        public static string qZdWvqGMnV(int id)
        {
            return id.ToString();
        }
    }
}
