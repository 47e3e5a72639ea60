/*
 * Exposes the IZaoJiaService operations as a WCF service that runs as one shared instance. As
 * shown, each operation returns true without reading its arguments, and the three event-handler
 * methods do nothing when invoked.
 */
namespace GclZaojiaAPI.ServiceManagerV3.Wcf
{
    using GclZaojiaAPI.ServiceManagerV3.ZaoJia;
    using BriraLin.GclZaojiaAPIV3.DB;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;

    /// <summary>
    /// Single instance mode means every client and call reaches this one object, so any state kept
    /// in the fields is shared across all callers.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ZaoJiaService : IZaoJiaService
    {
        private readonly IZaoJiaManager zaojiaManager;
		private Dictionary<Guid, IZaoJiaCallback> callbacks;


        /// <summary>
        /// A singleton WCF service whose constructor takes a parameter is normally built by hand
        /// and handed to ServiceHost as its instance, because WCF cannot supply the manager itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZaoJiaService(IZaoJiaManager _zaojiaManager)
        {
        }


        /// <summary>
        /// Uses the usual (sender, args) event-handler shape so it can be attached to an event
        /// carrying SLArgs; the empty body returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void zaojiaManager_ToSuanliang(object sender, SLArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void zaojiaManager_ToSuanliangJss(object sender, SlJssArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void zaojiaManager_ActiveGclWindow(object sender, ProArgs e)
		{
		}
		#region IZaoJiaService 成员

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CreateDwgc(ProjectInfo ProInfo, Workset _workset)
		{
	        // Returns true for any ProInfo and _workset, including null.
	        return true;
		}
		
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CreateJsDwgc(ProjectInfo ProInfo, Workset _workset)
		{
	        return true;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool OpenDwgc(ProjectInfo ProInfo)
		{
	        return true;
		}
		


		/// <summary>
		/// 项目是否已在造价中打开
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsProjectOpenedInZaoJia(ProjectInfo proInfo)
		{
            // Reports true for every proInfo, including null, so a caller that branches on this
            // result always takes the already-opened path.
            return true;
		}

		/// <summary>
		/// 打开造价中的项目
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool OpenProjectExistedInZaoJia(ProjectInfo proInfo)
		{
            return true;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RegisterDoc(Guid DocId)
        {
            // Returns true for any DocId, Guid.Empty included, and keeps no record of it.
            return true;
        }

        /// <summary>
        /// 激活造价主界面至前台
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SetZaoJiaActive()
        {
            return true;

        }

        /// <summary>
        /// 激活造价主界面至后台
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SetZaoJiaHide()
        {

            return true;
        }

        /// <summary>
        /// 关闭造价
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CloseZaoJiaApp()
        {
            // Returns true without acting on the application.
            return true;
        }
		
		#endregion
	}
}
