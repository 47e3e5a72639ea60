/*
 * Writes tender data held in an XmData tree into database tables, following an XML configuration
 * file kept in the folder given to Initial. ImportEco walks the config's root children. Each
 * element's comma-separated eLb attribute picks one or more import methods, and that element, with
 * its name and attributes, is handed to each method as its field mapping. Each import method
 * builds static fields with GetStaticFields and dynamic fields with GetQueryFields, asks
 * ImportCommon for a DataTable schema, and adds rows from the unit projects' lists, selected by
 * level, DataType and the optional Filter and GcLb attributes. It then saves the table through
 * DBHelper.ExecDBSaveTable. DelInfo removes a section's rows from a fixed list of tables, and
 * Initial must run before anything else because it sets the log, the helper and the config folder
 * that the other methods read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Xml;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using UnitProject = DataBaseInterFace.Model.Dwgc;  // the unit project is the model's Dwgc

namespace Alvorio.Import
{
    /// <summary>
    /// Implements IImport and IInit. Every Import method is protected virtual, and ImportEco is
    /// public virtual, so a subclass can change how one category is imported and still reuse the
    /// ImportEco dispatch. The three fields below are assigned in this class only by Initial, so
    /// one instance keeps the same log, helper and config folder until Initial is called again.
    /// </summary>
    public class ZBImport : IImport, IInit
    {
        /// <summary>
        /// Log sink handed in through Initial. DelInfo writes a line to it after its deletions, and
        /// the same instance is passed to the ImportCommon helper.
        /// </summary>
        protected ClassLog Log;
        /// <summary>
        /// Helper created in Initial around the same log. Every import method uses it to request
        /// the table schema (GetTableSchema) and to copy mapped values into rows (NormalToRow), and
        /// ImportEco uses it for the start tick and elapsed seconds.
        /// </summary>
        internal ImportCommon impCommon;
        /// <summary>
        /// Folder passed to Initial. ImportEco loads ImportToDB_ZB.xml from it, and CheckData
        /// passes it to the shared checker.
        /// </summary>
        protected string folder_config;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_log"></param>
        /// <returns></returns>
        public bool Initial(string path, ClassLog _log)
        {
            // The log must be stored before the helper is built, because the helper receives it.
            // ImportEco, DelInfo and CheckData dereference Log, impCommon or folder_config, which
            // stay null until this runs, so Initial must come first. It returns true on every call
            // and does not look at the path.
            Log = _log;
            impCommon = new ImportCommon(Log);
            folder_config = path;
            return true;
        }

        /// <summary>
        /// 版本信息
        /// </summary>
        public string Version { get { return "1.0.0.0"; } }

        #region 数据入库
        /// <summary>
        ///     进度刷新事件
        /// </summary>
        public event ProcessHandle importProcess;

        /// <summary>
        /// 入库进度
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="percent"></param>
        /// <param name="stepUserTime"></param>
        protected void UpdateProgressBar(string stepName, int percent, string stepUserTime)
        {
            // The null check lets imports run when nobody has subscribed. The three values go to
            // listeners unchanged, so percent is whatever total the caller built up and is not
            // clamped to any range.
            if (importProcess != null)
            {
                importProcess.Invoke(stepName, percent, stepUserTime);
            }
        }

        /// <summary>
        /// 标段数据删除
        /// </summary>
        /// <param name="db"></param>
        /// <param name="biaoDuanGuid"></param>
        public virtual void DelInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid = "ZB001")
        {
            // Each call removes the rows whose BiaoDuanGuid equals biaoDuanGuid from one table,
            // starting with QD_BiaoDuan and then the QD_ZB_ detail tables in the order listed. No
            // transaction is opened in this method. If one call throws, the tables earlier in the
            // list stay cleared unless the caller's db rolls them back, and the log line below is
            // not written.
            DeleteInfo(db, biaoDuanGuid, "QD_BiaoDuan");
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_QiTaXx");//备注
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_DanWeiGc");//单位工程
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_FeiYongWj");//费用汇总
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_GuiFeiSj");//规费税金
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_QingDanBt");//清单标题
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_QingDan");//清单
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ZongJiaCs");//总价措施
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ZongJiaCsBt");//总价措施标题
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_DanJiaCs");//单价措施
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_QiTaXm");//其他项目
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ZanLieJe");//暂列金额
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_CaiLiaoZg");//材料暂估价
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ZhuanYeGczg");//专业工程暂估
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_JiRiGbt");//计日工标题
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_JiRiGmx");//计日工明细
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ZongChengBfwf");//总承包费
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_FaBaoRgycl");//发包人人工材料
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ChengBaoRzyclCef");//承包人入账材料测费
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_ChengBaoRzyclZsf");//承包人入账材料增税费
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_JiaPingCl");//甲供材料
            DeleteInfo(db, biaoDuanGuid, "QD_ZB_QiTaXmEx");//其他清单扩充

            // Reached only when every table above was processed without an exception, so the log
            // line confirms that the whole list was cleared.
            Log.WriteLog("ZB DelInfo:" + biaoDuanGuid);
        }

        /// <summary>
        /// 删除标段数据
        /// </summary>
        /// <param name="db"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="tableName"></param>
        private void DeleteInfo(DBHelper db, string biaoDuanGuid, string tableName)
        {
            // Counts the matching rows first and runs the DELETE only when that count is above
            // zero, so a table with no rows for the section gets just the count query. The GUID is
            // bound as parameter @1. Convert.ToInt32 turns the provider's scalar result into an
            // int for the comparison.
            List<DbParameter> lstParam = new List<DbParameter>() { db.CreateDbParameter("@1", biaoDuanGuid) };
            if (Convert.ToInt32(db.ExecuteScalar("Select count(*) from " + tableName + " where BiaoDuanGuid=@1", lstParam)) > 0)
            {
                lstParam = new List<DbParameter>() { db.CreateDbParameter("@1", biaoDuanGuid) };
                db.ExecuteNonQuery("Delete from " + tableName + " where BiaoDuanGuid=@1", lstParam);
            }
        }

        /// <summary>
        /// 招标数据入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="zbXm"></param>
        public virtual void ImportEco(DBHelper db, XmData zbXm, string biaoDuanGuid, string danWeiGuid = "ZB001", string danWeiName = "招标文件", bool isImportDe = false)
        {
            // Start tick for this import. Progress reports use it through GetSpanSecond to give
            // the seconds elapsed since the import began.
            var tick = impCommon.GetStartTick();
            //Get import configration
            var DownLoadXml = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "ImportToDB_ZB.xml"));
            //load xml 
            var doc = new XmlDocument();
            // Setting XmlResolver to null keeps XmlDocument from resolving external resources such
            // as DTDs or external entities named in the config while it loads.
            doc.XmlResolver = null;
            doc.Load(DownLoadXml);
            // Only a top-level element named root is used. If it is missing, SelectSingleNode
            // returns null and the method returns without importing anything or raising a progress
            // event.
            var root = doc.SelectSingleNode("root") as XmlElement;
            if (root != null)
            {
                // FixedPart is a running total. Each handled category adds a fixed weight of 3, 4
                // or 5, and the total is the value UpdateProgressBar would receive as its percent.
                // For example, elements for Xmxx, Ztbxx and Dwgc, in that order, take it to 3,
                // then 7, then 12.
                var FixedPart = 0;
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Comments, whitespace and other non-element children of root are skipped.
                    // Categories are processed in the order their elements appear in the config,
                    // and that order decides which tables are filled first.
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        var ele = node as XmlElement;

                        // eLb lists one or more category codes separated by commas. For example,
                        // "Cs2,Cs1" runs ImportDanJiaCs and then ImportZongJiaCs with the same
                        // element, so both calls share its name and attributes. GetAttribute
                        // returns an empty string when eLb is absent, and that matches no case
                        // below.
                        var eLb = ele.GetAttribute("eLb");
                        string[] lbs = null;
                        // Splitting a string without a comma would also give a one-element array,
                        // so both branches produce the same shape. Each code is trimmed in the
                        // switch, so "Cs2, Cs1" works as well as "Cs2,Cs1".
                        if (eLb.Contains(","))
                        {
                            lbs = eLb.Split(',');
                        }
                        else
                        {
                            lbs = new string[] { eLb };
                        }

                        foreach (var type in lbs)
                        {
                            var displayStr = string.Empty;
                            // Codes are case-sensitive after trimming. A code with no matching
                            // case does nothing and adds nothing to FixedPart. Every handler call
                            // passes isZb true except the TsxmzgMx, CgbgfMx, QtjysyfMx, QtxmQtfyMx
                            // and QtxmEx calls, which rely on the default false. Only those five
                            // therefore get DanWeiGuid and DanWeiName in their static fields from
                            // GetStaticFields.
                            switch (type.Trim())
                            {
                                case "Xmxx":
                                    // The section header row comes from zbXm.Xmxx. Xmxx and XmQtxx
                                    // weigh 3 in FixedPart, Ztbxx and QtxmEx weigh 4, and every
                                    // other handled code weighs 5.
                                    ImportBiaoDuan(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 3;
                                    break;
                                case "Ztbxx":
                                    ImportZtbInfo(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 4;
                                    break;
                                case "XmQtxx":
                                    ImportQiTaXx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 3;
                                    break;
                                case "Dxgc":
                                // Dxgc and Dwgc share one handler. ImportDanWeiGc writes a row for
                                // every unit project in gGcList whatever its level, so listing
                                // both codes, on one element or on two, writes every unit twice.
                                case "Dwgc":
                                    ImportDanWeiGc(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Qdbt":
                                    ImportQingDanBt(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Qdmx":
                                    ImportQingDan(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Cs2":
                                    ImportDanJiaCs(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Cs1Bt":
                                    ImportZongJiaCsBt(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Cs1":
                                    ImportZongJiaCs(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Dwhz":
                                    ImportFeiYongWj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "Gfsj":
                                    ImportGuiFeiSj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "QtxmMx":
                                    ImportQiTaXm(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "QtxmMxEx":
                                    ImportQtxmMxEx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "ZljeMx":
                                    ImportZanLieJe(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "ZygczgMx":
                                    ImportZhuanYeGczg(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "JrgBt":
                                    ImportJiRiGbt(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "JrgMx":
                                    ImportJiRiGmx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "ZcbfwfMx":
                                    ImportZongChengBfwf(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "ClzgMx":
                                    ImportCaiLiaoZg(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "FaBaoRenCl":
                                    ImportFaBaoRgycl(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "ChengBaoRenCeCl":
                                    ImportChengBaoRzyclCef(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "ChengBaoRenZsCl":
                                    ImportChengBaoRzyclZsf(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                // QdRcj and CsRcj write resource rows in batches sized by
                                // SaveCount, as handled in ImportQingDanRcj and ImportDanJiaCsRcj.
                                case "QdRcj":
                                    ImportQingDanRcj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "CsRcj":
                                    ImportDanJiaCsRcj(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;

                                case "PsclMx":
                                    ImportJiaPingCl(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, true);
                                    FixedPart += 5;
                                    break;
                                case "TsxmzgMx":
                                    ImportSpecialItemMaterials(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    FixedPart += 5;
                                    break;
                                case "CgbgfMx":
                                    ImportSelfSupplyDetails(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    FixedPart += 5;
                                    break;
                                case "QtjysyfMx":
                                    ImportOtherManagementFees(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    FixedPart += 5;
                                    break;
                                case "QtxmQtfyMx":
                                    ImportOtherItemFees(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    FixedPart += 5;
                                    break;
                                case "QtxmEx":
                                    ImportQtxmEx(db, zbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    FixedPart += 4;
                                    break;
                                case "RcjhzMx":
                                    break;
                                case "RcjPb":
                                    break;
                                case "JjcxBt":
                                    break;
                                case "JjcxMx":
                                    break;
                                case "De":
                                    break;
                                case "Csde":
                                    break;
                                case "DeRcj":
                                    break;
                                case "CsdeRcj":
                                    break;
                            }

                            if (!string.IsNullOrEmpty(displayStr))
                            {
                                UpdateProgressBar(displayStr, FixedPart, impCommon.GetSpanSecond(tick));
                            }
                        }

                    }
                }
            }
        }

        public virtual void ImportEcoDeZc(DBHelper db, XmData zbXm, string biaoDuanGuid, string danWeiGuid = "ZB001", string danWeiName = "招标文件", bool issImportDeZc = false)
        {
        }

        /// <summary>
        /// 公共替换属性设置
        /// </summary>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="isZb"></param>
        /// <returns></returns>
        protected virtual Dictionary<string, string> GetStaticFields(string biaoDuanGuid, string danWeiGuid, string danWeiName, bool isZb)
        {
            // Static fields are the values shared by every row of one import. RowGuid is present
            // with an empty value: ImportZtbInfo replaces it with a fresh Guid on each row, and
            // the other methods pass it to NormalToRow as it is. BiaoDuanGuid ties each row to the
            // section that DelInfo clears. DanWeiGuid and DanWeiName are added only when isZb is
            // false, and several importers add GCType to the returned map afterwards.
            Dictionary<string, string> dicStatic = new Dictionary<string, string> { { "RowGuid", "" }, { "BiaoDuanGuid", biaoDuanGuid } };
            if (!isZb)
            {
                dicStatic.Add("DanWeiGuid", danWeiGuid);
                dicStatic.Add("DanWeiName", danWeiName);
            }
            return dicStatic;
        }

        /// <summary>
        /// 公共动态属性设置
        /// </summary>
        /// <param name="ele"></param>
        /// <returns></returns>
        protected Dictionary<string, string> GetQueryFields(XmlElement ele)
        {
            // Turns the config element's attributes into the dynamic field map, keyed by attribute
            // name, with the attribute text as the value. eLb, Filter and GcLb steer the import
            // rather than map a field, so they are left out. XML forbids repeated attribute names
            // on one element, so Add never meets a duplicate key here.
            Dictionary<string, string> dicDy = new Dictionary<string, string>();
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name != "eLb" && attr.Name != "Filter" && attr.Name != "GcLb")
                {
                    dicDy.Add(attr.Name, attr.Value);
                }
            }
            // Most importers assign row["DanWeiGCNo"] and row["DanWeiGCName"] directly, so both
            // keys are added with empty values when the config omits them. An attribute with the
            // same name keeps its configured value, because the keys are added only when absent.
            if (!dicDy.ContainsKey("DanWeiGCNo"))
            {
                dicDy.Add("DanWeiGCNo", "");
            }
            if (!dicDy.ContainsKey("DanWeiGCName"))
            {
                dicDy.Add("DanWeiGCName", "");
            }
            return dicDy;
        }

        /// <summary>
        /// 标段信息入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="zbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportBiaoDuan(DBHelper db, XmData zbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Builds its own map instead of calling GetQueryFields. Only eLb is dropped, so Filter
            // or GcLb attributes, if present, stay in the map, and no DanWeiGCNo or DanWeiGCName
            // defaults are added. That is enough here because this row sets neither column
            // directly.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = new Dictionary<string, string>();
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name != "eLb")
                {
                    dicDy.Add(attr.Name, attr.Value);
                }
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            // Exactly one row is built and saved per call: the section header, filled from the
            // project-level zbXm.Xmxx.DicData.
            DataRow row = tSchema.NewRow();
            impCommon.NormalToRow(dicStatic, dicDy, zbXm.Xmxx.DicData, row, dicStr);

            tSchema.Rows.Add(row);
            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 单位工程入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportDanWeiGc(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Writes one row per entry of tbXm.gGcList, in list order, for every level, unlike
            // most importers, which filter by Lb. GCType is added when missing because each row
            // sets it below.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = GetQueryFields(ele);
            if (!dicDy.ContainsKey("GCType"))
            {
                dicDy.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                DataRow row = tSchema.NewRow();
                impCommon.NormalToRow(dicStatic, dicDy, unit.DicData, row, dicStr);
                // GCType is overwritten with the unit's level after NormalToRow, so the stored
                // value is always unit.Lb as text. A GCType attribute in the config only affects
                // which fields are requested.
                row["GCType"] = unit.Lb.ToString();
                // Parent_No is written only when the config element has a Parent_No attribute. The
                // attribute's value names the key to read from the parent's DicData; for example,
                // Parent_No="Code" stores the parent's DicData["Code"]. A unit with no parent, and
                // every Lb 1 unit, gets DBNull. A parent without that key makes the indexer throw
                // KeyNotFoundException, which ends the import.
                if (dicDy.ContainsKey("Parent_No"))
                {
                    if (unit.Parent == null || unit.Lb == 1)
                    {
                        row["Parent_No"] = DBNull.Value;
                    }
                    else
                    {
                        row["Parent_No"] = unit.Parent.DicData[dicDy["Parent_No"]];
                    }
                }
                tSchema.Rows.Add(row);
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 单位信息备注入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportZhiBiaoXx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Expands flagged information entries into name/value rows. ProjectType, Gcbh,
            // ZbxxType, ZbxxXh, Mc and Zhi are added with empty values when missing, matching the
            // six columns the loops below assign directly. Two sources are read in order: the
            // project-level QtxxList first, then the ListQtxx of each Lb 2 unit.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = GetQueryFields(ele);
            if (!dicDy.ContainsKey("ProjectType"))
            {
                dicDy.Add("ProjectType", "");
            }
            if (!dicDy.ContainsKey("Gcbh"))
            {
                dicDy.Add("Gcbh", "");
            }
            if (!dicDy.ContainsKey("ZbxxType"))
            {
                dicDy.Add("ZbxxType", "");
            }
            if (!dicDy.ContainsKey("ZbxxXh"))
            {
                dicDy.Add("ZbxxXh", "");
            }
            if (!dicDy.ContainsKey("Mc"))
            {
                dicDy.Add("Mc", "");
            }
            if (!dicDy.ContainsKey("Zhi"))
            {
                dicDy.Add("Zhi", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            // ZbxxXh is one counter for both loops, so the sequence number continues from
            // project-level entries into unit-level ones. For example, two flagged QtxxList
            // entries get 1 and 2, and the first flagged entry of an Lb 2 unit then gets 3.
            int ZbxxXh = 1;
            foreach (QingBiaoData qtxx in tbXm.QtxxList)
            {
                // An entry counts only when its DicData has IsZbxx equal to exactly "true", so
                // "True" does not match. Such an entry must also hold a ZbxxType key, or the
                // lookup inside the loop throws.
                if (qtxx.DicData.ContainsKey("IsZbxx") && qtxx.DicData["IsZbxx"] == "true")
                {
                    // Each remaining key/value pair becomes its own row, with the key in Mc and
                    // the value in Zhi. For example, an entry holding IsZbxx, ZbxxType, A and B
                    // yields two rows, Mc A and Mc B, sharing one ZbxxXh. The counter advances
                    // once per entry, after all of that entry's rows are added.
                    foreach (var kv in qtxx.DicData)
                    {
                        if (kv.Key != "IsZbxx" && kv.Key != "ZbxxType")
                        {
                            DataRow row = tSchema.NewRow();
                            impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                            // ProjectType "1" marks rows from the project-level list; the unit
                            // loop below uses "2".
                            row["ProjectType"] = "1";
                            row["ZbxxType"] = qtxx.DicData["ZbxxType"];
                            row["ZbxxXh"] = ZbxxXh;
                            row["Mc"] = kv.Key;
                            row["Zhi"] = kv.Value;
                            tSchema.Rows.Add(row);
                        }
                    }
                    ZbxxXh++;
                }
            }

            foreach (UnitProject unit in tbXm.gGcList)
            {
                // Only Lb 2 units contribute. For these rows the mapped values come from the
                // unit's own DicData rather than the entry's, and Gcbh records which unit the row
                // belongs to.
                if (unit.Lb == 2)
                {
                    foreach (QingBiaoData qtxx in unit.ListQtxx)
                    {
                        if (qtxx.DicData.ContainsKey("IsZbxx") && qtxx.DicData["IsZbxx"] == "true")
                        {
                            foreach (var kv in qtxx.DicData)
                            {
                                if (kv.Key != "IsZbxx" && kv.Key != "ZbxxType")
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, unit.DicData, row, dicStr);
                                    row["ProjectType"] = "2";
                                    row["Gcbh"] = unit.Bh;
                                    row["ZbxxType"] = qtxx.DicData["ZbxxType"];
                                    row["ZbxxXh"] = ZbxxXh;
                                    row["Mc"] = kv.Key;
                                    row["Zhi"] = kv.Value;
                                    tSchema.Rows.Add(row);
                                }
                            }
                            ZbxxXh++;
                        }
                    }
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 其他信息入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportQiTaXx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Writes every project-level QtxxList entry as a row, flagged or not, with ZtbLb set
            // to "1". ImportZtbInfo writes "0" to its ZtbLb column, which distinguishes the two
            // kinds of rows when both land in one table.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = GetQueryFields(ele);
            if (!dicDy.ContainsKey("ZtbLb"))
            {
                dicDy.Add("ZtbLb", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (QingBiaoData qtxx in tbXm.QtxxList)
            {
                DataRow row = tSchema.NewRow();
                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                row["ZtbLb"] = "1";
                tSchema.Rows.Add(row);
            }
            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 招投标信息
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportZtbInfo(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // ZtbLb is added to the map when missing because every row below assigns it.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = GetQueryFields(ele);
            if (!dicDy.ContainsKey("ZtbLb"))
            {
                dicDy.Add("ZtbLb", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            // Writes one row per key/value pair of tbXm.Ztbxx.DicData, with the key in Mc and the
            // value in Zhi. NormalToRow is not used, so only the static fields, Mc, Zhi, ZtbLb and
            // ProjectType get values here; other configured attributes receive nothing from this
            // method.
            foreach (var item in tbXm.Ztbxx.DicData)
            {
                DataRow row = tSchema.NewRow();
                foreach (var ds in dicStatic)
                {
                    // RowGuid, matched case-insensitively, gets a new Guid on every row instead of
                    // the empty static value. Every other static key is copied as it is.
                    if ("RowGuid".Equals(ds.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        row[ds.Key] = Guid.NewGuid();
                    }
                    else
                    {
                        row[ds.Key] = ds.Value;
                    }
                }
                // Mc and Zhi are not added to dicDy. DataRow throws if the table from
                // GetTableSchema lacks either column.
                row["Mc"] = item.Key;
                row["Zhi"] = item.Value;
                row["ZtbLb"] = "0";
                // When the config sets ProjectType, its text is copied unchanged into every row.
                if (dicDy.ContainsKey("ProjectType"))
                {
                    row["ProjectType"] = dicDy["ProjectType"];
                }
                tSchema.Rows.Add(row);
            }
            db.ExecDBSaveTable(tSchema);
        }
        #endregion

        #region 清标入库

        /// <summary>
        /// 费用文件入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportFeiYongWj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // The pattern most importers below share is: static fields, then the config's dynamic
            // map, then GCType added to the static map when the element has a GcLb attribute, then
            // the schema, then the optional Filter attribute, and finally a pass over gGcList.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);

            // GCType goes into the static map with an empty value and is overwritten on each row
            // with unit.Lb. Without GcLb the field is neither requested nor assigned.
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            // Filter holds "Type,Field,Value" for getFilterData. The loop takes the attribute text
            // when present and leaves null otherwise, and null means each unit's own list is used
            // unfiltered.
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (UnitProject unit in tbXm.gGcList)
            {
                // getGcLbData returns the unit levels to import: the GcLb pieces, or just "3" when
                // there is no GcLb. It is rebuilt for every unit but depends only on ele, so every
                // unit sees the same list.
                var gcType = getGcLbData(hasGcLb, ele);
                // With isByDwgc set, DataOperate.InitialDwgc(unit) runs on every unit before its
                // lists are read, including units whose level is then skipped.
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                List<QingBiaoData> DwhzList;
                // Matching is an exact string comparison against the GcLb pieces. For example,
                // GcLb="1,3" gives ["1","3"], so Lb 1 and Lb 3 units are imported and Lb 2 units
                // are skipped. GcLb="1, 3" gives "1" and " 3", and no unit matches " 3", so only
                // Lb 1 units are imported.
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    // A level outside 1, 2 and 3 can pass the test above only if GcLb lists it,
                    // and it then matches no case, so it writes nothing.
                    switch (unit.Lb)
                    {
                        // Level 1 rows are labelled with the project's Xmxx.Bh and Xmxx.Mc rather
                        // than the unit's own number and name. Levels 2 and 3 share the case below
                        // and use unit.Bh and unit.Mc.
                        case 1:
                            //总汇总表
                            DwhzList = unit.ListDwhz;
                            // When a Filter is configured, its result replaces ListDwhz entirely,
                            // so the unit's ListDwhz itself is not read for this table.
                            DwhzList = getFilterData(filter, unit, DwhzList);
                            foreach (QingBiaoData qtxx in DwhzList)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                if (hasGcLb)
                                {
                                    row["GCType"] = unit.Lb.ToString();
                                }
                                tSchema.Rows.Add(row);
                            }

                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            DwhzList = unit.ListDwhz;
                            DwhzList = getFilterData(filter, unit, DwhzList);

                            foreach (QingBiaoData qtxx in DwhzList)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                if (hasGcLb)
                                {
                                    row["GCType"] = unit.Lb.ToString();
                                }
                                tSchema.Rows.Add(row);
                            }

                            break;

                    }
                }


            }

            // All rows from all units are saved in one call at the end. An exception earlier in
            // the method leaves this table with nothing written by this call.
            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 规费税金入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportGuiFeiSj(DBHelper db, XmData tbXm, string biaoDuanGuid, string banWeiGuid, string banWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportFeiYongWj, reading each unit's ListGfsj instead of ListDwhz.
            // Levels come from GcLb, and a Filter, when present, replaces the list.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, banWeiGuid, banWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }

            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                List<QingBiaoData> GfsjList;
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            GfsjList = unit.ListGfsj;
                            GfsjList = getFilterData(filter, unit, GfsjList);
                            foreach (QingBiaoData qtxx in GfsjList)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                if (hasGcLb)
                                {
                                    row["GCType"] = unit.Lb.ToString();
                                }
                                tSchema.Rows.Add(row);
                            }
                            break;
                        // Cases 2 and 3 share one body. C# allows the stacked labels because case
                        // 2 has no statements of its own.
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            GfsjList = unit.ListGfsj;
                            GfsjList = getFilterData(filter, unit, GfsjList);
                            foreach (QingBiaoData qtxx in GfsjList)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                if (hasGcLb)
                                {
                                    row["GCType"] = unit.Lb.ToString();
                                }
                                tSchema.Rows.Add(row);
                            }
                            break;
                    }
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 清单标题入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportQingDanBt(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Only Lb 3 units are read. There is no GcLb handling and no GCType field, so
            // InitialDwgc and DeleteData run only for Lb 3 units even when isByDwgc is set.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            // Units are visited in gGcList order, so rows follow that order and, within a unit,
            // the order of the filtered or unfiltered list.
            foreach (UnitProject unit in tbXm.gGcList)
            {
                if (unit.Lb == 3)
                {
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(unit);
                    }
                    List<QingBiaoData> FbfxList = unit.ListFbfx;
                    // Only FenBu entries become rows here. The QingDan entries of the same list
                    // are written by ImportQingDan.
                    FbfxList = getFilterData(filter, unit, FbfxList);
                    foreach (QingBiaoData qtxx in FbfxList)
                    {
                        if (qtxx.DataType == EnumDataType.FenBu)
                        {
                            DataRow row = tSchema.NewRow();
                            impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                            row["DanWeiGCNo"] = unit.Bh;
                            row["DanWeiGCName"] = unit.Mc;
                            tSchema.Rows.Add(row);
                        }
                    }
                    // Each InitialDwgc(unit) in this method is followed by DeleteData(unit) once
                    // that unit's rows have been added to tSchema. The values already sit in the
                    // DataRows, so the save at the end reads only the table.
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(unit);
                    }
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 清单入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportQingDan(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            // Qdbt is added to the map when missing because every bill-item row assigns it below.
            if (!dicDy.ContainsKey("Qdbt"))
            {
                dicDy.Add("Qdbt", "");
            }

            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            // Unit selection matches ImportQingDanBt: only Lb 3 units, with the Filter applied to
            // ListFbfx.
            foreach (UnitProject unit in tbXm.gGcList)
            {
                if (unit.Lb == 3)
                {
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(unit);
                    }
                    List<QingBiaoData> FbfxList = unit.ListFbfx;
                    FbfxList = getFilterData(filter, unit, FbfxList);
                    foreach (QingBiaoData qtxx in FbfxList)
                    {
                        if (qtxx.DataType == EnumDataType.QingDan)
                        {
                            DataRow row = tSchema.NewRow();
                            impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                            row["DanWeiGCNo"] = unit.Bh;
                            row["DanWeiGCName"] = unit.Mc;
                            // Qdbt holds the Mc of the entry's parent; an entry with no parent
                            // gets an empty string.
                            if (qtxx.Parent == null)
                            {
                                row["Qdbt"] = "";
                            }
                            else
                            {
                                row["Qdbt"] = qtxx.Parent.Mc;
                            }
                            tSchema.Rows.Add(row);
                        }
                    }

                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(unit);
                    }
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 清单人材机入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportQingDanRcj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            // Qdbh and QdSl are added when missing because each resource row is tagged with the
            // number and quantity of the bill item it belongs to.
            if (!dicDy.ContainsKey("Qdbh"))
            {
                dicDy.Add("Qdbh", "");
            }
            if (!dicDy.ContainsKey("QdSl"))
            {
                dicDy.Add("QdSl", "");
            }

            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            // Qdcount counts rows added since the last save and is shared by all units, so one
            // batch can span several units.
            int Qdcount = 0;
            foreach (UnitProject unit in tbXm.gGcList)
            {
                if (unit.Lb == 3)
                {
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(unit);
                    }
                    List<QingBiaoData> FbfxList = unit.ListFbfx;
                    FbfxList = getFilterData(filter, unit, FbfxList);
                    foreach (var fbfx in FbfxList)
                    {
                        if (fbfx.DataType == EnumDataType.QingDan)
                        {
                            // Each resource under a QingDan entry becomes a row. Its mapped values
                            // come from the resource's DicData, while Qdbh and QdSl come from the
                            // owning bill item.
                            foreach (var qd in fbfx.ListRcj)
                            {
                                Qdcount++;
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qd.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                row["Qdbh"] = fbfx.Bh;
                                row["QdSl"] = fbfx.Sl;
                                tSchema.Rows.Add(row);
                                // SaveCount defaults to 200000 and can be overridden by a
                                // SaveCount key in Xmxx.DicData. The key is read again for every
                                // row, and a non-numeric value makes Convert.ToInt32 throw.
                                int SaveCount = 200 * 1000;
                                if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                {
                                    SaveCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                }
                                // When Qdcount reaches SaveCount, the rows so far are saved and
                                // cleared, so tSchema never holds more than SaveCount rows; the
                                // final save after the loops writes the rest. For example,
                                // SaveCount 3 with 7 resource rows gives saves of 3, 3 and then 1.
                                // A SaveCount of 0 or less is never equalled after the increment,
                                // so all rows wait for the final save.
                                if (Qdcount == SaveCount)
                                {
                                    Qdcount = 0;
                                    db.ExecDBSaveTable(tSchema);
                                    // Clearing after the save removes the rows already sent, so a
                                    // later ExecDBSaveTable call on the same table does not
                                    // include them again.
                                    tSchema.Rows.Clear();
                                }
                            }
                        }
                    }
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(unit);
                    }
                }
            }

            // Saves what the last batch left. That may be every row when the total never reached
            // SaveCount, or no rows when the total ended exactly on a batch boundary.
            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 总价措施标题入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportZongJiaCsBt(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Title rows for lump-sum measures. Level and Filter handling match ImportFeiYongWj,
            // reading ListCsxm.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                // InitialDwgc runs for every unit before the level test, and DeleteData runs for
                // every unit after it. Units of skipped levels are therefore still prepared and
                // released when isByDwgc is set.
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                // Only title items (FenBu) whose Cslb is 1 are written.
                                // Other measure items in the same list are ignored.
                                if (qtxx.Cslb == 1 && qtxx.DataType == EnumDataType.FenBu)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                // Levels 2 and 3 apply the same Cslb and FenBu test as level 1;
                                // only the number and name columns differ.
                                if (qtxx.Cslb == 1 && qtxx.DataType == EnumDataType.FenBu)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }

            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 总价措施入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportZongJiaCs(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Lump-sum measure rows: the Cs entries of ListCsxm, each followed by its direct
            // children. Level, Filter and isByDwgc handling match ImportZongJiaCsBt.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }

            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                //包含 一级标题；  一级标题下的子项；
                                if (qtxx.DataType == EnumDataType.Cs)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);

                                    // Children are written right after their Cs parent, with the
                                    // same labels and GCType, whatever their own DataType. Only
                                    // one level is expanded, so a child's own Children are not
                                    // written.
                                    foreach (QingBiaoData qtxx1 in qtxx.Children)
                                    {
                                        row = tSchema.NewRow();
                                        impCommon.NormalToRow(dicStatic, dicDy, qtxx1.DicData, row, dicStr);
                                        row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                        row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                        if (hasGcLb)
                                        {
                                            row["GCType"] = unit.Lb.ToString();
                                        }
                                        tSchema.Rows.Add(row);
                                    }
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                if (qtxx.DataType == EnumDataType.Cs)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);

                                    foreach (QingBiaoData qtxx1 in qtxx.Children)
                                    {
                                        row = tSchema.NewRow();
                                        impCommon.NormalToRow(dicStatic, dicDy, qtxx1.DicData, row, dicStr);
                                        row["DanWeiGCNo"] = unit.Bh;
                                        row["DanWeiGCName"] = unit.Mc;
                                        if (hasGcLb)
                                        {
                                            row["GCType"] = unit.Lb.ToString();
                                        }
                                        tSchema.Rows.Add(row);
                                    }
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 单价措施入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportDanJiaCs(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Reads the same ListCsxm as the lump-sum importers but keeps a different DataType.
            // One list therefore feeds three tables: FenBu titles with Cslb 1, Cs items with their
            // children, and the QingDan items kept here.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }

            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                // Only bill-item entries (QingDan) in the measure list are
                                // unit-price measures. Titles (FenBu) and Cs items are skipped.
                                if (qtxx.DataType == EnumDataType.QingDan)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                if (qtxx.DataType == EnumDataType.QingDan)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 单价措施人材机
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportDanJiaCsRcj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Resources of unit-price measures. Each resource under a QingDan entry of ListCsxm
            // becomes a row tagged with that entry's Bh in Qdbh, batched by SaveCount as in
            // ImportQingDanRcj.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");

            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }

            // Only Qdbh is added here. Unlike ImportQingDanRcj, no QdSl value is set on these
            // rows.
            if (!dicDy.ContainsKey("Qdbh"))
            {
                dicDy.Add("Qdbh", "");
            }

            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            // Qdcount is shared by both level branches and all units, so a batch boundary can fall
            // between a level 1 unit's rows and a level 3 unit's rows.
            int Qdcount = 0;
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);

                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                if (qtxx.DataType == EnumDataType.QingDan)
                                {
                                    foreach (var func in qtxx.ListRcj)
                                    {
                                        // The counter is raised before the row is added, so the
                                        // comparison below sees the batch size including this row.
                                        Qdcount++;
                                        DataRow row = tSchema.NewRow();
                                        impCommon.NormalToRow(dicStatic, dicDy, func.DicData, row, dicStr);
                                        row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                        row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                        row["Qdbh"] = qtxx.Bh;
                                        if (hasGcLb)
                                        {
                                            row["GCType"] = unit.Lb.ToString();
                                        }
                                        tSchema.Rows.Add(row);
                                        int SaveCount = 200 * 1000;
                                        if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                        {
                                            SaveCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                        }
                                        if (Qdcount == SaveCount)
                                        {
                                            Qdcount = 0;
                                            db.ExecDBSaveTable(tSchema);
                                            tSchema.Rows.Clear();
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            listCSXM = unit.ListCsxm;
                            listCSXM = getFilterData(filter, unit, listCSXM);
                            foreach (QingBiaoData qtxx in listCSXM)
                            {
                                if (qtxx.DataType == EnumDataType.QingDan)
                                {
                                    foreach (var func in qtxx.ListRcj)
                                    {
                                        Qdcount++;
                                        DataRow row = tSchema.NewRow();
                                        impCommon.NormalToRow(dicStatic, dicDy, func.DicData, row, dicStr);
                                        row["DanWeiGCNo"] = unit.Bh;
                                        row["DanWeiGCName"] = unit.Mc;
                                        row["Qdbh"] = qtxx.Bh;
                                        if (hasGcLb)
                                        {
                                            row["GCType"] = unit.Lb.ToString();
                                        }
                                        tSchema.Rows.Add(row);
                                        int SaveCount = 200 * 1000;
                                        if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                        {
                                            SaveCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                        }
                                        // Same batch rule as the level 1 branch, with the
                                        // SaveCount key re-read for each row.
                                        if (Qdcount == SaveCount)
                                        {

                                            Qdcount = 0;
                                            db.ExecDBSaveTable(tSchema);
                                            tSchema.Rows.Clear();


                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 其它项目入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportQiTaXm(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Other-project rows: every entry of ListQtxm, or of the Filter result, is written
            // with no DataType test, at the levels chosen by GcLb.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> QtxmList = unit.ListQtxm;
                            QtxmList = getFilterData(filter, unit, QtxmList);
                            foreach (QingBiaoData qtxx in QtxmList)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                if (hasGcLb)
                                {
                                    row["GCType"] = unit.Lb.ToString();
                                }
                                tSchema.Rows.Add(row);
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            QtxmList = unit.ListQtxm;
                            QtxmList = getFilterData(filter, unit, QtxmList);
                            foreach (QingBiaoData qtxx in QtxmList)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                if (hasGcLb)
                                {
                                    row["GCType"] = unit.Lb.ToString();
                                }
                                tSchema.Rows.Add(row);
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }

            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 暂列金额入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportZanLieJe(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Provisional-sum rows: the entries of ListQtxmEx whose DataType is Zlje, at the
            // levels chosen by GcLb. This method and the ListQtxmEx importers after it do not read
            // a Filter attribute, and GetQueryFields drops Filter from the map.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
    
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            // ListQtxmEx holds several kinds of entries. The Zlje, Clzg, Zygczg,
                            // Jrg, Zcbfwf, FaBaoRenCl and later importers each keep only their own
                            // DataType from it.
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Zlje)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Zlje)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 材料暂估入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb">是否招标</param>
        protected virtual void ImportCaiLiaoZg(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportZanLieJe, keeping Clzg entries of ListQtxmEx.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Clzg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Clzg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 专业暂估价入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportZhuanYeGczg(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportZanLieJe, keeping Zygczg entries of ListQtxmEx.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Zygczg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Zygczg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 计日工标题入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportJiRiGbt(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Day-work title rows are the Jrg entries themselves; ImportJiRiGmx writes their
            // children.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Jrg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Jrg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 计日工明细入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportJiRiGmx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            // Lb is added with an empty value when the config omits it; no line in this method
            // assigns it directly.
            if (!dicDy.ContainsKey("Lb"))
            {
                dicDy.Add("Lb", "");
            }

            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Jrg)
                                {
                                    // Each child of a Jrg entry becomes a row, and the child
                                    // itself, rather than a DicData property, is passed to
                                    // NormalToRow as the data source. The Jrg entry itself gets no
                                    // row here.
                                    foreach (var func in qtxx.Children)
                                    {
                                        DataRow row = tSchema.NewRow();
                                        impCommon.NormalToRow(dicStatic, dicDy, func, row, dicStr);
                                        row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                        row["DanWeiGCName"] = tbXm.Xmxx.Mc;

                                        if (hasGcLb)
                                        {
                                            row["GCType"] = unit.Lb.ToString();
                                        }
                                        tSchema.Rows.Add(row);
                                    }
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Jrg)
                                {
                                    foreach (var func in qtxx.Children)
                                    {
                                        DataRow row = tSchema.NewRow();
                                        impCommon.NormalToRow(dicStatic, dicDy, func, row, dicStr);
                                        row["DanWeiGCNo"] = unit.Bh;
                                        row["DanWeiGCName"] = unit.Mc;
                                        if (hasGcLb)
                                        {
                                            row["GCType"] = unit.Lb.ToString();
                                        }
                                        tSchema.Rows.Add(row);
                                    }
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 总承包服务费入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportZongChengBfwf(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportZanLieJe, keeping Zcbfwf entries of ListQtxmEx.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Zcbfwf)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Zcbfwf)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 发包人人工材料入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportFaBaoRgycl(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportZanLieJe, keeping FaBaoRenCl entries of ListQtxmEx.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.FaBaoRenCl)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.FaBaoRenCl)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 承包人入账材料测费入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportChengBaoRzyclCef(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Contractor material rows for Lb 3 units only. There is no GcLb, Filter or isByDwgc
            // handling, so each unit's ListQtxmEx is read as it stands.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            // Only case 3 is handled, so Lb 1 and Lb 2 units produce no rows from this method.
            foreach (UnitProject unit in tbXm.gGcList)
            {
                switch (unit.Lb)
                {
                    case 3:
                        //单位工程
                        List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                        foreach (QingBiaoData qtxx in ListQtxmEx)
                        {
                            if (qtxx.DataType == EnumDataType.ChengBaoRenCeCl)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                tSchema.Rows.Add(row);
                            }
                        }
                        break;
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 承包人入账材料增税费入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportChengBaoRzyclZsf(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same as ImportChengBaoRzyclCef, keeping ChengBaoRenZsCl entries.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                switch (unit.Lb)
                {
                    case 3:
                        //单位工程
                        List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                        foreach (QingBiaoData qtxx in ListQtxmEx)
                        {
                            if (qtxx.DataType == EnumDataType.ChengBaoRenZsCl)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                tSchema.Rows.Add(row);
                            }
                        }
                        break;
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 甲供材料入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportJiaPingCl(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same as ImportChengBaoRzyclCef, keeping Pscl entries. ImportEco reaches it through
            // the PsclMx code.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                switch (unit.Lb)
                {
                    case 3:
                        //单位工程
                        List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                        foreach (QingBiaoData qtxx in ListQtxmEx)
                        {
                            if (qtxx.DataType == EnumDataType.Pscl)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                tSchema.Rows.Add(row);
                            }
                        }
                        break;
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 特殊项目主材明细
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportSpecialItemMaterials(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Special-item material rows: the Tsxmzg entries of ListQtxmEx, with the usual level
            // handling, plus an Lx field added to the map. ImportEco calls this without isZb, so
            // the static map also carries DanWeiGuid and DanWeiName.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            if (!dicDy.ContainsKey("Lx"))
            {
                dicDy.Add("Lx", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Tsxmzg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    // Lx receives the same EnumDataType constant that selected the
                                    // entry.
                                    row["Lx"] = EnumDataType.Tsxmzg;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Tsxmzg)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    row["Lx"] = EnumDataType.Tsxmzg;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 拆除被改份数入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportSelfSupplyDetails(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportSpecialItemMaterials, keeping Cgbgf entries and writing Cgbgf to
            // Lx. isZb is left at false by ImportEco here too.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            if (!dicDy.ContainsKey("Lx"))
            {
                dicDy.Add("Lx", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Cgbgf)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);

                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    row["Lx"] = EnumDataType.Cgbgf;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Cgbgf)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    row["Lx"] = EnumDataType.Cgbgf;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 其他技术经济用费明细入库
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportOtherManagementFees(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportSpecialItemMaterials, keeping Qtjysyf entries and writing Qtjysyf
            // to Lx.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            if (!dicDy.ContainsKey("Lx"))
            {
                dicDy.Add("Lx", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Qtjysyf)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    row["Lx"] = EnumDataType.Qtjysyf;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.Qtjysyf)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    row["Lx"] = EnumDataType.Qtjysyf;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// 其他项目清单明细费用
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        /// <param name="isZb"></param>
        protected virtual void ImportOtherItemFees(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            // Same flow as ImportSpecialItemMaterials, keeping QtxmQtfy entries and writing
            // QtxmQtfy to Lx.
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);

            Dictionary<string, string> dicDy = GetQueryFields(ele);
            bool hasGcLb = ele.HasAttribute("GcLb");
            if (hasGcLb)
            {
                dicStatic.Add("GCType", "");
            }
            if (!dicDy.ContainsKey("Lx"))
            {
                dicDy.Add("Lx", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);
            foreach (UnitProject unit in tbXm.gGcList)
            {
                var gcType = getGcLbData(hasGcLb, ele);
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(unit);
                }
                if (gcType.Contains(unit.Lb.ToString()))
                {
                    switch (unit.Lb)
                    {
                        case 1:
                            //总汇总表
                            List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.QtxmQtfy)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    row["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    row["Lx"] = EnumDataType.QtxmQtfy;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                        case 2:
                            //单项工程
                        case 3:
                            //单位工程
                            ListQtxmEx = unit.ListQtxmEx;
                            foreach (QingBiaoData qtxx in ListQtxmEx)
                            {
                                if (qtxx.DataType == EnumDataType.QtxmQtfy)
                                {
                                    DataRow row = tSchema.NewRow();
                                    impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                    row["DanWeiGCNo"] = unit.Bh;
                                    row["DanWeiGCName"] = unit.Mc;
                                    row["Lx"] = EnumDataType.QtxmQtfy;
                                    if (hasGcLb)
                                    {
                                        row["GCType"] = unit.Lb.ToString();
                                    }
                                    tSchema.Rows.Add(row);
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(unit);
                }
            }

            db.ExecDBSaveTable(tSchema);
        }
        #endregion

        #region 审核使用

        /// <summary>
        /// 数据检查
        /// </summary>
        /// <param name="zbXm"></param>
        /// <returns></returns>
        public virtual string CheckData(XmData zbXm)
        {
            // Joins the shared checker's report, produced from the config folder and the argument
            // "0", with this class's own checks, one part per line. It then trims CR and LF from
            // both ends, so an empty part leaves no stray line break. For example, "A" and an
            // empty second part give "A\r\n", which trims to "A".
            return (CheckDataBase.GetInstance().Check(zbXm, folder_config, "0") + "\r\n" + CheckIndividualization(zbXm)).Trim(new char[] { '\r', '\n' });
        }

        #region CheckIndividualization

        private string CheckIndividualization(XmData zbXm)
        {
            string retMessage = "";

            return retMessage;
        }

        #endregion
        #endregion

        #region 清标使用入库（已作废）
        /// <summary>
        /// 清标结果入库
        /// </summary>
        /// <param name="db">数据库操作</param>
        /// <param name="BiaoDuanGuid">标段GUID</param>
        /// <param name="DanWeiGuid">单位工程GUID</param>
        /// <param name="DanWeiName">单位工程名称</param>
        /// <param name="holddata">是否保留已经入库的数据</param>
        public virtual void ImportQingBiaoRecord(DBHelper db, List<ErrorRecord> lstEr, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName,
            bool holddata = false)
        {

        }
        #endregion

        #region 补充导入方式
        /// <summary>
        /// Writes ListQtxm rows for Lb 3 units only when the config element has a Filter attribute.
        /// Without one, getFilterData returns the list unchanged, the loop is skipped, no rows are
        /// added, and the empty table is still passed to ExecDBSaveTable.
        /// </summary>
        protected virtual void ImportQtxmMxEx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = GetQueryFields(ele);
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Filter")
                {
                    filter = attr.Value;
                    break;
                }
            }
            foreach (UnitProject unit in tbXm.gGcList)
            {
                switch (unit.Lb)
                {
                    case 3:
                        //单位工程
                        List<QingBiaoData> ListQtxm = unit.ListQtxm;
                        ListQtxm = getFilterData(filter, unit, ListQtxm);
                        if (filter != null)
                        {
                            foreach (QingBiaoData qtxx in ListQtxm)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                tSchema.Rows.Add(row);
                            }
                        }
                        break;
                }
            }
            db.ExecDBSaveTable(tSchema);
        }

        /// <summary>
        /// ListQtxmEx importer for Lb 3 units driven by the Lx attribute, which names the
        /// EnumDataType to keep; the same value is written to each row's Lx. GetQueryFields does
        /// not remove Lx, so the configured text also stays in the dynamic map.
        /// </summary>
        protected virtual void ImportQtxmEx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele, bool isZb = false)
        {
            Dictionary<string, string> dicStatic = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, isZb);
            Dictionary<string, string> dicDy = GetQueryFields(ele);
            if (!dicDy.ContainsKey("Lx"))
            {
                dicDy.Add("Lx", "");
            }
            Dictionary<string, bool> dicStr;
            DataTable tSchema = impCommon.GetTableSchema(db, dicStatic, dicDy, ele.Name, out dicStr);

            #region 条件过滤

            // Reads Lx, not Filter. A missing Lx leaves filter null, and Enum.Parse below then
            // throws ArgumentNullException at the first Lb 3 unit. A name not in EnumDataType
            // throws ArgumentException.
            string filter = null;
            foreach (XmlAttribute attr in ele.Attributes)
            {
                if (attr.Name == "Lx")
                {
                    filter = attr.Value;
                    break;
                }
            }

            #endregion

            foreach (UnitProject unit in tbXm.gGcList)
            {
                switch (unit.Lb)
                {
                    case 3:
                        //单位工程
                        EnumDataType type = (EnumDataType)Enum.Parse(typeof(EnumDataType), filter);
                        List<QingBiaoData> ListQtxmEx = unit.ListQtxmEx;
                        foreach (QingBiaoData qtxx in ListQtxmEx)
                        {

                            if (qtxx.DataType == type)
                            {
                                DataRow row = tSchema.NewRow();
                                impCommon.NormalToRow(dicStatic, dicDy, qtxx.DicData, row, dicStr);
                                row["DanWeiGCNo"] = unit.Bh;
                                row["DanWeiGCName"] = unit.Mc;
                                // Lx holds the parsed enum value, the same one used in the
                                // DataType test above.
                                row["Lx"] = type;
                                tSchema.Rows.Add(row);
                            }
                        }

                        break;
                }
            }
            db.ExecDBSaveTable(tSchema);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 按过滤条件（类型,字段,值）获取数据
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="gc"></param>
        /// <param name="FilterData"></param>
        /// <returns></returns>
        public List<QingBiaoData> getFilterData(string filter, UnitProject gc, List<QingBiaoData> FilterData)
        {
            // A null filter returns the given list unchanged. Otherwise the text is split on
            // commas: the first part must be an EnumDataType name (case-sensitive, or Enum.Parse
            // throws), and the second and third go to DataCommon.GetDataList_Lambda with the unit,
            // whose result replaces the list. For example, "QingDan,X,Y" queries the unit's
            // QingDan data with X and Y. Fewer than three parts throw IndexOutOfRangeException,
            // and parts after the third are ignored, so a value containing a comma is cut short.
            if (filter != null)
            {
                string[] filters = filter.Split(',');
                EnumDataType type = (EnumDataType)Enum.Parse(typeof(EnumDataType), filters[0]);
                FilterData = new DataCommon().GetDataList_Lambda(gc, type, filters[1], filters[2]);
            }
            return FilterData;
        }

        /// <summary>
        /// 获取需要入库的工程类别，未配置时默认为单位工程
        /// </summary>
        /// <param name="HasGcLb"></param>
        /// <param name="ele"></param>
        /// <returns></returns>
        public List<string> getGcLbData(bool HasGcLb, XmlElement ele)
        {
            // Without a GcLb attribute the result is ["3"], so only Lb 3 units are imported. With
            // GcLb the text is split on commas without trimming: "1,2" gives ["1","2"], "2" gives
            // ["2"], and an empty attribute gives a single empty entry that no Lb matches.
            List<string> gcLbList = new List<string>();
            if (HasGcLb)
            {
                string gcLb = ele.GetAttribute("GcLb");
                if (gcLb.Contains(","))
                {
                    foreach (string item in gcLb.Split(','))
                    {
                        gcLbList.Add(item);
                    }
                }
                else
                {
                    gcLbList.Add(gcLb);
                }
            }
            else
            {
                gcLbList.Add("3");
            }
            return gcLbList;
        }
        #endregion
    }
}
