/*
 * A wizard step control that lets the user pick the check points for document optimization and
 * passes the choice on to the next step. On load it asks the optimize service for a two-level
 * menu, builds a tree on the left and one CtrRuleItem per top-level entry on the right, then
 * restores earlier choices from SourceForm or from an ini file in the startup folder. Clicking a
 * tree node scrolls the right panel to the matching control. Next validates the choice, may save
 * it to the ini file, splits the Xmmc and Gcmc values into SourceForm.dicDW, writes a rule JSON
 * file and raises btnNextClick. SourceForm must be assigned before Load, because LoadControl reads
 * it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using Newtonsoft.Json;
using System.Linq;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    /// <summary>
    /// Selection step whose state lives in SourceForm.dicDW and SourceForm.lstPoint, so the choices
    /// survive moving back and forth between steps.
    /// </summary>
    public class CtrChooseRule : DSkin.Controls.DSkinUserControl
    {

        /// <summary>
        /// Raised at the end of BtnNext_Click, only after every check has passed and the rule file
        /// is written.
        /// </summary>
        public event EventHandler btnNextClick;

        public event EventHandler btnBackClick;

        /// <summary>
        /// Joined directly with a relative folder name in BtnNext_Click, so it must end with a path
        /// separator.
        /// </summary>
        public string TemplateFilePath;
        /// <summary>
        /// Holds either a bare JSON array of CheckPoint or an object of the form
        /// {"version":...,"lstCheck":[...]}, depending on whether BasicDB has an
        /// OptimizeFormatVersion.
        /// </summary>
        public string iniPath;//格式设置的ini文件路径  

        /// <summary>
        /// Owning form; this control reads and replaces its dicDW and lstPoint and calls FinishLoad
        /// and UpdatePrevStepStatus on it.
        /// </summary>
        public frmDocumentOptimize SourceForm;
        /// <summary>
        /// Replaced on every LoadControl; BindTree and BindCheck both build their controls from it.
        /// </summary>
        public List<CheckMenu1> menuList;

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinTreeView treeCheckPoint;
        private DSkin.Controls.DSkinPanel pnlCheckPoint;
        private DSkin.Controls.DSkinPanel pnlPoint;
        private DSkin.Controls.DSkinPanel pnlButton;
        private TalreNex.Controls.WhiteBlueButton btnBack;
        private TalreNex.Controls.BlueButton btnNext;
        private DSkin.Controls.ControlHost controlHost1;

        private delegate void loadDelegate();

        public CtrChooseRule()
        {
            InitializeComponent();
            iniPath = Application.StartupPath + "\\EPTBTool_定值性指标.ini";
            pnlPoint.AutoScroll = true;
        }

        private void CtrChooseRule_Load(object sender, EventArgs e)
        {
            BindPoint();
        }

        public void BindPoint()
        {
            LoadControl();
        }

        private void InvokeLoadControl()
        {
            LoadControl();
        }

        /// <summary>
        /// Marshals itself onto the UI thread with Invoke when needed. BindTree and BindCheck must
        /// run before LoadInit, because LoadInit finds the controls they create by name.
        /// </summary>
        private void LoadControl()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InvokeLoadControl));
            }
            else
            {
                if (SourceForm.dicDW == null)
                {
                    // Both keys are seeded so the ContainsKey checks in LoadInit succeed on a
                    // first visit.
                    SourceForm.dicDW = new Dictionary<string, string> { { "Xmmc", "" }, { "Gcmc", "" } };
                }
                var os = TBContext.Instance.GetExtType<TorveRex.Bizlogic.Service.Service_Optimize>();
                menuList = os.GetCheckPoints();
                BindTree();
                BindCheck();
                LoadInit();
                SourceForm.FinishLoad();
            }
        }

        //加载左侧目录树
        private void BindTree()
        {
            treeCheckPoint.Nodes.Clear();
            treeCheckPoint.Visible = true;
            foreach (var item in menuList)
            {
                DSkin.Controls.DSkinTreeViewNode childNode = new DSkin.Controls.DSkinTreeViewNode();

                childNode.Text = item.目录名;
                foreach (var citem in item.二级目录)
                {
                    DSkin.Controls.DSkinTreeViewNode childNode1 = new DSkin.Controls.DSkinTreeViewNode();
                    childNode1.Text = citem.目录名;
                    childNode.Nodes.Add(childNode1);
                }

                treeCheckPoint.Nodes.Add(childNode);
            }
            treeCheckPoint.ExpandAll();
        }

        //加载右侧控件
        private void BindCheck()
        {
            pnlPoint.Controls.Clear();
            // Adds entries from last to first. With Dock = Top, the last-added control is stacked
            // topmost, so the panel shows menuList in its original order: for three entries,
            // adding 2, 1, 0 puts entry 0 at the top.
            for (int i = menuList.Count; i > 0; i--)
            {
                var v = menuList[i - 1];
                CtrRuleItem item = new CtrRuleItem();
                // TreeCheckPoint_NodeClick finds this control again through this name prefix plus
                // the node text.
                item.Name = "CtrRuleItem" + v.目录名;
                item.checkMenu = v;
                item.Dock = DockStyle.Top;
                pnlPoint.Controls.Add(item);
            }

        }

        //加载初始化选项
        private void LoadInit()
        {
            // The ini file is read only when the form has no selection yet, so a selection kept
            // from an earlier visit is never overwritten by the file.
            if (SourceForm.lstPoint == null)
            {
                if (File.Exists(iniPath))
                {

                    var strJSON = File.ReadAllText(iniPath);
                    // A text starting with {"version":" and containing "lstCheck" is treated as
                    // the versioned format; anything else is read as a bare CheckPoint array.
                    if(strJSON.StartsWith(@"{""version"":""") && strJSON.Contains(@""",""lstCheck"":"))
                    {
                        var dt = JSONHelper.DeserializeObject<OptimizeFormatIni>(strJSON);

                        // If the application has a version and it differs from the stored one, the
                        // file is deleted and lstPoint stays null, so nothing is restored. With no
                        // application version, the stored list is used whatever its version.
                        if(!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion) && BasicDB.Instance.OptimizeFormatVersion!=dt.version)
                        {
                            File.Delete(iniPath);
                        }
                        else
                        {
                            SourceForm.lstPoint = dt.lstCheck;
                        }
                    }
                    else
                    {
                        // A legacy bare array is discarded once the application has a version, and
                        // parsed only when it has none.
                        if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
                        {
                            File.Delete(iniPath);
                        }
                        else
                        {
                            SourceForm.lstPoint = JSONHelper.DeserializeObject<List<TorveRex.Bizlogic.Entities.CheckPoint>>(strJSON);
                        }
                    }
                    
                }
            }
            if (SourceForm.lstPoint != null)
            {
                foreach (var v in SourceForm.lstPoint)
                {
                    // The search is recursive, so it reaches controls nested inside each
                    // CtrRuleItem. Codes with no matching control are skipped.
                    Control[] cs = pnlPoint.Controls.Find("flp" + v.NodeCode, true);
                    if (cs.Length > 0)
                    {
                        (cs[0] as DdlPointTemplate).setValue(v.NodeValue);
                    }
                }
                // Xmmc and Gcmc are restored from dicDW rather than lstPoint, because
                // BtnNext_Click moves them out of the list.
                if (SourceForm.dicDW.ContainsKey("Xmmc") && !string.IsNullOrEmpty(SourceForm.dicDW["Xmmc"]))
                {
                    Control[] cs = pnlPoint.Controls.Find("ddlXmmc", true);
                    if (cs.Length > 0)
                    {
                        (cs[0] as DdlPointTemplate).setValue(SourceForm.dicDW["Xmmc"]);
                    }
                }
                if (SourceForm.dicDW.ContainsKey("Gcmc") && !string.IsNullOrEmpty(SourceForm.dicDW["Gcmc"]))
                {
                    Control[] cs = pnlPoint.Controls.Find("ddlGcmc", true);
                    if (cs.Length > 0)
                    {
                        (cs[0] as DdlPointTemplate).setValue(SourceForm.dicDW["Gcmc"]);
                    }
                }
            }
        }

        //根据左侧目录 定位选中控件
        private void TreeCheckPoint_NodeClick(object sender, DSkin.Controls.DSkinTreeViewNodeClickEventArgs e)
        {
            // Second-level nodes are matched first through the "flp" prefix; if that finds
            // nothing, the top-level CtrRuleItem name is tried.
            string v = treeCheckPoint.SelectedNode.Text;
            string flpName = "flp" + v;
            Control[] cs = pnlPoint.Controls.Find(flpName, true);
            if (cs.Length > 0)
            {
                // Adds three levels of Location.Y, then subtracts AutoScrollPosition.Y, which
                // WinForms keeps at zero or below, to get an offset within the scrolled content.
                int deltaY = cs[0].Location.Y + cs[0].Parent.Location.Y + cs[0].Parent.Parent.Location.Y - pnlPoint.AutoScrollPosition.Y;
                // With a client height of 613, a target at 400 is below the 513 threshold, so the
                // panel scrolls to the top. A target at 800 scrolls to 800 plus its height plus
                // 50, which leaves it in view.
                if (deltaY < pnlPoint.ClientSize.Height - 100)
                    deltaY = 0;
                else
                    deltaY += cs[0].Height + 50;

                pnlPoint.AutoScrollPosition = new Point(0, deltaY);
                // Returns so the CtrRuleItem fallback runs only when no "flp" control matched.
                return;
            }

            flpName = "CtrRuleItem" + v;
            cs = pnlPoint.Controls.Find(flpName, true);
            if (cs.Length > 0)
            {
                int deltaY = cs[0].Location.Y - pnlPoint.AutoScrollPosition.Y;
                if (deltaY < pnlPoint.ClientSize.Height - 100)
                    deltaY = 0;
                else
                    deltaY += cs[0].Height + 50;
                pnlPoint.AutoScrollPosition = new Point(0, deltaY);
            }
        }

        private void CtrChooseRule_SizeChanged(object sender, EventArgs e)
        {
            // Sizes pnlPoint to the sum of its children's heights, so the outer scrolling panel
            // can cover all rule items.
            int totalHeight = 0;
            foreach (Control c in pnlPoint.Controls)
            {
                totalHeight += c.Height;
            }

            pnlPoint.Height = totalHeight;


        }


        //下一步
        private void BtnNext_Click(object sender, EventArgs e)
        {
            Control[] cs = pnlPoint.Controls.Find("ddlXmmc", true);
            if (cs.Length > 0)
            {
                // Both dropdowns must pass SpecialCheck. The prompt takes the field name from the
                // CheckPoint stored in the control's Tag.
                if (!(cs[0] as DdlPointTemplate).SpecialCheck())
                {
                    MsgBox.ShowInformation("请先选择【" + ((CheckPoint)cs[0].Tag).NodeName + "】！");
                    return;
                }
            }
            cs = pnlPoint.Controls.Find("ddlGcmc", true);
            if (cs.Length > 0)
            {
                if (!(cs[0] as DdlPointTemplate).SpecialCheck())
                {
                    MsgBox.ShowInformation("请先选择【" + ((CheckPoint)cs[0].Tag).NodeName + "】！");
                    return;
                }
            }
            
            List<CheckPoint> lstCheck = new List<CheckPoint>();
            Dictionary<string, string> dicDW = new Dictionary<string, string> { { "Xmmc", "" }, { "Gcmc", "" } };
            foreach (Control c in pnlPoint.Controls)
            {
                if (c is CtrRuleItem)
                {
                    var r = (c as CtrRuleItem).GetCheckedPoint();
                    lstCheck.AddRange(r);
                }
            }
            if (lstCheck.Count == 0)
            {
                MsgBox.ShowInformation("请先选择校验点！");
                return;
            }
            // Serialized the same way as in SaveDefault, so that an unchanged selection gives text
            // identical to the saved file.
            string strJSON = JSONHelper.JsonSerializer(lstCheck);

            //存到版本里
            var ExistIni = "";
            if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
            {
                //存版本 
                strJSON = "{\"version\":\"" + BasicDB.Instance.OptimizeFormatVersion + "\",\"lstCheck\":" + strJSON + "}";
            }
            if (File.Exists(iniPath))
            {
                var oldStr = File.ReadAllText(iniPath);
                ExistIni = oldStr;
            }
            // The comparison is on the exact file text, and a missing file counts as empty text,
            // so the prompt appears then too. Cancel aborts the step, Yes writes the file, and any
            // other answer continues without saving.
            if (strJSON!=ExistIni)
            {
                var result = MsgBox.ShowChooseHandle("评分格式可能发生改变，已不符合当前的校验规则，是否保存？", null, "确定", "忽略", "取消");
                if (result == DialogResult.Cancel)
                    return;
                else if (result == DialogResult.Yes)
                {
                    File.WriteAllText(iniPath, strJSON);
                }
            }

            // Xmmc and Gcmc are moved out of the list into dicDW, so lstPoint holds only the
            // ordinary check points.
            var dw1 = lstCheck.Find(p => p.NodeCode == "Xmmc");
            if (dw1 != null)
            {
                dicDW["Xmmc"] = dw1.NodeValue;
                lstCheck.Remove(dw1);
            }
            var dw2 = lstCheck.Find(p => p.NodeCode == "Gcmc");
            if (dw2 != null)
            {
                dicDW["Gcmc"] = dw2.NodeValue;
                lstCheck.Remove(dw2);
            }
            // Equals compares references here, and dicDW was just created, so UpdatePrevStepStatus
            // runs every time execution reaches this point.
            if (SourceForm.dicDW == null || !SourceForm.dicDW.Equals(dicDW) || SourceForm.lstPoint == null || !SourceForm.lstPoint.Equals(lstCheck))
            {
                SourceForm.UpdatePrevStepStatus();
            }
            SourceForm.dicDW = dicDW;
            SourceForm.lstPoint = lstCheck;
            //组装检测点规则供测试检验
            string jsonPath = TemplateFilePath + @"配置\优化文档选择标签规则.ini";
            List<Dictionary<string, string>> lstdt = new List<Dictionary<string, string>>();
            foreach (var v in lstCheck)
            {
                string b = v.NodeValue;
                // An empty Input or Area value is written as a fixed token instead of an empty
                // string.
                if (v.Type == "Input" && string.IsNullOrEmpty(b)) b = "[UNICODE]&[#20]";
                if (v.Type == "Area" && string.IsNullOrEmpty(b)) b = "[UNICODE]&[#20]";
                Dictionary<string, string> dt = new Dictionary<string, string>{
                    {"RelatedText",b},
                    {"RelatedName",v.NodeName},
                    {"SignCA",v.IsRenGong},
                    {"RelatedCode",v.NodeCode}
                };
                lstdt.Add(dt);
            }
            // The resulting JSON has the shape
            // {"optimize":{"Instances":[{"Configs":[...],"ExtendOption":""}]}}, with one Configs
            // entry per remaining check point.
            var obj = new Dictionary<string, object> { { "Configs", lstdt }, { "ExtendOption", "" } };
            var objs = new List<object>();
            objs.Add(obj);
            var reInstacne = new Dictionary<string, object> { { "Instances", objs } };
            string v1 = JSONHelper.JsonSerializer(new Dictionary<string, object> { { "optimize", reInstacne } });

            File.WriteAllText(jsonPath, v1);

            if (btnNextClick != null)
                btnNextClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always resets SourceForm.dicDW to empty values, even when NeedHandle is false; only when
        /// it is true are dicDW and lstPoint filled from the current choices.
        /// </summary>
        private void GetAllCheckedPoint(bool NeedHandle=true)
        {
            List<CheckPoint> lstCheck = new List<CheckPoint>();
            SourceForm.dicDW = new Dictionary<string, string> { { "Xmmc", "" }, { "Gcmc", "" } };
            foreach (Control c in pnlPoint.Controls)
            {
                if (c is CtrRuleItem)
                {
                    var r = (c as CtrRuleItem).GetCheckedPoint();
                    lstCheck.AddRange(r);
                }
            }
            if (NeedHandle)
            {
                var dw1 = lstCheck.Find(p => p.NodeCode == "Xmmc");
                if (dw1 != null)
                {
                    SourceForm.dicDW["Xmmc"] = dw1.NodeValue;
                    lstCheck.Remove(dw1);
                }
                var dw2 = lstCheck.Find(p => p.NodeCode == "Gcmc");
                if (dw2 != null)
                {
                    SourceForm.dicDW["Gcmc"] = dw2.NodeValue;
                    lstCheck.Remove(dw2);
                }
                SourceForm.lstPoint = lstCheck;
            }
        }


        //另保存为默认
        public void SaveDefault()
        {
            // Writes the selection as the new default without any prompt and without changing
            // SourceForm. Xmmc and Gcmc stay in the saved list, which is why LoadInit can restore
            // them through "flp" names.
            List<CheckPoint> lstCheck = new List<CheckPoint>();
            foreach (Control c in pnlPoint.Controls)
            {
                if (c is CtrRuleItem)
                {
                    var r = (c as CtrRuleItem).GetCheckedPoint();
                    lstCheck.AddRange(r);
                }
            }
            if (lstCheck.Count == 0)
            {
                MsgBox.ShowInformation("请先选择校验点！");
                return;
            }
            string strJSON = JSONHelper.JsonSerializer(lstCheck);

            //存到版本里
            if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
            {
                //存版本 
                strJSON = "{\"version\":\"" + BasicDB.Instance.OptimizeFormatVersion + "\",\"lstCheck\":" + strJSON + "}";
            }
            File.WriteAllText(iniPath, strJSON);

            MsgBox.ShowOK("默认校验规则保存成功！");
        }

        //返回
        private void BtnBack_Click(object sender, EventArgs e)
        {
            if (btnBackClick != null)
                btnBackClick(this, EventArgs.Empty);
        }

        #region

        /// <summary>
        /// Disposes controlHost1 before running Dispose(true). This method is not an override, so
        /// only a call made through a CtrChooseRule reference reaches it.
        /// </summary>
        public void Dispose()
        {
            if (this.controlHost1 != null)
            {
                this.controlHost1.Dispose();
            }
            this.Dispose(true);
        }


        //释放所有所占用的资源
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base class
            // free the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// Designer layout: the tree is docked left and stays hidden until BindTree runs, pnlPoint
        /// fills the middle inside pnlCheckPoint, and the buttons are docked at the bottom. It also
        /// wires the node click, the button clicks, Load and SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrChooseRule));
            this.treeCheckPoint = new DSkin.Controls.DSkinTreeView();
            this.pnlCheckPoint = new DSkin.Controls.DSkinPanel();
            this.pnlPoint = new DSkin.Controls.DSkinPanel();
            this.pnlButton = new DSkin.Controls.DSkinPanel();
            this.btnBack = new TalreNex.Controls.WhiteBlueButton();
            this.btnNext = new TalreNex.Controls.BlueButton();
            this.controlHost1 = new DSkin.Controls.ControlHost();
            ((System.ComponentModel.ISupportInitialize)(this.treeCheckPoint)).BeginInit();
            this.pnlCheckPoint.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeCheckPoint
            // 
            this.treeCheckPoint.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.treeCheckPoint.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeCheckPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.treeCheckPoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.treeCheckPoint.ItemBackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.treeCheckPoint.ItemBorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.treeCheckPoint.ItemSelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.treeCheckPoint.ItemSelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.treeCheckPoint.Location = new System.Drawing.Point(0, 0);
            this.treeCheckPoint.Name = "treeCheckPoint";
            this.treeCheckPoint.ShowCheckBox = false;
            this.treeCheckPoint.ShowIcon = false;
            this.treeCheckPoint.Size = new System.Drawing.Size(203, 613);
            this.treeCheckPoint.TabIndex = 10;
            this.treeCheckPoint.Text = "dskinTreeView1";
            this.treeCheckPoint.Visible = false;
            this.treeCheckPoint.NodeClick += new System.EventHandler<DSkin.Controls.DSkinTreeViewNodeClickEventArgs>(this.TreeCheckPoint_NodeClick);
            // 
            // pnlCheckPoint
            // 
            this.pnlCheckPoint.AutoScroll = true;
            this.pnlCheckPoint.BackColor = System.Drawing.Color.Transparent;
            this.pnlCheckPoint.Controls.Add(this.pnlPoint);
            this.pnlCheckPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCheckPoint.Location = new System.Drawing.Point(203, 0);
            this.pnlCheckPoint.Name = "pnlCheckPoint";
            this.pnlCheckPoint.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCheckPoint.RightBottom")));
            this.pnlCheckPoint.Size = new System.Drawing.Size(846, 613);
            this.pnlCheckPoint.TabIndex = 11;
            this.pnlCheckPoint.Text = "dskinPanel2";
            // 
            // pnlPoint
            // 
            this.pnlPoint.BackColor = System.Drawing.Color.Transparent;
            this.pnlPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPoint.Location = new System.Drawing.Point(0, 0);
            this.pnlPoint.Name = "pnlPoint";
            this.pnlPoint.Padding = new System.Windows.Forms.Padding(30, 10, 30, 10);
            this.pnlPoint.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPoint.RightBottom")));
            this.pnlPoint.Size = new System.Drawing.Size(846, 613);
            this.pnlPoint.TabIndex = 1;
            this.pnlPoint.Text = "dskinPanel3";
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton.Controls.Add(this.btnBack);
            this.pnlButton.Controls.Add(this.btnNext);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 613);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton.RightBottom")));
            this.pnlButton.Size = new System.Drawing.Size(1049, 62);
            this.pnlButton.TabIndex = 0;
            this.pnlButton.Text = "dskinPanel2";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnBack.AutoSize = false;
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnBack.DuiBackgroundRender.Radius = 4;
            this.btnBack.DuiBackgroundRender.RenderBorders = true;
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(537, 15);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(71, 32);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "上一步";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNext.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnNext.ButtonBorderWidth = 1;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnNext.DuiBackgroundRender.Radius = 4;
            this.btnNext.DuiBackgroundRender.RenderBorders = true;
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNext.HoverImage = null;
            this.btnNext.Location = new System.Drawing.Point(432, 15);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = null;
            this.btnNext.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNext.PressedImage = null;
            this.btnNext.Radius = 4;
            this.btnNext.ShowButtonBorder = true;
            this.btnNext.Size = new System.Drawing.Size(74, 32);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一步";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnNext.TextPadding = 0;
            this.btnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // controlHost1
            // 
            this.controlHost1.Controls.Add(this.pnlCheckPoint);
            this.controlHost1.Controls.Add(this.treeCheckPoint);
            this.controlHost1.Controls.Add(this.pnlButton);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(0, 0);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(1049, 675);
            this.controlHost1.TabIndex = 12;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // CtrChooseRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.controlHost1);
            this.Name = "CtrChooseRule";
            this.Size = new System.Drawing.Size(1049, 675);
            this.Load += new System.EventHandler(this.CtrChooseRule_Load);
            this.SizeChanged += new System.EventHandler(this.CtrChooseRule_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.treeCheckPoint)).EndInit();
            this.pnlCheckPoint.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.controlHost1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
