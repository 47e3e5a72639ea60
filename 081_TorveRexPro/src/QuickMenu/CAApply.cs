/*
 * Opens the CA handling web page for the first special area configured in the current product's
 * province. The calling home form is masked for the whole run. The mask is removed both when no
 * area exists and after the modal browser window closes.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common;
using System.Collections.Generic;

namespace TorveRex.Pro.QuickMenu
{
    public class CAApply : IRunner
    {
        private Bizlogic.global.TBContext m_TBContext;
        public Bizlogic.global.TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }
        public void RunModule(params object[] parameters)
        {
            // The first parameter must be the home form, because any other type makes this cast
            // throw.
            AlvorioWinLib.Common.BaseForm.frmTabHomeBase frmTabHomeBase = (AlvorioWinLib.Common.BaseForm.frmTabHomeBase)parameters[0];
            frmTabHomeBase.ShowMaskLayer();
            string title = "CA办理";
            //通过数据字典获取省级专区属性
            Dictionary<string, object> dic = new Dictionary<string, object> { };
            // The province code is the product GUID's first two characters plus "0000", so "37…"
            // gives "370000". The same value is passed again as the query argument.
            dic["region"] = TBContext.BasicDB.BQ_ProductGuid.Substring(0,2)+ "0000";
            Service_Platform service_Platform = new Service_Platform(dic);
            List<SpecialAreaInfo> myList = service_Platform.GetSpecialAreaListByProvince(TBContext.BasicDB.BQ_ProductGuid.Substring(0, 2) + "0000");
            if (myList.Count == 0)
            {
                MsgBox.ShowInformation("暂无配置专区信息！");
                frmTabHomeBase.HideMaskLayer();
                return;
            }
            string url = TBContext.BasicDB.CAApplyUrl + "&spid=" + myList[0].RowGuid;
            WebBrowserForm frm = new WebBrowserForm(title, url);
            frm.Size = new System.Drawing.Size(870, 572);
            frm.TBContext = this.TBContext;
            frm.ShowDialog(frmTabHomeBase);
            frmTabHomeBase.Activate();
            frmTabHomeBase.HideMaskLayer();
        }
    }
}
