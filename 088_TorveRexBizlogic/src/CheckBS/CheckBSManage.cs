/*
 * Runs the checks made on a bid project before bid opening and holds the state they share.
 * Bid-file paths are worked out from the project and the files found on disk. Check titles and
 * items come from an XML resource. PDF seals and signatures are inspected per page. An intelligent
 * check posts data built from OCR results and bid-file values to remote services and turns the
 * replies into MarkList verdicts. CreateInstance is the intended constructor: it may choose a
 * plugin subclass and always sets TBContext, which most members read. HomePageQB and
 * TBContext.IsOpened decide whether values come from the open project or from
 * checkInfo/CheckParams, and the service methods pass state to each other through flags,
 * TenderGuid and calformualdataResult.
 */
using Alvorio.Data;
using Alvorio.QB;
using Alvorio.QB.Config;
using Alvorio.QB.DataStruct;
using Alvorio.QB.Entity;
using Alvorio.QB.QingBiaoModel;
using TorveRex.Bizlogic.Template;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using TorveRex.Bizlogic.Common;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.EntityPro;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Newtonsoft.Json;
using System.Reflection;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Properties;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.api;

namespace TorveRex.Bizlogic.CheckBS
{
    public partial class CheckBSManage
    {
        /// <summary>
        /// Backing field for TBContext. CreateInstance assigns it. An instance made with new stays
        /// without a context until the TBContext setter is called, and every method that reads
        /// TBContext needs it set.
        /// </summary>
        private global.TBContext _tbContext;
        /// <summary>
        /// 开标检查信息
        /// </summary>
        public EntityPro.BSCheckInfo checkInfo;
        /// <summary>
        /// 额外参数
        /// </summary>
        public Dictionary<string, object> ExtInfo = new Dictionary<string, object>();
        /// <summary>
        /// 首页清标标识
        /// </summary>
        private bool _homePageQB;
        /// <summary>
        /// 再次打开会自动弹出签章验证窗口
        /// </summary>
        private bool _autoShowSignForm;
        /// <summary>
        /// 清标入口标识
        /// </summary>
        private string _lastCheckFuncCode;
        /// <summary>
        /// Regenerated on each InvokeCPCalculateService call. It is then copied into the
        /// calculation request and into every QuantumatomevalData that getQuantumatomevalData
        /// builds during that call, so all of them share one tender id.
        /// </summary>
        public string TenderGuid;
        /// <summary>
        /// Regenerated on each InvokeCPCalculateService call and written into every StructureData
        /// that GetDetailZheng creates. All structure rows of one calculation therefore carry the
        /// same operator id.
        /// </summary>
        public string OperateUserGuid;
        /// <summary>
        /// Set only when both remote calls in InvokeCPCalculateService return header code "200".
        /// InvokeAssessItemResultService checks it for non-null before building verdicts locally. A
        /// failed call does not clear it, so a result from an earlier run stays in place.
        /// </summary>
        public TorveRex.Bizlogic.EntityPro.CalformualdataResult calformualdataResult;
        /// <summary>
        /// 检查结果列表
        /// </summary>
        public List<EntityPro.MarkList> markLists;
        /// <summary>
        /// Plain wrapper over _tbContext. IsCompanyCheckPass and IntelligentCheckPrepare read
        /// TBContext.CheckBSManage instead of this, so the instance stored on the context is the
        /// one whose state and overrides they see.
        /// </summary>
        public global.TBContext TBContext
        {
            get { return _tbContext; }
            set { _tbContext = value; }
        }

        /// <summary>
        /// 首页清标标识
        /// </summary>
        public bool HomePageQB
        {
            // When true, the open project is ignored. GetTBFilePath returns an empty dictionary,
            // and the other lookups take their paths and GUIDs from checkInfo or CheckParams even
            // if TBContext.IsOpened is true.
            get { return _homePageQB; }
            set { _homePageQB = value; }
        }

        /// <summary>
        /// 再次打开会自动弹出签章验证窗口
        /// </summary>
        public bool AutoShowSignForm
        {
            // Plain flag storage. Nothing in this class reads it; it is kept for callers that
            // share this instance.
            get { return _autoShowSignForm; }
            set { _autoShowSignForm = value; }
        }
        /// <summary>
        /// 清标入口功能标识
        /// </summary>
        public string LastCheckFuncCode {
            // IntelligentCheckPrepare reads this through TBContext.CheckBSManage to pick the
            // TBContext.FuncContext entry whose BasicDB.IfIntelligentCheck decides whether the
            // intelligent check runs. It must name an existing FuncContext key by then, or the
            // indexer fails.
            get { return _lastCheckFuncCode; }
            set { _lastCheckFuncCode = value; }
        }

