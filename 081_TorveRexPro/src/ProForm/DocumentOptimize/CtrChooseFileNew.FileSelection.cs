/*
 * Drives the file-selection step of a multi-step form: the user builds a list of at most 10 Word
 * or text files, picks one of three radio-button modes (ZBWJ, GCLX, ZDY), and presses Next to
 * stage everything into TemplateFilePath. btnAddFile_Click and btnSelectFile_Click fill FileLists
 * and ZBWJAnBiaoPath, and LoadbtnNext turns those, plus the mode's data files, into the Next
 * button's enabled state. BtnNext_Click copies the source files, checks and stages the mode's
 * template data, and then hands anBiaoTmpPath, checkType and menuList to SourceForm. validateInfo
 * and the ZDY branch both write SourceForm.dicDW "_pagex"/"_pagey", so whichever runs last for the
 * chosen mode decides those values.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Service;
using TorveRex.UI;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class CtrChooseFileNew : DSkinUserControl
    {
        public virtual void BtnNext_Click(object sender, EventArgs e)
        {
            // The previous-step status is refreshed first, even if a check below later returns
            // without finishing the step.
            SourceForm.UpdatePrevStepStatus();

            if ((OldFileLists == null || !OldFileLists.Equals(FileLists)))
            {
                // The snapshot is a new list, so later changes to FileLists do not alter it.
                OldFileLists = new List<FileInfoEntity>(FileLists);
                // The staging folder is cleared before copying because File.Copy without an
                // overwrite flag throws if the target name already exists.
                DirectoryOpi.TruncateDirPath(TemplateFilePath, true);
                foreach (FileInfoEntity fie in FileLists)
                {
                    // Every file lands flat in one folder under its bare name; btnAddFile_Click
                    // rejects equal file names, which keeps these targets distinct.
                    string tmpfilepath = TemplateFilePath + "\\" + fie.FileName;
                    System.IO.File.Copy(fie.FilePath, tmpfilepath);
                }
                SourceForm.lstFile = FileLists;
            }

            if (radioZBWJ.Checked)
            {
                // ZBWJAnBiaoPath is only non-empty after btnSelectFile_Click found GFIData.ini in
                // the parsed bid file.
                if (string.IsNullOrEmpty(ZBWJAnBiaoPath))
                {
                    MsgBox.ShowInformation("选择的招标文件不合格，请重新选择！");
                    return;
                }

                // Field checks run after the source files are copied, so a failed check still
                // leaves the copies in TemplateFilePath.
                string msgInfo = validateInfo(CheckMenu1.ZBWJ);
                if (!string.IsNullOrEmpty(msgInfo))
                {
                    MsgBox.ShowInformation(msgInfo);
                    return;
                }

                string tmpTZDXPath_1 = TemplateFilePath + "\\TemplateFile.xml";

                // An .ini source keeps its own name, GFIData.ini; any other source is staged as
                // TemplateFile.xml.
                if (ZBWJAnBiaoPath.EndsWith(".ini"))
                {
                    tmpTZDXPath_1 = TemplateFilePath + "\\GFIData.ini";
                }

                System.IO.File.Copy(ZBWJAnBiaoPath, tmpTZDXPath_1);

                SourceForm.anBiaoTmpPath = tmpTZDXPath_1;
                SourceForm.checkType = "根据招标文件";
                SourceForm.menuList = this.ZBWJaniBiaoMenuList;
            }
            else if (radioGCLX.Checked)
            {
                // AnBiaoTemplateFilePath is joined with no separator here, so it must already end
                // in one.
                string anBiaoDataPath = AnBiaoTemplateFilePath + "案标内容.XML";

                if (!File.Exists(anBiaoDataPath))
                {
                    MsgBox.ShowInformation("案标数据文件不存在，请使用客户端修改工具提取案标数据！");
                    return;
                }
                string msgInfo = validateInfo(CheckMenu1.GCLX);
                if (!string.IsNullOrEmpty(msgInfo))
                {
                    MsgBox.ShowInformation(msgInfo);
                    return;
                }

                string tmpTZDXPath_1 = TemplateFilePath + "\\TemplateFile.xml";
                System.IO.File.Copy(anBiaoDataPath, tmpTZDXPath_1);
                SourceForm.anBiaoTmpPath = tmpTZDXPath_1;
                SourceForm.checkType = "根据工程类型";
                SourceForm.menuList = this.GCLXaniBiaoMenuList;
            }
            else if (radioZDY.Checked)
            {
                string AnBiaoDataPath = AnBiaoTemplateFilePath + "TemplateData.xml";

                // Both outcomes below produce the same target path: either a copied template or
                // freshly generated content.
                string tmpTZDXPath_1 = TemplateFilePath + "\\TemplateFile.xml";

                if (File.Exists(AnBiaoDataPath))
                {
                    // 案标数据文件存在就拷贝文件
                    System.IO.File.Copy(AnBiaoDataPath, tmpTZDXPath_1);
                }
                else
                {
                    // The custom mode needs at least one selected point only when no
                    // TemplateData.xml exists to copy.
                    List<CheckPoint> lst = this.SourceForm.lstPoint;

                    List<Dictionary<string, string>> lstData = new List<Dictionary<string, string>>();

                    if (lst.Count == 0)
                    {
                        MsgBox.ShowInformation("请选择自定义标点");
                        return;
                    }
                    foreach (CheckPoint cp in lst)
                    {
                        string NodeValue = cp.NodeValue;

                        // For type "001" or "002" an empty value becomes "不唱标"; e.g. a type "001"
                        // point with NodeValue "" is written with nodeVal "不唱标", while an empty
                        // value of any other type stays empty.
                        if (cp.Type == "001" && string.IsNullOrEmpty(NodeValue))
                        {
                            NodeValue = "不唱标";
                        }
                        if (cp.Type == "002" && string.IsNullOrEmpty(NodeValue))
                        {
                            NodeValue = "不唱标";
                        }

                        Dictionary<string, string> dicData = new Dictionary<string, string>();
                        dicData.Add("nodeVal", NodeValue);
                        dicData.Add("nodeName", cp.NodeName);
                        dicData.Add("nodeDefaultVal", cp.IsRenGong);
                        dicData.Add("code", cp.NodeCode);
                        lstData.Add(dicData);
                    }

                    // The nesting built below serializes as
                    // {"content":{"conditioninfo":[{"nodeInfo":[...],"areacode":""}]}}, with a
                    // single conditioninfo entry.
                    var data_new = new Dictionary<string, object>
                        {

                            { "nodeInfo", lstData },
                            { "areacode",""}
                        };

                    var lstJL = new List<object>();
                    lstJL.Add(data_new);

                    var data_Content = new Dictionary<string, object>
                        {
                            { "conditioninfo", lstJL }
                        };

                    var data = new Dictionary<string, object>{
                        { "content", data_Content }
                    };

                    string jsonData = JSONHelper.JsonSerializer(data);
                    // The JSON text is written under the TemplateFile.xml name so later steps find
                    // it at the same path as in the other modes.
                    File.WriteAllText(tmpTZDXPath_1, jsonData);
                }

                // These lookups run whether the template was copied or generated, and only the
                // first point with each name is used.
                CheckPoint cp_dw = SourceForm.lstPoint.Find(x => x.NodeName == "单位");
                if (cp_dw != null)
                {
                    SourceForm.dicDW["_pagex"] = cp_dw.NodeValue;
                }
                CheckPoint cp_bh = SourceForm.lstPoint.Find(x => x.NodeName == "保护价");
                if (cp_bh != null)
                {
                    SourceForm.dicDW["_pagey"] = cp_bh.NodeValue;
                }

                SourceForm.anBiaoTmpPath = tmpTZDXPath_1;
                SourceForm.checkType = "自定义";
                SourceForm.menuList = this.ZDYaniBiaoMenuList;
            }
            // Marking the step complete and raising btnNextClick happen only after every branch has passed
            // its checks; every failed check returns before this point.
            SourceForm.CompleteNowStep(true);
            if (btnNextClick != null)
            {
                btnNextClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the first problem found as a message, or "" when the checked fields pass; fields
        /// whose controls are not found are skipped.
        /// </summary>
        private string validateInfo(string radioType)
        {
            // 校验输入项是否填写
            Control[] ctls = ZBWJPanelContent.Controls.Find(radioType + "-项目名称", true);
            // Controls are looked up in ZBWJPanelContent for every mode except GCLX, which uses
            // GCLXPanelContent.
            if (radioType == CheckMenu1.GCLX)
            {
                ctls = this.GCLXPanelContent.Controls.Find(radioType + "-项目名称", true);
            }
            if (ctls.Length > 0)
            {
                if (string.IsNullOrEmpty(((InputCheckNode)ctls[0]).getValue()))
                {
                    return "请填写" + ((InputCheckNode)ctls[0]).getText() + "！";
                }
                else
                {
                    // A value containing characters rejected by IsExitOtherChar3 fails even though
                    // it is filled in.
                    if (ComFunction.IsExitOtherChar3(((InputCheckNode)ctls[0]).getValue()))
                    {
                        return ((InputCheckNode)ctls[0]).getText() + "格式错误，不能包含#*<>|\\";
                    }
                    // A valid 项目名称 value goes into dicDW under "_pagex", as a side effect of
                    // validation.
                    SourceForm.dicDW["_pagex"] = ((InputCheckNode)ctls[0]).getValue();
                }
            }

            Control[] ctls1 = ZBWJPanelContent.Controls.Find(radioType + "-编制单位", true);
            if (radioType == CheckMenu1.GCLX)
            {
                ctls1 = this.GCLXPanelContent.Controls.Find(radioType + "-编制单位", true);
            }
            if (ctls1.Length > 0)
            {
                if (string.IsNullOrEmpty(((InputCheckNode)ctls1[0]).getValue()))
                {
                    return "请填写" + ((InputCheckNode)ctls1[0]).getText() + "！";
                }
                else
                {
                    if (ComFunction.IsExitOtherChar3(((InputCheckNode)ctls1[0]).getValue()))
                    {
                        return ((InputCheckNode)ctls1[0]).getText() + "格式错误，不能包含#*<>|\\";
                    }
                    // Same pattern for 编制单位, stored under "_pagey"; a failure here leaves the
                    // "_pagex" already written above.
                    SourceForm.dicDW["_pagey"] = ((InputCheckNode)ctls1[0]).getValue();
                }
            }

            return "";
        }

        public virtual bool ShowNotice()
        {
            // Returns true only if the user confirms replacing the current file with the template
            // named by TBContext.GetTitle().
            return MsgBox.ShowQuestionOKCancel("将使用模板“" + this.TBContext.GetTitle() + "”替换当前案标文件,是否继续?", "", "确定", 0, 0, false);
        }

        /// <summary>
        /// 添加文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void btnAddFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // FileDialog_FileOk is attached so it can act on the selection before the dialog
                // closes.
                ofd.FileOk += ComFunction.FileDialog_FileOk;
                ofd.Multiselect = true;
                ofd.Filter = "Word和txt文件(*.docx;*.doc;*.txt)|*.docx;*.doc;*.txt";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The confirmation comes after selection, so cancelling discards the chosen
                    // files without changing FileLists.
                    if (!ShowNotice())
                    {
                        return;
                    }
                    string[] files = ofd.FileNames;
                    // The limit counts existing plus newly selected files and rejects the whole
                    // batch: 4 existing + 7 chosen = 11 is refused, while 3 + 7 = 10 is accepted.
                    if ((files.Length + FileLists.Count) > 10)
                    {
                        MsgBox.ShowInformation("最多只能添加10个文件！");
                    }
                    else
                    {
                        for (int i = 0; i < files.Length; i++)
                        {
                            //判断文件名是否符合标准，如果是word声明保存 word的对象判断是否包含@%等特殊字符
                            if (!CheckFileName(files[i]))
                            {
                                RefreshGridData();
                                return;
                            }
                            bool isAddFile = false;
                            // The loop does not break, so one candidate can raise several messages
                            // if it matches more than one existing entry.
                            for (int j = 0; j < FileLists.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(FileLists[j].FilePath.ToString()) && files[i].Equals(FileLists[j].FilePath.ToString()))
                                {
                                    MsgBox.ShowInformation("文件" + Path.GetFileName(files[i]) + "已存在，请重新选择！");
                                    isAddFile = true;
                                }
                                else if (!string.IsNullOrEmpty(FileLists[j].FileName.ToString()) && Path.GetFileName(files[i]).Equals(FileLists[j].FileName.ToString()))
                                {
                                    MsgBox.ShowInformation("文件" + Path.GetFileName(files[i]) + "中已经有相同文件名的文件，请重新选择！");
                                    isAddFile = true;
                                }
                            }
                            if (!isAddFile)
                            {
                                // getFileInfo reads FileLists.Count before the Add, giving each
                                // new entry the next 1-based position.
                                this.FileLists.Add(getFileInfo(files[i]));
                            }
                        }
                        this.RefreshGridData();
                        SourceForm.UpdatePrevStepStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the grid entry for one path; FileInfo reads the file's creation time from disk.
        /// </summary>
        private FileInfoEntity getFileInfo(string FilePath)
        {
            FileInfoEntity fie = new FileInfoEntity();
            fie.FilePath = FilePath;
            fie.FileName = Path.GetFileName(FilePath);
            fie.FileNameWithoutEx = Path.GetFileNameWithoutExtension(FilePath);
            FileInfo fileInfo = new FileInfo(FilePath);

            fie.CreateDate = fileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
            // The leading dot is trimmed, so ".docx" is stored as "docx".
            fie.FileType = fileInfo.Extension.Trim(new char[] { '.' });
            // With 3 files already listed, the new entry gets Xh 4.
            fie.Xh = FileLists.Count + 1;
            return fie;
        }

        protected virtual void radioOutputCustom_CheckedChanged(object sender, EventArgs e)
        {
            // The exact-type check ignores senders of any other type, including subclasses of
            // DSkinRadioButton.
            if (sender.GetType() != typeof(DSkinRadioButton))
            {
                return;
            }
            //改变字体颜色
            if (this.radioZBWJ.Checked && ((DSkinRadioButton)sender).Name == CheckMenu1.ZBWJ)
            {
                // The selected radio is drawn in the highlight color and the other two in the
                // normal text color.
                this.radioZBWJ.ForeColor = Color.FromArgb(37, 75, 170);
                this.radioGCLX.ForeColor = Color.FromArgb(29, 31, 36);
                this.radioZDY.ForeColor = Color.FromArgb(29, 31, 36);
                this.dSkinTabControl1.SelectedTab = this.dSkinTabPage1;
            }
            else if (this.radioGCLX.Checked && ((DSkinRadioButton)sender).Name == CheckMenu1.GCLX)
            {
                this.radioGCLX.ForeColor = Color.FromArgb(37, 75, 170);
                this.radioZBWJ.ForeColor = Color.FromArgb(29, 31, 36);
                this.radioZDY.ForeColor = Color.FromArgb(29, 31, 36);
                this.dSkinTabControl1.SelectedTab = this.dSkinTabPage2;
                //加载工程类型数据
                this.LoadProjectData();
            }
            else if (this.radioZDY.Checked && ((DSkinRadioButton)sender).Name == CheckMenu1.ZDY)
            {
                this.radioZDY.ForeColor = Color.FromArgb(37, 75, 170);
                this.radioZBWJ.ForeColor = Color.FromArgb(29, 31, 36);
                this.radioGCLX.ForeColor = Color.FromArgb(29, 31, 36);
                this.dSkinTabControl1.SelectedTab = this.dSkinTabPage3;
                //加载自定义下拉位置数据
                this.RefreshAnBiaoData();
            }

            // For the event of the radio being unchecked, its name does not match the checked
            // radio, so LoadbtnNext changes nothing.
            this.LoadbtnNext(((DSkinRadioButton)sender).Name);
            SourceForm.UpdatePrevStepStatus();
        }

        /// <summary>
        /// radioName limits the update to the currently checked mode; an empty name forces the
        /// update for whichever mode is checked.
        /// </summary>
        protected virtual void LoadbtnNext(string radioName)
        {
            if (this.radioZBWJ.Checked)
            {
                if (radioName == CheckMenu1.ZBWJ || string.IsNullOrEmpty(radioName))
                {
                    // ZBWJ needs at least one listed file and a staged GFIData.ini path from
                    // btnSelectFile_Click.
                    if (this.FileLists.Count > 0 && !string.IsNullOrEmpty(ZBWJAnBiaoPath))
                    {
                        this.btnNext.Enabled = true;
                        this.btnNext.BaseColor = this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                    }
                    else
                    {
                        this.btnNext.Enabled = false;
                        this.btnNext.BaseColor = this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
                    }
                }
            }
            else if (this.radioGCLX.Checked)
            {
                if (radioName == CheckMenu1.GCLX || string.IsNullOrEmpty(radioName))
                {
                    // GCLX needs at least one file and 案标内容.XML under AnBiaoTemplateFilePath, the
                    // same file BtnNext_Click copies.
                    if (this.FileLists.Count > 0 && System.IO.File.Exists(AnBiaoTemplateFilePath + "案标内容.XML"))
                    {
                        this.btnNext.Enabled = true;
                        this.btnNext.BaseColor = this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                    }
                    else
                    {
                        this.btnNext.Enabled = false;
                        this.btnNext.BaseColor = this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
                    }
                }
            }
            else if (this.radioZDY.Checked)
            {
                if (radioName == CheckMenu1.ZDY || string.IsNullOrEmpty(radioName))
                {
                    if (this.FileLists.Count > 0)
                    {
                        // ZDY accepts either TemplateData.xml or the file at iniPath; the early
                        // return keeps the disabled styling below from running.
                        if (System.IO.File.Exists(AnBiaoTemplateFilePath + "TemplateData.xml") || System.IO.File.Exists(iniPath))
                        {
                            this.btnNext.Enabled = true;
                            this.btnNext.BaseColor = this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
                            return;
                        }
                    }
                    // Reached when the file list is empty or neither data file exists.
                    this.btnNext.Enabled = false;
                    this.btnNext.BaseColor = this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
                }
            }
        }

        /// <summary>
        /// 判断文件名是否符合标准，如果是word声明保存 word的文件名不能包含@和#
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public virtual bool CheckFileName(string file)
        {
            // Only the name without its extension is checked.
            string fileguid = Path.GetFileNameWithoutExtension(file);
            string filename = Path.GetFileName(file);
            // ReplaceFileName producing a different string means the name contains characters it
            // rewrites; this check comes first, so a long name with such characters gets this
            // message.
            if (!ComFunction.ReplaceFileName(fileguid).Equals(fileguid))
            {
                MsgBox.ShowInformation("文件“" + filename + "”中名称中存在：:/?\"<>\\|等特殊字符，\r\n请修改后再打开文件！");
                return false;
            }
            else if (!ComFunction.ReplaceAndSubFileName(fileguid, 50).Equals(fileguid))
            {
                MsgBox.ShowInformation("文件“" + filename + "”中名称长度请控制在50个字符以内，\r\n请修改后再打开文件！");
                return false;
            }
            return true;
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            if (openFileDialogBox.ShowDialog() == DialogResult.OK)
            {
                // The label shows the chosen name before the name check, so a rejected name still
                // appears while ZBWJAnBiaoPath and the Next button keep their earlier state.
                btnSelectFile.Text = "重选文件";
                lblSelectFile.Visible = true;

                selFilePath = openFileDialogBox.FileName;
                lblSelectFile.Text = Path.GetFileName(selFilePath);

                //判断文件名是否符合标准，如果是word文件名不能包含@和#
                if (!CheckFileName(openFileDialogBox.FileName))
                {
                    return;
                }
                // The file is parsed into zBFileInfo.TmpPath, and the files found there afterwards
                // decide the outcome below.
                ZBFileInfo zBFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
                zBFileInfo.InitFormFile(selFilePath);
                zBFileInfo.SeparateZBFile();
                // TmpDoc.docx is checked first, so when it is present the file is rejected even if
                // GFIData.ini was also produced.
                if (System.IO.File.Exists(zBFileInfo.TmpPath + "\\TmpDoc.docx"))
                {
                    btnSelectFile.Text = "选择文件";

                    selFilePath = "";
                    lblSelectFile.Text = "";
                    ZBWJAnBiaoPath = "";
                    ZBWJPanelContent.Controls.Clear();
                    MsgBox.ShowInformation("您当前选择的招标文件不合格，请参考左侧要求重选或制作！");
                    return;
                }
                else if (System.IO.File.Exists(zBFileInfo.TmpPath + "\\GFIData.ini"))
                {
                    // code 来引用获取的招标文件标点配置文件是哪个类型，然后保存
                    ZBWJAnBiaoPath = zBFileInfo.TmpPath + "\\GFIData.ini";
                    // Loading the ini rebuilds the ZBWJ input fields that validateInfo later
                    // reads.
                    LoadAnBiaoContentXML(ZBWJAnBiaoPath, CheckMenu1.ZBWJ);
                }
                else
                {
                    // Neither file was produced: the selection is reset in the same way as a
                    // rejected file, but reported as a parse failure.
                    btnSelectFile.Text = "选择文件";

                    selFilePath = "";
                    lblSelectFile.Text = "";
                    ZBWJAnBiaoPath = "";
                    ZBWJPanelContent.Controls.Clear();
                    MsgBox.ShowError("解析招标文件失败！");
                }
                // Empty name re-evaluates the Next button for the currently checked mode.
                this.LoadbtnNext("");
                SourceForm.UpdatePrevStepStatus();
            }
        }

        private void LoadProjectData()
        {
            try
            {
                // Without an application guid there is nothing to query, so both drop-downs stay
                // as they are.
                if (string.IsNullOrEmpty(this.applicationguid))
                {
                    return;
                }

                prefectureallinfo prefectureallinfo = new Service_Platform(new Dictionary<string, object>()).getProjectTypeinfo(this.applicationguid);

                // 工程类型
                List<string> lstprojecttype = new List<string>();
                foreach (string sitem in prefectureallinfo.condition.projecttypelist)
                {
                    lstprojecttype.Add(sitem);
                }
                // The CommonStr.CHOOSE placeholder sits at index 0, ahead of the project types.
                lstprojecttype.Insert(0, CommonStr.CHOOSE);
                string value = "";
                // The previous text is saved before clearing so a reload keeps the user's choice;
                // on the first load index 0 is selected.
                if (this.ddlProjectType.Items.Count > 0)
                {
                    value = Convert.ToString(this.ddlProjectType.Text);
                }
                this.ddlProjectType.Items.Clear();
                this.ddlProjectType.InitByList(lstprojecttype);
                if (!string.IsNullOrEmpty(value))
                {
                    this.ddlProjectType.Text = value;
                }
                else
                {
                    this.ddlProjectType.SelectedIndex = 0;
                }

                // 行政地区
                List<string> lstxiaqu = new List<string>();
                foreach (xiaqu xq in prefectureallinfo.condition.xiaqulist)
                {
                    // Each region is listed as name and code joined by "-", e.g. name X with code
                    // 1 becomes "X-1".
                    lstxiaqu.Add(xq.xiaquname + "-" + xq.xiaqucode);
                }
                lstxiaqu.Insert(0, "全地区");
                string value2 = "";
                if (this.ddlXiaQu.Items.Count > 0)
                {
                    value2 = Convert.ToString(this.ddlXiaQu.SelectedValue);
                }
                this.ddlXiaQu.Items.Clear();
                this.ddlXiaQu.InitByList3(lstxiaqu);
                // Index 0 is "全地区", selected first; a previously chosen value is then set over it.
                this.ddlXiaQu.SelectedIndex = 0;
                if (!string.IsNullOrEmpty(value2))
                {
                    this.ddlXiaQu.SelectedValue = value2;
                }
                else
                {
                    this.ddlXiaQu.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the service call, only logs the message; if it happens
                // after the project list is rebuilt, the region list keeps its old items.
                Log.Error(ex.Message);
            }
        }
    }
}
