/*
 * Tracks a running load through a public finished-reading flag, a private loading flag and an
 * AutoResetEvent that threads can wait on.
 */
using System.Management;
using System.Threading;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Common
{
    public class OnRunning
    {
        public bool IsReadOver;
        private AutoResetEvent waitEvent;
        private bool isLoading;

        public void Loading()
        {
        }

        public void Continue()
        {
        }
    }
}
