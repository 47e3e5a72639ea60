// Written for TorveRex.Bizlogic: what 052's PaymentOrder (and the areas' BiaoShuManage) read of
// the payment conditions, and the reset its changes call for.
using System.Collections.Generic;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// The payment-condition keys of the tender template ("@key" → KeyType), one dictionary per
        /// entry. Empty until the template's reader sets it: the forms then use the keys the system
        /// configures.
        /// </summary>
        public List<Dictionary<string, string>> PaymentConfig { get; set; } = new List<Dictionary<string, string>>();

        /// <summary>
        /// Cancels the result of the file generation (取消文件生成结果) after the project's data changed:
        /// the nodes' files lose their seal and PDF marks, so they are signed and generated again (the
        /// statement the parts run when member data changes).
        /// </summary>
        public virtual void DeleteGenInfo()
        {
            ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0");
        }
    }
}
