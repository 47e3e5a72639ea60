/*
 * Wraps a GclManager created per session and forwards window, document, workset, save and
 * connection calls to it. The constructor subscribes to the manager's two BackToSuanLiang events.
 * Each handler ignores args without ProjectInfo; otherwise it calls SetSuanLiang and then
 * OpenElementSuanLiang with the IDs from the args. Sessions are looked up by guid through the
 * GetGclSession event, so a handler must be attached before OnGetGclSession, OpenLastWorkset or
 * OpenProjectExistedInZaoJia run. OnShutdown and Save both end in the manager's Finished call.
 */
using BriraLin.GclZaojiaAPIV2;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.Gcl;
using BriraLin.GclZaojiaAPIV2.Zaojia;
using System;
using System.Linq;
using System.ServiceModel;


namespace GclZaojiaAPI.ServiceManagerV2.ZaoJia
{
    public partial class ZaojiaSession : IZaojiaSession
    {
        /// <summary>
        /// 公路造价管理系统
        /// </summary>
        private GclManager gclManagerField;
        public GclManager gclManager
        {
            get { return gclManagerField; }
        }
        private string _appId;

        private IGclSession gclSession { get; set; }

        public ZaojiaSession()
        {
            gclManagerField = new GclManager();
            gclManagerField.BackToSuanLiang += _gclManager_BackToSuanLiang;
            gclManagerField.BackToSuanLiangJss += _gclManager_BackToSuanLiangJss;
        }

        #region backToSuanLiang
        private void _gclManager_BackToSuanLiangJss(object sender, SlJssArgs e)
        {
            // Events without project info are dropped before any manager call is made.
            if (null == e.ProInfo)
            {
                return;
            }
            // The order is SetSuanLiang first, then opening the elements. The IDs come from the
            // GjInstance's LstPdbID.
            gclManager.SetSuanLiang();
            gclManager.OpenElementSuanLiang(e._GjInstance.LstPdbID);
        }

        private void _gclManager_BackToSuanLiang(object sender, SLArgs e)
        {
            if (e.ProInfo == null)
            {
                return;
            }
            // Same two-step order as the Jss handler, but the IDs come straight from the args'
            // PDBIDs.
            gclManager.SetSuanLiang();
            gclManager.OpenElementSuanLiang(e.PDBIDs);
        }
        #endregion

        /// <summary>
        /// 工作版对象管理器
        /// </summary>
        public IWorksetManager WorksetManager { get; set; }
        string _area;
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }


        #region interface
        public event delGetGclSession GetGclSession;
        public IGclSession OnGetGclSession(Guid guid)
        {
            // Returns whatever the attached GetGclSession handler returns for this guid. No
            // handler of its own is called here.
            return GetGclSession(guid);
        }

        //调用GclManager 的AppActivate让项目管理器界面弹到前速
        public void ActivateZaoJia()
        {
            gclManager.AppActivate();
        }
        public void MinimizeZaoJia()
        {
            gclManager.AppMinimize();
        }
        #endregion

        public void OnShutdown()
        {
            // This calls the same Finished that Save calls.
            gclManager.Finished();
        }
        /// <summary>
        /// 注册doc 主要用于返回附加
        /// </summary>
        /// <param name="guid">gclsession.guid</param>
        public void RegisterDoc(Guid guid)
        {
            gclManager.docRegist(guid);
        }


        /// <summary>
        /// 算量解除引入文档关闭讯文档
        /// </summary>
        /// <param name="guid">删除该Id与doc的联系，并且保存</param>
        public void DestroyDocId(Guid guid)
        {
            gclManager.docDestroyid(guid);
        }
        public void OpenLastWorkset(Guid guid)
        {
            // The session comes from the GetGclSession event handler, not from a list held by this
            // class.
            IGclSession session = GetGclSession(guid);
            var infoworkset = session.Project.WorksetFirst;
            // The candidates are the session's worksets filtered by GetSuanLiang and by owner
            // equal to the session's user name, copied into a list.
            var _ListWorkSets = session.ListWorkSet().GetSuanLiang().GetOwner(session.User.Name).ToList();
            // Keeps worksets whose comma-separated AppendInfo has no entry equal to "0", newest
            // lastStateSave first. For example, "1,2" stays and "1,0" is dropped, while "10" stays
            // because only whole entries are compared.
            var dicAppenddWorkset = from a in _ListWorkSets where a.AppendInfo.Split(',').Contains("0") == false orderby a.lastStateSave descending select a;
            // Falls back to the project's first workset when no candidate remains.
            var mMetaData = dicAppenddWorkset.Any() ? dicAppenddWorkset.First().Metadata : infoworkset.Metadata;
            // The current LoginLevel is passed along with an empty string.
            gclManager.OpenWorkset(mMetaData, gclManager.LoginLevel, "");
        }

        public bool IsProjectOpenedInZaoJia(ProjectInfo ProInfo)
        {
            return gclManager.IsProjectOpenedInZaoJia(ProInfo);
        }

        /// <summary>
        /// 已打开的文档，切换工作版、界面刷新，新打开的文档会自动切换至默认工作版
        /// </summary>
        /// <param name="DocId"></param>
        public bool OpenProjectExistedInZaoJia(Guid DocId)
        {
            IGclSession session = GetGclSession(DocId);
            // Unlike OpenLastWorkset, this opens the project's first workset and ignores save
            // times.
            var iw = session.Project.WorksetFirst.Metadata;
            gclManager.OpenWorkset(iw, gclManager.LoginLevel, "");
            // Every call that completes returns true.
            return true;
        }
        public void Save()
        {
            gclManager.Finished();
        }
        public bool TestConnect()
        {
            return gclManager.TestConnect();
        }
    }
}