        /// <summary>
        /// Picks the manager type at runtime. Every DLL in the startup folder's SoftWareArea
        /// subfolder is loaded, and the first one that defines
        /// "TorveRex.Pro.&lt;SoftWareArea&gt;.CheckBS.CheckBSManageProMax" wins. If none does, the
        /// base class is used. Every matching DLL stays loaded in the process, because LoadFile
        /// cannot unload.
        /// </summary>
        public static CheckBSManage CreateInstance(global.TBContext context)
        {
            CheckBSManage checkBSManage;
            Type type = null;
            // Directory.GetFiles throws if the SoftWareArea folder does not exist under the
            // startup path. A missing folder therefore fails the call instead of falling back to
            // the base class.
            foreach (string strDLLPath in Directory.GetFiles(context.GetApplicationStartupPath() + "\\" + global.BasicDB.Instance.SoftWareArea,"*.dll"))
            {
                if (strDLLPath != null && File.Exists( strDLLPath))
                {
                    // LoadFile is called on each DLL in turn until one defines the expected type,
                    // so the DLLs checked before the match are loaded as well. A file that is not
                    // a valid assembly makes LoadFile throw out of this method.
                    Assembly assembly = System.Reflection.Assembly.LoadFile(strDLLPath);
                    string typestr = "TorveRex.Pro."+ global.BasicDB.Instance.SoftWareArea + ".CheckBS.CheckBSManageProMax";
                    // The full name is built from SoftWareArea. For a SoftWareArea value X, the
                    // type looked up is TorveRex.Pro.X.CheckBS.CheckBSManageProMax. GetType
                    // returns null, not an exception, when the assembly lacks it.
                    type = assembly.GetType(typestr);
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            
            if (type != null) {
                // The plugin type must derive from CheckBSManage and have a public parameterless
                // constructor. Otherwise the 'as' cast gives null and the TBContext assignment
                // below throws.
                checkBSManage = Activator.CreateInstance(type) as CheckBSManage;
            } else
            {
                checkBSManage =  new CheckBSManage();

            }
            // The context is assigned after construction. A subclass constructor therefore runs
            // before TBContext is available and must not read it.
            checkBSManage.TBContext = context;
            return checkBSManage;
        }

        /// <summary>
        /// 获取TBPath下TB开头的文件路径
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<BSCheckEntity.TBFileType, string> GetTBFilePath()
        {
            // The dictionary gets one entry per bid file that exists on disk. Callers test for
            // keys, not for a fixed count, and get an empty result when nothing is found.
            Dictionary<BSCheckEntity.TBFileType, string> TBPaths = new Dictionary<BSCheckEntity.TBFileType, string>();
            // A closed project, or a home-page check, has no project folder to search, so no paths
            // are returned.
            if (!TBContext.IsOpened || HomePageQB)
            {
                return TBPaths;    
            }
            string TBName = TBContext.ProjectFileInfo.ProjectName;
            // The folder under Data is named after the project's GCBH value after
            // ComFunction.ReplaceFileName. File names start with the project name.
            string folderName = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            // The startup path is taken from global.TBContext.Instance rather than this object's
            // TBContext. Both must point at the same install for the paths to match.
            string TBPath = global.TBContext.Instance.GetApplicationStartupPath() + "\\Data\\" + folderName;
            // The three suffixes are built from BasicDB.FileFilter. For a hypothetical filter
            // ".xtb", encrptFilter is ".xtbfile", unencrptFilter is ".xpbfile" (first "tb"
            // replaced by "pb"), and pbFilter is "pb.xfile" ("tb" removed, "pb" prefixed).
            string encrptFilter = TBContext.BasicDB.FileFilter + "file";
            string unencrptFilter = TBContext.BasicDB.FileFilter.Replace("tb", "pb") + "file";
            string pbFilter = "pb" + TBContext.BasicDB.FileFilter.Replace("tb", "") + "file";
            // For IsZGYS == 1 the encrypted and unencrypted suffixes use "znfile" in place of
            // "file", e.g. ".xtbfile" becomes ".xtbznfile". pbFilter keeps "file".
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                unencrptFilter = unencrptFilter.Replace("file", "znfile");
                encrptFilter = encrptFilter.Replace("file", "znfile");
            }
            // IXSXF "1" selects the layout with separate economic and technical files. Any other
            // value uses a single encrypted file plus a single ".p" unencrypted file. IXSXF must
            // not be null, since Equals is called on it.
            if (TBContext.ProjectFileInfo.IXSXF.Equals("1"))
            {
                // TBFileCount is compared as the string "2". With two encrypted files, the
                // economic one uses encrptFilter and the technical one uses pbFilter. Any other
                // count falls back to one encrypted file with no econ/tech suffix.
                if (TBContext.BasicDB.TBFileCount == "2")
                {
                    string encEcon = TBPath + "\\" + TBName + TBContext.BasicDB.EconTBFileName + encrptFilter;
                    string encTech = TBPath + "\\" + TBName + TBContext.BasicDB.TechTBFileName + pbFilter;
                    if (File.Exists(encEcon))
                    {
                        TBPaths.Add(BSCheckEntity.TBFileType.Encrpt_Econ, encEcon);
                    }
                    if (File.Exists(encTech))
                    {
                        TBPaths.Add(BSCheckEntity.TBFileType.Encrpt_Tech, encTech);
                    }
                }
                else
                {
                    string encPath = TBPath + "\\" + TBName + encrptFilter;
                    if (File.Exists(encPath))
                    {
                        TBPaths.Add(BSCheckEntity.TBFileType.Encrpt, encPath);
                    }
                }
                // The unencrypted econ and tech files use the n-prefixed name fields and
                // unencrptFilter. They are looked up in both TBFileCount cases and are added
                // independently of the encrypted ones.
                string originEcon = TBPath + "\\" + TBName + TBContext.BasicDB.nEconTBFileName + unencrptFilter;
                string originTech = TBPath + "\\" + TBName + TBContext.BasicDB.nTechTBFileName + unencrptFilter;
                if (File.Exists(originEcon))
                {
                    TBPaths.Add(BSCheckEntity.TBFileType.Origin_Econ, originEcon);
                }
                if (File.Exists(originTech))
                {
                    TBPaths.Add(BSCheckEntity.TBFileType.Origin_Tech, originTech);
                }
            }
            else
            {
                string encPath = TBPath + "\\" + TBName + encrptFilter;
                // The unencrypted single file inserts ".p" before unencrptFilter. With project
                // name "A" and unencrptFilter ".xpbfile", the path ends in "A.p.xpbfile".
                string originPath = TBPath + "\\" + TBName + "."+"p"+ unencrptFilter;
                if (File.Exists(encPath))
                {
                    TBPaths.Add(BSCheckEntity.TBFileType.Encrpt, encPath);
                }
                if (File.Exists(originPath))
                {
                    TBPaths.Add(BSCheckEntity.TBFileType.Origin, originPath);
                }
            }
            // Each key is added at most once along any branch, so the Add calls above cannot
            // collide. The IXSXF branch yields Encrpt or the Encrpt_Econ/Encrpt_Tech pair, and the
            // other branch yields only Encrpt and Origin.
            return TBPaths;
        }

        /// <summary>
        /// 获取清标开标时使用的投标文件
        /// </summary>
        /// <returns></returns>
        public string GetBSCheckTBFilePath()
        {
            // Depends on GetTBFilePath, so it returns "" for a closed project or a home-page
            // check.
            Dictionary<BSCheckEntity.TBFileType, string> paths = GetTBFilePath();
            // Origin is preferred over Origin_Econ. Origin_Tech is never returned, so in the split
            // layout the economic file is the one used for checking.
            if (paths.ContainsKey(BSCheckEntity.TBFileType.Origin))
            {
                return paths[BSCheckEntity.TBFileType.Origin];
            }
            else if (paths.ContainsKey(BSCheckEntity.TBFileType.Origin_Econ))
            {
                return paths[BSCheckEntity.TBFileType.Origin_Econ];
            }
            return "";
        }

        /// <summary>
        /// 获取非加密TB路径
        /// </summary>
        /// <returns></returns>
        public Dictionary<BSCheckEntity.TBFileType, string> GetAllUnTBFilePath()
        {
            Dictionary<BSCheckEntity.TBFileType, string> paths = new Dictionary<BSCheckEntity.TBFileType, string>();
            // Keeps only the three Origin keys and drops every encrypted entry. Keys and paths are
            // copied as they are.
            foreach (KeyValuePair<BSCheckEntity.TBFileType, string> path in GetTBFilePath())
            {
                if (path.Key == BSCheckEntity.TBFileType.Origin_Econ || path.Key == BSCheckEntity.TBFileType.Origin_Tech|| path.Key== BSCheckEntity.TBFileType.Origin)
                {
                    paths.Add(path.Key, path.Value);
                }
            }
            return paths;
        }



        /// <summary>
        /// 获取上传使用的投标文件
        /// </summary>
        /// <returns></returns>
        public List<string> GetUploadTBFilePath()
        {
            // Entries are added in the order Encrpt, Encrpt_Econ, Encrpt_Tech. Given
            // GetTBFilePath's branches, the list holds either the single encrypted file or the
            // econ/tech pair, and is empty when none exists on disk.
            List<string> paths = new List<string>();
            Dictionary<BSCheckEntity.TBFileType, string> fileDic = GetTBFilePath();
            if (fileDic.ContainsKey(BSCheckEntity.TBFileType.Encrpt))
            {
                paths.Add(fileDic[BSCheckEntity.TBFileType.Encrpt]);
            }
            if (fileDic.ContainsKey(BSCheckEntity.TBFileType.Encrpt_Econ))
            {
                paths.Add(fileDic[BSCheckEntity.TBFileType.Encrpt_Econ]);
            }
            if (fileDic.ContainsKey(BSCheckEntity.TBFileType.Encrpt_Tech))
            {
                paths.Add(fileDic[BSCheckEntity.TBFileType.Encrpt_Tech]);
            }
            return paths;
        }

        /// <summary>
        /// 验证文件选择是否正确
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="openFilefiler"></param>
        /// <returns></returns>
        public bool ValiSelectFile(string filepath, string openFilefiler)
        {
            // The file's extension becomes a "*.ext" pattern. For "x.PDF" this is "*.PDF", and it
            // is compared case-insensitively with each pattern in the filter.
            string filefilter = "*" + Path.GetExtension(filepath);
            // openFilefiler must use dialog-filter form "Description|*.a;*.b". Only the text
            // between the first and second '|' is checked, and a filter without '|' makes the [1]
            // index throw. Example: "x.PDF" against "PDF|*.pdf;*.ofd" matches "*.pdf" and returns
            // true.
            foreach (string tpFilter in openFilefiler.Split('|')[1].Split(';'))
            {
                if (!string.IsNullOrEmpty(filefilter) && filefilter.ToLower() == tpFilter.ToLower()) //有可能没有文件后缀名
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 验证投标文件后缀是否在数据库中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="qdFilter"></param>
        /// <returns></returns>
        public bool EndsWithFilter(string filePath, string qdFilter)
        {
            // With ';' present, each non-empty pattern loses its leading '*' and is tested as a
            // case-insensitive suffix. "a.ZIP" against "*.xml;*.zip" returns true.
            if (qdFilter.Contains(";"))
            {
                foreach (string tpFilter in qdFilter.Split(';'))
                {
                    if (!string.IsNullOrEmpty(tpFilter) && filePath.ToLower().EndsWith(tpFilter.TrimStart('*').ToLower()))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                // Without ';' the filter is used whole as a suffix and '*' is not stripped. A
                // single filter therefore has to be written like ".xml" to match "a.xml".
                return filePath.ToLower().EndsWith(qdFilter.ToLower());
            }
        }

        /// <summary>
        /// 重置清标Title，主要为了适配不同标段的检查项
        /// </summary>
        /// <param name="listCheckFile"></param>
        /// <returns></returns>
        public List<BSCheckEntity.BSCheckTitle> ResetCheckTitles(List<BSCheckEntity.BSCheckFile> listCheckFile, string XMType, bool IsCheckQD, bool ifShowKZJ = false)
        {
            // Titles are parsed fresh from XML on each call. Replacing CheckItemList below does
            // not leak into later calls, and the returned titles keep the XML order.
            List<BSCheckEntity.BSCheckTitle> list = GetAllCheckTitles();
            List<BSCheckEntity.BSCheckTitle> newlist = new List<BSCheckEntity.BSCheckTitle>();
            // When IsCheckQD is set or the bid file is not part of the check, only "-1" titles are
            // kept, plus the "FinancialBid" title when KZJCheck is requested.
            if (IsCheckQD || !listCheckFile.Contains(BSCheckEntity.BSCheckFile.TBFile))
            {
                foreach (BSCheckEntity.BSCheckTitle titleItem in list)
                {
                    if (titleItem.Tag == "-1"|| (listCheckFile.Contains(BSCheckEntity.BSCheckFile.KZJCheck)&&titleItem.Tag== "FinancialBid"))
                    {
                        // Items are narrowed by ResetCheckItemList before the title is kept, so a
                        // kept title can end up with an empty item list.
                        titleItem.CheckItemList = ResetCheckItemList(titleItem.CheckItemList, titleItem.Tag, XMType);
                        newlist.Add(titleItem);
                    }
                }
            }
            else if (listCheckFile.Contains(BSCheckEntity.BSCheckFile.TBFile))
            {
                foreach (BSCheckEntity.BSCheckTitle titleItem in list)
                {
                    // Each requested BSCheckFile brings in the title with the matching Tag:
                    // Econ→"-1", Tech→"BusinessBid", Qualification→"1", Modality, Responsiveness,
                    // KZJCheck→"FinancialBid", TechContent→"TechApp". "CheckReport" is always kept
                    // in this branch.
                    if ((listCheckFile.Contains(BSCheckEntity.BSCheckFile.Econ) && titleItem.Tag == "-1") ||
                        (listCheckFile.Contains(BSCheckEntity.BSCheckFile.Tech) && titleItem.Tag == "BusinessBid") ||
                        (listCheckFile.Contains(BSCheckEntity.BSCheckFile.Qualification) && titleItem.Tag == "1") ||
                        (listCheckFile.Contains(BSCheckEntity.BSCheckFile.Modality) && titleItem.Tag == "Modality") ||
                        (listCheckFile.Contains(BSCheckEntity.BSCheckFile.Responsiveness) && titleItem.Tag == "Responsiveness") ||
                        (listCheckFile.Contains(BSCheckEntity.BSCheckFile.KZJCheck) && titleItem.Tag == "FinancialBid") || 
                        (titleItem.Tag == "CheckReport")||
                        (listCheckFile.Contains(BSCheckEntity.BSCheckFile.TechContent) && titleItem.Tag == "TechApp")
                        )
                    {
                        titleItem.CheckItemList = ResetCheckItemList(titleItem.CheckItemList, titleItem.Tag, XMType);
                        newlist.Add(titleItem);
                    }
                }
            }
            return newlist;
        }
        /// <summary>
        /// 新增暗标检查项
        /// </summary>
        /// <returns></returns>
        private BSCheckEntity.BSCheckItem AddKZJCheckItem()
        {
            // Each call returns a new instance, so a caller can change its fields without
            // affecting other copies. Every value is fixed, and ItemTag "KZJCheck" is the tag by
            // which the item is told apart.
            return new BSCheckEntity.BSCheckItem
            {
                Icon = "TorveRex.Pro;TorveRex.Pro.Properties.Resources.清单符合性检查",
                ItemName = "暗标质量检查",
                ParentTitle = "技术标",
                RelateProcessMsg = "暗标质量检查",
                DefaultState = "1",
                ItemTag = "KZJCheck"
            };
        }
        /// <summary>
        /// 重置检查项列表，是对原有列表项进行筛选
        /// </summary>
        /// <param name="bSCheckItem"></param>
        /// <param name="parentCheckTag"></param>
        /// <returns></returns>
        protected virtual List<BSCheckEntity.BSCheckItem> ResetCheckItemList(List<BSCheckEntity.BSCheckItem> bSCheckItem, string parentCheckTag, string XMType)
        {
            // Filters the item list and does not change the items. The result is a new list, so
            // the caller's original list stays as it was.
            List<BSCheckEntity.BSCheckItem> newlist = new List<BSCheckEntity.BSCheckItem>();
            foreach (BSCheckEntity.BSCheckItem item in bSCheckItem)
            {
                // With BasicDB.HideSignCheck set, every "SignCheckPro" item is dropped, whatever
                // title it belongs to.
                if (global.BasicDB.Instance.HideSignCheck && item.ItemTag == "SignCheckPro")
                {
                    continue;
                }
                // Only "-1" titles are filtered by project type. Items under any other title are
                // kept unchanged, apart from the SignCheckPro rule above.
                if (parentCheckTag == "-1")
                {
                    if (TBContext.IsOpened && !HomePageQB)
                    {
                        // With an open project the passed XMType is replaced by the project's
                        // XMType. The parameter only matters for closed or home-page checks.
                        XMType = TBContext.ProjectFileInfo.CurrentProject.XMType;
                    }
                    // This is a substring test. An item with XMType "1,2" is kept for XMType "2",
                    // an XMType of "" keeps every item, and a null XMType makes Contains throw.
                    if (item.XMType.Contains(XMType)) {
                        newlist.Add(item);
                    }
                }
                else
                {
                    newlist.Add(item);
                }
            }
            return newlist;
        }

        /// <summary>
        /// 获取所有检查Title，包含对应子项
        /// </summary>
        /// <returns></returns>
        public virtual List<BSCheckEntity.BSCheckTitle> GetAllCheckTitles()
        {
            XmlDocument document = new XmlDocument();
            // If the app setting MainSubjectResourcePath is set, the XML comes from that resource.
            // Otherwise it comes from the embedded CheckBS resource.
            string key = AlvorioWinLib.Common.AppSetting.ConfigGetValue("MainSubjectResourcePath");
            string xmlContext;
            if (!string.IsNullOrEmpty(key))
            {
                // The setting's first ';'-separated part names the assembly to load.
                // ResourceHelper takes the resource class name and the entry name from the whole
                // value.
                var assembly = AlvorioWinLib.Common.Reflect.LoadAssembly(key.Split(';')[0]);
                var mainResourcePathClassName = AlvorioWinLib.Common.ResourceHelper.getResouceClassNameFromResourceUrl(key);
                var propname = AlvorioWinLib.Common.ResourceHelper.getNameFromFullName(key);
                var resourceManager = new System.Resources.ResourceManager(mainResourcePathClassName, assembly);
                xmlContext = resourceManager.GetString(propname);  //加载用户自定义资源
                document.LoadXml(xmlContext);
            }
            else
            {
                document.LoadXml(Properties.Resources.CheckBS);
            }
            
            // The XML must have a root "Data" with a "CheckBS" child. If either is missing,
            // SelectSingleNode returns null and the chained call throws NullReferenceException.
            XmlNode dataNode = document.SelectSingleNode("Data").SelectSingleNode("CheckBS");
            // The CheckBS node's children are passed to CheckBSFunction.GetCheckBSTitles with
            // true. That call builds the titles and their items.
            List<BSCheckEntity.BSCheckTitle> list = CheckBSFunction.GetCheckBSTitles(dataNode.ChildNodes, true);
            return list;
        }

        /// <summary>
        /// 验证当前项目是否可进行开标检查
        /// </summary>
        /// <param name="checkInfo"></param>
        /// <returns></returns>
        public bool ValidProjectInfo(EntityPro.BSCheckInfo checkInfo)
        {
            // The tender list file is required. Without it the user sees a message box and the
            // check stops with false.
            if (string.IsNullOrEmpty(checkInfo.ZBQDPath) || !File.Exists(checkInfo.ZBQDPath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("未检测到招标清单文件,请在投标管理->项目信息内新增,再进行开标检查!");
                return false;
            }

            // A missing bid list is accepted when the decrypted bid file exists. A message box is
            // shown only when both are absent.
            if (string.IsNullOrEmpty(checkInfo.TBQDPath) || !File.Exists(checkInfo.TBQDPath))
            {
                if (string.IsNullOrEmpty(checkInfo.UnJmTbFilePath) || !File.Exists(checkInfo.UnJmTbFilePath))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("系统已检测到本地解密后的投标文件中无投标清单文件，\r\n如需检测，请从网上开标系统下载带标书的解密文件;\r\n如不需检测，则可直接上传解密文件!");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 经济商务预标记检查是否已经标记
        /// </summary>
        /// <returns></returns>
        public bool IsCheckedEcon(string FuncCode = FunctionCode.Common)
        {
            // Returns false without error when TemplateTmpPath does not exist or holds neither bs9
            // file.
            if (Directory.Exists(TBContext.TemplateTmpPath))
            {
                // bs9.mdb is looked for first, and bs9.accdb only if it is missing. Both missing
                // leaves filepath empty and skips the count.
                string filepath = TBContext.TemplateTmpPath + "\\bs9.mdb";
                if (!File.Exists(filepath))
                {
                    filepath = TBContext.TemplateTmpPath + "\\bs9.accdb";
                    if (!File.Exists(filepath))
                    {
                        filepath = "";
                    }
                }
                if (!string.IsNullOrEmpty(filepath))
                {
                    DB db;
                    // The .accdb file is passed to DB with ProviderType.Access2007, the .mdb file
                    // with the default constructor. This runs before the try, so a failure here is
                    // not logged below and reaches the caller.
                    if (filepath.ToLower().EndsWith("accdb"))
                    {
                        db = new DB(filepath, "", ProviderType.Access2007);
                    }
                    else
                    {
                        db = new DB(filepath);
                    }
                    try
                    {
                        int num;
                        // If a hand-area path is configured for FuncCode, only rows whose
                        // Signature is 'qdht' count. Otherwise any QDContainer row with a non-null
                        // path counts.
                        if (!string.IsNullOrEmpty(TBContext.GetQDHandAreaPath(FuncCode)))
                        {
                            num = db.ExecuteToInt("select count(*) from QDContainer where Signature='qdht'");
                        }
                        else
                        {
                            num = db.ExecuteToInt("select count(*) from QDContainer where path is not null");
                        }
                        
                        // Marking counts as done only when the count is non-zero and
                        // GlobalQingBiao.gDate is set. Either alone yields false.
                        if (num != 0 && GlobalQingBiao.gDate != null)
                        {
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error in the query is logged and read as not marked.
                        Golobal.Log.Error("CheckBSManage->IsCheckedEcon", ex);
                        return false;
                    }
                    finally
                    {
                        // The finally block runs after every return inside the try, including
                        // return true. The connection is closed and DoEvents and GC.Collect run on
                        // every path that reaches the try.
                        if (db != null)
                        {
                            db.CloseConn();
                        }
                        System.Windows.Forms.Application.DoEvents();
                        System.GC.Collect();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 验证招标融合文件的清单是否存在 优先级1
        /// </summary>
        /// <param name="zbqdPath"></param>
        /// <returns></returns>
        public virtual bool ExistsZBQD(string zbqdPath)
        {
            try
            {
                DataSet dataSet = new DataSet();
                // ReadXml infers tables from the file's elements. A missing or malformed file
                // throws into the catch below.
                dataSet.ReadXml(zbqdPath);
                // Returns false when no tables exist, when no CheckListItem table exists, or when
                // CheckListItem has exactly one column named gcqdxx.
                if (dataSet.Tables.Count == 0 || dataSet.Tables["CheckListItem"] == null ||
                    (dataSet.Tables["CheckListItem"] != null && dataSet.Tables["CheckListItem"].Columns.Count == 1 &&
                     dataSet.Tables["CheckListItem"].Columns.Contains("gcqdxx")))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // A read failure is logged at Info level and the method goes on to return true. An
                // unreadable file therefore counts as having a list.
                Golobal.Log.Info(e.Message);
            }
            return true;
        }

        /// <summary>
        /// 获取并分离标段内部文件
        /// </summary>
        /// <param name="ZBFilePath"></param>
        /// <returns></returns>
        public virtual string SeparateZB(string ZBFilePath, out global.ZBFileInfo zbInfo)
        {
            // Each call makes a new GUID-named folder under TempPath for the unpacked files. This
            // method does not remove it.
            string TempPath = TBContext.TempPath + "\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPath);
            zbInfo = global.ZBFileInfo.CreateInstance(global.BasicDB.Instance.SoftWareArea, TempPath);
            // InitFormFile must run before SeparateZBFile, and both before GetZBFileTender, since
            // the latter reads what the first two unpacked into TempPath.
            zbInfo.InitFormFile(ZBFilePath);
            zbInfo.SeparateZBFile();
            // Whether or not a row named PBZbTemplate.bpzb is found, the returned path is
            // TempPath\PBZbTemplate.bpzb. Callers must check that the file exists.
            foreach (DataRowView rowView in zbInfo.GetZBFileTender())
            {
                if (rowView["FileName"].ToString() == "PBZbTemplate.bpzb")
                {
                    return TempPath+"\\"+ rowView["FileName"]?.ToString();
                }
            }
            return TempPath + "\\PBZbTemplate.bpzb";
        }

        /// <summary>
        /// 清标前 检查清单是否匹配
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="ZBQDPath"></param>
        /// <returns></returns>
        public virtual string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // The base implementation returns an empty string for any input. Overrides, such as a
            // plugin type chosen by CreateInstance, supply the check.
            return "";
        }

        
        /// <summary>
        /// 分离出包含BD内部文件的Temp路径
        /// </summary>
        /// <param name="BDFilePath"></param>
        /// <returns></returns>
        public string SeparateBD(string BDFilePath)
        {
            string TempPath = "";
            //获取标段压缩包内的文件
            string rootTempPath = TBContext.TempPath + "\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(rootTempPath);
            global.ZBFileInfo zbInfo = global.ZBFileInfo.CreateInstance(global.BasicDB.Instance.SoftWareArea, rootTempPath);
            zbInfo.InitFormFile(BDFilePath);
            zbInfo.SeparateBDFile();
            // The unpacked layout is detected by NetFileInfo.xml at the folder root. When it is
            // there, the work moves into the Res subfolder, and the Tmp folder and written files
            // go there too.
            if (File.Exists(rootTempPath + "\\NetFileInfo.xml"))
            {
                rootTempPath += "\\Res";
                DataView dataView = zbInfo.GetBDFileTender(rootTempPath + "\\" + "NetFileInfo.xml");
                // Only rows with NetFileType '0' are written and unzipped. Other rows are ignored.
                dataView.RowFilter = "NetFileType='0'";
                // With no type-0 rows, the result is the Res\Bidder.xml path. Bidder.xml is loaded
                // first, so a missing file throws instead of returning.
                if (dataView.Count == 0)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(rootTempPath + "\\Bidder.xml");
                    XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode("Data");
                    TempPath = rootTempPath + "\\Bidder.xml";
                }
                foreach (DataRowView dataRowView in dataView)
                {
                    byte[] bytes = (dataRowView["FileBytes"] as byte[]);
                    // The row's FileName is checked by GetPathInFolder, so a name reaching outside
                    // the folder throws InvalidDataException before any bytes are written.
                    string fileName = GetPathInFolder(rootTempPath, dataRowView["FileName"]?.ToString());
                    File.WriteAllBytes(fileName, bytes);
                    string path = rootTempPath + "\\" + "Tmp";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // Every archive unzips into the same Tmp folder with an empty password. Later
                    // archives can overwrite files from earlier ones.
                    new Common.ZipFile().UnZipFile(fileName, path, "");
                    // The result is reset for each row, so with rows "a.zip" and "b.zip" the
                    // method returns Tmp\b.zip.
                    TempPath = path + "\\" + dataRowView["FileName"]?.ToString();
                }
            }
            else
            {
                // In this layout GetBDFileTender gets the root NetFileInfo.xml path even though
                // the root check above did not find that file.
                DataView dataView = zbInfo.GetBDFileTender(rootTempPath + "\\" + "NetFileInfo.xml");
                dataView.RowFilter = "NetFileType='0'";
                if (dataView.Count == 0)
                {
                    // With no type-0 rows, the result is the root NetFileInfo.xml path.
                    TempPath = rootTempPath + "\\" + "NetFileInfo.xml";
                }
                foreach (DataRowView dataRowView in dataView)
                {
                    byte[] bytes = (dataRowView["FileBytes"] as byte[]);
                    string fileName = GetPathInFolder(rootTempPath, dataRowView["FileName"]?.ToString());
                    File.WriteAllBytes(fileName, bytes);
                    string path = rootTempPath + "\\" + "Tmp";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    new Common.ZipFile().UnZipFile(fileName, path, "");
                    TempPath = path + "\\" + dataRowView["FileName"]?.ToString();
                }
            }
            // Returns "" only when the rows loop ran but no branch assigned a path. In practice
            // each branch assigns either the fallback path or the last unzipped one.
            return TempPath;
        }

        /// <summary>
        /// 拼接目录下的文件路径，文件须位于该目录内
        /// </summary>
        private static string GetPathInFolder(string folder, string name)
        {
            // The separator is forced onto the end of the base path so that a sibling folder with
            // a longer name does not pass. "C:\t\" is not a prefix of "C:\tt\x", while "C:\t"
            // would be.
            string basePath = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." and rooted names. Folder "C:\t" with name "..\x.zip"
            // becomes "C:\x.zip", and a null name resolves to the folder itself.
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name ?? ""));
            // The prefix test ignores case, which matches Windows path rules. A name resolving
            // outside the folder throws InvalidDataException.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("文件名无效：" + name);
            }
            // After the check, the path is built from the caller's folder string and the original
            // name, not the normalized full path. "a.zip" in "C:\t" gives "C:\t\a.zip".
            return folder + "\\" + name;
        }

        /// <summary>
        /// 获取所有单位名称 投标单位
        /// </summary>
        /// <returns></returns>
        public virtual List<string> GetAllCompanyNameList()
        {
            // Names come from the registry value. An empty value leaves the list empty, and then
            // the bid file's TBDW is not added either.
            string companyName = ComFunction.GetRegistryCompanyName();
            List<string> companyNameList = new List<string>();
            if (!string.IsNullOrEmpty(companyName))
            {
                // Several names are stored joined by ★. "A★B" after ExcludeCompanyNameChar gives
                // ["A","B"].
                if (companyName.Contains("★"))
                {
                    companyNameList = ComFunction.ExcludeCompanyNameChar(companyName).Split(new char[]
                    {
                        '★'
                    }).ToList<string>();
                }
                else
                {
                    companyNameList.Add(ComFunction.ExcludeCompanyNameChar(companyName));
                }

                // TBDW is compared in cleaned form but added raw. Registry "A★B" with TBDW "C"
                // gives ["A","B","C"].
                if (!string.IsNullOrEmpty(ComFunction.ExcludeCompanyNameChar(TBContext.BSCheckProResult.TBDW))
                    && !companyNameList.Contains(ComFunction.ExcludeCompanyNameChar(TBContext.BSCheckProResult.TBDW)))
                {
                    companyNameList.Add(TBContext.BSCheckProResult.TBDW); //从标书中获取
                }
            }

            List<string> verifyNameList = new List<string>();
            foreach (var companyItem in companyNameList)
            {
                verifyNameList.Add(companyItem.Trim());
            }

            // Trimming runs before Distinct, so names that differ only in outer spaces collapse
            // into one entry. The order of first appearance is kept.
            return verifyNameList.Distinct().ToList();
        }

        /// <summary>
        /// 投标单位检查
        /// </summary>
        /// <returns></returns>
        public bool IsCompanyCheckPass()
        {
            // Passes when at most one name is found, counting zero names as a pass. It calls
            // through TBContext.CheckBSManage, so overrides on that instance apply.
            return TBContext.CheckBSManage.GetAllCompanyNameList().Count <= 1;
        }

        /// <summary>
        /// 使用合法性检查
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string,EntityPro.SealCheckDetail> CheckPDFSign(Dictionary<string, string> pdfDictionary)
        {
            // Only entries whose path has a .pdf extension, ignoring case, get a result. Other
            // files do not appear in the returned dictionary, which is keyed by the input key.
            Dictionary<string, EntityPro.SealCheckDetail> resultDic = new Dictionary<string, EntityPro.SealCheckDetail>();
            Common.PDFShowHelper pdfShowHelper = new Common.PDFShowHelper();
            foreach (KeyValuePair<string, string> item in pdfDictionary)
            {
                EntityPro.SealCheckDetail sealCheckDetail = new EntityPro.SealCheckDetail();
                BSCheckEntity.SignCheckResult signCheck = BSCheckEntity.SignCheckResult.Complete;
                bool hasSeal = false;
                string strpdfPath = item.Value;
                //PDF签章检查,是否存在空白页的情况
                if (Path.GetExtension(strpdfPath).ToLower() == ".pdf")
                {
                    string strPageCount = "";
                    if (!string.IsNullOrEmpty(strpdfPath))
                    {
                        // InspectSealCountByPage gives seal counts per page. A page with 0 marks
                        // ContainsNoSignPage and is listed, and any page above 0 sets hasSeal.
                        var keyValuePairs = pdfShowHelper.InspectSealCountByPage(strpdfPath);
                        foreach (var pdfItem in keyValuePairs)
                        {
                            if (pdfItem.Value == 0)
                            {
                                signCheck = BSCheckEntity.SignCheckResult.ContainsNoSignPage;
                                strPageCount = strPageCount + pdfItem.Key.ToString() + "、";
                            } else if (pdfItem.Value > 0)
                            {
                                hasSeal = true;
                            }
                        }
                        // With no sealed page at all, including an empty page map, the result
                        // becomes NoSign, which replaces ContainsNoSignPage.
                        if (!hasSeal)
                        {
                            signCheck = BSCheckEntity.SignCheckResult.NoSign;

                        }
                        string sealResult = pdfShowHelper.VerifyValidOfPDFSeal(strpdfPath);
                        // An "UnLawfullySeal" verdict changes only a Complete result to
                        // InValidSign. An earlier page-level result stays. Example: pages {1:1,
                        // 2:0, 3:2} give ContainsNoSignPage with Detail "2".
                        if (signCheck == BSCheckEntity.SignCheckResult.Complete && sealResult.Equals("UnLawfullySeal"))
                        {
                            signCheck = BSCheckEntity.SignCheckResult.InValidSign;
                        }
                    }
                    sealCheckDetail.SignCheckResult = signCheck;
                    if (!string.IsNullOrEmpty(strPageCount))
                    {
                        sealCheckDetail.Detail = strPageCount.TrimEnd('、');
                    }
                    resultDic.Add(item.Key, sealCheckDetail);
                }
            }

            return resultDic;
        }
        /// <summary>
        /// 使用合法性检查
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, EntityPro.SealCheckDetail> CheckPDFSign(List<BSCheckEntity.SignCheckPDFInfo> signCheckPDFInfos)
        {
            // Same per-page seal logic as the dictionary overload, but keyed by file name. Two
            // PDFs with the same name from different folders make the second Add throw.
            Dictionary<string, EntityPro.SealCheckDetail> resultDic = new Dictionary<string, EntityPro.SealCheckDetail>();
            Common.PDFShowHelper pdfShowHelper = new Common.PDFShowHelper();
            foreach (BSCheckEntity.SignCheckPDFInfo item in signCheckPDFInfos)
            {
                EntityPro.SealCheckDetail sealCheckDetail = new EntityPro.SealCheckDetail();
                BSCheckEntity.SignCheckResult signCheck = BSCheckEntity.SignCheckResult.Complete;
                bool hasSeal = false;
                string strpdfPath = item.FilePath;
                //PDF签章检查,是否存在空白页的情况
                if (Path.GetExtension(strpdfPath).ToLower() == ".pdf")
                {
                    string strPageCount = "";
                    if (!string.IsNullOrEmpty(strpdfPath))
                    {
                        // Page order depends on what InspectSealCountByPage returns. The listed
                        // pages are not sorted here, unlike in CheckFaRenPDFSign.
                        var keyValuePairs = pdfShowHelper.InspectSealCountByPage(strpdfPath);
                        foreach (var pdfItem in keyValuePairs)
                        {
                            if (pdfItem.Value == 0)
                            {
                                signCheck = BSCheckEntity.SignCheckResult.ContainsNoSignPage;
                                strPageCount = strPageCount + pdfItem.Key.ToString() + "、";
                            }
                            else if (pdfItem.Value > 0)
                            {
                                hasSeal = true;
                            }
                        }
                        if (!hasSeal)
                        {
                            signCheck = BSCheckEntity.SignCheckResult.NoSign;

                        }
                        string sealResult = pdfShowHelper.VerifyValidOfPDFSeal(strpdfPath);
                        // The legality check runs for each PDF whatever the page counts are, but
                        // can change only a Complete result.
                        if (signCheck == BSCheckEntity.SignCheckResult.Complete && sealResult.Equals("UnLawfullySeal"))
                        {
                            signCheck = BSCheckEntity.SignCheckResult.InValidSign;
                        }
                    }
                    sealCheckDetail.SignCheckResult = signCheck;
                    if (!string.IsNullOrEmpty(strPageCount))
                    {
                        sealCheckDetail.Detail = strPageCount.TrimEnd('、');
                    }
                    // Path.GetFileName strips the folder, so callers look results up by bare file
                    // name.
                    resultDic.Add(Path.GetFileName(item.FilePath), sealCheckDetail);
                }
            }
            

            return resultDic;
        }

        /// <summary>
        /// 检查所有PDF的签名
        /// </summary>
        /// <param name="signCheckPDFInfos"></param>
        /// <returns></returns>
        public virtual Dictionary<string, EntityPro.SealCheckDetail> CheckFaRenPDFSign(List<BSCheckEntity.SignCheckPDFInfo> signCheckPDFInfos)
        {
            // Runs the basic seal pass and, when BasicDB.IsUseSignType is set, checks each page
            // for a type "1" signature, keyword-triggered signatures and stamps, and signer names
            // against the bidder. Each PDF's findings map to one combined SignCheckResult and a
            // newline-joined Detail.
            Dictionary<string, EntityPro.SealCheckDetail> resultDic = new Dictionary<string, EntityPro.SealCheckDetail>();
            Common.PDFShowHelper pdfShowHelper = new Common.PDFShowHelper();
            foreach (BSCheckEntity.SignCheckPDFInfo item in signCheckPDFInfos)
            {
                EntityPro.SealCheckDetail sealCheckDetail = new EntityPro.SealCheckDetail();
                BSCheckEntity.SignCheckResult signCheck = BSCheckEntity.SignCheckResult.Complete;
                bool hasSeal = false;
                string strpdfPath = item.FilePath;
                //PDF签章检查,是否存在空白页的情况,是否须法人签字
                if (Path.GetExtension(strpdfPath).ToLower() == ".pdf")
                {
                    string strPageCount = "";
                    // Four page lists collect findings: detailFr (pages without an intact type "1"
                    // signature), detailGZ (type-1 keywords present but no such signature),
                    // detailOrg (type-2 keywords present but no intact "putOnRecord" signature),
                    // detailDw (a signer not containing TBDW).
                    string detailFr = "";
                    string detailGZ = "";
                    string detailOrg = "";
                    string detailDw = "";
                    if (!string.IsNullOrEmpty(strpdfPath))
                    {
                        var unorderedRes = pdfShowHelper.InspectSealCountByPage(strpdfPath);
                        // Pages are sorted by number so every page list comes out in ascending
                        // order.
                        var keyValuePairs = unorderedRes.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
                        foreach (var pdfItem in keyValuePairs)
                        {
                            if (pdfItem.Value == 0)
                            {
                                signCheck = BSCheckEntity.SignCheckResult.ContainsNoSignPage;
                                strPageCount = strPageCount + pdfItem.Key.ToString() + "、";
                            }
                            else if (pdfItem.Value > 0)
                            {
                                hasSeal = true;
                            }
                        }
                        if (!hasSeal)
                        {
                            signCheck = BSCheckEntity.SignCheckResult.NoSign;
                        }
                        // When the seal pass was Complete and the seal is unlawful, InValidSign is
                        // set and the signature checks are skipped. The four lists stay empty, so
                        // InValidSign survives the classification below.
                        string sealResult = pdfShowHelper.VerifyValidOfPDFSeal(strpdfPath);
                        if (signCheck == BSCheckEntity.SignCheckResult.Complete && sealResult.Equals("UnLawfullySeal"))
                        {
                            signCheck = BSCheckEntity.SignCheckResult.InValidSign;
                        } else
                        {
                            if (TBContext.BasicDB.IsUseSignType)
                            {
                                // Signature details come from GetSignInfoList as JSON in the
                                // SignInfo shape. With none returned, no per-page checks run.
                                List<SignInfo> signInfos = TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<List<SignInfo>>(pdfShowHelper.GetSignInfoList(strpdfPath));
                                if (signInfos.Count > 0)
                                {
                                    foreach (var pdfItem in keyValuePairs)
                                    {
                                        // A sealed page goes into detailFr when it lacks an intact
                                        // type "1" signature, and an unsealed page goes in
                                        // unconditionally.
                                        if (pdfItem.Value > 0)
                                        {
                                            bool hasAudit = false;
                                            foreach (var signItem in signInfos)
                                            {
                                                if (signItem.isIntegrity && signItem.page == pdfItem.Key && signItem.ext != null && signItem.ext.signtype != null && signItem.ext.signtype == "1")
                                                {
                                                    hasAudit = true;
                                                    break;
                                                }
                                            }
                                            if (!hasAudit)
                                            {
                                                detailFr = detailFr + pdfItem.Key.ToString() + "、";
                                            }
                                        }
                                        else
                                        {
                                            detailFr = detailFr + pdfItem.Key.ToString() + "、";
                                        }

                                        List<SelveMex.selvemex.bean.PageRange> pageRanges = new List<SelveMex.selvemex.bean.PageRange> {
                                            new SelveMex.selvemex.bean.PageRange(pdfItem.Key, pdfItem.Key)
                                        };
                                        // Keyword positions are searched on this page only. The
                                        // reply must be a JSON object with a "keywordpositions"
                                        // array, or the lookup of that key throws.
                                        List<string> keywords = pdfShowHelper.GetKeyWordByType(1);
                                        string txtKeyWordFr = SelveMex.selvemex.api.SelveMexApi.getKeyWordPositions(strpdfPath, keywords, pageRanges);//签名检测
                                        if (!string.IsNullOrEmpty(txtKeyWordFr))
                                        {
                                            List<object> keyWordPositions = TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<List<object>>(TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, object>>(txtKeyWordFr)["keywordpositions"].ToString());
                                            if (keyWordPositions.Count > 0)
                                            {
                                                bool hasFaren = false;
                                                foreach (var signItem in signInfos)
                                                {
                                                    if(signItem.isIntegrity && signItem.page == pdfItem.Key && signItem.ext != null && signItem.ext.signtype != null && signItem.ext.signtype == "1")
                                                    {
                                                        hasFaren = true;
                                                        break;
                                                    }
                                                }
                                                if (!hasFaren)
                                                {
                                                    // The page is recorded when type-1 keywords occur on
                                                    // it and no intact type "1" signature is found
                                                    // there.
                                                    detailGZ = detailGZ + pdfItem.Key.ToString() + "、";
                                                }
                                            }
                                        }
                                        keywords.Clear();

                                        // The keyword list is cleared and replaced by the type-2
                                        // list, and the same one-page range is reused for the
                                        // stamp search.
                                        keywords = pdfShowHelper.GetKeyWordByType(2);
                                        txtKeyWordFr = SelveMex.selvemex.api.SelveMexApi.getKeyWordPositions(strpdfPath, keywords, pageRanges);//盖章检测
                                        if (!string.IsNullOrEmpty(txtKeyWordFr))
                                        {
                                            var keyWordPositions = TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<List<object>>(TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, object>>(txtKeyWordFr)["keywordpositions"].ToString());
                                            if (keyWordPositions.Count > 0)
                                            {
                                                bool hasGz = false;
                                                foreach (var signItem in signInfos)
                                                {
                                                    if (signItem.isIntegrity && signItem.page == pdfItem.Key && signItem.ext != null && signItem.ext.signtype != null && signItem.ext.signtype == "putOnRecord")
                                                    {
                                                        hasGz = true;
                                                        break;
                                                    }
                                                }
                                                if (!hasGz)
                                                {
                                                    // The page is recorded when type-2 keywords occur on
                                                    // it and no intact signature of type "putOnRecord"
                                                    // is present.
                                                    detailOrg = detailOrg + pdfItem.Key.ToString() + "、";
                                                }
                                            }
                                        }
                                        // TBDW is matched by substring against each signer on the
                                        // page. It must be non-null whenever a signer exists, or
                                        // Contains throws.
                                        string tbdw = TBContext.BSCheckProResult.TBDW;
                                        bool hasTbdw = true;
                                        foreach (var signItem in signInfos)
                                        {
                                            // A single signature on the page whose signer lacks
                                            // TBDW flags the whole page, even if other signatures
                                            // there match.
                                            if(signItem.page == pdfItem.Key && signItem.cert != null && signItem.cert.signer != null && !signItem.cert.signer.Contains(tbdw))
                                            {
                                                hasTbdw = false;
                                                break;
                                            }
                                        }
                                        if(!hasTbdw)
                                        {
                                            detailDw = detailDw + pdfItem.Key.ToString() + "、";
                                        }
                                    }
                                }


                            }


                        }
                    }
                    // detailFr or detailGZ alone, with detailOrg and detailDw empty, gives
                    // ContainNoGZSignPage. Detail is the Fr pages and GZ pages joined by "\n",
                    // with an empty part kept as "". Example: Fr "2", GZ empty gives "2\n".
                    if ((!string.IsNullOrEmpty(detailFr) || !string.IsNullOrEmpty(detailGZ)) && string.IsNullOrEmpty(detailOrg) && string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = (!string.IsNullOrEmpty(detailFr) ? detailFr.TrimEnd('、') : "") + "\n" + (!string.IsNullOrEmpty(detailGZ) ? detailGZ.TrimEnd('、') : "");
                        signCheck = BSCheckEntity.SignCheckResult.ContainNoGZSignPage;
                    }
                    else if (string.IsNullOrEmpty(detailFr) && string.IsNullOrEmpty(detailGZ) && !string.IsNullOrEmpty(detailOrg) && string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = !string.IsNullOrEmpty(detailOrg) ? detailOrg.TrimEnd('、') : "";
                        signCheck = BSCheckEntity.SignCheckResult.ContainNoFRSignPage;
                    }
                    else if (string.IsNullOrEmpty(detailFr) && string.IsNullOrEmpty(detailGZ) && string.IsNullOrEmpty(detailOrg) && !string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = detailDw.TrimEnd('、');
                        signCheck = BSCheckEntity.SignCheckResult.DWErrSign;
                    }
                    else if ((!string.IsNullOrEmpty(detailFr) || !string.IsNullOrEmpty(detailGZ)) && string.IsNullOrEmpty(detailOrg) && !string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = (!string.IsNullOrEmpty(detailFr) ? detailFr.TrimEnd('、') : "") + "\n" + (!string.IsNullOrEmpty(detailGZ) ? detailGZ.TrimEnd('、') : "") + "\n" + detailDw.TrimEnd('、');
                        signCheck = BSCheckEntity.SignCheckResult.ContainNoGZSignPageAndDWErrSign;
                    }
                    else if ((!string.IsNullOrEmpty(detailFr) || !string.IsNullOrEmpty(detailGZ)) && !string.IsNullOrEmpty(detailOrg) && string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = (!string.IsNullOrEmpty(detailFr) ? detailFr.TrimEnd('、') : "") + "\n" + (!string.IsNullOrEmpty(detailGZ) ? detailGZ.TrimEnd('、') : "") + "\n" + (!string.IsNullOrEmpty(detailOrg) ? detailOrg.TrimEnd('、') : "");
                        signCheck = BSCheckEntity.SignCheckResult.ContainNoFRAndGZSignPage;
                    }
                    else if (string.IsNullOrEmpty(detailFr) && string.IsNullOrEmpty(detailGZ) && !string.IsNullOrEmpty(detailOrg) && !string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = (!string.IsNullOrEmpty(detailOrg) ? detailOrg.TrimEnd('、') : "") + "\n" + detailDw.TrimEnd('、');
                        signCheck = BSCheckEntity.SignCheckResult.ContainNoFRSignPageAndDWErrSign;
                    }
                    else if ((!string.IsNullOrEmpty(detailFr) || !string.IsNullOrEmpty(detailGZ)) && !string.IsNullOrEmpty(detailOrg) && !string.IsNullOrEmpty(detailDw))
                    {
                        sealCheckDetail.Detail = (!string.IsNullOrEmpty(detailFr) ? detailFr.TrimEnd('、') : "") + "\n" + (!string.IsNullOrEmpty(detailGZ) ? detailGZ.TrimEnd('、') : "") + "\n" + (!string.IsNullOrEmpty(detailOrg) ? detailOrg.TrimEnd('、') : "") + "\n" + detailDw.TrimEnd('、');
                        signCheck = BSCheckEntity.SignCheckResult.ContainNoFRGZSignPageAndDWErrSign;
                    }
                    else if(!string.IsNullOrEmpty(strPageCount))
                    {
                        sealCheckDetail.Detail = "存在空白页：" + strPageCount.TrimEnd('、');
                    }

                    
                    sealCheckDetail.SignCheckResult = signCheck;
                    resultDic.Add(Path.GetFileName(item.FilePath), sealCheckDetail);
                }
            }


            return resultDic;
        }

        public AlvorioWinLib.Common.Entity.LoginParams GetLoginParams(bool obtainFromEcon,string filePath ="",string FuncCode = FunctionCode.Common)
        {
            AlvorioWinLib.Common.Entity.LoginParams loginParams = new AlvorioWinLib.Common.Entity.LoginParams();
            // For the Date buy type, the parameters are returned with no field set.
            if (global.BasicDB.Instance.Vip_BuyType.Equals(global.BasicDB.ProVipBuyType.Date))
            {
                return loginParams;
            }
            // Reads the bid unit name and DWName from the economic file's list attributes and
            // marks FileType "2". The other branch reads the bid file itself and marks FileType
            // "1".
            if (obtainFromEcon) //从经济标签中获取信息
            {
                if (TBContext.IsOpened && !HomePageQB)
                {
                    loginParams.BiaoDuanBM = TBContext.ProjectFileInfo.CurrentProject.GCBH;
                    loginParams.BiaoDuanName = TBContext.ProjectFileInfo.CurrentProject.GCMC;
                    
                    // With no path given, the economic file path comes from the project's file
                    // table. The row count is passed along to GetFilePathByFileType.
                    if (string.IsNullOrEmpty(filePath))
                    {
                        string econEncPath;
                        int fileCount = TBContext.ProjectFileInfo.ExecuteToInt("select COUNT(0) from tb_TBFileInfo");
                        filePath = TBContext.ProjectFileInfo.GetFilePathByFileType(global.BasicDB.ProjectFileType.EconTBFilePath,out econEncPath,fileCount);
                    }
                }
                // The keys 投标单位名称 and DWName in the list hash table name the attributes to read.
                // Missing keys leave CertDW or CertSN unset, and the economic XML is not opened at
                // all when both are missing.
                var commonDic = TBContext.FuncContext[FuncCode].QDContext.GetQDHashTable();
                if (commonDic.ContainsKey("投标单位名称") || commonDic.ContainsKey("DWName"))
                {
                    string path = TBContext.FuncContext[FuncCode].QDContext.GetOrgEconXml(filePath);
                    if (commonDic.ContainsKey("投标单位名称"))
                    {
                        loginParams.CertDW = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(path, commonDic["投标单位名称"],FuncCode);
                    }
                    if (commonDic.ContainsKey("DWName"))
                    {
                        loginParams.CertSN = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(path, commonDic["DWName"],FuncCode);
                    }
                }
                loginParams.FileType = "2";
            }
            else
            {
                // The open project's unencrypted bid file comes first. The filePath argument is
                // only a fallback, and with neither the returned parameters are mostly empty.
                string TBPath = GetBSCheckTBFilePath();
                if (string.IsNullOrEmpty(TBPath))
                {
                    TBPath = filePath;
                }
                if (string.IsNullOrEmpty(TBPath))
                {
                    return loginParams;
                }
                // TBFileInfo unpacks into a new GUID folder under the startup path. That folder is
                // not removed here.
                string tmpPath = System.Windows.Forms.Application.StartupPath + "\\" + Guid.NewGuid().ToString();
                Directory.CreateDirectory(tmpPath);
                var tbInfo = new TBFileInfo(tmpPath);
                tbInfo.InitTBInfo(TBPath);
                loginParams.BiaoDuanBM = tbInfo.BiaoDuanBM;
                loginParams.BiaoDuanName = tbInfo.BiaoDuanMC;
                loginParams.CertDW = tbInfo.TBDW;
                var rows = tbInfo.GetTBExtInfo();
                // CertSN comes from the extension row with ItemCode 'sjhm', using the first such
                // row. Without one, CertSN stays unset.
                rows.RowFilter = "ItemCode='sjhm'";
                if (rows.Count > 0)
                {
                    loginParams.CertSN = rows[0]["Val"].ToString();
                }
                
                loginParams.FileType = "1";
            }
            return loginParams;
        }

        /// <summary>
        /// 开启暗标的用来存储OCR返回的信息
        /// </summary>
        public List<EntityPro.OcrData> OcrDataList
        {
            // GetOcrjsonData replaces this list on every call. Any earlier reference to the list
            // no longer sees new entries.
            get { return _ocrDataList; }
            set { _ocrDataList = value; }
        }



        /// <summary>
        /// 开启暗标时标识是否已经链接过计算规则服务接口
        /// </summary>
        public bool IsInvokeCalculateService
        {
            // Set true in InvokeCalculateService after the first attempt, whether it worked or
            // failed, and reset to false by IntelligentCheckPrepare. While true,
            // InvokeCalculateService returns true at once.
            get { return _isInvokeCalculateService; }
            set { _isInvokeCalculateService = value; }
        }
        /// <summary>
        /// 开启暗标时标识是否已经链接过判定结果接口
        /// </summary>
        public bool IsInvokeAssessItemResultService
        {
            // While true, InvokeAssessItemResultService returns the cached markLists without
            // calling anything. IntelligentCheckPrepare resets it so a new preparation triggers a
            // fresh request.
            get { return _isInvokeAssessItemResultService; }
            set { _isInvokeAssessItemResultService = value; }
        }

        #region 智能检测相关
        private List<EntityPro.OcrData> _ocrDataList;
        private bool _isInvokeCalculateService;
        private bool _isInvokeAssessItemResultService;

        /// <summary>
        /// Returns the check types, Qualification, Modality or Responsiveness, that the intelligent
        /// XML or template lists, and reports through intelligentPath which XML later calls should
        /// read. An empty path tells later calls to use the template instead.
        /// </summary>
        public List<BSCheckEntity.BSCheckFile> IntelligentCheckPrepare(TorveRex.Bizlogic.EntityPro.BSCheckInfo checkInfo,out string intelligentPath)
        {
            List<BSCheckEntity.BSCheckFile> bSCheckFiles = new List<BSCheckEntity.BSCheckFile>();
            // The switch is read from the FuncContext entry named by LastCheckFuncCode on
            // TBContext.CheckBSManage. When it is off, nothing is prepared and the flags are left
            // as they are.
            if (!TBContext.FuncContext[TBContext.CheckBSManage.LastCheckFuncCode].BasicDB.IfIntelligentCheck)
            {
                intelligentPath = "";
                return bSCheckFiles;
            }
            intelligentPath = TBContext.TemplateTmpPath + "\\tempint.res";
            if (TBContext.IsOpened && !HomePageQB)
            {
                int fileCount = TBContext.ProjectFileInfo.ExecuteToInt("select COUNT(0) from tb_TBFileInfo");
                string econEncPath;
                
                // The project's ScoreStandardPath file is copied over tempint.res. When that path
                // is empty, any tempint.res already in TemplateTmpPath is used as it is.
                string temPath = TBContext.ProjectFileInfo.GetFilePathByFileType(global.BasicDB.ProjectFileType.ScoreStandardPath,out econEncPath,fileCount);    //取招标文件项目中的量化信息报表模板，如果有的话
                if (!string.IsNullOrEmpty(temPath))
                {
                    File.Copy(temPath, intelligentPath, true);
                }
                
            }
            else
            {
                intelligentPath = checkInfo.ZBTemplatePath + "\\QHZBZbTemplate.bpzb";
            }

            // Without an intelligent XML, check types are taken from the CheckList elements of the
            // template (TemplateData root). The flags are reset only if the template exists, and
            // intelligentPath comes back empty.
            if (!File.Exists(intelligentPath))   //补充兼容代码
            {
                string pbzbPath =TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.PbzbPath : checkInfo.ZBTemplatePath + @"\Template.bpzb";
                if (File.Exists(pbzbPath))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(pbzbPath);
                    foreach (XmlNode childNode in xmlDocument.SelectSingleNode("TemplateData").ChildNodes)
                    {
                        if (childNode.Name.Equals("CheckList"))
                        {
                            // Each CheckList needs a type attribute, or the indexer returns null
                            // and .Value throws. Unknown types are skipped, and a repeated type is
                            // added again.
                            string type = childNode.Attributes["type"].Value;
                            switch (type)
                            {
                                case "Qualification":
                                    bSCheckFiles.Add(BSCheckEntity.BSCheckFile.Qualification);
                                    break;
                                case "Modality":
                                    bSCheckFiles.Add(BSCheckEntity.BSCheckFile.Modality);
                                    break;
                                case "Responsiveness":
                                    bSCheckFiles.Add(BSCheckEntity.BSCheckFile.Responsiveness);
                                    break;
                            }
                        }
                    }
                    IsInvokeCalculateService = false;
                    IsInvokeAssessItemResultService = false;
                }
                intelligentPath = "";
                return bSCheckFiles;
            }
            XmlDocument xmlDocument2 = new XmlDocument();
            xmlDocument2.Load(intelligentPath);

            // The intelligent XML's root is IntelligentData. Its CheckList elements are mapped
            // with the same three-way switch as the template.
            foreach (XmlNode childNode in xmlDocument2.SelectSingleNode("IntelligentData").ChildNodes)
            {
                if (childNode.Name.Equals("CheckList"))
                {
                    string type = childNode.Attributes["type"].Value;
                    switch (type)
                    {
                        case "Qualification":
                            bSCheckFiles.Add(BSCheckEntity.BSCheckFile.Qualification);
                            break;
                        case "Modality":
                            bSCheckFiles.Add(BSCheckEntity.BSCheckFile.Modality);
                            break;
                        case "Responsiveness":
                            bSCheckFiles.Add(BSCheckEntity.BSCheckFile.Responsiveness);
                            break;
                    }
                }
            }

            // Resetting both flags makes the next InvokeCalculateService and
            // InvokeAssessItemResultService calls contact the services again.
            IsInvokeCalculateService = false;
            IsInvokeAssessItemResultService = false;

            return bSCheckFiles;
        }

        /// <summary>
        /// 根据类型获取响应的检查项列表
        /// </summary>
        /// <param name="IntelligentPath"></param>
        /// <param name="PSType"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetCheckListByPSType(string IntelligentPath, string PSType)
        {
            Dictionary<string, string> checkList = new Dictionary<string, string>();
            XmlDocument xmlDocument = new XmlDocument();

            // The template is used only when the intelligent XML is missing. If the template is
            // missing too, Load below throws for the missing IntelligentPath.
            if (!File.Exists(IntelligentPath))
            {
                string pbzbPath = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.PbzbPath : checkInfo.ZBTemplatePath + @"\Template.bpzb";
                if (File.Exists(pbzbPath))
                {
                    xmlDocument.Load(pbzbPath);
                    // PSType is placed inside single quotes in the XPath, so it must not contain a
                    // single quote. A missing node gives an empty dictionary.
                    XmlNode node = xmlDocument.SelectSingleNode("TemplateData/CheckList[@type='" + PSType + "']/items");
                    if (node == null)
                    {
                        return checkList;
                    }
                    foreach (XmlNode item1 in node.ChildNodes)
                    {
                        // Template items without an item_code or with an empty one are skipped.
                        // The value is item_name, and a repeated code makes Add throw.
                        if (item1.Attributes.GetNamedItem("item_code") != null && !string.IsNullOrEmpty(Convert.ToString(item1.Attributes["item_code"].Value)))
                        {
                            checkList.Add(item1.Attributes["item_code"].Value, item1.Attributes["item_name"].Value);
                        }
                    }
                    return checkList;
                }
            }

            xmlDocument.Load(IntelligentPath);
            XmlNode node2 = xmlDocument.SelectSingleNode("IntelligentData/CheckList[@type='" + PSType + "']/items");
            if (node2 == null)
            {
                return checkList;
            }
            foreach (XmlNode node3 in node2.ChildNodes)
            {
                // From the intelligent XML, the value is the reviewStandard attribute if present,
                // otherwise the name from GetPFDName. Every item must carry item_code.
                if (node3.Attributes["reviewStandard"] != null)
                {
                    checkList.Add(node3.Attributes["item_code"].Value, node3.Attributes["reviewStandard"].Value);
                }
                else
                {
                    checkList.Add(node3.Attributes["item_code"].Value, GetPFDName(node3.Attributes["item_code"].Value));
                }
            }
            return checkList;
        }

        public string GetPFDName(string itemCode)
        {
            //映射表中存在则返回映射值，否则返回原值
            string resultCode;
            // Looks the code up in GC_Item_Mapping. "PSXF010070" gives "工期", and a code not in the
            // table comes back unchanged.
            if (GC_Item_Mapping.TryGetValue(itemCode, out resultCode))
            {
                return resultCode;
            }
            else
            {
                return itemCode;
            }
        }
        public Dictionary<string, string> GetAllIntelligentCheck(string IntelligentPath)
        {
            Dictionary<string, string> checkList = new Dictionary<string, string>();
            XmlDocument xmlDocument = new XmlDocument();
            // Same fallback to the template as GetCheckListByPSType, but over every CheckList,
            // reading each one's direct child elements.
            if (!File.Exists(IntelligentPath))
            {
                string pbzbPath = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.PbzbPath : checkInfo.ZBTemplatePath + @"\Template.bpzb";
                if (File.Exists(pbzbPath))
                {
                    xmlDocument.Load(pbzbPath);
                    XmlNode node = xmlDocument.SelectSingleNode("TemplateData");
                    if (node == null)
                    {
                        return checkList;
                    }
                    foreach (XmlNode item1 in node.ChildNodes)
                    {
                        if (item1.Name.Equals("CheckList"))
                        {
                            foreach (XmlNode item2 in item1.ChildNodes)
                            {
                                if (item2.Attributes.GetNamedItem("item_code") != null && !string.IsNullOrEmpty(Convert.ToString(item2.Attributes["item_code"].Value)))
                                {
                                    checkList.Add(item2.Attributes["item_code"].Value, item2.Attributes["item_name"].Value);
                                }
                            }
                        }
                    }
                    return checkList;
                }
            }

            xmlDocument.Load(IntelligentPath);
            XmlNode node1 = xmlDocument.SelectSingleNode("IntelligentData");
            if (node1 == null)
            {
                return checkList;
            }
            foreach (XmlNode item1 in node1.ChildNodes)
            {
                if (item1.Name.Equals("CheckList"))
                {
                    foreach (XmlNode item2 in item1.ChildNodes)
                    {
                        // Each direct child of a CheckList needs item_code, since there is no
                        // empty check on this side. A code repeated across lists makes Add throw.
                        if (item2.Attributes["reviewStandard"] != null)
                        {
                            checkList.Add(item2.Attributes["item_code"].Value, item2.Attributes["reviewStandard"].Value);
                        }
                        else
                        {
                            checkList.Add(item2.Attributes["item_code"].Value, GetPFDName(item2.Attributes["item_code"].Value));
                        }
                    }
                }
            }
            return checkList;
        }

        public ArrayList GetAllIntelligentCheckToList(string IntelligentPath)
        {
            // Same sources as GetAllIntelligentCheck, but only codes are collected. ArrayList
            // keeps duplicates in document order, where the dictionary version would throw.
            ArrayList checkList = new ArrayList();
            XmlDocument xmlDocument = new XmlDocument();
            if (!File.Exists(IntelligentPath))
            {
                string pbzbPath = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.PbzbPath : checkInfo.ZBTemplatePath + @"\Template.bpzb";
                if (File.Exists(pbzbPath))
                {
                    xmlDocument.Load(pbzbPath);
                    XmlNode node = xmlDocument.SelectSingleNode("TemplateData");
                    if (node == null)
                    {
                        return checkList;
                    }
                    foreach (XmlNode item1 in node.ChildNodes)
                    {
                        if (item1.Name.Equals("CheckList"))
                        {
                            foreach (XmlNode item2 in item1.ChildNodes)
                            {
                                if (item2.Attributes.GetNamedItem("item_code") != null && !string.IsNullOrEmpty(Convert.ToString(item2.Attributes["item_code"].Value)))
                                {
                                    checkList.Add(item2.Attributes["item_code"].Value);
                                }
                            }
                        }
                    }
                    return checkList;
                }
            }
            xmlDocument.Load(IntelligentPath);
            XmlNode node1 = xmlDocument.SelectSingleNode("IntelligentData");
            if (node1 == null)
            {
                return checkList;
            }
            foreach (XmlNode item1 in node1.ChildNodes)
            {
                if (item1.Name.Equals("CheckList"))
                {
                    foreach (XmlNode item2 in item1.ChildNodes)
                    {
                        // Every child of a CheckList is read for item_code without a null check.
                        // This list is sent as the assess item codes in both remote requests.
                        checkList.Add(item2.Attributes["item_code"].Value);
                    }
                }
            }
            return checkList;
        }

        public string GetReviewStandard(TorveRex.Bizlogic.EntityPro.BSCheckInfo checkInfo, string chkItemName)
        {
            string reviewStandard = "";
            // checkInfo is the parameter here, not the field, for the closed-project template
            // path.
            string pbzbPath = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.PbzbPath : checkInfo.ZBTemplatePath + @"\Template.bpzb";
            if (File.Exists(pbzbPath))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(pbzbPath);
                // The first item whose item_name equals chkItemName exactly (case-sensitive) wins.
                // Its reviewStandard attribute must exist. The result is "" when the template is
                // missing or nothing matches.
                XmlNodeList temList = xmlDocument.SelectNodes("TemplateData/CheckList/items/item");
                foreach (XmlNode item1 in temList)
                {
                    if (item1.Attributes["item_name"].Value.Equals(chkItemName))
                    {
                        reviewStandard = item1.Attributes["reviewStandard"].Value;
                        break;
                    }
                }
            }
            return reviewStandard;
        }

        /// <summary>
        /// 获取响应的投标文件各项值
        /// </summary>
        /// <param name="IntelligentPath"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetBidDataByPSType(string IntelligentPath)
        {
            Dictionary<string, string> checkList = new Dictionary<string, string>();
            XmlDocument xmlDocument = new XmlDocument();
            // IntelligentPath must exist, since there is no template fallback here and Load throws
            // for a missing file.
            xmlDocument.Load(IntelligentPath);
            XmlNode node = xmlDocument.SelectSingleNode("IntelligentData/BidData");
            if (node == null)
            {
                return checkList;
            }
            //暂时兼容之前模板的数据
            foreach (XmlNode item1 in node.ChildNodes)
            {
                // Every BidData child except TenderName and TenderPrice becomes a
                // name-to-inner-text entry. Two children with the same name make Add throw.
                if (!item1.Name.Equals("TenderName") && !item1.Name.Equals("TenderPrice"))
                {
                    checkList.Add(item1.Name, item1.InnerText);
                }
            }
            return checkList;
        }

        /// <summary>
        /// 初始化请求客户端
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        public TorveRex.Bizlogic.EntityPro.CalculateInfo InitCalculateInfo(CheckParams checkParams)
        {
            // Assembles the calculation request: one assess item per check code, bid data from the
            // XML, and one tender entry combining OCR data with values taken from the bid file.
            Dictionary<string, string> checkList = GetAllIntelligentCheck(checkParams.IntelligentXML);
            TorveRex.Bizlogic.EntityPro.CalculateInfo calculateInfo = new TorveRex.Bizlogic.EntityPro.CalculateInfo();
            calculateInfo.bidSectionGuid = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid : checkParams.ZBGuid;
            calculateInfo.period = "";
            calculateInfo.bidData = GetBidDataByPSType(checkParams.IntelligentXML);
            // GetOcrjsonData refills OcrDataList as a side effect. Its DanWeiGuid becomes the
            // tenderGuid, which is "" when OcrInfo.xml holds no DanWei entry.
            TorveRex.Bizlogic.EntityPro.HyChooseInfo hyChooseInfo = GetOcrjsonData(checkParams);
            List<TorveRex.Bizlogic.EntityPro.TenderList> lists = new List<TorveRex.Bizlogic.EntityPro.TenderList>();
            TorveRex.Bizlogic.EntityPro.TenderList tenderList = new TorveRex.Bizlogic.EntityPro.TenderList();
            tenderList.tenderGuid = hyChooseInfo.DanWeiGuid;
            tenderList.tenderName = TBContext.BSCheckProResult.TBDW;
            // GetKBInfo seeds all eight keys, so the indexers below cannot miss unless an override
            // drops a key.
            Dictionary<string, string> kbInfo = GetKBInfo(checkParams);

            TorveRex.Bizlogic.EntityPro.TenderDate tenderData = new TorveRex.Bizlogic.EntityPro.TenderDate();
            tenderData.TenderName = kbInfo["投标文件名称"];
            tenderData.TenderPrice = kbInfo["投标最终总报价"];
            tenderData.ConstructPeriod = kbInfo["添入标书里的工期"];
            tenderData.ConstructPeriodAttribute = kbInfo["添入标书里的工期_单位"];
            tenderData.BidOpenTime = kbInfo["填入标书里的提交时间"];
            tenderData.ConstructionQuality = kbInfo["添入标书里质量（经济标里的数据）"];
            tenderData.PMName = kbInfo["添入标书里的项目经理（经济标里的数据）"];
            tenderData.IsSyncHonest = kbInfo["是否同步分公司信用分（经济标里的数据）"];
            tenderList.tenderData = tenderData;
            tenderList.subjectData = hyChooseInfo.OcrjsonData;
            lists.Add(tenderList);
            calculateInfo.tenderList = lists;
            calculateInfo.isRestart = "";
            List<TorveRex.Bizlogic.EntityPro.AssessItems> assessItemsList = new List<TorveRex.Bizlogic.EntityPro.AssessItems>();
            // Only the codes (dictionary keys) are sent, each with an empty period. The names or
            // standards in the values are not used here.
            foreach (var item in checkList)
            {
                TorveRex.Bizlogic.EntityPro.AssessItems items = new TorveRex.Bizlogic.EntityPro.AssessItems();
                items.assessItemCode = item.Key;
                items.period = "";
                assessItemsList.Add(items);
            }
            calculateInfo.assessItems = assessItemsList;

            return calculateInfo;
        }

        /// <summary>
        /// 调用SaaS接口获取评分点信息并计算检查结果
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        public bool InvokeCPCalculateService(CheckParams checkParams)
        {
            // New GUIDs are made for every call. Earlier results therefore cannot be tied to this
            // request, and every row built below shares these ids.
            TenderGuid = Guid.NewGuid().ToString();
            OperateUserGuid = Guid.NewGuid().ToString();
            string dataKey = Guid.NewGuid().ToString();
            try
            {
                MinonorRentarenSClient client = new MinonorRentarenSClient();
                TPAssistBidPFDRequest pfdRequest = new TPAssistBidPFDRequest();
                ArrayList assessItemCodes = GetAllIntelligentCheckToList(checkParams.IntelligentXML);
                string bidSectionGuid = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid : checkParams.ZBGuid;
                // Both requests use BasicDB.IntelligentAuthcode of checkParams.FuncCode as the
                // project id, and the same ArrayList of item codes.
                pfdRequest.setProjectguid(TBContext.FuncContext[checkParams.FuncCode].BasicDB.IntelligentAuthcode);
                pfdRequest.setAssessitemcode(assessItemCodes);
                MinonorRentarenSObject pfdResult = client.getPFDInfo(pfdRequest);
                // Header code "200" means success. Otherwise the header text is logged and false
                // returned without the second call.
                if (pfdResult.getHeader().getCode() == "200")
                {
                    // The formula items drive both payloads: getStructureData builds the OCR-based
                    // subjects and getQuantumatomevalData the input values, each serialized to
                    // JSON.
                    List<EntityPro.FormualItemData> formualItems = JSONHelper.DeserializeObject<List<EntityPro.FormualItemData>>(Convert.ToString(pfdResult.getTpassistBidPFDObject().getPFDInfo()));
                    string structureData = JSONHelper.JsonSerializer(getStructureData(checkParams, formualItems));
                    string atomevalData = JSONHelper.JsonSerializer(getQuantumatomevalData(checkParams, formualItems));
                    TPAssistBidCalRequest calRequest = new TPAssistBidCalRequest();
                    calRequest.setDatakey(dataKey);
                    calRequest.setProjectguid(TBContext.FuncContext[checkParams.FuncCode].BasicDB.IntelligentAuthcode);
                    calRequest.setBidsectionguid(bidSectionGuid);
                    calRequest.setTenderguid(TenderGuid);
                    calRequest.setAssessitemcode(assessItemCodes);
                    calRequest.setAssessstructuredata(structureData);
                    calRequest.setAssessatomevaldata(atomevalData);
                    MinonorRentarenSObject calResult = client.calFormualData(calRequest);
                    if (calResult.getHeader().getCode() == "200")
                    {
                        string data = calResult.getTpassistBidCalObject().getData();
                        // The result is stored only on success. InvokeAssessItemResultService then
                        // turns it into MarkList entries without another request.
                        calformualdataResult = JSONHelper.DeserializeObject<EntityPro.CalformualdataResult>(data);
                        return true;
                    }
                    string calMsg = "调用智能检测计算接口失败：";
                    calMsg += calResult.getHeader().getText();
                    Golobal.Log.Error(calMsg);
                    return false;
                }
                string pfdMsg = "获取评分点信息失败：";
                pfdMsg += pfdResult.getHeader().getText();
                Golobal.Log.Error(pfdMsg);
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a deserializer or a payload builder, is logged
                // and reported as false.
                string msg = "调用智能检测接口异常：";
                msg += ex.Message;
                Golobal.Log.Error(msg);
                return false;
            }
        }

        /// <summary>
        /// 获取结构化数据
        /// </summary>
        /// <param name="checkParams"></param>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public List<EntityPro.StructureData> getStructureData(CheckParams checkParams, List<EntityPro.FormualItemData> listItem)
        {
            List<EntityPro.StructureData> structureList = new List<EntityPro.StructureData>();
            string zhengType = "";
            string addedTypes = "";
            foreach (EntityPro.FormualItemData item in listItem)
            {
                // Only items with a non-empty tenderattr count. Each new ZhengType is expanded
                // once by GetDetailZheng, using the scannedattrdesc of its first item.
                zhengType = item.ZhengType;
                // The already-seen test is a substring search on the concatenated types. A type
                // whose text appears anywhere in the earlier types (e.g. "ZS" after "ZS01") counts
                // as already added.
                if (!string.IsNullOrEmpty(Convert.ToString(item.tenderattr)) && !addedTypes.Contains(zhengType))
                {
                    addedTypes += zhengType;
                    structureList.AddRange(GetDetailZheng(checkParams, zhengType, item.scannedattrdesc, listItem));
                }
            }
            return structureList;
        }

        /// <summary>
        /// 获取证件主类型
        /// </summary>
        /// <param name="ZhengType"></param>
        /// <returns></returns>
        public string getZhengMainType(string ZhengType)
        {
            string mainType = ZhengType;
            // Cuts at the last '_' (if it is past position 0), then drops two more characters.
            // "ABC01_2" gives "ABC01" and then "ABC"; "XYZ12" gives "XYZ". A remainder shorter
            // than 2 characters makes Substring throw.
            int index = mainType.LastIndexOf('_');
            if (index > 0)
            {
                mainType = mainType.Substring(0, index);
            }
            mainType = mainType.Substring(0, mainType.Length - 2);
            return mainType;
        }

        /// <summary>
        /// 获取证件明细
        /// </summary>
        public List<EntityPro.StructureData> GetDetailZheng(CheckParams checkParams, string subjectCode, string scannedattrdesc, List<EntityPro.FormualItemData> listItem)
        {
            List<EntityPro.StructureData> structureList = new List<EntityPro.StructureData>();
            // OCR results are read from OcrInfo.xml in the bid file's temp folder. A missing file
            // gives an empty list with no default entry.
            string ocrXmlPath = checkParams.tbInfo.TmpPath + "\\OcrInfo.xml";
            if (File.Exists(ocrXmlPath))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(ocrXmlPath);
                XmlNode rootNode = xmlDocument.SelectSingleNode("Data/ZhengList");
                if (rootNode == null)
                {
                    return structureList;
                }
                foreach (XmlNode typeNode in rootNode.ChildNodes)
                {
                    // The type node is matched by the main type of subjectCode and the ZhengItem
                    // by the full code. Both nodes need a code attribute.
                    if (typeNode != null && typeNode.Attributes["code"].Value == getZhengMainType(subjectCode))
                    {
                        foreach (XmlNode childNode in typeNode.ChildNodes)
                        {
                            if (childNode != null)
                            {
                                foreach (XmlNode zhengNode in childNode.SelectNodes("ZhengItem"))
                                {
                                    if (zhengNode != null && zhengNode.Attributes["code"].Value == subjectCode)
                                    {
                                        // One structure row is created per child of the matched
                                        // ZhengItem, each child's fileguid attribute serving as
                                        // the attachment id.
                                        foreach (XmlNode fileNode in zhengNode)
                                        {
                                            EntityPro.StructureData structureData = new EntityPro.StructureData();
                                            structureData.attachGuid = fileNode.Attributes["fileguid"].Value;
                                            structureData.subjectDataGuid = Guid.NewGuid().ToString();
                                            structureData.subjectCode = subjectCode;
                                            structureData.subjectType = "subject";
                                            structureData.subjectName = zhengNode.Attributes["name"].Value;
                                            structureData.operateUserGuid = OperateUserGuid;
                                            structureData.templateNum = "";
                                            structureData.attrData = GetattrData(checkParams, subjectCode, listItem, structureData.attachGuid);
                                            structureList.Add(structureData);
                                        }
                                        // An item with no content still yields one row with an
                                        // empty attachment id, so the service receives the
                                        // subject.
                                        if (zhengNode.InnerText == "")
                                        {
                                            EntityPro.StructureData emptyData = new EntityPro.StructureData();
                                            emptyData.attachGuid = "";
                                            emptyData.subjectDataGuid = Guid.NewGuid().ToString();
                                            emptyData.subjectCode = subjectCode;
                                            emptyData.subjectType = "subject";
                                            emptyData.subjectName = zhengNode.Attributes["name"].Value;
                                            emptyData.operateUserGuid = OperateUserGuid;
                                            emptyData.templateNum = "";
                                            emptyData.attrData = GetattrData(checkParams, subjectCode, listItem, "");
                                            structureList.Add(emptyData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // When nothing matched, one default row named after scannedattrdesc is sent, so
                // every requested type is represented.
                if (structureList.Count == 0)
                {
                    EntityPro.StructureData defaultData = new EntityPro.StructureData();
                    defaultData.attachGuid = "";
                    defaultData.subjectDataGuid = Guid.NewGuid().ToString();
                    defaultData.subjectCode = subjectCode;
                    defaultData.subjectType = "subject";
                    defaultData.subjectName = scannedattrdesc;
                    defaultData.operateUserGuid = OperateUserGuid;
                    defaultData.templateNum = "";
                    defaultData.attrData = GetattrData(checkParams, subjectCode, listItem, "");
                    structureList.Add(defaultData);
                }
            }
            return structureList;
        }

        /// <summary>
        /// 获取证件属性数据
        /// </summary>
        public List<EntityPro.attrData> GetattrData(CheckParams checkParams, string subjectCode, List<EntityPro.FormualItemData> listItem, string fileGuid)
        {
            List<EntityPro.attrData> attrList = new List<EntityPro.attrData>();
            string addedAttrs = "";
            // Takes one attribute per distinct scannedattr of this subject, using the same
            // substring-based seen test as getStructureData.
            foreach (EntityPro.FormualItemData item in listItem)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(item.tenderattr)) && item.ZhengType == subjectCode && !addedAttrs.Contains(item.scannedattr))
                {
                    addedAttrs += item.scannedattr;
                    EntityPro.attrData attr = new EntityPro.attrData();
                    attr.subAttrDataGuid = Guid.NewGuid().ToString();
                    attr.keyname = item.scannedattr;
                    attr.keynamedesc = item.scannedattrdesc;
                    // Each attribute value reloads OcrInfo.xml through GetOcrjsonDataValue, so the
                    // file is parsed once per attribute per structure row.
                    attr.markvalue = GetOcrjsonDataValue(checkParams, subjectCode, fileGuid, item.scannedattr);
                    attrList.Add(attr);
                }
            }
            return attrList;
        }

        /// <summary>
        /// 获取OCR识别的属性值
        /// </summary>
        public virtual string GetOcrjsonDataValue(CheckParams checkParams, string subjectCode, string fileGuid, string keyname)
        {
            string ocrXmlPath = checkParams.tbInfo.TmpPath + "\\OcrInfo.xml";
            if (File.Exists(ocrXmlPath))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(ocrXmlPath);
                XmlNode rootNode = xmlDocument.SelectSingleNode("Data/ZhengList");
                if (rootNode == null)
                {
                    return "";
                }
                foreach (XmlNode typeNode in rootNode.ChildNodes)
                {
                    // Only OcrJsonData under the subject's main-type node is searched. The first
                    // OCR record whose FileGuid equals fileGuid decides the result.
                    if (typeNode.Attributes["code"].Value == getZhengMainType(subjectCode))
                    {
                        foreach (XmlNode childNode in typeNode.ChildNodes)
                        {
                            XmlNode ocrNode = childNode.SelectSingleNode("OcrJsonData");
                            if (ocrNode != null)
                            {
                                foreach (XmlNode jsonNode in ocrNode.ChildNodes)
                                {
                                    string ocrJson = ComFunction.RestoreEscapeCharacter(jsonNode.InnerText);
                                    EntityPro.OcrData ocrData = DeserializeOcrJsonData(ocrJson);
                                    if (ocrData.FileGuid == fileGuid)
                                    {
                                        // keyname must match a public property of ColumnData
                                        // exactly (GetProperty is case-sensitive). A missing
                                        // property keeps the search going, and "" is returned when
                                        // nothing matches.
                                        PropertyInfo property = ocrData.ColumnData.GetType().GetProperty(keyname);
                                        if (property != null)
                                        {
                                            return Convert.ToString(property.GetValue(ocrData.ColumnData));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 获取原子评价数据
        /// </summary>
        public List<EntityPro.QuantumatomevalData> getQuantumatomevalData(CheckParams checkParams, List<EntityPro.FormualItemData> listItem)
        {
            List<EntityPro.QuantumatomevalData> atomevalList = new List<EntityPro.QuantumatomevalData>();
            Dictionary<string, string> inputParams = GetInputParamInfo(checkParams);
            foreach (EntityPro.FormualItemData item in listItem)
            {
                // One entry per formula item with a tenderattr, with no duplicate removal, unlike
                // the structure data, so each assess item keeps its own row.
                if (!string.IsNullOrEmpty(Convert.ToString(item.tenderattr)))
                {
                    EntityPro.QuantumatomevalData atomeval = new EntityPro.QuantumatomevalData();
                    atomeval.assessItemCode = item.assessItemCode;
                    atomeval.assessType = item.atomformulacalctype;
                    atomeval.atomFormulaCode = item.atomformulacode;
                    atomeval.bidSectionGuid = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid : checkParams.ZBGuid;
                    atomeval.tenderGuid = TenderGuid;
                    // tenderattr must be one of the keys filled by GetInputParamInfo, or the
                    // indexer throws KeyNotFoundException.
                    atomeval.inputParam = inputParams[item.tenderattr];
                    atomevalList.Add(atomeval);
                }
            }
            return atomevalList;
        }

        /// <summary>
        /// 获取投标文件中的输入参数
        /// </summary>
        public virtual Dictionary<string, string> GetInputParamInfo(CheckParams checkParams)
        {
            // Sixteen English keys are seeded with "" so that lookups by tenderattr find them.
            // Keys that no row below sets are sent empty.
            Dictionary<string, string> inputParams = new Dictionary<string, string>();
            inputParams.Add("BidSectionName", "");
            inputParams.Add("TenderName", "");
            inputParams.Add("TenderUnit", "");
            inputParams.Add("LegalPerson", "");
            inputParams.Add("ProjectLeader", "");
            inputParams.Add("TenderPrice", "");
            inputParams.Add("TaxRate", "");
            inputParams.Add("Discount", "");
            inputParams.Add("SafetyFee", "");
            inputParams.Add("ProvisionalSum", "");
            inputParams.Add("TechLeader", "");
            inputParams.Add("PMName", "");
            inputParams.Add("IsSyncHonest", "");
            inputParams.Add("BidOpenTime", "");
            inputParams.Add("BidName", "");
            inputParams.Add("Remark", "");
            // Any extension row of type "1" sets BidOpenTime, and the last such row wins. KbInfor
            // rows below can overwrite it.
            foreach (DataRowView item in checkParams.tbInfo.GetTBExtInfo())
            {
                if (item["type"].ToString() == "1")
                {
                    inputParams["BidOpenTime"] = item["Val"].ToString();
                }
            }
            foreach (DataRow item in checkParams.tbInfo.KbInfor.Rows)
            {
                // Each row is matched first by its member text and then by its klcode, so for the
                // same row a klcode match is applied last. Later rows overwrite earlier ones.
                switch (item["member"].ToString())
                {
                    case "标段名称":
                        inputParams["BidName"] = item["Val"].ToString();
                        inputParams["TenderName"] = item["Val"].ToString();
                        break;
                    case "投标报价":
                    case "投标总价":
                        inputParams["TenderPrice"] = item["Val"].ToString();
                        break;
                    case "工期":
                        // The period value and its unit (the fz column) are stored under Chinese
                        // keys that are not among the seeded English ones.
                        inputParams["添入标书里的工期"] = item["Val"].ToString();
                        inputParams["添入标书里的工期_单位"] = item["fz"].ToString();
                        break;
                    case "提交时间":
                        inputParams["BidOpenTime"] = item["Val"].ToString();
                        break;
                    case "质量承诺":
                        inputParams["添入标书里质量（经济标里的数据）"] = item["Val"].ToString();
                        break;
                    case "项目经理":
                        inputParams["PMName"] = item["Val"].ToString();
                        break;
                    case "是否联动社保信用分":
                        inputParams["IsSyncHonest"] = item["Val"].ToString();
                        break;
                }
                switch (item["klcode"].ToString().ToLower())
                {
                    case "tbwjmc":
                        inputParams["BidName"] = item["Val"].ToString();
                        inputParams["TenderName"] = item["Val"].ToString();
                        break;
                    case "tbzbj":
                        inputParams["TenderPrice"] = item["Val"].ToString();
                        break;
                    case "gq":
                        inputParams["添入标书里的工期"] = item["Val"].ToString();
                        inputParams["添入标书里的工期_单位"] = item["fz"].ToString();
                        break;
                    // klcode "tjsj" fills a separate Chinese key, while member "提交时间" fills
                    // BidOpenTime. The two sources therefore end up in different entries.
                    case "tjsj":
                        inputParams["填入标书里的提交时间"] = item["Val"].ToString();
                        break;
                    case "zl":
                        inputParams["添入标书里质量（经济标里的数据）"] = item["Val"].ToString();
                        break;
                    case "xmjl":
                        inputParams["PMName"] = item["Val"].ToString();
                        break;
                }
            }
            return inputParams;
        }

        /// <summary>
        /// 初始化检查结果请求参数
        /// </summary>
        public TorveRex.Bizlogic.EntityPro.AssessitemResult InitAssessitemResult(CheckParams checkParams)
        {
            // Builds the verdict request for subject items. operateUserGuid is sent as "", not the
            // OperateUserGuid field.
            TorveRex.Bizlogic.EntityPro.AssessitemResult assessitemResult = new TorveRex.Bizlogic.EntityPro.AssessitemResult
            {
                bidSectionGuid = TBContext.IsOpened && !HomePageQB ? TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid : checkParams.ZBGuid,
                period = "",
                itemType = "subject",
                operateUserGuid = ""
            };
            // The tender is identified by the DanWei GUID from OCR data. Calling GetOcrjsonData
            // refills OcrDataList again.
            TorveRex.Bizlogic.EntityPro.HyChooseInfo hyChooseInfo = GetOcrjsonData(checkParams);
            assessitemResult.tenderGuid = hyChooseInfo.DanWeiGuid;
            return assessitemResult;
        }

        /// <summary>
        /// 获取OCR识别数据
        /// </summary>
        public TorveRex.Bizlogic.EntityPro.HyChooseInfo GetOcrjsonData(CheckParams checkParams)
        {
            // OcrDataList is replaced before the file is read, so a missing OcrInfo.xml leaves it
            // empty rather than stale.
            OcrDataList = new List<EntityPro.OcrData>();
            TorveRex.Bizlogic.EntityPro.HyChooseInfo hyChooseInfo = new TorveRex.Bizlogic.EntityPro.HyChooseInfo();
            hyChooseInfo.DanWeiGuid = "";
            hyChooseInfo.OcrjsonData = new List<object>();
            hyChooseInfo.DeserializedOcrjsonData = new List<EntityPro.OcrData>();
            string ocrXmlPath = checkParams.tbInfo.TmpPath + "\\OcrInfo.xml";
            if (File.Exists(ocrXmlPath))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(ocrXmlPath);
                XmlNode rootNode = xmlDocument.SelectSingleNode("Data/ZhengList");
                if (rootNode == null)
                {
                    return hyChooseInfo;
                }
                foreach (XmlNode typeNode in rootNode.ChildNodes)
                {
                    // Only the "DanWei" type node supplies the unit GUID, taken from the text
                    // before the first ★. "G1★Name" gives "G1", and text without ★ gives "".
                    if (typeNode.Attributes["code"].Value == "DanWei")
                    {
                        XmlNode danWeiNode = typeNode.SelectSingleNode("DanWeiInfo");
                        if (danWeiNode != null)
                        {
                            hyChooseInfo.DanWeiGuid = "";
                            if (danWeiNode.InnerText.Contains("★"))
                            {
                                hyChooseInfo.DanWeiGuid = danWeiNode.InnerText.Split('★')[0];
                            }
                        }
                    }
                    // OCR records are gathered from every type node, DanWei included. The restored
                    // raw JSON goes to OcrjsonData and the parsed form to both
                    // DeserializedOcrjsonData and OcrDataList.
                    if (typeNode.HasChildNodes)
                    {
                        foreach (XmlNode childNode in typeNode.ChildNodes)
                        {
                            XmlNode ocrNode = childNode.SelectSingleNode("OcrJsonData");
                            if (ocrNode != null)
                            {
                                foreach (XmlNode jsonNode in ocrNode.ChildNodes)
                                {
                                    string ocrJson = ComFunction.RestoreEscapeCharacter(jsonNode.InnerText);
                                    hyChooseInfo.OcrjsonData.Add(ocrJson);
                                    EntityPro.OcrData ocrData = DeserializeOcrJsonData(ocrJson);
                                    hyChooseInfo.DeserializedOcrjsonData.Add(ocrData);
                                    OcrDataList.Add(ocrData);
                                }
                            }
                        }
                    }
                }
                return hyChooseInfo;
            }
            return hyChooseInfo;
        }

        /// <summary>
        /// 解析OCR返回的JSON数据
        /// </summary>
        public EntityPro.OcrData DeserializeOcrJsonData(string OcrJson)
        {
            EntityPro.OcrData ocrData = new EntityPro.OcrData();
            // The outer JSON is parsed outside the try, so malformed input throws to the caller
            // instead of yielding ResultCode "0".
            EntityPro.OcrJsonData jsonData = JSONHelper.DeserializeObject<EntityPro.OcrJsonData>(OcrJson);
            ocrData.FileGuid = jsonData.fileguid;
            string result = jsonData.result;
            try
            {
                // An ocrredata value starting with "error" is reported as failure with that text,
                // and nothing further is parsed.
                if (jsonData.ocrredata != null && jsonData.ocrredata.StartsWith("error"))
                {
                    ocrData.ResultCode = "0";
                    ocrData.ResultText = jsonData.ocrredata.ToString();
                    return ocrData;
                }
                // The record can carry its payload under corredata. It is used only when ocrredata
                // is absent.
                if (jsonData.corredata != null && jsonData.ocrredata == null)
                {
                    jsonData.ocrredata = jsonData.corredata;
                }
                if (jsonData.ocrredata != null)
                {
                    // When ocrredata is a JSON object with a "data" key, that value replaces
                    // result as the text parsed below.
                    Dictionary<string, object> ocrDic = JSONHelper.DeserializeObject<Dictionary<string, object>>(jsonData.ocrredata);
                    if (ocrDic.ContainsKey("data"))
                    {
                        result = ocrDic["data"].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(result))
                {
                    Dictionary<string, object> resultDic = JSONHelper.DeserializeObject<Dictionary<string, object>>(result);
                    // A "status" object supplies the result code and text. Without resultcode the
                    // record returns with both unset, and a missing resulttext throws into the
                    // outer catch.
                    if (resultDic.ContainsKey("status"))
                    {
                        Dictionary<string, object> statusDic = JSONHelper.DeserializeObject<Dictionary<string, object>>(resultDic["status"].ToString());
                        if (!statusDic.ContainsKey("resultcode"))
                        {
                            return ocrData;
                        }
                        ocrData.ResultCode = statusDic["resultcode"].ToString();
                        ocrData.ResultText = statusDic["resulttext"].ToString();
                    }
                    else
                    {
                        try
                        {
                            // A result without status is read as column data and marked "1". A
                            // parse failure here is marked "0".
                            ocrData.ColumnData = JSONHelper.DeserializeObject<EntityPro.OcrJsonColumnData>(result);
                            ocrData.ResultCode = "1";
                            ocrData.ResultText = "";
                            return ocrData;
                        }
                        catch
                        {
                            ocrData.ResultCode = "0";
                            ocrData.ResultText = "OCR数据解析失败";
                            return ocrData;
                        }
                    }
                }
                // Reached after the status branch, or when result is empty. ColumnData is then
                // parsed from ocrredata itself, and the result codes are not changed.
                if (!string.IsNullOrEmpty(jsonData.ocrredata))
                {
                    ocrData.ColumnData = JSONHelper.DeserializeObject<EntityPro.OcrJsonColumnData>(jsonData.ocrredata);
                }
            }
            catch (Exception)
            {
                // Any failure in the steps above gives ResultCode "0" with a fixed message. The
                // FileGuid set earlier is kept.
                ocrData.ResultCode = "0";
                ocrData.ResultText = "OCR数据解析失败";
                return ocrData;
            }
            return ocrData;
        }

        /// <summary>
        /// 清单子项值替换映射
        /// </summary>
        private static readonly Dictionary<string, string> GC_Item_Mapping = new Dictionary<string, string>()
        {
            {"PSXF010069","资格承诺函"},
            {"PSXF010072","资格承诺函"},
            {"PSXF010070","工期"},
            {"PSXF010071","资格承诺函"},
            {"PSXF010081","资格承诺函"},
            {"PSXF010036","印章、签字、盖章"},
            {"PSXF010037","印章、签字、盖章"},
            {"PSXF010038","印章、签字、盖章"},
            {"PSXF012044","印章、签字、盖章"},
            {"PSXF020040","印章、签字、盖章"},
            {"PSXF010075","施工项目"},
            {"PSXF010076","施工项目"},
            {"PSXF010078","施工项目"},
            {"PSXF010077","施工项目"},
            {"PSXF010079","施工项目"},
            {"PSXF010080","施工项目"},
            {"PSXF012010","财务报表"},
            {"PSXF012011","财务报表"},
            {"PSXF020005","投标单位关联关系承诺函"},
            {"PSXF020036","投标函内容完整性检查函"},
            {"PSXF020017","投标函内容完整性检查函"},
            {"PSXF020038","投标函内容完整性检查函"},
        };

        public virtual Dictionary<string, string> GetKBInfo(CheckParams checkParams)
        {
            // All eight Chinese keys are seeded with "" so InitCalculateInfo can index them
            // without a check.
            Dictionary<string, string> kbInfo = new Dictionary<string, string>();
            kbInfo.Add("投标文件名称", "");
            kbInfo.Add("投标最终总报价", "");
            kbInfo.Add("添入标书里的工期", "");
            kbInfo.Add("添入标书里的工期_单位", "");
            kbInfo.Add("填入标书里的提交时间", "");
            kbInfo.Add("添入标书里质量（经济标里的数据）", "");
            kbInfo.Add("添入标书里的项目经理（经济标里的数据）", "");
            kbInfo.Add("是否同步分公司信用分（经济标里的数据）", "");
            DataView dataView = checkParams.tbInfo.GetTBExtInfo();
            // Type "1" extension rows give the submit time, and KbInfor rows below can overwrite
            // it.
            foreach (DataRowView item in dataView)
            {
                if (item["type"].ToString() == "1")
                {
                    kbInfo["填入标书里的提交时间"] = item["Val"].ToString();
                }
            }
            foreach (DataRow item in checkParams.tbInfo.KbInfor.Rows)
            {
                // Same member-then-klcode order as GetInputParamInfo, with later rows overwriting.
                // The credit-score flag is set only by member, as there is no klcode case for it.
                switch (item["member"].ToString())
                {
                    case "标段名称":
                        kbInfo["投标文件名称"] = item["Val"].ToString();
                        break;
                    case "投标报价":
                    case "投标总价":
                        kbInfo["投标最终总报价"] = item["Val"].ToString();
                        break;
                    case "工期":
                        kbInfo["添入标书里的工期"] = item["Val"].ToString();
                        kbInfo["添入标书里的工期_单位"] = item["fz"].ToString();
                        break;
                    case "提交时间":
                        kbInfo["填入标书里的提交时间"] = item["Val"].ToString();
                        break;
                    case "质量承诺":
                        kbInfo["添入标书里质量（经济标里的数据）"] = item["Val"].ToString();
                        break;
                    case "项目经理":
                        kbInfo["添入标书里的项目经理（经济标里的数据）"] = item["Val"].ToString();
                        break;
                    case "是否联动社保信用分":
                        kbInfo["是否同步分公司信用分（经济标里的数据）"] = item["Val"].ToString();
                        break;
                }
                switch (item["klcode"].ToString().ToLower())
                {
                    case "tbwjmc":
                        kbInfo["投标文件名称"] = item["Val"].ToString();
                        break;
                    case "tbzbj":
                        kbInfo["投标最终总报价"] = item["Val"].ToString();
                        break;
                    case "gq":
                        kbInfo["添入标书里的工期"] = item["Val"].ToString();
                        kbInfo["添入标书里的工期_单位"] = item["fz"].ToString();
                        break;
                    case "tjsj":
                        kbInfo["填入标书里的提交时间"] = item["Val"].ToString();
                        break;
                    case "zl":
                        kbInfo["添入标书里质量（经济标里的数据）"] = item["Val"].ToString();
                        break;
                    case "xmjl":
                        kbInfo["添入标书里的项目经理（经济标里的数据）"] = item["Val"].ToString();
                        break;
                }
            }
            return kbInfo;
        }

        /// <summary>
        /// 请求调用解密说明接口
        /// </summary>
        /// <returns></returns>
        public bool InvokeCalculateService(CheckParams checkParams)
        {
            // After the first attempt this returns true at once, even if that attempt failed.
            if (IsInvokeCalculateService)
            {
                return true;
            }
            // In intelligent-check mode the flag is set before the RentarenS call, so a failing
            // InvokeCPCalculateService is also not retried.
            if (TBContext.FuncContext[checkParams.FuncCode].BasicDB.IfIntelligentCheck)
            {
                IsInvokeCalculateService = true;
                return InvokeCPCalculateService(checkParams);
            }
            // The payload is built outside the try. A failure in InitCalculateInfo or its OCR
            // reading reaches the caller, and the flag is not set.
            string input = JSONHelper.JsonSerializer(InitCalculateInfo(checkParams));
            try
            {
                ReturnMsg jsonResult = JSONHelper.DeserializeObject<ReturnMsg>(ComFunction.InvokePost(TBContext.BasicDB.PB_CalculateUrl, input));
                // Success is read from status.success. A null reply or a false flag is logged with
                // the server text where available.
                if (jsonResult == null || !jsonResult.status.success)
                {
                    string msg = "调用开标智能检测接口失败";
                    if (jsonResult != null)
                    {
                        msg += jsonResult.status.text;
                    }
                    Golobal.Log.Error(msg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("调用开标智能检测接口异常", ex);
                return false;
            }
            finally
            {
                // Set in finally, so a failure or exception also blocks later attempts until
                // IntelligentCheckPrepare resets the flag.
                IsInvokeCalculateService = true;
            }
            return true;
        }

        /// <summary>
        /// 请求检查结果接口
        /// </summary>
        /// <returns></returns>
        public List<MarkList> InvokeAssessItemResultService(CheckParams checkParams)
        {
            if (IsInvokeAssessItemResultService)
            {
                // Returns the cached list, which can be null after a failed or thrown request.
                return markLists;
            }
            // Builds the verdicts locally from the RentarenS calculation result instead of posting
            // again. This only happens when InvokeCPCalculateService has filled
            // calformualdataResult.
            if (TBContext.FuncContext[checkParams.FuncCode].BasicDB.IfIntelligentCheck && calformualdataResult != null)
            {
                IsInvokeAssessItemResultService = true;
                markLists = new List<EntityPro.MarkList>();
                foreach (var item in calformualdataResult.assessreslut)
                {
                    EntityPro.MarkList markList = new EntityPro.MarkList();
                    markList.assessitemcode = item.assessItemCode;
                    // A service result of "0" becomes mark "1" and any other result becomes mark
                    // "0". status keeps the raw result, so "0" gives mark "1", status "0".
                    markList.mark = item.result == "0" ? "1" : "0";
                    markList.status = item.result;
                    List<EntityPro.Formuladetail> formuladetails = new List<EntityPro.Formuladetail>();
                    foreach(var atomItem in item.assessatomevalData)
                    {
                        EntityPro.Formuladetail formuladetail = new EntityPro.Formuladetail();
                        // code and subjectcode both take subjectcode, and moleculecode takes the
                        // atom's code.
                        formuladetail.code = atomItem.subjectcode;
                        formuladetail.keyname = atomItem.keyName;
                        formuladetail.moleculecode = atomItem.code;
                        formuladetail.name = atomItem.name;
                        formuladetail.result = atomItem.result;
                        formuladetail.subjectcode = atomItem.subjectcode;
                        formuladetail.subjectcodename = atomItem.subjectcodename;
                        formuladetails.Add(formuladetail);
                    }
                    markList.formuladetail = formuladetails;
                    markLists.Add(markList);
                }
                
                return markLists;
            }
            // The verdict request is built outside the try, so an error here reaches the caller
            // and the flag is not set.
            string assessitem = JSONHelper.JsonSerializer(InitAssessitemResult(checkParams));
            try
            {
                // The calculation payload is not posted here. It is only handed to
                // MergeNetCoreMarkList, whose results are merged over the server list.
                string checkParam = JSONHelper.JsonSerializer(InitCalculateInfo(checkParams));
                ReturnMsg jsonResult = JSONHelper.DeserializeObject<ReturnMsg>(ComFunction.InvokePost(TBContext.BasicDB.PB_AssessitemResultUrl, assessitem));
                if (jsonResult == null || !jsonResult.status.success)
                {
                    string msg = "调用开标智能检测-检查结果接口失败";
                    if (jsonResult != null)
                    {
                        msg += jsonResult.status.text;
                    }
                    Golobal.Log.Error(msg);
                    // On failure the list is cleared first, so MergeNetCoreMarkList takes its own
                    // list wholesale.
                    markLists = null;

                    MergeNetCoreMarkList(checkParam);
                    return markLists;
                }
                else
                {
                    // On success the server's verdicts come first, and MergeNetCoreMarkList then
                    // replaces any entry whose code it also returns.
                    markLists = jsonResult.custom.markList;
                    MergeNetCoreMarkList(checkParam);

                    return markLists;
                }
            }
            catch (Exception ex)
            {
                // Errors from the request or from the merge, such as a missing DLL, are logged and
                // null is returned.
                Golobal.Log.Error("调用开标智能检测-检查结果接口异常", ex);
                return null;
            }
            finally
            {
                // Set in finally, so any outcome counts as done and later calls return markLists
                // without a new request.
                IsInvokeAssessItemResultService = true;
            }
        }

        /// <summary>
        /// 调用NetCore的服务获取检查结果
        /// </summary>
        /// <param name="netCoreInputJson"></param>
        private void MergeNetCoreMarkList(string netCoreInputJson)
        {
            string dllPath = System.Windows.Forms.Application.StartupPath + "\\com.alvorio.netcore.api.dll"; //调用的dll路径
            // The DLL at the startup path is loaded with LoadFrom. The type and its
            // doIntercept(string) method are looked up by name and called on a fresh instance.
            Assembly asemmbly1 = Assembly.LoadFrom(dllPath);
            Type type = asemmbly1.GetType("com.alvorio.netcore.api.bll.NetCoreInterfaceService"); //反射加载dll中调用类的路径名
            MethodInfo method = type.GetMethod("doIntercept", new Type[] { typeof(string) }); //获取调用的方法
            object instance = Activator.CreateInstance(type);  //创建调用对象
            object[] parameters = new object[] { netCoreInputJson }; //输入参数
            // The returned JSON must deserialize to a ReturnMsg with custom.markList, or the code
            // below throws.
            var returnMsg = JSONHelper.DeserializeObject<ReturnMsg>((string)method.Invoke(instance, parameters));


            // With no local verdicts, the returned list is taken as it is.
            if (this.markLists == null || this.markLists.Count == 0)
            {
                this.markLists = returnMsg.custom.markList;
            }
            else
            {
                // Otherwise a returned entry replaces the local one with the same assessitemcode
                // and keeps its position. Codes not present locally are ignored. Local [A,B] with
                // returned [B',C] gives [A,B'].
                foreach (var itemIn in returnMsg.custom.markList)
                {
                    int posIndex = -1;
                    for(int i=0;i<this.markLists.Count;i++)
                    {
                        if(this.markLists[i].assessitemcode== itemIn.assessitemcode)
                        {
                            posIndex = i;
                            break;
                        }
                    }
                    if (posIndex != -1)
                    {
                        this.markLists[posIndex] = itemIn;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取标书的缓存tmp目录下的xml信息
        /// </summary>
        public virtual void ReadTBXmlInfo(string TBXmlPath, out string bsCreateGuid, out string bsJqm)
        {
            // Both outputs start as "" and stay so when the path is empty, the file is missing or
            // a node is absent.
            bsCreateGuid = "";
            bsJqm = "";
            if (!string.IsNullOrEmpty(TBXmlPath))
            {
                if (File.Exists(TBXmlPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(TBXmlPath);
                    XmlNode node = doc.SelectSingleNode("Data/File/FileAttr/BSCreateinfo/BSCreateguid"); //创建情况描述表标题文件夹
                    if (node != null)
                    {
                        // A node that exists but lacks a value attribute makes the indexer return
                        // null and .Value throw.
                        bsCreateGuid = node.Attributes["value"].Value;
                    }
                    XmlNode node2 = doc.SelectSingleNode("Data/File/FileAttr/TBFileinfo/bsjqm");
                    if (node2 != null)
                    {
                        bsJqm = node2.Attributes["value"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Shape that GetSignInfoList's JSON is deserialized into. CheckFaRenPDFSign reads only
        /// page, isIntegrity, cert.signer and ext.signtype.
        /// </summary>
        public class SignInfo
        {
            public string reason { get; set; }
            public position pos { get; set; }
            public certinfo cert { get; set; }
            public string location { get; set; }
            public string id { get; set; }
            /// <summary>
            /// Compared with the page numbers from InspectSealCountByPage to tie signatures to
            /// pages.
            /// </summary>
            public int page { get; set; }
            public string signid { get; set; }
            public string signImg { get; set; }
            /// <summary>
            /// Only signatures with isIntegrity true count as a present type "1" or "putOnRecord"
            /// signature. The signer test does not check it.
            /// </summary>
            public bool isIntegrity { get; set; }
            public string signdate { get; set; }
            public string org { get; set; }
            public string signature { get; set; }
            public extinfo ext { get; set; }
            public decimal imgwidth { get; set; }
            public decimal imgheight { get; set; }

            /// <summary>
            /// Coordinates are held as strings, and this page is a string while SignInfo.page is an
            /// int.
            /// </summary>
            public class position
            {
                public string page { get; set; }
                public string x { get; set; }
                public string y { get; set; }
            }

            public class certinfo
            {
                public string serialNumber { get; set; }
                public string base64Cert { get; set; }
                public string sigAlg { get; set; }
                /// <summary>
                /// CheckFaRenPDFSign flags a page when a signer here does not contain the bidder
                /// name TBDW as a substring.
                /// </summary>
                public string signer { get; set; }
            }

            public class extinfo
            {
                public string catype { get; set; }
                public string signMode { get; set; }
                public string org { get; set; }
                public string EP { get; set; }
                /// <summary>
                /// The checks test two values: "1" for the signature checks and "putOnRecord" for
                /// the stamp check. Any other value counts as neither.
                /// </summary>
                public string signtype { get; set; }
                public string signname { get; set; }
                public string signmethod { get; set; }
            }
        }
    }
}
