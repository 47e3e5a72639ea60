/*
 * Builds report data from QingBiaoData records chosen by a comma-separated argument string. It
 * also reads a number from a PDF table row, giving 0 for blank rows and for text that does not
 * parse.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation]
    partial class GetReportData
    {
        public static ReportData GetReportDataBase(Dwgc gc, string args1 = "")
        {
            ReportData output = new ReportData();
            // An empty argument returns a fresh ReportData without filling ListDicData.
            if (string.IsNullOrEmpty(args1)) return output;
            // The argument needs at least three comma-separated parts, and the first must name an
            // EnumDataType member, or Enum.Parse throws.
            string[] strarr = args1.Split(',');
            EnumDataType type = (EnumDataType)Enum.Parse(typeof(EnumDataType), strarr[0]);
            List<QingBiaoData> datalist = new DataCommon().GetDataList_Lambda(gc, type, strarr[1], strarr[2]);
            output.ListDicData = new List<Dictionary<string, string>>();
            foreach (QingBiaoData item in datalist)
            {
                Dictionary<string, string> newDic = new Dictionary<string, string>();
                // Copying into a new dictionary keeps the report from sharing dictionary instances
                // with the records.
                foreach (var item2 in item.DicData) newDic.Add(item2.Key, item2.Value);
                output.ListDicData.Add(newDic);
            }
            return output;
        }

        public static double GetXJCellValue(PdfCommon pdfCommon, iTextSharp.text.pdf.PdfPRow row, int cellIndex)
        {
            // A blank first cell marks the whole row as empty, so 0 is returned without reading
            // cellIndex.
            if (string.IsNullOrEmpty(pdfCommon.GetCellValue(row, 0))) return 0;
            string value = pdfCommon.GetCellValue(row, cellIndex);
            double doubleValue = 0;
            if (double.TryParse(value, out doubleValue)) return doubleValue;
            return 0;
        }
    }
}
