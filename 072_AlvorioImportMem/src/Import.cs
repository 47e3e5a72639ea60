/*
 * Loads a mapping from XML element names to data fields out of config_import.xml, then streams a
 * project XML file and copies the attributes of each configured element into a new XmData tree.
 * Initial must run first: it fills DicConfig, where each entry carries a category (eLb) and a map
 * from data key to source attribute name. ReadDataFromXml walks elements in document order, and
 * SetAttrToData picks a target list by category, attaching records under the most recently seen
 * Dxgc, Dwgc, Qdmx or De, so parents must precede their children in the file. After parsing,
 * InitFywjMx replaces "@" placeholder values in each project's data with values looked up from its
 * Dwhz rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DataBaseInterFace.Model;
using System.IO;
using DataBaseInterFace;


namespace Alvorio.ImportMem
{
    public class Import : IXml2Memery, IInit
    {
        /// <summary>
        /// Replaced with a fresh instance at the start of every ReadDataFromXml call.
        /// </summary>
        public XmData xmData;
        /// <summary>
        /// Cursors into the tree being built: curDx is the latest Dxgc, curDw the latest Dwgc,
        /// curQd the latest Qdmx or Cs2 row, and curDe the latest De. Most categories attach to one
        /// of these, so they assume an earlier element has already set it.
        /// </summary>
        Dwgc curDx = null;
        Dwgc curDw = null;
        QingBiaoData curQd = null;
        QingBiaoData curDe = null;
        ClassLog Log = null;

        /// <summary>
        /// Names of the currently open non-empty elements while reading a data file.
        /// </summary>
        Stack<string> stack_ele = new Stack<string>();
        /// <summary>
        /// Keyed by config element name. Add throws on a repeated name, which Initial's catch turns
        /// into a false result.
        /// </summary>
        Dictionary<string, ConfigData_Import> DicConfig = new Dictionary<string, ConfigData_Import>();
        List<ConfigData_Import> ListConfig = new List<ConfigData_Import>();

        /// <summary>
        /// Taken from the root element's ZzjFyLb attribute in the config; GetAttribute yields null
        /// if the attribute is absent.
        /// </summary>
        string ZzjFyLb = string.Empty;

        #region IInit 成员

        /// <summary>
        /// Returns false when the config cannot be read, an element lacks eLb, or an element name
        /// repeats. Entries added before such a failure stay loaded.
        /// </summary>
        public bool Initial(string path, ClassLog log)
        {
            try
            {
                Log = log;
                log.MethodLog(path);
                // The config arrives as a stream from EncryptHelper rather than being opened
                // directly by path.
                MemoryStream ms = EncryptHelper.GetXmlStream(Path.Combine(path, "config_import.xml"));
                using (XmlReader rdr = XmlReader.Create(ms))
                {
                    string curName = "";
                    while (rdr.Read())
                    {
                        if (rdr.NodeType == XmlNodeType.Element)
                        {
                            curName = rdr.Name;
                            // The root element only supplies ZzjFyLb and is not registered as a
                            // mapping.
                            if (curName == "root")
                            {
                                ZzjFyLb = rdr.GetAttribute("ZzjFyLb");//证照及费用类别
                                continue;
                            }
                            ConfigData_Import cd = new ConfigData_Import();
                            cd.ElementName = curName;
                            // Each config attribute becomes a pair: its name is the data key and
                            // its value names the attribute to read from the data file. For
                            // example, a config attribute K="a" makes each matching data element
                            // store DicData["K"] = its own attribute a. A value beginning with "@"
                            // is a placeholder instead (see the Dwgc case).
                            for (int i = 0; i < rdr.AttributeCount; i++)
                            {
                                rdr.MoveToAttribute(i);
                                cd.DicEleName.Add(rdr.Name, rdr.Value);
                            }
                            // eLb holds the category and is removed so it is not treated as a
                            // field mapping.
                            if (cd.DicEleName.ContainsKey("eLb"))
                            {
                                cd.Lb = cd.DicEleName["eLb"];
                                cd.DicEleName.Remove("eLb");
                                DicConfig.Add(curName, cd);
                                ListConfig.Add(cd);
                            }
                            else
                            {
                                Log.WriteLog("config_import.xml中节点缺少eLb节点");
                                return false;
                            }
                        }
                    }
                }
                Log.WriteLog("config_import.xml配置读取完成");
                return true;
            }
            catch (Exception ex)
            {
                string str = "读取config_import.xml异常:" + ex.Message;
                Log.WriteLog(str);
                return false;
            }
        }

        #endregion

        #region IXml2Memery 成员

        public XmData ReadDataFromXml(string path)
        {
            // Cursors are cleared so records from a previous file cannot be attached to the new
            // tree.
            curDx = null;
            curDw = null;
            curQd = null;
            curDe = null;
            int iCount = 0;
            stack_ele.Clear();
            xmData = new XmData();
            using (XmlTextReader rdr = new XmlTextReader(path))
            {
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                rdr.XmlResolver = null;
                string curName = "";
                while (rdr.Read())
                {
                    if (rdr.NodeType == XmlNodeType.Element)
                    {
                        curName = rdr.Name;
                        // Self-closing elements produce no EndElement node, so pushing them would
                        // leave the stack unbalanced.
                        if (!rdr.IsEmptyElement)
                        {
                            stack_ele.Push(curName);
                        }
                        // Elements without a mapping are skipped, but their children are still
                        // visited and may match.
                        if (DicConfig.ContainsKey(curName))
                        {
                            SetAttrToData(rdr, DicConfig[curName]);
                            iCount++;
                        }
                    }
                    else if (rdr.NodeType == XmlNodeType.EndElement)
                    {
                        curName = rdr.Name;
                        // A pop happens only when the closing name matches the top of the stack.
                        if (curName == stack_ele.Peek())
                        {
                            stack_ele.Pop();
                        }
                    }
                }
            }
            // Placeholders are resolved after the whole file is read because the Dwhz rows they
            // point at come from elements read after the Dwgc element itself.
            InitFywjMx(xmData);
            return xmData;
        }

        /// <summary>
        /// Categories not listed below are ignored. Xmxx and Ztbxx merge into one dictionary each,
        /// so two elements writing the same key make Dictionary.Add throw.
        /// </summary>
        protected virtual void SetAttrToData(XmlReader rdr, ConfigData_Import cfgdata)
        {
            if (cfgdata == null) return;
            switch (cfgdata.Lb)
            {
                case "Xmxx":
                    foreach (KeyValuePair<string, string> item in cfgdata.DicEleName)
                    {
                        xmData.Xmxx.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                    }
                    break;
                case "Ztbxx":
                    foreach (KeyValuePair<string, string> item in cfgdata.DicEleName)
                    {
                        xmData.Ztbxx.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                    }
                    break;
                case "XmQtxx":
                    AddToList(rdr, cfgdata, xmData.QtxxList);
                    break;
                case "Dxgc":
                    // A Dxgc starts a new top-level entry and becomes the parent for the Dwgc
                    // entries that follow.
                    Dwgc gc = new Dwgc(2);
                    xmData.gGcList.Add(gc);
                    curDx = gc;
                    foreach (KeyValuePair<string, string> item in cfgdata.DicEleName)
                    {
                        curDx.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                    }
                    break;
                case "Dwgc":
                    Dwgc gc1 = new Dwgc(3);
                    xmData.gGcList.Add(gc1);
                    curDw = gc1;
                    curDw.Parent = curDx;
                    curDx.Children.Add(curDw);
                    foreach (KeyValuePair<string, string> item in cfgdata.DicEleName)
                    {
                        // Placeholder values are stored as written, not read from the data
                        // element, and InitFywjMx resolves them later.
                        if (item.Value.StartsWith("@"))
                        {
                            curDw.DicData.Add(item.Key, item.Value);
                        }
                        else
                        {
                            curDw.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                        }
                    }
                    break;
                case "Qdbt":
                    QingBiaoData qdbt = AddToList(rdr, cfgdata, curDw.ListFbfx);
                    qdbt.DataType = EnumDataType.Qdhz;
                    break;
                case "Qdmx":
                    curQd = AddToList(rdr, cfgdata, curDw.ListFbfx);
                    curQd.DataType = EnumDataType.Qdmx;
                    // Every Qdmx row stays in the flat ListFbfx, and it is also nested under the
                    // last Qdhz heading only if it is deeper in the XML. Example: heading at depth
                    // 4 and row at depth 5 gives a child; a row at depth 4 is not nested.
                    var lastqdbt = curDw.ListFbfx.LastOrDefault(o => o.DataType == EnumDataType.Qdhz);
                    if (lastqdbt != null &&
                        curQd.Level > lastqdbt.Level)
                    {
                        lastqdbt.Children.Add(curQd);
                    }
                    break;
                case "Cs2":
                    curQd = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    curQd.DataType = EnumDataType.Qdmx;
                    curQd.Cslb = 2;
                    break;
                case "Cs1Bt":
                    QingBiaoData cs1bt = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    cs1bt.DataType = EnumDataType.Qdhz;
                    break;
                case "Cs1":
                    QingBiaoData cs1 = AddToList(rdr, cfgdata, curDw.ListCsxm);
                    cs1.DataType = EnumDataType.Cs1;
                    cs1.Cslb = 1;
                    // Same nesting rule as Qdmx, applied to Cs1 rows under the last Qdhz heading
                    // in ListCsxm.
                    var lastcs1bt = curDw.ListCsxm.LastOrDefault(o => o.DataType == EnumDataType.Qdhz);
                    if (lastcs1bt != null &&
                        cs1.Level > lastcs1bt.Level)
                    {
                        lastcs1bt.Children.Add(cs1);
                    }
                    break;
                case "AqwmfMx":
                    // AqwmfMx rows go under the last ListCsxm entry, whatever its type, so they
                    // expect a Cs1 row just before them.
                    QingBiaoData cs11 = curDw.ListCsxm[curDw.ListCsxm.Count - 1];
                    QingBiaoData af = AddToList(rdr, cfgdata, cs11.Children);
                    af.DataType = EnumDataType.Cs2;
                    af.Cslb = 1;
                    break;
                case "Dwhz":
                    AddToList(rdr, cfgdata, curDw.ListDwhz);
                    break;
                case "Gfsj":
                    AddToList(rdr, cfgdata, curDw.ListGfsj);
                    break;

                case "QtxmMx":
                    QingBiaoData qtxm = AddToList(rdr, cfgdata, curDw.ListQtxm);
                    qtxm.DataType = EnumDataType.Qtxm;
                    break;
                case "ZljeMx":
                    QingBiaoData Zlje = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    Zlje.DataType = EnumDataType.Zlje;
                    break;
                case "ZygczgMx":
                    QingBiaoData zygczg = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    zygczg.DataType = EnumDataType.Zygczg;
                    break;
                case "JrgBt":
                    QingBiaoData jrgbt = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    jrgbt.DataType = EnumDataType.Jrgfy;
                    break;
                case "JrgMx":
                    // JrgMx rows attach to whichever record was added to ListQtxmEx last, normally
                    // the preceding JrgBt heading.
                    QingBiaoData jrg_1 = curDw.ListQtxmEx[curDw.ListQtxmEx.Count - 1];
                    QingBiaoData jrg = AddToList(rdr, cfgdata, jrg_1.Children);
                    jrg.DataType = EnumDataType.Jrgfy;
                    break;
                case "JjcxBt":
                    AddToList(rdr, cfgdata, curDw.ListJjcx);
                    break;
                case "JjcxMx":
                    // JjcxMx rows nest under the last JjcxBt record.
                    QingBiaoData jjcxmx = curDw.ListJjcx[curDw.ListJjcx.Count - 1];
                    AddToList(rdr, cfgdata, jjcxmx.Children);
                    break;
                case "ZcbfwfMx":
                    QingBiaoData zcbfwf = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    zcbfwf.DataType = EnumDataType.Zcbfwf;
                    break;
                case "ZjxmjdkzffjMx":
                    QingBiaoData zjxmjdkzffj = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    zjxmjdkzffj.DataType = EnumDataType.Jsydffj;
                    break;
                case "Zfje":
                    // A Zfje row without an earlier Jsydffj record is dropped.
                    QingBiaoData zfjeParent = curDw.ListQtxmEx.LastOrDefault(o => o.DataType == EnumDataType.Jsydffj);
                    if (zfjeParent != null)
                    {
                        AddToList(rdr, cfgdata, zfjeParent.Children);
                    }
                    break;
                case "ClzgMx":
                    QingBiaoData clzg = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    clzg.DataType = EnumDataType.CLZG;
                    break;
                case "FaBaoRenCl":
                    QingBiaoData fbrcl = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    fbrcl.DataType = EnumDataType.FabaoRenCl;
                    break;
                case "ChengBaoRenZsQz":
                    // These fields go into the unit's own DicData rather than into a list, so a
                    // repeated key throws.
                    foreach (KeyValuePair<string, string> item in cfgdata.DicEleName)
                    {
                        curDw.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
                    }
                    break;
                case "ChengBaoRenZsCl":
                    QingBiaoData cbrzscl = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    cbrzscl.DataType = EnumDataType.CbrzsCl;
                    break;
                case "ChengBaoRenCeCl":
                    QingBiaoData cbr1 = AddToList(rdr, cfgdata, curDw.ListQtxmEx);
                    cbr1.DataType = EnumDataType.CbrCeshiCl;
                    break;
                case "RcjhzMx":
                    AddToList(rdr, cfgdata, curDw.ListRcjhzMx);
                    break;
                case "RcjPb":
                    // RcjPb rows nest under the last RcjhzMx record.
                    QingBiaoData rcjhzmxParent = curDw.ListRcjhzMx[curDw.ListRcjhzMx.Count - 1];
                    AddToList(rdr, cfgdata, rcjhzmxParent.Children);
                    break;
                case "QdRcj":
                    // curQd is set by both Qdmx and Cs2, so QdRcj and De attach to whichever of
                    // them came last.
                    AddToList(rdr, cfgdata, curQd.ListRcj);
                    break;
                case "De":
                    curDe = AddToList(rdr, cfgdata, curQd.Children);
                    curDe.DataType = EnumDataType.Deishju;

                    break;
                case "DeRcj":
                    AddToList(rdr, cfgdata, curDe.ListRcj);
                    break;
            }
        }

        private void InitFywjMx(XmData xm)
        {
            foreach (Dwgc item in xm.gGcList)
            {
                // The keys are copied first so that values can be written back to the dictionary
                // inside the loop.
                List<string> keys = item.DicData.Keys.ToList();
                foreach (var prop in keys)
                {
                    string value = item.DicData[prop];
                    if (value != null && value.StartsWith("@"))
                    {
                        // The placeholder has the form "@Type,FilterKey,FilterValue,Field".
                        // Example: "@Dwhz,A,1,B" finds the first Dwhz row whose A equals "1" and
                        // copies its B. The value is set to "0" first and stays "0" when no row
                        // matches.
                        value = value.Substring(1);
                        item.DicData[prop] = "0";
                        string[] arr = value.Split(',');
                        QingBiaoData d = GetSingleData(item, arr[0], arr[1], arr[2]);
                        if (d != null)
                        {
                            item.DicData[prop] = d.DicData[arr[3]];
                        }
                        else if (item.ListDwhz.Count > 0)
                        {
                            Log.WriteLog("汇总表数据为null:" + value);
                        }
                    }
                }
            }
        }

        private QingBiaoData GetSingleData(Dwgc gc, string datatype, string filterProp, string value)
        {
            QingBiaoData qd = null;
            // Enum.Parse throws if the type name is not an EnumDataType member. Only Dwhz is
            // looked up, so any other type returns null.
            EnumDataType dtype = (EnumDataType)Enum.Parse(typeof(EnumDataType), datatype);
            switch (dtype)
            {
                //import 中的 dwhz 为函数参数datatype的值
                case EnumDataType.Dwhz:
                    // The match uses exact string equality on the filter value, and the first
                    // match wins.
                    qd = gc.ListDwhz.FirstOrDefault(s => s.DicData[filterProp] == value);
                    break;
                default:
                    break;
            }
            return qd;
        }

        /// <summary>
        /// 将一条记录添加到列表中
        /// </summary>
        private QingBiaoData AddToList(XmlReader rdr, ConfigData_Import cfgdata, List<QingBiaoData> lst)
        {
            // The record starts with the enum's default type. Callers that need a different
            // DataType set it after this returns.
            QingBiaoData qd = new QingBiaoData(default(EnumDataType));
            // Depth counts from 0 at the data file's root and is what the heading-nesting checks
            // compare.
            qd.Level = rdr.Depth;
            foreach (KeyValuePair<string, string> item in cfgdata.DicEleName)
            {
                // An attribute missing from the data element is stored as null.
                qd.DicData.Add(item.Key, rdr.GetAttribute(item.Value));
            }
            lst.Add(qd);
            return qd;
        }

        #endregion
    }
}
