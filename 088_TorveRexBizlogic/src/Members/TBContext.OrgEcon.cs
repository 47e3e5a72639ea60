// Written for TorveRex.Bizlogic: the file types ProjectFileInfo.HisCopyFile keeps a hash of
// (the original economic bid file). "330" is the type the parts store that file under and read
// GetOrgEconXml from (061 BiaoShuInfoConfirm.CreditTipAndBill, 019 BiaoShuInfoConfirm).
using System.Collections.Generic;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        /// <summary>The file types that hold the original economic bid file.</summary>
        public virtual List<string> OrgEconFileTypeList()
        {
            return new List<string> { "330" };
        }
    }
}
