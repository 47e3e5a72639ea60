/*
 * Lets the user pick a city, then a district within it and a project type, and hands those choices
 * to the file-choosing step. The constructor fills the city combo from the shared QingBiao info
 * list and restores the last remembered city and project type from a settings file. LoadAreaPanel
 * builds district radio buttons under the selected city, and LoadProjectType builds the
 * project-type radio buttons for whichever area is active. btnNext_Click reads the checked buttons
 * back through their Tag, Content and Uid, stores the result in global state and the settings
 * file, then swaps the main window to the ChooseFile step.
 */
namespace QBTool.UserControls.QingBiaoStep
{
    #region using声明

    using ActiproSoftware.Windows.Input;

    using Aspose.Words;

    using Newtonsoft.Json.Linq;

    using Alvorio.QB.QingBiaoEntity;
    using Alvorio.QB.QingBiaoHelper;
    using Alvorio.QB.QingBiaoModel;
    using QBTool.Common;
    using QBTool.UserControls.ReviewStep;
    using Alvorio.ZTBIntelligentEvaluation;
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using Alvorio.ZTBIntelligentEvaluation.Entity;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion

    /// <summary>
    /// 选择地区和项目类型用户控件
    /// </summary>
    public partial class ChooseArea : UserControl
    {
        #region 定义

        /// <summary>
        /// 工具主界面
        /// </summary>
        private QBMain ca;

        /// <summary>
        /// 当前选中的市(在招投标/BiddingScriptFormat/中)
        /// </summary>
        public string areaCode = "";

        /// <summary>
        /// 当前选中的项目类型(在招投标/BiddingScriptFormat/中)
        /// </summary>
        public string projectType = "";

        /// <summary>
        /// 上次记住的市(在招投标/BiddingScriptFormat/中)
        /// </summary>
        public string initAreaCode = "";

        /// <summary>
        /// 上次记住的项目类型(在招投标/BiddingScriptFormat/中)
        /// </summary>
        public string initProjectType = "";

        /// <summary>
        /// 当前选中的项目类型名称(在招投标/BiddingScriptFormat/中)
        /// </summary>
        public string projectTypeName = "";

        /// <summary>
        /// 招投标的UI设置文件所在路径
        /// </summary>
        public string uisetPath = "";

        /// <summary>
        /// UI设置文件：是否记住此次选择的地区和项目类型
        /// </summary>
        public bool isRemeberSelArea = false;

        /// <summary>
        /// 当前选中的地区信息
        /// </summary>
        public QingBiaoInfo selectArea = null;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">工具主界面</param>
        public ChooseArea(QBMain parent)
        {
            this.InitializeComponent();
            this.ca = parent;

            #region 初始化市项目类型
            // Cities are the entries whose CityCode ends in "00", e.g. "4100" is a city and "4101"
            // one of its districts; sorting by code makes areaList[0] the lowest city code.
            List<QingBiaoInfo> areaList = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode != null && x.CityCode.EndsWith(@"00")).OrderBy(o => o.CityCode).ToList();

