/*
 * Offers an initialization entry point whose empty body does nothing.
 */
namespace StaticInit
{
    internal class StaticInitializer
    {
        internal static void EnsureInitialized()
        {
        }
    }
}
