/*
 * Holds the server paths that the DTOs return from their url property, grouped into login,
 * signing, encryption and decryption calls. Each is a public static string, not const or readonly,
 * so any code can reassign one and every later read sees the new value. Every path starts with
 * "/", which HttpBaseModelDto removes before it appends query parameters. Entries marked Obsolete
 * stay next to the paths still in use, so check the attribute before wiring a new DTO to one.
 */
using System;

namespace alnedor.Business.Dto
{
    /// <summary>
    /// Http地址
    /// </summary>
    public class HttpSvcUrl
    {
        /// <summary>
        /// Path for the login QR code content. LoginQRCodeDto returns it and adds platformCode as
        /// the only parameter.
        /// </summary>
        public static string GetLoginQRCode = "/loginController/getQRCodeContent";
        /// <summary>
        /// Path that ScanStatusDto returns; it is queried with a tId to learn whether the login QR
        /// code has been scanned.
        /// </summary>
        public static string GetQRCodeIsScanned = "/loginController/getQRCodeIsScaned";
        /// <summary>
        /// Path that UserInfoDto returns; it is queried with the same kind of tId to read the
        /// logged-in user's information.
        /// </summary>
        public static string GetUserInfo = "/loginController/getQRCodeLoginInfo";
        /// <summary>
        /// Path for uploading binding data. SetBindingInfoDto returns it together with its eight
        /// string fields covering token, transaction codes, user type, role, platform and user.
        /// </summary>
        public static string SetBingingInfo = "/loginController/setBindingInfoToAppService";

        /// <summary>
        /// 获取无状态签章二维码
        /// </summary>
        public static string GetSignQRCode = "/noIdentitySignatureController/getNoIdentitySignatureQRCodeContent";
        /// <summary>
        /// 获取撤销签章二维码
        /// </summary>
        public static string GetRemoveSignQRCode = "/sweepcodeSignController/getWithdrawSignatureORCodeContent";
        /// <summary>
        /// 获取印章列表
        /// </summary>
        public static string GetSealImageListInfo = "/sweepcodeSignController/getSealImageListInfo";
        /// <summary>
        /// 设置摘要list给App
        /// </summary>
        public static string SetSignHashListToAppService = "/sweepcodeSignController/setSignHashListToAppService";
        /// <summary>
        /// 获取签名结果
        /// </summary>
        public static string GetSignValue = "/sweepcodeSignController/getSignatureValue";
        /// <summary>
        /// 获取退出连续标识
        /// </summary>
        public static string GetIsExitSignCntn = "/sweepcodeSignController/getExitContinuitySignByApp";
        /// <summary>
        /// 退出连续签章
        /// </summary>
        public static string SetExitSignCntn = "/sweepcodeSignController/exitContinuitySign";


        /// <summary>
        /// 获取签名二维码(RSA模式，已废弃)
        /// </summary>
        [Obsolete]
        public static string GetQRCodeInfoSignRSA = "/sweepcodeSignController/getSignatureQRCodeContent";
        /// <summary>
        /// 获取签名二维码(SM2模式，已废弃)
        /// </summary>
        [Obsolete]
        public static string GetQRCodeInfoSignSM2 = "/sweepcodeSignController/getSignatureQRCodeContentSM2";
        /// <summary>
        /// 获取证书公钥(已废弃)
        /// </summary>
        [Obsolete]
        public static string GetSignPubCert = "/sweepcodeSignController/getSignCertInfo";
        /// <summary>
        /// 获取证书公钥或设置证书公钥(已废弃)
        /// </summary>
        [Obsolete]
        public static string GetSignCertInfoOrSet = "/sweepcodeSignController/getSignCertInfoOrSet";


        /// <summary>
        /// 获取加密二维码内容
        /// </summary>
        public static string GetEncryptQRCode = "/encryptionController/getEncryptionQRCodeContent";
        /// <summary>
        /// 获取加密公钥接口地址
        /// </summary>
        public static string GetEncryptCert = "/encryptionController/getEncSignInfo";


        /// <summary>
        /// 获取解密二维码内容
        /// </summary>
        public static string GetDecryptQRCode = "/decryptController/getDecryptQRCodeContent";
        /// <summary>
        /// 设置加密信封数据给App
        /// </summary>
        public static string SetEncryptEnvelope = "/decryptController/setEncryptionStrToAppService";
        /// <summary>
        /// 获取解密信息
        /// </summary>
        public static string GetDecryptData = "/decryptController/getDecryptInfo";
        /// <summary>
        /// 获取SM4AES密钥口令
        /// </summary>
        public static string GetSymDecryptInfo = "/decryptController/getSymDecryptInfo";
    }
}
