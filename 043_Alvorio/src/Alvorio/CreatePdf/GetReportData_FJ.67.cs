using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 行合并表格
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 措施工程-C-B-人材机汇总即时单价表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteCbrCe_HB(ReportData gc, string args1, string args2)
        {
            // Every method returns a list holding exactly one table, built from the rows of one
            // ReportData.
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext data1 = new TableContext();
            data1.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> item = new Dictionary<string, string>();
            int i = 1;
            // Only entries flagged IsNumber take part, and each one gets the next number starting
            // at 1. An empty source yields a table with no rows, but the list still holds that one
            // table.
            foreach (QingBiaoData rw_Qtxm in gc.ListQtxmEx.Where(x => x.IsNumber == true))
            {
                item = new Dictionary<string, string>();
                item.Add("ID", (i++).ToString());
                // The name cell joins Mc and the YsfType entry with a hyphen. DicData must hold
                // YsfType, Rgf, Clf, Glf, Jxf and Zhf, because the indexer throws if a key is
                // absent.
                item.Add("YsfMc", rw_Qtxm.Mc + "-" + rw_Qtxm.DicData["YsfType"]);
                item.Add("YsfDw", rw_Qtxm.Dw);
                item.Add("Yhsl", WriteCommon.ConvertToJe(rw_Qtxm.Sl + ""));
                item.Add("Rgf", WriteCommon.ConvertToJe(rw_Qtxm.DicData["Rgf"]));
                item.Add("Clf", WriteCommon.ConvertToJe(rw_Qtxm.DicData["Clf"]));
                item.Add("Glf", WriteCommon.ConvertToJe(rw_Qtxm.DicData["Glf"]));
                item.Add("Jxf", WriteCommon.ConvertToJe(rw_Qtxm.DicData["Jxf"]));
                // Zhf is copied as stored, not passed through ConvertToJe like the other amount
                // columns.
                item.Add("Zhf", rw_Qtxm.DicData["Zhf"]);
                data1.GetRowMaps().Add(item);
            }
            ListReportData.Add(data1);
            return ListReportData;
        }
        /// <summary>
        /// 措施工程-C-B-组合即时单价表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteCbrZs_HB(ReportData gc, string args1, string args2)
        {
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext data1 = new TableContext();
            data1.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> item = new Dictionary<string, string>();
            int i = 1;
            decimal total = 0, all = 0; ;
            foreach (QingBiaoData rw_Qtxm in gc.ListQtxmEx.Where(x => x.IsNumber == true))
            {
                item = new Dictionary<string, string>();
                item.Add("ID", (i++).ToString());
                item.Add("YsfMc", rw_Qtxm.Mc + "-" + rw_Qtxm.DicData["YsfType"]);
                // Yhsl is parsed to a decimal so it can be added to total and then formatted back
                // to text.
                decimal yhsl = WriteCommon.ConvertToDecimal(rw_Qtxm.DicData["Yhsl"]);
                // all is overwritten on every pass, so after the loop it holds the Zhf of the last
                // listed entry, or 0 when none are listed.
                all = WriteCommon.ConvertToDecimal(rw_Qtxm.DicData["Zhf"]);
                total += yhsl;
                item.Add("Yhsl", WriteCommon.ConvertToJe(yhsl + "")); 
                item.Add("Rgf", WriteCommon.ConvertToJe(rw_Qtxm.DicData["Rgf"]));
                item.Add("Clf", WriteCommon.ConvertToJe(rw_Qtxm.DicData["Clf"]));
                item.Add("Zhf", rw_Qtxm.DicData["Zhf"]);
                data1.GetRowMaps().Add(item);
            }
            // A total row is always appended, even when no entries matched. Its ID, Rgf, Clf and
            // Zhf cells are blank so the row carries only the caption and one amount.
            item = new Dictionary<string, string>();
            item.Add("ID", "");
            item.Add("YsfMc", "合计");
            item.Add("Yhsl", WriteCommon.ConvertToJe(all + ""));
            item.Add("Rgf", "");
            item.Add("Clf", "");
            item.Add("Zhf", "");
            data1.GetRowMaps().Add(item);
            // The single row map holds the caption for the ID column. Only this table sets it.
            data1.SetRowMap(new Dictionary<string, string>());
            data1.GetRowMap().Add("ID", "编号");
            ListReportData.Add(data1);
            return ListReportData;
        }
        /// <summary>
        /// 单位工程-D-分部分项计价
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildFbfxZhdjReport(ReportData gc, string args1, string args2)

        {
            // An Id of "-1" makes the method return null rather than an empty list, so callers
            // must handle a null table list for this report.
            if (gc.DicData["Id"] == "-1")
            {
                return null;
            }
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext data1 = new TableContext();
            data1.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> item = new Dictionary<string, string>();
            // The name list is set empty here so the table never reaches the renderer without one.
            data1.SetNameList(new List<string>());
            int i = 1;
            foreach (QingBiaoData rw_Fbfx in gc.ListFbfx.Where(x => x.IsNumber == true))
            {
                item = new Dictionary<string, string>();
                item.Add("ID", (i++).ToString());//序号
                item.Add("YsfBh", rw_Fbfx.Bh);//编号
                item.Add("YsfMc", rw_Fbfx.Mc);//名称
                item.Add("YsfDw", rw_Fbfx.Dw);//单位
                item.Add("Yhsl", WriteCommon.ConvertToJe(rw_Fbfx.Sl+""));//数量
                item.Add("Rgf", WriteCommon.ConvertToJe(rw_Fbfx.Rgf+""));//人工费
                item.Add("Clf", WriteCommon.ConvertToJe(rw_Fbfx.Clf+""));//材料费
                item.Add("Jxf", WriteCommon.ConvertToJe(rw_Fbfx.Jxf+""));//机械费
                item.Add("Glf", WriteCommon.ConvertToJe(rw_Fbfx.Glf+""));//管理费
                item.Add("Lr", WriteCommon.ConvertToJe(rw_Fbfx.Lr+""));//利润
                item.Add("Dj", WriteCommon.ConvertToJe(rw_Fbfx.Dj+""));//单价
                data1.GetRowMaps().Add(item);
                // Each child row follows its parent straight away and carries an empty ID, so only
                // top-level items are numbered.
                foreach (QingBiaoData child in rw_Fbfx.Children)
                {
                     // Children with an empty Bh get no row. The loop keys off "" and not null, so
                     // a null Bh still produces a row.
                     if (child.Bh!="")
                    {
                        item = new Dictionary<string, string>();
                        item.Add("ID", "");//序号
                        item.Add("YsfBh", child.Bh);//编号
                        item.Add("YsfMc", child.Mc);//名称
                        item.Add("YsfDw", child.Dw);//单位
                        item.Add("Yhsl", WriteCommon.ConvertToJe(child.Sl+""));//数量
                        item.Add("Rgf", WriteCommon.ConvertToJe(child.Rgf+""));//人工费
                        item.Add("Clf", WriteCommon.ConvertToJe(child.Clf+""));//材料费
                        item.Add("Jxf", WriteCommon.ConvertToJe(child.Jxf+""));//机械费
                        item.Add("Glf", WriteCommon.ConvertToJe(child.Glf+""));//管理费
                        item.Add("Lr", WriteCommon.ConvertToJe(child.Lr+""));//利润
                        item.Add("Dj", WriteCommon.ConvertToJe(child.Dj+""));//单价
                        data1.GetRowMaps().Add(item);
                    }
                }
            }

            //E - 单项措施项目计价
            foreach (QingBiaoData rw_Csxm in gc.ListCsxm.Where(x => x.IsNumber == true))
            {
                item = new Dictionary<string, string>();
                item.Add("ID", (i++).ToString());//序号
                item.Add("YsfBh", rw_Csxm.Bh);//编号
                item.Add("YsfMc", rw_Csxm.Mc);//名称
                item.Add("YsfDw", rw_Csxm.Dw);//单位
                item.Add("Yhsl", WriteCommon.ConvertToJe(rw_Csxm.Sl+""));//数量
                item.Add("Rgf", WriteCommon.ConvertToJe(rw_Csxm.Rgf+""));//人工费
                item.Add("Clf", WriteCommon.ConvertToJe(rw_Csxm.Clf+""));//材料费
                item.Add("Jxf", WriteCommon.ConvertToJe(rw_Csxm.Jxf+""));//机械费
                item.Add("Glf", WriteCommon.ConvertToJe(rw_Csxm.Glf+""));//管理费
                item.Add("Lr", WriteCommon.ConvertToJe(rw_Csxm.Lr+""));//利润
                item.Add("Dj", WriteCommon.ConvertToJe(rw_Csxm.Dj+""));//单价
                data1.GetRowMaps().Add(item);
                foreach (QingBiaoData rw_Qtxm in rw_Csxm.Children)
                {
                    // Same filter as for work-item children: only sub-entries with a non-empty Bh
                    // are listed, with no sequence number.
                    if (rw_Qtxm.Bh != "")
                    {
                           item = new Dictionary<string, string>();
                            item.Add("ID", "");//序号
                            item.Add("YsfBh", rw_Qtxm.Bh);//编号
                            item.Add("YsfMc", rw_Qtxm.Mc);//名称
                            item.Add("YsfDw", rw_Qtxm.Dw);//单位
                            item.Add("Yhsl", WriteCommon.ConvertToJe(rw_Qtxm.Sl+""));//数量
                            item.Add("Rgf", WriteCommon.ConvertToJe(rw_Qtxm.Rgf+""));//人工费
                            item.Add("Clf", WriteCommon.ConvertToJe(rw_Qtxm.Clf+""));//材料费
                            item.Add("Jxf", WriteCommon.ConvertToJe(rw_Qtxm.Jxf+""));//机械费
                            item.Add("Glf", WriteCommon.ConvertToJe(rw_Qtxm.Glf+""));//管理费
                            item.Add("Lr", WriteCommon.ConvertToJe(rw_Qtxm.Lr+""));//利润
                            item.Add("Dj", WriteCommon.ConvertToJe(rw_Qtxm.Dj+""));//单价
                            data1.GetRowMaps().Add(item);
                    }

                }
            }
            ListReportData.Add(data1);
            return ListReportData;
        }
    }
}
