/*
 * Base class for list pages that tie one or two ListPageNew grids to a toolbar, a status radio
 * list and the grid's paging and sorting events. Derived pages assign oListPage, and oListPage2 if
 * they use a second grid, before any event runs. Every grid event either resets the page index or
 * keeps it, then calls RefreshGrid, which regenerates the results sorted by Row_ID descending.
 * InitButtons uses the user's roles and the selected status to decide which toolbar commands stay
 * visible, then appends Refresh, delete, restart and terminate commands. ToolBar1_CommandClick
 * routes those command names to overridable handlers.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using Alvorio.MisBizLogic2.Web;
using System.Web;
using Alvorio.Frame.UserManage2;
using Alvorio.Frame.Common;
using Alvorio.Web.UI.WebControls2X;
using Alvorio.MisBizLogic2.Data;
using Alvorio.ZtbMis.Bizlogic.Sys;
using System.Data.SqlClient;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.Entity;
using Alvorio.MisBizLogic2.BL;

namespace Alvorio.ZtbMis.Bizlogic
{
    /// <summary>
    /// Derived pages must set oListPage before RefreshGrid, btnDel_Click or
    /// chkshowold_CheckedChanged run, because those members use it directly.
    /// </summary>
    public abstract class BasePage4List : BasePage
    {
        protected Alvorio.MisBizLogic2.Web.ListPageNew oListPage = null;
        /// <summary>
        /// Used only by the second-grid members, which all require it to be set.
        /// </summary>
        protected Alvorio.MisBizLogic2.Web.ListPageNew oListPage2 = null;
        private bool EnableChain
        {
            get
            {
                // True only when the page has set IsUseChain and the config value Bid_IsUseChain
                // is exactly "1". An unset config value defaults to "0". InitHyButtons uses this
                // to hide the syncChain command.
                return IsUseChain && Alvorio.Frame.Common.ApplicationOperate.GetConfigValueByName("Bid_IsUseChain", "0") == "1";
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each queued script checks that its client objects exist before calling them, so
            // pages without those scripts do not fail.
            WriteAjaxMessage("if(bzb&&bzb.Log){bzb.Log.bindSearch();}");
            WriteAjaxMessage("if(alvorio&&alvorio.masterPage){alvorio.masterPage.initCondition();}");


        }
        /// <summary>
        /// Created when the page is constructed, so OnInit can read Checked and UniqueID even when
        /// Initchkshowold does not add the checkbox to the page.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chkshowold = new System.Web.UI.WebControls.CheckBox();
        /// <summary>
        /// Derived pages must set this before OnInit runs; otherwise the checkbox is never added.
        /// </summary>
        protected Boolean isShowOld = false;
        protected bool IsUseChain = false;
        /// <summary>
        /// Required by btnSyncChain_Click, which throws when it is empty.
        /// </summary>
        protected string ChainDataNo = "";

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Must run first, so the checkbox is in the control tree with its ID before its form
            // key is checked below.
            Initchkshowold();
            // OnInit runs before posted values are loaded into controls, so Checked is still false
            // on a postback. A checkbox posts its key only when it is checked, so the presence of
            // its UniqueID in Request.Form stands in for the posted checked state.
            if (chkshowold.Checked || (IsPostBack && chkshowold.UniqueID != null && Request.Form[chkshowold.UniqueID] != null))
            {
                // Derived pages read this ViewState key to choose the source to query. The view
                // name is used while the checkbox is checked.
                ViewState["JSGC_FileDownLoad_Log"] = "View_JSGC_FileDownLoad_Log";
            }
            else
            {
                ViewState["JSGC_FileDownLoad_Log"] = "JSGC_FileDownLoad_Log";
            }
        }
        protected void InitButtons(Alvorio.Web.UI.WebControls2X.ToolBar tb, System.Web.UI.WebControls.RadioButtonList rdo)
        {
            // Defaults: workflow buttons are allowed and the hide-toolbar-for-checkers rule does
            // not apply.
            InitButtons(tb, rdo, true, true);
        }
        /// <summary>
        /// The steps run in order, and each can undo an earlier one. CanDel starts true. Non-ZBB
        /// users without StatusCode "2" lose the toolbar and delete. Role filtering may hide
        /// commands. The status radio may hide delete. Admin roles turn delete back on. Finally the
        /// Refresh, del, reset and Terminate commands are appended according to the flags.
        /// </summary>
        protected virtual void InitButtons(Alvorio.Web.UI.WebControls2X.ToolBar tb, System.Web.UI.WebControls.RadioButtonList rdo, bool UseWorkFlow, bool IsNeedJC)
        {
            bool StatusAllowReStart = false;
            bool StatusAllowTerminate = false;
            bool AddTerminatePVI = false;
            bool AddReStart = false;
            bool CanDel = true;
            UserRoleRelation2 ROLER = new UserRoleRelation2();
            // Requires Session["UserGuid"] to be present; calling ToString on a missing value
            // throws.
            string All_UserGuid = HttpContext.Current.Session["UserGuid"].ToString();
            //检察员，不需要检查时隐藏工具栏
            if (!IsNeedJC && DB_AllowTo.IsJianDu())
            {
                if (rdo != null) rdo.Visible = false;
                tb.Visible = false;
                this.Master.FindControl("cphToolBar").Visible = false;
                // Returns before any command is appended, including Refresh, so this page's
                // toolbar gets none of the extra commands.
                return;
            }
            
            //给供应商 屏蔽工具栏
            if (!DB_AllowTo.IsZBB())
            {
                //供应商渠道
                if (Convert.ToString(HttpContext.Current.Session["StatusCode"]) != "2")
                {
                    // A non-ZBB user whose session StatusCode is "2" keeps both the toolbar and
                    // CanDel; any other value, including a missing one, loses both.
                    tb.Visible = false;
                    CanDel = false;
                }
            }
            else
            {
                //招标办权限？设置Button按钮的权限
                var EnableButtonPower = ApplicationOperate.GetConfigValueByName("启用权限按钮");
                // Role filtering applies only when this config value is exactly "1"; otherwise the
                // visibility set by the page markup is left alone.
                if (EnableButtonPower == "1")
                {
                    bool hasAddP = ROLER.IsExit_User_RoleName(All_UserGuid, "业务新增");
                    bool hasEditP = ROLER.IsExit_User_RoleName(All_UserGuid, "业务编辑");
                    bool hasDelP = ROLER.IsExit_User_RoleName(All_UserGuid, "业务删除");
                    foreach (ToolCommand cmd in tb.Commands)
                    {
                        // Commands that are already hidden stay hidden. A visible command stays
                        // visible only if its name contains add, edit or del and the user holds
                        // the matching role, so any other visible command, such as save, is
                        // hidden. The check uses Contains, so a command named "del2" counts as a
                        // delete command.
                        if (!cmd.Visible) continue;
                        cmd.Visible = false;
                        if ((cmd.CommandName.Contains("add") && hasAddP)
                            || (cmd.CommandName.Contains("edit") && hasEditP)
                            || (cmd.CommandName.Contains("del") && hasDelP))
                        {
                            cmd.Visible = true;
                        }
                    }
                    //如果是检察员不能编辑
                    if (!hasEditP && DB_AllowTo.IsJianDu() && !DB_AllowTo.EnableEditRadioButton4JianDu())
                    {
                        // Runs only on first load because the item list is restored from view
                        // state on postbacks; running it again would remove another item each
                        // time. The list must have at least two items.
                        if (!Page.IsPostBack && rdo != null) rdo.Items.RemoveAt(1);

                    }
                    //业务都能删除？否则就隐藏删除按钮
                    CanDel = hasDelP;
                }
            }

            // Delete is hidden when UseWorkFlow is true, the radio list is visible, the selected
            // value is not "1", and either the hide-on-rejected config value is "1" or the
            // selected value is not "4". For example, selected "4" with config "0" keeps delete,
            // selected "4" with config "1" hides it, and selected "1" always keeps it.
            if (rdo != null)
            {
                //审核不通过的时候，隐藏掉删除按钮
                if (
                    (rdo.Visible
                        && (rdo != null
                                && rdo.SelectedValue != "1"  //被检查
                                && (
                                    //审核未通过
                                    ApplicationOperate.GetConfigValueByName("Bid_审核不通过隐藏删除按钮", "0") == "1"
                                    || rdo.SelectedValue != "4"
                                    )
                                )
                    ) && UseWorkFlow)
                {
                    foreach (ToolCommand cmd in tb.Commands)
                    {
                        if (!cmd.Visible) continue;

                        if (cmd.CommandName.Contains("del"))
                            cmd.Visible = false;
                    }
                    // Stops the "del" command from being appended below, unless the admin roles
                    // set CanDel back to true.
                    CanDel = false;
                }

                // Values "0" and "1" block restart and terminate; any other value, including an
                // empty one when nothing is selected, allows them. If rdo is null, both flags stay
                // false.
                if (rdo.SelectedValue == "0" || rdo.SelectedValue == "1")
                {
                    StatusAllowReStart = false;
                    StatusAllowTerminate = false;
                }
                else
                {
                    StatusAllowReStart = true;
                    StatusAllowTerminate = true;
                }
            }

            if (DB_AllowTo.IsZBB())
            {


                // The admin and regional-admin roles override the earlier steps and turn delete
                // back on. Restart and terminate are granted only when the workflow is in use.
                if (ROLER.IsExit_User_RoleName(All_UserGuid, "adminGroup")
                    || ROLER.IsExit_User_RoleName(All_UserGuid, "地区管理员")
                )
                {
                    CanDel = true;
                    AddReStart = UseWorkFlow;
                    AddTerminatePVI = UseWorkFlow;
                }

                if (ROLER.IsExit_User_RoleName(All_UserGuid, "允许回退"))
                {
                    AddReStart = UseWorkFlow;
                }

                if (ROLER.IsExit_User_RoleName(All_UserGuid, "允许终止流程"))
                {
                    AddTerminatePVI = UseWorkFlow;
                }


                //领导只查看页面，隐藏工具栏
                if (ROLER.IsExit_User_RoleName(All_UserGuid, "领导"))
                {
                    // Only the toolbar is hidden; the commands below are still appended to it.
                    tb.Visible = false;
                }

            }

            // The Refresh command is added with IsShow false, so it is not displayed.
            // CausesValidation is off, so it is not blocked by the page's validators.
            // ToolBar1_CommandClick routes it to RefreshGrid.
            ToolCommand oToolCommand2 = new ToolCommand();
            oToolCommand2.CommandType = Alvorio.Web.UI.WebControls2X.CommandType.Button;
            oToolCommand2.CommandName = "Refresh";
            oToolCommand2.Text = "Refresh";
            oToolCommand2.IsShow = false;
            oToolCommand2.CausesValidation = false;
            tb.Commands.Add(oToolCommand2);

            if (CanDel)
            {
                ToolCommand oToolCommand = new ToolCommand();
                oToolCommand.CommandType = CommandType.ConfirmButton;
                oToolCommand.CommandName = "del";
                // The button text appends the toolbar's RelationName to the delete label.
                oToolCommand.Text = "删除" + tb.RelationName;
                tb.Commands.Add(oToolCommand);
            }

            if (StatusAllowReStart && AddReStart)
            {
                ToolCommand oToolCommand1 = new ToolCommand();
                oToolCommand1.CommandType = CommandType.ConfirmButton;
                oToolCommand1.CommandName = "reset";
                oToolCommand1.Text = "回第一步";
                tb.Commands.Add(oToolCommand1);
            }

            if (StatusAllowTerminate && AddTerminatePVI)
            {
                ToolCommand oToolCommand1 = new ToolCommand();
                oToolCommand1.CommandType = CommandType.ConfirmButton;
                oToolCommand1.CommandName = "Terminate";
                oToolCommand1.Text = "终止流程";
                tb.Commands.Add(oToolCommand1);
            }

            //设置条件按钮的点击事件
            if (CanDel || (StatusAllowReStart && AddReStart) || (StatusAllowTerminate && AddTerminatePVI))
            {
                // The client click handler is set only when at least one of the confirm buttons
                // above was appended.
                tb.ClientSideEvents.OnClick = "bzb.EpToolBar.YWTB_OnClick";
            }
        }

        protected void InitHyButtons(Alvorio.Web.UI.WebControls2X.ToolBar tb)
        {
            // The URL is uppercased, so the matches below ignore case in the path and query.
            string CurrentUrl = HttpContext.Current.Request.RawUrl.ToUpper();

            if (CurrentUrl.Contains("VIEWTYPE=3"))
            {
                // View type 3 hides every command. The syncChain check below is skipped because
                // that command is already hidden here.
                foreach (ToolCommand cmd in tb.Commands)
                {
                    cmd.Visible = false;
                }
            }
            else
            {
                if (CurrentUrl.Contains("_CENTER"))
                {
                    //允许 center 页面
                    if (DB_AllowTo.IsZBB())
                    {
                        Alvorio.Frame.Bizlogic.UserManage.UserRoleRelation ROLER = new Alvorio.Frame.Bizlogic.UserManage.UserRoleRelation();
                        string All_UserGuid = HttpContext.Current.Session["UserGuid"].ToString();

                        //招标办权限？设置Button按钮的权限
                        var EnableButtonPower = ApplicationOperate.GetConfigValueByName("启用权限按钮");
                        if (EnableButtonPower == "1")
                        {
                            bool hasAddP = ROLER.IsExit_User_RoleName(All_UserGuid, "会员新增");
                            bool hasEditP = ROLER.IsExit_User_RoleName(All_UserGuid, "会员编辑");
                            bool hasDelP = ROLER.IsExit_User_RoleName(All_UserGuid, "会员删除");
                            foreach (ToolCommand cmd in tb.Commands)
                            {
                                // Unlike InitButtons, commands other than add, edit and del keep
                                // their visibility. Each test overwrites the previous one, so a
                                // name containing both "edit" and "del" ends with the delete
                                // role's result.
                                if (!cmd.Visible) continue;

                                if (cmd.CommandName.Contains("add")) cmd.Visible = hasAddP;
                                if (cmd.CommandName.Contains("edit")) cmd.Visible = hasEditP;
                                if (cmd.CommandName.Contains("del")) cmd.Visible = hasDelP;
                            }
                        }
                    }
                    else
                    {
                        // A non-ZBB user on a center page is redirected to the no-rights page.
                        // Response.Redirect(string) ends the current response.
                        HttpContext.Current.Response.Redirect("~/Pages/haveNoRights.aspx");
                    }
                }
                else
                {
                    //允许 Center_View 页面
                    if (DB_AllowTo.IsZBB())
                    {
                        Alvorio.Frame.Bizlogic.UserManage.UserRoleRelation ROLER = new Alvorio.Frame.Bizlogic.UserManage.UserRoleRelation();
                        string All_UserGuid = HttpContext.Current.Session["UserGuid"].ToString();
                        //招标办权限，允许编辑，修改 软删除
                        foreach (ToolCommand cmd in tb.Commands)
                        {
                            // The else-if order means a name containing "add" is always hidden
                            // here, even if it also contains "edit" or "del". The roles are
                            // queried once per matching command.
                            if (cmd.CommandName.Contains("add")) cmd.Visible = false;
                            else if (cmd.CommandName.Contains("edit")) cmd.Visible = ROLER.IsExit_User_RoleName(All_UserGuid, "会员编辑");
                            else if (cmd.CommandName.Contains("del")) cmd.Visible = ROLER.IsExit_User_RoleName(All_UserGuid, "会员删除");
                        }

                    }
                }

                if (!EnableChain)
                {
                    // The null check allows toolbars that have no syncChain command.
                    if (tb.Commands["syncChain"] != null)
                    {
                        tb.Commands["syncChain"].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Routes the clicked command name to its handler. Unknown names do nothing.
        /// </summary>
        protected virtual void ToolBar1_CommandClick(object sender, Alvorio.Web.UI.WebControls2X.WebToolBarClickEventArgs e)
        {
            //工具栏控制
            switch (e.ToolCommand.CommandName)
            {
                case "Refresh":
                    RefreshGrid();
                    break;

                case "del":
                    btnDel_Click();
                    break;
                case "del2":
                    btnDel2_Click();
                    break;
                case "reset":
                    btnReStart_Click();
                    break;
                case "Terminate":
                    btnTerminatePVI_Click();
                    break;
                case "save":
                    btnSave_Click();
                    break;

                case "syncChain":
                    btnSyncChain_Click();
                    break;
            }
        }

        #region toolbar button
        protected virtual void RefreshGrid()
        {
            // Always replaces the sort with Row_ID descending before regenerating the results.
            oListPage.SortExpression = " Row_ID desc ";
            oListPage.GenerateSearchResult();
        }

        protected virtual void btnOK_Click(Object sender, EventArgs e)
        {
            // Goes back to the first page so a new search does not stay on a page number beyond
            // the new result count.
            if (oListPage != null) oListPage.gridResult.CurrentPageIndex = 0;
            RefreshGrid();
        }

        protected virtual void DataGrid1_SortCommand(Object source, Alvorio.Web.UI.WebControls2X.GridSortCommandEventArgs e)
        {
            // Delegates to RefreshGrid, so the grid is re-queried with the sort that RefreshGrid
            // sets.
            RefreshGrid();

        }

        protected virtual void DataGrid1_PageIndexChanged(Object sender, Alvorio.Web.UI.WebControls2X.PageIndexChangedEventArgs e)
        {
            ((Alvorio.Web.UI.WebControls2X.DataGrid)sender).CurrentPageIndex = e.NewPageIndex;
            // The new page index comes from the event and is applied to the sending grid before
            // the refresh.
            RefreshGrid();
        }

        protected virtual void rdoStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (oListPage != null) oListPage.gridResult.CurrentPageIndex = 0;
            RefreshGrid();
        }

        /// <summary>
        /// 工具栏终止流程
        /// </summary>
        protected virtual void btnTerminatePVI_Click()
        {
        }

        /// <summary>
        /// 工具栏重启流程
        /// </summary>
        protected virtual void btnReStart_Click()
        {
        }

        /// <summary>
        /// 工具栏，删除
        /// </summary>
        protected virtual void btnDel_Click()
        {
            // Deletes each checked row with its own call, passing the grid's table ID and table
            // name. If no row is checked, nothing is deleted but the success message and refresh
            // still run.
            foreach (string id in oListPage.gridResult.GetCheckedRows())
            {
                CommonDataTable.DeleteRecord_FromSqlTable(oListPage.TableID, oListPage.SQL_TableName, id);
            }
            WriteAjaxMessage("alvorio.dialog.success('删除成功！');");
            RefreshGrid();
        }

        #endregion

        #region  其他
        /// <summary>
        /// 初始化Grid数据显示数量。
        /// </summary>
        protected virtual void InitGirdPageSize(bool hasToolBar = true, bool hasCondition = true, int bottomHeight = 0)
        {
            // Applies the shared page-size logic to the main grid. The flags and bottom height are
            // passed through as given.
            ControlMethod.InitGirdPageSize(oListPage.gridResult, hasToolBar, hasCondition, bottomHeight);
        }

        /// <summary>
        /// 初始化Grid数据显示数量
        /// </summary>
        /// <param name="grid"></param>
        protected virtual void InitGirdPageSize(Alvorio.Web.UI.WebControls2X.DataGrid grid, bool hasToolBar = true, bool hasCondition = true, int bottomHeight = 0)
        {
            ControlMethod.InitGirdPageSize(grid, hasToolBar, hasCondition, bottomHeight);
        }

        protected virtual void btnSave_Click()
        {
        }
       
        protected virtual void btnSyncChain_Click()
        {
            // Requires ChainDataNo to be set by the derived page; otherwise this throws.
            if (string.IsNullOrEmpty(ChainDataNo))
            {
                throw new ArgumentNullException("未指定区块链环节编号");
            }
            // Opens the chain list dialog in the top window with ChainDataNo in the query string,
            // and reloads the page when the dialog calls back.
            WriteAjaxMessage("OpenTopDialog('../ChainInfo/ChainInfo_List.aspx?DataNo=" + ChainDataNo + "','','区块链地区挑选',function(){window.location.reload();},'','','DialogChainList')");
        }
        #endregion

        #region 第二GRID


        protected virtual void RefreshGrid2()
        {
            // Same as RefreshGrid but for the second grid, with the same fixed sort.
            oListPage2.SortExpression = " Row_ID desc ";
            oListPage2.GenerateSearchResult();
        }

        protected virtual void btnOK2_Click(Object sender, EventArgs e)
        {
            oListPage2.gridResult.CurrentPageIndex = 0;
            RefreshGrid2();
        }

        protected virtual void DataGrid2_SortCommand(Object source, Alvorio.Web.UI.WebControls2X.GridSortCommandEventArgs e)
        {
            RefreshGrid2();

        }

        protected virtual void DataGrid2_PageIndexChanged(Object sender, Alvorio.Web.UI.WebControls2X.PageIndexChangedEventArgs e)
        {
            ((Alvorio.Web.UI.WebControls2X.DataGrid)sender).CurrentPageIndex = e.NewPageIndex;
            RefreshGrid2();
        }

        protected virtual void rdoStatus2_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Unlike rdoStatus_SelectedIndexChanged, there is no null guard here, so oListPage2
            // must already be set.
            oListPage2.gridResult.CurrentPageIndex = 0;
            RefreshGrid2();
        }

        protected virtual void btnDel2_Click()
        {
            // Same flow as btnDel_Click, applied to the second grid's checked rows and table.
            foreach (string id in oListPage2.gridResult.GetCheckedRows())
            {
                CommonDataTable.DeleteRecord_FromSqlTable(oListPage2.TableID, oListPage2.SQL_TableName, id);
            }
            WriteAjaxMessage("alvorio.dialog.success('删除成功！');");
            RefreshGrid2();
        }
        #endregion


        /// <summary>
        /// 获取供应商用户GUID
        /// </summary>
        /// <returns></returns>
        public Boolean InitHyGuid()
        {
            // Copies the unit GUIDs and type into ViewState. Suppliers get them from the session;
            // other users get them from request parameters. Returns whether the user is a
            // supplier. On any exception, such as a missing session value, it reports error 400
            // when the request has no RowGuid, and returns true in both cases.
            try
            {
                // A supplier is a non-ZBB user with a non-empty DanWeiGuid session value.
                // Convert.ToString turns a missing value into "", so a missing value counts as not
                // a supplier.
                bool isGys = !Alvorio.ZtbMis.Bizlogic.Sys.DB_AllowTo.IsZBB() && Convert.ToString(Session["DanWeiGuid"]) != "";
                if (isGys)
                {
                    ViewState["DanWeiGuid"] = Session["DanWeiGuid"].ToString();
                    ViewState["CurrentDanWeiGuid"] = Session["CurrentDanWeiGuid"].ToString();
                    // The session key CurrentDanWeiType is stored under the ViewState key
                    // DanWeiType, matching the request key used in the other branch.
                    ViewState["DanWeiType"] = Session["CurrentDanWeiType"].ToString();
                }
                else
                {
                    ViewState["DanWeiGuid"] = Request["DanWeiGuid"];
                    ViewState["CurrentDanWeiGuid"] = Request["CurrentDanWeiGuid"];
                    ViewState["DanWeiType"] = Request["DanWeiType"];
                }
                return isGys;
            }
            catch
            {
                if (Request["RowGuid"] == null)
                {
                    ToZtbError("400");
                }
                return true;
            }
        }

        public void Initchkshowold()
        {

            // The checkbox is added only when the MoveDownloadLog2His config value is "1" and the
            // derived page has set isShowOld.
            if (ApplicationOperate.GetConfigValueByName("MoveDownloadLog2His", "") == "1"
                && isShowOld//公共库有公告等，不需要控制开标时间，只控制文件管理
                )
            {

                // Assumes the form contains a cphToolBar control; the checkbox is wrapped in a
                // toolbar-left div inside it.
                var tbcontainer = Form.FindControl("cphToolBar");
                System.Web.UI.HtmlControls.HtmlGenericControl oHtmlGenericControl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
                oHtmlGenericControl.Attributes.Add("class", "toolbar-left");
                // The handler is attached on every request because OnInit calls this each time, so
                // CheckedChanged can fire on the postback that AutoPostBack triggers.
                chkshowold.CheckedChanged += chkshowold_CheckedChanged;
                chkshowold.ID = "chkshowold";
                chkshowold.AutoPostBack = true;
                chkshowold.Text = "查看已开标超过一个月的数据";
                oHtmlGenericControl.Controls.Add(chkshowold);
                tbcontainer.Controls.Add(oHtmlGenericControl);

            }
        }
        protected void chkshowold_CheckedChanged(object sender, EventArgs e)
        {
            // OnInit has already chosen the view or table name from the posted checkbox state, so
            // this refresh uses the new choice.
            RefreshGrid();

        }
    }

}
