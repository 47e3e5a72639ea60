/*
 * Text helpers for filling PDF table content. One joins a chosen field from each record into a
 * comma-separated string. One spells a digit string with Chinese financial numerals and place
 * units. One reads a row cell as a number. They keep no shared state and work from their arguments
 * alone.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf
    {
        /// <summary>
        /// 从清表项中取值组装
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string JoinRecordFields(List<QingBiaoData> qingBiaoDatas, string dest, string source4Operate)
        {
            // The fourth comma-separated part of source4Operate names the record field to read.
            // When that part is empty, the "Text" field is used instead.
            var sources = source4Operate.Split(',');

            foreach (var qingBiaoData in qingBiaoDatas)
            {
                if (string.IsNullOrEmpty(sources[3]))
                {
                    dest += qingBiaoData.DicData["Text"] + ",";
                }
                else
                { 
                    dest += qingBiaoData.DicData[sources[3]] + ",";
                }
            }
            // Each value is added with a trailing comma, so dropping the last character removes
            // the final one. With no records, this drops the last character of dest instead.
            return dest.Substring(0, dest.Length - 1);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string DigitsToChinese(string number)
        {
            try
            {
                string[] cnNums = new string[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
                string[] places = new string[] { "", "拾", "佰", "仟", "万",
            "拾", "佰", "仟", "亿" };
                char[] nums = number.ToCharArray();
                string numstr = "";
                for (int i = 0; i < nums.Length; i++)
                {
                    int pos = nums.Length - 1 - i;
                    if (nums[i] == '0')
                    {
                        string trimmed = numstr.TrimEnd('零');
                        // A zero in the ten-thousands place still needs the 万 unit. For example,
                        // "100000" gives "壹拾" and then "壹拾万", and the later zeros add only a
                        // single 零.
                        if (pos == 4 && trimmed.Length > 0 && !trimmed.EndsWith("亿"))
                        {
                            numstr = trimmed + places[pos];
                        }
                        else if (!numstr.EndsWith("零"))
                        {
                            numstr += cnNums[0];
                        }
                        continue;
                    }
                    numstr += cnNums[nums[i] - 48];
                    // The place unit comes from the distance to the end. For example, "105" gives
                    // "壹佰零伍", because a zero takes no unit. More than nine digits runs past
                    // places and throws.
                    numstr += places[pos];
                }
                // Trailing zeros are trimmed, so "10" gives "壹拾". A single "零" is kept, so "0"
                // still returns "零".
                return numstr.Length > 1 ? numstr.TrimEnd('零') : numstr;
            }
            catch
            {
                // Any failure returns the input unchanged. This covers a non-digit character that
                // indexes outside cnNums.
                return number;
            }            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Double GetCellNumber(PdfWriting.PdfReportWriter diff, iTextSharp.text.pdf.PdfPRow row, int index)
        {
            // A row whose first cell is empty counts as 0 for every column. Otherwise, cell text
            // that does not parse as a number also gives 0.
            if (string.IsNullOrEmpty(diff.GetCellText(row, 0)))
            {
                return 0;
            }
            else
            {
                var value = diff.GetCellText(row, index);
                var returnValue = 0.0;

                if (Double.TryParse(value, out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return 0;
                }
            }
        }

    }
}
