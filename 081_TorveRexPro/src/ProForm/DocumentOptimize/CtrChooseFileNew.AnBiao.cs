/*
 * Fetches a tender JSON from the platform or loads saved custom rules, and shows the matching
 * check points in one of three panels of this control. btnGetAnBiaoJson_Click saves the platform
 * reply as a file under the 工程量清单 folder of AnBiaoTemplateFilePath. It then passes that path to
 * LoadAnBiaoContentXML, which filters a catalog of check menus against the file's nodes and builds
 * a scrollable panel. RefreshAnBiaoData instead fills SourceForm.lstPoint from the ini JSON and
 * renders the ZDY panel from that list. The radioType string chooses the panel to fill and the
 * menu-list field that stores the filtered result. The JSON file must be written, and lstPoint
 * set, before LoadAnBiaoContentXML reads them.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Core;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.Service.TenderfileCheck;
using TorveRex.Bizlogic.@global;
using Alvorio.ZTBIntelligentEvaluation;
using TorveRex.Pro.ProForm.Input;
using TorveRex.Pro.ProForm.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorveRex.UI.AutoMsg;
using Alvorio.ZTB.QingBiao;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class CtrChooseFileNew : DSkinUserControl
    {
        /// <summary>
        /// If index 0 is selected in either dropdown, a prompt is shown and the method stops.
        /// Otherwise the platform is queried with applicationguid, the project type text and the
        /// region value, and a non-empty reply is rendered into GCLXPanelContent.
        /// </summary>
        private void btnGetAnBiaoJson_Click(object sender, EventArgs e)
        {
            if (ddlProjectType.SelectedIndex == 0 || ddlXiaQu.SelectedIndex == 0)
            {
                MsgBox.ShowInformation("请选择项目类型和行政区划！");
                return;
            }

            // With no applicationguid the method returns without any message.
            if (string.IsNullOrEmpty(applicationguid)) { return; }

            string parameter1 = "";
            parameter1 = applicationguid;
            Service_Platform platForm = new Service_Platform(new Dictionary<string, object>());
            string s = platForm.getAnBiaoJson(parameter1, Convert.ToString(ddlProjectType.Text), Convert.ToString(ddlXiaQu.SelectedValue));

            if (string.IsNullOrEmpty(s))
            {
                // On an empty reply, GCLXAnBiaoPath and the panel are reset before the folder is
                // passed to TruncateDirPath, so later steps get no path from an earlier fetch.
                GCLXAnBiaoPath = "";
                GCLXPanelContent.Controls.Clear();
                MsgBox.ShowInformation("在【一体化标书/数据传输/自治区价格成果文件上传】菜单中没有配置相应的项目类型、品目码和行政区划！");
                DirectoryOpi.TruncateDirPath(AnBiaoTemplateFilePath + "\\工程量清单\\", true);
                LoadbtnNext("GCLXPanelContent");
                return;
            }

            string anBiaoJsonPath = AnBiaoTemplateFilePath + "\\工程量清单\\anBiaoJson.json";
            // The folder is created on first use, so WriteAllText below has a directory to write
            // into.
            if (!Directory.Exists(AnBiaoTemplateFilePath + "\\工程量清单\\"))
            {
                Directory.CreateDirectory(AnBiaoTemplateFilePath + "\\工程量清单\\");
            }
            // WriteAllText with no encoding argument writes UTF-8, which matches the UTF8 reads
            // that follow.
            File.WriteAllText(anBiaoJsonPath, s);
            GCLXAnBiaoPath = anBiaoJsonPath;
            try
            {
                // This parse only tests the file and its result is discarded. If it fails, the
                // catch repeats the empty-reply cleanup, even though the file was already written
                // and the path already set.
                JSONHelper.DeserializeObject<QBCheckResult>(File.ReadAllText(anBiaoJsonPath, Encoding.UTF8));
            }
            catch
            {
                GCLXAnBiaoPath = "";
                GCLXPanelContent.Controls.Clear();
                MsgBox.ShowInformation("项目类别、品目码和行政区划配置存在错误！请联系系统管理员!");
                DirectoryOpi.TruncateDirPath(AnBiaoTemplateFilePath + "\\工程量清单\\", true);
                LoadbtnNext("GCLXPanelContent");
                return;
            }
            // On success the same file is parsed again inside LoadAnBiaoContentXML, this time to
            // build the panel.
            LoadAnBiaoContentXML(GCLXAnBiaoPath, "GCLXPanelContent");

            // The success path calls LoadbtnNext with an empty string, while both failure paths
            // pass "GCLXPanelContent".
            LoadbtnNext("");
            SourceForm.UpdatePrevStepStatus();
        }

        /// <summary>
        /// 编辑规则
        /// </summary>
        public virtual void btnEditZDY_MouseClick(object sender, MouseEventArgs e)
        {
            // ShowDialog is modal, so RefreshAnBiaoData runs only after the rule dialog closes and
            // reads whatever rule files exist at that moment.
            frmChooseRule ruleForm = new frmChooseRule();
            ruleForm.Height = 1000;
            ruleForm.Width = 1500;
            ruleForm.SourceForm = SourceForm;
            ruleForm.TemplateFilePath = AnBiaoTemplateFilePath;
            ruleForm.ShowDialog(this);

            RefreshAnBiaoData();

            SourceForm.UpdatePrevStepStatus();
        }

        /// <summary>
        /// Checks the rule sources in order. If tmpZdyAniaoInput.json exists and lstPoint is
        /// non-null, the ZDY panel is rendered straight away. Otherwise, if iniPath exists, it is
        /// parsed into lstPoint first. Last, the tip label and button text are set from the panel's
        /// control count.
        /// </summary>
        protected virtual void RefreshAnBiaoData()
        {
            //判断自定义中是否有规则  
            if (File.Exists(AnBiaoTemplateFilePath + "\\tmpZdyAniaoInput.json") && SourceForm.lstPoint != null)
            {
                LoadAnBiaoContentXML("", "ZDYPanelContent");
            }
            else if (File.Exists(iniPath))
            {
                string json = File.ReadAllText(iniPath);
                //检测json的版本
                if (json.StartsWith("{\"version\"") && json.Contains("\"lstCheck\":["))
                {
                    OptimizeFormatIni optimizeFormatIni = JSONHelper.DeserializeObject<OptimizeFormatIni>(json);
                    //提取设置位置的值，看看是否支持当前版本号
                    if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion) && BasicDB.Instance.OptimizeFormatVersion != optimizeFormatIni.version)
                    {
                        File.Delete(iniPath);
                    }
                    else
                    {
                        //满足情况的将优化格式信息付给lstPoint
                        SourceForm.lstPoint = optimizeFormatIni.lstCheck;
                    }
                }
                else
                {
                    // The legacy format, a bare CheckPoint list, is accepted only when no
                    // OptimizeFormatVersion is configured. With a configured version the file is
                    // deleted instead.
                    if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
                    {
                        File.Delete(iniPath);
                    }
                    else
                    {
                        //兼容2022年12月7日前使用的优化格式的最后一版 iniPath原始
                        SourceForm.lstPoint = JSONHelper.DeserializeObject<List<CheckPoint>>(json);
                    }
                }
                // This render also runs after a deletion, using whatever lstPoint already held. If
                // lstPoint is null, LoadAnBiaoContentXML returns before touching the panel.
                LoadAnBiaoContentXML("", "ZDYPanelContent");
            }
            lblZDYtip.Visible = false;
            //线判断是否有配置规则 若没有则提示
            if (ZDYPanelContent.Controls.Count == 0)
            {
                lblZDYtip.Visible = true;
                btnEditZDY.Text = "配置规则";
            }

            LoadbtnNext("ZDYPanelContent");
        }
        /// <param name="anbiaopath">招标文件的 分析格式</param>
        public virtual void LoadAnBiaoContentXML(string anbiaopath, string radioType)
        {
            List<CheckMenu1> tempMenu1List = new List<CheckMenu1>();

            // These take the size of the target panel. For an unknown radioType they stay 0, but
            // the method returns before using them.
            int PanelHeight = 0;
            int PanelWidth = 0;
            if (radioType == "ZBWJPanelContent")
            {
                PanelWidth = ZBWJPanelContent.Width;
                PanelHeight = ZBWJPanelContent.Height;
            }
            else if (radioType == "GCLXPanelContent")
            {
                PanelWidth = GCLXPanelContent.Width;
                PanelHeight = GCLXPanelContent.Height;
            }
            else if (radioType == "ZDYPanelContent")
            {
                PanelWidth = ZDYPanelContent.Width;
                PanelHeight = ZDYPanelContent.Height;
            }


            if (radioType == "ZBWJPanelContent" || radioType == "GCLXPanelContent")
            {
                if (!string.IsNullOrEmpty(anbiaopath))
                {
                    QBCheckResult SourceQBCheckResult = JSONHelper.DeserializeObject<QBCheckResult>(File.ReadAllText(anbiaopath, Encoding.UTF8));
                    foreach (var item in new Service_Optimize().GetCheckShowPoints())
                    {
                        CheckMenu1 tempItem = new CheckMenu1();
                        tempItem.目录名 = item.目录名;
                        List<CheckMenu2> tempChildrenCheckMenu2 = new List<CheckMenu2>();

                        foreach (var items in item.二级目录)
                        {
                            CheckMenu2 tempItems = new CheckMenu2();
                            tempItems.目录名 = items.目录名;
                            List<CheckPoint> tempChildrenCheckPoint = new List<CheckPoint>();

                            foreach (var itembiao in SourceQBCheckResult.anbiaoformat.sites)
                            {
                                foreach (QBCheckResultItemNode itembiaoChild in itembiao.nodes)
                                {
                                    // This is a substring match against only the first catalog
                                    // check point's code. For example, the catalog code "4.1"
                                    // matches the node codes "4.1.5", "4.1.17" and also "14.1".
                                    if (itembiaoChild.NodeCode.Contains(items.检测点[0].NodeCode))
                                    {
                                        CheckPoint checkPoint = new CheckPoint();
                                        checkPoint.NodeValue = itembiaoChild.NodeValue;
                                        checkPoint.NodeCode = itembiaoChild.NodeCode;
                                        checkPoint.NodeName = itembiaoChild.NodeName;
                                        checkPoint.IsRenGong = itembiaoChild.isRenGong;
                                        tempChildrenCheckPoint.Add(checkPoint);
                                    }
                                }
                            }
                            // Second-level entries with no matches are dropped, and first-level
                            // entries with no surviving children are dropped at the next check, so
                            // only populated groups are drawn.
                            if (tempChildrenCheckPoint.Count > 0)
                            {
                                tempItems.检测点 = tempChildrenCheckPoint;
                                tempChildrenCheckMenu2.Add(tempItems);
                            }


                        }
                        if (tempChildrenCheckMenu2.Count > 0)
                        {
                            tempItem.二级目录 = tempChildrenCheckMenu2;
                            tempMenu1List.Add(tempItem);
                        }
                    }
                }
            }
            else
            {
                // The ZDY branch runs only while radioZDY is checked. Otherwise the list stays
                // empty and the method returns at the count check.
                if (radioZDY.Checked && radioType == "ZDYPanelContent")
                {
                    List<CheckMenu1> CheckPoints = new Service_Optimize().GetCheckPoints();
                    List<CheckPoint> checkpoints = SourceForm.lstPoint;
                    if (checkpoints == null) { return; }

                    //挨个循环抽取
                    foreach (CheckMenu1 item in CheckPoints)
                    {
                        CheckMenu1 tempItem = new CheckMenu1();
                        tempItem.目录名 = item.目录名;
                        List<CheckMenu2> tempChildrenCheckMenu2 = new List<CheckMenu2>();
                        foreach (CheckMenu2 items in item.二级目录)
                        {
                            CheckMenu2 tempItems = new CheckMenu2();
                            tempItems.目录名 = items.目录名;
                            List<CheckPoint> tempChildrenCheckPoint = new List<CheckPoint>();
                            foreach (CheckPoint checkpoint in checkpoints)
                            {
                                // The check point's code is searched for in the serialized JSON
                                // text of the whole catalog list. Any occurrence counts, so "4.1"
                                // also matches a catalog entry whose text contains "4.1.17".
                                if (JSONHelper.JsonSerializer(items.检测点).Contains(checkpoint.NodeCode))
                                {
                                    CheckPoint tempCheckpoint = new CheckPoint();
                                    tempCheckpoint.NodeValue = checkpoint.NodeValue;
                                    tempCheckpoint.NodeCode = checkpoint.NodeCode;
                                    tempCheckpoint.NodeName = checkpoint.NodeName;
                                    tempCheckpoint.IsRenGong = checkpoint.IsRenGong;
                                    tempChildrenCheckPoint.Add(tempCheckpoint);
                                }

                            }
                            if (tempChildrenCheckPoint.Count > 0)
                            {
                                tempItems.检测点 = tempChildrenCheckPoint;
                                tempChildrenCheckMenu2.Add(tempItems);
                            }

                        }
                        if (tempChildrenCheckMenu2.Count > 0)
                        {
                            tempItem.二级目录 = tempChildrenCheckMenu2;
                            tempMenu1List.Add(tempItem);
                        }

                    }
                }
            }

            // When nothing matched, the method returns here and leaves the target panel and its
            // menu-list field unchanged.
            if (tempMenu1List.Count == 0) return;

            DSkinNewPanel Panelall = new DSkinNewPanel();
            Panelall.BackColor = Color.Transparent;
            Panelall.Margin = new Padding(0, 0, 0, 0);
            Panelall.Padding = new Padding(0, 0, 0, 10);
            // The new panel is 20px shorter than the host panel and scrolls when its content
            // overflows.
            Panelall.Size = new Size(PanelWidth, PanelHeight - 20);
            Panelall.AutoSize = false;
            Panelall.AutoScroll = true;//区域的滚动条自行判断

            int groupY111 = 0;

            // For file-based panels, input rows for nodes 4.1.5 and 4.1.17 are placed first, 40px
            // each, so groupY111 is 0, 40 or 80 before the menus are drawn. The file is read and
            // parsed a second time here.
            if (radioType == "ZBWJPanelContent" || radioType == "GCLXPanelContent")
            {
                foreach (var item in JSONHelper.DeserializeObject<QBCheckResult>(File.ReadAllText(anbiaopath, Encoding.UTF8)).anbiaoformat.sites)
                {
                    foreach (var item1 in item.nodes)
                    {
                        if (item1.NodeCode == "4.1.5" || item1.NodeCode == "4.1.17")
                        {
                            InputCheckNode check = new InputCheckNode(item1.NodeName);
                            check.Name = radioType + "_" + item1.NodeCode;
                            check.Size = new Size(Panelall.Width - 40, 40);
                            check.Location = new Point(20, groupY111);
                            //判断是否有值
                            if (ZBWJPanelContent.Controls.Find(radioType + "_" + item1.NodeCode, true).Length > 0)
                            {
                                if (!string.IsNullOrEmpty(((InputCheckNode)ZBWJPanelContent.Controls.Find(radioType + "_" + item1.NodeCode, true)[0]).getValue()))
                                {
                                    check.setText(((InputCheckNode)ZBWJPanelContent.Controls.Find(radioType + "_" + item1.NodeCode, true)[0]).getValue());
                                }

                            }
                            Panelall.Controls.Add(check);
                            groupY111 += 40;
                        }
                    }
                }
            }

            foreach (var item in tempMenu1List)
            {
                // A 20px gap goes before each first-level heading, except when y is exactly 0 or
                // 80. For example, after two input rows y is 80, so the first heading sits
                // directly below them, while y=40 gives 60.
                if (groupY111 == 0)
                {

                }
                else if (groupY111 == 80)
                {

                }
                else
                {
                    groupY111 += 20;
                }
                DSkinLabel Label1 = new DSkinLabel();
                Label1.Font = new Font("Microsoft YaHei", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
                Label1.ForeColor = Color.FromArgb(51, 51, 51);
                Label1.TextAlign = ContentAlignment.MiddleLeft;
                Label1.Size = new Size(Panelall.Width - 40, 30);
                Label1.Location = new Point(20, groupY111);
                Label1.AutoSize = false;
                Label1.Text = item.目录名;
                Label1.TextAlign = ContentAlignment.MiddleLeft;
                Panelall.Controls.Add(Label1);// 一级目录
                groupY111 += 30;
                // Counts the second-level blocks so that every block except the first in a group
                // gets a 20px gap above it.
                int ErJiCountPaiXu = 0;
                foreach (var items in item.二级目录)
                {
                    ErJiCountPaiXu++;
                    if (ErJiCountPaiXu != 1)
                    {
                        groupY111 += 20;
                    }
                    DSkinPanel ChildPanel = new DSkinPanel();
                    ChildPanel.BackColor = Color.White;
                    ChildPanel.Location = new Point(20, groupY111);
                    ChildPanel.AutoSize = false;
                    DSkinLabel Label2 = new DSkinLabel();
                    Label2.Font = new Font("Microsoft YaHei", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
                    Label2.ForeColor = Color.FromArgb(51, 51, 51);
                    Label2.TextAlign = ContentAlignment.MiddleLeft;
                    Label2.Location = new Point(15, 0);
                    // ChildPanel's size is not set until after its labels are counted, so this
                    // label width comes from the panel's size at construction.
                    Label2.Size = new Size(ChildPanel.Width - 15, 30);
                    Label2.AutoSize = false;
                    Label2.Text = items.目录名;
                    ChildPanel.Controls.Add(Label2);//二级目录
                                                    //第二级目录
                    groupY111 += 30;
                    DSkinFlowLayoutPanel banner = new DSkinFlowLayoutPanel();
                    banner.Location = new Point(15, 40);
                    banner.AutoSize = false;
                    banner.AutoSizeMode = AutoSizeMode.GrowOnly;

                    int labelNum = 0;
                    foreach (var subItem in items.检测点)
                    {
                        Label l1 = new Label();
                        l1.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
                        l1.ForeColor = Color.FromArgb(51, 51, 51);
                        l1.BackColor = Color.FromArgb(240, 244, 255);
                        l1.Padding = new Padding(0, 5, 0, 5);
                        l1.TextAlign = ContentAlignment.MiddleCenter;
                        l1.Margin = new Padding(20, 0, 0, 10);
                        // Three labels fit per row: the width is (Panelall.Width − 140) / 3 with
                        // integer division. For example, a width of 740 gives 200px per label.
                        l1.Size = new System.Drawing.Size((Panelall.Width - 40 - 100) / 3, 30);
                        l1.AutoSize = false;
                        l1.AutoEllipsis = true;
                        l1.Text = subItem.NodeName + ":" + subItem.NodeValue;
                        // Label text rules: a value of "1" shows the name only. A value starting
                        // with {"version" shows name:NodeValue read from that JSON, and a failed
                        // parse keeps name:value. An empty value shows the name only. Anything
                        // else shows name:value.
                        if (subItem.NodeValue == "1")
                        {
                            l1.Text = subItem.NodeName;
                        }
                        //将检测点字符代码翻译外显 20230320
                        if (!string.IsNullOrEmpty(subItem.NodeValue) && subItem.NodeValue != "1" && subItem.NodeValue != "0" && subItem.NodeValue.StartsWith("{\"version\""))
                        {
                            try
                            {
                                Dictionary<string, string> ditionary = JSONHelper.DeserializeObject<Dictionary<string, string>>(subItem.NodeValue);
                                l1.Text = subItem.NodeName + ":" + ditionary["NodeValue"];
                            }
                            catch
                            {

                            }
                        }
                        //修复配置点为空，没有值，冒号后面为空问题
                        if (string.IsNullOrEmpty(subItem.NodeValue))
                        {
                            l1.Text = subItem.NodeName;
                        }
                        banner.Controls.Add(l1);
                        labelNum++;
                    }
                    // The row count is labelNum / 3 rounded up. For example, 7 labels give 3 rows,
                    // so y advances 120 and the child panel is 40 + 120 = 160px tall, with 40px
                    // for the heading area above the banner.
                    int up = labelNum % 3 > 0 ? labelNum / 3 + 1 : labelNum / 3;
                    groupY111 += 40 * up;
                    ChildPanel.Size = new Size(Panelall.Width - 40, 40 + 40 * up);
                    banner.Size = new Size(ChildPanel.Width - 15, 40 * up);
                    ChildPanel.Controls.Add(banner);
                    Panelall.Controls.Add(ChildPanel);
                }
            }
            // The menu list is stored, styled and swapped into the target panel only here, after
            // the whole panel is built, replacing the panel's earlier content.
            if (radioType == "ZBWJPanelContent")
            {
                ZBWJaniBiaoMenuList = tempMenu1List;
                SetControlsStyle(Panelall);
                ZBWJPanelContent.Controls.Clear();
                ZBWJPanelContent.Controls.Add(Panelall);

            }
            else if (radioType == "GCLXPanelContent")
            {
                GCLXaniBiaoMenuList = tempMenu1List;
                SetControlsStyle(Panelall);
                GCLXPanelContent.Controls.Clear();
                GCLXPanelContent.Controls.Add(Panelall);

            }
            else if (radioType == "ZDYPanelContent")
            {
                ZDYaniBiaoMenuList = tempMenu1List;
                // A non-empty ZDY result switches the button text from 配置规则 to 编辑规则.
                btnEditZDY.Text = "编辑规则";
                SetControlsStyle(Panelall);
                ZDYPanelContent.Controls.Clear();
                ZDYPanelContent.Controls.Add(Panelall);
            }
        }

        /// <summary>
        /// Styles the panel's vertical scrollbar: 12px wide, rounded, no arrows, transparent track,
        /// a grey thumb that turns blue on hover and press.
        /// </summary>
        public void SetControlsStyle(DSkinNewPanel Panelall)
        {
            Panelall.DSkinVScrollBar.Fillet = true;
            Panelall.DSkinVScrollBar.ShowArrow = false;
            Panelall.DSkinVScrollBar.BackColor = Color.Transparent;
            Panelall.DSkinVScrollBar.Width = 12;
            Panelall.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(220, 225, 234);
            Panelall.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            Panelall.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
        }

        /// <summary>
        /// Disposes the designer's components container only when disposing is true, then lets the
        /// base control release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
