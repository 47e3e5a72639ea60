// Written for TorveRex.Bizlogic: the signed data of each PDF that the batch signing windows
// (052's SmartSignCompleteLoading, 081's BatchSignPDF) hand to the seal service: the PDF's digest for
// signing (SelveMex's PDFMergeUtil.degist4PDFSign, in the digest method given) signed by the CA context,
// as SmartSignCompleteLoading.SignFiles does for a single file. A missing file gives "".
using System;
using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class PDFShowHelper
    {
        public virtual Dictionary<string, string> GetPDFSignData(List<string> pdfPaths, string digestMethod)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string path in pdfPaths)
            {
                if (result.ContainsKey(path))
                {
                    continue;
                }
                if (!File.Exists(path))
                {
                    result[path] = "";
                    continue;
                }
                string digest = Convert.ToBase64String(SelveMex.selvemex.utils.PDFMergeUtil.degist4PDFSign(File.ReadAllBytes(path), digestMethod));
                result[path] = TBContext.Instance.CAContext.EpSignData(digest, "");
            }
            return result;
        }
    }
}
