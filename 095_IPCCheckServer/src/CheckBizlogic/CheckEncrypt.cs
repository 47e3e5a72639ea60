/*
 * Round-trips a fixed plaintext through GetEncryptSK and GetDecryptSK. It succeeds only when the
 * decrypted text matches the original exactly; otherwise it fails with the shared error tip.
 */
using System;
using System.Collections.Generic;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测是否能正常进行加密解密
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "加密解密检测", Xh = 5, AreaFlag = "nomoralCA")]
    public class CheckEncrypt : CheckBase
    {
        #region	七euYc功能函数

        /// <summary>
        /// Known plaintext for the round trip. string.Equals compares ordinally, so any case or
        /// character difference after decryption fails.
        /// </summary>
        private string EncryptData = "encrypt_check_data";

        public override ChkMsg Check(object param)
        {
            string encryptdatask = AlvoRioCA.GetEncryptSK(EncryptData, "");

            string decryptdatask = AlvoRioCA.GetDecryptSK(encryptdatask);
            // The CA session is closed before the comparison, so it is closed on both outcomes.
            AlvoRioCA.EpCAClose();
            if (EncryptData.Equals(decryptdatask))
            {
                return new ChkMsg() { rtnResut = true };
            }
            else
            {
                return new ChkMsg()
                {
                    rtnResut = false,
                    rtnExtends = new Dictionary<string, string>() { { "msg", DetectionContext.Instance.CheckErrorMsgTip } }
                };
            }
        }

        #endregion

    }
}
