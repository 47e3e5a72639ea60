/*
 * Builds an in-memory XmData tree from XML input under the rules of config_import.xml, which
 * Initial loads into DicConfig as element name to category (Lb) plus key-to-attribute mappings. A
 * read streams the input with XmlTextReader and tracks open elements on stack_ele. At each mapped
 * start tag a category switch creates Dwgc or QingBiaoData records, while text inside a mapped
 * element fills that record's dictionary. SetAttrToData places records through cursor fields such
 * as curDw and curQd, and the *_Infinite methods, used when NewImport is "true", link each record
 * to its nearest open ancestor record. Each read resets these shared fields, a static counter caps
 * concurrent reads, and InitDelayData then resolves marker-prefixed values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    public class Import : DataBaseInterFace.IXml2Memery, DataBaseInterFace.IInit
    {
        #region 字段\属性
        /// <summary>
        /// Set to the path given to the path-based read methods each time one of them runs.
        /// </summary>
        private string filePath = "";
        /// <summary>
        /// Prefix for mapping values that are stored as-is and later replaced by sums in
        /// InitDelayData and CalData. Initial overrides the default only when the root element has
        /// a non-empty DwgcMark attribute.
        /// </summary>
        private string DwgcMark = "@";
        /// <summary>
        /// Prefix for mapping values that are stored as-is and later replaced through
        /// dataFun.GetKeyString in InitDelayData. Like DwgcMark, it keeps its default unless config
        /// gives a non-empty value.
        /// </summary>
        private string SpecialMark = "*";
        /// <summary>
        /// Size limit in megabytes, read as text from the config root and parsed with int.Parse at
        /// the start of every read. A non-numeric value makes int.Parse throw before the read's try
        /// block, so the exception goes to the caller.
        /// </summary>
        private string filethreshold;
        /// <summary>
        /// These four settings come straight from root attributes of config_import.xml and are only
        /// handed out through the Get* methods below. Nothing in this class reads their values.
        /// </summary>
        private string IsInitTemplateFl;
        private string IsInitDwgcTemplateFl;
        private string CsFl;
        private string GfFl;
        /// <summary>
        /// Open elements of the current read, top first. Only elements with an end tag are pushed,
        /// so each push is matched by a pop at the end tag of the same name.
        /// </summary>
        private Stack<ElementInfo> stack_ele = new Stack<ElementInfo>();
        /// <summary>
        /// Element name to its mapping. Dictionary.Add throws when config_import.xml holds two
        /// elements with the same name, and Initial's catch then returns false.
        /// </summary>
        private Dictionary<string, ConfigData_Import> DicConfig = new Dictionary<string, ConfigData_Import>();
        /// <summary>
        /// Same mapping objects as DicConfig, kept in the order they appear in the config file.
        /// </summary>
        private List<ConfigData_Import> ListConfig = new List<ConfigData_Import>();
        public string ClassName;
        /// <summary>
        /// Result of the current read. The ReadDataFromXml(Stream) path keeps an existing instance
        /// and adds to it, while ReadDataFromXsd and ReadDataFromXml_Infinite always start a new
        /// one.
        /// </summary>
        public XmData xmData;
        /// <summary>
        /// 表头节点定义
        /// </summary>
        private string zbxsd;
        private string tbxsd;
        private string kzjxsd;
        /// <summary>
        /// These three names are copied into Xmxx.DicData by ReadDataFromXsd(string) when
        /// isMultipleFiles is set.
        /// </summary>
        private string projectXsd;
        private string dwgcXsd;
        private string dxgcXsd;
        private string ZzjFyLb = string.Empty;
        /// <summary>
        /// Text flags holding "true" or "false", set by the *_cos categories in SetAttrToData.
        /// isQdFenBu and isCsFenBu choose whether *_cos records go to ListFbfx or ListCsxm, and
        /// isQdBT/isQdMx tell whether the last *_cos row was a header or a detail.
        /// </summary>
        private string isQdFenBu;
        private string isQdBT;
        private string isQdMx;
        private string isCsFenBu;
        /// <summary>
        /// "true" means the path given to ReadDataFromXml(string) is a folder that holds
        /// parentFileName plus sub-files named by each Dxgc/Dwgc FileName entry.
        /// </summary>
        private string isMultipleFiles;
        private string parentFileName;
        /// <summary>
        /// "true" sends ReadDataFromXml(Stream) to ReadDataFromXml_Infinite.
        /// </summary>
        private string isNewImport;
        /// <summary>
        /// Cursors into the tree being built. SetAttrToData creates records under them and
        /// SetDataEnd moves them back at end tags; every read sets them to null first.
        /// </summary>
        private Dwgc curDx;
        private Dwgc curDw;
        private QingBiaoData curQd;
        private QingBiaoData curDe;
        private QingBiaoData curCs;
        /// <summary>
        /// Depth baseline for the Fbcch value of Qdbt_Multi and Qdmx_Multi records. It is set only
        /// when a Qdbt_Multi arrives while ListFbfx is empty and is not reset between reads.
        /// </summary>
        private int Multi_Fbcch_Level = 0;
        /// <summary>
        /// Record whose fields, except Lb, are copied into each CsItem record created while it is
        /// set. Multi_QFID, MarkUp, JrgBtEx and Cs2BtEx set it, and their end tags clear it.
        /// </summary>
        private QingBiaoData LastData;
        /// <summary>
        /// Dictionary of the record just created by SetAttrToData. The read loop moves it into the
        /// element's ElementInfo.dic and clears it, so that text nodes inside the element fill that
        /// record.
        /// </summary>
        private Dictionary<string, string> curDic;
        private DataBaseInterFace.ClassLog Log;
        /// <summary>
        /// Folder of config_import.xml, kept so GetDynamicType can load Appendix.xml from the same
        /// place.
        /// </summary>
        private string configPath;
        /// <summary>
        /// Record most recently built by ReadData, and the value SetAttrToData_Infinite returns to
        /// the read loop as the element's data.
        /// </summary>
        private IDicData curMemdata;
        protected DataCommon dataFun = new DataCommon();
        /// <summary>
        /// Lock and counter shared by all instances. ThreadCount is the number of reads that hold a
        /// slot, and MaxThread_Mem, 1 unless a caller changes it, is the cap TakeReadSlot enforces.
        /// </summary>
        private static volatile object objforlock = new object();
        private static bool isRunning = false;
        private static volatile int ThreadCount = 0;
        public static volatile int MaxThread_Mem = 1;
        /// <summary>
        /// Rules from Appendix.xml, loaded once on first use through DynamicTypeList.
        /// </summary>
        private List<DynamicType> _DynamicTypeList;
        #endregion

        #region 初始化
        /// <summary>
        /// Reads config_import.xml through EncryptHelper.GetXmlStream. The root element fills the
        /// settings fields, and every other element becomes a ConfigData_Import whose attributes,
        /// minus eLb, form DicEleName. Returns false on any exception, and also at the first
        /// element without eLb; entries added before that point stay in DicConfig. DicConfig is
        /// never cleared here, so a second call on one instance throws on the first repeated name,
        /// and that call returns false.
        /// </summary>
        public bool Initial(string path, DataBaseInterFace.ClassLog log)
        {
            try
            {
                this.Log = log;
                this.dataFun.Log = log;
                log.MethodLog(path);
                this.configPath = path;
                using (XmlReader rdr = XmlReader.Create(DataBaseInterFace.EncryptHelper.GetXmlStream(Path.Combine(path, "config_import.xml"))))
                {
                    string name = "";
                    while (rdr.Read())
                    {
                        if (rdr.NodeType == XmlNodeType.Element)
                        {
                            name = rdr.Name;
                            // The root element carries settings only, so continue keeps it out of
                            // DicConfig.
                            if (name == "root")
                            {
                                this.zbxsd = rdr.GetAttribute("zbxsd");
                                this.tbxsd = rdr.GetAttribute("tbxsd");
                                this.kzjxsd = rdr.GetAttribute("kzjxsd");
                                this.projectXsd = rdr.GetAttribute("projectXsd");
                                this.dwgcXsd = rdr.GetAttribute("dwgcXsd");
                                this.dxgcXsd = rdr.GetAttribute("dxgcXsd");
                                this.isMultipleFiles = rdr.GetAttribute("isMultipleFiles");
                                this.parentFileName = rdr.GetAttribute("ParentFileName");
                                this.filethreshold = rdr.GetAttribute("FileThreshold");
                                this.isNewImport = rdr.GetAttribute("NewImport");
                                this.IsInitTemplateFl = rdr.GetAttribute("IsInitTemplateFl");
                                this.IsInitDwgcTemplateFl = rdr.GetAttribute("IsInitDwgcTemplateFl");
                                this.CsFl = rdr.GetAttribute("CsFl");
                                this.GfFl = rdr.GetAttribute("GfFl");
                                // The markers are replaced only by non-empty values, so a missing
                                // or blank attribute leaves the "@" and "*" defaults.
                                string dwgcmark = rdr.GetAttribute("DwgcMark");
                                if (!string.IsNullOrEmpty(dwgcmark))
                                {
                                    this.DwgcMark = dwgcmark;
                                }
                                string specialmark = rdr.GetAttribute("SpecialMark");
                                if (!string.IsNullOrEmpty(specialmark))
                                {
                                    this.SpecialMark = specialmark;
                                }
                                this.ClassName = rdr.GetAttribute("ClassName");
                                continue;
                            }
                            ConfigData_Import cfg = new ConfigData_Import();
                            cfg.ElementName = name;
                            // Every attribute, including eLb, is copied first. eLb is then moved
                            // into Lb so DicEleName holds only key-to-source mappings.
                            for (int i = 0; i < rdr.AttributeCount; i++)
                            {
                                rdr.MoveToAttribute(i);
                                cfg.DicEleName.Add(rdr.Name, rdr.Value);
                            }
                            if (cfg.DicEleName.ContainsKey("eLb"))
                            {
                                cfg.Lb = cfg.DicEleName["eLb"];
                                cfg.DicEleName.Remove("eLb");
                                DicConfig.Add(name, cfg);
                                ListConfig.Add(cfg);
                                continue;
                            }
                            // One element without eLb stops the whole load, and the elements after
                            // it are never read.
                            Log.WriteLog("config_import.xml中节点缺少eLb节点");
                            return false;
                        }
                    }
                }
                this.Log.WriteLog("config_import.xml配置读取完成");
                return true;
            }
            catch (Exception ex)
            {
                this.Log.WriteLog("读取config_import.xml异常:");
                this.Log.WriteLog(ex);
                return false;
            }
        }
        #endregion

        public string GetIsInitTemplateFl()
        {
            return IsInitTemplateFl;
        }
        public string GetIsInitDwgcTemplateFl()
        {
            return IsInitDwgcTemplateFl;
        }
        public string GetCsFl()
        {
            return CsFl;
        }
        public string GetGfFl()
        {
            return GfFl;
        }
        /// <summary>
        /// Matches the type case-insensitively: "zb" and "tb" return their own names, "kzj" and
        /// "bd" share kzjxsd, and any other value returns "". A null type throws at ToLower.
        /// </summary>
        public string GetXsdName(string type)
        {
            string type2 = "";
            switch (type.ToLower())
            {
                case "zb":
                    type2 = this.zbxsd;
                    break;
                case "tb":
                    type2 = this.tbxsd;
                    break;
                case "kzj":
                case "bd":
                    type2 = this.kzjxsd;
                    break;
            }
            return type2;
        }

        /// <summary>
        /// path可以是文件夹，也可以文件名
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public virtual XmData ReadDataFromXml(string path)
        {
            Log.MethodLog(path);
            Stopwatch watch = new Stopwatch();
            watch.Start();
            filePath = path;

            FileStream fstream = null;

            if (isMultipleFiles == "true")
            {
                fstream = new FileStream(Path.Combine(path, parentFileName), FileMode.Open, FileAccess.Read);
            }
            else
            {
                fstream = new FileStream(path, FileMode.Open, FileAccess.Read);
            }
            
            watch.Stop();
            Log.WriteLog("ReadDataFromXml 文件打开耗时:" + watch.ElapsedMilliseconds);
            // Goes through ReadDataFromXml(Stream), which picks the NewImport or the older reader.
            XmData result = ReadDataFromXml(fstream);

            if (isMultipleFiles == "true")
            {
                // The list is copied first because each sub-file read can append to
                // result.gGcList: on the non-NewImport path xmTemp is the same XmData object as
                // result.
                foreach (Dwgc item in new List<Dwgc>(result.gGcList))
                {
                    // Lb 2 and 3 are the values the Dxgc and Dwgc categories pass to new Dwgc, so
                    // only those project levels can name sub-files.
                    if (item.Lb == 3 || item.Lb == 2)
                    {
                        if (item.DicData.ContainsKey("FileName"))
                        {
                            // GetSubFilePath returns null when FileName resolves outside the
                            // folder. That entry is logged and left without sub-file data, and the
                            // loop goes on.
                            string subPath = GetSubFilePath(path, item.DicData["FileName"]);
                            if (subPath == null)
                            {
                                Log.WriteLog("子文件路径不在目录内:" + item.DicData["FileName"]);
                                continue;
                            }
                            FileStream subStream = new FileStream(subPath, FileMode.Open, FileAccess.Read);
                            XmData xmTemp = ReadDataFromXml(subStream);
                            subStream.Close();
                            // The sub-file's own Dwgc is the last one its read appended, so its
                            // lists replace the ones on the parent-file record.
                            Dwgc temp = xmTemp.gGcList.LastOrDefault();
                            item.ListFbfx = temp.ListFbfx;
                            item.ListCsxm = temp.ListCsxm;
                            item.ListDwhz = temp.ListDwhz;
                            item.ListGfsj = temp.ListGfsj;
                            item.ListJjcx = temp.ListJjcx;
                            item.ListQtxm = temp.ListQtxm;
                            item.ListQtxmEx = temp.ListQtxmEx;
                            item.ListQtxx = temp.ListQtxx;
                            item.ListRcjhzMx = temp.ListRcjhzMx;
                            if (temp != null)
                            {
                                // Keys from the sub-file are added only when missing, so values
                                // from the parent file win. For example, parent FileName "a.xml"
                                // stays even if the sub-file has its own FileName.
                                foreach (var item3 in temp.DicData)
                                {
                                    if (!item.DicData.ContainsKey(item3.Key))
                                    {
                                        item.DicData.Add(item3.Key, item3.Value);
                                    }
                                }
                            }
                            // Removes the appended sub-file entry so that, when xmTemp shares its
                            // list with result, each unit appears only once.
                            xmTemp.gGcList.RemoveAt(xmTemp.gGcList.Count - 1);
                        }
                    }
                }
                InitDelayData(result);
            }
            watch.Restart();
            // The parent stream stays open until all sub-files are merged and is closed only here.
            fstream.Close();
            watch.Stop();
            Log.WriteLog("ReadDataFromXml 文件关闭耗时:" + watch.ElapsedMilliseconds);
            return result;
        }
        /// <summary>
        /// Turns fileName into a full path under baseDir, or returns null if it would leave that
        /// folder. An empty baseDir means the current directory. Example with root "/base":
        /// "sub/a.xml" gives "/base/sub/a.xml", which is returned. "../x.xml" gives "/x.xml" and
        /// returns null. "/base2/x.xml" also returns null, because the prefix checked is "/base/"
        /// with its trailing separator. The comparison ignores case.
        /// </summary>
        private static string GetSubFilePath(string baseDir, string fileName)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            string full = Path.GetFullPath(Path.Combine(root, fileName));
            string prefix = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            return full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? full : null;
        }
        /// <summary>
        /// Waits until fewer than MaxThread_Mem reads are active, then takes a slot. The count is
        /// checked again under the lock so two waiting threads cannot both take the last free slot.
        /// </summary>
        private static void TakeReadSlot()
        {
            while (true)
            {
                // The check without the lock lets waiting threads poll without contending for
                // objforlock while all slots are taken.
                if (ThreadCount < MaxThread_Mem)
                {
                    lock (objforlock)
                    {
                        if (ThreadCount < MaxThread_Mem)
                        {
                            Interlocked.Increment(ref ThreadCount);
                            break;
                        }
                    }
                }
                // Gives up the time slice and sleeps 1 ms between polls, so a waiting read does
                // not spin at full speed.
                Thread.Yield();
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// Parses one XML stream with SetAttrToData and SetDataEnd, unless NewImport is "true".
        /// Returns xmData, or null when parsing throws. Because xmData is reused when it already
        /// exists, several calls on one instance add to the same tree, which
        /// ReadDataFromXml(string) relies on for sub-files.
        /// </summary>
        public XmData ReadDataFromXml(Stream fstream)
        {
            if (isNewImport == "true")
            {
                return ReadDataFromXml_Infinite(fstream);
            }
            #region 原读取xml方案
            Log.MethodLog("处理函数");
            // Counts start and end events of mapped elements; each end event that brings it to a
            // multiple of 100 adds a 1 ms sleep. Fifty mapped elements, each counted at start and
            // end, reach 100.
            int curIndex = 0;
            curDx = null;
            curDw = null;
            curQd = null;
            curDe = null;
            curCs = null;
            // Cursors and the element stack carry over from any earlier read on this instance, so
            // they are cleared before the new one.
            stack_ele.Clear();

            if (xmData == null)
            {
                xmData = new XmData();
            }
            xmData.str2decimal = dataFun.Str2Decimal;
            // Example: a 52,428,800-byte stream is 52,428,800 / 1024 / 1024 = 50 MB, so a
            // threshold of "40" sets isByDwgc and "50" does not. The division is done in decimal,
            // so 50.5 MB against "50" also counts.
            if (!String.IsNullOrEmpty(filethreshold))
            {
                int threshold = int.Parse(filethreshold);
                if ((decimal)fstream.Length / 1024 / 1024 > threshold)
                {
                    xmData.isByDwgc = true;
                    Log.WriteLog("按单位工程读取");
                }
            }
            try
            {
                // TakeReadSlot sits inside try so the finally block always releases the slot taken
                // here, whether parsing succeeds or throws.
                TakeReadSlot();
                string log = "Mem线程数" + ThreadCount;
                Log.WriteLog(log);
                Console.WriteLine(log);

                using (XmlTextReader rdr = new XmlTextReader(fstream))
                {
                    // With no resolver, external DTDs and entities named in the input are not
                    // fetched.
                    rdr.XmlResolver = null;
                    string ele_Name = "";
                    while (rdr.Read())
                    {
                        Thread.Yield();
                        //如果为元素开始节点  
                        if (rdr.NodeType == XmlNodeType.Element)
                        {
                            ele_Name = rdr.Name;
                            ElementInfo item = new ElementInfo(ele_Name);
                            // Empty elements such as <a/> produce no EndElement, so pushing them
                            // would leave the stack unbalanced.
                            if (!rdr.IsEmptyElement)
                            {
                                stack_ele.Push(item);
                            }

                            // The element is already on the stack, but its dic is set only after
                            // SetAttrToData returns. FindCfgData skips entries whose dic is null,
                            // so a lookup made inside SetAttrToData, as Data2Pre does, finds the
                            // enclosing mapped element.
                            if (DicConfig.ContainsKey(ele_Name))
                            {
                                SetAttrToData(rdr, DicConfig[ele_Name]);
                                curIndex++;
                                item.dic = this.curDic;
                                this.curDic = null;
                                // An empty element has no end tag, so its end handling has to run
                                // straight after its start.
                                if (rdr.IsEmptyElement)
                                {
                                    SetDataEnd(rdr, DicConfig[ele_Name]);
                                }
                            }

                        }
                        //如果为元素结束节点  
                        else if (rdr.NodeType == XmlNodeType.EndElement)
                        {
                            ele_Name = rdr.Name;
                            // Pops only when the top entry has this name. Empty elements were
                            // never pushed, so a well-formed file keeps names and stack in step.
                            if (ele_Name == stack_ele.Peek().name)
                            {
                                stack_ele.Pop();
                            }
                            // When the file is over the size threshold, the most recent Lb 3 Dwgc
                            // is passed to DataOperate.InitialByte and then DeleteData as soon as
                            // its element ends.
                            if (DicConfig.ContainsKey(ele_Name) && DicConfig[ele_Name].Lb == "Dwgc")
                            {
                                Dwgc dw = xmData.gGcList.LastOrDefault(s => s.Lb == 3);
                                if (xmData.isByDwgc)
                                {
                                    DataOperate.InitialByte(dw);
                                    DataOperate.DeleteData(dw);
                                }
                            }
                            // SetDataEnd comes after the Dwgc block above because it moves curDw
                            // back to the enclosing Dxgc.
                            if (DicConfig.ContainsKey(ele_Name))
                            {
                                SetDataEnd(rdr, DicConfig[ele_Name]);
                                curIndex++;
                                if (curIndex % 100 == 0)
                                {
                                    System.Threading.Thread.Sleep(1);
                                }
                            }
                        }
                        else if (rdr.NodeType == XmlNodeType.Text)
                        {
                            // Text goes to the nearest open mapped element that has a dic. The
                            // first mapping whose value, cut before any "??", equals the innermost
                            // element name gets the text. Example: mapping Mc -> "Name??x" and
                            // text in <Name>abc</Name> store Mc = "abc", replacing the attribute
                            // value read earlier.
                            var nodename = stack_ele.Peek().name;
                            var topele = FindCfgData();
                            if (topele != null)
                            {
                                ConfigData_Import cfg = DicConfig[topele.name];
                                string mapping = null;
                                foreach (var item in cfg.DicEleName)
                                {
                                    mapping = item.Value;
                                    if (mapping.Contains("??"))//兼容有时接口中填入的属性名是属性名+??
                                    {
                                        mapping = mapping.Substring(0, mapping.IndexOf("??"));
                                    }
                                    if (mapping == nodename)
                                    {
                                        if (topele.dic.ContainsKey(item.Key))
                                        {
                                            topele.dic[item.Key] = rdr.Value;
                                        }
                                        else
                                        {
                                            topele.dic.Add(item.Key, rdr.Value);
                                        }
                                        break;
                                    }
                                }
                            }
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string log = "读取xml异常:" + ex.Message;
                Log.WriteLog(log);
                return null;
            }
            finally
            {
                Interlocked.Decrement(ref ThreadCount);
                Log.WriteLog("Mem剩余线程数" + ThreadCount);
                Console.WriteLine("Mem剩余线程数" + ThreadCount);
            }
            Thread.Yield();
            // In multiple-files mode ReadDataFromXml(string) calls InitDelayData itself after
            // merging sub-files, so it is skipped here.
            if (this.isMultipleFiles != "true")
            {
                this.InitDelayData(this.xmData);
            }
            #endregion
            return xmData;
        }

        /// <summary>
        /// Same opening steps as ReadDataFromXml(string), but it returns null when a single file
        /// does not exist and does not merge sub-files. Afterwards the multiple-files settings are
        /// added to Xmxx.DicData for later use.
        /// </summary>
        public XmData ReadDataFromXsd(string path)
        {
            Log.MethodLog(path);
            Stopwatch watch = new Stopwatch();
            watch.Start();
            filePath = path;

            FileStream fstream = null;
            

            if (isMultipleFiles == "true")
            {
                fstream = new FileStream(Path.Combine(path, parentFileName), FileMode.Open, FileAccess.Read);
            }
            else if (File.Exists(path))
            {
                fstream = new FileStream(path, FileMode.Open, FileAccess.Read);
            }

            if (fstream == null)
            {
                return null;
            }

            watch.Stop();
            Log.WriteLog("ReadDataFromXml 文件打开耗时:" + watch.ElapsedMilliseconds);
            XmData result = ReadDataFromXsd(fstream);

            watch.Restart();
            fstream.Close();
            watch.Stop();
            Log.WriteLog("ReadDataFromXml 文件关闭耗时:" + watch.ElapsedMilliseconds);

            //直接添加分包信息
            if (!string.IsNullOrEmpty(isMultipleFiles))
            {
                result.Xmxx.DicData.Add("isMultipleFiles", isMultipleFiles);
                result.Xmxx.DicData.Add("projectXsd", projectXsd);
                result.Xmxx.DicData.Add("dwgcXsd", dwgcXsd);
                result.Xmxx.DicData.Add("dxgcXsd", dxgcXsd);
                result.Xmxx.DicData.Add("ParentFileName", parentFileName);
            }
            return result;
        }

        /// <summary>
        /// Parses only the project levels: mapped elements other than Dxgc and Dwgc are tracked on
        /// the stack but create no records. It always starts a new XmData and always runs
        /// InitDelayData at the end, whatever isMultipleFiles says.
        /// </summary>
        public XmData ReadDataFromXsd(Stream fstream)
        {
            Log.MethodLog("处理函数");
            int curIndex = 0;
            curDx = null;
            curDw = null;
            curQd = null;
            curDe = null;
            curCs = null;
            stack_ele.Clear();

            xmData = new XmData();
            xmData.str2decimal = dataFun.Str2Decimal;
            if (!String.IsNullOrEmpty(filethreshold))
            {
                int threshold = int.Parse(filethreshold);
                if ((decimal)fstream.Length / 1024 / 1024 > threshold)
                {
                    xmData.isByDwgc = true;
                    Log.WriteLog("按单位工程读取");
                }
            }
            try
            {
                TakeReadSlot();
                string log = "Mem线程数" + ThreadCount;
                Log.WriteLog(log);
                Console.WriteLine(log);

                using (XmlTextReader rdr = new XmlTextReader(fstream))
                {
                    rdr.XmlResolver = null;
                    string ele_Name = "";
                    while (rdr.Read())
                    {
                        Thread.Yield();
                        //如果为元素开始节点  
                        if (rdr.NodeType == XmlNodeType.Element)
                        {
                            ele_Name = rdr.Name;
                            ElementInfo item = new ElementInfo(ele_Name);
                            if (!rdr.IsEmptyElement)
                            {
                                stack_ele.Push(item);
                            }

                            if (DicConfig.ContainsKey(ele_Name) && (DicConfig[ele_Name].Lb == "Dxgc" || DicConfig[ele_Name].Lb == "Dwgc"))
                            {
                                //去除非本级的配置节点
                                List<string> tempList = new List<string>();
                                // The removal changes the shared DicConfig entry itself. From then
                                // on every read through this instance, ReadDataFromXml included,
                                // sees only the FileName mapping for these elements.
                                foreach (var _item in DicConfig[ele_Name].DicEleName)
                                {
                                    if (_item.Key != "FileName")
                                    {
                                        tempList.Add(_item.Key);
                                    }
                                }
                                foreach (var _tempStr in tempList)
                                {
                                    DicConfig[ele_Name].DicEleName.Remove(_tempStr);
                                }

                                SetAttrToData(rdr, DicConfig[ele_Name]);
                                curIndex++;
                                item.dic = this.curDic;
                                this.curDic = null;
                                if (rdr.IsEmptyElement)
                                {
                                    SetDataEnd(rdr, DicConfig[ele_Name]);
                                }
                            }
                        }
                        //如果为元素结束节点  
                        else if (rdr.NodeType == XmlNodeType.EndElement)
                        {
                            ele_Name = rdr.Name;
                            if (ele_Name == stack_ele.Peek().name)
                            {
                                stack_ele.Pop();
                            }
                            if (DicConfig.ContainsKey(ele_Name) && DicConfig[ele_Name].Lb == "Dwgc")
                            {
                                Dwgc dw = xmData.gGcList.LastOrDefault(s => s.Lb == 3);
                                if (xmData.isByDwgc)
                                {
                                    DataOperate.InitialByte(dw);
                                    DataOperate.DeleteData(dw);
                                }
                            }
                            if (DicConfig.ContainsKey(ele_Name))
                            {
                                SetDataEnd(rdr, DicConfig[ele_Name]);
                                curIndex++;
                                if (curIndex % 100 == 0)
                                {
                                    System.Threading.Thread.Sleep(1);
                                }
                            }
                        }
                        else if (rdr.NodeType == XmlNodeType.Text)
                        {
                            var nodename = stack_ele.Peek().name;
                            var topele = FindCfgData();
                            if (topele != null)
                            {
                                ConfigData_Import cfg = DicConfig[topele.name];
                                foreach (var item in cfg.DicEleName)
                                {
                                    // Unlike the text handling in ReadDataFromXml(Stream), this
                                    // compares the whole mapping value and does not cut off a "??"
                                    // default, so a value like "Name??x" never matches here.
                                    if (item.Value == nodename)
                                    {
                                        if (topele.dic.ContainsKey(item.Key))
                                        {
                                            topele.dic[item.Key] = rdr.Value;
                                        }
                                        else
                                        {
                                            topele.dic.Add(item.Key, rdr.Value);
                                        }
                                        break;
                                    }
                                }
                            }
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string log = "读取xml异常:" + ex.Message;
                Log.WriteLog(log);
                return null;
            }
            finally
            {
                Interlocked.Decrement(ref ThreadCount);
                Log.WriteLog("Mem剩余线程数" + ThreadCount);
                Console.WriteLine("Mem剩余线程数" + ThreadCount);
            }
            Thread.Yield();
            InitDelayData(this.xmData);

            return xmData;
        }

        /// <summary>
        /// Stack.ToArray lists the top of the stack first, so the result is the innermost open
        /// element that is mapped and has a dic. Returns null when there is none.
        /// </summary>
        private ElementInfo FindCfgData()
        {
            foreach (var item in stack_ele.ToArray())
            {
                if (DicConfig.ContainsKey(item.name) && item.dic != null)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Copies the subtree under a Zszb element into QingBiaoData children, with one record per
        /// element. Mc holds the tag name and the attributes are keys. A record whose depth is
        /// greater than the last one becomes its child, and one at equal depth becomes its sibling.
        /// The method reads one node per pass of its loop and stops at the end tag whose name matches the
        /// root record.
        /// </summary>
        private void ReadRecursion(XmlReader rdr,QingBiaoData lastdata=null)
        {
            while (true)
            {
            // item stays null for anything but a start tag, so end tags and text only move
            // lastdata or change nothing.
            QingBiaoData item = null;
            if (rdr.Read())
            {
                if (rdr.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // 如果为元素开始节点  
                    string name = rdr.Name;
                    item = new QingBiaoData(EnumDataType.Null);
                    item.str2decimal = dataFun.Str2Decimal;
                    // Depth is relative to the whole document, so it can be compared with the Zszb
                    // record's own Level, which is also set from rdr.Depth.
                    item.Level = rdr.Depth;
                    item.DicData.Add("Mc", name);
                    //属性  
                    for (int i = 0; i < rdr.AttributeCount; i++)
                    {
                        rdr.MoveToAttribute(i);
                        item.DicData.Add(rdr.Name, rdr.Value);
                    }
                }
                else if (rdr.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    // 如果为元素结束节点  
                    QingBiaoData _data = lastdata;
                    while (_data.Parent != null)
                    {
                        _data = _data.Parent;
                    }
                    if (_data.Mc == rdr.Name)
                    {
                        return;
                    }
                    else
                    {
                        // Any other end tag moves lastdata up one level, so the next start tag at
                        // the closed element's depth becomes its sibling. Trace:
                        // <Zszb><A/><B><C></C></B><D/></Zszb>. A and B go under Zszb, C under B.
                        // </C> sets lastdata to B and </B> sets it to Zszb, so D is placed under
                        // Zszb.
                        lastdata = lastdata.Parent;
                    }
                }
            }
            else
            {
                return;
            }
            if (item != null)
            {
                // A record shallower than lastdata fits neither branch and is not attached, though
                // it still becomes lastdata below.
                if (item.Level > lastdata.Level)
                {
                    lastdata.Children.Add(item);
                    item.Parent = lastdata;
                }
                else if (item.Level == lastdata.Level)
                {
                    item.Parent = lastdata.Parent;
                    item.Parent.Children.Add(item);
                }
            }

            lastdata = item ?? lastdata;
            }
        }

        /// <summary>
        /// Creates the record or records for one mapped start tag, chosen by category. A comma list
        /// such as "Qdmx,Qdtz" applies each category to the same element in turn. Records go into
        /// the lists of curDw, the current unit, and most cases set curDic through AddToList so
        /// text inside the element fills the new record. Cases that need a previous record (curQd,
        /// curDe, the last list entry) throw when it is missing, and that aborts the read.
        /// </summary>
        protected virtual void SetAttrToData(XmlReader rdr, ConfigData_Import cfgdata, string Lb = null)
        {
            if (cfgdata == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(Lb))
            {
                Lb = cfgdata.Lb;
            }
            if (Lb.Contains(','))
            {
                // RemoveEmptyEntries turns "A,,B" into two calls, not three.
                string[] lbs = Lb.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in lbs)
                {
                    SetAttrToData(rdr, cfgdata, item);
                }
                return;
            }

            QingBiaoData CsItem = null;
            switch (Lb)
            {
                case "Xmxx":
                    foreach (var item in cfgdata.DicEleName)
                    {
                        // Only Bh may overwrite an existing value. Any other key already in Xmxx
                        // makes Add throw, for example when a second Xmxx element appears.
                        if (item.Key == "Bh" && xmData.Xmxx.DicData.ContainsKey(item.Key))
                        {
                            xmData.Xmxx.DicData[item.Key] = this.MyGetAttribute(rdr, item.Key);
                        }
                        else
                        {
                            xmData.Xmxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                    }
                    // Bh is given a new GUID when the key is missing and also when its value is
                    // empty.
                    if(!xmData.Xmxx.DicData.ContainsKey("Bh"))
                        xmData.Xmxx.DicData.Add("Bh", Guid.NewGuid().ToString());
                    if (string.IsNullOrEmpty(this.xmData.Xmxx.Bh))
                        xmData.Xmxx.DicData["Bh"] = Guid.NewGuid().ToString();
                    curDic = xmData.Xmxx.DicData;
                    // Records placed before any Dxgc or Dwgc go into the project-level xmdw.
                    curDw = xmData.xmdw;
                    break;
                case "Ztbxx":
                    foreach (var item in cfgdata.DicEleName)
                    {
                        xmData.Ztbxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                    }
                    curDic = xmData.Ztbxx.DicData;
                    break;
                case "Zbxx":
                    foreach (var item in cfgdata.DicEleName)
                    {
                        // Zbxx only adds keys that are missing, while Tbxx below overwrites them.
                        // So for a key in both, the Tbxx value is kept whichever element comes
                        // first.
                        if (!xmData.Ztbxx.DicData.ContainsKey(item.Key))
                        {
                            xmData.Ztbxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                    }
                    curDic = xmData.Ztbxx.DicData;
                    break;
                case "Tbxx":
                    foreach (var item in cfgdata.DicEleName)
                    {
                        if (xmData.Ztbxx.DicData.ContainsKey(item.Key))
                        {
                            xmData.Ztbxx.DicData[item.Key] = this.MyGetAttribute(rdr, item.Value);
                        }
                        else
                        {
                            xmData.Ztbxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                    }
                    curDic = xmData.Ztbxx.DicData;
                    break;
                case "XmQtxx":
                    this.AddToList(rdr, cfgdata, xmData.QtxxList);
                    break;
                case "Dxgc":
                    // The Dxgc also becomes curDw, so records that appear inside it before any
                    // Dwgc go into its lists.
                    Dwgc dx = new Dwgc(2);
                    dx.str2decimal = dataFun.Str2Decimal;
                    xmData.gGcList.Add(dx);
                    dx.xmParent = xmData;
                    dx.Level = rdr.Depth;
                    curDx = dx;
                    curDw = dx;
                    foreach (var item in cfgdata.DicEleName)
                    {
                        curDx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                    }
                    if (!curDx.DicData.ContainsKey("Bh"))
                        curDx.DicData.Add("Bh", Guid.NewGuid().ToString());
                    if (string.IsNullOrEmpty(this.curDx.Bh))
                        curDx.DicData["Bh"] = Guid.NewGuid().ToString();
                    curDic = curDx.DicData;
                    break;
                case "Dwgc":
                    Dwgc gc = new Dwgc(3);
                    gc.str2decimal = dataFun.Str2Decimal;
                    xmData.gGcList.Add(gc);
                    gc.xmParent = xmData;
                    gc.Level = rdr.Depth;
                    curDw = gc;
                    // Parent is curDx, or null for a Dwgc outside any Dxgc.
                    gc.Parent = curDx;
                    if (curDx != null)
                    {
                        curDx.Children.Add(gc);
                    }
                    foreach (var item in cfgdata.DicEleName)
                    {
                        // Values starting with DwgcMark are kept literally and resolved as sums by
                        // InitDelayData once the unit is fully read.
                        if (item.Value.StartsWith(DwgcMark))
                        {
                            curDw.DicData.Add(item.Key, item.Value);
                        }
                        else
                        {
                            curDw.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                    }
                    if (!curDw.DicData.ContainsKey("Bh"))
                        curDw.DicData.Add("Bh", Guid.NewGuid().ToString());
                    if (string.IsNullOrEmpty(this.curDw.Bh))
                        curDw.DicData["Bh"] = Guid.NewGuid().ToString();
                    curDic = curDw.DicData;
                    break;
                case "DwQtxx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxx);
                    break;
                case "Qdbt":
                    this.AddToList(rdr, cfgdata, curDw.ListFbfx).DataType = EnumDataType.FenBu;
                    break;
                case "Qdmx":
                    curQd = this.AddToList(rdr, cfgdata, curDw.ListFbfx);
                    curQd.DataType = EnumDataType.QingDan;
                    // A detail row is also added to the Children of the latest FenBu record, but
                    // only when it sits deeper in the XML, so it appears both in the flat ListFbfx
                    // and under its group.
                    QingBiaoData lastfbitem = curDw.ListFbfx.LastOrDefault(o => o.DataType == EnumDataType.FenBu);
                    if (lastfbitem != null && curQd.Level > lastfbitem.Level)
                    {
                        lastfbitem.Children.Add(curQd);
                    }
                    break;
                // The Cs* categories give Cslb 2 or 1. Setting CsItem lets the LastData merge
                // after the switch copy inherited fields into the new record.
                case "Cs2Bt":
                    QingBiaoData cs2bt = this.AddToList(rdr, cfgdata, curDw.ListCsxm);
                    cs2bt.DataType = EnumDataType.FenBu;
                    cs2bt.Cslb = 2;
                    CsItem = cs2bt;
                    break;
                case "Cs2":
                    curQd = this.AddToList(rdr, cfgdata, curDw.ListCsxm);
                    curQd.DataType = EnumDataType.QingDan;
                    curQd.Cslb = 2;
                    CsItem = curQd;
                    break;
                case "Cs1Bt":
                    QingBiaoData cs1bt = this.AddToList(rdr, cfgdata, curDw.ListCsxm);
                    cs1bt.DataType = EnumDataType.FenBu;
                    cs1bt.Cslb = 1;
                    CsItem = cs1bt;
                    break;
                case "Cs1":
                    QingBiaoData cs1 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    cs1.DataType = EnumDataType.Cs;
                    cs1.Cslb = 1;
                    // Like Qdmx: a Cs1 row nested deeper than the latest FenBu in ListCsxm is also
                    // added to that FenBu's Children.
                    QingBiaoData lastcsitem = curDw.ListCsxm.LastOrDefault(o => o.DataType == EnumDataType.FenBu);
                    if (lastcsitem != null && cs1.Level > lastcsitem.Level)
                    {
                        lastcsitem.Children.Add(cs1);
                    }
                    CsItem = cs1;
                    break;
                case "AqwmfMx":
                    // Uses the last ListCsxm record as the parent. An empty list makes the index
                    // -1 and throws, which aborts the read.
                    QingBiaoData cs = curDw.ListCsxm[curDw.ListCsxm.Count - 1];
                    var dtaq = AddToList(rdr, cfgdata, cs.Children);
                    dtaq.DataType = EnumDataType.Aqwmf;
                    dtaq.Cslb = 1;
                    break;
                case "AqwmfMxEx":
                    var daaq = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    daaq.DataType = EnumDataType.Aqwmf;
                    daaq.Cslb = 1;
                    break;
                // These four categories differ only by Sublb, 1 to 4, on Cs records placed in
                // ListCsxm.
                case "AqwmfMx2":
                    curQd = this.AddToList(rdr, cfgdata, curDw.ListCsxm);
                    curQd.DataType = EnumDataType.Cs;
                    curQd.Sublb = 1;
                    break;
                case "JsjMx":
                    curQd = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    curQd.DataType = EnumDataType.Cs;
                    curQd.Sublb = 2;
                    break;
                case "QtcsxmMx":
                    var jsj1 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    jsj1.DataType = EnumDataType.Cs;
                    jsj1.Sublb = 3;
                    break;
                case "ZygccsxmMx":
                    var jsj2 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    jsj2.DataType = EnumDataType.Cs;
                    jsj2.Sublb = 4;
                    break;
                case "Dwhz":
                    CsItem = AddToList(rdr, cfgdata, curDw.ListDwhz);
                    break;
                case "Gfsj":
                    this.AddToList(rdr, cfgdata, curDw.ListGfsj);
                    break;
                case "QtxmMx":
                    QingBiaoData Qtxm = AddToList(rdr, cfgdata, curDw.ListQtxm);
                    Qtxm.DataType = EnumDataType.Qtxm;
                    CsItem = Qtxm;
                    break;
                /*223新增的项，应按xml中的结构形式处理才合理，但考虑代码的修改量较大，故本处只处理福建的情况*/
                case "ZljeMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zlje;
                    break;
                case "ZygczgMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zygczg;
                    break;
                case "JrgBt":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Jrg;
                    break;
                case "JrgMx":
                    // JrgMx rows go under whatever record is last in ListQtxmEx, so they need a
                    // JrgBt header as the last record added there.
                    QingBiaoData jrg = curDw.ListQtxmEx[curDw.ListQtxmEx.Count - 1];
                    var dtabc = AddToList(rdr, cfgdata, jrg.Children);
                    dtabc.DataType = EnumDataType.JrgMx;
                    dtabc.Parent = jrg;
                    CsItem = dtabc;
                    break;
                case "JjcxBt":
                    this.AddToList(rdr, cfgdata, curDw.ListJjcx);
                    break;
                case "JjcxMx":
                    QingBiaoData jjcxbt = curDw.ListJjcx[curDw.ListJjcx.Count - 1];
                    this.AddToList(rdr, cfgdata, jjcxbt.Children);
                    break;
                case "ZcbfwfMx":
                    // The group is looked up before the new row is added. The row is kept in the
                    // flat list and also placed under the latest ZcbfwfBt, if any.
                    QingBiaoData zcbfwfbt = curDw.ListQtxmEx.LastOrDefault(o => o.DataType == EnumDataType.ZcbfwfBt);
                    QingBiaoData data = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    data.DataType = EnumDataType.Zcbfwf;
                    if (zcbfwfbt != null)
                    {
                        zcbfwfbt.Children.Add(data);
                    }
                    break;
                case "ZcbfwfBt":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ZcbfwfBt;
                    break;
                case "ZjxmjdkzffjMx":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ZjxmjdkzffjMx;
                    break;
                case "Zfje":
                    // Without an earlier ZjxmjdkzffjMx record, the Zfje element is dropped.
                    QingBiaoData zfje = curDw.ListQtxmEx.LastOrDefault(o => o.DataType == EnumDataType.ZjxmjdkzffjMx);
                    if (zfje != null)
                    {
                        AddToList(rdr, cfgdata, zfje.Children);
                    }
                    break;
                case "ClzgMx":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Clzg;
                    break;
                case "ClData":
                    // ClData creates a record only inside an element that set LastData, and only
                    // when that record's Lb equals the fixed text compared below.
                    if (LastData == null)
                    {
                        break;
                    }
                    string lb = "";
                    LastData.DicData.TryGetValue("Lb", out lb);
                    if (lb == "暂估")
                    {
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Clzg;
                    }
                    break;
                case "FaBaoRenCl":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.FaBaoRenCl;
                    break;
                case "ChengBaoRenZsQz":
                    foreach (var item in cfgdata.DicEleName)
                    {
                        // Goes straight to rdr.GetAttribute, so the "#", "+", "??" and marker
                        // rules of MyGetAttribute do not apply here. A key the unit already has
                        // makes Add throw.
                        curDw.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                    }
                    break;
                case "ChengBaoRenZsCl":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ChengBaoRenZsCl;
                    break;
                case "ChengBaoRenCeCl":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ChengBaoRenCeCl;
                    break;
                case "RcjhzMx":
                    this.AddToList(rdr, cfgdata, curDw.ListRcjhzMx);
                    break;
                case "RcjPb":
                    QingBiaoData rcj = curDw.ListRcjhzMx[curDw.ListRcjhzMx.Count - 1];
                    this.AddToList(rdr, cfgdata, rcj.Children);
                    break;
                case "PbclMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.PbclMx;
                    break;
                case "QdRcj":
                    // QdRcj and De attach to curQd, so they must follow a detail row; curQd is
                    // null at the start of each read.
                    this.AddToList(rdr, cfgdata, curQd.ListRcj);
                    break;
                case "De":
                    // curDe stays set until the De end tag, which lets DeRcj rows reach it and
                    // keeps ZhdjZcMx from going to curQd.
                    curDe = this.AddToList(rdr, cfgdata, curQd.Children);
                    curDe.DataType = EnumDataType.De;
                    curDe.Parent = curQd;
                    break;
                case "DeRcj":
                    this.AddToList(rdr, cfgdata, curDe.ListRcj).Parent = curDe;
                    break;
                case "ZbgyssMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zbgyss;
                    break;
                case "ZbgyjxMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zbgyjx;
                    break;
                case "ZbgyclMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zbgycl;
                    break;
                case "PsclMx":
                    this.AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Pscl;
                    break;
                case "QdxmEx":
                    // Inside an element that set LastData the row goes to ListCsxm with Cslb 2;
                    // otherwise it goes to ListFbfx with Cslb 0. In both cases it is also nested
                    // under the latest deeper-level FenBu, with Parent set.
                    int lb1 = 0;
                    List<QingBiaoData> list = this.curDw.ListFbfx;
                    if (LastData != null)
                    {
                        list = this.curDw.ListCsxm;
                        lb1 = 2;
                    }
                    curQd = this.AddToList(rdr, cfgdata, list);
                    curQd.DataType = EnumDataType.QingDan;
                    curQd.Cslb = lb1;
                    QingBiaoData data1 = list.LastOrDefault(o => o.DataType == EnumDataType.FenBu);
                    if (data1 != null && curQd.Level > data1.Level)
                    {
                        data1.Children.Add(curQd);
                        curQd.Parent = data1;
                    }
                    break;
                case "Qdxm_cos":
                    // The *_cos family switches between two modes. Qdxm_cos sends the following
                    // rows to ListFbfx, and Csxm_cos sends them to ListCsxm.
                    isQdFenBu = "true";
                    this.isCsFenBu = "false";
                    break;
                case "Csxm_cos":
                    this.isCsFenBu = "true";
                    isQdFenBu = "false";
                    break;
                case "Qdbt_cos":
                    if (isQdFenBu == "true")
                    {
                        AddToList(rdr, cfgdata, curDw.ListFbfx).DataType = EnumDataType.FenBu;
                    }
                    if (this.isCsFenBu == "true")
                    {
                        AddToList(rdr, cfgdata, curDw.ListCsxm).DataType = EnumDataType.FenBu;
                    }
                    // Marks the last *_cos row as a header. QdmxEx_cos merges fields only while
                    // the last row is a detail.
                    isQdMx = "false";
                    this.isQdBT = "true";
                    break;
                case "Qdmx_cos":
                    if (isQdFenBu == "true")
                    {
                        curQd = AddToList(rdr, cfgdata, curDw.ListFbfx);
                        curQd.DataType = EnumDataType.QingDan;
                        data = curDw.ListFbfx.LastOrDefault(o => o.DataType == EnumDataType.FenBu);
                        if (data != null && curQd.Level > data.Level)
                        {
                            data.Children.Add(curQd);
                        }
                    }
                    if (this.isCsFenBu == "true")
                    {
                        QingBiaoData jsfwf;
                        jsfwf = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        // The indexer throws when CalcType is missing. A value other than "1", "2"
                        // or "3" leaves the row in ListCsxm with its default type, and curCs keeps
                        // its earlier value.
                        if (jsfwf.DicData["CalcType"] == "2")
                        {
                            jsfwf.DataType = EnumDataType.Cs;
                            jsfwf.Cslb = 1;
                            var lastdata = curDw.ListCsxm.LastOrDefault(o => o.DataType == EnumDataType.FenBu);
                            if (lastdata != null && jsfwf.Level > lastdata.Level)
                            {
                                lastdata.Children.Add(jsfwf);
                            }
                            curCs = jsfwf;
                        }
                        else if (jsfwf.DicData["CalcType"] == "1" || jsfwf.DicData["CalcType"] == "3")//按载入金额
                        {
                            jsfwf.DataType = EnumDataType.QingDan;
                            jsfwf.Cslb = 2;
                            curCs = jsfwf;
                        }
                    }
                    this.isQdMx = "true";
                    this.isQdBT = "false";
                    break;
                case "QdmxEx_cos":
                    if (this.isQdFenBu == "true" && this.isQdBT == "false" && this.isQdMx == "true")
                    {
                        // Extra fields are merged into curQd only when this element sits deeper
                        // than it. A key curQd already has makes Add throw.
                        QingBiaoData Qdlist = ReadData(rdr, cfgdata);
                        if (curQd != null)
                        {
                            if (Qdlist.Level > curQd.Level)
                            {
                                for (int i = 0; i < Qdlist.DicData.Count; i++)
                                {
                                    curQd.DicData.Add(Qdlist.DicData.ElementAt(i).Key, Qdlist.DicData.ElementAt(i).Value);
                                }
                            }
                        }
                    }

                    string Cs = this.isCsFenBu;
                    if (Cs == "true" && this.isQdBT == "false" && this.isQdMx == "true")
                    {
                        QingBiaoData QdlistCs = ReadData(rdr, cfgdata);
                        // In Csxm_cos mode the merge goes only to a curCs with Cslb 2, which is
                        // the CalcType "1" or "3" case above.
                        if (curCs!= null && curCs.Cslb == 2)
                        {
                            if (QdlistCs.Level > curCs.Level)
                            {
                                for (int i = 0; i < QdlistCs.DicData.Count; i++)
                                {
                                    curCs.DicData.Add(QdlistCs.DicData.ElementAt(i).Key, QdlistCs.DicData.ElementAt(i).Value);
                                }
                            }
                        }
                    }
                    
                    break;
                case "De_cos":
                    if (this.isQdFenBu == "true")
                    {
                        curDe = AddToList(rdr, cfgdata, curQd.Children);
                        curDe.DataType = EnumDataType.De;
                        curDe.Parent = curQd;
                    }
                    break;
                case "Csmx_cos":
                    QingBiaoData jsf;
                    jsf = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    // Same split as Qdmx_cos but on Xmlb: "1" gives a Cs row nested under the
                    // latest deeper FenBu, "2" gives a QingDan row with Cslb 2. Both become curQd.
                    if (jsf.DicData["Xmlb"] == "1")
                    {
                        jsf.DataType = EnumDataType.Cs;
                        jsf.Cslb = 1;
                        var lastdata = curDw.ListCsxm.LastOrDefault(o => o.DataType == EnumDataType.FenBu);
                        if (lastdata != null && jsf.Level > lastdata.Level)
                        {
                            lastdata.Children.Add(jsf);
                        }
                        curQd = jsf;
                    }
                    else if (jsf.DicData["Xmlb"] == "2")
                    {
                        jsf.DataType = EnumDataType.QingDan;
                        jsf.Cslb = 2;
                        curQd = jsf;
                    }
                    break;
                case "Qdtz":
                    QingBiaoData qdtz = ReadData(rdr, cfgdata);
                    if (!curQd.DicData.ContainsKey("Qdtz"))
                    {
                        curQd.DicData.Add("Qdtz", "");
                    }
                    // Each Qdtz element adds its values, joined by ":" in the dictionary's order,
                    // straight after the existing Qdtz text with no separator. For example, values
                    // "1" and "Red" add "1:Red".
                    string arraystr = string.Join(":", qdtz.DicData.Values.ToArray());
                    curQd.DicData["Qdtz"] += arraystr;
                    break;
                case "JrgBtEx":
                    QingBiaoData JrgBtEx = this.AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    JrgBtEx.DataType = EnumDataType.Jrg;
                    // The header becomes LastData, so rows that set CsItem before its end tag
                    // inherit its fields.
                    this.LastData = JrgBtEx;
                    break;
                case "Cs2BtEx":
                    QingBiaoData Cs2BtEx = this.AddToList(rdr, cfgdata, curDw.ListCsxm);
                    Cs2BtEx.DataType = EnumDataType.FenBu;
                    Cs2BtEx.Cslb = 2;
                    this.LastData = Cs2BtEx;
                    break;
                case "Multi_QFID":
                    this.LastData = this.ReadData(rdr, cfgdata);
                    break;
                case "MarkUp":
                    this.LastData = ReadData(rdr, cfgdata);
                    // Only Lb is kept, so a MarkUp element passes no other fields to the rows
                    // inside it. ClData reads that Lb.
                    foreach (var item in this.LastData.DicData.Keys.ToList())
                    {
                        if (item != "Lb")
                        {
                            this.LastData.DicData.Remove(item);
                        }
                    }
                    break;
                case "Zszb":
                    // 把子节点的信息转换为一个dicdata类型
                    QingBiaoData zszb = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    zszb.DicData.Add("Mc", rdr.Name);
                    zszb.Level = rdr.Depth;
                    zszb.DataType = EnumDataType.Zszb;
                    // ReadRecursion leaves the reader on the Zszb end tag, which the main loop
                    // then never sees. The pop removes the entry pushed for Zszb before this call.
                    if (!rdr.IsEmptyElement)
                    {
                        this.ReadRecursion(rdr, zszb);
                        stack_ele.Pop();
                    }
                    break;
                case "Data2Pre":
                    QingBiaoData Data2Pre = ReadData(rdr, cfgdata);
                    // This element's dic is still null at this point, so FindCfgData returns the
                    // enclosing mapped element, and the attributes are added to that record. A key
                    // it already has makes Add throw.
                    ElementInfo ele = FindCfgData();
                    if (ele != null)
                    {
                        foreach (var item in Data2Pre.DicData)
                        {
                            ele.dic.Add(item.Key, item.Value);
                        }
                    }
                    break;
                case "QdtzList":
                    // Qdtz and Gznr rows are stored apart in OtherChildren and joined into text
                    // when the QdxmEx element ends.
                    AddToList(rdr, cfgdata, curQd.OtherChildren).DataType = EnumDataType.Qdtz;
                    break;
                case "GfsjEx":
                    AddToList(rdr, cfgdata, curDw.ListGfsj).DataType = EnumDataType.GfsjEx;
                    break;
                case "GznrList":
                    AddToList(rdr, cfgdata, curQd.OtherChildren).DataType = EnumDataType.Gznr;
                    break;
                case "Spqz":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Spqz;
                    break;
                case "Qtlx":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Qtlx;
                    break;
                case "TbjcdjMx":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.TbjcdjMx;
                    break;
                case "TbhntclMx":
                    AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.TbhntclMx;
                    break;
                case "ZhdjZcMx":
                    // Material rows inside a De are dropped, and only those placed directly under
                    // a detail row are kept.
                    if (curDe != null)
                    {
                        break;
                    }
                    AddToList(rdr, cfgdata, curQd.OtherChildren).DataType = EnumDataType.ZhdjZcMx;
                    break;
                case "Qdbt_Multi":
                    QingBiaoData curQdbt_Multi1 = curDw.ListFbfx.LastOrDefault();
                    QingBiaoData curQdbt_Multi = AddToList(rdr, cfgdata, curDw.ListFbfx);
                    curQdbt_Multi.DataType = EnumDataType.FenBu;
                    if (curQdbt_Multi1 != null)
                    {
                        // Fbcch is the depth relative to the baseline. With the first header at
                        // depth 4, the baseline is 3 and its Fbcch is "1"; a header at depth 5
                        // gets "2".
                        curQdbt_Multi.DicData.Add("Fbcch", ((curQdbt_Multi.Level - this.Multi_Fbcch_Level)).ToString());
                        if (curQdbt_Multi1.Level < curQdbt_Multi.Level)
                        {
                            curQdbt_Multi1.Children.Add(curQdbt_Multi);
                            curQdbt_Multi.Parent = curQdbt_Multi1;
                        }
                        else
                        {
                            // A header that is not deeper than the previous record goes under the
                            // last record one level up. If there is none, it stays at top level.
                            var lastdata = curDw.ListFbfx.LastOrDefault(o => o.Level == curQdbt_Multi.Level - 1);
                            if (lastdata != null)
                            {
                                lastdata.Children.Add(curQdbt_Multi);
                                curQdbt_Multi.Parent = lastdata;
                            }
                        }
                    }
                    else
                    {
                        this.Multi_Fbcch_Level = curQdbt_Multi.Level - 1;
                        curQdbt_Multi.DicData.Add("Fbcch", "1");
                    }
                    break;
                case "Qdmx_Multi":
                    // Requires an earlier ListFbfx record, and the fallback lookup requires a
                    // record one level up; if either is missing, the read throws and returns null.
                    QingBiaoData curQdmx_Multi2 = curDw.ListFbfx.LastOrDefault();
                    QingBiaoData curQdmx_Multi = AddToList(rdr, cfgdata, curDw.ListFbfx);
                    curQdmx_Multi.DataType = EnumDataType.QingDan;
                    curQdmx_Multi.DicData.Add("Fbcch", ((curQdmx_Multi.Level - this.Multi_Fbcch_Level)).ToString());
                    if (curQdmx_Multi2.Level < curQdmx_Multi.Level)
                    {
                        curQdmx_Multi2.Children.Add(curQdmx_Multi);
                        curQdmx_Multi.Parent = curQdmx_Multi2;
                    }
                    else
                    {
                        QingBiaoData fenbu = curDw.ListFbfx.LastOrDefault(o => o.Level == curQdmx_Multi.Level - 1);
                        fenbu.Children.Add(curQdmx_Multi);
                        curQdmx_Multi.Parent = fenbu;
                    }
                    curQd = curQdmx_Multi;
                    break;
                default:
                    string log = "配置类别程序未处理：" + Lb;
                    this.Log.WriteLog(log);
                    break;
            }
            // LastData fields, except Lb, are copied into the new record. A key the record already
            // has makes Add throw.
            if (CsItem != null && this.LastData != null)
            {
                foreach (var item3 in this.LastData.DicData)
                {
                    if (item3.Key != "Lb")
                    {
                        CsItem.DicData.Add(item3.Key, item3.Value);
                    }
                }
            }
        }
        /// <summary>
        /// End-tag handling for the categories that need it, in the same comma-list form as
        /// SetAttrToData. It moves the cursors back and clears LastData, and for QdxmEx it builds
        /// the Qdtz and Gznr text.
        /// </summary>
        protected virtual void SetDataEnd(XmlReader rdr, ConfigData_Import cfgdata, string Lb = null)
        {
            if (cfgdata == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(Lb))
            {
                Lb = cfgdata.Lb;
            }
            if (Lb.Contains(','))
            {
                string[] lbs = Lb.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in lbs)
                {
                    SetDataEnd(rdr, cfgdata, item);
                }
                return;
            }
            switch (Lb)
            {
                case "Dxgc":
                    // After a Dxgc ends, later records go back to the project-level xmdw.
                    this.curDx = null;
                    this.curDw = this.xmData.xmdw;
                    break;
                case "Dwgc":
                    // After a Dwgc ends, curDw returns to the enclosing Dxgc, or to null when the
                    // Dwgc was at top level.
                    this.curDw = this.curDx;
                    break;
                case "Multi_QFID":
                    this.LastData = null;
                    break;
                case "JrgBtEx":
                    this.LastData = null;
                    break;
                case "Cs2BtEx":
                    this.LastData = null;
                    break;
                case "MarkUp":
                    this.LastData = null;
                    break;
                case "QdxmEx":
                    // 将获得的增减金额分部分析单相加
                    if (!curQd.DicData.ContainsKey("Qdtz"))
                    {
                        curQd.DicData.Add("Qdtz", "");
                    }
                    string tempkey = "";
                    string tempValue = "";
                    // Each Qdtz row becomes one line in the form Xh.Mc:Value, where empty parts
                    // are left out along with their separators. Example: Xh "1", Mc "Color", Value
                    // "Red" gives "1.Color:Red\r\n"; only Value "Red" gives "Red\r\n". Lines are
                    // added after any text already built by the Qdtz category.
                    foreach (var qdtzdata in curQd.OtherChildren.Where(s => s.DataType == EnumDataType.Qdtz))
                    {
                        string xh = "";
                        qdtzdata.DicData.TryGetValue("Xh", out xh);
                        tempkey = "";
                        if (qdtzdata.DicData.TryGetValue("Mc", out tempkey))
                        {
                            if (!string.IsNullOrEmpty(tempkey))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ".";
                                }
                                xh += tempkey;
                            }
                        }
                        tempValue = "";
                        if (qdtzdata.DicData.TryGetValue("Value", out tempValue))
                        {
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ":";
                                }
                                xh += tempValue;
                            }
                        }
                        this.curQd.DicData["Qdtz"] += xh + "\r\n";
                    }
                    if (!curQd.DicData.ContainsKey("Gznr"))
                    {
                        curQd.DicData.Add("Gznr", "");
                    }
                    // Gznr rows are joined into Gznr text using the same line format.
                    foreach (var qdtzdata in curQd.OtherChildren.Where(s => s.DataType == EnumDataType.Gznr))
                    {
                        string xh = "";
                        qdtzdata.DicData.TryGetValue("Xh", out xh);
                        tempkey = "";
                        if (qdtzdata.DicData.TryGetValue("Mc", out tempkey))
                        {
                            if (!string.IsNullOrEmpty(tempkey))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ".";
                                }
                                xh += tempkey;
                            }
                        }
                        tempValue = "";
                        if (qdtzdata.DicData.TryGetValue("Value", out tempValue))
                        {
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ":";
                                }
                                xh += tempValue;
                            }
                        }
                        this.curQd.DicData["Gznr"] += xh + "\r\n";
                    }
                    break;
                case "De":
                    // Clearing curDe lets ZhdjZcMx rows that come after the De go to curQd again.
                    this.curDe = null;
                    break;
            }
        }
        protected virtual void InitDelayData(XmData xm)
        {
            // Each entry of gGcList is resolved separately, from last to first.
            for (int i = xm.gGcList.Count - 1; i >= 0; i--)
            {
                InitDelayData(xm.gGcList[i]);
            }
        }
        /// <summary>
        /// 处理单位工程是在读取完后计算的，以及其他特殊情况
        /// ListFbfx;ListCsxm;ListRcjhzMx中处理；其他的还没发现有特殊处理的地方
        /// </summary>
        protected virtual void InitDelayData(Dwgc gc)
        {
            #region 清单明细中的特殊处理特殊与单位工程匹配的在这里处理了，剩下的在生成的时候进行处理
            // A ListFbfx value "*Gc,key[,arg]" is resolved against the unit and "*key[,arg]"
            // against the row itself. Example: "*Gc,Bh" splits into ["Gc","Bh"] and calls
            // GetKeyString(gc, "Bh", ""). Keys are copied with ToList so values can be replaced
            // during the loop.
            foreach (var item in gc.ListFbfx)
            {
                foreach (var item2 in item.DicData.Keys.ToList())
                {
                    string str = item.DicData[item2];
                    if (str != null && str.StartsWith(SpecialMark))
                    {
                        str = str.Substring(SpecialMark.Length);
                        string[] strs = str.Split(',');
                        if (strs[0] == "Gc")
                        {
                            item.DicData[item2] = dataFun.GetKeyString(gc, strs[1], strs.Length == 3 ? strs[2] : "");
                        }
                        else
                        {
                            item.DicData[item2] = dataFun.GetKeyString(item, strs[0], strs.Length == 2 ? strs[1] : "");
                        }

                    }
                }
            }
            #endregion
            #region 汇总表需要在清单明细初始化后进行，这里是配置gc中的汇总表配置
            foreach (ConfigData_Import cfg in DicConfig.Values)
            {
                //这里是创建汇总表
                string Ele = cfg.ElementName;
                // Config elements with this fixed name and Lb "@Dwhz" create summary rows: each
                // attribute gives one row with Bh = attribute name and Hj = attribute value.
                // CalData resolves the value first.
                if (Ele == "创建汇总表" && cfg.Lb == "@Dwhz")
                {
                    foreach (var item in cfg.DicEleName)
                    {
                        QingBiaoData data = new QingBiaoData(EnumDataType.Null);
                        data.str2decimal = dataFun.Str2Decimal;
                        data.DicData["Bh"] = item.Key;
                        data.DicData["Hj"] = item.Value;
                        //这是特殊处理，gc中的C汇总表引用了D汇总表的数据，故已做处理了
                        this.CalData(gc, data.DicData);
                        gc.ListDwhz.Add(data);
                    }
                }
            }
            #endregion
            #region 处理&gc中的特殊情况
            // A unit value such as "@List,a,b,Field" gets matching records from
            // GetDataList_ListName(gc, List, a, b). If a fifth part "string" is present, Field is
            // taken from the first match; otherwise the Str2Decimal values of Field are added up.
            // Two matches with "10" and "2.5" give "12.5".
            foreach (var item in ((Dictionary<string, string>)gc.DicData).Keys.ToList())
            {
                string str = gc.DicData[item];
                if (str != null && str.StartsWith(DwgcMark))
                {
                    str = str.Substring(DwgcMark.Length);
                    // Set to "0" first, so the value is "0" when no record matches.
                    gc.DicData[item] = "0";
                    string[] strs = str.Split(',');
                    var dt = dataFun.GetDataList_ListName(gc, strs[0], strs[1], strs[2]);
                    if (dt.Count > 0)
                    {
                        if (strs.Length == 5 && strs[4] == "string")
                        {
                            gc.DicData[item] = dt[0].DicData[strs[3]];
                        }
                        else
                        {
                            decimal tempsum = 0;
                            foreach (var subitem in dt)
                            {
                                decimal sum = 0;
                                sum = dataFun.Str2Decimal(subitem.DicData[strs[3]]);
                                tempsum += sum;
                            }
                            gc.DicData[item] = tempsum.ToString();
                        }
                    }
                    else
                    {
                        // Missing data is logged only for a unit that has summary rows.
                        if (gc.ListDwhz.Count > 0)
                            this.Log.WriteLog("汇总表数据为null:" + str);
                    }
                }
                // str has already lost a leading DwgcMark above, so this sees SpecialMark only on
                // values that did not start with DwgcMark.
                if (str != null && str.StartsWith(SpecialMark))
                {
                    str = str.Substring(SpecialMark.Length);
                    string[] strs = str.Split(',');
                    gc.DicData[item] = dataFun.GetKeyString(gc, strs[0], strs.Length == 2 ? strs[1] : "");
                }
            }
            #endregion

            #region 处理汇总表的特殊情况
            // Runs after the summary rows are created above, so SpecialMark values in those rows
            // are resolved too.
            foreach (var item in gc.ListDwhz)
            {
                foreach (var item2 in item.DicData.Keys.ToList())
                {
                    string str = item.DicData[item2];
                    if (str != null && str.StartsWith(SpecialMark))
                    {
                        str = str.Substring(SpecialMark.Length);
                        string[] strs = str.Split(',');
                        item.DicData[item2] = dataFun.GetKeyString(gc, strs[0], strs.Length == 2 ? strs[1] : "");
                    }
                }
            }
            #endregion
            #region 处理特殊的措施费
            // Measure rows use the same "*Gc,..." and "*key" rules as ListFbfx.
            foreach (var item in gc.ListCsxm)
            {
                foreach (var item2 in item.DicData.Keys.ToList())
                {
                    string str = item.DicData[item2];
                    if (str != null && str.StartsWith(SpecialMark))
                    {
                        str = str.Substring(SpecialMark.Length);
                        string[] strs = str.Split(',');
                        if (strs[0] == "Gc")
                        {
                            item.DicData[item2] = dataFun.GetKeyString(gc, strs[1], strs.Length == 3 ? strs[2] : "");
                        }
                        else
                        {
                            item.DicData[item2] = dataFun.GetKeyString(item, strs[0], strs.Length == 2 ? strs[1] : "");
                        }

                    }
                }
            }
            #endregion
        }
        private void CalData(Dwgc gc, Dictionary<string, string> dicdata)
        {
            foreach (var item in dicdata.Keys.ToList())
            {
                string str = dicdata[item];
                if (str != null && str.StartsWith(DwgcMark))
                {
                    str = str.Substring(DwgcMark.Length);
                    dicdata[item] = "0";
                    string[] strs = str.Split(';');
                    decimal sum = 0;
                    foreach (var item2 in strs)
                    {
                        sum += dataFun.GetDwgcSum(gc, item2);
                    }
                    dicdata[item] = sum.ToString();
                }
            }
        }
        /// <summary>
        /// ReadData also sets curMemdata, so the returned record is also what
        /// SetAttrToData_Infinite hands back as the element's data.
        /// </summary>
        private QingBiaoData AddToList(XmlReader rdr, ConfigData_Import cfgdata, List<QingBiaoData> lst)
        {
            QingBiaoData qb = this.ReadData(rdr, cfgdata);
            lst.Add(qb);
            this.curDic = qb.DicData;
            return qb;
        }
        private QingBiaoData ReadData(XmlReader rdr, ConfigData_Import cfgdata)
        {
            QingBiaoData item = new QingBiaoData(EnumDataType.Null);
            item.str2decimal = dataFun.Str2Decimal;
            // Level is the document depth, and the nesting checks elsewhere compare records by it.
            item.Level = rdr.Depth;
            foreach (var item2 in cfgdata.DicEleName)
            {
                // Keys starting with "epcommand" are instructions for SetParentChildren, AutoLb
                // and GetDataType, not fields to copy.
                if (item2.Key.StartsWith("epcommand"))
                {
                    continue;
                }
                // A key already present is logged and keeps its first value.
                if (item.DicData.ContainsKey(item2.Key))
                {
                    Log.WriteLog("ReadData时key重复：" + rdr.Name);
                    continue;
                }
                item.DicData.Add(item2.Key, this.MyGetAttribute(rdr, item2.Value));
            }
            this.curMemdata = item;
            return item;
        }
        /// <summary>
        /// Turns one mapping value into a field value. Marker-prefixed values are returned
        /// unchanged. "#text" returns the literal "text". "a+b" joins the two attribute values, and
        /// a missing one adds nothing. "name??def" returns the attribute or "def" when it is
        /// absent. A plain name returns the attribute or "". Because "+" is checked first, "a+b??x"
        /// looks up an attribute literally named "b??x".
        /// </summary>
        private string MyGetAttribute(XmlReader rdr, string key)
        {
            if (key.StartsWith(DwgcMark) || key.StartsWith(SpecialMark))
            {
                return key;
            }
            if (key.StartsWith("#"))
            {
                return key.Substring(1, key.Length - 1);
            }
            if (key.Contains("+"))
            {
                string value = string.Empty;
                string[] strs = key.Split('+');
                foreach (string item in strs)
                {
                    value += rdr.GetAttribute(item.Trim());
                }
                return value;
            }
            else
            {
                string defaultvalue = "";
                if (key.Contains("??"))
                {
                    int index = key.IndexOf("??");
                    defaultvalue = key.Substring(index + 2, key.Length - index - 2);
                    key = key.Substring(0, index);
                }
                // An attribute that is present but empty returns "", not the default.
                return rdr.GetAttribute(key) ?? defaultvalue;
            }
        }
        /// <summary>
        /// Reader used when NewImport is "true". Each mapped element's record is stored on its
        /// ElementInfo, and SetParentChildren links it to the nearest enclosing element that has a
        /// record, so nesting comes from the stack, not from cursor fields. It always starts a new
        /// XmData and returns null when parsing throws.
        /// </summary>
        public virtual XmData ReadDataFromXml_Infinite(Stream fstream)
        {
            Log.MethodLog("新处理函数");
            int curIndex = 0;
            curDx = null;
            curDw = null;
            curQd = null;
            curDe = null;
            curCs = null;
            stack_ele.Clear();

            xmData = new XmData();
            xmData.str2decimal = dataFun.Str2Decimal;
            if (!String.IsNullOrEmpty(filethreshold))
            {
                int threshold = int.Parse(filethreshold);
                if ((decimal)fstream.Length / 1024 / 1024 > threshold)
                {
                    xmData.isByDwgc = true;
                    Log.WriteLog("按单位工程读取");
                }
            }
            try
            {
                // Waits for a free read slot and takes it inside the lock. The matching decrement
                // is in the finally block.
                TakeReadSlot();
                string log = "Mem线程数" + ThreadCount;
                Log.WriteLog(log);
                Console.WriteLine(log);

                using (XmlTextReader rdr = new XmlTextReader(fstream))
                {
                    rdr.XmlResolver = null;
                    string ele_Name = "";
                    while (rdr.Read())
                    {
                        Thread.Yield();
                        //如果为元素开始节点  
                        if (rdr.NodeType == XmlNodeType.Element)
                        {
                            ele_Name = rdr.Name;
                            ElementInfo item = new ElementInfo(ele_Name);

                            if (DicConfig.ContainsKey(ele_Name))
                            {
                                IDicData data = SetAttrToData_Infinite(rdr, DicConfig[ele_Name]);
                                // config and data are stored before linking, because
                                // SetParentChildren reads both from the new item and from its
                                // ancestors on the stack.
                                item.config = DicConfig[ele_Name];
                                item.data = data;
                                // The new item is not on the stack yet, so only true ancestors can
                                // become its parent.
                                SetParentChildren(stack_ele, item);
                                curIndex++;
                                item.dic = this.curDic;
                                this.curDic = null;
                                if (rdr.IsEmptyElement)
                                {
                                    SetDataEnd_Infinite(rdr, DicConfig[ele_Name]);
                                }
                            }

                            // NodeType is checked again because the Zszb category's ReadRecursion
                            // moves the reader to the Zszb end tag; pushing then would leave an
                            // entry no end tag removes.
                            if (rdr.NodeType == XmlNodeType.Element && !rdr.IsEmptyElement)
                            {
                                stack_ele.Push(item);
                            }
                        }
                        //如果为元素结束节点  
                        else if (rdr.NodeType == XmlNodeType.EndElement)
                        {
                            ele_Name = rdr.Name;
                            if (ele_Name == stack_ele.Peek().name)
                            {
                                stack_ele.Pop();
                            }
                            if (DicConfig.ContainsKey(ele_Name) && DicConfig[ele_Name].Lb == "Dwgc")
                            {
                                Dwgc dw = xmData.gGcList.LastOrDefault(s => s.Lb == 3);
                                if (xmData.isByDwgc)
                                {
                                    DataOperate.InitialByte(dw);
                                    DataOperate.DeleteData(dw);
                                }
                            }
                            if (DicConfig.ContainsKey(ele_Name))
                            {
                                SetDataEnd_Infinite(rdr, DicConfig[ele_Name]);
                                curIndex++;
                                if (curIndex % 100 == 0)
                                {
                                    System.Threading.Thread.Sleep(1);
                                }
                            }
                        }
                        else if (rdr.NodeType == XmlNodeType.Text)
                        {
                            var nodename = stack_ele.Peek().name;
                            var topele = FindCfgData();
                            if (topele != null)
                            {
                                ConfigData_Import cfg = DicConfig[topele.name];
                                // As in ReadDataFromXsd, the whole mapping value is compared, so a
                                // "??" default in a mapping is not cut off for text lookup.
                                foreach (var item in cfg.DicEleName)
                                {
                                    if (item.Value == nodename)
                                    {
                                        if (topele.dic.ContainsKey(item.Key))
                                        {
                                            topele.dic[item.Key] = rdr.Value;
                                        }
                                        else
                                        {
                                            topele.dic.Add(item.Key, rdr.Value);
                                        }
                                        break;
                                    }
                                }
                            }
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string log = "读取xml异常:" + ex.Message;
                Log.WriteLog(log);
                return null;
            }
            finally
            {
                Interlocked.Decrement(ref ThreadCount);
                Log.WriteLog("Mem剩余线程数" + ThreadCount);
                Console.WriteLine("Mem剩余线程数" + ThreadCount);
            }
            Thread.Yield();
            if (this.isMultipleFiles != "true")
            {
                this.InitDelayData(this.xmData);
            }
            return xmData;
        }

        /// <summary>
        /// Innermost open element that produced a record, or null at the top.
        /// </summary>
        private ElementInfo GetLastData(Stack<ElementInfo> stack)
        {
            return stack.ToArray().FirstOrDefault(s => s.data != null);
        }
        /// <summary>
        /// Innermost open Dwgc record, Dxgc included, or null when the element is not inside one.
        /// </summary>
        private Dwgc GetCurDwgc(Stack<ElementInfo> stack)
        {
            var item = stack.ToArray().FirstOrDefault(s => s.data is Dwgc);
            if (item == null)
            {
                return null;
            }
            return item.data as Dwgc;
        }
        /// <summary>
        /// Links the record of a new element to its nearest ancestor record and runs epcommand_fill
        /// copies. When both are of the same type, they are linked as parent and child if
        /// NeedSetRelationship is set, and QingBiaoData pairs also run Data2Pre, DataFromPre and
        /// the parent's Data2Next. For a Dwgc ancestor with a QingBiaoData child, only Data2Pre and
        /// Data2Next run. Other pairs do nothing. Each copy uses DicData.Add, so a key that already
        /// exists throws and aborts the read.
        /// </summary>
        private void SetParentChildren(Stack<ElementInfo> stack, ElementInfo curele)
        {
            if (curele.data == null)
            {
                return;
            }
            var lastdata = GetLastData(stack);
            // Comparing exact runtime types means a QingBiaoData directly under a Dwgc is handled
            // by the second branch below.
            if (lastdata != null && lastdata.data.GetType() == curele.data.GetType())
            {
                if (curele.data is Dwgc)
                {
                    // Categories such as De, RcjPb and QdRcj clear NeedSetRelationship on their
                    // shared config after placing the record themselves. That stops a second link
                    // here for that element and for every later element with the same name.
                    if (curele.config.NeedSetRelationship)
                    {
                        Dwgc dwdata = lastdata.data as Dwgc;
                        Dwgc curdata = (Dwgc)curele.data;
                        curdata.Parent = dwdata;
                        dwdata.Children.Add(curdata);
                    }
                }
                else if (curele.data is QingBiaoData)
                {
                    QingBiaoData fatherdata = lastdata.data as QingBiaoData;
                    QingBiaoData curdata = curele.data as QingBiaoData;
                    if (curele.config.NeedSetRelationship)
                    {
                        curdata.Parent = fatherdata;
                        // Contains avoids adding the child twice when the category already put it
                        // in Children.
                        if (!fatherdata.Children.Contains(curdata))
                        {
                            fatherdata.Children.Add(curdata);
                        }
                    }
                    string cmd = null;
                    if (curele.config.DicEleName.TryGetValue("epcommand_fill", out cmd))
                    {
                        if (cmd.StartsWith("Data2Pre"))
                        {
                            if (cmd.StartsWith("Data2Pre,"))
                            {
                                // "Data2Pre,n1:n2,v1:v2" copies child field v1 to the parent as
                                // n1, and v2 as n2. An empty name keeps the source key, so
                                // "Data2Pre,Dj:,Price:Bh" gives the parent Dj = child Price and Bh
                                // = child Bh. Fields the child lacks are skipped, and fewer names
                                // than values throws.
                                string[] strs = cmd.Substring("Data2Pre,".Length).Split(',');
                                string[] names = strs[0].Split(':');
                                string[] values = strs[1].Split(':');
                                for (int j = 0; j < values.Count(); j++)
                                {
                                    if (curdata.DicData.ContainsKey(values[j]))
                                    {
                                        string name = names[j];
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            name = values[j];
                                        }
                                        fatherdata.DicData.Add(name, curdata.DicData[values[j]]);
                                    }
                                }
                            }
                            else
                            {
                                // Plain "Data2Pre" copies every child field up to the parent.
                                foreach (var item2 in curdata.DicData)
                                {
                                    fatherdata.DicData.Add(item2.Key, item2.Value);
                                }
                            }
                        }
                        else if (cmd.StartsWith("DataFromPre"))
                        {
                            // DataFromPre is the reverse: the new child pulls the named fields, or
                            // all fields, from its parent.
                            if (cmd.StartsWith("DataFromPre,"))
                            {
                                string[] strs = cmd.Substring("DataFromPre,".Length).Split(',');
                                string[] names = strs[0].Split(':');
                                string[] values = strs[1].Split(':');
                                for (int j = 0; j < values.Count(); j++)
                                {
                                    if (fatherdata.DicData.ContainsKey(values[j]))
                                    {
                                        string name = names[j];
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            name = values[j];
                                        }
                                        curdata.DicData.Add(name, fatherdata.DicData[values[j]]);
                                    }
                                }
                            }
                            else
                            {
                                foreach (var item2 in fatherdata.DicData)
                                {
                                    curdata.DicData.Add(item2.Key, item2.Value);
                                }
                            }
                        }
                    }
                    // Data2Next sits on the parent's config and pushes its fields into every
                    // record that is linked under it.
                    if (lastdata.config.DicEleName.TryGetValue("epcommand_fill", out cmd) && cmd.StartsWith("Data2Next"))
                    {
                        if (cmd.StartsWith("Data2Next,"))
                        {
                            string[] strs = cmd.Substring("Data2Next,".Length).Split(',');
                            string[] names = strs[0].Split(':');
                            string[] values = strs[1].Split(':');
                            for (int j = 0; j < values.Count(); j++)
                            {
                                if (fatherdata.DicData.ContainsKey(values[j]))
                                {
                                    string name = names[j];
                                    if (string.IsNullOrEmpty(name))
                                    {
                                        name = values[j];
                                    }
                                    curdata.DicData.Add(name, fatherdata.DicData[values[j]]);
                                }
                            }
                        }
                        else
                        {
                            foreach (var item2 in fatherdata.DicData)
                            {
                                curdata.DicData.Add(item2.Key, item2.Value);
                            }
                            // Only the copy-everything form also passes the parent's DataType to a
                            // child that has none.
                            if (fatherdata.DataType != EnumDataType.Null && curdata.DataType == EnumDataType.Null)
                            {
                                curdata.DataType = fatherdata.DataType;
                            }
                        }
                    }
                }
            }
            else if (lastdata != null && lastdata.data is Dwgc && curele.data is QingBiaoData)
            {
                // A record directly under a Dwgc can copy fields up into the Dwgc's DicData with
                // Data2Pre, or receive the Dwgc's fields with Data2Next.
                Dwgc fatherdata = lastdata.data as Dwgc;
                QingBiaoData curdata = curele.data as QingBiaoData;
                string cmd = null;
                if (curele.config.DicEleName.TryGetValue("epcommand_fill", out cmd) && cmd.StartsWith("Data2Pre"))
                {
                    if (cmd.StartsWith("Data2Pre,"))
                    {
                        string[] strs = cmd.Substring("Data2Pre,".Length).Split(',');
                        string[] names = strs[0].Split(':');
                        string[] values = strs[1].Split(':');
                        for (int j = 0; j < values.Count(); j++)
                        {
                            if (curdata.DicData.ContainsKey(values[j]))
                            {
                                string name = names[j];
                                if (string.IsNullOrEmpty(name))
                                {
                                    name = values[j];
                                }
                                fatherdata.DicData.Add(name, curdata.DicData[values[j]]);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item2 in curdata.DicData)
                        {
                            fatherdata.DicData.Add(item2.Key, item2.Value);
                        }
                    }
                }
                if (lastdata.config.DicEleName.TryGetValue("epcommand_fill", out cmd) && cmd.StartsWith("Data2Next"))
                {
                    if (cmd.StartsWith("Data2Next,"))
                    {
                        string[] strs = cmd.Substring("Data2Next,".Length).Split(',');
                        string[] names = strs[0].Split(':');
                        string[] values = strs[1].Split(':');
                        for (int j = 0; j < values.Count(); j++)
                        {
                            if (fatherdata.DicData.ContainsKey(values[j]))
                            {
                                string name = names[j];
                                if (string.IsNullOrEmpty(name))
                                {
                                    name = values[j];
                                }
                                curdata.DicData.Add(name, fatherdata.DicData[values[j]]);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item2 in fatherdata.DicData)
                        {
                            curdata.DicData.Add(item2.Key, item2.Value);
                        }
                    }
                }
            }
        }
        private List<DynamicType> DynamicTypeList
        {
            get
            {
                // Loading happens under the lock, so threads sharing this instance load
                // Appendix.xml only once; after that GetDynamicType returns at once.
                lock (this)
                {
                    GetDynamicType();
                }
                return _DynamicTypeList;
            }
        }
        /// <summary>
        /// Loads the child elements of Appendix/DynamicType from Appendix.xml into rules with Type,
        /// Mc, Lb and WithOrEquals. WithOrEquals is 0 when missing or not a number. The list is
        /// assigned before loading, so a load that throws leaves an incomplete list that later
        /// calls keep.
        /// </summary>
        protected virtual void GetDynamicType()
        {
            if (this._DynamicTypeList != null)
            {
                return;
            }
            this._DynamicTypeList = new List<DynamicType>();
            var Stream = DataBaseInterFace.EncryptHelper.GetXmlStream(Path.Combine(configPath, "Appendix.xml"));
            var xml = new System.Xml.XmlDocument();
            xml.Load(Stream);
            var root = xml.SelectSingleNode("Appendix/DynamicType") as System.Xml.XmlElement;
            foreach (System.Xml.XmlNode item in root.ChildNodes)
            {
                if (item.NodeType == System.Xml.XmlNodeType.Element)
                {
                    var item2 = item as System.Xml.XmlElement;
                    DynamicType dt = new DynamicType();
                    dt.Type = item2.GetAttribute("Type");
                    dt.Mc = item2.GetAttribute("Mc");
                    dt.Lb = item2.GetAttribute("Lb");
                    int WithOrEquals = 0;
                    int.TryParse(item2.GetAttribute("WithOrEquals"), out WithOrEquals);
                    dt.WithOrEquals = WithOrEquals;
                    this._DynamicTypeList.Add(dt);
                }
            }
        }
        /// <summary>
        /// Sets a derived field from name rules. The DynamicType setting is "type:source:target":
        /// target starts as "", and each rule of that type is tested on source with spaces removed.
        /// Mode 0 needs all comma-separated Mc parts, mode 1 any part, and mode 2 the whole Mc. A
        /// matching rule writes its Lb into target, so the last match wins. Example: source "A B C"
        /// with Mc "A,C" in mode 0 gives "ABC", which contains both, so it matches.
        /// </summary>
        protected virtual void SetDynamicType(QingBiaoData data, ConfigData_Import cfgdata)
        {
            string[] Dynamicypes = cfgdata.DicEleName["DynamicType"].Split(':');//材料配置5:材料名称:费用列
            var dt = DynamicTypeList.Where(s => s.Type == Dynamicypes[0]).ToList();
            data.DicData.Add(Dynamicypes[2], "");
            foreach (var item in dt)
            {
                string[] Mc = item.Mc.Split(',');
                int WithOrEquals = item.WithOrEquals;
                bool isadd = false;
                switch (WithOrEquals)
                {
                    case 0://包含
                        isadd = true;
                        foreach (var item2 in Mc)
                        {
                            isadd = data.DicData[Dynamicypes[1]].Replace(" ", "").Contains(item2) & isadd;
                        }
                        break;
                    case 1://或
                        isadd = false;
                        foreach (var item2 in Mc)
                        {
                            isadd = data.DicData[Dynamicypes[1]].Replace(" ", "").Contains(item2) | isadd;
                        }
                        break;
                    case 2://等于
                        if (data.DicData[Dynamicypes[1]].Replace(" ", "") == item.Mc)
                        {
                            isadd = true;
                        }
                        break;
                }
                if (isadd)
                {
                    data.DicData[Dynamicypes[2]] = item.Lb;
                }
            }
        }
       
        /// <summary>
        /// 在所有节点解析完成时发生。
        /// 该方法是最后执行的旧v2的方法，在新的方法中，增加了AutoLb自动判断方法
        /// </summary>
        /// <param name="rdr">节点</param>
        /// <param name="cfgdata"></param>
        /// <param name="Lb"></param>
        protected virtual IDicData SetAttrToData_Infinite(XmlReader rdr, ConfigData_Import cfgdata, string Lb = null)
        {
            // Returned as null when no category creates a record, for example Ztbxx or
            // ChengBaoRenZsQz. Such elements are then neither linked nor used as parents.
            curMemdata = null;
            if (cfgdata == null)
            {
                return curMemdata;
            }
            if (string.IsNullOrEmpty(Lb))
            {
                Lb = cfgdata.Lb;
            }
            if (Lb.Contains(','))
            {
                string[] lbs = Lb.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in lbs)
                {
                    // For a comma list every category runs, but the element's data is the first
                    // non-null record.
                    var item_ReData = SetAttrToData_Infinite(rdr, cfgdata, item);
                    if (curMemdata == null)
                    {
                        curMemdata = item_ReData;
                    }
                }
                return curMemdata;
            }
            // Taken from the stack for each element, so a record goes into the lists of the
            // innermost open Dwgc or Dxgc, and curDw is null at project level.
            this.curDw = this.GetCurDwgc(this.stack_ele);

            // The loop exists for AutoLb: continue runs the switch again with the category it
            // resolved, and every other case falls through to the break after the switch.
            while (true)
            {
                switch (Lb)
                {
                    case "AutoLb":
                        //自动判断配置文件适用的类别
                        ElementInfo item1 = stack_ele.ToArray().FirstOrDefault(s => s.data != null && s.config.Lb == "MarkUp");
                        string str1 = null;
                        if ((item1.data as QingBiaoData).DicData.TryGetValue("ApplyLb", out str1))
                        {
                            string str2 = cfgdata.DicEleName["epcommand_AdaptLb"];
                            Lb = AdaptLb(str1, str2);
                            continue;
                        }
                        break;
                    case "Xmxx":
                        foreach (var item in cfgdata.DicEleName)
                        {
                            xmData.Xmxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                        curDic = xmData.Xmxx.DicData;
                        curDw = xmData.xmdw;
                        // The project-level xmdw becomes this element's data, so records inside it
                        // are linked by the Dwgc-parent rules of SetParentChildren.
                        curMemdata = xmData.xmdw;
                        break;
                    case "Ztbxx":
                        foreach (var item in cfgdata.DicEleName)
                        {
                            xmData.Ztbxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                        curDic = xmData.Ztbxx.DicData;
                        break;
                    case "Zbxx":
                        foreach (var item in cfgdata.DicEleName)
                        {
                            if (!xmData.Ztbxx.DicData.ContainsKey(item.Key))
                            {
                                xmData.Ztbxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                            }
                        }
                        curDic = xmData.Ztbxx.DicData;
                        break;
                    case "Tbxx":
                        foreach (var item in cfgdata.DicEleName)
                        {
                            if (xmData.Ztbxx.DicData.ContainsKey(item.Key))
                            {
                                xmData.Ztbxx.DicData[item.Key] = this.MyGetAttribute(rdr, item.Value);
                            }
                            else
                            {
                                xmData.Ztbxx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                            }
                        }
                        curDic = xmData.Ztbxx.DicData;
                        break;
                    case "XmQtxx":
                        this.AddToList(rdr, cfgdata, xmData.QtxxList);
                        break;
                    case "Dxgc":
                        Dwgc dx = new Dwgc(2);
                        dx.str2decimal = dataFun.Str2Decimal;
                        xmData.gGcList.Add(dx);
                        dx.xmParent = xmData;
                        dx.Level = rdr.Depth;
                        // curDx is set here and not cleared at the Dxgc end, so later Zbxx_Dx and
                        // Zbxx_Gc rows use the most recent Dxgc.
                        curDx = dx;
                        foreach (var item in cfgdata.DicEleName)
                        {
                            curDx.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                        }
                        curDic = curDx.DicData;
                        curMemdata = dx;
                        break;
                    case "Dwgc":
                        Dwgc gc = new Dwgc(3);
                        gc.str2decimal = dataFun.Str2Decimal;
                        xmData.gGcList.Add(gc);
                        gc.xmParent = xmData;
                        gc.Level = rdr.Depth;
                        // Parent and Children for a Dwgc are set by SetParentChildren, from the
                        // enclosing Dxgc record on the stack, when NeedSetRelationship allows.
                        curDw = gc;
                        foreach (var item in cfgdata.DicEleName)
                        {
                            if (item.Value.StartsWith(DwgcMark))
                            {
                                curDw.DicData.Add(item.Key, item.Value);
                            }
                            else
                            {
                                curDw.DicData.Add(item.Key, this.MyGetAttribute(rdr, item.Value));
                            }
                        }
                        curDic = curDw.DicData;
                        curMemdata = gc;
                        break;
                    case "DwQtxx":
                        AddToList(rdr, cfgdata, curDw.ListQtxx);
                        break;
                    case "Qdbt":
                        AddToList(rdr, cfgdata, curDw.ListFbfx).DataType = EnumDataType.FenBu;
                        break;
                    case "Qdmx":
                        curQd = AddToList(rdr, cfgdata, curDw.ListFbfx);
                        curQd.DataType = EnumDataType.QingDan;
                        break;
                    case "CsBt":
                        AddToList(rdr, cfgdata, curDw.ListCsxm).DataType = EnumDataType.FenBu;
                        break;
                    case "Cs":
                        var csdata = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        // BindAttribute "name,arg" picks a function through DataCommon.GetStrFun.
                        // The string it returns for this row must be "true" or "false": true makes
                        // a Cs row with Cslb 1, false a QingDan row with Cslb 2. Any other text
                        // makes bool.Parse throw and aborts the read.
                        if (csdata.DicData.Any(o => o.Key == "BindAttribute"))
                        {
                            var dataCommon = new DataCommon();
                            var Para = csdata.DicData["BindAttribute"].Split(',');
                            if (bool.Parse(dataCommon.GetStrFun(Para[0], Para[1]).Invoke(csdata)))
                            {
                                csdata.DataType = EnumDataType.Cs;
                                csdata.Cslb = 1;
                            }
                            else
                            {
                                csdata.DataType = EnumDataType.QingDan;
                                csdata.Cslb = 2;
                            }
                        }
                        break;
                    case "ZhdjZcMx":
                        // The parent is the innermost open record, and the row goes into its
                        // OtherChildren. Clearing NeedSetRelationship stops SetParentChildren from
                        // also adding it to Children.
                        var ZhdjZcLast = GetLastData(stack_ele).data as QingBiaoData;
                        var ZhdjZcMx = AddToList(rdr, cfgdata, ZhdjZcLast.OtherChildren);
                        ZhdjZcMx.Parent = ZhdjZcLast;
                        ZhdjZcMx.DataType = EnumDataType.ZhdjZcMx;
                        this.curMemdata = ZhdjZcMx;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "DeQuFeiMx":
                        var QdmxLast = GetLastData(stack_ele).data as QingBiaoData;
                        var DeQuFeiMx = AddToList(rdr, cfgdata, QdmxLast.OtherChildren);
                        DeQuFeiMx.Parent = QdmxLast;
                        DeQuFeiMx.DataType = EnumDataType.DeQuFeiMx;
                        this.curMemdata = DeQuFeiMx;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "Cs2Bt":
                        QingBiaoData cs2bt = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        cs2bt.DataType = EnumDataType.FenBu;
                        cs2bt.Cslb = 2;
                        break;
                    case "Cs2":
                        curQd = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        curQd.DataType = EnumDataType.QingDan;
                        curQd.Cslb = 2;
                        break;
                    case "Cs1Bt":
                        QingBiaoData cs1bt = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        cs1bt.DataType = EnumDataType.FenBu;
                        cs1bt.Cslb = 1;
                        break;
                    case "Cs1":
                        QingBiaoData cs1 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        cs1.DataType = EnumDataType.Cs;
                        cs1.Cslb = 1;
                        break;
                    case "AqwmfMx":
                        // AqwmfMx, JrgMx, JjcxMx and Zfje rows are built but put in no list. Their
                        // only placement is the link SetParentChildren makes to the enclosing
                        // record.
                        QingBiaoData cs = ReadData(rdr, cfgdata);
                        cs.DataType = EnumDataType.Aqwmf;
                        cs.Cslb = 1;
                        break;
                    case "AqwmfMxEx":
                        QingBiaoData csExdata = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        csExdata.DataType = EnumDataType.Aqwmf;
                        csExdata.Cslb = 1;
                        break;
                    case "AqwmfMx2":
                        curQd = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        curQd.DataType = EnumDataType.Cs;
                        curQd.Sublb = 1;
                        break;
                    case "JsjMx":
                        curQd = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        curQd.DataType = EnumDataType.Cs;
                        curQd.Sublb = 2;
                        break;
                    case "QtcsxmMx":
                        QingBiaoData jsj1 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        jsj1.DataType = EnumDataType.Cs;
                        jsj1.Sublb = 3;
                        break;
                    case "ZygccsxmMx":
                        QingBiaoData jsj2 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                        jsj2.DataType = EnumDataType.Cs;
                        jsj2.Sublb = 4;
                        break;
                    case "Dwhz":
                        AddToList(rdr, cfgdata, curDw.ListDwhz).DataType = EnumDataType.Dwhz;
                        break;
                    case "Gfsj":
                        AddToList(rdr, cfgdata, curDw.ListGfsj);
                        break;
                    case "QtxmMx":
                        QingBiaoData Qtxm = AddToList(rdr, cfgdata, curDw.ListQtxm);
                        Qtxm.DataType = EnumDataType.Qtxm;
                        if (cfgdata.DicEleName.ContainsKey("DynamicType"))
                        {
                            SetDynamicType(Qtxm, cfgdata);
                        }
                        break;
                    /*223新增的项，应按xml中的结构形式处理才合理，但考虑代码的修改量较大，故本处只处理福建的情况*/
                    case "ZljeMx":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zlje;
                        break;
                    case "ZygczgMx":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zygczg;
                        break;
                    case "JrgBt":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Jrg;
                        break;
                    case "ZcbfwfBt":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ZcbfwfBt;
                        break;
                    case "ZjxmjdkzffjMx":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ZjxmjdkzffjMx;
                        break;
                    case "ClzgMx":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Clzg;
                        break;
                    case "FaBaoRenCl":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.FaBaoRenCl;
                        break;
                    case "ChengBaoRenZsCl":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ChengBaoRenZsCl;
                        break;
                    case "ChengBaoRenCeCl":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.ChengBaoRenCeCl;
                        break;
                    case "PbclMx":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.PbclMx;
                        break;
                    case "JrgMx":
                        var datajrgMx = ReadData(rdr, cfgdata);
                        datajrgMx.DataType = EnumDataType.JrgMx;
                        curMemdata = datajrgMx;
                        break;
                    case "JjcxBt":
                        AddToList(rdr, cfgdata, curDw.ListJjcx);
                        break;
                    case "JjcxMx":
                        QingBiaoData jjcxmx = ReadData(rdr, cfgdata);
                        curMemdata = jjcxmx;
                        break;
                    case "ZcbfwfMx":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx).DataType = EnumDataType.Zcbfwf;
                        break;
                    case "Zfje":
                        QingBiaoData zcbfwfjedata = ReadData(rdr, cfgdata);
                        curMemdata = zcbfwfjedata;
                        break;
                    case "ClData":
                        AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                        break;
                    case "ChengBaoRenZsQz":
                        foreach (var item in cfgdata.DicEleName)
                        {
                            curDw.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                        }
                        break;
                    case "RcjhzMx":
                        this.AddToList(rdr, cfgdata, curDw.ListRcjhzMx);
                        break;
                    case "RcjPb":
                        var rcjhzLast = GetLastData(stack_ele).data as QingBiaoData;
                        var rcj = this.AddToList(rdr, cfgdata, rcjhzLast.Children);
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "QdRcj":
                        var qdLast = GetLastData(stack_ele).data as QingBiaoData;
                        this.AddToList(rdr, cfgdata, qdLast.ListRcj).Parent = qdLast;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "De":
                        var deLast = GetLastData(stack_ele).data as QingBiaoData;
                        curDe = this.AddToList(rdr, cfgdata, deLast.Children);
                        curDe.Parent = deLast;
                        curDe.DataType = EnumDataType.De;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "DeRcj":
                        var deLast2 = GetLastData(stack_ele).data as QingBiaoData;
                        // The row goes into curDe's material list, but its Parent is the innermost
                        // open record.
                        this.AddToList(rdr, cfgdata, curDe.ListRcj).Parent = deLast2;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "QdxmEx":
                        int tempLb = 0;
                        List<QingBiaoData> list1 = this.curDw.ListFbfx;
                        //判断是否是措施类
                        var fatherdata = GetLastData(stack_ele).data as QingBiaoData;
                        // A parent record carrying QfID marks a measure row, which goes to
                        // ListCsxm with Cslb 2; otherwise the row goes to ListFbfx with Cslb 0.
                        if (fatherdata.DicData.ContainsKey("QfID"))
                        {
                            list1 = this.curDw.ListCsxm;
                            tempLb = 2;
                        }
                        curQd = this.AddToList(rdr, cfgdata, list1);
                        curQd.DataType = EnumDataType.QingDan;
                        curQd.Cslb = tempLb;
                        break;
                    case "Zszb":
                        // 把子节点的信息转换为一个dicdata类型
                        QingBiaoData zszb = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                        zszb.DicData.Add("Mc", rdr.Name);
                        zszb.Level = rdr.Depth;
                        zszb.DataType = EnumDataType.Zszb;
                        // ReadRecursion stops on the Zszb end tag. The read loop then sees an
                        // EndElement and skips the push and the empty-element end call.
                        if (!rdr.IsEmptyElement)
                        {
                            this.ReadRecursion(rdr, zszb);
                        }
                        break;
                    case "QdtzList":
                        AddToList(rdr, cfgdata, curQd.OtherChildren).DataType = EnumDataType.Qdtz;
                        cfgdata.NeedSetRelationship = false;
                        break;
                        //QdtzList是单独的一个节点，放到qdxm的子节点中，而qdtz中含有多个节点，故只能在SetDataEnd中判断累加，不能直接放到子节点中
                    case "GfsjEx":
                        AddToList(rdr, cfgdata, curDw.ListGfsj).DataType = EnumDataType.GfsjEx;
                        break;

                    case "GznrList":
                        AddToList(rdr, cfgdata, curQd.OtherChildren).DataType = EnumDataType.Gznr;
                        cfgdata.NeedSetRelationship = false;
                        break;

                    case "RcjhzMx_gl"://处理人材机汇总问题，要移除部分项
                        {
                            QingBiaoData rcjhzmx = AddToList(rdr, cfgdata, curDw.ListRcjhzMx);
                            // Only the material lists of records in ListFbfx are searched, so a
                            // Rcjlb "3" row whose RcjId appears there gets no RcjLbMx.
                            if (rcjhzmx.Rcjlb == "3" && !curDw.ListFbfx.Any(o => o.ListRcj.Any(s => s.RcjId == rcjhzmx.RcjId)))
                            {
                                rcjhzmx.DicData.Add("RcjLbMx", "7");//当人材机类别为生产厂家，且分部分项人材机中不存在该人材机时，用这个来区分
                            }
                        }
                        break;
                    case "Qdbt_gl":
                        AddToList(rdr, cfgdata, curDw.ListFbfx).DataType = EnumDataType.FenBu;
                        break;
                    case "Zbxx_Xm":
                        var data = AddToList(rdr, cfgdata, xmData.QtxxList);
                        string str = null;
                        if (cfgdata.DicEleName.TryGetValue("epcommand_dt", out str))
                        {
                            data.DicData.Add("ZbxxType", str);
                        }
                        data.DicData.Add("IsZbxx", "true");
                        break;
                    case "Zbxx_Dx":
                        var data_dx = AddToList(rdr, cfgdata, curDx.ListQtxx);
                        string str_dx = null;
                        if (cfgdata.DicEleName.TryGetValue("epcommand_dt", out str_dx))
                        {
                            data_dx.DicData.Add("ZbxxType", str_dx);
                        }
                        data_dx.DicData.Add("IsZbxx", "true");
                        break;
                    case "Zbxx_Gc":
                        {
                            QingBiaoData data_gc = null;
                            // Without any Dxgc read so far, the row goes to the project's
                            // QtxxList.
                            if (curDx == null)
                            {
                                data_gc = AddToList(rdr, cfgdata, xmData.QtxxList);
                            }
                            else
                            {
                                data_gc = AddToList(rdr, cfgdata, curDx.ListQtxx);
                            }

                            string str_gc = null;
                            if (cfgdata.DicEleName.TryGetValue("epcommand_dt", out str_gc))
                            {
                                data_gc.DicData.Add("ZbxxType", str_gc);
                            }
                            data_gc.DicData.Add("IsZbxx", "true");
                        }
                        break;
                    case "MarkUp":
                        // The record is kept only as this element's data, so AutoLb can find it
                        // through the stack.
                        this.ReadData(rdr, cfgdata);
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "ReadData":
                        this.ReadData(rdr, cfgdata);
                        break;
                    case "QtxmEx":
                        QingBiaoData qtxmEx = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                        qtxmEx.DataType = GetDataType(cfgdata);
                        if (cfgdata.DicEleName.ContainsKey("DynamicType"))
                        {
                            SetDynamicType(qtxmEx, cfgdata);
                        }
                        break;
                    default:
                        string log = "配置类别程序未处理：" + cfgdata.Lb;
                        this.Log.WriteLog(log);
                        break;
                }
                break;
            }
            // A valid epcommand_dt in the config overrides whatever DataType the case set on a
            // QingBiaoData record.
            if (curMemdata is QingBiaoData)
            {
                EnumDataType e = GetDataType(cfgdata);
                if (e != EnumDataType.Null)
                {
                    (curMemdata as QingBiaoData).DataType = e;
                }
            }

            return curMemdata;
        }

        /// <summary>
        /// 得到匹配的类别
        /// </summary>
        /// <param name="adp1"></param>
        /// <param name="adp2"></param>
        /// <returns></returns>
        private string AdaptLb(string adp1, string adp2)
        {
            // Keeps adp1's order. Example: ApplyLb "Cs1,Cs2" and AdaptLb "Qdmx,Cs2" give "Cs2"; no
            // common entry gives null.
            string[] str1 = adp1.Split(',');
            string[] str2 = adp2.Split(',');
            return str1.Intersect(str2).FirstOrDefault();
        }
        /// <summary>
        /// 在所有节点解析完成时发生。
        /// </summary>
        /// <param name="rdr">节点</param>
        /// <param name="cfgdata"></param>
        protected virtual void SetDataEnd_Infinite(XmlReader rdr, ConfigData_Import cfgdata)
        {
            if (cfgdata == null)
            {
                return;
            }
            // Only the element's single configured Lb is checked, so comma lists are not split
            // here.
            string Lb = cfgdata.Lb;
            switch (Lb)
            {
                case "QdxmEx":
                    // 将获得的增减金额分部分析单相加
                    if (!curQd.DicData.ContainsKey("Qdtz"))
                    {
                        curQd.DicData.Add("Qdtz", "");
                    }
                    string tempkey = "";
                    string tempValue = "";
                    // Builds the Qdtz and Gznr text with the same Xh.Mc:Value line format used by
                    // SetDataEnd.
                    foreach (var qdtzdata in curQd.OtherChildren.Where(s => s.DataType == EnumDataType.Qdtz))
                    {
                        string xh = "";
                        qdtzdata.DicData.TryGetValue("Xh", out xh);
                        tempkey = "";
                        if (qdtzdata.DicData.TryGetValue("Mc", out tempkey))
                        {
                            if (!string.IsNullOrEmpty(tempkey))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ".";
                                }
                                xh += tempkey;
                            }
                        }
                        tempValue = "";
                        if (qdtzdata.DicData.TryGetValue("Value", out tempValue))
                        {
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ":";
                                }
                                xh += tempValue;
                            }
                        }
                        this.curQd.DicData["Qdtz"] += xh + "\r\n";
                    }
                    if (!curQd.DicData.ContainsKey("Gznr"))
                    {
                        curQd.DicData.Add("Gznr", "");
                    }
                    foreach (var qdtzdata in curQd.OtherChildren.Where(s => s.DataType == EnumDataType.Gznr))
                    {
                        string xh = "";
                        qdtzdata.DicData.TryGetValue("Xh", out xh);
                        tempkey = "";
                        if (qdtzdata.DicData.TryGetValue("Mc", out tempkey))
                        {
                            if (!string.IsNullOrEmpty(tempkey))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ".";
                                }
                                xh += tempkey;
                            }
                        }
                        tempValue = "";
                        if (qdtzdata.DicData.TryGetValue("Value", out tempValue))
                        {
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                if (!string.IsNullOrEmpty(xh))
                                {
                                    xh += ":";
                                }
                                xh += tempValue;
                            }
                        }
                        this.curQd.DicData["Gznr"] += xh + "\r\n";
                    }
                    break;
                case "Qdbt_gl":

                    // Runs only when ListFbfx has at least two records and the second lacks Dyzgj.
                    // Each QingDan child of the first record whose Parent is a FenBu then gets
                    // Dyzgj from GetQdmxDyzgj; a child that already has the key makes Add throw.
                    if (curDw.ListFbfx.Count > 1 && !curDw.ListFbfx[1].DicData.ContainsKey("Dyzgj"))
                    {
                        foreach (var fbdata in curDw.ListFbfx[0].Children)
                        {
                            if (fbdata.DataType == EnumDataType.QingDan && fbdata.Parent.DataType == EnumDataType.FenBu)
                            {
                                decimal temp = 0;
                                GetQdmxDyzgj(fbdata, ref temp);
                                fbdata.DicData.Add("Dyzgj", temp.ToString());
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Adds up Hj over QingDan rows whose Iszg is "true", and looks inside QingDan rows that
        /// are not. Other children and their subtrees are skipped. Example: children B (Iszg
        /// "true", Hj 100) and C (Iszg "false") with child D (Iszg "true", Hj 20) give 120. A
        /// QingDan row without Iszg throws KeyNotFoundException.
        /// </summary>
        public void GetQdmxDyzgj(QingBiaoData data, ref decimal Dyzgj)
        {
            foreach (var item in data.Children)
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    if (item.DicData["Iszg"] == "true")
                    {
                        Dyzgj = Dyzgj + item.Hj;
                    }
                    else
                    {
                        GetQdmxDyzgj(item, ref Dyzgj);
                    }
                }
            }
        }
        /// <summary>
        /// 获取数据类型
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        private EnumDataType GetDataType(ConfigData_Import cfg)
        {
            // Parses epcommand_dt as an EnumDataType name or number, case-sensitive. If parsing
            // fails, TryParse leaves default(EnumDataType). Without the key, the result is
            // EnumDataType.Null.
            string str = null;
            if (cfg.DicEleName.TryGetValue("epcommand_dt", out str))
            {
                EnumDataType t = EnumDataType.Null;
                Enum.TryParse<EnumDataType>(str, out t);
                return t;
            }
            return EnumDataType.Null;
        }
    }
}
