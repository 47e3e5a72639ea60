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

        /// <summary>True when a file name holds characters the H5 (browser) PDF viewer cannot carry in a
        /// file's address: % # &amp; + ; ' " &lt; &gt; and the backtick (the set is chosen: the viewer's own
        /// list is not in the sources).</summary>
        public static bool ExistsH5UnsupportedChar(string name)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(name ?? "", "[%#&+;'\"<>`]");
        }

        /// <summary>A window of the program with the given name (or type name) is open.</summary>
        public static bool IsFormOpen(string formName)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == formName || form.GetType().Name == formName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
