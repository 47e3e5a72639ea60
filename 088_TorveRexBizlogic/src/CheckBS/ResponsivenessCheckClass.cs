// Written for TorveRex.Bizlogic: the responsiveness check of the bid self-check (the title
// tagged CheckBSClassTag.ResponsivenessCheck). Its rules are not in the sources; it checks that the
// bid answers each item of the tender's bid-opening summary (PBZB JingJiBiao/KBInfo, one KBInfo item
// per MC): the bid's summary (TB.xml TBInfo rows, TBFileInfo.KbInfor) gives a value under that name.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.CheckBS
{
    [CheckBS("ResponsivenessCheck")]
    public class ResponsivenessCheckClass : CheckBSBase
    {
        /// <summary>The tender's summary items (MC) from the project's PBZB, else the checked tender's.</summary>
        protected virtual List<string> GetKBItems(CheckParams checkParams)
        {
            List<string> items = new List<string>();
            string pbzb = (TBContext.IsOpened && !TBContext.CheckBSManage.HomePageQB) ? TBContext.ProjectFileInfo.PbzbPath : (checkParams.ZBTempPath + "\\ZB\\PBZB.xml");
            if (!File.Exists(pbzb))
            {
                return items;
            }
            XmlNode kb = ZBFileInfo.CreateFormPBZB(TBContext, pbzb).GetKBInfo();
            if (kb != null)
            {
                foreach (XmlNode node in kb.ChildNodes)
                {
                    string mc = CheckBSFunction.getXmlAttribute(node, "MC");
                    if (!string.IsNullOrEmpty(mc))
                    {
                        items.Add(mc);
                    }
                }
            }
            return items;
        }

        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            foreach (string mc in GetKBItems(checkParams))
            {
                list[mc] = mc;
            }
            return list;
        }

        public override bool DoCheck(CheckParams checkParams)
        {
            return true;
        }

        /// <summary>Each summary item: 1 when the bid gives it a value, else 0; KBInfo: 1 when the bid gives them all.</summary>
        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, string> bid = new Dictionary<string, string>();
            if (checkParams.tbInfo != null)
            {
                foreach (DataRow row in checkParams.tbInfo.KbInfor.Rows)
                {
                    bid[row["Key"].ToString()] = row["Value"].ToString();
                }
            }
            Dictionary<string, int> result = new Dictionary<string, int>();
            foreach (string mc in GetKBItems(checkParams))
            {
                string value;
                result[mc] = bid.TryGetValue(mc, out value) && !string.IsNullOrWhiteSpace(value) ? 1 : 0;
            }
            result["KBInfo"] = result.ContainsValue(0) ? 0 : 1;
            return result;
        }
    }
}
