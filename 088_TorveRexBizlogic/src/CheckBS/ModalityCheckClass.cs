// Written for TorveRex.Bizlogic: the form check of the bid self-check (the title tagged
// CheckBSClassTag.ModalityCheck). Its rules are not in the sources; it checks the form of the bid's
// PDFs as CheckBSManage.CheckPDFSign judges it: every PDF of the bid carries a seal on each page
// (PDFSigned), and no seal fails to verify (PDFSealValid).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Bizlogic.CheckBS
{
    [CheckBS("ModalityCheck")]
    public class ModalityCheckClass : CheckBSBase
    {
        Dictionary<string, SealCheckDetail> m_Seals = new Dictionary<string, SealCheckDetail>();

        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            return new Dictionary<string, string> { { "PDFSigned", "投标文件逐页签章" }, { "PDFSealValid", "投标文件签章有效" } };
        }

        public override bool DoCheck(CheckParams checkParams)
        {
            Dictionary<string, string> pdfs = new Dictionary<string, string>();
            string folder = checkParams.tbInfo == null ? null : checkParams.tbInfo.BiaoShuPath;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                foreach (string pdf in Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories))
                {
                    pdfs[pdf] = pdf;
                }
            }
            m_Seals = TBContext.CheckBSManage.CheckPDFSign(pdfs);
            return true;
        }

        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            result["PDFSigned"] = m_Seals.Values.All(s => s.SignCheckResult != BSCheckEntity.SignCheckResult.NoSign && s.SignCheckResult != BSCheckEntity.SignCheckResult.ContainsNoSignPage) ? 1 : 0;
            result["PDFSealValid"] = m_Seals.Values.All(s => s.SignCheckResult != BSCheckEntity.SignCheckResult.InValidSign) ? 1 : 0;
            return result;
        }
    }
}
