/*
 * Moves spreadsheet data into and out of an OLE DB project database for one bid section and unit
 * project, overriding the base converter's hooks. ImportTable walks the rows of a sheet table
 * whose FF column holds a row type or level. It inserts most rows through a parameterised command
 * built from the header mapping; for certain target tables and row types it instead writes a
 * measure item or updates prices on existing bill rows. GetProjectData reads the same mapping back
 * as a UNION query, ClearData deletes a unit project's rows, and SaveBinFile stores a file's bytes
 * in two attachment tables. Hierarchical item codes are rebuilt from the bt1–bt4 fields, which
 * carry each level's code from row to row, so parent rows must come before their children.
 */
using System;
using AlvorioExcelConverter.Bizlogic;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;
using System.IO;

namespace ObraVan
{
    public class ConvertContext : AlvorioExcelConverter.Bizlogic.ConvertContext
    {
        /// <summary>
        /// Codes of the latest rows at levels 0 to 3 (FF "0" to "3"). Getval and Getval2 set them,
        /// and later rows read them to build their parent prefix. They persist across calls on the
        /// same instance.
        /// </summary>
        string bt1 = "";
        string bt2 = "";
        string bt3 = "";
        string bt4 = "";
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConvertContext()
        { }

        public ConvertContext(string dq)
            : base(dq)
        { }
        #endregion

        /// <summary>
        /// Writes the file at FilePath into Frame_AttachStorage and QingDan_ZTB_Pdffile, replacing
        /// any earlier row with the same key. Each table uses its own DB object, closed after its
        /// insert, and the file is read from disk once per table.
        /// </summary>
        public override void SaveBinFile(string TableGuid, string FilePath, string Name)
        {
            // The delete below removes only rows whose ContentType is null. Quotes in the guid and
            // name are doubled by SqlText.
            DB db = new DB(Common.GetConnStr(AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.CurrentProjectFilePath, ""), DB.ProviderType.OLEDB);
            //先删除原记录
            db.ExecuteNonQuery("delete from Frame_AttachStorage where AttachGuid='" + SqlText(TableGuid) + "' and AttachFileName='" + SqlText(Name) + "' and ContentType IS Null");

            //数据文件
            string strsql = "insert into Frame_AttachStorage(AttachGuid,AttachFileName,Content,CliengTag)values(@AttachGuid,@AttachFileName,@Content,@CliengTag)";
            string pdfFileName = FilePath.Substring(FilePath.LastIndexOf("\\"));
            pdfFileName = pdfFileName.Substring(0, pdfFileName.LastIndexOf(".")) ;
            // OleDb binds parameters by position rather than by name, so the four Add calls must
            // follow the column order of the insert text.
            OleDbCommand objcmd = new OleDbCommand(strsql, db.connection_oledb);
            objcmd.Parameters.Add(new OleDbParameter("AttachGuid", TableGuid));
            objcmd.Parameters.Add(new OleDbParameter("AttachFileName", Name));
            objcmd.Parameters.Add(new OleDbParameter("Content", File.ReadAllBytes(FilePath)));
            // CliengTag receives the full source path, not just the file name.
            objcmd.Parameters.Add(new OleDbParameter("CliengTag", FilePath));
            objcmd.ExecuteNonQuery();
            db.CloseConn();

            // The second table gets the same bytes and path under TableGuid and DanWeiGCName,
            // after the same delete-then-insert step.
            DB db1 = new DB(Common.GetConnStr(AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.CurrentProjectFilePath, ""), DB.ProviderType.OLEDB);
            //先删除原记录
            db1.ExecuteNonQuery("delete from QingDan_ZTB_Pdffile where TableGuid='" + SqlText(TableGuid) + "' and DanWeiGCName='" + SqlText(Name) + "' ");

            //数据文件
            string strsql1 = "insert into QingDan_ZTB_Pdffile(TableGuid,DanWeiGCName,BinFile,PdfPath)values(@TableGuid,@DanWeiGCName,@BinFile,@PdfPath)";
            string eventFileName = FilePath.Substring(FilePath.LastIndexOf("\\"));
            pdfFileName = pdfFileName.Substring(0, eventFileName.LastIndexOf("."));
            OleDbCommand objcmd1 = new OleDbCommand(strsql1, db1.connection_oledb);
            objcmd1.Parameters.Add(new OleDbParameter("TableGuid", TableGuid));
            objcmd1.Parameters.Add(new OleDbParameter("DanWeiGCName", Name));
            objcmd1.Parameters.Add(new OleDbParameter("BinFile", File.ReadAllBytes(FilePath)));
            objcmd1.Parameters.Add(new OleDbParameter("PdfPath", FilePath));
            objcmd1.ExecuteNonQuery();
            db1.CloseConn();
        }




