/*
 * Lets the user pick a platform, either from recent history or by drilling from province to area
 * to sub-area. ShowLoad refreshes the city list, caching it encrypted in ConfigData/city.dat or
 * reading that cache back when the service returns null. It then calls getPrefectureinfo, which
 * loads the areas and their platforms, filters them by PlatformType and builds the left-hand area
 * buttons with collapsible sub-area panels. Area clicks fill xiaquPlatList and LoadPlatforms turns
 * it, filtered by the search text, into platform buttons on the right. Picking a platform sets
 * SelPlatform and, when NeedChangeTBContext is true, updates TBContext and history before
 * reinitialising a login control or closing with DialogResult.OK.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.IBll;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Base;
using TorveRex.Pro.Component;
using TorveRex.Pro.Component.Platform;
using LorroLin.Component;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.Platform
{
    public partial class PlatformChoosePage : BaseForm
    {
        /// <summary>
        /// When this is a CtrLoginRight4, a selection calls its InitLogin and closes the dialog;
        /// this check runs before the host-form and SourceFlag branches.
        /// </summary>
        public HomeLoginBase SourceControl;
        /// <summary>
        /// Replaced in getPrefectureinfo by the first area code ending in "00000000", if there is
        /// one; ShowLoad uses it to find the "SButton_" + code button when no sub-area is known.
        /// </summary>
        public string ProvinceCode;
        public string ProvinceName;
        public List<SpecialAreaInfo> areaList;
        /// <summary>
        /// Set true in the constructor; when false, InitHistory hides pnlLatest0 and adds no
        /// history buttons.
        /// </summary>
        public bool ShowHistory;
        /// <summary>
        /// Shared height for history, area and platform buttons; sub-area labels use ButtonHeight -
        /// 10, and SButton_Click sizes the sub-area panel in multiples of it.
        /// </summary>
        public int ButtonHeight = 42;
        private PrefecturePlatform selPlatform;
        /// <summary>
        /// The dialog's result; ShowLoad falls back to TBContext.PrefecturePlatformInfo when it is
        /// null and uses it to preselect area and platform buttons.
        /// </summary>
        public PrefecturePlatform SelPlatform { get => selPlatform; set => selPlatform = value; }
        private bool _NeedChangeTBContext = true;
        /// <summary>
        /// When false, selecting a platform only sets SelPlatform and returns DialogResult.OK,
        /// leaving TBContext, history and login controls untouched.
        /// </summary>
        public bool NeedChangeTBContext
        {
            get { return _NeedChangeTBContext; }
            set { _NeedChangeTBContext = value; }
        }
        /// <summary>
        /// Consulted only when SourceControl is not a CtrLoginRight4 and frmHomeBase is null:
        /// "WebRegister" closes with OK, while "CtrLogin" keeps the page open and just moves the
        /// highlight.
        /// </summary>
        public string SourceFlag;
        /// <summary>
        /// Areas from the prefecture info; getPrefectureinfo filters each platformlist by
        /// PlatformType and drops areas left with no platforms.
        /// </summary>
        public List<PrefectureXiaQu> xiaqulist;
        /// <summary>
        /// Platforms of the currently chosen area; the parameterless LoadPlatforms returns without
        /// changes while this is null.
        /// </summary>
        public List<PrefecturePlatform> xiaquPlatList;
        /// <summary>
        /// Every platform of every kept area, reset on each getPrefectureinfo call;
        /// History_SelectHandler looks history entries up here by guid.
        /// </summary>
        public List<PrefecturePlatform> allPlatList;
        /// <summary>
        /// City records for each kept area plus each parent code formed from the first four
        /// characters followed by "000000".
        /// </summary>
        public List<HuiYuanCity> City_All;
        /// <summary>
        /// Entries of City_All ending in "000000" but not "00000000"; each becomes a top-level area
        /// button.
        /// </summary>
        public List<HuiYuanCity> City_S;
        /// <summary>
        /// Entries of City_All not ending in "000000"; SButton_Click picks the sub-areas of a
        /// clicked area from here.
        /// </summary>
        public List<HuiYuanCity> City_X;

        /// <summary>
        /// Platforms whose platformtype differs from this are removed; an empty or null value
        /// disables that filter.
        /// </summary>
        public string PlatformType = "admin";

        public PlatformChoosePage()
        {
            InitializeComponent();
            ShowHistory = true;
            searchPlatform.SetBackColor(Color.White);
        }

        /// <summary>
        /// 加载历史数据
        /// </summary>
        public virtual void InitHistory()
        {
            // Cleared first so a rebuild, such as after removing a stale entry, does not duplicate
            // buttons.
            this.flowHistory.Controls.Clear();
            if (!ShowHistory)
            {
                pnlLatest0.Visible = false;
                return;
            }
            // Keys are the displayed names and values the platform guids; History_SelectHandler
            // relies on this when it resolves and removes entries.
            Dictionary<string, string> items = new ProPlatformHistory().ShowGolobalPlatformHistory();
            if (items == null || items.Count == 0)
            {
                pnlLatest0.Visible = false;
                return;
            }

            if (ShowHistory)
            {
                pnlLatest0.Visible = true;
                // Four buttons per row: with flowHistory 955 px wide, (955 - 60) / 4 = 223 px
                // each.
                Size buttonSize = new Size((flowHistory.Width - 60) / 4, ButtonHeight);
                foreach (var item in items)
                {
                    SelectButtonControl control = new SelectButtonControl();
                    control.Name = "button" + item.Value;
                    control.Text = item.Key;
                    // The whole key/value pair is stored so History_SelectHandler can unbox it and
                    // read both the guid and the key.
                    control.Tag = item;
                    control.Size = buttonSize;
                    control.SelectHandler += History_SelectHandler;
                    this.flowHistory.Controls.Add(control);
                }
            }
        }

        /// <summary>
        /// Any exception while styling is swallowed, leaving the remaining scrollbar properties at
        /// their defaults, so the page still loads.
        /// </summary>
        private void SetControlsStyle()
        {
            try
            {
                flowArea.VScrollBar.Fillet = true;
                flowArea.VScrollBar.Width = 8;
                flowArea.VScrollBar.ShowArrow = false;
                flowArea.VScrollBar.BackColor = Color.Transparent;

                flowArea.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
                flowArea.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
                flowArea.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);

                flowPlatform.VScrollBar.Fillet = true;
                flowPlatform.VScrollBar.Width = 8;
                flowPlatform.VScrollBar.ShowArrow = false;
                flowPlatform.VScrollBar.BackColor = Color.Transparent;

                flowPlatform.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
                flowPlatform.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
                flowPlatform.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the 8 px scrollbar width that SetControlsStyle sets.
        /// </summary>
        private void VScrollBar_SizeChanged(object sender, EventArgs e)
        {
            flowArea.VScrollBar.Width = 8;
            flowPlatform.VScrollBar.Width = 8;
        }

        /// <summary>
        /// 选择平台
        /// </summary>
        public virtual void Plat_SelectHandler(object sender, EventArgs e)
        {
            // LoadPlatforms stores the PrefecturePlatform in each button's Tag, which is read back
            // here.
            PrefecturePlatform pt = (sender as SelectButtonControl).Tag as PrefecturePlatform;
            this.SelPlatform = pt;
            if (!NeedChangeTBContext)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            // TBContext and history are updated before any of the InitLogin calls below.
            this.TBContext.PrefecturePlatformInfo = pt;
            new ProPlatformHistory().InsertGolobalPlatformHistory(pt);

            if (SourceControl != null && SourceControl is CtrLoginRight4)
            {
                ((CtrLoginRight4)SourceControl).InitLogin();
                this.DialogResult = DialogResult.OK;
                return;
            }
            else if (this.frmHomeBase != null)
            {
                // Searches the host form recursively for a control named "CtrLoginRight4"; this
                // path closes the "TabNotelist" tab and returns without setting DialogResult.
                Control[] cs = this.frmHomeBase.Controls.Find("CtrLoginRight4", true);
                if (cs.Length > 0)
                {
                    ((CtrLoginRight4)cs[0]).InitLogin();
                    this.frmHomeBase.CloseTabPageWithTabItem("TabNotelist");
                    return;
                }
                else
                {
                    // Fallback to a control named "CtrLoginRight", used only if it derives from
                    // CtrHomeLoginBase; if neither is found the dialog stays open.
                    cs = this.frmHomeBase.Controls.Find("CtrLoginRight", true);
                    if (cs.Length > 0 && cs[0] is CtrHomeLoginBase)
                    {
                        ((CtrHomeLoginBase)cs[0]).InitLogin();
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            }
            else
            {
                if (SourceFlag == "WebRegister")
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                else if (SourceFlag == "CtrLogin")
                {
                    // In the "CtrLogin" case the page stays open: every button and label in both
                    // flows is deselected and tip panels hidden, then only the sender is marked;
                    // reflection lets one call set IsSelect on both control types.
                    foreach (var item in flowPlatform.Controls)
                    {
                        if (item is SelectButtonControl || item is SelectLabelControl)
                        {
                            item.GetType().GetProperty("IsSelect").SetValue(item, false);
                        }
                        else if (item is CtrTipPanel)
                        {
                            item.GetType().GetProperty("Visible").SetValue(item, false);
                        }
                    }
                    foreach (var item in flowHistory.Controls)
                    {
                        if (item is SelectButtonControl || item is SelectLabelControl)
                        {
                            item.GetType().GetProperty("IsSelect").SetValue(item, false);
                        }
                        else if (item is CtrTipPanel)
                        {
                            item.GetType().GetProperty("Visible").SetValue(item, false);
                        }
                    }
                    sender.GetType().GetProperty("IsSelect").SetValue(sender, true);
                }
            }
        }
        /// <summary>
        /// Resolves the stored guid against allPlatList; an entry no longer present shows an error,
        /// is removed from history by its key and the history row is rebuilt. Otherwise it follows
        /// the same steps as Plat_SelectHandler, checking "CtrLogin" before "WebRegister".
        /// </summary>
        public virtual void History_SelectHandler(object sender, EventArgs e)
        {
            var item = (KeyValuePair<string, string>)(sender as SelectButtonControl).Tag;
            string platformguid = item.Value;
            PrefecturePlatform pt = allPlatList.Find(p => p.platformguid == platformguid);
            if (pt == null)
            {
                MsgBox.ShowError("您选择了一个不支持的投标平台，该平台已从站点配置中移除！");
                new ProPlatformHistory().RemoveGolobalPlatformHistory(item.Key);
                InitHistory();
                return;
            }
            this.SelPlatform = pt;

            if (!NeedChangeTBContext)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            this.TBContext.PrefecturePlatformInfo = pt;
            new ProPlatformHistory().InsertGolobalPlatformHistory(pt);

            if (SourceControl != null && SourceControl is CtrLoginRight4)
            {
                ((CtrLoginRight4)SourceControl).InitLogin();
                this.DialogResult = DialogResult.OK;
                return;
            }
            else if (this.frmHomeBase != null)
            {
                Control[] cs = this.frmHomeBase.Controls.Find("CtrLoginRight4", true);
                if (cs.Length > 0)
                {
                    ((CtrLoginRight4)cs[0]).InitLogin();
                    this.frmHomeBase.CloseTabPageWithTabItem("TabNotelist");
                    return;
                }
                else
                {
                    cs = this.frmHomeBase.Controls.Find("CtrLoginRight", true);
                    if (cs.Length > 0 && cs[0] is CtrHomeLoginBase)
                    {
                        ((CtrHomeLoginBase)cs[0]).InitLogin();
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            }
            else
            {
                if (SourceFlag == "CtrLogin")
                {
                    foreach (var c in flowPlatform.Controls)
                    {
                        if (c is SelectButtonControl || c is SelectLabelControl)
                        {
                            c.GetType().GetProperty("IsSelect").SetValue(c, false);
                        }
                        else if (c is CtrTipPanel)
                        {
                            c.GetType().GetProperty("Visible").SetValue(c, false);
                        }
                    }
                    foreach (var c in flowHistory.Controls)
                    {
                        if (c is SelectButtonControl || c is SelectLabelControl)
                        {
                            c.GetType().GetProperty("IsSelect").SetValue(c, false);
                        }
                        else if (c is CtrTipPanel)
                        {
                            c.GetType().GetProperty("Visible").SetValue(c, false);
                        }
                    }
                    sender.GetType().GetProperty("IsSelect").SetValue(sender, true);
                }
                else if (SourceFlag == "WebRegister")
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Order matters: the city list must be loaded before getPrefectureinfo, which needs it,
        /// and getPrefectureinfo must run before InitHistory and the button lookups below, which
        /// need allPlatList and the area buttons.
        /// </summary>
        public override void ShowLoad()
        {
            //更新城市信息
            this.TBContext.PrefectureCityList = new Service_Platform(new Dictionary<string, object>()).GetHuiYuanCityList(BasicDB.Instance.ZhQ_ProvinceCode);

            #region 缓存大基础数据
            // Fresh data always overwrites the cache file; when the service returns null, the last
            // cached copy is decrypted and used instead. Nothing is read or written unless
            // DirectoryOpi.Exists returns true for the folder.
            string exportFolder = AppDomain.CurrentDomain.BaseDirectory + "ConfigData";
            if (DirectoryOpi.Exists(exportFolder, true))
            {
                string fileName = AppDomain.CurrentDomain.BaseDirectory + "ConfigData/city.dat";
                if (this.TBContext.PrefectureCityList != null)
                {
                    string json = JSONHelper.JsonSerializer(this.TBContext.PrefectureCityList);
                    string jsondes = new Trip3DES().EncryptString(json, "CITY_CACHE_KEY_PLACEHOLDER");
                    System.IO.File.WriteAllText(fileName, jsondes);
                }
                else
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        string jsondes = System.IO.File.ReadAllText(fileName);
                        var json = new Trip3DES().DecryptString(jsondes, "CITY_CACHE_KEY_PLACEHOLDER");
                        this.TBContext.PrefectureCityList = JSONHelper.DeserializeObject<List<HuiYuanCity>>(json);
                    }
                }
            }
            #endregion

            getPrefectureinfo();

            this.InitHistory();

            // An explicit SelPlatform set by the caller wins over the one held in the context.
            if (this.SelPlatform == null)
            {
                this.SelPlatform = this.TBContext.PrefecturePlatformInfo;
            }
            string platformguid = "";
            string xiaqucode = "";
            if (this.SelPlatform != null)
            {
                platformguid = this.SelPlatform.platformguid;
                xiaqucode = this.SelPlatform.BelongXiaQuCode;
                if (xiaqucode != null && xiaqucode != "")
                {
                    // Parent area code is the first four characters followed by six zeros, e.g.
                    // "1234560000" becomes "1234000000".
                    string sxiaqucode = xiaqucode.Substring(0, 4) + "000000";
                    Control[] cs = flowArea.Controls.Find("SButton_" + sxiaqucode, true);
                    if (cs.Length > 0)
                    {
                        // The parent button must be clicked first, because SButton_Click creates
                        // the "AButton_" labels that the next lookup searches for.
                        SButton_Click(cs[0], null);
                    }
                    cs = flowArea.Controls.Find("AButton_" + xiaqucode, true);
                    if (cs.Length > 0)
                    {
                        AButton_Click(cs[0], null);
                    }
                }
                else
                {
                    // With no area code on the platform, the province button is opened instead.
                    Control[] cs = flowArea.Controls.Find("SButton_" + this.ProvinceCode, true);
                    if (cs.Length > 0)
                    {
                        SButton_Click(cs[0], null);
                    }
                }
                // Platform buttons exist at this point only if one of the clicks above loaded
                // them; a failed lookup just leaves nothing highlighted.
                if (platformguid != "")
                {
                    Control[] cs = flowPlatform.Controls.Find("button" + platformguid, true);
                    if (cs.Length > 0)
                    {
                        ((SelectButtonControl)cs[0]).IsSelect = true;
                    }
                }
            }
            else
            {
                // No prior selection: opens the province button, if getPrefectureinfo created one.
                Control[] cs = flowArea.Controls.Find("SButton_" + this.ProvinceCode, true);
                if (cs.Length > 0)
                {
                    SButton_Click(cs[0], null);
                }
            }
        }

        private void PlatformChoosePage_SizeChanged(object sender, EventArgs e)
        {
            // Two buttons per row, the same formula as LoadPlatforms: with flowPlatform 751 px
            // wide, 751 / 2 - 30 = 345 px each.
            int itemwidth = flowPlatform.Width / 2 - 30;
            foreach (Control item in flowPlatform.Controls)
            {
                item.Size = new Size(itemwidth, item.Height);
            }
        }

        private void PlatformChoosePage_Load(object sender, EventArgs e)
        {
            SetControlsStyle();
        }
        /// <summary>
        /// Reruns the filter over the current area's platforms; searching never changes the
        /// selected area.
        /// </summary>
        private void SearchPlatform_SearchClick(object sender, EventArgs e)
        {
            LoadPlatforms();
        }

        /// <summary>
        /// The prefecture info comes from the context, else from the service by area code, else by
        /// guid, then falls back to the encrypted prefecture.dat cache.
        /// </summary>
        private void getPrefectureinfo()
        {
            PrefectureInfo prefectureInfo = this.TBContext.PrefectureInfo;
            if (prefectureInfo == null)
            {
                prefectureInfo = new Service_Platform(new Dictionary<string, object>()).getprefectureinfo(this.TBContext.BasicDB.ZhQ_AreaCode);
            }

            if (prefectureInfo == null || prefectureInfo.basic == null)
            {
                prefectureInfo = new Service_Platform(new Dictionary<string, object>()).getprefectureinfo(this.TBContext.BasicDB.ZhQ_Guid);
            }

            #region 缓存大基础数据
            string exportFolder = AppDomain.CurrentDomain.BaseDirectory + "ConfigData";
            if (DirectoryOpi.Exists(exportFolder, true))
            {
                string fileName = AppDomain.CurrentDomain.BaseDirectory + "ConfigData/prefecture.dat";
                if (prefectureInfo != null)
                {
                    string json = JSONHelper.JsonSerializer(prefectureInfo);
                    string jsondes = new Trip3DES().EncryptString(json, "PREFECTURE_CACHE_KEY_PLACEHOLDER");
                    System.IO.File.WriteAllText(fileName, jsondes);
                }
                else
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        string jsondes = System.IO.File.ReadAllText(fileName);
                        var json = new Trip3DES().DecryptString(jsondes, "PREFECTURE_CACHE_KEY_PLACEHOLDER");
                        this.TBContext.PrefectureInfo = JSONHelper.DeserializeObject<PrefectureInfo>(json);
                        prefectureInfo = this.TBContext.PrefectureInfo;
                    }
                }
            }
            #endregion

            // Null when the city list is missing or has no entry for the province code; the
            // province button later copies this text.
            lblProvinceName.Text = this.TBContext.PrefectureCityList?.Find(s => s.CityCode == this.TBContext.BasicDB.ZhQ_ProvinceCode)?.CityName;
            // Reset before the early return so History_SelectHandler searches an empty list rather
            // than a null one.
            allPlatList = new List<PrefecturePlatform>();
            if (prefectureInfo == null || prefectureInfo.basic == null || this.TBContext.PrefectureCityList == null)
            {
                return;
            }
            xiaqulist = prefectureInfo.basic.xiaqulist;

            if (!string.IsNullOrEmpty(PlatformType))
            {
                xiaqulist.ForEach(p =>
                {
                    // Sorts each area's platforms by XiaQuCode, then by name, which fixes their
                    // order in LoadPlatforms.
                    p.platformlist = p.platformlist.Where(t => t.platformtype == this.PlatformType).OrderBy(t => t.XiaQuCode).ThenBy(t => t.platformname).ToList();
                });
            }
            // Areas left with no platforms after the type filter get no buttons.
            xiaqulist = xiaqulist.Where(p => p.platformlist.Count > 0).ToList();
            City_All = new List<HuiYuanCity>();
            xiaqulist.ForEach(p =>
            {
                City_All.Add(this.TBContext.PrefectureCityList.Find(s => s.CityCode == p.xiaqucode));
            });
            // Adds each parent area, keyed by the first four characters plus "000000", unless it
            // is already present.
            foreach (var city in (City_All.Select(p => p.CityCode.Substring(0, 4)).Distinct()).ToList())
            {
                HuiYuanCity _c = this.TBContext.PrefectureCityList.Find(s => s.CityCode == city + "000000");
                if (!City_All.Contains(_c))
                {
                    City_All.Add(_c);
                }
            }
            // Example classification: "1200000000" ends in eight zeros and is in neither list,
            // "1234000000" goes to City_S, "1234560000" goes to City_X.
            City_S = City_All.Where(p => p.CityCode.EndsWith("000000") && !p.CityCode.EndsWith("00000000")).ToList();
            City_X = City_All.Where(p => !p.CityCode.EndsWith("000000")).ToList();
            // Stamps every platform with its area's full name (after a fixed text replacement),
            // area code and prefecture guid; ShowLoad reads BelongXiaQuCode back to preselect the
            // area.
            xiaqulist.ForEach(p =>
            {
                string fullname = City_All.Find(c => c.CityCode == p.xiaqucode).FullName;
                p.platformlist.ForEach(l =>
                {
                    l.BelongXiaQu = fullname.Replace("南宁市全部", "南宁市");
                    l.BelongXiaQuCode = p.xiaqucode;
                    l.PrefectureGuid = prefectureInfo.basic.prefectureguid;
                });
                allPlatList.AddRange(p.platformlist);
            });
            // Area buttons flow two per row: with flowArea 252 px wide, 252 / 2 - 35 = 91 px each.
            Size buttonSize = new Size(flowArea.Width / 2 - 35, ButtonHeight);
            //加载左边模块
            bool isFirstShow = true;
            CtrTipPanel tippanel = new CtrTipPanel();
            CtrTipPanel tippanel_x = new CtrTipPanel();
            // A province-level area takes the first, left-hand slot, so the first city button
            // becomes a right-hand button.
            var ss = xiaqulist.Where(p => p.xiaqucode.EndsWith("00000000")).ToList();
            if (ss.Count() > 0)
            {
                isFirstShow = false;
                this.ProvinceCode = ss[0].xiaqucode;
                SelectButtonControl sbt_S = new SelectButtonControl();
                sbt_S.Name = "SButton_" + this.ProvinceCode;
                sbt_S.Text = this.lblProvinceName.Text;
                sbt_S.Size = buttonSize;
                sbt_S.Tag = this.ProvinceCode;
                sbt_S.Click += SButton_Click;
                this.flowArea.Controls.Add(sbt_S);
                #region 下级地区div
                tippanel = new CtrTipPanel();
                tippanel.Visible = false;
                tippanel.Name = "Panel_" + this.ProvinceCode;
                tippanel.BackColor = Color.White;
                // Height starts at 0; SButton_Click sets the real height when the panel opens.
                tippanel.Size = new Size(flowArea.Width - 30, 0);
                tippanel.Tag = this.ProvinceCode;
                // The arrow points at the left column: 252 / 2 / 2 = 63 px.
                tippanel.ArrowPosition = new Point(flowArea.Width / 2 / 2, 0);
                tippanel.ArrowSize = new Size(12, 8);
                tippanel.LineColor = Color.WhiteSmoke;
                tippanel.LineWidth = 1;
                tippanel.Location = new Point(-4, 50);
                tippanel.PanelRadius = 10;
                tippanel.Padding = new Padding(5, 12, 5, 5);
                #endregion
            }

            foreach (var city in City_S)
            {
                #region 一级地区
                SelectButtonControl sbt_X = new SelectButtonControl();
                sbt_X.Name = "SButton_" + city.CityCode;
                sbt_X.Text = city.CityName;
                sbt_X.Size = buttonSize;
                sbt_X.Click += SButton_Click;
                sbt_X.Tag = city.CityCode;
                this.flowArea.Controls.Add(sbt_X);
                #endregion
                #region 二级地区
                // Left-hand button: its panel is created but held back until the right-hand button
                // of the same row is added.
                if (isFirstShow)
                {
                    tippanel = new CtrTipPanel();
                    tippanel.Visible = false;
                    tippanel.Name = "Panel_" + city.CityCode;
                    tippanel.BackColor = Color.White;
                    tippanel.Size = new Size(flowArea.Width - 30, 0);
                    tippanel.Tag = city.CityCode;
                    tippanel.ArrowPosition = new Point(flowArea.Width / 2 / 2, 0);
                    tippanel.ArrowSize = new Size(12, 8);
                    tippanel.LineColor = Color.WhiteSmoke;
                    tippanel.LineWidth = 1;
                    tippanel.Location = new Point(-4, 50);
                    tippanel.PanelRadius = 10;
                    tippanel.Padding = new Padding(5, 12, 5, 5);
                }
                else
                {
                    tippanel_x = new CtrTipPanel();
                    tippanel_x.Visible = false;
                    tippanel_x.Name = "Panel_" + city.CityCode;
                    tippanel_x.BackColor = Color.White;
                    tippanel_x.Size = new Size(flowArea.Width - 30, 0);
                    tippanel_x.Tag = city.CityCode;
                    // The arrow points at the right column: 252 * 3 / 4 - 20 = 169 px.
                    tippanel_x.ArrowPosition = new Point(flowArea.Width * 3 / 4 - 20, 0);
                    tippanel_x.ArrowSize = new Size(12, 8);
                    tippanel_x.LineColor = Color.WhiteSmoke;
                    tippanel_x.LineWidth = 1;
                    tippanel_x.Location = new Point(-4, 50);
                    tippanel_x.PanelRadius = 10;
                    tippanel_x.Padding = new Padding(5, 12, 5, 5);
                    // The held-back left panel goes in first, then this button's panel; a left
                    // panel named "Panel_449900000000" is not added.
                    if (tippanel.Name != "Panel_449900000000")
                    {
                        this.flowArea.Controls.Add(tippanel);
                    }
                    this.flowArea.Controls.Add(tippanel_x);
                }
                isFirstShow = !isFirstShow;
                #endregion
            }
            // An odd last button leaves its left panel pending; it is added here.
            if (!isFirstShow)
            {
                this.flowArea.Controls.Add(tippanel);
            }
        }

        /// <summary>
        /// Toggles the clicked area's panel: its visibility is read before every panel is hidden,
        /// then set to the opposite, so a second click collapses it. Contents are rebuilt only when
        /// it opens, and platforms load either way.
        /// </summary>
        private void SButton_Click(object sender, EventArgs e)
        {
            string xiaqucode = (sender as Control).Tag.ToString();

            Control[] cs = flowArea.Controls.Find("Panel_" + xiaqucode, true);
            bool visible = true;
            if (cs.Length > 0)
            {
                visible = cs[0].Visible;
            }
            foreach (var item in flowArea.Controls)
            {
                if (item is SelectButtonControl || item is SelectLabelControl)
                {
                    item.GetType().GetProperty("IsSelect").SetValue(item, false);
                }
                else if (item is CtrTipPanel)
                {
                    item.GetType().GetProperty("Visible").SetValue(item, false);
                }
            }
            sender.GetType().GetProperty("IsSelect").SetValue(sender, true);
            if (cs.Length > 0)
            {
                cs[0].Visible = !visible;
                if (!visible)
                {
                    cs[0].Controls.Clear();
                    DSkinFlowLayoutPanel tpanel = new DSkinFlowLayoutPanel();
                    tpanel.Margin = new Padding(5);
                    tpanel.AutoSize = true;
                    tpanel.AutoSizeMode = AutoSizeMode.GrowOnly;
                    tpanel.Dock = DockStyle.Fill;
                    Size buttonSize = new Size(cs[0].Width / 2 - 20, ButtonHeight - 10);
                    // Sub-areas share the first four characters with the clicked code but are not
                    // the clicked code itself.
                    List<HuiYuanCity> czq = City_X.Where(p => p.CityCode.Substring(0, 4) == xiaqucode.Substring(0, 4) && p.CityCode != xiaqucode).ToList();
                    List<PrefectureXiaQu> xx = xiaqulist.Where(p => p.xiaqucode == xiaqucode).ToList();
                    // A province code always gets a self label first; any other area gets one only
                    // if it has platforms of its own.
                    if (xiaqucode.EndsWith("00000000"))
                    {
                        SelectLabelControl sbt_X = new SelectLabelControl();
                        sbt_X.Name = "AButton_" + xiaqucode;
                        sbt_X.Text = "市辖区";
                        sbt_X.Tag = xiaqucode;
                        sbt_X.Size = buttonSize;
                        sbt_X.IsSelect = true;
                        sbt_X.Click += AButton_Click;
                        tpanel.Controls.Add(sbt_X);
                    }
                    else if (xx.Count() > 0)
                    {
                        SelectLabelControl sbt_X = new SelectLabelControl();
                        sbt_X.Name = "AButton_" + xiaqucode;
                        sbt_X.Text = "市本级";
                        sbt_X.Tag = xiaqucode;
                        sbt_X.Size = buttonSize;
                        sbt_X.IsSelect = true;
                        sbt_X.Click += AButton_Click;
                        tpanel.Controls.Add(sbt_X);
                    }
                    foreach (var item in czq)
                    {
                        SelectLabelControl sbt_X = new SelectLabelControl();
                        sbt_X.Name = "AButton_" + item.CityCode;
                        sbt_X.Text = item.CityName;
                        sbt_X.Tag = item.CityCode;
                        sbt_X.Size = buttonSize;
                        sbt_X.Click += AButton_Click;
                        tpanel.Controls.Add(sbt_X);
                    }
                    (cs[0] as CtrTipPanel).Controls.Add(tpanel);
                    cs[0].BackColor = Color.FromArgb(239, 243, 247);
                    // One extra slot is counted for the self label, two per row: 5 sub-areas give
                    // ceil(6 / 2) = 3 rows, 3 * 42 + 20 = 146 px.
                    cs[0].Size = new Size(cs[0].Width, ButtonHeight * Convert.ToInt32(Math.Ceiling((czq.Count() + 1) / 2.0)) + 20);
                    // An area with no platforms of its own auto-selects its first sub-area;
                    // xiaqucode is reassigned so the LoadPlatforms below uses that sub-area too.
                    if (xx.Count() <= 0 && czq.Count() > 0)
                    {
                        xiaqucode = czq[0].CityCode;
                        cs = flowArea.Controls.Find("AButton_" + xiaqucode, true);
                        if (cs.Length > 0)
                        {
                            AButton_Click(cs[0], null);
                        }
                    }
                }
            }
            LoadPlatforms(xiaqucode);

        }

        /// <summary>
        /// Selection is cleared only among the sender's siblings, the labels in one sub-area panel,
        /// so the parent area button stays selected.
        /// </summary>
        private void AButton_Click(object sender, EventArgs e)
        {
            Control senderControl = sender as Control;
            foreach (var item in senderControl.Parent.Controls)
            {
                if (item is SelectButtonControl || item is SelectLabelControl)
                {
                    item.GetType().GetProperty("IsSelect").SetValue(item, false);
                }
                else if (item is CtrTipPanel)
                {
                    item.GetType().GetProperty("Visible").SetValue(item, false);
                }
            }
            sender.GetType().GetProperty("IsSelect").SetValue(sender, true);
            LoadPlatforms(senderControl.Tag as string);
        }

        private void LoadPlatforms(string xiaqucode)
        {
            // Matches exact codes only; an unknown code yields an empty list, which LoadPlatforms
            // shows as the no-result notice.
            List<PrefectureXiaQu> sels = xiaqulist.Where(p => p.xiaqucode == xiaqucode).ToList();
            xiaquPlatList = new List<PrefecturePlatform>();
            foreach (var item in sels)
            {
                xiaquPlatList.AddRange(item.platformlist);
            }
            LoadPlatforms();
            // The platform and search sections are shown once an area has been chosen.
            pnlAll.Visible = pnlAll0.Visible = true;
        }
        public virtual void LoadPlatforms()
        {
            List<PrefecturePlatform> pts = xiaquPlatList;
            if (pts == null)
            {
                return;
            }
            //筛选
            if (searchPlatform.Text.Trim() != "")
            {
                // Matching uses IndexOf on the untrimmed text, so leading and trailing spaces take
                // part, while the emptiness check trims them.
                pts = pts.Where(p => p.platformname.IndexOf(searchPlatform.Text) > -1).ToList();
            }
            // Old buttons are cleared before either outcome, so a no-result view never shows stale
            // buttons behind it.
            this.flowPlatform.Controls.Clear();
            if (pts.Count == 0)
            {
                this.flowPlatform.Visible = false;
                this.ctrNoResult1.Visible = true;
                if (searchPlatform.Text.Trim() != "")
                {
                    ctrNoResult1.lblNotice.Text = "未找到关键词" + searchPlatform.Text.Trim() + "对应的平台";
                }
                else
                {
                    ctrNoResult1.lblNotice.Text = "该地区无可选择平台，您可以选择其他地区进行筛选！";
                }
                return;
            }

            this.flowPlatform.Visible = true;
            this.ctrNoResult1.Visible = false;
            foreach (var pt in pts)
            {
                Size buttonSize = new Size(flowPlatform.Width / 2 - 30, ButtonHeight);
                SelectButtonControl sbt = new SelectButtonControl();
                // This name is what ShowLoad searches for to highlight the preselected platform.
                sbt.Name = "button" + pt.platformguid;
                sbt.Text = pt.platformname;
                sbt.Size = buttonSize;
                sbt.Tag = pt;
                sbt.SelectHandler += Plat_SelectHandler;
                this.flowPlatform.Controls.Add(sbt);

            }
        }

        /// <summary>
        /// controlHost1 holds both flowPlatform and ctrNoResult1.
        /// </summary>
        public override void ControlDispose()
        {
            if (this.controlHost1 != null)
            {
                this.controlHost1.Dispose();
            }
        }
    }
}
