/*
 * Serves as a view model base, derived from ModelBase, for a window that receives bid files from
 * either an XML source or an MDB database source. The constructor stores a mode flag. The project
 * and unit-project data live in auto-properties that keep whatever is assigned to them. The
 * remaining bindable properties return fixed values. The loading, conversion and accept steps are
 * virtual methods whose base bodies do nothing or return a default, so derived classes supply the
 * real behaviour.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    /// <summary>
    /// 接收投标文件的VIewModel
    /// </summary>
    public class ReceiveZbViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        public Window view;
        private string strTitle;

        private string strBiaoDTS;

        private string strSelBtnName;

        #region 招标标识
        /// <summary>
        /// Assigned only by the constructor in this class; it is protected so derived classes can
        /// choose their behaviour by comparing against it.
        /// </summary>
        protected int ztbflag; //招标标识 当  ztbflag = 2 的时候表示查看投标文件操作
        #endregion
        #region OpenProject
        /// <summary>
        /// 打开项目
        /// </summary>
        private EventHandler openProjectHandler;
        #endregion

        /// <summary>
        /// 选中的需要转换的文件
        /// </summary>
        private ObservableCollection<ZtbTree> lstSelZB;

        private ZtbTree selZbFile;

        private bool isToCurGc;

        private bool canIsToCurGc;

        private XmlDocument xmlDoc;

        /// <summary>
        /// Only records the mode flag; curXmData and curDwgcData stay null until a caller assigns
        /// them.
        /// </summary>
        public ReceiveZbViewModel(int _ztbflag)
        {
            this.ztbflag = _ztbflag;
        }

        /// <summary>
        /// 初始化当前项目数据
        /// </summary>
        /// <param name="_curXm">当前项目</param>
        /// <param name="_curDwgc">当前单位工程</param>
        public void InitCurData(XmProject_Data _curXm, ZaoJia_Property _curDwgc)
        {

        }

        #region CurXmData GET
        /// <summary>
        /// 获取Curxm
        /// </summary>
        protected XmProject_Data curXmData { get; set; }
        #endregion

        #region curDwgcData GET
        /// <summary>
        /// 获取当前单位工程
        /// </summary>
        public ZaoJia_Property curDwgcData
        {
            // Together with curXmData, this is one of the only two properties here that keep an
            // assigned value, because both are auto-properties with compiler-backed storage.
            get;
            set;
        }
        #endregion
        #region Title   get
        /// <summary>
        /// 标题信息
        /// </summary>
        public string title { get { return null; } set { } }
        #endregion
        #region BiaoDTS get
        public string BiaoDTS
        {
            get { return null; }
            set { }
        }
        #endregion
        #region selBtnName get
        public string selBtnName { get { return null; } set { } }
        #endregion
        #region 打开项目事件 触发 get
        /// <summary>
        /// 打开项目事件
        /// </summary>
        public event EventHandler OpenProject
        {
            add { }
            remove { }
        }
        #endregion

        #region 选中的投标文件列表 get
        /// <summary>
        /// 选中的投标文件列表
        /// </summary>
        public ObservableCollection<ZtbTree> LstSelZB
        {
            get { return null; }
            set { }
        }
        #endregion
        #region 选中的选择文件
        /// <summary>
        /// 选中的投标文件
        /// </summary>
        public ZtbTree SelZbFile
        {
            get { return null; }
            set { }
        }
        #endregion

        #region 是否匹配到当前工程的工程 get
        /// <summary>
        /// 是否转为当前工程
        /// </summary>
        public bool IsToCurGc
        {
            // This getter reads a constant rather than the isToCurGc field, so a binding sees true
            // whatever was assigned.
            get { return true; }
            set { }
        }
        #endregion
        #region IsToCurGc组件不可用  get
        /// <summary>
        /// IsToCurGc组件是否可用
        /// </summary>
        public bool CanIsToCurGc
        {
            // Like IsToCurGc, this getter returns a constant and does not read the canIsToCurGc
            // field.
            get { return true; }
            set { }
        }
        #endregion

        #region 选择投标文件按钮事件 btnSelZB
        /// <summary>
        /// This is virtual with an empty base body, so a derived view model overrides it to handle
        /// the select-file button; calling it on the base does nothing.
        /// </summary>
        public virtual void btnSelZB()
        {
        }
        #endregion

        #region 关闭窗口 CloseView
        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        public void CloseView()
        {
        }
        #endregion

        #region 点击确定按钮 BtnOk
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public virtual void BtnOk()
        {
        }
        #endregion

        /// <summary>
        /// 投标文件的读取方式
        /// </summary>
        /// <param name="view"></param>
        /// <param name="strPath"></param>
        protected virtual void LoadFromXml(Window view, string strPath)
        {
            
        }

        /// <summary>
        /// 读取投标文件的信息到当前工程
        /// </summary>
        /// <param name="view"></param>
        protected virtual void recXmlToCurGc(Window view)
        {

        }

        /// <summary>
        /// 将投标转换后生成本地文件
        /// </summary>
        /// <param name="view"></param>
        public virtual void recZbToFileFromXml(Window view, string xmGuid = "", string savePath = "")
        {

        }

        /// <summary>
        /// 从投标文件XML文件中读取项目数据的主体信息
        /// </summary>
        /// <returns></returns>
        protected virtual XmProject_Data XmlSetBaseInfo()
        {
            // Derived classes override this to build project data from the XML source. The base
            // returns null, so code calling it through the base must handle null.
            return null;
        }
        /// <summary>
        /// 投标文件的读取方式
        /// </summary>
        /// <param name="view"></param>
        /// <param name="fileNames"></param>
        protected virtual void LoadFromMDB(Window view, string[] fileNames)
        {
            
        }

        /// <summary>
        /// 从MBD中获取项目主体数据
        /// </summary>
        /// <param name="nodXm"></param>
        /// <param name="nodDx"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        protected virtual bool SetXmxx(ZtbTree nodXm, ZtbTree nodDx, DBHelper db)
        {
            // The bool result lets an override report whether the project and item nodes were
            // filled from the database. The base reports true without reading the DBHelper or
            // changing either node.
            return true;
        }
        /// <summary>
        /// 从MDB中获取单位工程信息
        /// </summary>
        /// <param name="nodDw"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        protected virtual bool SetDwgc(ZtbTree nodDw, DBHelper db)
        {
            // Same pattern as SetXmxx but for a single unit-project node: the base returns true
            // and leaves the node and database untouched.
            return true;
        }

        /// <summary>
        /// This is the MDB counterpart of recXmlToCurGc: both take the owning window and return
        /// nothing, so any result must come through state changed by an override.
        /// </summary>
        protected virtual void recMdbToCurGc(Window view)
        {

        }

        /// <summary>
        /// 将投标转换后生成本地文件
        /// </summary>
        /// <param name="view"></param>
        public virtual void recZbToFileFromMDB(Window view)
        {

        }

        /// <summary>
        /// 从MDB中获取项目主体数据
        /// </summary>
        /// <returns></returns>
        protected virtual XmProject_Data MdbSetBaseInfo()
        {
            // This is the MDB counterpart of XmlSetBaseInfo; the base returns null, so a caller
            // that gets no override receives no project data.
            return null;
        }
        /// <summary>
        /// 从MDB中获取单位工程信息
        /// </summary>
        /// <param name="xmData">项目数据</param>
        /// <param name="db"></param>
        /// <returns></returns>
        protected virtual ZaoJia_Property SetDwgcMDB(XmProject_Data xmData, DBHelper db)
        {
            // The base returns null for any project data and database, so callers must check the
            // result before using it as a unit project.
            return null;
        }

        /// <summary>
        /// 接受投标文件
        /// </summary>
        /// <returns></returns>
        public virtual void AcceptZb(string gcGcid, string ZbFilePath, string GcFilePath)
        {

        }

        /// <summary>
        /// 重置单位工程区域数据
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void ClearDwgcData(ZaoJia_Property dwgc)
        {

        }
    }
}
