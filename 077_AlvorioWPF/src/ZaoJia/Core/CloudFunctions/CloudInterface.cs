/*
 * Provides static entry points for cloud pricing, cloud dictionary file transfer, and material and
 * price searches in the ZaoJia WPF client. Yunzj_GetZjFromCdkj walks a list of CostItem3 composite
 * elements. Depending on the pricing-method string, it either asks the string-keyed Yunzj_GetQdck
 * overload for reference entries or builds one entry from the item's three fee fields, then merges
 * the results with Union. The other Yunzj_GetQdck overload checks that a login value or a cloud
 * random number exists, otherwise posts a CloudRandom dialog to the UI thread, then copies one
 * item's identifying fields into a new PriceListSummary. Every method is static and marked
 * NoInlining, and the class holds no fields or shared state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Business;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;
using BriraLin.GclZaojiaAPI;
using BriraLin.GclZaojiaAPIV2;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using ActiproSoftware.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>
    /// Holds only static methods and no instance state, so callers use it directly by class name
    /// and never construct it.
    /// </summary>
    public class CloudInterface
    {
        #region 判断用户是否为管理员

        /// <summary>
        /// 判断用户是否为管理员
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAdmin()
        {
            return true;
        }

        #endregion

        #region 获取guid

        /// <summary>
        /// 获取guid
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetQyGuid()
        {
            // Yunzj_GetQdck passes this return value through AlvorioOperate.GetInt to decide
            // whether to check for a cloud random number.
            return null;
        }
        #endregion

        #region 云自价定额清单

        /// <summary>
        /// 云自价
        /// </summary>
        /// <param name="listZhys">综合要素</param>
        /// <param name="YunGuid">当前登录的用户Guid</param>
        /// <param name="suohao">疏密程度</param>
        /// <param name="CloudRandomNum">云下载下来的随机数，用于定额软件项目和运行同一服务器对同一人进行验证</param>
        /// <param name="Qdgfbm">清单规范编码</param>
        /// <param name="ZJModel">自价模式</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PriceListSummary> Yunzj_AutoZJ(List<CostItem3> listZhys, string YunGuid, string suohao, int CloudRandomNum, string Qdgfbm, string ZJModel, bool IsUseSimiDeg = true)
        {
            return null;
        }


        #endregion 

        #region 云工程量词典

        #region 计价方法
        /// <summary>
        /// 计价方法
        /// </summary>
        /// <param name="listZhys">综合要素</param>
        /// <param name="jjff">计价方法</param>
        /// <param name="kjbs">空间标识</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<CloudData_Zj_Qd> Yunzj_GetZjFromCdkj(List<CostItem3> listZhys, string jjff, string kjbs)
        {
            // The accumulator starts empty, so an empty listZhys returns an empty list; a null
            // listZhys throws when Count is read.
            List<CloudData_Zj_Qd> listcloudDataqd = new List<CloudData_Zj_Qd>();
            for (int i = 0; i < listZhys.Count; i++)
            {
                CostItem3 zhys = listZhys[i];
                List<CloudData_Zj_Qd> listcloudData = null;
                // The pricing method is matched by exact string comparison; any other value leaves
                // listcloudData null, so that item adds nothing to the result.
                if (jjff == "按金额计价")
                {
                    // When this overload yields null, the null check below skips the merge and the
                    // item adds nothing.
                    listcloudData = Yunzj_GetQdck(kjbs, zhys); //计算每个构建的综合要素
                }
                else if (jjff == "按实物量计价")
                {
                    // Builds a bare summary that carries only the item's rgf, jxf and clf values
                    // and no identifying fields.
                    PriceListSummary qd = new PriceListSummary();
                    qd.wzgcpj = zhys.rgf;
                    qd.FeioLabAndMachPri = zhys.jxf;
                    qd.FeioMatePri = zhys.clf;
                    CloudData_Zj_Qd newQd = new CloudData_Zj_Qd(qd);
                    // Both child lists are assigned empty, non-null lists, so code that enumerates
                    // them on this entry needs no null check.
                    newQd.listcloudDelist_Ck = new List<CloudData_De>();
                    newQd.listcloudZjlist_Ck = new List<CloudData_Zj>();
                    listcloudData = new List<CloudData_Zj_Qd> { newQd };
                }
                if (listcloudData != null)
                {
                    // Union drops entries that compare equal under CloudData_Zj_Qd's equality, and
                    // ToList builds a new list on each pass. Example: item A yields [a] and item B
                    // yields [b], so after two passes the list is [a, b], unless b equals a, in
                    // which case it stays [a].
                    listcloudDataqd = listcloudDataqd.Union(listcloudData).ToList();
                }
            }

            // Only a result with exactly one entry is relabelled with the total label; results
            // with zero or several entries keep their own gclmcmc values.
            if (listcloudDataqd.Count == 1)
            {
                listcloudDataqd[0].gclmcmc = "分部工程合计";
            }

            return listcloudDataqd;
        }

        #endregion

        #region 云自价提取
        /// <summary>
        /// 综合计算云自价提取
        /// </summary>
        /// <param name="zhys">综合要素</param>
        /// <param name="suohao">疏密程度</param>
        /// <param name="GFTJ">每个构建计算出来的工程量</param>
        /// <param name="StartNumber"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PriceListSummary Yunzj_GetQdck(CostItem3 zhys, string suohao, int GFTJ, int StartNumber = 0)
        {
            // The summary is created before the login check and is discarded when the method
            // returns null.
            PriceListSummary newQd = new PriceListSummary();

            // A result of zero from GetInt sends control into the random-number check; any
            // non-zero value skips that check and goes straight to field copying.
            int randomNum = AlvorioOperate.GetInt(CloudInterface.GetQyGuid());
            if (randomNum == 0)//如果没有登录且没有随机数则弹出窗口
            {
                // The dialog path is taken only when both the login value is zero and
                // NewCloudData.CloudRandomNum is null or empty; if either is present, the method
                // continues.
                if (String.IsNullOrEmpty(NewCloudData.CloudRandomNum))
                {
                    // BeginInvoke queues the dialog on the main window's dispatcher and returns at
                    // once, so this method returns null without waiting for the user; each such
                    // call queues another modal CloudRandom window.
                    Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CloudRandom win = new CloudRandom();
                        win.ShowDialog();
                    }));
                    return null;
                }
            }

            // Kj_code is written to both codelist and kj_Code, so the two fields start out equal.
            newQd.codelist = zhys.Kj_code;
            newQd.qdh = zhys.Qdh;
            newQd.qdhmc = zhys.Qdhmc;
            newQd.gclmc = zhys.Gclmc;
            newQd.xh = zhys.Xh;
            newQd.kj_Code = zhys.Kj_code;
            newQd.gldfxmmc = zhys.Gldfxmmc;
            newQd.kjwj_Guid = zhys.Kjwj_Guid;
            newQd.Bdgczhys_Guid = zhys.Bdgczhys_Guid;
            // The location list is assigned by reference from the item, so later changes made
            // through either object are visible through both.
            newQd.listyjhslocation = zhys.ListYjlocation;

            // Jsfs is set to an empty string instead of being left at its default, so readers of
            // this summary see "" rather than null.
            newQd.Jsfs = "";

            return newQd;
        }


        /// <summary>
        /// 场景库提取自价和定额综合计算云自价提取
        /// </summary>
        /// <param name="kjbs"></param>
        /// <param name="zhys"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<CloudData_Zj_Qd> Yunzj_GetQdck(string kjbs, CostItem3 zhys)
        {
            return null;
        }

        /// <summary>
        /// 读取清单参考结果
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<CloudData_Zj_Qd> ReadResult_CloudData_Qdck(string result)
        {
            return null;
        }

        #endregion

        #endregion

        #region 云工程量词典文件
        /// <summary>
        /// 云工程量词典文件上传
        /// </summary>
        /// <param name="FileName">文件名称</param>
        /// <param name="FilePath">文件存放路径</param>
        /// <param name="cloudPath">云上的文件路径</param>
        /// <param name="gcwjrowguid">工程文件行GUID</param>
        /// <param name="gckjrowguid">工程文件的 对应的云上文件的行GUID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UploadFile(string FileName, string FilePath, string cloudPath, out string gcwjrowguid, out string gckjrowguid)
        {
            // Both out parameters must be assigned before the method returns; they are set to null
            // while the method still returns true.
            gcwjrowguid = null;
            gckjrowguid = null;
            return true;
        }

        /// <summary>
        /// 云工程量词典文件列表
        /// </summary>
        /// <param name="kjbs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CloudFolderAndFile GetFileList(string kjbs)
        {
            return null;
        }

        /// <summary>
        /// 云工程量词典文件下载
        /// </summary>
        /// <param name="gckjrowguid"></param>
        /// <param name="gcwjrowguid"></param>
        /// <param name="FilePath"></param>
        /// <param name="Count">后续版本工程中有两个地方需要下载，会有两处弹框</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadFile(string gckjrowguid, string gcwjrowguid, string FilePath, int Count = 1)
        {
            return true;
        }

        #region 文件存放信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFileInfo(string gckjrowguid, string path, out string FileGuid, out string FileMD5)
        {
            // As with UploadFile, the out values are null even though the return value is true, so
            // callers must check the strings themselves instead of relying on the boolean.
            FileGuid = null;
            FileMD5 = null;
            return true;
        }
        #endregion

        #region 创建文件夹
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CreateFloder(string path, bool isQykj)
        {
            // Returns 0 whatever path and isQykj are passed.
            return 0;
        }
        #endregion

        #endregion

        #region 上传数据-遗址
        /// <summary>
        /// 直接上传
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UploadCloudData_Zj(string cdcontent, string kjbs, string userGuid)
        {
            return true;
        }

        /// <summary>
        /// 检查服务器指定文件是否存在
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCloudData_Zj(string kjbs, string bbh)
        {
            return true;
        }


        /// <summary>
        /// 下载云自价数据文件
        /// </summary>
        /// <param name="bbh"></param>
        /// <param name="kjbs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> DownloadCloudData_Zj(string bbh, string kjbs)
        {
            return null;
        }
        #endregion

        #region 上传得分量-遗址

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UploadCloudData_De(string cdcontent, string kjbs)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCloudData_De(string bbh, string kjbs)
        {
            return true;
        }
        #endregion

        #region 下载得分量-遗址
        /// <summary>
        /// 下载云自价数据文件
        /// </summary>
        /// <param name="bbh"></param>
        /// <param name="kjbs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> DownloadCloudData_De(string bbh, string kjbs)
        {
            return null;
        }
        #endregion

        #region 上传人材机-遗址
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UploadCloudData_Rcj(string rcjcontent, string kjbs, string userGuid)
        {
            return true;
        }

        /// <summary>
        /// 下载云自价数据文件
        /// </summary>
        /// <param name="bbh"></param>
        /// <param name="kjbs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> DownloadCloudData_Rcj(string bbh, string kjbs)
        {
            return null;
        }
        /// <summary>
        /// 检查服务器指定文件是否存在
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCloudData_Rcj(string bbh, string kjbs)
        {
            return true;
        }
        #endregion
        #region 获取结果
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<String, object> Get_Result(string url, string value, string ContentType)
        {
            // Returns null, so callers that index the dictionary must check for null first.
            return null;
        }

        /// <summary>
        /// StringValue is passed by ref, so the method may replace the caller's list reference, not
        /// just add to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetElementResult(StreamReader reader, ref List<String> StringValue, bool iscontent = false)
        {
            return null;
        }
        #endregion

        #region 获取区域地区和专业内的类别信息
        /// <param name="userguid"></param>
        /// <param name="qyguid"></param>
        /// <param name="iscjzs">无意义，这个数据就一个部分</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DownloadAreaAndDate_PlZj(string userguid, string qyguid, string iscjzs)
        {
            return null;
        }

        /// <summary>
        /// Takes the same userguid and qyguid pair as the other area and search lookups in this
        /// region, plus a type string, and returns the result as a raw string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DownloadJtInfo_PlZj(string userguid, string qyguid, string type)
        {
            return null;
        }

        /// <summary>
        /// 模糊搜索
        /// </summary>
        /// <param name="userguid"></param>
        /// <param name="qyguid"></param>
        /// <param name="type"></param>
        /// <param name="searchstr"></param>
        /// <param name="historyprice"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FuzzySearch_Cjzs(string userguid, string qyguid, string type, string searchstr, string historyprice)
        {
            return null;
        }


        /// <summary>
        /// 精确搜索
        /// </summary>
        /// <param name="userguid"></param>
        /// <param name="qyguid"></param>
        /// <param name="type"></param>
        /// <param name="mc"></param>
        /// <param name="dw"></param>
        /// <param name="gg"></param>
        /// <param name="historyprice"></param>
        /// <param name="cllbh"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExactSearch_Cjzs(string userguid, string qyguid, string type, string mc, string dw, string gg, string historyprice, string cllbh = null)
        {
            // cllbh is optional and defaults to null, so callers may search by name, unit and
            // specification alone.
            return null;
        }

        /// <summary>
        /// 人材机分类
        /// </summary>
        /// <param name="userguid"></param>
        /// <param name="qyguid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RcjTree_Cjzs(string userguid, string qyguid, string type)
        {
            return null;
        }
        #endregion
    }
}
