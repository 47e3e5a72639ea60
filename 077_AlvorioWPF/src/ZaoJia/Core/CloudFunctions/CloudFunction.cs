using BriraLin.GclZaojiaAPI;
using BriraLin.GclZaojiaAPIV2;
using BriraLin.GclZaojiaAPIV3;
using Alvorio.WPF.ZaoJia.BLL.Framework;
using Alvorio.WPF.ZaoJia.BLL.MXKMDManager;
using Alvorio.WPF.ZaoJia.BLL.QDGLManager;
using Alvorio.WPF.ZaoJia.BLL.QDGlManager;
using Alvorio.WPF.ZaoJia.BLL.ZaoJia_QD_Zjcd_Qdzfr;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using QdExtension;
using SyntaxHighlighting;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using EnumApplication = Alvorio.WPF.ZaoJia.Interface.EnumApplication;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>
    /// 云功能接口
    /// </summary>
    public class CloudFunction
    {
        #region 云功能单例
        private static CloudFunction instance = null;
        private static object syncRoot = new object();
        public static CloudFunction getInstance()
        {
            // Callers always receive null from this accessor, so code that uses its result must
            // check for null before calling any member on it.
            return null;
        }
        #endregion

        #region 工程文件
        /// <summary>
        /// 导入定额操作
        /// </summary>
        /// <param name="dwgc"> 当前工程</param>
        /// <param name="zhys"> 当前组合</param>
        /// <param name="lstDezc"> 当前定额</param>
        public virtual void DealInsertDE_Yunzj(ZaoJia_Property dwgc, CostItem3 zhys, List<CostItem> lstDezc)
        { 
        }

        /// <summary>
        /// 判断云平台台账
        /// </summary>
        public virtual string CheckQdbh_Yunzj_GetZjFromCdkj(CostItem3 zhys)
        {
            // An empty string is the default when no override performs the platform ledger check.
            return "";
        }

        /// <summary>
        /// 获取清单id
        /// </summary>
        public virtual int GetQdglid(List<BillItem> lstAllQdTree, CostItem3 zhys)
        {
            // Zero is the default result when the bill id is not resolved by an override; callers
            // should treat it as no match.
            return 0;
        }
        /// <summary>
        /// The out parameter has to be assigned on every path, so the default sets the category to
        /// zero along with the zero id.
        /// </summary>
        public virtual int GetQdglid(List<BillItem> lstAllQdTree, ZaoJia_GL_QdZm_Qdmx zhys, out int qdlb)
        {
            qdlb = 0;
            return 0;
        }

        /// <summary>
        /// 获取计价方法
        /// </summary>
        /// <param name="CurrentDwgc">工程</param>
        /// <param name="Lb">类别</param>
        public virtual string GetJjff(ZaoJia_Property CurrentDwgc, int Lb=0)
        {
            // An empty string is returned when no override supplies a pricing method, whatever
            // category is passed.
            return "";
        }
        /// <summary>
        /// 获取定额单价
        /// </summary>
        /// <param name="zhys">定额工料</param>
        public virtual decimal GetDj(CostItem3 zhys)
        {
            // A zero unit price is the default, so totals built from it come out as zero until an
            // override supplies a real price.
            return 0;
        }
        /// <summary>
        /// 上传管理费利润字段
        /// </summary>
        /// <param name="zhys">当前组合数据</param>
        /// <param name="sXml">需要添加的XML节点</param>
        public virtual StringBuilder UploadGlfLr(CostItem3 zhys, StringBuilder sXml)
        {
            // The same builder that was passed in is returned unchanged, so callers can chain
            // appends whether or not an override adds fee and profit nodes.
            return sXml;
        }
        /// <summary>
        /// 管理利润字段
        /// </summary>
        /// <param name="zhys">当前人材机数据</param>
        /// <param name="yRcj">原始人材机数据</param>
        /// <param name="dezc">所有定额子册</param>
        public virtual void DealGlfLr(CostItem3 zhys, CloudData_Zj_Rcj yRcj, List<CostItem> dezc)
        { 
        }

        #region 上海
        /// <summary>
        /// 工程文件几级成员
        /// </summary>
        public void GetMemberMark(RangeObservableCollection<CostItem> lstDezc, int Ysid, ZaoJia_Property CurrentDwgc)
        { 
        }
        #endregion
        #endregion

        #region 存档文件
        /// <summary>
        /// 获取存档文件清单列表
        /// </summary>
        /// <param name="property">当前工程</param>
        public virtual List<QdCunDang> DealZjCunDangList(ZaoJia_Property property)
        {
            // The list hooks return null, not an empty list, when not overridden, so callers must
            // test for null before iterating.
            return null;
        }
        /// <summary>
        /// 生成存档文件清单XML
        /// </summary>
        /// <param name="qd">存档文件清单对象</param>
        public virtual string DealZjXml(QdCunDang qd)
        { 
            // The default produces no archive XML for a bill, so nothing is written for it unless
            // overridden.
            return string.Empty;
        }
        /// <summary>
        /// 读取存档文件清单XML
        /// </summary>
        /// <param name="qd">指定的清单对象</param>
        /// <param name="code">xml字符串</param>
        public virtual void ReadZjXml(BillItem qd, string code)
        { 
        }
        /// <summary>
        /// 获取存档文件定额列表
        /// </summary>
        /// <param name="lstDeCunDang">存档文件定额列表</param>
        public virtual List<DeCunDang> DealDeCunDangList(List<DeCunDang> lstDeCunDang)
        { 
            // Null is returned here even though a list is passed in; the input list is not handed
            // back.
            return null;
        }
        /// <summary>
        /// 生成存档文件定额XML
        /// </summary>
        /// <param name="de">存档文件定额对象</param>
        public virtual string DealDeXml(CostItem3 de)
        {
            return string.Empty;
        }
        /// <summary>
        /// 读取存档文件定额XML
        /// </summary>
        /// <param name="de">指定的定额对象</param>
        /// <param name="code">xml字符串</param>
        public virtual void ReadDeXml(CostItem3 de, string code)
        {
        }
        /// <summary>
        /// 获取存档文件人材机列表
        /// </summary>
        /// <param name="lstRcjCunDang">原始工程人材机</param>
        public virtual List<RcjCunDang> DealRcjCunDangList(List<RcjCunDang> lstRcjCunDang)
        { 
            // As with the norm list, the given resource list is not returned, and the default
            // result is null.
            return null;
        }
        /// <summary>
        /// 生成存档文件人材机XML
        /// </summary>
        /// <param name="dezc">存档文件人材机对象</param>
        public virtual string DealRcjXml(CostItem dezc)
        { 
            // Unlike the other XML builders, which return string.Empty, this default returns null,
            // so callers must handle null rather than just an empty string.
            return null;
        }
        /// <summary>
        /// 读取存档文件人材机XML
        /// </summary>
        /// <param name="dezc">指定的人材机对象</param>
        /// <param name="code">xml字符串</param>
        public virtual void ReadRcjXml(CostItem dezc, string code)
        {
        }
        /// <summary>
        /// 保存存档文件中的人材机
        /// </summary>
        /// <param name="rcj">存档文件中的人材机</param>
        /// <param name="code">xml字符串</param>
        public virtual void ReadRcjXml_PlZj(CostSummary rcj, string code)
        { 
        }
        /// <summary>
        /// 获取文件导入文件后的人材汇总
        /// </summary>
        /// <param name="rcj">批量增加时的指向对象</param>
        /// <param name="copyrcj">复制人材机汇总</param>
        public virtual void ApplyRcj_PlZj(CostSummary rcj, CostSummary copyrcj)
        { 
        }
        /// <summary>
        /// 保存存档文件中的人材机
        /// </summary>
        /// <param name="rcj">存档文件中的人材机</param>
        /// <param name="code">xml字符串</param>
        public virtual void ReadRcjXml_CjZs(CostSummary rcj, string code)
        { 
        }

        #region 上海卡件
        public virtual bool CanInsertDe(CloudData_Zj_De de, ZaoJia_Property NewDwgc)
        { 
            // Returning true lets every norm insertion through unless an override restricts it.
            return true;
        }
        public virtual bool CanDeleteDe(CloudData_Zj_Qd de, ZaoJia_Property NewDwgc)
        {
            // Returning true allows every deletion unless an override blocks it.
            return true;
        }
        #endregion
        #endregion

        #region 海安触发
        /// <summary>
        /// 海安函数回调接口
        /// </summary>
        public virtual void HaiAnInterfaceFunc()
        { 
        }
        /// <summary>
        /// 接口函数-扩展海安修改人材机
        /// </summary>
        public virtual void HaiAnReadResultRcj(ref List<CloudData_Zj_Rcj> lstYrcj)
        { 
        }
        #endregion
    }
}
