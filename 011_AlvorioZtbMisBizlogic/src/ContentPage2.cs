/*
 * Base for generated add, edit and detail form pages, driven by a TableID taken from the request.
 * OnInit resolves the SQL table name from TableID. OnLoad chooses add, edit or detail mode from
 * the row GUID and keeps that GUID in ViewState. On first load it fills the derived page's
 * tdContainer with generated controls, running the optional decrypt callback first. SaveForm
 * writes through the edit or add page, optionally with the encrypt callback, then sets ViewState
 * IsOnSave so later postbacks treat the row as existing.
 */
using System;
using System.Web.UI.WebControls;
using Alvorio.ZtbMis.Bizlogic.Sys;
using Alvorio.MisBizLogic2.BL;
using Alvorio.MisBizLogic2.Entity;
using Alvorio.MisBizLogic2.Web;
using Alvorio.MisBizLogic2.Data;
using Alvorio.ZtbMis.Bizlogic.Common;
using System.Web.UI.HtmlControls;
using Alvorio.MisBizLogic2;
using Alvorio;
using Alvorio.JSGCZtbMis.Bizlogic;
using System.Web.UI;

namespace Alvorio.ZtbMis.Bizlogic
{
    /// <summary>
    /// 内容页，适用于ASPManage生成的页面，需要在每个页面的OnInit中做必要的初始化
    /// </summary>
    public class ContentPage2 : BasePage
    {
        protected Alvorio.MisBizLogic2.Web.DetailPage oDetailPage = null;
        protected Alvorio.MisBizLogic2.Web.EditPage oEditPage = null;
        protected Alvorio.MisBizLogic2.Web.AddPage oAddPage = null;
        /// <summary>
        /// Zero means the request gave no TableID; OnLoad reports error 400 in that case.
        /// </summary>
        protected int TableID = 0;
        protected HtmlContainerControl baseTdContainer = null;
        protected string SQL_TableName = "";
        protected string TaskCode = "";//业务编码 
        protected bool IsReadOnlyPage = false;

        /// <summary>
        /// Loaded only on first load in edit or detail mode; it stays null in add mode and on
        /// postbacks.
        /// </summary>
        protected MisGuidRow oRow = null;

        /// <summary>
        /// 解密回调函数
        /// </summary>
        protected delegate void DoDecryJob();

        /// <summary>
        /// 加密回调函数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        protected delegate void DoEncryJob<T>(T t);

        /// <summary>
        /// 解密回调
        /// </summary>
        protected DoDecryJob doDecryJob;

        /// <summary>
        /// 加密回调
        /// </summary>
        protected DoEncryJob<CommonDataRow> doEncryJob;

