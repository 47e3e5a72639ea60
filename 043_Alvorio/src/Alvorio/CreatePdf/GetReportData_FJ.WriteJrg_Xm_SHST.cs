/*
 * Builds the row data for three report tables from one project's records, each returned as a
 * TableContext holding a header map and an ordered list of row maps. Every method follows the same
 * pattern. It puts the project name and remark in the header map, then appends one dictionary per
 * table row, keyed by the column names the report template reads. It keeps a running decimal
 * total, which it rounds to two places and stores under "je" in the header. The methods share no
 * state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
         /// <summary>
         /// Produces a sectioned table with three fixed sections, selected by the item's Lb value,
         /// each opening with a subtotal row and closing with a summary row. Even with no items,
         /// the seven fixed rows are always emitted with zero amounts.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public TableContext WriteJrg_Xm_SHST(XmData xm, string args1, string args2)
    {
        TableContext single = new TableContext();
        // The Add calls below write through GetRowMaps and GetRowMap, so the list and the header
        // map are set before anything is added.
        single.SetRowMaps(new List<Dictionary<string,string>>());
        single.SetRowMap(new Dictionary<string,string>());
        single.GetRowMap().Add("mc",("建设单位:") + xm.Xmxx.Mc);
        single.GetRowMap().Add("bz",("备                注：") + xm.Xmxx.DicData["bz"]);

        Dictionary<string,string> tdic = new Dictionary<string,string>();
        single.SetNameList(new List<string>());
        
        // There are three section subtotals plus their grand total. For example, items with Hj
        // 100.5 under "建筑工程窗", 20 under "安装工程窗" and 3 under "1004" give subtotals 100.5, 20 and 3
        // and a grand total of 123.5.
        decimal dzxmjsccfyHjje=0;
        decimal jsbsffyHjje = 0;
        decimal qtxmjsccfyHjje = 0;
        decimal qtxmjejshj = 0;
        // Only items passing the cached predicate count toward the totals. An item whose Lb
        // matches none of the three labels adds nothing to any sum.
        foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Fifteenth))
        {
            if (item.Lb == "建筑工程窗")
            {
                dzxmjsccfyHjje += item.Hj;
                qtxmjejshj += item.Hj;
            }
            else if (item.Lb == "安装工程窗")
            {
                qtxmjsccfyHjje += item.Hj;
                qtxmjejshj += item.Hj;
            }
            else if (item.Lb == "1004")
            {
                jsbsffyHjje += item.Hj;
                qtxmjejshj += item.Hj;
            }
        }

        // The first row carries the unrounded grand total, while the header's "je" set at the end
        // is rounded to two places.
        tdic = new Dictionary<string,string>();
        tdic.Add("index","");
        tdic.Add("mc","单位工程建筑安装工程费");
        tdic.Add("wcsl","");
        tdic.Add("jsfj","");
        tdic.Add("jsje","");
        tdic.Add("je", WriteCommon.ConvertToJe(qtxmjejshj.ToString())); 

        single.GetRowMaps().Add(tdic);

        // Each section header row has an empty unit and price, and takes its subtotal from the
        // loop above.
        tdic = new Dictionary<string,string>();
        tdic.Add("index","(1)");
        tdic.Add("mc","建筑工程窗");
        tdic.Add("wcsl","");
        tdic.Add("jsfj","");
        tdic.Add("jsje","");
        tdic.Add("je", WriteCommon.ConvertToJe(dzxmjsccfyHjje.ToString())); 
        single.GetRowMaps().Add(tdic);

        // Detail rows select items by Lb alone, so they appear in list order between the section
        // header and its summary row. Sl goes into the "jsfj" column and Dj into the "jsje"
        // column.
        foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(p=>p.Lb == "建筑工程窗"))
        {
            if (item.Lb == "建筑工程窗")
            {
                tdic = new Dictionary<string,string>();
                tdic.Add("index",item.Xh);
                tdic.Add("mc",item.Mc);
                tdic.Add("wcsl",item.Dw);
                tdic.Add("jsfj",WriteCommon.ConvertToJe(item.Sl.ToString()));
                tdic.Add("jsje",WriteCommon.ConvertToJe(item.Dj.ToString()));
                tdic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                single.GetRowMaps().Add(tdic);
            }
        }

        // The closing row repeats the section label in index, mc and wcsl and repeats the section
        // subtotal.
        tdic = new Dictionary<string, string>();
        tdic.Add("index", "土建工程");
        tdic.Add("mc", "土建工程");
        tdic.Add("wcsl", "土建工程");
        tdic.Add("jsfj", "");
        tdic.Add("jsje", "");
        tdic.Add("je", WriteCommon.ConvertToJe(dzxmjsccfyHjje.ToString()));
        single.GetRowMaps().Add(tdic);

        tdic = new Dictionary<string,string>();
        tdic.Add("index","(2)");
        tdic.Add("mc","安装工程窗");
        tdic.Add("wcsl","");
        tdic.Add("jsfj","");
        tdic.Add("jsje","");
        tdic.Add("je", WriteCommon.ConvertToJe(qtxmjsccfyHjje.ToString())); 

        single.GetRowMaps().Add(tdic);
        foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(p=>p.Lb =="安装工程窗"))
        {
            if (item.Lb == "安装工程窗")
            {
                tdic = new Dictionary<string,string>();
                tdic.Add("index",item.Xh);
                tdic.Add("mc",item.Mc);
                tdic.Add("wcsl",item.Dw);
                tdic.Add("jsfj",WriteCommon.ConvertToJe(item.Sl.ToString()));
                tdic.Add("jsje",WriteCommon.ConvertToJe(item.Dj.ToString()));
                tdic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                single.GetRowMaps().Add(tdic);
            }
        }

        tdic = new Dictionary<string, string>();
        tdic.Add("index", "安装工程");
        tdic.Add("mc", "安装工程");
        tdic.Add("wcsl", "安装工程");
        tdic.Add("jsfj", "");
        tdic.Add("jsje", "");
        tdic.Add("je", WriteCommon.ConvertToJe(qtxmjsccfyHjje.ToString()));
        single.GetRowMaps().Add(tdic);

        tdic = new Dictionary<string,string>();
        tdic.Add("index","(3)");
        tdic.Add("mc","市政道路工程窗");
        tdic.Add("wcsl","");
        tdic.Add("jsfj","");
        tdic.Add("jsje","");
        tdic.Add("je", WriteCommon.ConvertToJe(jsbsffyHjje.ToString())); 

        single.GetRowMaps().Add(tdic);
        foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(p=>p.Lb=="1004"))
        {
            if (item.Lb == "1004")
            {
                tdic = new Dictionary<string,string>();
                tdic.Add("index",item.Xh);
                tdic.Add("mc",item.Mc);
                tdic.Add("wcsl",item.Dw);
                tdic.Add("jsfj",WriteCommon.ConvertToJe(item.Sl.ToString()));
                tdic.Add("jsje",WriteCommon.ConvertToJe(item.Dj.ToString()));
                tdic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                single.GetRowMaps().Add(tdic);
            }
        }

        tdic = new Dictionary<string, string>();
        tdic.Add("index", "市政道路工程");
        tdic.Add("mc", "市政道路工程");
        tdic.Add("wcsl", "市政道路工程");
        tdic.Add("jsfj", "");
        tdic.Add("jsje", "");
        tdic.Add("je", WriteCommon.ConvertToJe(jsbsffyHjje.ToString()));
        single.GetRowMaps().Add(tdic);
        // The header total is added only after all rows are built, because qtxmjejshj is complete
        // once the first loop ends.
        single.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(qtxmjejshj, 2).ToString()));

        return single;
    }
   /// <summary>
   /// Emits one row per item passing the cached predicate, in list order, and sums Hj into the
   /// header total. With no matching items there are no rows and the total is zero.
   /// </summary>
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public TableContext WriteZcbfwf_Xm_SHST(XmData xm, string args1, string args2)
    {
        TableContext single = new TableContext();
        single.SetRowMaps(new List<Dictionary<string,string>>());
        single.SetRowMap(new Dictionary<string,string>());
        single.GetRowMap().Add("mc",("建设单位:") + xm.Xmxx.Mc);
        single.GetRowMap().Add("bz",("备                注：") + xm.Xmxx.DicData["bz"]);

        Dictionary<string,string> tdic = new Dictionary<string,string>();
        single.SetNameList(new List<string>());

       
        decimal hjje = 0;
        
        foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(PredicateCache.Instance.HasDataType16Seventh))
        {
            tdic = new Dictionary<string,string>();
            tdic.Add("index",item.Xh);
            tdic.Add("mc",item.Mc);
            // "jsbz" is read from the item's DicData and formatted as an amount, while "jsbfh" is
            // copied as stored. Fl is formatted as a rate by ConvertToFl rather than as an amount.
            tdic.Add("jsbz", WriteCommon.ConvertToJe(item.DicData["jsbz"].ToString()));
            tdic.Add("jsbfh", item.DicData["jsbfh"]);
            tdic.Add("wcsl", WriteCommon.ConvertToFl(item.Fl.ToString()));
            tdic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
            hjje +=item.Hj;
            single.GetRowMaps().Add(tdic);
        }

        // The total comes from the unrounded Hj values and is rounded once here, so it can differ
        // from the sum of the per-row amounts as displayed.
        single.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjje,2).ToString()));

        return single;
    }

  /// <summary>
  /// Works like WriteZcbfwf_Xm_SHST, but it takes every entry of ListGfsj with no filter and shows
  /// an "sl" column instead of the two "jsbz"/"jsbfh" columns.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public TableContext WriteGfSj_Xm_SHST(XmData xm, string args1, string args2)
    {
        TableContext single = new TableContext();
        single.SetRowMaps(new List<Dictionary<string,string>>());
        single.SetRowMap(new Dictionary<string,string>());
        single.GetRowMap().Add("mc",("建设单位:") + xm.Xmxx.Mc);
        single.GetRowMap().Add("bz",("备                注：") + xm.Xmxx.DicData["bz"]);

        Dictionary<string,string> tdic = new Dictionary<string,string>();
        single.SetNameList(new List<string>());
        decimal hjje = 0;
        
        foreach (QingBiaoData item in xm.xmdw.ListGfsj)
        {
            tdic = new Dictionary<string,string>();
            tdic.Add("index",item.Xh);
            tdic.Add("mc", item.Mc);
            // The "sl" value comes straight from the item's DicData without any formatting.
            tdic.Add("sl", item.DicData["sl"]);
            tdic.Add("wcsl", WriteCommon.ConvertToFl(item.Fl.ToString()));
            tdic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
            hjje +=item.Hj;
            single.GetRowMaps().Add(tdic);
        }

        // The header total rounds the accumulated Hj sum to two places, the same way the other two
        // methods do.
        single.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjje, 2).ToString()));

        return single;
    }
    }
 
}
