using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using Alvorio.WPF.ZaoJia.Core.ZXReference;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Security.AccessControl;
using Alvorio.WPF.ZaoJia.Core.ZaoJiaWebService;
using System.Net.NetworkInformation;
using System.Management;
using Alvorio.WPF.ZaoJia.Core.ZXBase64;
using Alvorio.WPF.ZaoJia.Common;
using System.Security.Cryptography;
using Alvorio.WPF.ZaoJia.Core.Util;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    /// <summary>
    /// Base class for the tender, bid and control-price interface files. Every step here is a
    /// virtual no-op or a fixed result, so a region subclass must override each step it needs.
    /// </summary>
    public partial class CreateXml : ModelBase
    {
        ObservableCollection<ZaoJia_GC_Dwhz> lstGchz;
        public ObservableCollection<ZaoJia_GC_Dwhz> LstGchz
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        //贵州MAC加密算法dll引用
        [DllImport("EptEncrypt.dll")]
        private static extern IntPtr EpMacEncrypt(string sEncryptText, double dKeyLib);
        /// <summary>
        /// The owning window is only stored here. Subclasses that show dialogs are expected to use
        /// it as the owner.
        /// </summary>
        protected Window view;
        protected CommonFunctions comFunctions;

        /// <summary>
        /// Set once in the constructor and never changed here, so subclasses can branch on it for
        /// the whole life of the object.
        /// </summary>
        protected int ztbFlag;		//招投标接口文件创建，不同数据库接口        0：非贵州，1：贵州

        /// <summary>
        /// Set once from the constructor, like ztbFlag. Several values share one code in the list
        /// below, so a subclass cannot tell those templates apart by this value alone.
        /// </summary>
        protected int iFace;	    //招投标接口文件创建标志。0：甘肃；1：公共；5：江西；6：新疆；7：长安；8：安徽；9：黑龙江/深圳；12：福建；13：内蒙古；16：广西；20：山西；21:广西公共；22：江苏；23:重庆;24:上海；26：青海；27：济南；31湖北电渠；32：湖南县县通 
        //        36:怀化；40：通用批量模板-建设项目；41：通用批量模板-单位工程；42：通用批量模板-分部分项；42：通用批量模板-调价明细；42：通用批量模板-市场信息；43：通用批量模板-人材机；44：通用批量模板-措施项目；
        //        45：通用批量模板-造价指标；46：通用批量模板-技经信息；47：通用批量模板-资金计划。来自.xml文件的第三行的fileid属性
        //        71:重庆公路；

        protected XmlDocument xmlDoc;		//工程文档对象
        //计价价表: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="1">
        //计价价表清单计价: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="2">
        //计价价表整理--单位工程: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="Z01">
        //计价价表整理--分部分项: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="Z02">
        //进度款计价表: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="3">
        //进度款清单计价: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="4">
        //进度款计量: <?xml version="1.0" encoding="UTF-8" ?><GXM version="10.8.10.20" fileid="5">
        protected XmlElement xmlGcxx;
        /// <summary>
        /// Starts as null, as does xmlGcxx. Steps that read either field must run after a step that
        /// assigns it.
        /// </summary>
        protected XmlElement xmlJingJiB;		//使用计价表qdwj

        /// <summary>
        /// The constructor only stores the arguments and creates the helper. It does not load or
        /// validate any document, so xmlDoc stays null until a subclass sets it.
        /// </summary>
        public CreateXml(Window _view, int _ztbFlag,int _iFace)
        {
            //必要的初始化内容
            view = _view;
            // A new helper is created for each instance, so instances do not share helper state.
            comFunctions = new CommonFunctions();


            // Both flags are stored exactly as passed. No range check is made, so an unlisted code
            // simply reaches the subclass branches unmatched.
            ztbFlag = _ztbFlag; //是否为江苏贵州
            iFace = _iFace;     //创建招投标方式
        }

        #region 创建XML文件

        /// <summary>
        /// The base version writes nothing and reports success. A subclass that forgets to override
        /// it will show a successful export with no file.
        /// </summary>
        public virtual bool CreateZB_V2(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFiles)
        {
            // Returning true here means the caller cannot tell a skipped export from a real one.
            return true;
        }

        /// <summary>
        /// 填写招标单位gc.xml---2022.5.24
        /// Name:CreateZB_DwgcV2
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void CreateZB_Dwgc(ZaoJia_Property gc) { }

        /// <summary>
        /// The bid export keeps the same contract as the tender export: it returns true unless a
        /// subclass overrides it.
        /// </summary>
        public virtual bool CreateTB_V2(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFile)
        {
            return true;
        }

        /// <summary>
        /// 填写投标报价单位工程Gcgg.xml
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void CreateTB_Dwgc(ZaoJia_Property gc) { }

        /// <summary>
        /// The control-price export has the same signature as the bid export and the same default
        /// of returning true.
        /// </summary>
        public virtual bool CreateKZJ_V2(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFile)
        {
            return true;
        }

        /// <summary>
        /// 综合填写项目信息 _v2
        /// Name:Create_ProjectInfoV2
        /// </summary>
        /// <param name="lstGc"></param>
        protected virtual void Create_ProjectInfo(List<ZaoJia_Gc> lstGc) { }

        /// <summary>
        /// 其它信息
        /// name:Create_Qtxx
        /// </summary>
        protected virtual void Create_Qtxx() { }

        /// <summary>
        /// 填写JdgcTbxx.xml标包信息
        /// </summary>
        /// <param name="lstGc"></param>
        protected virtual void Create_Tbxx(List<ZaoJia_Gc> lstGc) { }

        /// <summary>
        /// 填写JdgcTbxx.xml工程信息
        /// name:Create_GcxxV2
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Gcxx(ZaoJia_Property gc) { }

        /// <summary>
        /// 附录及附件
        /// Create_Fywj
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Fywj(ZaoJia_Property gc) { }

        /// <summary>
        /// 签章数据
        /// Create_Qzsj
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Gfsj(ZaoJia_Property gc) { }

        /// <summary>
        /// 清单计价信息
        /// name:CreateQdjj
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Qdxm(ZaoJia_Property gc) { }

        /// <summary>
        /// 措施计价信息-临建
        /// name:CreateCsjj1
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Csxm1(ZaoJia_Property gc) { }

        /// <summary>
        /// 措施计价信息-分摊
        /// name:CreateCsjj2
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Csxm2(ZaoJia_Property gc) { }

        /// <summary>
        /// 其它项目
        /// Create_Qtxm
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Qtxm(ZaoJia_Property gc) { }

        /// <summary>
        /// 总价“暂列金额、暂估价、计日工、总承包服务费”的模板
        /// 由于江西定额编辑器没有平铺分部分项，计价编辑器是平铺的，分部分项导出的东西没有批量标志，导致编辑器里导出来反而多出项目空项目-需要在接口文件里区分平铺分部分项还是按分部导出的分部分项；分部导出的情况下投标接口有重复费用
        ///        所以需要判断是按行分部导出的分摊费里面放入的平台分部分项，如果是按行分部的平铺，那么此处应该取消总价行的封装，
        ///             此情况需要判断引擎总的是否为平台的情况取消封装总价费用行
        ///        或者第二种方式是此处封装行，在批量里面判断是否平台平铺情况是否已经封装了总价的情况
        /// Create_Zlje
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Zlje(ZaoJia_Property gc) { }



        /// <summary>
        /// 甘肃市场因素填写零星材料材料信息
        /// Name:CreateClzg
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Clzg(ZaoJia_Property gc) { }

        /// <summary>
        /// 江西计价规则填写暂估项目
        /// Name:CreateClzg
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Zygczg(ZaoJia_Property gc) { }

        /// <summary>
        /// //填写JD_JrgTbb.xml点工信息
        /// name:CreateJrg
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Jrg(ZaoJia_Property gc) { }
        /// <summary>
        /// //填写总包服务信息
        /// name:CreateCbfw
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Zcbfwf(ZaoJia_Property gc) { }
        /// <summary>
        /// //填写发包人提供材料
        /// name:CreateFbrCl
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Fbrgycl(ZaoJia_Property gc) { }
        /// <summary>
        /// //填写人材机汇总
        /// name:CreateRcjhz
        /// </summary>
        /// <param name="gc"></param>
        protected virtual void Create_Rcjhz(ZaoJia_Property gc) { }

        #endregion

        #region 接收招标清单XML文件

        /// <summary>
        /// AcceptGc
        /// </summary>
        /// <param name="dwgc">工程对象</param>
        /// <param name="dwgcbh">工程编号，在XML配置文件中的配置信息，暂时没有使用</param>
        /// <param name="xmlDoc">文件XmlDocument对象</param>
        /// <returns></returns>
        public virtual bool AcceptZbDwgc(ZaoJia_Property dwgc, string dwgcbh, XmlDocument xmlDoc)
        {
            // The base import accepts any document without reading it. The project object is left
            // unchanged and success is still reported.
            return true;
        }
        /// <summary>
        /// This shares the signature and default of AcceptZbDwgc, so overriding one does not change
        /// the other.
        /// </summary>
        public virtual bool AcceptBdDwgc(ZaoJia_Property dwgc, string dwgcbh, XmlDocument xmlDoc)
        {
            return true;
        }

        /// <summary>
        /// 接收工程信息 = Jdgcgg.xml
        /// name:AcceptGcxx
        /// </summary>
        /// <param name="dwgc">工程对象</param>
        protected virtual void AcceptGcxx(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收项目项目签章
        /// name:AcceptGfsj
        /// </summary>
        /// <param name="dwgc">工程对象</param>
        protected virtual void AcceptGfsj(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收清单信息
        /// name:AcceptQdxm
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptQdxm(ZaoJia_Property dwgc) { }

        /// <summary>
        /// Both measure-item imports do nothing in the base class. A subclass must override them
        /// separately from AcceptQdxm.
        /// </summary>
        protected virtual void AcceptCsxm1(ZaoJia_Property dwgc) { }
        protected virtual void AcceptCsxm2(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收其它项目
        /// name:AcceptQtxm
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptQtxm(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收暂列金额
        /// Create_Zlje
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptZlje(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收材料暂估-公共
        /// AcceptClzg
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptClzg(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 江西市场因素暂估
        /// name:AcceptZygczg
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptZygcZg(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收人工费
        /// AcceptJrg
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptJrg(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收总包服务
        /// AcceptJrg
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptZcbfwf(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 接收发包人提供材料
        /// AcceptJrg
        /// </summary>
        /// <param name="dwgc"></param>
        protected virtual void AcceptFbrgycl(ZaoJia_Property dwgc) { }

        /// <summary>
        /// 得到清单中的定额
        /// </summary>
        /// <param name="xmlQdmx">xmlQdmx为cljj节点，直接清空里面的内容</param>
        protected virtual void AcceptDezj(XmlElement xmlQdmx, ZaoJia_Property dwgc, int QdOrCs) { }

        #endregion

        #region 接收定额xml

        /// <summary>
        /// This does nothing by default. Subclasses receive the bill-item id and the estimate id as
        /// plain ints, with no check here that either exists.
        /// </summary>
        protected virtual void InitQdtz(ZaoJia_Property dwgc, int QdId, int Ysid) { }

        protected virtual void InitGznr(ZaoJia_Property dwgc, int QdId, int Ysid) { }

        #endregion

        #region 基础处理方法

        /// <summary>
        /// By default this returns null instead of file content, so callers must handle null when a
        /// subclass does not override it.
        /// </summary>
        public virtual string GetXmlFromFile(string file)
        {
            // Null, not an empty string, is the default result.
            return null;
        }

        /// <summary>
        /// The row index is not range-checked here. Any checking belongs to the overriding
        /// subclass.
        /// </summary>
        protected virtual void ChangeXh(int nRow)
        {

        }

        /// <summary>
        /// Because this is static it cannot be overridden, so every caller gets null from this
        /// class.
        /// </summary>
        static public string getMacAddr_Local()
        {
            // Callers that build identifiers from this result must handle null.
            return null;
        }

        /// <summary>
        /// By default this returns null. The method is virtual, unlike getMacAddr_Local.
        /// </summary>
        public virtual string ShowNetworkInterfaceMessage()
        {
            return null;
        }

        public virtual void SetXh_Qtxm(ObservableCollection<ZaoJia_GC_Qtxm> QtxmItems)
        {
        }

        /// <summary>
        /// Validation passes by default for any file and any markup value, so a subclass without an
        /// override never rejects a file.
        /// </summary>
        public virtual bool XsdValidate(string file, int markup)
        {
            // Success is reported even when the file does not exist.
            return true;
        }
        #endregion
    }
}
