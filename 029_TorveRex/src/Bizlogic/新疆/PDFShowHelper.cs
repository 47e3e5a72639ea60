/*
 * Decides whether a PDF type string counts as a Cef type for this subclass of the common helper,
 * checking a project-wide setting first, then the context types and H5 list, then the two
 * open-type and net-mode pairs.
 */
using System;
using System.Linq;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.新疆
{
    public class PDFShowHelper: Bizlogic.Common.PDFShowHelper
    {
        public override bool IsCefPdfType(string currentPdfType)
        {
            // With this setting, every type returns true, and currentPdfType is never read.
            if (BasicDB.Instance.IsZhongZhaoProject && BasicDB.Instance.BZT_PdfOpenType == "99")
            {
                return true;
            }

            // A null currentPdfType throws here.
            if (currentPdfType.Equals(TBContext.Instance.EMPCAType) ||
                currentPdfType.Equals(TBContext.Instance.EMPPdfType) ||
                H5PdfTypeList.Contains(currentPdfType))
            {
                return true;
            }

            // A match on the Org or BZT open type counts only when that setting's IWebNetMode flag
            // is also true.
            if ((currentPdfType.Equals(BasicDB.Instance.OrgPdfOpenType) && BasicDB.Instance.OrgIWebNetMode) ||
                (currentPdfType.Equals(BasicDB.Instance.BZT_PdfOpenType) && BasicDB.Instance.BZT_IWebNetMode))
            {
                return true;
            }
            return false;
        }
    }
}
