/*
 * Opens a web page in a tab of the main form and adds a selected menu tab item for it. RunModule
 * casts parameters[0] to the main form and parameters[1] to the module, so both must be supplied
 * with those types. The address is the module's own ApplicationUrl when set; otherwise it is
 * looked up in the prefecture's application list.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using System.Linq;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System.Windows.Forms;

namespace TorveRex.Pro.QuickMenu
{
    public class BaoHan : IRunner
    {
        TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            frmTabHomeBase frmMain = (frmTabHomeBase)parameters[0];
            var epModule = (EpModule)parameters[1];
            string url = "";
            //优先取自定义url
            if (!string.IsNullOrEmpty(epModule.ApplicationUrl))
            {
                url = epModule.ApplicationUrl;
            }
            else
            {
                //取应用标识匹配的url
                var applist = TBContext.PrefectureInfo.applicationlist.Where(a => a.applicationno == epModule.RelateCode).ToList();
                // When several applications share the module's RelateCode, ModuleType narrows them
                // down; if that filter leaves none, url stays empty and the tab still opens, with
                // an empty address.
                if (applist.Count > 1)
                {
                    applist = applist.Where(a => a.applicationtype == epModule.ModuleType).ToList();
                }
                if (applist.Count > 0)
                {
                    url = applist[0].applicationurl;
                }
            }

            WebBrowserForm f = new WebBrowserForm("保函登记", url, epModule.ModuleName);
            f.TBContext = TBContext;
            // The form is placed in the tab first, and only then is the menu tab item created and
            // selected.
            frmMain.OpenFormInTab(f, epModule.ModuleCode);
            //创建项目菜单选项卡
            MenuTabItem item = frmMain.AddMenuTabItem(epModule, true);
            frmMain.ResetTabSelected(item, true);
        }
    }
}
