/*
 * Builds a dialog for picking review rules and setting their values, fed by the check-point menus
 * from Service_Optimize and the parent frmDocumentOptimize form. On load, LoadControl fetches the
 * menus, mirrors them as a navigation tree and as a stack of CtrRuleItem panels, then restores
 * earlier choices from SourceForm.lstPoint or the CheckPlan.ini file. Clicking a tree node scrolls
 * the panel area to the matching dropdown or menu panel. Next gathers the checked points, may save
 * them as the default plan, pushes them back into SourceForm and writes a JSON field file under
 * TemplateFilePath.
 */
using DSkin.Forms;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class frmChooseRule : BaseForm
    {


        public frmChooseRule()
        {
            InitializeComponent();
            // Scrolling is needed because every rule panel is docked to the top of pnlPoint and
            // together they can be taller than the visible area.
            pnlPoint.AutoScroll = true;
            this.ShowMinButton = false;
        }
        protected virtual void frmChooseRule_Load(object sender, EventArgs e)
        {
            BindPoint();
        }
        public string TemplateFilePath;//点击下一步生成公告文件的保存地址
        /// <summary>
        /// Holds the saved default plan, which is either a bare JSON list of CheckPoint or an
        /// object with "version" and "lstCheck" when a format version is configured.
        /// </summary>
        public string iniPath = Application.StartupPath + "\\AppData\\CheckPlan.ini";

        public void BindPoint()
        {
            LoadControl();
        }

        /// <summary>
        /// Must be assigned before the form loads, because LoadControl, LoadInit and the button
        /// handlers all dereference it without a null check.
        /// </summary>
        public frmDocumentOptimize SourceForm;//获取主窗体对象以调用主窗体方法

        private delegate void loadDelegate();
        public List<CheckMenu1> menuList;

        private void LoadControl()
        {
            // Marshals the call onto the UI thread, since the tree and panels it rebuilds can only
            // be touched there.
            if (this.InvokeRequired)
            {
                this.Invoke(new loadDelegate(LoadControl));
                return;
            }
            if (SourceForm.dicDW == null)
            {
                // Seeds the two fixed keys so later code can assign them by index.
                SourceForm.dicDW = new Dictionary<string, string>() { { "开标地点", "" }, { "开标时间", "" } };
            }
            TorveRex.Bizlogic.Service.Service_Optimize service = TorveRex.Bizlogic.global.TBContext.Instance.GetExtType<TorveRex.Bizlogic.Service.Service_Optimize>();
            menuList = service.GetCheckPoints();
            // Order matters: LoadInit looks up the "ddl_" controls by name, so BindCheck must
            // create them first.
            BindTree();
            BindCheck();
            LoadInit();
        }
        private void BindTree()
        {
            // Clears first so a repeated bind does not duplicate nodes; only two menu levels are
            // shown.
            treeCheckPoint.Nodes.Clear();
            treeCheckPoint.Visible = true;
            foreach (CheckMenu1 item in menuList)
            {
                DSkin.Controls.DSkinTreeViewNode node1 = new DSkin.Controls.DSkinTreeViewNode();
                node1.Text = item.目录名;
                foreach (CheckMenu2 item2 in item.二级目录)
                {
                    DSkin.Controls.DSkinTreeViewNode node2 = new DSkin.Controls.DSkinTreeViewNode();
                    node2.Text = item2.目录名;
                    node1.Nodes.Add(node2);
                }
                treeCheckPoint.Nodes.Add(node1);
            }
            treeCheckPoint.ExpandAll();
        }
        protected virtual void BindCheck()
        {
            pnlPoint.Controls.Clear();
            // Walks the list backwards because WinForms docks the last-added Top control
            // uppermost, so adding in reverse puts menuList[0] at the top of the panel.
            for (int i = menuList.Count; i > 0; i--)
            {
                TorveRex.Bizlogic.Entities.CheckMenu1 item = menuList[i - 1];

                CtrRuleItem ctrItem = new CtrRuleItem();
                // The "ctrMenu_" prefix plus the menu name is the lookup key
                // TreeCheckPoint_NodeClick uses to scroll to this panel.
                ctrItem.Name = "ctrMenu_" + item.目录名;
                ctrItem.checkMenu = item;
                ctrItem.Dock = System.Windows.Forms.DockStyle.Top;
                pnlPoint.Controls.Add(ctrItem);

            }

        }

        private void LoadInit()
        {
            // The file is read only when the parent holds no selection yet, so choices made
            // earlier in the session take precedence over the saved default.
            if (SourceForm.lstPoint == null && File.Exists(iniPath))
            {
                string json = File.ReadAllText(iniPath);
                if (json.StartsWith("{") && json.Contains("version"))
                {
                    OptimizeFormatIni ini = JSONHelper.DeserializeObject<OptimizeFormatIni>(json);
                    // A versioned file is dropped when a version is configured and differs from
                    // it; if no version is configured, it is loaded regardless.
                    if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion) && BasicDB.Instance.OptimizeFormatVersion != ini.version)
                    {
                        File.Delete(iniPath);
                    }
                    else
                    {
                        SourceForm.lstPoint = ini.lstCheck;
                    }
                }
                else if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
                {
                    File.Delete(iniPath);
                }
                else
                {
                    SourceForm.lstPoint = JSONHelper.DeserializeObject<List<CheckPoint>>(json);
                }
            }
            if (SourceForm.lstPoint != null)
            {
                foreach (CheckPoint item in SourceForm.lstPoint)
                {
                    // Points whose "ddl_" control is not found are skipped silently.
                    Control[] ct = pnlPoint.Controls.Find("ddl_" + item.NodeCode, true);
                    if (ct.Length > 0)
                    {
                        (ct[0] as DdlPointTemplate).setValue(item.NodeValue);
                    }
                }
            }
        }

        private void TreeCheckPoint_NodeClick(object sender, DSkin.Controls.DSkinTreeViewNodeClickEventArgs e)
        {
            string name1 = treeCheckPoint.SelectedNode.Text;
            string name = "ddl_" + name1;
            Control[] ccz = pnlPoint.Controls.Find(name, true);
            int setPoint;
            int clientHeight = pnlPoint.ClientSize.Height;
            if (ccz.Length > 0)
            {
                // Adds the offsets of the dropdown, its parent and grandparent to get its Y inside
                // pnlPoint, then subtracts AutoScrollPosition.Y, which is zero or negative, to
                // turn that into a position within the scrolled content.
                setPoint = ccz[0].Location.Y + ccz[0].Parent.Location.Y + ccz[0].Parent.Parent.Location.Y - pnlPoint.AutoScrollPosition.Y;
                // Targets within the first screen minus a 100-pixel margin scroll to the top;
                // otherwise the view goes past the control. Example: client height 500, control at
                // 600 with height 30 gives 600 + 30 + 50 = 680.
                if (setPoint < clientHeight - 100)
                {
                    setPoint = 0;
                }
                else
                {
                    setPoint += ccz[0].Height + 50;
                }
                pnlPoint.AutoScrollPosition = new Point(0, setPoint);
            }
            else
            {
                // A node with no matching dropdown, such as a first-level menu, falls back to its
                // CtrRuleItem panel, whose own Location is already relative to pnlPoint.
                name = "ctrMenu_" + name1;
                ccz = pnlPoint.Controls.Find(name, true);
                if (ccz.Length > 0)
                {
                    setPoint = ccz[0].Location.Y - pnlPoint.AutoScrollPosition.Y;
                    if (setPoint < clientHeight - 100)
                    {
                        setPoint = 0;
                    }
                    else
                    {
                        setPoint += ccz[0].Height + 50;
                    }
                    pnlPoint.AutoScrollPosition = new Point(0, setPoint);
                }
            }
        }

        private void frmChooseRule_SizeChanged(object sender, EventArgs e)
        {
            // Sets pnlPoint's height to the sum of its children's heights.
            int height = 0;
            foreach (Control ctr in pnlPoint.Controls)
            {
                height += ctr.Height;
            }
            pnlPoint.Height = height;
        }

        protected virtual void BtnNext_Click(object sender, EventArgs e)
        {

            // The two dropdowns are validated with SpecialCheck before anything is collected, and
            // a failing check aborts with a message that names the rule taken from the control's
            // Tag.
            Control[] controls = pnlPoint.Controls.Find("ddl_开标地点", true);//开标地点
            if (controls.Length > 0)
            {
                if (!(controls[0] as DdlPointTemplate).SpecialCheck())
                {
                    MsgBox.ShowInformation("【" + ((CheckPoint)controls[0].Tag).NodeName + "】开标地点不是规定模板！");
                    return;
                }
            }
            Control[] controls2 = pnlPoint.Controls.Find("ddl_开标时间", true);
            if (controls2.Length > 0)
            {
                if (!(controls2[0] as DdlPointTemplate).SpecialCheck())
                {
                    MsgBox.ShowInformation("【" + ((CheckPoint)controls2[0].Tag).NodeName + "】开标地点不是规定模板！");
                    return;
                }
            }
            List<CheckPoint> lstPoint = new List<CheckPoint>();
            var dicDW = new Dictionary<string, string>() { { "开标地点", "" }, { "开标时间", "" } };
            // Only CtrRuleItem children contribute, and the points come out in panel collection
            // order.
            foreach (Control item in pnlPoint.Controls)
            {
                if (item is CtrRuleItem)
                {
                    List<CheckPoint> ccl = (item as CtrRuleItem).GetCheckedPoint();
                    lstPoint.AddRange(ccl);
                }
            }
            if (lstPoint.Count == 0)
            {
                MsgBox.ShowInformation("请至少选中一个审核规则！");
                return;
            }
            string json = JSONHelper.JsonSerializer(lstPoint);
            string oldjson = "";
            if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
            {
                // Wraps the list in the same versioned envelope that LoadInit parses, so this text
                // can be compared directly with the file contents.
                json = "{\"version\":\"" + BasicDB.Instance.OptimizeFormatVersion + "\",\"lstCheck\":" + json + "}";
            }
            if (File.Exists(iniPath))
            {
                oldjson = File.ReadAllText(iniPath);
            }
            // The prompt only appears when the text differs. Cancel aborts the step, Yes
            // overwrites the default file, and any other answer continues without saving.
            if (json != oldjson)
            {

                DialogResult showdialog = MsgBox.ShowChooseHandle("新的审核点与上次保存的审核点不一致,要将新的作为默认方案保存吗？", null,
                    "选择",
                        "保存",
                        "取消");
                if (showdialog == DialogResult.Cancel)
                {
                    return;
                }
                else if (showdialog == DialogResult.Yes)
                {
                    File.WriteAllText(iniPath, json);
                }
            }

            var v1 = lstPoint.Find(p => p.NodeCode == "开标地点");
            if (v1 != null)
            {
                dicDW["开标地点"] = v1.NodeValue;
            }
            var v2 = lstPoint.Find(p => p.NodeCode == "开标时间");
            if (v2 != null)
            {
                dicDW["开标时间"] = v2.NodeValue;
            }
            // When this condition holds, the parent is told to update its previous-step status
            // before the new selection replaces its own.
            if (SourceForm.dicDW == null || !SourceForm.dicDW.Equals(dicDW) || SourceForm.lstPoint == null || !SourceForm.lstPoint.Equals(lstPoint))
            {
                SourceForm.UpdatePrevStepStatus();
            }
            SourceForm.dicDW = dicDW;

            SourceForm.lstPoint = lstPoint;
            string tmppath = TemplateFilePath + "\\前台字段.ini";

            if (!Directory.Exists(TemplateFilePath + "\\AnbiaoConfig"))
            {
                Directory.CreateDirectory(TemplateFilePath + "\\AnbiaoConfig");
            }
            List<Dictionary<string, string>> lstDic = new List<Dictionary<string, string>>();
            foreach (CheckPoint item in lstPoint)
            {
                string value = item.NodeValue;
                // Empty values of the two listed types are written as a fixed placeholder instead
                // of an empty string.
                if (item.Type == "下拉" && string.IsNullOrEmpty(value))
                {
                    value = "无";
                }
                if (item.Type == "多选" && string.IsNullOrEmpty(value))
                {
                    value = "无";
                }
                // Each point becomes one record with the keys CheckValue, CheckMsg, IsHandle and
                // tableName.
                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"CheckValue",value},
                    {"CheckMsg",item.NodeName},
                    {"IsHandle",item.IsRenGong},
                    {"tableName",item.NodeCode}
                };
                lstDic.Add(dic);
            }
            Dictionary<string, object> dic_ck = new Dictionary<string, object>
            {
                {"CheckValue",lstDic},
                {"tableName","CheckValue"}
            };
            List<object> listValue = new List<object>();
            listValue.Add(dic_ck);
            Dictionary<string, object> dicList = new Dictionary<string, object>
            {
                {"list",listValue}
            };

            // The resulting shape is
            // {"Anbiao":{"list":[{"CheckValue":[records...],"tableName":"CheckValue"}]}}, and its
            // path is handed to the parent through anBiaoTmpPath.
            string content = JSONHelper.JsonSerializer(new Dictionary<string, object>
            {
                {"Anbiao",dicList}
            });
            File.WriteAllText(tmppath, content);
            SourceForm.anBiaoTmpPath = tmppath;
            // Setting DialogResult closes the dialog when it is shown modally.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 获得联动值
        /// </summary>
        /// <param name="NeedHandle">是否需要重新调整开标时间和开标地点的值</param>
        private void GetAllCheckedPoint(bool NeedHandle = true)
        {
            List<CheckPoint> lstPoint = new List<CheckPoint>();
            // Resets the parent's two-key dictionary before the points are collected, whatever
            // NeedHandle is.
            SourceForm.dicDW = new Dictionary<string, string>() { { "开标地点", "" }, { "开标时间", "" } };
            foreach (Control item in pnlPoint.Controls)
            {
                if (item is CtrRuleItem)
                {
                    List<CheckPoint> ccl = (item as CtrRuleItem).GetCheckedPoint();
                    lstPoint.AddRange(ccl);
                }
            }
            // With NeedHandle false, the points are gathered but neither dicDW's values nor
            // lstPoint on the parent are updated.
            if (NeedHandle)
            {
                var v1 = lstPoint.Find(p => p.NodeCode == "开标地点");
                if (v1 != null)
                {
                    SourceForm.dicDW["开标地点"] = v1.NodeValue;
                }
                var v2 = lstPoint.Find(p => p.NodeCode == "开标时间");
                if (v2 != null)
                {
                    SourceForm.dicDW["开标时间"] = v2.NodeValue;
                }
                SourceForm.lstPoint = lstPoint;
            }
        }

        public void SaveDefault()
        {
            List<CheckPoint> lstPoint = new List<CheckPoint>();
            foreach (Control item in pnlPoint.Controls)
            {
                if (item is CtrRuleItem)
                {
                    List<CheckPoint> ccl = (item as CtrRuleItem).GetCheckedPoint();
                    lstPoint.AddRange(ccl);
                }
            }
            if (lstPoint.Count == 0)
            {
                MsgBox.ShowInformation("请至少选中一个审核规则！");
                return;
            }
            string json = JSONHelper.JsonSerializer(lstPoint);
            if (!string.IsNullOrEmpty(BasicDB.Instance.OptimizeFormatVersion))
            {
                json = "{\"version\":\"" + BasicDB.Instance.OptimizeFormatVersion + "\",\"lstCheck\":" + json + "}";
            }
            // Writes without comparing against the existing file or asking, in the same format
            // LoadInit reads.
            File.WriteAllText(iniPath, json);
            MsgBox.ShowOK("默认方案保存成功,请在需要的时候点击\"使用保存的审核点\"按钮即可采用默认审核点！");
        }
        private void BtnBack_Click(object sender, EventArgs e)
        {
            // Returns OK without saving or changing SourceForm, so anBiaoTmpPath keeps its
            // previous value.
            DialogResult = DialogResult.OK;
        }
    }
}
