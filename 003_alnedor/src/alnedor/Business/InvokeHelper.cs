/*
 * Runs a delegate on a control's UI thread. When the caller is on another thread, it marshals the
 * call through Control.Invoke, which waits until the UI thread has run it; otherwise it calls the
 * delegate directly.
 */
using System;
using System.Windows.Forms;

namespace alnedor.Business
{
    public class InvokeHelper
    {
        /// <summary>
        /// 调用窗体,解决跨线程访问窗体问题
        /// </summary>
        /// <param name="control">窗体</param>
        /// <param name="method">回调方法</param>
        /// <returns></returns>
        public static object Invoke(Control control, MethodInvoker method)
        {
            // Stays null for a MethodInvoker, which returns nothing, and also on the direct-call
            // path.
            object result = null;

            if (control.InvokeRequired)
            {
               result = control.Invoke(method);
            }
            else
            {
                method.Invoke();               
            }
            return result;
        }

        public static object InvokeEvent(Control control, EventHandler method, object sender, EventArgs e = null)
        {
            object result = null;
            // A null handler, as with an event nobody has subscribed to, makes this a no-op that
            // returns null.
            if (method != null)
            {
                // Handlers get an empty EventArgs rather than null when the caller passes none.
                if (e == null) e = new EventArgs();
                if (control.InvokeRequired)
                {
                    result = control.Invoke(method, new object[] { sender, e });
                }
                else
                {
                    method.Invoke(sender, e);
                }
            }
            return result;
        }
    }
}
