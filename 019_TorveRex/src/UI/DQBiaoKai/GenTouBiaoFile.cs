/*
 * Runs the bid-file generation page. pStepGen_Click first checks the catalog in a fixed order and
 * asks for confirmation. It then builds one or two content XML files through
 * TBContext.BiaoShuManage and encrypts them through TBContext.CAContext when a certificate is
 * present. It keeps backup copies under the startup folder, copies everything to the folder picked
 * in dlgSaveTBFile, and compares hashes of sources and copies. IXSXF() decides throughout between
 * one combined file and separate price and technical files, and the template codes SXGLGCWFB,
 * SXXDGLKCSJWFB and SXXDGLSGJLFB switch the names of the two unencrypted files. StepGen reads the
 * same backup names to judge whether generation finished, CheckBS splits and re-imports a
 * generated file to validate it, and the preview runs ViewBSFile on a worker thread that reports
 * through the shared retViewBs array polled by pStepView_Click.
 */
using System.Xml;
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using AlvorioInterop;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Enum;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.gplx.DputCompress;
using TorveRex.Bizlogic.@global;
using LorroLin;
using AlvorioWinLib.Common;
using System.Text;

using TorveRex.UI.GenBiaoShu;
using TorveRex.UI.Common;
using NorvoBex;
using NorvoBex.TBFile;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LorroLin.Common;

