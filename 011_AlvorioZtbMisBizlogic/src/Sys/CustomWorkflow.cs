/*
 * Resolves workflow settings that can be overridden per region code or, when
 * DB_AllowTo.IsUnitWorkFlow() is true, per unit guid read from the session. The settings are which
 * process version a task uses and which users take part in an activity. The file also deletes the
 * process instance tied to a business row and builds the status text shown for a work item. That
 * text comes either from a plug-in method named in configuration or from the work item's history.
 * SQL is built by string concatenation after each text value passes through SqlValue. Methods that
 * read HttpContext.Current.Session in unit mode need a live request with DanWeiGuid in the
 * session.
 */
using System;
using System.Collections;
using System.Reflection;
using Alvorio.Frame.Bizlogic;
using Alvorio.Workflow.Bizlogic;
using System.Configuration;
using System.Data;
using Alvorio.Workflow.Bizlogic.Entity;
using Alvorio.Frame.Entity;
using Alvorio.MisBizLogic2;
using Alvorio.Workflow.Bizlogic.Extra;
using Alvorio.Frame.Bizlogic.UserManage;
using System.Web;
using System.Linq;
using Alvorio.ZFCGZtbMis.Bizlogic;
using Alvorio.Messages.Bizlogic;
using Alvorio.JSGCZtbMis.Bizlogic;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.ZtbMis.Bizlogic;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class CustomWorkflow
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null and then adds nothing when concatenated.
        /// </summary>
        static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 得到自定义配置表的dataview
        /// </summary>
        /// <param name="XiaQuCode"></param>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        static DataView GetProcessDataView(string XiaQuCode, string TaskCode)
        {
            XiaQuCode = SqlValue(XiaQuCode);
            TaskCode = SqlValue(TaskCode);
            // The left join keeps the base task row even when no custom row exists for this
            // region. In that case the custom columns are NULL and isnull fills the XiaQuCode
            // column with the requested code. The WHERE clause lets rows through both when a
            // custom row matched and when none did.
            string strSql = "select a.*,b.RowGuid,b.ProcessGuid CustomProcessGuid,b.IsEnabled CustomIsEnabled,isnull(b.XiaQuCode,'" + XiaQuCode + "') XiaQuCode " +
                "from Sys_Task_Workflow a left join Sys_Task_Workflow_Custom b on a.TaskGuid=b.TaskGuid and b.XiaQuCode='" + XiaQuCode +
                "' WHERE  a.TaskCode='" + TaskCode + "'  and (isnull(b.XiaQuCode,'" + XiaQuCode + "')='" + XiaQuCode + "' or b.XiaQuCode is null)";


            // Unit mode replaces the whole query with the same shape keyed on the session's
            // DanWeiGuid, so the XiaQuCode argument has no effect in that mode.
            if (DB_AllowTo.IsUnitWorkFlow())
            {
                String DanWeiGuid = SqlValue(HttpContext.Current.Session["DanWeiGuid"].ToString());
                strSql = "select a.*,b.RowGuid,b.ProcessGuid CustomProcessGuid,b.IsEnabled CustomIsEnabled,isnull(b.DanWeiGuid,'" + DanWeiGuid
                    + "') DanWeiGuid from Sys_Task_Workflow a left join Sys_Task_Workflow_Custom b on a.TaskGuid=b.TaskGuid and b.DanWeiGuid='"
                    + DanWeiGuid + "' WHERE  a.TaskCode='" + TaskCode + "'  and (isnull(b.DanWeiGuid,'" + DanWeiGuid + "')='" + DanWeiGuid
                    + "' or b.DanWeiGuid is null)";
            }
            // This query names the AlvorioMis_ConnectionString connection explicitly, while the
            // other queries in this class call the overloads without a connection string.
            return Alvorio.MisBizLogic2.DB.ExecuteDataView(strSql, ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
        }
        /// <summary>
        /// 获取定制的流程版本Guid
        /// </summary>
        public static string GetProcessGuid(string XiaQuCode, string TaskCode)
        {
            string processGuid = "";
            DataView dvProcess = GetProcessDataView(XiaQuCode, TaskCode);
            // Only the first row is read; a task code with no row gives an empty string.
            if (dvProcess.Count > 0)
            {
                string isEnabled = Convert.ToString(dvProcess[0]["CustomIsEnabled"]).Trim();
                // A custom row counts as disabled only when CustomIsEnabled is "0" or "False" in
                // any letter case. A NULL flag converts to an empty string and counts as enabled.
                // Example: CustomProcessGuid P2 with flag 1 returns P2; with flag 0 it returns the
                // base ProcessGuid. With no custom row, CustomProcessGuid is NULL and the base
                // ProcessGuid is returned.
                bool customDisabled = isEnabled == "0" || string.Equals(isEnabled, "False", StringComparison.OrdinalIgnoreCase);
                if (!Convert.IsDBNull(dvProcess[0]["CustomProcessGuid"]) && !customDisabled)
                {
                    processGuid = Convert.ToString(dvProcess[0]["CustomProcessGuid"]);
                }
                else
                {
                    processGuid = Convert.ToString(dvProcess[0]["ProcessGuid"]);
                }
            }
            return processGuid;
        }


        /// <summary>
        /// 覆盖基础数据表的方法
        /// </summary>
        /// <param name="ActivityGuid"></param>
        /// <param name="TaskCode"></param>
        /// <param name="XiaQuCode"></param>
        /// <returns></returns>
        public static string[] GetParticipatorUserGuidList(string ActivityGuid, string TaskCode, string XiaQuCode, string PVIGuid)
        {
            string ParticipatorUserGuidList = "";

            // The task code is first resolved to its TaskGuid; the same variable is then reused to
            // hold the participator query text.
            string TaskGuid = "select TaskGuid from Sys_Task_Workflow where TaskCode='" + SqlValue(TaskCode) + "'";
            string pTaskGuid = Alvorio.MisBizLogic2.DB.ExecuteToString(TaskGuid);
            TaskGuid = "Select * from Sys_Task_Workflow_Participator where TaskGuid='" + SqlValue(pTaskGuid) + "' and ActivityGuid='" + SqlValue(ActivityGuid) + "' ";
            // Participator rows are scoped by unit guid in unit mode, otherwise by region code.
            if (DB_AllowTo.IsUnitWorkFlow())
            {
                TaskGuid += " and DanWeiGuid='" + SqlValue(HttpContext.Current.Session["DanWeiGuid"].ToString()) + "'";
            }
            else
            {
                TaskGuid += " and XiaQuCode='" + SqlValue(XiaQuCode) + "'";
            }

            DataView dvParticipator = Alvorio.MisBizLogic2.DB.ExecuteDataView(TaskGuid);
            //当为用户GUID的时候
            User user = new User();
            UserRoleRelation userRole = new UserRoleRelation();
            // RowFilter narrows the view to direct user entries so the loop index walks only those
            // rows; the filter is swapped for role entries before the second loop.
            dvParticipator.RowFilter = "Type=" + Convert.ToInt32(CodeDictionary.ParticipatorType.UserGuid).ToString() + " ";
            for (int i = 0; i < dvParticipator.Count; i++)
            {
                // A guid is added only if it does not already occur as a substring of the joined
                // list and the user exists; unit mode skips the existence check.
                if (ParticipatorUserGuidList.IndexOf(dvParticipator[i]["ParticipatorGuid"].ToString()) == -1)
                    if (user.is_Exit_ByGuid(dvParticipator[i]["ParticipatorGuid"].ToString()) || DB_AllowTo.IsUnitWorkFlow()) ParticipatorUserGuidList += dvParticipator[i]["ParticipatorGuid"]?.ToString() + ";";
            }

            dvParticipator.RowFilter = "Type=" + Convert.ToInt32(CodeDictionary.ParticipatorType.RoleGuid).ToString() + " ";
            for (int i = 0; i < dvParticipator.Count; i++)
            {
                if (DB_AllowTo.IsUnitWorkFlow())
                {
                    // In unit mode role members come straight from HuiYuan_UserRoleRelation, with
                    // no existence or department check.
                    DataView dvUserGt = Alvorio.MisBizLogic2.DB.ExecuteDataView("SELECT UserGuid FROM  HuiYuan_UserRoleRelation WHERE RoleGuid = '" + SqlValue(dvParticipator[i]["ParticipatorGuid"].ToString()) + "'");
                    for (int j = 0; j < dvUserGt.Count; j++)
                    {
                        if (ParticipatorUserGuidList.IndexOf(dvUserGt[j]["UserGuid"].ToString()) == -1)
                        {
                            ParticipatorUserGuidList += dvUserGt[j]["UserGuid"]?.ToString() + ";";
                        }
                    }
                }
                else
                {
                    DataView dvUserGt = userRole.Select_User_RoleGuid(dvParticipator[i]["ParticipatorGuid"].ToString());
                    // A non-empty belongdept limits role members to users whose OUGuid occurs as a
                    // substring of it; an empty value admits every existing member of the role.
                    string belongdept = dvParticipator[i]["belongdept"].ToString();

                    for (int j = 0; j < dvUserGt.Count; j++)
                    {
                        if (ParticipatorUserGuidList.IndexOf(dvUserGt[j]["userGuid"].ToString()) == -1)
                        {
                            if (belongdept != "")
                            {
                                Detail_Frame_User userDetail = user.GetDetailByUserGuid(dvUserGt[j]["userGuid"].ToString());
                                if (belongdept.IndexOf(userDetail.OUGuid) > -1)
                                    if (user.is_Exit_ByGuid(dvUserGt[j]["userGuid"].ToString())) ParticipatorUserGuidList += dvUserGt[j]["userGuid"]?.ToString() + ";";
                            }
                            else
                            {
                                if (user.is_Exit_ByGuid(dvUserGt[j]["userGuid"].ToString())) ParticipatorUserGuidList += dvUserGt[j]["userGuid"]?.ToString() + ";";
                            }
                        }
                    }
                }
            }
            // Every accepted guid is followed by a semicolon, so splitting leaves a trailing empty
            // entry, e.g. "u1;u2;" gives u1, u2 and an empty string; empties are dropped before
            // RemoveDup is applied.
            string[] uGuidList = ParticipatorUserGuidList.Split(';');
            ArrayList uGuidList2 = new ArrayList();
            for (int i = 0; i < uGuidList.Length; i++)
            {
                if (uGuidList[i] != "")
                    uGuidList2.Add(uGuidList[i]);
            }
            uGuidList = (string[])uGuidList2.ToArray(typeof(string));
            return Alvorio.Workflow.Bizlogic.Tools.RemoveDup(uGuidList);
        }


        /// <summary>
        /// 删除业务数据对应的流程实例
        /// </summary>
        public static void PVI_Delete(string MisRowGuid, int TableID, string ClientTag)
        {
            // The instance is found through the mapping of business row guid, table id and client
            // tag; when no mapping row exists nothing is deleted.
            string PVIGuid = Alvorio.MisBizLogic2.DB.ExecuteToString("select pviguid from Workflow_PVI_MisTableRow where misrowguid='" + SqlValue(MisRowGuid) + "' and tableid='" + TableID + "' and ClientTag='" + SqlValue(ClientTag) + "' ");
            if (!string.IsNullOrEmpty(PVIGuid))
            {
                //有可能会用到的标志消息文字（如流程是否因为回退而重建）
                string strRe = "";
                // strRe receives a message from the delete call that is not read afterwards.
                Alvorio.Workflow.Bizlogic.PublicFunction.ProcessVersionInstance_Delete(PVIGuid, ref strRe);
            }
        }




        /// <summary>
        /// 获取自定义的HTML代码
        /// </summary>
        /// <param name="wi"></param>
        /// <returns></returns>
        public string[] GetInfoHtml(Alvorio.Workflow.Bizlogic.WorkItem wi)
        {
            string strWorkflowOperateHtml_Individual = ConfigurationManager.AppSettings["WorkflowOperateHtml_Individual"];
            string[] strResult;
            if (!string.IsNullOrEmpty(strWorkflowOperateHtml_Individual))
            {
                string[] m_WorkflowOperateHtml_Individual = new string[3];
                try
                {
                    m_WorkflowOperateHtml_Individual = strWorkflowOperateHtml_Individual.Split('@');
                    Assembly assembly;
                    assembly = Assembly.LoadFile(HttpContext.Current.Server.MapPath("~\\bin\\") + m_WorkflowOperateHtml_Individual[0]);
                    Type ServiceType = assembly.GetType(m_WorkflowOperateHtml_Individual[1]);//元数据名称空间+从元类继承的类
                    MethodInfo Clac2 = ServiceType.GetMethod(m_WorkflowOperateHtml_Individual[2]);
                    Object ct = Activator.CreateInstance(ServiceType);
                    m_WorkflowOperateHtml_Individual = (string[])Clac2.Invoke(ct, new Object[] { wi });
                }
                catch (Exception ex)
                {
                    // Any failure while loading or calling the plug-in is logged with the
                    // configured value and rethrown, so no built-in text is produced as a
                    // fallback.
                    Alvorio.ZtbMis.Bizlogic.Common.LogHelper.Error("strWorkflowOperateHtml_Individual " + strWorkflowOperateHtml_Individual + "方法错误", ex);
                    throw ex;
                }
                return m_WorkflowOperateHtml_Individual;
            }
            else
            {
                // The built-in result has two slots: [0] is "1" for a rolled-back activity and "2"
                // otherwise, and [1] is the HTML message, which stays null when no branch below
                // writes it.
                strResult = new string[2];
                if (wi.I_AI.RollBackTag == CodeDictionary.TrueOrFalse.True)
                {
                    // For a rolled-back activity, the transition into this activity instance gives
                    // the source activity. The latest work item handled there, sorted by
                    // OperationDate descending, supplies who sent it back, when and why.
                    DataView dvRoute = new DB_Workflow_Transition_Instance().Select_by_TgtActInstGuid(wi.I_WI.ProcessVersionInstanceGuid, wi.I_AI.ActivityInstanceGuid);
                    string SrcActInstGuid = "";
                    if (dvRoute.Count > 0)
                        SrcActInstGuid = dvRoute[0]["SrcActInstGuid"].ToString();
                    //根据上一步骤查询最新办理的工作项
                    string strTransactor = "";
                    DataView dvWiHandler = new DB_Workflow_WorkItem().Select_Handler_Of_ActivityInsance(wi.I_WI.ProcessVersionInstanceGuid, SrcActInstGuid);
                    dvWiHandler.Sort = "OperationDate desc";
                    if (dvWiHandler.Count > 0)
                        strTransactor = dvWiHandler[0]["Transactor"].ToString();
                    //处理人
                    string strHandler = new WorkFlow_User().GetDetailByUserGuid(strTransactor).DisplayName;
                    string OperatorDate = "";
                    string strOpinion = "";
                    if (dvWiHandler.Count > 0)
                    {
                        OperatorDate = dvWiHandler[0]["OperationDate"].ToString();
                        strOpinion = dvWiHandler[0]["Opinion"].ToString();
                    }

                    // The rollback message is written only when a handler name was found; names
                    // and opinions are HTML-encoded, dates are not.
                    if (strHandler != "")
                    {
                        strResult[1] = HttpUtility.HtmlEncode(strHandler) + "于" + OperatorDate + "将您发送的待办事宜退回了，";
                        if (strOpinion != "")
                            strResult[1] += ("退回原因是：" + HttpUtility.HtmlEncode(strOpinion));
                        else
                            strResult[1] += ("但没有注明退回原因。");
                    }

                    strResult[0] = "1";
                }
                else
                {
                    //拼结果html  处理人&#13;&#10;处理时间&#13;&#10;处理意见
                    string strTransactor = new WorkFlow_User().GetDetailByUserGuid(wi.I_WI.Transactor).DisplayName;
                    string strOperatorDate = wi.I_WI.OperationDate.ToString();
                    string strBaseHtml = "";
                    strBaseHtml = "处理人:" + HttpUtility.HtmlEncode(strTransactor) + "&#13;&#10;处理时间:" + strOperatorDate + "&#13;&#10;处理意见:" + HttpUtility.HtmlEncode(wi.I_WI.Opinion);
                    // Only finished, agented, flow-finished and stopped work items get a status
                    // message here; other statuses leave [1] null before the instance check below.
                    switch (wi.I_WI.Status)
                    {
                        case CodeDictionary.WorkItemStatus.Finished://已办结
                        case CodeDictionary.WorkItemStatus.Agented://已代理完成
                            // For a finished or agented item, the finishing work item of the same
                            // activity instance overrides the name and date taken from this work
                            // item. The word for an agent is added when its AgentForWorkItemGuid
                            // points back to this work item.
                            DataView dvFinishedWorkItem = new DB_Workflow_WorkItem().Select_Finished_WorkItem(wi.I_WI.ProcessVersionInstanceGuid, wi.I_WI.ActivityInstanceGuid);
                            string strFinishedTransactor = "";
                            if (dvFinishedWorkItem.Count > 0)
                            {
                                strFinishedTransactor = dvFinishedWorkItem[0]["Transactor"].ToString();
                                strTransactor = new WorkFlow_User().GetDetailByUserGuid(strFinishedTransactor).DisplayName;
                                strOperatorDate = dvFinishedWorkItem[0]["OperationDate"].ToString();
                                //代办 or  代理完成
                                string AgentedOrFinished = "";
                                if (dvFinishedWorkItem[0]["AgentForWorkItemGuid"].ToString() == wi.I_WI.WorkItemGuid)//已代理
                                    AgentedOrFinished = "代理";
                                strResult[1] = "本步骤已经由" + HttpUtility.HtmlEncode(strTransactor) + "于" + strOperatorDate + " " + AgentedOrFinished + "办理完成。";
                                // The opinion is appended only when that record has a non-empty
                                // OperationDate.
                                if (dvFinishedWorkItem[0]["OperationDate"].ToString().Trim() != "")
                                {
                                    strResult[1] += "处理意见是：" + HttpUtility.HtmlEncode(dvFinishedWorkItem[0]["Opinion"].ToString());
                                }
                            }
                            break;
                        case CodeDictionary.WorkItemStatus.Finished_Flow://流程办结
                            strResult[1] = "本事宜已于" + strOperatorDate + "处理完成。";
                            if (wi.I_WI.Opinion != null && wi.I_WI.Opinion.Trim() != "")
                            {
                                strResult[1] += "处理意见是：" + HttpUtility.HtmlEncode(wi.I_WI.Opinion);
                            }
                            break;
                        case CodeDictionary.WorkItemStatus.Finished_Stop://终止
                            strResult[1] = "本事宜已于" + strOperatorDate + "终止。";
                            if (wi.I_WI.Opinion != null && wi.I_WI.Opinion.Trim() != "")
                            {
                                strResult[1] += "终止原因是：" + HttpUtility.HtmlEncode(wi.I_WI.Opinion);
                            }
                            break;
                    }
                    //流程是否被暂停或终止
                    E_PV_Instance PVI = new DB_Workflow_PVI().ProcessVersion_Instance_Detail(wi.I_WI.ProcessVersionInstanceGuid);
                    switch (PVI.Status)
                    {
                        case CodeDictionary.ProcessInstanceStatus.Suspended:
                            strResult[1] += "<br/><div style='margin-left:15px;margin-top:5px'>【<font color='orange'>注意</font>】 本流程已被挂起（暂停），您暂时无法进行操作。</div>";
                            break;
                        case CodeDictionary.ProcessInstanceStatus.Stopped:
                            strResult[1] += "<br/><div style='margin-left:15px;margin-top:5px'>【<font color='red'>注意</font>】 本流程已被终止，无法进行操作。</div>";
                            break;
                    }
                    strResult[0] = "2";
                }

                return strResult;
            }
        }




    }
}
