/*
 * Helpers for Web Forms list and grid controls. They select and filter items by ';'-separated
 * values, bind code-table items with configuration-dependent removal of unit types, and merge
 * equal adjacent grid cells into row spans. They also find and hide columns by header text, size
 * grid pages from screen-size cookies, and prepare detail pages. GetListItemsValues writes the
 * ';'-terminated string that SetListItems reads back. The richer DropDownTextBox BindListControl
 * overloads call the three-argument one, which calls the basic binder and may insert an all-items
 * entry ahead of the bound items.
 */
using System;

using System.Data;

using Alvorio.MisBizLogic2;

using Alvorio.Web.UI.WebControls2X;

using Alvorio.Frame.Bizlogic;

using Alvorio.Frame.Common;

using Alvorio.MisBizLogic2.BL;
using System.Collections.Generic;



using Alvorio.ZtbMis.Bizlogic.Sys;
using Alvorio.Frame.Bizlogic.SessionOperate;
using ListControl = System.Web.UI.WebControls.ListControl;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// ControlMethod的简要描述
    /// </summary>
    public class ControlMethod
    {
        /// <summary>
        /// 设置ListControl的选项
        /// </summary>
        /// <param name="ctrl">要设置的ListControl</param>
        /// <param name="values">指定的值（用;分开）</param>
        public static void SetListItems(ListControl ctrl, string values)
        {
            // Every item is first deselected, then selected if its Value exactly equals one of the
            // parts. A trailing ';', as written by GetListItemsValues, adds an empty part that
            // matches any item whose Value is empty.
            string[] values_array = values.Split(';');
            foreach (ListItem item in ctrl.Items)
            {
                item.Selected = false;
                foreach (string value_in in values_array)
                {
                    if (value_in.Equals(item.Value))
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// 设置ListControl显示项目
        /// 去掉不再显示的项目.使用时对象应为未Bind前的ListControl.
        /// </summary>
        /// <param name="ctrl">要设置的DDL</param>
        /// <param name="values">显示的值以;分开</param>
        public static void ShowListItems(ListControl ctrl, string values)
        {
            string hide_value = "";
            string[] hide_value_array;
            foreach (ListItem item in ctrl.Items)
            {
                // Both sides are wrapped in ';' so that only whole values match. With values
                // "1;3", item "13" is not found in ";1;3;" and is therefore hidden, along with
                // item "2".
                if ((";" + values + ";").IndexOf(";" + item.Value + ";") == -1)
                {
                    hide_value = hide_value + item.Value + ";";
                }
            }
            // Removal runs as a second pass because the items collection must not change during
            // the foreach above.
            hide_value_array = hide_value.Trim(';').Split(';');
            foreach (string value in hide_value_array)
            {
                ListItem item = ctrl.Items.FindByValue(value);
                if (item != null)
                    ctrl.Items.Remove(item);
            }
        }

        /// <summary>
        /// Applies the same two-pass filtering to DropDownTextBox items, using DropDownItem
        /// lookups.
        /// </summary>
        public static void ShowListItems(DropDownTextBox ctrl, string values)
        {
            string hide_value = "";
            string[] hide_value_array;
            foreach (ListItem item in ctrl.Items)
            {
                if ((";" + values + ";").IndexOf(";" + item.Value + ";") == -1)
                {
                    hide_value = hide_value + item.Value + ";";
                }
            }
            hide_value_array = hide_value.Trim(';').Split(';');
            foreach (string value in hide_value_array)
            {
                DropDownItem item = ctrl.Items.FindByValue(value);
                if (item != null)
                    ctrl.Items.Remove(item);
            }
        }


        /// <summary>
        /// 得到ListControl被选中的值
        /// 将多选DataList 转换为 ;号 分割的字符串
        /// </summary>
        /// <param name="ctrl">目标ListControl</param>
        /// <returns>所有被选中的值</returns>
        public static string GetListItemsValues(ListControl ctrl)
        {
            string re = "";
            foreach (ListItem item in ctrl.Items)
            {
                if (item.Selected)
                {
                    // Each selected value is followed by ';', so two selections give "a;b;" and no
                    // selection gives "".
                    re = re + item.Value + ";";
                }
            }
            return re;
        }

        /// <summary>
        /// 表格合并列
        /// </summary>
        /// <param name="dg">DataGrid对象</param>
        /// <param name="GroupColumn">需要合并的列号</param>
        /// <param name="dv_source">源数据查询视图</param>
        public static void MerageRow(DataGrid dg, int GroupColumn, DataView dv_source, string columnName)
        {
            // Row i of dv_source drives grid row i, so dg.Items must be in the same order as the
            // view and have at least as many rows.
            int i = 0, j = 0, iSpan;
            string sGroupText = "";
            //i：外层循环变量   j：内层循环变量   iSpan：跨度
            i = 0;
            while (i < dv_source.Count)
            {
                iSpan = 1;
                sGroupText = dv_source[i][columnName].ToString();
                j = i + 1;
                while (j < dv_source.Count)
                {
                    // Only adjacent equal values merge, so the view must be sorted on columnName.
                    // For A,A,A,B, row 0 gets RowSpan 3 and rows 1 and 2 hide that cell. The inner
                    // loop stops at B, and the outer loop resumes from row 3.
                    if (string.Compare(sGroupText, dv_source[j][columnName].ToString()) == 0)
                    {
                        iSpan++;
                        dg.Items[i].Cells[GroupColumn].RowSpan = iSpan;
                        dg.Items[j].Cells[GroupColumn].Visible = false;
                    }
                    else
                    { break; }
                    j++;
                }
                // Together these two steps set i to j, the first row of the next run.
                i = j - 1;
                i++;
            }
        }


        /// <summary>
        /// 表格合并列
        /// </summary>
        /// <param name="dg">DataGrid对象</param>
        /// <param name="dic">需要合并的列名和列下标关系</param>
        /// <param name="dv_source">源数据查询视图</param>
        public static void MerageRow(DataGrid dg, DataView dv_source, Dictionary<string, int> dic)
        {
            int i = 0, j = 0, iSpan;
            string sGroupText = "";
            //i：外层循环变量   j：内层循环变量   iSpan：跨度
            if (dic != null)
            {

                // Each key names a view column and each value is the matching grid cell index.
                // Columns are merged independently, so a run in one column can cross the group
                // borders of another. A null dictionary leaves the grid unchanged.
                foreach (var item in dic)
                {
                    i = 0;
                    while (i < dv_source.Count)
                    {
                        iSpan = 1;
                        sGroupText = dv_source[i][item.Key].ToString();
                        j = i + 1;
                        while (j < dv_source.Count)
                        {
                            if (string.Compare(sGroupText, dv_source[j][item.Key].ToString()) == 0)
                            {
                                iSpan++;
                                dg.Items[i].Cells[item.Value].RowSpan = iSpan;
                                dg.Items[j].Cells[item.Value].Visible = false;
                            }
                            else
                            { break; }
                            j++;
                        }
                        i = j - 1;
                        i++;
                    }
                }
            }

        }

        #region"DataGrid一些公共操作"
        public static int GetGridIndexByText(System.Web.UI.WebControls.DataGrid Grid, string Text)
        {
            // Returns the index of the first column whose header text matches exactly, or -1 if
            // none does.
            int _int = -1;
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                if (Grid.Columns[i].HeaderText == Text)
                {
                    _int = i;
                    break;
                }
            }
            return _int;
        }

        /// <summary>
        /// Grid.Columns[i].HeaderText == Text)
        /// </summary>
        /// <param name="Grid"></param>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static int GetGridIndexByText(System.Web.UI.WebControls.GridView Grid, string Text)
        {
            // Same first-match lookup for a GridView, returning -1 when no header matches.
            int _int = -1;
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                if (Grid.Columns[i].HeaderText == Text)
                {
                    _int = i;
                    break;
                }
            }
            return _int;
        }


        /// <summary>
        /// 将Grid里指定标题的列隐藏.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static void HideColumnByHeadText(System.Web.UI.WebControls.DataGrid grid, string text)
        {
            ControlMethod.HideColumnByHeadText(grid, new string[] { text });
        }
        public static void HideColumnByHeadText(System.Web.UI.WebControls.DataGrid grid, string[] text)
        {
            // Every column whose header matches any of the texts is hidden, not just the first
            // one.
            foreach (System.Web.UI.WebControls.DataGridColumn column in grid.Columns)
            {
                foreach (string t in text)
                {
                    if (column.HeaderText == t)
                    {
                        column.Visible = false;
                    }
                }
            }
        }
        public static void HideColumnByHeadText(DataGrid grid, string text)
        {
            ControlMethod.HideColumnByHeadText(grid, new string[] { text });
        }
        /// <summary>
        /// Same hiding for the DataGrid type imported here, whose columns are enumerated as Column
        /// objects.
        /// </summary>
        public static void HideColumnByHeadText(DataGrid grid, string[] texts)
        {
            foreach (Column column in grid.Columns)
            {
                foreach (string t in texts)
                {
                    if (column.HeaderText == t)
                    {
                        column.Visible = false;
                    }
                }
            }
        }
        protected static Screen ClientScreen
        {
            get
            {
                // The size comes from the ScreenHeight and ScreenWidth cookies. Without a
                // ScreenHeight cookie, the Screen is returned exactly as constructed.
                Screen s = new Screen();
                if (System.Web.HttpContext.Current.Request.Cookies["ScreenHeight"] != null)
                {
                    s.Height = NumericOperate.ConvertToInt(System.Web.HttpContext.Current.Request.Cookies["ScreenHeight"].Value);
                    s.Width = NumericOperate.ConvertToInt(System.Web.HttpContext.Current.Request.Cookies["ScreenWidth"].Value);
                }
                return s;
            }
        }
        public static void InitGirdPageSize(DataGrid grid, bool hasToolBar = true, bool hasCondition = true, int bottomHeight = 0)
        {
            Screen s = ClientScreen;
            // Worked example: with height 900, bottomHeight 0 and both flags true, 900-94-40-34 =
            // 732, and 732/30 = 24, so PageSize becomes 24. A result of 10 or less, or a screen
            // height of 100 or less, leaves PageSize unchanged.
            if (s.Height > 100)
            {
                int height = s.Height - 94 - bottomHeight;
                if (hasCondition)
                    height -= 40;
                if (hasToolBar)
                    height -= 34;
                height = height / 30;
                if (height > 10)
                    grid.PageSize = height;
            }
        }
        /// <summary>
        /// 获取栏位
        /// dg.Columns[i].HeaderText == Text
        /// </summary>
        /// <param name="Grid"></param>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static int GetGridIndexByText(Alvorio.Web.UI.WebControls2X.DataGrid Grid, string Text)
        {
            // Same first-match lookup for the WebControls2X DataGrid, returning -1 when no header
            // matches.
            int _int = -1;
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                if (Grid.Columns[i].HeaderText == Text)
                {
                    _int = i;
                    break;
                }
            }
            return _int;
        }


        /// <summary>
        /// 根据DropDownTextBox控件的Value,设置其选中项.
        /// </summary>
        /// <param name="DDL">DropDownTextBox对象</param>
        /// <param name="DDLValue">对应的值</param>
        public static void FixDrpByValue(DropDownTextBox DDL, string DDLValue)
        {
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByValue(DDLValue));
        }

        /// <summary>
        /// 根据DropDownTextBox控件的Text,设置其选中项.
        /// </summary>
        /// <param name="DDL">DropDownTextBox对象</param>
        /// <param name="DDLText">对应的显示值</param>
        public static void FixDrpByText(DropDownTextBox DDL, string DDLText)
        {
            DDL.SelectedIndex = DDL.Items.IndexOf(DDL.Items.FindByText(DDLText));
        }


        #endregion



        /// <summary>
        /// 绑定mis代码表到ListControl中
        /// </summary>
        /// <param name="LC"></param>
        /// <param name="strCodeName"></param>
        public static void BindListControl(string strCodeName, System.Web.UI.WebControls.ListControl LC)
        {
            // Items come from the named code table, with ItemText as the display text and
            // ItemValue as the value.
            LC.DataSource = (new CodeItem()).Get_Items_By_CodeName(strCodeName);
            LC.DataTextField = "ItemText";
            LC.DataValueField = "ItemValue";
            LC.DataBind();

			// For the 会员单位 list, a Bid_启用投标人类型 setting of "1" drops values 13, 19, 14, 15, 16 and
			// 42, plus 17 when GYSIsBelongToTBR is "1". Any other setting drops 81 instead.
			// ListItemCollection.Remove matches on both text and value, so an entry whose text
			// differs from the one written here stays in the list.
			if (strCodeName == "会员单位")
			{
				if (Frame_Config.GetConfigValue("Bid_启用投标人类型", "") == "1")
				{
					LC.Items.Remove(new ListItem("施工单位", "13"));
					LC.Items.Remove(new ListItem("项目管理", "19"));
					LC.Items.Remove(new ListItem("监理单位", "14"));
					LC.Items.Remove(new ListItem("勘察单位", "15"));
					LC.Items.Remove(new ListItem("设计单位", "16"));
                    LC.Items.Remove(new ListItem("咨询企业", "42"));
                    //供应商是否属于投标人类型
                    if (Frame_Config.GetConfigValue("GYSIsBelongToTBR").Equals("1"))
                    {
                        LC.Items.Remove(new ListItem("供应商", "17"));
                    }
                }
				else
				{
					LC.Items.Remove(new ListItem("投标单位", "81"));
				}
			}
        }

        /// <summary>
        /// Binds and filters the same way as the two-argument overload, then marks the item whose
        /// value is SelectedValue as selected, if it exists. A null SelectedValue skips selection.
        /// </summary>
        public static void BindListControl(string strCodeName, System.Web.UI.WebControls.ListControl LC, string SelectedValue)
        {
            LC.DataSource = (new CodeItem()).Get_Items_By_CodeName(strCodeName);
            LC.DataTextField = "ItemText";
            LC.DataValueField = "ItemValue";
            LC.DataBind();

			if (strCodeName == "会员单位")
			{
				if (Frame_Config.GetConfigValue("Bid_启用投标人类型", "") == "1")
				{
					LC.Items.Remove(new ListItem("施工单位", "13"));
					LC.Items.Remove(new ListItem("项目管理", "19"));
					LC.Items.Remove(new ListItem("监理单位", "14"));
					LC.Items.Remove(new ListItem("勘察单位", "15"));
					LC.Items.Remove(new ListItem("设计单位", "16"));
                    LC.Items.Remove(new ListItem("咨询企业", "42"));
                    //供应商是否属于投标人类型
                    if (Frame_Config.GetConfigValue("GYSIsBelongToTBR").Equals("1"))
                    {
                        LC.Items.Remove(new ListItem("供应商", "17"));
                    }
				}
				else
				{
					LC.Items.Remove(new ListItem("投标单位", "81"));
				}
			}

            if (SelectedValue != null)
            {
                ListItem item = LC.Items.FindByValue(SelectedValue);
                if (item != null)
                {
                    item.Selected = true;
                }
            }

        }

        /// <summary>
        /// Marks every nonempty value that exists in the list as selected, so this overload suits
        /// multi-select controls. Unknown values are skipped.
        /// </summary>
        public static void BindListControl(string strCodeName, System.Web.UI.WebControls.ListControl LC, string[] SelectedValues)
        {
            LC.DataSource = (new CodeItem()).Get_Items_By_CodeName(strCodeName);
            LC.DataTextField = "ItemText";
            LC.DataValueField = "ItemValue";
            LC.DataBind();

			if (strCodeName == "会员单位")
			{
				if (Frame_Config.GetConfigValue("Bid_启用投标人类型", "") == "1")
				{
					LC.Items.Remove(new ListItem("施工单位", "13"));
					LC.Items.Remove(new ListItem("项目管理", "19"));
					LC.Items.Remove(new ListItem("监理单位", "14"));
					LC.Items.Remove(new ListItem("勘察单位", "15"));
					LC.Items.Remove(new ListItem("设计单位", "16"));
                    LC.Items.Remove(new ListItem("咨询企业", "42"));
                    //供应商是否属于投标人类型
                    if (Frame_Config.GetConfigValue("GYSIsBelongToTBR").Equals("1"))
                    {
                        LC.Items.Remove(new ListItem("供应商", "17"));
                    }
				}
				else
				{
					LC.Items.Remove(new ListItem("投标单位", "81"));
				}
			}

            if (SelectedValues != null)
            {
                foreach (string value in SelectedValues)
                {
                    if (value != "" && LC.Items.FindByValue(value) != null)
                    {
                        LC.Items.FindByValue(value).Selected = true;
                    }
                }
            }

        }

        //绑定项选择框
        public static void BindListControl(string strCodeName, DropDownTextBox LC)
        {
            // DropDownTextBox counterpart of the list binder. It removes DropDownItem entries
            // built from the same texts and values under the same settings.
            LC.DataSource = (new CodeItem()).Get_Items_By_CodeName(strCodeName);
            LC.DataTextField = "ItemText";
            LC.DataValueField = "ItemValue";
            LC.DataBind();

			if (strCodeName == "会员单位")
			{
				if (Frame_Config.GetConfigValue("Bid_启用投标人类型", "") == "1")
				{
					LC.Items.Remove(new DropDownItem("施工单位", "13"));
					LC.Items.Remove(new DropDownItem("项目管理", "19"));
					LC.Items.Remove(new DropDownItem("监理单位", "14"));
					LC.Items.Remove(new DropDownItem("勘察单位", "15"));
					LC.Items.Remove(new DropDownItem("设计单位", "16"));
                    LC.Items.Remove(new DropDownItem("咨询企业", "42"));
                    //供应商是否属于投标人类型
                    if (Frame_Config.GetConfigValue("GYSIsBelongToTBR").Equals("1"))
                    {
                        LC.Items.Remove(new DropDownItem("供应商", "17"));
                    }
				}
				else
				{
					LC.Items.Remove(new DropDownItem("投标单位", "81"));
				}
			}
        }

        /// <summary>
        /// 绑定项选择框
        /// </summary>
        /// <param name="strCodeName"></param>
        /// <param name="LC"></param>
        public static void BindListControl(string strCodeName, DropDownTextBox LC, bool AddAll = false, string SelectedKey = "", string SelectedValue = "")
        {
            // With three arguments this call resolves to the bool overload, which needs no default
            // parameters. SelectedKey is matched against item text and takes priority over
            // SelectedValue.
            BindListControl(strCodeName, LC, AddAll); 

            //设置选中值
            if (SelectedKey != "")
            {
                DropDownItem Item = LC.Items.FindByText(SelectedKey);
                if (Item != null)
                    Item.Selected = true;
            }
            else if (SelectedValue != "")
            {
                DropDownItem Item = LC.Items.FindByValue(SelectedValue);
                if (Item != null)
                    Item.Selected = true;
            }
        }

        /// <summary>
        /// 绑定项选择框
        /// </summary>
        /// <param name="strCodeName"></param>
        /// <param name="LC"></param>
        public static void BindListControl(string strCodeName, DropDownTextBox LC, bool AddAll = false, int SelectedIndex = 0)
        {
            // Selects the item at SelectedIndex when that index is below the item count. If
            // selecting throws, the first item is selected instead.
            BindListControl(strCodeName, LC, AddAll);
            try
            {
                if (LC.Items.Count > SelectedIndex)
                    LC.Items[SelectedIndex].Selected = true;
            }
            catch
            {
                LC.Items[0].Selected = true;
            }
        }


        /// <summary>
        /// 绑定项选择框
        /// </summary>
        /// <param name="strCodeName"></param>
        /// <param name="LC"></param>
        public static void BindListControl(string strCodeName, DropDownTextBox LC, bool AddAll)
        {
            // The 所有选项 entry, with an empty value, is inserted after binding so that it sits ahead
            // of the code-table items.
            BindListControl(strCodeName, LC);
            if (AddAll)
                LC.Items.Insert(0, new DropDownItem("所有选项", ""));
        }


        public static void SetDefautValue(ListControl control)
        {
            // Picks the first item only when nothing is selected or the selected value is empty,
            // and only when the list has items.
            if ((control.SelectedValue == "" || control.SelectedIndex == -1) && control.Items.Count > 0)
                control.SelectedIndex = 0;
        }

        public static void SetDefautValue(ListControl control, string value)
        {
            // A value that is not in the list falls back to the default selection above.
            ListItem item = control.Items.FindByValue(value);
            if (item != null)
                item.Selected = true;
            else
                SetDefautValue(control);
        }

        /// <summary>
        /// 移除下拉框中的指定项
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public static void RemoveItem(ListControl control, string value)
        {
            // Removes the item only if the value exists, so an unknown value changes nothing.
            ListItem item = control.Items.FindByValue(value);
            if (item != null)
                control.Items.Remove(item);
        }

        public static void RemoveItem(Alvorio.Web.UI.WebControls2X.DropDownTextBox control, string value)
        {
            // Disables the item rather than removing it, unlike the ListControl overload.
            DropDownItem item = control.Items.FindByValue(value);
            if (item != null)
            {
                //已选择的项删除过滤，会导致选择为空，無法返回名称
                item.Enabled = false;
            }
        }
        public static void RemoveItem(Alvorio.Web.UI.WebControls2X.DropDownTextBox control, params string[] values)
        {
            foreach (string value in values)
            {
                // Each listed value that is found is disabled; values not in the list are ignored.
                DropDownItem item = control.Items.FindByValue(value);
                if (item != null)
                {
                    //已选择的项删除过滤，会导致选择为空，無法返回名称
                    item.Enabled = false;
                }
            }
        }
        public static void RemoveItem(ListControl control, params string[] values)
        {
            foreach (string value in values)
            {
                // Each listed value that is found is removed from the ListControl; values not in
                // the list are ignored.
                ListItem item = control.Items.FindByValue(value);
                if (item != null)
                    control.Items.Remove(item);
            }
        }
        /// <summary>
        /// 査找详细页面的controls
        /// </summary>
        /// <param name="ph"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetControlFromHolder(System.Web.UI.WebControls.PlaceHolder ph, string name)
        {
            // Detail-page controls are looked up by the id prefix "S_" plus the field name, and
            // FindControl returns null when nothing matches.
            return ph.FindControl("S_" + name);
        }


        /// <summary>
        /// 初始化明细页面设置
        /// </summary>
        /// <param name="d"></param>
        public static void InitDetailForZTB(Alvorio.MisBizLogic2.Web.DetailPage d)
        {
            // A null page sends the request to the error page with code 400 before any setting is
            // applied.
            if (d == null)
            {
                Alvorio.ZtbMis.Bizlogic.Sys.DB_AllowTo.GotoErrorPage("400");
            }
            //Datetime String
            //此参数一定要设置才能正常显示值
            d.DateFormat = "yyyy年MM月dd日";
            // The date-time format adds hours and minutes, using the same Chinese unit characters
            // as the date format above.
            d.DateTimeFormat = "yyyy年MM月dd日 HH时mm分";
            d.KeepJD = false;
        }
    }
}
