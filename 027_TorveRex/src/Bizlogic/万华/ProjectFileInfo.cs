/*
 * Extends project opening with two steps that run only after the base open succeeds: a
 * bid-currency prompt and a one-time import of procurement line items. The first FileLX = 1 form
 * is rendered in a WebBrowser, and when the project has no saved 投标货币 value a GetMoneyType dialog
 * must supply one or the open fails, unless the loaded page lacks a sys_投标货币 element. When the
 * project has a 行项目报价表 form with DisplayType 4, the line items for the current UseZBFileGuid are
 * fetched from the web service at the HuiYuanUrl setting, saved under the template tmp folder,
 * reread, and written to EconHWQingDanCS only if that table is empty. GetNodeValue supplies every
 * XML field read along the way.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using Alvorio.Data;
using AlvorioWinLib.Common;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TorveRex.UI.IxroRio.whwebservice;

namespace TorveRex.Bizlogic.万华
{
    public class ProjectFileInfo : global::TorveRex.Bizlogic.@global.ProjectFileInfo
    {
        public override bool OpenProject(string FileName)
        {
            // Nothing else runs unless the base class opened the file; its false result is passed
            // straight back.
            if (!base.OpenProject(FileName))
            {
                return false;
            }

            bool bContinue = true;
            DataView dv = ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
            // Only the first FileLX = 1 row is used, and a form whose DisplayType is 25 skips the
            // whole currency step.
            if(dv.Count != 0 && dv[0][2].ToString() != "25")
            {
                string FilePath = GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                WebBrowser wb = new WebBrowser();
                if (!string.IsNullOrEmpty(FilePath))
                {
                    context.CopyTempCtyle();
                    wb.Url = new Uri(FilePath);
                    // Blocks until the page finishes loading, pumping the message loop every 100
                    // ms so the control can progress; there is no timeout.
                    while (wb.ReadyState != WebBrowserReadyState.Complete)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
                // bContinue stays true when no document is available or the page has the sys_投标货币
                // element, so the prompt is skipped only for a loaded page lacking that element.
                if (wb.Document != null && wb.Document.GetElementById("sys_投标货币") == null)
                {
                    bContinue = false;
                }

                // An existing 投标货币 value is kept; the dialog appears only when none is stored.
                if (bContinue && string.IsNullOrEmpty(GetProjectInforEx("投标货币")))
                {
                    TorveRex.UI.IxroRio.GetMoneyType f = new TorveRex.UI.IxroRio.GetMoneyType();
                    f.ShowDialog();
                    // Closing the dialog without a choice leaves MoneyType empty and aborts the
                    // open, even though the base open already succeeded.
                    if (string.IsNullOrEmpty(f.MoneyType))
                    {
                        MsgBox.ShowError("未正确选择投标币种，请重试！");
                        return false;
                    }
                    SaveProjectExInfor("投标货币", f.MoneyType);
                }
            }

            // Projects without a 行项目报价表 form of DisplayType 4 finish here, so no web call is made
            // for them.
            if(ExecuteDataView("select * from tbfileform where FileName = '行项目报价表' and DisplayType = 4").Count == 0)
            {
                return true;
            }
            
            string BiaoDuanguid = context.ProjectFileInfo.CurrentProject.UseZBFileGuid;
            // The service's first argument is the MD5 of the guid wrapped in "**" and "##",
            // computed by ComFunction.GetMD5.
            string MD5copy = ComFunction.GetMD5("**" + BiaoDuanguid + "##");
            try
            {
                #region 发布库获取

                // Registered on the process-wide ServicePointManager before the service call, so
                // HTTPS certificates are accepted only when CheckValidationResult reports no
                // policy errors.
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                ToolWebServiceService service = new ToolWebServiceService();
                service.Url = ConfigurationManager.AppSettings["HuiYuanUrl"];
                // Any exception from the call or from encoding the reply reaches the outer catch,
                // which shows the error and makes OpenProject return false.
                string content = service.GetCaiGouItemByBiaoDuan(MD5copy, BiaoDuanguid) as string;

                MemoryStream xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(content));
                #endregion

                #region 解析

                // Errors from here on are only logged: the method still returns true, so a bad
                // reply does not block opening.
                try
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(content);
                    if (File.Exists(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml"))
                        File.Delete(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    // The file is written only if the root element is xmlroot; otherwise nothing
                    // is saved and the Load below throws into the logging catch.
                    foreach (XmlNode node in xmldoc.SelectNodes("/xmlroot"))
                    {
                        xmldoc.Save(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    }
                    xmldoc = new XmlDocument();
                    xmldoc.Load(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    // A reply with no CaiGouItem under /xmlroot/BiaoDuanInfo/CaiGouItemList shows
                    // a message and fails the open.
                    XmlNode rootnode = xmldoc.SelectSingleNode("/xmlroot/BiaoDuanInfo/CaiGouItemList/CaiGouItem");
                    if (!File.Exists(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml") || rootnode == null)
                    {
                        MsgBox.ShowInformation("未获取到行项目的相关信息！");
                        return false;
                    }
                    //构造行项目清单表
                    Alvorio.Data.DB db;
                    db = context.ProjectFileInfo.GetProjectDB();
                    DataView dvtemp = db.ExecuteDataView("select * from EconHWQingDanCS");
                    // Line items are imported only into an empty table; a project that already
                    // holds rows keeps them and ignores the fetched items.
                    if (dvtemp.Count == 0)
                    {

                        try
                        {
                            // The empty result table serves as the schema for the new rows, so its
                            // columns must include every name assigned below.
                            DataTable copydt = dvtemp.Table;
                            int idindex = 0;

                            // For each BiaoDuanInfo node, only the CaiGouItem entries under
                            // that node are added.
                            foreach (XmlNode item in xmldoc.SelectNodes("/xmlroot/BiaoDuanInfo"))
                            {

                                foreach (XmlNode item1 in item.SelectNodes("CaiGouItemList/CaiGouItem"))
                                {
                                    DataRow newRow = copydt.NewRow();
                                    // ID is the 1-based position of the BiaoDuanInfo node, not of
                                    // the item: with two nodes holding 3 and 2 items the rows get
                                    // IDs 1, 1, 1, 2, 2.
                                    newRow["ID"] = idindex + 1;
                                    // BiaoDuanInfo fields fill BookMarkName, DanWeiGcName, Count
                                    // and GuiGe, and CaiGouItem fields fill TBCanShu, ZBReMark,
                                    // TBTotal, DanWei and ZZShName; the column names do not follow
                                    // the XML names.
                                    newRow["BookMarkName"] = GetNodeValue(item, "BiaoDuanGuid");
                                    newRow["DanWeiGcName"] = GetNodeValue(item, "ProjectName"); ;
                                    newRow["Count"] = GetNodeValue(item, "ProjectNo");
                                    newRow["GuiGe"] = GetNodeValue(item, "BiaoDuanNo");
                                    newRow["TBCanShu"] = GetNodeValue(item1, "RowGuid");
                                    newRow["ZBReMark"] = GetNodeValue(item1, "ItemNo");
                                    newRow["TBTotal"] = GetNodeValue(item1, "ItemName");
                                    newRow["DanWei"] = GetNodeValue(item1, "CaiGouSl");
                                    newRow["ZZShName"] = GetNodeValue(item1, "ShangPinDw");

                                    // Every other column gets an empty string, except Depth and
                                    // RealXH, which get DBNull.
                                    newRow["DanJia"] = "";
                                    newRow["PinPai"] = "";
                                    newRow["Depth"] = DBNull.Value;
                                    newRow["RealXH"] = DBNull.Value;
                                    newRow["ChanDi"] = "";
                                    newRow["QDNO"] = "";
                                    newRow["DanWeiGcNo"] = "";
                                    newRow["BiaoZunOrTuHao"] = "";
                                    newRow["JiaoHuoAddress"] = "";
                                    newRow["ShouHuoRen"] = "";
                                    newRow["JiaoHuoStatus"] = "";
                                    newRow["JiaoHuoTiaoJian"] = "";
                                    newRow["JiaoHuoDate"] = "";
                                    newRow["YZFDanjia"] = "";
                                    newRow["DZDanjia"] = "";
                                    newRow["DZTotal"] = "";
                                    newRow["YunJu"] = "";
                                    newRow["YSzj"] = "";
                                    newRow["ItemGuid"] = "";
                                    copydt.Rows.Add(newRow);
                                }
                                idindex = idindex + 1;
                            }
                            db.ExecuteNonQuery("delete from EconHWQingDanCS");
                            db.InsertBatch("EconHWQingDanCS", copydt);

                            // idindex now equals the number of BiaoDuanInfo nodes (2 in the
                            // example above), and that count is what gets stored under 行项目数量,
                            // updating the key if present or inserting it.
                            if (ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '行项目数量'") > 0)
                            {
                                ExecuteNonQuery("Update ProjectInforEx Set KeyValue = '" + idindex.ToString() + "' Where KeyName = '行项目数量'");
                            }
                            else
                            {
                                ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue) Values ('行项目数量','" + idindex.ToString() + "')");
                            }

                        }
                        catch (Exception ex)
                        {
                            // An import failure is logged and shown but does not change the
                            // result; OpenProject still returns true.
                            Log.Error("解析行项目信息出错", ex);
                            MsgBox.ShowError("解析行项目信息出错!");
                        }
                        finally
                        {
                            // The project database connection is closed whether or not the import
                            // succeeded.
                            db.CloseConn();
                        }



                    }

                }
                catch (Exception ex)
                {
                    Log.Error("获取的标段信息存在问题", ex);
                }

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // Reached for failures before parsing, such as the service call; the user sees the
                // exception message and the open fails.
                Log.Error("与网站服务器交互产生错误，请联系系统管理员！", ex);
                MsgBox.ShowError("与网站服务器交互产生错误，请联系系统管理员：" + ex.Message);
                return false;
            }
        }

        public bool CheckValidationResult(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when the SSL policy check found no errors; any
            // chain or name mismatch is rejected.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the inner text of the first direct child whose name matches NodeName ignoring
        /// case, or an empty string for a null node or no match; for example "biaoduanguid" finds
        /// &lt;BiaoDuanGuid&gt;, but grandchildren are not searched.
        /// </summary>
        public string GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null)
                return "";

            foreach (XmlNode subnode in node.ChildNodes)
            {
                if (subnode.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return subnode.InnerText;
                }
            }

            return "";
        }
    }
}
