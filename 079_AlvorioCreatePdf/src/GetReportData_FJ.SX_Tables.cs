/*
 * Builds the row data for a set of report tables from one Dwgc. Each method walks gc.ListFbfx or
 * gc.ListCsxm, turns each QingBiaoData into a Dictionary<string,string> row keyed by column name,
 * and wraps the rows in one ReportData whose DicData holds the header name and any footer totals.
 * The methods ending in _ZB produce the same row keys as their counterparts without the suffix,
 * but leave the money cells empty. The counterparts fill amounts through WriteCommon.ConvertToJe
 * and round footer totals to two places with WriteCommon.MathRound. Items whose DataType is
 * QingDan are written differently from other items, and no method here touches instance state, so
 * calls can come in any order.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
	[System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 施工清单
        /// </summary>
        public List<ReportData> WriteSGQD_SX_ZB(Dwgc gc, string args1, string args2)
        {
            // Returns a list holding exactly one ReportData. In this form Sl and the descriptive
            // columns are filled, while Dj and Hj stay empty on every row.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            // The header key Mc is the fixed label prefix joined to gc.Mc; a null gc.Mc leaves
            // just the prefix, since C# string concatenation treats null as empty.
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            // Rows follow ListFbfx order, and every row gets the same eleven keys whichever branch
            // builds it.
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                // A QingDan item becomes a row that shows only its Mc, with Xh and every other
                // cell blank.
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dz", "");
                    dicData.Add("Zz", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Hj", "");
                    dicData.Add("Jsgz", "");
                    dicData.Add("Gznr", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", item.Xmtz);
                    dicData.Add("Dw", item.Dw);
                    // Sl goes through ToString and then ConvertToJe, the same formatting path the
                    // filled forms use for money amounts.
                    dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicData.Add("Dz", "");
                    dicData.Add("Zz", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Hj", "");
                    // Jsgz and Gznr are read straight from item.DicData with no existence check,
                    // so each non-QingDan item must carry both keys.
                    dicData.Add("Jsgz", item.DicData["Jsgz"]);
                    dicData.Add("Gznr", item.DicData["Gznr"]);
                    data.ListDicData.Add(dicData);
                }
            }
            // The footer Hj key is present but empty here; WriteSGQD_SX fills the same key with a
            // rounded total.
            data.DicData.Add("Hj", "");
            ListResults.Add(data);
            return ListResults;
        }

        /// <summary>
        /// 措施费汇总
        /// </summary>
        public List<ReportData> WriteCsf_SX_ZB(Dwgc gc, string args1, string args2)
        {
            // Empty-amount form of WriteCsf_SX. It emits a fixed heading row, then the Cslb 1
            // items, then a second fixed heading row, then the Cslb 2 items, each row with keys
            // Xh, Mc, Je and Bz.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            
            // The first fixed heading row has no Xh and always appears, even when no Cslb 1 item
            // exists.
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "");
            dicData.Add("Mc", "总价措施项目");
            dicData.Add("Je", "");
            dicData.Add("Bz", "");
            data.ListDicData.Add(dicData);

            // Items whose Cslb is neither 1 nor 2 are never written by this method. In this loop
            // both branches of the DataType test build identical rows.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o=>o.Cslb==1))
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", "");
                    dicData.Add("Bz", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", "");
                    dicData.Add("Bz", "");
                    data.ListDicData.Add(dicData);
                }
            }            

            // The second fixed heading row always appears, even when no Cslb 2 item exists.
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "");
            dicData.Add("Mc", "单价措施项目");
            dicData.Add("Je", "");
            dicData.Add("Bz", "");
            data.ListDicData.Add(dicData);

            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", "");
                    dicData.Add("Bz", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", "");
                    // Only non-QingDan Cslb 2 rows take Bz from item.DicData, read without an
                    // existence check.
                    dicData.Add("Bz", item.DicData["Bz"]);
                    data.ListDicData.Add(dicData);
                }
            }
            // The footer Je key is present but left empty.
            data.DicData.Add("Je", "");
            ListResults.Add(data);
            return ListResults;
        }

        public List<ReportData> WriteZhdjfxb_SX_ZB(Dwgc gc, string args1, string args2)
        {
            // Empty-amount form of WriteZhdjfxb_SX. Each row carries the same thirteen keys, but
            // only Xh, Mc, Xmtz, Dw and Sl are filled for non-QingDan items, and DicData gets no
            // footer keys besides Mc.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Rgf", "");
                    dicData.Add("Clf", "");
                    dicData.Add("Jxf", "");
                    dicData.Add("Zcf", "");
                    dicData.Add("ZjfGlfJcLrGf", "");
                    dicData.Add("Sj", "");
                    dicData.Add("Hj", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", item.Xmtz);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicData.Add("Dj", "");
                    dicData.Add("Rgf", "");
                    dicData.Add("Clf", "");
                    dicData.Add("Jxf", "");
                    dicData.Add("Zcf", "");
                    dicData.Add("ZjfGlfJcLrGf", "");
                    dicData.Add("Sj", "");
                    dicData.Add("Hj", "");
                    data.ListDicData.Add(dicData);
                }
            }
            ListResults.Add(data);
            return ListResults;
        }

        /// <summary>
        /// 单位工程费汇总表
        /// </summary>
        public List<ReportData> WriteZongBiao_SX(Dwgc gc, string args1, string args2)
        {
            // Lists only the QingDan items of ListFbfx, one row each. All other items are skipped
            // entirely and do not enter the total.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            decimal HjDec = 0;
            // Post-increment gives the first row Xh "1", the second "2", and so on; only rows
            // passing the QingDan filter are counted.
            int i = 1;
            foreach (QingBiaoData item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", (i++).ToString());
                dicData.Add("Mc", item.Mc);
                // JzHj and Hj both show the item's own Hj while AzHj stays empty, so the two
                // filled amount columns of a row always carry the same text.
                dicData.Add("JzHj",WriteCommon.ConvertToJe(item.Hj.ToString()));
                dicData.Add("AzHj","");
                dicData.Add("Hj",WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.ListDicData.Add(dicData);
                // The running total stays unrounded. Row cells are formatted from the raw Hj,
                // while the footer sum is first rounded to two places by MathRound. Example: rows
                // of 10 and 20.5 give a footer built from MathRound(30.5, 2).
                HjDec =HjDec+ item.Hj;
            }
            // With no QingDan items the total stays 0, and both footer amounts are built from
            // MathRound(0, 2).
            data.DicData.Add("JzHj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjDec,2).ToString()));
            data.DicData.Add("AzHj", "");
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjDec,2).ToString()));
            ListResults.Add(data);
            return ListResults;
        }


        /// <summary>
        /// 施工清单
        /// </summary>
        public List<ReportData> WriteSGQD_SX(Dwgc gc, string args1, string args2)
        {
            // Filled form of WriteSGQD_SX_ZB. It keeps the same eleven keys per row, now with Dj
            // and Hj populated, and adds a rounded Hj total to the footer.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            decimal HjDec = 0;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dz", "");
                    dicData.Add("Zz", "");
                    dicData.Add("Dj", "");
                    // QingDan rows show their own Hj but are left out of HjDec, which sums only
                    // the other items. Example: a QingDan item of 500 followed by items of 200 and
                    // 300 gives a footer built from 500, not 1000.
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Jsgz", "");
                    dicData.Add("Gznr", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", item.Xmtz);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicData.Add("Dz", "");
                    dicData.Add("Zz", "");
                    // Dz and Zz stay empty in both this and the template form; only Dj and Hj gain
                    // values.
                    dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Jsgz", item.DicData["Jsgz"]);
                    dicData.Add("Gznr", item.DicData["Gznr"]);
                    data.ListDicData.Add(dicData);
                    HjDec = HjDec + item.Hj;
                }
            }
            // The footer Hj is the two-place MathRound of the non-QingDan sum, then formatted by
            // ConvertToJe.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjDec,2).ToString()));
            ListResults.Add(data);
            return ListResults;
        }

        /// <summary>
        /// 措施费汇总表
        /// </summary>
        public List<ReportData> WriteCsf_SX(Dwgc gc, string args1, string args2)
        {
            // Keeps three separate sums, each chosen by a different filter over ListCsxm. ZjHj
            // feeds the first heading row, HjDec feeds the second heading row, and DjDec feeds the
            // footer.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            decimal ZjHj = 0;
            decimal DjDec = 0;
            decimal HjDec = 0;
            // ZjHj adds every ListCsxm item whose DataType is Cs, regardless of Cslb, and is shown
            // on the first heading row without MathRound.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
            {
                ZjHj = ZjHj + item.Hj;
            }
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "");
            dicData.Add("Mc", "总价措施项目");
            dicData.Add("Je", WriteCommon.ConvertToJe(ZjHj.ToString()));
            dicData.Add("Bz", "");
            data.ListDicData.Add(dicData);

            // Cslb 1 rows show their own Hj as Je, and only the non-QingDan ones are added to
            // DjDec.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Cslb == 1))
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Bz", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Bz", "");
                    data.ListDicData.Add(dicData);
                    DjDec = DjDec + item.Hj;
                }
            }

            // HjDec sums every QingDan item in ListCsxm, of any Cslb, and becomes the second
            // heading row's Je without MathRound.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                HjDec = HjDec + item.Hj;
            } 

            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "");
            dicData.Add("Mc", "单价措施项目");
            dicData.Add("Je", WriteCommon.ConvertToJe(HjDec.ToString()));
            dicData.Add("Bz", "");
            data.ListDicData.Add(dicData);

            // Cslb 2 rows follow the Cslb 1 pattern, except that non-QingDan rows also take Bz
            // from item.DicData without an existence check.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Bz", "");
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Bz", item.DicData["Bz"]);
                    data.ListDicData.Add(dicData);
                    DjDec = DjDec + item.Hj;
                }
            }
            // The footer Je rounds DjDec, the sum of non-QingDan items with Cslb 1 or 2. Example:
            // such items of 100 and 50.25 give a footer built from MathRound(150.25, 2).
            data.DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DjDec,2).ToString()));
            ListResults.Add(data);
            return ListResults;
        }

        public List<ReportData> WriteZhdjfxb_SX(Dwgc gc, string args1, string args2)
        {
            // Filled form of WriteZhdjfxb_SX_ZB. Rows follow ListFbfx order and no footer totals
            // are added, so DicData holds only Mc.
            List<ReportData> ListResults = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            data.ListData = new List<string>();
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.QingDan)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Rgf", "");
                    dicData.Add("Clf", "");
                    dicData.Add("Jxf", "");
                    dicData.Add("Zcf", "");
                    dicData.Add("ZjfGlfJcLrGf", "");
                    dicData.Add("Sj", "");
                    // QingDan rows fill only Mc and Hj; all cost breakdown columns stay empty for
                    // them.
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", item.Xmtz);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dicData.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                    dicData.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                    dicData.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                    dicData.Add("Zcf", WriteCommon.ConvertToJe(item.Zcf.ToString()));
                    // ZjfGlfJcLrGf is derived rather than read: Dj minus Rgf, Clf, Jxf and Sj,
                    // with Zcf not subtracted. Example: Dj 100, Rgf 20, Clf 30, Jxf 10 and Sj 5
                    // give 35, which passes through Convert.ToDecimal before formatting.
                    dicData.Add("ZjfGlfJcLrGf", WriteCommon.ConvertToJe(Convert.ToDecimal(item.Dj - item.Rgf - item.Clf - item.Jxf - item.Sj).ToString()));
                    dicData.Add("Sj", WriteCommon.ConvertToJe(item.Sj.ToString()));
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dicData);
                }
            }
            ListResults.Add(data);
            return ListResults;
        }
    }
}
