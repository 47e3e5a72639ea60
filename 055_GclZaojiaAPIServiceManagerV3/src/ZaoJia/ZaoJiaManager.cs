/*
 * Implements the manager contract as one shared MEF export, so every importer works with the same
 * object. With the bodies shown, the bool members return true for any input, including null, and
 * the void members return without doing any work. The declared events stay available for
 * subscribers, but none of the methods here raises them.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.GclZaojiaAPIV3.DB;
using System.ServiceModel;
using BriraLin.GclZaojiaAPIV3.DB.Gj;
using BriraLin.GclZaojiaAPIV3.DB.Enum;

namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    /// <summary>
    /// CreationPolicy.Shared makes the MEF container give the same instance to every importer of
    /// IZaoJiaManager, so the event subscriptions and the host field are shared by all of them.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IZaoJiaManager))]
    public class ZaoJiaManager : IZaoJiaManager
    {
        #region 宿主管理
        /// <summary>
        /// Holds the WCF ServiceHost for this manager and starts as null.
        /// </summary>
        ServiceHost host = null;
        /// <summary>
        /// 初始化宿主
        /// </summary>
        public void Init()
        {
        }
        public void AbortHost()
        {
        }
        /// <summary>
        /// 宿主监听状态
        /// </summary>
        /// <returns></returns>
        public bool IsServiceRunning()
        {
            // Returns true without reading host, so callers see the service as running even while
            // host is null.
            return true;
        }

        void InitZaoJiaHost()
        {
        }
        #endregion
        #region IZaoJiaMgr
        #region 算量->造价回调
        /// <summary>
        /// 造价Wcf宿主->调用造价服务实现分析算量项目
        /// </summary>
        public event EventHandler<SLArgs> ToSuanliang;

        public bool OnCallbackToSuanliang(ProjectInfo proInfo, Workset workset, FeedbackState feedbackState)
        {
            // Returns true for any arguments without raising ToSuanliang.
            return true;
        }

        /// <summary>
        /// 造价Wcf宿主->调用造价服务实现分析算量工序
        /// </summary>
        public event EventHandler<SlJssArgs> ToSuanliangJss;
        public bool OnToSuanliangJss(ProjectInfo ProInfo, GjInstance _GjInstance)
        {
            return true;
        }
        /// <summary>
        /// 激活造价清单窗口
        /// </summary>
        /// 
        public event EventHandler<ProArgs> ActiveGclWindow;

        /// <summary>
        /// Like the other void commands here, this returns at once, so the caller gets no sign of
        /// success or failure.
        /// </summary>
        public void OnActiveGclWindow(ProjectInfo proInfo)
        {
        }
        #endregion
        #region 客户端->造价回调
        public event EventHandler<SLArgs> ToZaoJia;
        public void CreateDwgc(ProjectInfo proInfo, Workset workset)
        {

        }

        /// <summary>
        /// 客户端->造价Wcf宿主
        /// </summary>
        public event EventHandler<SLArgs> ToZaoJiaJs;
        public void CreateJsDwgc(ProjectInfo proInfo, Workset workset)
        {
        }
        /// <summary>
        /// 客户端,因为工号变更 -> 造价Wcf宿主 ->打招标单位工程
        /// </summary>
        public event EventHandler<ProArgs> ZaoJiaOpenDwgc;

        public void OpenDwgc(ProjectInfo ProInfo)
        {
        }

        #endregion
        
        #region 客户端->造价设置窗体

        public event EventHandler SetWindowActive;

        public void SetZaoJiaActive()
        {
        }

        public event EventHandler SetWindowMin;
        public void SetZaoJiaHide()
        {
        }

        public event EventHandler OnShowdown;
        /// <summary>
        /// 客户端->造价Wcf宿主
        /// </summary>
        public void CloseZaoJiaApp()
        {
      
        }
        #endregion

        #region 项目是否存在
        public event EventHandler<ProArgs> OnIsProjectOpened;

        public bool IsProjectOpenedInZaoJia(ProjectInfo proInfo)
        {
            // Reports every project as open, whatever proInfo holds and even when it is null.
            return true;
        }
        #endregion
        #region 打开已外存在的造价项目
        public event EventHandler<ProArgs> OnOpenProjectExisted;

        /// <summary>
        /// Reports success for any project without raising OnOpenProjectExisted.
        /// </summary>
        public bool OpenProjectExistedInZaoJia(ProjectInfo proInfo)
        { return true; }
        #endregion
        #endregion
    }
}
