/*
 * The static constructor calls Bootstrapper.StartupGuard.xhd and then the empty Shutdown the first
 * time the type is touched. After that IsMatch, IsValid and IsActive return true whatever is
 * passed, and Refresh and Notify do nothing.
 */
using System.Runtime.CompilerServices;

namespace App.Validation
{
    internal class LicenseChecks
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsMatch(uint first, uint second)
        {
            // Neither argument is read, so IsMatch(1, 2) returns true just as IsMatch(5, 5) does.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseChecks()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenseChecks()
        {
            Bootstrapper.StartupGuard.xhd();
            Shutdown();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValid()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsActive()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Refresh()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Notify(object value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Shutdown()
        {
        }
    }
}