namespace TorveRex.UI.DQBiaoKai
{
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    /// <summary>
    /// Overrides the shared GenBiaoShu generation page. Each member below replaces a base
    /// implementation except GetGCBH, which is added here and used by CheckTBFileForm.
    /// </summary>
    [TBUI("-100", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        /// <summary>
        /// Shows the BiaoShuInfoConfirm dialog and hands its choices back through the ref
        /// parameters. All four are reset before the dialog opens, so a cancelled dialog returns
        /// false with every flag false and KBYLB null, and pStepGen_Click then stops. lstPdfLinks
        /// comes from Check3 and is passed to the dialog as it is.
        /// </summary>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;

            BiaoShuInfoConfirm bingo = new BiaoShuInfoConfirm();
            bingo.TopMost = true;
            bingo.TBContext = this.TBContext;
            bingo.lstPdfLinks = lstPdfLinks;
            if (bingo.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Values are read only after an OK result. IsLimitBS later decides whether a failed
            // Check5 blocks generation, and IsNeedCheckBS decides whether CheckBS runs before
            // saving.
            KBYLB = bingo.KBYLB;
            IsRegistCert = bingo.IsRegistCert;
            IsNeedCheckBS = bingo.IsNeedCheckBS;
            IsLimitBS = bingo.IsLimitBS;

            return true;
        }

        /// <summary>
        /// Compares the bid's file list with the list the tender defines. The bid side is the
        /// TBFileForm table. The tender side is GetTBFileTender() from a ZBFileInfo built from
        /// PbzbPath; it is adjusted row by row, stripped of FileName, BinFile and FileType, and
        /// passed with the bid table to CompareDataTable. A mismatch or a failed CheckKBInfo shows
        /// a message and returns false. pStepGen_Click calls this as its last check.
        /// </summary>
        protected override bool CheckTBFileForm()
        {
            Golobal.Log.Info("开始检查投标文件组成内容与招标文件规定的组成内容不一致");
            DataView dataView1 = this.TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileLx,FileCatalog,DisplayType,IsNeedQianZhang from TBFileForm order by FileCatalog");
            // The bid side is ordered by name then catalog, and the tender side below by RealName
            // then catalog, so both tables reach CompareDataTable in the same row order.
            dataView1.Sort = "FileName ASC, FileCatalog ASC";
            DataTable tBFileForm = dataView1.ToTable();
            Bizlogic.@global.ZBFileInfo m = Bizlogic.@global.ZBFileInfo.CreateFormPBZB(this.TBContext, this.TBContext.ProjectFileInfo.PbzbPath);
            var dataView = m.GetTBFileTender();
            dataView.Sort = "RealName ASC, FileCatalog ASC";
            // Rows are edited through the sorted view. The edits touch DisplayType,
            // IsNeedQianZhang and FileLx, none of which is a sort key, so the order set above does
            // not move.
            foreach (DataRowView item in dataView)
            {
                // On the tender side, DisplayType "1" is compared as "37".
                if (item["DisplayType"].ToString() == "1")
                {
                    item["DisplayType"] = "37";
                }
                // For the project whose GCBH equals this literal, tender rows with FileLx "7" and
                // DisplayType "37" are compared with IsNeedQianZhang "0". Because the rewrite
                // above runs first, rows that arrived with "1" also qualify.
                if (this.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A1400000007000461001001" && item["FileLx"].ToString() == "7" && item["DisplayType"].ToString() == "37")
                {
                    item["IsNeedQianZhang"] = "0";
                }
                // A row whose RealName is listed for this project in 标段信息.xml is compared with
                // FileLx "9". GetGCBH loads that XML again for every row.
                if (GetGCBH(item["RealName"].ToString()))
                {
                    item["FileLx"] = "9";
                }
            }

            // ToTable copies the rows in the view's sort order, with the edits applied. The three
            // columns are removed from the copy only; the view keeps them.
            DataTable source = dataView.ToTable();
            source.Columns.Remove("FileName");
            source.Columns.Remove("BinFile");
            source.Columns.Remove("FileType");
            if (!this.CompareDataTable(source, tBFileForm))
            {
                TorveRex.Bizlogic.Golobal.Log.Info("检查完成投标文件组成不一致");
                MsgBox.ShowInformation("投标文件组成内容与招标文件规定的组成内容不一致");
                return false;
            }
            // Runs only when the file lists match. It checks the 开标一览表 (bid-opening summary)
            // content against the same ZBFileInfo.
            if (!CheckKBInfo(m))
            {
                TorveRex.Bizlogic.Golobal.Log.Info("投标文件开标一览表内容与招标文件配置的内容不一致");
                MsgBox.ShowInformation("投标文件开标一览表内容与招标文件配置的内容不一致，请尝试使用最新的投标制作软件重新新建。");
                return false;
            }
            TorveRex.Bizlogic.Golobal.Log.Info("检查完成投标文件组一致");
            return true;
        }



        /// <summary>
        /// Generates the bid files. The first phase runs five checks, with progress at 20, 40, 60,
        /// 80 and 99, then the confirmation dialog and Check5, then deletes old backups. Inside the
        /// try come the CA checks, XML generation, optional encryption with an XSD check, backup
        /// copies, an optional CheckBS, and copying to the chosen folder with a hash comparison.
        /// The finally refreshes the page and hides the layer on every exit from the try, including
        /// its early returns.
        /// </summary>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            // Covers mainPanel while generation runs. Every return before the try must call
            // HideOpaqueLayer itself, because the finally that also hides the layer applies only
            // to the try block.
            ShowOpaqueLayer(mainPanel, 125, true);

            // A non-empty string from GetRepositoryFile is only shown to the user; generation
            // continues after it.
            string repositoryFile = ComFunction.GetRepositoryFile();
            if(!string.IsNullOrEmpty(repositoryFile))
            {
                MsgBox.ShowInformation(repositoryFile);
            }

            this.TBContext.FireInitProcessBar("文件检测中，请稍后....", 0, 100, ProcessEventArgs.SowType.DEL);

            // The catalog rows from GetListData feed Check1 to Check3 and Check5. The same
            // variable is reused later for the public-key query.
            var catalogList = GetListData();
            this.TBContext.FireDoProcess("检测文件是否完成", 20);
            Golobal.Log.Info("检测文件是否完成");
            if (!Check1(catalogList))
            {
                this.TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            this.TBContext.FireDoProcess("检测是否转PDF", 40);
            Golobal.Log.Info("检测是否转PDF");
            if (!Check2(catalogList))
            {
                this.TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            List<string> lstPdfLinks;
            this.TBContext.FireDoProcess("检测是否签章", 60);
            Golobal.Log.Info("检测是否签章");
            // Check3 also returns the PDF link list that the confirmation dialog receives.
            if (!Check3(catalogList, out lstPdfLinks))
            {
                this.TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            // 检测PDF文件是否存在章，存在则不导入
            this.TBContext.FireDoProcess("检测PDF文件中是否存在章", 80);
            Golobal.Log.Info("检测PDF文件中是否存在章");
            if (!CheckSignCount())
            {
                this.TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            this.TBContext.FireDoProcess("检测投标文件菜单是否符合招标文件要求", 99);
            Golobal.Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (!CheckTBFileForm())
            {
                this.TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            // The progress bar is closed before the modal confirmation dialog opens.
            this.TBContext.FireProcessEnd();
            bool IsRegistCert = false;
            bool IsNeedCheckBS = false;
            bool IsLimitBS = false;
            DataTable KBYLB = null;
            //定制的项目不显示
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SXSGZGYSWJ")
            {
                // When this block is skipped, IsRegistCert, IsNeedCheckBS and IsLimitBS stay
                // false, KBYLB stays null, and Check5 does not run.
                if (!ShowConvertFrm(ref IsRegistCert, ref KBYLB, ref IsNeedCheckBS, ref IsLimitBS, lstPdfLinks))
                {
                    HideOpaqueLayer();
                    return;
                }
                //定制版，不检测证件必传
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SXXDGLKCSJWFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SXXDGLSGJLFB")
                {
                    // A failed Check5 stops generation only when the dialog set IsLimitBS;
                    // otherwise generation continues.
                    if (!Check5(catalogList))
                    {
                        if (IsLimitBS)
                        {
                            HideOpaqueLayer();
                            return;
                        }
                    }
                }
            }

            



            // IXSXF() chooses between one combined content file (TB.xml, GenType ZH) and two files
            // (TB.xml as CJ, TB2.xml as JS). The same value drives every name, hash and copy
            // below.
            bool isxsxf = IXSXF();
            string ProjectName = this.TBContext.ProjectFileInfo.ProjectName;
            string bhName = ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCBH);
            // Three extensions are derived from FileFilter. For a filter ".abc": jiannn is
            // ".abcTF" for the encrypted file, unjiannn is ".nabcTF" for the unencrypted files,
            // and unjiannaannn is ".tabcTF" for the second encrypted file when there are two.
            string jiannn = TBContext.BasicDB.FileFilter + "TF";
            string unjiannn = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";
            string unjiannaannn = ".t" + TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";
            // IsZGYS 1 switches TF to SF in the first two extensions only, so ".abcTF" becomes
            // ".abcSF" while unjiannaannn keeps TF.
            if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                unjiannn = unjiannn.Replace("TF", "SF");
                jiannn = jiannn.Replace("TF", "SF");
            }
            // Backups go to <startup>\标书备份\<GCBH after ReplaceFileName>. The deletes below remove
            // the names a previous run for the same project could have left, using exactly the
            // names the backup copy step writes.
            string dir = Application.StartupPath + "\\标书备份\\" + bhName;
            TorveRex.Bizlogic.Common.DirectoryOpi.Exists(dir, true);
            FileOpi.Delete(dir + "\\" + ProjectName + "(不加密)" + unjiannn);
            FileOpi.Delete(dir + "\\" + ProjectName + jiannn);
            // The three template codes name the two unencrypted files 报价文件 and 商务及技术文件; all other
            // templates use 经济标 and 技术标. The same test repeats at each delete, copy and hash step
            // and in StepGen, so all of them must change together.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
            {
                FileOpi.Delete(dir + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                FileOpi.Delete(dir + "\\" + ProjectName + "(不加密商务及技术文件)" + unjiannn);
            }
            else
            {
                FileOpi.Delete(dir + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                FileOpi.Delete(dir + "\\" + ProjectName + "(不加密技术标)" + unjiannn);
            }

            FileOpi.Delete(dir + "\\" + ProjectName + "(加密经济标)" + jiannn);
            FileOpi.Delete(dir + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
            try
            {
                this.TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, ProcessEventArgs.SowType.DEL);

                // When TalmeLiaContext reports an installed device, its company name must equal
                // the CA certificate's unit name; an empty company name also blocks generation.
                // This return ends the progress bar and leaves hiding the layer to the finally.
                if (this.TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    string compName = this.TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(compName) || !compName.Equals(this.TBContext.CAContext.GetCertUnitName()))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + compName + ";CA锁：" + this.TBContext.CAContext.GetCertUnitName());
                        MsgBoxA.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + compName + "\r\n当前CA锁单位名称为：" + this.TBContext.CAContext.GetCertUnitName());
                        this.TBContext.FireProcessEnd();
                        return;
                    }
                }

                //是否是中招项目
                if (!this.TBContext.BasicDB.IsZhongZhaoProject)
                {
                    // Outside ZhongZhao projects the certificate is read through
                    // ZtbCaExternalProxy, with the IsRegistCert choice from the dialog as a
                    // parameter. Any ErrorInfo text stops generation.
                    var caInfoParam = new Dictionary<string, string> { { "IsNeedRegistCert", IsRegistCert.ToString() } };
                    CaCerInfo caInfo = new ZtbCaExternalProxy().GetCertInfo(this.TBContext.BasicDB.Bid_CAType, this.TBContext.BasicDB.Bid_KeyType, "GetCertSN★GetCertUnitName★GetCertConext", caInfoParam);
                    if (!string.IsNullOrEmpty(caInfo.ErrorInfo))
                    {
                        MsgBox.ShowError(caInfo.ErrorInfo);
                        this.TBContext.FireProcessEnd();
                        HideOpaqueLayer();
                        return;
                    }
                }
                // An empty certificate serial number asks whether to continue without an encrypted
                // file. IsZGYS 1 skips the question and continues. Answering No returns, and the
                // finally hides the layer.
                string certsn = this.TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(certsn) && this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1 && !MsgBoxA.ShowQuestionYesNo("未检测到CA锁，将无法生成加密文件！是否继续？"))
                {
                    this.TBContext.FireProcessEnd();
                    return;
                }
                // TBDW (the bidder unit name) falls back in turn. When it is empty, "none" or a
                // single space, it takes the certificate unit name. When the result is still
                // "none", empty or null, it takes DWName from QyXinYongList. Finally, further
                // down, it takes the certificate name again or a single space.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = this.TBContext.CAContext.GetCertUnitName();
                }
                if (this.TBContext.TBDW == "none" || this.TBContext.TBDW == "" || this.TBContext.TBDW == null)
                {
                    this.TBContext.TBDW = this.TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList").ToString();
                }
                // IsHaveCAZhengShu records whether a serial number was read. Together with
                // IsNeedJM(), it gates the whole encryption branch and the encrypted copies.
                this.TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(certsn);


                // TB.xml and TB2.xml are deleted before CreatXMLFiles writes them, so a
                // single-file run leaves no old TB2.xml. CheckBS later relies on
                // File.Exists(zbPath1) to decide whether to check a second file.
                string zbPath = this.TBContext.TemplatePath + "\\TB.xml";
                FileOpi.Delete(zbPath);
                string zbPath1 = this.TBContext.TemplatePath + "\\TB2.xml";
                FileOpi.Delete(zbPath1);
                // An empty TBDW can remain at this point, for example when the DWName query
                // returned an empty string. It then becomes the certificate name or a single
                // space, depending on IsHaveCAZhengShu.
                if (string.IsNullOrEmpty(TBContext.TBDW))
                {
                    if (this.TBContext.IsHaveCAZhengShu)
                    {
                        this.TBContext.TBDW = this.TBContext.CAContext.GetCertUnitName();
                    }
                    else
                    {
                        this.TBContext.TBDW = " ";
                    }
                }
                // temp_TB under TemplatePath is emptied by deleting and recreating it before
                // generation.
                string no = TBContext.TemplatePath + "\\temp_TB";
                if (Directory.Exists(no))
                {
                    Directory.Delete(no, true);
                }
                Directory.CreateDirectory(no);
                string result = "";
                
                //生成投标内容文件
                string result1 = "";
                // CreatXMLFiles reads genType, so genType must be set before each call. The
                // returned strings become FileGLGuid for the CA step and the gen.xml fallback,
                // with the JS result first when there are two.
                if (isxsxf)
                {
                    this.TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.CJ;
                    result = this.TBContext.BiaoShuManage.CreatXMLFiles(zbPath, KBYLB);
                    this.TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.JS;
                    result1 = this.TBContext.BiaoShuManage.CreatXMLFiles(zbPath1, KBYLB);
                }
                else
                {
                    TorveRex.Bizlogic.Golobal.Log.Info("开始生成投标文件组");
                    this.TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.ZH;
                    result = this.TBContext.BiaoShuManage.CreatXMLFiles(zbPath, KBYLB);
                }
                this.TBContext.FireDoProcess("XSD校验", 55);
                string zbPathJiaMi = "";
                string zbPathJiaMiJS = "";
                // Encryption runs only when a serial number was found and IsNeedJM() is true.
                // Otherwise the unencrypted XML is the only output, and the size and XSD checks
                // below are skipped as well.
                if (this.TBContext.IsHaveCAZhengShu &&
                    IsNeedJM())
                {
                    // A unit name shorter than five characters shows tip GZ007 first, and only OK
                    // continues.
                    if (this.TBContext.TBDW.Length < 5)
                    {
                        MsgTips tips = new MsgTips("GZ007", new Dictionary<string, string> { { "TBDW", this.TBContext.TBDW }, { "_solutionTitle", "具体步骤：" } });
                        if (tips.ShowDialog() != DialogResult.OK)
                        {
                            this.TBContext.FireProcessEnd();
                            HideOpaqueLayer();
                            return;
                        }
                    }
                    // TB(加密).xml is the encrypted output in every case. TB技术标(加密).xml is requested
                    // only with two files and TBFileCount "2".
                    zbPathJiaMi = this.TBContext.TemplatePath + "\\TB(加密).xml";
                    zbPathJiaMiJS = this.TBContext.TemplatePath + "\\TB技术标(加密).xml";
                    FileOpi.Delete(zbPathJiaMi);
                    // ZBRcer.cer is rebuilt from ZBRPubKey on every run and passed to the CA step
                    // as CertPath.
                    string cerFile = this.TBContext.TemplatePath + "\\ZBRcer.cer";
                    FileOpi.Delete(cerFile);

                    //查询招标人公钥 
                    catalogList = this.TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");
                    // catalogList now holds the key query; the catalog rows are not used after
                    // this point. The first column of the first row is read as bytes, and when it
                    // is not a byte array no certificate file is written.
                    byte[] TBRPubkeyDataBytes = catalogList[0][0] as byte[];
                    if (TBRPubkeyDataBytes != null)
                    {
                        // The bytes are Base64-encoded, wrapped in PEM BEGIN and END CERTIFICATE
                        // lines joined by CRLF, and written as text.
                        string TBRPubkeyStr = Convert.ToBase64String(TBRPubkeyDataBytes);
                        TBRPubkeyStr = TBRPubkeyStr.Replace('\r', ' ');
                        TBRPubkeyStr = TBRPubkeyStr.Replace(" ", "");

                        string TBRPubkey = "-----BEGIN CERTIFICATE-----\r\n" + TBRPubkeyStr + "\r\n-----END CERTIFICATE-----";
                        File.WriteAllText(cerFile, TBRPubkey);
                    }

                    //检查大小，并且提醒
                    var len = new FileInfo(zbPath).Length;
                    //投标内容文件
                    if (isxsxf)
                    {
                        var len1 = new FileInfo(zbPath1).Length;
                        // 524288000 bytes is 500 × 1024 × 1024, the "500" and "M" shown in the
                        // tips. For example, TB.xml at 600 MB and TB2.xml at 100 MB name only
                        // 报价文件. OK in the tip continues; any other result stops.
                        if (len >= 524288000 || len1 >= 524288000)
                        {
                            var filename = "";
                            if (len >= 524288000 && len1 >= 524288000)
                            {
                                filename = "报价文件和商务及技术文件";
                            }
                            else if (len >= 524288000)
                            {
                                filename = "报价文件";
                            }
                            else if (len1 >= 524288000)
                            {
                                filename = "商务及技术文件";
                            }
                            MsgTips tips2 = new MsgTips("GZ005", new Dictionary<string, string> { { "FileSize", "500" }, { "FileName", filename }, { "Unit", "M" }, { "MsgExt", "无法生成，\r\n请剪裁后生成。" } });
                            if (tips2.ShowDialog() != DialogResult.OK)
                            {
                                this.TBContext.FireProcessEnd();
                                HideOpaqueLayer();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // With a single file, only TB.xml is measured, against the same limit,
                        // using tip GZ002.
                        if (len >= 524288000)
                        {
                            MsgTips tips2 = new MsgTips("GZ002", new Dictionary<string, string> { { "FileSize", "500" } });
                            if (tips2.ShowDialog() != DialogResult.OK)
                            {
                                this.TBContext.FireProcessEnd();
                                HideOpaqueLayer();
                                return;
                            }
                        }
                    }
                    this.TBContext.FireDoProcess("文件加密", 60);
                    //设置进度条
                    CABase.importProcess += new CABase.ProcessHandle(ImportProgressBar);

                    string softVersion = BasicDB.Instance.BanBenHao;

                    // fileType is ComFunction.ComputeHashString over the UTF-8 bytes of the
                    // version number and is sent as FileType.
                    string fileType = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(softVersion));

                    string BiaoDuanNo = ComFunction.ReplaceZhunYiFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    // Both names are cleaned with ReplaceZhunYiFileName, and the m³ sign is
                    // written out as 立方米 in the section name.
                    string BiaoDuanName = ComFunction.ReplaceZhunYiFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");

                    // Starts from CAParamInstance. With two files, paths and GUID lists are joined
                    // with "*_@_#", technical (TB2.xml/JS) first and price (TB.xml/CJ) second, and
                    // OrgFilePath and FileGLGuid keep that order. TBFilePath names two outputs
                    // only when TBFileCount is "2".
                    var dic = this.TBContext.CAContext.CAParamInstance();
                    dic["OrgFilePath"] = isxsxf ? zbPath1 + "*_@_#" + zbPath : zbPath;
                    dic["TBFilePath"] = (isxsxf && this.TBContext.BasicDB.TBFileCount == "2") ? zbPathJiaMiJS + "*_@_#" + zbPathJiaMi : zbPathJiaMi;
                    // CryptType is "4" for IsZGYS 1 and BasicDB.JiaMi otherwise. The ZhongZhao
                    // branch below overwrites it with "1", so that branch applies even to IsZGYS
                    // projects.
                    dic["CryptType"] = this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "4" : BasicDB.Instance.JiaMi.ToString();
                    // AppSecret is blanked unless the CA type equals EMPCAType; the ZhongZhao
                    // branch below sets it again.
                    if (!this.TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))
                        dic["AppSecret"] = "";
                    // ZhongZhao projects using the QG CA type get EncryMode "5", QrCodeType "2"
                    // and the ZZ service settings. Every other case gets EncryMode "3" with SM
                    // algorithms or "1" without, and QrCodeType "9".
                    if (this.TBContext.BasicDB.IsZhongZhaoProject && this.TBContext.CAContext.GetRecognitionInfo("catype").Equals(this.TBContext.QGCAType))
                    {
                        dic["EncryMode"] = "5";
                        dic["ZZTradingSystemCode"] = this.TBContext.BasicDB.ZZ_TradingSystemCode;
                        dic["ZZCaShareComponentServiceUrl"] = this.TBContext.BasicDB.ZZ_ServiceUrl;
                        dic["ZZClientId"] = this.TBContext.BasicDB.ZZ_ClientId;
                        dic["ZZClientSecret"] = this.TBContext.BasicDB.ZZ_ClientSecret;
                        dic["ZZSignatureSecret"] = this.TBContext.BasicDB.ZZ_SignatureSecret;
                        dic["AppSecret"] = this.TBContext.BasicDB.AppSecret;
                        dic["QrCodeType"] = "2";
                        dic["CryptType"] = "1";
                    }
                    else
                    {
                        dic["EncryMode"] = (this.TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                        dic["QrCodeType"] = "9";
                    }
                    // EnvelopeAlgorithm follows IsSMAlgorithm in every case ("3" or "1"). Digest
                    // is "3" with SM algorithms and empty otherwise. ZBBCertCAType and
                    // ZBBCertPaths are always sent empty.
                    dic["EnvelopeAlgorithm"] = (this.TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                    dic["ZBBCertCAType"] = "";
                    dic["ZBBCertPaths"] = "";
                    dic["ZBRCertCAType"] = this.TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType;
                    dic["CertPath"] = cerFile;
                    dic["TBFileGuid"] = this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                    dic["FileGLGuid"] = isxsxf ? result1 + "*_@_#" + result : result;
                    dic["BiaoDuanNo"] = BiaoDuanNo;
                    dic["BiaoDuanName"] = BiaoDuanName;
                    dic["Version"] = TorveRex.Bizlogic.@global.BasicDB.Instance.DataFileVersion.Replace("V", "");
                    dic["SoftVersion"] = softVersion;
                    dic["FileType"] = fileType;
                    dic["Digest"] = this.TBContext.BasicDB.IsSMAlgorithm ? "3" : "";
                    dic["UnitName"] = this.TBContext.TBDW;
                    //是否使用客户端读取文件
                    if (TBContext.BasicDB.IsUseEpReadFile)
                    {
                        dic["MachineKey"] = TBContext.CAContext.GetCurrentMachineKey2();
                    }
                    // 生成文件时是否需要将投标人的对应CA证书信息压入文件中
                    if (!string.IsNullOrEmpty(this.TBContext.BasicDB.IsNeedTBRCertInfo))
                    {
                        dic["isNeedTBRCertInfo"] = this.TBContext.BasicDB.IsNeedTBRCertInfo;
                    }
                    // CreateTBFile returns RtnCode "1" on success; every other code reaches one of
                    // the throws below.
                    var rtnEntity = this.TBContext.CAContext.CreateTBFile(dic);
                    if (rtnEntity.RtnCode != "1")
                    {
                        TorveRex.Bizlogic.Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + rtnEntity.RtnCode + "--" + rtnEntity.RtnContent);
                        // C010, and M001 when the user cancelled the scan, are thrown as plain
                        // exceptions so the catch below shows them as a message; any other code is
                        // thrown as NorvoBexException, which the catch rethrows to the
                        // caller.
                        if (rtnEntity.RtnCode == "C010")
                        {
                            throw new Exception(rtnEntity.RtnCode + ":" + rtnEntity.RtnContent);
                        }
                        if (rtnEntity.RtnCode == "M001" && rtnEntity.RtnContent.Contains("用户取消扫码"))
                        {
                            throw new Exception(rtnEntity.RtnCode + ":" + rtnEntity.RtnContent);
                        }
                        else
                        {
                            throw new NorvoBexException("生成最终加密投标文件XML失败：" + rtnEntity.RtnCode + "！\r\n" + rtnEntity.RtnContent);
                        }
                    }
                    // A success code with no TB(加密).xml on disk writes the parameters to gen.xml
                    // in TemplatePath, logs, and throws NorvoBexException, which the catch
                    // rethrows. gen.xml names the single-file inputs and the JiaMi crypt type, and
                    // its FileGLGuid holds only result.
                    if (!File.Exists(zbPathJiaMi))
                    {
                        string strgenconfig = "<genconfig>\r\n" +
                             "<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n" +
                             "<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n" +
                             "<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n" +
                             "<cfg Name='intCryptType'>" + TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi + "</cfg>\r\n" +
                             "<cfg Name='nDigest'>0</cfg>\r\n" +
                             "<cfg Name='TBFileGuid'>" + this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n" +
                             "<cfg Name='FileGLGuid'>" + result + "</cfg>\r\n" +
                             "<cfg Name='strBiaoDuanNo'>" + BiaoDuanNo + "</cfg>\r\n" +
                             "<cfg Name='strBiaoDuanName'>" + BiaoDuanName + "</cfg>\r\n" +
                             "<cfg Name='strVersion'>" + TorveRex.Bizlogic.@global.BasicDB.Instance.DataFileVersion.Replace("V", "") + "</cfg>\r\n" +
                             "</genconfig>";
                        string genxmlFile = this.TBContext.TemplatePath + "\\gen.xml";
                        FileOpi.Delete(genxmlFile);
                        File.WriteAllText(genxmlFile, strgenconfig, Encoding.UTF8);
                        TorveRex.Bizlogic.Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：null");
                        throw new NorvoBexException("生成最终加密投标文件XML失败！");

                    }
                    // Waits until IsFileOpen reports the encrypted file free, checking every two
                    // seconds with no upper limit. The UI thread blocks during the wait.
                    while (true)
                    {
                        if (!ComFunction.IsFileOpen(zbPathJiaMi))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(2000);
                        }
                    }
                    //XSD校验检测生成的文件是否符合标准
                    var msgResult = ComFunction.CheckGenTBXML(this.TBContext, zbPathJiaMi, this.TBContext.BasicDB.XSDCheckArea, this.TBContext.ProjectFileInfo.CurrentProject.XMType, this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);
                    // CheckGenTBXML validates TB(加密).xml by area, project type and section type. A
                    // non-empty result is cut to 300 characters plus "..." and thrown as a plain
                    // exception, so the catch shows it and empties the backup folder.
                    if (!string.IsNullOrEmpty(msgResult))
                    {
                        if (msgResult.Length > 300)
                        {
                            msgResult = msgResult.Substring(0, 300) + "...";
                        }
                        throw new Exception("生成的投标文件存在问题:" + Environment.NewLine + msgResult);
                    }
                }
                
                // EncryptIV and EncryptKey in ProjectInfor are cleared after a successful
                // generation, whether or not the encryption branch ran.
                this.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");
                this.TBContext.FireDoProcess("文件生成成功", 100);
                this.TBContext.FireProcessEnd();



                // Backups are copied under the same names deleted at the start. File.Copy is
                // called without overwrite, so it depends on those deletes.
                if (isxsxf)
                {
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                    {
                        File.Copy(zbPath, dir + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                        File.Copy(zbPath1, dir + "\\" + ProjectName + "(不加密商务及技术文件)" + unjiannn);
                    }
                    else
                    {
                        File.Copy(zbPath1, dir + "\\" + ProjectName + "(不加密技术标)" + unjiannn);
                        File.Copy(zbPath, dir + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                    }
                    
                }
                else
                {
                    File.Copy(zbPath, dir + "\\" + ProjectName + "(不加密)" + unjiannn);
                }
                // Encrypted backups exist only when the encryption branch ran, and each copy is
                // passed to CheckTBREncrpt. With two files but TBFileCount other than "2", only
                // TB(加密).xml is kept, under ProjectName + jiannn.
                if (this.TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    if (isxsxf && this.TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(zbPathJiaMi, dir + "\\" + ProjectName + "(加密经济标)" + jiannn);
                        CheckTBREncrpt(dir + "\\" + ProjectName + "(加密经济标)" + jiannn);
                        File.Copy(zbPathJiaMiJS, dir + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
                        CheckTBREncrpt(dir + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
                    }
                    else
                    {
                        File.Copy(zbPathJiaMi, dir + "\\" + ProjectName + jiannn);
                        CheckTBREncrpt(dir + "\\" + ProjectName + jiannn);
                    }
                }
                // Nothing is copied out when the folder dialog is cancelled; the backups remain.
                if (dlgSaveTBFile.ShowDialog() == DialogResult.OK)
                {
                    // CheckBS runs on TB.xml as CJ, then on TB2.xml as JS only when TB2.xml exists
                    // and the first check passed. The first error message stops the process and
                    // empties the backup folder. In single-file mode, TB.xml (built as ZH) is also
                    // checked as CJ.
                    if (IsNeedCheckBS)
                    {
                        string result2 = CheckBS(zbPath, BiaoShuManage.GenType.CJ);
                        if (File.Exists(zbPath1) && string.IsNullOrEmpty(result2))
                        {
                            result2 = CheckBS(zbPath1, BiaoShuManage.GenType.JS);
                        }
                        if (!string.IsNullOrEmpty(result2))
                        {
                            MsgBox.ShowError("标书校验失败：" + result2);
                            TorveRex.Bizlogic.Common.DirectoryOpi.TruncateDirPath(Application.StartupPath + @"\标书备份\" + ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
                            HideOpaqueLayer();
                            return;
                        }
                    }
                    // Every name this step can write into the chosen folder is deleted first, so
                    // File.Copy without overwrite does not fail on files from an earlier save.
                    FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密经济标)" + jiannn);
                    FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                    {
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密商务及技术文件)" + unjiannn);
                    }
                    else
                    {
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密技术标)" + unjiannn);
                    }
                    FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn);
                    FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密)" + unjiannn);
                    // Source hashes pair with the copy hashes below. md5 is TB(加密).xml. md5JS is
                    // TB技术标(加密).xml with two files and TBFileCount "2", or TB.xml in single mode.
                    // md50 and md50JS are TB.xml and TB2.xml with two files. When encryption was
                    // skipped, zbPathJiaMi is "", File.Exists returns false, and md5 stays empty.
                    string md5 = "";
                    if (File.Exists(zbPathJiaMi))
                    {
                        md5 = FileOpi.HashFile(zbPathJiaMi);
                    }
                    string md5JS = "";
                    string md50 = "";
                    string md50JS = "";
                    if (isxsxf)
                    {
                        if (this.TBContext.BasicDB.TBFileCount == "2")
                        {
                            md5JS = FileOpi.HashFile(zbPathJiaMiJS);
                        }
                        md50 = FileOpi.HashFile(zbPath);
                        md50JS = FileOpi.HashFile(zbPath1);
                    }
                    else
                    {
                        md5JS = FileOpi.HashFile(zbPath);
                    }

                    // With two files, the encrypted output goes to "(加密)" when TBFileCount is "1"
                    // or to the 经济标/技术标 pair when it is "2", followed by both unencrypted files
                    // under the template's names. A single file gives "(加密)" and "(不加密)".
                    if (isxsxf)
                    {
                        if (this.TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            if (this.TBContext.BasicDB.TBFileCount == "1")
                            {
                                File.Copy(zbPathJiaMi, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn);
                            }
                            else if (this.TBContext.BasicDB.TBFileCount == "2")
                            {
                                File.Copy(zbPathJiaMi, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密经济标)" + jiannn);
                                File.Copy(zbPathJiaMiJS, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
                            }
                        }
                        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                        {
                            File.Copy(zbPath, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                            File.Copy(zbPath1, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密商务及技术文件)" + unjiannn);
                        }
                        else
                        {
                            File.Copy(zbPath, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                            File.Copy(zbPath1, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密技术标)" + unjiannn);
                        }
                    }
                    else
                    {
                        if (this.TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            File.Copy(zbPathJiaMi, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn);
                        }
                        File.Copy(zbPath, dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密)" + unjiannn);
                    }
                    string md51 = "";
                    string md51JS = "";
                    string md51a0 = "";
                    string md51JS0 = "";
                    // Hashes of the copies, read back from the chosen folder with the same
                    // pairing. A missing encrypted copy leaves its hash empty, which matches an
                    // empty source hash. With two files and TBFileCount "1", the technical slot
                    // stays empty on both sides.
                    if (isxsxf)
                    {
                        if (this.TBContext.BasicDB.TBFileCount == "1")
                        {
                            if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn))
                            {
                                md51 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn);
                            }
                            if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn))
                            {
                                md51JS = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
                            }
                        }
                        else if (this.TBContext.BasicDB.TBFileCount == "2")
                        {
                            if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密经济标)" + jiannn))
                            {
                                md51 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密经济标)" + jiannn);
                            }
                            if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn))
                            {
                                md51JS = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);
                            }
                        }
                        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                        {
                            md51a0 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                            md51JS0 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密商务及技术文件)" + unjiannn);
                        }
                        else
                        {
                            md51a0 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                            md51JS0 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密技术标)" + unjiannn);
                        }
                    }
                    else
                    {
                        if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn))
                        {
                            md51 = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn);
                        }
                        md51JS = FileOpi.HashFile(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密)" + unjiannn);
                    }
                    // Any differing pair removes every possible output name from the chosen
                    // folder, logs the first two pairs, and asks for a new run. The backups are
                    // kept.
                    if (md5 != md51 || md5JS != md51JS || md50 != md51a0 || md50JS != md51JS0)
                    {
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密)" + unjiannn);
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密)" + jiannn);
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密经济标)" + jiannn);
                        FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(加密技术标)" + unjiannaannn);

                        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                        {
                            FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                            FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密商务及技术文件)" + unjiannn);
                        }
                        else
                        {
                            FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                            FileOpi.Delete(dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密技术标)" + unjiannn);
                        }
                        TorveRex.Bizlogic.Golobal.Log.Error("投标文件生成出错!\r\n复制到指定目录时失败，原md5:" + md5 + "和" + md5JS + " 复制后md5:" + md51 + "和" + md51JS);
                        MsgBox.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                        HideOpaqueLayer();
                        return;
                    }
                    MsgBox.ShowInformation("文件生成成功!");
                    // Explorer opens with the main unencrypted file selected: 报价文件 under the three
                    // template codes, 经济标 for other two-file templates, otherwise the single
                    // "(不加密)" file.
                    if (isxsxf)
                    {
                        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                        {
                            ComFunction.CallAppExRun("Explorer", "/select," + dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密报价文件)" + unjiannn);
                        }
                        else
                        {
                            ComFunction.CallAppExRun("Explorer", "/select," + dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密经济标)" + unjiannn);
                        }
                    }
                    else
                    {
                        ComFunction.CallAppExRun("Explorer", "/select," + dlgSaveTBFile.SelectedPath + "\\" + ProjectName + "(不加密)" + unjiannn);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception whose type's simple name is NorvoBexException is rethrown with the
                // same message and skips the log, the message box and the folder cleanup; the
                // finally still runs. Every other exception is logged and shown, and the project's
                // backup folder is emptied.
                this.TBContext.FireProcessEnd();
                if (ex.GetType().Name == "NorvoBexException")
                {
                    throw new NorvoBexException(ex.Message);
                }
                TorveRex.Bizlogic.Golobal.Log.Error("生成失败", ex);
                MsgBox.ShowError("生成失败:" + ex.Message);
                TorveRex.Bizlogic.Common.DirectoryOpi.TruncateDirPath(Application.StartupPath + @"\标书备份\" + ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
                return;
            }
            finally
            {
                RefreshPage();
                HideOpaqueLayer();
            }
        }

        /// <summary>
        /// Returns true and selects step index when an expected unencrypted backup from
        /// pStepGen_Click is missing. With two files it checks both names for the template code;
        /// with one file it checks the "(不加密)" name. jiannn here matches pStepGen_Click's unjiannn,
        /// including the SF switch for IsZGYS 1. Returns false when every expected backup exists.
        /// </summary>
        public override bool StepGen(int index)
        {
            string jiannn = TBContext.BasicDB.FileFilter.Replace(".", ".n") + (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "SF" : "TF");
            string ProjectName = this.TBContext.ProjectFileInfo.ProjectName;
            string bhName = ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCBH);
            string dir = Application.StartupPath + "\\标书备份\\" + bhName;
            if (IXSXF())
            {
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGLGCWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLKCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXXDGLSGJLFB")
                {
                    if (!File.Exists(dir + "\\" + ProjectName + "(不加密商务及技术文件)" + jiannn))
                    {
                        this.epStepButton.SetSelectIndex(index);
                        return true;
                    }
                    if (!File.Exists(dir + "\\" + ProjectName + "(不加密报价文件)" + jiannn))
                    {
                        this.epStepButton.SetSelectIndex(index);
                        return true;
                    }
                }
                else
                {
                    if (!File.Exists(dir + "\\" + ProjectName + "(不加密技术标)" + jiannn))
                    {
                        this.epStepButton.SetSelectIndex(index);
                        return true;
                    }
                    if (!File.Exists(dir + "\\" + ProjectName + "(不加密经济标)" + jiannn))
                    {
                        this.epStepButton.SetSelectIndex(index);
                        return true;
                    }
                }
                
            }
            else
            {
                if (!File.Exists(dir + "\\" + ProjectName + "(不加密)" + jiannn))
                {
                    this.epStepButton.SetSelectIndex(index);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the upload dialog. GetExtType looks up
        /// TorveRex.UI.&lt;Area&gt;.GenBiaoShu.TBFileUpload; when found, that type is created with
        /// Activator and cast to TBFileUpload, or to TBFileUploadSXF with two files, otherwise the
        /// default class is used. The same looked-up type serves both modes, and the dialog
        /// receives the shared TBContext before ShowDialog.
        /// </summary>
        protected override void pStepFinish_Click(object sender, EventArgs e)
        {
            bool isxsxf = IXSXF();
            TBFileUpload TBFileUploadForm = null;
            TBFileUploadSXF TBFileUploadSXFForm = null;
            Type ext = this.TBContext.GetExtType("TorveRex.UI." + this.TBContext.Area + ".GenBiaoShu.TBFileUpload");
            if (ext == null)
            {
                if (!isxsxf)
                {
                    TBFileUploadForm = new TBFileUpload();
                }
                else
                {
                    TBFileUploadSXFForm = new TBFileUploadSXF();
                }
            }
            else
            {
                if (!isxsxf)
                {
                    TBFileUploadForm = Activator.CreateInstance(ext) as TBFileUpload;
                }
                else
                {
                    TBFileUploadSXFForm = Activator.CreateInstance(ext) as TBFileUploadSXF;
                }
            }
            if (!isxsxf)
            {
                TBFileUploadForm.TBContext = this.TBContext;
                TBFileUploadForm.ShowDialog();
            }
            else
            {
                TBFileUploadSXFForm.TBContext = this.TBContext;
                TBFileUploadSXFForm.ShowDialog();
            }

        }

        /// <summary>
        /// Validates a generated, unencrypted content file by splitting it with KaiBiaoManage and
        /// importing it. The steps are SeparateBS into TemplateTmpKBPath, an optional list check,
        /// ImportBiaoShu into a temporary database, then CheckBSExtern on that database. Each stage
        /// logs its failure with the cause and replaces it with a short message, which the outer
        /// catch returns; an empty string means the file passed.
        /// </summary>
        protected override string CheckBS(string UnJMFile, BiaoShuManage.GenType TBFileType)
        {
            // The temporary database is 123.mdb, or 123.db3 when IsSpliteQB. Any old copy is
            // deleted, and a failure to delete it is ignored. The finally deletes it again.
            string AccessDBFile = this.TBContext.TemplateTmpPath + "123.mdb";
            try
            {
                if(TorveRex.Bizlogic.@global.BasicDB.Instance.IsSpliteQB)
                {
                    AccessDBFile = this.TBContext.TemplateTmpPath + "123.db3";
                }
                FileOpi.Delete(AccessDBFile);
            }
            catch
            {
            }
            this.TBContext.FireInitProcessBar("准备校验标书", 0, 100, ProcessEventArgs.SowType.DEL);
            // The split folder is emptied by deleting and recreating it before every check.
            string KBSeparateDir = this.TBContext.TemplateTmpKBPath;
            if (Directory.Exists(KBSeparateDir))
            {
                Directory.Delete(KBSeparateDir, true);
            }
            Directory.CreateDirectory(KBSeparateDir);
            KaiBiaoManage kb = new KaiBiaoManage(this.TBContext);
            try
            {
                string FileKBPath;
                string UnJMFileDir;
                string KeyFile;
                string MDBFile;
                try
                {
                    kb.SeparateBS(UnJMFile, KBSeparateDir, out FileKBPath, out UnJMFileDir, out KeyFile, out MDBFile);
                    // For CJ files only: when the project has TBFiles rows with FileType 330, the
                    // split must have produced FileKBPath, otherwise the file is rejected.
                    if (TBFileType == BiaoShuManage.GenType.CJ)
                    {
                        string sql = "select BinFile,RealName,FileGuid,FileCatalog from TBFiles where FileType=330 ";
                        if (this.TBContext.ProjectFileInfo.ExecuteDataView(sql).Count > 0 && !File.Exists(FileKBPath))
                        {
                            throw new Exception("标书文件存在问题:投标清单不存在，请重新生成标书！");
                        }
                    }
                }
                catch (Exception err)
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("拆分标书出错", err);
                    throw new Exception("标书文件存在问题!");
                }

                try
                {
                    //判断是否是招标单位标段及范本项目，如果是，则需要检测
                    if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                    {
                        if (File.Exists(FileKBPath))
                        {
                            CheckBSForm cbf = new CheckBSForm();
                            cbf.TBContext = this.TBContext;

                            string XMLFile = this.TBContext.TemplateTmpPath + "招标工程量清单.xml";
                            string unXMLFile = this.TBContext.TemplateTmpPath + "解密招标工程量清单.xml";
                            // The tender list is read at the highest ZBDYTimes in TBFiles, by file
                            // type "911" first and "99" when that returns null or empty bytes. If
                            // both are null, WriteAllBytes throws and the handler below reports a
                            // list problem.
                            int maxByteTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                            byte[] datas = this.TBContext.ProjectFileInfo.GetFileByFileType("911", maxByteTimes);

                            if (datas == null || datas.Length == 0)
                            {
                                datas = this.TBContext.ProjectFileInfo.GetFileByFileType("99", maxByteTimes);
                            }
                            if (File.Exists(XMLFile))
                            {
                                File.Delete(XMLFile);
                            }
                            File.WriteAllBytes(XMLFile, datas);
                            // The stored bytes are tried as zlib data. On success the decompressed
                            // file is checked; otherwise the raw file written above is passed on.
                            try
                            {

                                DelSole.DotZLibCompressor.DotZLib.Decompress(XMLFile, unXMLFile);
                                XMLFile = unXMLFile;
                            }
                            catch (Exception e1)
                            {
                            }
                            cbf.CheckBS(FileKBPath, XMLFile, false, true, "", "");
                        }
                    }
                }
                catch (Exception err)
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("导入清单出错", err);
                    throw new Exception("清单文件中存在问题!");
                }
                // ImportBiaoShu reads the split folder and key file into AccessDBFile, and
                // CheckBSExtern then inspects that database.
                try
                {
                    //此处监测导入文件数量以及各项价格的正确性
                    kb.ImportBiaoShu(UnJMFileDir, KeyFile, AccessDBFile);
                }
                catch (Exception err)
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("导入标书出错", err);
                    throw new Exception("标书文件中存在问题!");
                }
                // A non-empty message from CheckBSExtern is returned as the failure text.
                string result1 = this.CheckBSExtern(AccessDBFile);
                if (!string.IsNullOrEmpty(result1))
                {
                    return result1;
                }
                return "";
            }
            catch (Exception err)
            {
                return err.Message;
            }
            finally
            {
                // The progress bar ends and the temporary database is removed whether the check
                // passed, failed or threw.
                this.TBContext.FireProcessEnd();
                try
                {
                    if (File.Exists(AccessDBFile))
                    {
                        File.Delete(AccessDBFile);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns true when RealName appears, as an exact case-sensitive entry, in the ★-separated
        /// FileCatalogName attribute of the BiaoDuanBM element whose BHCode equals the current GCBH
        /// in 标段信息.xml under the startup folder. For example, "A★B" matches "B" but not "b". A
        /// missing file, element or attribute, or any exception, gives false.
        /// </summary>
        public bool GetGCBH(string RealName)
        {
            bool result = false;
            try
            {
                string fileNameStartupFileBDPath = Application.StartupPath + "\\标段信息.xml";
                if (File.Exists(fileNameStartupFileBDPath))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(fileNameStartupFileBDPath);
                    XmlNode xmlNode = xmlDocument.SelectSingleNode("GCBH/BiaoDuanBM[@BHCode='" + this.TBContext.ProjectFileInfo.CurrentProject.GCBH + "']");
                    if (xmlNode != null)
                    {
                        string[] array = xmlNode.Attributes["FileCatalogName"].Value.Split(new char[]
                        {
                    '★'
                        });
                        for (int i = 0; i < array.Length; i++)
                        {
                            string text = array[i];
                            if (text.Equals(RealName))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Handles clicks on three grid columns for the clicked row; header clicks (RowIndex -1)
        /// are ignored. In the convert column, DisplayType "23" rows pass Check1 first. In the view
        /// column, some DisplayTypes get a notice or are refused before TechQZ or ViewPDF. In the
        /// sign column, DisplayType "1" goes to TechQZ with true, and other rows are checked for a
        /// signature-type mismatch before PDFQZ.
        /// </summary>
        protected override void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.colConvertBS.Index && e.RowIndex >= 0)
            {
                DataRowView drv = dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;

                //图纸文件转换PDF的话，先检测文档类型
                if (drv["DisplayType"].ToString() == "23")
                {
                    // SingleDr2Dv wraps only the clicked row of GetListData(), so Check1 judges
                    // that row alone.
                    if (Check1(this.SingleDr2Dv(GetListData(), e.RowIndex)))
                    {
                        ConvertPDF(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString());
                    }
                }
                else
                {
                    ConvertPDF(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString());
                }
                // ShowLoad runs after every convert click, including when Check1 rejects a
                // DisplayType "23" row.
                ShowLoad();
            }
            else if (e.ColumnIndex == this.colViewBS.Index && e.RowIndex >= 0)
            {
                DataRowView drv = dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;
                // DisplayType "17" and "1" show a notice and still open the file; "30" stops after
                // its notice.
                if (drv["DisplayType"].ToString() == "17" || drv["DisplayType"].ToString() == "1")
                {
                    MsgBoxA.ShowInformation("转换后的文件无法查看图纸文件，请在查看工具中查看对应文件！");
                }

                if (drv["DisplayType"].ToString() == "30")
                {
                    MsgBoxA.ShowInformation("该菜单不支持查看，请在查看工具中查看对应文件！");
                    return;
                }
                // For "31", a file tag of "ofd", found from FileName and FileCatalog through
                // GetFileLX and GetFileTagByFileLx, stops the view.
                if (drv["DisplayType"].ToString() == "31")
                {
                    if (this.TBContext.ProjectFileInfo.GetFileTagByFileLx(this.TBContext.ProjectFileInfo.GetFileLX(drv["FileName"].ToString(), drv["FileCatalog"].ToString())) == "ofd")
                    {
                        MsgBoxA.ShowInformation("暂不支持查看电子保函OFD格式文件，请在下载后自行查看对应文件！");
                        return;
                    }
                }
                // DisplayType "1" rows open through TechQZ with false, the same call the sign
                // column makes with true.
                if (drv["DisplayType"].ToString() == "1")
                {
                    TechQZ(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), false);
                }
                else
                {
                    ViewPDF(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString());
                }

            }
            else if (e.ColumnIndex == colBSQZ.Index && e.RowIndex >= 0)
            {
                DataRowView drv = dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (drv["DisplayType"].ToString() == "1")
                {
                    TechQZ(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), true);
                }
                else
                {
                    //添加判断，文档签章的ca认证方式和当前一致
                    if (!this.TBContext.BasicDB.IsZhongZhaoProject)
                    {
                        // The stored signaturetype is read with quotes doubled in both literals.
                        // Outside ZhongZhao projects, a stored "156" blocks signing; the PDF is
                        // reopened with ViewPDF and PDFQZ is not called.
                        if (this.TBContext.ProjectFileInfo.ExecuteToString("select signaturetype from TBFiles where  filecatalog='" + drv["FileCatalog"].ToString().Replace("'", "''") + "'  and  realname='" + drv["RealName"].ToString().Replace("'", "''") + "'") == "156")
                        {
                            // DisplayType "25" gets a message naming the row's RealName; the
                            // others share one message.
                            if (drv["DisplayType"].ToString() == "25")
                            {
                                MsgBox.ShowInformation("此节点已签的章是全国CA互认的章和当前的CA认证方式不一致，\r\n请切换到【" + drv["RealName"].ToString() + "】重新导入文档后再尝试签章");
                            }
                            else
                            {
                                MsgBox.ShowInformation("此节点已签的章是全国CA互认的章和当前的CA认证方式不一致，请重新转换文档后再尝试签章");
                            }
                            //再重新生成下pdf文件再打开
                            ViewPDF(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString());
                            return;
                        }
                    }
                    else
                    {
                        // In ZhongZhao projects, any non-empty value other than "156" blocks
                        // signing in the same way; an empty value lets PDFQZ run.
                        string result = this.TBContext.ProjectFileInfo.ExecuteToString("select signaturetype from TBFiles where  filecatalog='" + drv["FileCatalog"].ToString().Replace("'", "''") + "'  and  realname='" + drv["RealName"].ToString().Replace("'", "''") + "'");
                        if (result != "156" && !string.IsNullOrEmpty(result))
                        {
                            if (drv["DisplayType"].ToString() == "25")
                            {
                                MsgBox.ShowInformation("此节点已签的章不是全国CA互认的章和当前的CA认证方式不一致，\r\n请切换到【" + drv["RealName"].ToString() + "】重新导入文档后再尝试签章");
                            }
                            else
                            {
                                MsgBox.ShowInformation("此节点已签的章不是全国CA互认的章和当前的CA认证方式不一致，请重新转换文档后再尝试签章");
                            }
                            //再重新生成下pdf文件再打开
                            ViewPDF(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString());
                            return;
                        }
                    }

                    PDFQZ(drv["RealName"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString());
                }
            }

        }
        /// <summary>
        /// Builds the preview on a separate STA thread running ViewBSFile and pumps UI events until
        /// that thread ends or retViewBs[0] names an existing file. retViewBs is a new two-slot
        /// array on each click: slot 0 receives the merged PDF path and slot 1 the notice shown in
        /// the viewer. The thread is then stopped, and frmViewPDF opens when slot 0 is set. The
        /// step button stays disabled for the whole call and is re-enabled in finally.
        /// </summary>
        public override void pStepView_Click(object sender, EventArgs e)
        {
            this.epStepButton.Enabled = false;
            try
            {
                retViewBs = new string[2];
                vithread = new Thread(new ThreadStart(ViewBSFile));
                vithread.TrySetApartmentState(ApartmentState.STA);
                vithread.Start();
                // ViewBSFile sets slot 0 only as its last step, after copying the merged file. On
                // an early return the slot stays null and the loop ends when the thread finishes.
                do
                {
                    TorveRex.UI.Common.CommonUI.DoEvents();
                } while (vithread.IsAlive && !TorveRex.Bizlogic.Common.FileOpi.Exists(retViewBs[0]));
                vithread.Interrupt();
                vithread.Abort();
                // Slot 0 is empty when ViewBSFile returned early after failed checks or a merge
                // error, and no viewer opens.
                if (!string.IsNullOrEmpty(retViewBs[0]))
                {
                    frmViewPDF frm = new frmViewPDF();
                    frm.IsCopyNew = false;
                    frm.FilePath = retViewBs[0];
                    frm.LabInfo = retViewBs[1];
                    frm.TBContext = this.TBContext;
                    frm.lblPrompt.Visible = false;
                    frm.lblCAhelp.Visible = false;
                    frm.ShowDialog();
                }
            }
            catch (ThreadAbortException threaex)
            {
                // A ThreadAbortException reaching here ends the click quietly; the finally still
                // refreshes the page and re-enables the button.
                return;
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("预览文件失败", ex);
                MessageBox.Show("预览文件失败：" + ex.Message);
            }
            finally
            {
                RefreshPage();
                this.TBContext.FireProcessEnd();
                this.epStepButton.Enabled = true;
            }
        }
        /// <summary>
        /// Builds the preview PDF under lock(this). After Check1 and Check2, it lists a generated
        /// table-of-contents PDF, each catalog row's PDF and a scan PDF in an XML &lt;files&gt;
        /// string, merges them into TemplateTmpPath with the merger that matches PdfOpenType, and
        /// copies the result to TemplateSavaPath. The path goes into retViewBs[0] for
        /// pStepView_Click; failed checks or a merge error return before it is set.
        /// </summary>
        protected override void ViewBSFile()
        {
            lock (this)
            {
                //先检测标书文件是否全

                var catalogList = GetListData();
                if (!Check1(catalogList))
                {
                    return;
                }

                if (!Check2(catalogList))
                {
                    return;
                }
                string outPutFilePath = "投标文件(预览).pdf";

                this.TBContext.FireInitProcessBar("准备预览标书", 0, 100, ProcessEventArgs.SowType.DEL);
                // GenScanFilePDF and GenDirectoryPDFFile produce the scan and directory PDFs; each
                // is listed only if its file exists.
                this.TBContext.FireDoProcess("下载扫描件...", 10);
                string fileScan = GenScanFilePDF();
                this.TBContext.FireDoProcess("自动生成标书文件目录...", 40);
                string fileDir = GenDirectoryPDFFile(catalogList);
                this.TBContext.FireDoProcess("文件转换准备中...", 60);
                //合成PDF
                string lstPdfs = "<files>";
                if (File.Exists(fileDir))
                {
                    // The directory entry uses id 0 with bname 目录, the same id the first catalog
                    // row receives.
                    lstPdfs += "<file id='" + 0 + "' bname='目录'>" + fileDir + "</file>";
                }
                System.Collections.ArrayList lstRealName = new System.Collections.ArrayList();
                int i = 0;
                for (i = 0; i < catalogList.Count; i++)
                {
                    // FileTypeForPrint filters the rows. JS keeps rows with DisplayType "-1" or
                    // FileLX "9" or "7"; CJ keeps rows with DisplayType "-1" or any other FileLX;
                    // any other type keeps every row. For example, a row with DisplayType "5" and
                    // FileLX "7" is printed for JS only.
                    if (this.FileTypeForPrint == BiaoShuManage.GenType.JS
                        && (catalogList[i]["DisplayType"].ToString() != "-1")
                        && catalogList[i]["FileLX"].ToString() != "9" && catalogList[i]["FileLX"].ToString() != "7")
                    {
                        continue;
                    }

                    if (this.FileTypeForPrint == BiaoShuManage.GenType.CJ
                        && (catalogList[i]["DisplayType"].ToString() != "-1")
                        && (catalogList[i]["FileLX"].ToString() == "9" || catalogList[i]["FileLX"].ToString() == "7"))
                    {
                        continue;
                    }
                    // When a RealName repeats, the PDF already listed as TemplateTmpPath +
                    // RealName + ".pdf" is moved to a free name from GetAvailableFileName, and the
                    // list text is rewritten to that path, so the earlier entry keeps pointing at
                    // its own file.
                    if (lstRealName.Contains(catalogList[i]["RealName"].ToString()))
                    {
                        string oldPath = (this.TBContext.TemplateTmpPath + catalogList[i]["RealName"].ToString() + ".pdf");
                        string newPath = TorveRex.Bizlogic.Common.FileOpi.GetAvailableFileName(oldPath);
                        File.Move(oldPath, newPath);
                        lstPdfs = lstPdfs.Replace(oldPath, newPath);
                    }
                    string tbdoc = this.TBContext.ProjectFileInfo.GetPDFFile(catalogList[i]["RealName"].ToString(), catalogList[i]["FileCatalog"].ToString());
                    // Entries keep the row index as id, so skipped rows leave gaps. The scan PDF
                    // takes catalogList.Count after the loop; for example, five rows give the scan
                    // id 5.
                    lstPdfs += "<file id='" + i + "' bname='" + catalogList[i]["RealName"]?.ToString() + "'>" + tbdoc + "</file>";
                    lstRealName.Add(catalogList[i]["RealName"].ToString());
                }

                if (File.Exists(fileScan))
                {
                    lstPdfs += "<file id='" + i + "' bname='扫描件打印'>" + fileScan + "</file>";
                }
                lstPdfs += "</files>";

                this.TBContext.FireDoProcess("文件转换PDF格式中，请耐心等待...", 70);
                string outputPDF = this.TBContext.TemplateTmpPath + outPutFilePath;
                // The merger is chosen by PdfOpenType. IsXSPDF uses MergePDFWidhQZandLog. IsDJPDF
                // uses DJMergeFile when the DJNew setting is "true" in any letter case, with a
                // missing setting counting as false, and the static MergePDFWidhQZ4DJ otherwise.
                // Anything else uses MergePDF. Slot 1 receives the matching notice text.
                if (TorveRex.Bizlogic.Common.MergePdfFiles.IsXSPDF(this.TBContext.BasicDB.PdfOpenType))
                {
                    string result = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZandLog(outputPDF, lstPdfs, false, true);
                    if (!string.IsNullOrEmpty(result))
                    {
                        // An error string ends the preview before retViewBs[0] is set, so
                        // pStepView_Click opens nothing.
                        MsgBox.ShowError(result);
                        this.TBContext.FireDoProcess("", 100);
                        return;
                    }
                    else
                    {
                        retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                    }
                }
                else if (TorveRex.Bizlogic.Common.MergePdfFiles.IsDJPDF(this.TBContext.BasicDB.PdfOpenType))
                {
                    string dNewStr = AppSetting.ConfigGetValue("DJNew");
                    if (string.IsNullOrEmpty(dNewStr))
                    {
                        dNewStr = "false";
                    }
                    if (dNewStr.ToLower().Equals("true"))
                    {
                        DJMergeFile djMergeFile = new DJMergeFile();
                        djMergeFile.MergePDFWidhQZ4DJ(outputPDF, lstPdfs, false, true);
                    }
                    else
                    {
                        TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZ4DJ(outputPDF, lstPdfs, false, true);
                    }
                    retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
                }
                else
                {
                    string result = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(outputPDF, lstPdfs, false, true);
                    if (!string.IsNullOrEmpty(result))
                    {
                        MsgBox.ShowError(result);
                        this.TBContext.FireDoProcess("", 100);
                        return;
                    }
                    retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
                }
                this.TBContext.FireDoProcess("文件保存中...", 80);
                // The copy in TemplateSavaPath replaces any earlier preview. retViewBs[0] is set
                // last, which ends the polling loop in pStepView_Click once that file exists.
                FileOpi.Delete(this.TBContext.TemplateSavaPath + outPutFilePath);
                this.TBContext.FileOpi.Copy(outputPDF, this.TBContext.TemplateSavaPath + outPutFilePath, false);
                this.TBContext.FireDoProcess("文件合并完成", 100);
                retViewBs[0] = outputPDF;

            }
        }
    }
}
