/*
 * Loads tabular import data from an XmData model into database tables, one table per element of a
 * configuration file. ImportEco reads Eco.config from the folder given to Initial, walks the child
 * elements of its Tables root in document order, and sends each element to an import method chosen
 * by the element's comma-separated name attribute. Each import method turns the element's
 * attributes into column maps through GetStaticFields and GetQueryFields, has Helper build an
 * empty DataTable named after the element's tag, adds one row per matching record of the model,
 * and saves the table through DBHelper.ExecDBSaveTable. Initial must run first because it sets
 * Log, Helper and folder_config. DelInfo removes rows keyed by BiaoDuanGuid from a fixed list of
 * tables.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataImport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Alvorio.Import
{
    /// <summary>
    /// Implements IImport and IInit. Every table-level import method is protected virtual, so a
    /// subclass can change how one table is filled while ImportEco keeps the dispatch and the
    /// order. The methods share no instance state beyond the three fields set by Initial, but they
    /// do share the XmData record objects: AddUidInfo and the optional count fields write into a
    /// record's DicData, and any handler that runs later sees those writes.
    /// </summary>
    public class ZBImport : IImport, IInit
    {
        /// <summary>
        /// Log sink set by Initial. Delete and DelInfo write to it and ExternCheckQDExt passes it
        /// on, so calling any of them before Initial dereferences null.
        /// </summary>
        protected ClassLog Log;
        /// <summary>
        /// Created in Initial around the same log. Every import method uses it to create the table
        /// for its element (CreateTableFromMaps) and to copy record values into rows
        /// (FillRowFromQuery or FillRowFromRecord).
        /// </summary>
        internal XmlDataImporter Helper;
        /// <summary>
        /// Folder that holds Eco.config; ImportEco, CheckData and ExternCheckQDExt all resolve
        /// their configuration against it.
        /// </summary>
        protected string folder_config;

        /// <summary>
        /// Stores the log and the configuration folder and creates the helper. The path is not
        /// checked here, so a wrong folder only shows up when ImportEco opens Eco.config. Returns
        /// true on every call.
        /// </summary>
        public bool Initial(string path, ClassLog _log)
        {
            this.Log = _log;
            Helper = new XmlDataImporter(Log);
            folder_config = path;
            return true;
        }

        /// <summary>
        /// Fixed identifier string reported to the host; nothing in this class reads it.
        /// </summary>
        public string Version
        {
            get { return "ZBImport2.0.44.20201123"; }
        }

        /// <summary>
        /// Raised through UpdateProgressBar with a step name, a progress value and elapsed-time
        /// text.
        /// </summary>
        public event ProcessHandle importProcess;

        /// <summary>
        /// Invokes importProcess only when a handler is attached, so a host that never subscribes
        /// gets no NullReferenceException. The arguments are passed through unchanged.
        /// </summary>
        protected void UpdateProgressBar(string stepName, int percent, string stepUserTime)
        {
            if (this.importProcess != null)
            {
                this.importProcess(stepName, percent, stepUserTime);
            }

        }


        /// <summary>
        /// Clears previously imported rows for one BiaoDuanGuid from a fixed list of tables, one
        /// Delete call per table in the order written. There is no transaction or exception
        /// handling here, so a failure on one table leaves the earlier tables already cleared and
        /// the later ones untouched. Every listed table must have a BiaoDuanGuid column, since each
        /// query filters on it. The closing log line records which id was cleared.
        /// </summary>
        public virtual void DelInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid = "ZB001")
        {
            Delete(db, biaoDuanGuid, "bd_xxrt_xxly");
            Delete(db, biaoDuanGuid, "bd_xxrt_xxly_ex");
            Delete(db, biaoDuanGuid, "bd_xxrt");
            Delete(db, biaoDuanGuid, "BD_GCRMYC");
            Delete(db, biaoDuanGuid, "bd_xxrt_xxly_ckbb");
            Delete(db, biaoDuanGuid, "BD_RCJ");
            Delete(db, biaoDuanGuid, "BD_RCJHZ");
            Delete(db, biaoDuanGuid, "BD_FBFX");
            Delete(db, biaoDuanGuid, "BD_DWGC");
            Delete(db, biaoDuanGuid, "BD_ZHIBIAOXX");
            Delete(db, biaoDuanGuid, "BD_QITAXX");
            Delete(db, biaoDuanGuid, "BD_Ztbxx");
            Delete(db, biaoDuanGuid, "BD_FBQD");
            Delete(db, biaoDuanGuid, "BD_FBQD_MX");
            Delete(db, biaoDuanGuid, "BD_QDMX");
            Delete(db, biaoDuanGuid, "BD_QDMX_MX");
            Delete(db, biaoDuanGuid, "BD_JIANLI");
            Delete(db, biaoDuanGuid, "bd_jianli_ex");
            Delete(db, biaoDuanGuid, "BD_JIANLI_MX");
            Delete(db, biaoDuanGuid, "BD_FEIYONGWJ");
            Delete(db, biaoDuanGuid, "BD_FYWJ");
            Delete(db, biaoDuanGuid, "BD_GUIFEISJ");
            Delete(db, biaoDuanGuid, "BD_GFSJ");
            Log.WriteLog("ZBID：" + biaoDuanGuid);
        }
        private void Delete(DBHelper db, string biaoDuanGuid, string tableName)
        {
            var parameters = new List<DbParameter> { db.CreateDbParameter("BiaoDuanGuid", biaoDuanGuid, ParameterDirection.Input) };
            // Convert.ToInt32 turns the scalar COUNT result, whose CLR type depends on the
            // provider, into an int before the comparison.
            if (Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*)  FROM " + tableName + " WHERE BiaoDuanGuid = @BiaoDuanGuid", parameters, CommandType.Text, null)) > 0)
            {
                // A new parameter list is built for the delete command instead of reusing the one
                // handed to the count query; a DbParameter object already added to one command's
                // collection is generally not accepted by another command.
                parameters = new List<DbParameter> { db.CreateDbParameter("BiaoDuanGuid", biaoDuanGuid, ParameterDirection.Input) };
                db.ExecuteNonQuery("delete from " + tableName + " WHERE BiaoDuanGuid = @BiaoDuanGuid", parameters, CommandType.Text, null);
            }
            // Logged for every table visited, including tables that had nothing to delete, so the
            // log lists the full sequence.
            Log.WriteLog("删除导入信息：" + tableName);
        }
        /// <summary>
        /// Drives the whole import. It loads Eco.config from folder_config through
        /// EncryptHelper.GetXmlStream, expects a root element named Tables, and handles that root's
        /// child elements in document order, so the order of elements in the file is the order in
        /// which tables are written. A missing Tables root means nothing is imported and no error
        /// is raised. Every handler except ImportRcjhzMx is called with isZb true, which keeps
        /// Dwgc_Guid and Dwgc_Mc out of its static fields.
        /// </summary>
        public virtual void ImportEco(DBHelper db, XmData zbXm, string biaoDuanGuid, string danWeiGuid = "ZB001", string danWeiName = "招标文件", bool isImportDe = false)
        {
            long watch = Helper.GetNowTicks();
            // Path.Combine joins the folder from Initial with the fixed file name.
            // XmlDocument.Load parses the whole stream before the loop starts, so a malformed file
            // fails before any row is written.
            MemoryStream mStream = EncryptHelper.GetXmlStream(Path.Combine(folder_config,"Eco.config"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(mStream);
            // SelectSingleNode on the document with the relative path Tables matches only a root
            // element of that name.
            XmlElement rootNode = (XmlElement)xmlDoc.SelectSingleNode("Tables");
            if (rootNode != null)
            {
                int i = 0;
                foreach (XmlNode tableNode in rootNode.ChildNodes)
                {
                    // Comments, whitespace and other non-element children of Tables are skipped.
                    if (tableNode.NodeType == XmlNodeType.Element)
                    {
                        var xNode = tableNode as XmlElement;
                        string name = xNode.GetAttribute("name");
                        // A name attribute may list several tables separated by commas, and each
                        // entry is dispatched with the same element. For example, name="BD_FBQD,
                        // BD_QDMX" calls ImportQingDanBt and then ImportQingDanRcj; both read the
                        // same attributes, and both build a table named after the element's own
                        // tag. A missing name attribute yields an empty string from GetAttribute,
                        // which matches no case.
                        var names =  name.Contains(",")? name.Split(','):new string[]{name};
                        foreach (var nm in names)
                        {
                            string progress = string.Empty;
                            // Trimming lets entries with spaces after the commas still match. The
                            // match itself is case-sensitive, which is why the two spellings of
                            // the GCRMYC name each have their own case.
                            string sName = nm.Trim();
                            switch (sName)
                            {
                                case "Bd_xxrt":
                                    ImportBiaoDuan(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 3;
                                    break;
                                // BD_ZHIBIAOXX is routed to ImportZtbInfo, not to ImportZhiBiaoXx.
                                case "BD_ZHIBIAOXX":
                                    ImportZtbInfo(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 4;
                                    break;
                                case "BD_QITAXX":
                                    ImportQiTaXx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 3;
                                    break;
                                case "Bd_gcrmyc":
                                case "BD_GCRMYC":
                                    ImportDanWeiGc(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_FBQD":
                                    ImportQingDanBt(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_QDMX":
                                    // ImportQingDanRcj reads each quota record's Bd_d_guid without
                                    // assigning one. Its link column therefore depends on
                                    // ImportQingDan (the BD_FBQD_MX element) having run earlier in
                                    // the file, or on ids already present in the data.
                                    ImportQingDanRcj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_DANJIACS":
                                    ImportDanJiaCs(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_ZONGJIACS":
                                    ImportZongJiaCsBt(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_ZONGJIACSMX":
                                    ImportZongJiaCs(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_FEIYONGWJ":
                                    ImportFeiYongWj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_GUIFEISJ":
                                    ImportGuiFeiSj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_QITAXM":
                                    ImportQiTaXm(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_QTXMEX":
                                    ImportQtxmMxEx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_ZANLIEJE":
                                    ImportZanLieJe(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName,  xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_ZHUANYEGCZG":
                                    ImportZhuanYeGczg(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName,xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_JIRIGBT":
                                    ImportJiRiGbt(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_JIRIGMX":
                                    // ImportJiRiGmx and ImportJiRiGmxEx read parent ids without
                                    // assigning them. The BD_JIRIGBT element, whose handler
                                    // assigns those ids, must therefore come earlier in the file
                                    // unless the data already carries them.
                                    ImportJiRiGmx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_JIRIGEX":
                                    ImportJiRiGmxEx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_ZONGCHENGBFWF":
                                    ImportZongChengBfwf(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName,xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_FABAORGYCL":
                                    ImportCaiLiaoZg(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_RZYCLCKF":
                                    ImportFaBaoRgycl(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_CBRZYCLCEF":
                                    ImportChengBaoRzyclCef(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_CBRZYCLZSF":
                                    ImportChengBaoRzyclZsf(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_JIAPINGCL":
                                    ImportJiaPingCl(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_TSXMZG":
                                    ImportTsxmZgMx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_FBQD_MX":
                                    // ImportQingDan gives each quota record a Bd_d_guid that stays
                                    // in the model, which is what BD_QDMX rows later pick up as
                                    // their Bd_d_taskguid.
                                    ImportQingDan(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_DANJIACSRCJ":
                                    // ImportDanJiaCsRcj links its rows through ids that
                                    // ImportDanJiaCs (BD_DANJIACS) assigns, so the same ordering
                                    // rule applies to these two elements.
                                    ImportDanJiaCsRcj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_CGBGF":
                                    ImportCgbgfMx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_QTJYSYF":
                                    ImportQtjysyfMx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_QTXMQTFYMX":
                                    ImportQtxmQtfyMx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 5;
                                    break;
                                case "BD_QTXM":
                                    ImportQtxmEx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode, true);
                                    i = i + 4;
                                    break;
                                // ImportRcjhzMx takes no isZb argument and builds its static
                                // fields with isZb false.
                                case "BD_RCJHZMX":
                                    ImportRcjhzMx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, xNode);
                                    i = i + 4;
                                    break;
                                // Names with no matching case are ignored without logging or
                                // error.
                                default:
                                    break;
                            }
                            if (!string.IsNullOrEmpty(progress))
                            {
                                UpdateProgressBar(progress, i, Helper.FormatElapsedSeconds(watch));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the summary records from each gc's ListRcjhzMx, plus one row for every child of
        /// each summary record, saving in batches. Parent rows get a Bd_d_guid through AddUidInfo,
        /// and each child row's Bd_d_taskguid is set to that parent id, which links children to
        /// parents within the same table. For gc.Lb 1 the BiaoDuanGuid and dwmc columns come from
        /// tbXm.Xmxx; for 2 and 3 they come from the gc itself; any other value writes nothing.
        /// </summary>
        protected virtual void ImportRcjhzMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            // isZb is false here, so Dwgc_Guid and Dwgc_Mc are in the static map even though
            // ImportEco's other handlers leave them out.
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            var queryFields = GetQueryFields(ele);
            // Guarantees a Bd_d_taskguid entry in the column map, because child rows write that
            // column by name below.
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            // A GcLb attribute adds a Bd_gclb static column and also makes getGcLbData use that
            // attribute's list of Lb values.
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            // The helper fills converts, and the same dictionary is passed back to it on every
            // FillRowFromQuery call. The table takes the config element's tag as its name.
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            // Counts child rows only, across all gc entries, for the batch flush below; parent
            // rows are not counted.
            int i = 0;
            // tbXm.gGcList is walked in list order, and every gc adds rows to the same table.
            foreach (var gc in tbXm.gGcList)
            {
                // With GcLb="1,3" only gc entries whose Lb is 1 or 3 pass. Without the attribute
                // the list is just "0", and the switch below has no case for that value.
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                // When tbXm.isByDwgc is set, DataOperate.InitialDwgc runs before this gc's lists
                // are read and DataOperate.DeleteData runs after, for every gc, whether or not it
                // passed the Lb filter.
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in gc.ListRcjhzMx)
                            {
                                var dataLine = dataTable.NewRow();
                                // Adds a fresh Bd_d_guid to the record only if it has none. The
                                // record's DicData is changed in place, so the id stays with the
                                // model for later handlers.
                                AddUidInfo(temp);
                                Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                // Lb 1 rows are keyed to the project: Xmxx.Bh goes to BiaoDuanGuid
                                // and Xmxx.Mc to dwmc, overwriting whatever the fill put in those
                                // columns.
                                dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataTable.Rows.Add(dataLine);
                                foreach (var Sub in temp.Children)
                                {
                                    string d_guid = "";
                                    // Reads the parent id that AddUidInfo ensured above; it is the
                                    // same on every pass through this child loop.
                                    temp.DicData.TryGetValue("Bd_d_guid",out d_guid);
                                    i++;
                                    dataLine = dataTable.NewRow();
                                    // Child rows are filled from the child's own DicData but are
                                    // not given an id through AddUidInfo, so their Bd_d_guid is
                                    // whatever the fill derives.
                                    Helper.FillRowFromQuery(staticValues, queryFields, Sub.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataLine["Bd_d_taskguid"] = d_guid;
                                    dataTable.Rows.Add(dataLine);
                                    // The batch size defaults to 200000 and can be overridden by a
                                    // subrow entry in Xmxx. A non-numeric subrow makes
                                    // Convert.ToInt32 throw FormatException.
                                    int subNum = 200000;
                                    if(tbXm.Xmxx.DicData.ContainsKey("subrow")){
                                        subNum = Convert.ToInt32(tbXm.Xmxx.DicData["subrow"]);
                                    }
                                    // When the child count reaches exactly the batch size, the
                                    // pending rows, parents included, are saved, the table is
                                    // emptied and counting restarts. With subrow 2 and one parent
                                    // holding five children, saves happen after children 2 and 4
                                    // (the first also carrying the parent row), and the fifth
                                    // child goes out in the final save. A batch size of zero or
                                    // less is never reached, because i is at least 1 at this
                                    // point.
                                    if (i == subNum)
                                    {
                                        i = 0;
                                        // ExecDBSaveTable is called on the same table object each
                                        // time. Clearing the rows afterwards keeps the next batch
                                        // from containing them again.
                                        db.ExecDBSaveTable(dataTable);
                                        dataTable.Rows.Clear();
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            // Same as the Lb 1 branch, except that BiaoDuanGuid and dwmc come from
                            // gc.Bh and gc.Mc.
                            foreach (var temp in gc.ListRcjhzMx)
                            {
                                var dataLine = dataTable.NewRow();
                                AddUidInfo(temp);
                                Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = gc.Bh;
                                dataLine["dwmc"] = gc.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataTable.Rows.Add(dataLine);
                                foreach (var Sub in temp.Children)
                                {
                                    string d_guid = "";
                                    temp.DicData.TryGetValue("Bd_d_guid", out d_guid);
                                    i++;
                                    dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, Sub.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataLine["Bd_d_taskguid"] = d_guid;
                                    dataTable.Rows.Add(dataLine);
                                    int subNum = 200000;
                                    if (tbXm.Xmxx.DicData.ContainsKey("subrow"))
                                    {
                                        subNum = Convert.ToInt32(tbXm.Xmxx.DicData["subrow"]);
                                    }
                                    if (i == subNum)
                                    {
                                        i = 0;
                                        db.ExecDBSaveTable(dataTable);
                                        dataTable.Rows.Clear();
                                    }
                                }
                            }
                            break;
                        default:
                            break;

                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            // Saves whatever rows remain after the last flush. This can be an empty table when the
            // last child exactly filled a batch.
            db.ExecDBSaveTable(dataTable);

        }

        public virtual void ImportEcoDeZc(DBHelper db, XmData zbXm, string biaoDuanGuid, string danWeiGuid = "ZB001", string danWeiName = "招标文件", bool issImportDeZc = false)
        {

        }

        /// <summary>
        /// Builds the fixed-value column map shared by the import methods: Bd_d_guid with an empty
        /// value and Bd_id set to the caller's BiaoDuanGuid, plus Dwgc_Guid and Dwgc_Mc from the
        /// caller when isZb is false. Callers whose element has GcLb add Bd_gclb to this map. A new
        /// dictionary is returned on each call, so such additions never carry over to another
        /// table.
        /// </summary>
        protected virtual Dictionary<string, string> GetStaticFields(string biaoDuanGuid, string danWeiGuid, string danWeiName, bool isZb)
        {
            var staticValues = new Dictionary<string, string> 
            { 
                {"Bd_d_guid", "" }, 
                {"Bd_id", biaoDuanGuid } 
            };
            if (!isZb)
            {
                staticValues.Add("Dwgc_Guid", danWeiGuid);
                staticValues.Add("Dwgc_Mc", danWeiName);
            }
            return staticValues;
        }

        /// <summary>
        /// Turns every attribute of the config element into a column map entry, with the attribute
        /// name as key and its text as value. The control attributes name, Filter, GcLb and NoSub
        /// are left out because they steer the import rather than name columns. BiaoDuanGuid and
        /// dwmc are then added with empty values when absent, so the map always names the two
        /// columns the import methods later write by name. Add cannot meet a duplicate here, since
        /// XML attribute names are unique within an element.
        /// </summary>
        protected Dictionary<string,string> GetQueryFields(XmlElement ele)
        {
            var queryFields = new Dictionary<string, string>();
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name != "name" && attr.Name != "Filter" && attr.Name != "GcLb" && attr.Name != "NoSub")
                {
                    queryFields.Add(attr.Name, attr.Value);
                }
            }
            if (!queryFields.ContainsKey("BiaoDuanGuid"))
            {
                queryFields.Add("BiaoDuanGuid", "");
            }
            if (!queryFields.ContainsKey("dwmc"))
            {
                queryFields.Add("dwmc", "");
            }
            return queryFields;
        }


        /// <summary>
        /// Writes one row from zbXm.Xmxx.DicData. It builds its own column map from every attribute
        /// except name, so, unlike GetQueryFields, it keeps Filter, GcLb and NoSub if they are
        /// present and adds no default BiaoDuanGuid or dwmc entries; nothing in this method writes
        /// those columns by name.
        /// </summary>
        protected virtual void ImportBiaoDuan(DBHelper db, XmData zbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // ImportEco passes isZb true, so the static map here holds only Bd_d_guid and Bd_id.
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = new Dictionary<string, string>();
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name != "name")
                {
                    queryFields.Add(attr.Name, attr.Value);
                }
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            var dataLine = dataTable.NewRow();

            Helper.FillRowFromQuery(staticValues, queryFields, zbXm.Xmxx.DicData, dataLine, converts);
            dataTable.Rows.Add(dataLine);
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes one row per gc in tbXm.gGcList with no Lb filtering, recording each gc's Lb in
        /// Bd_gclb. Unlike most handlers here, it never calls getGcLbData or the isByDwgc pair.
        /// </summary>
        protected virtual void ImportDanWeiGc(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // Bd_gclb goes into the query map, not into the static map as in the GcLb-driven
            // handlers, because it is written on every row below.
            if (!queryFields.ContainsKey("Bd_gclb"))
            {
                queryFields.Add("Bd_gclb", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            // Every gc in the list produces a row, including any that a GcLb attribute would name,
            // since this method does not read GcLb.
            foreach (var gc in tbXm.gGcList)
            {
                var dataLine = dataTable.NewRow();
                Helper.FillRowFromQuery(staticValues, queryFields, gc.DicData, dataLine, converts);
                dataLine["Bd_gclb"] = gc.Lb.ToString();
                // When the config asks for Bd_xmfzr_dwlb, the attribute's value names a key to
                // look up in the parent gc's DicData. A gc without a parent, or with Lb 1, gets
                // DBNull. Otherwise, with Bd_xmfzr_dwlb="K" the row takes gc.Parent.DicData["K"],
                // and a missing key throws KeyNotFoundException.
                if (queryFields.ContainsKey("Bd_xmfzr_dwlb"))
                {
                    if (gc.Parent == null ||gc.Lb==1)
                    {
                        dataLine["Bd_xmfzr_dwlb"] = DBNull.Value;
                    }
                    else
                    {
                        dataLine["Bd_xmfzr_dwlb"] = gc.Parent.DicData[queryFields["Bd_xmfzr_dwlb"]];
                    }
                }
                dataTable.Rows.Add(dataLine);
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Spreads each record whose xxlb equals the literal 相关单位 into one row per remaining key,
        /// with the key in nr and the value in ts. Project-level records from tbXm.QtxxList get
        /// bd_xxlb 100. Records in the ListQtxx of gc entries with Lb 2 get bd_xxlb 310 and have
        /// dwlb set to gc.Bh.
        /// </summary>
        protected virtual void ImportZhiBiaoXx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // Each of these six entries is forced into the map because the rows below write those
            // columns by name.
            if (!queryFields.ContainsKey("bd_xxlb"))
            {
                queryFields.Add("bd_xxlb", "");
            }
            if (!queryFields.ContainsKey("dwlb"))
            {
                queryFields.Add("dwlb", "");
            }
            if (!queryFields.ContainsKey("Mc"))
            {
                queryFields.Add("Mc", "");
            }
            if (!queryFields.ContainsKey("sx"))
            {
                queryFields.Add("sx", "");
            }
            if (!queryFields.ContainsKey("nr"))
            {
                queryFields.Add("nr", "");
            }
            if (!queryFields.ContainsKey("ts"))
            {
                queryFields.Add("ts", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            // sx numbers record groups. It starts at 1, is shared by both loops, and goes up once
            // per matching record, not once per row. Two matching project records holding the keys
            // xxlb, Mc, A and B yield rows (sx 1, A), (sx 1, B), (sx 2, A) and (sx 2, B), and the
            // first matching gc record then continues at sx 3.
            int i = 1;
            foreach (var temp in tbXm.QtxxList)
            {
                // Records without an xxlb key are skipped instead of failing the lookup.
                if (temp.DicData.ContainsKey("xxlb") && temp.DicData["xxlb"] == "相关单位")
                {
                    foreach (KeyValuePair<string, string> kv in temp.DicData)
                    {
                        // xxlb and Mc label the group rather than carry a value, so they are not
                        // turned into rows. Mc is copied into every row of the group instead, so a
                        // matching record without Mc throws KeyNotFoundException.
                        if (kv.Key != "xxlb" && kv.Key != "Mc")
                        {
                            var dataLine = dataTable.NewRow();
                            // Every row of a group gets the same base fill from the record, after
                            // which the per-key columns overwrite their part.
                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);

                            dataLine["bd_xxlb"] = "100";//	100
                            dataLine["Mc"] = temp.DicData["Mc"];
                            dataLine["sx"] = i;
                            dataLine["nr"] = kv.Key;
                            dataLine["ts"] = kv.Value;
                            dataTable.Rows.Add(dataLine);
                        }
                    }
                    i++;
                }
            }

            // Only gc entries with Lb 2 are scanned in this second pass.
            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 2)
                {
                    foreach (var temp1 in gc.ListQtxx)
                    {
                        if (temp1.DicData.ContainsKey("xxlb") && temp1.DicData["xxlb"] == "相关单位")
                        {
                            foreach (KeyValuePair<string, string> kv in temp1.DicData)
                            {
                                if (kv.Key != "xxlb" && kv.Key != "Mc")
                                {
                                    var dataLine = dataTable.NewRow();
                                    // The base fill here reads gc.DicData, not the record, so the
                                    // row's mapped columns describe the gc while Mc, nr and ts
                                    // come from the record.
                                    Helper.FillRowFromQuery(staticValues, queryFields, gc.DicData, dataLine, converts);

                                    dataLine["bd_xxlb"] = "310";
                                    dataLine["dwlb"] = gc.Bh;
                                    dataLine["Mc"] = temp1.DicData["Mc"];
                                    dataLine["sx"] = i;
                                    dataLine["nr"] = kv.Key;
                                    dataLine["ts"] = kv.Value;
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            i++;
                        }
                    }
                }
            }
            // One save covers the rows from both passes.
            db.ExecDBSaveTable(dataTable);
        }
        /// <summary>
        /// Writes one row for every record in tbXm.QtxxList, with no type filtering, and sets xxlb
        /// to 100 on each row, overwriting whatever the fill put there.
        /// </summary>
        protected virtual void ImportQiTaXx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // Ensures the xxlb column is in the map, because it is written by name below.
            if (!queryFields.ContainsKey("xxlb"))
            {
                queryFields.Add("xxlb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            foreach (var temp in tbXm.QtxxList)
            {
                var dataLine = dataTable.NewRow();
                Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                dataLine["xxlb"] = "100";
                dataTable.Rows.Add(dataLine);
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes one row per key/value pair in tbXm.Ztbxx.DicData, with the key in mc, the value
        /// in nr and xxlb fixed at 232. It does not use FillRowFromQuery: only the static fields,
        /// these three columns and an optional bd_zbfsid are set, and any other mapped column keeps
        /// its default.
        /// </summary>
        protected virtual void ImportZtbInfo(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            if (!queryFields.ContainsKey("xxlb"))
            {
                queryFields.Add("xxlb", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            // Keys listed after the word black in the element's Mapping attribute are left out,
            // compared without regard to case.
            var blackLabels = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            string mapRaw = ele.GetAttribute("Mapping");
            if (!string.IsNullOrWhiteSpace(mapRaw))
            {
                // Tokens after the first are trimmed and empty ones dropped, but the first token
                // is compared exactly as written. Mapping="black, Foo ,bar" excludes the keys Foo,
                // foo and BAR. Mapping=" black,Foo" or Mapping="black" excludes nothing, and any
                // first word other than black disables the list.
                var tokens = mapRaw.Split(new[] { ',' });
                if (tokens.Length > 1 && "black".Equals(tokens[0], StringComparison.OrdinalIgnoreCase))
                {
                    for (int idx = 1; idx < tokens.Length; idx++)
                    {
                        var item = tokens[idx].Trim();
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            blackLabels.Add(item);
                        }
                    }
                }
            }

            // Rows are added in whatever order the dictionary enumerates its entries.
            foreach (var temp in tbXm.Ztbxx.DicData)
            {
                if (!blackLabels.Contains(temp.Key))
                {
                    var dataLine = dataTable.NewRow();
                    // Static values are copied directly, except Bd_d_guid, which gets a new Guid
                    // for each row, so no two rows from this method share an id.
                    foreach (var field in staticValues)
                    {
                        if (string.Equals(field.Key, "Bd_d_guid", StringComparison.OrdinalIgnoreCase))
                        {
                            dataLine[field.Key] = Guid.NewGuid();
                        }
                        else
                        {
                            dataLine[field.Key] = field.Value;
                        }
                    }
                    // mc and nr are written by name, so the table built for this element must
                    // contain those columns, or the DataRow indexer throws ArgumentException;
                    // GetQueryFields does not add them.
                    dataLine["mc"] = temp.Key;
                    dataLine["nr"] = temp.Value;
                    dataLine["xxlb"] = "232";
                    // bd_zbfsid takes the configured attribute text itself, the same constant on
                    // every row, rather than a value read from the data.
                    if (queryFields.ContainsKey("bd_zbfsid"))
                    {
                        dataLine["bd_zbfsid"] = queryFields["bd_zbfsid"];
                    }
                    dataTable.Rows.Add(dataLine);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes one row per entry in each passing gc's ListDwhz, optionally replaced by a Filter
        /// query through getFilterData. Lb 1 rows take BiaoDuanGuid and dwmc from tbXm.Xmxx, Lb 2
        /// and 3 rows take them from gc.Bh and gc.Mc, and Bd_gclb is written only when the element
        /// has GcLb.
        /// </summary>
        protected virtual void ImportFeiYongWj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            // Filter is read directly from the element, since GetQueryFields keeps it out of the
            // column map; null means no filtering.
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (var gc in tbXm.gGcList)
            {
                // The GcLb list is rebuilt for each gc, but it depends only on the element, so
                // every pass yields the same list.
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    // Read before the switch; this is the list used when no Filter is configured.
                    List<QingBiaoData> Dwhz = gc.ListDwhz;
                    switch (gc.Lb)
                    {
                        case 1:
                            // With a filter, the list is replaced by a query over the gc, so
                            // ListDwhz itself is not read in that case.
                            Dwhz = Dwhz = getFilterData(filter, gc, Dwhz);
                            foreach (var item in Dwhz)
                            {
                                var dataLine = dataTable.NewRow();
                                Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                // Lb 1 rows are keyed to tbXm.Xmxx rather than to the gc.
                                dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataTable.Rows.Add(dataLine);
                            }
                            break;
                        case 2:
                        case 3:
                            Dwhz = Dwhz = getFilterData(filter, gc, Dwhz);
                            foreach (var item in Dwhz)
                            {
                                var dataLine = dataTable.NewRow();
                                Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = gc.Bh;
                                dataLine["dwmc"] = gc.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataTable.Rows.Add(dataLine);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same pattern as ImportFeiYongWj, reading each passing gc's ListGfsj instead of ListDwhz.
        /// </summary>
        protected virtual void ImportGuiFeiSj(DBHelper db, XmData tbXm, string biaoDuanGuid, string banWeiGuid, string banWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, banWeiGuid, banWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> GfSj = gc.ListGfsj;
                    switch (gc.Lb)
                    {
                        case 1:
                            GfSj = getFilterData(filter, gc, GfSj);
                            foreach (var item in GfSj)
                            {
                                var dataLine = dataTable.NewRow();
                                Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataTable.Rows.Add(dataLine);
                            }
                            break;
                        case 2:
                        case 3:
                            GfSj = getFilterData(filter, gc, GfSj);
                            foreach (var item in GfSj)
                            {
                                var dataLine = dataTable.NewRow();
                                Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = gc.Bh;
                                dataLine["dwmc"] = gc.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataTable.Rows.Add(dataLine);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the BUILD_PROJECT_PART_DETAIL records from the ListFbfx of every gc with Lb 3.
        /// Other Lb values and any GcLb attribute are ignored, and the isByDwgc pair runs only for
        /// those gc entries. Each row gets its own Bd_d_guid through AddUidInfo and a Bd_d_taskguid
        /// holding its parent record's Bd_d_guid.
        /// </summary>
        protected virtual void ImportQingDanBt(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    if(tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    List<QingBiaoData> lstFbfx = gc.ListFbfx;
                    // Filter="TYPE,a,b" swaps the list for getFilterData's query result before the
                    // type check below.
                    lstFbfx = getFilterData(filter, gc, lstFbfx);
                    foreach (var temp in lstFbfx)
                    {
                        // Only part-detail records become rows, and a filtered list is checked for
                        // that type again.
                        if (temp.DataType == EnumDataType.BUILD_PROJECT_PART_DETAIL)
                        {
                            // The local named dwmc holds the parent's id, not a name: an empty
                            // string when there is no parent, and null when the parent has no
                            // Bd_d_guid. The id is read before AddUidInfo touches this record, so
                            // a parent has an id from this method only if it was handled earlier
                            // in the list.
                            string dwmc=GetParentGuid(temp);
                            var dataLine = dataTable.NewRow();
                            AddUidInfo(temp);
                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                            // BiaoDuanGuid and dwmc always come from the gc here, since only Lb 3
                            // reaches this point.
                            dataLine["BiaoDuanGuid"] = gc.Bh;
                            dataLine["dwmc"] = gc.Mc;
                            dataLine["Bd_d_taskguid"] = dwmc;
                            dataTable.Rows.Add(dataLine);
                        }
                    }
                    if(tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the PORTABLE_QUOTA_DETAIL records from the ListFbfx of every gc with Lb 3, adding
        /// the parent record's Mc as fbfx_d_mc and the parent's Bd_d_guid as Bd_d_taskguid. Records
        /// get a Bd_d_guid here through AddUidInfo. Because that id stays in the model,
        /// ImportQingDanRcj, when configured after this handler, finds it and uses it to link its
        /// resource rows to these rows.
        /// </summary>
        protected virtual void ImportQingDan(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // fbfx_d_mc and Bd_d_taskguid are forced into the map because both are written by name
            // below.
            if (!queryFields.ContainsKey("fbfx_d_mc"))
            {
                queryFields.Add("fbfx_d_mc", "");
            }
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    if(tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    List<QingBiaoData> lstFbfx = gc.ListFbfx;
                    lstFbfx = getFilterData(filter, gc, lstFbfx);
                    foreach (var temp in lstFbfx)
                    {
                        if (temp.DataType == EnumDataType.PORTABLE_QUOTA_DETAIL)
                        {
                            string dwmc = GetParentGuid(temp);
                            var dataLine = dataTable.NewRow();
                            AddUidInfo(temp);
                            // When the map asks for these columns, the counts are written into the
                            // record's DicData before the fill so that the fill picks them up; a
                            // record with 3 children and 5 entries in ListRcj gives 3 and 5. The
                            // write also changes the model for any later handler.
                            if (queryFields.ContainsKey("Bd_fbfx_d_qsbjwsl"))
                            {
                                temp.DicData["Bd_fbfx_d_qsbjwsl"] = temp.Children.Count.ToString();
                            }
                            if (queryFields.ContainsKey("Bd_d_rcjzs"))
                            {
                                temp.DicData["Bd_d_rcjzs"] = temp.ListRcj.Count.ToString();
                            }

                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                            dataLine["BiaoDuanGuid"] = gc.Bh;
                            dataLine["dwmc"] = gc.Mc;
                            // A top-level record gets an empty fbfx_d_mc instead of a parent name.
                            if (temp.Parent == null)
                            {
                                dataLine["fbfx_d_mc"] = "";
                            }
                            else
                            {
                                dataLine["fbfx_d_mc"] = temp.Parent.Mc;
                            }
                            dataLine["Bd_d_taskguid"] = dwmc;
                            dataTable.Rows.Add(dataLine);
                        }
                    }
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            db.ExecDBSaveTable(dataTable);
        }
        /// <summary>
        /// Writes one row per ListRcj entry of each PORTABLE_QUOTA_DETAIL record in ListFbfx, for
        /// gc entries with Lb 3 only, saving in batches as ImportRcjhzMx does. Each row records the
        /// owning record's Bh in BiaoDuanGuid_FBQD, its Sl in Bd_d_xh and its Bd_d_guid in
        /// Bd_d_taskguid.
        /// </summary>
        protected virtual void ImportQingDanRcj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // The three link columns are ensured in the map because every row writes them by name.
            if (!queryFields.ContainsKey("BiaoDuanGuid_FBQD"))
            {
                queryFields.Add("BiaoDuanGuid_FBQD", "");
            }
            if (!queryFields.ContainsKey("Bd_d_xh"))
            {
                queryFields.Add("Bd_d_xh", "");
            }
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            // Counts every resource row across all gc entries. The flush below saves the table and
            // restarts the count whenever the count reaches the subrow size, which defaults to
            // 200000.
            int i = 0;
            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    if(tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    List<QingBiaoData> lstFbfx = gc.ListFbfx;
                    lstFbfx = getFilterData(filter, gc, lstFbfx);
                    foreach (var temp in lstFbfx)
                    {
                        if (temp.DataType == EnumDataType.PORTABLE_QUOTA_DETAIL)
                        {
                            string gcName = "";
                            // This method does not call AddUidInfo, so the owner's Bd_d_guid comes
                            // from the data or from an earlier handler. When the key is missing,
                            // TryGetValue sets gcName to null.
                            temp.DicData.TryGetValue("Bd_d_guid", out gcName);
                            foreach (var sub in temp.ListRcj)
                            {
                                i++;
                                var dataLine = dataTable.NewRow();
                                Helper.FillRowFromQuery(staticValues, queryFields, sub.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = gc.Bh;
                                dataLine["dwmc"] = gc.Mc;
                                // temp.Bh and temp.Sl belong to the owning record and are copied
                                // onto each of its resource rows.
                                dataLine["BiaoDuanGuid_FBQD"] = temp.Bh;
                                dataLine["Bd_d_xh"] = temp.Sl;
                                dataLine["Bd_d_taskguid"] = gcName;
                                dataTable.Rows.Add(dataLine);
                                int subNum = 200000;
                                if (tbXm.Xmxx.DicData.ContainsKey("subrow"))
                                {
                                    subNum = Convert.ToInt32(tbXm.Xmxx.DicData["subrow"]);
                                }
                                // Same batch rule as ImportRcjhzMx: with subrow 1000 and 2500
                                // resource rows, saves happen after rows 1000 and 2000, and the
                                // final save below writes the last 500.
                                if (i == subNum)
                                {
                                    i = 0;
                                    db.ExecDBSaveTable(dataTable);
                                    dataTable.Rows.Clear();
                                }
                            }
                        }
                    }
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the ListCsxm records that have Cslb 1 and type BUILD_PROJECT_PART_DETAIL, giving
        /// each a Bd_d_guid through AddUidInfo. GcLb, Filter, and the Lb 1 versus Lb 2/3 source of
        /// BiaoDuanGuid and dwmc work as in ImportFeiYongWj.
        /// </summary>
        protected virtual void ImportZongJiaCsBt(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);

            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> Csxm = gc.ListCsxm;
                    switch (gc.Lb)
                    {
                        case 1:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                // Both conditions must hold; a Cslb 1 record of another type, or a
                                // part-detail record with another Cslb, is skipped.
                                if (item.Cslb == 1 && item.DataType == EnumDataType.BUILD_PROJECT_PART_DETAIL)
                                {
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(item);
                                    Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.Cslb == 1 && item.DataType == EnumDataType.BUILD_PROJECT_PART_DETAIL)
                                {
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(item);
                                    Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                // DeleteData runs for every gc when isByDwgc is set, including those rejected by
                // the GcLb list, matching the unconditional InitialDwgc above.
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the PROJECT_TEXT_PART_COST records of ListCsxm and, unless the element carries a
        /// NoSub attribute, one more row for each of their children. A record row's Bd_d_taskguid
        /// is its parent's id from GetParentGuid. Each child row's Bd_d_taskguid is the record's
        /// own Bd_d_guid, which AddUidInfo has just ensured, so the indexer lookup on it cannot
        /// miss.
        /// </summary>
        protected virtual void ImportZongJiaCs(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // Bd_d_taskguid is forced into the map because both record rows and child rows write
            // it by name.
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> Csxm = gc.ListCsxm;
                    switch (gc.Lb)
                    {
                        case 1:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.DataType == EnumDataType.PROJECT_TEXT_PART_COST)
                                {
                                    // The parent id is read before AddUidInfo, which only affects
                                    // this record, so the order of the two calls does not change
                                    // either value.
                                    string dwmc = GetParentGuid(item);

                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(item);
                                    Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataLine["Bd_d_taskguid"] = dwmc;
                                    dataTable.Rows.Add(dataLine);
                                    // Only the presence of NoSub matters; NoSub="false" still
                                    // suppresses the child rows.
                                    if (!ele.HasAttribute("NoSub"))
                                    {
                                        foreach (var sub in item.Children)
                                        {
                                            dataLine = dataTable.NewRow();
                                            // Child rows are filled from their own DicData but
                                            // take the record's BiaoDuanGuid, dwmc and Bd_gclb
                                            // values.
                                            Helper.FillRowFromQuery(staticValues, queryFields, sub.DicData, dataLine, converts);
                                            dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                            dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                            if (needGcLb)
                                            {
                                                dataLine["Bd_gclb"] = gc.Lb.ToString();
                                            }
                                            dataLine["Bd_d_taskguid"] = item.DicData["Bd_d_guid"];
                                            dataTable.Rows.Add(dataLine);
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.DataType == EnumDataType.PROJECT_TEXT_PART_COST)
                                {
                                    string dwmc = GetParentGuid(item);
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(item);
                                    Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataLine["Bd_d_taskguid"] = dwmc;
                                    dataTable.Rows.Add(dataLine);
                                    if (!ele.HasAttribute("NoSub"))
                                    {
                                        foreach (var sub in item.Children)
                                        {
                                            dataLine = dataTable.NewRow();
                                            Helper.FillRowFromQuery(staticValues, queryFields, sub.DicData, dataLine, converts);
                                            dataLine["BiaoDuanGuid"] = gc.Bh;
                                            dataLine["dwmc"] = gc.Mc;
                                            if (needGcLb)
                                            {
                                                dataLine["Bd_gclb"] = gc.Lb.ToString();
                                            }
                                            dataLine["Bd_d_taskguid"] = item.DicData["Bd_d_guid"];
                                            dataTable.Rows.Add(dataLine);
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the PORTABLE_QUOTA_DETAIL records from ListCsxm, with the same optional count
        /// fields as ImportQingDan. It assigns Bd_d_guid through AddUidInfo, and ImportDanJiaCsRcj
        /// later reads those ids from the same records to link its resource rows.
        /// </summary>
        protected virtual void ImportDanJiaCs(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);

            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> convert;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out convert);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> Csxm = gc.ListCsxm;

                    switch (gc.Lb)
                    {
                        case 1:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.DataType == EnumDataType.PORTABLE_QUOTA_DETAIL)
                                {
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(item);
                                    // The counts are written into the record before the fill, as
                                    // in ImportQingDan, and remain in the model afterwards.
                                    if (queryFields.ContainsKey("Bd_fbfx_d_qsbjwsl"))
                                    {
                                        item.DicData["Bd_fbfx_d_qsbjwsl"] = item.Children.Count.ToString();
                                    }
                                    if (queryFields.ContainsKey("Bd_d_rcjzs"))
                                    {
                                        item.DicData["Bd_d_rcjzs"] = item.ListRcj.Count.ToString();
                                    }

                                    Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, convert);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.DataType == EnumDataType.PORTABLE_QUOTA_DETAIL)
                                {
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(item);
                                    if (queryFields.ContainsKey("Bd_fbfx_d_qsbjwsl"))
                                    {
                                        item.DicData["Bd_fbfx_d_qsbjwsl"] = item.Children.Count.ToString();
                                    }
                                    if (queryFields.ContainsKey("Bd_d_rcjzs"))
                                    {
                                        item.DicData["Bd_d_rcjzs"] = item.ListRcj.Count.ToString();
                                    }

                                    Helper.FillRowFromQuery(staticValues, queryFields, item.DicData, dataLine, convert);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes one row per ListRcj entry of each PORTABLE_QUOTA_DETAIL record in ListCsxm, with
        /// the owner's Bh in BiaoDuanGuid_FBQD and its Bd_d_guid in Bd_d_taskguid, saving in
        /// subrow-sized batches as ImportRcjhzMx does. Unlike ImportQingDanRcj, it honours GcLb and
        /// writes Lb 1 rows against tbXm.Xmxx.
        /// </summary>
        protected virtual void ImportDanJiaCsRcj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            if (!queryFields.ContainsKey("BiaoDuanGuid_FBQD"))
            {
                queryFields.Add("BiaoDuanGuid_FBQD", "");
            }
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            // One batch counter is shared by both Lb branches and by all gc entries.
            int i = 0;
            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> Csxm = gc.ListCsxm;
                    switch (gc.Lb)
                    {
                        case 1:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.DataType == EnumDataType.PORTABLE_QUOTA_DETAIL)
                                {
                                    string gcName = "";
                                    // A missing Bd_d_guid leaves gcName null; the id is present
                                    // when ImportDanJiaCs ran on the same record earlier.
                                    item.DicData.TryGetValue("Bd_d_guid", out gcName);
                                    foreach (var sub in item.ListRcj)
                                    {
                                        i++;
                                        var dataLine = dataTable.NewRow();
                                        Helper.FillRowFromQuery(staticValues, queryFields, sub.DicData, dataLine, converts);
                                        dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                        dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                        // The owning record's Bh, copied onto each of its resource
                                        // rows.
                                        dataLine["BiaoDuanGuid_FBQD"] = item.Bh;
                                        if (needGcLb)
                                        {
                                            dataLine["Bd_gclb"] = gc.Lb.ToString();
                                        }
                                        dataLine["Bd_d_taskguid"] = gcName;
                                        dataTable.Rows.Add(dataLine);
                                        int subNum = 200000;
                                        if (tbXm.Xmxx.DicData.ContainsKey("subrow"))
                                        {
                                            subNum = Convert.ToInt32(tbXm.Xmxx.DicData["subrow"]);
                                        }
                                        if (i == subNum)
                                        {
                                            i = 0;
                                            db.ExecDBSaveTable(dataTable);
                                            dataTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            Csxm = getFilterData(filter, gc, Csxm);
                            foreach (var item in Csxm)
                            {
                                if (item.DataType == EnumDataType.PORTABLE_QUOTA_DETAIL)
                                {
                                    string gcName = "";
                                    item.DicData.TryGetValue("Bd_d_guid", out gcName);
                                    foreach (var sub in item.ListRcj)
                                    {
                                        i++;
                                        var dataLine = dataTable.NewRow();
                                        Helper.FillRowFromQuery(staticValues, queryFields, sub.DicData, dataLine, converts);
                                        dataLine["BiaoDuanGuid"] = gc.Bh;
                                        dataLine["dwmc"] = gc.Mc;
                                        dataLine["BiaoDuanGuid_FBQD"] = item.Bh;
                                        if (needGcLb)
                                        {
                                            dataLine["Bd_gclb"] = gc.Lb.ToString();
                                        }
                                        dataLine["Bd_d_taskguid"] = gcName;
                                        dataTable.Rows.Add(dataLine);
                                        int subNum = 200000;
                                        if (tbXm.Xmxx.DicData.ContainsKey("subrow"))
                                        {
                                            subNum = Convert.ToInt32(tbXm.Xmxx.DicData["subrow"]);
                                        }
                                        if (i == subNum)
                                        {
                                            i = 0;
                                            db.ExecDBSaveTable(dataTable);
                                            dataTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes every record of ListQtxm, or of the Filter query that replaces it, with no type
        /// check. Each row gets its own Bd_d_guid through AddUidInfo and its parent's id as
        /// Bd_d_taskguid.
        /// </summary>
        protected virtual void ImportQiTaXm(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            // Bd_d_taskguid is forced into the map because it is written by name on every row.
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxm;
                    switch (gc.Lb)
                    {
                        case 1:
                            lstQtxm = getFilterData(filter, gc, lstQtxm);
                            foreach (var temp in lstQtxm)
                            {
                                var dataLine = dataTable.NewRow();
                                AddUidInfo(temp);
                                // GetParentGuid runs after AddUidInfo on this record but reads
                                // only the parent, so the order of the two calls does not change
                                // the result.
                                string dwmc=GetParentGuid(temp);
                                Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataLine["Bd_d_taskguid"] = dwmc;
                                dataTable.Rows.Add(dataLine);
                            }
                            break;
                        case 2:
                        case 3:
                            lstQtxm = getFilterData(filter, gc, lstQtxm);
                            foreach (var temp in lstQtxm)
                            {
                                var dataLine = dataTable.NewRow();
                                AddUidInfo(temp);
                                string dwmc = GetParentGuid(temp);
                                Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                dataLine["BiaoDuanGuid"] = gc.Bh;
                                dataLine["dwmc"] = gc.Mc;
                                if (needGcLb)
                                {
                                    dataLine["Bd_gclb"] = gc.Lb.ToString();
                                }
                                dataLine["Bd_d_taskguid"] = dwmc;
                                dataTable.Rows.Add(dataLine);
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the PORTABLE_QUOTA_EX records of each passing gc's ListQtxmEx. There is no Filter
        /// support and no AddUidInfo call, so the rows carry whatever Bd_d_guid the fill derives
        /// from the static map and the record.
        /// </summary>
        protected virtual void ImportZanLieJe(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    // The same ListQtxmEx list feeds many handlers; each one keeps only the
                    // records of its own type.
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.PORTABLE_QUOTA_EX)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.PORTABLE_QUOTA_EX)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;

                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same shape as ImportZanLieJe, selecting COMMUNAL_RESOURCE_ASSESSMENT records; ImportEco
        /// routes BD_FABAORGYCL here.
        /// </summary>
        protected virtual void ImportCaiLiaoZg(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.COMMUNAL_RESOURCE_ASSESSMENT)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.COMMUNAL_RESOURCE_ASSESSMENT)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same shape as ImportZanLieJe, selecting ZHUANYEGCZG records.
        /// </summary>
        protected virtual void ImportZhuanYeGczg(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;

                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.ZHUANYEGCZG)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.ZHUANYEGCZG)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the DAY_WORK_DRAW_UP records of ListQtxmEx and gives each a Bd_d_guid through
        /// AddUidInfo. ImportJiRiGmx and ImportJiRiGmxEx read that id back as Bd_d_taskguid for
        /// their detail rows, so when the data carries no ids of its own, this element has to come
        /// before theirs in Eco.config for the link to hold.
        /// </summary>
        protected virtual void ImportJiRiGbt(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.DAY_WORK_DRAW_UP)
                                {
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(temp);
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.DAY_WORK_DRAW_UP)
                                {
                                    var dataLine = dataTable.NewRow();
                                    AddUidInfo(temp);
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the children of each DAY_WORK_DRAW_UP record whose type is DAY_WORK_DRAW_DOWN or
        /// DAY_WORK_ENGINEERING_DYNAMIC, with the parent's Bd_d_guid as Bd_d_taskguid. Rows are
        /// filled through FillRowFromRecord, which receives the whole record rather than its
        /// DicData.
        /// </summary>
        protected virtual void ImportJiRiGmx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            // Bd_jlbgd_d_mc is only added to the map here; this method never assigns it by name.
            if (!queryFields.ContainsKey("Bd_jlbgd_d_mc"))
            {
                queryFields.Add("Bd_jlbgd_d_mc", "");
            }
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            //值转换
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.DAY_WORK_DRAW_UP)
                                {
                                    string d_mc = "";
                                    // Nothing in this method assigns an id to the parent, so d_mc
                                    // is null unless ImportJiRiGbt or the data already supplied
                                    // one.
                                    temp.DicData.TryGetValue("Bd_d_guid", out d_mc);
                                    // FindAll builds a new list of the matching children, so
                                    // children of any other type are skipped.
                                    foreach (var sub1 in temp.Children.FindAll(delegate (QingBiaoData filter) { return filter.DataType == EnumDataType.DAY_WORK_DRAW_DOWN || filter.DataType == EnumDataType.DAY_WORK_ENGINEERING_DYNAMIC; }))
                                    {
                                        var dataLine = dataTable.NewRow();
                                        Helper.FillRowFromRecord(staticValues, queryFields, sub1, dataLine, converts);
                                        dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                        dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                        if (needGcLb)
                                        {
                                            dataLine["Bd_gclb"] = gc.Lb.ToString();
                                        }
                                        dataLine["Bd_d_taskguid"] = d_mc;
                                        dataTable.Rows.Add(dataLine);
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.DAY_WORK_DRAW_UP)
                                {
                                    string d_mc = "";
                                    temp.DicData.TryGetValue("Bd_d_guid", out d_mc);
                                    foreach (var sub1 in temp.Children.FindAll(delegate (QingBiaoData filter) { return filter.DataType == EnumDataType.DAY_WORK_DRAW_DOWN || filter.DataType == EnumDataType.DAY_WORK_ENGINEERING_DYNAMIC; }))
                                    {
                                        var dataLine = dataTable.NewRow();
                                        Helper.FillRowFromRecord(staticValues, queryFields, sub1, dataLine, converts);
                                        dataLine["BiaoDuanGuid"] = gc.Bh;
                                        dataLine["dwmc"] = gc.Mc;
                                        if (needGcLb)
                                        {
                                            dataLine["Bd_gclb"] = gc.Lb.ToString();
                                        }
                                        dataLine["Bd_d_taskguid"] = d_mc;
                                        dataTable.Rows.Add(dataLine);
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Chooses its rows for each gc by whether ListQtxmEx holds any DAY_WORK_DRAW_UP record. If
        /// it does, the rows are the children of those records: all children for Lb 1, only
        /// DAY_WORK_ENGINEERING_DYNAMIC children for Lb 2 and 3, each tagged with the parent's id.
        /// If it does not, the rows are the top-level DAY_WORK_ENGINEERING_DYNAMIC records
        /// themselves, each tagged with its own id.
        /// </summary>
        protected virtual void ImportJiRiGmxEx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            if (!queryFields.ContainsKey("Bd_jlbgd_d_mc"))
            {
                queryFields.Add("Bd_jlbgd_d_mc", "");
            }
            if (!queryFields.ContainsKey("Bd_d_taskguid"))
            {
                queryFields.Add("Bd_d_taskguid", "");
            }
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    // hasDay is worked out separately for each gc, so one gc can use child rows
                    // while another uses top-level rows.
                    bool hasDay = lstQtxm.FindAll(delegate (QingBiaoData filter) { return filter.DataType == EnumDataType.DAY_WORK_DRAW_UP; }).Count > 0;
                    switch (gc.Lb)
                    {
                        case 1:
                            if (hasDay)
                            {
                                foreach (var temp in lstQtxm)
                                {
                                    if (temp.DataType == EnumDataType.DAY_WORK_DRAW_UP)
                                    {
                                        string d_mc = "";
                                        temp.DicData.TryGetValue("Bd_d_guid", out d_mc);
                                        // For Lb 1, every child becomes a row whatever its type.
                                        foreach (var sub1 in temp.Children)
                                        {
                                            var dataLine = dataTable.NewRow();
                                            Helper.FillRowFromRecord(staticValues, queryFields, sub1, dataLine, converts);
                                            dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                            dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                            if (needGcLb)
                                            {
                                                dataLine["Bd_gclb"] = gc.Lb.ToString();
                                            }
                                            dataLine["Bd_d_taskguid"] = d_mc;
                                            dataTable.Rows.Add(dataLine);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (var temp in lstQtxm)
                                {
                                    if (temp.DataType == EnumDataType.DAY_WORK_ENGINEERING_DYNAMIC)
                                    {
                                        string d_mc = "";
                                        // Here the record is its own source, so Bd_d_taskguid gets
                                        // the record's own Bd_d_guid, or null if it has none.
                                        temp.DicData.TryGetValue("Bd_d_guid", out d_mc);

                                        var dataLine = dataTable.NewRow();
                                        Helper.FillRowFromRecord(staticValues, queryFields, temp, dataLine, converts);
                                        dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                        dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                        if (needGcLb)
                                        {
                                            dataLine["Bd_gclb"] = gc.Lb.ToString();
                                        }
                                        dataLine["Bd_d_taskguid"] = d_mc;
                                        dataTable.Rows.Add(dataLine);

                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            if (hasDay)
                            {
                                foreach (var temp in lstQtxm)
                                {
                                    if (temp.DataType == EnumDataType.DAY_WORK_DRAW_UP)
                                    {
                                        string d_mc = "";
                                        temp.DicData.TryGetValue("Bd_d_guid", out d_mc);
                                        // For Lb 2 and 3, only engineering-dynamic children become
                                        // rows.
                                        foreach (var sub1 in temp.Children.FindAll(delegate (QingBiaoData filter) { return filter.DataType == EnumDataType.DAY_WORK_ENGINEERING_DYNAMIC; }))
                                        {
                                            var dataLine = dataTable.NewRow();
                                            Helper.FillRowFromRecord(staticValues, queryFields, sub1, dataLine, converts);
                                            dataLine["BiaoDuanGuid"] = gc.Bh;
                                            dataLine["dwmc"] = gc.Mc;
                                            if (needGcLb)
                                            {
                                                dataLine["Bd_gclb"] = gc.Lb.ToString();
                                            }
                                            dataLine["Bd_d_taskguid"] = d_mc;
                                            dataTable.Rows.Add(dataLine);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (var temp in lstQtxm)
                                {
                                    if (temp.DataType == EnumDataType.DAY_WORK_ENGINEERING_DYNAMIC)
                                    {
                                        string d_mc = "";
                                        temp.DicData.TryGetValue("Bd_d_guid", out d_mc);

                                        var dataLine = dataTable.NewRow();
                                        Helper.FillRowFromRecord(staticValues, queryFields, temp, dataLine, converts);
                                        dataLine["BiaoDuanGuid"] = gc.Bh;
                                        dataLine["dwmc"] = gc.Mc;
                                        if (needGcLb)
                                        {
                                            dataLine["Bd_gclb"] = gc.Lb.ToString();
                                        }
                                        dataLine["Bd_d_taskguid"] = d_mc;
                                        dataTable.Rows.Add(dataLine);

                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same shape as ImportZanLieJe, selecting MONTH_PAY records.
        /// </summary>
        protected virtual void ImportZongChengBfwf(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.MONTH_PAY)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.MONTH_PAY)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same shape as ImportZanLieJe, selecting SKILLED_WORKER_EMPLOYEED records; ImportEco
        /// routes BD_RZYCLCKF here.
        /// </summary>
        protected virtual void ImportFaBaoRgycl(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.SKILLED_WORKER_EMPLOYEED)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.SKILLED_WORKER_EMPLOYEED)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the CBRZYCLCEF records of ListQtxmEx for gc entries with Lb 3 only, always
        /// against gc.Bh and gc.Mc. It reads neither GcLb nor Filter and does not run the isByDwgc
        /// pair.
        /// </summary>
        protected virtual void ImportChengBaoRzyclCef(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    foreach (var temp in gc.ListQtxmEx)
                    {
                        if (temp.DataType == EnumDataType.CBRZYCLCEF)
                        {
                            var dataLine = dataTable.NewRow();
                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                            dataLine["BiaoDuanGuid"] = gc.Bh;
                            dataLine["dwmc"] = gc.Mc;
                            dataTable.Rows.Add(dataLine);
                        }
                    }

                }
            }
            db.ExecDBSaveTable(dataTable);
        }
        /// <summary>
        /// Same as ImportChengBaoRzyclCef, selecting CBRZYCLZSF records.
        /// </summary>
        protected virtual void ImportChengBaoRzyclZsf(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    foreach (var temp in gc.ListQtxmEx)
                    {
                        if (temp.DataType == EnumDataType.CBRZYCLZSF)
                        {
                            var dataLine = dataTable.NewRow();
                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                            dataLine["BiaoDuanGuid"] = gc.Bh;
                            dataLine["dwmc"] = gc.Mc;
                            dataTable.Rows.Add(dataLine);
                        }
                    }

                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same as ImportChengBaoRzyclCef, selecting JIAPING records.
        /// </summary>
        protected virtual void ImportJiaPingCl(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    foreach (var temp in gc.ListQtxmEx)
                    {
                        if (temp.DataType == EnumDataType.JIAPING)
                        {
                            var dataLine = dataTable.NewRow();
                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                            dataLine["BiaoDuanGuid"] = gc.Bh;
                            dataLine["dwmc"] = gc.Mc;
                            dataTable.Rows.Add(dataLine);
                        }
                    }

                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Writes the QUOTA_PRICE records of ListQtxmEx and stamps bd_lx with that type on each
        /// row. bd_lx is added to the map when the config omits it, because it is always written
        /// below.
        /// </summary>
        protected virtual void ImportTsxmZgMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            if (!queryFields.ContainsKey("bd_lx"))
            {
                queryFields.Add("bd_lx", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.QUOTA_PRICE)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    // The enum value itself is stored; how it lands in the column
                                    // depends on the column type the helper created.
                                    dataLine["bd_lx"] = EnumDataType.QUOTA_PRICE;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.QUOTA_PRICE)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    dataLine["bd_lx"] = EnumDataType.QUOTA_PRICE;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same as ImportTsxmZgMx, for CAIGOU records.
        /// </summary>
        protected virtual void ImportCgbgfMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            if (!queryFields.ContainsKey("bd_lx"))
            {
                queryFields.Add("bd_lx", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.CAIGOU)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    dataLine["bd_lx"] = EnumDataType.CAIGOU;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.CAIGOU)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    dataLine["bd_lx"] = EnumDataType.CAIGOU;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same as ImportTsxmZgMx, for QITAJYYSYFY records.
        /// </summary>
        protected virtual void ImportQtjysyfMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            if (!queryFields.ContainsKey("bd_lx"))
            {
                queryFields.Add("bd_lx", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.QITAJYYSYFY)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    dataLine["bd_lx"] = EnumDataType.QITAJYYSYFY;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.QITAJYYSYFY)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    dataLine["bd_lx"] = EnumDataType.QITAJYYSYFY;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Same as ImportTsxmZgMx, for QITAXIANMUQITAFEIYONG records.
        /// </summary>
        protected virtual void ImportQtxmQtfyMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }
            if (!queryFields.ContainsKey("bd_lx"))
            {
                queryFields.Add("bd_lx", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);

            foreach (var gc in tbXm.gGcList)
            {
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.QITAXIANMUQITAFEIYONG)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = tbXm.Xmxx.Bh;
                                    dataLine["dwmc"] = tbXm.Xmxx.Mc;
                                    dataLine["bd_lx"] = EnumDataType.QITAXIANMUQITAFEIYONG;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == EnumDataType.QITAXIANMUQITAFEIYONG)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    dataLine["bd_lx"] = EnumDataType.QITAXIANMUQITAFEIYONG;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Runs the shared CheckDataBase check for bd_xxrt with this instance's config folder, then
        /// appends CheckExtra's text after a newline. Trim strips carriage returns and line feeds
        /// only at the two ends, so an empty part leaves no stray line break at the start or end of
        /// the message.
        /// </summary>
        public virtual string CheckData(XmData zbXm)
        {
            return (CheckDataBase.GetInstance().Check(zbXm, folder_config, "bd_xxrt") + "\n" + CheckExtra(zbXm)).Trim(new char[] { '\r', '\n' });
        }

        private string CheckExtra(XmData zbXm)
        {
            return "";
        }

        public virtual void ImportQingBiaoRecord(DBHelper db, List<ErrorRecord> lstEr, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, bool holddata = false)
        {
        }

        /// <summary>
        /// Writes ListQtxm records for gc entries with Lb 3, but only when the element has a Filter
        /// attribute; without one the loop adds nothing and the final save gets an empty table.
        /// There is no type check, so every record the filter query returns becomes a row.
        /// </summary>
        protected virtual void ImportQtxmMxEx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxm;
                    lstQtxm = getFilterData(filter, gc, lstQtxm);
                    // Without a Filter the list is the unfiltered ListQtxm, and this check skips
                    // it entirely.
                    if (filter != null)
                    {
                        foreach (var temp in lstQtxm)
                        {
                            var dataLine = dataTable.NewRow();
                            Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                            dataLine["BiaoDuanGuid"] = gc.Bh;
                            dataLine["dwmc"] = gc.Mc;
                            dataTable.Rows.Add(dataLine);
                        }
                    }
                }
            }
            db.ExecDBSaveTable(dataTable);
        }


        /// <summary>
        /// Selects the ListQtxmEx records whose type matches the element's bd_lx attribute, parsed
        /// as an EnumDataType name, and writes that type to bd_lx. Both Lb branches take
        /// BiaoDuanGuid and dwmc from the gc, whereas the sibling methods use tbXm.Xmxx for Lb 1.
        /// </summary>
        protected virtual void ImportQtxmEx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            var staticValues = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            var queryFields = GetQueryFields(ele);
            if (!queryFields.ContainsKey("bd_lx"))
            {
                queryFields.Add("bd_lx", "");
            }

            bool needGcLb = ele.HasAttribute("GcLb");
            if (needGcLb)
            {
                staticValues.Add("Bd_gclb", "");
            }

            Dictionary<string, bool> converts;
            var dataTable = Helper.CreateTableFromMaps(db, staticValues, queryFields, ele.Name, out converts);
            string filter = null;
            // bd_lx is read straight from the attributes. GetQueryFields also keeps it in the map,
            // with the attribute text as its value.
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "bd_lx")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (var gc in tbXm.gGcList)
            {
                // Parsed inside the loop, so an empty gGcList never parses it. A missing bd_lx
                // attribute leaves filter null, and Enum.Parse then throws ArgumentNullException
                // on the first gc; an unknown name throws ArgumentException. The match is
                // case-sensitive.
                EnumDataType enumFilter = (EnumDataType)Enum.Parse(typeof(EnumDataType), filter);
                List<string> lstGcLb = getGcLbData(needGcLb, ele);
                if(tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(gc);
                }
                if(lstGcLb.Contains(gc.Lb.ToString()))
                {
                    List<QingBiaoData> lstQtxm = gc.ListQtxmEx;
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == enumFilter)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    dataLine["bd_lx"] = enumFilter;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (var temp in lstQtxm)
                            {
                                if (temp.DataType == enumFilter)
                                {
                                    var dataLine = dataTable.NewRow();
                                    Helper.FillRowFromQuery(staticValues, queryFields, temp.DicData, dataLine, converts);
                                    dataLine["BiaoDuanGuid"] = gc.Bh;
                                    dataLine["dwmc"] = gc.Mc;
                                    dataLine["bd_lx"] = enumFilter;
                                    if (needGcLb)
                                    {
                                        dataLine["Bd_gclb"] = gc.Lb.ToString();
                                    }
                                    dataTable.Rows.Add(dataLine);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                if(tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(gc);
                }
            }
            db.ExecDBSaveTable(dataTable);
        }

        /// <summary>
        /// Returns the list unchanged when filter is null. Otherwise filter needs at least three
        /// comma-separated parts: the first is parsed as an EnumDataType name, and the second and
        /// third go with the gc to DataCommon.GetDataList_Lambda, whose result replaces the list
        /// entirely. Filter="PORTABLE_QUOTA_DETAIL,a,b" gives GetDataList_Lambda(gc,
        /// PORTABLE_QUOTA_DETAIL, "a", "b"), while fewer than three parts throw
        /// IndexOutOfRangeException. The parts are not trimmed here.
        /// </summary>
        public List<QingBiaoData> getFilterData(string filter, Dwgc gc, List<QingBiaoData> FilterData)
        {
            //如果有过滤器
            if (filter != null)
            {
                string[] filters = filter.Split(',');
                EnumDataType enumFilter = (EnumDataType)Enum.Parse(typeof(EnumDataType), filters[0]);
                FilterData = new DataCommon().GetDataList_Lambda(gc, enumFilter, filters[1], filters[2]);
            }
            return FilterData;
        }
        /// <summary>
        /// Turns the GcLb attribute into the list of Lb values, as strings, that the handlers
        /// compare with gc.Lb.ToString(). GcLb="1,2" gives "1" and "2". GcLb="1, 2" gives "1" and "
        /// 2", and " 2" never matches. A value without commas gives a one-item list.
        /// </summary>
        public List<string> getGcLbData(bool HasGcLb, System.Xml.XmlElement ele)
        {
            var lstGcLb = new List<string>();
            if (HasGcLb)
            {
                string GcLb = ele.GetAttribute("GcLb");
                if (GcLb.Contains(","))
                {
                    foreach (var gclb in GcLb.Split(','))
                    {
                        lstGcLb.Add(gclb);
                    }
                }
                else
                {
                    lstGcLb.Add(GcLb);
                }
            }
            else
            {
                // Without GcLb only "0" is returned, so the handlers admit only a gc whose Lb
                // prints as "0", and none of their switches has a case for that value.
                lstGcLb.Add("0");
            }
            return lstGcLb;
        }

        /// <summary>
        /// Gives a record a Bd_d_guid only when it lacks one, writing into its DicData. Because
        /// record objects are shared, the first handler to reach a record fixes its id, and every
        /// later handler, including GetParentGuid calls on its children, sees the same value.
        /// </summary>
        private void AddUidInfo(QingBiaoData temp)
        {
            if (!temp.DicData.ContainsKey("Bd_d_guid"))
            {
                temp.DicData.Add("Bd_d_guid", Guid.NewGuid().ToString());
            }
        }

        /// <summary>
        /// Returns the parent record's Bd_d_guid: an empty string when there is no parent, and null
        /// when the parent exists but lacks the key, because TryGetValue sets its out argument to
        /// null on a miss.
        /// </summary>
        private string GetParentGuid(QingBiaoData obj)
        {
            string dwmc = "";
            if(obj.Parent!=null)
            {
                obj.Parent.DicData.TryGetValue("Bd_d_guid", out dwmc);
            }
            return dwmc;
        }

        /// <summary>
        /// Passes every argument to a new Alvorio.ImportDB.CheckDataSoftNum, adds this instance's
        /// config folder and log, and returns that call's result unchanged.
        /// </summary>
        public virtual string ExternCheckQDExt(string area, string fileType, string zbPath, string tbPath, string kzjPath, string projectType, string biaoDuanType,string dqinfo, XmData myXm)
        {
            Alvorio.ImportDB.CheckDataSoftNum zbie = new Alvorio.ImportDB.CheckDataSoftNum();
            return zbie.ExternCheckQDExt(area, fileType, zbPath, tbPath, kzjPath, projectType, biaoDuanType, dqinfo, myXm, folder_config, Log);     
        }
    }
}
