using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    internal class GetReportData_FJ
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildDetailReport(XmData xm, string args1, string args2)
        {
            // The result is always a list with a single table, so callers can treat it the same
            // way as lists that combine several tables.
            List<TableContext> _mergeList = new List<TableContext>();
            TableContext _writeObj = new TableContext();

            _writeObj.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> _dic1 = new Dictionary<string, string>();

            // The sequence number gives each row its displayed index.
            int _xh = 1;
            // Only unit projects whose flag equals the valid-flag text are listed, and they keep
            // their source order. If none match, the list of rows is empty but the summary map is
            // still written.
            foreach (var _gc in xm.gGcList.Where(g => g.Yxbz == Resources.NativeCryptoHelper.DecryptPayloadText(11626)))
            {
                _dic1 = new Dictionary<string, string>();
                // The sequence number starts at 1 and counts only the units that pass the filter,
                // so numbering has no gaps.
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (_xh++).ToString());
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), _gc.Mc);
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(_gc.Zzj.ToString()));
                // Each amount is looked up by the same key in the unit's data dictionary. A
                // missing key throws KeyNotFoundException, so every valid unit must carry all of
                // these entries.
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(_gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(_gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]));
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(_gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]));
                _writeObj.GetRowMaps().Add(_dic1);
            }

            _writeObj.SetRowMap(new Dictionary<string, string>());
            // Project totals come from the summary data, not from adding up the rows above, so the
            // two can differ if the stored values disagree.
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
            _mergeList.Add(_writeObj);
            return _mergeList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwhz_JALRIREN(XmData xm, string args1, string args2)
        {
            List<TableContext> _mergeList = new List<TableContext>();
            TableContext _writeObj = new TableContext();

            _writeObj.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> _dic1 = new Dictionary<string, string>();

            int _xh = 1;
            // These hold the last matching raw text per unit and are shown as is after formatting.
            string _a6 = "";
            string _a7 = "";
            string _a8 = "";
            // These decimal accumulators avoid floating-point drift when many currency amounts are
            // added together.
            decimal _sumA3 = 0;
            decimal _sumA4 = 0;
            decimal _sumA5 = 0;
            decimal _sumA6 = 0;
            decimal _sumA7 = 0;
            foreach (var _gc in xm.gGcList.Where(g => g.Yxbz == Resources.NativeCryptoHelper.DecryptPayloadText(11626)))
            {
                // Only the per-unit amount is reset for each unit project; the other accumulators
                // keep running so the grand-total row covers every valid unit.
                _sumA4 = 0;
                // These three are reset to empty text for each unit, so a unit with no matching
                // items shows an empty value instead of carrying over the previous unit's value.
                _a6 = "";
                _a7 = "";
                _a8 = "";
                foreach (var item in _gc.ListDwhz)
                {
                    // The branches are checked in order, so only the first matching category code
                    // counts an item. An item whose code matches none of them adds nothing to the
                    // row or the totals.
                    if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14274))
                    {
                        // The row keeps only the raw text of the last matching item, while the
                        // grand total adds up every matching item. If a unit has two such items,
                        // its row shows only the second one, but the total includes both.
                        _a6 = item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)];
                        // An empty amount is swapped for a fixed default text before
                        // Convert.ToDecimal, so a blank cell does not throw a FormatException; any
                        // other non-numeric text still throws and aborts the whole report.
                        _sumA3 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                    else if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                    {
                        // This branch follows the same rule: the row shows the last matching text
                        // and the running total adds every match.
                        _a8 = item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)];
                        _sumA7 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                    else if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14194) || item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                    {
                        // Both category codes in this branch add the same amount twice: once into
                        // the per-unit figure and once into the running grand total. For example,
                        // 120.50 and 30.25 for one unit give 150.75 in that unit's row, and the
                        // grand total grows by the same 150.75.
                        _sumA4 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                        _sumA5 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                    }
                    else if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(22350))
                    {
                        // The row takes the last matching value as text, and the running total
                        // adds up all matches, in the same way as the branch above.
                        _a7 = item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)];
                        _sumA6 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                }

                foreach (var item in _gc.ListQtxm)
                {
                    if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22364)] == Resources.NativeCryptoHelper.DecryptPayloadText(18806))
                    {
                        // Rows from the other-items list that match this category are added to the
                        // same per-unit figure and grand total as the two codes above, so that
                        // column combines both sources.
                        _sumA4 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        _sumA5 += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                }

                _dic1 = new Dictionary<string, string>();
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (_xh++).ToString());
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), _gc.Mc);
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(_a6));
                // The per-unit figure is rounded to two decimals before formatting; the grand
                // totals below are rounded separately from their unrounded sums.
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(_sumA4, 2).ToString()));
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(_a7));
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(_a8));
                _writeObj.GetRowMaps().Add(_dic1);
            }

            _writeObj.SetRowMap(new Dictionary<string, string>());
            // The grand totals are built from the accumulated sums instead of stored project
            // totals, so they match the per-unit items read above.
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(WriteCommon.MathRound(_sumA3, 2).ToString()));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(_sumA5, 2).ToString()));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(_sumA6, 2).ToString()));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(_sumA7, 2).ToString()));
            // The title row is built in the same way as in BuildDetailReport.
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
            _mergeList.Add(_writeObj);
            return _mergeList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZBBg_JALRIREN(XmData xm, string args1, string args2)
        {
            List<TableContext> _mergeList = new List<TableContext>();
            TableContext _writeObj = new TableContext();

            _writeObj.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> _dic1 = new Dictionary<string, string>();

            // This reassignment throws away the dictionary created above. Each row needs its own
            // new dictionary because the list stores references, and reusing one dictionary would
            // make every row the same.
            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14194));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22376));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22394));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14214));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22416));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22426));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18910));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22448));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22490));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14230));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22512));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22530));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14252));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22552));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22580));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14274));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22602));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22634));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21708));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22660));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22688));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21714));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22710));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22728));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18916));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22754));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22788));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21720));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22814));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22838));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22864));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22872));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22884));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22910));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22918));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(22944));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22970));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22978));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23002));
            _writeObj.GetRowMaps().Add(_dic1);

            _dic1 = new Dictionary<string, string>();
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23024));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23032));
            _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23066));
            _writeObj.GetRowMaps().Add(_dic1);

            // No summary map is set for this table; only the list of rows is filled in.
            _mergeList.Add(_writeObj);
            return _mergeList;
        }
    }
}