        /// <summary>
        /// TableName is a comma list whose entries may be "source:target"; only the part after the
        /// colon names the table to clear, and an empty part is skipped. Example:
        /// "Sheet1:TblA,TblB" deletes from TblA and TblB. Rows match when DanWeiGCName equals the
        /// DanWeiGCNo argument, and a non-empty where is appended verbatim after "and".
        /// </summary>
        public override void ClearData(string TableName, string DanWeiGCNo, string where)
        {

            DB db = new DB(Common.GetConnStr(base.CurrentProjectFilePath, ""), DB.ProviderType.OLEDB);



            foreach (string s in TableName.Split(','))
            {
                string FromNameT = "";
                if (s.Split(':').Length > 1)
                {
                    FromNameT = s.Split(':')[1];
                }
                else
                    FromNameT = s;

                if (string.IsNullOrEmpty(FromNameT)) continue;


                string strsql = "DELETE FROM  " + FromNameT + " Where DanWeiGCName = '" + SqlText(DanWeiGCNo) + "'";
                if (!string.IsNullOrEmpty(where))
                    strsql += " and " + where;
                db.ExecuteNonQuery(strsql);
            }
            db.CloseConn();
        }
        /// <summary>
        /// Builds one SELECT per TableName entry and joins them with UNION, so every branch must
        /// yield the same aliased column list, which HeaderTbl supplies. Each header FieldName is a
        /// comma list with one source column per table position. Numeric columns (Fieldtype "1")
        /// are normalised in the returned view.
        /// </summary>
        public override DataView GetProjectData(string TableName, string where, DataTable HeaderTbl, string DanWeiGCNo)
        {
            DB db = new DB(AlvorioExcelConverter.Bizlogic.Common.GetConnStr(AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.CurrentProjectFilePath, ""), DB.ProviderType.OLEDB);
            // Collects the FieldNames of numeric columns, each once, for the normalisation pass
            // after the query.
            ArrayList headerList = new ArrayList();
            string strsql = "";


            string[] tableNames = TableName.Split(',');
            for (int ise = 0; ise < tableNames.Length; ise++)
            {
                string s = tableNames[ise];

                string FromNameT = "";
                if (s.Split(':').Length > 1)
                {

                    FromNameT = s.Split(':')[1];
                }
                else
                    FromNameT = s;
                // Every table after the first starts a new UNION branch, and the filters below are
                // repeated inside each branch.
                if (!string.IsNullOrEmpty(strsql))
                    strsql += " union ";
                string strTable = "";


                foreach (DataRow dr in HeaderTbl.Rows)
                {
                    string destFieldName = dr["FieldName"].ToString();

                    if (dr["Fieldtype"].ToString() == "1")
                    {
                        if (!string.IsNullOrEmpty(destFieldName) && !headerList.Contains(destFieldName))
                            headerList.Add(destFieldName);
                    }
                    if (string.IsNullOrEmpty(destFieldName)) continue;
                    string[] destArr = destFieldName.Split(',');
                    // Example with two tables: FieldName "Qty" gives "Qty" in the first branch and
                    // "'' as Qty" in the second. FieldName "A,B" gives "A as A_B", then "B as
                    // A_B". The Equals test catches a FieldName without commas, which needs no
                    // alias.
                    if (ise < destArr.Length && !string.IsNullOrEmpty(destArr[ise]))
                    {
                        if (destFieldName.Equals(destArr[ise]))
                            strTable += destFieldName + ",";
                        else
                            strTable += destArr[ise]+" as "+ destFieldName.Replace(",","_") + ",";
                    }
                    else
                    {
                        strTable += "'' as " + destFieldName.Replace(",", "_") + ",";
                    }
                }
                strTable = strTable.TrimEnd(',');
                strsql += "select " + strTable + " from  " + FromNameT;

                // Each key is matched both by value and by length, so the stored text must have
                // exactly the argument's length. BiaoDuanGuid, DanWeiGuid and SysType are
                // inherited members.
                strsql += " where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and len(BiaoDuanGuid)=" + BiaoDuanGuid.Length;
                if (SysType == "2")
                {
                    strsql += " and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and len(DanWeiGuid)=" + DanWeiGuid.Length;
                }
                strsql += " and DanWeiGCName='" + SqlText(DanWeiGCNo) + "' and len(DanWeiGCName)=" + DanWeiGCNo.Length;
                if (!string.IsNullOrEmpty(where))
                    strsql += " and " + where;
                // ORDER BY is added only for a single table; with several tables the UNION result
                // gets no explicit ordering.
                if (tableNames.Length == 1)
                {
                    strsql += " Order by  Row_ID ";
                }
            }
            DataView dv = db.ExecuteDataView(strsql);
            // Each numeric column is looked up by its alias, with commas turned into underscores.
            // Text that fails to parse as a decimal in the current culture, or that equals zero,
            // becomes 0; any other value becomes its decimal string. Example: "" and "0.00" become
            // 0, and "12.50" stays "12.50".
            foreach (DataRowView drv in dv)
            {
                foreach (string header in headerList)
                {
                    string s = header.Replace(",", "_");
                    decimal dp = new decimal(0);
                    if (!decimal.TryParse(drv[s].ToString(), out dp)) dp = 0;
                    if (dp == 0)
                        drv[s] = 0;
                    else
                        drv[s] = dp.ToString();
                }
            }
            db.CloseConn();
            return dv;
        }



