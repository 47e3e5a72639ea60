/*
 * Builds the data for one detail report table from an XmData. Each entry of xm.gGcList whose Yxbz
 * equals a fixed decoded text becomes a numbered row. A summary row then comes from xm.Ztbxx, with
 * a caption built from xm.Xmxx.Mc. Amounts pass through WriteCommon.ConvertToJe, and args1 and
 * args2 are never read.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildDetailReport(XmData xm, string args1, string args2)
        {
            List<TableContext> _mergeList = new List<TableContext>();
            TableContext _writeObj = new TableContext();

            // The row list has to exist before the loop, because each row is appended through
            // GetRowMaps().
            _writeObj.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> _dic1 = new Dictionary<string, string>();

            // The sequence number rises only for kept entries, so three matches get 1, 2, 3 even
            // when other entries are skipped.
            int _xh = 1;
            foreach (var _gc in xm.gGcList.Where(g => g.Yxbz == Resources.NativeCryptoHelper.DecryptPayloadText(11626)))
            {
                // Each row needs its own dictionary, or every list entry would point at the same
                // map.
                _dic1 = new Dictionary<string, string>();
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (_xh++).ToString());
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), _gc.Mc);
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(_gc.Zzj.ToString()));
                // The same decoded key reads DicData and names the column, and the indexer throws
                // if that key is missing.
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(_gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(_gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]));
                _dic1.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(_gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]));
                _writeObj.GetRowMaps().Add(_dic1);
            }

            _writeObj.SetRowMap(new Dictionary<string, string>());
            // The summary row takes this column from Ztbxx.DicData, while the detail rows take it
            // from Zzj.
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]));
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]));
            // The caption is a decoded prefix plus the project name, with no amount formatting.
            _writeObj.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
            // The returned list always holds exactly one TableContext.
            _mergeList.Add(_writeObj);
            return _mergeList;
        }
    }
}
