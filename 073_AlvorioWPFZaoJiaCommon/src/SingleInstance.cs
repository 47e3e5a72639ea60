using System.Threading;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.Interfaces;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// Tells whether this is the first running instance of the application, by a named mutex held until Cleanup.
    /// </summary>
    public static class SingleInstance<TApplication> where TApplication : Application, ISingleInstanceApp
    {
        private static Mutex singleInstanceMutex;

        public static bool InitializeAsFirstInstance(string uniqueName)
        {
            bool firstInstance;
            singleInstanceMutex = new Mutex(true, uniqueName, out firstInstance);
            return firstInstance;
        }

        public static void Cleanup()
        {
            if (singleInstanceMutex != null)
            {
                singleInstanceMutex.Close();
                singleInstanceMutex = null;
            }
        }
    }
}