        /// <summary>
        /// Before a save, add mode means no edit page exists. During the request that saves a new
        /// row, SaveForm creates an edit page while the add page still exists, so both present
        /// means add. After that, a postback builds only the edit page, so the result is false. Any
        /// other combination while IsOnSave is set throws.
        /// </summary>
        public bool IsAddAction
        {
            get
            {
                if (Convert.ToBoolean(ViewState["IsOnSave"]))
                {
                    if (oAddPage != null && oEditPage != null) { return true; }
                    if (oAddPage == null && oEditPage != null) { return false; }
                    // Reached, for example, when a detail page has been saved, because neither the
                    // add page nor the edit page exists.
                    throw new Exception("IsOnSave异常状态，请联系系统管理员！");
                }
                return oEditPage == null;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            SQL_TableName = GetTableName();
            // SaveForm calls this with null, so base.OnInit is skipped and only SQL_TableName is
            // recomputed.
            if (e != null) base.OnInit(e);
        }

        protected string GetTableName()
        {
            // int.Parse throws on a non-numeric TableID. Without the parameter, TableID keeps its
            // current value.
            if (!string.IsNullOrEmpty(Request["TableID"])) TableID = int.Parse(Request["TableID"]);
            return new TableBasicInfo().GetDetail(TableID).SQL_TableName;
        }

        /// <summary>
        /// A RowGuid in the request always wins. Detail pages fall back to ViewState. Other pages
        /// fall back to ViewState only after a save, so an unsaved add form keeps returning "" and
        /// stays in add mode across postbacks.
        /// </summary>
        protected virtual string GetMisRowGuid()
        {
            string RowGuid = "";
            if (!string.IsNullOrEmpty(Request["RowGuid"])) RowGuid = Request["RowGuid"];
            if (Request.RawUrl.ToLower().Contains("_detail.aspx"))
            {
                if (string.IsNullOrEmpty(RowGuid) && ViewState["RowGuid"] != null) RowGuid = ViewState["RowGuid"].ToString();
            }
            else
            {
                if (string.IsNullOrEmpty(RowGuid) && ViewState["RowGuid"] != null && Convert.ToBoolean(ViewState["IsOnSave"]))
                    RowGuid = ViewState["RowGuid"].ToString();
            }
            return RowGuid;
        }

        /// <summary>
        ///页面初始根据URL中的TableID显示Detail页面、Edit页面或新增页面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            if (TableID == 0)
            {
                //直接弹出错误提示
                ToZtbError("400");
            }

            string RowGuid = GetMisRowGuid();

            if (string.IsNullOrEmpty(RowGuid))
            {
                oAddPage = new AddPage(TableID);
                // An unsaved add form reuses the GUID from ViewState on each postback. This keeps
                // one key for the row, so IsAgain_Guid in SaveForm finds a row that was already
                // inserted.
                if (ViewState["RowGuid"] != null) RowGuid = ViewState["RowGuid"].ToString();
                else RowGuid = System.Guid.NewGuid().ToString();
            }
            else
            {//编辑状态下特殊处理
                // Detail mode is used when the page is marked read-only or the URL contains
                // _detail.aspx; otherwise an existing GUID means edit mode.
                if (IsReadOnlyPage || Request.RawUrl.ToLower().Contains("_detail.aspx"))
                {
                    oDetailPage = new DetailPage(TableID);
                    oDetailPage.DateFormat = "yyyy年MM月dd日";
                    oDetailPage.DateTimeFormat = "yyyy年MM月dd日 HH时mm分";
                    oDetailPage.KeepJD = false;
                }
                else
                    oEditPage = new EditPage(TableID);
            }
            ViewState["RowGuid"] = RowGuid;

            // Looks up a non-public instance field named tdContainer on the runtime type. If it is
            // missing or not an HtmlContainerControl, baseTdContainer stays null.
            System.Reflection.FieldInfo fi = GetType().GetField("tdContainer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fi != null) baseTdContainer = fi.GetValue(this) as HtmlContainerControl;

            // Controls are generated only on first load; postbacks rely on the controls' view
            // state.
            if (!Page.IsPostBack)
            {
                if (oDetailPage != null)
                {
                    oRow = new MisGuidRow(oDetailPage.SQL_TableName, ViewState["RowGuid"].ToString());
                    //当为知识库文档的时候 被删除后需要返回错没有记录
                    if (!oRow.R_HasFilled)
                    {
                        // Returns early, so the title script and base.OnLoad are skipped for a
                        // missing record.
                        WriteAjaxMessage("alvorio.dialog.error('没有对应的数据记录！', function (){ CloseParentDialogBox(); });"); return;
                    }
                    // The decrypt callback runs after oRow is loaded and before the controls are
                    // filled from it.
                    if (doDecryJob != null) doDecryJob();
                    oDetailPage.DateFormat = "yyyy年MM月dd日";
                    oDetailPage.DateTimeFormat = "yyyy年MM月dd日 HH时mm分";
                    oDetailPage.KeepJD = false;
                    CodeGenerator.InitiateControl_DetailPage(oDetailPage, baseTdContainer, oRow);

                }
                else if (oEditPage != null)
                {
                    oRow = new MisGuidRow(oEditPage.SQL_TableName, ViewState["RowGuid"].ToString());

                    if (!oRow.R_HasFilled)
                    {
                        // Like the detail branch, it returns early, skipping the rest of OnLoad.
                        AlertAjaxMessage("没有对应的数据记录！", true);
                        //表示没有记录
                        return;
                    }

                    if (doDecryJob != null) doDecryJob();
                    CodeGenerator.InitiateControl_EditPage(oEditPage, baseTdContainer, oRow);
                }
                else
                {
                    CodeGenerator.InitiateControl_AddPage(oAddPage, baseTdContainer);
                }
            }

            // In edit mode, the add wording in the title is swapped, so a title containing 新增
            // becomes one containing 修改.
            if (!IsAddAction && Title.Contains("新增"))
                Title = Title.Replace("新增", "修改");
            if (!string.IsNullOrWhiteSpace(Title))
            {
                WriteAjaxMessage("SetDialogBoxTitle('" + Title + "');");
            }
            if (!IsRunInMobile())
            {
                WriteAjaxMessage("document.onkeydown = bzb.Common.EnterAndTab;");
            }
            // The base load runs last, after all the scripts above are queued.
            base.OnLoad(e);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        protected virtual bool SaveForm()
        {
            // In edit mode, the form values are saved under the stored row GUID. If an encrypt
            // callback is set, it is wrapped in EditPage.Encryption and passed along.
            if (oEditPage != null)
            {
                if (doEncryJob != null)
                {
                    EditPage.Encryption encry = (oRow) => doEncryJob(oRow);
                    oEditPage.SaveTableValues(ViewState["RowGuid"].ToString(), baseTdContainer, encry);
                }
                else
                {
                    oEditPage.SaveTableValues(ViewState["RowGuid"].ToString(), baseTdContainer);
                }
            }//修改
            else if (oDetailPage == null)
            {
                string ParentRowGuid = "";
                // ParentRowGuid comes only from the query string and is empty when it is absent.
                if (null != Request.QueryString["ParentRowGuid"]) ParentRowGuid = Request.QueryString["ParentRowGuid"];
                if (!IsAgain_Guid(oAddPage.SQL_TableName, "RowGuid", ViewState["RowGuid"].ToString()))//新增
                {
                    if (doEncryJob != null)
                    {
                        AddPage.Encryption encry = (oRow) => doEncryJob(oRow);
                        oAddPage.SaveTableValues(ViewState["RowGuid"].ToString(), baseTdContainer, ParentRowGuid, encry);
                    }
                    else
                    {
                        oAddPage.SaveTableValues(ViewState["RowGuid"].ToString(), baseTdContainer, ParentRowGuid);
                    }
                }
                // Creating the edit page while the add page remains makes IsAddAction true and
                // GetOperName return "1" for the rest of this request.
                oEditPage = new EditPage(TableID);
            }
            ViewState["IsOnSave"] = true;
            // Recomputes SQL_TableName only, because a null argument skips base.OnInit. The method
            // always returns true.
            OnInit(null);
            return true;
        }

        /// <summary>
        /// 数据库中，是否已经有数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="GuidName"></param>
        /// <param name="GuidValue"></param>
        /// <returns></returns>
        protected bool IsAgain_Guid(string TableName, string GuidName, string GuidValue)
        {
            // Counts rows whose named column equals the GUID. Single quotes in the value are
            // doubled, and a null value is treated as "".
            return DB.ExecuteToInt(" select count(1) from " + TableName + " where " + GuidName + " = '" + (GuidValue ?? "").Replace("'", "''") + "' ") > 0;
        }

        /// <summary>
        /// 判断当前操作
        /// </summary>
        /// <returns></returns>
        protected string GetOperName()
        {
            // Returns "1" for an add that was just saved, "2" for an edit, and "99" otherwise,
            // such as an unsaved add or a detail page.
            if (oAddPage != null && oEditPage != null) return "1";
            else if (oAddPage == null && oEditPage != null) return "2";
            else return "99";
        }

        /// <summary>
        /// 功能按钮保存
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
            // SaveForm always returns true, so the success script is written unless SaveForm
            // throws.
            if (SaveForm())
                WriteAjaxMessage("alvorio.dialog.success('保存成功！',function(){ExecParentFunctionCallBack('Refresh');CloseParentDialogBox();});");
        }

        /// <summary>
        /// 获取Task业务编码
        /// </summary>
        /// <param name="TaskCode">业务编码</param>
        /// <param name="ProjectJiaoYiType">工程交易类型</param>
        /// <returns></returns>
        protected static string GetTaskCode(string TaskCode, string ProjectJiaoYiType)
        {
            Detail_Code_Main entity_JYLX = null;
            // Values longer than two characters are treated as item text and mapped to the item
            // value through the 工程交易分类 code list; an unmatched text is kept as it is.
            // ProjectJiaoYiType must not be null.
            if (ProjectJiaoYiType.Length > 2)
            {
                entity_JYLX = new CodeMain().GetDetail("工程交易分类");

                Detail_Code_Item entity_item = entity_JYLX.GetCodeItems().Find(x => x.ItemText == ProjectJiaoYiType);
                if (entity_item != null) ProjectJiaoYiType = entity_item.ItemValue;
            }

            //建设工程
            var retVal = "JSGC_" + TaskCode;
            // For example, TaskCode "X" with type "B" gives "SZ_X", "" or "A" gives "JSGC_X", and
            // an unlisted "Z" gives "Z_X".
            switch (ProjectJiaoYiType)
            {
                case "":
                case "A":
                    break;

                case "B":
                    return retVal.Replace("JSGC_", "SZ_");

                case "E":
                    return retVal.Replace("JSGC_", "JT_");

                case "F":
                    return retVal.Replace("JSGC_", "SL_");

                case "L":
                    return retVal.Replace("JSGC_", "DL_");

                case "K":
                    return retVal.Replace("JSGC_", "QT_");

                case "M":
                    return retVal.Replace("JSGC_", "ZFCG_");

                case "Q":
                    return retVal.Replace("JSGC_", "CQJY_");

                case "T":
                    return retVal.Replace("JSGC_", "TDJY_");

                default:
                    return retVal.Replace("JSGC_", ProjectJiaoYiType + "_");
            }
            return retVal;
        }

        #region 投标须知基本信息表用户录入权限
        /// <summary>
        /// 投标须知基本信息表用户录入权限
        /// </summary>
        /// <returns></returns>
        protected string GetLuRuType()
        {
            //[0 委托人, 1 交易中心, 2 招标办, 3 行政执法监督部门]
            if (DB_AllowTo.IsZBB())
            {
                // Returns "2" for ZBB users and "1" for everyone else; "0" and "3" are never
                // returned here.
                return Convert.ToString(2);
            }
            return Convert.ToString(1);
        }
        #endregion
    }
}