            // With no cities, nothing is built and selectArea stays null, so the Next button only
            // shows the "select area first" tip.
            if (areaList.Count != 0)
            {
                // 用户设置文件所在路径
                this.uisetPath = AppDomain.CurrentDomain.BaseDirectory + @"招投标\BiddingScriptFormat\UISet.config";
                // 从设置文件中读取上次选择的地区和项目类型
                this.initAreaCode = RWIniHelper.ReadValue("选择地区", "CityCode", this.uisetPath);
                // initProjectType is read by LoadProjectType to decide which project-type button
                // starts checked.
                this.initProjectType = RWIniHelper.ReadValue("选择项目类型", "ProjectType", this.uisetPath);

                this.cmbArea.ItemsSource = areaList;
                // The first selection has no removed item, so cmbArea_SelectionChanged does not
                // clear the remembered codes.
                if (string.IsNullOrEmpty(this.initAreaCode))
                {
                    this.cmbArea.SelectedItem = areaList[0];
                    // Loads the city's own project types first; if LoadAreaPanel then checks a
                    // district, that district's types replace them in panelPrjType.
                    this.LoadProjectType(areaList[0]);
                    this.LoadAreaPanel();
                }
                else
                {
                    // The remembered value may be a district code, e.g. "4103"; its first two
                    // characters plus "00" give "4100", the parent city. This assumes the stored
                    // code has at least two characters.
                    QingBiaoInfo selectArea = areaList.Where(x => x.CityCode == (this.initAreaCode.Substring(0, 2) + "00")).FirstOrDefault();

                    if (selectArea != null)
                    {
                        this.cmbArea.SelectedItem = selectArea;
                        this.LoadProjectType(selectArea);
                        this.LoadAreaPanel();
                    }
                    else
                    {
                        // Reached when the remembered city is not in the list; neither panel is
                        // built in that case.
                        new MessageTip("请注意", "由于取不到地区数据，您选择的文件是非结构化文件，请先结构化。", "知道啦！", 2).ShowDialog();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 市ComboBox下拉选择事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">选择事件参数</param>
        private void cmbArea_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 市ComboBox切换时才清空项目类型
            if (e.RemovedItems.Count > 0)
            {
                // The user changed city, so the remembered district and type are dropped and the
                // first district and default type get checked instead.
                this.initAreaCode = "";
                this.initProjectType = "";
                this.LoadAreaPanel();
            }
        }

        /// <summary>
        /// 初始化地区小窗片
        /// 本省省辖市地区
        /// </summary>
        private void LoadAreaPanel()
        {
            try
            {
                if (this.cmbArea.SelectedItem == null)
                {
                    return;
                }

                this.panelAreas.Children.Clear();
                // selectArea is set only here; btnNext_Click needs it non-null. areaCode starts as
                // the city's AreaCode and is published globally.
                this.selectArea = this.cmbArea.SelectedItem as QingBiaoInfo;
                this.areaCode = this.selectArea.AreaCode;
                GlobalQingBiao.gDate.BphBjInfo.areaCode = this.areaCode;
                // Districts share the city's first two CityCode characters but not its full code,
                // e.g. "4100" gives "4101", "4102". They are not sorted, so areaList[0] is the
                // first one in the global list's order.
                List<QingBiaoInfo> areaList = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode != null && x.CityCode != this.selectArea.CityCode && x.CityCode.StartsWith(this.selectArea.CityCode.Substring(0, 2))).ToList();

                if (areaList.Count != 0)
                {
                    foreach (QingBiaoInfo a in areaList)
                    {
                        RadioButton rb = new RadioButton();
                        rb.Content = a.AreaName;
                        // Uid holds the CityCode and Tag the AreaCode; GetSelectedRadioButton
                        // returns them as [Tag, Content, Uid], which btnNext_Click reads as
                        // indexes 0 and 2.
                        rb.Uid = a.CityCode;
                        rb.Tag = a.AreaCode;
                        rb.Cursor = Cursors.Hand;

                        // Checks the remembered district or, with none remembered, the first
                        // district. If the remembered code is the city code itself, it is excluded
                        // from areaList, so no district is checked and the city's project types
                        // stay shown.
                        if ((!string.IsNullOrEmpty(this.initAreaCode) && this.initAreaCode == a.CityCode)
                            || (string.IsNullOrEmpty(this.initAreaCode) && a.CityCode == areaList[0].CityCode))
                        {
                            // The Checked handler is attached after this, so this initial check
                            // does not raise it; the explicit LoadAreaProjectType call does the
                            // loading.
                            rb.IsChecked = true;
                            QingBiaoInfo info = areaList.Where(x => x.CityCode == a.CityCode).FirstOrDefault();
                            this.LoadAreaProjectType(info);
                        }

                        // On a user pick, the remembered type is cleared so the default type is
                        // checked, and the district is looked up again by its Uid.
                        rb.Checked += delegate (object sender, RoutedEventArgs e)
                        {
                            this.initProjectType = "";
                            RadioButton selectRB = sender as RadioButton;
                            QingBiaoInfo info = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode == selectRB.Uid.ToString()).FirstOrDefault();
                            this.LoadAreaProjectType(info);
                        };
                        this.panelAreas.Children.Add(rb);
                    }
                }
                else
                {
                    // A city without districts shows its own project types.
                    this.LoadProjectType(this.selectArea);
                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the panel with whatever buttons were added before it.
                Log.Write2LogFiles("初始化地区列表" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageTip("操作提示", "初始化地区列表失败。", "知道了", 2).ShowDialog();
            }
        }

        /// <summary>
        /// 地区存在时加载其项目类型，否则提示
        /// </summary>
        /// <param name="a">选中地区</param>
        private void LoadAreaProjectType(QingBiaoInfo a)
        {
            // The lookup by Uid yields null when no entry has that CityCode.
            if (a != null)
            {
                this.LoadProjectType(a);
            }
            else
            {
                new MessageTip("操作提示", "未找到所选地区的数据。", "知道了", 2).ShowDialog();
            }
        }

        /// <summary>
        /// 初始化项目类型小窗片
        /// </summary>
        /// <param name="a">当前选中地区</param>
        private void LoadProjectType(QingBiaoInfo a)
        {
            try
            {
                this.panelPrjType.Children.Clear();
                // The entry's own ProjectType JSON takes precedence; otherwise the helper supplies
                // types for the entry's AreaCode.
                string projectTypeJson = "";

                // 项目类型数据使用文件中的地区
                projectTypeJson = string.IsNullOrEmpty(Convert.ToString(a.ProjectType)) ?
                    QingBiaoCommonHelper.GetSupportProjectTypeJson(a.AreaCode) : Convert.ToString(a.ProjectType);

                // When neither source gives JSON, a single type with Key "1" is used.
                projectTypeJson = string.IsNullOrEmpty(projectTypeJson) ? @"[
              {
                    ""Key"": ""1"",
                    ""Name"": ""房建市政"",
                    ""Value"": ""房屋建筑和市政基础设施工程""
                }
              ]" : projectTypeJson;
                // An empty JSON array gives an empty list; projectTypes[0] then throws and the
                // catch below shows the failure tip.
                List<ProjectType> projectTypes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProjectType>>(projectTypeJson);
                // 默认选中Key为1的项目类型，没有时选中第一个
                ProjectType priorityItem = projectTypes.ToList().Where(s => s.Key == "1").FirstOrDefault();
                // With no Key "1", the first type's key becomes the default.
                if (priorityItem == null)
                {
                    priorityItem = new ProjectType();
                    priorityItem.Key = projectTypes[0].Key;
                }

                foreach (ProjectType obj in projectTypes)
                {
                    RadioButton rb = new RadioButton();
                    rb.Content = obj.Value;
                    rb.Cursor = Cursors.Hand;
                    // A remembered key wins; if it matches none of these types, no button is
                    // checked and btnNext_Click falls back to type "1".
                    if ((!string.IsNullOrEmpty(this.initProjectType) && this.initProjectType == obj.Key)
                        || (string.IsNullOrEmpty(this.initProjectType) && obj.Key == priorityItem.Key))
                    {
                        rb.IsChecked = true;
                    }
                    // Tag carries the Key and Content the display Value; Uid is left at its
                    // default, so index 2 of the returned list is empty.
                    rb.Tag = obj.Key;
                    this.panelPrjType.Children.Add(rb);
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("加载项目类型列表" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageTip("检测结果", "加载项目类型列表失败。", "知道了", 2).ShowDialog();
            }
        }

        /// <summary>
        /// 下一步按钮事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            #region 生成地区目录
            // selectArea is null when no city loaded or LoadAreaPanel returned early.
            if (this.selectArea == null)
            {
                new MessageTip("请注意", "请先选择地区。", "知道啦！", 2).ShowDialog();
                return;
            }

            // Moves the main window from step 1 to step 2.
            this.ca.imgQBStep1.Visibility = Visibility.Collapsed;
            this.ca.imgQBStep2.Visibility = Visibility.Visible;
            this.ca.grid_ChooseArea.Visibility = Visibility.Collapsed;
            this.ca.grid_ChooseFile.Visibility = Visibility.Visible;

            // Clears paths left from an earlier pass through the later steps.
            GlobalQingBiao.gPro.AnBiaoFormatPath = null;
            GlobalQingBiao.gPro.TechDocFilePath = null;

            List<String> rdbInfo = this.GetSelectedRadioButton(this.panelAreas);
            // With no district checked, rdbInfo is null, so areaCode keeps the city's AreaCode and
            // cityCode falls back to the city's CityCode.
            this.areaCode = rdbInfo != null && rdbInfo.Count > 2 && !string.IsNullOrEmpty(rdbInfo[0]) ? rdbInfo[0] : this.areaCode;
            string cityCode = rdbInfo != null && rdbInfo.Count > 2 && !string.IsNullOrEmpty(rdbInfo[2]) ? rdbInfo[2] : this.selectArea.CityCode;

            rdbInfo = this.GetSelectedRadioButton(this.panelPrjType);
            // No checked type gives Key "1" and an empty name.
            this.projectType = rdbInfo != null && rdbInfo.Count > 2 && !string.IsNullOrEmpty(rdbInfo[0]) ? rdbInfo[0] : "1";
            this.projectTypeName = rdbInfo != null && rdbInfo.Count > 2 && !string.IsNullOrEmpty(rdbInfo[1]) ? rdbInfo[1] : "";
            GlobalQingBiao.gDate.BphBjInfo.projectType = this.projectType;
            GlobalQingBiao.gDate.BphBjInfo.DQArea = this.areaCode;

            // A null IsChecked converts to false.
            bool remArea = Convert.ToBoolean(this.chkRemArea.IsChecked);
            if (remArea)
            {
                // Stores the district CityCode; on the next start the constructor maps it back to
                // its city through the first two characters.
                RWIniHelper.WriteValue("选择地区", "CityCode", cityCode, this.uisetPath);
                RWIniHelper.WriteValue("选择项目类型", "ProjectType", projectType, this.uisetPath);
            }
            else
            {
                // Empty values make the next start select the first city and the first district.
                RWIniHelper.WriteValue("选择地区", "CityCode", "", this.uisetPath);
                RWIniHelper.WriteValue("选择项目类型", "ProjectType", "", this.uisetPath);
            }
            #endregion

            #region 加载生成项目文件小控件
            // Both flags stay false unless the area entry has both values; each is converted to a
            // number and any non-zero value becomes true, e.g. 1 → true, 0 → false.
            GlobalQingBiao.gPro.IsAllowAnBiao = false;
            GlobalQingBiao.gPro.IsAllowBPHBj = false;
            var currentArea = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(x => x.CityCode == cityCode).ToList().FirstOrDefault();
            if (currentArea != null && currentArea.IsAnBiao != null && currentArea.IsBPHBJ != null)
            {
                GlobalQingBiao.gPro.IsAllowAnBiao = Convert.ToBoolean(Convert.ToInt32(currentArea.IsAnBiao));
                GlobalQingBiao.gPro.IsAllowBPHBj = Convert.ToBoolean(Convert.ToInt32(currentArea.IsBPHBJ));
            }
            #region 招投标 - 选择文件
            GlobalQingBiao.gPro.CityCode = cityCode;
            // The next step gets the chosen city, area, type key and type name.
            ChooseFile cf = new ChooseFile(this.ca, cityCode, this.areaCode, this.projectType, this.projectTypeName);
            this.ca.grid_ChooseFile.Children.Add(cf);
            #endregion
            #endregion
        }

        /// <summary>
        /// 将被选择的RadioButton标识返回到List的方法
        /// </summary>
        /// <param name="panel">RadioButton的容器</param>
        /// <returns>List</returns>
        private List<string> GetSelectedRadioButton(WrapPanel panel)
        {
            // Every child is cast to RadioButton, and the first checked one is returned.
            foreach (RadioButton rb in panel.Children)
            {
                if (rb.IsChecked == true)
                {
                    return new List<string>() { rb.Tag.ToString(), rb.Content.ToString(), rb.Uid.ToString() };
                }
            }
            // null means no button in the panel is checked.
            return null;
        }
    }
}
