/*
 * Turns per-unit figures into summary records for the import in two overrides of Import hooks. The
 * project-level hook looks only at the project's units where Lb is 3. It tags each of them with
 * "IsSingleFbfx" and adds its Zzj into running totals chosen by the unit's "IsOut" and "TzxmGclb"
 * entries. From those totals it appends QingBiaoData records to xm.xmdw.ListQtxmEx. The unit-level
 * hook sums a rounded per-item value over a unit's QingDan items and stores it in the unit's
 * DicData under "Col2:2R:2R". Each hook finishes its own work before calling the base version.
 */
using System;
using System.Data;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    public class Import_shandong50 : Import
    {
        /// <summary>
        /// Builds the summary records in two passes. One loop over the units fills the totals, then
        /// fixed blocks of records are written from them, so every total is final before any record
        /// is built.
        /// </summary>
        protected override void InitDelayData(XmData xm)
        {
            // dec_201101 holds the grand total for units whose "IsOut" is "False", and dec_201102
            // holds it for units whose "IsOut" is "True". Each other field is a sub-total of one
            // of these two, picked by the unit's "TzxmGclb" value.
            decimal dec_201101 = 0;
            decimal dec_20110101 = 0;
            decimal dec_20110102 = 0;
            decimal dec_20110103 = 0;
            decimal dec_20110104 = 0;
            decimal dec_201102 = 0;
            decimal dec_20110201 = 0;
            decimal dec_20110202 = 0;
            decimal dec_20110203 = 0;
            decimal dec_20110204 = 0;
            decimal dec_20110205 = 0;
            decimal dec_20110206 = 0;
            decimal dec_20110207 = 0;
            decimal dec_2011020A = 0;
            decimal dec_2011020B = 0;
            decimal dec_2011020C = 0;
            decimal dec_2011020D = 0;
            decimal dec_2011020E = 0;

            // These three sub-totals belong to the "IsOut" = "False" group even though their names
            // follow the 201104 pattern. They are filled from "TzxmGclb" values "3", "4" and "5".
            decimal dec_20110405 = 0;
            decimal dec_20110406 = 0;
            decimal dec_20110407 = 0;
            // Units whose Lb is not 3 add nothing to any total and are not tagged.
            foreach (var gc in xm.gGcList.Where(p => p.Lb == 3))
            {
                // A unit with an empty ListFbfx is tagged "True" and any other unit "False". An
                // "IsSingleFbfx" value that is already there is left as it is, so a second call
                // never overwrites or adds a duplicate key.
                if (gc.ListFbfx.Count == 0)
                {
                    if (!gc.DicData.ContainsKey("IsSingleFbfx"))
                    {
                        gc.DicData.Add("IsSingleFbfx", "True");
                    }
                }
                else
                {
                    if (!gc.DicData.ContainsKey("IsSingleFbfx"))
                    {
                        gc.DicData.Add("IsSingleFbfx", "False");
                    }
                }
                // Only the exact strings "False" and "True" are handled. A unit with any other
                // "IsOut" value counts toward no total.
                if (gc.DicData["IsOut"] == "False")
                {
                    // The group total is added before the category is checked. Any "TzxmGclb"
                    // value not listed below still counts here but in no sub-total, so the
                    // sub-totals can add up to less than dec_201101. For example, a unit with Zzj
                    // 100 and category "7" raises dec_201101 by 100 and no sub-total.
                    dec_201101 = dec_201101 + gc.Zzj;
                    if (gc.DicData["TzxmGclb"] == "True")
                    {
                        dec_20110101 = dec_20110101 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "False")
                    {
                        dec_20110102 = dec_20110102 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "1")
                    {
                        dec_20110103 = dec_20110103 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "2")
                    {
                        dec_20110104 = dec_20110104 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "3")
                    {
                        // The same string "4" is routed differently in the two groups. Here it
                        // goes to dec_20110406, while in the "IsOut" = "True" group below it goes
                        // to dec_2011020A.
                        dec_20110405 = dec_20110405 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "4")
                    {
                        dec_20110406 = dec_20110406 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "5")
                    {
                        dec_20110407 = dec_20110407 + gc.Zzj;
                    }
                }
                else if (gc.DicData["IsOut"] == "True")
                {
                    // This total works the same way as dec_201101. Any category not matched below,
                    // such as "1", still adds to dec_201102 but to none of its sub-totals.
                    dec_201102 = dec_201102 + gc.Zzj;
                    if (gc.DicData["TzxmGclb"] == "4")
                    {
                        dec_2011020A = dec_2011020A + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "7")
                    {
                        dec_2011020B = dec_2011020B + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "C1")
                    {
                        dec_2011020C = dec_2011020C + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "C2")
                    {
                        dec_2011020D = dec_2011020D + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "C3")
                    {
                        dec_2011020E = dec_2011020E + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "T1")
                    {
                        dec_20110201 = dec_20110201 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "T2")
                    {
                        dec_20110202 = dec_20110202 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "T3")
                    {
                        dec_20110203 = dec_20110203 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "P1")
                    {
                        dec_20110204 = dec_20110204 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "P2")
                    {
                        dec_20110205 = dec_20110205 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "P3")
                    {
                        dec_20110206 = dec_20110206 + gc.Zzj;
                    }
                    else if (gc.DicData["TzxmGclb"] == "L1")
                    {
                        dec_20110207 = dec_20110207 + gc.Zzj;
                    }
                }
            }
            QingBiaoData qb = new QingBiaoData();

            qb = new QingBiaoData();
            // This first record is written every time, even when both totals are zero. It is the
            // only record with BiaoSys "1".
            qb.DicData.Add("DataType", "NBG010301006");
            qb.DicData.Add("BiaoSys", "1");
            // Kind is the sum of both group totals written as text. For example, 300 not out plus
            // 50 out gives "350". Each Kind is formatted with decimal.ToString(), so the output
            // follows the current culture.
            qb.DicData.Add("Kind", (dec_201101 + dec_201102).ToString());
            qb.DicData.Add("Biaoshi", "201101");
            xm.xmdw.ListQtxmEx.Add(qb);

            // The block is skipped only when the group total is exactly zero. That includes totals
            // that cancel out, such as Zzj values of +100 and -100. Once the block runs, all of
            // its records are written, including sub-totals that are zero.
            if (dec_201101 != 0)
            {
                // Each record in this block and the next is a new QingBiaoData. Reusing one
                // instance would add the same object to the list several times. Every record
                // carries Biaoshi "201101", including those in the "IsOut" = "True" block.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "NBG010301002997");
                qb.DicData.Add("BiaoSys", "201101");
                qb.DicData.Add("Kind", dec_201101.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                // The sub-total records follow their group record in a fixed order. They come in
                // the same sequence as the category checks in the "IsOut" = "False" branch, so
                // ListQtxmEx keeps that order.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020120");
                qb.DicData.Add("BiaoSys", "20110101");
                qb.DicData.Add("Kind", dec_20110101.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020131");
                qb.DicData.Add("BiaoSys", "20110102");
                qb.DicData.Add("Kind", dec_20110102.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020142");
                qb.DicData.Add("BiaoSys", "20110103");
                qb.DicData.Add("Kind", dec_20110103.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020145");
                qb.DicData.Add("BiaoSys", "20110104");
                qb.DicData.Add("Kind", dec_20110104.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                // Domestic category "3" is written with BiaoSys "20110405", its own domestic code.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020149");
                qb.DicData.Add("BiaoSys", "20110405");
                qb.DicData.Add("Kind", dec_20110405.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                // Domestic category "4" is written with BiaoSys "20110406", its own domestic code.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG010301002015A");
                qb.DicData.Add("BiaoSys", "20110406");
                qb.DicData.Add("Kind", dec_20110406.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG010301002015B");
                qb.DicData.Add("BiaoSys", "20110407");
                qb.DicData.Add("Kind", dec_20110407.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);
            }
            // This check works the same way as the one for the "IsOut" = "False" group, and its
            // records are appended after that group's.
            if (dec_201102 != 0)
            {
                // The group record for the out total uses BiaoSys "201102" but keeps Biaoshi
                // "201101" like every other record here.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "NBG010301002998");
                qb.DicData.Add("BiaoSys", "201102");
                qb.DicData.Add("Kind", dec_201102.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                // Category "4" of the out group lands here with BiaoSys "2011020A". The same
                // string lands under "20110406" in the other group.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020180a");
                qb.DicData.Add("BiaoSys", "2011020A");
                qb.DicData.Add("Kind", dec_2011020A.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020180b");
                qb.DicData.Add("BiaoSys", "2011020B");
                qb.DicData.Add("Kind", dec_2011020B.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020180c");
                qb.DicData.Add("BiaoSys", "2011020C");
                qb.DicData.Add("Kind", dec_2011020C.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020180d");
                qb.DicData.Add("BiaoSys", "2011020D");
                qb.DicData.Add("Kind", dec_2011020D.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG0103010020180e");
                qb.DicData.Add("BiaoSys", "2011020E");
                qb.DicData.Add("Kind", dec_2011020E.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                // The "T", "P" and "L" categories follow in the order the loop checks them. Each
                // one is written with its own BiaoSys.
                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201601");
                qb.DicData.Add("BiaoSys", "20110201");
                qb.DicData.Add("Kind", dec_20110201.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201602");
                qb.DicData.Add("BiaoSys", "20110202");
                qb.DicData.Add("Kind", dec_20110202.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201603");
                qb.DicData.Add("BiaoSys", "20110203");
                qb.DicData.Add("Kind", dec_20110203.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201701");
                qb.DicData.Add("BiaoSys", "20110204");
                qb.DicData.Add("Kind", dec_20110204.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201702");
                qb.DicData.Add("BiaoSys", "20110205");
                qb.DicData.Add("Kind", dec_20110205.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201703");
                qb.DicData.Add("BiaoSys", "20110206");
                qb.DicData.Add("Kind", dec_20110206.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);

                qb = new QingBiaoData();
                qb.DicData.Add("DataType", "OPG01030100201801");
                qb.DicData.Add("BiaoSys", "20110207");
                qb.DicData.Add("Kind", dec_20110207.ToString());
                qb.DicData.Add("Biaoshi", "201101");
                xm.xmdw.ListQtxmEx.Add(qb);
            }
            // The base hook runs only after the "IsSingleFbfx" tags and all summary records have
            // been written.
            base.InitDelayData(xm);
        }

        /// <summary>
        /// Works on a single unit. It touches only that unit's DicData and none of the
        /// project-level records.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            decimal dec_20110501 = 0;
            // Items of any DataType other than QingDan are left out of the sum.
            foreach (var bdf in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
            {
                // Items with Sl equal to zero are skipped, because dividing a decimal by zero
                // throws. Such items add nothing to the sum.
                if (bdf.Sl != 0)
                {
                    // Each item's ratio is rounded to two places before it is added, so the result
                    // can differ from rounding the unrounded sum. AwayFromZero turns a ratio of 1
                    // / 8 = 0.125 into 0.13, where the default banker's rounding would give 0.12.
                    dec_20110501 = dec_20110501 + Math.Round((bdf.Zcf + bdf.Sbf) / bdf.Sl, 2, MidpointRounding.AwayFromZero);
                }
            }
            // A value already stored under this key is kept, so calling the hook again does not
            // change it.
            if (!gc.DicData.ContainsKey("Col2:2R:2R"))
            {
                gc.DicData.Add("Col2:2R:2R", dec_20110501.ToString());
            }
            // As in the project-level hook, the base hook runs after the value has been stored.
            base.InitDelayData(gc);
        }
    }
}
