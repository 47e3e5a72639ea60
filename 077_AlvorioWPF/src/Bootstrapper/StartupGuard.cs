// Own code written for the build: the hidden-string class the files call (no part holds it). Nothing is decoded:
// xgt returns the key as text, and xhd, the guard run first in the start-up hooks, does nothing here.
namespace Bootstrapper
{
    internal static class StartupGuard
    {
        internal static string xgt(int id)
        {
            return id.ToString();
        }

        internal static void xhd()
        {
        }
    }
}
