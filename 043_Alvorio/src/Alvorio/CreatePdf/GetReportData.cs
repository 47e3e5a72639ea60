using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    class GetReportData
    {
        public static ReportModels2.TableContext GetReportDataBase(ReportData gc, string args1 = "")
        {
            ReportModels2.TableContext result = new ReportModels2.TableContext();
            // No source string means an empty context whose row map list is never set.
            if (string.IsNullOrEmpty(args1))
            {
                return result;
            }
            // args1 is expected as "type,arg,arg"; fewer than three parts throws, and an unknown
            // type name makes Enum.Parse throw.
            string[] parts = args1.Split(',');
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), parts[0]);
            List<QingBiaoData> dataList = new DataCommon().GetDataList_Lambda(gc, dataType, parts[1], parts[2]);
            result.SetRowMaps(new List<Dictionary<string, string>>());
            foreach (var item in dataList)
            {
                Dictionary<string, string> rowMap = new Dictionary<string, string>();
                // Each row is copied into a new dictionary so later edits do not reach the source
                // row data.
                foreach (var pair in item.DicData)
                {
                    rowMap.Add(pair.Key, pair.Value);
                }
                result.GetRowMaps().Add(rowMap);
            }
            return result;
        }

        public static double GetXJCellValue(PdfWriting.PdfReportWriter pdfCommon, iTextSharp.text.pdf.PdfPRow row, int cellIndex)
        {
            // A row with empty text in its first cell counts as 0, whatever the other cells hold.
            if (string.IsNullOrEmpty(pdfCommon.GetCellText(row, 0)))
            {
                return 0.00;
            }
            string text = pdfCommon.GetCellText(row, cellIndex);
            double value = 0.00;
            // Text that does not parse as a number, such as blank text, also yields 0.
            if (double.TryParse(text, out value))
            {
                return value;
            }
            return 0.00;
        }
    }
}
