/*
 * Loads a parsed bid file (XmData) into database tables for one section Guid and unit Guid pair,
 * and can also clear or check that data. ImportEco and ImportEcoDeZc read the child elements of
 * TB/DataTable in a settings XML. Each element's TableName attribute is split into names, and each
 * name is sent to a per-table importer that receives the same XML element. Every importer follows
 * the same order: collect static and configured fields, build an empty DataTable from them, walk
 * the units in tbXm.gGcList adding one DataRow per source record, then save the table through
 * DBHelper, some of them in batches. DelInfo clears a fixed list of tables for the pair, and
 * ImportQingBiaoRecord rewrites the check results kept in tb_gcfbfxbx.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Linq;
using System.Data.Common;
using System.Windows.Forms;

namespace Alvorio.Import
{
    /// <summary>
    /// Bid-side importer derived from ZBImport. It uses GetStaticFields, GetQueryFields,
    /// getGcLbData, getFilterData, folder_config, Log and many of the per-table importers without
    /// declaring them here, and it overrides the dispatch, delete and check entry points.
    /// </summary>
    public class TBImport : ZBImport
    {
        /// <summary>
        /// Removes every row matching the section and unit Guid from a fixed list of tables, one
        /// DeleteRecord call per table in the order written; with the default danWeiGuid only rows
        /// tagged BD001 are touched. Nothing here wraps the calls in one transaction, so an
        /// exception from one table stops the sequence with the earlier tables already cleared and
        /// the later ones untouched.
        /// </summary>
        public override void DelInfo(DBHelper db, string biaoDuanGuid, string danWeiGuid = "BD001")
        {

            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_qtjysyf");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_zbxx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_qtxm_ex");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_qt_gcxx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dwgc_dj");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_qd");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dwgc");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dwgc_jj");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dwgc_rz");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dwgc_rzex");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dzcsxx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dzcsxx_zj");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_dwgc_jpcl");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_gfzt");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_cgbgf");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_zygcfb");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_zzjxdzf");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jqfyzj");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jzrgf");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jhzhzmx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jhzhzmx_zj");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jijiacx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jijiacx_bt");

            // The second group includes tb_gcfbfxbx, the same table ImportQingBiaoRecord writes,
            // so calling DelInfo also removes the stored check results for the pair.
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jysycs");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jysycs_bt");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jysycs_qdd");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_jysycs_qddbt");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_mgzs");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid, "tb_gcfbfxbx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_qtfykj");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_qtxm_qtfy");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_richgcjhzmx");
            DeleteRecord(db, biaoDuanGuid, danWeiGuid,"tb_rzr");

            // A single log line is written after all the deletes have run, whether or not any
            // table held matching rows.
            Log.WriteLog($"tb_dzcsxx 根据标段Guid:{biaoDuanGuid},单位标段Guid{danWeiGuid},删除记录");

        }

        /// <summary>
        /// Deletes the pair's rows from tableName, but only after a count query reports at least
        /// one, so a table with no match costs one SELECT and no DELETE. The table name is joined
        /// into the SQL text while the two Guids go in as parameters, so tableName has to be a real
        /// table name; every caller in this class passes a literal.
        /// </summary>
        private void DeleteRecord(DBHelper db, string biaoDuanGuid, string danWeiGuid, string tableName)
        {
            // The parameter names here must match the @BiaoDuanGuid and @DanWeiGuid placeholders
            // in both statements below.
            List<DbParameter> parameters = new List<DbParameter>()
            {
                db.CreateDbParameter("@BiaoDuanGuid", biaoDuanGuid, ParameterDirection.Input),
                db.CreateDbParameter("@DanWeiGuid", danWeiGuid, ParameterDirection.Input)
            };
            // ExecuteScalar returns the row count, which Convert.ToInt32 turns into an int; a
            // result of zero skips the delete entirely.
            if (Convert.ToInt32(db.ExecuteScalar("select count(1) from " + tableName + " where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid", parameters, CommandType.Text, null)) > 0)
            {
                // A fresh parameter list is built instead of reusing the one sent with the count
                // query, because common ADO.NET providers such as SqlClient reject a parameter
                // object that already belongs to another command's parameter collection.
                parameters = new List<DbParameter>()
                {
                    db.CreateDbParameter("@BiaoDuanGuid", biaoDuanGuid, ParameterDirection.Input),
                    db.CreateDbParameter("@DanWeiGuid", danWeiGuid, ParameterDirection.Input)
                };
                // Removes all matching rows in one statement; the count above only decides whether
                // this runs, not how many rows go.
                db.ExecuteNonQuery("delete from " + tableName + " where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid", parameters, CommandType.Text, null);
            }
        }

        /// <summary>
        /// 导入标底文件
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        public override void ImportEco(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid = "BD001", string danWeiName = "标底文件", bool isImportDe = false)
        {

            // Start time in milliseconds; elapsed time is measured against it when progress is
            // reported.
            long begin = ImportDataHelper.GetCurrentTimeMillis();
            // The table list comes from a settings XML in folder_config, opened through
            // EncryptHelper.GetXmlStream and loaded into an XmlDocument; malformed XML makes Load
            // throw before any table is imported.
            var ms = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "20240117评标系统设置1.34.xml"));
            XmlDocument doc = new XmlDocument();
            doc.Load(ms);
            // Only the direct children of Config/TB/DataTable are considered, and their document
            // order is the import order. If that path is missing the method ends without importing
            // anything.
            XmlElement rootNode = (XmlElement)doc.SelectSingleNode("Config/TB/DataTable");
            if (rootNode != null)
            {
                // recordNumDB adds a fixed amount per handled table for progress reporting; the
                // amounts differ by case and are not counts of imported rows.
                int recordNumDB = 0;
                foreach (XmlNode ele in rootNode.ChildNodes)
                {
                    // Comment and whitespace nodes between the table elements are skipped, so the
                    // cast below only ever sees elements.
                    if (ele.NodeType == XmlNodeType.Element)
                    {
                        XmlElement xmlele = ele as XmlElement;
                        // GetAttribute returns an empty string when TableName is absent; that
                        // single empty name matches no case and imports nothing.
                        var nameAttr = xmlele.GetAttribute("TableName");
                        string[] tablenames = null;
                        // TableName may hold several comma-separated names. For example,
                        // "tb_qt_gcxx, tb_dwgc_xx" yields two entries, each trimmed below, so
                        // ImportDanWeiGc runs twice with the same element.
                        if (nameAttr.Contains(","))
                        {
                            tablenames = nameAttr.Split(',');
                        }
                        else
                        {
                            tablenames = new string[] { nameAttr };
                        }
                        foreach (var ename0 in tablenames)
                        {
                            string labelname = string.Empty; //标签名称
                            // Trimming removes the spaces that commonly follow commas in the
                            // attribute, so " tb_qd" still matches "tb_qd".
                            var ename = ename0.Trim();

                            // Names are matched exactly and case-sensitively after trimming, and
                            // any name without a case falls through to default and is ignored. The
                            // importer receives the whole XmlElement and reads its field list and
                            // attributes from it.
                            switch (ename)
                            {
                                case "tb_qtjysyf":
                                    // Importers not declared in this class, such as this one, are
                                    // called with the same six arguments as the ones declared
                                    // below.
                                    ImportQtjysyfMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                case "tb_zbxx":
                                    ImportZhiBiaoXx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    break;
                                case "tb_zbb":
                                    ImportZtbInfo(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB++;
                                    break;
                                case "tb_qtxx":
                                    ImportQiTaXx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB++;
                                    break;
                                case "tb_qtxm_ex":
                                    ImportQiTaXm(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;

                                // Both names are handled by ImportDanWeiGc, so either spelling in
                                // the config imports the same unit data.
                                case "tb_qt_gcxx":
                                case "tb_dwgc_xx":
                                    ImportDanWeiGc(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB++;
                                    break;
                                case "tb_dwgc_dj":
                                    ImportDanJiaCs(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_zjcs_bt":
                                    ImportZongJiaCsBt(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_zjcs":
                                    ImportZongJiaCs(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_qd":
                                    ImportQingDan(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_dwgc":
                                    ImportQingDanBt(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                // Both names go to ImportJiJiaCx, which only reads units whose Lb
                                // is 3.
                                case "tb_jijiacx":
                                case "tb_jijiacx_ex":
                                    ImportJiJiaCx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_dwgc_jj":
                                    ImportJiaPingCl(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                case "tb_dwgc_rz":
                                    ImportChengBaoRzyclZsf(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_dwgc_rzex":
                                    ImportChengBaoRzyclCef(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_fbrgycl":
                                    ImportFaBaoRgycl(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_gfzt":
                                    ImportGuiFeiSj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_cgbgf":
                                    ImportCgbgfMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                case "tb_jqfyzj":
                                    ImportFeiYongWj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_jzrgf":
                                    ImportZanLieJe(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_zhuanyegczg":
                                    ImportZhuanYeGczg(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_qtxm_mxex":
                                    ImportQtxmMxEx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_qtxm_exmx":
                                    ImportQtxmEx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_tsxm_zgmx":
                                    ImportTsxmZgMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                // tb_jhzhzmx and tb_richgcjhzmx both use ImportRcjhzMx. Each comes
                                // with its own XML element, and that element's TableType attribute
                                // decides which summary rows are kept for Lb 1 units.
                                case "tb_jhzhzmx":
                                    ImportRcjhzMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_jijiacx_bt":
                                    ImportJiRiGbt(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_jysycs":
                                    ImportJiRiGmx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_jysycs_bt":
                                    ImportJiRiGmxEx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_jysycs_qdd":
                                    ImportZongChengBfwf(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_mgzs":
                                    ImportCaiLiaoZg(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_qtxm_qtfy":
                                    ImportQtxmQtfyMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                case "tb_richgcjhzmx":
                                    ImportRcjhzMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_fbfxsxb":
                                    ImportQingDanRcj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                case "tb_dzcsxx_rcj":
                                    ImportDanJiaCsRcj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 4;
                                    break;
                                // The four De tables are imported only when isImportDe is true,
                                // but recordNumDB is increased whether or not the flag is set.
                                case "tb_qd_deqf":
                                    if (isImportDe)
                                    {
                                        ImportQingDanDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    }
                                    recordNumDB += 4;
                                    break;
                                case "tb_dzcsxx_deqf":
                                    if (isImportDe)
                                    {
                                        ImportDanJiaCsDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    }
                                    recordNumDB += 4;
                                    break;
                                case "tb_qd_derhcj":
                                    if (isImportDe)
                                    {
                                        ImportQingDanDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    }
                                    recordNumDB += 5;
                                    break;
                                case "tb_dzcsxx_derhcj":
                                    if (isImportDe)
                                    {
                                        ImportDanJiaCsDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    }
                                    recordNumDB += 4;
                                    break;
                                // The two QingFrom tables have no flag, so they are imported
                                // whenever the config lists them.
                                case "tb_qd_qf":
                                    ImportQingDanDeQfMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                case "tb_dzcsxx_qf":
                                    ImportDanJiaCsDeQfMx(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 5;
                                    break;
                                default:
                                    break;
                            }

                            if (!string.IsNullOrEmpty(labelname))
                            {
                                UpdateProgressBar(labelname, recordNumDB, ImportDataHelper.GetCurrentTimeMillis() - begin);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  导入标底文件的价格信息（单价措施费和分部工程费）
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="issImportDeZc"></param>
        public override void ImportEcoDeZc(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid = "BD001", string danWeiName = "标底文件", bool issImportDeZc = false)
        {
            // Reloads and reparses the same settings file on its own, without sharing anything
            // with ImportEco, and walks the element list in the same order.
            long begin = ImportDataHelper.GetCurrentTimeMillis();
            var ms = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "20240117评标系统设置1.34.xml"));
            XmlDocument doc = new XmlDocument();
            doc.Load(ms);
            XmlElement rootNode = (XmlElement)doc.SelectSingleNode("Config/TB/DataTable");
            if (rootNode != null)
            {
                // The progress amounts in this method are larger than in ImportEco, but they are
                // still fixed per table and do not count rows.
                int recordNumDB = 0;
                foreach (XmlNode ele in rootNode.ChildNodes)
                {
                    if (ele.NodeType == XmlNodeType.Element)
                    {
                        XmlElement xmlele = ele as XmlElement;
                        var nameAttr = xmlele.GetAttribute("TableName");
                        string[] tablenames = null;
                        if (nameAttr.Contains(","))
                        {
                            tablenames = nameAttr.Split(',');
                        }
                        else
                        {
                            tablenames = new string[] { nameAttr };
                        }
                        foreach (var ename0 in tablenames)
                        {
                            string labelname = string.Empty; //标签名称
                            var ename = ename0.Trim();

                            // Only the four De table names have cases here; every other configured
                            // name falls to default and nothing else is imported.
                            switch (ename)
                            {
                                //De
                                case "tb_qd_deqf":
                                    // Unlike ImportEco, the two deqf tables are imported here
                                    // without checking any flag.
                                    ImportQingDanDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 20;
                                    break;
                                case "tb_dzcsxx_deqf":
                                    ImportDanJiaCsDezj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    recordNumDB += 20;
                                    break;
                                //DeRcj
                                case "tb_qd_derhcj":
                                    // The two rcj tables are imported only when issImportDeZc is
                                    // true; when it is false, this method writes only the deqf
                                    // tables.
                                    if (issImportDeZc)
                                    {
                                        ImportQingDanDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    }
                                    recordNumDB += 30;
                                    break;
                                case "tb_dzcsxx_derhcj":
                                    if (issImportDeZc)
                                    {
                                        ImportDanJiaCsDercj(db, tbXm, biaoDuanGuid, danWeiGuid, danWeiName, xmlele);
                                    }
                                    recordNumDB += 30;
                                    break;

                                default:
                                    break;
                            }
                            if (!string.IsNullOrEmpty(labelname))
                            {
                                UpdateProgressBar(labelname, recordNumDB, ImportDataHelper.GetCurrentTimeMillis() - begin);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导入工程量De 文件
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportQingDanDezj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            // Key_DataBh and Key_DataType are added with empty values before the table is built,
            // because each row below writes those columns by name. The existence checks avoid the
            // ArgumentException that Dictionary.Add throws for a duplicate key when the config
            // already lists them.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBh))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBh, "");
            }
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataType))
            {
                lstDataFields.Add(QingBiaoData.Key_DataType, "");
            }

            Dictionary<string, bool> lstDbFieldTypes;
            // Builds the empty target DataTable for the element and returns, through
            // lstDbFieldTypes, a field-to-flag map that SetFieldValues receives for every row.
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            // Only units with Lb 3 carry these bill rows; units of any other Lb are skipped.
            foreach (Dwgc gc in tbXm.gGcList)
            {
                // 取得工程量de数据
                if (gc.Lb == 3)
                {
                    // When isByDwgc is set, InitialDwgc runs before this unit's lists are read and
                    // DeleteData runs after the walk, so the two calls bracket the reads for each
                    // unit.
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    // Walks the unit's bill list; only entries of type Flbui (the categories) are
                    // expanded.
                    foreach (QingBiaoData fbfx in gc.ListFbfx)
                    {
                        if (fbfx.DataType == EnumDataType.Datatype_Flbui)
                        {
                            // fbbh is the category's own Guid, or null if it has none. It is
                            // stored in each child row's Key_DataType to link the row to its
                            // category.
                            fbfx.DicData.TryGetValue("Guid", out string fbbh);
                            foreach (QingBiaoData zhb in fbfx.Children)
                            {
                                // 清单头
                                if (zhb.DataType == EnumDataType.Datatype_Sbbwi)
                                {
                                    // Only Sbbwi children become rows; children of other types
                                    // under the same category are skipped.
                                    DataRow dr = myTable.NewRow();
                                    // A missing Guid is generated and written back into
                                    // zhb.DicData before the row is filled, so the row carries it
                                    // and any later importer reading the same object sees the same
                                    // value.
                                    addGIUIDIfMissing(zhb);
                                    // When the config lists Key_RcjCount, that entry is
                                    // overwritten with the size of zhb.ListRcj; for example, three
                                    // rcj entries store "3".
                                    if (lstDataFields.ContainsKey(QingBiaoData.Key_RcjCount))
                                    {
                                        zhb.DicData[QingBiaoData.Key_RcjCount] = zhb.ListRcj.Count.ToString();
                                    }
                                    ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, zhb.DicData, dr, lstDbFieldTypes);
                                    // gc_id and gc_mc are set after SetFieldValues, so the unit's
                                    // number and name win over anything written to those columns
                                    // from DicData.
                                    dr["gc_id"] = gc.Bh;
                                    dr["gc_mc"] = gc.Mc;
                                    // DataBh holds the category's Bh and DataType holds the
                                    // category's Guid, which gives each bill row two references to
                                    // its parent.
                                    dr[QingBiaoData.Key_DataBh] = fbfx.Bh;
                                    dr[QingBiaoData.Key_DataType] = fbbh;
                                    myTable.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            // All rows from every unit are written in one save at the end; this importer does no
            // batching.
            db.ExecDBSaveTable(myTable);
        }

        /// <summary>
        /// Writes one row per rcj entry under each bill item of each Lb 3 unit, with columns that
        /// tie the row to its category (DataBh), its bill item (DataBhDe) and the bill item's Guid.
        /// Rows are saved in batches whose size can come from the project data.
        /// </summary>
        protected virtual void ImportQingDanDercj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBh))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBh, "");
            }
            // Besides DataBh and DataType, this table needs DataBhDe for the Bh of the bill item
            // that owns the rcj entry.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBhDe))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBhDe, "");
            }
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataType))
            {
                lstDataFields.Add(QingBiaoData.Key_DataType, "");
            }

            Dictionary<string, bool> lstDbFieldTypes;
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);
            // iSaveNum counts rows added since the last partial save. It is declared outside the
            // unit loop, so one batch can span several units.
            int iSaveNum = 0;
            foreach (Dwgc gc in tbXm.gGcList)
            {
                // 取得工程量de数据
                if (gc.Lb == 3)
                {
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    // fbglr is reset per unit and reassigned from the bill item's Guid before each
                    // row, so it always reflects the row being written.
                    string fbglr = "";
                    foreach (QingBiaoData fbfx in gc.ListFbfx)
                    {
                        if (fbfx.DataType == EnumDataType.Datatype_Flbui)
                        {
                            // Categories with no Sbbwi child are skipped entirely. When at least
                            // one exists, every child is walked, not only the Sbbwi ones, and
                            // contributes its ListRcj entries.
                            if (fbfx.Children.Any(p => p.DataType == EnumDataType.Datatype_Sbbwi))
                            {
                                //有清单头数据
                                foreach (QingBiaoData zhb in fbfx.Children)
                                {
                                    // fbbh and fbglr both read the bill item's Guid, so DataType
                                    // and, if present, FlbBbh hold the same value. A bill item
                                    // without a Guid gives null in both, since no Guid is
                                    // generated here.
                                    zhb.DicData.TryGetValue("Guid", out string fbbh);

                                    // A bill item with an empty ListRcj adds no rows and does not
                                    // move the batch counter.
                                    foreach (QingBiaoData rcj in zhb.ListRcj)
                                    {
                                        zhb.DicData.TryGetValue("Guid", out fbglr);
                                        iSaveNum++;
                                        DataRow dr = myTable.NewRow();
                                        ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, rcj.DicData, dr, lstDbFieldTypes);
                                        dr["gc_id"] = gc.Bh;
                                        dr["gc_mc"] = gc.Mc;
                                        dr[QingBiaoData.Key_DataBh] = fbfx.Bh;
                                        dr[QingBiaoData.Key_DataBhDe] = zhb.Bh;
                                        // FlbBbh is written only when the generated table has that
                                        // column, so a config that omits it still imports.
                                        if (myTable.Columns.Contains(QingBiaoData.Key_FlbBbh))
                                        {
                                            dr[QingBiaoData.Key_FlbBbh] = fbglr;
                                        }
                                        dr[QingBiaoData.Key_DataType] = fbbh;
                                        myTable.Rows.Add(dr);

                                        // The batch size defaults to 200000 and is replaced by the
                                        // project's Key_Save_Record_Num value when present; it is
                                        // reread for every row. With "3" and 7 rows, saves run
                                        // after rows 3 and 6 and the final save writes row 7. A
                                        // value of 0 or below never equals the counter, so all
                                        // rows wait for the final save, and non-numeric text makes
                                        // Convert.ToInt32 throw.
                                        int iImport = 200000;
                                        if (tbXm.Xmxx.DicData.ContainsKey(QingBiaoData.Key_Save_Record_Num))
                                        {
                                            iImport = Convert.ToInt32(tbXm.Xmxx.DicData[QingBiaoData.Key_Save_Record_Num]);
                                        }

                                        if (iSaveNum == iImport)
                                        {
                                            iSaveNum = 0;
                                            // Rows.Clear after the save keeps the same DataTable
                                            // and columns for the next batch, so only rows not yet
                                            // saved stay in memory.
                                            db.ExecDBSaveTable(myTable);
                                            myTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            // Saves whatever is left after the last partial save; when the row count is an exact
            // multiple of the batch size, this table is empty.
            db.ExecDBSaveTable(myTable);
        }

        /// <summary>
        /// 导入单价措施费De数据，重算前
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportDanJiaCsDezj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            // The same two link columns as in ImportQingDanDezj are ensured here, because the
            // measure rows below write DataBh and DataType by name.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBh))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBh, "");
            }
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataType))
            {
                lstDataFields.Add(QingBiaoData.Key_DataType, "");
            }

            // A GCLBField attribute on the element turns on the Key_GclbField column and is also
            // passed to getGcLbData, which supplies the Lb values to import.
            bool hasGCLBField = ele.HasAttribute("GCLBField");

            if (hasGCLBField)
            {
                // Key_GclbField is added to the static fields so the generated table gets that
                // column; Add throws if GetStaticFields already returned the key.
                lstStaticFields.Add(QingBiaoData.Key_GclbField, "");
            }

            Dictionary<string, bool> lstDbFieldTypes;
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            // A unit is handled only if its Lb, as text, appears in the list from getGcLbData, and
            // that list is fetched again for every unit.
            foreach (Dwgc gc in tbXm.gGcList)
            {
                //获得工程量 de数据
                if (getGcLbData(hasGCLBField, ele).Contains(gc.Lb.ToString()))
                {
                    // Lb 1 and Lb 2 or 3 build identical rows except for gc_id and gc_mc: Lb 1
                    // rows take the project's Xmxx number and name, while Lb 2 and 3 rows take the
                    // unit's own. Any other Lb is ignored even if it is listed.
                    switch (gc.Lb)
                    {
                        case 1:
                            // Walks the unit's measure list; only Flbui categories are expanded,
                            // and each category's Guid becomes the DataType of its rows.
                            foreach (QingBiaoData csxmflb in gc.ListCsxm)//措施项目分类标题
                            {
                                if (csxmflb.DataType == EnumDataType.Datatype_Flbui)
                                {
                                    csxmflb.DicData.TryGetValue("Guid", out string fbbh);
                                    // Every child of a category becomes a row here, with no Sbbwi
                                    // filter, unlike the bill import in ImportQingDanDezj.
                                    foreach (QingBiaoData csxmflc in csxmflb.Children)
                                    {
                                        {
                                            DataRow dr = myTable.NewRow();
                                            // As for bill items, a missing Guid is generated and
                                            // stored in the measure item's own DicData before the
                                            // row is filled.
                                            addGIUIDIfMissing(csxmflc);
                                            if (lstDataFields.ContainsKey(QingBiaoData.Key_RcjCount))
                                            {
                                                csxmflc.DicData[QingBiaoData.Key_RcjCount] = csxmflc.ListRcj.Count.ToString();
                                            }
                                            ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, csxmflc.DicData, dr, lstDbFieldTypes);
                                            // For Lb 1 the row is keyed to the project record, so
                                            // rows from several Lb 1 units would share the same
                                            // gc_id.
                                            dr["gc_id"] = tbXm.Xmxx.Bh;
                                            dr["gc_mc"] = tbXm.Xmxx.Mc;
                                            dr[QingBiaoData.Key_DataBh] = csxmflb.Bh;
                                            if (hasGCLBField)
                                            {
                                                // The unit's Lb is stored as text, for example "1",
                                                // whenever the GCLBField column exists.
                                                dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                            }
                                            dr[QingBiaoData.Key_DataType] = fbbh;
                                            myTable.Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                            break;
                        // Lb 2 and 3 share one branch and differ from Lb 1 only in taking gc_id
                        // and gc_mc from the unit.
                        case 2:
                        case 3:
                            foreach (QingBiaoData csxmflb in gc.ListCsxm)//措施项目分类标题
                            {
                                if (csxmflb.DataType == EnumDataType.Datatype_Flbui)
                                {
                                    csxmflb.DicData.TryGetValue("Guid", out string fbbh);
                                    foreach (QingBiaoData csxmflc in csxmflb.Children)
                                    {
                                        {
                                            DataRow dr = myTable.NewRow();
                                            addGIUIDIfMissing(csxmflc);
                                            if (lstDataFields.ContainsKey(QingBiaoData.Key_RcjCount))
                                            {
                                                csxmflc.DicData[QingBiaoData.Key_RcjCount] = csxmflc.ListRcj.Count.ToString();
                                            }
                                            ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, csxmflc.DicData, dr, lstDbFieldTypes);
                                            dr["gc_id"] = gc.Bh;
                                            dr["gc_mc"] = gc.Mc;
                                            dr[QingBiaoData.Key_DataBh] = csxmflb.Bh;
                                            if (hasGCLBField)
                                            {
                                                dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                            }
                                            dr[QingBiaoData.Key_DataType] = fbbh;
                                            myTable.Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // One save for every unit at the end. This importer neither batches nor brackets units
            // with InitialDwgc and DeleteData.
            db.ExecDBSaveTable(myTable);
        }

        /// <summary>
        /// 导入单价措施费De数据，重算后
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportDanJiaCsDercj(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBh))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBh, "");
            }
            // DataBhDe is required here because each rcj row records the Bh of the measure item it
            // belongs to.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBhDe))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBhDe, "");
            }
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataType))
            {
                lstDataFields.Add(QingBiaoData.Key_DataType, "");
            }

            bool hasGCLBField = ele.HasAttribute("GCLBField");

            if (hasGCLBField)
            {
                // The GCLBField column is enabled the same way as in ImportDanJiaCsDezj, and rows
                // get the unit's Lb when it exists.
                lstStaticFields.Add(QingBiaoData.Key_GclbField, "");

            }

            Dictionary<string, bool> lstDbFieldTypes;
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            // fbglr is shared across every unit and category but is reassigned before each row, so
            // it only ever carries the current measure item's Guid.
            string fbglr = "";
            // The batch counter runs across all Lb 1, 2 and 3 units together.
            int iSaveNum = 0;
            foreach (Dwgc gc in tbXm.gGcList)
            {
                //获得工程量 de数据
                if (getGcLbData(hasGCLBField, ele).Contains(gc.Lb.ToString()))
                {
                    // As in ImportDanJiaCsDezj, Lb 1 rows are keyed to the project (Xmxx) while Lb
                    // 2 and 3 rows are keyed to the unit; any other Lb adds nothing.
                    switch (gc.Lb)
                    {
                        case 1:
                            foreach (QingBiaoData csxmflb in gc.ListCsxm)//措施项目分类标题
                            {
                                if (csxmflb.DataType == EnumDataType.Datatype_Flbui)
                                {

                                    // Categories without an Sbbwi child are skipped; otherwise all
                                    // children, of any type, contribute one row per ListRcj entry.
                                    if (csxmflb.Children.Any(p => p.DataType == EnumDataType.Datatype_Sbbwi))
                                    {
                                        //有清单头数据
                                        foreach (QingBiaoData csxmflc in csxmflb.Children)
                                        {
                                            csxmflc.DicData.TryGetValue("Guid", out string fbbh);

                                            foreach (QingBiaoData rcj in csxmflc.ListRcj)
                                            {
                                                // No Guid is generated here, so a measure item
                                                // without one leaves both fbglr and fbbh null.
                                                csxmflc.DicData.TryGetValue("Guid", out fbglr);
                                                iSaveNum++;
                                                DataRow dr = myTable.NewRow();
                                                ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, rcj.DicData, dr, lstDbFieldTypes);
                                                dr["gc_id"] = tbXm.Xmxx.Bh;
                                                dr["gc_mc"] = tbXm.Xmxx.Mc;
                                                dr[QingBiaoData.Key_DataBh] = csxmflb.Bh;
                                                dr[QingBiaoData.Key_DataBhDe] = csxmflc.Bh;
                                                if (myTable.Columns.Contains(QingBiaoData.Key_FlbBbh))
                                                {
                                                    dr[QingBiaoData.Key_FlbBbh] = fbglr;
                                                }
                                                if (hasGCLBField)
                                                {
                                                    dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                                }
                                                dr[QingBiaoData.Key_DataType] = fbbh;
                                                myTable.Rows.Add(dr);

                                                // Uses the same batch rule as ImportQingDanDercj:
                                                // 200000 unless the project's Key_Save_Record_Num
                                                // supplies another value, with a save and Rows.Clear
                                                // when the counter reaches it.
                                                int iImport = 200000;
                                                if (tbXm.Xmxx.DicData.ContainsKey(QingBiaoData.Key_Save_Record_Num))
                                                {
                                                    iImport = Convert.ToInt32(tbXm.Xmxx.DicData[QingBiaoData.Key_Save_Record_Num]);
                                                }

                                                if (iSaveNum == iImport)
                                                {
                                                    iSaveNum = 0;
                                                    db.ExecDBSaveTable(myTable);
                                                    myTable.Rows.Clear();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            foreach (QingBiaoData csxmflb in gc.ListCsxm)//措施项目分类标题
                            {
                                if (csxmflb.DataType == EnumDataType.Datatype_Flbui)
                                {
                                    if (csxmflb.Children.Any(p => p.DataType == EnumDataType.Datatype_Sbbwi))
                                    {
                                        //有清单头数据
                                        foreach (QingBiaoData csxmflc in csxmflb.Children)
                                        {
                                            csxmflc.DicData.TryGetValue("Guid", out string fbbh);

                                            foreach (QingBiaoData rcj in csxmflc.ListRcj)
                                            {
                                                csxmflc.DicData.TryGetValue("Guid", out fbglr);
                                                iSaveNum++;
                                                DataRow dr = myTable.NewRow();
                                                ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, rcj.DicData, dr, lstDbFieldTypes);
                                                // The unit's own number and name are used for Lb 2
                                                // and 3, the only difference from the Lb 1 branch
                                                // above.
                                                dr["gc_id"] = gc.Bh;
                                                dr["gc_mc"] = gc.Mc;
                                                dr[QingBiaoData.Key_DataBh] = csxmflb.Bh;
                                                dr[QingBiaoData.Key_DataBhDe] = csxmflc.Bh;
                                                if (myTable.Columns.Contains(QingBiaoData.Key_FlbBbh))
                                                {
                                                    dr[QingBiaoData.Key_FlbBbh] = fbglr;
                                                }
                                                if (hasGCLBField)
                                                {
                                                    dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                                }
                                                dr[QingBiaoData.Key_DataType] = fbbh;
                                                myTable.Rows.Add(dr);

                                                int iImport = 200000;
                                                if (tbXm.Xmxx.DicData.ContainsKey(QingBiaoData.Key_Save_Record_Num))
                                                {
                                                    iImport = Convert.ToInt32(tbXm.Xmxx.DicData[QingBiaoData.Key_Save_Record_Num]);
                                                }

                                                if (iSaveNum == iImport)
                                                {
                                                    iSaveNum = 0;
                                                    db.ExecDBSaveTable(myTable);
                                                    myTable.Rows.Clear();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Writes the rows left over after the last batch save, which may be none.
            db.ExecDBSaveTable(myTable);
        }

        /// <summary>
        /// 导入二级费用汇总明细表
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportRcjhzMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            // Only DataType is added, because child rows use it to point at their parent's Guid;
            // parent rows get no explicit DataType.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataType))
            {
                lstDataFields.Add(QingBiaoData.Key_DataType, "");
            }

            Dictionary<string, bool> lstDbFieldTypes;
            // The GCLBField attribute is read before the table is generated, so the optional
            // column is part of the table from the start.
            bool hasGCLBField = ele.HasAttribute("GCLBField");
            if (hasGCLBField)
            {
                lstStaticFields.Add(QingBiaoData.Key_GclbField, "");
            }
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            // TableType is found by scanning the element's attributes and taking the first match.
            // It stays null, not an empty string, when the attribute is absent, and it is only
            // used for Lb 1 units.
            string type = null;
            foreach (XmlAttribute item in ele.Attributes)
            {
                if (item.Name == "TableType")
                {
                    type = item.Value;
                    break;
                }
            }

            // Counts child rows only, across all units, toward the configurable batch size.
            int iSaveNum = 0;

            foreach (Dwgc gc in tbXm.gGcList)
            {
                // The list of Lb values to import is fetched again for each unit.
                List<string> ls = getGcLbData(hasGCLBField, ele);
                // Here InitialDwgc and DeleteData run for every unit when isByDwgc is set,
                // including units whose Lb is not in the list.
                if (tbXm.isByDwgc)
                {
#pragma warning disable CS0612 // 类型或成员已过时
                    DataOperate.InitialDwgc(gc);
#pragma warning restore CS0612 // 类型或成员已过时
                }
                if (ls.Contains(gc.Lb.ToString()))
                {
                    // Lb 2 and 3 use this list whole; only Lb 1 replaces it with the filtered
                    // result below.
                    List<QingBiaoData> listdbfs = gc.ListRcjhzMx;
                    switch (gc.Lb)
                    {
                        case 1:
                            // getFilterData receives the TableType value and the unit and returns
                            // the summary rows kept for this table. This lets tb_jhzhzmx and
                            // tb_richgcjhzmx keep different rows for the same unit.
                            listdbfs = getFilterData(type, gc, listdbfs);
                            foreach (QingBiaoData fbfx in listdbfs)
                            {
                                {
                                    DataRow dr = myTable.NewRow();
                                    // The parent gets a Guid, generated and stored in fbfx.DicData
                                    // if missing, before its children are read. The TryGetValue
                                    // below therefore always finds one, and every child's
                                    // Key_DataType holds its parent's Guid.
                                    addGIUIDIfMissing(fbfx);
                                    ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, fbfx.DicData, dr, lstDbFieldTypes);
                                    dr["gc_id"] = tbXm.Xmxx.Bh;
                                    dr["gc_mc"] = tbXm.Xmxx.Mc;
                                    if (hasGCLBField)
                                    {
                                        dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                    }
                                    // Parent rows are added without moving iSaveNum. With a batch
                                    // size of 2 and one parent with 2 children, the save after the
                                    // second child writes 3 rows.
                                    myTable.Rows.Add(dr);
                                    foreach (QingBiaoData child in fbfx.Children)
                                    {
                                        // The parent's Guid is read once per child; its value does
                                        // not change inside this loop.
                                        fbfx.DicData.TryGetValue("Guid", out string fbbh);
                                        iSaveNum++;
                                        dr = myTable.NewRow();
                                        ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, child.DicData, dr, lstDbFieldTypes);
                                        dr["gc_id"] = tbXm.Xmxx.Bh;
                                        dr["gc_mc"] = tbXm.Xmxx.Mc;
                                        if (hasGCLBField)
                                        {
                                            dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                        }
                                        dr[QingBiaoData.Key_DataType] = fbbh;
                                        myTable.Rows.Add(dr);
                                        // Same batch rule as the other rcj importers: 200000
                                        // unless Key_Save_Record_Num supplies a number.
                                        int iImport = 200000;
                                        if (tbXm.Xmxx.DicData.ContainsKey(QingBiaoData.Key_Save_Record_Num))
                                        {
                                            iImport = Convert.ToInt32(tbXm.Xmxx.DicData[QingBiaoData.Key_Save_Record_Num]);
                                        }

                                        if (iSaveNum == iImport)
                                        {
                                            iSaveNum = 0;
                                            db.ExecDBSaveTable(myTable);
                                            myTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                        case 3:
                            // Lb 2 and 3 repeat the Lb 1 logic over the unfiltered list, with the
                            // unit's number and name in gc_id and gc_mc.
                            foreach (QingBiaoData fbfx in listdbfs)
                            {
                                {
                                    DataRow dr = myTable.NewRow();
                                    addGIUIDIfMissing(fbfx);
                                    ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, fbfx.DicData, dr, lstDbFieldTypes);
                                    dr["gc_id"] = gc.Bh;
                                    dr["gc_mc"] = gc.Mc;
                                    if (hasGCLBField)
                                    {
                                        dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                    }
                                    myTable.Rows.Add(dr);
                                    foreach (QingBiaoData child in fbfx.Children)
                                    {
                                        fbfx.DicData.TryGetValue("Guid", out string fbbh);
                                        iSaveNum++;
                                        dr = myTable.NewRow();
                                        ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, child.DicData, dr, lstDbFieldTypes);
                                        dr["gc_id"] = gc.Bh;
                                        dr["gc_mc"] = gc.Mc;
                                        if (hasGCLBField)
                                        {
                                            dr[QingBiaoData.Key_GclbField] = gc.Lb.ToString();
                                        }
                                        dr[QingBiaoData.Key_DataType] = fbbh;
                                        myTable.Rows.Add(dr);
                                        int iImport = 200000;
                                        if (tbXm.Xmxx.DicData.ContainsKey(QingBiaoData.Key_Save_Record_Num))
                                        {
                                            iImport = Convert.ToInt32(tbXm.Xmxx.DicData[QingBiaoData.Key_Save_Record_Num]);
                                        }

                                        if (iSaveNum == iImport)
                                        {
                                            iSaveNum = 0;
                                            db.ExecDBSaveTable(myTable);
                                            myTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                // DeleteData runs after this unit's rows have been built, whether or not the unit
                // was imported.
                if (tbXm.isByDwgc)
                {
#pragma warning disable CS0612 // 类型或成员已过时
                    DataOperate.DeleteData(gc);
#pragma warning restore CS0612 // 类型或成员已过时
                }
            }
            // Saves the rows left after the last batch, including any parent rows added since
            // then.
            db.ExecDBSaveTable(myTable);
        }

        /// <summary>
        /// 导入组价信息
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportJiJiaCx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            // No extra keys are added, so the table's columns come only from the static fields and
            // the element's configured fields.
            Dictionary<string, bool> lstDbFieldTypes;
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            foreach (Dwgc gc in tbXm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    // An entry with no children adds no row, even though its own data is used only
                    // through its children.
                    foreach (QingBiaoData jjcx in gc.ListJjcx)
                    {
                        foreach (QingBiaoData item in jjcx.Children)
                        {
                            DataRow dr = myTable.NewRow();
                            // The parent entry's data fills the configured fields first, with an
                            // empty static set. The second call then applies the static fields and
                            // the child's data, which can replace columns the parent already
                            // filled, depending on how SetFieldValues treats keys the child lacks.
                            ImportDataHelper.SetFieldValues(new Dictionary<string, string>(), lstDataFields, jjcx.DicData, dr, lstDbFieldTypes);
                            ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, item.DicData, dr, lstDbFieldTypes);
                            dr["gc_id"] = gc.Bh;
                            dr["gc_mc"] = gc.Mc;
                            myTable.Rows.Add(dr);
                        }
                    }
                }
            }
            // One save at the end with no batching, regardless of how many rows were built.
            db.ExecDBSaveTable(myTable);
        }


        /// <summary>
        /// 导入清单De 数量偏差_汇总表
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportQingDanDeQfMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            // DataBh and DataBhDe are ensured, but DataType is neither added nor written by this
            // importer.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBh))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBh, "");
            }
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBhDe))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBhDe, "");
            }

            Dictionary<string, bool> lstDbFieldTypes;
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            // The batch counter is shared across all Lb 3 units.
            int iSaveNum = 0;
            foreach (Dwgc gc in tbXm.gGcList)
            {
                // 取得工程量de数据
                if (gc.Lb == 3)
                {
                    // As in the other bill importers, isByDwgc brackets each Lb 3 unit with
                    // InitialDwgc before its lists are read and DeleteData after.
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    string fbglr = "";
                    foreach (QingBiaoData fbfx in gc.ListFbfx)
                    {
                        if (fbfx.DataType == EnumDataType.Datatype_Flbui)
                        {
                            // Categories without an Sbbwi child are skipped; otherwise every child
                            // is checked for QingFrom entries.
                            if (fbfx.Children.Any(p => p.DataType == EnumDataType.Datatype_Sbbwi))
                            {
                                //有清单头数据
                                foreach (QingBiaoData zhb in fbfx.Children)
                                {
                                    // Rows come only from a bill item's OtherChildren of type
                                    // QingFrom; ListRcj is not used in this importer.
                                    foreach (QingBiaoData rcj in zhb.OtherChildren.Where(p => p.DataType == EnumDataType.Datatype_QingFrom))
                                    {
                                        // fbglr takes the bill item's Guid, which is written to
                                        // FlbBbh only when the table has that column.
                                        zhb.DicData.TryGetValue("Guid", out fbglr);
                                        iSaveNum++;
                                        DataRow dr = myTable.NewRow();
                                        ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, rcj.DicData, dr, lstDbFieldTypes);
                                        dr["gc_id"] = gc.Bh;
                                        dr["gc_mc"] = gc.Mc;
                                        dr[QingBiaoData.Key_DataBh] = fbfx.Bh;
                                        dr[QingBiaoData.Key_DataBhDe] = zhb.Bh;
                                        if (myTable.Columns.Contains(QingBiaoData.Key_FlbBbh))
                                        {
                                            dr[QingBiaoData.Key_FlbBbh] = fbglr;
                                        }
                                        myTable.Rows.Add(dr);

                                        // The batch size here is fixed at 200000 and
                                        // Key_Save_Record_Num is not consulted. Because the
                                        // counter runs across units, 150000 rows in one unit and
                                        // 60000 in the next trigger a save partway through the
                                        // second unit.
                                        if (iSaveNum == 200000)
                                        {
                                            iSaveNum = 0;
                                            db.ExecDBSaveTable(myTable);
                                            myTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }

            // Saves the rows added since the last batch.
            db.ExecDBSaveTable(myTable);
        }


        /// <summary>
        /// 导入单价措施费De数量偏差表
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tbXm"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <param name="danWeiName"></param>
        /// <param name="ele"></param>
        protected virtual void ImportDanJiaCsDeQfMx(DBHelper db, XmData tbXm, string biaoDuanGuid, string danWeiGuid, string danWeiName, XmlElement ele)
        {
            //所有静态字段
            Dictionary<string, string> lstStaticFields = GetStaticFields(biaoDuanGuid, danWeiGuid, danWeiName);
            //查找数据字段
            Dictionary<string, string> lstDataFields = GetQueryFields(ele);

            // The same two Bh link columns are ensured as in ImportQingDanDeQfMx.
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBh))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBh, "");
            }
            if (!lstDataFields.ContainsKey(QingBiaoData.Key_DataBhDe))
            {
                lstDataFields.Add(QingBiaoData.Key_DataBhDe, "");
            }

            Dictionary<string, bool> lstDbFieldTypes;
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, lstStaticFields, lstDataFields, ele.Name, out lstDbFieldTypes);

            // Counter for the fixed batch size below, shared across units.
            int iSaveNum = 0;
            foreach (Dwgc gc in tbXm.gGcList)
            {
                // 取得工程量de数据
                if (gc.Lb == 3)
                {
                    // Only Lb 3 units are read and rows use the unit's own gc_id, unlike
                    // ImportDanJiaCsDezj, which also handles Lb 1 and 2.
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.InitialDwgc(gc);
                    }
                    string fbglr = "";
                    // Walks the measure list gc.ListCsxm in place of ListFbfx; fbfx here is a
                    // measure category.
                    foreach (QingBiaoData fbfx in gc.ListCsxm)
                    {
                        if (fbfx.DataType == EnumDataType.Datatype_Flbui)
                        {
                            if (fbfx.Children.Any(p => p.DataType == EnumDataType.Datatype_Sbbwi))
                            {
                                //有清单头数据
                                foreach (QingBiaoData zhb in fbfx.Children)
                                {
                                    // As in the bill version, only OtherChildren of type QingFrom
                                    // produce rows.
                                    foreach (QingBiaoData rcj in zhb.OtherChildren.Where(p => p.DataType == EnumDataType.Datatype_QingFrom))
                                    {
                                        zhb.DicData.TryGetValue("Guid", out fbglr);
                                        iSaveNum++;
                                        DataRow dr = myTable.NewRow();
                                        ImportDataHelper.SetFieldValues(lstStaticFields, lstDataFields, rcj.DicData, dr, lstDbFieldTypes);
                                        dr["gc_id"] = gc.Bh;
                                        dr["gc_mc"] = gc.Mc;
                                        dr[QingBiaoData.Key_DataBh] = fbfx.Bh;
                                        dr[QingBiaoData.Key_DataBhDe] = zhb.Bh;
                                        if (myTable.Columns.Contains(QingBiaoData.Key_FlbBbh))
                                        {
                                            dr[QingBiaoData.Key_FlbBbh] = fbglr;
                                        }
                                        myTable.Rows.Add(dr);

                                        // Fixed batch of 200000, independent of
                                        // Key_Save_Record_Num.
                                        if (iSaveNum == 200000)
                                        {
                                            iSaveNum = 0;
                                            db.ExecDBSaveTable(myTable);
                                            myTable.Rows.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (tbXm.isByDwgc)//是否已dwgc为单位 初始化
                    {
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            // Writes the remaining rows.
            db.ExecDBSaveTable(myTable);
        }

        /// <summary>
        /// Adds a new random Guid under "Guid" only when the key is missing; an existing entry,
        /// even an empty string, is kept. The change is made on the source object, so it lasts for
        /// any later importer or check run over the same XmData.
        /// </summary>
        private void addGIUIDIfMissing(QingBiaoData data)
        {
            if (!data.DicData.ContainsKey("Guid"))
            {
                data.DicData.Add("Guid", Guid.NewGuid().ToString());
            }
        }

        /// <summary>
        /// 保存导完数据时候的属性检查
        /// </summary>
        /// <returns></returns>
        public override  string CheckData(XmData tbXm)
        {
            // Joins the CheckDataBase result, run with folder_config and the "clearflags=重置属性"
            // argument, to CheckZbData's result with a blank line between them, then trims CR and
            // LF from both ends. Because CheckZbData returns "", a result "A" stays "A", and two
            // empty results give "" rather than a bare separator.
            return (CheckDataBase.GetInstance().Check(tbXm, folder_config, "clearflags=重置属性") + "\r\n\r\n" + CheckZbData(tbXm)).Trim(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Returns an empty string, so it adds nothing to the text CheckData returns.
        /// </summary>
        private string CheckZbData(XmData o)
        {
            return "";
        }

        
        /// <summary>
        /// 保存投标人记录
        /// </summary>
        /// <param name="db"></param>
        /// <param name="holddata"></param>
        public override void ImportQingBiaoRecord(DBHelper db, List<ErrorRecord> lstErrorRecord, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, bool holddata = false)
        {
            // Unless holddata is set, the pair's existing rows in tb_gcfbfxbx are deleted first,
            // so the new list replaces them; with holddata true the new records are appended to
            // what is stored.
            if (!holddata)
            {
                List<DbParameter> parameters = new List<DbParameter>()
                {
                    db.CreateDbParameter("@BiaoDuanGuid", BiaoDuanGuid, ParameterDirection.Input),
                    db.CreateDbParameter("@DanWeiGuid", DanWeiGuid, ParameterDirection.Input)
                };
                // Deletes directly, without the count check DeleteRecord does first.
                db.ExecuteNonQuery("delete from tb_gcfbfxbx where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid", parameters, CommandType.Text, null);
            }

            // A null list returns after the delete, so with holddata false the call just clears
            // the stored records. An empty list goes on and saves a table with no rows.
            if (lstErrorRecord == null)
            {
                return;
            }
            // allkey2 names the columns generated for tb_gcfbfxbx, and the loop below fills each
            // of them by name.
            string[] allkey2 = { "Guid", "BiaoDuanGuid", "DanWeiGuid", "DanWeiName", "gc_id", "gc_mc", "DataXh", "DataBh", "DataMc", "Summary", "StrError", "StrRight", "SubValue", "ErrorCode", "CheckType", "NumA", "NumB", "isOK", "bz", "bz2" };

            Dictionary<string, bool> dbType;
            // This overload builds the table from a fixed column list rather than from an XML
            // element, returning the type map in dbType, which is not used afterwards.
            var myTable = ImportDataHelper.GenerateTableFromXmlConfig(db, allkey2, "tb_gcfbfxbx", out dbType);
            foreach (var item in lstErrorRecord)
            {
                var row=myTable.NewRow();
                // Each record gets a new Guid. The other columns are copied field by field from
                // the ErrorRecord and tagged with the section, unit and name passed in.
                row["Guid"] = Guid.NewGuid();
                row["BiaoDuanGuid"] = BiaoDuanGuid;
                row["DanWeiGuid"] = DanWeiGuid;
                row["DanWeiName"] = DanWeiName;
                row["gc_id"] = item.GcBh;
                row["gc_mc"] = item.GcMc;
                row["DataXh"] = item.DataXh;
                row["DataBh"] = item.DataBh;
                row["DataMc"] = item.DataMc;
                row["Summary"] = item.Summary;
                row["StrError"] = item.StrError;
                row["StrRight"] = item.StrRight;
                row["SubValue"] = item.SubValue;
                row["ErrorCode"] = item.ErrorCode;
                row["CheckType"] = item.CheckType;
                row["NumA"] = item.NumA;
                row["NumB"] = item.NumB;
                row["isOK"] = item.isOK;
                row["bz"] = item.Bz;
                row["bz2"] = item.Bz2;
                myTable.Rows.Add(row);
            }

            // All records are saved in one call with no batching.
            db.ExecDBSaveTable(myTable);


        }

        /// <summary>
        /// Creates a new CheckDataSoftNum on every call and returns its result text unchanged.
        /// </summary>
        public override string ExternCheckQDExt(string area, string fileType, string zbPath, string tbPath, string kzjPath, string projectType, string biaoDuanType, string dqinfo, XmData myXm)
        {
            // Every argument is forwarded in the same order, with folder_config and Log added so
            // the checker reads the same configuration folder and writes to the same log.
            Alvorio.ImportDB.CheckDataSoftNum checker = new Alvorio.ImportDB.CheckDataSoftNum();
            return checker.ExternCheckQDExt(area, fileType, zbPath, tbPath, kzjPath, projectType, biaoDuanType, dqinfo, myXm, folder_config, Log);
        }
    }
}
