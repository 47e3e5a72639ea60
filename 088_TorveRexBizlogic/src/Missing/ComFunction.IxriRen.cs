// ComFunction members that 061's IxriRen forms and its lorvenia ProjectFileInfo call, written from those callers.
using System;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Waits the given milliseconds while the window keeps handling its messages (the progress bar repaints).</summary>
        public static void Delay(int milliSeconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliSeconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }
    }
}
