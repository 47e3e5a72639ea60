/*
 * Extends two base UI classes with behaviour chosen by the region code in TBContext.DQInfo. Once
 * its embedded browser finishes loading, HtmlShowForm records the page's element values and writes
 * project, company and extended-info values into elements named with a sys_ prefix. It then runs
 * the page scripts InitPage, AddHeightList and clearOperBtn. For DQTongXiang, HtmlShowForm also
 * prepares the HTML working copy before opening and renders a tiled watermark image from stored
 * text. HyZhiLiaoInfo resolves a generated PDF path for three regions and lets the user pick
 * material through one of two selector dialogs before reloading the browser. Regions without a
 * branch here fall back to the base class behaviour.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Models;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using TorveRex.UI.WordShow;
using TorveRex.UI.HyZhiLiao;
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.IO;
using mshtml;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Alvorio.Data;

namespace TorveRex.UI.MiriRix
{
    /// <summary>
    /// Browser-based form whose load, open and watermark behaviour is overridden for DQHuZhou,
    /// DQLishui, DQChangxing and DQTongXiang; every other region uses the inherited implementation.
    /// </summary>
    [TBUIAttribute("22", true)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class HtmlShowForm : TorveRex.UI.WordShow.HtmlShowForm
    {
        /// <summary>
        /// Handles load completion for DQHuZhou (exact, case-sensitive match) and for dqlishui or
        /// dqchangxing (matched after lower-casing). Each branch fills the page and runs its
        /// scripts, then returns without calling the base handler; any other region falls through
        /// to the base handler at the end.
        /// </summary>
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (base.TBContext.DQInfo == "DQHuZhou")
            {
                // The WebBrowser raises DocumentCompleted once per frame, so only the event for
                // the top-level URL, with the browser fully complete, is processed; an early
                // return here happens before the overlay is shown, so nothing is left covering the
                // panel.
                if (e.Url.ToString() != webBrowser1.Url.ToString()) return;
                if (webBrowser1.ReadyState != WebBrowserReadyState.Complete) return;
                // Covers mainPanel while fields are filled; the overlay is removed only at the end
                // of the branch, after isLoadComplete is set.
                this.ShowOpaqueLayer(mainPanel, 125, true);

                // Snapshot of every element's value taken before the sys_ fields below are
                // overwritten; if a name appears twice, only its first value is kept.
                values = new Dictionary<String, String>();
                foreach (string name in ComFunction.GetHtmlAllElemnts(webBrowser1.Document))
                {
                    string value = ComFunction.GetHtmlValue(webBrowser1.Document, name);
                    if (!values.ContainsKey(name))
                    {
                        values.Add(name, value);
                    }
                }

                // The boolean passed as the last argument differs per field (true for ProjectName,
                // ZBRName and BiaoDuanName); its effect is defined inside SetHtmlValueMult.
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", base.TBContext.ProjectFileInfo.CurrentProject.GCMC, true);

                //投标企业名称没有则从CA读取
                if (string.IsNullOrEmpty(base.TBContext.TBDW) || base.TBContext.TBDW == "none")
                {
                    // Asks the CA proxy for the certificate's unit name. If the lookup throws,
                    // including when it returns null, the exception is swallowed and TBDW keeps
                    // its previous value.
                    try
                    {
                        CaCerInfo caCerInfo = new ZtbCaExternalProxy().GetCertInfo(base.TBContext.BasicDB.Bid_CAType,
                            base.TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
                        base.TBContext.TBDW = caCerInfo.CertUnitName;

                        // "none" marks that the CA gave no name, which stops sys_TBDW from being
                        // written below; the lookup is still retried on the next load because the
                        // check above also accepts "none".
                        if (string.IsNullOrEmpty(base.TBContext.TBDW))
                        {
                            base.TBContext.TBDW = "none";
                        }
                    }
                    catch
                    {

                    }
                }


                // Example: CA returns an empty name, so TBDW becomes "none" and sys_TBDW keeps the
                // page's own value; if TBDW is still empty because the lookup threw, an empty
                // value is written.
                if (base.TBContext.TBDW != "none")
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", base.TBContext.TBDW, false);
                }

                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);

                // Inside this branch DQInfo already equals "DQHuZhou", so the region test always
                // holds and only the template code HZSLFB decides; the total is written only when
                // the stored value is non-empty.
                if (base.TBContext.DQInfo.ToLower() == "dqhuzhou" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
                {
                    string tbzjzj = base.TBContext.ProjectFileInfo.GetProjectInforEx("投标汇总表总价");
                    if (!string.IsNullOrEmpty(tbzjzj))
                    {
                        ComFunction.SetHtmlValue(webBrowser1.Document, "Ept_Tbzj", tbzjzj);
                    }
                }

                // Every extended-info row is pushed into the page as sys_ plus its KeyName; Xmfzr
                // and Zydj get true as the last argument and all other keys get false. Because
                // this runs after the fixed fields, a row whose key matches one of them overwrites
                // it.
                DataRowView[] rowView = base.TBContext.ProjectFileInfo.GetProjectInforEx().Cast<DataRowView>().ToArray();
                foreach (DataRowView dv in rowView)
                {

                    if ("sys_" + dv["KeyName"].ToString() == "sys_Xmfzr" ||
                        "sys_" + dv["KeyName"].ToString() == "sys_Zydj")
                    {
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + dv["KeyName"].ToString(), dv["KeyValue"].ToString(), true);
                    }
                    else
                    {
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + dv["KeyName"].ToString(), dv["KeyValue"].ToString(), false);


                    }


                }

                // The page scripts run only after all values are in place, so InitPage sees the
                // filled fields; AddHeightList is skipped while printing.
                webBrowser1.Document.InvokeScript("InitPage");
                if (!isOnPrint)
                {
                    webBrowser1.Document.InvokeScript("AddHeightList");
                }
                webBrowser1.Document.InvokeScript("clearOperBtn");
                isLoadComplete = true;
                this.HideOpaqueLayer();

                return;
            }

            else if (base.TBContext.DQInfo.ToLower() == "dqlishui"
                || base.TBContext.DQInfo.ToLower() == "dqchangxing")
            {
                // Same guard and overlay sequence as the DQHuZhou branch; the differences are the
                // sys_fwcn capture, the LSFJSGWFB company fill, the flag key sys_tbfxbjb and the
                // focus calls.
                if (e.Url.ToString() != webBrowser1.Url.ToString()) return;
                if (webBrowser1.ReadyState != WebBrowserReadyState.Complete) return;
                this.ShowOpaqueLayer(mainPanel, 125, true);

                values = new Dictionary<String, String>();
                foreach (string name in ComFunction.GetHtmlAllElemnts(webBrowser1.Document))
                {
                    string value = ComFunction.GetHtmlValue(webBrowser1.Document, name);
                    if (!values.ContainsKey(name))
                    {
                        values.Add(name, value);
                    }

                    // For template LSSZFCGXM, the value sys_fwcn has on the page as loaded is
                    // stored as extended info Fwcn. Unlike the dictionary, this runs for every
                    // occurrence of the name, so the last occurrence is the one saved.
                    if (name == "sys_fwcn" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSSZFCGXM")
                    {
                        base.TBContext.ProjectFileInfo.SaveProjectExInfor("Fwcn", value);
                    }
                }

                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", base.TBContext.ProjectFileInfo.CurrentProject.GCMC, true);

                //投标企业名称没有则从CA读取
                if (string.IsNullOrEmpty(base.TBContext.TBDW) || base.TBContext.TBDW == "none")
                {
                    try
                    {
                        CaCerInfo caCerInfo = new ZtbCaExternalProxy().GetCertInfo(base.TBContext.BasicDB.Bid_CAType,
                            base.TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
                        base.TBContext.TBDW = caCerInfo.CertUnitName;

                        if (string.IsNullOrEmpty(base.TBContext.TBDW))
                        {
                            base.TBContext.TBDW = "none";
                        }
                    }
                    catch
                    {

                    }
                }


                if (base.TBContext.TBDW != "none")
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", base.TBContext.TBDW, false);
                }

                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);

                // For template LSFJSGWFB, company details are read from QyXinYongList, one query
                // per column, to fill sys_ fields that have no stored extended info.
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LSFJSGWFB")
                {
                    string zhuceAddress = base.TBContext.ProjectFileInfo.ExecuteToString("select ZhuCeAddress from QyXinYongList");
                    string yzbianma = base.TBContext.ProjectFileInfo.ExecuteToString("select YouZhengBianMa from QyXinYongList");
                    string TelPhone = base.TBContext.ProjectFileInfo.ExecuteToString("select TelPhone from QyXinYongList");
                    string ChuanZhen = base.TBContext.ProjectFileInfo.ExecuteToString("select ChuanZhen from QyXinYongList");
                    string KaiHuBank = base.TBContext.ProjectFileInfo.ExecuteToString("select KaiHuBank from QyXinYongList");
                    string zhanghao = base.TBContext.ProjectFileInfo.ExecuteToString("select ZhangHao from QyXinYongList");
                    string JiShuFuZeRenTel = base.TBContext.ProjectFileInfo.ExecuteToString("select JiShuFuZeRenTel from QyXinYongList");
                    string QYXingZhi = base.TBContext.ProjectFileInfo.ExecuteToString("select QYXingZhi from QyXinYongList");
                    string ChengLiDate = base.TBContext.ProjectFileInfo.ExecuteToString("select ChengLiDate from QyXinYongList");
                    string YXQ = base.TBContext.ProjectFileInfo.ExecuteToString("select yxq from QyXinYongList");
                    string FaDingDBR = base.TBContext.ProjectFileInfo.ExecuteToString("select FaDingDBR from QyXinYongList");
                    string NianDuChanZh = base.TBContext.ProjectFileInfo.ExecuteToString("select NianDuChanZhi from QyXinYongList");

                    // keyName and keyValue are paired by index, so both arrays must keep the same
                    // order and length; for example keyName[0] "DWDZ" takes zhuceAddress and
                    // keyName[6] "DH2" takes JiShuFuZeRenTel.
                    string[] keyName = new [] {
                    "DWDZ",
                    "YZBM",
                    "DH",
                    "CZ",
                    "KHYMC",
                    "YHZH",
                    "DH2",
                    "DWXZ",
                    "CLSJ",
                    "JYQX",
                    "XM",
                    "ZW"
                    };
                    string[] keyValue = new[] {
                    zhuceAddress,
                    yzbianma,
                    TelPhone,
                    ChuanZhen,
                    KaiHuBank,
                    zhanghao,
                    JiShuFuZeRenTel,
                    QYXingZhi,
                    ChengLiDate,
                    YXQ,
                    FaDingDBR,
                    NianDuChanZh
                    };

                    for (int i = 0; i < keyName.Length; i++)
                    {
                        string tdtd = base.TBContext.ProjectFileInfo.GetProjectInforEx(keyName[i]);
                        // A field is filled from the credit list only when GetProjectInforEx
                        // returns nothing for its key. Example: if "DH" already has a stored
                        // value, sys_DH is skipped here and receives that stored value from the
                        // extended-info loop below.
                        if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.GetProjectInforEx(keyName[i])))
                        {
                            ComFunction.SetHtmlValue(webBrowser1.Document, "sys_" + keyName[i], keyValue[i]);
                        }
                    }
                }

                // Only sys_tbfxbjb gets true as the last argument here; every other key gets
                // false.
                DataRowView[] rowView = base.TBContext.ProjectFileInfo.GetProjectInforEx().Cast<DataRowView>().ToArray();
                foreach (DataRowView dv in rowView)
                {

                    if ("sys_" + dv["KeyName"].ToString() == "sys_tbfxbjb")
                    {
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + dv["KeyName"].ToString(), dv["KeyValue"].ToString(), true);
                    }
                    else
                    {
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + dv["KeyName"].ToString(), dv["KeyValue"].ToString(), false);
                    }


                }

                webBrowser1.Document.InvokeScript("InitPage");

                // Moves focus to sys_tbfxbjb and then to MoneyBig. GetElementById returns null for
                // an absent element, and the empty catch lets pages without either element finish
                // loading.
                try
                {
                    webBrowser1.Document.GetElementById("sys_tbfxbjb").Focus();
                    webBrowser1.Document.GetElementById("MoneyBig").Focus();
                }
                catch (Exception exs)
                { }

                if (!isOnPrint)
                {
                    webBrowser1.Document.InvokeScript("AddHeightList");
                }
                webBrowser1.Document.InvokeScript("clearOperBtn");

                isLoadComplete = true;
                this.HideOpaqueLayer();


                return;
            }

            // Regions not handled above use the inherited completion logic unchanged.
            base.webBrowser1_DocumentCompleted(sender, e);
        }



        /// <summary>
        /// For DQTongXiang, ensures a working HTML copy exists, regenerates the watermark and
        /// returns true. It returns false only when no template can be found; other regions defer
        /// to the base.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            if (base.TBContext.DQInfo == "DQTongXiang")
            {
                // Plain concatenation with no separator, so TemplateTmpPath must already end in a
                // path separator; for example, FileCatalog "A1" yields TemplateTmpPath +
                // "A1.html".
                string tempFile = base.TBContext.TemplateTmpPath + FileCatalog + ".html";

                if (!File.Exists(tempFile))
                {
                    // First source: the file stored for this node and catalog. A Word file is not
                    // copied, which leaves the working copy missing so the default-template
                    // fallback below applies.
                    string baseformat = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog);

                    if (!ComFunction.IsWord(baseformat))
                    {
                        base.TBContext.FileOpi.Copy(baseformat, tempFile, true);
                    }
                }



                // Re-checked because the copy above may have been skipped; this check finds the
                // file already present when either an earlier open or the stored copy created it.
                if (!File.Exists(tempFile))
                {
                    // Lookup order: StartupPath\Area\TbWordFile\<UseZBTempCode>\<node>.html first,
                    // then StartupPath\Area\TbWordFile\<node>.html; the copy is made only if one
                    // of them exists.
                    string defaultModel = Application.StartupPath + "\\" + base.TBContext.Area + "\\TbWordFile\\" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "\\" + base.OpenNodeName + ".html";

                    if (!File.Exists(defaultModel))
                    {
                        defaultModel = Application.StartupPath + "\\" + base.TBContext.Area + "\\TbWordFile\\" + base.OpenNodeName + ".html";
                    }
                    if (!File.Exists(defaultModel))
                    {
                        // Neither default template exists, so the open is aborted with an error
                        // message.
                        MsgBox.ShowError("该结点模板不存在，请与客服人服联系！");
                        return false;
                    }

                    base.TBContext.FileOpi.Copy(defaultModel, tempFile, false);
                }
                // Called on every successful DQTongXiang open, whether or not a new working copy
                // was made.
                base.TBContext.CopyTempCtyle();

                // The watermark text comes from extended info keyed 水印码; when that text is empty,
                // no image is written and any existing watermark file stays as it was.
                string CheckCode = base.TBContext.ProjectFileInfo.GetProjectInforEx("水印码");
                CreateCheckCodeImage(CheckCode);
                return true;
            }

            return base.OnPrepareOpen();

        }

        /// <summary>
        /// 生成标书的水印图片
        /// </summary>
        /// <param name="checkCode">水印字符串</param>
        private void CreateCheckCodeImage(string checkCode)
        {
            // Both branches build the same kind of image and differ only in tile size, font size
            // and grey shade.
            if (base.TBContext.DQInfo == "DQTongXiang")
            {
                if (checkCode == null || checkCode.Trim() == String.Empty)
                    return;
                // A 400x400 tile holds the text once; it is later repeated across a 1024x1362
                // page-sized bitmap.
                Bitmap tempBitmap = new Bitmap(400, 400);

                //获取绘图表面
                Graphics graphics = Graphics.FromImage(tempBitmap);

                try
                {
                    //清除画面
                    graphics.Clear(Color.White);

                    Font newFont = new Font("Arial", 14, (FontStyle.Bold | FontStyle.Italic));

                    //创建线性渐变画刷
                    System.Drawing.Drawing2D.LinearGradientBrush gbStyle = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, 400, 400),
                        Color.FromArgb(222, 222, 222), Color.FromArgb(222, 222, 222), 45, false);

                    //线性渐变初始角度
                    gbStyle.RotateTransform(45);

                    //线性渐变位置因子
                    System.Drawing.Drawing2D.Matrix gbMatrix = new System.Drawing.Drawing2D.Matrix();
                    // The shear transform slants the drawn text; it applies only to this tile's
                    // Graphics, which is replaced a few lines later.
                    gbMatrix.Shear(-0.5F, 0.5F);
                    graphics.Transform = gbMatrix;

                    graphics.DrawString(checkCode, newFont, gbStyle, 2, 2);


                    //创建另一个试样图像1024,1362为实际图片的大小
                    Bitmap tmpBitmap = new Bitmap(1024, 1362);
                    //获取绘图表面
                    graphics = Graphics.FromImage(tmpBitmap);
                    //绘图矩形区域
                    Rectangle rect = new Rectangle(0, 0, tmpBitmap.Width, tmpBitmap.Height);
                    //创建矩形纹理画刷
                    System.Drawing.TextureBrush txBrush = new TextureBrush(tempBitmap, System.Drawing.Drawing2D.WrapMode.Tile);
                    //绘制实际图片
                    graphics.FillRectangle(txBrush, rect);
                    // The tile is disposed once it has been painted onto the large bitmap, and
                    // tempBitmap is pointed at the large one so the finally block disposes the
                    // bitmap that is then current.
                    tempBitmap.Dispose();
                    tempBitmap = tmpBitmap;

                    // 将水印图片写入文件中;
                    string strPath = base.TBContext.GetTemplatePath() + "\\tmp\\水印.jpg";

                    // Any existing file is deleted first so the new image replaces it; the path is
                    // GetTemplatePath() followed by \tmp\水印.jpg.
                    if (File.Exists(strPath))
                    {
                        File.Delete(strPath);
                    }
                    tempBitmap.Save(strPath, System.Drawing.Imaging.ImageFormat.Gif);
                }
                finally
                {
                    // Disposes whichever Graphics and Bitmap the variables reference at this
                    // point, which after a full run is the large bitmap and its surface.
                    graphics.Dispose();
                    tempBitmap.Dispose();
                }
            }
            else
            {
                if (checkCode == null || checkCode.Trim() == String.Empty)
                    return;
                // Same steps as the DQTongXiang branch, using a 300x300 tile, a 12-point font and
                // LightGray.
                Bitmap tempBitmap = new Bitmap(300, 300);

                //获取绘图表面
                Graphics graphics = Graphics.FromImage(tempBitmap);

                try
                {
                    //清除画面
                    graphics.Clear(Color.White);

                    Font newFont = new Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));

                    //创建线性渐变画刷
                    System.Drawing.Drawing2D.LinearGradientBrush gbStyle = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, 300, 300),
                        Color.LightGray, Color.LightGray, 45, false);

                    //线性渐变初始角度
                    gbStyle.RotateTransform(45);

                    //线性渐变位置因子
                    System.Drawing.Drawing2D.Matrix gbMatrix = new System.Drawing.Drawing2D.Matrix();
                    gbMatrix.Shear(-0.5F, 0.5F);
                    graphics.Transform = gbMatrix;

                    graphics.DrawString(checkCode, newFont, gbStyle, 2, 2);


                    //创建另一个试样图像1024,1362为实际图片的大小
                    Bitmap tmpBitmap = new Bitmap(1024, 1362);
                    //获取绘图表面
                    graphics = Graphics.FromImage(tmpBitmap);
                    //绘图矩形区域
                    Rectangle rect = new Rectangle(0, 0, tmpBitmap.Width, tmpBitmap.Height);
                    //创建矩形纹理画刷
                    System.Drawing.TextureBrush txBrush = new TextureBrush(tempBitmap, System.Drawing.Drawing2D.WrapMode.Tile);
                    //绘制实际图片
                    graphics.FillRectangle(txBrush, rect);
                    tempBitmap.Dispose();
                    tempBitmap = tmpBitmap;

                    // 将水印图片写入文件中;
                    string strPath = base.TBContext.GetTemplatePath() + "\\tmp\\水印.jpg";

                    if (File.Exists(strPath))
                    {
                        File.Delete(strPath);
                    }
                    tempBitmap.Save(strPath, System.Drawing.Imaging.ImageFormat.Gif);
                }
                finally
                {
                    graphics.Dispose();
                    tempBitmap.Dispose();
                }
            }


        }
    }



    /// <summary>
    /// Material view registered under four TBUIAttribute values. Its PDF override applies only to
    /// DQAnJi, DQAnJiNew and DQYueQing, while its selection override applies to every region.
    /// </summary>
    [TBUIAttribute("5",true)]
    [TBUIAttribute("6",true)]
    [TBUIAttribute("7",true)]
    [TBUIAttribute("14",true)]
    
    public class HyZhiLiaoInfo : TorveRex.UI.HyZhiLiao.HyZhiLiaoInfo
    {
        /// <summary>
        /// Returns the generated PDF path for the three listed regions, or an empty string after a
        /// warning when the PDF is not yet generated or has no file path; other regions use the
        /// base lookup.
        /// </summary>
        public override string GetPDFPath()
        {
            if ((base.TBContext.DQInfo == "DQAnJi") || (base.TBContext.DQInfo == "DQAnJiNew") || (base.TBContext.DQInfo == "DQYueQing"))
            {
                string str = base.TBContext.GetTemplatePath() + @"\tmp" + @"\" + base.OpenNodeName + ".pdf";
                // PDFIsGen must report the PDF as generated before GetPDFFile is asked for its
                // path; both failure cases give the same warning and return "".
                if (!base.TBContext.ProjectFileInfo.PDFIsGen(base.OpenNodeName, base.FileCatalog))
                {
                    MsgBox.ShowWarning("PDF还未生成，请重新生成PDF文件");
                    return "";
                }
                str = base.TBContext.ProjectFileInfo.GetPDFFile(base.OpenNodeName, base.FileCatalog);
                if (string.IsNullOrEmpty(str))
                {
                    MsgBox.ShowWarning("PDF还未生成，请重新生成PDF文件");
                    return "";
                }
                return str;
            }
            else
            {
                return base.GetPDFPath();
            }
            
        }

        /// <summary>
        /// Lets the user pick material for the selected tree node through a selector dialog; on OK
        /// it saves the node, resolves a display name and loads the resulting HTML into the
        /// browser.
        /// </summary>
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            // The node's Tag holds the material code (clbm); nothing happens without a selected,
            // tagged node.
            if ((treeView.SelectedNode == null) || (treeView.SelectedNode.Tag == null))
            {
                return;
            }
            string clbm = treeView.SelectedNode.Tag.ToString();

            // Selection needs at least one row in QyXinYongList; with zero rows the user is warned
            // and the dialog is not shown.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                MsgBox.ShowWarning("没有相应信息，请先更新诚信库信息！");

                return;
            }

            // A code that is empty or does not start with "A" is selectable only when TableName is
            // set; otherwise the form is filled in directly.
            if (string.IsNullOrEmpty(clbm) || !clbm.StartsWith("A"))
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }

            BaseForm selectResult = null;

            // Case-insensitive test for "mirror" in ShowZhiLiaoIP picks ZhiLiaoSelector2, which
            // unlike ZhiLiaoSelector receives no TagName.
            if (base.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                ZhiLiaoSelector2 zlSelector = new ZhiLiaoSelector2();

                zlSelector.TBContext = base.TBContext;
                zlSelector.CLBM = clbm;
                zlSelector.TableName = TableName;
                zlSelector.tbwhere = tblwhere;

                selectResult = zlSelector;
            }
            else
            {
                ZhiLiaoSelector zlSelector = new ZhiLiaoSelector();

                zlSelector.TBContext = base.TBContext;
                zlSelector.CLBM = clbm;
                zlSelector.TagName = treeView.SelectedNode.Text;
                zlSelector.TableName = TableName;
                zlSelector.tbwhere = tblwhere;

                selectResult = zlSelector;
            }

            // Only an OK result saves and reloads; cancelling leaves the file and browser
            // untouched.
            if (selectResult.ShowDialog() == DialogResult.OK)
            {
                base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, "", "0", "");

                // Single quotes are doubled so the code can sit inside a SQL string literal; for
                // example, A'1 becomes A''1.
                string safeClbm = clbm.Replace("'", "''");
                // The display name comes from NetZiLiao.CLMC, then from TBFileForm.fileCatalog
                // when that is empty, and finally falls back to clbm itself.
                string cname = base.TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + safeClbm + "'");
                if (cname.Equals(""))
                {

                    cname = base.TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + safeClbm + "'");
                }
                if (string.IsNullOrEmpty(cname))
                {
                    cname = clbm;
                }

                // The tmp folder is created if missing, because GetHTMLPath writes the page under
                // it.
                string tmpPath = base.TBContext.GetTemplatePath() + "\\tmp";
                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                string tFile = GetHTMLPath(tmpPath, treeView.SelectedNode.Text.ToString(), clbm, cname);

                base.TBContext.CopyTempCtyle();
                // Setting Url starts navigation asynchronously, so the save below runs before the
                // new page finishes loading.
                webBrowser.Url = new Uri(tFile);

                base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, "", "0", "");
            }
        }
    }
}
