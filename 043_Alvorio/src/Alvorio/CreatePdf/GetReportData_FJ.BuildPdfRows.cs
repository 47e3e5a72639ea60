/*
 * Turns a Dwgc's two item lists, ListFbfx followed by ListCsxm, into the row dictionaries of one
 * TableContext, which is the source for a PDF table headed by the unit project name and permit
 * number. Each non-total top-level item yields a numbered row, followed by an unnumbered row for
 * each of its children whose Bh is not empty. Both loops share one running counter, so numbering
 * carries on from the first list into the second. Every numeric field is formatted through
 * WriteCommon.ConvertToJe before it is stored as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Resources;
using ReportModels2;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
  internal partial class GetReportData_FJ
  {
    /// <summary>
    /// NoInlining keeps the runtime from inlining this method, so it keeps its own stack frame. The
    /// method returns null when the "blfs" entry is "3"; otherwise it returns a list holding
    /// exactly one TableContext. The args1 and args2 parameters are never read in the body.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<TableContext> BuildPdfRows(Dwgc gc, string args1, string args2)
    {
      // The string "3" is compared by ordinal value. Any other value, including a differently
      // spaced "3", falls through and builds the table.
      if (gc.DicData["blfs"] == "3")
      {
        // Callers get null rather than an empty list here, so they must check for null before
        // iterating.
        return (List<TableContext>) null;
      }

      // The outer list exists only to match the return type. A single TableContext collects every
      // row, from both lists.
      List<TableContext> writeInfoList = new List<TableContext>();
      TableContext writeInfo = new TableContext();
      // The row list, name list and row map are all initialised before use so that later
      // GetRowMaps and GetRowMap calls find containers. The name list stays empty in this method.
      writeInfo.SetRowMaps(new List<Dictionary<string, string>>());
      Dictionary<string, string> stringStringDictionary1 =
        new Dictionary<string, string>();
      writeInfo.SetNameList(new List<string>());
      writeInfo.SetRowMap(new Dictionary<string, string>());
      // The row map carries the table heading under key "mc". It is built from a fixed label, the
      // project name gc.Mc, a label for the permit number gc.Bh, and a trailing string returned by
      // NativeCryptoHelper.DecryptPayloadText.
      writeInfo.GetRowMap().Add("mc", "劳动用工及工资总额情况　单位工程名称：" + gc.Mc + "　施工许可证号：" + gc.Bh + NativeCryptoHelper.DecryptPayloadText(20558));
      // The sequence counter starts at 1 and is shared by both loops below. It is incremented only
      // for top-level rows, never for child rows.
      int num1 = 1;
      // Items flagged IsTotal are excluded, so summary lines in ListFbfx produce no row and do not
      // consume a sequence number.
      foreach (QingBiaoData qingBiaoData1 in gc.ListFbfx.Where<QingBiaoData>(
                 (Func<QingBiaoData, bool>)(temp => !temp.IsTotal)))
      {
        Dictionary<string, string> stringStringDictionary2 =
          new Dictionary<string, string>();
        Dictionary<string, string> stringStringDictionary3 =
          stringStringDictionary2;
        int num2;
        // The post-increment stores the current count as "xh" and then advances it. For example,
        // two Fbfx items each with one qualifying child give rows numbered "1", "", "2", "". A
        // following Csxm item is then numbered "3".
        string str1 = (num2 = num1++).ToString();
        stringStringDictionary3.Add("xh", str1);
        // Keys are added in a fixed order to a fresh dictionary per row, so no duplicate key can
        // occur. The template or writer downstream reads these keys by name.
        stringStringDictionary2.Add("dwid", qingBiaoData1.Bh);
        stringStringDictionary2.Add("mc", qingBiaoData1.Mc);
        stringStringDictionary2.Add("dw", qingBiaoData1.Dw);
        Dictionary<string, string> stringStringDictionary4 =
          stringStringDictionary2;
        string str2 = "sl";
        decimal num3 = qingBiaoData1.Sl;
        // decimal.ToString uses the current culture, so the text passed to ConvertToJe can carry a
        // comma decimal separator under some locales.
        string str3 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary4.Add(str2, str3);
        Dictionary<string, string> stringStringDictionary5 =
          stringStringDictionary2;
        string str4 = "rgf";
        num3 = qingBiaoData1.Rgf;
        string str5 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary5.Add(str4, str5);
        Dictionary<string, string> stringStringDictionary6 =
          stringStringDictionary2;
        string str6 = "clf";
        num3 = qingBiaoData1.Clf;
        string str7 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary6.Add(str6, str7);
        Dictionary<string, string> stringStringDictionary7 =
          stringStringDictionary2;
        string str8 = "jxf";
        num3 = qingBiaoData1.Jxf;
        string str9 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary7.Add(str8, str9);
        Dictionary<string, string> stringStringDictionary8 =
          stringStringDictionary2;
        string str10 = "fy";
        num3 = qingBiaoData1.Fy;
        string str11 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary8.Add(str10, str11);
        Dictionary<string, string> stringStringDictionary9 =
          stringStringDictionary2;
        string str12 = "glf";
        num3 = qingBiaoData1.Glf;
        string str13 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary9.Add(str12, str13);
        Dictionary<string, string> stringStringDictionary10 =
          stringStringDictionary2;
        string str14 = "lr";
        num3 = qingBiaoData1.Lr;
        string str15 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary10.Add(str14, str15);
        // The "sedw", "je1" and "xminfoid" values come from the item's DicData rather than typed
        // properties. They are stringified and then passed through the same amount formatting, so
        // all three keys must be present in DicData for each item.
        stringStringDictionary2.Add("sedw",
          WriteCommon.ConvertToJe(qingBiaoData1.DicData["sedw"].ToString()));
        // "bz1" is always written as an empty string, for both parent and child rows.
        stringStringDictionary2.Add("bz1", "");
        stringStringDictionary2.Add("je1",
          WriteCommon.ConvertToJe(qingBiaoData1.DicData["je1"].ToString()));
        stringStringDictionary2.Add("xminfoid",
          WriteCommon.ConvertToJe(qingBiaoData1.DicData["xminfoid"].ToString()));
        Dictionary<string, string> stringStringDictionary11 =
          stringStringDictionary2;
        // The unit price Dj is stored under the key "dpath". Any consumer must read it from that
        // key.
        string str16 = "dpath";
        num3 = qingBiaoData1.Dj;
        string str17 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary11.Add(str16, str17);
        // The parent row is appended before its children, so each child row appears directly under
        // its parent in the table.
        writeInfo.GetRowMaps().Add(stringStringDictionary2);
        // Only one level of Children is walked. Grandchildren are never emitted.
        foreach (QingBiaoData qingBiaoData2 in qingBiaoData1.Children)
        {
          // Children with an empty Bh are skipped entirely, as spacer or placeholder entries. A
          // null Bh is not equal to "" and would still produce a row.
          if (!(qingBiaoData2.Bh == ""))
          {
            // The same variable is reused for each child's new dictionary. The parent row was
            // already added to the list, so reassigning the variable does not alter it.
            stringStringDictionary2 = new Dictionary<string, string>();
            // Child rows get an empty "xh", which leaves them unnumbered and does not advance the
            // shared counter.
            stringStringDictionary2.Add("xh", "");
            stringStringDictionary2.Add("dwid", qingBiaoData2.Bh);
            stringStringDictionary2.Add("mc", qingBiaoData2.Mc);
            stringStringDictionary2.Add("dw", qingBiaoData2.Dw);
            Dictionary<string, string> stringStringDictionary12 =
              stringStringDictionary2;
            string str18 = "sl";
            num3 = qingBiaoData2.Sl;
            string str19 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary12.Add(str18, str19);
            Dictionary<string, string> stringStringDictionary13 =
              stringStringDictionary2;
            string str20 = "rgf";
            num3 = qingBiaoData2.Rgf;
            string str21 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary13.Add(str20, str21);
            Dictionary<string, string> stringStringDictionary14 =
              stringStringDictionary2;
            string str22 = "clf";
            num3 = qingBiaoData2.Clf;
            string str23 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary14.Add(str22, str23);
            Dictionary<string, string> stringStringDictionary15 =
              stringStringDictionary2;
            string str24 = "jxf";
            num3 = qingBiaoData2.Jxf;
            string str25 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary15.Add(str24, str25);
            Dictionary<string, string> stringStringDictionary16 =
              stringStringDictionary2;
            string str26 = "fy";
            num3 = qingBiaoData2.Fy;
            string str27 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary16.Add(str26, str27);
            Dictionary<string, string> stringStringDictionary17 =
              stringStringDictionary2;
            string str28 = "glf";
            num3 = qingBiaoData2.Glf;
            string str29 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary17.Add(str28, str29);
            Dictionary<string, string> stringStringDictionary18 =
              stringStringDictionary2;
            string str30 = "lr";
            num3 = qingBiaoData2.Lr;
            string str31 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary18.Add(str30, str31);
            stringStringDictionary2.Add("sedw",
              WriteCommon.ConvertToJe(qingBiaoData2.DicData["sedw"].ToString()));
            stringStringDictionary2.Add("bz1", "");
            stringStringDictionary2.Add("je1",
              WriteCommon.ConvertToJe(qingBiaoData2.DicData["je1"].ToString()));
            stringStringDictionary2.Add("xminfoid",
              WriteCommon.ConvertToJe(qingBiaoData2.DicData["xminfoid"].ToString()));
            Dictionary<string, string> stringStringDictionary19 =
              stringStringDictionary2;
            string str32 = "dpath";
            num3 = qingBiaoData2.Dj;
            string str33 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary19.Add(str32, str33);
            writeInfo.GetRowMaps().Add(stringStringDictionary2);
          }
        }
      }

      // This second pass mirrors the first for ListCsxm with identical keys and formatting. Its
      // rows are appended after every Fbfx row, and its numbering resumes where the first loop
      // stopped.
      foreach (QingBiaoData qingBiaoData1 in gc.ListCsxm.Where<QingBiaoData>(
                 (Func<QingBiaoData, bool>)(temp => !temp.IsTotal)))
      {
        Dictionary<string, string> stringStringDictionary2 =
          new Dictionary<string, string>();
        Dictionary<string, string> stringStringDictionary3 =
          stringStringDictionary2;
        int num2;
        // The counter num1 still holds its value from the Fbfx loop here. If ListFbfx has no
        // non-total items, numbering in this loop starts at "1".
        string str1 = (num2 = num1++).ToString();
        stringStringDictionary3.Add("xh", str1);
        stringStringDictionary2.Add("dwid", qingBiaoData1.Bh);
        stringStringDictionary2.Add("mc", qingBiaoData1.Mc);
        stringStringDictionary2.Add("dw", qingBiaoData1.Dw);
        Dictionary<string, string> stringStringDictionary4 =
          stringStringDictionary2;
        string str2 = "sl";
        decimal num3 = qingBiaoData1.Sl;
        string str3 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary4.Add(str2, str3);
        Dictionary<string, string> stringStringDictionary5 =
          stringStringDictionary2;
        string str4 = "rgf";
        num3 = qingBiaoData1.Rgf;
        string str5 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary5.Add(str4, str5);
        Dictionary<string, string> stringStringDictionary6 =
          stringStringDictionary2;
        string str6 = "clf";
        num3 = qingBiaoData1.Clf;
        string str7 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary6.Add(str6, str7);
        Dictionary<string, string> stringStringDictionary7 =
          stringStringDictionary2;
        string str8 = "jxf";
        num3 = qingBiaoData1.Jxf;
        string str9 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary7.Add(str8, str9);
        Dictionary<string, string> stringStringDictionary8 =
          stringStringDictionary2;
        string str10 = "fy";
        num3 = qingBiaoData1.Fy;
        string str11 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary8.Add(str10, str11);
        Dictionary<string, string> stringStringDictionary9 =
          stringStringDictionary2;
        string str12 = "glf";
        num3 = qingBiaoData1.Glf;
        string str13 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary9.Add(str12, str13);
        Dictionary<string, string> stringStringDictionary10 =
          stringStringDictionary2;
        string str14 = "lr";
        num3 = qingBiaoData1.Lr;
        string str15 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary10.Add(str14, str15);
        stringStringDictionary2.Add("sedw",
          WriteCommon.ConvertToJe(qingBiaoData1.DicData["sedw"].ToString()));
        stringStringDictionary2.Add("bz1", "");
        stringStringDictionary2.Add("je1",
          WriteCommon.ConvertToJe(qingBiaoData1.DicData["je1"].ToString()));
        stringStringDictionary2.Add("xminfoid",
          WriteCommon.ConvertToJe(qingBiaoData1.DicData["xminfoid"].ToString()));
        Dictionary<string, string> stringStringDictionary11 =
          stringStringDictionary2;
        string str16 = "dpath";
        num3 = qingBiaoData1.Dj;
        string str17 = WriteCommon.ConvertToJe(num3.ToString());
        stringStringDictionary11.Add(str16, str17);
        writeInfo.GetRowMaps().Add(stringStringDictionary2);
        // As in the first loop, only direct children are emitted, each placed immediately after
        // its parent row.
        foreach (QingBiaoData qingBiaoData2 in qingBiaoData1.Children)
        {
          // The same empty-Bh filter applies. Skipped children leave no gap, because child rows
          // carry no sequence number.
          if (!(qingBiaoData2.Bh == ""))
          {
            stringStringDictionary2 = new Dictionary<string, string>();
            stringStringDictionary2.Add("xh", "");
            stringStringDictionary2.Add("dwid", qingBiaoData2.Bh);
            stringStringDictionary2.Add("mc", qingBiaoData2.Mc);
            stringStringDictionary2.Add("dw", qingBiaoData2.Dw);
            Dictionary<string, string> stringStringDictionary12 =
              stringStringDictionary2;
            string str18 = "sl";
            num3 = qingBiaoData2.Sl;
            string str19 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary12.Add(str18, str19);
            Dictionary<string, string> stringStringDictionary13 =
              stringStringDictionary2;
            string str20 = "rgf";
            num3 = qingBiaoData2.Rgf;
            string str21 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary13.Add(str20, str21);
            Dictionary<string, string> stringStringDictionary14 =
              stringStringDictionary2;
            string str22 = "clf";
            num3 = qingBiaoData2.Clf;
            string str23 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary14.Add(str22, str23);
            Dictionary<string, string> stringStringDictionary15 =
              stringStringDictionary2;
            string str24 = "jxf";
            num3 = qingBiaoData2.Jxf;
            string str25 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary15.Add(str24, str25);
            Dictionary<string, string> stringStringDictionary16 =
              stringStringDictionary2;
            string str26 = "fy";
            num3 = qingBiaoData2.Fy;
            string str27 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary16.Add(str26, str27);
            Dictionary<string, string> stringStringDictionary17 =
              stringStringDictionary2;
            string str28 = "glf";
            num3 = qingBiaoData2.Glf;
            string str29 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary17.Add(str28, str29);
            Dictionary<string, string> stringStringDictionary18 =
              stringStringDictionary2;
            string str30 = "lr";
            num3 = qingBiaoData2.Lr;
            string str31 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary18.Add(str30, str31);
            stringStringDictionary2.Add("sedw",
              WriteCommon.ConvertToJe(qingBiaoData2.DicData["sedw"].ToString()));
            stringStringDictionary2.Add("bz1", "");
            stringStringDictionary2.Add("je1",
              WriteCommon.ConvertToJe(qingBiaoData2.DicData["je1"].ToString()));
            stringStringDictionary2.Add("xminfoid",
              WriteCommon.ConvertToJe(qingBiaoData2.DicData["xminfoid"].ToString()));
            Dictionary<string, string> stringStringDictionary19 =
              stringStringDictionary2;
            string str32 = "dpath";
            num3 = qingBiaoData2.Dj;
            string str33 = WriteCommon.ConvertToJe(num3.ToString());
            stringStringDictionary19.Add(str32, str33);
            writeInfo.GetRowMaps().Add(stringStringDictionary2);
          }
        }
      }

      // The single TableContext is added only after both loops finish. If both lists contain only
      // totals, it holds the heading and an empty row list.
      writeInfoList.Add(writeInfo);
      return writeInfoList;
    }
  }
}
