/*
 * Plain interface, with no WCF attributes, that pairs methods named like IZaoJiaService operations
 * and IZaoJiaCallback handlers with events a caller can subscribe to. Return types differ from
 * those contracts: CreateDwgc and OpenDwgc return void here but bool in the service, while
 * OnToSuanliangJss and OnCallbackToSuanliang return bool where the one-way callbacks return void.
 */
namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    using BriraLin.GclZaojiaAPIV3.DB;
    using BriraLin.GclZaojiaAPIV3.DB.Gj;
    using System;
    using BriraLin.GclZaojiaAPIV3.DB.Enum;

    public interface IZaoJiaManager
    {
        event EventHandler<ProArgs> ActiveGclWindow;

        event EventHandler<SLArgs> ToSuanliang;

        event EventHandler<SlJssArgs> ToSuanliangJss;

        event EventHandler<SLArgs> ToZaoJia;

        event EventHandler<SLArgs> ToZaoJiaJs;

        event EventHandler<ProArgs> ZaoJiaOpenDwgc;

        event EventHandler<ProArgs> OnIsProjectOpened;

        event EventHandler<ProArgs> OnOpenProjectExisted;

        /// <summary>
        /// Plain EventHandler: unlike the events above, these three carry no project arguments.
        /// </summary>
        event EventHandler SetWindowActive;

        event EventHandler SetWindowMin;

        event EventHandler OnShowdown;

        void AbortHost();

        void CreateDwgc(ProjectInfo ProInfo, Workset _workset);

        void CreateJsDwgc(ProjectInfo ProInfo, Workset _workset);

        void Init();

        bool IsServiceRunning();

        bool OnCallbackToSuanliang(ProjectInfo proInfo, Workset workset, FeedbackState feedbackState);

        void OnActiveGclWindow(ProjectInfo proInfo);

        bool OnToSuanliangJss(ProjectInfo proInfo, GjInstance gjInstance);

        void OpenDwgc(ProjectInfo ProInfo);

        bool IsProjectOpenedInZaoJia(ProjectInfo proInfo);

        bool OpenProjectExistedInZaoJia(ProjectInfo proInfo);

        void SetZaoJiaActive();

        void SetZaoJiaHide();

        void CloseZaoJiaApp();

        
    }
}
