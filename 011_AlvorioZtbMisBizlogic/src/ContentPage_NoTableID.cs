/*
 * Form base without a TableID. A non-empty RowGuid in the request means edit mode and is stored in
 * ViewState. Otherwise a new GUID is created once and kept across postbacks. In edit mode, 新增 in
 * the title becomes 修改, and a script sets the dialog title.
 */
using System;

namespace Alvorio.ZtbMis.Bizlogic
{
    /// <summary>
    /// 内容页，适用于ASPManage生成的页面，需要在每个页面的OnInit中做必要的初始化
    /// </summary>
    public class ContentPage_NoTableID : BasePage
    {
        protected bool IsAddAction = true;

        protected override void OnInit(EventArgs e)
        {
            if (Request["RowGuid"] != null && Request["RowGuid"].ToString() != "")
            {
                IsAddAction = false;
                ViewState["RowGuid"] = Request["RowGuid"].ToString();
            }
            else
            {
                if (ViewState["RowGuid"] == null)
                {
                    ViewState["RowGuid"] = Guid.NewGuid().ToString();
                }
            }
            if (!IsAddAction && Title.Contains("新增"))
                Title = Title.Replace("新增", "修改");


            WriteAjaxMessage("SetDialogBoxTitle('" + Title + "');");

            // A null argument skips base.OnInit.
            if (e != null) base.OnInit(e);
        }

        protected string GetOperName()
        {
            // Returns "1" for add and "2" for edit.
            if (IsAddAction) return "1";
            else return "2";

        }

    }

}
