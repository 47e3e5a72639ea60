/*
 * Builds the area table for code 274 from project configuration. The info string holds two
 * ';'-separated configurations, and UseZBTempCode picks one of them. The chosen configuration
 * names an XML element and two of its attributes, and each matching element in the file at path
 * becomes a numbered row. The result joins the title, the column headers and the JSON rows with
 * '|'. An empty configuration falls back to the base implementation.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._274
{
    /// <summary>
    /// 安徽 公路
    /// </summary>
    [AreaIdent("274", "", "", "2", "", "")]
    class AnHuiGL274Imp : QDCommon
    {
        /// <summary>
        /// 根据工程信息配置生成地区表数据
        /// </summary>
        public override string GenDQTable(string dllPath, string path, string XMType = "")
        {
            string gcInfo = ComFunction.GetEconGCInfo();
            List<string> gcInfoList = new List<string>(gcInfo.Split(new char[] { ';' }));
            // Index 1 is used when UseZBTempCode is "1", otherwise index 0; for example,
            // "A|b|c;D|e|f" yields "D|e|f" in that mode.
            if (AlvoRioQD.GetProjectInfor().UseZBTempCode == "1")
            {
                gcInfo = gcInfoList[1];
            }
            else
            {
                gcInfo = gcInfoList[0];
            }
            if (string.IsNullOrEmpty(gcInfo))
            {
                return base.GenDQTable(dllPath, path, XMType);
            }

            string title = "";
            string colNames = "";
            DataTable dt = new DataTable("DQTable");
            dt.Columns.Add(new DataColumn("XH"));
            dt.Columns.Add(new DataColumn("BM"));
            dt.Columns.Add(new DataColumn("MC"));

            // nodeInfo[0] is the element name, nodeInfo[1] is the attribute for BM and nodeInfo[2]
            // is the attribute for MC. With "D|e|f", each <D e="01" f="X"/> becomes the row 1, 01,
            // X.
            string[] nodeInfo = gcInfo.Split(new char[] { '|' });
            XmlReader reader = XmlReader.Create(path);
            title = "工程列表";
            colNames = "序号,编码,名称";
            int index = 0;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeInfo[0])
                {
                    // XH numbers the matching elements from 1 in document order.
                    index++;
                    DataRow row = dt.NewRow();
                    row["XH"] = index.ToString();
                    row["BM"] = reader.GetAttribute(nodeInfo[1]);
                    row["MC"] = reader.GetAttribute(nodeInfo[2]);
                    dt.Rows.Add(row);
                }
            }
            reader.Close();
            // The title and column-name strings contain no '|', so the first two separators mark
            // where the JSON begins.
            return title + "|" + colNames + "|" + JSONHelper.JsonSerializer(dt);
        }
    }
}
