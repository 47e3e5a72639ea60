/*
 * Callback contract that IZaoJiaService names, so the service can call the connected client back
 * over the same session.
 */
namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    using BriraLin.GclZaojiaAPIV3.DB;
    using BriraLin.GclZaojiaAPIV3.DB.Gj;
    using BriraLin.GclZaojiaAPIV3.DB.Enum;
    using System.ServiceModel;
    public interface IZaoJiaCallback
    {
        /// <summary>
        /// One-way: the caller does not wait for a reply, so these operations return void.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ActiveGclWindow();

        [OperationContract(IsOneWay = true)]
        void ToSuanLiangJss(ProjectInfo proInfo, GjInstance gjInstance);

        [OperationContract(IsOneWay = true)]
        void CallbackToSuanLiang(ProjectInfo proInfo, Workset workset, FeedbackState feedbackState);
 
    }
}
