/*
 * Loads one tender's data from an in-memory XmData model into database tables, keyed by a segment
 * GUID and a unit GUID, and stores the results of checking that data. ImportEco and ImportEcoDeZc
 * read the ImportToDB_TB.xml config. Each child element's comma-separated eLb labels pick an
 * import method, and the element itself is passed along so its name and query fields set the
 * target table and columns. Each import builds a DataTable from that schema and walks the model's
 * units (gGcList), their bills and the bills' children. It fills rows through
 * impCommon.NormalToRow, adds unit, bill and norm keys, and saves with ExecDBSaveTable, some
 * imports in batches. The norm imports store a RowGuid on each norm node, and the resource and
 * fee-row imports copy it into DeGuid, so the order of labels in the config matters.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml;

namespace Alvorio.Import
{
    // 分部/清单标题/计算式清单父金额 (an enum version no part holds) are the model's QingDan, De and DeQuFeiMx
    // (as 分部 is in CheckDataExOther): the *QingDanDe* imports write each bill's norm items (Qdbh = the bill's Bh,
    // Debh = the norm's, DeGuid) and their resources and fee rows beside the QingDanBt/QingDan/QingDanRcj tables,
    // and the model keeps De under QingDan.Children with DeRcj and DeQuFeiMx below it; sections (FenBu) hold no norm items.
    public class TBImport : ZBImport
    {

        /// <summary>
        /// Clears every row matching this segment GUID and unit GUID from a fixed list of tender
        /// tables, one table at a time, through DeleteInfo, then logs the pair. A table with no
        /// matching rows gets only the count query and no delete. danWeiGuid falls back to "BD001"
        /// when the caller omits it, so callers that rely on the default clear that unit's rows.
        /// </summary>
        public override void DelInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid = "BD001")
        {
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_DanWeiGc");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QiTaXx");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_FeiYongWj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_GuiFeiSj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QingDanBt");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QingDan");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QingDanDezj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QingDanRcj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QingDanDercj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ZongJiaCs");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ZongJiaCsBt");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_DanJiaCs");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_DanJiaCsRcj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_DanJiaCsDezj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_DanJiaCsDercj");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QiTaXm");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ZanLieJe");//暂列金额文件
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_CaiLiaoZg");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ZhuanYeGczg");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_JiRiGbt");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_JiRiGmx");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ZongChengBfwf");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_FaBaoRgycl");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ChengBaoRzyclCef");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ChengBaoRzyClZsf");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_JiaPingCl");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_RenCaiJhz");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_JiJiaCx");
            // QD_Eval_Errors is the table ImportQingBiaoRecord writes to, so this call also drops
            // the stored check results for the same segment and unit pair.
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_Eval_Errors");
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QiTaXmEx"); //20210618增加其他项目扩展信息表
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_ZhiBiaoXx");//20210618增加指标信息表
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_QDDeQuFeiMx");//20220905增加清单计算式信息
            DeleteInfo(db, biaoDuanGuid, danWeiGuid, "QD_TB_CsDeQuFeiMx");//20220905增加措施项目计算式信息
            // The log line records the segment and unit pair only after every table above has been
            // handled.
            Log.WriteLog("TB DelInfo:BiaoDuanGuid = '" + biaoDuanGuid + "' and DanWeiGuid = '" + danWeiGuid + "'");
        }

        private void DeleteInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid, string tableName)
        {
            List<DbParameter> param = new List<DbParameter>{
                db.CreateDbParameter("@1", biaoDuanGuid),
                db.CreateDbParameter("@2", danWeiGuid)
            };

            // count(*) can come back as different numeric types depending on the provider, so
            // Convert.ToInt32 brings it to int. Zero means the delete statement below is never
            // sent.
            Int32 intCount = Convert.ToInt32(db.ExecuteScalar("Select count(*) from " + tableName + " where BiaoDuanGuid=@1 and DanWeiGuid=@2", param));
            if (intCount > 0)
            {
                // A fresh parameter list with the same two values is built for the delete instead
                // of passing along the list the count query used.
                param = new List<DbParameter>{
                    db.CreateDbParameter("@1", biaoDuanGuid),
                    db.CreateDbParameter("@2", danWeiGuid)
                };
                db.ExecuteNonQuery("Delete from " + tableName + " where BiaoDuanGuid=@1 and DanWeiGuid=@2", param);
            }
        }

        /// <summary>
        /// Main import pass. The config decides which label imports run and in what order.
        /// isImportDe gates only the four norm-level labels De, Csde, DeRcj and CsdeRcj, and every
        /// other recognised label always runs. The same db, model, segment GUID, unit GUID and unit
        /// name go to every import, so all rows written in one call share that key.
        /// </summary>
        public override void ImportEco(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid = "BD001", string danWeiName = "标底文件", bool isImportDe = false)
        {
            long startTick = impCommon.GetStartTick(); //开始计时

            // The config stream comes through EncryptHelper.GetXmlStream from folder_config. Each
            // child of its root element lists labels in eLb and carries the field mapping that the
            // chosen import reads back from the element.
            Stream stream = EncryptHelper.GetXmlStream(Path.Combine(base.folder_config, "ImportToDB_TB.xml"));
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.SelectSingleNode("root") as XmlElement;
            // If the config has no root element, nothing is imported and no error is raised.
            if (root != null)
            {
                // Progress weight summed per handled label: 1 for the header-type tables, 4 or 5
                // for the rest. It is added even when a gated norm import is skipped because
                // isImportDe is false.
                int initValue = 0;
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Comments, whitespace and other non-element nodes under the root are passed
                    // over.
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        XmlElement ele = node as XmlElement;
                        // Example: eLb="Qdbt, Qdmx" splits into "Qdbt" and " Qdmx". The switch
                        // trims each label, so ImportQingDanBt and then ImportQingDan run, both
                        // with this same element. A missing eLb attribute gives "", which falls to
                        // the default case. A label that appears twice runs its import twice.
                        string eLb = ele.GetAttribute("eLb");
                        string[] eLbArr = null;
                        if (eLb.Contains(","))
                        {
                            eLbArr = eLb.Split(new char[] { ',' });
                        }
                        else
                        {
                            eLbArr = new string[] { eLb };
                        }
                        // Labels run in the order written in the attribute, and elements run in
                        // document order. Imports that read RowGuid therefore depend on the norm
                        // labels coming earlier in the config.
                        foreach (var Lb in eLbArr)
                        {
                            string tableText = string.Empty;
                            switch (Lb.Trim())
                            {
                                // ZhiBiaoXx is imported without adding to the progress weight.
                                case "ZhiBiaoXx":
                                    ImportZhiBiaoXx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    break;
                                //招标信息表
                                case "Ztbxx":
                                    ImportZtbInfo(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);

                                    initValue++;
                                    break;
                                //其他信息表
                                case "XmQtxx":
                                    ImportQiTaXx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue++;
                                    break;
                                //单位工程表
                                case "Dxgc":
                                // Dxgc and Dwgc share one import, so either label writes through
                                // ImportDanWeiGc.
                                case "Dwgc":
                                    ImportDanWeiGc(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue++;
                                    break;
                                //标题
                                case "Qdbt":
                                    ImportQingDanBt(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                //清单明细
                                case "Qdmx":
                                    ImportQingDan(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "Cs2":
                                    ImportDanJiaCs(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "Cs1Bt":
                                    ImportZongJiaCsBt(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "Cs1":
                                    ImportZongJiaCs(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "Dwhz":
                                    ImportFeiYongWj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "Gfsj":
                                    ImportGuiFeiSj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "QtxmMx":
                                    ImportQiTaXm(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                //其他项目扩展信息
                                case "QtxmMxEx":
                                    ImportQtxmMxEx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "ZljeMx":
                                    ImportZanLieJe(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "ZygczgMx":
                                    ImportZhuanYeGczg(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "JrgBt":
                                    ImportJiRiGbt(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "JrgMx":
                                    ImportJiRiGmx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "ZcbfwfMx":
                                    ImportZongChengBfwf(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "ClzgMx":
                                    ImportCaiLiaoZg(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                // Both labels call the same import, which writes one row per child
                                // that combines the parent's fields with the child's. An element
                                // listing both labels writes those rows twice.
                                case "JjcxBt":
                                case "JjcxMx":
                                    ImportJiJiaCx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    initValue += 4;
                                    break;
                                case "FaBaoRenCl":
                                    ImportFaBaoRgycl(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "ChengBaoRenCeCl":
                                    ImportChengBaoRzyclCef(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "ChengBaoRenZsCl":
                                    ImportChengBaoRzyclZsf(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                // RcjhzMx and RcjPb both go to ImportRcjSummaryRows. That method
                                // writes summary header rows and their children into whichever
                                // table this element names.
                                case "RcjhzMx":
                                case "RcjPb":
                                    ImportRcjSummaryRows(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    initValue += 4;
                                    break;
                                case "QdRcj":
                                    ImportQingDanRcj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                case "CsRcj":
                                    ImportDanJiaCsRcj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                // With isImportDe set, De writes the sub-item norms and stores a
                                // RowGuid on each norm node. DeRcj and QdDeQuFeiMx later copy that
                                // RowGuid into DeGuid, so De should come before them in the
                                // config.
                                case "De":
                                    if (isImportDe)
                                    {
                                        ImportQingDanDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    }
                                    initValue += 4;
                                    break;
                                // Csde does the same for measure-item norms. Its RowGuid is what
                                // CsdeRcj and CsDeQuFeiMx read back afterwards.
                                case "Csde":
                                    if (isImportDe)
                                    {
                                        ImportDanJiaCsDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    }
                                    initValue += 4;
                                    break;
                                // DeRcj runs only with isImportDe set. Its weight of 5 is added
                                // either way.
                                case "DeRcj":
                                    if (isImportDe)
                                    {
                                        ImportQingDanDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    }
                                    initValue += 5;
                                    break;
                                case "CsdeRcj":
                                    if (isImportDe)
                                    {
                                        ImportDanJiaCsDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    }
                                    initValue += 4;
                                    break;
                                case "PsclMx":
                                    ImportJiaPingCl(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 5;
                                    break;
                                case "TsxmzgMx":
                                    ImportSpecialItemMaterials(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 5;
                                    break;
                                case "CgbgfMx":
                                    ImportSelfSupplyDetails(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 5;
                                    break;
                                case "QtjysyfMx":
                                    ImportOtherManagementFees(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 5;
                                    break;
                                case "QtxmQtfyMx": //20210615增加 其他项目的其他费用
                                    ImportOtherItemFees(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 5;
                                    break;
                                // The norm fee-row imports are not gated by isImportDe. When they
                                // run without De having run first, and the nodes carry no RowGuid
                                // from the model, their DeGuid column gets no GUID.
                                case "QdDeQuFeiMx":
                                    ImportQingDanDeQfMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    initValue += 5;
                                    break;
                                case "CsDeQuFeiMx":
                                    ImportDanJiaCsDeQfMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    initValue += 5;
                                    break;
                                case "QtxmEx":
                                    ImportQtxmEx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele, false);
                                    initValue += 4;
                                    break;
                                // Xmxx is listed only to be skipped, together with any label this
                                // switch does not know.
                                case "Xmxx":
                                default:
                                    break;
                            }
                            if (!string.IsNullOrEmpty(tableText))
                            {
                                this.UpdateProgressBar(tableText, initValue, impCommon.GetSpanSecond(startTick));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Norm-only pass over the same config. De and Csde always import norms and store RowGuid.
        /// DeRcj and CsdeRcj import their resources only when issImportDeZc is true. Every other
        /// label in the config is ignored here, so this pass leaves the bill, measure and summary
        /// tables untouched.
        /// </summary>
        public override void ImportEcoDeZc(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid = "BD001", string danWeiName = "标底文件", bool issImportDeZc = false)
        {
            long startTick = impCommon.GetStartTick(); //开始计时

            Stream stream = EncryptHelper.GetXmlStream(Path.Combine(base.folder_config, "ImportToDB_TB.xml"));
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.SelectSingleNode("root") as XmlElement;
            if (root != null)
            {
                // Weights are larger here (20 for norms, 30 for resources) because only these four
                // labels count in this pass.
                int initValue = 0;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        XmlElement ele = node as XmlElement;
                        string eLb = ele.GetAttribute("eLb");
                        string[] eLbArr = null;
                        if (eLb.Contains(","))
                        {
                            eLbArr = eLb.Split(new char[] { ',' });
                        }
                        else
                        {
                            eLbArr = new string[] { eLb };
                        }
                        foreach (var Lb in eLbArr)
                        {
                            string tableText = string.Empty;
                            switch (Lb.Trim())
                            {
                                // Unlike ImportEco, norms are imported here whatever the flag, so
                                // RowGuid is always stored before any later DeRcj or CsdeRcj label
                                // in the same config reads it.
                                case "De":
                                    ImportQingDanDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    initValue += 20;
                                    break;
                                case "Csde":
                                    ImportDanJiaCsDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    initValue += 20;
                                    break;
                                // Resource rows follow only when the flag is set. Without it the
                                // norms are written but their resource tables stay as they were.
                                case "DeRcj":
                                    if (issImportDeZc)
                                    {
                                        ImportQingDanDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    }
                                    initValue += 30;
                                    break;
                                case "CsdeRcj":
                                    if (issImportDeZc)
                                    {
                                        ImportDanJiaCsDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, ele);
                                    }
                                    initValue += 30;
                                    break;
                                default:
                                    break;
                            }
                            if (!string.IsNullOrEmpty(tableText))
                                this.UpdateProgressBar(tableText, initValue, impCommon.GetSpanSecond(startTick));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row per De-typed child under each QingDan node in the sub-item list
        /// (ListFbfx) of every unit whose Lb is 3. Units with any other Lb are skipped. Each row
        /// gets the unit's number and name and the owning bill's Bh in Qdbh. The whole table is
        /// saved once at the end, with no batching.
        /// </summary>
        protected virtual void ImportQingDanDezj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            // The static fields are built from the segment GUID, unit GUID and unit name, so every
            // row carries that key whatever the element maps.
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            // Qdbh is added to the query fields when the config does not list it, so the column
            // list handed to GetTableSchema includes the Qdbh column that the loop sets by name.
            if (!dicQueryFields.ContainsKey("Qdbh"))
            {
                dicQueryFields.Add("Qdbh", "");
            }
            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            foreach (var dwgc in tbXm.gGcList)
            {
                // Only units with Lb 3 hold the sub-item bills read here, so units with Lb 1 or 2
                // add no rows.
                if (dwgc.Lb == 3)
                {
                    // When isByDwgc is set, each unit goes to InitialDwgc before its bills are
                    // read and to DeleteData after. Both calls bracket only this unit's traversal.
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(dwgc);
                    }
                    foreach (var fbdx in dwgc.ListFbfx)
                    {
                        if (fbdx.DataType == EnumDataType.QingDan)
                        {
                            foreach (var qdbt in fbdx.Children)
                            {
                                if (qdbt.DataType == EnumDataType.De)
                                {
                                    DataRow dr = dt.NewRow();
                                    // An existing RowGuid is kept. Otherwise a new GUID is stored
                                    // on the model node itself, so ImportQingDanDercj and
                                    // ImportQingDanDeQfMx, when they reach this norm later in the
                                    // run, write the same value into DeGuid.
                                    if (!qdbt.DicData.ContainsKey("RowGuid"))
                                    {
                                        qdbt.DicData.Add("RowGuid", Guid.NewGuid().ToString());
                                    }
                                    // NormalToRow fills the row from the norm's DicData. The
                                    // assignments that follow run after it, so unit number, unit
                                    // name and Qdbh always take these values, even if DicData has
                                    // the same keys.
                                    impCommon.NormalToRow(dicImportFields, dicQueryFields, qdbt.DicData, dr, dicFields);
                                    dr["DanWeiGCNo"] = dwgc.Bh;
                                    dr["DanWeiGCName"] = dwgc.Mc;
                                    // Qdbh is the parent bill's Bh, which links each norm row to
                                    // its bill row.
                                    dr["Qdbh"] = fbdx.Bh;
                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                    }

                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(dwgc);
                    }
                }
            }
            // A single save for all units. A large project builds the whole table in memory before
            // writing.
            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// Writes one row per resource in the ListRcj of each child under bills that have at least
        /// one De child, for units with Lb 3. Each row records the bill's Bh as Qdbh, the child's
        /// Bh as Debh and the child's RowGuid as DeGuid. Rows are flushed in batches.
        /// </summary>
        protected virtual void ImportQingDanDercj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);

            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            if (!dicQueryFields.ContainsKey("Qdbh"))
            {
                dicQueryFields.Add("Qdbh", "");
            }
            if (!dicQueryFields.ContainsKey("Debh"))
            {
                dicQueryFields.Add("Debh", "");
            }
            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);
            // readCount is declared once for the whole call, so a batch can span several units.
            int readCount = 0;

            foreach (var dwgc in tbXm.gGcList)
            {
                if (dwgc.Lb == 3)
                {
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(dwgc);
                    }
                    string rowGuid = "";
                    foreach (var fbdx in dwgc.ListFbfx)
                    {
                        if (fbdx.DataType == EnumDataType.QingDan)
                        {
                            // Bills without a De child are skipped entirely. Once a bill has one,
                            // every child's ListRcj is read, not only the De-typed children's.
                            if (fbdx.Children.Any(s => s.DataType == EnumDataType.De))
                            {
                                foreach (var qdbt in fbdx.Children)
                                {
                                    foreach (var qddj in qdbt.ListRcj)
                                    {
                                        // On a missing key TryGetValue sets rowGuid to null, so a
                                        // resource never inherits the previous norm's GUID.
                                        qdbt.DicData.TryGetValue("RowGuid", out rowGuid);
                                        readCount++;
                                        DataRow dr = dt.NewRow();
                                        impCommon.NormalToRow(dicImportFields, dicQueryFields, qddj.DicData, dr, dicFields);

                                        dr["DanWeiGCNo"] = dwgc.Bh;
                                        dr["DanWeiGCName"] = dwgc.Mc;
                                        dr["Qdbh"] = fbdx.Bh;
                                        dr["Debh"] = qdbt.Bh;
                                        // DeGuid is written only when the target table has that
                                        // column, so a table without it still imports.
                                        if (dt.Columns.Contains("DeGuid"))
                                        {
                                            dr["DeGuid"] = rowGuid;
                                        }
                                        dt.Rows.Add(dr);

                                        // The batch size defaults to 200000, and the project's
                                        // SaveCount value replaces it, read again for each row.
                                        // Example: SaveCount "50000" with 120000 resources saves
                                        // at 50000 and at 100000, then the final save writes the
                                        // last 20000. Because the test is equality, a SaveCount of
                                        // 0 or less never flushes early. A non-numeric value makes
                                        // Convert.ToInt32 throw.
                                        int batchCount = 200000;
                                        if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                        {
                                            batchCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                        }
                                        if (readCount == batchCount)
                                        {
                                            readCount = 0;
                                            db.ExecDBSaveTable(dt);
                                            // The rows are cleared after each save, so the next
                                            // save holds only rows added since.
                                            dt.Rows.Clear();
                                        }
                                    }//人材机
                                }//清单标题
                            }
                        }//清单分部
                    }//分部分项

                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(dwgc);
                    }
                }
            }
            // Flushes whatever is left after the last batch. When the row count was an exact
            // multiple of the batch size, this call gets an empty table.
            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// Writes norm rows for the measure items (ListCsxm). Unlike ImportQingDanDezj, it writes
        /// every child of a QingDan node, whatever the child's DataType. It covers units of Lb 1, 2
        /// and 3 as selected by getGcLbData and does not bracket units with InitialDwgc and
        /// DeleteData.
        /// </summary>
        protected virtual void ImportDanJiaCsDezj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);

            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            if (!dicQueryFields.ContainsKey("Qdbh"))
            {
                dicQueryFields.Add("Qdbh", "");
            }

            // When the element has a GcLb attribute, a GCType column is added, and each row stores
            // its unit's Lb as text.
            bool hasGCType = ele.HasAttribute("GcLb");
            if (hasGCType)
            {
                dicImportFields.Add("GCType", "");
            }

            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            foreach (var dwgc in tbXm.gGcList)
            {
                //插入进去
                if (this.getGcLbData(hasGCType, ele).Contains(dwgc.Lb.ToString()))
                {
                    switch (dwgc.Lb)
                    {
                        // Rows for Lb 1 units take the project's Xmxx Bh and Mc as their unit
                        // number and name, not the unit's own.
                        case 1:
                            foreach (var fbdx in dwgc.ListCsxm)
                            {
                                if (fbdx.DataType == EnumDataType.QingDan)
                                {
                                    foreach (var qdbt in fbdx.Children)
                                    {
                                        DataRow dr = dt.NewRow();
                                        // The RowGuid is stored here the same way as for sub-item
                                        // norms. ImportDanJiaCsDercj and ImportDanJiaCsDeQfMx
                                        // later read it into DeGuid.
                                        if (!qdbt.DicData.ContainsKey("RowGuid"))
                                        {
                                            qdbt.DicData.Add("RowGuid", Guid.NewGuid().ToString());
                                        }
                                        impCommon.NormalToRow(dicImportFields, dicQueryFields, qdbt.DicData, dr, dicFields);

                                        dr["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                        dr["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                        dr["Qdbh"] = fbdx.Bh;
                                        if (hasGCType)
                                        {
                                            dr["GCType"] = dwgc.Lb.ToString();
                                        }
                                        dt.Rows.Add(dr);
                                    }//清单标题
                                }//清单分部
                            }//分部分项
                            break;
                        // Lb 2 and 3 units use their own Bh and Mc. Apart from that, the loop
                        // matches the Lb 1 case.
                        case 2:
                        case 3:
                            foreach (var fbdx in dwgc.ListCsxm)
                            {
                                if (fbdx.DataType == EnumDataType.QingDan)
                                {
                                    foreach (var qdbt in fbdx.Children)
                                    {
                                        DataRow dr = dt.NewRow();
                                        if (!qdbt.DicData.ContainsKey("RowGuid"))
                                        {
                                            qdbt.DicData.Add("RowGuid", Guid.NewGuid().ToString());
                                        }
                                        impCommon.NormalToRow(dicImportFields, dicQueryFields, qdbt.DicData, dr, dicFields);

                                        dr["DanWeiGCNo"] = dwgc.Bh;
                                        dr["DanWeiGCName"] = dwgc.Mc;
                                        dr["Qdbh"] = fbdx.Bh;
                                        if (hasGCType)
                                        {
                                            dr["GCType"] = dwgc.Lb.ToString();
                                        }
                                        dt.Rows.Add(dr);
                                    }//清单标题
                                }//清单分部
                            }//分部分项

                            break;
                    }//end switch
                }//end if (dwgc.Lb ...)
            }
            // One save at the end, with no batch size.
            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// Writes one row per resource of each child under measure-item bills that have a De child.
        /// Units are selected by getGcLbData and handled by Lb as in ImportDanJiaCsDezj. Each row
        /// carries Qdbh, Debh and the child's RowGuid as DeGuid, and rows are flushed in batches.
        /// </summary>
        protected virtual void ImportDanJiaCsDercj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            if (!dicQueryFields.ContainsKey("Qdbh"))
            {
                dicQueryFields.Add("Qdbh", "");
            }
            if (!dicQueryFields.ContainsKey("Debh"))
            {
                dicQueryFields.Add("Debh", "");
            }

            bool hasGCType = ele.HasAttribute("GcLb");
            if (hasGCType)
            {
                dicImportFields.Add("GCType", "");
            }
            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            // rowGuid and readCount live outside the unit loop, so the batch count runs on across
            // units. rowGuid is reset for each resource by TryGetValue.
            string rowGuid = ""; int readCount = 0;
            foreach (var dwgc in tbXm.gGcList)
            {
                //插入进去
                if (this.getGcLbData(hasGCType, ele).Contains(dwgc.Lb.ToString()))
                {
                    switch (dwgc.Lb)
                    {
                        case 1:
                            foreach (var fbdx in dwgc.ListCsxm)
                            {
                                if (fbdx.DataType == EnumDataType.QingDan)
                                {
                                    // As in the sub-item resources, a bill needs at least one De
                                    // child, and then all of its children's ListRcj are read.
                                    if (fbdx.Children.Any(s => s.DataType == EnumDataType.De))
                                    {
                                        foreach (var qdbt in fbdx.Children)
                                        {
                                            foreach (var qddj in qdbt.ListRcj)
                                            {
                                                readCount++;
                                                qdbt.DicData.TryGetValue("RowGuid", out rowGuid);
                                                DataRow dr = dt.NewRow();

                                                impCommon.NormalToRow(dicImportFields, dicQueryFields, qddj.DicData, dr, dicFields);

                                                // Lb 1 rows are keyed to the project's Xmxx number
                                                // and name, matching how ImportDanJiaCsDezj keys the
                                                // norms these resources belong to.
                                                dr["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                                dr["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                                dr["Qdbh"] = fbdx.Bh;
                                                dr["Debh"] = qdbt.Bh;
                                                if (dt.Columns.Contains("DeGuid"))
                                                {
                                                    dr["DeGuid"] = rowGuid;
                                                }
                                                if (hasGCType)
                                                {
                                                    dr["GCType"] = dwgc.Lb.ToString();
                                                }
                                                dt.Rows.Add(dr);

                                                // Same batch rule as the sub-item resources: 200000
                                                // by default, or SaveCount, with an equality test. A
                                                // SaveCount of 0 or less leaves every row for the
                                                // final save.
                                                int batchCount = 200000;
                                                if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                                {
                                                    batchCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                                }
                                                if (readCount == batchCount)
                                                {
                                                    readCount = 0;
                                                    db.ExecDBSaveTable(dt);
                                                    dt.Rows.Clear();
                                                }
                                            }//人材机
                                        }//清单标题
                                    }
                                }//清单分部
                            }//分部分项
                            break;
                        case 2:
                        case 3:
                            foreach (var fbdx in dwgc.ListCsxm)
                            {
                                if (fbdx.DataType == EnumDataType.QingDan)
                                {
                                    if (fbdx.Children.Any(s => s.DataType == EnumDataType.De))
                                    {
                                        foreach (var qdbt in fbdx.Children)
                                        {
                                            foreach (var qddj in qdbt.ListRcj)
                                            {
                                                readCount++;
                                                qdbt.DicData.TryGetValue("RowGuid", out rowGuid);
                                                DataRow dr = dt.NewRow();
                                                impCommon.NormalToRow(dicImportFields, dicQueryFields, qddj.DicData, dr, dicFields);
                                                // Lb 2 and 3 resources use the unit's own Bh and Mc,
                                                // matching their norm rows.
                                                dr["DanWeiGCNo"] = dwgc.Bh;
                                                dr["DanWeiGCName"] = dwgc.Mc;
                                                dr["Qdbh"] = fbdx.Bh;
                                                dr["Debh"] = qdbt.Bh;
                                                if (dt.Columns.Contains("DeGuid"))
                                                {
                                                    dr["DeGuid"] = rowGuid;
                                                }
                                                if (hasGCType)
                                                {
                                                    dr["GCType"] = dwgc.Lb.ToString();
                                                }
                                                dt.Rows.Add(dr);

                                                int batchCount = 200000;
                                                if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                                {
                                                    batchCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                                }
                                                if (readCount == batchCount)
                                                {
                                                    readCount = 0;
                                                    db.ExecDBSaveTable(dt);
                                                    dt.Rows.Clear();
                                                }
                                            }//人材机
                                        }//清单标题
                                    }
                                }//清单分部
                            }//分部分项
                            break;
                    }//end switch
                }//end if (dwgc.Lb ...)
            }
            // Saves the rows remaining after the last batch, from both Lb branches together.
            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// For each selected unit, writes every ListRcjhzMx entry as a row, then one row per child
        /// of that entry, all into the same table. Lb 1 units take the project's number and name,
        /// and Lb 2 and 3 their own. Only child rows count toward the batch size.
        /// </summary>
        protected virtual void ImportRcjSummaryRows(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            Dictionary<string, bool> dicFields;

            // As in the measure imports, GcLb on the element both adds the GCType column and
            // decides which unit Lb values take part.
            bool hasGCType = ele.HasAttribute("GcLb");
            if (hasGCType)
            {
                dicImportFields.Add("GCType", "");
            }
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            // Header rows are never counted. Example: with SaveCount 3, one header with 3 children
            // triggers a flush with 4 rows in the table, and the next header starts a fresh table.
            int readCount = 0;

            //处理数据
            foreach (var dwgc in tbXm.gGcList)
            {
                //单位项目
                List<string> lstGCLb = this.getGcLbData(hasGCType, ele);
                // InitialDwgc runs for every unit in gGcList before the Lb filter, and DeleteData
                // after it. The bill imports, by contrast, bracket only Lb 3 units.
                if (tbXm.isByDwgc)
                {
                    DataOperate.InitialDwgc(dwgc);
                }
                //插入进去
                if (lstGCLb.Contains(dwgc.Lb.ToString()))
                {
                    _ = dwgc.ListQtxm;
                    switch (dwgc.Lb)
                    {
                        case 1:
                            foreach (QingBiaoData qdbt in dwgc.ListRcjhzMx)
                            {
                                // The summary entry's own row is added before its children, so a
                                // saved batch contains a header together with its children unless
                                // a flush falls mid-header.
                                DataRow dr2 = dt.NewRow();
                                impCommon.NormalToRow(dicImportFields, dicQueryFields, qdbt.DicData, dr2, dicFields);

                                dr2["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                dr2["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                if (hasGCType)
                                {
                                    dr2["GCType"] = dwgc.Lb.ToString();
                                }
                                dt.Rows.Add(dr2);

                                foreach (var maindata in qdbt.Children)
                                {
                                    // Only child rows raise readCount, so the table can hold more
                                    // rows than the batch size when a flush happens.
                                    readCount++;
                                    DataRow dr = dt.NewRow();
                                    impCommon.NormalToRow(dicImportFields, dicQueryFields, maindata.DicData, dr, dicFields);
                                    dr["DanWeiGCNo"] = tbXm.Xmxx.Bh;
                                    dr["DanWeiGCName"] = tbXm.Xmxx.Mc;
                                    if (hasGCType)
                                    {
                                        dr["GCType"] = dwgc.Lb.ToString();
                                    }
                                    dt.Rows.Add(dr);

                                    // Batch size as elsewhere: 200000, or SaveCount when the
                                    // project has one, compared by equality.
                                    int batchCount = 200000;
                                    if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                    {
                                        batchCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                    }
                                    if (readCount == batchCount)
                                    {
                                        readCount = 0;
                                        db.ExecDBSaveTable(dt);
                                        dt.Rows.Clear();
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (QingBiaoData qdbt in dwgc.ListRcjhzMx)
                            {
                                DataRow dr2 = dt.NewRow();
                                impCommon.NormalToRow(dicImportFields, dicQueryFields, qdbt.DicData, dr2, dicFields);

                                dr2["DanWeiGCNo"] = dwgc.Bh;
                                dr2["DanWeiGCName"] = dwgc.Mc;
                                if (hasGCType)
                                {
                                    dr2["GCType"] = dwgc.Lb.ToString();
                                }
                                dt.Rows.Add(dr2);

                                foreach (var maindata in qdbt.Children)
                                {
                                    readCount++;
                                    DataRow dr = dt.NewRow();
                                    impCommon.NormalToRow(dicImportFields, dicQueryFields, maindata.DicData, dr, dicFields);
                                    dr["DanWeiGCNo"] = dwgc.Bh;
                                    dr["DanWeiGCName"] = dwgc.Mc;
                                    if (hasGCType)
                                    {
                                        dr["GCType"] = dwgc.Lb.ToString();
                                    }
                                    dt.Rows.Add(dr);

                                    int batchCount = 200000;
                                    if (tbXm.Xmxx.DicData.ContainsKey("SaveCount"))
                                    {
                                        batchCount = Convert.ToInt32(tbXm.Xmxx.DicData["SaveCount"]);
                                    }
                                    if (readCount == batchCount)
                                    {
                                        readCount = 0;
                                        db.ExecDBSaveTable(dt);
                                        dt.Rows.Clear();
                                    }
                                }
                            }
                            break;
                    }
                }
                if (tbXm.isByDwgc)
                {
                    DataOperate.DeleteData(dwgc);
                }
            }
            // Final save of the rows not yet written, including any header rows added after the
            // last flush.
            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// For units with Lb 3, writes one row per child of each ListJjcx entry, combining the
        /// parent's fields with the child's. An entry with no children writes nothing, because the
        /// parent never gets a row of its own. The table is saved once, with no batching or unit
        /// bracketing.
        /// </summary>
        protected virtual void ImportJiJiaCx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            foreach (var dwgc in tbXm.gGcList)
            {
                if (dwgc.Lb == 3)
                {
                    foreach (var cx in dwgc.ListJjcx)
                    {
                        foreach (var cxmx in cx.Children)
                        {
                            DataRow dr = dt.NewRow();
                            // The parent pass uses an empty import-field dictionary, so the static
                            // key fields come only from the child pass. That child pass runs
                            // second, so any column both passes write ends up with the child's
                            // value.
                            impCommon.NormalToRow(new Dictionary<string, string>(), dicQueryFields, cx.DicData, dr, dicFields);
                            impCommon.NormalToRow(dicImportFields, dicQueryFields, cxmx.DicData, dr, dicFields);

                            // The unit number and name are set last and replace anything either
                            // pass wrote there.
                            dr["DanWeiGCNo"] = dwgc.Bh;
                            dr["DanWeiGCName"] = dwgc.Mc;
                            dt.Rows.Add(dr);
                        }

                    }
                }
            }

            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// Writes the fee rows of sub-item norms: items in a child's OtherChildren whose DataType
        /// is DeQuFeiMx, under bills that have a De child, for units with Lb 3. Each row carries
        /// Qdbh, Debh and DeGuid. The batch threshold is a fixed 200000 and ignores SaveCount.
        /// </summary>
        protected virtual void ImportQingDanDeQfMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            if (!dicQueryFields.ContainsKey("Qdbh"))
            {
                dicQueryFields.Add("Qdbh", "");
            }
            if (!dicQueryFields.ContainsKey("Debh"))
            {
                dicQueryFields.Add("Debh", "");
            }
            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            int readCount = 0;

            foreach (var dwgc in tbXm.gGcList)
            {
                if (dwgc.Lb == 3)
                {
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(dwgc);
                    }
                    string rowGuid = "";
                    foreach (var fbdx in dwgc.ListFbfx)
                    {
                        if (fbdx.DataType == EnumDataType.QingDan)
                        {
                            if (fbdx.Children.Any(s => s.DataType == EnumDataType.De))
                            {
                                foreach (var qdbt in fbdx.Children)
                                {
                                    // Other entries in OtherChildren are ignored, and a child
                                    // without DeQuFeiMx items adds no rows.
                                    foreach (var qfje in qdbt.OtherChildren.Where(o => o.DataType == EnumDataType.DeQuFeiMx))
                                    {
                                        // DeGuid comes from the RowGuid that ImportQingDanDezj
                                        // stores, or from the model. When neither is present,
                                        // rowGuid is null.
                                        qdbt.DicData.TryGetValue("RowGuid", out rowGuid);
                                        readCount++;
                                        DataRow dr = dt.NewRow();
                                        impCommon.NormalToRow(dicImportFields, dicQueryFields, qfje.DicData, dr, dicFields);

                                        dr["DanWeiGCNo"] = dwgc.Bh;
                                        dr["DanWeiGCName"] = dwgc.Mc;
                                        dr["Qdbh"] = fbdx.Bh;
                                        dr["Debh"] = qdbt.Bh;
                                        if (dt.Columns.Contains("DeGuid"))
                                        {
                                            dr["DeGuid"] = rowGuid;
                                        }
                                        dt.Rows.Add(dr);
                                        // The fixed threshold means a project's SaveCount has no
                                        // effect on fee rows. The table is flushed and cleared
                                        // every 200000 rows.
                                        if (readCount == 200000)
                                        {
                                            readCount = 0;
                                            db.ExecDBSaveTable(dt);
                                            dt.Rows.Clear();
                                        }
                                    }
                                }//清单标题
                            }
                        }//清单分部
                    }//分部分项

                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(dwgc);
                    }
                }
            }
            // Writes the rows left after the last 200000-row flush.
            db.ExecDBSaveTable(dt);
        }

        /// <summary>
        /// Measure-item counterpart of ImportQingDanDeQfMx. It walks ListCsxm but, unlike the other
        /// measure imports, handles only Lb 3 units, reads no GcLb attribute and writes no GCType.
        /// </summary>
        protected virtual void ImportDanJiaCsDeQfMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            Dictionary<string, string> dicImportFields = this.GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName, false);
            Dictionary<string, string> dicQueryFields = this.GetQueryFields(ele);
            if (!dicQueryFields.ContainsKey("Qdbh"))
            {
                dicQueryFields.Add("Qdbh", "");
            }
            if (!dicQueryFields.ContainsKey("Debh"))
            {
                dicQueryFields.Add("Debh", "");
            }
            Dictionary<string, bool> dicFields;
            DataTable dt = impCommon.GetTableSchema(db, dicImportFields, dicQueryFields, ele.Name, out dicFields);

            int readCount = 0;

            foreach (var dwgc in tbXm.gGcList)
            {
                if (dwgc.Lb == 3)
                {
                    if (tbXm.isByDwgc)
                    {
                        DataOperate.InitialDwgc(dwgc);
                    }
                    string rowGuid = "";
                    foreach (var fbdx in dwgc.ListCsxm)
                    {
                        if (fbdx.DataType == EnumDataType.QingDan)
                        {
                            if (fbdx.Children.Any(s => s.DataType == EnumDataType.De))
                            {
                                foreach (var qdbt in fbdx.Children)
                                {
                                    foreach (var qfje in qdbt.OtherChildren.Where(o => o.DataType == EnumDataType.DeQuFeiMx))
                                    {
                                        // The DeGuid value is the RowGuid that ImportDanJiaCsDezj
                                        // stores on the same measure norm, when that import has
                                        // run earlier.
                                        qdbt.DicData.TryGetValue("RowGuid", out rowGuid);
                                        readCount++;
                                        DataRow dr = dt.NewRow();
                                        impCommon.NormalToRow(dicImportFields, dicQueryFields, qfje.DicData, dr, dicFields);

                                        dr["DanWeiGCNo"] = dwgc.Bh;
                                        dr["DanWeiGCName"] = dwgc.Mc;
                                        dr["Qdbh"] = fbdx.Bh;
                                        dr["Debh"] = qdbt.Bh;
                                        if (dt.Columns.Contains("DeGuid"))
                                        {
                                            dr["DeGuid"] = rowGuid;
                                        }
                                        dt.Rows.Add(dr);
                                        // Same fixed 200000-row threshold as the sub-item fee
                                        // rows. SaveCount does not apply.
                                        if (readCount == 200000)
                                        {
                                            readCount = 0;
                                            db.ExecDBSaveTable(dt);
                                            dt.Rows.Clear();
                                        }
                                    }
                                }//清单标题
                            }
                        }//清单分部
                    }//分部分项

                    if (tbXm.isByDwgc)
                    {
                        DataOperate.DeleteData(dwgc);
                    }
                }
            }
            // Writes the rows left after the last flush.
            db.ExecDBSaveTable(dt);
        }

        #region 检查数据

        /// <summary>
        /// Joins the shared checker's result (CheckDataBase.GetInstance with the config folder and
        /// "1") to CheckIndividualization's result with CRLF, then trims CR and LF from both ends
        /// only. Example: "E1\r\n" plus "" gives "E1\r\n\r\n", which is returned as "E1". Two empty
        /// results give "". Line breaks inside the text stay.
        /// </summary>
        public override string CheckData(XmData tbXm)
        {
            string errorinfo = CheckDataBase.GetInstance().Check(tbXm, folder_config, "1") + "\r\n" + CheckIndividualization(tbXm);
            return errorinfo.Trim(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// 检查具体 
        /// </summary>
        private string CheckIndividualization(XmData tbXm)
        {
            // Adds no checks of its own. The empty result leaves only the joining CRLF, which
            // CheckData trims away.
            return "";
        }

        #endregion

        /// <summary>
        /// 将评标记录存入数据库
        /// </summary>
        public override void ImportQingBiaoRecord(DBHelper db, List<ErrorRecord> lstErrorRecord, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, bool holddata = false)
        {
            // With holddata false, existing error rows for this segment and unit are deleted
            // first, so the new list replaces them. With holddata true, the new rows are appended.
            // Null GUIDs are sent to the delete as "", while the rows inserted below get the raw
            // values.
            if (!holddata)
            {
                List<DbParameter> param = new List<DbParameter>{
                    db.CreateDbParameter("@1", BiaoDuanGuid ?? ""),
                    db.CreateDbParameter("@2", DanWeiGuid ?? "")
                };
                db.ExecuteNonQuery("Delete from QD_Eval_Errors where BiaoDuanGuid=@1 and DanWeiGuid=@2", param);
            }
            // A null list does only the delete step above, so with holddata false it clears the
            // stored errors and writes nothing.
            if (lstErrorRecord != null)
            {
                // The 20 columns are fixed here instead of read from the config. The
                // GetTableSchema overload takes this column list and the table name.
                string[] dicImportFields = new string[]{"RowGuid","BiaoDuanGuid","DanWeiGuid","DanWeiName","DanWeiGCNo","DanWeiGCName","Xh","Bh","Mc","Summary","StrError","StrRight","SubValue",
                    "ErrorCode","CheckType","NumA","NumB","IsOK","Bz","Bz2"};

                Dictionary<string, bool> dicFields;
                DataTable dt = impCommon.GetTableSchema(db,dicImportFields,"QD_Eval_Errors", out dicFields);

                foreach (ErrorRecord item in lstErrorRecord)
                {
                    DataRow dr = dt.NewRow();
                    // Each record gets a new GUID, assigned as a Guid value rather than a string,
                    // so importing the same records twice stores them twice under different keys.
                    dr["RowGuid"] = Guid.NewGuid();
                    dr["BiaoDuanGuid"] = BiaoDuanGuid;
                    dr["DanWeiGuid"] = DanWeiGuid;
                    dr["DanWeiName"] = DanWeiName;
                    dr["DanWeiGCNo"] = item.GcBh;
                    dr["DanWeiGCName"] = item.GcMc;
                    dr["Xh"] = item.DataXh;
                    dr["Bh"] = item.DataBh;
                    dr["Mc"] = item.DataMc;
                    dr["Summary"] = item.Summary;
                    dr["StrError"] = item.StrError;
                    dr["StrRight"] = item.StrRight;
                    dr["SubValue"] = item.SubValue;
                    dr["ErrorCode"] = item.ErrorCode;
                    dr["CheckType"] = item.CheckType;
                    dr["NumA"] = item.NumA;
                    dr["NumB"] = item.NumB;
                    // The column name IsOK is filled from the record's isOK member.
                    dr["IsOK"] = item.isOK;
                    dr["Bz"] = item.Bz;
                    dr["Bz2"] = item.Bz2;
                    dt.Rows.Add(dr);
                }
                // All error rows are saved in one call, with no batch limit.
                db.ExecDBSaveTable(dt);
            }
        }

    }
}
