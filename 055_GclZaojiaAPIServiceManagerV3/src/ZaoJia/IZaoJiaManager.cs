/*
 * Defines the contract for a manager that starts and stops a host and passes project requests to
 * subscribers as events. It also defines the EventArgs types those events carry. Members come in
 * pairs: an event, and a method whose parameters match the fields of that event's argument type.
 * For example, OnCallbackToSuanliang(proInfo, workset, feedbackState) lines up with the three
 * properties of SLArgs. The events that take plain EventHandler have partner methods with no
 * parameters.
 */
using System;
using BriraLin.GclZaojiaAPIV3.DB;
using BriraLin.GclZaojiaAPIV3.DB.Gj;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    public interface IZaoJiaManager
    {
        void Init();
        void AbortHost();
        bool IsServiceRunning();
        /// <summary>
        /// 造价Wcf宿主->调用造价服务实现分析算量项目
        /// </summary>
        event EventHandler<SLArgs> ToSuanliang;
        /// <summary>
        /// Returns a bool result to the caller; the same three values also make up SLArgs.
        /// </summary>
        bool OnCallbackToSuanliang(ProjectInfo proInfo, Workset workset, FeedbackState feedbackState);
        /// <summary>
        /// 造价Wcf宿主->调用造价服务实现分析算量工序
        /// </summary>
        event EventHandler<SlJssArgs> ToSuanliangJss;
        bool OnToSuanliangJss(ProjectInfo proInfo, GjInstance _GjInstance);
        /// <summary>
        /// 激活造价清单窗口
        /// </summary>
        event EventHandler<ProArgs> ActiveGclWindow;
        void OnActiveGclWindow(ProjectInfo proInfo);
        /// <summary>
        /// 客户端->造价Wcf宿主
        /// </summary>
        event EventHandler<SLArgs> ToZaoJia;
        
        void CreateDwgc(ProjectInfo proInfo, Workset workset);

        event EventHandler<SLArgs> ToZaoJiaJs;
        void CreateJsDwgc(ProjectInfo proInfo, Workset workset);
        /// <summary>
        /// 客户端,因为工号变更 -> 造价Wcf宿主 ->打招标单位工程
        /// </summary>
        event EventHandler<ProArgs> ZaoJiaOpenDwgc;
        void OpenDwgc(ProjectInfo ProInfo);

        event EventHandler SetWindowActive;
        void SetZaoJiaActive();

        event EventHandler SetWindowMin;
        void SetZaoJiaHide();
        event EventHandler OnShowdown;
        void CloseZaoJiaApp();
        event EventHandler<ProArgs> OnIsProjectOpened;
        bool IsProjectOpenedInZaoJia(ProjectInfo proInfo);

        event EventHandler<ProArgs> OnOpenProjectExisted;
        bool OpenProjectExistedInZaoJia(ProjectInfo proInfo);
    }
    /// <summary>
    /// 项目参数
    /// </summary>
    public class ProArgs : EventArgs
    {
        /// <summary>
        /// ProArgs carries only the project and is used by ActiveGclWindow, ZaoJiaOpenDwgc,
        /// OnIsProjectOpened and OnOpenProjectExisted.
        /// </summary>
        public ProjectInfo ProInfo { get; set; }        
    }
    /// <summary>
    /// SLArgs is shared by ToSuanliang, ToZaoJia and ToZaoJiaJs. Among the matching methods, only
    /// OnCallbackToSuanliang takes a FeedbackState; CreateDwgc and CreateJsDwgc pass only the
    /// project and the workset.
    /// </summary>
    public class SLArgs : EventArgs
    {
        public ProjectInfo ProInfo { get; set; }
        public Workset Workset { get; set; }
        public FeedbackState FeedbackState { get; set; }
    }
    /// <summary>
    /// SlJssArgs pairs the project with a GjInstance instead of a Workset, which matches the
    /// parameters of OnToSuanliangJss.
    /// </summary>
    public class SlJssArgs : EventArgs
    {
        public ProjectInfo ProInfo { get; set; }
        public GjInstance GjInstance { get; set; }
    }
}
