// TorveRex.UI: the bid-information check the confirmations of 029 and 061 (lorvenia)
// run after the field checks and before the bill comparisons, which neither overrides.
using System.Data;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class BiaoShuInfoConfirm
    {
        /// <summary>
        /// The confirmed summary values (read from the bid letter, the bill or the certificate) agree with
        /// the summary the bidder filled in the project (TBYiLanBiao: MC, Value); an item left empty there
        /// is not compared. Shows the differences and answers false when there are any.
        /// </summary>
        protected virtual bool CompareBiaoShuInfo()
        {
            if (!KBYLB.Columns.Contains("key") || !KBYLB.Columns.Contains("value"))
            {
                return true;
            }
            DataView filled = TBContext.ProjectFileInfo.ExecuteDataView("select MC,Value from TBYiLanBiao where MC is not null and MC<>''");
            string msg = "";
            foreach (DataRow row in KBYLB.Rows)
            {
                string key = row["key"].ToString();
                foreach (DataRowView drv in filled)
                {
                    string stored = drv["Value"].ToString();
                    if (drv["MC"].ToString() == key && stored.Trim().Length > 0 && !CompareValue(stored, row["value"].ToString()))
                    {
                        msg += "\"" + key + "\"与开标一览表中填写的不一致：" + stored + "，确认值：" + row["value"] + "\r\n";
                    }
                }
            }
            if (msg.Length > 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowError(msg);
                return false;
            }
            return true;
        }
    }
}
