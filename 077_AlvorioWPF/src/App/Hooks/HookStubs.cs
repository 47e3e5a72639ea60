/*
 * Gives HookStubs a static constructor that calls Bootstrapper.StartupGuard.xhd and then the empty
 * Start on first use of the type. Every other member is empty or returns true.
 */
using System.Runtime.CompilerServices;

namespace App.Hooks
{
    internal class HookStubs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HookStubs()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static HookStubs()
        {
            // Runs before Start. If this call throws, every later use of HookStubs raises
            // TypeInitializationException.
            Bootstrapper.StartupGuard.xhd();
            Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Flush()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Log(object value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEnabled()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Start()
        {
        }
    }
}
