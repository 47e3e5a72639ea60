/*
 * On first access the static constructor calls Bootstrapper.StartupGuard.xhd and then Initialize,
 * whose body is empty.
 */
using System.Runtime.CompilerServices;

namespace App.Startup
{
    internal static class StartupInit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupInit()
        {
            Bootstrapper.StartupGuard.xhd();
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
