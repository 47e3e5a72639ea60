/*
 * A dialog for creating a new project, working directly on the shared project object
 * Data.xmDataInfo.XmData rather than on a copy. The constructor fills the code and name boxes from
 * that object. The status combo box writes the edited values back to it. The OK handler checks the
 * two boxes and records an error in err. Cancel either closes this dialog alone or, once any text
 * has changed, logs the action and closes the owner window. Helpers build the fee-basis list for a
 * view source, derive the Flbz tag from the template's flb setting, and match template entries
 * against the project's Mbid.
 */
using C1.WPF.FlexGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Class;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Core;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.ViewModel.Interface;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.GarneTia.View.Ribbon.ApplicationQuickMenu
{
    using Error = Alvorio.WPF.ZaoJia.Ribbon.Error;
    using DataHelper = Alvorio.WPF.ZaoJia.Common.SM4.MD5Utils;
    /// <summary>
    /// 新增单位窗口
    /// </summary>
    public partial class AddDw_GarneTia : Window, IGetXmData
    {
        #region 变量

        /// <summary>
        /// 判断地区信息是否有修改
        /// </summary>
        public string diqu;
        /// <summary>
        /// 判断文本是否有修改
        /// </summary>
        bool isRyChang = false;
        /// <summary>
        /// 判断文本控件的文本是否有修改
        /// </summary>
        string isTextChange;
        /// <summary>
        /// 模版选择实体
        /// </summary>
        MubanList Mb_mb = null;
        /// <summary>
        /// Holds the result of the last OK_Click check: null when both boxes are filled, otherwise
        /// a message for the first empty field found.
        /// </summary>
        Error err;
        bool isOk;
        #endregion

        /// <summary>
        /// 当前项目数据
        /// </summary>
        public ModelBase XmData
        {
            // Reads the shared project on every get, so it always reflects whatever other code has
            // assigned to Data.xmDataInfo.
            get { return Data.xmDataInfo.XmData; }
        }

        /// <summary>
        /// 模版选择实体
        /// </summary>
        public MubanList Templates
        {
            get { return Mb_mb; }
            set { Mb_mb = value; }
        }

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="isxm"></param>
        public AddDw_GarneTia(Boolean isxm)
        {
            InitializeComponent();

            txtbh.Text = Data.xmDataInfo.XmData.Xmbh;
            txtname.Text = Data.xmDataInfo.XmData.Gcmc;

            #region 根据选定模板获取界面显示信息
            if (isxm)
            {
                this.Title = "新建项目";
            }
            else
            {
                this.Title = "新建项目";
            }
            #endregion
        }
        #endregion

        #region 输入框get、leave事件
        private void LoadGldjList()
        {
            cmb_jjyj.Items.Clear();

            //1:类别,2:id,3:根据xmid查金额,4:金额,顺序,5:暂时没用到
            List<GldjSetInfo> list_gldj = util.GetGldjList(Data.xmDataInfo.XmData.Xmid);

            // count is taken before any inserts, so each added entry goes at index count-1, ahead
            // of the original last item. For example, [A,B,C] with X then Y added becomes
            // [A,B,Y,X,C]. An empty starting list gives index -1, which List.Insert rejects with
            // an exception.
            int count = list_gldj.Count;
            SetClass gldjset = Data.JsonSetList.JsonSet(Config.ForJsonPath(Data.LoginID));
            // Only classification settings whose isxs contains "是" can match a row; other rows
            // fall into the unmatched branch.
            List<JjcxFl> list_Fl = gldjset.JjcxSet_Fl.FindAll(o => o.isxs.Contains("是"));
            List<ZaoJia_GC_JjcxList> listjjcx = DBManager.Query<ZaoJia_GC_JjcxList>("select * from zaojia_gc_jjcx where xmid={0}", Data.xmDataInfo.XmData.Xmid);
            for (int i = 0; i < listjjcx.Count; i++)
            {
                ZaoJia_GC_JjcxList jjcx = listjjcx[i];
                // Rows whose Fl contains "|" are skipped entirely.
                if (!jjcx.Fl.Contains("|"))
                {
                    JjcxFl jf = list_Fl.Find(o => o.flbz == jjcx.Fl);

                    // Only rows marked "否" are added. An unmatched row always uses its own Fl as
                    // the name. A matched row uses the setting's dwmc, and only when Fy is
                    // nonzero.
                    if ((jjcx.Jjcxbz == "否"))
                        if (jf == null)
                        {
                            GldjSetInfo info = new GldjSetInfo();
                            info.Name = jjcx.Fl;
                            info.Value = jjcx.Glje;
                            info.Type = Convert.ToInt32(jjcx.Flid);
                            list_gldj.Insert(count - 1, info);
                        }
                        else
                        {
                            if (jjcx.Fy.AsDouble() != 0)
                            {
                                GldjSetInfo info = new GldjSetInfo();
                                info.Name = jf.dwmc;
                                info.Value = jjcx.Glje;
                                info.Type = Convert.ToInt32(jjcx.Flid);
                                list_gldj.Insert(count - 1, info);
                            }
                        }
                }
            }

            // Makes sure a "建安费" entry carries the project total Gczj with Type -3. If such an
            // entry exists, only the first match is updated; otherwise a new one is placed at the
            // front.
            if (list_gldj.FindAll(o => o.Name == "建安费").Count > 0)
            {
                GldjSetInfo info_jaf = list_gldj.Find(o => o.Name == "建安费");
                info_jaf.Value = Data.xmDataInfo.XmData.Gczj;
                info_jaf.Type = -3;
            }
            else
            {
                GldjSetInfo info_jaf = new GldjSetInfo();
                info_jaf.Name = "建安费";
                info_jaf.Value = Data.xmDataInfo.XmData.Gczj;
                info_jaf.Type = -3;
                list_gldj.Insert(0, info_jaf);
            }

            // FindResource throws if the key is absent. The view source is then pointed at the
            // newly built list, replacing any earlier one.
            CollectionViewSource itemCollectionViewSourceGldj = (CollectionViewSource)(FindResource("ItemCollectionViewSourceGldj"));
            itemCollectionViewSourceGldj.Source = list_gldj;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Both boxes must be non-empty strings; whitespace alone still passes.
            if (txtbh.Text != "" && txtname.Text != "" )
            {
                //新建jjcx时fompany有缓存，数据会存在上一条记录里面，所以判断一系列数据是否为零，如果为零就赋值为空
                if (Context.JJCXSave.Company.Value != null && Data.xmDataInfo.XmData.Xmid != null)
                {
                    // The cached Company value is cleared only when Value, View and CzValue are
                    // all zero and Xmid also converts to zero.
                    if (Context.JJCXSave.Company.Value.AsDouble() == 0 && Convert.ToDecimal(Data.xmDataInfo.XmData.Xmid) == 0 && Context.JJCXSave.Company.View.AsDouble() == 0 && Context.JJCXSave.Company.CzValue.AsDouble() == 0)
                    {
                        Context.JJCXSave.Company.Value = "";
                    }
                }

                err = null;
            }
            else
            {
                // The name is checked before the code, so when both are empty the message is about
                // the name.
                if (txtname.Text == "")
                {
                    err = new Error("名称不能为空");
                }
                else if (txtbh.Text == "")
                {
                    err = new Error("项目编码不能为空");
                }
            }
        }

        private bool IsTextEmpty(TextBox e)
        {
            return string.IsNullOrEmpty(e.Text);
        }
        #endregion

        #region Window、控件事件
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            //判断文本是否有修改
            if (isRyChang)
            {
                // The log text records the runtime type name of the project data together with the
                // current name and code.
                string refStr = "模板名称:" + Data.xmDataInfo.XmData.GetType().Name + "名称:" + txtname.Text + "编码:" + txtbh.Text;
                OperationLogHelper.ToLog("新增单位工程", "点击取消按钮", refStr);

                #region 删除left树的节点
                // WPF closes owned windows along with their owner, so this dialog closes as well.
                this.Owner.Close();
                #endregion
            }
            else
            {
                this.Close();
            }
        }

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards against the event firing while the window is still being built, or while
            // nothing is selected.
            if (cmb_czzt == null || cmb_czzt.SelectedItem == null) return;
            // Selecting 新建, 产值录入中 or 审核中 leaves the project untouched. Any other status writes the
            // trimmed code, name and status straight into the shared project.
            switch (cmb_czzt.SelectedValue.ToString())
            {
                case "新建":
                case "产值录入中":
                case "审核中":
                    break;

                default:

                    Data.xmDataInfo.XmData.Xmbh = txtbh.Text.Trim();
                    Data.xmDataInfo.XmData.Gcmc = txtname.Text.Trim();
                    Data.xmDataInfo.XmData.Czzt = cmb_czzt.SelectedValue.ToString().Trim();
                    break;
            }
        }

        void CheckXmbh()
        {
            #region textbox处理
            // A hyphen in the code turns the text red and disables OK. Nothing in this class turns
            // them back.
            if (this.txtbh.Text.Any(o => o == '-'))
            {
                this.txtbh.Foreground = new SolidColorBrush(Colors.Red);

                okButton.IsEnabled = false;
            }
            #endregion
        }

        private void txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            #region TextBox Change
            // This flag decides in Cancel_Click whether the owner window is closed too.
            isRyChang = true;
            #endregion
        }

        private void win_dw_Closed(object sender, EventArgs e)
        {
        }

        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            txtbh.BorderBrush = new SolidColorBrush(Colors.Green);
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left mouse button is down, so
            // presses with other buttons raise it.
            this.DragMove();

        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Once the window loses activation it stays above other windows for the rest of its
            // life.
            this.Topmost = true;
        }

        private void win_dw_Loaded(object sender, RoutedEventArgs e)
        {
            win_dw.Activate();
        }

        private void Checked(object sender, RoutedEventArgs e)
        {
            // For the listed check boxes, an event arriving with the box cleared sets it back to
            // checked, so these boxes stay ticked. Boxes with any other name are left alone.
            switch ((sender as CheckBox).Name)
            {
                case "c_csfby":
                case "c_rgfby":
                case "c_cfjgzf":
                case "c_zjdsfy":
                case "c_jnjpf2":
                case "c_hjbhf2":
                case "c_qtgcf2":
                case "c_wmsgf2":
                case "c_aqsgf2":
                    if ((sender as CheckBox).IsChecked == false)
                        (sender as CheckBox).IsChecked = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 初始化防混编
        /// </summary>
        private void InitialFlbz()
        {
            try
            {
                // The template's flb value selects what gets hashed into Flbz. "0" and any
                // unlisted value hash the Mbid; "1" and "2" hash fixed strings instead.
                switch (DBManager.QueryValue<String>(@"SELECT flb FROM Zaojia_Mb_Index_new x where x.mbid='{0}'", Data.xmDataInfo.XmData.Mbid))
                {
                    case "0"://当前
                        Data.xmDataInfo.XmData.Flbz = DataHelper.MD5Encrypt(Data.xmDataInfo.XmData.Mbid.ToString());
                        break;
                    case "1"://1.0
                        Data.xmDataInfo.XmData.Flbz = DataHelper.MD5Encrypt("8");
                        break;
                    case "2"://无分类标准
                        Data.xmDataInfo.XmData.Flbz = DataHelper.MD5Encrypt("3");
                        break;
                    default:
                        Data.xmDataInfo.XmData.Flbz = DataHelper.MD5Encrypt(Data.xmDataInfo.XmData.Mbid.ToString());
                        break;
                }
            }
            catch
            {
                // Any failure in the query or the hashing is replaced by this message, and the
                // original exception is discarded.
                throw new Exception("请选择一个有效的模板，如果没有请点击菜单\n " + "【点击新建】>>【更多导入模板☆】>>【导入新模板】来选择！");
            }
        }
        #endregion
        private bool IsCurrentDe(DeList e)
        {
            // int.Parse throws if Mbid is not numeric. An entry also needs a trimmed Dwmc of at
            // most 20 characters to count.
            return e.Mbid == int.Parse(Data.xmDataInfo.XmData.Mbid) && e.Dwmc.Trim().Length <= 20;
        }

        private bool IsCurrentMuban(MubanList e)
        {
            // Unlike IsCurrentDe, this compares Mbid without parsing it, so the values must be
            // equal as they are stored.
            return e.Mbid == Data.xmDataInfo.XmData.Mbid;
        }
    }
}
