// Own code written for the build: the pricing-procedure picker (计价程序) whose province form (065 SelJjcx_Hun)
// overrides its message handling; no part holds it. As the main window, it handles no message itself.
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.View.Jjcx
{
    public class SelJjcx : Window, global::Interface.IMessage
    {
        public virtual bool ReceiveMessage(Tuple<string, object> args)
        {
            return false;
        }
    }
}
