/*
 * Runs delegates and event handlers on a control's UI thread, going through Control.Invoke only
 * when the caller is on another thread.
 */
using System;
using System.Windows.Forms;

namespace alnedor.Business
{
    public class InvokeHelper
    {
        /// <summary>
        /// Returns the delegate's result only when the call is marshalled; a direct call returns
        /// null.
        /// </summary>
        public static object Invoke(Control control, MethodInvoker method)
        {
            object ret = null;
            if (control.InvokeRequired)
                ret = control.Invoke(method);
            else
                method();
            return ret;
        }
        public static object InvokeEvent(Control control, EventHandler method, object sender, EventArgs e = null)
        {
            object ret = null;
            // A null handler is skipped, and the method returns null.
            if (method != null)
            {
                if (e == null) e = new EventArgs();//不能用null传递
                if (control.InvokeRequired)
                    ret = control.Invoke(method, sender, e);
                else
                    method(sender, e);
            }
            return ret;
        }
    }
}
