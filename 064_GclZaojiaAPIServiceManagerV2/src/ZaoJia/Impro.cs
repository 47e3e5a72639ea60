/*
 * Defines a WCF duplex contract for driving a separate application, plus a manager interface
 * around it. IZaoJiaService is session-bound and names IZaoJiaCallback as its callback contract,
 * so the service can push results back to the connected client on the same channel. IZaoJiaManager
 * mirrors the service operations, adds host lifecycle methods, and exposes events named after the
 * callbacks and window actions.
 */
using System;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Description;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.DB.Gj;

namespace GclZaojiaAPI.ServiceManagerV2.ZaoJia
{
    public interface IZaoJiaCallback
    {
        /// <summary>
        /// 联通GCL2008的回调即时算量
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void CallbackToSuanLiang(ProjectInfo ProInfo, Workset _workset);
        /// <summary>
        /// This is one-way like the operation above, so the sender does not wait for a reply, which
        /// is why both callbacks return void.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void ToSuanLiangJss(ProjectInfo ProInfo,GjInstance _GjInstance);
    }

    /// <summary>
    /// Required sessions mean this contract works only over a binding that supports sessions and
    /// duplex callbacks.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IZaoJiaCallback), SessionMode = SessionMode.Required)]
    public interface IZaoJiaService
    {
        /// <summary>
        /// 快算
        /// </summary>
        [OperationContract]
        bool CreateDwgc(ProjectInfo proInfo, Workset _workset);
            [OperationContract]
            bool RegisterDoc(Guid DocId);
        [OperationContract]
        bool SetZaoJiaActive();
        [OperationContract]
        bool SetZaoJiaHide();
        [OperationContract]
        bool CloseZaoJiaApp();
        [OperationContract]
        bool IsProjectOpenedInZaoJia(ProjectInfo proInfo);
            [OperationContract]
            bool OpenProjectExistedInZaoJia(ProjectInfo ProInfo);
    }
    public interface IZaoJiaManager
    {
        bool IsServiceRunning();

        void Init();

        void AbortHost();
        void OnCallbackToSuanliang(ProjectInfo ProInfo, Workset _workset);
        void OnToSuanliangJss(ProjectInfo ProInfo, GjInstance _GjInstance);

        event EventHandler<SLArgs> ToSuanliang;
        event EventHandler<SlJssArgs> ToSuanliangJss;
        event EventHandler<SLArgs> ToZaoJia;
        event EventHandler<ProArgs> OnIsProjectOpened;
        event EventHandler<ProArgs> OnOpenProjectExisted;


        /// <summary>
        /// Unlike the service contract, CreateDwgc, SetZaoJiaActive, SetZaoJiaHide and
        /// CloseZaoJiaApp return void here, so callers get no bool result from them.
        /// </summary>
        void CreateDwgc(ProjectInfo ProInfo, Workset _workset);
        bool IsProjectOpenedInZaoJia(ProjectInfo proInfo);
        bool OpenProjectExistedInZaoJia(ProjectInfo proInfo);
        void SetZaoJiaActive();
        void SetZaoJiaHide();
        void CloseZaoJiaApp();

    event EventHandler SetWindowActive;
    event EventHandler SetWindowMin;
    event EventHandler OnShowdown;
 
    }
}
