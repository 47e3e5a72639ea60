/*
 * Builds project-information text for area "21" from an Access database and passes PDF conversion
 * to the base class. GenDQTable splits the '|'-separated econ project string and queries the
 * database with its first field. It takes the "Value" of rows whose Field matches the third and
 * fifth fields and serializes them as a one-row JSON table. CheckQDXML returns an empty string, so
 * area 21 reports no XML check messages.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._21
{
    [AreaIdent("21", "", "", "1", "", "")]
    internal class AnHuiFJ21Imp : QDCommon
    {
        public override string GenDQTable(string dllPath, string path, string XMType = "")
        {
            string strProjectData = ComFunction.GetEconGCInfo();
            // With no econ project info, the base table generation runs instead.
            if (string.IsNullOrEmpty(strProjectData))
                return base.GenDQTable(dllPath, path, XMType);
            string econFilePath = ComFunction.GetEconTBFile(TBContext.EconType.mdb, path);
            string econ_XMMC = "";
            string econ_ZBGSMC = "";
            DataTable dtJSON = new DataTable("工程信息");
            dtJSON.Columns.Add(new DataColumn("ID"));
            dtJSON.Columns.Add(new DataColumn("ECON_XMMC"));
            dtJSON.Columns.Add(new DataColumn("ECON_ZBGSMC"));

            // Example: "A|B|C|D|E" appends A to the query, then filters on Field=C and then
            // Field=E. The field text goes into the filter expression unquoted.
            string[] fieldItems = strProjectData.Split('|');
            try
            {
                econ_XMMC = "";
                econ_ZBGSMC = "";
                Alvorio.Data.DB db = new Alvorio.Data.DB(Alvorio.Data.Connection.GetConnectionString_Access2007(econFilePath, ""), Alvorio.Data.ProviderType.Access2007);
                string sql = ZBConsts.EconExecuteSql3 + fieldItems[0];
                DataTable dtProject = db.ExecuteDataView(sql).Table;
                DataRow dr = dtJSON.NewRow();
                // DataTable column lookup ignores case when no other column differs only by case,
                // so "Id" fills the "ID" column.
                dr["Id"] = "1";
                dtProject.DefaultView.RowFilter = "Field=" + fieldItems[2];
                if (dtProject.DefaultView.Count > 0)
                    dr["ECON_XMMC"] = dtProject.DefaultView[0]["Value"].ToString();
                else
                    dr["ECON_XMMC"] = "";

                dtProject.DefaultView.RowFilter = "Field=" + fieldItems[4];
                // An empty or missing second value falls back to the project name already stored
                // in the row.
                if (dtProject.DefaultView.Count > 0)
                    dr["ECON_ZBGSMC"] = dtProject.DefaultView[0]["Value"].ToString() == "" ? dr["ECON_XMMC"] : dtProject.DefaultView[0]["Value"].ToString();
                else
                    dr["ECON_ZBGSMC"] = dr["ECON_XMMC"];
                // Any exception, such as fewer than five fields or a database failure, is
                // swallowed by the empty catch. The table is then serialized with whatever rows it
                // holds, possibly none.
                dtJSON.Rows.Add(dr);
                db.CloseConn();
            }
            catch { }
            // econ_XMMC and econ_ZBGSMC are only ever set to empty text, so the result is "??"
            // followed by the JSON.
            return econ_XMMC + "?" + econ_ZBGSMC + "?" + JSONHelper.JsonSerializer(dtJSON);

        }
        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "DQNXPB")
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "DQHNNew");
            }
            else
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            return "";
        }
    }
}
