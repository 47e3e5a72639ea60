/*
 * Static Initialize method with an empty body; calling it has no effect.
 */
namespace ModuleSupport
{
    internal class ModuleInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
