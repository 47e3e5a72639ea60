/*
 * Shows one record's published materials in three linked panes and collects the entries the user
 * picks into a PDF preview. The sequence is: tree category, then list item, then detail grid. On
 * Load the field definitions are read from an embedded JSON resource or a configured plugin
 * resource, and ShowLoad then builds the temp folder, dropdown, grid and tree. Selecting a tree
 * node runs InitData, which fills the block list and opens its first item through
 * LstItem_MouseClick and InitDetailZheng. Grid selections are merged per category into
 * SelectedScanFile, which btnPrint_Click turns into a DataView for PDF generation. qyInfo and
 * basePanel must be set before the control loads.
 */
using DSkin.DirectUI;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using static TorveRex.Bizlogic.ProcessEventArgs;
using TorveRex.Pro.ProForm.ZiLiao;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.ZiLiao
{
    public partial class ZDYZiLiaoView : DSkin.Controls.DSkinUserControl
    {
        #region 声明

        /// <summary>
        /// Backing store for qyInfo; ShowLoad and later methods read its Date, ret, arrDanWeiType
        /// and DWType without null checks.
        /// </summary>
        QyInfo _qyInfo;
        ZiLiaoHelper helper;
        FileViewHelper fileViewHelper;
        /// <summary>
        /// Field definitions parsed from JSON on Load; InitData expects every entry to carry "Type"
        /// and "TitleKey" keys.
        /// </summary>
        List<Dictionary<string, object>> lstField;
        /// <summary>
        /// Floating button placed on basePanel; created once by ShowPaddingControl and afterwards
        /// only shown or hidden.
        /// </summary>
        PaddingControl paddingControl;
        DSkin.Controls.DSkinPanel _basePanel;
        /// <summary>
        /// Code of the current category, taken from the Tag of the selected tree node; it is the
        /// key into SelectedScanFile.
        /// </summary>
        string type;
        string tempPath1;
        /// <summary>
        /// Chosen detail entries per category code. The same instance is handed to
        /// ZiLiaoSelectedNew, and Selected_DeleteSelected replaces it with the dictionary that
        /// panel sends back.
        /// </summary>
        Dictionary<string, List<ScanFileField>> SelectedScanFile;
        /// <summary>
        /// Categories shown in the tree: Key is the display name and Value is the category code.
        /// </summary>
        List<CommonField> lstCommonFiled;
        #endregion

        #region 属性

        public QyInfo qyInfo
        {
            get { return _qyInfo; }
            set { _qyInfo = value; }
        }

        /// <summary>
        /// Panel that receives the floating control; its Parent receives the selected-materials
        /// panel.
        /// </summary>
        public DSkin.Controls.DSkinPanel basePanel
        {
            get { return _basePanel; }
            set { _basePanel = value; }
        }

        string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Per-session working folder; downloaded packages, copied files and the preview all use
        /// it.
        /// </summary>
        public string tempPath
        {
            get
            {
                return tempPath1;
            }

            set
            {
                tempPath1 = value;
            }
        }
        #endregion

        #region 构造函数

        public ZDYZiLiaoView()
        {
            InitializeComponent();
        }

        private void ZDYZiLiaoView_Load(object sender, EventArgs e)
        {
            // Skips data loading in the designer, where qyInfo and resources are not available.
            if (this.DesignMode)
                return;

            helper = new ZiLiaoHelper();
            string fileResource = System.Text.Encoding.UTF8.GetString(TorveRex.Bizlogic.Properties.Resources.ZiLiaoField);
            // A non-empty "ZiLiaoField" setting replaces the embedded resource. The text before
            // the first ';' names the assembly to load, and ResourceHelper derives the resource
            // class and the entry name from the whole setting.
            string sCodeResource = AppSetting.ConfigGetValue("ZiLiaoField");
            if (!string.IsNullOrEmpty(sCodeResource))
            {
                System.Reflection.Assembly PluginPath = Reflect.LoadAssembly(sCodeResource.Split(';')[0]);
                ResourceManager manage = new ResourceManager(ResourceHelper.getResouceClassNameFromResourceUrl(sCodeResource), PluginPath);
                byte[] obj = (byte[])manage.GetObject(ResourceHelper.getNameFromFullName(sCodeResource));
                fileResource = System.Text.Encoding.UTF8.GetString(obj);
            }
            lstField = JSONHelper.DeserializeObject<List<Dictionary<string, object>>>(fileResource);
            // This first call creates the floating control; the second call inside ShowLoad only
            // sets it visible.
            ShowPaddingControl();

            ShowLoad();
        }

        public void ShowLoad()
        {
            // ShowLoad can be called again to start over. It discards earlier selections and
            // switches to a fresh GUID-named folder, so files from a previous session are not
            // reused.
            SelectedScanFile = new Dictionary<string, List<ScanFileField>>();
            fileViewHelper = new FileViewHelper();
            tempPath = TBContext.Instance.TempPath + @"\" + Guid.NewGuid();
            DirectoryOpi.Exists(tempPath);
            fileViewHelper.TempPathAll = tempPath;

            // Replaces the designer placeholder text with the record's date.
            lblInfo.Text = string.Format(
                "查档日期：{0} 以下为已公示资料，如与实际情况不符，请与申请被查档的招标人或代理单位联系。",
                qyInfo.Date
            );

            // The order matters. InitGridColumns creates chkAll before InitTreeView selects the
            // first node, and that selection ends in ResetCheckBoxState, which reads chkAll.
            InitDropList();
            ShowPaddingControl();
            InitGridColumns();
            SetListBoxView();
            InitTreeView();
        }

        /// <summary>
        /// 初始化树
        /// </summary>
        private void InitTreeView()
        {
            // Builds one node per category. Selecting the first node lets the SelectedNodeChanged
            // handler load it immediately, with no click needed.
            treeViewType.Nodes.Clear();
            lstCommonFiled = helper.GetMainMC(qyInfo.ret);
            foreach (CommonField c in lstCommonFiled)
            {
                var node = new DSkin.Controls.DSkinTreeViewNode();
                node.Template = typeof(FileTreeNodeTemplate);
                node.Text = c.Key;
                node.Tag = c.Value;
                treeViewType.Nodes.Add(node);
            }
            if (treeViewType.Nodes.Count > 0)
            {
                treeViewType.SelectedNode = treeViewType.Nodes[0];
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="type"></param>
        private void InitData(string type)
        {
            //先加载资料信息，再加载每第一个资料项的详情信息
            List<Dictionary<string, object>> lstData = lstField.Where(e => e["Type"].ToString().Equals(type)).ToList();

            // The definitions matching the category are filtered first, and only the first match's
            // TitleKey map is used. Clearing the list and assigning an empty DataView keeps the
            // previous category's rows off screen when the new one has no data.
            lstContent.Items.Clear();
            gridZiLiao.DataSource = new System.Data.DataView();
            if (lstData.Count > 0)
            {
                //先加载列表，再加载详情
                Dictionary<string, string> dicKey = JSONHelper.DeserializeObject<Dictionary<string, string>>(lstData[0]["TitleKey"].ToString());
                // Each inner list becomes one block item. The "主键" field becomes the Tag, the
                // field at index 0 is used bare, and the others become "Key：Value". For example,
                // [名称=A, 主键=X1, 日期=D] gives Tag "X1" and Info ["A", "日期：D"].
                List<List<CommonField>> li = helper.GetField(qyInfo.ret, type, dicKey);
                foreach (List<CommonField> item in li)
                {
                    string code = "";
                    List<string> lstTitle = new List<string>();
                    for (int i = 0; i < item.Count; i++)
                    {
                        if (item[i].Key.Equals("主键"))
                            code = item[i].Value;
                        else
                        {
                            if (i == 0)
                                lstTitle.Add(item[i].Value);
                            else
                                lstTitle.Add(item[i].Key + "：" + item[i].Value);
                        }
                    }
                    BlockListItem li1 = new BlockListItem();
                    li1.Info = lstTitle;
                    li1.Tag = code;
                    li1.MouseClick += LstItem_MouseClick;
                    li1.Margin = new Padding(15, 15, 0, 0);
                    lstContent.Items.Add(li1);
                }
                //加载第一个下的详情信息
                if (lstContent.Items.Count > 0)
                {
                    lstContent.Items[0].IsSelected = true;
                    // The handler is called directly with null event args so the first item's
                    // details load as if it had been clicked.
                    LstItem_MouseClick(lstContent.Items[0], null);
                }
            }
        }

        /// <summary>
        /// 资料项切换刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewType_SelectedNodeChanged(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNode node = treeViewType.SelectedNode;
            // The node Tag holds the category code (CommonField.Value) assigned in InitTreeView.
            Type = node.Tag.ToString();
            InitData(Type);
        }

        /// <summary>
        /// 资料信息点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LstItem_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Keeps the list single-select by clearing every item before marking the clicked one.
            // The item's Tag, the "主键" value, then drives the detail grid.
            foreach (BlockListItem item in lstContent.Items)
            {
                item.IsSelected = false;
            }
            BlockListItem li = sender as BlockListItem;
            li.IsSelected = true;
            InitDetailZheng(li.Tag.ToString());
        }

        /// <summary>
        /// 资料项选择事件,选中整资料项
        /// </summary>
        private void ResetSelectedScanFiles()
        {
            // Syncs SelectedScanFile with the grid's Sel column: "0" rows are chosen, "1" and "2"
            // rows are not. Each entry's Title combines the category display name and the selected
            // list item's Title, so equal Key/Value pairs under different items stay distinct.
            DataView dv = (gridZiLiao.DataSource as DataView);
            string detailKey = "";
            CommonField cf = lstCommonFiled.Find(p => p.Value == Type);
            if (cf != null)
                detailKey = cf.Key;

            List<ScanFileField> listAdd = new List<ScanFileField>();
            List<ScanFileField> listDel = new List<ScanFileField>();
            foreach (DataRowView item in dv)
            {
                ScanFileField sc = new ScanFileField();
                sc.Key = item["Key"].ToString();
                sc.Value = item["Value"].ToString();
                sc.Title = detailKey + "：" + (lstContent.SelectedItem as BlockListItem).Title;

                if (item["Sel"].ToString().Equals("0"))
                    listAdd.Add(sc);
                else
                    listDel.Add(sc);
            }
            // Merges instead of replacing. Chosen rows missing from the stored list (compared on
            // Key, Value and Title) are appended, and unchosen rows are removed. Entries from
            // other list items of the same category are left alone.
            if (SelectedScanFile.ContainsKey(Type))
            {
                List<ScanFileField> listChoose = SelectedScanFile[Type];
                foreach (var item in listAdd)
                {
                    if (listChoose.Where(e => e.Key.Equals(item.Key) && e.Value.Equals(item.Value) && e.Title.Equals(item.Title)).ToList().Count == 0)
                        listChoose.Add(item);
                }
                for (int i = 0; i < listChoose.Count; i++)
                {
                    if (listDel.Where(e => e.Key.Equals(listChoose[i].Key) && e.Value.Equals(listChoose[i].Value) && e.Title.Equals(listChoose[i].Title)).ToList().Count > 0)
                    {
                        listChoose.RemoveAt(i);
                        // Steps back after RemoveAt so the element that moved into slot i is still
                        // checked.
                        i--;
                    }
                }
                SelectedScanFile[Type] = listChoose;
            }
            else
            {
                SelectedScanFile.Add(Type, listAdd);
            }

            // Refreshes the header select-all box to match the new selection.
            ResetCheckBoxState();
        }

        /// <summary>
        /// 点击档案号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridZiLiao_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // A null Data means the selection changed, not a file request; otherwise Data is a
            // comma-separated list of file codes to open.
            if (e.Data == null)
            {
                ResetSelectedScanFiles();
                return;
            }
            TBContext.Instance.FireInitProcessBar("正在打开电子档案......", 0, 100, SowType.Bar);
            TBContext.Instance.FireDoProcess("正在打开电子档案......", 50, "", -1, false);

            string key = e.Data.ToString();
            // Packages are cached under filePackageZip in the session folder. A code whose file
            // already exists is not downloaded again; otherwise the package is downloaded and the
            // path recomputed.
            string tmp_TempPath = tempPath + @"\filePackageZip";
            DirectoryOpi.Exists(tmp_TempPath);
            List<string> lstFile = new List<string>();
            foreach (string item in ComFunction.GetSplitList(key, ','))
            {
                string fileCode = fileViewHelper.GetFileCode(tmp_TempPath, Type, item);
                if (File.Exists(fileCode))
                {
                    lstFile.Add(fileCode);
                    continue;
                }
                else
                {
                    fileViewHelper.DownLoadPackage(item, Type, tmp_TempPath);
                    fileCode = fileViewHelper.GetFileCode(tmp_TempPath, Type, item);
                    lstFile.Add(fileCode);
                }
            }
            // Progress ends after all downloads; opening then runs only for paths that now exist.
            TBContext.Instance.FireProcessEnd();
            foreach (var item in lstFile)
            {
                if (File.Exists(item))
                {
                    //如果尾ext则复制到另一个生成文件再打开
                    if (Path.GetExtension(item).ToLower().Equals(".ext"))
                    {
                        // A ".ext" file is opened through a copy with a new GUID name in the
                        // session folder, so the cached package file is never the one handed to
                        // the external program.
                        string filePath = tempPath + @"\" + Guid.NewGuid().ToString() + ".ext";
                        File.Copy(item, filePath, true);
                        ComFunction.CallAppExRun(filePath);
                    }
                    else
                    {
                        ComFunction.CallAppExRun(item);
                    }
                }
            }
        }

        /// <summary>
        /// 显示整个资料详情信息
        /// </summary>
        /// <param name="xml"></param>
        private void InitDetailZheng(string xml)
        {
            // Clears the search box because the new DataView built below has no row filter.
            searchName.Text = "";

            List<ScanFileField> li = helper.GetDetailZheng(xml);
            DataTable dt = new DataTable();
            dt.Columns.Add("Key");
            dt.Columns.Add("Value");
            dt.Columns.Add("Sel");

            //获取已选中的资料
            List<ScanFileField> listChoose = new List<ScanFileField>();
            if (SelectedScanFile.ContainsKey(Type))
                listChoose = SelectedScanFile[Type];

            foreach (ScanFileField item in li)
            {
                DataRow dr = dt.NewRow();
                dr["Key"] = item.Key;
                dr["Value"] = item.Value;
                // Sel codes: "2" means no value and no selectable file, "1" means selectable but
                // not chosen, "0" means already chosen. Matching here compares only Key and Value,
                // so an entry chosen under another item of the same category with the same pair
                // also shows as chosen.
                dr["Sel"] = string.IsNullOrEmpty(item.Value) ? "2" : "1";
                if (listChoose.Where(e => e.Key.Equals(item.Key) && e.Value.Equals(item.Value)).ToList().Count > 0)
                {
                    dr["Sel"] = "0";
                }
                dt.Rows.Add(dr);
            }
            gridZiLiao.DataSource = dt.DefaultView;

            ResetCheckBoxState();
        }
        #endregion

        #region 返回

        /// <summary>
        /// 返回事件
        /// </summary>
        public event EventHandler BackHandler;
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Hides the floating control before raising BackHandler, so it does not stay over
            // whatever the host shows next.
            ShowPaddingControl(false);
            BackHandler?.Invoke(sender, e);
        }
        #endregion

        #region 搜索
        private void searchName_SearchClick(object sender, EventArgs e)
        {
            DataView dv = (gridZiLiao.DataSource as DataView);
            // Doubles single quotes so the text stays inside the RowFilter string literal. For
            // example, O'Neil becomes "Key like '%O''Neil%'". The filter stays on the view until
            // InitDetailZheng replaces it.
            string fiterStr = searchName.Text.Replace("'", "''");
            dv.RowFilter = "Key like '%" + fiterStr + "%'";

            gridZiLiao.DataSource = dv;
            gridZiLiao.DataBind();
        }
        #endregion

        #region 生成

        /// <summary>
        /// 生成预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Counts chosen entries across all categories, since selections from several
            // categories are generated together.
            int count = 0;
            foreach (var item in SelectedScanFile)
            {
                count += item.Value.Count;
            }
            if (count == 0)
            {
                MsgBox.ShowInformation("请选择需要生成的资料!");
                return;
            }
            ChooseExportMode form = new ChooseExportMode();
            DialogResult dr = form.ShowDialog(this);
            if (dr == DialogResult.Cancel)
                return;


            TBContext.Instance.FireInitProcessBar("正在准备生成阅档资料…………", 0, 100, SowType.Bar);
            // Cancel aborts, OK sets select, and any other dialog result counts as not selected.
            // GetScanFilePDF receives the opposite flag as SavePDF.
            bool select = dr == DialogResult.OK;
            bool success = GetScanFilePDF(!select);
            TBContext.Instance.FireProcessEnd();
            if (!success)
                return;
            ShowPaddingControl(false);
            // The preview is created once, docked over this control and reused; every run gives it
            // the DataView just stored in fileViewHelper.
            if (preview == null)
            {
                preview = new ZiLiaoPreview();
                preview.TempPath = tempPath;
                preview.BackHandler += Preview_BackHandler;
                preview.Dock = DockStyle.Fill;
                this.Controls.Add(preview);
            }
            preview.dvScanFile = fileViewHelper.dvScanFile;
            preview.Visible = true;
            preview.InitData(select);
            preview.BringToFront();
        }

        /// <summary>
        /// Lazily created preview page, kept so later generations reuse it.
        /// </summary>
        ZiLiaoPreview preview;
        /// <summary>
        /// 资料预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Preview_BackHandler(object sender, EventArgs e)
        {
            // Restores the floating control that btnPrint_Click hid, then hides the preview.
            ShowPaddingControl();
            preview.Visible = false;
        }
        #endregion

        #region 获取资料

        /// <summary>
        /// Raised with the selected dropdown item's Tag as sender rather than the control, so
        /// subscribers receive the unit type.
        /// </summary>
        public event EventHandler GetHuiYuanInfoHandler;
        /// <summary>
        /// 主动获取企业信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetHuiYuanInfo_Click(object sender, EventArgs e)
        {
            // Needs a selected dropdown item; SelectedIndex is used as an index directly.
            GetHuiYuanInfoHandler?.Invoke(dropDWType.Items[dropDWType.SelectedIndex].Tag, e);
        }


        /// <summary>
        /// 单位类型切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dropDWType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the chosen type already matches qyInfo.DWType, so choosing the current
            // type sends no request. After the request, the list is rebuilt from qyInfo, and the
            // selection follows whatever DWType then holds.
            if (qyInfo.DWType.Equals(dropDWType.Items[dropDWType.SelectedIndex].Tag.ToString()))
                return;
            GetHuiYuanInfoHandler?.Invoke(dropDWType.Items[dropDWType.SelectedIndex].Tag, e);
            InitDropList();
        }
        #endregion

        #region PDF生成

        /// <summary>
        /// 获取选择的扫描文件并获取生成PDF
        /// </summary>
        /// <returns></returns>
        private bool GetScanFilePDF(bool SavePDF)
        {
            // Success means the path returned by GenScanFilePDF exists on disk; otherwise
            // btnPrint_Click stops without showing the preview.
            DataView dv = InitDvScanFile();
            fileViewHelper.dvScanFile = dv;
            return File.Exists(fileViewHelper.GenScanFilePDF(SavePDF));
        }

        /// <summary>
        /// 初始化扫描文件
        /// </summary>
        /// <returns></returns>
        private DataView InitDvScanFile()
        {
            // Emits one row per comma-separated key in each chosen entry's Value. For example,
            // category code C named N with Value "a,b" gives rows (N, C, a) and (N, C, b).
            // Categories with an empty list are skipped.
            DataTable dt = new DataTable();
            dt.Columns.Add("ScanType1");
            dt.Columns.Add("ScanType2");
            dt.Columns.Add("keys");

            List<CommonField> lstCommon = helper.GetMainMC(qyInfo.ret);
            foreach (KeyValuePair<string, List<ScanFileField>> selectedScanType in SelectedScanFile)
            {
                if (selectedScanType.Value.Count == 0)
                    continue;

                foreach (ScanFileField item in selectedScanType.Value)
                {
                    foreach (string item_ZiLiao_DetailOne in ComFunction.GetSplitList(item.Value, ','))
                    {
                        DataRow dr = dt.NewRow();
                        // Looks up the display name for the code in a fresh category list; li[0]
                        // assumes the code is still present there.
                        List<CommonField> li = lstCommon.Where(e => e.Value.Equals(selectedScanType.Key)).ToList();
                        dr["ScanType1"] = li[0].Key;
                        dr["ScanType2"] = selectedScanType.Key;
                        dr["keys"] = item_ZiLiao_DetailOne;
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt.DefaultView;
        }
        #endregion

        #region UI

        /// <summary>
        /// 设置表格
        /// </summary>
        private void InitGridColumns()
        {
            // Three columns bind Key, Value (button cell) and Sel (checkbox cell). SetCheckBoxView
            // below relies on Sel being at index 2.
            gridZiLiao.Columns.Clear();
            gridZiLiao.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "key",
                DockStyle = System.Windows.Forms.DockStyle.Left,
                DataPropertyName = "Key",
                EnabledOrder = false
            });
            gridZiLiao.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "value",
                CellTemplate = typeof(ZiLiaoGridListBtnTemplate),
                DataPropertyName = "Value",
                EnabledOrder = false
            });
            gridZiLiao.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "",
                CellTemplate = typeof(GridCheckTemplate),
                DataPropertyName = "Sel",
                EnabledOrder = false

            });
            //设置表格表头背景颜色
            var headBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            // The same single-color brush serves normal, hover and pressed states, so the header
            // never changes color.
            headBrush.Colors.Add(new DSkin.Controls.BlendColor { Color = Color.FromArgb(250, 250, 250) });
            gridZiLiao.ColumnHeaderBrush = headBrush;
            gridZiLiao.ColumnHeaderHoverBrush = headBrush;
            gridZiLiao.ColumnHeaderPressBrush = headBrush;
            // The break limits the left alignment and padding to the first column.
            foreach (DSkin.Controls.DSkinGridListColumn col in gridZiLiao.Columns)
            {
                col.Item.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                col.Item.TextInnerPadding = new Padding(8, 0, 0, 0);
                break;
            }
            //设置表格的行宽度及剩余宽度
            ComFunction.SetGridListColumnsWidth(gridZiLiao, new Dictionary<int, int> { { 0, 60 }, { 1, 20 } });
            //单独设置checkbox列及表头的选中、样式
            SetCheckBoxView(gridZiLiao.Columns[2]);
        }
        /// <summary>
        /// Header select-all checkbox, hosted in the Sel column header.
        /// </summary>
        public DuiCheckBox chkAll;
        /// <summary>
        /// Set by ResetCheckBoxState just before it changes chkAll.Checked, so the next
        /// CheckedChanged returns early and does not rewrite every row.
        /// </summary>
        bool ResetCheckBox;
        private void SetCheckBoxView(DSkin.Controls.DSkinGridListColumn checkboxCol)
        {
            chkAll = new DuiCheckBox();
            chkAll.Cursor = System.Windows.Forms.Cursors.Hand;
            chkAll.Size = new System.Drawing.Size(21, 18);
            chkAll.CheckFlagColor = System.Drawing.Color.White;
            chkAll.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(46, 108, 249);
            chkAll.CheckRectBackColorNormal = System.Drawing.Color.White;
            chkAll.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(46, 108, 249);
            chkAll.CheckRectColor = System.Drawing.Color.FromArgb(230, 230, 230);
            chkAll.CheckRectColorDisabled = System.Drawing.Color.FromArgb(219, 223, 227);
            chkAll.CheckRectBackColorDisabled = System.Drawing.Color.FromArgb(235, 240, 244);
            chkAll.CheckedChanged += ChkAll_CheckedChanged;
            // Centers the box in the header. With ColumnHeight 42 and height 18 the top is
            // (42-18)/2 = 12; a 61-pixel column gives left (61-21)/2 = 20.
            chkAll.Location = new System.Drawing.Point((checkboxCol.Width - chkAll.Width) / 2, (gridZiLiao.ColumnHeight - chkAll.Height) / 2);
            checkboxCol.Item.Controls.Add(chkAll);
        }

        private void ChkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Swallows the one event caused by ResetCheckBoxState and clears the flag.
            if (ResetCheckBox)
            {
                ResetCheckBox = false;
                return;
            }

            if (chkAll.Checked)
            {
                chkAll.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(37, 144, 235);
                for (int i = gridZiLiao.Rows.Count - 1; i >= 0; i--)
                {
                    // Each row's checkbox is the first control in its Sel cell. Disabled boxes,
                    // the "2" rows, are never toggled.
                    if (gridZiLiao.Rows[i].Cells[2].CellControl.Controls[0] is DuiCheckBox)
                    {
                        var chk = gridZiLiao.Rows[i].Cells[2].CellControl.Controls[0] as DuiCheckBox;
                        if (chk.Enabled)
                            chk.Checked = true;
                    }
                }
            }
            else
            {
                chkAll.CheckRectBackColorNormal = System.Drawing.Color.White;
                for (int i = gridZiLiao.Rows.Count - 1; i >= 0; i--)
                {
                    if (gridZiLiao.Rows[i].Cells[2].CellControl.Controls[0] is DuiCheckBox)
                    {
                        var chk = gridZiLiao.Rows[i].Cells[2].CellControl.Controls[0] as DuiCheckBox;
                        if (chk.Enabled)
                            chk.Checked = false;
                    }
                }
            }
        }

        private void ResetCheckBoxState()
        {
            // Re-enables the header box first because the previous row set may have left it
            // disabled.
            chkAll.Enabled = true;
            //可选未选中的数量
            int selCount = 0;
            //不可选的数量
            int hisSelCount = 0;
            DataView dv = (gridZiLiao.DataSource as DataView);
            foreach (DataRowView item in dv)
            {
                switch (item["Sel"].ToString())
                {
                    //可选
                    case "1":
                        selCount++;
                        break;
                    //不可选
                    case "2":
                        hisSelCount++;
                        break;

                }
            }

            // When every row is unselectable, including an empty view where both counts are 0, the
            // header is unchecked and disabled.
            if (hisSelCount == dv.Count)
            {
                chkAll.Checked = false;
                chkAll.Enabled = false;
                return;
            }

            // The header shows checked only when no selectable row is left unchosen. For example,
            // Sel values 0, 0, 2 give checked, while 0, 1, 2 give unchecked.
            bool chk = selCount == 0;
            // The flag is raised only when Checked will actually change, so exactly that change
            // consumes it.
            if (chkAll.Checked != chk)
                ResetCheckBox = true;
            chkAll.Checked = chk;
            chkAll.CheckRectBackColorNormal = chk ? System.Drawing.Color.FromArgb(37, 144, 235) : System.Drawing.Color.White;
        }

        /// <summary>
        /// 设置卷内目录滚动条样式
        /// </summary>
        private void SetListBoxView()
        {
            //设置滚动条宽度及颜色
            lstContent.InnerScrollBar.Fillet = true;
            // Narrow rounded scrollbar without arrows, with hover and press colors matching the
            // grid's bar.
            lstContent.InnerScrollBar.Width = 7;
            lstContent.InnerScrollBar.ArrowScrollBarGap = 3;
            lstContent.InnerScrollBar.ShowArrow = false;
            lstContent.InnerScrollBar.Margin = new Padding(2);
            lstContent.InnerScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            lstContent.InnerScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            lstContent.InnerScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
        }

        /// <summary>
        /// 设置表格的行宽度及剩余宽度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridZiLiao_SizeChanged(object sender, EventArgs e)
        {
            // Uses the same width map as InitGridColumns so proportions hold after resizing, then
            // re-centers chkAll in the resized Sel column.
            ComFunction.SetGridListColumnsWidth(gridZiLiao, new Dictionary<int, int> { { 0, 60 }, { 1, 20 } });
            chkAll.Location = new System.Drawing.Point((gridZiLiao.Columns[2].Width - chkAll.Width) / 2, (gridZiLiao.ColumnHeight - chkAll.Height) / 2);
        }

        /// <summary>
        /// 浮动操作
        /// </summary>
        private void ShowPaddingControl(bool IsShow = true)
        {
            // The first call creates and shows the control whatever IsShow says; later calls only
            // toggle visibility. It sits on the right edge, 40 px above center. For a 1292×697
            // panel and a 40×120 control, that is x = 1252 and y = (697-120)/2-40 = 248.
            if (paddingControl == null)
            {
                Control control = basePanel;
                paddingControl = new TalreNex.Controls.PaddingControl();
                paddingControl.Anchor = AnchorStyles.Right;
                paddingControl.MouseClick += PaddingControl_MouseClick;
                paddingControl.Location = new Point(control.Width - paddingControl.Width, (control.Height - paddingControl.Height) / 2 - 40);
                control.Controls.Add(paddingControl);
                paddingControl.BringToFront();
                paddingControl.Invalidate();
            }
            else
            {
                paddingControl.Visible = IsShow;
            }
        }
        /// <summary>
        /// 浮动操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaddingControl_MouseClick(object sender, MouseEventArgs e)
        {
            // The selected-materials panel is created once on basePanel's parent. It gets the
            // current dictionary instance each time before reloading and showing.
            Control control = basePanel.Parent;
            if (selected == null)
            {
                selected = new ZiLiaoSelectedNew();
                selected.Dock = DockStyle.Fill;
                selected.DeleteSelected += Selected_DeleteSelected;
                control.Controls.Add(selected);
                selected.BringToFront();
                selected.Invalidate();
            }
            selected.SelectedScanFiles = SelectedScanFile;
            selected.InitSelectedScanFiles();
            selected.Show();
        }

        /// <summary>
        /// Lazily created panel listing chosen materials across all categories.
        /// </summary>
        ZiLiaoSelectedNew selected;
        /// <summary>
        /// 已选资料删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Selected_DeleteSelected(object sender, EventArgs e)
        {
            // The panel passes its updated dictionary as sender. Reloading the selected list
            // item's details rebuilds the Sel flags so removed entries show as unchosen.
            SelectedScanFile = sender as Dictionary<string, List<ScanFileField>>;
            foreach (BlockListItem item in lstContent.Items)
            {
                if (item.IsSelected)
                    InitDetailZheng(item.Tag.ToString());
            }

        }

        /// <summary>
        /// 初始化单位类型下拉框
        /// </summary>
        private void InitDropList()
        {
            // Empty unit types are skipped and do not advance index, so itemIndex matches
            // positions in lst. The default selection stays 0 when no type equals qyInfo.DWType.
            List<string> lst = new List<string>();
            //默认匹配类别
            int index = 0, itemIndex = 0;
            foreach (string item in qyInfo.arrDanWeiType)
            {
                if (string.IsNullOrEmpty(item))
                    continue;

                DanWeiInfo info = helper.GetDanWeiInfo(item);
                lst.Add(info.DanWeiDescription + ":" + info.DanWeiType);

                //初始化企业默认的类型
                if (info.DanWeiType.Equals(qyInfo.DWType))
                    itemIndex = index;
                index++;
            }

            dropDWType.Items.Clear();
            dropDWType.InitByList3(lst);
            dropDWType.SelectedIndex = itemIndex;
        }

        /// <summary>
        /// 打开查档说明页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkScanFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the URL held for message code "CD0001" in the app's message code list.
            ComFunction.CallWebBrowserRun(TBContext.MsgCodeList["CD0001"].MsgUrl);
        }

        /// <summary>
        /// 禁用退格键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewType_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Backspace handled so the tree does nothing with it.
            if (e.KeyCode == Keys.Back)
            {
                e.Handled = true;

            }
        }

        #endregion
    }
}
