/*
 * Flattens a unit project's itemized works (ListFbfx) and measure items (ListCsxm) into one
 * row-merged table for the PDF report. Top-level items flagged IsNumber become rows numbered by a
 * running sequence that both sections share. Each numbered row is followed by those of its
 * children that carry a code, and these child rows leave the sequence number blank so they read as
 * sub-rows. Every row uses the same eleven keys, with quantity and cost fields formatted by
 * WriteCommon.ConvertToJe, so both sections fit one column layout.
 */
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
        /// 单位工程-D-分部分项计价
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildFbfxZhdjReport(Dwgc gc, string args1, string args2)

        {
            // A project whose DicData Id is "-1" yields null rather than an empty list, so callers
            // must check for null before using the result.
            if (gc.DicData["Id"] == "-1")
            {
                return null;
            }
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext data1 = new TableContext();
            // Row maps and the name list start empty, and the name list is never filled here.
            data1.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> item = new Dictionary<string, string>();
            data1.SetNameList(new List<string>());
            // Starts at 1 and is only advanced for top-level rows, never for children.
            int i = 1;
            // Items with IsNumber not true are skipped together with all of their children.
            foreach (QingBiaoData rw_Fbfx in gc.ListFbfx.Where(x => x.IsNumber == true))
            {
                // A fresh dictionary is needed per row because the row list keeps references;
                // reusing one would make the next Add throw on the existing "ID" key.
                item = new Dictionary<string, string>();
                item.Add("ID", (i++).ToString());//序号
                item.Add("YsfBh", rw_Fbfx.Bh);//编号
                item.Add("YsfMc", rw_Fbfx.Mc);//名称
                item.Add("YsfDw", rw_Fbfx.Dw);//单位
                // Each numeric field is turned into a string by concatenating "" before
                // ConvertToJe formats it as an amount.
                item.Add("Yhsl", WriteCommon.ConvertToJe(rw_Fbfx.Sl+""));//数量
                item.Add("Rgf", WriteCommon.ConvertToJe(rw_Fbfx.Rgf+""));//人工费
                item.Add("Clf", WriteCommon.ConvertToJe(rw_Fbfx.Clf+""));//材料费
                item.Add("Jxf", WriteCommon.ConvertToJe(rw_Fbfx.Jxf+""));//机械费
                item.Add("Glf", WriteCommon.ConvertToJe(rw_Fbfx.Glf+""));//管理费
                item.Add("Lr", WriteCommon.ConvertToJe(rw_Fbfx.Lr+""));//利润
                item.Add("Dj", WriteCommon.ConvertToJe(rw_Fbfx.Dj+""));//单价
                data1.GetRowMaps().Add(item);
                foreach (QingBiaoData child in rw_Fbfx.Children)
                {
                     // Children are not filtered by IsNumber; only those with an empty code are
                     // dropped, and a null code still passes this check.
                     if (child.Bh!="")
                    {
                        item = new Dictionary<string, string>();
                        // A blank sequence number marks this as a sub-row of the numbered item
                        // above it.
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
                // Numbering continues from the itemized works: with three numbered Fbfx items, the
                // first measure item gets ID 4.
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
                    // The same rule as for the itemized works applies: uncoded children are
                    // dropped, and the rest become unnumbered sub-rows.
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
            // Both sections end up in this single table, so the returned list always has exactly
            // one element.
            ListReportData.Add(data1);
            return ListReportData;
        }
    }
}