        /// <summary>
        /// Imports the rows of dt into each table named in TableName and returns how many rows the
        /// general insert path wrote; rows handled by the measure-item or price-update branches are
        /// not counted. ErrorInfo gathers distinct exception messages, prefixed by the failure
        /// count. j counts value lookups that hit a missing dt column. An entry "Src:Dest" writes
        /// to Dest only the rows whose FF equals Src.
        /// </summary>
        public override int ImportTable(DataTable dt, DataTable HeaderTbl, string TableName, string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo, string DanWeiGCName, out string ErrorInfo, out   int j)
        {
            int n = 0;
            // Code of the latest measure-item or price row. It outlives that row and supplies
            // FRemark for later DEZJ rows with FF "2", and the @FB values when ProjectType is not
            // "1".
            string bhs = "";
            ErrorInfo = "";
            j = 0;
            int emsg = 0;

            DB db = new DB(AlvorioExcelConverter.Bizlogic.Common.GetConnStr(AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.CurrentProjectFilePath, ""), DB.ProviderType.OLEDB);

            for (int ise = 0; ise < TableName.Split(',').Length; ise++)
            {
                if (string.IsNullOrEmpty(TableName.Split(',')[ise])) continue;
                string dtname = TableName.Split(',')[ise];
                string FromNameT = "";
                if (dtname.Split(':').Length > 1)
                {
                    dtname = dtname.Split(':')[1];
                    FromNameT = TableName.Split(',')[ise].Split(':')[0];

                }


                DataView dvheader = HeaderTbl.DefaultView;
                // Drops header rows with an empty FieldName. The filter is reapplied on every
                // table pass, since the measure-item branch replaces it.
                dvheader.RowFilter = "FieldName is not null and FieldName<>''";
                string sql1 = "insert into " + dtname + "(";
                string s1 = "";
                string s = "";
                foreach (DataRowView dr in dvheader)
                {

                    string fn1 = dr["FieldName"].ToString();


                    string[] n1 = fn1.Split(',');


                    // A header with no target column at position ise is left out of this table's
                    // insert.
                    if (n1.Length <= ise || string.IsNullOrEmpty(n1[ise])) continue;
                    // getcol gives the suffix of the dt column, read as "F" + suffix; an empty
                    // suffix drops the header. The suffix's first character also decides how the
                    // row loop below produces the value.
                    string destCol = getcol(dt, dr);
                    if (destCol != "")
                    {
                        sql1 += n1[ise] + ",";
                        s1 += n1[ise] + ",";
                        s += "@F" + destCol + ",";
                    }
                }
                // The context columns close the list, and the value loop below identifies them by
                // their placeholder names.
                sql1 += "BiaoDuanGuid";
                s += "@BiaoDuanGuid";
                if (SysType == "2")
                {
                    sql1 += ",DanWeiGuid";
                    s += ",@DanWeiGuid";
                }
                sql1 += ",DanWeiGCNo";
                s += ",@DanWeiGCNo";
                sql1 += ",DanWeiGCName";
                s += ",@DanWeiGCName";
                sql1 = sql1 + ")values(" + s + ")";


                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql1, db.connection_oledb);
                string[] sarr = s.Split(',');

                foreach (DataRowView dr in dvheader)
                {

                    string fn1 = dr["FieldName"].ToString();


                    string[] n1 = fn1.Split(',');


                    if (n1.Length <= ise || string.IsNullOrEmpty(n1[ise])) continue;

                    string destCol = getcol(dt, dr);
                    // Each suffix gets at most one parameter, even when several headers map to it.
                    if (cmd.Parameters.Contains("@F" + destCol)) continue;
                    if (destCol != "")
                    {
                        // Headers with FieldType "1" bind as Decimal, which the value loop uses to
                        // turn unparseable text into 0.
                        if(dr["FieldType"].ToString()=="1")
                        cmd.Parameters.Add("@F" + destCol, OleDbType.Decimal);
                        else
                            cmd.Parameters.Add("@F" + destCol, OleDbType.VarChar);
                    }
                }

                // Context parameters are added after the field parameters, matching their place at
                // the end of the VALUES list.
                cmd.Parameters.Add("@BiaoDuanGuid", OleDbType.WChar);
                if (SysType == "2")
                    cmd.Parameters.Add("@DanWeiGuid", OleDbType.WChar);
                cmd.Parameters.Add("@DanWeiGCNo", OleDbType.WChar);
                cmd.Parameters.Add("@DanWeiGCName", OleDbType.WChar);
                // Skips rows with FF empty or "-1", and rows whose FF differs from the Src part of
                // a "Src:Dest" entry.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["FF"].ToString() == "-1" || dr["FF"].ToString() == "") continue;
                    if (!string.IsNullOrEmpty(FromNameT))
                    {
                        if (!dr["FF"].ToString().Equals(FromNameT)) continue;
                    }
                    // The textual FF label tested here is rewritten to "8" in dt itself, so later
                    // tests and later table passes see the numeric code.
                    if (dr["FF"].ToString() == "其他费用（不在工程造价内）")
                    {
                        dr["FF"] = "8";
                    }
                    // With ProjectType "1", a bill-item import sends rows with FF "2" or "4" to
                    // the matching measure-item table instead of the bill insert. These special
                    // branches test the whole TableName argument, so they apply only when it is a
                    // single plain table name.
                    if ((TableName == "PingBiao_TB_QingDanItem" || TableName == "PingBiao_ZB_QingDanItem") && (dr["FF"].ToString() == "2" || dr["FF"].ToString() == "4") && AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.ProjectType == "1")
                    {
                        // Only a positive column index is used; otherwise the code is empty.
                        int cc = GetColIndex("项目编码", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            bhs = dr["F" + cc].ToString();
                        else
                            bhs = "";

                        // Any earlier measure item with the same code is deleted first, so a
                        // re-import replaces it instead of adding a copy.
                        string sql = "";
                        string istr = "";
                        if (TableName == "PingBiao_ZB_QingDanItem")
                        {
                            sql = "delete * from PingBiao_ZB_MeasureItem where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGcNO='" + SqlText(DanWeiGCNo) + "' and DanWeiGCName='" + SqlText(DanWeiGCName) + "' and MeasureItemID='" + SqlText(bhs) + "'";
                            istr = "insert into  PingBiao_ZB_MeasureItem (OrderNum,MeasureItemID,MeasureItemName,Xmtz,Unit,Quantity,HJBHF,AQSGF,Zgj,GCType,SummaryFlag,BiaoDuanGuid,DanWeiGcNO,DanWeiGCName) values (";
                        }
                        else
                        {

                            sql = "delete * from PingBiao_TB_MeasureItem where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGcNO='" + SqlText(DanWeiGCNo) + "' and DanWeiGCName='" + SqlText(DanWeiGCName) + "'  and MeasureItemId='" + SqlText(bhs) + "'";
                            istr = "insert into  PingBiao_TB_MeasureItem (OrderNum,MeasureItemId,MeasureItemName,Xmtz,Unit,Quantity,ZongHeUnitPrice,ZongHeTotalPrice,Zgj,GCType,Parent_No,BiaoDuanGuid,DANWEIGCNO,DanWeiGuid,DanWeiGCName) values (";
                        }

                        // Measure-item values come from header rows with Row = 1, in view order,
                        // and must line up with the eleven columns before BiaoDuanGuid in istr.
                        // The filter stays on HeaderTbl.DefaultView, which GetColIndex also reads,
                        // until the next table pass resets it.
                        dvheader.RowFilter = "Row =1";

                        int k = 1;
                        foreach (DataRowView drv in dvheader)
                        {
                            string col2 = getcol(dt, drv);
                            // FieldType "0" values are quoted text and all other values go through
                            // SqlNumber. A header without a dt column contributes '' or 0, so the
                            // value count stays fixed.
                            if (drv["FieldType"].ToString() == "0")
                            {
                                if (col2 == "")
                                {
                                    istr += "''";
                                }
                                else
                                {
                                    istr += "'" + SqlText(dr["F" + col2]) + "'";
                                }
                            }
                            else
                            {
                                if (col2 == "")
                                {
                                    istr += "0";
                                }
                                else
                                    istr += SqlNumber(dr["F" + col2]);
                            }
                            // k counts header rows, so a comma is written between values but not
                            // after the last one.
                            if (k < dvheader.Count)
                                istr += ",";
                            k++;
                        }
                        istr += ",'" + SqlText(BiaoDuanGuid) + "'";
                        istr += ",'" + SqlText(DanWeiGCNo) + "'";
                        // Only the TB table has a DanWeiGuid column, so ZB inserts leave it out.
                        if (TableName != "PingBiao_ZB_QingDanItem")
                        {
                            istr += ",'" + SqlText(DanWeiGuid) + "'";
                        }
                        istr += ",'" + SqlText(DanWeiGCName) + "'";
                        istr += ")";
                        // The delete runs before the insert on the same connection.
                        System.Data.OleDb.OleDbCommand cmd111 = new System.Data.OleDb.OleDbCommand(sql, db.connection_oledb);
                        cmd111.ExecuteNonQuery();
                        System.Data.OleDb.OleDbCommand cmd1 = new System.Data.OleDb.OleDbCommand(istr, db.connection_oledb);
                        cmd1.ExecuteNonQuery();
                    }
                    else if ((TableName == "PingBiao_TB_QingDanItemDEZJ") && dr["FF"].ToString() == "1" && AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.ProjectType == "1")
                    {
                        // Price rows (FF "1") of the DEZJ import update the bill item whose
                        // QingDanNO equals the 编码 value, one assignment for each price header that
                        // is present.
                        int cc = GetColIndex("编码", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            bhs = dr["F" + cc].ToString();
                        else
                            bhs = "";

                        // The risk fee assignment carries no trailing comma; a comma left by a
                        // missing column is trimmed before where is appended.
                        string sql = "update PingBiao_TB_QingDanItem set ";

                        cc = GetColIndex("人工费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "LaborUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("材料费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "MaterialUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("机械费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "MachineUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";
                        
                        cc = GetColIndex("管理费和利润", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "EquipmentRate=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("风险费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "LawfeeRate=" + SqlNumber(dr["F" + cc]);

                        // Example: 人工费 10 and 材料费 5 with no other price headers give "set
                        // LaborUnitPrice=10,MaterialUnitPrice=5" before the where.
                        sql = sql.TrimEnd(',') + " where QingDanNO='" + SqlText(bhs) + "'"+" and BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "'and  DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and DanWeiGCName='" + SqlText(DanWeiGCName) + "'";
                        System.Data.OleDb.OleDbCommand cmd1 = new System.Data.OleDb.OleDbCommand(sql, db.connection_oledb);
                        int k = cmd1.ExecuteNonQuery();
                        if (k == 0)//如果清单没有这计算工程量本中的这条记录 看是不是按（ZB、TB）MeasureItem中
                        {
                            // The measure-item table takes the 管理费和利润, 利润 and 风险费 values in RGFJC,
                            // RCJJC and Fcjj, not in the bill's rate columns.
                            string sql2 = "update PingBiao_TB_MeasureItem set ";
                            cc = GetColIndex("人工费", dt, HeaderTbl.DefaultView);
                            if (cc > 0)
                                sql2 += "LaborUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                            cc = GetColIndex("材料费", dt, HeaderTbl.DefaultView);
                            if (cc > 0)
                                sql2 += "MaterialUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                            cc = GetColIndex("机械费", dt, HeaderTbl.DefaultView);
                            if (cc > 0)
                                sql2 += "MachineUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";
                            
                            cc = GetColIndex("管理费和利润", dt, HeaderTbl.DefaultView);
                            if (cc > 0)
                                sql2 += "RGFJC=" + SqlNumber(dr["F" + cc]) + ",";

                            cc = GetColIndex("利润", dt, HeaderTbl.DefaultView);
                            if (cc > 0)
                                sql2 += "RCJJC=" + SqlNumber(dr["F" + cc]) + ",";

                            cc = GetColIndex("风险费", dt, HeaderTbl.DefaultView);
                            if (cc > 0)
                                sql2 += "Fcjj=" + SqlNumber(dr["F" + cc]) + ",";

                            sql2 = sql2.TrimEnd(',') + " where MeasureItemId='" + SqlText(bhs) + "' and BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DANWEIGCNO='" + SqlText(DanWeiGCNo) + "' and DanWeiGuid ='" + SqlText(DanWeiGuid) + "' and DanWeiGCName='" + SqlText(DanWeiGCName) + "'";
                            System.Data.OleDb.OleDbCommand cmd2 = new System.Data.OleDb.OleDbCommand(sql2, db.connection_oledb);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    else if (TableName == "PingBiao_TB_QingDanItemRCJHL" && dr["FF"].ToString() == "4")
                    {

                        // Rows with FF "4" of the RCJHL import copy their cost breakdown onto bill
                        // items; the ProjectType setting does not matter here.
                        int cc = GetColIndex("编码", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            bhs = dr["F" + cc].ToString();
                        else
                            bhs = "";

                        if (bhs.Trim().Length == 0) continue;
                        string sql = "update PingBiao_TB_QingDanItem set ";

                        // Each header maps to a fixed bill column, e.g. 辅材费 to Fcjj and 其他 to
                        // Sbjj. An absent header leaves its column unchanged.
                        cc = GetColIndex("人工费*金额", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "LaborUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("主材费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "MaterialUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("辅材费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "Fcjj=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("机械使用费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "MachineUnitPrice=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("其他", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "Sbjj=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("管理费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "EquipmentRate=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("利润", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "RestRate=" + SqlNumber(dr["F" + cc]) + ",";

                        cc = GetColIndex("税费", dt, HeaderTbl.DefaultView);
                        if (cc > 0)
                            sql += "LawfeeRate=" + SqlNumber(dr["F" + cc]);

                        // Jsgz is matched with a leading wildcard, so every bill row whose Jsgz
                        // ends with the code is updated; a row with an empty code is skipped.
                        sql = sql.TrimEnd(',') + " where Jsgz like '%" + SqlText(bhs) + "' "+" and BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "'and  DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and DanWeiGCName='" + SqlText(DanWeiGCName) + "'";
                        System.Data.OleDb.OleDbCommand cmd1 = new System.Data.OleDb.OleDbCommand(sql, db.connection_oledb);
                        int k = cmd1.ExecuteNonQuery();
                    }
                    else
                    {
                        // DEZJ rows with FF "2" are tied to the latest price row: FRemark takes
                        // its code and F1 becomes n + 1. Both values are written into dt before
                        // the values are read.
                        if (TableName == "PingBiao_TB_QingDanItemDEZJ" && dr["FF"].ToString() == "2" && AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.ProjectType == "1")
                        {
                            dr["FRemark"] = bhs;
                            dr["F1"] = n + 1;

                        }

                        try
                        {
                            string[] sArr = s1.Split(',');
                            int i = 0;
                            // Values are assigned by walking the placeholder list s. The character
                            // after "@F" picks the source of each value.
                            foreach (string ss in s.Split(','))
                            {
                                OleDbParameter oPara = cmd.Parameters[ss];
                                object valObj = null;
                                if (ss == "@BiaoDuanGuid")
                                    valObj = BiaoDuanGuid;
                                else if (ss == "@DanWeiGuid")
                                    valObj = DanWeiGuid;
                                else if (ss == "@DanWeiGCNo")
                                    valObj = DanWeiGCNo;
                                else if (ss == "@DanWeiGCName")
                                    valObj = DanWeiGCName;
                                else if (ss.StartsWith("@F_"))
                                {
                                    // A placeholder "@F_text" carries its own constant: "@F_abc"
                                    // stores "abc".
                                    valObj = ss.Substring(3);
                                }
                                else
                                {
                                    if (ss.StartsWith("@FA"))
                                    {
                                        // Stores the dotted parent code from Getval, e.g. "01.02"
                                        // for a level-2 row.
                                        valObj = Getval(dr, dt, HeaderTbl.DefaultView);
                                    }
                                    else if (ss.StartsWith("@FB"))
                                    {
                                        // With ProjectType "1" the dt column is read as usual;
                                        // otherwise the code held in bhs is stored.
                                        if (AlvorioExcelConverter.Bizlogic.ConvertContext.Instance.ProjectType == "1")
                                            valObj = dr[ss.TrimStart('@')];
                                        else
                                            valObj = bhs;
                                    }
                                    else if (ss.StartsWith("@FC"))
                                    {
                                        // Stores the full concatenated code from Getval2, e.g.
                                        // "010203" for a level-2 row.
                                        valObj = Getval2(dr, dt, HeaderTbl.DefaultView);
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // A missing dt column gives an empty value and is
                                            // counted in j instead of failing the row.
                                            valObj = dr[ss.TrimStart('@')];
                                        }
                                        catch (Exception)
                                        {
                                             valObj = "";
                                             j++;
                                        }
                                    }
                                    // Only decimal parameters in this else branch are checked.
                                    // Unparseable text, including an empty cell, becomes 0.
                                    if (oPara.DbType == System.Data.DbType.Decimal)
                                    {
                                        decimal dv = new decimal(0);
                                        if (!decimal.TryParse(valObj.ToString(), out dv))
                                            valObj = 0;
                                    }
                                }
                                // Every value is stored as trimmed text.
                                oPara.Value = valObj.ToString().Trim();
                                i++;
                            }
                            // n advances only after a successful insert. An exception in the row
                            // is counted in emsg, its message is added to ErrorInfo once, and the
                            // loop moves on to the next row.
                            cmd.ExecuteNonQuery();
                            n++;
                        }
                        catch (Exception e)
                        {
                            emsg++;
                            if (!ErrorInfo.Contains(e.Message)) ErrorInfo = ErrorInfo + e.Message;
                        }
                    }
                }
            }
            // Example: three failures sharing one message give "3条出错:" followed by that message.
            if (emsg > 0) ErrorInfo = emsg + "条出错:" + ErrorInfo;

            db.CloseConn();
            return n;
        }

        /// <summary>
        /// Returns the dotted code of a row's ancestors, not the row's own code. Each row's 子目号
        /// value is saved in bt1–bt4 by its FF level, and deeper rows join the saved levels.
        /// Example: rows at FF 0 "01", FF 1 "02" and FF 2 "03" return "", "01" and "01.02". Level-4
        /// rows store nothing, and any other FF returns an empty string.
        /// </summary>
        private string Getval(DataRow dr, DataTable dt, DataView HeaderTbl)
        {
            string rslt = "";
            int j = GetColIndex("子目号", dt, HeaderTbl);
            string s1="";
                if (j > 0)
                    s1 = dr["F" + j].ToString();
          
                if (dr["FF"].ToString() == "0")
                {
                    bt1 = s1;
                }
                else if (dr["FF"].ToString() == "1")
                {
                    bt2 = s1;
                    rslt = bt1;
                }
                else if (dr["FF"].ToString() == "2")
                {
                    bt3 = s1;
                    rslt = bt1 + "." + bt2;
                }
                else if (dr["FF"].ToString() == "3")
                {
                    bt4 = s1;
                    rslt = bt1 + "." + bt2 + "." + bt3;
                }
                else if (dr["FF"].ToString() == "4")
                {
                    rslt = bt1 + "." + bt2 + "." + bt3 + "." + bt4;
                }

                return rslt;
            
        }

        /// <summary>
        /// Uses the same level tracking as Getval, sharing bt1–bt4, but returns the row's own code
        /// appended to its ancestors with no separator. Example: "01", "02" and "03" at FF 0, 1 and
        /// 2 give "01", "0102" and "010203".
        /// </summary>
        private string Getval2(DataRow dr, DataTable dt, DataView HeaderTbl)
        {
            string rslt = "";
            int j = GetColIndex("子目号", dt, HeaderTbl);
            string s1 = "";
            if (j > 0)
                s1 = dr["F" + j].ToString();

            if (dr["FF"].ToString() == "0")
            {
                bt1 = s1;
                rslt = s1;
            }
            else if (dr["FF"].ToString() == "1")
            {
                bt2 = s1;
                rslt = bt1 + s1;
            }
            else if (dr["FF"].ToString() == "2")
            {
                bt3 = s1;
                rslt = bt1 + bt2 + s1;
            }
            else if (dr["FF"].ToString() == "3")
            {
                bt4 = s1;
                rslt = bt1 + bt2 + bt3 + s1;
            }
            else if (dr["FF"].ToString() == "4")
            {
                rslt = bt1 + bt2 + bt3 + bt4 + s1;
            }

            return rslt;

        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal; null gives an empty
        /// string. Example: a'b becomes a''b.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Renders a value as an invariant-culture decimal literal for hand-built SQL; null or
        /// unparseable text gives "0". NumberStyles.Any accepts thousands separators, signs and
        /// parentheses: "1,234.50" becomes "1234.50" and "(5)" becomes "-5".
        /// </summary>
        private static string SqlNumber(object value)
        {
            decimal d;
            if (value == null || !decimal.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return "0";
            return d.ToString(CultureInfo.InvariantCulture);
        }
    }
}
