/*
 * Pairs a ZaoJia_Property with a boolean flag, both held in public, writable fields.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 数据保存事件
    /// </summary>
    public class XmDataEventArgs
    {
        public ZaoJia_Property dw;
        public bool save;
        /// <summary>
        /// Stores both arguments as given, with no null check on dwgc.
        /// </summary>
        public XmDataEventArgs(ZaoJia_Property dwgc, bool issave)
        {
            this.dw = dwgc;
            this.save = issave;
        }
    }
}
