/*
 * Fills placeholder elements of an HTML page shown in the embedded browser once it has finished
 * loading. Each sys_ element receives project data, the bidder's unit name and the extended
 * project key/value pairs. Page scripts then run, and isLoadComplete is set.
 */
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Alvorio.Data;
using Alvorio.CtlSkin;
using System.Collections;
using Alvorio.WinLib.Common;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using NorvoBex;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System.Net.Mail;
using LorroLin;
using TBUtility;

namespace TorveRex.UI.TelmeLin
{
    [TBUIAttribute("22", true)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class HtmlShowForm : TorveRex.UI.WordShow.HtmlShowForm
    {


    /// <summary>
    /// Runs once the top-level document has fully loaded. It records the page's current field
    /// values in values, writes the data into the sys_ elements, and then calls the page's own
    /// scripts.
    /// </summary>
    protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        // DocumentCompleted also fires for frames, so events whose URL differs from the browser's
        // own are ignored.
        if (e.Url.ToString() != webBrowser1.Url.ToString())
        {
            return;
        }
        if (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
        {
            return;
        }

        ShowOpaqueLayer(mainPanel, 125, true);

        values = new Dictionary<string, string>();
        ArrayList als = TorveRex.Bizlogic.ComFunction.GetHtmlAllElemnts(webBrowser1.Document);

        foreach (string itemName in als)
        {
            string itemValue = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, itemName);
            // A name that occurs more than once keeps the value of its first occurrence.
            if (!values.ContainsKey(itemName))
            {
                values.Add(itemName, itemValue);
            }
        }
        #region 替换内容
        {
            string myProjectCode = "";
            myProjectCode = new GainXiangMuBM().getXiangMuBM(TBContext.ProjectFileInfo.PbzbPath);

            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_XiangMuBM", myProjectCode, true);
            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName",
                                                               TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo",
                                                               TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName",
                                                               TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW",
                                                               TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName",
                                                               TBContext.ProjectFileInfo.CurrentProject.GCMC, true);
        }
        {
#region
            CaCerInfo info;

            // The certificate's unit name is looked up again whenever TBDW is empty or "none". An
            // empty name is stored as "none". Exceptions are swallowed, which leaves TBDW as it
            // was.
            if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
            {
                try
                {
                    info = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
                    TBContext.TBDW = info.CertUnitName;

                    if (string.IsNullOrEmpty(TBContext.TBDW))
                    {
                        TBContext.TBDW = "none";
                    }
                }
                catch
                {

                }
            }

            // An empty TBDW, left by a failed first lookup, still reaches this branch, so sys_TBDW
            // receives an empty string.
            if (TBContext.TBDW != "none")
            {
                TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW",
                                                                   TBContext.TBDW, false);
            }
#endregion 
        }
        {
            TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo",
                                                               TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
        }

        #region 新增权打印变量
        {
            DataView dv = TBContext.ProjectFileInfo.GetProjectInforEx();
            foreach (DataRowView drv in dv)
            {
                // Each extended project entry is written to the element named "sys_" plus its
                // KeyName.
                TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + drv["KeyName"].ToString(), drv["KeyValue"].ToString(), false);
            }
        }

        #endregion

        // The scripts run only after all values are set. AddHeightList is skipped while printing,
        // and isLoadComplete is set last.
        webBrowser1.Document.InvokeScript("InitPage");

        if (!isOnPrint)
        {
            webBrowser1.Document.InvokeScript("AddHeightList");
        }
        webBrowser1.Document.InvokeScript("clearOperBtn");
        isLoadComplete = true;
        #endregion
        HideOpaqueLayer();
    }


    }
}
