/*
 * Validates a bid project, generates its bid XML files, encrypts them when a certificate is
 * present, and copies the results to a backup folder and an output folder. pStepGen_Click drives
 * the run: it calls Check1 to Check5, CheckExtend and other checks in a fixed order, and ends the
 * progress bar whenever one returns false. It then writes one or two unencrypted XML files into
 * TemplatePath and, when encrypting, passes them to CAContext.CreateTBFile. CheckBS splits each
 * unencrypted file again and re-imports it before the files are released. All state is shared
 * through base.TBContext, which holds the project database, CA context and BasicDB settings;
 * progress is reported through FireDoProcess using FinshState stages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NorvoBex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common;
using Common = TorveRex.Bizlogic.Common;

namespace TorveRex.UI.EvnoVel
{
    using Common = TorveRex.Bizlogic.Common;
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    using MsgTips = TorveRex.Bizlogic.MsgTips;
	/// <summary>
    /// Summary description for GenTouBiaoFile.
    /// </summary>
    [TBUI("-205", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        /// <summary>
        /// Native export used only by CheckExtend. The returned pointer is read as an ANSI string
        /// and split on ';'. No CharSet is given, so the string argument is marshalled as ANSI.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// Runs the pre-generation checks on the node view. It stops at the first failure, shows a
        /// MsgTips dialog and returns false; it returns true only when every check passes. Progress
        /// is reported at 40, 60, 80 and 100 under FinshState.Start. The caller's dv is changed
        /// here: its RowFilter is rewritten several times and is left as "IsGen =0" on success.
        /// Check2, Check3 and Check5 later receive that same view.
        /// </summary>
        public override bool Check1(System.Data.DataView dv)
        {
            // The rows with IsGen = 0 are the nodes still lacking content. Each row's RealName is
            // appended to the list, one per line ending in CRLF.
            dv.RowFilter = "IsGen =0";
            string missNodeList = "";
            foreach (System.Data.DataRowView drv in dv)
            {
                missNodeList += drv["RealName"] + "\r\n";
            }
            // Removes only the final line break, so the dialog shows no blank last line. Example:
            // "A\r\nB\r\n" becomes "A\r\nB".
            missNodeList = missNodeList.TrimEnd('\n').TrimEnd('\r');
            // A single missing node with DisplayType 2, 1, 17 or 37 gets the GTech003 dialog,
            // which lists the GetUnBandedTechNode result instead. If that result is empty, the
            // code falls through to the generic GZ008 message below.
            if (dv.Count == 1)
            {
                if (dv[0]["DisplayType"].ToString() == "2" || dv[0]["DisplayType"].ToString() == "1" || dv[0]["DisplayType"].ToString() == "17" || dv[0]["DisplayType"].ToString() == "37")
                {
                    string unUsedList = base.TBContext.ProjectFileInfo.GetUnBandedTechNode();
                    if (!string.IsNullOrEmpty(unUsedList))
                    {
                        new MsgTips("GTech003", new Dictionary<string, string> { { "NodeName", dv[0]["RealName"].ToString() }, { "NodeList", unUsedList }, { "_solutionTitle", "节点名称：" } }).ShowDialog();
                        return false;
                    }
                }
            }

            base.TBContext.FireDoProcess("", 40, "", Convert.ToInt32(TBContext.FinshState.Start), false);

            // The filter is cleared before the GZ008 return, so after that failure a caller that
            // reuses dv sees all rows again.
            dv.RowFilter = "";
            // Any missing node blocks generation, whatever its DisplayType.
            if (!string.IsNullOrEmpty(missNodeList))
            {
                new MsgTips("GZ008", new Dictionary<string, string> { { "NodeList", missNodeList }, { "Message", "请按照招标文件要求在对应节点中导入文档，若有疑问请咨询招标代理!" }, { "_solutionTitle", "节点名称：" } }).ShowDialog();
                return false;
            }
            base.TBContext.FireDoProcess("", 60, "", Convert.ToInt32(TBContext.FinshState.Start), false);
            // The member-library checks run only when CheckNetZiLiao is set. Two of them depend on
            // the UseZBTempCode template code; the credit-library check applies to every template.
            if (base.TBContext.BasicDB.CheckNetZiLiao)
            {
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL")
                {
                    // The three counts take only chosen rows with isnode = 0 and MyType '0', '1'
                    // and '2' respectively. All three must be non-zero.
                    int jlyzjCount = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList where IsChoose=true and isnode = 0 and MyType='0'", null);
                    int zyjlyCount = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList where IsChoose=true and isnode = 0 and MyType='1'", null);
                    int jlyCount = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList where IsChoose=true and isnode = 0 and MyType='2'", null);
                    if (jlyzjCount == 0 || zyjlyCount == 0 || jlyCount == 0)
                    {
                        // An empty QyPMList selects the sync-first message for all three roles.
                        // Otherwise the first zero count, checked in the order '0', '1', '2',
                        // picks the single role named. Example: counts 3, 0, 0 show only the
                        // MyType '1' message.
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList", null) == 0)
                        {
                            new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "项目总监理工程师,专业监理工程师、监理员人员" }, { "Message", "请先点击【同步诚信库】获取会员库信息，再点击【挑选材料】进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }
                        else
                        {
                            if (jlyzjCount == 0)
                            {
                                new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "项目总监理工程师" }, { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                            }
                            else if (zyjlyCount == 0)
                            {
                                new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "专业监理工程师" }, { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                            }
                            else
                            {
                                new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "监理员人员" }, { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                            }
                        }
                        return false;
                    }
                }

				// For this template, both QyXMManageList and QyPMList need a chosen non-node row.
				// When both counts are zero, only the QyXMManageList message appears.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG")
                {
                    int cont = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXMManageList where IsChoose=true and isnode = 0", null);
                    int contPM = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList where IsChoose=true and isnode = 0", null);
                    if (cont == 0 || contPM == 0)
                    {
                        if (cont == 0)
                        {
                            new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "项目管理人员" }, { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }
                        else
                        {
                            new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "项目经理" }, { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }
                        return false;
                    }
                }


                // The credit-library check runs only if some row has DisplayType 23, 5, 6 or 7.
                dv.RowFilter = "DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7";
                if (dv.Count > 0)
                {
                    string xinyongMissNodeList = "";
                    foreach (System.Data.DataRowView drv in dv)
                    {
                        xinyongMissNodeList += drv["FileName"] + "\r\n";
                    }

                    // The filter is restored to "IsGen =0" before the database checks, so dv is
                    // left in the same state as on the other paths.
                    dv.RowFilter = "IsGen =0";
                    // The check is needed only when NetZiLiao holds a clbm 'A0' row and no
                    // QyXinYongList row is chosen. An empty QyXinYongList selects the sync
                    // message; otherwise the user is sent back to pick a row.
                    if (base.TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(1) from NetZiLiao where clbm='A0'") > 0 && base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsChoose=true and isnode = 0") == 0)
                    {
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
                        {
                            new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "诚信库信息挑选" }, { "Message", "请先点击【同步诚信库】获取会员库信息，再进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }
                        else
                        {
                            new MsgTips("GZ010", new Dictionary<string, string> { { "NodeList", "诚信库信息挑选" }, { "Message", "请先返回以下菜单，进行资料挑选！" }, { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }
                        return false;
                    }

                }
            }


            base.TBContext.FireDoProcess("", 80, "", Convert.ToInt32(TBContext.FinshState.Start), false);
            dv.RowFilter = "IsGen =0";
            // A non-empty text from GetZhiliaoUpInfo is shown in GZ014. Generation goes on only if
            // the user closes that dialog with OK; any other result returns false.
            string missZhiliaoList = new HyZhiLiaoManage().GetZhiliaoUpInfo(base.TBContext);
            if (!string.IsNullOrEmpty(missZhiliaoList))
            {
                if (
                    new MsgTips("GZ014", new Dictionary<string, string>
                    {
                        {"Message", missZhiliaoList},
                        {"_solutionTitle", "资料名称："}
                    }).ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            // The last call passes true, which closes the Start stage before pStepGen_Click
            // reports Step1.
            base.TBContext.FireDoProcess("", 100, "", Convert.ToInt32(TBContext.FinshState.Start), true);
            return true;
        }

        /// <summary>
        /// Compares the unit name in a stored type-330 XML file with the certificate unit name and
        /// a value derived through StringSet. A mismatch only shows a warning; the method never
        /// returns false. Exceptions from writing or loading the file are not caught here. They
        /// reach pStepGen_Click before its try block.
        /// </summary>
        protected override bool CheckExtend()
        {
            string sourcefile = "";
            // Fetches the stored bytes and their file name. When nothing is stored, the form's
            // DialogResult is set to OK and the check passes.
            byte[] cnt = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out sourcefile, 0);
            if (cnt == null)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return true;
            }

            string TBPath = base.TBContext.TemplateTmpPath;
            // Any earlier copy is deleted first, and the bytes are then written into
            // TemplateTmpPath under the stored file name.
            if (File.Exists(TBPath + "\\" + sourcefile))
            {
                File.Delete(TBPath + "\\" + sourcefile);
            }
            File.WriteAllBytes(TBPath + "\\" + sourcefile, cnt);
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // Loading the whole document first means malformed XML throws here, before the reader
            // loops start.
            xmlDoc.Load(TBPath + "\\" + sourcefile);

            string softNum = "";
            string select = "";
            string tbUnitname = "";
            // Unname comes from the CA certificate. Below it is compared with both the XML Tbr
            // attribute and the name returned by the native call.
            string Unname = base.TBContext.CAContext.GetCertUnitName();

            // When XMType is "1", SoftNum is read from JingJiBiao and Tbr from TouBiaoXx. Reading
            // stops at the first TouBiaoXx, so a JingJiBiao placed after it is never seen.
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(TBPath + "\\" + sourcefile);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        if (xmlReader.Name == "JingJiBiao")
                        {//1.经：JingJiBiao 单位软件锁：JingJiBiao的SoftNum节点；单位名称：tbUnitname
                            softNum = xmlReader.GetAttribute("SoftNum");
                        }
                        else if (xmlReader.Name == "TouBiaoXx")
                        {
                            tbUnitname = xmlReader.GetAttribute("Tbr");
                            break;
                        }
                    }
                }
                xmlReader.Close();
            }
            else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
			    System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(TBPath + "\\" + sourcefile);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        if (xmlReader.Name == "TouBiaoXx")
                        {//2.技：招施工工艺:TouBiaoXx 单位软件锁：ShuZiQianMing的SoftNum节点；单位名称：TouBiaoXx
                            tbUnitname = xmlReader.GetAttribute("Tbr");
                        }
                        else if (xmlReader.Name == "Jyxx")
                        {
                            softNum = xmlReader.GetAttribute("SoftNum");
                            break;
                        }
                    }
                }
                xmlReader.Close();
            }

            try
            {
                // Element [1] of the ';'-split native result is taken as a unit name, and all
                // three names must be equal in pairs. A missing attribute yields null, and a
                // result without ';' has no element [1]. In those cases the comparison throws, the
                // empty catch absorbs it and no warning appears.
                select = Marshal.PtrToStringAnsi(StringSet(softNum));
                if (!tbUnitname.Equals(Unname) || !tbUnitname.Equals(select.Split(';')[1]) || !Unname.Equals(select.Split(';')[1]))
                {
                    MsgBox.ShowInformation("制作工程量清单中的单位名称与投标文件锁中单位不一致，为防止废标风险，请修改工程量清单中的单位名称后再上传。");
                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Handler for the generate step. It runs the checks in order, each failure ending the
        /// progress bar, then builds the XML and encrypts it when a certificate is present. It
        /// backs up and copies the outputs, and verifies the copies by hash. Every exit from the
        /// try block, including a plain return, passes through the finally block.
        /// </summary>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            // These first exits happen before the progress bar is initialised, so they hide the
            // opaque layer instead of calling FireProcessEnd.
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.False)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }

            if (!CheckVipAccount())
            {
                HideOpaqueLayer();
                return;
            }

            // A non-empty repository status is only shown as information; generation continues.
            string repositoryStatus = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(repositoryStatus))
            {
                MsgBox.ShowInformation(repositoryStatus);
            }

            // The progress bar runs from 0 to 100 in ten-step mode over FinshState. Every later
            // early exit must call FireProcessEnd to close it.
            base.TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, ProcessEventArgs.SowType.TenStep, false, "", typeof(TBContext.FinshState));
            // This one view goes to Check1, Check2, Check3 and Check5, so the filter changes made
            // in Check1 carry over into the later checks.
            DataView dv = base.TBContext.ProjectFileInfo.GetListData(true);

            if (!CheckQuaiTou())
            {
                base.TBContext.FireProcessEnd();
                return;
            }

            // After each passed check, FireDoProcess reports the next FinshState stage (Start,
            // then Step1 to Step4), so the bar advances one stage per check.
            base.TBContext.FireDoProcess("", 20, "", Convert.ToInt32(TBContext.FinshState.Start), false);

            /// 检测文件是否完成导入
            Golobal.Log.Info("检测文件是否完成");
            if (!Check1(dv))
            {
                base.TBContext.FireProcessEnd();
                return;
            }
            base.TBContext.FireDoProcess("", 20, "", Convert.ToInt32(TBContext.FinshState.Step1), false);

            // 检测是否转成PDF
            Golobal.Log.Info("检测是否转成PDF");
            if (!Check2(dv))
            {
                base.TBContext.FireProcessEnd();
                return;
            }
            base.TBContext.FireDoProcess("", 20, "", Convert.ToInt32(TBContext.FinshState.Step2), false);

            Golobal.Log.Info("检测PDF超链接是否正常");
            List<string> waittingconvertFileList;
            // Check3 also outputs the files still waiting for conversion. These are handed to
            // ShowConvertFrm after the remaining checks.
            if (!Check3(dv, out waittingconvertFileList))
            {
                base.TBContext.FireProcessEnd();
                return;
            }
            base.TBContext.FireDoProcess("", 20, "", Convert.ToInt32(TBContext.FinshState.Step3), false);

            Golobal.Log.Info("检测PDF文件中是否存在章");
            if (!CheckSignCount())
            {
                base.TBContext.FireProcessEnd();
                return;
            }
            base.TBContext.FireDoProcess("", 20, "", Convert.ToInt32(TBContext.FinshState.Step4), false);

            Golobal.Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (!CheckTBFileForm())
            {
                base.TBContext.FireProcessEnd();
                return;
            }

            // No progress stage follows CheckTBFileForm or CheckExtend; Step5 is reported inside
            // the try block.
            if (!CheckExtend())
            {
                base.TBContext.FireProcessEnd();
                return;
            }

            MsgBox.ShowInformation(TBContext.ProjectFileInfo.MsgBoxConfig("GenTouBiaoFile_Ext_001"));

            DataTable dt = null;
            // ShowConvertFrm fills dt by reference. The same table is then passed to every
            // CreatXMLFiles call.
            if (!ShowConvertFrm(ref dt, waittingconvertFileList))
            {
                base.TBContext.FireProcessEnd();
                return;
            }

            if (!Check5(dv))
            {
                base.TBContext.FireProcessEnd();
                return;
            }

            // IsEconAndTech decides between one XML (GenType.TB into TB.xml) and two (Econ into
            // TB.xml, Tech into TB2.xml). It drives every later branch on file names, copies and
            // hashes.
            bool IsEconAndTech = IXSXF();
            string projectName = base.TBContext.ProjectFileInfo.ProjectName;
            string backProjectName = ComFunction.ReplaceFileName(base.TBContext.ProjectFileInfo.CurrentProject.GCBH);
            // The suffixes are built from FileFilter. Example: FileFilter ".abc" gives ".abcTF",
            // ".nabcTF" and ".tabcTF". When IsZGYS is 1, the first two become ".abcSF" and
            // ".nabcSF", while the technical suffix keeps "TF".
            string unJMTBFileNameExt = base.TBContext.BasicDB.FileFilter + "TF";
            string unJMNEconTBFileName = base.TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";
            string unJMTechTBFileName = ".t" + base.TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";
            if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                unJMNEconTBFileName = unJMNEconTBFileName.Replace("TF", "SF");
                unJMTBFileNameExt = unJMTBFileNameExt.Replace("TF", "SF");
            }

            #region 清理生成的文件
            // The backup folder is the startup path plus the GCBH cleaned by ReplaceFileName.
            // Every name deleted here is a target of a later File.Copy without overwrite, which
            // would throw IOException if an earlier file were left in place.
            string backupStartPath = TBContext.Instance.GetApplicationStartupPath() + "\\标书备份\\" + backProjectName;
            Common.DirectoryOpi.Exists(backupStartPath, true);
            Common.FileOpi.Delete(backupStartPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName);
            Common.FileOpi.Delete(backupStartPath + "\\" + projectName + unJMTBFileNameExt);
            Common.FileOpi.Delete(backupStartPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName);
            Common.FileOpi.Delete(backupStartPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName);
            Common.FileOpi.Delete(backupStartPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
            Common.FileOpi.Delete(backupStartPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
            #endregion

            // From here on the catch block handles failures, and the finally block always ends the
            // progress bar, calls ShowLoad and sets IsReCheckBS, even after a plain return.
            try
            {
                base.TBContext.FireDoProcess("", 20, "", Convert.ToInt32(TBContext.FinshState.Step5), false);

                // The RanSleepByConfig call is made only when weakened-function type "13" exists
                // and CheckNeedOptimize(false) agrees.
                if (base.TBContext.BasicDB.ExistsWeakenedFunctionType("13") && OptimizationHelper.CheckNeedOptimize(false))
                {
                    OptimizationHelper.RanSleepByConfig(GetType().Name, "投标文件生成", null, base.TBContext, 0, 100);
                }

                // 检测当前PC是否安装一体机，如果安装的话，必须是一体机注册的使用方可生成文件
                if (base.TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    // When the device context reports an installation, its company name must be
                    // non-empty and equal to the certificate unit name; otherwise the run stops.
                    string talmeLiaComname = base.TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(talmeLiaComname) || !talmeLiaComname.Equals(base.TBContext.CAContext.GetCertUnitName()))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + talmeLiaComname + ";CA锁：" + base.TBContext.CAContext.GetCertUnitName());
                        MsgBox.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + talmeLiaComname + "\r\n当前CA锁单位名称为：" + base.TBContext.CAContext.GetCertUnitName());
                        base.TBContext.FireProcessEnd();
                        return;
                    }
                }
                
                // An empty serial means no certificate was found. Unless IsZGYS is 1, the user
                // must agree to continue without encryption; with IsZGYS 1, generation goes on
                // without asking.
                string strTBSN = base.TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(strTBSN) && base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1 && !MsgBox.ShowQuestionYesNo("未检测到CA锁/移动证书，将无法生成加密文件！是否继续？"))
                {
                    base.TBContext.FireProcessEnd();
                    return;
                }
                if (!string.IsNullOrEmpty(strTBSN) && CheckCertUnbind(strTBSN))
                {
                    MsgBox.ShowKnown("该证书已注销，如需使用请重新申请！");
                    base.TBContext.FireProcessEnd();
                    return;
                }
                // TBDW falls back in two steps. If it is empty, "none" or a single space, it takes
                // the certificate unit name. If it is still "none", empty or null, it takes DWName
                // from QyXinYongList. Example: TBDW " " with an empty certificate name ends with
                // the database value.
                if (string.IsNullOrEmpty(base.TBContext.TBDW) || base.TBContext.TBDW == "none" || base.TBContext.TBDW == " ")
                {
                    base.TBContext.TBDW = base.TBContext.CAContext.GetCertUnitName();
                }
                if (base.TBContext.TBDW == "none" || base.TBContext.TBDW == "" || base.TBContext.TBDW == null)
                {
                    base.TBContext.TBDW = base.TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                }
                // IsHaveCAZhengShu, combined with IsNeedJM(), chooses the encrypted path both here
                // and in every copy branch further down.
                base.TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(strTBSN);

                // Old TB.xml and TB2.xml are removed, and temp_TB is recreated empty before
                // generation. In single-file mode TB2.xml therefore stays absent, which later
                // skips its CheckBS call.
                string fileName = base.TBContext.TemplatePath + "\\TB.xml";
                Common.FileOpi.Delete(fileName);

                string fileName2 = base.TBContext.TemplatePath + "\\TB2.xml";
                Common.FileOpi.Delete(fileName2);

                String zippath = base.TBContext.TemplatePath + "\\temp_TB";
                if (Directory.Exists(zippath))
                {
                    Directory.Delete(zippath, true);
                }
                Directory.CreateDirectory(zippath);

                // Each CreatXMLFiles call returns a link GUID. In two-file mode both GUIDs are
                // sent to the CA call as one "*_@_#"-joined value.
                string FileGLGuid = ""; //附录1附录2关联guid
                string FileGLGuid2 = "";
                if (IsEconAndTech)
                {
                    // genType is a field of the shared BiaoShuManage, so it must be set
                    // immediately before each CreatXMLFiles call.
                    base.TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.Econ;
                    FileGLGuid = base.TBContext.BiaoShuManage.CreatXMLFiles(fileName, dt);
                    base.TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.Tech;
                    FileGLGuid2 = base.TBContext.BiaoShuManage.CreatXMLFiles(fileName2, dt);
                }
                else
                {
                    base.TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.TB;
                    FileGLGuid = base.TBContext.BiaoShuManage.CreatXMLFiles(fileName, dt);
                }
                base.TBContext.FireDoProcess("", 100, "", Convert.ToInt32(TBContext.FinshState.Step5), true);

                // The Step6 encryption stage is reported even when no encryption follows.
                base.TBContext.FireDoProcess("投标文件加密", 20, "", Convert.ToInt32(TBContext.FinshState.Step6), false);
                string fileName1 = "";  //JM后的文件，经技投标文件加密后地址
                string fileName1_Tech = "";  //JM后的文件，技术投标文件加密后地址
                // Encryption needs both a certificate and IsNeedJM(). Otherwise fileName1 and
                // fileName1_Tech stay empty, and only unencrypted copies are produced.
                if (base.TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    #region 检测CA锁或数字证书是否注销
                    if (base.TBContext.BasicDB.IsNeedCheckCA)
                    {
                        if (!base.TBContext.CAContext.CheckCert())
                        {
                            MsgBox.ShowError(TBContext.ProjectFileInfo.MsgBoxConfig("GenTouBiaoFile_Ext_002"));
                            base.TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    #endregion

                    // A TBDW shorter than five characters needs confirmation in GZ007; only OK
                    // continues. Example: a four-character name prompts.
                    if (base.TBContext.TBDW.Length < 5)
                    {
                        if (new MsgTips("GZ007", new Dictionary<string, string> { { "TBDW", base.TBContext.TBDW }, {"_solutionTitle","具体步骤："} })
                            .ShowDialog() != DialogResult.OK)
                        {
                            base.TBContext.FireProcessEnd();
                            return;
                        }
                    }

                    // Only the combined or economic encrypted file is deleted beforehand. Its
                    // existence is tested after CreateTBFile to detect a silent failure.
                    fileName1 = base.TBContext.TemplatePath + "\\TB(加密).xml";
                    fileName1_Tech = base.TBContext.TemplatePath + "\\TB技术标(加密).xml";
                    Common.FileOpi.Delete(fileName1);

                    string pubkeyPath = base.TBContext.TemplatePath + "\\ZBRcer.cer";
                    Common.FileOpi.Delete(pubkeyPath);
                    // dv is reused for the key query. The first cell is cast with "as", so a
                    // non-byte value becomes null before CheckZbrCert sees it. A failed check
                    // returns, and the finally block closes the progress bar.
                    dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");
                    byte[] cnt = dv[0][0] as byte[];
                    if (!CheckZbrCert(dv, cnt))
                    {
                        return;
                    }
                    // The key bytes are Base64-encoded and wrapped in BEGIN and END CERTIFICATE
                    // lines with CRLF, giving the PEM file whose path is sent as CertPath.
                    string cerStr = Convert.ToBase64String(cnt);
                    cerStr = cerStr.Replace('\r', ' ');
                    cerStr = cerStr.Replace(" ", "");
                    string cerStr1 = "-----BEGIN CERTIFICATE-----" + "\r\n" + cerStr + "\r\n" + "-----END CERTIFICATE-----";
                    File.WriteAllText(pubkeyPath, cerStr1);

                    // Only TB.xml is size-checked, including in two-file mode.
                    if (!CheckFileSize(fileName))
                    {
                        return;
                    }
                    // Subscribes ImportProgressBar to the static CABase.importProcess event, so
                    // progress raised through it reaches this form.
                    CABase.importProcess += new CABase.ProcessHandle(ImportProgressBar);
                    // The raw project database version is sent as SoftVersion, and the hash of its
                    // UTF-8 bytes is sent as FileType.
                    string strSoftVersion = base.TBContext.ProjectFileInfo.GetProjectDBVersion(base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                    string currentMachineKey = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(strSoftVersion));
                    string BiaoDuanNo = ComFunction.ReplaceZhunYiFileName(base.TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    string BiaoDuanName = ComFunction.ReplaceZhunYiFileName(base.TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                    Dictionary<string, string> param = base.TBContext.CAContext.CAParamInstance();
                    // In two-file mode the paths are joined with "*_@_#", technical first.
                    // TBFilePath gets a pair only when TBFileCount is "2"; with "1", both inputs
                    // go into the single fileName1.
                    param["OrgFilePath"] = IsEconAndTech ? fileName2 + "*_@_#" + fileName : fileName;
                    param["TBFilePath"] = IsEconAndTech && base.TBContext.BasicDB.TBFileCount == "2" ? fileName1_Tech + "*_@_#" + fileName1 : fileName1;
                    // With IsZGYS 1 the crypt type comes from BasicDB.CryptType, otherwise from
                    // JiaMi. The branch below sets JiaMi again.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        param["CryptType"] = base.TBContext.BasicDB.CryptType;
                    }
                    else
                    {
                        param["CryptType"] = base.TBContext.BasicDB.JiaMi.ToString();
                    }
                    if (!base.TBContext.IsEMPCAType(base.TBContext.CAContext.CAType.ToString()))
                    {//切换CA后 清空公有云appsecret
                        param["AppSecret"] = "";
                    }
                    // When the project is an IsZhongZhaoProject and the certificate's catype
                    // equals QGCAType, the call uses EncryMode "5", QrCodeType "2", the ZZ_
                    // service settings and AppSecret. Otherwise it uses QrCodeType "9".
                    if (base.TBContext.BasicDB.IsZhongZhaoProject && base.TBContext.CAContext.GetRecognitionInfo("catype").Equals(base.TBContext.QGCAType))
                    {
                        param["CryptType"] = BasicDB.Instance.JiaMi.ToString();
                        param["EncryMode"] = "5";
                        param["ZZTradingSystemCode"] = base.TBContext.BasicDB.ZZ_TradingSystemCode;
                        param["ZZCaShareComponentServiceUrl"] = base.TBContext.BasicDB.ZZ_ServiceUrl;
                        param["ZZClientId"] = base.TBContext.BasicDB.ZZ_ClientId;
                        param["ZZClientSecret"] = base.TBContext.BasicDB.ZZ_ClientSecret;
                        param["ZZSignatureSecret"] = base.TBContext.BasicDB.ZZ_SignatureSecret;
                        param["QrCodeType"] = "2";
                        param["AppSecret"] = base.TBContext.BasicDB.AppSecret;
                    }
                    else
                    {
                        param["QrCodeType"] = "9";
                        // When IsSMAlgorithm is set, EncryMode is Item3. Otherwise the BasicDB
                        // text is parsed as an enum name or number and sent as its integer value.
                        // An unknown name throws ArgumentException, which the catch block reports
                        // as a generation failure.
                        param["EncryMode"] = ((int)(base.TBContext.BasicDB.IsSMAlgorithm ? NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm.Item3 : (NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm)Enum.Parse(typeof(NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm), base.TBContext.BasicDB.EncryMode))).ToString();
                    }
                    // The envelope algorithm follows the same rule as EncryMode and is set in both
                    // branches.
                    param["EnvelopeAlgorithm"] = ((int)(base.TBContext.BasicDB.IsSMAlgorithm ? NorvoBex.AlvorioCAType.EpCreateTBFileEnvelopeAlgorithm.Item3 : (NorvoBex.AlvorioCAType.EpCreateTBFileEnvelopeAlgorithm)Enum.Parse(typeof(NorvoBex.AlvorioCAType.EpCreateTBFileEnvelopeAlgorithm), base.TBContext.BasicDB.EnvelopeAlgorithm))).ToString();
                    param["ZBBCertCAType"] = "";
                    param["ZBBCertPaths"] = "";
                    param["ZBRCertCAType"] = base.TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType;
                    param["CertPath"] = pubkeyPath;
                    param["TBFileGuid"] = base.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                    // The GUID order matches OrgFilePath: technical GUID first, economic GUID
                    // second.
                    param["FileGLGuid"] = IsEconAndTech ? FileGLGuid2 + "*_@_#" + FileGLGuid : FileGLGuid;
                    param["BiaoDuanNo"] = BiaoDuanNo;
                    param["BiaoDuanName"] = BiaoDuanName;
                    // Example: DataFileVersion "V4.0" gives "4.0". That version also adds
                    // LogoFilePath below.
                    param["Version"] = base.TBContext.BasicDB.DataFileVersion.Replace("V", "");
                    param["SoftVersion"] = strSoftVersion;
                    param["FileType"] = currentMachineKey;

                    param["Digest"] = base.TBContext.BasicDB.IsSMAlgorithm ? "3" : "";
                    param["UnitName"] = base.TBContext.TBDW;
                    if (base.TBContext.BasicDB.IsUseEpReadFile)
                    {
                        param["MachineKey"] = base.TBContext.CAContext.GetCurrentMachineKey2();
                    }
                    if (!string.IsNullOrEmpty(base.TBContext.BasicDB.IsNeedTBRCertInfo))
                    {
                        param["isNeedTBRCertInfo"] = base.TBContext.BasicDB.IsNeedTBRCertInfo;
                    }
                    if (base.TBContext.BasicDB.DataFileVersion.Replace("V", "") == "4.0")
                    {
                        // LogoFilePath pairs TB2.xml and TB.xml in the same technical-first order
                        // as the other paired entries.
                        param["LogoFilePath"] = IsEconAndTech ? base.TBContext.TemplateTmpTBXmlPath + "TB2.xml" + "*_@_#" + base.TBContext.TemplateTmpTBXmlPath + "TB.xml" : base.TBContext.TemplateTmpTBXmlPath + "TB.xml";
                    }
                    if (base.TBContext.IsNewBQTool)
                    {
                        param["SoftName"] = "投标工具";
                    }

                    if (!CheckPINParam(param))
                    {//暂支持签名成功后弹PIN码，这一步是做提前判断是否需要弹框签名验证，还是用CA单位证书密码来签名
                        return;
                    }
                    // CAParamExtend receives the dictionary after every entry above has been set.
                    CAParamExtend(param);
                    NorvoBex.TBFile.RtnMsg ret = base.TBContext.CAContext.CreateTBFile(param);
                    // "1" is the only success code. C010 is thrown as a plain Exception, so the
                    // catch block shows it and truncates the backup folder. Other codes are thrown
                    // as NorvoBexException, which the catch block rethrows.
                    if (ret.RtnCode != "1")
                    {
                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + ret.RtnCode + "--" + ret.RtnContent);
                        if (ret.RtnCode == "C010")
                        {
                            throw new Exception(ret.RtnCode + ":" + ret.RtnContent);
                        }
                        throw new Common.NorvoBexException("生成最终加密投标文件XML失败：" + ret.RtnCode + "！\r\n" + ret.RtnContent);
                    }

                    // A success code with no output file writes gen.xml, which records the main
                    // parameters, including only the first FileGLGuid, before throwing.
                    if (!File.Exists(fileName1))
                    {
                        string strlog = "<genconfig>\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n<cfg Name='intCryptType'>" + BasicDB.Instance.JiaMi.ToString() + "</cfg>\r\n<cfg Name='nDigest'>0</cfg>\r\n<cfg Name='TBFileGuid'>" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n<cfg Name='FileGLGuid'>" + FileGLGuid + "</cfg>\r\n<cfg Name='strBiaoDuanNo'>" + BiaoDuanNo + "</cfg>\r\n<cfg Name='strBiaoDuanName'>" + BiaoDuanName + "</cfg>\r\n<cfg Name='strVersion'>" + base.TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n</genconfig>";
                        string oldLogpath = base.TBContext.TemplatePath + "\\gen.xml";
                        Common.FileOpi.Delete(oldLogpath);
                        File.WriteAllText(oldLogpath, strlog, System.Text.Encoding.UTF8);

                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：null");
                        throw new Common.NorvoBexException("生成最终加密投标文件XML失败：未找到生成后的加密文件");
                    }
                    //记录公司名称
                    ComFunction.RecordCompanyName(base.TBContext.TBDW);

                    int n;
                    // Waits for fileName1 to be released, polling up to 15 times at 2 s, so at
                    // most 30 s. Validation then runs whether or not the file was released.
                    for (n = 0; n < 15; n++)
                    {
                        if (!ComFunction.IsFileOpen(fileName1))
                            break;
                        System.Threading.Thread.Sleep(2000);//生成后再等一会，防止占用，验证不成功
                    }
                    // A non-empty validation result counts as failure. It is cut to 300 characters
                    // plus "...", so 450 characters become 303.
                    string compResult = ComFunction.CheckGenTBXML(base.TBContext, fileName1, base.TBContext.BasicDB.XSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);
                    if (!string.IsNullOrEmpty(compResult))
                    {
                        if (compResult.Length > 300) compResult = compResult.Substring(0, 300) + "...";
                        throw new Exception("生成的投标文件存在问题:\r\n" + compResult);
                    }
                }

                // Clears the stored IV and key in both the encrypted and the unencrypted paths.
                base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");

                base.TBContext.FireDoProcess("", 100, "", Convert.ToInt32(TBContext.FinshState.Step6), true);
                // Backup copies of the unencrypted XML use the same names the cleanup region
                // deleted, so the copies without overwrite succeed.
                if (IsEconAndTech)
                {
                    File.Copy(fileName2, backupStartPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName);
                    File.Copy(fileName, backupStartPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName);
                }
                else
                {
                    File.Copy(fileName, backupStartPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName); ;
                }

                //生成加密文件
                if (base.TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    // Each encrypted backup copy is passed to CheckTBREncrpt. Two encrypted files
                    // exist only when IsEconAndTech is set and TBFileCount is "2".
                    if (IsEconAndTech && base.TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(fileName1, backupStartPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
                        CheckTBREncrpt(backupStartPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
                        File.Copy(fileName1_Tech, backupStartPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                        CheckTBREncrpt(backupStartPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                    }
                    else
                    {
                        File.Copy(fileName1, backupStartPath + "\\" + projectName + unJMTBFileNameExt);
                        CheckTBREncrpt(backupStartPath + "\\" + projectName + unJMTBFileNameExt);
                    }
                }
                // UnTBFileHash always stores the hash of TB.xml, which is the economic file or the
                // single file.
                base.TBContext.ProjectFileInfo.ExecuteNonQuery("Update ProjectInfor set UnTBFileHash='" + Common.FileOpi.HashFile(fileName) + "'");

                base.RecordGenLog();
                dlgSaveTBFile = _common.FolderBrowserDialogMock(dlgSaveTBFile);
                // When OpenModel is not Open, the project file's folder is used regardless of the
                // dialog. When it is Open, an empty SelectedPath skips the whole checking and
                // copying block, and only the finally block runs.
                if (base.TBContext.OpenModel != TBContext.OCType.Open || dlgSaveTBFile.SelectedPath != "")
                {
                    string strPath = dlgSaveTBFile.SelectedPath;
                    if (base.TBContext.OpenModel != TBContext.OCType.Open)
                    {
                        strPath = Path.GetDirectoryName(base.TBContext.ProjectFilePathName);
                    }
                    // TB.xml is checked as Econ. TB2.xml is checked as Tech only if it exists and
                    // the first check passed, so single-file mode runs one check.
                    string result = CheckBS(fileName, BiaoShuManage.GenType.Econ);
                    if (File.Exists(fileName2) && string.IsNullOrEmpty(result))
                    {
                        result = CheckBS(fileName2, BiaoShuManage.GenType.Tech);
                    }
                    #region  标书校验出问题直接检测失败 
                    // A failed check empties the backup folder and stops before anything is
                    // written to the output folder.
                    if (!string.IsNullOrEmpty(result))
                    {
                        MsgBox.ShowError("标书校验失败：" + result);
                        Common.DirectoryOpi.TruncateDirPath(TBContext.Instance.GetApplicationStartupPath() + "\\标书备份\\" + ComFunction.ReplaceFileName(base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
                        return;
                    }
                    #endregion

                    // Clears every possible output name from the target folder first, so the
                    // File.Copy calls below cannot collide with old files.
                    Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
                    Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                    Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName);
                    Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName);

                    Common.FileOpi.Delete(strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt);
                    Common.FileOpi.Delete(strPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName);

                    // Hashes of the source files in TemplatePath are taken before copying. The
                    // slots map as follows. Single-file mode puts the encrypted file in
                    // oldEconTBHash and TB.xml in oldTechTBHash. Two-file mode also hashes both
                    // unencrypted files, and fills the technical encrypted slot only when
                    // TBFileCount is "2".
                    string oldEconTBHash = "";
                    if (File.Exists(fileName1))
                    {
                        oldEconTBHash = Common.FileOpi.HashFile(fileName1);
                    }
                    string oldTechTBHash = "";
                    string oldUnJMEconTBHash = "";
                    string oldUnJMTechTBHash = "";
                    if (IsEconAndTech)
                    {
                        if (base.TBContext.BasicDB.TBFileCount == "2" && File.Exists(fileName1_Tech))
                        {
                            oldTechTBHash = Common.FileOpi.HashFile(fileName1_Tech);
                        }
                        oldUnJMEconTBHash = Common.FileOpi.HashFile(fileName);
                        oldUnJMTechTBHash = Common.FileOpi.HashFile(fileName2);
                    }
                    else
                    {
                        oldTechTBHash = Common.FileOpi.HashFile(fileName);
                    }

                    string newEconTBName = "";
                    string newTechTBName = "";
                    string newUnJMEconTBName = "";
                    string newUnJMTechTBName = "";
                    if (IsEconAndTech)
                    {
                        if (base.TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            //生成加密文件
                            if (base.TBContext.BasicDB.TBFileCount == "1")
                            {//经技合一
                                File.Copy(fileName1, strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt);
                                newEconTBName = strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt;
                            }
                            else if (base.TBContext.BasicDB.TBFileCount == "2")
                            {
                                File.Copy(fileName1, strPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
                                File.Copy(fileName1_Tech, strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                                newEconTBName = strPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt;
                                newTechTBName = strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName;
                            }
                        }
                        File.Copy(fileName, strPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName);
                        File.Copy(fileName2, strPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName);
                        newUnJMEconTBName = strPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName;
                        newUnJMTechTBName = strPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName;
                    }
                    else
                    {
                        if (base.TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            File.Copy(fileName1, strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt);
                            newEconTBName = strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt;
                        }
                        File.Copy(fileName, strPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName);
                        newUnJMEconTBName = strPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName;
                    }
                    // Destination paths that were not produced are passed as empty strings.
                    base.TBContext.TalmeLiaContext.PushTBFilesPath(base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid, newUnJMEconTBName, newEconTBName, newUnJMTechTBName, newTechTBName);

                    string newEconTBHash = "";
                    string newTechTBHash = "";
                    string newUnJMEconTBHash = "";
                    string newUnJMTechTBHash = "";

                    // The destination hashes mirror the source mapping slot by slot. An absent
                    // file leaves "", which matches the "" from an absent source. In TBFileCount
                    // "1" mode the technical encrypted name was deleted above, so that slot stays
                    // empty on both sides.
                    if (IsEconAndTech)
                    {
                        if (base.TBContext.BasicDB.TBFileCount == "1")
                        {
                            if (File.Exists(strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt))
                            {
                                newEconTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt);
                            }
                            if (File.Exists(strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName))
                            {
                                newTechTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                            }
                        }
                        else if (base.TBContext.BasicDB.TBFileCount == "2")
                        {
                            if (File.Exists(strPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt))
                            {
                                newEconTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
                            }
                            if (File.Exists(strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName))
                            {
                                newTechTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                            }
                        }

                        newUnJMEconTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName);
                        newUnJMTechTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName);
                    }
                    else
                    {
                        if (File.Exists(strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt))
                        {
                            newEconTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt);
                        }
                        newTechTBHash = Common.FileOpi.HashFile(strPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName);
                    }

                    // Any mismatch deletes all six possible outputs from the destination, logs the
                    // hashes and returns. The backup copies remain.
                    if (oldEconTBHash != newEconTBHash
                        || oldTechTBHash != newTechTBHash
                        || oldUnJMEconTBHash != newUnJMEconTBHash
                        || oldUnJMTechTBHash != newUnJMTechTBHash)
                    {
                        Common.FileOpi.Delete(strPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName);
                        Common.FileOpi.Delete(strPath + "\\" + projectName + "(加密)" + unJMTBFileNameExt);
                        Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.EconTBFileName + unJMTBFileNameExt);
                        Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.TechTBFileName + unJMTechTBFileName);
                        Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName);
                        Common.FileOpi.Delete(strPath + "\\" + projectName + base.TBContext.BasicDB.nTechTBFileName + unJMNEconTBFileName);

                        Golobal.Log.Error("投标文件生成出错!\r\n"
                                          + "复制到指定目录时失败，原md5:" + oldEconTBHash + "和" + oldTechTBHash
                                          + " 复制后md5:" + newEconTBHash + "和" + newTechTBHash);
                        MsgBox.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                        return;
                    }
                    base.TBContext.FireDoProcess("", 100, "", Convert.ToInt32(TBContext.FinshState.Step7), true);

                    // Without CheckGiftedRight passing, the run ends silently, after the files are
                    // already in place.
                    if (!CheckGiftedRight())
                    {
                        return;
                    }

                    // When child app ZZ_001_BASIC_03 is not Close, only a Yes answer runs
                    // ExecuteBSCheck and logs the pop-up. Any other answer returns without opening
                    // Explorer.
                    if (ModuleHelper.GetChildAppState("ZZ_001_BASIC_03", base.TBContext, "ZZ_001_BASIC").ChildAppState != ModuleHelper.ChildAppState.Close)
                    {
                        if (new MessageForm("文件生成成功！建议进行标书检查！", 7).ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                        ExecuteBSCheck();
                        ModuleHelper.AddFunsLogByCode(base.TBContext, "ZZ_001_BASIC_03", "弹窗");
                    }
                    else
                    {
                        // The EMP CA type uses BZT_CreateTip, and other CA types use CA_CreateTip.
                        // A built-in default text is used when the configured tip is empty.
                        if (base.TBContext.IsEMPCAType(base.TBContext.CAContext.CAType.ToString()))
                        {
                            MsgBox.ShowOK(string.IsNullOrEmpty(base.TBContext.BasicDB.BZT_CreateTip) ? "文件生成成功!\r\n请务必携带当前生成标书时所使用的手机证书按招标文件要求进行解密!" : base.TBContext.BasicDB.BZT_CreateTip);
                        }
                        else
                        {
                            MsgBox.ShowOK(string.IsNullOrEmpty(base.TBContext.BasicDB.CA_CreateTip) ? "文件生成成功!\r\n请务必携带当前生成标书时所插的CA锁按招标文件要求进行解密!" : base.TBContext.BasicDB.CA_CreateTip);
                        }
                    }
                    if (IsEconAndTech)
                    {
                        // Explorer selects the unencrypted economic file in two-file mode, or the
                        // single unencrypted file otherwise.
                        ComFunction.CallAppExRun("Explorer", "/select," + strPath + "\\" + projectName + base.TBContext.BasicDB.nEconTBFileName + unJMNEconTBFileName, true);
                    }
                    else
                    {
                        ComFunction.CallAppExRun("Explorer", "/select," + strPath + "\\" + projectName + "(不加密)" + unJMNEconTBFileName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                base.TBContext.FireProcessEnd();
                // Matched by type name, so any exception class called NorvoBexException is
                // rethrown as the CA exception, which carries only the message. The backup folder
                // is not truncated on this path.
                if (ex.GetType().Name == "NorvoBexException")
                {
                    /// CA的异常，不用自己记录日志
                    throw new Common.NorvoBexException(ex.Message);
                }
                else
                {
                    // Failures that are not CA errors are logged. A message containing the
                    // Win32Exception text shows GZ016 instead of the raw message, and the backup
                    // folder is emptied in both cases.
                    Golobal.Log.Error("生成失败", ex);

                    if (ex.Message.Contains("System.ComponentModel.Win32Exception (0x80004005)"))
                    {
                        new MsgTips("GZ016").ShowDialog();
                    }
                    else
                    {
                        MsgBox.ShowError("生成失败:" + ex.Message);
                    }
                    Common.DirectoryOpi.TruncateDirPath(TBContext.Instance.GetApplicationStartupPath() + "\\标书备份\\" + ComFunction.ReplaceFileName(base.TBContext.ProjectFileInfo.CurrentProject.GCBH));
                }
            }
            finally
            {
                base.TBContext.IsReCheckBS = true;
                base.TBContext.FireProcessEnd();
                ShowLoad();
                // Local member information is saved after every run, whether it succeeded or
                // failed.
                if (base.TBContext.BasicDB.IsLocalHuiYuan)
                {
                    base.TBContext.ProjectFileInfo.SaveLocalHuiYuanInfo();
                }
            }
        }
        /// <summary>
        /// Validates one unencrypted bid file by splitting it with KaiBiaoManage and re-importing
        /// it. It returns "" on success or an error text, which the caller treats as failure.
        /// Exceptions inside the main try become generic messages, with the details only logged.
        /// The folder setup before that try can still throw to the caller.
        /// </summary>
        protected override string CheckBS(string UnJMFile, BiaoShuManage.GenType TBFileType)
        {
            // The temporary database is 123.db3 when IsSpliteQB is set and 123.mdb otherwise. It
            // is deleted before use and again in finally, and delete errors are ignored both
            // times.
            var dbPath = TBContext.TemplateTmpPath + "123.mdb";
            try
            {
                if (TBContext.BasicDB.IsSpliteQB)
                {
                    dbPath = TBContext.TemplateTmpPath + "123.db3";
                }
                Common.FileOpi.Delete(dbPath);
            }
            catch (Exception)
            {
            }

            base.TBContext.FireDoProcess("检查标书", 20, "", Convert.ToInt32(TBContext.FinshState.Step7), false);
            // The KB folder is removed and recreated, so SeparateBS writes into an empty
            // directory.
            string tbkb = TBContext.TemplateTmpKBPath;
            if (Directory.Exists(tbkb))
            {
                Directory.Delete(tbkb, true);
            }
            ComFunction.ContinueDirectoryNotExists(tbkb, 5);

            Directory.CreateDirectory(tbkb);

            KaiBiaoManage kaibiao = new KaiBiaoManage(base.TBContext);
            try
            {
                var qdxml = "";
                var dxkb = "";
                var kxkb = "";
                string shsh = "";
                try
                {
                    // SeparateBS returns the list XML path and the other part paths. Any error
                    // here, including the missing-list exception below, reaches the user only as
                    // the generic message.
                    kaibiao.SeparateBS(UnJMFile, tbkb, out qdxml, out dxkb, out kxkb, out shsh);
                    if (TBFileType == BiaoShuManage.GenType.Econ)
                    {
                        string sqlFJ1 = "select BinFile,RealName,FileGuid,FileCatalog from TBFiles where FileType=330 ";
                        // For the economic file, stored type-330 files require the split to have
                        // produced the list XML.
                        if (base.TBContext.ProjectFileInfo.ExecuteDataView(sqlFJ1).Count > 0 && !File.Exists(qdxml))
                        {
                            throw new Exception("标书文件存在问题:投标清单不存在，请重新生成标书！");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("拆分标书出错", ex);
                    throw new Exception("标书文件存在问题!");
                }

                try
                {
                    // The list check runs only when the project XMType, BiaoDuanType and the QD
                    // context XMType are all "1" and the list XML exists.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1" && base.TBContext.QDContext.qdBase.context.XMType == "1" && File.Exists(qdxml))//工程量清单项目，要校验清单
                    {
                        // GetOrgEconTBFile may replace qdxml twice, once for SendOutOrgTBEcon and
                        // again for the TLFFJSZSG2024 template with list version V1.0.
                        if (base.TBContext.BasicDB.SendOutOrgTBEcon)
                        {
                            qdxml = base.TBContext.QDContext.GetOrgEconTBFile(qdxml);
                        }
                        //根据不同清单版本，需导出原模板清单进行校验
                        if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG2024" && base.TBContext.QDContext.GetQDVersion() == "V1.0")
                        {
                            qdxml = base.TBContext.QDContext.GetOrgEconTBFile(qdxml);
                        }
                        #region 导出投标清单

                        var fileName = TBContext.TemplateTmpPath + "招标工程量清单.xml";
                        // Uses the highest ZBDYTimes. File type "911" is preferred, and "99" is
                        // used when it is null or empty. If both are null, WriteAllBytes throws,
                        // which ends as the list-file error.
                        int maxZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] cnt = TBContext.ProjectFileInfo.GetFileByFileType("911", maxZBDYTimes);
                        if (cnt == null || cnt.Length == 0)
                            cnt = TBContext.ProjectFileInfo.GetFileByFileType("99", maxZBDYTimes);
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                        File.WriteAllBytes(fileName, cnt);
                        // A non-empty ZBEconType replaces the written path with the result of
                        // GetEconZBFile before the comparison.
                        if (!string.IsNullOrEmpty(base.TBContext.BasicDB.ZBEconType))
                        {
                            fileName = TBContext.QDContext.GetEconZBFile(fileName);
                        }
                        #endregion

                        // CheckBSBaseForm is assigned to a CheckBSForm variable, so it derives
                        // from it. It is used only when QDHandAreaPath is set.
                        TorveRex.UI.GenBiaoShu.CheckBSForm cc = new TorveRex.UI.GenBiaoShu.CheckBSForm();
                        if (!string.IsNullOrEmpty(base.TBContext.QDHandAreaPath))
                        {
                            cc = new TorveRex.UI.GenBiaoShu.CheckBSBaseForm();
                        }
                        cc.TBContext = base.TBContext;
                        cc.CheckBS(qdxml, fileName, false, true, "", "");
                    }

                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入清单出错", ex);
                    throw new Exception("清单文件中存在问题!");
                }
                try
                {
                    // With QDHandAreaPath set, the import goes to TBFiledb.db3, and CheckBSExtern
                    // is skipped, so dbPath stays unfilled on that path.
                    string dbpath3 = dbPath;
                    if (!string.IsNullOrEmpty(TBContext.QDHandAreaPath))//20231020手绘区绘图检测，需要基础的db3
                    {
                        dbpath3 = TBContext.TemplateTmpPath + "TBFiledb.db3";
                    }
                    kaibiao.ImportBiaoShu(dxkb, kxkb, dbpath3);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入标书出错", ex);
                    throw new Exception("标书文件中存在问题!");
                }

                //20231020 手绘因为 使用的是db3数据 跳过扩展检测 所有数据已经过技术理论确认 
                if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
                {
                    // A non-empty CheckBSExtern result is returned as the failure text.
                    string resMsg = CheckBSExtern(dbPath);
                    if (!string.IsNullOrEmpty(resMsg))
                    {
                        return resMsg;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                // Only the wrapper message reaches the caller; the details were logged where each
                // error was caught.
                return ex.Message;
            }
            finally
            {
                // Ends the Step7 progress and removes the temporary database, whatever the
                // outcome.
                base.TBContext.FireProcessEnd();
                try
                {
                    if (File.Exists(dbPath))
                    {
                        File.Delete(dbPath);
                    }
                }
                catch
                {
                }
            }
        }
    }
}
