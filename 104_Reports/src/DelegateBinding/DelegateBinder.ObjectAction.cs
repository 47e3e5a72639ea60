/*
 * Declares a nested delegate type for methods that take one object argument and return nothing.
 */
using System.IO.Compression;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Data.SQLite;
using System.Windows.Forms;

namespace DelegateBinding
{
    internal partial class DelegateBinder
    {
      internal delegate void ObjectAction(object o);
    }
}
