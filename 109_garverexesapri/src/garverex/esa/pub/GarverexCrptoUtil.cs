/*
 * Provides random bytes, symmetric key and IV generation, and file encryption and decryption
 * through the native core. Byte arrays are Base64-encoded for the native requests, and the random
 * result is decoded back into bytes.
 */
using garverex.esa.pri;
using garverex.esa.pub;

using System;

namespace garverex.esa.pub
{
public class GarverexCrptoUtil
{
    public static byte[] randomBytes(int byteLen)
    {
        // A zero or negative length returns an empty array without calling the native layer.
        if(byteLen<=0){
            return new byte[0];
        }
        
        
        return InnerUtil.b64Dec(CoreBrg.g_Rand(new garverex.esa.pri.model.req.@global.RandReq()
        {
            byteLen = byteLen
        }).rand);
    }
    public static byte[] genSymmKey(GarverexAlg symmAlg) {
        return randomBytes(InnerUtil.SymmAlgKeySize(symmAlg));
    }
    public static byte[] genSymmIv(GarverexAlg symmAlg) {
        // The IV length comes from the same key-size lookup as genSymmKey, so the key and IV
        // arrays have equal length.
        return randomBytes(InnerUtil.SymmAlgKeySize(symmAlg));
    }

    public static void symmEncFile(String srcFilePath, String dstFilePath, GarverexAlg symmAlg, byte[] symmKey, byte[] symmIv) {
        garverex.esa.pri.model.resp.CoreResp resp
                 = CoreBrg.g_Symm(new garverex.esa.pri.model.req.@global.SymmReq()
                 {
                     srcPath = srcFilePath,
                     dstPath = dstFilePath,
                     key = InnerUtil.b64Enc(symmKey),
                     iv = InnerUtil.b64Enc(symmIv),
                     alg = InnerUtil.GarverexAlg2CoreAlg(symmAlg),
                     isEnc = true
                 });
        // A non-zero code is thrown as its eight-digit hex form, e.g. 255 gives the message
        // 000000FF.
        if (resp.retCode != 0)
        {
            throw (new Exception(resp.retCode.ToString("X8")));
        }
    }

    /// <summary>
    /// Mirrors symmEncFile with isEnc set to false; the key, IV and algorithm must match those used
    /// to encrypt.
    /// </summary>
    public static void symmDecFile(String srcFilePath, String dstFilePath, GarverexAlg symmAlg, byte[] symmKey, byte[] symmIv)
    {
        garverex.esa.pri.model.resp.CoreResp resp = CoreBrg.g_Symm(new garverex.esa.pri.model.req.@global.SymmReq()
               {
                   srcPath = srcFilePath,
                   dstPath = dstFilePath,
                   key = InnerUtil.b64Enc(symmKey),
                   iv = InnerUtil.b64Enc(symmIv),
                   alg = InnerUtil.GarverexAlg2CoreAlg(symmAlg),
                   isEnc = false
               });
        if (resp.retCode != 0)
        {
            throw (new Exception(resp.retCode.ToString("X8")));
        }
    }
}
}
