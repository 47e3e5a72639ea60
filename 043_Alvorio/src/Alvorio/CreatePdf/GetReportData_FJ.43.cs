/*
 * Builds the rows of one report table from a ReportData object: a header map with the name and
 * unit, then one string-keyed row per entry from ListFbfx followed by ListCsxm. Both lists are
 * walked the same way: DBDR items are replaced by their children, MXD items are kept only at the
 * list's chosen level, and each kept row is followed by rows for its XMD children. All rows share
 * one set of column keys fetched from NativeCryptoHelper, and every numeric cell passes through
 * WriteCommon.ConvertToJe. The ListFbfx pass and the DBDR branch of ListCsxm read numbers from
 * DicData, while the MXD branch of ListCsxm reads typed properties.
 */
using System.Collections.Generic;
using iTextSharp.text.pdf;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        #region Gcqdbxm

        /// <summary>
        /// Returns a TableContext whose header map and row list are filled here; the name list is
        /// set to an empty list and nothing in this method adds to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcsfxb_TB_ShBh(ReportData gc, string args1, string args2)
        {
            // These strings serve both as lookup keys into each node's DicData and as output
            // column names, so any two that are equal would make a later Dictionary.Add throw
            // ArgumentException.
            string mcKey = NativeCryptoHelper.DecryptPayloadText(12252);
            string gcxxPrefix = NativeCryptoHelper.DecryptPayloadText(24362);
            string dwHeaderKey = NativeCryptoHelper.DecryptPayloadText(24376);
            string dwPrefix = NativeCryptoHelper.DecryptPayloadText(24386);
            string xhKey = NativeCryptoHelper.DecryptPayloadText(11678);
            string bhKey = NativeCryptoHelper.DecryptPayloadText(12214);
            string dbBhKey = NativeCryptoHelper.DecryptPayloadText(25932);
            string dwKey = NativeCryptoHelper.DecryptPayloadText(12328);
            string slKey = NativeCryptoHelper.DecryptPayloadText(20646);
            string rgfKey = NativeCryptoHelper.DecryptPayloadText(20778);
            string clfKey = NativeCryptoHelper.DecryptPayloadText(20788);
            string jxfKey = NativeCryptoHelper.DecryptPayloadText(20798);
            string glfKey = NativeCryptoHelper.DecryptPayloadText(25944);
            string glfDataKey = NativeCryptoHelper.DecryptPayloadText(20808);
            string djKey = NativeCryptoHelper.DecryptPayloadText(12366);
            string childDjDataKey = NativeCryptoHelper.DecryptPayloadText(18930);

            // The row list and header map must be set before GetRowMaps and GetRowMap are used
            // below.
            TableContext r = new TableContext();
            r.SetRowMaps(new List<Dictionary<string, string>>());
            r.SetRowMap(new Dictionary<string, string>());
            r.GetRowMap().Add(mcKey, gcxxPrefix + gc.Mc);//工程名称
            // The unit header is read from the parent's Xmxx.DicData under the same key it is
            // written under.
            r.GetRowMap().Add(dwHeaderKey, dwPrefix + gc.xmParent.Xmxx.DicData[dwHeaderKey]);//总计单位
            Dictionary<string, string> dic = new Dictionary<string, string>();
            r.SetNameList(new List<string>());
            // A level of -1 means no ListFbfx item has Level above 0, and in that case every MXD
            // item is kept.
            int level = -1;
            if (gc.ListFbfx.Any(k => { return k.Level > 0; }))
            {
                // Any has already shown a match exists, so FirstOrDefault cannot return null here.
                // The level comes from the first match in list order, not the smallest: for Levels
                // 0, 2, 3, 2 it is 2, so MXD items at 0 and 3 are skipped.
                level = gc.ListFbfx.FirstOrDefault(k => { return k.Level > 0; }).Level;
            }
            // XMD items at the top of ListFbfx match neither branch below and produce no row of
            // their own.
            foreach (var item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.DBDR)
                {
                    // A DBDR item writes no row for itself; each of its children becomes a
                    // top-level row, whatever the child's type and level.
                    foreach (var e in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(xhKey, e.Xh);
                        dic.Add(bhKey, e.Bh);
                        // Top-level rows leave the dbBhKey column empty; child rows below put
                        // their Bh there instead, leaving xhKey and bhKey blank.
                        dic.Add(dbBhKey, "");
                        dic.Add(mcKey, e.Mc);
                        dic.Add(dwKey, e.Dw);
                        // Each DicData lookup must find its key; the cell text is whatever
                        // ConvertToJe returns for the stored value.
                        dic.Add(slKey, WriteCommon.ConvertToJe(e.DicData[slKey]));
                        dic.Add(rgfKey, WriteCommon.ConvertToJe(e.DicData[rgfKey]));
                        dic.Add(clfKey, WriteCommon.ConvertToJe(e.DicData[clfKey]));
                        dic.Add(jxfKey, WriteCommon.ConvertToJe(e.DicData[jxfKey]));
                        // The glfKey column is filled from the glfDataKey entry, so the read key
                        // and the written column differ.
                        dic.Add(glfKey, WriteCommon.ConvertToJe(e.DicData[glfDataKey]));
                        dic.Add(djKey, WriteCommon.ConvertToJe(e.DicData[djKey]));
                        r.GetRowMaps().Add(dic);
                        // Only XMD children are listed under a row, one level deep; their own
                        // children are not visited.
                        foreach (var le in e.Children.Where(k => { return k.DataType == EnumDataType.XMD; }))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add(xhKey, "");
                            dic.Add(bhKey, "");
                            dic.Add(dbBhKey, le.Bh);
                            dic.Add(mcKey, le.Mc);
                            dic.Add(dwKey, le.Dw);
                            dic.Add(slKey, WriteCommon.ConvertToJe(le.DicData[slKey]));
                            dic.Add(rgfKey, WriteCommon.ConvertToJe(le.DicData[rgfKey]));
                            dic.Add(clfKey, WriteCommon.ConvertToJe(le.DicData[clfKey]));
                            dic.Add(jxfKey, WriteCommon.ConvertToJe(le.DicData[jxfKey]));
                            dic.Add(glfKey, WriteCommon.ConvertToJe(le.DicData[glfDataKey]));
                            // Child rows take the djKey column from the childDjDataKey entry, not
                            // from djKey as parent rows do.
                            dic.Add(djKey, WriteCommon.ConvertToJe(le.DicData[childDjDataKey]));
                            r.GetRowMaps().Add(dic);
                        }
                    }
                }

                if (item.DataType == EnumDataType.MXD)
                {
                    // An MXD item at any other level is dropped together with its XMD children.
                    if (level == -1 || item.Level == level)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(xhKey, item.Xh);
                        dic.Add(bhKey, item.Bh);
                        dic.Add(dbBhKey, "");
                        dic.Add(mcKey, item.Mc);
                        dic.Add(dwKey, item.Dw);
                        dic.Add(slKey, WriteCommon.ConvertToJe(item.DicData[slKey]));
                        dic.Add(rgfKey, WriteCommon.ConvertToJe(item.DicData[rgfKey]));
                        dic.Add(clfKey, WriteCommon.ConvertToJe(item.DicData[clfKey]));
                        dic.Add(jxfKey, WriteCommon.ConvertToJe(item.DicData[jxfKey]));
                        dic.Add(glfKey, WriteCommon.ConvertToJe(item.DicData[glfDataKey]));
                        dic.Add(djKey, WriteCommon.ConvertToJe(item.DicData[djKey]));
                        r.GetRowMaps().Add(dic);
                        foreach (var le in item.Children.Where(k => { return k.DataType == EnumDataType.XMD; }))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add(xhKey, "");
                            dic.Add(bhKey, "");
                            dic.Add(dbBhKey, le.Bh);
                            dic.Add(mcKey, le.Mc);
                            dic.Add(dwKey, le.Dw);
                            dic.Add(slKey, WriteCommon.ConvertToJe(le.DicData[slKey]));
                            dic.Add(rgfKey, WriteCommon.ConvertToJe(le.DicData[rgfKey]));
                            dic.Add(clfKey, WriteCommon.ConvertToJe(le.DicData[clfKey]));
                            dic.Add(jxfKey, WriteCommon.ConvertToJe(le.DicData[jxfKey]));
                            dic.Add(glfKey, WriteCommon.ConvertToJe(le.DicData[glfDataKey]));
                            dic.Add(djKey, WriteCommon.ConvertToJe(le.DicData[childDjDataKey]));
                            r.GetRowMaps().Add(dic);
                        }
                    }
                }
            }
          
            // The level is reset and recomputed, so ListCsxm has its own level regardless of the
            // one chosen for ListFbfx.
            level = -1;
            if (gc.ListCsxm.Any((k => { return k.Level > 0; })))
            {
                level = gc.ListCsxm.FirstOrDefault((k => { return k.Level > 0; })).Level;
            }
            // XMD items are filtered out here before branching, so they never become top-level
            // rows.
            foreach (var item in gc.ListCsxm.Where(k => { return k.DataType != EnumDataType.XMD; }))
            {
                // Same expansion as the ListFbfx pass, still reading numbers from DicData.
                if (item.DataType == EnumDataType.DBDR)
                {
                    foreach (var e in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(xhKey, e.Xh);
                        dic.Add(bhKey, e.Bh);
                        dic.Add(dbBhKey, "");
                        dic.Add(mcKey, e.Mc);
                        dic.Add(dwKey, e.Dw);
                        dic.Add(slKey, WriteCommon.ConvertToJe(e.DicData[slKey]));
                        dic.Add(rgfKey, WriteCommon.ConvertToJe(e.DicData[rgfKey]));
                        dic.Add(clfKey, WriteCommon.ConvertToJe(e.DicData[clfKey]));
                        dic.Add(jxfKey, WriteCommon.ConvertToJe(e.DicData[jxfKey]));
                        dic.Add(glfKey, WriteCommon.ConvertToJe(e.DicData[glfDataKey]));
                        dic.Add(djKey, WriteCommon.ConvertToJe(e.DicData[djKey]));
                        r.GetRowMaps().Add(dic);
                        foreach (var le in e.Children.Where(k => { return k.DataType == EnumDataType.XMD; }))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add(xhKey, "");
                            dic.Add(bhKey, "");
                            dic.Add(dbBhKey, le.Bh);
                            dic.Add(mcKey, le.Mc);
                            dic.Add(dwKey, le.Dw);
                            dic.Add(slKey, WriteCommon.ConvertToJe(le.DicData[slKey]));
                            dic.Add(rgfKey, WriteCommon.ConvertToJe(le.DicData[rgfKey]));
                            dic.Add(clfKey, WriteCommon.ConvertToJe(le.DicData[clfKey]));
                            dic.Add(jxfKey, WriteCommon.ConvertToJe(le.DicData[jxfKey]));
                            dic.Add(glfKey, WriteCommon.ConvertToJe(le.DicData[glfDataKey]));
                            dic.Add(djKey, WriteCommon.ConvertToJe(le.DicData[childDjDataKey]));
                            r.GetRowMaps().Add(dic);
                        }
                    }
                }

                // MXD rows in ListCsxm are built from typed properties converted with ToString
                // rather than from DicData.
                if (item.DataType == EnumDataType.MXD)
                {
                    if (level == -1 || item.Level == level)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(xhKey, item.Xh);
                        dic.Add(bhKey, item.Bh);
                        dic.Add(dbBhKey, "");
                        dic.Add(mcKey, item.Mc);
                        dic.Add(dwKey, item.Dw);
                        // Each property is turned into text with ToString before ConvertToJe, so
                        // the cell depends on that ToString output.
                        dic.Add(slKey, WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dic.Add(rgfKey, WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dic.Add(clfKey, WriteCommon.ConvertToJe(item.Clf.ToString()));
                        dic.Add(jxfKey, WriteCommon.ConvertToJe(item.Jxf.ToString()));
                        dic.Add(glfKey, WriteCommon.ConvertToJe(item.Glf.ToString()));
                        dic.Add(djKey, WriteCommon.ConvertToJe(item.Dj.ToString()));
                        r.GetRowMaps().Add(dic);
                        foreach (var le in item.Children.Where(k => { return k.DataType == EnumDataType.XMD; }))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add(xhKey, "");
                            dic.Add(bhKey, "");
                            dic.Add(dbBhKey, le.Bh);
                            dic.Add(mcKey, le.Mc);
                            dic.Add(dwKey, le.Dw);
                            dic.Add(slKey, WriteCommon.ConvertToJe(le.Sl.ToString()));
                            dic.Add(rgfKey, WriteCommon.ConvertToJe(le.Rgf.ToString()));
                            dic.Add(clfKey, WriteCommon.ConvertToJe(le.Clf.ToString()));
                            dic.Add(jxfKey, WriteCommon.ConvertToJe(le.Jxf.ToString()));
                            dic.Add(glfKey, WriteCommon.ConvertToJe(le.Glf.ToString()));
                            // The djKey column for child rows comes from Hj here, while the parent
                            // row uses Dj.
                            dic.Add(djKey, WriteCommon.ConvertToJe(le.Hj.ToString()));
                            r.GetRowMaps().Add(dic);
                        }
                    }
                }
            }

            // Rows are in walk order: all ListFbfx rows, then all ListCsxm rows, each parent
            // directly followed by its XMD children.
            return r;
        }

        #endregion
    }
}
