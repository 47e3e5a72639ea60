/*
 * Builds the table data for a report on one project node. It first stores header parameters: the
 * project name and a scale description taken from the parent's DicData. It then walks the node's
 * ListCsxm items that are flagged fjzyzhdjsx and turns each printable entry into a row dictionary
 * with Name, Code, Mc, Dw and a formatted Dj. Region items contribute their printable children,
 * and project items contribute themselves, optionally limited to one level. A nested ReportRow
 * class holds one row's fields, with two property names that share the same backing field.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        public TableContext WriteZyzhdj_SHST(Dwgc gc, string args1, string args2)
        {
            TableContext runTimeData = new TableContext();
            runTimeData.SetRowMaps(new List<Dictionary<string, string>>()); //表格数据
            runTimeData.SetRowMap(new Dictionary<string, string>());//其它参数
            runTimeData.GetRowMap().Add("Mc", "项目名称：" + gc.Mc);
            runTimeData.GetRowMap().Add("gcgmbzdmscFile", "规模标准等描述：" + gc.xmParent.Xmxx.DicData["gcgmbzdmscFile"]);
            #region 查找筛选条件添加
            Dictionary<string, string> filterSearch = new Dictionary<string, string>();
            runTimeData.SetNameList(new List<String>());

            // -1 means no level filter. Otherwise it takes the Level of the first item whose
            // HIDETYPE is LEVEL. For example, if that item has Level 2, only project items at
            // Level 2 become rows.
            int levelSearch = -1;
            if (gc.ListCsxm.Any(p => p.DicData["HIDETYPE"] == "LEVEL"))
            {
                levelSearch = gc.ListCsxm.FirstOrDefault(c => c.DicData["HIDETYPE"] == "LEVEL").Level;
            }
           
            #endregion
            // Only an exact, case-sensitive match on the string "true" selects an item, so a value
            // of "True" is skipped.
            foreach (var treeitem in gc.ListCsxm.Where(c => c.DicData["fjzyzhdjsx"] == "true"))
            {
                // A region item is not a row itself. Only its direct children marked PRINT are
                // added, and the level filter is not applied to them.
                if (treeitem.DataType == EnumDataType.前端区域)
                {
                    foreach (var agitem in treeitem.Children)
                    {
                        if (agitem.DicData["HIDETYPE"] == "PRINT")
                        {
                            // Each row needs its own dictionary, because the list keeps the
                            // reference, and calling Add on an existing key would throw.
                            filterSearch = new Dictionary<string, string>();
                            filterSearch.Add("Name", agitem.Xh);
                            filterSearch.Add("Code", agitem.Bh);
                            filterSearch.Add("Mc", agitem.Mc);
                            filterSearch.Add("Dw", agitem.Dw);
                            filterSearch.Add("Dj", WriteCommon.ConvertToJe(agitem.Dj.ToString()));
                            runTimeData.GetRowMaps().Add(filterSearch);

                        }

                    }
                }
                else if (treeitem.DataType == EnumDataType.工程)
                {
                    // A project item must pass the level filter and also be marked PRINT.
                    if (levelSearch == -1 || treeitem.Level == levelSearch)
                    {
                        if (treeitem.DicData["HIDETYPE"] == "PRINT")
                        {
                            filterSearch = new Dictionary<string, string>();
                            filterSearch.Add("Name", treeitem.Xh);
                            filterSearch.Add("Code", treeitem.Bh);
                            filterSearch.Add("Mc", treeitem.Mc);
                            filterSearch.Add("Dw", treeitem.Dw);
                            filterSearch.Add("Dj", WriteCommon.ConvertToJe(treeitem.Dj.ToString()));
                            runTimeData.GetRowMaps().Add(filterSearch);
                        }

                    }

                }

            }

            // Rows follow ListCsxm order, and a region's children appear at their parent's
            // position.
            return runTimeData;
        }



        /// <summary>
        /// Plain holder for one report row's values, exposed through get/set properties.
        /// </summary>
        public class ReportRow
        {
            private string recordId;
            private string label;
            private string title;
            private string unit;
            private decimal price;
            private decimal quantity;
            private decimal total;

            /// <summary>
            /// Reads and writes recordId, so a value set through RecordId is also read back here.
            /// </summary>
            public string RcjId
            {
                get { return recordId; }
                set { recordId = value; }
            }

            /// <summary>The same field under the name the writers set it by.</summary>
            public string RecordId
            {
                get { return recordId; }
                set { recordId = value; }
            }


            public string Label
            {
                get { return label; }
                set { label = value; }
            }


            public string Title
            {
                get { return title; }
                set { title = value; }
            }

            public string Unit
            {
                get { return unit; }
                set { unit = value; }
            }

            public decimal Price
            {
                get { return price; }
                set { price = value; }
            }

            public decimal Quantity
            {
                get { return quantity; }
                set { quantity = value; }
            }

            /// <summary>
            /// Stored independently; it is never computed from Price and Quantity.
            /// </summary>
            public decimal Total
            {
                get { return total; }
                set { total = value; }
            }
        }
    }
}
