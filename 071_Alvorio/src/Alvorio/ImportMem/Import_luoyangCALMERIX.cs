/*
 * Runs the base delay-data setup, then, when Lb is 3, builds three totals and writes them into
 * every ListDwhz entry as strings rounded to two places. fbgc_gljsgm is summed separately over the
 * QingDan rows of ListFbfx and of ListCsxm. PJ_CBSGL is summed over the ListRcjhzMx rows that are
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    public class Import_luoyangCALMERIX : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

            if (gc.Lb == 3)
            {
                // These hold the unrounded totals that are written below under ZBZGXYD, ZBTGXYD
                // and ZBQGXYD respectively.
                decimal zgHz = 0;
                decimal tgHz = 0;
                decimal qgHz = 0;
                List<QingBiaoData> listData = gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan).ToList();
                List<QingBiaoData> listData_gc = gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan).ToList();
                foreach (QingBiaoData item in listData)
                {
                    decimal d;
                    // When a value fails to parse, d is left at 0, so a blank or non-numeric field
                    // adds nothing instead of throwing.
                    decimal.TryParse(item.DicData["fbgc_gljsgm"], out d);
                    zgHz += d;
                }
                foreach (QingBiaoData item in listData_gc)
                {
                    decimal d;
                    decimal.TryParse(item.DicData["fbgc_gljsgm"], out d);
                    tgHz += d;
                }
                foreach (QingBiaoData item in gc.ListRcjhzMx)
                {
                    // Only rows whose ISCHECK text is exactly "1" count toward qgHz.
                    if (item.DicData["ISCHECK"] == "1")
                    {
                        decimal d;
                        decimal.TryParse(item.DicData["PJ_CBSGL"], out d);
                        qgHz += d;
                    }
                }
                // Every summary row receives the same three totals, and a total with no
                // contributing rows is written as zero.
                foreach (QingBiaoData item in gc.ListDwhz)
                {
                    // The key is overwritten if present and added otherwise, so rows that lack the
                    // field still receive it.
                    if (item.DicData.ContainsKey("ZBZGXYD"))
                    {
                        // Rounding is away from zero, so 12.345 becomes 12.35 rather than the
                        // 12.34 that banker's rounding gives.
                        item.DicData["ZBZGXYD"] = Math.Round(zgHz, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else
                    {
                        item.DicData.Add("ZBZGXYD", Math.Round(zgHz, 2, MidpointRounding.AwayFromZero).ToString());
                    }
                    if (item.DicData.ContainsKey("ZBTGXYD"))
                    {
                        item.DicData["ZBTGXYD"] = Math.Round(tgHz, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else
                    {
                        item.DicData.Add("ZBTGXYD", Math.Round(tgHz, 2, MidpointRounding.AwayFromZero).ToString());
                    }
                    if (item.DicData.ContainsKey("ZBQGXYD"))
                    {
                        item.DicData["ZBQGXYD"] = Math.Round(qgHz, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else
                    {
                        item.DicData.Add("ZBQGXYD", Math.Round(qgHz, 2, MidpointRounding.AwayFromZero).ToString());
                    }
                }
               
            }
        }
    }
}
