/*
 * Turns a project's two item lists, ListFbfx and then ListCsxm, into flat string rows for one
 * report table and returns them wrapped in a single-element list. Each top-level item with a
 * non-empty Bh becomes a numbered row. Its direct Children with a non-empty Bh follow it as
 * unnumbered rows, so the row order matches the item tree walked depth-first, one level deep.
 * Monetary and quantity fields pass through WriteCommon.ConvertToJe before being stored. The
 * numbering counter is shared across both lists, so the second list continues where the first
 * stopped.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 创建分部分项清单报告数据
        /// </summary>
        public static List<TableContext> BuildReportRows(Dwgc gc, string args1, string args2)
        {

            // A project whose GCLX is "99" produces no table at all, so callers must handle a null
            // result rather than an empty list.
            if (gc.DicData["GCLX"] == "99")
            {
                return null;
            }

            // The result always holds exactly one TableContext when it is not null; every row from
            // both lists goes into that single table.
            List<TableContext> ListMain = new List<TableContext>();

            TableContext main = new TableContext();
            // The row list must be set before the loops, because each row is appended through
            // GetRowMaps() on this same instance.
            main.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            // The name list is set but left empty; only row maps are filled here.
            main.SetNameList(new List<string>());
            // The sequence number starts at 1 and is shared by both loops. For example, two
            // ListFbfx items give INDEX 1 and 2, so the first ListCsxm item gets 3.
            int i = 1;

            // Top-level items whose Bh is empty are skipped entirely, together with their
            // children, and they do not consume a sequence number.
            foreach (QingBiaoData zdftbd_qdgc in gc.ListFbfx.Where(m => m.Bh != ""))
            {
                DicData = new Dictionary<string, string>();
                // The post-increment stores the current value and then advances, so the first row
                // reads "1".
                DicData.Add("INDEX", (i++).ToString());
                DicData.Add("Bh", zdftbd_qdgc.Bh);//编码
                DicData.Add("Mc", zdftbd_qdgc.Mc);//名称
                DicData.Add("Dw", zdftbd_qdgc.Dw);//单位
                DicData.Add("Sl", WriteCommon.ConvertToJe(zdftbd_qdgc.Sl.ToString()));//工程量
                DicData.Add("Rgf", WriteCommon.ConvertToJe(zdftbd_qdgc.Rgf.ToString()));
                DicData.Add("Clf", WriteCommon.ConvertToJe(zdftbd_qdgc.Clf.ToString()));
                DicData.Add("Jxf", WriteCommon.ConvertToJe(zdftbd_qdgc.Jxf.ToString()));
                DicData.Add("Glf", WriteCommon.ConvertToJe(zdftbd_qdgc.Glf.ToString()));
                DicData.Add("Lr", WriteCommon.ConvertToJe(zdftbd_qdgc.Lr.ToString()));
                // ZGCLF, JRGFDJ and JRGFHJ are read from the item's own DicData by key, so every
                // included item needs all three entries.
                DicData.Add("ZGCLF", WriteCommon.ConvertToJe(zdftbd_qdgc.DicData["ZGCLF"].ToString()));
                // ZGCLFHJ is always written as an empty string, but the key is still added so
                // every row has the same set of columns.
                DicData.Add("ZGCLFHJ", "");
                DicData.Add("JRGFDJ", WriteCommon.ConvertToJe(zdftbd_qdgc.DicData["JRGFDJ"].ToString()));//计日工单价
                DicData.Add("JRGFHJ", WriteCommon.ConvertToJe(zdftbd_qdgc.DicData["JRGFHJ"].ToString()));//计日工合价
                DicData.Add("zhbz", WriteCommon.ConvertToJe(zdftbd_qdgc.Dj.ToString()));

                // The parent row is appended before its children so it appears directly above them
                // in the table.
                main.GetRowMaps().Add(DicData);

                // Only the direct Children of each item are read; deeper descendants never produce
                // rows.
                foreach (QingBiaoData dQingBiaoDatas in zdftbd_qdgc.Children)
                {
                    // A child whose Bh is empty is dropped here. This does not affect the counter,
                    // since child rows are never numbered.
                    if (dQingBiaoDatas.Bh != "")
                    {
                        DicData = new Dictionary<string, string>();
                        // Child rows carry an empty INDEX, which leaves the numbering to the
                        // top-level items.
                        DicData.Add("INDEX", "");
                        DicData.Add("Bh", dQingBiaoDatas.Bh);//编码
                        DicData.Add("Mc", dQingBiaoDatas.Mc);//名称
                        DicData.Add("Dw", dQingBiaoDatas.Dw);//单位
                        DicData.Add("Sl", WriteCommon.ConvertToJe(dQingBiaoDatas.Sl.ToString()));//工程量
                        DicData.Add("Rgf", WriteCommon.ConvertToJe(dQingBiaoDatas.Rgf.ToString()));
                        DicData.Add("Clf", WriteCommon.ConvertToJe(dQingBiaoDatas.Clf.ToString()));
                        DicData.Add("Jxf", WriteCommon.ConvertToJe(dQingBiaoDatas.Jxf.ToString()));
                        DicData.Add("Glf", WriteCommon.ConvertToJe(dQingBiaoDatas.Glf.ToString()));
                        DicData.Add("Lr", WriteCommon.ConvertToJe(dQingBiaoDatas.Lr.ToString()));
                        DicData.Add("ZGCLF", WriteCommon.ConvertToJe(dQingBiaoDatas.DicData["ZGCLF"].ToString()));
                        DicData.Add("ZGCLFHJ", "");
                        DicData.Add("JRGFDJ", WriteCommon.ConvertToJe(dQingBiaoDatas.DicData["JRGFDJ"].ToString()));//计日工单价
                        DicData.Add("JRGFHJ", WriteCommon.ConvertToJe(dQingBiaoDatas.DicData["JRGFHJ"].ToString()));//计日工合价
                        DicData.Add("zhbz", WriteCommon.ConvertToJe(dQingBiaoDatas.Dj.ToString()));

                        main.GetRowMaps().Add(DicData);
                    }
                }
            }

            // This loop runs after the ListFbfx loop has finished, so all of its rows come after
            // the ListFbfx rows and continue their numbering.
            foreach (QingBiaoData zdftbd_qdxm in gc.ListCsxm.Where(m => m.Bh != ""))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("INDEX", (i++).ToString());
                DicData.Add("Bh", zdftbd_qdxm.Bh);//编码
                DicData.Add("Mc", zdftbd_qdxm.Mc);//名称
                DicData.Add("Dw", zdftbd_qdxm.Dw);//单位
                DicData.Add("Sl", WriteCommon.ConvertToJe(zdftbd_qdxm.Sl.ToString()));//工程量
                DicData.Add("Rgf", WriteCommon.ConvertToJe(zdftbd_qdxm.Rgf.ToString()));
                DicData.Add("Clf", WriteCommon.ConvertToJe(zdftbd_qdxm.Clf.ToString()));
                DicData.Add("Jxf", WriteCommon.ConvertToJe(zdftbd_qdxm.Jxf.ToString()));
                DicData.Add("Glf", WriteCommon.ConvertToJe(zdftbd_qdxm.Glf.ToString()));
                DicData.Add("Lr", WriteCommon.ConvertToJe(zdftbd_qdxm.Lr.ToString()));
                DicData.Add("ZGCLF", WriteCommon.ConvertToJe(zdftbd_qdxm.DicData["ZGCLF"].ToString()));
                DicData.Add("ZGCLFHJ", "");
                DicData.Add("JRGFDJ", WriteCommon.ConvertToJe(zdftbd_qdxm.DicData["JRGFDJ"].ToString()));//计日工单价
                DicData.Add("JRGFHJ", WriteCommon.ConvertToJe(zdftbd_qdxm.DicData["JRGFHJ"].ToString()));//计日工合价
                DicData.Add("zhbz", WriteCommon.ConvertToJe(zdftbd_qdxm.Dj.ToString()));

                main.GetRowMaps().Add(DicData);

                // Children are handled exactly as in the first loop: a child is included only if
                // its Bh is non-empty, and it gets no sequence number.
                foreach (QingBiaoData zdftbd_qdxm_child in zdftbd_qdxm.Children)
                {
                    if (zdftbd_qdxm_child.Bh != "")
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("INDEX", "");
                        DicData.Add("Bh", zdftbd_qdxm_child.Bh);//编码
                        DicData.Add("Mc", zdftbd_qdxm_child.Mc);//名称
                        DicData.Add("Dw", zdftbd_qdxm_child.Dw);//单位
                        DicData.Add("Sl", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Sl.ToString()));//工程量
                        DicData.Add("Rgf", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Rgf.ToString()));
                        DicData.Add("Clf", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Clf.ToString()));
                        DicData.Add("Jxf", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Jxf.ToString()));
                        DicData.Add("Glf", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Glf.ToString()));
                        DicData.Add("Lr", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Lr.ToString()));
                        DicData.Add("ZGCLF", WriteCommon.ConvertToJe(zdftbd_qdxm_child.DicData["ZGCLF"].ToString()));
                        DicData.Add("ZGCLFHJ", "");
                        DicData.Add("JRGFDJ", WriteCommon.ConvertToJe(zdftbd_qdxm_child.DicData["JRGFDJ"].ToString()));//计日工单价
                        DicData.Add("JRGFHJ", WriteCommon.ConvertToJe(zdftbd_qdxm_child.DicData["JRGFHJ"].ToString()));//计日工合价
                        DicData.Add("zhbz", WriteCommon.ConvertToJe(zdftbd_qdxm_child.Dj.ToString()));

                        main.GetRowMaps().Add(DicData);
                    }
                }
            }
            // If both lists have no item with a non-empty Bh, the single table is still returned,
            // with no rows.
            ListMain.Add(main);
            return ListMain;

        }
    }
}
