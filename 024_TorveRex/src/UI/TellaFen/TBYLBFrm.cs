/*
 * Fills the form's embedded web page once it has fully loaded, by overriding the base form's
 * DocumentCompleted handler. It inserts one page row per record of the TBYiLanBiao table and
 * writes project, tender and bidder fields into the page. It then runs the page's InitPage script
 * and copies every element value into values before setting isLoadComplete; dv, values, isOnPrint,
 * isLoadComplete and Convertstr come from the base form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.TelmeLin;
namespace TorveRex.UI.TellaFen
{
    [TBUIAttribute("9", true)]
    [TBUIAttribute("19", true)] 

    public class TBYLBFrm : TorveRex.UI.WordShow.TBYLBFrm
    {
        protected override void webBrowser1_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // The event can fire for frames inside the page, so work only goes ahead when the
            // completed URL is the browser's own URL.
            if (e.Url.ToString() != webBrowser1.Url.ToString())
            {
                return;
            }
            // Also wait for ReadyState Complete, so the page scripts called below can be invoked.
            if (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
            {
                return;
            }
           
             
            dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao");
            foreach (DataRowView dr in dv)
            {
                // Each record passes MC, ID and DW plus a flag that is true only when Type is "0".
                this.webBrowser1.Document.InvokeScript("InsertRow", new object[] {
                    Convertstr(dr["MC"]), Convertstr(dr["ID"]),Convertstr(dr["DW"]),dr["Type"].ToString()=="0"});
                // The stored Value goes into the element whose id is "text" plus the record ID, so
                // ID 5 fills text5.
                ComFunction.SetHtmlValue(webBrowser1.Document, "text" + dr["ID"].ToString(), dr["Value"].ToString());
            }
            //设置项目名称
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC);
             
             
                #region 获取项目编码
                string XiangMuBM = "";

                XiangMuBM = new GainXiangMuBM().getXiangMuBM(TBContext.ProjectFileInfo.PbzbPath);

                // Only these two template codes prefer the code read from PbzbPath, falling back
                // to GCBH when it is empty; every other template uses GCBH.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BDHCGGKZB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BDHCGJZXTP")
                {
                    if (!string.IsNullOrEmpty(XiangMuBM))
                    {
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", XiangMuBM, true);
                    }
                    else
                    {
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH);

                    }
                }
                else
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH);

                }

                #endregion


            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW);            
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.GCMC);
            // The certificate lookup runs only while TBDW is empty. An empty unit name is stored
            // as "none", so later loads skip the lookup. If the lookup throws, TBDW stays empty
            // and the next load tries again.
            if (string.IsNullOrEmpty(this.TBContext.TBDW))
            {
                try
                {
                    CaCerInfo info = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
                    TBContext.TBDW = info.CertUnitName;
                    if (string.IsNullOrEmpty(TBContext.TBDW))
                        TBContext.TBDW = "none";
                }
                catch
                {
                }
            }
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", TBContext.ProjectFileInfo.CurrentProject.GCBH);            
            this.webBrowser1.Document.InvokeScript("InitPage", new object[] { });           
            // AddHeightList runs only when the page is not being printed.
            if (!isOnPrint)
            {
                this.webBrowser1.Document.InvokeScript("AddHeightList", new object[] { });
            }
            // values is rebuilt on each load, and if an id appears twice only its first value is
            // kept.
            values = new Dictionary<string, string>();
            foreach (string Id in ComFunction.GetHtmlAllElemnts(webBrowser1.Document))
            {
                string sid = ComFunction.GetHtmlValue(webBrowser1.Document, Id);
                if (!values.ContainsKey(Id))
                {
                    values.Add(Id, sid);
                }
            }
           
            
            
            // Set last, once values holds the page's values.
            isLoadComplete = true;
        }
    
    }
}
