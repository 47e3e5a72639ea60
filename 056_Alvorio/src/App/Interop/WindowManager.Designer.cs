namespace App.Interop
{
    internal class WindowManager
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
