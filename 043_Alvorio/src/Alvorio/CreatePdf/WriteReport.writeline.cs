/*
 * Writes one table row of amounts into a PDF table: for each name in strs, in that order, it finds
 * the children of dwgczb whose Mc equals the name and adds a cell holding that child's
 * DicData[str10] value, formatted by WriteCommon.ConvertToJe.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing;
using Font = iTextSharp.text.Font;//避免与System.Drawing中的Font类二义性

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
            #region 生成文件

        public static void writeline(string[] strs, string str1, string str2, string str3,string str4,string str5,string str6, string str7, string str8, string str9, string str10, QingBiaoData dwgczb, PdfCommon pdfCommon, PdfPTable table, Font tableContentFont)
        {
            // A name with no matching child adds no cell, and several matching children add one
            // cell each.
            foreach (var item in strs)
            {
                foreach (QingBiaoData xmgcqd in dwgczb.Children)
                {
                    // Names equal to str1 through str6 pass 2 as the fourth AddToCell argument,
                    // str7 through str9 pass 3, and every other name passes 1.
                    if (item == str1 || item == str2 || item == str3 || item == str4 || item == str5 || item == str6)
                        if (xmgcqd.Mc == item)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xmgcqd.DicData[str10]), 1, 2, 1, 5, tableContentFont);
                            // The continue skips the later checks so one child adds only one cell.
                            continue;
                        }
                    if (item == str7 || item == str8|| item == str9)
                        if (xmgcqd.Mc == item)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xmgcqd.DicData[str10]), 1, 3, 1, 5, tableContentFont);
                            continue;
                        }

                    if (xmgcqd.Mc == item)
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xmgcqd.DicData[str10]), 1, 1, 1, 5, tableContentFont);
                }
            }
        }
            #region 生成标准
            #endregion
            #region 生成黑龙江
            #endregion
            #region 生成封面
        #endregion
        #endregion
    }
}
