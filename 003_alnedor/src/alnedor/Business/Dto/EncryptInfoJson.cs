/*
 * Holds EncryptInfo entries in one public list field that starts as an empty list, not null.
 */
using System.Collections.Generic;

namespace alnedor.Business.Dto
{
    /// <summary>
    /// 加密信息
    /// </summary>
    public class EncryptInfoJson
    {
        public List<EncryptInfo> encryptInfoList = new List<EncryptInfo>();
    }
}
