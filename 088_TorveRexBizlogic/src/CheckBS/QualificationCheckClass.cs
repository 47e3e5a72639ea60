// Written for TorveRex.Bizlogic: the qualification check of the bid self-check (the title
// tagged CheckBSClassTag.QualificationCheck). Its rules are not in the sources; it checks what the
// bid itself says of the bidder: that it names the bidding company (TB.xml's TBDW), and that it names
// a project manager with an ID card number (HyData/hyChoose.xml, the main certificate of type A1, as
// 061's OtherCheckClass reads it).
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic.CheckBS
{
    [CheckBS("QualificationCheck")]
    public class QualificationCheckClass : CheckBSBase
    {
        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            return new Dictionary<string, string> { { "TBDW", "投标单位" }, { "XMJL", "项目经理" } };
        }

        public override bool DoCheck(CheckParams checkParams)
        {
            return true;
        }

        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            result["TBDW"] = checkParams.tbInfo != null && !string.IsNullOrEmpty(checkParams.tbInfo.TBDW) ? 1 : 0;
            result["XMJL"] = HasProjectManager(checkParams.TempPathAll + "\\HyData\\hyChoose.xml") ? 1 : 0;
            return result;
        }

        static bool HasProjectManager(string hyChoose)
        {
            if (!File.Exists(hyChoose))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(hyChoose);
            foreach (XmlNode pm in doc.SelectNodes("/HyInfo/ZhengType/Main[@Type='A1']/*"))
            {
                if (!string.IsNullOrEmpty(CheckBSFunction.GetNodeValue(pm, "PMIDCardNo")))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
