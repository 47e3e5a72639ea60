/*
 * WCF service contract whose request-reply operations each return bool; SessionMode.Required binds
 * every client to a session, over which the service calls it back through IZaoJiaCallback.
 */
namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    using BriraLin.GclZaojiaAPIV3.DB;
    using System;
    using System.ServiceModel;

    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(IZaoJiaCallback))]
    public interface IZaoJiaService
    {

        [OperationContract]
        bool CreateDwgc(ProjectInfo proInfo, Workset _workset);

        [OperationContract]
        bool CreateJsDwgc(ProjectInfo proInfo, Workset _workset);

        [OperationContract]
        bool OpenDwgc(ProjectInfo proInfo);

        /// <summary>
        /// The only operation that takes a Guid rather than project data or no arguments.
        /// </summary>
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
}
