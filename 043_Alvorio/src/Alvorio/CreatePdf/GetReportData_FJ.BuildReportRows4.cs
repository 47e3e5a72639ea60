/*
 * Builds the rows for a comprehensive unit price attachment covering sub-item works and measure
 * items, for use as PDF report data. If the project's GC_TYPE entry is "单位工程", it returns null.
 * Otherwise it returns a list holding one TableContext, which carries a title line in its
 * single-row map and one flat list of row dictionaries. Each kept top-level item from gc.ListFbfx,
 * then gc.ListCsxm, becomes a numbered row. Unnumbered rows for its children follow it, and every
 * cost figure is stored as text formatted by WriteCommon.ConvertToJe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.ServiceReference;
using DataBaseInterFace.Model;
using System.Data;
using System.Windows.Forms;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 分部分项及措施项目综合单价附件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildReportRows4(Dwgc gc, string args1, string args2)
        {
            #region 附件
            // A unit-project input gets null rather than an empty list, so callers have to check
            // for null before using the result.
            if (gc.DicData[StaticData.GC_TYPE] == "单位工程")
            {
                return null;
            }

            List<TableContext> _listFile = new List<TableContext>();
            TableContext _nodeFile = new TableContext();
            // The row list, name list and single-row map are set here, before the GetRowMap and
            // GetRowMaps calls below add to them. The name list stays empty in this method.
            _nodeFile.SetRowMaps(new List<Dictionary<string, string>>());
            // This starting dictionary is never filled; every row gets a new one below.
            Dictionary<string, string> _dicZl = new Dictionary<string, string>();
            _nodeFile.SetNameList(new List<string>());
            _nodeFile.SetRowMap(new Dictionary<string, string>());
            // The title row sits in the single-row map, apart from the data rows. The number line
            // shows gc.Bh and the short-name line shows gc.Mc, in that order.
            _nodeFile.GetRowMap().Add(StaticData.PUBLIC_CODE.ZH_MC, StaticData.FJ_ZHDJ.FULLTEXTTITLE + "\r\n项目编号：" + gc.Bh + "\r\n项目简称：" + gc.Mc + StaticData.FJ_ZHDJ.FULLTEXTSUFFIX);

            #region 内容            
            // One counter serves both loops, so measure items carry on the numbering after the
            // sub-item rows. For example, if three sub-items are kept they take 1 to 3, and the
            // first measure item gets 4. Child rows never advance the counter.
            int increaceIndex = 1;
            // Contains is a substring test, so an item is skipped wherever "0001" appears in its
            // Bh, not only at the end. The children of a skipped item are skipped with it.
            foreach (QingBiaoData tz in gc.ListFbfx.Where(m => !m.Bh.Contains("0001")))
            {
                // A new dictionary is needed for each row because the row list stores a reference.
                // Reusing one dictionary would make every stored row show the last item's values.
                _dicZl = new Dictionary<string, string>();
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_XH, (increaceIndex++).ToString());
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_BH, tz.Bh);
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_MC, tz.Mc);
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_CONTENTNAME, tz.Dw);

                #region 工程总概算表各项指标
                // Each figure goes through ToString and then ConvertToJe, so the row holds only
                // display strings and no numbers.
                _dicZl.Add(StaticData.FJ.ZH_SL, WriteCommon.ConvertToJe(tz.Sl.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_RGF, WriteCommon.ConvertToJe(tz.Rgf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_CLF, WriteCommon.ConvertToJe(tz.Clf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_JXF, WriteCommon.ConvertToJe(tz.Jxf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_GLF, WriteCommon.ConvertToJe(tz.Glf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_LR, WriteCommon.ConvertToJe(tz.Lr.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_DJ, WriteCommon.ConvertToJe(tz.Dj.ToString()));
                #endregion

                _nodeFile.GetRowMaps().Add(_dicZl);

                // Only one level of children is read. A child is dropped only when its Bh is
                // exactly the empty string.
                foreach (QingBiaoData tzd in tz.Children)
                {
                    if (tzd.Bh != "")
                    {
                        _dicZl = new Dictionary<string, string>();
                        // An empty sequence number makes the child row appear unnumbered under its
                        // parent's numbered row.
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_XH, "");
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_BH, tzd.Bh);
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_MC, tzd.Mc);
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_CONTENTNAME, tzd.Dw);

                        #region 工程总概算表子项各项指标
                        _dicZl.Add(StaticData.FJ.ZH_SL, WriteCommon.ConvertToJe(tzd.Sl.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_RGF, WriteCommon.ConvertToJe(tzd.Rgf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_CLF, WriteCommon.ConvertToJe(tzd.Clf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_JXF, WriteCommon.ConvertToJe(tzd.Jxf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_GLF, WriteCommon.ConvertToJe(tzd.Glf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_LR, WriteCommon.ConvertToJe(tzd.Lr.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_DJ, WriteCommon.ConvertToJe(tzd.Dj.ToString()));
                        #endregion

                        _nodeFile.GetRowMaps().Add(_dicZl);
                    }
                }
            }
            #endregion

            #region 措施项目
            // Measure items use the same row layout and the same child handling as the sub-items.
            // Their rows are appended to the same list after all the sub-item rows, so both
            // sections form one table.
            foreach (QingBiaoData tz in gc.ListCsxm.Where(m => !m.Bh.Contains("0001")))
            {
                _dicZl = new Dictionary<string, string>();
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_XH, (increaceIndex++).ToString());
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_BH, tz.Bh);
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_MC, tz.Mc);
                _dicZl.Add(StaticData.PUBLIC_CODE.ZH_CONTENTNAME, tz.Dw);

                #region 工程总概算表各项指标
                _dicZl.Add(StaticData.FJ.ZH_SL, WriteCommon.ConvertToJe(tz.Sl.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_RGF, WriteCommon.ConvertToJe(tz.Rgf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_CLF, WriteCommon.ConvertToJe(tz.Clf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_JXF, WriteCommon.ConvertToJe(tz.Jxf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_GLF, WriteCommon.ConvertToJe(tz.Glf.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_LR, WriteCommon.ConvertToJe(tz.Lr.ToString()));
                _dicZl.Add(StaticData.FJ.ZH_DJ, WriteCommon.ConvertToJe(tz.Dj.ToString()));
                #endregion

                _nodeFile.GetRowMaps().Add(_dicZl);

                foreach (QingBiaoData tzd in tz.Children)
                {
                    if (tzd.Bh != "")
                    {
                        _dicZl = new Dictionary<string, string>();
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_XH, "");
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_BH, tzd.Bh);
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_MC, tzd.Mc);
                        _dicZl.Add(StaticData.PUBLIC_CODE.ZH_CONTENTNAME, tzd.Dw);

                        #region 工程总概算表子项各项指标
                        _dicZl.Add(StaticData.FJ.ZH_SL, WriteCommon.ConvertToJe(tzd.Sl.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_RGF, WriteCommon.ConvertToJe(tzd.Rgf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_CLF, WriteCommon.ConvertToJe(tzd.Clf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_JXF, WriteCommon.ConvertToJe(tzd.Jxf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_GLF, WriteCommon.ConvertToJe(tzd.Glf.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_LR, WriteCommon.ConvertToJe(tzd.Lr.ToString()));
                        _dicZl.Add(StaticData.FJ.ZH_DJ, WriteCommon.ConvertToJe(tzd.Dj.ToString()));
                        #endregion

                        _nodeFile.GetRowMaps().Add(_dicZl);
                    }
                }
            }

            #endregion

            // The single context is wrapped in a list, which is the return shape this method gives
            // for a non-unit project.
            _listFile.Add(_nodeFile);
            return _listFile;
            #endregion
        }
    }
}
