/*
 * Shows a modal ProForm.OpenKszj dialog. It uses a region-specific subclass when the context can
 * resolve one by name for the current software area, and the base form otherwise.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common.BaseForm;
using System;

namespace TorveRex.Pro.QuickMenu
{
    public class OpenKszj : IRunner
    {
        TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        ZBFileInfo zbInfo;
        public void RunModule(params object[] parameters)
        {
            ProForm.OpenKszj frm = null;

            // The type name is built from SoftWareArea; for an area X it is
            // ZJCXHQ.X.ProForm.OpenKszj.
            var t = TBContext.Instance.GetExtType("ZJCXHQ." + BasicDB.Instance.SoftWareArea + ".ProForm.OpenKszj");
            if (t == null)
            {
                frm = new ProForm.OpenKszj();
            }
            else
            {
                frm = Activator.CreateInstance(t) as ProForm.OpenKszj;
            }
            frm.TBContext = TBContext;

            // parameters[0], when given, must be an EpHomeBase; with no parameters frmHomeBase is
            // left unset.
            if (parameters.Length > 0)
            {
                frm.frmHomeBase = (EpHomeBase)parameters[0];
            }
            frm.ShowDialog();
        }
    }
}
