/*
 * Three IRunner modules, each holding a TBContext that the caller must set before RunModule; the
 * parameters passed to RunModule are ignored by all three. Document shows a PDF guide from a
 * folder named by the context's Area in a modal viewer. EngineerSystem and PurchasingSystem each
 * read a URL from configuration and open it in a browser, or show a warning and stop when no URL
 * is configured.
 */
using TorveRex.Bizlogic;
using System.Windows.Forms;
using TorveRex.UI.TbProject.WorkSpace;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;

namespace TorveRex.UI.IxriRen
{
    public class Document : IRunner
    {


        private TBContext m_TBContext;
        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            // The path is StartupPath, then the Area folder, then a fixed PDF name, so Area "X"
            // gives StartupPath\X\ followed by that name; an unset TBContext throws here.
            string path = System.Windows.Forms.Application.StartupPath + "\\" + this.TBContext.Area + "\\操作说明.pdf";
            // ShowDialog blocks until the viewer closes.
            new frmViewDocument() { FilePath = path,TBContext=this.TBContext,Text="操作指南" }.ShowDialog();
        }

    }



    public class EngineerSystem : IRunner
    {
        private TBContext m_TBContext;
        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            string url = AppSetting.ConfigGetValue("EngineerSystemUrl");
            // A missing or empty setting shows a warning and returns before any browser call.
            if (string.IsNullOrEmpty(url))
            {
                MsgBox.ShowWarning("暂不支持此功能，敬请期待！");
                return;
            }
            ComFunction.CallWebBrowserRun(url, false);
        }

    }

    public class PurchasingSystem : IRunner
    {
        private TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            // Works like EngineerSystem, using the PurchasingSystem URL key.
            string url = AppSetting.ConfigGetValue("PurchasingSystemUrl");
            if (string.IsNullOrEmpty(url))
            {
                MsgBox.ShowWarning("暂不支持此功能，敬请期待！");
                return;
            }
            ComFunction.CallWebBrowserRun(url, false);
        }

    }
}
