/*
 * Builds fixed tables of text rows. Each of the two static methods returns a new list that holds
 * one ReportModels2.TableContext, whose row maps are filled with strings fetched by numeric id
 * through Resources.NativeCryptoHelper.DecryptPayloadText. Every row is a dictionary with the same
 * three keys, taken from ids 11678, 12252 and 12214, so a consumer can read any row by those keys.
 * Both methods produce fifteen rows in one fixed order, with matching ids under the 11678 key.
 * WriteBDBg_JALRIREN uses other ids for the 12252 value in three rows and for the 12214 value in
 * every row. The class has no fields, so the methods can be called in any order and each call
 * returns independent objects.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using DataBaseInterFace.Common;
using System.Drawing.Imaging;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static methods and no fields. Because it is internal, only code in the same
    /// assembly can call them.
    /// </summary>
    internal class GetReportData_FJ
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
        /// frame in stack traces. It has no effect on the returned data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ReportModels2.TableContext> WriteBg_JALRIREN(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // The outer list is the return value and ends up with exactly one element, the
            // pageinfo built below, so a caller finds the whole table at index 0.
            List<ReportModels2.TableContext> List = new List<ReportModels2.TableContext>();
            // pageinfo collects all fifteen rows and is added to List only after the last row is
            // in place.
            ReportModels2.TableContext pageinfo = new ReportModels2.TableContext();
            // The row list has to be set before the first row is appended. Every later step
            // appends through GetRowMaps, so the code relies on that getter returning the list set
            // here.
            pageinfo.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> TempDic = new Dictionary<string, string>();
            TempDic = new Dictionary<string, string>();
            // Every row uses the same three keys: the texts for ids 11678, 12252 and 12214.
            // Dictionary.Add throws ArgumentException when a key is already present, so these
            // three ids must give distinct strings, or building the first row fails.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14194));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23088));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23104));
            // The row is stored by reference, which is why a new dictionary is created before each
            // later row. If TempDic were reused, every entry in the row list would be the same
            // object, and the next Add under the 11678 key would throw on the duplicate.
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // The three key ids are decrypted again for each row, so each row costs six
            // DecryptPayloadText calls, and the fifteen rows cost ninety calls per method call.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14214));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22416));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23126));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // Row order is only the order of the Add calls. The first-key ids do not ascend (18910
            // here comes between 14214 and 14230), so sorting the rows by id would reorder the
            // table.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18910));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23148));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23174));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14230));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22448));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23196));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14252));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22512));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23218));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14274));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22552));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23240));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // The ids under the 12214 key rise with each row, from 23104 in the first row to 23470
            // in the last. The ids under the 12252 key follow no such order; for example, 22416 in
            // row two is lower than 23088 in row one.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21708));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22602));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23262));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21714));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22660));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23288));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // As in row three, this first-key id (18916) sits out of step with its neighbours
            // 21714 and 21720. It has to stay at position nine so that the rows keep their
            // positions in both methods.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18916));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22710));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23310));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21720));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22754));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23336));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22864));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22814));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23362));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22910));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22872));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23388));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22970));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22918));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23414));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23024));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22978));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23440));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // This is the fifteenth and last row. Any caller that counts rows or takes the last
            // one by position depends on this row staying at the end.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23462));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23032));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23470));
            pageinfo.GetRowMaps().Add(TempDic);

            // pageinfo is the only element added, so the returned list always has a count of one,
            // however many rows the table holds.
            List.Add(pageinfo);

            // The list, the TableContext and every dictionary are created during this call. A
            // caller can change the rows without affecting what the next call returns.
            return List;
        }

        /// <summary>
        /// This works like WriteBg_JALRIREN and builds the same fourteen rows keyed by the same
        /// first-key ids. Only the value ids differ. For example, the first row uses 23492 and
        /// 23510 here, where WriteBg_JALRIREN uses 23088 and 23104.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ReportModels2.TableContext> WriteBDBg_JALRIREN(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // A new list is built on each call, as in WriteBg_JALRIREN. No state is shared between the
            // two methods or between calls.
            List<ReportModels2.TableContext> List = new List<ReportModels2.TableContext>();
            // Set up as in WriteBg_JALRIREN: one TableContext whose row list is created before any
            // row is appended through GetRowMaps.
            ReportModels2.TableContext pageinfo = new ReportModels2.TableContext();
            pageinfo.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> TempDic = new Dictionary<string, string>();

            TempDic = new Dictionary<string, string>();
            // Keep the rows in the same order as in WriteBg_JALRIREN, so that a row at a given position
            // carries the same first-key id in both style sets.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14194));
            // This row is one of three, with rows three and thirteen, whose 12252 value id differs
            // from WriteBg_JALRIREN. Every other row uses the same id under that key in both
            // methods.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23492));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23510));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // Row two keeps 22416 under 12252, as WriteBg_JALRIREN does, and only its 12214 id
            // differs: 23532 here against 23126.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14214));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22416));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23532));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // The second value differs from the matching row in WriteBg_JALRIREN: 23554 here against
            // 23148 there. The third value differs as well.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18910));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23554));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23582));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // From this row on, the second value matches WriteBg_JALRIREN until the thirteenth row.
            // Only the third value differs.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14230));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22448));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23604));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // The 12214 ids in this method rise from 23510 in the first row to 23896 in the last.
            // All of them lie above the largest one in WriteBg_JALRIREN (23470), so the two
            // methods share no third-value id.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14252));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22512));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23626));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14274));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22552));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23648));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21708));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22602));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23670));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21714));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22660));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23696));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // Row nine again carries first-key id 18916 between 21714 and 21720, at the same
            // uneven position as in WriteBg_JALRIREN. Moving it in only one method would break the
            // position match between the two sets.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18916));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22710));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23718));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(21720));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22754));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23744));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22864));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22814));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23770));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22910));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22872));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23796));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // The second value here is 23822, while the matching row in WriteBg_JALRIREN uses 22918.
            // This is the last row where the second value differs between the two methods.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(22970));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23822));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23848));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // Row fourteen reuses 22978 under 12252, as WriteBg_JALRIREN does, with 23874 in place
            // of 23440 under 12214.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23024));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22978));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23874));
            pageinfo.GetRowMaps().Add(TempDic);
            TempDic = new Dictionary<string, string>();
            // The last row has first-key id 23462 and second value 23032, the same as in
            // WriteBg_JALRIREN. Only the third value (23896 against 23470) tells the two sets apart.
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23462));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(23032));
            TempDic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(23896));
            pageinfo.GetRowMaps().Add(TempDic);

            // As in WriteBg_JALRIREN, the single page setting is added once all fourteen rows are in
            // place.
            List.Add(pageinfo);
            // Every call rebuilds the list and makes all ninety DecryptPayloadText calls again, so
            // callers that ask for this table repeatedly get separate objects each time.
            return List;
        }
    }

}
